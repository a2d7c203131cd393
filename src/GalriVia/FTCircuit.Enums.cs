using System.Collections.Generic;
namespace GalriVia
{
  public partial class FTCircuit
  {
    /// <summary>
    /// Flag values are powers of two so they can be combined with bitwise OR; All is 2^24 - 1,
    /// which sets every bit up to and including Cable (2^22) plus one more unassigned bit.
    /// </summary>
    public enum ObjectTypeFilter : int
    {
      None = 0,
      MainComponents = 1,
      SecondaryComponents = 2,
      SubComponents = 4,
      TerminalStrips = 8,
      Terminals = 16,
      Cables = 32,
      Interruptions = 64,
      CrossReferences = 128,
      Connectors = 256,
      ConnectionLines = 512,
      Tubes = 1024,
      Wires = 2048,
      ComponentDesignations = 4096,
      ConnectorDesignations = 8192,
      LineDesignations = 16384,
      AttributeLinks = 32768,
      TextBoxes = 65536,
      CADLines = 131072,
      CADRectangles = 262144,
      CADEllipses = 524288,
      CADPolylines = 1048576,
      _e13a_ = 2097152,
      Cable = 4194304,
      /// <summary>
      /// A new flag above 2^23 would fall outside All unless All is widened too.
      /// </summary>
      All = 16777215
    }

    /// <summary>
    /// State of the circuit (field _f2023_). None is the editing state, and undo is recorded only
    /// in it, which is why NoProtection and _f303f_ name the same value; a worker's result is taken
    /// over only in it, which is why Ready names it too.
    /// </summary>
    public enum _f2022_
    {
      None = 0,
      NoProtection = None,
      _f303f_ = None,
      Ready = None,
      Start,
      _e24_
    }

    /// <summary>
    /// Kind of circuit page (field _f210d_); Circuit is the default.
    /// </summary>
    public enum _f210c_
    {
      Circuit = 0,
      _ea6_,
      GC,
      _f2110_
    }

    /// <summary>
    /// Type of the field _f210b_, which nothing reads or writes.
    /// </summary>
    public struct _s14_
    {
    }

    public enum SimulationCommand : int
    {
      None,
      Start,
      Build,
      Step,
      Simulate,
      Stop,
      Reset,
      Error,
      Quit
    }

    public enum Scope : int
    {
      Circuit,
      Node
    }

    public struct LineRow
    {
      public FTLine line;
      public string[] columns;
    }

    public struct ReportOption
    {
      public string text;
      public string command;
      public bool value;
    }

    public struct Report
    {
      public bool enabled;
      public ReportOption[] options;
      public LineRow[] lines;
    }

    /// <summary>
    /// Holds the fields needed to restore the circuit's earlier state, including its modified flag
    /// and file name.
    /// </summary>
    private struct _s16_
    {
      public bool _f1631_;
      public ComponentList<FTComponent> Components;
      public FTProject _f2138_;
      public double _f1dc5_;
      public string _f2139_;
      public string _f124c_;
      public string _f124b_;
    }

    private _s16_[] undoLevels;

    /// <summary>
    /// Layer filter of the drawing and extent passes: a negative filter takes every component,
    /// otherwise only the components of that layer.
    /// </summary>
    private static bool _f367_(FTComponent c, long filter)
    {
      return filter < 0 || c.GraphProps.layer == filter;
    }



    public struct _sf_
    {
      public FTObject _f2084_;
      public string[] columns;
    }
  }
}
