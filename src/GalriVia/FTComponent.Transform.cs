/*
 * Carries graphic state, scaling, rotation and moves from a component to the components tied to
 * it, answers questions about the media of its connectors, resolves designation parts through
 * chains of references, and measures dimensions. Tied components come from GroupChildren for
 * groups, the table object in _f2a1e_ with its _f2a3e_ entries, the _f2a1f_ list, the child
 * components hung on connectors (_f2b02_) and attributes (_f2a18_), and _f262c_. The state and
 * move methods recurse through these links, so a call on a group reaches its nested members. The
 * designation methods first run the cycle check _f2a71_, then follow the _f2700_ or
 * AutoDesignation._f801_ reference while the referenced component inherits, and finally ask the
 * circuit. The dimension methods turn extents or primitive geometry into a number that _f2aa4_
 * formats into the ~DimensionValueString attribute.
 */
namespace GalriVia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Security;
    using System.Windows.Forms;
    using System.Management;
    using BitMiracle.LibTiff;
    using BitMiracle.LibJpeg;
    using System.Collections.Generic;
    

    /// <summary>
    /// A concrete FluidDraw R5 component created by the user
    /// </summary>
    public partial class FTComponent : FTObject, IEnumerable
    {
            #region Internal Methods

        /// <summary>
        /// Updates the states of graphic representation of the component.
        /// </summary>
        /// <returns>Nothing</returns>
        public void _f2a4b_(ComponentGraphics.State state, FTCircuit.ObjectTypeFilter sel_types, bool selection_active_layer_only, int active_layer)
        {
            // A component whose _f272e_ flags include Static is left alone entirely: neither its
            // own state nor the state of any linked component is touched.
            if ((GraphProps._f272e_ & ComponentGraphics._f2723_.Static) == 0)
            {
                // The three nested ifs act as one condition: only when the shared-resource check
                // passes and the new state is Selected or _f6c4_ does the filter test run, and a
                // component rejected by FTCircuit._f202c_ returns here without any change. Other
                // states bypass the filter.
                if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                if (state == ComponentGraphics.State.Selected || state == ComponentGraphics.State._f6c4_)
                if (!FTCircuit._f202c_(this, sel_types, false, 0)) return;
                // The state is stored before _f266f_ runs, so _f266f_ already sees the new value.
                GraphProps.state = state;
                _f266f_(state, sel_types, selection_active_layer_only, active_layer);

                // Only one of these two branches runs: a group forwards the state to its children,
                // and a table forwards it to its _f2a1e_ object. The same filter and layer
                // arguments travel down, so nested members are filtered the same way.
                if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                    foreach (FTComponent compo in GroupChildren) compo._f2a4b_(state, sel_types, selection_active_layer_only, active_layer);
                else if (objectType == FTObject.ObjectType.Table && _f2a1e_ != null)
                    _f2a1e_._f2a4b_(state, sel_types, selection_active_layer_only, active_layer);

								// The _f2a1f_ components are updated whatever the object type,
								// after the group or table step.
								if (_f2a1f_ != null)
								{
									foreach (FTComponent compo in _f2a1f_) compo._f2a4b_(state, sel_types, selection_active_layer_only, active_layer);
								}

            }
        }

        /// <summary>
        /// Sets the state without the Static or filter checks of _f2a4b_, pushing it down to group
        /// children or the table object in the same way.
        /// </summary>
        public void _f24b9_(ComponentGraphics.State state)
        {
            GraphProps.state = state;
            if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                foreach (FTComponent compo in GroupChildren) compo._f24b9_(state);
            else if (objectType == FTObject.ObjectType.Table && _f2a1e_ != null)
                _f2a1e_._f24b9_(state);

						if (_f2a1f_ != null)
						{
							// The _f2a1f_ components are only touched when the state is not the
							// enum's zero value. They then go through _f2a4b_ with the All filter,
							// so their own Static flag is still honoured.
							if ((int) state != 0)
							{
								foreach (FTComponent compo in _f2a1f_)
									compo._f2a4b_(state, FTCircuit.ObjectTypeFilter.All, false, 0);
							}
						}
        }

        /// <summary>
        /// Applies the same scale, angle and centre to everything attached to this component
        /// through _f2a43_, with this component passed as the reference. The attached objects are
        /// _f262c_, connector child components whose _f2a39_ flag is set, and every attribute child
        /// component.
        /// </summary>
        public void _f2a4c_(double scale_x, double scale_y, double angle, double center_x, double center_y, FTCircuit.ComponentList<FTComponent> comps)
        {
            if (_f262c_ != null) _f262c_._f2a43_(this, scale_x, scale_y, angle, center_x, center_y, false, false);

            foreach (FTConnector conn in this)
                 if (conn._f2b02_ != null)
                 {
                     FTComponent child_comp = conn._f2b02_;
                     // Connector child components are included only when their _f2a39_ flag is
                     // set; attribute children are included without such a check.
                     if (child_comp._f2a39_)
                         child_comp._f2a43_(this, scale_x, scale_y, angle, center_x, center_y, false, false);
                 }

            foreach (FTComponent.ComponentAttribute attrib in _f2a5e_)
                if (attrib._f2a18_ != null)
                {
                    FTComponent child_comp = attrib._f2a18_;
                    child_comp._f2a43_(this, scale_x, scale_y, angle, center_x, center_y, false, false);
                }

        }

        /// <summary>
        /// Rotates the table object from its stored values rather than from its current ones.
        /// Rotation, origin and extent are first reset to _f2718_, UndoOrigin and UndoExtent, so
        /// repeated calls apply the angle to the same baseline instead of adding up.
        /// </summary>
        public void _f2a4d_(double angle, double center_x, double center_y)
        {
            if (_f2a1e_ == null) return;
            _f2a1e_.GraphProps.rotation = _f2a1e_.GraphProps._f2718_;
            foreach (FTComponent compo in _f2a1e_._f2a3e_)
            {
                // Reset the caches
                compo.GraphProps.rotation = compo.GraphProps._f2718_;
                compo.GraphProps.origin = compo.GraphProps.UndoOrigin;
                compo.GraphProps.extent = compo.GraphProps.UndoExtent;
            }
            // After the reset a zero angle leaves the entries at their stored values; only a
            // non-zero angle rotates them about the given centre.
            if (!FTCompare.IsZero(angle)) _f2a1e_._f29c6_(angle, center_x, center_y, false);
        }

        /// <summary>
        /// Rescales each table entry about this component's centre, keeping positions relative to
        /// the component's own rotation. An entry whose current _f0_ and _f1_ already match the
        /// requested scale is skipped.
        /// </summary>
        public void _f2a4e_(double scale_x, double scale_y)
        {
            if (_f2a1e_ == null) return;

            double rot = this.GraphProps.rotation;

            foreach (FTComponent orgazinme_comp in _f2a1e_._f2a3e_)
            {
                if (!FTCompare.AlmostEqual(scale_x, orgazinme_comp.GraphProps._f0_) || !FTCompare.AlmostEqual(scale_y, orgazinme_comp.GraphProps._f1_))
                {
                    // Only the magnitude is replaced: the sign of _f2715_ and _f2716_ is carried
                    // over, so a mirrored entry stays mirrored. Example: _f2715_ = -1 and scale_x
                    // = 2 gives _f0_ = -2.
                    orgazinme_comp.GraphProps._f0_ = System.Math.Sign(orgazinme_comp.GraphProps._f2715_) * scale_x;
                    orgazinme_comp.GraphProps._f1_ = System.Math.Sign(orgazinme_comp.GraphProps._f2716_) * scale_y;

                    // The offset is measured between the _f2710_ points of the entry and of this
                    // component, turned back by -rot into the unrotated frame, scaled, and turned
                    // by rot again. With rot = 0, offset (10, 4) and scale (2, 3) the new offset
                    // is (20, 12), and the origin becomes the centre plus (20, 12) minus half the
                    // entry's extent, so the entry's centre lands on the scaled point.
                    double rel_x = orgazinme_comp.GraphProps._f2710_.X - this.GraphProps._f2710_.X;
                    double rel_y = orgazinme_comp.GraphProps._f2710_.Y - this.GraphProps._f2710_.Y;

                    double X1 = FTComponent.RotateCoordinate(1, -rot, rel_x, rel_y) * scale_x;
                    double Y1 = FTComponent.RotateCoordinate(0, -rot, rel_x, rel_y) * scale_y;
                    orgazinme_comp.GraphProps.origin.X = this.GraphProps.center.X
                                                         + FTComponent.RotateCoordinate(1, rot, X1, Y1)
                                                         - orgazinme_comp.GraphProps.extent.Width / 2.0;
                    orgazinme_comp.GraphProps.origin.Y = this.GraphProps.center.Y + 
                                                         FTComponent.RotateCoordinate(0, rot, X1, Y1)
                                                         - orgazinme_comp.GraphProps.extent.Height / 2.0;
                    // _f208a_ is called for each moved entry, while _f2a49_ on the table runs once
                    // after the loop whether or not any entry changed.
                    orgazinme_comp._f208a_();
                }
            }
            _f2a1e_._f2a49_();
        }

        /// <summary>
        /// Shifts everything attached to this component by the same delta: connector child
        /// components, attribute child components and _f262c_. The component's own origin is not
        /// moved here. Any exception ends the method without being reported.
        /// </summary>
        public void _f2a4f_(double dx, double dy)
        {
            try
            {
                foreach (FTConnector conn in this)
                    if (conn._f2b02_ != null)
                    {
                        FTComponent child_comp = conn._f2b02_;
                        child_comp.GraphProps._f2749_(dx, dy);
                    }

                foreach (FTComponent.ComponentAttribute attrib in _f2a5e_)
                    if (attrib._f2a18_ != null)
                    {
                        FTComponent child_comp = attrib._f2a18_;
                        child_comp.GraphProps._f2749_(dx, dy);
                    }

                if (_f262c_ != null) _f262c_.GraphProps._f2749_(dx, dy);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Moves the component's own origin first, then its attached objects, then recurses into
        /// group children.
        /// </summary>
        public void _f2a50_(double dx, double dy)
        {
            GraphProps.origin.X += dx;
            GraphProps.origin.Y += dy;

            _f2a4f_(dx, dy);

            if (GroupChildren != null)
            {
                // A group child is moved directly only when it has no owner, when its owner
                // component has _f2a3f_ cleared, or when its owner connector belongs to a
                // component without a group parent. Children matching none of these are not moved
                // by this loop.
                foreach (FTComponent comp in GroupChildren)
                    if (comp.OwnerObject == null
                        || ((comp.OwnerObject is FTComponent) && !((FTComponent)(comp.OwnerObject))._f2a3f_)
                        || ((comp.OwnerObject is FTConnector) && ((FTConnector)(comp.OwnerObject)).component.GroupParent == null))
                        comp._f2a50_(dx, dy);
            }
        }

        /// <summary>
        /// Transforms a group and its members about the centre of the group's stored undo position.
        /// Example: UndoOrigin (100, 50) and extent 40 × 20 give the centre (120, 60).
        /// </summary>
        public void _f2a40_(double scale_x, double scale_y, double angle, FTCircuit.ComponentList<FTComponent> comps)
        {
            double ccx = GraphProps.UndoOrigin.X + GraphProps.extent.Width / 2.0;
            double ccy = GraphProps.UndoOrigin.Y + GraphProps.extent.Height / 2.0;

            // The group's own attachments are transformed only when _f2a33_ is set.
            if (_f2a33_) _f2a4c_(scale_x, scale_y, angle, ccx, ccy, comps);

            foreach (FTComponent comp in GroupChildren)
            {
                // A child without an owner object gets true for both trailing flags of _f2a43_; an
                // owned child gets false for both. Each child's own attachments are then moved
                // with the same parameters.
                bool independent = comp.OwnerObject == null;
                comp._f2a43_(this, scale_x, scale_y, angle, ccx, ccy, independent, independent);
                comp._f2a4c_(scale_x, scale_y, angle, ccx, ccy, comps);

            }
        }

        /// <summary>
        /// Checks if both the specified components intersect in their at their connector points. This is used to check if two components are back-to-back.
        /// </summary>
        /// <returns>true if both components intersect.</returns>
        public bool _f2a52_(FTComponent comp)
        {
            // Only components with the same _f2a23_ value are compared. Hidden connectors on
            // either side are ignored, and the first visible pair whose origins are less than 1.0
            // apart gives true. Example: origins (10, 10) and (10.5, 10.5) are about 0.71 apart,
            // so they count as touching.
            if (this._f2a23_ == comp._f2a23_)
            {
                foreach (FTConnector conn1 in this)
                    if (conn1.GraphProps.visible)
                        foreach (FTConnector conn2 in comp)
                            if (conn2.GraphProps.visible)
                                if (FTCompare.Distance(conn1.Origin, conn2.Origin) < 1.0) return true;
            }
            return false;
        }

        /// <summary>
        /// True when any connector has medium _e1d4_ or _e1d7_. A non-group is checked only when
        /// _f2ad8_ is above zero, and a group asks each child in turn. A group without children, or
        /// a non-group with _f2ad8_ at zero, gives false.
        /// </summary>
        public bool _f2a53_
        {
            get
            {
                if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
                {
                    foreach (FTConnector conn in this)
                        if (conn._f1d51_ == FTObject.MediumType._e1d4_ || conn._f1d51_ == FTObject.MediumType._e1d7_) return true;
                }
                else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                {
                    foreach (FTComponent comp in GroupChildren)
                        if (comp._f2a53_) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same search as _f2a53_, for the RotationalLabel medium.
        /// </summary>
        public bool _f2a54_
        {
            get
            {
                if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
                {
                    foreach (FTConnector conn in this)
                        if (conn._f1d51_ == FTObject.MediumType.RotationalLabel) return true;
                }
                else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                {
                    foreach (FTComponent comp in GroupChildren)
                        if (comp._f2a54_) return true;
                }
                return false;
            }
        }

				/// <summary>
				/// Same search as _f2a53_, for the Hydraulic medium.
				/// </summary>
				public bool _f2a55_
				{
					get
					{
						if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
						{
							foreach (FTConnector conn in this)
								if (conn._f1d51_ == FTObject.MediumType.Hydraulic) return true;
						}
						else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
						{
							foreach (FTComponent comp in GroupChildren)
								if (comp._f2a55_) return true;
						}
						return false;
					}
				}

				/// <summary>
				/// Same search as _f2a53_, for the Pneumatic medium.
				/// </summary>
				public bool _f2a56_
				{
					get
					{
						if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
						{
							foreach (FTConnector conn in this)
								if (conn._f1d51_ == FTObject.MediumType.Pneumatic) return true;
						}
						else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
						{
							foreach (FTComponent comp in GroupChildren)
								if (comp._f2a56_) return true;
						}
						return false;
					}
				}

				/// <summary>
				/// Same search as _f2a53_; either Pneumatic or Hydraulic is enough.
				/// </summary>
				public bool _f2a57_
				{
					get
					{
						if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
						{
							foreach (FTConnector conn in this)
								if (conn._f1d51_ == FTObject.MediumType.Pneumatic || conn._f1d51_ == FTObject.MediumType.Hydraulic) return true;
						}
						else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
						{
							foreach (FTComponent comp in GroupChildren)
								if (comp._f2a57_) return true;
						}
						return false;
					}
				}

        /// <summary>
        /// The all-connectors counterpart of _f2a57_: the first connector or child that fails gives
        /// false. With nothing to inspect, such as _f2ad8_ at zero or a group without children, the
        /// answer is true.
        /// </summary>
        public bool _f2a58_
        {
            get
            {
                if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
                {
                    foreach (FTConnector conn in this)
                        if (conn._f1d51_ != FTObject.MediumType.Pneumatic && conn._f1d51_ != FTObject.MediumType.Hydraulic) return false;
                }
                else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                {
                    foreach (FTComponent comp in GroupChildren)
                        if (!comp._f2a58_) return false;
                }
                return true;
            }
        }

        public bool _f2a59_
        {
            get
            {
                if (objectType != FTObject.ObjectType._e134_ && this._f2ad8_ > 0)
                {
                    foreach (FTConnector conn in this)
                        if (conn._f1d51_ == FTObject.MediumType.Digital) return true;
                }
                else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                {
                    foreach (FTComponent comp in GroupChildren)
                        if (comp._f2a59_) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same search as _f2a53_, for the Grafcet medium. Any exception during the search gives
        /// false.
        /// </summary>
        public bool _f2a5a_
        {
            get
            {
                try
                {
                    if (objectType != ObjectType._e134_ && this._f2ad8_ > 0)
                    {
                        foreach (FTConnector conn in this)
                            if (conn._f1d51_ == FTObject.MediumType.Grafcet) return true;
                    }
                    else if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                    {
                        foreach (FTComponent comp in GroupChildren)
                            if (comp._f2a5a_) return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// True when this component has an _f2ad8_ above zero, whatever its type, or when any
        /// nested group member has one. Exceptions give false.
        /// </summary>
        public bool _f2a5b_
        {
            get
            {
                try
                {
                    if (this._f2ad8_ > 0) return true;
                    if (objectType == FTObject.ObjectType._e134_ && GroupChildren != null)
                    {
                        foreach (FTComponent comp in GroupChildren)
                            if (comp._f2a5b_) return true;
                    }
                }
                catch
                {
                }
                return false;

            }
        }

        /// <summary>
        /// True as soon as any connector has a non-null connection; no connectors or an exception
        /// give false.
        /// </summary>
        public bool _f2a5c_
        {
            get
            {
                try
                {
                    foreach (FTConnector conn in this)
                    if (conn.connection != null)
                    {
                        return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the group's list of child graphics from scratch on each call, so it matches
        /// GroupChildren at the time of the call. Each child also gets back-links to the group's
        /// GraphProps and to the group itself. Non-group objects have their list cleared to null.
        /// </summary>
        public void _f2478_()
        {
            if (objectType == FTObject.ObjectType._e134_)
            {
                GraphProps._f2705_ = new ArrayList();
                if (GroupChildren != null)
                {
                    foreach (FTComponent comp in GroupChildren)
                    {
                        GraphProps._f2705_.Add(comp.GraphProps);
                        comp.GraphProps._f2706_ = GraphProps;
                        comp.GroupParent = this;
                    }
                }
            }
            else GraphProps._f2705_ = null;
        }
            #endregion

        /// <summary>
        /// Follows the chain of AutoDesignation._f801_ references one link at a time, carrying the
        /// circuit where the last link was found. It returns true when a link points at an ID
        /// already in the visited set. The chain ends with false at a component without a
        /// reference, at a reference that cannot be found, or on any exception.
        /// </summary>
        private bool _f2a6f_(Dictionary<long, bool> visited, FTCircuit ref_circ, FTProject prj)
        {
            try
            {
                if (AutoDesignation._f801_ > 0)
                {
                    if (visited.ContainsKey(AutoDesignation._f801_)) return true;
                    FTCircuit found_circ = ref_circ;
                    // The reference is looked up in the current circuit first; only on a miss, and
                    // only when a project is given, is the whole project searched, which also
                    // returns the circuit that holds it.
                    FTComponent ref_obj = ref_circ._f3e2_(AutoDesignation._f801_);
                    if (ref_obj == null && prj != null) ref_obj = prj._f3e2_(AutoDesignation._f801_, out found_circ);
                    if (ref_obj != null)
                    {
                        visited.Add(ref_obj.ID, true);
                        return ref_obj._f2a6f_(visited, found_circ, prj);
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true if the any designator reference component is give circular definitions.
        /// </summary>
        /// <returns>true on circular definition.</returns>
        public bool _f2a6f_(FTCircuit ref_circ, FTProject prj)
        {
            // The starting component is marked as visited first, so a reference that points
            // straight back at it counts as circular.
            Dictionary<long, bool> visited = new Dictionary<long, bool>();
            visited.Add(this.ID, true);
            return _f2a6f_(visited, ref_circ, prj);
        }

        /// <summary>
        /// Same chain walk as the private _f2a6f_, but over the _f2700_ reference.
        /// </summary>
        private bool _f2a70_(Dictionary<long, bool> visited, FTCircuit ref_circ, FTProject prj)
        {
            try
            {
                if (_f2700_ > 0)
                {
                    if (visited.ContainsKey(_f2700_)) return true;
                    FTCircuit found_circ = ref_circ;
                    FTComponent ref_obj = ref_circ._f3e2_(_f2700_);
                    if (ref_obj == null && prj != null) ref_obj = prj._f3e2_(_f2700_, out found_circ);
                    if (ref_obj != null)
                    {
                        visited.Add(ref_obj.ID, true);
                        return ref_obj._f2a70_(visited, found_circ, prj);
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true if the any reference component is give circular definitions.
        /// </summary>
        /// <returns>true on circular definition.</returns>
        public bool _f2a70_(FTCircuit ref_circ, FTProject prj)
        {
            // The starting component is marked as visited first, so a component referring to
            // itself through _f2700_ is reported as circular.
            Dictionary<long, bool> visited = new Dictionary<long, bool>();
            visited.Add(this.ID, true);
            return _f2a70_(visited, ref_circ, prj);
        }

        /// <summary>
        /// Both references are followed, the one in _f2700_ first. The visited set holds only the
        /// components on the current path, so only a chain that leads back onto itself counts as a cycle.
        /// </summary>
        private bool _f2a71_(Dictionary<long, bool> visited, FTCircuit ref_circ, FTProject prj)
        {
            try
            {
                if (_f2700_ > 0)
                {
                    if (visited.ContainsKey(_f2700_)) return true;
                    FTCircuit found_circ = ref_circ;
                    FTComponent ref_obj = ref_circ._f3e2_(_f2700_);
                    if (ref_obj == null && prj != null) ref_obj = prj._f3e2_(_f2700_, out found_circ);
                    if (ref_obj != null)
                    {
                        visited.Add(ref_obj.ID, true);
                        if (ref_obj._f2a71_(visited, found_circ, prj)) return true;
                        // The ID is removed again after a branch finds no cycle, so the _f801_
                        // branch at the same level starts from the same path. Two links that reach
                        // the same component by different routes are therefore not a cycle.
                        visited.Remove(ref_obj.ID);
                    }
                }

                if (AutoDesignation._f801_ > 0)
                {
                    if (visited.ContainsKey(AutoDesignation._f801_)) return true;
                    FTCircuit found_circ = ref_circ;
                    FTComponent ref_obj = ref_circ._f3e2_(AutoDesignation._f801_);
                    if (ref_obj == null && prj != null) ref_obj = prj._f3e2_(AutoDesignation._f801_, out found_circ);
                    if (ref_obj != null)
                    {
                        visited.Add(ref_obj.ID, true);
                        if (ref_obj._f2a71_(visited, found_circ, prj)) return true;
                        visited.Remove(ref_obj.ID);
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true if the any reference component is give circular definitions.
        /// </summary>
        /// <returns>true on circular definition.</returns>
        public bool _f2a71_(FTCircuit ref_circ, FTProject prj)
        {
            // Seeds the path with this component and runs the two-reference search of the private
            // overload.
            Dictionary<long, bool> visited = new Dictionary<long, bool>();
            visited.Add(this.ID, true);
            return _f2a71_(visited, ref_circ, prj);
        }

        /// <summary>
        /// Resolves the plant part. A circular chain falls back at once to the component's own
        /// AutoDesignation._f667_. When _f2a67_ is set and _f2a64_ is cleared, the own value is
        /// used. Otherwise the reference, with _f2700_ taking priority over _f801_, is followed if
        /// that component also has _f2a67_ set. Example: A refers to B, B has _f2a67_ and _f2a64_
        /// set but no reference, so A gets B's circuit's _f212c_.
        /// </summary>
        public string _f2a72_(FTCircuit ref_circ, FTProject prj)
        {
            // The cycle test runs again at every level of the recursion below. Because it succeeds
            // on any loop, it also guarantees the recursion ends.
            if (_f2a71_(ref_circ, prj)) return AutoDesignation._f667_;
            try
            {
                if (AutoDesignation._f2a67_)
                {
                    if (!this.AutoDesignation._f2a64_) return AutoDesignation._f667_;
                    long ref_comp_id = _f2700_ > 0 ? _f2700_ : AutoDesignation._f801_;
                    // A reference to the component's own ID is not followed, and the circuit value
                    // is used instead.
                    if (ref_comp_id > 0 && ref_comp_id != this.ID)
                    {

                        FTCircuit found_circ = ref_circ;
                        FTComponent ref_comp = ref_circ._f3e2_(ref_comp_id);
                        if (ref_comp == null && prj != null) ref_comp = prj._f3e2_(ref_comp_id, out found_circ);
                        if (ref_comp != null)
                            if (ref_comp.AutoDesignation._f2a67_)
                                return ref_comp._f2a72_(found_circ, prj);
                    }
                }
            }
            catch
            {
            }
            // Reached when inheritance is off, no usable reference exists, the referenced
            // component does not inherit, or an exception occurred. The part then comes from the
            // circuit in which the chain currently stands.
            return ref_circ._f212c_(prj);
        }
        /// <summary>
        /// Same resolution as _f2a72_ for the circuit part, using _f2a66_, _f669_ and the circuit's
        /// _f212d_.
        /// </summary>
        public string _f2a73_(FTCircuit ref_circ, FTProject prj)
        {
            if (_f2a71_(ref_circ, prj)) return AutoDesignation._f669_;
            try
            {
                if (AutoDesignation._f2a67_)
                {
                    if (!this.AutoDesignation._f2a66_) return AutoDesignation._f669_;
                    long ref_comp_id = _f2700_ > 0 ? _f2700_ : AutoDesignation._f801_;
                    if (ref_comp_id > 0 && ref_comp_id != this.ID)
                    {

                        FTCircuit found_circ = ref_circ;
                        FTComponent ref_comp = ref_circ._f3e2_(ref_comp_id);
                        if (ref_comp == null && prj != null) ref_comp = prj._f3e2_(ref_comp_id, out found_circ);
                        if (ref_comp != null)
                            if (ref_comp.AutoDesignation._f2a67_)
                                return ref_comp._f2a73_(found_circ, prj);
                    }
                }
            }
            catch
            {
            }
            return ref_circ._f212d_(prj);
        }
        /// <summary>
        /// Same resolution as _f2a72_ for the location part, using _f2a65_, _f668_ and the
        /// circuit's _f212e_.
        /// </summary>
        public string _f2a74_(FTCircuit ref_circ, FTProject prj)
        {
            if (_f2a71_(ref_circ, prj)) return AutoDesignation._f668_;
            try
            {
                if (AutoDesignation._f2a67_)
                {
                    if (!this.AutoDesignation._f2a65_) return AutoDesignation._f668_;
                    long ref_comp_id = _f2700_ > 0 ? _f2700_ : AutoDesignation._f801_;
                    if (ref_comp_id > 0 && ref_comp_id != this.ID)
                    {

                        FTCircuit found_circ = ref_circ;
                        FTComponent ref_comp = ref_circ._f3e2_(ref_comp_id);
                        if (ref_comp == null && prj != null) ref_comp = prj._f3e2_(ref_comp_id, out found_circ);
                        if (ref_comp != null)
                        {
                            if (ref_comp.AutoDesignation._f2a67_)
                                return ref_comp._f2a74_(found_circ, prj);
                        }

                    }
                }
            }
            catch
            {
            }
            return ref_circ._f212e_(prj);
        }
        /// <summary>
        /// Builds the designation string from the three inherited parts and the explicit ID in
        /// _f2a60_. A part whose flag is cleared is replaced by the component's own value, and a
        /// non-empty explicit ID clears all three parts. The format is picked by
        /// designating_system: electric, then _e16b_ with the fluidic format, and _f2616_ for any
        /// other system.
        /// </summary>
        public string _f2a75_(DesignationFormat format, bool abbreviate, string src_inherited_plant_id, 
            string src_inherited_circ_id, string src_inherited_loc_id, string disp_inherited_plant_id,
            string disp_inherited_circ_id, string disp_inherited_loc_id)
        {
            string explicit_id = this.AutoDesignation._f2a60_;

            if (!this.AutoDesignation._f2a64_) src_inherited_plant_id = AutoDesignation._f667_;
            if (!this.AutoDesignation._f2a66_) src_inherited_circ_id = AutoDesignation._f669_;
            if (!this.AutoDesignation._f2a65_) src_inherited_loc_id = AutoDesignation._f668_;

            if (!string.IsNullOrEmpty(explicit_id))
            {
                src_inherited_loc_id = null;
                src_inherited_circ_id = null;
                src_inherited_plant_id = null;
            }

                // In abbreviated form, each part equal to the part of the circuit where it is
                // displayed is dropped. Example: source plant "P1" shown in a circuit with plant
                // "P1" becomes null, while source circuit "C2" shown where the circuit is "C3" is
                // kept. The explicit ID is always dropped here, after it has already cleared the
                // inherited parts.
                if (abbreviate)
            {
                if (src_inherited_plant_id == disp_inherited_plant_id) src_inherited_plant_id = null;
                if (src_inherited_circ_id == disp_inherited_circ_id) src_inherited_circ_id = null;
                if (src_inherited_loc_id == disp_inherited_loc_id) src_inherited_loc_id = null;
                explicit_id = null;
            }

            if (AutoDesignation.designating_system == DesignatingSystem.Electric)
                return _c137_._f2a68_(format.electric, src_inherited_plant_id, 
                    src_inherited_circ_id, explicit_id, AutoDesignation._f2a61_, AutoDesignation._f2a62_, AutoDesignation._f2a63_, 
                    src_inherited_loc_id, 
                    null);
            else if (AutoDesignation.designating_system == DesignatingSystem._e16b_)
                return _c137_._f2a68_(format.fluidic, src_inherited_plant_id, 
                    src_inherited_circ_id, explicit_id, AutoDesignation._f2a61_, AutoDesignation._f2a62_, AutoDesignation._f2a63_, 
                    src_inherited_loc_id, 
                    null);
            else
                return _c137_._f2a68_(format._f2616_, src_inherited_plant_id, 
                    src_inherited_circ_id, explicit_id, AutoDesignation._f2a61_, AutoDesignation._f2a62_, AutoDesignation._f2a63_, 
                    src_inherited_loc_id, 
                    null);
        }
        /// <summary>
        /// Uses the same IDs as both source and display values, so when AutoDesignation._f2419_
        /// asks for abbreviation every inherited part matches itself and is left out.
        /// </summary>
        public string _f2a75_(DesignationFormat format, string plant_id, string circ_id, string loc_id)
        {
            return _f2a75_(format, AutoDesignation._f2419_, plant_id,
                circ_id, loc_id, plant_id, circ_id, loc_id);
        }

        /// <summary>
        /// Resolves the three parts from the source circuit, reports through format_result what
        /// _f29c3_ returns for the format, and compares the parts with the display circuit's own
        /// values for abbreviation.
        /// </summary>
        public string _f2a75_(bool abbreviate, FTCircuit src_circ, FTCircuit display_circ, FTProject prj, out bool format_result)
        {
            DesignationFormat format = src_circ.GetDesignationFormat(prj);
            string plant_id = _f2a72_(src_circ, prj);
            string circ_id = _f2a73_(src_circ, prj);
            string loc_id = _f2a74_(src_circ, prj);

            format_result = _f29c3_(format);

            string disp_inherited_plant_id = display_circ._f212c_(prj);
            string disp_inherited_circ_id = display_circ._f212d_(prj);
            string disp_inherited_loc_id = display_circ._f212e_(prj);
            return _f2a75_(format, abbreviate, plant_id, circ_id, loc_id, disp_inherited_plant_id, disp_inherited_circ_id, disp_inherited_loc_id);
        }

        public string designation
        {
            get
            {
                return _f2619_;
            }

            set
            {
                _f2619_ = value;
            }
        }

        
        /// <summary>
        /// Lists all group descendants depth first: each child comes right before its own
        /// descendants. A non-group gives an empty list, and an exception returns what was gathered
        /// up to that point.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> _f2a9e_()
        {
            FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
            try
            {
                if (this.GroupChildren != null)
                    foreach (FTComponent comp in this.GroupChildren)
                    {
                        FTComponent subcircuit_comp = comp;
                        comps.Add(subcircuit_comp);
                        comps.AddRange(comp._f2a9e_());
                    }
            }
            catch
            {
            }
            return comps;
        }

        /// <summary>
        /// Provides a bitmap of the current component at the given zoom.
        /// </summary>
        /// <returns>A bitmap of the component, or null on failure.</returns>
        public Bitmap GetBitmap(Graphics g, int width, int height, double zoom)
        {
            try
            {
                System.Drawing.Bitmap _t_bmp_ = null;

                // The image comes from a throwaway circuit with no library, holding a deep clone
                // of this component and its descendants, so the real drawing and its components
                // are left untouched.
                FTCircuit _t_drawing_ = new FTCircuit((ComponentLibrary)null);
                _t_drawing_._f200d_ = false;
                _t_drawing_.Components = new FTCircuit.ComponentList<FTComponent>();
                FTComponent _t_component_ = this.Clone(true, true, true);
                _t_drawing_.Components.Add(_t_component_);
                if (this.GroupChildren != null) _t_drawing_.Components.AddRange(_t_component_._f2a9e_());
                // The whole list is cloned a second time through the circuit, and every copy is
                // marked Selected before _f21c2_ rebuilds the list.
                _t_drawing_.Components = _t_drawing_.Clone(true, true, true);
                foreach (FTComponent _t_comps_ in _t_drawing_.Components)
                    _t_comps_.GraphProps.state = ComponentGraphics.State.Selected;
                _t_drawing_.Components = _t_drawing_._f21c2_(false, false);

                ComponentGraphics.GraphicsLayer._c12f_ _t_obj_regions_
                    = new ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);

                // The real extent is computed before rendering so the circuit's bitmap can be
                // sized from it. Any exception gives null instead of a bitmap.
                _t_obj_regions_._f2879_ = true;
                _t_drawing_.GetRealExtent(_t_obj_regions_);

                _t_bmp_ = _t_drawing_.GetBitmap(g, width, height, zoom, false, 0, (BackgroundWorker)null);

                return _t_bmp_;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the diameter/width of the valve in mm if it is specified, otherwise the pixel size.
        /// </summary>
        /// <returns>value in mm.</returns>
        public double _f2a9f_(bool real_extent, FTUnitLength unit)
        {
            double _t_dim_ = 0.0;

            try
            {
                GetAttributeValue("~DimensionUnit");
                string _t_dim_str_ = real_extent ? null : GetAttributeValue("~DimensionValue");

                if (_t_dim_str_ == null)
                {
                    double _t_px_ = GraphProps.extent.Width * Math.Abs(GraphProps._f0_);

                    if (GraphProps.Layers != null && GraphProps.Layers.Length > 0 && GraphProps.Layers[0].get_prim_count > 2)
                    {
                        ComponentGraphics.GraphicsLayer.Primitive _t_graph_obj_ = GraphProps.Layers[0].Primitives[2];
                        if (_t_graph_obj_.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle)
                        {
                            double _t_sc_x_ = Math.Abs(GraphProps._f0_);
                            double _t_sc_y_ = Math.Abs(GraphProps._f1_);
                            ComponentGraphics.GraphicsLayer.Primitive _t_graph_obj1_ = GraphProps.Layers[0].Primitives[0];
                            _t_px_ = FTCompare.Distance(new PointD(_t_graph_obj1_.x1 * _t_sc_x_, _t_graph_obj1_.y1 * _t_sc_y_),
                                        new PointD(_t_graph_obj1_.x2 * _t_sc_x_, _t_graph_obj1_.y2 * _t_sc_y_));
                        }
                    }

                    // The measured value is converted by unit: divided by 101.6 for inches, times
                    // 0.025 for centimetres, times 0.25 for the enum's zero value, and left as is
                    // for any other unit. Example: width 200 at scale -1.5 gives 300, which is 7.5
                    // in centimetres.
                    if (unit == FTUnitLength.Unit_in)
                        _t_px_ /= 101.6;
                    else if (unit == FTUnitLength.Unit_cm)
                        _t_px_ *= 0.025;
                    else if ((int) unit == 0)
                        _t_px_ *= 0.25;

                    // The number is turned into text and parsed back. Replacing commas with dots
                    // lets text written with a comma decimal separator, whether from the attribute
                    // or from ToString, parse under the fixed format provider. Empty or unparsable
                    // text gives 0.
                    _t_dim_str_ = _t_px_.ToString();
                }
                try
                {
                    if (_t_dim_str_.Length > 0)
                        _t_dim_ = Double.Parse(_t_dim_str_.Replace(',', '.'), SharedResources._f3a_);
                }
                catch
                {

                }

            }
            catch
            {
            }

            return _t_dim_;
        }

        /// <summary>
        /// Returns the angle span of the valve in deg if it is specified, otherwise the pixel size.
        /// </summary>
        /// <returns>value in deg.</returns>
        public double _f2a9f_(bool real_extent, FTUnitAngle unit)
        {
            double _t_dim_ = 0.0;

            try
            {
                GetAttributeValue("~DimensionUnit");
                string _t_dim_str_ = real_extent ? null : GetAttributeValue("~DimensionValue");

                if (_t_dim_str_ == null)
                {
                    if (GraphProps.Layers != null && GraphProps.Layers.Length > 0 && GraphProps.Layers[0].get_prim_count > 0)
                    {
                        ComponentGraphics.GraphicsLayer.Primitive _t_graph_obj_ = GraphProps.Layers[0].Primitives[GraphProps.Layers[0].get_prim_count - 1];
                        if (_t_graph_obj_.ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc)
                        {
                            double _t_sc_x_ = Math.Abs(GraphProps._f0_);
                            double _t_sc_y_ = Math.Abs(GraphProps._f1_);
                            double _t_start_ = _c1b1_._f30f3_(_t_graph_obj_.StartAngle, _t_sc_x_ * 1.0, _t_sc_y_ * 1.0);
                            double _t_end_ = _c1b1_._f30f3_(_t_graph_obj_.end, _t_sc_x_ * 1.0, _t_sc_y_ * 1.0);
                            double _t_span_ = _t_end_ - _t_start_;
                            // A negative span wraps around. Example: start 300 and end 30 give
                            // -270, and 360 - 270 = 90 degrees.
                            if (_t_span_ < 0.0) _t_span_ = 360.0 + _t_span_;

                            // Only radians are converted; 90 degrees becomes about 1.5708.
                            if ((int) unit != 0 && unit == FTUnitAngle.Unit_rad)
                                _t_span_ *= Math.PI / 180.0;

                            _t_dim_str_ = _t_span_.ToString();
                        }
                    }
                }
                try
                {
                    if (!string.IsNullOrEmpty(_t_dim_str_))
                        _t_dim_ = Double.Parse(_t_dim_str_.Replace(',', '.'), SharedResources._f3a_);
                }
                catch
                {

                }

            }
            catch
            {
            }

            return _t_dim_;
        }

        /// <summary>
        /// Returns the diameter/width of the valve if it is specified, otherwise the pixel size.
        /// </summary>
        /// <returns>value in mm.</returns>
        public double _f2a9f_(bool real_extent, string unit_str)
        {
            try
            {
                if (FTConvert._f2fe6_(unit_str))
                    return _f2a9f_(real_extent, FTConvert.GetFTUnitLength(unit_str));
                else if (FTConvert._f2ffe_(unit_str))
                    return _f2a9f_(real_extent, FTConvert._f2fff_(unit_str));
            }
            catch
            {
            }
            return 0.0;
        }

        /// <summary>
        /// Writes the formatted dimension into ~DimensionValueString, and only when ~DimensionScale
        /// exists. The measured value is multiplied by that scale and printed with
        /// ~DimensionDecimals fraction digits. The unit is appended when ~ShowUnit is present.
        /// Example: 7.5 cm at scale 2 with decimals "1" gives "15.0 cm", with the current culture's
        /// decimal separator.
        /// </summary>
        public void _f2aa4_(bool update_dim_text)
        {
            string _t_dim_str_ = "?";
            try
            {
                string _t_s_ = GetAttributeValue("~DimensionScale");
                if (_t_s_ != null)
                {
                    double _t_scale_ = Double.Parse(GetAttributeValue("~DimensionScale").Replace(',', '.'), SharedResources._f3a_);
                    string _t_str_decimals_ = GetAttributeValue("~DimensionDecimals");
                    string _t_unit_ = GetAttributeValue("~DimensionUnit");
                    // A unit that is neither a length nor an angle leaves the text at "?", which
                    // is still written to the attribute.
                    if (FTConvert._f2fe6_(_t_unit_))
                         _t_dim_str_ = string.Format("{0:F" + _t_str_decimals_ + "}", _f2a9f_(false, FTConvert.GetFTUnitLength(_t_unit_)) * _t_scale_, 0);
                    else if (FTConvert._f2ffe_(_t_unit_))
                        _t_dim_str_ = string.Format("{0:F" + _t_str_decimals_ + "}", _f2a9f_(false, FTConvert._f2fff_(_t_unit_)) * _t_scale_, 0);
                    if (GetAttributeValue("~ShowUnit") != null)
                        _t_dim_str_ = _t_dim_str_ + " " + _t_unit_;

                    SetAttribute("~DimensionValueString", _t_dim_str_, "");
                }
            }
            catch
            {
                // Any failure, such as an unparsable scale, stores "?" so the attribute never
                // keeps a stale value from an earlier run.
                SetAttribute("~DimensionValueString", _t_dim_str_ = "?", "");
            }
            // Runs even when ~DimensionScale is missing, in which case the linked text box gets
            // "?" while the attribute is not written.
            if (update_dim_text)
            {
                FTComponent _t_ref_ = _f2651_("~DimensionValueString");
                if (_t_ref_ != null && _t_ref_.GraphProps.text_box != null)
                    _t_ref_.GraphProps.text_box.Lines = new string[] { _t_dim_str_ };
            }
        }


    }
}
