/*
 * Imports foreign project data into FT objects. OpenFromIni reads a project ini file, resolves
 * each listed circuit file, builds an FTCircuit for each and wraps them in an FTProject whose
 * header carries the user and client. LoadPicComponents turns each *.pic drawing in a folder into
 * a component of line, circle, polyline and arc primitives. The cylinder routine builds one
 * component per layer of a symbol template, picks templates from the cylinder's parameters and
 * attributes, rebuilds the component from them, moves it so its fluid connector stays in place,
 * then recomputes derived parameters. Small helpers place terminators, copy link data onto a
 * connector, strip text and group connectors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.IO;

namespace GalriVia
{
    public partial class ForeignCircuitParser
    {
        #region project open from ini and sub-functions

        /// <summary>
        /// Moves a terminator component so that its first connector lands on con1. Nothing changes
        /// when con1 has no entry in terminators.
        /// </summary>
        private static void _f2ed6_(FTConnector con1, Dictionary<FTConnector, FTComponent> terminators)
        {
            try
            {
                // The dictionary is keyed by connector, so each connector has at most one
                // terminator.
                if (terminators.ContainsKey(con1))
                {
                    FTComponent term = terminators[con1];
                    // An empty Layers or Connectors array throws here, before anything has moved;
                    // the catch below swallows it and the terminator is left as it was.
                    FTConnector con2 = term.GraphProps.Layers[0].Connectors[0];
                    if (con2 != null)
                    {
                        // diff is the offset from the terminator's connector to con1. Example:
                        // con1 at (30,10) and con2 at (25,10) give diff (5,0), so the origin moves
                        // 5 to the right.
                        PointD diff = new PointD(con1.Center.X - con2.Center.X, con1.Center.Y - con2.Center.Y);
                        term.GraphProps.origin.X += diff.X;
                        // Both RotateCoordinate calls pass 360 minus the terminator's rotation,
                        // with axis index 1 here and 0 after the Y shift. Their results are not
                        // stored.
                        FTObject.RotateCoordinate(1, 360.0 - term.GraphProps.rotation, diff.X, diff.Y);
                        term.GraphProps.origin.Y += diff.Y;
                        FTObject.RotateCoordinate(0, 360.0 - term.GraphProps.rotation, diff.X, diff.Y);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the first matching "link-type" and "link-descr" entries of the style onto
        /// label_con. A null style leaves the connector untouched.
        /// </summary>
        private static void _f2ed7_(FTComponent comp, ComponentLibrary.ComponentClass style, FTConnector label_con)
        {
            if (style != null)
            {
                int i = 0;
                string value;

                // Values are fetched by running index until _f1997_ returns null. Example: two
                // "link-type" entries are read at indexes 0 and 1, and index 2 ends the loop.
                while ((value = style._f1997_("link-type", i++)) != null)
                {
                    // Each value must have the form "connector:text". A value without a colon, or
                    // with more than one, yields a split length other than 2 and is skipped.
                    string[] split = value.Split(':');

                    // The part before the colon is resolved on comp with _f2ae4_, and the value
                    // applies only if it resolves to label_con itself.
                    if (split.Length == 2 && comp._f2ae4_(split[0]) == label_con)
                    {
                        // The _c144_ holder is created on first use, and an existing one is kept,
                        // so the type set here survives the description pass below.
                        if (label_con._f2b00_ == null) label_con._f2b00_ = new FTConnector._c144_();

                        label_con._f2b00_._f8e1_ = split[1];
                        break;
                    }
                }

                // The index is reset so that the "link-descr" scan starts again from the first
                // entry.
                i = 0;

                while ((value = style._f1997_("link-descr", i++)) != null)
                {
                    string[] split = value.Split(':');

                    if (split.Length == 2 && comp._f2ae4_(split[0]) == label_con)
                    {
                        if (label_con._f2b00_ == null) label_con._f2b00_ = new FTConnector._c144_();

                        label_con._f2b00_.description = split[1];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every Text primitive from all layers of comp and keeps the remaining primitives
        /// in their original order.
        /// </summary>
        private static void _f2ed8_(FTComponent comp)
        {
            foreach (FTComponent.ComponentGraphics.GraphicsLayer item in comp.GraphProps.Layers)
            {
                List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> kept = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();

                foreach (FTComponent.ComponentGraphics.GraphicsLayer.Primitive graphic in item.Primitives)
                {
                    if (graphic.ShapeKind != FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Text)
                    {
                        kept.Add(graphic);
                    }
                }

                // The filtered list replaces the layer's primitives. A layer holding only text
                // ends up with an empty list.
                item.SetPrimitives(kept);
            }
        }

        /// <summary>
        /// Groups connectors by designation in a caller-owned map. A null or empty designation is
        /// ignored.
        /// </summary>
        private static void _f2ed9_(Dictionary<string, List<FTConnector>> connectorsByDesignation, FTConnector con)
        {
            if (!string.IsNullOrEmpty(con.designation))
            {
                string connDesg = con.designation;

                // The first connector of a designation creates its list, and later ones are
                // appended. Passing the same connector twice stores it twice.
                if (connectorsByDesignation.ContainsKey(connDesg))
                {
                    connectorsByDesignation[connDesg].Add(con);
                }
                else
                {
                    connectorsByDesignation.Add(connDesg, new List<FTConnector>() { con });
                }
            }
        }

        /// <summary>
        /// Returns null for every input; attrib is not read.
        /// </summary>
        private static string _f2edb_(string attrib)
        {
            return null;
        }

        /// <summary>
        /// Loads every *.pic file in the folder as one component. A missing folder returns null,
        /// and a folder with no such files returns an empty list.
        /// </summary>
        public static FTCircuit.ComponentList<FTComponent> LoadPicComponents(string path)
        {
            FTCircuit.ComponentList<FTComponent> result = new FTCircuit.ComponentList<FTComponent>();
            // One buffer is shared by all files. count restarts at 0 for each file, and a drawing
            // with more than 100000 primitives runs past its end and throws.
            FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] graphics = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[100000];

            // The parser uses '.' as the decimal separator whatever the machine's culture is, so
            // "12.5" parses as twelve and a half everywhere.
            NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
            nfi.NumberDecimalSeparator = ".";

            // Nothing here catches exceptions, so a malformed number in any file aborts the whole
            // load.
            if (!Directory.Exists(path)) return null;
            string[] names = Directory.GetFiles(path, "*.pic");
            if (names == null) return null;

            foreach (string name in names)
            {
                In.Open(name);
                string line = In.ReadLine();

                char[] spearators = new char[1];
                spearators[0] = ' ';
                // Fields are split on single spaces, so two spaces in a row give an empty field,
                // which fails to parse.
                string[] words = line.Split(spearators);

                // The header holds length, height and the reference point w_x, w_y, in that order.
                double length = double.Parse(words[0], nfi);
                double height = double.Parse(words[1], nfi);
                double w_x = double.Parse(words[2], nfi);
                double w_y = double.Parse(words[3], nfi);
                // dx and dy are half the extent. Every drawn coordinate gets w_x - dx or w_y - dy
                // added, so file coordinates are measured from the box corner and w_x, w_y become
                // its centre. Example: length 20, w_x 50, file x 0 gives 40.
                double dx = length / 2;
                double dy = height / 2;

                int count = 0;
                double stroke = SharedResources._f252d_;

                while (In._f2e76_)
                {
                    line = In.ReadLine();

                    char[] seps = new char[1];
                    seps[0] = ' ';
                    string[] wrds = line.Split(seps);

                    if (wrds.Length >= 5 && wrds[0] == "LINE")
                    {
                        // Lines with an unknown keyword or too few fields match no branch and are
                        // skipped.
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double x2 = double.Parse(wrds[3], nfi) + w_x - dx;
                        double y2 = double.Parse(wrds[4], nfi) + w_y - dy;
                        PointD p1 = new PointD(x1, y1);
                        PointD p2 = new PointD(x2, y2);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        // The four line kinds differ only in their LineStyle. All of them use
                        // black, the shared stroke width and no caps.
                        graphics[count++].AddLine(p1, p2, stroke, Color.Black, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else if (wrds.Length >= 5 && wrds[0] == "DASHEDLINE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double x2 = double.Parse(wrds[3], nfi) + w_x - dx;
                        double y2 = double.Parse(wrds[4], nfi) + w_y - dy;
                        PointD p1 = new PointD(x1, y1);
                        PointD p2 = new PointD(x2, y2);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        graphics[count++].AddLine(p1, p2, stroke, Color.Black, LineStyle.STY_DASH, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else if (wrds.Length >= 5 && wrds[0] == "DOTTEDLINE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double x2 = double.Parse(wrds[3], nfi) + w_x - dx;
                        double y2 = double.Parse(wrds[4], nfi) + w_y - dy;
                        PointD p1 = new PointD(x1, y1);
                        PointD p2 = new PointD(x2, y2);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        graphics[count++].AddLine(p1, p2, stroke, Color.Black, LineStyle.STY_DOT, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else if (wrds.Length >= 5 && wrds[0] == "DASHDOTTEDLINE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double x2 = double.Parse(wrds[3], nfi) + w_x - dx;
                        double y2 = double.Parse(wrds[4], nfi) + w_y - dy;
                        PointD p1 = new PointD(x1, y1);
                        PointD p2 = new PointD(x2, y2);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        graphics[count++].AddLine(p1, p2, stroke, Color.Black, LineStyle.STY_DASHDOT, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else if (wrds.Length >= 4 && wrds[0] == "CIRCLE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double rad = double.Parse(wrds[3], nfi);
                        PointD p = new PointD(x1, y1);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        // Radii are taken as written and never offset; only centre points are
                        // shifted.
                        graphics[count++]._f27b2_(p, rad, stroke, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, true);
                    }
                    else if (wrds.Length >= 5 && wrds[0] == "FILLEDCIRCLE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double rad = double.Parse(wrds[3], nfi);
                        PointD p = new PointD(x1, y1);
                        // The fifth field is a colour index, parsed without nfi and mapped through
                        // _f2e8a_. The result is used for both the outline and the fill.
                        int color_index = int.Parse(wrds[4]);
                        Color c = _f2e8a_(color_index);
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        graphics[count++]._f27b2_(p, rad, stroke, c, c, LineStyle.STY_STDLINE, true);
                    }
                    else if (wrds.Length >= 9 && wrds[0] == "POLYLINE")
                    {
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double x2 = double.Parse(wrds[3], nfi) + w_x - dx;
                        double y2 = double.Parse(wrds[4], nfi) + w_y - dy;
                        double x3 = double.Parse(wrds[5], nfi) + w_x - dx;
                        double y3 = double.Parse(wrds[6], nfi) + w_y - dy;
                        double x4 = double.Parse(wrds[7], nfi) + w_x - dx;
                        double y4 = double.Parse(wrds[8], nfi) + w_y - dy;
                        PointD p1 = new PointD(x1, y1);
                        PointD p2 = new PointD(x2, y2);
                        PointD p3 = new PointD(x3, y3);
                        PointD p4 = new PointD(x4, y4);
                        Color c = Color.Black;
                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        // A POLYLINE always carries four points. When the last two almost
                        // coincide, the fourth is dropped and a three-point polyline is stored.
                        if (FTCompare.AlmostEqual(p3, p4))
                            graphics[count++]._f27af_(new PointD[] { p1, p2, p3 }, stroke, c, c, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                        else
                            graphics[count++]._f27af_(new PointD[] { p1, p2, p3, p4 }, stroke, c, c, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);
                    }
                    else if (wrds.Length >= 6 && wrds[0] == "ARC")
                    {
                        // For an arc, only the centre is shifted. Radius, start and sweep are
                        // passed through unchanged.
                        double x1 = double.Parse(wrds[1], nfi) + w_x - dx;
                        double y1 = double.Parse(wrds[2], nfi) + w_y - dy;
                        double rad = double.Parse(wrds[3], nfi);
                        double start = double.Parse(wrds[4], nfi);
                        double sweep = double.Parse(wrds[5], nfi);
                        PointD p = new PointD(x1, y1);

                        graphics[count] = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
                        graphics[count++]._f27b4_(p, rad, start, sweep, stroke, Color.Black, Color.Transparent, LineStyle.STY_STDLINE, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
                    }
                }

                In.Close();

                FTComponent c1 = new FTComponent(FTObject.ObjectType.NA);
                // The component name is the text after the last backslash. With no backslash,
                // LastIndexOf gives -1 and the whole path is kept; forward slashes are not split.
                c1._f26ac_ = name.Substring(name.LastIndexOf('\\') + 1);
                c1.GraphProps.origin = new PointD(w_x, w_y);
                c1.GraphProps.extent = new SizeD(length, height);
                // Only the first count entries of the shared buffer are passed. Entries past count
                // left by an earlier, larger file are not passed.
                c1.GraphProps.AddPrimitives(graphics, 0, count);
                result.Add(c1);
            }

            return result;
        }

        /// <summary>
        /// Returns null when the file is missing or empty, or when any step throws. Otherwise it
        /// returns a project holding every circuit whose path could be resolved.
        /// </summary>
        public static FTProject OpenFromIni(string path, ComponentLibrary Kb, string _f2567_, _c1ca_.SetProgressBarValueDelegate set_progress_val)
        {
            try
            {
                if (File.Exists(path))
                {
                    // Lines are decoded with Encoding.Default, the system's default encoding.
                    string[] content = File.ReadAllLines(path, Encoding.Default);

                    if (content.Length > 0)
                    {
                        string projName = null;
                        string user = null;
                        string client = null;
                        string projPath = Path.GetDirectoryName(path);
                        ArrayList circuitPaths = new ArrayList(content.Length);

                        ForeignCircuitParser._f2ede_ section = ForeignCircuitParser._f2ede_.None;

                        foreach (string line in content)
                        {
                            string trimLine = line;

                            // One leading quote and one trailing quote are stripped, so
                            // "\"a.ctx\"" becomes a.ctx.
                            if (trimLine.StartsWith("\"")) trimLine = trimLine.Remove(0, 1);
                            if (trimLine.EndsWith("\"")) trimLine = trimLine.Remove(trimLine.Length - 1);

                            // Lines are handled by a small state machine. After [DESCRIPTION], the
                            // next three lines are the project name, user and client, in that
                            // order; after that the state returns to None.
                            if (section == ForeignCircuitParser._f2ede_._e1ac_)
                            {
                                projName = trimLine;
                                section = ForeignCircuitParser._f2ede_._e1ad_;
                            }
                            else if (section == ForeignCircuitParser._f2ede_._e1ad_)
                            {
                                user = trimLine;
                                section = ForeignCircuitParser._f2ede_._e1ae_;
                            }
                            else if (section == ForeignCircuitParser._f2ede_._e1ae_)
                            {
                                client = trimLine;
                                section = ForeignCircuitParser._f2ede_.None;
                            }
                            else if (section == ForeignCircuitParser._f2ede_.Circuits)
                            {
                                // Circuit paths are tried in order: as written, then relative to
                                // the ini's folder with leading slashes removed, then the bare
                                // file name in that folder, then relative to _f2567_. A path that
                                // matches none is dropped silently.
                                if (File.Exists(trimLine)) circuitPaths.Add(trimLine);
                                else
                                {
                                    if (trimLine.StartsWith(@"\") || trimLine.StartsWith("/")) trimLine = trimLine.TrimStart(new char[] { '\\', '/' });

                                    string newPath = Path.Combine(projPath, trimLine);

                                    if (File.Exists(newPath)) circuitPaths.Add(newPath);
                                    else
                                    {
                                        newPath = Path.Combine(projPath, Path.GetFileName(trimLine));

                                        if (File.Exists(newPath)) circuitPaths.Add(newPath);
                                        else
                                        {
                                            newPath = Path.Combine(_f2567_, trimLine);

                                            if (File.Exists(newPath)) circuitPaths.Add(newPath);
                                        }
                                    }
                                }
                            }

                            // Section headers are tested after a line's content is handled, so a
                            // header line is never stored as data.
                            if (trimLine == "[DESCRIPTION]") section = ForeignCircuitParser._f2ede_._e1ac_;
                            else if (trimLine == "[CIRCUIT DIAGRAMS]") section = ForeignCircuitParser._f2ede_.Circuits;
                            else if (trimLine.StartsWith("["))
                            {
                                // Any other bracketed line ends parsing altogether, so entries
                                // after an unknown section are never read.
                                break;
                            }
                        }

                        int progress = 0;

                        if (set_progress_val != null)
                        {
                            // Progress is reported once as 0 before loading and again after each
                            // circuit, using integer division. Example: four circuits report 0,
                            // 25, 50, 75 and 100; with none, only 0 is reported.
                            int val = circuitPaths.Count < 1 ? 0 : (progress * 100) / circuitPaths.Count;

                            set_progress_val(val);

                            progress++;
                        }

                        FTTreeNode header = new FTTreeNode(null);
                        header._f2ad1_ = new List<FTComponent.ComponentAttribute>(3);

                        // Only a non-empty user or client becomes a header attribute, each with an
                        // empty third argument.
                        if (user != null && user.Length > 0) header._f2ad1_.Add(new FTComponent.ComponentAttribute("User", user, ""));
                        if (client != null && client.Length > 0) header._f2ad1_.Add(new FTComponent.ComponentAttribute("Client", client, ""));

                        List<FTCircuit> circuits = new List<FTCircuit>(circuitPaths.Count);

                        // Circuits are built in the order they were listed, each with the same
                        // library Kb.
                        foreach (string circuitPath in circuitPaths)
                        {
                            FTCircuit c = new FTCircuit(circuitPath, Kb);

                            if (c != null) circuits.Add(c);

                            if (set_progress_val != null)
                            {
                                int val = circuitPaths.Count < 1 ? 0 : (progress * 100) / circuitPaths.Count;

                                set_progress_val(val);

                                progress++;
                            }
                        }

                        header.Circuits = circuits;

                        FTProject proj = new FTProject(header);
                        proj.file_name = path;

                        // A non-empty project name becomes the tree text; otherwise the text
                        // FTProject set is kept.
                        if (projName != null && projName.Length > 0) proj.ProjectTree.text = projName;

                        return proj;
                    }
                }
            }
            catch { }

            // This null is also what any exception swallowed above produces.
            return null;
        }
        #endregion

        #region FP5
        /// <summary>
        /// Builds one component per layer of the template, keyed by the layer's name. A duplicate
        /// layer name makes Dictionary.Add throw.
        /// </summary>
        private static Dictionary<string, FTComponent> SetupTemplateComps(FTComponent lib_wnd_SymbolTemplate)
        {
            Dictionary<string, FTComponent> result = new Dictionary<string, FTComponent>();

            foreach (FTComponent.ComponentGraphics.GraphicsLayer item in lib_wnd_SymbolTemplate.GraphProps.Layers)
            {
                FTComponent comp = new FTComponent(FTObject.ObjectType.Component);
                comp.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[1];

                // The layer is cloned so that later changes to the new component do not touch the
                // template layer.
                FTComponent.ComponentGraphics.GraphicsLayer layer_clone = item.Clone(true, true);
                comp.GraphProps.Layers[0] = layer_clone;

                // The reference is reset to zero before the extent is measured, so the component's
                // extent is the width and height of the layer's real bounds.
                layer_clone.reference_x = layer_clone.reference_y = 0;
                RectangleD bounds = layer_clone.GetRealExtent();
                comp.GraphProps.extent = new SizeD(bounds.Width, bounds.Height);

                result.Add(item.name, comp);
            }

            return result;
        }

        /// <summary>
        /// Rebuilds a cylinder component from the template layers, chosen by its parameters and
        /// attributes. Any exception ends the method, leaving comp in whatever state it reached.
        /// </summary>
        private static void _f2ee0_(FTComponent comp, FTComponent lib_wnd_SymbolTemplateCyl, FTCircuit.ComponentList<FTComponent> circ_comps)
        {
            try
            {
                string label_con_name = null;
                PointD label_con_point = new PointD();

                // Finds the first pneumatic or hydraulic connector across all layers and records
                // its mapping name and position. The layer holding it is renamed "CON".
                foreach (FTComponent.ComponentGraphics.GraphicsLayer item in comp.GraphProps.Layers)
                {
                    bool con_found = false;

                    if (item.Connectors != null)
                    {
                        foreach (FTConnector con in item.Connectors)
                        {
                            if (con._f1d51_ == FTObject.MediumType.Pneumatic || con._f1d51_ == FTObject.MediumType.Hydraulic)
                            {
                                label_con_name = con.MoGateMapping;
                                label_con_point = con.Center;

                                item.name = "CON";
                                con_found = true;
                                break;
                            }
                        }
                    }

                    if (con_found) break;
                }

                // A template name missing from templs throws KeyNotFoundException here or below,
                // which the outer catch swallows.
                Dictionary<string, FTComponent> templs = SetupTemplateComps(lib_wnd_SymbolTemplateCyl);

                bool da = false;
                bool sa = false;
                bool fa = false;
                bool spring_left = false;
                bool spring_right = false;
                bool damping_left = false;
                bool damping_left_adj = false;
                bool damping_mid_adj = false;
                FTComponent templ_middle = null;
                FTComponent templ_pistonRod = null;
                FTComponent templ_psView = templs["PRS_1"];

                // The kind is decided in this order: double-acting by name or by both side
                // connectors, single-acting by name or by the right connector alone, and otherwise
                // fa.
                if (comp._f261a_.MoName.EndsWith("CylinderDA") || (comp._f261a_._f2a07_("connector_left") && comp._f261a_._f2a07_("connector_right"))) da = true;
                else if (comp._f261a_.MoName.EndsWith("CylinderSA_SE") || comp._f261a_._f2a07_("connector_right")) sa = true;
                else fa = true;

                int cylNumber;
                // Without a readable cylNumber the method returns early; by then the only change
                // is the layer renamed above.
                if (!comp._f261a_._f2a09_("cylNumber", out cylNumber)) return;
                bool rod_left = comp._f261a_._f2a07_("rod_left");
                bool rod_right = comp._f261a_._f2a07_("rod_right");

                // A cylNumber of 0 uses the CT_S_0 rod template, no PRS_1 view, and then stores
                // cylNumber as 1.
                if (cylNumber == 0)
                {
                    templ_pistonRod = templs["CT_S_0"];
                    templ_psView = null;
                    comp._f261a_.SetParameter("cylNumber", 1);
                }
                else if (cylNumber == 2)
                {
                    // For cylNumber 2, the two-rod template is chosen only when both rod_left and
                    // rod_right hold. Any value other than 0 or 2 uses the CT_S templates.
                    if (rod_left && rod_right) templ_pistonRod = templs["CT_T_2_2"];
                    else templ_pistonRod = templs["CT_T_1"];
                }
                else
                {
                    if (rod_left && rod_right) templ_pistonRod = templs["CT_S_2"];
                    else templ_pistonRod = templs["CT_S_1"];
                }

                // Each flag holds only when the attribute is exactly "T".
                bool sensing = comp._f2ac7_("SENSING") == "T";
                bool coupling = comp._f2ac7_("COUPLING") == "T";
                bool sledge = comp._f2ac7_("SLEDGE") == "T";

                // SENSING, COUPLING and SLEDGE pick PS_2 to PS_5. Every other combination, for
                // example COUPLING alone or all three, falls back to PS_1.
                if (sensing && !coupling && !sledge) templ_middle = templs["PS_2"];
                else if (sensing && coupling && !sledge) templ_middle = templs["PS_3"];
                else if (!sensing && !coupling && sledge) templ_middle = templs["PS_4"];
                else if (sensing && !coupling && sledge) templ_middle = templs["PS_5"];
                else templ_middle = templs["PS_1"];

                if (comp._f261a_._f2a07_("spring_left")) spring_left = true;
                if (comp._f261a_._f2a07_("spring_right")) spring_right = true;
                if (comp._f261a_._f2a07_("damping_left")) damping_left = true;
                if (comp._f2ac7_("DAMPING_ADJ_L") == "T") damping_left_adj = true;

                // A missing xStart or xMax, or one that is not an FTParameterReal, throws and ends
                // the method through the outer catch.
                ComponentLibrary.ComponentClass.FTParameterReal fp_xStart = (ComponentLibrary.ComponentClass.FTParameterReal)comp._f261a_._f9b9_("xStart");
                ComponentLibrary.ComponentClass.FTParameterReal fp_xMax = (ComponentLibrary.ComponentClass.FTParameterReal)comp._f261a_._f9b9_("xMax");

                // Both travel limits are passed in MoUnit values, together with the flags and
                // templates chosen above.
                comp._f853_(circ_comps, true, fp_xStart.GetMoUnitValue(), fp_xMax.GetMoUnitValue(),
                    fa, sa, da, spring_left, spring_right, damping_left, damping_left_adj, damping_mid_adj,
                    templ_pistonRod, templ_middle, templ_psView);

                comp.DKI.sym_name = "CONFCYL";
                if (comp._f2ac6_ == null) comp._f2ac6_ = new FTComponent._c134_();
                comp._f2ac6_._fe85_ = "cylinder";

                // When a fluid connector was recorded, the rebuilt component is moved so that the
                // connector of the same name sits where the old one was. Example: old (100,50) and
                // new (90,50) shift the origin by (10,0).
                if (label_con_name != null)
                {
                    FTConnector label_con = comp._f2ae4_(label_con_name);

                    if (label_con != null)
                    {
                        comp.GraphProps.origin.Offset(label_con_point.X - label_con.Center.X, label_con_point.Y - label_con.Center.Y);
                        comp.GraphProps._f2711_();
                    }
                }

                // For each connected connector, _f2697_ is called on whichever side of the pair
                // owns the line, this one or its partner.
                foreach (FTConnector con in comp)
                {
                    if (con.connection != null)
                    {
                        FTConnector target_con = con;
                        if (con.line == null) target_con = con.connection;

                        if (target_con.line != null) target_con.line._f2697_();
                    }
                }

                // After the rebuild, _f2a49_ is called on the topmost group when the component
                // belongs to a group.
                if (comp.GroupParent != null) comp.GetTopGroupParent()._f2a49_();

                // When _f2a2c_ holds, F_B, F_M and F_V are set from d_piston. m_cyl is set from
                // _fb95_ only when _f2a2b_ holds as well.
                if (comp._f2a2c_)
                {
                    double d_piston;
                    comp._f261a_._f2a08_("d_piston", out d_piston);

                    if (comp._f2a2b_)
                    {
                        double d_rod;
                        comp._f261a_._f2a08_("d_rod", out d_rod);

                        int fixed_cyl;
                        comp._f261a_._f2a09_("cylNumber", out fixed_cyl);

                        double xMax;
                        comp._f261a_._f2a08_("xMax", out xMax);

                        // cylNumber is read again here, after the possible
                        // SetParameter("cylNumber", 1) above.
                        double mass = FTConvert._fb95_(d_piston, d_rod, fixed_cyl, rod_left, rod_right, xMax);
                        comp._f261a_.SetParameter("m_cyl", mass);
                    }

                    comp._f261a_.SetParameter("F_B", FTConvert._fb92_(d_piston));
                    comp._f261a_.SetParameter("F_M", FTConvert._fb93_(d_piston));
                    comp._f261a_.SetParameter("F_V", FTConvert._fb94_(d_piston));
                }

                // When _f2a28_ holds, m_cyl comes from _fb9b_ and dp_ref, F_stat, v_ref and F_ref
                // are all set from d_piston.
                if (comp._f2a28_)
                {
                    double d_piston;
                    comp._f261a_._f2a08_("d_piston", out d_piston);

                    double d_rod;
                    comp._f261a_._f2a08_("d_rod", out d_rod);

                    int fixed_cyl;
                    comp._f261a_._f2a09_("cylNumber", out fixed_cyl);

                    double xMax;
                    comp._f261a_._f2a08_("xMax", out xMax);

                    double mass = FTConvert._fb9b_(d_piston, d_rod, fixed_cyl, rod_left, rod_right, xMax);
                    comp._f261a_.SetParameter("m_cyl", mass);

                    comp._f261a_.SetParameter("dp_ref", FTConvert._fb97_(d_piston));
                    comp._f261a_.SetParameter("F_stat", FTConvert._fb98_(d_piston));
                    comp._f261a_.SetParameter("v_ref", FTConvert._fb99_(d_piston));
                    comp._f261a_.SetParameter("F_ref", FTConvert._fb9a_(d_piston));
                }

                // The areas are set only when both diameters can be read. Any error in this step
                // is swallowed by the inner catch.
                if (comp._f2a2b_ || comp._f2a28_)
                {
                    try
                    {
                        double d_piston, d_rod;

                        if (comp._f261a_._f2a08_("d_piston", out d_piston) && comp._f261a_._f2a08_("d_rod", out d_rod))
                        {
                            // Areas use pi times d squared over 4. Example: d_piston 0.04 and
                            // d_rod 0.016 give A_piston about 0.0012566 and A_ring about
                            // 0.0010556.
                            double area_piston = d_piston * d_piston / 4.0 * Math.PI;
                            double area_rod = d_rod * d_rod / 4.0 * Math.PI;

                            comp._f261a_.SetParameter("A_piston", area_piston);
                            comp._f261a_.SetParameter("A_ring", area_piston - area_rod);
                        }
                    }
                    catch { }
                }
            }
            catch { } //invalid template
        }
        #endregion
    }
}
