/*
 * Keeps netlist data on a circuit's components up to date through static passes that each take a
 * component list, edit it in place and return it, setting the shared ref flag _f69_ whenever
 * something changes. _f23e3_ gathers the components of type _e139_ from the project tree, or from
 * the list alone, with their designation format and three strings. It clears cable IDs that a
 * later component claims a second time, copies designations and attributes onto the matching Cable
 * components through _f23e6_, and relinks table CableMaps. _f23e7_ follows potential groups to
 * resolve the two ends of each connector line and refreshes line designations, and _f23ea_ runs a
 * per-component update before _f12a9_. _f23f7_ relinks tables, cuts each cable graphic where lines
 * cross it, rebuilds its wire list, places or creates designation text, and hands the crossing
 * lines to _f2401_.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using static GalriVia.SharedResources;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;

namespace GalriVia
{
	public partial class FTCircuit
	{
		/// <summary>
		/// Returns the list it was given; cancellation during the project scan returns it before
		/// any component has been modified, and any other exception ends the pass silently through
		/// the outer catch.
		/// </summary>
		public static ComponentList<FTComponent> _f23e3_(ComponentList<FTComponent> comps, FTCircuit ref_circ, bool _f5b4_, FTProject prj, Hashtable _f1389_, ref bool _f69_, LanguageColumn _ff96_, BackgroundWorker _f2380_)
		{
			try
			{
				#region Compute cable designations
				// Builds the lookup table only when the caller passed none: from the project when
				// one with a tree exists, else from the circuit alone. Below it is read only by
				// the table-linking region, keyed by map._f209a_.
				if(_f1389_ == null)
					if(prj != null && prj.ProjectTree != null)
						_f1389_ = prj._f211c_(ref_circ);
					else
						_f1389_ = ref_circ._f211c_();

				// Maps each _e139_ component to { DesignationFormat, three strings }. All
				// components of one circuit share one array, built lazily on the first match, so
				// circuits without such components skip the lookups.
				Dictionary<FTComponent, object[]> source_comps = new Dictionary<FTComponent, object[]>();

				// The whole project is scanned only when its tree contains ref_circ according to
				// _f20a1_, skipping circuits with _f2009_ set; otherwise only the _e139_
				// components in comps are sources.
				if(prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
				{
					foreach(FTCircuit mfc in prj.ProjectTree)
						if(!mfc._f2009_)
						{
							if(_f2380_ != null && _f2380_.CancellationPending)
								return comps;
							if(mfc.Components != null)
							{
								object[] other_info = null;
								foreach(FTComponent fc in mfc.Components)
									if(fc.objectType == FTObject.ObjectType._e139_)
									{
										if(other_info == null)
										{
											DesignationFormat df = mfc.GetDesignationFormat(prj);
											string dt1 = mfc._f212c_(prj);
											string dt2 = mfc._f212d_(prj);
											string dt3 = mfc._f212e_(prj);

											other_info = new object[] { df, dt1, dt2, dt3 };
										}
										source_comps.Add(fc, other_info);
									}
							}
						}
				}
				else
				{
					DesignationFormat df = ref_circ.GetDesignationFormat(prj);
					string dt1 = ref_circ._f212c_(prj);
					string dt2 = ref_circ._f212d_(prj);
					string dt3 = ref_circ._f212e_(prj);

					object[] other_info = new object[] { df, dt1, dt2, dt3 };
					foreach(FTComponent fc in comps)
						if(fc.objectType == FTObject.ObjectType._e139_)
							source_comps.Add(fc, other_info);
				}
					

				// The first source, in enumeration order of source_comps, to list a positive cable
				// ID becomes its owner; every later claimant is recorded in duplicates under its
				// own ID. Example: A then B both list 42, so owners[42] = A and duplicates[B.ID] =
				// {42}.
				Hashtable cable_owners = new Hashtable();
				Hashtable duplicates = new Hashtable();

				foreach(FTComponent comp in source_comps.Keys)
					if(comp._e139_ != null && comp._e139_.cables != null)
					{
						foreach(FTComponent._c140_._c141_ cable_ref in comp._e139_.cables)
							if(cable_ref._f7c_ > 0)
								if(cable_owners.ContainsKey(cable_ref._f7c_))
								{
									if(!duplicates.ContainsKey(comp.ID))
										duplicates.Add(comp.ID, new Hashtable());
									Hashtable dup_cables = ((Hashtable)duplicates[comp.ID]);
									if(!dup_cables.ContainsKey(cable_ref._f7c_))
										dup_cables.Add(cable_ref._f7c_, true);
								}
								else
									cable_owners[cable_ref._f7c_] = comp;
					}


				// Only claimants present in comps are reset, even when the first claim came from
				// another circuit. reset_comps remembers them by ID for the matching loop.
				Dictionary<long, FTComponent> reset_comps = new Dictionary<long, FTComponent>();
				foreach(FTComponent comp in comps)
					if(comp.objectType == FTObject.ObjectType._e139_ && comp._e139_ != null && comp._e139_.cables != null && duplicates.ContainsKey(comp.ID))
					{
						Hashtable dup_cables = (Hashtable)duplicates[comp.ID];
						foreach(FTComponent._c140_._c141_ cable_ref in comp._e139_.cables)
							if(dup_cables.ContainsKey(cable_ref._f7c_))
							{
								// Clearing the ID and _f95_ drops this claim so only the first
								// claimant keeps the cable.
								cable_ref._f7c_ = 0;
								cable_ref._f95_ = null;
								comp.changed = _f69_ = true;
								reset_comps[comp.ID] = comp;
							}
					}

				// Cable components with _f2a8f_ set are left alone; every other cable looks for
				// the first source whose cable list contains its ID.
				foreach(FTComponent comp in comps)
					if(comp.objectType == FTObject.ObjectType.Cable && comp.Cable != null && !comp.Cable._f2a8f_)
					{
						bool found = false;

						foreach(FTComponent key in source_comps.Keys)
						{
							FTComponent source = key;
							// When a component with this ID was reset above, the instance from
							// comps is used, so the cleared references are what gets matched.
							if(reset_comps.ContainsKey(source.ID))
								source = reset_comps[source.ID];
							if(source._e139_ != null && source._e139_.cables != null)
								foreach(FTComponent._c140_._c141_ cable_ref in source._e139_.cables)
									if(cable_ref._f7c_ == comp.ID)
									{
										if(comp.Cable == null)
											comp.Cable = new FTComponent.CableData();
										// With AutoDesignation._f2a67_ the designation is computed
										// by _f2a75_ from the format and strings stored for the
										// source's circuit; otherwise the source's own designation
										// is copied.
										if(source.AutoDesignation._f2a67_)
										{
											object[] info = source_comps[key];

											comp.Cable._f2a90_ = source._f2a75_((DesignationFormat)info[0], (string)info[1],
																			(string)info[2], (string)info[3]);
										}
										else
											comp.Cable._f2a90_ = source.designation;

										// The FTConst._f2f8e_ attribute mirrors the cable
										// designation; it is rewritten only when missing or
										// different, so unchanged cables are not flagged.
										string attr_value = comp.GetAttributeValue(FTConst._f2f8e_);
										if(attr_value == null || attr_value != comp.Cable._f2a90_)
										{
											comp.SetAttribute(FTConst._f2f8e_,
												comp.Cable._f2a90_, "");
											comp.changed = _f69_ = true;
										}

										if(_f23e6_(comp, source))
											comp.changed = _f69_ = true;

										found = true;
										break;
									}

							if(found)
								break;
						}

						// A cable that no source references still goes through _f23e6_ with null,
						// which strips every attribute except FTConst._f2f8e_.
						if(!found && _f23e6_(comp, null))
							comp.changed = _f69_ = true;
					}
				#endregion

				#region Link netlist information to [TABLE] components
				// A positive _f209a_ found in the lookup refreshes the table's designation;
				// otherwise a non-empty designation is matched against the sources to recover the
				// ID. The per-object try keeps one failing table from stopping the others.
				foreach(FTComponent obj in comps)
					try
					{
						if(obj.objectType == FTObject.ObjectType.Table && obj.GraphProps.text_box != null &&
							obj.GraphProps.text_box.CableMap != null)
						{
							_cf8_ map = obj.GraphProps.text_box.CableMap;
							if(map._f209a_ > 0 && _f1389_.ContainsKey(map._f209a_))
							{
								if(_f1389_[map._f209a_] is FTComponent)
									map._f2099_ = ((FTComponent)_f1389_[map._f209a_]).designation;
							}
							else if(!string.IsNullOrEmpty(map._f2099_))
							{
								foreach(FTComponent source in source_comps.Keys)
									if(source.designation == map._f2099_)
									{
										map._f209a_ = source.ID;
										break;
									}
							}
						}
					}
					catch
					{
					}
				#endregion
			}
			catch{}

			return comps;
		}

		/// <summary>
		/// Makes the cable's _f2ad1_ attributes mirror the source's _f2a5e_ list plus the
		/// FTConst._f2f8e_ entry, and returns true when a value differed, the DKI description was
		/// cleared or an attribute was removed. Comments and _f2a15_ are copied on every call, but
		/// only a value difference counts as a change.
		/// </summary>
		public static bool _f23e6_(FTComponent cable, FTComponent _f2320_)
		{
			bool changed = false;
			// Keep-set of attribute names, seeded with FTConst._f2f8e_ so the designation
			// attribute is never removed.
			Dictionary<string, bool> attr_map = new Dictionary<string, bool>();
			attr_map.Add(FTConst._f2f8e_, true);

			// Update new attribute values & comments
			if(_f2320_ != null)
				foreach(FTComponent.ComponentAttribute fca in _f2320_._f2a5e_)
				{
					if(cable.GetAttributeValue(fca.name) != fca.value)
						cable.changed = changed = true;

					cable.SetAttribute(fca.name, fca.value, fca.comment, fca._f2a15_);
					if(!attr_map.ContainsKey(fca.name))
						attr_map.Add(fca.name, true);
				}

			// Get a list of attributes that needs to be removed
			List<FTComponent.ComponentAttribute> obsolete = new List<FTComponent.ComponentAttribute>();
			// The DKI description is cleared whenever it is non-empty, with or without a source.
			if(!string.IsNullOrEmpty(cable.DKI.description))
			{
				cable.DKI.description = null;
				cable.changed = changed = true;
			}
			// Obsolete attributes are collected first and removed afterwards, because removing
			// from _f2ad1_ while enumerating it would break the enumeration.
			foreach(FTComponent.ComponentAttribute old_attr in cable._f2ad1_)
				if(!attr_map.ContainsKey(old_attr.name))
					obsolete.Add(old_attr);

			// Remove obsolete attributes
			if(obsolete.Count > 0)
			{
				cable.changed = changed = true;
				foreach(FTComponent.ComponentAttribute del_attr in obsolete)
				{
					// The graphic object tied to a removed attribute is hidden, not deleted.
					if(del_attr._f2a18_ != null)
						del_attr._f2a18_.GraphProps.visible = false;
					cable._f2ad1_.Remove(del_attr);
				}
			}

			return changed;
		}

		/// <summary>
		/// Resolves both ends of every line on components without _f2a36_, then lets the line
		/// update itself. Returns null on cancellation and the list otherwise.
		/// </summary>
		public static ComponentList<FTComponent> _f23e7_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, ref bool _f69_, BackgroundWorker _f2380_)
		{
			try
			{
				#region Connection information

				// Potential Groups
				Dictionary<string, List<FTComponent>> potential_groups = null;
				// Potential groups come from the whole project when its tree holds ref_circ, else
				// from the circuit alone.
				if(prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
					potential_groups = prj.ProjectTree.GetPotentialComps();
				else
					potential_groups = ref_circ.GetPotentialComps();

				Dictionary<long, bool> visited = new Dictionary<long, bool>();
				
				foreach(FTComponent comp in comps)
				{
					if(_f2380_ != null && _f2380_.CancellationPending)
						return null;
					
					if(!comp._f2a36_)
					{
						foreach(FTConnector conn in comp)
						{
							FTLine line = conn.line;
							if(line != null)
							{
								FTConnector c1 = null;
								FTConnector c2 = null;
								// Failures here are swallowed, and _f2620_ below still runs with
								// whatever c1 and c2 held at that moment.
								try
								{
									c1 = line.connector;
									c2 = line.connector.connection;

									#region Potentials
									if(potential_groups != null)
									{
										// While the end's component has _f26ca_, its
										// FTConst._f2f92_ potential selects a group, and the walk
										// jumps to the connection of the first connector (_f2ade_)
										// of another group member. A repeated connector ID stops
										// the walk. With an empty or unknown potential c1 stays
										// put, so the second iteration finds it visited and stops.
										visited.Clear();
										while(c1.component._f26ca_)
										{
											FTComponent jm = c1.component;

											string potential = jm._f2650_(FTConst._f2f92_);
											if(!string.IsNullOrEmpty(potential) && potential_groups.ContainsKey(potential))
											{
												//Look for the first connected pair from the potential group
												foreach(FTComponent jm1 in potential_groups[potential])
													if(jm1.ID != jm.ID)
													{
														// An empty or null connector list ends the group
														// search without moving c1.
														List<FTConnector> ll = jm1._f2ade_();
														if(ll == null || ll.Count <= 0)
															break;

														c1 = ll[0].connection;
														break;
													}												
											}

											if(visited.ContainsKey(c1.ID))
												break;
											visited.Add(c1.ID, true);
										}

										// Same walk for the other end, with its own visited set.
										visited.Clear();
										while(c2.component._f26ca_)
										{
											FTComponent jm = c2.component;

											string potential = jm._f2650_(FTConst._f2f92_);
											if(!string.IsNullOrEmpty(potential) && potential_groups.ContainsKey(potential))
											{
												//Look for the first connected pair from the potential group
												foreach(FTComponent jm1 in potential_groups[potential])
													if(jm1.ID != jm.ID)
													{
														List<FTConnector> ll = jm1._f2ade_();
														if(ll == null || ll.Count <= 0)
															break;

														c2 = ll[0].connection;
														break;
													}												
											}

											if(visited.ContainsKey(c2.ID))
												break;
											visited.Add(c2.ID, true);
										}
									}
									#endregion
								}
								catch
								{
								}

								// Line designation
								line._f2620_(c1, c2, ref _f69_);
								// Only lines with _f21cd_ take the designation from _f2629_; the
								// change flag is set on the component that owns the connector.
								if(line._f21cd_)
								{
									string new_designation = line._f2629_();
									if(new_designation != line.designation)
									{
										line.designation = new_designation;
										comp.changed = _f69_ = true;
									}
								}
							}
						}
					}
				}
				#endregion
			}
			catch{}

			return comps;
		}

		/// <summary>
		/// Updates every component that has neither _f2a36_ nor _f2a3f_ from the page division and
		/// description, then replaces the list with the result of _f12a9_. Returns null on
		/// cancellation; exceptions are not caught here.
		/// </summary>
		public static ComponentList<FTComponent> _f23ea_(ComponentList<FTComponent> comps, FTCircuit ref_circ, ref bool _f69_, BackgroundWorker _f2380_)
		{
			foreach(FTComponent comp in comps)
			{
				if(_f2380_ != null && _f2380_.CancellationPending)
					return null;
				if(!comp._f2a36_ && !comp._f2a3f_)
				{
					if(comp._f2ab2_(ref_circ.PageDivision, ref_circ.description))
						comp.changed = _f69_ = true;
				}
			}

			comps = _f12a9_(comps, ref_circ);

			return comps;
		}

		/// <summary>
		/// Passes null lookups and a fresh _c1cd_, so the main overload collects references itself.
		/// </summary>
		public static ComponentList<FTComponent> _f23f7_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, ref bool _f69_,
			double line_font_size, BackgroundWorker _f2380_)
		{
			FTProject._c1cd_ refTree = new FTProject._c1cd_();
			return _f23f7_(comps, ref_circ, prj, null, null, refTree, ref _f69_, line_font_size, _f2380_);
		}

		/// <summary>
		/// Update the graphical presentation of conductor designations
		/// </summary>
		public static ComponentList<FTComponent> _f23f7_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable _f1389_,
			FTObject._c127_ references, FTProject._c1cd_ ref_tree, ref bool _f69_, double line_font_size, BackgroundWorker _f2380_)
		{
			// Reset at entry, so callers see only changes made by this pass; the other passes only
			// ever set it.
			_f69_ = false;

			try
			{
				#region Link netlist information to [TABLE] components
				// With a project holding the circuit, references and the lookup are rebuilt only
				// if either is missing; without one, both are always rebuilt from the circuit and
				// any passed values are replaced.
				if(prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
				{
					if(_f1389_ == null || references == null)
					{
						prj.CollectReferences(ref_circ, out ref_tree, out references,
							true, true, true, true, true, false, false);

						_f1389_ = prj._f211c_(ref_circ);
					}
				}
				else
				{
					references = new FTObject._c127_();
					ref_tree = new FTProject._c1cd_(SharedResources.TransProg("~AttributeTree"), 0, null, null);
					ref_tree = FTTreeNode.AddCircuitReferences(ref_circ, null, "", references, ref_tree,
						true, true, true, true, true, true, false, false, null);

					_f1389_ = ref_circ._f211c_();
				}


				// Same source collection as in _f23e3_; here it feeds only the table relinking
				// below.
				Hashtable source_comps = new Hashtable();

				if(prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
				{
					foreach(FTCircuit mfc in prj.ProjectTree)
						if(!mfc._f2009_)
						{
							if(_f2380_ != null && _f2380_.CancellationPending)
								return comps;
							if(mfc.Components != null)
							{
								object[] other_info = null;
								foreach(FTComponent fc in mfc.Components)
									if(fc.objectType == FTObject.ObjectType._e139_)
									{
										if(other_info == null)
										{
											DesignationFormat df = mfc.GetDesignationFormat(prj);
											string dt1 = mfc._f212c_(prj);
											string dt2 = mfc._f212d_(prj);
											string dt3 = mfc._f212e_(prj);

											other_info = new object[] { df, dt1, dt2, dt3 };
										}
										source_comps.Add(fc, other_info);
									}
							}

						}
				}
				else
				{
					DesignationFormat df = ref_circ.GetDesignationFormat(prj);
					string dt1 = ref_circ._f212c_(prj);
					string dt2 = ref_circ._f212d_(prj);
					string dt3 = ref_circ._f212e_(prj);

					object[] other_info = new object[] { df, dt1, dt2, dt3 };
					foreach(FTComponent fc in comps)
						if(fc.objectType == FTObject.ObjectType._e139_)
							source_comps.Add(fc, other_info);
				}


				foreach(FTComponent obj in comps)
				{
					if(_f2380_ != null && _f2380_.CancellationPending)
						return comps;
					try
					{
						if(obj.objectType == FTObject.ObjectType.Table && obj.GraphProps.text_box != null &&
							obj.GraphProps.text_box.CableMap != null)
						{
							_cf8_ map = obj.GraphProps.text_box.CableMap;
							if(map._f209a_ > 0 && _f1389_.ContainsKey(map._f209a_))
							{
								if(_f1389_[map._f209a_] is FTComponent)
									map._f2099_ = ((FTComponent)_f1389_[map._f209a_]).designation;
							}
							else if(!string.IsNullOrEmpty(map._f2099_))
							{
								foreach(FTComponent source in source_comps.Keys)
									if(source.designation == map._f2099_)
									{
										map._f209a_ = source.ID;
										break;
									}
							}
						}
					}
					catch
					{
					}
				}
				#endregion

				ComponentList<FTComponent> new_comps = new ComponentList<FTComponent>();		// Components to be added to the circuit

				#region Symbol components
				// Every line on any connector is gathered once, so each cable below is tested
				// against the same set. symbol_lines records lines already handled for symbols and
				// later goes to _f2401_.
				List<FTLine> all_lines = new List<FTLine>();
				Dictionary<FTLine, bool> symbol_lines = new Dictionary<FTLine, bool>();

				foreach(FTComponent comp in comps)
				{
					foreach(FTConnector conn in comp)
					{
						if(conn.line != null)
						{
							all_lines.Add(conn.line);
						}
					}
				}
				
				foreach(FTComponent comp in comps)
				{
					if(_f2380_ != null && _f2380_.CancellationPending)
						return comps;
					// The first primitive of layer 0 is the cable segment; its ends are rotated
					// and moved into sheet coordinates. Any exception, such as a missing layer,
					// skips just this cable.
					if(comp.objectType == FTObject.ObjectType.Cable && comp.Cable != null)
					{
						try	//to find the cutting points of the graphics representation of the cable with any connected lines
						{
							List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> sections = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();
							FTComponent.ComponentGraphics.GraphicsLayer.Primitive sec_pl = comp.GraphProps.Layers[0].Primitives[0];
							sections.Add(sec_pl);

							double rotation = comp.GraphProps.rotation;
							double cx1 = comp.GraphProps.center.X + FTObject.RotateCoordinate(1, rotation, sec_pl.x1, sec_pl.y1);
							double cy1 = comp.GraphProps.center.Y + FTObject.RotateCoordinate(0, rotation, sec_pl.x1, sec_pl.y1);
							double cx2 = comp.GraphProps.center.X + FTObject.RotateCoordinate(1, rotation, sec_pl.x2, sec_pl.y2);
							double cy2 = comp.GraphProps.center.Y + FTObject.RotateCoordinate(0, rotation, sec_pl.x2, sec_pl.y2);
							Segment cable_seg = new Segment(cx1, cy1, cx2, cy2);
							RectangleD extent = comp.GraphProps.GetRealExtent();

							List<FTComponent.CableData.CableWire> wires = new List<FTComponent.CableData.CableWire>();
							Dictionary<FTLine, FTComponent.CableData.CableWire> wire_map = new Dictionary<FTLine, FTComponent.CableData.CableWire>();
							int wire_no = 0;

							foreach(FTLine line in all_lines)
							{
								// Each pair of consecutive points forms a segment; only the first
								// one crossing the cable is used, since both paths below leave the
								// point loop.
								int pt_idx = 1;
								for(; pt_idx < line.GraphProps.point.Count; pt_idx++)
								{
									_ = line.connector.Origin;
									PointD p1 = line._f2678_(pt_idx - 1);
									PointD p2 = line._f2678_(pt_idx);
									Segment line_seg = new Segment(p1, p2);

									if(cable_seg.IntersectsWith(line_seg))
									{
										PointD cross = new PointD();
										try
										{
											// The crossing is moved into cable-local, unrotated
											// coordinates, and a short diagonal from (-half,-half)
											// to (half,half), rotated by -rotation, is drawn
											// centred on it as a cut mark.
											cross = _c1b1_._f30e1_(line_seg, cable_seg);
											cross.Offset(-comp.GraphProps.center.X, -comp.GraphProps.center.Y);

											double rx = FTObject.RotateCoordinate(1, -rotation, cross.X, cross.Y);
											double ry = FTObject.RotateCoordinate(0, -rotation, cross.X, cross.Y);

											FTComponent.ComponentGraphics.GraphicsLayer.Primitive mark = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
											double half = 5.56777;
											double dx1 = FTObject.RotateCoordinate(1, -rotation, -half, -half);
											double dy1 = FTObject.RotateCoordinate(0, -rotation, -half, -half);
											double dx2 = FTObject.RotateCoordinate(1, -rotation, half, half);
											double dy2 = FTObject.RotateCoordinate(0, -rotation, half, half);
											mark.AddLine(rx + dx1, ry + dy1, rx + dx2, ry + dy2,
												sec_pl.thickness, sec_pl.color,
												LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);

											sections.Add(mark);

											// The wire records the line ID, both connector IDs and
											// the designation read now; wire_map keeps one wire
											// per line.
											FTComponent.CableData.CableWire wire = new FTComponent.CableData.CableWire();
											wire._f1045_ = line.ID;
											wire._f2a8c_ = line.connector.ID;
											wire._f2a8d_ = line.connector.connection.ID;
											wire._f2a8e_ = line.designation;

											if(!wire_map.ContainsKey(line))
												wire_map.Add(line, wire);											
										}
										catch
										{
										}

										try
										{
											// Back to sheet coordinates for placing symbols.
											cross.Offset(comp.GraphProps.center.X, comp.GraphProps.center.Y);

											// An existing symbol in comps is moved beside the
											// crossing; one outside comps is left alone; a missing
											// symbol gets a new text component.
											FTComponent symbol = line._f262c_;
											if(symbol != null)
											{
												if(comps.Contains(symbol))
												{
													bool update = true;
													for(int s_idx2 = 0; s_idx2 < comp.Cable.wires.Count; s_idx2++)
													{
														FTComponent.CableData.CableWire existing = comp.Cable.wires[s_idx2];
														if(line.ID == existing._f1045_)
														{	
															update = false;
															break;
														}
													}

													// Example: crossing (100,50), ext1 10x4, ext2 6x2
													// gives origin (94,45) on a vertical segment and
													// (105,49) otherwise.
													if(update)		// Do not update if the line has been already updated based on the cable netlist
													{
														FTComponent sym = symbol;
														RectangleD ext1 = sym.GraphProps._f274e_();
														RectangleD ext2 = sym.GraphProps._f2751_();
														if(line_seg.IsVertical)
															sym.GraphProps.origin = new PointD(
																cross.X - ext1.Width / 2d - ext2.Width / 2d + 2d,
																cross.Y - ext1.Height / 2d - ext2.Height / 2d - 2d);
														else
															sym.GraphProps.origin = new PointD(
																cross.X + 5d,
																cross.Y - ext1.Height / 2d - ext2.Height / 2d + 2d);
													}
												}
											}
											else
											{
												bool text_flag = false;
												// The new text reads the line designation, a dot and
												// FTConst._f2f83_, is rotated 90 on vertical
												// segments, is linked both ways with the line and is
												// queued in new_comps.
												FTComponent text_comp = new FTComponent(FTObject.ObjectType.Text, line.connector.component._f2a23_);
												FTComponent.ComponentGraphics.HorizontalAlign align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
												if(line_seg.IsVertical)
													text_comp.GraphProps.origin = new PointD(cross.X - 10, cross.Y - 15);
												else
													text_comp.GraphProps.origin = new PointD(cross.X + 5, cross.Y - 10);

												text_comp.GraphProps.extent.Width = 10;
												text_comp.GraphProps.extent.Height = 10;
												text_comp.GraphProps.layer = ref_circ.KeepOwnLayer ?
													line.GraphProps.layer : ref_circ.ActiveLayer;
												if(line_seg.IsVertical)
													text_comp.GraphProps.rotation = 90;

												text_comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(
													new string[] { line.designation + "." + FTConst._f2f83_ }, "Arial", line_font_size,
													FontStyle.Regular, 0, Color.Black, align, FTComponent.ComponentGraphics.VerticalAlign.Center,
													FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);

												text_comp.GraphProps.text_box._f651_ = text_flag;
												text_comp.GraphProps.text_box._f276c_ = new long[] { line.ID };

												new_comps.Add(text_comp);

												line._f262c_ = text_comp;
												text_comp.OwnerObject = line;
											}
										}
										catch
										{
										}

										// Both paths leave the point loop here, and symbol_lines
										// records each line only once across all cables.
										if(symbol_lines.ContainsKey(line)) //do not add a component symbol more than once
										{
											break;
										}
										symbol_lines.Add(line, true);

										break;
									}
								}
							}

							// Lines are ordered by _c118_, given whether the cable is taller than
							// wide. Empty or "?"-prefixed designations are numbered in that order:
							// "", "7", "?" become "1", "7", "2".
							List<FTLine> sorted = new List<FTLine>(wire_map.Keys);
							sorted.Sort(new _c118_(extent.Width < extent.Height));
							foreach(FTLine sorted_line in sorted)
							{
								if(string.IsNullOrEmpty(sorted_line.designation) || sorted_line.designation.StartsWith("?"))
									sorted_line.designation = "" + (++wire_no);
								wires.Add(wire_map[sorted_line]);
							}

							// The layer is emptied and refilled with the cable segment plus the
							// cut marks before _f208a_ runs.
							comp.GraphProps.Layers[0]._f2891_();
							comp.GraphProps.Layers[0].SetPrimitives(sections);
							comp._f208a_();

							// Wires whose line already appeared in the old list keep that order,
							// new ones follow in sorted order, and lines that no longer cross are
							// dropped. Example: old [L3, L1], new [L1, L2, L3] gives [L3, L1, L2].
							List<FTComponent.CableData.CableWire> ordered = new List<FTComponent.CableData.CableWire>(wires.Count);

							//Order wires list based on the existing cable connections
							foreach(FTComponent.CableData.CableWire old_wire in comp.Cable.wires)
							{
								foreach(FTComponent.CableData.CableWire new_wire in wires)
									if(old_wire._f1045_ == new_wire._f1045_)
									{
										ordered.Add(new_wire);
										wires.Remove(new_wire);
										break;
									}
							}

							// Add the line interconnection symbols that are not referenced in the cable netlist
							ordered.AddRange(wires);

							// Save to cable only if there is any difference from before
							if(comp.Cable.wires.Count != ordered.Count)
							{
								comp.changed = _f69_ = true;
							}
							else
								for(int idx = 0; idx < comp.Cable.wires.Count; idx++)
								{
									FTComponent.CableData.CableWire w1 = comp.Cable.wires[idx];
									FTComponent.CableData.CableWire w2 = ordered[idx];

									if(w1._f1045_ != w2._f1045_ || w1._f2a8c_ != w2._f2a8c_ || 
										w1._f2a8d_ != w2._f2a8d_)
									{
										comp.changed = _f69_ = true;
										break;
									}
								}

							comp.Cable.wires = ordered;
						}
						catch
						{
						}
					}
				}
				#endregion

				#region Override PARTS attributes
				// Every line that took part in symbol handling goes to _f2401_ with the lookups
				// and the page division.
				FTLine[] lines = new FTLine[symbol_lines.Keys.Count];
				symbol_lines.Keys.CopyTo(lines, 0);

				_f2401_(comps, ref_circ, prj, _f1389_, references, lines, ref_circ.PageDivision, ref _f69_, _f2380_);
				#endregion

				// New text components are appended only after _f2401_ has run, so that call does
				// not see them in comps.
				if(new_comps.Count > 0)
					comps.AddRange(new_comps);
			}
			catch
			{
			}

			return comps;
		}
	}
}
