using System.Globalization;

namespace GalriVia
{
  /// <summary> Price texts of the product catalogue. </summary>
  public static class _c1a8_
  {
    /// <summary>
    /// The price with two decimals in the current culture; a negative or missing price (the
    /// catalogue's -1) gives the "on request" text instead.
    /// </summary>
    public static string Price(double price, string on_request)
    {
      if (double.IsNaN(price) || price < 0) return on_request;
      return price.ToString("N2", CultureInfo.CurrentCulture);
    }
  }
}
