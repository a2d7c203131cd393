/*
 * Character picker dialog that shows every character the given font can draw in a scrollable grid
 * and returns the one chosen. Load collects the characters once by asking GDI for glyph indices.
 * Each paint lays them out row by row, draws only visible cells and rebuilds char_pos, the map
 * from on-screen cell to character. Click and double-click turn the mouse position into the same
 * cell key to look up char_selected, so hit-testing depends on the last paint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GalriVia;
using System.Runtime.InteropServices;

namespace EvviVan {
	public partial class FluidCharMap : Form {

		[DllImport("gdi32.dll", EntryPoint = "GetGlyphIndicesW")]
		static extern uint GetGlyphIndices([In] IntPtr hdc,
			[In, MarshalAs(UnmanagedType.LPTStr)] String lpsz,
			int c,
			[Out] ushort[] pgi,
			uint fl);

		const uint GGI_MARK_NONEXISTING_GLYPHS = 1;

		[DllImport("gdi32.dll")]
		static extern IntPtr SelectObject([In] IntPtr hdc, IntPtr hgdiobj);

		int ch_width = 32;
		Dictionary<Point, char> char_pos = new Dictionary<Point, char>();
		Font font;
		List<char> char_list = new List<char>();
		int margin = 2;
		public string char_selected = "";
		System.Drawing.Graphics X = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1)); // fake graphics object just to access DC

		public FluidCharMap(Font f) {
			InitializeComponent();
			font = f;
			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.ReplaceHelpButton(this, button_help, button_help_Click);
		}
		private void FluidCharMap_Load(object sender, EventArgs e) {
			try {
				Text = GalriVia.SharedResources.TransProg("~ButtonLaunchCharacterMap").TrimEnd(".".ToCharArray());
				// The margin is scaled by the DPI factor; a margin of 2 at scale 1.5 rounds to 3,
				// and a 16 px font then gives ch_width 16 + 6 = 22.
				margin = (int)Math.Round(margin * SharedResources.dpi_scale);
				ch_width = font.Height + 2 * margin;
				// Add the char to the list
				using (Font temp_font = new Font(font, font.Style)) {
					IntPtr hdc = X.GetHdc();
					IntPtr hfont = temp_font.ToHfont();
					// The font must be selected into the DC so the glyph lookup below tests this
					// font rather than the DC's default one.
					SelectObject(hdc, hfont);
					try {
						char character = '\0';
						// Covers characters 1 to 0xFFFE, skipping control and whitespace
						// characters and any for which the font reports no glyph (0xFFFF).
						while (++character < 0xFFFF) {
							if (!char.IsControl(character) && !char.IsWhiteSpace(character)) {
								string str = new string(character, 1);
								ushort[] glyphs = new ushort[str.Length];
								GetGlyphIndices(hdc, str, str.Length, glyphs, GGI_MARK_NONEXISTING_GLYPHS);
								if (glyphs[0] != ushort.MaxValue)
									char_list.Add(character);
							}
							if (character == char.MaxValue)
								break;
						}
					} finally {
						X.ReleaseHdc(hdc);
					}
				}

			} catch {
			}
		}

		public void Update_v_scroll(System.Windows.Forms.MouseEventArgs e) {
			pan.Update_v_scroll(e);
		}
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e) {
			Update_v_scroll(e);
		}

		private void pan_Paint(object sender, PaintEventArgs e) {
			try {
				Rectangle rect = pan.ClientRectangle;
				int w = rect.Width;
				// Rows wrap once x exceeds w - ch_width; for w = 494 and ch_width = 22 that leaves
				// 22 columns, matching max_ch_per_row.
				int max_ch_per_row = w / ch_width;
				int x = 0;
				int y = 0;
                Point po = pan.AutoScrollPosition;
				int v_sc = po.Y;
				using (Font temp_font = new Font(font, font.Style)) {
					char_pos.Clear();
					foreach (char ch in char_list) {
						// Only cells within one cell of the clip area are drawn and recorded, so
						// char_pos holds just those cells after each paint.
						if (y + v_sc >= -ch_width)	// if we're still visible...
							if (y + v_sc <= e.ClipRectangle.Bottom + ch_width) {	// ...above the bottom bar

								// Draw the character
								e.Graphics.DrawString(ch.ToString(), temp_font, Brushes.Black, new Point(x + margin, y + margin + v_sc));

								// Highlight
								if (ch.ToString() == char_selected)
									e.Graphics.DrawRectangle(SharedResources.GetPen(Color.Black, 3), new Rectangle(x - 1, y - 1 + v_sc, ch_width + 2, ch_width + 2));

								// Save the position
								char_pos[new Point(x / ch_width, (y + v_sc - (v_sc % ch_width)) / ch_width)] = ch;
							}

						x += ch_width; //horizontal pos of the current char

						//vertical pos: update the height if the limit of one row is reached
						if (x > w - ch_width) {
							x = 0;
							y += ch_width;
							e.Graphics.DrawLine(Pens.DarkGray, e.ClipRectangle.Left, y + v_sc, max_ch_per_row * ch_width, y + v_sc);
						}
					}
					e.Graphics.DrawLine(Pens.DarkGray, e.ClipRectangle.Left, y + v_sc + ch_width, max_ch_per_row * ch_width, y + v_sc + ch_width);
					//last row of horizontal lines
				}

				//vertical lines
				for (int i = 0; i <= max_ch_per_row; i++)
					e.Graphics.DrawLine(Pens.DarkGray, i * ch_width, e.ClipRectangle.Top, i * ch_width, (y + v_sc + ch_width));

				// The scroll range follows the laid-out content height, so it is refreshed on
				// every paint, including after a resize changes the column count.
				pan.AutoScrollMinSize = new Size((w - ch_width), y + ch_width);

				ButtonOK.Enabled = !string.IsNullOrEmpty(char_selected);
			} catch {
			}
		}
		private void pan_DoubleClick(object sender, MouseEventArgs e) {
			try {
                Point po = pan.AutoScrollPosition;
				int v_sc = po.Y;
				// Uses the same cell key as pan_Click; a hit selects the character and closes with
				// OK, a miss does nothing.
				Point pt = new Point(e.Location.X / ch_width, (e.Location.Y - (v_sc % ch_width)) / ch_width);
				if (char_pos.ContainsKey(pt)) {
					char_selected = char_pos[pt].ToString();
                    DialogResult = DialogResult.OK;
                    Close();
				}
			} catch {
			}
		}

		private void buttonHelp_Click(object sender, EventArgs e) {
			SharedResources.OpenHelp(this, "dialog-comp-props-tab-text");
		}
		private void button_help_Click(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}

		private void pan_Click(object sender, MouseEventArgs e) {
			try {
                Point po = pan.AutoScrollPosition;
				int v_sc = po.Y;
				// v_sc is zero or negative and C# % keeps its sign; with v_sc = -45 and ch_width
				// 20, a click at Y 58 gives (58 + 5) / 20 = 3, the same row key Paint stores for a
				// character at y = 100.
				Point pt = new Point(e.Location.X / ch_width, (e.Location.Y - (v_sc % ch_width)) / ch_width);
				if (char_pos.ContainsKey(pt))
					char_selected = char_pos[pt].ToString();
				else
					char_selected = string.Empty;
				pan.Invalidate();
			} catch {
			}
		}

		private void FluidCharMap_Resize(object sender, EventArgs e) {
			pan.Invalidate();
		}
	}
}
