/*
 * Expands text boxes that stand for a data table, a flex list or a cable map into drawing
 * components on the circuit ref_circ. Each expander reads the box's settings and produces an XML
 * stream, either through ToCirc or by filling a template. FTFileIO loads that stream into a
 * temporary FTCircuit, which goes to _f2231_ together with the source component and a side list.
 * The side list is appended to comps once the loop ends, so comps is not changed while it is
 * enumerated. Paging multiplies ref_circ._f1568_ by the box's row count _f1b18_, and an index past
 * the data gets a placeholder group. Smaller helpers pick a page-division label by x position,
 * zero-pad numbers for sorting and sort ids by designation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Collections;
using ValdeVan.EvviVan.Table.Base;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text;

namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// Verarbeitet eine Komponente die eine Tabelle enthaelt.
        /// </summary>
        /// <param name="comps">Die Liste der Komponenten.</param>
        /// <param name="ref_circ">Der Stromlaufplan.</param>
        /// <param name="prj">Das Projekt.</param>
        /// <param name="idTable">Die Tabelle der ids.</param>
        /// <param name="resources">Ressourcen.</param>
        /// <param name="worker">Der bgw.</param>
        /// <returns>Die Komponenten mit ersetzer Komponente.</returns>
        static FTCircuit.ComponentList<FTComponent> _f2246_(FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable idTable, SharedResources.LanguageColumn resources, ref bool changed, BackgroundWorker worker)
        {
            // An exception outside the per-component handlers ends the work here, and comps is
            // returned as it stands at that point.
            try
            {
                // Collects what _f2231_ produces for every expanded box in this call; comps itself
                // is only extended after the loop.
                FTCircuit.ComponentList<FTComponent> newComps = new ComponentList<FTComponent>();
                foreach (FTComponent c in comps)
                {
                    // A failure in one box skips the rest of that box's steps; the loop goes on
                    // with the next component.
                    try
                    {
                        // A box is forced to re-export when _f2a1e_ exists, the text box color
                        // equals Color.Black and the color of _f2a1e_ is not transparent, whatever
                        // the stored state says.
                        if (c._f2a1e_ != null && FTCompare.ColorEqual(c.GraphProps.text_box.color, Color.Black) && !FTCompare.ColorEqual(c._f2a1e_.GraphProps.color, Color.Transparent))
                            c.GraphProps.text_box._f276f_.update = true;
                        // Only boxes with _f2779_ set and table settings in _f276f_ are expanded;
                        // every other component passes through untouched.
                        if (c.GraphProps.text_box != null && c.GraphProps.text_box._f2779_ && c.GraphProps.text_box._f276f_ != null) // table exp
                        {
                            // Work is needed when update is set, when the index stored in _f2091_
                            // by the last export differs from ref_circ._f1568_, or when _f2a1e_ is
                            // null; otherwise the box is skipped for this call.
                            if (c.GraphProps.text_box._f276f_.update || c.GraphProps.text_box._f276f_._f2091_ != ref_circ._f1568_ || c._f2a1e_ == null)
                            {
                                // Cancellation returns null instead of comps, so a cancelled run
                                // can be told apart from one that simply added nothing.
                                if (worker != null && worker.CancellationPending)
                                    return null;
                                // The Table2D held by the settings is rendered by ToCirc under the
                                // parameters collected in p below.
                                Table2D table = c.GraphProps.text_box._f276f_._f2092_;
                                // The sign of each scale factor is dropped, so a component scaled
                                // by -2 exports at 2.
                                double scale_x = Math.Abs(c.GraphProps._f0_);
                                double scale_y = Math.Abs(c.GraphProps._f1_);
                                // p is passed to ToCirc by ref, and NumberOfExportedRows is read
                                // back from it after the call to detect an empty slice.
                                ToCircExportParams p = new ToCircExportParams();
                                p.AdditionalCellSpaceFactor = c.GraphProps.text_box._f276f_._f1b13_ ;
                                p.AdditionalLineSpaceFacor = c.GraphProps.text_box._f276f_._f1b12_ ;
                                p.ScaleX = scale_x;
                                p.ScaleY = scale_y;
                                p.FontSizeFactor = c.GraphProps.text_box._f276f_._f2094_;
                                // NumberOfRows is the slice size per index; a value of zero or
                                // less skips the start-row logic and leaves StartRow at its
                                // default.
                                p.NumberOfRows = c.GraphProps.text_box._f276f_._f1b18_;
                                if (c.GraphProps.text_box._f276f_._f1b18_ > 0)
                                {
                                    // This equal-slice product is the fallback start row, for
                                    // example index 2 with 10 rows gives row 20. It stays in
                                    // effect when CalculateStartRowsForExportOf throws.
                                    int startRow = ref_circ._f1568_ * c.GraphProps.text_box._f276f_._f1b18_;
                                    p.StartRow = startRow;
                                    try
                                    {
                                        // ta holds the first row of each slice as the table
                                        // computes it, which can differ from the plain product:
                                        // with ta = {0, 8, 17}, index 2 starts at row 17. An index
                                        // beyond ta gets int.MaxValue, so nothing is exported for
                                        // it.
                                        int[] ta = table.CalculateStartRowsForExportOf(c.GraphProps.text_box._f276f_._f1b18_);
                                        if (ref_circ._f1568_ < ta.Length)
                                            p.StartRow = ta[ref_circ._f1568_];
                                        else p.StartRow = int.MaxValue;
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Stores the index this export was made for, which the check above
                                // compares against on later calls. It is written before ToCirc
                                // runs, so it is set even if the export that follows yields no
                                // circuit.
                                c.GraphProps.text_box._f276f_._f2091_ = ref_circ._f1568_;
                                // A null stream leaves tableCircuit null, so update keeps its
                                // value and changed is not set.
                                MemoryStream ms = table.ToCirc(ref p);
                                FTCircuit tableCircuit = null;
                                if (ms != null)
                                {
                                    // ColumnCount receives the table's row count; the flex-list
                                    // expander stores its result's row count the same way.
                                    c.GraphProps.text_box._f276f_.ColumnCount = table.Rows.Count;
                                    // Both flags are set before the stream is read, and _f3830_ is
                                    // only called when _f3726_ reports success.
                                    FTFileIO job = new FTFileIO(null);
                                    job._f3709_ = true;
                                    job._f3705_ = true;
                                    if (job._f3726_(ms))
                                        tableCircuit = job._f3830_(null, null);
                                }
                                if (tableCircuit != null)
                                {
                                    // On a non-first index with no rows exported, the loaded
                                    // content is replaced by an empty component comp_e inside a
                                    // group comp_g with _f2a33_ set. _f2231_ still receives a
                                    // circuit, but one without table content. On index 0, an empty
                                    // export keeps what was loaded.
                                    if (ref_circ._f1568_ > 0 && p.NumberOfExportedRows < 1)
                                    {
                                        FTComponent comp_g = new FTComponent(FTObject.ObjectType._e134_);
                                        comp_g._f2a33_ = true;
                                        FTComponent comp_e = new FTComponent(FTObject.ObjectType.Component);
                                        // comp_e is both the group's only child and a direct entry
                                        // of Components, and its GroupParent points back to
                                        // comp_g, so the link holds in both directions.
                                        comp_g.GroupChildren = new ComponentList<FTComponent>(1, comps._f1dc5_);
                                        comp_g.GroupChildren.Add(comp_e);
                                        comp_e.GroupParent = comp_g;
                                        tableCircuit.Components = new ComponentList<FTComponent>(2, comps._f1dc5_);
                                        tableCircuit.Components.Add(comp_e);
                                        tableCircuit.Components.Add(comp_g);
                                    }

                                    // _f2231_ adds the loaded content to newComps, scaled by the
                                    // absolute factors above. The table and flex-list expanders
                                    // pass true as the last argument, and the cable map passes
                                    // false.
                                    _f2231_(ref_circ, newComps, c, scale_x, scale_y, tableCircuit, true);
                                    // This marks _f276e_ on every text box in newComps. That
                                    // includes components added for boxes handled earlier in this
                                    // loop, not only the ones just produced.
                                    foreach (FTComponent comp in newComps)
                                        if (comp.GraphProps.text_box != null)
                                            comp.GraphProps.text_box._f276e_ = true;

                                    // Clearing update and raising changed happen only when a
                                    // circuit was actually loaded and placed.
                                    c.GraphProps.text_box._f276f_.update = false;
                                    changed = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The new components go to the end of comps, after all original entries.
                if (newComps.Count > 0)
                    comps.AddRange(newComps);
            }
            catch
            {
            }
            // Returns the same comps instance that came in, extended in place; null comes back
            // only on cancellation.
            return comps;
        }

        /// <summary>
        /// Verarbeitet eine Komponente die einen Variablenliste enthaelt.
        /// </summary>
        /// <param name="comps">Die Liste der Komponenten.</param>
        /// <param name="ref_circ">Der Stromlaufplan.</param>
        /// <param name="prj">Das Projekt.</param>
        /// <param name="idTable">Die ids-uebersetzungstabelle.</param>
        /// <param name="resources">Ressourcen.</param>
        /// <returns>Die Komponenten mit ersetzter FlexList.</returns>
        static FTCircuit.ComponentList<FTComponent> _f2248_(FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable idTable, SharedResources.LanguageColumn resources, BackgroundWorker worker)
        {
            // Follows the table expander's outer pattern: any uncaught failure returns comps as it
            // stands.
            try
            {
                FTCircuit.ComponentList<FTComponent> newComps = new ComponentList<FTComponent>();
                // The FlexList feature check gates the whole expander; when it fails, comps comes
                // back unchanged.
                if (SharedResources._f24ff_(SharedResources._f24f9_.FlexList))
                {
                    foreach (FTComponent c in comps)
                    {
                        try
                        {
                            // Flex-list boxes have _f2778_ set and list settings in _f2770_. There
                            // is no up-to-date check here, so every such box is evaluated again on
                            // each call.
                            if (c.GraphProps.text_box != null && c.GraphProps.text_box._f2778_ && c.GraphProps.text_box._f2770_ != null)
                            {
                                if (worker != null && worker.CancellationPending)
                                    return null;
                                // Two lists describe the selected circuits: ids in SelectedCircuitIds and
                                // names in _f209e_. When ids exist, the names are rebuilt from
                                // them. Otherwise the ids are rebuilt from the names, so whichever
                                // list is present becomes the source of the other.
                                if (c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds != null)
                                {
                                    // The names are rebuilt from scratch on each call: the
                                    // existing list is cleared, or a new one is created when none
                                    // exists.
                                    if (c.GraphProps.text_box._f2770_._f2096_._f209e_ == null)
                                        c.GraphProps.text_box._f2770_._f2096_._f209e_ = new List<string>();
                                    else c.GraphProps.text_box._f2770_._f2096_._f209e_.Clear();
                                    // Names come from _f3279_ for each project-tree circuit whose
                                    // ID is selected. A failure on one circuit skips only that
                                    // circuit.
                                    if (prj != null && prj.ProjectTree != null)
                                    {
                                        foreach (FTCircuit circ in prj.ProjectTree)
                                        {
                                            try
                                            {
                                                if (c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.Contains(circ.ID))
                                                    c.GraphProps.text_box._f2770_._f2096_._f209e_.Add(prj.ProjectTree._f3279_(circ));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // ref_circ is matched by its own ID when there is no
                                        // project or when _f20a1_ returns false for it. With prj
                                        // null, the || short-circuit keeps ProjectTree from being
                                        // read.
                                        if (prj == null || !prj.ProjectTree._f20a1_(ref_circ))
                                            if (c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.Contains(ref_circ.ID))
                                                c.GraphProps.text_box._f2770_._f2096_._f209e_.Add(ref_circ._f2105_);
                                    }
                                    catch
                                    {
                                    }

                                }
                                else
                                {
                                    // When both lists are null, SelectedCircuitIds stays null and
                                    // the box relies on a scope that does not read it.
                                    if (c.GraphProps.text_box._f2770_._f2096_._f209e_ != null)
                                    {
                                        // A fresh id list replaces any earlier one. A circuit
                                        // matches when the names hold either its _f3279_ or its
                                        // _f327a_ text, and the else-if adds each circuit's ID at
                                        // most once.
                                        c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds = new List<long>();
                                        if (prj != null && prj.ProjectTree != null)
                                        {
                                            foreach (FTCircuit circ in prj.ProjectTree)
                                            {
                                                try
                                                {
                                                    if (c.GraphProps.text_box._f2770_._f2096_._f209e_.Contains(prj.ProjectTree._f3279_(circ)))
                                                        c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.Add(circ.ID);
                                                    else if (c.GraphProps.text_box._f2770_._f2096_._f209e_.Contains(prj.ProjectTree._f327a_(circ)))
                                                        c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.Add(circ.ID);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        try
                                        {
                                            // ref_circ is matched by its _f2105_ or its
                                            // description, under the same prj/_f20a1_ condition as
                                            // in the other branch.
                                            if (prj == null || !prj.ProjectTree._f20a1_(ref_circ))
                                                if (c.GraphProps.text_box._f2770_._f2096_._f209e_.Contains(ref_circ._f2105_) ||
                                                    c.GraphProps.text_box._f2770_._f2096_._f209e_.Contains(ref_circ.description))
                                                    c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.Add(ref_circ.ID);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                // f is the list definition that the evaluator runs against the
                                // adapter chosen by the scope below.
                                ValdeVan.EvviVan.FlexList.Base.FlexListDefinition f =
                                    c.GraphProps.text_box._f2770_._f2097_;
                                ValdeVan.EvviVan.FlexList.Base.FlexListResult result;
                                // Scope of evaluation: CurrentCircuit uses the current circuit, AllCircuits
                                // uses the whole project, and any other value uses the project
                                // restricted to the selected circuit ids. The last case needs
                                // SelectedCircuitIds to be non-null here.
                                if (c.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit)
                                    result = ValdeVan.EvviVan.FlexList.Base.FlexListEvaluator.Evaluate(f,
                                        new ValdeVan.EvviVan.FlexList.Adapter.FTCircuitToFlexListAdapter(prj, ref_circ),
                                        null);
                                else if (c.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
                                    result = ValdeVan.EvviVan.FlexList.Base.FlexListEvaluator.Evaluate(f,
                                        new ValdeVan.EvviVan.FlexList.Adapter.FTProjectToFlexListAdapter(prj),
                                        null);
                                else result = ValdeVan.EvviVan.FlexList.Base.FlexListEvaluator.Evaluate(f,
                                        new ValdeVan.EvviVan.FlexList.Adapter.FTProjectToFlexListAdapter(prj),
                                        c.GraphProps.text_box._f2770_._f2096_.SelectedCircuitIds.ToArray());
                                // ColumnCount receives the full row count of the result, before
                                // any paging is applied by ToCirc.
                                c.GraphProps.text_box._f2770_.ColumnCount = result.Table.Rows.Count;
                                // As in the table expander, the sign of the scale is dropped.
                                double scale_x = Math.Abs(c.GraphProps._f0_);
                                double scale_y = Math.Abs(c.GraphProps._f1_);
                                ToCircExportParams p = new ToCircExportParams();
                                p.AdditionalCellSpaceFactor = c.GraphProps.text_box._f2770_._f1b13_;
                                p.AdditionalLineSpaceFacor = c.GraphProps.text_box._f2770_._f1b12_;
                                p.ScaleX = scale_x;
                                p.ScaleY = scale_y;
                                p.FontSizeFactor = c.GraphProps.text_box._f2770_._f2094_;
                                p.NumberOfRows = c.GraphProps.text_box._f2770_._f1b18_;
                                // The start row here is always the plain product, for example
                                // index 3 with 15 rows gives row 45; no per-slice start rows are
                                // computed as the table expander does.
                                if (c.GraphProps.text_box._f2770_._f1b18_ > 0)
                                    p.StartRow = ref_circ._f1568_ * c.GraphProps.text_box._f2770_._f1b18_;
                                // A null stream or a failed read leaves listCircuit null, and the
                                // box then adds nothing.
                                MemoryStream ms = result.ToCirc(ref p);
                                FTCircuit listCircuit = null;
                                if (ms != null)
                                {
                                    // Only _f3709_ is set here; _f3705_, which the table expander
                                    // also sets, keeps its default.
                                    FTFileIO job = new FTFileIO(null);
                                    job._f3709_ = true;
                                    if (job._f3726_(ms))
                                        listCircuit = job._f3830_(null, null);
                                }
                                if (listCircuit != null)
                                {
                                    // Same empty-slice placeholder as the table expander: a
                                    // non-first index that exported no rows yields a group holding
                                    // one empty component.
                                    if (ref_circ._f1568_ > 0 && p.NumberOfExportedRows < 1)
                                    {
                                        FTComponent comp_g = new FTComponent(FTObject.ObjectType._e134_);
                                        comp_g._f2a33_ = true;
                                        FTComponent comp_e = new FTComponent(FTObject.ObjectType.Component);
                                        comp_g.GroupChildren = new ComponentList<FTComponent>(1, comps._f1dc5_);
                                        comp_g.GroupChildren.Add(comp_e);
                                        comp_e.GroupParent = comp_g;
                                        listCircuit.Components = new ComponentList<FTComponent>(2, comps._f1dc5_);
                                        listCircuit.Components.Add(comp_e);
                                        listCircuit.Components.Add(comp_g);
                                    }

                                    // Unlike the table expander, this does not mark _f276e_ on new
                                    // text boxes, clear an update flag or report through a changed
                                    // flag.
                                    _f2231_(ref_circ, newComps, c, scale_x, scale_y, listCircuit, true);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // New components are appended only after enumeration of comps has finished.
                    if (newComps.Count > 0)
                        comps.AddRange(newComps);
                }
            }
            catch
            {
            }
            // Returns comps extended in place, or null when cancellation was seen above.
            return comps;
        }

        /// <summary>
        /// Returns the label of the page-division column holding the horizontal centre of comp.
        /// Each pair of neighbouring _f25c8_ entries bounds a column, and _f25c9_ gives its label:
        /// with boundaries {0, 100, 200}, a centre at 150 returns _f25c9_[1]. When pageDivision is
        /// null, no column holds the centre or a lookup throws, the result is "".
        /// </summary>
        public static string _f2249_(FTComponent comp, PageDivisionData pageDivision)
        {
            if (pageDivision != null)
            {
                try
                {
                    // The centre is the origin plus half the width, for example origin 40 and
                    // width 20 give 50.
                    double x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2d;
                    // Both bounds are inclusive and the first match wins, so a centre exactly on a
                    // shared boundary such as 100 goes to the left column. Fewer than two
                    // boundaries match nothing.
                    for (int i = 1; i < pageDivision._f25c8_.Length; i++)
                        if (x >= pageDivision._f25c8_[i - 1] && x <= pageDivision._f25c8_[i])
                            return pageDivision._f25c9_[i - 1];
                }
                catch
                {
                }
            }
            // The empty string also covers the case where the centre lies outside every column.
            return "";
        }

        /// <summary>
        /// Zero-pads an integer string to eight digits so that text comparison follows numeric
        /// order: "7" and "42" become "00000007" and "00000042", and 7 now sorts first. Text that
        /// int.TryParse rejects, including values above int.MaxValue, comes back unchanged. Numbers
        /// with more than eight digits keep their length.
        /// </summary>
        static string _f224b_(string str)
        {
            int num;
            // Negative values keep their sign in front of the padding, so "-5" becomes
            // "-00000005".
            if (int.TryParse(str, out num))
                str = string.Format("{0:D8}", num);
            return str;
        }

        /// <summary>
        /// For each cable-map text box, gathers one tab-separated row per wire of the referenced
        /// cable and then sorts and pages the rows. It fills an XML template with header values and
        /// repeated row blocks, converts the result to a table circuit and places that circuit over
        /// the box through _f2231_.
        /// </summary>
        static FTCircuit.ComponentList<FTComponent> _f224c_(FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable idTable, SharedResources.LanguageColumn resources, BackgroundWorker worker)
        {
            try
            {
                // The ARGB value of this color is written as a fill color into the wire-number
                // cell when the pin count is below the row count, as checked further down.
                Color black_color = SharedResources._f37a_.Color;
                int black_int = black_color.ToArgb(); // Black color in with alpha channel used for every number that exceeds the it's defined size 
                // Collects the placed components for all cable-map boxes; they are appended to
                // comps after the loop.
                FTCircuit.ComponentList<FTComponent> objects_new = new ComponentList<FTComponent>();
                foreach (FTComponent comp in comps)
                {
                    try
                    {
                        if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f277a_ && comp.GraphProps.text_box.CableMap != null)
                        {
                            if (worker != null && worker.CancellationPending)
                                return null;
                            // Writes to cm persist on the box: _f2099_ receives the cable's
                            // designation and ColumnCount the full row count.
                            FTCircuit._cf8_ cm = comp.GraphProps.text_box.CableMap;
                            // These header values stay empty, and pin_count stays 0, when no cable
                            // is found; the template then gets empty header cells and no rows.
                            int pin_count = 0;
                            string c_type = "";
                            string c_name = "";
                            string c_length = "";
                            string c_cross = "";
                            List<string> list = new List<string>();
                            FTComponent comp_cable = null;
                            // An id of zero or less means no cable is linked; otherwise the
                            // Hashtable indexer yields null for a missing id, which the type test
                            // rejects.
                            if (cm._f209a_ > 0L)
                            {
                                object obj_cable = idTable[cm._f209a_];
                                if (obj_cable != null && obj_cable is FTComponent)
                                {
                                    comp_cable = (FTComponent)obj_cable;
                                    cm._f2099_ = comp_cable.designation;
                                    // pin_count is shown in the wire-number cell and compared with
                                    // the number of rows left after paging.
                                    pin_count = comp_cable._e139_._f18f7_;
                                    c_type = comp_cable._f2ad4_(FTConst._f2f7e_);
                                    c_name = comp_cable.DKI._f2a94_(resources);
                                    c_length = comp_cable._f2ad4_(FTConst._f2f80_);
                                    c_cross = comp_cable._f2ad4_(FTConst._f2f7f_);
                                    // Each entry in cables names, through _f7c_, a component whose
                                    // Cable.wires are listed. Ids missing from idTable or not
                                    // mapping to a component are skipped.
                                    foreach (FTComponent._c140_._c141_ cw in comp_cable._e139_.cables)
                                    {
                                        long wire_fatContainerId = cw._f7c_;
                                        if (idTable.ContainsKey(wire_fatContainerId))
                                        {
                                            object cwobj = idTable[wire_fatContainerId];
                                            if (cwobj is FTComponent)
                                            {
                                                FTComponent cwcomp = (FTComponent)cwobj;
                                                foreach (FTComponent.CableData.CableWire w in cwcomp.Cable.wires)
                                                {
                                                    {
                                                        FTCircuit circ = ref_circ;
                                                        // The wire's line is looked up in ref_circ first and
                                                        // then across the project. The out parameter sets
                                                        // circ to the circuit holding the line, and
                                                        // connectors are later searched there.
                                                        FTLine wireLine = ref_circ._f3f4_(w._f1045_);
                                                        if (wireLine == null && prj != null)
                                                            wireLine = prj._f3f4_(w._f1045_, out circ);
                                                        if (wireLine != null)
                                                        {
                                                            string porigin = circ._f2106_;
                                                            if (string.IsNullOrEmpty(porigin))
                                                                porigin = circ.description;
                                                            if (string.IsNullOrEmpty(porigin))
                                                                porigin = "";
                                                            string c_page_p = ""; // 2
                                                            string c_src_desig_p = ""; //3
                                                            string c_src_comp_p = ""; //4
                                                            string c_page_path_p = ""; // 5
                                                            string jto_p = "";
                                                            bool p_gefunden = false;
                                                            // The p end is filled only when _f2630_ occurs in
                                                            // the _f2634_ list; otherwise its four fields and
                                                            // jto_p stay empty.
                                                            if (wireLine.Wire._f2634_ != null)
                                                            {
                                                                foreach (long j in wireLine.Wire._f2634_)
                                                                    if (wireLine.Wire._f2630_ == j)
                                                                    {
                                                                        p_gefunden = true;
                                                                        break;
                                                                    }
                                                            }
                                                            if (p_gefunden)
                                                            {
                                                                // The connector is searched in the circuit that owns
                                                                // the line first, then in idTable by the same id,
                                                                // provided the entry there is an FTConnector.
                                                                FTConnector connector = circ._f3f8_(wireLine.Wire._f2630_);
                                                                if (connector == null && idTable.ContainsKey(wireLine.Wire._f2630_) &&
                                                                    idTable[wireLine.Wire._f2630_] is FTConnector)
                                                                    connector = (FTConnector)idTable[wireLine.Wire._f2630_];
                                                                if (connector != null)
                                                                {
                                                                    FTComponent srcComp = connector.component;
                                                                    if (srcComp != null)
                                                                    {
                                                                        // Members of a group report the designation of their
                                                                        // top group parent instead of their own.
                                                                        if (srcComp._f2a3f_)
                                                                            srcComp = srcComp.GetTopGroupParent();
                                                                        c_src_desig_p = srcComp.designation;
                                                                        // For a terminal with _f2a83_ set, that value
                                                                        // replaces the designation.
                                                                        if (srcComp.objectType == FTObject.ObjectType.Terminal && srcComp.Terminal != null &&
                                                                            srcComp.Terminal._f2a83_ != null)
                                                                            c_src_desig_p = srcComp.Terminal._f2a83_;
                                                                        c_src_comp_p = _f2239_(srcComp, idTable, resources);
                                                                        c_page_p = wireLine.Wire._f262f_;
                                                                        jto_p = wireLine.Wire._f2631_;
                                                                        // The trailing "." joins the page path to the jump
                                                                        // target, because the row string below concatenates
                                                                        // them without a tab. With path "A" and target "12",
                                                                        // the cell reads "A.12"; an empty path gives only
                                                                        // the target.
                                                                        c_page_path_p = wireLine.Wire._f2632_ + ".";
                                                                        if (string.IsNullOrEmpty(wireLine.Wire._f2632_))
                                                                            c_page_path_p = "";
                                                                    }
                                                                }
                                                            }
                                                            // Jetzt kommt die 1 extern
                                                            string c_page_q = ""; // 6
                                                            string c_src_desig_q = ""; // 7
                                                            string c_src_comp_q = ""; // 8
                                                            string c_page_path_q = ""; // 9
                                                            string jto_q = "";
                                                            // The q end follows the same rules, using _f2636_
                                                            // against the _f263a_ list and filling the q fields.
                                                            bool q_gefunden = false;
                                                            if (wireLine.Wire._f263a_ != null)
                                                            {
                                                                foreach (long j in wireLine.Wire._f263a_)
                                                                    if (wireLine.Wire._f2636_ == j)
                                                                    {
                                                                        q_gefunden = true;
                                                                        break;
                                                                    }
                                                            }
                                                            if (q_gefunden)
                                                            {
                                                                FTConnector connector = circ._f3f8_(wireLine.Wire._f2636_);
                                                                if (connector == null && idTable.ContainsKey(wireLine.Wire._f2636_) &&
                                                                    idTable[wireLine.Wire._f2636_] is FTConnector)
                                                                    connector = (FTConnector)idTable[wireLine.Wire._f2636_];
                                                                if (connector != null)
                                                                {
                                                                    FTComponent srcComp = connector.component;
                                                                    if (srcComp != null)
                                                                    {
                                                                        if (srcComp._f2a3f_)
                                                                            srcComp = srcComp.GetTopGroupParent();
                                                                        c_src_desig_q = srcComp.designation;
                                                                        if (srcComp.objectType == FTObject.ObjectType.Terminal && srcComp.Terminal != null &&
                                                                            srcComp.Terminal._f2a83_ != null)
                                                                            c_src_desig_q = srcComp.Terminal._f2a83_;
                                                                        c_src_comp_q = _f2239_(srcComp, idTable, resources);
                                                                        c_page_q = wireLine.Wire._f2635_;
                                                                        jto_q = wireLine.Wire._f2637_;
                                                                        c_page_path_q = wireLine.Wire._f2638_ + ".";
                                                                        if (string.IsNullOrEmpty(wireLine.Wire._f2638_))
                                                                            c_page_path_q = "";
                                                                    }
                                                                }
                                                            }
                                                            // A found line without a designation adds no row at
                                                            // all.
                                                            if (wireLine.designation != null)
                                                            {
                                                                string str = wireLine.designation;
                                                                try
                                                                {
                                                                    // Builds the sort key by padding the one run of
                                                                    // digits, for example "W7" becomes "W00000007", so
                                                                    // W7 sorts before W12.
                                                                    Match j =
                                                                        Regex.Match(wireLine.designation,
                                                                            "^(?<pre>[^\\d]*)(?<d>\\d+)(?<post>[^\\d]*)$");
                                                                    if (j.Groups.Count == 4)
                                                                        str = j.Groups[1] + _f224b_(j.Groups[2].ToString()) + j.Groups[3];
                                                                }
                                                                catch
                                                                {
                                                                    str = wireLine.designation;
                                                                }
                                                                // Field layout by index: 0 is the sort key, 1 the
                                                                // designation, 2 to 5 the p end (page, designation,
                                                                // component text, path plus jump target) and 6 to 9
                                                                // the q end. The template fill reads these by index,
                                                                // so any reordering here must be matched there.
                                                                list.Add(str + "\t" +
                                                                    _f223a_(wireLine.designation) + "\t" + _f223a_(c_page_p) + "\t" +
                                                                    _f223a_(c_src_desig_p) + "\t" + _f223a_(c_src_comp_p) + "\t" +
                                                                    _f223a_(c_page_path_p) + _f223a_(jto_p) + "\t" + _f223a_(c_page_q) + "\t" +
                                                                    _f223a_(c_src_desig_q) + "\t" + _f223a_(c_src_comp_q) + "\t" +
                                                                    _f223a_(c_page_path_q) + _f223a_(jto_q));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A wire whose line is not found in ref_circ or the
                                                            // project yields a two-field row: a key of "zz"
                                                            // followed by eight nines, and "-". In the template,
                                                            // only wire-conductor-ident receives the "-"; the
                                                            // other content cells lose their placeholder.
                                                            string str2 = "-";
                                                            list.Add(
                                                                string.Format("zz{0:D8}", 99999999) + "\t" + str2);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The sort runs on whole row strings, so the leading key decides the
                            // order.
                            list.Sort();
                            bool flag = false;
                            // ColumnCount stores the total row count before paging removes
                            // anything.
                            cm.ColumnCount = list.Count;
                            // With 25 rows and 10 per slice, index 2 removes the first 20 rows and
                            // keeps 5, while index 0 keeps rows 0 to 9. A row count of zero or
                            // less disables paging and keeps every row.
                            if (cm._f1b18_ > 0)
                            {
                                if (ref_circ._f1568_ > 0)
                                {
                                    int startindex = ref_circ._f1568_ * cm._f1b18_;
                                    // A start past the end clears the list. A start exactly equal
                                    // to Count also leaves it empty after RemoveRange.
                                    if (startindex > list.Count)
                                        list.Clear();
                                    else list.RemoveRange(0, startindex);
                                    // flag marks a non-first index; together with an empty list it
                                    // triggers the placeholder further down.
                                    flag = true;
                                }
                                // Cuts the remaining rows down to the slice size.
                                if (list.Count > cm._f1b18_)
                                    list.RemoveRange(cm._f1b18_, list.Count - cm._f1b18_);
                            }
                            double scale_x = Math.Abs(comp.GraphProps._f0_);
                            double scale_y = Math.Abs(comp.GraphProps._f1_);
                            // The template file cable-map.xml in the folder given by
                            // SharedResources._f257e_ is read as lines by _f258b_.
                            string filename = Path.Combine(SharedResources._f257e_,
                                "cable-map.xml");
                            FTCircuit mapCircuit = null;
                            // circName is the value passed to TranslateTo for each ~token in the
                            // template.
                            string circName = ref_circ._f212a_(prj);
                            // rowIndex -1 means the loop is outside the repeated row block.
                            // rowStart -1 means the template row has not been found yet.
                            int rowIndex = -1;
                            int lineIndex = 0;
                            int rowStart = -1;
                            string[] lines = SharedResources._f258b_(filename);
                            {
                                // StreamWriter disposal also closes mem, so ConvertTable must run
                                // inside both using blocks.
                                using (MemoryStream mem = new MemoryStream())
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(mem))
                                    {
                                        // While inStyles is set, the template's own styles section
                                        // is dropped; a generated one is written in front of the
                                        // tables section instead.
                                        bool inStyles = false; 
                                        // The loop ends only when the last branch steps past the
                                        // final line; the other branches advance lineIndex without
                                        // that check.
                                        while (true)
                                        {
                                            string line = lines[lineIndex];
                                            // The closing tag of the styles section is consumed
                                            // without being written.
                                            if (inStyles && line.Contains("</section>"))
                                            {
                                                inStyles = false;
                                                lineIndex++;
                                            }
                                            else if (inStyles || line.Contains("<section type=\"styles\""))
                                            {
                                                // The opening styles line and every line inside the
                                                // section are skipped.
                                                inStyles = true;
                                                lineIndex++;
                                            }
                                            else
                                            {
                                                // Only the first ~word token on a line is replaced,
                                                // via TranslateTo with the circuit name.
                                                if (line.Contains("~"))
                                                {
                                                    Match match =
                                                        Regex.Match(line, "(~\\w*)");
                                                    if (match.Success && match.Groups.Count > 1)
                                                        line = line.Replace(match.Groups[1].ToString(),
                                                            SharedResources.TranslateTo(match.Groups[1].ToString(), circName));
                                                }
                                                // The generated styles section is inserted just
                                                // before the tables section, which is then written
                                                // unchanged.
                                                if (line.Contains("<section type=\"tables\""))
                                                {
                                                    streamWriter.WriteLine("<section type=\"styles\">");
                                                    StringBuilder stringBuilder = new StringBuilder();
                                                    // The head style uses the map's font, a fixed height
                                                    // of 8, the style text from _f3746_, and colors
                                                    // written as #AARRGGBB. For example, opaque red
                                                    // gives ToArgb 0xFFFF0000, written "#FFFF0000".
                                                    streamWriter.Write("<style name=\"head\" ");
                                                    stringBuilder.Append("font=\"" + cm.font_name + "\" ");
                                                    stringBuilder.Append("height=\"8\" ");
                                                    stringBuilder.Append("style=\"" + FTFileIO._f3746_(cm._fade_) + "\" ");
                                                    stringBuilder.Append("color=\"" + "#" +
                                                        string.Format("{0:X8}", cm._fadf_.ToArgb()) + "\" ");
                                                    stringBuilder.Append("fill-color=\"" + "#" +
                                                        string.Format("{0:X8}", cm.header_bg_color.ToArgb()) + "\" ");
                                                    stringBuilder.Append("grid-color=\"" + "#" +
                                                        string.Format("{0:X8}", cm._f1b14_.ToArgb()) + "\" ");
                                                    stringBuilder.Append("auto-wrap=\"true\" ");
                                                    streamWriter.Write(stringBuilder);
                                                    streamWriter.WriteLine("/>");
                                                    stringBuilder = new StringBuilder();
                                                    // The default style repeats the head style without
                                                    // fill-color, so data cells take no background from
                                                    // here.
                                                    streamWriter.Write("<style name=\"default\" ");
                                                    stringBuilder.Append("font=\"" + cm.font_name + "\" ");
                                                    stringBuilder.Append("height=\"8\" ");
                                                    stringBuilder.Append("style=\"" + FTFileIO._f3746_(cm._fade_) + "\" ");
                                                    stringBuilder.Append("color=\"" + "#" +
                                                        string.Format("{0:X8}", cm._fadf_.ToArgb()) + "\" ");
                                                    stringBuilder.Append("grid-color=\"" + "#" +
                                                        string.Format("{0:X8}", cm._f1b14_.ToArgb()) + "\" ");
                                                    stringBuilder.Append("auto-wrap=\"true\" ");
                                                    streamWriter.Write(stringBuilder);
                                                    streamWriter.WriteLine("/>");
                                                    streamWriter.WriteLine("</section>");
                                                    streamWriter.WriteLine(line);
                                                    lineIndex++;
                                                }
                                                else if (line.Contains("<table "))
                                                {
                                                    // The box's size _fadd_ serves as the square base
                                                    // size for both spacing values.
                                                    SizeF baseSize = new SizeF((float)cm._fadd_, (float)cm._fadd_);

                                                    // Spacing is the factor times _fadd_, and the scale
                                                    // is the component scale times _fadd_/8, because
                                                    // both styles use height 8. For example, _fadd_ 10
                                                    // at scale 1 gives 1.25, and _f1b12_ 0.2 gives a
                                                    // line-space of 2.
                                                    double white_space_x = cm._f1b13_ * baseSize.Width;
                                                    double white_space_y = cm._f1b12_ * baseSize.Height;
                                                    double font_size_factor = (double)cm._fadd_/8;
                                                    // SharedResources._f3a_ is the format provider, so
                                                    // it decides how the four numbers are written into
                                                    // the attributes.
                                                    line = line.Replace("<table ", "<table " + string.Format(SharedResources._f3a_,
                                                        "exp-scale-x=\"{0}\" exp-scale-y=\"{1}\" line-space=\"{2}\" cell-space=\"{3}\" ",
                                                        scale_x*font_size_factor, scale_y*font_size_factor, white_space_y, white_space_x));

                                                    streamWriter.WriteLine(line);
                                                    lineIndex++;
                                                }
                                                else
                                                {
                                                    // Row mode starts at the first line containing
                                                    // template="cable-map", but only when there are
                                                    // rows. rowStart is the line before it; lineIndex is
                                                    // incremented after each write, so after a rewind
                                                    // the next line read is the template line again.
                                                    if (rowStart < 0 && line.Contains("template=\"cable-map\"") && list != null && list.Count > 0)
                                                    {
                                                        rowIndex = 0;
                                                        rowStart = lineIndex - 1;
                                                    }
                                                    // At each </row line, the next row becomes current,
                                                    // or row mode ends after the last row; otherwise
                                                    // lineIndex rewinds and the block from the template
                                                    // line to </row is written once per row. With 3
                                                    // rows, it is written three times.
                                                    if (rowIndex >= 0 && line.Contains("</row"))
                                                        if ((rowIndex = rowIndex + 1) >= list.Count)
                                                            rowIndex = -1;
                                                        else lineIndex = rowStart;
                                                    // Inside the row block, cells are filled from the
                                                    // current row's fields.
                                                    if (rowIndex >= 0)
                                                    {
                                                        string[] array = list[rowIndex].Split(new char[]
                                                        { '\t' });
                                                        if (array.Length > 1)
                                                        {
                                                            // The placeholder is the value of the line's var
                                                            // attribute, or "#" when there is none; every
                                                            // occurrence of it on the line is replaced.
                                                            string text = "#";

                                                            if (line.Contains("var=\""))
                                                            { 
                                                                Match match = Regex.Match(line,
                                                                  "var\\s*=\\s*\"(.*?)\"");
                                                                if (match.Success && match.Groups.Count > 1)
                                                                    text = match.Groups[1].ToString();
                                                            }
                                                            
                                                            if (line.Contains("content=\""))
                                                            {
                                                                // wire-conductor-ident takes field 1 whatever the
                                                                // row length; the other cells need all ten fields.
                                                                if (line.Contains("content=\"wire-conductor-ident\"")) line = line.Replace(text, array[1]);
                                                                // Only the first matching content name in the chain
                                                                // is filled. Short rows, such as the two-field row
                                                                // for a missing line, get an empty placeholder
                                                                // instead.
                                                                if (array.Length > 9)
                                                                {
                                                                    if (line.Contains("content=\"int-con-ident\"")) line = line.Replace(text, array[2]);
                                                                    else if (line.Contains("content=\"int-comp-ident\"")) line = line.Replace(text, array[3]);
                                                                    else if (line.Contains("content=\"int-comp-descr\"")) line = line.Replace(text, array[4]);
                                                                    else if (line.Contains("content=\"int-page-path\"")) line = line.Replace(text, array[5]);
                                                                    else if (line.Contains("content=\"ext-con-ident\"")) line = line.Replace(text, array[6]);
                                                                    else if (line.Contains("content=\"ext-comp-ident\"")) line = line.Replace(text, array[7]);
                                                                    else if (line.Contains("content=\"ext-comp-descr\"")) line = line.Replace(text, array[8]);
                                                                    else if (line.Contains("content=\"ext-page-path\"")) line = line.Replace(text, array[9]);
                                                                }
                                                                else
                                                                    line = line.Replace(text, "");
                                                                // After filling, every var attribute is removed from
                                                                // the line.
                                                                line = Regex.Replace(line, "var\\s*=\\s*\".*?\"", "");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Outside the row block, header cells receive cable
                                                        // values escaped by SecurityElement.Escape; the row
                                                        // fields above are inserted without that call.
                                                        string text2 = "#";
                                                        if (line.Contains("var=\""))
                                                        {
                                                            Match match2 = Regex.Match(line,
                                                                "var\\s*=\\s*\"(.*?)\"");
                                                            if (match2.Success && match2.Groups.Count > 1)
                                                                text2 = match2.Groups[1].ToString();
                                                        }
                                                        if (line.Contains("content=\""))
                                                        {
                                                            if (line.Contains("content=\"cable-ident\""))
                                                                line = line.Replace(text2, System.Security.SecurityElement.Escape(cm._f2099_));
                                                            if (line.Contains("content=\"cable-type\""))
                                                                line = line.Replace(text2, System.Security.SecurityElement.Escape(c_type));
                                                            if (line.Contains("content=\"comp-descr\""))
                                                                line = line.Replace(text2, System.Security.SecurityElement.Escape(c_name));
                                                            if (line.Contains("content=\"cross-section\""))
                                                                line = line.Replace(text2, System.Security.SecurityElement.Escape(c_cross));
                                                            if (line.Contains("content=\"cable-len\""))
                                                                line = line.Replace(text2, System.Security.SecurityElement.Escape(c_length));
                                                            // The wire-number cell shows pin_count. When the
                                                            // cable's count is below the rows left after paging,
                                                            // a fill-color attribute is inserted into the text
                                                            // element.
                                                            if (line.Contains("content=\"wire-number\""))
                                                            {
                                                                line = line.Replace(text2, pin_count.ToString());
                                                                if (comp_cable != null && comp_cable._e139_._f18f7_ < list.Count)
                                                                    line = line.Replace("<text ", string.Format("<text fill-color=\"#{0:X8}\" ", black_int));
                                                            }
                                                            // As in the row branch, var attributes are removed
                                                            // after filling.
                                                            line = Regex.Replace(line, "var\\s*=\\s*\".*?\"", "");
                                                        }
                                                    }
                                                    streamWriter.WriteLine(line);
                                                    // Each line is written once before this step, and
                                                    // reaching the end of the template ends the loop.
                                                    if ((lineIndex = lineIndex + 1) >= lines.Length)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Flushing pushes buffered text into mem before rewinding;
                                        // without it, ConvertTable would read an incomplete
                                        // stream.
                                        streamWriter.Flush();
                                        mem.Position = 0L;
                                        FTTable.TableIO converter = new FTTable.TableIO();
                                        // ConvertTable turns the generated table XML into a stream
                                        // that FTFileIO can read; null leaves mapCircuit null and
                                        // nothing is placed.
                                        MemoryStream memoryStream2 = converter.ConvertTable(mem, false);
                                        if (memoryStream2 != null)
                                        {
                                            FTFileIO job2 = new FTFileIO(null);
                                            job2._f3709_ = true;
                                            if (job2._f3726_(memoryStream2))
                                                mapCircuit = job2._f3830_(null, null);
                                        }
                                    }
                                }
                            }
                            // Nothing is placed for this box when conversion or loading failed.
                            if (mapCircuit != null)
                            {
                                // A non-first index that ended with no rows gets the same
                                // empty-group placeholder as the other expanders.
                                if (flag && list.Count < 1)
                                {
                                    FTComponent comp_g = new FTComponent(FTObject.ObjectType._e134_);
                                    comp_g._f2a33_ = true;
                                    FTComponent comp_e = new FTComponent(FTObject.ObjectType.Component);
                                    comp_g.GroupChildren = new ComponentList<FTComponent>(1, comps._f1dc5_);
                                    comp_g.GroupChildren.Add(comp_e);
                                    comp_e.GroupParent = comp_g;
                                    mapCircuit.Components = new ComponentList<FTComponent>(2, comps._f1dc5_);
                                    mapCircuit.Components.Add(comp_e);
                                    mapCircuit.Components.Add(comp_g);
                                }

                                // Unlike the table and flex-list expanders, this passes false as
                                // the last argument to _f2231_.
                                _f2231_(ref_circ, objects_new, comp, scale_x, scale_y, mapCircuit, false);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The placed cable-map components are appended after the loop.
                if (objects_new.Count > 0) comps.AddRange(objects_new);
            }
            catch
            {
            }
            // Returns comps extended in place; null comes back only on cancellation.
            return comps;
        }

        /// <summary>
        /// Sorts ids in place by designation and returns the same array. Components get a
        /// padded-number key, so "K10" and "K2" become "K00000010" and "K00000002", and K2 comes
        /// first. Lines use their designation unchanged. Ids missing from idTable, or of another
        /// type, keep a null key, which sorts before every string.
        /// </summary>
        static long[] _f225c_(long[] ids, Hashtable idTable)
        {
            try
            {
                // sortKeys runs parallel to ids: sortKeys[i] is the key for ids[i].
                string[] sortKeys = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                    if (idTable.ContainsKey(ids[i]))
                        if (idTable[ids[i]] is FTComponent)
                        {
                            FTComponent component = (FTComponent)idTable[ids[i]];
                            string str = component.designation;
                            try
                            {
                                Match match =
                                    Regex.Match(component.designation,
                                        "^(?<pre>[^\\d]*)(?<d>\\d+)(?<post>[^\\d]*)$");
                                if (match.Groups.Count == 4)
                                    str = match.Groups[1] + _f224b_(match.Groups[2].ToString()) + match.Groups[3];
                            }
                            catch
                            {
                                str = component.designation;
                            }
                            sortKeys[i] = str;
                        }
                        else if (idTable[ids[i]] is FTLine)
                        {
                            FTLine ftLine = (FTLine)idTable[ids[i]];
                            string str = ftLine.designation;
                            sortKeys[i] = str;
                        }
                // Array.Sort with a second array moves each id along with its key. A null ids
                // array fails on its first access, and the catch returns it as null.
                Array.Sort(sortKeys, ids);
            }
            catch
            {
            }
            return ids;
        }
    }
}
