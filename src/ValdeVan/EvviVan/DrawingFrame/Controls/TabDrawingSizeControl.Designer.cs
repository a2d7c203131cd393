namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	partial class TabDrawingSizeControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.groupOrientation = new System.Windows.Forms.GroupBox();
			this.optionPageSizeLandscape = new System.Windows.Forms.RadioButton();
			this.optionPageSizePortrait = new System.Windows.Forms.RadioButton();
			this.groupDimensions = new System.Windows.Forms.GroupBox();
			this.unitPageSize = new System.Windows.Forms.ComboBox();
			this.textPageHeight = new System.Windows.Forms.TextBox();
			this.textPageWidth = new System.Windows.Forms.TextBox();
			this.labelPageHeight = new System.Windows.Forms.Label();
			this.labelPageWidth = new System.Windows.Forms.Label();
			this.listStandardSizes = new System.Windows.Forms.ComboBox();
			this.optionUserDefined = new System.Windows.Forms.RadioButton();
			this.optionStandardSize = new System.Windows.Forms.RadioButton();
			this.groupDescription = new System.Windows.Forms.GroupBox();
			this.textBoxDecription = new System.Windows.Forms.TextBox();
			this.groupOrientation.SuspendLayout();
			this.groupDimensions.SuspendLayout();
			this.groupDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupOrientation
			// 
			this.groupOrientation.AutoSize = true;
			this.groupOrientation.Controls.Add( this.optionPageSizeLandscape );
			this.groupOrientation.Controls.Add( this.optionPageSizePortrait );
			this.groupOrientation.Location = new System.Drawing.Point( 3, 223 );
			this.groupOrientation.Name = "groupOrientation";
			this.groupOrientation.Size = new System.Drawing.Size( 400, 106 );
			this.groupOrientation.TabIndex = 3;
			this.groupOrientation.TabStop = false;
			this.groupOrientation.Text = "~LabelPaperOrientation";
			// 
			// optionPageSizeLandscape
			// 
			this.optionPageSizeLandscape.AutoSize = true;
			this.optionPageSizeLandscape.Location = new System.Drawing.Point( 17, 63 );
			this.optionPageSizeLandscape.Name = "optionPageSizeLandscape";
			this.optionPageSizeLandscape.Size = new System.Drawing.Size( 195, 17 );
			this.optionPageSizeLandscape.TabIndex = 1;
			this.optionPageSizeLandscape.Text = "~OptionPaperOrientationLandscape";
			this.optionPageSizeLandscape.UseVisualStyleBackColor = true;
			// 
			// optionPageSizePortrait
			// 
			this.optionPageSizePortrait.AutoSize = true;
			this.optionPageSizePortrait.Checked = true;
			this.optionPageSizePortrait.Location = new System.Drawing.Point( 17, 28 );
			this.optionPageSizePortrait.Name = "optionPageSizePortrait";
			this.optionPageSizePortrait.Size = new System.Drawing.Size( 175, 17 );
			this.optionPageSizePortrait.TabIndex = 0;
			this.optionPageSizePortrait.TabStop = true;
			this.optionPageSizePortrait.Text = "~OptionPaperOrientationPortrait";
			this.optionPageSizePortrait.UseVisualStyleBackColor = true;
			// 
			// groupDimensions
			// 
			this.groupDimensions.AutoSize = true;
			this.groupDimensions.Controls.Add( this.unitPageSize );
			this.groupDimensions.Controls.Add( this.textPageHeight );
			this.groupDimensions.Controls.Add( this.textPageWidth );
			this.groupDimensions.Controls.Add( this.labelPageHeight );
			this.groupDimensions.Controls.Add( this.labelPageWidth );
			this.groupDimensions.Controls.Add( this.listStandardSizes );
			this.groupDimensions.Controls.Add( this.optionUserDefined );
			this.groupDimensions.Controls.Add( this.optionStandardSize );
			this.groupDimensions.Location = new System.Drawing.Point( 3, 76 );
			this.groupDimensions.Name = "groupDimensions";
			this.groupDimensions.Size = new System.Drawing.Size( 400, 141 );
			this.groupDimensions.TabIndex = 2;
			this.groupDimensions.TabStop = false;
			this.groupDimensions.Text = "~LabelPaperDimensions";
			// 
			// unitPageSize
			// 
			this.unitPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unitPageSize.FormattingEnabled = true;
			this.unitPageSize.Location = new System.Drawing.Point( 325, 83 );
			this.unitPageSize.Name = "unitPageSize";
			this.unitPageSize.Size = new System.Drawing.Size( 58, 21 );
			this.unitPageSize.TabIndex = 7;
			// 
			// textPageHeight
			// 
			this.textPageHeight.Location = new System.Drawing.Point( 267, 96 );
			this.textPageHeight.Name = "textPageHeight";
			this.textPageHeight.Size = new System.Drawing.Size( 50, 20 );
			this.textPageHeight.TabIndex = 6;
			this.textPageHeight.Text = "297";
			// 
			// textPageWidth
			// 
			this.textPageWidth.Location = new System.Drawing.Point( 267, 65 );
			this.textPageWidth.Name = "textPageWidth";
			this.textPageWidth.Size = new System.Drawing.Size( 50, 20 );
			this.textPageWidth.TabIndex = 5;
			this.textPageWidth.Text = "420";
			// 
			// labelPageHeight
			// 
			this.labelPageHeight.AutoSize = true;
			this.labelPageHeight.Location = new System.Drawing.Point( 177, 99 );
			this.labelPageHeight.Name = "labelPageHeight";
			this.labelPageHeight.Size = new System.Drawing.Size( 99, 13 );
			this.labelPageHeight.TabIndex = 4;
			this.labelPageHeight.Text = "~LabelPaperHeight";
			// 
			// labelPageWidth
			// 
			this.labelPageWidth.AutoSize = true;
			this.labelPageWidth.Location = new System.Drawing.Point( 177, 68 );
			this.labelPageWidth.Name = "labelPageWidth";
			this.labelPageWidth.Size = new System.Drawing.Size( 96, 13 );
			this.labelPageWidth.TabIndex = 3;
			this.labelPageWidth.Text = "~LabelPaperWidth";
			// 
			// listStandardSizes
			// 
			this.listStandardSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listStandardSizes.FormattingEnabled = true;
			this.listStandardSizes.Location = new System.Drawing.Point( 174, 26 );
			this.listStandardSizes.Name = "listStandardSizes";
			this.listStandardSizes.Size = new System.Drawing.Size( 209, 21 );
			this.listStandardSizes.TabIndex = 2;
			// 
			// optionUserDefined
			// 
			this.optionUserDefined.AutoSize = true;
			this.optionUserDefined.Location = new System.Drawing.Point( 17, 83 );
			this.optionUserDefined.Name = "optionUserDefined";
			this.optionUserDefined.Size = new System.Drawing.Size( 122, 17 );
			this.optionUserDefined.TabIndex = 1;
			this.optionUserDefined.Text = "~OptionUserDefined";
			this.optionUserDefined.UseVisualStyleBackColor = true;
			// 
			// optionStandardSize
			// 
			this.optionStandardSize.AutoSize = true;
			this.optionStandardSize.Checked = true;
			this.optionStandardSize.Location = new System.Drawing.Point( 17, 28 );
			this.optionStandardSize.Name = "optionStandardSize";
			this.optionStandardSize.Size = new System.Drawing.Size( 126, 17 );
			this.optionStandardSize.TabIndex = 0;
			this.optionStandardSize.TabStop = true;
			this.optionStandardSize.Text = "~OptionStandardSize";
			this.optionStandardSize.UseVisualStyleBackColor = true;
			// 
			// groupDescription
			// 
			this.groupDescription.AutoSize = true;
			this.groupDescription.Controls.Add( this.textBoxDecription );
			this.groupDescription.Location = new System.Drawing.Point( 3, 3 );
			this.groupDescription.Name = "groupDescription";
			this.groupDescription.Size = new System.Drawing.Size( 400, 67 );
			this.groupDescription.TabIndex = 4;
			this.groupDescription.TabStop = false;
			this.groupDescription.Text = "~LabelDescription";
			// 
			// textBoxDecription
			// 
			this.textBoxDecription.Location = new System.Drawing.Point( 17, 28 );
			this.textBoxDecription.Name = "textBoxDecription";
			this.textBoxDecription.Size = new System.Drawing.Size( 366, 20 );
			this.textBoxDecription.TabIndex = 0;
			// 
			// TabDrawingSizeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add( this.groupDescription );
			this.Controls.Add( this.groupOrientation );
			this.Controls.Add( this.groupDimensions );
			this.Name = "TabDrawingSizeControl";
			this.Size = new System.Drawing.Size( 406, 332 );
			this.Load += new System.EventHandler( this.TabDrawingSizeControl_Load );
			this.groupOrientation.ResumeLayout( false );
			this.groupOrientation.PerformLayout();
			this.groupDimensions.ResumeLayout( false );
			this.groupDimensions.PerformLayout();
			this.groupDescription.ResumeLayout( false );
			this.groupDescription.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox groupOrientation;
		private System.Windows.Forms.RadioButton optionPageSizeLandscape;
		private System.Windows.Forms.RadioButton optionPageSizePortrait;
		private System.Windows.Forms.GroupBox groupDimensions;
		private System.Windows.Forms.ComboBox unitPageSize;
		private System.Windows.Forms.TextBox textPageHeight;
		private System.Windows.Forms.TextBox textPageWidth;
		private System.Windows.Forms.Label labelPageHeight;
		private System.Windows.Forms.Label labelPageWidth;
		private System.Windows.Forms.ComboBox listStandardSizes;
		private System.Windows.Forms.RadioButton optionUserDefined;
		private System.Windows.Forms.RadioButton optionStandardSize;
		private System.Windows.Forms.GroupBox groupDescription;
		private System.Windows.Forms.TextBox textBoxDecription;
	}
}
