using System;
using System.Collections.Generic;
using System.IO;              // For MemoryStream
using System.Xml;
using System.Xml.Schema;
using System.Reflection;      // For resource lookup
using System.IO.Compression;  // For handling Gzip files
using System.Diagnostics;     // For tracing

namespace FTValidate
{
    /// <summary>
    /// Validates a .circ file passed as a MemoryStream 
    /// It uses the circ_files.xsd file to valiate a rewinded MemoyStream,
    /// see http://msdn.microsoft.com/en-us/library/ez2h648c.aspx
    /// Returns an array of strings containing any errors found. If none, returns an empty array.
    /// </summary>
    public class XmlValidator
    {
        /// <summary>
        /// This is the base folder. The schema is looked for under its "kb" subfolder.
        /// </summary>
        string m_ResourcePath;
        List<string> m_ValidationResults;  // Validation error messages

        #region public_methods

        /// <summary>
        /// Ctor with full path for locating circ_files.xsd file
        /// </summary>
        /// <param name="resourcePath"></param>
        public XmlValidator(string resourcePath)
        {
            m_ResourcePath = resourcePath;
            m_ValidationResults = null;
        }

        /// <summary>
        /// Validates a MemoryStream and stores error reports
        /// </summary>
        /// <param name="ms">ms must contain an xml stream and be seekable</param>
        /// <returns>An array of error strings. Empty if ms is null, the schema is missing or no errors were found</returns>
        public string[] Validate(MemoryStream ms)
        {
            // Results are reset on every call, so errors from an earlier call are never carried
            // over.
            m_ValidationResults = new List<string>();
            try
            {
                if (ms == null)
                {
                    return m_ValidationResults.ToArray();
                }

                // The stream is rewound, so a stream just written can be passed in without seeking
                // first.
                ms.Seek(0, SeekOrigin.Begin);

                // For example, "res" gives "res/kb/circ_files.xsd". If that file is missing, the
                // embedded resource "FTValidate.kb.circ_files.db" is tried instead.
                string XSDpath = Path.Combine(Path.Combine(m_ResourcePath, "kb"), "circ_files.xsd");
                using (Stream s1 = GetEmbeddedFileStream(XSDpath))
                {
                    // Without a schema no validation is possible, and nothing is reported.
                    if (s1 == null) return m_ValidationResults.ToArray();
                    using (XmlReader r1 = XmlReader.Create(s1))
                    {
                        // Define the validating reader
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.IgnoreComments = true;
                        settings.IgnoreProcessingInstructions = true;
                        settings.IgnoreWhitespace = true;
                        settings.CloseInput = true;
                        settings.ValidationType = ValidationType.Schema;
                        settings.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);
                        settings.Schemas.Add(null, r1);
                        // Compiling here makes schema errors throw before the document is read.
                        settings.Schemas.Compile();

                        // Create the reader stream
                        using (XmlReader vr1 = XmlReader.Create(ms, settings))
                        {
                            vr1.MoveToContent();
                            // Reading to the end is what drives validation. Any problems arrive
                            // through ValidationHandler.
                            while (vr1.Read())
                            {
                                // This code is in the validation pass............
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A document or schema that cannot be read is reported as an error.
                m_ValidationResults.Add(ex.Message);
            }

            return m_ValidationResults.ToArray();
        }

        #endregion

        #region private_methods

        // XML validation event callback. When validation fails, this function gets called
        private void ValidationHandler(object sender, ValidationEventArgs args)
        {
            if (m_ValidationResults == null)
            {
                m_ValidationResults = new List<string>();
            }

            string result = args.Message;
            
            // Detect if there is a maching exception and position it on his position on the document
            result += string.Format(" Line: {0} Position: {1}", args.Exception.LineNumber, args.Exception.LinePosition);

            m_ValidationResults.Add(result);
        }

        /// <summary>
        /// Search in source order for a file in the filesystem or embedded in the assembly
        /// </summary>
        /// <param name="full_path">relative/absolute path + filename</param>
        /// <returns>incoming stream OR null ( file not found )</returns>
        private Stream GetEmbeddedFileStream(string full_path)
        {
            // A file on disk takes precedence over the embedded resource.
            if (File.Exists(full_path))
            {
                return new FileStream(full_path, FileMode.Open, FileAccess.Read);
            }
            else
            {
                try
                {
                    string resName = Path.GetFileNameWithoutExtension(full_path);
                    resName += ".db";
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    Stream input_stream = assembly.GetManifestResourceStream("FTValidate.kb." + resName);
                    // The embedded resource is gzip-compressed and is decompressed as it is read.
                    GZipStream decomp_stream = new GZipStream(input_stream, CompressionMode.Decompress);
                    return decomp_stream;
                }
                catch { }

                return null;
            }
        }
        #endregion
    }
}
