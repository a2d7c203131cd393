/*
 * Custom DataGridView cells and plain data classes. The first combobox cell shows items as colour
 * swatches parsed from hexadecimal ARGB strings. The checkbox cell paints a greyed, centred glyph
 * while its Enabled flag is false. The second combobox cell shows items as sample lines for pen
 * widths and dash styles. In both combobox cells, a static handler with the DrawItem signature
 * draws rows in the open dropdown, and Paint draws the closed cell using the same item-string
 * rules, where a leading '~' means the text goes through SharedResources.TransProg. Each nested
 * column class sets CellTemplate so the column makes these cells. The protection classes nest
 * definition, groups, component entries and identifier/value/unit triples, and their Clone methods
 * rebuild the nested lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia
{
	///Combobox cell which shows the color given by a hexadecimal ARGB value.
	///Items starting with '~' are shown as translated text instead.

	public class _c154_ : DataGridViewComboBoxCell
	{
		/// <summary>
		/// The base Clone already yields an instance of this cell type, so the cast only narrows
		/// the return type; there is no extra state to copy.
		/// </summary>
		public override object Clone() { return (_c154_)base.Clone(); }

		/// <summary>
		/// Draws one dropdown row from its item string: a '~' item is drawn as text and any other
		/// non-empty item as a colour swatch.
		/// </summary>
		public static void _f2bf3_(object sender, DrawItemEventArgs e)
		{
            // Only the exact editing-control type is handled; any other sender, including a
            // subclass, returns without drawing.
            if (sender.GetType() != typeof(DataGridViewComboBoxEditingControl)) return;

			// Get the graphics object.
		    var g = e.Graphics;

			// Draw the background.
		    var backBounds = e.Bounds;
		    backBounds.Inflate(-1, -1);
		    System.Drawing.Brush backbrush = Brushes.White;
		    g.FillRectangle(backbrush, e.Bounds);

		    // A focused row gets a one-pixel outline inset by one pixel (backBounds), drawn over
		    // the white background.
		    if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
		    {
		        var blackPen = new Pen(Color.FromKnownColor(KnownColor.MenuHighlight));
		        g.DrawRectangle(blackPen, backBounds);
		        blackPen.Dispose();
		    }

		    string item;
		    // e.Index can be -1 or out of range while the list redraws; the catch turns that into
		    // an empty item, so only background and focus are drawn.
		    try
		    {
		        item = ((ComboBox)sender).Items[e.Index].ToString();
		    }
		    catch
		    {
		        item = "";
		    }
		    if (item.StartsWith("~"))
			{
                TextRenderer.DrawText(e.Graphics, SharedResources.TransProg(item), e.Font,
					new Point(e.Bounds.X + 2, e.Bounds.Y + e.Bounds.Height / 2 + 1),
					((ComboBox)sender).ForeColor, TextFormatFlags.VerticalCenter);
			}
			else if (item.Length > 0)
			{
				// HexNumber parses eight digits as a signed int, e.g. "FFFF0000" gives -65536,
				// which FromArgb reads as opaque red; a non-hex item throws out of this handler.
				Color col = Color.FromArgb(int.Parse(item, System.Globalization.NumberStyles.HexNumber));
				var br = new SolidBrush(col);
				e.Graphics.FillRectangle(br, e.Bounds.X + 4, e.Bounds.Y + 3, e.Bounds.Width - 7, e.Bounds.Height - 5);
				br.Dispose();
			}
		}

		/// <summary>
		/// Lets the base draw the combobox, then paints the swatch or translated text over its
		/// content.
		/// </summary>
		protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// Removing ErrorIcon stops the base from drawing an error glyph under the swatch.
			paintParts &= ~DataGridViewPaintParts.ErrorIcon;
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			// Cells 16 pixels wide or narrower keep only the base painting; any exception inside,
			// e.g. a null Value or an unparsable string, is swallowed the same way.
			if (cellBounds.Width > (int)(16))
				try
				{
                    // stufe_i is true when the content rectangle starts past half its own width;
                    // the swatch then begins 20 scaled pixels from the left edge instead of 4.
                    var stufe_i = ContentBounds.X > ContentBounds.Width / 2;

                    // The '~' test reads the cell's own Value, while the colour below is parsed
                    // from the value argument.
                    string item = this.Value.ToString();
                    if (item.StartsWith("~"))
					{
                        int h = cellBounds.Y + cellBounds.Height / 2;
                        TextRenderer.DrawText(graphics, SharedResources.TransProg(item), cellStyle.Font, new Point(cellBounds.X + ContentBounds.X + 2, h),
						cellStyle.ForeColor, TextFormatFlags.VerticalCenter);
					}
					else
					{
						Color col = Color.FromArgb(int.Parse(value.ToString(), System.Globalization.NumberStyles.HexNumber));
						var br = new SolidBrush(col);
                        var py = cellBounds.Y;
                        // At dpi_scale 1.5 and width 100, the swatch is 100 - 30 - 4 = 66 pixels
                        // wide, leaving room for the dropdown button.
                        if(stufe_i)
						    graphics.FillRectangle(br, cellBounds.X + (int)(20 * SharedResources.dpi_scale), py + 4, cellBounds.Width - (int)(20 * SharedResources.dpi_scale) - 4, cellBounds.Height - 8);
                        else
						    graphics.FillRectangle(br, cellBounds.X + 4, py + 4, cellBounds.Width - (int)(20 * SharedResources.dpi_scale) - 4, cellBounds.Height - 8);
						br.Dispose();
					}
				}
				catch
				{
				}
		}

		public class _c155_ : DataGridViewComboBoxColumn
		{
			public _c155_()
			{
				// Each cell in this column is cloned from this template.
				CellTemplate = new _c154_();
			}
		}
	}

	///Checkbox column which incorporates a grayed checkbox to allow switching on/off checkboxes optionally.

	public class _c156_ : DataGridViewCheckBoxCell
	{
		/// <summary>
		/// The cloned cell is built by the constructor, which resets enabled to false, so the flag
		/// is copied by hand.
		/// </summary>
		public override object Clone()
		{
			var ch = (_c156_)base.Clone();
			ch.Enabled = Enabled;
			return ch;
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		bool enabled;

		/// <summary>
		/// Shared style that every cell of this type receives in its constructor; changing it
		/// changes all such cells.
		/// </summary>
		public static System.Windows.Forms.DataGridViewCellStyle _f2bfa_ = new System.Windows.Forms.DataGridViewCellStyle();

		public static System.Windows.Forms.DataGridViewCellStyle _f2bfb_ = new System.Windows.Forms.DataGridViewCellStyle();

        public class _c157_ : DataGridViewCheckBoxColumn
        { 
            public _c157_()
            {
                CellTemplate = new _c156_();
            }
        }

		/// <summary>
		/// New cells start disabled and take the shared style, whose colours keep selection looking
		/// like the unselected light background.
		/// </summary>
		public _c156_()
		{
            enabled = false;
			this.Style = _f2bfa_;

            _f2bfa_.BackColor = SystemColors.ControlLight;
            _f2bfa_.SelectionForeColor = SystemColors.WindowText;
            _f2bfa_.SelectionBackColor = SystemColors.ControlLight;
            _f2bfa_.SelectionForeColor = SystemColors.WindowText;
		}

		protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
            // A disabled cell is painted entirely here and base.Paint is skipped, so the cell
            // shows no normal, clickable checkbox.
            if (!enabled)
            {
			    if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			    {
				    var backColorBrush = new SolidBrush(cellStyle.BackColor);
				    graphics.FillRectangle(backColorBrush, cellBounds);
				    backColorBrush.Dispose();
			    }
			    if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border) PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			    // A null or false value draws the unchecked-disabled glyph; a non-bool value would
			    // throw on the cast.
			    var buttonState = (value != null) && ((bool)value) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;
			    var glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, buttonState);
			    var pos = new Point(cellBounds.X, cellBounds.Y);
			    // Centres the glyph, e.g. cell width 40 and glyph width 13 gives X offset 13.
			    pos.X += (cellBounds.Width - glyphSize.Width) / 2;
			    pos.Y += (cellBounds.Height - glyphSize.Height) / 2;
			    // The glyph is left out when it would not fit with two pixels on each side, e.g.
			    // glyph 13 in a 16-pixel cell since 17 >= 16.
			    if (glyphSize.Width + 4 >= cellBounds.Width)
			    {
				    return;
			    }
			    CheckBoxRenderer.DrawCheckBox(graphics, pos, buttonState);
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
		}
	}

	///Combobox column which incorporates a cell container showing a specified pen size and form (dash, dotted ..)

	public class _c158_ : DataGridViewComboBoxCell
	{
		public override object Clone()
		{
			return (_c158_)base.Clone();
        }

        /// <summary>
        /// Converts a design-size pixel count to device pixels, truncating, e.g. scale(28, 1.5) =
        /// 42.
        /// </summary>
        private static int scale(double x, double dpi_scale)
        {
            return (int)(x * dpi_scale);
        }

		/// <summary>
		/// Draws one dropdown row as a black sample line; "Width" items also get a numeric label,
		/// and "STY_" items set the dash pattern.
		/// </summary>
		public static void _f2bf3_(object sender, DrawItemEventArgs e)
		{
			if (sender.GetType() != typeof(DataGridViewComboBoxEditingControl)) return;

            // Get the graphics object.
		    var g = e.Graphics;
            // Scaling never goes below 1, so screens under 96 DPI use unscaled offsets; at 144 DPI
            // it is 1.5.
            var dpi_scale = Math.Max(1, e.Graphics.DpiX / 96.0f);

			// Draw the background.
		    var backBounds = e.Bounds;
		    backBounds.Inflate(-1, -1);
		    System.Drawing.Brush backbrush = Brushes.White;
		    g.FillRectangle(backbrush, e.Bounds);

		    if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
		    {
		        var blackPen = new Pen(Color.FromKnownColor(KnownColor.MenuHighlight));
		        g.DrawRectangle(blackPen, backBounds);
		        blackPen.Dispose();
		    }

		    string item;
		    try
		    {
		        item = ((ComboBox)sender).Items[e.Index].ToString();
		    }
		    catch
		    {
		        // An empty item falls to the line branch below and is drawn as a plain one-pixel
		        // solid line.
		        item = "";
		    }
		    if (item.StartsWith("~"))
			{
                TextRenderer.DrawText(e.Graphics, SharedResources.TransProg(item), e.Font,
					new Point(e.Bounds.X + 2, e.Bounds.Y + ((ComboBox)sender).Height / 2 - scale(2, dpi_scale)),
					((ComboBox)sender).ForeColor, TextFormatFlags.VerticalCenter);
			}
			else
			{
				// The number after "Width" is doubled into the pen width, e.g. "Width3" gives 6;
				// other items and values under 0.5 use width 1.
				var lh = item.StartsWith("Width") ? float.Parse(item.Substring(5)) * 2 : 0;
				if (lh < 1) lh = 1;
				var mypen = lh == 1 ? new Pen(Color.Black) : new Pen(Color.Black, lh);
				if (item == "STY_DASH") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				if (item == "STY_DOT") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				if (item == "STY_DASHDOT") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
				// The line's vertical middle is taken from the combobox's own height, not the row
				// height, one pixel above the row top.
				var py = e.Bounds.Top - 1;
				if (item.StartsWith("Width"))
				{
					e.Graphics.DrawLine(mypen, e.Bounds.X + scale(28, dpi_scale), py + ((ComboBox)sender).Height / 2, ((ComboBox)sender).Width - scale(4, dpi_scale), py + ((ComboBox)sender).Height / 2);
					// The label is the parsed number divided by 6 and rounded to two places, e.g.
					// "Width3" shows 0.5.
					var w = Math.Round(float.Parse(item.Substring(5)) / 6, 2);
					System.Drawing.StringFormat a = new StringFormat();
					a.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(w.ToString(), e.Font, new SolidBrush(Color.Black), e.Bounds.X + scale(2, dpi_scale), py + ((ComboBox)sender).Height / 2, a);
				}
				else
					e.Graphics.DrawLine(mypen, e.Bounds.X + scale(4, dpi_scale), py + ((ComboBox)sender).Height / 2, ((ComboBox)sender).Width - scale(4, dpi_scale), py + ((ComboBox)sender).Height / 2);
				mypen.Dispose();
			}
		}

		protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, System.Windows.Forms.DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
            // Uses the same DPI rule as the dropdown handler, so the closed cell and the list
            // scale alike.
            var dpi_scale = Math.Max(1, graphics.DpiX / 96.0f);

			paintParts &= ~DataGridViewPaintParts.ErrorIcon;
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			if (cellBounds.Width > (int)(16))
				try
				{
                    var stufe_i = ContentBounds.X > ContentBounds.Width / 2;

                    string item = this.Value.ToString();
                    if (item.StartsWith("~"))
					{
                        int h = cellBounds.Y + cellBounds.Height / 2;
                        TextRenderer.DrawText(graphics, SharedResources.TransProg(item), cellStyle.Font, new Point(cellBounds.X + ContentBounds.X + 2, h),
						cellStyle.ForeColor, TextFormatFlags.VerticalCenter);
					}
					else
					{
					    // Same width and dash rules as the dropdown, so the closed cell matches
					    // the chosen row.
					    var lh = item.StartsWith("Width") ? float.Parse(item.Substring(5)) * 2 : 0;
					    if (lh < 1) lh = 1;
					    var mypen = lh == 1 ? new Pen(Color.Black) : new Pen(Color.Black, lh);
					    if (item == "STY_DASH") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					    if (item == "STY_DOT") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					    if (item == "STY_DASHDOT") mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                        // The line runs from 4 scaled pixels inside the left edge to 24 scaled
                        // pixels short of the right edge, across the vertical middle.
                        var py_1 = cellBounds.X + scale(4, dpi_scale);
                        var py_2 = cellBounds.Y + cellBounds.Height / 2;
                        var py_3 = cellBounds.X + cellBounds.Width - scale(24, dpi_scale);
                        var py_4 = cellBounds.Y + cellBounds.Height / 2;

                        // When stufe_i is true, both ends shift right by 20 scaled pixels, keeping
                        // the same length.
                        if(stufe_i)
                        {
                            py_1 += scale(20, dpi_scale);
                            py_3 += scale(20, dpi_scale);
                        }

						if (item.StartsWith("Width"))
						{
							// For width items the line starts 24 scaled pixels further right to
							// leave room for the numeric label at py_1.
							graphics.DrawLine(mypen, py_1 + scale(24, dpi_scale), py_2, py_3, py_4);
							var w = Math.Round(float.Parse(item.Substring(5)) / 6, 2);
							System.Drawing.StringFormat a = new StringFormat();
							a.LineAlignment = StringAlignment.Center;
							graphics.DrawString(w.ToString(), cellStyle.Font, new SolidBrush(Color.Black), py_1, py_2, a);
						}
						else
							graphics.DrawLine(mypen, py_1, py_2, py_3, py_4);
						mypen.Dispose();
					}
				}
				catch
				{
				}
		}

		public class _c159_ : DataGridViewComboBoxColumn
		{
            public _c159_()
			{
				// Each cell in this column is cloned from this template.
				CellTemplate = new _c158_();
			}
		}
	}

	///Classes for protection definitions
	
	public class _c15a_
	{
		/// <summary>
		/// Holds a set of groups plus password and read-only flags.
		/// </summary>
		public class _c15b_ // protection definition
		{
			public bool _f2c0d_ = true;
			public List<_c15c_> _f2c0e_ = new List<_c15c_>();
			public string Password;
			public bool ReadOnly;
			public string _f17d9_ = "";

			/// <summary>
			/// MemberwiseClone copies the scalar fields; the group list is then rebuilt from group
			/// clones so list edits on the copy leave the source untouched.
			/// </summary>
			public _c15b_ Clone()
			{
				var pd = (_c15b_)MemberwiseClone();
				pd._f2c0e_ = new List<_c15c_>(_f2c0e_.Count);
				foreach (var p in _f2c0e_) pd._f2c0e_.Add(p.Clone());
				return pd;
			}

			/// <summary>
			/// Linear search by exact, case-sensitive title; the first match wins and null is
			/// returned when none matches or the walk throws.
			/// </summary>
			public _c15c_ _f2c0f_(string title) // returns the group with specific title
			{
				try
				{
					foreach (var g in _f2c0e_) if (g.Title == title) return g;
				}
				catch
				{
				}
				return null;
			}

			public class _c15c_ // group
			{
				public string Title = "";
				public string _f2bfe_ = "";
				public string Comment = "";
				public bool Visible = true;
				public bool _f2bff_ = true;
				public RepairMode _f2c00_ = RepairMode._e195_;
				public Color _f2c01_ = Color.Yellow;
				public Color _f2c02_ = Color.LightGreen;
				public Dictionary<long, int> repaired_comp_IDs = new Dictionary<long, int>();
				public bool Unlocked;
				public const int DefaultHoldTime = 5;
				public int _f2c05_ = -1; // timeout until automatically revoked (-1: no automatically revoking at all)
				public int _f2c06_ = 5; // how many seconds help for protected group (0=forever)

				/// <summary>
				/// Converts the revoke seconds into an absolute tick count: negative gives -1, zero
				/// gives 0, and e.g. 30 gives the ticks of now plus 30 seconds.
				/// </summary>
				public long RevokeTimestamp // return the timeout timestamp
				{
					get
					{
						if (_f2c05_ < 0) return -1;
						if (_f2c05_ > 0) return DateTime.Now.Add(new TimeSpan(0, 0, _f2c05_)).Ticks;
						return 0;
					}
				}

				/// <summary>
				/// Same rule for the hold seconds, whose default is 5; 0 yields 0, matching the
				/// field's "forever" note.
				/// </summary>
				public long HoldTimestamp // return the hold timestamp
				{
					get
					{
						if (_f2c06_ < 0) return -1;
						if (_f2c06_ > 0) return DateTime.Now.Add(new TimeSpan(0, 0, _f2c06_)).Ticks;
						return 0;
					}
				}

				public _c15c_ Clone()
				{
					var grp = (_c15c_)MemberwiseClone();
					// The entry list is replaced with per-entry clones; other reference fields
					// stay shared with the source through MemberwiseClone.
					grp._f2c0c_ = new List<_c15d_>(_f2c0c_.Count);
					foreach (var c in _f2c0c_) grp._f2c0c_.Add(c.Clone());
					return grp;
				}

				public override string ToString()
				{
					// Display text for lists is the title passed through
					// SharedResources.TransProg.
					return SharedResources.TransProg(Title);
				}

				public List<_c15d_> _f2c0c_ = new List<_c15d_>();

				public _c15c_(string title = "")
				{
					Title = title;
				}

				public class _c15d_
				{
					public long ID;
					public string _f2c09_;
					public string Designation;
					public string Description;
					public string PartNumber;
					public int _f2c0a_;
					public Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> _f3907_;
					public List<_c15e_> _f2c0b_;

					/// <summary>
					/// Rebuilds the parameter dictionary from cloned parameters when present; a
					/// null dictionary stays null.
					/// </summary>
					public _c15d_ Clone()
					{
						var rc = (_c15d_)MemberwiseClone();
						if (_f3907_ != null)
						{
							rc._f3907_ = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>(_f3907_.Count);
							// Keys in the copy come from each parameter's name, not from the
							// source keys, so two parameters with the same name make Add throw.
							foreach (var att in _f3907_.Values) rc._f3907_.Add(att.name, att.Clone());
						}
						return rc;
					}

					public class _c15e_
					{
						public string ident;
						public string value;
						public string unit;

						/// <summary>
						/// Stores the three strings as given, without checks.
						/// </summary>
						public _c15e_(string i, string v, string u)
						{
							ident = i;
							value = v;
							unit = u;
						}
					}
				}

				public enum RepairMode
				{
					_e194_,
					_e196_,
					_e195_
				}

			}
		}
	}

}
