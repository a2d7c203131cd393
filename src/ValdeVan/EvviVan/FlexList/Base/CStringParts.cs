/*
 * Splits a column content definition into an ordered list of parts when constructed, marking each
 * part as fixed text or as a property reference. The list is then exposed by index, count and
 * enumeration. Quoted text is searched first, and the text before and after each match is split
 * again recursively, so parts stay in left-to-right order. Text with no quotes is scanned for
 * property-like tokens, and whatever matches neither pattern becomes a fixed-text part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ValdeVan.EvviVan.FlexList.Base
{
  public class CStringParts : IEnumerable<CStringPart>
  {
    public CStringParts(string columnContentDefinition)
    {
      m_PartsList = SplitColumnDefinition(columnContentDefinition);
    }

    #region Private methods

    /// <summary>
    /// Each match cuts the string into prefix, match and suffix, and the prefix and suffix are
    /// split again by recursion. An exception keeps only the parts gathered up to that point.
    /// </summary>
    private List<CStringPart> SplitColumnDefinition(string columnDefinition)
    {
      List<CStringPart> partsList = new List<CStringPart>();

      if (String.IsNullOrEmpty(columnDefinition))
        return partsList;

      try
      {
        Match match = m_FixedTextRegex.Match(columnDefinition);

        if (match.Success)
        {
          if (match.Index > 0)
          {
            string subString = columnDefinition.Substring(0, match.Index);
            partsList.AddRange(SplitColumnDefinition(subString));
          }

          // The fixed-text pattern has one capture group, so Groups.Count is 2 and the part holds
          // the text between the outer quotes; a quoted ab becomes the part ab.
          if (match.Groups.Count == 2)
            partsList.Add(new CStringPart(match.Groups[1].Value, false));
          else
            partsList.Add(new CStringPart(match.Value, false));

          if (match.Index + match.Length < columnDefinition.Length)
          {
            string subString = columnDefinition.Substring(match.Index + match.Length);
            partsList.AddRange(SplitColumnDefinition(subString));
          }
        }
        else
        {
          // This runs only when no quoted text remains. The pattern takes runs of letters, digits
          // and hyphens, each optionally followed by a bracketed part or a parenthesized number,
          // joined by dots, such as Parent.Name[0]. For example, Name, Size splits into Name
          // (property), a comma-space fixed part, and Size (property).
          Match propMatch = m_PropertyRegex.Match(columnDefinition);

          if (propMatch.Success)
          {
            if (propMatch.Index > 0)
            {
              string subString = columnDefinition.Substring(0, propMatch.Index);
              partsList.AddRange(SplitColumnDefinition(subString));
            }

            partsList.Add(new CStringPart(propMatch.Value, true));

            if (propMatch.Index + propMatch.Length < columnDefinition.Length)
            {
              string subString = columnDefinition.Substring(propMatch.Index + propMatch.Length);
              partsList.AddRange(SplitColumnDefinition(subString));
            }
          }
          else
            partsList.Add(new CStringPart(columnDefinition, false));
        }
      }
      catch (Exception)
      {
      }
      return partsList;
    }

    #endregion

    public CStringPart this[int index] => m_PartsList[index];
    public int Count => m_PartsList?.Count ?? 0;

    public IEnumerator<CStringPart> GetEnumerator() => m_PartsList.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    private readonly List<CStringPart> m_PartsList;
    /// <summary>
    /// Field initializers run before the constructor body, so both patterns already exist when the
    /// constructor splits the definition.
    /// </summary>
    private readonly Regex m_FixedTextRegex   = new Regex("\"(\"*.+?\"*)\"");
    private readonly Regex m_PropertyRegex    = new Regex(@"([a-zA-Z0-9-]+((\[.+?\])|(\([0-9]+?\)))?\.?)+");
  }
}
