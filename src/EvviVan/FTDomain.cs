using System;
using System.IO;

namespace EvviVan
{
	/// <summary>
	/// A domain's archive of didactic files (thumbnails, circuits), read from the .bin file in the
	/// domain's install folder under "\dida\".
	/// </summary>
	public class FTDomain : GalriVia._c1bb_
	{
		public FTDomain(string binary) : base(binary)
		{
		}

		/// <summary> The folder the archive lies in, e.g. "...\dida\name"; null if it could not be read. </summary>
		public string LocalInstallPath
		{
			get { return FilePath != null ? Path.GetDirectoryName(FilePath) : null; }
		}
	}
}
