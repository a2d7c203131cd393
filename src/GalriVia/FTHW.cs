using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;

using GalriVia;

namespace GalriVia
{
	public static class _c1ad_
	{
		public const string RegKeyMT = @"Software\Example Vendor\FluidDraw\Settings";
		// returns 2 ist der zweite Prozessor bei 2 Kernen einer erlaubt sollte er 0 sein dann auf 1 setzen
		public static int _f30c2_()
		{
			RegistryKey MTKey = _c1af_.OpenSubKey(RegKeyMT);
			
			if (MTKey != null)
			{
				bool bMT = true;
				// A missing value defaults to "True", and text that does not parse leaves bMT
				// false, so multithreading is switched off.
				bool.TryParse((string)MTKey.GetValue("MT", bMT.ToString()), out bMT);

				MTKey.Close();
				if (!bMT)
					return 1;
			}


			int numcores = 0;
			try
			{

				IntPtr span = Process.GetCurrentProcess().ProcessorAffinity;

				// The mask is read without sign at its own width, so every set bit is counted.
				ulong mask = unchecked(IntPtr.Size == 4 ? (uint)span.ToInt32() : (ulong)span.ToInt64());
				// Counts the set bits, for example mask 0b1011 gives 3 cores.
				for (ulong i = mask; i != 0; i = i >> 1)
					if ((i & 1) == 1)
						numcores++;
			}
			catch
			{
			}

			if (numcores < 1)
				numcores = 1;
			return numcores;
		}

		public static long GetReadMemorySpeed()
		{
			long mem_speed = GalriVia.OS.FTHW.GetReadMemorySpeed();
			// Values above 3.5e9 are capped at 3.5e9.
			if (mem_speed > 3.5e9)
				mem_speed = (long)(3.5e9);
			return mem_speed;
		}
		public static long _f30c5_()
		{
			long mrh = GalriVia.OS.FTHW.GetSpeed();
			if (mrh > 3.5e9)
				mrh = (long)(3.5e9);
			return mrh;
		}

		public static class FTHW_
		{

			// hier ein paar HardwareUebersichtsfunktionen..
			public static Dictionary<string, string[]> GetHWProperties(Win32 enumW32)
			{
				// Enum names start with an underscore, so _Processor gives the query "Select *
				// from Win32_Processor".
				ManagementObjectSearcher mos = new ManagementObjectSearcher("Select * from Win32" + enumW32.ToString());
				ManagementObjectCollection moc = mos.Get();
				Dictionary<string, string[]> dictList = new Dictionary<string, string[]>();

				foreach (ManagementObject mo in moc)
				{
					foreach (PropertyData pd in mo.Properties)
					{
						// Each property name is added only once, and its value array comes from a
						// separate query for all instances.
						if (pd != null && pd.Value != null && !(dictList.ContainsKey(pd.Name)))
						{
							dictList.Add(pd.Name, FTHW_.GetHWProperty(enumW32, pd.Name));
						}
					}
				}

				return dictList;
			}


			public static string[] GetHWProperty(Win32 enumW32, string Property)
			{
				// Only letters, digits and underscore may reach the WQL text; any other property
				// name returns null without a query.
				if (Property != null && !System.Text.RegularExpressions.Regex.IsMatch(Property, "^[A-Za-z0-9_]*$"))
					return null;

				ManagementObjectSearcher mos = new ManagementObjectSearcher("Select " + Property + " from Win32" + enumW32.ToString());
				ManagementObjectCollection moc = mos.Get();
				// fuese nicht so recht bewußt auch auf die anderen gehen...
				List<string> s = new List<string>();
				// A failure while enumerating shows a message box, so this must run on a thread
				// that may show UI.
				try
				{
					foreach (ManagementObject mo in moc)
					{
						if (mo != null)
						{
							try
							{
								object o = mo.GetPropertyValue(Property);
								if (o != null)
								{
									string sz = o.ToString();
									s.Add(sz);
								}
							}
							catch
							{
							}
						}
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					return null;
				}

				return s.ToArray();
			}

			/// <summary>
			/// enumerator für Win32XXXXX
			/// </summary>
			public enum Win32
			{
				_DiskDrive,
				_PCMCIAController,
				_Processor,
			};

		}
	}
}
