using System;

namespace GalriVia
{
	/// <summary>
	/// What the drawing browser is opened with: the component library the drawing files are read
	/// against when their tiles are rendered.
	/// </summary>
	public class CEditor
	{
		public ComponentLibrary Library;

		public CEditor(ComponentLibrary library)
		{
			Library = library;
		}
	}
}
