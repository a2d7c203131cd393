/*
 * Orders two strings by the first decimal number found in each, so "A10" sorts after "A9"; text
 * with no number counts as zero.
 */
namespace ValdeVan.EvviVan.FlexList.Base
{
  using System;
  using System.Globalization;
  using System.Text.RegularExpressions;

  public static class DecimalComparer
  {
    /// <summary>
    /// Numbers stuff
    /// </summary>
    private static Regex _regNumbers = new Regex("-?[0-9]+(\\.[0-9]+)?", RegexOptions.Compiled);

    public static int Compare(string x, string y)
    {
      try
      {
        decimal dx = new decimal(0), dy = new decimal(0);
        if (!string.IsNullOrEmpty(x))
        {
          // Only the first match is used, e.g. "v-2.5b3" gives -2.5; with no match Value is empty,
          // TryParse fails and dx stays zero.
          decimal.TryParse(_regNumbers.Match(x).Value, NumberStyles.Any, CultureInfo.InvariantCulture, out dx);
        }

        if (!string.IsNullOrEmpty(y))
        {
          decimal.TryParse(_regNumbers.Match(y).Value, NumberStyles.Any, CultureInfo.InvariantCulture, out dy);
        }

        return decimal.Compare(dx, dy);
      }
      catch (Exception)
      {
        // ignore
      }

      return 0;
    }
  }
}
