namespace SymCtrl
{
	/// <summary>
	/// Called when a symbol is selected; the argument is the combo box, which gives the new value.
	/// </summary>
	public delegate void CallBackDelegate(SymbolsCombo sender);
}
