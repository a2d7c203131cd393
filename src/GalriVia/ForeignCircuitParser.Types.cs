using System.Collections.Generic;
using System.Text;

namespace GalriVia
{
  // Members of the legacy circuit file reader that its code uses but that no file declares.
  public partial class ForeignCircuitParser
  {
    /// <summary> Header texts of a legacy circuit file (description lines). </summary>
    public struct _s37_
    {
      public string _f2e96_;
      public string descr2;
      public string descr3;
    }

    /// <summary> Section of a legacy circuit text file that is being read. </summary>
    private enum _f2e88_ { Header, Preview, _e1a9_, _e1aa_, _e1ab_, Symbols, FunctionalDiagram }

    /// <summary>
    /// Primitive codes of the symbol section (first token of a line). The numbers are not in the
    /// sources; they are taken as counted from 1 in this order.
    /// </summary>
    private enum _f2e8b_ { DXF_LINE = 1, DXF_EXTLINE, DXF_SOLID, DXF_CIRCLE, DXF_FCIRCLE, DXF_ARC, DXF_TEXT }

    /// <summary> Section of a project ini file. </summary>
    public enum _f2ede_ { None, _e1ac_, _e1ad_, _e1ae_, Circuits }

    /// <summary> Decode mode of the file being read; set while its header is checked. </summary>
    public static long _f2e8d_;

    /// <summary> Text encoding of the old files. </summary>
    private static Encoding _f2e8e_ = Encoding.GetEncoding(1252);

    private static bool _f2e97_;

    private static readonly object _f2e9a_ = new object();

    // Lazily built decode tables of _f2e8f_ and the language map of _f2e99_.
    private static byte[,] map_str;
    private static byte[,] map_str_i;
    private static Dictionary<int, Dictionary<string, string>> lang_map;

    // The scramble tables of the old text format and the conversion tables below are not part of
    // the sources; they stay empty until they are supplied.
    private static string[] _f2e86_;
    private static string[] _f2e87_;
    private static Dictionary<string, string> OldPneuCylinders = new Dictionary<string, string>();
    private static Dictionary<string, string> OldHydCylinders = new Dictionary<string, string>();
    private static Dictionary<string, string> OldPneuValves = new Dictionary<string, string>();
    private static Dictionary<string, string> OldHydValves = new Dictionary<string, string>();
    private static Dictionary<string, string> v2bodies = new Dictionary<string, string>();
    private static Dictionary<string, string> v3bodies = new Dictionary<string, string>();
    private static Dictionary<string, string> v4bodies = new Dictionary<string, string>();
    private static Dictionary<string, string> v5bodies = new Dictionary<string, string>();
    private static Dictionary<string, string> v6bodies = new Dictionary<string, string>();
    private static Dictionary<string, string> v8bodies = new Dictionary<string, string>();
  }
}
