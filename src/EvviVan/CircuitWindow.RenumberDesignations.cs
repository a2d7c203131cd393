/*
 * Moves the selection by keyboard with snapping, and renumbers component designations page by page
 * through a step-by-step dialog. Each arrow key press in _f5cf_ calls _f5a3_, which takes one undo
 * snapshot per burst of presses, guarded by _f2ee_; _f5d3_ later turns that burst into a single
 * undo step and unlocks the circuit. _f5b7_ classifies components with _f5cd_, collects the
 * numbers already taken per context key built by _f5ac_ and _f5ae_, then walks the sorted
 * components and offers each new designation in RenumberStepDialog. The remaining methods refresh
 * rulers, splitters and the page list.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TelriBex;
using GalriVia;
using BririLio;

#endregion

namespace EvviVan
{
    public partial class CircuitWindow : Form
    {
        /// <summary>
        /// Moves the selected components, and the selected segment of the first selected line, by
        /// (delta_x, delta_y), pulling each delta toward a snap target first. Snapping is tried
        /// without grid points first. Only if that finds nothing and grid snapping is enabled is it
        /// retried with grid points alone, starting again from the unmodified deltas. Guide
        /// segments of accepted snaps are collected in _f294_ (y) and _f295_ (x).
        /// </summary>
        void _f5a3_(double delta_x, double delta_y)
        {
            if (_f288_ != null)
            {
                _f288_._f24b9_();
                FTCircuit.ComponentList<FTComponent> components = _f288_._f24b8_();
                List<FTLine> lines = _f288_._f24af_(-1);
                // With nothing to move, the method does nothing at all, not even take an undo
                // snapshot.
                if (components.Count > 0 || lines.Count > 0)
                {
                    FTComponent.ComponentGraphics.GraphicsLayer._c12f_ drw_props = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true,
                        true, true, true, true, true, true);

                    // Only the first move of a key burst takes an undo snapshot. _f5d3_ records
                    // the step and clears _f2ee_, so repeated presses undo together.
                    if (!_f2ee_) { _f288_.TakeUndoSnapshot(); _f2ee_ = true; }

                    _f288_._f21c0_();
                    FTCircuit.ComponentList<FTComponent> movable_objects = _f288_.SelectedCircuitComponents();
                    FTCircuit.ComponentList<FTComponent> snap_objects = _f288_._f24bc_(-1);
                    if (movable_objects.Count > 0)
                    {
                        double sx = delta_x;
                        double sy = delta_y;
                        _f358_(false);
                        Segment[] guides_y, guides_x;
                        // sx and sy go in as the requested deltas and come back as the snapped
                        // ones.
                        bool snapped = _f288_._f21a9_(snap_objects,
                            ref sx, ref sy, out guides_y, out guides_x, ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_),
                            ParentWnd.SharedSettings._f112a_(), out _f2db_, ParentWnd.SharedSettings._f112b_ & ~FTCircuit.SnapPointType.Grid, ViewId);
                        if (!snapped && (ParentWnd.SharedSettings._f112b_ & FTCircuit.SnapPointType.Grid) == FTCircuit.SnapPointType.Grid)
                        {
                            sx = delta_x;
                            sy = delta_y;
                            snapped = _f288_._f21a9_(snap_objects, ref sx, ref sy,
                                out guides_y, out guides_x, ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_),
                                ParentWnd.SharedSettings._f112a_(), out _f2db_, FTCircuit.SnapPointType.Grid, ViewId);
                        }
                        if (snapped)
                        {
                            // Near-zero snapped offsets are forced to exactly 0, which then fails
                            // the same-sign tests below, so that axis keeps the requested delta.
                            if (FTCompare.IsZero(sx))
                            {
                                sx = 0;
                            }
                            if (FTCompare.IsZero(sy))
                            {
                                sy = 0;
                            }
                            // A snapped offset is accepted per axis only when it has the same sign
                            // as the request and is less than twice its size. Example: delta_x = 6
                            // with sx = 10 moves by 10, while sx = 13 or sx = -2 leaves the move
                            // at 6.
                            if (delta_x > 0 && sx > 0 && sx < 2 * delta_x)
                            {
                                delta_x = sx;
                            }
                            else if (delta_x < 0 && sx < 0 && sx > 2 * delta_x)
                            {
                                delta_x = sx;
                            }
                            if (delta_y > 0 && sy > 0 && sy < 2 * delta_y)
                            {
                                delta_y = sy;
                            }
                            else if (delta_y < 0 && sy < 0 && sy > 2 * delta_y)
                            {
                                delta_y = sy;
                            }
                            // Guides are kept only for an axis whose snap was taken, that is,
                            // where the final delta equals the snapped value.
                            if (guides_y != null && FTCompare.AlmostEqual(delta_y, sy))
                            {
                                foreach (Segment cenl in guides_y)
                                {
                                    RectangleD cr = new RectangleD(cenl.p1, cenl.p2);
                                    cr.Inflate(1, 1);
                                    _f294_.Add(new Segment(cenl.p1, cenl.p2));
                                }
                            }
                            if (guides_x != null && FTCompare.AlmostEqual(delta_x, sx))
                            {
                                foreach (Segment cenl in guides_x)
                                {
                                    RectangleD cr = new RectangleD(cenl.p1, cenl.p2);
                                    cr.Inflate(1, 1);
                                    _f295_.Add(new Segment(cenl.p1, cenl.p2));
                                }
                            }
                        }
                    }
                    // Only the first selected line takes part in snapping, and only through its
                    // selected segment.
                    if (lines.Count > 0)
                    {
                        double dx = delta_x;
                        double dy = delta_y;
                        FTLine line = lines[0];
                        int lpoint = line.GraphProps._f1046_;
                        // _f1046_ names the segment ending at that point index, so it must be at
                        // least 1 and below the point count. An out-of-range value is written back
                        // as -1, which disables the segment move for this line.
                        if (lpoint <= 0 || lpoint >= line.GraphProps.point.Count)
                        {
                            lpoint = line.GraphProps._f1046_ = -1;
                        }
                        if (lpoint > 0)
                        {
                            PointD sp = line._f267a_(lpoint - 1);
                            PointD ep = line._f267a_(lpoint);
                            _f358_(false);
                            Segment[] guides_y, guides_x;
                            // The segment from point lpoint - 1 to lpoint is snapped as one
                            // object, using the deltas already adjusted by the component snap.
                            bool snapped = _f288_._f21a9_(new Segment(sp, ep), ref dx, ref dy,
                                out guides_y, out guides_x, ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_),
                                ParentWnd.SharedSettings._f112a_(), out _f2db_, ParentWnd.SharedSettings._f112b_ & ~FTCircuit.SnapPointType.Grid);
                            if (!snapped && (ParentWnd.SharedSettings._f112b_ & FTCircuit.SnapPointType.Grid) == FTCircuit.SnapPointType.Grid)
                            {
                                dx = delta_x;
                                dy = delta_y;
                                snapped = _f288_._f21a9_(new Segment(sp, ep), ref dx, ref dy,
                                    out guides_y, out guides_x, ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_),
                                    ParentWnd.SharedSettings._f112a_(), out _f2db_, FTCircuit.SnapPointType.Grid);
                            }
                            if (snapped)
                            {
                                if (FTCompare.IsZero(dx))
                                {
                                    dx = 0;
                                }
                                if (FTCompare.IsZero(dy))
                                {
                                    dy = 0;
                                }
                                // Same acceptance rule as for components. Because delta_x and
                                // delta_y were already updated, a successful line snap overrides
                                // the component result.
                                if (delta_x > 0 && dx > 0 && dx < 2 * delta_x)
                                {
                                    delta_x = dx;
                                }
                                else if (delta_x < 0 && dx < 0 && dx > 2 * delta_x)
                                {
                                    delta_x = dx;
                                }
                                if (delta_y > 0 && dy > 0 && dy < 2 * delta_y)
                                {
                                    delta_y = dy;
                                }
                                else if (delta_y < 0 && dy < 0 && dy > 2 * delta_y)
                                {
                                    delta_y = dy;
                                }
                                if (guides_y != null && FTCompare.AlmostEqual(delta_y, dy))
                                {
                                    foreach (Segment cenl in guides_y)
                                    {
                                        RectangleD cr = new RectangleD(cenl.p1, cenl.p2);
                                        cr.Inflate(1, 1);
                                        _f294_.Add(new Segment(cenl.p1, cenl.p2));
                                    }
                                }
                                if (guides_x != null && FTCompare.AlmostEqual(delta_x, dx))
                                {
                                    foreach (Segment cenl in guides_x)
                                    {
                                        RectangleD cr = new RectangleD(cenl.p1, cenl.p2);
                                        cr.Inflate(1, 1);
                                        _f295_.Add(new Segment(cenl.p1, cenl.p2));
                                    }
                                }
                            }

                        }
                    }
                    _f454_(components);

                    foreach (FTComponent comp in components)
                    {
                        // Every component moves by the same final delta.
                        comp.GraphProps._f2749_(delta_x, delta_y);
                    }

                    foreach (FTLine line in lines)
                    {
                        // A line is skipped here when its connector links two components that are
                        // both selected. Every other line with a valid selected segment has that
                        // segment shifted.
                        if (!(line.connector != null && line.connector.connection != null && line.connector.component != null &&
                            line.connector.connection.component != null &&
                            line.connector.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected &&
                            line.connector.connection.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected))
                        {
                            int lpoint = line.GraphProps._f1046_;
                            if (lpoint <= 0 || lpoint >= line.GraphProps.point.Count)
                            {
                                lpoint = line.GraphProps._f1046_ = -1;
                            }
                            if (lpoint > 0)
                            {
                                PointD pp = line.GraphProps.point[lpoint - 1];
                                PointD cp = line.GraphProps.point[lpoint];
                                // A segment moves only across its own direction: a horizontal one
                                // (equal Y) gets dx = 0, and a vertical one (equal X) gets dy = 0.
                                // Example: (0,5)-(10,5) moved by (6,6) ends at (0,11)-(10,11). A
                                // zero-length segment counts as aligned both ways and does not
                                // move.
                                bool xaligned = FTCompare.AlmostEqual(pp.Y, cp.Y);
                                bool yaligned = FTCompare.AlmostEqual(pp.X, cp.X);

                                double dx = !xaligned ? delta_x : 0;
                                double dy = !yaligned ? delta_y : 0;

                                line.GraphProps.point[lpoint - 1] = new PointD(pp.X + dx, pp.Y + dy);
                                line.GraphProps.point[lpoint] = new PointD(cp.X + dx, cp.Y + dy);

                                // If the moved segment was the last one, the last element of
                                // _f265b_ is appended as a new end point, so the moved segment is
                                // no longer last.
                                if (lpoint == line.GraphProps.point.Count - 1)
                                {
                                    line.GraphProps.point.Add(line.GraphProps._f265b_[line.GraphProps._f265b_.Length - 1]);
                                }
                                // Likewise at the start, _f265b_[0] is inserted at index 0.
                                // _f1046_ is incremented first so it still points at the same
                                // segment. With exactly two points, both branches run.
                                if (lpoint == 1)
                                {
                                    line.GraphProps._f1046_++;
                                    line.GraphProps.point.Insert(0, line.GraphProps._f265b_[0]);
                                }
                            }
                        }
                    }
                    // The selection is read again after the move, and each selected component is
                    // passed to _f211d_ with the parent's _f134c_.
                    movable_objects = _f288_.SelectedCircuitComponents();

                    foreach (FTComponent comp in movable_objects)
                    {
                        _f288_._f211d_(null, ParentWnd._f134c_, comp);
                    }

                    InvalidateAllViews(false);
                }
            }
        }

        /// <summary>
        /// Splits a designation into a prefix and trailing digits. It uses the structured part
        /// _f2a62_ when _f2a67_ is set, otherwise the plain text. Matching right to left, the digit
        /// group takes every trailing digit, and leading '?' are trimmed from the prefix. Example:
        /// "?K12" gives key _f5ae_(..., "K") and num 12. No digits ("K"), an empty prefix ("12" or
        /// "??12"), a number too large for Int32, or any exception returns null with num 0.
        /// </summary>
        private string _f5ac_(string loc, string fun, string fic, FTComponent comp, out int num)
        {
            try
            {
                string def = (comp.AutoDesignation._f2a67_ ? comp.AutoDesignation._f2a62_ : comp.designation);
                Match match = Regex.Match(def, @"^(?<pre>.*?)(?<num>[\d]*)$", RegexOptions.RightToLeft);
                if (match != null && match.Groups.Count == 3)
                {
                    string s2 = match.Groups["pre"].ToString();
                    if (!String.IsNullOrEmpty(s2))
                    {
                        s2 = s2.TrimStart('?');
                        if (s2.Length > 0)
                        {
                            string s1 = match.Groups["num"].ToString();
                            if (!String.IsNullOrEmpty(s1) && Int32.TryParse(s1, out num))
                            {
                                return _f5ae_(loc, fun, fic, comp, s2);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            num = 0;
            return null;
        }
        /// <summary>
        /// Builds the counter key as loc, fun, fic and prefix joined by tabs, so equal prefixes in
        /// different contexts count separately. The three context fields are filled only for
        /// structured designations. Each takes the passed page value when the component's matching
        /// flag (_f2a64_, _f2a66_, _f2a65_) is set, otherwise the component's own value. When
        /// _f801_ &gt; 0 and _f2a60_ is not empty, _f2a60_ is put in front. Plain designations, and
        /// any exception, give three tabs followed by the prefix.
        /// </summary>
        private string _f5ae_(string loc, string fun, string fic, FTComponent comp, string prefix)
        {
            try
            {
                string cl = "";
                string cf = "";
                string ci = "";
                if (comp.AutoDesignation._f2a67_)
                {
                    cl = comp.AutoDesignation._f2a64_ ? loc : comp.AutoDesignation._f667_;
                    cf = comp.AutoDesignation._f2a66_ ? fun : comp.AutoDesignation._f669_;
                    ci = comp.AutoDesignation._f2a65_ ? fic : comp.AutoDesignation._f668_;
                }
                string pp = cl + "\t" + cf + "\t" + ci + "\t" + prefix;
                if (comp.AutoDesignation._f2a67_ && comp.AutoDesignation._f801_ > 0 && !String.IsNullOrEmpty(comp.AutoDesignation._f2a60_))
                {
                    pp = comp.AutoDesignation._f2a60_ + pp;
                }
                return pp;
            }
            catch
            {
            }
            return "\t\t\t" + prefix;
        }

        /// <summary>
        /// Renumbers the designations on the current page. Returns true only when every listed
        /// component was stepped through without cancelling. PDlg and next_counter are passed by
        /// ref, so one dialog's settings and the per-key counters can carry over to another call. A
        /// null PDlg is created and shown here, and cancelling it returns false.
        /// </summary>
        public bool _f5b7_(ref RenumberDesignationsDialog PDlg, ref Dictionary<string, int> next_counter, FTProject prj,
            bool renumber_single_page)
        {
            // Gap filling is on here: the counter skips numbers already taken, so free numbers
            // below the highest one are reused. Example: with {1, 2, 4} taken and the counter at
            // 1, the result is 3.
            bool fill_gaps = true;
            try
            {
                if (_f288_ != null && _f288_.Components.Count > 0)
                {
                    if (PDlg == null)
                    {
                        PDlg = new RenumberDesignationsDialog(false, true, true, true, true, true, RenumberDesignationsDialog.Direction.LeftRightTopBottom);
                        if (PDlg.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    // These loc, fun and fic values of the current page feed the counter keys for
                    // its components.
                    string cur_loc = _f288_._f212c_(prj);
                    string cur_fun = _f288_._f212d_(prj);
                    string cur_fic = _f288_._f212e_(prj);

                    PDlg.StartPosition = FormStartPosition.Manual;
                    // Lock and snapshot happen before the loop. A restart after stepping back
                    // therefore keeps both, along with any designations already changed.
                    _f288_.Lock();
                    _f288_.TakeUndoSnapshot(false);
                    // Each pass reads the dialog options again. A pass ends by returning, by an
                    // exception after the snapshot is restored, or by a restart when the user
                    // steps back past the first component and confirms the options dialog.
                    while (true)
                    {
                        bool sys_none = PDlg._f5bc_;
                        bool sys_other = PDlg._f5bd_;
                        bool sys_electric = PDlg._f5be_;
                        bool sys_user = PDlg._f5bf_;
                        bool renumber_empty_only = PDlg._f5c1_;
                        bool renumber_no_pre_only = PDlg._f5c0_;
                        // Components that end up in done_comps keep their designation, and their
                        // numbers are treated as taken.
                        FTCircuit.ComponentList<FTComponent> done_comps = new FTCircuit.ComponentList<FTComponent>(_f288_.Components.Count, _f288_._f1dc5_);
                        //comps to sort
                        List<TelriBex.LayoutObject> components = new List<TelriBex.LayoutObject>();
                        Dictionary<long, FTComponent> comps_list = new Dictionary<long, FTComponent>(_f288_.Components.Count);
                        this._f5cd_(sys_none, sys_other, sys_electric, sys_user,
                            renumber_no_pre_only, done_comps, components, comps_list, _f288_);

                        try
                        {
                            FTComponent last_comp = null;
                            RenumberStepDialog cba = new RenumberStepDialog(Text);
                            bool changed = true;
                            bool restart = false;
                            cba.StartPosition = FormStartPosition.Manual;
                            cba.Location = PDlg.Location;
                            // comps receives the candidates in layout order; it is filled only
                            // when the sort returns as many objects as were listed.
                            FTComponent[] comps = new FTComponent[components.Count];
                            FTCircuit.ComponentList<FTComponent> fixed_comps;
                            try
                            {
                                // Each dialog direction maps one-to-one onto a LayoutObject sort
                                // direction. A value matching no case leaves the listing order
                                // unchanged.
                                switch (PDlg._f5a7_)
                                {
                                    case RenumberDesignationsDialog.Direction.BottomTopLeftRight: //leftToRight
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.BottomTopLeftRight));
                                        break;
                                    case RenumberDesignationsDialog.Direction.BottomTopRightLeft: //rightToLeft
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.BottomTopRightLeft));
                                        break;
                                    case RenumberDesignationsDialog.Direction.LeftRightBottomTop: //bottomToTop
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.LeftRightBottomTop));
                                        break;
                                    case RenumberDesignationsDialog.Direction.LeftRightTopBottom: //topToBottom
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.LeftRightTopBottom));
                                        break;
                                    case RenumberDesignationsDialog.Direction.RightLeftBottomTop: //leftBottomToRightTop
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.RightLeftBottomTop));
                                        break;
                                    case RenumberDesignationsDialog.Direction.RightLeftTopBottom: //leftTopToRightBottom
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.RightLeftTopBottom));
                                        break;
                                    case RenumberDesignationsDialog.Direction.TopBottomLeftRight: //rightBottomToLeftTop
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.TopBottomLeftRight));
                                        break;
                                    case RenumberDesignationsDialog.Direction.TopBottomRightLeft: //rightTopToLeftBottom
                                        components = new List<TelriBex.LayoutObject>(TelriBex.LayoutObject.Sort(components.ToArray(),
                                            TelriBex.LayoutObject.Direction.TopBottomRightLeft));
                                        break;
                                }
                                if (components.Count == comps.Length)
                                {
                                    // When primaries go first (renumber_empty_only), components that are
                                    // locked or already hold a counted structured designation move
                                    // to the end of the order instead of being dropped, so they
                                    // can still be stepped through.
                                    if (renumber_empty_only)
                                    {
                                        int i = 0;
                                        fixed_comps = new FTCircuit.ComponentList<FTComponent>(components.Count, _f288_._f1dc5_);
                                        foreach (TelriBex.LayoutObject tp in components)
                                        {
                                            FTComponent comp = comps_list[tp.ID];
                                            // _f2a0e_ also blocks the automatic renumbering
                                            // further down, through may_renumber_obj.
                                            if (comp._f2a0e_ || comp.AutoDesignation._f2a67_ && comp.AutoDesignation._f801_ > 0)
                                            {
                                                fixed_comps.Add(comp);
                                            }
                                            else
                                            {
                                                comps[i++] = comp;
                                            }
                                        }
                                        foreach (FTComponent comp in fixed_comps)
                                        {
                                            comps[i++] = comp;
                                        }
                                    }
                                    else
                                    {
                                        int i = 0;
                                        foreach (TelriBex.LayoutObject tp in components)
                                        {
                                            comps[i++] = comps_list[tp.ID];
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }

                            //separately by prefix

                            Hashtable proc_comps_original = new Hashtable();
                            // Maps each counter key to the set of numbers already in use; only the
                            // inner dictionary's keys matter.
                            Dictionary<string, Dictionary<int, bool>> ex_designations_all_pages = new Dictionary<string, Dictionary<int, bool>>();
                            try
                            {
                                //components of the current page that are not renumbered
                                foreach (FTComponent comp in done_comps)
                                {
                                    // A component with _f26ff_ set whose _f2700_ refers to a
                                    // candidate is left out, so its number is not counted as
                                    // taken.
                                    if (!comp._f26ff_ || !comps_list.ContainsKey(comp._f2700_))
                                    {
                                        int num;
                                        string key = _f5ac_(cur_loc, cur_fun, cur_fic, comp, out num);
                                        if (!String.IsNullOrEmpty(key) && num >= 0)
                                        {
                                            if (!ex_designations_all_pages.ContainsKey(key))
                                            {
                                                ex_designations_all_pages[key] = new Dictionary<int, bool>();
                                            }
                                            if (!ex_designations_all_pages[key].ContainsKey(num))
                                            {
                                                ex_designations_all_pages[key].Add(num, true);
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                //other pages
                                if (prj != null)
                                {
                                    bool fpage = false;
                                    // When renumber_single_page is false, pages before the current
                                    // one count all their numbers. Pages after it count only
                                    // components that _f5cd_ does not select. When it is true,
                                    // fpage stays false and every other page counts all its
                                    // components.
                                    foreach (FTCircuit fc in prj.ProjectTree)
                                    {
                                        if (fc == _f288_)
                                        {
                                            fpage = !renumber_single_page;
                                        }
                                        else
                                        {
                                            string lc2 = fc._f212c_(prj);
                                            string fu2 = fc._f212d_(prj);
                                            string fi2 = fc._f212e_(prj);

                                            FTCircuit.ComponentList<FTComponent> dnm = new FTCircuit.ComponentList<FTComponent>(fc.Components.Count, fc._f1dc5_);

                                            if (fpage)
                                            {
                                                //Pages after the current page: only components that are not renumbered
                                                List<TelriBex.LayoutObject> page_components = new List<TelriBex.LayoutObject>();
                                                Dictionary<long, FTComponent> page_comps_list = new Dictionary<long, FTComponent>(fc.Components.Count);
                                                this._f5cd_(sys_none, sys_other, sys_electric,
                                                    sys_user, renumber_no_pre_only,
                                                    dnm, page_components, page_comps_list, fc);
                                            }
                                            else
                                            {
                                                //Pages before the current page: all components
                                                dnm.AddRange(fc.Components);
                                            }
                                            foreach (FTComponent comp in dnm)
                                            {
                                                if (!comp._f26ff_ || !comps_list.ContainsKey(comp._f2700_))
                                                {
                                                    int num;
                                                    string key = _f5ac_(lc2, fu2, fi2, comp, out num);
                                                    if (!String.IsNullOrEmpty(key) && num >= 0)
                                                    {
                                                        if (!ex_designations_all_pages.ContainsKey(key))
                                                        {
                                                            ex_designations_all_pages[key] = new Dictionary<int, bool>();
                                                        }
                                                        if (!ex_designations_all_pages[key].ContainsKey(num))
                                                        {
                                                            ex_designations_all_pages[key].Add(num, true);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }

                            // off indexes comps. It goes up after each accepted step and down when
                            // the step dialog reports a step back through _f18fd_.
                            int off = 0;
                            if (next_counter == null)
                            {
                                // A fresh counter dictionary is created when the caller passes
                                // null. A caller passing the same one back continues numbering
                                // where this call stopped.
                                next_counter = new Dictionary<string, int>();
                            }
                            if (comps.Length > 0)
                            {
                                do
                                {
                                    if (last_comp != null)
                                    {
                                        last_comp.GraphProps._f2666_();
                                    }
                                    last_comp = null;
                                    FTComponent obj = comps[off];
                                    last_comp = obj;
                                    // The current component is shown with an animated highlight
                                    // while its step dialog is open; the previous one's highlight
                                    // is cleared first through _f2666_.
                                    obj.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                                    string odef = obj.designation;
                                    // The designation from before the first visit is stored, so
                                    // after stepping back the dialog still shows the original.
                                    if (!proc_comps_original.Contains(obj.ID))
                                    {
                                        proc_comps_original.Add(obj.ID, odef);
                                    }
                                    FTCircuit.ComponentList<FTComponent> proc_csel = new FTCircuit.ComponentList<FTComponent>();
                                    proc_csel.Add(obj);
                                    FTCircuit.ComponentList<FTComponent> pcomps = _f288_.Components;
                                    // A component is renumbered automatically only when not locked
                                    // (_f2a0e_) and not already in done_comps. A component reached
                                    // again by stepping back is in done_comps, so it keeps its
                                    // current designation.
                                    bool may_renumber_obj = !obj._f2a0e_;
                                    if (done_comps.Contains(obj))
                                    {
                                        done_comps.Remove(obj);
                                        may_renumber_obj = false;
                                    }
                                    // The page's Components is replaced by done_comps while the
                                    // new number is computed, and set back before the dialog
                                    // opens.
                                    _f288_.Components = done_comps;

                                    FTComponent._c137_ cloned_obj_def = obj.AutoDesignation.Clone();
                                    string prev_def = obj.designation;
                                    if (may_renumber_obj)
                                    {
                                        string value = (obj.AutoDesignation._f2a67_ ? obj.AutoDesignation._f2a62_ : obj.designation);
                                        // Strips trailing digits and underscores to get the
                                        // prefix, then leading '?' are removed, so "?M_12" gives
                                        // "M". A designation made only of '?', digits and
                                        // underscores yields an empty prefix and is left
                                        // unchanged.
                                        string prefix = Regex.Replace(value, @"^(?<pre>.*?)[\d_]*$", "${pre}", RegexOptions.RightToLeft);
                                        if (prefix != null)
                                        {
                                            prefix = prefix.TrimStart('?');
                                            if (prefix.Length > 0)
                                            {
                                                string key = _f5ae_(cur_loc, cur_fun, cur_fic, obj, prefix);
                                                //get current counter
                                                if (!ex_designations_all_pages.ContainsKey(key))
                                                {
                                                    ex_designations_all_pages.Add(key, new Dictionary<int, bool>());
                                                }
                                                if (!next_counter.ContainsKey(key))
                                                {
                                                    next_counter.Add(key, 1);
                                                }
                                                // A key seen for the first time starts at 1.
                                                // Example: for prefix "M" with {1, 2} taken, the
                                                // result is M3.
                                                int cur_num2 = next_counter[key];
                                                if (fill_gaps)
                                                {
                                                    while (ex_designations_all_pages[key].ContainsKey(cur_num2))
                                                    {
                                                        cur_num2++;
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (int li in ex_designations_all_pages[key].Keys)
                                                    {
                                                        if (li >= cur_num2)
                                                        {
                                                            cur_num2 = li + 1;
                                                        }
                                                    }
                                                }
                                                // For structured designations only the _f2a62_ part
                                                // gets the number. The full text is rebuilt by
                                                // _c137_._f2a68_ with the page prefix for the
                                                // component's designating system.
                                                if (obj.AutoDesignation._f2a67_)
                                                {
                                                    string d_prefix = _f288_._f2124_(prj, obj.AutoDesignation.designating_system);
                                                    obj.AutoDesignation._f2a62_ = prefix + cur_num2.ToString();
                                                    value = FTComponent._c137_._f2a68_(d_prefix, obj.AutoDesignation._f667_,
                                                        obj.AutoDesignation._f669_, obj.AutoDesignation._f2a60_, obj.AutoDesignation._f2a61_, obj.AutoDesignation._f2a62_,
                                                        obj.AutoDesignation._f2a63_, obj.AutoDesignation._f668_, null);
                                                }
                                                else
                                                {
                                                    value = prefix + cur_num2.ToString();
                                                }
                                                obj.designation = value;
                                            }
                                        }
                                    }
                                    done_comps.Add(obj);
                                    _f288_.Components = pcomps;

                                    cba.Setup(proc_comps_original[obj.ID] as string, obj, _f288_,
                                        prj, ParentWnd._f10ad_, ParentWnd.SharedSettings._f11ab_, ParentWnd.SharedSettings._f11ac_);
                                    DialogResult dlg_res = DialogResult.OK;
                                    // Cancel restores this component and stops with changed =
                                    // false, which later restores the whole snapshot. Ignore puts
                                    // this component's previous values back and carries on. Abort
                                    // keeps the result and stops early. Any other result keeps it
                                    // and moves on.
                                    if ((dlg_res = cba.ShowDialog()) != DialogResult.Cancel)
                                    {
                                        if (dlg_res == DialogResult.Ignore)
                                        {
                                            obj.AutoDesignation = cloned_obj_def;
                                            obj.designation = prev_def;
                                        }
                                        // When the designation changed, connectors whose _f2b00_
                                        // has _f2ae9_ set take the new designation, and
                                        // FTCircuit._f743_ runs for the page.
                                        if (odef != obj.designation || obj.AutoDesignation._f2419_ != cloned_obj_def._f2a64_)
                                        {
                                            foreach (FTConnector con in obj)
                                            {
                                                if (con._f2b00_ != null && con._f2b00_._f2ae9_)
                                                {
                                                    con.designation = obj.designation;
                                                }
                                            }
                                            FTCircuit._f743_(_f288_, prj, ParentWnd._f808_);
                                        }
                                        // Abort leaves off unchanged, so the final return is false
                                        // even though the changes are kept as an undo step.
                                        if (dlg_res == DialogResult.Abort)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int cur_num;
                                                // The counter follows the designation the user
                                                // accepted. Going forward, its number is marked
                                                // taken and becomes the counter; K5 makes the next K
                                                // search start at 5 and settle on 6 or higher.
                                                // Stepping back stores the number minus 1 and marks
                                                // nothing. A designation without a number leaves the
                                                // counter alone.
                                                string key = _f5ac_(cur_loc, cur_fun, cur_fic, obj, out cur_num);
                                                if (!String.IsNullOrEmpty(key))
                                                {
                                                    if (cba._f18fd_) cur_num -= 1;
                                                    if (!cba._f18fd_ && cur_num >= 0)
                                                    {
                                                        ex_designations_all_pages[key][cur_num] = true;
                                                    }
                                                    next_counter[key] = cur_num;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        obj.AutoDesignation = cloned_obj_def;
                                        obj.designation = prev_def;
                                        changed = false;
                                        break;
                                    }
                                    // Stepping back also takes the current component out of
                                    // done_comps, so it is renumbered anew when the walk reaches
                                    // it again going forward.
                                    if (cba._f18fd_) 
                                    {
                                        off--;
                                        done_comps.Remove(obj);
                                    }
                                    else off++;
                                    // Stepping back past the first component reopens the options
                                    // dialog at the step dialog's position. Cancelling there ends
                                    // with changed = false; OK restarts the pass with freshly
                                    // built lists.
                                    if (off < 0)
                                    {
                                        if (last_comp != null)
                                        {
                                            last_comp.GraphProps._f2666_();
                                        }
                                        ParentWnd.InvalidateAllViews(_f288_, true);
                                        PDlg.Location = cba.Location;
                                        if (PDlg.ShowDialog() != DialogResult.OK)
                                        {
                                            changed = false;
                                            break;
                                        }
                                        else
                                        {
                                            cba._f18fd_ = false;
                                            restart = true;
                                            break;
                                        }
                                    }
                                } while (off < comps.Length);
                            }
                            // A restart goes to the next pass of the outer loop without unlocking
                            // or taking a new snapshot.
                            if (restart)
                            {
                                continue;
                            }
                            if (last_comp != null)
                            {
                                last_comp.GraphProps._f2666_();
                            }
                            // changed decides between keeping the whole run as one undo step and
                            // restoring the snapshot taken at the start.
                            if (changed) _f288_.AddUndoStep("~UndoActionRenumberDesignations", true);
                            else _f288_.RestoreUndoSnapshot();
                            _f288_.Unlock();
                            if (prj != null)
                            {
                                prj._f743_(ParentWnd._f808_);
                                prj.SetChangedFlag(_f288_);
                            }
                            _f288_.SetChangedFlag();
                            // True only when nothing was cancelled and the walk passed the last
                            // component. With comps empty, off is 0 and changed is true, so the
                            // result is true.
                            return changed && !(off < comps.Length);
                        }
                        catch
                        {
                            // An exception anywhere in the pass restores the snapshot and leaves
                            // the loop, so the method returns false.
                            _f288_.RestoreUndoSnapshot();
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Sorts the components of page into those to renumber, listed with ID and bounds
        /// for sorting, and the rest, added to done_comps. Duplicate IDs are listed once.
        /// </summary>
        private void _f5cd_(bool sys_none, bool sys_other, bool sys_electric, bool sys_user, bool no_prefix_only,
            FTCircuit.ComponentList<FTComponent> done_comps, List<TelriBex.LayoutObject> Components, Dictionary<long, FTComponent> comps_list, FTCircuit page)
        {
            // Any exception ends the scan quietly and leaves the lists partly filled.
            try
            {
                foreach (FTComponent comp in page.Components)
                {
                    // sys_none accepts plain designations and structured ones with no designating
                    // system; each of the other three flags accepts one system. Terminals are
                    // never candidates.
                    bool may_sort = sys_none && !comp.AutoDesignation._f2a67_;
                    may_sort |= sys_none && comp.AutoDesignation._f2a67_ && comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.None;
                    may_sort |= sys_other && comp.AutoDesignation._f2a67_ && comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem._e16b_;
                    may_sort |= sys_electric && comp.AutoDesignation._f2a67_ && comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.Electric;
                    may_sort |= sys_user && comp.AutoDesignation._f2a67_ && comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.UserDefined;
                    if (comp.objectType == FTObject.ObjectType.Terminal)
                    {
                        may_sort = false;
                    }
                    Match m;
                    // A designation that is only "?", or "?" followed only by digits and
                    // underscores ("?12", "?_3"), is excluded. "?K12" stays a candidate.
                    if (comp.designation.StartsWith("?"))
                    {
                        if (comp.designation.Length < 2)
                        {
                            may_sort = false;
                        }
                        else
                        {
                            m = Regex.Match(comp.designation.Substring(1), @"^[\d_]*$");
                            if (m.Groups.Count > 0 && m.Groups[0].Length > 0)
                            {
                                may_sort = false;
                            }
                        }
                    }
                    // With no_prefix_only, only designations still starting with '?' qualify: the
                    // plain text for plain designations, _f2a62_ for structured ones.
                    if (no_prefix_only)
                    {
                        if (!comp.AutoDesignation._f2a67_ && !comp.designation.StartsWith("?"))
                        {
                            may_sort = false;
                        }
                        if (comp.AutoDesignation._f2a67_ && !comp.AutoDesignation._f2a62_.StartsWith("?"))
                        {
                            may_sort = false;
                        }
                    }
                    // _f367_ must accept the component. An owner object, or any of these flags,
                    // excludes it.
                    if (!this._f367_(comp) || comp._f2a3f_ || comp.OwnerObject != null || comp._f2a34_ || comp._f2a36_ ||
                        comp.is_cross_reference_object || comp._f26ff_ || comp._f26cc_)
                    {
                        may_sort = false;
                    }
                    int lev = comp.GraphProps.layer;
                    // The layer must be 1 to 255. A layer with an entry in page.Layers must also
                    // be editable; a null entry does not exclude.
                    if (lev == 0 || lev < 0 || lev > 255 || (page.Layers[lev] != null && !page.Layers[lev].editable))
                    {
                        may_sort = false;
                    }
                    if (may_sort)
                    {
                        // A repeated ID is neither listed again nor added to done_comps.
                        if (!comps_list.ContainsKey(comp.ID))
                        {
                            Components.Add(new TelriBex.LayoutObject(comp.ID, comp.GraphProps.origin.X, comp.GraphProps.origin.Y,
                                comp.GraphProps.extent.Width, comp.GraphProps.extent.Height));
                            comps_list.Add(comp.ID, comp);
                        }
                    }
                    else
                    {
                        done_comps.Add(comp);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles arrow, navigation and modifier keys before normal key processing. Setting
        /// IsInputKey lets these keys reach the control's key events. Arrow keys move the selection
        /// through _f5a3_. After a move the circuit is locked and _f2028_ is called; _f5d3_ later
        /// unlocks it.
        /// </summary>
        void _f5cf_(object sender,PreviewKeyDownEventArgs e)
        {
            bool done = false;
            // Arrow steps are 6 units. With Control held they become min(1, 1 / zoom), so zoom 4
            // gives 0.25 and zoom 0.5 gives 1.
            double delta = 6;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                try
                {
                    delta = Math.Min(1, 1 / zoom);
                }
                catch
                {
                    delta = 1;
                }
            }
            // 37 and 39 move by -delta and +delta in X; 38 and 40 do the same in Y.
            if (e.KeyValue == 37)
            {
                e.IsInputKey = true;
                _f5a3_(-delta, 0);
                done = true;
            }
            else if (e.KeyValue == 38)
            {
                e.IsInputKey = true;
                _f5a3_(0, -delta);
                done = true;
            }
            else if (e.KeyValue == 39)
            {
                e.IsInputKey = true;
                _f5a3_(delta, 0);
                done = true;
            }
            else if (e.KeyValue == 40)
            {
                e.IsInputKey = true;
                _f5a3_(0, delta);
                done = true;
            }
            else if (e.KeyValue == 36)
            {
                // These three key codes are passed on to the parent window's handlers without
                // moving anything.
                e.IsInputKey = true;
                ParentWnd._f1489_(sender, e);
            }
            else if (e.KeyValue == 35)
            {
                e.IsInputKey = true;
                ParentWnd._f1353_(sender, e);
            }
            else if (e.KeyValue == 8)
            {
                e.IsInputKey = true;
                ParentWnd._f1354_(sender, e);
            }
            else if (e.KeyValue == (int)Keys.ShiftKey || e.KeyValue == (int)Keys.ControlKey)
            {
                // Pressing Shift or Control only triggers a repaint.
                Invalidate();
            }
            if (done) _f288_.Lock();
            if (done) _f288_._f2028_();
        }

        /// <summary>
        /// Closes a burst of keyboard moves. If _f5a3_ took a snapshot, it becomes one undo step,
        /// ~ActionMoveObjects, and _f2ee_ is cleared so the next burst takes a new snapshot. The
        /// circuit is unlocked and marked changed whether or not anything moved.
        /// </summary>
        public void _f5d3_(object sender, KeyEventArgs e)
        {
            try
            {
                if (_f2ee_)
                {
                    _f288_.AddUndoStep("~ActionMoveObjects", true);
                    _f2ee_ = false;
                }
                _f288_.Unlock();
                _f288_.SetChangedFlag();
                ParentWnd.CheckCurrentMenuCommands();
            }
            catch
            {
            }
        }

        private void _f5d4_(object sender, EventArgs e)
        {
            _f544_();
        }

        /// <summary>
        /// Acts only in view mode _e1bc_, which has the same value as _e35_. If the page-list
        /// panel's visibility disagrees with _f203f_ (visible with a count below 1, or hidden with
        /// a count above 0), _f32f_ runs; otherwise _f337_ does. Example: a count of 3 with the
        /// panel hidden calls _f32f_.
        /// </summary>
        public void _f5d5_()
        {
            try
            {
                if (_f288_ == null)
                {
                    return;
                }
                if (_f2a0_ == ViewMode._e1bc_)
                {
                    int pc = _f288_._f203f_();
                    if (pc < 1 && panelPageList.Visible || pc > 0 && !panelPageList.Visible)
                    {
                        _f32f_();
                    }
                    else
                    {
                        _f337_();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Brings the visible rulers and page splitters in line with the current scroll position
        /// and zoom. Splitter offsets are in page units: _f2fb_.X = 200 at zoom 2 gives an offset
        /// of 100. Stops and their texts come from the circuit's page division. SheetDrawingPanel
        /// calls this after every wheel event.
        /// </summary>
        public void _f5d6_()
        {
            try
            {
                if (_f288_ == null)
                {
                    return;
                }
                if (RulerH.Visible)
                {
                    _f5d9_();
                }
                if (RulerV.Visible)
                {
                    _f5e9_();
                }
                if (SplitterPanelH.Visible)
                {
                    Point pos = _f2fb_;
                    pageSplitterH.Offset = pos.X / zoom;
                    pageSplitterH.Zoom = zoom;
                    pageSplitterH.Stops = _f288_.PageDivision._f25c8_;
                    pageSplitterH.StopTexts = _f288_.PageDivision._f25c9_;
                }
                if (SplitterPanelV.Visible)
                {
                    Point pos = _f2fb_;
                    pageSplitterV.Offset = pos.Y / zoom;
                    pageSplitterV.Zoom = zoom;
                    pageSplitterV.Stops = _f288_.PageDivision._f25c6_;
                    pageSplitterV.StopTexts = _f288_.PageDivision._f25c7_;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both ruler paint handlers simply re-run their ruler update.
        /// </summary>
        private void _f5d7_(Object sender, PaintEventArgs e)
        {
            _f5d9_();
        }

        private void _f5d8_(Object sender, PaintEventArgs e)
        {
            _f5e9_();
        }
    }
}
