namespace GalriVia
{
	// The representation a symbol is shown in, as the object properties dialog (EvviVan.FluidPropertyDlg)
	// and its representation tab (EvviVan.RepresentationControl) read and set it. Undefined
	// stands for a mixed selection; a symbol starts as Normal.
	public partial class FTComponent
	{
		public partial class ComponentGraphics
		{
			public enum RepresentationStyle { Undefined, Normal, Symbol, Simplified, Detailed, ElectricView, ElectricSymbol }
			public RepresentationStyle representation = RepresentationStyle.Normal;
		}
	}
}
