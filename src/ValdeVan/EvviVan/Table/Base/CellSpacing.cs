using System;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
  /// <summary>
  /// Hold spacing information for layout containers.
  ///
  /// It mainly defines the padding between the borders of a 
  /// cell and the border of the top layout container that holds it, if:
  /// 1) the cell has no borders defined
  /// 2) the determined inner cell padding is smaller than the one defined here.
  /// 
  /// This way it is possible to add additional margins (e.g. making text at the edge of a cell
  /// more readable)
  /// 
  /// It has been extracted from the CellBase class to have
  /// it loosly coupled in case moving it out to the .net framework is desired.
  /// </summary>
  public class CellSpacing
  {
    private double _left;

    public double Left
    {
      get { return _left; }
      set { _left = value; }
    }
    
    private double _top;
    public double Top
    {
      get { return _top; }
      set { _top = value; }
    }

    private double _right;
    public double Right
    {
      get { return _right; }
      set { _right = value; }
    }

    private double _bottom;
    public double Bottom
    {
      get { return _bottom; }
      set { _bottom = value; }
    }

    public double All
    {
      set
      {
        Left = value;
        Top = value;
        Right = value;
        Bottom = value;
      }
    }

    #region Constructors
    public CellSpacing()
    {
    }

    /// <summary>
    /// Creates a copy of a cell spacing definition.
    /// </summary>
    /// <param name="refSpacing"></param>
    protected CellSpacing(CellSpacing refSpacing)
    {
      _left = refSpacing._left;
      _top = refSpacing._top;
      _right = refSpacing._right;
      _bottom = refSpacing._bottom;
    }
    #endregion

    /// <summary>
    /// Creates a copy of this cell spacing.
    /// </summary>
    /// <returns>A copy of this cell spacing.</returns>
    public CellSpacing CreateCopy()
    {
      return new CellSpacing(this);
    }


    #region Functions

    /// <summary>
    /// Determines if this cell spacing equals another one.
    /// </summary>
    /// <param name="other">The other cell spacing to check.</param>
    /// <returns>Returns true if the cell spacings are equal, false otherwise.</returns>
    public bool IsEqualTo(CellSpacing other)
    {
      try
      {
        if (ReferenceEquals(other, null))
          return false;
        if (ReferenceEquals(other, this))
          return true;

        if (Left != other.Left)
          return false;
        if (Top != other.Top)
          return false;
        if (Right != other.Right)
          return false;
        if (Bottom != other.Bottom)
          return false;
        return true;
      }
      catch (Exception)
      { }
      return false;
    }

    /// <summary>
    /// Appends the content of this FTable2D spacing to the supplied XML node.
    /// </summary>
    /// <param name="xmlNode">The XML node where this FTable2D spacing is appended to.</param>
    /// <param name="prefix"></param>
    /// <returns>Returns true if the XML node could be appended, false otherwise.</returns>
    public bool Save(XmlNode xmlNode, string prefix)
    {
      try
      {
        if (xmlNode == null || xmlNode.OwnerDocument == null) 
          return false;

        string p = getPrefixString(prefix);

        // Direction equal to 0 are left out; Load reads missing sides back as 0.
        if (Left != 0)
          xmlNode.AddAttribute(p + Tags.Left, Left);
        if (Top != 0)
          xmlNode.AddAttribute(p + Tags.Top, Top);
        if (Right != 0)
          xmlNode.AddAttribute(p + Tags.Right, Right);
        if (Bottom != 0)
          xmlNode.AddAttribute(p + Tags.Bottom, Bottom);

        return true;
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// Loads the content of this cell spacing from the supplied XML node.
    /// </summary>
    /// <param name="xmlNode">The XML node to load the data from.</param>
    /// <param name="prefix"></param>
    public bool Load(XmlNode xmlNode, string prefix)
    {
      try
      {
        // Every side is reset, so an attribute missing from the XML sets that side to 0 instead of
        // leaving the previous value.
        if (xmlNode == null)
          return false;

        string p = getPrefixString(prefix);

        Left = xmlNode.GetAttributeAsDouble(p + Tags.Left, 0);
        Top = xmlNode.GetAttributeAsDouble(p + Tags.Top, 0);
        Right = xmlNode.GetAttributeAsDouble(p + Tags.Right, 0);
        Bottom = xmlNode.GetAttributeAsDouble(p + Tags.Bottom, 0);

        return true;
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// A prefix of "padding" gives attribute names such as "padding-left". A null or empty prefix
    /// gives plain "left".
    /// </summary>
    private static string getPrefixString(string prefix)
    {
      string p = "";
      if (!String.IsNullOrEmpty(prefix))
        p = prefix + "-";
      return p;
    }
    #endregion

    #region Debug

    public override string ToString()
    {
      return String.Format("Left: {0} Top: {1} Right: {2} Bottom: {3}", _left, _top, _right, _bottom);
    }
    #endregion
    #region Tags

    private static class Tags
    {
      /// <summary>
      /// These are mutable static fields, not constants, so assigning to them changes the attribute
      /// names for every instance.
      /// </summary>
      public static string Left = "left";
      public static string Top = "top";
      public static string Right = "right";
      public static string Bottom = "bottom";
    }
    #endregion
  }
}
