/*
 * Holds the state of one distance-step diagram editor: a viewport object tree of rows, description
 * and diagram columns, signals, signal lines and textboxes, together with grid settings, zoom,
 * scroll offsets, selection and edit mode. The host forwards mouse, key, scroll and wheel events;
 * each handler converts screen pixels to diagram coordinates through zoom, x/y and the scroll
 * offsets, passes them to the viewport, and raises Invalidate so the host calls draw. Diagrams are
 * loaded from XML or from a plain-text or binary object stream, where objects are first created
 * flat and recorded in id maps and are then linked to their parents, sorted and connected in later
 * passes. Undo and redo keep whole cloned DSD instances and swap their fields in. Static members
 * hold shared drawing styles, text defaults, cursors, export sections and tilde-key translation
 * helpers that every instance sees.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using GalriVia;
using System.Resources;
using System.Linq;

namespace FS5FunctionDiagram
{	public class DSD
	{
		#region VARIABLES

		#region static

		/// <summary>
		/// Default of the value exposed through ScaleFactor; static, so one setting applies to
		/// every diagram.
		/// </summary>
		private static double scaleFactor = 144d;
		/// <summary>
		/// Constant false, so code that branches on it always takes the non-fake DPI path.
		/// </summary>
		internal static bool isFakeDPI
		{
			get { return false; }
		}

		/// <summary>
		/// Shared static drawing styles. Each GraphicStyle is built from a width, two colours and a
		/// dash style; pairs such as BlackFrameWhiteStyle (Black, White) and ErrorBorderStyle (Red,
		/// Transparent) show the first colour as the frame and the second as the fill. Styles with
		/// a setter can be replaced globally, which changes every later drawing that reads them;
		/// the getter-only ones keep their initial instance.
		/// </summary>
		internal static class Styles
		{
			/// <summary>
			/// Static field initializers run in textual order, so these two colours must stay above
			/// the styles that use them (the selection styles and ErrorTransparentStyle); moved
			/// below, those styles would be built from Color.Empty. Alpha 128 gives a
			/// half-transparent gray, alpha 50 a faint orange-red.
			/// </summary>
			internal static Color SelectionColor = Color.FromArgb(128, Color.Gray);
			internal static Color TransparentErrorColor = Color.FromArgb(50, 249, 96, 11);

			/// <summary>
			/// Bold and thin lines differ only in width (5 against 3); both are solid black.
			/// </summary>
			private static GraphicStyle diagramLineBold = new GraphicStyle(5f, Color.Black, Color.Black, DashStyle.Solid);
			public static GraphicStyle DiagramLineBold { get { return diagramLineBold; } }

			private static GraphicStyle diagramLineThin = new GraphicStyle(3f, Color.Black, Color.Black, DashStyle.Solid);
			public static GraphicStyle DiagramLineThin { get { return diagramLineThin; } }

			private static GraphicStyle signalConnectorLine = new GraphicStyle(2, Color.Black, Color.Black, DashStyle.Solid);
			public static GraphicStyle SignalConnectorLine
			{
				get { return signalConnectorLine; }
				set { signalConnectorLine = value; }
			}

			private static GraphicStyle blackLine2 = new GraphicStyle(2, Color.Black, Color.Black, DashStyle.Solid);
			public static GraphicStyle BlackLine2 { get { return blackLine2; } }

			private static GraphicStyle blackLine1 = new GraphicStyle(1, Color.Black, Color.Black, DashStyle.Solid);
			public static GraphicStyle BlackLine1
			{
				get { return blackLine1; }
				set { blackLine1 = value; }
			}

			private static GraphicStyle grayline1 = new GraphicStyle(1, Color.Gray, Color.Gray, DashStyle.Solid);
			public static GraphicStyle GrayLine1 { get { return grayline1; } }

			/// <summary>
			/// Frame in black, fill in the half-transparent SelectionColor; the NoBorder variant
			/// below uses a transparent frame with the same fill.
			/// </summary>
			private static GraphicStyle selectionStyleBorder = new GraphicStyle(1, Color.Black, SelectionColor, DashStyle.Solid);
			public static GraphicStyle SelectionStyleBorder
			{
				get { return selectionStyleBorder; }
				set { selectionStyleBorder = value; }
			}

			private static GraphicStyle selectionStyleNoBorder = new GraphicStyle(1, Color.Transparent, SelectionColor, DashStyle.Solid);
			public static GraphicStyle SelectionStyleNoBorder
			{
				get { return selectionStyleNoBorder; }
				set { selectionStyleNoBorder = value; }
			}
			
			private static GraphicStyle blackFrameTransparentStyle = new GraphicStyle(1, Color.Black, Color.Transparent, DashStyle.Solid);
			public static GraphicStyle BlackFrameTransparentStyle
			{
				get { return blackFrameTransparentStyle; }
				set { blackFrameTransparentStyle = value; }
			}

			private static GraphicStyle blackFrameWhiteStyle = new GraphicStyle(1, Color.Black, Color.White, DashStyle.Solid);
			public static GraphicStyle BlackFrameWhiteStyle
			{
				get { return blackFrameWhiteStyle; }
				set { blackFrameWhiteStyle = value; }
			}

			private static GraphicStyle noFrameWhiteStyle = new GraphicStyle(1, Color.Transparent, Color.White, DashStyle.Solid);
			public static GraphicStyle NoFrameWhiteStyle
			{
				get { return noFrameWhiteStyle; }
				set { noFrameWhiteStyle = value; }
			}

			/// <summary>
			/// Red frame with a transparent fill, so only the outline of an erroneous object is
			/// marked.
			/// </summary>
			private static GraphicStyle errorBorderStyle = new GraphicStyle(1, Color.Red, Color.Transparent, DashStyle.Solid);
			public static GraphicStyle ErrorBorderStyle
			{
				get { return errorBorderStyle; }
				set { errorBorderStyle = value; }
			}

			private static GraphicStyle blackDashedLine1 = new GraphicStyle(1, Color.Black, Color.Black, DashStyle.Dash);
			public static GraphicStyle BlackDashedLine1 { get { return blackDashedLine1; } }

			private static GraphicStyle blackDashedFrame1 = new GraphicStyle(1, Color.Black, Color.Transparent, DashStyle.Dash);
			public static GraphicStyle BlackDashedFrame1 { get { return blackDashedFrame1; } }

			/// <summary>
			/// Fixed half-transparent light gray, independent of the per-diagram GridColor that is
			/// saved with each diagram.
			/// </summary>
			private static GraphicStyle gridStyle = new GraphicStyle(1, Color.FromArgb(128, Color.LightGray), Color.FromArgb(128, Color.LightGray), DashStyle.Solid);
			public static GraphicStyle GridStyle { get { return gridStyle; } }

			private static GraphicStyle errorTransparentStyle = new GraphicStyle(1, TransparentErrorColor, TransparentErrorColor, DashStyle.Solid);
			public static GraphicStyle ErrorTransparentStyle { get { return errorTransparentStyle; } }
		}

		/// <summary>
		/// Static, so it is shared by every DSD instance. MouseDown and MouseUp set it while they
		/// run and clear it at their end; MouseMove returns at once while it is set, so a move
		/// event cannot interleave with a press or release being handled.
		/// </summary>
		internal static bool ignoreEvents = false;
		/// <summary>Minimum arrow height. In pixels.</summary>
		private static double minimumArrowHeight = 10d;

		#region translation
		/// <summary>
		/// Length unit setting, defaulting to millimetres; static and read or written through
		/// UnitLength.
		/// </summary>
		private static FTUnitLength unitLength = FTUnitLength.Unit_mm;
		public static FTUnitLength UnitLength
		{
			get { return unitLength; }
			set { unitLength = value; }
		}
		/// <summary>
		/// Filled by copyDiagram with the sections of the export document it is building, and set
		/// back to null when that export ends, on success and on failure. Static, so other code can
		/// reach the current export sections while copyDiagram is running.
		/// </summary>
		private static System.Xml.XmlElement symbolGraphicsSection = null;
		public static System.Xml.XmlElement SymbolGraphicsSection
		{
			get { return symbolGraphicsSection; }
			set { symbolGraphicsSection = value; }
		}
		private static System.Xml.XmlElement circuitObjectsSection = null;
		public static System.Xml.XmlElement CircuitObjectsSection
		{
			get { return circuitObjectsSection; }
			set { circuitObjectsSection = value; }
		}
		#endregion

		/// <summary>
		/// Constant margin in diagram units; ZoomToFit adds one and a half of it (45) to the
		/// content extent.
		/// </summary>
		public static int ViewportMargin
		{
			get { return 30; }
		}

		/// <summary>Controls the minimum width of description and diagram columns.</summary>
		private static double minimumColumnWidth = 10;
		/// <summary>Controls the minimum width of description and diagram columns.</summary>
		public static double MinimumColumnWidth { get { return minimumColumnWidth; } }

		#region font
		/// <summary>
		/// Static text defaults. A new DSD builds its currentFormat from them, and
		/// StartTransferFormat overwrites them when the dialog's set-as-default option is chosen,
		/// so the change reaches every DSD created afterwards.
		/// </summary>
		private static System.Drawing.Font defaultFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
		private static HorizontalAlignment defaultHAlign = HorizontalAlignment.Left;
		private static VerticalAlignment defaultVAlign = VerticalAlignment.Top;
		private static bool defaultDrawFrame = true;
		private static System.Drawing.Color defaultTextColor = Color.Black;
		internal static System.Drawing.Font DefaultFont
		{
			get { return DSD.defaultFont; }
			set { DSD.defaultFont = value; }
		}
		internal static bool DefaultDrawFrame
		{
			get { return DSD.defaultDrawFrame; }
			set { DSD.defaultDrawFrame = value; }
		}
		internal static System.Drawing.Color DefaultTextColor
		{
			get { return defaultTextColor; }
			set { defaultTextColor = value; }
		}
		internal static HorizontalAlignment DefaultHAlign
		{
			get { return defaultHAlign; }
			set { defaultHAlign = value; }
		}
		internal static VerticalAlignment DefaultVAlign
		{
			get { return defaultVAlign; }
			set { defaultVAlign = value; }
		}
		#endregion

		/// <summary>Translation dictionary.</summary>
		public static System.Collections.Generic.Dictionary<string, string> TranslateDic
		{
			get { return DSD.translateDic; }
			set { DSD.translateDic = value; }
		}

		/// <summary>
		/// Static translation table, shared by all instances and replaceable as a whole through
		/// TranslateDic.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, string> translateDic = new Dictionary<string, string>();

		/// <summary>Minimum arrow height. In pixel.</summary>
		public static double MinimumArrowHeight { get { return minimumArrowHeight; } }

		#region cursors

		/// <summary>
		/// Both cursors start as null and are loaded on first use from embedded resource bytes.
		/// </summary>
		private static System.Windows.Forms.Cursor connectCursor = null;
		private static System.Windows.Forms.Cursor formatCursor = null;

		internal static System.Windows.Forms.Cursor ConnectCursor
		{
			get
			{
				// The cursor is created only once; assigning null through the setter makes the
				// next read load it from the resource again. The memory stream is disposed right
				// after the Cursor constructor returns.
				if (connectCursor == null)
				{
					using (MemoryStream ms = new MemoryStream(Properties.Resources.cursorConnect))
						connectCursor = new System.Windows.Forms.Cursor(ms);
				}
				return connectCursor;
			}
			set { connectCursor = value; }
		}

		internal static System.Windows.Forms.Cursor FormatCursor
		{
			get
			{
				if (formatCursor == null)
				{
					using (MemoryStream ms = new MemoryStream(Properties.Resources.cursorFormat))
						formatCursor = new System.Windows.Forms.Cursor(ms);
				}
				return formatCursor;
			}
			set { formatCursor = value; }
		}
		#endregion

		/// <summary>Use this value to increase or decrease the size (mostly when having problems with the DPIs). E.g. 1.0732</summary>
		public static double ScaleFactor
		{
			get { return scaleFactor; }
			set { scaleFactor = value; }
		}

		/// <summary>Replaces all texts in control or tooltips starting with ~ by their result in tildedic.</summary>
		/// <param name="control">Control to do the translation on.</param>
		/// <param name="tildeDic">Dictionary of translations.</param>
		/// <param name="toolTip">Tooltip component receiving translated tooltips.</param>
		public static void ReplaceTildeTexts(Control control, Dictionary<string, string> tildeDic, ToolTip toolTip)
		{
			try
			{
				if (control.Text.StartsWith("~") && tildeDic.ContainsKey(control.Text))
				{
					// When the control's text is a known key and its Tag is also a "~" string, the
					// Tag is used as the key for the tooltip and the control's text is left
					// unchanged. If that Tag is not in tildeDic, the lookup throws and the catch
					// below ends the walk at this control.
					if (control.Tag != null && control.Tag.GetType() == typeof(string) && (control.Tag as string).StartsWith("~"))
						toolTip.SetToolTip(control, tildeDic[control.Tag as string]);
					else
						control.Text = tildeDic[control.Text];
				}
				// ComboBox items are replaced in place by index; non-string items are skipped
				// because the "as string" cast yields null.
				if (control is ComboBox)
				{
					var cb = control as ComboBox;
					for (int i = 0; i < cb.Items.Count; i++)
					{
						string str = cb.Items[i] as string;
						if (str != null && str.StartsWith("~") && tildeDic.ContainsKey(str))
							cb.Items[i] = tildeDic[str];
					}
				}
				// Tool strip items are not Controls, so they are not reached by the recursion
				// below and are handled here; a ToolStripComboBox gets its items translated
				// instead of its text and tooltip.
				if (control is ToolStrip)
				{
					foreach (ToolStripItem item in (control as ToolStrip).Items)
					{
						if (!(item is ToolStripComboBox))
						{
							if (item.Text.StartsWith("~") && tildeDic.ContainsKey(item.Text))
								item.Text = tildeDic[item.Text];

							if (item.ToolTipText.StartsWith("~") && tildeDic.ContainsKey(item.ToolTipText))
								item.ToolTipText = tildeDic[item.ToolTipText];
						}
						else
						{
							var tscb = item as ToolStripComboBox;
							for (int i = 0; i < tscb.Items.Count; i++)
							{
								string str = tscb.Items[i] as string;
								if (str != null && str.StartsWith("~") && tildeDic.ContainsKey(str))
									tscb.Items[i] = tildeDic[str];
							}
						}
					}
				}
				// Recursion into child controls; the same dictionary and tooltip component are
				// passed down.
				foreach (Control c in control.Controls)
				{
					ReplaceTildeTexts(c, tildeDic, toolTip);
				}
			}
			catch (Exception e)
			{
				SharedTools.Log("ReplaceTildeTexts failed: " + e.Message);
			}
		}

		/// <summary>Adds all tildes in control and it's subcontrols to the dictionary.</summary>
		/// <param name="control">control to analyze.</param>
		/// <param name="controlDic">dictionary to fill.</param>
		public static void FillTildeTexts(Control control, Dictionary<Control, string> controlDic)
		{
			try
			{
				// A null dictionary is replaced by a new one local to this call.
				if (controlDic == null)
					controlDic = new Dictionary<Control, string>();
				// Records the original "~" key per control so texts can be translated again later.
				// The control text is preferred; the Tag is used only when the text is empty and
				// the Tag is a "~" string. A control already in the dictionary keeps its first
				// recorded key.
				if (control.Text.StartsWith("~") && !controlDic.ContainsKey(control))
					controlDic.Add(control, control.Text);
				else if (control.Text == "" && control.Tag != null && control.Tag.GetType() == typeof(string) && (control.Tag as string).StartsWith("~") && !controlDic.ContainsKey(control))
					controlDic.Add(control, control.Tag as string);
				foreach (System.Windows.Forms.Control c in control.Controls)
				{
					FillTildeTexts(c, controlDic);
				}
			}
			catch (Exception e)
			{
				SharedTools.Log("FillTildeTexts failed: " + e.Message);
			}
		}

		/// <summary>
		/// Divides the pixel count by dpi and multiplies by 0.254; for example 192 pixels at 96 dpi
		/// give 2 × 0.254 = 0.508. A negative result, or any exception, gives -1.
		/// </summary>
		internal static double convertPixelToMm(double pixel, double dpi)
		{
			try
			{
				double d = -1;
				d = pixel / dpi * 0.254;
				if (d < 0)
				{
					return -1;
				}
				return d;
			}
			catch (Exception)
			{
				return -1;
			}
		}
		/// <summary>
		/// Stable in-place insertion sort: an element only moves past neighbours that compare
		/// strictly greater, so equal elements keep their order. Quadratic in the worst case.
		/// Example with [3, 1, 2]: key 1 shifts 3 right giving [1, 3, 2]; key 2 shifts 3 right
		/// giving [1, 2, 3]. Throws ArgumentNullException for a null list or comparison.
		/// </summary>
		internal static void InsertionSort<T>(IList<T> list, Comparison<T> comparison)
		{
			if (list == null) throw new ArgumentNullException("list");
			if (comparison == null) throw new ArgumentNullException("comparison");

			int count = list.Count;
			for (int j = 1; j < count; j++)
			{
				T key = list[j];

				int i = j - 1;
				// Shifts every element greater than key one slot right; the loop stops at the
				// first element not greater, or before index 0.
				for (; i >= 0 && comparison(list[i], key) > 0; i--)
				{
					list[i + 1] = list[i];
				}
				// i + 1 is the gap left by the shifting, which is the key's sorted position.
				list[i + 1] = key;
			}
		}
		/// <summary>
		/// Inverse of convertPixelToMm: divides by 0.254 and multiplies by dpi, so 0.254 at 96 dpi
		/// gives 96. Infinite or NaN input throws ArgumentOutOfRangeException before the
		/// calculation; a negative result gives -1.
		/// </summary>
		internal static double convertMmToPixel(double mm, double dpi)
		{
			if (double.IsInfinity(mm) | double.IsNaN(mm)) throw new ArgumentOutOfRangeException("mm");
			try
			{
				double d = -1;

				d = mm / 0.254 * dpi;
				if (d < 0)
				{
					return -1;
				}
				return d;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		#endregion

		#region dynamic

		/// <summary>
		/// Maps original objects to their copies while the viewport tree is cloned; Clone and
		/// applyState clear it before and after use so entries of one clone never leak into the
		/// next.
		/// </summary>
		private Dictionary<GraphicObject, GraphicObject> cloneDic = new Dictionary<GraphicObject, GraphicObject>();

		private OpenHelp help = null;
		public OpenHelp Help
		{
			get { return help; }
			set { help = value; }
		}

		/// <summary>
		/// Current tool or interaction state; starts in Select and is changed by the tool methods,
		/// KeyDown (Escape) and MouseUp (end of a move).
		/// </summary>
		private EditMode diagramMode = EditMode.Select;
		/// <summary>zoom steps of 0.5</summary>
		private double zoom = 1;
		/// <summary>
		/// Root of the object tree. It stays null for a DSD built with the parameterless
		/// constructor until a reader or Clone assigns it; Overlays and SignalLines throw
		/// DataStructureCorruptedException while it is null.
		/// </summary>
		private ViewportGraphic viewport;

		/// <summary>Contains metric values (not pixel).</summary>
		private double x, y;
		/// <summary>
		/// Scroll offsets in diagram units: Scroll stores the scrollbar value divided by zoom. They
		/// are added when mouse positions are mapped into the diagram and subtracted from x and y
		/// when drawing.
		/// </summary>
		private double xOffset, yOffset;
		/// <summary>Zoom factor. Bounds: 0.5-10 (multiplied by the DPI factor).</summary>
		public double Zoom
		{
			get
			{ return zoom; }
			// The stored zoom includes the DPI factor, so reading Zoom and writing the same value
			// back multiplies by the factor again; MouseWheel divides by the factor first for this
			// reason.
			set
			{
				// Example with a DPI factor of 1.5: value 2 stores 3, value 0.2 clamps to 0.5 and
				// stores 0.75, value 12 clamps to 10 and stores 15.
				double faktor = DpiFactor;
				if (value < 0.5)
					zoom = 0.5 * faktor;
				else if (value > 10)
					zoom = 10 * faktor;
				else
					zoom = value * faktor;
				// Resizes the viewport and asks the host to repaint, so each zoom change is
				// visible at once.
				Recalculate();
				OnInvalidate();
			}
		}

		private bool signalArrowSelected = false;
		private bool textSelected = false;

		/// <summary>Distance from the bottom of the last row to the top edge of the viewport in metric values (this space might be used by the arrow motion).</summary>
		public double Height
		{ get { if (viewport == null) return 0d; double a, b; if (viewport.getToplevelCoordinates(out a, out a, out a, out b)) return b + y; else return viewport.Height + y; } }
		/// <summary>Distance from the right of the last row to the left edge of the viewport in metric values (this space might be used by the diagram column motion).</summary>
		public double Width
		{ get { if (viewport == null) return 0d; double a, b; if (viewport.getToplevelCoordinates(out a, out b, out a, out a)) return b + x; else return viewport.Width + x; } }

		public double YOffset
		{
			get { return yOffset; }
		}

		public double XOffset
		{
			get { return xOffset; }
		}

		/// <summary>
		/// Last position seen by MouseMove; an event at the same position is treated as no movement
		/// and returns early.
		/// </summary>
		private Point lastMouseLocation = Point.Empty;
		/// <summary>
		/// Default metric sizes of a new diagram: rows 150 high, a description column 120 wide, 11
		/// steps of 30 each. Readers and the properties dialog overwrite them.
		/// </summary>
		private double rowHeight = 150;
		/// <summary>
		/// Maps each object type to the set of objects of that type. rebuildTypeDic clears it and
		/// has the viewport register its objects again; the text-box pass after loading reads the
		/// TextboxGraphic entry.
		/// </summary>
		private Dictionary<Type, Dictionary<GraphicObject, bool>> typedic = new Dictionary<Type, Dictionary<GraphicObject, bool>>();
		/// <summary>Width of rows. Affects only new rows! Metric value.</summary>
		private double descriptionColumnWidth = 120;
		/// <summary>Number of description columns (if differing from 1).</summary>
		private int descriptionColumnCount = 1;
		/// <summary>Number of diagram column steps (but not total number of diagram columns!).</summary>
		private int stepCount = 11;
		/// <summary>Width of a diagram column step.</summary>
		private double stepWidth = 30;

		/// <summary>
		/// Interaction flags; MouseDown sets mouseDown, MouseMove sets or clears mouseMoving, and
		/// MouseUp clears all three.
		/// </summary>
		private bool dragging = false;
		private bool mouseDown = false;
		private bool mouseMoving = false;

		/// <summary>Suppresses saving undo states while true.</summary>
		private bool suppressUndo = false;

		/// <summary>MouseDown has added a graphic object into the cursor. Only needed for keyboard actions.</summary>
		private bool leftMouseDown = false;

		private bool editable = true;
		/// <summary>
		/// serialize resets it to 0 before building the XML.
		/// </summary>
		private int idCounter;
		private GraphicObject selectedObject = null;
		/// <summary>
		/// Top-level bounding rectangle per object, rebuilt from scratch by CollectObjects and read
		/// by IsHit; objects not collected there are never hit.
		/// </summary>
		private Dictionary<GraphicObject, RectangleF> boundingBoxDic = new Dictionary<GraphicObject, RectangleF>();
		private Color gridColor = Color.FromArgb(128, Color.LightGray);
		/// <summary>
		/// Built from the static text defaults when the DSD is constructed, so later changes to
		/// those defaults do not alter existing instances.
		/// </summary>
		private TextFormat currentFormat = new TextFormat(DSD.DefaultFont, DSD.DefaultTextColor, true, DSD.DefaultHAlign, DSD.DefaultVAlign, false);

		/// <summary>
		/// Lookup tables used while reading a stream: id to point values, child id to parent id
		/// (exposed as IdParentMap), id to created object, id to attribute value, id to skeleton.
		/// Only the parameterless constructor creates them.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<double>> idPointMap;
		private System.Collections.Generic.Dictionary<int, int> idSubMap;
		private System.Collections.Generic.Dictionary<int, GraphicObject> idObjectMap;
		private System.Collections.Generic.Dictionary<GraphicObject, int> objectIdMap;
		private System.Collections.Generic.Dictionary<int, int> idAttributeMap;
		private System.Collections.Generic.Dictionary<int, ObjectSkeleton> idSkeletonMap;
		/// <summary>
		/// Whole DSD clones used for undo and redo; the last element of each list is the most
		/// recent state.
		/// </summary>
		private System.Collections.Generic.List<DSD> undoList = new System.Collections.Generic.List<DSD>();
		private System.Collections.Generic.List<DSD> redoList = new System.Collections.Generic.List<DSD>();

		internal bool IsEditable
		{
			get { return editable; }
			set { editable = value; }
		}
		private Positions resizePosition;
		internal Positions ResizePosition
		{
			get { return resizePosition; }
			set { resizePosition = value; }
		}
		/// <summary>
		/// Press position in screen pixels (e.X, e.Y), not in diagram units; MouseUp sets both
		/// anchors back to 0 when a move ends.
		/// </summary>
		private double xDragStart;
		internal double AnchorX
		{
			get { return xDragStart; }
			set { xDragStart = value; }
		}
		private double yDragStart;
		internal double AnchorY
		{
			get { return yDragStart; }
			set { yDragStart = value; }
		}
		internal GraphicObject SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		/// <summary>Use this member do set the diagram mode.</summary>
		internal EditMode Mode
		{
			get
			{
				return diagramMode;
			}
			set
			{
				bool modeChanged = !(diagramMode == value);
				// Assigns without side effects; the tool methods refresh the cursor, recalculate
				// and invalidate themselves after setting it.
				diagramMode = value;
			}
		}

		internal bool IsMouseMoving
		{
			get { return mouseMoving; }
			set { mouseMoving = value; }
		}

		public bool IsMouseDown
		{
			get { return mouseDown; }
			set { mouseDown = value; }
		}

		public bool IsDragging
		{
			get { return dragging; }
			set { dragging = value; }
		}

		/// <summary>
		/// True when the selection is a row or any descendant of a row.
		/// </summary>
		public bool isRowSelected
		{
			get
			{
				GraphicObject dsdRow;
				// GetParent returns the row ancestor through its out parameter; only the boolean
				// result is needed here.
				if (selectedObject != null && (selectedObject.GetType() == typeof(RowGraphic) || selectedObject.GetParent(typeof(RowGraphic), out dsdRow)))
				{
					return true;
				}
				return false;
			}
		}

		internal bool IsLeftMouseDown
		{
			get { return leftMouseDown; }
		}

		internal int StepCount
		{
			get { return stepCount; }
			set { stepCount = value; }
		}

		internal double StepWidth
		{
			get { return stepWidth; }
			set { stepWidth = value; }
		}
		
		/// <summary>
		/// Returns -1 when there is no viewport, so callers checking an index below RowCount reject
		/// every index in that case.
		/// </summary>
		public int RowCount
		{
			get { if (viewport != null) return viewport.RowCount; else return -1; }
		}

		internal double RowHeight
		{
			get { return rowHeight; }
			set { rowHeight = value; }
		}

		internal double DescriptionColumnWidth
		{
			get { return descriptionColumnWidth; }
			set { descriptionColumnWidth = value; }
		}
		
		internal int DescriptionColumnCount
		{
			get { return descriptionColumnCount; }
			set { descriptionColumnCount = value; }
		}

		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; }
		}

		internal TextFormat CurrentFormat
		{
			get { return currentFormat; }
			set { currentFormat = value; }
		}

		/// <summary>
		/// Exposes the type registry that rebuildTypeDic refills.
		/// </summary>
		internal System.Collections.Generic.Dictionary<System.Type, System.Collections.Generic.Dictionary<GraphicObject, bool>> TypeDic
		{
			get { return typedic; }
			set { typedic = value; }
		}

		internal Dictionary<GraphicObject, GraphicObject> CloneDic
		{
			get { return cloneDic; }
			set { cloneDic = value; }
		}
		internal Dictionary<int, ObjectSkeleton> IdSkeletonMap
		{ get { return idSkeletonMap; } set { idSkeletonMap = value; } }
		internal Dictionary<int, int> IdAttributeMap
		{ get { return idAttributeMap; } set { idAttributeMap = value; } }
		/// <summary>
		/// The parent map is backed by the field named idSubMap: each entry maps a child id to its
		/// parent's id.
		/// </summary>
		internal Dictionary<int, int> IdParentMap
		{ get { return idSubMap; } set { idSubMap = value; } }
		internal Dictionary<int, GraphicObject> IdObjectMap
		{ get { return idObjectMap; } set { idObjectMap = value; } }
		internal Dictionary<int, List<double>> IdPointMap
		{ get { return idPointMap; } set { idPointMap = value; } }
		internal Dictionary<GraphicObject, int> ObjectIdMap
		{
			get { return objectIdMap; }
			set { objectIdMap = value; }
		}
		internal Dictionary<GraphicObject, RectangleF> BoundingBoxDic
		{ get { return boundingBoxDic; } set { boundingBoxDic = value; } }

		#region item selection

		/// <summary>Get or set if a signal arrow is selected.</summary>
		public bool IsSignalArrowSelected
		{
			get { return signalArrowSelected; }
			set { signalArrowSelected = value; }
		}

		private bool previewPrimitives = true;
		/// <summary>While set, moving and resizing objects is shown with preview primitives first.</summary>
		internal bool PreviewPrimitives
		{
			get { return previewPrimitives; }
		}

		/// <summary>True while there is a viewport whose preview list can be drawn.</summary>
		internal bool PreviewExists
		{
			get { return viewport != null; }
		}

		/// <summary>Drops the preview primitives of the viewport.</summary>
		internal void RemovePreview()
		{
			// Only clears when a viewport exists, so this never throws
			// DataStructureCorruptedException.
			if (viewport != null)
				Overlays.Clear();
		}

		private bool curveDrawing = false;
		/// <summary>Set while a diagram curve is being drawn node by node.</summary>
		internal bool CurveDrawing
		{
			get { return curveDrawing; }
			set { curveDrawing = value; }
		}

		private bool signalLineInProgress = false;
		/// <summary>Set while a signal line is being drawn point by point.</summary>
		internal bool SignalLineInProgress
		{
			get { return signalLineInProgress; }
			set { signalLineInProgress = value; }
		}

		/// <summary>Clears the selection.</summary>
		internal void deselect()
		{
			SelectedObject = null;
		}

		private bool objectsOutsideShown = false;
		/// <summary>When set, the viewport draws frames around the objects that lie outside it.</summary>
		public bool showObjectsOutsideDrawingArea
		{
			get { return objectsOutsideShown; }
			set { objectsOutsideShown = value; }
		}

		private bool dblClick = false;
		/// <summary>Set when a tool was chosen by double click; the tool then stays active after each use.</summary>
		public bool isDblClick
		{
			get { return dblClick; }
			set { dblClick = value; }
		}

		/// <summary>True if any object lies outside the viewport.</summary>
		public bool HasObjectsOutsideViewport
		{
			// Calls GetRectsOutsideViewport, which rebuilds BoundingBoxDic as a side effect of
			// every read.
			get { return GetRectsOutsideViewport().Count > 0; }
		}

		internal bool IsTextSelected
		{
			get { return textSelected; }
			set { textSelected = value; }
		}

		private bool resizableSelected = false;
		/// <summary>Get or set if an object is selected which can be resized.</summary>
		public bool IsResizableSelected
		{
			get { return resizableSelected; }
			set { resizableSelected = value; }
		}
		#endregion

		/// <summary>Ratio of the screen DPI to 96.</summary>
		internal double DpiFactor
		{
			// Opens a Graphics on the desktop window for each read and takes the larger of the
			// horizontal and vertical DPI divided by 96; at 144 dpi this gives 1.5.
			get
			{
				double factor = 1d;
				using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
				{
					factor = Math.Max(g.DpiX, g.DpiY) / 96d;
				}
				return factor;
			}
		}

		public int IdCounter
		{
			get { return idCounter; }
			set { idCounter = value; }
		}

		internal List<SignalLineGraphic> SignalLines
		{
			// Throws DataStructureCorruptedException when there is no viewport; the callers in
			// this class catch it and return or show a message.
			get
			{
				if (viewport == null)
					throw new DataStructureCorruptedException();
				return viewport.SignalLines;
			}
		}

		internal List<Primitive> Overlays
		{
			get
			{
				if (viewport == null)
					throw new DataStructureCorruptedException();
				return viewport.Overlays;
			}
		}

		internal ViewportGraphic Viewport
		{
			get { return viewport; }
		}

		#region ctor
		/// <summary>
		/// Creates a usable diagram with an empty viewport at metric origin (x, y). Undo recording
		/// is suppressed during setup. Zoom = 1 stores the DPI factor, then recalculates and raises
		/// Invalidate. The id maps are not created on this path; they exist only on DSDs built by
		/// the parameterless constructor.
		/// </summary>
		public DSD(double x, double y)
		{
			suppressUndo = true;
			this.viewport = new ViewportGraphic(0, 0, this);
			this.x = x;
			this.y = y;
			this.Zoom = 1;
			suppressUndo = false;
			Recalculate();
			BoundingBoxDic = new Dictionary<GraphicObject, RectangleF>();
		}

		/// <summary>
		/// Used by readers and Clone: only the id maps are created, the viewport stays null until
		/// the caller assigns one.
		/// </summary>
		public DSD()
		{
			idPointMap = new Dictionary<int, List<double>>();
			idSubMap = new Dictionary<int, int>();
			idObjectMap = new Dictionary<int, GraphicObject>();
			idAttributeMap = new Dictionary<int, int>();
			idSkeletonMap = new Dictionary<int, ObjectSkeleton>();
		}
		#endregion

		#region mouse events
		/// <summary>
		/// Handles a button press. Previews are cleared, the press position is kept as the drag
		/// anchor, and the position is mapped to diagram coordinates before the viewport handles
		/// it; the return value of the viewport handler decides whether a right click clears the
		/// selection. The viewport is recalculated and a repaint is requested.
		/// </summary>
		public void MouseDown(object sender, MouseEventArgs e)
		{
			double minX, maxX, minY, maxY;
			viewport.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);

			// Blocks MouseMove for the duration of this handler; it is cleared again at the end.
			ignoreEvents = true;
			xDragStart = e.X;
			yDragStart = e.Y;
			IsMouseMoving = false;
			IsMouseDown = true;
			try
			{
				// Throws when there is no viewport, in which case the handler returns here.
				Overlays.Clear();
			}
			catch (DataStructureCorruptedException)
			{
				return;
			}

			int callInvalidate = 0;
			if (viewport != null)
			{
				SharedTools.Log("MouseDown enter");
				if (e.Button == MouseButtons.Left)
				{
					leftMouseDown = true;
					// Screen to diagram mapping: pixel / zoom - x + xOffset. Example: e.X = 300,
					// zoom 1.5, x = 20, xOffset = 10 gives 200 - 20 + 10 = 190.
					callInvalidate = viewport.LeftMouseDown((double)e.X / zoom - x + xOffset, (double)e.Y / zoom - y + yOffset);
				}
				else if (e.Button == MouseButtons.Right)
				{
					callInvalidate = viewport.RightMouseDown((double)e.X / zoom - x + xOffset, (double)e.Y / zoom - y + yOffset);
					// A right click the viewport did not handle clears the selection, except while
					// moving or resizing so that an ongoing operation keeps its object.
					if (callInvalidate == 0 && Mode != EditMode.Move && Mode != EditMode.Resize)
					{
						SelectedObject = null;
					}
				}

				Recalculate();
				SharedTools.Log("MouseDown leave");
			}

			OnInvalidate();
			ignoreEvents = false;
		}

		/// <summary>
		/// Handles a release: only the left button is passed to the viewport. If the viewport did
		/// not handle it while in Move mode, the move ends: mode returns to Select, the selection
		/// is cleared and the anchors reset. All interaction flags are cleared afterwards.
		/// </summary>
		public void MouseUp(object sender, MouseEventArgs e)
		{
			ignoreEvents = true;
			if (viewport != null)
			{
				try
				{
					Overlays.Clear();
				}
				catch (DataStructureCorruptedException)
				{
					return;
				}

				int callInvalidate = 0;
				SharedTools.Log("MouseUp enter");
				if (e.Button == MouseButtons.Left)
				{
					leftMouseDown = false;
					callInvalidate = viewport.LeftMouseUp((double)e.X / zoom - x + xOffset, (double)e.Y / zoom - y + yOffset);
				}

				// callInvalidate stays 0 for a right-button release, so a right release in Move
				// mode also ends the move.
				if (callInvalidate == 0)
					if (diagramMode == EditMode.Move)
					{
						diagramMode = EditMode.Select;
						selectedObject = null;
						xDragStart = 0d;
						yDragStart = 0d;
					}
				Recalculate();
				SharedTools.Log("MouseUp leave");
				IsMouseMoving = false;
				IsMouseDown = false;
				IsDragging = false;
				OnInvalidate();
			}
			ignoreEvents = false;
		}

		/// <summary>
		/// Passes pointer motion to the viewport in diagram coordinates. Events are dropped while a
		/// press or release is handled, and when the position equals the last one seen, in which
		/// case IsMouseMoving is cleared.
		/// </summary>
		public void MouseMove(object sender, MouseEventArgs e)
		{
			if (ignoreEvents)
				return;

			try
			{
				Overlays.Clear();
			}
			catch (DataStructureCorruptedException)
			{
				return;
			}

			if (lastMouseLocation != e.Location)
			{
				IsMouseMoving = true;
				lastMouseLocation = e.Location;
			}
			else
			{
				IsMouseMoving = false;
				return;
			}
			int callInvalidate = 0;
			if (viewport != null)
				callInvalidate = viewport.MouseMove((double)e.X / zoom - x + xOffset, (double)e.Y / zoom - y + yOffset);
			OnInvalidate();
		}
		#endregion mouse events

		#region key events
		/// <summary>
		/// Escape returns to Select, clears the selection and recalculates, and the key is still
		/// passed to the viewport. A lone Shift, Alt (Menu) or Control press returns without
		/// reaching the viewport, so modifiers are only seen together with another key.
		/// </summary>
		public void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				Mode = EditMode.Select;
				SelectedObject = null;
				Recalculate();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey || e.KeyCode == System.Windows.Forms.Keys.Menu || e.KeyCode == System.Windows.Forms.Keys.ControlKey)
				return;

			if (viewport != null)
				viewport.KeyDown(e.KeyCode, e.Control, e.Shift, e.Alt);
			// Rebuilt after every forwarded key so TypeDic reflects objects the key handling added
			// or removed.
			rebuildTypeDic();
			OnInvalidate();
		}
		#endregion key events

		#region other events
		public void MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only the left button double click reaches the viewport.
			if (e.Button != MouseButtons.Left)
				return;

			SharedTools.Log("MousedoubleClick enter");
			if (viewport != null)
				viewport.MouseDoubleClick((double)e.X / zoom - x + xOffset, (double)e.Y / zoom - y + yOffset);
			SharedTools.Log("MousedoubleClick leave");
			OnInvalidate();
		}

		/// <summary>Manual horizontal or vertical scrolling.</summary>
		/// <param name="sender">scrollbar</param>
		/// <param name="e">event arguments which include newValue</param>
		public void Scroll(object sender, ScrollEventArgs e)
		{
			// The scrollbar value is in screen pixels; dividing by zoom gives diagram units.
			// Example: NewValue 300 at zoom 2 sets the offset to 150.
			if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
				xOffset = e.NewValue / zoom;
			else
				yOffset = e.NewValue / zoom;
			OnInvalidate();
		}

		/// <summary>mouse wheel rotation causes zooming around the mouse position.</summary>
		/// <param name="sender">panel where the mouse wheel action was detected</param>
		/// <param name="e">event arguments with information about the mouse action: location, mouse wheel action</param>
		public void MouseWheel(object sender, MouseEventArgs e)
		{
			// Zooms by steps of 0.5 around the mouse position. The stored zoom is divided by the
			// DPI factor before adding or subtracting 0.5 because the Zoom setter multiplies it
			// back in; at factor 1 a wheel step away from the user turns 1 into 1.5. A delta of 0
			// leaves the zoom unchanged but still runs the offset update below.
			double oldZoom = Zoom;
			double faktor = DpiFactor;

			if (e.Delta > 0)	//away from the user
			{
				Zoom = oldZoom / faktor + 0.5;
			}
			else if (e.Delta < 0)	//towards the user
			{
				Zoom = oldZoom / faktor - 0.5;
			}
			// Mouse position in screen pixels; used to keep the diagram point under the cursor
			// fixed while the zoom changes.
			double mx = (double)e.Location.X;
			double my = (double)e.Location.Y;

			//make sure the screen display keeps focused on the origin coordinates
			double originX = mx / oldZoom;
			double originY = my / oldZoom;
			double originXNew = mx / zoom;
			double originYNew = my / zoom;
			// The point under the cursor is at mx / zoom + offset; keeping it fixed means adding
			// the difference. Example: mx 200, zoom 1 to 1.5 gives 200 - 133.33, so the offset
			// grows by 66.67. Offsets below 0 are clamped to 0, so near the top-left edge the
			// anchor point can shift.
			xOffset += originX - originXNew;
			if (xOffset < 0)
				xOffset = 0;
			yOffset += originY - originYNew;
			if (yOffset < 0)
				yOffset = 0;

			//now re-draw
			OnInvalidate();
		}

		/// <summary>Can be used by external applications to get the actual Cursor.</summary>
		public event EventHandler<CursorEventArgs> CursorChange;

		/// <summary>
		/// Lets the host set the cursor; nothing happens when no handler is attached.
		/// </summary>
		internal void OnCursorChange(System.Windows.Forms.Cursor c)
		{
			if (CursorChange != null)
				CursorChange(this, new CursorEventArgs(c));
		}

		/// <summary>Can be used by external applications to get notified when the DiagramViewport needs re-painting.</summary>
		public event EventHandler Invalidate;

		/// <summary>
		/// Raised with null event arguments; handlers must not rely on e.
		/// </summary>
		internal void OnInvalidate()
		{
			if (Invalidate != null)
				Invalidate(this, null);
		}
		#endregion


		#endregion

		#endregion

		#region OnPaint
		/// <summary>Draw the entire irregular diagram on Graphics 'g'.</summary>
		/// <param name="g">Graphics the viewport is to be painted into</param>
		public void draw(Graphics g)
		{
			if (viewport != null)
			{
				// Clears to the system window colour before painting, so nothing from the previous
				// frame remains.
				g.Clear(SystemColors.Window);
				// Passes the screen origin of the diagram (x, y shifted by the scroll offsets) and
				// the zoom; this is the inverse of the mapping used for mouse positions.
				viewport.draw(g, x - xOffset, y - yOffset, zoom);
			}
		}
		#endregion OnPaint

		#region geometry util

		/// <summary>
		/// Delegates to the viewport's Resize; does nothing when there is no viewport.
		/// </summary>
		internal void Recalculate()
		{
			if (viewport != null)
				viewport.Resize();
		}
		#endregion geometry util

		#region menu action methods

		/// <summary>
		/// Each tool method sets the edit mode, resets the cursor to the arrow, recalculates and
		/// repaints; the viewport handlers act on the mode at the next click.
		/// </summary>
		public void addTextboxClicked()
		{
			Mode = EditMode.AddTextbox;
			OnCursorChange(System.Windows.Forms.Cursors.Arrow);
			Recalculate();
			OnInvalidate();
		}
		public void addLineClicked()
		{
			Mode = EditMode.DrawSignalLine;
			OnCursorChange(System.Windows.Forms.Cursors.Arrow);
			Recalculate();
			OnInvalidate();
		}
		public void addNodeClicked()
		{
			Mode = EditMode.DrawDiagramCurve;
			OnCursorChange(System.Windows.Forms.Cursors.Arrow);
			Recalculate();
			OnInvalidate();
		}
		public void addSignalElementsClicked()
		{
			Mode = EditMode.AddSignal;
			OnCursorChange(System.Windows.Forms.Cursors.Arrow);
			Recalculate();
			OnInvalidate();
		}

		/// <summary>
		/// Opens the text format dialog, prefilled from the selected textbox when one is selected
		/// and otherwise from currentFormat. On OK the chosen format becomes currentFormat,
		/// optionally also the static defaults, and the format cursor is shown while TransferFormat
		/// mode remains; on cancel the mode returns to Select.
		/// </summary>
		public void StartTransferFormat()
		{
			Mode = EditMode.TransferFormat;
			TextFormatDialog dlg = null;

			if (selectedObject != null && selectedObject.GetType() == typeof(TextboxGraphic))
			{
				TextboxGraphic tb = (selectedObject as TextboxGraphic);
				dlg = new TextFormatDialog(tb.Font, tb.Color, tb.DrawFrame, tb.HAlign, tb.VAlign, tb.Negate, Help);
			}
			else
				dlg = new TextFormatDialog(currentFormat.Font, currentFormat.TextColor, true, currentFormat.HAlign, currentFormat.VAlign, currentFormat.Negate, Help);

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Updates the static defaults, so the choice also applies to diagrams created
				// later in this process.
				if (dlg.SetAsDefault)
				{
					DefaultFont = dlg.SelectedFont;
					DefaultTextColor = dlg.TextColor;
					DefaultHAlign = dlg.HAlign;
					DefaultVAlign = dlg.VAlign;
					DefaultDrawFrame = dlg.DrawFrame;
				}
				currentFormat = new TextFormat(dlg.SelectedFont, dlg.TextColor, dlg.DrawFrame, dlg.HAlign, dlg.VAlign, dlg.AutoSize);
				OnCursorChange(DSD.FormatCursor);
			}
			else Mode = EditMode.Select;
			Recalculate();
			OnInvalidate();
		}

		public EditMode getSelectedMode()
		{
			return diagramMode;
		}
		#endregion menu action methods

		#region serialize/unserialize

		/// <summary>Creates an XmlDocument with the whole DSD without saving it.</summary>
		/// <returns>XmlDocument with the whole DSD.</returns>
		public System.Xml.XmlDocument serialize()
		{
			// Same as serialize(filename) with no file written.
			return serialize(null);
		}
		/// <summary>Creates an XmlDocument. Saves it to file specified by filename. Returns the XmlDocument.</summary>
		/// <param name="filename">Filename to save the DSD. Pass null or string.Empty if no file should be saved.</param>
		/// <returns>XmlDocument with the whole DSD.</returns>
		public System.Xml.XmlDocument serialize(string filename)
		{
			// Builds the XML from the DSD attributes and the viewport tree and, when a non-empty
			// filename is given, writes it indented as UTF-8. Any failure is logged and null is
			// returned, so callers must check the result.
			try
			{
				// Object ids restart from 0 for each serialization, with a fresh object-to-id map.
				objectIdMap = new Dictionary<GraphicObject, int>();
				idCounter = 0;
				System.Xml.XmlDocument xmlDoc = new XmlDocument();

				createXML(xmlDoc);
				// The viewport creates its XML in another document, so the node is imported before
				// it is appended under the root.
				xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(viewport.createXML(), true));

				if (filename != null && filename != string.Empty)
				{
					XmlWriterSettings set = new XmlWriterSettings();
					set.Indent = true;
					set.Encoding = Encoding.UTF8;
					System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(filename, set);
					xmlDoc.WriteContentTo(writer);
					writer.Flush();
					writer.Close();
				}

				return xmlDoc;
			}
			catch (Exception e)
			{
				SharedTools.Log("Serializing the DSD failed:" + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Creates the root "dsd" element, appends it to doc and stores grid geometry and colour as
		/// attributes. Doubles use the invariant culture so decimal points do not depend on the
		/// machine's locale; exceptions are logged and rethrown.
		/// </summary>
		internal System.Xml.XmlElement createXML(System.Xml.XmlDocument doc)
		{
			try
			{
				System.Xml.XmlElement elem = doc.CreateElement("dsd");
				doc.AppendChild(elem);

				XmlAttribute xmlAttribute = doc.CreateAttribute("x");
				xmlAttribute.Value = x.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("y");
				xmlAttribute.Value = y.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("row-height");
				xmlAttribute.Value = rowHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("description-column-width");
				xmlAttribute.Value = descriptionColumnWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("description-column-count");
				xmlAttribute.Value = descriptionColumnCount.ToString();
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("diagram-column-step-count");
				xmlAttribute.Value = stepCount.ToString();
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("diagram-column-step-width");
				xmlAttribute.Value = stepWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("gridcolor");
				// Stored as the signed ARGB integer, e.g. opaque light gray becomes a negative
				// number; createFromXML reads it back with int.Parse.
				xmlAttribute.Value = gridColor.ToArgb().ToString();
				elem.SetAttributeNode(xmlAttribute);
				xmlAttribute = doc.CreateAttribute("row-height");
				xmlAttribute.Value = rowHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
				elem.SetAttributeNode(xmlAttribute);

				return elem;
			}
			catch (Exception e)
			{
				SharedTools.Log("Creating xml failed:" + e.Message);
				throw;
			}
		}

		/// <summary>
		/// Reads the attributes written by createXML into this instance. A missing attribute yields
		/// an empty string, whose Parse throws; the exception is logged and false is returned.
		/// </summary>
		private bool createFromXML(System.Xml.XmlElement element)
		{
			try
			{
				string tmp;
				//positional attributes
				tmp = element.GetAttribute("x");
				x = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);
				tmp = element.GetAttribute("y");
				y = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);

				tmp = element.GetAttribute("row-height");
				rowHeight = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);
				tmp = element.GetAttribute("description-column-width");
				descriptionColumnWidth = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);
				tmp = element.GetAttribute("description-column-count");
				descriptionColumnCount = int.Parse(tmp);
				tmp = element.GetAttribute("diagram-column-step-count");
				stepCount = int.Parse(tmp);
				tmp = element.GetAttribute("diagram-column-step-width");
				stepWidth = double.Parse(tmp, System.Globalization.CultureInfo.InvariantCulture);
				tmp = element.GetAttribute("gridcolor");
				// Interprets the value as a signed ARGB integer, matching createXML.
				gridColor = Color.FromArgb(int.Parse(tmp));
				return true;
			}
			catch (Exception e)
			{
				SharedTools.Log("Creating from xml file failed:" + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Loads an XML document from the stream and builds a new DSD from it; this instance is not
		/// changed. The root must be named "dsd" and its first child "viewport", otherwise an
		/// exception is thrown. After the viewport tree is read, signal line connection points are
		/// set, the viewport's children are sorted and the geometry is recalculated.
		/// </summary>
		public DSD readXML(System.IO.MemoryStream memStream)
		{
			XmlDocument doc = new XmlDocument();
			if (memStream != null && memStream.CanRead)
			{
				try
				{
					doc.Load(memStream);
				}
				catch (Exception e)
				{
					SharedTools.Log("DSD readXML failed: " + e.Message);
					throw;
				}
			}
			else
			{
				throw new ArgumentException("MemoryStream is null or not readable.", "memStream");
			}

			// A document without a root element throws NullReferenceException at
			// DocumentElement.Name.
			if (doc.DocumentElement.Name == "dsd")
			{
				DSD dsdNew = new DSD();
				try
				{
					dsdNew.createFromXML(doc.DocumentElement);
				}
				catch (Exception)
				{
					throw;
				}

				XmlElement element = doc.DocumentElement.FirstChild as System.Xml.XmlElement;
				if (doc.DocumentElement.FirstChild.Name == "viewport")
				{
					try
					{
						// The reader receives the new DSD so the created objects are tied to it
						// rather than to the instance this method is called on.
						dsdNew.viewport = GraphicObject.readXML(element as System.Xml.XmlElement, dsdNew) as ViewportGraphic;
					}
					catch (Exception)
					{
						throw;
					}
					foreach (SignalLineGraphic sl in dsdNew.viewport.SignalLines)
						sl.setPointListConnectionPoint();
					try
					{
						// A sort failure is only logged; the diagram is still returned with the
						// unsorted order.
						InsertionSort(dsdNew.viewport.Subobjects, GraphicObject.compareGraphicObjects);
					}
					catch (Exception e)
					{
						SharedTools.Log("InsertionSort failed: " + e.Message);
					}

					dsdNew.Recalculate();
					return dsdNew;
				}
				else
					throw new Exception("The XML document does not have a viewport documentElement.");
			}
			else throw new Exception("XML file got no valid <dsd> main element.");
		}
		

		#region Binary File read

		/// <summary>
		/// Reads the viewport record of the binary format into this DSD. A new empty viewport
		/// replaces the current one, the common header is read by the viewport, then fixed fields
		/// follow in order: width (skipped), total description width, description column count,
		/// step count plus one, step width, row height and grid colour. Child ids are recorded with
		/// this id as parent. Failures are logged and return false.
		/// </summary>
		private bool readDsd(byte[] data, ref int index, out int id)
		{
			id = -1;
			try
			{
				ViewportGraphic dsdR = new ViewportGraphic();
				// Assigned before reading, so after a failure this DSD holds a partly filled
				// viewport.
				viewport = dsdR;

				bool hasSubs = false;
				dsdR.readFromFile(data, out id, ref index, out hasSubs, this);
				// The viewport's own parent is recorded as 1; the parent pass in readFromFile does
				// not attach objects whose parent id is 1.
				IdParentMap.Add(id, 1);

				// The stored position becomes the DSD's metric origin and the viewport itself is
				// placed at 0, 0.
				x = dsdR.X;
				y = dsdR.Y;
				dsdR.X = 0;
				dsdR.Y = 0;

				index += 4;	//skipping width
				descriptionColumnWidth = GraphicObject.getDouble(data, ref index);
				descriptionColumnCount = GraphicObject.getInt(data, ref index);
				// The file holds the total width of all description columns; example: 240 over 2
				// columns gives 120 per column. A stored count of 0 gives a division by zero that
				// yields infinity rather than an exception, since the values are doubles.
				descriptionColumnWidth /= descriptionColumnCount;	//width of one column
				// The stored value is one larger than StepCount; a stored 12 gives 11 steps.
				stepCount = GraphicObject.getInt(data, ref index) - 1;
				stepWidth = GraphicObject.getDouble(data, ref index);
				rowHeight = GraphicObject.getDouble(data, ref index);

				int grid = GraphicObject.getInt(data, ref index);
				// Swaps the lowest and third bytes, keeps the middle byte and forces full opacity.
				// Example: 0x00112233 becomes 0xFF332211, so the low byte 0x33 becomes red and
				// 0x11 becomes blue. The result is exact only when the stored top byte is 0.
				int bgr = (grid << 16) | (grid & 0x0000ff00) | (grid >> 16) | unchecked((int)0xff000000);
				gridColor = Color.FromArgb(bgr);

				if (hasSubs)
				{
					// Four bytes before the child list are skipped.
					index += 4;	//skipping something
					List<int> tmpChildren = GraphicObject.createSubsBinary(data, ref index);

					foreach (int i in tmpChildren)
					{
						// A child listed under two different parents is a format error; a repeat
						// under the same parent is accepted.
						if (!IdParentMap.ContainsKey(i))
							IdParentMap.Add(i, id);
						else if (IdParentMap[i] != id)
							throw new DsdFormatException("ID parent mismatch. ID " + IdParentMap[i] + " should be ID " + id + ".");
					}
				}

				return true;
			}
			catch (Exception e)
			{
				SharedTools.Log("Creating from binary file failed:" + e.Message);
				return false;
			}
		}
		/// <summary>
		/// Text form of the viewport record. Tokens must appear in this exact order as keyword and
		/// value pairs: type, id, attributes, x, y, width, height, super, subs,
		/// boundingBoxTolerance, an optional subsarray block, descriptionWidth,
		/// numOfDescriptionColumns, maxSteps, stepWidth, rowHeight, diagramGridColor. Any
		/// unexpected keyword, missing value or unparsable number returns false; exceptions are
		/// logged and also return false.
		/// </summary>
		private bool readDsd(string objectString, out int id)
		{
			id = -1;
			try
			{
				ViewportGraphic dsdR = new ViewportGraphic();
				viewport = dsdR;

				bool hasSubs = false;
				dsdR.X = 0;
				dsdR.Y = 0;

				double tmpDouble;
				int val;

				// Splits the record into tokens; getToken returns null past the end, which every
				// step treats as failure.
				System.Text.RegularExpressions.MatchCollection tokens = GraphicObject.regGetToken.Matches(objectString);
				int ind = 0;
				string nextString;
				#region <type>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					// The type value only has to be present; its content is not compared.
					case "type":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <id>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "id":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out id))
									return false;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <attributes>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "attributes":
						{
							// Must parse as a long, otherwise the read fails.
							long tmp;
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!long.TryParse(nextString, out tmp))
									return false;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region x
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "x":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								// As in the binary form, the record's position becomes the DSD
								// origin while the viewport stays at 0, 0.
								x = tmpDouble;
							}
							else
								return false;
							break;
						}
					default:
						return false;
				}
				#endregion
				#region y
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "y":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								y = tmpDouble;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <width>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "width":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								dsdR.Width = tmpDouble;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <height>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "height":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								dsdR.Height = tmpDouble;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <super>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "super":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out val))
									return false;
								// Dictionary.Add throws when this id is already in the parent map;
								// the catch turns that into a false result.
								IdParentMap.Add(id, val);
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <subs>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "subs":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out val))
									return false;
								// Any non-zero value means a subsarray block follows.
								hasSubs = !(val == 0);
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <boundingBoxTolerance>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "boundingBoxTolerance":
						{
							long tmp;
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!long.TryParse(nextString, out tmp))
									return false;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				// Block layout: subsarray, numOfEntries n, objSize s, a total that must equal n ×
				// s, then one token holding the child ids. Example: n = 3, s = 4 requires a total
				// of 12 and a 12-byte id list.
				if (hasSubs)
				{
					long nSubs = 0;
					long nSubsSize = 0;
					#region <subsarray>
					nextString = GraphicObject.getToken(ind++, tokens);
					if (nextString == "subsarray")
					{
						#region <num-of-entries>
						nextString = GraphicObject.getToken(ind++, tokens);
						if (nextString == "numOfEntries" && (nextString = GraphicObject.getToken(ind++, tokens)) != null)
						{
							if (!long.TryParse(nextString, out nSubs))
								return false;
							#region <obj-size>
							nextString = GraphicObject.getToken(ind++, tokens);
							if (nextString == "objSize" && (nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!long.TryParse(nextString, out nSubsSize))
									return false;
								// Computed as long so large counts do not overflow before the
								// comparison.
								long sizeCompare = nSubs * nSubsSize;
								long tmp;
								if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
								{
									if (!long.TryParse(nextString, out tmp))
										return false;
									else if (sizeCompare != tmp)
										return false;
								}
								else
									return false;
							}
							else
								return false;
							#endregion
						}
						#endregion
						if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
						{
							try
							{
								// The token is turned into bytes and read four at a time as Int32
								// in the machine's byte order; each value is a child id registered
								// under this record's id.
								byte[] tmpByteArray = GraphicObject.StringToByteArray(nextString);
								for (int idxSM = 0; idxSM < tmpByteArray.Length; idxSM += 4)
								{
									// A byte count that is not a multiple of four makes the last
									// ToInt32 read throw, which the catch turns into false.
									int tmp = BitConverter.ToInt32(tmpByteArray, idxSM);
									
									if (!IdParentMap.ContainsKey(tmp))
										IdParentMap.Add(tmp, id);
									else if (IdParentMap[tmp] != id)
										throw new DsdFormatException("ID parent mismatch. ID " + IdParentMap[tmp] + " should be ID " + id + ".");
								}
							}
							catch
							{
								return false;
							}
						}
					}
					#endregion
				}
				#region <descriptionWidth>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "descriptionWidth":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								DescriptionColumnWidth = tmpDouble;
							}
							else return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <ndesccols>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "numOfDescriptionColumns":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out val))
									return false;
								DescriptionColumnCount = val;
								// The stored width is the total of all description columns and is
								// divided by the count just read, as in the binary form.
								descriptionColumnWidth /= descriptionColumnCount;	//width of one column
							}
							else return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <maxSteps>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "maxSteps":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out val))
									return false;
								// The stored value is one larger than StepCount, as in the binary
								// form.
								StepCount = val - 1;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <stepWidth>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "stepWidth":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								StepWidth = tmpDouble;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <nrowheight>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "rowHeight":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!double.TryParse(nextString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tmpDouble))
									return false;
								RowHeight = tmpDouble;
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				#region <gridColor>
				nextString = GraphicObject.getToken(ind++, tokens);
				switch (nextString)
				{
					case "diagramGridColor":
						{
							if ((nextString = GraphicObject.getToken(ind++, tokens)) != null)
							{
								if (!int.TryParse(nextString, out val))
									return false;
								// Same byte swap as in the binary reader: the lowest and third
								// bytes change places and alpha becomes 255.
								int bgr = (val << 16) | (val & 0x0000ff00) | (val >> 16) | unchecked((int)0xff000000);
								gridColor = Color.FromArgb(bgr);
							}
							else
								return false;
						}
						break;
					default:
						return false;
				}
				#endregion
				return true;
			}
			catch (Exception e)
			{
				SharedTools.Log("Creating from plaintext file failed:" + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Builds a new DSD from a stream in either the plain-text or the binary object format;
		/// this instance is only used to call the readers. First every object is created and
		/// recorded by id, then objects are linked to their parents, signals and signal line points
		/// are moved into diagram columns, children are sorted, line connections are set and text
		/// boxes are resized to fit. Any failure is logged and rethrown.
		/// </summary>
		public DSD readFromFile(System.IO.MemoryStream memStream)
		{
			bool isContent = false;
			string text = null;
			byte[] byteContent = null;
			if (memStream != null && memStream.CanRead)
			{
				System.Text.Encoding enc = System.Text.Encoding.UTF8;

				// Only streams longer than 50 bytes are examined; a shorter stream leaves text
				// null and isContent false, and the check below throws "No data available".
				if (memStream.Length > 50)
				{
					byteContent = new byte[50];
					memStream.Read(byteContent, 0, 50);
					memStream.Seek(0, System.IO.SeekOrigin.Begin);
					text = enc.GetString(byteContent);
					// A fixed text marker at the start selects the plain-text reader, which then
					// reads the whole stream as UTF-8; any other start selects the binary reader.
					// isContent means binary input.
					if (!text.StartsWith("FluidSIM Schaltkreis2"))
						isContent = true;	//not plain text, check binary
					else
					{
						byteContent = new byte[memStream.Length];
						memStream.Read(byteContent, 0, (int)memStream.Length);
						text = enc.GetString(byteContent);
					}
				}
			}
			else
			{
				throw new ArgumentException("memStream is null or not readable.", "memStream");
			}

			if (!isContent && (text == null || text == string.Empty))
				throw new Exception("No data available");
			DSD dsdNew = null;
			int index = -1;
			int val = 0;
			GraphicObject newObject = null;
			ObjectSkeleton newSkeleton = null;

			try
			{
				dsdNew = new DSD();

				#region <data>
				if (!isContent)
				{
					// The DSD part is cut out of the text by a regular expression and split into
					// one match per object; each object string starts with its type.
					System.Text.RegularExpressions.Match match = GraphicObject.regGetDSDPart.Match(text);
					SharedTools.Log(match.ToString());
					System.Text.RegularExpressions.MatchCollection matches2 = GraphicObject.regGetObjects.Matches(match.Groups["objects"].ToString());

					foreach (System.Text.RegularExpressions.Match m in matches2)
					{
						SharedTools.Log("Object: " + m.ToString());
						string tmp = m.ToString();
						newSkeleton = null;

						ObjectType type = GraphicObject.getTypeForObjectString(m.ToString());
						val = 0;
						switch (type)
						{
							// Vector end markers are classified as Error and skipped without
							// creating an object.
							case ObjectType.Error:
								#region VECTOR_END
								{
									//ignore VECTOR_END
								}
								continue;
								#endregion
							case ObjectType.Dsd:
								#region Dsd
								{
									// The viewport record fills dsdNew directly; continue skips
									// the common registration because the viewport is registered
									// here under its own id.
									if (!dsdNew.readDsd(tmp, out index) || dsdNew == null)	//index is ID
									{
										throw new Exception("Creating the DSD failed");
									}
									dsdNew.IdObjectMap.Add(index, dsdNew.Viewport);
									dsdNew.Viewport.Dsd = dsdNew;

									continue;
								}
								#endregion
							case ObjectType.DsdRow:
								#region RowGraphic
								{
									RowGraphic row = new RowGraphic();
									if (!row.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the rowgraphic failed");
									}
									newObject = row;
								}
								break;
								#endregion
							case ObjectType.DsdDescriptionColumn:
								#region DescriptionColumnGraphic
								{
									DescriptionColumnGraphic descriptionColumn = new DescriptionColumnGraphic();
									if (!descriptionColumn.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the DescriptionColumn failed");
									}
									newObject = descriptionColumn;
								}
								break;
								#endregion
							case ObjectType.DsdDiagramColumn:
								#region DiagramColumnGraphic
								{
									DiagramColumnGraphic diagramColumn = new DiagramColumnGraphic();
									if (!diagramColumn.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the DiagramColumn failed");
									}
									newObject = diagramColumn;
								}
								break;
								#endregion
							case ObjectType.DsdNode:
								#region NodeGraphic
								{
									NodeGraphic nodeGraphic = new NodeGraphic();
									if (!nodeGraphic.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the NodeGraphic failed");
									}
									newObject = nodeGraphic;
								}
								break;
								#endregion
							case ObjectType.Signal:
								#region Signal
								{
									SignalGraphic signalGraphic = new SignalGraphic();
									// Signals, signal lines and line connections are read twice
									// from the same string: once into a skeleton holding
									// connection and parent data for the later passes, and once
									// into the real object.
									if ((newSkeleton = signalGraphic.fillSkeletonFromRead(tmp, out index, out val)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Skeleton failed");
									}
									dsdNew.idSkeletonMap.Add(index, newSkeleton);
									// The id from the skeleton read is replaced by the id from
									// readFromFile; both reads cover the same string, so they are
									// expected to match.
									if (!signalGraphic.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal failed");
									}
									newObject = signalGraphic;
								}
								break;
								#endregion
							case ObjectType.LineComplete:
								#region SignalLine
								{
									SignalLineGraphic signalLine = new SignalLineGraphic();
									if ((newSkeleton = signalLine.fillSkeletonFromRead(tmp, out index, out val)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line Skeleton failed");
									}
									dsdNew.idSkeletonMap.Add(index, newSkeleton);
									if (!signalLine.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line failed");
									}
									newObject = signalLine;
								}
								break;
								#endregion
							case ObjectType.TextBox:
								#region TextBox
								{
									TextboxGraphic textboxGraphic = new TextboxGraphic();
									if (!textboxGraphic.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Textbox failed");
									}
									newObject = textboxGraphic;
								}
								break;
								#endregion
							case ObjectType.LineArrow:
								#region LineArrow
								{
									SignalLineArrowGraphic sllg = new SignalLineArrowGraphic();
									if (!sllg.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line Arrow failed");
									}
									newObject = sllg;
								}
								break;
								#endregion
							case ObjectType.LineConnection:
								#region LineConnection
								{
									SignalLinePointGraphic sllpg = new SignalLinePointGraphic();
									if ((newSkeleton = sllpg.fillSkeletonFromRead(tmp, out index, out val)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Line Connection Skeleton failed");
									}
									dsdNew.IdSkeletonMap.Add(index, newSkeleton);
									if (!sllpg.readFromFile(tmp, out index, ref val, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Line Connection failed");
									}
									newObject = sllpg;
								}
								break;
								#endregion
							default:
								throw new DsdFormatException("Failed at index: " + val);
						}
						if (newObject == null)
						{
							throw new Exception("Creating the object failed");
						}

						newObject.Dsd = dsdNew;
						// Each object is registered under its id; a duplicate id makes Add throw,
						// which aborts the load through the catch below.
						dsdNew.IdObjectMap.Add(index, newObject);
					}
				}
				else
				{//class structure layout binary

					// The binary reader reads the whole stream from its start, which the header
					// check reset to position 0.
					byteContent = new byte[memStream.Length];
					memStream.Read(byteContent, 0, (int)memStream.Length);

					bool hasSubs = false;
					// The first 12 bytes are skipped as the file header; records start after them.
					val += 12;
					// Each record starts with a 4-byte type code. The loop stops when fewer than
					// five bytes remain, so each reader must advance val past its record or the
					// loop repeats it.
					while (val < byteContent.Length - 4)
					{
						#region classtype
						int tmp2 = GraphicObject.getInt(byteContent, ref val);
						hasSubs = false;

						// Enum.Parse accepts any number, also one with no named member; such a
						// value reaches the default case and throws DsdFormatException with the
						// current offset.
						switch ((ObjectType)Enum.Parse(typeof(ObjectType), tmp2.ToString()))
						{
							case ObjectType.Dsd:
								#region Dsd
								{
									if (!dsdNew.readDsd(byteContent, ref val, out index) || dsdNew == null)	//index is ID
									{
										throw new Exception("Creating the DSD failed");
									}
									dsdNew.IdObjectMap.Add(index, dsdNew.Viewport);
									dsdNew.Viewport.Dsd = dsdNew;

									continue;
								}
								#endregion
							case ObjectType.DsdRow:
								#region RowGraphic
								{
									RowGraphic row = new RowGraphic();
									if (!row.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the rowgraphic failed");
									}
									newObject = row;
								}
								break;
								#endregion
							case ObjectType.DsdDescriptionColumn:
								#region DescriptionColumnGraphic
								{
									DescriptionColumnGraphic descriptionColumn = new DescriptionColumnGraphic();
									if (!descriptionColumn.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the DescriptionColumn failed");
									}
									newObject = descriptionColumn;
								}
								break;
								#endregion
							case ObjectType.DsdDiagramColumn:
								#region DiagramColumnGraphic
								{
									DiagramColumnGraphic diagramColumn = new DiagramColumnGraphic();
									if (!diagramColumn.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the DiagramColumn failed");
									}
									newObject = diagramColumn;
								}
								break;
								#endregion
							case ObjectType.DsdNode:
								#region NodeGraphic
								{
									NodeGraphic nodeGraphic = new NodeGraphic();
									if (!nodeGraphic.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the NodeGraphic failed");
									}
									newObject = nodeGraphic;
								}
								break;
								#endregion
							case ObjectType.Signal:
								#region Signal
								{
									SignalGraphic signalGraphic = new SignalGraphic();
									// The skeleton read works on a copy of the offset so that
									// readFromFile starts at the same position and is the one that
									// advances val.
									int tmp = val;
									if ((newSkeleton = signalGraphic.fillSkeletonFromRead(byteContent, out index, ref tmp)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Skeleton failed");
									}
									dsdNew.IdSkeletonMap.Add(index, newSkeleton);
									if (!signalGraphic.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal failed");
									}
									newObject = signalGraphic;
								}
								break;
								#endregion
							case ObjectType.LineComplete:
								#region SignalLine
								{
									SignalLineGraphic signalLine = new SignalLineGraphic();
									int tmp = val;
									if ((newSkeleton = signalLine.fillSkeletonFromRead(byteContent, out index, ref tmp)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line Skeleton failed");
									}
									dsdNew.IdSkeletonMap.Add(index, newSkeleton);
									if (!signalLine.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line failed");
									}
									newObject = signalLine;
								}
								break;
								#endregion
							case ObjectType.TextBox:
								#region TextBox
								{
									TextboxGraphic textboxGraphic = new TextboxGraphic();
									if (!textboxGraphic.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Textbox failed");
									}
									newObject = textboxGraphic;
								}
								break;
								#endregion
							case ObjectType.LineArrow:
								#region LineArrow
								{
									SignalLineArrowGraphic sllg = new SignalLineArrowGraphic();
									if (!sllg.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Signal Line Arrow failed");
									}
									newObject = sllg;
								}
								break;
								#endregion
							case ObjectType.LineConnection:
								#region LineConnection
								{
									SignalLinePointGraphic sllpg = new SignalLinePointGraphic();
									int tmp = val;
									if ((newSkeleton = sllpg.fillSkeletonFromRead(byteContent, out index, ref tmp)) == null)	//index and val are ID and offset
									{
										throw new Exception("Creating the Line Connection Skeleton failed");
									}
									dsdNew.IdSkeletonMap.Add(index, newSkeleton);
									if (!sllpg.readFromFile(byteContent, out index, ref val, out hasSubs, dsdNew))	//index and val are ID and offset
									{
										throw new Exception("Creating the Line Connection failed");
									}
									newObject = sllpg;
								}
								break;
								#endregion
							default:
								throw new DsdFormatException("Failed at index: " + val);
						}
						#endregion
						if (newObject == null)
						{
							throw new Exception("Creating the object failed");
						}

						newObject.Dsd = dsdNew;
						dsdNew.IdObjectMap.Add(index, newObject);
					}
				}
				#endregion
			}
			catch (Exception e)
			{
				SharedTools.Log("Reading from file failed:" + e.Message);
				throw;
			}

			// Guards against a stream that contained no viewport record.
			if (dsdNew == null || dsdNew.Viewport == null)
				throw new Exception("DSDtop or its viewport is null");

			#region parent/super stuff
			try
			{
				// First pass: attach each object to its parent from IdParentMap. An object without
				// a parent entry makes the lookup throw and aborts the load. Signals and signal
				// lines are not attached here; the second pass places them.
				foreach (KeyValuePair<int, GraphicObject> curKeyVal in dsdNew.IdObjectMap)
				{
					KeyValuePair<int, GraphicObject> item = curKeyVal;
					int id = dsdNew.IdParentMap[item.Key];
					Type it = item.Value.GetType();

					#region parent/super assignment
					// Only these types are attached in this pass; the viewport and the other types
					// are left for the second pass.
					if (it == typeof(RowGraphic) || it == typeof(DescriptionColumnGraphic) || it == typeof(DiagramColumnGraphic) || it == typeof(TextboxGraphic) || it == typeof(NodeGraphic) || it == typeof(SignalLinePointGraphic))
					{
						if (it == typeof(DiagramColumnGraphic))
						{
							(dsdNew.IdObjectMap[id] as RowGraphic).DiagramColumnGraphic = item.Value as DiagramColumnGraphic;
						}
						else if (it == typeof(DescriptionColumnGraphic))
						{
							(dsdNew.IdObjectMap[id] as RowGraphic).DescriptionColumnGraphic = item.Value as DescriptionColumnGraphic;
						}
						else if (it == typeof(SignalLinePointGraphic))
						{
							// A line point under a signal becomes a subobject of the signal; under
							// a signal line it is appended as a point unless it is one of the
							// line's two connection ends, which the second pass handles.
							Type type = dsdNew.IdObjectMap[id].GetType();
							if (type == typeof(SignalGraphic))
							{
								dsdNew.IdObjectMap[id].addSubObject(item.Value);
								item.Value.Dsd = dsdNew;
							}
							else if (type == typeof(SignalLineGraphic))
							{
								if (dsdNew.idSkeletonMap[id].connection1 != item.Key && dsdNew.idSkeletonMap[id].connection2 != item.Key)
									(dsdNew.IdObjectMap[id] as SignalLineGraphic).appendPoint(item.Value as SignalLinePointGraphic);
							}
						}
						else if (id != item.Key && id != 1)
						{
							// Other objects are added to their parent, except when the parent is
							// the object itself or the id 1 recorded for the viewport's own
							// parent.
							dsdNew.IdObjectMap[id].addSubObject(item.Value);
							item.Value.Dsd = dsdNew;
						}
					}
					#endregion
				}
				// The viewport's RowCount is set to -1 on both sides of the second pass.
				dsdNew.Viewport.RowCount = -1;

				// Second pass: check rows, refresh diagram column texts, move signals into diagram
				// columns and rebuild signal lines from their point lists.
				foreach (KeyValuePair<int, GraphicObject> item in dsdNew.IdObjectMap)
				{
					Type type = item.Value.GetType();

					if (type == typeof(RowGraphic))
					{
						RowGraphic row = item.Value as RowGraphic;
						// Each row must have a description column whose column count and number of
						// text cells equal the diagram's description column count; otherwise the
						// load fails with a message naming the row index.
						if (row.DescriptionColumnGraphic == null)
							throw new Exception("The row with index " + row.RowIndex + " does not have a DescriptionColumn");
						if (row.DescriptionColumnGraphic.ColumnCount != dsdNew.DescriptionColumnCount)
							throw new Exception("The DescriptionColumn of row with index " + row.RowIndex + " has a different value for 'columns' (" + row.DescriptionColumnGraphic.ColumnCount + ") than the DSD DescriptionColumnCount (" + dsdNew.DescriptionColumnCount + ").");
						if (row.DescriptionColumnGraphic.Subobjects.Count != dsdNew.DescriptionColumnCount)
							throw new Exception("The DescriptionColumn row with index " + row.RowIndex + " has " + row.DescriptionColumnGraphic.Subobjects.Count + " subobjects instead of " + dsdNew.DescriptionColumnCount + ".");
					}
					else if (type == typeof(DiagramColumnGraphic))
					{
						DiagramColumnGraphic dcg = item.Value as DiagramColumnGraphic;
						dcg.updateText1();
						dcg.updateText2();
					}
					else if (type == typeof(SignalGraphic))
					{
						SignalGraphic sg = item.Value as SignalGraphic;

						// The signal's parent is taken from IdParentMap, so its Y can be turned
						// into viewport coordinates before the target row is chosen.
						GraphicObject parent = dsdNew.IdObjectMap[dsdNew.IdParentMap[item.Key]];

						double yy = sg.Y;
						double xx = 0d;
						// Only Y is converted; x starts at 0 because the row is chosen by vertical
						// position alone.
						dsdNew.ToViewportCoordinates(ref xx, ref yy, parent);
						GraphicObject column = dsdNew.getColumnAt(yy);

						sg.RebindSubobjects();
						// getColumnAt returns a diagram column, so this branch runs whenever a row
						// exists at that height; the coordinates are converted from the old
						// parent's frame into the column's frame before the signal is added there.
						if (column.GetType() == typeof(DiagramColumnGraphic) || column.GetParent(typeof(DiagramColumnGraphic), out column))
						{
							double x2 = sg.X;
							double y2 = sg.Y;
							parent.calculateCoordinatesForGraphicObject(column, ref x2, ref y2);
							sg.X = x2;
							sg.Y = y2;
							column.addSubObject(sg);
							// The relative centre is stored in step and row units; UpdateRows uses
							// it to place the signal again when sizes change. Example: X +
							// SignSize/2 = 60 with StepWidth 30 gives 2.0.
							sg.RelativeCenterX = (sg.X + SignalGraphic.SignSize / 2d) / dsdNew.StepWidth;
							sg.RelativeCenterY = (sg.Y + SignalGraphic.SignSize / 2d) / dsdNew.RowHeight;
						}
						
						//Unnecessary Textbox
						if (!sg.ShowText)
							sg.Subobjects.RemoveAll(sObj => (sObj.GetType() == typeof(TextboxGraphic))?true:false);
					}
					else if (type == typeof(SignalLineGraphic))
					{
						// Rebuilds a signal line: its end connections come from the skeleton, its
						// inner points from the stored point list.
						SignalLineGraphic sllg = item.Value as SignalLineGraphic;

						ObjectSkeleton skel = dsdNew.idSkeletonMap[item.Key];
						bool begin = false;
						bool end = false;
						// A connection id of -1 means that end is not connected. begin is set when
						// the first connection's point is attached at its start side, end when the
						// second connection's point is not.
						if(skel.connection1 != -1)
						{
							ObjectSkeleton childSkel = dsdNew.idSkeletonMap[skel.connection1];
							if (childSkel.connectedWithStartPointP) begin = true;

							if (dsdNew.idSkeletonMap[childSkel.super].type != ObjectType.Signal)
								(dsdNew.IdObjectMap[childSkel.super] as SignalLineGraphic).appendPoint(dsdNew.IdObjectMap[childSkel.id] as SignalLinePointGraphic);
						}
						if(skel.connection2 != -1)
						{
							ObjectSkeleton childSkel = dsdNew.idSkeletonMap[skel.connection2];
							// A connected point whose parent is a signal line, not a signal, is
							// also appended to that line.
							if (!childSkel.connectedWithStartPointP) end = true;

							if (dsdNew.idSkeletonMap[childSkel.super].type != ObjectType.Signal)
								(dsdNew.IdObjectMap[childSkel.super] as SignalLineGraphic).appendPoint(dsdNew.IdObjectMap[childSkel.id] as SignalLinePointGraphic);
						}
						// The point list holds three values per point; the first two are the x
						// position in steps and the y position in rows.
						List<double> pointList = dsdNew.idPointMap[item.Key];
						GraphicObject parent = dsdNew.IdObjectMap[dsdNew.IdParentMap[item.Key]];
						sllg.normalizePosition();

						List<SignalLinePointGraphic> nadollist = new List<SignalLinePointGraphic>();
						SignalLinePointGraphic newSllpg = null;
						// The first point uses the begin connection and the last uses the end
						// connection when those flags are set; other points are created new.
						for (int idxPoints = 0; idxPoints < pointList.Count; idxPoints += 3)
						{
							if (idxPoints == 0 && begin)
								newSllpg = dsdNew.IdObjectMap[skel.connection1] as SignalLinePointGraphic;
							else if (idxPoints == pointList.Count - 3 && end)
								newSllpg = dsdNew.IdObjectMap[skel.connection2] as SignalLinePointGraphic;

							// Example: values (2, 0.5) with StepWidth 30, one description column
							// of 120 and RowHeight 150 give x1 = 60 + 120 = 180 and y1 = 75 in the
							// parent's frame.
							double x1 = pointList[idxPoints] * dsdNew.StepWidth + dsdNew.DescriptionColumnCount * dsdNew.DescriptionColumnWidth;
							double y1 = pointList[idxPoints + 1] * dsdNew.RowHeight;
							// A connection end attached to a signal keeps its position; every
							// other point is placed into the diagram column under it.
							if (newSllpg == null || newSllpg != null && !newSllpg.IsSignalConnector)
							{
								// A point that lands on no diagram column is not added to the
								// rebuilt list.
								GraphicObject column = parent.FindClickedObject(x1, y1);
								if (column != null && (column.GetType() == typeof(DiagramColumnGraphic) || column.GetParent(typeof(DiagramColumnGraphic), out column)))
								{
									parent.calculateCoordinatesForGraphicObject(column, ref x1, ref y1);
									// New points are created for inner positions; an existing end
									// point is only moved to the computed position.
									if (idxPoints != 0 || !begin)
										if (idxPoints != pointList.Count - 3 || !end)
											newSllpg = new SignalLinePointGraphic(x1, y1, dsdNew);
										else
										{
											newSllpg.X = x1;
											newSllpg.Y = y1;
										}
									else
									{
										newSllpg.X = x1;
										newSllpg.Y = y1;
									}

									newSllpg.SignalLine = sllg;
									column.addSubObject(newSllpg);
									nadollist.Add(newSllpg);
								}
							}
							else
							{
								newSllpg.SignalLine = sllg;
								nadollist.Add(newSllpg);
							}
							newSllpg = null;
						}
						// The rebuilt list replaces the line's points, and the line is added to
						// the viewport and to its signal line list.
						sllg.setPointList(nadollist);
						dsdNew.Viewport.addSubObject(sllg);
						try
						{
							// Cannot throw here because dsdNew's viewport was checked above.
							dsdNew.SignalLines.Add(sllg);
						}
						catch (DataStructureCorruptedException)
						{
							MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
						}
						if (!skel.showDescriptionP)
						{
							sllg.removeDescription();
						}
					}
				}
				dsdNew.Viewport.RowCount = -1;
			}
			catch (Exception e)
			{
				SharedTools.Log("Reading from file failed:" + e.Message);
				throw;
			}
			#endregion
			
			#region sorting and connections
			// Children of every object are sorted with the shared comparison; a failure is only
			// logged and the load continues.
			try
			{
				foreach (KeyValuePair<int, GraphicObject> item in dsdNew.IdObjectMap)
				{
					InsertionSort(item.Value.Subobjects, GraphicObject.compareGraphicObjects);
				}
			}
			catch (Exception e)
			{
				SharedTools.Log("InsertionSort failed: " + e.Message);
			}

			try
			{
				// Connection points are set after sorting and after all lines exist.
				foreach (SignalLineGraphic sll in dsdNew.SignalLines)
					sll.setPointListConnectionPoint();
			}
			catch (DataStructureCorruptedException)
			{
				throw;
			}
			#endregion
			dsdNew.Recalculate();

			//textfix
			dsdNew.rebuildTypeDic();

			// TypeDic was just rebuilt, so it lists every text box now in the tree.
			if (dsdNew.TypeDic != null && dsdNew.TypeDic.ContainsKey(typeof(TextboxGraphic)))
			{
				foreach (GraphicObject item in dsdNew.TypeDic[typeof(TextboxGraphic)].Keys)
				{
					var textb = (TextboxGraphic)(item);
					// Only free text boxes (Position below 0) with non-blank text are resized to
					// fit their longest text row plus the margin on each side and one unit.
					if (textb.Position < 0 && textb.Text.Trim() != "")
					{
						var sizenew = textb.GetLongestRowSize();
						if (sizenew.Height >= textb.Height - 2 * TextboxGraphic.Margin)
						{
							// difference is how much the content area grows. Example with margin
							// 2: height 20 and content 30 give 30 - 17 = 13 and a new height of
							// 35; a bottom-aligned box moves up by 13, a centred one by 6.5, a
							// top-aligned one stays.
							double difference = sizenew.Height - (textb.Height - 2 * TextboxGraphic.Margin + 1);
							textb.Height = sizenew.Height + 2 * TextboxGraphic.Margin + 1;
							switch (textb.VAlign)
							{
								case VerticalAlignment.Bottom:
									{
										textb.Y -= difference;
										break;
									}
								case VerticalAlignment.Centered:
									{
										textb.Y -= difference / 2d;
										break;
									}
							}
						}
						if (sizenew.Width > textb.Width)
						{
							// Here difference is old content width minus new content width, so it
							// is negative and X += difference moves the box left: fully for right
							// alignment, half for centred, not at all for left.
							double difference = (textb.Width - 2 * TextboxGraphic.Margin + 1) - sizenew.Width;	//sollte - ergeben
							textb.Width = sizenew.Width + 2 * TextboxGraphic.Margin + 1;
							switch (textb.HAlign)
							{
								case HorizontalAlignment.Right:
									{
										textb.X += difference;	//minus x ergibt plus weiter rechts raus
										break;
									}
								case HorizontalAlignment.Centered:
									{
										textb.X += difference / 2d;	//ebenso hier
										break;
									}
							}
						}
						// A signal line description is moved so its centre lies on the line's path
						// near its current centre; parent offsets are added before and removed
						// after, because findPointOnPath works in the parent's outer frame.
						if (textb.IsSignalLineDescription)
						{
							var parent = textb.Parent;

							double xx = textb.X + textb.Width / 2d + parent.X;
							double yy = textb.Y + textb.Height / 2d + parent.Y;
							var sig = parent as SignalLineGraphic;
							int idx = 0;
							sig.findPointOnPath(ref xx, ref yy, ref idx);
							textb.X = xx - textb.Width / 2d - textb.Parent.X;
							textb.Y = yy - textb.Height / 2d - textb.Parent.Y;
						}
					}
				}
			}

			return dsdNew;
		}
		#endregion Binary File read

		#endregion

		#region undo/redo
		public bool isUndoPossible
		{
			get
			{
				// A null undo list counts as nothing to undo.
				if (undoList == null)
					return false;
				return (undoList.Count == 0) ? false : true;
			}
		}

		public bool isRedoPossible
		{
			get { return (redoList.Count == 0) ? false : true; }
		}

		/// <summary>Deletes the last DSD from the undo list. Returns true if successful, else false.</summary>
		public bool DiscardLastUndo()
		{
			try
			{
				if (!isUndoPossible)
					return false;

				// Drops the most recent undo state without applying it; the redo list is left
				// unchanged.
				undoList.RemoveAt(undoList.Count - 1);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Saves a clone of the current DSD into the undo list. Returns true if successful, else false.</summary>
		internal bool SaveUndoState()
		{
			try
			{
				// Set during construction so setup steps create no undo entries.
				if (suppressUndo)	//avoid cyclical execution
					return false;
				DSD dsdtmp;
				try
				{
					dsdtmp = Clone();
					if (dsdtmp == null)
						return false;
				}
				catch (Exception)
				{
					return false;
				}
				// A new undo entry clears the redo list, since redo states no longer follow from
				// the current one.
				undoList.Add(dsdtmp);
				redoList.Clear();

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Saves the current dsd and restore this last one from the undoDsds list into the current one. Returns true if successful, else false.</summary>
		public bool undo()
		{
			// Restores the most recent undo state: a clone of the current state goes onto the redo
			// list, the saved state is applied, and the entry is removed. Line connection points
			// are set again and the view is recalculated. Returns false when nothing can be undone
			// or a step fails.
			try
			{
				if (undoList.Count == 0)
					return false;
				
				try
				{
					Overlays.Clear();
				}
				catch (DataStructureCorruptedException)
				{
					return false;
				}

				DSD dsdtmp;
				try
				{
					// A clone failure returns false before any list or field is changed.
					dsdtmp = Clone();
					if (dsdtmp == null)
						return false;	//cannot create a copy -> not safe to execute
				}
				catch (Exception)
				{
					return false;
				}

				redoList.Add(dsdtmp);
				if (!applyState(undoList[undoList.Count - 1]))
					return false;

				// The undo entry is removed only after applyState succeeded.
				undoList.RemoveAt(undoList.Count - 1);

				try
				{
					foreach (SignalLineGraphic sll in SignalLines)
						sll.setPointListConnectionPoint();
				}
				catch (DataStructureCorruptedException)
				{
					MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
				}

				Recalculate();
				OnInvalidate();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Same as undo but for internal operations.</summary>
		internal bool undoInternal()
		{
			// Like undo, but the current state is not pushed onto the redo list, so the undone
			// step cannot be redone.
			if (undoList.Count == 0)
				return false;

			try
			{
				Overlays.Clear();
			}
			catch (DataStructureCorruptedException)
			{
				return false;
			}

			if (!applyState(undoList[undoList.Count - 1]))
				return false;

			undoList.RemoveAt(undoList.Count - 1);

			try
			{
				foreach (SignalLineGraphic sll in SignalLines)
					sll.setPointListConnectionPoint();
			}
			catch (DataStructureCorruptedException)
			{
				MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
			}
			Recalculate();
			OnInvalidate();
			return true;
		}

		/// <summary>Saves the current dsd and restore this last one from the redoDsds list into the current one. Returns true if successful, else false.</summary>
		public bool redo()
		{
			try
			{
				// Mirror of undo: a clone of the current state goes onto the undo list, the most
				// recent redo state is applied and then removed. The redo list is not cleared, so
				// several redos can follow each other.
				if (redoList.Count == 0)
					return false;
				DSD dsdtmp;
				try
				{
					dsdtmp = Clone();
					if (dsdtmp == null)
						return false;	//cannot create a copy -> not safe to execute
				}
				catch (Exception)
				{
					return false;
				}
				undoList.Add(dsdtmp);
				if (!applyState(redoList[redoList.Count - 1]))
					return false;

				try
				{
					foreach (SignalLineGraphic sll in SignalLines)
						sll.setPointListConnectionPoint();
				}
				catch (DataStructureCorruptedException)
				{
					MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
				}

				redoList.RemoveAt(redoList.Count - 1);

				Recalculate();
				OnInvalidate();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Changes the current dsd due to the given one dsd and vice versa. Returns true if successful, else false.</summary>
		/// <param name="dsd">dsd delivering information for undo/redo.</param>
		private bool applyState(DSD dsd)
		{
			// Copies the geometry, offsets and a deep clone of the viewport from dsd into this
			// instance and maps the selection into the new tree. The stored dsd keeps its own
			// viewport, so an undo state can be applied again later. On failure the fields are
			// reset from a clone taken at the start and false is returned.
			DSD current;
			try
			{
				current = Clone();
				if (current == null)
					return false;	//cannot create a copy -> not safe to execute
			}
			catch (Exception)
			{
				return false;
			}
			try
			{
				// The selection lookup below expects the viewport clone to fill dsd's CloneDic
				// with original-to-copy pairs, so it is cleared first.
				dsd.CloneDic.Clear();
				x = dsd.x;
				y = dsd.y;
				descriptionColumnCount = dsd.descriptionColumnCount;
				descriptionColumnWidth = dsd.descriptionColumnWidth;
				stepCount = dsd.stepCount;
				stepWidth = dsd.stepWidth;
				rowHeight = dsd.rowHeight;
				viewport = dsd.viewport.Clone(true) as ViewportGraphic;
				// Registers this DSD with the cloned objects so they refer to it and not to the
				// stored state.
				viewport.handleDsdRegistration(this);	//to assign dsd member and Recalculate() event
				xOffset = dsd.xOffset;
				yOffset = dsd.yOffset;
				rebuildTypeDic();
				if (dsd.SelectedObject != null)
				{
					// Selects the copy of the stored selection; a selection missing from CloneDic
					// makes the indexer throw and leads to the rollback below.
					SelectedObject = dsd.CloneDic[dsd.SelectedObject];
				}
				else
					SelectedObject = null;

				dsd.rebuildTypeDic();
				dsd.CloneDic.Clear();
				return true;
			}
			catch (Exception exc)
			{
				// Rollback from the clone taken at the start; a failure here is only logged, and
				// false is still returned.
				try	//restoring the consistency:
				{
					x = current.x;
					y = current.y;
					descriptionColumnCount = current.descriptionColumnCount;
					descriptionColumnWidth = current.descriptionColumnWidth;
					stepCount = current.stepCount;
					stepWidth = current.stepWidth;
					rowHeight = current.rowHeight;
					viewport = current.viewport.Clone(true) as ViewportGraphic;
					viewport.handleDsdRegistration(this);	//to assign dsd member and Recalculate() event
					xOffset = current.xOffset;
					yOffset = current.yOffset;
					rebuildTypeDic();
					if (dsd.SelectedObject != null)
					{
						SelectedObject = current.CloneDic[dsd.SelectedObject];
					}
					else
						SelectedObject = null;
				}
				catch (Exception exc2)
				{
					SharedTools.Log("Restoring the settings of the DSD failed:" + exc2.Message);
				}
				SharedTools.Log("Applying the settings to the DSD failed:" + exc.Message);
				return false;
			}
		}

		/// <summary>
		/// Deep copy of geometry, offsets, viewport and selection into a new DSD; the id maps of
		/// the copy are new and empty. Exceptions are logged and rethrown, and the undo methods
		/// turn them into false.
		/// </summary>
		internal DSD Clone()
		{
			try
			{
				// Cleared first so the viewport clone below records only its own original-to-copy
				// pairs, which the selection mapping uses.
				cloneDic.Clear();	//do this before!
				DSD newdsd = new DSD();
				newdsd.x = x;
				newdsd.y = y;
				newdsd.descriptionColumnCount = descriptionColumnCount;
				newdsd.descriptionColumnWidth = descriptionColumnWidth;
				newdsd.stepCount = stepCount;
				newdsd.stepWidth = stepWidth;
				newdsd.rowHeight = rowHeight;
				newdsd.viewport = viewport.Clone(true) as ViewportGraphic;
				newdsd.typedic.Clear();
				newdsd.viewport.handleDsdRegistration(newdsd);	//to assign dsd member and Recalculate() event
				newdsd.xOffset = xOffset;
				newdsd.yOffset = yOffset;

				// When the selection has no entry in the map, the copy has no selection.
				if (SelectedObject != null && CloneDic.ContainsKey(SelectedObject))
					newdsd.SelectedObject = CloneDic[SelectedObject];
				
				cloneDic.Clear();
				return newdsd;
			}
			catch (Exception e)
			{
				SharedTools.Log("Cloning the DSD failed:" + e.Message);
				throw;
			}
		}
		#endregion undo/redo

		#region object interaction - rows

		/// <summary>Adds a empty RowGraphic at the end.</summary>
		public bool AddRow()
		{
			// Appends a row through the viewport; the type registry is rebuilt and a repaint
			// requested only when the viewport reports success.
			bool undoPossible = viewport.addRow();
			if (undoPossible)
			{
				rebuildTypeDic();
				OnInvalidate();
			}
			return undoPossible;
		}

		/// <summary>Copies the currently selected (if row) or the row at the vertical position of the currently selected item.</summary>
		public bool copyRow()
		{
			bool returnVal = false;
			GraphicObject temp = selectedObject;
			// Works when the selection is a row or lies inside one; GetParent places the row into
			// temp.
			if (temp != null && (selectedObject.GetType() == typeof(RowGraphic) || selectedObject.GetParent(typeof(RowGraphic), out temp)))
			{
				RowGraphic row = temp as RowGraphic;
				// Valid indices run from 0 to RowCount - 1; RowCount is -1 without a viewport,
				// which rejects every index.
				if (row.RowIndex < RowCount && row.RowIndex >= 0)
				{
					try
					{
						returnVal = viewport.copyRow(row.RowIndex);
					}
					catch (Exception e)
					{
						SharedTools.Log("copyRow failed: " + e.Message);
					}
				}

				if (returnVal)
				{
					rebuildTypeDic();
					OnInvalidate();
				}
			}
			return returnVal;
		}

		public bool InsertRow()
		{
			// Same row lookup as copyRow, then inserts through the viewport at the selected row's
			// index; exceptions are logged and give false.
			bool returnVal = false;
			GraphicObject temp = selectedObject;
			if (temp != null && (selectedObject.GetType() == typeof(RowGraphic) || selectedObject.GetParent(typeof(RowGraphic), out temp)))
			{
				RowGraphic row = temp as RowGraphic;
				if (row.RowIndex < RowCount && row.RowIndex >= 0)
				{
					try
					{
						returnVal = viewport.insertRow(row.RowIndex);
					}
					catch (Exception e)
					{
						SharedTools.Log("copyRow failed: " + e.Message);
					}
				}

				if (returnVal)
				{
					rebuildTypeDic();
					OnInvalidate();
				}
			}
			return returnVal;
		}

		/// <summary>Deletes the currently selected item's row. Saves a DSD for undo-redo.</summary>
		public bool deleteRow()
		{
			// Deletes the row containing the selection. An undo state is saved first; the
			// selection moves to the same description cell or to the diagram column of a
			// neighbouring row; free text boxes inside the row are removed and those below it move
			// up by one row height. When deletion fails, undo() restores the saved state.
			bool returnVal = false;
			GraphicObject newSelection = null;
			if (SelectedObject != null)
			{
				GraphicObject rowObject;
				// Only ancestors are checked, so the selection must lie inside a row.
				if (SelectedObject.GetParent(typeof(RowGraphic), out rowObject))
				{
					RowGraphic row = rowObject as RowGraphic;
					List<GraphicObject> tblist = new List<GraphicObject>();
					if (row.RowIndex < RowCount && row.RowIndex >= 0)
					{
						try
						{
							// Saved before any change so that undo() in the failure branch below
							// returns to this state.
							SaveUndoState();

							RowGraphic rowUseful = null;
							try
							{
								// The row after the deleted one is preferred; for the last row the
								// previous one is used, and row 0 when the lookup throws.
								if (row.RowIndex == this.RowCount - 1)
									rowUseful = this.getRowAt(row.RowIndex - 1);
								else
									rowUseful = this.getRowAt(row.RowIndex + 1);
							}
							catch
							{
								rowUseful = this.getRowAt(0);
							}
							if (rowUseful == null)
								return false;

							// A selected description cell keeps its column position in the
							// neighbouring row; any other selection moves to that row's diagram
							// column.
							if (SelectedObject.GetType() == typeof(TextboxGraphic))
							{
								TextboxGraphic tmp = SelectedObject as TextboxGraphic;

								if (tmp.Position >= 0)
								{
									newSelection = rowUseful.DescriptionColumnGraphic.getTextboxAtPosition(tmp.Position);
								}
							}
							else
								newSelection = rowUseful.DiagramColumnGraphic;
							//put free textboxes in the deleted row in a list for removal,
							//move free textboxes below the row up by row height
							foreach (GraphicObject tsmp in Viewport.Subobjects)
							{
								// Only free text boxes directly under the viewport are handled;
								// Position -1 marks a box not bound to a description column cell.
								if (tsmp.GetType() == typeof(TextboxGraphic))
								{
									TextboxGraphic tb = tsmp as TextboxGraphic;
									if (tb.Position != -1)
										continue;
									//determine position of TextboxGraphic in the row
									double x, y;
									x = tb.X;
									y = tb.Y;
									// Converts the box position into the row's parent frame so it
									// can be compared with the row's bounds.
									tb.Parent.calculateCoordinatesForGraphicObject(row.Parent, ref x, ref y);
									//if inside row schedule for removal
									if (row.IsPointInside(x, y))
									{
										tblist.Add(tb);
									}
									else if (y > row.Y + row.Height)
									{
										// Boxes below the deleted row move up by its height.
										// Example: a row at Y 150 with height 150 moves a box at y
										// 320 to 170.
										tb.applyOffset(0d, -row.Height);
									}
								}
							}


							//delete
							returnVal = viewport.deleteRow(row.RowIndex);
							// The new selection is set before the row's own objects are discarded.
							SelectedObject = newSelection;

						}
						catch (Exception e)
						{
							SharedTools.Log("deleteRow failed: " + e.Message);
							returnVal = false;
						}
					}
					// Boxes collected inside the deleted row are removed only after the row
					// deletion succeeded.
					if (returnVal)
					{
						//remove textboxes from DSD
						foreach (GraphicObject tsmp in tblist)
						{
							TextboxGraphic tb = (TextboxGraphic)(tsmp);
							tb.removeFromParent();
						}

						rebuildTypeDic();
						Recalculate();
						OnInvalidate();
					}
					else
					{
						undo();
					}
				}
			}
			return returnVal;
		}

		/// <summary>Updates all other rowgraphics (without texts) to template's parameters (e.g. size).</summary>
		/// <param name="templateRow">RowGraphic the update relies on.</param>
		internal void UpdateRows(RowGraphic templateRow)
		{
			// Gives every row the template row's description cell widths and the current row
			// height and step geometry, then places diagram objects again from their relative
			// coordinates and moves objects that end up left of or above the viewport back inside.
			// Finally sets the line connection points and the viewport size. Any exception is
			// logged and the remaining work is skipped.
			TextboxGraphic templateTB;
			DSD dsd = this;
			try
			{
				double offsetX;
				double offsetY;
				if (templateRow == null)
					throw new ArgumentNullException("templateRow");
				
				// Runs over the viewport's direct children: rows get full layout, free text boxes
				// only the viewport check.
				viewport.Subobjects.ForEach(delegate(GraphicObject viewportSubObject)
				{
					if (viewportSubObject is RowGraphic)
					{
						//row:
						double newWidth = 0;
						RowGraphic curRow = viewportSubObject as RowGraphic;
						if (curRow == null) throw new NullReferenceException("Subobject is null, should be RowGraphic.");

						//description column texts are sized and positioned in description column:
						if (curRow.DescriptionColumnGraphic == null) throw new Exception("DescriptionColumn is not set for row with index" + curRow.RowIndex + ".");
						// Each of the descriptionColumnCount cells takes X and width from the
						// template's cell at the same position; the widths are summed into
						// newWidth, e.g. two cells of 120 give 240.
						for (int i = 0; i < descriptionColumnCount; i++)
						{
							TextboxGraphic curTB = curRow.DescriptionColumnGraphic.getTextboxAtPosition(i);
							if (curTB == null) throw new NullReferenceException("Can not get the description textbox at position " + i + " of row with index " + curRow.RowIndex + ".");

							templateTB = templateRow.DescriptionColumnGraphic.getTextboxAtPosition(i);
							if (templateTB == null) throw new NullReferenceException("Can not get the template description textbox at position " + i + " of row with index " + templateRow.RowIndex + ".");

							curTB.X = templateTB.X;
							curTB.Width = templateTB.Width;
							newWidth += curTB.Width;
							curTB.Height = dsd.rowHeight;
						}

						//set the row pos and size - should be done afterwards, otherwise the description-/diagramcolumn coordinates will be corrupted
						curRow.Y = curRow.RowIndex * dsd.rowHeight;
						// Row Y follows from the index alone: row 3 at height 150 sits at 450.
						curRow.Height = dsd.rowHeight;
						curRow.DescriptionColumnGraphic.Height = dsd.rowHeight;
						curRow.DescriptionColumnGraphic.Width = newWidth;
						if (curRow.DiagramColumnGraphic == null) throw new Exception("DiagramColumn is not set for row with index" + curRow.RowIndex + ".");

						curRow.DiagramColumnGraphic.Height = dsd.rowHeight;
						// The diagram column starts where the description column ends.
						curRow.DiagramColumnGraphic.X = curRow.DescriptionColumnGraphic.X + curRow.DescriptionColumnGraphic.Width;
						// Example: StepWidth 30 and StepCount 11 give a width of 330, and with 240
						// of description cells the row becomes 570 wide.
						curRow.DiagramColumnGraphic.Width = dsd.StepWidth * dsd.StepCount;
						curRow.DiagramColumnGraphic.Resize();
						curRow.Width = newWidth + curRow.DiagramColumnGraphic.Width;
						//diagram column objects are positioned in diagram column:
						foreach (GraphicObject gObj in curRow.DiagramColumnGraphic.Subobjects)
						{
							Type t = gObj.GetType();

							if (gObj.GetType() == typeof(SignalLinePointGraphic))
							{
								var curPoint = (gObj as SignalLinePointGraphic);
								// A signal connector that is an end point is skipped here; it
								// keeps its position inside its signal.
								if (curPoint.IsSignalConnector && curPoint.IsEndPoint)
								{
									continue;
								}

								// Points store relative positions in step and row units, so a step
								// width change from 30 to 40 moves a point at 2.5 steps from 75 to
								// 100.
								curPoint.X = curPoint.RelativeX * dsd.StepWidth;
								curPoint.Y = curPoint.RelativeY * dsd.RowHeight;
								
								// A point pushed past the viewport's left or top edge is moved
								// back and its relative position recomputed from the new
								// coordinates.
								if (!dsd.CheckInsideViewport(curPoint, out offsetX, out offsetY))
								{
									curPoint.X += offsetX;
									curPoint.Y += offsetY;
									curPoint.RelativeX = curPoint.X / dsd.StepWidth;
									curPoint.RelativeY = curPoint.Y / dsd.RowHeight;
								}
							}
							else if (t == typeof(SignalGraphic))
							{
								var curSignal = gObj as SignalGraphic;
								// Places the signal by its relative centre, the inverse of the
								// calculation in readFromFile.
								curSignal.X = curSignal.RelativeCenterX * dsd.StepWidth - SignalGraphic.SignSize/2;
								curSignal.Y = curSignal.RelativeCenterY * dsd.RowHeight - SignalGraphic.SignSize/2;

								if (!dsd.CheckInsideViewport(curSignal, out offsetX, out offsetY))
								{
									curSignal.X += offsetX;
									curSignal.Y += offsetY;
									curSignal.RelativeCenterX = curSignal.X / dsd.StepWidth;
									curSignal.RelativeCenterY = curSignal.Y / dsd.RowHeight;
								}

								if (curSignal.ShowText && curSignal.DescriptionBox != null)
								{
									if (!dsd.CheckInsideViewport(curSignal.DescriptionBox, out offsetX, out offsetY))
									{
										curSignal.DescriptionBox.X += offsetX;
										curSignal.DescriptionBox.Y += offsetY;
									}
								}
							}
							else if (t == typeof(TextboxGraphic))
							{
								if (!dsd.CheckInsideViewport(gObj, out offsetX, out offsetY))
								{
									gObj.X += offsetX;
									gObj.Y += offsetY;
								}
							}
						}
					}
					else if (viewportSubObject is TextboxGraphic)
					{
						if (!dsd.CheckInsideViewport(viewportSubObject, out offsetX, out offsetY))
						{
							viewportSubObject.X += offsetX;
							viewportSubObject.Y += offsetY;
						}
					}
				});
				try
				{
					foreach (SignalLineGraphic sll in SignalLines)
						sll.setPointListConnectionPoint();
				}
				catch (DataStructureCorruptedException)
				{
					MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
				}
				// The viewport takes the template row's width and a height of one row height per
				// row.
				viewport.Width = templateRow.Width;
				viewport.Height = RowHeight * RowCount;
				// With one description column its width is taken from the template row; with
				// several, DescriptionColumnWidth stays unchanged.
				if (DescriptionColumnCount == 1)
					DescriptionColumnWidth = templateRow.DescriptionColumnGraphic.Width;
				Recalculate();
			}
			catch (Exception e)
			{
				SharedTools.Log("UpdateRows failed: " + e.Message);
			}
		}

		/// <summary>Returns the (metric) row with index 'index'.</summary>
		/// <param name="index">Row's index.</param>
		/// <returns>Row GraphicObject</returns>
		internal RowGraphic getRowAt(int index)
		{
			// Returns null without a viewport; index handling is left to the viewport.
			if (viewport == null)
				return null;
			return viewport.getRow(index);
		}

		public bool moveRow(bool up)
		{
			if (selectedObject == null)
				return false;

			// Requires a selection; the viewport decides which row that selection belongs to.
			return viewport.moveSelectedRow(up);
		}
		#endregion object interaction - rows

		#region object interaction - columns
		/// <summary>
		/// Clears the type registry, creating it when null, and has the viewport register its tree
		/// again.
		/// </summary>
		private void rebuildTypeDic()
		{
			if (typedic == null)
				typedic = new Dictionary<Type, Dictionary<GraphicObject, bool>>();
			typedic.Clear();
			if (viewport != null)
				viewport.handleTypeRegistration();
		}

		/// <summary>Updates the DSD columns due to newly set property values.</summary>
		/// <param name="count">Number of description columns.</param>
		internal void UpdateDescriptionColumns(int count)
		{
			// The count is stored even when there is no viewport; the layout change and repaint
			// happen only when one exists.
			descriptionColumnCount = count;
			if (viewport != null)
			{
				viewport.updateDescriptionColumns(count);
				Recalculate();
				OnInvalidate();
			}
		}
		#endregion object interaction - columns

		#region object interaction - DSD
		public void ShowPropertiesDialog()
		{
			// Shows the diagram properties dialog and applies changed values. At most one undo
			// state is saved, before the first change. If anything changed, description columns
			// are updated and row 0 serves as the template for every row; a changed description
			// width is first written into row 0.
			Dlg4FunctionalDiagram dlg = new Dlg4FunctionalDiagram(descriptionColumnCount, descriptionColumnWidth, StepCount, StepWidth, rowHeight, GridColor, Help);
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				bool changeDSD = false;
				bool needsUndoSave = false;
				
				#region set values and evaluate
				if (StepCount != dlg.DiagramColumnCount)
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					StepCount = dlg.DiagramColumnCount;
				}
				if (StepWidth != dlg.DiagramColumnWidth)
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					StepWidth = dlg.DiagramColumnWidth;
				}
				if (DescriptionColumnCount != dlg.DescriptionColumnCount)
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					DescriptionColumnCount = dlg.DescriptionColumnCount;
				}
				// The current width is rounded half away from zero before comparing with the
				// dialog's value; 119.6 rounds to 120, so a dialog value of 120 counts as
				// unchanged.
				if (dlg.DescriptionColumnWidth != (int)Math.Round(DescriptionColumnWidth, MidpointRounding.AwayFromZero))
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					DescriptionColumnWidth = dlg.DescriptionColumnWidth;
					changeDSD = true;
				}
				if (RowHeight != dlg.RowHeight)
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					RowHeight = dlg.RowHeight;
				}
				if (GridColor != dlg.DiagramColor)
				{
					if (!needsUndoSave)
						SaveUndoState();
					needsUndoSave = true;
					GridColor = dlg.DiagramColor;
				}
				#endregion set values and evaluate
				
				if (needsUndoSave)
				{
					// Runs whenever any value changed, even when the column count is the same, so
					// the rows are laid out again.
					UpdateDescriptionColumns(descriptionColumnCount);	//adjust diagram when nesc.
					RowGraphic anyRow;
					if ((anyRow = viewport.getRow(0)) != null)
					{
						if (changeDSD)	//introduce the new width to row 0
							anyRow.DescriptionColumnGraphic.BoxWidth = DescriptionColumnWidth;
						UpdateRows(anyRow);	//Update other rows
					}
				}
			}
		}
		#endregion object interaction - DSD

		#region circ-file export
		/// <summary>
		/// Builds the circ export string: the diagram is serialized, wrapped into a symbol with its
		/// drawing and a function diagram element carrying the serialized XML, and written as
		/// indented UTF-8 text. Mode and selection are cleared during the export and restored
		/// afterwards. Failures are logged and return null.
		/// </summary>
		public string copyDiagram()
		{
			try
			{
				//Initialisieren
				EditMode oldMode = Mode;
				// Kept so the export runs in Select mode without a selection and the user's state
				// can be put back at the end.
				GraphicObject oldSelection = SelectedObject;
				Mode = EditMode.Select;
				SelectedObject = null;
				Recalculate();

				StringBuilder sb = new StringBuilder();
				System.Xml.XmlDocument doc = serialize();

				XmlDocument outputDoc = new XmlDocument();
				
				//XML Declaration
				XmlDeclaration declaration = outputDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				outputDoc.AppendChild(declaration);
				
				//1. Create the root element
				XmlElement xmlElementRoot = CreateCircFileM2.FTCircFileXMLHelper.CreateRootElement(outputDoc, "Circ file demo", "1.0");
				outputDoc.AppendChild(xmlElementRoot);

				//2. Add the Property Section
				XmlElement xmlElementPropertySec = CreateCircFileM2.FTCircFileXMLHelper.CreateDefaultPropertiesSection(outputDoc);
				xmlElementRoot.AppendChild(xmlElementPropertySec);

				//3. Add the symbolGraphicSection
				symbolGraphicsSection = CreateCircFileM2.FTCircFileXMLHelper.CreateSymbolGraphicsSection(outputDoc);
				// Root, property section, symbol graphics section and circuit objects section are
				// appended in this order.
				xmlElementRoot.AppendChild(symbolGraphicsSection);
				
				//4. Add the Circuit section
				circuitObjectsSection = CreateCircFileM2.FTCircFileXMLHelper.CreateCircuitObjectsSection(outputDoc);
				xmlElementRoot.AppendChild(circuitObjectsSection);

				//Macro Element
				string outnextid;
				// The static reference is replaced by the new macro element, so the function
				// diagram element appended below goes inside the macro. Width - x equals the
				// viewport's right edge and Height - y its bottom edge.
				circuitObjectsSection = circuitObjectsSection.AppendChild(CreateCircFileM2.FTCircFileXMLHelper.CreateMacro(outputDoc, 0d, 0d, (this.Width-x), (this.Height-y), "1", out outnextid)) as System.Xml.XmlElement;

				//Symbol
				string Symbol_NextID;
				System.Xml.XmlElement xmlElementSymboldef = CreateCircFileM2.FTCircFileXMLHelper.CreateSymbol(outputDoc, (this.Width - x), (this.Height-y), out Symbol_NextID);
				symbolGraphicsSection.AppendChild(xmlElementSymboldef);
				//Layer
				XmlElement xmlElementLayer = CreateCircFileM2.FTCircFileXMLHelper.CreateSymbolLayer(outputDoc, "default");
				xmlElementSymboldef.AppendChild(xmlElementLayer);
				//Text Inhalt des Layer
				viewport.convertToCirc((-Width+x) / 2d, (-Height+y) / 2d, ref sb);
				// The viewport's drawing, written into sb with an offset of half the negative
				// width and height so it is centred on the origin; e.g. a right edge of 600 gives
				// an x offset of -300.
				xmlElementLayer.InnerXml = sb.ToString();

				//dsdRow
				string dsdRow_NextID;
				XmlElement xmlElementDsdRow = CreateCircFileM2.FTCircFileXMLHelper.CreateFuncDiag(outputDoc, 0D, 0D, (this.Width-this.x), (this.Height-this.y), Symbol_NextID, 0, "1", out dsdRow_NextID);
				circuitObjectsSection.AppendChild(xmlElementDsdRow);

				//Funktionsdiagramm->Diagramm Data
				XmlElement xmlElementDiagrammData = CreateCircFileM2.FTCircFileXMLHelper.CreateDiagramDataElement(outputDoc, doc.OuterXml);
				// The complete serialized diagram XML travels inside the export so it can be read
				// back later.
				xmlElementDsdRow.AppendChild(xmlElementDiagrammData);

				XmlWriterSettings settings = new XmlWriterSettings();
				settings.CloseOutput = false;
				settings.Indent = true;
				settings.NewLineChars = "\r\n";
				settings.NewLineHandling = NewLineHandling.Replace;
				settings.OmitXmlDeclaration = false;
				settings.Encoding = System.Text.Encoding.UTF8;		//THIS makes the difference from UTF16(C#)/Unicode(VB) -> UTF8!!

				// sb is emptied because its content has already been copied into the layer.
				sb.Remove(0, sb.Length);
				MemoryStream ms = new MemoryStream();
				System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ms, settings);
				xmlElementRoot.WriteTo(writer);
				writer.Flush();
				writer.Close();
				// The stream is rewound so the reader returns the whole written text.
				ms.Seek(0, System.IO.SeekOrigin.Begin);
				StreamReader reader = new StreamReader(ms);
				string Output = reader.ReadToEnd();
				reader.Close();

				this.Mode = oldMode;
				this.SelectedObject = oldSelection;
				Recalculate();

				// The static sections are cleared so later code does not keep this export's
				// elements.
				symbolGraphicsSection = null;
				circuitObjectsSection = null;

				return Output;
			}
			catch (Exception e)
			{
				SharedTools.Log("Creating the circ representation failed: " + e.Message);
				symbolGraphicsSection = null;
				circuitObjectsSection = null;
				return null;
			}
		}
		#endregion circ-file export

		#region zoom and viewportsize
		/// <summary>Zooms the diagram to fit a picture of width width and height height.</summary>
		/// <param name="width">Width of the picture.</param>
		/// <param name="height">Height of the picture.</param>
		public void ZoomToFit(double width, double height)
		{
			// Fits the content extent, plus one and a half margins, into the given picture size.
			// Example at DPI factor 1: an extent of 555 × 355 becomes 600 × 400; for a 1200 × 600
			// picture the factors are 2 and 1.5, and the smaller, 1.5, is used.
			double minX, maxX, minY, maxY;
			viewport.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
			double docWidth = (maxX - minX + ViewportMargin*1.5) * DpiFactor;
			double docHeight = (maxY - minY + ViewportMargin*1.5) * DpiFactor;
			
			double zoomFactorW = width / docWidth;
			double zoomFactorH = height / docHeight;
			double zoomFactor = Math.Min(zoomFactorW, zoomFactorH);
			
			// The field is written directly, so the 0.5 to 10 bounds of the Zoom setter do not
			// apply here.
			zoom = zoomFactor * DpiFactor;
			Recalculate();
			OnInvalidate();
		}

		/// <summary>Returns the DSD's topmost object at specified coordinates.</summary>
		/// <param name="x">Horizontal coordinate.</param>
		/// <param name="y">Vertical coordinate.</param>
		/// <returns>GraphicObject object</returns>
		internal GraphicObject GetObjectAt(double x, double y)
		{
			// Coordinates are in viewport coordinates; null without a viewport.
			if (viewport != null)
				return viewport.FindClickedObject(x, y);
			return null;
		}

		/// <summary>Converts the x and y values from the reference object's coordinates into viewport coordinates.</summary>
		/// <param name="x">Horizontal coordinate.</param>
		/// <param name="y">Vertical coordinate.</param>
		/// <param name="referenceObject">The DSD object the coordinates refer to.</param>
		/// <returns>True if the conversion succeeded.</returns>
		internal bool ToViewportCoordinates(ref double x, ref double y, GraphicObject referenceObject)
		{
			// Returns false without converting when either the reference or the viewport is null,
			// leaving x and y unchanged.
			if (referenceObject == null || viewport == null)
				return false;

			return referenceObject.calculateCoordinatesForGraphicObject(viewport, ref x, ref y);
		}

		/// <summary>Determines the diagram column at the y value (which must be in viewport coordinates).</summary>
		/// <param name="yNew">Vertical coordinate.</param>
		/// <returns>Diagram Column object.</returns>
		internal DiagramColumnGraphic getColumnAt(double yNew)
		{
			// Chooses the row by y alone: index = floor(y / RowHeight), clamped to the valid
			// range. Example: y = 400 with RowHeight 150 gives row 2; a negative y gives row 0 and
			// a y past the last row gives the last row.
			DiagramColumnGraphic curDiagColumn = null;
			int idx = (int)Math.Floor(yNew / RowHeight);
			if (!(idx > 0))
				idx = 0;
			else if (idx >= this.RowCount)
				idx = RowCount - 1;
			try
			{
				RowGraphic curRow = getRowAt(idx);
				curDiagColumn = curRow.DiagramColumnGraphic;
			}
			catch(Exception)
			{
				throw;
			}
			return curDiagColumn;
		}
		#endregion zoom and viewportsize

		/// <summary>
		/// Tests a square of side twice the bounding box tolerance centred on the point against the
		/// object's stored box. Only objects in BoundingBoxDic, as filled by CollectObjects, can be
		/// hit.
		/// </summary>
		internal bool IsHit(GraphicObject obj, double x, double y)
		{
			if (obj != null && boundingBoxDic.ContainsKey(obj))
			{
				RectangleF r = new RectangleF((float)(x - GraphicObject.BoundingBoxTolerance), (float)(y - GraphicObject.BoundingBoxTolerance), (float)(GraphicObject.BoundingBoxTolerance * 2), (float)(GraphicObject.BoundingBoxTolerance * 2));
				return boundingBoxDic[obj].IntersectsWith(r);
			}
			else
				return false;
		}

		/// <summary>
		/// Checks if the object lies far enough to the right and bottom of the viewport origin.
		/// </summary>
		/// <param name="obj">The object to check.</param>
		/// <param name="offsetX">space to the right</param>
		/// <param name="offsetY">space to the bottom</param>
		/// <returns>True if the object needs no correction.</returns>
		internal bool CheckInsideViewport(GraphicObject obj, out double offsetX, out double offsetY)
		{
			// Converts the object's own origin into viewport coordinates and checks it against the
			// viewport's left and top edges, with 10 units of slack; right and bottom are not
			// checked. Example: Viewport.X 0 and x = -15 gives offsetX = 15, while x = -5 passes.
			// When the conversion fails, false is returned with both offsets at 0, so callers
			// adding them move nothing. A null object or parent throws.
			bool ret = true;
			offsetX = 0d;
			offsetY = 0d;
			
			if (obj == null || obj.Parent == null)
				throw new NullReferenceException("The given object or it's parent is null.");

			double x = 0d;
			double y = 0d;
			
			if(!ToViewportCoordinates(ref x, ref y, obj)) return false;
			
			//Left
			if (x < Viewport.X - 10)
			{
				ret = false;
				offsetX = Viewport.X - x;
			}
			//Top
			if (y < Viewport.Y - 10)
			{
				ret = false;
				offsetY = Viewport.Y - y;
			}

			return ret;
		}
		/// <summary>
		/// Converts the point into viewport coordinates and tests the signal lines in list order;
		/// the first line whose path contains the point wins. The hit position found on the path is
		/// converted back into the reference object's frame; without a hit, false is returned and
		/// the outputs stay 0.
		/// </summary>
		internal bool FindSignalLineAt(double x, double y, GraphicObject referenceObject, out SignalLineGraphic matchedSignalline, out double hitX, out double hitY)
		{
			ToViewportCoordinates(ref x, ref y, referenceObject);
			matchedSignalline = null;
			hitX = 0d;
			hitY = 0d;
			foreach (SignalLineGraphic curSignalLine in SignalLines)
			{
				hitX = x;
				hitY = y;
				if (curSignalLine.isOnPathPoint(ref hitX, ref hitY))
				{
					matchedSignalline = curSignalLine;
					viewport.calculateCoordinatesForGraphicObject(referenceObject, ref hitX, ref hitY);
					
					return true;
				}
			}
			return false;
		}


		internal void CollectObjects(out List<DiagramColumnGraphic> diagramColumns, out List<DescriptionColumnGraphic> descriptionColumns, out List<TextboxGraphic> texts, out List<SignalGraphic> signals, out List<TextboxGraphic> signalTexts, out List<TextboxGraphic> diagramTexts, out List<SignalLinePointGraphic> connectors, out List<SignalLinePointGraphic> endPoints, out List<NodeGraphic> nodes)
		{
			// Rebuilds every top-level bounding box from scratch; Dictionary.Add throws if the
			// same object is reached twice, so each object must appear only once in the tree.
			boundingBoxDic.Clear();
			List<RowGraphic> rowGraphics = new List<RowGraphic>();
			diagramColumns = new List<DiagramColumnGraphic>();
			descriptionColumns = new List<DescriptionColumnGraphic>();
			texts = new List<TextboxGraphic>();
			signals = new List<SignalGraphic>();
			signalTexts = new List<TextboxGraphic>();
			diagramTexts = new List<TextboxGraphic>();
			connectors = new List<SignalLinePointGraphic>();
			endPoints = new List<SignalLinePointGraphic>();
			nodes = new List<NodeGraphic>();
					foreach(GraphicObject gObj in Viewport.Subobjects)
					{
						double minX, maxX, minY, maxY;
						gObj.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
						// Every direct child of the viewport gets a box, whatever its type.
						boundingBoxDic.Add(gObj, new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY)));

						#region text in dsd?
						if (gObj is TextboxGraphic)
							texts.Add(gObj as TextboxGraphic);
						#endregion
						#region collect subobjects of every row
						if (gObj is RowGraphic)
						{
							RowGraphic row = gObj as RowGraphic;
							rowGraphics.Add(row);
							diagramColumns.Add(row.DiagramColumnGraphic);
							row.DiagramColumnGraphic.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
							boundingBoxDic.Add(row.DiagramColumnGraphic, new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY)));
							#region iterate subobjects of the diagram columns
							foreach(GraphicObject dcColumnElement in row.DiagramColumnGraphic.Subobjects)
							{
								dcColumnElement.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
								boundingBoxDic.Add(dcColumnElement, new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY)));

								if (dcColumnElement is TextboxGraphic)	//is never in lane, so no signal
								{
									diagramTexts.Add(dcColumnElement as TextboxGraphic);
								}
								else if (dcColumnElement is SignalGraphic)
								{
									signals.Add(dcColumnElement as SignalGraphic);
									// A signal's connector counts among the connectors; its
									// description box, when present, is collected separately with
									// its own box.
									connectors.Add((dcColumnElement as SignalGraphic).Connector);
									if ((dcColumnElement as SignalGraphic).DescriptionBox != null)
									{
										TextboxGraphic tmp = (dcColumnElement as SignalGraphic).DescriptionBox;
										tmp.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
										boundingBoxDic.Add(tmp, new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY)));
										
										signalTexts.Add(tmp);
									}
								}
								else if (dcColumnElement is NodeGraphic)
									nodes.Add(dcColumnElement as NodeGraphic);
								else if (dcColumnElement is SignalLinePointGraphic)
								{
									// Line points directly in a diagram column are split into end
									// points and connectors by IsEndPoint.
									if ((dcColumnElement as SignalLinePointGraphic).IsEndPoint)
										endPoints.Add(dcColumnElement as SignalLinePointGraphic);
									else
										connectors.Add(dcColumnElement as SignalLinePointGraphic);
								}
							}
							#endregion

							descriptionColumns.Add(row.DescriptionColumnGraphic);
							row.DescriptionColumnGraphic.getToplevelCoordinates(out minX, out maxX, out minY, out maxY);
							boundingBoxDic.Add(row.DescriptionColumnGraphic, new RectangleF((float)minX, (float)minY, (float)(maxX - minX), (float)(maxY - minY)));
						}
						#endregion
					}
		}
		/// <summary>
		/// Returns the bounding boxes that do not intersect the viewport rectangle, after
		/// CollectObjects has rebuilt all boxes. Both rectangles are compared as given, the boxes
		/// in top-level coordinates and the viewport from its own X, Y, Width and Height.
		/// </summary>
		internal List<RectangleF> GetRectsOutsideViewport()
		{
			List<RectangleF> retRects = new List<RectangleF>();
			RectangleF viewportRect = new RectangleF((float)Viewport.X, (float)Viewport.Y, (float)Viewport.Width, (float)Viewport.Height);
			List<DiagramColumnGraphic> diagramColumns;
			List<DescriptionColumnGraphic> descriptionColumns;
			List<TextboxGraphic> texts;
			List<SignalGraphic> signals;
			List<TextboxGraphic> signalTexts, diagramTexts;
			List<SignalLinePointGraphic> connectors, endPoints;
			List<NodeGraphic> nodes;
			CollectObjects(out diagramColumns, out descriptionColumns, out texts, out signals, out signalTexts, out diagramTexts, out connectors, out endPoints, out nodes);

			foreach (KeyValuePair<GraphicObject, RectangleF> tuple in boundingBoxDic)
			{
				RectangleF r = tuple.Value;
				if (!viewportRect.IntersectsWith(r))
					retRects.Add(r);
			}
			return retRects;
		}
	}
}
