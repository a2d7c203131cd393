/*
 * Cleanup passes over a ComponentList, plus the builder of a tabular listing of components and
 * lines. Each public cleanup method works on the list and its members in place, swallows
 * exceptions and returns the same list. Each one except _f246d_ also stops early when the
 * BackgroundWorker asks to cancel. The passes do the following: hand outlying unconnected
 * connectors to _f2ada_, create components for designated connectors, drop attributes that repeat
 * design-key ids, drop connector texts that sit at their default spot, and clear dangling
 * references before removing orphans. The listing builder first collects header columns in four
 * passes over components and lines. It then fills one row per listed component followed by one row
 * per listed line, prefixing each cell with '+' or '-'. Private helpers test geometry against a
 * component's graphics layers and index components by designation and terminal reference into
 * dictionaries the caller owns.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Collections;

namespace GalriVia
{
	public partial class FTCircuit
	{
		/// <summary>
		/// Returns true when tri has type _e133_ and at least one of comp's graphics layers returns
		/// a non-default Primitive for tri's center, queried with um of 5 and all seven _c12f_
		/// flags off. A different type, no layer giving a result, or an exception inside the query
		/// all yield false.
		/// </summary>
		private static bool _f2466_(FTComponent tri, FTComponent comp)
		{
			try
			{
				if (tri.objectType == FTObject.ObjectType._e133_)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive s;
					// A freshly constructed Primitive is the "nothing found" value; any result of
					// _f274c_ that differs from it counts as a hit.
					s = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
					FTComponent.ComponentGraphics.GraphicsLayer._c12f_ ss = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(false, false, false, false, false, false, false);
					double um = 5;
					foreach (FTComponent.ComponentGraphics.GraphicsLayer gl in comp.GraphProps.Layers)
					{
						// The point is rebuilt from tri's center for each layer, so a transform
						// applied for one layer never carries over into the next.
						PointD p = new PointD(tri.GraphProps.center.X, tri.GraphProps.center.Y);
						// The point goes through _f24cc_ with comp's center, rotation and the
						// factors _f0_ and _f1_ only when comp is rotated or either factor differs
						// from 1; otherwise the raw center is queried.
						if (!FTCompare.IsZero(comp.GraphProps.rotation) || !FTCompare.AlmostEqual(comp.GraphProps._f0_, 1) || !FTCompare.AlmostEqual(comp.GraphProps._f1_, 1))
							p._f24cc_(comp.GraphProps.center, comp.GraphProps.rotation, comp.GraphProps._f0_, comp.GraphProps._f1_);
						PointD pl;
						int vs;
						FTComponent.ComponentGraphics.GraphicsLayer.Primitive s2 = gl._f274c_(p, comp.GraphProps.center, out pl, out vs, um, ss);
						if (!s2.Equals(s))
							return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Works like the point overload but for a segment. Both endpoints get the same conditional
		/// transform, and the rebuilt segment goes to the segment form of _f274c_ with true and 1
		/// as extra arguments. Unlike the point overload, there is no objectType filter here.
		/// </summary>
		private static bool _f2466_(Segment l, FTComponent comp)
		{
			try
			{
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive s;
				s = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
				FTComponent.ComponentGraphics.GraphicsLayer._c12f_ ss = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(false, false, false, false, false, false, false);
				double um = 5;
				List<Segment> ll = new List<Segment>();
				foreach (FTComponent.ComponentGraphics.GraphicsLayer gl in comp.GraphProps.Layers)
				{
					PointD p1 = l.p1;
					PointD p2 = l.p2;
					if (!FTCompare.IsZero(comp.GraphProps.rotation) || !FTCompare.AlmostEqual(comp.GraphProps._f0_, 1) || !FTCompare.AlmostEqual(comp.GraphProps._f1_, 1))
					{
						p1._f24cc_(comp.GraphProps.center, comp.GraphProps.rotation, comp.GraphProps._f0_, comp.GraphProps._f1_);
						p2._f24cc_(comp.GraphProps.center, comp.GraphProps.rotation, comp.GraphProps._f0_, comp.GraphProps._f1_);
					}
					ll.Clear();
					Segment l1 = new Segment(p1, p2);
					PointD pl;
					int vs;
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive s2 = gl._f274c_(l1, comp.GraphProps.center, out pl, out vs, true, 1, um, ss);
					if (!s2.Equals(s))
						return true;
				}
			}
			catch
			{
			}
			return false;
		}


		/// <summary>
		/// Indexes comp into designations. A terminal strip's terminals are first indexed through
		/// _f2469_. The designation key comes from _f202b_, and designation indexing happens only
		/// when AutoDesignation._f2a67_ is set and either _f64d_ is true or _f26ff_ is false. Each
		/// list holds a given component at most once.
		/// </summary>
		private static void _f2468_(Dictionary<string, ComponentList<FTComponent>> designations, Dictionary<long, FTCircuit.ComponentList<FTComponent>> terminal_references, FTComponent comp)
		{
			if (comp.objectType == FTObject.ObjectType.TerminalStrip)
				_f2469_(comp, terminal_references);
			if (!string.IsNullOrEmpty(comp.designation))
			{
				string key = _f202b_(comp.designation);
				if (comp.AutoDesignation._f2a67_)
					if (comp._f64d_ || !comp._f26ff_)
					{
						if (!designations.ContainsKey(key))
							designations.Add(key, new ComponentList<FTComponent>());
						FTCircuit.ComponentList<FTComponent> corresponding_components = designations[key];
						if (!corresponding_components.Contains(comp))
							corresponding_components.Add(comp);
						//assign to circuit part designations (if it is possible to be a circuit part)
						foreach (FTConnector fc in comp)
							if (fc._f2b00_ != null)
								if (!string.IsNullOrEmpty(fc.designation))
								{
									// Connector designations are used as keys exactly as written,
									// without passing through _f202b_ as the component key above
									// does.
									if (!designations.ContainsKey(fc.designation))
										designations.Add(fc.designation, new ComponentList<FTComponent>());
									corresponding_components = designations[fc.designation];
									if (!corresponding_components.Contains(comp))
										corresponding_components.Add(comp);
								}
					}
			}
		}

		/// <summary>
		/// Adds a terminal strip to terminal_references under every positive _f7c_ value among its
		/// terminals; zero and negative values are skipped. Two terminals that both carry 42 still
		/// leave the strip in list 42 only once. A missing strip, missing terminals or an exception
		/// leave the dictionary as built so far.
		/// </summary>
		private static void _f2469_(FTComponent comp, Dictionary<long, FTCircuit.ComponentList<FTComponent>> terminal_references)
		{
			try
			{
				if (comp.objectType == FTObject.ObjectType.TerminalStrip)
					if (comp.TerminalStrip != null)
						if (comp.TerminalStrip.terminals != null)
						{
							foreach (FTComponent._c13b_._c13c_ cm in comp.TerminalStrip.terminals)
								if (cm._f7c_ > 0)
								{
									if (!terminal_references.ContainsKey(cm._f7c_))
										terminal_references.Add(cm._f7c_, new ComponentList<FTComponent>());
									FTCircuit.ComponentList<FTComponent> refs = terminal_references[cm._f7c_];
									if (!refs.Contains(comp))
										refs.Add(comp);
								}
						}
			}
			catch
			{
			}
		}


		/// <summary>
		/// For each component, finds unconnected connectors whose position lies beyond the
		/// component's extent on either axis, where position means the layer reference plus the
		/// _f2af3_ offset. Each such connector is handed to _f2ada_ and its ID is recorded in
		/// comps._f2005_. Example: with extent width 20, reference_x 15 and offset X 8, |23| &gt;
		/// 20, so the connector qualifies. Connected connectors are never touched.
		/// </summary>
		public static ComponentList<FTComponent> _f246a_(ComponentList<FTComponent> comps, BackgroundWorker _f2380_)
		{
			foreach (FTComponent c in comps)
			{
				// An exception affects only the current component; the loop goes on with the next
				// one.
				try
				{
					// Cancellation returns the list with the components already processed left as
					// they are.
					if (_f2380_ != null)
						if (_f2380_.CancellationPending)
							return comps;
					// Candidates are gathered first and handed to _f2ada_ in a second loop, so the
					// enumeration of c is complete before any of those calls run.
					List<FTConnector> rc = new List<FTConnector>(100);
					foreach (FTConnector f in c)
						if (f.connection == null)
							if (Math.Abs(f.layer.reference_x + f.GraphProps._f2af3_.X) > c.GraphProps.extent.Width || Math.Abs(f.layer.reference_y + f.GraphProps._f2af3_.Y) > c.GraphProps.extent.Height)
								rc.Add(f);
					foreach (FTConnector f in rc)
					{
						c._f2ada_(f);
						comps._f2005_.Add(f.ID);
					}
				}
				catch
				{
				}
			}
			return comps;
		}


		/// <summary>
		/// Calls FTComponent._f29b0_ for every unconnected connector of medium _e1d4_ or _e1d7_
		/// that has a _f2b00_ not flagged _f2ae9_, a non-empty designation and no _f2b02_ yet. Each
		/// component created is marked changed and sets _f69_ to true. _f69_ is never reset here,
		/// so it only reports whether anything was added.
		/// </summary>
		public static ComponentList<FTComponent> _f246b_(ComponentList<FTComponent> comps, FTCircuit ref_circ, double _f97_, ref bool _f69_, BackgroundWorker _f2380_, bool _f11ab_, bool _f11ac_)
		{
			try
			{
				FTCircuit.ComponentList<FTComponent> components_added = new ComponentList<FTComponent>();
				foreach (FTComponent c in comps)
				{
					try
					{
						// On cancellation comps is returned without the components created so far,
						// because they are appended only after the loop.
						if (_f2380_ != null)
							if (_f2380_.CancellationPending)
								return comps;
						foreach (FTConnector f in c)
							if (f.connection == null)
								if (f._f1d51_ == FTObject.MediumType._e1d4_ || f._f1d51_ == FTObject.MediumType._e1d7_)
									if (f._f2b00_ != null && !f._f2b00_._f2ae9_)
										if (!string.IsNullOrEmpty(f.designation) && f._f2b02_ == null)
										{
											bool inserted = true;
											// Each call gets its own shallow clone of ref_circ,
											// with undoLevels and CircuitGraphics.bmp set to null
											// and Components replaced by a new list filled from
											// comps. Components created earlier in this same call
											// are not yet in comps, so they are not in that list
											// either.
											FTCircuit ref_circ2 = (FTCircuit)ref_circ.MemberwiseClone();
											ref_circ2.undoLevels = null;
											ref_circ2.CircuitGraphics.bmp = null;
											ref_circ2.Components = new ComponentList<FTComponent>(comps);
											FTComponent new_comp = FTComponent._f29b0_(ref_circ2, f, f.designation, inserted, _f97_, _f11ab_, _f11ac_);
											if (new_comp != null)
											{
												components_added.Add(new_comp);
												new_comp.changed = _f69_ = true;
											}
										}
					}
					catch
					{
					}
				}
				// Appending happens after the enumeration of comps has finished, so the new
				// components are not visited by this call.
				if (components_added != null)
					if (components_added.Count > 0)
						comps.AddRange(components_added);
			}
			catch
			{
			}
			return comps;
		}


		/// <summary>
		/// Removes from each component's _f2ad1_ list every attribute whose name equals the id of
		/// an entry in DKI._f2a96_. Components without such entries keep their attributes
		/// unchanged.
		/// </summary>
		public static ComponentList<FTComponent> _f246d_(ComponentList<FTComponent> comps, BackgroundWorker _f2380_)
		{
			try
			{
				foreach (FTComponent c in comps)
				{
					// Dictionary.Add throws on a repeated id in _f2a96_; the single outer catch
					// then ends the pass, leaving all later components unprocessed.
					Dictionary<string, bool> required_attributes = new Dictionary<string, bool>();
					if (c.DKI != null)
						if (c.DKI._f2a96_ != null)
						{
							foreach (FTComponent.ComponentAttribute at in c.DKI._f2a96_)
								required_attributes.Add(at.id, true);
						}
					if (required_attributes.Count > 0)
					{
						// Matches are collected first and removed afterwards, so _f2ad1_ is not
						// changed during its own enumeration.
						List<FTComponent.ComponentAttribute> remove_attributes = new List<FTComponent.ComponentAttribute>();
						if (c._f2ad1_ != null)
						{
							foreach (FTComponent.ComponentAttribute at in c._f2ad1_)
								if (required_attributes.ContainsKey(at.name))
									remove_attributes.Add(at);
							foreach (FTComponent.ComponentAttribute at in remove_attributes)
								c._f2ad1_.Remove(at);
						}
					}
				}
			}
			catch
			{
			}
			return comps;
		}


		/// <summary>
		/// Works only on components of type Component. On _f26d5_ components it hides the connector
		/// returned by _f2ae8_ when that connector is unconnected. It also drops connector texts
		/// that are hidden and sit exactly where a default value text would be placed. Dropping
		/// means clearing _f2b02_ on the connector and, once all components are visited, removing
		/// the text component from comps.
		/// </summary>
		public static ComponentList<FTComponent> _f246e_(ComponentList<FTComponent> comps, ComponentLibrary _fdec_, BackgroundWorker _f2380_)
		{
			try
			{
				// Texts are collected here and removed from comps only after the loop, so comps is
				// not modified while it is being enumerated.
				FTCircuit.ComponentList<FTComponent> removed_texts = new ComponentList<FTComponent>();
				foreach (FTComponent c in comps)
				{
					try
					{
						if (c.objectType == FTObject.ObjectType.Component)
						{
							// Cancellation returns before any collected text is removed from
							// comps, although the _f2b02_ links already cleared stay cleared.
							if (_f2380_ != null)
								if (_f2380_.CancellationPending)
									return comps;
							foreach (FTConnector f in c)
							{
								//hide unconnected connector of catalog components
								if (c._f26d5_)
									if (object.ReferenceEquals(f, c._f2ae8_()))
										if (f.connection == null)
											f.GraphProps.visible = false;
								// Only connectors whose medium is neither _e1d4_ nor _e1d7_ are
								// candidates, the opposite of the media _f246b_ handles. The
								// linked text must also be invisible and not _f2719_.
								if (f._f1d51_ != FTObject.MediumType._e1d4_ && f._f1d51_ != FTObject.MediumType._e1d7_)
									if (f._f2b00_ == null || !f._f2b00_._f2ae9_)
										if (f._f2b02_ != null && !f._f2b02_.GraphProps.visible && !f._f2b02_.GraphProps._f2719_)
										{
											FTComponent c2 = f._f2b02_;
											// x and y start as the text origin relative to the
											// connector center and are then moved by alignment.
											// Right adds the full extent width and Center adds
											// half of it; Bottom and Center do the same with the
											// height.
											double x = c2.GraphProps.origin.X - f.Center.X, y = c2.GraphProps.origin.Y - f.Center.Y;
											if (c2.GraphProps.text_box._f2773_ == FTComponent.ComponentGraphics.HorizontalAlign.Right)
												x = x + c2.GraphProps.extent.Width;
											else if (c2.GraphProps.text_box._f2773_ == FTComponent.ComponentGraphics.HorizontalAlign.Center)
												x = x + c2.GraphProps.extent.Width / 2;
											if (c2.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Bottom)
												y = y + c2.GraphProps.extent.Height;
											else if (c2.GraphProps.text_box._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Center)
												y = y + c2.GraphProps.extent.Height / 2;
											FTComponent.ComponentGraphics.HorizontalAlign horizontal_alignment;
											FTComponent.ComponentGraphics.VerticalAlign vertical_alignment;
											double width = 10; //width of space between prefix and value
											String name = "?";
											// _f2670_ supplies the default origin and alignment
											// for value texts on this connector. The fixed offsets
											// of 10 for Right or Bottom and 5 for Center shift
											// that origin before the comparison.
											PointD values_origin = c._f2670_(_fdec_, f, out horizontal_alignment, out vertical_alignment, ref width, ref name, false, comps._f1dc5_);
											if (horizontal_alignment == FTComponent.ComponentGraphics.HorizontalAlign.Right)
												values_origin.X = values_origin.X + 10;
											else if (horizontal_alignment == FTComponent.ComponentGraphics.HorizontalAlign.Center)
												values_origin.X = values_origin.X + 5;
											if (vertical_alignment == FTComponent.ComponentGraphics.VerticalAlign.Bottom)
												values_origin.Y = values_origin.Y + 10;
											else if (vertical_alignment == FTComponent.ComponentGraphics.VerticalAlign.Center)
												values_origin.Y = values_origin.Y + 5;
											// Positions are compared after rounding to whole
											// units. Example: a right-aligned text with origin X
											// 100.2 and width 30 gives 130.2, which rounds to 130.
											// A default origin X of 120 with Right alignment
											// becomes 130, so the X test passes and the Y test
											// decides.
											if (Math.Round(values_origin.X) == Math.Round(x + f.Center.X))
												if (Math.Round(values_origin.Y) == Math.Round(y + f.Center.Y))
												{
													f._f2b02_ = null;
													removed_texts.Add(c2);
												}
										}
							}
						}
					}
					catch
					{
					}
				}
				if (removed_texts.Count > 0)
				{
					foreach (FTComponent c in removed_texts)
						comps.Remove(c);
				}
			}
			catch
			{
			}
			return comps;
		}

		/// <summary>
		/// Clears references to objects no longer in comps, then removes components that became
		/// orphans. A component is removed when it is invisible and unattached without being a
		/// terminal strip, the type _e139_, or owning an _f2a23_ reference. A component whose
		/// OwnerObject link had to be cleared is always removed.
		/// </summary>
		public static ComponentList<FTComponent> _f246f_(ComponentList<FTComponent> comps, BackgroundWorker _f2380_)
		{
			try
			{
				ComponentList<FTComponent> to_remove = new ComponentList<FTComponent>();
				// component_set answers membership tests against comps. components_by_id lets the
				// removal step find an owner from its numeric _f2a20_ id.
				Hashtable component_set = new Hashtable(comps.Count);
				Dictionary<long, FTComponent> components_by_id = new Dictionary<long, FTComponent>();
				// Hashtable grows as needed, so the capacity is only a starting size. A line held
				// by two connectors is simply marked again.
				Hashtable line_set = new Hashtable(comps.Count * 4); //should be sufficient for most circuits
				foreach (FTComponent c in comps)
				{
					// With duplicate IDs the later component wins in components_by_id.
					// component_set.Add throws when the same component appears twice, and the
					// outer catch then skips the whole cleanup.
					components_by_id[c.ID] = c;
					component_set.Add(c, true);
					// line_set holds every line reached through a connector of a component in
					// comps; lines not reached this way count as gone in the owner check below.
					foreach (FTConnector fc in c)
						if (fc.line != null)
							line_set[fc.line] = true;
				}
				foreach (FTComponent c in comps)
				{
					// Cancellation returns comps with the references of the components already
					// visited cleared, but with nothing removed yet.
					if (_f2380_ != null)
						if (_f2380_.CancellationPending)
							return comps;
					// damaged_links is set only when an OwnerObject that was present had to be
					// cleared by one of the four checks below.
					bool damaged_links = false;
					if (c.OwnerObject != null)
					{
						// The owner checks run in this order: a component outside comps, a
						// connector with no component, a connector whose component is outside
						// comps, and a line that no connector in comps holds. Owners of any other
						// type are kept.
						if (c.OwnerObject is FTComponent && !component_set.ContainsKey((FTComponent)c.OwnerObject))
							c.OwnerObject = null;
						else if (c.OwnerObject is FTConnector && ((FTConnector)c.OwnerObject).component == null)
							c.OwnerObject = null;
						else if (c.OwnerObject is FTConnector && !component_set.ContainsKey(((FTConnector)c.OwnerObject).component))
							c.OwnerObject = null;
						else if (c.OwnerObject is FTLine && !line_set.ContainsKey((FTLine)c.OwnerObject))
							c.OwnerObject = null;
						if (c.OwnerObject == null)
							damaged_links = true;
					}
					// These references are only nulled when they point outside comps; clearing
					// them does not by itself mark the component for removal.
					if (c._f2a1e_ != null)
						if (c._f2a1e_ != null)
							if (!component_set.ContainsKey(c._f2a1e_))
								c._f2a1e_ = null;
					if (c._f2a23_ != null)
						if (c._f2a23_ != null)
							if (!component_set.ContainsKey(c._f2a23_))
								c._f2a23_ = null;
					if (c._f262c_ != null)
						if (!component_set.ContainsKey(c._f262c_))
							c._f262c_ = null;
					// Attribute links in _f2a5e_ are nulled when they point outside comps, both on
					// the component and on the lines of its connectors.
					foreach (FTComponent.ComponentAttribute at in c._f2a5e_)
						if (at._f2a18_ != null)
							if (!component_set.ContainsKey(at._f2a18_))
								at._f2a18_ = null;
					foreach (FTConnector fc in c)
					{
						if (fc._f2b02_ != null)
							if (!component_set.ContainsKey(fc._f2b02_))
								fc._f2b02_ = null;
						if (fc.line != null)
							foreach (FTComponent.ComponentAttribute at in fc.line._f2a5e_)
								if (at._f2a18_ != null)
									if (!component_set.ContainsKey(at._f2a18_))
										at._f2a18_ = null;
					}
					// The test reads _f2a23_ after the clearing above, so a component whose
					// _f2a23_ pointed outside comps now counts as unattached.
					if (!c.GraphProps.visible && c.OwnerObject == null && c.objectType != FTObject.ObjectType.TerminalStrip && c.objectType != FTObject.ObjectType._e139_ && (c._f2a23_ == null))
						to_remove.Add(c);
					else if (damaged_links)
						to_remove.Add(c);
				}
				// Removal runs after the scan, so comps is not modified during its enumeration.
				// Each removed component also leaves its group parent's GroupChildren. It leaves
				// the _f2a1f_ list of the component whose ID equals its _f2a20_ too, when that
				// owner is in comps.
				foreach (FTComponent c in to_remove)
				{
					FTComponent parent_group = c.GroupParent;
					if (parent_group != null)
						parent_group.GroupChildren.Remove(c);
					if(c._f2a20_ > 0)
						if (components_by_id.ContainsKey(c._f2a20_))
						{
							FTComponent owner = components_by_id[c._f2a20_];
							if (owner._f2a1f_ != null)
								owner._f2a1f_.Remove(c);
						}
					comps.Remove(c);
				}
			}
			catch
			{
			}
			return comps;
		}


		/// <summary>
		/// Starts with an empty reference tree and no reference set or circuit map. The full
		/// overload therefore collects references from prj itself when prj has a project tree.
		/// </summary>
		public static _s11_ _f2472_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, DrawingLayer[] Layers, bool _f166b_, BackgroundWorker _f2380_)
		{
			FTProject._c1cd_ ref_tree = new FTProject._c1cd_();
			return _f2472_(comps, ref_circ, prj, null, ref_tree, null, Layers, _f166b_, _f2380_);
		}


		/// <summary>
		/// Joins the designations of connectors whose _f2b00_ is set and not _f2ae9_, separated by
		/// ", ", for example "1, 2"; null designations join as empty text. Returns a single space
		/// when no connector qualifies or an exception occurs.
		/// </summary>
		private static String _f2473_(FTComponent c)
		{
			List<String> connected_designations = new List<String>();
			try
			{
				foreach (FTConnector fc in c)
					if (fc._f2b00_ != null && fc._f2b00_._f2ae9_ == false)
						connected_designations.Add(fc.designation);
				if (connected_designations.Count > 0)
					return String.Join(", ", connected_designations.ToArray());
			}
			catch
			{
			}
			return " ";
		}

		private static void _f2474_(_s10_ id_header_entry, List<_s10_> _f2475_, Dictionary<String, bool> added_header_strings)
		{
			//Add column information to the header list
			_f2475_.Add(id_header_entry);
			//mark strings to avoid duplicates (however, it's important to allow multiple columns with the same text!)
			if (id_header_entry._f91c_ != null)
				added_header_strings[id_header_entry._f91c_] = true;
			// Both strings are marked independently, so the dictionary holds the entry under its
			// display text and under its _f91c_ key.
			if (id_header_entry.text != null)
				added_header_strings[id_header_entry.text] = true;
		}

		/// <summary>
		/// Builds the listing: header columns in _f2087_, and in lines one row per listed component
		/// followed by one row per listed line. _f2086_ becomes true only when the method runs to
		/// its end. The early return for _f2009_ and every cancellation return leave it false.
		/// </summary>
		public static _s11_ _f2472_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, FTObject._c127_ references, FTProject._c1cd_ ref_tree, Dictionary<long, FTCircuit> _f1832_, DrawingLayer[] Layers, bool _f166b_, BackgroundWorker _f2380_)
		{
			_s11_ result = new _s11_();
			if (ref_circ._f2009_)
				return result;
			// References are collected from the project only when none were passed in and prj has
			// a project tree; otherwise references and ref_tree are used as given.
			if (references == null)
				if(prj != null)
					if (prj.ProjectTree != null) 
						prj.CollectReferences(ref_circ, out ref_tree, out references, true, true, true, true, true, false, false);
			SharedResources.GetLanguageColumn(ref_circ, prj);
			result._f2086_ = false;
			List<_s10_> header_list = new List<_s10_>(100);
			ComponentList<FTComponent> component_list = new ComponentList<FTComponent>(comps.Count, comps._f1dc5_);
			List<FTLine> line_list = new List<FTLine>(comps.Count);
			Dictionary<String, bool> added_headers = new Dictionary<string, bool>();
			_s10_ header_entry;
			//Add mandatory header entries
			header_entry = new _s10_();
			header_entry.text = FTConst._f2f83_;
			header_entry._f91c_ = FTConst._f2f83_;
			header_entry._f2085_ = true;
			_f2474_(header_entry, header_list, added_headers);
			header_entry = _f2477_(FTConst._f2f73_, true);
			_f2474_(header_entry, header_list, added_headers);
			header_entry = _f2477_(FTConst._f2f74_, true);
			_f2474_(header_entry, header_list, added_headers);
			header_entry = _f2477_(FTConst._f2f7a_, true);
			_f2474_(header_entry, header_list, added_headers);
			header_entry = _f2477_(FTConst._f2f7b_, true);
			_f2474_(header_entry, header_list, added_headers);
			//pass 1: Main component list (text: BOM Text as default)
			foreach (FTComponent c in comps)
				if (c._f64d_)
					if (!c._f2a3f_ && !c._f2a34_)
						if (!c._f26ca_ && !c._f26cc_)
						{
							_s10_ boilerplate_field;
							int layer = c.GraphProps.layer;
							// With Layers null, every layer passes. Otherwise the layer must lie
							// in 1..255, and either _f166b_ is set, the layer has no entry, or the
							// layer is visible; the same filter recurs in the later passes.
							if (Layers == null || layer > 0 && layer <= 255 && layer >= 1 && (_f166b_ || Layers[layer] == null || Layers[layer].visible))
								if (!c.is_cross_reference_object && c.objectType != FTObject.ObjectType.FunctionalDiagram && c.objectType != FTObject.ObjectType.LineEnd)
									if (c.GraphProps.visible || c.objectType == FTObject.ObjectType.TerminalStrip || c.objectType == FTObject.ObjectType._e139_)
										if (!c._f2a2f_)
										{
											if (_f2380_ != null)
												if (_f2380_.CancellationPending)
													return result;
											// A component enters the list on its own only if it
											// has no owner and a designation. The cast to object
											// makes this a null-reference test, so an empty
											// designation still qualifies.
											if (c.OwnerObject == null && (object)c.designation != null && c._f2a34_ == false)
												component_list.Add(c); //add to component list undchecked
											//add design key names as header if not encountered yet and add design key to component if it is really usefull
											if (c.DKI._f2a95_ > 0)
											{
												// A component with design-key entries joins the list
												// even when owned. Each design-key id with a
												// non-empty value adds one column keyed by _f91c_,
												// with no display text, unless _f2088_ finds that id
												// already added.
												if (component_list.Contains(c) == false)
													component_list.Add(c); //add to component list undchecked
												foreach (FTComponent.ComponentAttribute at in c.DKI)
													if (!string.IsNullOrEmpty(at.value))
														if (!_s11_._f2088_(added_headers, at.id))
														{
															boilerplate_field = new _s10_();
															boilerplate_field._f91c_ = at.id;
															boilerplate_field._f2085_ = true;
															_f2474_(boilerplate_field, header_list, added_headers);
														}
											}
										}
						}
			//pass 2: check for values in attributes (only if there weren't added any attributes already)
			//add design key names as header if not encountered yet and add design key to component if it is really usefull
			foreach (FTComponent c in comps)
				if (c._f64d_)
					if (!c._f2a3f_ && !c._f2a34_)
						if (!c._f26ca_ && !c._f26cc_)
						{
							int layer = c.GraphProps.layer;
							if (Layers == null || layer > 0 && layer <= 255 && layer >= 1 && (_f166b_ || Layers[layer] == null || Layers[layer].visible))
								if (!c.is_cross_reference_object && c.objectType != FTObject.ObjectType.FunctionalDiagram && c.objectType != FTObject.ObjectType.LineEnd)
									if (c.GraphProps.visible || c.objectType == FTObject.ObjectType.TerminalStrip || c.objectType == FTObject.ObjectType._e139_)
										if (!c._f2a2f_)
										{
											if (_f2380_ != null)
												if (_f2380_.CancellationPending)
													return result;
											// Uses the same filters as pass 1. Here a component
											// joins the list when it has any _f2ad1_ attributes,
											// and each attribute that has a value and lacks
											// _f2a1a_ adds a column whose text is the attribute
											// name.
											if (c._f2ad1_ != null)
												if (c._f2ad1_.Count > 0)
												{
													if (component_list.Contains(c) == false)
														component_list.Add(c); //add to component list undchecked
													foreach (FTComponent.ComponentAttribute at in c._f2ad1_)
														if (!string.IsNullOrEmpty(at.value) && !at._f2a1a_)
														{
															String attribute_name = at.name;
															if (_s11_._f2088_(added_headers, attribute_name) == false)
																_f2474_(new _s10_() { text = attribute_name }, header_list, added_headers);
														}
												}
										}
						}
			//pass 3: line check
			foreach (FTComponent c in comps)
			{
				if (_f2380_ != null)
					if (_f2380_.CancellationPending)
						return result;
				// Lines are gathered through the connectors of every component in comps, without
				// the component filters of passes 1 and 2; only the line's own _f64d_ flag and
				// layer are tested. A line reached through several connectors is listed once.
				foreach(FTConnector fc in c)
					if (fc.line != null)
						if (fc.line._f64d_)
						{
							FTLine line = fc.line;
							int layer = line.GraphProps.layer;
							if (Layers == null || layer > 0 && layer <= 255 && layer >= 1 && (_f166b_ || Layers[layer] == null || Layers[layer].visible))
							{
								if (line_list.Contains(line) == false)
									line_list.Add(line);
								//add design key names as header if not encountered yet and add design key to circuit if it is really usefull
								foreach (FTComponent.ComponentAttribute at in fc.line.DKI)
									if (!string.IsNullOrEmpty(at.value))
										if (_s11_._f2088_(added_headers, at.id) == false)
											_f2474_(new _s10_() { _f91c_ = at.id, _f2085_ = true }, header_list, added_headers);
							}
						}
			}
			//pass 4: line check if there weren't added any attributes already)
			foreach (FTComponent c in comps)
			{
				if (_f2380_ != null)
					if (_f2380_.CancellationPending)
						return result;
				// Lines that have attributes join the list and add columns named after those
				// attributes, just as pass 2 does for components.
				foreach (FTConnector fc in c)
					if (fc.line != null)
						if (fc.line._f64d_)
							if (fc.line._f2ad1_ != null)
								if (fc.line._f2ad1_.Count > 0)
								{
									FTLine line = fc.line;
									int layer = line.GraphProps.layer;
									if (Layers == null || layer > 0 && layer <= 255 && layer >= 1 && (_f166b_ || Layers[layer] == null || Layers[layer].visible))
									{
										if (line_list.Contains(line) == false)
											line_list.Add(line);
										//add design key names as header if not encountered yet and add design key to circuit if it is really usefull
										foreach (FTComponent.ComponentAttribute at in line._f2ad1_)
											if (!String.IsNullOrEmpty(at.value) && !at._f2a1a_)
											{
												String attribute_name = at.name;
												if (_s11_._f2088_(added_headers, attribute_name) == false)
													_f2474_(new _s10_() { text = attribute_name }, header_list, added_headers);
											}
									}
								}
			}
			// The header order is fixed from here on, and every column position below is an index
			// into this array.
			result._f2087_ = new _s10_[header_list.Count];
			header_list.CopyTo(result._f2087_);
			header_list = null;
			// The rows array is sized exactly for all listed components plus all listed lines,
			// which matches the two fill loops that follow, components first.
			result.lines = new _sf_[component_list.Count + line_list.Count];
			int line_index = 0;
			Dictionary<String, int> column_index = new Dictionary<String, int>();
			// column_index maps both the text and the _f91c_ of every column to its position. When
			// several columns share a string, the later index overwrites the earlier one, so
			// writes through column_index land in the last such column.
			for (int q = 0; q < result._f2087_.Length; q++)
			{
				if(!String.IsNullOrEmpty(result._f2087_[q].text))
					column_index[result._f2087_[q].text] = q;
				if (!String.IsNullOrEmpty(result._f2087_[q]._f91c_))
					column_index[result._f2087_[q]._f91c_] = q;
			}
			//fill mandatory header entries
			if (_f1832_ == null)
				if (prj != null)
					if (prj.ProjectTree != null)
						if (prj.ProjectTree._f20a1_(ref_circ))
							_f1832_ = prj.GetComponetCircuits();
			// Every cell written gets a one-character prefix: '+' for the designation and for
			// attributes without _f2a19_, and '-' for all other values. Cells that nothing fills
			// stay null.
			foreach (FTComponent c in component_list)
			{
				if (_f2380_ != null)
					if (_f2380_.CancellationPending)
						return result;
				_sf_ contents;
				contents = new _sf_();
				contents.columns = new String[result._f2087_.Length];
				//mark component
				contents._f2084_ = c;
				if (column_index.ContainsKey(FTConst._f2f83_))
					contents.columns[column_index[FTConst._f2f83_]] = "+" + c.designation;
				// When _f2002_ is set, the value is also written to the first column whose _f91c_
				// matches, and the loop stops there even if that column already holds it. This
				// differs from the column_index write only when several columns share the string.
				if (_f2002_)
				{
					for (int q = 0; q < result._f2087_.Length; q++)
						if (result._f2087_[q]._f91c_ == FTConst._f2f83_)
						{
							if (contents.columns[q] == ("+" + c.designation))
								break;
							contents.columns[q] = "+" + c.designation;
							break;
						}
				}
				if (column_index.ContainsKey(FTConst._f2f73_))
				{
					// The search string is a backslash followed by n, not a newline character;
					// each such pair in the circuit text becomes a space.
					String circuit_text = _f2409_(prj, ref_circ, c, false, _f1832_);
					if (!String.IsNullOrEmpty(circuit_text))
						if (circuit_text.Contains("\\n"))
							circuit_text = circuit_text.Replace("\\n", " ");
					contents.columns[column_index[FTConst._f2f73_]] = "-" + circuit_text;
				}
				if (_f2002_)
				{
					for (int q = 0; q < result._f2087_.Length; q++)
						if (result._f2087_[q]._f91c_ == FTConst._f2f73_)
						{
							String circuit_text = _f2409_(prj, ref_circ, c, false, _f1832_);
							if (!String.IsNullOrEmpty(circuit_text))
								if (circuit_text.Contains("\\n"))
									circuit_text = circuit_text.Replace("\\n", " ");
							if (contents.columns[q] == ("-" + circuit_text))
								break;
							contents.columns[q] = "-" + circuit_text;
							break;
						}
				}
				// The connected-designations cell receives '-' plus the result of _f2473_, which
				// gives "- " when no connector qualifies.
				if (column_index.ContainsKey(FTConst._f2f74_))
					contents.columns[column_index[FTConst._f2f74_]] = "-" + _f2473_(c);
				if (_f2002_)
				{
					for (int q = 0; q < result._f2087_.Length; q++)
						if (result._f2087_[q]._f91c_ == FTConst._f2f74_)
						{
							if (contents.columns[q] == ("-" + _f2473_(c)))
								break;
							contents.columns[q] = "-" + _f2473_(c);
							break;
						}
				}
				// Every design-key attribute is written, and a null value gives just "-". Ids
				// without a column are skipped by the ContainsKey test.
				foreach (FTComponent.ComponentAttribute at in c.DKI)
				{
					String value = at.value;
					if (value == null)
						value = "";
					if (column_index.ContainsKey(at.id))
						contents.columns[column_index[at.id]] = "-" + value;
					if (_f2002_)
					{
						for (int q = 0; q < result._f2087_.Length; q++)
							if (result._f2087_[q]._f91c_ == at.id)
							{
								if (contents.columns[q] == ("-" + value))
									break;
								contents.columns[q] = "-" + value;
								break;
							}
					}
				}
				// Named attributes that have values get '-' when _f2a19_ is set and '+' otherwise.
				// In the _f2002_ branch, a name starting with "~" may also match a column by its
				// _f91c_, not only by its text.
				if (c._f2ad1_ != null)
					foreach (FTComponent.ComponentAttribute at in c._f2ad1_)
						if (!String.IsNullOrEmpty(at.value))
							if (!String.IsNullOrEmpty(at.name))
							{
								String header_name = at.name;
								if (column_index.ContainsKey(header_name))
									contents.columns[column_index[header_name]] = (at._f2a19_ ? "-" : "+") + at.value;
								if (_f2002_)
								{
									for (int q = 0; q < result._f2087_.Length; q++)
										if (result._f2087_[q].text == header_name || (header_name.StartsWith("~") && result._f2087_[q]._f91c_ != null && result._f2087_[q]._f91c_ == header_name))
										{
											if (contents.columns[q] == ((at._f2a19_ ? "-" : "+") + at.value))
												break;
											contents.columns[q] = (at._f2a19_ ? "-" : "+") + at.value;
											break;
										}
								}
							}
				//insert the new line entry
				result.lines[line_index++] = contents;
			}
			//pass 2: Line list
			//fill mandatory header entries and mark column if the field is filled
			foreach (FTLine line in line_list)
			{
				if (_f2380_ != null)
					if (_f2380_.CancellationPending)
						return result;
				_sf_ contents;
				contents = new _sf_();
				contents.columns = new String[result._f2087_.Length];
				//mark line
				contents._f2084_ = line;
				// Line rows carry the designation, plus the four values _f261c_ to _f261f_ in
				// columns _f2f76_ to _f2f79_ when such columns exist. _f2f7a_ and _f2f7b_ join a
				// pair with a colon only when the second value is non-empty. Example: _f261c_ "A"
				// with _f261d_ "3" gives "-A:3", while an empty _f261d_ gives "-A".
				if (column_index.ContainsKey(FTConst._f2f83_))
					contents.columns[column_index[FTConst._f2f83_]] = "+" + line.designation;
				if (column_index.ContainsKey(FTConst._f2f76_))
					contents.columns[column_index[FTConst._f2f76_]] = "-" + line._f261c_;
				if (column_index.ContainsKey(FTConst._f2f77_))
					contents.columns[column_index[FTConst._f2f77_]] = "-" + line._f261d_;
				if (column_index.ContainsKey(FTConst._f2f78_))
					contents.columns[column_index[FTConst._f2f78_]] = "-" + line._f261e_;
				if (column_index.ContainsKey(FTConst._f2f79_))
					contents.columns[column_index[FTConst._f2f79_]] = "-" + line._f261f_;
				if (column_index.ContainsKey(FTConst._f2f7a_))
					contents.columns[column_index[FTConst._f2f7a_]] = "-" + line._f261c_ + (string.IsNullOrEmpty(line._f261d_) ? "" : (":" + line._f261d_));
				if (column_index.ContainsKey(FTConst._f2f7b_))
					contents.columns[column_index[FTConst._f2f7b_]] = "-" + line._f261e_ + (string.IsNullOrEmpty(line._f261f_) ? "" : (":" + line._f261f_));
				// Unlike the component branch, this loop has no break, so every column whose
				// _f91c_ matches one of these keys is written.
				if (_f2002_)
				{
					for (int q = 0; q < result._f2087_.Length; q++)
						if (result._f2087_[q]._f91c_ == FTConst._f2f83_)
							contents.columns[q] = "+" + line.designation;
						else if (result._f2087_[q]._f91c_ == FTConst._f2f76_)
							contents.columns[q] = "-" + line._f261c_;
						else if (result._f2087_[q]._f91c_ == FTConst._f2f77_)
							contents.columns[q] = "-" + line._f261d_;
						else if (result._f2087_[q]._f91c_ == FTConst._f2f78_)
							contents.columns[q] = "-" + line._f261e_;
						else if (result._f2087_[q]._f91c_ == FTConst._f2f79_)
							contents.columns[q] = "-" + line._f261f_;
						else if (result._f2087_[q]._f91c_ == FTConst._f2f7a_)
							contents.columns[q] = "-" + line._f261c_ + (string.IsNullOrEmpty(line._f261d_) ? "" : (":" + line._f261d_));
						else if (result._f2087_[q]._f91c_ == FTConst._f2f7b_)
							contents.columns[q] = "-" + line._f261e_ + (string.IsNullOrEmpty(line._f261f_) ? "" : (":" + line._f261f_));
				}
				// Only non-empty design-key values are written for lines, whereas component rows
				// also write empty ones as "-".
				foreach (FTComponent.ComponentAttribute at in line.DKI)
					if (!String.IsNullOrEmpty(at.value))
					{
						if (column_index.ContainsKey(at.id))
							contents.columns[column_index[at.id]] = "-" + at.value;
						if (_f2002_)
						{
							for (int q = 0; q < result._f2087_.Length; q++)
								if (result._f2087_[q]._f91c_ == at.id)
								{
									if (contents.columns[q] == ("-" + at.value))
										break;
									contents.columns[q] = "-" + at.value;
									break;
								}
						}
					}
				// Attribute cells follow the same '+'/'-' prefix and "~" matching rules as for
				// components.
				if (line._f2ad1_ != null)
					foreach (FTComponent.ComponentAttribute at in line._f2ad1_)
						if (!String.IsNullOrEmpty(at.value))
							if (!String.IsNullOrEmpty(at.name))
							{
								if (column_index.ContainsKey(at.name))
									contents.columns[column_index[at.name]] = (at._f2a19_ ? "-" : "+") + at.value;
								if (_f2002_)
								{
									for (int q = 0; q < result._f2087_.Length; q++)
									{
										String header_text = at.name;
										if (result._f2087_[q].text == header_text || (header_text.StartsWith("~") && result._f2087_[q]._f91c_ != null && result._f2087_[q]._f91c_ == header_text))
										{
											if (contents.columns[q] == ((at._f2a19_ ? "-" : "+") + at.value))
												break;
											contents.columns[q] = (at._f2a19_ ? "-" : "+") + at.value;
											break;
										}
									}
								}
							}
				//insert the new line entry
				result.lines[line_index++] = contents;
			}
			// Reached only when both row loops finished without cancellation.
			result._f2086_ = true;
			return result;
		}


		/// <summary>
		/// Builds a header entry whose display text and _f91c_ key are both _f221a_, with _f2085_
		/// taken from _f201d_.
		/// </summary>
		private static _s10_ _f2477_(String _f221a_, bool _f201d_)
		{
			_s10_ header_entry;
			header_entry = new _s10_();
			header_entry.text = _f221a_;
			header_entry._f91c_ = _f221a_;
			header_entry._f2085_ = _f201d_;
			return header_entry;
		}
	}
}
