/*
 * Fuzzy dictionary lookup: for each search item it scores dictionary words and returns strings of
 * the form "NNN word", best first, with at most max_result per item. Words that start with the
 * item are scored by the length difference alone. Other words are scored by recursive chunk
 * alignment in SearchRange.Compare, which uses the weight tables chosen by SetParams (pval for
 * single characters, hash for longer chunks), a memo cache keyed by remaining lengths and a shared
 * Nogoods set of chunk pairs that weighed zero. The file-based _fc0b_ overload splits the
 * dictionary into ranges, runs one SearchRange per range on the thread pool and merges the lists
 * after every part signals Done. SetParams must run before any search, because SearchRange reads
 * the dictionary, items, threshold, tables and cancel flag through its owner.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using Drawing = System.Drawing;
using System.Threading;

namespace GalriVia
{
    public partial class SmartSpell : IDisposable
    {
        private const int CharsPerEntry = 8;
        /// <summary>
        /// Slot range of the hash table; a slot number is the product of two packed chunks modulo
        /// this value.
        /// </summary>
        private const int HashSize = 64013;

        private string[] Dictionary;
        /// <summary>
        /// Score threshold a non-prefix word must reach to be listed; both _fc0b_ overloads set it
        /// to 90, and Dispose restores 85.
        /// </summary>
        private int sim = 85;
        private string[] searchItems;
        private BackgroundWorker cancelFlag;
        private HashEntry[] hash;

        /// <summary>
        /// Packed prefix-pair keys for which no chunk combination gave a weight. SetParams replaces
        /// this with one of the static tables, so it is shared by every instance and worker thread,
        /// and each access locks it.
        /// </summary>
        private Dictionary<ulong, bool> Nogoods = new Dictionary<ulong, bool>();

        /// <summary>
        /// Weight for each pair of single characters, indexed by the low byte of each.
        /// </summary>
        private byte[,] pval = pval_d;
        private static Dictionary<ulong, bool> Nogoods_d = new Dictionary<ulong, bool>();
        private static Dictionary<ulong, bool> Nogoods_e = new Dictionary<ulong, bool>();
        /// <summary>
        /// One weighted pair of chunks of up to four characters each, with unused positions set to
        /// '\0'; a val of 0 marks an empty slot and ends a probe.
        /// </summary>
        private struct HashEntry
        {
            public char ca1;
            public char ca2;
            public char ca3;
            public char ca4;
            public char cb1;
            public char cb2;
            public char cb3;
            public char cb4;
            public byte val;
            public HashEntry(int a1, int a2, int a3, int a4, int b1, int b2, int b3, int b4, byte v)
            {
                ca1 = (char)a1; ca2 = (char)a2; ca3 = (char)a3; ca4 = (char)a4;
                cb1 = (char)b1; cb2 = (char)b2; cb3 = (char)b3; cb4 = (char)b4;
                val = v;
            }
        }
        private static byte[,] pval_e = null;
        private static byte[,] pval_d = null;
        private static HashEntry[] hash_d = null;
        private static HashEntry[] hash_e = null;

        public SmartSpell()
        {
            _f3464_();
        }

        /// <summary>
        /// With german true the _d tables are selected, otherwise the _e ones; both callers shown
        /// pass true and a threshold of 90.
        /// </summary>
        private void SetParams(string[] dictionary, string[] search_items, int sim, bool german, BackgroundWorker cancel_flag)
        {
            Dictionary = dictionary;
            this.sim = sim;
            if (german)
            {
                Nogoods = Nogoods_d;
                pval = pval_d;
                hash = hash_d;
            }
            else
            {
                Nogoods = Nogoods_e;
                pval = pval_e;
                hash = hash_e;
            }
            searchItems = search_items;
            cancelFlag = cancel_flag;
        }

        ~SmartSpell()
        {
            Dispose();
        }
        public void Dispose()
        {
            try
            {
                Dictionary = null;
                sim = 85;
                searchItems = null;
                cancelFlag = null;
                // After SetParams, Nogoods is one of the shared static tables, so clearing it
                // drops the stored keys for every instance that uses that table.
                lock (Nogoods) Nogoods.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Suche synchron, max max_result Ergebnisse
        /// </summary>
        public string[][] _fc0b_(string[] dictionary, string[] _fc0c_, int max_result)
        {
            // A new BackgroundWorker serves only as the cancel flag and nothing cancels it here.
            // Items are used as passed; the file overload upper-cases them.
            SetParams(dictionary, _fc0c_, 90, true, new BackgroundWorker());

            SearchRange ssd = new SearchRange(this, 0, dictionary.Length - 1);
            List<string>[] ret =  ssd.Search();
            string[][] r = new string[ret.Length][];
            for (int i = 0; i < ret.Length; i++)
            {
                // Each entry starts with a zero-padded three-digit score, so the string sort
                // orders by score. Removing from the front keeps the max_result highest, and
                // Reverse puts the best first. Example: 091, 095 and 100 with max_result 2 become
                // 100, 095.
                ret[i].Sort();
                if (ret[i].Count > max_result) ret[i].RemoveRange(0, ret[i].Count - max_result);
                ret[i].Reverse();
                r[i] = ret[i].ToArray();
            }
            return r;
        }

        /// <summary>
        /// Suche asynchron, max max_result Ergebnisse
        /// </summary>
        public string[][] _fc0b_(string dic_file, string[] _fc0c_, int max_result, BackgroundWorker _f2380_)
        {
            try
            {
                // Items are upper-cased, while dictionary lines are compared as read.
                List<string> ci = new List<string>(_fc0c_.Length);
                foreach (string item in _fc0c_)
                {
                    string upper = item.ToUpperInvariant();
                    ci.Add(upper);
                }
                string[] items = ci.ToArray();

                int minWorkerThreads = 0;
                int minIoThreads = 0;
                System.Threading.ThreadPool.GetMinThreads(out minWorkerThreads, out minIoThreads);

                // Two parts per minimum worker thread, capped at 64 because WaitHandle.WaitAll
                // accepts at most 64 handles.
                int partCount = minWorkerThreads * 2;
                if (partCount > 64) partCount = 64;

                WorkerPart[] parts = new WorkerPart[partCount];
                string[] lines;
                lines = System.IO.File.ReadAllLines(dic_file, System.Text.Encoding.Default);

                SetParams(lines, items,90, true, _f2380_);
                for(int i=0;i<partCount;i++)
                {
                    WorkerPart part = new WorkerPart();
                    parts[i] = part;
                    // Each part covers lines.Length / partCount words, and the last part also
                    // takes the remainder. Example: 10 lines and 4 parts give 0–1, 2–3, 4–5 and
                    // 6–9.
                    part.Start = i * (lines.Length / partCount);
                    if (i == partCount - 1) part.End = lines.Length - 1;
                    else part.End = part.Start + lines.Length / partCount - 1;
                    part.Result = null;
                    part.Owner=this;
                }

                AutoResetEvent[] waitHandles = new AutoResetEvent[parts.Length];
                {
                    int i = 0;
                    foreach (WorkerPart part in parts)
                    {
                        // Each part builds its own SearchRange on a pool thread, so the large
                        // cache arrays are not shared; only the owner's Nogoods and cancelFlag
                        // are, and both are locked when used.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SearchPart), part);
                        waitHandles[i++] = part.Done;
                    }
                }

                try
                {
                    // Blocks until every part has set Done; any exception from the wait returns
                    // null.
                    System.Threading.WaitHandle.WaitAll(waitHandles);
                }
                catch
                {
                    return null; 
                }

                // After cancellation the parts may hold null results, so merging is skipped.
                if (_f2380_.CancellationPending) return null;

                List<string>[] found = new List<string>[items.Length];

                for (int i = 0; i < items.Length; i++) found[i] = new List<string>();
                for (int i = 0; i < partCount; i++)
                {
                    // A part whose Result is null makes this line throw, and the outer catch turns
                    // that into a null return.
                    for (int j = 0; j < items.Length; j++) found[j].AddRange(parts[i].Result[j]);
                }

                string[][] result = new string[found.Length][];
                for (int i = 0; i < found.Length; i++)
                {
                    found[i].Sort();
                    if (found[i].Count > max_result) found[i].RemoveRange(0, found[i].Count - max_result);
                    found[i].Reverse();
                    result[i] = found[i].ToArray();
                }
                return result;
            }
            catch
            {
            }
            return null;            
        }

        private static void SearchPart(object TreadArgs)
        {
            // Done is set after Result in every case, failure included, so WaitAll in _fc0b_
            // returns even when a part fails.
            WorkerPart ca1 = (WorkerPart)TreadArgs;
            try
            {
                SearchRange ssd = new SearchRange(ca1.Owner, ca1.Start, ca1.End);
                List<string>[] r = ssd.Search();
                ca1.Result = r;
            }
            catch { ca1.Result = null; }
            ca1.Done.Set();
        }

        private partial class SearchRange
        {
            /// <summary>
            /// Longest chunk, in characters, taken at once from the front of each string.
            /// </summary>
            private const int MaxChunk = 4;
            private int dicStart;
            private int DicEnd;
            private int itemLength;
            private int cacheCount;
            private SmartSpell owner;
            /// <summary>
            /// Slots filled while comparing one word, so Search resets only those instead of all
            /// 65536 entries.
            /// </summary>
            private int[] cacheUsed = new int[65536];
            /// <summary>
            /// Memo of best remainder scores, indexed by (remaining item length &lt;&lt; 8 |
            /// remaining word length) modulo 65536.
            /// </summary>
            private CacheEntry[] cache = new CacheEntry[65536];

            public SearchRange(SmartSpell ssd, int start, int end)
            {
                owner = ssd;
                dicStart = start;
                DicEnd = end;
            }

            /// <summary>
            /// Returns the best score for aligning s1 (l1 chars) with s2 (l2 chars). For each chunk
            /// of 1 to 4 chars from the front of each string, it adds the chunk weight to the best
            /// score of the remainders. b_val is the score already gathered on this path, sb1 and
            /// sb2 are the offsets already consumed, and cacheIndex is the slot where this result
            /// is stored.
            /// </summary>
            private unsafe float Compare(char* s1, int l1, char* s2, int l2, float b_val, int sb1, int sb2, int cacheIndex)
            {
                float best = 0f;
                int max1 = MaxChunk;
                if (max1 > l1) max1 = l1;
                int max2 = MaxChunk;
                if (max2 > l2) max2 = l2;

                char* p1 = s1;
                ulong key1 = *p1++;
                for (int i = 1; i < max1; i++) key1 = (key1 << 8) | (uint)(*p1++ & 255);

                char* p2 = s2;
                ulong key2 = *p2++;
                for (int i = 1; i < max2; i++) key2 = (key2 << 8) | (uint)(*p2++ & 255);

                // Packs the leading chunks of both strings into one Nogoods key; only the first
                // character of each keeps all its bits, and later ones keep their low byte.
                ulong key = key1 << 32 | key2;
                bool known;
                lock (owner.Nogoods) known = owner.Nogoods.ContainsKey(key);
                if (!known)
                {
                    bool nogood = true;
                    // Longer chunks are tried first: m characters from s1 against v characters
                    // from s2.
                    for (int m = max1; m > 0; m--)
                    {
                        int rest1 = l1 - m;
                        char* q1 = s1;
                        uint part1 = *q1++ & 255u;
                        for (int i = 1; i < m; i++) part1 = (part1 << 8) | (*q1++ & 255u);

                        q1 = s1;
                        char a1 = *q1++;
                        char a2 = m < 2 ? '\0' : *q1++;
                        char a3 = m < 3 ? '\0' : *q1++;
                        char a4 = m >= 4 ? *q1 : '\0';

                        for (int v = max2; v > 0; v--)
                        {
                            float w = 0f;
                            char* q2 = s2;
                            uint part2 = *q2++ & 255u;
                            for (int i = 1; i < v; i++) part2 = (part2 << 8) | (*q2++ & 255u);

                            // Identical packed chunks earn 100 per item character, so "AB" against
                            // "AB" gives 200. Two single characters use pval, and longer unequal
                            // chunks are looked up in hash.
                            if (part1 == part2) w = 100 * m;
                            else if (part1 < 256u && part2 < 256u) w = owner.pval[part1, part2];
                            else
                            {
                                // The product is symmetric, so a pair and its reverse share a
                                // probe chain, and each entry is checked in both orientations;
                                // probing moves forward until it reaches a slot with val 0.
                                uint h = part1 * part2 % (uint)HashSize;
                                if (owner.hash[h].val > 0)
                                {
                                    q2 = s2;
                                    char b1 = *q2++;
                                    char b2 = v < 2 ? '\0' : *q2++;
                                    char b3 = v < 3 ? '\0' : *q2++;
                                    char b4 = v >= 4 ? *q2 : '\0';
                                    for (; owner.hash[h].val > 0; h++)
                                    {
                                        HashEntry entry = owner.hash[h];
                                        if (entry.ca1 == a1 && entry.ca2 == a2 && entry.ca3 == a3 && entry.ca4 == a4 && entry.cb1 == b1 && entry.cb2 == b2 && entry.cb3 == b3 && entry.cb4 == b4)
                                        {
                                            w = entry.val * m;
                                            break;
                                        }
                                        if (entry.cb1 == a1 && entry.cb2 == a2 && entry.cb3 == a3 && entry.cb4 == a4 && entry.ca1 == b1 && entry.ca2 == b2 && entry.ca3 == b3 && entry.ca4 == b4)
                                        {
                                            w = entry.val * m;
                                            break;
                                        }
                                    }
                                }
                            }
                            // One non-zero weight anywhere clears the nogood mark for this key.
                            if (w > 0f) nogood = false;
                            if (rest1 > 0)
                            {
                                int rest2 = l2 - v;
                                // Recursion continues only while both strings have characters left
                                // and the consumed offsets differ by at most 4, which keeps
                                // alignments in a narrow band. Example: sb1 + m = 6 with sb2 + v =
                                // 11 drops the branch.
                                if (rest2 > 0 && Math.Abs(sb1 + m - sb2 - v) <= 4)
                                {
                                    // Example: 3 item and 5 word characters left give slot 3 << 8
                                    // | 5 = 773.
                                    int next = (rest1 << 8 | rest2) % 65536;
                                    // A cached result is reused only if it was stored with at
                                    // least the current score behind it; stored values carry +1,
                                    // so Value - 1 restores the score. Otherwise the branch is
                                    // explored only if 100 per remaining item character could
                                    // still lift the total to sim × itemLength.
                                    if (cache[next].Level >= b_val + 1f) w += cache[next].Value - 1f;
                                    else if (b_val + w + rest1 * 100 >= owner.sim * itemLength) w += Compare(s1 + m, rest1, s2 + v, rest2, b_val + w, sb1 + m, sb2 + v, next);
                                }
                            }
                            if (w > best) best = w;
                        }
                    }
                    // Recording the key lets later calls with the same leading chunks skip every
                    // weight lookup.
                    if (nogood)
                    {
                        lock (owner.Nogoods) owner.Nogoods[key] = true;
                    }
                }
                else
                {
                    // For a known nogood key, each chunk pair counts as weight 0, and only the
                    // shorter remainders are explored, with the same band and bound tests.
                    for (int m = max1; m > 0; m--)
                    {
                        int rest1 = l1 - m;
                        if (rest1 > 0)
                        {
                            for (int v = max2; v > 0; v--)
                            {
                                float w = 0f;
                                int rest2 = l2 - v;
                                if (rest2 > 0 && Math.Abs(sb1 + m - sb2 - v) <= 4)
                                {
                                    int next = (rest1 << 8 | rest2) % 65536;
                                    if (cache[next].Level >= b_val + 1f) w = cache[next].Value - 1f;
                                    else if (b_val + rest1 * 100 >= owner.sim * itemLength) w = Compare(s1 + m, rest1, s2 + v, rest2, b_val, sb1 + m, sb2 + v, next);
                                    if (w > best) best = w;
                                }
                            }
                        }
                    }
                }
                // The +1 offsets keep a stored zero apart from an empty slot, whose Level and
                // Value are 0; each fill is logged in cacheUsed so Search can reset it.
                if (cache[cacheIndex].Level < b_val + 1f)
                {
                    cacheUsed[cacheCount++] = cacheIndex;
                    cache[cacheIndex].Level = b_val + 1f;
                    cache[cacheIndex].Value = best + 1f;
                }
                return best;
            }

            /// <summary>
            /// Scans entries dicStart..DicEnd for every search item and returns one list per item
            /// in item order, or null once cancellation is seen.
            /// </summary>
            public List<string>[] Search()
            {
                List<string>[] result = new List<string>[owner.searchItems.Length];
                int index = 0;
                foreach (string item in owner.searchItems)
                {
                    List<string> found = new List<string>();
                    itemLength = item.Length;
                    // Items of two characters or fewer get an empty list.
                    if (itemLength > 2)
                    {
                        for (int i = dicStart; i <= DicEnd; i++)
                        {
                            cacheCount = 0;
                            // Cancellation is polled every 100 words, under a lock because all
                            // parts share the same flag.
                            if (i % 100 == 0)
                            {
                                lock (owner.cancelFlag)
                                {
                                    if (owner.cancelFlag.CancellationPending) return null;
                                }
                            }
                            string word = owner.Dictionary[i];
                            if (word.StartsWith(item))
                            {
                                // Prefix matches are listed without the threshold test and lose
                                // 0.2 per extra character. Example: item ABCD and word ABCDEFGH
                                // give 100 - 4/5 = 99.2, listed as "099 ABCDEFGH".
                                float score = 100f - (word.Length - item.Length) / 5f;
                                found.Add(string.Format("{0:D3} {1}", (int)Math.Floor(score), word));
                            }
                            else if (item.Length <= word.Length * 4 / 2)
                            {
                                // Other words are scored only when item.Length is at most twice
                                // word.Length (word.Length * 4 / 2), and the length difference
                                // again costs 0.2 per character.
                                float score = Compare(item, word) - Math.Abs(word.Length - item.Length) / 5f;
                                if (score >= owner.sim) found.Add(string.Format("{0:D3} {1}", (int)Math.Floor(score), word));
                                // Clears the slots logged in cacheUsed, from cacheCount down to 0,
                                // so the next word starts from empty entries.
                                while (cacheCount >= 0)
                                {
                                    cache[cacheUsed[cacheCount--]] = default(CacheEntry);
                                }
                            }
                        }
                    }
                    result[index++] = found;
                }
                return result;
            }

            /// <summary>
            /// Level is the path score plus 1 at the time of storing, and Value is the best
            /// remainder score plus 1; a default entry means empty.
            /// </summary>
            public struct CacheEntry
            {
                public float Level;
                public float Value;
            }
        }

        /// <summary>
        /// Input range, output lists and completion event for one part; Owner gives SearchPart the
        /// SmartSpell whose settings it searches with.
        /// </summary>
        class WorkerPart
        {
            public int Start;
            public int End;
            public List<string>[] Result;
            public AutoResetEvent Done = new AutoResetEvent(false);
            public SmartSpell Owner;
        }
    }
}
