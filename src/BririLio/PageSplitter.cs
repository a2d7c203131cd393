/*
 * Shows a row of stop positions as an axis inside a panel, with "+" and "-" toolbar buttons that
 * add or remove a stop. The constructor creates a Paginator, which the panel draws and keeps sized
 * to itself. Setting stops, texts, zoom or offset rebuilds the shapes and repaints. The stop,
 * text, zoom and offset setters do this only when the new value differs. After either button
 * rescales the stops to keep the old last position, the change is reported through
 * StopChangedCallback.
 */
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

		/// <summary>
		/// Smallest gap ScaleStops allows between two neighbouring stops.
		/// </summary>
		private const double MinStopDistance = 4;
		public delegate void StopsChangedCallbackDelegate(object sender, double[] stops);
		public StopsChangedCallbackDelegate StopChangedCallback;
		private bool buttonsVisible = true;
		/// <summary>
		/// The constructor copies this value, and CanResize's, to the axis; the axis gets them only
		/// at that point.
		/// </summary>
		public bool CanMove  { get { return buttonsVisible;} set { buttonsVisible = value;} }
		private bool spinHorizontal = true;
		public bool CanResize  { get { return spinHorizontal;} set { spinHorizontal = value;} }

		// properties
		private double[] currentStops;  // stops
		public double[] Stops
		{ 
			get { return currentStops;} 
			// The comparison runs before the field is replaced, because StopsChanged compares
			// against the old array. The array reference is stored as given.
			set { 
				bool changed = StopsChanged (value);
				currentStops = value ;
				if (changed)
				{
					viewport.BuildShapes ();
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
					viewport.BuildShapes ();
					viewport.Invalidate ();
				}
			} 
		}
		private double zoom = 1D;  // zoom factor
		private bool horizontal = true;  // horizontal
		private string fontName = "Microsoft Sans Serif";  // font name
		public string FontName   { get { return fontName;   } set { fontName   = value; viewport.BuildShapes(); viewport.Invalidate();} }
		private double fontSize = 8.25;  // font size in pt
		public double FontSize    { get { return fontSize;    } set { fontSize    = value; viewport.BuildShapes(); viewport.Invalidate();} }
		private FontStyle fontStyle  = System.Drawing.FontStyle.Regular;  // font style
		public FontStyle FontStyle  { get { return fontStyle;   }  set { fontStyle   = value; viewport.BuildShapes(); viewport.Invalidate(); } }
		private Color textColor  = System.Drawing.Color.Black; // text color
		public Color TextColor   { get { return textColor;    } set { textColor    = value; viewport.BuildShapes(); viewport.Invalidate(); } }
		/// <summary>
		/// Reads a static flag on GraphicObject, so it reports a drag on any graphic object, not
		/// only in this control.
		/// </summary>
		public bool IsDragging    { get { return WellaZa.GraphicObject.DragInProgress;  } }
		public bool Horizontal { get { return horizontal;} set { horizontal = value;} }
		/// <summary>
		/// A difference below 1e-8 counts as no change, so it triggers no rebuild.
		/// </summary>
		public double Zoom   { get { return zoom;  } set { bool z = System.Math.Abs(zoom - value) > 1e-8; zoom = value; if (z) { viewport.BuildShapes (); viewport.Invalidate ();}   } }
		private double offset = 0;
		public double Offset { get { return offset;  } set { bool z = System.Math.Abs(offset - value) > 1e-8; offset = value; if (z) { viewport.BuildShapes(); viewport.Invalidate(); } } }
		
		private System.ComponentModel.IContainer components;
		public PaginatorPanel viewport;
		public System.Windows.Forms.ToolStrip toolStrip;
		public System.Windows.Forms.ToolStripButton plusButton;
		public System.Windows.Forms.ToolStripButton minusButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		public PageSplitter()
		{
			InitializeComponent();
			Paginator axis = new Paginator (this);
			axis.CanMove = CanMove;
			axis.CanResize = CanResize;
			viewport.AddObject (axis);
			viewport.Axis = axis;
		}

		protected override void OnLoad(EventArgs e)
		{
			// setup default font same as on parent
		    base.OnLoad (e);

			// Writes the fields directly rather than through the properties, so the shapes are
			// rebuilt once at the end instead of once per setting.
			if (viewport.Parent != null)
			{
				Font fnt = (System.Drawing.Font) viewport.Parent.Font.Clone();
				fontName   = fnt.Name;
				fontSize    = fnt.Size;
				fontStyle  = fnt.Style;
				textColor  = System.Drawing.SystemColors.ControlText;
			}
			viewport.BuildShapes ();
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
		/// Turns the stops into gaps, scaled so the last stop lands on total, then sums them back
		/// into positions. Gaps are computed from the end down so each stops[i-1] is still an
		/// original position when read. Example: {0,50,100,150}, total 100 gives r = 100/150, and
		/// each gap of 50 becomes 33.33. The result is {0,33.33,66.67,100}.
		/// </summary>
		private void ScaleStops (double[] stops, double total)
		{
			int n = stops.Length - 1;
			double r = (total - stops[0])/(stops[n] - stops[0]);
			for (int i = n; i > 0; i--)
			{
				stops[i] = r*(stops[i] - stops[i-1]);
				if (stops[i] < MinStopDistance) stops[i] = MinStopDistance;
			}
			// When total leaves no room for n minimum gaps after the first stop, the first stop is
			// pulled back, but never below 0.
			if (total < (stops[0] + n*MinStopDistance)) stops[0] = total - n*MinStopDistance;
			if (stops[0] < 0) stops[0] = 0;
			for (int i = 1; i <= n; i++) stops[i] += stops[i-1];
		}

		private void plusButton_Click(object sender, System.EventArgs e)
		{
			int n = currentStops.Length;
			// Two stops are needed to extrapolate a gap, and the count is capped.
			if (n < 2 || n > 100) return;
			double[] newStops = new double [n+1];
			double total = currentStops[n - 1];
			for (int i = 0; i < n; i++) newStops[i] = currentStops[i];
			// The new stop repeats the last gap, for example {0,50,100} becomes {0,50,100,150},
			// before rescaling to the old end.
			newStops[n] = 2*newStops[n-1] - newStops[n-2];
			ScaleStops (newStops, total);
			Stops = newStops;
			if (StopChangedCallback != null) StopChangedCallback (this, Stops);
		}

		private void minusButton_Click(object sender, System.EventArgs e)
		{
			int n = currentStops.Length;
			// At least two stops always remain.
			if (n < 3) return;
			double[] newStops = new double [n-1];
			double total = currentStops[n - 1];
			for (int i = 0; i < n - 1; i++) newStops[i] = currentStops[i];
			// The last stop is dropped and the rest are stretched back to the old end. For
			// example, {0,25,50} with total 100 gives r = 2 and {0,50,100}.
			ScaleStops (newStops, total);
			Stops = newStops;
			if (StopChangedCallback != null) StopChangedCallback (this, Stops);
		}
		
		#region Cursor reset
		/// <summary>
		/// These handlers restore the default cursor on the viewport whenever the mouse moves over
		/// the toolbar parts, which sit inside the viewport.
		/// </summary>
		private void toolStrip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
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

		/// <summary>
		/// Builds the panel, toolbar and buttons. The button panel is placed inside the viewport,
		/// not beside it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSplitter));
			this.viewport = new PaginatorPanel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.plusButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.minusButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.viewport.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewport
			// 
			this.viewport.Controls.Add(this.buttonPanel);
			this.viewport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewport.Location = new System.Drawing.Point(0, 0);
			this.viewport.Name = "viewport";
			this.viewport.Axis = null;
			this.viewport.Size = new System.Drawing.Size(656, 78);
			this.viewport.TabIndex = 0;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.toolStrip);
			this.buttonPanel.Location = new System.Drawing.Point(451, 0);
			this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(108, 78);
			this.buttonPanel.TabIndex = 1;
			this.buttonPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPanel_MouseMove);
			// 
			// toolStrip
			// 
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.plusButton,
            this.toolStripSeparator1,
            this.minusButton,
            this.toolStripSeparator3});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(108, 78);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseMove);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 78);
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
			this.buttonPanel.ResumeLayout(false);
			this.buttonPanel.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);

		}
		public void HandleKeyPress (System.Windows.Forms.KeyPressEventArgs e) { viewport.HandleKeyPress (e);}
		/// <summary>
		/// Aborts the viewport's current operation, redraws, then clears the shared drag flag.
		/// </summary>
		public void CancelDrag ()
		{
			viewport.Abort ();
			viewport.BuildShapes ();
			viewport.Invalidate ();
			WellaZa.GraphicObject.DragInProgress = false;
		}
	}

	public class PaginatorPanel : WellaZa.GraphicPanel
	{
		private Paginator axis;
		public Paginator Axis { get { return axis;} set { axis = value;} }

		/// <summary>
		/// The null check matters because setting Size during InitializeComponent resizes the panel
		/// before the constructor assigns Axis.
		/// </summary>
		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize (eventargs);
			if (axis != null)
			{
				axis.Width  = this.Width;
				axis.Height = this.Height;
				axis.BuildShapes ();
			}
		}
	}
}
