using System;

namespace DevAge.ComponentModel
{
	/// <summary>
	/// Delegate event for an ValueEventArgs EventHandler
	/// </summary>
	public delegate void ValueEventHandler(object sender, ValueEventArgs e);
}
