namespace EvviVan
{
	public partial class CircuitSettingsDialog
	{
		/// <summary>
		/// The tab pages of the circuit properties dialog that a caller can ask to open first
		/// (activated_tab).
		/// </summary>
		public enum StartTab
		{
			_e75_,
			_e76_,
			_e77_,
			_e78_,
			_e79_,
			_e7a_,
			_e7b_,
			_e7c_,
			_e7d_,
			TabBasicUnitLength,
			TabEncryption
		}
	}
}
