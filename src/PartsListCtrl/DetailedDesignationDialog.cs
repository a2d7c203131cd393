/*
 * A modal dialog for editing a component's designation. Dialog_Load hands the component's
 * AutoDesignation data, the id of its connector, the circuit and the project to the embedded
 * DetailedDesignationControl, then renders a preview picture of the component. On OK,
 * ButtonOK_Click copies the control's text boxes, check boxes and designating-system choice back
 * into the component. Cancel writes nothing. The component must be given through the second
 * constructor or Setup before the form loads, because Dialog_Load calls into c directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelriBex;
using GalriVia;
using DsgnCtrl;

namespace PartsListCtrl
{
    public class DetailedDesignationDialog : Form
    {
        /// <summary>
        /// The component being edited. ButtonOK_Click writes into this object itself, not into a
        /// copy.
        /// </summary>
        FTComponent c;
        FTCircuit circ;
        FTProject prj;
        /// <summary>
        /// Set only by the second constructor, since Setup leaves it unchanged. Dialog_Load passes
        /// it on to the control.
        /// </summary>
        TelriBex.ConnectionKnowledgeBase linkBank;

        private IContainer components;
        private DsgnCtrl.DetailedDesignationControl detailedDesignationControl;
        public Button _f29_;
        public Button ButtonCancel;
        public Button ButtonOK;
        private TextBox textBoxDesignation;
        private Label labelObjectID;
        private PictureBox PreviewBox;
        private TextBox textBoxObjectId;

        /// <summary>
        /// Only this constructor hooks the title bar help button; the other one leaves it in its
        /// default state.
        /// </summary>
        public DetailedDesignationDialog()
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, this._f29_, new CancelEventHandler(this.HelpButton_Clicked));
        }

        public DetailedDesignationDialog(FTComponent comp, FTCircuit circuit, FTProject project, TelriBex.ConnectionKnowledgeBase lkb)
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);

            c = comp;
            circ = circuit;
            prj = project;
            linkBank = lkb;
        }

        /// <summary>
        /// This function is used to set up the plc dialog from the outside.
        /// </summary>
        public void Setup(FTComponent comp, FTCircuit circuit, FTProject project)
        {
            c = comp;
            circ = circuit;
            prj = project;
        }

        /// <summary>
        /// The component is cloned so that moving its origin and extent to the text box never
        /// touches the edited component.
        /// </summary>
        private void ShowPreview(FTComponent c)
        {
            // The graphics object is disposed in finally even if cloning or rendering throws.
            Graphics g = PreviewBox.CreateGraphics();
            try
            {
                FTComponent c2 = c.Clone(true, true, true);
                PointD dpt = c2.GraphProps.origin;
                RectangleD drct;
                // Without a text box, the clone is drawn with its own origin and extent. Example:
                // with an extent height of 40, Bottom alignment moves dpt.Y down by 40 and Center
                // by 20; any other alignment leaves it where it is.
                if (c2.GraphProps.text_box != null)
                {
                    // The origin is moved to the bottom or centre of the extent before the text
                    // box rectangle is worked out from it.
                    if (c2.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Bottom)
                        dpt.Y += c2.GraphProps.extent.Height;
                    else if (c2.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Center)
                        dpt.Y += c2.GraphProps.extent.Height / 2.0;
                    // The rectangle that _f2781_ gives for the adjusted point supplies the clone's
                    // origin Y, height and width. Origin X stays as it was.
                    drct = c2.GraphProps.text_box._f2781_(dpt);
                    c2.GraphProps.origin.Y = drct.Y;
                    c2.GraphProps.extent.Height = drct.Height;
                    c2.GraphProps.extent.Width = drct.Width;
                }
                // The bitmap is sized to the preview's client area. It stays set as the picture
                // box Image after g is disposed.
                Bitmap b = c2.GetBitmap(g, PreviewBox.ClientSize.Width, PreviewBox.ClientSize.Height, 0);
                PreviewBox.Image = b;
            }
            finally
            {
                g.Dispose();
            }
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            // -1 is passed when the component has no connector.
            long connid = -1;

            FTConnector conn = c._f2ae5_();
            if (conn != null)
                connid = conn.ID;

            // textBoxDesignation and textBoxObjectId are handed to the control here.
            // ButtonOK_Click later reads textBoxDesignation back as the plain designation.
            this.detailedDesignationControl.Setup(this.c.AutoDesignation, this.c.designation, connid, this.circ, this.prj, null, textBoxDesignation, textBoxObjectId, linkBank, null, null);
            ShowPreview(c);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Runs before the form closes with the OK result set on the button. The plain
            // designation is taken from the read-only box first.
            c.designation = textBoxDesignation.Text;

            // The four text fields and three inherit check boxes are copied one to one. No checks
            // are made, so empty text is stored as empty.
            c.AutoDesignation._f667_ = this.detailedDesignationControl.textBoxInstallation.Text;
            c.AutoDesignation._f669_ = this.detailedDesignationControl.textBoxCircuit.Text;
            c.AutoDesignation._f2a62_ = this.detailedDesignationControl.textBoxDesignation.Text;
            c.AutoDesignation._f668_ = this.detailedDesignationControl.textBoxLocation.Text;
            c.AutoDesignation._f2a64_ = this.detailedDesignationControl.checkBoxInheritInstallation.Checked;
            c.AutoDesignation._f2a66_ = this.detailedDesignationControl.checkBoxInheritCircuit.Checked;
            c.AutoDesignation._f2a65_ = this.detailedDesignationControl.checkBoxInheritLocation.Checked;
            // Index 0 leaves the designating system unchanged and turns off _f2a67_; indexes 1 to
            // 3 pick a system.
            c.AutoDesignation._f2a67_ = this.detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex > 0;
            c.AutoDesignation._f2419_ = this.detailedDesignationControl.checkBoxSuppressInherited.Checked;
            // Example: SelectedIndex 2 sets Electric and turns _f2a67_ on. Index 0, or -1 with
            // nothing selected, matches no branch and turns _f2a67_ off.
            if (this.detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 1)
                c.AutoDesignation.designating_system = FTComponent.DesignatingSystem._e16b_;
            else if (this.detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 2)
                c.AutoDesignation.designating_system = FTComponent.DesignatingSystem.Electric;
            else if (this.detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 3)
                c.AutoDesignation.designating_system = FTComponent.DesignatingSystem.UserDefined;

            // Set after the detailed fields so that, when _f2a67_ is on, the designation built by
            // the control overrides the read-only text box.
            if (c.AutoDesignation._f2a67_)
                c.designation = this.detailedDesignationControl.FullComponentID;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            SharedResources.OpenHelp(this, "dialog-comp-props-tab-identification-details");
        }
        private void HelpButton_Clicked(Object sender, CancelEventArgs e)
        {
            // Cancelling stops the default help cursor mode so the dialog's own help page opens
            // instead.
            e.Cancel = true;
            // Opens the same topic as the dialog's own help button, so both help entry points lead
            // to one page.
            this.buttonHelp_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The "~" texts are what TranslateControls receives right after this runs in both
        /// constructors. ButtonOK and ButtonCancel carry DialogResult values and are the Accept and
        /// Cancel buttons, so Enter and Esc close the dialog. Only OK has a Click handler that
        /// writes back.
        /// </summary>
        private void InitializeComponent()
        {
            this.detailedDesignationControl = new DsgnCtrl.DetailedDesignationControl();
            this._f29_ = new Button();
            this.ButtonCancel = new Button();
            this.ButtonOK = new Button();
            this.textBoxDesignation = new TextBox();
            this.labelObjectID = new Label();
            this.PreviewBox = new PictureBox();
            this.textBoxObjectId = new TextBox();
            ((ISupportInitialize)(this.PreviewBox)).BeginInit();
            this.SuspendLayout();
            // 
            // detailedDesignationControl
            // 
            this.detailedDesignationControl.Location = new Point(8, 169);
            this.detailedDesignationControl.Name = "detailedDesignationControl";
            this.detailedDesignationControl.Size = new Size(534, 253);
            this.detailedDesignationControl.TabIndex = 3;
            // 
            // _f29_
            // 
            this._f29_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._f29_.Location = new Point(467, 443);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new Size(75, 23);
            this._f29_.TabIndex = 6;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(386, 443);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new Point(305, 443);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(75, 23);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // textBoxDesignation
            // 
            this.textBoxDesignation.Location = new Point(12, 143);
            this.textBoxDesignation.Name = "textBoxDesignation";
            this.textBoxDesignation.ReadOnly = true;
            this.textBoxDesignation.Size = new Size(222, 20);
            this.textBoxDesignation.TabIndex = 2;
            // 
            // labelObjectID
            // 
            this.labelObjectID.AutoSize = true;
            this.labelObjectID.Location = new Point(269, 120);
            this.labelObjectID.Name = "labelObjectID";
            this.labelObjectID.Size = new Size(56, 13);
            this.labelObjectID.TabIndex = 0;
            this.labelObjectID.Text = "~ObjectID";
            // 
            // PreviewBox
            // 
            this.PreviewBox.BorderStyle = BorderStyle.Fixed3D;
            this.PreviewBox.Location = new Point(12, 12);
            this.PreviewBox.Name = "PreviewBox";
            this.PreviewBox.Size = new Size(222, 125);
            this.PreviewBox.TabIndex = 17;
            this.PreviewBox.TabStop = false;
            // 
            // textBoxObjectId
            // 
            this.textBoxObjectId.Location = new Point(386, 117);
            this.textBoxObjectId.Name = "textBoxObjectId";
            this.textBoxObjectId.Size = new Size(137, 20);
            this.textBoxObjectId.TabIndex = 1;
            // 
            // DetailedDesignationDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(554, 478);
            this.Controls.Add(this.textBoxObjectId);
            this.Controls.Add(this.PreviewBox);
            this.Controls.Add(this.textBoxDesignation);
            this.Controls.Add(this.labelObjectID);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.detailedDesignationControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailedDesignationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "~TitleDetailedDesignation";
            this.Load += new EventHandler(this.Dialog_Load);
            ((ISupportInitialize)(this.PreviewBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
