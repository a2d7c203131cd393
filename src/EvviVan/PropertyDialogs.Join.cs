namespace EvviVan
{
	// The main window finds its open property dialogs by _f5d_ (the id of the object shown) and
	// fills them with _f72_(); these dialogs carry both under their readable names.
	public partial class GrafcetStepDialog { public long _f5d_ { get { return ComponentId; } } public void _f72_() { UpdateControls(); } }
	public partial class GrafcetPropActionDialog { public long _f5d_ { get { return id; } } public void _f72_() { UpdateControls(); } }
	public partial class GrafcetTransitionDialog { public long _f5d_ { get { return ComponentId; } } public void _f72_() { Init(); } }
	public partial class PartialGrafcetPropertiesForm { public long _f5d_ { get { return ComponentId; } } public void _f72_() { LoadData(); } }
	public partial class DlgTerminal { public long _f5d_ { get { return ComponentID; } } public void _f72_() { UpdateDialog(); } }
	public partial class DimensionAttributesForm { public long _f5d_ { get { return Id; } } public void _f72_() { ComponentAttributesForm_Activated(); } }
}
namespace EvviVan
{
	// The renumbering options as the circuit window reads them.
	public partial class RenumberDesignationsDialog
	{
		public bool _f5bc_ { get { return freeInputs; } }
		public bool _f5bd_ { get { return fluidicComponents; } }
		public bool _f5be_ { get { return electricComponents; } }
		public bool _f5bf_ { get { return userDefined; } }
		public bool _f5c0_ { get { return onlyUndesignated; } }
		public bool _f5c1_ { get { return firstPrimary; } }
		public Direction _f5a7_ { get { return sortDirection; } }
	}
}
namespace EvviVan
{
	// Results of the smaller dialogs as their callers read them.
	public partial class ConnectorDialog
	{
		public GalriVia.FTObject.MediumType _f1d51_ { get { return connectionType; } }
		public bool _f1d52_ { get { return defineMultiple; } }
	}
	public partial class NewTerminalStripDlg { public int _f65e_ { get { return numberOfTerms; } } }
	public partial class FormDrawLayers { public bool _f1d31_ { get { return ApplyPageSettings; } } }
	public partial class DistributePagesForm
	{
		public bool _f1dba_ { get { return DrawConnectionLines; } }
		public bool _f1dbb_ { get { return InsertSingleInterruptions; } }
		public System.Collections.Generic.List<DistributedPage> _f1dbc_ { get { return Pages; } }
		public double _f1dbd_ { get { return BlockDistance; } }
	}
}
namespace EvviVan
{
	// The export dialog's settings under the short names the main window sets before UpdateSizes.
	public partial class ExportCircuitDialog
	{
		public int _fd96_ { get { return colorDepth; } set { colorDepth = value; } }
		public bool _fd8e_ { get { return setScalePercent; } set { setScalePercent = value; } }
		public bool _fda3_ { get { return ExportProjectFiles; } set { ExportProjectFiles = value; } }
		public void _fdb2_() { UpdateSizes(); }
		public void _fdb2_(int w, int h) { UpdateSizes(w, h); }
	}
}
