/*
 * Saves an XmlDocument to a file, optionally gzip-compressed, and loads one from a stream whether
 * or not it is compressed, reporting which it was. Both methods turn null input and exceptions
 * into a false result instead of throwing.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace ValdeVan.Common.Extensions
{
    public static class XmlDocumentExtensions
    {
        public static bool Save(this XmlDocument xmlDocument, string fileName, bool compress)
        {
            try
            {
                if (xmlDocument != null)
                {
                    // FileMode.Create overwrites an existing file; a null document creates no
                    // file.
                    using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        if (compress)
                        {
                            // Disposing the GZipStream first writes out its remaining compressed
                            // bytes.
                            using (GZipStream gZipStream = new GZipStream(stream, CompressionMode.Compress))
                                xmlDocument.Save(gZipStream);
                        }
                        else
                            xmlDocument.Save(stream);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public static bool Load(this XmlDocument xmlDocument, Stream stream, out bool compressedStream)
        {
            compressedStream = false;

            if (xmlDocument == null || stream == null)
                return false;

            try
            {
                // Both the gzip check and the load expect the document at offset 0; a non-seekable
                // stream fails the gzip check and is read as plain XML.
                if (stream.CanSeek && stream.Position != 0)
                    stream.Seek(0, SeekOrigin.Begin);

                // With no resolver, external DTDs and entities referenced by the XML are not
                // fetched.
                xmlDocument.XmlResolver = null;

                if (stream.IsGZipCompressed())
                {
                    compressedStream = true;

                    // leaveOpen true keeps the caller's stream open after decompression.
                    using (GZipStream gZipStream = new GZipStream(stream, CompressionMode.Decompress, true))
                        xmlDocument.Load(gZipStream);
                }
                else
                    xmlDocument.Load(stream);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
