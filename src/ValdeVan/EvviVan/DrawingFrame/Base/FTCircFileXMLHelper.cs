/*
 * Builds the XML of an EvviVan circuit description file: a root element, properties,
 * symbol-graphics and circuit-objects sections, and the symbols, shapes and placed objects inside
 * them. Each Create method builds one element from the given document but does not attach it to
 * any parent, and returns null on a null document or on any exception. The Append methods combine
 * these steps: they put a one-layer symbol into the symbol-graphics section and an object that
 * references it by ident into the circuit-objects section. Two static counters hand out symbol and
 * object idents. CreateRootElement resets both counters, so idents in a new file restart only if
 * it is called first.
 */
using System;
using System.Xml;
using System.Drawing;

using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
	/************************************************************************
	*
	* Class:		FTCircFileXMLHelper
	*
	*************************************************************************/
	public static class FTCircFileXMLHelper
	{
		/// <summary>
		/// Element and attribute names shared by every Create and Append method below, so each name
		/// is spelled in one place.
		/// </summary>
		private class Tags
		{
			// Tags and attributes used by EvviVan circuit description files in FTC2 format
			
			// for the root element
			public static string evvivan = "evvivan2";
			public static string creator =  "creator";
			public static string version =  "version";
			public static string fileId =		"file-id";
			
			// new sections of EvviVan circuit description file
			public static string section =	"section";
			public static string type =		"type";
			public static string drawingFrameData =	"drawing-frame-data";
			public static string properties =	"properties";
			public static string symbolGraphics=	"symbol-graphics";
			public static string circuitObjects =		"circuit-objects";
			
			public static string symbol =		"symbol";
			public static string ident =		"ident";
			public static string width =		"width";
			public static string height =		"height";
			public static string symbolLayer =		"symbol-layer";
			public static string line =			"line";
			public static string x1 =			"x1";
			public static string y1 =			"y1";
			public static string x2 =			"x2";
			public static string y2 =			"y2";
			public static string penWidth =		"pen-width";
			public static string style =		"style";
			public static string color =		"color";
			public static string component =	"component";
			public static string symbolRef =		"symbol-ref";
			public static string layerRef =		"layer-ref";
			public static string rotation =		"rotation";
			public static string text =			"text";
			public static string font =			"font";
			public static string valign =		"valign";
			public static string halign =		"halign";
			public static string text_box =		"text-box";
			public static string rect =			"rect";
		
			public static string drawingSize =	"drawing-size";
			public static string unit =		"unit";
			
			public static string basicLength =	"basic-length";
			/// <summary>
			/// Attribute name of the basic-length element; CreateDefaultPropertiesSection stores
			/// the length value in it.
			/// </summary>
			public static string m =		"M";
			
			public static string cx =		"cx";
			public static string cy =		"cy";
			public static string r =		"r";
			public static string circle =				"circle";
			
			public static string polyline =				"polyline";
			public static string points =		"points";
			
			public static string funcDiag =		"func-diag";
			public static string diagramData =		"diagram-data";
			
			public static string frame = "frame";
			public static string autoSize = "auto-size";

			public static string fillColor = 	"fill-color";
			
			public static string userData =	"user-data";
			public static string attribute = "attribute";
			public static string name =		"name";
			public static string value =	"value";
			public static string comment =	"comment";
			public static string userIdent =  "user-ident";		// internal id of a user attribute
		}

		/// <summary>
		/// Static and shared by all documents built in the process; GetNextSymbolIdent increments
		/// it before use, so after a reset the first ident is sym1.
		/// </summary>
		public static int SymbolIdentCounter = 0;						// Counter used for symbol idents

		/// <summary>
		/// Feeds GetNextObjectIdent; reset together with SymbolIdentCounter by CreateRootElement.
		/// </summary>
		private static int objectIdentCounter = 0;						// Counter used for object idents
		
		/// <summary>
		/// Resets both ident counters before building, so idents restart from the beginning. The
		/// caller must append the returned element to circDoc itself.
		/// </summary>
		public static XmlElement CreateRootElement(XmlDocument circDoc, string creator, string version)
		{
			if(circDoc == null)
				return null;
			try
			{
				SymbolIdentCounter = 0;
				objectIdentCounter = 0;
				
				XmlElement rootElem = circDoc.CreateElement(Tags.evvivan);
				
				rootElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.creator, creator));
				rootElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.version, version));
				return rootElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// The properties section holds two children: a drawing size of 210 x 297 in mm units, and
		/// a basic length of 1.5 mm stored in the M attribute.
		/// </summary>
		public static XmlElement CreateDefaultPropertiesSection(XmlDocument circDoc)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement section, drawingSize, basicLength;

				section = circDoc.CreateElement(Tags.section);
				section.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.type, Tags.properties));
	
				drawingSize = circDoc.CreateElement(Tags.drawingSize);
				drawingSize.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.width, 210));		// DIN A4 210
				drawingSize.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.height, 297));		// DIN A4 297
				drawingSize.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.unit, FTUnitLength.Unit_mm));
				section.AppendChild(drawingSize);

				basicLength = circDoc.CreateElement(Tags.basicLength);
				basicLength.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.m, "1.5"));
				basicLength.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.unit, FTUnitLength.Unit_mm));
				section.AppendChild(basicLength);

				return section;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}
		
		/// <summary>
		/// Returns an empty section with only its type attribute; AppendText, AppendLine and
		/// AppendRect later fill it with symbol elements.
		/// </summary>
		public static XmlElement CreateSymbolGraphicsSection(XmlDocument circDoc)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement section = circDoc.CreateElement(Tags.section);
				section.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.type, Tags.symbolGraphics));
				return section;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Returns an empty section; the Append methods fill it with component and text-box
		/// elements that reference symbols by ident.
		/// </summary>
		public static XmlElement CreateCircuitObjectsSection(XmlDocument circDoc)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement section = circDoc.CreateElement(Tags.section);
				section.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.type, Tags.circuitObjects));
				return section;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		public static XmlElement CreateSymbol(XmlDocument circDoc, double width, double height, out string symIdent)
		{
			// The ident is taken before the null check, so the counter advances and symIdent is
			// set even when no element is returned.
			symIdent = GetNextSymbolIdent();
			if(circDoc == null)
				return null;
			try
			{
				XmlElement symbol = circDoc.CreateElement(Tags.symbol);
				
				symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.ident, symIdent));
				symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.width, width));
				symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.height, height));
				return symbol;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		public static XmlElement CreateSymbolLayer(XmlDocument circDoc, string layerId)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement symbolLayer = circDoc.CreateElement(Tags.symbolLayer);
				
				symbolLayer.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.ident, layerId));
				return symbolLayer;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Attributes that match the defaults are left out: a pen width of exactly 0.6, the
		/// standard line style and black. For example, a black 0.6 standard line gets only x1, y1,
		/// x2 and y2.
		/// </summary>
		public static XmlElement CreateLine(XmlDocument circDoc, double x1, double y1, double x2, double y2,
			double thickness, LineStyle style, Color color)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement lineElem = circDoc.CreateElement(Tags.line);

				lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.x1, x1));
				lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.y1, y1));
				lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.x2, x2));
				lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.y2, y2));

				if(thickness != 0.6)
					lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.penWidth, thickness));
				if(style != LineStyle.STY_STDLINE)
					lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.style, style));
				// Colors are compared through ToArgb, so a named Black and an unnamed 0xFF000000
				// both count as black, which plain Color equality would not do.
				if(color.ToArgb() != Color.Black.ToArgb())
					lineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.color, color));
				
				return lineElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Uses the same default omissions as CreateLine. A fill color is written only when it
		/// differs from Color.Empty, so passing Color.Empty gives an unfilled rectangle.
		/// </summary>
		public static XmlElement CreateRect(XmlDocument circDoc, double x1, double y1, double width, double height,
			double thickness, LineStyle style, Color color, Color fillColor)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement rectElem = circDoc.CreateElement(Tags.rect);
				rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.x1, x1));
				rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.y1, y1));
				rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.width, width));
				rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.height, height));

				if(thickness != 0.6)
					rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.penWidth, thickness));
				if(style != LineStyle.STY_STDLINE)
					rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.style, style));
				if(color.ToArgb() != Color.Black.ToArgb())
					rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.color, color));

				if(fillColor != Color.Empty)
					rectElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.fillColor, fillColor));

				return rectElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Unlike the line and rectangle builders, this method always writes pen width, style and
		/// color, even when they hold the default values.
		/// </summary>
		public static XmlElement CreateCircle(XmlDocument circDoc, double cx, double cy, double r,
			double thickness, LineStyle style, Color color)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement circleElem = circDoc.CreateElement(Tags.circle);

				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.cx, cx));
				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.cy, cy));
				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.r, r));
				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.penWidth, thickness));
				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.style, style));
				circleElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.color, color));
				
				return circleElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// points is copied into the attribute unchanged, so the caller supplies the point list
		/// already formatted. Pen width, style and color are always written.
		/// </summary>
		public static XmlElement CreatePolyline(XmlDocument circDoc, string points,
			double thickness, LineStyle style, Color color)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement polylineElem = circDoc.CreateElement(Tags.polyline);

				polylineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.points, points));
				polylineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.penWidth, thickness));
				polylineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.style, style));
				polylineElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.color, color));
				
				return polylineElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Height is always written. Font, the two alignments and a non-black color are written
		/// only when set. The content goes into a child text node, so XmlDocument escapes any
		/// markup characters it contains.
		/// </summary>
		public static XmlElement CreateText(XmlDocument circDoc, string content, double x1, double y1,
			string font, double height, string halign, string valign, Color color)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement textElem = circDoc.CreateElement(Tags.text);
				
				textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.x1, x1));
				textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.y1, y1));
				if(!string.IsNullOrEmpty(font))
					textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.font, font));
				textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.height, height));
				if(!string.IsNullOrEmpty(valign))
					textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.valign, valign));
				if(!string.IsNullOrEmpty(halign))
					textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.halign, halign));
				if(color.ToArgb() != Color.Black.ToArgb())
					textElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.color, color));
				
				// Create text content child node and
				// append it as child to text element
				var textNode = circDoc.CreateTextNode(content);
				textElem.AppendChild(textNode);
				
				return textElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// The element itself, its ident, position, rotation and layer reference all come from
		/// CreateCircuitObjectsElement; this method only fixes the element name to component.
		/// </summary>
		public static XmlElement CreateComponent(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symIdent, double rotation, string layer, out string objIdent)
		{
			objIdent = GetNextObjectIdent();
			if(circDoc == null)
				return null;
			try
			{
				XmlElement component = CreateCircuitObjectsElement(circDoc, Tags.component, x1, y1, width, height,
					symIdent, rotation, layer, out objIdent);
				return component;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}
		
		/// <summary>
		/// Same as CreateComponent, but the element name is func-diag.
		/// </summary>
		public static XmlElement CreateFuncDiag(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symIdent, double rotation, string layer, out string objIdent)
		{
			objIdent = GetNextObjectIdent();
			if(circDoc == null)
				return null;
			try
			{
				XmlElement funcDiag = CreateCircuitObjectsElement(circDoc, Tags.funcDiag, x1, y1, width, height,
					symIdent, rotation, layer, out objIdent);
				return funcDiag;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}
		
		/// <summary>
		/// The frame attribute is written only when true, and auto-size only when false. A boxed
		/// text that sizes itself therefore gets frame="true" and no auto-size attribute.
		/// </summary>
		public static XmlElement CreateTextBox(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symIdent, double rotation, string layer, bool frame, bool autoSize, out string objIdent)
		{
			objIdent = GetNextObjectIdent();
			if(circDoc == null)
				return null;
			try
			{
				XmlElement textBox = CreateCircuitObjectsElement(circDoc,
					Tags.text_box, x1, y1, width, height,
					symIdent, rotation, layer, out objIdent);

				// If CreateCircuitObjectsElement returned null, this line throws, and the catch
				// below turns that into a null result.
				if(frame)
					textBox.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.frame, frame));
				
				if(!autoSize)
					textBox.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.autoSize, autoSize));
				
				return textBox;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}
		
		/// <summary>
		/// Returns a bare diagram-data element with no attributes or children.
		/// </summary>
		public static XmlElement CreateDiagramDataElement(XmlDocument circDoc)
		{
			if(circDoc == null)
				return null;
			try
			{
				XmlElement diagramData = circDoc.CreateElement(Tags.diagramData);
				return diagramData;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Builds a symbol of width x height whose default layer holds the text at 0,0 in black. It
		/// then adds an unrotated text box on layer "1" at x,y that refers to that symbol. An empty
		/// content is accepted; only null content returns early.
		/// </summary>
		public static void AppendText(XmlDocument circDoc, XmlElement symbolGfxSect, XmlElement circObjSect,
			double x, double y, string content, double width, double height,
			string halign, string valign, bool frame, bool autoSize,
			string font, double fontSize)
		{
			if(circDoc == null || symbolGfxSect == null || circObjSect == null || content == null)
				return;
			try
			{
				// Create symbol element which can be referenced by the later created component element
				string symIdent;
				XmlElement symbol = CreateSymbol(circDoc, width, height, out symIdent);
				
				// Create symbol layer element
				XmlElement symbolLayer = CreateSymbolLayer(circDoc, "default");
				symbol.AppendChild(symbolLayer);

				// Create text object, lying in layer default attached to symbol
				XmlElement textElem = CreateText(circDoc, content,
					0.0, 0.0,		// X1, Y1
					font, fontSize,
					halign, valign, Color.Black);
				symbolLayer.AppendChild(textElem);
								
				// The symbol is appended before the text box is built. If a later step throws, the
				// symbol stays in the graphics section with no object referring to it.
				symbolGfxSect.AppendChild(symbol);

				// Create component element which references the basic symbol element above
				string objIdent;
				XmlElement component = CreateTextBox(circDoc, x, y, width, height, symIdent, 0.0, "1", frame, autoSize, out objIdent);
				circObjSect.AppendChild(component);
			}
			catch(Exception /*e*/) {
			}
		}
		
		/// <summary>
		/// Stores the line as a horizontal symbol centered on its own origin, then turns and places
		/// it through the component. Example: from (0,0) to (10,0) the length is 10, so the symbol
		/// is 12 x 4 and holds a line from -5,0 to 5,0. The rotation is 0 and the component's
		/// top-left is (5-6, 0-2) = (-1,-2).
		/// </summary>
		public static void AppendLine(XmlDocument circDoc, XmlElement symbolGfxSect, XmlElement circObjSect,
			double x1, double y1, double x2, double y2, double thickness,
			LineStyle lineStyle, Color color)
		{
			if(circDoc == null || symbolGfxSect == null || circObjSect == null)
				return;
			try
			{
				// The 2 is added to the line length to make the symbol width, leaving 1 on each
				// end of the line; the symbol height is fixed at 4 whatever the pen width.
				double offset = 2;		// Offset in mm
				double heightCounter = 4;
				double length = CalculateLineLength(x1, y1, x2, y2);
				double width = length + offset;
				double height = heightCounter;
				
				// Create symbol element which can be referenced by the later created component element
				string symIdent;
				XmlElement symbol = CreateSymbol(circDoc, width, height, out symIdent);
				
				// Create symbol layer element
				XmlElement symbolLayer = CreateSymbolLayer(circDoc, "default");
				symbol.AppendChild(symbolLayer);
				
				// Create line object, lying in layer default attached to symbol
				XmlElement lineElem = CreateLine(circDoc, -length / 2.0, 0, length / 2.0, 0, thickness,
					lineStyle, color);
				symbolLayer.AppendChild(lineElem);
				
				symbolGfxSect.AppendChild(symbol);
				
				// Create component element which references the basic symbol element above
				double rotation = CalculateRotationAngleForLine(x1, y1, x2, y2);

				// Calculate top-left coordinates of component's symbol's bounding box
				PointD boundingBoxTopLeft;
				CalculateTopLeftCoordsForLine(x1, y1, x2, y2, width, height, out boundingBoxTopLeft);

				string objIdent;
				XmlElement component = CreateComponent(circDoc, boundingBoxTopLeft.X, boundingBoxTopLeft.Y,
					width, height, symIdent, rotation, null, out objIdent);
				circObjSect.AppendChild(component);
			}
			catch(Exception /*e*/) {
			}
		}
		
		/// <summary>
		/// The rectangle is centered on the symbol origin; for example, 20 x 10 gives x1=-10,
		/// y1=-5. Unlike AppendLine, the component is placed at x1,y1 as passed, with no centering
		/// and no rotation.
		/// </summary>
		public static void AppendRect(XmlDocument circDoc, XmlElement symbolGfxSect, XmlElement circObjSect,
			double x1, double y1, double width, double height, double thickness,
			LineStyle lineStyle, Color color, Color fillColor)
		{
			if(circDoc == null || symbolGfxSect == null || circObjSect == null)
				return;
			try
			{
				// Create symbol element which can be referenced by the later created component element
				string symIdent;
				XmlElement symbol = CreateSymbol(circDoc, width, height, out symIdent);
				
				// Create symbol layer element
				XmlElement symbolLayer = CreateSymbolLayer(circDoc, "default");
				symbol.AppendChild(symbolLayer);
				
				// Create rect object, lying in layer default attached to symbol
				XmlElement rectElem = CreateRect(circDoc, -width / 2.0, -height / 2.0, width, height, thickness,
					lineStyle, color, fillColor);
				symbolLayer.AppendChild(rectElem);
				
				symbolGfxSect.AppendChild(symbol);

				// Create component element which references the basic symbol element above
				double rotation = 0.0;

				string objIdent;
				XmlElement component = CreateComponent(circDoc, x1, y1, width, height, symIdent, rotation, null, out objIdent);
				circObjSect.AppendChild(component);
			}
			catch(Exception /*e*/) {
			}
		}

		// userIdent is an optional parameter, may be null or empty
		public static void AddUserDataAttribute(XmlNode xmlNode, string name, string value,
			string comment = null, string userIdent = null)
		{
			try
			{
				if(xmlNode == null || xmlNode.OwnerDocument == null)
					return;

				// The XPath name with no path selects only a direct child called user-data, so one
				// container is reused for each node and a new one is created only on the first
				// call.
				XmlNode userData = xmlNode.SelectSingleNode(Tags.userData);
				if(userData == null)
				{
					userData = xmlNode.OwnerDocument.CreateElement(Tags.userData);
					xmlNode.AppendChild(userData);
				}
				
				XmlElement attribute = xmlNode.OwnerDocument.CreateElement(Tags.attribute);
				userData.AppendChild(attribute);
				
				if(!string.IsNullOrEmpty(userIdent))
					attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(xmlNode.OwnerDocument,
						Tags.userIdent, userIdent));
				if(!string.IsNullOrEmpty(name))
					attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(xmlNode.OwnerDocument,
						Tags.name, name));
				if(!string.IsNullOrEmpty(value))
					attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(xmlNode.OwnerDocument,
						Tags.value, value));
				if(!string.IsNullOrEmpty(comment))
					attribute.SetAttributeNode(FTXMLHelper.CreateAttribute(xmlNode.OwnerDocument,
						Tags.comment, comment));
			}
			catch(Exception /*e*/) {
			}
		}

		/// <summary>
		/// Every object written through here gets a fresh O-ident, a position and size, and a
		/// symbol reference. Rotation is written only when it is nonzero, and a null or empty layer
		/// falls back to layer reference "1".
		/// </summary>
		public static XmlElement CreateCircuitObjectsElement(XmlDocument circDoc, string element, double x1, double y1, double width, double height,
			string symIdent, double rotation, string layer, out string objIdent)
		{
			objIdent = GetNextObjectIdent();
			if(circDoc == null)
				return null;
			try
			{
				XmlElement objElem = circDoc.CreateElement(element);
				
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.ident, objIdent));
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.x1, x1));
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.y1, y1));
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.width, width));
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.height, height));

				if(rotation != 0.0)
					objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.rotation, rotation));
				
				// References a generic symbol
				objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
					Tags.symbolRef, symIdent));

				if(string.IsNullOrEmpty(layer))
					objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.layerRef, "1"));
				else
					objElem.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc,
						Tags.layerRef, layer));

				return objElem;
			}
			catch(Exception /*e*/) {
				return null;
			}
		}

		/// <summary>
		/// Idents have no padding: sym1, sym2 ... sym10.
		/// </summary>
		private static string GetNextSymbolIdent()
		{
			SymbolIdentCounter++;
			return "sym" + SymbolIdentCounter.ToString();
		}

		/// <summary>
		/// The format pads to five digits: counter 7 gives O00007. From 100000 on the ident simply
		/// grows to O100000.
		/// </summary>
		private static string GetNextObjectIdent()
		{
			objectIdentCounter++;
			return "O" + objectIdentCounter.ToString("00000");
		}

		#region -?- Internal helper functions -------------------------------------

		// Calculates the length of the specified line
		private static double CalculateLineLength(double x1, double y1, double x2, double y2)
		{
			double length = 0;
			
			try {
				// Horizontal line
				if(y1 == y2)
					length = Math.Abs(x2 - x1);
				// Verical line
				else if(x1 == x2)
					length = Math.Abs(y2 - y1);
				// Generic line
				else
					length = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			}
			catch(Exception /*e*/) {
			}
			return length;
		}
		
		// Calculates the rotation angle in degrees (counterclockwise)
		// Watch for the exchanged y1, y2 parameters!
		public static double CalculateRotationAngleForLine(double x1, double y1, double x2, double y2)
		{
			double rotation = 0.0;			// Rotation angle in degrees (counterclockwise)

			try {
				// Horizontal line
				if(y1 == y2) {
					if(x2 < x1)
						rotation = 180.0;
				}
				// Vertical line
				else if(x1 == x2) {
					// Follows the same y-downward rule: a line going to a larger y points down,
					// which is 270 counterclockwise, and one going to a smaller y is 90.
					if(y2 > y1)
						rotation = 270;		// Counterclockwise
					else
						rotation = 90;
				// Generic line
				} else {
					double delta_x = x2 - x1;
					double delta_y = y1 - y2;

					// When delta_y is 0 the generic branch is not reached, because horizontal
					// lines are handled above; so atan2 here never returns exactly 0 or 180.
					if(delta_y > 0)
						rotation = Math.Atan2(delta_y, delta_x) * 180.0 / Math.PI;
					else
						rotation = 360.0 + Math.Atan2(delta_y, delta_x) * 180.0 / Math.PI;
				}
			}
			catch(Exception /*e*/) {
			}
			return rotation;
		}

		// Calculates the top-left position of the bounding box of a
		// line (with arbitrary direction and dimensions) in order to
		// most accurately express the center position of that line
		//
		// width, height: Dimensions of the bounding box in mm
		// x1, y1: Position of top-left corner of bounding box in mm
		//
		private static void CalculateTopLeftCoordsForLine(double x1, double y1, double x2, double y2, double width, double height,
			out PointD boundingBoxTopLeft)
		{
			// Starts from x1,y1 so the out parameter holds a value before the calculation runs.
			boundingBoxTopLeft = new PointD(x1, y1);
			
			try {
				// Calculate coordinates (in mm) of line's center position
				boundingBoxTopLeft.X = x1 + (x2 - x1) / 2.0;
				boundingBoxTopLeft.Y = y1 + (y2 - y1) / 2.0;
				
				// Calculate top-left position of the bouding box from the
				// line's center position and width/height
				boundingBoxTopLeft.X -= width / 2.0;
				boundingBoxTopLeft.Y -= height / 2.0;
				
			}
			catch(Exception /*e*/) {
			}
		}

		#endregion
	}
}
