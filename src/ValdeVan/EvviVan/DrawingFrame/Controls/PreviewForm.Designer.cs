namespace ValdeVan.EvviVan.DrawingFrame.Controls {
	partial class PreviewForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private CircPreviewControl previewControl;

		/// <summary>
		/// アプリケーションで使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.previewControl         = new ValdeVan.EvviVan.DrawingFrame.Controls.CircPreviewControl();
			this.SuspendLayout();
			// 
			// previewControl
			// 
			this.previewControl.Anchor                   = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			                                         | System.Windows.Forms.AnchorStyles.Left)
			                                        | System.Windows.Forms.AnchorStyles.Right;
			this.previewControl.BackColor                = System.Drawing.SystemColors.ControlDark;
			this.previewControl.CircPreview                  = null;
			this.previewControl.PageSplitterHorizontalTabStops                  = new double[] {
			                                                     20.0,
			                                                     80.0,
			                                                     160.0};
			this.previewControl.PageSplitterHorizontalStopTexts                  = new string[] {
			                                                     "1",
			                                                     "2",
			                                                     "3",
			                                                     "4",
			                                                     "5"};
			this.previewControl.CircPreviewMargin                  = new
				System.Windows.Forms.Padding(0);
			this.previewControl.PageSplitterVerticalTabStops                  = new double[] {
			                                                     0.0,
			                                                     40.0,
			                                                     80.0};
			this.previewControl.PageSplitterVerticalStopTexts                  = new string[] {
			                                                     "A",
			                                                     "B",
			                                                     "C",
			                                                     "D",
			                                                     "E"};
			this.previewControl.HeightDimension                  =
				null;
			this.previewControl.Location                 = new System.Drawing.Point(0, 0);
			this.previewControl.Name                     = "previewControl";
			this.previewControl.ShowPageSplitters         = false;
			this.previewControl.Size                     = new System.Drawing.Size(577, 336);
			this.previewControl.TabIndex                 =
				0;
			this.previewControl.WidthDimension         = null;
			this.previewControl.ZoomFactor               = 1D;
			this.previewControl.ZoomKey                  = System.Windows.Forms.Keys.Control;
			// 
			// PreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize          = new System.Drawing.Size(578, 337);
			this.Controls.Add(this.previewControl);
			this.DoubleBuffered      = true;
			this.MinimumSize         =
				new System.Drawing.Size(300, 200);
			this.Name                = "PreviewForm";
			this.ShowIcon            = false;
			this.ShowInTaskbar       = false;
			this.Text = "DrawingFramePreviewWindow";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutlineEditForm_FormClosing);
			this.Load += new System.EventHandler(this.OutlineEditForm_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
