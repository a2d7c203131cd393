/*
 * Provides the page's nested helper types and the methods that write grid edits back to a
 * component or line and gather variable and operation names for a page or its whole project.
 * ComponentList records the IDs of removed components in a list that is cleared past 100000
 * entries. The two grid-sync methods work the same way: they read each row, match it to an
 * existing attribute or parameter, then show, hide or create a text label on the page, and finally
 * drop the labels of entries that no row kept. The name-gathering methods lock the page, scan
 * Components and unlock it, then run the static collector over each relevant page, passing the
 * component ID that the GrafcetPLC search returns. The part-number lookup caches its results in a
 * static dictionary keyed by the uppercased ident codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// An extended generic list that maintains a list of removed components
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class ComponentList<T> : List<T>
        {
            /// <summary>
            /// Backsense is used for flex lines to determine the position of flex elements on the line
            /// </summary>
            public double _f1dc5_ = 1;
            /// <summary>
            /// Sets the initial capacity and the backsense value; the parameterless constructor
            /// below leaves the backsense at its default of 1.
            /// </summary>
            public ComponentList(int capacity, double bs) : base(capacity) { _f1dc5_ = bs; }
            public ComponentList() { }
            /// <summary>
            /// Copy constructor is important when using linq queries like: GetConfirmed().Where
            /// </summary>
            /// <param name="collection"></param>
            public ComponentList(IEnumerable<T> collection)
                : base(collection)
            {
                // Both checks are the same test. The backsense value is carried over only when the
                // source is a ComponentList<FTComponent>; for any other source it stays at 1.
                if (collection is ComponentList<FTComponent> && collection is ComponentList<FTComponent>) _f1dc5_ = ((ComponentList<FTComponent>)collection)._f1dc5_;
            }
            /// <summary>
            /// A list of removed elements.
            /// </summary>
            public List<long> _f2005_ = new List<long>();
            /// <summary>
            /// Removes a componentand adds it to the list of removed elements.
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public new bool Remove(T item)
            {
                // Any exception while recording IDs is swallowed, so the base removal still runs;
                // an item that is not an FTComponent makes comp null, the first ID access throws,
                // and nothing is recorded for it.
                try
                {
                    // Caps the record: once it holds more than 100000 IDs it is emptied before the
                    // new ones are added, so IDs recorded before that point are lost.
                    if (_f2005_.Count > 100000) _f2005_.Clear();

                    FTComponent comp = item as FTComponent;
                    // Records the component's own ID first, then the ID of every attribute in
                    // _f2a5e_, then the ID of every connector the component enumerates.
                    _f2005_.Add(comp.ID);
                    foreach (FTComponent.ComponentAttribute ca in comp._f2a5e_)
                        _f2005_.Add(ca.ID);
                    // Enumerating the component itself yields its connectors; if this loop throws
                    // partway, the IDs already added stay in the record.
                    foreach (FTConnector conn in comp)
                        _f2005_.Add(conn.ID);
                }
                catch { }

                // IDs are recorded before this call, so they are kept even when the item is not in
                // the list and the base method returns false.
                return base.Remove(item);
            }

            /// <summary>
            /// Removes a range of components and adds them to the list of removed elements.
            /// </summary>
            /// <param name="index"></param>
            /// <param name="count"></param>
            public new void RemoveRange(int index, int count)
            {
                // When the range starts at or past Count, it is removed without recording any
                // IDs.
                if (index >= Count) { base.RemoveRange(index, count); return; }
                // A range that runs past the end goes straight to the base method with nothing
                // recorded, and List<T> rejects it with an ArgumentException.
                if (index + count > Count) { base.RemoveRange(index, count); return; }

                // Records only each component's own ID for the half-open range; index 2 with count
                // 3 records the items at 2, 3 and 4. Unlike Remove, attribute and connector IDs
                // are not added and the 100000 cap is not checked here.
                for (int i = index; i < index + count; i++)
                    _f2005_.Add((this[i] as FTComponent).ID);

                // Removal comes after recording so that this[i] still reads the items being
                // removed.
                base.RemoveRange(index, count);
            }
        }

        /// <summary>
        /// Class for holding information about a Grafcet-related circuit: the associated PLC instruction and digital module.
        /// </summary>
        public class _cef_
        {
            /// <summary>
            /// The circuit (page) containing the digital module.
            /// </summary>
            public FTCircuit circ;

            /// <summary>
            /// The designation of the digital module.
            /// </summary>
            public string _f2027_;
            /// <summary>
            /// The ID of the digital module circuit component, or -1 if not defined.
            /// </summary>
            public long _f2a6_ = -1;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="c">The circuit (page) containing the digital module.</param>
            /// <param name="comp">The digital module, or NULL.</param>
            public _cef_(FTCircuit c, FTComponent comp)
            {
                // The circuit is stored even without a module; in that case the ID stays -1 and
                // the designation stays null.
                circ = c;
                if (comp != null)
                {
                    _f2a6_ = comp.ID;
                    _f2027_ = comp.designation;
                }
            }

            /// <summary>
            /// Converts the object to string format.
            /// </summary>
            /// <returns>A string in the format: [circuit name] [Digital-Modul: DE1].</returns>
            public override string ToString()
            {
                // The text always starts with the circuit's own string form, which the
                // page-sorting comparer also uses.
                string str = circ.ToString();
                // The suffix is added only for a positive ID, so the default -1 (no module) gives
                // the bare circuit name; with designation DE1 the result reads "<circuit>
                // [Digital-Modul: DE1]", and with an empty designation just "<circuit>
                // [Digital-Modul]".
                if (_f2a6_ > 0)
                {
                    str += " [Digital-Modul";
                    if (!string.IsNullOrEmpty(_f2027_)) str += ": " + _f2027_;
                    str += "]";
                }

                return str;
            }
        }

        /// <summary>
        /// Holds a description together with line style and display settings.
        /// </summary>
        public class DrawingLayer
        {
            /// <summary>
            /// A plain data holder; a new layer starts visible and editable, with the standard line
            /// style, a transparent color and _f393_ at -1.
            /// </summary>
            public string description;
            public LineStyle _f102e_ = LineStyle.STY_STDLINE;
            public double _f393_ = -1;
            public Color color = Color.Transparent;
            public bool visible = true;
            public bool editable = true;
        }

        /// <summary>
        /// A class for sorting list with circuit pages alphanumerically. Used for components and linework combobox lists
        /// </summary>
        public class _cf1_ : IComparer<FTCircuit>
        {
            public int Compare(FTCircuit a, FTCircuit b)
            {
                // Compares the pages' string forms ignoring case, so "page 2" and "Page 2" are
                // equal; the comparison is character by character, so "Page 10" sorts before "Page
                // 2".
                return string.Compare(a.ToString(), b.ToString(), true);
            }
        }

        /// <summary>
        /// A class for storing formulas
        /// </summary>
        public class _cf2_
        {
            public FTCircuit._cf2_ Clone()
            {
                // MemberwiseClone copies the strings, flags and numbers; the line-formula array is
                // then rebuilt with each element cloned, so editing the copy's entries leaves the
                // original untouched. A null array stays null in the copy.
                _cf2_ copy = (_cf2_)MemberwiseClone();
                if (_f207d_ != null)
                {
                    _cf3_[] line_formula_copy = new _cf3_[_f207d_.Length];
                    for (int i = 0; i < _f207d_.Length; i++)
                        line_formula_copy[i] = _f207d_[i].Clone();
                    copy._f207d_ = line_formula_copy;
                }
                return copy;
            }

            public class _cf3_
            {
                public string _f207a_;
                public double _f0_ = 0;
                public double _f1_;
                public double rotation = 0;
                public double _f3dc_ = 0;
                public double _f3dd_ = 0;
                /// <summary>
                /// Null by default; Clone builds a new table only when one is set.
                /// </summary>
                public Hashtable _f207b_ = null;
                public _cf3_ Clone()
                {
                    // The shallow copy covers the string and the numbers; only the hashtable needs
                    // rebuilding.
                    _cf3_ copy = (_cf3_)MemberwiseClone();
                    if (_f207b_ != null)
                    {
                        Hashtable modifier_copy = new Hashtable(_f207b_.Count);
                        // Keys are read as strings and copied into a new table of the same size;
                        // the values are carried over as references, so a mutable value object
                        // stays shared between original and copy.
                        foreach (string key in _f207b_.Keys)
                            modifier_copy.Add(key, _f207b_[key]);
                        copy._f207b_ = modifier_copy;
                    }
                    return copy;
                }
            }
            /// <summary>
            /// Default values for a new formula; the constructor sets only the description, and
            /// everything else keeps these values until assigned.
            /// </summary>
            public string description = "";
            public string comment = "";
            public string _f2071_ = "";
            public bool _f2072_ = true;
            public double _f2073_ = 0;
            public double _f2074_ = 0;
            public double _f2075_ = 0.5;
            public double _f2076_ = 0.5;
            public double _f2077_ = 3;
            public double _f2078_ = 0.25;
            public double _f2079_ = -2;
            public _cf3_[] _f207d_ = null;

            /// <summary>
            /// ToString returns the description, so lists and combo boxes show a formula by that
            /// text.
            /// </summary>
            public _cf2_(string descr) { description = descr; }
            public override string ToString()
            {
                return description;
            }


        };

        /// <summary>
        /// A class holding a bitmap and the description for the temporary displacement bitmap.
        /// </summary>
        public class _cf4_
        {
            /// <summary>
            /// A plain holder for a displacement bitmap with its two rectangles and graphics state;
            /// a new instance starts visible.
            /// </summary>
            public Rectangle draw_rect;
            public Rectangle _f2082_;
            public FTComponent.ComponentGraphics.State state;
            public Bitmap bmp;
            public bool visible = true;
        }

        static bool _f2002_ = false;

        /// <summary>
        /// Static, so one cache is shared by every circuit; it is filled by the part-number lookup
        /// and keyed by the uppercased first ident code, or by both codes joined with a tab.
        /// </summary>
        private static Dictionary<string, string> IdentCode2PartNUmber = new Dictionary<string, string>();

        /// <summary>
        /// A structur holding the text for a line in an instruction list
        /// </summary>
        public struct _s10_
        {
            /// <summary>
            /// The line
            /// </summary>
            public string text;

            /// <summary>
            /// The formatted line
            /// </summary>
            public string _f91c_;

            /// <summary>
            /// True if the line should automatically be a header
            /// </summary>
            public bool _f2085_;

            /// <summary>
            /// Returns the formatted text.
            /// </summary>
            /// <returns>Returns the formatted line, or the line if no formatted line is set.</returns>
            public override string ToString()
            {
                // A null or empty formatted line falls back to the raw line text.
                if (string.IsNullOrEmpty(_f91c_)) return text;
                return _f91c_;
            }
        };

        /// <summary>
        /// These five component fields are static and so shared by all circuit instances; each
        /// starts as null.
        /// </summary>
        private static FTComponent _f2479_ = null;
        private static FTComponent _f247a_ = null;
        private static FTComponent _f247b_ = null;
        private static FTComponent _f247c_ = null;
        private static FTComponent _f247d_ = null;

        /// <summary>
        /// The structure for the ouput of instruction list rendering.
        /// </summary>
        public struct _s11_
        {
            /// <summary>
            /// True if intruction list has a header, false otherwise.
            /// </summary>
            public bool _f2086_;
            /// <summary>
            /// The instruction list lines.
            /// </summary>
            public _s10_[] _f2087_;


            /// <summary>
            /// The instruction list lines with adjusted indents.
            /// </summary>
            public _sf_[] lines;

            /// <summary>
            /// Return true if the header with id "text" was already been added to the list.
            /// </summary>
            /// <param name="added_headers">List of already added headers.</param>
            /// <param name="text">Header id.</param>
            /// <returns>True if the header was already been added to the list, false otherwise</returns>
            public static bool _f2088_(Dictionary<string, bool> added_headers, string text)
            {
                // Only the presence of the key is tested; the bool stored under it is not read.
                return added_headers.ContainsKey(text);
            }
        }

        /// <summary>
        /// A structure holding the instruction list line and its position on the grafcet diagram.
        /// </summary>
        public struct _s15_
        {
            /// <summary>
            /// The grafcet diagram line corresponding to this instruction.
            /// </summary>
            public FTLine line;

            /// <summary>
            /// Position of the instruction on the diagram.
            /// </summary>
            public int _f2b0_;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="l">Corresponding grafcet line.</param>
            /// <param name="index">Position of the instruction on the diagram.</param>
            public _s15_(FTLine l, int index)
            {
                // Stores the grafcet line and its position as given, with no checks.
                line = l;
                _f2b0_ = index;
            }
        }


        /// <summary>
        /// A structure holding some of the plotting properties.
        /// </summary>
        public class _cf5_
        {
            public _cf5_ Clone()
            {
                // Clone expects _f2092_ to be set, because CreateCopy is called on it without a
                // null check; the table is deep-copied and the remaining fields, all values or
                // strings, are copied by MemberwiseClone.
                _cf5_ copy = (_cf5_)MemberwiseClone();
                copy._f2092_ = _f2092_.CreateCopy();
                return copy;
            }
            public bool update = true;
            public int _f2091_;
            public ValdeVan.EvviVan.Table.Base.Table2D _f2092_ = null;
            public FontStyle _fade_ = FontStyle.Regular;
            public bool _f2093_ = true;
            public string font_name = "Arial";
            public double _fadd_ = 10;
            public Color _fadf_ = Color.Black;
            public double _f2094_ = 1;
            public Color _f1b14_ = Color.Black;
            public Color header_bg_color = Color.LightGray;
            public double _f1b12_;
            public double _f1b13_;
            public bool _f517_ = false;
            public bool _f518_ = false;
            public int _f1b18_;
            public int ColumnCount;
            public bool _f1b16_ = true;
        }

        /// <summary>
        /// A structure holding some of the plotting properties for FlexList diagram.
        /// </summary>
        public class _cf6_
        {
            public _cf6_ Clone()
            {
                // Clone expects _f2097_ to be set, because CreateCopy is called on it without a
                // null check; the table settings are cloned only when present, and that clone
                // copies their ID and name lists.
                _cf6_ copy = (_cf6_)MemberwiseClone();
                copy._f2097_ = _f2097_.CreateCopy();
                if (_f2096_ != null) copy._f2096_ = _f2096_.Clone();
                return copy;
            }

            public FTCircuit.TableSettings _f2096_ = new TableSettings();
            public double _f1b12_;
            public double _f1b13_;
            public bool _f517_ = false;
            public bool _f518_ = false;
            public int _f1b18_;
            public int ColumnCount;
            public ValdeVan.EvviVan.FlexList.Base.FlexListDefinition _f2097_ = null;
            public FontStyle _fade_ = FontStyle.Regular;
            public string font_name = "Arial";
            public double _fadd_ = 10;
            public Color _fadf_ = Color.Black;
            public double _f2094_ = 1;
            public Color _f1b14_ = Color.Black;
            public Color header_bg_color = Color.LightGray;
            public bool _f1b16_ = true;
        }

        /// <summary>
        /// A structure holding some of the plotting properties for entity logs.
        /// </summary>
        public class _cf7_
        {
            public _cf7_ Clone()
            {
                // Every field is a value type, a Color or a string, so the memberwise copy already
                // shares nothing mutable with the original.
                _cf7_ copy = (_cf7_)MemberwiseClone();
                return copy;
            }
            public string _f65a_;
            public long _f2098_;
            public string template;
            public FontStyle _fade_ = FontStyle.Regular;
            public string font_name = "Arial";
            public double _fadd_ = 10;
            public Color _fadf_ = Color.Black;
            public Color _f1b14_ = Color.Black;
            public Color header_bg_color = Color.LightGray;
            public double _f1b12_;
            public double _f1b13_;
            public bool _f517_ = false;
            public bool _f518_ = false;
            public int _f1b18_;
            public int ColumnCount;
            public bool _f1b16_ = true;
        }

        /// <summary>
        /// A structure holding some of the plotting properties for clipboards.
        /// </summary>
        public class _cf8_
        {
            public _cf8_ Clone()
            {
                // As with the entity-log settings, all fields are values or strings, so a
                // memberwise copy is enough for an independent clone.
                _cf8_ copy = (_cf8_)MemberwiseClone();
                return copy;
            }
            public string _f2099_;
            public long _f209a_;
            public FontStyle _fade_ = FontStyle.Regular;
            public string font_name = "Arial";
            public double _fadd_ = 10;
            public Color _fadf_ = Color.Black;
            public Color _f1b14_ = Color.Black;
            public Color header_bg_color = Color.LightGray;
            public double _f1b12_;
            public double _f1b13_;
            public bool _f517_ = false;
            public bool _f518_ = false;
            public int _f1b18_;
            public int ColumnCount;
            public bool _f1b16_ = true;
        }

        /// <summary>
        /// Contains formatting and content information about plotting in tables.
        /// </summary>
        public partial class TableSettings
        {
            /// <summary>
            /// Clone method.
            /// </summary>
            /// <returns>Returns a new copy.</returns>
            public TableSettings Clone()
            {
                // The two lists are copied into new lists so that adding to or clearing the copy's
                // lists does not change the original; their long and string elements need no
                // deeper copy.
                TableSettings copy = (TableSettings)MemberwiseClone();
                if (SelectedCircuitIds != null)
                    copy.SelectedCircuitIds = new List<long>(SelectedCircuitIds);
                if (_f209e_ != null)
                    copy._f209e_ = new List<string>(_f209e_);
                return copy;
            }

            /// <summary>
            /// The mode for page table creation.
            /// </summary>
            public CircuitSelectionType CircuitSelection;
            /// <summary>
            /// Contains link IDs.
            /// </summary>
            public List<long> SelectedCircuitIds = null;
            /// <summary>
            /// Contains manual link names.
            /// </summary>
            public List<string> _f209e_;

            /// <summary>
            /// Number of current links.
            /// </summary>
            /// <returns>Returns the number of linkes.</returns>
            public int _f20a0_()
            {
                // A null ID list counts as zero entries.
                if (SelectedCircuitIds != null) return SelectedCircuitIds.Count;
                return 0;
            }

            /// <summary>
            /// Clear function.
            /// </summary>
            public void _f209f_()
            {
                // Empties the existing list in place and leaves a null list as null, so other
                // holders of the same list see it cleared.
                if (SelectedCircuitIds != null) SelectedCircuitIds.Clear();
            }
        }

        /// <summary>
        /// Reads out the attributes before refreshing the component information table
        /// </summary>
        /// <param name="obj">The component or line</param>
        /// <param name="_f9eb_">The component information table</param>
        /// <param name="_f1046_">The number of digits for the page reference</param>
        /// <param name="_f1189_">The font size for the reference text boxes</param>
        public void _f24c0_(FTObject obj, DataGridView _f9eb_, int _f1046_, double _f1189_)
        {
            // Returns quietly when there is no object, no grid or no row collection.
            if (obj == null || _f9eb_ == null || _f9eb_.Rows == null) return;
            FTCircuit page = this;
            FTComponent comp = null;
            FTLine line = null;
            List<FTComponent.ComponentAttribute> attributes = null;
            int layer = 0;
            string designation = null;
            // Only components and lines are handled; any other object returns without changes. For
            // both kinds, the attribute list, designation and layer are read from the object.
            if (obj is FTComponent)
            {
                comp = (FTComponent)obj;
                attributes = comp._f2ad1_;
                designation = comp.designation;
                layer = comp.GraphProps.layer;
            }
            else if (obj is FTLine)
            {
                line = (FTLine)obj;
                attributes = line._f2ad1_;
                designation = line.designation;
                layer = line.GraphProps.layer;
            }
            else return;

            FTComponent.ComponentAttribute[] prev_att = null;
            // With no existing list, a new one is sized to the row count; otherwise the old
            // entries are snapshotted into prev_att and the same list object is cleared and
            // refilled, so the old entries can still be matched by name and their labels removed
            // at the end.
            if (attributes == null) attributes = new List<FTComponent.ComponentAttribute>(_f9eb_.Rows.Count);
            else
            {
                prev_att = attributes.ToArray();
                attributes.Clear();
            }

            // Collects the IDs handed out in this pass; it stops two rows from taking the same
            // previous ID and decides which old labels are deleted afterwards.
            List<long> IDs = new List<long>(_f9eb_.Rows.Count);
            foreach (DataGridViewRow row in _f9eb_.Rows)
            {
                // Each row has its own try, so a row that fails (for example, a row Tag that is
                // not an attribute, which makes the cast throw) is skipped and the remaining rows
                // are still processed.
                try
                {
                    // Rows whose name cell is empty are skipped entirely and produce no attribute.
                    if (row.Cells[0].Value != null)
                    {
                        string name = row.Cells[0].Value.ToString();
                        // The name is taken from the cell's displayed value, replaced by a string
                        // Tag on the cell when present, and replaced again by the previous
                        // attribute's name when the cell is read-only and the row carries that
                        // attribute.
                        if (row.Cells[0].Tag != null && row.Cells[0].Tag is string)
                            name = (string)row.Cells[0].Tag;
                        FTComponent.ComponentAttribute prev = (FTComponent.ComponentAttribute)row.Tag;
                        if (row.Cells[0].ReadOnly && prev != null)
                            name = prev.name;

                        // The value follows the same rule: a string Tag on the value cell takes
                        // priority over its displayed text, and an empty cell gives "".
                        string value = (row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString());
                        if (row.Cells[1].Tag != null && row.Cells[1].Tag is string)
                            value = (string)row.Cells[1].Tag;

                        bool visible = false;
                        string value_style = "";
                        // Two grid layouts are supported: with a checkbox in the third column, it
                        // gives visibility and the fourth column gives the style; otherwise the
                        // third column is the style and visible stays false, so no label is ever
                        // shown or created from such a grid.
                        if (row.Cells[2] is DataGridViewCheckBoxCell)
                        {
                            visible = row.Cells[2].Value == null ? false : (bool)row.Cells[2].Value;
                            value_style = row.Cells[3].Value == null ? "" : row.Cells[3].Value.ToString();
                        }
                        else
                        {
                            value_style = row.Cells[2].Value == null ? "" : row.Cells[2].Value.ToString();
                        }

                        // Builds a fresh attribute from the row; it keeps the ID the constructor
                        // gave it unless a previous attribute's ID is reused below.
                        FTComponent.ComponentAttribute new_att = new FTComponent.ComponentAttribute(name, value, value_style);
                        // A row without an attribute in its Tag is matched by name against the
                        // snapshot of previous attributes.
                        if (prev == null) prev = _f903_(name, prev_att);
                        // A previous ID is reused only once per pass; if two rows both match the
                        // previous attribute with ID 17, the first gets 17 and the second keeps
                        // its new ID.
                        if (prev != null && !IDs.Contains(prev.ID))
                            new_att.ID = prev.ID;

                        IDs.Add(new_att.ID);

                        bool create_new_txt = false;
                        // Label handling: a matched attribute that is visible reuses its label if
                        // the page still has it, or otherwise gets a new one; a matched attribute
                        // that is hidden keeps its label linked but hides it; an unmatched visible
                        // row gets a new label; an unmatched hidden row gets none.
                        if (prev != null)
                        {
                            // Carries the previous attribute's _f2a19_ value over to the
                            // replacement.
                            new_att._f2a19_ = prev._f2a19_;
                            if (visible)
                            {
                                if (prev._f2a18_ != null)
                                {
                                    // The label is looked up on the page by its ID rather than
                                    // used directly, so a label that the page no longer returns
                                    // leads to a new label being created.
                                    FTComponent txt = page._f3e2_(prev._f2a18_.ID);
                                    if (txt != null)
                                    {
                                        txt.GraphProps.visible = true;
                                        new_att._f2a18_ = txt;
                                        // Retargets the label to the new attribute: for
                                        // designation K1 and name Color the text becomes
                                        // "K1.Color", and its ID array holds the new attribute's
                                        // ID.
                                        txt.GraphProps.text_box._f276a_ = new string[] { designation + "." + name };
                                        txt.GraphProps.text_box._f276c_ = new long[] { new_att.ID };
                                    }
                                    else
                                        create_new_txt = true;
                                }
                                else
                                    create_new_txt = true;
                            }
                            else if (prev._f2a18_ != null)
                            {
                                // A hidden label stays linked to the new attribute, so showing it
                                // later reuses it instead of adding a second label.
                                FTComponent txt = page._f3e2_(prev._f2a18_.ID);
                                if (txt != null)
                                {
                                    new_att._f2a18_ = txt;
                                    txt.GraphProps.visible = false;
                                }
                            }
                        }
                        else if (visible)
                            create_new_txt = true;


                        if (create_new_txt)
                        {
                            // The new label's parent is the object's _f2a23_ component, or, for a
                            // line, that of the component owning the line's connector.
                            FTComponent parent = null;
                            if (comp != null) parent = comp._f2a23_;
                            else if (line != null) parent = line.connector.component._f2a23_;

                            FTComponent txt = new FTComponent(FTObject.ObjectType.Text, parent);
                            FTComponent.ComponentGraphics.HorizontalAlign h_align = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            FTComponent.ComponentGraphics.VerticalAlign v_align = FTComponent.ComponentGraphics.VerticalAlign.Top;
                            // Lines place the label through _f2670_ and turn it to the returned
                            // angle. Components with _f2a26_ put names ending in "label1" at one
                            // offset with left-bottom alignment and all other names at another
                            // with left-top alignment; remaining components use the default origin
                            // with centered-top alignment.
                            if (line != null)
                            {
                                FTComponent.ComponentGraphics.HorizontalAlign line_align;
                                double angle;
                                txt.GraphProps.origin = line._f2670_(out line_align, out angle, _f1046_, 10.0);
                                txt.GraphProps.rotation = angle;
                            }
                            else if (comp != null)
                            {
                                if (comp._f2a26_)
                                {
                                    if (name.EndsWith("label1"))
                                    {
                                        txt.GraphProps.origin = comp._f2670_(0.5, 0.0, 0.0, -10.0, 0, -1);
                                        h_align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                                        v_align = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                                    }
                                    else
                                    {
                                        txt.GraphProps.origin = comp._f2670_(0.5, 1.0, 0.0, 0.0, 0, 1);
                                        h_align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                                        v_align = FTComponent.ComponentGraphics.VerticalAlign.Top;
                                    }
                                }
                                else
                                    txt.GraphProps.origin = comp._f2670_();
                            }
                            // The new label gets a fixed 10 by 10 extent.
                            txt.GraphProps.extent.Width = 10;
                            txt.GraphProps.extent.Height = 10;
                            // Labels go on the owner's layer when the page flag KeepOwnLayer is set,
                            // otherwise on the page's fixed layer ActiveLayer.
                            txt.GraphProps.layer = page.KeepOwnLayer ? layer : page.ActiveLayer;

                            // The label text is designation.name in black Arial at the given font
                            // size, with the alignment chosen above.
                            txt.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { designation + "." + name }, "Arial", _f1189_, FontStyle.Regular, 0, Color.Black, h_align, v_align,
                                FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            txt.GraphProps.text_box._f276c_ = new long[] { new_att.ID };
                            // The label is added to the page and linked both ways: the attribute
                            // points at the label and the label's OwnerObject is the edited
                            // object.
                            page.Components.Add(txt);
                            new_att._f2a18_ = txt;
                            txt.OwnerObject = obj;
                        }

                        attributes.Add(new_att);
                    }
                }
                catch
                {
                }
            }
            // Stores the rebuilt list on the object; for an object that already had a list this is
            // the same list, refilled in place.
            if (comp != null) comp._f2ad1_ = attributes;
            else if (line != null) line._f2ad1_ = attributes;
            //remove unused texts
            try
            {
                // Removes the labels of previous attributes whose ID no row reused; if the old IDs
                // were 5 and 6 and only 5 was kept, the label of attribute 6 is taken off the
                // page.
                if (prev_att != null)
                {
                    foreach (FTComponent.ComponentAttribute att in prev_att)
                        if (!IDs.Contains(att.ID) && att._f2a18_ != null)
                            page.Components.Remove(att._f2a18_);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads out the parameters before refreshing the attribute information table
        /// </summary>
        /// <param name="obj">The component or line containing the parameters</param>
        /// <param name="_f9e9_">The instance (component/line parameter)-level parameter info table</param>
        /// <param name="_f1046_">The number of digits for the page reference</param>
        /// <param name="_f1189_">The font size for the reference text boxes</param>
        public void _f24c2_(FTObject obj, DataGridView _f9e9_, int _f1046_, double _f1189_)
        {
            // Returns quietly when there is no object, no grid or no row collection.
            if (obj == null || _f9e9_ == null || _f9e9_.Rows == null) return;
            FTCircuit page = this;
            FTComponent comp = null;
            FTLine line = null;
            FTComponent._c142_ DKI = null;
            int layer = 0;
            string designation = null;
            // Works on the object's parameter set (DKI) rather than its attribute list; other
            // object kinds return without changes.
            if (obj is FTComponent)
            {
                comp = (FTComponent)obj;
                DKI = comp.DKI;
                designation = comp.designation;
                layer = comp.GraphProps.layer;
            }
            else if (obj is FTLine)
            {
                line = (FTLine)obj;
                DKI = line.DKI;
                designation = line.designation;
                layer = line.GraphProps.layer;
            }
            else return;

            // Holds the parameter id string of every row that names a parameter; parameters
            // missing from this list are removed at the end.
            List<string> IDs = new List<string>(_f9e9_.Rows.Count);
            foreach (DataGridViewRow row in _f9e9_.Rows)
            {
                try
                {
                    // A row needs both a name and an attribute in its Tag; the Tag's id is
                    // recorded before the lookup, so that id is protected from removal even when
                    // the lookup fails.
                    if (row.Cells[0].Value != null && row.Tag != null)
                    {
                        string name = row.Cells[0].Value.ToString();
                        string id = ((FTComponent.ComponentAttribute)row.Tag).id;
                        IDs.Add(id);

                        string value = (row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString());
                        // The parameter is found by id first, then by the displayed name as a
                        // fallback.
                        FTComponent.ComponentAttribute att = DKI._f2a9b_(id);
                        if (att == null) att = DKI._f2a9a_(name);

                        bool visible = false;
                        // Visibility comes from the third cell only when the row has more than two
                        // cells; otherwise the row never shows a label.
                        if (row.Cells.Count > 2) visible = (row.Cells[2].Value == null ? false : (bool)row.Cells[2].Value);

                        bool create_new_txt = false;
                        // Same label cases as for attributes, but the existing parameter is kept
                        // and not replaced; a shown label's text uses the id when it is non-empty
                        // and the name otherwise, for example "M1.speed".
                        if (att != null)
                        {
                            if (visible)
                            {
                                if (att._f2a18_ != null)
                                {
                                    FTComponent txt = page._f3e2_(att._f2a18_.ID);
                                    if (txt != null)
                                    {
                                        txt.GraphProps.visible = true;
                                        if (id != null && id.Length > 0)
                                            txt.GraphProps.text_box._f276a_ = new string[] { designation + "." + id };
                                        else
                                            txt.GraphProps.text_box._f276a_ = new string[] { designation + "." + name };
                                    }
                                    else
                                        create_new_txt = true;
                                }
                                else
                                    create_new_txt = true;
                            }
                            else if (att._f2a18_ != null)
                            {
                                FTComponent txt = page._f3e2_(att._f2a18_.ID);
                                if (txt != null)
                                    txt.GraphProps.visible = false;
                            }
                        }
                        else if (visible)
                            create_new_txt = true;

                        if (create_new_txt)
                        {
                            FTComponent parent = null;
                            // The parent is chosen as for attribute labels: the component's
                            // _f2a23_, or that of the component owning the line's connector.
                            if (comp != null) parent = comp._f2a23_;
                            else if (line != null) parent = line.connector.component._f2a23_;

                            FTComponent txt = new FTComponent(FTObject.ObjectType.Text, parent);
                            // Lines place the label through _f2670_ with the returned rotation;
                            // components use the default origin, with no special case for label
                            // names here.
                            if (line != null)
                            {
                                FTComponent.ComponentGraphics.HorizontalAlign line_align;
                                double angle;
                                txt.GraphProps.origin = line._f2670_(out line_align, out angle, _f1046_, 10.0);
                                txt.GraphProps.rotation = angle;
                            }
                            else if (comp != null)
                                txt.GraphProps.origin = comp._f2670_();
                            txt.GraphProps.extent.Width = 10;
                            txt.GraphProps.extent.Height = 10;
                            // Labels go on the owner's layer when KeepOwnLayer is set, otherwise
                            // on the page's ActiveLayer.
                            txt.GraphProps.layer = page.KeepOwnLayer ? layer : page.ActiveLayer;

                            FTComponent.ComponentGraphics.HorizontalAlign h_align = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            FTComponent.ComponentGraphics.VerticalAlign v_align = FTComponent.ComponentGraphics.VerticalAlign.Top;
                            // The label text uses the parameter id when it is non-empty and the
                            // row name otherwise, in black Arial at the given font size, centered
                            // and top-aligned.
                            if (id != null && id.Length > 0)
                                txt.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { designation + "." + id }, "Arial", _f1189_, FontStyle.Regular, 0, Color.Black, h_align, v_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            else
                                txt.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { designation + "." + name }, "Arial", _f1189_, FontStyle.Regular, 0, Color.Black, h_align, v_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                            // When no parameter was found but the row is visible, att is null and
                            // this line throws before the label is added to the page.
                            att._f2a18_ = txt;
                            // The label is added to the page and its OwnerObject set to the edited
                            // object.
                            page.Components.Add(txt);
                            txt.OwnerObject = obj;
                        }
                    }
                }
                catch
                {
                }
            }

            try
            {
                // The removal list starts from the entries of DKI._f2a95_; parameters absent from
                // the grid are added, and their labels are taken off the page.
                List<string> remove_ids = new List<string>(DKI._f2a95_);
                foreach (FTComponent.ComponentAttribute att in DKI)
                    if (!IDs.Contains(att.id))
                    {
                        remove_ids.Add(att.id);
                        if (att._f2a18_ != null)
                            page.Components.Remove(att._f2a18_);
                    }
                // Deletion runs after the enumeration of DKI has finished, so the parameter set is
                // not changed while it is being iterated.
                foreach (string id in remove_ids) DKI._f2a99_(id);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches all linework states that uses this circuit of a project file as linework source
        /// </summary>
        /// <returns>List of state names</returns>
        public List<string> _fe75_()
        {
            // Collects, in page order, the name parameter of each component flagged _f26d7_,
            // adding each distinct name once.
            FTCircuit page = this;
            List<string> list = new List<string>();
            try
            {
                if (page != null)
                {
                    // Lock and Unlock enclose every scan of Components, and the closing call
                    // runs even when the loop throws, because the inner catch handles it.
                    page.Lock();
                    try
                    {
                        foreach (FTComponent c in page.Components)
                            if (c._f26d7_)
                            {
                                string name = c._f261a_.GetStringParameter("name");
                                if (!list.Contains(name)) list.Add(name);
                            }
                    }
                    catch
                    {
                    }
                    page.Unlock();
                }
            }
            catch
            {
            }
            return list;
        }

        private static void _fe78_(FTCircuit circuit, Dictionary<string, string> variables, bool only_parameters, long _f24c3_, bool _f111c_, bool verbose_output)
        {
            // Parameters whose _f8d1_ is 1 are always eligible, 2 only when _f111c_ is set; 0,
            // negatives and anything larger are skipped.
            int modes_to_process = 1;
            if (_f111c_) modes_to_process = 2;

            // Unlock sits after the catch, so the lock is released even when the scan throws.
            circuit.Lock();
            try
            {
                // With a positive _f24c3_, only the component with that ID is scanned; with 0 or
                // less, every component is scanned except those whose designation starts with "?"
                // and are not flagged _f26cb_.
                foreach (FTComponent comp in circuit.Components)
                    if (_f24c3_ >= 1 || !comp.designation.StartsWith("?") || (comp._f26cb_))
                        if (_f24c3_ <= 0 || comp.ID == _f24c3_)
                            if (comp._f261a_ != null && comp._f261a_.Parameter != null)
                            {
                                foreach (ComponentLibrary.ComponentClass.ParameterBase parameter in comp._f261a_.Parameter.Values)
                                {
                                    // With only_parameters, the selected component keeps kinds
                                    // _e1a7_ and State; other components keep _e1a7_ when not
                                    // flagged _f26cb_ and State when flagged.
                                    if (comp.ID == _f24c3_)
                                    {
                                        if (only_parameters && parameter._f2d64_ != ComponentLibrary.ComponentClass.ParameterBase._f2d63_._e1a7_ && parameter._f2d64_ != ComponentLibrary.ComponentClass.ParameterBase._f2d63_.State)
                                            continue;
                                    }
                                    else if ((!comp._f26cb_ && only_parameters && parameter._f2d64_ != ComponentLibrary.ComponentClass.ParameterBase._f2d63_._e1a7_) ||
                                        (comp._f26cb_ && only_parameters && parameter._f2d64_ != ComponentLibrary.ComponentClass.ParameterBase._f2d63_.State))
                                        continue;


                                    // Parameters without _f2d65_ contribute nothing.
                                    if (string.IsNullOrEmpty(parameter._f2d65_)) continue;
                                    if (parameter._f8d1_ <= 0 || parameter._f8d1_ > modes_to_process) continue;

                                    // The display name _f9d2_ wins; for a parameter named "mode"
                                    // whose _f2d65_ is "state" and that has none, a designation
                                    // not starting with "?" is used instead.
                                    string trans_display_name = parameter._f9d2_;
                                    if (string.IsNullOrEmpty(trans_display_name) && parameter.name == "mode" && parameter._f2d65_ == "state" &&
                                        !string.IsNullOrEmpty(comp.designation) && !comp.designation.StartsWith("?"))
                                        trans_display_name = comp.designation;


                                    string value, label;
                                    // With a display name, the value and label are that name, and
                                    // verbose output appends the translated display text in
                                    // parentheses.
                                    if (!string.IsNullOrEmpty(trans_display_name))
                                    {
                                        value = trans_display_name;
                                        label = value;
                                        if (verbose_output && !string.IsNullOrEmpty(parameter.display_name))
                                            label += " (" + SharedResources.TransProg(parameter.display_name, true) + ")";
                                    }
                                    else
                                    {
                                        // Components flagged _f26cb_ contribute only through a
                                        // display name.
                                        if (comp._f26cb_)
                                            continue;
                                        // For the selected component, the bare _f2d65_ is used.
                                        // Otherwise the value is qualified, for example
                                        // "K1.speed", and the verbose label is tab-separated as
                                        // page name, designation with any description in
                                        // parentheses, then the parameter.
                                        if (_f24c3_ > 0)
                                        {
                                            value = parameter._f2d65_;
                                            label = parameter._f2d65_;
                                        }
                                        else
                                        {
                                            value = comp.designation + "." + parameter._f2d65_;
                                            if (verbose_output)
                                            {
                                                label = circuit._f2105_ + "\t" + comp.designation;
                                                if (!string.IsNullOrEmpty(comp.DKI.description)) label += " (" + comp.DKI.description + ")";
                                                label += "\t" + parameter._f2d65_;
                                            }
                                            else
                                                label = value;
                                        }
                                        if (verbose_output && !string.IsNullOrEmpty(parameter.display_name))
                                            label += " (" + SharedResources.TransProg(parameter.display_name, true) + ")";
                                    }

                                    // The first entry for a label is kept and later duplicates are
                                    // ignored.
                                    if (!variables.ContainsKey(label))
                                        variables.Add(label, value);
                                }
                            }
            }
            catch
            {
            }
            circuit.Unlock();
        }

        /// <summary>
        /// Searches all operations (X), variables and page symbols of this page and the variables of the project pages
        /// </summary>
        /// <param name="prj">The project containing the page, or null</param>
        /// <param name="_f111c_">Should constant parameters be included as well</param>
        /// <param name="verbose_output">Should the labels contain additional descriptions</param>
        /// <returns>List of operation</returns>
        public Dictionary<string, string> _ff3c_(FTProject prj, bool _f111c_, bool verbose_output)
        {
            // Runs three passes: page symbols are indexed by name, then operations, variables and
            // symbols are added, and finally the parameters of this page or of all project pages
            // are merged in.
            FTCircuit page = this;

            Dictionary<string, string> list = new Dictionary<string, string>();
            try
            {
                if (page != null)
                {
                    page.Lock();
                    try
                    {
                        // Maps each page symbol's name to its rectangle; if two symbols share a
                        // name, the first one found is kept.
                        Dictionary<string, Rectangle> page_symbol_rects = new Dictionary<string, Rectangle>();
                        try
                        {
                            foreach (FTComponent comp in page.Components)
                                if (comp._f26d7_)
                                {
                                    string symbol_name = comp._f261a_.GetStringParameter("name");
                                    if (!string.IsNullOrEmpty(symbol_name) && !page_symbol_rects.ContainsKey(symbol_name))
                                        page_symbol_rects.Add(symbol_name, comp.GraphProps._f274f_());
                                }
                        }
                        catch
                        {
                        }

                        // Operation names get an "X" prefix and, when a symbol's rectangle fully
                        // contains the operation's rectangle, a "G<symbol>." prefix, so operation
                        // Fill inside symbol Tank gives "GTank.XFill". The first containing symbol
                        // in enumeration order is used.
                        foreach (FTComponent comp in page.Components)
                            if (comp._f26d3_)
                            {
                                string operation_name = comp._f261a_.GetStringParameter("name");
                                if (!string.IsNullOrEmpty(operation_name))
                                {
                                    //prepare variable
                                    operation_name = "X" + operation_name;
                                    //try find the parent name if any
                                    string parent_name = null;
                                    foreach (string symbol_name in page_symbol_rects.Keys)
                                        if (page_symbol_rects[symbol_name].Contains(comp.GraphProps._f274f_()))
                                        {
                                            parent_name = symbol_name;
                                            break;
                                        }

                                    if (!string.IsNullOrEmpty(parent_name))
                                        operation_name = "G" + parent_name + "." + operation_name;
                                    //add variable
                                    if (!list.ContainsKey(operation_name)) list.Add(operation_name, operation_name);
                                }
                            }
                            else if (comp._f26d4_)
                            {
                                // Variables are added under their var parameter unchanged, with
                                // identical key and value.
                                string var_name = comp._f261a_.GetStringParameter("var");
                                if (!string.IsNullOrEmpty(var_name) && !list.ContainsKey(var_name)) list.Add(var_name, var_name);
                            }
                            else if (comp._f26d7_)
                            {
                                string symbol_name = comp._f261a_.GetStringParameter("name");
                                if (!string.IsNullOrEmpty(symbol_name))
                                {
                                    // Page symbols themselves are added with an "XG" prefix.
                                    symbol_name = "XG" + symbol_name;
                                    if (!list.ContainsKey(symbol_name)) list.Add(symbol_name, symbol_name);
                                }
                            }
                    }
                    catch
                    {
                    }
                    page.Unlock();
                }
            }
            catch
            {
            }

            //continue with other pages in the project the page belongs to
            try
            {
                // When _f20a1_ on the project tree accepts this page, every page in the tree is
                // scanned; otherwise only this page. In both cases the GrafcetPLC ID found over
                // those pages selects the component the collector focuses on, and 0 lets it scan
                // all components.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(page))
                {
                    List<FTCircuit> prj_circs = new List<FTCircuit>();
                    foreach (FTCircuit circ in prj.ProjectTree)
                        prj_circs.Add(circ);
                    long grafcet_plc_id = _f24c4_(prj_circs);

                    foreach (FTCircuit circ in prj.ProjectTree)
                        _fe78_(circ, list, false, grafcet_plc_id, _f111c_, verbose_output);
                }
                else
                {
                    List<FTCircuit> prj_circs = new List<FTCircuit>();
                    prj_circs.Add(page);
                    long grafcet_plc_id = _f24c4_(prj_circs);

                    _fe78_(page, list, false, grafcet_plc_id, _f111c_, verbose_output);
                }
            }
            catch
            {
            }

            return list;
        }

        /// <summary>
        /// Returns the ID of the first GrafcetPLC instruction, in page and component order, that is
        /// linked to this page, or 0 if there is none.
        /// </summary>
        private long _f24c4_(List<FTCircuit> prj_circs)
        {
            foreach (FTCircuit circ in prj_circs)
                foreach (FTComponent comp in circ.Components)
                    if (comp._f261a_ != null && comp._f261a_.MoName != null && comp._f261a_.MoName.StartsWith("ET.PLC.GrafcetPLC_"))
                    {
                        // related_grafcet_pages is split on commas, spaces and semicolons; "12,
                        // 15" yields "12", "" and "15", and the instruction matches when one part
                        // equals this page's _f2106_.
                        string related_pages = comp._f261a_.GetStringParameter("related_grafcet_pages");
                        if (!string.IsNullOrEmpty(related_pages))
                        {
                            string[] ids = related_pages.Split(", ;".ToCharArray());
                            foreach (string id in ids)
                                if (id == _f2106_) return comp.ID; //this circuit is related to this GrafcetPLC instruction
                        }
                        else if (circ == this) return comp.ID;//no related pages defined, but this is the same circuit, so return GrafcetPLC ID
                    }
            // An instruction with no related pages counts only for its own page; 0 tells the
            // collector that no instruction applies.
            return 0;
        }

        /// <summary>
        /// Searches all variable (XV) and state (XS) In a project file of a DigitalFieldBox
        /// </summary>
        /// <param name="prj">The project containing the page, or null</param>
        /// <param name="_f111c_">Should constant parameters be included as well</param>
        /// <param name="verbose_output">Should the labels contain additional descriptions</param>
        /// <returns>List of variables and states</returns>
        public List<string> _fe74_(FTProject prj, bool _f111c_, bool verbose_output)
        {

            // Gathers this page's variables first, then adds the values from the collector with
            // only_parameters set, skipping any already present.
            FTCircuit page = this;

            List<string> list = new List<string>();
            try
            {
                if (page != null)
                {
                    page.Lock();
                    try
                    {

                        foreach (FTComponent comp in page.Components)
                            if (comp._f26d4_)
                            {
                                string var_name = comp._f261a_.GetStringParameter("var");
                                if (!string.IsNullOrEmpty(var_name) && !list.Contains(var_name)) list.Add(var_name);
                            }

                    }
                    catch
                    {
                    }
                    page.Unlock();
                }
            }
            catch
            {
            }
            try
            {
                Dictionary<string, string> list_unsorted = new Dictionary<string, string>();
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(page))
                {
                    List<FTCircuit> prj_circs = new List<FTCircuit>();
                    foreach (FTCircuit circ in prj.ProjectTree)
                        prj_circs.Add(circ);
                    long grafcet_plc_id = _f24c4_(prj_circs);

                    foreach (FTCircuit circ in prj.ProjectTree)
                        _fe78_(circ, list_unsorted, true, grafcet_plc_id, _f111c_, verbose_output);
                }
                else
                {
                    List<FTCircuit> prj_circs = new List<FTCircuit>();
                    prj_circs.Add(page);
                    long grafcet_plc_id = _f24c4_(prj_circs);

                    _fe78_(page, list_unsorted, true, grafcet_plc_id, _f111c_, verbose_output);
                }


                // Values, not labels, are appended, in the dictionary's enumeration order, so each
                // variable name appears once however many labels pointed to it.
                if (list_unsorted.Count > 0)
                {
                    foreach (string single_variable in list_unsorted.Values)
                        if (!list.Contains(single_variable))
                            list.Add(single_variable);
                }
            }
            catch
            {
            }

            return list;
        }


        /// <summary>
        /// Searches the operation names of this page that belong to the same page symbol.
        /// </summary>
        /// <param name="_f5d_">ID of the component whose page symbol is used when not searching for an action</param>
        /// <param name="parent">Name of the page symbol, or empty for operations outside page symbols</param>
        /// <param name="is_action">True to use the given parent name</param>
        /// <returns>List of operation names</returns>
        public List<string> _fe79_(long _f5d_, string parent, bool is_action)
        {
            // Returns the raw operation names, without the X or G prefixes, that share a page
            // symbol with a given parent.
            FTCircuit page = this;

            List<string> list = new List<string>();
            try
            {
                if (page != null)
                {
                    page.Lock();
                    try
                    {
                        // Indexes page symbols by name with their rectangles, keeping the first
                        // occurrence of each name.
                        Dictionary<string, Rectangle> page_symbol_rects = new Dictionary<string, Rectangle>();
                        try
                        {
                            foreach (FTComponent comp in page.Components)
                                if (comp._f26d7_)
                                {
                                    string symbol_name = comp._f261a_.GetStringParameter("name");
                                    if (!string.IsNullOrEmpty(symbol_name) && !page_symbol_rects.ContainsKey(symbol_name))
                                        page_symbol_rects.Add(symbol_name, comp.GraphProps._f274f_());
                                }
                        }
                        catch
                        {
                        }

                        // When not looking for an action, the parent becomes the symbol whose
                        // rectangle contains component _f5d_; if no symbol contains it, the passed
                        // parent is kept.
                        if (!is_action)
                        {
                            FTComponent prev_comp = page._f3e2_(_f5d_);
                            // The early return skips the Unlock further down, so the page is
                            // unlocked here first.
                            if (prev_comp == null) { page.Unlock(); return list; }
                            foreach (string symbol_name in page_symbol_rects.Keys)
                                if (page_symbol_rects[symbol_name].Contains(prev_comp.GraphProps._f274f_()))
                                {
                                    parent = symbol_name;
                                    break;
                                }
                        }

                        foreach (FTComponent comp in page.Components)
                            if (comp._f26d3_)
                            {
                                string operation_name = comp._f261a_.GetStringParameter("name");
                                if (!string.IsNullOrEmpty(operation_name))
                                {
                                    string operation_parent = null;
                                    foreach (string symbol_name in page_symbol_rects.Keys)
                                        if (page_symbol_rects[symbol_name].Contains(comp.GraphProps._f274f_()))
                                        {
                                            operation_parent = symbol_name;
                                            break;
                                        }
                                    // Operations outside every symbol are listed when the parent
                                    // is empty; otherwise an operation is listed only when its
                                    // containing symbol's name equals the parent exactly.
                                    if (string.IsNullOrEmpty(operation_parent) && string.IsNullOrEmpty(parent))
                                    {
                                        if (!list.Contains(operation_name)) list.Add(operation_name);
                                    }
                                    else if (operation_parent == parent && !list.Contains(operation_name))
                                        list.Add(operation_name);

                                }
                            }
                    }
                    catch
                    {
                    }
                    page.Unlock();
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Maps one or two ident codes to a part number: the cache is checked first, then local
        /// data, then the online service, and null is returned when nothing is found or any step
        /// fails.
        /// </summary>
        public static string _f24c6_(string ident_code1, string ident_code2)
        {
            try
            {
                // A null or empty first code skips every lookup and returns null.
                if (!string.IsNullOrEmpty(ident_code1))
                {
                    // Codes are uppercased so that the cache key ignores case; codes "ab" and "cd"
                    // give the key "AB\tCD".
                    ident_code1 = ident_code1.ToUpper();
                    if (!string.IsNullOrEmpty(ident_code2)) ident_code2 = ident_code2.ToUpper();
                    string key = ident_code1;
                    if (!string.IsNullOrEmpty(ident_code2)) key += "\t" + ident_code2;
                    if (IdentCode2PartNUmber.ContainsKey(key)) return IdentCode2PartNUmber[key];

                    //not cached yet, try the local data first
                    XmlDocument xml_resp = null;
                    if (Directory.Exists(Path.Combine(SharedResources._f257a_, "cds")))
                    {
                        string prev_dir = Directory.GetCurrentDirectory();
                        // The process-wide working directory is switched to the shared data folder
                        // for the local query and set back right after it.
                        Directory.SetCurrentDirectory(SharedResources._f257a_);

                        xml_resp = _c1b0_._f30cc_(ident_code1, ident_code2);

                        Directory.SetCurrentDirectory(prev_dir);
                    }

                    //only if running online aka call webservice when neccessary
                    if (xml_resp == null && SharedResources._f1154_)
                        xml_resp = _c1b0_._f30d1_(ident_code1, ident_code2);


                    if (xml_resp != null)
                    {
                        try
                        {
                            // Reads the first child of Envelope/Data/Materials/Optimal and strips
                            // leading zeros, so "000123456" becomes "123456"; a missing node
                            // throws, which is caught, and null is returned.
                            string part_number = xml_resp.SelectSingleNode("Envelope/Data/Materials/Optimal").FirstChild.Value.TrimStart("0".ToCharArray());
                            // Only non-empty part numbers are cached, so a value made entirely of
                            // zeros returns "" but is looked up again on the next call.
                            if (!string.IsNullOrEmpty(part_number))
                                IdentCode2PartNUmber[key] = part_number;

                            return part_number;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when the first code is empty, no response arrived, or an exception was
            // caught.
            return null;
        }
    };
};
