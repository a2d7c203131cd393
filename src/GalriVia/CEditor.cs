using System;

namespace GalriVia
{
	/// <summary>
	/// What the drawing browser is opened with: the component library the drawing files are read
	/// against when their tiles are rendered.
	/// </summary>
	public class CEditor
	{
		public _c166_ Library;

		public CEditor(_c166_ library)
		{
			Library = library;
		}
	}
}
