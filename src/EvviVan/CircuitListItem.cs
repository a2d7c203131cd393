using System;
using System.IO;
using System.Text;

namespace EvviVan
{
	/// <summary>
	/// What a file brings to a presentation's circuit list without loading it: a presentation
	/// file (.shw) is listed under the description on its first line.
	/// </summary>
	public static class CircuitListItem
	{
		public class Info
		{
			public string title;
		}

		public static Info Create(string file)
		{
			Info info = new Info();
			try
			{
				// Presentations are written with Encoding.Default, the description first.
				if (string.Compare(Path.GetExtension(file), ".shw", true) == 0)
					using (StreamReader reader = new StreamReader(file, Encoding.Default))
						info.title = reader.ReadLine();
			}
			catch { }
			return info;
		}
	}
}
