/*
 * Holds the main window's option values as public fields with their defaults, grouped by topic. A
 * few members are derived from them: grid and snap distances converted to pixels through
 * FTConvert, and a snap mode built from six switches. No member loads the options. The two private
 * helpers parse a stored number and expand environment variables in a stored path for the code
 * that fills these fields. Window placements start at (-65535, -65535) and collections start
 * empty, so a fresh instance holds no null dictionaries or lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    public partial class ApplicationWindow
    {
        /// <summary>
        /// The options of the main window: the fields that the constructor in FluidDrawP5Demo_new.cs
        /// reads from the registry and SaveOptions (ApplicationWindow.SaveOptions.cs) writes back.
        /// </summary>
        public partial class ApplicationOptions
        {
            /// <summary>Only the defaults, nothing read from the registry.</summary>
            public ApplicationOptions()
            {
            }

            #region Drawing defaults
            /// <summary>
            /// The drawing defaults start as black, Arial, regular style and CAP_NONE for both cap
            /// fields; _f10f1_ and _f10f2_ start false.
            /// </summary>
            public bool _f10f1_;
            public bool _f10f2_;
            public double DefaultLineThickness = 0.6;
            public GalriVia.LineStyle DefaultLineStyle = GalriVia.LineStyle.STY_STDLINE;
            public Color _f10f5_ = Color.Black;
            public string _f10f6_ = "Arial";
            public FontStyle _f10f7_ = FontStyle.Regular;
            public GalriVia.LineCapStyle _f10f8_ = GalriVia.LineCapStyle.CAP_NONE;
            public GalriVia.LineCapStyle _f10f9_ = GalriVia.LineCapStyle.CAP_NONE;
            /// <summary>
            /// _f10fa_ has no initializer, so it starts at the enum's zero value.
            /// </summary>
            public GalriVia.FTComponent.ComponentGraphics.ConnectorStyle _f10fa_;
            public bool _f10fc_;
            #endregion

            #region Designations and references
            // The formats start as SharedResources' defaults (FTConst): the reader and Options OK
            // copy these into SharedResources, and SaveOptions writes them at every quit.
            public string _f1100_ = FTConst._f2f95_;
            public string _f1101_ = FTConst._f2f96_;
            public string _f1102_ = FTConst._f2f97_;
            public bool _f1103_ = true;
            public bool _f1104_;
            public bool _f1105_;
            public bool _f1106_;
            public bool _f1107_;
            public string _f1108_ = FTConst._f2f9c_;
            public bool _f1109_ = FTConst._f2f9d_;
            public bool _f11ab_ = true;
            public bool _f11ac_ = true;
            public bool _f11ad_ = true;
            public bool _f11ae_ = true;
            #endregion

            #region Languages
            /// <summary>
            /// All three language fields default to the same code, and the two that follow start as
            /// empty strings rather than null.
            /// </summary>
            public string _f110a_ = "ENUS";
            public string _f110b_ = "ENUS";
            public string _f110c_ = "ENUS";
            public string _f110d_ = "";
            public string _f110e_ = "";
            public bool _f110f_;
            public bool _f1110_;
            #endregion

            #region View, grid and snap
            /// <summary>
            /// ManagerRenderMode makes tool strips use the renderer set on ToolStripManager.
            /// </summary>
            public ToolStripRenderMode _f1111_ = ToolStripRenderMode.ManagerRenderMode;
            public bool _f1112_ = true;
            public FTUnitLength _f1113_ = FTUnitLength.Unit_mm;
            public _f10ef_ _f1114_ = _f10ef_.Line;
            public bool _f111b_;
            public bool _f111c_;
            public bool _f111d_;
            public bool _f111e_;
            public bool _f1123_;
            public bool _f112c_ = true;
            public bool _f112d_;
            public bool _f112e_;
            public bool _f112f_;
            public bool _f1130_;
            public bool _f1131_ = true;
            public string _f1132_ = FTConst._f2f53_;
            public bool _f1133_;
            public bool _f1134_;
            public bool _f1135_, _f1136_, _f1137_, _f1138_, _f1139_, _f113a_, _f113b_, _f113c_, _f113d_, _f113e_;
            public bool _f113f_;
            public bool _f2dc_ = true;
            public bool _f2dd_ = true;
            public bool ShowRulers;
            public bool ShowPageDividers;
            public bool _f36d_;
            /// <summary>
            /// _f38c_ is the distance both pixel conversions below start from, read in the unit
            /// held by _f1113_, which is millimetres by default.
            /// </summary>
            public double _f38c_ = 5.0;
            public double _f3ec_ = 1.0;
            /// <summary>
            /// A new instance is created for every options object, so two options objects never
            /// share it.
            /// </summary>
            public FTCircuit._c11a_ _fc3f_ = new FTCircuit._c11a_();

            /// <summary>Grid width in pixels, for the given module size.</summary>
            public double GridWidthPixels(double modul)
            {
                // Passes the module size on to Value2PX, unlike _f112a_ below, which uses the
                // two-argument overload.
                return FTConvert.Value2PX(_f38c_, _f1113_, modul);
            }

            /// <summary>Snap distance in pixels, used where the grid is not snapped to.</summary>
            public double _f112a_()
            {
                // Half of the converted distance: if Value2PX returns 20 pixels for the default
                // 5.0, the result is 10.
                return FTConvert.Value2PX(_f38c_, _f1113_) / 2;
            }

            /// <summary>The snap mode made of the snap switches.</summary>
            public FTCircuit.SnapPointType _f112b_
            {
                get
                {
                    // Starts from None and ORs in one flag per switch that is on. With the
                    // defaults only _f112c_ and _f1131_ are true, giving Grid | Connector.
                    FTCircuit.SnapPointType mode = FTCircuit.SnapPointType.None;
                    if (_f112c_) mode |= FTCircuit.SnapPointType.Grid;
                    if (_f112d_) mode |= FTCircuit.SnapPointType.EndPoint;
                    if (_f112e_) mode |= FTCircuit.SnapPointType.MidPoint;
                    if (_f112f_) mode |= FTCircuit.SnapPointType.Center;
                    if (_f1130_) mode |= FTCircuit.SnapPointType.Intersection;
                    if (_f1131_) mode |= FTCircuit.SnapPointType.Connector;
                    return mode;
                }
            }
            #endregion

            #region Dimensions
            /// <summary>
            /// _f1140_ has its own unit, separate from the view unit _f1113_, though both default
            /// to millimetres.
            /// </summary>
            public FTUnitLength _f1140_ = FTUnitLength.Unit_mm;
            public bool _f1141_ = true;
            public int _f1142_ = 0;
            public double _f1143_ = 1.0;
            public bool _f1144_;
            public int _f1145_ = -1;
            #endregion

            #region Folders and files
            /// <summary>
            /// Folder and file fields start as empty strings, not null; ExpandEnvVariables below
            /// passes a null path through unchanged.
            /// </summary>
            public string _f1146_ = "";
            public string _f1147_ = "";
            public string _f1148_ = "";
            public string _f1149_ = "";
            public string _f114a_ = "";
            public string _f114b_ = "";
            public string _f114c_ = "";
            public bool _f114f_ = true;
            public bool _f1150_ = true;
            public bool _f1151_ = true;
            public bool _f1152_;
            public bool _f1153_ = true;
            public bool _f11c9_;
            /// <summary>Migration tool mode (off; nothing in this program turns it on): the component dialog then confirms with Enter.</summary>
            public bool MigrationTool;
            #endregion

            #region Windows
            public Point _f1155_ = new Point(-65535, -65535);
            public Size _f1156_ = new Size(-65535, -65535);
            public bool _f1157_ = true;
            public bool _f1158_;
            public bool _f115c_;
            public bool _f115d_ = true;
            public Point _f116f_ = new Point(-65535, -65535);
            public Size _f1170_ = new Size(-65535, -65535);
            public bool _f1171_;
            public bool _f1172_;
            public bool _f1173_ = true;
            public bool _f1174_;
            public bool _f1175_;
            public Point _f1176_ = new Point(-65535, -65535);
            public Size _f1177_ = new Size(-65535, -65535);
            public int _f1178_ = 0x40;
            public bool _f1179_;
            public bool _f117a_ = true;
            public Point _f117b_ = new Point(-65535, -65535);
            public Size _f117c_ = new Size(-65535, -65535);
            public bool _f117d_;
            public bool _f117e_;
            public Point _f117f_ = new Point(-65535, -65535);
            public Size _f1180_ = new Size(-65535, -65535);
            public int _f1181_ = 250;
            public int _f1182_ = 250;
            public int _f1183_;
            public int _f1184_;
            #endregion

            #region Font sizes
            // In the unit the options dialog's spinners take (4 to 48), not millimetres; the defaults are its designer values.
            public double _f1185_ = 10.0;
            public double _f1186_ = 8.0;
            public double _f1187_ = 10.0;
            public double _f1188_ = 10.0;
            public double _f1189_ = 10.0;
            public double _f118a_ = 8.0;
            public double _f118b_ = 8.0;
            public double _f118c_ = 10.0;
            public double _f118d_ = 10.0;
            public double _f118e_ = 10.0;
            public double _f118f_ = 10.0;
            public double _f1190_ = 10.0;
            public double _f1191_ = 10.0;
            public double _f1192_ = 10.0;
            public double _f1193_ = 10.0;
            public double _f1194_ = 10.0;
            #endregion

            #region Automatic insertion, export, print
            public bool _f11a3_;
            public string _f11a4_ = "";
            public int _f11a5_ = 10;
            public bool _f11a6_;
            public bool _f11af_ = true;
            public bool _f11b0_ = true;
            /// <summary>
            /// A char field, so only one character can be stored; it defaults to a semicolon.
            /// </summary>
            public char _f11b1_ = ';';
            public int _f11b2_;
            public int _f11b3_, _f11b4_, _f11b5_, _f11b6_, _f11b7_, _f11b8_, _f11b9_, _f11ba_, _f11bb_, _f11bc_;
            public int _f11bd_, _f11be_, _f11bf_, _f11c0_, _f11c1_, _f11c2_, _f11c3_, _f11c4_, _f11c5_, _f11c6_, _f11c7_, _f11c8_;
            /// <summary>
            /// Besides _f11a5_, only these four integers in this region start at 10; the rest start
            /// at 0.
            /// </summary>
            public int _f11cb_ = 10, _f11cc_ = 10, _f11cd_ = 10, _f11ce_ = 10;
            #endregion

            #region Options the constructor reads that have no other name
            public bool _f115a_;
            public int _f115b_ = 1;
            public bool auto_detect_line_direction = true;
            public bool paste_stick_to_mouse = true;
            public bool show_component_tooltip = true;
            public bool smart_text_move = true;
            public bool protect_connector_texts;
            public bool auto_reload_file;
            public bool auto_scale_mode = true;
            public bool close_textbox_on_enter;
            public int auto_scale_minsize = 16;
            public double dpi_scale = 1;
            public bool open_files_maximized = true;
            public bool _f391_ = true;
            public bool special_printer_props_dialog;
            public bool option_inherit = true;
            public bool enable_online_services;
            public List<string> doc_template_search_columns = new List<string>();
            public bool doc_template_maximized;
            public bool doc_template_minimized;
            /// <summary>The country the product catalogue is filtered for (entries limited to other countries are left out).</summary>
            public string country_code;
            /// <summary>The preview symbol is built from the type code.</summary>
            public bool preview_ident_code;
            /// <summary>
            /// The doc_template window and its shopping basket each keep their own placement, both
            /// starting at the same (-65535, -65535) value as the other window fields.
            /// </summary>
            public Point doc_template_location = new Point(-65535, -65535);
            public Size doc_template_size = new Size(-65535, -65535);
            /// <summary>
            /// Four separate string-to-int maps keep widths and indices apart for the list and its
            /// selection; each starts empty.
            /// </summary>
            public Dictionary<string, int> doc_template_column_widths = new Dictionary<string, int>();
            public Dictionary<string, int> doc_template_column_indices = new Dictionary<string, int>();
            public Dictionary<string, int> doc_template_selection_widths = new Dictionary<string, int>();
            public Dictionary<string, int> doc_template_selection_indices = new Dictionary<string, int>();
            public bool doc_template_shopping_basket_maximized;
            public bool doc_template_shopping_basket_minimized;
            public Point doc_template_shopping_basket_location = new Point(-65535, -65535);
            public Size doc_template_shopping_basket_size = new Size(-65535, -65535);
            public Dictionary<string, int> doc_template_shopping_basket_column_widths = new Dictionary<string, int>();
            public Dictionary<string, int> doc_template_shopping_basket_column_indices = new Dictionary<string, int>();
            public bool show_internal_connector_designation;
            public bool insert_sort_number_as_ident_code;
            public bool ignore_link_label_case;
            /// <summary>
            /// A plain double default of 2.5, while the font sizes above default to 8 or 10 in the
            /// options dialog's unit.
            /// </summary>
            public double automatic_label_font_size = 2.5;
            public bool strict_connections;
            #endregion

            /// <summary>
            /// Reads a number stored as text (written with any decimal separator) or as a DWORD; a
            /// missing or unreadable value gives the default.
            /// </summary>
            private static double ReadRegDouble(Microsoft.Win32.RegistryKey key, string name, double default_value)
            {
                // Any exception gives the default. This covers a null key and a value of another
                // registry type, such as binary data, that fails the string cast.
                try
                {
                    object o = key.GetValue(name, null);
                    if (o == null) return default_value;
                    // A DWORD comes back as an int and is widened directly, without any text
                    // parsing.
                    if (o is int) return (int)o;
                    // Commas become points and the invariant culture parses, so both "2,5" and
                    // "2.5" give 2.5. A value with grouping such as "1.234,5" becomes "1.234.5",
                    // fails to parse and yields the default.
                    return double.Parse(((string)o).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    return default_value;
                }
            }

            /// <summary>Expands %VARIABLES% in a stored folder path; null stays null.</summary>
            private static string ExpandEnvVariables(string path)
            {
                if (path == null) return null;
                // Names with no matching environment variable stay in the text unchanged.
                return Environment.ExpandEnvironmentVariables(path);
            }
        }
    }
}
