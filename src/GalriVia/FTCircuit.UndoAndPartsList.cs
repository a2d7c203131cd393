/*
 * Keeps a bounded undo/redo history of component-list snapshots for a circuit, builds the text of
 * parts-list tables from bill-of-materials lines, resolves text references to their values,
 * updates terminal positions, and swaps generated table components in and out. AddUndoStep files
 * the snapshot held in pending_undo_data into undoLevels. The two level-moving methods save the
 * live Components into the slot being left and load the target slot, so undo and redo share one
 * array bounded by _f213c_. _f2216_ drives _f21f9_, which uses _f21f8_, to fill each parts-list
 * text box. _f222f_ removes table components that _f2231_ marked with _f2a36_ and then runs a
 * fixed chain of passes.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ComponentModel;

namespace GalriVia
{
	public partial class FTCircuit
	{
        /// <summary>
        /// Files the pending snapshot as a new undo level under the name operation and returns the
        /// new level, or -1 when nothing was recorded.
        /// </summary>
        public int AddUndoStep(string operation, bool _f1253_)
        {
            // Outside the state _f2022_._f303f_ no step is recorded and the pending snapshot is
            // left in place.
            if (this._f2023_ != _f2022_._f303f_)
                return -1;
            // The history is allocated on first use with 1000 slots; the clearing loop below uses
            // the same literal bound.
            if (this.undoLevels == null)
                this.undoLevels = new _s16_[1000];
            // A snapshot must have been placed in pending_undo_data beforehand; without one the
            // call records nothing.
            if (this.UndoLevel < 0 || this.UndoLevel >= this.undoLevels.Length || this.pending_undo_data == null)
                return -1;
            // When the current level is the last slot, the oldest level is dropped to make room.
            // For example, at level 999 slot 0 is discarded, slots 1..999 move down one place, and
            // the level becomes 998 before the new snapshot is stored.
            if (this.UndoLevel == this.undoLevels.Length - 1)
            {
                // Slot 0's side files are deleted before the shift overwrites it, so they do not
                // stay behind with no slot pointing at them.
                if (File.Exists(this.undoLevels[0]._f124b_))
                    File.Delete(this.undoLevels[0]._f124b_);
                if (File.Exists(this.undoLevels[0]._f124c_))
                    File.Delete(this.undoLevels[0]._f124c_);
                for (int index = 1; index < this.undoLevels.Length; ++index)
                    this.undoLevels[index - 1] = this.undoLevels[index];
                --this.UndoLevel;
            }
            this.undoLevels[this.UndoLevel].Components = this.pending_undo_data._f21bd_;
            this.undoLevels[this.UndoLevel]._f1dc5_ = this.pending_undo_data._f1dc5_;
            this.undoLevels[this.UndoLevel]._f2139_ = operation;
            // Records the changed flag as it stood before this step.
            this.undoLevels[this.UndoLevel]._f1631_ = this._f215d_;
            // The snapshot is used up here, so a second call without a new snapshot returns -1.
            this.pending_undo_data = null;
            if (_f1253_)
                this._f215d_ = true;
            // A new step discards any redo history. Side files are deleted from the current slot
            // upward, but in-memory data is cleared only above it, because the current slot has
            // just been filled.
            for (int index = this.UndoLevel; index < 1000; ++index)
            {
                if (File.Exists(this.undoLevels[index]._f124b_))
                    File.Delete(this.undoLevels[index]._f124b_);
                if (File.Exists(this.undoLevels[index]._f124c_))
                    File.Delete(this.undoLevels[index]._f124c_);
                if (index > this.UndoLevel)
                {
                    this.undoLevels[index].Components = null;
                    this.undoLevels[index]._f2139_ = null;
                    this.undoLevels[index]._f124b_ = null;
                    this.undoLevels[index]._f124c_ = null;
                    this.undoLevels[index]._f1631_ = false;
                }
            }
            // Both the level and the redo limit _f213c_ move to one past the stored slot. For
            // example, storing into slot 3 leaves UndoLevel and _f213c_ at 4, and slots 4..999 are
            // empty.
            this._f213c_ = ++this.UndoLevel;
            return this.UndoLevel;
        }
        /// <summary>
        /// Returns the operation name stored at slot i. It returns null when there is no history or
        /// when i is outside 0.._f213c_-1, so redo slots still count until a new step cuts them
        /// off.
        /// </summary>
        public string _f21f3_(int i)
        {
            return this.undoLevels != null && i >= 0 && (i < this.undoLevels.Length && i < this._f213c_) ? this.undoLevels[i]._f2139_ : null;
        }
        /// <summary>
        /// Moves the circuit back to new_level and returns it, or returns -1 when there is no
        /// history or the circuit is already at level 0. The caller's project is saved with the
        /// slot being left and is replaced by the project stored with the target slot.
        /// </summary>
        public int _f138c_(int new_level, string _f13ee_, ref FTProject _f2142_)
        {
            if (this.undoLevels == null || this.UndoLevel < 1)
                return -1;
            // The slot writes and the Components swap run under a lock on the circuit, the same
            // object _f2220_ locks.
            lock (this)
            {
                // This list is kept as the fallback for the case where the target slot yields no
                // components at all.
                ComponentList<FTComponent> previousComponents = this.Components;
                // The live state is written into the slot being left, so a later redo to this
                // level gets back exactly what was on screen.
                this.undoLevels[this.UndoLevel].Components = this.Components;
                this.undoLevels[this.UndoLevel]._f1dc5_ = this._f1dc5_;
                this.undoLevels[this.UndoLevel]._f1631_ = this._f215d_;
                this.undoLevels[this.UndoLevel]._f2138_ = _f2142_;
                // new_level is used as given, so callers must pass an index inside the array.
                this.Components = this.undoLevels[this.UndoLevel = new_level].Components;
                _f2142_ = this.undoLevels[this.UndoLevel]._f2138_;
                // When the slot holds no project but has a _f124c_ path, the project is rebuilt
                // through _f2146_ with _f13ee_.
                if (_f2142_ == null && this.undoLevels[this.UndoLevel]._f124c_ != null)
                    _f2142_ = _f2146_(this.UndoLevel, _f13ee_);
                // When the slot has no component list in memory, _f2145_ is tried next, and the
                // previous list is kept if that also gives null.
                if (this.Components == null)
                    this.Components = _f2145_(this.UndoLevel);
                if (this.Components == null)
                    this.Components = previousComponents;
                this._f1dc5_ = this.undoLevels[new_level]._f1dc5_;
                // The changed flag is cleared only when the new level equals _f213b_; any other
                // level marks the circuit as changed.
                this._f215d_ = this.UndoLevel != this._f213b_;
                this._f2115_ = true;
                // The restored list is passed through _f12a9_, and its result becomes the live
                // list before the changed flag is raised.
                this.Components = FTCircuit._f12a9_(this.Components, this);
                this.SetChangedFlag();
            }
            return this.UndoLevel;
        }
        /// <summary>
        /// Undo without a project: a null project is passed in and whatever project the slot held
        /// is dropped.
        /// </summary>
        public int _f138c_(int new_level) {
			FTProject _f2142_ = null;
			return this._f138c_(new_level, (string)null, ref _f2142_);
		}
        /// <summary>
        /// Puts back the components and _f1dc5_ from the pending snapshot and consumes it. Returns
        /// the restored list, or null when no snapshot is pending.
        /// </summary>
        public ComponentList<FTComponent> RestoreUndoSnapshot()
        {
            if (this.pending_undo_data != null)
            {
                this.Components = this.pending_undo_data._f21bd_;
                this._f1dc5_ = this.pending_undo_data._f1dc5_;
                this.pending_undo_data = null;
                return this.Components;
            }
            return null;
        }
        /// <summary>
        /// Drops the pending snapshot, so AddUndoStep returns -1 until a new one is set.
        /// </summary>
        public void _f21f5_() => this.pending_undo_data = null;
        /// <summary>
        /// The redo form of the level move: the body matches the undo method, but it runs only
        /// while the current level is below the redo limit _f213c_ and otherwise returns -1.
        /// </summary>
        public int _f138d_(int new_level, string _f13ee_, ref FTProject _f2142_)
        {
            if (this.undoLevels != null && this.UndoLevel < this._f213c_)
            {
                lock (this)
                {
                    ComponentList<FTComponent> previousComponents = this.Components;
                    this.undoLevels[this.UndoLevel].Components = this.Components;
                    this.undoLevels[this.UndoLevel]._f1dc5_ = this._f1dc5_;
                    this.undoLevels[this.UndoLevel]._f1631_ = this._f215d_;
                    this.undoLevels[this.UndoLevel]._f2138_ = _f2142_;
                    this.Components = this.undoLevels[this.UndoLevel = new_level].Components;
                    _f2142_ = this.undoLevels[this.UndoLevel]._f2138_;
                    if (_f2142_ == null && this.undoLevels[this.UndoLevel]._f124c_ != null)
                        _f2142_ = _f2146_(this.UndoLevel, _f13ee_);
                    if (this.Components == null)
                        this.Components = _f2145_(this.UndoLevel);
                    if (this.Components == null)
                        this.Components = previousComponents;
                    this._f1dc5_ = this.undoLevels[new_level]._f1dc5_;
                    this._f215d_ = this.UndoLevel != this._f213b_;
                    this._f2115_ = true;
                    this.Components = FTCircuit._f12a9_(this.Components, this);
                    this.SetChangedFlag();
                }
                return this.UndoLevel;
            }
            return -1;
        }

		/// <summary>
		/// Redo without a project; a null project is passed in and replaced by the slot's project.
		/// </summary>
		public int _f138d_(int new_level) {
            FTProject _f2142_ = null;
            return this._f138d_(new_level, (string)null, ref _f2142_);
        }

        /// <summary>
        /// Resolves each entry of text to a display value for comp, trying in turn the owner
        /// object, the references table, comp's own attributes and, under FluidDrawV6, a quoted
        /// literal. The ids of the resolved sources are written back into _f276c_, but only when at
        /// least one entry resolved. Returns the values, with null for unresolved entries, or null
        /// when references or text is empty or nothing resolved.
        /// </summary>
        private static string[] _f21f6_(Hashtable references, FTComponent comp, string[] text, string[] values, DesignationFormat _f2407_, string _f1838_, string _f5b0_, string _f5b1_, ref long[] _f276c_)
        {
            if (references != null && references.Count > 0 && text != null && text.Length > 0)
            {
                bool flag1 = false;
                long[] numArray = new long[text.Length];
                string[] strArray = new string[text.Length];
                for (int index1 = 0; index1 < text.Length; ++index1)
                {
                    // An entry that already has a value keeps it, together with the id at the same
                    // index of the _f276c_ parameter, and counts as resolved.
                    if (values != null && values.Length > index1 && values[index1] != null && (comp.GraphProps.text_box._f276c_ != null && comp.GraphProps.text_box._f276c_.Length > index1))
                    {
                        numArray[index1] = _f276c_[index1];
                        strArray[index1] = values[index1];
                        flag1 = true;
                    }
                    else
                    {
                        // input is the reference text, such as a designation marker or an
                        // ".attribute" suffix matched against the owner object.
                        string input = text[index1];
                        bool flag2 = false;
                        if (comp.OwnerObject != null)
                        {
                            if (comp.OwnerObject is FTComponent)
                            {
                                FTComponent linkedComponent = (FTComponent)comp.OwnerObject;
                                // A name ending in the designation marker FTConst._f2f84_ resolves
                                // to the owner's designation. It is generated through _f2a75_ when
                                // the owner's AutoDesignation._f2a67_ is set, and the stored
                                // designation is used otherwise.
                                if (input.EndsWith(FTConst._f2f84_))
                                {
                                    if (linkedComponent.AutoDesignation._f2a67_)
                                        strArray[index1] = linkedComponent._f2a75_(_f2407_, _f1838_, _f5b0_, _f5b1_);
                                    else
                                        strArray[index1] = linkedComponent.designation;
                                    numArray[index1] = linkedComponent.ID;
                                    flag2 = true;
                                }
                                else
                                {
                                    // Otherwise the first owner attribute whose name matches the
                                    // ".name" suffix of input is used.
                                    foreach (FTComponent.ComponentAttribute componentAttribute in linkedComponent._f2a5e_)
                                    {
                                        if (input.EndsWith("." + componentAttribute.name))
                                        {
                                            // An empty attribute value gives way to the references
                                            // table when that table has an entry for input: the
                                            // break leaves flag2 false, so the lookup below runs.
                                            if ((componentAttribute.value == null || componentAttribute.value.Length <= 0) && references[input] != null)
                                                break;
                                            strArray[index1] = componentAttribute.value;
                                            numArray[index1] = componentAttribute.ID;
                                            flag2 = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (comp.OwnerObject is FTConnector)
                            {
                                FTConnector linkedConnector = (FTConnector)comp.OwnerObject;
                                // For a connector owner only the designation marker is recognised,
                                // and only while the connector is attached to a component.
                                if (linkedConnector.component != null && input.EndsWith(FTConst._f2f84_))
                                {
                                    strArray[index1] = linkedConnector.designation;
                                    numArray[index1] = linkedConnector.ID;
                                    flag2 = true;
                                }
                            }
                            else if (comp.OwnerObject is FTLine)
                            {
                                // Line owners resolve like component owners but never generate a
                                // designation; the stored one is used.
                                FTLine linkedLine = (FTLine)comp.OwnerObject;
                                if (input.EndsWith(FTConst._f2f84_))
                                {
                                    strArray[index1] = linkedLine.designation;
                                    numArray[index1] = linkedLine.ID;
                                    flag2 = true;
                                }
                                else
                                {
                                    foreach (FTComponent.ComponentAttribute componentAttribute in linkedLine._f2a5e_)
                                    {
                                        if (input.EndsWith("." + componentAttribute.name))
                                        {
                                            if ((componentAttribute.value == null || componentAttribute.value.Length <= 0) && references[input] != null)
                                                break;
                                            strArray[index1] = componentAttribute.value;
                                            numArray[index1] = componentAttribute.ID;
                                            flag2 = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (!flag2)
                        {
                            // The references table maps a reference text to a list of candidate
                            // objects. The one whose _f4fb_ equals the id recorded last time is
                            // preferred, so a choice stays stable between updates.
                            List<FTObject.ObjectReference> objectList = (List<FTObject.ObjectReference>)references[input];
                            if (objectList != null && objectList.Count > 0)
                            {
                                int index2 = 0;
                                // A negative or missing recorded id, or one matching no candidate,
                                // falls back to the first candidate.
                                if (_f276c_ != null && _f276c_.Length > index1 && _f276c_[index1] >= 0L)
                                {
                                    for (int index3 = 0; index3 < objectList.Count; ++index3)
                                    {
                                        if (objectList[index3]._f4fb_ == _f276c_[index1])
                                        {
                                            index2 = index3;
                                            break;
                                        }
                                    }
                                }
                                FTObject.ObjectReference reference = objectList[index2];
                                // A candidate with null text does not count, and the entry goes on
                                // to the attribute search.
                                if (reference != null && reference.text != null)
                                {
                                    strArray[index1] = reference.text;
                                    numArray[index1] = reference._f4fb_;
                                    flag2 = true;
                                }
                            }
                            if (!flag2)
                            {
                                foreach (FTComponent.ComponentAttribute componentAttribute in comp._f2a5e_)
                                {
                                    // comp's own attributes match by exact name. A "~"-prefixed
                                    // input matches an attribute id, and ".~" matches after
                                    // dropping the leading dot; for example ".~x" compares "~x"
                                    // with the id.
                                    if (componentAttribute.name == input || input.StartsWith("~") && componentAttribute.id == input || (input.StartsWith(".~") && componentAttribute.id == input.Substring(1)))
                                    {
                                        strArray[index1] = componentAttribute.value;
                                        numArray[index1] = componentAttribute.ID;
                                        flag2 = true;
                                        break;
                                    }
                                }
                            }
                            if (!flag2 && SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
                            {
                                // Under FluidDrawV6 a double-quoted input is a literal, and its
                                // surrounding quotes are stripped. The id becomes -1 whether or
                                // not the input was quoted.
                                if (input.StartsWith("\"") && input.EndsWith("\""))
                                {
                                    flag2 = true;
                                    strArray[index1] = input.Trim("\"".ToCharArray());
                                }
                                numArray[index1] = -1L;
                            }
                        }
                        // flag1 records whether any entry resolved; entries that did not resolve
                        // keep id 0 from the new array.
                        flag1 = flag1 || flag2;
                    }
                }
                // Both the ids and the values are replaced together, so _f276c_ stays aligned with
                // the returned array.
                if (flag1)
                {
                    _f276c_ = numArray;
                    return strArray;
                }
            }
            return (string[])null;
        }

        /// <summary>
        /// Returns the value of the first attribute in _f2ad1_ with this exact name, or null when
        /// there is none or no attribute list.
        /// </summary>
        public string GetAttributeValue(string name)
        {
            if (this._f2ad1_ != null)
            {
                foreach (FTComponent.ComponentAttribute componentAttribute in this._f2ad1_)
                {
                    if (componentAttribute.name == name)
                        return componentAttribute.value;
                }
            }
            return null;
        }

        /// <summary>
        /// True when _f2ad1_ has an attribute with this exact name; a missing list counts as no
        /// match.
        /// </summary>
        public bool HasAttribute(string name)
        {
            if (this._f2ad1_ != null)
            {
                foreach (FTComponent.ComponentAttribute componentAttribute in this._f2ad1_)
                {
                    if (componentAttribute.name == name)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the parts-list rows of one circuit to rows, one cell per column of columns plus a
        /// last cell holding the row index. The cells come from the bill-of-materials lines that
        /// _f2472_ stored in circ._f210a_ ("+" marks user values, "-" catalogue values; the mark is
        /// dropped). With count_items, equal rows are joined: their "~ObjectID" cells are listed
        /// together and the item count column counts them. Empty catalogue cells are filled from
        /// the article list by part number. Returns false when merged headers meet two different
        /// values in one row; the key is then added to unmerged_headers.
        /// </summary>
        public static bool _f21f9_(FTCircuit circ, int column_count, Dictionary<string, int> columns, Hashtable references, List<string[]> rows,
            List<FTFileIO.CatalogArticle> articles, string lang, bool count_items, bool user_attribs_override_catalog_data, SharedResources.LanguageColumn props,
            bool merge_headers, Dictionary<string, bool> unmerged_headers)
        {
            // A circuit without headers or lines adds nothing and reports success, so the caller's
            // rebuild loop goes on.
            if (circ == null || circ._f210a_._f2087_ == null || circ._f210a_.lines == null)
                return true;
            // Maps part numbers to catalogue articles; when several articles share a part number,
            // the first one wins.
            Dictionary<string, FTFileIO.CatalogArticle> part_nr_mapping = null;
            if (articles != null)
            {
                part_nr_mapping = new Dictionary<string, FTFileIO.CatalogArticle>(articles.Count);
                foreach (FTFileIO.CatalogArticle article in articles)
                    if (article.partno != null && !part_nr_mapping.ContainsKey(article.partno))
                        part_nr_mapping.Add(article.partno, article);
            }
            _s10_[] headers = circ._f210a_._f2087_;
            // Positions of the object-id, item-count and part-number columns, or -1 when a column
            // is not shown; they steer merging and catalogue lookup below.
            int id_column = columns.ContainsKey(FTConst._f2f83_) ? columns[FTConst._f2f83_] : -1;
            int count_column = columns.ContainsKey(FTConst._f2f75_) ? columns[FTConst._f2f75_] : -1;
            int part_column = columns.ContainsKey(FTConst._f2f5b_) ? columns[FTConst._f2f5b_] : -1;
            foreach (_sf_ line in circ._f210a_.lines)
            {
                if (line.columns == null)
                    continue;
                string[] row = new string[column_count + 1];
                bool[] user_value = new bool[column_count + 1];
                bool has_value = false;
                // Header q describes cell q of each line; when the two arrays differ in length,
                // the extra entries are ignored.
                for (int q = 0; q < headers.Length && q < line.columns.Length; q++)
                {
                    // A header is keyed by _f91c_ when set and by its text otherwise; that key
                    // must appear in columns for the cell to be placed.
                    string key = headers[q]._f91c_ != null ? headers[q]._f91c_ : headers[q].text;
                    string cell = line.columns[q];
                    if (key == null || cell == null || !columns.ContainsKey(key))
                        continue;
                    int column = columns[key];
                    // A mapped column outside 0..column_count-1 is skipped, because the last cell
                    // is kept for the row index.
                    if (column < 0 || column >= column_count)
                        continue;
                    bool is_user = cell.StartsWith("+");
                    string value = (cell.StartsWith("+") || cell.StartsWith("-")) ? cell.Substring(1) : cell;
                    // The first non-empty value for a column is taken, along with whether it was a
                    // user value.
                    if (string.IsNullOrEmpty(row[column]))
                    {
                        row[column] = value;
                        user_value[column] = is_user;
                    }
                    else if (row[column] != value && !string.IsNullOrEmpty(value))
                    {
                        // When a second, different non-empty value arrives and overriding is on, a
                        // user value replaces a catalogue value but never the other way round.
                        if (user_attribs_override_catalog_data && is_user != user_value[column])
                        {
                            if (is_user)
                            {
                                row[column] = value;
                                user_value[column] = true;
                            }
                        }
                        else if (merge_headers)
                        {
                            // When both values have the same origin, or overriding is off, merged
                            // headers cannot hold both values. The key is recorded so the caller
                            // can give it a column of its own, and the whole call stops with
                            // false.
                            unmerged_headers[key] = true;
                            return false;
                        }
                    }
                    // A line whose only content is an object id is dropped, because has_value
                    // ignores the id column.
                    if (column != id_column && !string.IsNullOrEmpty(value))
                        has_value = true;
                }
                if (!has_value)
                    continue;
                // Catalogue data fills empty cells. When overriding is off it also replaces any
                // cell that came from catalogue data, so the article list takes precedence over
                // values stored in the drawing.
                if (part_column >= 0 && part_nr_mapping != null)
                    foreach (KeyValuePair<string, int> col in columns)
                        if (col.Value >= 0 && col.Value < column_count && (string.IsNullOrEmpty(row[col.Value]) || !user_attribs_override_catalog_data && !user_value[col.Value]))
                        {
                            // Columns other than the four that _f21f8_ knows get null and are left
                            // unchanged.
                            string catalogue_value = _f21f8_(col.Key, row[part_column], part_nr_mapping);
                            if (catalogue_value != null)
                                row[col.Value] = catalogue_value;
                        }
                // Rows are counted by their content: every cell except the id and count columns
                // forms the key, separated by tabs, so rows differing only in object id merge.
                if (count_items)
                {
                    StringBuilder merge_key = new StringBuilder();
                    for (int i = 0; i < column_count; i++)
                        if (i != id_column && i != count_column)
                            merge_key.Append(row[i]).Append('\t');
                    string key_text = merge_key.ToString();
                    // The references table is shared by every circuit in one pass, so equal rows
                    // are joined across circuits too. The stored array is the same one held in
                    // rows, so changes here show up in the output.
                    if (references.ContainsKey(key_text))
                    {
                        string[] existing = (string[])references[key_text];
                        // Ids are collected as a list. For example, the first row has "A1" and
                        // count "1"; an equal second row turns them into "A1, A2" and "2" and is
                        // not added itself.
                        if (id_column >= 0 && !string.IsNullOrEmpty(row[id_column]))
                            existing[id_column] = string.IsNullOrEmpty(existing[id_column]) ? row[id_column] : existing[id_column] + ", " + row[id_column];
                        if (count_column >= 0)
                        {
                            int count;
                            // A count cell that does not parse is read as 0, so it becomes "1".
                            int.TryParse(existing[count_column], out count);
                            existing[count_column] = (count + 1).ToString();
                        }
                        continue;
                    }
                    if (count_column >= 0)
                        row[count_column] = "1";
                    references.Add(key_text, row);
                }
                // The extra last cell holds the row's position when it was added.
                row[column_count] = rows.Count.ToString();
                rows.Add(row);
            }
            return true;
        }

        /// <summary>
        /// Returns the catalogue field matching column id for the article with part number part_nr.
        /// Known ids are the type and three further article fields; any other id, an unknown part
        /// number or an exception gives null.
        /// </summary>
        public static string _f21f8_(string id, string part_nr, Dictionary<string, FTFileIO.CatalogArticle> part_nr_mapping)
        {
            try
            {
                if (part_nr_mapping != null && part_nr != null && part_nr_mapping.ContainsKey(part_nr))
                {
                    FTFileIO.CatalogArticle mapping = part_nr_mapping[part_nr];
                    if (id == FTConst._f2f5d_)
                        return mapping.type;
                    if (id == FTConst._f2f62_)
                        return mapping._f14c1_;
                    if (id == FTConst._f2f63_)
                        return mapping._f14c2_;
                    if (id == FTConst._f2f64_)
                        return mapping._f14c4_;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Runs the _f2131_ passes over comps and returns the same list. change is the OR of their
        /// results; with CustomLanguages on, it also includes the language pass and
        /// ref_circ._f2101_.
        /// </summary>
        public static ComponentList<FTComponent> _f2207_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, string _f1387_, List<FTFileIO.CatalogArticle> _ff7d_, SharedResources.LanguageColumn _ff96_, out bool change, BackgroundWorker _f2380_)
        {
            change = false;
            if (comps == null)
                return comps;
            if (_f2380_ != null && _f2380_.CancellationPending)
                return comps;
            bool changed = FTCircuit._f2131_(comps, _ff7d_, _f1387_, _f2380_);
            change = changed;
            // The non-short-circuit | makes every pass run even when an earlier one already
            // reported a change.
            if (SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages))
                change =  changed 
                    | FTCircuit._f2131_(comps, ref_circ, prj, _ff96_, _f2380_)
					| (_ff96_ == null || ref_circ == null ? false : ref_circ._f2101_(_ff96_));
			return comps;
        }

        /// <summary>
        /// Returns comps as it was passed in, whether or not cancellation is pending.
        /// </summary>
        public static ComponentList<FTComponent> _f2208_(  ComponentList<FTComponent> comps
                                                 , FTCircuit circ
												 , ComponentLibrary FtKb
                                                 , BackgroundWorker _f2380_)
        {
            if (comps == null || _f2380_ != null && _f2380_.CancellationPending)
				return comps;

            return comps;
        }

        public static double[] _f220f_(ComponentList<FTComponent> comps, FTCircuit circ, BackgroundWorker _f2380_)
        {
            return (double[])null;
        }

        /// <summary>
        /// Rebuilds the text of every parts-list text box in comps. For each box it syncs the
        /// circuit selection, builds the column layout, collects rows from the selected circuits,
        /// sorts, numbers and pages them, and writes the lines and style into the box. An exception
        /// skips only that component; cancellation returns null.
        /// </summary>
        public static ComponentList<FTComponent> _f2216_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, List<FTFileIO.CatalogArticle> _ff7d_, SharedResources.LanguageColumn _ff96_, string _f1387_, BackgroundWorker _f2380_)
        {
            foreach (FTComponent comp in comps)
            {
                try
                {
                    if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2776_ && comp.GraphProps.text_box.PartsListSettings != null)
                    {
                        if (_f2380_ != null && _f2380_.CancellationPending)
                            return null;
                        // The selection is held both as circuit ids and as circuit names in
                        // _f209e_. When ids exist, they are the source and the name list is
                        // rebuilt from them.
                        if (comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds != null)
                        {
                            if (comp.GraphProps.text_box.PartsListSettings._f209e_ == null)
                                comp.GraphProps.text_box.PartsListSettings._f209e_ = new List<string>();
                            else
                                comp.GraphProps.text_box.PartsListSettings._f209e_.Clear();
                            if (prj != null && prj.ProjectTree != null)
                            {
                                foreach (FTCircuit circuit in prj.ProjectTree)
                                {
                                    try
                                    {
                                        if (comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds.Contains(circuit.ID))
                                            comp.GraphProps.text_box.PartsListSettings._f209e_.Add(prj.ProjectTree._f3279_(circuit));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            try
                            {
                                // ref_circ is matched on its own only when it is not part of the
                                // project tree, so a circuit in the tree is not listed twice.
                                if ((prj == null || prj.ProjectTree == null || !prj.ProjectTree._f20a1_(ref_circ)) && comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds.Contains(ref_circ.ID))
                                    comp.GraphProps.text_box.PartsListSettings._f209e_.Add(ref_circ._f2105_);
                            }
                            catch
                            {
                            }
                        }
                        else if (comp.GraphProps.text_box.PartsListSettings._f209e_ != null)
                        {
                            // Without ids, the ids are rebuilt from the names. A name may match
                            // either of the two tree name forms, _f3279_ or _f327a_.
                            comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds = new List<long>();
                            if (prj != null && prj.ProjectTree != null)
                            {
                                foreach (FTCircuit circuit in prj.ProjectTree)
                                {
                                    try
                                    {
                                        if (comp.GraphProps.text_box.PartsListSettings._f209e_.Contains(prj.ProjectTree._f3279_(circuit)))
                                            comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds.Add(circuit.ID);
                                        else if (comp.GraphProps.text_box.PartsListSettings._f209e_.Contains(prj.ProjectTree._f327a_(circuit)))
                                            comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds.Add(circuit.ID);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            try
                            {
                                // Outside the tree, ref_circ is also found by its _f2105_ or its
                                // description.
                                if ((prj == null || prj.ProjectTree == null || !prj.ProjectTree._f20a1_(ref_circ)) && (comp.GraphProps.text_box.PartsListSettings._f209e_.Contains(ref_circ._f2105_) || comp.GraphProps.text_box.PartsListSettings._f209e_.Contains(ref_circ.description)))
                                    comp.GraphProps.text_box.PartsListSettings.SelectedCircuitIds.Add(ref_circ.ID);
                            }
                            catch
                            {
                            }
                        }
                        // flag is never changed, so headers that translate to the same text always
                        // share a column unless that key or header text has been marked unmerged.
                        bool flag = true;
                        string language = ref_circ._f212a_(prj);
                        List<FTCircuit> circuits;
						// _f20e5_ returns both the column keys and, through circuits, the circuits
						// whose lines are collected.
						List<string> columns = comp.GraphProps.text_box.PartsListSettings._f20e5_(ref_circ, prj, ref_circ._f212a_(prj), out circuits);
                        columns.Remove(FTConst._f2f72_);
                        Dictionary<string, bool> unmergedHeaders = new Dictionary<string, bool>();
                        List<string> list2;
                        StringBuilder headerLine;
                        List<int> list3;
                        int columnCount;
                        Dictionary<string, int> dictionary1;
                        Dictionary<string, int> headerColumns;
                        string header;
                        Hashtable references;
                        List<string[]> objectList;
                        bool restart;
                        // The layout is rebuilt until every circuit merges without conflict. Each
                        // failed _f21f9_ adds a key to unmergedHeaders, so the next pass gives
                        // that key its own column and starts the rows over.
                        do
                        {
                            restart = false;
                            list2 = new List<string>();
                            headerLine = new StringBuilder();
                            list3 = new List<int>(columns.Count);
                            columnCount = 0;
                            dictionary1 = new Dictionary<string, int>(columns.Count);
                            headerColumns = new Dictionary<string, int>(columns.Count);
                            foreach (string key in columns)
                            {
                                if (!dictionary1.ContainsKey(key))
                                {
                                    // Header text is the key translated into the circuit's
                                    // language; an entry in the language column replaces it, with
                                    // tabs trimmed.
                                    header = SharedResources.TranslateTo(key, language);
                                    if (_ff96_ != null && _ff96_.Translations.ContainsKey(key))
                                        header = _ff96_.Translations[key].Trim('\t');
                                    if (flag && headerColumns.ContainsKey(header) && (!unmergedHeaders.ContainsKey(key) && !unmergedHeaders.ContainsKey(header)))
                                        dictionary1[key] = headerColumns[header];
                                    else
                                    {
                                        if (flag)
                                            headerColumns[header] = columnCount;
                                        dictionary1[key] = columnCount++;
                                        try
                                        {
                                            int num2 = 0;
                                            // Each new column gets its saved width, or 0 when the
                                            // key has none; merged keys add no width.
                                            if (comp.GraphProps.text_box.PartsListSettings.parts_list_column_width != null)
                                                comp.GraphProps.text_box.PartsListSettings.parts_list_column_width.TryGetValue(key, out num2);
                                            list3.Add(num2);
                                        }
                                        catch
                                        {
                                        }
                                        headerLine.Append(header + "\t");
                                    }
                                }
                            }
                            // The widths are stored in the same order as the header cells appended
                            // below.
                            comp.GraphProps.text_box.PartsListSettings._f20da_ = list3.ToArray();
                            list2.Add(headerLine.ToString().TrimEnd('\t'));
                            references = new Hashtable();
                            objectList = new List<string[]>();
                            foreach (FTCircuit circuit in circuits)
                            {
                                // Items are counted and headers merged; a false result means the
                                // layout must be rebuilt.
                                if (!FTCircuit._f21f9_(circuit, columnCount, dictionary1, references, objectList, _ff7d_, _f1387_, comp.GraphProps.text_box.PartsListSettings._f20de_, comp.GraphProps.text_box.PartsListSettings.user_attribs_override_catalog_data, _ff96_, true, unmergedHeaders))
                                {
                                    if (flag)
                                    {
                                        restart = true;
                                        break;
                                    }
                                }
                            }
                        }
                        while (restart);
                        // Sorting, and the renumbering that follows, happen only when a sort
                        // column is set and is among the shown columns.
                        int num3 = -1;
                        if (num3 < 0 && comp.GraphProps.text_box.PartsListSettings._f20db_ != null && dictionary1.ContainsKey(comp.GraphProps.text_box.PartsListSettings._f20db_))
                        {
                            try
                            {
                                num3 = dictionary1[comp.GraphProps.text_box.PartsListSettings._f20db_];
                                // The _c103_ comparer is built from the sort column index and two
                                // further settings; a failure leaves the rows unsorted.
                                IComparer<string[]> comparer = new _c103_(num3, comp.GraphProps.text_box.PartsListSettings._f20dc_, comp.GraphProps.text_box.PartsListSettings._f20df_);
                                objectList.Sort(comparer);
                            }
                            catch
                            {
                            }
                            try
                            {
                                int numberColumn;
                                // The FTConst._f2f7c_ column is rewritten 1, 2, 3... in the sorted
                                // order.
                                if (dictionary1.ContainsKey(FTConst._f2f7c_) && (numberColumn = dictionary1[FTConst._f2f7c_]) >= 0)
                                {
                                    int num2 = 1;
                                    foreach (string[] strArray in objectList)
                                    {
                                        strArray[numberColumn] = num2.ToString();
                                        ++num2;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        bool removeIdheader = false;
                        // ColumnCount receives the number of rows before paging.
                        comp.GraphProps.text_box.PartsListSettings.ColumnCount = objectList.Count;
                        // With a page size _f1b18_ above 0, and ref_circ._f1568_ above 0, that
                        // many pages are skipped. For example, a page size of 10 and _f1568_ 2
                        // drop 20 rows and keep rows 21..30; with 20 or fewer rows nothing is
                        // left.
                        if (comp.GraphProps.text_box.PartsListSettings._f1b18_ > 0)
                        {
                            if (ref_circ._f1568_ > 0)
                            {
                                int count = ref_circ._f1568_ * comp.GraphProps.text_box.PartsListSettings._f1b18_;
                                if (count > objectList.Count)
                                    objectList.Clear();
                                else
                                    objectList.RemoveRange(0, count);
                                removeIdheader = true;
                            }
                            if (objectList.Count > comp.GraphProps.text_box.PartsListSettings._f1b18_)
                                objectList.RemoveRange(comp.GraphProps.text_box.PartsListSettings._f1b18_, objectList.Count - comp.GraphProps.text_box.PartsListSettings._f1b18_);
                        }
                        // Rows become tab-joined lines. The extra last cell holding the row index
                        // is dropped, and trailing tabs are trimmed.
                        foreach (string[] value in objectList)
                        {
                            string[] strArray1 = new string[value.Length - 1];
                            for (int index = 0; index < strArray1.Length; ++index)
                                strArray1[index] = value[index];
                            string item = string.Join("\t", strArray1).TrimEnd('\t');
                            // A row with a newline in any cell is spread over several lines.
                            if (!item.Contains("\n"))
                                list2.Add(item);
                            else
                            {
                                try
                                {
                                    string[] strArray2;
                                    int index1 = 0;
                                    // Line k carries part k of each multi-line cell. Single-line
                                    // cells appear only on the first line, and continuation lines
                                    // start with "¶". For example, cells "1", "a\nb", "x" give
                                    // "1\ta\tx" and "¶\tb".
                                    while (true)
                                    {
                                        string str = "";
                                        if (index1 > 0)
                                            str = "¶";
                                        bool flag1 = false;
                                        foreach (string str1 in strArray1)
                                        {
                                            if (str1 != null && str1.Contains("\n"))
                                            {
                                                strArray2 = str1.Split('\n');
                                                if (strArray2.Length > index1)
                                                {
                                                    str = str + strArray2[index1] + "\t";
                                                    flag1 = true;
                                                }
                                                else
                                                    str += "\t";
                                            }
                                            else
                                                str += index1 >= 1 ? "\t" : str1 + "\t";
                                        }
                                        // The loop ends once no multi-line cell has a part at this
                                        // index.
                                        if (!flag1)
                                            break;
                                        ++index1;
                                        list2.Add(str.TrimEnd('\t'));
                                    }
                                }
                                catch
                                {
                                    // Any failure while splitting adds the row as a single line.
                                    list2.Add(item);
                                }
                            }
                        }
                        // A skipped-to page with no rows clears the box instead of showing only
                        // the header.
                        if (removeIdheader && objectList.Count < 1)
                            comp.GraphProps.text_box.Lines = (string[])null;
                        else
                            comp.GraphProps.text_box.Lines = list2.ToArray();
                        comp.GraphProps.text_box.font_name = comp.GraphProps.text_box.PartsListSettings.font_name;
                        comp.GraphProps.text_box._fade_ = comp.GraphProps.text_box.PartsListSettings._fade_;
                        comp.GraphProps.text_box.height = comp.GraphProps.text_box.PartsListSettings._fadd_;
                        comp.GraphProps.text_box.color = comp.GraphProps.text_box.PartsListSettings._fadf_;
                        // The alignment settings apply only while _f2740_ runs; afterwards the box
                        // is reset to left and top.
                        comp.GraphProps.text_box._f2773_ = comp.GraphProps.text_box.PartsListSettings._f517_ ? FTComponent.ComponentGraphics.HorizontalAlign.Right : FTComponent.ComponentGraphics.HorizontalAlign.Left;
                        comp.GraphProps.text_box._f2774_ = comp.GraphProps.text_box.PartsListSettings._f518_ ? FTComponent.ComponentGraphics.VerticalAlign.Bottom : FTComponent.ComponentGraphics.VerticalAlign.Top;
                        comp.GraphProps._f2740_();
                        comp.GraphProps.text_box._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                        comp.GraphProps.text_box._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Top;
                    }
                }
                catch
                {
                }
            }
            return comps;
        }

        /// <summary>
        /// Sets the position of each terminal in comps from the terminal strip of the component
        /// that _f2a81_ names. Terminals whose component is not found get position 0, and
        /// cancellation stops the loop.
        /// </summary>
        public static void _f2220_(FTComponent[] comps, FTCircuit circ, FTProject prj, BackgroundWorker _f2380_)
        {
            lock (circ)
            {
                foreach (FTComponent comp in comps)
                {
                    if (_f2380_ != null && _f2380_.CancellationPending)
                        break;
                    if (comp.objectType == FTObject.ObjectType.Terminal && comp.Terminal != null)
                    {
                        FTCircuit owner = circ;
                        // The strip's component is looked up in circ first, and in the whole
                        // project only when circ belongs to the project tree; the project lookup
                        // also gives its owner circuit.
                        FTComponent component = circ._f1596_(comp.Terminal._f2a81_, prj);
                        if (component == null && prj != null && (prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)))
                            component = prj._f1596_(comp.Terminal._f2a81_, out owner);
                        if (component != null && owner != null)
                        {
                            if (component.TerminalStrip != null && component.TerminalStrip.terminals != null)
                            {
                                // A position above 0 is used as found; otherwise 0 is stored. When
                                // the component is found but has no strip, the position is left
                                // unchanged.
                                int num = component.TerminalStrip._f2a88_(comp.ID);
                                if (num > 0)
                                    comp.Terminal.position = num;
                                else
                                    comp.Terminal.position = 0;
                            }
                        }
                        else
                            comp.Terminal.position = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Removes generated table components and then runs a fixed chain of seven passes, each one
        /// taking the previous pass's list. A null result from any pass returns null. _f69_ is true
        /// when the component count changed or the last pass reports a change.
        /// </summary>
        public static ComponentList<FTComponent> _f222f_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, out bool _f69_, SharedResources.LanguageColumn _ff96_, Hashtable _f1389_, double contact_image_font_size, BackgroundWorker _f2380_)
        {
            _f69_ = false;
            // When no _f1389_ table is given, it is built from the project when there is a project
            // tree and from ref_circ otherwise.
            if (_f1389_ == null)
                _f1389_ = prj == null || prj.ProjectTree == null ? ref_circ._f211c_() : prj._f211c_(ref_circ);
            int num = comps.Count;
            try
            {
                // The tables of boxes whose _f276f_ has update off are kept: their ids are
                // collected so the removal below spares them.
                Dictionary<long, bool> keptTables = new Dictionary<long, bool>();
                foreach (FTComponent comp in comps)
                {
                    if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2779_ && (comp._f2a1e_ != null && comp.GraphProps.text_box._f276f_ != null) && !comp.GraphProps.text_box._f276f_.update)
                        keptTables[comp._f2a1e_.ID] = true;
                }
                ComponentList<FTComponent> toRemove = new ComponentList<FTComponent>();
                // Components with _f2a36_ set are the tables that _f2231_ generated; they are
                // gathered first so comps is not changed while being enumerated.
                foreach (FTComponent comp in comps)
                {
                    if (comp._f2a36_ && !keptTables.ContainsKey(comp.ID))
                        toRemove.Add(comp);
                }
                foreach (FTComponent comp in toRemove)
                {
                    // A removed table takes its group children with it and is detached from its
                    // group parent.
                    if (comp.GroupChildren != null)
                    {
                        foreach (FTComponent child in comp.GroupChildren)
                            comps.Remove(child);
                    }
                    comps.Remove(comp);
                    if (comp.GroupParent != null)
                        comp.GroupParent.GroupChildren.Remove(comp);
                }
                comps = FTCircuit._f2224_(comps, ref_circ, prj, _f1389_, _ff96_, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f224c_(comps, ref_circ, prj, _f1389_, _ff96_, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f2256_(comps, ref_circ, prj, _f1389_, _ff96_, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f2267_(comps, ref_circ, prj, _f1389_, _ff96_, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f2232_(comps, ref_circ, prj, _f1389_, _ff96_, contact_image_font_size, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f2248_(comps, ref_circ, prj, _f1389_, _ff96_, _f2380_);
                if (comps == null)
                    return null;
                comps = FTCircuit._f2246_(comps, ref_circ, prj, _f1389_, _ff96_, ref _f69_, _f2380_);
                if (comps == null)
                    return null;
                // The count was taken before removal, so dropping tables alone sets _f69_ unless
                // the passes add back the same number.
                if (comps.Count != num)
                    _f69_ = true;
            }
            catch
            {
            }
            return comps;
        }

        /// <summary>
        /// Places the table built in table_circ over comp and adds its components to new_comps. The
        /// component with _f2a33_ becomes the table body; when several have it, the last one wins,
        /// and with none nothing is added. The body is scaled by _f2227_ and _f2228_, marked with
        /// _f2a36_ and linked from comp through _f2a1e_.
        /// </summary>
        private static void _f2231_(  FTCircuit ref_circ
                                    , ComponentList<FTComponent> new_comps
                                    , FTComponent comp
                                    , double _f2227_
                                    , double _f2228_
                                    , FTCircuit table_circ
									, bool ellipsis)
        {
            // table_circ gets a file name derived from ref_circ's.
            table_circ.file_name = ref_circ.file_name + ".table_tmp";
            FTComponent comp1 = null;
            foreach (FTComponent tableComp in table_circ.Components)
            {
                if (tableComp._f2a33_)
                    comp1 = tableComp;
            }
            if (comp1 != null)
            {
                foreach (FTComponent tableComp in table_circ.Components)
                {
                    // All text in the table is set to show an ellipsis, and the table takes comp's
                    // selected state.
                    if (tableComp.objectType == FTObject.ObjectType.Text && tableComp.GraphProps.text_box != null)
                        tableComp.GraphProps.text_box.ellipsis = true;
                    if (comp.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                        tableComp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                    // The current geometry is copied into the undo fields, so the later move and
                    // resize have a starting point to return to.
                    tableComp.GraphProps.UndoOrigin = tableComp.GraphProps.origin;
                    tableComp.GraphProps.UndoExtent = tableComp.GraphProps.extent;
                    tableComp.GraphProps._f2715_ = tableComp.GraphProps._f0_;
                    tableComp.GraphProps._f2716_ = tableComp.GraphProps._f1_;
                    tableComp.GraphProps._f2718_ = tableComp.GraphProps.rotation;
                }
                RectangleD extent = comp1.GraphProps.GetRealExtent();
                // The body's width follows its real extent only when the two differ by more than
                // 5.0.
                if (Math.Abs(comp1.GraphProps.extent.Width - extent.Width) > 5.0)
                    comp1.GraphProps.extent.Width = extent.Width;
                // _f2a36_ marks the body as generated, so a later _f222f_ call removes it unless
                // its source box has update off.
                comp1._f2a36_ = true;
                comp1._f64d_ = false;
                // comp is resized to the body's extent in comp's units. For example, a body width
                // of 200 with _f2227_ 2 makes comp 100 wide.
                comp.GraphProps._f2744_(new RectangleD(0.0, 0.0, comp1.GraphProps.extent.Width / _f2227_, comp1.GraphProps.extent.Height / _f2228_));
                double height = comp.GraphProps.extent.Height;
                // The body takes the signs of comp's _f0_ and _f1_ and comp's rotation, applied
                // around the body's own center.
                comp1._f2a43_(comp1, Math.Sign(comp.GraphProps._f0_), Math.Sign(comp.GraphProps._f1_), comp.GraphProps.rotation, comp1.GraphProps.center.X, comp1.GraphProps.center.Y, true, true);
                // The body is moved to comp's top-left corner, computed from comp's center and
                // half its extent scaled back by _f2227_ and _f2228_.
                comp1.GraphProps._f2749_(comp.GraphProps.center.X - comp.GraphProps.extent.Width / 2.0 * _f2227_, comp.GraphProps.center.Y - height / 2.0 * _f2228_);
                comp1.GraphProps.layer = comp.GraphProps.layer;

				// A transparent comp with a non-black text colour passes that colour to the body.
				if (FTCompare.ColorEqual(comp.GraphProps.color, Color.Transparent)
                    && comp.GraphProps.text_box != null
                    && !FTCompare.ColorEqual(comp.GraphProps.text_box.color, Color.Black))
					comp1.GraphProps.color = comp.GraphProps.text_box.color;

				new_comps.AddRange((IEnumerable<FTComponent>)table_circ.Components);
                comp._f2a1e_ = comp1;
                // The body joins comp's group, so group moves and removals include it.
                if (comp.GroupParent != null)
                {
                    comp1.GroupParent = comp.GroupParent;
                    comp.GroupParent.GroupChildren.Add(comp1);
                }
            }
        }
	}
}
