namespace EvviVan
{
	public partial class UCType
	{
		/// <summary>Told the style the user picked.</summary>
		public delegate void CallBackDelegate(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style);
	}

	/// <summary>
	/// The connection-style picker under the name the component dialog uses (ComponentPropertiesDialog._f6aa_), with
	/// its settings under the short names the dialog sets: the four allowed directions (keypad
	/// codes 8, 2, 6, 4), the three optional kinds and the callback.
	/// </summary>
	public class ConnectionStylePicker : UCType
	{
		public CallBackDelegate _f1f16_ { get { return callback; } set { callback = value; } }
		public bool _f1f17_ { get { return allowNorth; } set { allowNorth = value; } }
		public bool _f1b21_ { get { return allowSouth; } set { allowSouth = value; } }
		public bool le { get { return allowEast; } set { allowEast = value; } }
		public bool _f48d_ { get { return allowWest; } set { allowWest = value; } }
		public bool _f1f18_ { get { return showInterruption; } set { showInterruption = value; } }
		public bool _f1f19_ { get { return showBridge; } set { showBridge = value; } }
		public bool _f1f1a_ { get { return showJunction; } set { showJunction = value; } }
		public System.Drawing.Bitmap _f1f1d_() { return GetSelectedBitmap(); }
	}
}
