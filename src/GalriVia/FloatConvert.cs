using System;

namespace GalriVia
{
	/// <summary>
	/// Convert double to string using simple format.
	/// When string convert is required then "ToString" delivers very strange output.
	/// </summary>
	public static class FloatConvert
	{
    /// <summary>
		/// Return double as string in 5-digits floating format trimed from right zero
    /// </summary>
    /// <param name="val">Value to presentation</param>
    /// <returns>Trimed  string</returns>
		static public string Float(double val)
		{
      // F5 always writes five decimals in the current culture, e.g. 2.5 gives "2.50000" and 3
      // gives "3.00000".
      string str = string.Format ("{0,5:F5}", val);
      if (str.IndexOfAny (new char[] { ',', '.' }) >= 0) {
        // Zeros are trimmed only when a separator is present, so the zeros of a whole number are
        // never removed.
        str = str.TrimEnd ('0');
        // A bare separator left after trimming is removed, so "3.00000" becomes "3" and "2.50000"
        // becomes "2.5".
        str = str.TrimEnd (new char[] { ',', '.' });
      }
			return str;
		}
		/// <summary>
		/// Return double as string in 5-digits floating format trimed from right zero
		/// and replace decimal separator
		/// </summary>
		/// <param name="val">Value to presentation</param>
		/// <param name="dec_sep">Decimal separator</param>
		/// <returns>Trimed  string</returns>
		static public string Float(double val, char dec_sep)
		{
		  // Commas and dots become dec_sep, so the result uses dec_sep whatever the culture's separator.
		  return Float (val).Replace (',', dec_sep).Replace ('.', dec_sep);
		}
		/// <summary>
		/// Convert value as price representation. Use 2 digits after point
		/// </summary>
		/// <param name="val">Checked value</param>
		/// <param name="less_zero_text">Text (or string empty) to replace value less zero</param>
		/// <returns>Formatted string</returns>
    static public string Price (double val, string less_zero_text)
    {
      // Any negative value, however small, returns the replacement text unchanged.
      if (val < 0)
        return less_zero_text;
      // Two decimals in the current culture, e.g. 4.567 gives "4.57".
      return string.Format ("{0:F2}", val);
    }
	}
}
