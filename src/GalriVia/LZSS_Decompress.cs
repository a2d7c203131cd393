using System;
using System.IO;
using System.IO.Compression;

namespace GalriVia
{
    /// <summary>
    /// Reads a circuit from text packed by SharedResources.ZipBase64 (GZip, then Base64): the
    /// text is unpacked into the reader's input, and ReadCircuit reads it like an open file.
    /// </summary>
    public class LZSS_Decompress : FTFileIO
    {
        public LZSS_Decompress(ComponentLibrary kb) : base(kb)
        {
        }

        public bool Decompress(byte[] packed)
        {
            try
            {
                byte[] zipped = Convert.FromBase64String(System.Text.Encoding.UTF8.GetString(packed));
                using (MemoryStream source = new MemoryStream(zipped))
                using (GZipStream gzip = new GZipStream(source, CompressionMode.Decompress))
                using (MemoryStream xml = new MemoryStream())
                {
                    gzip.CopyTo(xml);
                    return _f3726_(xml.ToArray());
                }
            }
            catch { }
            return false;
        }

        public FTCircuit ReadCircuit(string filename, string base_directory)
        {
            return _f3830_(filename, base_directory);
        }
    }
}
