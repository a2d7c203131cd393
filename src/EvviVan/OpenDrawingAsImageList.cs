namespace EvviVan
{
	/// <summary>
	/// The drawing browser's tile list: the tile view DataView under the names the browser calls.
	/// </summary>
	public class OpenDrawingAsImageList : DataView
	{
		/// <summary> Every drawing file found by the last Setup. </summary>
		public string[] Files { get { return allfiles; } }

		/// <summary> The files of the selected tiles. </summary>
		public string[] SelectedFileIDs { get { return files; } }

		public void Setup(GalriVia.CEditor e, string[] folders, bool recursive) { Setup(e.Library, folders, recursive); }

		/// <summary> Stops watching the folders and releases the rendered tiles. </summary>
		public void Cleanup() { StopWatching(); }
	}
}
