/*
 * Handles hover and editing feedback for the circuit drawing panel. StartEdit hit-tests the cursor
 * in order: connector, then line, then component or table, then text objects. It updates the hover
 * fields _f2ae_, _f2af_ and temp_object, builds the status-bar text with `s` and `is_text`, and
 * passes the old and new highlight areas to InvalidateAllViews. Helpers do four smaller jobs: add
 * objects tied to lines inside a component set, report the cursor position in the chosen length
 * unit, move an attribute object while a line segment is stretched, and reroute lines attached to
 * moved connectors. Panel pixels are divided by zoom to get drawing units, and several helpers
 * stop adding redraw rectangles once invalidate_list holds 200.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GalriVia;

namespace EvviVan
{
    public partial class CircuitWindow : Form
    {
        /// <summary>
        /// Grows `list` in place. For each connector whose line reaches another member of the list,
        /// it adds that line's _f262c_ object and the _f2a18_ object of each line attribute, unless
        /// those objects are already members. Only the original members are checked, so an object
        /// reached from two connectors is added twice.
        /// </summary>
        private static void GetConnectedComponents( FTCircuit.ComponentList<FTComponent> list )
        {
            try
            {
                // Serves as a set of the original members' IDs. Assigning through the indexer
                // instead of Add means duplicate IDs in `list` do not throw.
                Dictionary<long, bool> attrib_listx = new Dictionary<long, bool>( list.Count );

                foreach( FTComponent c in list )
                    attrib_listx[c.ID] = true;

                // New objects are gathered here rather than added straight to `list`, because
                // `list` is being enumerated by the loops below and must not change during them.
                List<FTComponent> conn_list = new List<FTComponent>();

                foreach( FTComponent c in list )
                {
                    // Enumerating a component yields its connectors. A connector counts only if it
                    // has a line and its partner's component is one of the original members.
                    foreach( FTConnector conn in c )
                        if( conn.line != null && conn.connection != null && conn.connection.component != null && attrib_listx.ContainsKey( conn.connection.component.ID ) )
                        {
                            if( conn.line._f262c_ != null && !attrib_listx.ContainsKey( conn.line._f262c_.ID ) )
                                conn_list.Add( conn.line._f262c_ );
                            if( conn.line._f2ad1_ != null )
                                foreach( FTComponent.ComponentAttribute attr in conn.line._f2ad1_ )
                                {
                                    if( attr._f2a18_ != null && !attrib_listx.ContainsKey( attr._f2a18_.ID ) )
                                        conn_list.Add( attr._f2a18_ );
                                }
                        }
                }

                // Runs after both loops, so the added objects are not themselves scanned for
                // further lines. An exception before this point leaves `list` as it was, because
                // the empty catch ends the method.
                list.AddRange( conn_list );
            }
            catch { }
        }

        /// <summary>
        /// Shows the pointer position as "X=… Y=…" through ParentWnd._f134d_. It does so only while
        /// _f288_._f2023_ is None; in any other state nothing is reported.
        /// </summary>
        private void SetPositionInfo()
        {
            try
            {
                if( _f288_._f2023_ == FTCircuit._f2022_.None )
                {
                    // The default position is _f29a_. The submode checks below may replace it with
                    // draw_point2, draw_point3 or draw_point4.
                    double x = _f29a_.X;
                    double y = _f29a_.Y;

                    // In the three EditSubmode states the reported coordinates come from the matching
                    // draw point instead of _f29a_.
                    if( _f29e_ == EditSubmode._e30_ )
                    {
                        x = draw_point2.X;
                        y = draw_point2.Y;
                    }
                    else if( _f29e_ == EditSubmode._e31_ )
                    {
                        x = draw_point3.X;
                        y = draw_point3.Y;
                    }
                    else if( _f29e_ == EditSubmode._e32_ )
                    {
                        x = draw_point4.X;
                        y = draw_point4.Y;
                    }

                    // If the chosen point is judged empty by IsZero, the position is taken from
                    // the live cursor instead. That position is relative to _f2fb_ and divided by
                    // zoom, so it is in drawing units.
                    if( FTCompare.IsZero( new PointD( x, y ) ) )
                    {
                        Point mouse_point = _f2fb_;
                        System.Drawing.Point p = DrawPanel.PointToClient( System.Windows.Forms.Cursor.Position );
                        // Worked example: the cursor at client point (250,130) with _f2fb_ at
                        // (50,30) and zoom 2 gives x = 100 and y = 50.
                        x = ( p.X - mouse_point.X ) / zoom;
                        y = ( p.Y - mouse_point.Y ) / zoom;
                    }
                    FTUnitLength unit = ParentWnd.SharedSettings._f1113_;
                    // Unit_Modul is not shown as a length unit here; the text falls back to
                    // millimetres.
                    if( unit == FTUnitLength.Unit_Modul )
                        unit = FTUnitLength.Unit_mm;

                    // Each coordinate is converted to the unit by FTConvert._f2fea_ and printed
                    // with three decimals, followed by the unit string. The format provider _f3a_
                    // sets the decimal separator.
                    string text = string.Format( _f3a_, "X={0:F3} {2}  Y={1:F3} {2}", FTConvert._f2fea_( x, unit ), FTConvert._f2fea_( y, unit ), FTConvert.GetUnitLengthStr( unit ) );
                    ParentWnd._f134d_( text );
                }
            }
            catch { }
        }

        /// <summary>
        /// Moves attrib_obj while segment _f2b5_ of line _f2af_ is being stretched. Every new
        /// origin is computed from UndoOrigin, not from the current origin, so offset_x and
        /// offset_y must be the total offset since the drag began. Repeated calls then do not add
        /// up. Any exception ends the method with the origin left as it stands.
        /// </summary>
        private void StretchByAttributeLine( double offset_x, double offset_y, FTComponent attrib_obj )
        {
            try
            {
                // k_a is the centre of the attribute object at its undo position: UndoOrigin plus
                // half of UndoExtent in each direction.
                PointD k_a = new PointD( attrib_obj.GraphProps.UndoOrigin );
                k_a.Offset( attrib_obj.GraphProps.UndoExtent.Width / 2.0, attrib_obj.GraphProps.UndoExtent.Height / 2.0 );
                // attr_line runs from that centre to the point returned by _f2af_._f2675_(). If
                // the two ends coincide, the object is not moved.
                Segment attr_line = GalriVia.FTLine._f2676_( k_a, _f2af_._f2675_() );

                if( !FTCompare.AlmostEqual( attr_line.p1, attr_line.p2 ) )
                {
                    // l is the segment being stretched.
                    Segment l = _f2af_._f2679_( _f2b5_ );

                    if( l.IsHorizontal )
                    {
                        // If the attribute line covers exactly the same X span as a horizontal
                        // stretched segment, the object follows that segment vertically by
                        // offset_y. The method returns so the neighbour checks below are skipped.
                        if( FTCompare.AlmostEqual( attr_line.p1.X, l.p1.X ) && FTCompare.AlmostEqual( attr_line.p2.X, l.p2.X ) )
                        {
                            attrib_obj.GraphProps.origin.Y = attrib_obj.GraphProps.UndoOrigin.Y + offset_y;
                            return;
                        }
                    }
                    if( l.IsVertical )
                    {
                        // This is the vertical counterpart: a matching Y span makes the object
                        // follow horizontally by offset_x.
                        if( FTCompare.AlmostEqual( attr_line.p1.Y, l.p1.Y ) && FTCompare.AlmostEqual( attr_line.p2.Y, l.p2.Y ) )
                        {
                            attrib_obj.GraphProps.origin.X = attrib_obj.GraphProps.UndoOrigin.X + offset_x;
                            return;
                        }
                    }

                    // Examines the segments just before and after _f2b5_, using step -1 and then
                    // +1. An index must be above 0 and below the point count to be examined, so
                    // index 0 is never looked at.
                    for( int l_seg = -1; l_seg <= 1; l_seg += 2 )
                        if( _f2b5_ + l_seg > 0 && _f2b5_ + l_seg < _f2af_.GraphProps.point.Count )
                        {
                            Segment l2 = _f2af_._f2679_( _f2b5_ + l_seg );
                            if( l2.IsHorizontal && FTCompare.AlmostEqual( attr_line.p2.Y, l2.p2.Y ) )
                            {
                                // Despite the names, l_right and l2_right hold the smaller X and
                                // l_left and l2_left the larger X of each segment.
                                double l_right = Math.Min( attr_line.p1.X, attr_line.p2.X );
                                double l_left = Math.Max( attr_line.p1.X, attr_line.p2.X );
                                double l2_right = Math.Min( l2.p1.X, l2.p2.X );
                                double l2_left = Math.Max( l2.p1.X, l2.p2.X );

                                // If the shared end is on the low side and the neighbour ends
                                // before the centre, the centre snaps to the neighbour's far end.
                                // Example: attr_line spans X 10..50, l2 spans 10..30 and k_a.X is
                                // 40, so origin.X becomes 30 - Width/2.
                                if( FTCompare.AlmostEqual( l_right, l2_right ) )
                                {
                                    if( l_left > k_a.X && l2_left < k_a.X )
                                        attrib_obj.GraphProps.origin.X = l2_left - attrib_obj.GraphProps.UndoExtent.Width / 2.0;
                                }
                                else
                                {
                                    // This is the mirrored case, where both segments share their
                                    // high end and the neighbour's low end lies past the centre.
                                    if( FTCompare.AlmostEqual( l_left, l2_left ) && l_right < k_a.X && l2_right > k_a.X )
                                        attrib_obj.GraphProps.origin.X = l2_right - attrib_obj.GraphProps.UndoExtent.Width / 2.0;
                                }
                            }
                            else if( l2.IsVertical && FTCompare.AlmostEqual( attr_line.p2.X, l2.p2.X ) )
                            {
                                // This is the same snapping as above, applied along Y for a
                                // vertical neighbour segment.
                                double l_right = Math.Min( attr_line.p1.Y, attr_line.p2.Y );
                                double l_left = Math.Max( attr_line.p1.Y, attr_line.p2.Y );
                                double l2_right = Math.Min( l2.p1.Y, l2.p2.Y );
                                double l2_left = Math.Max( l2.p1.Y, l2.p2.Y );

                                if( FTCompare.AlmostEqual( l_right, l2_right ) )
                                {
                                    if( l_left > k_a.Y && l2_left < k_a.Y )
                                        attrib_obj.GraphProps.origin.Y = l2_left - attrib_obj.GraphProps.UndoExtent.Height / 2.0;
                                }
                                else
                                {
                                    if( FTCompare.AlmostEqual( l_left, l2_left ) && l_right < k_a.Y && l2_right > k_a.Y )
                                        attrib_obj.GraphProps.origin.Y = l2_right - attrib_obj.GraphProps.UndoExtent.Height / 2.0;
                                }
                            }
                        }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reroutes the lines attached to the given connectors after their component has moved. It
        /// adds each line's area before and after rerouting to invalidate_list, so both the old and
        /// the new position are redrawn.
        /// </summary>
        private void ChangeLinePositionsByComponent( List<RectangleD> invalidate_list, List<FTConnector> connectors )
        {
            foreach( FTConnector c in connectors )
            {
                // A connector without its own line, or whose line has no point list, uses the line
                // owned by its partner. If it has no partner either, it is skipped.
                FTConnector connector = c;
                if( connector.line == null || connector.line.GraphProps.point == null )
                    if( connector.connection != null ) connector = c.connection;
                // Records the line's area before the reroute. No more areas are added once the
                // list holds 200 entries. A null invalidate_list is allowed.
                if( invalidate_list != null && invalidate_list.Count < 200 && connector.line != null && connector.line.GraphProps.point != null )
                    connector.line._f2681_( invalidate_list );

                if( connector != null && connector.line != null && connector.line.GraphProps.point != null )
                {
                    connector.line._f2697_();

                    // The preferred component ID is 0 when the connector has no component or that
                    // component has no _f2a23_.
                    long prefered_connection_component_id = connector.component?._f2a23_?.ID ?? 0;
                    // Boundary rectangles come from the circuit for this connector. Together with
                    // the status-text callback, they are passed to the connector's _f2b57_, which
                    // performs the reroute.
                    List<RectangleD> boundary_list = _f288_._f249a_( connector, false, true, prefered_connection_component_id );

                    connector._f2b57_( new SetStatusTextDelegate( ParentWnd._f134c_ ), boundary_list );

                    connector.line._f2697_();

                    // Records the area after the reroute, under the same 200-entry limit.
                    if( invalidate_list != null && invalidate_list.Count < 200 )
                        connector.line._f2681_( invalidate_list );
                }
            }
        }

        /// <summary>
        /// Adds to invalidate_list the regions covering every connector of c and the line each
        /// connector uses. The connector uses its own line, or its partner's line when it has none.
        /// </summary>
        private void GetComponentBoundary( FTComponent c, List<RectangleD> invalidate_list )
        {
            foreach( FTConnector conn in c )
            {
                PointD p = conn.Origin;
                // The box is 18×18 starting 4 units up and left of the connector origin, so it
                // spans origin-4 to origin+14.
                RectangleD rect = new RectangleD( p.X - 4.0, p.Y - 4.0, 18.0, 18.0 );

                // The 200-entry limit applies only to this box. Line areas at the end of the loop
                // are added without checking the count.
                if( invalidate_list.Count < 200 )
                    invalidate_list.Add( rect );

                FTConnector temp_conn = conn;
                if( temp_conn.line == null || temp_conn.line.GraphProps.point == null )
                    if( temp_conn.connection != null ) temp_conn = conn.connection;
                if( temp_conn.line != null && temp_conn.line.GraphProps.point != null )
                    temp_conn.line._f2681_( invalidate_list );
            }
        }

        /// <summary>
        /// Called with panel pixel coordinates x and y. It updates the hovered connector, line,
        /// component or text object, and sets the status text whenever something changed. It then
        /// redraws the areas of both the old and the new highlight.
        /// </summary>
        public void StartEdit( int x, int y, Panel panel )
        {
            List<RectangleD> invalidate_list = new List<RectangleD>();
            // This is the default status text. It is shown only if is_text becomes true, which
            // happens when some hover target changed or a drawing mode applies.
            string s = SharedResources.TransProg( "~StatusEditMode" );
            bool is_text = false;

            // Snapshot of the previous hover targets. Their areas are added to the redraw list at
            // the end if they are no longer hovered.
            FTConnector old_connector = _f2ae_;
            GalriVia.FTLine old_line = _f2af_;
            FTComponent old_temp_object = temp_object;

            //reset
            _f2ba_ = _f2bc_ = null;

            if( _f2bb_ != null )
            {
                invalidate_list.Add( _f2bb_.GraphProps._f2751_() );
                // Leaving a text object counts as a change, so the status text is refreshed even
                // if nothing else is hit.
                is_text = true;
                _f2bb_ = null;
            }

            if( _f2bd_ != null )
            {
                invalidate_list.Add( _f2bd_.GraphProps._f2751_() );
                _f2bd_ = null;
            }

            // The connector test comes first and works in drawing units. The hover state changes
            // only when a different connector, or no connector, is found.
            FTConnector c = _f3f8_( x / zoom, y / zoom, true, true, FTObject.MediumType.NA );
            if( c != _f2ae_ )
            {
                _f2ae_ = c;
                if( c != null )
                {
                    temp_object = null;
                    _f2af_ = null;
                    try
                    {
                        // For a component flagged _f26ca_, the status text is its FTConst._f2f90_
                        // attribute value. Other components get a text built from the connector
                        // type and designations.
                        if( c.component._f26ca_ )
                            s = c.component.GetAttributeValue( FTConst._f2f90_ );
                        else
                        {
                            s = SharedResources.TransProg( "~ObjectTypeConnector" );

                            if( _f2ae_._f1d51_ == FTObject.MediumType.Pneumatic )
                                s = SharedResources.TransProg( "~PneumaticConnector" );
                            else if( _f2ae_._f1d51_ == FTObject.MediumType.Hydraulic )
                                s = SharedResources.TransProg( "~HydraulicConnector" );
                            else if( _f2ae_._f1d51_ == FTObject.MediumType.Electric )
                                s = SharedResources.TransProg( "~ElectricConnector" );
                            else if( _f2ae_._f1d51_ == FTObject.MediumType.Digital )
                                s = SharedResources.TransProg( "~DigitalConnector" );
                            else if( _f2ae_._f1d51_ == FTObject.MediumType.Grafcet )
                                s = SharedResources.TransProg( "~GrafcetConnector" );
                            else if( _f2ae_._f1d51_ == FTObject.MediumType.Rotational )
                                s = SharedResources.TransProg( "~RotationalConnector" );

                            // The connector's _f2b08_ value is added in brackets only when setting
                            // _f1134_ is on.
                            if( ParentWnd.SharedSettings._f1134_ )
                                s = s + " [" + _f2ae_._f2b08_ + "]";

                            s += @": ";
                            // Format: "<type>: <component>.<connector> - <partner
                            // component>.<partner connector>". A component designation that is
                            // empty or starts with "?" is left out together with its dot.
                            if( !string.IsNullOrEmpty( c.component.designation ) && !c.component.designation.StartsWith( @"?" ) )
                                s = s + c.component.designation + @".";
                            s += c.designation;
                            if( c.connection != null )
                            {
                                s += @" - ";
                                if( !string.IsNullOrEmpty( c.connection.component.designation ) && !c.connection.component.designation.StartsWith( @"?" ) )
                                    s = s + c.connection.component.designation + @".";
                                s += c.connection.designation;
                            }

                            if( SharedResources._f24ff_( SharedResources._f24f9_.DebugMenu ) )
                                s = s + " " + c._f2b08_;
                        }
                    }
                    catch
                    {
                        // Any exception while building the text leaves an empty status text. The
                        // highlight area is still added below.
                        s = string.Empty;
                    }

                    PointD p = c.Origin;
                    invalidate_list.Add( new RectangleD( p.X - 4.0, p.Y - 4.0, 18.0, 18.0 ) );
                }

                // Set even when c is null, so moving off a connector also refreshes the status
                // text.
                is_text = true;
            }

            if( _f2ae_ == null )
            {
                // The line test runs only when no connector is under the cursor. _f3f4_ also
                // writes _f2b0_ through the out parameter.
                GalriVia.FTLine l = _f3f4_( x / zoom, y / zoom, out _f2b0_, true, null, FTObject.MediumType.NA );
                if( l != _f2af_ )
                {
                    _f2af_ = l;
                    if( l != null )
                    {
                        _f2ae_ = null;
                        temp_object = null;
                        try
                        {
                            s = string.Empty;
                            // Format: "<line designation>: <line kind>: <start
                            // component>.<connector> - <end component>.<connector>", plus ":
                            // <description>" when the line has one. The line kind comes from the
                            // first of its medium flags that is set.
                            if( !string.IsNullOrEmpty( _f2af_.designation )
                                && !_f2af_.designation.StartsWith( @"?" ) )
                                s = _f2af_.designation + @": ";

                            if( _f2af_._f263c_ )
                                s += SharedResources.TransProg( "~PneumaticConnectionLine" );
                            else if( _f2af_._f263d_ )
                                s += SharedResources.TransProg( "~HydraulicConnectionLine" );
                            else if( _f2af_._f263b_ )
                                s += SharedResources.TransProg( "~ElectricConnectionLine" );
                            else if( _f2af_._f263f_ )
                                s += SharedResources.TransProg( "~DigitalConnectionLine" );
                            else if( _f2af_._f2640_ )
                                s += SharedResources.TransProg( "~GrafcetConnectionLine" );
                            else if( _f2af_._f2641_ )
                                s += SharedResources.TransProg( "~RotationalConnectionLine" );
                            else
                                s += SharedResources.TransProg( "~ObjectTypeLine" );

                            s += @": ";
                            if( !string.IsNullOrEmpty( l.connector.component.designation )
                                && !l.connector.component.designation.StartsWith( @"?" ) )
                                s = s + l.connector.component.designation + @".";
                            s += l.connector.designation;

                            if( l.connector.connection != null )
                            {
                                s += @" - ";
                                if( !string.IsNullOrEmpty( l.connector.connection.component.designation )
                                    && !l.connector.connection.component.designation.StartsWith( @"?" ) )
                                    s = s + l.connector.connection.component.designation + @".";
                                s += l.connector.connection.designation;
                            }

                            if( l.DKI.description != null )
                                s = s + @": " + l.DKI.description;
                        }
                        catch
                        {
                            s = string.Empty;
                        }

                        l._f2681_( invalidate_list );
                    }

                    is_text = true;
                }

                // The component and table test runs only when neither a connector nor a line is
                // hovered.
                if( _f2af_ == null )
                {
                    // The previous table selection is saved so that moving between cells of the
                    // same table is detected as a change.
                    _f3e0_ old_selected_table_object = selected_table_object;
                    int old_selected_table_column = selected_table_column;
                    int old_selected_table_item = selected_table_item;
                    bool need_endif = false;
                    // The boolean passed to _f3e2_ is false in modes _eb_, _ec_, _ed_ and _ef_,
                    // and true in every other mode.
                    FTComponent n = _f3e2_( x / zoom, y / zoom, zoom, out selected_table_object, out selected_table_column, out selected_table_item,
                        need_endif, false, _f296_ != EditMode._eb_ && _f296_ != EditMode._ec_ && _f296_ != EditMode._ed_ && _f296_ != EditMode._ef_, true, panel );
                    // The state is refreshed when the hit object changed, and always for a table.
                    // It is also refreshed when the table selection changed, or when an object
                    // flagged _f2a38_ gives a new _f368_ result. Because && binds tighter than ||,
                    // the last clause needs n to be non-null and _f2a38_.
                    if( n != temp_object ||
                        ( ( n != null && n.objectType == FTObject.ObjectType.Table ) ||
                            ( old_selected_table_object != selected_table_object || old_selected_table_column != selected_table_column || old_selected_table_item != selected_table_item ||
                            ( n != null && n._f2a38_ ) && _f368_( x, y ) != _f46a_ ) ) )
                    {
                        temp_object = n;
                        _f2b7_ = null;
                        if( temp_object != null && temp_object._f2a38_ )
                            _f46a_ = _f368_( x, y );

                        if( n != null )
                        {
                            try
                            {
                                if( n.objectType == FTObject.ObjectType.Table )
                                {
                                    _f3e0_ old_selected_table_cell = selected_table_object;
                                    // The table is queried a second time only to read the
                                    // "link-refs" of the cell. selected_table_object is then restored, so this
                                    // second lookup does not change the selected table object.
                                    FTComponent table_tempObject = _f3e2_( x / zoom, y / zoom, zoom, out selected_table_object, out selected_table_column, out selected_table_item,
                                            need_endif, true, _f296_ != EditMode._eb_ && _f296_ != EditMode._ec_ && _f296_ != EditMode._ed_ && _f296_ != EditMode._ef_, true, panel );
                                    if( table_tempObject != null )
                                        _f2b7_ = table_tempObject.GetAttributeValue( "link-refs" );
                                    selected_table_object = old_selected_table_cell;
                                }

                                // Outside mode _eb_, or when _f10e2_ or _f10e3_ is already on,
                                // this branch changes nothing. Otherwise, for the listed object
                                // kinds, it switches ParentWnd._f10e2_ on while the cursor is
                                // suitably placed over the object. The previous value is kept in
                                // _f10e5_ so that the else branch and the check at the end of the
                                // no-hit path can restore it.
                                if( _f288_._f2023_ == FTCircuit._f2022_.None && ParentWnd.SharedSettings._f10fc_ && !n._f2a2f_
                                    && ( n.objectType == FTObject.ObjectType._e13b_ || n.objectType == FTObject.ObjectType.Table
                                    || n.objectType == FTObject.ObjectType.FunctionalDiagram || n.objectType == FTObject.ObjectType._e138_
                                    || n.objectType == FTObject.ObjectType._e135_ || n.objectType == FTObject.ObjectType._e137_
                                    || n.objectType == FTObject.ObjectType._ea6_ || n._f26d7_ || n._f26d6_ ) )
                                {
                                    if( !ParentWnd._f10e2_ && !ParentWnd._f10e3_ && _f296_ == EditMode._eb_ )
                                    {
                                        RectangleD b = n.GraphProps._f2751_();
                                        // The tolerance is 4 pixels and the wire width is the
                                        // _f3ec_ setting, both scaled by dpi_scale so they are in
                                        // screen pixels like x and y.
                                        double tol = 4.0 * SharedResources.dpi_scale;
                                        double wire_width = ParentWnd.SharedSettings._f3ec_ * SharedResources.dpi_scale;

                                        // b_switch_0 starts true when the object's screen box is
                                        // at least one wire width in either dimension. b_switch_1
                                        // marks the cursor near a left or right edge, and
                                        // b_switch_2 near a top or bottom edge.
                                        bool b_switch_0 = ( b.Width * zoom >= wire_width
										|| b.Height * zoom >= wire_width );

                                        bool b_switch_1 = false;
                                        bool b_switch_2 = false;
                                        if( Math.Abs( b.Left * zoom - x ) < tol || Math.Abs( b.Right * zoom - x ) < tol )
                                            b_switch_1 = true;
                                        if( Math.Abs( b.Top * zoom - y ) < tol || Math.Abs( b.Bottom * zoom - y ) < tol )
                                            b_switch_2 = true;

                                        // The switch is cancelled when the cursor is near only one
                                        // pair of edges and the box is thinner than a wire across
                                        // that pair. Example: zoom 2, a box 3 wide and 40 high,
                                        // and wire width 8. The box is 6 px wide on screen, so
                                        // with the cursor on its left edge only, b_switch_0
                                        // becomes false.
                                        if( b_switch_1 && !b_switch_2 && b.Width * zoom < wire_width )
                                            b_switch_0 = false;
                                        if( b_switch_2 && !b_switch_1 && b.Height * zoom < wire_width )
                                            b_switch_0 = false;

                                        if( b_switch_0 )
                                        {
                                            ParentWnd._f10e5_ = ParentWnd._f10e2_;
                                            ParentWnd._f10e2_ = true;
                                            ParentWnd._f10e3_ = false;
                                            ParentWnd.CheckCurrentMenuCommands();
                                        }
                                    }
                                }
                                else if( ParentWnd._f10e5_ != ParentWnd._f10e2_ )
                                {
                                    ParentWnd._f10e2_ = ParentWnd._f10e5_;
                                    ParentWnd.CheckCurrentMenuCommands();
                                }
                            }
                            catch { }

                            // A component is hovered, so any connector or line hover is dropped.
                            _f2ae_ = null;
                            _f2af_ = null;

                            try
                            {
                                // An object owned by a component or connector shows its owner's
                                // designation and description, not its own.
                                if( n.OwnerObject != null )
                                {
                                    if( n.OwnerObject is FTComponent )
                                    {
                                        FTComponent cc = ( FTComponent )n.OwnerObject;
                                        s = cc.designation;
                                        if( cc.DKI.description != null )
                                            s = s + @": " + cc.DKI.description;
                                    }
                                    else if( n.OwnerObject is FTConnector )
                                    {
                                        FTComponent cc = ( ( FTConnector )n.OwnerObject ).component;
                                        s = cc.designation;
                                        if( cc.DKI.description != null )
                                            s = s + @": " + cc.DKI.description;
                                    }
                                }
                                else if( n.is_cross_reference_object )
                                    s = n._f26c8_;
                                else if( n.objectType == FTObject.ObjectType.Cable && n.Cable != null && n.Cable._f2a90_ != null )
                                    s = n.Cable._f2a90_;
                                else if( n.objectType == FTObject.ObjectType._ea6_ )
                                    s = SharedResources.TransProg( "~TitlePartsList" );
                                else if( n.objectType == FTObject.ObjectType.Table && n.GraphProps.text_box != null )
                                {
                                    if( n.GraphProps.text_box.CableList != null )
                                        s = SharedResources.TransProg( "~MenuItemDrawElectricCableList" );
                                    else if( n.GraphProps.text_box.ConnectionList != null && n.GraphProps.text_box._f277c_ )
                                        s = SharedResources.TransProg( "~MenuItemDrawPneumaticTubeList" );
                                    else if( n.GraphProps.text_box.ConnectionList != null && n.GraphProps.text_box._f277d_ )
                                        s = SharedResources.TransProg( "~MenuItemDrawElectricWiringList" );
                                    else if( n.GraphProps.text_box.CableMap != null )
                                        s = SharedResources.TransProg( "~ElectricCableMap" ) + @": " + n.GraphProps.text_box.CableMap._f2099_;
                                    else if( n.GraphProps.text_box.TerminalAssignmentDiagram != null )
                                        s = SharedResources.TransProg( "~MenuItemDrawTerminalAssignmentDiagram" ) + @": " + n.GraphProps.text_box.TerminalAssignmentDiagram._f65a_;
                                }
                                else if( n.objectType == FTObject.ObjectType._e13b_ )
                                {
                                    s = SharedResources.TransProg( "~TitleStateDiagram" );

                                    if( n.GraphProps._e13b_ != null && !string.IsNullOrEmpty( n.GraphProps._e13b_._f20b4_ ) )
                                        s += @": " + n.GraphProps._e13b_._f20b4_;
                                }
                                else
                                {
                                    s = string.Empty;
                                    if( !string.IsNullOrEmpty( n.designation )
                                        && !n.designation.StartsWith( @"?" ) )
                                        s = n.designation;

                                    if( !string.IsNullOrEmpty( n.DKI.description ) )
                                    {
                                        if( !string.IsNullOrEmpty( s ) )
                                            s = s + @": ";
                                        s = s + n.DKI.description;
                                    }

                                    try
                                    {
                                        // For a bitmap with the _f90e_ flag, the first primitive's
                                        // image_link is appended in brackets. Any exception from
                                        // reading Layers[0] or Primitives[0] is ignored and leaves
                                        // the text unchanged.
                                        if( n.objectType == FTObject.ObjectType.Bitmap && !string.IsNullOrEmpty( n.GraphProps.Layers[0].Primitives[0].image_link ) && n.GraphProps.Layers[0].Primitives[0]._f90e_ )
                                            s = s + " (" + n.GraphProps.Layers[0].Primitives[0].image_link + @")";
                                    }
                                    catch { }
                                }
                            }
                            catch
                            {
                                s = string.Empty;
                            }

                            // Adds the new hover's bounds for redraw. The old object's bounds are
                            // added at the end.
                            invalidate_list.Add( n.GraphProps._f2751_() );
                        }

                        is_text = true;
                    }

                    if( n == null )
                    {
                        // Text objects are tested only when no component was hit. The status shows
                        // the first entry of the text box's _f276a_ array.
                        _f2ba_ = _f3f9_( x / zoom, y / zoom );
                        if( _f2ba_ != null && _f2ba_.GraphProps.text_box._f276a_ != null &&
                            _f2ba_.GraphProps.text_box._f276a_.Length > 0 )
                        {
                            s = _f2ba_.GraphProps.text_box._f276a_[0];
                            try
                            {
                                // Keys starting with "~" are translated with TranslateTo, using
                                // the value _f288_._f212a_ returns for the owning project. A
                                // failed translation keeps the raw key.
                                if( s != null && s.StartsWith( "~" ) )
                                    s = SharedResources.TranslateTo( s, _f288_._f212a_( ParentWnd.FindOwningProject( _f288_ ) ) );
                            }
                            catch { }

                            invalidate_list.Add( _f2ba_.GraphProps._f2751_() );
                            // The hit is remembered in _f2bb_ so that the next call invalidates
                            // and clears it. _f2bd_ plays the same role for _f3fa_ hits.
                            _f2bb_ = _f2ba_;
                            is_text = true;
                        }

                        if( _f2ba_ == null )
                        {
                            _f2bc_ = _f3fa_( x / zoom, y / zoom );
                            if( _f2bc_ != null )
                            {
                                invalidate_list.Add( _f2bc_.GraphProps._f2751_() );
                                _f2bd_ = _f2bc_;
                            }
                        }

                        // When nothing is under the cursor, _f10e2_ is restored from _f10e5_ and
                        // the menu commands are rechecked.
                        if( ParentWnd._f10e5_ != ParentWnd._f10e2_ )
                        {
                            ParentWnd._f10e2_ = ParentWnd._f10e5_;
                            ParentWnd.CheckCurrentMenuCommands();
                        }
                    }
                }

                try
                {
                    // In the drawing modes listed here, the status text becomes "<Draw>: <item>",
                    // or "<Draw>: <Dimension>: <kind>" for dimension modes. This replaces any
                    // object text built above. Each listed mode has its own branch. The whole
                    // block runs only when no connector is hovered.
                    if( _f296_ == EditMode._ee_ || _f296_ == EditMode._e10_ || _f296_ == EditMode._e23_
                        || _f296_ == EditMode.DrawPolyLine || _f296_ == EditMode.DrawRectangle
                        || _f296_ == EditMode.DrawCircle || _f296_ == EditMode.DrawEllipse
                        || _f296_ == EditMode.DrawText || _f296_ == EditMode.DrawImage
                        || _f296_ == EditMode._e12_ || _f296_ == EditMode._e13_ || _f296_ == EditMode._e14_ || _f296_ == EditMode._e15_ || _f296_ == EditMode._e17_ || _f296_ == EditMode._e16_ || _f296_ == EditMode._e29_
                        || _f296_ == EditMode._e11_ || _f296_ == EditMode._e1e_ || _f296_ == EditMode._e1f_
                        || _f296_ == EditMode._e20_ || _f296_ == EditMode._e21_ || _f296_ == EditMode._e22_ )
                    {
                        if( _f296_ == EditMode._e10_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawLine" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e23_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawElectricCable" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawPolyLine )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawPolyLine" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawRectangle )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawRectangle" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawCircle )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawCircle" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawEllipse )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawEllipse" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawText )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawText" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e12_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawPartsList" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e13_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawTerminalAssignmentDiagram" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e14_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawElectricCableMap" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e15_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawElectricCableList" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e17_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawPneumaticTubeList" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e16_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawElectricWiringList" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e29_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawFlexList" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e11_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawStaticTable" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode.DrawImage )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawImage" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._ee_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDrawConductionLine" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e1e_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDimension" ) + @": " + SharedResources.TransProg( "~MenuItemDimensionHorizontal" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e1f_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDimension" ) + @": " + SharedResources.TransProg( "~MenuItemDimensionVertical" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e20_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDimension" ) + @": " + SharedResources.TransProg( "~MenuItemDimensionAlign" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e21_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDimension" ) + @": " + SharedResources.TransProg( "~MenuItemDimensionAngular" );
                            is_text = true;
                        }
                        else if( _f296_ == EditMode._e22_ )
                        {
                            s = SharedResources.TransProg( "~MenuItemDraw" ) + @": " + SharedResources.TransProg( "~MenuItemDimension" ) + @": " + SharedResources.TransProg( "~MenuItemDimensionFlag" );
                            is_text = true;
                        }
                    }
                }
                catch { }
            }

            // The text is sent only when something changed and the circuit state _f2023_ is None.
            if( is_text && _f288_._f2023_ == FTCircuit._f2022_.None )
                ParentWnd._f134c_( s );

            if( old_connector != _f2ae_ && old_connector != null )
            {
                PointD p = old_connector.Origin;
                // The old connector's highlight is cleared with a 10×10 box at its origin.
                invalidate_list.Add( new RectangleD( p.X, p.Y, 10.0, 10.0 ) );
            }

            // Each segment of the old line gets its own rectangle, shifted by the connector origin
            // plus 5 and padded by 2 on every side. Example: origin (100,200) and a segment from
            // (0,0) to (30,0) give rectangle (103,203,34,4).
            if( old_line != _f2af_ && old_line != null )
            {
                PointD p = old_line.connector.Origin;
                double x0 = p.X + 5.0;
                double y0 = p.Y + 5.0;

                for( int ii = 1; ii < old_line.GraphProps.point.Count; ii++ )
                {
                    PointD p0 = old_line.Point( ii - 1 );
                    PointD p1 = old_line.Point( ii );
                    double l = Math.Min( p0.X, p1.X );
                    double t = Math.Min( p0.Y, p1.Y );
                    double w = Math.Abs( p0.X - p1.X );
                    double h = Math.Abs( p0.Y - p1.Y );

                    invalidate_list.Add( new RectangleD( x0 + l - 2.0, y0 + t - 2.0, w + 4.0, h + 4.0 ) );
                }
            }

            if( old_temp_object != temp_object && old_temp_object != null )
                invalidate_list.Add( old_temp_object.GraphProps._f2751_() );

            // InvalidateAllViews is called only when at least one area was collected, passing true
            // as its second argument.
            if( invalidate_list.Count > 0 )
                InvalidateAllViews( invalidate_list.ToArray(), true );
        }

        /// <summary>
        /// Convenience overload taking a Point in panel pixels.
        /// </summary>
        public void StartEdit( Point p, Panel panel )
        {
            StartEdit( p.X, p.Y, panel );
        }

        /// <summary>
        /// Starts a rectangle at p converted to drawing units, with the (int) cast dropping any
        /// fraction. Example: p (200,100) at zoom 2 gives (100,50). The size is zero, _f28f_ is set
        /// and the mode becomes _e3_ before _f288_._f21c0_() is called.
        /// </summary>
        public void StartEdit_1( Point p )
        {
            _f291_.X = ( int )( p.X / zoom );
            _f291_.Y = ( int )( p.Y / zoom );
            _f291_.Width = _f291_.Height = 0;
            _f28f_ = true;
            _f296_ = EditMode._e3_;
            _f288_._f21c0_();
        }

        public bool Is_hot_link_found() => hot_link_found;
        /// <summary>
        /// Only sets hot_link_found to true; nothing here clears it again.
        /// </summary>
        public void spotlight_ref() => hot_link_found = true;
        /// <summary>
        /// Stores the terminal strip designation, the next terminal designation, the flags and the
        /// terminal layer in the fields _f492_ through _f499_ for later use. Nothing here checks
        /// the values.
        /// </summary>
        public void SetTerminalInfo( string terminal_strip_designation, string next_terminal_designation, bool flag_1, bool flag_2, bool flag_3, int terminal_layer, bool flag_4, bool flag_5 )
        {
            _f492_ = terminal_strip_designation;
            _f493_ = next_terminal_designation;
            _f494_ = flag_1;
            _f495_ = flag_2;
            _f496_ = flag_3;
            _f497_ = terminal_layer;
            _f498_ = flag_4;
            _f499_ = flag_5;
        }
    }
}
