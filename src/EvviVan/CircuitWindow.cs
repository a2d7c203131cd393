/*
 * These methods of the form fit the zoom to the drawing, switch between the drawing view and a
 * parts-list view, lay out the rulers, page dividers and table page bar, page through tables, load
 * cursors and hit-test text boxes. Most of them read or change the object in _f288_, which holds
 * the components, page format, page division and current table page index _f1568_. The view mode
 * in _f2a0_ decides what _f32f_ lays out and whether the parts-list methods act at all. After a
 * change of visibility or page, callers run _f32f_ or _f337_ first and then redraw the views.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using GalriVia;
using BririLio;
using ManageDataBase;

namespace EvviVan
{
	/// Summary description for CircuitWindow.
	public partial class CircuitWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Components with a negative left or top edge are first moved into positive space. The
		/// zoom and scroll position are then set so the padded extent of the drawing fills
		/// DrawPanel and sits in its centre. _f288_ stays locked for the whole run, and both the
		/// normal path and the catch path reach Unlock.
		/// </summary>
		public void FitToWindow(double max_zoom)
		{
			// On screens scaled above 1.05 the cap grows with the scale, so a cap of 4 at a scale
			// of 1.5 becomes 6.
			if (SharedResources.dpi_scale > 1.05)
				max_zoom *= SharedResources.dpi_scale;

			_f288_.Lock();

			// If any later step throws, the catch block assigns this reference back to Components.
			FTCircuit.ComponentList<FTComponent> collection_copy = _f288_.Components;
			
			try {
				FTCircuit.ComponentList<FTComponent> components_without_dividers = new FTCircuit.ComponentList<FTComponent> (_f288_.Components.Count , _f288_._f1dc5_);
				FTCircuit.ComponentList<FTComponent> layered_components = new FTCircuit.ComponentList<FTComponent> (_f288_.Components.Count , _f288_._f1dc5_);
				// Components on layer 0 or below (except the divider ruler) and layered components
				// are measured separately; the layered ones take their extent through ViewId.
				foreach (FTComponent comp in _f288_.Components)
					if (comp.GraphProps.layer < 1) {
						// The divider ruler component is left out so that it does not widen the
						// measured extent.
						if (comp.designation != "$DIV_RULER_COMP")
							components_without_dividers.Add (comp);
					}
					else
						layered_components.Add (comp);

				RectangleD circuit_extent = FTCircuit.GetRealExtent (components_without_dividers);
				RectangleD layer_circuit_extent = FTCircuit.GetRealExtent (ViewId , layered_components);

				// The move happens only when either extent has a negative edge. It is recorded as
				// a single undo step that covers both groups, and the drawing is marked as
				// changed.
				if (circuit_extent.X < 0 || circuit_extent.Y < 0 ||
					layer_circuit_extent.X < 0 || layer_circuit_extent.Y < 0)
				{
					_f288_.TakeUndoSnapshot ();

					// Each group is shifted only along its negative axes, by the amount it lies
					// below zero. An extent at X = -12, Y = 5 moves by (12, 0).
					if ((circuit_extent.X < 0) && (circuit_extent.Y < 0))
						FTCircuit._f5a3_ (components_without_dividers , new PointD(-circuit_extent.X , -circuit_extent.Y));
					else if (circuit_extent.X < 0)
						FTCircuit._f5a3_ (components_without_dividers , new PointD(-circuit_extent.X , 0));
					else if (circuit_extent.Y < 0)
						FTCircuit._f5a3_ (components_without_dividers , new PointD(0 , -circuit_extent.Y));

					if ((layer_circuit_extent.X < 0) && (layer_circuit_extent.Y < 0))
						FTCircuit._f5a3_ (layered_components , new PointD(-layer_circuit_extent.X , -layer_circuit_extent.Y));
					else if (layer_circuit_extent.X < 0)
						FTCircuit._f5a3_ (layered_components , new PointD(-layer_circuit_extent.X , 0));
					else if (layer_circuit_extent.Y < 0)
						FTCircuit._f5a3_ (layered_components , new PointD(0 , -layer_circuit_extent.Y));

					_f288_.AddUndoStep ("~ActionMoveObjects" , true);
					_f288_.SetChangedFlag ();
				}

				// The whole extent for this view is measured again after the shift and padded by 6
				// on each side, so width and height each grow by 12.
				RectangleD real_extent = _f288_.GetRealExtent (ViewId);

				const double real_extent_offset = 6;
				real_extent.Inflate (real_extent_offset , real_extent_offset);

				// If either padded dimension is 2 or less, the zoom and scroll position are left
				// unchanged.
				if (real_extent.Width > 2 && real_extent.Height > 2)
				{
					_f28d_();

					double zoom_x = (double)DrawPanel.ClientRectangle.Width / real_extent.Width;
					double zoom_y = (double)DrawPanel.ClientRectangle.Height / real_extent.Height;
					// The smaller ratio makes both directions fit. A panel of 800x600 over an
					// extent of 400x200 gives ratios of 2 and 3, so the zoom is 2. max_zoom is
					// applied last, so it wins even when it is below _f289_.
					double new_zoom = Math.Min(zoom_x , zoom_y);

					if (new_zoom < _f289_) new_zoom = _f289_;
					if (new_zoom > this._f28a_) new_zoom = this._f28a_;
					if (new_zoom > max_zoom) new_zoom = max_zoom;

					// The leftover visible space in drawing units (panel size / zoom - extent
					// size) is halved and subtracted from the extent origin, then scaled to
					// pixels. With a panel width of 800, zoom 2, X = 10 and width 300: (10 - (400
					// - 300) / 2) * 2 = -80.
					_f315_(new_zoom
						, new PointD(((real_extent.X - ((double)DrawPanel.ClientRectangle.Width / new_zoom - real_extent.Width) / 2) * new_zoom ),
									((real_extent.Y - ((double)DrawPanel.ClientRectangle.Height / new_zoom - real_extent.Height) / 2) * new_zoom ))
						);
				}
			}
			catch {
				_f288_.Components = collection_copy;
			}

			_f288_.Unlock ();
		}

		/// <summary>
		/// The cap here is _f28a_, which the clamp above applies anyway, so _f28a_ stays the
		/// effective upper bound.
		/// </summary>
		public void FitToWindow()
		{
			FitToWindow(_f28a_);
		}

		/// <summary>
		/// Re-applies translated texts to the parts-list control when it exists, to the
		/// divider-properties tooltip when both toolstrip items exist, and always to the page list
		/// panel.
		/// </summary>
		public void _f31c_()
		{
			if (PartsListControl != null)
				SharedResources.TranslateControls(PartsListControl);
			if ((toolStripDividerCorner != null) && (toolStripButtonDividerProps != null))
				toolStripButtonDividerProps.ToolTipText = SharedResources.TransProg("~TabPageDividerProps");
			SharedResources.TranslateControls(panelPageList);
		}

		/// <summary>
		/// _e36_ shows the parts list in place of DrawPanel, and every other value selects _e35_
		/// with DrawPanel shown. The mode is also stored on _f288_.
		/// </summary>
		public void _f31d_(ViewMode new_view, bool mark_changed)
		{
			if (new_view == ViewMode._e36_)
			{
				_f2f6_();
				_f2a0_ = ViewMode._e36_;

				// _f215d_ is set only when the stored mode really changes and mark_changed is
				// true, so choosing the current view again flags nothing.
				if (_f288_._f210d_ != GalriVia.FTCircuit._f210c_._ea6_)
				{
					if (mark_changed)
						_f288_._f215d_ = true;
					_f288_._f210d_ = GalriVia.FTCircuit._f210c_._ea6_;
				}

				this.AutoScrollMinSize = new System.Drawing.Size(50, 50);

				// The control is built and set up only on the first entry into _e36_. Later
				// entries just make it visible again, until leaving the view disposes it.
				if (PartsListControl == null)
				{
					// partsLibName is null when no language column is found for the circuit and
					// its project.
					SharedResources.LanguageColumn partsLib = SharedResources.GetLanguageColumn(_f288_, ParentWnd.FindOwningProject(_f288_));
					string partsLibName = partsLib != null ? partsLib._f258d_ : null;

					var manageDatabase = new ManageDataBase.ManageDataBaseDialog(
												this.ParentWnd._f808_,
												this.ParentWnd.UserDataBaseOptions,
												this.ParentWnd.GetInitialDirectory, //GetLastPath
												this.ParentWnd.RememberLastFile, //SetLastPath
												this.ParentWnd.ComponentLibraryWindow._f71b_, //AddCompLib
												this.ParentWnd.ComponentLibraryWindow._f72d_, //GetCompLibByFileName
												this.ParentWnd.ComponentLibraryWindow._f719_, //GetLibs
												this.ParentWnd.FindOwningProject(_f288_),
												true,
												this.ParentWnd._f80c_,
												partsLibName,
												"FluidDraw Demo",
												ApplicationWindow._f10a8_,
												this._f288_,
												this.ParentWnd.SharedSettings._f114f_,
												this.ParentWnd.ComponentLibraryWindow._f6ca_,
												this.ParentWnd.SharedSettings._f115d_,
												this.ParentWnd.SharedSettings._f1172_,
												this.ParentWnd.SharedSettings._f1171_,
												this.ParentWnd.SharedSettings._f116f_,
												this.ParentWnd.SharedSettings._f1170_
											);

					PartsListControl = new PartsListCtrl.PartsListControl(
												this.ParentWnd.CheckCurrentMenuCommands,
												this.ParentWnd.InvalidateAllViews,
												this.ParentWnd.EditPartsList,
												this.ParentWnd.ExportPartsList,
												this._f554_,
												this.ParentWnd._f309_ ,
												this.ParentWnd._f1437_,
												this.ParentWnd.SetChangedFlag,
												"FluidDraw Demo",
												-1,
												this.ParentWnd._f10ad_,
												manageDatabase
											);


					// The control is docked to fill the form itself, and DrawPanel is hidden
					// below.
					PartsListControl.Parent = this;
					PartsListControl.Dock = System.Windows.Forms.DockStyle.Fill;

					SharedResources.LanguageColumn currentLib = SharedResources.GetLanguageColumn(_f288_, ParentWnd.FindOwningProject(_f288_));
					PartsListControl.Setup(
						_f288_.PartsListSettings,
						_f288_,
						ParentWnd.FindOwningProject (_f288_),
						ParentWnd.ProfessionalGetCircuitDKIDBList(_f288_),
						currentLib
						);
				}
				else
					PartsListControl.Visible = true;

				DrawPanel.Visible = false;
				// In _e36_ the layout pass hides the rulers, divider panels, corner and page list.
				_f32f_();
			}
			else
			{
				_f2a0_ = ViewMode._e35_;

				if (_f288_._f210d_ != FTCircuit._f210c_.Circuit)
				{
					if (mark_changed)
						_f288_._f215d_ = true;
					_f288_._f210d_ = FTCircuit._f210c_.Circuit;
				}

				// Leaving the view disposes and clears the control, so the next entry builds it
				// again and runs Setup afresh.
				if (PartsListControl != null)
				{
					PartsListControl.Dispose();
					PartsListControl = null;
				}

				_f2f4_();
				DrawPanel.Visible = true;
				_f32f_();
			}
			// Both branches end here with _f24aa_ on _f288_ and a redraw of every view.
			_f288_._f24aa_ ();
			InvalidateAllViews(false);
		}

		/// <summary>
		/// Runs _f212a_ for the owning project and then repeats Setup with current data. This
		/// happens only while the parts list is shown; the method returns true in that case and
		/// false otherwise.
		/// </summary>
		public bool _f323_(bool force_update)
		{
			if (_f2a0_ == ViewMode._e36_ && PartsListControl != null)
			{
				_f288_._f212a_(ParentWnd .FindOwningProject(_f288_));

				SharedResources.LanguageColumn currentLib = SharedResources.GetLanguageColumn(_f288_, ParentWnd.FindOwningProject(_f288_));
				PartsListControl.Setup(
					_f288_.PartsListSettings,
					_f288_,
					ParentWnd.FindOwningProject (_f288_),
					ParentWnd.ProfessionalGetCircuitDKIDBList(_f288_),
					currentLib
					);
                return true;
			}
            return false;
		}

		/// <summary>
		/// Forwards to _f3fc_ on the parts list only while that view is shown and the control
		/// exists.
		/// </summary>
		public void _f328_(bool force_setup)
		{
			if (_f2a0_ == ViewMode._e36_ && PartsListControl != null)
				PartsListControl._f3fc_ ();
		}

		private void _f329_(object sender, System.EventArgs e)
		{
			AutoScroll = false;
			Icon = new Icon(typeof(ApplicationWindow), "Resources.FluidDraw5P.ico");

			// Ruler and divider visibility are taken from the shared settings only when _f2602_ of
			// the page format is WBT_NONE. Otherwise the current values are kept.
			if (_f288_.PageFormat._f2602_ == GalriVia._f25fd_.WBT_NONE)
			{
				ShowRulers = ParentWnd.SharedSettings.ShowRulers;
				ShowPageDividers = ParentWnd.SharedSettings.ShowPageDividers;
			}
			_f32f_();
			DrawPanel.AutoScrollMinSize = new Size((int)_f28b_ , (int)_f28c_);

			ContextMenuCompDescr.Visible = false;
			_f2a1_ = new DKIXLinkController(SharedResources._f110a_ , "");
			ContextMenuOnlineServices.DropDownItems.AddRange(_f2a1_._f1faf_());

			_f28f_ = false;
			_f292_ = new System.Drawing.Rectangle(0, 0, 0, 0);
			// If one cursor fails to load, the exception is swallowed there, and the fields after
			// it keep their earlier values.
			try
			{
				_f2c3_ = _f32c_("Cursors.CursorCon.cur");
				_f2c5_ = _f32c_("Cursors.CursorDragCon.cur");
				_f2c6_ = _f32c_("Cursors.CursorDropCon.cur");
				_f2c4_ = _f32c_("Cursors.CursorLine.cur");
				_f2c7_ = _f32c_("Cursors.CursorStop.cur");
				_f2c8_ = _f32c_("Cursors.CursorMove.cur");
				_f2c9_ = _f32c_("Cursors.CursorGrab.cur");
				_f2ca_ = _f32c_("Cursors.CursorMoveLineEnd.cur");
				_f2cb_ = _f32c_("Cursors.CursorMoveAdd.cur");
				_f2cc_ = _f32c_("Cursors.CursorZoomDetail.cur");
				_f2cd_ = _f32c_("Cursors.CursorLineMoveHor.cur");
				_f2ce_ = _f32c_("Cursors.CursorLineMoveVer.cur");
				_f2cf_ = _f32c_("Cursors.CursorSizeNS.cur");
				_f2d0_ = _f32c_("Cursors.CursorSizeWE.cur");
				_f2d1_ = _f32c_("Cursors.CursorSizeNWSE.cur");
				_f2d2_ = _f32c_("Cursors.CursorSizeNESW.cur");
				_f2d3_ = _f32c_("Cursors.CursorRotateComponent.cur");
				_f2d4_ = _f32c_("Cursors.CursorNewPolyPoint.cur");
				_f2d5_ = _f32c_("Cursors.CursorDeletePolyPoint.cur");
				_f2e0_ = Cursors.Hand;
			}
			catch
			{
			}
			if (_f288_.PageFormat._f2602_ == GalriVia._f25fd_.WBT_NONE)
			{
				_f2dd_ = ParentWnd.SharedSettings._f2dd_;
				_f2dc_ = ParentWnd.SharedSettings._f2dc_;
			}

			// On screens scaled above 1.05 the starting zoom equals the scale, with the origin at
			// (0, 0).
			if (GalriVia.SharedResources.dpi_scale > 1.05)
				_f315_(GalriVia.SharedResources.dpi_scale, new GalriVia.PointD(0, 0));

			ParentWnd._f1416_ ();
			ParentWnd._f1333_ ();
		}

		/// <summary>
		/// Loads a cursor resource relative to this type. At a DPI scale above 1.05, a cursor whose
		/// hotspot is (15, 15) is drawn stretched onto a 32x32 bitmap and rebuilt from that
		/// bitmap's icon handle.
		/// </summary>
		System.Windows.Forms.Cursor _f32c_(string cur_rsc)
		{
			System.Windows.Forms.Cursor c = new System.Windows.Forms.Cursor(GetType(), cur_rsc);
			if ((SharedResources.dpi_scale > 1.05) && (c.HotSpot == new Point (15 , 15)))
			{
				Bitmap bm = new Bitmap(32, 32);
				using (Graphics g = Graphics.FromImage(bm))
				{
					c.DrawStretched(g, new Rectangle(0, 0, 32, 32));
					c = new System.Windows.Forms.Cursor(bm.GetHicon());
				}
			}
			return c;
		}

		/// <summary>
		/// The cursor is assigned only when it differs from the current one.
		/// </summary>
		void _f32e_(System.Windows.Forms.Cursor cur)
		{
			if (Cursor != cur)
				Cursor = cur;
		}

		/// <summary>
		/// With _f10e2_ set on ParentWnd, edge types map to resize cursors, and any unlisted type
		/// keeps Default. Otherwise the rotation cursor is used only when _f10e3_ is set and the
		/// edge is not _e37_.
		/// </summary>
		void _f32e_(_f3e0_ edge_type)
		{
			System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursors.Default;
			if (ParentWnd._f10e2_)
			{
				switch (edge_type)
				{
					case _f3e0_._e38_: cur = Cursors.SizeNS; break;
					case _f3e0_._e39_: cur = Cursors.SizeWE; break;
					case _f3e0_._e3a_: cur = Cursors.SizeNWSE; break;
					case _f3e0_._e3b_: cur = Cursors.SizeNESW; break;
				}
			}
			else if (ParentWnd._f10e3_ && edge_type != _f3e0_._e37_)
				cur = _f2d3_;

			if (Cursor != cur)
				Cursor = cur;
		}

		/// <summary>
		/// In any mode other than _e35_ all side panels are hidden. Otherwise the rulers come
		/// first, then the divider panels offset by the rulers, and DrawPanel follows both.
		/// </summary>
		public void _f32f_()
		{
			if (_f2a0_ != ViewMode._e35_)
			{
				RulerH.Visible = false;
				RulerV.Visible = false;
				SplitterPanelH.Visible = false;
				SplitterPanelV.Visible = false;
				panelCorner.Visible = false;
				panelPageList.Visible = false;
				return;
			}

			// Without the PageDivider feature, rulers and dividers are both forced off.
			if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.PageDivider))
					ShowRulers = ShowPageDividers = false;

			RulerH.Visible = RulerV.Visible = ShowRulers;
			SplitterPanelH.Visible = SplitterPanelV.Visible = panelCorner.Visible = ShowPageDividers;

			toolStripButtonDividerProps.ToolTipText = SharedResources.TransProg("~TabPageDividerProps");

			pageSplitterH.StopChangedCallback = new PageSplitter.StopsChangedCallbackDelegate(StopsChanged);
			pageSplitterH.Stops = _f288_.PageDivision._f25c8_;
			pageSplitterH.StopTexts = _f288_.PageDivision._f25c9_;
			pageSplitterH.FontName = pageSplitterV.Font.Name;
			pageSplitterH.FontSize = pageSplitterV.Font.Size;

			pageSplitterV.StopChangedCallback = new PageSplitter.StopsChangedCallbackDelegate(StopsChanged);
			pageSplitterV.Stops = _f288_.PageDivision._f25c6_;
			pageSplitterV.StopTexts = _f288_.PageDivision._f25c7_;
			pageSplitterV.FontName = pageSplitterV.Font.Name;
			pageSplitterV.FontSize = pageSplitterV.Font.Size;

			int offsetx = RulerV.Visible ? RulerV.Width : 0;
			int offsety = RulerH.Visible ? RulerH.Height : 0;

			SplitterPanelH.Top = offsety;
			SplitterPanelV.Left = offsetx;
			panelCorner.Location = new System.Drawing.Point(offsetx, offsety);
			// The corner is 28 pixels wide or high along any axis whose divider panel is hidden.
			panelCorner.Size = new System.Drawing.Size(SplitterPanelV.Visible ? SplitterPanelV.Width : 28,
				SplitterPanelH.Visible ? SplitterPanelH.Height : 28);
			toolStripButtonDividerProps.Width = toolStripDividerCorner.Width;
			toolStripButtonDividerProps.Height = toolStripDividerCorner.Height;

			offsety += SplitterPanelH.Visible ? SplitterPanelH.Height : 0;
			// Example: a vertical ruler 20 wide plus a divider panel 28 wide puts DrawPanel's left
			// edge at 48.
			offsetx += SplitterPanelV.Visible ? SplitterPanelV.Width : 0;

			SplitterPanelH.Left = offsetx;
			SplitterPanelH.Width = this.ClientRectangle.Width - offsetx;
			SplitterPanelV.Top = offsety;
			SplitterPanelV.Height = this.ClientRectangle.Height - offsety;

			int top_offset = 0;
			int bottom_offset = 0;
			int left_offset = 0;
			int right_offset = 0;

			DrawPanel.Location = new System.Drawing.Point(offsetx + left_offset, offsety + top_offset);
			int treeviewwidth = DidaTreeViewPanel.Visible ? DidaTreeViewPanel.Width : 0;
			int tabindex = _f288_._f203f_();
			int page_panel_height = 0;

			// _f203f_ returns the last page index, so the page bar appears only when there is more
			// than one page. It sits at the bottom, narrowed by the vertical scrollbar width, and
			// its height is taken off DrawPanel.
			if (tabindex > 0)
			{
				page_panel_height = panelPageList.Height;
				panelPageList.Location = new System.Drawing.Point(offsetx , this.ClientRectangle.Height - panelPageList.Height);
				panelPageList.Width = this.ClientRectangle.Width - offsetx - SystemInformation.VerticalScrollBarWidth;
				GalriVia.SharedResources.TranslateControls(panelPageList);
				_f337_ ();
				panelPageList.Visible = true;
			}
			else
				panelPageList.Visible = false;

			DrawPanel.Size = new System.Drawing.Size(this.ClientRectangle.Width - offsetx - left_offset - right_offset - treeviewwidth,
				this.ClientRectangle.Height - offsety - page_panel_height - top_offset - bottom_offset);
		}

		/// <summary>
		/// Enables the buttons by comparing the current index with the last index. The label shows
		/// 1-based numbers, so index 2 of last index 4 reads "3 / 5". The text is reassigned only
		/// when it changes.
		/// </summary>
		void _f337_()
		{
			if (panelPageList.Visible)
			{
				int last_page = _f288_._f203f_();
				buttonFirst.Enabled = _f288_._f1568_ > 0;
				buttonPrev.Enabled = _f288_._f1568_ > 0;
				buttonLast.Enabled = _f288_._f1568_ < last_page;
				buttonNext.Enabled  = _f288_._f1568_ < last_page;
				string lbl = SharedResources.TransProg("~LabelListsAndTables") + $"  {_f288_._f1568_ + 1} / {last_page + 1}";
				if (labelTablePages.Text != lbl)
					labelTablePages.Text = lbl;
			}
		}

		/// <summary>
		/// Each page handler clamps the index to 0..last page, refreshes the buttons, updates all
		/// views of _f288_ and invalidates them.
		/// </summary>
		internal void _f339_(object sender, System.EventArgs e)
		{
			_f288_._f1568_--;
			if (_f288_._f1568_ < 0)
				_f288_._f1568_ = 0;
			_f337_();
			ParentWnd.UpdateAllViews(_f288_);
			InvalidateAllViews(true);
		}

		internal void _f33a_(object sender, System.EventArgs e)
		{
			_f288_._f1568_++;
			int last_page = _f288_._f203f_();
			if (_f288_._f1568_ > last_page)
				_f288_._f1568_ = last_page;
			_f337_();
			ParentWnd.UpdateAllViews(_f288_);
			InvalidateAllViews(true);
		}

		internal void _f33c_(object sender, System.EventArgs e)
		{
			_f288_._f1568_ = 0;
			_f337_();
			ParentWnd.UpdateAllViews(_f288_);
			InvalidateAllViews(true);
		}

		internal void _f33d_(object sender, System.EventArgs e)
		{
			_f288_._f1568_ = _f288_._f203f_();
			_f337_();
			ParentWnd.UpdateAllViews(_f288_);
			InvalidateAllViews(true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting goes through _f36a_ with a null sender unless _f250c_ is false, in which
			// case the base painting runs instead.
			if (!GalriVia.SharedResources._f250c_)
			{
				base.OnPaint(e);
				return;
			}
			_f36a_(null, e);
		}

		/// <summary>
		/// When both collections are empty the counter resets and nothing happens. With delay, the
		/// non-empty collections are cleared only on the twelfth consecutive call, because counter
		/// values 0 to 10 return early. Without delay the counter is set to 1000, so clearing
		/// happens at once and no Invalidate is issued.
		/// </summary>
		public void _f358_(bool delay)
		{
			if (!delay)
				_f357_ = 1000;
			if (_f294_.Count > 0 || _f295_.Count > 0)
			{
				if (_f357_++ <= 10)
					return;
				_f294_.Clear();
				_f295_.Clear();
				if (delay)
					Invalidate();
				_f357_ = 0;
			}
			else
				_f357_ = 0;
		}

		bool _f367_(GalriVia.FTComponent comp)
		{ return comp.GraphProps.visible; }

		/// <summary>
		/// Checks whether a screen point hits a text box of temp_object. Box coordinates are relative to
		/// the component origin scaled by zoom. Any exception counts as a miss.
		/// </summary>
		bool _f368_(double x, double y)
		{
			try
			{
				// Boxes are tested only when _f2a38_ is set on temp_object. The point is shifted
				// by origin * zoom and truncated: x = 120, origin X = 50 and zoom 2 give 20.
				if (temp_object != null && temp_object._f2a38_)
				{
					System.Collections.Generic.List<_c1d3_> text_boxes = temp_object.GraphProps.text_box._f2771_._f32b9_;
					if (text_boxes != null)
					{
						foreach (_c1d3_ text in text_boxes)
							if (text._f32f4_(new Point((int)(x - temp_object.GraphProps.origin.X * zoom),
								(int)(y - temp_object.GraphProps.origin.Y * zoom))))
								return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}
	}
}
