/*
 * A text cell that also carries the IDs of the objects behind its content. When the cell's content
 * is written to XML, the base content is appended first. If there are IDs and a text child element
 * exists, the IDs are then added to that element as one attribute. Copies share the ID array with
 * their template. Equality requires the same IDs in the same order before the base comparison
 * runs.
 */
using System;
using ValdeVan.Common;
using System.Xml;
using ValdeVan.Common.Extensions;
using System.Linq;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class FlexListResultCell : TextCell
  {
    #region static readonly fields

    private static class CReportContentEntryAccessString
    {
      public static string TagName          = "object-ids";
    }

    #endregion

    #region Private properties

    private long[] m_FtObjectIDs;

    #endregion

    #region Public properties

    public long[] FtObjectIDs
    {
      // The getter replaces null with an empty array and stores it, so callers never see null.
      // Assigning null resets the IDs to that state.
      get { return m_FtObjectIDs ?? (m_FtObjectIDs = new long[] { }); }
      set { m_FtObjectIDs = value; }
    }

    #endregion Public properties

    /// <summary>
    /// Starts with no IDs, since only the protected constructor copies them from a template.
    /// </summary>
    public FlexListResultCell(TextCell template)
      : base(template)
    { }

    protected FlexListResultCell(FlexListResultCell template)
      : base(template)
    {
      // The array reference is shared, not duplicated, so changing an element through one cell
      // changes the other.
      m_FtObjectIDs = template.m_FtObjectIDs;
    }

    public override CellBase CreateCopy() => new FlexListResultCell(this);

    protected override bool AppendContent(XmlNode cellNode, bool translateTildeTexts, bool exportInternalLinkReferences)
    {
      try
      {
        if (base.AppendContent(cellNode, translateTildeTexts, exportInternalLinkReferences) == false)
          return false;

        // With no IDs or no text element, the base content stands unchanged and the call still
        // returns true.
        if (m_FtObjectIDs != null && m_FtObjectIDs.Length > 0)
        {
          XmlNode textElement = cellNode.SelectSingleNode(XmlElements.text);
          if (textElement != null)
          {
            // Each ID is prefixed with O and the results are joined by semicolons, so IDs 12 and
            // 34 give O12;O34.
            string objectIDsString = 'O' + string.Join(";O",
                  Array.ConvertAll<long, string>(m_FtObjectIDs,
                         delegate(long item) { return item.ToString(); }));
            textElement.AddAttribute(CReportContentEntryAccessString.TagName, objectIDsString);
          }
        }
        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    public override bool IsEqualTo(CellBase other, bool checkPosition = true)
    {
      try
      {
        FlexListResultCell otherCell = other as FlexListResultCell;

        if (ReferenceEquals(null, otherCell))
          return false;

        if (ReferenceEquals(otherCell, this))
          return true;

        // compare FtObjectIDs:
        if (FtObjectIDs.Length != otherCell.FtObjectIDs.Length)
          return false;

        for (int i = 0; i < FtObjectIDs.Length; i++)
          if (FtObjectIDs[i] != otherCell.FtObjectIDs[i])
            return false;

        return base.IsEqualTo(otherCell, checkPosition);
      }
      catch (Exception)
      {
      }
      return false;
    }
  }
}
