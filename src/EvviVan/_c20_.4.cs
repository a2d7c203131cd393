using GalriVia;

namespace EvviVan
{
	// The library window's pieces name these members in two ways; each pair is one member.
	public partial class _c20_
	{
		private FTComponent.ComponentGraphics.State _f6c4_ { get { return Hilited; } }
		private FTComponent.ComponentGraphics.State _f6c5_ { get { return Flashing; } }
		private ToolTipWnd _f6c6_ { get { return toolTipWnd; } set { toolTipWnd = value; } }
		private const int _f6c7_ = ZOOM_OPERATOR_MAX;
	}
}
