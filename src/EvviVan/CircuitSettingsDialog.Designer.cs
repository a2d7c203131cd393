using System;
using System.Windows.Forms;
using _bb_=EvviVan;
using DsgnCtrl;
namespace EvviVan {
public partial class CircuitSettingsDialog
       : Form {
private void _ff_()
{
System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircuitSettingsDialog));
this.ButtonCancel = new System.Windows.Forms.Button();
this.ButtonOK = new System.Windows.Forms.Button();
this.dataGridViewFrames = new System.Windows.Forms.DataGridView();
this._fab6_ = new System.Windows.Forms.DataGridViewTextBoxColumn();
this._fab7_ = new System.Windows.Forms.DataGridViewTextBoxColumn();
this._f1edb_ = new System.Windows.Forms.DataGridViewButtonColumn();
this.Inherit = new GalriVia._c156_._c157_();
this.Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
this._f1d10_ = new System.Windows.Forms.Button();
this._f1d0e_ = new System.Windows.Forms.PictureBox();
this.textBoxFramePath = new System.Windows.Forms.TextBox();
this.DescriptionTextBox = new System.Windows.Forms.TextBox();
this.label1 = new System.Windows.Forms.Label();
this._f1d18_ = new System.Windows.Forms.Button();
this._f1ed3_ = new System.Windows.Forms.Button();
this._f1ed2_ = new System.Windows.Forms.CheckBox();
this._f1d13_ = new System.Windows.Forms.Button();
this._f1ed1_ = new System.Windows.Forms.Button();
this._f1ed0_ = new System.Windows.Forms.GroupBox();
this._f1ef6_ = new System.Windows.Forms.TextBox();
this._f1ef7_ = new System.Windows.Forms.Label();
this._f9fb_ = new System.Windows.Forms.Button();
this.textBoxFileName = new System.Windows.Forms.TextBox();
this.label3 = new System.Windows.Forms.Label();
this.tabControlSettings = new System.Windows.Forms.TabControl();
this._f1eff_ = new System.Windows.Forms.TabPage();
this.groupBox1 = new System.Windows.Forms.GroupBox();
this._f1f04_ = new System.Windows.Forms.Button();
this._f1ed5_ = new System.Windows.Forms.TabPage();
this.toolStrip1 = new System.Windows.Forms.ToolStrip();
this.toolStripButtonShowTranslationTable = new System.Windows.Forms.ToolStripButton();
this._f1ed7_ = new System.Windows.Forms.TabPage();
this._f1ee0_ = new System.Windows.Forms.CheckBox();
this._fa1d_ = new System.Windows.Forms.GroupBox();
this._f1eda_ = new System.Windows.Forms.Panel();
this._ff79_ = new System.Windows.Forms.RadioButton();
this._ff78_ = new System.Windows.Forms.RadioButton();
this._f9f0_ = new System.Windows.Forms.GroupBox();
this._ff72_ = new System.Windows.Forms.TextBox();
this._fbd9_ = new System.Windows.Forms.ComboBox();
this._ff73_ = new System.Windows.Forms.TextBox();
this._f69d_ = new System.Windows.Forms.Label();
this._f69f_ = new System.Windows.Forms.Label();
this._f1ed8_ = new System.Windows.Forms.RadioButton();
this._f1ed9_ = new System.Windows.Forms.RadioButton();
this.comboBoxPaperSize = new System.Windows.Forms.ComboBox();
this._f1ef8_ = new System.Windows.Forms.TabPage();
this._f1f15_ = new System.Windows.Forms.CheckBox();
this._f1f00_ = new System.Windows.Forms.RadioButton();
this._f1f01_ = new System.Windows.Forms.RadioButton();
this._f1f02_ = new System.Windows.Forms.RadioButton();
this._f1ef9_ = new System.Windows.Forms.Button();
this._f1aed_ = new System.Windows.Forms.GroupBox();
this._f1af2_ = new System.Windows.Forms.CheckBox();
this._fa8f_ = new System.Windows.Forms.Label();
this._f1af1_ = new System.Windows.Forms.TextBox();
this._f1aef_ = new System.Windows.Forms.ComboBox();
this._fa1a_ = new System.Windows.Forms.Label();
this._f1aea_ = new System.Windows.Forms.NumericUpDown();
this._fa1b_ = new System.Windows.Forms.Label();
this._f1aec_ = new System.Windows.Forms.GroupBox();
this._f1af3_ = new System.Windows.Forms.CheckBox();
this._fa0a_ = new System.Windows.Forms.Label();
this._f1af0_ = new System.Windows.Forms.TextBox();
this._f1aee_ = new System.Windows.Forms.ComboBox();
this._fa09_ = new System.Windows.Forms.Label();
this._f1aeb_ = new System.Windows.Forms.NumericUpDown();
this._fa07_ = new System.Windows.Forms.Label();
this._f1938_ = new System.Windows.Forms.TabPage();
this._f1f0f_ = new System.Windows.Forms.Button();
this._f1f06_ = new System.Windows.Forms.Button();
this._fa0b_ = new System.Windows.Forms.Label();
this._f195e_ = new System.Windows.Forms.GroupBox();
this._f1957_ = new System.Windows.Forms.ComboBox();
this._faaf_ = new System.Windows.Forms.ComboBox();
this._fa0c_ = new System.Windows.Forms.Label();
this._f1b51_ = new System.Windows.Forms.ComboBox();
this._faae_ = new System.Windows.Forms.CheckBox();
this._f1950_ = new System.Windows.Forms.TabPage();
this._f1f0d_ = new System.Windows.Forms.Button();
this._f1f05_ = new System.Windows.Forms.Button();
this._fa22_ = new System.Windows.Forms.GroupBox();
this._f1eea_ = new System.Windows.Forms.CheckBox();
this._f1eeb_ = new System.Windows.Forms.TextBox();
this._fa23_ = new System.Windows.Forms.GroupBox();
this._f1eec_ = new System.Windows.Forms.CheckBox();
this._f1eed_ = new System.Windows.Forms.TextBox();
this._faee_ = new System.Windows.Forms.GroupBox();
this._f1eee_ = new System.Windows.Forms.CheckBox();
this._f1eef_ = new System.Windows.Forms.TextBox();
this._f1ee9_ = new System.Windows.Forms.CheckBox();
this.designationFormatControl = new DsgnCtrl.DesignationFormatControl();
this._f195f_ = new System.Windows.Forms.TabPage();
this._f1f0e_ = new System.Windows.Forms.Button();
this._f1f07_ = new System.Windows.Forms.Button();
this._f1ef5_ = new RefCtrl.ReferenceFormatControl();
this._f1ef4_ = new System.Windows.Forms.CheckBox();
this._f1edc_ = new System.Windows.Forms.TabPage();
this._f1f12_ = new System.Windows.Forms.Button();
this._f1f08_ = new System.Windows.Forms.Button();
this._f6ae_ = new System.Windows.Forms.GroupBox();
this._f1b52_ = new System.Windows.Forms.Label();
this.checkBoxSaveProjectAsSingleFile = new System.Windows.Forms.CheckBox();
this._f197a_ = new System.Windows.Forms.TabPage();
this._f1f10_ = new System.Windows.Forms.Button();
this._f1f09_ = new System.Windows.Forms.Button();
this._f1efa_ = new System.Windows.Forms.CheckBox();
this._f1986_ = new ColorAndSimulationConfigCtrl();
this._f1984_ = new System.Windows.Forms.TabPage();
this._f1f11_ = new System.Windows.Forms.Button();
this._f1f0a_ = new System.Windows.Forms.Button();
this._f1efb_ = new System.Windows.Forms.CheckBox();
this._f1985_ = new GrafcetOptionsControl();
this._f1efc_ = new System.Windows.Forms.TabPage();
this._f1f13_ = new System.Windows.Forms.Button();
this._f1f0c_ = new System.Windows.Forms.Button();
this._f1988_ = new _bb_.AmbientConditionsControl();
this._f1efd_ = new System.Windows.Forms.CheckBox();
this._f1989_ = new System.Windows.Forms.TabPage();
this._f1f14_ = new System.Windows.Forms.Button();
this._f1f0b_ = new System.Windows.Forms.Button();
this._f1efe_ = new System.Windows.Forms.CheckBox();
this._f198a_ = new _bb_.PhysicalFluidPage();
this._f1ee1_ = new System.Windows.Forms.TabPage();
this._f1f03_ = new System.Windows.Forms.CheckBox();
this._f1ee8_ = new System.Windows.Forms.CheckBox();
this._fa9e_ = new System.Windows.Forms.Label();
this._f1ee2_ = new System.Windows.Forms.ComboBox();
this._f1ee3_ = new System.Windows.Forms.TextBox();
this._f1ee4_ = new System.Windows.Forms.RadioButton();
this._f1ee5_ = new System.Windows.Forms.RadioButton();
this._f1ee6_ = new System.Windows.Forms.RadioButton();
this._f1ee7_ = new System.Windows.Forms.RadioButton();
this.tabEncryption = new System.Windows.Forms.TabPage();
this._f1ef3_ = new System.Windows.Forms.GroupBox();
this._f1ce9_ = new System.Windows.Forms.Label();
this._fcef_ = new System.Windows.Forms.TextBox();
this._fabb_ = new System.Windows.Forms.Label();
this._f1ef2_ = new System.Windows.Forms.CheckBox();
this._f9f4_ = new System.Windows.Forms.GroupBox();
this._f1ef0_ = new System.Windows.Forms.RadioButton();
this._f1ef1_ = new System.Windows.Forms.RadioButton();
this._f29_ = new System.Windows.Forms.Button();
this._fdc8_ = new System.Windows.Forms.SaveFileDialog();
this._f1edd_ = new GalriVia._c156_._c157_();
this._f1ede_ = new GalriVia._c156_._c157_();
this._f1edf_ = new GalriVia._c156_._c157_();
((System.ComponentModel.ISupportInitialize)(this.dataGridViewFrames)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this._f1d0e_)).BeginInit();
this._f1ed0_.SuspendLayout();
this.tabControlSettings.SuspendLayout();
this._f1eff_.SuspendLayout();
this.groupBox1.SuspendLayout();
this._f1ed5_.SuspendLayout();
this.toolStrip1.SuspendLayout();
this._f1ed7_.SuspendLayout();
this._fa1d_.SuspendLayout();
this._f9f0_.SuspendLayout();
this._f1ef8_.SuspendLayout();
this._f1aed_.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this._f1aea_)).BeginInit();
this._f1aec_.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this._f1aeb_)).BeginInit();
this._f1938_.SuspendLayout();
this._f195e_.SuspendLayout();
this._f1950_.SuspendLayout();
this._fa22_.SuspendLayout();
this._fa23_.SuspendLayout();
this._faee_.SuspendLayout();
this._f195f_.SuspendLayout();
this._f1edc_.SuspendLayout();
this._f6ae_.SuspendLayout();
this._f197a_.SuspendLayout();
this._f1984_.SuspendLayout();
this._f1efc_.SuspendLayout();
this._f1989_.SuspendLayout();
this._f1ee1_.SuspendLayout();
this.tabEncryption.SuspendLayout();
this._f1ef3_.SuspendLayout();
this._f9f4_.SuspendLayout();
this.SuspendLayout();
// 
// ButtonCancel
// 
this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this.ButtonCancel.CausesValidation = false;
this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
this.ButtonCancel.Location = new System.Drawing.Point(424, 481);
this.ButtonCancel.Name = "ButtonCancel";
this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
this.ButtonCancel.TabIndex = 3;
this.ButtonCancel.Text = "~ButtonCancel";
this.ButtonCancel.UseVisualStyleBackColor = true;
// 
// ButtonOK
// 
this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
this.ButtonOK.Location = new System.Drawing.Point(343, 481);
this.ButtonOK.Name = "ButtonOK";
this.ButtonOK.Size = new System.Drawing.Size(75, 23);
this.ButtonOK.TabIndex = 2;
this.ButtonOK.Text = "~ButtonOK";
this.ButtonOK.UseVisualStyleBackColor = true;
this.ButtonOK.Click += new System.EventHandler(this._f27_);
// 
// dataGridViewFrames
// 
this.dataGridViewFrames.AllowUserToDeleteRows = false;
this.dataGridViewFrames.AllowUserToResizeRows = false;
this.dataGridViewFrames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.dataGridViewFrames.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
this.dataGridViewFrames.BackgroundColor = System.Drawing.SystemColors.Control;
this.dataGridViewFrames.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.dataGridViewFrames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dataGridViewFrames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
this._fab6_,
this._fab7_,
this._f1edb_,
this.Inherit,
this.Comment});
this.dataGridViewFrames.Location = new System.Drawing.Point(3, 28);
this.dataGridViewFrames.MultiSelect = false;
this.dataGridViewFrames.Name = "dataGridViewFrames";
this.dataGridViewFrames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
this.dataGridViewFrames.Size = new System.Drawing.Size(554, 276);
this.dataGridViewFrames.TabIndex = 22;
this.dataGridViewFrames.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this._f1ea8_);
this.dataGridViewFrames.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._f1ea9_);
this.dataGridViewFrames.SelectionChanged += new System.EventHandler(this._f1e95_);
// 
// _fab6_
// 
this._fab6_.HeaderText = "~ColumnHeaderAttribute";
this._fab6_.Name = "_fab6_";
// 
// _fab7_
// 
this._fab7_.HeaderText = "~ColumnHeaderValue";
this._fab7_.Name = "_fab7_";
// 
// _f1edb_
// 
dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
dataGridViewCellStyle1.NullValue = "~Button";
this._f1edb_.DefaultCellStyle = dataGridViewCellStyle1;
this._f1edb_.HeaderText = "~ColumnHeaderAction";
this._f1edb_.Name = "_f1edb_";
// 
// Inherit
// 
this.Inherit.HeaderText = "~ColumnHeaderInheritFromParentNode";
this.Inherit.Name = "Inherit";
// 
// Comment
// 
this.Comment.HeaderText = "~ColumnHeaderComment";
this.Comment.Name = "Comment";
// 
// _f1d10_
// 
this._f1d10_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1d10_.Location = new System.Drawing.Point(431, 6);
this._f1d10_.Name = "_f1d10_";
this._f1d10_.Size = new System.Drawing.Size(126, 23);
this._f1d10_.TabIndex = 3;
this._f1d10_.Text = "~ButtonBrowse";
this._f1d10_.UseVisualStyleBackColor = true;
this._f1d10_.Visible = false;
this._f1d10_.Click += new System.EventHandler(this._f1cf7_);
// 
// _f1d0e_
// 
this._f1d0e_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this._f1d0e_.Location = new System.Drawing.Point(3, 29);
this._f1d0e_.Name = "_f1d0e_";
this._f1d0e_.Size = new System.Drawing.Size(192, 192);
this._f1d0e_.TabIndex = 25;
this._f1d0e_.TabStop = false;
// 
// textBoxFramePath
// 
this.textBoxFramePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.textBoxFramePath.Location = new System.Drawing.Point(6, 19);
this.textBoxFramePath.Name = "textBoxFramePath";
this.textBoxFramePath.Size = new System.Drawing.Size(344, 20);
this.textBoxFramePath.TabIndex = 0;
this.textBoxFramePath.TextChanged += new System.EventHandler(this._f1e85_);
// 
// DescriptionTextBox
// 
this.DescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.DescriptionTextBox.Location = new System.Drawing.Point(112, 44);
this.DescriptionTextBox.Name = "DescriptionTextBox";
this.DescriptionTextBox.Size = new System.Drawing.Size(223, 20);
this.DescriptionTextBox.TabIndex = 1;
this.DescriptionTextBox.TextChanged += new System.EventHandler(this._f1e4c_);
this.DescriptionTextBox.Enter += new System.EventHandler(this._f1ecd_);
this.DescriptionTextBox.Leave += new System.EventHandler(this._f1ece_);
// 
// label1
// 
this.label1.AutoSize = true;
this.label1.Location = new System.Drawing.Point(6, 47);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(93, 13);
this.label1.TabIndex = 0;
this.label1.Text = "~LabelDescription";
// 
// _f1d18_
// 
this._f1d18_.Location = new System.Drawing.Point(6, 74);
this._f1d18_.Name = "_f1d18_";
this._f1d18_.Size = new System.Drawing.Size(177, 23);
this._f1d18_.TabIndex = 3;
this._f1d18_.Text = "~ButtonEdit";
this._f1d18_.UseVisualStyleBackColor = true;
this._f1d18_.Click += new System.EventHandler(this._f1d00_);
// 
// _f1ed3_
// 
this._f1ed3_.Location = new System.Drawing.Point(6, 45);
this._f1ed3_.Name = "_f1ed3_";
this._f1ed3_.Size = new System.Drawing.Size(177, 23);
this._f1ed3_.TabIndex = 1;
this._f1ed3_.Text = "~ButtonPick";
this._f1ed3_.UseVisualStyleBackColor = true;
this._f1ed3_.Click += new System.EventHandler(this._f1e8b_);
// 
// _f1ed2_
// 
this._f1ed2_.AutoSize = true;
this._f1ed2_.Location = new System.Drawing.Point(3, 6);
this._f1ed2_.Name = "_f1ed2_";
this._f1ed2_.Size = new System.Drawing.Size(173, 17);
this._f1ed2_.TabIndex = 0;
this._f1ed2_.Text = "~OptionInheritFromParentNode";
this._f1ed2_.UseVisualStyleBackColor = true;
this._f1ed2_.CheckedChanged += new System.EventHandler(this._f1e89_);
// 
// _f1d13_
// 
this._f1d13_.Location = new System.Drawing.Point(207, 138);
this._f1d13_.Name = "_f1d13_";
this._f1d13_.Size = new System.Drawing.Size(237, 23);
this._f1d13_.TabIndex = 5;
this._f1d13_.Text = "~ButtonRemoveLocalDrawingFrame";
this._f1d13_.UseVisualStyleBackColor = true;
this._f1d13_.Click += new System.EventHandler(this._f1d04_);
// 
// _f1ed1_
// 
this._f1ed1_.Location = new System.Drawing.Point(207, 167);
this._f1ed1_.Name = "_f1ed1_";
this._f1ed1_.Size = new System.Drawing.Size(237, 23);
this._f1ed1_.TabIndex = 6;
this._f1ed1_.Text = "~ButtonReloadDrawingFrameAttributes";
this._f1ed1_.UseVisualStyleBackColor = true;
this._f1ed1_.Click += new System.EventHandler(this._f1e87_);
// 
// _f1ed0_
// 
this._f1ed0_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f1ed0_.Controls.Add(this._f1ef6_);
this._f1ed0_.Controls.Add(this._f1ef7_);
this._f1ed0_.Controls.Add(this._f9fb_);
this._f1ed0_.Controls.Add(this.textBoxFileName);
this._f1ed0_.Controls.Add(this.label3);
this._f1ed0_.Controls.Add(this.DescriptionTextBox);
this._f1ed0_.Controls.Add(this.label1);
this._f1ed0_.Location = new System.Drawing.Point(15, 12);
this._f1ed0_.Name = "_f1ed0_";
this._f1ed0_.Size = new System.Drawing.Size(565, 70);
this._f1ed0_.TabIndex = 0;
this._f1ed0_.TabStop = false;
this._f1ed0_.Text = "~LabelProperties";
// 
// _f1ef6_
// 
this._f1ef6_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1ef6_.Location = new System.Drawing.Point(442, 44);
this._f1ef6_.Name = "_f1ef6_";
this._f1ef6_.Size = new System.Drawing.Size(111, 20);
this._f1ef6_.TabIndex = 3;
// 
// _f1ef7_
// 
this._f1ef7_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1ef7_.AutoSize = true;
this._f1ef7_.Location = new System.Drawing.Point(346, 47);
this._f1ef7_.Name = "_f1ef7_";
this._f1ef7_.Size = new System.Drawing.Size(76, 13);
this._f1ef7_.TabIndex = 2;
this._f1ef7_.Text = "~PageNumber";
// 
// _f9fb_
// 
this._f9fb_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f9fb_.Location = new System.Drawing.Point(442, 16);
this._f9fb_.Name = "_f9fb_";
this._f9fb_.Size = new System.Drawing.Size(111, 23);
this._f9fb_.TabIndex = 6;
this._f9fb_.Text = "~ButtonBrowse";
this._f9fb_.UseVisualStyleBackColor = true;
this._f9fb_.Click += new System.EventHandler(this.buttonRename_Click);
// 
// textBoxFileName
// 
this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.textBoxFileName.Location = new System.Drawing.Point(112, 18);
this.textBoxFileName.Name = "textBoxFileName";
this.textBoxFileName.Size = new System.Drawing.Size(324, 20);
this.textBoxFileName.TabIndex = 5;
this.textBoxFileName.TextChanged += new System.EventHandler(this._f1e97_);
// 
// label3
// 
this.label3.AutoSize = true;
this.label3.Location = new System.Drawing.Point(6, 21);
this.label3.Name = "label3";
this.label3.Size = new System.Drawing.Size(84, 13);
this.label3.TabIndex = 4;
this.label3.Text = "~LabelFileName";
// 
// tabControlSettings
// 
this.tabControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.tabControlSettings.Controls.Add(this._f1eff_);
this.tabControlSettings.Controls.Add(this._f1ed5_);
this.tabControlSettings.Controls.Add(this._f1ed7_);
this.tabControlSettings.Controls.Add(this._f1ef8_);
this.tabControlSettings.Controls.Add(this._f1938_);
this.tabControlSettings.Controls.Add(this._f1950_);
this.tabControlSettings.Controls.Add(this._f195f_);
this.tabControlSettings.Controls.Add(this._f1edc_);
this.tabControlSettings.Controls.Add(this._f197a_);
this.tabControlSettings.Controls.Add(this._f1984_);
this.tabControlSettings.Controls.Add(this._f1efc_);
this.tabControlSettings.Controls.Add(this._f1989_);
this.tabControlSettings.Controls.Add(this._f1ee1_);
this.tabControlSettings.Controls.Add(this.tabEncryption);
this.tabControlSettings.Location = new System.Drawing.Point(12, 88);
this.tabControlSettings.Multiline = true;
this.tabControlSettings.Name = "tabControlSettings";
this.tabControlSettings.SelectedIndex = 0;
this.tabControlSettings.Size = new System.Drawing.Size(568, 387);
this.tabControlSettings.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
this.tabControlSettings.TabIndex = 31;
// 
// _f1eff_
// 
this._f1eff_.Controls.Add(this.groupBox1);
this._f1eff_.Controls.Add(this._f1ed2_);
this._f1eff_.Controls.Add(this._f1d13_);
this._f1eff_.Controls.Add(this._f1d0e_);
this._f1eff_.Controls.Add(this._f1ed1_);
this._f1eff_.Controls.Add(this._f1d10_);
this._f1eff_.Location = new System.Drawing.Point(4, 76);
this._f1eff_.Name = "_f1eff_";
this._f1eff_.Size = new System.Drawing.Size(560, 307);
this._f1eff_.TabIndex = 13;
this._f1eff_.Text = "~LabelDrawingFrame";
this._f1eff_.UseVisualStyleBackColor = true;
// 
// groupBox1
// 
this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.groupBox1.Controls.Add(this._f1f04_);
this.groupBox1.Controls.Add(this.textBoxFramePath);
this.groupBox1.Controls.Add(this._f1d18_);
this.groupBox1.Controls.Add(this._f1ed3_);
this.groupBox1.Location = new System.Drawing.Point(201, 29);
this.groupBox1.Name = "groupBox1";
this.groupBox1.Size = new System.Drawing.Size(356, 103);
this.groupBox1.TabIndex = 37;
this.groupBox1.TabStop = false;
this.groupBox1.Text = "~LabelDrawingFrameFile";
// 
// _f1f04_
// 
this._f1f04_.Location = new System.Drawing.Point(189, 45);
this._f1f04_.Name = "_f1f04_";
this._f1f04_.Size = new System.Drawing.Size(161, 23);
this._f1f04_.TabIndex = 2;
this._f1f04_.Text = "~ActionReloadFile";
this._f1f04_.UseVisualStyleBackColor = true;
this._f1f04_.Click += new System.EventHandler(this._f1eba_);
// 
// _f1ed5_
// 
this._f1ed5_.BackColor = System.Drawing.SystemColors.Control;
this._f1ed5_.Controls.Add(this.toolStrip1);
this._f1ed5_.Controls.Add(this.dataGridViewFrames);
this._f1ed5_.Location = new System.Drawing.Point(4, 76);
this._f1ed5_.Name = "_f1ed5_";
this._f1ed5_.Size = new System.Drawing.Size(560, 307);
this._f1ed5_.TabIndex = 0;
this._f1ed5_.Text = "~TabAttributes";
this._f1ed5_.Leave += new System.EventHandler(this._f1e98_);
// 
// toolStrip1
// 
this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.toolStripButtonShowTranslationTable});
this.toolStrip1.Location = new System.Drawing.Point(0, 0);
this.toolStrip1.Name = "toolStrip1";
this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
this.toolStrip1.Size = new System.Drawing.Size(560, 25);
this.toolStrip1.TabIndex = 24;
this.toolStrip1.Text = "toolStrip1";
// 
// toolStripButtonShowTranslationTable
// 
this.toolStripButtonShowTranslationTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
this.toolStripButtonShowTranslationTable.Enabled = false;
this.toolStripButtonShowTranslationTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowTranslationTable.Image")));
this.toolStripButtonShowTranslationTable.ImageTransparentColor = System.Drawing.Color.Magenta;
this.toolStripButtonShowTranslationTable.Name = "toolStripButtonShowTranslationTable";
this.toolStripButtonShowTranslationTable.Size = new System.Drawing.Size(172, 22);
this.toolStripButtonShowTranslationTable.Text = "~ButtonShowTranslationTable";
this.toolStripButtonShowTranslationTable.Click += new System.EventHandler(this._f9b2_);
// 
// _f1ed7_
// 
this._f1ed7_.Controls.Add(this._f1ee0_);
this._f1ed7_.Controls.Add(this._fa1d_);
this._f1ed7_.Controls.Add(this._f9f0_);
this._f1ed7_.Location = new System.Drawing.Point(4, 76);
this._f1ed7_.Name = "_f1ed7_";
this._f1ed7_.Padding = new System.Windows.Forms.Padding(3);
this._f1ed7_.Size = new System.Drawing.Size(560, 307);
this._f1ed7_.TabIndex = 2;
this._f1ed7_.Text = "~TabDrawingSize";
this._f1ed7_.UseVisualStyleBackColor = true;
// 
// _f1ee0_
// 
this._f1ee0_.AutoSize = true;
this._f1ee0_.Location = new System.Drawing.Point(12, 10);
this._f1ee0_.Name = "_f1ee0_";
this._f1ee0_.Size = new System.Drawing.Size(183, 17);
this._f1ee0_.TabIndex = 3;
this._f1ee0_.Text = "~OptionAdoptFromDrawingFrame";
this._f1ee0_.UseVisualStyleBackColor = true;
this._f1ee0_.CheckedChanged += new System.EventHandler(this._f1e8d_);
// 
// _fa1d_
// 
this._fa1d_.Controls.Add(this._f1eda_);
this._fa1d_.Controls.Add(this._ff79_);
this._fa1d_.Controls.Add(this._ff78_);
this._fa1d_.Location = new System.Drawing.Point(6, 149);
this._fa1d_.Name = "_fa1d_";
this._fa1d_.Size = new System.Drawing.Size(398, 100);
this._fa1d_.TabIndex = 2;
this._fa1d_.TabStop = false;
this._fa1d_.Text = "~LabelPaperOrientation";
// 
// _f1eda_
// 
this._f1eda_.Location = new System.Drawing.Point(213, 18);
this._f1eda_.Name = "_f1eda_";
this._f1eda_.Size = new System.Drawing.Size(72, 72);
this._f1eda_.TabIndex = 2;
this._f1eda_.Paint += new System.Windows.Forms.PaintEventHandler(this._f1e74_);
// 
// _ff79_
// 
this._ff79_.AutoSize = true;
this._ff79_.Location = new System.Drawing.Point(6, 65);
this._ff79_.Name = "_ff79_";
this._ff79_.Size = new System.Drawing.Size(195, 17);
this._ff79_.TabIndex = 1;
this._ff79_.TabStop = true;
this._ff79_.Text = "~OptionPaperOrientationLandscape";
this._ff79_.UseVisualStyleBackColor = true;
this._ff79_.CheckedChanged += new System.EventHandler(this._f1e8c_);
// 
// _ff78_
// 
this._ff78_.AutoSize = true;
this._ff78_.Location = new System.Drawing.Point(6, 31);
this._ff78_.Name = "_ff78_";
this._ff78_.Size = new System.Drawing.Size(175, 17);
this._ff78_.TabIndex = 0;
this._ff78_.TabStop = true;
this._ff78_.Text = "~OptionPaperOrientationPortrait";
this._ff78_.UseVisualStyleBackColor = true;
this._ff78_.CheckedChanged += new System.EventHandler(this._f1e8c_);
// 
// _f9f0_
// 
this._f9f0_.Controls.Add(this._ff72_);
this._f9f0_.Controls.Add(this._fbd9_);
this._f9f0_.Controls.Add(this._ff73_);
this._f9f0_.Controls.Add(this._f69d_);
this._f9f0_.Controls.Add(this._f69f_);
this._f9f0_.Controls.Add(this._f1ed8_);
this._f9f0_.Controls.Add(this._f1ed9_);
this._f9f0_.Controls.Add(this.comboBoxPaperSize);
this._f9f0_.Location = new System.Drawing.Point(6, 33);
this._f9f0_.Name = "_f9f0_";
this._f9f0_.Size = new System.Drawing.Size(398, 110);
this._f9f0_.TabIndex = 1;
this._f9f0_.TabStop = false;
this._f9f0_.Text = "~LabelPaperDimensions";
// 
// _ff72_
// 
this._ff72_.Location = new System.Drawing.Point(213, 80);
this._ff72_.Name = "_ff72_";
this._ff72_.Size = new System.Drawing.Size(70, 20);
this._ff72_.TabIndex = 6;
this._ff72_.TextChanged += new System.EventHandler(this._f1e8f_);
this._ff72_.Validating += new System.ComponentModel.CancelEventHandler(this._f1e8e_);
// 
// _fbd9_
// 
this._fbd9_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._fbd9_.FormattingEnabled = true;
this._fbd9_.Items.AddRange(new object[] {
"mm",
"cm",
"in"});
this._fbd9_.Location = new System.Drawing.Point(305, 69);
this._fbd9_.Name = "_fbd9_";
this._fbd9_.Size = new System.Drawing.Size(78, 21);
this._fbd9_.TabIndex = 7;
// 
// _ff73_
// 
this._ff73_.Location = new System.Drawing.Point(213, 54);
this._ff73_.Name = "_ff73_";
this._ff73_.Size = new System.Drawing.Size(70, 20);
this._ff73_.TabIndex = 4;
this._ff73_.TextChanged += new System.EventHandler(this._f1e8f_);
this._ff73_.Validating += new System.ComponentModel.CancelEventHandler(this._f1e8e_);
// 
// _f69d_
// 
this._f69d_.AutoSize = true;
this._f69d_.Location = new System.Drawing.Point(150, 83);
this._f69d_.Name = "_f69d_";
this._f69d_.Size = new System.Drawing.Size(99, 13);
this._f69d_.TabIndex = 5;
this._f69d_.Text = "~LabelPaperHeight";
// 
// _f69f_
// 
this._f69f_.AutoSize = true;
this._f69f_.Location = new System.Drawing.Point(150, 57);
this._f69f_.Name = "_f69f_";
this._f69f_.Size = new System.Drawing.Size(96, 13);
this._f69f_.TabIndex = 3;
this._f69f_.Text = "~LabelPaperWidth";
// 
// _f1ed8_
// 
this._f1ed8_.AutoSize = true;
this._f1ed8_.Location = new System.Drawing.Point(6, 70);
this._f1ed8_.Name = "_f1ed8_";
this._f1ed8_.Size = new System.Drawing.Size(122, 17);
this._f1ed8_.TabIndex = 2;
this._f1ed8_.TabStop = true;
this._f1ed8_.Text = "~OptionUserDefined";
this._f1ed8_.UseVisualStyleBackColor = true;
this._f1ed8_.CheckedChanged += new System.EventHandler(this._f1e8d_);
// 
// _f1ed9_
// 
this._f1ed9_.AutoSize = true;
this._f1ed9_.Location = new System.Drawing.Point(6, 21);
this._f1ed9_.Name = "_f1ed9_";
this._f1ed9_.Size = new System.Drawing.Size(126, 17);
this._f1ed9_.TabIndex = 0;
this._f1ed9_.TabStop = true;
this._f1ed9_.Text = "~OptionStandardSize";
this._f1ed9_.UseVisualStyleBackColor = true;
this._f1ed9_.CheckedChanged += new System.EventHandler(this._f1e8d_);
// 
// comboBoxPaperSize
// 
this.comboBoxPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this.comboBoxPaperSize.FormattingEnabled = true;
this.comboBoxPaperSize.Items.AddRange(new object[] {
"DIN A5: 148 x  210 mm",
"DIN A4: 210 x  297 mm",
"DIN A3: 297 x  420 mm",
"DIN A2: 420 x  594 mm",
"DIN A1: 594 x  841 mm",
"DIN A0: 841 x 1189 mm",
"US A (Letter): 8.5 x 11 in",
"Legal: 8.5 x 14 in",
"US B: 11 x 17 in",
"US C: 17 x 22 in",
"US D: 22 x 34 in",
"US E: 34 x 44 in"});
this.comboBoxPaperSize.Location = new System.Drawing.Point(153, 20);
this.comboBoxPaperSize.Name = "comboBoxPaperSize";
this.comboBoxPaperSize.Size = new System.Drawing.Size(230, 21);
this.comboBoxPaperSize.TabIndex = 1;
// 
// _f1ef8_
// 
this._f1ef8_.Controls.Add(this._f1f15_);
this._f1ef8_.Controls.Add(this._f1f00_);
this._f1ef8_.Controls.Add(this._f1f01_);
this._f1ef8_.Controls.Add(this._f1f02_);
this._f1ef8_.Controls.Add(this._f1ef9_);
this._f1ef8_.Controls.Add(this._f1aed_);
this._f1ef8_.Controls.Add(this._f1aec_);
this._f1ef8_.Location = new System.Drawing.Point(4, 76);
this._f1ef8_.Name = "_f1ef8_";
this._f1ef8_.Padding = new System.Windows.Forms.Padding(3);
this._f1ef8_.Size = new System.Drawing.Size(560, 307);
this._f1ef8_.TabIndex = 8;
this._f1ef8_.Text = "~TabPageDividerProps";
this._f1ef8_.UseVisualStyleBackColor = true;
// 
// _f1f15_
// 
this._f1f15_.AutoSize = true;
this._f1f15_.Location = new System.Drawing.Point(6, 242);
this._f1f15_.Name = "_f1f15_";
this._f1f15_.Size = new System.Drawing.Size(146, 17);
this._f1f15_.TabIndex = 6;
this._f1f15_.Text = "~OptionSkipLettersIandO";
this._f1f15_.UseVisualStyleBackColor = true;
this._f1f15_.CheckedChanged += new System.EventHandler(this._f1ecb_);
// 
// _f1f00_
// 
this._f1f00_.AutoSize = true;
this._f1f00_.Location = new System.Drawing.Point(6, 61);
this._f1f00_.Name = "_f1f00_";
this._f1f00_.Size = new System.Drawing.Size(133, 17);
this._f1f00_.TabIndex = 2;
this._f1f00_.TabStop = true;
this._f1f00_.Text = "~OptionSetupManually";
this._f1f00_.UseVisualStyleBackColor = true;
this._f1f00_.CheckedChanged += new System.EventHandler(this._f1eae_);
// 
// _f1f01_
// 
this._f1f01_.AutoSize = true;
this._f1f01_.Location = new System.Drawing.Point(6, 38);
this._f1f01_.Name = "_f1f01_";
this._f1f01_.Size = new System.Drawing.Size(175, 17);
this._f1f01_.TabIndex = 1;
this._f1f01_.TabStop = true;
this._f1f01_.Text = "~OptionAdoptFromCurrentPaths";
this._f1f01_.UseVisualStyleBackColor = true;
this._f1f01_.CheckedChanged += new System.EventHandler(this._f1eae_);
// 
// _f1f02_
// 
this._f1f02_.AutoSize = true;
this._f1f02_.Location = new System.Drawing.Point(6, 15);
this._f1f02_.Name = "_f1f02_";
this._f1f02_.Size = new System.Drawing.Size(182, 17);
this._f1f02_.TabIndex = 0;
this._f1f02_.TabStop = true;
this._f1f02_.Text = "~OptionAdoptFromDrawingFrame";
this._f1f02_.UseVisualStyleBackColor = true;
this._f1f02_.CheckedChanged += new System.EventHandler(this._f1eae_);
// 
// _f1ef9_
// 
this._f1ef9_.Location = new System.Drawing.Point(417, 258);
this._f1ef9_.Name = "_f1ef9_";
this._f1ef9_.Size = new System.Drawing.Size(137, 23);
this._f1ef9_.TabIndex = 5;
this._f1ef9_.Text = "~ButtonReset";
this._f1ef9_.UseVisualStyleBackColor = true;
this._f1ef9_.Click += new System.EventHandler(this._f1ae8_);
// 
// _f1aed_
// 
this._f1aed_.Controls.Add(this._f1af2_);
this._f1aed_.Controls.Add(this._fa8f_);
this._f1aed_.Controls.Add(this._f1af1_);
this._f1aed_.Controls.Add(this._f1aef_);
this._f1aed_.Controls.Add(this._fa1a_);
this._f1aed_.Controls.Add(this._f1aea_);
this._f1aed_.Controls.Add(this._fa1b_);
this._f1aed_.Location = new System.Drawing.Point(283, 91);
this._f1aed_.Name = "_f1aed_";
this._f1aed_.Size = new System.Drawing.Size(271, 136);
this._f1aed_.TabIndex = 4;
this._f1aed_.TabStop = false;
this._f1aed_.Text = "~LabelPageDividerColumns";
// 
// _f1af2_
// 
this._f1af2_.AutoSize = true;
this._f1af2_.Location = new System.Drawing.Point(9, 105);
this._f1af2_.Name = "_f1af2_";
this._f1af2_.Size = new System.Drawing.Size(147, 17);
this._f1af2_.TabIndex = 6;
this._f1af2_.Text = "~OptionDescendingOrder";
this._f1af2_.UseVisualStyleBackColor = true;
// 
// _fa8f_
// 
this._fa8f_.AutoSize = true;
this._fa8f_.Location = new System.Drawing.Point(6, 75);
this._fa8f_.Name = "_fa8f_";
this._fa8f_.Size = new System.Drawing.Size(79, 13);
this._fa8f_.TabIndex = 4;
this._fa8f_.Text = "~LabelFirstItem";
// 
// _f1af1_
// 
this._f1af1_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1af1_.Location = new System.Drawing.Point(198, 72);
this._f1af1_.Name = "_f1af1_";
this._f1af1_.Size = new System.Drawing.Size(67, 20);
this._f1af1_.TabIndex = 5;
// 
// _f1aef_
// 
this._f1aef_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1aef_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._f1aef_.FormattingEnabled = true;
this._f1aef_.Items.AddRange(new object[] {
"1..99",
"A..Z",
"a..z"});
this._f1aef_.Location = new System.Drawing.Point(198, 45);
this._f1aef_.Name = "_f1aef_";
this._f1aef_.Size = new System.Drawing.Size(67, 21);
this._f1aef_.TabIndex = 3;
this._f1aef_.SelectedIndexChanged += new System.EventHandler(this._f1ae7_);
// 
// _fa1a_
// 
this._fa1a_.AutoSize = true;
this._fa1a_.Location = new System.Drawing.Point(6, 48);
this._fa1a_.Name = "_fa1a_";
this._fa1a_.Size = new System.Drawing.Size(91, 13);
this._fa1a_.TabIndex = 2;
this._fa1a_.Text = "~LabelNumbering";
// 
// _f1aea_
// 
this._f1aea_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1aea_.Location = new System.Drawing.Point(198, 19);
this._f1aea_.Name = "_f1aea_";
this._f1aea_.Size = new System.Drawing.Size(67, 20);
this._f1aea_.TabIndex = 1;
// 
// _fa1b_
// 
this._fa1b_.AutoSize = true;
this._fa1b_.Location = new System.Drawing.Point(6, 21);
this._fa1b_.Name = "_fa1b_";
this._fa1b_.Size = new System.Drawing.Size(77, 13);
this._fa1b_.TabIndex = 0;
this._fa1b_.Text = "~LabelNumber";
// 
// _f1aec_
// 
this._f1aec_.Controls.Add(this._f1af3_);
this._f1aec_.Controls.Add(this._fa0a_);
this._f1aec_.Controls.Add(this._f1af0_);
this._f1aec_.Controls.Add(this._f1aee_);
this._f1aec_.Controls.Add(this._fa09_);
this._f1aec_.Controls.Add(this._f1aeb_);
this._f1aec_.Controls.Add(this._fa07_);
this._f1aec_.Location = new System.Drawing.Point(6, 91);
this._f1aec_.Name = "_f1aec_";
this._f1aec_.Size = new System.Drawing.Size(271, 136);
this._f1aec_.TabIndex = 3;
this._f1aec_.TabStop = false;
this._f1aec_.Text = "~LabelPageDividerRows";
// 
// _f1af3_
// 
this._f1af3_.AutoSize = true;
this._f1af3_.Location = new System.Drawing.Point(9, 105);
this._f1af3_.Name = "_f1af3_";
this._f1af3_.Size = new System.Drawing.Size(147, 17);
this._f1af3_.TabIndex = 6;
this._f1af3_.Text = "~OptionDescendingOrder";
this._f1af3_.UseVisualStyleBackColor = true;
// 
// _fa0a_
// 
this._fa0a_.AutoSize = true;
this._fa0a_.Location = new System.Drawing.Point(6, 75);
this._fa0a_.Name = "_fa0a_";
this._fa0a_.Size = new System.Drawing.Size(79, 13);
this._fa0a_.TabIndex = 4;
this._fa0a_.Text = "~LabelFirstItem";
// 
// _f1af0_
// 
this._f1af0_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1af0_.Location = new System.Drawing.Point(198, 72);
this._f1af0_.Name = "_f1af0_";
this._f1af0_.Size = new System.Drawing.Size(67, 20);
this._f1af0_.TabIndex = 5;
// 
// _f1aee_
// 
this._f1aee_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1aee_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._f1aee_.FormattingEnabled = true;
this._f1aee_.Items.AddRange(new object[] {
"1..99",
"A..Z",
"a..z"});
this._f1aee_.Location = new System.Drawing.Point(198, 45);
this._f1aee_.Name = "_f1aee_";
this._f1aee_.Size = new System.Drawing.Size(67, 21);
this._f1aee_.TabIndex = 3;
this._f1aee_.SelectedIndexChanged += new System.EventHandler(this._f1ae6_);
// 
// _fa09_
// 
this._fa09_.AutoSize = true;
this._fa09_.Location = new System.Drawing.Point(6, 48);
this._fa09_.Name = "_fa09_";
this._fa09_.Size = new System.Drawing.Size(91, 13);
this._fa09_.TabIndex = 2;
this._fa09_.Text = "~LabelNumbering";
// 
// _f1aeb_
// 
this._f1aeb_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this._f1aeb_.Location = new System.Drawing.Point(198, 19);
this._f1aeb_.Name = "_f1aeb_";
this._f1aeb_.Size = new System.Drawing.Size(67, 20);
this._f1aeb_.TabIndex = 1;
// 
// _fa07_
// 
this._fa07_.AutoSize = true;
this._fa07_.Location = new System.Drawing.Point(6, 21);
this._fa07_.Name = "_fa07_";
this._fa07_.Size = new System.Drawing.Size(77, 13);
this._fa07_.TabIndex = 0;
this._fa07_.Text = "~LabelNumber";
// 
// _f1938_
// 
this._f1938_.Controls.Add(this._f1f0f_);
this._f1938_.Controls.Add(this._f1f06_);
this._f1938_.Controls.Add(this._fa0b_);
this._f1938_.Controls.Add(this._f195e_);
this._f1938_.Controls.Add(this._f1b51_);
this._f1938_.Controls.Add(this._faae_);
this._f1938_.Location = new System.Drawing.Point(4, 76);
this._f1938_.Name = "_f1938_";
this._f1938_.Padding = new System.Windows.Forms.Padding(3);
this._f1938_.Size = new System.Drawing.Size(560, 307);
this._f1938_.TabIndex = 3;
this._f1938_.Text = "~TabOptionsLanguage";
this._f1938_.UseVisualStyleBackColor = true;
// 
// _f1f0f_
// 
this._f1f0f_.Location = new System.Drawing.Point(528, 18);
this._f1f0f_.Name = "_f1f0f_";
this._f1f0f_.Size = new System.Drawing.Size(26, 23);
this._f1f0f_.TabIndex = 2;
this._f1f0f_.Text = "...";
this._f1f0f_.UseVisualStyleBackColor = true;
this._f1f0f_.Click += new System.EventHandler(this._f1ec5_);
// 
// _f1f06_
// 
this._f1f06_.Location = new System.Drawing.Point(249, 18);
this._f1f06_.Name = "_f1f06_";
this._f1f06_.Size = new System.Drawing.Size(273, 23);
this._f1f06_.TabIndex = 1;
this._f1f06_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f06_.UseVisualStyleBackColor = true;
this._f1f06_.Click += new System.EventHandler(this._f1ebf_);
// 
// _fa0b_
// 
this._fa0b_.AutoSize = true;
this._fa0b_.Location = new System.Drawing.Point(6, 85);
this._fa0b_.Name = "_fa0b_";
this._fa0b_.Size = new System.Drawing.Size(125, 13);
this._fa0b_.TabIndex = 3;
this._fa0b_.Text = "~LabelProductCatalogue";
// 
// _f195e_
// 
this._f195e_.Controls.Add(this._f1957_);
this._f195e_.Controls.Add(this._faaf_);
this._f195e_.Controls.Add(this._fa0c_);
this._f195e_.Location = new System.Drawing.Point(6, 109);
this._f195e_.Name = "_f195e_";
this._f195e_.Size = new System.Drawing.Size(548, 88);
this._f195e_.TabIndex = 5;
this._f195e_.TabStop = false;
this._f195e_.Text = "~LabelTranslationTable";
// 
// _f1957_
// 
this._f1957_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._f1957_.FormattingEnabled = true;
this._f1957_.Location = new System.Drawing.Point(6, 19);
this._f1957_.Name = "_f1957_";
this._f1957_.Size = new System.Drawing.Size(536, 21);
this._f1957_.TabIndex = 0;
this._f1957_.SelectedIndexChanged += new System.EventHandler(this._f1919_);
// 
// _faaf_
// 
this._faaf_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._faaf_.FormattingEnabled = true;
this._faaf_.Location = new System.Drawing.Point(144, 46);
this._faaf_.Name = "_faaf_";
this._faaf_.Size = new System.Drawing.Size(216, 21);
this._faaf_.TabIndex = 2;
this._faaf_.SelectedIndexChanged += new System.EventHandler(this._f9b8_);
this._faaf_.EnabledChanged += new System.EventHandler(this._f1eb2_);
// 
// _fa0c_
// 
this._fa0c_.AutoSize = true;
this._fa0c_.Location = new System.Drawing.Point(6, 49);
this._fa0c_.Name = "_fa0c_";
this._fa0c_.Size = new System.Drawing.Size(132, 13);
this._fa0c_.TabIndex = 1;
this._fa0c_.Text = "~LabelCustomTranslations";
// 
// _f1b51_
// 
this._f1b51_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._f1b51_.FormattingEnabled = true;
this._f1b51_.Location = new System.Drawing.Point(150, 82);
this._f1b51_.Name = "_f1b51_";
this._f1b51_.Size = new System.Drawing.Size(216, 21);
this._f1b51_.TabIndex = 4;
// 
// _faae_
// 
this._faae_.AutoSize = true;
this._faae_.Location = new System.Drawing.Point(6, 22);
this._faae_.Name = "_faae_";
this._faae_.Size = new System.Drawing.Size(173, 17);
this._faae_.TabIndex = 0;
this._faae_.Text = "~OptionInheritFromParentNode";
this._faae_.UseVisualStyleBackColor = true;
this._faae_.CheckedChanged += new System.EventHandler(this._f9b6_);
// 
// _f1950_
// 
this._f1950_.Controls.Add(this._f1f0d_);
this._f1950_.Controls.Add(this._f1f05_);
this._f1950_.Controls.Add(this._fa22_);
this._f1950_.Controls.Add(this._fa23_);
this._f1950_.Controls.Add(this._faee_);
this._f1950_.Controls.Add(this._f1ee9_);
this._f1950_.Controls.Add(this.designationFormatControl);
this._f1950_.Location = new System.Drawing.Point(4, 76);
this._f1950_.Name = "_f1950_";
this._f1950_.Padding = new System.Windows.Forms.Padding(3);
this._f1950_.Size = new System.Drawing.Size(560, 307);
this._f1950_.TabIndex = 6;
this._f1950_.Text = "~TabPageDesignation";
this._f1950_.UseVisualStyleBackColor = true;
// 
// _f1f0d_
// 
this._f1f0d_.Location = new System.Drawing.Point(528, 29);
this._f1f0d_.Name = "_f1f0d_";
this._f1f0d_.Size = new System.Drawing.Size(26, 23);
this._f1f0d_.TabIndex = 5;
this._f1f0d_.Text = "...";
this._f1f0d_.UseVisualStyleBackColor = true;
this._f1f0d_.Click += new System.EventHandler(this._f1ec4_);
// 
// _f1f05_
// 
this._f1f05_.Location = new System.Drawing.Point(247, 29);
this._f1f05_.Name = "_f1f05_";
this._f1f05_.Size = new System.Drawing.Size(275, 23);
this._f1f05_.TabIndex = 4;
this._f1f05_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f05_.UseVisualStyleBackColor = true;
this._f1f05_.Click += new System.EventHandler(this._f1ebb_);
// 
// _fa22_
// 
this._fa22_.Controls.Add(this._f1eea_);
this._fa22_.Controls.Add(this._f1eeb_);
this._fa22_.Location = new System.Drawing.Point(6, 80);
this._fa22_.Name = "_fa22_";
this._fa22_.Size = new System.Drawing.Size(233, 68);
this._fa22_.TabIndex = 1;
this._fa22_.TabStop = false;
this._fa22_.Text = "~TitleLocation";
// 
// _f1eea_
// 
this._f1eea_.AutoSize = true;
this._f1eea_.Location = new System.Drawing.Point(6, 19);
this._f1eea_.Name = "_f1eea_";
this._f1eea_.Size = new System.Drawing.Size(173, 17);
this._f1eea_.TabIndex = 0;
this._f1eea_.Text = "~OptionInheritFromParentNode";
this._f1eea_.UseVisualStyleBackColor = true;
this._f1eea_.CheckedChanged += new System.EventHandler(this._f1ea3_);
// 
// _f1eeb_
// 
this._f1eeb_.Location = new System.Drawing.Point(6, 42);
this._f1eeb_.Name = "_f1eeb_";
this._f1eeb_.Size = new System.Drawing.Size(221, 20);
this._f1eeb_.TabIndex = 1;
this._f1eeb_.TextChanged += new System.EventHandler(this._f1ea4_);
// 
// _fa23_
// 
this._fa23_.Controls.Add(this._f1eec_);
this._fa23_.Controls.Add(this._f1eed_);
this._fa23_.Location = new System.Drawing.Point(6, 154);
this._fa23_.Name = "_fa23_";
this._fa23_.Size = new System.Drawing.Size(233, 68);
this._fa23_.TabIndex = 2;
this._fa23_.TabStop = false;
this._fa23_.Text = "~TitleCircuit";
// 
// _f1eec_
// 
this._f1eec_.AutoSize = true;
this._f1eec_.Location = new System.Drawing.Point(6, 19);
this._f1eec_.Name = "_f1eec_";
this._f1eec_.Size = new System.Drawing.Size(173, 17);
this._f1eec_.TabIndex = 0;
this._f1eec_.Text = "~OptionInheritFromParentNode";
this._f1eec_.UseVisualStyleBackColor = true;
this._f1eec_.CheckedChanged += new System.EventHandler(this._f1ea2_);
// 
// _f1eed_
// 
this._f1eed_.Location = new System.Drawing.Point(6, 42);
this._f1eed_.Name = "_f1eed_";
this._f1eed_.Size = new System.Drawing.Size(221, 20);
this._f1eed_.TabIndex = 1;
this._f1eed_.TextChanged += new System.EventHandler(this._f1ea4_);
// 
// _faee_
// 
this._faee_.Controls.Add(this._f1eee_);
this._faee_.Controls.Add(this._f1eef_);
this._faee_.Location = new System.Drawing.Point(6, 6);
this._faee_.Name = "_faee_";
this._faee_.Size = new System.Drawing.Size(233, 68);
this._faee_.TabIndex = 0;
this._faee_.TabStop = false;
this._faee_.Text = "~TitleInstallation";
// 
// _f1eee_
// 
this._f1eee_.AutoSize = true;
this._f1eee_.Location = new System.Drawing.Point(6, 19);
this._f1eee_.Name = "_f1eee_";
this._f1eee_.Size = new System.Drawing.Size(173, 17);
this._f1eee_.TabIndex = 0;
this._f1eee_.Text = "~OptionInheritFromParentNode";
this._f1eee_.UseVisualStyleBackColor = true;
this._f1eee_.CheckedChanged += new System.EventHandler(this._f1ea0_);
// 
// _f1eef_
// 
this._f1eef_.Location = new System.Drawing.Point(6, 42);
this._f1eef_.Name = "_f1eef_";
this._f1eef_.Size = new System.Drawing.Size(221, 20);
this._f1eef_.TabIndex = 1;
this._f1eef_.TextChanged += new System.EventHandler(this._f1ea4_);
// 
// _f1ee9_
// 
this._f1ee9_.AutoSize = true;
this._f1ee9_.Location = new System.Drawing.Point(247, 6);
this._f1ee9_.Name = "_f1ee9_";
this._f1ee9_.Size = new System.Drawing.Size(173, 17);
this._f1ee9_.TabIndex = 3;
this._f1ee9_.Text = "~OptionInheritFromParentNode";
this._f1ee9_.UseVisualStyleBackColor = true;
this._f1ee9_.CheckedChanged += new System.EventHandler(this._f1e8a_);
// 
// designationFormatControl
// 
this.designationFormatControl.ElectricFrameDesignation = false;
this.designationFormatControl.FluidicFrameDesignation = false;
this.designationFormatControl.FreeInputFrameDesignation = false;
this.designationFormatControl.UserDefinedFrameDesignation = false;
this.designationFormatControl.Location = new System.Drawing.Point(242, 63);
this.designationFormatControl.Margin = new System.Windows.Forms.Padding(0);
this.designationFormatControl.Name = "designationFormatControl";
this.designationFormatControl.Size = new System.Drawing.Size(312, 223);
this.designationFormatControl.TabIndex = 6;
// 
// _f195f_
// 
this._f195f_.Controls.Add(this._f1f0e_);
this._f195f_.Controls.Add(this._f1f07_);
this._f195f_.Controls.Add(this._f1ef5_);
this._f195f_.Controls.Add(this._f1ef4_);
this._f195f_.Location = new System.Drawing.Point(4, 76);
this._f195f_.Name = "_f195f_";
this._f195f_.Size = new System.Drawing.Size(560, 307);
this._f195f_.TabIndex = 7;
this._f195f_.Text = "~TabPageReferences";
this._f195f_.UseVisualStyleBackColor = true;
// 
// _f1f0e_
// 
this._f1f0e_.Location = new System.Drawing.Point(531, 14);
this._f1f0e_.Name = "_f1f0e_";
this._f1f0e_.Size = new System.Drawing.Size(26, 23);
this._f1f0e_.TabIndex = 2;
this._f1f0e_.Text = "...";
this._f1f0e_.UseVisualStyleBackColor = true;
this._f1f0e_.Click += new System.EventHandler(this._f1ec3_);
// 
// _f1f07_
// 
this._f1f07_.Location = new System.Drawing.Point(252, 14);
this._f1f07_.Name = "_f1f07_";
this._f1f07_.Size = new System.Drawing.Size(273, 23);
this._f1f07_.TabIndex = 1;
this._f1f07_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f07_.UseVisualStyleBackColor = true;
this._f1f07_.Click += new System.EventHandler(this._f1ec0_);
// 
// _f1ef5_
// 
this._f1ef5_.Location = new System.Drawing.Point(8, 44);
this._f1ef5_.Name = "_f1ef5_";
this._f1ef5_.Size = new System.Drawing.Size(326, 257);
this._f1ef5_.TabIndex = 3;
// 
// _f1ef4_
// 
this._f1ef4_.AutoSize = true;
this._f1ef4_.Location = new System.Drawing.Point(8, 18);
this._f1ef4_.Name = "_f1ef4_";
this._f1ef4_.Size = new System.Drawing.Size(173, 17);
this._f1ef4_.TabIndex = 0;
this._f1ef4_.Text = "~OptionInheritFromParentNode";
this._f1ef4_.UseVisualStyleBackColor = true;
this._f1ef4_.CheckedChanged += new System.EventHandler(this._f1e70_);
// 
// _f1edc_
// 
this._f1edc_.Controls.Add(this._f1f12_);
this._f1edc_.Controls.Add(this._f1f08_);
this._f1edc_.Controls.Add(this._f6ae_);
this._f1edc_.Controls.Add(this.checkBoxSaveProjectAsSingleFile);
this._f1edc_.Location = new System.Drawing.Point(4, 76);
this._f1edc_.Name = "_f1edc_";
this._f1edc_.Padding = new System.Windows.Forms.Padding(3);
this._f1edc_.Size = new System.Drawing.Size(560, 307);
this._f1edc_.TabIndex = 4;
this._f1edc_.Text = "~TabFileArchiving";
this._f1edc_.UseVisualStyleBackColor = true;
// 
// _f1f12_
// 
this._f1f12_.Location = new System.Drawing.Point(528, 18);
this._f1f12_.Name = "_f1f12_";
this._f1f12_.Size = new System.Drawing.Size(26, 23);
this._f1f12_.TabIndex = 1;
this._f1f12_.Text = "...";
this._f1f12_.UseVisualStyleBackColor = true;
this._f1f12_.Click += new System.EventHandler(this._f1ec8_);
// 
// _f1f08_
// 
this._f1f08_.Location = new System.Drawing.Point(249, 18);
this._f1f08_.Name = "_f1f08_";
this._f1f08_.Size = new System.Drawing.Size(273, 23);
this._f1f08_.TabIndex = 0;
this._f1f08_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f08_.UseVisualStyleBackColor = true;
this._f1f08_.Click += new System.EventHandler(this._f1ebc_);
// 
// _f6ae_
// 
this._f6ae_.Controls.Add(this._f1b52_);
this._f6ae_.Location = new System.Drawing.Point(18, 63);
this._f6ae_.Name = "_f6ae_";
this._f6ae_.Size = new System.Drawing.Size(385, 141);
this._f6ae_.TabIndex = 3;
this._f6ae_.TabStop = false;
// 
// _f1b52_
// 
this._f1b52_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f1b52_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this._f1b52_.Location = new System.Drawing.Point(6, 16);
this._f1b52_.Name = "_f1b52_";
this._f1b52_.Size = new System.Drawing.Size(373, 122);
this._f1b52_.TabIndex = 0;
this._f1b52_.Text = "~NoteArchiveFiles";
// 
// checkBoxSaveProjectAsSingleFile
// 
this.checkBoxSaveProjectAsSingleFile.AutoSize = true;
this.checkBoxSaveProjectAsSingleFile.Location = new System.Drawing.Point(18, 40);
this.checkBoxSaveProjectAsSingleFile.Name = "checkBoxSaveProjectAsSingleFile";
this.checkBoxSaveProjectAsSingleFile.Size = new System.Drawing.Size(193, 17);
this.checkBoxSaveProjectAsSingleFile.TabIndex = 2;
this.checkBoxSaveProjectAsSingleFile.Text = "~OptionDoSaveProjectAsSingleFile";
this.checkBoxSaveProjectAsSingleFile.UseVisualStyleBackColor = true;
this.checkBoxSaveProjectAsSingleFile.CheckedChanged += new System.EventHandler(this._f1ea5_);
// 
// _f197a_
// 
this._f197a_.Controls.Add(this._f1f10_);
this._f197a_.Controls.Add(this._f1f09_);
this._f197a_.Controls.Add(this._f1efa_);
this._f197a_.Controls.Add(this._f1986_);
this._f197a_.Location = new System.Drawing.Point(4, 76);
this._f197a_.Name = "_f197a_";
this._f197a_.Size = new System.Drawing.Size(560, 307);
this._f197a_.TabIndex = 9;
this._f197a_.Text = "~TabOptionsSimulation";
this._f197a_.UseVisualStyleBackColor = true;
// 
// _f1f10_
// 
this._f1f10_.Location = new System.Drawing.Point(531, 6);
this._f1f10_.Name = "_f1f10_";
this._f1f10_.Size = new System.Drawing.Size(26, 23);
this._f1f10_.TabIndex = 2;
this._f1f10_.Text = "...";
this._f1f10_.UseVisualStyleBackColor = true;
this._f1f10_.Click += new System.EventHandler(this._f1ec6_);
// 
// _f1f09_
// 
this._f1f09_.Location = new System.Drawing.Point(252, 6);
this._f1f09_.Name = "_f1f09_";
this._f1f09_.Size = new System.Drawing.Size(273, 23);
this._f1f09_.TabIndex = 1;
this._f1f09_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f09_.UseVisualStyleBackColor = true;
this._f1f09_.Click += new System.EventHandler(this._f1ebd_);
// 
// _f1efa_
// 
this._f1efa_.AutoSize = true;
this._f1efa_.Location = new System.Drawing.Point(3, 10);
this._f1efa_.Name = "_f1efa_";
this._f1efa_.Size = new System.Drawing.Size(173, 17);
this._f1efa_.TabIndex = 0;
this._f1efa_.Text = "~OptionInheritFromParentNode";
this._f1efa_.UseVisualStyleBackColor = true;
this._f1efa_.CheckedChanged += new System.EventHandler(this._f1eb5_);
// 
// _f1986_
// 
this._f1986_.Location = new System.Drawing.Point(2, 33);
this._f1986_.Name = "_f1986_";
this._f1986_.Size = new System.Drawing.Size(534, 294);
this._f1986_.TabIndex = 3;
// 
// _f1984_
// 
this._f1984_.Controls.Add(this._f1f11_);
this._f1984_.Controls.Add(this._f1f0a_);
this._f1984_.Controls.Add(this._f1efb_);
this._f1984_.Controls.Add(this._f1985_);
this._f1984_.Location = new System.Drawing.Point(4, 76);
this._f1984_.Name = "_f1984_";
this._f1984_.Padding = new System.Windows.Forms.Padding(3);
this._f1984_.Size = new System.Drawing.Size(560, 307);
this._f1984_.TabIndex = 10;
this._f1984_.Text = "~TabPageOptionsGrafcet";
this._f1984_.UseVisualStyleBackColor = true;
// 
// _f1f11_
// 
this._f1f11_.Location = new System.Drawing.Point(528, 4);
this._f1f11_.Name = "_f1f11_";
this._f1f11_.Size = new System.Drawing.Size(26, 23);
this._f1f11_.TabIndex = 2;
this._f1f11_.Text = "...";
this._f1f11_.UseVisualStyleBackColor = true;
this._f1f11_.Click += new System.EventHandler(this._f1ec7_);
// 
// _f1f0a_
// 
this._f1f0a_.Location = new System.Drawing.Point(252, 4);
this._f1f0a_.Name = "_f1f0a_";
this._f1f0a_.Size = new System.Drawing.Size(270, 23);
this._f1f0a_.TabIndex = 1;
this._f1f0a_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f0a_.UseVisualStyleBackColor = true;
this._f1f0a_.Click += new System.EventHandler(this._f1ebe_);
// 
// _f1efb_
// 
this._f1efb_.AutoSize = true;
this._f1efb_.Location = new System.Drawing.Point(6, 8);
this._f1efb_.Name = "_f1efb_";
this._f1efb_.Size = new System.Drawing.Size(173, 17);
this._f1efb_.TabIndex = 0;
this._f1efb_.Text = "~OptionInheritFromParentNode";
this._f1efb_.UseVisualStyleBackColor = true;
this._f1efb_.CheckedChanged += new System.EventHandler(this._f1eb6_);
// 
// _f1985_
// 
this._f1985_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f1985_.Location = new System.Drawing.Point(6, 33);
this._f1985_.Name = "_f1985_";
this._f1985_.Size = new System.Drawing.Size(548, 310);
this._f1985_.TabIndex = 3;
// 
// _f1efc_
// 
this._f1efc_.Controls.Add(this._f1f13_);
this._f1efc_.Controls.Add(this._f1f0c_);
this._f1efc_.Controls.Add(this._f1988_);
this._f1efc_.Controls.Add(this._f1efd_);
this._f1efc_.Location = new System.Drawing.Point(4, 76);
this._f1efc_.Name = "_f1efc_";
this._f1efc_.Size = new System.Drawing.Size(560, 307);
this._f1efc_.TabIndex = 11;
this._f1efc_.Text = "~TabPhysicalEnvironmentParameters";
this._f1efc_.UseVisualStyleBackColor = true;
// 
// _f1f13_
// 
this._f1f13_.Location = new System.Drawing.Point(531, 6);
this._f1f13_.Name = "_f1f13_";
this._f1f13_.Size = new System.Drawing.Size(26, 23);
this._f1f13_.TabIndex = 2;
this._f1f13_.Text = "...";
this._f1f13_.UseVisualStyleBackColor = true;
this._f1f13_.Click += new System.EventHandler(this._f1ec9_);
// 
// _f1f0c_
// 
this._f1f0c_.Location = new System.Drawing.Point(252, 6);
this._f1f0c_.Name = "_f1f0c_";
this._f1f0c_.Size = new System.Drawing.Size(273, 23);
this._f1f0c_.TabIndex = 1;
this._f1f0c_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f0c_.UseVisualStyleBackColor = true;
this._f1f0c_.Click += new System.EventHandler(this._f1ec2_);
// 
// _f1988_
// 
this._f1988_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f1988_.Location = new System.Drawing.Point(4, 37);
this._f1988_.Margin = new System.Windows.Forms.Padding(0);
this._f1988_.Name = "_f1988_";
this._f1988_.Size = new System.Drawing.Size(545, 306);
this._f1988_.TabIndex = 3;
// 
// _f1efd_
// 
this._f1efd_.AutoSize = true;
this._f1efd_.Location = new System.Drawing.Point(4, 10);
this._f1efd_.Name = "_f1efd_";
this._f1efd_.Size = new System.Drawing.Size(173, 17);
this._f1efd_.TabIndex = 0;
this._f1efd_.Text = "~OptionInheritFromParentNode";
this._f1efd_.UseVisualStyleBackColor = true;
this._f1efd_.CheckedChanged += new System.EventHandler(this._f1eb7_);
// 
// _f1989_
// 
this._f1989_.Controls.Add(this._f1f14_);
this._f1989_.Controls.Add(this._f1f0b_);
this._f1989_.Controls.Add(this._f1efe_);
this._f1989_.Controls.Add(this._f198a_);
this._f1989_.Location = new System.Drawing.Point(4, 76);
this._f1989_.Name = "_f1989_";
this._f1989_.Size = new System.Drawing.Size(560, 307);
this._f1989_.TabIndex = 12;
this._f1989_.Text = "~TabFluidProperties";
this._f1989_.UseVisualStyleBackColor = true;
// 
// _f1f14_
// 
this._f1f14_.Location = new System.Drawing.Point(531, 6);
this._f1f14_.Name = "_f1f14_";
this._f1f14_.Size = new System.Drawing.Size(26, 23);
this._f1f14_.TabIndex = 2;
this._f1f14_.Text = "...";
this._f1f14_.UseVisualStyleBackColor = true;
this._f1f14_.Click += new System.EventHandler(this._f1eca_);
// 
// _f1f0b_
// 
this._f1f0b_.Location = new System.Drawing.Point(252, 6);
this._f1f0b_.Name = "_f1f0b_";
this._f1f0b_.Size = new System.Drawing.Size(273, 23);
this._f1f0b_.TabIndex = 1;
this._f1f0b_.Text = "~ButtonCopyFromGlobalOptions";
this._f1f0b_.UseVisualStyleBackColor = true;
this._f1f0b_.Click += new System.EventHandler(this._f1ec1_);
// 
// _f1efe_
// 
this._f1efe_.AutoSize = true;
this._f1efe_.Location = new System.Drawing.Point(3, 10);
this._f1efe_.Name = "_f1efe_";
this._f1efe_.Size = new System.Drawing.Size(173, 17);
this._f1efe_.TabIndex = 0;
this._f1efe_.Text = "~OptionInheritFromParentNode";
this._f1efe_.UseVisualStyleBackColor = true;
this._f1efe_.CheckedChanged += new System.EventHandler(this._f1eb8_);
// 
// _f198a_
// 
this._f198a_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f198a_.Location = new System.Drawing.Point(6, 32);
this._f198a_.Margin = new System.Windows.Forms.Padding(0);
this._f198a_.Name = "_f198a_";
this._f198a_.Size = new System.Drawing.Size(545, 311);
this._f198a_.TabIndex = 3;
// 
// _f1ee1_
// 
this._f1ee1_.Controls.Add(this._f1f03_);
this._f1ee1_.Controls.Add(this._f1ee8_);
this._f1ee1_.Controls.Add(this._fa9e_);
this._f1ee1_.Controls.Add(this._f1ee2_);
this._f1ee1_.Controls.Add(this._f1ee3_);
this._f1ee1_.Controls.Add(this._f1ee4_);
this._f1ee1_.Controls.Add(this._f1ee5_);
this._f1ee1_.Controls.Add(this._f1ee6_);
this._f1ee1_.Controls.Add(this._f1ee7_);
this._f1ee1_.Location = new System.Drawing.Point(4, 76);
this._f1ee1_.Name = "_f1ee1_";
this._f1ee1_.Padding = new System.Windows.Forms.Padding(3);
this._f1ee1_.Size = new System.Drawing.Size(560, 307);
this._f1ee1_.TabIndex = 5;
this._f1ee1_.Text = "~TabBasicUnitLength";
this._f1ee1_.UseVisualStyleBackColor = true;
// 
// _f1f03_
// 
this._f1f03_.AutoSize = true;
this._f1f03_.Location = new System.Drawing.Point(18, 17);
this._f1f03_.Name = "_f1f03_";
this._f1f03_.Size = new System.Drawing.Size(173, 17);
this._f1f03_.TabIndex = 0;
this._f1f03_.Text = "~OptionInheritFromParentNode";
this._f1f03_.UseVisualStyleBackColor = true;
this._f1f03_.CheckedChanged += new System.EventHandler(this._f1eb3_);
// 
// _f1ee8_
// 
this._f1ee8_.AutoSize = true;
this._f1ee8_.Checked = true;
this._f1ee8_.CheckState = System.Windows.Forms.CheckState.Checked;
this._f1ee8_.Location = new System.Drawing.Point(18, 180);
this._f1ee8_.Name = "_f1ee8_";
this._f1ee8_.Size = new System.Drawing.Size(206, 17);
this._f1ee8_.TabIndex = 8;
this._f1ee8_.Text = "~OptionRecalculateObjectDimensions";
this._f1ee8_.UseVisualStyleBackColor = true;
this._f1ee8_.Visible = false;
// 
// _fa9e_
// 
this._fa9e_.AutoSize = true;
this._fa9e_.Location = new System.Drawing.Point(31, 137);
this._fa9e_.Name = "_fa9e_";
this._fa9e_.Size = new System.Drawing.Size(25, 13);
this._fa9e_.TabIndex = 5;
this._fa9e_.Text = "M =";
// 
// _f1ee2_
// 
this._f1ee2_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
this._f1ee2_.FormattingEnabled = true;
this._f1ee2_.Items.AddRange(new object[] {
"mm",
"cm",
"in"});
this._f1ee2_.Location = new System.Drawing.Point(146, 134);
this._f1ee2_.Name = "_f1ee2_";
this._f1ee2_.Size = new System.Drawing.Size(78, 21);
this._f1ee2_.TabIndex = 7;
// 
// _f1ee3_
// 
this._f1ee3_.Location = new System.Drawing.Point(62, 134);
this._f1ee3_.Name = "_f1ee3_";
this._f1ee3_.Size = new System.Drawing.Size(78, 20);
this._f1ee3_.TabIndex = 6;
this._f1ee3_.TextChanged += new System.EventHandler(this._f1e8f_);
this._f1ee3_.Validating += new System.ComponentModel.CancelEventHandler(this._f1e8e_);
// 
// _f1ee4_
// 
this._f1ee4_.AutoSize = true;
this._f1ee4_.Checked = true;
this._f1ee4_.Location = new System.Drawing.Point(18, 42);
this._f1ee4_.Name = "_f1ee4_";
this._f1ee4_.Size = new System.Drawing.Size(80, 17);
this._f1ee4_.TabIndex = 1;
this._f1ee4_.TabStop = true;
this._f1ee4_.Text = "M = 1.5 mm";
this._f1ee4_.UseVisualStyleBackColor = true;
this._f1ee4_.CheckedChanged += new System.EventHandler(this._f1e9f_);
// 
// _f1ee5_
// 
this._f1ee5_.AutoSize = true;
this._f1ee5_.Location = new System.Drawing.Point(18, 111);
this._f1ee5_.Name = "_f1ee5_";
this._f1ee5_.Size = new System.Drawing.Size(122, 17);
this._f1ee5_.TabIndex = 4;
this._f1ee5_.Text = "~OptionUserDefined";
this._f1ee5_.UseVisualStyleBackColor = true;
this._f1ee5_.CheckedChanged += new System.EventHandler(this._f1e9f_);
// 
// _f1ee6_
// 
this._f1ee6_.AutoSize = true;
this._f1ee6_.Location = new System.Drawing.Point(18, 65);
this._f1ee6_.Name = "_f1ee6_";
this._f1ee6_.Size = new System.Drawing.Size(71, 17);
this._f1ee6_.TabIndex = 2;
this._f1ee6_.Text = "M = 2 mm";
this._f1ee6_.UseVisualStyleBackColor = true;
this._f1ee6_.CheckedChanged += new System.EventHandler(this._f1e9f_);
// 
// _f1ee7_
// 
this._f1ee7_.AutoSize = true;
this._f1ee7_.Location = new System.Drawing.Point(18, 88);
this._f1ee7_.Name = "_f1ee7_";
this._f1ee7_.Size = new System.Drawing.Size(80, 17);
this._f1ee7_.TabIndex = 3;
this._f1ee7_.Text = "M = 2.5 mm";
this._f1ee7_.UseVisualStyleBackColor = true;
this._f1ee7_.CheckedChanged += new System.EventHandler(this._f1e9f_);
// 
// tabEncryption
// 
this.tabEncryption.Controls.Add(this._f1ef3_);
this.tabEncryption.Controls.Add(this._fcef_);
this.tabEncryption.Controls.Add(this._fabb_);
this.tabEncryption.Controls.Add(this._f1ef2_);
this.tabEncryption.Controls.Add(this._f9f4_);
this.tabEncryption.Location = new System.Drawing.Point(4, 76);
this.tabEncryption.Name = "tabEncryption";
this.tabEncryption.Padding = new System.Windows.Forms.Padding(3);
this.tabEncryption.Size = new System.Drawing.Size(560, 307);
this.tabEncryption.TabIndex = 1;
this.tabEncryption.Text = "~TabEncryption";
this.tabEncryption.UseVisualStyleBackColor = true;
// 
// _f1ef3_
// 
this._f1ef3_.Controls.Add(this._f1ce9_);
this._f1ef3_.Location = new System.Drawing.Point(15, 88);
this._f1ef3_.Name = "_f1ef3_";
this._f1ef3_.Size = new System.Drawing.Size(385, 141);
this._f1ef3_.TabIndex = 5;
this._f1ef3_.TabStop = false;
// 
// _f1ce9_
// 
this._f1ce9_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this._f1ce9_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this._f1ce9_.Location = new System.Drawing.Point(6, 16);
this._f1ce9_.Name = "_f1ce9_";
this._f1ce9_.Size = new System.Drawing.Size(373, 122);
this._f1ce9_.TabIndex = 5;
this._f1ce9_.Text = "~NoteEncryptProject";
// 
// _fcef_
// 
this._fcef_.Location = new System.Drawing.Point(116, 51);
this._fcef_.Name = "_fcef_";
this._fcef_.Size = new System.Drawing.Size(182, 20);
this._fcef_.TabIndex = 3;
this._fcef_.UseSystemPasswordChar = true;
// 
// _fabb_
// 
this._fabb_.AutoSize = true;
this._fabb_.Location = new System.Drawing.Point(24, 54);
this._fabb_.Name = "_fabb_";
this._fabb_.Size = new System.Drawing.Size(86, 13);
this._fabb_.TabIndex = 2;
this._fabb_.Text = "~LabelPassword";
// 
// _f1ef2_
// 
this._f1ef2_.AutoSize = true;
this._f1ef2_.Location = new System.Drawing.Point(15, 28);
this._f1ef2_.Name = "_f1ef2_";
this._f1ef2_.Size = new System.Drawing.Size(147, 17);
this._f1ef2_.TabIndex = 1;
this._f1ef2_.Text = "~OptionEnableEncryption";
this._f1ef2_.UseVisualStyleBackColor = true;
this._f1ef2_.CheckedChanged += new System.EventHandler(this._f1ea7_);
// 
// _f9f4_
// 
this._f9f4_.Controls.Add(this._f1ef0_);
this._f9f4_.Controls.Add(this._f1ef1_);
this._f9f4_.Location = new System.Drawing.Point(358, 6);
this._f9f4_.Name = "_f9f4_";
this._f9f4_.Size = new System.Drawing.Size(196, 74);
this._f9f4_.TabIndex = 0;
this._f9f4_.TabStop = false;
this._f9f4_.Text = "Default View";
this._f9f4_.Visible = false;
// 
// _f1ef0_
// 
this._f1ef0_.AutoSize = true;
this._f1ef0_.Location = new System.Drawing.Point(8, 42);
this._f1ef0_.Name = "_f1ef0_";
this._f1ef0_.Size = new System.Drawing.Size(68, 17);
this._f1ef0_.TabIndex = 2;
this._f1ef0_.TabStop = true;
this._f1ef0_.Text = "Parts List";
this._f1ef0_.UseVisualStyleBackColor = true;
// 
// _f1ef1_
// 
this._f1ef1_.AutoSize = true;
this._f1ef1_.Location = new System.Drawing.Point(8, 19);
this._f1ef1_.Name = "_f1ef1_";
this._f1ef1_.Size = new System.Drawing.Size(96, 17);
this._f1ef1_.TabIndex = 1;
this._f1ef1_.TabStop = true;
this._f1ef1_.Text = "Circuit Drawing";
this._f1ef1_.UseVisualStyleBackColor = true;
// 
// _f29_
// 
this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
this._f29_.Location = new System.Drawing.Point(505, 481);
this._f29_.Name = "_f29_";
this._f29_.Size = new System.Drawing.Size(75, 23);
this._f29_.TabIndex = 4;
this._f29_.Text = "~ButtonHelp";
this._f29_.UseVisualStyleBackColor = true;
this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
// 
// _fdc8_
// 
this._fdc8_.DefaultExt = "circ";
this._fdc8_.FileName = ".circ";
this._fdc8_.Filter = "Symbol Files (.circ)|*.circ|All Files|*.*";
// 
// _f1edd_
// 
this._f1edd_.HeaderText = "~ColumnHeaderInheritFromParentNode";
this._f1edd_.Name = "_f1edd_";
// 
// _f1ede_
// 
this._f1ede_.HeaderText = "~ColumnHeaderInheritFromParentNode";
this._f1ede_.Name = "_f1ede_";
// 
// _f1edf_
// 
this._f1edf_.HeaderText = "~ColumnHeaderInheritFromParentNode";
this._f1edf_.Name = "_f1edf_";
// 
// CircuitSettingsDialog
// 
this.AcceptButton = this.ButtonOK;
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.CancelButton = this.ButtonCancel;
this.ClientSize = new System.Drawing.Size(592, 516);
this.Controls.Add(this._f29_);
this.Controls.Add(this.tabControlSettings);
this.Controls.Add(this._f1ed0_);
this.Controls.Add(this.ButtonCancel);
this.Controls.Add(this.ButtonOK);
this.MinimizeBox = false;
this.MinimumSize = new System.Drawing.Size(600, 550);
this.Name = "CircuitSettingsDialog";
this.ShowIcon = false;
this.ShowInTaskbar = false;
this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
this.Text = "~TitleProjectNode";
this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._f1e96_);
this.Load += new System.EventHandler(this._f1e84_);
((System.ComponentModel.ISupportInitialize)(this.dataGridViewFrames)).EndInit();
((System.ComponentModel.ISupportInitialize)(this._f1d0e_)).EndInit();
this._f1ed0_.ResumeLayout(false);
this._f1ed0_.PerformLayout();
this.tabControlSettings.ResumeLayout(false);
this._f1eff_.ResumeLayout(false);
this._f1eff_.PerformLayout();
this.groupBox1.ResumeLayout(false);
this.groupBox1.PerformLayout();
this._f1ed5_.ResumeLayout(false);
this._f1ed5_.PerformLayout();
this.toolStrip1.ResumeLayout(false);
this.toolStrip1.PerformLayout();
this._f1ed7_.ResumeLayout(false);
this._f1ed7_.PerformLayout();
this._fa1d_.ResumeLayout(false);
this._fa1d_.PerformLayout();
this._f9f0_.ResumeLayout(false);
this._f9f0_.PerformLayout();
this._f1ef8_.ResumeLayout(false);
this._f1ef8_.PerformLayout();
this._f1aed_.ResumeLayout(false);
this._f1aed_.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this._f1aea_)).EndInit();
this._f1aec_.ResumeLayout(false);
this._f1aec_.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this._f1aeb_)).EndInit();
this._f1938_.ResumeLayout(false);
this._f1938_.PerformLayout();
this._f195e_.ResumeLayout(false);
this._f195e_.PerformLayout();
this._f1950_.ResumeLayout(false);
this._f1950_.PerformLayout();
this._fa22_.ResumeLayout(false);
this._fa22_.PerformLayout();
this._fa23_.ResumeLayout(false);
this._fa23_.PerformLayout();
this._faee_.ResumeLayout(false);
this._faee_.PerformLayout();
this._f195f_.ResumeLayout(false);
this._f195f_.PerformLayout();
this._f1edc_.ResumeLayout(false);
this._f1edc_.PerformLayout();
this._f6ae_.ResumeLayout(false);
this._f197a_.ResumeLayout(false);
this._f197a_.PerformLayout();
this._f1984_.ResumeLayout(false);
this._f1984_.PerformLayout();
this._f1efc_.ResumeLayout(false);
this._f1efc_.PerformLayout();
this._f1989_.ResumeLayout(false);
this._f1989_.PerformLayout();
this._f1ee1_.ResumeLayout(false);
this._f1ee1_.PerformLayout();
this.tabEncryption.ResumeLayout(false);
this.tabEncryption.PerformLayout();
this._f1ef3_.ResumeLayout(false);
this._f9f4_.ResumeLayout(false);
this._f9f4_.PerformLayout();
this.ResumeLayout(false);
}
}
}
