using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
	#region PropertyCell class

	/// <summary>
	/// This class contains the cells of the <see cref="PropertyGrid"/>.
	/// </summary>
	internal class PropertyCell
	{


        #region Fields

        #region PropertyCell class static fields
        private static Label measureLabel = new Label();
        private static Panel measurePanel = new Panel();
        private static bool measureLabelReady = false;
        #endregion // PropertyCell class static fields

        #region instance fields of the PropertyCell class

        // next few are for temp GUI display issues - does not effect table topology at runtime.
        private int paddingRight = 2;
        private int paddingLeft = 2;
        private int paddingTop = 2;
        private int paddingBottom = 2;
        private string valueButtonText = "...";

        private Point location;
        private PropertyCellTable ownerTable;
        private CellType type;
        private string value;
        private string ident;

        // for DrawGrid
        private Control controlToAlign;
        private List<string> values = new List<string>();
        private List<string> valueNames = new List<string>();
        private int maxWidth = -1;
        private int minWidth = -1;  // -1 = ignored
        private int maxHeight = -1;
        private int minHeight = -1;
        private int rowSpan = 1;
        private int columnSpan = 1;
        private int rowIndex = -1;
        private int columnIndex = -1;
        private int neededWidth;
        private int neededHeight;
        private ColumnType role = ColumnType.Nothing;
        private Control control;
        internal bool valueButtonShown;
        private bool visible;

        private List<string> valuesBkp;
        private List<string> valueNamesBkp;

        internal bool enabled = true;
        internal bool enabledNew = true;

        /// <summary>
        /// Handles the <see cref="CellEvent"/> of the cell.
        /// </summary>
        private EventHandler<CellEventArgs> cellEvent;
        #endregion // instance fields of the PropertyCell class
        #endregion // Fields


        #region Properties

        #region Properties of PropertyCell class

        // next few are for temp GUI display issues - does not effect table topology at runtime.
        public int HorizontalPadding { get { return paddingLeft + paddingRight; } }
        public int VerticalPadding { get { return paddingTop + paddingBottom; } }
        public int PaddingBottom
        {
            get { return paddingBottom; }
            set
            {
                paddingBottom = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    paddingBottom = (int)(paddingBottom * (graphics.DpiY / 96f));
                    graphics.Dispose();
                }
                catch(Exception exc)
                {
                }
            }
        }
        public int PaddingTop
        {
            get { return paddingTop; }
            set
            {
                paddingTop = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    paddingTop = (int)(paddingTop * (graphics.DpiY / 96f));
                    graphics.Dispose();
                }
                catch(Exception exc)
                {
                }
            }
        }
        public int PaddingLeft
        {
            get { return paddingLeft; }
            set
            {
                paddingLeft = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    paddingLeft = (int)(paddingLeft * (graphics.DpiX / 96f));
                    graphics.Dispose();
                }
                catch
                {
                }
            }
        }
        public int PaddingRight
        {
            get { return paddingRight; }
            set
            {
                paddingRight = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    paddingRight = (int)(paddingRight * (graphics.DpiX / 96f));
                    graphics.Dispose();
                }
                catch(Exception exc)
                {
                }
            }
        }

        internal PropertyCellTable OwnerTable { get { return ownerTable; } }

        public ColumnType Role
        {
            get { return role; }
            set { role = value; }
        }


        #region Ident
        /// <summary>
        /// Identifier. This can be used to give a name to the cell.
        /// </summary>
        public string Ident
        {
            get { return ident; }
            set { ident = value; }
        }

        #endregion Ident

        #region ValueNames
        /// <summary>
        /// Set this for a combobox, listbox, checkedlistbox, radiobutton or listview.
        /// </summary>
        public List<string> ValueNames
        {
            get
            {
                valueNamesBkp = new List<string>(valueNames);
                return valueNames;
            }
            // Both the setter and the getter refresh valueNamesBkp, so UpdateValueNames compares the new
            // list with the copy taken at the last read or write. If the list returned by the
            // getter is changed in place, UpdateValueNames will still see a difference when it runs.
            set
            {
                // Assigning an equal list does nothing, so the radio buttons are not rebuilt and
                // the combo box formatting is not reset. The check is by element equality, not by
                // reference.
                if (ListsEqual(valueNames, value)) return;
                // The assigned list is stored as it is, not copied, so whoever assigned it and
                // this cell share the same list.
                this.valueNames = value;
                // The backup is still the old snapshot at this point, so UpdateValueNames sees the change
                // and rebuilds. Refreshing the backup before this call would make UpdateValueNames return
                // without doing anything.
                UpdateValueNames();
                valueNamesBkp = new List<string>(valueNames);
            }
        }

        #endregion ValueNames

        #region Values
        /// <summary>
        /// Set this for a combobox, listbox, checkedlistbox, radiobutton or listview.
        /// </summary>
        public List<string> Values
        {
            // Each read takes a new snapshot into valuesBkp. A caller can then change the returned
            // list in place and call UpdateValues, which will find a difference and rebuild the
            // controls.
            get
            {
                valuesBkp = new List<string>(values);
                return values;
            }
            set
            {
                // Assigning an equal list does nothing, so the combo box items and radio buttons
                // are not rebuilt.
                if (ListsEqual(values, value)) return;
                this.values = value;
                // The rebuild has to run before the backup is refreshed. Otherwise UpdateValues would
                // compare the new list with itself and return early.
                UpdateValues();
                valuesBkp = new List<string>(values);
            }
        }

        #endregion Values

        #region Type
        /// <summary>
        /// Normally a cell uses a label for display and a textbox for values.
        /// This property determines whether e.g. a combobox, a button, etc. should be instantiated.
        /// </summary>
        public CellType Type
        {
            get { return type; }
            // Each assignment creates a new control and drops the old one. Setting Type twice
            // leaves the first control unreferenced, and its event handlers are still attached to
            // this cell.
            set
            {
                type = value;
                switch(type)
                {
                    case CellType.GroupCell:
                        // The padding setters below run the incoming values through DPI scaling
                        // again.
                        control = new CellGroupBox(this);
                        CellGroupBox groupControl = control as CellGroupBox;
                        groupControl.LocationChanged += OnGroupLocationChanged;
                        if(ownerTable != null) groupControl.DrawGridHandler = new DrawGrid(ownerTable.drawGroupGrid);
                        // These go through the property setters, not the fields, so each value is
                        // multiplied by the DPI factor. Values that are already scaled get scaled
                        // a second time, for example 2 at 144 DPI becomes 3.
                        PaddingBottom = groupControl.PaddingBottom;
                        PaddingLeft = groupControl.PaddingLeft;
                        PaddingRight = groupControl.PaddingRight;
                        PaddingTop = groupControl.PaddingTop;
                        Visible = true;
                        break;
                    case CellType.PanelCell:
                        control = new CellPanel(this);
                        if(ownerTable != null) (control as CellPanel).DrawGridHandler = new DrawGrid(ownerTable.drawGroupGrid);
                        Visible = true;
                        break;
                    case CellType.MultiCell:
                        // A MultiCell is covered by the cell to its left, so it has no control and
                        // needs no space.
                        neededHeight = neededWidth = 0;
                        break;
                    case CellType.LabelCell:
                        control = new Label();
                        Visible = true;
                        break;
                    // This builds a panel that holds a borderless TextBox and a hidden "..."
                    // button. The button's Tag points back to the TextBox, so the handlers can
                    // find the TextBox from the button.
                    case CellType.TextBoxCell:
                        control = new Panel();
                        control.BackColor = Color.Transparent;
                        TextBox textBox = new TextBox();
                        textBox.Anchor = AnchorStyles.None;
                        if(this.value != null) textBox.Text = this.value;
                        textBox.BorderStyle = BorderStyle.None;
                        textBox.TextChanged += new EventHandler(OnValueChanged);
                        textBox.GotFocus += new EventHandler(OnValueTextBoxGotFocus);
                        control.Controls.Add(textBox);
                        Button valueButton = new Button();
                        valueButton.Anchor = AnchorStyles.None;
                        valueButton.Visible = false;
                        valueButton.Text = valueButtonText;
                        valueButton.FlatStyle = FlatStyle.System;
                        valueButton.Tag = textBox;
                        valueButton.VisibleChanged += OnValueButtonVisibleChanged;
                        valueButton.Click += new EventHandler(OnValueButtonClick);
                        control.Controls.Add(valueButton);
                        break;
                    case CellType.ButtonCell:
                        control = new Button();
                        (control as Button).Click += new EventHandler(OnValueChanged);
                        control.GotFocus += new EventHandler(OnControlGotFocus);
                        break;
                    case CellType.RadioButtonCell:
                        // With no values there is nothing to choose from, so no control is created
                        // and control stays null.
                        if(Values.Count == 0) break;
                        control = new CellPanel();
                        control.BackColor = PropertyCellTable.WindowColor;
                        // When the value names do not line up one for one with the values, each
                        // value is shown as its own caption and Tag is left null. OnValueChanged
                        // then reads the caption instead.
                        if(ValueNames.Count != Values.Count)
                        {
                            foreach(string item in Values)
                            {
                                RadioButton radioButton = new RadioButton();
                                // This is needed because the Location is set relative to the tablest.Location which will be the overall grid control.Locatin.
                                // Need Anchor left and right in case of need for scroling.
                                radioButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                                radioButton.Text = item;
                                radioButton.GotFocus += OnControlGotFocus;
                                control.Controls.Add(radioButton);
                                if(item == this.value) radioButton.Checked = true;
                                radioButton.CheckedChanged += OnValueChanged;
                            }
                        }
                        else
                        {
                            for(int i = 0; i < Values.Count; i++)
                            {
                                RadioButton radioButton = new RadioButton();
                                // This is needed because the Location is set to 0, on the tablest.Location which will be the .Location of tablest which is semi-floating.
                                // Need Anchor left and right in case of need for scroling.
                                radioButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                                radioButton.Text = ValueNames[i];
                                radioButton.GotFocus += OnControlGotFocus;
                                // Tag holds the stored value and Text holds the name shown to the
                                // user. Both OnValueChanged and the Value setter rely on Tag when
                                // it is set.
                                radioButton.Tag = Values[i];
                                control.Controls.Add(radioButton);
                                if(Values[i] == this.value) radioButton.Checked = true;
                                radioButton.CheckedChanged += OnValueChanged;
                            }
                        }
                        break;
                    case CellType.ComboBoxCell:
                        control = new PreviousIndexComboBox();
                        // The fields are set directly here, so these paddings skip DPI scaling,
                        // unlike the values set through the properties.
                        paddingLeft = paddingTop = 2;
                        PreviousIndexComboBox comboBox = control as PreviousIndexComboBox;
                        control.GotFocus += OnControlGotFocus;
                        comboBox.BackColor = PropertyCellTable.WindowColor;
                        comboBox.Format += OnComboBoxFormat;
                        comboBox.FormattingEnabled = true;
                        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        // The items are the raw values. OnComboBoxFormat maps them to display
                        // names when the two lists have the same length.
                        comboBox.Items.AddRange(Values.ToArray());
                        comboBox.SelectedItem = this.value;
                        comboBox.SelectedIndexChanged += new EventHandler(OnValueChanged);
                        break;
                    case CellType.CheckBoxCell:
                        control = new CheckBox();
                        control.GotFocus += OnControlGotFocus;
                        control.BackColor = PropertyCellTable.WindowColor;
                        (control as CheckBox).CheckedChanged += new EventHandler(OnValueChanged);
                        break;
                    case CellType.HeaderCell:
                        control = new Label();
                        // A header cell starts out hidden, and Visible is set before control is
                        // replaced, so the cell keeps reporting zero size until it is made visible
                        // again.
                        this.Visible = false;
                        break;
                    case CellType.GroupCornerCell:
                        this.Visible = true;
                        break;
                }
            }
        }
        private void OnGroupLocationChanged(object sender, EventArgs e)
        {
        }

        #endregion Type

        #region ControlToAlign
        /// <summary>
        /// This cell's location will always be aligned with some other cell, default = none.
        /// </summary>
        public Control parent
        {
            get { return controlToAlign; }
            set { controlToAlign = value;  }
        }
        #endregion ControlToAlign

        #region Value
        /// <summary>
        /// The cell's value.
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                // Assigning the same value returns before the owner table's flag is cleared and
                // before any control is touched.
                if(this.value == value) return;
                this.value = value;
                // This dereferences ownerTable before the null checks below, so a cell with no
                // owner throws here.
                ownerTable.NeedReformat = false;
                if(this.control == null) return;
                // The flag stays raised while the control is updated, so the resulting
                // TextChanged, CheckedChanged or SelectedIndexChanged events are dropped in
                // OnCellEvent and do not come back as user edits.
                if(this.ownerTable != null && this.ownerTable.OwnerControl != null) this.ownerTable.OwnerControl.SuppressEvents = true;
                switch(type)
                {
                    case CellType.GroupCell:
                    case CellType.LabelCell:
                    case CellType.ButtonCell:
                    case CellType.HeaderCell:
                        control.Text = value;
                        break;
                    case CellType.TextBoxCell:
                        foreach(Control ctrl in control.Controls)
                            if(ctrl is TextBox) ctrl.Text = value;
                        break;
                    case CellType.RadioButtonCell:
                        // A value that is not among the options leaves the current selection as it
                        // is.
                        if(Values.Contains(value))
                        {
                            foreach(RadioButton radioButton in control.Controls)
                                if((radioButton.Tag ?? radioButton.Text).ToString() == value)
                                {
                                    radioButton.Checked = true;
                                    break;
                                }
                        }
                        break;
                    case CellType.ComboBoxCell:
                        if(Values.Contains(value)) (control as ComboBox).SelectedItem = value;
                        break;
                    case CellType.CheckBoxCell:
                        bool state;
                        // Text that does not parse as a boolean, such as "yes", leaves the
                        // checkbox unchanged.
                        if(bool.TryParse(value, out state)) (control as CheckBox).Checked = state;
                        break;
                    default:
                        break;
                }
                // The flag is cleared unconditionally rather than restored, unlike UpdateValues and
                // UpdateValueNames. If it was already raised by the caller, it ends up cleared.
                if(this.ownerTable != null && this.ownerTable.OwnerControl != null) this.ownerTable.OwnerControl.SuppressEvents = false;
            }
        }

        #endregion Value

        #region RowSpan
        public int RowSpan
        {
            get { return rowSpan; }
            set { rowSpan = value; }
        }
        #endregion RowSpan

        #region ColumnSpan
        /// <summary>
        /// The number of columns this cell spans (i.e right-merge cells).
        /// Not needed if you merge groupcell titles - automatically assigned.
        /// </summary>
        public int ColumnSpan
        {
            get { return columnSpan; }
            set
            {
                columnSpan = value;
                if(ownerTable == null) return;
                // For example, with columnIndex 1 and a span of 4, only columns 2 and 3 become
                // MultiCell, because the loop stops at columnIndex + value - 1.
                for(int col = columnIndex + 1; col < columnIndex + value - 1; col++)
                    if(ownerTable[rowIndex, col] != null) ownerTable[rowIndex, col].Type = CellType.MultiCell;
            }
        }
        #endregion ColumnSpan

        #region ColumnIndex
        /// <summary>
        /// The index of the column this cell is in.
        /// </summary>
        public int ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }
        #endregion ColumnIndex

        #region RowIndex
        /// <summary>
        /// The index of the row this cell is in.
        /// </summary>
        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        #endregion RowIndex

        #region CellHeight
        /// <summary>
        /// Used internally to paint the cells. This is the height (in pixels)
        /// that this cell would need if it were not resized.
        /// </summary>
        public int CellHeight
        {
            get { return neededHeight; }
            set { neededHeight = value; }
        }
        #endregion CellHeight

        #region CellWidth
        /// <summary>
        /// Used internally to paint the cells. This is the width (in pixels)
        /// that this cell would need if it were not resized.
        /// </summary>
        public int CellWidth
        {
            get { return neededWidth; }
            set { neededWidth = value; }
        }
        #endregion CellWidth

        #region Control
        /// <summary>
        /// Returns the control associated with the cell.
        /// </summary>
        public Control Control
        {
            get { return control; }
            set { control = value; }
        }
        #endregion Control

        #region MinHeight
        /// <summary>
        /// The minimum height (in pixels) of this cell.
        /// </summary>
        public int MinHeight
        {
            get { return minHeight; }
            set
            {
                minHeight = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    // The incoming pixel value is treated as 96-DPI units and scaled. For example,
                    // 20 at 120 DPI is stored as 25.
                    minHeight = (int)(minHeight * (graphics.DpiY / 96f));
                    graphics.Dispose();
                    // Any negative input, after scaling, is normalised to -1, which means no
                    // limit.
                    if(minHeight < 0) minHeight = -1;  // -1 = ignored
                }
                catch(Exception exc)
                {
                }
            }
        }
        #endregion MinHeight

        #region MaxHeight
        /// <summary>
        /// The maximum height (in pixels) of this cell or -1 for ignored.
        /// </summary>
        public int MaxHeight
        {
            get { return maxHeight; }
            set
            {
                maxHeight = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    maxHeight = (int)(maxHeight * (graphics.DpiY / 96f));
                    graphics.Dispose();
                    if(maxHeight < 0) maxHeight = -1;  // -1 = ignored
                }
                catch(Exception exc)
                {
                }
            }
        }
        #endregion MaxHeight

        #region MinWidth
        /// <summary>
        /// The minimum width (in pixels) of this cell or -1 for ignored.
        /// </summary>
        public int MinWidth
        {
            get { return minWidth; }
            set
            {
                minWidth = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    minWidth = (int)(minWidth * (graphics.DpiX / 96f));
                    graphics.Dispose();
                    if(minWidth < 0) minWidth = -1;  // -1 = ignored
                }
                catch(Exception exc)
                {
                }
            }
        }
        #endregion MinWidth

        #region MaxWidth
        /// <summary>
        /// The maximum width (in pixels) of this cell or -1 for ignored.
        /// </summary>
        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                maxWidth = value;
                try
                {
                    Graphics graphics = ownerTable.OwnerControl.CreateGraphics();
                    maxWidth = (int)(maxWidth * (graphics.DpiX / 96f));
                    graphics.Dispose();
                    if(maxWidth < 0) maxWidth = -1;  // -1 = ignored
                }
                catch(Exception exc)
                {
                }
            }
        }
        #endregion MaxWidth

        #region Visible
        /// <summary>
        /// Is used internally to make a cell (in)visible. An invisible cell occupies no space!
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                // This also returns early only when the control already matches, so a stale
                // control.Visible still gets corrected even if the flag is unchanged.
                if(visible == value && control != null && control.Visible == value) return;
                visible = value;
                if(control != null && control.Visible != value) control.Visible = value;
            }
        }
        #endregion Visible

        #endregion Properties of PropertyCell class

        #endregion Properties


        #region Constructor

        /// <summary>
        /// This instantiates a table cell.
        /// </summary>
        /// <param name="row">The row to place this cell in.</param>
        /// <param name="col">The column to place this cell in.</param>
        /// <param name="tab">The table instance that owns this cell.</param>
        public PropertyCell(int row, int col, PropertyCellTable tab)
        {
            // measureLabelReady is never set to true here, so every new cell runs this block
            // again. The shared label is added to the shared panel each time, which in Windows
            // Forms just keeps it in that panel.
            if(!measureLabelReady)
            {
                measureLabel.AutoSize = true;
                measurePanel.Controls.Add(measureLabel);
            }
            this.ownerTable = tab;
            this.rowIndex = row;
            this.columnIndex = col;
            // If the table has no OwnerControl yet, or CreateGraphics fails, the exception is swallowed
            // and the paddings stay at their unscaled value of 2.
            try
            {
                Graphics graphics = tab.OwnerControl.CreateGraphics();
                paddingBottom = (int)(paddingBottom * (graphics.DpiY / 96f));
                paddingLeft = (int)(paddingLeft * (graphics.DpiX / 96f));
                paddingRight = (int)(paddingRight * (graphics.DpiX / 96f));
                paddingTop = (int)(paddingTop * (graphics.DpiY / 96f));
                graphics.Dispose();
            }
            catch
            {
            }
        }

        #endregion Constructor


        #region GetNeededSize
        /// <summary>
        /// This calculates the height (in pixels) this cell would need if it were not resized.
        /// </summary>
        /// <param name="g">The Graphics instance to use for calculating.</param>
        /// <returns>Returns the height (in pixels) this cell would need if it were not resized.</returns>
        public Size GetNeededSize(Graphics g)
        {
            // Invisible cells take up no space, which matches the summary of the Visible property.
            if(!Visible) return new Size(0, 0);
            Font font = null;
            Size size = new Size();
            int extraWidth = 0;
            int extraHeight = 0;
            switch(type)
            {
                case CellType.GroupCell:
                case CellType.PanelCell:
                    // The width also adds the vertical paddings (PaddingBottom and PaddingTop). The result
                    // is then scaled by DPI on top of paddings that were already scaled.
                    size.Height = (type == CellType.PanelCell ? 0 : 10) + PaddingBottom + PaddingTop;
                    size.Width = (type == CellType.PanelCell ? 0 : 5) + PaddingBottom + PaddingTop;
                    size.Height = (int)(size.Height * (g.DpiY / 96f));
                    size.Width = (int)(size.Width * (g.DpiX / 96f));
                    if(maxHeight != -1 && size.Height > maxHeight) size.Height = maxHeight;
                    if(maxWidth > -1 && size.Width > maxWidth) size.Width = maxWidth;
                    return size;
                case CellType.GroupCornerCell:
                    // Here the limits are applied before DPI scaling, while the GroupCell branch
                    // applies them after. So at 144 DPI a maxHeight of 8 still gives a height of
                    // 12.
                    size = new Size(10, 10);
                    if(maxHeight != -1 && size.Height > maxHeight) size.Height = maxHeight;
                    if(maxWidth > -1 && size.Width > maxWidth) size.Width = maxWidth;
                    size.Height = (int)(size.Height * (g.DpiY / 96f));
                    size.Width = (int)(size.Width * (g.DpiX / 96f));
                    return size;
                case CellType.None:
                case CellType.MultiCell:
                    return new Size(0, 0);
                case CellType.LabelCell:
                case CellType.HeaderCell:
                    measureLabel.Text = value;
                    // This needs control to be non-null. A HeaderCell or LabelCell always creates
                    // a Label when its Type is set.
                    measureLabel.Font = control.Font;
                    Size size1 = measureLabel.Size;
                    size1.Height += VerticalPadding;
                    size1.Width += HorizontalPadding;
                    if(maxHeight != -1 && size1.Height > maxHeight) size1.Height = maxHeight;
                    if(maxWidth > -1 && size1.Width > maxWidth) size1.Width = maxWidth;
                    this.neededHeight = size1.Height;
                    this.neededWidth = size1.Width;
                    return size1;
                case CellType.TextBoxCell:
                    font = Control.DefaultFont;
                    // An empty text value gets a fixed minimum of 23 by 13 at 96 DPI, which is
                    // about the size of the "..." button. It returns before the padding and
                    // min/max rules are applied.
                    if(this.value == "")
                    {
                        this.neededWidth = (int)(23f * (g.DpiX / 96f));
                        this.neededHeight = (int)(13f * (g.DpiY / 96f));
                        return new Size(this.neededWidth, this.neededHeight);
                    }
                    // The 23 pixels at 96 DPI leave room for the value button next to the text.
                    extraWidth = (int)(23f * (g.DpiX / 96f));
                    extraHeight = 0;
                    break;
                case CellType.ButtonCell:
                    font = Control.DefaultFont;
                    extraWidth = (int)(13f * (g.DpiX / 96f));
                    extraHeight = (int)(10f * (g.DpiY / 96f));
                    break;
                case CellType.RadioButtonCell:
                    font = Control.DefaultFont;
                    extraHeight = (int)(6f * (g.DpiY / 96f));
                    extraWidth = (int)(22f * (g.DpiX / 96f));
                    break;
                case CellType.ComboBoxCell:
                    font = Control.DefaultFont;
                    extraHeight = (int)(8f * (g.DpiY / 96f));
                    extraWidth = (int)(20f  * (g.DpiX / 96f));
                    break;
                case CellType.CheckBoxCell:
                    size.Height = size.Width = 15 + PaddingTop + PaddingBottom;  // the 15 is the size (in pixels) of a checkbox
                    if(maxHeight != -1 && size.Height > maxHeight) size.Height = maxHeight;
                    if(maxWidth > -1 && size.Width > maxWidth) size.Width = maxWidth;
                    size.Height = (int)(size.Height * (g.DpiY / 96f));
                    size.Width = (int)(size.Width * (g.DpiX / 96f));
                    this.neededHeight = size.Height;
                    this.neededWidth = size.Width;
                    return size;
                default:
                    font = Control.DefaultFont;
                    break;
            }
            // The base size is the current value. The loops below widen it to the largest option
            // text, so the cell does not resize when the selection changes.
            size = g.MeasureString(this.value, font).ToSize();
            if(type == CellType.ButtonCell && this.value == "")
                size = new Size(0, g.MeasureString("X", font).ToSize().Height);
            foreach(string text in Values)
            {
                SizeF szf = g.MeasureString(text, font);
                Size textSize = szf.ToSize();
                if(textSize.Width > size.Width) size.Width = textSize.Width;
                if(textSize.Height > size.Height) size.Height = textSize.Height;
            }
            foreach(string text in ValueNames)
            {
                Size textSize = g.MeasureString(text, font).ToSize();
                if(textSize.Width > size.Width) size.Width = textSize.Width;
                if(textSize.Height > size.Height) size.Height = textSize.Height;
            }

            // A spanning cell's width ignores the text and includes only the fixed extra width
            // plus padding. The merged columns supply the rest.
            if(columnSpan > 1)
            {
                size.Width = extraWidth + HorizontalPadding;
                size.Height += extraHeight + VerticalPadding;
                if(type == CellType.RadioButtonCell) size.Height *= this.Values.Count;
                return size;
            }
            if(this.minWidth != -1 && size.Width < this.minWidth) size.Width = this.minWidth;
            size.Height += extraHeight;
            // Each radio button gets a row the height of the tallest option. With 3 options 20
            // pixels high, the height is 60 before padding.
            if(type == CellType.RadioButtonCell) size.Height *= this.Values.Count;
            size.Height += VerticalPadding;
            size.Width += extraWidth;
            size.Width += HorizontalPadding;
            if(maxHeight != -1 && size.Height > maxHeight) size.Height = maxHeight;
            if(maxWidth > -1 && size.Width > maxWidth) size.Width = maxWidth;
            // The needed size is stored before minHeight is applied, so PlaceControl centres using the
            // natural height while the row can still be made taller.
            this.neededHeight = size.Height;
            this.neededWidth = size.Width;
            if(size.Height < this.minHeight) size.Height = this.minHeight;
            return size;
        }
        #endregion GetNeededSize

        #region PlaceControl
        /// <summary>
        /// Draws a cell's control.
        /// </summary>
        /// <param name="rect">The rectangle to draw in.</param>
        internal void PlaceControl(Rectangle rect, int offsetX, int offsetY)
        {
            if(control == null) return;
            int totalWidth = rect.Width;
            int totalHeight = rect.Height;
            Point rectLoc = rect.Location;
            int rectLocX = rectLoc.X;
            Point rectLoc1 = rect.Location;
            int rectLocY = rectLoc1.Y;
            int extraWidth = 0;
            int extraHeight = 0;
            Size size = new Size(this.control.Size.Width, this.control.Size.Height);
            // Containers, the text-with-button panel and radio panels fill the whole cell. Other
            // controls keep their needed size and are centred when there is room.
            if(type != CellType.GroupCell && type != CellType.PanelCell
                    && type != CellType.TextBoxCell && type != CellType.RadioButtonCell
            )
            {
                if(totalWidth >= this.neededWidth && type != CellType.TextBoxCell && type != CellType.ButtonCell && type != CellType.ComboBoxCell)
                {
                    size.Width = this.neededWidth;
                    // This centres the control in the spare width. For example, 100 - 61 = 39, and
                    // 39 / 2 is 19 in integer division, so adding 0.6 still truncates to 19.
                    extraWidth = (int)((totalWidth - this.neededWidth) / 2 + 0.6);
                }
                else
                    size.Width = totalWidth;
                if(totalHeight >= this.neededHeight && type != CellType.ButtonCell && type != CellType.ComboBoxCell)
                {
                    size.Height = this.neededHeight;
                    extraHeight = (int)((totalHeight - this.neededHeight) / 2 + 0.6);
                }
                else
                    size.Height = totalHeight;
            }
            else
                size = new Size(totalWidth, totalHeight);
            // Padding is taken off both axes, and the control is moved by the left and top padding
            // further down.
            size.Width -= this.HorizontalPadding;
            size.Height -= this.VerticalPadding;
            // The size and location are only assigned when they change, which avoids extra layout
            // and resize events on every redraw.
            if(this.control.Size.Width != size.Width || this.control.Size.Height != size.Height) this.control.Size = size;
            Point location = new Point();
            // If there is no align control, the location stays at (0,0). A PropertyTable is taken as the
            // coordinate origin itself, so its own location is not subtracted.
            if(controlToAlign != null)
                if(controlToAlign.GetType() != typeof(PropertyTable))
                    location = new Point(rectLocX - controlToAlign.Location.X + this.PaddingLeft + (this.type == CellType.CheckBoxCell ? extraWidth : 0) - offsetX,
                                            rectLocY - controlToAlign.Location.Y + this.PaddingTop + extraHeight - offsetY
                                        );
                else
                    location = new Point(rectLocX + this.PaddingLeft + (this.type == CellType.CheckBoxCell ? extraWidth : 0) - offsetX,
                                            rectLocY + this.PaddingTop + extraHeight - offsetY
                                        );
            if(this.control.Location != location) this.control.Location = location;
            this.location = location;
            Button focusButton = null;
            switch(type)
            {
                case CellType.TextBoxCell:
                    foreach(Control ctrl in control.Controls)
                    {
                        if(ctrl is TextBox)
                        {
                            if(ctrl.Size.Width != control.Width) ctrl.Size = new Size(control.Width, ctrl.Size.Height);
                            // The TextBox's full width is stored in its Tag.
                            // OnValueButtonVisibleChanged uses it to shrink or restore the box
                            // when the button shows or hides.
                            ctrl.Tag = ctrl.Width;
                            if(ctrl.Location != new Point(0, (control.Height - ctrl.Size.Height) / 2)) ctrl.Location = new Point(0, (control.Height - ctrl.Size.Height) / 2);
                            if(ctrl.Text != value) ctrl.Text = value;
                            continue;
                        }
                        if(ctrl is Button)
                        {
                            Graphics graphics = this.control.CreateGraphics();
                            ctrl.Size = new Size((int)(graphics.MeasureString(valueButtonText, ctrl.Font).Width + this.HorizontalPadding), control.Height);
                            ctrl.Location = new Point(control.Width - ctrl.Size.Width, 0);
                            // If this cell's button is the one the table currently shows,
                            // re-running the focus handler keeps it visible after the layout
                            // changes.
                            if(ownerTable.shownValueButton == ctrl)
                            {
                                OnValueTextBoxGotFocus(ctrl.Tag, null);
                                focusButton = ctrl as Button;
                            }
                            graphics.Dispose();
                            continue;
                        }
                    }
                    break;
                case CellType.GroupCell:
                case CellType.LabelCell:
                case CellType.ButtonCell:
                case CellType.HeaderCell:
                    if(this.control.Text != this.value) this.control.Text = this.value;
                    break;
                case CellType.RadioButtonCell:
                    Size panelSize = control.Size;
                    // This divides the panel evenly among its radio buttons. An empty panel would
                    // divide by zero, but RadioButtonCell with no values never creates a control.
                    int rowHeight = panelSize.Height / control.Controls.Count;
                    foreach(RadioButton radioButton in control.Controls)
                    {
                        int index = control.Controls.IndexOf(radioButton);
                        if(radioButton.Location != new Point(PaddingLeft, index * rowHeight)) radioButton.Location = new Point(PaddingLeft, index * rowHeight);
                        radioButton.Width = control.Width - 3;
                    }
                    break;
                case CellType.CheckBoxCell:
                    bool state;
                    if(bool.TryParse(this.value, out state) && (control as CheckBox).Checked != state) (control as CheckBox).Checked = state;
                    break;
            }
            if(focusButton != null)
                OnValueTextBoxGotFocus(focusButton.Tag, null);
        }
        #endregion PlaceControl

        #region AttachControl
        /// <summary>
        /// Assigns a control to it's final parent.
        /// </summary>
        internal void AttachControl()
        {
            if(this.control != null && this.controlToAlign != null && this.control.Parent != this.controlToAlign) this.control.Parent = this.controlToAlign;
        }
        #endregion AttachControl

        #region OnValueChanged
        /// <summary>
        /// Handles the <see cref="Control.TextChanged"/> event of the TextBox, <see
        /// cref="ComboBox.SelectedIndexChanged"/> of the ComboBox and <see
        /// cref="RadioButton.CheckedChanged"/> of the RadioButtons.
        /// </summary>
        /// <param name="sender">The control of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        private void OnValueChanged(object sender, EventArgs e)
        {
            if(sender is RadioButton)
            {
                // Switching a selection fires CheckedChanged on both buttons. Only the newly
                // checked one is used, so the event is raised once.
                if(!(sender as RadioButton).Checked) return;
                if((sender as RadioButton).Tag != null)
                    this.value = (sender as RadioButton).Tag.ToString();
                else
                    this.value = (sender as RadioButton).Text;
            }
            else if(sender is TextBox)
                this.value = (sender as TextBox).Text;
            else if(sender is PreviousIndexComboBox)
                this.value = (sender as PreviousIndexComboBox).SelectedItem.ToString();
            else if(sender is CheckBox)
                this.value = (sender as CheckBox).Checked.ToString();
            // This is raised for every change, but OnCellEvent swallows it while the table is
            // being filled.
            OnCellEvent(sender, new CellEventArgs(this));
        }
        #endregion OnValueChanged

        #region PropertyCell class custom eventhandlers

        #region CellEvent

        /// <summary>
        /// An event that clients can use to be notified whenever the value of a <see cref="PropertyCell"/> changed.
        /// </summary>
        public event EventHandler<CellEventArgs> CellEvent { add { EventHandler<CellEventArgs> twoEvents, onFirstEvent = this.cellEvent; do { twoEvents = onFirstEvent; EventHandler<CellEventArgs> combo = (EventHandler<CellEventArgs>)System.Delegate.Combine(twoEvents, value); onFirstEvent = System.Threading.Interlocked.CompareExchange<EventHandler<CellEventArgs>>(ref this.cellEvent, combo, twoEvents); } while(onFirstEvent != twoEvents); } remove { EventHandler<CellEventArgs> twoEvents, onFirstEvent = this.cellEvent; do { twoEvents = onFirstEvent; EventHandler<CellEventArgs> combo = (EventHandler<CellEventArgs>)System.Delegate.Remove(twoEvents, value); onFirstEvent = System.Threading.Interlocked.CompareExchange<EventHandler<CellEventArgs>>(ref this.cellEvent, combo, twoEvents); } while(onFirstEvent != twoEvents); } }

        /// <summary>
        /// Raises the <see cref="CellEvent"/> of the <see cref="PropertyCell"/>.
        /// </summary>
        /// <param name="sender">The control of the event.</param>
        /// <param name="e">A <see cref="CellEventArgs"/> containing the event data.</param>
        /// <remarks>
        /// It raises the event by invoking the delegates. <see cref="OnCellEvent"/> can be overridden
        /// in a derived class.
        /// When overriding it you should call the base class method so the registered
        /// delegates will be invoked.
        /// </remarks>
        protected virtual void OnCellEvent(object sender, CellEventArgs e)
        {
            // While the table flag is raised, which happens during programmatic updates, no event
            // reaches subscribers.
            if(this.ownerTable != null && this.ownerTable.OwnerControl != null && this.ownerTable.OwnerControl.SuppressEvents) return;
            if(this.cellEvent != null) this.cellEvent(sender, e);
        }
        #endregion CellEvent

        #endregion PropertyCell class custom eventhandlers

        #region SetValueValid
        /// <summary>
        /// Paints the text of the cell's control black - valid values.
        /// </summary>
        /// <param name="valid">Is it valid.</param>
        internal void SetValueValid(bool valid)
        {
            if(valid && this.control != null)
            {
                if(type == CellType.TextBoxCell)
                    foreach(Control item in this.control.Controls)
                        if(item is TextBox) item.ForeColor = Color.Empty;
                this.control.ForeColor = Color.Empty;
            }
            else
                if(this.control != null)
                    {
                    if(type == CellType.TextBoxCell)
                        foreach(Control item in this.control.Controls)
                            if(item is TextBox) { item.ForeColor = Color.Red; break; }
                    this.control.ForeColor = Color.Red;
                }
        }
        #endregion SetValueValid

        #region SetValueCorrected
        /// <summary>
        /// Paints the text of the cell's control orange - corrected values.
        /// </summary>
        /// <param name="corrected">Is it corrected.</param>
        internal void SetValueCorrected(bool corrected)
        {
            if(!corrected && this.control != null)
            {
                if(type == CellType.TextBoxCell)
                    foreach(Control item in this.control.Controls)
                        if(item is TextBox) item.ForeColor = Color.Empty;
                this.control.ForeColor = Color.Empty;
            }
            else
                if(this.control != null)
                    {
                    if(type == CellType.TextBoxCell)
                        foreach(Control item in this.control.Controls)
                            if(item is TextBox) { item.ForeColor = Color.OrangeRed; break; }
                    this.control.ForeColor = Color.OrangeRed;
                }
        }
        #endregion SetValueCorrected

        #region SetEnabled
        /// <summary>
        /// Enables/disables the cell
        /// </summary>
        /// <param name="enabled"></param>
        internal void SetEnabled(bool enabled)
        {
            this.enabled = enabled;
            switch(this.role)
            {
                case ColumnType.ValueCell:
                    if(this.control != null)
                        if(this.type == CellType.TextBoxCell)
                            foreach(Control item in this.control.Controls)
                            {
                                if(item is TextBox) (item as TextBox).ReadOnly = !enabled;
                                // When a value cell becomes read-only while it owns the table's
                                // visible "..." button, that button is hidden.
                                if(!enabled && item is Button && this.ownerTable.shownValueButton == item) OnControlGotFocus(null, null);
                            }
                        else
                            this.control.Enabled = enabled;
                    break;
                case ColumnType.DescriptionCell:
                    break;
                case ColumnType.MinMaxCell:
                    break;
                case ColumnType.UnitCell:
                    break;
                case ColumnType.ShowCell:
                    break;
                case ColumnType.ButtonCell:
                    break;
                case ColumnType.Nothing:
                    break;
            }
            // A redraw is skipped while the table's formatingDone flag is set, which lets batch updates
            // repaint only once.
            if(!ownerTable.formatingDone && controlToAlign != null) controlToAlign.Invalidate();
        }
        #endregion SetEnabled

        #region SetEnabledNew
        /// <summary>
        /// Enables or disables cells with contents unrelated to their readonly status.
        /// </summary>
        /// <param name="enabledNew">The new enabled status.</param>
        internal void SetEnabledNew(bool enabledNew)
        {
            this.enabledNew = enabledNew;
            if(this.control == null) return;
            switch(type)
            {
                case CellType.TextBoxCell:
                case CellType.RadioButtonCell:
                    this.control.Enabled = enabledNew;
                    foreach(Control item in this.control.Controls) item.Enabled = enabledNew;
                    break;
                case CellType.LabelCell:
                case CellType.ButtonCell:
                case CellType.ComboBoxCell:
                case CellType.CheckBoxCell:
                case CellType.HeaderCell:
                case CellType.PanelCell:
                    this.control.Enabled = enabledNew;
                    break;
                default:
                    break;
            }
        }
        #endregion SetEnabledNew

        internal void SetShowValueButton(bool showValueButton)
        {
            // The value button is only offered for value cells of the text-with-button type. For
            // any other cell the request is ignored.
            if(Role == ColumnType.ValueCell
                && Type == CellType.TextBoxCell)
                this.valueButtonShown = showValueButton;
        }


        #region OnComboBoxFormat
        /// <summary>
        /// Handles the <see cref="ListControl.Format"/> event of the <see cref="PreviousIndexComboBox"/>.
        /// </summary>
        /// <param name="sender">The <see cref="PreviousIndexComboBox"/> of the event.</param>
        /// <param name="e">A <see cref="ListControlConvertEventArgs"/> containing the event data.</param>
        private void OnComboBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            // Names replace values only when the two lists have the same length. A value that is
            // not in the list gives IndexOf -1 and throws.
            if(this.Values.Count == ValueNames.Count
                && this.Values.Count > 0
            )
            {
                e.Value = ValueNames[this.Values.IndexOf(e.ListItem.ToString())];
            }
            else
            {
                e.Value = e.ListItem;
            }
        }
        #endregion OnComboBoxFormat

        #region OnValueButtonVisibleChanged
        /// <summary>
        /// Handles the <see cref="Control.VisibleChanged"/> event of the value button.
        /// </summary>
        /// <param name="sender">The button of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        private void OnValueButtonVisibleChanged(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if(button == null || button.Tag == null) return;
            TextBox textBox = button.Tag as TextBox;
            if(textBox != null)
            {
                if(button.Visible)
                    textBox.Size = new Size((int)textBox.Tag - button.Width, textBox.Height);
                else
                    textBox.Size = new Size((int)textBox.Tag, textBox.Height);
            }
        }
        #endregion OnValueButtonVisibleChanged

        #region OnControlGotFocus
        /// <summary>
        /// Handles the <see cref="Control.GotFocus"/> event of the cell's control.
        /// </summary>
        /// <param name="sender">The control of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        private void OnControlGotFocus(object sender, EventArgs e)
        {
            Button button = this.ownerTable.shownValueButton;
            if(button != null) button.Visible = false;
        }
        #endregion OnControlGotFocus

        #region OnValueButtonClick
        /// <summary>
        /// Handles the <see cref="Control.Click"/> event of the value button.
        /// </summary>
        /// <param name="sender">The button of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        private void OnValueButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The second argument marks this event as a button click rather than a value change,
            // so subscribers can tell the two apart.
            OnCellEvent(button, new CellEventArgs(this, true));
            // Focus goes back to the TextBox, which runs OnValueTextBoxGotFocus and shows the
            // button again.
            foreach(Control ctrl in button.Parent.Controls)
                if(ctrl is TextBox)
                {
                    ctrl.Focus();
                    break;
                }
        }
        #endregion OnValueButtonClick

        #region OnValueTextBoxGotFocus
        /// <summary>
        /// Handles the <see cref="Control.GotFocus"/> event of the value's TextBox.
        /// </summary>
        /// <param name="sender">The textbox of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
        private void OnValueTextBoxGotFocus(object sender, EventArgs e)
        {
            // Only one "..." button is visible in the whole table at a time. The previous one is
            // hidden before this cell's button may be shown.
            Button button = this.ownerTable.shownValueButton;
            if(button != null) button.Visible = false;
            TextBox textbox = sender as TextBox;
            // The handler is also called with the button's Tag from PlaceControl, so the sender is
            // always this cell's TextBox.
            if(!textbox.ReadOnly && this.valueButtonShown)
            {
                foreach(Control ctrl in textbox.Parent.Controls)
                    if(ctrl is Button)
                    {
                        ctrl.Visible = true;
                        this.ownerTable.shownValueButton = ctrl as Button;
                    }
            }
        }
        #endregion OnValueTextBoxGotFocus

        #region ListsEqual

        private bool ListsEqual<T>(List<T> list1, List<T> list2)
        {
            // A null list never counts as equal, even when both are null, so an assignment
            // involving null always goes through.
            if(list1 == null || list2 == null) return false;
            if(list1.Count == list2.Count)
            {
                // The elements are compared with Equals, so a null element in the first list
                // throws.
                for(int i = 0; i < list1.Count; i++) if(!list1[i].Equals(list2[i])) return false;
                return true;
            }
            return false;
        }
        #endregion ListsEqual

        #region UpdateValues
        /// <summary>
        /// Updates lists of values in comboboxes and radiobuttons when the value list has changed.
        /// </summary>
        internal void UpdateValues()
        {
            // This returns early when nothing has changed since the last snapshot. The first call,
            // with no snapshot yet, always rebuilds.
            if(valuesBkp != null
                && this.ListsEqual<string>(values, valuesBkp)
            ) return;
            // This dereferences ownerTable before the null-safe checks that follow.
            ownerTable.NeedReformat = false;
            bool fillingProps = false;
            if(ownerTable != null && ownerTable.OwnerControl != null)
            {
                fillingProps = ownerTable.OwnerControl.SuppressEvents;
                // The previous flag is saved and restored at the end, so nested refills do not
                // clear the flag on an outer caller.
                ownerTable.OwnerControl.SuppressEvents = true;
            }
            if(this.type == CellType.ComboBoxCell)
            {
                PreviousIndexComboBox comboBox = this.control as PreviousIndexComboBox;
                comboBox.Items.Clear();
                comboBox.ResetSelectionHistory();
                comboBox.Items.AddRange(this.Values.ToArray());
                // A value that is not among the new options leaves the combo box with no
                // selection.
                if(Values.Contains(value)) comboBox.SelectedItem = value;
            }
            else if(this.type == CellType.RadioButtonCell)
            {
                Panel panel = this.control as CellPanel;
                foreach(RadioButton item in panel.Controls)
                    item.CheckedChanged -= OnValueChanged;
                panel.Controls.Clear();
                if(this.ValueNames.Count != this.Values.Count)
                {
                    foreach(string item in this.Values)
                    {
                        RadioButton btn = new RadioButton();
                        btn.Text = item;
                        // Buttons rebuilt here get no anchor, focus handler or location. Their
                        // location is set on the next PlaceControl pass.
                        this.control.Controls.Add(btn);
                        if(item == this.value) btn.Checked = true;
                        btn.CheckedChanged += OnValueChanged;
                    }
                }
                else
                {
                    for(int i = 0; i < this.Values.Count; i++)
                    {
                        RadioButton btn = new RadioButton();
                        btn.Text = this.ValueNames[i];
                        btn.Tag = this.Values[i];
                        this.control.Controls.Add(btn);
                        if(this.Values[i] == this.value) btn.Checked = true;
                        btn.CheckedChanged += OnValueChanged;
                    }
                }
            }
            if(ownerTable != null && ownerTable.OwnerControl != null) ownerTable.OwnerControl.SuppressEvents = fillingProps;
        }
        #endregion UpdateValues

        #region UpdateValueNames
        /// <summary>
        /// Updates lists of values in comboboxes and RadioButtons when the value list has changed.
        /// </summary>
        internal void UpdateValueNames()
        {
            if(valueNamesBkp != null
                && this.ListsEqual<string>(valueNames, valueNamesBkp)
            ) return;
            ownerTable.NeedReformat = false;
            bool fillingProps = false;
            if(ownerTable != null && ownerTable.OwnerControl != null)
            {
                fillingProps = ownerTable.OwnerControl.SuppressEvents;
                ownerTable.OwnerControl.SuppressEvents = true;
            }
            if(this.type == CellType.RadioButtonCell)
            {
                Panel panel = this.control as CellPanel;
                foreach(RadioButton item in panel.Controls)
                    item.CheckedChanged -= OnValueChanged;
                panel.Controls.Clear();
                if(this.ValueNames.Count != this.Values.Count)
                {
                    foreach(string item in this.Values)
                    {
                        RadioButton btn = new RadioButton();
                        btn.Text = item;
                        this.control.Controls.Add(btn);
                        if(item == this.value) btn.Checked = true;
                        btn.CheckedChanged += OnValueChanged;
                    }
                }
                else
                {
                    for(int i = 0; i < Values.Count; i++)
                    {
                        RadioButton btn = new RadioButton();
                        btn.Text = this.ValueNames[i];
                        btn.Tag = this.Values[i];
                        this.control.Controls.Add(btn);
                        if(this.Values[i] == this.value) btn.Checked = true;
                        btn.CheckedChanged += OnValueChanged;
                    }
                }
            }
            else if(this.type == CellType.ComboBoxCell)
            {
                PreviousIndexComboBox comboBox = this.control as PreviousIndexComboBox;
                // Switching FormattingEnabled off and back on makes the combo box reformat its
                // items, so OnComboBoxFormat picks up the new names.
                comboBox.FormattingEnabled = false;
                comboBox.FormattingEnabled = true;
            }
            if(ownerTable != null && ownerTable.OwnerControl != null) ownerTable.OwnerControl.SuppressEvents = fillingProps;
        }
    #endregion UpdateValueNames
    }

	#endregion PropertyCell class
}
