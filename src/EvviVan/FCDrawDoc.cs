/*
 * Provides the drawing window for one circuit: an MDI child form that holds the circuit plus its
 * edit state, view state and context menus. The constructor attaches the form to its parent window
 * and, if one is given, to a circuit. The Start*Edit methods arm an edit by setting edit_mode, its
 * submode, the objects involved and edit_pending, and mouse handling elsewhere then carries the
 * edit out. Zooming goes from ZoomIn/ZoomOut through Zoom to SetZoom, which clamps the factor,
 * saves the previous view, resizes the scrollable area and then writes ScrollPosition. Redraw
 * requests go to the parent window, which invalidates every view of the same circuit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalriVia;
using BririLio;


namespace EvviVan
{
// Summary description for CircuitWindow.

	public partial class CircuitWindow : System.Windows.Forms.Form
	{
	// construct new document
		public CircuitWindow(ApplicationWindow parent, GalriVia.FTCircuit Circuit)
		{
			// Designer controls must exist before MdiParent and the context menu are assigned
			// below.
			InitializeComponent();
			MdiParent = parent;
			GalriVia.SharedResources._f2587_(GalriVia.SharedResources._f110a_);

			// With a null circuit the field keeps its default and view_mode is left as
			// initialised, so callers must check circuit before use.
			if (Circuit != null)
			{
				circuit = Circuit;
				view_mode=ViewMode._e35_;
			}

			// The component menu is the form's default, and contextMenuStripLine and
			// contextMenuStripConnector are separate strips.
			this.ContextMenuStrip = this.contextMenuComponent;   // add context menu to drawing window
		}

		// gets a reference to the parent window
		public ApplicationWindow ParentWnd
		{get{return (ApplicationWindow)MdiParent;}}

		/// <summary>
		/// Current scale factor from world units to panel pixels. 1.0 maps one unit to one pixel,
		/// and it is changed only through SetZoom.
		/// </summary>
		double zoom=1.0f;
		public double min_zoom=(1.0/100);	// zoom 1% (1:100)
		public double max_zoom=(100.0f);		// zoom 100% (100:1)
		/// <summary>
		/// Lower bound of the scrollable area. SetZoom enlarges it when the page format or the
		/// drawn extent is larger.
		/// </summary>
		public double virtual_size_x=10000;			// virtual size x in mm
		public double virtual_size_y=10000;			// virtual size y in mm
		public bool AutoSizeDocument=true;				// auto-size document by default
		System.Drawing.Rectangle _f291_=new System.Drawing.Rectangle(0,0,0,0);
		System.Drawing.Rectangle _f292_=new System.Drawing.Rectangle(0,0,0,0);
		RectangleD _f293_=new RectangleD(0,0,0,0);
		System.Collections.ArrayList _f294_=new System.Collections.ArrayList();			// move refs or component template
		System.Collections.ArrayList _f295_=new System.Collections.ArrayList();

		// Edit modes
		public GalriVia.FTObject.MediumType _f299_= GalriVia.FTObject.MediumType.Pneumatic;
		FTCircuit.ComponentList<FTComponent> insert_list=null;
		bool edit_pending=false;
		EditMode edit_mode;
		bool hot_link_found=false;
		PointD _f29a_;	// general point variable
		PointD draw_point2,draw_point3,draw_point4; // triple knot
		long _f29b_=0;
		long connector2ID, connector3ID;
		List<PointD> _f29d_=new List<PointD>();
		public long ViewId=-1;
		long _f29c_=0;
		EditSubmode _f29e_;
		FTComponent._c143_.MeasuredQuantity edit_vmeter_type;
		public ViewMode view_mode;
		DKIXLinkController _f2a1_;
		System.Drawing.Font edit_font=null;
		FTComponent last_hover_comp=null;

		/// <summary>
		/// Clones the form font on first use and returns that same instance afterwards, so it is
		/// never affected when the form's Font is later changed or disposed.
		/// </summary>
		private System.Drawing.Font GetEditFont()
		{
			if (edit_font==null)
				edit_font=(Font)this.Font.Clone();
			return edit_font;
		}

		GalriVia.FTConnector _f2ac_;
		GalriVia.FTConnector _f2ad_;
		GalriVia.FTConnector _f2ae_;
		GalriVia.FTLine _f2af_;
		int _f2b0_=-1;	// line segment number that contains selected point
		GalriVia.FTLine auto_move_sel_line = null;
		int _f2b4_=-1;       // hyp line segment begin
		int _f2b5_=-1;
		GalriVia.FTComponent temp_object;
		string _f2b7_;
		GalriVia.FTComponent _f2ba_,_f2bb_,_f2bc_,_f2bd_;
		GalriVia.FTComponent _f2c1_,_f2c2_;
		_f3e0_ selected_table_object;
		int selected_table_column=-1;		// hyp handle point selected
		int selected_table_item=-1;	// line handle selected to sel. 2 lines
		GalriVia.FTComponent comp_from,comp_to;

		// mouse cursors
		Cursor _f2c3_,_f2c4_,_f2c5_,_f2c6_,_f2c7_,_f2c8_,_f2c9_,_f2ca_,_f2cb_,_f2cc_,_f2cd_,_f2ce_,_f2cf_,_f2d0_,_f2d1_,_f2d2_,_f2d3_,_f2d4_,_f2d5_;

		/// <summary>
		/// Kept in the sign convention of DrawPanel.AutoScrollPosition, which is negative once
		/// scrolled. The ScrollPosition property uses it to ignore tiny rounding changes.
		/// </summary>
		PointD scroll_pos_cache = default(PointD);	// saves the scroll pos to detect change
		PointD _f2d7_;

		double _f2d8_=1.0/1.0;	// zoom defaults to 1:1 -> zoomfactors are compared to 1:1 = 1,0
		double _f2d9_=1.0/1.0;
		bool _f2da_;	// flag if mouse is below drawing area
		bool _f2db_;
		public bool _f2dc_=true;	// ortho angles ?
		public bool keep_cached_bitmaps	// don't delete cached bitmaps yet. do that after successful export or copy.
			;
		public bool _f2dd_=true;	// Measurements, description and connector labels shown?
		public bool pinned_connectors_max_zoom_only=true;	// Should pinned connectors be only shown in maximum zoom?
		Cursor _f2fd_;		// temporary to determine if cursor is a pointing Hand -> pointer is above a component
		public int _f2ea_=1;	// page number of this drawing canvas
		bool use_cached_bitmaps;			// true if caches bitmaps are used - highly increases speed if true
		public PartsListCtrl.PartsListControl PartsListControl;

		bool pan_mode=false; // Pan Mode (true) or Select Mode (false)
		/// <summary>
		/// Applied equally to X and Y by OffsetPage and cleared by ResetPageOffset.
		/// </summary>
		PointD page_offset=new PointD(0,0);	// custom offset used to adjust drawing points for doc by a page canvas move offset

		Cursor saved_cursor;
		GalriVia.FTComponent[] _f321_;
		int edit_index;
		double edit_value_x;
		double edit_value_y;
		GalriVia._c14b_ lib_helper=new GalriVia._c14b_();
		Dictionary<string, bool> all_plain_text=new Dictionary<string, bool>();

		// circuit
		public GalriVia.FTCircuit circuit;

		/// <summary>
		/// Returns false with no circuit. Otherwise the result comes from the circuit's own check.
		/// </summary>
		public bool CheckCircuit()
		{
			if (circuit!=null)
				return circuit._f2fc_();
			return false;
		}

		/// <summary>
		/// A window without a circuit counts as editable. Any exception while reading the circuit
		/// state gives false.
		/// </summary>
		public bool CanEdit()
		{
			try
			{
				if (circuit==null)
					return true;
				// Editing requires the normal mode or one of four edit modes and the circuit must not be locked in
				// any state other than None.
				return (edit_mode==EditMode.NormalMode || edit_mode==EditMode._e4_ || edit_mode==EditMode._ed_ || edit_mode==EditMode._ec_ || edit_mode==EditMode._ef_) &&
					!circuit.IsLocked && circuit._f2023_==GalriVia.FTCircuit._f2022_.None;
			}
			catch{}
			return false;
		}

		bool _f2ee_=false;
		/// <summary>
		/// Set once when the window object is constructed.
		/// </summary>
		public DateTime creation_time=DateTime.Now;

		public bool Changed
		{get{if(circuit!=null) return circuit.Changed; return false;}}
		public bool CircuitStatus
		{get{if(circuit!=null) return circuit._f2ff_; return false;}}
		bool fit_to_objects = false;	// adjust zoom to display all objects and leave 5% margin on each side
		bool resize_only = true;		// only for resize
		String calling_options = null;	// Calling Options Overwrite DrawNet value
		String page_number_text = "1";	// Page number
		bool multipage = true;		// true: Multipage -> chg page size and more to the center
		int resize_factor = 1;			// 1 = no resize
		bool resize_on_grow = true;     // resize only if component display area grows
		bool scale_to_svg_unit = true;     // in resize mode, if display area grows, scale to SVG base unit
		bool scaling_locked = true;     // avoids scaling changes before paint event for resize viewport takes effect.
		List<string> text_list = new List<string>();
		int text_index = -1;

		// designer controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ContextMenuStrip contextMenuComponent;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCut;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCopy;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuPaste;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuGroup;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuMacro;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuUngroup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSplitGroup;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlign;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuRotate;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuProperties;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignT;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignVC;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignB;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignL;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignHC;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAlignR;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuRotate90;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuRotate180;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuRotate270;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuGotoPage;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuMirror;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuMirrorH;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuMirrorV;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCrossReference;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAddToUserDb;
		private System.Windows.Forms.Panel RulerH;
		public SheetDrawingPanel DrawPanel;
		private System.Windows.Forms.Panel RulerV;
		private System.Windows.Forms.Panel SplitterPanelH;
		private BririLio.PageSplitter pageSplitterH;
		private System.Windows.Forms.Panel SplitterPanelV;
		private BririLio.PageSplitter pageSplitterV;
		private System.Windows.Forms.Panel panelCorner;
		private System.Windows.Forms.ToolStrip toolStripDividerCorner;
		private System.Windows.Forms.ToolStripButton toolStripButtonDividerProps;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonPrev;
		private System.Windows.Forms.Panel panelPageList;
		private System.Windows.Forms.Label labelTablePages;
		private System.Windows.Forms.Button buttonLast;
		private System.Windows.Forms.Button buttonFirst;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorDeleteConnector;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuDeleteConnector;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemGotoObject;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemInsertCrossReference;
		private System.Windows.Forms.Panel DidaTreeViewPanel;
		private System.Windows.Forms.TreeView treeViewDida;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Splitter Splitter;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.TextBox textBoxSearchText;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCutLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCopyLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuPasteLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuDeleteLine;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuStraightLine;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuPropertiesLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuOrthogonalLine;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuCompDescr;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripConnector;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuCut;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuCopy;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuPaste;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuTerminator;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuDeleteConnector;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem ConnectorContextMenuProperties;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorConnectorDeleteCOnnector;
		private System.Windows.Forms.ToolStripMenuItem TerminatorNone;
		private System.Windows.Forms.ToolStripMenuItem TerminatorS1;
		private System.Windows.Forms.ToolStripMenuItem TerminatorS2;
		private System.Windows.Forms.ToolStripMenuItem TerminatorB;
		private System.Windows.Forms.ToolStripMenuItem TerminatorS3;
		private System.Windows.Forms.ToolStripMenuItem TerminatorS4;
		private System.Windows.Forms.ToolStripMenuItem TerminatorS0;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVirtualObject;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuConvertIntoVirtualObject;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuSplitGroup;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuAnchorObject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAnchorObject;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuRemoveAnchor;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuOnlineServices;
		private System.Windows.Forms.ContextMenuStrip contextMenuRepair;

		/// <summary>
		/// One set of flags drives all three context menus, so component, line and connector menus
		/// always agree on cut, copy, paste, delete and properties. enable_group also controls the
		/// macro item, and enable_delete also controls the straight-line item of the line menu.
		/// </summary>
		public void EnableContextMenus(bool enable_cut_copy, bool enable_delete, bool enable_paste, bool enable_group, bool enable_ungroup, bool enable_cross_ref, bool enable_rotate, bool enable_align, bool enable_mirror, bool enable_properties, bool enable_goto_page, bool enable_add_to_db, bool enable_delete_connctor, bool enable_unused, bool enable_split_group, bool enable_anchor, bool enable_remove_anchor)
		{
			ContextMenuCut.Enabled = enable_cut_copy;
			ContextMenuCopy.Enabled = enable_cut_copy;
			ContextMenuDelete.Enabled = enable_delete;
			ContextMenuPaste.Enabled = enable_paste;
			ContextMenuGroup.Enabled = enable_group;
			ContextMenuMacro.Enabled = enable_group;
			ContextMenuCrossReference.Enabled = enable_cross_ref;
			ContextMenuUngroup.Enabled = enable_ungroup;
			ContextMenuSplitGroup.Enabled = enable_split_group;
			ContextMenuRotate.Enabled = ContextMenuRotate90.Enabled = ContextMenuRotate180.Enabled = ContextMenuRotate270.Enabled = enable_rotate;
			ContextMenuAlign.Enabled = ContextMenuAlignB.Enabled = ContextMenuAlignVC.Enabled = ContextMenuAlignT.Enabled = ContextMenuAlignL.Enabled = ContextMenuAlignHC.Enabled = ContextMenuAlignR.Enabled = enable_align;
			ContextMenuMirror.Enabled = ContextMenuMirrorH.Enabled = ContextMenuMirrorV.Enabled = enable_mirror;
			ContextMenuProperties.Enabled = enable_properties;
			ContextMenuGotoPage.Enabled = enable_goto_page;
			ContextMenuDeleteConnector.Enabled = enable_delete_connctor;

			// When this feature check fails the anchor items are hidden instead of disabled. The
			// method only ever hides them and never makes them visible again.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
			{
				ContextMenuAnchorObject.Visible = false;
				ContextMenuRemoveAnchor.Visible = false;
				toolStripSeparatorAnchorObject.Visible = false;
			}
			else
			{
				ContextMenuAnchorObject.Enabled=enable_anchor;
				ContextMenuRemoveAnchor.Enabled = enable_remove_anchor;
			}

			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ObjectBrowser))
			{
				ContextMenuConvertIntoVirtualObject.Visible = false;
				toolStripSeparatorVirtualObject.Visible = false;
			}
			// The same feature check as above also hides the split-group item and its separator.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
				ContextMenuSplitGroup.Visible = toolStripSeparatorSplitGroup.Visible = false;

			ContextMenuAddToUserDb.Enabled=enable_add_to_db;

			ContextMenuCutLine.Enabled = enable_cut_copy;
			ContextMenuCopyLine.Enabled = enable_cut_copy;
			ContextMenuDeleteLine.Enabled = enable_delete;
			ContextMenuPasteLine.Enabled = enable_paste;
			ContextMenuPropertiesLine.Enabled = enable_properties;
			ContextMenuStraightLine.Enabled = enable_delete;

			ConnectorContextMenuCut.Enabled = enable_cut_copy;
			ConnectorContextMenuCopy.Enabled = enable_cut_copy;
			ConnectorContextMenuDelete.Enabled = enable_delete;
			ConnectorContextMenuPaste.Enabled = enable_paste;
			ConnectorContextMenuProperties.Enabled = enable_properties;
			ConnectorContextMenuDeleteConnector.Enabled=enable_delete_connctor;
		}

		// -----------------------------------------
		private void EnableLineFlag(object sender, System.EventArgs e)
		{
			// The empty list is replaced at once by the circuit's result. -1 is passed through
			// unchanged to the circuit.
			List<GalriVia.FTLine> hl_list=new List<GalriVia.FTLine>();
			hl_list = circuit._f24af_(-1);

			if (hl_list!=null && hl_list.Count>0)
			{
				// The snapshot is taken before any flag changes so the whole loop forms one undo
				// step.
				circuit.TakeUndoSnapshot();	// Start of action
				bool changed=false;

				foreach (GalriVia.FTLine hl in hl_list)
				{
					if (!hl.GraphProps._f265a_)
					{
						hl.GraphProps._f265a_ = true;
						changed=true;
					}
				}
				// If every line already had the flag, the snapshot is restored instead of
				// recording an empty undo step, and the changed flag stays untouched.
				if (changed)
				{
					circuit.AddUndoStep("~ActionEditProperties", true);	// End of action
					circuit.SetChangedFlag();
					ParentWnd.CheckCurrentMenuCommands();
				}
				else 
					circuit.RestoreUndoSnapshot();
			}
		}

		// -----------------------------------------
		private void DisableLineFlag(object sender, System.EventArgs e)
		{
			// Mirror of EnableLineFlag. Only lines that currently have the flag are cleared.
			List<GalriVia.FTLine> hl_list=new List<GalriVia.FTLine>();
			hl_list = circuit._f24af_(-1);

			if (hl_list!=null && hl_list.Count>0)
			{
				circuit.TakeUndoSnapshot();	// Start of action
				bool changed=false;

				foreach (GalriVia.FTLine hl in hl_list)
				{
					if (hl.GraphProps._f265a_)
					{
						hl.GraphProps._f265a_ = false;
						changed=true;
					}
				}
				// As in EnableLineFlag, an action that changes nothing is rolled back so no undo
				// step or changed flag appears.
				if (changed)
				{
					circuit.AddUndoStep("~ActionEditProperties", true);	// End of action
					circuit.SetChangedFlag();
					ParentWnd.CheckCurrentMenuCommands();
				}
				else 
					circuit.RestoreUndoSnapshot();
			}
		}


	
		// ------------------------------------------------------
		// mouse capture
		// ------------------------------------------------------

		public bool GetCapture()
		{
			// Mouse capture belongs to the drawing panel, not to the form, so drags keep arriving
			// at the panel when the pointer leaves it.
			return DrawPanel.Capture;
		}

		public void SetCapture(bool capture)
		{
			DrawPanel.Capture = capture;
		}


	
	// ------------------------------------------------------
	// Edit tools
	// ------------------------------------------------------
		GalriVia.PointD last_up_point = default(GalriVia.PointD);

		/// <summary>
		/// Shifts X and Y by the same amount. For example, offset 5 on (10, 0) gives (15, 5).
		/// </summary>
		public void OffsetPage(double offset)
		{
			page_offset.Offset(offset, offset);
		}

		public PointD GetPageOffset()
		{
			return page_offset;
		}

		public void ResetPageOffset()
		{
			page_offset = new PointD(0, 0);
		}

		// start inserting a list of components
		public void StartInsert(GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> list, System.Drawing.Point offset, double ori_basic_unit, bool alternate_mode, bool convert_unit_system)
		{
			// The list is adopted as is and not copied. Its _f1dc5_ is set to the caller's value
			// before FTCircuit._f212f_ is given the circuit's own value.
			insert_list = list;
			if (ori_basic_unit != insert_list._f1dc5_)
				insert_list._f1dc5_ = ori_basic_unit;
			GalriVia.FTCircuit._f212f_(insert_list, circuit._f1dc5_);
			// Later mouse handling sees edit_pending with this mode and places insert_list.
			edit_mode = EditMode._e4_;
			if (alternate_mode)
				edit_submode = EditSubmode._e34_;
			else
				edit_submode = EditSubmode.NormalMode;
			edit_pending = true;
			// Unlike the connector and line edits, the insert offset is scaled by the circuit's
			// _f1dc5_. For example, offset (10, 20) with a factor of 2 gives an empty rectangle at
			// (20, 40).
			edit_rect = new Rectangle((int)(offset.X*circuit._f1dc5_), (int)(offset.Y*circuit._f1dc5_), 0, 0);
		}

		// start editing a connector
		public void StartConnectorEdit(EditMode em, EditSubmode emm, GalriVia.FTConnector con, GalriVia.FTConnector tri, GalriVia.FTComponent lp1, GalriVia.FTComponent lp2, GalriVia.PointD p1, System.Drawing.Point offset)
		{
			// Only stores the edit context. The edit runs when mouse handling sees edit_pending.
			edit_mode = em;
			edit_submode = emm;
			edit_connector = con;
			edit_triple_connector = tri;
			line_partner1 = lp1;
			line_partner2 = lp2;
			draw_point1 = p1;
			edit_pending = true;
			// The zero-size rectangle marks the start point. The offset is used unscaled here.
			edit_rect = new Rectangle(offset.X, offset.Y, 0, 0);
		}

		// start editing a line segment
		public void StartLineEdit(EditMode em, EditSubmode emm, GalriVia.FTLine hl, int segment, GalriVia.FTComponent lp1, GalriVia.FTComponent lp2, System.Drawing.Point offset)
		{
			// Same pattern as StartConnectorEdit, but keyed on a line and the index of its segment
			// instead of a connector.
			edit_mode = em;
			edit_submode = emm;
			edit_line = hl;
			edit_line_segment = segment;
			line_partner1 = lp1;
			line_partner2 = lp2;
			edit_pending = true;
			edit_rect = new Rectangle(offset.X, offset.Y, 0, 0);
		}

		public void InvalidateAllViews(bool force_refresh)
		{
			// Routes through the parent so every window showing this circuit repaints, not just
			// this one.
			ParentWnd.InvalidateAllViews(circuit, force_refresh);
		}

		public void InvalidateAllViews(GalriVia.RectangleD rect, bool force_refresh)
		{
			ParentWnd.InvalidateAllViews(circuit, rect, force_refresh);
		}

		public void InvalidateAllViews(GalriVia.RectangleD[] rects, bool force_refresh)
		{
			// Repaints the whole of every view of the circuit, whatever rectangles are passed in.
			InvalidateAllViews(force_refresh);
		}

		public void RefreshAllViews(bool force_refresh)
		{
			ParentWnd._f309_(circuit, force_refresh);
		}

		public void Redraw()
		{
			// In this view mode, repainting goes through _f323_(true) instead of form
			// invalidation.
			if (view_mode==ViewMode._e36_)
			{
				_f323_(true);
				return;
			}
			this.Invalidate();
		}

		// Old zoom and origin save point - used by all draw modes
		_s0_ saved_view=new _s0_();

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			// Form invalidation is forwarded to DrawPanel with the same rectangle, because the
			// panel does the actual painting.
			DrawPanel.Invalidate(e.InvalidRect);
			base.OnInvalidated(e);
		}

		public void RestoreView()
		{
			// ScrollPosition returns negative, AutoScrollPosition-style values, while SetZoom
			// expects a positive origin. The saved offset is therefore negated.
			SetZoom(saved_view.zoom, new PointD(-saved_view._f2f2_.X, -saved_view._f2f2_.Y));
		}

		public bool ViewChanged
		{
			// A saved zoom of 0 means no view has been saved, which reports no change. After that,
			// a different zoom or any scroll movement counts as a change.
			get{return saved_view.zoom!=0 && 
				(!GalriVia.FTCompare.AlmostEqual(zoom, saved_view.zoom) || GalriVia.FTCompare.Distance(ScrollPosition, saved_view._f2f2_)>0);}
		}

		public void SaveView()
		{
			saved_view.zoom=zoom;
			saved_view._f2f2_=ScrollPosition;
		}

		// --------------------------------------------
		// document attributes
		// --------------------------------------------
		public bool UpdateTitle()
		{
			// If anything below throws, the title built so far, possibly empty, is still compared
			// and applied.
			string title="";
			try
			{
				// Files with the .CIRC extension, checked case-insensitively, always show the
				// circuit title. Otherwise the description is used only if the debug feature check
				// fails, PageFormat._f2602_ is non-zero and the description is not empty. Both
				// remaining branches fall back to circuit.ToString().
				if (circuit.file_name!=null && System.IO.Path.GetExtension(circuit.file_name).ToUpperInvariant()==".CIRC")
					title=circuit._f2105_;	// priority 1 for display: circuit title
				else if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.DebugMenu) && circuit.PageFormat._f2602_!=0 && !String.IsNullOrEmpty(circuit.description))
					title=circuit.description; else // priority 2 descriptions
				if (String.IsNullOrEmpty(circuit.file_name))
					title=circuit.ToString();  else // priority 3 either file or doc title
					title=circuit.ToString();

				// Inside a project, the circuit's name in the project tree is appended in
				// parentheses when that name is non-empty.
				GalriVia.FTProject proj=ParentWnd.FindOwningProject(circuit);
				if (proj!=null)
				{
					string circ_title=proj.ProjectTree._f327a_(circuit);
					if (!String.IsNullOrEmpty(circ_title))
						title+=" ("+circ_title+")";
				}

				// Pages other than 1 get ":n" appended. For example, page 3 gives "Title:3".
				if (page_number!=1)
					title+=":"+page_number;
			}
			catch{}

			// Text is set only on a real change, and the return value tells the caller whether the
			// title changed.
			if (this.Text!=title)
			{
				this.Text=title;
				return true;
			}
			return false;
		}


	// ------------------------------------------------------
	// device coordinate transformation
	// ------------------------------------------------------
		// Convert between world and device coordinates.

		public PointD ScrollPosition		// custom scrolling offset; negative vals +
		{	get{
				// WinForms reports AutoScrollPosition as negative offsets, for example (-120, -40)
				// when scrolled 120 right and 40 down.
				var scrl=new PointD(DrawPanel.AutoScrollPosition);
				// Readings within 2 pixels of the cached value return the cache. For example, a
				// cache of (-120, -40) and a reading of (-121, -40) keeps the cache, so rounding
				// noise never counts as a scroll.
				if (GalriVia.FTCompare.Distance(scroll_pos_cache, scrl) < 2)
					return scroll_pos_cache;
				return scroll_pos_cache=scrl;
			}
			set
			{
				// The setter takes positive offsets, as AutoScrollPosition's setter does, and
				// stores their negation so the cache matches what the getter reads back.
				scroll_pos_cache= new PointD(-value.X, -value.Y);
				DrawPanel.AutoScrollPosition = new Point((int)value.X, (int)value.Y);
				// Runs after every programmatic scroll change.
				_f5d6_();
			}
		}

		public System.Drawing.Point AutoScrollPos
		{	get{
				return DrawPanel.AutoScrollPosition;
			}
		}

		public double GetZoom()
		{
			return zoom;
		}

		public double ZoomDefault()
		{
			double scale=1;
			// On displays scaled by more than 5%, the DPI scale becomes the default zoom. For
			// example, 1.5 gives 150%. Otherwise the default is 1:1.
			if (GalriVia.SharedResources.dpi_scale > 1.05)
				scale=GalriVia.SharedResources.dpi_scale;
			return Zoom(scale, false);
		}

		public double Zoom(double new_zoom, bool center_mouse_cursor)
		{
			return Zoom(new_zoom, center_mouse_cursor, new GalriVia.PointD(0,0));
		}

		public double Zoom(double new_zoom, bool center_mouse_cursor, GalriVia.PointD scroll_offset)
		{
			// A factor outside [min_zoom, max_zoom] is ignored and the current zoom is returned.
			// ZoomIn and ZoomOut clamp before calling, so they never reach this case.
			if (new_zoom <= max_zoom && new_zoom >= min_zoom)
			{
				double old_zoom=zoom;
				PointD old_scroll=ScrollPosition;

				Point mouse_pos = System.Windows.Forms.Cursor.Position;
				// The cursor is used as the fixed point only when requested and the parent reports
				// this window under it. Otherwise the panel centre is used.
				if (!center_mouse_cursor || ParentWnd._f11fd_(mouse_pos) != this)
					mouse_pos=new System.Drawing.Point(DrawPanel.ClientRectangle.Width/2, DrawPanel.ClientRectangle.Height/2);
				else
					mouse_pos=DrawPanel.PointToClient(mouse_pos);

				// the point under the mouse keeps its position:
				// (ps - sc1)/zoom1 = (ps - sc2)/zoom2
				// sc2 = ps - (ps - sc1)/zoom1*zoom2

				double mouse_x = (mouse_pos.X - old_scroll.X)/old_zoom;	// horizontal mouse point scaled by zoom
				// Trace: zoom 1 to 2, not scrolled (old_scroll 0), mouse at x=100. Then mouse_x =
				// 100, scroll_x = -100*2 + 100 = -100, and the origin becomes +100. After
				// scrolling right by 100, the world point 100 drawn at 200 appears again at 100
				// under the cursor.
				double mouse_y = (mouse_pos.Y - old_scroll.Y)/old_zoom;	// vertical mouse point scaled by zoom
				double scroll_x = -mouse_x*new_zoom + mouse_pos.X;
				double scroll_y = -mouse_y*new_zoom + mouse_pos.Y;

				// Negated into the positive-offset form that SetZoom and the ScrollPosition setter
				// expect. The extra scroll_offset is then added in that same form.
				PointD scrl = new PointD(0 - scroll_x, 0 - scroll_y);
				scrl.Offset(scroll_offset);
				return SetZoom(new_zoom, scrl);
			}
			return zoom;
		}

		public double ZoomIn(bool center_mouse_cursor)
		{
			// A step factor of 1.25 per call, capped at max_zoom. For example, 1.0 to 1.25 to
			// 1.5625, and 90 becomes 100 rather than 112.5.
			double new_zoom = zoom*1.25;
			if (new_zoom > max_zoom) new_zoom=max_zoom;
			Zoom(new_zoom, center_mouse_cursor);
			return zoom;
		}

		public double ZoomOut(bool center_mouse_cursor)
		{
			// The inverse step, floored at min_zoom. For example, 1.0 gives 0.8 and 0.0105 gives
			// 0.01.
			double new_zoom= zoom/1.25;
			if (new_zoom < min_zoom) new_zoom=min_zoom;
			Zoom(new_zoom, center_mouse_cursor);
			return zoom;
		}

		public void ForwardMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			DrawPanel._f313_(e);
		}
	
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			// Wheel events on the form go to the parent window for handling, and the base handler
			// is not called.
			ParentWnd._f1345_(e);
		}


		// move scroller by the given delta
		public PointD ScrollBy(SizeD Delta)
		{
			// -ScrollPosition turns the negative reading back into positive offsets before Delta
			// is subtracted. For example, a reading of (-100, -50) with Delta (20, 10) scrolls to
			// (80, 40).
			ScrollPosition = new PointD (-ScrollPosition.X - Delta.Width, -ScrollPosition.Y - Delta.Height);
			ParentWnd.CheckCurrentMenuCommands();
			return ScrollPosition;
		}

		// set new zoom and adjust origin
		public double SetZoom(double new_zoom, PointD origin)
		{
			try
			{
				// Zoom is frozen in this view mode, and the current value is returned unchanged.
				if(view_mode==ViewMode._e36_) 
					return zoom;

				double f = zoom;
				PointD old_origin=ScrollPosition;
				// The factor is clamped instead of rejected, so callers such as RestoreView always
				// end at a valid zoom.
				new_zoom = System.Math.Min(System.Math.Max(new_zoom, min_zoom), max_zoom);

				if (new_zoom >= min_zoom && new_zoom <= max_zoom)
				{
					// The view before the change is saved, so RestoreView and ViewChanged refer to
					// the state prior to this call.
					SaveView();	// save scroll offset and zoom
					// Values almost equal to a whole number snap to it. For example, 1.0001
					// becomes 1, so later comparisons against 1:1 stay exact.
					if (GalriVia.FTCompare.AlmostEqual(new_zoom,(float)((int)(new_zoom+.5))))
						new_zoom=(int)(new_zoom+0.5);	// round 1.0001 to 1.00 e.g.

					zoom=new_zoom;
				}

				// Computed with the new zoom already in place. When the comparison finds no
				// difference, ScrollPosition is not written at all.
				bool update_point = !GalriVia.FTCompare.AlmostEqual(origin.X*zoom, old_origin.X*zoom/f) ||
					!GalriVia.FTCompare.AlmostEqual(origin.Y*zoom, old_origin.Y*zoom/f);

				// Each dimension is the largest of the default virtual size, the page size plus 10
				// and the drawn extent plus a 5% margin. For example, an extent reaching x=12000
				// gives 12600, and at zoom 2 a scroll width of 25200 px.
				double virtual_width = Math.Max(virtual_size_x,circuit.PageFormat._ff61_+10);
				double virtual_height= Math.Max(virtual_size_y,circuit.PageFormat._ff62_+10);
				GalriVia.RectangleD rect=circuit.GetRealExtent();
				virtual_width = Math.Max(virtual_width, rect.Right*1.05);
				virtual_height = Math.Max(virtual_height, rect.Bottom*1.05);

				DrawPanel.AutoScrollMinSize = new System.Drawing.Size((int)(virtual_width*zoom), (int)(virtual_height*zoom));

				// The scroll size must be set before the origin is applied, or an origin beyond
				// the old size could be clipped.
				this.Invalidate();

				if (update_point)
					ScrollPosition=new PointD(origin.X, origin.Y);
				// Mono moves the pending repaint area along with the scroll, so the panel is
				// invalidated again once the new origin is set.
				DrawPanel.Invalidate();

				// Menu states that depend on zoom or scroll are refreshed. Any exception above
				// leaves the zoom as it was at that point.
				ParentWnd.CheckCurrentMenuCommands();
			}
			catch {};
			return zoom;
		}

		public bool UpdateScrollSize()
		{
			try
			{
				// Uses the same size rules as SetZoom and returns false when nothing grew.
				double virtual_width = Math.Max(virtual_size_x,circuit.PageFormat._ff61_+10);
				double virtual_height= Math.Max(virtual_size_y,circuit.PageFormat._ff62_+10);
				GalriVia.RectangleD rect=circuit.GetRealExtent();
				// Only growth of the drawn extent past the scroll area triggers a resize. SetZoom
				// is rerun with the current zoom and ScrollPosition to recompute
				// AutoScrollMinSize.
				if (virtual_width < rect.Right*1.05 || virtual_height < rect.Bottom*1.05)
				{
					SetZoom(GetZoom(), ScrollPosition);
					return true;
				}
			}
			catch {};
			return false;
		}
	}
}
