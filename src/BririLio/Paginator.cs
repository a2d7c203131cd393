/*
 * Draws a bar split into pages by an ordered array of stop positions held by the owning
 * PageSplitter, and lets the user drag one stop, the grip beyond the button strip, or the whole
 * bar. A mouse-down hit-test picks what is dragged and clones the stops into _modifiedStops. Each
 * mouse move rebuilds _modifiedStops from the committed stops through MoveStop and redraws from
 * them. Mouse-up writes them back to the splitter and fires its callback, while Escape or Abort
 * discards them. Drawing maps each stop to pixels as (stop + Offset) * Zoom and also sizes and
 * places the splitter's plus/minus buttons and button panel after the last stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace BririLio
{
	public class Paginator : WellaZa.GraphicObject
	{
		/// <summary>
		/// Smallest gap MoveStop keeps between neighbouring stops, in stop units (before zoom), not
		/// pixels.
		/// </summary>
		private const double MinStopDistance = 4;          // minimum distance between two stops
		/// <summary>
		/// The three edge colours and the separator colour are derived once in the constructor from
		/// SystemColors.ControlDark.
		/// </summary>
		private Color _edgeColor1;
		private Color _edgeColor2;
		private Color _edgeColor3;
		private Color _separatorColor;

		private PageSplitter _splitter;				// parent control
		/// <summary>
		/// Null when no drag is in progress; during a drag it has the same length as the splitter's
		/// stops. MoveStop writes into it without allocating, so it must be cloned first.
		/// </summary>
		private double[] _modifiedStops;				// stop during modification


		#region Associated PageSplitter Properties

		public bool CanMove
		{
			get { return _splitter.CanMove; }
			set { _splitter.CanMove = value; }
		}

		public bool CanResize
		{
			get { return _splitter.CanResize; }
			set { _splitter.CanResize = value; }
		}

		public PageSplitter Splitter
		{
			get { return _splitter; }
		}

		#endregion

		/// <summary>
		/// -1 means the whole bar is dragged, 0 to Stops.Length-1 a single stop, and Stops.Length
		/// the grip past the button strip.
		/// </summary>
		private int _draggedIndex = -1;

		//	----
		public Paginator(PageSplitter splitter)
		{
			_splitter = splitter;
			Color cControlDark = SystemColors.ControlDark;
			double rr = cControlDark.R, gg = cControlDark.G, bb = cControlDark.B;

			//	Lighten dark gray control background color, until R, G and B are at least 255 minus
			//	the amounts we need to add below.
			double mm = 255 / (rr + 54);
			// mm is the largest factor keeping each channel plus its biggest later addend at or
			// below 255. Example: a gray of 220 gives mm = 255/274 ≈ 0.93, so rr ≈ 204.7 and rr +
			// 54 stays within range.
			mm = Math.Min(mm, 255 / (gg + 54));
			mm = Math.Min(mm, 255 / (bb + 52));
			// Scaling happens only when the gray is too light. Darker grays are kept unscaled,
			// since mm is then at least 1.
			if (mm < 1)
			{
				rr = mm * rr;
				gg = mm * gg;
				bb = mm * bb;
			}

			//	Limit color lightness, avoiding white.
			rr = Math.Min(201, rr);
			gg = Math.Min(201, gg);
			bb = Math.Min(203, bb);

			// colors for 3D effects at the bottom, which looks like a pressed down edge
			_edgeColor1 = Color.FromArgb((int)(rr + 54), (int)(gg + 54), (int)(bb + 52));
			_edgeColor2 = Color.FromArgb((int)(rr + 42), (int)(gg + 42), (int)(bb + 51));
			_edgeColor3 = Color.FromArgb((int)(rr + 31), (int)(gg + 31), (int)(bb + 31));

			// Separator colour used for the dark half of each two-pixel divider between pages.
			_separatorColor = Color.FromArgb((int)(rr + 27), (int)(gg + 29), (int)(bb + 25));
		}

		/// <summary>
		/// Computes new stops into _modifiedStops from the committed _splitter.Stops, so repeated
		/// calls during a drag never accumulate error. It returns false when a clamp at zero
		/// stopped the requested move. The caller must have set _modifiedStops to an array as long
		/// as the stops.
		/// </summary>
		public bool MoveStop(int index, double position)
		{
			double[] stops = _splitter.Stops;

			bool moved = true;
			int endIndex = stops.Length - 1;
			// Whole-bar move: position is a shift added to every stop, reduced so the first stop
			// lands no lower than 0. Gaps are kept unchanged.
			if (index < 0)
			{
				if (stops[0] + position < 0)
				{
					moved = false;
					position = -stops[0];
				}
				for (int i = 0; i <= endIndex; i++)
				{
					_modifiedStops[i] = stops[i] + position;
				}
				return moved;
			}
			// Index past the end is the grip after the button strip. It is turned into a move of
			// the last stop by removing the strip length plus 8.
			if (index == stops.Length)
			{
				--index;
				position -= ButtonsLength() + 8;
			}
			// Moving the first stop keeps the last one fixed and rescales every gap. Example:
			// stops {0,50,100} with position 20 give d = 0.8, gaps 40 and 40, result {20,60,100}.
			// A gap raised to MinStopDistance can push the last stop beyond its old value.
			if (index == 0)
			{
				if (position < 0)
				{
					moved = false;
					position = 0;
				}
				double d = (stops[endIndex] - position) / (stops[endIndex] - stops[0]);
				for (int i = endIndex; i > 0; i--)
				{
					// Gaps are stored in place from the end downward and then turned back into
					// positions by the running sum below.
					_modifiedStops[i] = d * (stops[i] - stops[i - 1]);
					if (_modifiedStops[i] < MinStopDistance)
						_modifiedStops[i] = MinStopDistance;
				}
				_modifiedStops[0] = position;
				for (int i = 1; i <= endIndex; i++)
				{
					_modifiedStops[i] += _modifiedStops[i - 1];
				}
			}
			else if (index == endIndex)
			{
				stops.CopyTo(_modifiedStops, 0);
				double d = (position - stops[0]) / (stops[endIndex] - stops[0]);
				for (int i = endIndex; i > 0; i--)
				{
					_modifiedStops[i] = d * (stops[i] - stops[i - 1]);
					if (_modifiedStops[i] < MinStopDistance)
						_modifiedStops[i] = MinStopDistance;
				}
				// If the requested end is closer to the start than the minimum gaps allow, the
				// first stop is pulled back to make room, but never below 0.
				if (position < stops[0] + endIndex * MinStopDistance)
				{
					_modifiedStops[0] = position - endIndex * MinStopDistance;
					if (_modifiedStops[0] < 0)
					{
						moved = false;
						_modifiedStops[0] = 0;
					}
				}
				for (int i = 1; i <= endIndex; i++)
				{
					_modifiedStops[i] += _modifiedStops[i - 1];
				}
			}
			else
			{
				// Middle stop: set it, push earlier stops down to keep the minimum gap, clamp the
				// first at 0, then push later stops up. An interior drag can therefore shift stops
				// on both sides.
				stops.CopyTo(_modifiedStops, 0);
				_modifiedStops[index] = position;
				for (int i = index - 1; i >= 0; i--)
					if (_modifiedStops[i] + MinStopDistance > _modifiedStops[i + 1])
						_modifiedStops[i] = _modifiedStops[i + 1] - MinStopDistance;
				if (_modifiedStops[0] < 0)
				{
					_modifiedStops[0] = 0;
					moved = false;
				}
				for (int i = 1; i <= endIndex; i++)
					if (_modifiedStops[i - 1] + MinStopDistance > _modifiedStops[i])
						_modifiedStops[i] = _modifiedStops[i - 1] + MinStopDistance;
				return moved;
			}
			return moved;
		}

		/// <summary>
		/// On a hit, z is snapped to that stop's pixel position and i holds its index. On a miss i
		/// ends as stops.Length, or -1 when there are no stops. The first stop within tolerance
		/// wins.
		/// </summary>
		private bool HitStop(ref double z, out int i, double tolerance)
		{
			i = -1;
			double[] stops = _splitter.Stops;
			if (stops == null)
				return false;
			double zoom = _splitter.Zoom;
			double offset = _splitter.Offset;

			for (i = 0; i < stops.Length; i++)
			{
				double p = (stops[i] + offset) * zoom;
				if (Math.Abs(p - z) <= tolerance)
				{
					z = p;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Pixel length of the button strip along the bar: two squares the thickness of the strip
		/// plus three of the sizes of toolStripSeparator2.
		/// </summary>
		private double ButtonsLength()
		{
			double r = 0;
			if (_splitter.Horizontal)
				r = 2 * Height + 3 * _splitter.toolStripSeparator2.Size.Width;
			else
				r = 2 * Width + 3 * _splitter.toolStripSeparator2.Size.Height;
			return r;
		}

		public override void BuildShapes()
		{
			// Shapes are rebuilt from scratch on every call, so this runs on every drag step and
			// after every commit.
			ClearShapes();

			// if this._modifiedStops then visualize during dragging on this.stops
			// otherwise display the real values.
			double[] stops = this._modifiedStops != null ? this._modifiedStops : _splitter.Stops;
			if (stops == null)
				return;		// null means full size, nothing to do

			// Here endIndex is the stop count, unlike in MoveStop where it is the last index.
			int endIndex = stops.Length;

			double zoom = _splitter.Zoom;
			double offset = _splitter.Offset;

			string[] texts = _splitter.StopTexts;
			string fontName = _splitter.FontName;
			double fontSize = _splitter.FontSize;
			FontStyle fontStyle = _splitter.FontStyle;
			Color foreColor = _splitter.TextColor;
			double x, y;

			if (_splitter.Horizontal)						//**---------------------horizontal
			{
				// x and y are reused: first the pixel positions of the first and last stop, later
				// per-page bounds and button sizes.
				x = (stops[0] + offset) * zoom; y = (stops[endIndex - 1] + offset) * zoom;
				// Outline, inner fill and a white top highlight, followed by three lines that form
				// the bottom edge.
				AddRectangle(x, 0, y - x, Height - 1, DashStyle.Solid, SystemColors.ControlDark, Color.Transparent, 1);
				AddRectangle(x + 1, 2, y - x - 2, Height - 7, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);
				AddLine(x + 1, 1, y - 1, 1, 1, DashStyle.Solid, Color.White, 1);

				AddLine(x + 1, Height - 4, y - 1, Height - 4, 1, DashStyle.Solid, this._edgeColor1, 1);
				AddLine(x + 1, Height - 3, y - 1, Height - 3, 1, DashStyle.Solid, this._edgeColor2, 1);
				AddLine(x + 1, Height - 2, y - 1, Height - 2, 1, DashStyle.Solid, this._edgeColor3, 1);

				// Background fill of 3 pixels just past the last stop, in front of the button
				// panel.
				AddRectangle(y + 1, 0, 3, Height, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);
				// Draws a separator at each interior stop but not at the last. It labels each page
				// between stops i-1 and i with texts[i-1] when such a text exists.
				for (int i = 1; i < endIndex; i++)
				{
					x = (stops[i] + offset) * zoom;
					if (i != endIndex - 1)
					{
						AddLine(x - 1, 5, x - 1, Height - 6, 1, DashStyle.Solid, this._separatorColor, 1);
						AddLine(x, 5, x, Height - 6, 1, DashStyle.Solid, Color.White, 1);
					}
					if (i > 0)
					{
						y = (stops[i - 1] + offset) * zoom;
						if (texts != null && texts.Length > i - 1)
							AddText(y, 0, x - y, Height, texts[i - 1], fontName, fontSize, fontStyle, WellaZa.GraphicObject.TextShape.Alignment.Center, false, foreColor, Color.Transparent, 1, false, false, null);
					}
				}
				// Plus and minus buttons are squares as thick as the bar.
				_splitter.plusButton.Size = new Size((int)Height, (int)Height);
				_splitter.minusButton.Size = _splitter.plusButton.Size;

				// The button panel starts 5 pixels past the last stop and spans ButtonsLength.
				y = 5 + (stops[endIndex - 1] + offset) * zoom;
				x = ButtonsLength();
				_splitter.buttonPanel.Location = new Point((int)Math.Round(y), 0);
				_splitter.buttonPanel.Size = new Size((int)x, (int)Height);

				AddRectangle(y + x, 0, 3, Height, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);

			}
			else						//**---------------------vertical
			{
				x = (stops[0] + offset) * zoom; y = (stops[endIndex - 1] + offset) * zoom;
				AddRectangle(0, x, Width - 1, y - x, DashStyle.Solid, SystemColors.ControlDark, Color.Transparent, 1);
				AddRectangle(2, x + 1, Width - 7, y - x - 2, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);
				AddLine(1, x + 1, 1, y - 1, 1, DashStyle.Solid, Color.White, 1);

				AddLine(Width - 4, x + 1, Width - 4, y - 1, 1, DashStyle.Solid, this._edgeColor1, 1);
				AddLine(Width - 3, x + 1, Width - 3, y - 1, 1, DashStyle.Solid, this._edgeColor2, 1);
				AddLine(Width - 2, x + 1, Width - 2, y - 1, 1, DashStyle.Solid, this._edgeColor3, 1);

				AddRectangle(0, y + 1, Width, 3, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);
				for (int i = 1; i < endIndex; i++)
				{
					x = (stops[i] + offset) * zoom;
					if (i != endIndex - 1)
					{
						AddLine(5, x - 1, Width - 6, x - 1, 1, DashStyle.Solid, this._separatorColor, 1);
						AddLine(5, x, Width - 6, x, 1, DashStyle.Solid, Color.White, 1);
					}
					if (i > 0)
					{
						y = (stops[i - 1] + offset) * zoom;
						// Vertical labels use FontStyle.Regular rather than the splitter's
						// FontStyle.
						if (texts != null && texts.Length > i - 1)
							AddText(0, y, Width, x - y, texts[i - 1], fontName, fontSize, FontStyle.Regular, WellaZa.GraphicObject.TextShape.Alignment.Center, false, foreColor, Color.Transparent, 1, false, false, null);
					}
				}
				// Vertical bars stack the toolstrip items vertically.
				_splitter.toolStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;

				_splitter.plusButton.Size = new Size((int)Width, (int)Width);
				_splitter.minusButton.Size = _splitter.plusButton.Size;

				y = 5 + (stops[endIndex - 1] + offset) * zoom;
				x = ButtonsLength();
				_splitter.buttonPanel.Location = new Point(0, (int)Math.Round(y));
				_splitter.buttonPanel.Size = new Size((int)Width, (int)x);

				AddRectangle(0, y + x, Width, 3, DashStyle.Solid, SystemColors.Control, SystemColors.Control, 1);

			}

			// Adding pages is allowed below 100 stops and removing them while more than 2 remain.
			_splitter.plusButton.Enabled = endIndex < 100;
			_splitter.minusButton.Enabled = endIndex > 2;
			base.BuildShapes();
		}

		//---------------------------------------------------------
		public override int OnMouseDown_(MouseEventArgs args, ref bool handled)
		{
			if (args.Button != MouseButtons.Left)
				return 0;

			this._modifiedStops = null;
			Positions localPositions = this.getPositions(args.X, args.Y, 0);

			// at least close to the paginator ?
			if ((localPositions & Positions.Inside) == 0)
				return 0;

			CurrentMode = Mode.Paginating;
			double z = _splitter.Horizontal ? args.X : args.Y;
			WellaZa.GraphicPanel control = this.Host;

			double[] stops = _splitter.Stops;
			if (stops == null)
				return 0;

			double zoom = _splitter.Zoom;
			double offset = _splitter.Offset;

			// did we start dragging one of the stop ?
			if (HitStop(ref z, out _draggedIndex, 3))
			{
				_modifiedStops = (double[])stops.Clone();
				// Without resizing, the first and last stops cannot be grabbed, since moving them
				// would change the bar's extent.
				if (!this.CanResize)
				{
					if ((_draggedIndex <= 0) || (this._modifiedStops.Length - 1 == _draggedIndex))
						return 0;
				}
				this.SetDraggedObject(args.X, args.Y, localPositions);
				DragInProgress = true;
				return 1;
			}

			// did we start dragging the last vertical bar ?
			else if (Math.Abs(ButtonsLength() + (stops[stops.Length - 1] + offset) * zoom + 8 - z) < 3)
			{
				if (!this.CanResize)
				{
					return 0;
				}
				_draggedIndex = stops.Length;
				_modifiedStops = (double[])stops.Clone();
				this.SetDraggedObject(args.X, args.Y, localPositions);
				DragInProgress = true;
				return 1;
			}

			// did we start dragging the bar ?
			else if (stops != null
				&& (z >= (stops[0] + offset) * zoom) && (z <= (stops[stops.Length - 1] + offset) * zoom)
				&& this.CanMove)
			{
				control.Cursor = _splitter.Horizontal ? Cursors.NoMoveHoriz : Cursors.NoMoveVert; 
				_draggedIndex = -1;
				_modifiedStops = (double[])stops.Clone();
				this.SetDraggedObject(args.X, args.Y, localPositions);
				DragInProgress = true;
				return 1;
			}
			return 0;
		}

		//---------------------------------------------------------
		public override int OnMouseUp_(MouseEventArgs args, ref bool handled)
		{
			if (CurrentMode == Mode.Paginating)
				CurrentMode = Mode.Default;

			double zz, z0;
			Positions _mpos1;
			// zz holds the start X and z0 the start Y. The branch below picks the one that matches
			// the bar's direction.
			WellaZa.GraphicObject @object = getDraggedObject(out zz, out z0, out _mpos1);
			if (@object != this)
				return 0;

			// we are sure to be dragging this here, since we started it earlier

			// moved by less than 1.5 pixels ? nothing to do
			double z = 0;

			if (_splitter.Horizontal)
			{
				z0 = zz;
				// A whole-bar drag measures the offset from the press point. A stop drag uses the
				// absolute pointer position.
				if (_draggedIndex < 0)
					z = args.X - zz;
				else
					z = args.X;
			}
			else
			{
				if (_draggedIndex < 0)
					z = args.Y - z0;
				else
					z = args.Y;
			}

			// A whole-bar drag that may not move is forced to count as no movement.
			if (!this.CanMove)
				if (_draggedIndex < 0) // started draging the vertical bar that moves all
					z0 = z;
			// Less than 1.5 pixels of travel counts as a click: the preview is dropped and nothing
			// is committed.
			if (Math.Abs(z0 - z) < 1.5)  // no move, i.e. simply a double click
			{
				ClearDraggedObject();
				this._modifiedStops = null;
				Host.Cursor = Cursors.Default;
				BuildShapes();
				DragInProgress = false;
				return 1;
			}

			// Pixels become stop units by dividing by zoom only. The offset cancels in the
			// differences used below.
			z /= _splitter.Zoom;
			z0 /= _splitter.Zoom;

			// user dragged pagination's stops.
			if (!this.CanResize && _draggedIndex >= 0 && _draggedIndex < _splitter.Stops.Length)
			{
				// forbid cross-overs.
				double min = _splitter.Stops[0] + 8;
				double max = _splitter.Stops[_splitter.Stops.Length - 1] - 8;
				double zzz = _splitter.Stops[_draggedIndex] + z - z0;
				if (zzz < min) zzz = min;
				if (zzz > max) zzz = max;
				this.MoveStop(_draggedIndex, zzz);
			}
			else if (_draggedIndex < 0)
				this.MoveStop(_draggedIndex, z);                       // moves all
			else if (_draggedIndex >= _splitter.Stops.Length)
				this.MoveStop(_draggedIndex, _splitter.Stops[_draggedIndex - 1] + (ButtonsLength() + 8) + z - z0);	// On last bar
			else
				this.MoveStop(_draggedIndex, _splitter.Stops[_draggedIndex] + z - z0);

			// A copy is stored so later previews cannot change the committed stops. The callback
			// receives the splitter and its new stops.
			_splitter.Stops = (double[])_modifiedStops.Clone();
			if (_splitter.StopChangedCallback != null)
				_splitter.StopChangedCallback(_splitter, _splitter.Stops);
			ClearDraggedObject();
			_modifiedStops = null;
			Host.Cursor = Cursors.Default;
			BuildShapes();
			DragInProgress = false;
			return 1;
		}

		/// <summary>
		/// While this object is dragged it updates the preview and cursor and returns 1. Otherwise
		/// it only sets a hover cursor and returns 0.
		/// </summary>
		public override int OnMouseMove_(double x, double y, ref bool handled)
		{
			double zz, z0;
			Positions _mpos1;
			WellaZa.GraphicObject dragged = getDraggedObject(out zz, out z0, out _mpos1);

			double z, start;
			Cursor cursor, cursor2;
			if (_splitter.Horizontal)
			{
				z = x;
				start = zz;
				cursor = Cursors.VSplit;
				cursor2 = Cursors.NoMoveHoriz; // move splitter
			}
			else
			{
				z = y;
				start = z0;
				cursor = Cursors.HSplit;
				cursor2 = Cursors.NoMoveVert; // move splitter
			}
			WellaZa.GraphicPanel control = this.Host;
			double[] stops = _splitter.Stops;

			if (dragged == this)
			{
				// Travel is recomputed from the drag start each time, matching MoveStop's use of
				// the committed stops.
				z /= _splitter.Zoom;
				start /= _splitter.Zoom;

				// if this._draggedIndex == -1, then dragging the paginator ( standard or zoom )
				if (this._draggedIndex < 0)
				{
					// if this.CanMove == false, then forbid dragging the paginator
					if (!this.CanMove)
						return 0;

					bool b7 = this.MoveStop(this._draggedIndex, z - start);
					this.BuildShapes();
					// The No cursor shows that a clamp stopped the move.
					if (b7)
					{
						if (control.Cursor != cursor2)
							control.Cursor = cursor2;
					}
					else
					{
						if (control.Cursor != Cursors.No)
							control.Cursor = Cursors.No;
					}
					return 1;
				}

				// below this point can be any other stop than [0] and the last one

				bool b8;
				// The same clamping as in OnMouseUp_, so the preview matches what a release would
				// commit.
				if (this._draggedIndex >= _splitter.Stops.Length)       // we are a stop on the ( inactive ) last bar
					b8 = this.MoveStop(this._draggedIndex, (_splitter.Stops[this._draggedIndex - 1] + (ButtonsLength() + 8) + z) - start);
				else if ((this.CanResize == false)
					&& _splitter.Stops[this._draggedIndex] + z - start < _splitter.Stops[0] + 8)     // too close to the first stop
					b8 = this.MoveStop(this._draggedIndex, _splitter.Stops[0] + 8);
				else if ((this.CanResize == false)
					&& _splitter.Stops[this._draggedIndex] + z - start > _splitter.Stops[_splitter.Stops.Length - 1] - 8) // too close to the end
					b8 = this.MoveStop(this._draggedIndex, _splitter.Stops[_splitter.Stops.Length - 1] - 8);
				else
					b8 = this.MoveStop(this._draggedIndex, _splitter.Stops[this._draggedIndex] + z - start);                     // dragging any stop between first and last
				this.BuildShapes();
				if (b8)
				{
					if (control.Cursor != cursor)
						control.Cursor = cursor;
				}
				else
				{
					if (control.Cursor != Cursors.No)
						control.Cursor = Cursors.No;
				}
				return 1;
			}

			// not dragging anything during a hover
			int splitterIndex;
			if (this.HitStop(ref z, out splitterIndex, 3))
			{
				if (control.Cursor != cursor)
					control.Cursor = cursor;
			}
			else if (stops != null
				&& Math.Abs(ButtonsLength() + (stops[stops.Length - 1] + _splitter.Offset) * _splitter.Zoom + 8 - z) < 3)
			{
				if (control.Cursor != cursor)
					control.Cursor = cursor;
			}
			else
			{
				if (control.Cursor != Cursors.Default)
					control.Cursor = Cursors.Default;
			}

			return 0;
		}

		/// <summary>
		/// Drops the drag and its preview without redrawing or resetting the cursor or
		/// DragInProgress.
		/// </summary>
		public override void Abort()
		{
			ClearDraggedObject();
			this._modifiedStops = null;
		}

		/// <summary>
		/// Escape cancels a drag of this object and redraws from the committed stops. It returns 1
		/// when it did so.
		/// </summary>
		public override int HandleKeyPress(KeyPressEventArgs @event, ref bool handled)
		{
			switch (@event.KeyChar)
			{
				// ESC = move cancel
				case (char)27:
					double _mouseX, _mouseY;
					Positions positions;
					WellaZa.GraphicObject dragged = getDraggedObject(out _mouseX,
						out _mouseY, out positions);
					if (dragged == this)
					{
						ClearDraggedObject();
						this._modifiedStops = null;
						Host.Cursor = Cursors.Default;
						BuildShapes();
						DragInProgress = false;
						return 1;
					}
					break;
			}
			return 0;
		}
	}
}
