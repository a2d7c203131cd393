/*
 * Two [Flags] enums of save and restore options; RestoreFlags bits combine, e.g. Size | Location
 * is 6.
 */
using System;
using System.Windows.Forms;

namespace DevAge.Windows.Forms
{
	#region Enum
	[Flags]
	public enum SaveFlags
	{
		None = 0,
		ActiveMDIMaximized = 1,
	}

	[Flags]
	public enum RestoreFlags
	{
		None = 0,
		WindowState = 1,
		Size = 2,
		Location = 4,
		Minimized = 8,
	}
	#endregion
}
