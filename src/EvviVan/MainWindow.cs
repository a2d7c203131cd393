/*
 * Splits the active sheet's marked components into side-by-side horizontal clusters and moves
 * chosen clusters onto new sheets of the same project. DistributeObjects first finds candidate
 * components and groups them into clusters by a left-to-right sweep over their extents. It then
 * records which connectors of those components meet at the same rounded point, and shows
 * DistributePagesForm so the user can assign clusters to pages. CollectMoveComponents gathers each
 * page's components with their group ancestors, and GroupIndicators groups them on each sheet.
 * Wires broken by the split are then rebuilt as connections or as paired markers that share a
 * GUID.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using GalriVia;

namespace EvviVan
{
	public partial class ApplicationWindow : Form
	{
		/// <summary>
		/// With only_check set, this returns true once at least two clusters exist and changes
		/// nothing, so it can decide whether the command is available. Otherwise it runs the dialog
		/// and the split and returns true only when the user confirmed it and no exception
		/// occurred.
		/// </summary>
		public bool DistributeObjects(bool only_check) {
			FTCircuit	circ;

			try {
				// Any failed precondition before Lock returns false without touching the circuit.
				if (!SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
					return (false);

				if (ActiveMdiChild == null)
					return (false);

				circ = ActiveSheet._f288_;
				if (circ == null)
					return (false);

				// The project and its tree node are needed because new sheets are created in that
				// project and attached under this node.
				FTProject	prj = FindOwningProject(circ);
				if (prj == null)
					return (false);

				FTTreeNode	node = prj._f3255_(circ);
				if (node == null)
					return (false);

				try {
					circ.Lock();

					// The circuit stays locked from here until each exit that calls Unlock.
					List<FTComponent>	comps = circ._f24bc_(-1);
					List<FTComponent>	comps2 = new List<FTComponent>(comps.Count);
					Dictionary<long, FTComponent>	dic = new Dictionary<long, FTComponent>();
					Dictionary<long, RectangleD>	dic2 = new Dictionary<long, RectangleD>();
					Dictionary<long, bool>	dic_group_comps = new Dictionary<long, bool>();
					bool	has_indicators = false;
					foreach (FTComponent comp in comps) {
						// A component is a candidate only when _f2a5b_ is set and AutoDesignation._f801_
						// is positive; the first pass records every candidate ID so the second
						// pass can tell which candidates point at another candidate.
						if (comp._f2a5b_ && (comp.AutoDesignation._f801_ > 0)) {
							dic_group_comps[comp.ID] = true;
						}
					}
					foreach (FTComponent comp in comps) {
						if (comp._f2a5b_ && (comp.AutoDesignation._f801_ > 0)) {
							// The extent is shrunk by 3 on each side, so that components that only
							// touch horizontally do not end up in one cluster.
							RectangleD	r = comp.GraphProps.GetRealExtent();
							r.Inflate(-3.0, 0);
							// A narrow extent (under 28 wide) or a candidate whose _f801_ value is
							// another candidate's ID is widened by _f2ed_. It is also moved left
							// by _f2ed_ once an earlier candidate has taken the else branch.
							if (r.Width < (28.0)
							 || dic_group_comps.ContainsKey(comp.AutoDesignation._f801_)) {
								if (has_indicators)
									r.Left -= (ApplicationWindow._f2ed_);
								r.Width += ApplicationWindow._f2ed_;
							} else
								has_indicators = true;
							dic2[comp.ID] = r;
							comps2.Add(comp);
							dic[comp.ID] = comp;
						}
					}
					// With fewer than two candidates there is nothing to split. Every early return
					// after Lock has to call Unlock so the two calls stay paired.
					if (comps2.Count < 2) {
						circ.Unlock();
						return (false);
					}

					int	depth = 0;
					List<List<FTComponent>>	clusters = new List<List<FTComponent>>();
					// Each pass removes at least the component with the smallest right edge, so
					// the loop ends after at most one pass per candidate.
					while (comps2.Count > 0) {
						double	x_scan = Double.MaxValue;
						foreach (FTComponent comp in comps2) {
							if (dic2[comp.ID].Right < x_scan)
								x_scan = dic2[comp.ID].Right;
						}
						bool	changed = false;
						// The cut line x_scan moves right to the right edge of any extent that
						// straddles it, and the scan repeats until no extent crosses it. For
						// example, with extents [0,10], [5,20] and [25,30], the cut starts at 10
						// and moves to 20. The first two extents form one cluster and [25,30]
						// forms the next.
						while (!changed) {
							changed = true;
							foreach (FTComponent comp in comps2) {
								if ((dic2[comp.ID].Left < x_scan)
								 && (dic2[comp.ID].Right > x_scan)) {
									x_scan = dic2[comp.ID].Right;
									changed = false;
								}
							}
						}

						// Everything ending at or left of the settled cut forms the cluster, so no
						// extent of a later cluster overlaps it horizontally.
						List<FTComponent>	cluster = new List<FTComponent>();
						foreach (FTComponent comp in comps2) {
							if (dic2[comp.ID].Right <= x_scan)
								cluster.Add(comp);
						}
						foreach (FTComponent comp in cluster)
							comps2.Remove(comp);

						clusters.Add(cluster);
						depth++;
					}
					if (clusters.Count < 2) {
						circ.Unlock();
						return (false);
					}

					if (only_check) {
						circ.Unlock();
						return (true);
					}

					// Only connectors with _f2b0b_ are recorded, keyed by their center rounded to
					// whole units. Two connectors that share a point are treated as wired together
					// when links are rebuilt after the split.
					Dictionary<long, Point>	dic2_conn = new Dictionary<long, Point>();
					Dictionary<Point, List<FTConnector>>	dic2_pt_conn = new Dictionary<Point, List<FTConnector>>();
					foreach (List<FTComponent> cluster in clusters) {
						foreach (FTComponent comp in cluster) {
							foreach (FTConnector conn in comp) {
								if (conn._f2b0b_) {
									PointD	pt = conn.Center;
									Point	pt2 = new Point((int)(Math.Round(pt.X)),
															(int)(Math.Round(pt.Y)));
									dic2_conn[conn.ID] = pt2;
									if (!dic2_pt_conn.ContainsKey(pt2))
										dic2_pt_conn[pt2] = new List<FTConnector>();
									dic2_pt_conn[pt2].Add(conn);
								}
							}
						}
					}

					ActiveSheet._f544_();
					// The snapshot lets the Cancel and exception paths put the circuit back as it
					// was before the dialog.
					circ.TakeUndoSnapshot();
					DistributePagesForm	dlg = new DistributePagesForm(_f808_, clusters, dic2, SharedSettings._f1113_, circ._f1dc5_);
					if (dlg.ShowDialog() == DialogResult.OK) {
						// If _f55d_ fails, the state from before it ran is restored, and a fresh
						// snapshot is taken either way.
						if (!ActiveSheet._f55d_(false))
							circ.RestoreUndoSnapshot();
						circ.TakeUndoSnapshot();

						Dictionary<FTCircuit, FTTreeNode>	split_prj_dic = new Dictionary<FTCircuit,FTTreeNode>();
						int	next_id = prj._f32aa_();
						int	idx = 0;
						const double	cl_margin = 48.0;
						List<string>	sheets = new List<string>(dlg._f1dbc_.Count);
						Dictionary<long, FTComponent>	move_comps = new Dictionary<long, FTComponent>();
						Dictionary<long, double>	comp_offset = new Dictionary<long,double>();

						Dictionary<FTConnector, FTConnector>	link_conns1 = new Dictionary<FTConnector,FTConnector>();
						Dictionary<FTConnector, FTConnector>	link_conns2 = new Dictionary<FTConnector,FTConnector>();
						Dictionary<long, FTComponent>	groups = new Dictionary<long,FTComponent>();

						foreach (DistributePagesForm.DistributedPage cd3 in dlg._f1dbc_) {
							// The first page keeps its components in the original circuit and only
							// shifts them by their cluster offset. Every later page gets a new
							// circuit.
							if (idx++ == 0) {
								CollectMoveComponents(dic, cd3, move_comps, comp_offset, dlg._f1dbd_);
								FTComponent	indicators_grp = null;
								foreach (FTComponent comp in move_comps.Values) {
									if (comp.GraphProps.layer != 0) {
										comp.GraphProps.origin.Offset(comp_offset[comp.ID], 0);
									}
								}

								// groups is keyed by circuit ID and may hold null when fewer than
								// two components could be grouped. Later steps check for null
								// before attaching to the group.
								indicators_grp = GroupIndicators(move_comps, circ);
								groups[circ.ID] = indicators_grp;
							} else {
								// The new circuit is passed the original circuit and the project.
								// Components on a non-zero layer are stripped from it below, so
								// only the moved components end up on those layers.
								FTCircuit	circ2 = _f162d_(circ, prj, prj);
								if (circ2 != null) {
									// The sheets list holds names already handed out in this run,
									// so that _f1398_ can take them into account when naming the
									// next new sheet.
									circ2.file_name = _f1398_(
										Path.GetFileNameWithoutExtension(circ.file_name)
										+ "_",
										Path.GetDirectoryName(prj.file_name), sheets);
									sheets.Add(circ2.file_name);
									// idx was already incremented, so the second page is described
									// as "(2)", the third as "(3)", and so on.
									circ2.description = circ.description + " (" + (idx).ToString() + ")";
									circ2._f2106_ = (next_id++).ToString();
									List<FTComponent>	grps = new List<FTComponent>(circ2.Components.Count);
									foreach (FTComponent comp_c in circ2.Components) {
										if (comp_c.GraphProps.layer != 0)
											grps.Add(comp_c);
									}
									foreach (FTComponent comp in grps)
										circ2.Components.Remove(comp);

									split_prj_dic.Add(circ2, node);
									// CollectMoveComponents clears move_comps and comp_offset
									// first, so they hold only this page's components. Those are
									// moved out of the original circuit.
									CollectMoveComponents(dic, cd3, move_comps, comp_offset, dlg._f1dbd_);
									foreach (FTComponent comp in move_comps.Values)
										circ.Components.Remove(comp);

									
									// The leftmost edge prefers the cluster rectangle from dic2
									// over the real extent, so the page is aligned the same way
									// the clusters were measured.
									double	left = double.MaxValue;
									foreach (FTComponent comp in move_comps.Values) {
										circ2.Components.Add(comp);
										RectangleD	r = (dic2.ContainsKey(comp.ID)
														? dic2[comp.ID]
														: comp.GraphProps.GetRealExtent());
										if (r.Left < left)
											left = r.Left;
									}
									// The shift puts the leftmost edge at cl_margin plus the
									// cluster offset. For example, left 300 and offset 10 give an
									// offset of -300 + 10 + 48 = -242.
									foreach (FTComponent comp in move_comps.Values)
									{
										if (comp.GraphProps.layer != 0)
											comp.GraphProps.origin.Offset(-left + comp_offset[comp.ID] + cl_margin, 0);
									}

									// The circuit's components are cloned, and this clone list
									// replaces the circuit's component list further down.
									FTCircuit.ComponentList<FTComponent>	comp_c2
										= circ2.Clone(true, true, true);

									// For each connector, link_conns2 maps the object referenced
									// by _f26ab_ back to the connector whose ID may be in
									// dic2_conn, and link_conns1 maps the other way. Connectors in
									// the clone list can then be matched to the recorded points.
									foreach (FTComponent comp in circ2.Components)
									{
										foreach (FTConnector conn in comp)
										{
											link_conns2[(FTConnector)conn._f26ab_] = conn;
											link_conns1[conn] = (FTConnector)conn._f26ab_;
										}
									}
									circ2.Components = comp_c2;
									
									FTComponent	indicators_grp = null;
									indicators_grp = GroupIndicators(comp_c2, circ2);
									
									groups[circ2.ID] = indicators_grp;
								}
							}
						}
						// Link rebuilding covers the new circuits and then the original one.
						// dic2_pt_guid is shared across all of them, so markers on different
						// sheets for the same point get the same GUID.
						if (dlg._f1dba_) {
							bool	build_upper = dlg._f1dbb_;
							List<FTCircuit>	circs = new List<FTCircuit>(split_prj_dic.Keys);
							circs.Add(circ);
							Dictionary<Point, string>	dic2_pt_guid = new Dictionary<Point,string>();
							foreach (FTCircuit circ4 in circs) {
								Dictionary<long, FTComponent>	circ_comps = new Dictionary<long,FTComponent>();
								FTComponent	indicators_grp = groups[circ4.ID];
								foreach (FTComponent comp in circ4.Components) {
									circ_comps[comp.ID] = comp;
								}
								FTComponent[]	txt = new FTComponent[2];
								Dictionary<int, List<FTConnector>>	vert_conns = new Dictionary<int,List<FTConnector>>();
								foreach (FTComponent comp in circ_comps.Values) {
									foreach (FTConnector conn in comp) {
										long	conn_id = conn.ID;
										// A cloned connector has no recorded ID of its own, so it
										// is looked up through link_conns2.
										if (!dic2_conn.ContainsKey(conn_id) && link_conns2.ContainsKey(conn))
											conn_id = link_conns2[conn].ID;
										if (dic2_conn.ContainsKey(conn_id)) {
											List<FTConnector>	lc = dic2_pt_conn[dic2_conn[conn_id]];
											// Only points where exactly two connectors met are
											// restored. Points with one connector or with three or
											// more are skipped.
											if (lc.Count == 2) {
												FTConnector	conn2 = (lc[0].ID == conn_id) ? lc[1] : lc[0];
												// The partner is mapped to its counterpart in the
												// clone list when it has one, so the membership test
												// below checks the objects that are now on a sheet.
												if (link_conns1.ContainsKey(conn2))
													conn2 = link_conns1[conn2];
												// If both ends landed on the same sheet, they are
												// reconnected with a straight segment unless they
												// are still within 1.0 of each other.
												if (circ_comps.ContainsKey(conn2.component.ID)) {
													if (FTCompare.Distance(conn.Center, conn2.Center) > 1.0)
														conn.Connect(conn2, new PointD[] {new PointD(), conn2.Center - conn.Center}, true, false);
												} else if (!build_upper) {
													FTComponent	txt2 = null;
													bool					insert_left = false;
													// In side-marker mode a marker is placed 2·_f2ed_
													// outward from a left or right connector. Top and
													// bottom connectors get no marker.
													if (conn.GetSide() == FTConnector.Pos.Left) {
														insert_left = true;
														txt2 = circ4._f24bf_(conn._f1d51_,
																		                new PointD(conn.Center.X - 2.0 * _f2ed_,
																		                           conn.Center.Y),
														                FTComponent.ComponentGraphics.ConnectorStyle.INTL, true,
														                circ4._f3e2_(ActiveSheet.ViewId));
													} else if (conn.GetSide() == FTConnector.Pos.Right) {
														txt2 = circ4._f24bf_(conn._f1d51_,
																				new PointD(conn.Center.X + 2.0 * _f2ed_,
																					   conn.Center.Y),
														                FTComponent.ComponentGraphics.ConnectorStyle.INTR, true,
														                circ4._f3e2_(ActiveSheet.ViewId));
													}
													if (txt2 != null) {
														txt2._f26ca_ = true;
														txt2.GraphProps.layer = conn.component.GraphProps.layer;

														FTConnector conn3 = txt2._f2adb_();
														conn3.Connect(conn,
																		new PointD[] {new PointD(), conn3.Center - conn.Center},
																		true, false);
														string	guid;
														// The first marker created for a rounded point makes
														// the GUID, and every later marker for that point
														// reuses it, so the markers on both sheets refer to
														// each other.
														if (dic2_pt_guid.ContainsKey(dic2_conn[conn_id])) {
															guid = dic2_pt_guid[dic2_conn[conn_id]];
														} else {
															guid = System.Guid.NewGuid().ToString();
															dic2_pt_guid.Add(dic2_conn[conn_id], guid);
														}
														txt2.SetAttribute(FTConst._f2f92_, "<?>", guid);
														// txt keeps the topmost left marker in slot 0 and
														// the topmost right marker in slot 1. Each sheet's
														// titles are attached only to these two.
														if (insert_left) {
															if (txt[0] == null
															 || (txt[0].GraphProps.origin.Y > txt2.GraphProps.origin.Y))
																txt[0] = txt2;
														} else {
															if (txt[1] == null
															 || (txt[1].GraphProps.origin.Y > txt2.GraphProps.origin.Y))
																txt[1] = txt2;
														}
													}
												} else {
													// In vertical mode, cross-sheet connectors are
													// bucketed by integer X and handled per column
													// below.
													Point	vpt = conn.Center.ToInt();
													int	vx = vpt.X;
													if (!vert_conns.ContainsKey(vx))
														vert_conns[vx] = new List<FTConnector>();
													vert_conns[vx].Add(conn);
												}
											}
										}
									}
								}

								if (build_upper) {
									// 垂直配置の入出力コネクタ割り当て
									foreach (int key in vert_conns.Keys) {
										// For each column, the topmost connector, the lowest Y,
										// and whether any connector faces left or right are found
										// in one pass.
										double	conn_top = double.MaxValue;
										double	conn_bottom = double.MinValue;

										bool	left = false;
										bool	right = false;
										FTConnector	some_conn = null;

										foreach (FTConnector conn in vert_conns[key]) {
											PointD	pt = conn.Center;
											if (pt.Y < conn_top) {
												pt = conn.Center;
												conn_top = pt.Y;
												some_conn = conn;
											}
											pt = conn.Center;
											if (pt.Y > conn_bottom) {
												pt = conn.Center;
												conn_bottom = pt.Y;
											}

											if (conn.GetSide() == FTConnector.Pos.Left)
												left = true;

											if (conn.GetSide() == FTConnector.Pos.Right)
												right = true;
										}

										// When both sides occur in one column, the left side is
										// used for the bar stub and the marker.
										if (right || left) {
											FTComponent	cont_grp = null;
											FTComponent	txt2 = null;
											FTConnector	my_conn = some_conn;
											double	mid_y = my_conn.Center.Y;
											// With several connectors in a column, a vertical bar
											// _f2ed_ wide is built from _f2ed_/2 above the top
											// connector to _f2ed_/2 below the bottom one. Each
											// connector is wired to the bar, and one marker serves
											// the whole column.
											if (vert_conns[key].Count > 1) {
												const double	cont_w = _f2ed_;
												double	cont_h = (conn_bottom - conn_top + _f2ed_);
												RectangleD	r = new RectangleD(-cont_w / 2.0, -cont_h / 2.0,
																			   cont_w, cont_h);
												cont_grp = new FTComponent(FTObject.ObjectType.Component);
												FTComponent.ComponentGraphics.GraphicsLayer	cg =
													cont_grp.GraphProps.AddLayer("default");
												FTComponent.ComponentGraphics.GraphicsLayer.Primitive		seg = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
												seg.AddLine(0, -cont_h / 2.0, 0, cont_h / 2.0,
													SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE,
													LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
												cg.SetPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] {seg});

												double	txt_top = conn_top - _f2ed_ / 2.0;
												double	x_offset = left ? (-ApplicationWindow._f2ed_) : (ApplicationWindow._f2ed_);
												cont_grp.GraphProps.origin = new PointD(key + x_offset - cont_w / 2.0, txt_top);
												cont_grp.GraphProps.extent = new SizeD(cont_w, cont_h);
												cont_grp._f64d_ = false;

												circ4.Components.Add(cont_grp);
												if (indicators_grp != null) {
													indicators_grp.GroupChildren.Add(cont_grp);
													cont_grp.GroupParent = indicators_grp;
												}

												// Each connector offset is measured from the bar's
												// center, so a connector at conn_top sits _f2ed_/2
												// below the bar's top end.
												foreach (FTConnector conn in vert_conns[key]) {
													FTConnector	new_conn = new FTConnector(conn._f1d51_);
													new_conn.GraphProps._f2af3_ = new PointD(
														0, conn.Center.Y - txt_top - cont_h / 2.0);
													new_conn.GraphProps.extent = new SizeD(10.0,
																								10.0);
													cont_grp.AddConnector(cg, new_conn);

													conn.Connect(new_conn, new PointD[] {new PointD(), new_conn.Center - conn.Center}, true, false);
												}

												// The bar's outward stub connector replaces
												// some_conn, so the marker connects to the bar
												// instead of to the top connector.
												some_conn = new FTConnector(my_conn._f1d51_);
												some_conn.GraphProps.extent = new SizeD(10.0,
																						10.0);
												cont_grp.AddConnector(cg, some_conn);

												if (left) {
													some_conn.GraphProps._f2af3_ = new PointD(-ApplicationWindow._f2ed_, 0);
													seg.AddLine(
													     -ApplicationWindow._f2ed_, 0, 0, 0,
													     SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE,
													     LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
												} else {
													some_conn.GraphProps._f2af3_ = new PointD(ApplicationWindow._f2ed_, 0);
													seg.AddLine(
													     ApplicationWindow._f2ed_, 0, 0, 0,
													     SharedResources._f252d_, Color.Black, LineStyle.STY_STDLINE,
													     LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
												}

												cg.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] {seg});

												// The marker is placed at the bar's vertical center.
												// With a single connector it stays level with that
												// connector.
												mid_y = cont_grp.GraphProps.center.Y;
											}
											if (left) {
												txt2 = circ4._f24bf_(my_conn._f1d51_,
																	new PointD(my_conn.Center.X - 3.0 * _f2ed_,
																	    mid_y),
																	FTComponent.ComponentGraphics.ConnectorStyle.INTL, true,
																	circ4._f3e2_(ActiveSheet.ViewId));
											} else {
													txt2 = circ4._f24bf_(my_conn._f1d51_,
																		                new PointD(my_conn.Center.X + 3.0 * _f2ed_,
																		                           mid_y),
																		                FTComponent.ComponentGraphics.ConnectorStyle.INTR, true,
																		                circ4._f3e2_(ActiveSheet.ViewId));
											}

											if (txt2 != null) {
                                                txt2._f26ca_ = true;
												txt2.GraphProps.layer = my_conn.component.GraphProps.layer;

												FTConnector conn3 = txt2._f2adb_();
												conn3.Connect(some_conn,
																new PointD[] {new PointD(), conn3.Center - some_conn.Center},
																true, false);
												// The GUID is looked up through the top connector's
												// recorded point, so it matches markers made for the
												// same point on other sheets.
												long	conn_id = my_conn.ID;
												if (!dic2_conn.ContainsKey(conn_id) && link_conns2.ContainsKey(my_conn))
													conn_id = link_conns2[my_conn].ID;
												string	guid;
												if (dic2_pt_guid.ContainsKey(dic2_conn[conn_id])) {
													guid = dic2_pt_guid[dic2_conn[conn_id]];
												} else {
													guid = System.Guid.NewGuid().ToString();
													dic2_pt_guid.Add(dic2_conn[conn_id], guid);
												}
												txt2.SetAttribute(FTConst._f2f92_, "<?>", guid);

												if (left) {
													if (txt[0] == null
													 || (txt[0].GraphProps.origin.Y > txt2.GraphProps.origin.Y))
														txt[0] = txt2;
												} else {
													if (txt[1] == null
													 || (txt[1].GraphProps.origin.Y > txt2.GraphProps.origin.Y))
														txt[1] = txt2;
												}
											}
										}
									}
								}

								// A title showing the marker's designation is added above the
								// topmost marker on each side. It is right-aligned for the left
								// side and left-aligned for the right side.
								for (int j = 0; j < 2; j++) {
									FTComponent	txt2 = txt[j];
									if (txt2 != null) {
										bool left = (j == 0);
										long	txt_id = txt2._f2652_(FTConst._f2f92_);

										FTComponent	title = new FTComponent(
											FTObject.ObjectType.Text, txt2._f2a23_);
										FTComponent.ComponentGraphics.HorizontalAlign	h_align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
										FTComponent.ComponentGraphics.VerticalAlign	v_align = FTComponent.ComponentGraphics.VerticalAlign.Top;
										if (left)
											h_align = FTComponent.ComponentGraphics.HorizontalAlign.Right;
										title.GraphProps.origin = txt2._f2670_(
											(left ? 0 : 0), -1.0, 0, -10.0, 0, -1);
										title.GraphProps.extent.Width = 10.0;
										title.GraphProps.extent.Height = 10.0;
										title.GraphProps.layer = txt2.GraphProps.layer;
										title.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(
											new string[] {txt2.designation + FTConst._f2f93_},
											"Arial", SharedSettings._f118a_, System.Drawing.FontStyle.Regular, 0,
											System.Drawing.Color.Black, h_align, v_align,
											FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
										// The title's text box and the marker are linked both
										// ways, through txt_id and through _f262b_.
										title.GraphProps.text_box._f276c_ = new long[] {txt_id};
										circ4.Components.Add(title);
										txt2._f262b_(FTConst._f2f92_, title);
									}
								}

								// Components added after the group was made are handled by
								// refreshing the component list and then the group.
								if (indicators_grp != null) {
									FTCircuit._f2478_(circ4.Components);
									indicators_grp._f2a49_();
								}
							}
						}

						// The new sheets are attached under the source sheet's tree node only
						// after all links are built.
						foreach (FTCircuit circ3 in split_prj_dic.Keys) {
							split_prj_dic[circ3].AddComponent(circ3);
						}

						// The whole split is recorded as one undo step. The circuit is marked
						// changed, redrawn and unlocked.
						circ.AddUndoStep("~ActionDistributeObjects", true);
						circ.SetChangedFlag();
						ActiveSheet.InvalidateAllViews(false);
						circ.Unlock();
					} else {
						// Cancelling restores the snapshot taken before the dialog and returns
						// false.
						circ.RestoreUndoSnapshot();
						circ.Unlock();
						return (false);
					}
					if (prj_wnd != null)
						prj_wnd.UpdateProjectTree(prj);
					if (obj_wnd != null)
						obj_wnd.UpdateProjectTree(prj);
					CheckCurrentMenuCommands();
					return (true);
				} catch {
					circ.RestoreUndoSnapshot();
				}
			} catch {
			}

			return (false);
		}

		/// <summary>
		/// Groups the components on a non-zero layer that have no group parent into a new selected
		/// group added to circ, but only when there are at least two of them. Otherwise, or on an
		/// exception, it returns null.
		/// </summary>
		FTComponent GroupIndicators(FTCircuit.ComponentList<FTComponent> move_comps, FTCircuit circ) {
			try {
				FTCircuit.ComponentList<FTComponent>	c1 = new FTCircuit.ComponentList<FTComponent>();
				foreach (FTComponent comp in move_comps) {
					if ((comp.GraphProps.layer > 0)
					 && (comp.GroupParent == null)) {
						c1.Add(comp);
					}
				}
				if (c1.Count > 1) {
					FTComponent	indicators_grp = new FTComponent(FTObject.ObjectType._e134_, circ._f3e2_(ActiveSheet.ViewId));
					indicators_grp.GroupChildren = c1;
					indicators_grp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
					circ.Components.Add(indicators_grp);
					FTCircuit._f2478_(circ.Components);
					indicators_grp._f2a49_();
					return (indicators_grp);
				}
			} catch {
			}
			return (null);
		}

		/// <summary>
		/// Wraps the dictionary's values in a component list and delegates to the list overload.
		/// Returns null on an exception.
		/// </summary>
		FTComponent GroupIndicators(Dictionary<long, FTComponent> move_comps_dic, FTCircuit circ) {
			FTCircuit.ComponentList<FTComponent>	move_comps;
			FTComponent	indicators_grp;

			try {
				move_comps = new FTCircuit.ComponentList<FTComponent>(move_comps_dic.Values);
				indicators_grp = GroupIndicators(move_comps, circ);
			} catch {
				return (null);
			}
			return (indicators_grp);
		}

		/// <summary>
		/// Fills move_comps and comp_offset with the page's components, their ancestors and the
		/// components each ancestor's _f2ad6_ returns. Both dictionaries are cleared first, so only
		/// the last call's results remain.
		/// </summary>
		static void CollectMoveComponents(Dictionary<long, FTComponent> comp_IDs, DistributePagesForm.DistributedPage cd3, Dictionary<long, FTComponent> move_comps, Dictionary<long, double> comp_offset, double cl_offset) {
			try {
				move_comps.Clear();
				comp_offset.Clear();
				double	offset = 0;
				// The offset grows by cl_offset per cluster. With cl_offset 10, the first cluster
				// gets 10 and the second gets 20.
				foreach (List<FTComponent> cluster in cd3.Clusters) {
					offset += cl_offset;
					foreach (FTComponent comp in cluster) {
						// The indexer throws for an ID not in comp_IDs. The catch then stops
						// collection silently, leaving only what was gathered so far.
						FTComponent	comp2 = comp_IDs[comp.ID];
						if (comp2 != null) {
							// Ancestors shared by several clusters keep the offset of the last
							// cluster that reaches them.
							for (FTComponent c = comp2; c != null; c = c.GroupParent) {
								move_comps[c.ID] = c;
								comp_offset[c.ID] = offset;
								FTCircuit.ComponentList<FTComponent>	cc = c._f2ad6_();
								foreach (FTComponent comp3 in cc) {
									move_comps[comp3.ID] = comp3;
									comp_offset[comp3.ID] = offset;
								}
							}
						}
					}
				}
			} catch {
			}
		}
	}
}
