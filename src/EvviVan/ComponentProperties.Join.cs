namespace EvviVan
{
	// ComponentProperties.cs (a piece of the component dialog) names the dialog's controls by the
	// names its handlers carry; these are the controls of _c22_.Designer.cs they stand for (the
	// designer wires those handlers to them, see _c22_.6.cs).
	public partial class _c22_
	{
		System.Windows.Forms.RichTextBox textBoxDescription { get { return _f9f8_; } }
		System.Windows.Forms.DataGridView dataGridViewUserLab { get { return _f9eb_; } }
		System.Windows.Forms.DataGridView dataGridViewDKI { get { return _f9e9_; } }
		System.Windows.Forms.TabControl tabControlLables { get { return _f9e6_; } }
		System.Windows.Forms.TabPage tabPageUserLabels { get { return _f9ea_; } }
		System.Windows.Forms.TabPage tabPageDKI { get { return _f9e8_; } }
		// Set while the dialog changes its own controls, so their change handlers leave them alone.
		bool isInternalInvalidation;
	}
}
