/*
 * Modal dialog that edits a signal element's type, value-display flag and color. The constructor
 * tags each type radio button with its SignalType, checks the one matching the given type, shows
 * the given color and replaces the placeholder texts. After the dialog returns, the caller reads
 * SignalType, SignalValue and SignalColor. SignalType is not stored; each read rebuilds it from
 * whichever radio button in the type table is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace FS5FunctionDiagram
{
    class SignalElementSpecificsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.RadioButton radioButtonTouch;
        private System.Windows.Forms.RadioButton radioButtonSelection2;
        private System.Windows.Forms.RadioButton radioButtonEmergencyCircle;
        private System.Windows.Forms.RadioButton radioButtonEmergencyFCircle;
        private System.Windows.Forms.RadioButton radioButtonEmergencyStop;
        private System.Windows.Forms.RadioButton radioButtonTwoHand;
        private System.Windows.Forms.RadioButton radioButtonSelection1;
        private System.Windows.Forms.RadioButton radioButtonOnOff;
        private System.Windows.Forms.RadioButton radioButtonOff;
        private System.Windows.Forms.RadioButton radioButtonOn;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.CheckBox checkBoxSignalValue;
        private System.Windows.Forms.Label labelColor;
        /// <summary>
        /// Scans the type table in control order and returns the tag of the first checked radio
        /// button. If none is checked, for instance because the constructor got a type no button
        /// carries, the result is SignalType.None.
        /// </summary>
        internal SignalType SignalType
        {
            get
            {
                foreach (Control control in tableLayoutPanelSigType.Controls)
                {
                    // If control is a Radio Button and is checked,
                    // return the checked radio button's tag.
                    if (control.GetType() == typeof(RadioButton) && (control as RadioButton).Checked)
                    {
                        if (control.Tag != null && control.Tag is SignalType)
                            return (SignalType)(control.Tag);
                    }
                }

                return SignalType.None;
            }
           
        }
        /// <summary>
        /// Reads and writes the check box directly, so setting it before showing the dialog presets
        /// the box.
        /// </summary>
        internal bool SignalValue
        {
            get
            {
                return checkBoxSignalValue.Checked;
            }
            set
            {
                checkBoxSignalValue.Checked = value;
            }
        }
        /// <summary>
        /// Backing field for SignalColor. Only the setter writes it, so it matches the preview
        /// panel's color.
        /// </summary>
        Color signalColor;
        internal Color SignalColor
        {
            get
            {
                return signalColor;
            }
            set
            {
                signalColor = value;
                this.panelSignalColor.BackColor = signalColor;
            }
        }
        Dictionary<Control, string> controlOriginalTextDic = new Dictionary<Control, string>();
        /// <summary>
        /// Help callback passed to the constructor. It may be null, in which case Help does
        /// nothing.
        /// </summary>
        OpenHelp openhelp;
        // Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Panel panelSignalColor;
        private System.Windows.Forms.Button buttonColorFind;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSigType;
        private System.Windows.Forms.Label labelValueDisplayDescription;
        private System.Windows.Forms.ToolTip toolTipSigSpec;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButton;
        internal SignalElementSpecificsForm(SignalType t, Color signalColor,
            OpenHelp openhelpF)
        {
            InitializeComponent();
            
            // Tags are set after InitializeComponent, which gives radioButtonOn a string Tag. The
            // loop below casts every non-null radio button Tag to SignalType and would throw on
            // that string.
            radioButtonAuto.Tag = SignalType.Auto;
            radioButtonEmergencyCircle.Tag = SignalType.EmergencyCircle;
            radioButtonEmergencyFCircle.Tag = SignalType.EmergencyFCircle;
            radioButtonEmergencyStop.Tag = SignalType.EmergencyStop;
            radioButtonOff.Tag = SignalType.Off;
            radioButtonOn.Tag = SignalType.On;
            radioButtonOnOff.Tag = SignalType.OnOff;
            radioButtonSelection1.Tag = SignalType.Selection1;
            radioButtonSelection2.Tag = SignalType.Selection2;
            radioButtonTouch.Tag = SignalType.Touch;
            radioButtonTwoHand.Tag = SignalType.TwoHand;

            labelValueDisplayDescription.Tag = checkBoxSignalValue; //Tag settings
            // If t equals no button's tag, nothing is checked and SignalType reads None.
            foreach (Control control in tableLayoutPanelSigType.Controls)
            {
                if (control.GetType() == typeof(RadioButton) &&
                    control.Tag != null &&
                    ((SignalType)(control.Tag)).Equals(t))
                    (control as RadioButton).Checked = true;
            }
            // Goes through the property so the preview panel shows the color as well.
            this.SignalColor = signalColor;
            // Subscribed before texts are replaced, so any later resize of the auto-sized type
            // table refits the client area.
            this.tableLayoutPanelSigType.SizeChanged += new EventHandler(tableLayoutPanelSigType_SizeChanged);
            // Replaces the designer's "~"-prefixed placeholder texts, such as "~ButtonOK" and the
            // title, using DSD.TranslateDic; the tooltip component is passed along.
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTipSigSpec);
            this.openhelp = openhelpF;
        }
        void tableLayoutPanelSigType_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the client area so the type table keeps the same gap on both sides and the
            // button row stays visible below, e.g. a table from x=12 to 268 gives a width of 280.
            this.ClientSize = new Size(tableLayoutPanelSigType.Right + tableLayoutPanelSigType.Left,
                tableLayoutPanelButton.Bottom + tableLayoutPanelSigType.Top);
        }
        /// <summary>
        /// Setting DialogResult closes the modal dialog, after which the caller reads the
        /// properties.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void buttonColorFind_Click(object sender, EventArgs e)
        {
            

            // The dialog starts at the current color. If the user cancels, SignalColor stays
            // unchanged.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = this.SignalColor;
            
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.SignalColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Lets a click on the description label toggle the check box the constructor stored in its
        /// Tag; an unchecked box becomes checked and vice versa.
        /// </summary>
        private void labelValueDisplayDescription_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label.Tag != null)
            {
                CheckBox checkBox = label.Tag as CheckBox;
                checkBox.Checked = (!checkBox.Checked);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens this dialog's help topic through the callback. Without a callback the button
            // has no effect.
            if (openhelp != null)
            {
                openhelp("dsd-signal-dialog");
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip together with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Code generated by the Windows Form Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioButtonEmergencyFCircle = new System.Windows.Forms.RadioButton();
            this.radioButtonEmergencyStop = new System.Windows.Forms.RadioButton();
            this.radioButtonSelection2 = new System.Windows.Forms.RadioButton();
            this.radioButtonEmergencyCircle = new System.Windows.Forms.RadioButton();
            this.checkBoxSignalValue = new System.Windows.Forms.CheckBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelSignalColor = new System.Windows.Forms.Panel();
            this.buttonColorFind = new System.Windows.Forms.Button();
            this.tableLayoutPanelSigType = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonOn = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonTouch = new System.Windows.Forms.RadioButton();
            this.radioButtonOnOff = new System.Windows.Forms.RadioButton();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonSelection1 = new System.Windows.Forms.RadioButton();
            this.radioButtonTwoHand = new System.Windows.Forms.RadioButton();
            this.labelValueDisplayDescription = new System.Windows.Forms.Label();
            this.toolTipSigSpec = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelColor = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButton = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSigType.SuspendLayout();
            this.tableLayoutPanelColor.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonEmergencyFCircle
            // 
            this.radioButtonEmergencyFCircle.Image = global::FS5FunctionDiagram.Properties.Resources.SignalEmergencyFCircle;
            this.radioButtonEmergencyFCircle.Location = new System.Drawing.Point(179, 95);
            this.radioButtonEmergencyFCircle.Name = "radioButtonEmergencyFCircle";
            this.radioButtonEmergencyFCircle.Size = new System.Drawing.Size(53, 40);
            this.radioButtonEmergencyFCircle.TabIndex = 8;
            this.radioButtonEmergencyFCircle.TabStop = true;
            this.radioButtonEmergencyFCircle.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmergencyStop
            // 
            this.radioButtonEmergencyStop.Image = global::FS5FunctionDiagram.Properties.Resources.SignalEmergencyStop;
            this.radioButtonEmergencyStop.Location = new System.Drawing.Point(179, 3);
            this.radioButtonEmergencyStop.Name = "radioButtonEmergencyStop";
            this.radioButtonEmergencyStop.Size = new System.Drawing.Size(53, 40);
            this.radioButtonEmergencyStop.TabIndex = 2;
            this.radioButtonEmergencyStop.TabStop = true;
            this.radioButtonEmergencyStop.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelection2
            // 
            this.radioButtonSelection2.Image = global::FS5FunctionDiagram.Properties.Resources.SignalSelection2;
            this.radioButtonSelection2.Location = new System.Drawing.Point(82, 141);
            this.radioButtonSelection2.Name = "radioButtonSelection2";
            this.radioButtonSelection2.Size = new System.Drawing.Size(91, 40);
            this.radioButtonSelection2.TabIndex = 10;
            this.radioButtonSelection2.TabStop = true;
            this.radioButtonSelection2.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmergencyCircle
            // 
            this.radioButtonEmergencyCircle.Image = global::FS5FunctionDiagram.Properties.Resources.SignalEmergencyCircle;
            this.radioButtonEmergencyCircle.Location = new System.Drawing.Point(179, 49);
            this.radioButtonEmergencyCircle.Name = "radioButtonEmergencyCircle";
            this.radioButtonEmergencyCircle.Size = new System.Drawing.Size(53, 40);
            this.radioButtonEmergencyCircle.TabIndex = 5;
            this.radioButtonEmergencyCircle.TabStop = true;
            this.radioButtonEmergencyCircle.UseVisualStyleBackColor = true;
            // 
            // checkBoxSignalValue
            // 
            this.checkBoxSignalValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxSignalValue.AutoSize = true;
            this.checkBoxSignalValue.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxSignalValue.Location = new System.Drawing.Point(141, 11);
            this.checkBoxSignalValue.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.checkBoxSignalValue.Name = "checkBoxSignalValue";
            this.checkBoxSignalValue.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSignalValue.TabIndex = 1;
            this.checkBoxSignalValue.UseVisualStyleBackColor = true;
            // 
            // labelColor
            // 
            this.labelColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(71, 42);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(64, 13);
            this.labelColor.TabIndex = 2;
            this.labelColor.Text = "~LabelColor";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.Location = new System.Drawing.Point(16, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(97, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonHelp.Location = new System.Drawing.Point(178, 8);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelSignalColor
            // 
            this.panelSignalColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.panelSignalColor.BackColor = System.Drawing.Color.White;
            this.panelSignalColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSignalColor.Location = new System.Drawing.Point(141, 37);
            this.panelSignalColor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.panelSignalColor.Name = "panelSignalColor";
            this.panelSignalColor.Size = new System.Drawing.Size(57, 23);
            this.panelSignalColor.TabIndex = 3;
            // 
            // buttonColorFind
            // 
            this.buttonColorFind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonColorFind.AutoSize = true;
            this.buttonColorFind.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonColorFind.Location = new System.Drawing.Point(204, 37);
            this.buttonColorFind.Name = "buttonColorFind";
            this.buttonColorFind.Size = new System.Drawing.Size(26, 23);
            this.buttonColorFind.TabIndex = 4;
            this.buttonColorFind.Text = "...";
            this.buttonColorFind.UseVisualStyleBackColor = true;
            this.buttonColorFind.Click += new System.EventHandler(this.buttonColorFind_Click);
            // 
            // tableLayoutPanelSigType
            // 
            this.tableLayoutPanelSigType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSigType.AutoSize = true;
            this.tableLayoutPanelSigType.ColumnCount = 5;
            this.tableLayoutPanelSigType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSigType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSigType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSigType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSigType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonOn, 1, 0);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonAuto, 2, 0);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonEmergencyStop, 3, 0);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonSelection2, 2, 3);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonTouch, 1, 3);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonOnOff, 1, 2);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonEmergencyFCircle, 3, 2);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonOff, 1, 1);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonSelection1, 2, 2);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonTwoHand, 2, 1);
            this.tableLayoutPanelSigType.Controls.Add(this.radioButtonEmergencyCircle, 3, 1);
            this.tableLayoutPanelSigType.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelSigType.Name = "tableLayoutPanelSigType";
            this.tableLayoutPanelSigType.RowCount = 5;
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSigType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSigType.Size = new System.Drawing.Size(256, 204);
            this.tableLayoutPanelSigType.TabIndex = 0;
            // 
            // radioButtonOn
            // 
            this.radioButtonOn.Image = global::FS5FunctionDiagram.Properties.Resources.SignalOn;
            this.radioButtonOn.Location = new System.Drawing.Point(23, 3);
            this.radioButtonOn.Name = "radioButtonOn";
            this.radioButtonOn.Size = new System.Drawing.Size(53, 40);
            this.radioButtonOn.TabIndex = 0;
            this.radioButtonOn.TabStop = true;
            this.radioButtonOn.Tag = "SignalType.On";
            this.radioButtonOn.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.Image = global::FS5FunctionDiagram.Properties.Resources.SignalAuto;
            this.radioButtonAuto.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonAuto.Location = new System.Drawing.Point(82, 3);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(91, 40);
            this.radioButtonAuto.TabIndex = 1;
            this.radioButtonAuto.TabStop = true;
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            // 
            // radioButtonTouch
            // 
            this.radioButtonTouch.Image = global::FS5FunctionDiagram.Properties.Resources.SignalTouch;
            this.radioButtonTouch.Location = new System.Drawing.Point(23, 141);
            this.radioButtonTouch.Name = "radioButtonTouch";
            this.radioButtonTouch.Size = new System.Drawing.Size(53, 40);
            this.radioButtonTouch.TabIndex = 9;
            this.radioButtonTouch.TabStop = true;
            this.radioButtonTouch.UseVisualStyleBackColor = true;
            // 
            // radioButtonOnOff
            // 
            this.radioButtonOnOff.Image = global::FS5FunctionDiagram.Properties.Resources.SignalOnOff;
            this.radioButtonOnOff.Location = new System.Drawing.Point(23, 95);
            this.radioButtonOnOff.Name = "radioButtonOnOff";
            this.radioButtonOnOff.Size = new System.Drawing.Size(53, 40);
            this.radioButtonOnOff.TabIndex = 6;
            this.radioButtonOnOff.TabStop = true;
            this.radioButtonOnOff.UseVisualStyleBackColor = true;
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.Image = global::FS5FunctionDiagram.Properties.Resources.SignalOff;
            this.radioButtonOff.Location = new System.Drawing.Point(23, 49);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(53, 40);
            this.radioButtonOff.TabIndex = 3;
            this.radioButtonOff.TabStop = true;
            this.radioButtonOff.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelection1
            // 
            this.radioButtonSelection1.Image = global::FS5FunctionDiagram.Properties.Resources.SignalSelection1;
            this.radioButtonSelection1.Location = new System.Drawing.Point(82, 95);
            this.radioButtonSelection1.Name = "radioButtonSelection1";
            this.radioButtonSelection1.Size = new System.Drawing.Size(91, 40);
            this.radioButtonSelection1.TabIndex = 7;
            this.radioButtonSelection1.TabStop = true;
            this.radioButtonSelection1.UseVisualStyleBackColor = true;
            // 
            // radioButtonTwoHand
            // 
            this.radioButtonTwoHand.Image = global::FS5FunctionDiagram.Properties.Resources.SignalTwoHand;
            this.radioButtonTwoHand.Location = new System.Drawing.Point(82, 49);
            this.radioButtonTwoHand.Name = "radioButtonTwoHand";
            this.radioButtonTwoHand.Size = new System.Drawing.Size(91, 40);
            this.radioButtonTwoHand.TabIndex = 4;
            this.radioButtonTwoHand.TabStop = true;
            this.radioButtonTwoHand.UseVisualStyleBackColor = true;
            // 
            // labelValueDisplayDescription
            // 
            this.labelValueDisplayDescription.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelValueDisplayDescription.AutoSize = true;
            this.labelValueDisplayDescription.Location = new System.Drawing.Point(3, 11);
            this.labelValueDisplayDescription.Name = "labelValueDisplayDescription";
            this.labelValueDisplayDescription.Size = new System.Drawing.Size(132, 13);
            this.labelValueDisplayDescription.TabIndex = 0;
            this.labelValueDisplayDescription.Text = "~OptionDisplayDescription";
            this.labelValueDisplayDescription.Click += new System.EventHandler(this.labelValueDisplayDescription_Click);
            // 
            // tableLayoutPanelColor
            // 
            this.tableLayoutPanelColor.ColumnCount = 4;
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelColor.Controls.Add(this.labelColor, 0, 2);
            this.tableLayoutPanelColor.Controls.Add(this.buttonColorFind, 2, 2);
            this.tableLayoutPanelColor.Controls.Add(this.panelSignalColor, 1, 2);
            this.tableLayoutPanelColor.Controls.Add(this.labelValueDisplayDescription, 0, 1);
            this.tableLayoutPanelColor.Controls.Add(this.checkBoxSignalValue, 1, 1);
            this.tableLayoutPanelColor.Location = new System.Drawing.Point(12, 222);
            this.tableLayoutPanelColor.Name = "tableLayoutPanelColor";
            this.tableLayoutPanelColor.RowCount = 3;
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelColor.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelColor.Size = new System.Drawing.Size(256, 66);
            this.tableLayoutPanelColor.TabIndex = 1;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelButton.ColumnCount = 4;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButton.Controls.Add(this.buttonOK, 1, 1);
            this.tableLayoutPanelButton.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanelButton.Controls.Add(this.buttonHelp, 3, 1);
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(12, 295);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 2;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(256, 34);
            this.tableLayoutPanelButton.TabIndex = 2;
            // 
            // SignalElementSpecificsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(280, 340);
            this.Controls.Add(this.tableLayoutPanelButton);
            this.Controls.Add(this.tableLayoutPanelColor);
            this.Controls.Add(this.tableLayoutPanelSigType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignalElementSpecificsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~TitleSignalElement";
            this.tableLayoutPanelSigType.ResumeLayout(false);
            this.tableLayoutPanelColor.ResumeLayout(false);
            this.tableLayoutPanelColor.PerformLayout();
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
