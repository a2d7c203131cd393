/*
 * A modal dialog for editing how diagram columns are shown: the column count and base state,
 * column numbering (first column, first number, count, step width, loop) and display options
 * (arrows, grids, two texts, line color and style). The caller fills it with PresetValues, shows
 * it, and after an OK result reads the values back through the public properties. The integer
 * properties do not cache anything: each read parses its text box again and yields -1 when the
 * text is not an integer. The OK handler checks the fields in a fixed order and closes the dialog
 * only when every check passes. The constructor links six labels to their checkboxes so that
 * clicking a label toggles its box, and it hands the form to DSD.ReplaceTildeTexts for
 * language-dependent texts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using LineCtrls;
using GalriVia;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// DiagramColumnDialog provides several parameters to change the column representation.
    /// </summary>
    public class DiagramColumnDialog : Form
    {

        #region data members

        /// <summary>
        /// Pair of controls (Control and its original text)
        /// </summary>
        private Dictionary<Control, string> controlOriginalTextDic = new Dictionary<Control, string>();

        /// <summary>
        /// Helper variable used while parsing string to int values.
        /// </summary>
        private int temp;

        /// <summary>
        /// Line color as Color.
        /// </summary>
        private Color lineColor;
        
        /// <summary>
        /// Center of context sensitive help: delegate method to open help file at selcted context.
        /// </summary>
        private OpenHelp helpOpener;

        /// <summary>
        /// Introduced by 'Visual Studio Designer': components container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These controls are created in InitializeComponent. The text boxes are the only storage
        /// for the numeric settings, so a value typed by the user is what the properties return
        /// later.
        /// </summary>
        private GroupBox groupBoxBaseState;
        private Label labelBaseState;
        private Label labelNumber;
        private TextBox textBoxBaseState;
        private TextBox textBoxNumber;
        private GroupBox groupBoxRepresentation;
        private CheckBox checkBoxDisplayText2;
        private CheckBox checkBoxDisplayText1;
        private CheckBox checkBoxDisplayGridVertical;
        private CheckBox checkBoxDisplayArrows;
        private Label labelLineColor;
        private Label labelLineStyle;
        private GroupBox groupBoxNumbering;
        private CheckBox checkBoxLoop;
        private Label labelStepWidth;
        private Label labelNumber2;
        private Label labelFirstNumber;
        private Label labelStartSteppingAt;
        private TextBox textBoxStepWidth;
        private TextBox textBoxFirstColumn;
        private TextBox textBoxFirstNumber;
        private TextBox textBoxNumber2;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        /// <summary>
        /// Only shows the chosen color as its BackColor. The value itself is kept in lineColor, and
        /// LineColor writes to both.
        /// </summary>
        private Panel panelLineColor;
        private Button buttonLineColor;
        private TableLayoutPanel tableLayoutPanelNumbering;
        private Label labelLoop;
        private TableLayoutPanel tableLayoutPanelRepresentation;
        private Label labelDisplayArrows;
        private Label labelDisplayGridVertical;
        private Label labelDisplayText1;
        private Label labelDisplayText2;
        private TableLayoutPanel tableLayoutPanelBaseState;
        private ToolTip toolTip1;
        /// <summary>
        /// Its style field holds a GalriVia.LineStyle. The LineStyle property converts between that
        /// and DashStyle in both directions.
        /// </summary>
        private LineStyleControl lineStyleControl;
        private TableLayoutPanel tableLayoutPanelButtons;
        private Label labelDisplayGridHorizontal;
        private CheckBox checkBoxDisplayGridHorizontal;

        #endregion

        /// <summary>
        /// Number of columns
        /// </summary>
        public int NumberOfColumns
        {
            get
            {
                // TryParse fails on empty text, non-digits or values outside Int32, and each of
                // these gives -1. The shared temp field is overwritten by every integer getter, so
                // it only holds a value until the next read.
                if(int.TryParse(textBoxNumber.Text,out temp))
                    return temp;
                else
                    return -1;
            }
            set
            {
                textBoxNumber.Text = value.ToString();
            }
        }

        /// <summary>
        /// Starting point for column counting
        /// </summary>
        public int BaseState
        {
            get
            {
                // The text box shows a 1-based value and the property returns it 0-based. Text "3"
                // gives 2, and text "0" gives -1, the same as a parse failure.
                if (int.TryParse(textBoxBaseState.Text, out temp))
                    return temp - 1;
                else return -1;
            }
            set
            {
                // The setter writes the value unchanged and does not add 1. Setting BaseState = 2
                // and then reading it gives 1, which is why PresetValues adds 1 before assigning.
                textBoxBaseState.Text = value.ToString();
            }  
        }

        /// <summary>
        /// Column at which the numbering starts
        /// </summary>
        public int FirstColumn
        {
            get
            {
                // Values below 1 are folded into -1 here, so "0" reads the same as text that is
                // not a number.
                if (int.TryParse(textBoxFirstColumn.Text, out temp) && temp >= 1)
                    return temp;
                else
                    return -1;
            }
            set
            {
                textBoxFirstColumn.Text = value.ToString();
            }
        }

        /// <summary>
        /// First number of the column numbering
        /// </summary>
        public int FirstNumber
        {
            get
            {
                if (int.TryParse(textBoxFirstNumber.Text, out temp))
                    return temp;
                else
                    return -1;
            }
            set
            {
                textBoxFirstNumber.Text = value.ToString();
            }
        }

        /// <summary>
        /// Number of the column numbering
        /// </summary>
        public int Number
        {
            get
            {
                // Reads textBoxNumber2, the count in the numbering group. It is a different box
                // from textBoxNumber, which backs NumberOfColumns.
                if (int.TryParse(textBoxNumber2.Text, out temp))
                    return temp;
                else
                    return -1;
            }
            set
            {
                textBoxNumber2.Text = value.ToString();
            }
        }

        /// <summary>
        /// Width of one numbering step
        /// </summary>
        public int StepWidth
        {
            get
            {
                if (int.TryParse(textBoxStepWidth.Text, out temp))
                    return temp;
                else
                    return -1;
            }
            set
            {
                textBoxStepWidth.Text = value.ToString();
            }
        }

        /// <summary>
        /// Flag for looping
        /// </summary>
        public bool Loop
        {
            get
            {
                return checkBoxLoop.Checked;
            }
            set
            {
                checkBoxLoop.Checked = value;
            }
        }

        /// <summary>
        /// Flag for display bottom arrow
        /// </summary>
        public bool Arrows
        {
            get
            {
                return checkBoxDisplayArrows.Checked;
            }
            set
            {
                checkBoxDisplayArrows.Checked = value;
            }
        }

        /// <summary>
        /// Flag for display horizontal grid
        /// </summary>
        public bool DisplayGridHorizontal
        {
            get
            {
                return checkBoxDisplayGridHorizontal.Checked;
            }
            set
            {
                checkBoxDisplayGridHorizontal.Checked = value;
            }
        }

        /// <summary>
        /// Flag for display vertical grid
        /// </summary>
        public bool DisplayGridVertical
        {
            get
            {
                return checkBoxDisplayGridVertical.Checked;
            }
            set
            {
                checkBoxDisplayGridVertical.Checked = value;
            }
        }

        /// <summary>
        /// Flag for display first comment
        /// </summary>
        public bool DisplayText1
        {
            get
            {
                return checkBoxDisplayText1.Checked;
            }
            set
            {
                checkBoxDisplayText1.Checked = value;
            }
        }

        /// <summary>
        /// Flag for display second comment
        /// </summary>
        public bool DisplayText2
        {
            get
            {
                return checkBoxDisplayText2.Checked;
            }
            set
            {
                checkBoxDisplayText2.Checked = value;
            }
        }

        /// <summary>
        /// Line color
        /// </summary>
        public Color LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                // The getter returns this field, not the panel color. Assigning through the
                // property keeps the preview panel and the returned value in step.
                lineColor = value;
                panelLineColor.BackColor = lineColor;
            }
        }

        /// <summary>
        /// Line style
        /// </summary>
        public DashStyle LineStyle
        {
            get
            {
                // STY_STDLINE, and any style not listed, reads back as Solid.
                switch(lineStyleControl.style)
                {
                    case GalriVia.LineStyle.STY_DASH:
                        return DashStyle.Dash;
                    case GalriVia.LineStyle.STY_DASHDOT:
                        return DashStyle.DashDot;
                    case GalriVia.LineStyle.STY_DOT:
                        return DashStyle.Dot;
                    default:
                        return DashStyle.Solid;
                } 
            }
            set
            {
                // DashStyle values other than Dash, DashDot and Dot, such as DashDotDot or Custom,
                // are stored as STY_STDLINE. They therefore read back as Solid.
                switch (value)
                {
                    case DashStyle.Dash:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DASH;
                        break;
                    case DashStyle.DashDot:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DASHDOT;
                        break;
                    case DashStyle.Dot:
                        lineStyleControl.style = GalriVia.LineStyle.STY_DOT;
                        break;
                    default:
                        lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Constructor called by 'Visual Studio Designer'
        /// </summary>
        public DiagramColumnDialog()
        {
            // Must run first, because the Tag assignments and the text replacement below use
            // controls that it creates.
            InitializeComponent();

            //- we need the following inital assignment because sorting the
            //- language dependent texts on starting applicatio  controls 
            //- don't have their derived type yet
            labelDisplayText1.Tag = checkBoxDisplayText1;
            // InitializeComponent attaches label_Click to each of these six labels, and that
            // handler casts Tag to CheckBox. Labels such as labelBaseState get no Tag and no click
            // handler.
            labelDisplayText2.Tag = checkBoxDisplayText2;
            labelLoop.Tag = checkBoxLoop;
            labelDisplayGridVertical.Tag = checkBoxDisplayGridVertical;
            labelDisplayArrows.Tag = checkBoxDisplayArrows;
            labelDisplayGridHorizontal.Tag = checkBoxDisplayGridHorizontal;

            //- connect to language dependent text handling -------------
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip1);
        }

        /// <summary>
        /// Set up dialog
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="baseState"></param>
        /// <param name="firstColumn"></param>
        /// <param name="firstNumber"></param>
        /// <param name="number"></param>
        /// <param name="stepwidth"></param>
        /// <param name="loop"></param>
        /// <param name="displayArrows"></param>
        /// <param name="displayGridHorizontal"></param>
        /// <param name="displayGridVertical"></param>
        /// <param name="displayText1"></param>
        /// <param name="displayText2"></param>
        /// <param name="lineColor"></param>
        /// <param name="lineStyle"></param>
        /// <param name="helpOpener"></param>
        public void PresetValues(
                int columns,
                int baseState,
                int firstColumn,
                int firstNumber,
                int number,
                int stepwidth,
                bool loop,
                bool displayArrows,
                bool displayGridHorizontal,
                bool displayGridVertical,
                bool displayText1,
                bool displayText2,
                Color lineColor,
                DashStyle lineStyle,
                OpenHelp helpOpener)
        {
            // Call this before ShowDialog. Every assignment goes through a property setter, so the
            // controls show the values when the dialog opens.
            NumberOfColumns = columns;
            // Converts the caller's 0-based base state to the 1-based text the BaseState getter
            // expects. For example, 0 becomes "1" and reads back as 0.
            BaseState = baseState + 1;
            FirstColumn = firstColumn;
            FirstNumber = firstNumber;
            Number = number;
            StepWidth = stepwidth;
            Loop = loop;
            Arrows = displayArrows;
            DisplayGridHorizontal = displayGridHorizontal;
            DisplayGridVertical = displayGridVertical;
            DisplayText1 = displayText1;
            DisplayText2 = displayText2;
            // Assigned through the property so the color panel is updated as well.
            LineColor = lineColor;
            // Maps the DashStyle to the line style control's own style value.
            LineStyle = lineStyle;
            // May be null, in which case the Help button does nothing.
            this.helpOpener = helpOpener;
        }

        #region eventhandler

        /// <summary>
        /// eventhandler of the OK button, perfoms some validations
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The checks run top to bottom, and the first failing field gets the message, focus
            // and a selection of its text. Because DialogResult is not set in that case, the
            // dialog stays open. The column count must be between 2 and 20.
            if (NumberOfColumns == -1 || NumberOfColumns < 2 || NumberOfColumns > 20)
            {
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 2, 20));
                textBoxNumber.Focus();
                textBoxNumber.SelectAll();
            }
            else if (BaseState < 0 || BaseState >= NumberOfColumns)
            {
                // BaseState is 0-based, but the message shows the 1-based range
                // 1..NumberOfColumns. With 5 columns, text "5" gives 4 and passes, while "6" gives
                // 5 and is rejected.
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 1, NumberOfColumns));
                textBoxBaseState.Focus();
                textBoxBaseState.SelectAll();
            }
            else if (FirstColumn == -1 || FirstColumn < 1 || FirstColumn > 1000)
            {
                // The first numbered column must be between 1 and 1000.
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 1, 1000));
                textBoxFirstColumn.Focus();
                textBoxFirstColumn.SelectAll();
            }
            else if (FirstNumber == -1 || FirstNumber < 0 || FirstNumber > 10000)
            {
                // The first number may be 0, so the range is 0 to 10000. A typed "-1" fails here
                // just as unparsable text does.
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 0, 10000));
                textBoxFirstNumber.Focus();
                textBoxFirstNumber.SelectAll();
            }
            else if (Number == -1 || Number < 0 || Number > 1000)
            {
                // The count of numbered columns is allowed to be between 0 and 1000.
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 0, 1000));
                textBoxNumber2.Focus();
                textBoxNumber2.SelectAll();
            }
            else if (StepWidth == -1 || StepWidth < 1 || StepWidth > 10)
            {
                // The step width must be between 1 and 10.
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 1, 10));
                textBoxStepWidth.Focus();
                textBoxStepWidth.SelectAll();
            }
            else
            {
                // Setting DialogResult on a form shown modally closes it, and ShowDialog then
                // returns OK.
                DialogResult = DialogResult.OK;
            }            
        }

        /// <summary>
        /// eventhandler of the cancel button, closes the dialog
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button also has DialogResult.Cancel and is the form's CancelButton, so Esc
            // closes the dialog with Cancel too.
            DialogResult = DialogResult.Cancel;
        }


        private void buttonLineColor_Click(object sender, EventArgs e)
        {
            ColorDialog cD = new ColorDialog();
            // The picker opens on the current color. If the user cancels it, LineColor is left as
            // it was.
            cD.Color = LineColor;
            if (cD.ShowDialog() == DialogResult.OK)
                LineColor = cD.Color;
        }

        /// <summary>
        /// eventhandler of label, causes checkboxes to change their checked state
        /// </summary>
        private void label_Click(object sender, EventArgs e)
        {
            // This handler is attached only to Label controls in InitializeComponent.
            Label l = sender as Label;
            // Labels without a Tag, meaning ones not linked in the constructor, are ignored.
            if (l.Tag != null)
            {
                CheckBox c = l.Tag as CheckBox;
                // Toggling Checked changes the value that the matching bool property returns.
                c.Checked = !c.Checked;
            }
        }

        /// <summary>
        /// Event handler of help button
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (helpOpener != null)
            {
                // Passes this dialog's fixed help context key to the delegate supplied in
                // PresetValues.
                helpOpener("dsd-diagram-column-dialog");
            }
        }

        #endregion
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxBaseState = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelBaseState = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxBaseState = new System.Windows.Forms.TextBox();
            this.labelBaseState = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.groupBoxRepresentation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelRepresentation = new System.Windows.Forms.TableLayoutPanel();
            this.lineStyleControl = new LineCtrls.LineStyleControl();
            this.labelLineStyle = new System.Windows.Forms.Label();
            this.buttonLineColor = new System.Windows.Forms.Button();
            this.panelLineColor = new System.Windows.Forms.Panel();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.checkBoxDisplayArrows = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayGridVertical = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayText2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayText1 = new System.Windows.Forms.CheckBox();
            this.labelDisplayArrows = new System.Windows.Forms.Label();
            this.labelDisplayGridVertical = new System.Windows.Forms.Label();
            this.labelDisplayText1 = new System.Windows.Forms.Label();
            this.labelDisplayText2 = new System.Windows.Forms.Label();
            this.labelDisplayGridHorizontal = new System.Windows.Forms.Label();
            this.checkBoxDisplayGridHorizontal = new System.Windows.Forms.CheckBox();
            this.groupBoxNumbering = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelNumbering = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFirstNumber = new System.Windows.Forms.TextBox();
            this.textBoxStepWidth = new System.Windows.Forms.TextBox();
            this.textBoxNumber2 = new System.Windows.Forms.TextBox();
            this.checkBoxLoop = new System.Windows.Forms.CheckBox();
            this.labelLoop = new System.Windows.Forms.Label();
            this.labelStartSteppingAt = new System.Windows.Forms.Label();
            this.textBoxFirstColumn = new System.Windows.Forms.TextBox();
            this.labelStepWidth = new System.Windows.Forms.Label();
            this.labelFirstNumber = new System.Windows.Forms.Label();
            this.labelNumber2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxBaseState.SuspendLayout();
            this.tableLayoutPanelBaseState.SuspendLayout();
            this.groupBoxRepresentation.SuspendLayout();
            this.tableLayoutPanelRepresentation.SuspendLayout();
            this.groupBoxNumbering.SuspendLayout();
            this.tableLayoutPanelNumbering.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBaseState
            // 
            this.groupBoxBaseState.Controls.Add(this.tableLayoutPanelBaseState);
            this.groupBoxBaseState.Location = new System.Drawing.Point(12, 12);
            this.groupBoxBaseState.Name = "groupBoxBaseState";
            this.groupBoxBaseState.Size = new System.Drawing.Size(198, 97);
            this.groupBoxBaseState.TabIndex = 0;
            this.groupBoxBaseState.TabStop = false;
            this.groupBoxBaseState.Text = "~LabelBaseState";
            // 
            // tableLayoutPanelBaseState
            // 
            this.tableLayoutPanelBaseState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelBaseState.ColumnCount = 2;
            this.tableLayoutPanelBaseState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBaseState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBaseState.Controls.Add(this.textBoxBaseState, 1, 1);
            this.tableLayoutPanelBaseState.Controls.Add(this.labelBaseState, 0, 1);
            this.tableLayoutPanelBaseState.Controls.Add(this.labelNumber, 0, 0);
            this.tableLayoutPanelBaseState.Controls.Add(this.textBoxNumber, 1, 0);
            this.tableLayoutPanelBaseState.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanelBaseState.Name = "tableLayoutPanelBaseState";
            this.tableLayoutPanelBaseState.RowCount = 3;
            this.tableLayoutPanelBaseState.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBaseState.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBaseState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBaseState.Size = new System.Drawing.Size(186, 72);
            this.tableLayoutPanelBaseState.TabIndex = 5;
            // 
            // textBoxBaseState
            // 
            this.textBoxBaseState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBaseState.Location = new System.Drawing.Point(98, 38);
            this.textBoxBaseState.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxBaseState.Name = "textBoxBaseState";
            this.textBoxBaseState.Size = new System.Drawing.Size(85, 20);
            this.textBoxBaseState.TabIndex = 3;
            // 
            // labelBaseState
            // 
            this.labelBaseState.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelBaseState.AutoSize = true;
            this.labelBaseState.Location = new System.Drawing.Point(3, 41);
            this.labelBaseState.Name = "labelBaseState";
            this.labelBaseState.Size = new System.Drawing.Size(89, 13);
            this.labelBaseState.TabIndex = 2;
            this.labelBaseState.Text = "~LabelBaseState";
            // 
            // labelNumber
            // 
            this.labelNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelNumber.AutoSize = true;
            this.labelNumber.Location = new System.Drawing.Point(15, 9);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(77, 13);
            this.labelNumber.TabIndex = 0;
            this.labelNumber.Text = "~LabelNumber";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumber.Location = new System.Drawing.Point(98, 6);
            this.textBoxNumber.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(85, 20);
            this.textBoxNumber.TabIndex = 1;
            // 
            // groupBoxRepresentation
            // 
            this.groupBoxRepresentation.Controls.Add(this.tableLayoutPanelRepresentation);
            this.groupBoxRepresentation.Location = new System.Drawing.Point(12, 115);
            this.groupBoxRepresentation.Name = "groupBoxRepresentation";
            this.groupBoxRepresentation.Size = new System.Drawing.Size(198, 228);
            this.groupBoxRepresentation.TabIndex = 2;
            this.groupBoxRepresentation.TabStop = false;
            this.groupBoxRepresentation.Text = "~LabelRepresentation";
            // 
            // tableLayoutPanelRepresentation
            // 
            this.tableLayoutPanelRepresentation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelRepresentation.ColumnCount = 3;
            this.tableLayoutPanelRepresentation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRepresentation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRepresentation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRepresentation.Controls.Add(this.lineStyleControl, 1, 6);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelLineStyle, 0, 6);
            this.tableLayoutPanelRepresentation.Controls.Add(this.buttonLineColor, 2, 5);
            this.tableLayoutPanelRepresentation.Controls.Add(this.panelLineColor, 1, 5);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelLineColor, 0, 5);
            this.tableLayoutPanelRepresentation.Controls.Add(this.checkBoxDisplayArrows, 2, 0);
            this.tableLayoutPanelRepresentation.Controls.Add(this.checkBoxDisplayGridVertical, 2, 2);
            this.tableLayoutPanelRepresentation.Controls.Add(this.checkBoxDisplayText2, 2, 4);
            this.tableLayoutPanelRepresentation.Controls.Add(this.checkBoxDisplayText1, 2, 3);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelDisplayArrows, 0, 0);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelDisplayGridVertical, 0, 2);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelDisplayText1, 0, 3);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelDisplayText2, 0, 4);
            this.tableLayoutPanelRepresentation.Controls.Add(this.labelDisplayGridHorizontal, 0, 1);
            this.tableLayoutPanelRepresentation.Controls.Add(this.checkBoxDisplayGridHorizontal, 2, 1);
            this.tableLayoutPanelRepresentation.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelRepresentation.Name = "tableLayoutPanelRepresentation";
            this.tableLayoutPanelRepresentation.RowCount = 8;
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRepresentation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRepresentation.Size = new System.Drawing.Size(186, 206);
            this.tableLayoutPanelRepresentation.TabIndex = 5;
            // 
            // lineStyleControl
            // 
            this.lineStyleControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.lineStyleControl, 2);
            this.lineStyleControl.Location = new System.Drawing.Point(102, 171);
            this.lineStyleControl.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineStyleControl.Name = "lineStyleControl";
            this.lineStyleControl.Size = new System.Drawing.Size(81, 21);
            this.lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
            this.lineStyleControl.TabIndex = 14;
            // 
            // labelLineStyle
            // 
            this.labelLineStyle.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLineStyle.AutoSize = true;
            this.labelLineStyle.Location = new System.Drawing.Point(13, 175);
            this.labelLineStyle.Name = "labelLineStyle";
            this.labelLineStyle.Size = new System.Drawing.Size(83, 13);
            this.labelLineStyle.TabIndex = 13;
            this.labelLineStyle.Text = "~LabelLineStyle";
            // 
            // buttonLineColor
            // 
            this.buttonLineColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonLineColor.AutoSize = true;
            this.buttonLineColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLineColor.Location = new System.Drawing.Point(157, 136);
            this.buttonLineColor.Name = "buttonLineColor";
            this.buttonLineColor.Size = new System.Drawing.Size(26, 23);
            this.buttonLineColor.TabIndex = 12;
            this.buttonLineColor.Text = "...";
            this.buttonLineColor.UseVisualStyleBackColor = true;
            this.buttonLineColor.Click += new System.EventHandler(this.buttonLineColor_Click);
            // 
            // panelLineColor
            // 
            this.panelLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLineColor.BackColor = System.Drawing.Color.White;
            this.panelLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLineColor.Location = new System.Drawing.Point(102, 136);
            this.panelLineColor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.panelLineColor.Name = "panelLineColor";
            this.panelLineColor.Size = new System.Drawing.Size(49, 23);
            this.panelLineColor.TabIndex = 11;
            // 
            // labelLineColor
            // 
            this.labelLineColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Location = new System.Drawing.Point(12, 141);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(84, 13);
            this.labelLineColor.TabIndex = 10;
            this.labelLineColor.Text = "~LabelLineColor";
            // 
            // checkBoxDisplayArrows
            // 
            this.checkBoxDisplayArrows.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDisplayArrows.AutoSize = true;
            this.checkBoxDisplayArrows.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisplayArrows.Location = new System.Drawing.Point(157, 6);
            this.checkBoxDisplayArrows.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxDisplayArrows.Name = "checkBoxDisplayArrows";
            this.checkBoxDisplayArrows.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDisplayArrows.TabIndex = 1;
            this.checkBoxDisplayArrows.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayGridVertical
            // 
            this.checkBoxDisplayGridVertical.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDisplayGridVertical.AutoSize = true;
            this.checkBoxDisplayGridVertical.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisplayGridVertical.Location = new System.Drawing.Point(157, 58);
            this.checkBoxDisplayGridVertical.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxDisplayGridVertical.Name = "checkBoxDisplayGridVertical";
            this.checkBoxDisplayGridVertical.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDisplayGridVertical.TabIndex = 5;
            this.checkBoxDisplayGridVertical.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayText2
            // 
            this.checkBoxDisplayText2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDisplayText2.AutoSize = true;
            this.checkBoxDisplayText2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisplayText2.Location = new System.Drawing.Point(157, 110);
            this.checkBoxDisplayText2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxDisplayText2.Name = "checkBoxDisplayText2";
            this.checkBoxDisplayText2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDisplayText2.TabIndex = 9;
            this.checkBoxDisplayText2.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayText1
            // 
            this.checkBoxDisplayText1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDisplayText1.AutoSize = true;
            this.checkBoxDisplayText1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisplayText1.Location = new System.Drawing.Point(157, 84);
            this.checkBoxDisplayText1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxDisplayText1.Name = "checkBoxDisplayText1";
            this.checkBoxDisplayText1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDisplayText1.TabIndex = 7;
            this.checkBoxDisplayText1.UseVisualStyleBackColor = true;
            // 
            // labelDisplayArrows
            // 
            this.labelDisplayArrows.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDisplayArrows.AutoSize = true;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.labelDisplayArrows, 2);
            this.labelDisplayArrows.Location = new System.Drawing.Point(40, 6);
            this.labelDisplayArrows.Name = "labelDisplayArrows";
            this.labelDisplayArrows.Size = new System.Drawing.Size(111, 13);
            this.labelDisplayArrows.TabIndex = 0;
            this.labelDisplayArrows.Text = "~OptionDisplayArrows";
            this.labelDisplayArrows.Click += new System.EventHandler(this.label_Click);
            // 
            // labelDisplayGridVertical
            // 
            this.labelDisplayGridVertical.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDisplayGridVertical.AutoSize = true;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.labelDisplayGridVertical, 2);
            this.labelDisplayGridVertical.Location = new System.Drawing.Point(18, 58);
            this.labelDisplayGridVertical.Name = "labelDisplayGridVertical";
            this.labelDisplayGridVertical.Size = new System.Drawing.Size(133, 13);
            this.labelDisplayGridVertical.TabIndex = 4;
            this.labelDisplayGridVertical.Text = "~OptionDisplayGridVertical";
            this.labelDisplayGridVertical.Click += new System.EventHandler(this.label_Click);
            // 
            // labelDisplayText1
            // 
            this.labelDisplayText1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDisplayText1.AutoSize = true;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.labelDisplayText1, 2);
            this.labelDisplayText1.Location = new System.Drawing.Point(45, 84);
            this.labelDisplayText1.Name = "labelDisplayText1";
            this.labelDisplayText1.Size = new System.Drawing.Size(106, 13);
            this.labelDisplayText1.TabIndex = 6;
            this.labelDisplayText1.Text = "~OptionDisplayText1";
            this.labelDisplayText1.Click += new System.EventHandler(this.label_Click);
            // 
            // labelDisplayText2
            // 
            this.labelDisplayText2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDisplayText2.AutoSize = true;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.labelDisplayText2, 2);
            this.labelDisplayText2.Location = new System.Drawing.Point(45, 110);
            this.labelDisplayText2.Name = "labelDisplayText2";
            this.labelDisplayText2.Size = new System.Drawing.Size(106, 13);
            this.labelDisplayText2.TabIndex = 8;
            this.labelDisplayText2.Text = "~OptionDisplayText2";
            this.labelDisplayText2.Click += new System.EventHandler(this.label_Click);
            // 
            // labelDisplayGridHorizontal
            // 
            this.labelDisplayGridHorizontal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDisplayGridHorizontal.AutoSize = true;
            this.tableLayoutPanelRepresentation.SetColumnSpan(this.labelDisplayGridHorizontal, 2);
            this.labelDisplayGridHorizontal.Location = new System.Drawing.Point(6, 32);
            this.labelDisplayGridHorizontal.Name = "labelDisplayGridHorizontal";
            this.labelDisplayGridHorizontal.Size = new System.Drawing.Size(145, 13);
            this.labelDisplayGridHorizontal.TabIndex = 2;
            this.labelDisplayGridHorizontal.Text = "~OptionDisplayGridHorizontal";
            this.labelDisplayGridHorizontal.Click += new System.EventHandler(this.label_Click);
            // 
            // checkBoxDisplayGridHorizontal
            // 
            this.checkBoxDisplayGridHorizontal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDisplayGridHorizontal.AutoSize = true;
            this.checkBoxDisplayGridHorizontal.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDisplayGridHorizontal.Location = new System.Drawing.Point(157, 32);
            this.checkBoxDisplayGridHorizontal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxDisplayGridHorizontal.Name = "checkBoxDisplayGridHorizontal";
            this.checkBoxDisplayGridHorizontal.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDisplayGridHorizontal.TabIndex = 3;
            this.checkBoxDisplayGridHorizontal.UseVisualStyleBackColor = true;
            // 
            // groupBoxNumbering
            // 
            this.groupBoxNumbering.Controls.Add(this.tableLayoutPanelNumbering);
            this.groupBoxNumbering.Location = new System.Drawing.Point(227, 12);
            this.groupBoxNumbering.Name = "groupBoxNumbering";
            this.groupBoxNumbering.Size = new System.Drawing.Size(173, 189);
            this.groupBoxNumbering.TabIndex = 1;
            this.groupBoxNumbering.TabStop = false;
            this.groupBoxNumbering.Text = "~LabelNumbering";
            // 
            // tableLayoutPanelNumbering
            // 
            this.tableLayoutPanelNumbering.AutoSize = true;
            this.tableLayoutPanelNumbering.ColumnCount = 2;
            this.tableLayoutPanelNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelNumbering.Controls.Add(this.textBoxFirstNumber, 1, 1);
            this.tableLayoutPanelNumbering.Controls.Add(this.textBoxStepWidth, 1, 3);
            this.tableLayoutPanelNumbering.Controls.Add(this.textBoxNumber2, 1, 2);
            this.tableLayoutPanelNumbering.Controls.Add(this.checkBoxLoop, 1, 4);
            this.tableLayoutPanelNumbering.Controls.Add(this.labelLoop, 0, 4);
            this.tableLayoutPanelNumbering.Controls.Add(this.labelStartSteppingAt, 0, 0);
            this.tableLayoutPanelNumbering.Controls.Add(this.textBoxFirstColumn, 1, 0);
            this.tableLayoutPanelNumbering.Controls.Add(this.labelStepWidth, 0, 3);
            this.tableLayoutPanelNumbering.Controls.Add(this.labelFirstNumber, 0, 1);
            this.tableLayoutPanelNumbering.Controls.Add(this.labelNumber2, 0, 2);
            this.tableLayoutPanelNumbering.Location = new System.Drawing.Point(9, 19);
            this.tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
            this.tableLayoutPanelNumbering.RowCount = 6;
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelNumbering.Size = new System.Drawing.Size(158, 160);
            this.tableLayoutPanelNumbering.TabIndex = 5;
            // 
            // textBoxFirstNumber
            // 
            this.textBoxFirstNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFirstNumber.Location = new System.Drawing.Point(108, 38);
            this.textBoxFirstNumber.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxFirstNumber.Name = "textBoxFirstNumber";
            this.textBoxFirstNumber.Size = new System.Drawing.Size(47, 20);
            this.textBoxFirstNumber.TabIndex = 3;
            // 
            // textBoxStepWidth
            // 
            this.textBoxStepWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStepWidth.Location = new System.Drawing.Point(108, 102);
            this.textBoxStepWidth.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxStepWidth.Name = "textBoxStepWidth";
            this.textBoxStepWidth.Size = new System.Drawing.Size(47, 20);
            this.textBoxStepWidth.TabIndex = 7;
            // 
            // textBoxNumber2
            // 
            this.textBoxNumber2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumber2.Location = new System.Drawing.Point(108, 70);
            this.textBoxNumber2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxNumber2.Name = "textBoxNumber2";
            this.textBoxNumber2.Size = new System.Drawing.Size(47, 20);
            this.textBoxNumber2.TabIndex = 5;
            // 
            // checkBoxLoop
            // 
            this.checkBoxLoop.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxLoop.AutoSize = true;
            this.checkBoxLoop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLoop.Location = new System.Drawing.Point(108, 134);
            this.checkBoxLoop.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxLoop.Name = "checkBoxLoop";
            this.checkBoxLoop.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLoop.TabIndex = 9;
            this.checkBoxLoop.UseVisualStyleBackColor = true;
            // 
            // labelLoop
            // 
            this.labelLoop.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLoop.AutoSize = true;
            this.labelLoop.Location = new System.Drawing.Point(33, 134);
            this.labelLoop.Name = "labelLoop";
            this.labelLoop.Size = new System.Drawing.Size(69, 13);
            this.labelLoop.TabIndex = 8;
            this.labelLoop.Text = "~OptionLoop";
            this.labelLoop.Click += new System.EventHandler(this.label_Click);
            // 
            // labelStartSteppingAt
            // 
            this.labelStartSteppingAt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelStartSteppingAt.AutoSize = true;
            this.labelStartSteppingAt.Location = new System.Drawing.Point(5, 9);
            this.labelStartSteppingAt.Name = "labelStartSteppingAt";
            this.labelStartSteppingAt.Size = new System.Drawing.Size(97, 13);
            this.labelStartSteppingAt.TabIndex = 0;
            this.labelStartSteppingAt.Text = "~LabelStartColumn";
            // 
            // textBoxFirstColumn
            // 
            this.textBoxFirstColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFirstColumn.Location = new System.Drawing.Point(108, 6);
            this.textBoxFirstColumn.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.textBoxFirstColumn.Name = "textBoxFirstColumn";
            this.textBoxFirstColumn.Size = new System.Drawing.Size(47, 20);
            this.textBoxFirstColumn.TabIndex = 1;
            // 
            // labelStepWidth
            // 
            this.labelStepWidth.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelStepWidth.AutoSize = true;
            this.labelStepWidth.Location = new System.Drawing.Point(12, 105);
            this.labelStepWidth.Name = "labelStepWidth";
            this.labelStepWidth.Size = new System.Drawing.Size(90, 13);
            this.labelStepWidth.TabIndex = 6;
            this.labelStepWidth.Text = "~LabelStepWidth";
            // 
            // labelFirstNumber
            // 
            this.labelFirstNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelFirstNumber.AutoSize = true;
            this.labelFirstNumber.Location = new System.Drawing.Point(3, 41);
            this.labelFirstNumber.Name = "labelFirstNumber";
            this.labelFirstNumber.Size = new System.Drawing.Size(99, 13);
            this.labelFirstNumber.TabIndex = 2;
            this.labelFirstNumber.Text = "~LabelStartNumber";
            // 
            // labelNumber2
            // 
            this.labelNumber2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelNumber2.AutoSize = true;
            this.labelNumber2.Location = new System.Drawing.Point(25, 73);
            this.labelNumber2.Name = "labelNumber2";
            this.labelNumber2.Size = new System.Drawing.Size(77, 13);
            this.labelNumber2.TabIndex = 4;
            this.labelNumber2.Text = "~LabelNumber";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(106, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(201, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(89, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelButtons.ColumnCount = 4;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 3, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(107, 349);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 2;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(293, 37);
            this.tableLayoutPanelButtons.TabIndex = 5;
            // 
            // DiagramColumnDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(412, 398);
            this.Controls.Add(this.tableLayoutPanelButtons);
            this.Controls.Add(this.groupBoxRepresentation);
            this.Controls.Add(this.groupBoxNumbering);
            this.Controls.Add(this.groupBoxBaseState);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiagramColumnDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~LabelDiagram";
            this.groupBoxBaseState.ResumeLayout(false);
            this.tableLayoutPanelBaseState.ResumeLayout(false);
            this.tableLayoutPanelBaseState.PerformLayout();
            this.groupBoxRepresentation.ResumeLayout(false);
            this.tableLayoutPanelRepresentation.ResumeLayout(false);
            this.tableLayoutPanelRepresentation.PerformLayout();
            this.groupBoxNumbering.ResumeLayout(false);
            this.groupBoxNumbering.PerformLayout();
            this.tableLayoutPanelNumbering.ResumeLayout(false);
            this.tableLayoutPanelNumbering.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
