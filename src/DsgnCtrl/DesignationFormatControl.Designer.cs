namespace DsgnCtrl
{
    partial class DesignationFormatControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageFluidics = new System.Windows.Forms.TabPage();
            this.textBoxFluidicPost4 = new System.Windows.Forms.TextBox();
            this.textBoxFluidicPre4 = new System.Windows.Forms.TextBox();
            this.comboBoxFluidic4 = new System.Windows.Forms.ComboBox();
            this.textBoxFluidicPost3 = new System.Windows.Forms.TextBox();
            this.textBoxFluidicPre3 = new System.Windows.Forms.TextBox();
            this.comboBoxFluidic3 = new System.Windows.Forms.ComboBox();
            this.textBoxFluidicPost2 = new System.Windows.Forms.TextBox();
            this.textBoxFluidicPre2 = new System.Windows.Forms.TextBox();
            this.comboBoxFluidic2 = new System.Windows.Forms.ComboBox();
            this.textBoxFluidicPost1 = new System.Windows.Forms.TextBox();
            this.textBoxFluidicPre1 = new System.Windows.Forms.TextBox();
            this.comboBoxFluidic1 = new System.Windows.Forms.ComboBox();
            this.tabPageElectric = new System.Windows.Forms.TabPage();
            this.textBoxElectricPost4 = new System.Windows.Forms.TextBox();
            this.textBoxElectricPre4 = new System.Windows.Forms.TextBox();
            this.comboBoxElectric4 = new System.Windows.Forms.ComboBox();
            this.textBoxElectricPost3 = new System.Windows.Forms.TextBox();
            this.textBoxElectricPre3 = new System.Windows.Forms.TextBox();
            this.comboBoxElectric3 = new System.Windows.Forms.ComboBox();
            this.textBoxElectricPost2 = new System.Windows.Forms.TextBox();
            this.textBoxElectricPre2 = new System.Windows.Forms.TextBox();
            this.comboBoxElectric2 = new System.Windows.Forms.ComboBox();
            this.textBoxElectricPost1 = new System.Windows.Forms.TextBox();
            this.textBoxElectricPre1 = new System.Windows.Forms.TextBox();
            this.comboBoxElectric1 = new System.Windows.Forms.ComboBox();
            this.tabPageUserDefined = new System.Windows.Forms.TabPage();
            this.textBoxUserDefinedPost4 = new System.Windows.Forms.TextBox();
            this.textBoxUserDefinedPre4 = new System.Windows.Forms.TextBox();
            this.comboBoxUserDefined4 = new System.Windows.Forms.ComboBox();
            this.textBoxUserDefinedPost3 = new System.Windows.Forms.TextBox();
            this.textBoxUserDefinedPre3 = new System.Windows.Forms.TextBox();
            this.comboBoxUserDefined3 = new System.Windows.Forms.ComboBox();
            this.textBoxUserDefinedPost2 = new System.Windows.Forms.TextBox();
            this.textBoxUserDefinedPre2 = new System.Windows.Forms.TextBox();
            this.comboBoxUserDefined2 = new System.Windows.Forms.ComboBox();
            this.textBoxUserDefinedPost1 = new System.Windows.Forms.TextBox();
            this.textBoxUserDefinedPre1 = new System.Windows.Forms.TextBox();
            this.comboBoxUserDefined1 = new System.Windows.Forms.ComboBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.textBoxExample = new System.Windows.Forms.TextBox();
            this.checkBoxFluidicFrameDesignation = new System.Windows.Forms.CheckBox();
            this.checkBoxElectricFrameDesignation = new System.Windows.Forms.CheckBox();
            this.checkBoxUserDefinedFrameDesignation = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxFreeInputFrameDesignation = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabPageFluidics.SuspendLayout();
            this.tabPageElectric.SuspendLayout();
            this.tabPageUserDefined.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageFluidics);
            this.tabControl.Controls.Add(this.tabPageElectric);
            this.tabControl.Controls.Add(this.tabPageUserDefined);
            this.tabControl.Location = new System.Drawing.Point(3, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(306, 167);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageFluidics
            // 
            this.tabPageFluidics.Controls.Add(this.checkBoxFluidicFrameDesignation);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPost4);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPre4);
            this.tabPageFluidics.Controls.Add(this.comboBoxFluidic4);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPost3);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPre3);
            this.tabPageFluidics.Controls.Add(this.comboBoxFluidic3);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPost2);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPre2);
            this.tabPageFluidics.Controls.Add(this.comboBoxFluidic2);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPost1);
            this.tabPageFluidics.Controls.Add(this.textBoxFluidicPre1);
            this.tabPageFluidics.Controls.Add(this.comboBoxFluidic1);
            this.tabPageFluidics.Location = new System.Drawing.Point(4, 22);
            this.tabPageFluidics.Name = "tabPageFluidics";
            this.tabPageFluidics.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFluidics.Size = new System.Drawing.Size(298, 141);
            this.tabPageFluidics.TabIndex = 0;
            this.tabPageFluidics.Text = "~TabFluidics";
            this.tabPageFluidics.UseVisualStyleBackColor = true;
            // 
            // textBoxFluidicPost4
            // 
            this.textBoxFluidicPost4.Location = new System.Drawing.Point(255, 91);
            this.textBoxFluidicPost4.Name = "textBoxFluidicPost4";
            this.textBoxFluidicPost4.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPost4.TabIndex = 11;
            this.textBoxFluidicPost4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxFluidicPre4
            // 
            this.textBoxFluidicPre4.Location = new System.Drawing.Point(6, 91);
            this.textBoxFluidicPre4.Name = "textBoxFluidicPre4";
            this.textBoxFluidicPre4.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPre4.TabIndex = 9;
            this.textBoxFluidicPre4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxFluidic4
            // 
            this.comboBoxFluidic4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFluidic4.FormattingEnabled = true;
            this.comboBoxFluidic4.Location = new System.Drawing.Point(49, 91);
            this.comboBoxFluidic4.Name = "comboBoxFluidic4";
            this.comboBoxFluidic4.Size = new System.Drawing.Size(200, 21);
            this.comboBoxFluidic4.TabIndex = 10;
            this.comboBoxFluidic4.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxFluidicPost3
            // 
            this.textBoxFluidicPost3.Location = new System.Drawing.Point(255, 64);
            this.textBoxFluidicPost3.Name = "textBoxFluidicPost3";
            this.textBoxFluidicPost3.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPost3.TabIndex = 8;
            this.textBoxFluidicPost3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxFluidicPre3
            // 
            this.textBoxFluidicPre3.Location = new System.Drawing.Point(6, 64);
            this.textBoxFluidicPre3.Name = "textBoxFluidicPre3";
            this.textBoxFluidicPre3.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPre3.TabIndex = 6;
            this.textBoxFluidicPre3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxFluidic3
            // 
            this.comboBoxFluidic3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFluidic3.FormattingEnabled = true;
            this.comboBoxFluidic3.Location = new System.Drawing.Point(49, 64);
            this.comboBoxFluidic3.Name = "comboBoxFluidic3";
            this.comboBoxFluidic3.Size = new System.Drawing.Size(200, 21);
            this.comboBoxFluidic3.TabIndex = 7;
            this.comboBoxFluidic3.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxFluidicPost2
            // 
            this.textBoxFluidicPost2.Location = new System.Drawing.Point(255, 37);
            this.textBoxFluidicPost2.Name = "textBoxFluidicPost2";
            this.textBoxFluidicPost2.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPost2.TabIndex = 5;
            this.textBoxFluidicPost2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxFluidicPre2
            // 
            this.textBoxFluidicPre2.Location = new System.Drawing.Point(6, 37);
            this.textBoxFluidicPre2.Name = "textBoxFluidicPre2";
            this.textBoxFluidicPre2.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPre2.TabIndex = 3;
            this.textBoxFluidicPre2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxFluidic2
            // 
            this.comboBoxFluidic2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFluidic2.FormattingEnabled = true;
            this.comboBoxFluidic2.Location = new System.Drawing.Point(49, 37);
            this.comboBoxFluidic2.Name = "comboBoxFluidic2";
            this.comboBoxFluidic2.Size = new System.Drawing.Size(200, 21);
            this.comboBoxFluidic2.TabIndex = 4;
            this.comboBoxFluidic2.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxFluidicPost1
            // 
            this.textBoxFluidicPost1.Location = new System.Drawing.Point(255, 10);
            this.textBoxFluidicPost1.Name = "textBoxFluidicPost1";
            this.textBoxFluidicPost1.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPost1.TabIndex = 2;
            this.textBoxFluidicPost1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxFluidicPre1
            // 
            this.textBoxFluidicPre1.Location = new System.Drawing.Point(6, 10);
            this.textBoxFluidicPre1.Name = "textBoxFluidicPre1";
            this.textBoxFluidicPre1.Size = new System.Drawing.Size(37, 20);
            this.textBoxFluidicPre1.TabIndex = 0;
            this.textBoxFluidicPre1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxFluidic1
            // 
            this.comboBoxFluidic1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFluidic1.FormattingEnabled = true;
            this.comboBoxFluidic1.Location = new System.Drawing.Point(49, 10);
            this.comboBoxFluidic1.Name = "comboBoxFluidic1";
            this.comboBoxFluidic1.Size = new System.Drawing.Size(200, 21);
            this.comboBoxFluidic1.TabIndex = 1;
            this.comboBoxFluidic1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // tabPageElectric
            // 
            this.tabPageElectric.Controls.Add(this.checkBoxElectricFrameDesignation);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPost4);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPre4);
            this.tabPageElectric.Controls.Add(this.comboBoxElectric4);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPost3);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPre3);
            this.tabPageElectric.Controls.Add(this.comboBoxElectric3);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPost2);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPre2);
            this.tabPageElectric.Controls.Add(this.comboBoxElectric2);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPost1);
            this.tabPageElectric.Controls.Add(this.textBoxElectricPre1);
            this.tabPageElectric.Controls.Add(this.comboBoxElectric1);
            this.tabPageElectric.Location = new System.Drawing.Point(4, 22);
            this.tabPageElectric.Name = "tabPageElectric";
            this.tabPageElectric.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageElectric.Size = new System.Drawing.Size(298, 141);
            this.tabPageElectric.TabIndex = 1;
            this.tabPageElectric.Text = "~TabElectric";
            this.tabPageElectric.UseVisualStyleBackColor = true;
            // 
            // textBoxElectricPost4
            // 
            this.textBoxElectricPost4.Location = new System.Drawing.Point(255, 91);
            this.textBoxElectricPost4.Name = "textBoxElectricPost4";
            this.textBoxElectricPost4.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPost4.TabIndex = 23;
            this.textBoxElectricPost4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxElectricPre4
            // 
            this.textBoxElectricPre4.Location = new System.Drawing.Point(6, 91);
            this.textBoxElectricPre4.Name = "textBoxElectricPre4";
            this.textBoxElectricPre4.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPre4.TabIndex = 21;
            this.textBoxElectricPre4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxElectric4
            // 
            this.comboBoxElectric4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectric4.FormattingEnabled = true;
            this.comboBoxElectric4.Location = new System.Drawing.Point(49, 91);
            this.comboBoxElectric4.Name = "comboBoxElectric4";
            this.comboBoxElectric4.Size = new System.Drawing.Size(200, 21);
            this.comboBoxElectric4.TabIndex = 22;
            this.comboBoxElectric4.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxElectricPost3
            // 
            this.textBoxElectricPost3.Location = new System.Drawing.Point(255, 64);
            this.textBoxElectricPost3.Name = "textBoxElectricPost3";
            this.textBoxElectricPost3.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPost3.TabIndex = 20;
            this.textBoxElectricPost3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxElectricPre3
            // 
            this.textBoxElectricPre3.Location = new System.Drawing.Point(6, 64);
            this.textBoxElectricPre3.Name = "textBoxElectricPre3";
            this.textBoxElectricPre3.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPre3.TabIndex = 18;
            this.textBoxElectricPre3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxElectric3
            // 
            this.comboBoxElectric3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectric3.FormattingEnabled = true;
            this.comboBoxElectric3.Location = new System.Drawing.Point(49, 64);
            this.comboBoxElectric3.Name = "comboBoxElectric3";
            this.comboBoxElectric3.Size = new System.Drawing.Size(200, 21);
            this.comboBoxElectric3.TabIndex = 19;
            this.comboBoxElectric3.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxElectricPost2
            // 
            this.textBoxElectricPost2.Location = new System.Drawing.Point(255, 37);
            this.textBoxElectricPost2.Name = "textBoxElectricPost2";
            this.textBoxElectricPost2.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPost2.TabIndex = 17;
            this.textBoxElectricPost2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxElectricPre2
            // 
            this.textBoxElectricPre2.Location = new System.Drawing.Point(6, 37);
            this.textBoxElectricPre2.Name = "textBoxElectricPre2";
            this.textBoxElectricPre2.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPre2.TabIndex = 15;
            this.textBoxElectricPre2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxElectric2
            // 
            this.comboBoxElectric2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectric2.FormattingEnabled = true;
            this.comboBoxElectric2.Location = new System.Drawing.Point(49, 37);
            this.comboBoxElectric2.Name = "comboBoxElectric2";
            this.comboBoxElectric2.Size = new System.Drawing.Size(200, 21);
            this.comboBoxElectric2.TabIndex = 16;
            this.comboBoxElectric2.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxElectricPost1
            // 
            this.textBoxElectricPost1.Location = new System.Drawing.Point(255, 10);
            this.textBoxElectricPost1.Name = "textBoxElectricPost1";
            this.textBoxElectricPost1.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPost1.TabIndex = 14;
            this.textBoxElectricPost1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxElectricPre1
            // 
            this.textBoxElectricPre1.Location = new System.Drawing.Point(6, 10);
            this.textBoxElectricPre1.Name = "textBoxElectricPre1";
            this.textBoxElectricPre1.Size = new System.Drawing.Size(37, 20);
            this.textBoxElectricPre1.TabIndex = 12;
            this.textBoxElectricPre1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxElectric1
            // 
            this.comboBoxElectric1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElectric1.FormattingEnabled = true;
            this.comboBoxElectric1.Location = new System.Drawing.Point(49, 10);
            this.comboBoxElectric1.Name = "comboBoxElectric1";
            this.comboBoxElectric1.Size = new System.Drawing.Size(200, 21);
            this.comboBoxElectric1.TabIndex = 13;
            this.comboBoxElectric1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // tabPageUserDefined
            // 
            this.tabPageUserDefined.Controls.Add(this.checkBoxUserDefinedFrameDesignation);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPost4);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPre4);
            this.tabPageUserDefined.Controls.Add(this.comboBoxUserDefined4);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPost3);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPre3);
            this.tabPageUserDefined.Controls.Add(this.comboBoxUserDefined3);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPost2);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPre2);
            this.tabPageUserDefined.Controls.Add(this.comboBoxUserDefined2);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPost1);
            this.tabPageUserDefined.Controls.Add(this.textBoxUserDefinedPre1);
            this.tabPageUserDefined.Controls.Add(this.comboBoxUserDefined1);
            this.tabPageUserDefined.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserDefined.Name = "tabPageUserDefined";
            this.tabPageUserDefined.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserDefined.Size = new System.Drawing.Size(298, 141);
            this.tabPageUserDefined.TabIndex = 2;
            this.tabPageUserDefined.Text = "~TabUserDefined";
            this.tabPageUserDefined.UseVisualStyleBackColor = true;
            // 
            // textBoxUserDefinedPost4
            // 
            this.textBoxUserDefinedPost4.Location = new System.Drawing.Point(255, 91);
            this.textBoxUserDefinedPost4.Name = "textBoxUserDefinedPost4";
            this.textBoxUserDefinedPost4.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPost4.TabIndex = 11;
            this.textBoxUserDefinedPost4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxUserDefinedPre4
            // 
            this.textBoxUserDefinedPre4.Location = new System.Drawing.Point(6, 91);
            this.textBoxUserDefinedPre4.Name = "textBoxUserDefinedPre4";
            this.textBoxUserDefinedPre4.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPre4.TabIndex = 9;
            this.textBoxUserDefinedPre4.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxUserDefined4
            // 
            this.comboBoxUserDefined4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserDefined4.FormattingEnabled = true;
            this.comboBoxUserDefined4.Location = new System.Drawing.Point(49, 91);
            this.comboBoxUserDefined4.Name = "comboBoxUserDefined4";
            this.comboBoxUserDefined4.Size = new System.Drawing.Size(200, 21);
            this.comboBoxUserDefined4.TabIndex = 10;
            this.comboBoxUserDefined4.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxUserDefinedPost3
            // 
            this.textBoxUserDefinedPost3.Location = new System.Drawing.Point(255, 64);
            this.textBoxUserDefinedPost3.Name = "textBoxUserDefinedPost3";
            this.textBoxUserDefinedPost3.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPost3.TabIndex = 8;
            this.textBoxUserDefinedPost3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxUserDefinedPre3
            // 
            this.textBoxUserDefinedPre3.Location = new System.Drawing.Point(6, 64);
            this.textBoxUserDefinedPre3.Name = "textBoxUserDefinedPre3";
            this.textBoxUserDefinedPre3.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPre3.TabIndex = 6;
            this.textBoxUserDefinedPre3.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxUserDefined3
            // 
            this.comboBoxUserDefined3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserDefined3.FormattingEnabled = true;
            this.comboBoxUserDefined3.Location = new System.Drawing.Point(49, 64);
            this.comboBoxUserDefined3.Name = "comboBoxUserDefined3";
            this.comboBoxUserDefined3.Size = new System.Drawing.Size(200, 21);
            this.comboBoxUserDefined3.TabIndex = 7;
            this.comboBoxUserDefined3.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxUserDefinedPost2
            // 
            this.textBoxUserDefinedPost2.Location = new System.Drawing.Point(255, 37);
            this.textBoxUserDefinedPost2.Name = "textBoxUserDefinedPost2";
            this.textBoxUserDefinedPost2.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPost2.TabIndex = 5;
            this.textBoxUserDefinedPost2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxUserDefinedPre2
            // 
            this.textBoxUserDefinedPre2.Location = new System.Drawing.Point(6, 37);
            this.textBoxUserDefinedPre2.Name = "textBoxUserDefinedPre2";
            this.textBoxUserDefinedPre2.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPre2.TabIndex = 3;
            this.textBoxUserDefinedPre2.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxUserDefined2
            // 
            this.comboBoxUserDefined2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserDefined2.FormattingEnabled = true;
            this.comboBoxUserDefined2.Location = new System.Drawing.Point(49, 37);
            this.comboBoxUserDefined2.Name = "comboBoxUserDefined2";
            this.comboBoxUserDefined2.Size = new System.Drawing.Size(200, 21);
            this.comboBoxUserDefined2.TabIndex = 4;
            this.comboBoxUserDefined2.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // textBoxUserDefinedPost1
            // 
            this.textBoxUserDefinedPost1.Location = new System.Drawing.Point(255, 10);
            this.textBoxUserDefinedPost1.Name = "textBoxUserDefinedPost1";
            this.textBoxUserDefinedPost1.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPost1.TabIndex = 2;
            this.textBoxUserDefinedPost1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxUserDefinedPre1
            // 
            this.textBoxUserDefinedPre1.Location = new System.Drawing.Point(6, 10);
            this.textBoxUserDefinedPre1.Name = "textBoxUserDefinedPre1";
            this.textBoxUserDefinedPre1.Size = new System.Drawing.Size(37, 20);
            this.textBoxUserDefinedPre1.TabIndex = 0;
            this.textBoxUserDefinedPre1.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // comboBoxUserDefined1
            // 
            this.comboBoxUserDefined1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserDefined1.FormattingEnabled = true;
            this.comboBoxUserDefined1.Location = new System.Drawing.Point(49, 10);
            this.comboBoxUserDefined1.Name = "comboBoxUserDefined1";
            this.comboBoxUserDefined1.Size = new System.Drawing.Size(200, 21);
            this.comboBoxUserDefined1.TabIndex = 1;
            this.comboBoxUserDefined1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(198, 167);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(111, 23);
            this.buttonReset.TabIndex = 6;
            this.buttonReset.Text = "~ButtonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // textBoxExample
            // 
            this.textBoxExample.Location = new System.Drawing.Point(91, 169);
            this.textBoxExample.Name = "textBoxExample";
            this.textBoxExample.ReadOnly = true;
            this.textBoxExample.Size = new System.Drawing.Size(101, 20);
            this.textBoxExample.TabIndex = 0;
            // 
            // checkBoxFluidicFrameDesignation
            // 
            this.checkBoxFluidicFrameDesignation.AutoSize = true;
            this.checkBoxFluidicFrameDesignation.Location = new System.Drawing.Point(6, 118);
            this.checkBoxFluidicFrameDesignation.Name = "checkBoxFluidicFrameDesignation";
            this.checkBoxFluidicFrameDesignation.Size = new System.Drawing.Size(234, 17);
            this.checkBoxFluidicFrameDesignation.TabIndex = 12;
            this.checkBoxFluidicFrameDesignation.Text = "~OptionViewFrameDesignationAutomatically";
            this.checkBoxFluidicFrameDesignation.UseVisualStyleBackColor = true;
            // 
            // checkBoxElectricFrameDesignation
            // 
            this.checkBoxElectricFrameDesignation.AutoSize = true;
            this.checkBoxElectricFrameDesignation.Location = new System.Drawing.Point(6, 118);
            this.checkBoxElectricFrameDesignation.Name = "checkBoxElectricFrameDesignation";
            this.checkBoxElectricFrameDesignation.Size = new System.Drawing.Size(234, 17);
            this.checkBoxElectricFrameDesignation.TabIndex = 24;
            this.checkBoxElectricFrameDesignation.Text = "~OptionViewFrameDesignationAutomatically";
            this.checkBoxElectricFrameDesignation.UseVisualStyleBackColor = true;
            // 
            // checkBoxUserDefinedFrameDesignation
            // 
            this.checkBoxUserDefinedFrameDesignation.AutoSize = true;
            this.checkBoxUserDefinedFrameDesignation.Location = new System.Drawing.Point(6, 118);
            this.checkBoxUserDefinedFrameDesignation.Name = "checkBoxUserDefinedFrameDesignation";
            this.checkBoxUserDefinedFrameDesignation.Size = new System.Drawing.Size(234, 17);
            this.checkBoxUserDefinedFrameDesignation.TabIndex = 12;
            this.checkBoxUserDefinedFrameDesignation.Text = "~OptionViewFrameDesignationAutomatically";
            this.checkBoxUserDefinedFrameDesignation.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "~LabelExample";
            // 
            // checkBoxFreeInputFrameDesignation
            // 
            this.checkBoxFreeInputFrameDesignation.AutoSize = true;
            this.checkBoxFreeInputFrameDesignation.Location = new System.Drawing.Point(8, 195);
            this.checkBoxFreeInputFrameDesignation.Name = "checkBoxFreeInputFrameDesignation";
            this.checkBoxFreeInputFrameDesignation.Size = new System.Drawing.Size(271, 17);
            this.checkBoxFreeInputFrameDesignation.TabIndex = 13;
            this.checkBoxFreeInputFrameDesignation.Text = "~OptionFrameDesignationForFreeInputAutomatically";
            this.checkBoxFreeInputFrameDesignation.UseVisualStyleBackColor = true;
            // 
            // DesignationFormatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxFreeInputFrameDesignation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxExample);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonReset);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DesignationFormatControl";
            this.Size = new System.Drawing.Size(311, 214);
            this.tabControl.ResumeLayout(false);
            this.tabPageFluidics.ResumeLayout(false);
            this.tabPageFluidics.PerformLayout();
            this.tabPageElectric.ResumeLayout(false);
            this.tabPageElectric.PerformLayout();
            this.tabPageUserDefined.ResumeLayout(false);
            this.tabPageUserDefined.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageFluidics;
        private System.Windows.Forms.TabPage tabPageElectric;
        private System.Windows.Forms.TextBox textBoxElectricPost4;
        private System.Windows.Forms.TextBox textBoxElectricPre4;
        private System.Windows.Forms.ComboBox comboBoxElectric4;
        private System.Windows.Forms.TextBox textBoxElectricPost3;
        private System.Windows.Forms.TextBox textBoxElectricPre3;
        private System.Windows.Forms.ComboBox comboBoxElectric3;
        private System.Windows.Forms.TextBox textBoxElectricPost2;
        private System.Windows.Forms.TextBox textBoxElectricPre2;
        private System.Windows.Forms.ComboBox comboBoxElectric2;
        private System.Windows.Forms.TextBox textBoxElectricPost1;
        private System.Windows.Forms.TextBox textBoxElectricPre1;
        private System.Windows.Forms.ComboBox comboBoxElectric1;
        private System.Windows.Forms.TabPage tabPageUserDefined;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.TextBox textBoxExample;
        private System.Windows.Forms.TextBox textBoxFluidicPost4;
        private System.Windows.Forms.TextBox textBoxFluidicPre4;
        private System.Windows.Forms.ComboBox comboBoxFluidic4;
        private System.Windows.Forms.TextBox textBoxFluidicPost3;
        private System.Windows.Forms.TextBox textBoxFluidicPre3;
        private System.Windows.Forms.ComboBox comboBoxFluidic3;
        private System.Windows.Forms.TextBox textBoxFluidicPost2;
        private System.Windows.Forms.TextBox textBoxFluidicPre2;
        private System.Windows.Forms.ComboBox comboBoxFluidic2;
        private System.Windows.Forms.TextBox textBoxFluidicPost1;
        private System.Windows.Forms.TextBox textBoxFluidicPre1;
        private System.Windows.Forms.ComboBox comboBoxFluidic1;
        private System.Windows.Forms.TextBox textBoxUserDefinedPost4;
        private System.Windows.Forms.TextBox textBoxUserDefinedPre4;
        private System.Windows.Forms.ComboBox comboBoxUserDefined4;
        private System.Windows.Forms.TextBox textBoxUserDefinedPost3;
        private System.Windows.Forms.TextBox textBoxUserDefinedPre3;
        private System.Windows.Forms.ComboBox comboBoxUserDefined3;
        private System.Windows.Forms.TextBox textBoxUserDefinedPost2;
        private System.Windows.Forms.TextBox textBoxUserDefinedPre2;
        private System.Windows.Forms.ComboBox comboBoxUserDefined2;
        private System.Windows.Forms.TextBox textBoxUserDefinedPost1;
        private System.Windows.Forms.TextBox textBoxUserDefinedPre1;
        private System.Windows.Forms.ComboBox comboBoxUserDefined1;
        private System.Windows.Forms.CheckBox checkBoxFluidicFrameDesignation;
        private System.Windows.Forms.CheckBox checkBoxElectricFrameDesignation;
        private System.Windows.Forms.CheckBox checkBoxUserDefinedFrameDesignation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxFreeInputFrameDesignation;
    }
}
