/*
 * Borderless, topmost, full-screen form that centres its content control in the largest 4:3 box
 * and closes on Escape; a zero-size button holds focus, reclaimed every second by the timer, to
 * receive key presses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan {

	public partial class FluidCutaway : Form {
		public FluidCutaway() {
			InitializeComponent();
		}

		private void FluidCutaway_Load(object sender, EventArgs e) {
			try {
				foreach (Control control in Controls) {
					if (control != cutawayBtn) {
						// Fill the screen and keep a 4:3 aspect ratio
						int size = Width;
						int height = Height;
						// At 1920x1080, 1440 exceeds 1080, so the box becomes 1440x1080 at (240,
						// 0).
						if (size * 3 / 4 > height) {
							size = height * 4 / 3;
						} else {
							height = size * 3 / 4;
						}
						control.Size = new System.Drawing.Size(size, height);
						control.Location = new System.Drawing.Point((Width - size) / 2, (Height - height) / 2);
					}
				}
			} catch {
			}
			cutawayBtn.Size = new System.Drawing.Size(0, 0);
			cutawayBtn.Focus();
		}

		private void cutawayBtn_Click(object sender, EventArgs e) {
		}

		private void cutawayBtn_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == (char)27)	// Escape key
				Close();
		}

		private void timer1_Tick(object sender, EventArgs e) {
			cutawayBtn.Focus();
		}

		private void FluidCutaway_FormClosing(object sender, FormClosingEventArgs e) {
			try {
				// Removes only the first non-button control, breaking out before the changed
				// collection is enumerated again.
				foreach (Control control in Controls) {
					if (control != cutawayBtn) {
						Controls.Remove(control);
						break;
					}
				}
			} catch {
			}
		}

	}

}
