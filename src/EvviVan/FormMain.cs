/*
 * Recomputes the enabled, checked, caption and shortcut state of the main window's menus and
 * toolbar buttons after something changes. The inputs are the active MDI child, the circuit's
 * read-only flag, assembly kind and access bits, the clipboard, installed printers, the preferred
 * project and the shared settings. A series of independent blocks each read this state and write
 * one group of controls, while also filling local flags. The flags are handed to the active
 * drawing window through SetMenuCommands, and every window in drawingsPrint then runs its own
 * connector check. An exception ends the refresh silently, so any controls not yet reached keep
 * their earlier state.
 */
using GalriVia;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvviVan
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Method to check the current state of menu commands
        /// </summary>
		public void CheckCurrentMenuCommands()
        {
            // Nothing is refreshed while EnableUI is false; the menus keep whatever state they had
            // before.
            if (!EnableUI) return;
            // Every failure below is swallowed by the matching catch at the end. A throw partway
            // through leaves the menus it had not yet reached in whatever state the previous
            // refresh gave them.
            try
            {
                // Any tooltip still showing over the menu strip is hidden first, so it does not
                // hang over items whose state is about to change.
                toolTip1.Hide(menuStrip1);

                // All of these flags start false and are set only inside the branches that apply.
                // Any flag not reached, for example because no drawing is active, goes to
                // SetMenuCommands as false.
                bool EditableObjectSelected = false;
                bool EditableConnectorOrSymbolSelected = false;
                bool PastingIsPossible = false;
                bool GroupingIsPossible = false;
                bool GroupingLineObjectIsPossible = false;
                bool UngroupingIsPossible = false;
                bool MirroringIsPossible = false;
                bool RotatingIsPossible = false;
                bool AligningIsPossible = false;
                bool ShowProperties = false;
                bool StaticPartsListIsSelected = false;
                bool SingleConnectorSelected = false;
                bool ComponentDescriptionAvailable = false;
                bool MasterModuleDataAvailable = false;
                bool GroupingSymbolIsPossible = false;
                bool UngroupingSymbolIsPossible = false;
                bool CircuitIsEditable = false;
                // True only when the active child is a FormDrawing that has a circuit and that
                // circuit's access value is anything other than WBT_NONE. It later disables the
                // grid, ruler, page and project commands and the drawing-mode check marks.
                bool WireBrokenDiagramIsActive = (ActiveMdiChild as FormDrawing) != null && ((ActiveMdiChild as FormDrawing)._Circuit != null)
                    && (!(((ActiveMdiChild as FormDrawing)._Circuit._CircuitRestrictions.Access ==
                    FTCircuitAccess.WBT_NONE)));

                // The preferred project is read once here and used as CurrentProject for the
                // print, export and project sections below.
                FTProject CurrentProject = PreferredProject;

                // Without shared settings the method stops here, after only the tooltip was
                // hidden; the settings are read unguarded further down.
                if (SharedSettings == null) return;
                // The trial-definition item is only touched when a trial directory is set and the
                // item is available; it is checked unless the active language equals the literal
                // "XX".
                if (!String.IsNullOrEmpty(strFluidGateTrialDir) && FluidGateTrialDefinition.Available)
                    FluidGateTrialDefinition.Checked = SharedResources.ActiveLanguage != "XX";

                // The expert-mode check mark mirrors the shared setting regardless of which window
                // is active.
                MenuItemExpertMode.Checked = SharedSettings.ExpertMode;

                // True when no drawing with a circuit is active, or when the active circuit's
                // assembly is None. With no drawing open this flag is therefore true, which
                // matters for the library commands further down.
                bool CircuitIsActive = !((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null) || (ActiveMdiChild as FormDrawing)._Circuit._Assembly == FTCircuit.Assembly.None;
                // Also true when no drawing with a circuit exists. Otherwise the circuit must not
                // be ReadOnly and the WBT_NOEDIT bit must be clear in its access flags. Example:
                // access with only WBT_NOSAVE set still counts as editable.
                CircuitIsEditable = !((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                || (!(ActiveMdiChild as FormDrawing)._Circuit.ReadOnly && ((ActiveMdiChild as FormDrawing)._Circuit._CircuitRestrictions.Access & FTCircuitAccess.WBT_NOEDIT) == 0);
                // The file commands have their own try, so a failure reading the printer list only
                // skips this group instead of ending the whole refresh.
                try
                {
                    // Checked once per refresh and reused for print, preview and page setup.
                    bool PrinterInstalled = PrinterSettings.InstalledPrinters.Count > 0;
                    // The file group is branched on whether the active child is a drawing that
                    // holds a circuit; other children, such as the library window, fall into the
                    // else branch.
                    if (ActiveMdiChild != null && (ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                    {
                        // Save and Save As need all three: an editable circuit, an active circuit
                        // and a clear WBT_NOSAVE bit. Example: a circuit with NOEDIT clear but
                        // NOSAVE set can still be edited, yet both save commands stay disabled.
                        ToolStripButtonSave.Enabled = MenuItemSaveFile.Enabled = (CircuitIsEditable && CircuitIsActive && (((ActiveMdiChild as FormDrawing)._Circuit._CircuitRestrictions.Access & FTCircuitAccess.WBT_NOSAVE) == 0));
                        MenuItemSaveFileAs.Enabled = CircuitIsEditable && CircuitIsActive && (((ActiveMdiChild as FormDrawing)._Circuit._CircuitRestrictions.Access & FTCircuitAccess.WBT_NOSAVE) == 0);
                        // Close only depends on a drawing with a circuit being active.
                        MenuItemCloseFile.Enabled = true;
                        // Printing needs a printer and something to print, either components in
                        // the active circuit or at least one circuit in the preferred project. An
                        // empty active circuit can therefore still print when the project has
                        // drawings.
                        MenuItemPrintFile.Enabled = ToolStripButtonPrint.Enabled = PrinterInstalled && ((ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0 ||
                                (CurrentProject != null && CurrentProject._Drawings != null && CurrentProject._Drawings.AllCircuits.Count > 0));
                        // Export uses the same content test as printing but does not need a
                        // printer.
                        MenuItemExportCircuit.Enabled = ((ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0 ||
                                (CurrentProject != null && CurrentProject._Drawings != null && CurrentProject._Drawings.AllCircuits.Count > 0));
                        // Unlike printing, the preview looks only at the active circuit, so an
                        // empty circuit disables it even when the project has drawings.
                        MenuItemPagePreview.Enabled = ((ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0) && PrinterInstalled;
                        // Page setup only needs an installed printer.
                        MenuItemPageSetup.Enabled = PrinterInstalled;
                    }
                    else
                    {
                        // Without an active circuit there is nothing to save or close.
                        ToolStripButtonSave.Enabled = MenuItemSaveFile.Enabled = false;
                        MenuItemSaveFileAs.Enabled = false;
                        MenuItemCloseFile.Enabled = false;
                        // Project-wide printing and export still work without an active drawing,
                        // as long as the preferred project contains at least one circuit and, for
                        // printing, a printer exists.
                        MenuItemPrintFile.Enabled = ToolStripButtonPrint.Enabled = PrinterInstalled && (CurrentProject != null && CurrentProject._Drawings != null && CurrentProject._Drawings.AllCircuits.Count > 0);
                        MenuItemExportCircuit.Enabled = (CurrentProject != null && CurrentProject._Drawings != null && CurrentProject._Drawings.AllCircuits.Count > 0);
                        // Preview and page setup are tied to an active circuit and are switched
                        // off here.
                        MenuItemPagePreview.Enabled = MenuItemPageSetup.Enabled = false;
                    }
                }
                catch { }

                /// check Undo commands in edit menu
                ToolStripSplitButtonUndo.DropDownItems.Clear();
                // Both drop-down lists are emptied before being rebuilt, so entries from the
                // previously active window never survive. When the condition below fails they stay
                // empty.
                ToolStripSplitButtonRedo.DropDownItems.Clear();
                // Undo and redo are offered only for a drawing whose circuit is both active and
                // editable; any other case disables both in the else branch.
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && CircuitIsActive && CircuitIsEditable)
                {
                    // Undo
                    string undoCaption;
                    // The undo caption is the stack entry just below the current pointer. A null
                    // or empty caption means there is nothing to undo and disables the undo
                    // commands.
                    undoCaption = (ActiveMdiChild as FormDrawing)._Circuit.GetUndoStackAction((ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr - 1);
                    if (undoCaption != null && undoCaption.Length > 0)
                    {
                        // The caption is built from the translated menu text plus the translated
                        // action name, for example the generic undo label followed by the name of
                        // the last action.
                        MenuItemUndo.Text = SharedResources.TransProg("~MenuItemUndo") + ": " + SharedResources.TransProg(undoCaption);

                        // fill drop down list
                        int actions = 0;
                        // Walks backwards from the newest undoable entry toward index 0, so the
                        // first drop-down item is the step that would be undone next.
                        for (int k = (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr - 1; k >= 0; k--)
                        {
                            // Each item's Name holds its stack index k as text, and all items
                            // share one click handler.
                            ToolStripMenuItem mi = new ToolStripMenuItem();
                            mi.Name = k.ToString();
                            mi.Text = SharedResources.TransProg((ActiveMdiChild as FormDrawing)._Circuit.GetUndoStackAction(k));
                            mi.Click += FormMain_UndoTextBoxEditingCommand;
                            ToolStripSplitButtonUndo.DropDownItems.Add(mi);
                            // The list is capped at 25 entries. Example: with the pointer at 30,
                            // items are added for indices 29 down to 5, and the cap is reached at
                            // index 5.
                            if (++actions >= 25)
                            {
                                try
                                {
                                    // A summary entry is added only if older actions remain. In
                                    // the example above, 25 < 30, so a separator follows, then an
                                    // item named "0" whose text is "30" plus the translated count
                                    // label.
                                    if (actions < (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr)
                                    {
                                        ToolStripSeparator s = new ToolStripSeparator();
                                        ToolStripSplitButtonUndo.DropDownItems.Add(s);
                                        mi = new ToolStripMenuItem();
                                        // Named "0", the oldest stack index, so it uses the same
                                        // index form as the ordinary entries but points at the far
                                        // end of the stack.
                                        mi.Name = "0";
                                        mi.Text = (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr + " " + SharedResources.TransProg("~MenuItemUndoRedoNActions");
                                        mi.Click += FormMain_UndoTextBoxEditingCommand;
                                        ToolStripSplitButtonUndo.DropDownItems.Add(mi);
                                    }
                                    // The loop ends once the cap is reached, whether or not a
                                    // summary was added; the catch below also only ends the loop.
                                    break;
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                        // Undo is enabled only when the topmost caption was non-empty; the
                        // drop-down entries themselves are not checked for empty text.
                        ToolStripSplitButtonUndo.Enabled = MenuItemUndo.Enabled = true;
                    }
                    else ToolStripSplitButtonUndo.Enabled = MenuItemUndo.Enabled = false;

                    // Redo
                    string redoCaption;
                    // The redo caption is the entry at the current pointer itself, that is, the
                    // action most recently undone.
                    redoCaption = (ActiveMdiChild as FormDrawing)._Circuit.GetUndoStackAction((ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr);
                    if (redoCaption != null && redoCaption.Length > 0)
                    {
                        MenuItemRedo.Text = SharedResources.TransProg("~MenuItemRedo") + ": " + SharedResources.TransProg(redoCaption);

                        // fill drop down list
                        int actions = 0;
                        // Walks forward from the pointer up to, but excluding, LastUndoStackPtr,
                        // so the first item is the step that would be redone next.
                        for (int k = (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr;
                                k < (ActiveMdiChild as FormDrawing)._Circuit.LastUndoStackPtr; k++)
                        {
                            ToolStripMenuItem mi = new ToolStripMenuItem();
                            mi.Name = k.ToString();
                            mi.Text = SharedResources.TransProg((ActiveMdiChild as FormDrawing)._Circuit.GetUndoStackAction(k));
                            mi.Click += FormMain_RedoTextBoxEditingCommand;
                            ToolStripSplitButtonRedo.DropDownItems.Add(mi);
                            // Same cap of 25 as for undo. Example: pointer 3 and last pointer 40
                            // give items for indices 3 to 27, and the cap is reached at index 27.
                            if (++actions >= 25)
                            {
                                try
                                {
                                    // In that example 25 < 40 − 3 = 37, so a separator and a
                                    // summary item are added. The summary is named "39", the last
                                    // redoable index, and its text starts with "37".
                                    if (actions < (ActiveMdiChild as FormDrawing)._Circuit.LastUndoStackPtr - (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr)
                                    {
                                        ToolStripSeparator s = new ToolStripSeparator();
                                        ToolStripSplitButtonRedo.DropDownItems.Add(s);
                                        mi = new ToolStripMenuItem();
                                        mi.Name = ((ActiveMdiChild as FormDrawing)._Circuit.LastUndoStackPtr - 1).ToString();
                                        mi.Text = ((ActiveMdiChild as FormDrawing)._Circuit.LastUndoStackPtr - (ActiveMdiChild as FormDrawing)._Circuit.CurrentUndoStackPtr).ToString()
                                            + " " + SharedResources.TransProg("~MenuItemUndoRedoNActions");
                                        mi.Click += FormMain_RedoTextBoxEditingCommand;
                                        ToolStripSplitButtonRedo.DropDownItems.Add(mi);
                                    }
                                    break;
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                        // Redo follows the same rule as undo: enabled only when the caption at the
                        // pointer is non-empty.
                        ToolStripSplitButtonRedo.Enabled = MenuItemRedo.Enabled = true;
                    }
                    else ToolStripSplitButtonRedo.Enabled = MenuItemRedo.Enabled = false;
                }
                else
                {
                    ToolStripSplitButtonUndo.Enabled = MenuItemUndo.Enabled = false;
                    ToolStripSplitButtonRedo.Enabled = MenuItemRedo.Enabled = false;
                }

                // The edit commands depend on the kind of active child: a drawing with a circuit,
                // the component library window, or anything else.
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    // do the following if a circuit diagram window is active
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // In circuit-diagram view F12 is moved to the parts-list item, and in the
                        // other branch back to the circuit-diagram item, so the same key always
                        // switches to the other view.
                        if ((ActiveMdiChild as FormDrawing).FormView == FormDrawing.FormViewType.CircuitDiagram)
                        {
                            MenuItemViewCircuitDiagram.ShortcutKeys = Keys.None;
                            MenuItemViewPartsList.ShortcutKeys = Keys.F12;

                            // check clipboard and enable the cut and copy commands
                            if ((ActiveMdiChild as FormDrawing)._Circuit.SelectedCircuitComponents().Count > 0)
                            {
                                // Selected components enable cut, copy and delete and set the
                                // flags that later reach SetMenuCommands, including
                                // StaticPartsListIsSelected, which is set for any selected
                                // component.
                                EditableConnectorOrSymbolSelected = EditableObjectSelected = true;    // a component is already selected
                                MenuItemCut.Enabled = ToolStripButtonCut.Enabled = true;
                                ToolStripButtonCopy.Enabled = MenuItemCopy.Enabled = true;
                                MenuItemDelete.Enabled = true;
                                StaticPartsListIsSelected = true;
                            }
                            else
                            {
                                // Without selected components, cut and copy are always off, while
                                // delete can remain available for other selections, as tested
                                // below.
                                MenuItemCut.Enabled = (ToolStripButtonCut.Enabled = false);
                                MenuItemCopy.Enabled = (ToolStripButtonCopy.Enabled = false);
                                // allow the deleting if the selection is a kind of a terminal row or something
                                if ((ActiveMdiChild as FormDrawing)._Circuit.SomethingElseSelected(true) || (ActiveMdiChild as FormDrawing)._Circuit.TerminalIsSelected(true))
                                    MenuItemDelete.Enabled = EditableObjectSelected = true;
                                else MenuItemDelete.Enabled = false;
                            }

                            // check paste command
                            FluidClipBoard cbd = new FluidClipBoard(null);
                            // A new clipboard wrapper is created on every refresh. Paste is
                            // enabled if the clipboard holds circuit components, a terminal canvas
                            // or a circuit image, and the same result is stored in
                            // PastingIsPossible.
                            MenuItemPaste.Enabled = ToolStripButtonPaste.Enabled = PastingIsPossible = ((cbd.ContainsCircuitComponents() || ContainsTerminalCanvas() ||
                                    ContainsCircuitImage()) ? true : false);
                        }
                        else
                        {
                            // Any view other than the circuit diagram, such as the parts list,
                            // gets the opposite F12 assignment and no edit commands.
                            MenuItemViewPartsList.ShortcutKeys = Keys.None;
                            MenuItemViewCircuitDiagram.ShortcutKeys = Keys.F12;

                            // The selection flags are reset explicitly here, so SetMenuCommands
                            // sees no editable selection outside the diagram view.
                            EditableConnectorOrSymbolSelected = EditableObjectSelected = false;

                            MenuItemCut.Enabled = ToolStripButtonCut.Enabled = MenuItemCopy.Enabled = ToolStripButtonCopy.Enabled = false;
                            MenuItemDelete.Enabled = false;
                            ToolStripButtonPaste.Enabled = MenuItemPaste.Enabled = PastingIsPossible = false;
                        }
                    }
                    else
                    {
                        // A circuit that is inactive or not editable gets no edit commands. The
                        // selection flags keep their initial false values.
                        ToolStripButtonCut.Enabled = MenuItemCut.Enabled = ToolStripButtonCopy.Enabled = MenuItemCopy.Enabled = false;
                        ToolStripButtonPaste.Enabled = MenuItemPaste.Enabled = false;
                        MenuItemDelete.Enabled = false;
                    }
                }
                else if (ActiveMdiChild != null && ActiveMdiChild == ComponentLibraryWindow)
                {
                    // In the component library window only copy can be enabled, and it depends on
                    // the library's own CanCopy check.
                    ToolStripButtonCopy.Enabled = MenuItemCopy.Enabled = ComponentLibraryWindow.CanCopy();
                    ToolStripButtonCut.Enabled = MenuItemCut.Enabled = false;
                    ToolStripButtonPaste.Enabled = MenuItemPaste.Enabled = false;
                    MenuItemDelete.Enabled = false;
                }
                else
                {
                    // Any other child, or no child at all, disables every edit command.
                    ToolStripButtonCut.Enabled = MenuItemCut.Enabled = ToolStripButtonCopy.Enabled = MenuItemCopy.Enabled = false;
                    ToolStripButtonPaste.Enabled = MenuItemPaste.Enabled = false;
                    MenuItemDelete.Enabled = false;
                }

                // enable or disable "Group" button in GROUP menu
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // The two CanGroup calls differ only in their third argument and give
                        // separate flags for the Group and Group Line commands.
                        GroupingIsPossible = (ActiveMdiChild as FormDrawing).CanGroup(true, false, false);
                        UngroupingIsPossible = (ActiveMdiChild as FormDrawing).CanUngroup(true);
                        GroupingLineObjectIsPossible = (ActiveMdiChild as FormDrawing).CanGroup(true, false, true);
                    }
                }

                // Without an active and editable circuit the flags are still false, so these items
                // are disabled.
                MenuItemGroup.Enabled = GroupingIsPossible;
                ToolStripButtonGroup.Enabled = GroupingIsPossible;
                MenuItemUngroup.Enabled = UngroupingIsPossible;
                MenuItemGroupLine.Enabled = GroupingLineObjectIsPossible;

                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // The symbol grouping results are not applied to any menu item here. They
                        // only reach the drawing window through SetMenuCommands at the end.
                        GroupingSymbolIsPossible = (ActiveMdiChild as FormDrawing).SymbolGroupingIsPossible(true, true);
                        UngroupingSymbolIsPossible = (ActiveMdiChild as FormDrawing).SymbolGroupingIsPossible(false, true);
                    }
                }
                // These assignments use the same flags as the ones above; only the two symbol
                // flags changed in between.
                MenuItemGroup.Enabled = GroupingIsPossible;
                ToolStripButtonGroup.Enabled = GroupingIsPossible;
                MenuItemUngroup.Enabled = UngroupingIsPossible;
                MenuItemGroupLine.Enabled = GroupingLineObjectIsPossible;

                // enable or disable "mirror horizontally" and "mirror vertically" buttons
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // Mirroring and rotating are queried only for an active, editable circuit
                        // and otherwise stay false.
                        MirroringIsPossible = (ActiveMdiChild as FormDrawing).CanMirror(1d, 1d);
                        RotatingIsPossible = (ActiveMdiChild as FormDrawing).CanRotate(0d);
                    }
                }

                // One mirroring flag drives the parent Mirror menu as well as both the horizontal
                // and the vertical commands with their toolbar buttons.
                ToolStripButtonRotate.Enabled = MenuItemRotate.Enabled = RotatingIsPossible;
                MenuItemMirror.Enabled = MirroringIsPossible;
                ToolStripButtonHMirror.Enabled = MenuItemMirrorHorizontally.Enabled = MirroringIsPossible;
                ToolStripButtonVMirror.Enabled = MenuItemMirrorVertically.Enabled = MirroringIsPossible;

                // enable or disable align buttons
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // A single CanAlign result enables the Align parent menu and all six
                        // alignment commands at once.
                        AligningIsPossible = (ActiveMdiChild as FormDrawing).CanAlign(FormDrawing.SelectedComponentTypes.None);
                    }
                }

                // With no suitable circuit the flag is still false, so the whole alignment group
                // is disabled together.
                MenuItemAlign.Enabled = AligningIsPossible;
                ToolStripButtonAlignLeft.Enabled = MenuItemAlignLeft.Enabled = AligningIsPossible;
                ToolStripButtonAlignHCenter.Enabled = MenuItemAlignHCenter.Enabled = AligningIsPossible;
                ToolStripButtonAlignRight.Enabled = MenuItemAlignRight.Enabled = AligningIsPossible;
                ToolStripButtonAlignTop.Enabled = MenuItemAlignTop.Enabled = AligningIsPossible;
                ToolStripButtonAlignVCenter.Enabled = MenuItemAlignVCenter.Enabled = AligningIsPossible;
                ToolStripButtonAlignBottom.Enabled = MenuItemAlignBottom.Enabled = AligningIsPossible;

                // check if Scaling and Rotating is enabled
                ToolStripButtonEnableScale.Checked = MenuItemEnableScale.Checked = EditScaling;
                // These check marks mirror form-level edit modes and shared settings, so they are
                // refreshed even when no drawing is open.
                ToolStripButtonEnableRotate.Checked = MenuItemEnableRotate.Checked = EditRotating;
                ToolStripButtonEditPolyLine.Checked = MenuItemEditPolyline.Checked = EditPolyline;
                MenuItemProtectConnectorTexts.Checked = SharedSettings.ProtectConnectorText;
                ToolStripButtonConnectAutomatically.Checked = MenuItemConnectAutomatically.Checked = SharedSettings.ConnectAutomatically;

                // check if one connector is selected
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    // The connector items are updated only for an active, editable circuit.
                    // Otherwise they keep their previous checked and enabled states.
                    if (CircuitIsActive == true && CircuitIsEditable == true)
                    {
                        // enable/disable "Hide hatching"
                        MenuItemCommonConnectorEnable.Checked = ((ActiveMdiChild as FormDrawing) != null &&
                                (ActiveMdiChild as FormDrawing).SelectedConnectorsHideHatching());
                        // The hatching toggle is enabled whenever the circuit has at least one
                        // component, whether or not a connector is selected.
                        MenuItemCommonConnectorEnable.Enabled = ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && (ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0);

                        // enable/disable "Display common connector"
                        MenuItemCommonConnectorShow.Enabled = SingleConnectorSelected = ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && (ActiveMdiChild as FormDrawing)._Circuit.SelectedLines(2).Count == 1);
                        // The hide-hatching and show-hatching marks are read separately from the
                        // window, so they are not forced to be opposites.
                        MenuItemHideHatching.Checked = ((ActiveMdiChild as FormDrawing) != null &&
                                (ActiveMdiChild as FormDrawing).SelectedConnectorsHideHatching());
                        MenuItemShowHatching.Checked = ((ActiveMdiChild as FormDrawing) != null &&
                                (ActiveMdiChild as FormDrawing).SelectedConnectorsShowHatching());
                    }
                }

                // check view commands
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    // do the following if a circuit diagram window is maximized
                    if ((ActiveMdiChild as FormDrawing).FormView == FormDrawing.FormViewType.CircuitDiagram)
                    {
                        // In circuit-diagram view the view toggle marks the diagram, and the zoom
                        // and display commands reflect the window's current state.
                        MenuItemViewPartsList.Checked = false;
                        MenuItemViewCircuitDiagram.Checked = true;
                        // Zoom in is offered while the current scale is below MaxScaleFactor, and
                        // zoom out while it is above MinScaleFactor. At either limit the matching
                        // command is disabled.
                        MenuItemViewZoomIn.Enabled = ToolStripButtonZoomIn.Enabled = ((ActiveMdiChild as FormDrawing).CurrentScaleFactor() < (ActiveMdiChild as FormDrawing).MaxScaleFactor);
                        MenuItemViewZoomOut.Enabled = ToolStripButtonZoomOut.Enabled = ((ActiveMdiChild as FormDrawing).CurrentScaleFactor() > (ActiveMdiChild as FormDrawing).MinScaleFactor);
                        // Fit to window and zoom rectangle need at least one component in the
                        // circuit.
                        MenuItemViewZoomWin.Enabled = ToolStripButtonFitToWindow.Enabled = ((ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0);
                        MenuItemViewZoomRect.Enabled = ToolStripButtonZoomRect.Enabled = ((ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0);
                        MenuItemViewZoomRect.Checked = ToolStripButtonZoomRect.Checked = (ActiveMdiChild as FormDrawing).isZoomRect();
                        // The previous-view command is enabled only while the window's _UndoView
                        // flag is set.
                        MenuItemViewPreviousView.Enabled = ToolStripButtonLastView.Enabled = ((ActiveMdiChild as FormDrawing)._UndoView == true);
                        MenuItemViewNoZoom.Enabled = ToolStripButtonNoZoom.Enabled = true;
                        // The no-zoom button is checked when the current scale equals
                        // SharedResources.dpi_scale as judged by FTCompare.AreEqual, rather than
                        // by exact floating-point equality.
                        ToolStripButtonNoZoom.Checked = FTCompare.AreEqual((ActiveMdiChild as FormDrawing).CurrentScaleFactor(), SharedResources.dpi_scale);
                        // The grid, page divider, ruler and page border toggles are disabled for a
                        // circuit with access restrictions, but their check marks still show the
                        // window's settings.
                        MenuItemShowGrid.Enabled = ToolStripButtonViewGrid.Enabled = !WireBrokenDiagramIsActive;
                        MenuItemShowGrid.Checked = ToolStripButtonViewGrid.Checked = (ActiveMdiChild as FormDrawing).ShowGrid;
                        MenuItemShowPageDividers.Enabled = ToolStripButtonViewPageDividers.Enabled = !WireBrokenDiagramIsActive;
                        MenuItemShowPageDividers.Checked = ToolStripButtonViewPageDividers.Checked = (ActiveMdiChild as FormDrawing).ShowPageDevider;
                        MenuItemShowRulers.Enabled = ToolStripButtonViewRulers.Enabled = !WireBrokenDiagramIsActive;
                        MenuItemShowRulers.Checked = ToolStripButtonViewRulers.Checked = (ActiveMdiChild as FormDrawing).ShowRulers;
                        MenuItemShowPageBorders.Enabled = ToolStripButtonViewPageBorders.Enabled = !WireBrokenDiagramIsActive;
                        MenuItemShowPageBorders.Checked = ToolStripButtonViewPageBorders.Checked = (ActiveMdiChild as FormDrawing).ShowPageBorders;

                        // The connector-description and terminal-direction submenus each check
                        // exactly the item that matches the circuit's current setting: All,
                        // Individual or None.
                        MenuItemDisplaySwitchingElementsTable.Enabled = true;
                        MenuItemDisplaySwitchingElementsTable.Checked = (ActiveMdiChild as FormDrawing)._Circuit._ShowSwitchingElementsTable;

                        MenuItemDisplayConnectorDescriptions.Enabled = true;
                        MenuItemDisplayConnectorDescriptionsAll.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowConnectorDescriptions == FTCircuit.ShowConnectorDescriptions.All);
                        MenuItemDisplayConnectorDescriptionsIndividual.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowConnectorDescriptions == FTCircuit.ShowConnectorDescriptions.Individual);
                        MenuItemDisplayConnectorDescriptionsNone.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowConnectorDescriptions == FTCircuit.ShowConnectorDescriptions.None);

                        MenuItemDisplayTerminalDirections.Enabled = true;
                        // Terminal directions are stored with the same ShowConnectorDescriptions
                        // enum as the connector descriptions and are compared against the same
                        // three values.
                        MenuItemDisplayTerminalDirectionsAll.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowTerminalDirections == FTCircuit.ShowConnectorDescriptions.All);
                        MenuItemDisplayTerminalDirectionsIndividual.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowTerminalDirections == FTCircuit.ShowConnectorDescriptions.Individual);
                        MenuItemDisplayTerminalDirectionsNone.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._ShowTerminalDirections == FTCircuit.ShowConnectorDescriptions.None);
                        MenuItemHideFlagCharacter.Enabled = true;
                        MenuItemHideFlagCharacter.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._HideFlagChar == true);
                        MenuItemHideUptoSign.Checked = ((ActiveMdiChild as FormDrawing)._Circuit._HideUnblock == true);

                        // Grafcet and parameters are enabled whenever the diagram view is shown,
                        // regardless of editability.
                        MenuItemViewGrafcet.Enabled = true;
                        MenuItemParameters.Enabled = true;
                    }

                    // The parts-list test is a separate if, not an else. A view that is neither of
                    // the two leaves these items as they were.
                    if ((ActiveMdiChild as FormDrawing).FormView == FormDrawing.FormViewType.PartsList)
                    {
                        // do the following if a table is maximized
                        MenuItemViewPartsList.Checked = true;
                        MenuItemViewCircuitDiagram.Checked = false;
                        // Zoom and display items are meaningless for a table view, so each is
                        // disabled and its check mark cleared.
                        MenuItemViewZoomIn.Enabled = ToolStripButtonZoomIn.Enabled = false;
                        MenuItemViewZoomOut.Enabled = ToolStripButtonZoomOut.Enabled = false;
                        MenuItemViewZoomWin.Enabled = ToolStripButtonFitToWindow.Enabled = false;
                        MenuItemViewZoomRect.Enabled = ToolStripButtonZoomRect.Enabled = false;
                        MenuItemViewZoomRect.Checked = ToolStripButtonZoomRect.Checked = false;
                        MenuItemViewPreviousView.Enabled = ToolStripButtonLastView.Enabled = false;
                        MenuItemViewNoZoom.Enabled = ToolStripButtonNoZoom.Enabled = false;
                        MenuItemShowGrid.Enabled = ToolStripButtonViewGrid.Enabled = false;
                        MenuItemShowGrid.Checked = ToolStripButtonViewGrid.Checked = false;
                        MenuItemShowPageBorders.Enabled = ToolStripButtonViewPageBorders.Enabled = false;
                        MenuItemShowPageBorders.Checked = ToolStripButtonViewPageBorders.Checked = false;

                        // Switching-element, description, direction and flag-character items are
                        // disabled as well. Grafcet and the hide-up-to-sign mark are not touched
                        // in this branch.
                        MenuItemDisplaySwitchingElementsTable.Enabled = false;
                        MenuItemDisplaySwitchingElementsTable.Checked = false;
                        MenuItemDisplayConnectorDescriptions.Enabled = false;
                        MenuItemDisplayTerminalDirections.Enabled = false;
                        MenuItemHideFlagCharacter.Enabled = false;
                        MenuItemShowPageDividers.Enabled = ToolStripButtonViewPageDividers.Enabled = false;
                        MenuItemShowPageDividers.Checked = ToolStripButtonViewPageDividers.Checked = false;
                        MenuItemShowRulers.Enabled = ToolStripButtonViewRulers.Enabled = false;
                        MenuItemShowRulers.Checked = ToolStripButtonViewRulers.Checked = false;
                        MenuItemParameters.Enabled = false;
                    }
                }
                else
                {
                    // no maximized child window exists
                    MenuItemViewZoomIn.Enabled = ToolStripButtonZoomIn.Enabled = false;
                    // With no drawing that has a circuit, every view command is disabled and all
                    // check marks are cleared.
                    MenuItemViewZoomOut.Enabled = ToolStripButtonZoomOut.Enabled = false;
                    MenuItemViewZoomWin.Enabled = ToolStripButtonFitToWindow.Enabled = false;
                    MenuItemViewZoomRect.Enabled = ToolStripButtonZoomRect.Enabled = false;
                    MenuItemViewZoomRect.Checked = ToolStripButtonZoomRect.Checked = false;
                    MenuItemViewPreviousView.Enabled = ToolStripButtonLastView.Enabled = false;
                    MenuItemViewNoZoom.Enabled = ToolStripButtonNoZoom.Enabled = false;
                    MenuItemShowGrid.Enabled = ToolStripButtonViewGrid.Enabled = false;
                    MenuItemShowGrid.Checked = ToolStripButtonViewGrid.Checked = false;
                    MenuItemShowPageBorders.Enabled = ToolStripButtonViewPageBorders.Enabled = false;
                    MenuItemShowPageBorders.Checked = ToolStripButtonViewPageBorders.Checked = false;
                    MenuItemShowPageDividers.Enabled = ToolStripButtonViewPageDividers.Enabled = false;
                    MenuItemShowPageDividers.Checked = ToolStripButtonViewPageDividers.Checked = false;
                    MenuItemShowRulers.Enabled = ToolStripButtonViewRulers.Enabled = false;
                    MenuItemShowRulers.Checked = ToolStripButtonViewRulers.Checked = false;
                    MenuItemParameters.Enabled = false;
                    MenuItemViewGrafcet.Enabled = false;
                }

                // Clipboard properties menu commands
                MenuItemClipboardProperties.Enabled = ((ActiveMdiChild as FormDrawing) != null) && !WireBrokenDiagramIsActive;
                // Clipboard properties and the two view switches need a drawing window, even one
                // without a circuit, and an unrestricted circuit.
                MenuItemViewCircuitDiagram.Enabled = ((ActiveMdiChild as FormDrawing) != null) && !WireBrokenDiagramIsActive;
                MenuItemViewPartsList.Enabled = ((ActiveMdiChild as FormDrawing) != null) && !WireBrokenDiagramIsActive;
                // The snap buttons always mirror the shared settings, independent of the active
                // window.
                toolStripButtonSnapGrid.Checked = SharedSettings.GridSnapping;
                toolStripButtonSnapEndPoint.Checked = SharedSettings.EndPointSnapping;
                toolStripButtonSnapMidPoint.Checked = SharedSettings.MidPointSnapping;
                toolStripButtonSnapCenter.Checked = SharedSettings.CenterSnapping;
                toolStripButtonSnapIntersection.Checked = SharedSettings.IntersectionSnapping;
                toolStripButtonSnapConnector.Checked = SharedSettings.ConnectorSnapping;

                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    // The drawing-mode check marks need an active, unrestricted circuit but not an
                    // editable one. In every other case they keep their previous state.
                    if (CircuitIsActive == true && !WireBrokenDiagramIsActive)
                    {
                        // Each check mark reflects whether the window is currently in the matching
                        // drawing mode, such as conduction line, shape, text or table.
                        MenuItemDrawConductionLine.Checked = ToolStripButtonDrawConductionLine.Checked = (ActiveMdiChild as FormDrawing).isDrawingConductionLine();
                        MenuItemDrawLine.Checked = ToolStripButtonDrawLine.Checked = (ActiveMdiChild as FormDrawing).isDrawingLine();
                        MenuItemDrawPolyLine.Checked = ToolStripButtonDrawPolyLine.Checked = (ActiveMdiChild as FormDrawing).isDrawingPolyLine();
                        MenuItemDrawRectangle.Checked = ToolStripButtonDrawRectangle.Checked = (ActiveMdiChild as FormDrawing).isDrawingRectangle();
                        MenuItemDrawCircle.Checked = ToolStripButtonDrawCircle.Checked = (ActiveMdiChild as FormDrawing).isDrawingCircle();
                        MenuItemDrawEllipse.Checked = ToolStripButtonDrawEllipse.Checked = (ActiveMdiChild as FormDrawing).isDrawingEllipse();
                        MenuItemDrawText.Checked = ToolStripButtonDrawText.Checked = (ActiveMdiChild as FormDrawing).isDrawingText();

                        MenuItemDrawStaticTable.Checked = ToolStripButtonDrawStaticTable.Checked = (ActiveMdiChild as FormDrawing).isDrawingStaticTable();
                        MenuItemDrawImage.Checked = ToolStripButtonDrawImage.Checked = (ActiveMdiChild as FormDrawing).isDrawingImage();
                        MenuItemDrawPartsList.Checked = ToolStripButtonDrawPartsList.Checked = (ActiveMdiChild as FormDrawing).isDrawingPartsList();
                        MenuItemDrawTerminalAssignmentDiagram.Checked = ToolStripButtonDrawListOrTable.Checked = (ActiveMdiChild as FormDrawing).isDrawingTerminalDiagram();
                        MenuItemDrawCableMap.Checked = (ActiveMdiChild as FormDrawing).isDrawingCableMap();
                        MenuItemDrawCableList.Checked = (ActiveMdiChild as FormDrawing).isDrawingCableList();
                        MenuItemDrawTubeList.Checked = (ActiveMdiChild as FormDrawing).isDrawingTubeList();
                        MenuItemDrawWiringList.Checked = (ActiveMdiChild as FormDrawing).isDrawingWiringList();

                        // The five dimensioning tools each have their own mode query.
                        MenuItemDimH.Checked = ToolStripButtonDimH.Checked = (ActiveMdiChild as FormDrawing).isDrawingDimensionH();
                        MenuItemDimV.Checked = ToolStripButtonDimV.Checked = (ActiveMdiChild as FormDrawing).isDrawingDimensionV();
                        MenuItemDimD.Checked = ToolStripButtonDimD.Checked = (ActiveMdiChild as FormDrawing).isDrawingDimensionD();
                        MenuItemDimA.Checked = ToolStripButtonDimA.Checked = (ActiveMdiChild as FormDrawing).isDrawingDimensionA();
                        MenuItemDimF.Checked = ToolStripButtonDimF.Checked = (ActiveMdiChild as FormDrawing).isDrawingDimensionF();

                        MenuItemDrawTerm.Checked = ToolStripButtonDrawSingleTerminal.Checked = (ActiveMdiChild as FormDrawing).isDrawingTerm();
                        MenuItemDrawTerms.Checked = ToolStripButtonDrawMultipleTerminals.Checked = (ActiveMdiChild as FormDrawing).isDrawingTerms();
                        MenuItemDrawCable.Checked = ToolStripButtonDrawCable.Checked = (ActiveMdiChild as FormDrawing).isDrawingCable();

                        // The edit-mode button is checked when the window reports that no drawing
                        // mode is active.
                        toolStripButtonEditMode.Checked = (ActiveMdiChild as FormDrawing).isDrawingNoMode();
                    }
                }

                // check State of project manager
                MenuItemViewProject.Checked = (prj_wnd != null && prj_wnd.Visible);
                // The project view item needs both the project window and at least one loaded
                // project.
                MenuItemViewProject.Enabled = (prj_wnd != null && Projects.Count > 0);
                // The tab button and its separator appear only if the window's Tag refers to that
                // button. Enabled already implies prj_wnd is not null, so Tag is read only then.
                ProjectFilesTab1.Enabled = ProjectFilesTab1.Visible = toolStripSeparator4.Visible = (MenuItemViewProject.Enabled && prj_wnd.Tag == ProjectFilesTab1 ? true : false);
                // At most one of the two project tabs can match the Tag, so at most one of them is
                // shown.
                ProjectFilesTab2.Enabled = ProjectFilesTab2.Visible = toolStripSeparator16.Visible = (MenuItemViewProject.Enabled && prj_wnd.Tag == ProjectFilesTab2 ? true : false);

                // check state of object browser
                if (SharedResources._Enabled(SharedResources.SharedResourceType.ObjectBrowser))
                {
                    // This block runs only when the object browser resource is enabled; otherwise
                    // its items keep their previous state.
                    MenuItemViewObjectBrowser.Checked = (obj_wnd != null && obj_wnd.Visible);
                    MenuItemViewObjectBrowser.Enabled = (obj_wnd != null && Projects.Count > 0);
                    // The tab buttons follow the same Tag rule as the project tabs.
                    ObjectBrowserTab1.Enabled = ObjectBrowserTab1.Visible = toolStripSeparator13.Visible = (MenuItemViewObjectBrowser.Enabled && obj_wnd.Tag == ObjectBrowserTab1 ? true : false);
                    ObjectBrowserTab2.Enabled = ObjectBrowserTab2.Visible = toolStripSeparator15.Visible = (MenuItemViewObjectBrowser.Enabled && obj_wnd.Tag == ObjectBrowserTab2 ? true : false);
                }

                // check state of compLib
                MenuItemViewCompLib.Checked = (ComponentLibraryWindow != null && ComponentLibraryWindow.Visible);
                // The library view item needs only the library window, not a loaded project.
                MenuItemViewCompLib.Enabled = (ComponentLibraryWindow != null);
                // Same Tag rule as for the project tabs; Enabled implies the library window
                // exists.
                CompLibTab1.Enabled = CompLibTab1.Visible = toolStripSeparator1.Visible = (MenuItemViewCompLib.Enabled && ComponentLibraryWindow.Tag == CompLibTab1 ? true : false);
                CompLibTab2.Enabled = CompLibTab2.Visible = toolStripSeparator14.Visible = (MenuItemViewCompLib.Enabled && ComponentLibraryWindow.Tag == CompLibTab2 ? true : false);
                // Because CircuitIsActive is also true when no drawing is open, the library
                // management commands are available without any drawing, and the library decides
                // each one.
                if (ComponentLibraryWindow != null && CircuitIsActive)
                {
                    // Each command asks the library window whether the action is possible for the
                    // active library.
                    MenuItemRemoveActiveLibrary.Enabled = ComponentLibraryWindow.CanRemoveActiveLibrary(true);
                    MenuItemRenameActiveLibrary.Enabled = ComponentLibraryWindow.CanRenameActiveLibrary(true);
                    MenuItemSynchronizeComponentLibrary.Enabled = ComponentLibraryWindow.CanSynchronizeActiveLibrary(true);
                }
                else
                {
                    // A missing library window or an inactive circuit disables all three library
                    // commands.
                    MenuItemRemoveActiveLibrary.Enabled = false;
                    MenuItemRenameActiveLibrary.Enabled = false;
                    MenuItemSynchronizeComponentLibrary.Enabled = false;
                }

                // select all in edit->select menu
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && (ActiveMdiChild as FormDrawing)._Circuit.Components.Count > 0 && CircuitIsActive == true && CircuitIsEditable == true)
                    MenuItemSelectAll.Enabled = true;
                else MenuItemSelectAll.Enabled = false;

                // check state of project commands
                bool ProjectIsOpen = CurrentProject != null && CurrentProject._Drawings != null;
                // Any loaded project access other than None counts as read-only. It blocks saving
                // the project and saving it as a component library.
                bool ProjectIsReadOnly = _CurrentlyLoadedProjectAccess != FTCircuit.Assembly.None;

                // Properties, cable management and cross-reference commands need only an open
                // project, meaning one whose drawings collection exists.
                MenuItemProjectProps.Enabled = ProjectIsOpen;
                ToolStripButtonProjectProps.Enabled = ProjectIsOpen;
                MenuItemManageCables.Enabled = ProjectIsOpen;
                MenuItemManageCrossReferences.Enabled = ProjectIsOpen;
                // Adding or removing the active window needs an open project, a drawing window and
                // an unrestricted circuit.
                if (ProjectIsOpen && (ActiveMdiChild as FormDrawing) != null && !WireBrokenDiagramIsActive)
                {
                    // Add is offered only if the circuit is neither in the current project nor
                    // found in any project by FindProjectOfCircuit. Remove is offered only if it
                    // is in the current project.
                    bool CircuitIsInProject = CurrentProject != null && CurrentProject._Drawings != null && CurrentProject._Drawings.Contains((ActiveMdiChild as FormDrawing)._Circuit);
                    MenuItemAddActiveWindowToProject.Enabled = !CircuitIsInProject && FindProjectOfCircuit((ActiveMdiChild as FormDrawing)._Circuit) == null;
                    MenuItemRemoveActiveWindowFromProject.Enabled = CircuitIsInProject;
                }
                else
                {
                    // Outside that case neither project membership command is offered.
                    MenuItemAddActiveWindowToProject.Enabled = false;
                    MenuItemRemoveActiveWindowFromProject.Enabled = false;
                }
                // The project and its toolbar button can be saved only when a project is open and
                // was not loaded with restricted access.
                MenuItemProjectSave.Enabled = ProjectIsOpen && !ProjectIsReadOnly;
                ToolStripButtonProjectSave.Enabled = ProjectIsOpen && !ProjectIsReadOnly;
                // ProjectIsOpen guarantees that _Drawings is not null before the count is read.
                // Renumbering needs at least one circuit.
                MenuItemRenumberProjectPages.Enabled = ProjectIsOpen && CurrentProject._Drawings.AllCircuits.Count > 0;
                // Project printing, the completeness check and HTML export need only an open
                // project.
                MenuItemPrintProject.Enabled = ProjectIsOpen;
                ToolStripButtonPrintProject.Enabled = ProjectIsOpen;
                MenuItemCompleteCheck.Enabled = ProjectIsOpen;
                ToolStripButtonProjectCheck.Enabled = ProjectIsOpen;
                // Saving as a component library is blocked for read-only projects, just like
                // saving.
                MenuItemSaveProjectAsComponentLibrary.Enabled = ProjectIsOpen && !ProjectIsReadOnly;
                MenuItemExportProjectAsHtmlPages.Enabled = ProjectIsOpen;

                // enable the rest of the menu items and buttons if an drawing window is active
                if ((ActiveMdiChild as FormDrawing) != null)
                {
                    // The drawing settings commands need only a drawing window, even one without a
                    // circuit. Several of them are also blocked for a restricted circuit.
                    MenuItemCircuitProps.Enabled = !WireBrokenDiagramIsActive;
                    MenuItemPartsListProps.Enabled = true;
                    MenuItemPaperSize.Enabled = !WireBrokenDiagramIsActive;
                    // The drawing check needs the same active and editable condition as the edit
                    // commands.
                    MenuItemCheckDrawing.Enabled = ToolStripButtonCheck.Enabled = (CircuitIsActive && CircuitIsEditable);
                    MenuItemCircuitLanguage.Enabled = true;
                    MenuItemCircuitLanguage.Enabled = true;
                    // Part number generation only needs a drawing window to be present.
                    MenuItemPartnumberGeneration.Enabled = true;
                    MenuItemDBSubstitution.Enabled = !WireBrokenDiagramIsActive;
                    MenuItemDrawingSettings.Enabled = !WireBrokenDiagramIsActive;
                }
                else
                {
                    // Without a drawing window every drawing-level settings command is disabled.
                    MenuItemCircuitProps.Enabled = false;
                    MenuItemPartsListProps.Enabled = false;
                    MenuItemPaperSize.Enabled = false;
                    MenuItemCheckDrawing.Enabled = ToolStripButtonCheck.Enabled = false;
                    MenuItemCircuitLanguage.Enabled = false;
                    MenuItemPartnumberGeneration.Enabled = false;
                    MenuItemDBSubstitution.Enabled = false;
                    MenuItemDrawingSettings.Enabled = false;
                }

                // check window commands
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null)
                {
                    // The window commands need a drawing with a circuit. The preview item is
                    // checked while the preview form exists and is visible.
                    MenuItemNewWindow.Enabled = true;
                    MenuItemPreview.Enabled = true;
                    MenuItemPreview.Checked = m_Preview != null && m_Preview.Visible;
                    // Tiling and cascading are offered only when drawingsPrint holds more than one
                    // window.
                    MenuItemTileWindowsVertically.Enabled = drawingsPrint.Count > 1;
                    MenuItemTileWindowsHorizontally.Enabled = drawingsPrint.Count > 1;
                    MenuItemCascadeWindows.Enabled = drawingsPrint.Count > 1;
                    // The drawings-print item is enabled whenever a drawing with a circuit is
                    // active.
                    MenuItemDrawingsPrint.Enabled = true;
                }
                else
                {
                    // Without such a drawing all window commands are disabled and the preview mark
                    // is cleared.
                    MenuItemNewWindow.Enabled = false;
                    MenuItemPreview.Enabled = false;
                    MenuItemPreview.Checked = false;
                    MenuItemTileWindowsVertically.Enabled = false;
                    MenuItemTileWindowsHorizontally.Enabled = false;
                    MenuItemCascadeWindows.Enabled = false;
                    MenuItemDrawingsPrint.Enabled = false;
                }

                // check if an circuit diagram window was maximized
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && (ActiveMdiChild as FormDrawing).FormView == FormDrawing.FormViewType.CircuitDiagram)
                {
                    // Drawing and insert tools need the diagram view, an active circuit that is
                    // not ReadOnly, and either no restriction or a clear NOEDIT bit. The
                    // parts-list view always falls into the outer else.
                    if (CircuitIsActive == true && !(ActiveMdiChild as FormDrawing)._Circuit.ReadOnly && (!WireBrokenDiagramIsActive || ((((ActiveMdiChild as FormDrawing)._Circuit._CircuitRestrictions.Access & FTCircuitAccess.WBT_NOEDIT) != FTCircuitAccess.WBT_NOEDIT))))
                    {
                        // The loops change every item in the four menus and toolbars, including
                        // any added at runtime.
                        foreach (ToolStripItem i in MenuItemDraw.DropDownItems)
                            i.Enabled = true;

                        foreach (ToolStripItem i in MenuItemZoomToolbar.Items)
                            i.Enabled = true;

                        foreach (ToolStripItem i in MenuItemDrawToolbar.Items)
                            i.Enabled = true;

                        foreach (ToolStripItem i in MenuItemInsertObjects.DropDownItems)
                            i.Enabled = true;

                        // The custom-database submenu is enabled only when it has entries. In the
                        // disabling branches it is left as it was.
                        if (MenuItemInsertFromCustomDB.DropDownItems.Count > 0) MenuItemInsertFromCustomDB.Enabled = true;
                        else MenuItemInsertFromCustomDB.Enabled = false;
                    }
                    else
                    {
                        // An inactive, read-only or non-editable restricted circuit disables every
                        // drawing and insert tool.
                        foreach (ToolStripItem i in MenuItemDraw.DropDownItems)
                            i.Enabled = false;

                        foreach (ToolStripItem i in MenuItemZoomToolbar.Items)
                            i.Enabled = false;

                        foreach (ToolStripItem i in MenuItemDrawToolbar.Items)
                            i.Enabled = false;

                        foreach (ToolStripItem i in MenuItemInsertObjects.DropDownItems)
                            i.Enabled = false;
                    }
                }
                else
                {
                    // Outside the circuit-diagram view, or with no drawing, every drawing and
                    // insert tool is disabled.
                    foreach (ToolStripItem i in MenuItemDraw.DropDownItems)
                        i.Enabled = false;

                    foreach (ToolStripItem i in MenuItemZoomToolbar.Items)
                        i.Enabled = false;

                    foreach (ToolStripItem i in MenuItemDrawToolbar.Items)
                        i.Enabled = false;

                    foreach (ToolStripItem i in MenuItemInsertObjects.DropDownItems)
                        i.Enabled = false;
                }

                // handle the sliders if present
                CheckCurrentSliderStates(ActiveMdiChild as FormDrawing, false);

                // The properties command and the flag passed on later both require a drawing
                // window that reports a property window.
                ShowProperties = (ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing).HasPropertyWindow(true);
                MenuItemProperties.Enabled = ShowProperties;
                // When _Java11Installed is set, the content areas of the navigation, property and
                // property-grid windows are disabled if no drawing with a circuit is active. This
                // block never enables them again.
                if (SharedResources._Java11Installed)
                {
                    try
                    {
                        // A failure here is caught separately, so the rest of the refresh still
                        // runs.
                        if ((ActiveMdiChild as FormDrawing) == null || (ActiveMdiChild as FormDrawing)._Circuit == null)
                        {
                            if (NavigationWindow != null && NavigationWindow._ContentArea != null) NavigationWindow._ContentArea.Enabled = false;
                            if (PropertyWindow != null && PropertyWindow._ContentArea != null) PropertyWindow._ContentArea.Enabled = false;
                            if (PropertyGridWindow != null && PropertyGridWindow._ContentArea != null) PropertyGridWindow._ContentArea.Enabled = false;
                        }
                    }
                    catch { }
                }
                // SelectedComponentName collects the shared name of the selected components, and
                // AllNamesAreSame becomes false at the first mismatch.
                string SelectedComponentName = null;
                bool AllNamesAreSame = true;
                if ((ActiveMdiChild as FormDrawing) != null && (ActiveMdiChild as FormDrawing)._Circuit != null && CircuitIsActive == true)
                {
                    // The scan covers every component but only looks at selected ones and skips
                    // components without a name.
                    foreach (FTComponent comp in (ActiveMdiChild as FormDrawing)._Circuit.Components)
                    {
                        if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                        {
                            string name = comp.GetName();
                            // A module code name replaces the component name only when it is
                            // non-empty and is a key in d_moduleInfoNames.
                            if (comp.ModuleCodeData != null && !String.IsNullOrEmpty(comp.ModuleCodeData.MoName) && SharedResources.d_moduleInfoNames.ContainsKey(comp.ModuleCodeData.MoName)) name = comp.ModuleCodeData.MoName;
                            // The else binds to the inner if. The first non-null name is stored,
                            // and each later name is compared with it. Example: names A, A enable
                            // the description, while A, B stop the scan with the flag false.
                            if (name != null)
                                if (SelectedComponentName == null) SelectedComponentName = name;
                                else if (SelectedComponentName != name)
                                {
                                    AllNamesAreSame = false;
                                    break;
                                }
                        }
                    }
                }

                // The description is available only if at least one selected component had a name
                // and all names matched. A selection with only nameless components leaves it
                // disabled.
                ComponentDescriptionAvailable = MenuItemComponentDescription.Enabled = ((SelectedComponentName != null) && (AllNamesAreSame == true));

                // This call must come after every flag above is final, because the drawing window
                // receives them all at once through SetMenuCommands.
                if (ActiveMdiChild != null && (ActiveMdiChild as FormDrawing) != null)
                {
                    FormDrawing fd = (ActiveMdiChild as FormDrawing);
                    bool HasCompData = fd.HasCompDataWindow(true);
                    // Both queries pass true and only read the results here; they are combined
                    // with the local flags in the call below.
                    MasterModuleDataAvailable = ShowMasterModuleData(true);
                    fd.SetMenuCommands(EditableConnectorOrSymbolSelected, EditableObjectSelected, PastingIsPossible, GroupingIsPossible, UngroupingIsPossible,
                        GroupingLineObjectIsPossible, RotatingIsPossible, AligningIsPossible, MirroringIsPossible, ShowProperties, HasCompData,
                        StaticPartsListIsSelected, SingleConnectorSelected, ComponentDescriptionAvailable, MasterModuleDataAvailable,
                        GroupingSymbolIsPossible, UngroupingSymbolIsPossible);
                }

                // Every window listed in drawingsPrint runs its connector check, not only the
                // active one.
                foreach (FormDrawing wnd in drawingsPrint)
                    wnd.CheckConnectToComponent();
            }
            catch { }
        }
    }
}
