using System;
using System.Collections ;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text ;
using System.Windows.Forms;

namespace GalriVia
{
	/// <summary>
	/// FTComponent est la classe mère qui va permettre de décrire les propriétés d'un composant,
	/// ainsi que ses fonctions graphiques élémentaires de base (lignes, polygones)
	/// </summary>
	public partial class FTComponent : FTObject , IEnumerable
	{
		//-----------------------------------------
		#region rendu graphique
		/// <summary>
		/// Définit l'ensemble des paramètres requis pour les rendus graphiques
		/// de chaque composant, ainsi que des fonctions protégées permettant
		/// d'assurer le rendu de ces composants
		/// </summary>
		public partial class ComponentGraphics
		{
            /// <summary>
            /// Définit l'ensemble des primitives de base permettant de tracer les composants Fluidraw
            /// </summary>
            public partial class GraphicsLayer
            {
                /// <summary>
                /// Structure permettant de stocker les indications relatives aux caractéristiques de tracé
                /// des composants
                /// </summary>
                public partial struct Primitive
                {
                    /// <summary>
                    /// Remplit un polygone de la couleur courante défini par un ensemble de points
                    /// </summary>
                    /// <param name="e">Objet graphique GDI+</param>
                    /// <param name="brush">Brosse utilisée pour le remplissage</param>
                    /// <param name="x_points">Ensemble des coordonnées X des sommets du polygone</param>
                    /// <param name="y_points">Ensemble des coordonnées Y de sommets du polygone. Doit être de même taille que <paramref name="x_points"/>.</param>
                    public static void FillPolygon(Graphics e, SolidBrush brush, double[] x_points, double[] y_points)
                    {
						if ( SharedResources._f2515_ != null )
						{
							SharedResources._f2515_._f2b79_( brush , x_points , y_points ) ;
						}
						else
						{
							PointF[] points = new PointF[ x_points.Length ] ;
							for (int i = 0; i < x_points.Length; i++)
							{
								points[i].X = (float) Math.Round(x_points[i] );
								points[i].Y = (float) Math.Round(y_points[i] );
							}
							e.FillPolygon(brush, points);
						}
                    }
                    /// <summary>
                    /// Trace une polyligne dans le contexte GDI+ fourni en paramètre
                    /// </summary>
                    /// <param name="g">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="ori_point">Coordonnées d'origine du composant</param>
                    /// <param name="ref_point">Coordonnées du point de référence du composant</param>
                    /// <param name="pivot">Point de référence des dilatations et de la rotation</param>
                    /// <param name="dilate_x">Gain de dilatation X</param>
                    /// <param name="dilate_y">Gain de dilatation Y</param>
                    /// <param name="c_rotation">Inclinaison du composant (en degrés)</param>
                    /// <param name="zoom">Gain de zoom à appliquer pour ce tracé</param>
                    /// <param name="offset">Offset de tracé à appliquer pour ce tracé</param>
                    /// <param name="options">Ensemble des propriétés de tracé du composant</param>
                    /// <param name="compress_x">Gain de compression X</param>
                    /// <param name="compress_y">Gain de compression Y</param>
                    /// <param name="l_deflection">Angle de déflexion L (en degrés)</param>
                    /// <param name="x_coords"> Ensemble des coordonnées X des points de la polyligne</param>
                    /// <param name="y_coords"> Ensemble des coordonnées Y des points de la polyligne. Doit être de même taille que <paramref name="x_coords"/></param>
                    /// <param name="color"> Couleur du tracé des segments de la polyligne</param>
                    /// <param name="fill_color">Couleur de remplissage de la polyligne</param>
                    /// <param name="thickness">Epaisseur du tracé (en pixels)</param>
                    /// <param name="style">Style de tracé des segments de la polyligne</param>
                    /// <param name="start_cap">Style des points d'extrémité du tracé</param>
                    /// <param name="end_cap">Style des points d'extrémité du tracé</param>
                    /// <param name="tilt">Inclinaison du composant (non utilisée)</param>
                    private static void DrawPolyLine(
						Graphics g,
						PointD ori_point,
						PointD ref_point,
						PointD pivot,
						double dilate_x,
						double dilate_y,
						double c_rotation,
						double zoom,
						System.Drawing.PointF offset,
						GraphicsLayer._c12f_ options,
						double compress_x,
						double compress_y,
						double l_deflection,
						double[] x_coords,
						double[] y_coords,
						System.Drawing.Color color,
						System.Drawing.Color fill_color,
						double thickness,
						LineStyle style,
						LineCapStyle start_cap,
						LineCapStyle end_cap,
						double tilt
						)			
					{
						int i ;
						// The caller's coordinate arrays are cloned so the compression,
						// deflection, dilation and rotation steps below never alter them; y_coords
						// must be at least as long as x_coords.
						double[] x_cloned = (double[]) x_coords.Clone() ;
						double[] y_cloned = (double[]) y_coords.Clone() ;
                        // traitement des compressions X
                        if ((int)(compress_x*_f2704_) != 100)
						{
							for( int j = 0 ; j < x_cloned.Length ; j ++ )
							{
								x_cloned[j] *= compress_x ;
							}
						}
                        // traitement des compressions Y
						if ((int)(compress_y*_f2704_) != 100)
						{
							for( int j = 0 ; j < y_cloned.Length ; j ++ )
							{
								y_cloned[j] *= compress_y;
							}
						}
                        // traitement des déflexion L
						if ((int)(l_deflection*_f2704_) != 0)
						{
							// The deflection reads from a snapshot because both the new X and the
							// new Y depend on the original X and Y of the same point; updating in
							// place would feed an already deflected X into the Y computation.
							double[] x_copy = (double[])x_cloned.Clone() ;
							double[] y_copy = (double[])y_cloned.Clone() ;
							for( i = 0 ; i < x_copy.Length ; i ++ )
							{
								// RotateCoordinate is called with 1 for the X result and 0 for the Y result
								// of the same transform.
								x_cloned[i] = RotateCoordinate( 1 , l_deflection , x_copy[i] , y_copy[i] );
								y_cloned[i] = RotateCoordinate( 0 , l_deflection , x_copy[i] , y_copy[i] );
							}
						}
                        // traitement de dilatation X
						if ((int)(dilate_x*_f2704_) != 100)
						{
							for( i = 0 ; i < x_cloned.Length ; i ++ )
							{
								// Dilation is taken about the pivot: the point is moved into pivot
								// space, scaled, then moved back. With pivot.X = 10, x = 5 and
								// dilate_x = 2, the result is (5 + 10) * 2 - 10 = 20.
								x_cloned[i] = (x_cloned[i] + pivot.X) * dilate_x - pivot.X ;
							}
						}
                        // traitement de dilatation Y
						if ((int)(dilate_y*_f2704_) != 100)
						{
							for( i = 0 ; i < y_cloned.Length ; i ++ )
							{
								y_cloned[i] = (y_cloned[i] + pivot.Y) * dilate_y - pivot.Y ;
							}
						}
                        // traitement de dilatation angulaire
						if ((int)(c_rotation*_f2704_) != 0)
						{
							// As with deflection, rotation reads from a snapshot so that X and Y
							// are both computed from the unrotated point.
							double[] x_copy = (double[])x_cloned.Clone() ;
							double[] y_copy = (double[])y_cloned.Clone() ;
							for( i = 0 ; i < x_copy.Length ; i ++ )
							{
								// Rotation is applied about the pivot by shifting the point by the
								// pivot before the transform and shifting it back after.
								x_cloned[i] = RotateCoordinate( 1 , c_rotation , x_copy[i] + pivot.X , y_copy[i] + pivot.Y ) - pivot.X ;
								y_cloned[i] = RotateCoordinate( 0 , c_rotation , x_copy[i] + pivot.X , y_copy[i] + pivot.Y ) - pivot.Y ;
							}
						}
                        // calcul effectif du tracé à afficher, en fonction du zoom, etc...
						double[] x_points = new double[x_cloned.Length];
						double[] y_points = new double[y_cloned.Length];
						for(int j = 0; j < x_cloned.Length; j++)
						{
							// Screen position adds origin, reference point and pivot before zoom,
							// then the pixel offset. For example, (2 + 10 + 0 + 5) * 1.5 + 4 =
							// 29.5.
							x_points[j] = ( x_cloned[j] + ori_point.X + ref_point.X + pivot.X ) * zoom + offset.X;
							y_points[j] = ( y_cloned[j] + ori_point.Y + ref_point.Y + pivot.Y ) * zoom + offset.Y;
						}
                        // calcul des options de tracé effectives (en fonction de la couleur, de l'épaisseur, et du style de ligne)
						if (!FTCompare.ColorEqual (fill_color, System.Drawing.Color.Transparent) && x_cloned.Length > 2)
						{
							SolidBrush b = SharedResources._f25c0_(fill_color);
							FillPolygon(g, b, x_points, y_points);
						}
						// The outline is drawn when its colour differs from the fill, or when it
						// has a positive thickness; a zero-thickness outline in the fill colour
						// would be invisible.
						if (!FTCompare.ColorEqual (fill_color, color) || thickness > 0)					
						{
                            // The dash style is honoured only when option _f287c_ is set;
                            // otherwise the line is drawn plain.
                            Pen p = SharedResources.GetPen(zoom, color, thickness, options._f287c_ ? style : LineStyle.STY_STDLINE);
							try
							{
								// Drawing errors are swallowed so that the caps below are still
								// drawn.
								DrawLines(g, p, x_points, y_points);
							}
							catch
							{
							}
							// cas spécifique ou le tracé est en trait pointillé
							if( style == LineStyle.STY_DASH )
							{
								// affichage en trait continu de chacun des segments de la polyligne
								for( i = 1 ; i < x_cloned.Length ; i ++ )
								{
									// The segment is passed in pre-zoom component coordinates;
									// _f27cc_ applies the same origin, zoom and offset mapping
									// itself.
									double ip1x = x_cloned[i - 1] ;
									double ix = x_cloned[i] ;
									double ip1y = y_cloned[i - 1] ;
									double iy = y_cloned[i] ;
									// affichage en trait plein pour chaque segment plus grand que 3 pixels
									_f27cc_( g , ref ori_point , ref ref_point , ref pivot , zoom , ref offset , p , ip1x , ip1y , ix , iy );
								}
							}
						}
						if (options._f287d_)
						{
							if (start_cap != LineCapStyle.CAP_NONE || end_cap != LineCapStyle.CAP_NONE)
							{
                                Pen p = SharedResources.GetPen(zoom, color, thickness, options._f287c_ ? style : LineStyle.STY_STDLINE);										
								// The caps need at least two points; with a single point,
								// last_point - 1 would be negative and the index would fail.
								int last_point = x_cloned.Length - 1;
								double x_ori = x_points[0];
								double y_ori = y_points[0];
								double x_end = x_points[ last_point ];
								double y_end = y_points[ y_cloned.Length - 1 ];
								double start_angle = 0;								
								// The cap angles come from the caller's original coordinates, not
								// the transformed ones. Compression, deflection and rotation are
								// passed to _f15bd_ separately so it can apply them itself.
								if (FTCompare.AlmostEqual( x_coords[last_point - 1] , x_coords[last_point] ))
									start_angle = y_coords[last_point - 1] < y_coords[last_point] ? -90 : 90;
								else
									start_angle = -Math.Atan2(y_coords[last_point] - y_coords[last_point - 1], x_coords[last_point] - x_coords[last_point - 1]) * 180 / Math.PI;									
								double end_angle = 0;								
								if (FTCompare.AlmostEqual( x_coords[0] , x_coords[1] ))
									end_angle = y_coords[0] < y_coords[1] ? -90 : 90;
								else
									end_angle = -Math.Atan2(y_coords[1] - y_coords[0], x_coords[1] - x_coords[0]) * 180 / Math.PI;									
								// tracé effectif de(s) extrémité(s) de(s) ligne(s)							
								double scalex = compress_x;							
								double scaley = compress_y;
								double lzoom = zoom;									
								if (start_cap != LineCapStyle.CAP_NONE)
									_f15bd_(g, p, color, new PointD(x_ori, y_ori), start_cap, dilate_x, dilate_y, scalex, scaley, options._f287b_ ? Math.Max(0, thickness / lzoom) : 0, lzoom, end_angle, c_rotation, l_deflection, true, options._f2882_, options._f1dc5_);
								if (end_cap != LineCapStyle.CAP_NONE)
									_f15bd_(g, p, color, new PointD(x_end, y_end), end_cap, dilate_x, dilate_y, scalex, scaley, options._f287b_ ? Math.Max(0, thickness / lzoom) : 0, lzoom, start_angle, c_rotation, l_deflection, false, options._f2882_, options._f1dc5_);
							}
						}
					}
                    /// <summary>
                    /// Trace en trait plein les trois derniers pixels d'un segment de ligne plus long que trois pixels
                    /// </summary>
                    /// <param name="g">Contexte GDI+ dans lequel le tracé sera effectué</param>
                    /// <param name="ori_point">Coordonnées du point d'origine du composant</param>
                    /// <param name="ref_point">Coordonnées du point de référence du composant</param>
                    /// <param name="pivot">Point de référence des dilatations et de la rotation</param>
                    /// <param name="zoom">Gain de zoom appliqué au tracé</param>
                    /// <param name="offset">Offset X et Y appliqué au tracé</param>
                    /// <param name="pen">Stylo utilisé pour le tracé </param>
                    /// <param name="x1">Coordonnées X du premier point du segment</param>
                    /// <param name="y1">Coordonnées Y du premier point du segment</param>
                    /// <param name="x2">Coordonnées X du deuxième point du segment</param>
                    /// <param name="y2">Coordonnées Y du deuxième point du segment</param>
                    private static void _f27cc_(
						Graphics g, 
						ref PointD ori_point,
						ref PointD ref_point,
						ref PointD pivot,
						double zoom,
						ref PointF offset,
						Pen pen,
						double x1,
						double y1,
						double x2,
						double y2)
					{
						// Segments of three units or less are left as they are; this also keeps x2
						// - x1 away from zero in the slope case.
						if( FTCompare.Distance( new PointD( x1 , y1 ) , new PointD( x2 , y2 ) ) > 3 )
						{
							double new_x = 0.0 ;
							double new_y = 0.0 ;
                            // cas de la droite verticale
							if( FTCompare.AlmostEqual( x2 , x1 ) )
							{
								new_x = x2 ;
								new_y = y2 + ( y1 < y2 ? -3 : 3 ) ;
							}
                            // cas autre que la droite verticale
							else if( ! FTCompare.AlmostEqual( y2 , y1 ) )
							{
								// The point three units back along the segment from (x2, y2) is
								// found using dx = 3 / sqrt(1 + slope²). For a slope of 1 that
								// gives dx ≈ 2.12, and the step moves back toward x1.
								double slope = ( y2 - y1 ) / ( x2 - x1 ) ;
								if( x1 < x2 )
									new_x = x2 - Math.Sqrt( 9 / ( 1 + slope * slope ) ) ;
								else
									new_x = x2 + Math.Sqrt( 9 / ( 1 + slope * slope ) ) ;
								new_y = y2 + ( new_x - x2 ) * slope;
							}
                            // cas de la droite horizontale
							else
							{
								new_x = x2 + ( x1 < x2 ? -3 : 3 ) ;
								new_y = y2;
							}
							DrawLine( g , pen , 
								( new_x + ori_point.X + ref_point.X + pivot.X ) * zoom + offset.X , 
								( new_y + ori_point.Y + ref_point.Y + pivot.Y ) * zoom + offset.Y , 
								( x2 + ori_point.X + ref_point.X + pivot.X ) * zoom + offset.X , 
								( y2 + ori_point.Y + ref_point.Y + pivot.Y ) * zoom + offset.Y );
						}
					}
                    /// <summary>
                    /// Dessine l'image située dans le fichier fourni en paramètre
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel se réalise le tracé</param>
                    /// <param name="x">Coordonnée X du point d'origine du tracé de l'image souhaitée</param>
                    /// <param name="y">Coordonnée Y du point d'origine du tracé de l'image souhaitée</param>
                    /// <param name="width">Largeur du rectangle englobé dans lequel le tracé de l'image est requis</param>
                    /// <param name="height">Hauteur du rectangle englobé dans lequel le tracé de l'image est requis</param>
                    /// <param name="file">
                    /// Chemin d'accès et le nom du fichier contenant l'image à afficher.
                    /// </param>
                    public static void DrawImage(Graphics e,
                        double x,
                        double y,
                        double width,
                        double height,
                        string file)
                    {
                        // A negative width or height is normalised by moving the origin to the
                        // opposite corner, so the same area is drawn with positive sizes. The
                        // other primitives below follow the same rule.
                        if (width < 0)
                        {
                            x += width;
                            width = -width;
                        }
                        if (height < 0)
                        {
                            y += height;
                            height = -height;
                        }
                        // The image file is loaded on every call and disposed at once; a missing
                        // or unreadable file simply draws nothing.
                        try
                        {
                            using (Image image = Image.FromFile(file))
                            {
                                e.DrawImage(image,
                                   (float)x,
                                   (float)y,
                                   (float)width,
                                   (float)height);
                            }
                        }
                        catch
                        {
                        }
                    }
                    /// <summary>
                    /// Dessine un rectangle pour une largeur, hauteur et des coordonnées (xy) définies
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="pen">Stylo utilisé pour le tracé</param>
                    /// <param name="x">Coordonnée X du point d'origine du composant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du composant</param>
                    /// <param name="width">Largeur du rectangle englobant du composant</param>
                    /// <param name="height">Hauteur du rectangle englobant du composant</param>
                    public static void DrawRectangle(Graphics e,
						System.Drawing.Pen pen,
						double x,
						double y,
						double width,
						double height)
					{
						if( width < 0 )
						{
							x += width ;
							width = - width ;
						}
						if( height < 0 )
						{
							y += height ;
							height = - height ;
						}
						if( SharedResources._f2515_ != null )
						{
							// The export renderer receives corner coordinates rather than a size.
							// Any non-zero size below one pixel is raised to 1 so the shape does
							// not collapse after rounding, while a zero size stays zero.
							if ( width > 0 && width < 1 ) width = 1 ;
							if ( height > 0 && height < 1 ) height = 1 ;
							SharedResources._f2515_._f27b0_( pen , (int)Math.Round( x ) , (int)Math.Round( y ) , (int)Math.Round( x + width ) , (int)Math.Round( y + height ) ) ;
						}
						else
						{
							try
							{
								// On screen, the position and size are rounded to whole pixels.
								e.DrawRectangle(pen, (float)Math.Round( x ) + 0, (float)Math.Round( y ) + 0, (float)Math.Round( width ) + 0, (float)Math.Round( height ) + 0);
							}
							catch
							{
							}
						}
					}
                    /// <summary>
                    /// Dessine un rectangle pour un rectangle englobant défini par instance de la classe RectangleD
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="pen">Stylo utilisé pour le tracé</param>
                    /// <param name="rect">Rectangle englobant du tracré</param>
                    public static void DrawRectangle(Graphics e, System.Drawing.Pen pen, RectangleD rect)
					{
						DrawRectangle( e , pen , rect.X , rect.Y , rect.Width , rect.Height ) ;
					}
                    /// <summary>
                    /// Dessine un rectangle rempli pour un rectangle englobant défini par instance de la classe RectangleD
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="brush">Brosse de remplissage du rectangle</param>
                    /// <param name="r">Rectangle englobant (glob)</param>
                    public static void FillRectangle(Graphics e, SolidBrush brush, RectangleD r)
					{
						FillRectangle( e , brush , r.Left , r.Top , r.Width , r.Height ) ;
					}
                    /// <summary>
                    /// Dessine un rectangle rempli à partir de valeurs de position et de taille de rectangle englobant
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="brush">Brosse de remplissage du rectangle</param>
                    /// <param name="x">Position horizontale du rectangle</param>
                    /// <param name="y">Position verticale du rectangle</param>
                    /// <param name="width">Largeur du rectangle</param>
                    /// <param name="height">Hauteur du rectangle</param>
                    public static void FillRectangle(Graphics e,
						System.Drawing.SolidBrush brush,
						double x,
						double y,
						double width,
						double height)
					{
						if( width < 0 )
						{
							x += width ;
							width = - width ;
						}
						if( height < 0 )
						{
							y += height ;
							height = - height ;
						}
						if( SharedResources._f2515_ != null )
						{
							if ( width > 0 && width < 1 ) width = 1 ;
							if ( height > 0 && height < 1 ) height = 1 ;
							// The current transform is passed along so the export renderer can
							// place the fill the same way the screen would.
							SharedResources._f2515_._f2b75_( brush , (int)Math.Round( x ) , (int)Math.Round( y ) , (int)Math.Round( x + width ) , (int)Math.Round( y + height ) , e.Transform ) ;
						}
						else
						{
							try
							{
								e.FillRectangle(brush, (float)x, (float)y, (float)width, (float)height);
							}
							catch
							{
							}
						}
					}
					/// <summary>
					/// Dessine un rectangle rempli avec un dégradé à partir de valeurs de position et de taille de rectangle englobant
					/// </summary>
					/// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
					/// <param name="fill_col1">Couleur au point initial du dégradé</param>
					/// <param name="fill_col2">Couleur au point final du dégradé</param>
					/// <param name="mode">Direction du dégradé</param>
					/// <param name="x">Position horizontale du rectangle</param>
					/// <param name="y">Position verticale du rectangle</param>
					/// <param name="width">Largeur du rectangle</param>
					/// <param name="height">Hauteur du rectangle</param>
					public static void _f27cd_( Graphics e , Color fill_col1 , Color fill_col2 , LinearGradientMode mode , double x , double y , double width , double height )
					{
						if( width < 0 )
						{
							x += width ;
							width = - width ;
						}
						if( height < 0 )
						{
							y += height ;
							height = - height ;
						}
						if( SharedResources._f2515_ != null )
						{
							if ( width > 0 && width < 1 ) width = 1 ;
							if ( height > 0 && height < 1 ) height = 1 ;
							SharedResources._f2515_._f2b73_( fill_col1 , fill_col2 , mode , (int)Math.Round( x ) , (int)Math.Round( y ) , (int)Math.Round( x + width ) , (int)Math.Round( y + height ) , e.Transform ) ;
						}
						else
						{
							try
							{
								// A gradient brush cannot be built on an empty rectangle, so the
								// size is raised to at least one pixel.
								if ( width < 1 ) width = 1 ;
								if ( height < 1 ) height = 1 ;
								RectangleD r = new RectangleD( x , y , width , height ) ;
								// The brush is disposed after use; it is created on each call
								// rather than taken from SharedResources.
								LinearGradientBrush rst = new LinearGradientBrush(r.ToRectangle(),fill_col1,fill_col2,mode);
								e.FillRectangle(rst,(float)x,(float)y,(float)width,(float)height);
								rst.Dispose();
							}
							catch
							{
							}
						}
					}
					/// <summary>
					/// Dessine un polygone rempli avec un dégradé orienté selon la rotation fournie
					/// </summary>
					/// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
					/// <param name="fill_col1">Couleur au point initial du dégradé</param>
					/// <param name="fill_col2">Couleur au point final du dégradé</param>
					/// <param name="points">Points delimitant le tracé du polygone</param>
					/// <param name="p_rot">Rotation du polygone</param>
					/// <param name="rotation">Angle de rotation du rectangle englobant</param>
					public static void _f27ce_( Graphics e , Color fill_col1 , Color fill_col2 , PointF[] points , double p_rot , double rotation )
					{
						try
						{
							// The bounding box of the points sets the extent of the gradient. An
							// empty array leaves the min and max at their extremes, and the brush
							// constructor then throws into the catch.
							float minx = float.MaxValue;
							float miny = float.MaxValue;
							float maxx = float.MinValue;
							float maxy = float.MinValue;
							PointD[] _points = new PointD[points.Length] ;
							int i = 0 ;
							foreach( PointF p in points )
							{
								_points[i ++] = new PointD( p ) ;
								if( p.X < minx )
									minx = p.X;
								if( p.Y < miny )
									miny = p.Y ;
								if( p.X > maxx )
									maxx = p.X;
								if( p.Y > maxy )
									maxy = p.Y ;
							}
							RectangleD r = new RectangleD( minx, miny, maxx - minx, maxy - miny );
							// The gradient angle is the sum of both rotations and is negated for
							// GDI+, whose angles run clockwise on screen.
							rotation += p_rot ;	// rotation du dégradé
							if( SharedResources._f2515_ != null )
							{
								SharedResources._f2515_._f2b77_( fill_col1 , fill_col2 , points , r , -rotation ) ;
							}
							else
							{
								LinearGradientBrush rst = new LinearGradientBrush(
									r.ToRectangle(),
									fill_col1,
									fill_col2,-(float)rotation);
								e.FillPolygon(rst,points);
								rst.Dispose();
							}
						}
						catch
						{
						}
					}
                    /// <summary>
                    /// Dessine une ellipse pour des coordonnées et des tailles en pixels données
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel le tracé doit s'effectue</param>
                    /// <param name="pen">Stylo utilisé pour le tracé</param>
                    /// <param name="x">Coordonnée X du point d'origine du composant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du composant</param>
                    /// <param name="width">Largeur de l'ellipse</param>
                    /// <param name="height">Hauteur de l'ellipse</param>
                    public static void DrawEllipse(Graphics e,
						System.Drawing.Pen pen,
						double x,
						double y,
						double width,
						double height)
					{
						// The ellipse, pie, arc and text primitives draw nothing while _f250c_ is
						// set.
						if (_f250c_) return;
						if( width < 0 )
						{
							x += width ;
							width = - width ;
						}
						if( height < 0 )
						{
							y += height ;
							height = - height ;
						}
						if( SharedResources._f2515_ != null )
						{
							if ( width > 0 && width < 1 ) width = 1 ;
							if ( height > 0 && height < 1 ) height = 1 ;
							// The `x * 0` and `y * 00d` terms evaluate to zero, so the renderer
							// receives the width and height here rather than the corner, unlike
							// DrawRectangle.
							SharedResources._f2515_._f27b3_( pen , (int)Math.Round( x ) , (int)Math.Round( y ) , (int)Math.Round( x * 0 + width ) , (int)Math.Round( y * 00d + height ) ) ;
						}
						else
						{
							try
							{
								e.DrawEllipse(pen, (float)x, (float)y, (float)width, (float)height);
							}
							catch
							{
							}
						}
					}
                    /// <summary>
                    /// Dessiner une ellipse pour des coordonnées centrales et des rayon x et y donnés
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel le tracé doit s'effectue</param>
                    /// <param name="pen">Stylo utilisé pour le tracé</param>
                    /// <param name="x">Coordonnée X du point d'origine du composant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du composant</param>
                    /// <param name="rx">Rayon horizontal de l'ellipse</param>
                    /// <param name="ry">Rayon vertical de l'ellipse</param>
                    /// <param name="arm_angle">Angle du bras de l'ellipse</param>
                    /// <param name="l_rot">Angle de l'ellipse reconstruite </param>
                    /// <param name="c_scal_x">Gain de compression X de l'ellipse reconstruite</param>
                    /// <param name="c_scal_y">Gain de compression Y de l'ellipse reconstruite</param>
                    /// <param name="l_scal_x">Distorsion L (X) de l'ellipse reconstruite</param>
                    /// <param name="l_scal_y">Distorsion L (Y) de l'ellipse reconstruite</param>
                    public static void DrawEllipse(Graphics e,
						System.Drawing.Pen pen,
						double x,
						double y,
						double rx,
						double ry,
						double arm_angle,
						double l_rot,
						double c_scal_x,
						double c_scal_y,
						double l_scal_x,
						double l_scal_y)
					{
						if(_f250c_)return;
                        // calcul des paramètres du tracé		
						int nb_points = SharedResources._f2524_;
						double step = 2 * Math.PI / nb_points ;
						System.Drawing.PointF[] points = new PointF[ nb_points + 1 ] ;
						double angle = 0 ;
						for( int i = 0 ; i < nb_points ; i ++ )
						{
							// Only x, y, rx and ry are used; the arm, rotation and scaling
							// arguments play no part in the shape drawn.
							points[i].X = (float) ( x + rx * Math.Cos(angle));
							points[i].Y = (float) ( y + ry * Math.Sin(angle));
							angle += step ;
						}
						points[nb_points] = points[0] ;

						try
						{
							e.DrawLines(pen, points);	
						}
						catch
						{
						}
					}
                    /// <summary>
                    /// Remplit une ellipse pour des coordonnées et des tailles en pixels données
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel le tracé doit s'effectue</param>
                    /// <param name="brush">Brosse utilisée pour le remplissage</param>
                    /// <param name="x">Coordonnée X du point d'origine du composant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du composant</param>
                    /// <param name="width">Largeur de l'ellipse</param>
                    /// <param name="height">Hauteur de l'ellipse</param>
                    public static void FillEllipse(Graphics e,
						System.Drawing.SolidBrush brush,
						double x,
						double y,
						double width,
						double height)
					{
						if (_f250c_) return;
						if( width < 0 )
						{
							x += width ;
							width = - width ;
						}
						if( height < 0 )
						{
							y += height ;
							height = - height ;
						}
						if( SharedResources._f2515_ != null )
						{
							if ( width > 0 && width < 1 ) width = 1 ;
							if ( height > 0 && height < 1 ) height = 1 ;
							SharedResources._f2515_._f2b7c_( brush , (int)Math.Round( x ) , (int)Math.Round( y ) , (int)Math.Round( x * 0 + width ) , (int)Math.Round( y * 0 + height ) ) ;
						}
						else
						{
							try
							{
								e.FillEllipse(brush, (float)x, (float)y, (float)width, (float)height);
							}
							catch
							{
							}
						}
					}
                    /// <summary>
                    /// Remplit une camembert dont le centre se situe au centre du rectangle englobé, et dont l'arc est donné par les arguments <paramref name="start_angle"/> et <paramref name="sweep_angle"/>
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel le tracé doit s'effectue</param>
                    /// <param name="brush">Brosse utilisée pour le remplissage</param>
                    /// <param name="x">Coordonnée X du point d'origine du composant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du composant</param>
                    /// <param name="width">Largeur de l'ellipse</param>
                    /// <param name="height">Hauteur de l'ellipse</param>
                    /// <param name="start_angle">Angle en degré du point de départ de l'arc</param>
                    /// <param name="sweep_angle">Angle en degré de balayage de l'arc</param>
                    public static void FillPie(Graphics e
						 , Brush brush
						 , double x, double y
						 , double width, double height
						 , double start_angle, double sweep_angle)
					{
						if (_f250c_)
						{
							return;
						}
                        // limitation de l'angle de départ dans l'intervalle 0..360
						while (start_angle >= 360)
						{
							start_angle -= 360;
						}
						if (width < 0)
						{
							x += width;
							width = -width;
							// Mirroring horizontally reverses the sweep and reflects the start
							// angle about the vertical axis: 30° becomes 150°.
							sweep_angle = -sweep_angle;
							start_angle = 180 - start_angle;
                            // limitation de l'angle de départ dans l'intervalle 0..360
							while( start_angle < 0 )
							{
								start_angle += 360;
							}
						}
						if (height < 0)
						{
							y += height;
							height = -height;
							// Mirroring vertically reflects the angle about the horizontal axis:
							// 30° becomes 330°. When both axes are flipped, the two reflections
							// combine.
							sweep_angle = -sweep_angle;
							start_angle = 360 - start_angle;
                            // limitation de l'angle de départ dans l'intervalle 0..360
							while( start_angle < 0 )
							{
								start_angle += 360;
							}
						}						
						try
						{
							e.FillPie(brush, (float)x, (float)y, (float)width, (float)height, (float)start_angle, (float)sweep_angle);							
						}
						catch
						{
						}
					}
                    /// <summary>
                    /// Dessine un arc de cercle dont le centre et position sont donnés par un rectangle englobant dans le contexte GDI+ fourni en paramètre
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé de l'arc</param>
                    /// <param name="pen">Stylo utilisé pour le tracé</param>
                    /// <param name="x">Coordonnée X du point d'origine du rectangle englobant</param>
                    /// <param name="y">Coordonnée Y du point d'origine du rectangle englobant</param>
                    /// <param name="width">Largeur du rectangle englobant</param>
                    /// <param name="height">Hauteur du rectangle englobant</param>
                    /// <param name="start_angle">Angle en degré du point de départ de l'arc</param>
                    /// <param name="sweep_angle">Angle en degré de balayage de l'arc</param>
                    public static void DrawArc(Graphics e
						 , System.Drawing.Pen pen
						 , double x, double y
						 , double width, double height
						 , double start_angle, double sweep_angle)
					{
						if (_f250c_)
						{
							return;
						}
                        // limitation de l'angle de départ dans l'intervalle 0..360
						while (start_angle >= 360)
						{
							start_angle -= 360;
						}
						if (width < 0)
						{
							x += width;
							width = -width;
							sweep_angle = -sweep_angle;
							start_angle = 180 - start_angle;
                            // limitation de l'angle de départ dans l'intervalle 0..360
							while( start_angle < 0 )
							{
								start_angle += 360;
							}
						}
						if (height < 0)
						{
							y += height;
							height = -height;
							sweep_angle = -sweep_angle;
							start_angle = 360 - start_angle;
                            // limitation de l'angle de départ dans l'intervalle 0..360
							while( start_angle < 0 )
							{
								start_angle += 360;
							}
						}						
						try
						{
							e.DrawArc(pen, (float)x, (float)y, (float)width, (float)height, (float)start_angle, (float)sweep_angle);							
						}
						catch
						{
						}
					}
                    /// <summary>
                    /// Calcule l'échelle X à appliquer au dessin du texte caractère par caractère au cas où le texte est en justification stretch
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel le tracé est tracé</param>
                    /// <param name="w">
                    /// Largeur totale en pixels de l'affichage du texte.
                    /// </param>
                    /// <param name="h_align">Justification du texte</param>
                    /// <param name="text">Texte à justifier</param>
                    /// <param name="drawFont">Police de caractères utilisée pour le tracé</param>
                    /// <param name="stringFormat">Format de chaîne utilisé pour le tracé</param>
                    /// <param name="layout_size">Etendue maximale des caractères tracés dans ce contexte</param>
                    /// <param name="x_scale">Rapport d'homothétie à appliquer aux caractères du texte</param>
                    /// <param name="char_widths">Ecarts de justification en pixels de chaque caractère entre eux</param>
                    /// <returns>Retourne le facteur d'échelle X à appliquer au dessin du texte voulu.</returns>
                    private static double _f27cf_(
						Graphics e,
						double w,
						HorizontalAlign h_align ,
						string text,
						Font drawFont,
						StringFormat stringFormat,
						SizeF layout_size,
						double x_scale,
						out double[] char_widths
						)
					{
						// The text must be non-empty: Substring(len - 1) and char_widths[0] below
						// assume at least one character.
						int len = text.Length;
						double total_width = 0, end_width = 0;
						char_widths = new double[len];
						int first = 0, last = len - 1;
                        // cas d'un alignement à droite du texte
                        if (h_align == HorizontalAlign.Right)
						{
							// For right alignment the measuring loop skips the first character
							// and, for right and centre alignment, includes the last one. The
							// character left out is measured separately below, because its width
							// is set by the alignment edge.
							first = first + 1;
							last = last + 1;
						}   // cas d'un alignement centré du texte
						else if (h_align == HorizontalAlign.Center)
						{
							last = last + 1;
						}
                        // pour chaque caractère susceptible d'être justifié
						for (int idx = first; idx < last; idx++)
						{
							string ch = text.Substring(idx, 1);
							// A single character's advance is measured as half the difference
							// between four copies and two copies. This cancels the fixed padding
							// that MeasureString adds to every string.
							string two_chars = ch + ch;
							string four_chars = two_chars + two_chars;
							SizeF size_two = e.MeasureString(two_chars, drawFont, layout_size, stringFormat);
							SizeF size_four = e.MeasureString(four_chars, drawFont, layout_size, stringFormat);
							double char_width = (size_four.Width - size_two.Width) / 2;							
							total_width = total_width + char_width;							
							char_widths[idx] = char_width;
						}
						try
						{
							// pour le premier et/ou le dernier caractère, la taille doit être mesurée
							// en fonction de l'alignement demandé
							if (h_align == HorizontalAlign.Left)
							{
								SizeF size_two = e.MeasureString(text.Substring(len - 1, 1), drawFont, layout_size, stringFormat);
								// With left alignment the last glyph is measured alone, padding
								// included, because the text ends there.
								end_width = char_widths[len - 1] = size_two.Width ;
							}
							else if (h_align == HorizontalAlign.Right)
							{
								SizeF size_two = e.MeasureString(text.Substring(0, 1), drawFont, layout_size, stringFormat);
								end_width = char_widths[0] = size_two.Width ;
							}
							else
							{
								SizeF size_two = e.MeasureString(text.Substring(0, 1), drawFont, layout_size, stringFormat);
								double first_width = size_two.Width;
								size_two = e.MeasureString(text.Substring(len - 1, 1), drawFont, layout_size, stringFormat);
								double last_width = size_two.Width;
								// For centred text, each end glyph counts only half of its
								// advance, since the centre is measured from glyph centres.
								total_width = total_width - (char_widths[0] + char_widths[len - 1])/2 ;
								end_width = (first_width + last_width) / 2;
								char_widths[0] = char_widths[0] + (first_width - char_widths[0]) / 2;
								if (len > 1)
									char_widths[len - 1] = char_widths[len - 1] + (last_width - char_widths[len - 1]) / 2;
							}
						}
						catch
						{
							end_width = 0;
						}
						total_width = total_width + end_width;
						double inner_width = total_width - end_width;
						if (FTCompare.IsZero(inner_width))
							return Math.Abs(x_scale);
						else
							return (Math.Abs(w) - end_width) / inner_width / Math.Abs(x_scale);
					}
					private static void _f27d5_(
						Graphics e,
						SolidBrush brush,
						double x1,
						double y1,
						double w,
						HorizontalAlign h_align,
						string text,
						Font drawFont,
						StringFormat stringFormat,
						double[] char_widths,
						double scale
						)
					{
						try
						{
							if ( drawFont.Size < 0.1 ) return ;
							int len = text.Length;
							double pos_x = x1;
							double total_width = char_widths[0];
							for (int idx = 1; idx < len; idx++)
								total_width += char_widths[idx];
							// A positive spacing means the measured text is wider than w. The
							// spacing is spread over len + 1 gaps and taken off each advance.
							double spacing = (total_width - w) / (len + 1);							
							// The text is drawn as one string when the total adjustment is under a
							// pixel, or when it contains right-to-left characters, whose glyph
							// order and shaping would break if drawn one character at a time.
							if (Math.Abs( spacing * len ) < 1 || _c1ac_.IsAnyCharacterRightToLeft( text ) )
							{
								if ( SharedResources._f2515_ != null )
									SharedResources._f2515_.AddText( text , drawFont , brush , (float)pos_x , (float)y1 , stringFormat , e.Transform ) ;
								else
									e.DrawString(text, drawFont, brush, (float)pos_x, (float)y1, stringFormat);
							}
							// cas d'un alignement à gauche du texte :
							// affichage du texte de gauche à droite
							else if (h_align == HorizontalAlign.Left)
							{
								for (int idx = 0; idx < len; idx++)
								{
									if ( SharedResources._f2515_ != null )
										SharedResources._f2515_.AddText( text.Substring(idx, 1) , drawFont , brush , (float)pos_x , (float)y1 , stringFormat , e.Transform ) ;
									else
										e.DrawString(text.Substring(idx, 1), drawFont, brush, (float)pos_x, (float)y1, stringFormat);
									pos_x = pos_x + char_widths[idx] - spacing;
								}
							}
							// cas d'un alignement à droite du texte :
							// affichage du texte de droite à gauche
							else if (h_align == HorizontalAlign.Right)
							{
								// For right-aligned text, x1 is the right edge and the characters
								// are laid out from the last one back to the first.
								for (int idx = len - 1; idx >= 0; idx--)
								{
									if ( SharedResources._f2515_ != null )
										SharedResources._f2515_.AddText( text.Substring(idx, 1) , drawFont , brush , (float)pos_x , (float)y1 , stringFormat , e.Transform ) ;
									else
										e.DrawString(text.Substring(idx, 1), drawFont, brush, (float)pos_x, (float)y1, stringFormat);
									pos_x = pos_x - char_widths[idx] + spacing;
								}
							}
							// cas d'un alignement centré du texte :
							// affichage du texte de gauche à droite et centré
							else
							{
								// Centred text starts half the scaled total width to the left of
								// x1, plus half the first glyph, since each character is placed by
								// its centre.
								pos_x = pos_x - Math.Abs(total_width * scale) / 2 + char_widths[0] / 2 * scale ;
								for (int idx = 0; idx < len; idx++)
								{
									if ( SharedResources._f2515_ != null )
										SharedResources._f2515_.AddText( text.Substring(idx, 1) , drawFont , brush , (float)pos_x , (float)y1 , stringFormat , e.Transform ) ;
									else
										e.DrawString(text.Substring(idx, 1), drawFont, brush, (float)pos_x, (float)y1, stringFormat);
									if (idx < len - 1)
										pos_x = pos_x + (char_widths[idx] + char_widths[idx + 1])/2 - spacing ;
								}
							}
						}
						catch
						{
						}
					}
                    /// <summary>
                    /// Dessine un texte donné en paramètre avec les caractéristiques fournies via les paramètres <paramref name="font_name"/>,
                    /// <paramref name="h_align"/>,
                    /// <paramref name="v_align"/>,
                    /// <paramref name="height"/>,
                    /// <paramref name="attribs"/>.
                    /// Le texte peut être justifié à droite et à gauche, le caractère peut ne pas
                    /// encore au centre d'un encadré
                    /// </summary>
                    /// <param name="e">Contexte GDI+ dans lequel s'effectue le tracé</param>
                    /// <param name="myMatrix">Matrice de transformation</param>
                    /// <param name="brush">Brosse utilisée pour l'affichage du texte</param>
                    /// <param name="x1">Coordonnée X du point d'origine du rectangle englobant du texte</param>
                    /// <param name="y1">Coordonnée Y du point d'origine du rectangle englobant du texte</param>
                    /// <param name="w">Largeur du rectangle englobant le texte du composant</param>
                    /// <param name="h">Hauteur du rectangle englobant le texte du composant</param>
                    /// <param name="font_name">Nom de la police utilisée pour l'affichage du texte</param>
                    /// <param name="height">Hauteur des caractères</param>
                    /// <param name="h_align">Indique la justification horizontale du texte</param>
                    /// <param name="v_align">Indique la justification verticale du texte</param>
                    /// <param name="attribs">Indique s'il faut appliquer la police en gras, italique ou souligné</param>
                    /// <param name="text">Texte à afficher</param>
                    /// <param name="is_boxtext">
                    /// Si <code>true</code>, indique que le texte doit être vu comme un encadré de texte, qui sera contraint au rectangle englobant fourni en paramètre,
                    /// en justifiant le texte à gauche si trop de texte à droite, et en réduisant la taille des caractères si trop de texte verticalement
                    /// </param>
                    /// <param name="ldots">Si <code>true</code>, un texte d'encadré trop long est tronqué et terminé par '...'</param>
                    public static void DrawString(Graphics e,
						System.Drawing.Drawing2D.Matrix myMatrix,
                        System.Drawing.SolidBrush brush,
						double x1,
						double y1,
						double w,
						double h,
						string font_name,
						double height,
                        HorizontalAlign h_align ,
                        VerticalAlign v_align ,
                        System.Drawing.FontStyle attribs,
						string text,
						bool is_boxtext,
						bool ldots
						)
					{
						if( _f250c_ )
							return ;
						// A zero height, width or box height draws nothing.
						if ( FTCompare.AlmostEqual( height , 0 ) || FTCompare.AlmostEqual( w , 0 ) || FTCompare.AlmostEqual( h , 0 ) )
							return ;
						if ( text == null ) return ;
						float y_sign = 1 ;
						// A negative height draws the text upside down: the size is made positive
						// and a -1 vertical scale is applied through the transform below.
						if ( height < 0 )
						{
							height = - height ;
							y_sign = -1 ;
						}
						try
						{
                            Font drawFont = SharedResources._f25ba_(e, font_name, height, attribs);
                            StringFormat stringFormat = new StringFormat();
							if( _c1ac_.IsAnyCharacterRightToLeft( text ) )
								stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft ;
                            // alignement du texte à gauche
                            if (h_align == HorizontalAlign.Left)
								stringFormat.Alignment = StringAlignment.Near;
                            // alignement du texte à droite
                            else if (h_align == HorizontalAlign.Right)
								stringFormat.Alignment = StringAlignment.Far;
                            // alignement du texte au centre
                            else
								stringFormat.Alignment = StringAlignment.Center;
                            // alignement du texte en haut
                            if (v_align == VerticalAlign.Top)
								stringFormat.LineAlignment = StringAlignment.Near;
							// alignement du texte en bas
							else if (v_align == VerticalAlign.Bottom)
								stringFormat.LineAlignment = StringAlignment.Far;
                            // alignement du texte au centre
                            else
								stringFormat.LineAlignment = StringAlignment.Center;
							// cas d'un encadré de texte
							if (is_boxtext)
							{
								double tempsize = drawFont.Size;
								// The measuring area is ten times the box, so MeasureString
								// reports the natural size instead of clipping to the box.
								SizeF s = new SizeF( (float)Math.Abs(w) * 10, (float)Math.Abs(h) * 10);
								while (true)
								{
									SizeF text_size = e.MeasureString(text, drawFont, s, stringFormat);
									// texte affiché sur une seule ligne
									if( ! ldots )
									{
										if(text_size.Width > w || text_size.Height > h )
										{
											// The font shrinks in 0.5 steps until the text fits,
											// stopping at 0.5 to end the loop.
											if(drawFont.Size <= 0.5)
											{
												break ;
											}
											drawFont = SharedResources._f25ba_(e, font_name, tempsize -= 0.5, attribs);
										}
										else
											break;
									}
									// texte affiché multi-lignes
									else
									{
                                        // si le texte doit apparaître sur plusieurs lignes...
                                        if (text_size.Height > h)
                                        {
											if(drawFont.Size <= 0.5)
											{
												break ;
											}
											drawFont = SharedResources._f25ba_(e, font_name, tempsize -= 0.5, attribs);
                                        } // ...sinon, texte trop long, il doit être tronqué, et '...' doivent apparaître
                                        else
                                        {
											// Four characters are removed and "..." added on each
											// pass, so the text shrinks by one character per
											// iteration until it fits or has fewer than four
											// characters.
											if( text == null || text.Length < 4 || ! (text_size.Width > w ) )
												break ;
											text = text.Remove( text.Length - 4 , 4 ) + "...";
										}
									}
								}
								e.DrawString(text, drawFont, brush, new System.Drawing.Rectangle((int)Math.Round(x1), (int)Math.Round(y1), (int)Math.Round(w), (int)Math.Round(h)), stringFormat);
							}
							// cas complexe ( multilignes, justifié, centré... sur une seule ligne...)
							else
							{
								stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
								SizeF s = new SizeF( (float)Math.Abs(w) * 10, (float)Math.Abs(h) * 10);
								SizeF text_size = e.MeasureString(text, drawFont);
								GraphicsState state = null;
								bool created = false;
								// The sign of w flips the text horizontally when the box has a
								// negative width; the global factor _f2527_ then widens or narrows
								// it.
								double x_scale = Math.Sign(w / text_size.Width);
								if (!FTCompare.AlmostEqual(SharedResources._f2527_, 1))
									x_scale *= SharedResources._f2527_;
                                // application d'un gain de zoom X en fonction de la taille du texte
								if (!FTCompare.AlmostEqual(x_scale, 1) || !FTCompare.AlmostEqual( y_sign , 1 ) )
								{
                                    // gestion de la matrice de transformation
									Matrix matrix;
									if (myMatrix == null)
									{
										matrix = new Matrix();
										created = true;
									}
									else
										matrix = myMatrix.Clone();
									x_scale = Math.Sign(w / text_size.Width);
									if (!FTCompare.AlmostEqual(SharedResources._f2527_, 1))
									{
										x_scale *= SharedResources._f2527_;
									}
									// Prepending translate, scale, translate scales about (x1,
									// y1), so the text anchor stays in place while the glyphs flip
									// or stretch.
									matrix.Translate((float)x1, (float)y1, MatrixOrder.Prepend);
									matrix.Scale((float)x_scale, y_sign, MatrixOrder.Prepend);
									matrix.Translate((float)(-x1), (float)(-y1), MatrixOrder.Prepend);
									// The graphics state is saved only when no matrix was
									// supplied. Otherwise the finally block restores the transform
									// by reassigning myMatrix.
									if (created)
										state = e.Save();
									e.Transform = matrix;
								}
								try
								{
									double[] char_widths;
									double scale = _f27cf_(e, w, h_align, text, drawFont, stringFormat, s, x_scale, out char_widths);
                                    // application d'un gain de zoom X en fonction de la taille du texte
									if (!FTCompare.AlmostEqual(SharedResources._f2527_, 1))
									{
										// With a global X factor in effect, the widths are divided
										// by it to return to the unscaled space, and the centring
										// scale is fixed at 0.9 instead of the computed value.
										w /= SharedResources._f2527_;
										for (int idx = 0; idx < char_widths.Length; idx++)
										{
											char_widths[idx] /= SharedResources._f2527_;
										}
										_f27d5_(e, brush, x1, y1, w, h_align, text, drawFont, stringFormat, char_widths, 0.9);
									}
									else
										_f27d5_(e, brush, x1, y1, w, h_align, text, drawFont, stringFormat, char_widths, scale);
								}
								finally
								{
									if (state != null)
										e.Restore(state);
									else if (myMatrix != null)
										e.Transform = myMatrix;
								}
							}
						}
						catch
						{
						}
					}
				}
			}
		}
		#endregion
	}
}
