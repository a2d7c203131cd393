/*
 * Builds or refreshes generated table graphics in a circuit's component list: switching-element
 * tables attached to connectors, and terminal assignment diagrams bound to a terminal strip. Both
 * builders first gather tab-separated row strings from the model. They then stream an XML template
 * line by line into a MemoryStream, replacing its styles section and adding table scaling and
 * data. The stream is converted with FTTable.TableIO, loaded into a temporary circuit through
 * FTFileIO and passed to _f2231_ together with a shared newTables list. Failures of a single
 * component are swallowed, while a pending worker cancellation returns null instead of the list.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GalriVia;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Security;
using System.Text.RegularExpressions;

namespace GalriVia
{
    /// <summary>
    /// Schaltung - Stellt einen logischen Block von Komponenten dar. z.B. Hauptstromkreis.
    /// </summary>
    public partial class FTCircuit
    {
        #region FTCircuit Methods

        /// <summary>
		/// Erstellt, aktualisiert die Tabelle der Schaltelemente.
		/// </summary>
		private static ComponentList<FTComponent> _f2232_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable objectsById, SharedResources.LanguageColumn language, double fontSize, BackgroundWorker worker)
        {
            // The outer catch swallows any failure, so the caller still gets comps back, possibly
            // with only part of the tables refreshed.
            try
            {
				// Collects table components created in this call; they are appended to comps only
				// after both loops have finished.
				ComponentList<FTComponent> newTables = new ComponentList<FTComponent>();
				// One flag decides both whether existing tables are shown and whether missing
				// tables are created at all.
				bool showTables = ref_circ._f200b_;

				foreach (FTComponent comp in comps)
                {
                    try
                    {
						// Only components whose _f2ac6_ is set with _f2a10_ true qualify, and
						// their connector from _f2ae5_ must have medium type _e1d4_.
						if (comp._f2ac6_ != null && comp._f2ac6_._f2a10_)
						{
							FTConnector connector = comp._f2ae5_();
							if (connector != null && connector._f1d51_ == FTObject.MediumType._e1d4_)
                            {
								FTComponent table = connector._f2b02_;
								if (table != null)
								{
									// A negative origin coordinate marks a table that was never
									// placed; it is positioned through _f2057_ relative to the
									// owning component and then moved 30 units to the left.
									if (table.GraphProps.origin.X < 0 || table.GraphProps.origin.Y < 0)
									{
										table.GraphProps.origin = _f2057_(comps, comp, 0.5, 1, 0, 20, 0, 1);
										table.GraphProps.origin.X -= 30;
									}
									// Existing tables are never deleted here, only shown or hidden
									// according to the circuit flag.
									table.GraphProps.visible = showTables;
								}
								else if (showTables)
								{
									// A new table starts with a placeholder 10 by 10 extent; its
									// real content is produced when a later call fills it, because
									// the content loop below runs over comps and not over
									// newTables.
									table = new FTComponent(FTObject.ObjectType.Table);
									table.GraphProps.origin = _f2057_(comps, comp, 0.5, 1, 0, 20, 0, 1);
									table.GraphProps.origin.X -= 30;
									table.GraphProps.extent.Width = 10;
									table.GraphProps.extent.Height = 10;
									// With KeepOwnLayer the table shares the layer of its
									// component; otherwise it goes to the circuit's active layer.
									table.GraphProps.layer = ref_circ.KeepOwnLayer ? comp.GraphProps.layer : ref_circ.ActiveLayer;
									// The text is the component designation followed by a fixed
									// suffix, e.g. designation "K1" gives
									// "K1SwitchingElementsTable".
									string[] texts = { comp.designation + "SwitchingElementsTable" };
									table.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(texts, "Arial", fontSize, FontStyle.Regular, 0, Color.Black, FTComponent.ComponentGraphics.HorizontalAlign.Center, FTComponent.ComponentGraphics.VerticalAlign.Top, FTComponent.ComponentGraphics.FTTextBox.TextType.SwitchingElementsTable);
									// _fadd_ later drives the table scale as _fadd_ / 8, so the
									// chosen font size directly sets the table size.
									table.GraphProps.text_box.SwitchingElementsTable._fadd_ = fontSize;
									table.GraphProps.text_box._f276c_ = new long[] { connector.ID };
									newTables.Add(table);
									// The link is set in both directions; the content loop reaches
									// the source component through OwnerObject.
									connector._f2b02_ = table;
									table.OwnerObject = connector;
								}
							}
						}
                    }	
                    catch { }
                }

                //Inhalte bestimmen
                foreach (FTComponent tableComp in comps)
                {
                    try
                    {
                        // Content is rebuilt only for visible components whose text box carries a
                        // switching-element table and has _f26d1_ set.
                        if (tableComp.GraphProps.visible && tableComp.GraphProps.text_box != null && tableComp.GraphProps.text_box._f26d1_ && tableComp.GraphProps.text_box.SwitchingElementsTable != null)
                        {
                            // Cancellation is checked once per table; returning null here drops
                            // newTables without adding them to comps.
                            if (worker != null && worker.CancellationPending) return null;

                            _cff_ elementsTable = tableComp.GraphProps.text_box.SwitchingElementsTable;
                            List<string> cons = new List<string>();
							// If the owner is not a connector, cons stays empty and the template
							// is written without a contacts block.
							object source = tableComp.OwnerObject;
							if (source is FTConnector)
							{
								FTConnector conn = (FTConnector)source;
								FTComponent sourceComp = conn.component;
								if (sourceComp._f2acf_ != null && sourceComp._f2acf_._f2a80_ != null)
								{
									int count = 0;
									foreach (FTComponent._c138_._c139_ entry in sourceComp._f2acf_._f2a80_)
									{
										//Pins sinnvoll darstellen
										string sortKey = entry.pin1.ToLower();
										int result;
										// Numeric pin names are zero-padded to eight digits so the
										// later string sort orders them by value: "2" becomes
										// "00000002" and sorts before "10" as "00000010"; other
										// pins keep their lower-case text.
										if (int.TryParse(sortKey, out result)) sortKey = string.Format("{0:D8}", result);

										string num = entry.pin1;
										string con = entry.pin2;
										string name = entry.pin3;
										string layer = entry._f2a7f_;
										string layer_refs = entry._fccf_;

										// Row fields: 0 sort key, 1 designation, 2 layer_refs, 3
										// pin1, 4 pin2, 5 pin3, 6 layer, 7 entry._f7c_; the writer
										// below maps fields 2, 6 and 7 to the attributes type,
										// link and link-refs.
										string row = sortKey + "\t" + _f223a_(sourceComp.designation) + "\t" + _f223a_(layer_refs) + "\t" + num + "\t" + con + "\t" + name + "\t" + layer + "\t" + entry._f7c_;
										// The row values are pasted unchanged into XML attributes
										// later, so angle brackets are turned into hyphens, e.g.
										// "A<B" becomes "A-B".
										row = row.Replace("<", "-");
										row = row.Replace(">", "-");

										cons.Add(row);
										count++;
									}
									// A source component without any entries gets its table hidden
									// and is skipped before any template work.
									if (count < 1)
									{
										cons.Add("zzz\t" + sourceComp.designation + "\t" + FTConst._f2f9e_ + "\t#\t#\t#\t#");
										tableComp.GraphProps.visible = false;
										continue;
									}
								}
								else
								{
									// Without table data on the source component, the table is
									// hidden and skipped the same way.
									tableComp.GraphProps.visible = false;
									continue;
								}
							}

							// Sorting on the whole string effectively sorts on the leading key
							// field, giving pin order.
							cons.Sort();

							// Absolute values are used, so a negative _f0_ or _f1_ still yields a
							// positive export scale.
							double ncs = Math.Abs(tableComp.GraphProps._f0_);
							double nhs = Math.Abs(tableComp.GraphProps._f1_);

							string templatePath = Path.Combine(SharedResources._f257e_, "contact-image.xml");
							// The whole template is read into memory; lineIndex walks it, and only
							// the plain-line branch can end the loop.
							string[] lines = SharedResources._f258b_(templatePath);

							int lineIndex = 0;
							FTCircuit ccct = null;

							using (MemoryStream ms = new MemoryStream())
							{
								using (StreamWriter wrs = new StreamWriter(ms))
								{
									// While skipStyles is set, every template line up to and
									// including the closing section tag is dropped, so the
									// template's own styles are replaced by the generated ones.
									bool skipStyles = false;
									while (true)
									{
										string line = lines[lineIndex];
										if (skipStyles && line.Contains("</section>"))
										{
											skipStyles = false;
                                            lineIndex++;
                                        }
										else if (skipStyles || line.Contains("<section type=\"styles\""))
                                        {
											skipStyles = true;
											lineIndex++;
										}
										else
										{
											if (line.Contains("~"))
											{
												// Only the first "~word" token on a line is
												// translated here through TransProg, unlike the
												// diagram builder, which translates every token.
												Match m = Regex.Match(line, @"(~\w*)");
												if (m.Success && m.Groups.Count > 1) line = line.Replace(m.Groups[1].ToString(), SharedResources.TransProg(m.Groups[1].ToString()));
											}
											// The generated styles section is written immediately
											// before the tables section; colours are written as
											// eight-digit ARGB hex, e.g. opaque black gives
											// "#FF000000".
											if (line.Contains("<section type=\"tables\""))
											{
												wrs.WriteLine("<section type=\"styles\">");
												StringBuilder sb = new StringBuilder();

												// Style height is fixed at 8; the real size comes
												// from the exp-scale attributes added to the table
												// tag.
												wrs.Write("<style name=\"link\" ");
												sb.Append("font=\"" + elementsTable.font_name + "\" ");
												sb.Append("height=\"8\" ");
												sb.Append("style=\"" + FTFileIO._f3746_(elementsTable._fade_) + "\" ");
												sb.Append("color=\"" + String.Format("#{0:X8}", elementsTable._fadf_.ToArgb()) + "\" ");
												sb.Append("grid-color=\"" + String.Format("#{0:X8}", elementsTable._fae0_.ToArgb()) + "\" ");
												wrs.Write(sb);
												wrs.WriteLine("/>");

												sb = new StringBuilder();
												wrs.Write("<style name=\"conn-descr\" ");
												sb.Append("font=\"" + elementsTable.font_name + "\" ");
												sb.Append("height=\"8\" ");
												sb.Append("style=\"" + FTFileIO._f3746_(elementsTable._fade_) + "\" ");
												sb.Append("color=\"" + String.Format("#{0:X8}", elementsTable._fadf_.ToArgb()) + "\" ");
												sb.Append("grid-color=\"" + String.Format("#{0:X8}", elementsTable._fae0_.ToArgb()) + "\" ");
												wrs.Write(sb);
												wrs.WriteLine("/>");

												wrs.WriteLine("</section>");
												wrs.WriteLine(line);

												lineIndex++;
											}
											else if (line.Contains("<table "))
                                            {
												SizeF cellSize = new SizeF((float)elementsTable._fadd_, (float)elementsTable._fadd_);
												double cellSpace = 1;
                                                double lineSpace = 1;
                                                // With a font size of 12, scale is 1.5; if ncs is 1,
                                                // exp-scale-x becomes 1.5.
                                                double scale = elementsTable._fadd_ / 8;
												// The number formatting uses the format provider
												// SharedResources._f3a_, so the decimal separator
												// follows that provider.
												line = line.Replace("<table ", "<table " + string.Format(SharedResources._f3a_, "exp-scale-x=\"{0}\" exp-scale-y=\"{1}\" line-space=\"{2}\" cell-space=\"{3}\" ", ncs * scale, nhs * scale, lineSpace, cellSpace));
												wrs.WriteLine(line);

												// Contacts are written right after the table opening
												// tag; rows with eight fields or fewer are skipped.
												if (cons != null && cons.Count > 0)
												{
													wrs.WriteLine("<contacts>");
													for (int lln = 0; lln < cons.Count; lln++)
													{
														string[] props = cons[lln].Split('\t');
														if (props.Length > 7) wrs.WriteLine("<contact type=\"" + props[2] + "\" pin1=\"" + props[3] + "\" pin2=\"" + props[4] + "\" pin3=\"" + props[5] + "\" link=\"" + props[6] + "\" link-refs=\"" + props[7] + "\" />");
													}
													wrs.WriteLine("</contacts>");
												}

												lineIndex++;
											}
											else
											{
												wrs.WriteLine(line);
												if (++lineIndex >= lines.Length) break;
											}
										}
									}
									// The writer buffers its output; without this flush the stream
									// would be missing its tail when it is rewound and converted.
									wrs.Flush();

									try
									{
										// The conversion must happen inside the writer's using
										// block, because disposing the writer also closes the
										// memory stream.
										ms.Position = 0;

										FTTable.TableIO converter = new FTTable.TableIO();
										// A null result from the converter leaves ccct null, so
										// nothing is handed to _f2231_ for this table.
										MemoryStream xmlStream = converter.ConvertTable(ms, false);

										if (xmlStream != null)
										{
											FTFileIO reader = new FTFileIO(null);
											// This reader sets both _f3709_ and _f3705_, whereas
											// the diagram builder sets only _f3709_.
											reader._f3709_ = true;
											reader._f3705_ = true;
											// _f3830_ builds the temporary circuit only if _f3726_
											// accepted the stream.
											if (reader._f3726_(xmlStream)) ccct = reader._f3830_(null, null);
										}
									}
									catch
                                    {
									}
								}
							}

							if (ccct != null)
                            {
								// _f2231_ receives newTables as well, so anything it adds there is
								// appended to comps with the rest.
								_f2231_(ref_circ, newTables, tableComp, ncs, nhs, ccct, false);
                            }
						}
                    }
					catch
                    {
					} 
                }

                // New tables are appended after iteration, which keeps the foreach loops over
                // comps valid.
                if (newTables.Count > 0) comps.AddRange(newTables);
            }			
            catch { }
            // The same list instance that was passed in is returned, extended in place.
            return comps;
        }


		/// <summary>
		/// Returns the component's own description in the requested language if its DKI has one;
		/// otherwise it follows AutoDesignation._f801_ to another component in objectsById and
		/// recurses, e.g. an empty description with _f801_ 42 returns the text of component 42; any
		/// failure or missing target gives "".
		/// </summary>
		private static string _f2239_(FTComponent comp, Hashtable objectsById, SharedResources.LanguageColumn language)
        {
            try
			{
				if (!string.IsNullOrEmpty(comp.DKI.description)) return comp.DKI._f2a94_(language);
				if (comp.AutoDesignation._f801_ > 0 && objectsById.ContainsKey(comp.AutoDesignation._f801_) && objectsById[comp.AutoDesignation._f801_] is FTComponent) return _f2239_((FTComponent)objectsById[comp.AutoDesignation._f801_], objectsById, language);
			}
			catch { }
            return "";
        }


		/// <summary>
		/// Only leading and trailing tab characters are removed, so "\tX1\t" becomes "X1" while
		/// inner tabs stay; null or empty input gives "".
		/// </summary>
		private static string _f223a_(string str)
        {
			if (string.IsNullOrEmpty(str)) return "";
			else return str.Trim('\t');
		}



		/// <summary>
		/// Erstellt, aktualisiert die Grafik der Klemmenbelegung.
		/// </summary>
		private static ComponentList<FTComponent> _f2224_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable objectsById, SharedResources.LanguageColumn language, BackgroundWorker worker)
        {
            try
            {
                ComponentList<FTComponent> newTables = new ComponentList<FTComponent>();

                //Inhalte bestimmen
                foreach (FTComponent tableComp in comps)
                {
                    try
                    {
                        // Unlike switching tables, diagrams are refreshed regardless of
                        // visibility, and no table components are created here; newTables is
                        // filled only through _f2231_.
                        if (tableComp.GraphProps.text_box != null && tableComp.GraphProps.text_box._f2777_ && tableComp.GraphProps.text_box.TerminalAssignmentDiagram != null)
                        {
                            if (worker != null && worker.CancellationPending) return null;

                            _cf7_ diagram = tableComp.GraphProps.text_box.TerminalAssignmentDiagram;
                            List<string> terms = new List<string>();
                            // _f2098_ is looked up in objectsById; if it is missing or not a
                            // component, terms stays empty and the template is written without
                            // rows.
                            if (objectsById.ContainsKey(tableComp.GraphProps.text_box.TerminalAssignmentDiagram._f2098_))
							{
								object obj = objectsById[tableComp.GraphProps.text_box.TerminalAssignmentDiagram._f2098_];
								if (obj is FTComponent)
								{
									FTComponent tas = (FTComponent)obj;
									// Every row starts with this running number padded to eight
									// digits, so terms keeps strip order and a row's index equals
									// its rowIndex below.
									int termNumber = 1;
									foreach (FTComponent._c13b_._c13c_ strip_term in tas.TerminalStrip.terminals)
									{
										FTCircuit termCircuit = ref_circ;
										// The terminal is searched first in the current circuit
										// and then in the whole project, which also reports the
										// circuit it belongs to; termCircuit stays ref_circ on a
										// local hit.
										FTComponent termComp = ref_circ._f3e2_(strip_term._f7c_);
										if (termComp == null && prj != null) termComp = prj._f3e2_(strip_term._f7c_, out termCircuit);
										if (termComp != null && termComp.objectType == FTObject.ObjectType.Terminal)
										{
											string circuitName = termCircuit._f2106_;
											if (string.IsNullOrEmpty(circuitName)) circuitName = termCircuit.description;
											if (string.IsNullOrEmpty(circuitName)) circuitName = "";

											string intCompIdent = "";
											string intCompDescr = "";
											string intConIdent = "";

											//internal connection point
											string intLevel = "";
											string intLevelText = "";

											bool intConnected = false;
											// The internal side counts as connected only if
											// _f2630_ is one of the ids listed in _f2634_.
											if (termComp.Terminal._f2634_ != null)
											{
												foreach (long conId in termComp.Terminal._f2634_)
													if (termComp.Terminal._f2630_ == conId)
													{
														intConnected = true;
														break;
													}
											}
											if (intConnected)
											{
												intConIdent = termComp.Terminal._f262f_;
												// The connector is looked up first in the terminal's
												// circuit and then, as a fallback, in the global id
												// table.
												FTConnector intConnector = termCircuit._f3f8_(termComp.Terminal._f2630_);
												if (intConnector == null && objectsById.ContainsKey(termComp.Terminal._f2630_) && objectsById[termComp.Terminal._f2630_] is FTConnector) intConnector = (FTConnector)objectsById[termComp.Terminal._f2630_];

												if (intConnector != null)
												{
													FTComponent intComp = intConnector.component;
													if (intComp != null)
													{
														// For a grouped component, the top group parent
														// supplies the identifier and description.
														if (intComp._f2a3f_) intComp = intComp.GetTopGroupParent();

														intLevel = termComp.Terminal._f2631_;
														// A non-empty level text gets a trailing dot and is
														// later joined with the level, e.g. "3" and "12"
														// give "3.12" in the int-page-path field.
														intLevelText = termComp.Terminal._f2632_ + (string.IsNullOrEmpty(termComp.Terminal._f2632_) ? "" : ".");

														// When the peer is another terminal, the identifiers
														// come from that terminal's own fields instead of
														// the component designation.
														if (intComp.objectType == FTObject.ObjectType.Terminal && intComp.Terminal != null)
														{
															intConIdent = intComp.Terminal.designation;
															intCompIdent = intComp.Terminal._f2a83_;
															if (!string.IsNullOrEmpty(intComp.Terminal._f2a84_)) intCompDescr = intComp.Terminal._f2a84_;
														}
														else
														{
															intCompIdent = intComp.designation;
															// With _f26ca_ set, the identifier is replaced by
															// the attribute _f2f90_; a missing attribute value
															// is normalised to "" just below.
															if (intComp._f26ca_) intCompIdent = intComp.GetAttributeValue(FTConst._f2f90_);
															if (intCompIdent == null) intCompIdent = "";

															intCompDescr = _f2239_(intComp, objectsById, language);
														}
													}
												}
											}

											//external connection point
											string extCompIdent = "";
											// The external side repeats the internal logic with
											// the _f263a_, _f2636_, _f2637_ and _f2638_ fields.
											string extCompDescr = "";
											string extConIdent = "";
											string extLevel = "";
											string extLevelText = "";
											bool extConnected = false;
											if (termComp.Terminal._f263a_ != null)
											{
												foreach (long id2 in termComp.Terminal._f263a_)
													if (termComp.Terminal._f2636_ == id2)
													{
														extConnected = true;
														break;
													}
											}
											if (extConnected)
											{
												extConIdent = termComp.Terminal._f2635_;
												FTConnector extConnector = termCircuit._f3f8_(termComp.Terminal._f2636_);
												if (extConnector == null && objectsById.ContainsKey(termComp.Terminal._f2636_) && objectsById[termComp.Terminal._f2636_] is FTConnector) extConnector = (FTConnector)objectsById[termComp.Terminal._f2636_];

												if (extConnector != null)
												{
													FTComponent extComp = extConnector.component;
													if (extComp != null)
													{
														if (extComp._f2a3f_) extComp = extComp.GetTopGroupParent();

														extLevel = termComp.Terminal._f2637_;
														extLevelText = termComp.Terminal._f2638_ + (string.IsNullOrEmpty(termComp.Terminal._f2638_) ? "" : ".");

														if (extComp.objectType == FTObject.ObjectType.Terminal && extComp.Terminal != null)
														{
															extConIdent = extComp.Terminal.designation;
															extCompIdent = extComp.Terminal._f2a83_;
															if (!string.IsNullOrEmpty(extComp.Terminal._f2a84_)) extCompDescr = extComp.Terminal._f2a84_;
														}
														else
														{
															extCompIdent = extComp.designation;
															if (extComp._f26ca_) extCompIdent = extComp.GetAttributeValue(FTConst._f2f90_);
															if (extCompIdent == null) extCompIdent = "";

															extCompDescr = _f2239_(extComp, objectsById, language);
														}
													}
												}
											}

											// Full rows have twelve fields: number, designation,
											// level, int-con, int-comp, int-descr, int-page-path,
											// ext-con, ext-comp, ext-descr, ext-page-path and
											// _f2a85_, the link data. A terminal with a null
											// designation adds no row and uses no number.
											if (termComp.Terminal.designation != null)
												terms.Add(String.Format("{0:D8}", termNumber++) + "\t" + _f223a_(termComp.Terminal.designation) + "\t" + _f223a_(termComp.Terminal.level.ToString()) + "\t" + _f223a_(intConIdent) + "\t" + _f223a_(intCompIdent) + "\t" + _f223a_(intCompDescr) + "\t" + _f223a_(intLevelText) + _f223a_(intLevel) + "\t" + _f223a_(extConIdent) + "\t" + _f223a_(extCompIdent) + "\t" + _f223a_(extCompDescr) + "\t" + _f223a_(extLevelText) + _f223a_(extLevel) + "\t" + termComp.Terminal._f2a85_);
										}
										else
										{											
											// An unresolved strip entry adds a two-field row with
											// its label, or "?", which fills only the
											// terminal-identifier cells.
											string label = strip_term._f2a86_;
											if (string.IsNullOrEmpty(label)) label = "?";

											terms.Add(String.Format("{0:D8}\t", termNumber++) + label);

										}
									}
								}
							}

							// Paging uses _f1b18_ rows per page and page _f1568_: with 25 rows and
							// 10 per page, page 2 gives rows 20 to 29, and page 3 gives offset 30,
							// which exceeds 25 and clears terms.
							int firstRow = 0;
                            int lastRow = terms.Count - 1;

							bool paged = false;
							// ColumnCount is set from the row count before any paging is applied.
							diagram.ColumnCount = terms.Count;
							if (diagram._f1b18_ > 0)
							{
								if (ref_circ._f1568_ > 0)
								{
									int offset = ref_circ._f1568_ * diagram._f1b18_;
									if (offset > terms.Count) terms.Clear();
									else firstRow = offset;
									paged = true;
								}
								// The last row is capped only when there are more rows than fit on
								// one page; every row is still written, and rows outside the range
								// are hidden.
								if (terms.Count > diagram._f1b18_) lastRow = firstRow + diagram._f1b18_ - 1;
							}

							double ncs = Math.Abs(tableComp.GraphProps._f0_);
							double nhs = Math.Abs(tableComp.GraphProps._f1_);

							string templatePath = Path.Combine(SharedResources._f257e_, "terminal-assignment-diagram.xml");
							try
							{
								// A custom template name is resolved in the same directory; if
								// Path.Combine throws, the default template path is kept.
								if (diagram.template != null) templatePath = Path.Combine(SharedResources._f257e_, diagram.template);
							}
							catch
							{
							}
							FTCircuit ccct = null;
							// Every "~word" token in this template is translated into this target
							// taken from the circuit.
							string lttl = ref_circ._f212a_(prj);
							// A rowIndex of -1 means the writer is not inside the repeated row
							// template; rowStart records where each repetition restarts.
							int rowIndex = -1;
							int lineIndex = 0;
							int rowStart = -1;
							string[] lines = SharedResources._f258b_(templatePath);

							using (MemoryStream ms = new MemoryStream())
							{
								using (StreamWriter wrs = new StreamWriter(ms))
								{
									bool skipStyles = false;
									while (true)
									{
										string line = lines[lineIndex];
										if (skipStyles && line.Contains("</section>"))
										{
											skipStyles = false;
											lineIndex++;
										}
										else if (skipStyles || line.Contains("<section type=\"styles\""))
										{
											skipStyles = true;
											lineIndex++;
										}
										else
										{
											if (line.Contains("~"))
											{
												// All tokens on the line are translated, not just
												// the first.
												MatchCollection mc = Regex.Matches(line, @"(~\w*)");

												foreach (Match m in mc)
													if (m.Success && m.Groups.Count > 1) line = line.Replace(m.Groups[1].ToString(), SharedResources.TranslateTo(m.Groups[1].ToString(), lttl));
											}

											if (line.Contains("<section type=\"tables\""))
											{
												// Two styles are generated: "head" with the header
												// fill colour and "default"; both use fixed height 8
												// and automatic wrapping.
												wrs.WriteLine("<section type=\"styles\">");
												StringBuilder sb = new StringBuilder();

												wrs.Write("<style name=\"head\" ");
												sb.Append("font=\"" + diagram.font_name + "\" ");
												sb.Append("height=\"8\" ");
												sb.Append("style=\"" + FTFileIO._f3746_(diagram._fade_) + "\" ");
												sb.Append("color=\"" + String.Format("#{0:X8}", diagram._fadf_.ToArgb()) + "\" ");
												sb.Append("fill-color=\"" + String.Format("#{0:X8}", diagram.header_bg_color.ToArgb()) + "\" ");
												sb.Append("grid-color=\"" + String.Format("#{0:X8}", diagram._f1b14_.ToArgb()) + "\" ");
                                                sb.Append("auto-wrap=\"true\" ");
                                                wrs.Write(sb);
												wrs.WriteLine("/>");

												sb = new StringBuilder();
												wrs.Write("<style name=\"default\" ");
												sb.Append("font=\"" + diagram.font_name + "\" ");
												sb.Append("height=\"8\" ");
												sb.Append("style=\"" + FTFileIO._f3746_(diagram._fade_) + "\" ");
												sb.Append("color=\"" + String.Format("#{0:X8}", diagram._fadf_.ToArgb()) + "\" ");
												sb.Append("grid-color=\"" + String.Format("#{0:X8}", diagram._f1b14_.ToArgb()) + "\" ");
                                                sb.Append("auto-wrap=\"true\" ");
                                                wrs.Write(sb);
												wrs.WriteLine("/>");

												wrs.WriteLine("</section>");
												wrs.WriteLine(line);

												lineIndex++;
											}
											else if (line.Contains("<table "))
											{
												SizeF cellSize = new SizeF((float)diagram._fadd_, (float)diagram._fadd_);
												// Spacing scales with the cell size: with _fadd_ 10
												// and _f1b13_ 0.2, cell-space is 2.
												double cellSpace = diagram._f1b13_ * cellSize.Width;
												double lineSpace = diagram._f1b12_ * cellSize.Height;
												double scale = diagram._fadd_ / 8;
												line = line.Replace("<table ", "<table " + string.Format(SharedResources._f3a_, "exp-scale-x=\"{0}\" exp-scale-y=\"{1}\" line-space=\"{2}\" cell-space=\"{3}\" ", ncs * scale, nhs * scale, lineSpace, cellSpace));
												wrs.WriteLine(line);

												if (terms != null && terms.Count > 0)
												{
													// Link data comes from field 11 of each row and is
													// split on the characters '-', '>', space, '(' and
													// ')' into alternating level and position tokens,
													// e.g. "2-->(3;4;)" gives level "2" with positions
													// "3;4".
													wrs.WriteLine("<links>");

													Hashtable links = new Hashtable();
													List<_c105_> lls = new List<_c105_>(terms.Count);
													bool tlc = false;

													for (int tln = 0; tln < terms.Count; tln++)
													{
														string term = terms[tln];
														string[] props = term.Split('\t');
														if (props.Length > 10)
														{
															string[] plgs = props[11].Split("--> ()".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
															if (plgs.Length > 1)
															{
																for (int lki = 0; lki < plgs.Length / 2; lki++)
																{
																	string levels = plgs[2 * lki + 1].TrimEnd(';');
																	int level = int.Parse(plgs[2 * lki]);
																	string link = "<link type=\"plug\" level=\"" + plgs[2 * lki] + "\"";
																	tlc = false;

																	// Level 0 is written as a cable link without a level
																	// attribute.
																	if (level == 0)
																	{
																		link = "<link type=\"cable\"";
																	}
																	else
																	{
																		// For a plug level, the link is flagged when one of
																		// its positions lies strictly between _f2222_ and
																		// _f204d_ of an earlier link on the same level
																		// without being one of that link's positions;
																		// flagged links are written in red.
																		_c105_ lcc = new _c105_();
																		lcc.level = level;
																		string[] pls = levels.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
																		foreach (string pl in pls)
																		{
																			int plv = int.Parse(pl);
																			// Repeated positions within one link are recorded
																			// only once.
																			if (!lcc._f2221_.Contains(plv)) lcc._f2221_.Add(plv, true);
																			foreach (_c105_ lc in lls)
																				if (level == lc.level && !lc._f2221_.ContainsKey(plv) && plv > lc._f2222_ && plv < lc._f204d_) tlc = true;
																		}
																		lls.Add(lcc);
																	}

																	link += " positions=\"" + levels + "\"";
																	if (tlc) link += " color=\"#FFFF0000\"";
																	link += " />";

																	// Identical link strings produced by several
																	// terminals are written only once.
																	if (!links.ContainsKey(link))
																	{
																		wrs.WriteLine(link);
																		links.Add(link, true);
																	}
																}
															}
														}
													}
													wrs.WriteLine("</links>");
												}

												lineIndex++;
											}
											else
											{
												// The first line carrying the row-template marker
												// starts repetition; rowStart points one line
												// earlier because the write step's increment then
												// lands back on the marker line.
												if (rowStart < 0 && line.Contains("template=\"terminal-assignment-diagram\"") && terms != null && terms.Count > 0)
												{
													rowIndex = 0;
													rowStart = lineIndex - 1;
												}

												// Each closing row tag advances to the next term;
												// while terms remain, reading resumes at the marker
												// line, so three terms emit the row block three
												// times.
												if (rowIndex >= 0 && line.Contains("</row"))
													if (++rowIndex >= terms.Count) rowIndex = -1;
													else lineIndex = rowStart;

												if (rowIndex >= 0)
												{
													if (line.Contains("<row"))
														if (rowIndex < firstRow || rowIndex > lastRow) line = line.Replace("<row", "<row visible=\"false\"");

													string term = terms[rowIndex];
													string[] props = term.Split('\t');
													if (props.Length > 1)
													{
														// The placeholder is "#" unless the line names
														// another one in its var attribute; that attribute
														// is removed after substitution.
														string ph = "#";
														if (line.Contains("var=\""))
														{
															Match m = Regex.Match(line, "var\\s*=\\s*\"(.*?)\"");
															if (m.Success && m.Groups.Count > 1) ph = m.Groups[1].ToString();
														}
														if (line.Contains("content=\""))
														{
															// A level of "1" shows the identifier alone; any
															// other level shows both, e.g. "X1 / 2".
															if (line.Contains("content=\"term-ident-and-level\""))
																if (props.Length > 2 && props[2] != "1") line = line.Replace(ph, props[1] + " / " + props[2]);
																else line = line.Replace(ph, props[1]);
															else if (line.Contains("content=\"term-ident\"")) line = line.Replace(ph, props[1]);

															// Only full rows fill the remaining columns; for
															// two-field rows the placeholder is blanked.
															if (props.Length > 10)
															{
																if (line.Contains("content=\"term-level\"")) line = line.Replace(ph, props[2]);
																else if (line.Contains("content=\"int-con-ident\"")) line = line.Replace(ph, props[3]);
																else if (line.Contains("content=\"int-comp-ident\"")) line = line.Replace(ph, props[4]);
																else if (line.Contains("content=\"int-comp-descr\"")) line = line.Replace(ph, props[5]);
																else if (line.Contains("content=\"int-page-path\"")) line = line.Replace(ph, props[6]);

																else if (line.Contains("content=\"ext-con-ident\"")) line = line.Replace(ph, props[7]);
																else if (line.Contains("content=\"ext-comp-ident\"")) line = line.Replace(ph, props[8]);
																else if (line.Contains("content=\"ext-comp-descr\"")) line = line.Replace(ph, props[9]);
																else if (line.Contains("content=\"ext-page-path\"")) line = line.Replace(ph, props[10]);
															}
															else line = line.Replace(ph, "");

															//ph entfernen
															line = Regex.Replace(line, "var\\s*=\\s*\".*?\"", "");
														}
													}
												}
												else
												{
													string ph = "#";
													if (line.Contains("var=\""))
													{
														Match m = Regex.Match(line, "var\\s*=\\s*\"(.*?)\"");
														if (m.Success && m.Groups.Count > 1) ph = m.Groups[1].ToString();
													}
													if (line.Contains("content=\""))
													{
														// Outside the repeated row, only term-strip-ident is
														// filled, using diagram._f65a_.
														if (line.Contains("content=\"term-strip-ident\"")) line = line.Replace(ph, diagram._f65a_);
                                                        
														line = Regex.Replace(line, "var\\s*=\\s*\".*?\"", "");
													}
												}

												wrs.WriteLine(line);
												if (++lineIndex >= lines.Length) break;
											}
										}
									}
									// The flush must come before rewinding, as in the
									// switching-table builder.
									wrs.Flush();

									try
									{
										ms.Position = 0;

										FTTable.TableIO converter = new FTTable.TableIO();
										MemoryStream xmlStream = converter.ConvertTable(ms, false);

										if (xmlStream != null)
										{
											FTFileIO reader = new FTFileIO(null);
											// This reader sets only _f3709_, unlike the
											// switching-table builder, which also sets _f3705_.
											reader._f3709_ = true;
											if (reader._f3726_(xmlStream)) ccct = reader._f3830_(null, null);
										}
									}
									catch
									{
									}
								}
							}

							if (ccct != null)
							{
								//leeres bauteil für tabelle erstellen und bauteil füllen
								if (paged && terms.Count < 1)
								{
									FTComponent cgrp = new FTComponent(FTObject.ObjectType._e134_);
									cgrp._f2a33_ = true;
									FTComponent cshp = new FTComponent(FTObject.ObjectType.Component);
									cgrp.GroupChildren = new ComponentList<FTComponent>(1, comps._f1dc5_);
									cgrp.GroupChildren.Add(cshp);
									cshp.GroupParent = cgrp;

									ccct.Components = new ComponentList<FTComponent>(2, comps._f1dc5_);
									ccct.Components.Add(cshp);
									ccct.Components.Add(cgrp);
								}

								// Passing newTables lets _f2231_ register any components it
								// creates for appending below.
								_f2231_(ref_circ, newTables, tableComp, ncs, nhs, ccct, false);
							}
						}
                    } 
					catch
                    {
					} 
                }

				// As in the switching-table builder, new components are appended only after the
				// loop.
				if (newTables.Count > 0) comps.AddRange(newTables);
            }
			catch { }

			// The caller gets the same list back, or null only through the cancellation return
			// above.
			return comps;
        }

        #endregion FTCircuit Methods
    }
}
