/*
 * Holds the program's user preferences as public fields with built-in defaults, plus a few members
 * that derive or mirror values from them. The unit and element length pairs are converted to
 * inches, then scaled and rounded by the two Get...Scaled methods, so each value field must be
 * read together with its unit field. The six snap_to_* properties all read and write single bits
 * of the one default_gfx_ctrl_points mask. The DriuOption properties copy each write into a
 * matching static on SharedResources, and two registry helpers register a shell extension for .dxf
 * and parse decimal values stored as strings.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace EvviVan
{
    public partial class ApplicationWindow
    {
        public partial class ProgramSettings
        {
            /// <summary>
            /// Has no initializer, so a new instance starts with false, and no member in this file
            /// sets it.
            /// </summary>
            public bool is_loaded;
            public bool show_splash_screen = true;
            public double paper_width = GalriVia.SharedResources._f252d_;
            public GalriVia.LineStyle paper_linestyle = GalriVia.LineStyle.STY_STDLINE;
            public System.Drawing.Color paper_linecolor = System.Drawing.Color.Black;
            public string font_name = "Arial";
            /// <summary>
            /// Left at the enum's zero value, which for System.Drawing.FontStyle is Regular.
            /// </summary>
            public System.Drawing.FontStyle font_style;
            public GalriVia.FTComponent.ComponentGraphics.ConnectorStyle ctrl_point_type;
            public GalriVia.LineCapStyle paper_startcap = GalriVia.LineCapStyle.CAP_NONE;
            public GalriVia.LineCapStyle paper_endcap = GalriVia.LineCapStyle.CAP_NONE;
            public int default_component_id = 15;
            public bool autoupdate_check;
            public bool autoupdate_notify;
            public bool autoupdate_on = true;
            public bool non_standard_file_on;
            private string startup_fd_name = GalriVia.FTConst._f2f95_;
            /// <summary>
            /// Wraps startup_fd_name so that assignments pass through the check below, while reads
            /// return the stored value unchanged.
            /// </summary>
            public string StartupFdName
            {
                get { return startup_fd_name; }
                set
                {
                    // The value is stored before the check runs, so a string containing "%%" is
                    // kept and only displayed in a message box. A null value is also stored first,
                    // and Contains then throws, leaving the field null.
                    startup_fd_name = value;
                    if (startup_fd_name.Contains("%%"))
                        MessageBox.Show(startup_fd_name);
                }
            }
            public string user_fd_name = GalriVia.FTConst._f2f96_;
            public string local_fd_name = GalriVia.FTConst._f2f97_;
            public bool non_user1 = true;
            public bool non_user2 = true;
            public bool non_user3;
            public bool non_user4;
            public bool non_user5;
            public string non_user_fd_name = GalriVia.FTConst._f2f9c_;
            public bool non_user2_digital = GalriVia.FTConst._f2f9d_;
            public string startup_read_only = "DE";
            public string user_read_only = "DE";
            public string local_read_only = "DE";
            public string addlib1 = "";
            public string addlib2 = "";
            public bool addlib1_on;
            public bool addlib2_on;
            public ToolStripRenderMode toolStripRenderMode = ToolStripRenderMode.System;
            /// <summary>
            /// Each settings instance builds its own background object, so changing it on one
            /// instance does not reach another.
            /// </summary>
            public GalriVia.FTCircuit._c11a_ current_draw_background = new GalriVia.FTCircuit._c11a_();
            public bool jpg_save_quality_75 = true;
            public bool ask_for_save_settings = true;
            public double unit_length = 3d;
            /// <summary>
            /// Has no initializer, so it starts at the enum's zero member; UnitLengthInInches reads
            /// it together with unit_length.
            /// </summary>
            public GalriVia.FTUnitLength unit_length_unit;
            public ApplicationWindow._f10ef_ element_draw_mode = ApplicationWindow._f10ef_.Line;
            public double default_element_length = 2.5;
            public GalriVia.FTUnitLength element_length_unit;
            public int png_max_size = 128;
            public bool wizard_enabled;
            public bool wizard_gen_equipment = true;
            public bool wizard_gen_connections;
            public bool wizard_create_sectors = true;
            public bool wizard_gen_contacts_to_equip = true;
            public bool wizard_option1 = true;
            public bool wizard_option2;
            public bool wizard_option3 = true;
            public bool wizard_option4;
            public bool wizard_option5;
            public bool wizard_option6;
            public double dpi_scale = 1d;
            public bool autosave_gfx_document_params = true;

            /// <summary>
            /// Converts unit_length to inches by testing unit_length_unit against each known unit
            /// in turn. The modul argument is used only in the Unit_Modul branch and is ignored for
            /// every other unit.
            /// </summary>
            private double UnitLengthInInches(double modul)
            {
                if (unit_length_unit == GalriVia.FTUnitLength.Unit_in)
                    return unit_length;
                // Divides by 2.54 because one inch is 2.54 cm; for example, 3 cm gives about
                // 1.1811 in.
                if (unit_length_unit == GalriVia.FTUnitLength.Unit_cm)
                    return unit_length / 2.54;
                if (unit_length_unit == GalriVia.FTUnitLength.Unit_mm)
                    return unit_length / 25.4;
                // Treats the length as millimetres multiplied by modul * 1.5. For example, 3 with
                // modul 2 becomes 3 / 25.4 * 3, about 0.3543 in.
                if (unit_length_unit == GalriVia.FTUnitLength.Unit_Modul)
                    return unit_length / 25.4 * modul * 1.5;
                // Any unit not tested above, such as a member added to the enum later, falls
                // through here and is treated as inches without conversion.
                return unit_length;
            }

            /// <summary>
            /// Converts back to millimetres (× 25.4) and multiplies by 4, rounding to four
            /// decimals. Traced cases: 3 mm gives 12, 3 cm gives 120, 3 in gives 304.8, and 3
            /// Unit_Modul with modul 2 gives 36.
            /// </summary>
            public double GetUnitLengthScaled(double modul)
            {
                return Math.Round(UnitLengthInInches(modul) * 25.4 * 4d, 4);
            }

            /// <summary>
            /// Works like UnitLengthInInches but has no Unit_Modul branch, so a Modul element
            /// length falls through to the final return and is taken as inches.
            /// </summary>
            private double ElementLengthInInches
            {
                get
                {
                    if (element_length_unit == GalriVia.FTUnitLength.Unit_in)
                        return default_element_length;
                    if (element_length_unit == GalriVia.FTUnitLength.Unit_cm)
                        return default_element_length / 2.54;
                    if (element_length_unit == GalriVia.FTUnitLength.Unit_mm)
                        return default_element_length / 25.4;
                    return default_element_length;
                }
            }

            /// <summary>
            /// Multiplies the inch value by 100 and rounds to four decimals. For example, 2.5 in
            /// gives 250, and 2.5 cm gives 2.5 / 2.54 * 100 = 98.4252.
            /// </summary>
            public double GetElementLengthScaled()
            {
                return Math.Round(ElementLengthInInches * 100d, 4);
            }

            /// <summary>
            /// A bit mask shared by all six snap_to_* properties. Starting with Grid and Connector
            /// means snap_to_grid and snap_to_connector read true on a new instance, and the other
            /// four read false.
            /// </summary>
            public GalriVia.FTCircuit.SnapPointType default_gfx_ctrl_points = GalriVia.FTCircuit.SnapPointType.Grid | GalriVia.FTCircuit.SnapPointType.Connector;

            /// <summary>
            /// Reports whether the Grid bit is set. Setting true ORs the bit in, and setting false
            /// clears it with AND NOT, so the other snap bits in the mask are never touched.
            /// </summary>
            public bool snap_to_grid
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.Grid) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.Grid;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.Grid;
                }
            }

            /// <summary>
            /// Same set-or-clear pattern as snap_to_grid but on the EndPoint bit, which the default
            /// mask does not include.
            /// </summary>
            public bool snap_to_end_point
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.EndPoint) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.EndPoint;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.EndPoint;
                }
            }

            /// <summary>
            /// Controls the MidPoint bit, which is off by default.
            /// </summary>
            public bool snap_to_mid_point
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.MidPoint) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.MidPoint;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.MidPoint;
                }
            }

            /// <summary>
            /// Controls the Center bit, which is off by default.
            /// </summary>
            public bool snap_to_center
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.Center) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.Center;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.Center;
                }
            }

            /// <summary>
            /// Controls the Intersection bit, which is off by default.
            /// </summary>
            public bool snap_to_intersection
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.Intersection) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.Intersection;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.Intersection;
                }
            }

            /// <summary>
            /// Controls the Connector bit, which is on by default because it is part of the initial
            /// mask.
            /// </summary>
            public bool snap_to_connector
            {
                get { return (default_gfx_ctrl_points & GalriVia.FTCircuit.SnapPointType.Connector) != 0; }
                set
                {
                    if (value)
                        default_gfx_ctrl_points |= GalriVia.FTCircuit.SnapPointType.Connector;
                    else
                        default_gfx_ctrl_points &= ~GalriVia.FTCircuit.SnapPointType.Connector;
                }
            }

            public string rot_000_char = GalriVia.FTConst._f2f54_;
            public bool draw_option1;
            public bool draw_option2;
            public bool draw_option3;
            public bool draw_option4;
            public bool draw_option5;
            public bool draw_option6;
            public bool grid_on = true;
            public bool grid_option1;
            public bool grid_option2;
            public bool grid_option3;
            public bool grid_option4;
            public bool adapt_to_rotation = true;
            public bool adapt_option;
            public bool adapt_to_parent = true;
            public GalriVia.FTUnitLength grid_unit;
            public bool adapt_to_sheet = true;
            public int grid_step_power = 3;
            public double grid_step_size = 1d;

            public bool mouse_single_left_click = true;

            public int mouse_skip_start_moves_cnt = -1;

            public string mouse_emb_string = GalriVia.SharedResources._f2565_;
            public string mouse_emb_string1 = GalriVia.SharedResources._f2567_;
            public string mouse_emb_string2 = GalriVia.SharedResources._f2566_;
            public string mouse_emb_string3 = GalriVia.SharedResources._f2568_;
            public string mouse_emb_string4 = GalriVia.SharedResources._f2569_;
            public string mouse_emb_string5 = GalriVia.SharedResources._f256a_;
            public string mouse_emb_string6 = GalriVia.SharedResources._f256b_;
            public bool ask_for_smth = true;
            public bool replace_id_on_add = true;
            /// <summary>
            /// Being readonly with no initializer, this stays false unless a constructor of the
            /// class assigns it.
            /// </summary>
            public readonly bool locked_option;
            public bool replace_option;

            public bool check_emb_5 = true;
            public bool is_transparent_window = true;
            public System.Drawing.Point main_window_location = new System.Drawing.Point(0, 0);
            public System.Drawing.Size main_window_size = new System.Drawing.Size(1000, 700);
            public bool main_window_flag1;
            public bool main_window_flag2;
            public bool main_window_visible = true;
            public bool printer_flag;
            public int printer_value;
            public bool printer_option;
            public bool special_printer_props_dialog = true;
            public bool dialog1_visible = true;
            public System.Drawing.Point dialog1_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog1_size = new System.Drawing.Size(-65535, -65535);
            public bool dialog1_flag1;
            public bool dialog1_flag2;
            /// <summary>
            /// Each instance creates four empty, untyped Hashtables, so keys and values are object
            /// and need a cast when read.
            /// </summary>
            public System.Collections.Hashtable dialog1_table1 = new System.Collections.Hashtable();
            public System.Collections.Hashtable dialog1_table2 = new System.Collections.Hashtable();
            public System.Collections.Hashtable dialog1_table3 = new System.Collections.Hashtable();
            public System.Collections.Hashtable dialog1_table4 = new System.Collections.Hashtable();
            /// <summary>
            /// Starts as a mutable list seeded with three FTConst strings; callers may add or
            /// remove entries on this instance.
            /// </summary>
            public System.Collections.Generic.List<string> addlievents = new System.Collections.Generic.List<string>() { GalriVia.FTConst._f2f5b_, GalriVia.FTConst._f2f5d_, GalriVia.FTConst._f2f62_ };
            public System.Drawing.Point dialog2_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog2_size = new System.Drawing.Size(-65535, -65535);
            public bool dialog2_flag1;
            public bool dialog2_flag2;
            public System.Collections.Hashtable dialog2_table1 = new System.Collections.Hashtable();
            public System.Collections.Hashtable dialog2_table2 = new System.Collections.Hashtable();
            /// <summary>
            /// Unlike the dialog points around it, this point starts at int.MinValue on both axes,
            /// while its size uses the same -65535 pair as the dialogs.
            /// </summary>
            public System.Drawing.Point color_picker_point = new System.Drawing.Point(int.MinValue, int.MinValue);
            public System.Drawing.Size color_picker_size = new System.Drawing.Size(-65535, -65535);
            public System.Drawing.Point dialog3_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog3_size = new System.Drawing.Size(-65535, -65535);
            public bool dialog3_flag1;
            public bool dialog3_flag2;
            public bool dialog3_visible = true;
            public bool dialog4_flag1;
            public bool dialog4_flag2;
            public System.Drawing.Point dialog4_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog4_size = new System.Drawing.Size(-65535, -65535);
            public int dialog4_value = 64;
            public bool dialog4_flag3;
            public bool dialog5_visible = true;
            public System.Drawing.Point dialog5_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog5_size = new System.Drawing.Size(-65535, -65535);
            public bool dialog5_flag;
            public bool dialog6_visible = true;
            public System.Drawing.Point dialog6_location = new System.Drawing.Point(-65535, -65535);
            public System.Drawing.Size dialog6_size = new System.Drawing.Size(-65535, -65535);
            public int dialog6_width = 290;
            public int dialog6_height = 180;
            public int dialog6_value1;
            public int dialog6_value2;
            public double to_do_dimac_scheme_scale = 10d;
            public double to_do_dimac_tempr_scale = 8d;
            public double to_do_nagnetatel_diam = 8d;
            public double to_do_enginDiam = 10d;
            public double to_do_enginLeg = 10d;
            public double to_do_nagnetatel_Klitsa = 8d;
            public double to_do_enginChamberDiam = 10d;
            public double to_do_enginChamberlLeg = 12d;
            public double to_do_nagnetatelDlitsaDiam = 8d;
            public double to_do_magnetatel_step = 8d;
            public double to_do_magnetatel_Radius = 8d;
            public double to_do_MagnetatelSch_Interval = 8d;
            public double to_do_magnetatel_Interval = 8d;
            public double to_do_channel_duuble_diam = 8d;
            public double to_do_channel_single_diam = 8d;
            public double to_do_channel_length = 12d;

            public bool driu_color_flag = true;
            public bool open_3d_flag = true;
            public string open_3d_interpolation_type = GalriVia.FTConst._f2f66_;
            public int open_3d_green_duration = 10;
            public bool driu_flag = true;
            /// <summary>
            /// The initializers fill only these private fields. The matching SharedResources
            /// statics are written only when a DriuOption setter runs.
            /// </summary>
            private bool driu_option1 = GalriVia.FTConst._f2f98_;
            private bool driu_option2 = GalriVia.FTConst._f2f99_;
            private bool driu_option3 = GalriVia.FTConst._f2f9a_;
            private bool driu_option4 = GalriVia.FTConst._f2f9b_;

            /// <summary>
            /// The getter returns the private field, not the SharedResources static, so a change
            /// made directly to the static elsewhere is not seen here.
            /// </summary>
            public bool DriuOption1
            {
                get { return driu_option1; }
                // The chained assignment stores value in SharedResources._f11ab_ first and then
                // copies the same value into driu_option1, keeping both equal after each set.
                set { driu_option1 = GalriVia.SharedResources._f11ab_ = value; }
            }

            public bool DriuOption2
            {
                get { return driu_option2; }
                set { driu_option2 = GalriVia.SharedResources._f11ac_ = value; }
            }

            public bool DriuOption3
            {
                get { return driu_option3; }
                set { driu_option3 = GalriVia.SharedResources._f11ad_ = value; }
            }

            public bool DriuOption4
            {
                get { return driu_option4; }
                set { driu_option4 = GalriVia.SharedResources._f11ae_ = value; }
            }

            public bool driu_flag2 = true;
            public bool driu_flag3 = true;
            /// <summary>
            /// Held as a single char, so only a one-character separator can be stored.
            /// </summary>
            public char csv_separator = ';';
            public int csv_value;
            public int csv_column_1 = 1;
            public int csv_column_2 = 1;
            public int csv_column_3 = 2;
            public int csv_column_4 = 1;
            public int csv_column_5 = 3;
            public int csv_column_6 = 1;
            public int csv_column_7 = 5;
            public int csv_column_8 = 1;
            public int csv_column_9 = 1;
            public int csv_column_10 = 2;
            public int csv_column_11 = 2;
            public int csv_column_12 = 2;
            public int csv_column_13 = 3;
            public int csv_column_14 = 2;
            public int csv_column_15 = 5;
            public int csv_column_16 = 2;
            public int csv_column_17 = 4;
            public int csv_column_18 = 2;
            public int csv_column_19 = 1;
            public int csv_column_20 = 1;
            public int csv_column_21 = 1;
            public int csv_column_22 = 3;
            /// <summary>
            /// RegisterDxfShellEx sets this back to Default when the EvviVan.Document shellEx entry
            /// for the given key is missing.
            /// </summary>
            public GalriVia.OS._f2cb1_ os_version = GalriVia.OS._f2cb1_.Default;
            public bool os_check = true;
            public int os_value1;
            public int os_value2;
            public int os_value3;
            public int os_value4;

            /// <summary>
            /// Copies the shell extension registered under EvviVan.Document\shellEx\{key} onto
            /// the class that .dxf maps to, so DXF files get the same Explorer handler.
            /// </summary>
            private void RegisterDxfShellEx(string key)
            {
                // Every registry failure inside this block, such as missing write access to
                // HKEY_CLASSES_ROOT or a default value that is not a string, is swallowed. Writes
                // already made before the failure stay in place.
                try
                {
                    // The key is inserted between literal braces, so callers pass it without them.
                    Microsoft.Win32.RegistryKey key_ = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("EvviVan.Document\\shellEx\\{" + key + "}");
                    // No registration under EvviVan.Document resets os_version to Default and
                    // writes nothing.
                    if (key_ == null)
                        os_version = GalriVia.OS._f2cb1_.Default;
                    else
                    {
                        // Reads the default (unnamed) value; when that value is absent, nothing is
                        // written for .dxf and the source key is just closed.
                        string value = (string)key_.GetValue("", null);
                        if (value != null)
                        {
                            // The existence test is read-only. A missing .dxf key is created, and
                            // the key is then reopened with write access below.
                            Microsoft.Win32.RegistryKey dxf_key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".dxf");
                            if (dxf_key == null)
                                dxf_key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".dxf");
                            else
                                dxf_key.Close();
                            dxf_key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".dxf", true);
                            if (dxf_key != null)
                            {
                                string dxf_value = (string)dxf_key.GetValue("", null);
                                // When .dxf has no default value, it is pointed at the class name
                                // "dxf_auto_file", and that name is used as the class for the rest
                                // of the method.
                                if (dxf_value == null)
                                    dxf_key.SetValue("", dxf_value = "dxf_auto_file");
                                // Uses the same test-create-reopen sequence for the class key that
                                // .dxf maps to, so a class named by .dxf but not yet present gets
                                // created.
                                Microsoft.Win32.RegistryKey _key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(dxf_value);
                                if (_key == null)
                                    _key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(dxf_value);
                                _key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(dxf_value, true);
                                if (_key != null)
                                {
                                    Microsoft.Win32.RegistryKey __key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(dxf_value + "\\shellEx\\{" + key + "}");
                                    // A handler already registered under the class for this key is
                                    // left untouched, so an existing entry is never overwritten
                                    // with value.
                                    if (__key == null)
                                    {
                                        __key = _key.CreateSubKey("shellEx\\{" + key + "}");
                                        __key.SetValue("", value);
                                        __key.Close();
                                    }
                                    // Closes the writable keys from the inside out, the class key
                                    // first and then .dxf, after the handler has been written or
                                    // found.
                                    _key.Close();
                                }
                                dxf_key.Close();
                            }
                        }
                        key_.Close();
                    }
                }
                catch { }
            }

            /// <summary>
            /// Reads a registry value stored as a string and parses it as a double. Any failure,
            /// whether from the cast, the parse or a null key, returns default_value.
            /// </summary>
            private double ReadDouble(Microsoft.Win32.RegistryKey regKey, string name, double default_value)
            {
                try
                {
                    // When the name is missing, the default's own string form is parsed, so a
                    // missing value round-trips back to default_value.
                    string text = (string)regKey.GetValue(name, default_value.ToString());
                    // Commas are turned into dots before parsing with SharedResources._f3a_, so
                    // "2,5" and "2.5" are read as the same text.
                    return double.Parse(text.Replace(",", "."), GalriVia.SharedResources._f3a_);
                }
                catch
                {
                    // A value stored as a non-string type, such as a DWORD, fails the cast and
                    // also ends here.
                    return default_value;
                }
            }
        }
    }
}
