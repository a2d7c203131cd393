using System;
using System.Drawing;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
  /// <summary>
  /// This is the base class of all cells in a table.
  /// 
  /// It has a position within the table <see cref="Position"/> and a 
  /// size, which is specified in <see cref="RowSpan"/> and <see cref="ColSpan"/>.
  /// 
  /// The style of the cell is specified in the property <see cref="CellStyle"/>.
  /// 
  /// Each cell has a content. The content can be of any type and
  /// can be read with <see cref="Content"/>.
  /// </summary>
  public abstract class CellBase : IVisitableByTableVisitor
  {
    #region Fields

    #region Style

    /// <summary>
    /// Stays null until a cell-specific style is needed; a null value means the row style applies
    /// unchanged, which GetEffectiveCellStyle and IsEqualTo both depend on.
    /// </summary>
    protected CellStyle _cellStyle;
    #endregion 

    #endregion 

    #region Properties
    
    #region Table

    /// <summary>
    /// Returns the table to which the cell belongs.
    /// </summary>
    public Table2D Table { get; set; }

    #endregion 

    #region Position / Row / Column

    /// <summary>
    /// Returns the position of the cell in the table.
    /// </summary>
    public Position Position
    {
      // Falls back to (0, 0) when the cell has no table or the table cannot locate it, so a
      // detached cell reports row 0, column 0 rather than failing.
      get
      {
        Position pos;
        if (Table != null && Table.GetCellPosition(this, out pos))
          return pos;

        return new Position(0, 0);
      }
    }

    /// <summary>
    /// Returns the row of the cell.
    /// </summary>
    public int Row { get { return Position.Row; } }

    /// <summary>
    /// Returns the column of the cell.
    /// </summary>
    public int Column { get { return Position.Column; } } 

    #endregion 

    #region RowSpan

    /// <summary>
    /// Amount of rows spanned by this cell.
    /// </summary>
    public int RowSpan { get; private set; } 

    #endregion 

    #region ColSpan

    /// <summary>
    /// Amount of columns spanned by this cell.
    /// </summary>
    public int ColSpan { get; private set; } 

    #endregion 

    #region Width / Height

    /// <summary>
    /// Returns the width of the cell, summed over all columns it spans.
    /// </summary>
    public double Width
    {
      // Sums the widths of the columns starting at Column; a cell spanning 2 columns of widths 30
      // and 45 gives 75. Spans past the last column are not guarded against here.
      get
      {
        if (Table == null)
          return 0;

        double width = 0;
        for (int i = 0; i < ColSpan; i++)
          width += Table.Columns[Column + i].Width;

        return width;
      }
    }

    /// <summary>
    /// Returns the height of the cell, summed over all rows it spans.
    /// </summary>
    public double Height
    {
      // Sums the heights of the rows starting at Row, the same way Width sums columns.
      get
      {
        if (Table == null)
          return 0;

        double height = 0;
        for (int i = 0; i < RowSpan; i++)
          height += Table.Rows[Row + i].Height;

        return height;
      }
    } 

    #endregion 

    #region IsMergedCell

    /// <summary>
    /// Returns true if this is a merged cell, false otherwise.
    /// </summary>
    public bool IsMergedCell
    {
      get { return RowSpan > 1 || ColSpan > 1; }
    }

    #endregion

    #region Content

    /// <summary>
    /// Returns the content of the cell.
    /// </summary>
    public object Content { get; set; }
    #endregion

    #region Style-Properties
    #region HorizontalAlignment / VerticalAlignment

    /// <summary>
    /// Specifies the horizontal and vertical alignment of the cell.
    /// </summary>
    public HorizontalAlignment HorizontalAlignment { get; set; }
    public VerticalAlignment VerticalAlignment { get; set; }
    #endregion

    #region IsLink

    /// <summary>
    /// Specifies whether the cell content is a link.
    /// </summary>
    public bool IsLink { get; set; }
    #endregion

    #region BackgroundImage

    /// <summary>
    /// The image used for the background of the cell.
    /// </summary>
    public CellImage BackgroundImage { get; set; }
    #endregion
    
    #region CellStyle
    
    /// <summary>
    /// Returns the cell specific style.
    /// If no cell specific style has been set for this cell,
    /// a new one is created.
    /// </summary>
    public CellStyle CellStyle
    {
      // Reading this property creates a local style, so it turns a row-styled cell into one with
      // its own style; read _cellStyle directly to test for presence.
      get { return _cellStyle ?? (_cellStyle = new CellStyle()); }
      set 
      {
        // Null assignments are ignored, so the local style can never be cleared through this
        // setter.
        if (value != null)
          _cellStyle = value;
      }
    } 
    #endregion
    #endregion

    #region Borders

    public readonly CellBorderCollection Borders = new CellBorderCollection();

    #endregion

    #region Padding (distance from edge)

    public readonly CellSpacing Padding = new CellSpacing();

    #endregion
    #endregion

    #region Konstruktor / Destruktoren

    /// <summary>
    /// Spans start at 1 because Resize and the XML loader treat 1 as the minimum span.
    /// </summary>
    protected CellBase()
    {
      RowSpan = 1;
      ColSpan = 1;

      Content = null;
      HorizontalAlignment = HorizontalAlignment.left;
      VerticalAlignment = VerticalAlignment.top;
    }

    /// <summary>
    /// Copies style, borders, padding and image as separate objects so the copy can be edited
    /// without touching refCell. The copy keeps the same Table reference, but it reports position
    /// (0, 0) until that table can locate it.
    /// </summary>
    protected CellBase(CellBase refCell)
    {
      Table = refCell.Table;
      if (refCell._cellStyle != null)
        _cellStyle = refCell._cellStyle.CreateCopy();
      RowSpan = refCell.RowSpan;
      ColSpan = refCell.ColSpan;

      // Content is copied through the virtual CopyContent, so the derived class decides how deep
      // the copy goes.
      Content = refCell.CopyContent();

      IsLink = refCell.IsLink;

      HorizontalAlignment = refCell.HorizontalAlignment;
      VerticalAlignment = refCell.VerticalAlignment;

      if (refCell.BackgroundImage != null)
        BackgroundImage = refCell.BackgroundImage.CreateCopy();

      // Borders and Padding are readonly fields; they can only be replaced here, in the
      // constructor.
      Borders = refCell.Borders.CreateCopy();

      Padding = refCell.Padding.CreateCopy();
    }
    #endregion

    #region Members (abstract + virtuell)

    /// <summary>
    /// Returns a copy of this cell.
    /// </summary>
    /// <returns>A copy of this cell.</returns>
    public abstract CellBase CreateCopy();

    /// <summary>
    /// Returns a copy of the content of this cell.
    /// </summary>
    /// <returns>A copy of the content of this cell.</returns>
    public abstract object CopyContent();

    /// <summary>
    /// Appends the content of this cell to the supplied XML node.
    /// </summary>
    /// <param name="node">The XML node where this cell is appended to.</param>
    /// <param name="translateTildeTexts"></param>
    /// <param name="exportInternalLinkReferences"></param>
    /// <returns>Returns true if the content could be appended, false otherwise.</returns>
    protected abstract bool AppendContent(XmlNode node, bool translateTildeTexts, bool exportInternalLinkReferences);

    /// <summary>
    /// Loads the content of this cell from the supplied XML node.
    /// This is called by <see cref="Load"/>.
    /// </summary>
    /// <param name="node">The XML node to load the data from.</param>
    protected abstract void LoadContent(XmlNode node);

    public abstract void Accept(ITableVisitor visitor);

    #endregion

    #region Methoden

    /// <summary>
    /// Takes over the active borders of the supplied cell.
    /// </summary>
    /// <param name="cell">The cell whose active borders are taken over.</param>
    public void AdoptBordersFrom(CellBase cell)
    {
      // Only borders with a thickness above zero are taken over; inactive borders on the source
      // leave this cell's borders as they are.
      if (cell == null)
        return;

      try
      {
        if (cell.Borders.IsLeftActive)
          Borders.Left = cell.Borders.Left;
        if (cell.Borders.IsRightActive)
          Borders.Right = cell.Borders.Right;
        if (cell.Borders.IsTopActive)
          Borders.Top = cell.Borders.Top;
        if (cell.Borders.IsBottomActive)
          Borders.Bottom = cell.Borders.Bottom;
      }
      catch (Exception)
      {
      }
    }

    #region 1. Tabellenbasierte Funktionen

    /// <summary>
    /// Returns the effective cell style for this cell.
    /// 
    /// The effective cell style is merged from the style of the row
    /// and the style of the cell (<see cref="CellStyle"/>).
    /// 
    /// If the style cannot be determined, NULL is returned.
    /// </summary>
    /// <returns>A copy of the effective cell style.</returns>
    public CellStyle GetEffectiveCellStyle()
    {
      // Returns the row style when there is no local style, a copy of the local style when there
      // is no table, and otherwise the row style with the local style merged over it. Any
      // exception results in null.
      try
      {
        // If the cell has no own style, the style of the row is used
        if (_cellStyle == null && Table != null)
          return Table.Rows[Row].GetEffectiveCellStyle();

        // If there is nothing to inherit from we return a copy of this style    
        if (_cellStyle != null && Table == null)
          return _cellStyle.CreateCopy();

        // If we have something to inherit and to inherit from we need to 
        // produce a new CellStyle object that is effective
        CellStyle effectiveStyle = new CellStyle((string)null);

        // Merge row style
        if (Table != null && Row < Table.Rows.Count)
        {
          // The row style is merged first so that values from the cell style, merged afterwards,
          // take precedence.
          CellStyle rowStyle = Table.Rows[Row].GetEffectiveCellStyle();
          effectiveStyle.MergeStyles(rowStyle);
        }

        // Merge cell style
        effectiveStyle.MergeStyles(_cellStyle);

        return effectiveStyle;
      }
      catch (Exception)
      {
      }

      return null;
    }

    #endregion

    #region 1. Groesse

    /// <summary>
    /// Adapts the size of the cell to the supplied values.
    /// Each value smaller than 1 is set to 1.
    /// 
    /// Resizing of cells can only be done INTERNALLY by a table and should
    /// not be done externally, because the CellMatrix in the table would not be
    /// informed properly.
    /// </summary>
    /// <param name="newRowSpan">New amount of rows of this cell.</param>
    /// <param name="newColSpan">New amount of columns of this cell.</param>
    public void Resize(int newRowSpan, int newColSpan)
    {
      // Values of zero or below become 1, so Resize(0, -3) gives a 1x1 cell.
      RowSpan = (newRowSpan > 0) ? newRowSpan : 1;
      ColSpan = (newColSpan > 0) ? newColSpan : 1;
    }
    #endregion

    /// <summary>
    /// Style presence counts, so a null local style does not equal an explicit style even if the
    /// values match. Content is compared with object.Equals, and IsLink and BackgroundImage take no
    /// part in the comparison.
    /// </summary>
    public virtual bool IsEqualTo(CellBase other, bool checkPosition=true)
    {
      try
      {
        if (ReferenceEquals(other, null))
          return false;
        if (ReferenceEquals(other, this))
          return true;

        if (checkPosition && Row != other.Row)
          return false;
        if (checkPosition && Column != other.Column)
          return false;
        if (RowSpan != other.RowSpan)
          return false;
        if (ColSpan != other.ColSpan)
          return false;

        if(!Equals(Content, other.Content))
          return false;

        if ((_cellStyle == null && other._cellStyle != null)
          || (_cellStyle != null && other._cellStyle == null))
          return false;

        if (_cellStyle != null && !_cellStyle.IsEqualTo(other._cellStyle))
          return false;

        if (HorizontalAlignment != other.HorizontalAlignment)
          return false;

        if (VerticalAlignment != other.VerticalAlignment)
          return false;

        if (!Borders.IsEqualTo(other.Borders))
          return false;

        if (!Padding.IsEqualTo(other.Padding))
          return false;

        return true;
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// extend is added to ColSpan only in the written output; if ColSpan 2 and extend -1, then
    /// colspan 1 is written and so the attribute is omitted. A sum of zero or less writes no
    /// element and returns null.
    /// </summary>
    public XmlElement Save(XmlDocument circDoc, bool translateTildeTexts, int extend, bool exportInternalLinkReferences)
    {
      if (ColSpan + extend <= 0)
        return null;

      XmlElement cellElement = circDoc.CreateElement(Tags.Cell);

      try
      {
        // Belegt die Zelle mehr als eine Zeile, dann muss rowspan gesetzt werden
        if (RowSpan != 1)
          cellElement.AddAttribute(Tags.RowSpan, RowSpan);

        // Belegt die Zelle mehr als eine Spalte, dann muss colspan gesetzt werden
        if (ColSpan + extend != 1)
          cellElement.AddAttribute(Tags.ColSpan, ColSpan + extend);

        // Cell Spacing
        Padding.Save(cellElement, "padding");

        // Cell Borders
        Borders.Save(cellElement);

        // The return value of AppendContent is ignored; the element is returned even if the
        // content could not be appended.
        AppendContent(cellElement, translateTildeTexts, exportInternalLinkReferences);
      }
      catch (Exception)
      {
      }

      return cellElement;
    }

    /// <summary>
    /// Loads the cell from the supplied XML node.
    /// </summary>
    /// <param name="node"></param>
    public void Load(XmlNode node)
    {
      try
      {
        // RowSpan + ColSpan
        RowSpan = node.GetAttributeAsInt(Tags.RowSpan, 1);
        // Spans are read without clamping, so a value of 0 or a negative value in the XML is kept
        // as it is, unlike with Resize.
        ColSpan = node.GetAttributeAsInt(Tags.ColSpan, 1);

        // CellSpacing
        Padding.Load(node, "padding");

        // Cell Borders
        Borders.Load(node);
        
        //Inhaltliches Laden
        LoadContent(node);

      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// An attribute is written only when the value differs from the default that LoadStyles uses,
    /// so omitted attributes read back to the same values.
    /// </summary>
    protected virtual void AddStyles(XmlNode node)
    {  
      try
      {
        if (node == null || node.OwnerDocument == null) 
          return;

        // Cell Style
        if (_cellStyle != null)
          _cellStyle.Save(node);

        // horizontal alignment
        if (HorizontalAlignment != HorizontalAlignment.left)
          node.AddAttribute(Tags.HorizontalAlignment, HorizontalAlignment);
        // vertical alignment
        if (VerticalAlignment != VerticalAlignment.middle)
          node.AddAttribute(Tags.VerticalAlignment, VerticalAlignment);

        // Is Link
        if (IsLink)
          node.AddAttribute(Tags.IsLink, IsLink);

        // BackgroundImages
        if (BackgroundImage != null)
        {
          // only add it either local or binary
          if (BackgroundImage.IsBinaryRef)
            node.AddAttribute(Tags.BackgroundImage, BackgroundImage.BinaryRefName);
          else
            node.AddAttribute(Tags.BackgroundImage, BackgroundImage.FileName);


          // horizontal or vertical fill
          if (BackgroundImage.SizeMode != ImageSizeMode.Zoom)
            node.AddAttribute(Tags.BackgroundImageSizeMode, Enum.GetName(typeof(ImageSizeMode), ImageSizeMode.Stretch).ToLower());
        }
      }
      catch (Exception)
      {
      }
    }

    protected virtual void LoadStyles(XmlNode node)
    {  
      try
      {
        if (node == null || node.OwnerDocument == null) 
          return;

        // A local style is kept only when it differs from the default, so cells saved without
        // style attributes keep a null _cellStyle and follow the row.
        CellStyle cellStyle = new CellStyle();
        cellStyle.Load(node);
        if (!cellStyle.IsEqualTo(CellStyle.DefaultStyle))
          _cellStyle = cellStyle;

        HorizontalAlignment = (HorizontalAlignment)node.GetAttributeAsEnum(Tags.HorizontalAlignment, HorizontalAlignment.left);
        VerticalAlignment = (VerticalAlignment)node.GetAttributeAsEnum(Tags.VerticalAlignment, VerticalAlignment.middle);

        IsLink = node.GetAttributeAsBool(Tags.IsLink, false);

        LoadBackgroundImage(node);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The attribute value is a binary reference when a binary-data section somewhere in the
    /// document has an ident that matches it; otherwise it is treated as a file name.
    /// </summary>
    private void LoadBackgroundImage(XmlNode node)
    {
      try
      {
        if (node == null) 
          return;

        if (node.OwnerDocument == null) 
          return;

        // Gets the ref. to the background image (in the table)
        var backgroundImageValue = node.GetAttribute(Tags.BackgroundImage, "");

        if (string.IsNullOrEmpty(backgroundImageValue)) 
          return;

        // Gets the size mode of the image
        var backgroundImageSizeMode = (ImageSizeMode)node.GetAttributeAsEnum(Tags.BackgroundImageSizeMode, ImageSizeMode.Zoom);
      
        // Returns the XML element in the DOM that holds the binary data links to this background image
        XmlNode element = null;
        // The XPath begins with "//" and so searches the whole owner document, not only this
        // cell's subtree.
        XmlNodeList binaries = node.OwnerDocument.SelectNodes("//section[@type='binary-data']/binary");
        if (binaries != null)
        {
          foreach (XmlNode binary in binaries)
          {
            if (binary.GetAttribute(Tags.Ident, "") == backgroundImageValue)
            {
              element = binary;
              break;
            }
          }
        }

        CellImage backgroundImage = new CellImage
        {
          SizeMode = backgroundImageSizeMode
        };

        // if we found the reference, then means it's from the binary
        if (element != null)
        {
          backgroundImage.IsBinaryRef = true;
          backgroundImage.BinaryRefName = backgroundImageValue;
        }
        else
        {
          backgroundImage.IsBinaryRef = false;
          backgroundImage.FileName = backgroundImageValue;
        }

        BackgroundImage = backgroundImage;
      }
      catch (Exception)
      {
      }
    }

    #region Color-Texterweiterungen
    public Color FontColor
    {
      get { return GetEffectiveCellStyle().FontColor; }
      // When there is no local style, setting the default color does nothing, so no local style
      // gets created just to hold a default value.
      set 
      {
        // Nur bei einer Aenderung wird ein lokaler Stil angelegt
        if (_cellStyle == null)
          if (value.ToArgb() == CellStyle.DefaultStyle.FontColor.ToArgb())
            return;
        
        CellStyle.FontColor = value;
      }
    }

    public Color BackgroundColor
    {
      get { return GetEffectiveCellStyle().FillColor; }
      set 
      {
        // Nur bei einer Aenderung wird ein lokaler Stil angelegt
        if (_cellStyle == null)
          if (value.ToArgb() == CellStyle.DefaultStyle.FillColor.ToArgb())
            return;
        
        CellStyle.FillColor = value;
      }
    }

    /// <summary>
    /// Returns the given border color, if it's not transparent.
    /// Otherwise it returns the effective border color.
    /// </summary>
    /// <param name="borderColor"></param>
    /// <returns></returns>
    public Color GetEffectiveBorderColor(Color borderColor)
    {
      // Colors are compared by ARGB, so any fully transparent color that matches
      // Color.Transparent's ARGB value falls back to the style's border color.
      if (borderColor.ToArgb() != Color.Transparent.ToArgb())
        return borderColor;

      return GetEffectiveCellStyle().BorderColor;
    }
    #endregion

    #region Hintergrund-Image-Methoden

    /// <summary>
    /// Sets the background image of the cell with the supplied file name.
    /// </summary>
    /// <param name="imageFileName">The filename of the new background image. It need not exist.</param>
    /// <returns>Returns true if the operation succeeded, false otherwise.</returns>
    public bool SetBackgroundImage(string imageFileName)
    {
      try
      {
        // GetFullPath makes the name absolute against the current directory; an invalid path
        // throws inside the try block and the method returns false.
        BackgroundImage = new CellImage
        {
          SizeMode  = ImageSizeMode.Zoom,
          FileName  = System.IO.Path.GetFullPath(imageFileName),
          IsBinaryRef = false
        };

        return true;
      }
      catch (Exception)
      { }

      return false;
    }
    #endregion

    #region Hintergrund-Image-Methoden

    /// <summary>
    /// Removes an existing background image.
    /// </summary>
    public void RemoveBackgroundImage()
    {
      try
      {
        BackgroundImage = null;
      }
      catch (Exception)
      {
      }
    }
    #endregion

    #endregion
    #region Klasse Tags

    private static class Tags
    {
      public const string Cell = "cell";
      public const string RowSpan = "rowspan";
      public const string ColSpan = "colspan";
      public const string HorizontalAlignment = "halign";
      public const string VerticalAlignment = "valign";
      public const string IsLink = "is-link";
      public const string BackgroundImage = "background-image";

      // Binary Data Tags
      public const string Section = "section";
      public const string Type = "type";
      public const string BinaryData = "binary-data";
      public const string Binary = "binary";
      public const string Ident = "ident";
      public const string BackgroundImageSizeMode = "bg-image-size-mode";

      public const string Padding = "padding";
    }
    #endregion
  }
}
