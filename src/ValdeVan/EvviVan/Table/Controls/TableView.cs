/*
 * Shows a table by having a TableBitmapRenderer draw it into one bitmap. OnPaint draws that bitmap
 * shifted by the scroll position, and clicks are mapped back to cells through the cell rectangles
 * the renderer reports. Changes to zoom, layout settings, selection, table or executed commands
 * all lead to UpdateTableBitmap, which rebuilds the bitmap and the cell map, resizes the scroll
 * area and moves the edit box. Cell changes are built as commands and passed to Execute, and the
 * command manager's CommandExecuted event triggers the redraw. In-place editing uses one TextBox
 * child that is created lazily over the focused cell, and EndEdit turns its text into a content
 * change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Shows a <see cref="Table2D"/> (drawn by a <see cref="TableBitmapRenderer"/>) in a scrollable
    /// view. Cells are selected with the mouse or the arrow keys; when editing is allowed, a
    /// double click, F2 or typing edits the focused cell. Changes go through the command manager
    /// so they can be undone.
    /// </summary>
    public class TableView : Panel
    {
        /// <summary>
        /// Handler of <see cref="FocusCellChanged"/>.
        /// </summary>
        public delegate void FocusCellEventHandler();

        /// <summary>
        /// SetTable moves the FocusCellChanged subscription of the table's selection along with
        /// this field, so only the shown table's focus changes reach the view.
        /// </summary>
        private Table2D m_Table;
        private CommandManager m_CommandManager;
        /// <summary>
        /// Owned by the view: UpdateTableBitmap and Dispose dispose it before replacing or dropping
        /// it.
        /// </summary>
        private Bitmap m_TableBitmap;
        /// <summary>
        /// Cell rectangles in unscrolled bitmap coordinates, copied from the last renderer. It is
        /// null when no table is shown, and then hit testing finds no cell and the edit box is not
        /// moved.
        /// </summary>
        private Dictionary<Position, RectangleF> m_DrawnCells;
        /// <summary>
        /// FitToWindow sets this to -1 for a moment so the ZoomFactor setter always sees a change.
        /// </summary>
        private double m_ZoomFactor = 1.0;
        /// <summary>
        /// The row limit takes effect only when CreateRenderer's checks pass; m_LastRow -1 means
        /// all rows.
        /// </summary>
        private bool m_LimitScroll;
        private int m_LastRow = -1;
        /// <summary>
        /// Print layout factors set by ApplyPrintLayout. Every later renderer gets them until they
        /// are set again.
        /// </summary>
        private double m_AdditionalLineSpaceFactor;
        private double m_AdditionalCellSpaceFactor;
        private double m_FontSizeFactor = 1.0;
        /// <summary>
        /// Created on the first BeginEdit. m_EditPosition keeps the cell where editing started, so
        /// EndEdit writes to that cell.
        /// </summary>
        private TextBox m_EditBox;
        private Position m_EditPosition;

        public TableView()
        {
            this.DoubleBuffered = true;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Selectable lets the panel take keyboard focus. UserPaint and AllPaintingInWmPaint
            // leave all drawing to OnPaint, and ResizeRedraw repaints after a resize.
            this.SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this.TabStop = true;
            this.GridColor = Color.LightGray;
            this.UseGridLines = true;
            // Editable is true while EditMode stays false, so by default no cell can be edited
            // until EditMode is set.
            this.Editable = true;
            this.ZoomKey = Keys.Control;
            this.MinimumZoomFactor = 0.1;
            this.MaximumZoomFactor = 10.0;
            // These go through the step properties, which clamp the values to at least 1.
            this.VerticalScrollStep = 10;
            this.HorizontalScrollStep = 10;
        }

        #region Events

        /// <summary>Raised when another cell becomes the focused cell.</summary>
        public event FocusCellEventHandler FocusCellChanged;

        /// <summary>Raised when the zoom factor changes.</summary>
        public event EventHandler ZoomFactorChanged;

        /// <summary>Raised before the table bitmap is drawn again.</summary>
        public event EventHandler BeforeUpdateTableBitmap;

        #endregion

        #region Properties

        /// <summary>The shown table.</summary>
        public Table2D Table
        {
            get { return m_Table; }
        }

        /// <summary>Executes the changes made in the view (undo/redo).</summary>
        public CommandManager CommandManager
        {
            get { return m_CommandManager; }
            // The handler is detached from the old manager before the field changes, so a replaced
            // manager no longer redraws this view or holds a reference to it.
            set
            {
                if (m_CommandManager != null)
                    m_CommandManager.CommandExecuted -= CommandManager_CommandExecuted;
                m_CommandManager = value;
                if (m_CommandManager != null)
                    m_CommandManager.CommandExecuted += CommandManager_CommandExecuted;
            }
        }

        /// <summary>The focused (main) cell, or null.</summary>
        public CellBase CurrentCell
        {
            // Null when no table is shown or the table has no selection.
            get { return m_Table == null || m_Table.Selection == null ? null : m_Table.Selection.FocusCell; }
        }

        /// <summary>Resolves attribute links and text ids when drawing.</summary>
        public ITextResolver RefsResolver { get; set; }

        public Color GridColor { get; set; }

        public bool UseGridLines { get; set; }

        public bool DrawControlBorder { get; set; }

        /// <summary>False makes the view read-only.</summary>
        public bool Editable { get; set; }

        /// <summary>True switches cell editing on (only when Editable).</summary>
        public bool EditMode { get; set; }

        /// <summary>Key that must be held to zoom with the mouse wheel.</summary>
        public Keys ZoomKey { get; set; }

        public double MinimumZoomFactor { get; set; }

        public double MaximumZoomFactor { get; set; }

        public double ZoomFactor
        {
            get { return m_ZoomFactor; }
            set
            {
                // The value is clamped into the minimum–maximum range first: with 0.1 and 10, a
                // value of 12 becomes 10 and 0.05 becomes 0.1.
                double zoom = Math.Max(MinimumZoomFactor, Math.Min(MaximumZoomFactor, value));
                // A change below 1e-9 counts as none: no redraw and no ZoomFactorChanged.
                if (Math.Abs(zoom - m_ZoomFactor) < 1e-9)
                    return;
                m_ZoomFactor = zoom;
                UpdateTableBitmap();
                EventHandler handler = ZoomFactorChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Margin (pixels) left of the table.</summary>
        public int ViewMarginX { get; set; }

        /// <summary>Margin (pixels) above the table.</summary>
        public int ViewMarginY { get; set; }

        public int ViewFactorX { get; set; }

        public int ViewFactorY { get; set; }

        public int ScaleFactorPerGridCellUnit { get; set; }

        public int ScaleFactorPerPrintedCellUnit { get; set; }

        /// <summary>Pixels scrolled per vertical scroll step.</summary>
        public int VerticalScrollStep
        {
            get { return VerticalScroll.SmallChange; }
            // SmallChange is clamped to at least 1, so 0 or a negative value becomes 1.
            set { VerticalScroll.SmallChange = Math.Max(1, value); }
        }

        /// <summary>Pixels scrolled per horizontal scroll step.</summary>
        public int HorizontalScrollStep
        {
            get { return HorizontalScroll.SmallChange; }
            set { HorizontalScroll.SmallChange = Math.Max(1, value); }
        }

        /// <summary>True zooms the table to fit the view whenever it is shown or resized.</summary>
        public bool ForceOptimalCellSize { get; set; }

        private bool EditingAllowed
        {
            // Also passed to the renderer as UserTextFormatInfoAvailable, so the drawing depends
            // on whether editing is possible.
            get { return Editable && EditMode && m_Table != null; }
        }

        #endregion

        #region Table

        /// <summary>Shows the table; <paramref name="resetView"/> scrolls back to the top left.</summary>
        public void SetTable(Table2D table, bool resetView)
        {
            // A pending edit is dropped, because its position refers to the table being replaced.
            EndEdit(false);
            if (m_Table != null && m_Table.Selection != null)
                m_Table.Selection.FocusCellChanged -= Selection_FocusCellChanged;
            m_Table = table;
            if (m_Table != null && m_Table.Selection != null)
                m_Table.Selection.FocusCellChanged += Selection_FocusCellChanged;
            if (resetView)
                AutoScrollPosition = Point.Empty;
            // FitToWindow redraws through the ZoomFactor setter, so UpdateTableBitmap is only
            // called directly when no fitting is wanted.
            if (ForceOptimalCellSize)
                FitToWindow();
            else
                UpdateTableBitmap();
            // Raised here because the focus cell may differ in the new table even though no
            // selection event fired.
            OnFocusCellChanged();
        }

        /// <summary>Shows the table (see <see cref="SetTable"/>).</summary>
        public void LoadTable(Table2D table, bool resetView)
        {
            SetTable(table, resetView);
        }

        /// <summary>Shows the table (see <see cref="SetTable"/>).</summary>
        public void ShowTable(Table2D table, bool resetView)
        {
            SetTable(table, resetView);
        }

        /// <summary>Shows a list view (the layout of a list definition).</summary>
        public void TableView_SetView(FlexListView view, bool resetView)
        {
            // FlexListView is passed on as a Table2D, so it is shown like any other table.
            SetTable(view, resetView);
        }

        /// <summary>
        /// Shows only the rows before <paramref name="lastRow"/> (all rows for -1) when
        /// <paramref name="limit"/> is true.
        /// </summary>
        public void LimitScroll(bool limit, int lastRow, int firstRow, int firstColumn, int stepRows)
        {
            m_LimitScroll = limit;
            m_LastRow = lastRow;
            // The step is 10 pixels per row, so a stepRows of 3 scrolls 30 pixels; 0 or less keeps
            // the current step.
            if (stepRows > 0)
                VerticalScrollStep = stepRows * 10;
            UpdateTableBitmap();
        }

        /// <summary>
        /// Draws the table as it is printed: with the additional line and cell spacing and the
        /// font size factor, limited to the rows before <paramref name="lastRow"/> (-1: all).
        /// </summary>
        public void ApplyPrintLayout(bool limit, int lastRow, double additionalLineSpaceFactor, double additionalCellSpaceFactor, double fontSizeFactor)
        {
            m_LimitScroll = limit;
            m_LastRow = lastRow;
            m_AdditionalLineSpaceFactor = additionalLineSpaceFactor;
            m_AdditionalCellSpaceFactor = additionalCellSpaceFactor;
            m_FontSizeFactor = fontSizeFactor;
            // The factors are kept, and every later redraw uses them until this method is called
            // again.
            UpdateTableBitmap();
        }

        /// <summary>Zooms so that the whole table fits into the view.</summary>
        public void FitToWindow()
        {
            if (m_Table == null)
            {
                UpdateTableBitmap();
                return;
            }
            Size size;
            // Measures the table at zoom 1 with a separate renderer that is disposed right after.
            // The shown bitmap is not touched.
            using (TableBitmapRenderer renderer = CreateRenderer(1.0))
            {
                m_Table.Accept(renderer);
                size = renderer.VirtualBitmapSize;
            }
            if (size.Width <= 0 || size.Height <= 0)
                return;
            // Two pixels are kept free, and the smaller ratio is used so both dimensions fit. For
            // example, a client of 402x302 and a table of 800x300 give min(0.5, 1.0) = 0.5, which
            // the setter then clamps.
            double factor = Math.Min((ClientSize.Width - 2.0) / size.Width, (ClientSize.Height - 2.0) / size.Height);
            if (factor > 0)
            {
                // With -1 the setter always sees a change, so it redraws and raises
                // ZoomFactorChanged even if the fitted factor equals the current zoom.
                m_ZoomFactor = -1;
                ZoomFactor = factor;
            }
        }

        #endregion

        #region Cell changes

        /// <summary>
        /// Sets the content of the cell; with <paramref name="isLink"/> the content is an attribute
        /// link to the objects in <paramref name="linkReferences"/>.
        /// </summary>
        public void ChangeCellContent(Position position, string content, bool isLink = false, long[] linkReferences = null)
        {
            // Positions outside the table are ignored without a command.
            if (m_Table == null || !m_Table.IsValidPosition(position))
                return;
            CellBase cell = m_Table.GetMainCell(position);
            List<ICommand> commands = new List<ICommand>();
            // The content change is always issued. The link switch is added only when the cell's
            // link state differs from isLink.
            commands.Add(ChangeContentCommand.Create(m_Table, position, content));
            if (cell != null && cell.IsLink != isLink)
                commands.Add(SwitchIsLinkCommand.Create(m_Table, position));
            // Link references are set only for text cells, and an empty array is used when a link
            // is wanted but no references are given.
            if (cell is TextCell && (isLink || linkReferences != null))
                commands.Add(ChangeLinkReferencesCommand.Create(m_Table, position, linkReferences ?? new long[0]));
            // All parts go into one macro command, so the change is undone as one step.
            Execute(MacroCommand.Create(commands.ToArray()));
        }

        /// <summary>Removes the background image of the cell and, when given, sets its content.</summary>
        public void RemoveBackgroundImageAndChangeCellContent(Position position, string content)
        {
            if (m_Table == null || !m_Table.IsValidPosition(position))
                return;
            List<ICommand> commands = new List<ICommand>();
            commands.Add(DeleteBackgroundImageCommand.Create(m_Table, position));
            // With null content only the background image is removed; the macro is still one undo
            // step.
            if (content != null)
                commands.Add(ChangeContentCommand.Create(m_Table, position, content));
            Execute(MacroCommand.Create(commands.ToArray()));
        }

        /// <summary>Sets the image file as background image of the cell.</summary>
        public void CreateNewBackgroundImageFromFile(Position position, string fileName)
        {
            Execute(SetBackgroundImageCommand.Create(m_Table, position, fileName));
        }

        /// <summary>Embeds the (file) background image of the cell into the table.</summary>
        public void SwitchCellBackgroundImageEmbeddedState(Position position)
        {
            Execute(EmbedBackgroundImageCommand.Create(m_Table, position));
        }

        /// <summary>Switches the cell between text and attribute link.</summary>
        public void SwitchCellAttributeLinkState(Position position)
        {
            Execute(SwitchIsLinkCommand.Create(m_Table, position));
        }

        private void Execute(ICommand command)
        {
            if (command == null)
                return;
            // With a manager, the redraw comes from CommandExecuted. Without one, the view redraws
            // only when Execute reports success.
            if (m_CommandManager != null)
                m_CommandManager.ExecuteCommand(command);
            else if (command.Execute())
                UpdateTableBitmap();
        }

        private void CommandManager_CommandExecuted(object sender, EventArgs e)
        {
            UpdateTableBitmap();
        }

        #endregion

        #region Drawing

        private TableBitmapRenderer CreateRenderer(double zoomFactor)
        {
            TableBitmapRenderer renderer = new TableBitmapRenderer();
            renderer.ZoomFactor = zoomFactor;
            renderer.GridColor = GridColor;
            renderer.DrawGrid = UseGridLines;
            renderer.AttributeLinkResolver = RefsResolver;
            renderer.TopLeftMargin = new Point(ViewMarginX, ViewMarginY);
            // The same margin is used on both sides, so the bitmap is 2*ViewMarginX wider and
            // 2*ViewMarginY taller than the table.
            renderer.BottomRightMargin = new Point(ViewMarginX, ViewMarginY);
            renderer.AdditionalLineSpaceFactor = m_AdditionalLineSpaceFactor;
            renderer.AdditionalCellSpaceFactor = m_AdditionalCellSpaceFactor;
            renderer.FontSizeFactor = m_FontSizeFactor;
            renderer.UserTextFormatInfoAvailable = EditingAllowed;
            // The partial range applies only when the limit is on, m_LastRow lies between 1 and
            // the row count minus 1, and there are columns. For example, lastRow 5 of 20 rows with
            // 4 columns draws rows 0–4 and columns 0–3, while -1 or a value of 20 or more draws
            // every row.
            if (m_LimitScroll && m_LastRow > 0 && m_Table != null && m_LastRow < m_Table.Rows.Count && m_Table.Columns.Count > 0)
                renderer.SetPartialRange(new Range(0, 0, m_LastRow - 1, m_Table.Columns.Count - 1));
            return renderer;
        }

        /// <summary>Draws the table bitmap again and repaints the view.</summary>
        public void UpdateTableBitmap()
        {
            // Handlers run before the old bitmap is disposed and also when no table is shown.
            EventHandler handler = BeforeUpdateTableBitmap;
            if (handler != null)
                handler(this, EventArgs.Empty);

            if (m_TableBitmap != null)
            {
                m_TableBitmap.Dispose();
                m_TableBitmap = null;
            }
            m_DrawnCells = null;

            if (m_Table != null)
            {
                using (TableBitmapRenderer renderer = CreateRenderer(m_ZoomFactor))
                {
                    m_Table.Accept(renderer);
                    m_TableBitmap = renderer.Bitmap;
                    if (renderer.DrawnCells != null)
                        m_DrawnCells = new Dictionary<Position, RectangleF>(renderer.DrawnCells);
                }
            }

            // The scroll area follows the bitmap size, so the scroll bars cover the whole drawn
            // table; it is empty without a table.
            AutoScrollMinSize = m_TableBitmap == null ? Size.Empty : m_TableBitmap.Size;
            // The cell rectangles may have moved, for example after zooming, so an open edit box
            // follows its cell.
            if (m_EditBox != null && m_EditBox.Visible)
                PlaceEditBox();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_TableBitmap != null)
                e.Graphics.DrawImage(m_TableBitmap, AutoScrollPosition.X, AutoScrollPosition.Y, m_TableBitmap.Width, m_TableBitmap.Height);
            if (DrawControlBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The table is fitted again on every resize, and the zoom follows the client size.
            if (ForceOptimalCellSize && m_Table != null)
                FitToWindow();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if (m_EditBox != null && m_EditBox.Visible)
                PlaceEditBox();
            // The whole bitmap is drawn at the new offset, so the full client area is repainted.
            Invalidate();
        }

        #endregion

        #region Mouse and keyboard

        private bool TryGetPositionAt(Point clientPoint, out Position position)
        {
            position = new Position(-1, -1);
            if (m_DrawnCells == null)
                return false;
            // Client coordinates are turned into bitmap coordinates: client (10,10) with 50 pixels
            // scrolled down becomes (10,60).
            PointF p = new PointF(clientPoint.X - AutoScrollPosition.X, clientPoint.Y - AutoScrollPosition.Y);
            // A linear search where the first rectangle that contains the point wins.
            foreach (KeyValuePair<Position, RectangleF> entry in m_DrawnCells)
            {
                if (entry.Value.Contains(p))
                {
                    position = entry.Key;
                    return true;
                }
            }
            return false;
        }

        private Rectangle GetCellClientRectangle(Position position)
        {
            RectangleF rect;
            if (m_DrawnCells == null || !m_DrawnCells.TryGetValue(position, out rect))
                return Rectangle.Empty;
            // The position is truncated and the size is rounded up, so a width of 20.3 becomes 21
            // and the box covers the whole cell.
            return new Rectangle((int)rect.X + AutoScrollPosition.X, (int)rect.Y + AutoScrollPosition.Y, (int)Math.Ceiling(rect.Width), (int)Math.Ceiling(rect.Height));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus makes later key events reach OnKeyDown and OnKeyPress.
            Focus();
            // A pending edit is committed before the selection changes, so it goes to the cell
            // that was being edited.
            EndEdit(true);
            Position position;
            if (m_Table == null || m_Table.Selection == null || !TryGetPositionAt(e.Location, out position))
                return;

            CellBase focus = m_Table.Selection.FocusCell;
            // Shift extends a range from the current focus cell to the clicked cell; otherwise
            // SelectCell receives whether Control is held.
            if ((ModifierKeys & Keys.Shift) == Keys.Shift && focus != null)
                m_Table.Selection.SelectRange(focus.Row, focus.Column, position.Row, position.Column);
            else
                m_Table.Selection.SelectCell(position, (ModifierKeys & Keys.Control) == Keys.Control);
            UpdateTableBitmap();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (EditingAllowed && CurrentCell != null)
                BeginEdit(null);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ZoomKey != Keys.None && (ModifierKeys & ZoomKey) == ZoomKey)
            {
                // Each wheel notch multiplies or divides the zoom by 1.1, for example 1.0 → 1.1 →
                // 1.21. The base handler is skipped, so zooming does not also scroll.
                ZoomFactor = ZoomFactor * (e.Delta > 0 ? 1.1 : 1.0 / 1.1);
                return;
            }
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    // Arrow keys are normally used by the form for focus navigation; returning
                    // true here sends them to OnKeyDown.
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            CellBase focus = CurrentCell;
            if (focus == null)
                return;
            int row = focus.Row, column = focus.Column;
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                // Down and Right skip past the span of a merged cell: a cell at row 2 with RowSpan
                // 3 moves to row 5. Up and Left step by one, and GetMainCell then resolves a
                // merged area to its main cell.
                case Keys.Down: row += Math.Max(1, focus.RowSpan); break;
                case Keys.Left: column--; break;
                case Keys.Right: column += Math.Max(1, focus.ColSpan); break;
                case Keys.F2:
                    if (EditingAllowed)
                        BeginEdit(null);
                    e.Handled = true;
                    return;
                case Keys.Delete:
                    if (EditingAllowed)
                        ChangeCellContent(focus.Position, "", focus.IsLink);
                    e.Handled = true;
                    return;
                default:
                    return;
            }
            // Moves past the table edge do nothing, but the key is still marked as handled.
            if (m_Table.IsValidPosition(row, column))
            {
                m_Table.Selection.SelectCell(m_Table.GetMainCell(row, column).Position);
                UpdateTableBitmap();
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // A printable character starts editing, and that character replaces the cell's text.
            if (EditingAllowed && CurrentCell != null && !char.IsControl(e.KeyChar))
            {
                BeginEdit(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        #endregion

        #region In-place editing

        private void BeginEdit(string initialText)
        {
            CellBase cell = CurrentCell;
            if (cell == null)
                return;
            if (m_EditBox == null)
            {
                // Created once and hidden. Leaving the box commits the edit, and it is hosted as a
                // child so its bounds are in client coordinates.
                m_EditBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
                m_EditBox.KeyDown += EditBox_KeyDown;
                m_EditBox.Leave += (s, e) => EndEdit(true);
                Controls.Add(m_EditBox);
            }
            m_EditPosition = cell.Position;
            // Given text replaces the content. Otherwise the current content is shown if it is a
            // string, or an empty box if it is not.
            m_EditBox.Text = initialText ?? (cell.Content as string ?? "");
            PlaceEditBox();
            m_EditBox.Visible = true;
            m_EditBox.Focus();
            // The caret goes to the end, so typing continues after the existing or first
            // character.
            m_EditBox.SelectionStart = m_EditBox.Text.Length;
        }

        private void PlaceEditBox()
        {
            Rectangle rect = GetCellClientRectangle(m_EditPosition);
            // When the cell was not drawn, for example because it lies beyond the row limit, the
            // box keeps its previous bounds.
            if (!rect.IsEmpty)
                m_EditBox.Bounds = rect;
        }

        private void EndEdit(bool apply)
        {
            if (m_EditBox == null || !m_EditBox.Visible)
                return;
            // Hiding the box first makes nested calls return early, such as Leave firing when
            // focus moves away.
            m_EditBox.Visible = false;
            if (apply && m_Table != null && m_Table.IsValidPosition(m_EditPosition))
            {
                CellBase cell = m_Table.GetMainCell(m_EditPosition);
                string text = m_EditBox.Text;
                // When the text is unchanged, no command is issued, so no empty undo step is
                // created.
                if (cell != null && !string.Equals(cell.Content as string, text))
                    ChangeCellContent(m_EditPosition, text, cell.IsLink);
            }
            // Focus goes back to the view so arrow keys and typing work again.
            Focus();
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EndEdit(true);
                // SuppressKeyPress also keeps the key from reaching the TextBox as a character.
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndEdit(false);
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        #endregion

        private void Selection_FocusCellChanged(object sender, EventArgs e)
        {
            OnFocusCellChanged();
        }

        protected virtual void OnFocusCellChanged()
        {
            // The handler takes no arguments, so subscribers read CurrentCell to learn the new
            // focus.
            FocusCellEventHandler handler = FocusCellChanged;
            if (handler != null)
                handler();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the property to null also detaches the CommandExecuted handler.
                CommandManager = null;
                if (m_TableBitmap != null)
                {
                    m_TableBitmap.Dispose();
                    m_TableBitmap = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
