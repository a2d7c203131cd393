/*
 * Carries an identifier and its new string value as event data, set once in the constructor and
 * read-only afterwards.
 */
namespace FluidSIMUserControls {
	public class SwitchConfigParameterEventArgs : System.EventArgs {
		private string ident;
		private string newValue;
		public string NewValue { get { return newValue; } }
		public string Ident { get { return ident; } }
		public SwitchConfigParameterEventArgs(string ident, string newValue) { this.ident = ident; this.newValue = newValue; }
	}
}
