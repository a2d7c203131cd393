/*
 * Resolves PDFsharp font requests to TrueType files found on disk. On the first request, getFaces
 * scans the system font folder and common Unix font folders. It indexes each file's path under a
 * family|bold|italic key that readFace derives from the file's own tables. ResolveTypeface
 * switches a missing family to the first installed fallback, or else to any regular face. When the
 * exact style is absent, it picks a nearby face and has PDFsharp simulate the rest. GetFont then
 * loads the file whose path served as the face name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PdfSharp.Fonts;

namespace LantaLix
{
    /// <summary>
    /// Font resolver for PDFsharp (GlobalFontSettings.FontResolver): maps a family name and style
    /// to one of the TrueType files installed on the machine. A family that is not installed is
    /// replaced by a sans serif family that is.
    /// </summary>
    internal class FontResolver : IFontResolver
    {
        /// <summary>
        /// Lowercase because keys are lowercased; the array also serves as the lock object in
        /// getFaces.
        /// </summary>
        private static readonly string[] fallbackFamilies = { "arial", "liberation sans", "dejavu sans", "freesans" };
        /// <summary>
        /// Null until the first getFaces call, then built once and never rebuilt, so fonts added
        /// later stay unseen.
        /// </summary>
        private static Dictionary<string, string> faces;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            Dictionary<string, string> all = getFaces();
            // Matches the lowercased keys from readFace, so " Arial " becomes "arial" and null
            // becomes "".
            string family = (familyName ?? "").Trim().ToLowerInvariant();
            // A family counts as installed only through its regular face, so a family present only
            // in bold is replaced.
            if (!all.ContainsKey(key(family, false, false)))
            {
                family = null;
                foreach (string f in fallbackFamilies)
                    if (all.ContainsKey(key(f, false, false)))
                    {
                        family = f;
                        break;
                    }
                // Which regular face is returned depends on dictionary enumeration order.
                if (family == null)
                {
                    // Any regular face will do.
                    foreach (KeyValuePair<string, string> face in all)
                        if (face.Key.EndsWith("|0|0"))
                            return new FontResolverInfo(face.Value, isBold, isItalic);
                    return null;
                }
            }
            string path;
            // An exact style match needs no simulation.
            if (all.TryGetValue(key(family, isBold, isItalic), out path))
                return new FontResolverInfo(path);
            // The style is missing: simulate what the next face lacks.
            if (isBold && isItalic && all.TryGetValue(key(family, true, false), out path))
                return new FontResolverInfo(path, false, true);
            // A bold italic request without a bold face takes the italic face and simulates bold.
            if (isBold && isItalic && all.TryGetValue(key(family, false, true), out path))
                return new FontResolverInfo(path, true, false);
            // Safe to index, since the regular face of family was confirmed above; a bold request
            // for "arial" with only a regular file returns that file with bold simulated.
            return new FontResolverInfo(all[key(family, false, false)], isBold, isItalic);
        }

        /// <summary>
        /// The face name is the path of the font file.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        private static string key(string family, bool bold, bool italic)
        {
            // For example, key("arial", true, false) gives "arial|1|0".
            return family + (bold ? "|1" : "|0") + (italic ? "|1" : "|0");
        }

        private static Dictionary<string, string> getFaces()
        {
            // The lock makes concurrent first calls share a single scan.
            lock (fallbackFamilies)
            {
                if (faces != null)
                    return faces;
                faces = new Dictionary<string, string>();
                string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // GetFolderPath returns an empty string where a folder does not exist, which the
                // IsNullOrEmpty check skips.
                string[] dirs = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts",
                    "/usr/local/share/fonts", Path.Combine(home, ".fonts"), Path.Combine(home, ".local/share/fonts") };
                foreach (string dir in dirs)
                {
                    if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                        continue;
                    string[] files;
                    try
                    {
                        files = Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories);
                    }
                    catch
                    {
                        // A folder that cannot be listed is skipped as a whole.
                        continue;
                    }
                    // Ordinal sorting makes the winner among files with the same key independent
                    // of listing order.
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string file in files)
                    {
                        string family;
                        bool bold, italic;
                        // The first file for a key is kept, and later duplicates are ignored.
                        if (readFace(file, out family, out bold, out italic) && !faces.ContainsKey(key(family, bold, italic)))
                            faces.Add(key(family, bold, italic), file);
                    }
                }
                return faces;
            }
        }

        /// <summary>
        /// Reads the family name (name table, name id 1) and the bold and italic bits (head
        /// table, macStyle) of a TrueType file.
        /// </summary>
        private static bool readFace(string file, out string family, out bool bold, out bool italic)
        {
            family = null;
            bold = italic = false;
            try
            {
                byte[] data = File.ReadAllBytes(file);
                // The offset table holds numTables at byte 4, and 16 byte table records follow
                // from byte 12: tag, checksum, offset, length.
                int numTables = u16(data, 4);
                int nameOffset = -1, headOffset = -1;
                for (int i = 0; i < numTables; i++)
                {
                    int rec = 12 + i * 16;
                    string tag = Encoding.ASCII.GetString(data, rec, 4);
                    if (tag == "name")
                        nameOffset = (int)u32(data, rec + 8);
                    else if (tag == "head")
                        headOffset = (int)u32(data, rec + 8);
                }
                if (nameOffset < 0 || headOffset < 0)
                    return false;
                // macStyle is at byte 44 of the head table; bit 0 is bold and bit 1 is italic.
                int macStyle = u16(data, headOffset + 44);
                bold = (macStyle & 1) != 0;
                italic = (macStyle & 2) != 0;
                int count = u16(data, nameOffset + 2);
                // The name table holds the record count at byte 2 and the string storage offset at
                // byte 4; 12 byte records follow from byte 6.
                int strings = nameOffset + u16(data, nameOffset + 4);
                string macName = null;
                for (int i = 0; i < count; i++)
                {
                    int rec = nameOffset + 6 + i * 12;
                    int platform = u16(data, rec), encoding = u16(data, rec + 2), language = u16(data, rec + 4);
                    // Only name id 1, the family name, is read.
                    if (u16(data, rec + 6) != 1)
                        continue;
                    int length = u16(data, rec + 8), offset = strings + u16(data, rec + 10);
                    // Windows records are UTF-16 big endian. The last one read wins unless a US
                    // English (0x409) record ends the loop.
                    if (platform == 3 && (encoding == 1 || encoding == 0))
                    {
                        family = Encoding.BigEndianUnicode.GetString(data, offset, length);
                        if (language == 0x409)
                            break;
                    }
                    else if (platform == 1 && encoding == 0 && macName == null)
                        macName = Encoding.ASCII.GetString(data, offset, length);
                }
                // A Windows name is preferred, and the first Mac Roman name is used only without
                // one.
                if (family == null)
                    family = macName;
                if (string.IsNullOrEmpty(family))
                    return false;
                family = family.Trim().ToLowerInvariant();
                return true;
            }
            catch
            {
                // Truncated or malformed files raise index errors, and the file is then left out.
                return false;
            }
        }

        private static int u16(byte[] data, int offset)
        {
            // TrueType stores integers big-endian.
            return (data[offset] << 8) | data[offset + 1];
        }

        private static uint u32(byte[] data, int offset)
        {
            return (uint)((data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]);
        }
    }
}
