/*
 * A tab-based library window keeps one FTProject in the Tag of each tab page and lets the user
 * select, move, regroup and drop circuits and tree nodes on the _f7f0_ view. The lookup helpers
 * scan Tabs.TabPages and match projects either by reference or by case-insensitive file name. The
 * mouse handlers run in sequence: MouseDown chooses an edit mode in _f296_ and records the anchor
 * rectangle _f6d0_. MouseMove grows a rubber band, tracks a node drag, or moves circuits, possibly
 * handing them to a CircuitWindow under the cursor. MouseUp writes the result into the project
 * tree and sets _f215d_. The handlers share SelectedCircuits, the moved list _f6cf_, the dragged
 * node _f740_, the flag _f28f_ and ParentWnd._f10e8_.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalriVia;
using TabbedWindow = EvviVan.LibraryWindow;

namespace EvviVan
{
    public partial class LibraryWindow : Form
    {
        /// <summary>
        /// Returns the first tab's project whose root node text equals text exactly, using
        /// case-sensitive string ==. Pages whose Tag is not an FTProject are skipped. The result is
        /// null when nothing matches, and always null for a null text, because node texts must be
        /// non-null to be compared.
        /// </summary>
        public FTProject FindProjectByNodeText(string text)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject)
                {
                    FTProject tag = (FTProject)page.Tag;
                    if (tag.ProjectTree != null && tag.ProjectTree.text != null && tag.ProjectTree.text == text)
                        return tag;
                }
            }
            return (FTProject)null;
        }

        /// <summary>
        /// Collects, in tab order, every tab project that has a tree and has _f201d_ set. When none
        /// qualify it returns an empty array, not null. SelectCircuit walks this array.
        /// </summary>
        public FTProject[] GetNoInsertProjects()
        {
            List<FTProject> ftProjectList = new List<FTProject>();
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject)
                {
                    FTProject tag = (FTProject)page.Tag;
                    if (tag.ProjectTree != null && tag._f201d_)
                        ftProjectList.Add(tag);
                }
            }
            return ftProjectList.ToArray();
        }

        /// <summary>
        /// The match uses object reference equality, so a distinct but equal project never matches.
        /// Returns true only after the tab holding this exact instance was made the selected tab.
        /// </summary>
        public bool SelectProject(FTProject prj)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject && (object)(FTProject)page.Tag == (object)prj)
                {
                    Tabs.SelectedTab = page;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares each project's root tree with node by reference. A null node therefore matches
        /// a project whose ProjectTree is null.
        /// </summary>
        public bool CheckIfWindowOpen(FTTreeNode node)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject && (object)((FTProject)page.Tag).ProjectTree == (object)node)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same reference match as CheckIfWindowOpen, but also brings the matching tab to
        /// the front and returns its project, or null.
        /// </summary>
        public FTProject SelectProject(FTTreeNode node)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject && (object)((FTProject)page.Tag).ProjectTree == (object)node)
                {
                    Tabs.SelectedTab = page;
                    return (FTProject)page.Tag;
                }
            }
            return (FTProject)null;
        }

        /// <summary>
        /// Uses the same lookup as SelectProject(FTTreeNode) but leaves the selected tab unchanged.
        /// </summary>
        public FTProject GetSelectedProject(FTTreeNode node)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject && (object)((FTProject)page.Tag).ProjectTree == (object)node)
                    return (FTProject)page.Tag;
            }
            return (FTProject)null;
        }

        /// <summary>
        /// Compares the two names case-insensitively by upper-casing both with ToUpperInvariant;
        /// projects with a null file_name are skipped. file_name must not be null: calling
        /// ToUpperInvariant on it throws as soon as a named project is reached.
        /// </summary>
        public FTProject FindProjectByName(string file_name)
        {
            foreach (TabPage page in Tabs.TabPages)
            {
                if (page != null && page.Tag is FTProject && (((FTProject)page.Tag).file_name != null && ((FTProject)page.Tag).file_name.ToUpperInvariant() == file_name.ToUpperInvariant()))
                    return (FTProject)page.Tag;
            }
            return (FTProject)null;
        }

        /// <summary>
        /// With just_check true nothing is redrawn and the result only reports whether fitting is
        /// possible. It is false with no project, a directory project, a project with _f201d_ set,
        /// a selected tab without a project, or any exception.
        /// </summary>
        public bool FitView(bool just_check)
        {
            // _f201d_ projects are refused here, unlike in ZoomToFit, which accepts them.
            if (currentProject == null || (currentProject.project_is_directory || currentProject._f201d_))
                return false;
            TabPage selectedTab;
            try
            {
                selectedTab = Tabs.SelectedTab;
                // With no selected tab the method skips the work but still returns true.
                if (selectedTab != null)
                {
                    if (!(selectedTab.Tag is FTProject))
                        return false;
                    if (!just_check)
                    {
                        // Fits currentProject.ProjectTree; the selected tab only gates the call,
                        // and its Tag is not used.
                        DoFitPageView(currentProject.ProjectTree);
                        _f7f0_.Invalidate();
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has the same shape and return rules as FitView, but projects with _f201d_ set are
        /// allowed, and the work is done by ZoomTreeCircuitsInternal.
        /// </summary>
        public bool ZoomToFit(bool just_check)
        {
            if (currentProject == null || currentProject.project_is_directory)
                return false;
            TabPage selectedTab;
            try
            {
                selectedTab = Tabs.SelectedTab;
                if (selectedTab != null)
                {
                    if (!(selectedTab.Tag is FTProject))
                        return false;
                    if (!just_check)
                    {
                        ZoomTreeCircuitsInternal(currentProject.ProjectTree);
                        _f7f0_.Invalidate();
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies each circuit's draw_rect into _f2082_ (Rectangle is a struct, so this is a value
        /// copy). MouseMove later sets draw_rect to _f2082_ plus the drag delta, so a move is
        /// always measured from this snapshot and never accumulates.
        /// </summary>
        private void ResetCircuitRectangles(FTTreeNode tree)
        {
            if (tree == null)
                return;
            foreach (FTCircuit circuit in (IEnumerable)tree)
                circuit.CircuitGraphics._f2082_ = circuit.CircuitGraphics.draw_rect;
        }

        /// <summary>
        /// Sets every circuit and every component inside it back to Normal and empties
        /// SelectedCircuits, keeping the list and the states in step. Unlike
        /// ResetCircuitRectangles, tree must not be null.
        /// </summary>
        private void DeselectAll(FTTreeNode tree)
        {
            foreach (FTCircuit circuit in (IEnumerable)tree)
            {
                circuit.CircuitGraphics.state = Normal;
                foreach (FTComponent component in circuit.Components)
                    component.GraphProps.state = Normal;
            }
            SelectedCircuits.Clear();
        }

        /// <summary>
        /// Acts only on projects with _f201d_ set; all errors are swallowed.
        /// </summary>
        public void DisplayOnlyOneCircuit(FTCircuit dest_circ)
        {
            try
            {
                if (dest_circ == null || currentProject == null || (currentProject.ProjectTree == null || !currentProject._f201d_))
                    return;
                bool flag = false;
                // When the parent's _f20a1_ accepts dest_circ, each visible circuit whose state is
                // not Normal is hidden. Otherwise every hidden circuit is shown again.
                if (currentProject.ProjectTree.Parent._f20a1_(dest_circ))
                {
                    foreach (FTCircuit circuit in (IEnumerable)currentProject.ProjectTree)
                    {
                        if (circuit.CircuitGraphics.state != FTComponent.ComponentGraphics.State.Normal && circuit.CircuitGraphics.visible)
                        {
                            circuit.CircuitGraphics.visible = false;
                            flag = true;
                        }
                    }
                }
                else
                {
                    foreach (FTCircuit circuit in (IEnumerable)currentProject.ProjectTree)
                    {
                        if (!circuit.CircuitGraphics.visible)
                        {
                            circuit.CircuitGraphics.visible = true;
                            flag = true;
                        }
                    }
                }
                // Repaints only when at least one circuit's visibility actually changed.
                if (flag)
                    _f7f0_.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the selected circuits, not dest_circ itself, and returns true if at least one
        /// was removed. out_prj is written only when something is selected, so callers must keep
        /// their own value for the other cases.
        /// </summary>
        public bool RemoveCircuit(FTCircuit dest_circ, ref FTProject out_prj)
        {
            bool flag = false;
            try
            {
                // The edit mode and _f28f_ are reset before anything else, so no drag state
                // survives, even when the method removes nothing.
                _f296_ = TabbedWindow.EditMode.NormalMode;
                _f28f_ = false;
                if (currentProject != null && currentProject.ProjectTree != null && currentProject._f201d_)
                {
                    if (currentProject.ProjectTree.Parent._f20a1_(dest_circ))
                    {
                        // Selected circuits are gathered into a separate list first, so the tree
                        // is not changed while it is being enumerated.
                        List<FTCircuit> ftCircuitList = new List<FTCircuit>();
                        foreach (FTCircuit circuit in (IEnumerable)currentProject.ProjectTree)
                        {
                            if (circuit.CircuitGraphics.state == FTComponent.ComponentGraphics.State.Selected)
                                ftCircuitList.Add(circuit);
                        }
                        if (ftCircuitList.Count > 0)
                        {
                            // The clone is taken before any removal, so out_prj holds the tree as
                            // it stood before this call.
                            out_prj = new FTProject(currentProject.ProjectTree.Clone(false));
                        }
                        foreach (FTCircuit dest_circ1 in ftCircuitList)
                        {
                            currentProject.ProjectTree._f3285_(dest_circ1);
                            flag = true;
                            // Each circuit's file is deleted after it leaves the tree. An IO
                            // exception jumps to the empty catch, which skips the remaining
                            // circuits, the _f215d_ flag, DeselectAll and the repaint.
                            if (File.Exists(dest_circ1.file_name))
                                File.Delete(dest_circ1.file_name);
                        }
                        // Sets _f215d_ on the project, as the other tree edits in this file do.
                        currentProject._f215d_ = true;
                        DeselectAll(currentProject.ProjectTree);
                        _f302_(false);
                    }
                    else
                    {
                        // When dest_circ is not accepted, nothing is removed and every circuit is
                        // made visible again.
                        foreach (FTCircuit circuit in (IEnumerable)currentProject.ProjectTree)
                            circuit.CircuitGraphics.visible = true;
                    }
                }
                _f7f0_.Invalidate();
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Searches the _f201d_ projects in tab order and selects the first circuit whose _f2006_
        /// equals connectionId. Projects before the match are deselected, and projects after it are
        /// left as they were.
        /// </summary>
        public void SelectCircuit(long connectionId)
        {
            try
            {
                FTProject[] noInsertProjects = GetNoInsertProjects();
                foreach (FTProject ftProject in noInsertProjects)
                {
                    if (ftProject != null && ftProject.ProjectTree != null)
                    {
                        // SelectedCircuits is one list shared by all projects, so each DeselectAll
                        // call empties it. The matched circuit receives the Selected state but is
                        // not added to the list.
                        DeselectAll(ftProject.ProjectTree);
                        foreach (FTCircuit circuit in (IEnumerable)ftProject.ProjectTree)
                        {
                            if (circuit._f2006_ == connectionId)
                            {
                                circuit.CircuitGraphics.state = FTComponent.ComponentGraphics.State.Selected;
                                _f302_(false);
                                _f7f0_.Invalidate();
                                return;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The right button only records its position in _f6d1_ and enters ContextMenu mode. Any
        /// other button starts in SelectRectangle mode, then tries a circuit hit test and, failing
        /// that, a node hit test, which may switch the mode to MoveCircuits or DragNode.
        /// </summary>
        private void CircuitBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (_f6c6_ != null)
                _f6c6_.HideTip();
            // MouseUp returns at once unless this flag is set, so a release without a matching
            // press in this window is ignored.
            ParentWnd._f10e8_ = true;
            _f28f_ = true;
            if ((e.Button & MouseButtons.Right) != MouseButtons.None)
            {
                _f6d1_ = e.Location;
                _f302_(false);
                _f296_ = TabbedWindow.EditMode.ContextMenu;
            }
            else
            {
                _f296_ = TabbedWindow.EditMode.SelectRectangle;
                // AutoScrollPosition is negative when the view is scrolled. For example, with the
                // view scrolled 100 px right, X is -100, and a click at e.X = 30 gives a content x
                // of 130.
                Point autoScrollPosition = _f7f0_.AutoScrollPosition;
                int x = e.X - autoScrollPosition.X;
                int y = e.Y - autoScrollPosition.Y;
                _f6d0_.X = x;
                _f6d0_.Y = y;
                // The anchor starts with zero size; MouseMove fills in its width and height.
                _f6d0_.Width = _f6d0_.Height = 0;
                if (currentProject == null)
                    return;
                // The positions are snapshotted before any move can begin, which MouseMove's delta
                // arithmetic relies on.
                ResetCircuitRectangles(currentProject.ProjectTree);
                FTCircuit objectUnderCursor = (FTCircuit)null;
                // When the root tree has _f324a_ set, no circuit hit test is done, and the click
                // falls through to the node hit test.
                if (!currentProject.ProjectTree._f324a_)
                    objectUnderCursor = GetCircutAtPos(new Point(e.X, e.Y), currentProject.ProjectTree);
                // Clicking empty space or an unselected circuit clears the old selection, unless
                // exactly Ctrl is held (Ctrl+Shift does not count). Clicking a circuit that is
                // already selected keeps the whole group selected for moving.
                if (objectUnderCursor == null || objectUnderCursor.CircuitGraphics.state != Selected)
                {
                    if (Control.ModifierKeys != Keys.Control)
                        DeselectAll(currentProject.ProjectTree);
                }
                if (objectUnderCursor != null)
                {
                    // With exactly Ctrl held, Normal becomes Selected and any other state becomes
                    // Normal. Without Ctrl, the circuit always ends up Selected.
                    objectUnderCursor.CircuitGraphics.state = objectUnderCursor.CircuitGraphics.state == Normal || Control.ModifierKeys != Keys.Control ? Selected : Normal;
                    if (objectUnderCursor.CircuitGraphics.state == Selected)
                    {
                        // A selected circuit under the cursor switches the gesture from a rubber
                        // band to moving the selection, and SelectedCircuits is kept in step with
                        // the state.
                        _f296_ = TabbedWindow.EditMode.MoveCircuits;
                        if (!SelectedCircuits.Contains(objectUnderCursor))
                            SelectedCircuits.Add(objectUnderCursor);
                    }
                    else if (SelectedCircuits.Contains(objectUnderCursor))
                        SelectedCircuits.Remove(objectUnderCursor);
                    _f28f_ = true;
                }
                else
                {
                    // _f740_ keeps the hit node for MouseUp, which moves it when the gesture ends
                    // in DragNode mode.
                    _f740_ = FindHitNode(e.Location, currentProject.ProjectTree);
                    if (_f740_ != null)
                    {
                        // The root node, and any node of a directory project, cannot be dragged.
                        // Clearing _f28f_ makes MouseUp skip its commit step.
                        if (!currentProject.project_is_directory && (_f740_ != currentProject.ProjectTree))
                        {
                            _f28f_ = true;
                            _f296_ = TabbedWindow.EditMode.DragNode;
                        }
                        else
                        {
                            _f28f_ = false;
                            _f296_ = TabbedWindow.EditMode.NormalMode;
                        }
                    }
                }
                // _f6cf_ becomes a copy of SelectedCircuits. It is the list MouseMove moves and
                // MouseUp commits.
                _f6cf_.Clear();
                _f6cf_.AddRange((IEnumerable<FTCircuit>)SelectedCircuits);
                _f7f0_.Invalidate();
                _f302_(false);
            }
        }

        /// <summary>
        /// Enters MoveCircuits with the anchor scaled by zoom; for example, offset (50, 20) at zoom
        /// 2 gives an anchor of (100, 40). _f6cf_ is not touched, so the circuits already in it are
        /// the ones moved.
        /// </summary>
        public void BeginDrag(Point offset)
        {
            _f296_ = TabbedWindow.EditMode.MoveCircuits;
            _f28f_ = true;
            _f6d0_ = new Rectangle((int)((double)offset.X * zoom), (int)((double)offset.Y * zoom), 0, 0);
        }

        /// <summary>
        /// Recomputes the rubber-band marks on every mouse move, so marks follow the band as it
        /// grows and shrinks. ResetSelection turns the marks into final states on mouse up. A node
        /// with _f324a_ set is skipped together with all of its children.
        /// </summary>
        private void SelectObjects(FTTreeNode tree, Point scroll, Rectangle draw_rect)
        {
            try
            {
                if (tree._f324a_)
                    return;
                if (tree.Circuits != null)
                {
                    foreach (FTCircuit circuit in tree.Circuits)
                    {
                        // Inside the band, Normal becomes _f6c4_ and Selected becomes _f6c5_.
                        // Outside it, those marks turn back into the original states.
                        if (draw_rect.IntersectsWith(circuit.CircuitGraphics.draw_rect))
                        {
                            if (circuit.CircuitGraphics.state == Normal)
                                circuit.CircuitGraphics.state = _f6c4_;
                            if (circuit.CircuitGraphics.state == Selected)
                                circuit.CircuitGraphics.state = _f6c5_;
                        }
                        else
                        {
                            if (circuit.CircuitGraphics.state == _f6c4_)
                                circuit.CircuitGraphics.state = Normal;
                            if (circuit.CircuitGraphics.state == _f6c5_)
                                circuit.CircuitGraphics.state = Selected;
                        }
                    }
                }
                // Recurses depth-first into the child nodes, using the same band rectangle for
                // every level.
                if (tree.Children == null)
                    return;
                foreach (FTTreeNode tree1 in tree.Children)
                    SelectObjects(tree1, scroll, draw_rect);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every move is first converted to content coordinates. DragNode mode only tracks height.
        /// Otherwise the handler updates hover text and tooltips, then handles the rubber band or
        /// the circuit move, and finally updates the owner-node highlight _f6ce_.
        /// </summary>
        private void CircuitBox_MouseMove(object sender, MouseEventArgs e)
        {
            Point autoScrollPosition = _f7f0_.AutoScrollPosition;
            int x = e.X - autoScrollPosition.X;
            int y = e.Y - autoScrollPosition.Y;
            if (currentProject == null)
                return;
            if (_f296_ == TabbedWindow.EditMode.DragNode)
            {
                // During a node drag only the vertical distance from the anchor follows the
                // cursor; X and Width stay as MouseDown left them.
                _f6d0_.Height = y - _f6d0_.Y;
                _f7f0_.Invalidate();
                _f7f0_.Update();
            }
            else
            {
                if (!currentProject.ProjectTree._f324a_)
                {
                    // The hovered circuit's name, without its extension, is passed to
                    // _f6c8_._f134c_. If Path throws on that name, the raw file_name is passed
                    // instead.
                    FTCircuit circutAtPos = GetCircutAtPos(new Point(e.X, e.Y), currentProject.ProjectTree);
                    if (circutAtPos != null)
                    {
                        try
                        {
                            if (circutAtPos.file_name != null)
                            {
                                try
                                {
                                    _f6c8_._f134c_(Path.GetFileNameWithoutExtension(circutAtPos.file_name));
                                }
                                catch
                                {
                                    _f6c8_._f134c_(circutAtPos.file_name);
                                }
                            }
                            else
                                _f6c8_._f134c_("");
                        }
                        catch
                        {
                        }
                        // Hovering a circuit clears the node-hover state, so only one kind of
                        // tooltip is tracked at a time.
                        _f739_ = (FTTreeNode)null;
                        // The tooltip is refreshed only when the hovered circuit changes and no
                        // press is in progress, so ShowTip is not called again for every move over
                        // the same circuit.
                        if ((object)_f738_ != circutAtPos && !_f28f_)
                        {
                            try
                            {
                                // Each comma, with any whitespace after it, becomes a line break:
                                // "A, B,C" becomes three lines A, B and C. A null description
                                // throws into the catch, but _f738_ is still updated afterwards.
                                string description = Regex.Replace(circutAtPos.description, ",\\s*", Environment.NewLine);
                                // The tooltip window is recreated only when it exists and has been
                                // disposed. Right-to-left layout is applied when
                                // _c1ac_.IsAnyCharacterRightToLeft finds such characters in the
                                // text.
                                if (_f6c6_ != null && _f6c6_.IsDisposed)
                                {
                                    _f6c6_.Dispose();
                                    _f6c6_ = new ToolTipWnd(this);
                                    if (_c1ac_.IsAnyCharacterRightToLeft(description))
                                        _f6c6_.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                                }
                                _f6c6_.ShowTip(description);
                            }
                            catch
                            {
                            }
                            _f738_ = circutAtPos;
                        }
                    }
                    else
                    {
                        // With no circuit under the cursor, the hover text and the circuit-hover
                        // state are cleared before the node hit test.
                        _f6c8_._f134c_("");
                        _f738_ = (FTCircuit)null;
                        FTTreeNode nodeUnderCursor = FindHitNode(new Point(e.X, e.Y), currentProject.ProjectTree);
                        if (nodeUnderCursor != null)
                        {
                            // Node tooltips follow the same rule: they are shown only when the
                            // hovered node changes, and they show the node text.
                            if ((object)_f739_ != nodeUnderCursor)
                            {
                                if (_f6c6_ != null && _f6c6_.IsDisposed)
                                {
                                    _f6c6_.Dispose();
                                    _f6c6_ = new ToolTipWnd(this);
                                }
                                _f6c6_.ShowTip(nodeUnderCursor.text);
                                _f739_ = nodeUnderCursor;
                            }
                        }
                        else
                            _f739_ = (FTTreeNode)null;
                    }
                }
                // The tip is hidden only when neither a circuit nor a node is hovered any more.
                if (_f738_ == null && _f739_ == null && _f6c6_ != null)
                    _f6c6_.HideTip();
                // _f6d0_ stays in content coordinates, and its size goes negative when dragging up
                // or left. For example, with anchor x = 130, content x = 80 and scroll X = -100:
                // Width = -50, after Offset X = 30, and after normalizing X = -20 and Width = 50.
                if (_f296_ == TabbedWindow.EditMode.SelectRectangle)
                {
                    _f6d0_.Width = x - _f6d0_.X;
                    _f6d0_.Height = y - _f6d0_.Y;
                    Rectangle draw_rect = _f6d0_;
                    // Offset converts the band back to view coordinates, in which it is compared
                    // with each circuit's draw_rect.
                    draw_rect.Offset(autoScrollPosition);
                    if (draw_rect.Width < 0)
                    {
                        draw_rect.X = draw_rect.X + draw_rect.Width;
                        draw_rect.Width = -draw_rect.Width;
                    }
                    if (draw_rect.Height < 0)
                    {
                        draw_rect.Y = draw_rect.Y + draw_rect.Height;
                        draw_rect.Height = -draw_rect.Height;
                    }
                    // Returns early, so the owner-node highlight below is not updated while a band
                    // is drawn.
                    SelectObjects(currentProject.ProjectTree, autoScrollPosition, draw_rect);
                    _f7f0_.Invalidate();
                    _f7f0_.Update();
                    return;
                }
                else if (_f296_ == TabbedWindow.EditMode.MoveCircuits && _f6cf_.Count > 0)
                {
                    // Looks up the CircuitWindow under the cursor's screen position. If that
                    // window's _f305_ returns true, this move is abandoned.
                    CircuitWindow tabbedParent = ParentWnd._f11fd_(_f7f0_.PointToScreen(e.Location));
                    if (tabbedParent != null && tabbedParent._f305_())
                        return;
                    // When the window under the cursor has a _f288_ without _f201d_, the drag
                    // leaves this window. Capture is released, clones of the selected circuits are
                    // handed over, and capture passes to the target window.
                    if (tabbedParent != null && tabbedParent._f288_ != null && !tabbedParent._f288_._f201d_)
                    {
                        SetCapture(false);
                        _f296_ = TabbedWindow.EditMode.NormalMode;
                        FTCircuit.ComponentList<FTComponent> components = CloneSelectedCircuits();
                        // ParentWnd._f10e7_ becomes true unless the current project is a
                        // directory.
                        ParentWnd._f10e7_ = !currentProject.project_is_directory;
                        // The anchor is divided by zoom to undo the scaling applied in BeginDrag.
                        // The last two arguments report whether the current project has _f201d_
                        // set and whether it is the same instance as _f6ca_.
                        tabbedParent._f306_(components, new Point((int)((double)_f6d0_.X / zoom), (int)((double)_f6d0_.Y / zoom)), 1.0, currentProject != null && currentProject._f201d_, (object)currentProject == (object)_f6ca_);
                        tabbedParent.SetCapture(true);
                        _f7f0_.Invalidate();
                        _f7f0_.Update();
                        return;
                    }
                    else
                    {
                        if (_f6cf_.Count > 0)
                        {
                            // The delta is converted to unscaled units and truncated to int per
                            // axis. For example, at zoom 2 with anchor x = 100 and cursor x = 160,
                            // num1 = 30, so draw_rect.X becomes _f2082_.X + 30.
                            double num1 = (double)(x - _f6d0_.X) / zoom;
                            double num2 = (double)(y - _f6d0_.Y) / zoom;
                            foreach (FTCircuit selectedCircuit in _f6cf_)
                            {
                                selectedCircuit.CircuitGraphics.draw_rect.X = selectedCircuit.CircuitGraphics._f2082_.X + (int)num1;
                                selectedCircuit.CircuitGraphics.draw_rect.Y = selectedCircuit.CircuitGraphics._f2082_.Y + (int)num2;
                            }
                        }
                        _f7f0_.Invalidate();
                        _f7f0_.Update();
                    }
                }
                // The owner-node highlight is repainted only when the node under the cursor
                // changes.
                FTTreeNode hideOwnerNode = FindOwnerNode(new Point(e.X, e.Y), currentProject.ProjectTree);
                if ((object)hideOwnerNode == (object)_f6ce_)
                    return;
                _f6ce_ = hideOwnerNode;
                _f7f0_.Invalidate();
            }
        }

        /// <summary>
        /// Returns project_is_directory, or true when no project is open.
        /// </summary>
        public bool ProjectIsInEditMode()
        {
            if (currentProject != null)
                return currentProject.project_is_directory;
            return true;
        }

        /// <summary>
        /// Receives a drop from another window: the components are wrapped in a single new circuit
        /// at zoom 1.0 with a square box of side _f6d3_ times dpiScale at the offset. In NoInsert
        /// projects, the first connector that has a connection gives the circuit its id and
        /// description.
        /// </summary>
        public void BeginDrag(FTCircuit.ComponentList<FTComponent> list, Point offset, double old_basic_unit)
        {
            // Replaces the moved list with this single new circuit, so MouseUp commits exactly it;
            // SelectedCircuits is left unchanged.
            _f6cf_ = new List<FTCircuit>(1);
            FTCircuit ftCircuit = new FTCircuit(ParentWnd._f808_, list);
            ftCircuit._f1dc5_ = old_basic_unit;
            ftCircuit._f212f_(1.0);
            _f6cf_.Add(ftCircuit);
            _f296_ = TabbedWindow.EditMode.MoveCircuits;
            _f28f_ = true;
            _f6d0_ = new Rectangle((int)((double)offset.X * zoom), (int)((double)offset.Y * zoom), 0, 0);
            Point autoScrollPosition = _f7f0_.AutoScrollPosition;
            int x = autoScrollPosition.X;
            int y = autoScrollPosition.Y;
            // The box is placed at the anchor shifted by the scroll position. For example, with
            // _f6d3_ = 64 and dpiScale = 1.5, each side is 96 px. Setting _f2082_ and draw_rect to
            // the same box lets MouseMove's delta start from here.
            Rectangle rectangle = new Rectangle(_f6d0_.X + x, _f6d0_.Y + y, (int)((double)_f6d3_ * dpiScale), (int)((double)_f6d3_ * dpiScale));
            ftCircuit.CircuitGraphics._f2082_ = ftCircuit.CircuitGraphics.draw_rect = rectangle;
            // Only projects with _f201d_ set take the connector id and description, and they also
            // make every circuit visible again.
            if (currentProject != null && currentProject.ProjectTree != null && currentProject._f201d_)
            {
                foreach (FTComponent ftComponent in ftCircuit.Components)
                {
                    FTConnector ftConnector1 = (FTConnector)null;
                    FTConnector ftConnector2 = ftComponent._f2ae5_();
                    ftConnector1 = ftConnector2;
                    // The first component whose _f2ae5_ connector has a non-null _f2b00_ wins; the
                    // break stops the scan there.
                    if (ftConnector2 != null && ftConnector1._f2b00_ != null)
                    {
                        ftCircuit._f2006_ = ftConnector1.ID;
                        ftCircuit.description = ftConnector1._f2b00_._f8e1_;
                        break;
                    }
                }
                foreach (FTCircuit circuit in (IEnumerable)currentProject.ProjectTree)
                    circuit.CircuitGraphics.visible = true;
            }
        }

        /// <summary>
        /// Builds clones of every selected circuit's components, repositioned for a hand-off to
        /// another window. On an exception, the clones of earlier circuits are still returned,
        /// while those of the failing circuit are dropped.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> CloneSelectedCircuits()
        {
            FTCircuit.ComponentList<FTComponent> componentList = new FTCircuit.ComponentList<FTComponent>();
            FTComponent.ComponentGraphics.GraphicsLayer._c12f_ selectionFlags = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
            Point autoScrollPosition = _f7f0_.AutoScrollPosition;
            int x1 = autoScrollPosition.X;
            int y = autoScrollPosition.Y;
            try
            {
                foreach (FTCircuit circuit in SelectedCircuits)
                {
                    RectangleD realExtent = circuit.GetRealExtent(selectionFlags);
                    if (circuit.Components != null)
                    {
                        // Only top-level clones (OwnerObject null) are marked Selected and moved;
                        // owned parts keep their cloned origin.
                        FTCircuit.ComponentList<FTComponent> cloneList = circuit.Clone(true, true, true);
                        foreach (FTComponent ftComponent in cloneList)
                        {
                            if (ftComponent.OwnerObject == null)
                            {
                                ftComponent.GraphProps.state = Selected;
                                // Centres the drawing in the circuit's box at its snapshot
                                // position and removes the scroll offset. For example, with extent
                                // X = 10 and Width = 40, _f2082_.X = 200, box width 64 (halved
                                // with integer division to 32) and scroll X = -100, the origin
                                // grows by 302.
                                ftComponent.GraphProps.origin = new PointD(ftComponent.GraphProps.origin.X - realExtent.X + (double)circuit.CircuitGraphics._f2082_.X + (double)(circuit.CircuitGraphics.draw_rect.Width / 2) - realExtent.Width / 2.0 - x1, ftComponent.GraphProps.origin.Y - realExtent.Y + (double)circuit.CircuitGraphics._f2082_.Y + (double)(circuit.CircuitGraphics.draw_rect.Height / 2) - realExtent.Height / 2.0 - y);
                            }
                            ftComponent.GraphProps.UndoOrigin = ftComponent.GraphProps.origin;
                            ftComponent.GraphProps.UndoExtent = ftComponent.GraphProps.extent;
                            FTConnector ftConnector1 = (FTConnector)null;
                            // Only circuits with a positive _f2006_ write that id into their
                            // connector.
                            if (circuit._f2006_ > 0L)
                            {
                                FTConnector ftConnector2 = ftComponent._f2ae5_();
                                ftConnector1 = ftConnector2;
                                if (ftConnector2 != null && ftConnector1._f2b00_ != null)
                                    ftConnector1.ID = circuit._f2006_;
                            }
                            // Each layer's current reference position is saved as its pre-move
                            // value.
                            foreach (FTComponent.ComponentGraphics.GraphicsLayer component in ftComponent.GraphProps.Layers)
                            {
                                component._f286e_ = component.reference_x;
                                component.reference_y_before_move = component.reference_y;
                            }
                        }
                        componentList.AddRange((IEnumerable<FTComponent>)cloneList);
                    }
                }
            }
            catch
            {
            }
            return componentList;
        }

        /// <summary>
        /// Turns the band marks into final states: _f6c4_ becomes Selected and is added to
        /// SelectedCircuits, and _f6c5_ becomes Normal and is removed from it.
        /// </summary>
        private void ResetSelection(FTTreeNode tree)
        {
            if (tree == null)
                return;
            bool flag = false;
            foreach (FTCircuit circuit in (IEnumerable)tree)
            {
                if (circuit.CircuitGraphics.state == _f6c4_)
                {
                    if (circuit.CircuitGraphics.state != Selected)
                    {
                        circuit.CircuitGraphics.state = Selected;
                        if (!SelectedCircuits.Contains(circuit))
                            SelectedCircuits.Add(circuit);
                        flag = true;
                    }
                }
                else if (circuit.CircuitGraphics.state == _f6c5_ && circuit.CircuitGraphics.state != Normal)
                {
                    circuit.CircuitGraphics.state = Normal;
                    if (SelectedCircuits.Contains(circuit))
                        SelectedCircuits.Remove(circuit);
                    flag = true;
                }
            }
            // _f302_ is called only when at least one state changed.
            if (!flag)
                return;
            _f302_(false);
        }

        /// <summary>
        /// Ends a gesture that started with a press in this window. ContextMenu mode only resets.
        /// Otherwise, when _f28f_ is set, a node drop is applied first. Then the moved circuits are
        /// committed if _f6cf_ is non-empty and the mode is not SelectRectangle; if not,
        /// ResetSelection commits the band marks.
        /// </summary>
        private void CircuitBox_MouseUp(object sender, MouseEventArgs e)
        {
            // The flag is cleared at once, so a second release cannot repeat the commit.
            if (!ParentWnd._f10e8_)
                return;
            ParentWnd._f10e8_ = false;
            if (_f296_ == TabbedWindow.EditMode.ContextMenu)
            {
                _f296_ = TabbedWindow.EditMode.NormalMode;
            }
            else
            {
                // Focus is taken before any commit work runs.
                if (!Focused)
                    Focus();
                if (_f28f_)
                {
                    try
                    {
                        // A node drop is handled first and then resets the mode to NormalMode, so
                        // the circuit commit below can still run in the same release.
                        if (_f296_ == TabbedWindow.EditMode.DragNode)
                        {
                            if (_f740_ != null)
                            {
                                FTTreeNode hideDestNode = FindHitNode(e.Location, currentProject.ProjectTree);
                                // Dropping onto another node makes the dragged node its sibling,
                                // placed just before it; dropping onto the root does nothing.
                                if (hideDestNode != null && hideDestNode != _f740_)
                                {
                                    if (hideDestNode != currentProject.ProjectTree)
                                    {
                                        // The node is removed before IndexOf is called. For
                                        // example, siblings [A, drag, B] dropped on B become [A,
                                        // B], IndexOf(B) is 1, and the insert gives [A, drag, B].
                                        _f740_.Parent.Children.Remove(_f740_);
                                        FTTreeNode parent = hideDestNode.Parent;
                                        parent.Children.Insert(parent.Children.IndexOf(hideDestNode), _f740_);
                                        _f740_.Parent = parent;
                                        currentProject._f215d_ = true;
                                    }
                                }
                                else
                                {
                                    // Dropping onto a node's owner area appends the dragged node
                                    // as its last child, unless the target is the node itself or
                                    // its current parent.
                                    hideDestNode = FindOwnerNode(e.Location, currentProject.ProjectTree);
                                    if (hideDestNode != null && hideDestNode != _f740_ && hideDestNode != _f740_.Parent)
                                    {
                                        _f740_.Parent.Children.Remove(_f740_);
                                        if (hideDestNode.Children == null)
                                            hideDestNode.Children = new List<FTTreeNode>(1);
                                        hideDestNode.Children.Add(_f740_);
                                        // When _f3283_ returns true, the target is lifted out of
                                        // its own parent into the dragged node's old parent, which
                                        // _f740_.Parent still names at this point. Only then is
                                        // the dragged node hung under the target.
                                        if (hideDestNode._f3283_(_f740_))
                                        {
                                            _f740_.Parent.Children.Add(hideDestNode);
                                            hideDestNode.Parent.Children.Remove(hideDestNode);
                                            hideDestNode.Parent = _f740_.Parent;
                                        }
                                        _f740_.Parent = hideDestNode;
                                        hideDestNode._f324a_ = false;
                                        currentProject._f215d_ = true;
                                    }
                                }
                            }
                            _f740_ = (FTTreeNode)null;
                            _f296_ = TabbedWindow.EditMode.NormalMode;
                        }
                        // Circuit commits apply only to non-directory projects. For directory
                        // projects, the moved list is discarded and the pending _f10e6_ hand-off
                        // is cleared instead.
                        if (_f6cf_ != null && _f6cf_.Count > 0 && _f296_ != TabbedWindow.EditMode.SelectRectangle)
                        {
                            if (currentProject != null && !currentProject.project_is_directory)
                            {
                                // With _f10e6_ and its _f288_ set, only the first entry of _f6cf_
                                // is inserted, as a new circuit. It then becomes the only
                                // selection, and the drop position chooses its node.
                                if (ParentWnd._f10e6_ != null && ParentWnd._f10e6_._f288_ != null)
                                {
                                    FTCircuit circuit1 = _f6cf_[0];
                                    _f6cf_.Clear();
                                    SelectedCircuits.Clear();
                                    ParentWnd._f10e6_._f288_._f21c1_();
                                    // A drop onto an existing circuit puts the new one just before
                                    // it in that circuit's node. Otherwise it is appended to the
                                    // node under the cursor, else the owner node, else the root.
                                    FTCircuit circutAtPos = GetCircutAtPos(e.Location, currentProject.ProjectTree);
                                    if (circutAtPos != null)
                                    {
                                        FTTreeNode treeFromCircuits = currentProject.ProjectTree._f3255_(circutAtPos);
                                        if (treeFromCircuits != null)
                                        {
                                            treeFromCircuits._f324a_ = false;
                                            List<FTCircuit> circuits = treeFromCircuits.Circuits;
                                            if (circuits != null)
                                            {
                                                currentProject._f215d_ = true;
                                                treeFromCircuits.Circuits = new List<FTCircuit>();
                                                // The list is rebuilt in its original order with the
                                                // new circuit added ahead of the hit one: [A, B, C]
                                                // dropped on B gives [A, new, B, C].
                                                foreach (FTCircuit circuit2 in circuits)
                                                {
                                                    if (circuit2 == circutAtPos)
                                                        treeFromCircuits.AddComponent(circuit1);
                                                    treeFromCircuits.AddComponent(circuit2);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        currentProject._f215d_ = true;
                                        FTTreeNode parentNode = FindHitNode(e.Location, currentProject.ProjectTree) ?? FindOwnerNode(e.Location, currentProject.ProjectTree) ?? currentProject.ProjectTree;
                                        parentNode.AddComponent(circuit1);
                                        parentNode._f324a_ = false;
                                    }
                                    DeselectAll(currentProject.ProjectTree);
                                    circuit1.CircuitGraphics.state = FTComponent.ComponentGraphics.State.Selected;
                                    SelectedCircuits.Add(circuit1);
                                    ParentWnd._f10e6_.InvalidateAllViews(true);
                                    // The hand-off is cleared after the views are refreshed, so
                                    // this branch runs only once for each hand-off.
                                    ParentWnd._f10e6_ = null;
                                    _f6d0_.Width = _f6d0_.Height = 0;
                                    _f7f0_.Invalidate();
                                    Update();
                                    // In _f201d_ projects, the description comes from the circuit
                                    // itself when _f2006_ is positive. Otherwise it comes from the
                                    // designation of the only top-level component (_f261a_ and
                                    // GroupParent null), and a second such component with a
                                    // designation already held resets it to empty.
                                    string circuitTagDescription = "";
                                    if (currentProject._f201d_)
                                    {
                                        if (circuit1._f2006_ > 0L)
                                            circuitTagDescription = circuit1.description;
                                        else
                                        {
                                            foreach (FTComponent component in circuit1.Components)
                                            {
                                                if (component._f261a_ == null && component.GroupParent == null)
                                                {
                                                    if (circuitTagDescription.Length > 0)
                                                    {
                                                        circuitTagDescription = circuit1.description = "";
                                                        break;
                                                    }
                                                    circuitTagDescription = circuit1.description = component.designation;
                                                }
                                            }
                                        }
                                    }
                                    string symbolName = "";
                                    // When no description was found, large components (both
                                    // extents over 20) of ObjectType.Component with _f261a_ null
                                    // supply DKI.description and sym_name. A second candidate with
                                    // a non-empty description, found while one is already held,
                                    // clears both.
                                    if (circuitTagDescription.Length < 1)
                                    {
                                        foreach (FTComponent component in circuit1.Components)
                                        {
                                            if (component._f261a_ == null && component.objectType == FTObject.ObjectType.Component && (component.GraphProps.extent.Width > 20.0 && component.GraphProps.extent.Height > 20.0))
                                            {
                                                if (!string.IsNullOrEmpty(component.DKI.description) && circuitTagDescription.Length > 0)
                                                {
                                                    symbolName = circuitTagDescription = "";
                                                    break;
                                                }
                                                circuitTagDescription = component.DKI.description;
                                                symbolName = component.DKI.sym_name;
                                            }
                                        }
                                        // In _f201d_ projects the dialog hides _f1043_ and
                                        // _f1044_; otherwise _f1043_ is prefilled with the symbol
                                        // name.
                                        LibraryCircuitDialog descriptionDialog = new LibraryCircuitDialog();
                                        descriptionDialog.DescriptionTextBox.Text = circuitTagDescription;
                                        if (currentProject._f201d_)
                                            descriptionDialog._f1043_.Visible = descriptionDialog._f1044_.Visible = false;
                                        else
                                            descriptionDialog._f1043_.Text = symbolName;
                                        // The same dialog instance is reopened after a declined
                                        // overwrite, so the user's input is kept. Cancel ends the
                                        // loop, and non-empty text in DescriptionTextBox replaces
                                        // the description.
                                        while (descriptionDialog.ShowDialog() == DialogResult.OK)
                                        {
                                            if (descriptionDialog.DescriptionTextBox.Text != null && descriptionDialog.DescriptionTextBox.Text.Length > 0)
                                                circuit1.description = descriptionDialog.DescriptionTextBox.Text;
                                            if (currentProject._f201d_)
                                                break;
                                            // A name that the tree's _f20a1_ already accepts needs
                                            // confirmation. No reopens the dialog, and Yes removes
                                            // the existing entry, found through _f3280_, before
                                            // the name is reused.
                                            if (!string.IsNullOrEmpty(descriptionDialog._f1043_.Text) && currentProject.ProjectTree._f20a1_(descriptionDialog._f1043_.Text))
                                            {
                                                if (MessageBox.Show(SharedResources.TransProg("~QuestionDataBaseOverrideSymbolName").Replace("#SymbolName#", descriptionDialog._f1043_.Text), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                                    continue;
                                                currentProject._f3285_(currentProject.ProjectTree._f3280_(descriptionDialog._f1043_.Text));
                                            }
                                            // The entered text becomes file_name even when it is
                                            // empty.
                                            circuit1.file_name = descriptionDialog._f1043_.Text;
                                            ApplySymbolName(circuit1);
                                            break;
                                        }
                                    }
                                    // For _f201d_ projects, the owning project is located, and
                                    // every circuit without a file name gets a unique "unplaced"
                                    // name in that project's folder. The project is then saved.
                                    if (currentProject._f201d_)
                                    {
                                        FTProject selectedProject = FindProjectForTree(currentProject.ProjectTree);
                                        if (selectedProject != null)
                                        {
                                            selectedProject._f215d_ = true;
                                            foreach (FTCircuit circuit2 in (IEnumerable)currentProject.ProjectTree)
                                            {
                                                if (circuit2.file_name == null || circuit2.file_name.Length < 1)
                                                {
                                                    circuit2.file_name = GetUniqueFileName("unplaced", Path.GetDirectoryName(selectedProject.file_name));
                                                    circuit2.SetChangedFlag();
                                                }
                                            }
                                            ParentWnd.SaveProject(selectedProject);
                                            ParentWnd._f143f_(true);
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a hand-off, the selected circuits move within this
                                    // tree. A drop onto a circuit puts them ahead of it; for
                                    // example, moving C onto A in [A, B, C] gives [C, A, B].
                                    FTCircuit circutAtPos = GetCircutAtPos2(e.Location, currentProject.ProjectTree);
                                    if (circutAtPos != null)
                                    {
                                        foreach (FTCircuit circuit1 in SelectedCircuits)
                                            currentProject._f3285_(circuit1);
                                        FTTreeNode treeFromCircuits = currentProject.ProjectTree._f3255_(circutAtPos);
                                        if (treeFromCircuits != null)
                                        {
                                            currentProject._f215d_ = true;
                                            treeFromCircuits._f324a_ = false;
                                            // circuits is read after _f3285_ has taken the
                                            // selected ones out, so they are not listed twice.
                                            List<FTCircuit> circuits = treeFromCircuits.Circuits;
                                            if (circuits != null)
                                            {
                                                treeFromCircuits.Circuits = new List<FTCircuit>();
                                                foreach (FTCircuit circuit1 in circuits)
                                                {
                                                    if (circuit1 == circutAtPos)
                                                    {
                                                        if (treeFromCircuits.Circuits == null)
                                                            treeFromCircuits.Circuits = new List<FTCircuit>(SelectedCircuits.Count);
                                                        treeFromCircuits.Circuits.AddRange((IEnumerable<FTCircuit>)SelectedCircuits);
                                                    }
                                                    treeFromCircuits.AddComponent(circuit1);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // If GetRightCircuitAtPos does find a circuit, nothing is
                                        // regrouped, and the positions set during MouseMove stay
                                        // as they are.
                                        circutAtPos = GetRightCircuitAtPos(e.Location, currentProject.ProjectTree);
                                        if (circutAtPos == null)
                                        {
                                            currentProject._f215d_ = true;
                                            foreach (FTCircuit circuit in SelectedCircuits)
                                                currentProject._f3285_(circuit);
                                            // Appends the selection to the owner node under the
                                            // cursor, falling back to the root.
                                            FTTreeNode ownerNode = FindOwnerNode(e.Location, currentProject.ProjectTree) ?? currentProject.ProjectTree;
                                            if (ownerNode != null)
                                            {
                                                ownerNode._f324a_ = false;
                                                if (ownerNode.Circuits == null)
                                                    ownerNode.Circuits = new List<FTCircuit>(SelectedCircuits.Count);
                                                ownerNode.Circuits.AddRange((IEnumerable<FTCircuit>)SelectedCircuits);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _f6cf_.Clear();
                                if (ParentWnd._f10e6_ != null)
                                {
                                    ParentWnd._f10e6_._f288_._f21c1_();
                                    ParentWnd._f10e6_.InvalidateAllViews(true);
                                    ParentWnd._f10e6_ = null;
                                }
                            }
                        }
                        else
                            ResetSelection(currentProject.ProjectTree);
                    }
                    catch
                    {
                    }
                    // _f28f_ is cleared even when the commit threw, because the catch swallows the
                    // exception.
                    _f28f_ = false;
                }
                // Runs after every release that got past the early return: the band size and the
                // mode are reset, and the view is repainted.
                _f6d0_.Width = _f6d0_.Height = 0;
                _f296_ = TabbedWindow.EditMode.NormalMode;
                _f7f0_.Invalidate();
                ParentWnd._f1270_();
                _f302_(false);
            }
        }
    }
}
