/*
 * Handles keys, mouse clicks, list views and selection commands for the circuit window. Letter
 * keys go to ParentWnd commands, Escape abandons the current edit mode, and a click opens the
 * editor for the connector, line or component under the cursor. Edits follow one pattern: an undo
 * snapshot is taken or already exists, the change is made, then AddUndoStep with SetChangedFlag on
 * success, or RestoreUndoSnapshot on cancel or failure. _f544_ resets the transient edit state to
 * NormalMode. _f52e_ creates identifier and designation labels for _e133_ components.
 */
using System;

#pragma warning disable 1591

namespace EvviVan
{
	public partial class CircuitWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Picks which end of line to act on: the connector nearer to pos, with a tie going to the
		/// partner end. An _e133_ end is accepted only if _f2ab7_ allows the measured-quantity
		/// type, taken from component _f29c_ if it exists or from edit_vmeter_type otherwise. A
		/// rejected nearer connector1 falls back to connector2, but a rejected nearer connector2
		/// yields null. The result is also null if _f4ce_ rejects the line's connector or anything
		/// throws.
		/// </summary>
		private GalriVia.FTConnector _f52b_(GalriVia.PointD pos, GalriVia.FTLine line)
		{
			GalriVia.FTConnector conn = null;

			try
			{
				if (_f4ce_(line.connector))
				{
					GalriVia.FTComponent._c143_.MeasuredQuantity vm_type = edit_vmeter_type;
					GalriVia.FTComponent comp = _f288_._f3e2_(_f29c_);
					if (comp != null)
						vm_type = comp._e13c_._f28e9_;

					GalriVia.FTConnector connector1 = line.connector;
					GalriVia.FTConnector connector2 = connector1.connection;

					if (connector2 != null)
					{
						double de1 = GalriVia.FTCompare.Distance(connector1.Center, pos);
						double de2 = GalriVia.FTCompare.Distance(connector2.Center, pos);

						if (de1 < de2)
						{
							if (connector1.component.objectType != GalriVia.FTObject.ObjectType._e133_ ||
								GalriVia.FTComponent._c143_._f2ab7_(vm_type))
								conn = connector1;
							else if (connector2.component.objectType != GalriVia.FTObject.ObjectType._e133_ ||
								GalriVia.FTComponent._c143_._f2ab7_(vm_type))
								conn = connector2;
						}
						else
						{
							if (connector2.component.objectType != GalriVia.FTObject.ObjectType._e133_ ||
								GalriVia.FTComponent._c143_._f2ab7_(vm_type))
								conn = connector2;
						}
					}
					else
					{
						if (connector1.component.objectType != GalriVia.FTObject.ObjectType._e133_ ||
							GalriVia.FTComponent._c143_._f2ab7_(vm_type))
							conn = connector1;
					}
				}
			}
			catch
			{
			}

			return conn;
		}
		/// <summary>
		/// In NormalMode or _e2b_, runs _f4e9_ for each _e161_ hyperlink of temp_object, and
		/// returns at once if CanModifyProject refuses. Afterwards, if temp_object is _f2a38_, each
		/// text-box entry under the point whose target is non-empty becomes a new _e161_ hyperlink
		/// (_e167_) that is also run. Both stages can fire in one call.
		/// </summary>
		private void _f52d_(int x, int y)
		{
			if (_f296_ == EditMode.NormalMode ||
				_f296_ == EditMode._e2b_)
			{
				if (temp_object != null)
				{
					if (temp_object._f3911_ != null)
					{
						foreach (GalriVia.FTComponent.Hyperlink jump in temp_object._f3911_)
						{
							if (jump._f2a13_ == GalriVia.FTComponent.Hyperlink._f2a11_._e161_)
							{
								if (!ParentWnd.CanModifyProject(null, _f288_))
									return;
								_f4e9_(jump);
							}
						}
					}
				}
			}

			if (temp_object != null)
			{
				if (temp_object._f2a38_)
				{
					var ta = temp_object.GraphProps.text_box._f2771_._f32b9_;

					if (ta != null)
					{
						foreach (GalriVia._c1d3_ x1 in ta)
						{
							// The screen point is made relative to the text box's scaled origin.
							// For example, x = 250 with origin.X = 100 at zoom 2 gives 50.
							if (x1._f32f4_(new System.Drawing.Point((int)(x - temp_object.GraphProps.origin.X * zoom), (int)(y - temp_object.GraphProps.origin.Y * zoom))))
							{
								string target = x1.target;

								if (!string.IsNullOrEmpty(target))
								{
									if (!ParentWnd.CanModifyProject(null, _f288_))
										return;

									GalriVia.FTComponent.Hyperlink._f2a12_ da = GalriVia.FTComponent.Hyperlink._f2a12_._e167_;
									GalriVia.FTComponent.Hyperlink jump1 = new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_._e161_, target, da);
									_f4e9_(jump1);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For each _f26ca_ _e133_ in tricon_list, adds two Text components bound to attributes.
		/// The _f2f92_ label is always hidden, and the _f2f90_ identifier label is visible only
		/// when add_ident is set. Generated identifiers are "L" + n when the first connector is
		/// Electric, otherwise "P" + n. n comes from one counter shared by all components in the
		/// call and skips values already in use.
		/// </summary>
		private void _f52e_(GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> tricon_list, bool add_ident, bool add_ref, GalriVia.FTCircuit circ, GalriVia.FTProject prj)
		{
			try
			{
				double th = ParentWnd.SharedSettings._f118a_;
				bool hor = true;
				int tricon_cntr = 0;
				// Collects the _f2f90_ values of every _f26ca_ component in this circuit and, when
				// prj is given, in every other project circuit that is not _f2009_, each read
				// under a lock on that circuit. A failure here leaves the dictionary partly
				// filled.
				System.Collections.Generic.Dictionary<string, bool> ident_dict = new System.Collections.Generic.Dictionary<string, bool>();
				try
				{
					var cl = new System.Collections.Generic.List<GalriVia.FTCircuit>();
					cl.Add(circ);
					var circ_list = cl;
					if (prj != null)
					{
						foreach (GalriVia.FTCircuit c in prj.ProjectTree)
						{
							if (!object.ReferenceEquals(c, circ) && !c._f2009_)
								circ_list.Add(c);
						}
					}
					foreach (GalriVia.FTCircuit c in circ_list)
						lock (c)
						{
							foreach (GalriVia.FTComponent co in c.Components)
							{
								if (co._f26ca_)
								{
									var ii = co.GetAttributeValue(GalriVia.FTConst._f2f90_);
									if (!string.IsNullOrEmpty(ii))
										ident_dict[ii] = true;
								}
							}
						}
				}
				catch
				{
				}

				foreach (GalriVia.FTComponent triconne in tricon_list)
				{
					if (triconne.objectType == GalriVia.FTObject.ObjectType._e133_)
					{
						if (triconne._f26ca_)
						{
							double offst = 0;
							double rd_offst = 0;
							GalriVia.FTComponent.ComponentGraphics.HorizontalAlign orig_just_lr1 = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
							GalriVia.FTComponent.ComponentGraphics.VerticalAlign orig_just_ud1 = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center;
							GalriVia.FTComponent.ComponentGraphics.HorizontalAlign orig_just_lr = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
							GalriVia.FTComponent.ComponentGraphics.VerticalAlign orig_just_ud = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center;

							System.Collections.Generic.List<GalriVia.FTConnector> Connectors = triconne._f2ade_();
							// With exactly one connected connector, the labels go on the side away
							// from its partner along the dominant axis. For example, a partner at
							// dx = 30, dy = 5 counts as horizontal, giving rd_offst = -16, a
							// right-aligned designation label and a left-aligned identifier.
							if (Connectors.Count == 1 && Connectors[0].connection != null)
							{
								const double __offst = 16;
								double dist_x = System.Math.Round(Connectors[0].connection.Origin.X - triconne.GraphProps.origin.X);
								double dist_y = System.Math.Round(Connectors[0].connection.Origin.Y - triconne.GraphProps.origin.Y);

								if (System.Math.Abs(dist_x) > System.Math.Abs(dist_y))
								{
									// left or right
									if (dist_x > 0)
									{
										rd_offst = -__offst;
										orig_just_lr1 = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;
										orig_just_lr = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
									}
									else
									{
										rd_offst = __offst;
										orig_just_lr1 = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
										orig_just_lr = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;
									}
								}
								else
								{
									// top or bottom
									hor = false;

									if (dist_y > 0)
									{
										offst = -__offst;
										orig_just_lr1 = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
										orig_just_lr = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;
									}
									else
									{
										offst = __offst;
										orig_just_lr1 = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;
										orig_just_lr = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
									}
								}
							}

							triconne.SetAttribute(GalriVia.FTConst._f2f92_, "", "");
							long text_id2 = triconne._f2652_(GalriVia.FTConst._f2f92_);
							GalriVia.FTComponent text2 = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, triconne._f2a23_);
							text2.GraphProps.extent.Width = 10;
							text2.GraphProps.extent.Height = 10;
							text2.GraphProps.origin = triconne.GraphProps.origin;

							double offx = rd_offst;
							double offy = offst;
							// With no direction found, the designation label sits 16 units below
							// the origin. Vertical layouts rotate it by 90.
							if (System.Math.Abs(rd_offst) < 1 && System.Math.Abs(offst) < 1)
								offy = 16;
							else if (!hor)
								text2.GraphProps.rotation = 90;

							text2.GraphProps.origin.Offset(offx, offy);
							text2.GraphProps.layer = triconne.GraphProps.layer;
							text2.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(
								new[] { triconne.designation + GalriVia.FTConst._f2f93_ }, "Arial", th, System.Drawing.FontStyle.Regular, 0,
								System.Drawing.Color.Black, orig_just_lr1, orig_just_ud1, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
							text2.GraphProps.text_box._f276c_ = new[] { text_id2 };
							_f288_.Components.Add(text2);
							triconne._f262b_(GalriVia.FTConst._f2f92_, text2);
							text2.GraphProps.visible = false;



							var reference_connectorList = triconne._f2ade_();
							while (true)
							{
								// The counter advances until an identifier is found that no other
								// circuit component uses. Since the counter never resets within
								// the call, two components handled here never receive the same
								// generated value.
								tricon_cntr++;
								var d = triconne._f2ae1_(false, false)[0]._f1d51_ ==
										 GalriVia.FTObject.MediumType.Electric
											 ? "L"
											 : "P";

								string tricon_ident = d + tricon_cntr;

								if (!ident_dict.ContainsKey(tricon_ident))
								{
									if (reference_connectorList != null)
									{
										if (reference_connectorList.Count == 1 && reference_connectorList[0].connection != null)
										{
											// If the single connected partner's component already
											// carries a non-empty _f2f90_, that value replaces the
											// generated one, although the counter has still
											// advanced.
											var refer = reference_connectorList[0].connection.component.GetAttributeValue(GalriVia.FTConst._f2f90_);
											if (!string.IsNullOrEmpty(refer))
												tricon_ident = refer;
										}
									}

									triconne.SetAttribute(GalriVia.FTConst._f2f90_, tricon_ident, "");
									long text_id = triconne._f2652_(GalriVia.FTConst._f2f90_);
									GalriVia.FTComponent text = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, triconne._f2a23_);
									text.GraphProps.extent.Width = 10;
									text.GraphProps.extent.Height = 10;
									text.GraphProps.origin = triconne.GraphProps.origin;

									// The identifier label is offset by the negated offsets. With
									// no direction it uses rd_offst -12 and offst 8, giving a
									// shift of (+12, -8). Horizontally, offst grows by 4, so with
									// dx > 0 the shift is (+16, -4). Vertically, rd_offst grows by
									// 4 and the label is rotated 90.
									if (System.Math.Abs(rd_offst) < 1 && System.Math.Abs(offst) < 1)
									{
										rd_offst = -12;
										offst = 8;
									}
									else if (hor)
										offst += 4;
									else
									{
										rd_offst += 4;
										text.GraphProps.rotation = 90;
									}

									text.GraphProps.origin.Offset(-rd_offst, -offst);
									text.GraphProps.layer = triconne.GraphProps.layer;
									text.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(
										new[] { triconne.designation + GalriVia.FTConst._f2f91_ }, "Arial", th, System.Drawing.FontStyle.Regular, 0,
										System.Drawing.Color.Black, orig_just_lr, orig_just_ud, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
									text.GraphProps.text_box._f276c_ = new[] { text_id };
									_f288_.Components.Add(text);
									triconne._f262b_(GalriVia.FTConst._f2f90_, text);
									text.GraphProps.visible = add_ident;
									break;
								}
							}
						}
					}
				}
			}
			catch { }
		}

		public void _f53b_(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Upper-casing makes letter shortcuts case-insensitive. Menu commands are refreshed
			// after every key, except when Escape is consumed by a splitter drag.
			char key = Char.ToUpper(e.KeyChar);

			if (key == 'C') ParentWnd._f162a_(sender, e);
			else if (key == '>') ParentWnd._f1351_(sender, e);
			else if (key == '<') ParentWnd._f1352_(sender, e);
			else if (key == 'T') ParentWnd._f1629_(sender, e);
			else if (key == 'N') ParentWnd._f15d3_(sender, e);

			if (key == (char)27)
			{
				// An active splitter drag consumes Escape and returns before any edit state is
				// touched.
				if (pageSplitterH.IsDragging)
				{
					pageSplitterH.HandleKeyPress(e);
					return;
				}

				if (pageSplitterV.IsDragging)
				{
					pageSplitterV.HandleKeyPress(e);
					return;
				}

				if (_f288_ != null && _f288_.Components != null)
				{
					foreach (GalriVia.FTComponent c in _f288_.Components)
					{
						// Escape runs _f2666_ on every component, empties _f29d_ and clears the
						// three ParentWnd flags that enable line-endpoint, edge and polyline
						// detection in FindComponent.
						c.GraphProps._f2666_();
					}
				}
				_f29d_.Clear();
				ParentWnd._f10e2_ = false;
				ParentWnd._f10e3_ = false;
				ParentWnd._f10e4_ = false;
				_f2ee_ = false;
				_f358_(false);

				// Leaving a non-normal mode marks the circuit changed and runs Unlock and RestoreUndoSnapshot
				// on it.
				if (_f296_ != EditMode.NormalMode)
				{
					_f288_.SetChangedFlag();
					_f288_.Unlock();
					_f288_.RestoreUndoSnapshot();
				}

				ParentWnd._f1238_();
				_f288_._f3fb_();
				_f32e_(System.Windows.Forms.Cursors.Default);
				GC.Collect();
				InvalidateAllViews(true);
			}
			else if (key == 'G') ParentWnd._f15d1_(sender, e);
			else if (key == 'D') ParentWnd._f15d6_(sender, e);
			else if (key == 'U') ParentWnd._f15d5_(sender, e);
			else if (key == 'I') ParentWnd._f15d2_(sender, e);
			else if (key == 'P')
			{
				// P only works when the circuit is in FTCircuit._f2022_._e24_.
				if (_f288_._f2023_ == GalriVia.FTCircuit._f2022_._e24_) ParentWnd._f1467_(sender, e);
			}
			else if (key == 'A') ParentWnd._f1465_(sender, e);
			else if (key == 'S') ParentWnd._f145f_(sender, e);
			else if (key == 'R') ParentWnd._f1460_(sender, e);

			ParentWnd.CheckCurrentMenuCommands();
		}

		private void _f53d_(ref GalriVia.FTCircuit._f2010_ val, string text)
		{
		}

		/// <summary>
		/// Copies list-view selection onto components through _f321_ by index, so _f321_ must hold
		/// at least as many entries as the list, in the same order. The redraw in finally runs even
		/// if that assumption fails.
		/// </summary>
		private void _f53e_(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView list_view = (System.Windows.Forms.ListView)sender;

			try
			{
				for (int i = 0; i < list_view.Items.Count; i++)
				{
					GalriVia.FTComponent curr_comp = _f321_[i];
					if (list_view.Items[i].Selected)
						curr_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
					else
						curr_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Normal;
				}
			}
			finally
			{
				InvalidateAllViews(false);
			}
		}

		private void _f53f_(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView list_view = (System.Windows.Forms.ListView)sender;

			try
			{
				// FocusedItem can be null, in which case the resulting exception is swallowed and
				// nothing is highlighted.
				int index = list_view.FocusedItem.Index;
				GalriVia.FTComponent curr_comp = _f321_[index];
				curr_comp.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Registers this window with ParentWnd through _f10bd_, then refreshes menus and views. In
		/// _e36_ view with a PartsListControl, it rebuilds the parts list for the owning project
		/// and sets _f210d_ to _ea6_; otherwise it sets Circuit. Errors after registration are
		/// swallowed.
		/// </summary>
		private void _f540_(object sender, System.EventArgs e)
		{
			if (_f288_ == null)
				return;
			ParentWnd._f10bd_(this);

			try
			{
				_f288_._f24aa_();
				ParentWnd._f1209_();
				ParentWnd._f1270_();
				ParentWnd.CheckCurrentMenuCommands();
				ParentWnd._f143f_(true);

				GalriVia.FTProject prj = ParentWnd.FindOwningProject(_f288_);

				if (_f2a0_ == ViewMode._e36_ && PartsListControl != null)
				{
					_f288_._f212a_(prj);

					GalriVia.SharedResources.LanguageColumn shared_res = null;
					shared_res = GalriVia.SharedResources.GetLanguageColumn(_f288_, prj);
					PartsListControl.Setup(_f288_.PartsListSettings, _f288_, prj, ParentWnd.ProfessionalGetCircuitDKIDBList(_f288_), shared_res);
					_f288_._f210d_ = GalriVia.FTCircuit._f210c_._ea6_;
				}
				else
				{
					_f288_._f210d_ = GalriVia.FTCircuit._f210c_.Circuit;
				}
				if (prj != null)
					ParentWnd._f13e1_(this._f288_, ViewId);
				_f319_();
				ParentWnd._f1333_();
				InvalidateAllViews(false);
			}
			catch
			{
			}
		}

		private void _f541_(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns the window to NormalMode. In _e7_ mode, _f2ac_ is first detached from its line
		/// and connection. _f2c1_ and _f2c2_ are passed to _f3ff_ by reference. All three stored
		/// connector IDs and _f29c_ are zeroed.
		/// </summary>
		public void _f544_()
		{
			try
			{
				hot_link_found = false;
				_f2eb_ = false;

				if (_f296_ == EditMode._e7_)
				{
					if (_f2ac_ != null)
					{
						_f2ac_.line = null;
						_f2ac_.connection = null;
					}
				}

				if (_f2ad_ != null)
					_f2ad_._f2b28_();
				if (_f2c1_ != null)
					_f3ff_(ref _f2c1_);
				if (_f2c2_ != null)
					_f3ff_(ref _f2c2_);

				if (_f288_ != null)
					_f288_._f24ab_();

				_f28f_ = false;
				_f292_ = new System.Drawing.Rectangle(0, 0, 0, 0);
				_f2ac_ = _f2ad_ = null;
				_f291_.Width = _f291_.Height = 0;
				temp_object = null;
				_f2ac_ = _f2ad_ = _f2ae_ = null;
				_f2af_ = null;
				Cursor = null;
				_f28e_ = null;
				_f296_ = EditMode.NormalMode;
				_f29e_ = EditSubmode.NormalMode;
				ParentWnd._f10e6_ = null;
				ParentWnd._f10e8_ = false;
				_f29b_ = connector2ID = connector3ID = 0;
				_f29c_ = 0;
			}
			catch
			{
			}
		}

		private void _f545_(object sender, System.EventArgs e)
		{
			if (!_f28f_)
				ParentWnd._f1270_();
		}

		public void _f546_(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
				ParentWnd.DeleteSelection(_f288_);
		}

		/// <summary>
		/// Mouse handler. It runs _f2666_ on every component and calls _f215b_, then does nothing
		/// further in _e7_ mode or submodes _e30_ to _e32_. The point is converted to circuit units
		/// by subtracting the scroll offset _f2fb_ and dividing by zoom. Hits are tried in order:
		/// connector, then line, then component.
		/// </summary>
		private void _f54c_(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_f288_ != null && _f288_.Components != null)
			{
				foreach (GalriVia.FTComponent c in _f288_.Components)
				{
					c.GraphProps._f2666_();
				}
			}
			_f288_._f215b_();

			if (_f296_ == EditMode._e7_)
				return;

			if (_f29e_ == EditSubmode._e30_ || _f29e_ == EditSubmode._e31_ || _f29e_ == EditSubmode._e32_)
				return;

			_f2c1_ = _f2c2_ = null;
			_f2ac_ = null;
			_f2ad_ = null;

			System.Drawing.Point scroll_pos = _f2fb_;
			int px = e.X - scroll_pos.X;
			int py = e.Y - scroll_pos.Y;

			// With Ctrl held, the component under the cursor is rotated by 90 unless it is Static.
			// Success records an undo step, and failure restores the snapshot. If Ctrl finds
			// nothing, normal handling continues after marking the circuit changed.
			if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0)
			{
				GalriVia.FTComponent rot_comp = _f3e2_(px / zoom, py / zoom, zoom, out selected_table_object, out selected_table_column, out selected_table_item, false, false, true, false, (System.Windows.Forms.Panel)sender);
				if (rot_comp != null)
				{
					_f3fb_();
					if ((rot_comp.GraphProps._f272e_ & GalriVia.FTComponent.ComponentGraphics._f2723_.Static) != 0)
						return;

					rot_comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
					_f296_ = EditMode._e0_;

					try
					{
						if (RotateSelection(90))
						{
							_f288_.AddUndoStep("~ActionRotateObjects", true);
							_f288_.SetChangedFlag();
							InvalidateAllViews(false);
						}
						else
							_f288_.RestoreUndoSnapshot();
						ParentWnd.CheckCurrentMenuCommands();
					}
					catch
					{
						_f288_.RestoreUndoSnapshot();
					}
					return;
				}
				_f288_.SetChangedFlag();
			}

			_f288_.RestoreUndoSnapshot();
			_f296_ = EditMode._e0_;

			GalriVia.FTConnector conn = _f3f8_(px / zoom, py / zoom, false, true, GalriVia.FTObject.MediumType.NA);
			if (conn != null)
			{
				// A connector on an _e133_ component opens the editor for its component instead of
				// the connector.
				if (conn.component != null && conn.component.objectType == GalriVia.FTObject.ObjectType._e133_)
				{
					_f4ed_(conn.component);
					return;
				}
				_f4ee_(conn);
				return;
			}

			GalriVia.FTLine line = _f3f4_(px / zoom, py / zoom, out _f2b0_, false, null, GalriVia.FTObject.MediumType.NA);
			if (line != null)
			{
				_f551_(line);
				return;
			}

			GalriVia.FTComponent comp = _f3e2_(px / zoom, py / zoom, zoom, out selected_table_object, out selected_table_column, out selected_table_item, true,
				(System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift,
				true, false, (System.Windows.Forms.Panel)sender);
			if (comp != null)
			{
				try
				{
					if (ParentWnd.SharedSettings._f1106_ || ParentWnd.SharedSettings._f1105_)
					{
						// When _f1106_ or _f1105_ is set and the same Text object is clicked
						// again, a text owned by a connector is swapped for its owner. This
						// happens within 400 ms of _f46b_, when the selection is not exactly one,
						// or when _f1105_ is set. The owner is that connector's component, or its
						// top group parent if that parent is _f2a33_, and it takes the text's
						// selection state, so the editor opens for the owner.
						if (temp_object != null && comp.ID == temp_object.ID && comp.objectType == GalriVia.FTObject.ObjectType.Text)
						{
							if (DateTime.Now.Subtract(_f46b_).TotalMilliseconds < 400 || _f288_.SelectedCircuitComponents(2).Count != 1 || ParentWnd.SharedSettings._f1105_)
							{
								GalriVia.FTComponent.ComponentGraphics.State state = comp.GraphProps.state;
								if (comp.OwnerObject is GalriVia.FTConnector)
								{
									GalriVia.FTConnector owner = (GalriVia.FTConnector)comp.OwnerObject;
									if (owner.component.GetTopGroupParent()._f2a33_)
										comp = owner.component.GetTopGroupParent();
									else
										comp = owner.component;
									comp._f2a4b_(state, ParentWnd.TypeFilter, ParentWnd._f10b3_, _f288_.ActiveLayer);
								}
							}
						}
					}
				}
				catch
				{
				}
				_f4ed_(comp);
				return;
			}

			_f288_.SetChangedFlag();
		}

		/// <summary>
		/// Counts selected components, lines and connectors. With just_check it only reports
		/// whether any exist. Otherwise a single object opens its own editor, and several open the
		/// multi-edit dialog. Returns whether anything was selected; on an exception it returns
		/// false.
		/// </summary>
		public bool _f54d_(bool just_check)
		{
			int num = 0;
			try
			{
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps1_ = _f288_.SelectedCircuitComponents(just_check ? 2 : -1);
				num += comps1_.Count;
				System.Collections.Generic.List<GalriVia.FTLine> lines_ = _f288_._f24af_(just_check ? 2 : -1);
				num += lines_.Count;
				System.Collections.Generic.List<GalriVia.FTConnector> connectors_ = _f288_._f24b1_(2);
				num += connectors_.Count;
				if (num > 0)
				{
					if (just_check)
						return true;

					GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps2_ = _f288_._f24be_();
					try
					{
						// try to go back to the parent-macro
						if (comps2_.Count == 1 && comps2_[0]._f2a34_)
						{
							// A single _f2a34_ group is reduced by dropping children that have an
							// owner and the parents found through their connectors by _f2b14_. If
							// exactly one child remains, that child stands for the selection.
							GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> clone_comps2_ = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>(comps2_[0].GroupChildren);
							foreach (GalriVia.FTComponent comp in comps2_[0].GroupChildren)
							{
								if (comp.OwnerObject != null)
									clone_comps2_.Remove(comp);

								foreach (GalriVia.FTConnector conn in comp)
								{
									GalriVia.FTComponent parent = conn._f2b14_(clone_comps2_);
									if (parent != null)
										clone_comps2_.Remove(parent);
								}
							}
							if (clone_comps2_.Count == 1)
								comps2_ = clone_comps2_;
						}
					}
					catch
					{
					}

					if (comps2_.Count == 1 && lines_.Count < 1)
					{
						// A plain _e134_ group that is not _f2a33_ is not treated as a single
						// editable object.
						if (comps2_[0].objectType != GalriVia.FTObject.ObjectType._e134_ || comps2_[0]._f2a33_)
						{
							comps1_ = comps2_;
							num = 1;
						}
					}

					if (lines_.Count == 1 && comps2_.Count < 1)
					{
						comps1_.Clear();
						num = 1;
					}

					if (num == 1)
					{
						// The single-object case prefers a component, then a line, then a
						// connector. A lone selected connector reaches this point with num == 1.
						if (comps1_.Count == 1)
							_f4ed_(comps1_[0]);
						else if (lines_.Count == 1)
							_f551_(lines_[0]);
						else if (connectors_.Count == 1) _f4ee_(connectors_[0]);
					}
					else
					{
						// remove objects, which cannot be edited with multi-edit
						System.Collections.Generic.List<GalriVia.FTObject> objects1 = new System.Collections.Generic.List<GalriVia.FTObject>(comps1_.Count);
						// Connectors are never passed to the multi-edit dialog. If only connectors
						// were selected, no dialog opens.
						foreach (GalriVia.FTComponent comp in comps1_)
						{
							if (comp.objectType != GalriVia.FTObject.ObjectType._e134_ || comp._f2a33_)
								objects1.Add(comp);
						}

						foreach (GalriVia.FTLine line in lines_)
							objects1.Add(line);

						if (objects1.Count > 0)
						{
							_f553_(objects1.ToArray());
						}
					}
				}
				return num > 0;
			}
			catch
			{
			}
			return false;
		}

		public void _f551_(GalriVia.FTLine l)
		{
			ParentWnd._f551_(_f288_, l);
		}

		private void _f552_(GalriVia.FTComponent c)
		{
			ParentWnd._f552_(_f288_, c);
		}

		/// <summary>
		/// Releases mouse capture, then locks the circuit and takes an undo snapshot around the
		/// property dialog. OK records an undo step, while Cancel or an exception restores the
		/// snapshot. Unlock runs after the try/catch.
		/// </summary>
		public void _f553_(GalriVia.FTObject[] objects)
		{
			SetCapture(false);

			if (objects != null && objects.Length > 0)
			{
				_f288_.Lock();
				_f288_.TakeUndoSnapshot(true);

				try
				{
					FluidPropertyDlg form2 = new FluidPropertyDlg(ParentWnd, _f288_, objects);
					if (form2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						_f288_.AddUndoStep("~ActionEditComponentProperties", true);
					else
						_f288_.RestoreUndoSnapshot();
					InvalidateAllViews(false);
					ParentWnd.CheckCurrentMenuCommands();
				}
				catch
				{
					_f288_.RestoreUndoSnapshot();
				}
				_f288_.Unlock();
			}
		}

		/// <summary>
		/// If some sheet already shows circ in _e36_ view, that sheet is fitted and activated.
		/// Otherwise this window, or one opened from circ.file_name, is switched to _e35_ and
		/// fitted. Nothing happens when the opened window does not show circ.
		/// </summary>
		public void _f554_(GalriVia.FTCircuit circ)
		{
			foreach (CircuitWindow view in ParentWnd.Sheets)
			{
				if (view != null && object.ReferenceEquals(view._f288_, circ) && view._f2a0_ == ViewMode._e36_)
				{
					view.FitToWindow();
					view.Activate();
					return;
				}
			}

			CircuitWindow target_view = this;
			if (!object.ReferenceEquals(circ, _f288_))
			{
				bool c;
				target_view = ParentWnd.OpenCircuit(circ.file_name, out c, true, false);
			}

			if (target_view != null && object.ReferenceEquals(target_view._f288_, circ))
			{
				target_view._f31d_(CircuitWindow.ViewMode._e35_, true);
				target_view.FitToWindow();
			}
		}

		/// <summary>
		/// Only acts under the Diagnosis feature. A negative index -k clears tip k - 1 and resets
		/// _f28e8_ as an undo step; for example, -1 clears index 0. An out-of-range k only redraws.
		/// A positive index 1 to 3 clears tip index - 1, stores comp.ID in _f29c_ and enters _e26_,
		/// _e27_ or _e28_. Other indexes throw and are swallowed. The return value is 1 to 3 for
		/// those modes, otherwise 0.
		/// </summary>
		public int _f556_(GalriVia.FTComponent comp, int _f4de_)
		{
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Diagnosis))
			{
				try
				{
					if (comp != null)
					{
						if (_f4de_ < 0)
						{
							_f4de_ = -_f4de_ - 1;
							if (comp._e13c_._f2aba_.Length > _f4de_)
							{
								_f288_.TakeUndoSnapshot(true);
								comp._e13c_._f2aba_[_f4de_] = 0;
								comp._e13c_._f28e8_ = 0;
								_f288_.AddUndoStep("~DeleteMeasuringTip", true);
							}

							ParentWnd.InvalidateAllViews(_f288_, true);
						}
						else
						{
							comp._e13c_._f2aba_[_f4de_ - 1] = 0;

							_f29c_ = comp.ID;
							if (_f4de_ == 1) _f296_ = EditMode._e26_;
							if (_f4de_ == 2) _f296_ = EditMode._e27_;
							if (_f4de_ == 3) _f296_ = EditMode._e28_;
							if (_f4cb_()) ParentWnd._f10e8_ = false;
						}
					}
				}
				catch { }
			}

			if (_f296_ == EditMode._e26_)
				return 1;
			if (_f296_ == EditMode._e27_)
				return 2;
			if (_f296_ == EditMode._e28_)
				return 3;

			return 0;
		}

		private void _f557_(object sender, System.EventArgs e)
		{
			if (ParentWnd != null && ParentWnd != null)
				ParentWnd._f143f_();
		}

		/// <summary>
		/// Members whose owning component or connector component is selected are removed from the
		/// list first. With the default type, returns true when more than one remaining component
		/// passes _f367_. Any other type aligns the selection and returns false.
		/// </summary>
		public bool _f559_(_f558_ type)
		{
			if (_f288_ != null)
			{
				_f288_._f24b9_();
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps = _f288_._f24b8_();
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> macro_list = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();

				foreach (GalriVia.FTComponent comp in comps)
				{
					if (comp.OwnerObject != null)
					{
						try
						{
							if (comp.OwnerObject is GalriVia.FTComponent && ((GalriVia.FTComponent)comp.OwnerObject).GraphProps.state ==
								GalriVia.FTComponent.ComponentGraphics.State.Selected)
								macro_list.Add(comp);
							else if (comp.OwnerObject is GalriVia.FTConnector && ((GalriVia.FTConnector)comp.OwnerObject).component.GraphProps.state ==
									 GalriVia.FTComponent.ComponentGraphics.State.Selected)
								macro_list.Add(comp);
						}
						catch
						{
						}
					}
				}

				foreach (GalriVia.FTComponent comp in macro_list)
					comps.Remove(comp);

				if (comps.Count > 1)
				{
					if (type == default(_f558_))
					{
						int cc = 0;
						foreach (GalriVia.FTComponent comp in comps)
							if (_f367_(comp))
								if ((++cc) > 1)
									return true;
					}

					if (type == default(_f558_))
						return false;

					GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_ align_mask = new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_(
						true, true, true, true, true, true, true);

					// The common box starts from comps[0] and grows over every component passing
					// _f367_. All components are still moved, including those that fail _f367_.
					GalriVia.RectangleD ext = comps[0].GraphProps.GetRealExtent(align_mask);
					double left_min = ext.Left;
					double right_max = left_min + ext.Width;
					double top_min = ext.Top;
					double bottom_max = top_min + ext.Height;


					// determine relative alignment rect
					foreach (GalriVia.FTComponent comp in comps)
					{
						if (_f367_(comp))
						{
							GalriVia.RectangleD align_ext = comp.GraphProps.GetRealExtent(align_mask);

							double midx = align_ext.Left;
							double arx = midx + align_ext.Width;
							double ay = align_ext.Top;
							double aby = ay + align_ext.Height;

							if (midx < left_min) left_min = midx;
							if (arx > right_max) right_max = arx;
							if (ay < top_min) top_min = ay;
							if (aby > bottom_max) bottom_max = aby;
						}
					}

					_f288_._f21c0_();

					// change all alignments
					foreach (GalriVia.FTComponent comp in comps)
					{
						GalriVia.RectangleD align_ext = comp.GraphProps.GetRealExtent(align_mask);

						double midx = align_ext.Left;
						double arx = midx + align_ext.Width;
						double aty = align_ext.Top;
						double aby = aty + align_ext.Height;
						double offsx = 0;
						double offsy = 0;

						// Centre alignment averages the two edge offsets. With a box from 0 to 100
						// and a part from 20 to 40, the offset is ((100 - 40) + (0 - 20)) / 2 =
						// 20, so the part moves to 40–60 and is centred at 50.
						if (type == _f558_.Left) offsx = left_min - midx;
						else if (type == _f558_._e3e_) offsx = ((right_max - arx) + (left_min - midx)) / 2;
						else if (type == _f558_.Right) offsx = right_max - arx;
						else if (type == _f558_.Top) offsy = top_min - aty;
						else if (type == _f558_._e3d_) offsy = ((bottom_max - aby) + (top_min - aty)) / 2;
						else if (type == _f558_.Bottom) offsy = bottom_max - aby;

						if (GalriVia.FTCompare.AlmostEqual(offsx, 0) == false || GalriVia.FTCompare.AlmostEqual(offsy, 0) == false)
						{
							// Each component and every member returned by _f2ad7_ moves by the
							// same offset. Components already aligned within AlmostEqual are not
							// touched.
							comp.GraphProps._f2749_(offsx, offsy);
							// align also members of macro as well as their passed connector locations
							GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> local_list = comp._f2ad7_();
							foreach (GalriVia.FTComponent subcomp in local_list)
							{
								subcomp.GraphProps._f2749_(offsx, offsy);
							}
						}
					}

					comps = _f288_.SelectedCircuitComponents();

					// After the moves, _f211d_ runs on each selected component with _f134c_. The
					// whole alignment is recorded as one undo step.
					foreach (GalriVia.FTComponent comp in comps)
						_f288_._f211d_(null, ParentWnd._f134c_, comp);

					_f288_.AddUndoStep("~ActionAlignObjects", true);
					_f288_.SetChangedFlag();
					InvalidateAllViews(false);
				}
			}
			return false;
		}

		/// <summary>
		/// Groups the selection into a new _e134_ component, which is marked _f2a33_ for a macro
		/// and is_cross_reference_object for a cross-reference. For a cross-reference, only_check
		/// answers true unless the sole selected item is already a cross-reference object.
		/// Otherwise it needs more than one selected component. The undo step is added before the
		/// group is built.
		/// </summary>
		public bool _f55a_(bool only_check, bool create_macro, bool cross_reference)
		{
			if (_f288_ != null)
			{
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps1 = _f288_._f24b8_();

				if (cross_reference && comps1.Count > 0)
				{
					if (only_check)
					{
						if ((comps1.Count == 1) && comps1[0].is_cross_reference_object)
							return false;
						return true;
					}
				}
				if (comps1.Count > 1)
				{
					if (only_check)
						return true;

					if (create_macro)
						_f288_.AddUndoStep("~ActionCreateMacroObject", true);
					else
						_f288_.AddUndoStep("~ActionGroupObjects", true);
					_f288_.SetChangedFlag();
					GalriVia.FTComponent comp = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType._e134_, _f288_._f3e2_(ViewId));
					comp.GroupChildren = comps1;
					comp.GraphProps.state = GalriVia.FTComponent.ComponentGraphics.State.Selected;
					if (create_macro || cross_reference)
					{
						// Macros and cross-references go on the current layer unless KeepOwnLayer is
						// set.
						if (!_f288_.KeepOwnLayer)
							comp.GraphProps.layer = _f288_.ActiveLayer;
						if (create_macro)
							comp._f2a33_ = true;
						if (cross_reference)
							comp.is_cross_reference_object = true;
					}
					_f288_.Components.Add(comp);
					// The new group is appended last, then _f2478_ runs on the whole component
					// list before _f2a49_ runs on the group.
					GalriVia.FTCircuit._f2478_(_f288_.Components);
					comp._f2a49_();
					InvalidateAllViews(false);
					return true;
				}
			}
			return false;
		}
	}
}
