/*
 * Merges a batch of new components into this circuit and gives each one a designation that does
 * not clash with names already in use, optionally in the whole project. It also lays out new
 * labels, renumbers connectors and list numbers, and then relinks connectors inside the batch. The
 * remaining methods copy or shift components, look objects up by ID or designation with linear
 * scans, and render the circuit into a bitmap scaled to fit. The lookups and the insert path share
 * the Components list: `_f21c8_` adds labels to it and later steps search it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace GalriVia
{
    public partial class FTCircuit
    {

        #region new circuit
        /// <summary>
        /// Neuen Schaltkreis in vorhandenen einfügen
        /// </summary>
        public void _f21c8_(ComponentList<FTComponent> new_comps, bool add_quotation_mark, bool do_auto_designation, bool consider_project, bool set_layer, bool change_selection, FTProject prj, double originalConSize, double con_font_size, double cross_reference_font_size, bool set_font_sizes)
        {
            bool cons_assigned;
            // Runs `_f205d_` on the batch against this circuit and the project before any
            // designation work starts.
            _f205d_(new_comps, this, prj, out cons_assigned, null);
            List<int> used_list_numbers = new List<int>();
            // `designations` is the set of names already taken, keyed by name; for duplicates the
            // first holder wins. It starts with existing components whose designation is not fixed
            // or starts with "?", skipping those without a designation. It grows at the end of
            // each component's turn, so later components in the batch also avoid names given to
            // earlier ones.
            Dictionary<string, FTComponent> designations = new Dictionary<string, FTComponent>(Components.Count);
            // IDs of the incoming components, first occurrence kept. It is checked at the
            // free-number search to tell whether an auto-designation reference points inside this
            // batch.
            Dictionary<long, FTComponent> new_ids = new Dictionary<long, FTComponent>(Components.Count);
            foreach (FTComponent comp in Components)
                if ((!comp.is_designation_fixed || comp.designation.StartsWith("?")) && (!comp.is_without_designation && !designations.ContainsKey(comp.designation)))
                    designations.Add(comp.designation, comp);
            foreach (FTComponent comp in new_comps)
                if (!new_ids.ContainsKey(comp.ID))
                    new_ids.Add(comp.ID, comp);
            // For each connector of the batch whose linked component `_f2b14_` resolves into the
            // batch, that component's `_f801_` is set to the connector owner's ID if it is still
            // below 1, so the first connector found claims it. A claimed component gets no new
            // label unless `show_label_always` is set, and it skips the free-number search.
            foreach (FTComponent comp in new_comps)
                foreach (FTConnector con in (IEnumerable)comp) {
                    FTComponent anc_comp = con._f2b14_(new_comps);
                    if (anc_comp != null && anc_comp.AutoDesignation._f801_ < 1 && new_comps.Contains(anc_comp))
                        anc_comp.AutoDesignation._f801_ = con.component.ID;
                }
            // Only when the project tree knows this circuit are the project-wide components from
            // `_f22af_` added to the taken names, so new names also avoid clashes elsewhere in the
            // project. Only auto-designated, non-fixed, non-excluded components with a designation
            // count.
            if (consider_project && prj != null && prj.ProjectTree != null && prj.ProjectTree._f18f1_(this) != null) {
                FTComponent[] comps = prj.ProjectTree._f22af_();
                if (comps != null) {
                    foreach (FTComponent comp in comps)
                        if (!comp.is_designation_fixed && !comp.is_without_designation && !comp.is_excluded && comp.AutoDesignation._f2a67_ && !designations.ContainsKey(comp.designation))
                            designations.Add(comp.designation, comp);
                }
            }
            // `_f3fb_` is called once, before any new component is marked as selected inside the
            // loop.
            if (change_selection)
                _f3fb_();
            // Maps each old designation to the one it ends up with; only the first mapping for an
            // old name is kept. It is used to share names between connector-owned components and
            // to rewrite connector designations at the end.
            Dictionary<string, string> designation_map = new Dictionary<string, string>(new_comps.Count);
            // These project defaults are copied into a component's auto-designation fields only
            // when its matching flag (`_f2a64_`, `_f2a65_` or `_f2a66_`) is set.
            string default_manufacturer = _f212c_(prj);
            string default_category = _f212d_(prj);
            string default_para = _f212e_(prj);
            DesignationFormat df = GetDesignationFormat(prj);
            // Collects the nonzero `_f2aea_` values already used by connectors of taken-name
            // components. A new connector carrying one of these values has `_f2aea_`, `_f82_` and
            // `_f2aeb_` reset to 0, so it no longer shares the value with existing ones.
            Dictionary<long, FTComponent> anchor_comps = new Dictionary<long, FTComponent>(designations.Values.Count);
            foreach (FTComponent comp in designations.Values)
                foreach (FTConnector con in (IEnumerable)comp)
                    if (con._f2b00_ != null && con._f2b00_._f2aea_ > 0 && !anchor_comps.ContainsKey(con._f2b00_._f2aea_))
                        anchor_comps.Add(con._f2b00_._f2aea_, comp);

            foreach (FTComponent comp in new_comps) {
                // Components and the lines on their connectors move to the active layer unless the
                // circuit is set to keep their own layer.
                if (set_layer && !KeepOwnLayer) {
                    comp.GraphProps.layer = ActiveLayer;
                    foreach (FTConnector con in (IEnumerable)comp)
                        if (con.line != null)
                            con.line.GraphProps.layer = ActiveLayer;
                }
                // Each size change sits in its own empty catch, so a missing text box on one item
                // does not stop the insert. Cross-reference objects get
                // `cross_reference_font_size`, a label in `_f262c_` gets `originalConSize`, and
                // connector text objects in `_f2b02_` get `con_font_size`. Labels and connector
                // texts are only resized when they are part of the batch themselves.
                if (set_font_sizes) {
                    try {
                        if (comp.is_cross_reference_object && comp.GraphProps.text_box != null)
                            comp.GraphProps.text_box.height = cross_reference_font_size;
                    } catch { }
                    try {
                        if (comp._f262c_ != null && new_comps.Contains(comp._f262c_) && comp._f262c_ != null)
                            comp._f262c_.GraphProps.text_box.height = originalConSize;
                    } catch { }
                    foreach (FTConnector con in (IEnumerable)comp)
                        try {
                            if (con._f2b02_ != null && new_comps.Contains(con._f2b02_) && con._f2b02_.GraphProps.text_box != null)
                                con._f2b02_.GraphProps.text_box.height = con_font_size;
                        } catch { }
                }
                // Only components whose `_f2a23_` is null or lies outside the batch are marked
                // selected.
                if (change_selection)
                    if (comp._f2a23_ == null || !new_comps.Contains(comp._f2a23_))
                        comp.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;


                // One counter is shared by both prefixes, so three qualifying connectors of kinds
                // plug, other, plug are named X1, M2, X3. Connectors whose `_f2b00_` is null or
                // has `_f2ae9_` set keep their designation.
                int con_index = 0;
                foreach (FTConnector con in (IEnumerable)comp) {
                    if (con._f2b00_ != null && con._f2b00_._f2aea_ > 0 && anchor_comps.ContainsKey(con._f2b00_._f2aea_)) {
                        con._f2b00_._f2aea_ = 0;
                        con._f2b00_._f82_ = 0;
                        con._f2b00_._f2aeb_ = 0;
                    }
                    if (con._f1d51_ == FTObject.MediumType.Electric && con._f2b00_ != null && !con._f2b00_._f2ae9_)
                        if (con._f2b00_._f8e1_ == "electric-plug")
                            con.designation = "X" + (++con_index).ToString();
                        else
                            con.designation = "M" + (++con_index).ToString();
                    else if (con._f1d51_ == FTObject.MediumType._e16b_ && con._f2b00_ != null && !con._f2b00_._f2ae9_)
                        con.designation = "M" + (++con_index).ToString();
                }
                // A designation counts as open when it starts with "?", or when auto-designation
                // is on and its number `_f2a62_` starts with "?". Open designations get no new
                // label.
                bool has_open_designation = comp.designation.StartsWith("?") || (comp.AutoDesignation != null && comp.AutoDesignation._f2a67_ && !string.IsNullOrEmpty(comp.AutoDesignation._f2a62_) && comp.AutoDesignation._f2a62_.StartsWith("?"));

                // A label is created only when marking is requested, the component has a
                // non-empty, non-open designation, has no label yet, is not excluded and is not a
                // functional diagram.
                if (add_quotation_mark && !string.IsNullOrEmpty(comp.designation) && !has_open_designation && comp._f262c_ == null && !comp.is_excluded && comp.objectType != FTObject.ObjectType.FunctionalDiagram) {
                    if (comp.AutoDesignation._f801_ < 1 || comp.show_label_always) {
                        FTComponent.ComponentGraphics.HorizontalAlign align = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                        FTComponent.ComponentGraphics.VerticalAlign valign = FTComponent.ComponentGraphics.VerticalAlign.Center;
                        // The label is a 10 by 10 text component. Its width below 11 lets the step
                        // after renaming overwrite its text with the final designation.
                        FTComponent label = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                        label.GraphProps.extent.Width = 10.0;
                        label.GraphProps.extent.Height = 10.0;
                        // Cable labels sit 5 units above (Y minus 5) the point from `_f2670_()`,
                        // and are left-aligned when that point lies right of the cable's center.
                        // Other components get origin and alignment from the `_f2670_` overload
                        // through its out parameters.
                        if (comp.objectType == FTObject.ObjectType.Cable) {
                            label.GraphProps.origin = comp._f2670_();
                            label.GraphProps.origin.Y -= 5d;
                            if (label.GraphProps.origin.X > comp.GraphProps.center.X)
                                align = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                        } else {
                            string placeholder = "?";
                            label.GraphProps.origin = comp._f2670_(_f808_, null, out align, out valign, ref originalConSize, ref placeholder, true, new_comps._f1dc5_);
                        }
                        label.GraphProps.layer = comp.GraphProps.layer;
                        label.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
                        // The first text is the designation before renaming plus
                        // `FTConst._f2f84_`; the label's height is `originalConSize`.
                        label.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new string[] { comp.designation + FTConst._f2f84_ }, "Arial", originalConSize, System.Drawing.FontStyle.Regular, 0, System.Drawing.Color.Black, align, valign, FTComponent.ComponentGraphics.FTTextBox.TextType.Designation);
                        label.GraphProps.text_box._f651_ = comp._f29c3_(df);
                        // The label goes into this circuit's Components, not into `new_comps`, and
                        // is linked both ways through `_f262c_` and `OwnerObject`. Any connector
                        // labels returned by `_f29b2_` are added too.
                        Components.Add(label);
                        comp._f262c_ = label;
                        label.OwnerObject = comp;
                        FTComponent[] con_labels = comp._f29b2_(con_font_size, true, new_comps._f1dc5_, _f808_);
                        if (con_labels != null && con_labels.Length > 0)
                            Components.AddRange(con_labels);
                    }
                }

                if (!comp.is_excluded) {
                    // A fixed designation is kept as is, only prefixed with "?" when marking is
                    // requested. It is copied to connectors whose `_f2b00_._f2ae9_` is set.
                    if (comp.is_designation_fixed && !comp.designation.StartsWith("?")) {
                        if (add_quotation_mark && !comp.designation.StartsWith("?"))
                            comp.designation = "?" + comp.designation;
                        foreach (FTConnector con in (IEnumerable)comp)
                            if (con._f2b00_ != null && con._f2b00_._f2ae9_)
                                con.designation = comp.designation;
                    } else if (!comp.is_without_designation) {
                        string old_designation = comp.designation;
                        string new_designation;
                        // The auto-designation branch builds the name from a format string and
                        // varies only the number part.
                        if (comp.AutoDesignation._f2a67_) { //Verwende automatische Bezeichnung
                            bool auto_number = do_auto_designation;
                            if (comp.AutoDesignation._f2a64_)
                                comp.AutoDesignation._f667_ = default_manufacturer;
                            if (comp.AutoDesignation._f2a65_)
                                comp.AutoDesignation._f668_ = default_category;
                            if (comp.AutoDesignation._f2a66_)
                                comp.AutoDesignation._f669_ = default_para;
                            // With marking on and auto-numbering off, the number itself gets a
                            // leading "?".
                            if (add_quotation_mark && !do_auto_designation && !comp.AutoDesignation._f2a62_.StartsWith("?")) comp.AutoDesignation._f2a62_ = "?" + comp.AutoDesignation._f2a62_;
                            string number = comp.AutoDesignation._f2a62_;
                            // The format depends on the designating system: fluidic by default,
                            // otherwise electric or user-defined. If `df` gives null for that
                            // system, the matching `SharedResources` default is used.
                            string format = df.fluidic;
                            if (comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.Electric) {
                                format = df.electric;
                            } else if (comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.UserDefined) {
                                format = df._f2616_;
                            }
                            if (format == null) {
                                format = SharedResources._f1100_;
                                if (comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.Electric) format = SharedResources._f1101_;
                                else if (comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.UserDefined) format = SharedResources._f1102_;
                            }
                            // This first candidate uses the current number. It stands if no search
                            // runs or the search is suppressed.
                            new_designation = FTComponent._c137_._f2a68_(format, comp.AutoDesignation._f667_, comp.AutoDesignation._f668_, comp.AutoDesignation._f2a60_, comp.AutoDesignation._f2a61_, number, comp.AutoDesignation._f2a63_, comp.AutoDesignation._f669_, null);
                            int counter = 2;
                            // When the format contains `%CM%`, the number is part of the formatted
                            // name, so free names are found by changing the number and
                            // reformatting.
                            if (format != null && format.Contains("%CM%")) {
                                string prefix = null;
                                if (auto_number) {
                                    try {
                                        // With auto-numbering, the prefix is the number with its
                                        // trailing digits and underscores removed. For example
                                        // "V12" gives "V", and since `counter` stays 2, the search
                                        // starts at "V1". If the regex throws, auto-numbering
                                        // falls back to the branch below.
                                        prefix = Regex.Replace(comp.AutoDesignation._f2a62_, @"^(?<pre>.*?)[\d_]*$", @"${pre}", RegexOptions.RightToLeft);
                                    } catch {
                                        auto_number = false;
                                    }
                                }
                                if (!auto_number) {
                                    try {
                                        // Without auto-numbering, a trailing "_digits" is cut and
                                        // "_" added, and `counter` becomes the trailing number
                                        // plus 1. For example "V_3" gives prefix "V_" and counter
                                        // 4, so the first candidate is "V_3" itself. With no
                                        // trailing digits the parse fails and `counter` stays 2.
                                        prefix = Regex.Replace(comp.AutoDesignation._f2a62_, @"_\d*$", "", RegexOptions.RightToLeft) + "_";
                                        Match match = Regex.Match(comp.AutoDesignation._f2a62_, @"\d+$", RegexOptions.RightToLeft);
                                        if (match.Groups.Count > 0) {
                                            int value;
                                            if (int.TryParse(match.Groups[0].ToString(), out value))
                                                counter = value + 1;
                                        }
                                    } catch {
                                    }
                                }
                                if (prefix == null)
                                    prefix = "";
                                bool search_free = true;
                                try {
                                    // A component owned by a connector flagged `_f2ae9_` takes its
                                    // number from the connector whose ID is in `_f2b00_._f82_`,
                                    // looked up in this circuit first and then in the project.
                                    // When `_f24ff_` approves for `_c137_`, the referenced
                                    // component's ID is stored in `_f801_` and `_f2419_` is
                                    // cleared.
                                    FTConnector comp_from_con = (comp.OwnerObject as FTConnector);
                                    if (comp_from_con != null && comp_from_con._f2b00_ != null && comp_from_con._f2b00_._f2ae9_) {
                                        long ref_id = comp_from_con._f2b00_._f82_;
                                        FTConnector ref_con = _f3f8_(ref_id);
                                        if (ref_con == null && prj != null)
                                            ref_con = prj._f3f8_(ref_id);
                                        if (ref_con != null) {
                                            if (SharedResources._f24ff_(SharedResources._f24f9_._c137_)) {
                                                comp.AutoDesignation._f801_ = ref_con.component.ID;
                                                comp.AutoDesignation._f2419_ = false;//verwende normale Bezeichnung
                                            }
                                            if (!string.IsNullOrEmpty(ref_con.designation)) {
                                                number = ref_con.designation;
                                                // If the format contains the number's first
                                                // character directly before `%CM%`, that character
                                                // is dropped so it is not doubled, for example "K5"
                                                // with "K%CM%" becomes "5".
                                                if (number != null && number.Length > 1 && format.Contains(number[0] + "%CM%"))
                                                    number = number.Substring(1);
                                                if (!string.IsNullOrEmpty(ref_con.component.designation)) {
                                                    // A leading component designation and the separators
                                                    // after it are stripped, for example "A1" and "A1.3"
                                                    // give "3". If nothing is left, the full number is
                                                    // kept. The result is used as is, with no search for
                                                    // a free name.
                                                    if (number.StartsWith(ref_con.component.designation)) {
                                                        string rest = number.Substring(ref_con.component.designation.Length);
                                                        rest = rest.TrimStart(".-:_,;*+/\\|".ToCharArray());
                                                        if (rest.Length > 0)
                                                            number = rest;
                                                    }
                                                }
                                                new_designation = FTComponent._c137_._f2a68_(format, comp.AutoDesignation._f667_, comp.AutoDesignation._f668_, comp.AutoDesignation._f2a60_, comp.AutoDesignation._f2a61_, number, comp.AutoDesignation._f2a63_, comp.AutoDesignation._f669_, null);
                                                search_free = false;
                                            }
                                        }
                                    }
                                } catch { }
                                try {
                                    // A reference claimed inside this batch also suppresses the
                                    // search, so the component keeps the designation built from
                                    // its own number.
                                    if (comp.AutoDesignation._f801_ > 0 && new_ids.ContainsKey(comp.AutoDesignation._f801_))
                                        search_free = false;
                                } catch {
                                }
                                // Candidates are prefix plus (counter − 1), tried until one is not
                                // taken. For example, with prefix "V" and V1 and V2 taken, "V1"
                                // and "V2" are skipped and "V3" is used. Once `counter` passes
                                // 100000 the loop ends with the last candidate, even if it is
                                // taken.
                                if (search_free)
                                    while (true) {
                                        number = prefix + (counter - 1).ToString();
                                        new_designation = FTComponent._c137_._f2a68_(format, comp.AutoDesignation._f667_, comp.AutoDesignation._f668_, comp.AutoDesignation._f2a60_, comp.AutoDesignation._f2a61_, number, comp.AutoDesignation._f2a63_, comp.AutoDesignation._f669_, null);
                                        if (counter++ > 100000)
                                            break;
                                        if (designations.ContainsKey(new_designation))
                                            continue;
                                        break;
                                    }
                            } else {
                                // Without `%CM%` in the format, a taken name is replaced by the
                                // bare number plus "_" and a counter, for example "P" then "P_2",
                                // "P_3". `number` is updated too, so the stored number matches.
                                while (designations.ContainsKey(new_designation)) {
                                    new_designation = number = comp.AutoDesignation._f2a62_ + "_" + counter.ToString();
                                    if (counter++ > 100000)
                                        break;
                                }
                            }
                            // The number that produced the final name is written back so later
                            // formatting reproduces it.
                            comp.AutoDesignation._f2a62_ = number;
                        } else {
                            // A manual designation gets "?" unless the text box has exactly one
                            // line starting with the designation and a dot. Any exception while
                            // checking leaves it unchanged.
                            if (add_quotation_mark && !comp.designation.StartsWith("?")) {
                                try {
                                    if (comp.GraphProps.text_box == null || comp.GraphProps.text_box.Lines == null || comp.GraphProps.text_box.Lines.Length != 1 || !comp.GraphProps.text_box.Lines[0].StartsWith(comp.designation + "."))
                                        comp.designation = "?" + comp.designation;
                                } catch { }
                            }
                            new_designation = comp.designation;
                            // The base cuts a trailing "_digits" and adds "_", so both "K" and
                            // "K_2" give "K_". Candidates run "K_2", "K_3", and so on, up to an
                            // index of 1000000.
                            string base_designation = Regex.Replace(comp.designation, @"_\d*$", "", RegexOptions.RightToLeft) + "_";
                            int index = 2;
                            // When the name is taken, this old name was already mapped, and both
                            // this component and the current holder are owned by connectors, the
                            // mapped name is reused. Such components then share one new name
                            // instead of each getting its own.
                            if (designations.ContainsKey(new_designation) && designation_map.ContainsKey(old_designation) && (comp.OwnerObject as FTConnector) != null && (designations[new_designation].OwnerObject as FTConnector) != null) {
                                new_designation = designation_map[old_designation];
                            } else
                                while (designations.ContainsKey(new_designation)) {
                                    new_designation = base_designation + index.ToString();
                                    if (index++ > 1000000)
                                        break;
                                }
                        }
                        if (!designation_map.ContainsKey(old_designation))
                            designation_map.Add(old_designation, new_designation);
                        // Only on a real rename are variable text lines rewritten. A line starting
                        // with "old." is rewritten when `_f2652_` gives a positive result for the
                        // rest of the line. The new name is then copied to connectors flagged
                        // `_f2ae9_`.
                        if (old_designation != new_designation) {
                            if (comp.GraphProps.text_box != null && comp.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.Variable && comp.GraphProps.text_box.Lines != null)
                                for (int i = 0; i < comp.GraphProps.text_box.Lines.Length; i++) {
                                    string line = comp.GraphProps.text_box.Lines[i];
                                    if (line.StartsWith(old_designation + ".") && comp._f2652_(line.Substring(old_designation.Length + 1)) > 0)
                                        comp.GraphProps.text_box.Lines[i] = line.Replace(old_designation + ".", new_designation + ".");
                                }
                            comp.designation = new_designation;
                            foreach (FTConnector con in (IEnumerable)comp)
                                if (con._f2b00_ != null && con._f2b00_._f2ae9_)
                                    con.designation = comp.designation;
                        }
                        // This uses the same rule as the initial set, so a component renamed here
                        // is avoided by all later components of the batch.
                        if (!comp.is_designation_fixed || comp.designation.StartsWith("?"))
                            if (!comp.is_without_designation && !designations.ContainsKey(comp.designation))
                                designations.Add(comp.designation, comp);
                    }
                }
                // Labels narrower than 11, as made above with width 10, show the final designation
                // and are refreshed by `_f2740_`.
                if (comp._f262c_ != null && comp._f262c_.GraphProps.extent.Width < 11)
                {
                    comp._f262c_.GraphProps.text_box.Lines = new string[] { comp.designation };
                    comp._f262c_.GraphProps._f2740_();
                }
                //Automatische Listennummerierung
                try {
                    // This applies only to components with `_f26d3_` and a named `_f261a_`, and
                    // only when `_f24ff_` approves Grafcet. The "name" parameter becomes one more
                    // than the highest integer name among the circuit's `_f26d3_` components. For
                    // example, names "1", "4" and "x" give 5. `used_list_numbers` keeps numbers
                    // unique within this batch, and any exception skips numbering for this
                    // component only.
                    if (comp._f261a_ != null && comp._f261a_.MoName != null && SharedResources._f24ff_(SharedResources._f24f9_.Grafcet) && comp._f26d3_) {
                        //Suche höchste ID
                        int next_number = 1;
                        foreach (FTComponent c in Components)
                            if (c._f26d3_) {
                                string name = c._f261a_.GetStringParameter("name");
                                int value;
                                if (int.TryParse(name, out value) && value >= next_number)
                                    next_number = value + 1;
                            }
                        while (used_list_numbers.Contains(next_number)) next_number++;
                        comp._f261a_.SetParameter("name", next_number.ToString());
                        used_list_numbers.Add(next_number);
                    }
                } catch { }
            }
            // This runs only after every component has its final name. Each connector whose
            // `_f2b14_` target lies in the batch is passed to `_f2b0c_` together with that target.
            foreach (FTComponent comp in new_comps)
                foreach (FTConnector con in (IEnumerable)comp) {
                    FTComponent con_comp = con._f2b14_(new_comps);
                    if (con_comp != null && new_comps.Contains(con_comp))
                        con._f2b0c_(con_comp, new_comps);
                }
            // Connectors flagged `_f2b0a_` whose designation equals an old component designation
            // take the mapped new name.
            foreach (FTComponent comp in new_comps)
                foreach (FTConnector con in (IEnumerable)comp)
                    if (con._f2b0a_ && !string.IsNullOrEmpty(con.designation) && designation_map.ContainsKey(con.designation))
                        con.designation = designation_map[con.designation];
        }
        /// <summary>
        /// Verschiebt die Komponenten um den Offset
        /// </summary>
        /// <param name="new_comps"></param>
        /// <param name="offset"></param>
        public static void _f5a3_(ComponentList<FTComponent> new_comps, PointD offset) {
            // Only each component's origin is shifted; the offset is added in place.
            foreach (FTComponent comp in new_comps)
                comp.GraphProps.origin.Offset(offset);
        }
        /// <summary>
        /// Kopiert die aktuellen Schaltkreise
        /// </summary>
        /// <returns></returns>
        public ComponentList<FTComponent> _f21d6_(bool include_logo_box_comps) {
            // A temporary circuit without a library holds the clone; `Array.Clone` gives it its
            // own array of the same layer objects.
            FTCircuit copy = new FTCircuit((ComponentLibrary)null) { Layers = (DrawingLayer[])this.Layers.Clone() };
            // The circuit's Components are cloned, and `_f21c2_` then replaces the list using
            // `include_logo_box_comps`.
            copy.Components = this.Clone(true, false, true);
            copy.Components = copy._f21c2_(false, include_logo_box_comps);
            ComponentList<FTComponent> remove_list = new ComponentList<FTComponent>();
            foreach (FTComponent comp in copy.Components) {
                // Labels owned by cross-reference objects are dropped from the copy; their source
                // component in the copy also loses them from its cross-reference list.
                if (comp.OwnerObject != null && comp.is_cross_reference_object)
                    remove_list.Add(comp);
                // `_f2765_` is called on every graphics layer of every copied component.
                if (comp.GraphProps.Layers != null) foreach (FTComponent.ComponentGraphics.GraphicsLayer l in comp.GraphProps.Layers) l._f2765_();
            }
            // Removed labels are also taken out of their group parent's children and out of the
            // `_f2a1f_` list of the component whose ID is in `_f2a20_`.
            foreach (FTComponent comp in remove_list) {
                if (comp.GroupParent != null && comp.GroupParent.GroupChildren != null) comp.GroupParent.GroupChildren.Remove(comp);
                if (comp._f2a20_ > 0) {
                    FTComponent mo_r = copy._f3e2_(comp._f2a20_);
                    if (mo_r != null && mo_r._f2a1f_ != null)
                        mo_r._f2a1f_.Remove(comp);
                }
                copy.Components.Remove(comp);
            }
            // The caller gets `Clone(true, true, true)` of the trimmed copy, not the temporary
            // circuit's list.
            return copy.Clone(true, true, true);
        }

        /// <summary>
        /// Component finden
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTComponent _f3e2_(long id) {
            // This is a linear scan that returns the first match. It returns null when nothing
            // matches, when Components is null, or when the scan throws.
            try {
                if (Components != null) {
                    foreach (FTComponent comp in Components)
                        if (comp.ID == id)
                            return comp;
                }
            } catch { }
            return null;
        }

        /// <summary>
        /// Verbinder finden
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTConnector _f3f8_(long id) {
            // Every connector of every component is scanned and the first with this ID is
            // returned; failures give null.
            try {
                if (Components != null) {
                    foreach (FTComponent comp in Components)
                        foreach (FTConnector con in (IEnumerable)comp)
                            if (con.ID == id)
                                return con;
                }
            } catch { }
            return null;
        }

        /// <summary>
        /// Linie finden
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTLine _f3f4_(long id) {
            // Only lines attached to connectors are searched; failures give null.
            try {
                if (Components != null) {
                    foreach (FTComponent comp in Components)
                        foreach (FTConnector con in (IEnumerable)comp)
                            if (con.line != null && con.line.ID == id)
                                return con.line;
                }
            } catch { }
            return null;
        }

        /// <summary>
        /// Klemme finden
        /// </summary>
        /// <param name="terminal_id"></param>
        /// <returns></returns>
        public FTComponent _f21d7_(long terminal_id) {
            // The strip is returned, not the terminal: the first terminal strip with a terminal
            // whose `_f7c_` equals the ID.
            try {
                if (Components != null) {
                    foreach (FTComponent comp in Components)
                        if (comp.objectType == FTObject.ObjectType.TerminalStrip && comp.TerminalStrip != null && comp.TerminalStrip.terminals != null)
                            foreach (FTComponent._c13b_._c13c_ terminal in comp.TerminalStrip.terminals)
                                if (terminal._f7c_ == terminal_id)
                                    return comp;
                }
            } catch { }
            return null;
        }



        /// <summary>
        /// Klemmleiste finden
        /// </summary>
        /// <param name="designation"></param>
        /// <param name="prj"></param>
        /// <returns></returns>
        public FTComponent _f1596_(string designation, FTProject prj) {
            // An auto-designated strip matches either its stored designation or the one `_f2a75_`
            // rebuilds from `df` with empty strings. Other strips need an exact match. Unlike the
            // ID lookups, there is no catch here.
            DesignationFormat df = GetDesignationFormat(prj);
            foreach (FTComponent comp in Components)
                if (comp.objectType == FTObject.ObjectType.TerminalStrip) {
                    if (comp.AutoDesignation._f2a67_) {
                        if (comp.designation == designation)
                            return comp;
                        else if (comp._f2a75_(df, true, "", "", "", "", "", "") == designation)
                            return comp;
                    } else if (comp.designation == designation)
                        return comp;
                }
            return null;
        }

        /// <summary>
        /// Liste aller Kabel mit dieser Bezeichnung finden
        /// </summary>
        /// <param name="designation"></param>
        /// <returns></returns>
        public FTComponent[] _f1598_(string designation) {
            // This returns every cable with exactly this designation, or null when there is none
            // or the scan throws.
            List<FTComponent> list = new List<FTComponent>();
            try {
                foreach (FTComponent comp in Components)
                    if (comp.objectType == FTObject.ObjectType.Cable && comp.designation == designation)
                        list.Add(comp);
                return list.Count > 0 ? list.ToArray() : null;
            } catch {
            }
            return null;
        }

        /// <summary>
        /// Kabel finden
        /// </summary>
        /// <param name="cable_id"></param>
        /// <returns></returns>
        public FTComponent _f21d8_(long cable_id) {
            // The cable component is returned when one of its cable entries has this `_f7c_`.
            foreach (FTComponent comp in Components)
                if (comp.objectType == FTObject.ObjectType.Cable && comp._e139_ != null && comp._e139_.cables != null)
                    foreach (FTComponent._c140_._c141_ cable in comp._e139_.cables)
                        if (cable._f7c_ == cable_id)
                            return comp;
            return null;
        }

        /// <summary>
        /// Kabel finden
        /// </summary>
        /// <param name="designation"></param>
        /// <param name="prj"></param>
        /// <returns></returns>
        public FTComponent _f1597_(string designation, FTProject prj) {
            // Same matching as the terminal strip search, restricted to cables.
            DesignationFormat df = GetDesignationFormat(prj);
            foreach (FTComponent comp in Components)
                if (comp.objectType == FTObject.ObjectType.Cable) {
                    if (comp.AutoDesignation._f2a67_) {
                        if (comp.designation == designation)
                            return comp;
                        else if (comp._f2a75_(df, true, "", "", "", "", "", "") == designation)
                            return comp;
                    } else if (comp.designation == designation)
                        return comp;
                }
            return null;
        }

        /// <summary>
        /// Liste von Verbindern in einem Block mit Auswahloption
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTComponent[] _f21d9_(long id) {
            // This collects components whose `_f2a20_` equals the ID; it returns null, not an
            // empty array, when there is none.
            List<FTComponent> list = new List<FTComponent>();
            foreach (FTComponent comp in Components)
                if (comp._f2a20_ == id)
                    list.Add(comp);
            return list.Count > 0 ? list.ToArray() : null;
        }

        /// <summary>
        /// Liste der Verbinder für diese Komponente
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTConnector[] _f21db_(long id) {
            // This collects connectors whose `_f2b00_._f82_` equals the ID, or returns null when
            // there is none.
            List<FTConnector> list = new List<FTConnector>();
            foreach (FTComponent comp in Components)
                foreach (FTConnector con in (IEnumerable)comp)
                    if (con._f2b00_ != null && con._f2b00_._f82_ == id)
                        list.Add(con);
            return list.Count > 0 ? list.ToArray() : null;
        }

        /// <summary>
        /// Objektreferenz finden
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FTObject _f21dc_(long id) {
            // For each component, its own ID is tested first, then each connector, then that
            // connector's line. So the first object in this order with the ID wins.
            foreach (FTComponent comp in Components) {
                if (comp.ID == id)
                    return comp;
                foreach (FTConnector con in (IEnumerable)comp) {
                    if (con.ID == id)
                        return con;
                    else if (con.line != null && con.line.ID == id)
                        return con.line;
                }
            }
            return null;
        }

        /// <summary>
        /// The attributes of components and of connector lines are searched, and `ref_obj` is set
        /// to the object owning the attribute. `ref_obj` and the result are both null when no
        /// attribute matches.
        /// </summary>
        public FTComponent.ComponentAttribute _f903_(long id, out FTObject ref_obj) {
            foreach (FTComponent comp in Components) {
                foreach (FTComponent.ComponentAttribute attr in comp._f2a5e_)
                    if (attr.ID == id) {
                        ref_obj = comp;
                        return attr;
                    }
                foreach (FTConnector con in (IEnumerable)comp)
                    if (con.line != null)
                        foreach (FTComponent.ComponentAttribute attr in con.line._f2a5e_)
                            if (attr.ID == id) {
                                ref_obj = con.line;
                                return attr;
                            }
            }
            ref_obj = null;
            return null;
        }
        #endregion

        #region Bitmap/JPEG


        /// <summary>
        /// Erstellt ein Bitmap (Bild) im Arbeitsspeicher
        /// </summary>
        /// <param name="g">Graphics-Objekt</param>
        /// <param name="w">Bitmapbreite</param>
        /// <param name="h">Bitmaphöhe</param>
        /// <param name="zoom">Zoomfaktor (0 = automatisch)</param>
        /// <returns></returns>
        public Bitmap GetBitmap(Graphics g, int w, int h, double zoom) {
            // A zoom of 0 fits the drawing; no dpi and no worker are used.
            return GetBitmap(g, w, h, zoom, false, 0, null);
        }

        /// <summary>
        /// Erstellt ein Bitmap (Bild) im Arbeitsspeicher
        /// </summary>
        /// <param name="w">Bitmapbreite</param>
        /// <param name="h">Bitmaphöhe</param>
        /// <param name="dpi">Auflösung</param>
        /// <returns></returns>
        public Bitmap GetBitmap(int w, int h, int dpi) {
            // With g null, w and h must be positive, since an exception on a null g is caught and
            // null is returned.
            return GetBitmap(null, w, h, 0.0, false, dpi, null);
        }

        /// <summary>
        /// Erstellt ein Bitmap (Bild) im Arbeitsspeicher
        /// </summary>
        /// <param name="g">Graphics-Objekt</param>
        /// <param name="w">Bitmapbreite</param>
        /// <param name="h">Bitmaphöhe</param>
        /// <param name="zoom">Zoomfaktor (0 = automatisch)</param>
        /// <param name="force_width">Höhe wird abhängig von der Breite bestimmt (selbes Seitenverhältnis)</param>
        /// <returns></returns>
        public Bitmap GetBitmap(Graphics g, int w, int h, double zoom, bool force_width, int dpi, BackgroundWorker BGWorker) {
            // A layer filter of -1 is passed on.
            return GetBitmap(g, w, h, -1, zoom, force_width, dpi, BGWorker);
        }

        /// <summary>
        /// Erstellt ein Bitmap (Bild) im Arbeitsspeicher
        /// </summary>
        /// <param name="g">Graphics-Objekt</param>
        /// <param name="w">Bitmapbreite</param>
        /// <param name="h">Bitmaphöhe</param>
        /// <param name="zoom">Zoomfaktor (0 = automatisch)</param>
        /// <param name="force_width">Höhe wird abhängig von der Breite bestimmt (selbes Seitenverhältnis)</param>
        /// <returns></returns>
        public Bitmap GetBitmap(Graphics g, int w, int h, long layer_filter, double zoom, bool force_width, int dpi, BackgroundWorker BGWorker) {
            // An empty circuit, or any exception during rendering, gives null.
            if (Components.Count > 0) {
                try {
                    // A nonpositive width or height falls back to the visible clip bounds of `g`.
                    int width = w > 0 ? w : (int)g.VisibleClipBounds.Width;
                    int height = h > 0 ? h : (int)g.VisibleClipBounds.Height;

                    var ext_parameter = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true) { _f2877_ = true };
                    RectangleD extent = GetRealExtent(layer_filter, ext_parameter);
                    // With `force_width`, the height follows the drawing's aspect ratio. For
                    // example, width 800 and an extent of 200 by 100 give height 400.
                    if (force_width)
                        height = (int)(width * extent.Height / extent.Width);
                    double zoomfact = 1.0;
                    double border = 0.0;
                    Rectangle totalextent_container = new Rectangle(0, 0, width, height);
                    // Auto zoom shrinks the target by a 1-pixel border on each side and fits the
                    // extent. For example, 800×400 becomes 798×398, and an extent of 200×100 gives
                    // min(3.98, 3.99) = 3.98. An extent under 1 unit in either direction keeps
                    // zoom 1.
                    if (zoom > 0.0) zoomfact = zoom;
                    else {
                        border = 1.0;
                        totalextent_container.Inflate((int)(-border), (int)(-border));
                        if (extent.Height < 1.0 || extent.Width < 1.0)
                            zoomfact = 1.0;
                        else
                            zoomfact = Math.Min((double)totalextent_container.Height / extent.Height, (double)totalextent_container.Width / extent.Width);
                    }
                    // A positive dpi is passed through `SharedResources.GetResolutionGraphics`;
                    // otherwise a plain bitmap is made.
                    Bitmap bmp = dpi < 1 ? new Bitmap(width, height) : new Bitmap(width, height, SharedResources.GetResolutionGraphics(dpi));
                    using (Graphics g0 = Graphics.FromImage(bmp)) {
                        g0.Clear(System.Drawing.Color.White);
                        // The offset places the extent centered in the container after the border.
                        // With border 1, zoom 3.98, extent X 10, width 200 and a container of 798,
                        // the slack is 2 pixels and offset X is 10 − 0.251 − 0.251 ≈ 9.497.
                        SizeD offset = new SizeD(-(border / zoomfact - extent.X + ((totalextent_container.Width - extent.Width * zoomfact) / (double)zoomfact) / 2.0),
                                                    -(border / zoomfact - extent.Y + ((totalextent_container.Height - extent.Height * zoomfact) / (double)zoomfact) / 2.0));
                        // Drawing uses 0.99 times the zoom. If `_f21dd_` reports failure, the
                        // bitmap is disposed and null is returned instead of a partial image.
                        if (!_f21dd_(g0, layer_filter, offset, zoomfact * 0.99, false, false, BGWorker)) {
                            bmp.Dispose();
                            return null;
                        }
                    }
                    return bmp;
                } catch { }
            }
            return null;
        }

        /// <summary>
        /// The result comes from the component's visible flag alone.
        /// </summary>
        private static bool is_visible(FTComponent comp, long layer) {
            return comp.GraphProps.visible;
        }
        #endregion

        /// <summary>
        /// Zeichnen der Objekte im Arbeitsspeicher
        /// </summary>
        /// <param name="g">Graphics-Objekt</param>
        /// <param name="layer_filter">Nur Komponenten dieser Ebene zeichnen (-1 = alle  zeichnen)</param>
        /// <param name="offset">übers. Offset für alle Objekte</param>
        /// <returns></returns>
        public bool _f21dd_(Graphics g, long layer_filter, SizeD offset, double zoom, bool show_selection, bool use_drawing_cache, BackgroundWorker BGWorker = null) {
            // This overload passes null for the project and for the next parameter.
            return _f21dd_(g, layer_filter, offset, zoom, show_selection, use_drawing_cache, null, null, BGWorker);
        }

        /// <summary>
        /// Zeichnen der Objekte im Arbeitsspeicher
        /// </summary>
        /// <param name="g">Graphics-Objekt</param>
        /// <param name="layer_filter">Nur Komponenten dieser Ebene zeichnen (-1 = alle  zeichnen)</param>
        /// <param name="offset">übers. Offset für alle Objekte</param>
        /// <returns></returns>
        public bool _f21dd_(Graphics g, long layer_filter, SizeD offset, double zoom, bool show_selection, bool use_drawing_cache, FTProject prj, BackgroundWorker BGWorker) {
            // This overload passes the given project and null for the parameter after it.
            return _f21dd_(g, layer_filter, offset, zoom, show_selection, use_drawing_cache, prj, null, BGWorker);
        }
    }
}
