/*
 * Extends the base column properties with a heading, a combine flag and a group function, and
 * carries them through copying, XML save and load, and equality. Save, Load and IsEqualTo call the
 * base class first and return false as soon as it fails. Empty or default values are not written,
 * and loading restores the same defaults when the attributes are absent.
 */
namespace ValdeVan.EvviVan.FlexList.Base
{
  using System;
  using System.Xml;

  using ValdeVan.Common.Extensions;
  using ValdeVan.EvviVan.Table.Base;

  public class FlexListColumnProperties : ColumnProperties
  {
    private string m_Heading;
    private string m_groupFunction;

    public string Heading
    {
      // Never returns null: a null field becomes an empty string on first read, and the setter
      // maps null to empty.
      get { return this.m_Heading ?? (this.m_Heading = ""); }
      set { this.m_Heading = value ?? ""; }
    }

    public bool Combine { get; set; }

    public string GroupFunction
    {
      get { return m_groupFunction ?? (m_groupFunction = ""); }
      set { m_groupFunction = value ?? ""; }
    }

    /// <summary>
    /// Attribute names shared by Save and Load; renaming one means files already saved no longer
    /// load that value.
    /// </summary>
    private static class XmlAttributes
    {
      public const string Heading = "heading";
      public const string Combine = "combine";
      public const string GroupFunction = "group-func";
    }

    public FlexListColumnProperties()
    { }

    /// <summary>
    /// Copies the base state first, then the three extra values; CreateCopy relies on this
    /// constructor.
    /// </summary>
    protected FlexListColumnProperties(FlexListColumnProperties columnProperties)
      : base(columnProperties)
    {
      this.Heading = columnProperties.Heading;
      this.Combine = columnProperties.Combine;
      this.GroupFunction = columnProperties.GroupFunction;
    }

    public override IColumnProperties Create()
    {
      return new FlexListColumnProperties();
    }

    public override IColumnProperties CreateCopy()
    {
      return new FlexListColumnProperties(this);
    }

    public override bool Save(XmlNode currentNode)
    {
      try
      {
        if (!base.Save(currentNode))
        {
          return false;
        }

        // An empty heading, a false Combine or an empty group function writes no attribute, and
        // Load falls back to exactly those defaults.
        if (!string.IsNullOrEmpty(this.m_Heading))
        {
          currentNode.AddAttribute(XmlAttributes.Heading, this.m_Heading);
        }

        if (this.Combine)
        {
          currentNode.AddAttribute(XmlAttributes.Combine, this.Combine);
        }

        if (!string.IsNullOrEmpty(this.m_groupFunction))
        {
          currentNode.AddAttribute(XmlAttributes.GroupFunction, this.m_groupFunction);
        }

        return true;
      }
      catch (Exception)
      {
        // ignore errors
      }

      // Any exception, possibly after the base attributes were already added to the node, ends in
      // false.
      return false;
    }

    public override bool Load(XmlNode currentNode)
    {
      try
      {
        if (!base.Load(currentNode))
        {
          return false;
        }

        // Missing attributes become "", false and "", matching what Save leaves out, so a save and
        // load round trip keeps the object equal.
        this.Heading = currentNode.GetAttribute(XmlAttributes.Heading, "");
        this.Combine = currentNode.GetAttributeAsBool(XmlAttributes.Combine, false);
        this.GroupFunction = currentNode.GetAttribute(XmlAttributes.GroupFunction, "");

        return true;
      }
      catch (Exception)
      {
        // ignore errors
      }

      return false;
    }

    /// <summary>
    /// Null or another column type counts as unequal; strings compare ordinally, so a heading
    /// differing only in case is unequal.
    /// </summary>
    public override bool IsEqualTo(IColumnProperties columnProperties)
    {
      try
      {
        FlexListColumnProperties other = columnProperties as FlexListColumnProperties;
        if (ReferenceEquals(null, other))
        {
          return false;
        }

        if (ReferenceEquals(this, other))
        {
          return true;
        }

        if (!base.IsEqualTo(other))
        {
          return false;
        }

        if (!string.Equals(this.Heading, other.Heading, StringComparison.Ordinal))
        {
          return false;
        }

        if (this.Combine != other.Combine)
        {
          return false;
        }

        if (!string.Equals(this.GroupFunction, other.GroupFunction, StringComparison.Ordinal))
        {
          return false;
        }

        return true;
      }
      catch (Exception)
      {
        // ignore errors
      }

      return false;
    }
  }
}
