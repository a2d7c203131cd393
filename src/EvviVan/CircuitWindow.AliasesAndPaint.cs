/*
 * Joins the circuit window's two naming schemes: short-named members forward to readable-named
 * fields and methods, and designer event names forward to the real handlers. The one substantial
 * method paints the drawing panel in layers, from bottom to top: the cleared background, the grid
 * and page frame, the circuit, live previews of the drawing tool, the objects being inserted, the
 * snap guides and the rectangle selection band. Every layer uses the same mapping from sheet units
 * to panel pixels: multiply by zoom, then add the panel's scroll position. The preview state lives
 * in the window's fields (edit mode, submode, draw points, insert list and guide lists), and the
 * paint handler only reads it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	// The circuit window's pieces name the same fields and methods in two ways: FCDrawDoc.cs,
	// Draw.cs and CircuitWindow.FindObjects.cs use the readable names, the other pieces and the main window the
	// short ones. Each pair below is one member under both names.
	public partial class CircuitWindow
	{
		/// <summary>
		/// _f288_ can both read and replace the circuit, while Circuit only reads it. Both act on
		/// the same field.
		/// </summary>
		public GalriVia.FTCircuit _f288_ { get { return circuit; } set { circuit = value; } }
		public GalriVia.FTCircuit Circuit { get { return circuit; } }
		internal double _f289_ { get { return min_zoom; } }
		internal double _f28a_ { get { return max_zoom; } }
		double _f28b_ { get { return virtual_size_x; } }
		double _f28c_ { get { return virtual_size_y; } }
		public double _f28d_() { return GetZoom(); }
		FTCircuit.ComponentList<FTComponent> _f28e_ { get { return insert_list; } set { insert_list = value; } }
		bool _f28f_ { get { return edit_pending; } set { edit_pending = value; } }
		internal EditMode _f296_ { get { return edit_mode; } set { edit_mode = value; } }
		/// <summary>
		/// The edit_rect alias and _f291_ are one storage place. The paint handler reads _f291_ in
		/// drawing units for the selection band.
		/// </summary>
		System.Drawing.Rectangle edit_rect { get { return _f291_; } set { _f291_ = value; } }
		/// <summary>
		/// edit_submode and draw_point1_mode below both read and write the same field _f29e_.
		/// Assigning either one changes the other.
		/// </summary>
		EditSubmode edit_submode { get { return _f29e_; } set { _f29e_ = value; } }
		EditSubmode draw_point1_mode { get { return _f29e_; } set { _f29e_ = value; } }
		PointD draw_point1 { get { return _f29a_; } set { _f29a_ = value; } }
		public ViewMode _f2a0_ { get { return view_mode; } set { view_mode = value; } }
		System.Drawing.Font _f2a2_ { get { return edit_font; } set { edit_font = value; } }
		GalriVia.FTConnector edit_connector { get { return _f2ac_; } set { _f2ac_ = value; } }
		GalriVia.FTConnector edit_triple_connector { get { return _f2ad_; } set { _f2ad_ = value; } }
		GalriVia.FTLine edit_line { get { return _f2af_; } set { _f2af_ = value; } }
		int edit_line_segment { get { return _f2b0_; } set { _f2b0_ = value; } }
		/// <summary>
		/// The two line partners alias comp_from and comp_to, so a line edit's end components are
		/// kept in those fields.
		/// </summary>
		GalriVia.FTComponent line_partner1 { get { return comp_from; } set { comp_from = value; } }
		GalriVia.FTComponent line_partner2 { get { return comp_to; } set { comp_to = value; } }
		PointD _f2d6_ { get { return scroll_pos_cache; } }
		public int page_number { get { return _f2ea_; } set { _f2ea_ = value; } }
		/// <summary>
		/// Reading or writing _f2fa_ goes through the ScrollPosition property, so any logic in its
		/// setter still runs.
		/// </summary>
		public PointD _f2fa_ { get { return ScrollPosition; } set { ScrollPosition = value; } }
		public System.Drawing.Point _f2fb_ { get { return AutoScrollPos; } }
		public bool _f2ff_ { get { return CircuitStatus; } }

		public PointD _f2ef_() { return GetPageOffset(); }
		public void _f2f0_() { ResetPageOffset(); }
		public void _f2f1_(double offset) { OffsetPage(offset); }
		public void _f2f4_() { RestoreView(); }
		public void _f2f6_() { SaveView(); }
		public bool _f2f7_() { return UpdateTitle(); }
		public bool _f2fc_() { return CheckCircuit(); }
		public bool _f2fe_() { return CanEdit(); }
		public bool _f305_() { return GetCapture(); }
		/// <summary>
		/// Passes the insert list, offset, basic unit and the two mode flags to StartInsert
		/// unchanged and in the same order.
		/// </summary>
		public void _f306_(GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> list, System.Drawing.Point offset, double ori_basic_unit, bool alternate_mode, bool convert_unit_system)
		{ StartInsert(list, offset, ori_basic_unit, alternate_mode, convert_unit_system); }
		/// <summary>
		/// The short form takes the same eight arguments as StartConnectorEdit, in the same order.
		/// Keep both parameter lists in step when either one changes.
		/// </summary>
		public void _f307_(EditMode em, EditSubmode emm, GalriVia.FTConnector con, GalriVia.FTConnector tri, GalriVia.FTComponent lp1, GalriVia.FTComponent lp2, GalriVia.PointD p1, System.Drawing.Point offset)
		{ StartConnectorEdit(em, emm, con, tri, lp1, lp2, p1, offset); }
		public void _f308_(EditMode em, EditSubmode emm, GalriVia.FTLine hl, int segment, GalriVia.FTComponent lp1, GalriVia.FTComponent lp2, System.Drawing.Point offset)
		{ StartLineEdit(em, emm, hl, segment, lp1, lp2, offset); }
		public void _f30a_() { Redraw(); }
		public double _f30b_() { return ZoomDefault(); }
		public double _f315_(double new_zoom, PointD origin) { return SetZoom(new_zoom, origin); }
		public bool _f319_() { return UpdateScrollSize(); }
		/// <summary>
		/// Paints the drawing panel: the circuit through its own drawing routine at the current
		/// zoom, shifted by the scroll position (AutoScrollPosition is negative, so the sheet
		/// point shown at the panel's top-left is -scroll/zoom), then the previews over it, then the
		/// rubber band while a rectangle selection (_e1c_) is being dragged. _f291_ holds that band
		/// in drawing units.
		/// </summary>
		void _f36a_(object sender, PaintEventArgs e)
		{
			// Without a circuit the handler returns before clearing the panel, so nothing of this
			// paint pass is drawn.
			if (_f288_ == null)
				return;
			Graphics g = e.Graphics;
			g.Clear(DrawPanel.BackColor);
			// AutoScrollPosition is zero or negative, so adding it to zoomed sheet coordinates
			// gives client pixels. For example, with scroll (-200,-100) and zoom 2, sheet point
			// (150,80) lands at client (100,60).
			Point scroll = DrawPanel.AutoScrollPosition;
			// Page and grid under the circuit, as the first commit's paint handler draws them
			// (FTCircuitForm.PaintEventHandler.cs:338-460, out of the build): _f2dd_ shows the grid,
			// filled gray when its points come closer than 2 pixels; _f2dc_ shows the page frame.
			SizeD page = _f288_.PageFormat._f2607_();
			// These are the page width and height in panel pixels at the current zoom. Both the
			// gray fill and the red frame use them.
			float width = (float)(page.Width * zoom), height = (float)(page.Height * zoom);
			double grid = ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_);
			// Grid points are drawn one by one only when their spacing on screen is at least 2
			// pixels. For example, a grid of 5 units at zoom 0.3 gives 1.5 pixels, so the else
			// branch fills the page gray instead.
			if (_f2dd_ && grid * zoom >= 2.0)
			{
				// Both bounds are inclusive, so the last row and column sit on the page edge. A
				// page 100 wide with grid 5 gives ix from 0 to 20, which is 21 columns.
				for (int ix = 0; ix <= page.Width / grid; ix++)
					for (int iy = 0; iy <= page.Height / grid; iy++)
					{
						// Rounding to whole pixels before adding the integer scroll offset keeps
						// grid marks on exact pixels, so they stay evenly spaced.
						float gx = (float)Math.Round(grid * ix * zoom) + scroll.X, gy = (float)Math.Round(grid * iy * zoom) + scroll.Y;
						// With the Point style each grid point is a single black pixel. With Cross
						// it is a 3-pixel dark gray cross. Any other style draws one full-height
						// vertical line per column, only on the row where iy is 0.
						if (ParentWnd.SharedSettings._f1114_ == ApplicationWindow._f10ef_.Point)
							g.FillRectangle(Brushes.Black, gx, gy, 1, 1);
						else if (ParentWnd.SharedSettings._f1114_ == ApplicationWindow._f10ef_.Cross)
						{
							g.DrawLine(Pens.DarkGray, gx - 1, gy, gx + 1, gy);
							g.DrawLine(Pens.DarkGray, gx, gy - 1, gx, gy + 1);
						}
						else if (iy == 0)
							g.DrawLine(Pens.LightGray, gx, scroll.Y, gx, scroll.Y + height);
						// The Line style also draws one full-width horizontal line per row, only
						// on the column where ix is 0. With the vertical lines this makes a ruled
						// grid in which each line is drawn once.
						if (ParentWnd.SharedSettings._f1114_ == ApplicationWindow._f10ef_.Line && ix == 0)
							g.DrawLine(Pens.LightGray, scroll.X, gy, scroll.X + width, gy);
					}
			}
			else if (_f2dd_)
				g.FillRectangle(Brushes.LightGray, scroll.X, scroll.Y, width, height);
			// The red page frame is drawn after the grid or gray fill, so it stays visible over
			// them.
			if (_f2dc_)
				g.DrawRectangle(Pens.Red, scroll.X, scroll.Y, width, height);
			// The circuit is drawn after the grid and frame and before the previews, so previews
			// and the selection band lie on top of it.
			_f288_._f21dd_(g, ViewId, new SizeD(-scroll.X / zoom, -scroll.Y / zoom), zoom, true, true,
				ParentWnd.FindOwningProject(_f288_), null, null);
			// Over the circuit, as the first commit's paint handler draws them (FTCircuitForm.
			// PaintEventHandler.cs:1365-1437, 1657-1705, 1716-1727): the shape of the drawing tool
			// in hand, ending at the point that follows the pointer (or at the pointer while that
			// point is still 0,0), the objects being carried with their connector lines, and the
			// snap guides as dashed red lines.
			try
			{
				// The at helper is the same sheet-to-client mapping the grid uses. Any exception
				// inside this try ends the preview drawing for this pass only, and the selection
				// band below is still painted.
				Func<PointD, PointF> at = p => new PointF((float)(p.X * zoom + scroll.X), (float)(p.Y * zoom + scroll.Y));
				PointF start = at(_f29a_), end = DrawPanel.PointToClient(Control.MousePosition);
				if (draw_point2.X != 0.0 || draw_point2.Y != 0.0)
					end = at(draw_point2);
				Pen black = SharedResources.GetPen(Color.Black);
				// In submode _e30_, the modes _e10_ and _e1e_ show a single rubber segment from
				// the first point to end.
				if (_f29e_ == EditSubmode._e30_ && (_f296_ == EditMode._e10_ || _f296_ == EditMode._e1e_))
					g.DrawLine(black, start, end);
				else if (_f29e_ == EditSubmode._e30_ && _f296_ == EditMode.DrawPolyLine && _f29d_.Count > 0)
				{
					// The stored polyline points are mapped, then end is appended as the rubber
					// segment. The Count > 0 check guarantees at least two points for DrawLines:
					// one stored point plus end.
					List<PointF> poly = _f29d_.ConvertAll(p => at(p));
					poly.Add(end);
					g.DrawLines(black, poly.ToArray());
				}
				else if (_f29e_ == EditSubmode._e30_ && _f296_ == EditMode.DrawRectangle)
					g.DrawRectangle(black, Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
				else if (_f29e_ == EditSubmode._e30_ && (_f296_ == EditMode.DrawCircle || _f296_ == EditMode.DrawEllipse))
				{
					// The ellipse's first step shows a circle with the horizontal distance as radius.
					float r = _f296_ == EditMode.DrawCircle ? (float)FTCompare.Distance(start, end) : Math.Abs(start.X - end.X);
					g.DrawEllipse(black, start.X - r, start.Y - r, 2f * r, 2f * r);
				}
				else if ((_f29e_ == EditSubmode._e31_ || _f29e_ == EditSubmode._e32_) && _f296_ == EditMode.DrawEllipse)
				{
					if (draw_point3.X != 0.0 || draw_point3.Y != 0.0)
						end = at(draw_point3);
					// In the ellipse's later steps, the horizontal radius is fixed by draw_point2
					// and the vertical radius follows end. For example, start (100,100),
					// draw_point2 at x 140 and end at y 130 give rx 40 and ry 30, so the box is
					// (60,70) with size 80x60.
					float rx = Math.Abs(start.X - at(draw_point2).X), ry = Math.Abs(start.Y - end.Y);
					g.DrawEllipse(black, start.X - rx, start.Y - ry, 2f * rx, 2f * ry);
				}
				// During insertion (_e4_), each carried component whose _f2a1e_ is null is drawn
				// with its connector lines. Lines without points are skipped.
				if (_f296_ == EditMode._e4_ && _f28e_ != null)
					foreach (FTComponent c in _f28e_)
						if (c._f2a1e_ == null)
						{
							c.GraphProps.Draw(g, zoom, scroll, _f288_._f1dc5_);
							foreach (FTConnector cc in c)
								if (cc.line != null && cc.line.GraphProps.point != null)
									cc.line.Draw(g, SharedResources.GetPen(zoom, cc.line.GraphProps.color, zoom * cc.line.GraphProps.thickness, cc.line.GraphProps.style),
										new SizeD(cc.Origin.X + 5.0, cc.Origin.Y + 5.0), 1.0, 1.0, zoom, _f288_._f1dc5_, new SizeF(scroll), -1, null, false, false, false);
						}
				// Both guide lists are plain ArrayLists, and each element is cast to Segment by
				// the foreach. If an element is not a Segment, the cast throws and the catch below
				// ends that pass's previews.
				foreach (System.Collections.ArrayList guides in new[] { _f294_, _f295_ })
					foreach (Segment sl in guides)
						g.DrawLine(SharedResources.GetPen(Color.Red, LineStyle.STY_DASH), at(sl.p1), at(sl.p2));
			}
			catch
			{
			}
			// The band is drawn only while a rectangle selection in mode _e1c_ is being dragged
			// (_f28f_ set).
			if (_f28f_ && _f296_ == EditMode._e1c_)
			{
				// The band is converted from drawing units to client pixels. Each value is
				// truncated to int after zooming.
				Rectangle band = new Rectangle((int)(_f291_.X * zoom) + scroll.X, (int)(_f291_.Y * zoom) + scroll.Y,
					(int)(_f291_.Width * zoom), (int)(_f291_.Height * zoom));
				// Dragging left or up leaves a negative width or height, so the corner is moved
				// and the size made positive. For example, X 100 and Width -30 become X 70 and
				// Width 30.
				if (band.Width < 0) { band.X += band.Width; band.Width = -band.Width; }
				if (band.Height < 0) { band.Y += band.Height; band.Height = -band.Height; }
				// This dotted pen is created here and disposed at the end of the block, unlike the
				// pens taken from SharedResources.
				using (Pen pen = new Pen(Color.Gray))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					g.DrawRectangle(pen, band);
				}
			}
		}

		FTComponent _f3e2_(double x, double y, double zoom, out _f3e0_ edge_type,
			out int polyline_point_index, out int polyline_line_index, bool groupMode,
			bool find_macro_members, bool find_text_boxes, bool find_non_editable, Panel panel)
		{
			// The out values and flags pass straight through, so callers of the short name get
			// exactly FindComponent's results.
			return FindComponent(x, y, zoom, out edge_type, out polyline_point_index, out polyline_line_index, groupMode,
				find_macro_members, find_text_boxes, find_non_editable, panel);
		}
		FTLine _f3f4_(double x, double y, out int segment_index, bool exclude_selected, FTLine exclude_line, FTObject.MediumType type)
		{ return FindLine(x, y, out segment_index, exclude_selected, exclude_line, type); }
		FTConnector _f3f8_(double x, double y, bool exclude_selected, bool find_triconnector, FTObject.MediumType type)
		{ return FindConnector(x, y, exclude_selected, find_triconnector, type); }
		FTComponent _f3f9_(double x, double y) { return FindTextBox(x, y); }
		FTComponent _f3fa_(double x, double y) { return FindBitmap(x, y); }
		/// <summary>
		/// comp is passed by ref, so AddTemporaryComponent can replace the caller's variable
		/// through the short name too.
		/// </summary>
		FTComponent _f3fe_(ref FTComponent comp, double x, double y, FTComponent logo_box) { return AddTemporaryComponent(ref comp, x, y, logo_box); }
		void _f3ff_(ref FTComponent comp) { RemoveTemporaryComponent(ref comp); }
		void _f454_(FTCircuit.ComponentList<FTComponent> list) { GetConnectedComponents(list); }
		void _f456_() { SetPositionInfo(); }
		void _f458_(double offset_x, double offset_y, FTComponent attrib_obj) { StretchByAttributeLine(offset_x, offset_y, attrib_obj); }
		void _f461_(List<RectangleD> invalidate_list, List<FTConnector> connectors) { ChangeLinePositionsByComponent(invalidate_list, connectors); }
		void _f463_(FTComponent c, List<RectangleD> invalidate_list) { GetComponentBoundary(c, invalidate_list); }
		internal void _f46c_(int x, int y, Panel panel) { StartEdit(x, y, panel); }
		public void _f48f_(Point p) { StartEdit_1(p); }
		public void _f491_() { spotlight_ref(); }
		public bool RotateSelection(double deg) { return RotateObjects(deg); }
		/// <summary>
		/// The read-only arc_point_index returns selected_table_column.
		/// </summary>
		int arc_point_index { get { return selected_table_column; } }
		public void _f313_(MouseEventArgs e) { ForwardMouseWheel(e); }
		void _f4f3_(object sender, MouseEventArgs e) { DrawPanel_MouseUp(sender, e); }

		// Fields only the short-named pieces use.
		internal bool ShowRulers;	// rulers shown
		internal bool ShowPageDividers;	// page dividers shown
		Cursor _f2e0_;
		bool _f2eb_;
		int _f357_;
		bool _f46a_;
		DateTime _f46b_;
		string _f492_;
		string _f493_;
		bool _f494_;
		bool _f495_;
		bool _f496_;
		int _f497_;
		bool _f498_;
		bool _f499_;
		List<string> _f4e5_ = new List<string>();
		/// <summary>
		/// The starting value is -1, not 0.
		/// </summary>
		int _f4e6_ = -1;
			// Handlers the designer (PiDWindow.Designer.cs) wires under other names.
		void GUI_Ereignis_DrawPanel_Paint(object sender, PaintEventArgs e) { _f36a_(sender, e); }
		/// <summary>
		/// Each German-named designer handler forwards the same sender and event arguments to its
		/// body.
		/// </summary>
		void GUI_Ereignis_DrawPanel_Maus_Down(object sender, MouseEventArgs e) { _f4db_(sender, e); }
		void GUI_Ereignis_DrawPanel_Maus_Move(object sender, MouseEventArgs e) { _f403_(sender, e); }
		void GUI_Ereignis_DrawPanel_Maus_Up(object sender, MouseEventArgs e) { DrawPanel_MouseUp(sender, e); }
		void GUI_Ereignis_DrawPanel_Maus_DblClick(object sender, MouseEventArgs e) { _f54c_(sender, e); }
		void GUI_Ereignis_Form1_FormClosing(object sender, FormClosingEventArgs e) { _f400_(sender, e); }
		void GUI_Ereignis_Form1_FormClosed(object sender, FormClosedEventArgs e) { _f401_(sender, e); }
		void GUI_Ereignis_Form1_Load(object sender, EventArgs e) { _f329_(sender, e); }
		void GUI_Ereignis_Form1_Aktiviert(object sender, EventArgs e) { _f540_(sender, e); }
		void GUI_Ereignis_Form1_Deactivate(object sender, EventArgs e) { _f545_(sender, e); }
		void GUI_Ereignis_contextMenuComponent_Closing(object sender, ToolStripDropDownClosingEventArgs e) { ContextMenuStripComponent_Closing(sender, e); }
		void GUI_Ereignis_contextMenuComponent_Opening(object sender, System.ComponentModel.CancelEventArgs e) { ContextMenuStripComponent_Opening(sender, e); }
		/// <summary>
		/// Key events of the draw panel and of its child controls go to the same four handlers
		/// (_f53b_, _f546_, _f5d3_, _f5cf_), so keys are handled the same whichever of these
		/// controls raised the event.
		/// </summary>
		void DrawPanel_KeyPress(object sender, KeyPressEventArgs e) { _f53b_(sender, e); }
		void ChildControl_KeyPress(object sender, KeyPressEventArgs e) { _f53b_(sender, e); }
		void GUI_Ereignis_DrawPanel_KeyDown(object sender, KeyEventArgs e) { _f546_(sender, e); }
		void DrawPanel_KeyDown(object sender, KeyEventArgs e) { _f546_(sender, e); }
		void DrawPanel_KeyUp(object sender, KeyEventArgs e) { _f5d3_(sender, e); }
		void ChildControl_KeyUp(object sender, KeyEventArgs e) { _f5d3_(sender, e); }
		void GUI_Ereignis_DrawPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { _f5cf_(sender, e); }
		void ChildControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { _f5cf_(sender, e); }
		void OnKeyPressed(object sender, KeyPressEventArgs e) { _f53b_(sender, e); }
		void OnKeyPreview(object sender, PreviewKeyDownEventArgs e) { _f5cf_(sender, e); }
		void OnKeyDown(object sender, KeyEventArgs e) { _f546_(sender, e); }
		void OnKeyUp(object sender, KeyEventArgs e) { _f5d3_(sender, e); }
		void GUI_Ereignis_RulerH_Paint(object sender, PaintEventArgs e) { _f5d7_(sender, e); }
		void GUI_Ereignis_RulerV_Paint(object sender, PaintEventArgs e) { _f5d8_(sender, e); }
		void _f5d9_() { UpdateRulerH(); }
		void _f5e9_() { UpdateRulerV(); }
		/// <summary>
		/// Refreshes the horizontal ruler first, then the vertical one.
		/// </summary>
		void UpdateRulers() { UpdateRulerH(); UpdateRulerV(); }
		void DrawPanel_Scroll(object sender, ScrollEventArgs e) { Scrolled(sender, e); }
		void DrawPanel_Resize(object sender, EventArgs e) { UpdateRulers(); }
		/// <summary>
		/// On a window resize, _f32f_ runs before the rulers are refreshed.
		/// </summary>
		void Form1_Resize(object sender, EventArgs e) { _f32f_(); UpdateRulers(); }
		void GUI_EreignisButtonPräv_Click(object sender, EventArgs e) { _f339_(sender, e); }
		void GUI_EreignisButtonNext_Click(object sender, EventArgs e) { _f33a_(sender, e); }
		void GUI_EreignisButtonBegin2_Click(object sender, EventArgs e) { _f33c_(sender, e); }
		void GUI_EreignisButtonEnde_Click(object sender, EventArgs e) { _f33d_(sender, e); }
		void GUI_Ereignis_treeViewDida_AfterSelect(object sender, TreeViewEventArgs e) { FileSelected(sender, e); }
		void GUI_Ereignis_ToolStripButtonActivateDivider_Click(object sender, EventArgs e) { OnMenuChanged(sender, e); }
		void GUI_Ereignis_contextMenuStripLine_Opening(object sender, System.ComponentModel.CancelEventArgs e) { ContextMenuStripLine_Opening(sender, e); }
		void GUI_Ereignis_contextMenuStripConnector_Opening(object sender, System.ComponentModel.CancelEventArgs e) { contextMenuStripConnector_Opening(sender, e); }
		void GUI_Ereignis_ContextMenuCut_Click(object sender, EventArgs e) { ContextMenuEditCommand_Click(sender, e); }
		void GUI_EreignisMenuKopieren(object sender, EventArgs e) { ContextMenuEditCommandA_Click(sender, e); }
		// During a simulation the menu deletes the hovered object that ContextMenuStripComponent_Opening
		// (FrmImage.cs) put in _f2b9_: it is selected and goes through the main window's delete.
		void GUI_EreignisMenuObjektLöschen(object sender, EventArgs e)
		{
			// The hovered object is marked Selected before the delete command runs, so the delete
			// includes it. When _f2b9_ is null, the delete acts on the existing selection alone.
			if (_f2b9_ != null)
				_f2b9_.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
			ContextMenuEditCommandB_Click(sender, e);
		}
		void GUI_EreignisMenuEinfügen(object sender, EventArgs e) { ContextMenuEditCommandC_Click(sender, e); }
		// Group, macro, rotate and go-to-page take handlers of CircuitWindow.ContextMenuCommands.cs whose names there do not say
		// what they do: the main window's group (_f1449_), macro (_f144a_) and rotate (_f148b_-_f148d_)
		// commands, each one undo step, and JumpToReference.
		void GUI_EreignisMenuGruppieren(object sender, EventArgs e) { ContextMenuLayoutCommandA_Click(sender, e); }
		void GUI_EreignisMenuMakroErstellen(object sender, EventArgs e) { ContextMenuLayoutCommandC_Click(sender, e); }
		void GUI_EreignisMenuReferenzErstellen(object sender, EventArgs e) { _f55a_(false, false, true); }
		void GUI_EreignisMenuGruppierenAufheben(object sender, EventArgs e) { UngroupObjects(false); }
		void GUI_EreignisMenuObjektVerankern(object sender, EventArgs e) { AnchorComponent2Text(sender, e); }
		void GUI_EreignisMenuVerankerungAufheben(object sender, EventArgs e) { RemoveComponentAnchor(sender, e); }
		void GUI_EreignisMenuAusrichtenLinks(object sender, EventArgs e) { ContextMenuAlignLeftSides_Click(sender, e); }
		void GUI_EreignisMenuAusrichtenHorizontal(object sender, EventArgs e) { ContextMenuAlignHorizontalCenters_Click(sender, e); }
		void GUI_EreignisMenuAusrichtenRechts(object sender, EventArgs e) { ContextMenuAlignRightSides_Click(sender, e); }
		void GUI_EreignisMenuAusrichtenOben(object sender, EventArgs e) { ContextMenuAlignTopSides_Click(sender, e); }
		void GUI_EreignisMenuAusrichtenVertikal(object sender, EventArgs e) { ContextMenuAlignVerticalCenters_Click(sender, e); }
		void GUI_EreignisMenuAusrichtenUnten(object sender, EventArgs e) { ContextMenuAlignBottomSides_Click(sender, e); }
		void GUI_EreignisMenuDrehen90(object sender, EventArgs e) { ContextMenuCenterHorizontally_Click(sender, e); }
		void GUI_EreignisMenuDrehen180(object sender, EventArgs e) { ContextMenuCenterVertically_Click(sender, e); }
		void GUI_EreignisMenuDrehen270(object sender, EventArgs e) { ContextMenuSpaceEqually_Click(sender, e); }
		/// <summary>
		/// The two mirror items differ only in which of MirrorObjects' two arguments is -1.
		/// </summary>
		void GUI_EreignisMenuSpiegelnHorizontal(object sender, EventArgs e) { MirrorObjects(-1, 1); }
		void GUI_EreignisMenuSpiegelnVertikal(object sender, EventArgs e) { MirrorObjects(1, -1); }
		void GUI_EreignisMausKlickRehe(object sender, EventArgs e) { ContextMenuStraightLine_Click(sender, e); }
		void GUI_EreignisMenuTermNone(object sender, EventArgs e) { OnConnectTerminator(sender, e); }
		// The line menu's two style items set or clear the straight-line flag of the selected lines
		// (FCDrawDoc.cs); the handlers named after these items in CircuitWindow.ContextMenuCommands.cs serve the go-to entries.
		void GUI_Ereignis_ContextMenuStraightLine_Click(object sender, EventArgs e) { EnableLineFlag(sender, e); }
		void GUI_Ereignis_ContextMenuOrthogonalLine_Click(object sender, EventArgs e) { DisableLineFlag(sender, e); }
		Font _f_ruler_font;
		/// <summary>
		/// The 7-point ruler font in the form's font family is created on first use and then reused
		/// on every later call.
		/// </summary>
		Font GetRulerFont()
		{
			if (_f_ruler_font == null)
				_f_ruler_font = new Font(this.Font.FontFamily, 7f);
			return _f_ruler_font;
		}
	}
}
