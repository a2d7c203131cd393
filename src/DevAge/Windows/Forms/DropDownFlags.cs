using System;

namespace DevAge.Windows.Forms
{
	/// <summary>
	/// Define the flags for a DropDown 
	/// </summary>
	[Flags]
	public enum DropDownFlags
	{
		/// <summary>
		/// No flag
		/// </summary>
		None = 0,
		/// <summary>
		/// Close the dropdown when pressing escape button
		/// </summary>
		CloseOnEscape = 1,
		/// <summary>
		/// Close the dropdown when pressing enter button
		/// </summary>
		CloseOnEnter = 2
	}
}
