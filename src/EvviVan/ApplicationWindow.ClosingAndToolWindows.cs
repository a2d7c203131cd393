/*
 * Handles main-window shutdown and a group of menu commands. On closing, it collects modified
 * circuits that need a separate save check and lets _f141c_ veto the close. If the close goes
 * ahead, it releases projects and lock files and records open projects and each circuit window's
 * placement, zoom and scroll into _f11ee_, written to RegKeyWindowLayout. It also stores each
 * known toolbar's column and row in SharedSettings. The other handlers act on ActiveSheet, or on
 * prj_wnd's selected circuit: they open property dialogs, toggle the navigation pane kept in
 * _f10d7_, and run alignment commands between an undo snapshot and a rollback.
 */
using GalriVia;
using EvviVan;
using GrafcetUserControl;
using Microsoft;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvviVan
{
    /// <summary>Main application window (MdiParent).</summary>
    public partial class ApplicationWindow : Form
    {
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When _f10ed_ is set the close goes ahead at once: only _f10ec_ is raised, and no
            // save check, layout saving or lock-file cleanup happens.
            if (_f10ed_)
            {
                _f10ec_ = true;
                return;
            }
            // Collects circuits whose _f215d_ flag is set (SaveProject clears this flag on a
            // project after a successful save) and whose _f201d_ is not. Each circuit is added
            // once even when several windows show it, and circuits of a directory project with a
            // loaded tree are left out.
            var circs = new ArrayList();
            foreach (CircuitWindow item in Sheets)
            {
                if (item._f288_._f215d_ && !item._f288_._f201d_ && !circs.Contains(item._f288_))
                {
                    var prj = FindOwningProject(item._f288_);
                    if (prj == null || prj.ProjectTree == null || !prj.project_is_directory)
                    {
                        circs.Add(item._f288_);
                    }
                }
            }
            bool force_close = true;
            // _f141c_ receives all projects plus the collected circuits; a false result cancels
            // the close, and the method ends before any state has been touched.
            if (!_f141c_(Projects.ToArray(), circs)) { force_close = false; }
            if (!force_close)
            {
                e.Cancel = true; return;
            }
            // From here the close is committed: _f10ec_ is set before projects are released and
            // their lock files removed.
            _f10ec_ = true;
            if (ComponentLibraryWindow != null) { ComponentLibraryWindow._f7bf_(); ComponentLibraryWindow._f7d0_(); }
            foreach (var prj in Projects)
            {
                _f16a6_(prj);
                RemoveOwnLockFile(prj.file_name);
            }
            // The remembered project list is rebuilt from scratch and keeps only projects with a
            // non-empty file name and a loaded tree.
            if (_f11ee_ != null)
            {
                _f11ee_._f11eb_.Clear();
                foreach (var p in Projects)
                {
                    if (p.file_name != null && p.file_name.Length > 0 && p.ProjectTree != null)
                        _f11ee_._f11eb_.Add(p.file_name);
                }
                _f11ee_._f11ea_ = new System.Collections.Generic.List<WindowLayout._s7_>(Sheets.Count);
                var active_ci = default(WindowLayout._s7_);
                foreach (CircuitWindow item in Sheets)
                {
                    if (item._f288_ != null) RemoveOwnLockFile(item._f288_.file_name);
                    var ci = default(WindowLayout._s7_);
                    ci.file = item._f288_.file_name;
                    ci.position = item.Location;
                    ci.size = item.Size;
                    ci._ff82_ = item.WindowState == FormWindowState.Maximized;
                    ci._f11e7_ = item.WindowState == FormWindowState.Minimized;
                    // The zoom factor is stored as a whole percentage, so 1.25 becomes 125.
                    ci.zoom = (int)Math.Round((item._f28d_() * (double)100f));
                    // Scroll offsets are stored negated, so an offset of (-40, -120) is saved as
                    // 40 and 120.
                    ci._f11e8_ = -item._f2fb_.X;
                    ci._f11e9_ = -item._f2fb_.Y;
                    if (item == ActiveMdiChild) { active_ci = ci; }
                    _f11ee_._f11ea_.Add(ci);
                }
                // The active window's record is appended a second time, so it appears both in its
                // own place and last in the list. Nothing is added when no sheet was active,
                // because active_ci then keeps a null file.
                if (active_ci.file != null && active_ci.file.Length > 0)
                {
                    _f11ee_._f11ea_.Add(active_ci);
                }
                _f11ee_._f11ed_(RegKeyWindowLayout);
            }
            // Toolbars are sorted with _c91_ and then numbered. _f10f0_ must hold at least one
            // toolbar, because element 0 supplies the starting Y.
            System.Collections.IComparer comparer = new _c91_();
            Array.Sort(_f10f0_, comparer);
            int col = 0;
            int row = 1;
            Point p0 = _f10f0_[0].Location;
            var curr_y = p0.Y;
            foreach (ToolStrip t in _f10f0_)
            {
                // A toolbar more than 10 pixels below the previous one starts a new row at column
                // 1; otherwise the column advances, so the first toolbar gets column 1, row 1.
                // Example: Y values 0, 2, 30 give (1,1), (2,1), (1,2).
                if (t.Location.Y > (curr_y + 10)) { col = 1; row++; }
                else { col++; }
                curr_y = t.Location.Y;
                if (t == ToolStripFileEdit) { SharedSettings._f11b3_ = col; SharedSettings._f11b4_ = row; }
                else if (t == ToolStripAlignTransform) { SharedSettings._f11b5_ = col; SharedSettings._f11b6_ = row; }
                else if (t == ToolStripView) { SharedSettings._f11b7_ = col; SharedSettings._f11b8_ = row; }
                else if (t == ToolStripHelp) { SharedSettings._f11b9_ = col; SharedSettings._f11ba_ = row; }
                else if (t == ToolStripDraw) { SharedSettings._f11bb_ = col; SharedSettings._f11bc_ = row; }
                else if (t == ToolStripPenBrush) { SharedSettings._f11c3_ = col; SharedSettings._f11c4_ = row; }
                else if (t == ToolStripSnap) { SharedSettings._f11bf_ = col; SharedSettings._f11c0_ = row; }
                else if (t == ToolStripLayer) { SharedSettings._f11c1_ = col; SharedSettings._f11c2_ = row; }
                else if (t == ToolStripDimension) { SharedSettings._f11bd_ = col; SharedSettings._f11be_ = row; }
                else if (t == ToolStripSimulate) { SharedSettings._f11c5_ = col; SharedSettings._f11c6_ = row; }
            }
            // Shared resources are released only after layout and toolbar positions have been
            // recorded; _f16a8_ runs last.
            GalriVia.SharedResources.DisposeResources();
            _f16a8_();
        }

        private void PartsList_Click(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                try
                {
                    GalriVia.FTCircuit circ = ActiveSheet._f288_;
                    if (circ != null && ActiveSheet.PartsListControl != null)
                    {
                        // Opens the parts list editor for the whole circuit, with no component, on
                        // the TabPages tab. This happens only when the sheet has a parts list
                        // control.
                        this.EditPartsList(circ.PartsListSettings, ActiveSheet.PartsListControl, circ, (GalriVia.FTComponent)null, global::EvviVan.PartsListProperties.StartTab.TabPages);
                    }
                }
                catch { }
            }
        }

        private void CircuitProperties_Click(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                try
                {
                    GalriVia.FTCircuit circ = ActiveSheet._f288_;
                    if (circ != null)
                    {
                        // The old _f210d_ is kept so that, if the dialog changes it, the sheet
                        // switches view mode: 0 selects mode 0 and any other value selects mode 1.
                        var op = circ._f210d_;
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e77_);
                        if (circ._f210d_ != op)
                            ActiveSheet._f31d_((CircuitWindow.ViewMode)((circ._f210d_ == 0) ? 0 : 1), true);
                    }
                }
                catch { }
            }
            else if (ActiveMdiChild == prj_wnd)
            {
                try
                {
                    // Without an active sheet, the project window's selected circuit is edited
                    // instead, starting on a different tab and with no view switch.
                    GalriVia.FTCircuit circ = prj_wnd.SelectedCircuit;
                    if (circ != null)
                    {
                        OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e75_);
                    }
                }
                catch { }
            }
        }

        private void ActiveProject_Click(object sender, EventArgs e)
        {
            try
            {
                // Only projects with a loaded tree are passed to _f142b_.
                if (CurrentProject != null && CurrentProject.ProjectTree != null)
                {
                    _f142b_(CurrentProject, CurrentProject.ProjectTree);
                }
            }
            catch { }
        }

        public void RefreshToolWindow(bool force_repaint)
        {
            try
            {
                // Does nothing until ToggleToolWindow_Click has created the navigation pane.
                if (_f10d7_ != null)
                {
                    if (force_repaint)
                    {
                        // _f1857_ is set before Invalidate, so the following repaint already sees
                        // it.
                        _f10d7_._f1857_ = true;
                    }
                    _f10d7_.Invalidate();
                }
            }
            catch { }
        }

        public void RefreshToolWindow()
        {
            RefreshToolWindow(false);
        }

        private void ToggleToolWindow_Click(object sender, EventArgs e)
        {
            try
            {
                // The pane is created on first use and owned by this form; later clicks only
                // toggle its visibility.
                if (_f10d7_ == null)
                {
                    _f10d7_ = new NavigationPane(this);
                    _f10d7_.Show(this);
                }
                else if (_f10d7_.Visible)
                {
                    _f10d7_.Hide();
                }
                else
                {
                    _f10d7_.Show(this);
                }
            }
            catch { }
            // Runs even when showing or hiding threw, so the menu check states follow whatever
            // state the pane ended in.
            CheckCurrentMenuCommands();
        }

        public void _f1441_()
        {
            try
            {
                _f10d7_.Dispose();
            }
            catch { }
            // Clearing the field makes the next toggle build a new pane instead of reusing the
            // disposed one.
            _f10d7_ = null;
            CheckCurrentMenuCommands();
        }

        private void CloseCircuitWindows_Click(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                try
                {
                    GalriVia.FTCircuit circ = ActiveSheet._f288_;
                    if (circ != null)
                    {
                        // Iterates a copy of Sheets, so the loop is not affected if closing a
                        // window removes it from the list. Every window showing the active sheet's
                        // circuit is closed.
                        var arr_clone = (ArrayList)Sheets.Clone();
                        foreach (CircuitWindow o in arr_clone)
                        {
                            if (o._f288_ == circ)
                            {
                                o.Close();
                            }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Wraps one alignment in an undo snapshot: _f544_ runs first, then the snapshot is taken.
        /// The circuit is restored to that snapshot when _f559_ returns false or throws. Menu
        /// states are refreshed only when nothing threw.
        /// </summary>
        private void AlignSelection(CircuitWindow._f558_ type)
        {
            if (ActiveSheet != null)
            {
                ActiveSheet._f544_();
                ActiveSheet._f288_.TakeUndoSnapshot();
                try
                {
                    if (!ActiveSheet._f559_(type))
                        ActiveSheet._f288_.RestoreUndoSnapshot();
                    CheckCurrentMenuCommands();
                }
                catch
                {
                    ActiveSheet._f288_.RestoreUndoSnapshot();
                }
            }
        }
        /// <summary>
        /// This and the next five handlers each pass one alignment kind to AlignSelection.
        /// </summary>
        public void _f1446_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_.Left);
        }

        public void _f1444_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_._e3e_);
        }

        public void _f1448_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_.Right);
        }

        public void _f1443_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_.Top);
        }

        public void _f1445_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_._e3d_);
        }

        public void _f1447_(object sender, EventArgs e)
        {
            AlignSelection(CircuitWindow._f558_.Bottom);
        }

        /// <summary>
        /// Follows the same snapshot-and-rollback pattern as AlignSelection, calling _f55a_ with
        /// all three flags false.
        /// </summary>
        public void _f1449_(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                ActiveSheet._f544_();
                ActiveSheet._f288_.TakeUndoSnapshot();
                try
                {
                    if (!ActiveSheet._f55a_(false, false, false))
                        ActiveSheet._f288_.RestoreUndoSnapshot();
                    CheckCurrentMenuCommands();
                }
                catch
                {
                    ActiveSheet._f288_.RestoreUndoSnapshot();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern, calling _f55d_(false).
        /// </summary>
        public void _f144b_(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                ActiveSheet._f544_();
                ActiveSheet._f288_.TakeUndoSnapshot();
                try
                {
                    if (!ActiveSheet._f55d_(false))
                        ActiveSheet._f288_.RestoreUndoSnapshot();
                    CheckCurrentMenuCommands();
                }
                catch
                {
                    ActiveSheet._f288_.RestoreUndoSnapshot();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as _f1449_, except that the second flag of _f55a_ is true.
        /// </summary>
        public void _f144a_(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                ActiveSheet._f544_();
                ActiveSheet._f288_.TakeUndoSnapshot();
                try
                {
                    if (!ActiveSheet._f55a_(false, true, false))
                        ActiveSheet._f288_.RestoreUndoSnapshot();
                    CheckCurrentMenuCommands();
                }
                catch
                {
                    ActiveSheet._f288_.RestoreUndoSnapshot();
                }
            }
        }

        /// <summary>
        /// Forwards to _f144d_ with false.
        /// </summary>
        public void _f144c_(object sender, EventArgs e)
        {
            _f144d_(false);
        }
    }
}
