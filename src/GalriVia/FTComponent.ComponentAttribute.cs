/*
 * Supports the component's attributes, designations, terminals, cables and measurement settings.
 * ComponentAttribute registers itself in a shared id table and copies, cuts and pastes attribute
 * rows of a DataGridView through the clipboard as tab-separated text. _c137_ builds a designation
 * string from a template of bracketed optional groups and can parse an edited string back into its
 * parts, using that same builder to turn the template into a regex. The remaining classes are
 * small records whose Clone methods copy their lists or arrays, while _c142_ looks up attributes
 * by id in a list that stays null until the first SetAttribute. _c143_ sorts measured quantities
 * into fluid and electric kinds and counts connected connector ids.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Text.RegularExpressions;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        public partial class ComponentAttribute
        {
            /// <summary>
            /// Registers the attribute under its positive ID and its container under the negated
            /// ID, so one table resolves both from a single number; with ID 42, table[42] is this
            /// attribute and table[-42] is the component. When ID is zero both keys coincide and
            /// the container replaces the attribute. The overloads below do the same for other
            /// container types.
            /// </summary>
            public void _f211c_(Hashtable idAndObjMapping, FTComponent containing_comp)
            {
                idAndObjMapping[ID] = this;
                idAndObjMapping[-ID] = containing_comp;
            }
            public void _f211c_(Hashtable idAndObjMapping, FTLine containing_line)
            {
                idAndObjMapping[ID] = this;
                idAndObjMapping[-ID] = containing_line;
            }
            public void _f211c_(Hashtable idAndObjMapping, FTTreeNode containing_node)
            {
                idAndObjMapping[ID] = this;
                idAndObjMapping[-ID] = containing_node;
            }
            public void _f211c_(Hashtable idAndObjMapping, FTCircuit containing_circ)
            {
                idAndObjMapping[ID] = this;
                idAndObjMapping[-ID] = containing_circ;
            }
            /// <summary>
            /// Copies the selected rows to the clipboard as tab-separated lines when do_copy is
            /// set, and removes them when do_cut is set; the two steps are independent, so cut
            /// removes rows even if copy skipped them. Any exception is swallowed and the grid or
            /// clipboard may be left partly changed.
            /// </summary>
            public static void _f2a1b_(DataGridView dataGridAttribs, bool do_copy, bool do_cut)
            {
                try
                {
                    if (do_copy)
                    {
                        // Sized to the whole grid and indexed by row.Index, so lines come out in
                        // grid order rather than selection order; unselected rows stay all null
                        // and are dropped by the full-row test.
                        string[,] values = new string[dataGridAttribs.RowCount, dataGridAttribs.ColumnCount];
                        StringBuilder sb = new StringBuilder();
                        // Rows whose Tag is not a ComponentAttribute contribute nothing.
                        foreach (DataGridViewRow row in dataGridAttribs.SelectedRows)
                            if (row.Tag != null && row.Tag is ComponentAttribute)
                            {
                                ComponentAttribute ca = (ComponentAttribute)row.Tag;
                                for (int i = 0; i < row.Cells.Count; i++)
                                {
                                    DataGridViewCell dgcell = row.Cells[i];
                                    // A read-only first cell is replaced by the attribute's id, or
                                    // by its name when id is null; other cells prefer a string Tag
                                    // over the displayed Value, because paste stores the raw text
                                    // in Tag.
                                    if (i == 0 && dgcell.ReadOnly)
                                        if (ca.id != null) values[row.Index, i] = ca.id;
                                        else values[row.Index, i] = ca.name;
                                    else if (dgcell.Value != null)
                                        if (dgcell.Tag != null && dgcell.Tag is string) values[row.Index, i] = dgcell.Tag.ToString();
                                        else values[row.Index, i] = dgcell.Value.ToString();
                                }
                            }
                        for (int i = 0; i < dataGridAttribs.RowCount; i++)
                        {
                            // A row is written only when every column produced text; one null
                            // cell, such as an unset checkbox Value, drops the whole row.
                            bool full_row = true;
                            for (int j = 0; j < dataGridAttribs.ColumnCount; j++)
                                if (values[i, j] == null)
                                {
                                    full_row = false;
                                    break;
                                }
                            if (full_row)
                            {
                                for (int j = 0; j < dataGridAttribs.ColumnCount; j++)
                                {
                                    if (values[i, j] != null) sb.Append(values[i, j]);
                                    // Every cell, the last included, is followed by a tab, e.g.
                                    // "Voltage\t24\tTrue\tnote\t" then a newline; paste tolerates
                                    // the trailing empty field.
                                    sb.Append("\t");
                                }
                                sb.Append(Environment.NewLine);
                            }
                        }
                        // With nothing collected the clipboard is left as it was.
                        if (sb.Length > 0)
                        {
                            DataObject dataObject = new DataObject();
                            dataObject.SetText(sb.ToString());
                            Clipboard.Clear();
                            // Passing true asks Windows Forms to keep the text on the clipboard
                            // after the application exits.
                            Clipboard.SetDataObject(dataObject, true);
                        }
                    }
                    if (do_cut && dataGridAttribs.SelectedRows.Count > 0)
                    {
                        // The selection is copied into an array first, because removing rows while
                        // enumerating SelectedRows would change that collection during the loop.
                        DataGridViewRow[] rows = new DataGridViewRow[dataGridAttribs.SelectedRows.Count];
                        dataGridAttribs.SelectedRows.CopyTo(rows, 0);
                        foreach (DataGridViewRow row in rows)
                            if (!row.IsNewRow) dataGridAttribs.Rows.Remove(row);
                    }
                }
                catch { }
            }
            /// <summary>
            /// Pastes tab-separated clipboard lines into the grid: the first field is a key matched
            /// against column 0, a matching row is updated, and otherwise a new row is appended. A
            /// grid with fewer than four columns uses the three-column layout, whose third cell
            /// takes the fourth field and ignores the third. For "Voltage\t24\tTrue\tnote" a full
            /// grid gets "24", a checked box and "note", and the short grid gets "24" and "note".
            /// Errors are swallowed.
            /// </summary>
            public static void _f2a1c_(DataGridView dataGridAttribs)
            {
                try
                {
                    if (Clipboard.ContainsText())
                    {
                        bool is_mini = dataGridAttribs.ColumnCount < 4;
                        string clipboard = Clipboard.GetText();
                        if (clipboard.Length > 0)
                        {
                            // RemoveEmptyEntries drops blank lines, including the empty piece
                            // after the final newline that copy writes.
                            string[] lines = clipboard.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string rawline in lines)
                            {
                                // Leading tabs are trimmed, so the first non-empty field becomes
                                // the key.
                                string line = rawline.TrimStart(new char[] { '\t' });
                                string[] vals = line.Split(new char[] { '\t' });
                                // Lines without at least one tab give a single field and are
                                // ignored.
                                if (vals.Length > 1)
                                {
                                    bool found = false;
                                    // Only rows whose first cell holds a string are compared, and
                                    // only the first match is updated; later rows with the same
                                    // key stay untouched.
                                    foreach (DataGridViewRow row in dataGridAttribs.Rows)
                                        if (row.Cells[0].Value is string)
                                        {
                                            string val_str = row.Cells[0].Value.ToString();
                                            if (vals[0] == val_str)
                                            {
                                                found = true;
                                                row.Cells[1].Value = vals[1];
                                                // Each break stops as soon as the line runs out of
                                                // fields, so short lines update only the leading
                                                // cells.
                                                if (vals.Length <= 2) break;
                                                if (is_mini)
                                                {
                                                    if (vals.Length <= 3) break;
                                                    row.Cells[2].Value = vals[3];
                                                    break;
                                                }
                                                // Compared case-insensitively; any text other than
                                                // true or false leaves the checkbox as it was.
                                                if (vals[2].ToLower() == "true") row.Cells[2].Value = true;
                                                else if (vals[2].ToLower() == "false") row.Cells[2].Value = false;
                                                if (vals.Length <= 3) break;
                                                row.Cells[3].Value = vals[3];
                                                break;
                                            }
                                        }
                                    if (!found)
                                    {
                                        DataGridViewRow row = new DataGridViewRow();
                                        // The new row carries a ComponentAttribute tag, so a later
                                        // copy treats it like any other attribute row.
                                        row.Tag = new ComponentAttribute(vals[0], "", "");
                                        if (is_mini)
                                        {
                                            DataGridViewCell[] ddcells = new DataGridViewCell[3] { new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell() };
                                            row.Cells.AddRange(ddcells);
                                            // Tags are set to the raw text as well as Value,
                                            // matching what copy reads back first.
                                            ddcells[0].Tag = vals[0];
                                            ddcells[0].Value = vals[0];
                                            ddcells[1].Tag = vals[1];
                                            ddcells[1].Value = vals[1];
                                            if (vals.Length > 3) ddcells[2].Value = vals[3];
                                        }
                                        else
                                        {
                                            DataGridViewCell[] ddcells = new DataGridViewCell[4] { new DataGridViewTextBoxCell(), new DataGridViewTextBoxCell(), new DataGridViewCheckBoxCell(), new DataGridViewTextBoxCell() };
                                            row.Cells.AddRange(ddcells);
                                            ddcells[0].Tag = vals[0];
                                            ddcells[0].Value = vals[0];
                                            ddcells[1].Tag = vals[1];
                                            ddcells[1].Value = vals[1];
                                            if (vals.Length > 2)
                                            {
                                                // Here only the exact text "True" sets the checkbox;
                                                // anything else leaves it without a value.
                                                if (vals[2] == "True") ddcells[2].Value = true;
                                                if (vals.Length > 3) ddcells[3].Value = vals[3];
                                            }
                                        }
                                        dataGridAttribs.Rows.Add(row);
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }
        };
        /// <summary>
        /// Holds the parts of one designation: the _f2a68_ overload passes _f667_ as installation,
        /// _f668_ as counter, _f2a60_ as prefix, _f2a62_ as designation and _f669_ as location.
        /// Each of _f2a64_, _f2a65_ and _f2a66_ marks that _f2a69_ takes the current installation,
        /// counter or location from the circuit rather than from the stored field.
        /// </summary>
        public class _c137_
        {
            public long _f801_;
            public string _f2a5f_;
            public string _f667_;
            public string _f668_;
            public string _f2a60_;
            public string _f2a62_;
            public string _f669_;
            /// <summary>
            /// When set, _f2a69_ compares a parsed counter with circ._f212d_(prj) and clears this
            /// flag if they differ.
            /// </summary>
            public bool _f2a65_;
            public bool _f2a67_;
            /// <summary>
            /// A memberwise copy is complete here, since every field is a string, bool, long or
            /// enum.
            /// </summary>
            public _c137_ Clone()
            {
                _c137_ cln = new _c137_();
                cln = (_c137_)MemberwiseClone();
                return cln;
            }
            /// <summary>
            /// Expands a template of optional groups, each "[pre%XX%post]" holding one placeholder.
            /// A null or empty value deletes its whole group, brackets included; otherwise the
            /// group becomes pre + value + post without brackets. The placeholders are handled in
            /// the order IN, CT, CM, LC, CN. For "[=%IN%][+%LC%][-%CM%]" with installation "A1",
            /// location "" and designation "K3" the result is "=A1-K3". An empty template or an
            /// exception returns the designation, or "&lt;?&gt;" when that is empty too.
            /// </summary>
            public static string _f2a68_(string format, string installation, string counter, string prefix, string cm_pre, string designation, string cm_post, string location, string cn_id)
            {
                try
                {
                    if (format != null && format.Length > 0)
                    {
                        // [^\[\]] keeps each match inside a single bracket group, so groups are
                        // never merged; text outside any brackets passes through literally.
                        if (installation == null || installation.Length < 1) format = Regex.Replace(format, @"\[[^\[\]]*?%IN%[^\[\]]*?\]", "");
                        else format = Regex.Replace(format, @"\[(?<pre>[^\[\]]*?)%IN%(?<post>[^\[\]]*?)\]", "${pre}" + installation + "${post}");

                        if (counter == null || counter.Length < 1) format = Regex.Replace(format, @"\[[^\[\]]*?%CT%[^\[\]]*?\]", "");
                        else format = Regex.Replace(format, @"\[(?<pre>[^\[\]]*?)%CT%(?<post>[^\[\]]*?)\]", "${pre}" + counter + "${post}");

                        // A cm_pre or cm_post other than the marker replaces the group's own text
                        // on that side; null concatenates as empty and so drops it.
                        if (designation == null || designation.Length < 1) format = Regex.Replace(format, @"\[[^\[\]]*?%CM%[^\[\]]*?\]", "");
                        else format = Regex.Replace(format, @"\[(?<pre>[^\[\]]*?)%CM%(?<post>[^\[\]]*?)\]", (cm_pre == "\0" ? "${pre}" : cm_pre) + designation + (cm_post == "\0" ? "${post}" : cm_post));

                        if (location == null || location.Length < 1) format = Regex.Replace(format, @"\[[^\[\]]*?%LC%[^\[\]]*?\]", "");
                        else format = Regex.Replace(format, @"\[(?<pre>[^\[\]]*?)%LC%(?<post>[^\[\]]*?)\]", "${pre}" + location + "${post}");

                        if (cn_id == null || cn_id.Length < 1) format = Regex.Replace(format, @"\[[^\[\]]*?%CN%[^\[\]]*?\]", "");
                        else format = Regex.Replace(format, @"\[(?<pre>[^\[\]]*?)%CN%(?<post>[^\[\]]*?)\]", "${pre}" + cn_id + "${post}");

                        // The prefix is added after substitution, so placeholders inside it are
                        // never expanded; tab and NUL characters are removed from it first.
                        if (!string.IsNullOrEmpty(prefix)) format = prefix.Replace("\t", "").Replace("\0", "") + format;
                        return format;
                    }
                }
                catch { }
                if (designation != null && designation.Length >= 1) return designation;
                return "<?>";
            }
            /// <summary>
            /// Feeds the stored parts into the builder with no %CN% value, so %CN% groups are
            /// always removed.
            /// </summary>
            public static string _f2a68_(string format, _c137_ d) => _c137_._f2a68_(format, d._f667_, d._f668_, d._f2a60_, d._f2a61_, d._f2a62_, d._f2a63_, d._f669_, null);
            /// <summary>
            /// Parses an edited designation string back into parts, using the circuit's template
            /// for this designating system. It works only when the template contains %CM%. The
            /// original is cloned, the template is reduced to the groups the text can match, turned
            /// into an anchored regex with named captures, and matched against the text. On a full
            /// match with a non-empty designation, the captured parts go into the clone. Otherwise
            /// the method returns null, or with set_to_default the whole text becomes the
            /// designation.
            /// </summary>
            public static _c137_ _f2a69_(string new_value, FTProject prj, FTCircuit circ, _c137_ ori_dsg, bool set_to_default)
            {
                try
                {
                    string pattern = circ._f2124_(prj, ori_dsg.designating_system);
                    if (pattern != null && pattern.Contains("%CM%"))
                    {
                        _c137_ result = ori_dsg.Clone();
                        try
                        {
                            // Splitting on ']' gives one piece per group, e.g. "[=%IN%][-%CM%]"
                            // gives "[=%IN%" and "[-%CM%"; literal text between groups joins the
                            // following piece.
                            string[] parts = pattern.Split("]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length > 0)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (string part in parts)
                                {
                                    // Captures the text before and after the first two-character
                                    // %..% placeholder. A piece is kept only when the edited text
                                    // contains both delimiters, and an empty delimiter always
                                    // counts as contained. With "-K3" and the template above, "="
                                    // is missing, so the IN group is dropped. A piece with no
                                    // placeholder fails to match, gets empty delimiters and is
                                    // kept.
                                    Match ma = Regex.Match(Regex.Escape(part.TrimStart(new char[] { '[' })), @"^(?<del1>.*?)%..%(?<del2>.*?)$");
                                    string del1 = Regex.Unescape(ma.Groups["del1"].Value);
                                    string del2 = Regex.Unescape(ma.Groups["del2"].Value);
                                    if (new_value.Contains(Regex.Unescape(del1)) && new_value.Contains(Regex.Unescape(del2)))
                                        sb.Append(part + "]");
                                }
                                // If filtering throws, the catch leaves the unfiltered template in
                                // place.
                                pattern = sb.ToString();
                            }
                        }
                        catch { }
                        // The template is regex-escaped so its literal text matches itself, then
                        // the square brackets are unescaped so _f2a68_ can still find its
                        // optional groups; each placeholder becomes a named lazy capture, and "\0"
                        // keeps the group's own delimiters around the designation.
                        pattern = _c137_._f2a68_(Regex.Escape(pattern).Replace(@"\[", "[").Replace(@"\]", "]"), "(?<in>.*?)", "(?<ct>.*?)", null, "\0", "(?<cm>.*?)", "\0", "(?<lc>.*?)", null);
                        // When two captures touch with no delimiter between them, the counter
                        // capture is limited to digits so it cannot absorb the letters of its
                        // neighbour.
                        if (pattern.Contains(")(")) pattern = pattern.Replace("(?<ct>.*?)", @"(?<ct>\d*?)");
                        // Takes the literal text before the first capture; if the edited text
                        // lacks it, it is stripped so the rest of the pattern can still match.
                        Match delMatch = Regex.Match(pattern, "^(?<del>[^\\(].*?)\\(.*?\\)");
                        if (delMatch.Length > 0)
                        {
                            string del = delMatch.Groups["del"].Value;
                            if (!new_value.Contains(Regex.Unescape(del))) pattern = Regex.Replace(pattern, "^" + Regex.Escape(del), "");
                        }
                        // Takes the text between the first capture and the next one, provided a cm
                        // capture follows. If the edited text lacks it, everything from the start
                        // through that delimiter is removed, and the first capture goes with it.
                        delMatch = Regex.Match(pattern, "^.*?\\)(?<del>.+?)\\(.*?cm.*?\\)");
                        if (delMatch.Length > 0)
                        {
                            string del = delMatch.Groups["del"].Value;
                            if (!new_value.Contains(Regex.Unescape(del))) pattern = Regex.Replace(pattern, "^.*?\\)" + Regex.Escape(del), "");
                        }
                        // Takes the text after the cm capture up to the next capture. If it is
                        // absent from the edited text, it and everything after it are removed,
                        // dropping the trailing captures.
                        delMatch = Regex.Match(pattern, "\\(.*?cm.*?\\)(?<del>.+?)\\(.*?$");
                        if (delMatch.Length > 0)
                        {
                            string del = delMatch.Groups["del"].Value;
                            if (!new_value.Contains(Regex.Unescape(del))) pattern = Regex.Replace(pattern, Regex.Escape(del) + "\\(.*?$", "");
                        }
                        pattern = "^" + pattern + "$";
                        // ExplicitCapture keeps only the named groups, and RightToLeft makes the
                        // engine work from the end of the string, which decides how the lazy
                        // captures split the text.
                        Match match = Regex.Match(new_value, pattern, RegexOptions.ExplicitCapture | RegexOptions.RightToLeft);
                        // Accepted only when the match covers the whole input and the designation
                        // capture is non-empty.
                        if (match.Value == new_value && match.Groups["cm"].Length > 0)
                        {
                            // Old values come from the circuit while a part's flag is set, and
                            // from the stored fields otherwise.
                            string in_old = result._f2a64_ ? circ._f212c_(prj) : result._f667_;
                            string ct_old = result._f2a65_ ? circ._f212d_(prj) : result._f668_;
                            string lc_old = result._f2a66_ ? circ._f212e_(prj) : result._f669_;
                            // A part changes only when the pattern still has its capture and that
                            // capture found text. A circuit-supplied flag is cleared when the new
                            // text differs from the circuit value and stays set when the edit
                            // repeats it.
                            if (pattern.Contains("<in>") && match.Groups["in"].Value.Length > 0)
                            {
                                if (result._f2a64_ && match.Groups["in"].Value != in_old) result._f2a64_ = false;
                                result._f667_ = match.Groups["in"].Value;
                            }
                            if (pattern.Contains("<lc>") && match.Groups["lc"].Value.Length > 0)
                            {
                                if (result._f2a66_ && match.Groups["lc"].Value != lc_old) result._f2a66_ = false;
                                result._f669_ = match.Groups["lc"].Value;
                            }
                            if (pattern.Contains("<ct>") && match.Groups["ct"].Value.Length > 0)
                            {
                                if (result._f2a65_ && match.Groups["ct"].Value != ct_old) result._f2a65_ = false;
                                result._f668_ = match.Groups["ct"].Value;
                            }
                            if (pattern.Contains("<cm>")) result._f2a62_ = match.Groups["cm"].Value;
                        }
                        else
                        {
                            // The other parts keep the clone's values, so only the designation is
                            // overwritten.
                            if (!set_to_default) return null;
                            result._f2a62_ = new_value;
                        }
                        return result;
                    }
                }
                catch { }
                // Also reached when the template is null or has no %CM%, or when the circuit call
                // throws.
                return null;
            }
            /// <summary>
            /// "\0" is the marker that tells _f2a68_ to keep the group's own delimiter
            /// around the designation.
            /// </summary>
            public string _f2a61_ = "\0";
            /// <summary>
            /// Passed as cm_post; the marker default keeps the group's text after the designation.
            /// </summary>
            public string _f2a63_ = "\0";
            /// <summary>
            /// Pairs with the installation part; see _f2a69_.
            /// </summary>
            public bool _f2a64_ = true;
            /// <summary>
            /// Pairs with the location part; see _f2a69_.
            /// </summary>
            public bool _f2a66_ = true;
            /// <summary>
            /// Chooses which circuit template _f2a69_ parses against.
            /// </summary>
            public DesignatingSystem designating_system = DesignatingSystem._e16b_;
            public bool _f2419_ = true;
        }
        public class _c138_
        {
            /// <summary>
            /// Starts as an empty array, so loops over it work before any entries are assigned.
            /// </summary>
            public _c139_[] _f2a80_ = new _c139_[0];
            public class _c139_
            {
                public string pin1;
                public string pin2;
                public string pin3;
                public string _f2a7f_;
                public string _fccf_;
                public long _f7c_;
            }
        }
        public class _c13a_
        {
            public string _f2a81_, _f2a83_, _f2a84_;
            public string designation;
            public string defaultName;
            private string displayName;
            public string description;
            public bool connected;
            public string _f262f_;
            public long _f2630_;
            public string _f2631_;
            public string _f2632_;
            public string _f2633_;
            public long[] _f2634_;
            public string _f2635_;
            public long _f2636_;
            public string _f2637_;
            public string _f2638_;
            public string _f2639_;
            public long[] _f263a_;
            public string _f2a85_;
            public int position;
            /// <summary>
            /// Falls back to defaultName while no display name is set; assigning null restores the
            /// fallback.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    if (displayName == null) return defaultName;
                    return displayName;
                }
                set => displayName = value;
            }
            /// <summary>
            /// Both long arrays are copied so the clone's arrays are not shared; strings can stay
            /// shared because they are immutable.
            /// </summary>
            public _c13a_ Clone()
            {
                _c13a_ bld = (_c13a_)MemberwiseClone();
                if (_f2634_ != null) bld._f2634_ = (long[])_f2634_.Clone();
                if (_f263a_ != null) bld._f263a_ = (long[])_f263a_.Clone();
                return bld;
            }
            public bool _f657_ = true;
            public bool _f1d71_;
            public int level = 1;
        }
        public class _c13b_
        {
            /// <summary>
            /// Array.Clone copies the array only: the _c13c_ entries are shared, so changing an
            /// entry's fields shows in both objects.
            /// </summary>
            public _c13b_ Clone()
            {
                _c13b_ td = (_c13b_)MemberwiseClone();
                if (terminals != null) td.terminals = (_c13c_[])terminals.Clone();
                return td;
            }
            /// <summary>
            /// Returns the 1-based position of the terminal with the given id, e.g. ids 10, 20, 30
            /// and t_id 20 give 2; -1 when no id matches or terminals is null.
            /// </summary>
            public int _f2a88_(long t_id)
            {
                try
                {
                    int nr = 1;
                    foreach (_c13c_ tdp in terminals)
                    {
                        if (tdp._f7c_ == t_id) return nr;
                        nr++;
                    }
                }
                catch { }
                return -1;
            }
            /// <summary>
            /// Returns a 0-based index for td's designation, trying these in order: a number n from
            /// 1 to Length whose terminal has _f2a87_ set gives n-1; otherwise the first flagged
            /// terminal whose _f2a86_ equals the designation; otherwise the first flagged terminal;
            /// otherwise -1. "2" gives 1, while "0" fails the range test and falls through to the
            /// name match.
            /// </summary>
            public int _f2a89_(_c13a_ td)
            {
                try
                {
                    string designation = td != null ? td.designation : null;
                    if (!string.IsNullOrEmpty(designation))
                    {
                        int nr;
                        if (int.TryParse(designation, out nr) && nr > 0 && nr <= terminals.Length && terminals[nr - 1]._f2a87_) return nr - 1;
                        for (int i = 0; i < terminals.Length; i++)
                            if (terminals[i]._f2a87_ && terminals[i]._f2a86_ == designation) return i;
                    }
                    for (int i = 0; i < terminals.Length; i++)
                        if (terminals[i]._f2a87_) return i;
                }
                catch { }
                return -1;
            }
            /// <summary>
            /// Builds labels "n" or "n: name" for flagged terminals, and for position p even when
            /// it is unflagged; p_string becomes p's label or stays p.ToString() when p is out of
            /// range. With terminals {A}, {unflagged}, {no name} and p = 2 the list is "1: A", "2",
            /// "3". A null terminals array returns null with p_string already set.
            /// </summary>
            public string[] GetTerminalStrings(int p, out string p_string)
            {
                p_string = p.ToString();
                try
                {
                    List<string> list = new List<string>(terminals.Length);
                    for (int i = 0; i < terminals.Length; i++)
                        if (terminals[i]._f2a87_ || i + 1 == p)
                        {
                            string str = (i + 1).ToString();
                            if (terminals[i]._f2a86_ != null) str = str + ": " + terminals[i]._f2a86_;
                            if (i + 1 == p) p_string = str;
                            list.Add(str);
                        }
                    return list.ToArray();
                }
                catch { }
                return null;
            }
            public _c13c_[] terminals = new _c13c_[0];
            public class _c13c_
            {
                public string _f2a86_;
                public long _f7c_;
                public string _f95_;
                /// <summary>
                /// Controls whether _f2a89_ may pick this terminal and whether GetTerminalStrings
                /// lists it.
                /// </summary>
                public bool _f2a87_ = true;
            }
        }
        public class _c13d_
        {
            public System.Drawing.Bitmap bmp;
            public string text;
        }
        public class CableData
        {
            public string _f2a90_;
            /// <summary>
            /// Each wire is cloned into a new list, so the copy's wires can be edited without
            /// touching the original; a memberwise copy is complete for a wire.
            /// </summary>
            public CableData Clone()
            {
                CableData cln = (CableData)MemberwiseClone();
                if (wires != null)
                {
                    cln.wires = new List<CableWire>(wires.Count);
                    for (int i = 0; i < wires.Count; i++) cln.wires.Add(wires[i].Clone());
                }
                return cln;
            }
            public List<CableWire> wires = new List<CableWire>();
            public bool _f2a8f_ = true;
            public class CableWire
            {
                public string _f2a8e_;
                public CableWire Clone() => (CableWire)MemberwiseClone();
                public long _f1045_ = -1L;
                public long _f2a8c_ = -1L;
                public long _f2a8d_ = -1L;
            }
        }
        public class _c140_
        {
            /// <summary>
            /// The cables list is rebuilt with copied entries, so the clone's list and items are
            /// separate from the original.
            /// </summary>
            public _c140_ Clone()
            {
                _c140_ cld = (_c140_)MemberwiseClone();
                if (cables != null)
                {
                    cld.cables = new List<_c141_>(cables.Count);
                    for (int i = 0; i < cables.Count; i++) cld.cables.Add(cables[i].Clone());
                }
                return cld;
            }
            public int _f18f7_ = 1;
            public List<_c141_> cables = new List<_c141_>();
            public class _c141_
            {
                public long _f7c_;
                public string _f95_;
                public _c141_ Clone() => new _c141_() { _f7c_ = _f7c_, _f95_ = _f95_ };
            }
        }
        /// <summary>
        /// Keeps an attribute list that stays null until SetAttribute creates it; every lookup
        /// scans it linearly and returns the first entry whose id or name equals the argument with
        /// ordinal ==. Enumeration yields nothing while the list is null.
        /// </summary>
        public class _c142_ : IEnumerable
        {
            public string part_nr { get => partNr; set => partNr = value; }
            public string sym_name { get => symName; set => symName = value; }
            public string description { get => descriptionText; set => descriptionText = value; }
            /// <summary>
            /// Uses the description text as the key into the translations table and returns the
            /// translation when present; otherwise the text unchanged, including when resources is
            /// null.
            /// </summary>
            public string _f2a94_(SharedResources.LanguageColumn resources)
            {
                string text = descriptionText;
                try
                {
                    if (!string.IsNullOrEmpty(text) && resources != null && resources.Translations.ContainsKey(text)) text = resources.Translations[text];
                }
                catch { }
                return text;
            }
            public string _f133c_ { get => category; set => category = value; }
            public string Comment;
            /// <summary> Description as first given, kept for translating it again. </summary>
            public string _f2109_;
            public List<ComponentAttribute> _f2a96_;
            public int _f2a95_ { get { if (_f2a96_ != null) return _f2a96_.Count; return 0; } }
            /// <summary>
            /// The attribute list is rebuilt from each attribute's Clone(new_id); every other field
            /// is copied by reference.
            /// </summary>
            public _c142_ Clone(bool new_id)
            {
                _c142_ def = (_c142_)MemberwiseClone();
                if (_f2a96_ != null)
                {
                    def._f2a96_ = new List<ComponentAttribute>(_f2a96_.Count);
                    foreach (ComponentAttribute ca in _f2a96_) def._f2a96_.Add(ca.Clone(new_id));
                }
                return def;
            }
            /// <summary>
            /// Updates name and value of the first attribute with this id, or appends a new one;
            /// this is the only method that creates the list. Returns null if anything throws.
            /// </summary>
            public ComponentAttribute SetAttribute(string id_str, string name_str, string value_str, string comment_str)
            {
                try
                {
                    if (_f2a96_ == null) _f2a96_ = new List<ComponentAttribute>(1);
                    else foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                            {
                                ca.name = name_str;
                                ca.value = value_str;
                                return ca;
                            }
                    ComponentAttribute new_ca = new ComponentAttribute(id_str, name_str, value_str, "");
                    _f2a96_.Add(new_ca);
                    return new_ca;
                }
                catch { }
                return null;
            }
            /// <summary>
            /// Like SetAttribute but never adds: returns null when the list is null or the id is
            /// absent.
            /// </summary>
            public ComponentAttribute UpdateAttribute(string id_str, string name_str, string value_str, string comment_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                            {
                                ca.name = name_str;
                                ca.value = value_str;
                                return ca;
                            }
                }
                catch { }
                return null;
            }
            public ComponentAttribute RenameAttribute(string id_str, string name_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                            {
                                ca.name = name_str;
                                return ca;
                            }
                }
                catch { }
                return null;
            }
            public ComponentAttribute GetAttribute(string id_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                                return ca;
                }
                catch { }
                return null;
            }
            /// <summary>
            /// Returns right after Remove, because continuing the foreach over the changed list
            /// would throw.
            /// </summary>
            public bool _f2a99_(string id_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                            {
                                _f2a96_.Remove(ca);
                                return true;
                            }
                }
                catch { }
                return false;
            }
            /// <summary>
            /// Matches on name, not id; with duplicate names the first wins.
            /// </summary>
            public ComponentAttribute _f2a9a_(string name)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.name == name)
                                return ca;
                }
                catch { }
                return null;
            }
            public ComponentAttribute _f2a9b_(string id)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id)
                                return ca;
                }
                catch { }
                return null;
            }
            /// <summary>
            /// A null result means either no such id or an attribute whose name is null.
            /// </summary>
            public string GetAttributeName(string id_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                                return ca.name;
                }
                catch { }
                return null;
            }
            /// <summary>
            /// A null result means either no such id or an attribute whose value is null.
            /// </summary>
            public string GetAttributeValue(string id_str)
            {
                try
                {
                    if (_f2a96_ != null)
                        foreach (ComponentAttribute ca in _f2a96_)
                            if (ca.id == id_str)
                                return ca.value;
                }
                catch { }
                return null;
            }
            /// <summary>
            /// Throws when _f2a96_ is null.
            /// </summary>
            public void ClearAttributes() => _f2a96_.Clear();
            /// <summary>
            /// True when an attribute exists under either of the two FTConst ids.
            /// </summary>
            public bool HasKeyAttribute
            {
                get
                {
                    if (_f2a9b_(FTConst._f2f65_) == null && _f2a9b_(FTConst._f2f66_) == null) return false;
                    return true;
                }
            }
            /// <summary>
            /// Implemented explicitly, so it is reached only through IEnumerable; changing the list
            /// while enumerating throws.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                if (_f2a96_ != null) foreach (ComponentAttribute ca in _f2a96_) yield return ca;
            }
            private string partNr;
            private string symName;
            private string descriptionText;
            private string category;
        }
        public partial class _c143_
        {
            public int _f2abc_;
            public bool _f2ac1_;
            public MeasuredQuantity _f28e9_;
            public string ErrorText;
            public bool _f2ac2_;
            public bool _f2ac3_ = true;
            public FTUnitTime _f2ac5_;
            public double _f28ea_;
            public FTObject.MediumType MediumType;
            /// <summary>
            /// Returns the mapped text before its first colon, e.g. "X:rest" gives "X"; "" when the
            /// type has no entry.
            /// </summary>
            public static string _f2ab3_(MeasuredQuantity type)
            {
                try
                {
                    if (MeasuringStringMapping.ContainsKey(type)) return MeasuringStringMapping[type].Split(":".ToCharArray(), 2)[0];
                }
                catch { }
                return "";
            }
            /// <summary>
            /// True for the seven pressure, flow, volume and mass kinds.
            /// </summary>
            public static bool _f2ab5_(MeasuredQuantity type)
            {
                return (type == MeasuredQuantity.AbsolutePressure ||
                    type == MeasuredQuantity.RelativePressure ||
                    type == MeasuredQuantity.PressureDifference ||
                    type == MeasuredQuantity.HydraulicFlow ||
                    type == MeasuredQuantity.HydraulicVolume ||
                    type == MeasuredQuantity.PneumaticMassFlow ||
                    type == MeasuredQuantity.PneumaticMass);
            }
            public static bool _f2ab6_(MeasuredQuantity type)
            {
                // Every type that is neither None nor fluid counts as electric, so new types
                // are electric unless added to _f2ab5_.
                return (type != MeasuredQuantity.None && !_f2ab5_(type));
            }
            /// <summary>
            /// True for the four voltage kinds and the three pressure kinds listed.
            /// </summary>
            public static bool _f2ab7_(MeasuredQuantity type)
            {
                return (type == MeasuredQuantity.CurrentVoltage ||
                    type == MeasuredQuantity.RMSVoltageWithDC ||
                    type == MeasuredQuantity.RMSVoltageWithoutDC ||
                    type == MeasuredQuantity.AverageVoltage ||
                    type == MeasuredQuantity.AbsolutePressure ||
                    type == MeasuredQuantity.RelativePressure ||
                    type == MeasuredQuantity.PressureDifference);
            }
            /// <summary>
            /// Counts positive connector ids and compares the count with the number required for
            /// the type, e.g. 2 required and ids 5, 0, 0 gives true; a type missing from the
            /// mapping throws and returns false.
            /// </summary>
            public static bool NeedsMoreConnectors(MeasuredQuantity type, long con1ID, long con2ID, long con3ID)
            {
                try
                {
                    int usecons = usedConnectorsMapping[type];
                    int connected = 0;
                    if (con1ID > 0) connected++;
                    if (con2ID > 0) connected++;
                    if (con3ID > 0) connected++;
                    return (usecons > connected);
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Counts positive entries among the first three of _f2aba_; if the array is null or
            /// short, the count reached before the exception is returned.
            /// </summary>
            public int ConnectorCount
            {
                get
                {
                    int retval = 0;
                    try
                    {
                        if (_f2aba_[0] > 0) retval++;
                        if (_f2aba_[1] > 0) retval++;
                        if (_f2aba_[2] > 0) retval++;
                    }
                    catch
                    {
                    }
                    return retval;
                }
            }
            public FTObject.MediumType Medium
            {
                get
                {
                    // The electric test is done first; None matches neither test and gives NA.
                    if (_f2ab6_(_f28e9_)) return FTObject.MediumType.Electric;
                    if (_f2ab5_(_f28e9_)) return FTObject.MediumType._e16b_;
                    return FTObject.MediumType.NA;
                }
            }
        };
    }
}
