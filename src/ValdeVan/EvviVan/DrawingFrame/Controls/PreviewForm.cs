/*
 * A window that shows a bitmap preview of a drawing through its preview control. The bitmap, the
 * zoom factor and the zoom modifier key are passed straight through to that control. When the user
 * closes the window it is only hidden, so the same instance can be shown again. Restore brings the
 * window back when it is minimized.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	/// <summary>
	/// 図面のプレビューを表示するフォームです。
	/// </summary>
	public partial class PreviewForm : Form
	{
		/// <summary>
		/// プレビューに表示するビットマップを取得または設定します。
		/// </summary>
		public Bitmap PreviewBitmap
		{
			get
			{
				return this.previewControl.CircPreview;
			}
			set
			{
				this.previewControl.CircPreview = value;
			}
		}

		public double ZoomFactor
		{
			get
			{
				return previewControl.ZoomFactor;
			}
			set
			{
				previewControl.ZoomFactor = value;
			}
		}

		public Keys ZoomKey
		{
			get
			{
				return previewControl.ZoomKey;
			}
			set
			{
				previewControl.ZoomKey = value;
			}
		}

		/// <summary>
		/// PreviewFormオブジェクトを初期化します。
		/// </summary>
		public PreviewForm()
		{
			InitializeComponent();
			// The title is built from two translated resource keys joined with " - ". It replaces
			// the fixed text that the designer assigned.
			Text =
				GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle") +
				" - " + GalriVia.SharedResources.TransProg("~LabelPreview");
			// This must run after InitializeComponent, because the controls it translates must
			// exist first.
			GalriVia.SharedResources.TranslateControls(this);
		}

		/// <summary>
		/// フォームが閉じるイベントで呼出されます。
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクトが格納されます。</param>
		/// <param name="e">イベント引数が格納されます。</param>
		private void OutlineEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close by the user becomes a hide. Other close reasons, such as the
			// application exiting, still close the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.Visible = false;
				e.Cancel     = true;
			}
		}

		/// <summary>
		/// フォームが表示されるときのイベントで呼出されます。
		/// </summary>
		/// <param name="sender">イベント発生元オブジェクトが格納されます。</param>
		/// <param name="e">イベント引数が格納されます。</param>
		private void OutlineEditForm_Load(object sender, EventArgs e)
		{
			// 座標系の表示位置を初期化
			previewControl.FitToWindow();

			return;
		}

		/// <summary>
		/// 9 is the Win32 SW_RESTORE command, which returns a minimized window to its previous size
		/// and position.
		/// </summary>
		private const uint SW_RESTORE = 9;
		[DllImport("user32.dll")]
		private static extern int ShowWindow(IntPtr hWnd, uint Msg);

		/// <summary>
		/// 最小化されているウィンドウを元に戻します。
		/// </summary>
		public void Restore()
		{
			// A window that is normal or maximized is left as it is.
			if (WindowState == FormWindowState.Minimized)
			{
				ShowWindow(this.Handle, SW_RESTORE);
			}

			return;
		}
	}
}
