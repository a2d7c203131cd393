using System;
using System.Xml;
using System.Drawing;
using FTXmlExtensions = CreateCircFile.FTXMLHelper;
using Style = CreateCircFile.DashStyle;

namespace CreateCircFile
{
	//**************************************************************************************************
	/// <summary>
	/// contains all function to create evvivan elements. This class is made to be used in object
	/// oriented programming. But could also be used in c like procedures.
	/// </summary>
	//**************************************************************************************************
	public static class FTCircFileXMLHelper
	{
		/// <summary>
		/// Define the text horizontaly alignmed with respect to reference point
		/// </summary>
		public static class HAlign
		{
			public const string left = "left";
			public const string center = "center";
			public const string right = "right";
		}

		/// <summary>
		/// Define the text verticaly alignmed with respect to reference point
		/// </summary>
		public static class VAlign
		{
			public const string top = "top";
			public const string center = "center";
			public const string bottom = "bottom";
		}

		/// <summary>
		/// Define the connector types
		/// </summary>
		public static class ConnectorType
		{
			public const string electric = "electric";
			public const string pneumatic = "pneumatic";
			public const string hydraulic = "hydraulic";
			public const string mechanical = "mechanical-label";
			public const string electricLabel = "electric-label";
		}

		/// <summary>
		/// defines all element names
		/// </summary>
		private static class ElementName
		{
			public const string evvivan = "evvivan2";
			public const string creator = "creator";
			public const string version = "version";
			public const string fileId = "file-id";
			public const string section = "section";
			public const string type = "type";
			public const string drawingFrameData = "drawing-frame-data";
			public const string properties = "properties";
			public const string symbolGraphics = "symbol-graphics";
			public const string circuitObjects = "circuit-objects";
			public const string symbol = "symbol";
			public const string ident = "ident";
			public const string width = "width";
			public const string height = "height";
			public const string symbolLayer = "symbol-layer";
			public const string line = "line";
			public const string x1 = "x1";
			public const string y1 = "y1";
			public const string x2 = "x2";
			public const string y2 = "y2";
			public const string penWidth = "pen-width";
			public const string style = "style";
			public const string color = "color";
			public const string fillColor = "fill-color";
			public const string component = "component";
			public const string symbolRef = "symbol-ref";
			public const string layerRef = "layer-ref";
			public const string rotation = "rotation";
			public const string text = "text";
			public const string font = "font";
			public const string valign = "valign";
			public const string halign = "halign";
			public const string textBox = "text-box";
			public const string rect = "rect";
			public const string drawingSize = "drawing-size";
			public const string unit = "unit";
			public const string basicLength = "basic-length";
			public const string m = "M";
			public const string cx = "cx";
			public const string cy = "cy";
			public const string r = "r";
			public const string circle = "circle";
			public const string polyline = "polyline";
			public const string points = "points";
			public const string funcDiag = "func-diag";
			public const string diagramData = "diagram-data";
			public const string macro = "macro";
			public const string connector = "connector";
			public const string refX = "ref-x";
			public const string refY = "ref-y";
			public const string visible = "visible";
			public const string plain = "plain";
		}

		/// <summary>
		/// The three counters are static and never reset, so idents keep rising across every
		/// document built in the same process. Nothing guards them against concurrent calls.
		/// </summary>
		private static int symbolId;
		private static int elementId;
		private static int connectorId;

		//----------------------------------------------------------------
		/// <summary>
		/// Create the initial xml declaration
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <returns>The XmlDeclaration object.</returns>
		//----------------------------------------------------------------
		public static XmlDeclaration CreateXMLDeclaration(XmlDocument circDoc)
		{
			try
			{
				XmlDeclaration xmlDeclaration = circDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				return xmlDeclaration;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateXMLDeclaration: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Add the xml declaration at the top of the document.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddXMLDeclaration(XmlDocument circDoc)
		{
			try
			{
				// If the declaration could not be created, null is appended and the exception is
				// caught, so the method returns false.
				circDoc.AppendChild(CreateXMLDeclaration(circDoc));
				return true;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddXMLDeclaration: " + exc.Message);
				return false;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create the root node evvivan element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="creator">The name of the creator.</param>
		/// <param name="version">The version of the creator.</param>
		/// <returns>The XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateRootElement(XmlDocument circDoc, string creator, string version)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement rootelement = circDoc.CreateElement(ElementName.evvivan);
				rootelement.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.creator, creator));
				rootelement.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.version, version));
				return rootelement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateRootElement: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Add the root element with creator, version, file-id
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="creator">The name of the creator.</param>
		/// <param name="version">The version of the creator.</param>
		/// <param name="append">If true the new XmlNode will be appended to the XmlDocument.</param>
		/// <param name="root">The new XmlElement</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddRootElement(XmlDocument circDoc, string creator, string version, bool append, out XmlElement root)
		{
			// A null root, for example from a null document, still returns true. Callers must
			// check the out value.
			root = CreateRootElement(circDoc, creator, version);
			if (root != null)
				if (append)
				{
					try
					{
						circDoc.AppendChild(root);
					}
					catch (Exception exc)
					{
						System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddRootElement: " + exc.Message);
						return false;
					}
				}

			// With append false, the root is only created and the caller is responsible for
			// inserting it.
			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create the default section definition segment for the drawing frame data with the drawingsize and the default grid.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <returns>The properties XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateDefaultPropertiesSection(XmlDocument circDoc)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement propertiesNode = circDoc.CreateElement(ElementName.section);
				propertiesNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.type, ElementName.properties));

				//	drawing size
				XmlElement sizeNode = circDoc.CreateElement(ElementName.drawingSize);
				// The default page is 210 by 297 mm.
				sizeNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.width, 210));
				sizeNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.height, 297));
				sizeNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.unit, "mm"));
				propertiesNode.AppendChild(sizeNode);

				//	basic grid
				XmlElement gridNode = circDoc.CreateElement(ElementName.basicLength);
				// The basic grid length M is 1.5 mm, and it is written as a fixed string.
				gridNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.m, "1.5"));
				gridNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.unit, "mm"));
				propertiesNode.AppendChild(gridNode);

				return propertiesNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateDefaultPropertiesSection: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Add the default section definition segment for the drawing frame data with the drawingsize and the default grid.
		/// </summary>
		/// <param name="parentNode">The parent node (root node).</param>
		/// <param name="propertiesSectionNode">The section properties node.</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddDefaultPropertiesSection(XmlElement parentNode, out XmlElement propertiesSectionNode)
		{
			propertiesSectionNode = null;
			if (parentNode == null)
				return false;

			// A null section from the creator is passed to AppendChild, which throws, so the catch
			// below turns it into false.
			propertiesSectionNode = CreateDefaultPropertiesSection(parentNode.OwnerDocument);

			try
			{
				parentNode.AppendChild(propertiesSectionNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddDefaultPropertiesSection: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create the section definition segment for the symbol graphics where all symbol data are stored
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <returns>The section XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateSymbolGraphicsSection(XmlDocument circDoc)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement symbolsNode = circDoc.CreateElement(ElementName.section);
				symbolsNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.type, ElementName.symbolGraphics));

				return symbolsNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateSymbolGraphicsSection: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Add the section definition segment for the symbol graphics where all symbol data are stored
		/// </summary>
		/// <param name="parentNode">The parent node (root node).</param>
		/// <param name="symbolGraphicsSectionNode">The new symbol graphics section XmlElement.</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddSymbolGraphicsSection(XmlElement parentNode, out XmlElement symbolGraphicsSectionNode)
		{
			symbolGraphicsSectionNode = null;
			if (parentNode == null)
				return false;

			symbolGraphicsSectionNode = CreateSymbolGraphicsSection(parentNode.OwnerDocument);

			try
			{
				parentNode.AppendChild(symbolGraphicsSectionNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddSymbolGraphicsSection: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create the section definition segment for the circuit objects where all components are stored
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <returns>The section XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateCircuitObjectsSection(XmlDocument circDoc)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circuitObjectsNode = circDoc.CreateElement(ElementName.section);
				circuitObjectsNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.type, ElementName.circuitObjects));

				return circuitObjectsNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateCircuitObjectsSection: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a new symbol element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="width">The width of the symbol.</param>
		/// <param name="height">The height of the symbol.</param>
		/// <param name="symbolIdent">The new symbol ident (Out).</param>
		/// <returns>The new symbol XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateSymbol(XmlDocument circDoc, double width, double height, out string symbolIdent)
		{
			// The symbol counter advances before the null check, so a null document still uses up
			// a symbol ident.
			symbolIdent = GetSymbolId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement symbolNode = circDoc.CreateElement(ElementName.symbol);
				symbolNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.ident, symbolIdent));
				symbolNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.width, width));
				symbolNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.height, height));
				return symbolNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateSymbol: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a new symbol element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol graphics section node).</param>
		/// <param name="width">The width of the symbol.</param>
		/// <param name="height">The height of the symbol.</param>
		/// <param name="symbolIdent">The ident of the symbol to create (Out).</param>
		/// <param name="symbolNode">The new symbol XmlElement object (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddSymbol(XmlElement parentNode, double width, double height, out string symbolIdent, out XmlElement symbolNode)
		{
			symbolIdent = null;
			symbolNode = null;
			if (parentNode == null)
				return false;

			// If the document is null, a null node reaches AppendChild and the catch returns
			// false. The ident has still been used up.
			symbolNode = CreateSymbol(parentNode.OwnerDocument, width, height, out symbolIdent);

			try
			{
				parentNode.AppendChild(symbolNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddSymbol: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a new symbol layer element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="layerId">The ident of the symbol layer.</param>
		/// <returns>The new symbol layer XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateSymbolLayer(XmlDocument circDoc, string layerId)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement layerNode = circDoc.CreateElement(ElementName.symbolLayer);
				layerNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.ident, layerId));
				return layerNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateSymbolLayer: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a new symbol layer element.
		/// </summary>
		/// <param name="symbolNode">The parent node (symbol node). </param> 
		/// <param name="layerId">The ident of the symbol layer.</param>
		/// <param name="symbolLayerNode">The new symbol layer XmlElement (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddSymbolLayer(XmlElement symbolNode, string layerId, out XmlElement symbolLayerNode)
		{
			symbolLayerNode = null;
			if (symbolNode == null)
				return false;

			symbolLayerNode = CreateSymbolLayer(symbolNode.OwnerDocument, layerId);

			try
			{
				symbolNode.AppendChild(symbolLayerNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddSymbolLayer: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates a line element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">X-Value of the starting point of the line.</param>
		/// <param name="y1">y-Value of the starting point of the line.</param>
		/// <param name="x2">X-Value of the end point of the line.</param>
		/// <param name="y2">Y-Value of the end point of the line.</param>
		/// <param name="thickness">The thickness of the line.</param>
		/// <param name="style">The style of the line (solid, dotted, dashed).</param>
		/// <param name="color">The line color.</param>
		/// <returns></returns>
		//----------------------------------------------------------------
		public static XmlElement CreateLine(XmlDocument circDoc, double x1, double y1, double x2, double y2,
			double thickness, Style style, Color color)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement lineNode = circDoc.CreateElement(ElementName.line);
				lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.x1, x1));
				lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.y1, y1));
				// When an end coordinate equals the start, it is left out, so a vertical line
				// carries no x2 and a horizontal line carries no y2. The reader is expected to
				// treat a missing end value as equal to the start.
				if (x1 != x2)
					lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.x2, x2));
				if (y1 != y2)
					lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.y2, y2));
				// Default values are omitted. These are zero pen width, solid style and black, so
				// the file stays short and the reader supplies the same defaults.
				if (thickness != 0.0)
					lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.penWidth, thickness));
				if (style != Style.Solid)
					lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.style, style));
				if (color != Color.Black)
					lineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.color, color));

				return lineNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateLine: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a line element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="x1">X-Value of the starting point of the line.</param>
		/// <param name="y1">y-Value of the starting point of the line.</param>
		/// <param name="x2">X-Value of the end point of the line.</param>
		/// <param name="y2">Y-Value of the end point of the line.</param>
		/// <param name="thickness">The thickness of the line.</param>
		/// <param name="style">The style of the line (solid, dotted, dashed).</param>
		/// <param name="color">The line color.</param>
		/// <param name="lineNode">The new line node (Out).</param>
		/// <returns></returns>
		//----------------------------------------------------------------
		public static bool AddLine(XmlElement parentNode, double x1, double y1, double x2, double y2,
			double thickness, Style style, Color color, out XmlElement lineNode)
		{
			lineNode = null;
			if (parentNode == null)
				return false;

			lineNode = CreateLine(parentNode.OwnerDocument, x1, y1, x2, y2, thickness, style, color);

			try
			{
				parentNode.AppendChild(lineNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddLine: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates a connector element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorIdent">The ident of the new connector (Out).</param>
		/// <returns>Returns the XmlElement for the connector.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateConnector(XmlDocument circDoc, double cx, double cy, double r, string conType, out string connectorIdent)
		{
			// build a new connector ident
			connectorIdent = GetConnectorId();

			return CreateConnector(circDoc, cx, cy, r, conType, connectorIdent);
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates a connector element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorIdent">Ident of the new connector.</param>
		/// <returns>Returns the XmlElement for the connector.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateConnector(XmlDocument circDoc, double cx, double cy, double r, string conType, string connectorIdent)
		{
			// An explicit ident must be non-empty, otherwise no connector is built. The private
			// AddConnector then returns false.
			if (circDoc == null || string.IsNullOrEmpty(connectorIdent))
				return null;

			try
			{
				XmlElement connectorNode = circDoc.CreateElement(ElementName.connector);
				connectorNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.ident, connectorIdent));
				connectorNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.type, conType));
				connectorNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.cx, cx));
				connectorNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.cy, cy));
				connectorNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.r, r));

				return connectorNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateConnector: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a connector element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorIdent">The ident of the new onnector (Out).</param>
		/// <param name="connectorNode">The new connector node (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddConnector(XmlElement parentNode, double cx, double cy, double r, string conType,
			out string connectorIdent, out XmlElement connectorNode)
		{
			connectorIdent = GetConnectorId();
			XmlElement connectorNameNode;

			// Passing an empty name means no label text is created. The ident is generated here
			// and passed on with false, so the caller receives the ident that is written.
			return AddConnector(parentNode, cx, cy, r, conType, string.Empty, "", "",
					connectorIdent, false, out connectorNode, out connectorNameNode);
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a connector element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorIdent">The ident of the new onnector (Out).</param>
		/// <param name="connectorNode">The new connector node (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddConnector(XmlElement parentNode, double cx, double cy, double r,
			string conType, string connectorIdent, out XmlElement connectorNode)
		{
			XmlElement connectorNameNode;

			// Passing false uses the ident supplied by the caller. A null or empty ident makes the
			// whole call fail.
			return AddConnector(parentNode, cx, cy, r, conType, string.Empty, "", "",
					connectorIdent, false, out connectorNode, out connectorNameNode);
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a connector element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorName">The name of the connector.</param>
		/// <param name="halign">Horizontal Alignement to r (FTfileXMLHelper.HAlign).</param>
		/// <param name="valign">Vertical Alignement to r (FTfileXMLHelper.VAlign).</param>
		/// <param name="connectorIdent">The ident of the new onnector (Out).</param>
		/// <param name="connectorNode">The new connector node (Out).</param>
		/// <param name="connectorNameNode">The new connector name node (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddConnector(XmlElement parentNode, double cx, double cy, double r, string conType,
			string connectorName, string halign, string valign, string connectorIdent,
			out XmlElement connectorNode, out XmlElement connectorNameNode)
			=> AddConnector(parentNode, cx, cy, r, conType, connectorName, halign, valign,
					connectorIdent, false, out connectorNode, out connectorNameNode);

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a connector element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorName">The name of the connector.</param>
		/// <param name="halign">Horizontal Alignement to r (FTfileXMLHelper.HAlign).</param>
		/// <param name="valign">Vertical Alignement to r (FTfileXMLHelper.VAlign).</param>
		/// <param name="connectorIdent">The ident of the new onnector (Out).</param>
		/// <param name="connectorNode">The new connector node (Out).</param>
		/// <param name="connectorNameNode">The new connector name node (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddConnector(XmlElement parentNode, double cx, double cy, double r, string conType,
			string connectorName, string halign, string valign,
			out string connectorIdent, out XmlElement connectorNode, out XmlElement connectorNameNode)
		{
			connectorIdent = GetConnectorId();
			// The ident is generated here and passed on with false, so the caller receives the
			// ident that is written.
			return AddConnector(parentNode, cx, cy, r, conType, connectorName, halign, valign,
					connectorIdent, false, out connectorNode, out connectorNameNode);
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a connector element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="cx">X-Value of the center point of the connector.</param>
		/// <param name="cy">Y-Value of the center point of the connector.</param>
		/// <param name="r">diameter of the connector.</param>
		/// <param name="conType">Type of the connector (FTCircFileXMLHelper.ConnectorType).</param>
		/// <param name="connectorName">The name of the connector.</param>
		/// <param name="halign">Horizontal Alignement to r (FTfileXMLHelper.HAlign).</param>
		/// <param name="valign">Vertical Alignement to r (FTfileXMLHelper.VAlign).</param>
		/// <param name="connectorIdent">The ident of the new onnector (Out).</param>
		/// <param name="createIdent">If true a new connector will be created.</param>
		/// <param name="connectorNode">The new connector node (Out).</param>
		/// <param name="connectorNameNode">The new connector name node (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		private static bool AddConnector(XmlElement parentNode, double cx, double cy, double r, string conType,
			string connectorName, string halign, string valign,
			string connectorIdent, bool createIdent, out XmlElement connectorNode, out XmlElement connectorNameNode)
		{
			connectorNode = null;
			connectorNameNode = null;
			if (parentNode == null)
				return false;

			// When createIdent is true, the ident is written to the private method's own parameter
			// copy, not to the caller's variable.
			if (createIdent)
				connectorNode = CreateConnector(parentNode.OwnerDocument, cx, cy, r, conType, out connectorIdent);
			else
				connectorNode = CreateConnector(parentNode.OwnerDocument, cx, cy, r, conType, connectorIdent);

			if (connectorNode == null)
				return false;

			// The label is placed just outside the connector circle and aligned away from it. For
			// example, cx=10 and r=2 with halign "right" put the text at x=12, left-aligned. Any
			// halign other than center or right, including empty, puts it at x=8, right-aligned.
			if (!string.IsNullOrEmpty(connectorName))
			{
				double x1;
				string horizontalAlign;
				switch (halign)
				{
					case "center":
						x1 = cx;
						horizontalAlign = halign;
						break;
					case "right":
						x1 = cx + r;
						horizontalAlign = HAlign.left;
						break;
					default:
						x1 = cx - r;
						horizontalAlign = HAlign.right;
						break;
				}
				double y1;
				string verticalAlign;
				// Same mirroring on y. For example, cy=5 and r=2 with valign "bottom" give y=7
				// with top alignment. Any valign other than center or bottom gives y=3 with bottom
				// alignment.
				switch (valign)
				{
					case "center":
						y1 = cy;
						verticalAlign = valign;
						break;
					case "bottom":
						y1 = cy + r;
						verticalAlign = VAlign.top;
						break;
					default:
						y1 = cy - r;
						verticalAlign = VAlign.bottom;
						break;

				}

				// The label has a fixed Arial font at height 6, in black, with no style attribute.
				connectorNameNode = CreateText(parentNode.OwnerDocument, connectorName, x1, y1, "Arial", 6.0, horizontalAlign, verticalAlign, "", Color.Black);
			}

			try
			{
				// The connector is appended before its label, so the label text always follows its
				// connector among the parent's children.
				parentNode.AppendChild(connectorNode);
				if (connectorNameNode != null)
					parentNode.AppendChild(connectorNameNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddConnector: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty rect element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">x-1 coordinate of the rectangle.</param>
		/// <param name="y1">y-1 coordinate of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="thickness">The thickness of the border line.</param>
		/// <param name="style">the style of the border line (Style).</param>
		/// <param name="color">The color of the border line.</param>
		/// <param name="fillColor">The color of the fill color.</param>
		/// <returns>The new rect XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateRect(XmlDocument circDoc, double x1, double y1, double width, double height,
			double thickness, Style style, Color color, Color fillColor)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement rectNode = circDoc.CreateElement(ElementName.rect);
				rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.x1, x1));
				rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.y1, y1));
				rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.width, width));
				rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.height, height));
				if (thickness != 0.0)
					rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.penWidth, thickness));
				if (style != Style.Solid)
					rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.style, style));
				if (color != Color.Black)
					rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.color, color));
				// An omitted fill means black, so a black fill can never be written explicitly.
				// This is unlike the circle and polyline, which always write every attribute.
				if (fillColor != Color.Black)
					rectNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.fillColor, fillColor));

				return rectNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateRect: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds an empty rect element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node or symbol layer node).</param>
		/// <param name="x1">x-1 coordinate of the rectangle.</param>
		/// <param name="y1">y-1 coordinate of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="thickness">The thickness of the border line.</param>
		/// <param name="style">the style of the border line (Style).</param>
		/// <param name="color">The color of the border line.</param>
		/// <param name="fillColor">The color of the fill color.</param>
		/// <param name="rectNode">The new rect XmlElement (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddRect(XmlElement parentNode, double x1, double y1, double width, double height,
			double thickness, Style style, Color color, Color fillColor,
			out XmlElement rectNode)
		{
			rectNode = null;
			if (parentNode == null)
				return false;

			rectNode = CreateRect(parentNode.OwnerDocument, x1, y1, width, height, thickness, style, color, fillColor);

			try
			{
				parentNode.AppendChild(rectNode);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddRect: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty circle element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="cx">x-coordinate of the circle center.</param>
		/// <param name="cy">y-coordinate of the circle center.</param>
		/// <param name="r">The diameter of the circle.</param>
		/// <param name="thickness">the line thickness.</param>
		/// <param name="style">the line style (Style)</param>
		/// <param name="color">the line color</param>
		/// <param name="fillColor">the fill color.</param>
		/// <returns>The XmlElement object of the new circle object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateCircle(XmlDocument circDoc, double cx, double cy, double r,
			double thickness, Style style, Color color, Color fillColor)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circleNode = circDoc.CreateElement(ElementName.circle);
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.cx, cx));
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.cy, cy));
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.r, r));
				// Unlike line and rect, every style attribute is written even when it is the
				// default.
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.penWidth, thickness));
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.style, style));
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.color, color));
				circleNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.fillColor, fillColor));

				return circleNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateCircle: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty polyline element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="points">The points of the polyline.</param>
		/// <param name="thickness">the thickness of the line.</param>
		/// <param name="style">the style of the line (Style).</param>
		/// <param name="color">the color of the line.</param>
		/// <param name="fillColor">the fill color.</param>
		/// <returns>The new polyline XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreatePolyline(XmlDocument circDoc, string points, double thickness, Style style, Color color, Color fillColor)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement polylineNode = circDoc.CreateElement(ElementName.polyline);
				polylineNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.points, points));
				polylineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.penWidth, thickness));
				polylineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.style, style));
				polylineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.color, color));
				polylineNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.fillColor, fillColor));

				return polylineNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreatePolyline: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates a text element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="content">The text of the node.</param>
		/// <param name="x1">X-coordinate of the reference point of the text (1/3 of the height, bottom left corner).</param>
		/// <param name="y1">Y-coordinate of the reference point of the text (1/3 of the height, bottom left corner).</param>
		/// <param name="font">The font family name</param>
		/// <param name="height">The font height.</param>
		/// <param name="halign">The horizontal alignement to the reference point (FTCircFileXMLHelper.HAlign).</param>
		/// <param name="valign">The vertical alignement aroung the reference point (FTCircFileXMLHelper.VAlign).</param>
		/// <param name="style">The font style (e.g. bold)</param>
		/// <param name="color">The text color.</param>
		/// <returns>The new text XmlElement object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateText(XmlDocument circDoc, string content, double x1, double y1, string font,
			double height, string halign, string valign, string style, Color color)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement textNode = circDoc.CreateElement(ElementName.text);
				textNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.x1, x1));
				textNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.y1, y1));
				textNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.font, font));
				textNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.height, height));
				textNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.halign, halign));
				textNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.valign, valign));
				// An empty style is skipped. A null style is not equal to string.Empty and so gets
				// passed on to the attribute.
				if (style != string.Empty)
					textNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.style, style));
				if (color != Color.Black)
					textNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.color, color));

				// The content goes in as a text node, so XML escaping of characters like < and &
				// is done by XmlDocument on save.
				XmlText textElement = circDoc.CreateTextNode(content);
				textNode.AppendChild(textElement);

				return textNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateText: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Adds a text element.
		/// </summary>
		/// <param name="parentNode">The parent node (symbol node, symbol layer node).</param>
		/// <param name="content">The text of the node.</param>
		/// <param name="x1">X-coordinate of the reference point of the text (1/3 of the height, bottom left corner).</param>
		/// <param name="y1">Y-coordinate of the reference point of the text (1/3 of the height, bottom left corner).</param>
		/// <param name="font">The font family name</param>
		/// <param name="height">The font height.</param>
		/// <param name="halign">The horizontal alignement to the reference point (FTCircFileXMLHelper.HAlign).</param>
		/// <param name="valign">The vertical alignement aroung the reference point (FTCircFileXMLHelper.VAlign).</param>
		/// <param name="style">The font style (e.g. bold)</param>
		/// <param name="color">The text color.</param>
		/// <param name="textNode">The new text XmlElement (Out).</param>
		/// <returns>True if ok.</returns>
		//----------------------------------------------------------------
		public static bool AddText(XmlElement parentNode, string content, double x1, double y1,
			string font, double height, string halign, string valign,
			string style, Color color, out XmlElement textNode)
		{
			textNode = null;
			if (parentNode == null)
				return false;

			textNode = CreateText(parentNode.OwnerDocument, content, x1, y1, font, height, halign, valign, style, color);

			try
			{
				parentNode.AppendChild(textNode);
			}
			catch (Exception exc)
			{
				// The trace text names AddRect although this is AddText.
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.AddRect: " + exc.Message);
				return false;
			}

			return true;
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty component element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">top-left x-coordinate of the component.</param>
		/// <param name="y1">top-left y-coordinate of the component.</param>
		/// <param name="width">width of the component.</param>
		/// <param name="height">height of the component.</param>
		/// <param name="symbolIdent">the symbol ident that refers to the symbol in section-definition.</param>
		/// <param name="rotation">The rotation angle.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new component.</param>
		/// <returns>The XmlElement object of the new component object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateComponent(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symbolIdent, double rotation, string layer, out string ident)
		{
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				// Calls CreateCircuitObjectsElement, which takes its own ident, so each call
				// advances the element counter twice. For example, with the counter at 4, line
				// 1071 yields O00005 and this call overwrites it with O00006, which is the ident
				// written into the element.
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.component,
					x1, y1, width, height, symbolIdent, rotation, layer, out ident);
				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateComponent: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty func-diag element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">top-left x-coordinate of the component.</param>
		/// <param name="y1">top-left y-coordinate of the component.</param>
		/// <param name="width">width of the component.</param>
		/// <param name="height">height of the component.</param>
		/// <param name="symbolIdent">the symbol ident that refers to the symbol in section-definition.</param>
		/// <param name="rotation">The rotation angle.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new func-diag.</param>
		/// <returns>The XmlElement object of the new component object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateFuncDiag(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symbolIdent, double rotation, string layer, out string ident)
		{
			// Same double draw as in CreateComponent. This first ident is overwritten by the one
			// that CreateCircuitObjectsElement writes into the element.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.funcDiag,
					x1, y1, width, height, symbolIdent, rotation, layer, out ident);
				// Function diagrams are always placed in the background layer order.
				circuitObjectsElement.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, "z-location", "background"));

				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateFuncDiagram: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create the diagram-data element (XML-coded cdata).
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="diagramData">The coded datastring.</param>
		/// <returns>The new diagram-data XmlElement.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateDiagramDataElement(XmlDocument circDoc, string diagramData)
		{
			if (circDoc == null)
				return null;

			try
			{
				XmlElement diagramDataElement = circDoc.CreateElement(ElementName.diagramData);
				// A CDATA section is kept unescaped. If the data contains "]]>", XmlDocument
				// cannot write it as it stands.
				XmlCDataSection cDataSection = circDoc.CreateCDataSection(diagramData);
				diagramDataElement.AppendChild(cDataSection);

				return diagramDataElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateDiagramDataElement: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates an empty macro element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">top-left x-coordinate of the macro.</param>
		/// <param name="y1">top-left y-coordinate of the macro.</param>
		/// <param name="width">width of the macro.</param>
		/// <param name="height">height of the macro.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new macro.</param>
		/// <returns>The XmlElement object of the new macro object.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateMacro(XmlDocument circDoc, double x1, double y1, double width, double height,
			string layer, out string ident)
		{
			// Same double draw as in CreateComponent. The ident returned to the caller is the one
			// set by CreateCircuitObjectsElement.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				// Macros carry no symbol reference and no rotation, so neither attribute is
				// written.
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.macro,
					x1, y1, width, height, null, 0.0, layer, out ident);
				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateMacro: " + exc.Message);
				return null;
			}
		}

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Sets the reference point of the symbol.
		/// </summary>
		/// <param name="symbolLayerNode">The section-defintion/symbol/symbol layer node.</param>
		/// <param name="xRef">X-coordinate of the reference point.</param>
		/// <param name="yRef">Y-coordinate of the reference point.</param>
		/// <returns>True if ok.</returns>
		//------------------------------------------------------------------------------------
		public static bool SetReferencePoint(XmlElement symbolLayerNode, double xRef, double yRef)
		{
			if (symbolLayerNode == null)
				return false;

			try
			{
				// A failure is only traced, and the method still returns true.
				symbolLayerNode.SetAttribute(ElementName.refX, xRef);
				symbolLayerNode.SetAttribute(ElementName.refY, yRef);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.SetReferencePoint: " + exc.Message);
			}

			return true;

		}

		//------------------------------------------------------------------------
		/// <summary>
		/// Sets the visible attribute.
		/// </summary>
		/// <param name="node">The node to change.</param>
		/// <param name="val">True or false.</param>
		/// <returns>True if ok.</returns>
		//------------------------------------------------------------------------
		public static bool SetVisible(XmlElement node, bool val)
		{
			if (node == null)
				return false;

			// The return value comes from the SetAttribute extension.
			return node.SetAttribute(ElementName.visible, val);
		}

		//------------------------------------------------------------------------
		/// <summary>
		/// Sets the plain attribute of a symbol layer.
		/// </summary>
		/// <param name="symbolLayerNode">The symbol layer node to change.</param>
		/// <param name="val">True or false.</param>
		/// <returns>True if ok.</returns>
		//------------------------------------------------------------------------
		public static bool SetIsPlainLayer(XmlElement symbolLayerNode, bool val)
		{
			if (symbolLayerNode == null)
				return false;

			return symbolLayerNode.SetAttribute(ElementName.plain, val);
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple textbox element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">x-coordinate of the top left corner.</param>
		/// <param name="y1">y-coordinate of the top left corner.</param>
		/// <param name="width">the width of the box.</param>
		/// <param name="height">the height of the box.</param>
		/// <param name="symbolIdent">reference to a symbol ident.</param>
		/// <param name="rotation">rotation of the box.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new textbox.</param>
		/// <returns>The circ-file textbox element.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateTextBox(XmlDocument circDoc, double x1, double y1, double width, double height,
			string symbolIdent, double rotation, string layer, out string ident)
		{
			// Same double draw as in CreateComponent. The ident set by CreateCircuitObjectsElement
			// replaces this one.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.textBox,
					x1, y1, width, height, symbolIdent, rotation, layer, out ident);
				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateTextBox: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple textbox element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">x-coordinate of the top left corner.</param>
		/// <param name="y1">y-coordinate of the top left corner.</param>
		/// <param name="width">the width of the box.</param>
		/// <param name="height">the height of the box.</param>
		/// <param name="autoSize">set if the box automatically should adjust the width/height to the text.</param>
		/// <param name="symbolIdent">reference to a symbol ident.</param>
		/// <param name="rotation">rotation of the box.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new textbox.</param>
		/// <returns>The circ-file textbox element.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateTextBox(XmlDocument circDoc, double x1, double y1, double width, double height,
			bool autoSize, string symbolIdent, double rotation, string layer, out string ident)
		{
			// Same double draw as in CreateComponent. The ident set by CreateCircuitObjectsElement
			// replaces this one.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.textBox,
					x1, y1, width, height, symbolIdent, rotation, layer, out ident);
				circuitObjectsElement.SetAttributeNode(circDoc.CreateAttribute("auto-size", autoSize));
				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateTextBox: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple textbox element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="x1">x-coordinate of the top left corner.</param>
		/// <param name="y1">y-coordinate of the top left corner.</param>
		/// <param name="width">the width of the box.</param>
		/// <param name="height">the height of the box.</param>
		/// <param name="autoSize">set if the box automatically should adjust the width/height to the text.</param>
		/// <param name="background">If true the text box will be drawn in background.</param>
		/// <param name="symbolIdent">reference to a symbol ident.</param>
		/// <param name="rotation">rotation of the box.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new textbox.</param>
		/// <returns>The circ-file textbox element.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateTextBox(XmlDocument circDoc, double x1, double y1, double width, double height,
			bool autoSize, bool background, string symbolIdent, double rotation, string layer, out string ident)
		{
			// Same double draw as in CreateComponent. The ident set by CreateCircuitObjectsElement
			// replaces this one.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement circuitObjectsElement = CreateCircuitObjectsElement(circDoc, ElementName.textBox,
					x1, y1, width, height, symbolIdent, rotation, layer, out ident);
				circuitObjectsElement.SetAttributeNode(circDoc.CreateAttribute("auto-size", autoSize));
				// Unlike the overloads above, this one always writes z-location, using foreground
				// when background is false.
				circuitObjectsElement.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, "z-location", background ? "background" : "foreground"));
				return circuitObjectsElement;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateTextbox: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple circuit objects element.
		/// </summary>
		/// <param name="circDoc">The circ-file document.</param>
		/// <param name="element">The element name.</param>
		/// <param name="x1">x-coordinate of the top left corner.</param>
		/// <param name="y1">y-coordinate of the top left corner.</param>
		/// <param name="width">the width of the circuit object.</param>
		/// <param name="height">the height of the circuit object.</param>
		/// <param name="symbolIdent">reference to a symbol ident.</param>
		/// <param name="rotation">rotation of the circuit object.</param>
		/// <param name="layer">The layer ident.</param>
		/// <param name="ident">The ident of the new circuit object.</param>
		/// <returns>The circ-file circuit objects element.</returns>
		//----------------------------------------------------------------
		public static XmlElement CreateCircuitObjectsElement(XmlDocument circDoc, string element,
			double x1, double y1, double width, double height, string symbolIdent, double rotation, string layer, out string ident)
		{
			// The ident is taken before the null check, so the shared element counter moves even
			// when no element is built. The format pads to five digits, so the 7th object gets
			// O00007, and values above 99999 simply grow longer.
			ident = GetElementId();
			if (circDoc == null)
				return null;

			try
			{
				XmlElement stickerNode = circDoc.CreateElement(element);
				stickerNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.ident, ident));
				stickerNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.x1, x1));
				stickerNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.y1, y1));
				stickerNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.width, width));
				stickerNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.height, height));
				// A zero rotation is omitted and is read as no rotation.
				if (rotation != 0.0)
					stickerNode.SetAttributeNode(circDoc.CreateAttribute(ElementName.rotation, rotation));
				if (!string.IsNullOrEmpty(symbolIdent))
					stickerNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.symbolRef, symbolIdent));
				// A null or empty layer falls back to layer ident "1".
				if (string.IsNullOrEmpty(layer))
					stickerNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.layerRef, "1"));          // set to first default layer
				else
					stickerNode.SetAttributeNode(FTXmlExtensions.CreateAttribute(circDoc, ElementName.layerRef, layer));

				return stickerNode;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Exception in FTCircFileXMLHelper.CreateCircuitObjectsElement: " + exc.Message);
				return null;
			}
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Creates a simple symbol ident
		/// </summary>
		//----------------------------------------------------------------
		private static string GetSymbolId()
		{
			// Gives sym1, sym2, and so on, with no padding. For example, the third symbol gets
			// sym3.
			symbolId++;
			return "sym" + symbolId.ToString();
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple object ident.
		/// </summary>
		//----------------------------------------------------------------
		private static string GetElementId()
		{
			elementId++;
			return "O" + elementId.ToString("00000");
		}

		//----------------------------------------------------------------
		/// <summary>
		/// Create a simple connector ident.
		/// </summary>
		//----------------------------------------------------------------
		private static string GetConnectorId()
		{
			// Connector idents are bare numbers such as 1, 2, 3. They come from their own counter,
			// separate from symbols and objects.
			connectorId++;
			return connectorId.ToString();

		}
	}
}
