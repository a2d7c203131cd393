/*
 * Keeps two lists of file paths, for databases and for translation tables, plus the currently
 * selected entry of each, all stored in the registry. The constructor loads the lists from
 * numbered subkeys under reg_path, reads the current selections from reg_path itself and copies
 * them into GalriVia.SharedResources. SaveOptions does the reverse: it wipes the whole reg_path
 * tree under the current user, rewrites the numbered subkeys from the lists, then stores the
 * shared selections. Every registry error is swallowed, so a failed read or write just leaves that
 * entry out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace ManageDataBase
{
    public class DataBaseOptions
    {
        // Public objects 
        public string CurrentDataBase;
        public string CurrentTranslationTable;
        /// <summary>
        /// Filled at load only with paths whose file still exists; SaveOptions writes the list back
        /// in order.
        /// </summary>
        public List<string> DataBaseFiles = new List<string>();
        /// <summary>
        /// Filled and saved the same way as DataBaseFiles, but under the subKeyTrans prefix.
        /// </summary>
        public List<string> _f11e2_ = new List<string>();

        // Private
        string subKeyDb;
        /// <summary>
        /// Kept so SaveOptions writes to the same key and value names the constructor read from.
        /// </summary>
        string regStringFileName;
        string subKeyTrans;
        string regStringDataBase;
        string regStringTranslationTable;

        // Load settings 
        public DataBaseOptions(string reg_path, string _SubKeyDb, string _RegStringFileName, string _SubKeyTrans, string _RegStringDataBase, string _RegStringTranslationTable)
        {
            // Save private members for load/save of the file lists
            subKeyDb = _SubKeyDb;
            regStringFileName = _RegStringFileName;
            subKeyTrans = _SubKeyTrans;
            regStringDataBase = _RegStringDataBase;
            regStringTranslationTable = _RegStringTranslationTable;
            // With no registry path both lists stay empty, the current values stay null and
            // SharedResources is left untouched.
            if (reg_path == null)
                return;

            // Probes every index from 0 to 99 rather than stopping at the first missing subkey, so
            // gaps in the numbering are tolerated; with a backslash separator, prefix Db gives
            // reg_path\Db0 through reg_path\Db99.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (RegistryKey reg1 = GalriVia._c1af_.OpenSubKey(reg_path + Path.DirectorySeparatorChar + subKeyDb + i.ToString()))
                    {
                        if (reg1 != null)
                        {
                            string path = (string)reg1.GetValue(regStringFileName);
                            // A missing value gives a null path, for which File.Exists returns
                            // false, so the entry is skipped.
                            if (File.Exists(path))
                                DataBaseFiles.Add(path);
                            reg1.Close();
                        }
                    }
                }
                catch
                { }
            }

            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (RegistryKey reg1 = GalriVia._c1af_.OpenSubKey(reg_path + Path.DirectorySeparatorChar + subKeyTrans + i.ToString()))
                    {
                        if (reg1 != null)
                        {
                            string path = (string)reg1.GetValue(regStringFileName);
                            if (File.Exists(path))
                                _f11e2_.Add(path);
                            reg1.Close();
                        }
                    }
                }
                catch
                { }
            }

            try
            {
                using (RegistryKey reg1 = GalriVia._c1af_.OpenSubKey(reg_path))
                {
                    if (reg1 != null)
                    {
                        // Unlike the lists, these are not checked against the file system or the
                        // lists before being shared.
                        CurrentDataBase = (string)reg1.GetValue(regStringDataBase);
                        CurrentTranslationTable = (string)reg1.GetValue(regStringTranslationTable);
                        reg1.Close();
                        GalriVia.SharedResources.CurrentDataBase = CurrentDataBase;
                        GalriVia.SharedResources.CurrentTranslationTable = CurrentTranslationTable;
                    }
                }
            }
            catch
            { ;}
        }

        // Save settings
        public void SaveOptions(string reg_path)
        {
            try
            {
                // The old tree is deleted first so that numbered subkeys left from a longer
                // earlier list do not come back on the next load.
                using (RegistryKey reg1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_path))
                {
                    if (reg1 != null)
                    {
                        reg1.Close();
                        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(reg_path);
                    }
                }
            }
            catch
            { }

            int i = 0;
            foreach (string path in DataBaseFiles)
            {
                try
                {
                    if (path != null)
                    {
                        using (RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path + Path.DirectorySeparatorChar + subKeyDb + i.ToString()))
                        {
                            if (regKey != null)
                            {
                                regKey.SetValue(regStringFileName, path);
                                regKey.Close();
                            }
                        }
                    }
                    // The index also advances past null entries, leaving a gap that the loader
                    // skips over; an exception skips the increment, so the next path reuses that
                    // index.
                    i++;
                }
                catch
                { ;}
            }

            int j = 0;
            foreach (string path in _f11e2_)
            {
                try
                {
                    if (path != null)
                    {
                        using (RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path + Path.DirectorySeparatorChar + subKeyTrans + j.ToString()))
                        {
                            if (regKey != null)
                            {
                                regKey.SetValue(regStringFileName, path);
                                regKey.Close();
                            }
                        }
                    }
                    j++;
                }
                catch
                { ;}
            }

            try
            {
                // Taken from SharedResources rather than the fields, since the selection may have
                // changed after construction.
                CurrentDataBase = GalriVia.SharedResources.CurrentDataBase;
                CurrentTranslationTable = GalriVia.SharedResources.CurrentTranslationTable;
                using (RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path))
                {
                    if (regKey != null)
                    {
                        // A selection not in the list is not written, so the next load reads it as
                        // null.
                        if (!string.IsNullOrEmpty(CurrentDataBase) && DataBaseFiles.Contains(CurrentDataBase))
                            regKey.SetValue(regStringDataBase, CurrentDataBase);
                        if (!string.IsNullOrEmpty(CurrentTranslationTable) && _f11e2_.Contains(CurrentTranslationTable))
                            regKey.SetValue(regStringTranslationTable, CurrentTranslationTable);
                        regKey.Close();
                    }
                }
            }
            catch
            { ;}
        }
    }
}
