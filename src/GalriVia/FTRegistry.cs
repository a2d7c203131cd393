/*
 * Opens a registry key by relative path under HKEY_CURRENT_USER. If that key is missing and the
 * path ends in "default" or "professional" in any case, the same path under HKEY_USERS\.DEFAULT is
 * tried. OpenSubKeyRO opens only the .DEFAULT path, read-only.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

using GalriVia;

namespace GalriVia
{
	public static class _c1af_
	{
		public static RegistryKey OpenSubKey(string key_str)
		{
			RegistryKey key;
			key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_str);
			if (key == null)
			{
				if (key_str.ToLower().EndsWith("default"))
					key = Microsoft.Win32.Registry.Users.OpenSubKey(
							Path.Combine(@".DEFAULT", key_str));
				else if (key_str.ToLower().EndsWith("professional"))
					key = Microsoft.Win32.Registry.Users.OpenSubKey(
						Path.Combine(@".DEFAULT", key_str));
			}
			return key;
		}

		public static RegistryKey OpenSubKeyRO(string key_str)
		{
			return Microsoft.Win32.Registry.Users.OpenSubKey(
					Path.Combine(@".DEFAULT", key_str), false);
		}
	}
}
