namespace EvviVan
{
	// The electric contact of a selected symbol, as the connector dialog (ConnectorEditDialog) finds it: a symbol
	// that is a switching element (_f2ac6_._f2a0f_, "~ColumnHeaderElectricContact") carries its
	// contact label on a connector whose label data (_f2b00_) names a label or is a contact label.
	public partial class FluidPropertyDlg
	{
		private static bool HasElectricContact(GalriVia.FTComponent comp)
		{
			return comp._f2ac6_ != null && comp._f2ac6_._f2a0f_;
		}

		private static GalriVia.FTConnector GetContactConnector(GalriVia.FTComponent comp)
		{
			foreach (GalriVia.FTConnector connector in comp)
				if (IsValidContact(connector))
					return connector;
			return null;
		}

		private static bool IsValidContact(GalriVia.FTConnector connector)
		{
			return connector != null && connector._f2b00_ != null && (!string.IsNullOrEmpty(connector._f2b00_._f8e1_) || connector._f2b00_._f2ae9_);
		}
		// A text object is listed in parts lists when the parts-list pass of the circuit
		// (FTCircuit.CleanupAndBillOfMaterials.cs) takes it: it has a designation or catalogue attributes.
		private static bool ShowsInPartsList(GalriVia.FTComponent comp)
		{
			return comp.designation != null || comp.DKI._f2a95_ > 0;
		}
	}
}
