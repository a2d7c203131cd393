/*
 * Holds the four optional borders of a table cell and reads or writes them as a "borders" child
 * element. A side counts as active only when its border exists and has a thickness above zero.
 * Save writes only the active sides and skips the element when none is active. Load clears every
 * side before reading, so a node without "borders" leaves the cell without borders. CreateCopy
 * copies each existing side separately, and IsEqualTo compares the sides one by one.
 */
using System;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
  /// <summary>
  /// This class represents a collection of cell borders.
  /// </summary>
  public class CellBorderCollection
  {
    #region Constructors

    public CellBorderCollection()
    {
    }

    /// <summary>
    /// Creates a copy of an existing border collection.
    /// </summary>
    /// <param name="refColl">Existing border collection to copy.</param>
    protected CellBorderCollection(CellBorderCollection refColl)
    {
      // An exception from a side's CreateCopy is swallowed, and that side and every later side
      // stay null in the copy.
      try
      {
        // The private fields are read instead of the properties because the Left getter would
        // create an empty border on the source, and the copy would then gain a side the source
        // never had.
        if (refColl._left != null) _left = refColl._left.CreateCopy();
        if (refColl._right != null) _right = refColl._right.CreateCopy();
        if (refColl._top != null) _top = refColl._top.CreateCopy();
        if (refColl._bottom != null) _bottom = refColl._bottom.CreateCopy();
      }
      catch (Exception)
      {
      }
    }
    #endregion

    public CellBorderCollection CreateCopy()
    {
      return new CellBorderCollection(this);
    }


    #region Member

    #region Left

    /// <summary>
    /// Stays null until a border is assigned or Left is read; IsLeftActive treats null as "no
    /// border".
    /// </summary>
    private CellBorder _left;
    public CellBorder Left
    {
      // Reading Left creates a default border when none exists, so code that only needs to test a
      // side should use IsLeftActive.
      get { return _left ?? (_left = new CellBorder()); }
      set { _left = value; }
    }

    public bool IsLeftActive
    {
      // Example: a border that exists with Thickness 0 reports false here, so Save leaves it out
      // and AdoptBordersFrom does not take it over.
      get { return _left != null ? _left.Thickness > 0 : false; }
    }
    #endregion

    #region Right

    private CellBorder _right;
    public CellBorder Right
    {
      get { return _right ?? (_right = new CellBorder()); }
      set { _right = value; }
    }

    public bool IsRightActive
    {
      get { return _right != null ? _right.Thickness > 0 : false; }
    }
    #endregion

    #region Top

    private CellBorder _top;
    public CellBorder Top
    {
      get { return _top ?? (_top = new CellBorder()); }
      set { _top = value; }
    }

    public bool IsTopActive
    {
      get { return _top != null ? _top.Thickness > 0 : false; }
    }
    #endregion

    #region Bottom

    private CellBorder _bottom;
    public CellBorder Bottom
    {
      get { return _bottom ?? (_bottom = new CellBorder()); }
      set { _bottom = value; }
    }

    public bool IsBottomActive
    {
      get { return _bottom != null ? _bottom.Thickness > 0 : false; }
    }
    #endregion

    #region Functions

    /// <summary>
    /// Saves the border collection as XmlElement.
    /// </summary>
    /// <param name="node">XmlNode object where this collection is appended as a new child.</param>
    public void Save(XmlNode node)
    {
      try
      {
        if (node == null || node.OwnerDocument == null) 
          return;

        // When no side is active, nothing is appended, so a cell without borders adds no "borders"
        // element to the XML.
        if (!IsLeftActive && !IsRightActive && !IsTopActive && !IsBottomActive)
          return;

        XmlElement bordersElement = node.OwnerDocument.CreateElement("borders");
        
        // The field can be used directly because IsLeftActive has just shown it is not null.
        if (IsLeftActive)
          _left.Save(bordersElement, "left");
        
        if (IsRightActive)
          _right.Save(bordersElement, "right");

        if (IsTopActive)
          _top.Save(bordersElement, "top");
        
        if (IsBottomActive)
          _bottom.Save(bordersElement, "bottom");

        node.AppendChild(bordersElement);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Loads the border collection from an XmlElement.
    /// </summary>
    /// <param name="parentNode">XmlNode object from which this collection is created.</param>
    public bool Load(XmlNode parentNode)
    {
      try
      {
        // Clearing first keeps earlier values from surviving when the node has no "borders" child
        // or a side is missing from it.
        Left = Right = Top = Bottom = null;

        // search the child element borders!
        XmlNode bordersElement = parentNode.SelectSingleNode("borders");
        if (bordersElement == null)
          return true;

        Left = CellBorder.Load(bordersElement, "left");
        Right = CellBorder.Load(bordersElement, "right");
        Top = CellBorder.Load(bordersElement, "top");
        Bottom = CellBorder.Load(bordersElement, "bottom");

        return true;
      }
      catch (Exception)
      {
      }

      // Reached only when an exception was thrown while loading, for example when parentNode is
      // null.
      return false;
    }

    /// <summary>
    /// Compares this with another object.
    /// </summary>
    /// <param name="other">Other object of type CellBorderCollection.</param>
    /// <returns>True if equal, false if not equal.</returns>
    public bool IsEqualTo(CellBorderCollection other)
    {
      try
      {
        if (ReferenceEquals(other, null))
          return false;
        if (ReferenceEquals(other, this))
          return true;

        // Activity is compared first. The Left getter then creates a default border on either
        // collection that had none, so a comparison can fill empty sides of both instances.
        if (IsLeftActive != other.IsLeftActive)
          return false;
        if (!Left.IsEqualTo(other.Left))
          return false;

        if (IsRightActive != other.IsRightActive)
          return false;
        if (!Right.IsEqualTo(other.Right))
          return false;

        if (IsTopActive != other.IsTopActive)
          return false;
        if (!Top.IsEqualTo(other.Top))
          return false;

        if (IsBottomActive != other.IsBottomActive)
          return false;
        if (!Bottom.IsEqualTo(other.Bottom))
          return false;

        return true;
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// Sets the borders to the supplied new border
    /// </summary>
    /// <param name="newBorder"></param>
    public void SetAllBorders(CellBorder newBorder)
    {
      // All four sides get the same instance, so a later change to one side's border also shows on
      // the other three. Passing null clears every side.
      Left = newBorder;
      Right = newBorder;
      Top = newBorder;
      Bottom = newBorder;
    }
    #endregion
    #endregion

    #region Tags

    private static class Tags
    {
      public const string cell = "cell";
      public const string rowspan = "rowspan";
      public const string colspan = "colspan";
      public const string color = "color";
      public const string halign = "halign";
      public const string valign = "valign";

      public const string borders = "borders";
      public const string left = "left";
      public const string right = "right";
      public const string top = "top";
      public const string bottom = "bottom";

      // Binary Data Tags
      public const string Type = "type";
      public const string binaryData = "binary-data";
      public const string binary = "binary";
      public const string ident = "ident";
      public const string backgroundImageSizeMode = "bg-image-size-mode";
    }
    #endregion

  }
}
