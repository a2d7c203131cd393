using System;

namespace GalriVia
{
    public partial class SmartSpell
    {
        private static readonly object TablesLock = new object();

        /// <summary>
        /// Builds the shared similarity tables once: the score of every pair of single characters
        /// (pval, 0 to 100 per character, identical characters are scored by Compare itself) and
        /// the hash table of similar chunks of up to four characters (e.g. "PH" and "F"). The
        /// German tables also know the umlauts and their spellings.
        /// </summary>
        private void _f3464_()
        {
            lock (TablesLock)
            {
                if (pval_d == null)
                {
                    pval_d = new byte[256, 256];
                    hash_d = new HashEntry[HashSize + 8];
                    AddCommonPairs(pval_d, hash_d);
                    SetPair(pval_d, 'E', 'Ä', 80); SetPair(pval_d, 'A', 'Ä', 70);
                    SetPair(pval_d, 'O', 'Ö', 80); SetPair(pval_d, 'U', 'Ü', 80);
                    SetPair(pval_d, 'S', 'ß', 80);
                    AddChunk(hash_d, "Ä", "AE", 100); AddChunk(hash_d, "Ö", "OE", 100);
                    AddChunk(hash_d, "Ü", "UE", 100); AddChunk(hash_d, "ß", "SS", 100);
                    AddChunk(hash_d, "DT", "T", 100); AddChunk(hash_d, "TH", "T", 90);
                    AddChunk(hash_d, "EI", "AI", 80); AddChunk(hash_d, "EU", "ÄU", 90);
                    AddChunk(hash_d, "EU", "OI", 70); AddChunk(hash_d, "CHS", "X", 90);
                    AddChunk(hash_d, "KS", "X", 90); AddChunk(hash_d, "QU", "KW", 100);
                }
                if (pval_e == null)
                {
                    pval_e = new byte[256, 256];
                    hash_e = new HashEntry[HashSize + 8];
                    AddCommonPairs(pval_e, hash_e);
                    AddChunk(hash_e, "EE", "EA", 80); AddChunk(hash_e, "OO", "U", 80);
                    AddChunk(hash_e, "KS", "X", 90); AddChunk(hash_e, "QU", "KW", 100);
                    AddChunk(hash_e, "OU", "O", 70);
                }
            }
            pval = pval_d;
            hash = hash_d;
            Nogoods = Nogoods_d;
        }

        /// <summary> Letters that sound or look alike in both languages. </summary>
        private static void AddCommonPairs(byte[,] table, HashEntry[] entries)
        {
            SetPair(table, 'C', 'K', 90); SetPair(table, 'C', 'Z', 60); SetPair(table, 'F', 'V', 90);
            SetPair(table, 'I', 'Y', 90); SetPair(table, 'I', 'J', 70); SetPair(table, 'S', 'Z', 70);
            SetPair(table, 'D', 'T', 70); SetPair(table, 'B', 'P', 70); SetPair(table, 'G', 'K', 70);
            SetPair(table, 'M', 'N', 60); SetPair(table, 'V', 'W', 70); SetPair(table, 'E', 'A', 40);
            SetPair(table, 'O', 'U', 40); SetPair(table, 'O', '0', 80); SetPair(table, 'I', '1', 70);
            SetPair(table, 'L', '1', 60); SetPair(table, '-', ' ', 90); SetPair(table, '_', ' ', 90);
            SetPair(table, '-', '_', 90); SetPair(table, '.', ',', 90);
            AddChunk(entries, "PH", "F", 100); AddChunk(entries, "CK", "K", 100);
            AddChunk(entries, "TZ", "Z", 100); AddChunk(entries, "SCH", "SH", 100);
            AddChunk(entries, "SS", "S", 90); AddChunk(entries, "FF", "F", 90);
            AddChunk(entries, "LL", "L", 90); AddChunk(entries, "MM", "M", 90);
            AddChunk(entries, "NN", "N", 90); AddChunk(entries, "TT", "T", 90);
            AddChunk(entries, "RR", "R", 90); AddChunk(entries, "PP", "P", 90);
            AddChunk(entries, "IE", "I", 90); AddChunk(entries, "AH", "A", 90);
            AddChunk(entries, "EH", "E", 90); AddChunk(entries, "OH", "O", 90);
            AddChunk(entries, "UH", "U", 90); AddChunk(entries, "CH", "K", 70);
        }

        private static void SetPair(byte[,] table, char a, char b, byte value)
        {
            table[a & 255, b & 255] = value;
            table[b & 255, a & 255] = value;
        }

        /// <summary>
        /// Stores a chunk pair under the hash index Compare probes: the product of both packed
        /// chunks modulo HashSize, then the next free slot.
        /// </summary>
        private static void AddChunk(HashEntry[] entries, string a, string b, byte value)
        {
            uint part1 = 0, part2 = 0;
            foreach (char c in a) part1 = (part1 << 8) | (c & 255u);
            foreach (char c in b) part2 = (part2 << 8) | (c & 255u);
            uint h = part1 * part2 % (uint)HashSize;
            while (entries[h].val > 0) h++;
            entries[h] = new HashEntry(Char(a, 0), Char(a, 1), Char(a, 2), Char(a, 3), Char(b, 0), Char(b, 1), Char(b, 2), Char(b, 3), value);
        }

        private static int Char(string s, int i) { return i < s.Length ? s[i] : 0; }

        private partial class SearchRange
        {
            /// <summary>
            /// Similarity of a search term to a dictionary word in percent of the term's length
            /// (100 when every character of the term is matched).
            /// </summary>
            private unsafe float Compare(string s1, string s2)
            {
                if (string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2)) return 0f;
                fixed (char* p1 = s1, p2 = s2)
                {
                    return Compare(p1, s1.Length, p2, s2.Length, 0f, 0, 0, (s1.Length << 8 | s2.Length) % 65536) / s1.Length;
                }
            }
        }
    }
}
