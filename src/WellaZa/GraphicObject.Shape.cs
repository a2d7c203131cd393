/*
 * Holds the drawable primitives of GraphicObject and the cache of GDI+ objects they draw with.
 * Line, ellipse, rectangle and text shapes keep their geometry as doubles and add the caller's
 * offset only when they draw or write XML, so a shape can be drawn or saved at another position
 * without being changed. Each draw gets its pen, brush, font or string format from
 * GraphicObject.SHARED_RESOURCES, which returns the same instance for equal parameters. Pens are
 * shared this way, so draw code sets pen state such as DashStyle on every use. Each WriteXml
 * writes one element and leaves out any attribute that still has its default value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace WellaZa
{
	public partial class GraphicObject
	{
		/// <summary>
		/// Base class for drawable elements; the base draw and WriteXml do nothing.
		/// </summary>
		public class	Shape
		{
			/// <summary>
			/// Read-only here: subclasses set it through m_symbolLayer in their constructors, and a
			/// shape that never sets it, such as EmptyShape, stays on layer 1.
			/// </summary>
			public int Layer
			{
				get { return m_symbolLayer; }
			}
			protected int			m_symbolLayer = 1;
			public virtual void WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
			{
			}
			/// <summary>
			/// The shown overrides ignore zoom and drawMode and only add offsetX and offsetY to
			/// their stored coordinates.
			/// </summary>
			public virtual void draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
			{
			}
		}
		public class	LineShape : Shape
		{
			/// <summary>
			/// Both endpoints are in the shape's own coordinates; the offset is added only in draw
			/// and WriteXml.
			/// </summary>
			private	double	m_x1 = 0;
			private	double	m_y1 = 0;
			private	double	m_x2 = 0;
			private double	m_y2 = 0;
			private DashStyle		m_style = System.Drawing.Drawing2D.DashStyle.Solid;
			private Color			m_color = Color.Black;
			private double			m_penWidth = 1;
			
			/// <summary>
			/// The pen width comes before the style here, while EllipseShape and RectShape take
			/// style, color and fill color in that order.
			/// </summary>
			public LineShape(double x1, double y1, double x2, double y2, double penWidth, DashStyle style, Color color, int layer)
			{
				m_x1		= x1;
				m_y1		= y1;
				m_x2		= x2;
				m_y2		= y2;
				m_style		= style;
				m_color		= color;
				m_penWidth		= penWidth;
				m_symbolLayer		= layer;
			}
			public override void WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
			{
				writer.WriteStartElement("line");
				// The start point is always written with the offset added; for example m_x1 5 and
				// offsetX 10 give x1 of 15.
				writer.WriteAttributeString("x1",  Tools.FormatDouble(m_x1 + offsetX));
				writer.WriteAttributeString("y1",  Tools.FormatDouble(m_y1 + offsetY));
				// x2 and y2 are left out when they differ from x1 and y1 by 0.01 or less, so an
				// endpoint equal to the start is implied.
				if (Math.Abs(m_x1 - m_x2) > 0.01)
					writer.WriteAttributeString("x2",  Tools.FormatDouble(m_x2 + offsetX));
				if (Math.Abs(m_y1 - m_y2) > 0.01)
					writer.WriteAttributeString("y2",  Tools.FormatDouble(m_y2 + offsetY));
				// Style, pen width and color are written only when they differ from Solid, 1 and
				// Black, the same values the field initializers use.
				if (m_style != DashStyle.Solid)
					writer.WriteAttributeString("style",  Tools.FormatDashStyle(m_style));
				if (m_penWidth != 1)
					writer.WriteAttributeString("pen-width",  Tools.FormatDouble(m_penWidth));
				if (m_color != Color.Black)
					writer.WriteAttributeString("color",  Tools.FormatColor(m_color));
				writer.WriteEndElement();
			}
			public override void draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
			{
				// The pen is shared and cached, and its DashStyle is reassigned on every draw, so
				// every shape must set it before drawing.
				Pen	pen = GraphicObject.SHARED_RESOURCES.GetPen(m_color, m_penWidth);
				pen.DashStyle	= m_style;
				// The doubles are converted to float only at draw time, so storage and XML keep
				// double precision.
				g.DrawLine(pen, (float)(m_x1 + offsetX),
										(float)(m_y1 + offsetY),
										(float)(m_x2 + offsetX),
										(float)(m_y2 + offsetY)	);
			}
		}
		public class	EllipseShape : Shape
		{
			/// <summary>
			/// The ellipse is stored as center and radii rather than as a bounding box; draw
			/// converts it.
			/// </summary>
			private	double			m_cx;
			private	double			m_cy;
			private double			m_rx;
			private double			m_ry;
			private DashStyle		m_style		= System.Drawing.Drawing2D.DashStyle.Solid;
			private Color			m_color		= Color.Black;
			private double			m_penWidth		= 1;
			/// <summary>
			/// Transparent means no fill: draw skips FillEllipse and WriteXml leaves out
			/// fill-color.
			/// </summary>
			private Color			m_fillColor		= Color.Transparent;
			
			/// <summary>
			/// The pen width is not taken from the caller and stays 1.
			/// </summary>
			public EllipseShape(double cx, double cy, double rx, double ry, DashStyle style, Color color, Color fillColor, int layer)
			{
				m_cx		= cx;
				m_cy		= cy;
				m_rx		= rx;
				m_ry		= ry;
				m_color		= color;
				m_fillColor		= fillColor;
				m_style		= style;
				m_symbolLayer		= layer;
			}
			public override void WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
			{
				writer.WriteStartElement("ellipse");
				writer.WriteAttributeString("cx",  Tools.FormatDouble(m_cx + offsetX));
				writer.WriteAttributeString("cy",  Tools.FormatDouble(m_cy + offsetY));
				// Radii are written without any offset, since only the center moves.
				writer.WriteAttributeString("rx",  Tools.FormatDouble(m_rx));
				writer.WriteAttributeString("ry",  Tools.FormatDouble(m_ry));
				if (m_style != DashStyle.Solid)
					writer.WriteAttributeString("style",  Tools.FormatDashStyle(m_style));
				if (m_color != Color.Black)
					writer.WriteAttributeString("color",  Tools.FormatColor(m_color));
				if (m_fillColor != Color.Transparent)
					writer.WriteAttributeString("fill-color",   Tools.FormatColor(m_fillColor));
				writer.WriteEndElement();
			}
			public override void draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
			{
				if (m_fillColor != Color.Transparent)
				{
					SolidBrush	brush	= GraphicObject.SHARED_RESOURCES.GetBrush(m_fillColor);
					// GDI+ takes a bounding box, so the center and radii become the top-left
					// corner and 2r. Center (10,10) with r 4 gives a box from (6,6) of size 8.
					g.FillEllipse(brush, (float)(m_cx - m_rx + offsetX), (float)(m_cy - m_ry + offsetY), (float)(2*m_rx), (float)(2*m_ry));
				}

				Pen	pen = GraphicObject.SHARED_RESOURCES.GetPen(m_color, m_penWidth);
				pen.DashStyle	= m_style;
				g.DrawEllipse(pen, (float)(m_cx - m_rx + offsetX), (float)(m_cy - m_ry + offsetY), (float)(2*m_rx), (float)(2*m_ry));
			}
		}
		public class	RectShape : Shape
		{
			/// <summary>
			/// Top-left corner plus size; only the corner is moved by the offset.
			/// </summary>
			private	double	m_x = 0;
			private	double	m_y = 0;
			private double	m_width = 0;
			private double	m_height = 0;
			private DashStyle		m_style = System.Drawing.Drawing2D.DashStyle.Solid;
			private Color			m_color = Color.Black;
			private double			m_penWidth = 1;
			private Color			m_fillColor = Color.Transparent;
			
			public RectShape(double x, double y, double width, double height, DashStyle style, Color color, Color fillColor, int layer)
			{
				m_x		= x;
				m_y		= y;
				m_width		= width;
				m_height		= height;
				m_color		= color;
				m_fillColor		= fillColor;
				m_style		= style;
				m_symbolLayer		= layer;
			}
			public override void WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
			{
				writer.WriteStartElement("rect");
				writer.WriteAttributeString("x1",  Tools.FormatDouble(m_x + offsetX));
				writer.WriteAttributeString("y1",  Tools.FormatDouble(m_y + offsetY));
				// Width and height are written without the offset, the same way the ellipse writes
				// its radii, and the corner goes out as x1 and y1.
				writer.WriteAttributeString("width",  Tools.FormatDouble(m_width));
				writer.WriteAttributeString("height",  Tools.FormatDouble(m_height));
				if (m_style != DashStyle.Solid)
					writer.WriteAttributeString("style",  Tools.FormatDashStyle(m_style));
				if (m_color != Color.Black)
					writer.WriteAttributeString("color",  Tools.FormatColor(m_color));
				if (m_fillColor != Color.Transparent)
					writer.WriteAttributeString("fill-color",   Tools.FormatColor(m_fillColor));
				writer.WriteEndElement();
			}
			public override void draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
			{
				// The fill is drawn first so the outline stays visible above it.
				if (m_fillColor != Color.Transparent)
				{
					SolidBrush	brush	= GraphicObject.SHARED_RESOURCES.GetBrush(m_fillColor);
					// For example m_x 2, offsetX 3 and width 4 fill the columns from 5 to 9.
					g.FillRectangle(brush, (float)(m_x + offsetX),
											(float)(m_y + offsetY),
											(float)m_width,
											(float)m_height);
				}

				Pen	pen = GraphicObject.SHARED_RESOURCES.GetPen(m_color, m_penWidth);
				pen.DashStyle	= m_style;
				g.DrawRectangle(pen,	(float)(m_x + offsetX),
											(float)(m_y + offsetY),
											(float)m_width,
											(float)m_height);
			}
		}
		/// <summary>
		/// Inherits the empty draw and WriteXml of Shape and keeps layer 1, so it produces neither
		/// drawing nor XML.
		/// </summary>
		public class	EmptyShape : Shape
		{
			public EmptyShape()
			{
			}
		}
		public class	TextShape : Shape
		{
			/// <summary>
			/// These are public static fields that can be changed; GetFont reads FONT_DEFAULT and
			/// FONT_HEIGHT_DEFAULT on every call, so a change affects every font looked up
			/// afterwards.
			/// </summary>
			public static string		FONT_DEFAULT		= "Arial";
			public static double		FONT_HEIGHT_DEFAULT	= 10d;
			public static FontStyle	FONT_STYLE_DEFAULT	= FontStyle.Regular;
			public static Color		COLOR_DEFAULT		= Color.Black;
			/// <summary>
			/// Left plus CenterV: text starts at the left edge and is centered vertically.
			/// </summary>
			public static Alignment	ALIGNMENT_DEFAULT	= Alignment.Left | Alignment.CenterV;
			public static bool			AUTOWRAP_DEFAULT	= false;
			public static Color		FILL_COLOR_DEFAULT	= Color.Transparent;
			public static bool			AUTOSIZE_DEFAULT	= false;

			private	double					m_x;
			public double						X
			{
				get { return m_x; }
				set { m_x = value; }
			}
			private	double					m_y;
			public double						Y
			{
				get { return m_y; }
				set { m_y = value; }
			}
			private double					m_width;
			public double						Width
			{
				get { return m_width; }
				set { m_width = value; }
			}
			private double					m_height;
			public double						Height
			{
				get { return m_height; }
				set { m_height = value; }
			}
			private string						m_text;
			public string						Text
			{
				get { return m_text; }
				set { m_text = value; }
			}
			private string						m_fontName;
			public string						FontName
			{
				get { return m_fontName; }
				set { m_fontName = value; }
			}
			private double					m_fontHeight;
			public double						FontHeight
			{
				get { return m_fontHeight; }
				set { m_fontHeight = value; }
			}
			private FontStyle					m_fontStyle;
			/// <summary>
			/// Gets and sets m_fontStyle; draw and WriteXml read the field directly.
			/// </summary>
			public FontStyle					_f3954_
			{
				get { return m_fontStyle; }
				set { m_fontStyle = value; }
			}
			/// <summary>
			/// Bits 0 to 2 hold the horizontal alignment and bits 3 to 5 the vertical one; Center
			/// is CenterH or CenterV, 2 plus 16, which is 18.
			/// </summary>
			[Flags]
			public enum Alignment
			{
				Left		= 1 << 0,
				CenterH		= 1 << 1,
				Right		= 1 << 2,
				Top		= 1 << 3,
				CenterV	= 1 << 4,
				Bottom	= 1 << 5,
				Center = (1<<1) | (1<<4),
			}
			private Alignment				m_alignment;
			public Alignment					TextAlignment
			{
				get { return m_alignment; }
				set { m_alignment = value; }
			}
			private bool						m_wrap;
			public bool							WordWrap
			{
				get { return m_wrap; }
				set { m_wrap = value; }
			}
			private Color						m_fontColor;
			public Color						FontColor
			{
				get { return m_fontColor; }
				set { m_fontColor = value; }
			}
			private Color						m_fillColor;
			public Color						FillColor
			{
				get { return m_fillColor; }
				set { m_fillColor = value; }
			}
			
			
			private bool						m_autoSize;
			public bool							AutoSize
			{
				get { return m_autoSize; }
				set { m_autoSize = value; }
			}
			private bool						m_editable;
			public bool							Editable
			{
				get { return m_editable; }
				set { m_editable = value; }
			}
			private string						m_key;
			/// <summary>
			/// Stored in m_key, which the constructor sets from its key parameter.
			/// </summary>
			public string						BackgroundImage
			{
				get { return m_key; }
				set { m_key = value; }
			}
			/// <summary>
			/// Set by the constructor from its format parameter.
			/// </summary>
			public string						LinkRefs	= "";
			private string						m_tag;
			public string						Tag
			{
				get { return m_tag; }
				set { m_tag = value; }
			}
			
			/// <summary>
			/// Every argument is stored as given, with no defaults applied; a null font name and a
			/// negative height are resolved later by GetFont and left out by WriteXml.
			/// </summary>
			public TextShape(double x, double y, double width, double height, string txt, string fontName, double fontHeight,
							FontStyle style, Alignment alignment, bool wrap, Color fontColor, Color fillColor,
							int layer, bool autoSize, bool editable, string key, string format, string tag)
			{
				m_x			= x;
				m_y			= y;
				m_width		= width;
				m_height		= height;
				
				m_text			= txt;
				m_fontName		= fontName;
				m_fontHeight		= fontHeight;
				m_fontStyle			= style;
				m_alignment		= alignment;
				m_wrap		= wrap;
				m_fontColor		= fontColor;
				m_fillColor		= fillColor;
				m_symbolLayer		= layer;
				m_autoSize		= autoSize;
				m_editable		= editable;
				m_key		= key;
				LinkRefs		= format;
				m_tag		= tag;
			}
			public override void WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
			{
				writer.WriteStartElement("text");
				writer.WriteAttributeString("x1",  Tools.FormatDouble(m_x + offsetX));
				writer.WriteAttributeString("y1",  Tools.FormatDouble(m_y + offsetY));
				// With no font name the attribute is left out, while draw falls back to
				// FONT_DEFAULT through GetFont.
				if (m_fontName != null)
					writer.WriteAttributeString("font", m_fontName);
				// A negative font height (below -0.5) means the default height and is left out of
				// the output.
				if (m_fontHeight > -0.5)
					writer.WriteAttributeString("height", Tools.FormatDouble(m_fontHeight));
				if (m_fontStyle != FontStyle.Regular)
					writer.WriteAttributeString("style", Tools.FormatFontStyle(m_fontStyle));
				if (m_fontColor != Color.Black)
					writer.WriteAttributeString("color",  Tools.FormatColor(m_fontColor));
				// If both CenterH and Right are set, two halign attributes are written.
				if ( (m_alignment & Alignment.CenterH) != 0 )
					writer.WriteAttributeString("halign",  "center");
				if ( (m_alignment & Alignment.Right) != 0 )
					writer.WriteAttributeString("halign",  "right");
				// Neither Left nor CenterV writes an attribute, so the default alignment Left plus
				// CenterV leaves both halign and valign out.
				if ( (m_alignment & Alignment.Top) != 0 )
					writer.WriteAttributeString("valign",  "top");
				if ( (m_alignment & Alignment.Bottom) != 0 )
					writer.WriteAttributeString("valign",  "bottom");
				// A text consisting of a single NUL character is written as one space.
				writer.WriteString(m_text == "\0" ? " " : m_text);
				writer.WriteEndElement();
			}
			public override void draw(Graphics g, double offsetX, double offsetY, double zoom, int drawMode)
			{
				// GetFont replaces a null name or negative height with the defaults, so the stored
				// values can stay unresolved here.
				Font	font	= GraphicObject.SHARED_RESOURCES.GetFont(m_fontName, m_fontHeight, m_fontStyle != FontStyle.Regular ? m_fontStyle : FontStyle.Regular);
				SolidBrush	brush	= GraphicObject.SHARED_RESOURCES.GetBrush(m_fontColor);
				// The format is shared and cached, so it must not be changed here.
				StringFormat	allignment		= GraphicObject.SHARED_RESOURCES.GetStringFormat(m_alignment, m_wrap);
				// The text is laid out inside the box at the offset position; wrapping, alignment
				// and trimming all come from the cached format.
				g.DrawString(m_text, font, brush, new RectangleF((float)(m_x + offsetX), (float)(m_y + offsetY), (float)m_width, (float)m_height), allignment);
			}
		}
	}

	public partial class GraphicObject
	{
		/// <summary>
		/// Caches GDI+ objects by their parameters and also remembers the last one returned, so
		/// runs of shapes with the same style skip the hash lookup. The cache only grows until
		/// DisposeAll is called.
		/// </summary>
		public class SharedResources
		{
			/// <summary>
			/// Keyed by PenKey, Color, FontKey and FormatKey; each table owns its objects until
			/// DisposeAll.
			/// </summary>
			private		Hashtable	m_pens		= new Hashtable();
			private		Hashtable	m_brushes		= new Hashtable();
			private		Hashtable	m_fonts		= new Hashtable();
			private		Hashtable	m_formats		= new Hashtable();
			private		Pen			m_lastPen;
			/// <summary>
			/// Struct keys compare by value, which makes them usable as Hashtable keys.
			/// </summary>
			public struct PenKey
			{
				/// <summary>
				/// No Equals or GetHashCode is declared, so the struct's inherited value equality
				/// compares color and width, which is what the Hashtable lookup uses.
				/// </summary>
				Color	color;
				double	width;
				public PenKey(Color c, double w)
				{
					color	= c;
					width	= w;
				}
			}
			/// <summary>
			/// A NaN width never equals another width, so the first GetPen always does a real
			/// lookup.
			/// </summary>
			private		PenKey		m_lastPenKey = new PenKey(Color.Black, double.NaN);
			private		SolidBrush	m_lastBrush;
			/// <summary>
			/// m_lastBrush starts as null, so the first GetBrush looks up the table even for Black.
			/// </summary>
			private		Color		m_lastBrushColor		= Color.Black;
			private		Font		m_lastFont;
			public struct FontKey
			{
				string		font;
				double		height;
				FontStyle	style;
				public FontKey(string f, double h, FontStyle s)
				{
					font	= f;
					height	= h;
					style	= s;
				}
			}
			/// <summary>
			/// The NaN height cannot equal any real height, so the first GetFont does a real
			/// lookup.
			/// </summary>
			private		FontKey	m_lastFontKey		= new FontKey(null, double.NaN, FontStyle.Regular);
			private		StringFormat	m_lastFormat;
			public struct FormatKey
			{
				TextShape.Alignment	allignment;
				bool						wrap;
				public FormatKey(TextShape.Alignment a, bool w)
				{
					allignment	= a;
					wrap		= w;
				}
			}
			/// <summary>
			/// Paired with a null m_lastFormat, so the first GetStringFormat always looks up the
			/// table.
			/// </summary>
			private		FormatKey		m_lastFormatKey		= new FormatKey(0, false);
			
			public SharedResources()
			{
			}
			/// <summary>
			/// Each table's values are disposed by casting to the type stored in that table.
			/// </summary>
			public void DisposeAll()
			{
				foreach (DictionaryEntry entry in m_pens)
					((Pen)entry.Value).Dispose();
				foreach (DictionaryEntry entry in m_brushes)
					((SolidBrush)entry.Value).Dispose();
				foreach (DictionaryEntry entry in m_fonts)
					((Font)entry.Value).Dispose();
				foreach (DictionaryEntry entry in m_formats)
					((StringFormat)entry.Value).Dispose();
			}
			/// <summary>
			/// The finalizer disposes the cached objects again, even after an earlier DisposeAll.
			/// </summary>
			~SharedResources()
			{
				DisposeAll();
			}
			/// <summary>
			/// First checks the last returned pen, then the table, and creates a pen only on a
			/// miss. Example: Black width 1 twice returns the remembered pen on the second call; a
			/// following Red width 1 misses that check, looks up the table and, if absent, adds a
			/// new pen.
			/// </summary>
			public Pen GetPen(Color color, double width)
			{
				PenKey	val = new PenKey(color, width);
				if (m_lastPen != null  &&  val.Equals(m_lastPenKey))
					return m_lastPen;
				m_lastPenKey		= val;
				m_lastPen = (Pen)m_pens[val];
				if (m_lastPen == null)
				{
					// The width is stored as a double in the key but becomes a float for GDI+.
					m_lastPen = new Pen(color, (float)width);
					m_pens.Add(val, m_lastPen);
				}
				return m_lastPen;
			}
			public SolidBrush GetBrush(Color fillColor)
			{
				if (m_lastBrush != null  &&  fillColor == m_lastBrushColor)
					return m_lastBrush;
				m_lastBrushColor = fillColor;
				// Color equality in System.Drawing also compares whether a color is named, so
				// Color.Black and an ARGB value of opaque black get separate entries; the same
				// applies to the Color.Black and Color.Transparent checks in WriteXml.
				m_lastBrush = (SolidBrush)m_brushes[fillColor];
				if (m_lastBrush == null)
				{
					m_lastBrush = new SolidBrush(fillColor);
					m_brushes.Add(fillColor, m_lastBrush);
				}
				return m_lastBrush;
			}
			public Font GetFont(string font, double height, FontStyle style)
			{
				// Defaults are applied before the key is built, so a null name and "Arial" share
				// one cache entry.
				font	= font == null ? TextShape.FONT_DEFAULT : font;
				// Only heights at or below -0.5 take the default: -1 becomes 10, but 0 stays 0 and
				// reaches the Font constructor, which accepts only positive sizes.
				height	= height > -0.5 ? height : TextShape.FONT_HEIGHT_DEFAULT;
				FontKey	val = new FontKey(font, height, style);
				if (m_lastFont != null  &&  val.Equals(m_lastFontKey))
					return m_lastFont;
				m_lastFontKey		= val;
				m_lastFont = (Font)m_fonts[val];
				if (m_lastFont == null)
				{
					m_lastFont = new Font(font, (float)height, style);
					m_fonts.Add(val, m_lastFont);
				}
				return m_lastFont;
			}
			public StringFormat GetStringFormat(TextShape.Alignment allignment, bool wrap)
			{
				// Alignment and wrap are both part of the key, so the same alignment with and
				// without wrap gives two formats.
				FormatKey	val	= new FormatKey(allignment, wrap);
				if (m_lastFormat != null  &&  val.Equals(m_lastFormatKey))
					return m_lastFormat;
				m_lastFormatKey		= val;
				m_lastFormat = (StringFormat)m_formats[val];
				if (m_lastFormat == null)
				{
					// A new StringFormat starts with Near for both alignments, so an alignment
					// without horizontal or vertical bits stays at the top left.
					m_lastFormat = new StringFormat();
					// The flags are applied in order, so if several horizontal or vertical flags
					// are set, the last one checked wins: Right over CenterH over Left, Bottom
					// over CenterV over Top.
					if (!wrap)
						m_lastFormat.FormatFlags |= StringFormatFlags.NoWrap;
					if ( (allignment & TextShape.Alignment.Left) != 0)
						m_lastFormat.Alignment = StringAlignment.Near;
					if ( (allignment & TextShape.Alignment.CenterH) != 0)
						m_lastFormat.Alignment = StringAlignment.Center;
					if ( (allignment & TextShape.Alignment.Right) != 0)
						m_lastFormat.Alignment = StringAlignment.Far;
					if ( (allignment & TextShape.Alignment.Top) != 0)
						m_lastFormat.LineAlignment = StringAlignment.Near;
					if ( (allignment & TextShape.Alignment.CenterV) != 0)
						m_lastFormat.LineAlignment = StringAlignment.Center;
					if ( (allignment & TextShape.Alignment.Bottom) != 0)
						m_lastFormat.LineAlignment = StringAlignment.Far;
					// Text that does not fit the box is cut off with an ellipsis.
					m_lastFormat.Trimming |= StringTrimming.EllipsisCharacter;
					m_formats.Add(val, m_lastFormat);
				}
				return m_lastFormat;
			}
		}
	}
}
