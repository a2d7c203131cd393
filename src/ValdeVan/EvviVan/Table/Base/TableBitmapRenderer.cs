/*
 * Renders a Table2D into a System.Drawing bitmap as a table visitor. Visit(Table2D) calls
 * InitializeBitmap, which fixes the cell range to draw, computes the virtual size through
 * InitializeSize and allocates the bitmap and its Graphics with any clipping. It then draws the
 * grid, lets every main cell call back into Visit(TextCell) for background, image, borders and
 * text, and draws the selection last. Layout state is shared by all draw methods: the range, the
 * per-row and per-column extra space, the border offset and the lazily filled rectangle cache.
 * Every layout setter calls Reset, which empties that cache and the size so the next Visit
 * recomputes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Class for rendering TableBitmaps
	/// </summary>
	public class TableBitmapRenderer : ITableVisitor, IDisposable
	{
		#region Private Fields

		/// <summary>
		/// Drawing surface of m_TableBitmap. It is recreated together with the bitmap in
		/// InitializeBitmap, and every draw method returns early while it is null.
		/// </summary>
		private Graphics m_Graphics = null;

		/// <summary>
		/// Backing bitmap, sized either to the virtual size or to the clipping region. This
		/// renderer owns it and disposes it on resize or in Dispose; callers only ever get clones
		/// through Bitmap.
		/// </summary>
		private Bitmap m_TableBitmap = null;

		/// <summary>
		/// Cache of cell rectangles keyed by position, filled lazily by CalculateCellRectangle.
		/// Reset and bitmap reallocation set it to null, so it never outlives a layout change.
		/// </summary>
		private Dictionary<Position, RectangleF> m_CellRectangles = null;

		#endregion


		#region Protected Fields

		/// <summary>
		/// Multiplier applied to every width, height, border offset and font height taken from the
		/// table; the constructor sets it to 1.
		/// </summary>
		protected double m_ZoomFactor = 0;

		/// <summary>
		/// Fraction of each row height added as extra space below it; for example 0.5 turns a 20
		/// high row into 30.
		/// </summary>
		protected double m_AdditionalLineSpaceFactor = 0;

		/// <summary>
		/// Fraction of each column width added as extra space; for example 0.1 turns a 50 wide
		/// column into 55.
		/// </summary>
		protected double m_AdditionalCellSpaceFactor = 0;

		/// <summary>
		/// Multiplied with the zoom factor when the font height for cell text is computed.
		/// </summary>
		protected double m_FontSizeFactor = 0;

		/// <summary>
		/// Left and top half-border offsets set by InitializeSize; together with TopLeftMargin they
		/// decide where cell (StartRow, StartColumn) is drawn.
		/// </summary>
		protected Point m_BorderOffset = Point.Empty;

		/// <summary>
		/// Zusätzlicher Zeilenabstand
		/// </summary>
		protected double[] m_AdditionalRowHeights;

		/// <summary>
		/// Zusätzlicher Spaltenabstand
		/// </summary>
		protected double[] m_AdditionalColumnWidths;

		/// <summary>
		/// Gibt an, ob ein Teilbereich der Zellen angegeben wurde
		/// </summary>
		protected bool m_ClipRangeSpecified = false;

		/// <summary>
		/// Die zu rendernden Zellen
		/// </summary>
		protected Range m_RangeToDraw;

		/// <summary>
		/// Specifies whether a clipping region has been specified
		/// </summary>
		private bool m_ClippingRegionSpecified = false;

		/// <summary>
		/// The clip rectangle
		/// </summary>
		private Rectangle m_ClippingRegion = Rectangle.Empty;

		/// <summary>
		/// Per side the origin is the larger of this margin and the border offset, so a margin
		/// smaller than half the outer border has no effect.
		/// </summary>
		protected Point m_TopLeftMargin = Point.Empty;

		/// <summary>
		/// Used like TopLeftMargin, but on the right and bottom; each side takes the larger of the
		/// margin and the right or bottom border offset.
		/// </summary>
		protected Point m_BottomRightMargin = Point.Empty;

		/// <summary>
		/// While this stays transparent, InitializeBitmap does not clear a newly created bitmap.
		/// </summary>
		protected Color m_BackgroundColor = Color.Transparent;

		protected Color m_GridColor = Color.LightGray;

		/// <summary>
		/// Flag that indicates that the object has been disposed
		/// </summary>
		bool m_Disposed = false;

		#endregion


		#region Public Properties

		public Point TopLeftMargin
		{
			get { return m_TopLeftMargin; }
			// Reset drops the cached size and rectangles, so the next Visit lays the table out
			// again with the new margin.
			set { m_TopLeftMargin = value; Reset(); }
		}

		public Point BottomRightMargin
		{
			get { return m_BottomRightMargin; }
			set { m_BottomRightMargin = value; Reset(); }
		}

		/// <summary>
		/// Ein Zoomfaktor (1=normal)
		/// </summary>
		public double ZoomFactor
		{
			get { return m_ZoomFactor; }
			set 
			{
				// Zero and negative values are ignored and the previous zoom stays in effect.
				if (value > 0)
				{
					m_ZoomFactor = value;
					Reset();
				}
			}
		}

		/// <summary>
		/// Ein zusätzlicher Zeilenabstandsfaktor (0=normal)
		/// </summary>
		public double AdditionalLineSpaceFactor
		{
			get { return m_AdditionalLineSpaceFactor; }
			set
			{
				// Only positive values are accepted; zero or a negative value leaves the factor
				// unchanged.
				if (value > 0)
				{
					m_AdditionalLineSpaceFactor = value;
					Reset();
				}
			}
		}

		/// <summary>
		/// Ein zusätzlicher Spaltenabstandsfaktor (0=normal)
		/// </summary>
		public double AdditionalCellSpaceFactor
		{
			get { return m_AdditionalCellSpaceFactor; }
			set
			{
				// Only positive values are accepted; zero or a negative value leaves the factor
				// unchanged.
				if (value > 0)
				{
					m_AdditionalCellSpaceFactor = value;
					Reset();
				}
			}
		}

		/// <summary>
		/// Ein Größenfaktor für den Schriftsatz (1=normal)
		/// </summary>
		public double FontSizeFactor
		{
			get { return m_FontSizeFactor; }
			set
			{
				// Only positive values are accepted; zero or a negative value leaves the factor
				// unchanged.
				if (value > 0)
				{
					m_FontSizeFactor = value;
					Reset();
				}
			}
		}
		
		public Color BackgroundColor
		{
			get { return m_BackgroundColor; }
			set { m_BackgroundColor = value; Reset(); }
		}

		public Color GridColor
		{
			get { return m_GridColor; }
			set { m_GridColor = value; Reset(); }
		}

		/// <summary>
		/// Flag ob html-like Text erwuenscht
		/// </summary>
		public bool UseHtmlTextMarkup { get; set; }

		/// <summary>
		/// Turns on selection drawing, and makes the selection pen width count toward the border
		/// offsets in CalculateTableBorderThicknessOffsets.
		/// </summary>
		public bool UserTextFormatInfoAvailable { get; set; }

		/// <summary>
		/// When false, DrawTableGrid returns at once and only the cells' own borders appear.
		/// </summary>
		public bool DrawGrid { get; set; }

		/// <summary>
		/// The range in use. After InitializeBitmap this is the whole table, unless a partial range
		/// was set and the table judges it valid.
		/// </summary>
		public Range ClipRange
		{
			get { return m_RangeToDraw; }
		}

		public Rectangle ClippingRegion
		{
			get { return m_ClippingRegion; }
		}

		/// <summary>
		/// Get/Set the attribute link resolver used in this renderer.
		/// </summary>
		public ValdeVan.EvviVan.Table.Base.ITextResolver AttributeLinkResolver
		{
			get;
			set;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns a copy of the TableBitmap
		/// </summary>
		public Bitmap Bitmap
		{
			// Returns a clone, so later redraws or Dispose do not touch the caller's copy;
			// disposing that copy is up to the caller.
			get
			{
				if (m_TableBitmap != null)
					return (Bitmap)m_TableBitmap.Clone();
				else
					return null;
			}
		}

		/// <summary>
		/// Returns the collection of rendered cells
		/// </summary>
		public Dictionary<Position, RectangleF> DrawnCells
		{
			// Live reference to the cache. It may be null after Reset and holds only the visible
			// cells computed so far.
			get { return m_CellRectangles; }
		}

		/// <summary>
		/// Returns the dimensions of the virtual bitmap
		/// </summary>
		public Size VirtualBitmapSize
		{
			get { return m_VirtualBitmapSize; }
		}

		/// <summary>
		/// An empty size marks the layout as stale; InitializeBitmap recomputes it only when it
		/// sees IsEmpty.
		/// </summary>
		protected Size m_VirtualBitmapSize = new Size();

		#endregion


		#region Constructors

		/// <summary>
		/// Standard constructor
		/// </summary>
		public TableBitmapRenderer()
		{
			// Defaults give unscaled output: zoom and font factor 1, no extra spacing, grid on,
			// selection off.
			m_BackgroundColor = Color.Transparent;
			m_GridColor = Color.LightGray;
			m_ZoomFactor = 1;
			m_AdditionalLineSpaceFactor = 0;
			m_AdditionalCellSpaceFactor = 0;
			m_FontSizeFactor = 1;
			DrawGrid = true;
			UserTextFormatInfoAvailable = false;
			AttributeLinkResolver = null;
		}
		#endregion


		#region Initialization

		/// <summary>
		/// Called at the start of every Visit. When nothing has changed it reuses the existing
		/// size, bitmap and Graphics, so repeated calls for each cell stay cheap.
		/// </summary>
		private void InitializeBitmap(Table2D table)
		{
			try
			{
				if (table == null)
				{
					return;
				}

				// Re-initialize bitmap if range to draw/clip changed
				if (!m_ClipRangeSpecified || !table.IsValidRange(m_RangeToDraw))
					m_RangeToDraw = new Range(0, 0, table.Rows.Count - 1, table.Columns.Count - 1);

				// Calculate size of table bitmap
				if (m_VirtualBitmapSize.IsEmpty)
					InitializeSize(table);

				// Determine actual bitmap size
				Size size;
				// With a clip the bitmap is only as large as the clip rectangle; for example a
				// 400x300 table clipped to (100,50,200,100) gives a 200x100 bitmap.
				if (m_ClippingRegionSpecified && !m_ClippingRegion.IsEmpty)
				{
					Rectangle clippingRegion = ClippingRegion;
					size = clippingRegion.Size;
				}
				else
				{
					size = m_VirtualBitmapSize;
				}

				// Check if bitmap needs to be resized
				if ((m_TableBitmap == null) || !m_TableBitmap.Size.Equals(size))
				{
					// The Graphics draws into the old bitmap, so it is disposed first and both are
					// replaced together.
					if (m_Graphics != null)
					{
						m_Graphics.Dispose();
						m_Graphics = null;
					}

					if (m_TableBitmap != null)
					{
						m_TableBitmap.Dispose();
						m_TableBitmap = null;
					}

					// If size has a zero side, the Bitmap constructor throws. The catch below
					// swallows it, m_Graphics stays null, and the later draw calls do nothing.
					m_TableBitmap = new Bitmap(size.Width, size.Height);
					m_Graphics = Graphics.FromImage(m_TableBitmap);

					if (m_ClippingRegionSpecified && !m_ClippingRegion.IsEmpty)
					{
						m_Graphics.ResetTransform();
						// Shifts by the negative clip origin so virtual coordinates map to the
						// bitmap; with the clip at (100,50) the virtual point (120,60) lands at
						// (20,10). The clip also lets CalculateCellRectangle skip cells that
						// cannot be seen.
						m_Graphics.TranslateTransform(-m_ClippingRegion.X, -m_ClippingRegion.Y);
						m_Graphics.Clip = new Region(m_ClippingRegion);
					}

					// The cached rectangles were checked against the old Graphics clip, so they
					// are dropped.
					m_CellRectangles = null;

					// Compares ARGB values, not named colors, so any color equal to transparent
					// white also skips the clear.
					if (m_BackgroundColor.ToArgb() != Color.Transparent.ToArgb())
						m_Graphics.Clear(m_BackgroundColor);
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Virtual size per axis is max(near margin, near border offset) + table size + max(far
		/// border offset, far margin). For example left margin 5, left offset 1, width 200, right
		/// offset 2 and right margin 0 give 5+200+2 = 207.
		/// </summary>
		private void InitializeSize(Table2D table)
		{
			int topBorderDrawOffset, leftBorderDrawOffset, rightBorderDrawOffset, bottomBorderDrawOffset;
			CalculateTableBorderThicknessOffsets(table, out topBorderDrawOffset, out leftBorderDrawOffset, out rightBorderDrawOffset, out bottomBorderDrawOffset);

			// Calculate bitmap dimensions
			Size tableDimensions = CalculateTableDimensions(table);
			m_BorderOffset = new Point(leftBorderDrawOffset, topBorderDrawOffset);
			m_VirtualBitmapSize = new Size(Math.Max(
												m_TopLeftMargin.X, leftBorderDrawOffset) +
											tableDimensions.Width +
											Math.Max(rightBorderDrawOffset, m_BottomRightMargin.X),
											Math.Max(m_TopLeftMargin.Y, topBorderDrawOffset) +
											tableDimensions.Height +
											Math.Max(bottomBorderDrawOffset, m_BottomRightMargin.Y));

		}

		/// <summary>
		/// Half the thickest outer border, scaled by zoom, is rounded down on top and left and up
		/// on right and bottom; a 3 thick right border at zoom 1 gives ceil(1.5) = 2, the same
		/// border on the left gives 1.
		/// </summary>
		private void CalculateTableBorderThicknessOffsets(Table2D table, out int topBorderDrawOffset, out int leftBorderDrawOffset, out int rightBorderDrawOffset, out int bottomBorderDrawOffset)
		{
			int topBorderThicknessOffset = (int)Math.Floor((GetMaximumBorderThickness(table, Direction.Top) / 2) * m_ZoomFactor);
			int leftBorderThicknessOffset = (int)Math.Floor((GetMaximumBorderThickness(table, Direction.Left) / 2) * m_ZoomFactor);
			int rightBorderThicknessOffset = (int)Math.Ceiling((GetMaximumBorderThickness(table, Direction.Right) / 2) * m_ZoomFactor);
			int bottomBorderThicknessOffset = (int)Math.Ceiling((GetMaximumBorderThickness(table, Direction.Bottom) / 2) * m_ZoomFactor);

			double selectionBorderOffset = 0;
			// The selection pen only counts when selection drawing is on and a non-empty selection
			// has a pen.
			if (UserTextFormatInfoAvailable && table.Selection != null && !table.Selection.IsEmpty && table.Selection.SelectionPen != null)
			{
				selectionBorderOffset = table.Selection.SelectionPen.Width / 2d;
			}

			topBorderDrawOffset = Math.Max(topBorderThicknessOffset, (int)Math.Floor(selectionBorderOffset));
			leftBorderDrawOffset = Math.Max(leftBorderThicknessOffset, (int)Math.Floor(selectionBorderOffset));
			// Right and bottom get at least 1 pixel, so lines drawn exactly on the table's right
			// and bottom edge still fall inside the bitmap.
			rightBorderDrawOffset = Math.Max(Math.Max(rightBorderThicknessOffset, (int)Math.Ceiling(selectionBorderOffset)), 1);
			bottomBorderDrawOffset = Math.Max(Math.Max(bottomBorderThicknessOffset, (int)Math.Ceiling(selectionBorderOffset)), 1);
		}

		/// <summary>
		/// Also fills the extra-space arrays. They are sized to the whole table, but only indexes
		/// inside the range are set; the others stay 0.
		/// </summary>
		private Size CalculateTableDimensions(Table2D table)
		{
			try
			{

				double totalWidth = 0;
				double totalHeight = 0;

				// Loop through rows and calculate row offsets
				m_AdditionalRowHeights = new double[table.Rows.Count];
				for (int row = m_RangeToDraw.StartRow; row <= m_RangeToDraw.EndRow; row++)
				{
					var actualRowHeight = table.Rows[row].Height;
					// For example a height of 20 with factor 0.25 stores 5 as extra space and adds
					// 25 to the total.
					m_AdditionalRowHeights[row] = actualRowHeight * m_AdditionalLineSpaceFactor;
					totalHeight += actualRowHeight + actualRowHeight * m_AdditionalLineSpaceFactor;
				}

				// Loop through columns and calculate column offsets
				m_AdditionalColumnWidths = new double[table.Columns.Count];
				for (int column = m_RangeToDraw.StartColumn; column <= m_RangeToDraw.EndColumn; column++)
				{
					var actualColumnWidth = table.Columns[column].Width;
					m_AdditionalColumnWidths[column] = actualColumnWidth * m_AdditionalCellSpaceFactor;
					totalWidth += actualColumnWidth + actualColumnWidth * m_AdditionalCellSpaceFactor;
				}

				// Calculate dimensions
				return new Size((int)Math.Ceiling(totalWidth * m_ZoomFactor), (int)Math.Ceiling(totalHeight * m_ZoomFactor));
			}
			catch (Exception)
			{
			}

			// Returned when any step throws, for example when the range reaches past the table.
			return Size.Empty;
		}

		/// <summary>
		/// Looks only at the cells on the chosen outer edge of the range, using each position's
		/// main cell, so a merged cell counts through its main cell.
		/// </summary>
		private float GetMaximumBorderThickness(Table2D table, Direction side)
		{
			// A missing table counts as a 1 thick border.
			if (table == null)
				return 1;

			float maxThickness = 0;

			try
			{
				switch (side)
				{
					case Direction.Left:
					case Direction.Right:
						for (int row = m_RangeToDraw.StartRow; row <= m_RangeToDraw.EndRow; row++)
						{
							// Left and Right walk down the first or last column of the range; Top
							// and Bottom below walk along its first or last row.
							int column = side == Direction.Left ? m_RangeToDraw.StartColumn : m_RangeToDraw.EndColumn;
							CellBase cell = table.GetMainCell(row, column);
							if (cell != null)
							{
								float cellThickness = (side == Direction.Left) ? cell.Borders.Left.Thickness : cell.Borders.Right.Thickness;
								if (cellThickness > maxThickness)
									maxThickness = cellThickness;
							}
						}
						break;

					case Direction.Top:
					case Direction.Bottom:
						for (int column = m_RangeToDraw.StartColumn; column <= m_RangeToDraw.EndColumn; column++)
						{
							int row = side == Direction.Top ? m_RangeToDraw.StartRow : m_RangeToDraw.EndRow;
							CellBase cell = table.GetMainCell(row, column);
							if (cell != null)
							{
								float cellThickness = (side == Direction.Top) ? cell.Borders.Top.Thickness : cell.Borders.Bottom.Thickness;
								if (cellThickness > maxThickness)
									maxThickness = cellThickness;
							}
						}
						break;
				}

				return maxThickness;
			}
			catch (Exception)
			{
			}

			// Any failure while reading cells counts as no border at all.
			return 0;
		}
		#endregion


		#region Methods

		/// <summary>
		/// Sets a partial range of cells to draw
		/// </summary>
		public void SetPartialRange(Range partialRangeToDraw)
		{
			// The range is only kept if InitializeBitmap finds it valid for the table at hand;
			// otherwise the whole table is drawn.
			m_RangeToDraw = partialRangeToDraw;
			m_ClipRangeSpecified = true;
			Reset();
		}

		/// <summary>
		/// Clears the partial range and resets the cached size and rectangles.
		/// </summary>
		public void ResetPartialRange()
		{
			m_ClipRangeSpecified = false;
			Reset();
		}

		/// <summary>
		/// Sets a clipping rectangle
		/// </summary>
		public void SetClippingRegion(Rectangle clipRectangle)
		{
			m_ClippingRegion = clipRectangle;
			m_ClippingRegionSpecified = true;
			Reset();

			// InitializeBitmap sets the transform only when it allocates a new bitmap, so an
			// existing Graphics that will be kept is updated here.
			if (m_ClippingRegionSpecified && !m_ClippingRegion.IsEmpty && m_Graphics != null)
			{
				m_Graphics.ResetTransform();
				m_Graphics.TranslateTransform(-m_ClippingRegion.X, -m_ClippingRegion.Y);
				m_Graphics.Clip = new Region(m_ClippingRegion);
			}
		}

		/// <summary>
		/// Resets clipping rectangle to its original size
		/// </summary>
		public void ResetClippingRegion()
		{
			m_ClippingRegion = Rectangle.Empty;
			m_ClippingRegionSpecified = false;
			Reset();

			// Removes transform and clip from the current Graphics. The bitmap is resized to the
			// virtual size on the next Visit if its size differs.
			if (m_Graphics != null)
			{
				m_Graphics.ResetTransform();
				m_Graphics.ResetClip();
			}
		}

		/// <summary>
		/// Resets the renderer to its original state
		/// </summary>
		public void Reset()
		{
			// Clears the image to the background color when a layout existed and marks the layout
			// stale. The bitmap itself is kept, and InitializeBitmap reuses it when the new size
			// matches.
			try
			{
				if (m_Graphics != null)
				{
					if (!m_VirtualBitmapSize.IsEmpty)
						m_Graphics.Clear(m_BackgroundColor);
				}
				m_CellRectangles = null;
				m_VirtualBitmapSize = Size.Empty;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Renders the whole table
		/// </summary>
		public void Visit(Table2D table)
		{
			// Order matters: the grid goes first so cell backgrounds cover it, and the selection
			// goes last so it stays on top.
			InitializeBitmap(table);
			DrawTableGrid(table);

			// Render the included cells
			foreach (var cell in table.MainCells)
				cell.Accept(this);

			// Drawn after all cells so the selection fill and frame lie above cell content.
			DrawCellSelection(table);
		}

		/// <summary>
		/// Prepares the bitmap of the sub cell's table
		/// </summary>
		public void Visit(SubCell subCell)
		{
			// Only prepares the bitmap for the sub cell's table; nothing is drawn for the sub cell
			// itself.
			InitializeBitmap(subCell.Table);
		}

		/// <summary>
		/// Renders one cell
		/// </summary>
		public void Visit(TextCell textCell)
		{
			InitializeBitmap(textCell.Table);

			// Null when the bitmap could not be created; then the cell is skipped entirely.
			if (m_Graphics == null) return;

			DrawCellBasics(textCell);

			// Cells without string content get only background, image and borders.
			string contentText = textCell.Content as string;
			if (contentText == null) return;

			RectangleF area = CalculateContentRectangle(textCell);
			if (area.Height <= 0 || area.Width <= 0) return;

			CellStyle style = textCell.GetEffectiveCellStyle();
			if (style == null) return;

			GalriVia.ADJUSTMENTTYPE ftHorizontalAlignment = GetFtHorizontalAlignment(textCell);
			GalriVia.ADJUSTMENTTYPE ftVerticalAlignment = GetFtVerticalAlignment(textCell);
			Color textColor;
			string[] parts = GetFtTextBoxParts(textCell, contentText, style, out textColor);

			GalriVia.FTComponent.ComponentGraphics.FTTextBox ftTextBox;
			if (UseHtmlTextMarkup)
			{
				// Font height is points × font factor × zoom; for example 10 pt with factor 1.2 at
				// zoom 2 gives 24.
				ftTextBox = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(parts, style.FontFamily, style.FontHeightInPoints * m_FontSizeFactor * m_ZoomFactor, style.FontStyle, 0, textColor,
					ftHorizontalAlignment, ftVerticalAlignment, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType.HTML);
				// The HTML path turns the parts list header colors transparent so no parts list
				// header shows.
				ftTextBox.PartsListSettings.UseAssistRenderer = true;
				//No Parts List visible on client
				ftTextBox.PartsListSettings.header_font_color = Color.Transparent;
				ftTextBox.PartsListSettings.header_bg_color = Color.Transparent;
			}
			else
				ftTextBox = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(parts, style.FontFamily, style.FontHeightInPoints * m_FontSizeFactor * m_ZoomFactor, style.FontStyle, 0, textColor,
				ftHorizontalAlignment, ftVerticalAlignment, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType.Normal);

			// The text is laid out inside the content rectangle computed above, after the padding
			// and centering done by CalculateContentRectangle.
			ftTextBox.Draw(m_Graphics, new GalriVia.PointD(area.Location), new GalriVia.SizeD(area.Size), 1, 1, 0, 1, new PointF(), textColor, false);
		}

		/// <summary>
		/// Splits the content on Environment.NewLine and resolves each non-empty line; a line's
		/// index is also its link reference index. The single text color applies to the whole cell,
		/// so one unresolved link line turns every line light gray.
		/// </summary>
		private string[] GetFtTextBoxParts(TextCell textCell, string _content, CellStyle effectiveCellStyle, out Color textColor)
		{
			string[] parts = _content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

			textColor = effectiveCellStyle.FontColor;

			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i] != string.Empty)
				{
					if (textCell.IsLink)
					{
						bool resolved = false;
						if (AttributeLinkResolver != null)
						{
							// Try to resolve attribute link
							string resolvedAttributeLink = AttributeLinkResolver.ResolveAttributeLink(parts[i], textCell.GetLinkReference(i));
							// A resolved attribute link replaces the line's text and counts as
							// resolved.
							if (!string.IsNullOrEmpty(resolvedAttributeLink))
							{
								parts[i] = resolvedAttributeLink;
								resolved = true;
							}
						}

						// Possibility of not having a link in here that is resolvable
						if (parts[i].StartsWith("\"") && parts[i].EndsWith("\""))
						{
							parts[i] = parts[i].Substring(1, parts[i].Length - 2);
							resolved = true;
						}

						// Every non-empty link line is passed through TransProg, whether it was
						// resolved or not.
						parts[i] = GalriVia.SharedResources.TransProg(parts[i], true);
						if (!resolved)
						{
							// Unresolved links show in angle brackets; a line Width becomes
							// <Width>.
							parts[i] = "<" + parts[i] + ">";
							textColor = Color.LightGray;
						}
					}
					else
					{
						bool resolved = false;
						if (AttributeLinkResolver != null)
						{
							// For plain text a resolved text id is used as is, and only unresolved
							// lines go through TransProg.
							var resolvedLink = AttributeLinkResolver.ResolveTextId(parts[i]);
							if (!string.IsNullOrEmpty(resolvedLink))
							{
								parts[i] = resolvedLink;
								resolved = true;
							}
						}

						if (!resolved)
							parts[i] = GalriVia.SharedResources.TransProg(parts[i], true);
					}
				}
			}
			return parts;
		}

		/// <summary>
		/// Unknown alignment values fall back to left.
		/// </summary>
		private GalriVia.ADJUSTMENTTYPE GetFtHorizontalAlignment(CellBase cell)
		{
			switch (cell.HorizontalAlignment)
			{
				case HorizontalAlignment.left:
					return GalriVia.ADJUSTMENTTYPE.ADJ_LEFT;
				case HorizontalAlignment.center:
					return GalriVia.ADJUSTMENTTYPE.ADJ_CENTER;
				case HorizontalAlignment.right:
					return GalriVia.ADJUSTMENTTYPE.ADJ_RIGHT;
				default:
					return GalriVia.ADJUSTMENTTYPE.ADJ_LEFT;
			}
		}

		/// <summary>
		/// Middle maps to ADJ_CENTER; unknown values fall back to top.
		/// </summary>
		private GalriVia.ADJUSTMENTTYPE GetFtVerticalAlignment(CellBase cell)
		{
			switch (cell.VerticalAlignment)
			{
				case VerticalAlignment.top:
					return GalriVia.ADJUSTMENTTYPE.ADJ_TOP;
				case VerticalAlignment.middle:
					return GalriVia.ADJUSTMENTTYPE.ADJ_CENTER;
				case VerticalAlignment.bottom:
					return GalriVia.ADJUSTMENTTYPE.ADJ_BOTTOM;
				default:
					return GalriVia.ADJUSTMENTTYPE.ADJ_TOP;
			}
		}

		/// <summary>
		/// Draws the table grid
		/// </summary>
		protected virtual void DrawTableGrid(Table2D table)
		{
			if (!DrawGrid)
				return;

			if (table == null)
				return;

			if (m_Graphics == null)
				return;

			using (Pen gridPen = new Pen(m_GridColor))
			{
				foreach (var cell in table.MainCells)
				{
					RectangleF cellArea = CalculateCellRectangle(cell);

					// Cells outside the range or the clip come back as an empty rectangle and are
					// skipped.
					if (cellArea.Width > 0 || cellArea.Height > 0)
						m_Graphics.DrawRectangle(gridPen, Rectangle.Round(cellArea));
				}
			}
		}

		/// <summary>
		/// Draws the cell selection
		/// </summary>
		protected virtual void DrawCellSelection(Table2D table)
		{
			// Selection is only drawn when UserTextFormatInfoAvailable is set, the same flag that
			// lets the pen width widen the border offsets.
			if (UserTextFormatInfoAvailable == false)
				return;

			if (table == null || table.Selection == null || table.Selection.IsEmpty)
				return;

			if (m_Graphics == null)
				return;

			// Draw background
			using (Brush tableBackground = new SolidBrush(table.Selection.SelectionColor))
			{
				foreach (var cell in table.Selection.Cells)
				{
					// The focus cell is left without the selection fill.
					if (cell != table.Selection.FocusCell)
					{
						RectangleF cellRectangle = CalculateCellRectangle(cell);
						if (cellRectangle.Width > 0 || cellRectangle.Height > 0)
							m_Graphics.FillRectangle(tableBackground, cellRectangle);
					}
				}
			}

			// Draw selection border
			foreach (var range in table.Selection.SelectedRanges)
			{
				if (table.Selection.SelectionPen != null)
				{
					// Each selected range gets one frame from its start cell's top-left corner to
					// its end cell's bottom-right corner. The frame is skipped if either corner
					// cell is not visible.
					var startArea = CalculateCellRectangle(table.GetMainCell(range.Start));
					if (startArea.Width <= 0 && startArea.Height <= 0) continue;
					var endArea = CalculateCellRectangle(table.GetMainCell(range.End));
					if (endArea.Width <= 0 && endArea.Height <= 0) continue;

					m_Graphics.DrawRectangle(table.Selection.SelectionPen, startArea.Left, startArea.Top, endArea.Right - startArea.Left, endArea.Bottom - startArea.Top);
				}
			}
		}

		/// <summary>
		/// Background, then image, then borders, so the borders stay visible above the fill.
		/// </summary>
		protected virtual void DrawCellBasics(CellBase cell)
		{
			DrawBackground(cell);
			DrawBackgroundImage(cell);
			DrawBorders(cell);
		}

		/// <summary>
		/// Draws the background of the cell
		/// </summary>
		/// <param name="cell"></param>
		protected virtual void DrawBackground(CellBase cell)
		{
			try
			{
				if (m_Graphics == null) return;
				if (cell == null || cell.Table == null) return;

				RectangleF cellArea = CalculateCellRectangle(cell);
				if (cellArea.Width <= 0 && cellArea.Height <= 0) return;

				Color backgroundColor = cell.BackgroundColor;

				// nur ein dezenter info-hintergrund denn der signalisiert keine click-action auf der cell
				if (backgroundColor.ToArgb() == Color.Transparent.ToArgb())
				{
					if (ContainsTranslatableTextID(cell))
					{
						using (Brush translatableTextCellBackground = new SolidBrush(Color.FromKnownColor(KnownColor.Info)))
						{
							m_Graphics.FillRectangle(translatableTextCellBackground, cellArea.X + 1, cellArea.Y + 1, cellArea.Width - 1, cellArea.Height - 1);
						}
					}
				}
				else
				{
					// The outline in the fill color also covers the 1 pixel edge that
					// FillRectangle leaves out.
					using (Pen borderPen = new Pen(backgroundColor))
					{
						m_Graphics.DrawRectangle(borderPen, cellArea.X, cellArea.Y,
							cellArea.Width, cellArea.Height);
					}

					using (Brush background = new SolidBrush(backgroundColor))
					{
						m_Graphics.FillRectangle(background, cellArea.X, cellArea.Y,
							cellArea.Width, cellArea.Height);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Checks whether one of the content lines of the cell is a resolvable text id
		/// </summary>
		private bool ContainsTranslatableTextID(CellBase cell)
		{
			try
			{
				// Link cells never count here; only plain text lines are checked.
				if (cell.IsLink)
					return false;

				if (AttributeLinkResolver == null)
					return false;

				string contentText = cell.Content as string;
				if (string.IsNullOrEmpty(contentText))
					return false;

				// Empty lines are dropped, and the first line that resolves makes the result true.
				string[] lines = contentText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string line in lines)
				{
					string resolvedText = AttributeLinkResolver.ResolveTextId(line);
					if (!string.IsNullOrEmpty(resolvedText))
						return true;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Draws the background image of the cell
		/// </summary>
		/// <param name="cell"></param>
		public virtual void DrawBackgroundImage(CellBase cell)
		{
			try
			{
				if (m_Graphics == null) return;
				if (cell == null || cell.Table == null) return;
				if (cell.Table.ImageManager == null)
					return;

				if (cell.BackgroundImage == null)
					return;

				RectangleF contentArea = CalculateContentRectangle(cell);
				if (contentArea.Height <= 0 || contentArea.Width <= 0) return;

				// The image is requested at the content size and centered in the content area; a
				// 20x20 image in a 100x40 area is placed 40 right and 10 down. The using block
				// disposes the image after drawing.
				using (Image backgroundImage = cell.Table.ImageManager.GetImage(cell.BackgroundImage, new Size((int)contentArea.Width, (int)contentArea.Height)))
				{
					RectangleF imageRect = new RectangleF(
						contentArea.X + contentArea.Width / 2 - backgroundImage.Width / 2f,
						contentArea.Y + contentArea.Height / 2 - backgroundImage.Height / 2f,
						backgroundImage.Width, backgroundImage.Height);
					m_Graphics.DrawImage(backgroundImage, imageRect.Location);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Draws the borders of the cell
		/// </summary>
		/// <param name="cell"></param>
		protected virtual void DrawBorders(CellBase cell)
		{
			try
			{
				if (m_Graphics == null) return;
				if (cell == null || cell.Table == null) return;

				var position = cell.Position;
				
				RectangleF cellArea = CalculateCellRectangle(cell);
				if (cellArea.Width <= 0 && cellArea.Height <= 0) return;
				
				// Ignore borders where the adjacent cell has a thicker border
				
				// Draw left border
				if (cell.Borders.IsLeftActive)
				{
					// An edge is not drawn when the neighbor's facing border is thicker, so the
					// thicker line wins; at equal thickness both are drawn. For example a left
					// border of 1 next to a right border of 2 is skipped.
					bool ignoreBorder = false;
					if (position.Column > 0 && cell.Table != null)
					{
						CellBase adjacentCell = cell.Table.GetMainCell(position.Offset(0, -1));
						if (adjacentCell != null && adjacentCell.Borders.Right.Thickness > cell.Borders.Left.Thickness) ignoreBorder = true;
					}
					if (!ignoreBorder) 
					{
						using (Pen leftBorderPen = new Pen(cell.GetEffectiveBorderColor(cell.Borders.Left.Color), cell.Borders.Left.Thickness))
						{
							m_Graphics.DrawLine(leftBorderPen, 
								cellArea.Left, cellArea.Top,
								cellArea.Left, cellArea.Top + cellArea.Height);
						}
					}
				}

				// Draw top border
				if (cell.Borders.IsTopActive)
				{
					bool ignoreBorder = false;
					if (position.Row > 0 && cell.Table != null)
					{
						CellBase adjacentCell = cell.Table.GetMainCell(position.Offset(-1, 0));
						if (adjacentCell != null && adjacentCell.Borders.Bottom.Thickness > cell.Borders.Top.Thickness) ignoreBorder = true;
					}
					if (!ignoreBorder) 
					{
						using (Pen topBorderPen = new Pen(cell.GetEffectiveBorderColor(cell.Borders.Top.Color), cell.Borders.Top.Thickness))
						{
							m_Graphics.DrawLine(topBorderPen,
								cellArea.Left, cellArea.Top,
								cellArea.Left + cellArea.Width, cellArea.Top);
						}
					}
				}

				// Draw right border

				if (cell.Borders.IsRightActive)
				{
					bool ignoreBorder = false;
					// The right neighbor sits ColSpan columns further, so merged cells look past
					// their full width.
					if (cell.Table != null && cell.Table.Columns.IsValidIndex(
						position.Column + cell.ColSpan))
					{
						CellBase adjacentCell = cell.Table.GetMainCell(position.Offset(0, cell.ColSpan));
						if (adjacentCell != null && adjacentCell.Borders.Left.Thickness > cell.Borders.Right.Thickness) ignoreBorder = true;
					}
					if (!ignoreBorder) 
					{
						using (Pen rightBorderPen = new Pen(cell.GetEffectiveBorderColor(cell.Borders.Right.Color), cell.Borders.Right.Thickness))
						{
							m_Graphics.DrawLine(rightBorderPen,
								cellArea.Left + cellArea.Width, cellArea.Top,
								cellArea.Left + cellArea.Width, cellArea.Top + cellArea.Height);
						}
					}
				}
				// Draw bottom border

				if (cell.Borders.IsBottomActive)
				{
					bool ignoreBorder = false;
					// The lower neighbor sits RowSpan rows further down, past the full height of a
					// merged cell.
					if (cell.Table != null && cell.Table.Rows.IsIndexValid(
						position.Row + cell.RowSpan))
					{
						CellBase adjacentCell = cell.Table.GetMainCell(position.Offset(cell.RowSpan, 0));
						if (adjacentCell != null && adjacentCell.Borders.Top.Thickness > cell.Borders.Bottom.Thickness) ignoreBorder = true;
					}
					if (!ignoreBorder) 
					{
						using (Pen bottomBorderPen = new Pen(cell.GetEffectiveBorderColor(cell.Borders.Bottom.Color), cell.Borders.Bottom.Thickness))
						{
							m_Graphics.DrawLine(bottomBorderPen,
								cellArea.Left, cellArea.Top + cellArea.Height,
								cellArea.Left + cellArea.Width, cellArea.Top + cellArea.Height);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Calculates the real cell rectangle
		/// </summary>
		protected virtual RectangleF CalculateCellRectangle(CellBase cell)
		{
			// Out-of-range or invisible cells get an empty rectangle that is not cached and is
			// recomputed on each call. For example with range start column 0, widths 50 and 60,
			// cell factor 0.1, zoom 2 and origin x 1, a cell in column 2 gets x = 1 + (55+66)×2 =
			// 243.
			Position position = cell.Position;

			// Cell is out of cell range -> no rectangle
			if (!m_RangeToDraw.Contains(position))
				return new RectangleF();

			if (m_CellRectangles == null)
				m_CellRectangles = new Dictionary<Position, RectangleF>();

			if (!m_CellRectangles.ContainsKey(position))
			{
				// Calculate offsets and dimensions
				double columnOffset = 0;
				for (int column = m_RangeToDraw.StartColumn; column < position.Column; column++)
				{
					columnOffset += cell.Table.Columns[column].Width;
					columnOffset += m_AdditionalColumnWidths[column];
				}

				double rowOffset = 0;
				for (int row = m_RangeToDraw.StartRow; row < position.Row; row++)
				{
					rowOffset += cell.Table.Rows[row].Height;
					rowOffset += m_AdditionalRowHeights[row];
				}

				double cellWidth = 0;
				// Width sums every spanned column with its extra space, even past the range end;
				// the arrays cover the whole table.
				for (int column = position.Column; column < position.Column + cell.ColSpan; column++)
				{
					cellWidth += cell.Table.Columns[column].Width;
					cellWidth += m_AdditionalColumnWidths[column];
				}

				double cellHeight = 0;
				for (int row = position.Row; row < position.Row + cell.RowSpan; row++)
				{
					cellHeight += cell.Table.Rows[row].Height;
					cellHeight += m_AdditionalRowHeights[row];
				}

				RectangleF cellRectangle = new RectangleF(
					(float)(Math.Max(m_TopLeftMargin.X, m_BorderOffset.X) + columnOffset * m_ZoomFactor),
					(float)(Math.Max(m_TopLeftMargin.Y, m_BorderOffset.Y) + rowOffset * m_ZoomFactor),
					(float)(cellWidth * m_ZoomFactor),
					(float)(cellHeight * m_ZoomFactor));

				// Reads the Graphics clip, so this call relies on m_Graphics existing; the draw
				// methods check for that before they get here.
				if (!m_Graphics.Clip.IsVisible(cellRectangle))
					return new RectangleF();

				m_CellRectangles.Add(position, cellRectangle);
			}

			return m_CellRectangles[position];
		}

		/// <summary>
		/// Calculates the real contents area of a cell
		/// </summary>
		protected virtual RectangleF CalculateContentRectangle(CellBase cell)
		{
			// Centers the cell's own size, scaled by zoom, inside its layout rectangle, then
			// insets it by 1 pixel and the padding; padding is not scaled. For example an area 110
			// wide with cell.Width 100 at zoom 1 gives a difference of 10, so x = Left+1+PadLeft+5
			// and width = 99−PadLeft−PadRight−10.
			RectangleF cellArea = CalculateCellRectangle(cell);

			// An empty area from CalculateCellRectangle is returned unchanged, so callers see no
			// width or height.
			if (cellArea.Width == 0 && cellArea.Height == 0)
				return cellArea;

			double differenceWidth = cellArea.Width - (cell.Width * m_ZoomFactor);
			double differenceHeight = cellArea.Height - (cell.Height * m_ZoomFactor);

			double left = cellArea.Left + 1f + cell.Padding.Left + differenceWidth / 2;
			double top = cellArea.Top + 1f + cell.Padding.Top + differenceHeight / 2;
			double width = cellArea.Width - 1f - (cell.Padding.Left + cell.Padding.Right) - differenceWidth;
			double height = cellArea.Height - 1f - (cell.Padding.Top + cell.Padding.Bottom) - differenceHeight;

			return new RectangleF((float)left,
								  (float)top,
								  (float)width,
								  (float)height);
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Dispose of object when it is no longer needed
		/// </summary>
		public void Dispose()
		{
			// Releases both GDI objects at once; a finalizer is then no longer needed.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of the object
		/// </summary>
		/// <param name="disposing">Specifies whether method has been called by user's code or by the runtime</param>
		protected virtual void Dispose(bool disposing)
		{
			// The flag makes any repeated call do nothing. Graphics is disposed before the bitmap
			// it draws into.
			if (!m_Disposed)
			{
				if (m_Graphics != null)
				{
					m_Graphics.Dispose();
					m_Graphics = null;

				}
				if (m_TableBitmap != null)
				{
					m_TableBitmap.Dispose();
					m_TableBitmap = null;
				}

				m_Disposed = true;
			}
		}

		~TableBitmapRenderer()
		{
			// The runtime path also releases the Graphics and the bitmap through the same method.
			Dispose(false);
		}

		#endregion

	}
}
