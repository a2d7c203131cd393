/*
 * Builds designation and attribute texts for components, saves projects, and runs the docking
 * panels and a background-worker wait dialog. _f14dc_, _f14de_ and _f14df_ create text components
 * that are linked to their component through _f262c_, _f2a18_, OwnerObject and the text box's
 * _f276c_ IDs. SaveProject checks the lock file and writes through FTFileIO behind a progress
 * form. Each docking tab has a check handler that shows one window and animates its panel, plus a
 * hover handler that is re-armed on mouse events. RunWithWaitDialog starts _f1242_ with an
 * argument array; _f1501_ dispatches on that array and overwrites it with results.
 */
namespace EvviVan {
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Media;
using System.Windows.Forms;
using GalriVia;

public partial class ApplicationWindow : global::System.Windows.Forms.Form
{
    /// <summary>
    /// A group first takes a clone of the AutoDesignation of its first child that is of Component
    /// type, has a positive _f2ad8_, and has either _f2a67_ false or _f801_ below 1. A component
    /// without a _f262c_ text then gets a new one, which is added to all_inserted_comps_and_texts.
    /// Requires ActiveSheet, whose circuit supplies the designation format.
    /// </summary>
    private void _f14dc_(GalriVia.FTProject Project, FTCircuit.ComponentList<FTComponent> all_inserted_comps_and_texts, FTComponent comp) {
        if (comp.GroupChildren != null) {
            foreach (FTComponent attributes_val in comp._f2a3e_)
                if (attributes_val.objectType == FTObject.ObjectType.Component && attributes_val._f2ad8_ > 0)
                        if (!attributes_val.AutoDesignation._f2a67_ || attributes_val.AutoDesignation._f801_ < 1) {
                            comp.AutoDesignation = attributes_val.AutoDesignation.Clone();
                            break;
                        }
        }

        if (comp._f262c_ == null) {
            FTComponent.ComponentGraphics.HorizontalAlign halign = FTComponent.ComponentGraphics.HorizontalAlign.Right;
            FTComponent.ComponentGraphics.VerticalAlign valign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;

            // The new text shows the designation plus FTConst._f2f84_ at the anchor point returned
            // by _f2670_, on the component's layer, in the Selected state.
            FTComponent c = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);

            // size of component
            c.GraphProps.extent.Width = 10;
            c.GraphProps.extent.Height = 10;

            // position of component
            c.GraphProps.origin = comp._f2670_(comp.origin_anchor);
            c.GraphProps.layer = comp.GraphProps.layer;
            c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

            c.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(
                    new string[] { comp.designation + FTConst._f2f84_ },
                    "Arial",
                    SharedSettings._f1189_,
                    FontStyle.Regular,
                    0,
                    Color.Black,
                    halign,
                    valign,
                    FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
            // _f276c_ holds the ID of the component the text refers to, and _f651_ gets the result
            // of _f29c3_ for the active circuit's designation format.
            c.GraphProps.text_box._f276c_ = new long[] { comp.ID };

            c.GraphProps.text_box._f651_ = comp._f29c3_(ActiveSheet._f288_.GetDesignationFormat(Project));

            // The link runs both ways: the component reaches the text through _f262c_, and the
            // text reaches the component through OwnerObject.
            comp._f262c_ = c;
            c.OwnerObject = comp;

            all_inserted_comps_and_texts.Add(c);
        }
    }

    /// <summary>
    /// Counts components that still need a designation (Component type, _f2ad8_ above 0, and
    /// _f2a67_ false or _f801_ below 1) but stops at 2. The result therefore only tells none, one
    /// or several: three such components still return 2.
    /// </summary>
    private static int _f14dd_(FTCircuit.ComponentList<FTComponent> comp_copy) {
        int circ_num = 0;
        foreach (FTComponent c in comp_copy)
            if (c.objectType == FTObject.ObjectType.Component && c._f2ad8_ > 0)
                if (!c.AutoDesignation._f2a67_ || c.AutoDesignation._f801_ < 1) {
                    circ_num++;
                    if (circ_num > 1)
                        break;
                }

        return circ_num;
    }

    /// <summary>
    /// Moves a component's designation onto one of its attribute texts. Runs only when comp has DKI
    /// and _f2a33_ is set, and handles at most one attribute: the first whose _f2a18_ has a text
    /// box. Returns a newly built designation text, or null when none was needed or anything threw.
    /// </summary>
    private static FTComponent _f14de_(FTComponent comp, DesignationFormat c_fmt, double text_height, FTComponent global_object) {
        FTComponent rem_designation_text = null;
        if (comp != null && comp.DKI != null && comp._f2a33_) {
            try {
            foreach (FTComponent.ComponentAttribute attributes_val in comp.DKI)
                if (attributes_val != null && attributes_val._f2a18_ != null) {
                    FTComponent cptxt = attributes_val._f2a18_;
                    if (cptxt.GraphProps.text_box != null) {
                        attributes_val._f2a18_ = null;

                        // The destination is global_object when given; otherwise the detached text
                        // itself takes over the designation data.
                        FTComponent destination_obj = (global_object == null) ? cptxt : global_object;

                        // comp.DKI is handed over here, before comp is given a fresh DKI further
                        // down, so the destination keeps the attributes read from comp.
                        destination_obj.DKI = comp.DKI;
                        destination_obj._f2ad1_ = comp._f2ad1_;
                        destination_obj._f64d_ = comp._f64d_;

                        destination_obj.designation = comp.designation;
                        destination_obj.AutoDesignation = comp.AutoDesignation;
                        destination_obj.AutoDesignation._f2a67_ = true;
                        destination_obj.AutoDesignation._f2a62_ = "A";
                        destination_obj.AutoDesignation.designating_system = FTComponent.DesignatingSystem._e16b_;
                        // Only a single-line text box is rewritten to the new designation; texts
                        // with several lines keep their content.
                        if (cptxt.GraphProps.text_box._f276a_.Length == 1)
                            cptxt.GraphProps.text_box._f276a_[0] = destination_obj.designation + FTConst._f2f84_;
                        cptxt.OwnerObject = null;

                        // When the detached text has no designation text of its own, one is built
                        // as in _f14dc_ but with the caller's text_height and c_fmt. It is
                        // attached only when the detached text is the destination; otherwise it is
                        // just returned for the caller to place.
                        if (cptxt._f262c_ == null) {
                            FTComponent.ComponentGraphics.HorizontalAlign halign = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                            FTComponent.ComponentGraphics.VerticalAlign valign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;

                            rem_designation_text = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);

                            // size of component
                            rem_designation_text.GraphProps.extent.Width = 10;
                            rem_designation_text.GraphProps.extent.Height = 10;

                            // position of component
                            rem_designation_text.GraphProps.origin = comp._f2670_(comp.origin_anchor);
                            rem_designation_text.GraphProps.layer = comp.GraphProps.layer;
                            rem_designation_text.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

                            rem_designation_text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(
                                    new string[] { destination_obj.designation + FTConst._f2f84_ },
                                    "Arial",
                                    text_height,
                                    FontStyle.Regular,
                                    0,
                                    Color.Black,
                                    halign,
                                    valign,
                                    FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            rem_designation_text.GraphProps.text_box._f276c_ = new long[] { destination_obj.ID };
                            rem_designation_text.GraphProps.text_box._f651_ = comp._f29c3_(c_fmt);

                            if (destination_obj == cptxt) {
                                cptxt._f262c_ = rem_designation_text;
                                rem_designation_text.OwnerObject = cptxt;
                            }
                        }

                        if (comp.GroupChildren != null && comp.GroupChildren.Count > 0) {
                            try {
                                Dictionary<string, int> comp_designations = new Dictionary<string, int>();
                                FTCircuit.ComponentList<FTComponent> subcomps = new FTCircuit.ComponentList<FTComponent>(comp._f2a3e_);
                                // Group children are renumbered in _c1d_ order. Each child's
                                // _f801_ points to the destination's ID, and every non-empty
                                // _f2a62_ prefix gets a running count per prefix, so prefixes K,
                                // K, S become K1, K2, S1.
                                subcomps.Sort(new _c1d_());
                                foreach (FTComponent sc in subcomps) {
                                    sc._f64d_ = false;
                                    sc.AutoDesignation._f801_ = destination_obj.ID;

                                    if (!string.IsNullOrEmpty(sc.AutoDesignation._f2a62_)) {
                                        if (!comp_designations.ContainsKey(sc.AutoDesignation._f2a62_))
                                            comp_designations.Add(sc.AutoDesignation._f2a62_, 0);
                                        int d = comp_designations[sc.AutoDesignation._f2a62_];
                                        d++;
                                        comp_designations[sc.AutoDesignation._f2a62_] = d;
                                        sc.AutoDesignation._f2a62_ += d;
                                    }
                                }

                                // After renumbering, the group loses its own designation:
                                // designation becomes "?" and AutoDesignation, _f2ad1_ and DKI are
                                // reset. If renumbering throws, this reset is skipped but the
                                // steps below still run.
                                comp._f2a33_ = false;
                                comp.designation = "?";
                                comp.AutoDesignation = new FTComponent._c137_();
                                comp._f2ad1_ = null;
                                comp.DKI = new FTComponent._c142_();
                            } catch {}
                        }

                        // Only the first child of Component type receives the detached text,
                        // through _f26bd_.
                        if (comp.GroupChildren != null)
                            foreach (FTComponent c in comp._f2a3e_)
                                if (c.objectType == FTObject.ObjectType.Component) {
                                    c._f26bd_(cptxt);
                                    break;
                                }

                        // Stops after the first attribute whose text had a text box.
                        break;
                    }
                }
            } catch {}
        }
        return rem_designation_text;
    }

    /// <summary>
    /// Creates one text for comp showing "designation.attribute", adds it to text_comps, and grows
    /// max_width and max_height to fit it. It then fills in comp's part number if comp has none.
    /// Returns the new max_height, which is also written back through the ref parameter.
    /// </summary>
    private double _f14df_(ref double max_width, ref double max_height, FTCircuit.ComponentList<FTComponent> text_comps, FTComponent comp, double text_height, int layer, string pref_attrib_name) {
        string attrib_name = pref_attrib_name;
        // The attribute lookup falls back from pref_attrib_name to _f2f66_, _f2f65_ and _f2f5d_.
        // _f2f5b_ is tried last, also when the attribute found so far has an empty value. If none
        // exists, no text is created.
        FTComponent.ComponentAttribute attributes_val = comp.DKI.GetAttribute(attrib_name);
        if (attributes_val == null) {
            attrib_name = FTConst._f2f66_;
            attributes_val = comp.DKI.GetAttribute(attrib_name);
        }
        if (attributes_val == null) {
            attrib_name = FTConst._f2f65_;
            attributes_val = comp.DKI.GetAttribute(attrib_name);
        }
        if (attributes_val == null) {
            attrib_name = FTConst._f2f5d_;
            attributes_val = comp.DKI.GetAttribute(attrib_name);
        }
        if (attributes_val == null || attributes_val.value == null || attributes_val.value.Length < 1) {
            attrib_name = FTConst._f2f5b_;
            attributes_val = comp.DKI.GetAttribute(attrib_name);
        }
        if (attributes_val != null) {
            // The text is created for the active sheet's view, so ActiveSheet must be set.
            FTComponent c = new FTComponent(FTObject.ObjectType.Text, ActiveSheet._f288_._f3e2_(ActiveSheet.ViewId));

            c.GraphProps.origin = comp._f29c9_();
            c.GraphProps.extent.Width = 10;
            c.GraphProps.extent.Height = 10;
            c.GraphProps.layer = layer;
            c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;

            string[] propval = new string[] { comp.designation + "." + attrib_name };
            double add_offset_y = 0;
            FTComponent.ComponentGraphics.VerticalAlign valign = FTComponent.ComponentGraphics.VerticalAlign.Top;
            // An origin above the component's top edge is bottom-aligned and moved up 10.
            // Otherwise, unless SharedSettings._f10f1_ is set, the origin is pushed down 20, and
            // that offset also counts in the height below.
            if (c.GraphProps.origin.Y < comp.GraphProps._f274e_().Top) {
                valign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                c.GraphProps.origin.Y -= 10;
            } else if(!SharedSettings._f10f1_) {
                add_offset_y = 20;
                c.GraphProps.origin.Y += add_offset_y;
            }

            c.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(
                        propval, "Arial", text_height, FontStyle.Regular, 0, Color.Black,
                        FTComponent.ComponentGraphics.HorizontalAlign.Center, valign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);

            c.GraphProps.text_box._f276c_ = new long[] { attributes_val.ID };
            text_comps.Add(c);

            attributes_val._f2a18_ = c;
            c.OwnerObject = comp;

            // Example: a component 30 high with the 20 offset needs 30 + 40 + 20 = 90, which
            // replaces max_height if it is larger.
            if (comp.GraphProps.extent.Height + 40 + add_offset_y > max_height)
                max_height = comp.GraphProps.extent.Height + 40 + add_offset_y;

            // The width allows half again the text's border width, so a border 80 wide becomes
            // 120.
            GalriVia.RectangleD bord = c.GraphProps.text_box._f2781_(c.GraphProps.origin);
            if (bord.Width * 1.5 > max_width)
                max_width = bord.Width * 1.5;
        }

        try {
            // detect and set component part number
            if (string.IsNullOrEmpty(comp.DKI.part_nr)) {
                string pm = comp.DKI.GetAttributeValue(FTConst._f2f65_);
                string id = comp.DKI.GetAttributeValue(FTConst._f2f66_);
                string pn = "";
                if (attributes_val != null)
                    pn = FTCircuit._f24c6_(attributes_val.value, "");
                if (string.IsNullOrEmpty(pn))
                    pn = FTCircuit._f24c6_ (pm, id);
                if (!string.IsNullOrEmpty(pn)) {
                    comp.DKI.part_nr = pn;
                    GalriVia.FTFileIO.CatalogArticle id_info = _f1495_(pn);
                    if (id_info != null) {
                        // The clone gets this component's non-empty _f2f65_ and _f2f66_ values as
                        // _f940_ and _f941_ and is then applied to comp through _f264c_.
                        id_info = id_info.Clone();
                        if (!string.IsNullOrEmpty(pm))
                            id_info._f940_ = pm;
                        if (!string.IsNullOrEmpty(id))
                            id_info._f941_ = id;
                        comp._f264c_(id_info, SharedSettings._f110c_, SharedSettings._f110f_);
                    }
                }
            }
        } catch { }
        return max_height;
    }



    /// <summary>
    /// Shows the demo-version notice and returns false without doing anything else; _f14e4_,
    /// _f14e5_ and _f14e6_ below behave the same way.
    /// </summary>
    public bool _f14e1_(FTProject Project) {
        MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }

    /// <summary>
    /// Deletes a project file from disk, but only when it exists and lies inside the project's
    /// folder; all errors are swallowed.
    /// </summary>
    private void _f14e2_(FTProject Project, string file_name) {
        try {
        if (Project == null) return;
        // The prefix test ignores case and appends a separator, so a project in X:\Proj accepts
        // X:\Proj\a.circ but not X:\Project2\a.circ.
        if (File.Exists(file_name))
            if (file_name.ToUpperInvariant().StartsWith(Path.GetDirectoryName(Project.file_name).ToUpperInvariant().
                    TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
            {
                // Only files with the .CIRC extension get a .bak copy before they are deleted.
                // Other files go straight to RemoveOwnLockFile.
                if (Path.GetExtension(file_name).ToUpper() == ".CIRC") {
                    string backup_file_name = Path.ChangeExtension(file_name, "bak");
                    // An existing backup's attributes are reset to Normal before it is
                    // overwritten, because each earlier backup was left Hidden by the step after
                    // the copy.
                    try { if (File.Exists(backup_file_name)) File.SetAttributes(backup_file_name, FileAttributes.Normal); } catch { }
                    File.Copy(file_name, backup_file_name, true);
                    try { File.SetAttributes(backup_file_name, FileAttributes.Hidden); } catch { }
                    // The original is deleted only after the copy succeeded; a failed copy throws
                    // into the outer catch and leaves the file in place.
                    File.Delete(file_name);
                }
                RemoveOwnLockFile(file_name);
            }
        } catch {}
    }

    public bool _f14e4_(FTProject Project, bool create_folders, bool prj_is_sym_and_zallevia_lib) {
        MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }

    private void _f14e5_(object sender, EventArgs e) {
        MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Saves Project to its file name. The file must already exist, since File.GetAttributes throws
    /// otherwise and the outer catch then ends the method without a message.
    /// </summary>
    internal void SaveProject(FTProject Project) {
	    try {
            if (Project == null) return;

            // Update() repaints pending invalidated areas before the save starts.
            Update();
            // A read-only project file is passed to _f13f3_ before the lock file is checked.
            if ((File.GetAttributes(Project.file_name) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                _f13f3_(Project);

            // Saving stops when CheckLockFile returns false, before any progress form is shown.
            if (!CheckLockFile(Project.file_name)) return;

            LoadProgressForm = new GalriVia._c1ca_(SharedResources.TransProg("~TitleWaitWhileSaving"));

            LoadProgressForm.Show(this);
            LoadProgressForm.SetValue(0);

            try {
                // _f2faf_ is called with the project's file name before the write, and only when
                // SharedSettings._f1150_ is set.
                if (SharedSettings._f1150_)
                    GalriVia._c1a7_._f2faf_(Project.file_name);

                GalriVia.FTFileIO saver = new GalriVia.FTFileIO(_f808_);
                saver._f2532_ = _f10a6_;
                saver._f13b6_ = _f10a8_;
                bool saved_successfully = false;
                // A false result from _f3893_ becomes an exception carrying the file name, so the
                // error box shows that name; exceptions thrown by the writer show their own
                // message.
                if (!saver._f3893_(Project.file_name, Project, _f11ef_, LoadProgressForm.SetValue))
                    throw new Exception(Project.file_name);
                saved_successfully = true;

                // Only after a successful write are the lock file rewritten, the project tree
                // refreshed and _f215d_ cleared.
                WriteLockFile(Project.file_name, true);
                if (Project.ProjectTree != null)
                    prj_wnd.UpdateProjectTree(Project);

                if (saved_successfully)
                    Project._f215d_ = false;
            } catch (Exception exc) {
                string message = Project.file_name;
                if (exc != null && !string.IsNullOrEmpty(message))
                    message = exc.Message;
                MessageBox.Show(message + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"), _f10a6_,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The progress form is closed, and _f13b5_, AutoSaveTiff and the menu refresh run,
            // whether or not the write succeeded.
            LoadProgressForm.SetValue(100);
            LoadProgressForm.Close();

            _f13b5_(null, Project);

            AutoSaveTiff(null, Project);

            CheckCurrentMenuCommands();
        } catch { }
    }

    private void _f14e6_(object sender, EventArgs e) {
        try {
            MessageBox.Show(SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        } catch {}
    }

    #region Button Callbacks

        /// <summary>
        /// Handles the left-panel component library tab. Checking it unchecks the other two tabs,
        /// hides every other form in _f7f0_, and opens the panel at LeftPanelWidth, raised to at
        /// least 1 so the animation has a non-zero target. Unchecking it removes the hover handler
        /// and animates the panel to width 0.
        /// </summary>
        private void _f14e8_(object sender, EventArgs e) {
            if (CompLibTab1.Checked) {
                ProjectFilesTab1.Checked = false;
                ObjectBrowserTab1.Checked = false;

                foreach (Form f in _f7f0_.Controls)
                    if (f != ComponentLibraryWindow)
                        f.Hide();

                LeftPanelWidth = Math.Max (1, LeftPanelWidth);
                ComponentLibraryWindow.Show();
                ComponentLibraryWindow.Width = LeftPanelWidth;
                AnimatePanelWidth (LeftPanelWidth, _f7f0_);
            } else {
                try { CompLibTab1.MouseHover -= new EventHandler(_f14e9_); } catch { }
                AnimatePanelWidth(0, _f7f0_);
            }
            CheckCurrentMenuCommands();
        }

        /// <summary>
        /// The hover handler reopens the component library only while neither other left tab is
        /// checked, so it never displaces another tab's window.
        /// </summary>
        private void _f14e9_(object sender, EventArgs e) {
            if (!ProjectFilesTab1.Checked && !ObjectBrowserTab1.Checked) {
                foreach (Form f in _f7f0_.Controls)
                    if (f != ComponentLibraryWindow)
                        f.Hide();
                ComponentLibraryWindow.Show();
                AnimatePanelWidth(LeftPanelWidth, _f7f0_);
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps at most one subscription however often this
        /// runs. Removing an absent handler does nothing, and the new EventHandler matches the
        /// subscribed one because target and method are equal.
        /// </summary>
        private void _f14ea_(object sender, EventArgs e) {
            try { CompLibTab1.MouseHover -= new EventHandler(_f14e9_); } catch { }
            CompLibTab1.MouseHover +=new EventHandler(_f14e9_);
        }

        /// <summary>
        /// Uses the same scheme as _f14e8_ for the project window in the left panel.
        /// </summary>
        private void _f14eb_(object sender, EventArgs e) {
            if (ProjectFilesTab1.Checked) {
                CompLibTab1.Checked = false;
                ObjectBrowserTab1.Checked = false;

                foreach (Form f in _f7f0_.Controls)
                    if (f != prj_wnd)
                        f.Hide();

                LeftPanelWidth = Math.Max (1, LeftPanelWidth);
                prj_wnd.Show();
                prj_wnd.Width = LeftPanelWidth;
                AnimatePanelWidth (LeftPanelWidth, _f7f0_);
            } else {
                try { ProjectFilesTab1.MouseHover -= new EventHandler(_f14ec_); } catch { }
                AnimatePanelWidth(0, _f7f0_);
            }
            CheckCurrentMenuCommands();
        }

        private void _f14ec_(object sender, EventArgs e) {
            if (!CompLibTab1.Checked && !ObjectBrowserTab1.Checked) {
                foreach (Form f in _f7f0_.Controls)
                    if (f != prj_wnd)
                        f.Hide();
                prj_wnd.Show();
                AnimatePanelWidth(LeftPanelWidth, _f7f0_);
            }
        }

        private void _f14ed_(object sender, EventArgs e) {
            try { ProjectFilesTab1.MouseHover -= new EventHandler(_f14ec_); } catch { }
            ProjectFilesTab1.MouseHover += new EventHandler(_f14ec_);
        }

        /// <summary>
        /// Uses the same scheme for the object browser; all three object-browser handlers do
        /// nothing while obj_wnd is null.
        /// </summary>
        private void _f14ee_(object sender, EventArgs e) {
            if (obj_wnd != null) {
                if (ObjectBrowserTab1.Checked) {
                    CompLibTab1.Checked = false;
                    ProjectFilesTab1.Checked = false;

                    foreach (Form f in _f7f0_.Controls)
                        if (f != obj_wnd)
                            f.Hide();

                    LeftPanelWidth = Math.Max (1, LeftPanelWidth);
                    obj_wnd.Show();
                    obj_wnd.Width = LeftPanelWidth;
                    AnimatePanelWidth(LeftPanelWidth, _f7f0_);
                } else {
                    try { ObjectBrowserTab1.MouseHover -= new EventHandler(_f14ef_); } catch { }
                    AnimatePanelWidth(0, _f7f0_);
                }
                CheckCurrentMenuCommands();
            }
        }

        private void _f14ef_(object sender, EventArgs e) {
            if (obj_wnd != null && !CompLibTab1.Checked && !ProjectFilesTab1.Checked) {
                foreach (Form f in _f7f0_.Controls)
                    if (f != obj_wnd)
                        f.Hide();
                obj_wnd.Show();
                AnimatePanelWidth(LeftPanelWidth, _f7f0_);
            }
        }

        private void _f14f0_(object sender, EventArgs e) {
            if (obj_wnd != null) {
                try { ObjectBrowserTab1.MouseHover -= new EventHandler(_f14ef_); } catch { }
                ObjectBrowserTab1.MouseHover += new EventHandler(_f14ef_);
            }
        }

        /// <summary>
        /// The handlers from here to _f14f9_ mirror the left-panel ones for RightDockPanel, using
        /// RightPanelWidth and the tabs numbered 2.
        /// </summary>
        private void _f14f1_(object sender, EventArgs e) {
            if (CompLibTab2.Checked) {
                ProjectFilesTab2.Checked = false;
                ObjectBrowserTab2.Checked = false;

                foreach (Form f in RightDockPanel.Controls)
                    if (f != ComponentLibraryWindow)
                        f.Hide();

                RightPanelWidth = Math.Max (1, RightPanelWidth);
                ComponentLibraryWindow.Show();
                ComponentLibraryWindow.Width = RightPanelWidth;
                AnimatePanelWidth(RightPanelWidth, RightDockPanel);
            } else {
                try { CompLibTab2.MouseHover -= new EventHandler(_f14f2_); } catch { }
                AnimatePanelWidth(0, RightDockPanel);
            }
            CheckCurrentMenuCommands();
        }

        private void _f14f2_(object sender, EventArgs e) {
            if (!ProjectFilesTab2.Checked && !ObjectBrowserTab2.Checked) {
                foreach (Form f in RightDockPanel.Controls)
                    if (f != ComponentLibraryWindow)
                        f.Hide();
                ComponentLibraryWindow.Show();
                AnimatePanelWidth(RightPanelWidth, RightDockPanel);
            }
        }

        private void _f14f3_(object sender, EventArgs e) {
            try { CompLibTab2.MouseHover -= new EventHandler(_f14f2_); } catch { }
            CompLibTab2.MouseHover += new EventHandler(_f14f2_);
        }

        private void _f14f4_(object sender, EventArgs e) {
            if (ProjectFilesTab2.Checked) {
                CompLibTab2.Checked = false;
                ObjectBrowserTab2.Checked = false;

                foreach (Form f in RightDockPanel.Controls)
                    if (f != prj_wnd)
                        f.Hide();

                RightPanelWidth = Math.Max (1, RightPanelWidth);
                prj_wnd.Show();
                prj_wnd.Width = RightPanelWidth;
                AnimatePanelWidth(RightPanelWidth, RightDockPanel);
            } else {
                try { ProjectFilesTab2.MouseHover -= new EventHandler(_f14f5_); } catch { }
                AnimatePanelWidth(0, RightDockPanel);
            }
            CheckCurrentMenuCommands();
        }

        private void _f14f5_(object sender, EventArgs e) {
            if (!CompLibTab2.Checked && !ObjectBrowserTab2.Checked) {
                foreach (Form f in RightDockPanel.Controls)
                    if (f != prj_wnd)
                        f.Hide();
                prj_wnd.Show();
                AnimatePanelWidth(RightPanelWidth, RightDockPanel);
            }
        }

        private void _f14f6_(object sender, EventArgs e) {
            try { ProjectFilesTab2.MouseHover -= new EventHandler(_f14f5_); } catch { }
            ProjectFilesTab2.MouseHover += new EventHandler(_f14f5_);
        }

        private void _f14f7_(object sender, EventArgs e) {
            if (obj_wnd != null) {
                if (ObjectBrowserTab2.Checked) {
                    CompLibTab2.Checked = false;
                    ProjectFilesTab2.Checked = false;

                    foreach (Form f in RightDockPanel.Controls)
                        if (f != obj_wnd)
                            f.Hide();

                    RightPanelWidth = Math.Max (2, RightPanelWidth);
                    obj_wnd.Show();
                    obj_wnd.Width = RightPanelWidth;
                    AnimatePanelWidth(RightPanelWidth, RightDockPanel);
                } else {
                    try { ObjectBrowserTab2.MouseHover -= new EventHandler(_f14f8_); } catch { }
                    AnimatePanelWidth(0, RightDockPanel);
                }
                CheckCurrentMenuCommands();
            }
        }

        private void _f14f8_(object sender, EventArgs e) {
            if (obj_wnd != null && !CompLibTab2.Checked && !ProjectFilesTab2.Checked) {
                foreach (Form f in RightDockPanel.Controls)
                    if (f != obj_wnd)
                        f.Hide();
                obj_wnd.Show();
                AnimatePanelWidth(RightPanelWidth, RightDockPanel);
            }
        }

        private void _f14f9_(object sender, EventArgs e) {
            if (obj_wnd != null) {
                try { ObjectBrowserTab2.MouseHover -= new EventHandler(_f14f8_); } catch { }
                ObjectBrowserTab2.MouseHover += new EventHandler(_f14f8_);
            }
        }

        /// <summary>
        /// Re-evaluates which panel wnd belongs to after it has moved, calling _f1346_ or _f1348_
        /// with the panel concerned, and finally repaints the window.
        /// </summary>
        public void _f14fa_ (Form wnd) {
            Point p = wnd.Location;

            if (wnd.Parent == _f7f0_) {
                // A window inside a panel that has moved more than 5 pixels past the left edge, or
                // past the right edge, goes to _f1348_; otherwise _f1346_ is called with the same
                // panel. Both panel branches return early, so the settings below are saved only
                // for windows outside both panels.
                if (p.X < -5 || p.X + wnd.Width > _f7f0_.Width) {
                    _f1348_(wnd, (Panel)wnd.Parent);
                } else {
                    _f1346_(wnd, _f7f0_);
                }
                return;
            } else if (wnd.Parent == RightDockPanel) {
                if (p.X < -5 || p.X + wnd.Width > RightDockPanel.Width) {
                    _f1348_(wnd, (Panel)wnd.Parent);
                } else {
                    _f1346_(wnd, RightDockPanel);
                }
                return;
            } else {
                // A window outside the panels goes to the left panel if it overlaps the strip from
                // Location.X to Location.X + _f7f0_.Width. Failing that, it goes to the right
                // panel if it overlaps a strip of RightDockPanel's width at the form's right edge.
                // Example: form X is 100 and the left panel is 200 wide; a window at X 250 that is
                // 100 wide gives 350 ≥ 100 and 250 ≤ 300, so the left panel is chosen.
                if (p.X + wnd.Width >= Location.X && p.X <= Location.X + _f7f0_.Width)
                    _f1346_(wnd, _f7f0_);
                else if (p.X + wnd.Width >= Location.X + Size.Width - RightDockPanel.Width && p.X <= Location.X + Size.Width)
                    _f1346_(wnd, RightDockPanel);
                else if (wnd.Parent is Panel)
                    _f1348_(wnd, (Panel)wnd.Parent);
            }

            // The window's location and size are stored in SharedSettings under its window type.
            if (wnd is LibraryWindow) {
                SharedSettings._f1176_ = wnd.Location;
                SharedSettings._f1177_ = wnd.Size;
            }
            if (wnd is ProjectWindow) {
                SharedSettings._f117b_ = wnd.Location;
                SharedSettings._f117c_ = wnd.Size;
            }
            if (wnd is ObjectBrowserWindow) {
                SharedSettings._f117f_ = wnd.Location;
                SharedSettings._f1180_ = wnd.Size;
            }

            wnd.Invalidate();
            wnd.Update();
        }

        /// <summary>
        /// Works like CircuitProperties_Click but opens on tab _e78_. A change of _f210d_ switches
        /// the view mode with false as the second argument, and the project window's selected
        /// circuit is used when no sheet is active.
        /// </summary>
        private void _f14fb_(object sender, EventArgs e) {
            if (ActiveSheet != null) {
                try {
                    FTCircuit circ = ActiveSheet._f288_;
                    if (circ != null) {
                        FTCircuit._f210c_ prev_circ_type = circ._f210d_;
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e78_);
                        if (circ._f210d_ != prev_circ_type)
                            ActiveSheet._f31d_(circ._f210d_ == 0 ? CircuitWindow.ViewMode._e35_ : CircuitWindow.ViewMode._e36_, false);
                    }
                } catch { }
            } else if (this.ActiveMdiChild == prj_wnd) {
                try {
                    FTCircuit circ = prj_wnd.SelectedCircuit;
                    if (circ != null) OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e78_);
                } catch { }
            }
        }

        /// <summary>
        /// Works like _f14fb_ but opens on tab _e79_ and passes true when switching the view mode.
        /// </summary>
        private void _f14fc_(object sender, EventArgs e) {
            if (ActiveSheet != null) {
                try {
                    FTCircuit circ = ActiveSheet._f288_;
                    if (circ != null) {
                        FTCircuit._f210c_ prev_circ_type = circ._f210d_;
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e79_);
                        if (circ._f210d_ != prev_circ_type)
                            ActiveSheet._f31d_(circ._f210d_ == 0 ? CircuitWindow.ViewMode._e35_ : CircuitWindow.ViewMode._e36_, true);
                    }
                } catch { }
            } else if (this.ActiveMdiChild == prj_wnd) {
                try {
                    FTCircuit circ = prj_wnd.SelectedCircuit;
                    if (circ != null) OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e79_);
                } catch { }
            }
        }
    #endregion

    #region Background Worker Callbacks
        /// <summary>
        /// This worker body expects e.Argument to be an array holding the components, the circuit,
        /// the sheet frame size and the project, in that order. The worker is passed on to _f2427_,
        /// and any exception ends the work silently.
        /// </summary>
        private void _f14fd_(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            try {
                object[] objs = (object[])e.Argument;
                FTCircuit.ComponentList<FTComponent> all_comps = (FTCircuit.ComponentList<FTComponent>)objs[0];
                FTCircuit circ = (FTCircuit)objs[1];
                GalriVia.SizeD circ_sheet_frame = (GalriVia.SizeD)objs[2];
                FTProject Project = (FTProject)objs[3];

                FTCircuit._f2427_(all_comps, circ, _f10ad_, circ_sheet_frame, Project, new FTCircuit._c11a_(), worker);
            } catch { }
        }

        /// <summary>
        /// Closes _f10d6_ with OK when the work finished without being cancelled; after a
        /// cancellation the dialog is left open.
        /// </summary>
        private void _f14ff_(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Cancelled) return;
            if (_f10d6_ != null) {
                _f10d6_.DialogResult = DialogResult.OK;
                _f10d6_.Close();
            }
        }

        /// <summary>
        /// This worker body serves RunWithWaitDialog. The type of args[0] picks the job, and
        /// results are written back into the same array so the caller can read them from Args. A
        /// load fills slots 0 to 2 with the circuit, file name and sheet list; a project add puts a
        /// bool in slot 0; the RLA job puts a file name in slot 0.
        /// </summary>
        private void _f1501_(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            try {
                if (args[0] is LoadFileDelegate) {
                    string file_name = args[1] as string;
                    List<PartsListItem> sheets_info = args[2] as List<PartsListItem>;

                    // file_name is passed by ref, so the delegate may replace it, and the
                    // sheets_info read from args[2] is replaced by the out argument.
                    FTCircuit circ = ((LoadFileDelegate)args[0]).Invoke(ref file_name, out sheets_info);

                    if (!e.Cancel) {
                        args[0] = circ;
                        args[1] = file_name;
                        args[2] = sheets_info;
                        e.Result = args;
                    }
                } else if (args[0] is AddProjectDelegate) {
                    string[] file_names = args[1] as string[];
                    FTProject Project = args[2] as FTProject;
                    GalriVia.FTTreeNode root_node = args[3] as GalriVia.FTTreeNode;
                    int idx = (int)args[4];
                    bool need_ref = (bool)args[5];
                    bool select_after_open = ((AddProjectDelegate)args[0]).Invoke(file_names, Project, root_node, idx, need_ref);
                    if (!e.Cancel) {
                        args[0] = select_after_open;
                        e.Result = args;
                    }
                } else if (args[0] is RLA.WaitForRLAInfoDelegate) {
                    string file_name = ((RLA.WaitForRLAInfoDelegate)args[0]).Invoke(worker);
                    // A null file name from the RLA delegate marks the work as cancelled instead
                    // of producing a result.
                    if (file_name != null) {
                        args[0] = file_name;
                        e.Result = args;
                    } else e.Cancel = true;
                }
            } catch { }
        }

        /// <summary>
        /// Closes the wait dialog with Cancel when the work was cancelled and with OK otherwise,
        /// which is the result RunWithWaitDialog checks.
        /// </summary>
        private void _f1506_(object sender, RunWorkerCompletedEventArgs e) {
            if (_f10d3_ != null) {
                if (e.Cancelled)
                    _f10d3_.DialogResult = DialogResult.Cancel;
                else _f10d3_.DialogResult = DialogResult.OK;
                _f10d3_.Close();
            }
        }
    #endregion

    /// <summary>
    /// Runs one _f1501_ job on _f1242_ behind a modal wait dialog and returns Args[0], which the
    /// worker has replaced with the job's result. Returns null when the worker is already busy,
    /// when the dialog does not close with OK, or when anything throws.
    /// </summary>
    public object RunWithWaitDialog(object[] Args, bool cancel_button, string title_key) {
        try {
        lock(_f1242_) {
            if (!_f1242_.IsBusy) {
                // The worker starts before the dialog is shown, and ShowDialog blocks until
                // _f10d3_ is closed, as _f1506_ does when the work completes.
                _f1242_.RunWorkerAsync(Args);

                _f10d3_ = new GalriVia._c1e5_(SharedResources.TransProg(title_key));
                _f10d3_._f1019_.Enabled = cancel_button;
                DialogResult ret = _f10d3_.ShowDialog(this);
                _f10d3_ = null;

                // Any dialog result other than OK asks the worker to stop and returns null.
                if (ret != DialogResult.OK) {
                    _f1242_.CancelAsync();
                    return null;
                }

                // For a LoadFileDelegate job, for example, this slot now holds the loaded
                // FTCircuit.
                object ret_val = Args[0];

                return ret_val;
            }
        }} catch { }
        return null;
    }
}

} // namespace EvviVan
