using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Linq;

using Microsoft.Win32;

using GalriVia;
using GalriVia.Controls;

namespace EvviVan
{
    public partial class ApplicationWindow : System.Windows.Forms.Form
    {
        public CircuitWindow _f13ca_(FTCircuit o_circ, long _f2a6_, bool _f1370_)
        {
            try
            {
                // This is taken before o_circ can be replaced by the resolved circuit, which may
                // be null, so the message still has a name.
                string org_file_name = o_circ.file_name;
                if (o_circ._f2103_)
                    if ((o_circ = _f13c9_(o_circ)) == null)
                    {
                        if (_f1370_)
                        {
                            string out_str = SharedResources.TransProg("~MessageFileNotFound");
                            // When FTFileIO._f382b_ reports more than _f10a9_ for the file, the
                            // newer-version text replaces the not-found text.
                            if (GalriVia.FTFileIO._f382b_(org_file_name) > _f10a9_) out_str = SharedResources.TransProg("~MessageFileIsFromNewerVersion");
                            try
                            {
                                int i_idx = 0;
                                // Each pass searches from one past the previous hit, so after two
                                // passes i_idx is the start of the second ". ", or -1 when the
                                // text has fewer than two.
                                for (int i = 0; i < 2; i++) i_idx = out_str.IndexOf(". ", i_idx + 1);
                                // This keeps the second period and swaps its following space for a
                                // line break. For "X. Y. Z", i_idx is 4 and the result is "X. Y."
                                // + NewLine + "Z". If anything throws, the catch below leaves the
                                // text on one line.
                                if (i_idx > 0) out_str = out_str.Substring(0, i_idx + 1) + Environment.NewLine + out_str.Substring(i_idx + 2);
                            }
                            catch { }
                            MessageBox.Show(org_file_name + "\n" + out_str, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return null;
                    }
                bool already_there = false;
                CircuitWindow chld = null; // CircuitWindow (child window)
                try
                {
                    // A match needs the same circuit instance and the same ViewId value. The loop
                    // does not stop, so every match is brought to the front and the last one is
                    // returned.
                    foreach (CircuitWindow wnd in Sheets)
                        if (object.ReferenceEquals(wnd._f288_, o_circ))
                        {
                            if (wnd.ViewId == _f2a6_)
                            {
                                chld = wnd;
                                // already existing
                                wnd.BringToFront();
                                already_there = true;
                            }
                        }
                    if (already_there) return chld;

                    // check the FTProject.Projects cirs. files
                    // A circuit might not be found in FTProjects, for example
                    // purge window title circuit, loaded by double clicking in tree a component
                    foreach (FTProject Project in Projects) if (Project.ProjectTree != null) foreach (FTCircuit cir in Project.ProjectTree) if (object.ReferenceEquals(cir, o_circ))
                            {
                                // found
                                chld = new CircuitWindow(this, cir);
                                // If the new window holds no circuit, the search goes on in the
                                // remaining projects.
                                if (chld._f288_ != null)
                                {
                                    Sheets.Add(chld); // first, can be used in _f13e1_ then
                                    chld._f2f7_();
                                    // now, we can use abilities of circuit (e.g. page count) in _f30b_
                                    chld._f30b_();
                                    FTCircuit._f210c_ work_state = chld._f288_._f210d_;
                                    // The active maximized window is restored before the new one
                                    // is shown, and the new one is maximized afterwards. This
                                    // carries the maximized layout over to the new window.
                                    if (ActiveSheet != null && ActiveSheet.WindowState == FormWindowState.Maximized)
                                    {
                                        ActiveSheet.WindowState = FormWindowState.Normal;
                                        chld.Show();
                                        chld.WindowState = FormWindowState.Maximized;
                                    }
                                    else chld.Show();
                                    if (work_state == FTCircuit._f210c_.GC) chld._f31d_(CircuitWindow.ViewMode._f21c_, false); // set the main graphics focus
                                    CheckCurrentMenuCommands();
                                    // Only one warning is shown, in this priority: unsupported
                                    // components, then read-only, then the professional version.
                                    // The professional flag is cleared only when its message is
                                    // shown, so an open with warnings off keeps it for a later
                                    // open.
                                    if (chld._f288_._f201f_ && _f1370_ != false) MessageBox.Show(o_circ.file_name + "\n" + SharedResources.TransProg("~MessageFileContainsUnsupportedComponents"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else if (chld._f288_._f201d_ && _f1370_ != false) MessageBox.Show(o_circ.file_name + "\n" + SharedResources.TransProg("~MessageFileIsReadOnly"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    else if (chld._f288_._f201e_)
                                    {
                                        if (_f1370_)
                                        {
                                            // This is cleared before showing, so the
                                            // professional-version message appears once per
                                            // circuit.
                                            chld._f288_._f201e_ = false;
                                            MessageBox.Show(org_file_name + "\n" + SharedResources.TransProg("~MessageFileIsFromProfessionalVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    return chld;
                                }
                            }
                }
                catch { }
            }
            catch { }
            // This is reached when the circuit is in no project, when its window has no circuit,
            // or after any exception.
            return null; // unable to open circuit
        }

        /// <summary>
        /// This is the password callback for FTFileIO. Calls from the loading thread are passed to
        /// the UI thread. It returns null when the file is not protected, when the dialog is closed
        /// without OK, or on an exception.
        /// </summary>
        private string _f13d0_(GalriVia.FTFileIO xml, string file_name)
        {
            if (this.InvokeRequired)
            {
                RetypePasswordDlgCallback d = new RetypePasswordDlgCallback(_f13d0_);
                return (string)Invoke(d, new object[] { xml, file_name });
            }

            try
            {
                if (xml._f3716_(file_name))
                {
                    PasswordDialog DlgRetypePassword = new PasswordDialog("~TitleEnterPassword", file_name, null);
                    // The same dialog reopens after each wrong password until a password is
                    // accepted or the dialog is cancelled.
                    while (DlgRetypePassword.ShowDialog(this) == DialogResult.OK)
                        if (xml._f3717_(file_name, DlgRetypePassword.password))
                            return DlgRetypePassword.password;
                }
            }
            catch { }

            // unable to solve this!
            return null;
        }

        /// <summary>
        /// This shows the loader's validation text on the UI thread. It always returns null; the
        /// string return only fits the shared delegate type.
        /// </summary>
        private string _f13d1_(GalriVia.FTFileIO xml, string file_name)
        { // with xml._f370c_ != null
            try
            {
                if (this.InvokeRequired)
                {
                    RetypePasswordDlgCallback d = new RetypePasswordDlgCallback(_f13d1_);
                    return (string)Invoke(d, new object[] { xml, file_name });
                }
                if (xml._f370c_ != null)
                {
                    MessageTextBox tb = new MessageTextBox(_f10a6_, file_name, xml._f370c_, MessageBoxIcon.Warning);
                    tb.ShowDialog();
                }
            }
            catch { }
            return null;
        }

        // To be usable in the background in RunWithWaitDialog in another for this DelegateInvoke
        public FTCircuit _f13d3_(string file_name)
        {
            // This overload is for the delegate call. Any file name change and the graphics-file
            // list from the loader are dropped.
            List<PartsListItem> list_ft_graph_files = new List<PartsListItem>();
            return _f13d3_(ref file_name, out list_ft_graph_files);
        }

        private FTCircuit _f13d3_(ref string file_name, out List<PartsListItem> _f25_)
        {
            // Only the XML and TXT loaders set this, so it stays null for other formats.
            _f25_ = null;

            GalriVia.FTFileIO circ_file_util = new GalriVia.FTFileIO(_f808_)
            {
                _f370d_ = new GalriVia.FTFileIO.AskForPasswordDelegate(_f13d0_),
                _f370e_ = new GalriVia.FTFileIO.ShowValidationMessagesDelegate(_f13d1_),
            };

            List<_f13d2_> ori_files = new List<_f13d2_> { };
            string ext;
            try
            {
                // EndsWith matches any extension ending in these letters. JPEG and TIFF need their
                // own tests because they do not end in JPG or TIF. An invalid path makes
                // GetExtension throw, and the catch clears the list.
                ext = Path.GetExtension(file_name).ToUpper();
                if (ext.EndsWith("CIRC"))
                    ori_files.Add(_f13d2_.CIRC); // first! priority over .ctd or .ctx or .ctz!
                else if (ext.EndsWith("DXF"))
                    ori_files.Add(_f13d2_.DXF);
                else if (ext.EndsWith("CT"))
                    ori_files.Add(_f13d2_.CT);
                // Image import: image selection, e.g. GIF, JPG, BMP.
                else if (ext.EndsWith("BMP") || ext.EndsWith("GIF") || ext.EndsWith("JPG") || ext.EndsWith("TIF")
                          || ext.EndsWith("PNG") || ext.EndsWith("JPEG") || ext.EndsWith("TIFF") || ext.EndsWith("WMF"))
                    ori_files.Add(_f13d2_.BITMAP);
                
                else if (ext.EndsWith("XML") || ext.EndsWith("TMP"))
                    ori_files.Add(_f13d2_.XML);
                else if (ext.EndsWith("TXT") || ext.EndsWith("CSV"))
                    ori_files.Add(_f13d2_.TXT);
            }
            catch
            {
                // With an empty list, every loader is tried in plain enum order.
                ori_files.Clear();
            }
            // reorder the rest of the list, first the ori circuit, then the list in enum order
            foreach (_f13d2_ ft in Enum.GetValues(typeof(_f13d2_)))
                if (!ori_files.Contains(ft)) ori_files.Add(ft);

            FTCircuit circ = null;
            // The extension's loader comes first, then every other one. The first non-null circuit
            // wins. CheckLockFile failing, an empty TXT list or an out-of-range image ends the search
            // early.
            foreach (_f13d2_ ft in ori_files)
            {
                if (ft == _f13d2_.CIRC)
                {
                    // A false result stops the whole load, including the other formats and the
                    // timestamp step.
                    if (!CheckLockFile(file_name)) return null;
                    string home_dir = CurrentProject != null ? CurrentProject.file_name : string.Empty;

                    // 3.3.27: updating of libraries takes long, just update, if really Expected
                    _f13d9_();
                    bool expected = false;
                    circ = circ_file_util._f3830_(file_name, home_dir, sym_lib_graphics, expected, null);
                    if (circ != null)
                    {
                        WriteLockFile(file_name, false);
                        break;
                    }
                }

                if (ft == _f13d2_.DXF)
                {
                    GalriVia._c15f_ dxf_import = new GalriVia._c15f_(null, RegKeyImport);
                    // Same base scale of 4.0 and flags as the import dialog uses further on, so
                    // the dialog's defaults describe this first import.
                    circ = dxf_import._f2ca2_(file_name, _f808_, 4.0, true, true, false);
                    if (circ != null)
                    {
                        circ.file_name = file_name;
                        break;
                    }
                }

                if (ft == _f13d2_.XML)
                {
                    _f25_ = _f14ca_(file_name);
                    if (_f25_ != null && _f25_.Count > 0)
                    {
                        circ = new FTCircuit(_f808_);
                        // A .TMP file gets a generated name under the current directory, not its
                        // own name.
                        if (Path.GetExtension(file_name).ToUpper() == ".TMP")
                        {
                            circ.description = FTConst._f2f94_;
                            string cur_dir = System.IO.Directory.GetCurrentDirectory();
                            circ.file_name = _f1398_("ZalleviaQuickSearch", cur_dir);
                            break;
                        }
                        circ.file_name = file_name;
                        break;
                    }
                }

                if (ft == _f13d2_.TXT)
                {
                    _f25_ = _f14ca_(file_name);
                    // A non-null list ends the search even when it is empty. That leaves circ
                    // null, and no later format is tried.
                    if (_f25_ != null)
                    {
                        if (_f25_.Count > 0)
                        {
                            circ = new GalriVia.FTCircuit(_f808_);
                            circ.file_name = file_name;
                        }
                        break;
                    }
                }

                // Image support.
                if (ft == _f13d2_.BITMAP)
                { 
                    try
                    {
                        using (Bitmap _image = new Bitmap(file_name))
                        {
                            if (_image != null)
                            {
                                // Each side must be 1 to 9999 pixels. A readable image outside
                                // that range hits the break below with circ still null, so no
                                // other format is tried. An unreadable file throws instead, and
                                // the loop goes on.
                                if (_image.Width > 0 && _image.Height > 0 && _image.Width < 10000 && _image.Height < 10000)
                                {
                                    // Create a new FTComponentList
                                    FTCircuit.ComponentList<GalriVia.FTComponent> new_objects = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>(1, 1);

                                    // Add our graphical representation.
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive frame;
                                    frame = new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive();

                                    // Create the Screen Image Component.
                                    FTComponent image_component = new FTComponent(FTObject.ObjectType.Bitmap);
                                    image_component.GraphProps._f272d_ = GalriVia.FTComponent.ComponentGraphics.ZLocation.Foreground;
                                    image_component._f64d_ = false;
                                    image_component.GraphProps.AddLayer("default");

                                    // Calculate Initial Extents.
                                    Size bitmap_size = _image.Size;
                                    // The extent set here is halved and negated for the frame
                                    // offset below, which centres the image on the component
                                    // origin. A 400x300 image gets an offset of (-200, -150).
                                    if (bitmap_size.Width > 0 && bitmap_size.Height > 0)
                                        image_component.GraphProps.extent = new SizeD(bitmap_size);
                                    else
                                        image_component.GraphProps.extent = new SizeD(20, 20);

                                    // Set the Default Image.
                                    frame._f27b1_(file_name, new GalriVia.PointD(-image_component.GraphProps.extent.Width / 2, -image_component.GraphProps.extent.Height / 2), image_component.GraphProps.extent, true);
                                    image_component.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { frame }, 0);

                                    // Add our standard offset.
                                    // Make the simple Location Change.
                                    image_component.GraphProps.origin = new PointD(_f2ed_, _f2ed_);

                                    // Add to the List.
                                    new_objects.Add(image_component);

                                    // Make the circuit.
                                    circ = new FTCircuit(_f808_, new_objects);
                                    circ.file_name = file_name;
                                }

                                break;
                            }
                        }

                    }
                    catch
                    {
                        circ = null;
                    }
                }

                if (ft == _f13d2_.CT)
                {
                    circ = new FTCircuit(file_name, _f808_);
                    // A CT load with no components counts as a failure, and the next format is
                    // tried.
                    if (circ.Components.Count >= 1)
                        break;
                    else
                        circ = null;
                }
            }
            try
            {
                // When the field is still 0, it gets the file's last write time as a FILETIME
                // value. For a missing file that value is 0, so the field stays 0.
                if (circ != null && circ._f20fd_ == 0)
                    circ._f20fd_ = System.IO.File.GetLastWriteTimeUtc(file_name).ToFileTime();
            }
            catch
            {
            }
            return circ;
        }

        private void _f13d9_()
        {
            // This fills the table only when it is empty. Keys are lower-case names without
            // extension, so a later circuit with the same name replaces an earlier one.
            if (sym_lib_graphics.Count < 1)
            {
                foreach (FTProject pj in ComponentLibraryWindow._f719_())
                    foreach (FTCircuit cir in pj.ProjectTree)
                        sym_lib_graphics[System.IO.Path.GetFileNameWithoutExtension(cir.file_name).ToLower()] = cir;
            }
        }

        // OpenCircuit calls _f13d3_ in a (wait) window
        public CircuitWindow OpenCircuit(string file_name, out bool _f555_, bool show_read_only_warning, bool check_changed_file)
        {
            // The order is: an already open window, a circuit from a project, a fresh load in the
            // wait window, and last a check for an already loaded project. _f555_ is true only for
            // an open window or a known project.
            _f555_ = false;

            // created before
            CircuitWindow chld = null; // CircuitWindow (child window)
            List<PartsListItem> list_ft_graph_files = null;
            try
            {
                // Names are compared without regard to case.
                foreach (CircuitWindow wnd in Sheets)
                    if (wnd._f288_.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                    {
                        chld = wnd;
                        wnd.BringToFront();
                        _f555_ = true;
                    }
                if (_f555_)
                {
                    // Only when asked: changed project files are re-read, and each changed project
                    // is refreshed in the tree.
                    if (check_changed_file)
                    {
                        List<FTProject> projects_changed = new List<FTProject> { };
                        if (_f13c4_(false, projects_changed))
                        { // new XML
                            foreach (FTProject Project in projects_changed)
                                prj_wnd.UpdateProjectTree(Project);
                            CheckCurrentMenuCommands();
                        }
                    }
                    return chld; // another function solves this (bring to front)
                }
                // last: search regular circuit
                CircuitWindow wb;
                // is this circuit already being displayed elsewhere? - ideally we don't need to create a new CircuitWindow in DisplayLinkCircuit
                // for it, but just show a linked object of the existing circuit instead
                foreach (FTProject Project in Projects)
                    if (Project.ProjectTree != null)
                    {
                        // referenced circuit: resolve it first
                        foreach (FTCircuit cir in Project.ProjectTree)
                            if (cir.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                            {
                                // A referenced circuit must resolve first. If it does not, null is
                                // returned with no message. Otherwise the loop below looks the
                                // file up again.
                                if (!cir._f2103_ || _f13c9_(cir) != null) break;
                                return null;
                            }
                        // exact local copy match
                        foreach (FTCircuit cir in Project.ProjectTree)
                            if (cir.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                            {
                                // A circuit with _f200a_ set is never opened here, and no message
                                // is given.
                                if (cir._f200a_) return null;
                                // shared local copy (opening file trough custom expander -> misclist FTObjectLibraries)
                                wb = new CircuitWindow(this, cir);
                                if (wb != null && wb._f288_ != null)
                                {
                                    Sheets.Add(wb);
                                    wb._f2f7_();
                                    // now, we can use abilities of circuit (e.g. page count) in _f30b_
                                    wb._f30b_();
                                    FTCircuit._f210c_ work_state = wb._f288_._f210d_;
                                    // 2.5.1: keep window size if the user prefers to open a second browser via context menu command
                                    if (ActiveSheet != null && ActiveSheet.WindowState == FormWindowState.Maximized)
                                    {
                                        ActiveSheet.WindowState = FormWindowState.Normal;
                                        wb.Show();
                                        wb.WindowState = FormWindowState.Maximized;
                                    }
                                    else wb.Show();
                                    // possibly changed flag...
                                    List<FTProject> projs = new List<FTProject> { };
                                    // The changed-file check runs after the window is shown.
                                    if (check_changed_file && _f13c4_(false, projs))
                                    { // new XML + Independent Sym Library
                                        foreach (FTProject changed_prj in projs)
                                            prj_wnd.UpdateProjectTree(changed_prj);
                                        CheckCurrentMenuCommands();
                                    }
                                    if (work_state == FTCircuit._f210c_.GC) wb._f31d_(CircuitWindow.ViewMode._f21c_, false); // set the main graphics focus
                                    // print warning if component contains unsupported graphic elements (e.g ellipse)
                                    if (wb._f288_._f201f_ && show_read_only_warning != false) MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileContainsUnsupportedComponents"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else if (wb._f288_._f201d_ && show_read_only_warning != false) MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileIsReadOnly"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    else if (wb._f288_._f201e_)
                                    {
                                        if (show_read_only_warning)
                                        {
                                            wb._f288_._f201e_ = false; // once
                                            MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileIsFromProfessionalVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    return wb;
                                }
                            }
                    }
                FTCircuit circ = null;
                if (circ == null)
                {
                    // This is checked before the wait window opens, so a refusal shows no loading
                    // window.
                    if (!CheckLockFile(file_name)) return null; // 3.3.27
                    // The array holds the loader delegate and its arguments. After the call,
                    // elements 1 and 2 are read back as the file name and the graphics-file list.
                    object[] load_param = new object[] { new LoadFileDelegate(_f13d3_), file_name, list_ft_graph_files };
                    circ = RunWithWaitDialog(load_param, false, "~TitleWaitWhileLoading") as FTCircuit;
                    file_name = load_param[1] as string;
                    list_ft_graph_files = load_param[2] as List<PartsListItem>;
                }
                if (circ != null)
                {
                    // This is an exact ".DXF" match. Cancelling the import dialog returns null
                    // without a message.
                    if (System.IO.Path.GetExtension(file_name).ToUpper() == ".DXF")
                    {
                        GalriVia._c15f_ dxf_import = new GalriVia._c15f_(null, RegKeyImport);
                        ImportDXFDlg ImportDlg = new ImportDXFDlg(circ, dxf_import, _f808_, 4.0);
                        if (ImportDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            _s1f_ bkImage = circ.PageFormat;
                            // A second import runs only when the options differ from the first one
                            // (scale 1, flags true/true/false). A scale of 1.005 is within 0.01 of
                            // 1, so it does not trigger one. A scale of 1.5 re-imports at 4.0 *
                            // 1.5 = 6.0.
                            if (Math.Abs(ImportDlg.scale - 1.0) > 0.01 || !ImportDlg.use_DXF_paper || !ImportDlg.use_DXF_modelspace || ImportDlg.includeHidden)
                            {
                                // The background image read from the first import is copied onto
                                // the new circuit. A failed re-import returns null without a
                                // message.
                                circ = dxf_import._f2ca2_(file_name, _f808_, 4.0 * ImportDlg.scale, ImportDlg.use_DXF_paper, ImportDlg.use_DXF_modelspace, ImportDlg.includeHidden);
                                if (circ != null)
                                {
                                    circ.file_name = file_name;
                                    circ.PageFormat = bkImage;
                                }
                                else return null;
                            }
                        }
                        else return null;
                    }
                    // If this window gets no circuit it is closed, and the failure message path
                    // below runs.
                    CircuitWindow child_wnd = new CircuitWindow(this, circ);
                    if (child_wnd._f288_ != null)
                    {
                        Sheets.Add(child_wnd); // first, can be used in _f13e1_ then
                        child_wnd._f2f7_();
                        // now, we can use abilities of circuit (e.g. page count) in _f30b_
                        child_wnd._f30b_();
                        if (child_wnd._f288_._f210d_ == FTCircuit._f210c_.GC) child_wnd._f31d_(CircuitWindow.ViewMode._f21c_, false); // set the main graphics focus
                        // 2.5.1: keep window size if the user prefers to open a second browser via context menu command
                        if (ActiveSheet != null && ActiveSheet.WindowState == FormWindowState.Maximized)
                        {
                            ActiveSheet.WindowState = FormWindowState.Normal;
                            child_wnd.Show();
                            child_wnd.WindowState = FormWindowState.Maximized;
                        }
                        else child_wnd.Show();
                        // Graphics files gathered by the XML or TXT loader are added to the new
                        // window. _f1534_ runs only if _f14da_ reports success.
                        if (list_ft_graph_files != null && list_ft_graph_files.Count > 0)
                            if (_f14da_(list_ft_graph_files, child_wnd, false, true)) _f1534_();
                        // This is repeated after the window is shown and any graphics files were
                        // added.
                        if (child_wnd._f288_._f210d_ == FTCircuit._f210c_.GC) child_wnd._f31d_(CircuitWindow.ViewMode._f21c_, false); // set the main graphics focus
                        // in prj list
                        CheckCurrentMenuCommands();
                        // print warning if component contains unsupported graphic elements (e.g ellipse)
                        if (child_wnd._f288_._f201f_ && show_read_only_warning != false) MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileContainsUnsupportedComponents"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else if (child_wnd._f288_._f201d_ && show_read_only_warning != false) MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileIsReadOnly"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else if (child_wnd._f288_._f201e_)
                        {
                            if (show_read_only_warning)
                            {
                                child_wnd._f288_._f201e_ = false;
                                MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileIsFromProfessionalVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        try
                        {
                            // This repeats the loader's timestamp step for circuits that still
                            // have 0.
                            if (circ._f20fd_ == 0)
                                circ._f20fd_ = System.IO.File.GetLastWriteTimeUtc(file_name).ToFileTime();
                        }
                        catch
                        {
                        }

                        return child_wnd; // this will be needed in _f13ef_ (mantis 2491)
                    }
                    else child_wnd.Close();
                }
            }
            catch { }

            // prj already being displayed elsewhere?
            try
            {
                // This is reached after a failed load or an exception. A loaded project with this
                // name is selected in the project window, and null is returned with _f555_ true
                // and no message.
                foreach (FTProject prj in Projects)
                    if (prj != null && prj.file_name != null && prj.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
                    {
                        _f555_ = true;
                        prj_wnd.SelectedProject = prj;
                        return null;
                    }
                // still: if FTProject file and in FTMiscList: do not ask read-only, since the project will NOT be saved
                if (System.IO.File.Exists(file_name))
                {
                    // Known project or library files do not get the failure message.
                    string ext = System.IO.Path.GetExtension(file_name).ToUpperInvariant();
                    if (ext == ".PRJ" && _f13ff_(file_name) != null) show_read_only_warning = false;
                    if (ext == ".LIB" && ComponentLibraryWindow._f71b_(file_name) != null) show_read_only_warning = false;
                }
            }
            catch { }
            // The else binds to the inner if, so when show_read_only_warning is false no message
            // is shown at all. When it is true, the newer-version text replaces the generic load
            // failure.
            if (show_read_only_warning)
                if (GalriVia.FTFileIO._f382b_(file_name) > _f10a9_) MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFileIsFromNewerVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else MessageBox.Show(file_name + "\n" + SharedResources.TransProg("~MessageFailedToLoadFile"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        /// <summary>
        /// This returns true for every input. Callers use it as a gate before changing a project.
        /// </summary>
        public bool CanModifyProject(FTProject Project, FTCircuit circuit)
        {
            return true;
        }

        /// <summary>
        /// A negative id makes circ the current circuit directly; otherwise the id is handed to the
        /// project window. The result tells whether circ is current afterwards.
        /// </summary>
        public bool _f13e1_(FTCircuit circ, long _f2a6_)
        {
            // current circuit?
            try
            {
                if (_f2a6_ < 0) prj_wnd.SelectedCircuit = circ;
                else prj_wnd._f187e_ = _f2a6_;
                return prj_wnd.SelectedCircuit == circ;
            }
            catch { }
            return false; // is not current circuit
        }

        private void _f13e2_(object sender, EventArgs e)
        {
            try
            {
                FTProject prj = CurrentProject;
                if (prj != null && prj.ProjectTree != null)
                {
                    if (!CanModifyProject(prj, null)) return;
                    FTTreeNode Node = prj_wnd.SelectedTreeNode;
                    // With no selection, or a selected node with _f324b_ set, the project's root
                    // node is used.
                    if (Node == null || Node._f324b_) Node = prj.ProjectTree;
                    if (Node != null) _f13e9_(prj, Node);
                }
            }
            catch { }
        }

        /// <summary>
        /// This adds one file to a project node and returns true only when it was added. Hidden,
        /// system and temporary files are refused.
        /// </summary>
        private bool _f13e3_(FTProject Project, FTTreeNode Node, string file_name)
        {
            try
            {
                if (!CanModifyProject(Project, null)) return false;
                // A file that does not exist skips the attribute test.
                if (File.Exists(file_name) && (File.GetAttributes(file_name) & (FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary)) != 0) return false;
                if (!Project.ProjectTree._f20a1_(file_name))
                { // not already here
                    CircuitWindow[] wins = _f1203_(file_name);
                    // If the file is already open, the window's circuit instance is added, so the
                    // tree and the window share one object. Only the first window is used.
                    if (wins != null && wins[0]._f288_ != null)
                    { // already being displayed, get circuit from display window
                        if (Node.AddComponent(wins[0]._f288_))
                        {
                            Project._f32ac_(Node, _f808_); // real circuit
                            return true;
                        }
                        return false;
                    }
                    else
                    { // circuit as *.circ file? then open a new circuit document
                        if (!CheckLockFile(file_name)) return false;
                        FTCircuit circ;
                        if ((circ = Node.AddComponent(file_name, _f808_, new GalriVia.FTFileIO.AskForPasswordDelegate(_f13d0_), new GalriVia.FTFileIO.ShowValidationMessagesDelegate(_f13d1_))) != null)
                        {
                            // Referenced circuits do not trigger the _f14e2_ call.
                            if (Project.project_is_directory && !circ._f2103_)
                                _f14e2_(Project, file_name); // init sym_lib_graphics

                            Project._f32ac_(Node, _f808_);
                            WriteLockFile(file_name, false); // 2.4.7
                            return true;
                        }
                    }
                }
            }

            catch { }
            return false;
        }

        public void UpdateProjectTree(FTProject Project)
        {
            if (prj_wnd != null) prj_wnd.UpdateProjectTree(Project);
        }

        public void _f13e6_(string[] files, FTProject Project, FTTreeNode node, int insert_before)
        {
            try
            {
                if (!CanModifyProject(Project, null)) return;
                // All paths are checked before any is added, so one refusal cancels the whole
                // drop.
                foreach (string file in files) if (!CheckLockFile(file)) return; // 3.3.27
                bool update = false;
                object[] add_param = new object[] { new AddProjectDelegate(_f13e6_), files, Project, node, insert_before, update };
                // The adding runs in the wait window. The tree is refreshed only when something
                // was added.
                if ((bool)RunWithWaitDialog(add_param, false, "~TitleWaitWhileLoading"))
                {
                    CurrentProject._f215d_ = true; // circuit tree changed?
                    prj_wnd.UpdateProjectTree(CurrentProject);
                    _f1416_();
                    CheckCurrentMenuCommands();
                }
            }
            catch { }
        }

        // InvokeMember
        private bool _f13e6_(string[] files, FTProject Project, FTTreeNode node, int insert_before, bool update)
        {
            if (!CanModifyProject(Project, null)) return false;

            // because of use in RunWithWaitDialog
            lock (_f13e5_)
            { // nesting call locked
                // The lock stays held across the recursive calls below. Monitor locks are
                // reentrant on the same thread, so nesting here does not block itself.
                foreach (string path in files)
                {
                    // add local circuit copy
                    if (System.IO.File.Exists(path))
                    {
                        if (_f13e3_(Project, node, path)) update = true;
                        // This also moves an entry that was already in the node to insert_before.
                        if (node._f20a1_(path)) node._f3287_(node._f3280_(path), insert_before);
                    }
                    // same_lib: add files from existing directory and/or sub-directory
                    else if (System.IO.Directory.Exists(path) && !node._f3282_(path, false))
                    { // create a sub node with the dir_ori name
                        // A folder becomes a sub-node named after its last path part. Its files
                        // are added before its sub-folders, both at position 0.
                        FTTreeNode sub_node = _f1423_(Project, node, System.IO.Path.GetFileName(path));
                        if (sub_node != null)
                        {
                            // The recursion returns its own flag and that flag is discarded.
                            // update becomes true once a sub-node exists, even if nothing could be
                            // added under it.
                            _f13e6_(System.IO.Directory.GetFiles(path), Project, sub_node, 0, update);
                            _f13e6_(System.IO.Directory.GetDirectories(path), Project, sub_node, 0, update);
                            update = true;
                        }
                    }
                }
            }

            return update;
        }

        public void _f13e7_(FTCircuit circ, FTTreeNode _f18e7_, int insert_before)
        {
            try
            {
                // FTProject
                FTProject Project = FindOwningProject(circ);
                if (Project == null) return;
                if (!CanModifyProject(Project, null)) return;
                if (_f18e7_.Circuits == null || !_f18e7_.Circuits.Contains(circ))
                {
                    Project._f3285_(circ);
                    _f18e7_.AddComponent(circ);
                }
                // A value of -1 becomes 0, so the circuit goes to the first position. The test on
                // the next line is then always true.
                if (insert_before < 0) insert_before = 0; // if insert_before==-1, the item cannot be dragged and dropped
                if (insert_before >= 0) _f18e7_._f3287_(circ, insert_before);
                Project._f215d_ = true; // xml file needs saving
                prj_wnd.UpdateProjectTree(Project);
                _f1416_();
                CheckCurrentMenuCommands();
            }
            catch { }
        }

        public void _f13e8_(FTProject Project, FTTreeNode node, FTTreeNode _f18e7_)
        {
            try
            {
                if (Project == null) return;
                // Dropping a node on itself changes nothing.
                if (object.ReferenceEquals(node, _f18e7_)) return;
                if (!CanModifyProject(Project, null)) return;

                // reorder of children?
                if (_f18e7_.Children != null && _f18e7_.Children.Contains(node))
                {
                    // A node that is already a child moves to the first position.
                    _f18e7_.Children.Remove(node);
                    _f18e7_.Children.Insert(0, node);
                }
                // sub node from another parent node
                else if (_f18e7_.Children == null || !_f18e7_.Children.Contains(node))
                    if (!node._f3282_(_f18e7_, true))
                    {
                        // The node is taken from its old parent before it is added to the new one
                        // and its Parent is set.
                        Project._f3286_(node); // remove node from old parent node
                        _f18e7_._f328b_(node); // add node to new parent node
                        node.Parent = _f18e7_;
                    }
                Project._f215d_ = true; // changed tree needs saving
                prj_wnd.UpdateProjectTree(Project);
                _f1416_();
                CheckCurrentMenuCommands();
            }
            catch { }
        }

        // menu command adding new circuit document files
        public void _f13e9_(FTProject Project, FTTreeNode Node)
        {
            try
            {
                if (Project == null) return;
                if (!CanModifyProject(Project, null)) return;

                // 3.4.40: file preview browser replaces OpenFileDialog on projects tree.
                GalriVia.FTFileIO xml_util = new GalriVia.FTFileIO(_f808_);
                // The remembered warning flag goes to the dialog and is copied back below, even
                // when the dialog is cancelled.
                ProgramFileDialog dlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(xml_util.RenderFileBitmap),
                    false); // Initial input for warning flag influences our initial behaviour relating to warnings with this Browser.

                dlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
                dlg._f11c9_ = SharedSettings._f11c9_;
                dlg.OpenDialog.AddExtension = true;
                              
                dlg.OpenDialog.InitialDirectory = GetInitialDirectory(".CIRC");
                dlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                dlg.OpenDialog.Multiselect = true;

                DialogResult res = dlg.ShowDialog(this);
                string[] file_names = dlg.OpenDialog.FileNames; // Pick up the file names here before disposing
                SharedSettings._f11c9_ = dlg._f11c9_;
                dlg.Dispose();

                if (res == DialogResult.OK && file_names.Length > 0)
                {
                    // Only the first selected file is passed here.
                    RememberLastFile(file_names[0]);
                    bool added = false;
                    foreach (string file_name in file_names)
                        if (_f13e3_(Project, Node, file_name))
                            added = true;
                    if (added) // circ files added
                    {
                        // quicker than UpdateProjectTree
                        Project._f215d_ = true;
                        prj_wnd.UpdateProjectTree(Project);
                        _f1416_();
                        CheckCurrentMenuCommands();
                    }
                }
            }
            catch { }
        }

        private bool _f13e9_(FTProject Project, FTTreeNode Node, string file_name)
        {
            try
            {
                if (Project == null) return false;
                if (!CanModifyProject(Project, null)) return false;

                if (_f13e3_(Project, Node, file_name))
                { // quicker than UpdateProjectTree
                    Project._f215d_ = true;
                    prj_wnd.UpdateProjectTree(Project);
                    _f1416_();
                    CheckCurrentMenuCommands();
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// This adds the circuit to the project once and makes it current. It returns false when
        /// the circuit has no file name after the temporary save, is already in the project, or
        /// CheckLockFile refuses it.
        /// </summary>
        public bool _f13ea_(FTCircuit circ, long _f2a6_, FTProject Project, FTTreeNode node)
        {
            try
            {
                if (Project == null || Project.ProjectTree == null) return false;
                if (!CanModifyProject(Project, null)) return false;

                // 2.5.4: If a Grafcet project includes unsaved actual circuit, this will be saved in a temporary file
                if (circ.file_name == null) _f13b0_(circ);
                if (circ.file_name == null) return false;

                {
                    // 2. check for existing chtre_TreeNode and file_name
                    if (!Project.ProjectTree._f20a1_(circ))
                    {
                        //2.4.7: file exists, then try to swap directly
                        if (!CheckLockFile(circ.file_name)) return false; // 3.3.27

                        // An archive project calls _f14e2_ and other projects call WriteLockFile, never
                        // both.
                        if (node.AddComponent(circ))
                        { // first circ branch (cir files) or
                          // duplicate circ in various inspection Node
                          // 2.4.7: don't touch existing direct file
                            if (Project.project_is_directory)
                                _f14e2_(Project, circ.file_name);
                            else
                                WriteLockFile(circ.file_name, false);
                            Project._f215d_ = true; // save xml
                            prj_wnd.UpdateProjectTree(Project);
                            Project._f32ac_(node, _f808_);
                            _f1416_();
                            _f13e1_(circ, _f2a6_);
                            CheckCurrentMenuCommands();
                            return true; // at least one circuit copy
                        }
                    }
                }
            }
            catch { }
            return false;
        }

        public void _f13eb_(FTProject Project, FTTreeNode node)
        {
            if (!CanModifyProject(Project, null)) return;
            try
            {
                // xml saved before in _f13f0_
                // 2.3: change might also affect Cfg tab of current branch, but, OK, not so clear
                CircuitWindow wnd = ActiveSheet;
                // This runs only when the active window's circuit belongs to no project.
                if (wnd != null && wnd._f288_ != null)
                    if (FindOwningProject(wnd._f288_) == null)
                        if (_f13ea_(wnd._f288_, wnd.ViewId, Project, node))
                            _f10bb_(); // Saves the project too
            }
            catch { }
        }

        private void _f13ec_(object sender, EventArgs e)
        {
            if (!CanModifyProject(CurrentProject, null)) return;
            try
            {
                FTTreeNode Node = prj_wnd.SelectedTreeNode;
                if (Node == null || Node._f324b_) Node = CurrentProject.ProjectTree;
                _f13eb_(CurrentProject, Node);
            }
            catch { }
        }

        public void _f13ed_(FTProject Project, string ct_file_name)
        { // save on direct file_name
            try
            {
                if (Project == null || Project.ProjectTree == null) return;
                // A null circ skips the CanModifyProject gate and the archive copy, and only the _f329e_
                // step runs.
                FTCircuit circ = Project.ProjectTree._f3280_(ct_file_name);
                if (circ != null && !CanModifyProject(Project, null)) return;

                // 2.5.5: If the project is an archive, the circuit is saved independently as a .circ file
                // beside the project file, with a modified name unless the name is still free.
                if (Project.project_is_directory && circ != null)
                {
                    string path = System.IO.Path.GetDirectoryName(Project.file_name);
                    string file_name = System.IO.Path.GetFileName(ct_file_name);
                    string full_path = System.IO.Path.Combine(path, System.IO.Path.ChangeExtension(file_name, "circ"));
                    int idx = 1;
                    // This looks for a free name beside the project file. For "pump.ct" with
                    // pump.circ and pump_1.circ already present, the loop ends at pump_2.circ. ext
                    // is taken from full_path, so it is always ".circ".
                    while (System.IO.File.Exists(full_path))
                    {
                        string prefix = System.IO.Path.GetFileNameWithoutExtension(file_name) + "_";
                        string ext = System.IO.Path.GetExtension(full_path);
                        full_path = System.IO.Path.Combine(path, prefix + idx.ToString() + ext);
                        ++idx;
                    }
                    GalriVia.FTFileIO xml_util = new GalriVia.FTFileIO(_f808_);
                    xml_util._f2532_ = _f10a6_;
                    xml_util._f13b6_ = _f10a8_;
                    // ct_file_name is assigned before the call runs. The save, the _f329e_ check
                    // and the window lookup below therefore all use the new .circ path, not the
                    // original name.
                    if (!xml_util._f387d_(ct_file_name = full_path, circ, Project.file_name, false, SharedSettings._f114f_))
                    {
                        MessageBox.Show(ct_file_name + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // 2.4.96: if no windows open, like after locating a file in the file tree, get the file contents from the doc.
                if (Project._f329e_(ct_file_name))
                {
                    CircuitWindow[] wins = _f1203_(ct_file_name);
                    // With no window showing the file, RemoveOwnLockFile is called for it.
                    if (wins == null || wins.Length < 1) RemoveOwnLockFile(ct_file_name);

                    Project._f215d_ = true; // xml must be resaved also
                    prj_wnd.UpdateProjectTree(Project);
                    _f1416_();
                    CheckCurrentMenuCommands();
                }
            }
            catch { }
        }

        public void _f13f0_()
        { // 2.3: save same file, or when no original exists
            if (!CanModifyProject(CurrentProject, null)) return;
            try
            {
                CircuitWindow wnd = ActiveSheet;
                // An empty name becomes "noname.circ" before saving. Without an active window, the
                // exception is swallowed and nothing is saved.
                if (string.IsNullOrEmpty(wnd._f288_.file_name)) wnd._f288_.file_name = "noname.circ";
                string file_name = wnd._f288_.file_name;
                _f13ed_(CurrentProject, file_name);
                wnd._f288_.SetChangedFlag();
                _f10bb_();
            }
            catch { }
        }

        private void _f13f1_(object sender, EventArgs e)
        {
            _f13f0_();
        }
    }
}
