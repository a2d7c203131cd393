/*
 * Holds a drawing frame: sheet size, outer and inner margins, borders, row and column page
 * divisions, display flags, a title block and user attributes. It converts that state to and from
 * an XML document whose root carries a fixed creator name. Load reads the drawing-frame-data
 * section into the existing sub-objects, then reads user-data attributes from the properties
 * section. CreateCircFile writes both sections back and then generates symbol-graphics and
 * circuit-objects content for the borders, page division, marks and title block. All geometry is
 * derived from the sheet size and the two margin levels, and division tab stops must be refreshed
 * before page division graphics are built. Nearly every method catches its own exceptions and
 * reports failure as false, an empty string, an empty array or a partly built element.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using ValdeVan.Common.Extensions;

using System.Globalization;
using System.Drawing;
using System;
using System.IO;
using ValdeVan.EvviVan.Table.Base;
using System.IO.Compression;

using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    /// <summary>
    /// Only the five display flags raise change notifications, through the base class's SetField
    /// with their property names. The other properties are plain auto-properties and notify nothing
    /// when changed.
    /// </summary>
    public class FTDrawingFrame : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Element, attribute and section-type names shared by the reading XPath queries and the
        /// writing code. Changing one value changes the file format on both sides at once, and
        /// files written with the old name stop matching.
        /// </summary>
        private class XMLString
        {
            /// <summary>
            /// IsValidDrawingFrame also builds its root path from the literal text "evvivan2", so a
            /// change here must be mirrored there.
            /// </summary>
            public const string evvivan = "evvivan2";
            public const string creator = "creator";
            public const string version = "version";
            /// <summary>
            /// CreateCircFileRoot writes this value, and IsValidDrawingFrame requires it as the
            /// exact creator attribute. Files carrying any other creator text fail validation.
            /// </summary>
            public const string constCreatorName = "EvviVan Drawing Frame Editor";
            public const string versionNumber = "2.0";
            public const string fileID = "file-id";

            public const string section = "section";
            public const string type = "type";
            public const string constDrawFrameDataSectionType = "drawing-frame-data";
            /// <summary>
            /// Read by LoadAttributes for user attributes and rewritten by Rename. It is produced
            /// by CreatePropertiesSection as a summary of the frame.
            /// </summary>
            public const string propertiesSectionType = "properties";
            public const string symbolGraphicsSectionType = "symbol-graphics";
            public const string objectsSectionType = "circuit-objects";

            /// <summary>
            /// Used twice: as a child of drawing-frame-data holding rows and columns, and as a
            /// computed element inside the properties section holding tab stops and labels.
            /// </summary>
            public const string constPageDivision = "page-division";
            public const string constPageDivisionRows = "rows";
            public const string constPageDivisionColumns = "columns";
            public const string constPageBorderOuter = "outer-border";
            public const string constPageBorderInner = "inner-border";
            public const string constPageMarginOuter = "outer-margin";
            public const string constPageMarginInner = "inner-margin";
            public const string symbol = "symbol";
            public const string ident = "ident";
            public const string width = "width";
            public const string height = "height";
            public const string constSymbolLayer = "symbol-layer";
            public const string line = "line";
            public const string x1 = "x1";
            public const string y1 = "y1";
            public const string x2 = "x2";
            public const string y2 = "y2";
            public const string penWidth = "pen-width";
            public const string style = "style";
            public const string color = "color";
            public const string component = "component";
            public const string symRef = "symbol-ref";
            public const string layerRef = "layer-ref";
            public const string rotation = "rotation";
            public const string text = "text";
            public const string font = "font";
            public const string valign = "valign";
            public const string halign = "halign";
            public const string textBox = "text-box";
            public const string rect = "rect";
            public const string name = "name";
            public const string userData = "user-data";
            public const string attribute = "attribute";
            public const string constTitleBlock = "title-block";
            public const string constBinaryData = "binary-data";

            /// <summary>
            /// Child element of drawing-frame-data holding the four show flags as attributes.
            /// SaveOptions writes it, and LoadOptions reads it.
            /// </summary>
            public const string constOptionSection = "options";
            public const string constShowPageDivision = "show-page-division";
            public const string constShowCenteringMarks = "show-centering-marks";
            public const string constShowEdgeMarks = "show-edge-marks";
            public const string constShowFoldingMarks = "show-folding-marks";

            public const string constPageDivisionRowTabStops = "row-tab-stops";
            public const string constPageDivisionColTabStops = "col-tab-stops";
            public const string margins = "margins";
            public const string constPageDivisionRowsDescription = "row-descriptions";
            public const string constPageDivisionColsDescription = "col-descriptions";
            /// <summary>
            /// Written only when the flag is true, both in drawing-frame-data and in the properties
            /// page division. Readers treat its absence as false.
            /// </summary>
            public const string constSkipIOinPageDivision = "skip-i-o";

            /// <summary>
            /// These names build the dki-data element that AppendPageDivisionAsOneComponent
            /// attaches to the page division component.
            /// </summary>
            public const string dkiData = "dki-data";
            public const string Designation = "designation";
            public const string Value = "value";
            public const string Description = "description";
        }

        public string Name { get; set; }
        /// <summary>
        /// The constructor creates these sub-objects. Load and Clear modify them in place rather
        /// than assigning new instances, so references held elsewhere see loaded values.
        /// </summary>
        public FTDrawingSize DrawingSize { get; set; }
        public FTBasicLength BasicLength { get; set; }
        public FTPageDivision RowDivision { get; set; }
        public FTPageDivision ColumnDivision { get; set; }
        public FTBorder OuterBorder { get; set; }
        public FTBorder InnerBorder { get; set; }
        public FTMargin OuterMargin { get; set; }
        public FTMargin InnerMargin { get; set; }
        public FTTitleBlock TitleBlock { get; set; }

        /// <summary>
        /// Every flag starts false here, but Clear, which the constructor calls, switches
        /// ShowPageDivision on.
        /// </summary>
        private bool _showPageDivision = false;
        public bool ShowPageDivision
        {
            get { return _showPageDivision; }
            set { SetField(ref _showPageDivision, value, "ShowPageDivision"); }
        }

        private bool _showCenteringMarks = false;
        public bool ShowCenteringMarks
        {
            get { return _showCenteringMarks; }
            set { SetField(ref _showCenteringMarks, value, "ShowCenteringMarks"); }
        }

        private bool _showEdgeMarks = false;
        public bool ShowEdgeMarks
        {
            get { return _showEdgeMarks; }
            set { SetField(ref _showEdgeMarks, value, "ShowEdgeMarks"); }
        }

        private bool _showFoldingMarks = false;
        public bool ShowFoldingMarks
        {
            get { return _showFoldingMarks; }
            set { SetField(ref _showFoldingMarks, value, "ShowFoldingMarks"); }
        }

        private bool _skipIOinPageDivision = false;
        public bool SkipIOinPageDivision
        {
            get { return _skipIOinPageDivision; }
            set { SetField(ref _skipIOinPageDivision, value, "SkipIOinPageDivision"); }
        }

        /// <summary>
        /// LoadAttributes clears and refills this same collection instead of replacing it. The
        /// reference Clear hands to TitleBlock.Table therefore stays valid across loads.
        /// </summary>
        public DrawingFrameAttributeCollection Attributes { get; set; }

        /// <summary>
        /// Width and Height are swapped when the drawing is landscape. For example, Width 210 and
        /// Height 297 with IsLandscape give SheetWidth 297.
        /// </summary>
        public double SheetWidth
        {
            get
            {
                if (DrawingSize.IsLandscape) return DrawingSize.Height;
                else return DrawingSize.Width;
            }
        }

        /// <summary>
        /// This is the counterpart of SheetWidth: with Width 210, Height 297 and landscape set, it
        /// returns 210.
        /// </summary>
        public double SheetHeight
        {
            get
            {
                if (DrawingSize.IsLandscape) return DrawingSize.Width;
                else return DrawingSize.Height;
            }
        }

        /// <summary>
        /// The sheet width in mils (1/1000 inch).
        /// </summary>
        public double DrawingWidthMils
        {
            // The width is converted from DrawingSize.Unit to inches and multiplied by 1000. For
            // example, 254 mm becomes 10 in, which gives 10000.
            get { return FTConvert.Value2Value(SheetWidth, DrawingSize.Unit, FTUnitLength.Unit_in) * 1000.0; }
        }

        /// <summary>
        /// The sheet height in mils (1/1000 inch).
        /// </summary>
        public double DrawingHeightMils
        {
            get { return FTConvert.Value2Value(SheetHeight, DrawingSize.Unit, FTUnitLength.Unit_in) * 1000.0; }
        }

        /// <summary>
        /// Length in frame coordinates of each centering mark, and half the side of each edge mark
        /// symbol (2 × 20 = 40). The value is not converted by margin units.
        /// </summary>
        private int _pageDivConnectorWidth = 20;
        private int _pageDivConnectorHeight = 20;

        /// <summary>
        /// Outer border corners are the sheet inset by OuterMargin. Margin values are combined
        /// directly with sheet dimensions, and no unit conversion is applied here.
        /// </summary>
        private GalriVia.PointD OuterBorderTopLeft
        {
            get { return new GalriVia.PointD(this.OuterMargin.Left, this.OuterMargin.Top); }
        }

        private GalriVia.PointD OuterBorderBottomRight
        {
            // Example: a 297 by 210 sheet with right and bottom outer margins of 5 gives (292,
            // 205).
            get { return new PointD(this.SheetWidth - this.OuterMargin.Right, this.SheetHeight - this.OuterMargin.Bottom); }
        }

        private GalriVia.PointD InnerBorderTopLeft
        {
            // The inner border is the outer border inset by InnerMargin. Outer Left 15 and Top 5
            // with inner Left 5 and Top 5 give (20, 10).
            get { return this.OuterBorderTopLeft + new GalriVia.PointD(this.InnerMargin.Left, this.InnerMargin.Top); }
        }

        private GalriVia.PointD InnerBorderBottomRight
        {
            // Example: outer corner (292, 205) minus inner Right 5 and Bottom 5 gives (287, 200).
            get { return this.OuterBorderBottomRight - new PointD(this.InnerMargin.Right, this.InnerMargin.Bottom); }
        }

        /// <summary>
        /// A 1×1 bitmap shared by every instance as the drawing surface for MeasureString.
        /// MeasureString creates a new Graphics from it on each call, and the bitmap itself is
        /// never disposed.
        /// </summary>
        private static Bitmap _bmp = new Bitmap(1, 1);

        /// <summary>
        /// Sub-objects must exist before Clear runs, because Clear calls into each of them. An
        /// exception anywhere is swallowed, which can leave some properties null.
        /// </summary>
        public FTDrawingFrame()
        {
            try
            {
                this.DrawingSize = new FTDrawingSize();
                this.BasicLength = new FTBasicLength();
                this.RowDivision = new FTPageDivision();
                this.ColumnDivision = new FTPageDivision();
                this.OuterBorder = new FTBorder();
                this.InnerBorder = new FTBorder();
                this.OuterMargin = new FTMargin();
                this.InnerMargin = new FTMargin();
                this.TitleBlock = new FTTitleBlock();

                this.Attributes = new DrawingFrameAttributeCollection();

                this.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets every part to its defaults in place. This is used by the constructor and can be
        /// called again to discard loaded content.
        /// </summary>
        public void Clear()
        {
            try
            {
                this.DrawingSize.Clear();
                this.BasicLength.Clear();

                // Rows and columns get fixed default settings. The row labels start at "A" and the
                // column labels at "1", and both use Arial.
                RowDivision.SetData(50, FTUnitLength.Unit_mm, 6, PageDivisionData.DividerCountMode._ea7_, "A", false, null, "Arial", "66%");
                ColumnDivision.SetData(50, FTUnitLength.Unit_mm, 8, PageDivisionData.DividerCountMode.Number, "1", false, null, "Arial", "66%");

                this.OuterBorder.Clear();
                this.InnerBorder.Clear();
                // Default margins are given in millimetres, the same unit as the page division
                // defaults.
                this.OuterMargin.Set(15, 5, 5, 5, FTUnitLength.Unit_mm);
                this.InnerMargin.Set(5, 5, 5, 5, FTUnitLength.Unit_mm);

                this.TitleBlock.Clear();

                // Page division is the only display flag on by default, which matches the fallback
                // LoadOptions applies when the options element is missing.
                this.ShowPageDivision = true;
                this.ShowCenteringMarks = false;
                this.ShowEdgeMarks = false;
                this.SkipIOinPageDivision = false;
                this.ShowFoldingMarks = false;
                this.Attributes.Clear();
                // Hands the title block table the frame's own attribute collection, so the table
                // works with the same attribute objects. Nothing is linked when Table is null.
                if (this.TitleBlock.Table != null) this.TitleBlock.Table.DrawingFrameAttributes = this.Attributes;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false for a null or empty path, a missing file, or any read error, because the
        /// exception is swallowed.
        /// </summary>
        public static bool IsValidDrawingFrame(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName)) return false;
                if (!System.IO.File.Exists(fileName)) return false;

                using (FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return IsValidDrawingFrame(fStream);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The check rests on two conditions: the root element with the exact creator name, and a
        /// drawing-frame-data section. Parse errors and a null stream both give false.
        /// </summary>
        public static bool IsValidDrawingFrame(System.IO.Stream stream)
        {
            try
            {
                if (stream == null) return false;

                System.Xml.XmlDocument doc = new XmlDocument();

                bool isGzipped;

                // The Load extension from the common library parses the content and reports
                // through the out value whether it was gzip-compressed. This check does not use
                // that flag.
                if (!doc.Load(stream, out isGzipped)) return false;

                // is really EvviVan ?
                var versionRootPath = "evvivan2" +
                                      "[" +
                                      "@" + XMLString.creator + "=" + "'" + XMLString.constCreatorName + "'" +
                                      "]";
                // The root must be evvivan2 with this exact creator, and a drawing-frame-data
                // section must exist somewhere below it.
                var versionRoot = doc.SelectSingleNode(versionRootPath);
                if (versionRoot != null)
                {
                    // if here, looks like we've got the right file type 
                    XmlNode drawingFrameDataNode = doc.SelectSingleNode("//" + XMLString.section +
                                                                        "[" +
                                                                        "@" + XMLString.type + "=" + "'" + XMLString.constDrawFrameDataSectionType + "'" +
                                                                        "]");
                    if (drawingFrameDataNode != null) return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Writes a copy to newFileName with the name attribute of both sections replaced by
        /// newDescription, keeping the source's gzip setting. The old file is not touched here. The
        /// result is false when validation, parsing or saving fails.
        /// </summary>
        public static bool Rename(string oldFileName, string newFileName, string newDescription)
        {
            try
            {
                if (string.IsNullOrEmpty(oldFileName)) return false;
                if (!System.IO.File.Exists(oldFileName)) return false;

                XmlDocument doc;
                bool isGZipped;

                using (FileStream fStream = new FileStream(oldFileName, FileMode.Open, FileAccess.Read))
                {
                    // The same file stream is used for the validity check and for the second parse
                    // just below.
                    if (!IsValidDrawingFrame(fStream)) return false;
                    doc = new XmlDocument();
                    if (!doc.Load(fStream, out isGZipped)) return false;
                }

                XmlNode drawingFrameDataNode = doc.SelectSingleNode("//" + XMLString.section +
                                                                    "[" +
                                                                    "@" + XMLString.type + "=" + "'" + XMLString.constDrawFrameDataSectionType + "'" +
                                                                    "]");
                if (drawingFrameDataNode != null)
                {
                    // update name
                    drawingFrameDataNode.Attributes.RemoveNamedItem("name");
                    // A null or empty description removes the name attribute without adding a new
                    // one.
                    if (!string.IsNullOrEmpty(newDescription)) drawingFrameDataNode.Attributes.Append(FTXMLHelper.CreateAttribute(doc, "name", newDescription));
                }

                XmlNode propertiesNode = doc.SelectSingleNode("//" + XMLString.section +
                                                              "[" +
                                                              "@" + XMLString.type + "=" + "'" + XMLString.propertiesSectionType + "'" +
                                                              "]");
                if (propertiesNode != null)
                {
                    // update name
                    propertiesNode.Attributes.RemoveNamedItem("name");
                    if (!string.IsNullOrEmpty(newDescription)) propertiesNode.Attributes.Append(FTXMLHelper.CreateAttribute(doc, "name", newDescription));
                }

                // The copy is saved with the same compression the source was read with, as
                // detected by the Load extension.
                if (!SaveXmlDocument(doc, newFileName, isGZipped)) return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Parses inputXml, loads it into this instance (replacing current state), and returns a
        /// new document containing only the page division symbol and component. Any failure returns
        /// "". When ShowPageDivision is off after loading, the result holds only the empty
        /// sections.
        /// </summary>
        public string RenderPageDivision(string inputXml)
        {
            try
            {
                XmlDocument circFile = new XmlDocument();
                circFile.LoadXml(inputXml);

                // This Load overwrites this frame's fields. A failed load can leave the frame
                // partly updated, because sub-loads stop at the first failure.
                if (this.Load(circFile))
                {
                    XmlDocument doc = new XmlDocument();

                    XmlElement root = CreateCircFileRoot(doc);
                    XmlElement symbolGraphicsSection = FTCircFileXMLHelper.CreateSymbolGraphicsSection(doc);
                    root.AppendChild(symbolGraphicsSection);

                    XmlElement circuitObjectsSection = FTCircFileXMLHelper.CreateCircuitObjectsSection(doc);
                    root.AppendChild(circuitObjectsSection);

                    // This method reads the TabStops of both divisions as they stand after Load,
                    // without refreshing them first.
                    AppendPageDivisionAsOneComponent(doc, symbolGraphicsSection, circuitObjectsSection);

                    return doc.OuterXml;
                }
            }
            catch (Exception)
            {
            }
            // An empty string signals failure, whether the XML was malformed or the document had
            // no usable drawing-frame-data section.
            return "";
        }

        /// <summary>
        /// A null or empty name returns false. Missing files or read errors raise inside the try
        /// and also give false.
        /// </summary>
        public bool Load(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName)) return false;

                using (FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return Load(fStream);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Handles plain and gzip-compressed content alike through the Load extension, then
        /// delegates to the XmlDocument overload.
        /// </summary>
        public bool Load(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                bool isZipped;
                if (!doc.Load(stream, out isZipped)) return false;

                return Load(doc);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Sub-loads run in a fixed order and stop at the first failure, so a false result can
        /// leave earlier parts already replaced. When no drawing-frame-data section exists, nothing
        /// is changed and false is returned.
        /// </summary>
        public bool Load(XmlDocument circDoc)
        {
            try
            {
                if (circDoc == null) return false;

                XmlNode drawingFrameDataNode = circDoc.SelectSingleNode("//" + XMLString.section +
                                                                    "[" +
                                                                    "@" + XMLString.type + "=" + "'" + XMLString.constDrawFrameDataSectionType + "'" +
                                                                    "]");

                if (drawingFrameDataNode != null)
                {
                    // The name comes from the section's name attribute, not from the properties
                    // section that Rename also updates.
                    this.Name = FTXMLHelper.GetAttribute(drawingFrameDataNode, XMLString.name);

                    // Each sub-object reads its own child elements from the section node, and a
                    // false from any of them aborts the whole load.
                    if (!this.DrawingSize.Load(drawingFrameDataNode)) return false;
                    if (!this.BasicLength.Load(drawingFrameDataNode)) return false;
                    if (!LoadOptions(drawingFrameDataNode)) return false;
                    if (!LoadPageDivision(drawingFrameDataNode)) return false;
                    if (!this.OuterBorder.Load(drawingFrameDataNode, XMLString.constPageBorderOuter)) return false;
                    if (!this.InnerBorder.Load(drawingFrameDataNode, XMLString.constPageBorderInner)) return false;
                    if (!this.OuterMargin.Load(drawingFrameDataNode, XMLString.constPageMarginOuter)) return false;
                    if (!this.InnerMargin.Load(drawingFrameDataNode, XMLString.constPageMarginInner)) return false;
                    if (!this.TitleBlock.Load(drawingFrameDataNode)) return false;

                    // Attributes are read from the properties section of the whole document, not
                    // from drawing-frame-data.
                    if (!LoadAttributes(circDoc)) return false;

                    return true;
                }

            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Always writes the non-preview form, so no invisible sheet rectangle is included and the
        /// title block is appended with preview false. Setting asZipped produces gzip output, which
        /// Load can read back.
        /// </summary>
        public bool Save(string fileName, bool asZipped=false)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName)) return false;

                // CreateCircFile swallows its own errors and may return a partly filled document,
                // which is still saved.
                XmlDocument doc = this.CreateCircFile(false);
                return SaveXmlDocument(doc, fileName, asZipped);

            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// A null document returns false without touching the file. Otherwise the file is created
        /// or truncated first, so an error while saving can leave it empty or incomplete.
        /// </summary>
        private static bool SaveXmlDocument(XmlDocument xmlDocument, string fileName, bool asZipped)
        {
            try
            {
                if (xmlDocument != null)
                {
                    // FileMode.Create overwrites any existing file of that name.
                    using (FileStream fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        if (asZipped)
                        {
                            // The GZipStream is disposed before the file stream, which flushes the
                            // compressed data into the file before it closes.
                            using (GZipStream gzipStream = new GZipStream(fStream, CompressionMode.Compress))
                            {
                                xmlDocument.Save(gzipStream);
                            }
                        }
                        else
                        {
                            xmlDocument.Save(fStream);
                        }
                    }

                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Builds the complete file in memory: root, data sections, then generated graphics. A
        /// preview adds a whole-sheet rectangle and passes the flag on to the title block. An
        /// exception stops building, and the document built so far is returned.
        /// </summary>
        public XmlDocument CreateCircFile(bool previewCircFile)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // constant drawing frame file attributes
                XmlElement root = CreateCircFileRoot(doc);

                // update tabstops
                UpdateRowDivisionTabStops();
                // Both refreshes must come before AppendPageDivisionAsOneComponent below, which
                // reads TabStops without refreshing them.
                UpdateColumnDivisionTabStops();

                XmlElement drawingFrameDataSection = CreateDrawingFrameData(doc);
                root.AppendChild(drawingFrameDataSection);
                // The properties section comes second and holds the derived summary: tab stop
                // expressions, labels and user data.
                XmlElement propertiesSection = CreatePropertiesSection(doc);
                root.AppendChild(propertiesSection);

                // move binary-data from drawing-frame-data to root
                MoveBinaryDataSectionFromDrawingFrameDataToRoot(doc, root);

                // The symbol-graphics and circuit-objects sections start empty, and each Append
                // call below adds symbols to the first and placed components to the second.
                XmlElement symbolGraphicsSection = FTCircFileXMLHelper.CreateSymbolGraphicsSection(doc);
                root.AppendChild(symbolGraphicsSection);

                XmlElement circuitObjectsSection = FTCircFileXMLHelper.CreateCircuitObjectsSection(doc);
                root.AppendChild(circuitObjectsSection);

                // Output order follows these calls. AppendBorderlines and the mark methods tag
                // circuitObjectsSection.LastChild right after appending, which relies on each
                // helper adding its component as the last child.
                AppendBorderlines(doc, symbolGraphicsSection, circuitObjectsSection);
                AppendPageDivisionAsOneComponent(doc, symbolGraphicsSection, circuitObjectsSection);
                AppendCenteringMarks(doc, symbolGraphicsSection, circuitObjectsSection);
                AppendEdgeMarks(doc, symbolGraphicsSection, circuitObjectsSection);
                AppendFoldingMarks(doc, symbolGraphicsSection, circuitObjectsSection);
                AppendTitleBlock(doc, symbolGraphicsSection, circuitObjectsSection, previewCircFile);
                // The whole-sheet rectangle is added only for previews and is appended last.
                if (previewCircFile) AppendInvisibleOuterSheetRectangle(doc, symbolGraphicsSection, circuitObjectsSection);
            }
            catch (Exception)
            {
            }
            // The document is returned even after an exception, possibly with only some sections
            // present.
            return doc;
        }

        /// <summary>
        /// Despite the name, this method takes its numbering from ColumnDivision. Callers use it
        /// for the labels along the top and bottom, and count is the number of divisions, which is
        /// one less than the number of tab stops.
        /// </summary>
        public string[] GetRowEnumStrings(int count)
        {
            return PageDivisionData.MakeEnumStrings(count, this.ColumnDivision.FirstItem, this.ColumnDivision.NumberingScheme, this.ColumnDivision.IsDescendingOrder, SkipIOinPageDivision);
        }

        /// <summary>
        /// Despite the name, this method takes its numbering from RowDivision. Callers use it for
        /// the labels on the left and right sides, with count again equal to the number of
        /// divisions.
        /// </summary>
        public string[] GetColumnEnumStrings(int count)
        {
            return PageDivisionData.MakeEnumStrings(count, this.RowDivision.FirstItem, this.RowDivision.NumberingScheme, this.RowDivision.IsDescendingOrder, SkipIOinPageDivision);
        }

        /// <summary>
        /// Tab stops are measured from the outer border's left edge. The range runs from
        /// InnerMargin.Left to that value plus the inner border width, so the stops span exactly
        /// the inner border.
        /// </summary>
        public void UpdateColumnDivisionTabStops()
        {
            try
            {
                if (ColumnDivision == null) return;
                // Example: inner border X from 20 to 287 with InnerMargin.Left 5 gives the range 5
                // to 272.
                this.ColumnDivision.UpdateTabStops(this.InnerMargin.Left, this.InnerMargin.Left + this.InnerBorderBottomRight.X - this.InnerBorderTopLeft.X);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is the vertical counterpart of UpdateColumnDivisionTabStops: stops run from
        /// InnerMargin.Top over the inner border height, measured from the outer border's top edge.
        /// </summary>
        public void UpdateRowDivisionTabStops()
        {
            try
            {
                if (RowDivision == null) return;
                this.RowDivision.UpdateTabStops(this.InnerMargin.Top, this.InnerMargin.Top + this.InnerBorderBottomRight.Y - this.InnerBorderTopLeft.Y);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Compares the sub-objects by their own IsEqualTo and then the five flags. Name and
        /// Attributes are not part of the comparison. An exception gives false.
        /// </summary>
        public bool IsEqualTo(FTDrawingFrame otherFrame)
        {
            try
            {
                // Identity is checked before null, so comparing a frame with itself is true
                // without any member comparisons.
                if (ReferenceEquals(otherFrame, this)) return true;
                if (ReferenceEquals(otherFrame, null)) return false;

                if (!this.DrawingSize.IsEqualTo(otherFrame.DrawingSize)) return false;
                if (!this.BasicLength.IsEqualTo(otherFrame.BasicLength)) return false;
                if (!this.RowDivision.IsEqualTo(otherFrame.RowDivision)) return false;
                if (!this.ColumnDivision.IsEqualTo(otherFrame.ColumnDivision)) return false;

                if (!this.OuterBorder.IsEqualTo(otherFrame.OuterBorder)) return false;
                if (!this.InnerBorder.IsEqualTo(otherFrame.InnerBorder)) return false;
                if (!this.OuterMargin.IsEqualTo(otherFrame.OuterMargin)) return false;
                if (!this.InnerMargin.IsEqualTo(otherFrame.InnerMargin)) return false;

                if (!this.TitleBlock.IsEqualTo(otherFrame.TitleBlock)) return false;

                if (this.ShowPageDivision != otherFrame.ShowPageDivision) return false;
                if (this.ShowCenteringMarks != otherFrame.ShowCenteringMarks) return false;
                if (this.ShowEdgeMarks != otherFrame.ShowEdgeMarks) return false;
                if (this.SkipIOinPageDivision != otherFrame.SkipIOinPageDivision) return false;

                if (this.ShowFoldingMarks != otherFrame.ShowFoldingMarks) return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Adds the XML declaration and the root element to circDoc. The document must be empty,
        /// because XmlDocument accepts only one declaration and one root element.
        /// </summary>
        private static XmlElement CreateCircFileRoot(XmlDocument circDoc)
        {
            XmlDeclaration xmldecl = circDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            circDoc.AppendChild(xmldecl);
            XmlElement root = FTCircFileXMLHelper.CreateRootElement(circDoc, XMLString.constCreatorName, XMLString.versionNumber);
            circDoc.AppendChild(root);
            return root;
        }

        /// <summary>
        /// Searches the whole document for the first binary-data section under a title-block
        /// element and re-parents it under root, since AppendChild moves a node that already
        /// belongs to the document. CreateCircFile calls this only after drawing-frame-data is
        /// attached, because otherwise the XPath would find nothing.
        /// </summary>
        private void MoveBinaryDataSectionFromDrawingFrameDataToRoot(XmlDocument circDoc, XmlElement root)
        {
            try
            {
                if (circDoc == null) return;
                if (root == null) return;
                // The path matches a title-block at any depth, with the section as its direct
                // child.
                var xpath = "//" + XMLString.constTitleBlock +
                            "/" + XMLString.section +
                            "[" +
                            "@" + XMLString.type + "=" + "'" + XMLString.constBinaryData + "'" +
                            "]";
                var binaryDataNode = circDoc.SelectSingleNode(xpath);
                if (binaryDataNode != null)
                {
                    // Only the first match is moved, and it is placed after the sections already
                    // under root.
                    root.AppendChild(binaryDataNode);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds Attributes from every properties/user-data/attribute node in document order. An
        /// exception part way through leaves the attributes added so far and returns false.
        /// </summary>
        private bool LoadAttributes(XmlDocument circDoc)
        {
            // attributes
            try
            {
                // Clearing first stops a second load from piling attributes on top of earlier
                // ones.
                this.Attributes.Clear();

                XmlNodeList attributeNodes = circDoc.SelectNodes("//" + XMLString.section +
                                                                 "[" +
                                                                 "@" + XMLString.type + "=" + "'" + XMLString.propertiesSectionType + "'" +
                                                                 "]" +
                                                                 "/" + XMLString.userData +
                                                                 "/" + XMLString.attribute);
                // A missing user-data element or an empty one is not an error, and it leaves the
                // collection empty.
                if (attributeNodes != null && attributeNodes.Count > 0)
                {
                    foreach (XmlNode attributeNode in attributeNodes)
                    {
                        DrawingFrameAttribute attribute = new DrawingFrameAttribute();
                        attribute.Load(attributeNode);
                        this.Attributes.Add(attribute, true);
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Reads the four show flags from the options child. SkipIOinPageDivision is not reset
        /// here, because LoadPageDivision handles it.
        /// </summary>
        private bool LoadOptions(XmlNode drawingFrameDataNode)
        {
            try
            {
                // Defaults are applied first, so a missing options element or a missing or
                // unparsable attribute falls back to them.
                this.ShowPageDivision = true;
                this.ShowCenteringMarks = false;
                this.ShowEdgeMarks = false;
                this.ShowFoldingMarks = false;

                string xPath = XMLString.constOptionSection;
                // A relative XPath, so only a direct options child of drawing-frame-data is found.
                XmlNode optionsNode = drawingFrameDataNode.SelectSingleNode(xPath);
                if (optionsNode != null)
                {
                    bool optionValue;
                    if (FTXMLHelper.GetAttribute(optionsNode, XMLString.constShowPageDivision, out optionValue)) this.ShowPageDivision = optionValue;
                    if (FTXMLHelper.GetAttribute(optionsNode, XMLString.constShowCenteringMarks, out optionValue)) this.ShowCenteringMarks = optionValue;
                    if (FTXMLHelper.GetAttribute(optionsNode, XMLString.constShowEdgeMarks, out optionValue)) this.ShowEdgeMarks = optionValue;
                    if (FTXMLHelper.GetAttribute(optionsNode, XMLString.constShowFoldingMarks, out optionValue)) this.ShowFoldingMarks = optionValue;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Reads the skip flag from the page-division element and then the rows and columns
        /// children. Either division failing to load returns false.
        /// </summary>
        private bool LoadPageDivision(XmlNode drawingFrameDataNode)
        {
            try
            {
                XmlNode pageDivisionNode = drawingFrameDataNode.SelectSingleNode(XMLString.constPageDivision);

                bool skipIOinPageDivision;
                // skip-i-o is written only when true, so an absent attribute means false.
                this.SkipIOinPageDivision = false;
                if (pageDivisionNode != null && FTXMLHelper.GetAttribute(pageDivisionNode, XMLString.constSkipIOinPageDivision, out skipIOinPageDivision)) this.SkipIOinPageDivision = skipIOinPageDivision;

                // The paths are relative to drawing-frame-data, matching the nesting that
                // CreateDrawingFrameData writes.
                if (!this.RowDivision.Load(drawingFrameDataNode, XMLString.constPageDivision + "/" + XMLString.constPageDivisionRows)) return false;
                if (!this.ColumnDivision.Load(drawingFrameDataNode, XMLString.constPageDivision + "/" + XMLString.constPageDivisionColumns)) return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Child order here is drawing size, basic length, options, page division, borders, margins
        /// and title block. Load finds each by name. An exception returns the section with only the
        /// children added so far.
        /// </summary>
        private XmlElement CreateDrawingFrameData(XmlDocument doc)
        {
            XmlElement drawingFrameDataSection = doc.CreateElement(XMLString.section);
            try
            {
                // The type attribute is what every loader's XPath matches on, so it must stay
                // exactly the drawing-frame-data value.
                drawingFrameDataSection.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.type, XMLString.constDrawFrameDataSectionType));
                drawingFrameDataSection.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.name, this.Name));

                XmlElement drawingSize = this.DrawingSize.Save(doc); ;
                drawingFrameDataSection.AppendChild(drawingSize);

                XmlElement basicLength = this.BasicLength.Save(doc); ;
                drawingFrameDataSection.AppendChild(basicLength);

                XmlElement optionsSection = SaveOptions(doc);
                drawingFrameDataSection.AppendChild(optionsSection);

                // The page-division element is appended before its rows and columns are added,
                // which is fine because it is the same live node.
                XmlElement pageDivision = doc.CreateElement(XMLString.constPageDivision);
                // Written only when set, matching the reader, which treats absence as false.
                if (this.SkipIOinPageDivision) pageDivision.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.constSkipIOinPageDivision, this.SkipIOinPageDivision));
                drawingFrameDataSection.AppendChild(pageDivision);

                XmlElement rows = this.RowDivision.Save(doc, XMLString.constPageDivisionRows);
                pageDivision.AppendChild(rows);

                XmlElement columns = this.ColumnDivision.Save(doc, XMLString.constPageDivisionColumns);
                pageDivision.AppendChild(columns);

                // The borders append their own child to the section instead of returning an
                // element.
                this.OuterBorder.Save(drawingFrameDataSection, XMLString.constPageBorderOuter);
                this.InnerBorder.Save(drawingFrameDataSection, XMLString.constPageBorderInner);

                XmlElement outerMargin = this.OuterMargin.Save(doc, XMLString.constPageMarginOuter);
                drawingFrameDataSection.AppendChild(outerMargin);

                XmlElement innerMargin = this.InnerMargin.Save(doc, XMLString.constPageMarginInner);
                drawingFrameDataSection.AppendChild(innerMargin);

                // A title block whose Save returns null is left out, so the section then has no
                // title-block child.
                XmlElement titleBlock = this.TitleBlock.Save(doc);
                if (titleBlock != null) drawingFrameDataSection.AppendChild(titleBlock);
            }
            catch (Exception)
            {
            }
            return drawingFrameDataSection;
        }

        /// <summary>
        /// All four flags are always written, unlike skip-i-o, which is written only when true.
        /// </summary>
        private XmlElement SaveOptions(XmlDocument doc)
        {
            XmlElement options = doc.CreateElement(XMLString.constOptionSection);
            try
            {
                options.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.constShowPageDivision, this.ShowPageDivision));
                options.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.constShowCenteringMarks, this.ShowCenteringMarks));
                options.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.constShowEdgeMarks, this.ShowEdgeMarks));
                options.SetAttributeNode(FTXMLHelper.CreateAttribute(doc, XMLString.constShowFoldingMarks, this.ShowFoldingMarks));
            }
            catch (Exception)
            {
            }
            return options;
        }

        /// <summary>
        /// Builds the derived summary section: drawing size, the outer margin saved under the name
        /// "margins", basic length, computed page division and user-data attributes. The inner
        /// margin and the borders are not included.
        /// </summary>
        private XmlElement CreatePropertiesSection(XmlDocument circDoc)
        {
            XmlElement propertiesSection = circDoc.CreateElement(XMLString.section);

            try
            {
                propertiesSection.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.type, XMLString.propertiesSectionType));
                // The name is omitted when empty here, while drawing-frame-data always receives a
                // name attribute.
                if (!string.IsNullOrEmpty(this.Name)) propertiesSection.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.name, this.Name));

                XmlElement drawingSizeNode = this.DrawingSize.Save(circDoc);
                propertiesSection.AppendChild(drawingSizeNode);

                // Only the outer margin appears here. Readers of this section do not get the inner
                // margin.
                XmlElement marginNode = this.OuterMargin.Save(circDoc, XMLString.margins);
                propertiesSection.AppendChild(marginNode);

                XmlElement basicLengthNode = this.BasicLength.Save(circDoc);
                propertiesSection.AppendChild(basicLengthNode);

                XmlElement pageDivisionNode = CreatePageDivision(circDoc);
                propertiesSection.AppendChild(pageDivisionNode);

                XmlElement userDataNode = CreateUserData(circDoc);
                propertiesSection.AppendChild(userDataNode);
            }
            catch (Exception)
            {
            }
            return propertiesSection;
        }

        /// <summary>
        /// Writes tab stops as expressions together with newline-separated labels. Tab stops are
        /// refreshed first, so the output reflects the current margins.
        /// </summary>
        private XmlElement CreatePageDivision(XmlDocument circDoc)
        {
            XmlElement pageDivisionNode = circDoc.CreateElement(XMLString.constPageDivision);
            try
            {
                UpdateRowDivisionTabStops();
                UpdateColumnDivisionTabStops();

                // The outer margin top and left are passed to the expression builders, alongside
                // stops that are measured from the outer border.
                var tabStopsAsRows = this.RowDivision.GetTabStopsAsExpression(this.OuterMargin.Top);
                var tabStopsAsColumns = this.ColumnDivision.GetTabStopsAsExpression(this.OuterMargin.Left);

                pageDivisionNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.constPageDivisionRowTabStops, tabStopsAsRows));
                pageDivisionNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.constPageDivisionColTabStops, tabStopsAsColumns));

                if (this.SkipIOinPageDivision) pageDivisionNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.constSkipIOinPageDivision, this.SkipIOinPageDivision));

                // row descriptions
                XmlElement rowDescriptionsNode = circDoc.CreateElement(XMLString.constPageDivisionRowsDescription);
                pageDivisionNode.AppendChild(rowDescriptionsNode);
                // Fewer than two tab stops means no division, and the labels element is left
                // empty.
                if (this.RowDivision.TabStops != null && this.RowDivision.TabStops.Length > 1)
                {
                    // One label per division between consecutive stops. For example, 7 stops give
                    // 6 labels, taken from RowDivision's numbering through GetColumnEnumStrings.
                    string[] rowDescriptions = GetColumnEnumStrings(this.RowDivision.TabStops.Length - 1);
                    rowDescriptionsNode.AppendChild(circDoc.CreateTextNode(string.Join(Environment.NewLine, rowDescriptions)));
                }

                // col descriptions
                XmlElement colDescriptionsNode = circDoc.CreateElement(XMLString.constPageDivisionColsDescription);
                pageDivisionNode.AppendChild(colDescriptionsNode);
                if (this.ColumnDivision.TabStops != null && this.ColumnDivision.TabStops.Length > 1)
                {
                    // Column labels come from ColumnDivision's numbering through
                    // GetRowEnumStrings, one per column.
                    string[] rowDescriptions = GetRowEnumStrings(this.ColumnDivision.TabStops.Length - 1);
                    colDescriptionsNode.AppendChild(circDoc.CreateTextNode(string.Join(Environment.NewLine, rowDescriptions)));
                }
            }
            catch (Exception)
            {
            }
            return pageDivisionNode;
        }

        /// <summary>
        /// Writes one element per attribute in collection order. A null collection gives an empty
        /// user-data element.
        /// </summary>
        private XmlElement CreateUserData(XmlDocument circDoc)
        {
            XmlElement userData = circDoc.CreateElement(XMLString.userData);

            try
            {
                if (this.Attributes != null)
                {
                    foreach (DrawingFrameAttribute attribute in this.Attributes)
                    {
                        XmlElement attributeNode = attribute.Save(circDoc);
                        userData.AppendChild(attributeNode);
                    }
                }
            }
            catch (Exception)
            {
            }
            return userData;
        }

        /// <summary>
        /// Always emits two rectangles, first the outer border and then the inner one. When a
        /// border is not visible, its rectangle is still written, with width 0 and a transparent
        /// colour, so the tagged component exists either way.
        /// </summary>
        private void AppendBorderlines(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;

            try
            {
                // Defaults used for an invisible border. They are reset again before the inner
                // border so the outer settings do not carry over.
                double lineWidth = 0.0;
                LineStyle lineStyle = LineStyle.STY_STDLINE;
                System.Drawing.Color borderColor = Color.Transparent;

                if (this.OuterBorder.IsVisible)
                {
                    lineWidth = this.OuterBorder.Thickness;
                    lineStyle = this.OuterBorder.Style;
                    borderColor = this.OuterBorder.Color;
                }

                // Origin and size come from the outer border corners. For example, (15, 5) to
                // (292, 205) gives width 277 and height 200.
                FTCircFileXMLHelper.AppendRect(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                               this.OuterBorderTopLeft.X, this.OuterBorderTopLeft.Y,
                                               this.OuterBorderBottomRight.X - this.OuterBorderTopLeft.X, this.OuterBorderBottomRight.Y - this.OuterBorderTopLeft.Y,
                                               lineWidth, lineStyle, borderColor, Color.Empty);
                // Tags the component AppendRect just added, so these two lines must stay adjacent.
                FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_BORDER", "OUTER");

                // Reset so an invisible inner border does not inherit the outer border's style.
                lineWidth = 0.0;
                lineStyle = LineStyle.STY_STDLINE;
                borderColor = Color.Transparent;

                if (this.InnerBorder.IsVisible)
                {
                    lineWidth = this.InnerBorder.Thickness;
                    lineStyle = this.InnerBorder.Style;
                    borderColor = this.InnerBorder.Color;
                }

                FTCircFileXMLHelper.AppendRect(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                               this.InnerBorderTopLeft.X, this.InnerBorderTopLeft.Y,
                                               this.InnerBorderBottomRight.X - this.InnerBorderTopLeft.X, this.InnerBorderBottomRight.Y - this.InnerBorderTopLeft.Y,
                                               lineWidth, lineStyle, borderColor, Color.Empty);
                FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_BORDER", "INNER");
            }
            catch (Exception)
            {
            }
        }

        private void AppendPageDivisionAsOneComponent(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
            // When page division is hidden, nothing at all is appended, neither symbol nor
            // component.
            if (!this.ShowPageDivision) return;

            try
            {
                // create a symbol

                double symbolWidth = OuterBorderBottomRight.X - OuterBorderTopLeft.X;
                double symbolHeight = OuterBorderBottomRight.Y - OuterBorderTopLeft.Y;

                string caption;
                // One symbol covers the whole outer border rectangle. All division lines and
                // labels go into its single layer, so they form one component.
                XmlElement symbol = FTCircFileXMLHelper.CreateSymbol(circDoc, symbolWidth, symbolHeight, out caption);
                symbolGraphicsSection.AppendChild(symbol);

                // create a symbol layer
                XmlElement symbolLayer = FTCircFileXMLHelper.CreateSymbolLayer(circDoc, "$DIV_RULER");
                // The layer name "$DIV_RULER" is given as literal text, matching the
                // "$DIV_RULER_COMP" designation used further down.
                symbol.AppendChild(symbolLayer);

                // Symbol coordinates are centred on the symbol, so a stop measured from the outer
                // border is shifted by half the size. With width 277, a stop at 5 becomes -133.5.
                double offsetX = -symbolWidth / 2.0;
                double offsetY = -symbolHeight / 2.0;

                // row descriptions
                double descrOffsetRowY;
                {
                    // Measures "A" in a 6-pixel font of the row family. Labels are drawn only on
                    // sides whose margin is wider than this height.
                    SizeF size;
                    using (Font font = new System.Drawing.Font(RowDivision.FontFamily, 6, GraphicsUnit.Pixel))
                    {
                        size = MeasureString("A", font);
                    }
                    descrOffsetRowY = size.Height;
                }

                // Collects every tab stop and label, each followed by "_". The result becomes the
                // component's description and its "Beschreibung" user data.
                string descr = "";

                // The row block needs at least two stops, meaning at least one division.
                if (this.RowDivision.TabStops != null && this.RowDivision.TabStops.Length > 1)
                {
                    double[] tabStops = this.RowDivision.TabStops;
                    // rowDescriptions and the placements both hold one entry per division, which
                    // is tabStops.Length - 1.
                    string[] rowDescriptions = GetColumnEnumStrings(tabStops.Length - 1);

                    RectangleD[] rowDescriptionPlacements = CalculateRowDescriptionPlacement(tabStops, rowDescriptions);

                    // Half the height of one division. For example, an inner height of 190 over 6
                    // divisions gives about 15.83, which caps the font together with the strip
                    // width.
                    double letterHeight = (InnerBorderBottomRight.Y - InnerBorderTopLeft.Y) / (tabStops.Length - 1) / 2.0;
                    // The left and right strips can have different widths, so each side gets its
                    // own font size.
                    double fontSizeRow = this.RowDivision.GetFontHeightInPoint(System.Math.Min(letterHeight, this.InnerMargin.Left), 6);
                    double fontSizeColumn = this.RowDivision.GetFontHeightInPoint(System.Math.Min(letterHeight, this.InnerMargin.Right), 6);

                    for (int i = 0; i < tabStops.Length; i++)
                    {
                        // Interior stops only. The first and last stops sit on the inner border
                        // itself, so no tick is drawn there.
                        if (i > 0 && i < tabStops.Length - 1)
                        {
                            if (this.InnerMargin.Left > 0)
                            {
                                // add an additional line
                                XmlElement addtlLine = FTCircFileXMLHelper.CreateLine(circDoc, 0.0 + offsetX, tabStops[i] + offsetY, this.InnerMargin.Left + offsetX, tabStops[i] + offsetY, this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                                symbolLayer.AppendChild(addtlLine);
                            }

                            if (this.InnerMargin.Right > 0)
                            {
                                // add an additional line
                                XmlElement addtlLine = FTCircFileXMLHelper.CreateLine(circDoc, symbolWidth - this.InnerMargin.Right + offsetX, tabStops[i] + offsetY, symbolWidth + offsetX, tabStops[i] + offsetY, this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                                symbolLayer.AppendChild(addtlLine);
                            }
                        }
                        // Invariant culture keeps "." as the decimal separator, so the description
                        // reads the same on every locale.
                        descr += tabStops[i].ToString(CultureInfo.InvariantCulture) + "_";
                    }

                    for (int i = 0; i < rowDescriptionPlacements.Length; i++)
                    {
                        // Labels are centred horizontally in the left strip, at half of
                        // InnerMargin.Left, and vertically at the division midpoint.
                        if (this.InnerMargin.Left > descrOffsetRowY)
                        {
                            XmlElement line = FTCircFileXMLHelper.CreateText(circDoc, rowDescriptions[i], this.InnerMargin.Left / 2 + offsetX, rowDescriptionPlacements[i].Y + offsetY, this.RowDivision.FontFamily, fontSizeRow, "center", null, Color.Black);
                            symbolLayer.AppendChild(line);
                        }

                        if (this.InnerMargin.Right > descrOffsetRowY)
                        {
                            // The right strip's centre is the symbol width minus half of
                            // InnerMargin.Right.
                            XmlElement line = FTCircFileXMLHelper.CreateText(circDoc, rowDescriptions[i], symbolWidth - this.InnerMargin.Right / 2 + offsetX, rowDescriptionPlacements[i].Y + offsetY, this.RowDivision.FontFamily, fontSizeColumn, "center", null, Color.Black);
                            symbolLayer.AppendChild(line);
                        }

                        // Labels are appended after all stops, so the description lists row stops,
                        // then row labels, then column stops, then column labels.
                        descr += rowDescriptions[i] + "_";
                    }
                }


                // column descriptions
                if (this.ColumnDivision.TabStops != null && this.ColumnDivision.TabStops.Length > 1)
                {
                    double[] tabStops = this.ColumnDivision.TabStops;
                    // Column labels come from ColumnDivision's numbering, through the method named
                    // GetRowEnumStrings.
                    string[] columnDescriptions = GetRowEnumStrings(tabStops.Length - 1);
                    RectangleD[] columnDescriptionPlacements = CalculateColumnDescriptionPlacement(tabStops, columnDescriptions);

                    // Half the width of one column division, used together with the top and bottom
                    // strip heights to cap the font size.
                    double letterHeight = (InnerBorderBottomRight.X - InnerBorderTopLeft.X) / (tabStops.Length - 1) / 2.0;
                    double fontSizeRow = this.ColumnDivision.GetFontHeightInPoint(System.Math.Min(letterHeight, this.InnerMargin.Top), 6);
                    double fontSizeColumn = this.ColumnDivision.GetFontHeightInPoint(System.Math.Min(letterHeight, this.InnerMargin.Bottom), 6);

                    for (int i = 0; i < tabStops.Length; i++)
                    {
                        // Ticks are drawn only at interior stops, each running the full height of
                        // the top or bottom strip.
                        if (i > 0 && i < tabStops.Length - 1)
                        {
                            if (this.InnerMargin.Top > 0)
                            {
                                // add an additional line
                                XmlElement addtlLine = FTCircFileXMLHelper.CreateLine(circDoc, tabStops[i] + offsetX, 0.0 + offsetY, tabStops[i] + offsetX, this.InnerMargin.Top + offsetY, this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                                symbolLayer.AppendChild(addtlLine);
                            }

                            if (this.InnerMargin.Bottom > 0)
                            {
                                // add an additional line
                                XmlElement addtlLine = FTCircFileXMLHelper.CreateLine(circDoc, tabStops[i] + offsetX, symbolHeight - this.InnerMargin.Bottom + offsetY, tabStops[i] + offsetX, symbolHeight + offsetY, this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                                symbolLayer.AppendChild(addtlLine);
                            }
                        }
                        // Column stops are added to the description after the row stops and row
                        // labels.
                        descr += tabStops[i].ToString(CultureInfo.InvariantCulture) + "_";
                    }

                    for (int i = 0; i < columnDescriptionPlacements.Length; i++)
                    {
                        // The top and bottom strips are checked against the same "A" height
                        // measured with the row font.
                        if (this.InnerMargin.Top > descrOffsetRowY)
                        {
                            XmlElement line = FTCircFileXMLHelper.CreateText(circDoc, columnDescriptions[i], columnDescriptionPlacements[i].X + offsetX, this.InnerMargin.Top / 2 + offsetY, this.ColumnDivision.FontFamily, fontSizeRow, "center", null, Color.Black);
                            symbolLayer.AppendChild(line);
                        }
                        if (this.InnerMargin.Bottom > descrOffsetRowY)
                        {
                            XmlElement line = FTCircFileXMLHelper.CreateText(circDoc, columnDescriptions[i], columnDescriptionPlacements[i].X + offsetX, symbolHeight - this.InnerMargin.Bottom / 2 + offsetY, this.ColumnDivision.FontFamily, fontSizeColumn, "center", null, Color.Black);
                            symbolLayer.AppendChild(line);
                        }
                        descr += columnDescriptions[i] + "_";
                    }
                }

                // create symbol ref
                string refId;
                // The component is placed at the outer border's top-left corner, rotated 0, and
                // refers to the symbol through the caption that CreateSymbol returned.
                XmlElement component = FTCircFileXMLHelper.CreateComponent(circDoc, this.OuterMargin.Left, this.OuterMargin.Top, symbolWidth, symbolHeight, caption, 0.0, "1", out refId);
                circuitObjectsSection.AppendChild(component);

                // attach dki data
                XmlElement dkiData = circDoc.CreateElement(XMLString.dkiData);
                // The dki-data element carries a fixed designation and the collected description
                // text as value attributes.
                component.AppendChild(dkiData);

                XmlElement designationNode = circDoc.CreateElement(XMLString.Designation);
                designationNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.Value, "$DIV_RULER_COMP"));
                dkiData.AppendChild(designationNode);

                XmlElement descriptionNode = circDoc.CreateElement(XMLString.Description);
                descriptionNode.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XMLString.Value, descr));
                dkiData.AppendChild(descriptionNode);


                // Each value is "start:end" of a margin strip in uncentred symbol coordinates. For
                // example, height 200 with InnerMargin.Bottom 5 gives pd-bottom "200:195".
                FTCircFileXMLHelper.AddUserDataAttribute(component, "pd-top", "0:" + this.InnerMargin.Top.ToString(CultureInfo.InvariantCulture));
                FTCircFileXMLHelper.AddUserDataAttribute(component, "pd-left", "0:" + this.InnerMargin.Left.ToString(CultureInfo.InvariantCulture));
                FTCircFileXMLHelper.AddUserDataAttribute(component, "pd-bottom", symbolHeight.ToString(CultureInfo.InvariantCulture) + ":" + (symbolHeight - this.InnerMargin.Bottom).ToString(CultureInfo.InvariantCulture));
                FTCircFileXMLHelper.AddUserDataAttribute(component, "pd-right", symbolWidth.ToString(CultureInfo.InvariantCulture) + ":" + (symbolWidth - this.InnerMargin.Right).ToString(CultureInfo.InvariantCulture));

                // Also stored under the user-data name "Beschreibung", so the description appears
                // both in dki-data and in user data.
                FTCircFileXMLHelper.AddUserDataAttribute(component, "Beschreibung", descr, null, "~DKIDescription");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Emits row ticks and labels as separate sheet-coordinate components. Tab stops, measured
        /// from the outer border, are shifted by OuterMargin.Top. With fewer than two stops,
        /// nothing is added.
        /// </summary>
        private void AppendRowDivisions(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            try
            {
                if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
                if (this.RowDivision.TabStops == null || this.RowDivision.TabStops.Length < 2) return;

                double[] tabStops = this.RowDivision.TabStops;
                string[] rowDescriptions = GetColumnEnumStrings(tabStops.Length - 1);
                RectangleD[] rowDescriptionPlacements = CalculateRowDescriptionPlacement(tabStops, rowDescriptions);
                // InnerBorderTopLeft.Y minus OuterBorderTopLeft.Y equals InnerMargin.Top, which is
                // the strip height used as the basis for the font size.
                double fontSizePt = this.RowDivision.GetFontHeightInPoint(this.InnerBorderTopLeft.Y - this.OuterBorderTopLeft.Y, 6);

                // Two ticks per interior stop: one spanning the left strip from the outer to the
                // inner border, and one spanning the right strip.
                for (int i = 1; i < tabStops.Length - 1; i++)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                                    this.OuterBorderTopLeft.X, this.OuterMargin.Top + tabStops[i],
                                                    this.InnerBorderTopLeft.X, this.OuterMargin.Top + tabStops[i],
                                                    this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);

                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                                    this.InnerBorderBottomRight.X, this.OuterMargin.Top + tabStops[i],
                                                    this.OuterBorderBottomRight.X, this.OuterMargin.Top + tabStops[i],
                                                    this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                }

                for (int i = 0; i < rowDescriptionPlacements.Length; i++)
                {
                    // The label is centred in the left strip using its measured width. For
                    // example, strip 5 and label 3 give an indent of 1. Y is the division midpoint
                    // shifted by OuterMargin.Top, minus half the label height.
                    FTCircFileXMLHelper.AppendText(circDoc, symbolGraphicsSection, circuitObjectsSection
                                                    , OuterBorderTopLeft.X + (InnerMargin.Left - rowDescriptionPlacements[i].Width) / 2
                                                    , this.OuterMargin.Top + rowDescriptionPlacements[i].Y - rowDescriptionPlacements[i].Height / 2
                                                    , rowDescriptions[i], rowDescriptionPlacements[i].Width, rowDescriptionPlacements[i].Height, "center", null, false, false, this.RowDivision.FontFamily, fontSizePt);

                    FTCircFileXMLHelper.AppendText(circDoc, symbolGraphicsSection, circuitObjectsSection
                                                    , this.InnerBorderBottomRight.X + (this.InnerMargin.Right - rowDescriptionPlacements[i].Width) / 2
                                                    , OuterMargin.Top + rowDescriptionPlacements[i].Y - rowDescriptionPlacements[i].Height / 2
                                                    , rowDescriptions[i], rowDescriptionPlacements[i].Width, rowDescriptionPlacements[i].Height, "center", null, false, false, this.RowDivision.FontFamily, fontSizePt);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is the column counterpart of AppendRowDivisions. It draws ticks in the top and
        /// bottom strips and label boxes as tall as those strips, positioned from OuterMargin.Left.
        /// </summary>
        private void AppendColumnDivisions(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            try
            {
                if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
                if (this.ColumnDivision.TabStops == null || this.ColumnDivision.TabStops.Length < 2) return;

                double[] tabStops = this.ColumnDivision.TabStops;
                string[] columnDescriptions = GetRowEnumStrings(tabStops.Length - 1);
                RectangleD[] columnDescriptionPlacements = CalculateColumnDescriptionPlacement(tabStops, columnDescriptions);
                // The font basis is the top strip height for both the top and bottom labels.
                double fontSizePt = this.ColumnDivision.GetFontHeightInPoint(this.InnerBorderTopLeft.Y - this.OuterBorderTopLeft.Y, 6);

                for (int i = 1; i < tabStops.Length - 1; i++)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                                  this.OuterMargin.Left + tabStops[i], this.OuterBorderTopLeft.Y,
                                                  this.OuterMargin.Left + tabStops[i], this.InnerBorderTopLeft.Y,
                                                  this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);

                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection,
                                                    this.OuterMargin.Left + tabStops[i], this.OuterBorderBottomRight.Y,
                                                    this.OuterMargin.Left + tabStops[i], this.InnerBorderBottomRight.Y,
                                                    this.InnerBorder.Thickness, this.InnerBorder.Style, Color.Black);
                }

                for (int i = 0; i < columnDescriptionPlacements.Length; i++)
                {
                    // The placement's left edge holds the column midpoint that
                    // CalculateColumnDescriptionPlacement set. Subtracting half the width centres
                    // the label box on it.
                    FTCircFileXMLHelper.AppendText(circDoc, symbolGraphicsSection, circuitObjectsSection
                                                    , this.OuterMargin.Left + columnDescriptionPlacements[i].Left - columnDescriptionPlacements[i].Width / 2
                                                    , OuterBorderTopLeft.Y
                                                    , columnDescriptions[i], columnDescriptionPlacements[i].Width, this.InnerMargin.Top, "center", null, false, false, this.ColumnDivision.FontFamily, fontSizePt);

                    FTCircFileXMLHelper.AppendText(circDoc, symbolGraphicsSection, circuitObjectsSection
                                                    , this.OuterMargin.Left + columnDescriptionPlacements[i].Left - columnDescriptionPlacements[i].Width / 2
                                                    , this.InnerBorderBottomRight.Y
                                                    , columnDescriptions[i], columnDescriptionPlacements[i].Width, this.InnerMargin.Bottom, "center", null, false, false, this.ColumnDivision.FontFamily, fontSizePt);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Measures text with anti-aliased rendering on the shared bitmap. Empty text, a null font
        /// or any error gives a zero size.
        /// </summary>
        private static SizeF MeasureString(string s, Font font)
        {
            SizeF res = new SizeF();
            try
            {
                if (string.IsNullOrEmpty(s)) return res;
                if (font == null) return res;

                // The bitmap is static, so this only guards against it being cleared. Normally it
                // exists for the whole process.
                if (_bmp == null) return res;

                using (Graphics g = Graphics.FromImage(_bmp)) 
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    SizeF mSize = g.MeasureString(s, font);
                    // Only the width is widened, by half again: a measured 10 becomes 15. The
                    // height is returned unchanged.
                    res = new SizeF((float)(mSize.Width * 1.5), mSize.Height);
                }
            }
            catch (Exception)
            {
            }
            return res;
        }

        /// <summary>
        /// Returns one rectangle per division, with X 0, Y at the midpoint between consecutive
        /// stops, and the measured label size. Too few labels or any error gives an empty array.
        /// </summary>
        private RectangleD[] CalculateRowDescriptionPlacement(double[] tabStops, string[] rowDescriptions)
        {
            try
            {
                if (tabStops != null && rowDescriptions != null)
                {
                    List<RectangleD> res = new List<RectangleD>();

                    // This equals InnerMargin.Top, so the measuring font for row labels follows
                    // the top strip, not the side strip widths.
                    double rowLetterHeight = (InnerBorderTopLeft.Y - OuterBorderTopLeft.Y);
                    double fontSizeRow = this.RowDivision.GetFontHeightInPoint(rowLetterHeight, 6);

                    using (Font rowFont = new System.Drawing.Font(RowDivision.FontFamily, (float)fontSizeRow, GraphicsUnit.Pixel))
                    {
                        for (int i = 0; i < tabStops.Length - 1; i++)
                        {
                            SizeF rowLetterSize = MeasureString(rowDescriptions[i], rowFont);
                            // Midpoint example: stops 5 and 36.5 give Y 20.75, in the same
                            // outer-border-relative frame as the stops.
                            double tabY = tabStops[i] + (tabStops[i + 1] - tabStops[i]) / 2;
                            RectangleD rowPlacement = new RectangleD(0, tabY, rowLetterSize.Width, rowLetterSize.Height);
                            res.Add(rowPlacement);
                        }
                    }
                    return res.ToArray();
                }
            }
            catch (Exception)
            {
            }
            // An empty array makes the callers' label loops do nothing.
            return new GalriVia.RectangleD[0];
        }

        /// <summary>
        /// Same as the row version, but the midpoint goes into X with Y 0. The font basis is again
        /// the top strip height.
        /// </summary>
        private RectangleD[] CalculateColumnDescriptionPlacement(double[] tabStops, string[] columnDescriptions)
        {
            try
            {
                if (tabStops != null && columnDescriptions != null)
                {
                    List<RectangleD> res = new List<RectangleD>();

                    double rowLetterHeight = (InnerBorderTopLeft.Y - OuterBorderTopLeft.Y);
                    double fontSizeRow = this.ColumnDivision.GetFontHeightInPoint(rowLetterHeight, 6);

                    using (Font rowFont = new System.Drawing.Font(ColumnDivision.FontFamily, (float)fontSizeRow, GraphicsUnit.Pixel))
                    {
                        for (int i = 0; i < tabStops.Length - 1; i++)
                        {
                            SizeF rowLetterSize = MeasureString(columnDescriptions[i], rowFont);
                            // Stops 20 and 53.4 give X 36.7. The callers add OuterMargin.Left or a
                            // centring offset to this.
                            double tabX = tabStops[i] + (tabStops[i + 1] - tabStops[i]) / 2;
                            RectangleD rowPlacement = new RectangleD(tabX, 0, rowLetterSize.Width, rowLetterSize.Height);
                            res.Add(rowPlacement);
                        }
                    }
                    return res.ToArray();
                }
            }
            catch (Exception)
            {
            }
            return new GalriVia.RectangleD[0];
        }

        /// <summary>
        /// Draws up to four short ticks at the middle of each inner border side, each running
        /// inward by the connector length. A tick is skipped when its inner end falls inside the
        /// title block rectangle.
        /// </summary>
        private void AppendCenteringMarks(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
            if (!ShowCenteringMarks) return;

            try
            {
                // These are the centre of the inner border. For example, X from 20 to 287 gives
                // 153.5.
                double xCenter = InnerBorderTopLeft.X + (InnerBorderBottomRight.X - InnerBorderTopLeft.X) / 2;
                double yCenter = InnerBorderTopLeft.Y + (InnerBorderBottomRight.Y - InnerBorderTopLeft.Y) / 2;

                // If this calculation fails, it returns a default rectangle, which is then used
                // for the containment tests below.
                RectangleD titleBlock = CalculateTitleBlockRectangle();

                // OuterBorderTopLeft.Y plus InnerMargin.Top equals InnerBorderTopLeft.Y, so the
                // probe is the tick's inner end, 20 below the inner border.
                bool vtopFixed = titleBlock.Contains(new PointD(xCenter, OuterBorderTopLeft.Y + InnerMargin.Top + _pageDivConnectorHeight));
                bool vbottomFixed = titleBlock.Contains(new PointD(xCenter, OuterBorderBottomRight.Y - InnerMargin.Bottom - _pageDivConnectorHeight));

                bool hleftFixed = titleBlock.Contains(new PointD(OuterBorderTopLeft.X + InnerMargin.Left + _pageDivConnectorWidth, yCenter));
                bool hrightFixed = titleBlock.Contains(new PointD(OuterBorderBottomRight.X - InnerMargin.Right - _pageDivConnectorWidth, yCenter));


                // append symbols
                if (!vtopFixed)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection, xCenter, InnerBorderTopLeft.Y, xCenter, InnerBorderTopLeft.Y + _pageDivConnectorHeight, this.InnerBorder.Thickness, this.InnerBorder.Style, this.InnerBorder.Color);
                    // Each tick is tagged on the component just appended, so this line must
                    // directly follow the AppendLine call.
                    FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
                }

                if (!vbottomFixed)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection, xCenter, InnerBorderBottomRight.Y - _pageDivConnectorHeight, xCenter, InnerBorderBottomRight.Y, this.InnerBorder.Thickness, this.InnerBorder.Style, this.InnerBorder.Color);
                    FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
                }

                if (!hleftFixed)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection, InnerBorderTopLeft.X, yCenter, InnerBorderTopLeft.X + _pageDivConnectorWidth, yCenter, this.InnerBorder.Thickness, this.InnerBorder.Style, this.InnerBorder.Color);
                    FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
                }

                if (!hrightFixed)
                {
                    FTCircFileXMLHelper.AppendLine(circDoc, symbolGraphicsSection, circuitObjectsSection, InnerBorderBottomRight.X - _pageDivConnectorWidth, yCenter, InnerBorderBottomRight.X, yCenter, this.InnerBorder.Thickness, this.InnerBorder.Style, this.InnerBorder.Color);
                    FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates four corner symbols, each 40 by 40, built from two filled rectangles in the
        /// outer border colour. They are placed at the outer border corners and rotated 0, 90, 180
        /// and 270 degrees.
        /// </summary>
        private void AppendEdgeMarks(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
            if (this.ShowEdgeMarks == false) return;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    // Both sides of the symbol are twice the connector height: 2 × 20 = 40.
                    double symDx = _pageDivConnectorHeight * 2;
                    double symDy = _pageDivConnectorHeight * 2;

                    string caption;
                    // A separate symbol is created and appended for every corner, even when no
                    // component is placed for it below.
                    XmlElement symbol = FTCircFileXMLHelper.CreateSymbol(circDoc, symDx, symDy, out caption);
                    XmlElement symbolLayer = FTCircFileXMLHelper.CreateSymbolLayer(circDoc, "default");
                    XmlElement rectLeft = FTCircFileXMLHelper.CreateRect(circDoc, -_pageDivConnectorHeight, -_pageDivConnectorHeight, _pageDivConnectorHeight, _pageDivConnectorHeight * 2, 1, LineStyle.STY_NOLINE, this.OuterBorder.Color, this.OuterBorder.Color);
                    XmlElement rectRight = FTCircFileXMLHelper.CreateRect(circDoc, 0, -_pageDivConnectorHeight, _pageDivConnectorHeight, _pageDivConnectorHeight, 1, LineStyle.STY_NOLINE, this.OuterBorder.Color, this.OuterBorder.Color);
                    symbolLayer.AppendChild(rectLeft);
                    symbolLayer.AppendChild(rectRight);
                    symbol.AppendChild(symbolLayer);
                    symbolGraphicsSection.AppendChild(symbol);

                    // Corners are visited top-left, bottom-left, bottom-right, then top-right,
                    // each turned 90 degrees further than the one before.
                    double rotation = i * 90.0;

                    PointD compPos;
                    switch (i)
                    {
                        case 0:
                            compPos = new PointD(OuterBorderTopLeft.X, OuterBorderTopLeft.Y);
                            break;
                        case 1:
                            compPos = new PointD(OuterBorderTopLeft.X, OuterBorderBottomRight.Y - symDy);
                            break;
                        case 2:
                            compPos = new PointD(OuterBorderBottomRight.X - symDx, OuterBorderBottomRight.Y - symDy);
                            break;
                        case 3:
                            compPos = new PointD(OuterBorderBottomRight.X - symDx, OuterBorderTopLeft.Y);
                            break;
                        default:
                            compPos = new PointD(0, 0);
                            break;
                    }

                    // No component is placed when either coordinate is exactly 0. This covers the
                    // default case, but it also skips the top-left corner when the outer margin
                    // left or top is 0.
                    if (compPos.X != 0 && compPos.Y != 0)
                    {
                        string refId;
                        XmlElement component = FTCircFileXMLHelper.CreateComponent(circDoc, compPos.X, compPos.Y, symDx, symDy, caption, rotation, null, out refId);
                        circuitObjectsSection.AppendChild(component);
                        FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws the folding lines from DrawingSize as one sheet-sized symbol, placed at (0, 0) in
        /// the outer border's style. Nothing is added when the flag is off or no marks are
        /// returned.
        /// </summary>
        private void AppendFoldingMarks(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;
            if (this.ShowFoldingMarks == false) return;

            // The lines are used as given, in sheet coordinates, because the component is placed
            // at the sheet origin without rotation.
            var markLines = this.DrawingSize.GetFoldingMarks();
            if (markLines == null) return;

            try
            {
                // create symbol with all lines in it
                string caption;
                // The symbol is as large as the whole sheet, not just the border area.
                XmlElement symbol = FTCircFileXMLHelper.CreateSymbol(circDoc, this.SheetWidth, this.SheetHeight, out caption);
                XmlElement symbolLayer = FTCircFileXMLHelper.CreateSymbolLayer(circDoc, "default");

                foreach (FTDrawingSize.FoldingMark line in markLines)
                {
                    XmlElement lineNode = FTCircFileXMLHelper.CreateLine(circDoc, line.X1, line.Y1, line.X2, line.Y2, this.OuterBorder.Thickness, this.OuterBorder.Style, this.OuterBorder.Color);
                    symbolLayer.AppendChild(lineNode);
                }
                symbol.AppendChild(symbolLayer);
                symbolGraphicsSection.AppendChild(symbol);


                string refId;
                // Position (0, 0) and sheet size make the symbol's coordinates match sheet
                // coordinates.
                XmlElement component = FTCircFileXMLHelper.CreateComponent(circDoc, 0.0, 0.0, this.SheetWidth, this.SheetHeight, caption, 0.0, null, out refId);
                circuitObjectsSection.AppendChild(component);
                FTCircFileXMLHelper.AddUserDataAttribute(circuitObjectsSection.LastChild, "$DRAWINGFRAME_FIXED", "true");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the table's top-left position is computed here. The title block appends its own
        /// symbols and components and receives the preview flag.
        /// </summary>
        private void AppendTitleBlock(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection, bool preview)
        {
            if (circDoc == null || symbolGraphicsSection == null || circuitObjectsSection == null) return;

            try
            {
                RectangleD titleBlockRect = CalculateTitleBlockRectangle();
                PointD tablePos = titleBlockRect.Origin;
                this.TitleBlock.AppendToCircFile(circDoc, symbolGraphicsSection, circuitObjectsSection, tablePos, preview);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Aligns the title table inside the inner border according to HAlign and VAlign. An
        /// alignment matching no case leaves that coordinate 0. An exception, such as a null Table,
        /// returns a default rectangle.
        /// </summary>
        private RectangleD CalculateTitleBlockRectangle()
        {
            try
            {
                PointD tablePos = new GalriVia.PointD();
                switch (this.TitleBlock.HAlign)
                {
                    // Horizontal example with inner X from 20 to 287 and a table width of 180:
                    // left gives 20, center gives 20 + (267 - 180) / 2 = 63.5, and right gives
                    // 107.
                    case HorizontalAlignment.left 	: tablePos.X = InnerBorderTopLeft.X; break;
                    case HorizontalAlignment.center : tablePos.X = InnerBorderTopLeft.X + (InnerBorderBottomRight.X - InnerBorderTopLeft.X - this.TitleBlock.Table.TotalWidth) / 2; break;
                    case HorizontalAlignment.right 	: tablePos.X = InnerBorderBottomRight.X - this.TitleBlock.Table.TotalWidth; break;
                }
                switch (this.TitleBlock.VAlign)
                {
                    // Vertical placement follows the same pattern with TotalHeight. For example,
                    // bottom with inner Y ending at 200 and height 50 gives 150.
                    case VerticalAlignment.top 	  : tablePos.Y = InnerBorderTopLeft.Y; break;
                    case VerticalAlignment.middle : tablePos.Y = InnerBorderTopLeft.Y + (InnerBorderBottomRight.Y - InnerBorderTopLeft.Y - this.TitleBlock.Table.TotalHeight) / 2; break;
                    case VerticalAlignment.bottom : tablePos.Y = InnerBorderBottomRight.Y - this.TitleBlock.Table.TotalHeight; break;
                }

                RectangleD titleBlockRect = new RectangleD(tablePos.X, tablePos.Y, this.TitleBlock.Table.TotalWidth, this.TitleBlock.Table.TotalHeight);

                return titleBlockRect;
            }
            catch (Exception)
            {
            }

            // The default rectangle is also what AppendCenteringMarks tests against when the
            // calculation fails.
            return new RectangleD();
        }

        /// <summary>
        /// Adds a rectangle spanning the full sheet from (0, 0), with a white 0.6 outline and no
        /// fill. CreateCircFile calls this only for preview documents.
        /// </summary>
        private void AppendInvisibleOuterSheetRectangle(XmlDocument circDoc, XmlElement symbolGraphicsSection, XmlElement circuitObjectsSection)
        {
            try
            {
                FTCircFileXMLHelper.AppendRect(circDoc, symbolGraphicsSection, circuitObjectsSection, 0.0, 0.0, this.SheetWidth, this.SheetHeight, 0.6, LineStyle.STY_STDLINE, Color.White, System.Drawing.Color.Empty);
            }
            catch (Exception)
            {
            }
        }
    }
}
