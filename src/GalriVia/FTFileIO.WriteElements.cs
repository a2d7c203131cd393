/*
 * Writes parts of the model into the XML writer `output`: connectors, connections between a
 * connector and its partner, drawing primitives, parameters, hyperlinks and attributes. Most
 * optional values are written only when they differ from a default: black colour, transparent
 * fill, standard line style, no line cap, thickness `_f252d_`, rotation 0, scale 1. Every element
 * opened by `TryWriteStartElement` or `output.WriteStartElement` is closed by a matching
 * `output.WriteEndElement`, so any new branch must keep starts and ends paired. The connection
 * writer builds its end names from each connector's `_f2b08_`, and in this file only the connector
 * writer fills that field when it is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace GalriVia
{
	public partial class FTFileIO
	{

		/// <summary>
		/// Writes nothing unless the connector has both a component and a layer. When `_f2b08_` is
		/// empty, it builds an identifier and stores it on the connector, so later writes and the
		/// connection writer reuse the same name. `mo_mappings` is shared across calls and keeps
		/// the names already taken.
		/// </summary>
		private void _f3868_ ( FTConnector con, int id, Dictionary<string, FTConnector> mo_mappings, bool save_selection_flag )
		{
			FTComponent component = con.component;
			if ( component != null )
			{
				FTComponent.ComponentGraphics.GraphicsLayer layer = con.layer;
				if ( layer != null )
				{
					TryWriteStartElement ( _f3556_ );
					if ( con._f2b08_ == null || con._f2b08_.Length < 1 )
					{
						// Tries the layer name plus a suffix, starting at `id` and counting up
						// until the name is free. Example: layer "L", id 3, with "L.3" already
						// mapped; "L.3" is taken, then "L.4" is free and is kept.
						int suffix = id;
						do
						{
							con._f2b08_ = layer.name + "." + suffix.ToString ( );
							suffix++;
						} while ( mo_mappings.ContainsKey ( con._f2b08_ ) );
					}
					// A preset name that is already in the map is not added again, so the map
					// keeps the connector that registered it first.
					if ( !mo_mappings.ContainsKey ( con._f2b08_ ) )
						mo_mappings.Add ( con._f2b08_, con );
					WriteStringAttribute ( TagIdent, con._f2b08_ );
					// This attribute always uses the original `id`, not the suffix found above. In
					// the example it is "L.3" while the identifier is "L.4".
					WriteStringAttribute ( _f35bb_, layer.name + "." + id.ToString ( ) );

					// Bit 1 stands for `show_p` and bit 2 for `show_q`, so both set gives 3. When
					// the value is 0 the attribute is left out.
					int flow_flags = 0;
					if ( con.show_p )
						flow_flags |= 1;
					if ( con.show_q )
						flow_flags |= 2;
					if ( flow_flags != 0 )
						WriteIntAttribute ( _f3595_, flow_flags );

					// The nested block opens only when `_f8e1_` is set, or `editable` or `_f2ae9_`
					// is true. A description or other field alone does not cause any of the
					// children below to be written.
					if ( con._f2b00_ != null && ( con._f2b00_._f8e1_ != null || con._f2b00_.editable || con._f2b00_._f2ae9_ ) )
					{
						TryWriteStartElement ( _f35f7_ );
						if ( con._f2b00_._f8e1_ != null )
						{
							output.WriteStartElement ( TagType );
							WriteStringAttribute ( TagValue, con._f2b00_._f8e1_ );
							output.WriteEndElement ( );
						}
						// This child is written when `_f2aec_` is false, and it carries `TagRight`
						// as its value.
						if ( !con._f2b00_._f2aec_ )
						{
							output.WriteStartElement ( _f3509_ );
							WriteStringAttribute ( TagValue, TagRight );
							output.WriteEndElement ( );
						}
						if ( con._f2b00_.description != null )
						{
							output.WriteStartElement ( _f35f9_ );
							WriteStringAttribute ( TagValue, con._f2b00_.description );
							output.WriteEndElement ( );
						}
						if ( con._f2b00_.editable )
						{
							output.WriteStartElement ( _f3615_ );
							WriteBoolAttribute ( TagValue, con._f2b00_.editable );
							output.WriteEndElement ( );
						}
						if ( con._f2b00_._f2ae9_ )
						{
							output.WriteStartElement ( _f35f8_ );
							WriteBoolAttribute ( TagValue, con._f2b00_._f2ae9_ );
							output.WriteEndElement ( );
						}
						// Written only for the non-default case, so the stored value is always
						// false.
						if ( !con._f2b00_._f2419_ )
						{
							output.WriteStartElement ( _f35e9_ );
							WriteBoolAttribute ( TagValue, con._f2b00_._f2419_ );
							output.WriteEndElement ( );
						}
						if ( con._f2b00_._f85_ != null )
						{
							output.WriteStartElement ( _f36b2_ );
							if ( con._f2b00_._f85_ != null )
								output.WriteAttributeString ( TagValue, con._f2b00_._f85_ );
							// Positive values only. For example, `_f2aea_` = 12 becomes "O12", the
							// same "O" plus number form used for references elsewhere in this
							// file.
							if ( con._f2b00_._f82_ > 0L )
								_f3744_ ( _f36b0_, con._f2b00_._f82_ );
							if ( con._f2b00_._f2aea_ > 0L )
								WriteStringAttribute ( _f36b3_, "O" + con._f2b00_._f2aea_.ToString ( ) );
							output.WriteEndElement ( );
						}
						// This closes the element opened by TryWriteStartElement(_f35f7_). The next line closes
						// the connector element opened at the top.
						output.WriteEndElement ( );
					}
					// Closes the connector element that was opened at the top of this branch.
					output.WriteEndElement ( );
				}
			}
		}

		/// <summary>
		/// Requires the connector's component, a partner, the partner's component and a layer;
		/// otherwise writes nothing. When a line is attached, a line element is written first and
		/// then the connection element as its sibling. The connection refers back to the line
		/// through the same "O" plus ID text.
		/// </summary>
		private void _f386a_ ( FTConnector con, bool save_selection_flag )
		{
			FTComponent component = con.component;
			FTConnector partner = con.connection;
			FTComponent partner_component = partner != null ? partner.component : null;
			if ( component != null && partner != null && partner_component != null )
			{
				FTComponent.ComponentGraphics.GraphicsLayer layer = con.layer;
				if ( layer != null )
				{
					if ( con.line != null )
					{
						FTLine line = con.line;
						TryWriteStartElement ( _f3528_ );
						// For example, a line with ID 57 gets "O57". The connection element below
						// repeats this text so the two can be matched.
						WriteStringAttribute ( TagIdent, "O" + line.ID.ToString ( ) );
						if ( line._f261a_ != null && !string.IsNullOrEmpty ( line._f261a_.MoName ) )
							WriteStringAttribute ( _f35b9_, line._f261a_.MoName );
						// The sub-element appears only when a flag is off its default: `_f91d_`
						// true, or `_f29dd_` or `_f91f_` false. Each attribute is then written
						// only for its own non-default value.
						if ( line._f261a_ != null && ( line._f261a_._f91d_ || !line._f261a_._f29dd_ || !line._f261a_._f91f_ ) )
						{
							TryWriteStartElement ( _f364e_ );
							if ( line._f261a_._f91d_ )
								WriteBoolAttribute ( TagName, line._f261a_._f91d_ );
							if ( !line._f261a_._f29dd_ )
								WriteBoolAttribute ( _f366d_, line._f261a_._f29dd_ );
							if ( !line._f261a_._f91f_ )
								WriteBoolAttribute ( _f366c_, line._f261a_._f91f_ );
							output.WriteEndElement ( );
						}
						// Writes the part number, then `_f133c_`, designation, description, and
						// finally each attribute that the DKI object enumerates. Attributes go
						// through `_f386e_`, which skips those with neither id nor name.
						if ( line.DKI != null )
						{
							TryWriteStartElement ( _f35e1_ );
							if ( !string.IsNullOrEmpty ( line.DKI.part_nr ) )
							{
								output.WriteStartElement ( _f35e3_ );
								output.WriteAttributeString ( TagValue, line.DKI.part_nr );
								output.WriteEndElement ( );
							}
							if ( line.DKI._f133c_ != null )
							{
								output.WriteStartElement ( _f3592_ );
								output.WriteAttributeString ( TagValue, line.DKI._f133c_ );
								output.WriteEndElement ( );
							}
							// The designation element is written when there is a designation or
							// `_f21cd_` is true. The "O" plus ID reference to `_f262c_` goes only
							// inside this element.
							if ( line.designation != null || line._f21cd_ )
							{
								output.WriteStartElement ( _f35e5_ );
								if ( line.designation != null )
									output.WriteAttributeString ( TagValue, line.designation );
								if ( line._f262c_ != null )
									output.WriteAttributeString ( _f35ba_, "O" + line._f262c_.ID.ToString ( ) );
								if ( line._f21cd_ )
									WriteBoolAttribute ( _f36d0_, line._f21cd_ );
								output.WriteEndElement ( );
							}
							if ( !string.IsNullOrEmpty ( line.DKI.description ) )
							{
								output.WriteStartElement ( _f35f9_ );
								output.WriteAttributeString ( TagValue, line.DKI.description );
								output.WriteEndElement ( );
							}
							foreach ( FTComponent.ComponentAttribute attribute in line.DKI )
								_f386e_ ( attribute, save_selection_flag );
							output.WriteEndElement ( );
						}
						// An empty or missing list writes no element at all.
						if ( line._f2ad1_ != null && line._f2ad1_.Count > 0 )
						{
							TryWriteStartElement ( _f35e2_ );
							foreach ( FTComponent.ComponentAttribute attribute in line._f2ad1_ )
								_f386e_ ( attribute, save_selection_flag );
							output.WriteEndElement ( );
						}
						if ( line._f266e_ != null )
						{
							TryWriteStartElement ( _f3590_ );
							// For the Wire type only the type attribute is written. For other
							// types the level is written only when it is not 1.
							if ( line._f266e_.type == FTLine._c125_._f266c_.Wire )
								WriteStringAttribute ( TagType, _f3591_ );
							else if ( line._f266e_.level != 1 )
								WriteIntAttribute ( _f3568_, line._f266e_.level );
							output.WriteEndElement ( );
						}
						// The element is written only when either `_f2630_` or `_f2636_` is
						// positive. The `_f1d71_` child is therefore never written without one of
						// them.
						if ( line.Wire != null && ( line.Wire._f2630_ > 0L || line.Wire._f2636_ > 0L ) )
						{
							TryWriteStartElement ( _f3645_ );
							if ( line.Wire._f1d71_ )
							{
								output.WriteStartElement ( _f36b4_ );
								WriteBoolAttribute ( TagValue, line.Wire._f1d71_ );
								output.WriteEndElement ( );
							}
							if ( line.Wire._f2630_ > 0L )
							{
								output.WriteStartElement ( _f36b0_ );
								output.WriteAttributeString ( _f35bb_, line.Wire._f2633_ );
								output.WriteEndElement ( );
							}
							if ( line.Wire._f2636_ > 0L )
							{
								output.WriteStartElement ( _f36b1_ );
								output.WriteAttributeString ( _f35bb_, line.Wire._f2639_ );
								output.WriteEndElement ( );
							}
							output.WriteEndElement ( );
						}
						// Parameters are written straight into the line element. `_f386c_` may
						// skip some of them.
						if ( line._f261a_ != null && line._f261a_.Parameter != null )
						{
							foreach ( ComponentLibrary.ComponentClass.ParameterBase param in line._f261a_.Parameter.Values )
								_f386c_ ( param );
						}
						// Closes the line element, so the connection element that follows is its
						// sibling.
						output.WriteEndElement ( );
					}

					TryWriteStartElement ( _f35bc_ );
					// Example: component 5 with connector "L.4" and partner component 9 with "R.1"
					// give "O5.L.4" and "O9.R.1". The identifier is then "O5.L.4_O9.R.1".
					string from_name = "O" + component.ID + "." + con._f2b08_;
					WriteStringAttribute ( _f35bd_, from_name );
					string to_name = "O" + partner_component.ID + "." + partner._f2b08_;
					WriteStringAttribute ( _f35be_, to_name );
					WriteStringAttribute ( TagIdent, from_name + "_" + to_name );

					// Geometry and style are written only when the line has at least one point.
					// Otherwise the element holds just the two ends and the identifier.
					if ( con.line != null && con.line.GraphProps.point.Count > 0 )
					{
						FTLine line = con.line;
						WriteStringAttribute ( _f3576_, "O" + line.ID.ToString ( ) );
						if ( save_selection_flag )
							_f3744_ ( _f35b7_, line.ID );
						// Capacity is estimated at 20 characters per point. The builder still
						// grows if more are needed.
						StringBuilder points = new StringBuilder ( line.GraphProps.point.Count * 20 );
						for ( int i = 0; i < line.GraphProps.point.Count; i++ )
						{
							PointD point = line.GraphProps.point[i];
							if ( i > 0 )
								points.Append ( " " );
							// Produces space-separated "X,Y" pairs in G format through the `_f3a_`
							// format provider, for example "10,20 30,20".
							points.AppendFormat ( _f3a_, "{0:G},{1:G}", point.X, point.Y );
						}
						WriteStringAttribute ( _f354e_, points.ToString ( ) );
						if ( line.GraphProps._f265a_ )
							WriteBoolAttribute ( _f36b5_, line.GraphProps._f265a_ );
						if ( line._f64d_ )
							WriteBoolAttribute ( _f362c_, line._f64d_ );
						// Written every time, with no default check, unlike the attributes around
						// it.
						WriteBoolAttribute ( _f3640_, line.display_in_tube_or_wiring_lists );
						if ( line.GraphProps.color.ToArgb ( ) != Color.Black.ToArgb ( ) )
							WriteColorAttribute ( TagColor, line.GraphProps.color );
						if ( line.GraphProps.style != LineStyle.STY_STDLINE )
							_f3730_ ( TagStyle, line.GraphProps.style );
						if ( !FTCompare.AlmostEqual ( line.GraphProps.thickness, _f252d_ ) )
							WriteDoubleAttribute ( _f353b_, line.GraphProps.thickness );
						if ( line.GraphProps.layer != 1 )
							WriteIntAttribute ( _f3614_, line.GraphProps.layer );
						if ( line.GraphProps._f2654_ )
							WriteBoolAttribute ( _f36b4_, line.GraphProps._f2654_ );
						if ( line.GraphProps._f265c_ != LineCapStyle.CAP_NONE )
							_f374d_ ( _f3538_, line.GraphProps._f265c_ );
						if ( line.GraphProps._f265d_ != LineCapStyle.CAP_NONE )
							_f374d_ ( _f3539_, line.GraphProps._f265d_ );
						// Selection is saved only when requested and the line is selected. The
						// index is written only when it falls in the range 0 to point count minus
						// one.
						if ( save_selection_flag && line.GraphProps.state == FTLine._c124_.State.Selected )
						{
							WriteBoolAttribute ( _f3617_, true );
							if ( line.GraphProps._f1046_ >= 0 && line.GraphProps._f1046_ < line.GraphProps.point.Count )
								WriteIntAttribute ( _f3618_, line.GraphProps._f1046_ );
						}
					}
					// Closes the connection element, whether or not a line was attached.
					output.WriteEndElement ( );
				}
			}
		}

		/// <summary>
		/// Writes one element per primitive according to its shape kind. Kinds that are not handled
		/// write nothing. When both `_f3700_` and `_f3702_` are set, line and polyline coordinates
		/// are written as BinHex content instead of attributes. All attributes must come before
		/// that content, because an `XmlWriter` cannot add attributes once content has been
		/// written.
		/// </summary>
		private void _f386b_ ( FTComponent.ComponentGraphics.GraphicsLayer.Primitive prim, Dictionary<string, int> bin_ref, Hashtable ref_names )
		{
			switch ( prim.ShapeKind )
			{
				default:
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line:
					TryWriteStartElement ( _f3528_ );
					if ( !_f3700_ || !_f3702_ )
					{
						WriteDoubleAttribute ( _f352a_, prim.x1 );
						WriteDoubleAttribute ( _f352b_, prim.y1 );
						// The end point is left out on an axis where it almost equals the start.
						// Example: from (0,5) to (10,5) writes x2 but no y2.
						if ( !FTCompare.AlmostEqual ( prim.x1, prim.x2 ) )
							WriteDoubleAttribute ( _f352c_, prim.x2 );
						if ( !FTCompare.AlmostEqual ( prim.y1, prim.y2 ) )
							WriteDoubleAttribute ( _f352d_, prim.y2 );
					}
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					if ( prim._f265c_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3538_, prim._f265c_ );
					if ( prim._f265d_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3539_, prim._f265d_ );
					if ( prim._f27a2_ )
						WriteBoolAttribute ( _f36c3_, true );
					if ( _f3700_ && _f3702_ )
					{
						// The order is x1, x2, y1, y2. Four 8-byte doubles give the 32 bytes
						// passed to `_f3864_` and `WriteBinHex`.
						double[] coords = new double[4];
						coords[0] = prim.x1;
						coords[1] = prim.x2;
						coords[2] = prim.y1;
						coords[3] = prim.y2;
						int byte_count = 32;
						output.WriteBinHex ( _f3864_ ( coords, byte_count ), 0, byte_count );
					}
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Marker:
					TryWriteStartElement ( _f3541_ );
					WriteDoubleAttribute ( _f352a_, prim.x1 );
					WriteDoubleAttribute ( _f352b_, prim.y1 );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim.comment != null && prim.comment.Length > 0 )
						WriteStringAttribute ( _f360b_, prim.comment );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle:
					TryWriteStartElement ( _f353a_ );
					WriteDoubleAttribute ( _f352a_, prim.x1 );
					WriteDoubleAttribute ( _f352b_, prim.y1 );
					WriteDoubleAttribute ( _f353b_, prim.w );
					WriteDoubleAttribute ( TagHeight, prim.h );
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					// The second background colour is written only when it is non-transparent and
					// differs from the first. `_f27a3_` below is written only under the same
					// difference between the two colours.
					if ( prim.bg_color2.ToArgb ( ) != Color.Transparent.ToArgb ( ) && prim._f20b0_.ToArgb ( ) != prim.bg_color2.ToArgb ( ) )
						WriteColorAttribute ( _f36e3_, prim.bg_color2 );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					if ( prim._f27a3_ != 0 && prim._f20b0_.ToArgb ( ) != prim.bg_color2.ToArgb ( ) )
						_f3731_ ( _f36e1_, prim._f27a3_ );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15f_:
					TryWriteStartElement ( _f3583_ );
					WriteDoubleAttribute ( _f352a_, prim.x1 );
					WriteDoubleAttribute ( _f352b_, prim.y1 );
					WriteDoubleAttribute ( _f353b_, prim.w );
					WriteDoubleAttribute ( TagHeight, prim.h );
					// When `_f90e_` is set the link text is written as it stands. Otherwise it
					// becomes `_f3667_` plus the index found in `bin_ref`, and if the link is not
					// in `bin_ref` no image attribute is written.
					if ( prim._f90e_ )
						WriteStringAttribute ( _f3584_, prim.image_link );
					else if ( bin_ref != null && bin_ref.ContainsKey ( prim.image_link ) )
						WriteStringAttribute ( _f3664_, _f3667_ + bin_ref[prim.image_link].ToString ( ) );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15e_:
					// Needs at least two X and two Y values, or nothing is written. The loop
					// indexes `PointsY` by `PointsX` length, so `PointsY` must be at least as long
					// as `PointsX`.
					if ( prim.PointsX.Length > 1 && prim.PointsY.Length > 1 )
					{
						TryWriteStartElement ( _f354d_ );
						if ( !_f3700_ || !_f3702_ )
						{
							StringBuilder points = new StringBuilder ( prim.PointsX.Length * 20 );
							for ( int i = 0; i < prim.PointsX.Length; i++ )
							{
								if ( i > 0 )
									points.Append ( " " );
								points.AppendFormat ( _f3a_, "{0:G},{1:G}", prim.PointsX[i], prim.PointsY[i] );
							}
							WriteStringAttribute ( _f354e_, points.ToString ( ) );
						}
						if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
							WriteDoubleAttribute ( _f352e_, prim.thickness );
						if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
							WriteColorAttribute ( TagColor, prim._f24eb_ );
						if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
							WriteColorAttribute ( _f353d_, prim._f20b0_ );
						if ( prim.style != LineStyle.STY_STDLINE )
							_f3730_ ( TagStyle, prim.style );
						if ( prim._f265c_ != LineCapStyle.CAP_NONE )
							_f374d_ ( _f3538_, prim._f265c_ );
						if ( prim._f265d_ != LineCapStyle.CAP_NONE )
							_f374d_ ( _f3539_, prim._f265d_ );
						if ( _f3700_ && _f3702_ )
						{
							// Eight bytes per coordinate, for example 3 points gives 24 bytes per
							// array. The count attribute is written before the X block and then
							// the Y block are emitted as content.
							int byte_count = prim.PointsX.Length * 8;
							WriteIntAttribute ( _f35fe_, prim.PointsX.Length );
							output.WriteBinHex ( _f3864_ ( prim.PointsX, byte_count ), 0, byte_count );
							output.WriteBinHex ( _f3864_ ( prim.PointsY, byte_count ), 0, byte_count );
						}
						output.WriteEndElement ( );
						return;
					}
					break;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Circle:
					TryWriteStartElement ( _f3540_ );
					WriteDoubleAttribute ( _f3542_, prim.x1 );
					WriteDoubleAttribute ( _f3543_, prim.y1 );
					WriteDoubleAttribute ( _f3544_, prim.r1 );
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					// The attribute is written with the value false when `_f27a6_` is true.
					if ( prim._f27a6_ )
						WriteBoolAttribute ( _f36ca_, false );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc:
					TryWriteStartElement ( _f3545_ );
					WriteDoubleAttribute ( _f3542_, prim.x1 );
					WriteDoubleAttribute ( _f3543_, prim.y1 );
					WriteDoubleAttribute ( _f3544_, prim.r1 );
					WriteDoubleAttribute ( _f3546_, prim.StartAngle );
					WriteDoubleAttribute ( _f3547_, prim.end );
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					if ( prim._f265c_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3538_, prim._f265c_ );
					if ( prim._f265d_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3539_, prim._f265d_ );
					if ( prim._f27a6_ )
						WriteBoolAttribute ( _f36ca_, false );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Ellipse:
					TryWriteStartElement ( _f3548_ );
					WriteDoubleAttribute ( _f3542_, prim.x1 );
					WriteDoubleAttribute ( _f3543_, prim.y1 );
					WriteDoubleAttribute ( _f3549_, prim.r1 );
					WriteDoubleAttribute ( _f354a_, prim._f2797_ );
					// Rotation is written only when it is not almost 0. The same rule applies to
					// arcs, text and the next ellipse kind.
					if ( !FTCompare.AlmostEqual ( prim.Rotation, 0f ) )
						WriteDoubleAttribute ( _f354b_, prim.Rotation );
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					if ( prim._f27a6_ )
						WriteBoolAttribute ( _f36ca_, false );
					output.WriteEndElement ( );
					return;

				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e160_:
					TryWriteStartElement ( _f354c_ );
					WriteDoubleAttribute ( _f3542_, prim.x1 );
					WriteDoubleAttribute ( _f3543_, prim.y1 );
					WriteDoubleAttribute ( _f3549_, prim.r1 );
					WriteDoubleAttribute ( _f354a_, prim._f2797_ );
					WriteDoubleAttribute ( _f3546_, prim.StartAngle );
					WriteDoubleAttribute ( _f3547_, prim.end );
					if ( !FTCompare.AlmostEqual ( prim.Rotation, 0f ) )
						WriteDoubleAttribute ( _f354b_, prim.Rotation );
					if ( !FTCompare.AlmostEqual ( prim.thickness, _f252d_ ) )
						WriteDoubleAttribute ( _f352e_, prim.thickness );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					if ( prim.style != LineStyle.STY_STDLINE )
						_f3730_ ( TagStyle, prim.style );
					if ( prim._f265c_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3538_, prim._f265c_ );
					if ( prim._f265d_ != LineCapStyle.CAP_NONE )
						_f374d_ ( _f3539_, prim._f265d_ );
					if ( prim._f27a6_ )
						WriteBoolAttribute ( _f36ca_, false );
					output.WriteEndElement ( );
					return;

				// Position comes from `_f5db_`/`_f5ea_` and height from `_f97_`. The defaults left
				// out are style 0, left alignment, centre alignment, rotation 0 and the two scales
				// at 1.
				case FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text:
					TryWriteStartElement ( _f354f_ );
					WriteDoubleAttribute ( _f352a_, prim._f5db_ );
					WriteDoubleAttribute ( _f352b_, prim._f5ea_ );
					WriteDoubleAttribute ( TagHeight, prim._f97_ );
					WriteStringAttribute ( _f3551_, prim.font_name );
					if ( prim._fade_ != 0 )
						_f3747_ ( TagStyle, prim._fade_ );
					if ( prim._f2773_ != FTComponent.ComponentGraphics.HorizontalAlign.Left )
						_f3749_ ( _f3553_, prim._f2773_ );
					if ( prim._f2774_ != FTComponent.ComponentGraphics.VerticalAlign.Center )
						_f374a_ ( _f3554_, prim._f2774_ );
					if ( !FTCompare.AlmostEqual ( prim.Rotation, 0f ) )
						WriteDoubleAttribute ( _f354b_, prim.Rotation );
					if ( !FTCompare.AlmostEqual ( prim._f2785_, 1f ) )
						WriteDoubleAttribute ( _f3555_, prim._f2785_ );
					if ( !FTCompare.AlmostEqual ( prim._f27a9_, 1f ) )
						WriteDoubleAttribute ( _f36eb_, prim._f27a9_ );
					if ( prim._f24eb_.ToArgb ( ) != Color.Black.ToArgb ( ) )
						WriteColorAttribute ( TagColor, prim._f24eb_ );
					if ( prim._f20b0_.ToArgb ( ) != Color.Transparent.ToArgb ( ) )
						WriteColorAttribute ( _f353d_, prim._f20b0_ );
					// The reference name is looked up in `ref_names` by `_fac4_`. It is written
					// only for positive keys found in the table.
					if ( ref_names != null && prim._fac4_ > 0L && ref_names.ContainsKey ( prim._fac4_ ) )
						WriteStringAttribute ( _f35bb_, (string) ref_names[prim._fac4_] );
					if ( prim._f27a8_ )
						WriteBoolAttribute ( _f36d5_, prim._f27a8_ );
					// The text lines are written through `WriteStringArray` under the same tag as
					// the enclosing text element.
					if ( prim.Lines != null )
						WriteStringArray ( _f354f_, prim.Lines );
					output.WriteEndElement ( );
					break;
			}
		}

		/// <summary>
		/// Skips static parameters. It also skips output parameters that have no `_f9d6_`, no unit
		/// and no `_f9d2_`, since nothing else would go into their element.
		/// </summary>
		private void _f386c_ ( ComponentLibrary.ComponentClass.ParameterBase param )
		{
			if ( param._f2d64_ == ComponentLibrary.ComponentClass.ParameterBase._f2d63_.Static )
				return;

			if ( param._f2d64_ == ComponentLibrary.ComponentClass.ParameterBase._f2d63_.Output
				&& string.IsNullOrEmpty ( param._f9d6_ )
				&& string.IsNullOrEmpty ( param.unit.GetUnitString ( ) )
				&& string.IsNullOrEmpty ( param._f9d2_ ) )
				return;

			// The element name comes from the parameter itself, so different parameter types
			// produce different tags.
			output.WriteStartElement ( param._f2dc1_ ( ) );
			output.WriteAttributeString ( TagIdent, param.name );
			// Output parameters get no value attribute.
			if ( param._f2d64_ != ComponentLibrary.ComponentClass.ParameterBase._f2d63_.Output )
				output.WriteAttributeString ( TagValue, param.GetValueString ( -1 ) );
			string unit_string = param.unit.GetUnitString ( );
			if ( !string.IsNullOrEmpty ( unit_string ) )
				output.WriteAttributeString ( _f366c_, unit_string );
			if ( !string.IsNullOrEmpty ( param._f9d6_ ) )
				output.WriteAttributeString ( _f356b_, param._f9d6_ );
			if ( !string.IsNullOrEmpty ( param._f9d2_ ) )
				output.WriteAttributeString ( _f35d0_, param._f9d2_ );
			// A NaN bound means none is set, and the attribute is left out.
			if ( !double.IsNaN ( param._f2d73_ ) )
				WriteDoubleAttribute ( _f35d1_, param._f2d73_ );
			if ( !double.IsNaN ( param._f2d74_ ) )
				WriteDoubleAttribute ( _f35d2_, param._f2d74_ );
			if ( param._f2d72_ > 0 )
				WriteBoolAttribute ( _f36d8_, true );
			// When `_f2d6b_` is true the attribute is written with the value false. Real
			// parameters also get a "recommended" attribute here.
			if ( param._f2d6b_ )
			{
				WriteBoolAttribute ( _f36cd_, !param._f2d6b_ );
				if ( param is ComponentLibrary.ComponentClass.FTParameterReal )
					output.WriteAttributeString ( "recommended", ( (ComponentLibrary.ComponentClass.FTParameterReal) param )._f2dd5_ ( -1 ) );
			}
			// Slider bounds are written only when the slider range is not a single point. Each
			// bound is written only when it differs from the parameter's own bound.
			if ( param.GetSliderMoUnitMinValue ( ) != param.GetSliderMoUnitMaxValue ( ) )
			{
				if ( param.GetSliderMoUnitMinValue ( ) != param.GetMoUnitMinValue ( ) )
					output.WriteAttributeString ( _f35d3_, param.GetSliderMinString ( unit_string, -1 ) );
				if ( param.GetSliderMoUnitMaxValue ( ) != param.GetMoUnitMaxValue ( ) )
					output.WriteAttributeString ( _f35d4_, param.GetSliderMaxString ( unit_string, -1 ) );
			}
			output.WriteEndElement ( );
		}

		/// <summary>
		/// Always writes one element. The type attribute and the target pair (a kind attribute plus
		/// `obj` under `_f35b9_` or `_f365f_`) are each omitted for enum values not listed here.
		/// </summary>
		private void _f386d_ ( FTComponent.Hyperlink ev )
		{
			output.WriteStartElement ( _f3651_ );
			switch ( ev._f2a13_ )
			{
				case FTComponent.Hyperlink._f2a11_._e161_:
					output.WriteAttributeString ( TagType, _f3652_ );
					break;
				case FTComponent.Hyperlink._f2a11_._e162_:
					output.WriteAttributeString ( TagType, _f3653_ );
					break;
				case FTComponent.Hyperlink._f2a11_._e163_:
					output.WriteAttributeString ( TagType, _f3654_ );
					break;
				case FTComponent.Hyperlink._f2a11_._e164_:
					output.WriteAttributeString ( TagType, _f3655_ );
					break;
				case FTComponent.Hyperlink._f2a11_._e165_:
					output.WriteAttributeString ( TagType, _f3656_ );
					break;
			}
			switch ( ev._fe7c_ )
			{
				case FTComponent.Hyperlink._f2a12_._e166_:
					output.WriteAttributeString ( _f3661_, _f3657_ );
					output.WriteAttributeString ( _f35b9_, ev.obj );
					break;
				case FTComponent.Hyperlink._f2a12_._e167_:
					output.WriteAttributeString ( _f3661_, _f3658_ );
					output.WriteAttributeString ( _f365f_, ev.obj );
					break;
				case FTComponent.Hyperlink._f2a12_._e168_:
					output.WriteAttributeString ( _f3661_, _f3659_ );
					output.WriteAttributeString ( _f35b9_, ev.obj );
					break;
				case FTComponent.Hyperlink._f2a12_._e169_:
					output.WriteAttributeString ( _f3661_, _f365a_ );
					output.WriteAttributeString ( _f365f_, ev.obj );
					break;
				case FTComponent.Hyperlink._f2a12_._e16a_:
					output.WriteAttributeString ( _f3661_, _f365b_ );
					output.WriteAttributeString ( _f35b9_, ev.obj );
					break;
			}
			output.WriteEndElement ( );
		}

		/// <summary>
		/// An attribute with neither id nor name writes nothing. A display name is used only
		/// together with a name.
		/// </summary>
		private void _f386e_ ( FTComponent.ComponentAttribute attrib, bool save_selection_flag )
		{
			bool has_id = !string.IsNullOrEmpty ( attrib.id );
			bool has_name = !string.IsNullOrEmpty ( attrib.name );
			bool has_display_name = has_name && !string.IsNullOrEmpty ( attrib._f2a15_ );
			if ( has_id || has_name )
			{
				output.WriteStartElement ( _f35c5_ );
				if ( has_id )
					output.WriteAttributeString ( TagIdent, attrib.id );
				if ( has_name )
				{
					// When there is a display name, the name goes under _f35b8_ and the display
					// name under TagName. When there is none, the name itself goes under TagName.
					if ( has_display_name )
					{
						output.WriteAttributeString ( _f35b8_, attrib.name );
						output.WriteAttributeString ( TagName, attrib._f2a15_ );
					}
					else
					{
						output.WriteAttributeString ( TagName, attrib.name );
					}
				}
				// Empty values and comments are left out. The reference uses the "O" plus ID form,
				// and the `_f35b7_` ID is written only when selection is being saved.
				if ( !string.IsNullOrEmpty ( attrib.value ) )
					output.WriteAttributeString ( TagValue, attrib.value );
				if ( attrib._f2a19_ )
					WriteBoolAttribute ( _f360c_, attrib._f2a19_ );
				if ( attrib.inherited )
					WriteBoolAttribute ( _f360d_, attrib.inherited );
				if ( !string.IsNullOrEmpty ( attrib.comment ) )
					output.WriteAttributeString ( _f360b_, attrib.comment );
				if ( attrib._f2a18_ != null )
					output.WriteAttributeString ( _f35ba_, "O" + attrib._f2a18_.ID.ToString ( ) );
				if ( save_selection_flag )
					_f3744_ ( _f35b7_, attrib.ID );
				output.WriteEndElement ( );
			}
		}
	}
}
