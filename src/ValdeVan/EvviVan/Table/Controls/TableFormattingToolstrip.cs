/*
 * Connects a WinForms ToolStrip to an attached TableView so that each click or selection becomes a
 * command on the view's table, and keeps the buttons and combo boxes matched to the focused cell.
 * A user action goes to a handler, which builds a command from the view's Table and the control's
 * value and passes it to the view's CommandManager. The CommandExecuted and FocusCellChanged
 * events then write the focused cell's effective style back into the controls. While that happens,
 * m_bInitializingControls is set so the font combos don't send the values back as new commands,
 * and m_bHandleZoomFactorChangedEvent does the same for the zoom combo. Until the TableView
 * property is set, every handler returns without doing anything.
 */
namespace ValdeVan.EvviVan.Table.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ValdeVan.EvviVan.Table.Base;
    using System.Drawing;
    using ValdeVan.EvviVan.Table.Controls.Properties;
    using GalriVia;
    using HorizontalAlignment = ValdeVan.EvviVan.Table.Base.HorizontalAlignment;

    public partial class TableFormattingToolstrip : ToolStrip
    {
        /// <summary>
        /// Represents the current selected border
        /// </summary>
        private SelectableBorders m_SelectedBorder;

        /// <summary>
        /// Controls shouldn't issue commands if this flag is set
        /// </summary>
        private bool m_bInitializingControls;

        /// <summary>
        /// The table-view whose table is formatted
        /// </summary>
        private TableView m_tableView;

        /// <summary>
        /// Avoid endless recursion when changing the zoom-factor by code ...
        /// </summary>
        private bool m_bHandleZoomFactorChangedEvent;

        /// <summary>
        /// List of the font-family names
        /// </summary>
        private List<string> m_aFontFamilies = new List<string>();

        #region **************************************  c'tor/dtor  **************************************

        /// <summary>
        /// InitializeComponent must run first, because the translation and setup calls below work
        /// on the items it creates. The initialization flag stays set through the whole try block.
        /// Setting the default font and size selections fires the combo handlers, and the flag
        /// makes those handlers return without issuing commands.
        /// </summary>
        public TableFormattingToolstrip()
            : base()
        {
            InitializeComponent();
            
            // translate the toolbar and menu strip items
            SharedResources.TranslateControls(this);
            SharedResources.TranslateControls(this.Items);
            // ToolStrip.Items holds only the top-level items, so the entries in the border split
            // button's drop-down are passed to the translator on their own.
            SharedResources.TranslateControls(this.splitButtonBorder.DropDownItems);
            try
            {
                m_bInitializingControls = true;

                InitializeControls();
                AdjustImageScaling();
                // Handlers are wired here, not by the designer, so they are attached before the
                // font combos are filled. The SelectedIndexChanged events raised by filling them
                // reach the handlers, which return because the initialization flag is set and no
                // view is attached.
                SetupEventHandlers();
                InitializeFontFamilyComboBox();
                InitializeFontSizeComboBox();

                m_bInitializingControls = false;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Scales the size that item images are drawn at by the shared DPI factor, truncating to
        /// whole pixels. For example, the default 16x16 with dpi_scale 1.25 becomes 20x20, and with
        /// 1.5 it becomes 24x24. The size is multiplied each time this is called, so a second call
        /// scales the already scaled size again.
        /// </summary>
        public void AdjustImageScaling()
        {
            if (SharedResources.dpi_scale != 1.0)
            {
                ImageScalingSize = new Size((int)(ImageScalingSize.Width * SharedResources.dpi_scale),
                                            (int)(ImageScalingSize.Height * SharedResources.dpi_scale));
            }
        }

        /// <summary>
        /// Replaces the designer's fixed "More colors..."/"No color" captions on the color pickers
        /// with translated texts. It then shows the starting zoom, which is "100%" because
        /// ZoomFactor returns 1 while no view is attached.
        /// </summary>
        private void InitializeControls()
        {
            try
            {
                // Set the default button texts
                colorPickerFontColor.MoreColorsButtonText = SharedResources.TransProg("~ButtonColor");

                colorPickerBackgroundColor.MoreColorsButtonText = SharedResources.TransProg("~ButtonColor");
                colorPickerBackgroundColor.NoColorButtonText = SharedResources.TransProg("~ButtonNoColor");

                UpdateZoomFactorDisplay();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attaches every control's event to its handler. Any exception thrown while wiring is
        /// caught and discarded, and wiring stops at the member that threw.
        /// </summary>
        private void SetupEventHandlers()
        {
            try
            {
                this.buttonUndo.Click += new EventHandler(buttonUndo_Click);
                this.buttonRedo.Click += new EventHandler(buttonRedo_Click);

                this.comboBoxFontFamily.SelectedIndexChanged += new EventHandler(comboBoxFontFamily_SelectedIndexChanged);
                this.comboBoxFontSize.SelectedIndexChanged += new EventHandler(comboBoxFontSize_SelectedIndexChanged);

                this.buttonBold.Click += new EventHandler(buttonBold_Click);
                this.buttonItalics.Click += new EventHandler(buttonItalics_Click);
                this.buttonUnderline.Click += new EventHandler(buttonUnderline_Click);

                this.buttonAlignLeft.Click += new EventHandler(buttonAlignLeft_Click);
                this.buttonAlignCenter.Click += new EventHandler(buttonAlignCenter_Click);
                this.buttonAlignRight.Click += new EventHandler(buttonAlignRight_Click);

                this.buttonAlignTop.Click += new EventHandler(buttonAlignTop_Click);
                this.buttonAlignMiddle.Click += new EventHandler(buttonAlignMiddle_Click);
                this.buttonAlignBottom.Click += new EventHandler(buttonAlignBottom_Click);

                this.colorPickerFontColor.SelectedColorChanged += new EventHandler(colorPickerFontColor_SelectedColorChanged);
                // The button part of the picker reuses the change handler, so clicking it applies
                // the color already shown to the selection again without opening the drop-down.
                this.colorPickerFontColor.ButtonPortionClicked += new EventHandler(colorPickerFontColor_SelectedColorChanged);

                this.colorPickerBackgroundColor.SelectedColorChanged += new EventHandler(colorPickerBackgroundColor_SelectedColorChanged);
                this.colorPickerBackgroundColor.ButtonPortionClicked += new EventHandler(colorPickerBackgroundColor_SelectedColorChanged);

                this.buttonMerge.Click += new EventHandler(buttonMerge_Click);
                this.buttonSplit.Click += new EventHandler(buttonSplit_Click);

                this.splitButtonBorder.ButtonClick += new EventHandler(splitButtonBorder_ButtonClick);
                // ButtonClick applies the border set remembered in m_SelectedBorder.
                // DropDownItemClicked first changes that set and then calls the same apply logic.
                this.splitButtonBorder.DropDownItemClicked += new ToolStripItemClickedEventHandler(splitButtonBorder_DropDownItemClicked);

                this.toolStripButtonZoomIn.Click += new EventHandler(ToolStripButtonZoomIn_Click);
                this.toolStripButtonZoomOut.Click += new EventHandler(ToolStripButtonZoomOut_Click);

                this.buttonZoomFitToWindow.Click += new EventHandler(ButtonZoomFitToWindow_Click);
                this.toolStripComboBoxZoomFactor.SelectedIndexChanged += new EventHandler(ComboBoxZoomFactor_SelectedIndexChanged);
                // KeyDown handles typed zoom values, because typing text into the combo does not
                // change its selected index and so does not raise SelectedIndexChanged.
                this.toolStripComboBoxZoomFactor.KeyDown += new KeyEventHandler(ToolStripComboBoxZoomFactor_KeyDown);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when the view's zoom changes from any source, such as fit-to-window or a
        /// ZoomFactor setter, so the combo always shows the view's current value.
        /// </summary>
        void TableView_ZoomFactorChanged(object sender, EventArgs e)
        {
            UpdateZoomFactorDisplay();
        }

        /// <summary>
        /// Writes the current zoom as a whole percentage. The cast truncates, so 1.25 gives "125%"
        /// and 0.333 gives "33%". The flag is set first because setting Text can change the combo's
        /// selected index. Without the flag, that change would parse the text and set ZoomFactor
        /// again, and the ZoomFactor setter calls back into this method.
        /// </summary>
        private void UpdateZoomFactorDisplay()
        {
            try
            {
                // ignore ComboBoxZoomFactor.SelectedIndexChangedEvent:
                m_bHandleZoomFactorChangedEvent = true;

                toolStripComboBoxZoomFactor.Text = String.Format("{0}%", (int)(ZoomFactor * 100));
            }
            catch
            {
            }
            // The flag is cleared outside the try block, so it is reset even when formatting or
            // setting Text throws.
            m_bHandleZoomFactorChangedEvent = false;
        }

        /// <summary>
        /// Runs when an item is picked from the list, such as "150%". It does nothing while
        /// UpdateZoomFactorDisplay is writing the combo text.
        /// </summary>
        private void ComboBoxZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bHandleZoomFactorChangedEvent == false)
                ParseAndSetZoomFactor(toolStripComboBoxZoomFactor.Text);
        }

        /// <summary>
        /// When Return is pressed, the typed zoom is applied, and the combo text turns red if it
        /// could not be parsed or back to the default color if it could. Setting SuppressKeyPress
        /// stops the Return key from being processed any further by the combo.
        /// </summary>
        private void ToolStripComboBoxZoomFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ParseAndSetZoomFactor(toolStripComboBoxZoomFactor.Text))
                    // the zoom factor was accepted:
                    toolStripComboBoxZoomFactor.ForeColor = Control.DefaultForeColor;
                else
                    // the zoom factor couldn't be parsed:
                    toolStripComboBoxZoomFactor.ForeColor = Color.Red;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Turns a percentage string into a factor and assigns it through the ZoomFactor setter. It
        /// returns false for null, empty or non-integer text, and true whenever the text parses,
        /// even if no view is attached and the setter does nothing. The value is not checked
        /// against a range here.
        /// </summary>
        private bool ParseAndSetZoomFactor(string zoomFactorInPercent)
        {
            try
            {
                if (String.IsNullOrEmpty(zoomFactorInPercent))
                    return false;

                // parse the value ...
                int parsedZoomFactorInPercent;
                // The '%' is swapped for a space rather than removed, and Int32.TryParse with
                // default styles allows leading and trailing white space. So "150%" becomes "150 "
                // and parses to 150, giving 1.5, while "12.5%" or "abc" fail.
                if (Int32.TryParse(zoomFactorInPercent.Replace('%', ' '), out parsedZoomFactorInPercent))
                {
                    ZoomFactor = parsedZoomFactorInPercent / 100.0;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Goes through the ZoomFactor property, so 1.0 becomes 1.25, the zoom buttons are enabled
        /// or disabled again, and the combo text is refreshed. With no view attached, the getter
        /// returns 1 and the setter ignores the result.
        /// </summary>
        private void ToolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomFactor += 0.25;
        }

        private void ToolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomFactor -= 0.25;
        }

        /// <summary>
        /// The view computes the zoom itself. The combo shows the new value only if the view raises
        /// ZoomFactorChanged, which this toolbar subscribes to in the TableView setter.
        /// </summary>
        private void ButtonZoomFitToWindow_Click(object sender, EventArgs e)
        {
            if (m_tableView != null)
                m_tableView.FitToWindow();
        }

        /// <summary>
        /// Fills the font combo with every installed family name, kept in m_aFontFamilies in the
        /// same order, and tries to preselect "Arial". This runs only from the constructor, so the
        /// list is built once and never refreshed.
        /// </summary>
        private void InitializeFontFamilyComboBox()
        {
            // Load the installed font families
            foreach (FontFamily oFamily in FontFamily.Families)
            {
                m_aFontFamilies.Add(oFamily.Name);
            }

            // Add the various font-family-names to the combobox
            this.comboBoxFontFamily.Items.AddRange(m_aFontFamilies.ToArray());

            // And set the default
            this.comboBoxFontFamily.SelectedItem = "Arial";
            this.comboBoxFontFamily.Focus();
        }

        /// <summary>
        /// Offers a fixed list of point sizes. The combo can still be typed into, and the size
        /// handler accepts any text that parses as an integer.
        /// </summary>
        private void InitializeFontSizeComboBox()
        {
            // Add pt sizes
            this.comboBoxFontSize.Items.AddRange(
                new string[] {
                                 "6",
                                 "7",
                                 "8",
                                 "9",
                                 "10",
                                 "11",
                                 "12",
                                 "14",
                                 "16",
                                 "18",
                                 "20",
                                 "22",
                                 "24",
                                 "36"
                             }
                                        );

            // And set the default
            this.comboBoxFontSize.SelectedItem = "10";
        }

        /// <summary>
        /// Setting TableView to null runs the property setter, which removes this toolbar's
        /// handlers from the view's events, so the view no longer calls into a disposed toolbar.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // unlink the document ...
                TableView = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region **************************************  Event Handlers  **************************************
        /// <summary>
        /// Runs after each command the view's CommandManager executes, including undo and redo. It
        /// refreshes the undo/redo buttons and rewrites the controls from the focused cell, so
        /// toggles such as Bold show the cell's real state rather than only the button's own
        /// CheckOnClick toggle.
        /// </summary>
        private void CommandManager_CommandExecuted(object sender, EventArgs e)
        {
            if (!IsDisposed && m_tableView != null)
            {
                UpdateUndoRedo();
                TableView_FocusCellChanged();
            }
        }

        /// <summary>
        /// Requires m_tableView to be non-null, which every caller checks first. Both buttons are
        /// disabled when the view has no CommandManager.
        /// </summary>
        private void UpdateUndoRedo()
        {
            if (m_tableView.CommandManager != null && m_tableView.CommandManager.CanUndo())
                buttonUndo.Enabled = true;
            else
                buttonUndo.Enabled = false;

            if (m_tableView.CommandManager != null && m_tableView.CommandManager.CanRedo())
                buttonRedo.Enabled = true;
            else
                buttonRedo.Enabled = false;
        }

        /// <summary>
        /// The Undo button starts disabled in the designer and is enabled only through
        /// UpdateUndoRedo. After undoing, the CommandExecuted path updates the buttons again.
        /// </summary>
        private void buttonUndo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.Undo();
            }
            catch
            {
            }
        }

        private void buttonRedo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.Redo();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the combo's text, not the selected item, so a typed family name is passed to the
        /// command as it is written.
        /// </summary>
        private void comboBoxFontFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                // This check stops a command from being issued when TableView_FocusCellChanged
                // writes the focused cell's family into the combo.
                if (m_bInitializingControls)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(ChangeFontFamilyCommand.Create(m_tableView.Table, comboBoxFontFamily.Text));
            }
            catch
            {
            }
        }

        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_bInitializingControls)
                    return;

                int iSize;
                // Text that isn't an integer, such as "10.5" or "", is ignored without issuing a
                // command.
                if (m_tableView.CommandManager != null && Int32.TryParse(comboBoxFontSize.Text, out iSize))
                    m_tableView.CommandManager.ExecuteCommand(ChangeFontSizeCommand.Create(m_tableView.Table, iSize));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clicking toggles the button's Checked state through CheckOnClick before this runs. The
        /// command gets only the table, not the checked state, and CommandExecuted later sets
        /// Checked from the cell's resulting style. Setting Checked from code doesn't raise Click,
        /// so this handler has no initialization guard.
        /// </summary>
        private void buttonBold_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(BoldCommand.Create(m_tableView.Table));
            }
            catch
            {
            }
        }

        private void buttonItalics_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(ItalicCommand.Create(m_tableView.Table));
            }
            catch
            {
            }
        }

        private void buttonUnderline_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(UnderlineCommand.Create(m_tableView.Table));
            }
            catch
            {
            }
        }

        private void buttonAlignLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(HorizontalAlignmentCommand.Create(m_tableView.Table, HorizontalAlignment.left));
                // Runs even when there is no CommandManager, so the left/center/right buttons then
                // show the focused cell's unchanged alignment.
                AdjustHorizontalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void buttonAlignCenter_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(HorizontalAlignmentCommand.Create(m_tableView.Table, HorizontalAlignment.center));
                AdjustHorizontalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void buttonAlignRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(HorizontalAlignmentCommand.Create(m_tableView.Table, HorizontalAlignment.right));
                AdjustHorizontalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void buttonAlignTop_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(VerticalAlignmentCommand.Create(m_tableView.Table, VerticalAlignment.top));
                AdjustVerticalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void buttonAlignMiddle_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(VerticalAlignmentCommand.Create(m_tableView.Table, VerticalAlignment.middle));
                AdjustVerticalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void buttonAlignBottom_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(VerticalAlignmentCommand.Create(m_tableView.Table, VerticalAlignment.bottom));
                AdjustVerticalAlignmentCheckedState();
            }
            catch
            {
            }
        }

        private void colorPickerFontColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                // ToArgb packs the picker's color into a 32-bit ARGB integer, which is what the
                // command takes.
                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(ChangeColorCommand.Create(m_tableView.Table, colorPickerFontColor.Color.ToArgb()));
            }
            catch
            {
            }
        }

        private void colorPickerBackgroundColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(ChangeBackgroundColorCommand.Create(m_tableView.Table, colorPickerBackgroundColor.Color.ToArgb()));
            }
            catch
            {
            }
        }

        private void buttonMerge_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(MergeAllCommand.Create(m_tableView.Table));
            }
            catch
            {
            }
        }

        private void buttonSplit_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    m_tableView.CommandManager.ExecuteCommand(SplitAllCommand.Create(m_tableView.Table));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Items are matched by Name, and only the border choices change m_SelectedBorder. Any
        /// other clicked item leaves the previous choice in place, and that choice is applied again
        /// below. The clicked item's image is copied to the split button so the button shows, and
        /// reapplies, the last choice.
        /// </summary>
        private void splitButtonBorder_DropDownItemClicked(Object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem.Name == this.toolStripMenuItemBorderTop.Name)
                    m_SelectedBorder = SelectableBorders.Top;
                if (e.ClickedItem.Name == this.toolStripMenuItemBorderBottom.Name)
                    m_SelectedBorder = SelectableBorders.Bottom;
                if (e.ClickedItem.Name == this.toolStripMenuItemBorderLeft.Name)
                    m_SelectedBorder = SelectableBorders.Left;
                if (e.ClickedItem.Name == this.toolStripMenuItemBorderRight.Name)
                    m_SelectedBorder = SelectableBorders.Right;
                // Zero means the "no border" choice, and splitButtonBorder_ButtonClick treats it
                // as a special case.
                if (e.ClickedItem.Name == this.toolStripMenuItemNoBorder.Name)
                    m_SelectedBorder = 0;
                if (e.ClickedItem.Name == this.toolStripMenuItemOuterBorder.Name)
                    m_SelectedBorder = SelectableBorders.Left | SelectableBorders.Top | SelectableBorders.Right | SelectableBorders.Bottom;
                // Full border adds both inner flags to the four outer edges. For example, on a
                // selection of 2x2 cells this also covers the lines between the cells, which the
                // outer border leaves out.
                if (e.ClickedItem.Name == this.toolStripMenuItemFullBorder.Name)
                    m_SelectedBorder = SelectableBorders.Left | SelectableBorders.Top | SelectableBorders.Right | SelectableBorders.Bottom | SelectableBorders.InnerVertical | SelectableBorders.InnerHorizontal;

                // update the button's image ...
                if (e.ClickedItem.Image != null)
                    this.splitButtonBorder.Image = e.ClickedItem.Image;

                // perform the change ...
                splitButtonBorder_ButtonClick(this, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the remembered border flags with a transparent color and width 0.6. When the
        /// flags are zero, it applies all six flags with width 0 instead, which is how "no border"
        /// is carried out. Because m_SelectedBorder starts at zero, clicking the button before any
        /// drop-down choice runs that width-0 path.
        /// </summary>
        private void splitButtonBorder_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (m_tableView == null)
                    return;

                if (m_tableView.CommandManager != null)
                    if (m_SelectedBorder != 0)
                        m_tableView.CommandManager.ExecuteCommand(AddBorderCommand.Create(m_tableView.Table, m_SelectedBorder, Color.Transparent, (float)0.6));
                    else
                        m_tableView.CommandManager.ExecuteCommand(AddBorderCommand.Create(m_tableView.Table, SelectableBorders.Left | SelectableBorders.Top | SelectableBorders.Right | SelectableBorders.Bottom | SelectableBorders.InnerVertical | SelectableBorders.InnerHorizontal, Color.Transparent, 0));
            }
            catch
            {
            }
        }
        #endregion

        #region **************************************  Methods  **************************************

        /// <summary>
        /// Copies the focused cell's effective style into the controls. It is called both from
        /// CommandExecuted and as the view's FocusCellChanged handler. The initialization flag is
        /// set for the whole update so the writes to the font combos don't come back as commands.
        /// If there is no table, selection or focus cell, every control keeps its previous state.
        /// </summary>
        private void TableView_FocusCellChanged()
        {
            if (IsDisposed)
                return;

            // Avoid reentrancy
            m_bInitializingControls = true;

            try
            {
                // Indicates whether the formatting state toggle on or off.
                if (m_tableView != null && m_tableView.Table != null && m_tableView.Table.Selection != null && m_tableView.Table.Selection.FocusCell != null)
                {
                    CellBase oFocusCell = m_tableView.Table.Selection.FocusCell;
                    // GetEffectiveCellStyle is used rather than the cell's own settings. When it
                    // returns null, the font controls keep their old values, but the alignment
                    // buttons and the background picker are still updated below.
                    CellStyle oCellStyle = oFocusCell.GetEffectiveCellStyle();

                    if (oCellStyle != null)
                    {
                        comboBoxFontFamily.Text = oCellStyle.FontFamily;
                        comboBoxFontSize.Text = oCellStyle.FontHeightInPoints.ToString();

                        // Each toggle tests its own bit in the FontStyle flags. For example,
                        // Bold|Underline checks Bold and Underline and unchecks Italics.
                        if ((oCellStyle.FontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
                            buttonBold.Checked = true;
                        else
                            buttonBold.Checked = false;

                        if ((oCellStyle.FontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
                            buttonItalics.Checked = true;
                        else
                            buttonItalics.Checked = false;

                        if ((oCellStyle.FontStyle & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
                            buttonUnderline.Checked = true;
                        else
                            buttonUnderline.Checked = false;
                    }

                    // These two methods read the selection's focus cell themselves instead of
                    // using oFocusCell.
                    AdjustHorizontalAlignmentCheckedState();
                    AdjustVerticalAlignmentCheckedState();

                    // disable BackColor-ColorPicker if Cell contains a BackgroundImage
                    if (oFocusCell.BackgroundImage != null)
                        colorPickerBackgroundColor.Enabled = false;
                    else
                        colorPickerBackgroundColor.Enabled = true;
                }
            }
            catch
            {
            }

            // Cleared outside the try block so that an exception while updating cannot leave the
            // font combos ignoring later user changes.
            m_bInitializingControls = false;
        }

        /// <summary>
        /// Makes the three horizontal-alignment buttons act like radio buttons: at most one is
        /// checked, matching the focused cell. All three are cleared when the selection is empty or
        /// the alignment has no button.
        /// </summary>
        private void AdjustHorizontalAlignmentCheckedState()
        {
            try
            {
                // This check uses Selection.IsEmpty rather than a null FocusCell. If FocusCell is
                // null here, the switch throws and the catch below leaves the buttons unchanged.
                if (m_tableView != null && m_tableView.Table != null && m_tableView.Table.Selection != null && !m_tableView.Table.Selection.IsEmpty)
                {
                    CellBase oCell = m_tableView.Table.Selection.FocusCell;

                    switch (oCell.HorizontalAlignment)
                    {
                        case HorizontalAlignment.left:
                            buttonAlignLeft.Checked = true;
                            buttonAlignCenter.Checked = false;
                            buttonAlignRight.Checked = false;
                            break;
                        case HorizontalAlignment.center:
                            buttonAlignLeft.Checked = false;
                            buttonAlignCenter.Checked = true;
                            buttonAlignRight.Checked = false;
                            break;
                        case HorizontalAlignment.right:
                            buttonAlignLeft.Checked = false;
                            buttonAlignCenter.Checked = false;
                            buttonAlignRight.Checked = true;
                            break;
                        default:
                            buttonAlignLeft.Checked = false;
                            buttonAlignCenter.Checked = false;
                            buttonAlignRight.Checked = false;
                            break;
                    }
                }
                else
                {
                    buttonAlignLeft.Checked = false;
                    buttonAlignCenter.Checked = false;
                    buttonAlignRight.Checked = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does the same for top/middle/bottom, using the focused cell's VerticalAlignment.
        /// </summary>
        private void AdjustVerticalAlignmentCheckedState()
        {
            try
            {
                if (m_tableView != null && m_tableView.Table != null && m_tableView.Table.Selection != null && !m_tableView.Table.Selection.IsEmpty)
                {
                    CellBase oCell = m_tableView.Table.Selection.FocusCell;

                    switch (oCell.VerticalAlignment)
                    {
                        case VerticalAlignment.top:
                            buttonAlignTop.Checked = true;
                            buttonAlignMiddle.Checked = false;
                            buttonAlignBottom.Checked = false;
                            break;
                        case VerticalAlignment.middle:
                            buttonAlignTop.Checked = false;
                            buttonAlignMiddle.Checked = true;
                            buttonAlignBottom.Checked = false;
                            break;
                        case VerticalAlignment.bottom:
                            buttonAlignTop.Checked = false;
                            buttonAlignMiddle.Checked = false;
                            buttonAlignBottom.Checked = true;
                            break;
                        default:
                            buttonAlignTop.Checked = false;
                            buttonAlignMiddle.Checked = false;
                            buttonAlignBottom.Checked = false;
                            break;
                    }
                }
                else
                {
                    buttonAlignTop.Checked = false;
                    buttonAlignMiddle.Checked = false;
                    buttonAlignBottom.Checked = false;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region **************************************  Properties  **************************************

        /// <summary>
        /// Sets or retrieves the TableView displaying the Document.
        /// </summary>
        [Category("Data"),
         Description("The table-view that displays the manipulated table.")]
        public TableView TableView
        {
            get
            {
                return m_tableView;
            }

            // Moves the subscriptions from the previous view to the new one. Removing a handler
            // with a new delegate works because delegates with the same target and method compare
            // equal.
            set
            {
                if (m_tableView != null)
                {
                    m_tableView.FocusCellChanged -= new TableView.FocusCellEventHandler(TableView_FocusCellChanged);
                    if (m_tableView.CommandManager != null)
                        m_tableView.CommandManager.CommandExecuted -= new EventHandler(CommandManager_CommandExecuted);
                    m_tableView.ZoomFactorChanged -= new EventHandler(TableView_ZoomFactorChanged);
                }

                m_tableView = value;

                if (m_tableView != null)
                {
                    // Adjust the state of the various controls when the focuscell is changed in the table-view
                    m_tableView.FocusCellChanged -= new TableView.FocusCellEventHandler(TableView_FocusCellChanged);
                    // Removing before adding leaves exactly one subscription when the same view is
                    // assigned twice, so the handlers don't run twice per event.
                    m_tableView.FocusCellChanged += new TableView.FocusCellEventHandler(TableView_FocusCellChanged);

                    // The CommandExecuted subscription is made only if the view has a
                    // CommandManager at the moment of assignment. Without it, the undo/redo
                    // buttons and the resync after commands are not updated.
                    if (m_tableView.CommandManager != null)
                    {
                        m_tableView.CommandManager.CommandExecuted -= new EventHandler(CommandManager_CommandExecuted);
                        m_tableView.CommandManager.CommandExecuted += new EventHandler(CommandManager_CommandExecuted);
                    }

                    m_tableView.ZoomFactorChanged -= new EventHandler(TableView_ZoomFactorChanged);
                    m_tableView.ZoomFactorChanged += new EventHandler(TableView_ZoomFactorChanged);

                    // now adjust the undo/redo buttons ...
                    UpdateUndoRedo();
                }
            }
        }

        /// <summary>
        /// Hidden from the designer and property grid because the value belongs to the attached
        /// view and is not stored with the toolbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double ZoomFactor
        {
            get
            {
                if (m_tableView != null)
                    return m_tableView.ZoomFactor;

                // With no view attached, the reported zoom is 1, so the display starts at "100%".
                return 1;
            }
            set
            {
                if (m_tableView == null)
                    return;

                try
                {
                    m_tableView.ZoomFactor = value;
                    // The button states use the view's ZoomFactor read back after the assignment,
                    // not the value requested. For example, at the view's maximum, Zoom-in is
                    // disabled and Zoom-out stays enabled.
                    toolStripButtonZoomOut.Enabled = m_tableView.ZoomFactor > m_tableView.MinimumZoomFactor;
                    toolStripButtonZoomIn.Enabled = m_tableView.ZoomFactor < m_tableView.MaximumZoomFactor;

                    UpdateZoomFactorDisplay();
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
