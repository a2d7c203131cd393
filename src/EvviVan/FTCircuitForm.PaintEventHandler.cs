/*
 * Paints the circuit panel by drawing into an off-screen buffer from the current
 * BufferedGraphicsContext and then copying that buffer to the screen. It first picks the mouse
 * cursor from the edit mode and from the connector, line or component under the pointer. It then
 * draws the page and grid, and walks the z-levels in enum order, drawing each visible component
 * with its connectors and the lines that start at them. After that come the edit previews, the
 * selection rectangle, pasted components and snap guides. Highlights and markers are queued in
 * animated_highlights and flushed at the foreground level and again near the end, so each flush
 * lands on top of what was drawn before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
		
	public partial class CircuitWindow : System.Windows.Forms.Form
	{
	
		//
		// DrawPanelPaint
		//
		void DrawPanelPaint(object sender, PaintEventArgs e)
		{
			// The outer catch-all means any exception ends the paint without reaching WinForms, so
			// a fault in one stage leaves a partly drawn or stale panel rather than an error.
			try {
				// Without a circuit in _f288_ there is nothing to draw, and the handler returns
				// before any buffer is allocated.
				if( _f288_==null )
					return;

				// A non-zero SharedResources.PDF handle suppresses screen painting completely,
				// before any buffer or lock is taken.
				if( SharedResources.PDF!=IntPtr.Zero )
					return;

				// High-quality smoothing is applied only when _f252c_ is set and dpi_scale is
				// below 1.5; at a scale of 1.5 or more the default mode is left in place.
				if( SharedResources._f252c_ && SharedResources.dpi_scale<1.5 )
					e.Graphics.SmoothingMode=SmoothingMode.HighQuality;

				// The invalidated region is used twice: as the clip for the buffer, and, shifted
				// by the scroll origin further down, to cull components that lie outside it.
				Rectangle PANELRECT = e.ClipRectangle;
				Panel DRAWPANEL = DrawPanel;
			
				// Declared outside the inner try so that the buffer can still be disposed after
				// that try, even when drawing throws.
				BufferedGraphics bufferedGraphics = null;
		
				try {
					// A black panel BackColor turns on gray_background, which switches black
					// connector, terminal and line colours to white and sets isGray in the draw
					// options passed to GraphProps.Draw.
					bool gray_background=FTCompare.ColorEqual(DrawPanel.BackColor , Color.Black);

					// When check_networks is on, the connect cursors also require the two
					// connectors (or the connector and the hovered line) to have the same _f1d51_
					// value.
					bool check_networks=ParentWnd.SharedSettings.check_networks;
				
					Graphics target=e.Graphics;

					BufferedGraphicsContext currentContext;
					currentContext = BufferedGraphicsManager.Current;

					// The maximum buffer is set one pixel larger than the panel in each direction,
					// for example 801x601 for an 800x600 panel, so the allocation for the whole
					// client rectangle fits inside the context's reusable buffer.
					currentContext.MaximumBuffer = new Size(DRAWPANEL.Size.Width + 1, DRAWPANEL.Size.Height + 1);

					//Sets Context, DisplayRectangle, and Buffer properties
					bufferedGraphics = currentContext.Allocate(target, DRAWPANEL.ClientRectangle);
					
					// Only the invalidated part of the buffer is cleared and repainted, because
					// every later drawing call on this Graphics is clipped to PANELRECT until the
					// grid code resets the clip.
					bufferedGraphics.Graphics.SetClip( PANELRECT );	

					// The clear colour depends on the circuit's WBT_DARK_BACKGROUND info flag and
					// not on the panel colour tested for gray_background, so the two settings can
					// disagree.
					if( (_f288_.Properties.info_flags & FTCircuitInfoFlags.WBT_DARK_BACKGROUND)==FTCircuitInfoFlags.WBT_DARK_BACKGROUND )
						bufferedGraphics.Graphics.Clear( Color.FromArgb(89,89,89) );
					else
						bufferedGraphics.Graphics.Clear( Color.FromKnownColor( KnownColor.Window ) );
				
					Graphics graphics=bufferedGraphics.Graphics;
						
					// Everything that uses the shared pens and brushes runs under this lock. The
					// buffer is copied to the screen only after the lock is released.
					lock( SharedResources._f2522_ ) {
						
						try {
							// The shared pens and brushes are read into locals once, inside the
							// lock, and then used throughout the component and connector passes.
							Pen _pen_black = SharedResources._f37a_;
							Pen _pen_gray = SharedResources.PenGray;
							Pen _pen_blue = SharedResources.BluePen;
							Pen _pen_dark_red = SharedResources.PenDarkRed;
							SolidBrush _brush_black = SharedResources._f373_;
							SolidBrush _brush_blue = SharedResources.BrushBlue;
							SolidBrush _brush_gray = SharedResources.BrushGray;
							SolidBrush _brush_red = SharedResources.RedBrush;
							SolidBrush _brush_selected = SharedResources._f378_;
							Pen _pen_selected = SharedResources._f379_;
							SolidBrush _brush_error = SharedResources.BrushError;
							Pen _pen_error = SharedResources.PenError;
							SolidBrush _brush_highlight = SharedResources.HighlightBrush;
							Pen _pen_highlight = SharedResources.PenHighlight;
							
							// Model coordinates become panel pixels as value times zoom plus
							// origin. For example, model x 100 at zoom 1.5 with origin.X -40 lands
							// at pixel 110.
							Point origin = AutoScrollPos;
							// input_zoom is a snapshot of zoom taken for this paint. Some later
							// expressions still read zoom directly, so both must agree during a
							// paint.
							double input_zoom = zoom;
							// The pointer is converted to panel client coordinates once. It drives
							// the cursor hit tests, the rubber-band previews and where the
							// measurement tooltips appear.
							Point ClientMousePosition = DrawPanel.PointToClient(Cursor.Position);

							// The zoom text is pushed to the parent only when this window is the
							// active MDI child, so inactive windows do not overwrite the shared
							// display.
							if( ParentWnd.ActiveMdiChild==this )
								ParentWnd.SetZoomText(zoom);
							
							// dc is the connector used for the cursor decision: null in
							// NormalMode, otherwise draw_con1. In insert-component mode it is
							// replaced by draw_con3 below.
							FTConnector dc=_f296_==EditMode.NormalMode?(FTConnector)null:draw_con1;

							//
							// select cursor
							//
							if( _f296_==EditMode.edEditPropertyLabels ) {
								// Property-label editing always shows labelCur, whatever lies
								// under the pointer.
								_f32e_(labelCur);

							} else {
								// cursor_set stops the general chain below from overriding a
								// cursor that was already chosen for the parametrise tool or for
								// insert mode.
								bool cursor_set=false;

								// With the parametrise tool on, the cursor depends on what lies
								// under the screen pointer. Any CircuitWindow there gives
								// parametrizeCur. With no window there, parametrizeCur is shown
								// only for a broken pipe connector that is still unconnected, and
								// _f2c7_ otherwise.
								if( parametriseTool ) {
									CircuitWindow form=ParentWnd._f11fd_(Cursor.Position);
									// If the parent's parametriseTool is null, cursor_set stays
									// false and the normal cursor chain decides instead.
									if( ParentWnd.parametriseTool != null ) {
										if( form==null ) {
											FTPipeConnector pc = ParentWnd.BrokenPipeconnectorUnderPoint(Cursor.Position);
											if( pc == null || pc.IsConnected() )
												_f32e_(_f2c7_);
											else
												_f32e_(parametrizeCur);
										} else {
											_f32e_(parametrizeCur);
										}
										cursor_set=true;
									}
								}

								// In insert-component mode, dc becomes draw_con3. If there is no
								// draw_con3 but a connector draw_con2 or a hovered line _f2af_ is
								// present, _f2c7_ is shown and the chain is skipped.
								if( !cursor_set && _f296_==EditMode.edInsertComponent ) {
									dc=draw_con3;
									if( dc==null && (draw_con2!=null || _f2af_!=null) ) {
										_f32e_(_f2c7_);
										cursor_set=true;
									}
								}

								// The branches below are tried in order and the first match wins.
								// For example, a tool cursor in edTool mode beats a hovered
								// connector, and dc is checked before draw_con2 or _f2af_.
								// Reordering them changes which cursor appears when several states
								// hold at once.
								if( !cursor_set ) {
									if( _f296_==EditMode.edTool && toolCursor!=null ) {
										_f32e_(toolCursor);

									} else if( _f296_==EditMode.edConnect && (draw_component!=null || _f2af_!=null) ) {
										_f32e_(_f2c3_);

									} else if( (_f296_==EditMode.edSplitConnect || _f296_==EditMode.edNormalConnect) && _f2af_!=null ) {
										_f32e_(_f2c3_);

									} else if( _f296_==EditMode.edEditCableColor && _f2af_!=null ) {
										_f32e_(_f2c3_);

									} else if( _f296_==EditMode.edMultiConnect && _f29e_==EditSubmode._e2f_ ) {
										if( _f2af_!=null || draw_con2!=null )
											_f32e_(_f2c6_);
										else
											_f32e_(_f2c3_);

									} else if( _f296_==EditMode.edMouseCoords ) {
										_f32e_(mousecoordsCur);

									} else if( dc!=null ) {
										// When dc._f2a52_ reports true for the component list,
										// free_target is forced to false below.
										bool connected_in_list=dc._f2a52_(_f288_.Components);
										bool is_fixed=dc.fixed_type!=FTConnector.FixedType.None;
										// free_target is true when dc has no connection, or when
										// its connection belongs to a Junction or _e133_
										// component. The null case short-circuits, so
										// connection.component is read only when a connection
										// exists.
										bool free_target=!(dc.connection!=null && dc.connection.component.objectType!=FTObject.ObjectType.Junction) || dc.connection.component.objectType==FTObject.ObjectType._e133_;
										if( connected_in_list )
											free_target=false;

										// For a connector with a fixed type, _f2c3_ is shown only
										// while the pointer is on dc itself (draw_con2==dc). Any
										// other target gives _f2c7_.
										if( is_fixed ) {
											if( draw_con2!=dc )
												_f32e_(_f2c7_);
											else
												_f32e_(_f2c3_);
										} else if( draw_con2!=null && draw_con2!=dc && (dc.connection==draw_con2 || free_target && draw_con2.connection==null && !draw_con2._f2a52_(_f288_.Components)) ) {
											// This is reached when the pointer is on another
											// connector that is already dc's partner, or is free
											// and unlisted while dc's target is free. It accepts
											// with _f2c6_ only if draw_con2 is not fixed, both
											// ends can connect, the networks match when checked,
											// and draw_con2 is open or already tied to dc.
											if( draw_con2.fixed_type==FTConnector.FixedType.None && draw_con2.can_connect && dc.can_connect
											   && (!check_networks || dc._f1d51_==draw_con2._f1d51_)
											   && (draw_con2.connection==null || draw_con2.connection==dc) )
												_f32e_(_f2c6_);
											else
												_f32e_(_f2c7_);
										} else if( _f2af_!=null && free_target ) {
											// Hovering dc's own line gives _f2c5_. Another line
											// gives _f2c6_ only when the networks match (if
											// checked) and the line is not locked, and _f2c7_
											// otherwise.
											if( dc.line==_f2af_ )
												_f32e_(_f2c5_);
											else if( (!check_networks || dc._f1d51_==_f2af_.connector._f1d51_) && !_f2af_.locked )
												_f32e_(_f2c6_);
											else
												_f32e_(_f2c7_);
										} else if( dc.connection!=null && dc.connection.component.objectType!=FTObject.ObjectType.Junction || connected_in_list ) {
											// dc is already bound to a non-junction component or
											// is listed. Only pointing back at dc itself gives
											// _f2c3_.
											if( draw_con2!=dc )
												_f32e_(_f2c7_);
											else
												_f32e_(_f2c3_);
										} else if( draw_con2!=null && draw_con2!=dc ) {
											// A different connector under the pointer that none of
											// the earlier branches accepted is refused with
											// _f2c7_.
											_f32e_(_f2c7_);
										} else if( draw_component!=null && draw_component.isGrafcetComponent ) {
											// For a Grafcet component being drawn, the connector
											// must be in the Grafcet medium unless network
											// checking is off.
											if( !check_networks || dc._f1d51_==FTObject.MediumType.Grafcet )
												_f32e_(_f2c6_);
											else
												_f32e_(_f2c7_);
										} else {
											// With no other target and nothing blocking, dc gets
											// _f2c5_.
											_f32e_(_f2c5_);
										}

									} else if( _f296_==EditMode._e4_ && _f28e_!=null ) {
										// While pasting (mode _e4_ with a _f28e_ list), addCur is
										// shown once the step is Placed, and parametrizeCur before
										// that.
										if( _f29e_==DrawStep.Placed )
											_f32e_(addCur);
										else
											_f32e_(parametrizeCur);

									} else if( draw_con2!=null ) {
										// The meter checks below run in order. Ammeter mode needs
										// _f4ce_ to accept draw_con2, and _f4ca_ mode adds medium,
										// acceptance and connection-validity checks before
										// anything is allowed.
										if( IsAmmeterMode() && !_f4ce_(draw_con2) ) {
											_f32e_(_f2c7_);
										} else if( _f4ca_() && _f29b_>0 && _f288_.FindConnector(_f29b_)!=null && draw_con2._f1d51_!=_f288_.FindConnector(_f29b_)._f1d51_ ) {
											// In _f4ca_ mode, when _f29b_ names an existing
											// connector, a draw_con2 whose _f1d51_ differs from
											// that connector's is refused.
											_f32e_(_f2c7_);
										} else if( _f4ca_() && !_f4ce_(draw_con2) ) {
											_f32e_(_f2c7_);
										} else if( _f4ca_() && edit_vmeter_type!=FTComponent._c143_.MeasuredQuantity.None && !FTComponent._c143_.IsValidConnection(edit_vmeter_type, _f29b_, connector2ID, connector3ID) ) {
											// With a measured quantity chosen, IsValidConnection
											// must accept the combination of _f29b_, connector2ID
											// and connector3ID; otherwise the target is refused.
											_f32e_(_f2c7_);
										} else if( (IsAmmeterMode() || _f4ca_()) && draw_con2.component!=null && draw_con2.component.objectType==FTObject.ObjectType._e133_ && !FTComponent._c143_.IsCurrentMeter(edit_vmeter_type) ) {
											// A connector on an _e133_ component, while
											// edit_vmeter_type is not a current meter, is accepted
											// only if _f29c_ names a component whose
											// _e13c_._f28e9_ is a current meter. A _f29c_ of zero
											// or less is refused.
											if( _f29c_>0 ) {
												FTComponent meter=_f288_._f3e2_(_f29c_);
												if( FTComponent._c143_.IsCurrentMeter(meter._e13c_._f28e9_) )
													_f32e_(_f2c3_);
												else
													_f32e_(_f2c7_);
											} else {
												_f32e_(_f2c7_);
											}
										} else {
											// A draw_con2 that passes every meter check gets
											// _f2c3_.
											_f32e_(_f2c3_);
										}

									} else if( _f2af_!=null ) {
										// For a hovered line in ammeter mode, the pointer is
										// mapped back to model space as (client minus origin)
										// divided by zoom. For example, x 250 with origin.X 50 at
										// zoom 2 becomes 100. A segment of _f2af_ must lie there.
										if( IsAmmeterMode() && _f2af_.connector!=null ) {
											if( FindLineSegment(new PointD((ClientMousePosition.X - origin.X) / zoom, (ClientMousePosition.Y - origin.Y) / zoom), _f2af_)!=null )
												_f32e_(_f2c3_);
											else
												_f32e_(_f2c7_);
										} else if( _f4ca_() && _f2af_.connector!=null ) {
											// In _f4ca_ mode a hovered line is accepted only when
											// the segment hit, a set measured quantity and a valid
											// connection all hold together.
											if( FindLineSegment(new PointD((ClientMousePosition.X - origin.X) / zoom, (ClientMousePosition.Y - origin.Y) / zoom), _f2af_)!=null
											   && edit_vmeter_type!=FTComponent._c143_.MeasuredQuantity.None
											   && FTComponent._c143_.IsValidConnection(edit_vmeter_type, _f29b_, connector2ID, connector3ID) )
												_f32e_(_f2c3_);
											else
												_f32e_(_f2c7_);
										} else {
											// Outside the meter modes, a hovered line gets _f2c4_.
											_f32e_(_f2c4_);
										}

									} else if( _f296_==EditMode.edAddComponent || _f296_==EditMode.edInsertComponent ) {
										// Add and insert modes show addCur when nothing more
										// specific is under the pointer.
										_f32e_(addCur);

									} else if( draw_component!=null || _f296_==EditMode.edChangeZ || _f296_==EditMode.edRotate || _f296_==EditMode.edEditFlaggingView
									          || _f296_==EditMode.edScale || _f296_==EditMode.edStretch ) {
										// A drawn component in ammeter mode is refused first. Then
										// come the move and rotate handles, then layer resizing.
										// Any other case falls through to selected_table_object,
										// which is passed to _f32e_ as the cursor.
										if( draw_component!=null && IsAmmeterMode() )
											_f32e_(_f2c7_);
										else if( draw_component!=null && draw_component.isLineShape && ParentWnd.MoveTool && selected_table_object==HandleType.Center )
											_f32e_(_f2c8_);
										else if( hover_vertex>=0 && ParentWnd.RotateTool ) {
											// Only Control held on its own counts here, because
											// ModifierKeys is compared for equality. Ctrl with
											// Shift gives _f2c8_.
											if( Control.ModifierKeys==Keys.Control )
												_f32e_(_f2cb_);
											else
												_f32e_(_f2c8_);
										} else if( hover_rotation_handle>=0 && ParentWnd.RotateTool )
											_f32e_(_f2d3_);
										else if( draw_component!=null && hover_layer!=null && selected_table_object==_f3e0_._e37_ )
											_f32e_(resizeCur);
										else
											_f32e_(selected_table_object);

									} else {
										// With no mode or hover state matching, the default system
										// cursor is used.
										_f32e_(Cursors.Default);
									}
								}
							}
								
							// ReHover runs only when the window under the screen pointer is this
							// one, so paints of background windows leave hover state alone.
							if( ParentWnd._f11fd_(Cursor.Position)==this )
								ReHover();

							// UpdateOverlapIcons runs on every paint, after the cursor has been
							// chosen and before any drawing.
							UpdateOverlapIcons();
							
							// _f288_ is tested again after the cursor and hover calls and before
							// drawing starts. Returning here skips the rest of the paint.
							if(_f288_==null)
								return;
							
							// _f2516_ holds the clip location for the duration of the drawing and
							// is put back to (0,0) after the buffer is rendered.
							SharedResources._f2516_=PANELRECT.Location;

							// With any export mode set, the page, the components and the overlays
							// are all skipped; the selection rectangle, paste preview and snap
							// guides still run.
							if( export_mode==ExportMode.None ) {

								//
								// draw page and grid
								//
								if( _f288_._f2023_==FTCircuit._f2022_.None ) {
									// The page is sized in pixels, and landscape swaps the two
									// sides. For example, a 210 by 297 page at zoom 2 in landscape
									// gives width 594 and height 420.
									double page_width = _f288_.Properties.page_width * zoom;
									double page_height = _f288_.Properties.page_height * zoom;
									double width = _f288_.Properties.landscape ? page_height : page_width;
									double height = _f288_.Properties.landscape ? page_width : page_height;
									// Grid spacing comes from the settings for the circuit's
									// _f1dc5_ value and is multiplied by zoom where positions are
									// computed.
									double grid = ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_);

									// _f2dd_ turns on page drawing. Grid cells narrower than two
									// pixels are not drawn; the page is filled with solid light
									// gray instead.
									if( _f2dd_ ) {
										if( grid * zoom >= 2.0 ) {
											if( ParentWnd.SharedSettings._f1114_==ApplicationWindow._f10ef_.Point ) {
												// The point grid is drawn once into a tile covering
												// an eighth of the page in each direction, then
												// stamped 8 by 8 times. For example, width 800
												// pixels at zoom 2 with grid 10 gives 800/2/10/8 = 5
												// columns per tile.
												double cols_per_tile = width / zoom / grid / 8.0;
												double rows_per_tile = height / zoom / grid / 8.0;
												// The tile is two pixels larger than an eighth of
												// the page, so dots on its right and bottom edges
												// are not cut off.
												using( Bitmap tile = new Bitmap( (int)(width / 8.0 + 2.0), (int)(height / 8.0 + 2.0) ) ) {
													using( Graphics tile_graphics = Graphics.FromImage(tile) ) {
														tile_graphics.Clear( Color.Transparent );
														// The ArrayList is pre-sized for the (cols+1) by
														// (rows+1) dots, because both loops include their
														// upper bound.
														ArrayList dots = new ArrayList( (int)((cols_per_tile + 1.0) * (rows_per_tile + 1.0)) );
														int cols = 0;
														int rows = 0;
														for( int ix=0; ix<=cols_per_tile; ix++ ) {
															double gx = grid * ix * zoom;
															rows = 0;
															for( int iy=0; iy<=rows_per_tile; iy++ ) {
																double gy = grid * iy * zoom;
																// Each dot is a 0.2-pixel rectangle at its rounded
																// grid position. Drawn with a one-pixel pen, it
																// shows up as a single dark mark.
																dots.Add( new RectangleF( (int)Math.Round(gx - 0.1), (int)Math.Round(gy - 0.1), 0.2f, 0.2f ) );
																rows++;
															}
															cols++;
														}
														tile_graphics.DrawRectangles( Pens.Black, (RectangleF[])dots.ToArray(typeof(RectangleF)) );
														// The stamps are clipped to the page area at the
														// scroll origin, so tiles along the right and bottom
														// do not draw beyond the page.
														graphics.SetClip( new RectangleF( origin.X, origin.Y, (float)width, (float)height ) );
														// Each stamp is offset by tile index times grid
														// times the counted cols or rows times zoom, plus
														// the origin.
														for( int tx=0; tx<8; tx++ ) {
															for( int ty=0; ty<8; ty++ )
																graphics.DrawImage( tile, (int)Math.Round(tx * grid * cols * zoom + origin.X), (int)Math.Round(ty * grid * rows * zoom + origin.Y) );
														}
													}
												}
												// Resetting to the full client rectangle also drops
												// the earlier PANELRECT clip for everything drawn
												// after the grid.
												graphics.SetClip( DRAWPANEL.ClientRectangle );
											} else if( ParentWnd.SharedSettings._f1114_==ApplicationWindow._f10ef_.Cross ) {
												// The cross grid draws a 3-pixel plus at each point.
												// The tile coordinates are shifted by one pixel so
												// the left and top arms at position zero stay inside
												// the tile, and the stamps are moved back by one
												// pixel to compensate.
												double cols_per_tile = width / zoom / grid / 8.0;
												double rows_per_tile = height / zoom / grid / 8.0;
												using( Bitmap tile = new Bitmap( (int)(width / 8.0 + 2.0), (int)(height / 8.0 + 2.0) ) ) {
													using( Graphics tile_graphics = Graphics.FromImage(tile) ) {
														tile_graphics.Clear( Color.Transparent );
														int cols = 0;
														int rows = 0;
														for( int ix=0; ix<=cols_per_tile; ix++ ) {
															double gx = grid * ix * zoom;
															rows = 0;
															for( int iy=0; iy<=rows_per_tile; iy++ ) {
																double gy = grid * iy * zoom;
																tile_graphics.DrawLine( Pens.DarkGray, 1 + (int)Math.Round(gx) - 1, 1 + (int)Math.Round(gy), 1 + (int)Math.Round(gx) + 1, 1 + (int)Math.Round(gy) );
																tile_graphics.DrawLine( Pens.DarkGray, 1 + (int)Math.Round(gx), 1 + (int)Math.Round(gy) - 1, 1 + (int)Math.Round(gx), 1 + (int)Math.Round(gy) + 1 );
																rows++;
															}
															cols++;
														}
														graphics.SetClip( new RectangleF( origin.X, origin.Y, (float)width, (float)height ) );
														for( int tx=0; tx<8; tx++ ) {
															for( int ty=0; ty<8; ty++ )
																graphics.DrawImage( tile, (int)Math.Round(tx * grid * cols * zoom + origin.X) - 1, (int)Math.Round(ty * grid * rows * zoom + origin.Y) - 1 );
														}
													}
												}
												graphics.SetClip( DRAWPANEL.ClientRectangle );
											} else {
												// The line grid draws full-length lines across the
												// page. Lines whose position is negative, meaning
												// scrolled off the left or top, are skipped.
												double bottom = height + origin.Y;
												for( int ix=0; ix<=width / zoom / grid; ix++ ) {
													double gx = grid * ix * zoom + origin.X;
													if( gx>=0.0 )
														graphics.DrawLine( Pens.LightGray, (float)gx, origin.Y, (float)gx, (float)bottom );
												}
												double right = width + origin.X;
												for( int iy=0; iy<=height / zoom / grid; iy++ ) {
													double gy = grid * iy * zoom + origin.Y;
													if( gy>=0.0 )
														graphics.DrawLine( Pens.LightGray, origin.X, (float)gy, (float)right, (float)gy );
												}
											}
										} else {
											// When the grid is too fine to show, the page area is
											// filled with solid light gray.
											graphics.FillRectangle( Brushes.LightGray, origin.X, origin.Y, (float)width, (float)height );
										}
									}

									// _f2dc_ draws a red border around the page outline.
									if( _f2dc_ )
										graphics.DrawRectangle( Pens.Red, origin.X, origin.Y, (float)width, (float)height );
								}

								// Open connectors are marked only when the setting is on and
								// either _f2023_ is None or one of the two meter modes is active.
								bool show_open_connectors = (_f288_._f2023_==FTCircuit._f2022_.None || _f4ca_() || IsAmmeterMode()) && ParentWnd.SharedSettings.show_open_connectors;
								// The current millisecond drives all the pulsing effects. The
								// animated rings grow by (1000 - ms) / 10 pixels, which is 100 at
								// ms 0 and 0 at ms 999. The horn layer shows only in the first
								// half of each second.
								int millisecond = DateTime.Now.Millisecond;
								// clip_rect is moved into origin-free pixel space to match
								// rectangles measured at (0,0). For example, a clip at (10,10)
								// with origin (-200,0) becomes (210,10).
								Rectangle clip_rect = PANELRECT;
								clip_rect.Offset( -origin.X, -origin.Y );
								// picture_context stays null and is passed as is to every
								// CopyLinePicture call.
								object picture_context = null;

								Dictionary<long,bool> overlaps_unactuated;
								Dictionary<long,bool> overlaps_actuated;
								// _f21e3_ fills two sets of line IDs. For each line drawn,
								// membership in them is passed to line.Draw.
								_f288_._f21e3_( out overlaps_unactuated , out overlaps_actuated );

								// Enum.GetValues yields the ZLocation values in ascending numeric
								// order, which sets the back-to-front order of the passes.
								foreach( FTComponent.ComponentGraphics.ZLocation z in Enum.GetValues(typeof(FTComponent.ComponentGraphics.ZLocation)) ) {
									
									// Before the Foreground pass, the queued highlights are drawn
									// and cleared, so foreground components paint over them.
									if( z==FTComponent.ComponentGraphics.ZLocation.Foreground ) {
										if( animated_highlights!=null )
											animated_highlights.Draw(graphics, 0,0, new RectangleD() );
										
										animated_highlights.Clear(true);
									}
									
									// Only components whose _f272d_ equals the current level are
									// drawn in this pass. Each component is caught on its own, so
									// one failure skips only that component.
									foreach( FTComponent c in _f288_.Components ) if( c.GraphProps._f272d_==z ) {
										try {
											// Components rejected by ChkMinusNumber are skipped
											// entirely, together with their connectors and lines.
											if( ! ChkMinusNumber(c) )
												continue;

											// When _f2a3f_ is set, the layer comes from
											// _f2a3b_()'s GraphProps. It must lie between 0 and
											// 255, and a null Layers entry counts as visible.
											int redirected_layer = c._f2a3f_ ? c._f2a3b_().GraphProps.layer : c.GraphProps.layer;
											if( redirected_layer<0 || redirected_layer>255 || (_f288_.Layers[redirected_layer]!=null && !_f288_.Layers[redirected_layer].visible ) )
												continue;

											// A junction is drawn only while its first connector
											// has a connection.
											if( c.objectType==FTObject.ObjectType.Junction ) {
												if( c.GraphProps.Layers[0].Connectors==null || c.GraphProps.Layers[0].Connectors[0].connection==null )
													continue;
											}
											
											// rotated is computed at most once per component and
											// reused by the selection, error and highlight
											// outlines.
											Point[] rotated=null;
											// A thickness of -1 and a Transparent colour mean
											// there is no layer override. Together with
											// gray_background they choose the draw call used
											// further down.
											double thickness=-1;
											Color comp_color=Color.Transparent;
											
											if( _f288_.Layers[redirected_layer]!=null ) {
												thickness=_f288_.Layers[redirected_layer]._f393_;
												comp_color = _f288_.Layers[redirected_layer].color;
											}
											
											// r is measured without the scroll origin, to match
											// clip_rect.
											Rectangle r=c.GraphProps._f274f_( 0,0, input_zoom);
											
											// The rectangle is widened by 250*zoom on each side
											// horizontally and 50*zoom on each side vertically. At
											// zoom 2 that adds 500 pixels left and right and 100
											// above and below.
											if( c._f26cc_ || _f288_._f2023_!=FTCircuit._f2022_.None )
												r.Inflate( (int)(250 * zoom), (int)(50 * zoom));
											
											int posno;
											// Operators and mechanical components with a positive
											// posNoActuated get an extra margin of 50*zoom on
											// every side.
											if( c.isOperator || c.isMechanical )
												if( c._f261a_._f2a09_("posNoActuated", out posno ) && posno>0 )
													r.Inflate( (int)(50 * zoom), (int)(50 * zoom));
											
											// Stretched components are drawn even when they lie
											// outside the clip region.
											if( clip_rect.IntersectsWith( r ) || c.GraphProps.StretchMethod!=FTComponent.ComponentGraphics._StretchMethod.None ) {

												// The snap margins rewrite the component's model
												// origin. A right margin counts only without a top
												// margin. Right and bottom are measured from the
												// client size divided by in_out_zoom. For example,
												// width 1000 at scale 1.25, snap_right 20 and extent
												// 100 give origin.X 680.
												if( DRAWPANEL!=DrawPanel ) {
													double in_out_zoom=1.0;
													// Scales of 1.05 or less count as 1.0, so small DPI
													// changes do not move snapped components.
													if( SharedResources.dpi_scale>1.05 )
														in_out_zoom = SharedResources.dpi_scale;
													if(c.GraphProps.snap_left!=0)
														c.GraphProps.origin.X=c.GraphProps.snap_left;
													if(c.GraphProps.snap_top!=0)
														c.GraphProps.origin.Y=c.GraphProps.snap_top;
													if(c.GraphProps.snap_right!=0 && c.GraphProps.snap_top==0)
														c.GraphProps.origin.X=DRAWPANEL.ClientRectangle.Width / in_out_zoom - c.GraphProps.snap_right - c.GraphProps.extent.Width;
													if(c.GraphProps.snap_bottom!=0)
														c.GraphProps.origin.Y=DRAWPANEL.ClientRectangle.Height / in_out_zoom - c.GraphProps.snap_bottom - c.GraphProps.extent.Height;
													
													// A component with both right and top margins is
													// placed at (0,0), which overrides the values set
													// above.
													if(c.GraphProps.snap_right!=0 && c.GraphProps.snap_top!=0)
														c.GraphProps.origin.X=c.GraphProps.origin.Y=0.0;
												}
												// rc includes the scroll origin and is in panel
												// pixels; every highlight outline for this component
												// is built from it.
												Rectangle rc = c.GraphProps.MeasureUnrotatedUnscaledRectangle( (double)origin.X, (double)origin.Y, input_zoom );

												// During rotation, the selected component gets a
												// translucent 100-pixel pie around its centre, two
												// red guide lines and a tooltip showing the angle.
												if( _f296_==EditMode.edRotate && c.GraphProps.state==FTComponent.ComponentGraphics.State.Selected ) {
													PointD center = new PointD(rc.X+ rc.Width/2, rc.Y+ rc.Height/2);
													
													// The second guide line ends at the top-left corner
													// of _f291_, scaled into panel pixels.
													Point MousePos = new Point(
														(int)(_f291_.Left*zoom + origin.X),
														(int)(_f291_.Top*zoom + origin.Y) );
													
													// Both angles are mirrored to 360 minus their value
													// before being passed to FillPie and DrawPie.
													double angle1 = 360.0 - c.GraphProps.snap_rotation;
													double angle2 = 360.0 - c.GraphProps.rotation;
													
													// The sweep is 360 minus the difference, wrapped
													// into range. For example, snap 30 and rotation 90
													// give angles 330 and 270, a difference of -60 that
													// wraps to 300, and a 60-degree wedge from 270. An
													// equal pair becomes 360, which gives a zero-sweep
													// wedge.
													double arcangle = angle2 - angle1;
													
													if( arcangle<0.0 )
														arcangle = 360.0 + arcangle;
													
													if( FTCompare.NearlyEqual(arcangle,0.0f) )
														arcangle=360.0;
												
													graphics.FillPie( SharedResources._f25c0_( Color.FromArgb(128,246,245,236) ), (float)center.X-50, (float)center.Y-50, 100, 100, (float)angle2, (float)(360-arcangle) );
													graphics.DrawPie( Pens.DarkRed, (float)center.X-50, (float)center.Y-50, 100, 100, (float)angle2, (float)(360.0-arcangle) );
													graphics.DrawLine( Pens.DarkRed, new Point((int)center.X,(int)center.Y), ClientMousePosition );
													graphics.DrawLine( Pens.DarkRed, new Point((int)center.X,(int)center.Y), MousePos );
													
													// _f3a_ is used as the number format for the angle,
													// the same formatter the Z-order tooltip uses below.
													toolTip_measure.Show(String.Format(_f3a_,"{0:F2} °", c.GraphProps.rotation ), DrawPanel, ClientMousePosition);
												}
												
												// In Z-order mode, the selected component's
												// connectors and connector children reapply
												// DefaultZOrderHandling(true), and a tooltip shows
												// _f0_:_f1_ to two decimals.
												if( _f296_==EditMode.edChangeZ && c.GraphProps.state==FTComponent.ComponentGraphics.State.Selected ) {
													if( c.objectType==FTObject.ObjectType.Connector ) {
														c.DefaultZOrderHandling(true);
													}
													
													if( c._ChildComponents!=null ) {
														foreach( FTComponent child in c.ChildComponents ) if( child.objectType==FTObject.ObjectType.Connector ) {
															child.DefaultZOrderHandling(true);
														}
													}
													
													System.Globalization.NumberFormatInfo nfo = _f3a_;
													string str="{0:F2}:{1:F2}";
													string s = String.Format(nfo,str, c.GraphProps._f0_, c.GraphProps._f1_ );
													
													if( c.objectType==FTObject.ObjectType.Line ) {
														FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] pp = c.GraphProps.Layers[0].Primitives;
														FTUnitLength ul = ParentWnd.SharedSettings.default_unit_length;
														// The Unit_Modul setting is shown in millimetres for
														// these size readouts.
														if( ul==FTUnitLength.Unit_Modul )
															ul=FTUnitLength.Unit_mm;
														// Line size is the first primitive's w and h
														// multiplied by _f0_ and _f1_, converted by _f2fea_
														// into the display unit, for example "12.00 mm:5.00
														// mm".
														s = s + Environment.NewLine + String.Format(nfo, "{0:F2} {2}:{1:F2} {2}", FTConvert._f2fea_(pp[0].w * c.GraphProps._f0_, ul ), FTConvert._f2fea_(pp[0].h * c.GraphProps._f1_, ul ) , FTConvert.GetUnitLengthStr(ul) );
													} else if( c.objectType==FTObject.ObjectType.Rectangle ) {
														FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] pp = c.GraphProps.Layers[0].Primitives;
														FTUnitLength ul = ParentWnd.SharedSettings.default_unit_length;
														if( ul==FTUnitLength.Unit_Modul )
															ul=FTUnitLength.Unit_mm;
														// For rectangles the first primitive's r1 and
														// _f2797_ take the place of w and h.
														s = s + Environment.NewLine + String.Format(nfo, "{0:F2} {2}:{1:F2} {2}", FTConvert._f2fea_(pp[0].r1 * c.GraphProps._f0_, ul ), FTConvert._f2fea_(pp[0]._f2797_ * c.GraphProps._f1_, ul ) , FTConvert.GetUnitLengthStr(ul) );
													} else if( c.isGrafcetComponent) {
														FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] pp = c.GraphProps.Layers[0].Primitives;
														FTUnitLength ul = ParentWnd.SharedSettings.default_unit_length;
														if( ul==FTUnitLength.Unit_Modul )
															ul=FTUnitLength.Unit_mm;
														// Grafcet components add only a single width value.
														s = s + Environment.NewLine + String.Format(nfo, "{0:F2} {1}", FTConvert._f2fea_(pp[0].w * c.GraphProps._f0_, ul ) , FTConvert.GetUnitLengthStr(ul) );
													}
													
													toolTip_measure.Show( s, DrawPanel, ClientMousePosition);
												}
												
												// In flagging-view mode, a selected line shape shows
												// the distance between its first primitive's
												// endpoints. Any failure, such as an empty
												// Primitives array, is swallowed.
												if( _f296_==EditMode.edEditFlaggingView && c.GraphProps.state==FTComponent.ComponentGraphics.State.Selected ) {
													try {
														if( c.isLineShape ) {
			
															FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] pp  = c.GraphProps.Layers[0].Primitives;
															
															double d = FTCompare.Distance( new PointD(pp[0].x1,pp[0].y1), new PointD(pp[0].x2,pp[0].y2) );
															
															FTUnitLength ul = ParentWnd.SharedSettings.default_unit_length;
															if( ul==FTUnitLength.Unit_Modul )
																ul=FTUnitLength.Unit_mm;
															toolTip_measure.Show(String.Format(_f3a_,"{0:F2} {1}", FTConvert._f2fea_( d, ul) , FTConvert.GetUnitLengthStr(ul) ), DrawPanel, ClientMousePosition);
														}
													} catch {}
												}

												// The selection outline is drawn for Selected,
												// HighlightSelected or Flagged components, unless
												// _hide_highlight is set.
												if( c.GraphProps.state==FTComponent.ComponentGraphics.State.Selected || c.GraphProps.state==FTComponent.ComponentGraphics.State.HighlightSelected ||
												   c.GraphProps._f2662_(FTComponent.ComponentGraphics._f2657_.Flagged) ) {
												
													if( !c._hide_highlight ) {
														// Grouped components with _f2a3f_ set get no outline
														// of their own.
														if( c.GroupParent==null || !c._f2a3f_ ) {
															// At 0, 180 or 360 degrees rc is used directly. At
															// 90 or 270 the width and height swap around the
															// same centre, so (100,50,40,20) becomes
															// (110,40,20,40). Other angles use the polygon from
															// _f26b5_.
															if( FTCompare.NearlyEqual(c.GraphProps.rotation,0f)||FTCompare.NearlyEqual(c.GraphProps.rotation,180f)||FTCompare.NearlyEqual(c.GraphProps.rotation,360f)) {
																animated_highlights._f2b75_( _brush_selected, rc );
																animated_highlights._f27b0_( _pen_selected, rc );
															} else if( FTCompare.NearlyEqual(c.GraphProps.rotation,90f)||FTCompare.NearlyEqual(c.GraphProps.rotation,270f)) {
																Rectangle rr= new Rectangle(rc.X + (rc.Width/2) - (rc.Height/2), rc.Y + (rc.Height/2) - (rc.Width/2), rc.Height, rc.Width );
																animated_highlights._f2b75_( _brush_selected, rr );
																animated_highlights._f27b0_( _pen_selected, rr );
															} else {
																rotated = FTObject._f26b5_( rc, c.GraphProps.rotation);
																animated_highlights._f2b79_( _brush_selected, rotated );
																animated_highlights._f2b6f_( _pen_selected, rotated );
															}
														}
													}
												}
												
												// Components with no layers, no primitives, or the
												// LineMap draw method get a fallback shape, unless
												// they have a text box or are notes, tanks, bitmaps
												// or junctions.
												if( c.GraphProps.Layers.Length<1 || c.GraphProps.Layers[0].Primitives == null || c.GraphProps.draw_method==FTComponent.ComponentGraphics._DrawMethod.LineMap ) {
													
													if( c.GraphProps.text_box==null && c.objectType!=FTObject.ObjectType.Note && c.objectType!=FTObject.ObjectType.Tank 
													   && c.objectType!=FTObject.ObjectType.Bitmap && c.objectType!=FTObject.ObjectType.Junction ) {
														
														// _e133_ components become a filled or outlined
														// marker in the layer colour. Without a layer colour
														// they are black, or white on a gray background.
														if( c.objectType==FTObject.ObjectType._e133_ ) {
														
															Color c_fill = Color.Black;
															if( gray_background )
																c_fill = Color.White;
															
															if(c.GraphProps._f10fa_==FTComponent.ComponentGraphics.ConnectorStyle.Normal) {
															
																// The marker centre is computed without the origin,
																// which is added at the queue call. For extent width
																// 10 at zoom 2, Round(10/2*2+1) = 11, and integer
																// division by 2 gives 5, so the marker is 10 pixels
																// wide.
																int x = (int)Math.Round((c.GraphProps.origin.X + c.GraphProps.extent.Width/2) * input_zoom);
																int y = (int)Math.Round((c.GraphProps.origin.Y + c.GraphProps.extent.Height/2) * input_zoom);
																int w = (int)Math.Round((c.GraphProps.extent.Width/2) * input_zoom +1.0)/2 ;
																int h = (int)Math.Round((c.GraphProps.extent.Height/2) * input_zoom +1.0)/2 ;
																
																SolidBrush sb = SharedResources._f25c0_( !FTCompare.ColorEqual(comp_color, Color.Transparent) ? comp_color : c_fill );
																
																animated_highlights._f2b7c_( sb, x-w + origin.X,y-h + origin.Y, w*2,h*2 );
		
															} else if(c.GraphProps._f10fa_==FTComponent.ComponentGraphics.ConnectorStyle.Small) {
																int x = (int)Math.Round((c.GraphProps.origin.X + c.GraphProps.extent.Width/2) * input_zoom);
																int y = (int)Math.Round((c.GraphProps.origin.Y + c.GraphProps.extent.Height/2) * input_zoom);
																// The Small style subtracts 3 from the extent before
																// halving, so it comes out narrower than Normal.
																int w = (int)Math.Round((c.GraphProps.extent.Width-3 +1.0)/2.0 * input_zoom) / 2 ;
																int h = (int)Math.Round((c.GraphProps.extent.Height-3 +1.0)/2.0 * input_zoom) / 2 ;
		
																SolidBrush sb = SharedResources._f25c0_( !FTCompare.ColorEqual(comp_color, Color.Transparent) ? comp_color : c_fill );
																animated_highlights._f2b7c_( sb, x-w + origin.X,y-h + origin.Y, w*2,h*2 );

															} else if(c.GraphProps._f10fa_==FTComponent.ComponentGraphics.ConnectorStyle.Circle) {
																int x = (int)Math.Round((c.GraphProps.origin.X + c.GraphProps.extent.Width/2) * input_zoom);
																int y = (int)Math.Round((c.GraphProps.origin.Y + c.GraphProps.extent.Height/2) * input_zoom);
																// The Circle style adds one pixel to each half size
																// and is outlined with a pen of width _f252d_ times
																// zoom.
																int w = (int)Math.Round(c.GraphProps.extent.Width/2.0 * input_zoom +1.0) / 2 + 1;
																int h = (int)Math.Round(c.GraphProps.extent.Height/2.0 * input_zoom +1.0) / 2 + 1;
		
																Pen circlePen=SharedResources.GetPen( !FTCompare.ColorEqual(comp_color, Color.Transparent) ? comp_color : c_fill , SharedResources._f252d_*input_zoom );
																animated_highlights._f27b3_(circlePen, x-w + origin.X,y-h + origin.Y, w*2,h*2 );
															}
														} else if( c.GraphProps.draw_method!=FTComponent.ComponentGraphics._DrawMethod.Drawing ) {
															// Other fallback components, except those using the
															// Drawing method, are handed to DrawRectangle
															// together with the project and whether _f2023_ is
															// not None.
															c.DrawRectangle( ParentWnd.Project, _f288_._f1dc5_, _f288_._f2023_!=FTCircuit._f2022_.None );
														}
													}
												}

												// A positive _f265f_ count is reset on every paint
												// that reaches this component.
												if( c.GraphProps._f265f_ > 0 )
													c.GraphProps.FlaggingNotificationReset();

												//
												// ERROR FLAGS
												//
												if( c.GraphProps._f2662_( new FTComponent.ComponentGraphics._f2657_[] {
												                         	FTComponent.ComponentGraphics._f2657_.Intersect,
												                         	FTComponent.ComponentGraphics._f2657_.DoubleIds,
												                         	FTComponent.ComponentGraphics._f2657_.DoubleReferenceLabels,
												                         	FTComponent.ComponentGraphics._f2657_.LostLink,
												                         	FTComponent.ComponentGraphics._f2657_.Outside,
												                         	FTComponent.ComponentGraphics._f2657_.UnassignedTerminal,
												                         	FTComponent.ComponentGraphics._f2657_.UnassignedCable,
												                         	FTComponent.ComponentGraphics._f2657_.DoubleTerminalReferences,
												                         	FTComponent.ComponentGraphics._f2657_.CyclicObjectReferences,
												                         	FTComponent.ComponentGraphics._f2657_.MissingTranslation,
												                         	FTComponent.ComponentGraphics._f2657_.TranslatedNumbers,
												                         	FTComponent.ComponentGraphics._f2657_.DigitalOutputsConnected,
												                         	FTComponent.ComponentGraphics._f2657_.DigitalLoop,
												                         	FTComponent.ComponentGraphics._f2657_.GrafcetFalseTransitionAction,
												                         	FTComponent.ComponentGraphics._f2657_.GrafcetSyntaxError,
												                         	FTComponent.ComponentGraphics._f2657_.InvalidParameterSet }) ) {
													// Any listed error flag draws the same outline
													// geometry as the selection highlight, in the error
													// colours, and reuses rotated when it is already
													// built.
													if( FTCompare.NearlyEqual(c.GraphProps.rotation,0f) || FTCompare.NearlyEqual(c.GraphProps.rotation,180f) || FTCompare.NearlyEqual(c.GraphProps.rotation,360f) ) {
														animated_highlights._f2b75_( _brush_error, rc );
														animated_highlights._f27b0_( _pen_error, rc );
													} else if( FTCompare.NearlyEqual(c.GraphProps.rotation,90f) || FTCompare.NearlyEqual(c.GraphProps.rotation,270f) ) {
														Rectangle rr= new Rectangle(rc.X + (rc.Width/2) - (rc.Height/2), rc.Y + (rc.Height/2) - (rc.Width/2), rc.Height, rc.Width );
														animated_highlights._f2b75_( _brush_error, rr );
														animated_highlights._f27b0_( _pen_error, rr );
													} else {
														if( rotated==null )
															rotated = FTObject._f26b5_( rc, c.GraphProps.rotation);
														animated_highlights._f2b79_( _brush_error, rotated );
														animated_highlights._f2b6f_( _pen_error, rotated );
													}
												}
												
												// In the Diagnosis feature, a repaired component
												// gets a green tick and an incorrect defect gets a
												// red cross. Both use half alpha and a pen width of
												// 5*zoom+1.
												if( SharedResources._f24ff_( SharedResources._f24f9_.Diagnosis ) ) {
													
													if( c.GraphProps._f2662_( FTComponent.ComponentGraphics._f2657_.Repaired ) ) {
														int cx = rc.X + rc.Width/2;
														int cy = rc.Y + rc.Height/2;
														
														Pen correctPen = SharedResources.GetPen( Color.FromArgb(128,Color.Green), 5.0 * zoom + 1.0 );
														
														// The tick runs from the left, to the bottom point
														// (listed twice), to the upper right, and all
														// offsets scale with zoom.
														animated_highlights._f2b6d_( correctPen, new Point[] {
														                               	new PointD(cx-10 * zoom ,cy).ToInt(),
														                               	new PointD( cx, cy+8 * zoom ).ToInt(),
														                               	new PointD( cx, cy+8 * zoom ).ToInt(),
														                               	new PointD(cx+10 * zoom , cy-16 * zoom ).ToInt() });
														
													} else if( c.GraphProps._f2662_( FTComponent.ComponentGraphics._f2657_.IncorrectDefect)) {
														int cx = rc.X + rc.Width/2;
														int cy = rc.Y + rc.Height/2;

														Pen defectPen = SharedResources.GetPen( Color.FromArgb(128,Color.Red), 5.0 * zoom + 1.0 );
														
														// The cross is one path: corner to corner, back
														// through the centre, then along the other diagonal.
														animated_highlights._f2b6d_( defectPen, new Point[] {
														                               	new PointD(cx-10 * zoom ,cy-10 * zoom).ToInt(),
														                               	new PointD( cx+10 * zoom, cy+10 * zoom ).ToInt(),
														                               	new PointD( cx, cy ).ToInt(),
														                               	new PointD( cx-10 * zoom, cy+10 * zoom ).ToInt(),
														                               	new PointD( cx+10 * zoom, cy-10 * zoom ).ToInt() });
													}
												}
												
												//
												// ANIMATED HIGHLIGHT
												//
												if( c.GraphProps._f2662_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted) ) {
													
													// An animated highlight fills and outlines the
													// rotated box, then adds three pulsing rings around
													// the real extent.
													if( FTCompare.NearlyEqual(c.GraphProps.rotation,0f)||FTCompare.NearlyEqual(c.GraphProps.rotation,180f)||FTCompare.NearlyEqual(c.GraphProps.rotation,360f)) {
														animated_highlights._f2b75_( _brush_highlight, rc );
														animated_highlights._f27b0_( _pen_highlight, rc );
													} else if( FTCompare.NearlyEqual(c.GraphProps.rotation,90f)||FTCompare.NearlyEqual(c.GraphProps.rotation,270f)) {
														Rectangle rr= new Rectangle(rc.X + (rc.Width/2) - (rc.Height/2), rc.Y + (rc.Height/2) - (rc.Width/2), rc.Height, rc.Width );
														animated_highlights._f2b75_( _brush_highlight, rr );
														animated_highlights._f27b0_( _pen_highlight, rr );
													} else {
														if( rotated==null )
															rotated = FTObject._f26b5_( rc, c.GraphProps.rotation);
														animated_highlights._f2b79_( _brush_highlight, rotated );
														animated_highlights._f2b6f_( _pen_highlight, rotated );
													}
													
													// The real extent is scaled and moved into panel
													// pixels, then grown by the pulse amount and by 10
													// more twice. At ms 400 the rings sit 60, 70 and 80
													// pixels out.
													RectangleD cr=c.GraphProps.GetRealExtent();
													cr.X*=input_zoom;
													cr.Y*=input_zoom;
													cr.Width*=input_zoom;
													cr.Height*=input_zoom;
													cr.Offset(origin.X, origin.Y);
													cr.Inflate((1000-millisecond) / 10, (1000-millisecond) / 10);
													animated_highlights._f27b0_( _pen_highlight, cr );
													cr.Inflate( 10, 10 );
													animated_highlights._f27b0_( _pen_highlight, cr );
													cr.Inflate( 10, 10 );
													animated_highlights._f27b0_( _pen_highlight, cr );
												}

												//
												// distance rule scale
												//
												if( _f288_._f2023_==FTCircuit._f2022_.None && c._f261a_.MoName!=null && c._f261a_.MoName.StartsWith("Mech.FS3.DistanceRule") ) {
													// The distance rule has seven parts; parts 0, 2, 4
													// and 6 are filled black. With a label or a tall
													// scaled height, rows is Round(height/7.5/zoom), so
													// height 60 at zoom 2 gives 4 rows and a rule 15
													// pixels high.
													int parts = 7;
													int rows = 1;
													if( c.attached_label!=null || Math.Abs(rc.Height / c.GraphProps._f1_) > 15.0 * zoom )
														rows = (int)Math.Round(rc.Height / 7.5 / zoom);
													bool unrotated = FTCompare.NearlyEqual(c.GraphProps.rotation,0f) || FTCompare.NearlyEqual(c.GraphProps.rotation,360f);
													RectangleD rule = new RectangleD( rc.Left, rc.Top, rc.Width, rc.Height / rows );
													if( unrotated )
														animated_highlights._f27b0_( _pen_black, rule );
													else
														animated_highlights._f2b6f_( _pen_black, FTObject._f26b5_( rule.ToRectangle(), rc, c.GraphProps.rotation ) );
													for( int i=0; i<parts; i+=2 ) {
														RectangleD part = new RectangleD( rule.Left + i * rule.Width / parts, rule.Top, rule.Width / parts, rule.Height );
														Rectangle part_rect = part.ToRectangle();
														// When truncation leaves part_rect short of the
														// part's rounded right edge, it is widened by one
														// pixel so the fill reaches that edge.
														if( part_rect.Right < Math.Round(part.Right) )
															part_rect.Width += 1;
														if( unrotated )
															animated_highlights._f2b75_( _brush_black, part_rect );
														else
															animated_highlights._f2b79_( _brush_black, FTObject._f26b5_( part_rect, rc, c.GraphProps.rotation ) );
													}
												}

												//
												// counter value
												//
												double counter;
												// The counter is drawn as a rounded integer to the
												// right of the component, a tenth of its height
												// down, in a font scaled by zoom that is disposed
												// after each paint.
												if( c.TypeName!=null && c.TypeName.StartsWith("ForAndBackCounter") && c._f261a_._f2a08_("counter", out counter) ) {
													int count = (int)Math.Round(counter);
													using( Font counterFont = new Font( this.Font.FontFamily, (float)(this.Font.Size * zoom) ) ) {
														PointD pos = new PointD( c.GraphProps.origin.X * zoom + origin.X, c.GraphProps.origin.Y * zoom + origin.Y );
														pos.Offset( c.GraphProps.extent.Width * zoom, c.GraphProps.extent.Height / 10.0 * zoom );
														graphics.DrawString( count.ToString(), counterFont, _brush_black, pos._f24ca_() );
													}
												}

												// Components with _f26cc_ set also get the _f28da_
												// pass, which receives the component's state from
												// the project and the highlight queue.
												if( c._f26cc_ )
													c._f28da_( graphics, ParentWnd.Project.GetComponentState(c), animated_highlights, zoom, _f288_._f1dc5_, origin, true, _f288_._f2023_, _f288_._f2014_, _f288_, false );

												//
												// signal lamps
												//
												int signal_mode;
												// Signal lamps need sig_color and mode and must not
												// have NEMA or Blinking in their model name. When no
												// brightness parameter exists, the brightness falls
												// back to the mode value.
												if( c._f261a_.MoName!=null && !c._f261a_.MoName.Contains("NEMA") && !c._f261a_.MoName.Contains("Blinking") && c._f261a_.Parameter!=null
												   && c._f261a_.Parameter.ContainsKey("sig_color") && c._f261a_._f2a09_("mode", out signal_mode) ) {
													double brightness;
													if( !c._f261a_._f2a08_("brightness", out brightness) )
														brightness = signal_mode;
													double offset_y = 0.0;
													// For orientation below 2 the marker is moved up by
													// half the height minus the width; an extent of 40
													// by 20 gives -10.
													if( c.orientation < 2 )
														offset_y = -(c.GraphProps.extent.Height - c.GraphProps.extent.Width) / 2.0;
													AddSignalMarker( c, brightness, 1, 0.0, offset_y );
													c.UpdateBitmap();
												}

												//
												// horn
												//
												int horn_mode;
												// The horn's CAM layer is visible only in the first
												// half of each second while mode is above 0.
												// UpdateBitmap runs only when the visibility
												// actually changes.
												if( c._f261a_.MoName!=null && c._f261a_.MoName.StartsWith("ET.Sensor.Indicator") && c.TypeName=="hupe" && c._f261a_._f2a09_("mode", out horn_mode) ) {
													FTComponent.ComponentGraphics.GraphicsLayer cam = c.GraphProps._f274a_("CAM");
													if( cam!=null ) {
														if( (horn_mode<1 || millisecond>=500) && cam.visible ) {
															cam.visible = false;
															c.UpdateBitmap();
														} else if( horn_mode>0 && millisecond<500 && !cam.visible ) {
															cam.visible = true;
															c.UpdateBitmap();
														}
													}
												}

												//
												// function generator
												//
												int fnType;
												// Layers named default to default4 are shown only
												// when fnType is 0 to 4 respectively. Other layers
												// are left untouched, and each changed layer
												// triggers UpdateBitmap.
												if( c._f261a_.MoName!=null && c._f261a_.MoName.StartsWith("ET.Source.GeneratorV") && c._f261a_._f2a09_("fnType", out fnType) ) {
													foreach( FTComponent.ComponentGraphics.GraphicsLayer gen_layer in c.GraphProps.Layers ) {
														bool was_visible = gen_layer.visible;
														if( gen_layer.name=="default" )
															gen_layer.visible = fnType==0;
														else if( gen_layer.name=="default1" )
															gen_layer.visible = fnType==1;
														else if( gen_layer.name=="default2" )
															gen_layer.visible = fnType==2;
														else if( gen_layer.name=="default3" )
															gen_layer.visible = fnType==3;
														else if( gen_layer.name=="default4" )
															gen_layer.visible = fnType==4;
														if( was_visible!=gen_layer.visible )
															c.UpdateBitmap();
													}
												}

												//
												// valve group pictures
												//
												if( c._f261a_.MoName!=null && (c._f261a_.MoName.StartsWith("Pneu.ValveGroup.TAA_FS4") || c._f261a_.MoName.StartsWith("Pneu.ValveGroup.TAB_FS4")) ) {
													// Each CopyLinePicture call takes the next layer
													// number starting at 1, so after eight pictures the
													// marker lands on layer 9. The g and l values passed
													// along are all zero here.
													bool isTAB = c._f261a_.MoName.EndsWith("TAB_FS4");
													int layer_no = 1;
													int posNo1 = 0;
													int posNo2 = 0;
													c._f261a_._f2a09_("posNo1", out posNo1);
													c._f261a_._f2a09_("posNo2", out posNo2);
													int intensity = 0;
													double g2 = 0, g3 = 0, g7 = 0, g10 = 0, l15 = 0, l14 = 0, l13 = 0, l12 = 0;
													int initialPosNo;
													// initialPosNo, when present, replaces posNo2 with 2
													// - initialPosNo, and the TAB variant inverts that.
													// initialPosNo 1 gives posNo2 = 1, and then 0 for
													// TAB. The result is written back to the model.
													if( c._f261a_._f2a09_("initialPosNo", out initialPosNo) ) {
														posNo2 = 2 - initialPosNo;
														if( isTAB )
															posNo2 = 1 - posNo2;
													}
													// posNo2 is written back to the model on every paint
													// that reaches this component, even when it has not
													// changed.
													c._f261a_.SetParameter("posNo2", posNo2);
													CopyLinePicture( picture_context, c, layer_no++, "pg1_l12.pic", l12 );
													CopyLinePicture( picture_context, c, layer_no++, posNo1==0 ? "pg1_g10.pic" : "pg1_g10r.pic", g10 );
													// The TAA variant places the marker at offset
													// (66,-38); the TAB variant moves it up by one more
													// unit.
													double offset_x = 66.0;
													double offset_y = -38.0;
													if( !isTAB ) {
														CopyLinePicture( picture_context, c, layer_no++, "pg1_l13.pic", l13 );
														CopyLinePicture( picture_context, c, layer_no++, "pg1_g3.pic", g3 );
														CopyLinePicture( picture_context, c, layer_no++, "pg1_l14.pic", l14 );
														CopyLinePicture( picture_context, c, layer_no++, posNo2==0 ? "pg1_l15.pic" : "pg1_l15r.pic", l15 );
														CopyLinePicture( picture_context, c, layer_no++, "pg1_g7.pic", g7 );
														CopyLinePicture( picture_context, c, layer_no++, posNo2==0 ? "pg1_g2.pic" : "pg1_g2r.pic", g2 );
													} else {
														offset_y = -39.0;
														CopyLinePicture( picture_context, c, layer_no++, "pg2_l13.pic", l13 );
														CopyLinePicture( picture_context, c, layer_no++, "pg2_g3.pic", g3 );
														CopyLinePicture( picture_context, c, layer_no++, "pg2_l14.pic", l14 );
														// TAB uses the reversed l15 and g7 pictures when
														// posNo2 is 1, while TAA uses reversed l15 and g2
														// whenever posNo2 is not 0.
														CopyLinePicture( picture_context, c, layer_no++, posNo2==1 ? "pg2_l15r.pic" : "pg2_l15.pic", l15 );
														CopyLinePicture( picture_context, c, layer_no++, posNo2==1 ? "pg2_g7r.pic" : "pg2_g7.pic", g7 );
														CopyLinePicture( picture_context, c, layer_no++, "pg2_g2.pic", g2 );
													}
													// The marker is added with an intensity of 0 on the
													// layer after the last picture.
													AddSignalMarker( c, intensity, layer_no, offset_x, offset_y );
													c.UpdateBitmap();
												}

												//
												// draw component
												//
												if( thickness<0.0 && FTCompare.ColorEqual(comp_color, Color.Transparent) && !gray_background ) {
													// The plain Draw call is used only when there is no
													// layer thickness, no layer colour and no gray
													// background. Otherwise a _c12f_ carries the
													// overrides. Components with _f2a1e_ set are not
													// drawn by either call.
													if( c._f2a1e_ == null )
														c.GraphProps.Draw( graphics, input_zoom, origin, _f288_._f1dc5_ );
												} else {
													FTComponent.ComponentGraphics.GraphicsLayer._c12f_ dd = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
													// The simulation time is passed on only while
													// _f2023_ is Start.
													if( _f288_._f2023_==FTCircuit._f2022_.Start )
														dd._f2024_ = _f288_.sim_time;
													dd._f2886_ = thickness;
													dd._f10f5_ = comp_color;
													dd._f1dc5_ = _f288_._f1dc5_;
													dd.isGray = gray_background;
													if( c._f2a1e_ == null )
														c.GraphProps.Draw( graphics, input_zoom, origin, dd );
												}

												//
												// terminal marker
												//
												PointF[] terminal_polygon;
												PointF[] terminal_line;
												// _f21e6_ must succeed for a terminal marker to
												// appear, and it supplies both the polygon and the
												// line, drawn in the layer colour or in black or
												// white.
												if( c.objectType==FTObject.ObjectType.Terminal && c.Terminal!=null && _f288_._f21e6_( c, zoom, origin.X, origin.Y, out terminal_polygon, out terminal_line ) ) {
													Color terminal_fill = Color.Black;
													if( gray_background )
														terminal_fill = Color.White;
													Pen terminalPen = SharedResources.GetPen( !FTCompare.ColorEqual(comp_color, Color.Transparent) ? comp_color : terminal_fill, SharedResources._f252d_ * zoom );
													animated_highlights.AddLine( terminalPen, terminal_line[0], terminal_line[1] );
													animated_highlights._f2b79_( SharedResources._f25c0_( !FTCompare.ColorEqual(comp_color, Color.Transparent) ? comp_color : terminal_fill ), terminal_polygon );
												}
											}
											
											// Connectors are visited even when the component
											// itself was culled by the clip test; each connector
											// has its own clip check.
											foreach( FTConnector cc in c ) {
												
												// A connector's hit box starts 2 units before its
												// origin and is 14 units square, scaled by zoom.
												Rectangle cr = new Rectangle( (int)((cc.Origin.X-2)  * input_zoom) , (int)((cc.Origin.Y-2) * input_zoom), (int)(14 * input_zoom), (int)(14 * input_zoom) );
												
												if( cc.GraphProps.visible && clip_rect.IntersectsWith( cr ) ) {
													
													// The connector centre is origin+5. Three half sizes
													// are derived: w and h from extent-4, w2 and h2 from
													// extent-2, and wf and hf from the full extent.
													// Extent 10 at zoom 1 gives 3, 4 and 5.
													int x = (int)Math.Round((cc.Origin.X + 5.0) * input_zoom);
													int y = (int)Math.Round((cc.Origin.Y + 5.0) * input_zoom);
													int w = (int)Math.Round((cc.GraphProps.extent.Width - 4.0) * input_zoom + 1.0)/2 ;
													int h = (int)Math.Round((cc.GraphProps.extent.Height - 4.0) * input_zoom + 1.0)/2 ;
													
													int w2 = (int)Math.Round((cc.GraphProps.extent.Width - 2.0) * input_zoom + 1.0)/2 ;
													int h2 = (int)Math.Round((cc.GraphProps.extent.Height - 2.0) * input_zoom + 1.0)/2 ;
													
													int wf=(int)Math.Round(cc.GraphProps.extent.Width * input_zoom)/2 ;
													int hf=(int)Math.Round(cc.GraphProps.extent.Height * input_zoom)/2 ;

													if( cc==draw_con2 ) { // highlight mode selected connectors
														
														// Only while _f2023_ is None is the connector under
														// the pointer marked: loose connectors, those not on
														// an _e133_ component, and _e133_ ones with no
														// Grafcet shift.
														if( _f288_._f2023_==FTCircuit._f2022_.None && ( cc.is_loose
														   || cc.component.objectType!=FTObject.ObjectType._e133_
														   || FTCompare.NearlyEqual( cc.GraphProps._grafcetshift_, new PointD(0.0,0.0) ) ) ) {

															// The marker turns gray instead of blue when the
															// connector is bound to draw_con1 or draw_con3, or
															// is loose and not in the component list.
															SolidBrush cbrush = _brush_blue;
															if( draw_con1!=null && cc.connection==draw_con1 ||
															    (draw_con3!=null && cc.connection==draw_con3 || cc.is_loose && !cc._f2a52_(_f288_.Components)) )
																cbrush = _brush_gray;
															animated_highlights._f2b7c_( cbrush, x-w + origin.X, y-h + origin.Y, 2*w, 2*h );
														}
														
													} else if( cc.GraphProps.state==FTConnector._c145_.State.Selected ) {
														// Selected connectors that are not under the pointer
														// get a full-size selection fill.
														animated_highlights._f2b7c_( _brush_selected, x-wf + origin.X, y-hf + origin.Y, 2*wf, 2*hf );
													}
													
													if( cc.GraphProps._f2662_(FTConnector._c145_._f2657_.Flagged) )
														animated_highlights._f2b7c_( _brush_selected, x-w + origin.X, y-h + origin.Y, 2*w, 2*h );

													// The blue open ring skips Mechanical connectors and
													// unconnected ones mapped to GC_T_A. A connected
													// connector on an _e133_ component also gets no
													// ring.
													if( show_open_connectors
													   && (cc.connection==null || cc.component.objectType!=FTObject.ObjectType._e133_)
													   && (cc.connection!=null || cc.MoGateMapping==null || cc.MoGateMapping!="GC_T_A")
													   && cc._f1d51_!=FTObject.MediumType.Mechanical )
														animated_highlights._f27b3_( _pen_blue, x-w + origin.X, y-h + origin.Y, 2*w, 2*h );

													// Any of the four open-medium flags gives a
													// full-size dark red ring, as does the DoubleIds
													// flag below.
													if( cc.GraphProps._f2662_( new FTConnector._c145_._f2657_[] {
													                          	FTConnector._c145_._f2657_.OpenPneumatic,
													                          	FTConnector._c145_._f2657_.OpenHydraulic,
													                          	FTConnector._c145_._f2657_.OpenElectric,
													                          	FTConnector._c145_._f2657_.OpenDigital }) )
														animated_highlights._f27b3_( _pen_dark_red, x-wf + origin.X, y-hf + origin.Y, 2*wf, 2*hf );
													
													if( cc.GraphProps._f2662_(FTConnector._c145_._f2657_.DoubleIds) )
														animated_highlights._f27b3_( _pen_dark_red, x-wf + origin.X, y-hf + origin.Y, 2*wf, 2*hf );
													
													// Range, Grafcet and compatibility errors get a red
													// fill at the middle size.
													if( cc.GraphProps._f2662_( new FTConnector._c145_._f2657_[] {
													                          	FTConnector._c145_._f2657_._outofrange,
													                          	FTConnector._c145_._f2657_.GrafcetConnection,
													                          	FTConnector._c145_._f2657_.IncompatibleConnection }) )
														animated_highlights._f2b7c_( _brush_red, x-w2 + origin.X, y-h2 + origin.Y, 2*w2, 2*h2 );
		
													if( cc.GraphProps._f2662_(FTConnector._c145_._f2657_.ConIntersect) ) {
														animated_highlights._f2b7c_( _brush_gray, x-w2 + origin.X, y-h2 + origin.Y, 2*w2, 2*h2 );
														animated_highlights._f27b3_( _pen_gray, x-wf + origin.X, y-hf + origin.Y, 2*wf, 2*hf );
													}
												
													// cc.Draw paints at once, while the markers above
													// are only queued, so they end up on top of the
													// connector when the queue is flushed.
													cc.Draw(graphics, input_zoom, origin);
												}
												
												// ANIMATED HIGHLIGHT
												if( cc.GraphProps._f2662_(FTConnector._c145_._f2657_.AnimatedHighlighted) ) {
													// The pulsing connector highlight is built from the
													// connector centre and is added even when the
													// connector lies outside the clip.
													RectangleD cr2 = new RectangleD( cc.Center, new SizeD(0.0,0.0) );
													cr2.Inflate( cc.GraphProps.extent.Width/2, cc.GraphProps.extent.Height/2 );
													cr2.X*=input_zoom;
													cr2.Y*=input_zoom;
													cr2.Width*=input_zoom;
													cr2.Height*=input_zoom;
													cr2.Offset(origin.X, origin.Y);
													animated_highlights._f2b75_( _brush_highlight, cr2.ToRectangle() );
													animated_highlights._f27b0_( _pen_highlight, cr2.ToRectangle() );
													cr2.Inflate((1000-millisecond) / 10, (1000-millisecond) / 10);
													animated_highlights._f27b0_( _pen_highlight, cr2 );
													cr2.Inflate( 10, 10 );
													animated_highlights._f27b0_( _pen_highlight, cr2 );
													cr2.Inflate( 10, 10 );
													animated_highlights._f27b0_( _pen_highlight, cr2 );
												}
												
												// While this connector's line is drawn, _f2515_
												// exposes the highlight queue only if _f250d_ is
												// set. It is cleared again after the line.
												SharedResources._f2515_=SharedResources._f250d_?animated_highlights:null;

												//
												// line starting at this connector
												//
												FTLine line = cc.line;
												// Lines are drawn from the connector they start at,
												// and their points are relative to that connector's
												// origin plus 5.
												if( line!=null && line.GraphProps.point!=null ) {
													int line_layer = line.GraphProps.layer;
													if( line_layer>=0 && line_layer<256 && (_f288_.Layers[line_layer]==null || _f288_.Layers[line_layer].visible) ) {
														// The first segment that touches the clip triggers a
														// draw of the whole line, and break stops the scan
														// so the line is drawn only once.
														for( int i=1; i<line.GraphProps.point.Count; i++ ) {
															PointD p1 = line.Point(i-1);
															PointD p2 = line.Point(i);
															Rectangle seg = new Rectangle( (int)((cc.Origin.X + 5.0 + Math.Min(p1.X,p2.X)) * input_zoom),
															                              (int)((cc.Origin.Y + 5.0 + Math.Min(p1.Y,p2.Y)) * input_zoom),
															                              (int)(Math.Abs(p2.X - p1.X) * input_zoom),
															                              (int)(Math.Abs(p2.Y - p1.Y) * input_zoom) );
															seg.Inflate( 3, 3 );
															if( clip_rect.IntersectsWith( seg ) ) {
																// The line brush priority is: selected, then any
																// listed error flag, then a green tint while a
																// simulation value exists, otherwise none.
																SolidBrush line_brush = null;
																if( line.GraphProps.state==FTLine._c124_.State.Selected )
																	line_brush = SharedResources._f378_;
																else if( line.GraphProps._f2662_( new FTLine._c124_._f2657_[] {
																                                 	FTLine._c124_._f2657_.CompIntersect,
																                                 	FTLine._c124_._f2657_.ConIntersect,
																                                 	FTLine._c124_._f2657_._outofrange,
																                                 	FTLine._c124_._f2657_.DigitalOutputsConnected,
																                                 	FTLine._c124_._f2657_.DigitalLoop,
																                                 	FTLine._c124_._f2657_.IncompatibleConnection }) )
																	line_brush = SharedResources.BrushError;
																else if( line.simulation_value!=null )
																	line_brush = SharedResources._f25c0_( Color.DarkGreen );

																// Layer overrides replace the thickness only when it
																// is not negative, and the colour only when it is
																// not Transparent. On a gray background, black then
																// turns white.
																double line_thickness = line.GraphProps.thickness;
																Color line_color = line.GraphProps.color;
																if( _f288_.Layers[line_layer]!=null ) {
																	if( _f288_.Layers[line_layer]._f393_>=0.0 )
																		line_thickness = _f288_.Layers[line_layer]._f393_;
																	if( !FTCompare.ColorEqual( _f288_.Layers[line_layer].color, Color.Transparent ) )
																		line_color = _f288_.Layers[line_layer].color;
																}
																if( gray_background && FTCompare.ColorEqual( line_color, Color.Black ) )
																	line_color = Color.White;
																LineStyle line_style = line.GraphProps.style;
																Pen line_pen = SharedResources.GetPen( input_zoom, line_color, input_zoom * line_thickness, line_style );
																// Only the hovered line gets a segment index:
																// hover_segment when it is above 0, otherwise
																// _f2b0_. All other lines pass -1.
																line.Draw( graphics, line_pen, new SizeD(cc.Origin.X + 5.0, cc.Origin.Y + 5.0), 1.0, 1.0, input_zoom, _f288_._f1dc5_, new SizeF(origin),
																          line==_f2af_ ? (hover_segment>0 ? hover_segment : _f2b0_) : -1,
																          line_brush, overlaps_unactuated.ContainsKey(line.ID), overlaps_actuated.ContainsKey(line.ID), false );
																break;
															}
														}

														if( line.GraphProps._f2662_(FTLine._c124_._f2657_.AnimatedHighlighted) ) {
															// Every visible segment of an animated line gets its
															// own box, built in model units with truncation,
															// grown by 2, then scaled, offset and ringed like
															// the components.
															for( int i=1; i<line.GraphProps.point.Count; i++ ) {
																PointD p1 = line.Point(i-1);
																PointD p2 = line.Point(i);
																Rectangle seg = new Rectangle( (int)((cc.Origin.X + 5.0 + Math.Min(p1.X,p2.X)) * input_zoom),
																                              (int)((cc.Origin.Y + 5.0 + Math.Min(p1.Y,p2.Y)) * input_zoom),
																                              (int)(Math.Abs(p2.X - p1.X) * input_zoom),
																                              (int)(Math.Abs(p2.Y - p1.Y) * input_zoom) );
																seg.Inflate( 3, 3 );
																if( clip_rect.IntersectsWith( seg ) ) {
																	RectangleD hr = new RectangleD( (int)(cc.Origin.X + 5.0 + Math.Min(p1.X,p2.X)),
																	                               (int)(cc.Origin.Y + 5.0 + Math.Min(p1.Y,p2.Y)),
																	                               (int)Math.Abs(p2.X - p1.X),
																	                               (int)Math.Abs(p2.Y - p1.Y) );
																	hr.Inflate( 2.0, 2.0 );
																	hr.X*=input_zoom;
																	hr.Y*=input_zoom;
																	hr.Width*=input_zoom;
																	hr.Height*=input_zoom;
																	hr.Offset(origin.X, origin.Y);
																	animated_highlights._f2b75_( _brush_highlight, hr.ToRectangle() );
																	animated_highlights._f27b0_( _pen_highlight, hr );
																	hr.Inflate((1000-millisecond) / 10, (1000-millisecond) / 10);
																	animated_highlights._f27b0_( _pen_highlight, hr );
																	hr.Inflate( 10, 10 );
																	animated_highlights._f27b0_( _pen_highlight, hr );
																	hr.Inflate( 10, 10 );
																	animated_highlights._f27b0_( _pen_highlight, hr );
																}
															}
														}

														// A positive _f265f_ count on the line is reset on
														// every paint that reaches it.
														if( line.GraphProps._f265f_ > 0 )
															line.GraphProps.FlaggingNotificationReset();

														if( SharedResources._f24ff_( SharedResources._f24f9_.Diagnosis ) ) {
															try {
																RectangleD rd;
																// The diagnosis mark is placed on segment _f2660_
																// when it is between 1 and Count-1; otherwise the
																// first segment is used. Any failure is swallowed.
																if( line.GraphProps._f2660_ > 0 && line.GraphProps._f2660_ < line.GraphProps.point.Count) {
																	rd = new RectangleD( line.Point( line.GraphProps._f2660_-1 ), line.Point( line.GraphProps._f2660_ ) );
																} else {
																	rd = new RectangleD( line.Point( 0 ), line.Point( 1 ) );
																}
																
																Rectangle marking_rectangle = rd.ToRectangle();

																// The rectangle is made relative to the connector
																// centre, then scaled by zoom and offset by origin
																// when the centre point is computed.
																marking_rectangle.Offset( cc.Center.ToInt() );
																
																if( line.GraphProps._f2662_( FTLine._c124_._f2657_.Repaired ) ) {
																	int cx = (int)((marking_rectangle.X + marking_rectangle.Width /2) * zoom) + origin.X;
																	int cy = (int)((marking_rectangle.Y + marking_rectangle.Height /2) * zoom) + origin.Y;
																	
																	Pen correctPen = SharedResources.GetPen( Color.FromArgb(128,Color.Green), 5.0 * zoom + 1.0 );
																	
																	animated_highlights._f2b6d_( correctPen, new Point[] {new PointD(cx-10 * zoom ,cy).ToInt(),
																	                               	new PointD(cx, cy + 8 * zoom).ToInt(),
																	                               	new PointD(cx, cy+8*zoom).ToInt(),
																	                               	new PointD(cx + 10 * zoom, cy - 16*zoom).ToInt() });
																} else if( line.GraphProps._f2662_( FTLine._c124_._f2657_.IncorrectDefect)) {
																	int cx = (int)((marking_rectangle.X + marking_rectangle.Width /2) * zoom) + origin.X;
																	int cy = (int)((marking_rectangle.Y + marking_rectangle.Height /2) * zoom) + origin.Y;
																	
																	Pen defectPen = SharedResources.GetPen( Color.FromArgb(128,Color.Red), 5.0 * zoom + 1.0 );
																	
																	animated_highlights._f2b6d_( defectPen, new Point[] {new PointD(cx-10 * zoom ,cy-10 * zoom).ToInt(),
																	                               	new PointD(cx+10*zoom, cy+10 * zoom).ToInt(),
																	                               	new PointD(cx, cy).ToInt(),
																	                               	new PointD(cx-10 * zoom, cy+10*zoom).ToInt(),
																	                               	new PointD(cx+10 * zoom, cy-10*zoom).ToInt() });
																}
															} catch {}
														}
													}
												}

												// Clearing _f2515_ here keeps the highlight queue
												// exposed only while one connector's line is being
												// drawn.
												SharedResources._f2515_ = null;
											}
										} catch {
										}
									}
								}

								//
								// draw page overlays and edit previews
								//
								if( DRAWPANEL==DrawPanel ) {
								
									// The status bar, the shape previews and the hover outlines
									// are drawn only on this window's own panel.
									_f288_.draw_status_bar( graphics, new PointD(origin), input_zoom );
									
									if( drawlinesCompent0 && DRAWPANEL==DrawPanel ) {
										// A point of (0,0) is treated as not yet set, and no snap
										// marker is drawn for it. DrawCrossMarker may move origin
										// for the previews that follow.
										if( _f29e_==EditSubmode._e2f_ && (draw_point1.X!=0.0 || draw_point1.Y!=0.0) )
											origin = DrawCrossMarker( graphics, origin, draw_point1 );
										else if( _f29e_==EditSubmode._e30_ && (draw_point2.X!=0.0 || draw_point2.Y!=0.0) )
											origin = DrawCrossMarker( graphics, origin, draw_point2 );
										else if( _f29e_==EditSubmode._e31_ && (draw_point3.X!=0.0 || draw_point3.Y!=0.0) )
											origin = DrawCrossMarker( graphics, origin, draw_point3 );
									}

									// Each shape mode previews its current stage. The end point is
									// the pointer unless the matching draw_point is set, in which
									// case that point is used instead.
									if( _f296_==EditMode._e10_ ) {
										if( _f29e_==EditSubmode._e30_ ) {
											PointF start = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											graphics.DrawLine( SharedResources.GetPen(Color.Black), start, end );
										}
									} else if( _f296_==EditMode._e1e_ ) {
										if( _f29e_==EditSubmode._e30_ ) {
											PointF start = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											graphics.DrawLine( SharedResources.GetPen(Color.Black), start, end );
										}
									} else if( _f296_==EditMode.DrawPolyLine ) {
										// The polyline preview joins every stored point and then
										// the end point, so at least one stored point is required.
										if( _f29e_==EditSubmode._e30_ && _f29d_!=null && _f29d_.Count>0 ) {
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											PointF[] poly = new PointF[_f29d_.Count + 1];
											for( int i=0; i<_f29d_.Count; i++ )
												poly[i] = new PointF( (float)(_f29d_[i].X * zoom + origin.X), (float)(_f29d_[i].Y * zoom + origin.Y) );
											poly[_f29d_.Count] = end;
											graphics.DrawLines( SharedResources.GetPen(Color.Black), poly );
										}
									} else if( _f296_==EditMode.DrawRectangle ) {
										if( _f29e_==EditSubmode._e30_ ) {
											PointF start = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											// The rectangle is normalised so that dragging up or
											// left still gives a positive width and height.
											float left = Math.Min( end.X, start.X );
											float top = Math.Min( end.Y, start.Y );
											float width = Math.Abs( end.X - start.X );
											float height = Math.Abs( end.Y - start.Y );
											graphics.DrawRectangle( SharedResources.GetPen(Color.Black), left, top, width, height );
										}
									} else if( _f296_==EditMode.DrawCircle ) {
										if( _f29e_==EditSubmode._e30_ ) {
											PointF center = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											// The circle radius is the distance from the centre to
											// the end point.
											float radius = (float)FTCompare.Distance( center, new PointF( end.X, end.Y ) );
											graphics.DrawEllipse( SharedResources.GetPen(Color.Black), center.X - radius, center.Y - radius, 2f * radius, 2f * radius );
										}
									} else if( _f296_==EditMode.DrawEllipse ) {
										if( _f29e_==EditSubmode._e30_ ) {
											PointF center = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												end = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											// The first ellipse stage previews a circle using only
											// the horizontal distance. Later stages take radius_x
											// from draw_point2 and radius_y from the pointer or
											// draw_point3.
											float radius = Math.Abs( center.X - end.X );
											graphics.DrawEllipse( SharedResources.GetPen(Color.Black), center.X - radius, center.Y - radius, 2f * radius, 2f * radius );
										} else if( _f29e_==EditSubmode._e31_ || _f29e_==EditSubmode._e32_ ) {
											PointF center = new PointF( (float)(draw_point1.X * zoom + origin.X), (float)(draw_point1.Y * zoom + origin.Y) );
											PointF end = ClientMousePosition;
											if( draw_point3.X!=0.0 || draw_point3.Y!=0.0 )
												end = new PointF( (float)(draw_point3.X * zoom + origin.X), (float)(draw_point3.Y * zoom + origin.Y) );
											float radius_x = (float)Math.Abs( center.X - (draw_point2.X * zoom + origin.X) );
											float radius_y = Math.Abs( center.Y - end.Y );
											graphics.DrawEllipse( SharedResources.GetPen(Color.Black), center.X - radius_x, center.Y - radius_y, 2f * radius_x, 2f * radius_y );
										}
									} else if( _f296_==EditMode.DrawParallelogram || _f296_==EditMode.DrawTrapezoid || _f296_==EditMode.DrawRotatedRectangle ) {
										// The parallelogram, trapezoid and rotated-rectangle
										// previews use draw_point1 as p0. During stage _e30_, p2
										// equals p1, so the preview collapses to one edge.
										if( _f29e_==EditSubmode._e30_ || _f29e_==EditSubmode._e31_ ) {
											PointF second = ClientMousePosition;
											PointF third = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												second = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											if( draw_point3.X!=0.0 || draw_point3.Y!=0.0 )
												third = new PointF( (float)(draw_point3.X * zoom + origin.X), (float)(draw_point3.Y * zoom + origin.Y) );
											PointD p0 = new PointD( draw_point1.X * zoom + origin.X, draw_point1.Y * zoom + origin.Y );
											PointD p1 = new PointD( second );
											PointD p2 = new PointD( third );
											double angle = 0.0;
											if( _f29e_==EditSubmode._e30_ )
												p2 = p1;
											if( _f296_==EditMode.DrawTrapezoid || _f296_==EditMode.DrawRotatedRectangle ) {
												if( _f296_==EditMode.DrawTrapezoid )
													angle = 90.0;
												else
													angle = 360.0 - Math.Atan2( p1.Y - p0.Y, p1.X - p0.X ) / Math.PI * 180.0;
												double rx1 = FTObject.RotateCoordinate( 1, -angle, p1.X - p0.X, p1.Y - p0.Y ) + p0.X;
												double ry1 = FTObject.RotateCoordinate( 0, -angle, p1.X - p0.X, p1.Y - p0.Y ) + p0.Y;
												p1 = new PointD( rx1, ry1 );
												double rx2 = FTObject.RotateCoordinate( 1, -angle, p2.X - p0.X, p2.Y - p0.Y ) + p0.X;
												double ry2 = FTObject.RotateCoordinate( 0, -angle, p2.X - p0.X, p2.Y - p0.Y ) + p0.Y;
												p2 = new PointD( rx2, ry2 );
											}
											double cx1 = FTObject.RotateCoordinate( 1, angle, p1.X - p0.X, p2.Y - p0.Y ) + p0.X;
											double cy1 = FTObject.RotateCoordinate( 0, angle, p1.X - p0.X, p2.Y - p0.Y ) + p0.Y;
											double cx2 = FTObject.RotateCoordinate( 1, angle, p1.X - p0.X, p1.Y - p0.Y ) + p0.X;
											double cy2 = FTObject.RotateCoordinate( 0, angle, p1.X - p0.X, p1.Y - p0.Y ) + p0.Y;
											double cx3 = FTObject.RotateCoordinate( 1, angle, 0.0, p2.Y - p0.Y ) + p0.X;
											double cy3 = FTObject.RotateCoordinate( 0, angle, 0.0, p2.Y - p0.Y ) + p0.Y;
											graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)p0.X, (float)p0.Y, (float)cx3, (float)cy3 );
											graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)cx2, (float)cy2, (float)cx1, (float)cy1 );
											graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)cx3, (float)cy3, (float)cx1, (float)cy1 );
										}
									} else if( _f296_==EditMode.DrawAngle ) {
										// The angle preview draws p0 to p1, then a horizontal line
										// from p1 to p2's x position at p1's height. It is drawn
										// in every submode.
										PointF second = ClientMousePosition;
										PointF third = ClientMousePosition;
										if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
											second = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
										if( draw_point3.X!=0.0 || draw_point3.Y!=0.0 )
											third = new PointF( (float)(draw_point3.X * zoom + origin.X), (float)(draw_point3.Y * zoom + origin.Y) );
										PointD p0 = new PointD( draw_point1.X * zoom + origin.X, draw_point1.Y * zoom + origin.Y );
										PointD p1 = new PointD( second );
										PointD p2 = new PointD( third );
										graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)p0.X, (float)p0.Y, (float)p1.X, (float)p1.Y );
										graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)p1.X, (float)p1.Y, (float)p2.X, (float)p1.Y );
									} else if( _f296_==EditMode.DrawArc ) {
										// The first two arc stages draw both radii. Stage _e32_
										// draws the arc itself, with its radius taken from the
										// pointer or draw_point4.
										if( _f29e_==EditSubmode._e30_ || _f29e_==EditSubmode._e31_ || _f29e_==EditSubmode._e32_ ) {
											PointF second = ClientMousePosition;
											PointF third = ClientMousePosition;
											if( draw_point2.X!=0.0 || draw_point2.Y!=0.0 )
												second = new PointF( (float)(draw_point2.X * zoom + origin.X), (float)(draw_point2.Y * zoom + origin.Y) );
											if( draw_point3.X!=0.0 || draw_point3.Y!=0.0 )
												third = new PointF( (float)(draw_point3.X * zoom + origin.X), (float)(draw_point3.Y * zoom + origin.Y) );
											PointD center = new PointD( draw_point1.X * zoom + origin.X, draw_point1.Y * zoom + origin.Y );
											PointD p1 = new PointD( second );
											PointD p2 = new PointD( third );
											if( _f29e_==EditSubmode._e30_ )
												p2 = p1;
											if( _f29e_!=EditSubmode._e32_ ) {
												graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)center.X, (float)center.Y, (float)p1.X, (float)p1.Y );
												graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)center.X, (float)center.Y, (float)p2.X, (float)p2.Y );
											} else {
												try {
													PointF fourth = ClientMousePosition;
													if( draw_point4.X!=0.0 || draw_point4.Y!=0.0 )
														fourth = new PointF( (float)(draw_point4.X * zoom + origin.X), (float)(draw_point4.Y * zoom + origin.Y) );
													PointD p3 = new PointD( fourth );
													double radius = FTCompare.Distance( center, p3 );
													RectangleD arc_rect = new RectangleD( new PointD( center.X - radius, center.Y - radius ), new SizeD( 2.0 * radius, 2.0 * radius ) );
													if( arc_rect.Height>0.0 && arc_rect.Width>0.0 ) {
														// The angles are brought into 0 to 360, and the end
														// angle is raised by 360 when it lies below the
														// start. For example, start 300 and end 30 become
														// 300 and 390, a sweep of 90.
														double start_angle = Math.Atan2( p1.Y - center.Y, p1.X - center.X ) / Math.PI * 180.0;
														double end_angle = Math.Atan2( p2.Y - center.Y, p2.X - center.X ) / Math.PI * 180.0;
														double mouse_angle = Math.Atan2( p3.Y - center.Y, p3.X - center.X ) / Math.PI * 180.0;
														while( start_angle<0.0 )
															start_angle += 360.0;
														while( end_angle<0.0 )
															end_angle += 360.0;
														while( mouse_angle<0.0 )
															mouse_angle += 360.0;
														if( end_angle<start_angle )
															end_angle += 360.0;
														double sx = center.X + Math.Cos( start_angle * Math.PI / 180.0 ) * radius;
														double sy = center.Y + Math.Sin( start_angle * Math.PI / 180.0 ) * radius;
														graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)p1.X, (float)p1.Y, (float)sx, (float)sy );
														double ex = center.X + Math.Cos( end_angle * Math.PI / 180.0 ) * radius;
														double ey = center.Y + Math.Sin( end_angle * Math.PI / 180.0 ) * radius;
														graphics.DrawLine( SharedResources.GetPen(Color.Black), (float)p2.X, (float)p2.Y, (float)ex, (float)ey );
														double sweep = end_angle - start_angle;
														// When the pointer lies outside the positive span,
														// the sweep becomes the negative complement, so the
														// arc follows the pointer's side. For example, start
														// 0, end 90 and pointer at 200 give -270.
														if( sweep>180.0 ) {
															if( mouse_angle>=end_angle-360.0 && mouse_angle<=start_angle || end_angle<=360.0 && mouse_angle>=end_angle && mouse_angle<=start_angle+360.0 )
																sweep = -(360.0 - sweep);
														} else if( !(mouse_angle>=start_angle) || !(mouse_angle<=end_angle) ) {
															if( !(end_angle>=360.0) || !(start_angle<=mouse_angle+360.0) || !(mouse_angle+360.0<=end_angle) )
																sweep = -(360.0 - sweep);
														}
														// The previewed start and sweep are stored in
														// fields, which therefore change on every repaint
														// during this stage.
														arc_start_angle = start_angle;
														arc_sweep_angle = sweep;
														graphics.DrawArc( SharedResources.GetPen(Color.Black), arc_rect.ToRectangle(), (float)start_angle, (float)sweep );
													}
												} catch {}
											}
										}
									}

									//
									// parallel lines preview
									//
									try {
										// The parallel-line preview works only for horizontal or
										// vertical runs, and draws line_count-1 extra copies. With
										// line_count 3, copies appear at one and two spacings,
										// converted to pixels by Value2PX.
										if( _f296_==EditMode.edMultiConnect && _f29e_==EditSubmode._e30_ && dc!=null && dc.connection!=null ) {
											double x1 = draw_point1.X;
											double y1 = draw_point1.Y;
											double x2 = dc.connection.Center.X;
											double y2 = dc.connection.Center.Y;
											if( FTCompare.NearlyEqual(x1, x2) || FTCompare.NearlyEqual(y1, y2) ) {
												bool vertical = FTCompare.NearlyEqual(x1, x2);
												for( int i=0; i<ParentWnd.line_count-1; i++ ) {
													double spacing = FTConvert.Value2PX( ParentWnd.line_spacing, ParentWnd.line_spacing_unit, _f288_._f1dc5_ );
													if( vertical ) {
														x1 += spacing;
														x2 += spacing;
													} else {
														y1 += spacing;
														y2 += spacing;
													}
													graphics.DrawLine( Pens.Black, (float)(origin.X + x1 * zoom), (float)(origin.Y + y1 * zoom), (float)(origin.X + x2 * zoom), (float)(origin.Y + y2 * zoom) );
												}
											}
										}
									} catch {}

									// The hover and snap components get outline rectangles that
									// are queued for the final flush.
									if( hover_component!=null ) {
										RectangleD hr = hover_component.GraphProps._f274e_( origin.X, origin.Y, input_zoom );
										animated_highlights._f27b0_( _pen_selected, hr );
									}
									if( snap_component!=null ) {
										RectangleD sr = snap_component.GraphProps._f274e_( origin.X, origin.Y, input_zoom );
										animated_highlights._f27b0_( _pen_selected, sr );
									}
								}
							}
							
							//
							// selection rectangle
							//
							if( _f291_.Height!=0 ) {
								
								// While _f2023_ is not None, the rubber band appears only if
								// IsEditAllowed. The rectangle is scaled from _f291_ and shifted
								// by the origin.
								if( _f288_._f2023_==FTCircuit._f2022_.None || IsEditAllowed() ) {
								
									RectangleD rd = new RectangleD(_f291_.Left*zoom, _f291_.Top*zoom, _f291_.Width*zoom, _f291_.Height*zoom);
									
									Rectangle r=rd.ToRectangle();
									r.Offset( origin );
									
									// Negative sizes from dragging left or up are flipped. Left
									// 100 with width -40 at zoom 1 becomes X 60 with width 40,
									// before the origin is added.
									if( r.Width<0 ) {
										r.X+=r.Width;
										r.Width=-r.Width;
									}
									
									if( r.Height<0 ) {
										r.Y+=r.Height;
										r.Height=-r.Height;
									}
									
									if(r.Width<0) {
										r.X+=r.Width;
										r.Width=-r.Width;
									}
									
									if(r.Height<0) {
										r.Y+=r.Height;
										r.Height=-r.Height;
									}
									
									// Mode _e3_ also fills the band in addition to outlining it.
									if( _f296_==EditMode._e3_)
										animated_highlights._f2b75_( _brush_selected, r );
									
									animated_highlights._f27b0_( _pen_selected, r );
									
									// _f292_ keeps the final panel-space rectangle.
									_f292_=r;
								}
							}

							//
							// components being pasted
							//
							if( _f296_==EditMode._e4_ && _f28e_!=null ) {
								// The paste preview tests against PANELRECT, with rectangles that
								// include the origin, instead of using clip_rect.
								Rectangle ccr = PANELRECT;
								
								// Only top-level pasted components without _f2a1e_ are previewed,
								// and each is caught on its own.
								foreach( FTComponent c in _f28e_ ) if( c._GroupOwner==null && c._f2a1e_==null ) {
									try {
										Rectangle cr = c.GraphProps.MeasureUnrotatedUnscaledRectangle( origin.X, origin.Y, input_zoom );
										cr.Inflate( 4, 4 );
										if( ccr.IntersectsWith( cr ) ) {
											if( gray_background ) {
												FTComponent.ComponentGraphics.GraphicsLayer._c12f_ dd = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
												dd._f1dc5_ = _f288_._f1dc5_;
												dd.isGray = gray_background;
												c.GraphProps.Draw( graphics, input_zoom, origin, dd );
											} else {
												c.GraphProps.Draw( graphics, input_zoom, origin, _f288_._f1dc5_ );
											}
										}

										// Lines of pasted components are drawn in their own
										// colour, with no layer overrides and no brush, flags or
										// hover segment.
										foreach( FTConnector cc in c ) {
											FTLine line = cc.line;
											if( line!=null && line.GraphProps.point!=null ) {
												for( int i=1; i<line.GraphProps.point.Count; i++ ) {
													PointD p1 = line.Point(i-1);
													PointD p2 = line.Point(i);
													Rectangle seg = new Rectangle( (int)((cc.Origin.X + 5.0 + Math.Min(p1.X,p2.X)) * input_zoom),
													                              (int)((cc.Origin.Y + 5.0 + Math.Min(p1.Y,p2.Y)) * input_zoom),
													                              (int)(Math.Abs(p2.X - p1.X) * input_zoom),
													                              (int)(Math.Abs(p2.Y - p1.Y) * input_zoom) );
													seg.Inflate( 3, 3 );
													if( ccr.IntersectsWith( seg ) ) {
														Pen line_pen;
														if( gray_background && FTCompare.ColorEqual( line.GraphProps.color, Color.Black ) )
															line_pen = SharedResources.GetPen( input_zoom, Color.White, input_zoom * line.GraphProps.thickness, line.GraphProps.style );
														else
															line_pen = SharedResources.GetPen( input_zoom, line.GraphProps.color, input_zoom * line.GraphProps.thickness, line.GraphProps.style );
														line.Draw( graphics, line_pen, new SizeD(cc.Origin.X + 5.0, cc.Origin.Y + 5.0), 1.0, 1.0, input_zoom, _f288_._f1dc5_, new SizeF(origin), -1, null, false, false, false );
														break;
													}
												}
											}
										}
									} catch {}
								}
							}

							// This flush draws every highlight queued after the foreground pass,
							// above the shapes and previews.
							if( animated_highlights!=null )
								animated_highlights.Draw(graphics, 0,0, new RectangleD() );
							animated_highlights.Clear(true);

							//
							// snap guide lines
							//
							if( snap_lines_h.Count>0 || snap_lines_v.Count>0 ) {
								// The snap guides are dashed red lines with their own flush, so
								// they draw on top of everything else.
								foreach( GalriVia.Segment sl in snap_lines_h )
									animated_highlights.AddLine( SharedResources.GetPen( Color.Red, LineStyle.STY_DASH ), (int)(sl.p1.X * input_zoom + origin.X), (int)(sl.p1.Y * input_zoom + origin.Y), (int)(sl.p2.X * input_zoom + origin.X), (int)(sl.p2.Y * input_zoom + origin.Y) );
								foreach( GalriVia.Segment sl in snap_lines_v )
									animated_highlights.AddLine( SharedResources.GetPen( Color.Red, LineStyle.STY_DASH ), (int)(sl.p1.X * input_zoom + origin.X), (int)(sl.p1.Y * input_zoom + origin.Y), (int)(sl.p2.X * input_zoom + origin.X), (int)(sl.p2.Y * input_zoom + origin.Y) );
								if( animated_highlights!=null )
									animated_highlights.Draw(graphics, 0,0, new RectangleD() );
								animated_highlights.Clear(true);
							}

							// The status bar is refreshed after every successful paint pass.
							ParentWnd.UpdateStatusBar();
							
						} catch {
						}
					}
						
					// When disableBufferedGraphics is set, this handler never shows the buffer.
					// Otherwise both calls target e.Graphics, because target was e.Graphics when
					// the buffer was allocated.
					if( !SharedResources.disableBufferedGraphics ) {
						bufferedGraphics.Render();
						bufferedGraphics.Render(e.Graphics);
					}
				
				} catch {}
				
				// The buffer is disposed after rendering, even when drawing failed part way
				// through.
				if( bufferedGraphics!=null )
					bufferedGraphics.Dispose();
				// _f2516_ goes back to (0,0) once the paint ends, after its temporary use as the
				// clip location.
				SharedResources._f2516_=new Point( 0, 0 );
			} catch {
			}

		}
	}
}
