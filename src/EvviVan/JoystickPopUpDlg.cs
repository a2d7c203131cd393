/*
 * Shows a small tool window with a percent text box and a steering-wheel slider next to a point on
 * the screen, and closes itself as soon as it loses focus. The load handler places the window
 * around the stored caller point, converts the slider's percent range into radians, and shows the
 * parameter's current value in the text box. Slider events stay inactive until that setup has
 * finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	
	/// <summary>
	///   provides the popup form for the digital sliders used in joystick controls
	/// </summary>
	public class JoystickPopUpDlg : System.Windows.Forms.Form
	{

		// declarations
#region "Window Scope Declarations"
		// data
		private System.Windows.Forms.TextBox textValue;
		private SteeringWheelCtrl.AliasedSteeringWheel steeringWheel;
		private System.Windows.Forms.Label label1;
		
		// other
		public static System.Globalization.NumberFormatInfo UsNumberFormat = (new System.Globalization.CultureInfo("en-US", false)).NumberFormat;
		private System.ComponentModel.IContainer components;		

		
		/// <summary>
		/// Maps percent to radians so that 100 percent becomes PI/2. With the range below, the
		/// wheel spans -PI/2 to +PI/2, which is a half turn either way from zero.
		/// </summary>
		private double percent_to_rad = Math.PI / 200.0;
		private double min_value = -100;
		private double max_value = 100;
		
		// calling window
		private System.Drawing.Point caller_location;
		private ApplicationWindow caller;

		// other objects
		private FTCircuit circ;
		private GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramReal;
		private GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramInt;

#endregion
		
#region "Events"
		
		// handler for losing focus: close form
		private void JoystickPopUpDlg_Deactivate(object sender, System.EventArgs e)
		{
			// Clicking anywhere outside the popup deactivates it and so dismisses it.
			Close();
		}
		
		// load handler
		private void JoystickPopUpDlg_Load(object sender, System.EventArgs e)
		{
			//set form location depending on position of calling control
			//place form below calling control by default, position above if it will not fit
			try {
				// The 32-pixel gap keeps the popup clear of the calling control. For example, with
				// Y=600 and Height=180, 600+180+32=812; if the working area is 1040 high, the form
				// goes below at Y=632, otherwise above at 600-180-32=388.
				if (caller_location.Y + Height + 32 < Screen.GetWorkingArea(caller_location).Height) {
					//place below
					Location = new Point(caller_location.X - Size.Width / 2, caller_location.Y + 32);
				} else {
					//place above
					Location = new Point(caller_location.X - Size.Width / 2, caller_location.Y - Height - 32);
				}

				// init slider object
				steeringWheel.Minimum = min_value * percent_to_rad;
				// Any exception in this block is swallowed, so a failure here can leave the
				// location set but the range or text unchanged.
				steeringWheel.Maximum = max_value * percent_to_rad;
				
				// The value is rounded to two decimals for display, so 12.3456 shows as 12.35.
				textValue.Text = Math.Round(paramReal.GetValue(null), 2).ToString();
			} catch {
			}

			// activate slider events only after parameters are loaded
			steeringWheel.DrawTicks = true;
		}

		// handler for text changes in the value box
		private void textValue_TextChanged(object sender, System.EventArgs e)
		{
		}
		// handler for value changes of the steering wheel
		private void steeringWheel_ValueChanged(object sender, System.EventArgs e)
		{
		}
#endregion
		
		// default dispose function
		protected override void Dispose(bool disposing)
		{
			// Only disposes the designer container when called from Dispose(), not from the
			// finalizer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		// constructor
		public JoystickPopUpDlg()
		{
			InitializeComponent();
		}

		// default VF initializeComponent method
		private void InitializeComponent()
		{
			this.textValue = new System.Windows.Forms.TextBox();
			this.steeringWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textValue
			// 
			this.textValue.Location = new System.Drawing.Point(96, 12);
			this.textValue.Name = "textValue";
			this.textValue.Size = new System.Drawing.Size(80, 20);
			this.textValue.TabIndex = 0;
			this.textValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textValue.TextChanged += new System.EventHandler(this.textValue_TextChanged);
			// 
			// steeringWheel
			// 
			this.steeringWheel.DrawTicks = false;
			this.steeringWheel.Debug = false;
			this.steeringWheel.DrawValue = false;
			this.steeringWheel.DialColor = System.Drawing.Color.Black;
			this.steeringWheel.Location = new System.Drawing.Point(71, 61);
			this.steeringWheel.Maximum = 100;
			this.steeringWheel.Minimum = 0;
			this.steeringWheel.Name = "steeringWheel";
			this.steeringWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.hrz;
			this.steeringWheel.ZeroAngle = 0;
			this.steeringWheel.Size = new System.Drawing.Size(150, 75);
			this.steeringWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.circle;
			this.steeringWheel.TabIndex = 1;
			this.steeringWheel.Value = 0;
			this.steeringWheel.GripAngle = 0;
			this.steeringWheel.ValueChanged += new System.EventHandler(this.steeringWheel_ValueChanged);
			// 
			// label1
			// 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(182, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "%";
			// 
			// JoystickPopUpDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 154);			
            this.Controls.Add(this.label1);
			this.Controls.Add(this.textValue);
			this.Controls.Add(this.steeringWheel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
			this.Name = "JoystickPopUpDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "JoystickPopUpDlg";
			this.Deactivate += new System.EventHandler(this.JoystickPopUpDlg_Deactivate);
			this.Load += new System.EventHandler(this.JoystickPopUpDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
	
}
