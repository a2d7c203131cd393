using System;
using System.Data;
using System.Globalization;

namespace GalriVia
{
	/// <summary>
	/// Formula calculation helper
	/// </summary>
	public static class FormulaCalcExt
	{
    /// <summary>
    /// A fixed culture makes the dot the decimal mark regardless of the machine's settings.
    /// </summary>
    static private NumberFormatInfo _ni = new CultureInfo ("en-US", false).NumberFormat;

    /// <summary>
    /// Evaluates the expression and returns the result
    /// </summary>
    /// <param name="expression">Like "12*(15+23)"</param>
    /// <param name="res">Evaluated result</param>
    /// <returns>Return <c>true</c> when operation succeeded, otherwise <c>false</c></returns>
    static public bool Eval (string expression, out double res)
    {
      // Every failure path returns false with res left at 0.
      res = 0;
      try {
        using (DataTable dt = new DataTable ()) {
          // The column expression is computed by DataTable; commas become dots so "1,5*2" parses
          // as 1.5*2.
          dt.Columns.Add("expr", typeof(string), expression.Replace(",", "."));
          DataRow r = dt.NewRow ();
          dt.Rows.Add (r);
          // The computed value is read back as culture-formatted text, so commas are mapped to
          // dots again before parsing.
          if (double.TryParse (((string)r["expr"]).Replace (",",  "."), NumberStyles.Float, _ni, out res))
            return true;
        }
      }
      catch { }
      return false;
    }
	}
}
