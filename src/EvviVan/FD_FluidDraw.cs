/*
 * Turns a textual symbol list into placed drawing components, and looks up such lists by ident
 * code in a variants database. AssembleIdentCode validates the code, picks the database by domain
 * and hands the list to assemble_sym. assemble_sym reads the list in three passes and loads each
 * named symbol. It attaches extra symbols at named connectors, lays the symbols out in numbered
 * slots and records per-slot pin positions in arrays that later lines stack onto. The IdentSql
 * handles Ident and _f795_ are cached across calls, and Ident is shared with IsVariantCode. The
 * remaining members are small form handlers for docking, selection, clicks and repainting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    public partial class LibraryWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the assembled components, or null when the list is empty, nothing is produced,
        /// or any named symbol cannot be found. Each line is "orientation:tokens", and a token is
        /// "symbol#span", optionally followed by "{layers}" and then "[attachments]". Orientation-0
        /// lines lay symbols left to right in slots, each taking span slots. Lines with a positive
        /// or negative orientation stack symbols onto those slots using the pin positions recorded
        /// earlier.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> assemble_sym(string symbol_list, bool set_used_layer_debug, bool show_message, out string warnings)
        {
            // Setting warnings first gives the out parameter a value on every return path,
            // including the early null returns.
            warnings = "";
            if (!String.IsNullOrEmpty(symbol_list)) {
		        // Each per-slot array below holds 1000 entries, so slot indices run from 0 to 999.
		        int maxParts = 1000;
		        FTCircuit.ComponentList<FTComponent> result = new FTCircuit.ComponentList<FTComponent>();
		        // Collects the comma-separated names of layers kept from loaded .sym files, for
		        // the optional "Layers" debug attribute.
		        StringBuilder sbLayers = new StringBuilder();
                
                // CR and LF are both separators and empty entries are dropped, so CRLF, LF and
                // blank lines all give the same list.
                string[] lines = symbol_list.Split("\n\r".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // x and y hold, per slot, where the next orientation-0 symbol's leftmost pin and
                // left reference pin go. x advances by one slot width, and y follows the previous
                // symbol's right reference pin.
                double[] x = new double[maxParts];
                double[] y = new double[maxParts];
                // Filled by orientation-0 symbols for every slot they cover and read by stacking
                // lines. minPinX and maxPinX take the placed X of the top and bottom reference
                // pins, each shifted one slot width per slot. minPinY takes the largest placed pin
                // Y and maxPinY the smallest.
                double[] minPinX = new double[maxParts];
                double[] maxPinX = new double[maxParts];
                double[] minPinY = new double[maxParts];
                double[] maxPinY = new double[maxParts];
                // Per slot, maps a mechanical connector designation to its placed X (Py) and
                // placed Y (Px), so a stacked symbol can align its own connector of the same
                // designation.
                Dictionary<string, double>[] Py = new Dictionary<string, double>[maxParts]; //X any Y by name
                Dictionary<string, double>[] Px = new Dictionary<string, double>[maxParts]; //X any Y by name

                // Pass 0 takes lines not starting with "-", pass 1 lines starting with "-1" and
                // pass 2 lines starting with "-2". Negative-orientation lines therefore run after
                // all orientation-0 lines, and lines such as "-3:..." are never used.
                for (int pass = 0; pass < 3; pass++)
                {
                    foreach (string str in lines) {
                        if (pass != 0 || !str.StartsWith("-")) {
                            if (pass != 1 || str.StartsWith("-1")) {
                                if (pass != 2 || str.StartsWith("-2")) {
                                    // The text before the first ':' is the orientation; a line
                                    // without ':' or starting with one is skipped.
                                    int iPos = str.IndexOf(':');
                                    if (iPos <= 0) continue;
                                    string[] parts = new string[] { str.Substring(0, iPos), str.Substring(iPos + 1) };
                                    int Orientation = 0;
                                    // The manual split always yields two parts, so only TryParse
                                    // can reject here; "0:A#1 B#2" gives orientation 0 and tokens
                                    // "A#1" and "B#2".
                                    if (parts.Length != 2 || !int.TryParse(parts[0], out Orientation)) continue;

                                    string[] locations = parts[1].Split("\t ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    // i is the current slot and span the slot count of the last
                                    // token; both restart at 0 on every line.
                                    int i = 0;    
                                    int span = 0;
                                    foreach (string s in locations) {
                                        // On stacking lines "__" skips slots: it decrements span
                                        // and advances i only when span drops below 1. At the
                                        // start of a line each "__" advances one slot. After a
                                        // symbol of span n, which already moved i by n, the first
                                        // n-1 "__" tokens leave i unchanged.
                                        if (Orientation != 0 && s.StartsWith("__")) {
                                            if (--span < 1) i++;
                                            continue;
                                        }
                                        // "A#2{l1;l2}[p1:B:R]" splits into component "A", span
                                        // text "2{l1;l2}" and the attachment list; a token without
                                        // exactly one '#' is ignored.
                                        string[] location = s.Split(new char[] { '#' });
                                        string[] attachments = null;
                                        if (location.Length == 2)
                                        {
                                            // The attachment list follows a single '[', its
                                            // trailing ']' is trimmed, and entries are comma
                                            // separated, each expected as "connector:symbol:side".
                                            string[] arr = location[1].Split(new char[] { '[' });
                                            if (arr.Length == 2)
                                            {
                                                location[1] = arr[0];
                                                string attachText = arr[1].TrimEnd(new char[] { ']' });
                                                attachments = attachText.Split(new char[] { ',' });
                                            }

                                            // Holds the lowercased layer names from the braces; a
                                            // non-empty set enables the .sym file fallback below
                                            // and restricts the symbol to these layers.
                                            Dictionary<string, bool> Alayers = new Dictionary<string, bool>();
                                            if (location[1].Contains("{")) { //сообирать лэйрами символа.
                                                string[] arrI = location[1].Split(new char[] { '{' });
                                                location[1] = arrI[0];
                                                if (location.Length > 1) {
                                                    // Names may be separated by semicolons, commas,
                                                    // spaces or tabs and may be quoted; duplicates
                                                    // collapse through the ContainsKey check.
                                                    string[] IL = arrI[1].TrimEnd(new char[] { '}' }).Split(";, \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                    if (IL.Length > 0) {
                                                        foreach (var layer in IL) {
                                                            string layer_name = layer.Trim("'\" \t".ToCharArray()).ToLower();
                                                            if (!Alayers.ContainsKey(layer_name)) Alayers.Add(layer_name, true);
                                                        }
                                                    }
                                                }
                                            }
                                            // Non-integer span text skips the token without moving
                                            // i, and the failed parse also resets span to 0.
                                            // Values below 1 become 1, so a placed symbol always
                                            // takes at least one slot.
                                            if (int.TryParse(location[1], out span)) {
                                                if (span < 1) span = 1;
                                                string component = location[0];
                                                if (!String.IsNullOrEmpty(component))
                                                {
                                                    string sym_path  = null;
                                                    // The .sym file fallback runs only when _f74f_
                                                    // returns null and a layer list was given.
                                                    FTCircuit circ = _f74f_(component);
                                                    if (circ == null && Alayers.Count > 0) {
                                                        sym_path = Path.Combine(SharedResources.ProgramDirectory, "sym\\" + component + ".sym");
                                                        // If the file is absent or reading yields null, circ
                                                        // stays null and the symbol is reported missing
                                                        // further down.
                                                        if (File.Exists(sym_path)) {
                                                            GalriVia.FTFileIO fd_open      = new GalriVia.FTFileIO(_f6c8_._f808_);
                                                            circ = fd_open._f3830_(sym_path, null);
                                                            // _f212f_ is called on circ only when the file
                                                            // was loaded.
                                                            if (circ != null) circ._f212f_(1d);
                                                            // Layer reduction applies only when the loaded file
                                                            // holds exactly one component; otherwise circ is
                                                            // used as loaded.
                                                            if (circ != null && circ.Components != null && circ.Components.Count == 1) {
                                                                FTComponent comp_g = circ.Components[0];
                                                                // When the specification has an entry for the
                                                                // symbol, its name goes into DKI.sym_name and, for a
                                                                // designating system other than None, auto
                                                                // designation is enabled with the specified
                                                                // designation. Exceptions are swallowed so the layer
                                                                // step still runs.
                                                                try {
                                                                    if (SharedResources.SymbolSpecification != null && SharedResources.SymbolSpecification.ContainsKey(component)) {
                                                                        GalriVia._c1a0_ ss = SharedResources.SymbolSpecification[component];
                                                                        FTComponent.DesignatingSystem ds = ss.designating_system;
                                                                        comp_g.DKI.sym_name = component;
                                                                        if (ds != FTComponent.DesignatingSystem.None) {
                                                                            comp_g.AutoDesignation.designating_system = ds;
                                                                            comp_g.AutoDesignation._f2a67_ = true;
                                                                            comp_g.AutoDesignation._f2a62_ =  ss.designation;
                                                                        }
                                                                    }
                                                                } catch { }

                                                                // Matching layers are made visible and collected;
                                                                // layers not named in the braces are left out of the
                                                                // clone entirely.
                                                                List<FTComponent.ComponentGraphics.GraphicsLayer> for_del = new List<FTComponent.ComponentGraphics.GraphicsLayer>();
                                                                foreach (FTComponent.ComponentGraphics.GraphicsLayer lr in comp_g.GraphProps.Layers) {
                                                                    if (Alayers.ContainsKey(lr.name.ToLower())) {
                                                                        if (!lr.visible) lr.visible = true;
                                                                        for_del.Add(lr);
                                                                        if (set_used_layer_debug) sbLayers.Append(lr.name + ", ");
                                                                    }
                                                                }
                                                                // The clone gets only the matched layers and
                                                                // replaces the loaded component, and _f29b6_ is then
                                                                // called on it.
                                                                FTComponent cm2 = comp_g.Clone(false, false, false);
                                                                cm2.GraphProps.Layers = for_del.ToArray();
                                                                circ.Components.Clear();
                                                                cm2._f29b6_(true, false, true);
                                                                circ.Components.Add(cm2);
                                                            }
                                                        }
                                                    }
                                                    if (circ != null)
                                                    {
                                                        // Work continues on circ1, the result of circ.Clone,
                                                        // whose components go into result straight away.
                                                        FTCircuit.ComponentList<FTComponent> circ1 = circ.Clone(true, true, true);
                                                        result.AddRange(circ1);
                                                        // ccc counts top-level components (type Component,
                                                        // no owner) plus each attached part added below. Two
                                                        // or more make the symbol a group.
                                                        int ccc = 0;
                                                        int cccw = 0;
                                                        foreach (FTComponent comp_g in circ1) if (comp_g.objectType == FTObject.ObjectType.Component && comp_g.OwnerObject == null) {
                                                            ccc++;
                                                            if (!string.IsNullOrEmpty(comp_g.designation)) cccw++;
                                                        }
                                                        try
                                                        {
                                                            // The host connector is the first one in circ1 whose
                                                            // _f2b08_ equals the given name. The side R, L, T or
                                                            // B decides the rotation and which connector of the
                                                            // attached symbol meets the host.
                                                            if (attachments != null && attachments.Length > 0) {
                                                                foreach (string attachment in attachments) {
                                                                    string[] attachParts = attachment.Split(new char[] { ':' });
                                                                    if (attachParts.Length == 3) {
                                                                        string conn_name = attachParts[0];
                                                                        string conn_comp = attachParts[1]; //Symbol name
                                                                        string conn_comp_pos = attachParts[2]; //R / L / T / B

                                                                        // An attachment whose symbol _f74f_ cannot find is
                                                                        // skipped silently; only a failed connector match is
                                                                        // reported.
                                                                        FTCircuit circ_parent = _f74f_(conn_comp);
                                                                        if (circ_parent != null) {
                                                                            bool find = false;
                                                                            foreach (GalriVia.FTComponent circ1_comps in circ1) {
                                                                                foreach (GalriVia.FTConnector conn in circ1_comps) {
                                                                                    if (conn._f2b08_ == conn_name) {
                                                                                        FTCircuit.ComponentList<FTComponent> attached = circ_parent.Clone(true, true, true);

                                                                                        // Rotation is about the host component's center: L
                                                                                        // by 180, B by 270 and T by 90 degrees, while R is
                                                                                        // left unrotated.
                                                                                        foreach (var rot_comp in attached) {
                                                                                            if (conn_comp_pos == "L") rot_comp._f29c6_(180d, circ1_comps.GraphProps.center.X, circ1_comps.GraphProps.center.Y, true); 
                                                                                            if (conn_comp_pos == "B") rot_comp._f29c6_(270d, circ1_comps.GraphProps.center.X, circ1_comps.GraphProps.center.Y, true);
                                                                                            if (conn_comp_pos == "T") rot_comp._f29c6_(90d, circ1_comps.GraphProps.center.X, circ1_comps.GraphProps.center.Y, true);
                                                                                        }

                                                                                        // The bounds start at the opposite extremes so the
                                                                                        // first connector examined always qualifies.
                                                                                        FTConnector cmmain = null;
                                                                                        double L = double.MaxValue;
                                                                                        double R = double.MinValue;
                                                                                        double T = double.MaxValue;
                                                                                        double B = double.MinValue;
                                                                                        // For a part whose _f2ad8_ is 1, its last connector
                                                                                        // becomes the meeting connector. Otherwise each
                                                                                        // connector offset is rotated by the part's
                                                                                        // rotation, and the one facing the host is kept:
                                                                                        // smallest X for R, largest X for L, smallest Y for
                                                                                        // B, largest Y for T. With offsets at X −20 and 30
                                                                                        // and side R, the −20 connector wins.
                                                                                        foreach (var part in attached) {
                                                                                            foreach (FTConnector cm in part) {
                                                                                                if (part._f2ad8_ == 1) { cmmain = cm; } else {
                                                                                                    PointD P = cm.GraphProps._f2af3_;
                                                                                                    P.RotateAt(new PointD(0d, 0d), part.GraphProps.rotation);
                                                                                                    if (conn_comp_pos == "R" && P.X < L) { L = P.X; cmmain = cm; }
                                                                                                    if (conn_comp_pos == "L" && P.X > R) { R = P.X; cmmain = cm; }
                                                                                                    if (conn_comp_pos == "B" && P.Y < T) { T = P.Y; cmmain = cm; }
                                                                                                    if (conn_comp_pos == "T" && P.Y > B) { B = P.Y; cmmain = cm; }
                                                                                                }
                                                                                            }
                                                                                            // The first part that yields a meeting connector
                                                                                            // decides. All attached parts are then added to
                                                                                            // result and circ1, so they join the grouping and
                                                                                            // the layout.
                                                                                            if (cmmain != null) {
                                                                                                find = true;
                                                                                                result.AddRange(attached);
                                                                                                circ1.AddRange(attached);
                                                                                                // Moves the meeting connector onto the host
                                                                                                // connector: host at (100, 50) and meeting connector
                                                                                                // at (10, 5) shift every attached part by (90, 45).
                                                                                                PointD hDist = new PointD(conn.Center.X - cmmain.Center.X, conn.Center.Y - cmmain.Center.Y);
                                                                                                foreach (var pt_eq in attached) {
                                                                                                    // Every attached part is linked to the host and
                                                                                                    // given a designation.
                                                                                                    pt_eq.AutoDesignation._f801_ = circ1_comps.ID;
                                                                                                    // _f801_ keeps the host's ID, and the extent loop
                                                                                                    // below skips components whose _f801_ is positive.
                                                                                                    pt_eq.AutoDesignation._f2a67_ = true;
                                                                                                    if (string.IsNullOrEmpty(pt_eq.AutoDesignation._f2a62_)) pt_eq.AutoDesignation._f2a62_ = "?";
                                                                                                    pt_eq.GraphProps.origin.Offset(hDist);
                                                                                                    ccc++;
                                                                                                }
                                                                                            }
                                                                                            // Together with the two breaks below, this leaves
                                                                                            // the part, connector and host loops at once, so
                                                                                            // enumeration of circ1 stops right after parts were
                                                                                            // appended to it.
                                                                                            if (find) break;
                                                                                        }
                                                                                    }
                                                                                    if (find) break;
                                                                                }
                                                                                if (find) break;
                                                                            }
                                                                            // The else binds to the inner if: with show_message
                                                                            // true a message box appears, otherwise a line is
                                                                            // added to warnings.
                                                                            if (!find) if (show_message) MessageBox.Show("Unable to assign symbol: " + component + " " + attachment); else warnings += "Unable to assign symbol: " + component + " " + attachment + Environment.NewLine;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        } catch { }
                                                        // gr is what gets moved into place: the first
                                                        // component when ccc is below 2, otherwise a new
                                                        // component of type _e134_ acting as a group.
                                                        FTComponent gr;
                                                        if (ccc < 2) gr = circ1[0];
                                                        else {
                                                            gr = new FTComponent(FTObject.ObjectType._e134_);
                                                            // Each component with no owner and no group parent
                                                            // contributes its _f2ad7_ list and then itself. The
                                                            // group is added to result, and _f2478_ and _f2a49_
                                                            // run before its origin and extent are read below.
                                                            gr.GroupChildren = new FTCircuit.ComponentList<FTComponent>(circ1.Count, circ1._f1dc5_);
                                                            foreach (var comp in circ1) if (comp.OwnerObject == null && comp.GroupParent == null) {
                                                                    var children = comp._f2ad7_();
                                                                    children.Add(comp);                                                                        
                                                                    gr.GroupChildren.AddRange(children);
                                                                }
                                                            result.Add(gr);
                                                            FTCircuit._f2478_(result);
                                                            gr._f2a49_();
                                                        }
                                                        // Every placed symbol stores its name here;
                                                        // AssembleIdentCode later counts components carrying
                                                        // such a name.
                                                        gr.DKI.sym_name = component;
                                                        // The bounds start 100 units outside the graphic on
                                                        // the far side, so the pin loop lowers or raises
                                                        // them. r ends as the smaller of that start and the
                                                        // smallest pin X, l as the larger of its start and
                                                        // the largest pin X, b as the smallest pin Y and
                                                        // topv as the largest pin Y.
                                                        double r = gr.GraphProps.origin.X + gr.GraphProps.extent.Width + 100;
                                                        double l = gr.GraphProps.origin.X - 100;
                                                        double b = gr.GraphProps.origin.Y + gr.GraphProps.extent.Height + 100;
                                                        double topv = gr.GraphProps.origin.Y - 100;
                                                        // The reference-pin values start at the right or
                                                        // bottom bound and can only decrease.
                                                        double minbyRadius = r;
                                                        double minbyRadiusR = r;
                                                        double minby = b;
                                                        double minbyR = b;
                                                        // Every pin in circ1, attached parts included, feeds
                                                        // maxby (smallest Y) and maxto (largest Y), starting
                                                        // from ±10000.
                                                        double maxby = 10000.0;
                                                        double maxto = -10000.0;
                                                        foreach (FTComponent comp in circ1) {
                                                            foreach (FTConnector pin in comp) {
                                                                if (pin.Center.Y < maxby) maxby = pin.Center.Y;
                                                                if (pin.Center.Y > maxto) maxto =  pin.Center.Y;
                                                            }
                                                        }
                                                        // Only components with _f2ad8_ of at least 2 or
                                                        // without a group parent, and whose _f801_ is not
                                                        // positive, contribute; this keeps attached parts
                                                        // out of the extents.
                                                        foreach (var comp in circ1) if (comp._f2ad8_ >= 2 || comp.GroupParent == null) if (comp.AutoDesignation._f801_ <= 0) {
                                                            SizeD ext = comp.GraphProps.extent;
                                                            foreach (FTConnector pin in comp) {
                                                                FTConnector.Pos pos = pin.GetSide(true, true);
                                                                if (pos == FTConnector.Pos.Center) pos = FTConnector.Pos.Bottom;
                                                                if (pin.Center.X < r) r = pin.Center.X;
                                                                if (pin.Center.X > l) l = pin.Center.X;

                                                                // minby is the smallest Y among left-side pins and
                                                                // minbyR the smallest among right-side pins; a pin
                                                                // as wide as its component (within 1e-6) counts for
                                                                // both sides.
                                                                if ((pos == FTConnector.Pos.Left) || ext.Width <= pin.GraphProps.extent.Width + 0.000001d) {
                                                                    if (pin.Center.Y < minby) minby = pin.Center.Y;
                                                                }
                                                                if (pos == FTConnector.Pos.Right || ext.Width <= pin.GraphProps.extent.Width + 0.000001d) {
                                                                    if (pin.Center.Y < minbyR) minbyR = pin.Center.Y;
                                                                }

                                                                if (pin.Center.Y < b) b = pin.Center.Y;
                                                                if (pin.Center.Y > topv) topv = pin.Center.Y;
                                                                // minbyRadius becomes the leftmost top-side pin
                                                                // within 1 unit of the overall smallest pin Y.
                                                                // minbyRadiusR becomes the leftmost bottom-side pin
                                                                // within 1 unit of the largest pin Y. These are the
                                                                // X references used for stacking.
                                                                if (pos == FTConnector.Pos.Top) {
                                                                    if (pin.Center.X < minbyRadius) if (Math.Abs(pin.Center.Y - maxby) < 1) minbyRadius = pin.Center.X;
                                                                }
                                                                if (pos == FTConnector.Pos.Bottom) {
                                                                    if (pin.Center.X < minbyRadiusR) if (Math.Abs(pin.Center.Y - maxto) < 1) minbyRadiusR = pin.Center.X;
                                                                }
                                                            }
                                                        }

                                                        // Pins from X 0 to 300 give dx 300, which span later
                                                        // divides into slot widths.
                                                        double dx = l - r;
                                                        double dy = topv - b;
                                                        string type_i = null;
                                                        Dictionary<string, PointD>[] types = null;
                                                        // span is at least 1 here, so types is built for
                                                        // every placed symbol.
                                                        if (span > 0) {
                                                            // Any exception while filing, such as a slot index
                                                            // outside the array or an integer divisor of 0 when
                                                            // dx/span is below 1, discards types entirely.
                                                            try {
                                                                types = new Dictionary<string,PointD>[span];
                                                                // On orientation-0 lines, designated mechanical
                                                                // connectors are filed by slot. On other lines the
                                                                // first one found sets type_i and moves minbyRadius
                                                                // to its X, ending the search.
                                                                foreach (FTComponent comp in circ1) {
                                                                    foreach (FTConnector mech in comp) {
                                                                        if (span > 0 && mech._f1d51_ == FTObject.MediumType.Mechanical && !String.IsNullOrEmpty(mech.designation)) {
                                                                            if (Orientation == 0) { //hor
                                                                                // With dx 300 and span 3 the divisor is 100, so a
                                                                                // connector at X 250 goes to slot 2; the first
                                                                                // connector per designation and slot is kept.
                                                                                int pos = (int)mech.Center.X / (int)(dx / span);
                                                                                if (types[pos] == null) types[pos] = new Dictionary<string, PointD>();
                                                                                if (!types[pos].ContainsKey(mech.designation)) types[pos].Add(mech.designation, mech.Center);
                                                                            } else {
                                                                                type_i = mech.designation;
                                                                                minbyRadius = mech.Center.X;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    if (type_i != null) break;
                                                                }
                                                            } catch { types = null; }
                                                        }

                                                        // The offset that puts the symbol's reference pins
                                                        // on its slot. On orientation 0 the smallest pin X
                                                        // lands on x[i] and the left reference Y on y[i]:
                                                        // x[i] 400 and r 20 give mx 380.
                                                        double mx;
                                                        double my;
                                                        if (Orientation == 0) {
                                                            mx = x[i] - r;
                                                            my = y[i] - minby;
                                                        }
                                                        else if (Orientation > 0) {
                                                            // A positive orientation meets the Y stored in
                                                            // minPinY with the symbol's smallest pin Y. A
                                                            // mechanical connector designation filed for slot i
                                                            // is aligned by its stored X (Py) and Y (Px);
                                                            // otherwise the top reference pin goes to
                                                            // maxPinX[i].
                                                            if (type_i != null && Py[i] != null && Py[i].ContainsKey(type_i)) {
                                                                mx = Py[i][type_i] - minbyRadius;
                                                                my = Px[i][type_i] - b;
                                                            } else {
                                                                mx = maxPinX[i] - minbyRadius;
                                                                my = minPinY[i] - b;
                                                            }
                                                        } else {
                                                            // A negative orientation aligns the bottom reference
                                                            // pin with minPinX[i] and the symbol's largest pin Y
                                                            // with maxPinY[i].
                                                            mx = minPinX[i] - minbyRadiusR;
                                                            my = maxPinY[i] - topv;
                                                        }
                                                        // The same offset goes to GraphProps._f2749_ and to
                                                        // _f2a4f_ on gr.
                                                        gr.GraphProps._f2749_(mx, my);
                                                        gr._f2a4f_(mx, my);

                                                        // The next slot's y takes this symbol's right
                                                        // reference pin, so chained symbols line up: y[i]
                                                        // 100, minby 40 and minbyR 60 give y[i+span] 120.
                                                        if (Orientation == 0) {
                                                            y[i + span] = y[i] - minby + minbyR;
                                                            // Each covered slot gets the start of the next slot,
                                                            // dx/span further right, and its pin records.
                                                            for (int j = 0; j < span; j++) {
                                                                x[i + j + 1] = x[i + j] + dx / span;
                                                                maxPinX[i + j] = x[i + j] - r + minbyRadiusR;
                                                                minPinX[i + j] = x[i + j] - r + minbyRadius;
                                                                minPinY[i + j] = y[i] - minby + topv;
                                                                maxPinY[i + j] = y[i] - minby + b;
                                                                try {
                                                                    if (types != null && types[j] != null && types[j].Keys.Count > 0) {
                                                                        // Filed connector positions get the same x[i] - r
                                                                        // and y[i] - minby offset as the symbol, so they are
                                                                        // stored as placed coordinates.
                                                                        Py[i + j] = new Dictionary<string, double>(types[j].Keys.Count);
                                                                        Px[i + j] = new Dictionary<string, double>(types[j].Keys.Count);
                                                                        foreach (string t in types[j].Keys) {
                                                                            Py[i + j].Add(t, x[i] - r + types[j][t].X);
                                                                            Px[i + j].Add(t, y[i] - minby + types[j][t].Y);
                                                                        }
                                                                    }
                                                                } catch { }
                                                            }
                                                        }
                                                        else if (Orientation > 0) {
                                                            // Each covered slot's minPinY grows by this symbol's
                                                            // pin span dy, so the next positive-orientation
                                                            // symbol lands beyond it; negative ones lower
                                                            // maxPinY the same way.
                                                            for (int k = 0; k < span; k++) minPinY[i + k] += dy;
                                                        } else {
                                                            for (int k = 0; k < span; k++) maxPinY[i + k] -= dy;
                                                        }
                                                    } else {
                                                        // A missing symbol aborts the whole assembly with
                                                        // null and drops everything built so far; the
                                                        // warning is added only when show_message is false.
                                                        if (!show_message) warnings += "Missing symbol: " + component + Environment.NewLine;
                                                        return null;
                                                    }
                                                    // The next token starts after all the slots this
                                                    // symbol covers.
                                                    i += span;
                                                }
                                            }
                                        }
                                    }
                                }
                            }        
                        }
                    }
                }
                // One result reporting _f2a5b_ leaves the list as is; any other count wraps every
                // component without a group parent in a new group.
                if (result.Count > 0)
                {
                    int topCount = 0;
                    foreach (FTComponent comp in result) if (comp._f2a5b_) topCount++;
                    if (topCount == 1) {
                        foreach (FTComponent comp in result) {
                            comp._f2a4b_(FTComponent.ComponentGraphics.State.Selected, FTCircuit.ObjectTypeFilter.All, false, 0);
                            // The debug layer list is attached as a "Layers" attribute only when
                            // requested and non-empty.
                            if (set_used_layer_debug && sbLayers.Length > 0) comp.SetAttribute("Layers", sbLayers.ToString(), "");
                        }
                    } else {
                        FTComponent group = new FTComponent(FTObject.ObjectType._e134_);
                        group._f2a33_ = true;
                        FTCircuit.ComponentList<FTComponent> groupItems = new FTCircuit.ComponentList<FTComponent>();
                        foreach (FTComponent comp222 in result) {
                            if (comp222._f2a5b_ && comp222.GroupParent == null) {
                                // When the real extent differs from the stored one, origin and
                                // extent are replaced by it. The layers are then shifted by how
                                // far the first connector's center moved; a component without
                                // connectors is left unchanged.
                                RectangleD r2 = comp222.GraphProps.GetRealExtent();
                                if (!FTCompare.AlmostEqual(r2.Width, comp222.GraphProps.extent.Width) ||
                                    !FTCompare.AlmostEqual(r2.Height, comp222.GraphProps.extent.Height))
                                {
                                    foreach (FTConnector cn in comp222) {
                                        double x0 = cn.Center.X;
                                        double y0 = cn.Center.Y;
                                        comp222.GraphProps.origin = new PointD(r2.X, r2.Y);
                                        comp222.GraphProps.extent = new SizeD(r2.Width, r2.Height);
                                        double ddx = x0 - cn.Center.X;
                                        double ddy = y0 - cn.Center.Y;
                                        foreach (FTComponent.ComponentGraphics.GraphicsLayer lyr in comp222.GraphProps.Layers) lyr._f2855_(ddx, ddy);
                                        break;
                                    }
                                }
                            }
                            // groupItems takes every component without a group parent, including
                            // those not reporting _f2a5b_.
                            if (comp222.GroupParent == null) groupItems.Add(comp222);
                        }
                        group.GroupChildren = groupItems;
                        group._f2a4b_(FTComponent.ComponentGraphics.State.Selected, FTCircuit.ObjectTypeFilter.All, false, 0);
                        result.Add(group);
                        FTCircuit._f2478_(result);
                        group._f2a49_();
                        // After selection, adding, _f2478_ and _f2a49_, the group's negated origin
                        // is passed to _f2749_.
                        group.GraphProps._f2749_(-group.GraphProps.origin.X, -group.GraphProps.origin.Y);
                        if (set_used_layer_debug && sbLayers.Length > 0) group.SetAttribute("Layers", sbLayers.ToString(), "");
                    }
                    // _f251e_ is incremented once for each assembly that returns a list.
                    SharedResources._f251e_++;
                    return result;
                }
            }
            // Reached when symbol_list is empty or nothing was produced.
            return null;

        }

        /// <summary>Возвращает собственный или первый вложенный компонент с логическими Position (или vector) портами.</summary>
        private static FTComponent FindPositionComponent(FTComponent comp_g) {
            // Checks the component itself, then direct group children in order, then searches each
            // child recursively; null when nothing has a positive _f2ad8_ or there are no
            // children.
            if (comp_g._f2ad8_ > 0) return comp_g;
            FTComponent comp_p = null;
            if (comp_g.GroupChildren != null) {
                foreach (var nc in comp_g.GroupChildren) if (nc._f2ad8_ > 0) {
                    comp_p = nc;
                    break;
                }
                if (comp_p == null) {
                    foreach (FTComponent ncp in comp_g.GroupChildren) {
                        comp_p = FindPositionComponent(ncp);
                        if (comp_p != null) break;
                    }
                }
            }
            return comp_p;
        }
        /// <summary>
        /// Checks whether the variants database holds a symbol list for the ident code.
        /// </summary>
        /// <param name="identCode">Ident code.</param>
        public bool IsVariantCode(string identCode)
        {
            try {
                // Ident is the cached handle shared with AssembleIdentCode; it is recreated when
                // null or when the file is missing, and the lookup still runs in that case.
                string dbPath = Path.Combine(SharedResources._f1fc2_, "X_VARIANTS.db");
                if (Ident == null || !File.Exists(dbPath)) Ident = new FTIdent.IdentSql(dbPath, "ZalleviaSymbols", false);
                string symbols
                    = Ident.GetSymbols(identCode);
                // Any non-empty symbol string counts as a variant; an exception returns false.
                if (symbols != null && symbols.Length > 0) {
                    return true;
                }
            } catch { }
            return false;
        }
        /// <summary>
        /// Main entry point for ident code assembling.
        /// </summary>
        /// <param name="identCode">Ident code.</param>
        /// <param name="set_used_layer_debug">For debug mode only</param>
        /// <param name="zoom">component zoom factor</param>
        /// <param name="domain">A/P/E/X (E - elactric)</param>
        /// <param name="warnings">*out parameter* used to accumulate warning messages.</param>
        /// <param name="show_message">if set False no MSGBox will be shown add warnings.</param>
        public FTCircuit.ComponentList<FTComponent> AssembleIdentCode(string identCode, bool set_used_layer_debug, double zoom, 
            string domain, out string warnings, bool show_message = true)
        {
            // Cleared before validation so early returns report no warnings.
            warnings = "";
            if (string.IsNullOrEmpty(identCode)) return null;
            // Only surrounding whitespace is trimmed. The code must then be 2 to 1000 characters
            // with no inner space, tab or line break: " AB-12\n" passes as "AB-12", but "AB 12"
            // fails. Also, _f74f_ must return null for "Info" or sym\sym5.lib must exist.
            identCode = identCode.Trim("\n\r\t ".ToCharArray());
            if (identCode.Length >= 2 && identCode.Length <= 1000 && !identCode.Contains("\n") &&
                !identCode.Contains("\r") && !identCode.Contains("\t") && !identCode.Contains(" ") &&
                (_f74f_("Info") == null || File.Exists(Path.Combine(SharedResources.ProgramDirectory, "sym\\sym5.lib"))))
            {
                try
                {
                    // Any domain other than null, empty or "P" uses the 2D database and passes the
                    // domain to GetSymbols. A null result there ends in null without trying the
                    // other database.
                    if (!string.IsNullOrEmpty(domain) && domain != "P")
                    {
                        string db_path = Path.Combine(SharedResources._f1fc2_,"X_VARIANTS2D.db");
                        if (_f795_ == null || !File.Exists(db_path)) _f795_ = new FTIdent.IdentSql(db_path, "ZalleviaSymbols2D", false);
                        string symbol_list2D = _f795_.GetSymbols(identCode, domain);
                        if (symbol_list2D != null && symbol_list2D.Length > 0) { 
                            string tos = _f795_.GetLastTypeOfSymbol();
                            FTCircuit.ComponentList<FTComponent> result = assemble_sym(symbol_list2D, set_used_layer_debug, show_message, out warnings);
                            // The zoom factor is applied to the whole list before it is returned.
                            if (result != null) { FTCircuit._f212f_(result, zoom); return result; }
                        }
                    }
                    else
                    {
                        // Null, empty and "P" domains use Ident on X_VARIANTS.db, recreated under
                        // the same rule as in IsVariantCode.
                        string dbPath = Path.Combine(SharedResources._f1fc2_, "X_VARIANTS.db");
                        if (Ident == null || !File.Exists(dbPath)) Ident = new FTIdent.IdentSql(dbPath, "ZalleviaSymbols", false);
                        string symbol_list
                            = Ident.GetSymbols(identCode);
                        if (symbol_list != null && symbol_list.Length > 0)
                        {
                            string tos = Ident.GetLastTypeOfSymbol();
                            FTCircuit.ComponentList<FTComponent> result = assemble_sym(symbol_list, set_used_layer_debug, show_message, out warnings);
                            if (result != null)
                            {
                                FTCircuit._f212f_(result, zoom);
                                //try to assign  FTComponent.DesignatingSystem (*-, §)
                                try
                                {
                                    // node ends as the only component with a symbol name; a second
                                    // one clears it, so designation applies only when exactly one
                                    // symbol carries a name.
                                    FTComponent node = null;
                                    foreach (FTComponent comp_g in result)
                                        if (!string.IsNullOrEmpty(comp_g.DKI.sym_name)) {
                                            if (node != null) { node = null; break; }
                                            node = comp_g; 
                                        }
                                    if (node != null) {
                                        // The object name for the ident code comes from
                                        // _f6c8_._f1497_. Its specification entry sets the
                                        // designating system and designation when that system is
                                        // not None, as assemble_sym does per symbol.
                                        string objectname = _f6c8_._f1497_(identCode);
                                        if ((objectname != null)) {
                                                try {
                                                    if (SharedResources.SymbolSpecification != null && SharedResources.SymbolSpecification.ContainsKey(objectname))
                                                    {
                                                        GalriVia._c1a0_ ss = SharedResources.SymbolSpecification[objectname];
                                                        FTComponent.DesignatingSystem ds = ss.designating_system;
                                                        if (ds != FTComponent.DesignatingSystem.None) {
                                                            node.AutoDesignation.designating_system = ds;
                                                            node.AutoDesignation._f2a67_ = true;
                                                            node.AutoDesignation._f2a62_ = ss.designation;
                                                        }
                                                    }
                                                } catch { }
                                        }
                                    }
                                }catch { }
                                // Designation failures are swallowed; the list is returned either
                                // way.
                                return result;
                            }
                        }
                    }
                }catch { }
            }
            // Reached on invalid input, no symbols, a failed assembly or any exception.
            return null;
            
        }

        private void FD_FluidDraw_VisibleChanged(object sender, System.EventArgs e)
		{
			// Every visibility change undocks the form.
			this.Dock = DockStyle.None;
		}

		public bool HasSelection()
		{
			// True when SelectedCircuits holds at least one entry.
			return SelectedCircuits.Count > 0;
		}
		
		private void FD_FluidDraw_Click(object sender, System.EventArgs e)
		{
			// A click passes this form to _f6c8_._f14fa_.
			_f6c8_._f14fa_(this);
		}

		private void FD_FluidDraw_VisibleChanged_1(object sender, System.EventArgs e)
        {
			// Invalidate only marks _f7f0_ for repainting; Update then makes the form process
			// pending paint work at once instead of waiting for the message loop.
			_f7f0_.Invalidate();
			this.Update();
		}

		public void RefreshView()
		{
			// The same two-step repaint as the second visibility handler, for callers outside
			// event handling.
			_f7f0_.Invalidate();
			this.Update();
		}
    }
}
