using System;
using GalriVia;

namespace LabelCtrl
{
	/// <summary>
	/// Receives true before the browse dialog opens and false after it closes.
	/// </summary>
	public delegate void ActivateCallBackDelegate(bool activate);

	/// <summary>
	/// Asks the host to refresh its preview of the component.
	/// </summary>
	public delegate void UpdatePreviewBoxCallbackDelegate(FTComponent c);

	/// <summary>
	/// Asks the host to open the properties of a component of the given circuit.
	/// </summary>
	public delegate void OpenCompPropsDelegate(FTCircuit circ, FTComponent comp);

	/// <summary>
	/// Asks the host to show the given circuit.
	/// </summary>
	public delegate void SetCircuitViewCallBackDelegate(FTCircuit circ);

	/// <summary>
	/// The host's apply button handler, run before the label target is shown.
	/// </summary>
	public delegate void ButtonApply_ClickDelegate(object sender, EventArgs e);
}
