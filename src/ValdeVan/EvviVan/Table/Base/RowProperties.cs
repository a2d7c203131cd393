/*
 * Holds one row's height, visibility and optional cell style, and writes and reads them as
 * attributes of a row XML node. Styles are registered with or looked up in the owner table when
 * there is one. Create and CreateCopy let a RowCollection use one instance as a prototype for new
 * rows.
 */
namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Xml;
  using ValdeVan.Common.Extensions;

  /// <summary>
  /// Represents a row, which belongs to a Table2D.
  /// </summary>
  public class RowProperties : IRowProperties {
    /// <summary>
    /// Used by the constructor and as the Load fallback when the height attribute is absent; being
    /// static and writable, a change affects rows created or loaded afterwards.
    /// </summary>
    public static double DefaultRowHeight = 20;

    public RowProperties(Table2D ownerTable) {
      m_OwnerTable = ownerTable;

      Height = DefaultRowHeight;
      Visible = true;
    }
    
    /// <summary>
    /// Copies the raw m_Height rather than Height, which would be 0 for a hidden row. The style
    /// goes through the CellStyle setter, so it is registered with newOwnerTable.
    /// </summary>
    protected RowProperties(RowProperties rowProperties, Table2D newOwnerTable) {
      m_OwnerTable = newOwnerTable;
      Visible = rowProperties.Visible;
      m_Height = rowProperties.m_Height;
      CellStyle = rowProperties.m_CellStyle;
    }

    private static class XmlTags {
      public const string Style = "style";
      public const string Height = "height";
      public const string Visible = "visible";
    }

    #region Properties

    private double m_Height;
    private bool m_Visible;
    private CellStyle m_CellStyle;

    private readonly Table2D m_OwnerTable;

    public bool Visible {
      get {
        return m_Visible;
      }
      set {
        m_Visible = value;
      }
    }

    /// <summary>
    /// Hidden rows report 0, which keeps them out of RowCollection.TotalHeight while the stored
    /// height is kept for when they are shown again; negative input is clamped, e.g. -5 stores 0.
    /// </summary>
    public double Height {
      get {
        if (m_Visible) {
          return m_Height;
        } else {
          return 0;
        }
      }
      set {
        m_Height = value >= 0 ? value : 0;
      }
    }

    public CellStyle CellStyle {
      get {
        return m_CellStyle;
      }
      set {
        m_CellStyle = value;

        // Table is only passed if a row is bound (inserted in the Table2D)
        if (m_OwnerTable != null) {
          m_OwnerTable.AddOrUpdateStyle(m_CellStyle);
        }
      }
    }

    #endregion
    #region Archiving

    /// <summary>
    /// Save a row and its properties in document.
    /// </summary>
    public bool Save(XmlNode rowNode) {
      // An XmlDocument node has no owner document, so nothing is written and false is returned.
      if (rowNode.OwnerDocument == null) {
        return false;
      }

      try {
        if (m_CellStyle != null) {
          rowNode.AddAttribute(XmlTags.Style, m_CellStyle.Name);
        }
        
        // The raw height is written, so hidden rows keep it; visible is written only when false,
        // matching the true default in Load.
        rowNode.AddAttribute(XmlTags.Height, m_Height);

        if (!Visible) {
          rowNode.AddAttribute(XmlTags.Visible, Visible);
        }
      } catch (Exception) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Load information for a row from nodes in a document.
    /// </summary>
    public bool Load(XmlNode rowNode) {
      try {
        var styleName = rowNode.GetAttribute(XmlTags.Style, "");

        // Font property objects need to be explicitely bound 
        if (m_OwnerTable != null) {
          // Set through the field, not the setter, so the looked-up style is not registered again;
          // without an owner the previous style stays.
          m_CellStyle = m_OwnerTable.GetStyle(styleName);
        }

        // Goes through the setter, so a negative stored height loads as 0. An exception returns
        // false with earlier fields already changed.
        Height = rowNode.GetAttributeAsDouble(XmlTags.Height, DefaultRowHeight);
        Visible = rowNode.GetAttributeAsBool(XmlTags.Visible, true);
      } catch (Exception) {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Retrieve all effective cell attributes as one cell style.
    /// </summary>
    public CellStyle GetEffectiveCellStyle() {
      // Without a row style the table style is copied; without an owner the row style is copied;
      // with both, the table style is merged first and the row style after it into a new style.
      // Null comes back on an exception.
      try {
        if (m_CellStyle == null && m_OwnerTable != null) {
          return m_OwnerTable.CellStyle.CreateCopy();
        }

        if (m_CellStyle != null && m_OwnerTable == null) {
          return m_CellStyle.CreateCopy();
        }

        var rowStyle = new CellStyle(null);

        if (m_OwnerTable != null) {
          var tableStyle = m_OwnerTable.CellStyle;
          rowStyle.MergeStyles(tableStyle);
        }

        rowStyle.MergeStyles(m_CellStyle);
        return rowStyle;
      } catch (Exception) {
        return null;
      }
    }

    public bool HasCellStyle(string name) {
      try {
        if (m_CellStyle == null) {
          return false;
        }

        if (string.IsNullOrEmpty(name)) {
          return false;
        }

        // Compared without regard to case, so "Header" matches a style named "HEADER".
        if (name.Equals(m_CellStyle.Name, StringComparison.OrdinalIgnoreCase)) {
          return true;
        }
      } catch (Exception) {
        // ignored
      }

      return false;
    }

    /// <summary>
    /// Check both rows for equality in terms of "style" only.
    /// </summary>
    public bool IsEqualTo(IRowProperties rowProperties) {
      // Compares visibility, raw heights within 0.001 (e.g. 20.0005 equals 20) and styles via
      // CellStyle.IsEqualTo. The owner table is ignored, and any argument that is not a
      // RowProperties is unequal.
      try {
        var row = rowProperties as RowProperties;

        if (ReferenceEquals(null, row)) {
          return false;
        }

        if (ReferenceEquals(this, row)) {
          return true;
        }

        if (Visible != row.Visible) {
          return false;
        }

        if (Math.Abs(m_Height - row.m_Height) > 0.001) {
          return false;
        }

        if (m_CellStyle == null && row.m_CellStyle != null) {
          return false;
        }

        if (m_CellStyle != null && row.m_CellStyle == null) {
          return false;
        }

        if (m_CellStyle != null && !m_CellStyle.IsEqualTo(row.m_CellStyle)) {
          return false;
        }
      } catch (Exception) {
        return false;
      }

      return true;
    }
    #endregion
    #region Creation Functions

    public virtual IRowProperties Create(Table2D ownerTable) {
      return new RowProperties(ownerTable);
    }

    public virtual IRowProperties CreateCopy(Table2D newOwnerTable = null) {
      // if owner table is not explicitely specified, use the one of the current properties
      return new RowProperties(this, newOwnerTable ?? m_OwnerTable);
    }

    #endregion
  }
}
