/*
 * Handles editing commands for the active sheet and its project: rotating the selection, toggling
 * the component library panel, editing a page's description and file name, renumbering pages,
 * looking up catalog articles for a language, and inserting catalog articles or found symbols near
 * the mouse cursor. The insert paths follow one order: take an undo snapshot, build or clone
 * components, shift them so their top-left origin lands near the cursor, mark them selected, pass
 * them through ActiveSheet._f288_._f21c8_, append them to the page's Components, then record an
 * undo step, set the changed flag and repaint. Every catalog lookup first calls _f142c_(lang) and
 * only then casts CatalogArticleCache[lang] to a list of CatalogArticle. Many of the methods catch
 * and discard exceptions, returning false or null instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;

namespace EvviVan
{
    public partial class ApplicationWindow : Form
    {

        /// <summary>
        /// Rotates the active sheet's selection by the given angle; the menu handlers below pass
        /// 90, 180 or 270. A snapshot is taken first, and if the sheet reports no rotation or
        /// throws, the snapshot is restored, so a failed or empty rotation leaves no undo step and
        /// no changed flag behind.
        /// </summary>
        private void RotateSelection(double angle)
        {
            if (ActiveSheet != null)
            {
       // Called before the snapshot is taken, so whatever it changes is part of the state that a
       // later restore returns to.
       ActiveSheet._f544_();
       ActiveSheet._f288_. TakeUndoSnapshot();
       try
       {
           if (ActiveSheet.RotateSelection(angle))
           {
               // Only a successful rotation records an undo step, marks the page as changed and
               // repaints every view of the sheet.
               ActiveSheet._f288_.AddUndoStep("~ActionRotateObjects", true);
               ActiveSheet._f288_.SetChangedFlag();
               ActiveSheet.InvalidateAllViews(false);
           }
           else
               ActiveSheet._f288_.RestoreUndoSnapshot();
           // Runs after both success and a false result, but not after an exception, which only
           // restores the snapshot.
           CheckCurrentMenuCommands();
       }
       catch (Exception) { ActiveSheet._f288_.RestoreUndoSnapshot(); }
   }
        }

        /// <summary>
        /// Menu or toolbar handler that rotates the selection by 90.
        /// </summary>
        public void _f148b_(object sender, System.EventArgs e)
        {
            RotateSelection(90.0);
        }

        /// <summary>
        /// Handler that rotates the selection by 180.
        /// </summary>
        public void _f148c_(object sender, System.EventArgs e)
        {
            RotateSelection(180.0);
        }

        /// <summary>
        /// Handler that rotates the selection by 270.
        /// </summary>
        public void _f148d_(object sender, System.EventArgs e)
        {
            RotateSelection(270.0);
        }

        /// <summary>
        /// Event handler that simply delegates to the library toggle below.
        /// </summary>
        private void _f148e_(object sender, System.EventArgs e)
        {
            _f148f_();
        }

        /// <summary>
        /// Toggles the component library between shown and hidden. When the library window sits in
        /// a Panel, its Tag must hold the ToolStripButton standing for it; hiding animates the
        /// panel width to 0, and showing hides the other forms in the panel, shows the library and
        /// animates the panel to its stored width. When it does not sit in a Panel, the
        /// MenuItemViewCompLib check state decides: checked hides it, unchecked shows it.
        /// </summary>
        public void _f148f_() // turn comp library on/off
        {
            if (ComponentLibraryWindow.Parent is Panel)
            {
                Panel parent = (Panel)ComponentLibraryWindow.Parent;
                // A null Tag or a disabled button leaves the panel untouched; a Tag of another
                // type makes this cast throw.
                ToolStripButton tbbtn = (ToolStripButton)ComponentLibraryWindow.Tag;
                if (parent != null && tbbtn != null && tbbtn.Enabled)
                {
                    if (ComponentLibraryWindow.Visible)
                    {
                        AnimatePanelWidth(0, parent); // hide comp lib
                        tbbtn.Checked = false;
                    }
                    else
                    {
                        // Every control in the panel must be a Form, since the foreach casts each
                        // one; all siblings are hidden so only the library shows in the dock.
                        foreach (System.Windows.Forms.Form form in parent.Controls)
                            if (form != ComponentLibraryWindow)
                                form.Hide();
                        ComponentLibraryWindow.Show();
                        // On each dock side exactly one of the three tab buttons ends up checked:
                        // the one that is the library's button. A parent panel that is neither
                        // dock gets no width animation.
                        if (parent == _f7f0_)
                        {
                            AnimatePanelWidth(LeftPanelWidth, parent);
                            ObjectBrowserTab1.Checked = (tbbtn == ObjectBrowserTab1);
                            CompLibTab1.Checked = (tbbtn == CompLibTab1);
                            ProjectFilesTab1.Checked = (tbbtn == ProjectFilesTab1);
                        }
                        if (parent == RightDockPanel)
                        {
                            AnimatePanelWidth(RightPanelWidth, parent);
                            ObjectBrowserTab2.Checked = (tbbtn == ObjectBrowserTab2);
                            CompLibTab2.Checked = (tbbtn == CompLibTab2);
                            ProjectFilesTab2.Checked = (tbbtn == ProjectFilesTab2);
                        }
                    }
                }
            }
            else
            {
                // The floating case goes by the menu check mark, not by Visible, so the menu state
                // drives the result.
                if (MenuItemViewCompLib.Checked)
                    ComponentLibraryWindow.Hide();
                else
                    ComponentLibraryWindow.Show();
            }
            // Runs on every path so the menu check marks follow the new visibility.
            CheckCurrentMenuCommands();
        }

        /// <summary>
        /// Closes the main window.
        /// </summary>
        private void _f1490_(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Edits a page's description and file name and returns true when the change is accepted.
        /// If circ._f2103_ is set, the page is first replaced by _f13c9_(circ), and a null result
        /// aborts with false. With a non-null new_file_name the dialog is never shown and its
        /// prefilled values are taken as accepted. A null page, a cancelled dialog or any exception
        /// returns false.
        /// </summary>
        public bool _f1491_(GalriVia.FTCircuit circ, string new_file_name)
        {
            try
            {
                if (circ != null)
                {

                    if (circ._f2103_)
                    {
                        if ((circ = _f13c9_(circ)) == null)
                            return false;
                    }

                    DescriptionDialog chowner = new DescriptionDialog(_f808_);
                    GalriVia.FTProject Project = FindOwningProject(circ);
                    // For a page listed in the tree of a directory-based project, the name is set
                    // here and the dialog gets no file name, so the rename branch below is skipped
                    // and the derived-name branch runs instead.
                    if (Project != null && Project.ProjectTree != null && Project.project_is_directory
                    && Project.ProjectTree._f20a1_(circ))
                    {
                        if (!String.IsNullOrEmpty(new_file_name))
                            circ.file_name = new_file_name;
                        chowner.file_name = null;
                    }
                    else
                        chowner.file_name = new_file_name != null ? new_file_name : circ.file_name;

                    chowner.description = circ.description;

                    // Short-circuit: when new_file_name is given, ShowDialog is not called, and
                    // chowner.description still equals circ.description, so _f215d_ is not set for
                    // the description.
                    if (new_file_name != null || chowner.ShowDialog() == DialogResult.OK)
                    {
                        // _f215d_ is set only when the text really differs, compared
                        // case-sensitively.
                        if (circ.description != chowner.description)
                            circ._f215d_ = true;

                        circ.description = chowner.description;
                        // A rename needs a non-empty dialog name that differs ignoring case, so
                        // "Page1" against "page1" keeps the old name.
                        if (chowner.file_name != null
                        && chowner.file_name.Length > 0
                        && String.Compare(circ.file_name, chowner.file_name, true) != 0)
                        {
                            circ.file_name = chowner.file_name;
                        }
                        else
                        {
                            // With no rename, a directory project derives the name from _f2106_
                            // and the description: _f2106_ "05" with description "Pump" gives
                            // "05_Pump", which goes through FTCircuit._f2030_. This can replace a
                            // name set at the start of the method.
                            if (Project != null && Project.project_is_directory && !(String.IsNullOrEmpty(circ.description)))
                            {
                                try
                                {
                                    // An exception thrown while building or converting the derived
                                    // name is discarded, and the file name stays as it was.
                                    string derived_name = circ._f2106_
                                             + "_" + circ.description;
                                    if (!String.IsNullOrEmpty(derived_name))
                                        circ.file_name = FTCircuit._f2030_(derived_name);
                                }
                                catch
                                { }
                            }
                        }

                        // The tree refresh, menu update and _f1416_ run only on the accepted path.
                        prj_wnd.UpdateProjectTree(Project);
                        CheckCurrentMenuCommands();
                        _f1416_();
                        return true;
                    }
                }

            }
            catch { }
            return false;
        }
        /// <summary>
        /// Renumbers pages in project-tree order, starting at circ. Pages with _f2009_ set are
        /// skipped entirely. From circ onward each page gets _f2106_ set to prefix plus the
        /// zero-padded counter plus postfix; when same_group_only is set, only pages whose _f3255_
        /// group equals circ's are counted. Returns true even when circ is not found and nothing
        /// changes; a null project throws and returns false.
        /// </summary>
        public bool _f1493_(GalriVia.FTProject prj, GalriVia.FTCircuit circ, string prefix, string postfix, int first_number, int digits, bool same_group_only)
        {
            try
            {
                // The whole tree walk runs under the _f13e5_ lock, so other code that locks it
                // cannot see a partly renumbered tree.
                lock (_f13e5_)
                {
                    bool found = false;
                    foreach (FTCircuit page in prj.ProjectTree)
                    {
                        if (!page._f2009_)
                        {
                            // The flag stays set once circ is reached, so pages listed before circ
                            // keep their numbers.
                            if (page == circ)
                                found = true;

                            // The group is always compared against circ's group, not the previous
                            // page's.
                            if (found && (!same_group_only
                            || prj._f3255_(circ) == prj._f3255_(page)))
                            {
                                // Pads with leading zeros up to digits: prefix "P", first_number
                                // 7, digits 3 gives "P007", then "P008". Wider numbers are not
                                // cut, so 1234 with 3 digits stays "1234".
                                string space = first_number.ToString();
                                while (space.Length < digits)
                                    space = "0" + space;
                                page._f2106_ = prefix + space + postfix;
                                first_number++;
                            }
                        }
                    }
                }
                prj_wnd.UpdateProjectTree(prj);
                CheckCurrentMenuCommands();
                _f1416_();
                return true;
            }
            catch
            { }
            return false;
        }


        /// <summary>
        /// Shows a modal wait box and returns true only when it closes with OK. Because wait_box is
        /// a ref parameter, the caller's variable holds the box while it is open and is reset to
        /// null once it closes. The _f10d9_ lock is held for the whole modal period.
        /// </summary>
        private bool _f1494_(ref GalriVia._c1e5_ wait_box)
        {
            lock (_f10d9_)
            {
                // Repaints pending areas of the window before the modal box opens over it.
                this.Update();
                wait_box = new GalriVia._c1e5_(GalriVia.SharedResources.TransProg("~TitlePleaseWait"));
                DialogResult res = wait_box.ShowDialog(this);
                wait_box = null;
                if (res != DialogResult.OK)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first article in the cache for the SharedSettings._f110c_ language whose
        /// partno equals partno exactly (case-sensitive). Returns null when _f142c_ rejects the
        /// language, when nothing matches, or on any exception, such as a cache entry that is
        /// missing or not a list.
        /// </summary>
        private GalriVia.FTFileIO.CatalogArticle _f1495_(string partno)
        {
            try
            {
                string lang = SharedSettings._f110c_;
                if (!_f142c_(lang))
                    return null;
                foreach (GalriVia.FTFileIO.CatalogArticle elem in
                (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang])
                {
                    if (elem.partno == partno)
                        return elem;
                }
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Same lookup as above but by type, returning the first match. A null or empty type
        /// returns null before the cache is touched.
        /// </summary>
        public GalriVia.FTFileIO.CatalogArticle _f1496_(string type)
        {
            try
            {
                if (String.IsNullOrEmpty(type))
                    return null;
                string lang = SharedSettings._f110c_;
                if (!_f142c_(lang))
                    return null;
                foreach (GalriVia.FTFileIO.CatalogArticle elem in
                (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang])
                {
                    if (elem.type == type)
                        return elem;
                }
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Returns the sym field of the first article of the given type, or null for an empty type,
        /// no match or an exception.
        /// </summary>
        public string _f1497_(string type)
        {

            try
            {
                if (String.IsNullOrEmpty(type))
                    return null;
                GalriVia.FTFileIO.CatalogArticle entry = _f1496_(type);
                if (entry != null && entry.type == type)
                    return entry.sym;
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Opens the catalog insert dialog for the active sheet and inserts what the user picks.
        /// The language comes from the page's _f212a_ for its owning project, not from the
        /// SharedSettings language that the lookups above use. The first catalog entry wraps the
        /// cached article list with a null path, and each user database file follows as a path with
        /// no article list. Any exception, including one raised during the insertion, is discarded.
        /// </summary>
        private void _f1498_(string sym_name)
        {
            try
            {
                if (ActiveSheet != null)
                {
                    string lang = ActiveSheet._f288_._f212a_(FindOwningProject(ActiveSheet._f288_));
                    if (!_f142c_(lang))
                        return;
                    this.Update();
                    List<GalriVia.FTFileIO.CatalogFile> db_lists
                        = new List<GalriVia.FTFileIO.CatalogFile>(UserDataBaseOptions.DataBaseFiles.Count + 1);
                    db_lists.Add(new GalriVia.FTFileIO.CatalogFile(null, (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang]));
                    foreach (string path in UserDataBaseOptions.DataBaseFiles)
                        db_lists.Add(new GalriVia.FTFileIO.CatalogFile(path, null));
                    FormInsertFromDKI box = new FormInsertFromDKI(db_lists.ToArray(), 0, sym_name, -1, null, null, ComponentLibraryWindow,
                        lang, this, null, ActiveSheet._f288_);
                    // Insertion happens only on OK with at least one chosen article.
                    if (box.ShowDialog() == DialogResult.OK && box.res_list.Count > 0)
                    {
                        _f1499_(lang, box.res_list);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Inserts the chosen catalog articles onto the active page near the cursor. For each
        /// article and each name in its semicolon-separated sym, it runs placement passes from -1
        /// to max_item-1. A pass may build a batch from an ident code, or, on the last pass when no
        /// ident code worked, from a library symbol or a new text component. Each batch is shifted
        /// next to the cursor and laid out in rows. Everything collected is added to the page at
        /// the end, under one undo step.
        /// </summary>
        private void _f1499_(string lang, List<GalriVia.FTFileIO.CatalogArticle> res_list)
        {
            ActiveSheet._f288_.TakeUndoSnapshot();
            ActiveSheet._f3fb_();

            // The cursor's screen position is converted to draw-panel coordinates, then divided by
            // the view scale, to get drawing units.
            Point current_point = Cursor.Position;
            current_point = ActiveSheet.DrawPanel.PointToClient(current_point);
            // Worked example: a cursor at client point (300, 150) with _f28d_() returning 2 gives
            // next_x 150 and next_y 75.
            double next_x = current_point.X / ActiveSheet._f28d_();
            double next_y = current_point.Y / ActiveSheet._f28d_();

            FTProject prj = FindOwningProject(ActiveSheet._f288_);

            // Batches start 20 units right of and below the cursor. max_height tracks the tallest
            // batch in the current row and never drops below 10.
            double offset_x = 20;
            double offset_y = 20;
            double max_height = 10;

            FTCircuit.ComponentList<FTComponent> text_comps = new FTCircuit.ComponentList<FTComponent>();
            FTComponent global_comp = null;
            FTComponent last_id_text = null;
            FTCircuit global_page = null;

            // With max_item 2 the passes are -1, 0 and 1; with sym5.lib present, max_item 7 gives
            // passes -1 to 6, which makes the "M" and "S" passes 2 to 5 reachable. The fallback
            // runs on pass max_item-1, so on pass 1 or 6.
            int max_item = 2;
            if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, "sym\\sym5.lib")))
                max_item = 7;

            foreach (GalriVia.FTFileIO.CatalogArticle elem in res_list)
            {
                // The default one-element array holds null, so an article without sym still gets
                // one round with single_sym null. RemoveEmptyEntries turns "a;;b" into "a" and
                // "b", while a sym of only ";" gives no rounds at all.
                string[] sym_names = new string[1];
                if (!String.IsNullOrEmpty(elem.sym))
                    sym_names = elem.sym.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string assembled_text = "";
                foreach (string single_sym in sym_names)
                {
                    bool db_insert = false;
                    // use_symbol is true only when _f11a6_ is off and either the library has
                    // single_sym or some article of type elem._f940_ carries a symbol. Pass -1
                    // needs _f11a6_ on, so it and use_symbol never both apply.
                    bool use_symbol = !SharedSettings._f11a6_
                        && (ComponentLibraryWindow._f74f_(single_sym) != null || _f1497_(elem._f940_) != null);
                    // attr_type starts from the _f11a4_ setting and is replaced by a fixed key
                    // whenever an ident-code batch is built; it later goes to _f14df_ and _f14a2_.
                    string attr_type = SharedSettings._f11a4_;
                    for (int plc_counter = -1; plc_counter < max_item; plc_counter++)
                    {
                        // Reset on every pass, so each successful pass yields its own batch, and
                        // one article can place several batches side by side.
                        FTCircuit.ComponentList<FTComponent> inserted_comps = null;
                        // Pass -1 builds from the article type only when both _f940_ and _f941_
                        // are empty and type is set.
                        if (plc_counter == -1 && SharedSettings._f11a6_
                        && String.IsNullOrEmpty(elem._f940_) && String.IsNullOrEmpty(elem._f941_)
                        && !String.IsNullOrEmpty(elem.type))
                        {
                            if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem.type, false,
                                ActiveSheet._f288_._f1dc5_, null, out assembled_text, true)) != null)
                            {
                                db_insert = true;
                                attr_type = FTConst._f2f5d_;
                            }
                        }

                        // Passes 0, 2 and 4 build from _f940_ with no suffix, "M" and "S"; passes
                        // 3 and 5 build from _f941_ with "M" and "S". Pass 1 never builds here.
                        if (!use_symbol)
                        {
                            if (plc_counter == 0 && elem._f940_ != null)
                                if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem._f940_, false,
                                    ActiveSheet._f288_._f1dc5_, null, out assembled_text, true)) != null)
                                {
                                    db_insert = true;
                                    attr_type = FTConst._f2f65_;
                                }
                            if (plc_counter == 2 && elem._f940_ != null)
                                if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem._f940_, false,
                                    ActiveSheet._f288_._f1dc5_, "M", out assembled_text, true)) != null)
                                {
                                    db_insert = true;
                                    attr_type = FTConst._f2f65_;
                                }
                            if (plc_counter == 3 && elem._f941_ != null)
                                if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem._f941_, false,
                                    ActiveSheet._f288_._f1dc5_, "M", out assembled_text, true)) != null)
                                {
                                    db_insert = true;
                                    attr_type = FTConst._f2f66_;
                                }
                            if (plc_counter == 4 && elem._f940_ != null)
                                if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem._f940_, false,
                                    ActiveSheet._f288_._f1dc5_, "S", out assembled_text, true)) != null)
                                {
                                    db_insert = true;
                                    attr_type = FTConst._f2f65_;
                                }
                            if (plc_counter == 5 && elem._f941_ != null)
                                if ((inserted_comps = ComponentLibraryWindow.AssembleIdentCode(elem._f941_, false,
                                    ActiveSheet._f288_._f1dc5_, "S", out assembled_text, true)) != null)
                                {
                                    db_insert = true;
                                    attr_type = FTConst._f2f66_;
                                }
                        }

                        // db_insert is per symbol name, so the fallback applies only when no pass
                        // for this name produced an ident-code batch. A library symbol that has
                        // components is cloned; anything else becomes a 150 by 10 text component.
                        if (plc_counter + 1 == max_item && !db_insert)
                        {
                            string sym_to_use = single_sym;
                            // An empty symbol name under use_symbol falls back to the symbol of
                            // the article whose type equals _f940_.
                            if (String.IsNullOrEmpty(sym_to_use))
                            {
                                if (use_symbol)
                                    sym_to_use = _f1497_(elem._f940_);
                            }
                            FTCircuit symbol_circ = ComponentLibraryWindow._f74f_(sym_to_use);
                            if (symbol_circ != null && symbol_circ.Components.Count > 0)
                                inserted_comps = symbol_circ.Clone(true, true, true);
                            else
                            {
                                FTComponent text_comp = new FTComponent(FTObject.ObjectType.Text,
                                    ActiveSheet._f288_._f3e2_(ActiveSheet.ViewId));
                                FTComponent.ComponentGraphics.HorizontalAlign h_align
                                    = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                                FTComponent.ComponentGraphics.VerticalAlign v_align
                                    = FTComponent.ComponentGraphics.VerticalAlign.Top;
                                text_comp.GraphProps.extent.Width = 150;
                                text_comp.GraphProps.extent.Height = 10;


                                // A free label is an article with _f940_ text but no part number,
                                // no symbol name and no type. The text is normalised: "A\r\nB\t1"
                                // becomes the lines "A" and "B 1", after outer CR and LF are
                                // trimmed.
                                if (!String.IsNullOrEmpty(elem._f940_) && elem.partno == null
                                && single_sym == null && elem.type == null && elem.partno == null)
                                {
                                    // free label
                                    text_comp.GraphProps.text_box
                                            = new FTComponent.ComponentGraphics.FTTextBox(
                                                    elem._f940_.Replace(Environment.NewLine, "\n")
                                                         .Replace("\t", " ")
                                                         .Trim("\r\n".ToCharArray())
                                                         .Split("\r\n".ToCharArray()),
                                                    "Arial",
                                                    SharedSettings._f1189_,
                                                    FontStyle.Regular,
                                                    0,
                                                    Color.Black,
                                                    h_align,
                                                    v_align,
                                                    FTComponent.ComponentGraphics.FTTextBox.TextType.Normal);
                                    // The label's size and top edge come from the text box's
                                    // measured bounds at the current origin, replacing the 150 by
                                    // 10 default.
                                    GalriVia.RectangleD bounds
                                        = text_comp.GraphProps.text_box._f2781_(
                                                text_comp.GraphProps.origin);
                                    text_comp.GraphProps.origin.Y = bounds.Y;
                                    text_comp.GraphProps.extent.Height = bounds.Height;
                                    text_comp.GraphProps.extent.Width = bounds.Width;

                                    // Clearing _f940_ on the article itself means the attribute
                                    // step below finds it null and stores no attribute for the
                                    // label text.
                                    elem._f940_ = null;
                                }
                                else
                                {
                                    // Otherwise the text box holds one reference line built by
                                    // _f14a4_ from the component designation and an attribute key.
                                    string[] attr_texts = _f14a4_(elem, text_comp);
                                    text_comp.GraphProps.text_box
                                        = new FTComponent.ComponentGraphics.FTTextBox(attr_texts, "Arial",
                                            SharedSettings._f1189_, FontStyle.Regular, 0, Color.Black, h_align,
                                            v_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);

                                }
                                inserted_comps = new FTCircuit.ComponentList<FTComponent>(1, ActiveSheet._f288_._f1dc5_);
                                inserted_comps.Add(text_comp);
                            }
                        }
                        if (inserted_comps != null)
                        {
                            FTCircuit._f212f_(inserted_comps, ActiveSheet._f288_._f1dc5_);
                            double max_width = 10;
                            bool first_id_text = false;
                            FTCircuit.ComponentList<FTComponent> text_comps_tmp = new FTCircuit.ComponentList<FTComponent>();

                            // Finds the batch's top-left corner as the smallest origin X and Y:
                            // origins (40, 30) and (10, 50) give (10, 30).
                            double minx = 0;
                            double miny = 0;
                            if ((inserted_comps != null)
                            && (inserted_comps.Count > 0))
                            {
                                minx = inserted_comps[0].GraphProps.origin.X;
                                miny = inserted_comps[0].GraphProps.origin.Y;
                            }
                            foreach (FTComponent comp in inserted_comps)
                            {
                                if (comp.GraphProps.origin.X < minx)
                                    minx = comp.GraphProps.origin.X;
                                if (comp.GraphProps.origin.Y < miny)
                                    miny = comp.GraphProps.origin.Y;
                            }
                            // A count above 1 here has the same effect as the _f11a3_ setting on
                            // the attribute-text branch below.
                            int num_tcs = _f14dd_(inserted_comps);
                            foreach (FTComponent comp in inserted_comps)
                            {
                                // Moves the batch corner to the cursor point plus the row offset:
                                // with offset_x 20, next_x 150 and minx 10, X shifts by 160, so an
                                // origin X of 10 becomes 170.
                                comp.GraphProps.origin.Offset(offset_x + next_x - minx, offset_y + next_y - miny);
                                if (comp.GraphProps.extent.Width > max_width)
                                    max_width = comp.GraphProps.extent.Width;
                                if (comp.GraphProps.extent.Height > max_height)
                                    max_height = comp.GraphProps.extent.Height;
                                // Every component in the batch is selected, and its layer is
                                // replaced by the active layer unless the page keeps own layers.
                                comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                                if (ActiveSheet._f288_.KeepOwnLayer == false)
                                    comp.GraphProps.layer = ActiveSheet._f288_.ActiveLayer;

                                // Only the first top-level component of the batch, one with no
                                // OwnerObject and _f2a3f_ false, receives the article's data;
                                // first_id_text blocks the rest.
                                if (comp.OwnerObject == null && !comp._f2a3f_ && !first_id_text)
                                {
                                    first_id_text = true;
                                    if (String.IsNullOrEmpty(comp.DKI.sym_name))
                                        comp.DKI.sym_name = single_sym;

                                    // For a free label only _f940_ and _f941_ are stored, under
                                    // attribute names translated to lang; any other article is
                                    // copied through _f264c_.
                                    if (single_sym == null
                                        && elem.type == null && elem.partno == null)
                                    {
                                        if (elem._f940_ != null && elem._f940_.Length > 0)
                                            comp.DKI.SetAttribute(FTConst._f2f65_,
                                                SharedResources.TranslateTo(FTConst._f2f65_, lang),
                                                elem._f940_, "");

                                        if (elem._f941_ != null && elem._f941_.Length > 0)
                                            comp.DKI.SetAttribute(FTConst._f2f66_,
                                                SharedResources.TranslateTo(FTConst._f2f66_, lang),
                                                elem._f941_, "");

                                    }
                                    else
                                        comp._f264c_(elem, lang, SharedSettings._f110f_);


                                    // Non-text components get separate attribute texts from
                                    // _f14df_ into text_comps_tmp, which may also widen max_width
                                    // and max_height for the row.
                                    if ((SharedSettings._f11a3_ || num_tcs > 1)
                                    && comp.GraphProps.text_box == null)
                                    {
                                        _f14df_(ref max_width,
                                            ref max_height,
                                            text_comps_tmp,
                                            comp,
                                            SharedSettings._f1189_,
                                            ActiveSheet._f288_.KeepOwnLayer ? comp.GraphProps.layer : ActiveSheet._f288_.ActiveLayer,
                                            attr_type);
                                        // The identifier text is created only for ident-code
                                        // batches while _f10f1_ is off. global_comp is replaced
                                        // each time the global page is fetched, so only the last
                                        // one reaches the global page at the end.
                                        if (!SharedSettings._f10f1_ && db_insert)
                                        {
                                            if (SharedResources._f24ff_(SharedResources._f24f9_.ObjectBrowser))
                                            {
                                                FTProject current_prj = FindOwningProject(ActiveSheet._f288_);
                                                if (current_prj != null)
                                                {
                                                    global_page = current_prj._f32a8_(true);
                                                    if (global_page != null)
                                                        global_comp = new FTComponent(FTObject.ObjectType.Text);
                                                }
                                            }
                                            last_id_text = _f14de_(comp, ActiveSheet._f288_.GetDesignationFormat(prj),
                                                SharedSettings._f1189_, global_comp);
                                            // The identifier text joins the output list and
                                            // becomes a group child of the component.
                                            if (last_id_text != null)
                                            {
                                                text_comps.Add(last_id_text);
                                                last_id_text.GroupParent = comp;
                                                comp.GroupChildren.Add(last_id_text);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (db_insert)
                                            _f14dc_(prj, text_comps, comp);
                                    }
                                }
                            }

                            // Batch components are added after any identifier text, and _f14a2_
                            // may then fold a single attribute text back into the component.
                            text_comps.AddRange(inserted_comps);
                            if (text_comps_tmp.Count > 0)
                            {
                                _f14a2_(ref max_height, text_comps, ref global_comp, last_id_text, attr_type, inserted_comps, ref max_width, text_comps_tmp);
                                text_comps.AddRange(text_comps_tmp);
                            }
                            // Row layout: 150-wide batches move offset_x from 20 to 190, then to
                            // 360, then to 530. Past 500 the row wraps back to X 10 and Y moves
                            // down by the tallest height plus 20.
                            offset_x += max_width + 20;
                            if (offset_x > 500)
                            {
                                offset_x = 10;
                                offset_y += max_height + 20;
                                max_height = 10;
                            }
                        }
                    }
                }
            }
            // The global component is processed and stored on its own page only when both it and
            // the page exist, and that page is marked changed separately.
            if (global_comp != null && global_page != null)
            {
                global_page._f21c8_(new FTCircuit.ComponentList<FTComponent>() { global_comp },
                    true, SharedSettings._f1103_, SharedSettings._f1104_, true, true, prj,
                    SharedSettings._f1185_, SharedSettings._f1187_,
                    SharedSettings._f118a_,
                    true);

                global_page.Components.Add(global_comp);
                global_page.SetChangedFlag();
                global_page._f215d_ = true;
            }

            // All collected components go through _f21c8_ as one list and are then appended, so
            // they join the page together.
            ActiveSheet._f288_._f21c8_(text_comps,
                true, SharedSettings._f1103_, SharedSettings._f1104_, true, true, prj,
                SharedSettings._f1185_,
                SharedSettings._f1187_,
                SharedSettings._f118a_,
                true);
            ActiveSheet._f288_.Components.AddRange(text_comps);

            // Runs before the undo step, so whatever it changes on the page is part of that step.
            FTCircuit._f743_(ActiveSheet._f288_, prj, _f808_);

            // The single undo step covers everything inserted since the snapshot taken at the
            // start.
            ActiveSheet._f288_.AddUndoStep("~ActionInsertObjects", true);
            ActiveSheet._f288_.SetChangedFlag();
            ActiveSheet._f48f_(current_point);

            InvalidateAllViews(ActiveSheet._f288_, false);
        }


        /// <summary>
        /// After a batch is placed, checks whether it has exactly one top-level Component with a
        /// designation and exactly one separate attribute text. If so, that text's DKI is copied
        /// onto the component, the linked texts are dropped from the output list, and _f14df_
        /// rebuilds the attribute text for the component into text_comps. When an identifier text
        /// existed, it is removed from the output list and its group, and global_object is cleared
        /// so the caller skips the global page.
        /// </summary>
        private void _f14a2_(ref double max_height, //reference
                                    FTCircuit.ComponentList<FTComponent> all_inserted_comps_and_texts,
                                    ref FTComponent global_object, //reference
                                    FTComponent id_text,
                                    string attr_type,
                                    FTCircuit.ComponentList<FTComponent> comp_copy,
                                    ref double max_width, //reference
                                    FTCircuit.ComponentList<FTComponent> text_comps)
        {
            List<FTComponent> all_comps = new List<FTComponent>();
            foreach (FTComponent one_comp in comp_copy)
                if (one_comp.objectType == FTObject.ObjectType.Component
                && one_comp.OwnerObject == null
                && !String.IsNullOrEmpty(one_comp.designation))
                    all_comps.Add(one_comp);
            if (all_comps.Count == 1)
                if (text_comps.Count == 1)
                {
                    // Folding needs DKI data with _f2a96_ set, plus either a linked _f262c_ text
                    // or an identifier text to replace.
                    if (text_comps[0].DKI != null && text_comps[0].DKI._f2a96_ != null)
                        if (text_comps[0]._f262c_ != null || id_text != null)
                        {
                            all_comps[0].DKI = text_comps[0].DKI.Clone(true);
                            all_comps[0]._f64d_ = text_comps[0]._f64d_;

                            if (text_comps[0]._f262c_ != null)
                                all_inserted_comps_and_texts.Remove(text_comps[0]._f262c_);

                            if (id_text != null)
                            {
                                all_inserted_comps_and_texts.Remove(id_text);

                                if (id_text.GroupParent != null)
                                    id_text.GroupParent.GroupChildren.Remove(id_text);

                                // A global object's DKI overrides the one just copied, and the
                                // auto designation is reset on the component.
                                if (global_object != null)
                                    all_comps[0].DKI = global_object.DKI.Clone(true);
                                global_object = null;
                                all_comps[0].AutoDesignation._f801_ = 0;
                                all_comps[0].AutoDesignation._f2a5f_ = null;
                            }


                            // The old text leaves text_comps before _f14df_ adds its replacement
                            // to the same list, which the caller then appends.
                            text_comps.Remove(text_comps[0]);
                            _f14df_(ref max_width, ref max_height,
                                text_comps, all_comps[0],
                                SharedSettings._f1189_,
                                ActiveSheet._f288_.KeepOwnLayer ? all_comps[0].GraphProps.layer : ActiveSheet._f288_.ActiveLayer,
                                attr_type);
                        }
                }
        }

        /// <summary>
        /// Builds the single reference line for a catalog text: the designation, a dot, and the
        /// attribute key chosen by the _f11a4_ setting. An unknown choice falls back to _f2f5d_
        /// with the type value. If the chosen value is empty the key becomes _f2f5d_, and if the
        /// article has no type the key becomes _f2f5b_, the last check winning. Example: choice
        /// _f2f5b_ with an empty partno and type "X" gives designation + "." + _f2f5d_.
        /// </summary>
        private string[] _f14a4_(
               FTFileIO.CatalogArticle dbs, FTComponent text_comp)
        {
            string the_attr_text = null;
            string choice_for_identcode = SharedSettings._f11a4_;
            if (choice_for_identcode == FTConst._f2f5c_)
            {
                // The value comes from the first entry of _fbf7_, and only when that entry's
                // _f37d9_ is not empty.
                if (dbs._fbf7_ != null && dbs._fbf7_.Count > 0
                && !String.IsNullOrEmpty(dbs._fbf7_[0]._f37d9_))
                    the_attr_text = dbs._fbf7_[0]._f37d9_;
            }
            else if (choice_for_identcode == FTConst._f2f5b_)
                the_attr_text = dbs.partno;
            else if (choice_for_identcode == FTConst._f2f5a_)
                the_attr_text = dbs.sym;
            else if (choice_for_identcode == FTConst._f2f65_)
                the_attr_text = dbs._f940_;
            else if (choice_for_identcode == FTConst._f2f66_)
                the_attr_text = dbs._f941_;
            else
            {
                choice_for_identcode = FTConst._f2f5d_;
                the_attr_text = dbs.type;
            }

            string[] attr_texts = new string[1];
            attr_texts[0] = text_comp.designation + "." + choice_for_identcode;

            if (String.IsNullOrEmpty(the_attr_text))
                attr_texts[0] = text_comp.designation + "." + FTConst._f2f5d_;
            if (String.IsNullOrEmpty(dbs.type))
                attr_texts[0] = text_comp.designation + "." + FTConst._f2f5b_;
            return attr_texts;
        }


        /// <summary>
        /// Returns the same list of catalog sources that the insert dialog uses: the cached
        /// articles with a null path, followed by each user database path. Returns null when
        /// _f142c_ rejects the language.
        /// </summary>
        public List<FTFileIO.CatalogFile> GetDKIDBLists(string lang)
        {
            if (!_f142c_(lang))
                return null;
            List<GalriVia.FTFileIO.CatalogArticle> db_list = (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang];

            List<FTFileIO.CatalogFile> list
                = new List<FTFileIO.CatalogFile>(UserDataBaseOptions.DataBaseFiles.Count + 1);
            list.Add(new FTFileIO.CatalogFile(null, db_list));
            foreach (string path in UserDataBaseOptions.DataBaseFiles)
                list.Add(new FTFileIO.CatalogFile(path, null));

            return list;
        }

        /// <summary>
        /// Returns the cached list object itself, so a caller that changes it changes the cache.
        /// </summary>
        public List<GalriVia.FTFileIO.CatalogArticle> GetDKIDBList(string lang)
        {
            if (!_f142c_(lang))
                return null;

            return (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang]; ;
        }

        /// <summary>
        /// Makes sure top-level components (no owner, _f2a3f_ and _f2a34_ both false) carry an
        /// _f2f58_ attribute by calling SetAttribute with empty strings when its value is empty. If
        /// any such component already has a non-empty _f2f58_ translated to one of the cached
        /// languages, the whole method returns, leaving later components untouched.
        /// </summary>
        public void _f14a6_(FTCircuit.ComponentList<FTComponent> comps)
        {
            try
            {
                foreach (FTComponent comp in comps)
                    if (comp.OwnerObject == null && !comp._f2a3f_ && !comp._f2a34_)
                    {
                        if (CatalogArticleCache != null)
                            foreach (string key in CatalogArticleCache.Keys)
                                if (!String.IsNullOrEmpty(comp.GetAttributeValue(
                                    SharedResources.TranslateTo(FTConst._f2f58_, key))))
                                    return;

                        if (String.IsNullOrEmpty(comp.GetAttributeValue(
                                   FTConst._f2f58_)))
                            comp.SetAttribute(
                                FTConst._f2f58_, "", "");
                    }
            }
            catch { }
        }

        /// <summary>
        /// Find-symbol handler. It searches the unmodified project trees the library returns and,
        /// on OK with a non-empty result, clones the found circuit onto the active page with its
        /// top-left corner 10 units right of and below the cursor. No row layout is done. An event
        /// argument of type StringEventArgs supplies a preselected file name through ToString. All
        /// exceptions are discarded.
        /// </summary>
        private void _f14a7_(object sender, System.EventArgs e)
        {
            try
            {
                if (ActiveSheet != null
                && ComponentLibraryWindow != null
                && ComponentLibraryWindow._f6ca_ != null)
                {
                    FTProject Project = FindOwningProject(ActiveSheet._f288_);
                    FTProject[] prjs = ComponentLibraryWindow._f719_();
                    if (prjs == null || prjs.Length < 1)
                        return;

                    List<FTTreeNode> root_nodes
                        = new List<FTTreeNode>(prjs.Length);
                    // Projects with unsaved changes or no tree are left out of the search.
                    foreach (FTProject prj in prjs)
                        if (prj.ProjectTree != null && !prj.modified)
                            root_nodes.Add(prj.ProjectTree);

                    string selected_filename = null;
                    if (e is StringEventArgs)
                        selected_filename = e.ToString();


                    bool selection_for_placement = false;
                    ManageDataBase.FindSymbolDialog box 
                              = new ManageDataBase.FindSymbolDialog(
                              root_nodes,
                              SharedSettings._f115d_,
                              SharedSettings._f1172_,
                              SharedSettings._f1171_,
                              SharedSettings._f116f_,
                              SharedSettings._f1170_,
                              null, null, selected_filename,
                              SharedResources.GetLanguageColumn(ActiveSheet._f288_, FindOwningProject(ActiveSheet._f288_)),
                              selection_for_placement);

                    if (box.ShowDialog() == DialogResult.OK && box.result != null)
                    {
                        FTCircuit circuit = box.result;
                        if (circuit.Components.Count > 0)
                        {
                            ActiveSheet._f288_.TakeUndoSnapshot();
                            ActiveSheet._f3fb_();

                            Point current_point = Cursor.Position;
                            current_point = ActiveSheet.DrawPanel.PointToClient(current_point);
                            double next_x = current_point.X / ActiveSheet._f28d_();
                            double next_y = current_point.Y / ActiveSheet._f28d_();
                            double BASE_WIDTH = 10;
                            double BASE_HEIGHT = 10;
                            double max_width = 10;
                            double max_height = 10;

                            FTCircuit.ComponentList<FTComponent> inserted_comps = circuit.Clone(true, true, true);
                            FTCircuit._f212f_(inserted_comps, ActiveSheet._f288_._f1dc5_);

                            double minx = 0;
                            double miny = 0;
                            if ((inserted_comps != null)
                            && (inserted_comps.Count > 0))
                            {
                                minx = inserted_comps[0].GraphProps.origin.X;
                                miny = inserted_comps[0].GraphProps.origin.Y;
                            }
                            foreach (FTComponent comp in inserted_comps)
                            {
                                if (comp.GraphProps.origin.X < minx)
                                    minx = comp.GraphProps.origin.X;
                                if (comp.GraphProps.origin.Y < miny)
                                    miny = comp.GraphProps.origin.Y;
                            }
                            foreach (FTComponent comp in inserted_comps)
                            {
                                comp.GraphProps.origin.Offset(BASE_WIDTH + next_x - minx, BASE_HEIGHT + next_y - miny);
                                if (comp.GraphProps.extent.Width > max_width)
                                    max_width = comp.GraphProps.extent.Width;
                                if (comp.GraphProps.extent.Height > max_height)
                                    max_height = comp.GraphProps.extent.Height;
                                comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                                if (ActiveSheet._f288_.KeepOwnLayer == false)
                                    comp.GraphProps.layer = ActiveSheet._f288_.ActiveLayer;
                            }
                            // Attributes are completed before _f21c8_ and before the components
                            // join the page.
                            _f14a6_(inserted_comps);
                            ActiveSheet._f288_._f21c8_(inserted_comps, true,
                                SharedSettings._f1103_, SharedSettings._f1104_, true, true, Project,
                                SharedSettings._f1185_, SharedSettings._f1187_, SharedSettings._f118a_,
                                true);
                            ActiveSheet._f288_.Components.AddRange(inserted_comps);
                            FTProject cwo_new = null;
                            // The sheet-level _f4f0_ may hand back a project through cwo_new; when
                            // it does, the page is updated from it with _f21f1_, and the owning
                            // project is marked and its tree refreshed.
                            ActiveSheet._f4f0_(inserted_comps, ref cwo_new);

                            FTCircuit._f743_(ActiveSheet._f288_, Project, _f808_);

                            ActiveSheet._f288_.AddUndoStep("~ActionInsertObjects", true);

                            if (cwo_new != null)
                            {
                                if (cwo_new != null)
                                    ActiveSheet._f288_._f21f1_(cwo_new, true);
                                if (Project != null)
                                {
                                    Project._f215d_ = true;
                                    UpdateProjectTree(Project);
                                }
                            }

                            ActiveSheet._f288_.SetChangedFlag();
                            ActiveSheet._f48f_(current_point);
                            InvalidateAllViews(ActiveSheet._f288_, false);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// For each inserted component whose symbol spec, keyed by the upper-case sym_name, lists
        /// requirements, clones each required symbol into a new page linked to the matching
        /// connector ID or component ID. A page is created only when that ID appears in
        /// component_ids. New pages hang under the tree's _f328c_ node, or a new _ObjectsToBePlaced
        /// node, and are attached only when Project is CurrentProject. Returns true when pages were
        /// attached, false otherwise or on an exception.
        /// </summary>
        private bool _f4f0_(FTProject Project, FTCircuit.ComponentList<FTComponent> inserted_comps, List<long> component_ids)
        {
            bool change = false;
            List<FTCircuit> all_pages = new List<FTCircuit>();
            try
            {
                if (Project != null
                && Project.ProjectTree != null)
                {
                    List<string> paths = new List<string>();
                    // Caches each required symbol by name for this call, including null results,
                    // so a symbol missing from the library is looked up only once.
                    Dictionary<string, FTCircuit> symbol_cache = new Dictionary<string, FTCircuit>();
                    foreach (FTComponent comp in inserted_comps)
                        if (comp.DKI != null && !String.IsNullOrEmpty(comp.DKI.sym_name))
                        {
                            string key = comp.DKI.sym_name.ToUpper();
                            if (FTSymbolSpecs.ContainsKey(key))
                            {
                                //check requirement for this symbol
                                GalriVia._c1a0_ specc = FTSymbolSpecs[key];
                                if (specc.requirements != null)
                                    if (specc.requirements.Count > 0)
                                    {
                                        foreach (GalriVia._c19d_ req in specc.requirements)
                                        {
                                            FTCircuit circ = null;
                                            if (symbol_cache.ContainsKey(req.symbol))
                                                circ = symbol_cache[req.symbol];
                                            else
                                            {
                                                circ = ComponentLibraryWindow._f74f_(req.symbol);
                                                symbol_cache[req.symbol] = circ;
                                            }
                                            if (circ != null)
                                            {

                                                FTCircuit circ_new = null;
                                                if (!String.IsNullOrEmpty(req.connector))
                                                {
                                                    FTConnector c = comp._f2ae4_(req.connector);
                                                    if (c == null)
                                                    {
                                                        // A connector not found by name is retried through
                                                        // CompatConnectionMapping under
                                                        // "sym_name.connector", with sym_name in its
                                                        // original case: "ABC" with "X1" gives the key
                                                        // "ABC.X1".
                                                        if (GalriVia._c1a0_.CompatConnectionMapping.ContainsKey(
                                                            comp.DKI.sym_name + "." + req.connector))
                                                            c = comp._f2ae4_(
                                                                GalriVia._c1a0_.CompatConnectionMapping[
                                                                comp.DKI.sym_name + "." + req.connector]);
                                                    }
                                                    if (c != null
                                                    && component_ids.Contains(c.ID))
                                                    {
                                                        circ_new = new FTCircuit(_f808_, circ.Clone(true, true, true));
                                                        // The new page records the connector's ID in _f2006_
                                                        // and its _f2b08_ value in _f2008_.
                                                        circ_new._f2006_ = c.ID;
                                                        circ_new._f2008_ = c._f2b08_;
                                                    }
                                                }
                                                else
                                                {
                                                    if (component_ids.Contains(comp.ID))
                                                    {
                                                        circ_new = new FTCircuit(_f808_, circ.Clone(true, true, true));
                                                        circ_new._f2006_ = comp.ID;
                                                    }
                                                }
                                                if (circ_new != null)
                                                {
                                                    // The names generated so far are passed in, so each
                                                    // new page gets an "unplaced" file name distinct
                                                    // from the others made in this call.
                                                    circ_new.file_name = _f1398_("unplaced",
                                                        Path.GetDirectoryName(Project.file_name),
                                                        paths);
                                                    paths.Add(circ_new.file_name);
                                                    circ_new.description = circ.description;
                                                    circ_new._f215d_ = true;
                                                    all_pages.Add(circ_new);
                                                }
                                            }
                                        }
                                    }

                            }
                        }
                    if (all_pages.Count > 0)
                    {
                        GalriVia.FTTreeNode node = Project.ProjectTree._f328c_();
                        // The node is created and added to the tree even when the project is not
                        // current, but pages are attached only for the current project.
                        if (node == null)
                        {
                            node = new GalriVia.FTTreeNode(Project.ProjectTree);
                            if (node != null)
                            {
                                node.text = FTConst._ObjectsToBePlaced;
                                if (Project.ProjectTree.Children == null)
                                    Project.ProjectTree.Children = new List<FTTreeNode>();
                                Project.ProjectTree.Children.Add(node);
                            }
                        }
                        if (node != null
                        && Project == CurrentProject)
                        {
                            // Setting _f2009_ also makes the renumbering method above skip these
                            // pages.
                            foreach (FTCircuit page in all_pages)
                                page._f2009_ = true;

                            // The library's current project is saved first and passed back to
                            // _f72a_ after the pages are attached.
                            FTProject project = ComponentLibraryWindow._f723_();
                            FTProject sub_project = ComponentLibraryWindow._f72c_(node);
                            bool may_create = Project._f14ab_;
                            // A missing sub-project is created only when the project's _f14ab_
                            // allows it; without one, the pages go straight into the node's
                            // Circuits list.
                            if (sub_project == null)
                            {
                                if (may_create)
                                    sub_project = ComponentLibraryWindow._f71b_(
                                    node, Project.file_name, true);
                            }
                            if (sub_project != null && sub_project.ProjectTree != null)
                                ComponentLibraryWindow._f7d6_(all_pages, sub_project.ProjectTree);
                            else if (node.Circuits == null)
                                node.Circuits = all_pages;
                            else
                                node.Circuits.AddRange(all_pages);
                            change = true;
                            ComponentLibraryWindow._f72a_(project);
                        }
                    }
                }
            }
            catch { }
            return change;
        }
        /// <summary>
        /// Wrapper around _f4f0_ that ignores a null project. When pages were added, it marks the
        /// project with _f215d_ and refreshes its tree view. Exceptions are discarded.
        /// </summary>
        private void _f14ac_(FTProject Project, FTCircuit.ComponentList<FTComponent> comp_copy, List<long> component_ids)
        {
            try
            {
                if (Project == null)
                    return;
                bool change = _f4f0_(Project, comp_copy, component_ids);
                if (change)
                {
                    if (Project != null)
                    {
                        Project._f215d_ = true;
                        UpdateProjectTree(Project);
                    }
                }
            }
            catch { }
        }

    }
}
