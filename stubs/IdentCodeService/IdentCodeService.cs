// Stand-in for the product's ident-code service client (GalriVia._c1b0_): the lookup of a part
// number for a configuration ident code, answered by the local configurator data ("cds" folder,
// a native tool) or by the maker's web service. Neither is part of the sources or reachable here,
// so every lookup answers nothing (null) and the callers keep the ident code as it is.
using System.Xml;

namespace GalriVia
{
  public static class _c1b0_
  {
    /// <summary> Local configurator data look-up (runs in the data folder); no answer here. </summary>
    public static XmlDocument _f30cc_(string ident_code1, string ident_code2)
    {
      return null;
    }

    /// <summary> Web service look-up; no answer here. </summary>
    public static XmlDocument _f30d1_(string ident_code1, string ident_code2)
    {
      return null;
    }
  }
}
