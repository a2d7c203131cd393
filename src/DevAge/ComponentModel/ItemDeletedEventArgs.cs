using System;
using DevAge.ObjectModel;

namespace DevAge.ComponentModel
{
	/// <summary>
	/// Delegate event for an ItemDeletedEventArgs EventHandler
	/// </summary>
	public delegate void ItemDeletedEventHandler(object sender, ItemDeletedEventArgs e);
}
