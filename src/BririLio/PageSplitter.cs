using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BririLio
{
	public class PageSplitter : System.Windows.Forms.UserControl
	{

		private const double MinStopDistance = 4;
		public delegate void StopsChangedCallbackDelegate(object sender, double[] stops);
		public StopsChangedCallbackDelegate StopChangedCallback;
		private bool buttonsVisible = true;
		public bool _f3996_  { get { return buttonsVisible;} set { buttonsVisible = value;} }
		private bool spinHorizontal = true;
		public bool _f3998_  { get { return spinHorizontal;} set { spinHorizontal = value;} }

		// properties
		private double[] currentStops;  // stops
		public double[] _f3999_
		{ 
			get { return currentStops;} 
			set { 
				// The comparison must run before the field is replaced, since it reads the old
				// array.
				bool changed = StopsChanged (value);
				currentStops = value ;
				if (changed)
				{
					viewport._f3979_ ();
					viewport.Invalidate ();
				}
			} 
		}
		private string[] aliasTexts;  // texts
		public string[] StopTexts
		{ 
			get { return aliasTexts;} 
			set {
				bool changed = TextsChanged (value);
				aliasTexts = value ;
				if (changed)
				{
					viewport._f3979_ ();
					viewport.Invalidate ();
				}
			} 
		}
		private double zoom = 1D;  // zoom factor
		private bool horizontal = true;  // horizontal
		private string fontName = "Microsoft Sans Serif";  // font name
		public string FontName   { get { return fontName;   } set { fontName   = value; viewport._f3979_(); viewport.Invalidate();} }
		private double fontSize = 8.25;  // font size in pt
		public double FontSize    { get { return fontSize;    } set { fontSize    = value; viewport._f3979_(); viewport.Invalidate();} }
		private FontStyle fontStyle  = System.Drawing.FontStyle.Regular;  // font style
		public FontStyle FontStyle  { get { return fontStyle;   }  set { fontStyle   = value; viewport._f3979_(); viewport.Invalidate(); } }
		private Color textColor  = System.Drawing.Color.Black; // text color
		public Color _f399d_   { get { return textColor;    } set { textColor    = value; viewport._f3979_(); viewport.Invalidate(); } }
		public bool _f399e_    { get { return WellaZa._c1f5_._f396d_;  } }
		public bool Horizontal { get { return horizontal;} set { horizontal = value;} }
		/// <summary>
		/// Differences below 1e-8 are ignored, so tiny rounding changes do not rebuild the view.
		/// </summary>
		public double Zoom   { get { return zoom;  } set { bool z = System.Math.Abs(zoom - value) > 1e-8; zoom = value; if (z) { viewport._f3979_ (); viewport.Invalidate ();}   } }
		private double offset = 0;
		public double Offset { get { return offset;  } set { bool z = System.Math.Abs(offset - value) > 1e-8; offset = value; if (z) { viewport._f3979_(); viewport.Invalidate(); } } }
		
		private System.ComponentModel.IContainer components;
		public _c1fe_ viewport;
		public System.Windows.Forms.ToolStrip _f39b4_;
		public System.Windows.Forms.ToolStripButton plusButton;
		public System.Windows.Forms.ToolStripButton minusButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public System.Windows.Forms.Panel _f39b5_;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.ToolStripSeparator _f39b6_;

		public PageSplitter()
		{
			InitializeComponent();
			_c1ff_ axis = new _c1ff_ (this);
			// These flags are copied once, so later changes to the properties do not reach the
			// axis.
			axis.CanMove = _f3996_;
			axis.CanResize = _f3998_;
			viewport._f398d_ (axis);
			viewport._f39b8_ = axis;
		}

		protected override void OnLoad(EventArgs e)
		{
			// setup default font same as on parent
		    base.OnLoad (e);

			if (viewport.Parent != null)
			{
				Font fnt = (System.Drawing.Font) viewport.Parent.Font.Clone();
				// Fields are set directly rather than through the properties, so one rebuild below
				// covers all of them.
				fontName   = fnt.Name;
				fontSize    = fnt.Size;
				fontStyle  = fnt.Style;
				textColor  = System.Drawing.SystemColors.ControlText;
			}
			viewport._f3979_ ();
		}

		private bool StopsChanged (double[] stops)
		{
			// check if stops were changed from outside 
			// and repaint if necessary
			if (stops == null || currentStops == null) return true;
			int n = stops.Length;
			if (n != currentStops.Length) return true;
			for (int i = 0; i < n; i++) if (System.Math.Abs(stops[i] - currentStops[i]) > 1e-8) return true;
			return false;
		}

		private bool TextsChanged (string[] texts)
		{
			// check if texts were changed from outside 
			// and repaint if necessary
			if (texts == null || aliasTexts == null) return true;
			int n = texts.Length;
			if (n != aliasTexts.Length) return true;
			for (int i = 0; i < n; i++) if (texts[i] != aliasTexts[i]) return true;
			return false;
		}

		/// <summary>
		/// Rescales stops so the last one lands on total while the first keeps its position, with
		/// every gap at least MinStopDistance. Example: {0,10,20,30} with total 20 gives r = 20/30
		/// and gaps of 6.667, so {0,6.667,13.333,20}. Clamping can leave the last stop above total.
		/// </summary>
		private void ScaleStops (double[] stops, double total)
		{
			int n = stops.Length - 1;
			double r = (total - stops[0])/(stops[n] - stops[0]);
			// Runs from the end because each gap needs stops[i-1] still absolute; afterwards
			// stops[1..n] hold gaps, not positions.
			for (int i = n; i > 0; i--)
			{
				stops[i] = r*(stops[i] - stops[i-1]);
				if (stops[i] < MinStopDistance) stops[i] = MinStopDistance;
			}
			// If the minimum gaps alone overrun total, the first stop moves back, but never below
			// zero.
			if (total < (stops[0] + n*MinStopDistance)) stops[0] = total - n*MinStopDistance;
			if (stops[0] < 0) stops[0] = 0;
			// Prefix sum turns the gaps back into absolute positions.
			for (int i = 1; i <= n; i++) stops[i] += stops[i-1];
		}

		private void plusButton_Click(object sender, System.EventArgs e)
		{
			int n = currentStops.Length;
			// At least two stops are needed to extrapolate from the last gap, and the count is
			// capped at 101.
			if (n < 2 || n > 100) return;
			double[] newStops = new double [n+1];
			double total = currentStops[n - 1];
			for (int i = 0; i < n; i++) newStops[i] = currentStops[i];
			// The new stop repeats the last gap before rescaling. Example: {0,10,20} gets 30
			// before being scaled back to 20.
			newStops[n] = 2*newStops[n-1] - newStops[n-2];
			ScaleStops (newStops, total);
			_f3999_ = newStops;
			if (StopChangedCallback != null) StopChangedCallback (this, _f3999_);
		}

		private void minusButton_Click(object sender, System.EventArgs e)
		{
			int n = currentStops.Length;
			// Keeps at least two stops. Dropping the last one and rescaling spreads the rest, so
			// {0,10,20,30} becomes {0,15,30}.
			if (n < 3) return;
			double[] newStops = new double [n-1];
			double total = currentStops[n - 1];
			for (int i = 0; i < n - 1; i++) newStops[i] = currentStops[i];
			ScaleStops (newStops, total);
			_f3999_ = newStops;
			if (StopChangedCallback != null) StopChangedCallback (this, _f3999_);
		}
		
		#region Cursor reset
		private void toolStrip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The toolbar sits inside the viewport, so the pointer over any of its parts gets the
			// default cursor back.
			if (viewport.Cursor != System.Windows.Forms.Cursors.Default) viewport.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void plusButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (viewport.Cursor != System.Windows.Forms.Cursors.Default) viewport.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void minusButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (viewport.Cursor != System.Windows.Forms.Cursors.Default) viewport.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void buttonPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (viewport.Cursor != System.Windows.Forms.Cursors.Default) viewport.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void toolStripSeparator3_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (viewport.Cursor != System.Windows.Forms.Cursors.Default) viewport.Cursor = System.Windows.Forms.Cursors.Default;
		}
		#endregion
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSplitter));
			this.viewport = new _c1fe_();
			this._f39b5_ = new System.Windows.Forms.Panel();
			this._f39b4_ = new System.Windows.Forms.ToolStrip();
			this._f39b6_ = new System.Windows.Forms.ToolStripSeparator();
			this.plusButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.minusButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.viewport.SuspendLayout();
			this._f39b5_.SuspendLayout();
			this._f39b4_.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewport
			// 
			this.viewport.Controls.Add(this._f39b5_);
			this.viewport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewport.Location = new System.Drawing.Point(0, 0);
			this.viewport.Name = "viewport";
			this.viewport._f39b8_ = null;
			this.viewport.Size = new System.Drawing.Size(656, 78);
			this.viewport.TabIndex = 0;
			// 
			// _f39b5_
			// 
			this._f39b5_.Controls.Add(this._f39b4_);
			this._f39b5_.Location = new System.Drawing.Point(451, 0);
			this._f39b5_.Margin = new System.Windows.Forms.Padding(0);
			this._f39b5_.Name = "_f39b5_";
			this._f39b5_.Size = new System.Drawing.Size(108, 78);
			this._f39b5_.TabIndex = 1;
			this._f39b5_.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPanel_MouseMove);
			// 
			// _f39b4_
			// 
			this._f39b4_.Dock = System.Windows.Forms.DockStyle.Fill;
			this._f39b4_.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._f39b4_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._f39b6_,
            this.plusButton,
            this.toolStripSeparator1,
            this.minusButton,
            this.toolStripSeparator3});
			this._f39b4_.Location = new System.Drawing.Point(0, 0);
			this._f39b4_.Name = "_f39b4_";
			this._f39b4_.Padding = new System.Windows.Forms.Padding(0);
			this._f39b4_.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this._f39b4_.Size = new System.Drawing.Size(108, 78);
			this._f39b4_.TabIndex = 0;
			this._f39b4_.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseMove);
			// 
			// _f39b6_
			// 
			this._f39b6_.Name = "_f39b6_";
			this._f39b6_.Size = new System.Drawing.Size(6, 78);
			// 
			// plusButton
			// 
			this.plusButton.AutoSize = false;
			this.plusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.plusButton.Image = ((System.Drawing.Image)(resources.GetObject("plusButton.Image")));
			this.plusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.plusButton.Margin = new System.Windows.Forms.Padding(0);
			this.plusButton.Name = "plusButton";
			this.plusButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.plusButton.Size = new System.Drawing.Size(23, 22);
			this.plusButton.Text = "+";
			this.plusButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.plusButton_MouseMove);
			this.plusButton.Click += new System.EventHandler(this.plusButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 78);
			// 
			// minusButton
			// 
			this.minusButton.AutoSize = false;
			this.minusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.minusButton.Image = ((System.Drawing.Image)(resources.GetObject("minusButton.Image")));
			this.minusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.minusButton.Margin = new System.Windows.Forms.Padding(0);
			this.minusButton.Name = "minusButton";
			this.minusButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.minusButton.Size = new System.Drawing.Size(23, 22);
			this.minusButton.Text = "-";
			this.minusButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.minusButton_MouseMove);
			this.minusButton.Click += new System.EventHandler(this.minusButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 78);
			this.toolStripSeparator3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripSeparator3_MouseMove);
			// 
			// PageSplitter
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.viewport);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PageSplitter";
			this.Size = new System.Drawing.Size(656, 78);
			this.viewport.ResumeLayout(false);
			this._f39b5_.ResumeLayout(false);
			this._f39b5_.PerformLayout();
			this._f39b4_.ResumeLayout(false);
			this._f39b4_.PerformLayout();
			this.ResumeLayout(false);

		}
		public void _f3994_ (System.Windows.Forms.KeyPressEventArgs e) { viewport._f3994_ (e);}
		public void _f399f_ ()
		{
			viewport._f3991_ ();
			viewport._f3979_ ();
			viewport.Invalidate ();
			WellaZa._c1f5_._f396d_ = false;
		}
	}

	public class _c1fe_ : WellaZa._c1fd_
	{
		private _c1ff_ axis;
		public _c1ff_ _f39b8_ { get { return axis;} set { axis = value;} }

		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize (eventargs);
			// The axis is null until the PageSplitter constructor assigns it, and resizing can
			// happen before that.
			if (axis != null)
			{
				axis.Width  = this.Width;
				axis.Height = this.Height;
				axis._f3979_ ();
			}
		}
	}
}
