/*
 * Declares entry points of the native xDKILIB.dll for importing, listing, querying and releasing
 * orders and parts, each passing and returning a string. It also has a helper that switches the
 * process working directory to a folder read from the registry. ChangeToBinDirectory records the
 * current directory in a static field before changing it and returns that earlier path, so callers
 * can restore it afterwards.
 */
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using GalriVia;

namespace EvviVan
{
	public static class JDReadOrderLib
	{
		/// <summary>
		/// Shared by all callers and overwritten on every ChangeToBinDirectory call, so nested
		/// calls lose the first saved path.
		/// </summary>
		private static string previousDirectory;

		#region dll calls
		//--------------------------------------------------------------------------
		/// <summary>
		/// ein Order importieren
		/// </summary>
		/// <param name="str">import-Struktur</param>
		/// <returns>importierter sid</returns>
		//--------------------------------------------------------------------------
		[DllImport("xDKILIB.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern string JDKIInit(string str);
 
		//--------------------------------------------------------------------------
		/// <summary>
		/// die Liste der importierten Aufträge ausgeben
		/// </summary>
		/// <param name="str">Struktur des Ergebnisses</param>
		/// <returns>Ergebnis</returns>
		//--------------------------------------------------------------------------
		[DllImport("xDKILIB.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern string JDKIGetOrderList(string str);
		
		//--------------------------------------------------------------------------
		/// <summary>
		/// ein Teil ausgeben
		/// </summary>
		/// <param name="str">Struktur des Ergebnisses</param>
		/// <returns>Ergebnis</returns>
		//--------------------------------------------------------------------------
		[DllImport("xDKILIB.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern string JDKIGetTeileNrInfo(string str);
		
		//--------------------------------------------------------------------------
		/// <summary>
		/// Teile von Auftrag ausgeben
		/// </summary>
		/// <param name="str">Struktur des Ergebnisses</param>
		/// <returns>Ergebnis</returns>
		//--------------------------------------------------------------------------
		[DllImport("xDKILIB.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern string JDKIGetTeileNr(string str);

		//--------------------------------------------------------------------------
		/// <summary>
		/// einen Auftrag löschen
		/// </summary>
		/// <param name="str">Struktur des Ergebnisses</param>
		/// <returns>Ergebnis</returns>
		//--------------------------------------------------------------------------
		[DllImport("xDKILIB.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern string JDKIRelease(string str);
		#endregion

        #region method
        public static string ChangeToBinDirectory()
        {
            previousDirectory = Directory.GetCurrentDirectory();
            // Returns null when the subkey is absent, in which case the working directory stays
            // unchanged.
            Microsoft.Win32.RegistryKey key = GalriVia._c1af_.OpenSubKey("Software\\Zallevia\\xDKI\\App");
            if (key != null)
            {
                // GetValue yields null for a missing value, and a value stored as a non-string
                // type makes this cast throw.
                string binDirectory = (string)key.GetValue("BinDirectory");
                key.Close();
                // Missing or empty values are skipped, and a path that does not exist makes
                // SetCurrentDirectory throw.
                if (binDirectory!=null && binDirectory.Length>0) Directory.SetCurrentDirectory(binDirectory);
            }
            // The directory from before the change is returned even when no change took place.
            return previousDirectory;
        }
        #endregion
    }
}
