using System;
using System.Drawing;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

using FTTable;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.Table.Base
{
  /// <summary>
  /// This class provides methods to export a <see cref="Table2D">Table2D</see> to the EvviVan XML format.
  /// </summary>
  public static class TableExporter
  {
    /// <summary>
    /// Element and attribute names of the exported drawing XML used by the post-processing XPath
    /// queries.
    /// </summary>
    private static class XmlNames
    {
      public const string Root = "evvivan";

      public const string Section = "section";

      public const string Type = "type";
      public const string CircuitObjects = "circuit-objects";
      public const string SymbolGraphics = "symbol-graphics";
      public const string BinaryData = "binary-data";

      public const string Macro = "macro";

      public const string Group = "group";

      public const string TextBox = "text-box";
      public const string BackgroundImage = "bg-image";
      public const string Component = "component";
      public const string AutoSize = "auto-size";
      public const string IsLink = "is-link";
      public const string SymbolRef = "symbol-ref";

      public const string Symbol = "symbol";
      public const string Ident = "ident";
      public const string Width = "width";
      public const string Height = "height";

      public const string Img = "img";
      public const string X1 = "x1";
      public const string Y1 = "y1";
      public const string BinaryRef = "binary-ref";
      public const string Src = "src";
      public const string SymbolLayer = "symbol-layer";

      public const string BackgroundImageSizeMode = "bg-image-size-mode";

      public const string Text = "text";
    }

    /// <summary>
    /// Returns a <see cref="Stream">Stream</see> containing the XML which describes a given <see cref="Table2D">Table2D</see> in 
    /// the EvviVan XML format, using parameters for the conversion.
    /// </summary>
    /// <param name="table">The <see cref="Table2D">Table2D</see> instance to convert.</param>
    /// <param name="exportParams">The parameters to use for the export of the <c>Table2D</c>.</param>
    /// <param name="pidExport"><c>true</c> if the export should be performed according to the P&amp;ID export rules; otherwise <c>false</c>.</param>
    /// <param name="exportEmptyCells"><c>true</c> if empty <c>CellBase</c> instances should be exported; otherwise <c>false</c>.</param>
    /// <param name="convertMacroToGroup"><c>true</c> if Macros in the exported Table should be treated as groups; otherwise <c>false</c>.</param>
    /// <param name="convertTextBoxBackgroundImages"><c>true</c> if text-boxes with fixed background-images should be treated as components; otherwise <c>false</c>.</param>
    public static MemoryStream ExportAsClassicFTTableCirc(Table2D table, ref ToCircExportParams exportParams, bool pidExport = false,
        bool exportEmptyCells = true, bool convertMacroToGroup = false, bool convertTextBoxBackgroundImages = true)
    {
      try
      {
        if (table == null)
          return null;

        // Returns null only when both rows and columns are zero.
        if (table.Rows.Count == 0 && table.Columns.Count == 0)
          return null;

        // 1) get an in-memory FTTable from the Table2D
        FTTable.Table marcusTable = GetFTTable(table, ref exportParams, pidExport);

        // Runs before scaling because cell coordinates are computed from the unscaled layout.
        AddInternalLinkReferencesToFTTable(table, ref marcusTable, exportParams);

        // 2) scale the FTTable according to the export parameters
        ApplyScalingToFTTable(exportParams, ref marcusTable);

        // 3) get a XmlDocument as EvviVan circ from the FTTable
        XmlDocument circDoc = GetFluidDocFromFTTable(marcusTable, exportEmptyCells);

        // Runs before the text-box conversion, whose query matches both group and macro elements.
        if (convertMacroToGroup)
          ConvertMacroToGroup(circDoc);

        if (convertTextBoxBackgroundImages)
          ConvertTextBoxBackgroundImages(circDoc, table);

        // 4) return a Stream containing the XML
        return CreateFluidStream(circDoc, table, exportParams);
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Writes the root element by hand so the binary-data section comes before the rest of the
    /// content.
    /// </summary>
    private static MemoryStream CreateFluidStream(XmlDocument circDoc, Table2D table, ToCircExportParams exportParams)
    {
      MemoryStream ms = new MemoryStream();
      XmlWriterSettings xmlSettings = new XmlWriterSettings();
      xmlSettings.Indent = true;
      using (XmlWriter writer = XmlWriter.Create(ms, xmlSettings))
      {
        writer.WriteStartDocument();
        XmlElement root = circDoc.DocumentElement;
        writer.WriteStartElement(root.Name);
        foreach (XmlAttribute attr in root.Attributes)
          writer.WriteAttributeString(attr.Name, attr.Value);

        // NumberOfExportedRows is set by GetFTTable; with zero rows no images are written.
        if (exportParams.NumberOfExportedRows > 0)
          WriteEmbeddedImages(writer, table, exportParams.StartRow, exportParams.NumberOfExportedRows);

        // Writes the root's children after the image section, inside the root element opened
        // above.
        root.WriteContentTo(writer);
        writer.WriteEndDocument();
      }
      ms.Flush();
      // Rewinds so the caller reads from the start; the caller owns and disposes the stream.
      ms.Position = 0;
      return ms;
    }

    /// <summary>
    /// Returns a new <see ctype="Table"/> instance, that represents the given <paramref name="table"/>.
    /// <note type="implementnotes">
    /// The <see ctype="Table"/> is realized in memory.
    /// </note>
    /// </summary>
    /// <param name="table">The <see ctype="Table2D"/>.</param>
    /// <param name="exportParams">The <see cref="ToCircExportParams"/>.</param>
    /// <param name="pidExport"><c>true</c> if the export should be performed according to the P&amp;ID export rules; otherwise <c>false</c>.</param>
    private static FTTable.Table GetFTTable(Table2D table, ref ToCircExportParams exportParams, bool pidExport)
    {
      // create a stream      
      using (MemoryStream ms = new MemoryStream())
      {
        // retrieve a xml-document from the table
        int exportedRows;
        // The table reports how many rows it actually exported, which can be fewer than
        // NumberOfRows requested.
        XmlDocument xmlDoc = table.ToXmlDocument(pidExport, true, true, exportParams.StartRow, 
          exportParams.NumberOfRows, out exportedRows, false);

        // Stored in the ref parameter so later steps work on the rows actually exported.
        exportParams.NumberOfExportedRows = exportedRows;

        // save the xml-document as a stream
        xmlDoc.Save(ms);
        ms.Flush();
        // Rewinds the stream so the table loader reads from the start.
        ms.Position = 0;
        // load the stream as a FTTable
        return FTTable.Table.Load(ms);
      }
    }

    /// <summary>
    /// Checks for internal link-references and adds them to the FTTable if nescessary.
    /// </summary>
    /// <param name="table">The table to export.</param>
    /// <param name="marcusTable">The current FTTable.</param>
    /// <param name="exportParams">The export-parameter gathered earlier.</param>
    private static void AddInternalLinkReferencesToFTTable(Table2D table, ref FTTable.Table marcusTable, ToCircExportParams exportParams)
    {
      try
      {
        // Spans the exported rows and all columns; for example, StartRow 3 with 5 exported rows
        // covers rows 3 to 7.
        Range range = new Range(exportParams.StartRow, 0,
            exportParams.StartRow + exportParams.NumberOfExportedRows - 1, table.Columns.Count - 1);

        // Stops at once if this check on the range fails.
        if (!table.IsValidRange(range))
          return;

        foreach (Position pos in range.Positions)
        {
          TextCell tc = table.GetMainCell(pos) as TextCell;

          if (tc != null && tc.IsLink && tc.HasLinkReferences)
          {
            Position offset;
            if (table.GetCellPosition(tc, out offset))
            {
              // Hidden columns are not exported, so the column index moves left by the number
              // hidden before it; with 2 hidden before column 5 it becomes 3.
              int columnOffset = -1 * table.Columns.GetNumberOfHiddenColumnsBetween(0, offset.Column);
              // Rows become relative to the export start; for example, row 7 with StartRow 3
              // becomes row 3.
              Position newPos = offset.Offset(-1 * exportParams.StartRow, columnOffset);

              TableCell cell = marcusTable.getCell(newPos.Row, newPos.Column);
              CellText tcCell = cell as CellText;
              // Only text cells in the exported table get the reference string; other cell kinds
              // are skipped.
              if (tcCell != null)
                tcCell.LinkRefs = tc.GetLinkReferencesAsString();
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Scales the given FTTable by the given <paramref name="exportParams"/>.
    /// </summary>
    /// <param name="exportParams">The <see cref="ToCircExportParams"/> instance holding the scale settings.</param>
    /// <param name="marcusTable">The FTTable to scale.</param>
    private static void ApplyScalingToFTTable(ToCircExportParams exportParams, ref FTTable.Table marcusTable)
    {
      bool scaled = false;

      // scale width
      if (Math.Abs(exportParams.ScaleX) != 1)
      {
        marcusTable.setTableWidthRel(Math.Abs(exportParams.ScaleX), false);
        scaled = true;
      }

      // scale height
      if (Math.Abs(exportParams.ScaleY) != 1)
      {
        marcusTable.setTableHeightRel(Math.Abs(exportParams.ScaleY), false);
        scaled = true;
      }

      // change line "height"
      if (exportParams.AdditionalLineSpaceFacor != 0)
      {
        marcusTable.addToLineSpace(exportParams.AdditionalLineSpaceFacor);
        scaled = true;
      }

      // change cell width
      if (exportParams.AdditionalCellSpaceFactor != 0)
      {
        marcusTable.addToCellSpace(exportParams.AdditionalCellSpaceFactor);
        scaled = true;
      }

      // change font size
      if (exportParams.FontSizeFactor != 1)
      {
        marcusTable.recalcFontSize(exportParams.FontSizeFactor);
        scaled = true;
      }

      // The table is rebuilt only once, after all changes, and only if something changed.
      if (scaled)
        marcusTable.fixTable(true);
    }

    /// <summary>
    /// Gets an <see cref="XmlDocument"/> from the given FTTable <paramref name="marcusTable"/>.
    /// </summary>
    /// <param name="marcusTable">The FTTable to convert.</param>
    /// <param name="exportEmptyCells">A value indicating whether empty cells should be exported.</param>
    private static XmlDocument GetFluidDocFromFTTable(FTTable.Table marcusTable, bool exportEmptyCells)
    {
      // create a doc to store the table as fluid 2D-document
      XmlDocument circDoc = new XmlDocument();
      using (MemoryStream ms = new MemoryStream())
      {
        // export to memory
        marcusTable.Save(ms, exportEmptyCells);
        ms.Position = 0;
        // load the xml-doc in memory
        circDoc.Load(ms);
      }
      return circDoc;
    }

    private static void ConvertMacroToGroup(XmlDocument circDoc)
    {
      // Only the first macro in the circuit-objects section is renamed.
      string xpath = XmlNames.Root + "/" + XmlNames.Section + "[@type='" + XmlNames.CircuitObjects + "']/" + XmlNames.Macro;
      XmlNode node = circDoc.SelectSingleNode(xpath);
      if (node != null)
        RenameXmlNode(node, XmlNames.Group);
    }

    /// <summary>
    /// XML elements cannot be renamed, so a new element takes over the attributes and deep copies
    /// of the children and replaces the original in place. Returns null if the node is detached or
    /// the copy fails.
    /// </summary>
    private static XmlNode RenameXmlNode(XmlNode sourceNode, string targetName)
    {
      try
      {
        if (sourceNode == null)
          return null;

        if (sourceNode.OwnerDocument == null)
          return null;

        if (sourceNode.ParentNode == null)
          return null;

        XmlElement newNode = sourceNode.OwnerDocument.CreateElement(targetName);

        foreach (XmlAttribute attr in sourceNode.Attributes)
          newNode.SetAttribute(attr.Name, attr.Value);

        foreach (XmlNode childNode in sourceNode.ChildNodes)
          newNode.AppendChild(childNode.CloneNode(true));

        sourceNode.ParentNode.ReplaceChild(newNode, sourceNode);

        return newNode;
      }
      catch (Exception)
      {
      }
      return null;
    }

    private static void ConvertTextBoxBackgroundImages(XmlDocument circDoc, Table2D table)
    {
      // Matches text boxes with a background-image attribute directly under groups or macros in
      // the circuit-objects section.
      string xpath = XmlNames.Root + "/" + XmlNames.Section + "[@type='" + XmlNames.CircuitObjects + "']/*[self::" + XmlNames.Group + " or self::" + XmlNames.Macro + "]/" + XmlNames.TextBox + "[@" + XmlNames.BackgroundImage + "]";
      List<XmlNode> nodes = new List<XmlNode>();
      foreach (XmlNode selected in circDoc.SelectNodes(xpath))
        nodes.Add(selected);
      foreach (XmlNode node in nodes)
      {
        // A null result here makes the following attribute reads fail, and the exception leaves
        // the caller.
        XmlNode newNode = RenameXmlNode(node, XmlNames.Component);

        string imageRef = FTXMLHelper.GetAttribute(newNode, XmlNames.BackgroundImage);
        string symbolRef = FTXMLHelper.GetAttribute(newNode, XmlNames.SymbolRef);
        ImageSizeMode sizeMode = ImageSizeMode.Zoom;
        string sizeModeName = FTXMLHelper.GetAttribute(newNode, XmlNames.BackgroundImageSizeMode);
        // Only an explicit Stretch is kept, ignoring case; any other value, or none, becomes Zoom.
        if (string.Equals(sizeModeName, Enum.GetName(typeof(ImageSizeMode), ImageSizeMode.Stretch), StringComparison.OrdinalIgnoreCase))
          sizeMode = ImageSizeMode.Stretch;

        // remove not-supported attributes
        newNode.Attributes.RemoveNamedItem(XmlNames.AutoSize);
        newNode.Attributes.RemoveNamedItem(XmlNames.IsLink);
        newNode.Attributes.RemoveNamedItem((XmlNames.BackgroundImage));

        // The symbol reference is inserted into the query unescaped, so a quote in it breaks the
        // query.
        string symbolXPath = XmlNames.Root + "/" + XmlNames.Section + "[@type='" + XmlNames.SymbolGraphics + "']/" + XmlNames.Symbol + "[@" + XmlNames.Ident + "='" + symbolRef + "']";
        XmlNode symbolNode = circDoc.SelectSingleNode(symbolXPath);
        if (symbolNode != null)
        {
          double widthIdent;
          FTXMLHelper.GetAttribute(symbolNode, XmlNames.Width, out widthIdent);
          double heightIdent;
          FTXMLHelper.GetAttribute(symbolNode, XmlNames.Height, out heightIdent);

          // create img-element with same rect as symbol
          XmlElement imgElement = circDoc.CreateElement(XmlNames.Img);
          // A reference starting with "bin" counts as an embedded image id; anything else is a
          // file reference.
          CellImage ci = new CellImage { IsBinaryRef = imageRef.StartsWith("bin"), SizeMode = sizeMode };
          if (ci.IsBinaryRef)
            ci.BinaryRefName = imageRef;
          else
            ci.FileName = imageRef;

          Size size;
          // The image's actual size is used, so the img element can differ from the symbol's width
          // and height.
          using (Image img = table.ImageManager.GetImage(ci, new Size((int)widthIdent, (int)heightIdent)))
          {
            size = img.Size;
          }
          // Centered on the origin; a 40 by 20 image gets x1 = -20 and y1 = -10.
          imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.X1, -size.Width / 2d));
          imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Y1, -size.Height / 2d));
          imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Width, size.Width));
          imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Height, size.Height));
          if (ci.IsBinaryRef)
            imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.BinaryRef, imageRef));
          else
            imgElement.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, XmlNames.Src, imageRef));


          XmlNode textNode = symbolNode.SelectSingleNode(XmlNames.SymbolLayer + "/" + XmlNames.Text);
          // The symbol's text element is replaced by the image; with no text element the image is
          // never attached.
          if (textNode != null)
            textNode.ParentNode.ReplaceChild(imgElement, textNode);
        }
      }
    }

    private static void WriteEmbeddedImages(XmlWriter writer, Table2D table, int startRow, int numberOfRows)
    {
      bool sectionOpen = false;
      try
      {
        if (writer == null || table == null)
          return;

        // get references of embedded images
        List<string> embeddedImageIds = new List<string>();
        // Same row range as the link-reference step; only images in exported rows are written.
        Range range = new Range(startRow, 0, startRow + numberOfRows - 1, table.Columns.Count - 1);
        foreach (CellBase cell in table.MainCells)
          if (cell.BackgroundImage != null && cell.BackgroundImage.IsBinaryRef &&
              range.Contains(cell.Position))
            embeddedImageIds.Add(cell.BackgroundImage.BinaryRefName);

        // The binary-data section is written only when at least one embedded image is found.
        if (embeddedImageIds.Count > 0)
        {
          writer.WriteStartElement(XmlNames.Section);
          sectionOpen = true;
          writer.WriteAttributeString(XmlNames.Type, XmlNames.BinaryData);
          table.ImageManager.AppendEmbeddedImages(writer, embeddedImageIds.ToArray());
          writer.WriteEndElement();
          sectionOpen = false;
        }
      }
      catch (Exception)
      {
        // The images are dropped, but the section is closed so the content after it stays outside.
        if (sectionOpen)
          writer.WriteEndElement();
      }
    }
  }
}
