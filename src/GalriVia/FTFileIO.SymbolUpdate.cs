using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace GalriVia
{
  public partial class FTFileIO
  {
    /// <summary>
    /// Reads the symbol specifications of a symbol update file (see XMLReadSymbolSpecs); the
    /// update instructions of the document go to document_properties. Null when the file cannot
    /// be opened.
    /// </summary>
    public Dictionary<string, _c1a0_> XMLReadSymUpdates(string filename, Dictionary<string, string> document_properties, Dictionary<string, Dictionary<string, string>> sym_texts)
    {
      try
      {
        using (FileStream stream = File.OpenRead(filename))
          return XMLReadSymbolSpecs(stream, document_properties, sym_texts);
      }
      catch { }
      return null;
    }

    /// <summary>
    /// Unpacks a symbol update file (.fdupd) into its own folder below tmp_folder and returns
    /// that folder, or null on failure. A zip archive gives all its files; a gzip-compressed or
    /// plain update document gives one XML file named like the update.
    /// </summary>
    public string _f380a_(string fdupd_file, string tmp_folder)
    {
      try
      {
        string name = Path.GetFileNameWithoutExtension(fdupd_file);
        string output_folder = Path.Combine(tmp_folder, name);
        // An earlier unpack of the same update is replaced.
        if (Directory.Exists(output_folder)) Directory.Delete(output_folder, true);
        Directory.CreateDirectory(output_folder);

        byte[] head = new byte[2];
        using (FileStream fs = File.OpenRead(fdupd_file))
          if (fs.Read(head, 0, 2) < 2) return null;

        if (head[0] == 'P' && head[1] == 'K')
        {
          using (FileStream fs = File.OpenRead(fdupd_file))
          using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Read))
          {
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
              if (string.IsNullOrEmpty(entry.Name)) continue;   // folder entry
              string target = Path.GetFullPath(Path.Combine(output_folder, entry.FullName.Replace('\\', '/')));
              Directory.CreateDirectory(Path.GetDirectoryName(target));
              using (Stream src = entry.Open())
              using (FileStream dst = File.Create(target))
                src.CopyTo(dst);
            }
          }
        }
        else
        {
          string target = Path.Combine(output_folder, name + ".xml");
          if (head[0] == 0x1f && head[1] == 0x8b)
          {
            if (!DecompressFile(fdupd_file, target)) return null;
          }
          else File.Copy(fdupd_file, target);
        }
        return output_folder;
      }
      catch { }
      return null;
    }
  }
}
