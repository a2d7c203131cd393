namespace EvviVan
{
	public partial class ComponentPropertiesDialog
	{
		/// <summary>
		/// The tab pages of the property dialog that a caller can ask to open first (activated_tab);
		/// _none_ leaves the choice to the dialog.
		/// </summary>
		public enum StartTab
		{
			_none_,
			_e48_,
			_e49_,
			_e4a_,
			_e4b_,
			_e4c_,
			_e4d_,
			_e4e_,
			_e4f_,
			_e50_,
			_e51_,
			_e52_,
			_e53_,
			_e54_,
			_e55_,
			OPC,
			DDE
		}
	}
}
