/*
 * Builds cable list tables for table components. For each table component whose text box has
 * _f277b_ set and a CableList, it gathers cable components from ref_circ and, when the project
 * tree holds ref_circ, from every other tree circuit. It turns them into tab-separated rows with
 * wire counts and end designations, cuts them to one page, and pours them into the cable-list.xml
 * template. The filled template is converted by FTTable.TableIO and read back by FTFileIO into a
 * circuit, which _f2231_ turns into new components that are appended to the input list.
 * objects_by_id is the shared lookup for components, lines, connectors and, under negated IDs,
 * circuits. A second helper walks from a component across pairs of components that share a
 * potential.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.Security;

namespace GalriVia
{
	public partial class FTCircuit
	{

		/// <summary>
		/// Fills comps in place and returns it. Cancellation returns null, and the components built
		/// so far in new_comps are dropped. An exception inside one table skips only that table. An
		/// exception elsewhere leaves comps as it was.
		/// </summary>
		static FTCircuit.ComponentList<FTComponent> _f2256_(FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, System.Collections.Hashtable objects_by_id, SharedResources.LanguageColumn desc_lang, System.ComponentModel.BackgroundWorker worker)
		{
			try
			{
				// Overloaded rows use this ARGB value as the fill colour of their wire count
				// cells.
				Color warn_color = SharedResources._f37a_.Color;
				int warn_argb = warn_color.ToArgb();

				// Maps each ID of a cable component (type _e139_ with its _e139_ data set) to its
				// circuit. Add throws on a repeated ID, and the outer catch then ends the method
				// with comps unchanged.
				Dictionary<long, FTCircuit> cable_circuits = new Dictionary<long, FTCircuit>();
				// Keyed by CableMap._f209a_ and later looked up with a cable component ID, so it
				// finds the circuit showing the map of that cable. The first circuit found for a
				// key is kept.
				Dictionary<long, FTCircuit> cable_map_circuits = new Dictionary<long, FTCircuit>();
				// Other circuits are scanned only when the tree contains ref_circ according to
				// _f20a1_; otherwise only ref_circ's own cables are listed.
				if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
				{
					foreach (FTCircuit circ in prj.ProjectTree)
					{
						// ref_circ is skipped here because the loop below adds it, and adding it
						// twice would throw on Add.
						if (circ != ref_circ)
						{
							foreach (FTComponent comp in circ.Components)
							{
								if (comp.objectType == FTObject.ObjectType._e139_)
								{
									if (comp._e139_ != null)
									{
										cable_circuits.Add(comp.ID, circ);
									}
								}
								else if (comp.objectType == FTObject.ObjectType.Table)
								{
									if (comp.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap)
									{
										if (comp.GraphProps.text_box.CableMap != null)
										{
											if (comp.GraphProps.text_box.CableMap._f209a_ > 0)
											{
												if (!cable_map_circuits.ContainsKey(comp.GraphProps.text_box.CableMap._f209a_)) cable_map_circuits.Add(comp.GraphProps.text_box.CableMap._f209a_, circ);
											}
										}
									}
								}
							}
						}
					}
				}

				// A map in ref_circ whose key was already taken by a tree circuit does not replace
				// it, because of the ContainsKey guard.
				foreach (FTComponent comp in ref_circ.Components)
				{
					if (comp.objectType == FTObject.ObjectType._e139_)
					{
						if (comp._e139_ != null)
						{
							cable_circuits.Add(comp.ID, ref_circ);
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table)
					{
						if (comp.GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.CableMap)
						{
							if (comp.GraphProps.text_box.CableMap != null)
							{
								if (comp.GraphProps.text_box.CableMap._f209a_ > 0)
								{
									if (!cable_map_circuits.ContainsKey(comp.GraphProps.text_box.CableMap._f209a_)) cable_map_circuits.Add(comp.GraphProps.text_box.CableMap._f209a_, ref_circ);
								}
							}
						}
					}
				}

				// Snapshot of all cable IDs. _f225c_ below decides the order in which they become
				// rows.
				long[] cable_ids = new long[cable_circuits.Keys.Count];
				cable_circuits.Keys.CopyTo(cable_ids, 0);

				FTCircuit.ComponentList<FTComponent> new_comps = new FTCircuit.ComponentList<FTComponent>();

				foreach (FTComponent table_comp in comps)
				{
					try
					{
						if (table_comp.GraphProps.text_box != null && table_comp.GraphProps.text_box._f277b_)
						{
							if (table_comp.GraphProps.text_box.CableList != null)
							{
								// Checked once per listed table, before any work is done for it.
								if (worker != null && worker.CancellationPending) return null;


								// The page filter is kept both as IDs (SelectedCircuitIds) and as names
								// (_f209e_). When IDs exist they win and the names are rebuilt
								// from them. Otherwise the IDs are rebuilt from the names, which
								// are matched against either of two name forms.
								if (table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds != null)
								{
									if (table_comp.GraphProps.text_box.CableList._f20d4_._f209e_ == null)
										table_comp.GraphProps.text_box.CableList._f20d4_._f209e_ = new List<string>();
									else table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Clear();

									if (prj != null && prj.ProjectTree != null)
									{
										foreach (FTCircuit circ in prj.ProjectTree)
										{
											try
											{
												if (table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds.Contains(circ.ID))
													table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Add(prj.ProjectTree._f3279_(circ));
											}
											catch { }
										}
									}

									// ref_circ's _f2105_ name is added only when ref_circ lies
									// outside the tree (or there is no project), since the loop
									// above already named tree circuits.
									try
									{
										if (prj == null || !prj.ProjectTree._f20a1_(ref_circ))
											if (table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds.Contains(ref_circ.ID))
												table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Add(ref_circ._f2105_);
									}
									catch { }
								}
								else if (table_comp.GraphProps.text_box.CableList._f20d4_._f209e_ != null)
								{
									table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds = new List<long>();

									if (prj != null && prj.ProjectTree != null)
									{
										foreach (FTCircuit circ in prj.ProjectTree)
										{
											try
											{
												if (table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Contains(prj.ProjectTree._f3279_(circ)))
													table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds.Add(circ.ID);
												else if (table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Contains(prj.ProjectTree._f327a_(circ)))
													table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds.Add(circ.ID);
											}
											catch { }
										}
									}

									// Same rule for ref_circ, matched by _f2105_ or by
									// description.
									try
									{
										if (prj == null || !prj.ProjectTree._f20a1_(ref_circ))
											if (table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Contains(ref_circ._f2105_) || table_comp.GraphProps.text_box.CableList._f20d4_._f209e_.Contains(ref_circ.description))
												table_comp.GraphProps.text_box.CableList._f20d4_.SelectedCircuitIds.Add(ref_circ.ID);
									}
									catch { }
								}


								FTCircuit._cfd_ cable_list = table_comp.GraphProps.text_box.CableList;

								// Each row holds eight tab-separated cells: zero-padded row
								// number, designation, _e139_._f18f7_, counted wires, description,
								// from end, to end and map page.
								List<string> rows = new List<string>();
								// row_attribs and row_overloaded stay index-aligned with rows;
								// paging removes the same ranges from all three.
								List<Dictionary<string, string>> row_attribs = new List<Dictionary<string, string>>(cable_circuits.Count);
								List<bool> row_overloaded = new List<bool>();

								// Numbering continues across cables, so the row number is unique
								// within one table.
								int row_number = 1;
								foreach (long cable_id in _f225c_(cable_ids, objects_by_id))
								{
									FTComponent cable_comp = (FTComponent)objects_by_id[cable_id];
									// The hashtable stores each circuit under its negated ID.
									FTCircuit cable_circ = (FTCircuit)objects_by_id[-cable_id];
									// Under AllCircuits a cable is kept only when its circuit is
									// ref_circ; under SelectedCircuits only when _f20a1_ accepts
									// its circuit.
									if (cable_list._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits && cable_circ != ref_circ) continue;
									if (cable_list._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits && !cable_list._f20d4_._f20a1_(cable_circ, prj)) continue;

									Dictionary<string, string> attribs = new Dictionary<string, string>();

									// A cable without a designation produces a single dash row
									// (see the else branch).
									if (cable_comp.designation != null)
									{
										// Attributes are keyed by id, or by name when id is null.
										// The first value wins on repeated keys.
										foreach (FTComponent.ComponentAttribute attr in cable_comp._f2a5e_)
										{
											if (attr.id != null)
											{
												if (!attribs.ContainsKey(attr.id)) attribs.Add(attr.id, attr.value);
											}
											else if (!attribs.ContainsKey(attr.name)) attribs.Add(attr.name, attr.value);
										}

										// Map page falls back from _f2106_ to description, and to
										// "" when both are empty.
										string map_page = "";
										if (cable_map_circuits.ContainsKey(cable_comp.ID))
										{
											FTCircuit map_circ = cable_map_circuits[cable_comp.ID];

											if (map_circ != null)
											{
												map_page = map_circ._f2106_;
												if (string.IsNullOrEmpty(map_page)) map_page = map_circ.description;
												if (string.IsNullOrEmpty(map_page)) map_page = "";
											}
										}

										// Counts, over all cable objects this cable refers to, the
										// wires whose _f1045_ resolves to an FTLine. The count is
										// the same for every row of the cable.
										int num_of_wires = 0;
										foreach (FTComponent._c140_._c141_ cable_ref in cable_comp._e139_.cables)
										{
											if (objects_by_id.ContainsKey(cable_ref._f7c_) && objects_by_id[cable_ref._f7c_] is FTComponent)
											{
												FTComponent cable_obj = (FTComponent)objects_by_id[cable_ref._f7c_];
												if (cable_obj.Cable != null && cable_obj.Cable.wires != null)
												{
													foreach (FTComponent.CableData.CableWire wire in cable_obj.Cable.wires)
													{
														if (wire._f1045_ > 0 && objects_by_id.ContainsKey(wire._f1045_) && objects_by_id[wire._f1045_] is FTLine)
															num_of_wires++;
													}
												}
											}
										}

										bool first_row = true;
										// Groups wires by their end pair, keyed as from + tab +
										// to, so wires sharing both ends make one row.
										Dictionary<string, List<FTComponent.CableData.CableWire>> conn_pairs = new Dictionary<string, List<FTComponent.CableData.CableWire>>();
										foreach (FTComponent._c140_._c141_ cable_ref in cable_comp._e139_.cables)
										{
											if (objects_by_id.ContainsKey(cable_ref._f7c_) && objects_by_id[cable_ref._f7c_] is FTComponent)
											{
												FTComponent cable_obj = (FTComponent)objects_by_id[cable_ref._f7c_];
												string from_ident = "";
												string to_ident = "";
												if (cable_obj.Cable != null && cable_obj.Cable.wires != null)
												{
													foreach (FTComponent.CableData.CableWire wire in cable_obj.Cable.wires)
													{
														if (wire._f1045_ > 0 && objects_by_id.ContainsKey(wire._f1045_) && objects_by_id[wire._f1045_] is FTLine)
														{
															FTLine wire_line = (FTLine)objects_by_id[wire._f1045_];
															if (wire_line.Wire != null)
															{
																// The to end is taken only when _f2630_ appears in
																// _f2634_ and resolves to an FTConnector.
																bool to_found = false;
																if (wire_line.Wire._f2634_ != null)
																{
																	foreach (long con_id in wire_line.Wire._f2634_)
																	{
																		if (wire_line.Wire._f2630_ == con_id)
																		{
																			to_found = true;
																			break;
																		}
																	}
																}
																if (to_found && objects_by_id.ContainsKey(wire_line.Wire._f2630_) && objects_by_id[wire_line.Wire._f2630_] is FTConnector)
																{
																	FTComponent to_comp = ((FTConnector)objects_by_id[wire_line.Wire._f2630_]).component;
																	// When _f2a3f_ is set, the designation comes from
																	// the component returned by GetTopGroupParent. For terminals
																	// the terminal's _f2a83_ is preferred over the
																	// designation.
																	if (to_comp._f2a3f_) to_comp = to_comp.GetTopGroupParent();
																	string to_desig = to_comp.designation;
																	if (to_comp.objectType == FTObject.ObjectType.Terminal && to_comp.Terminal != null && to_comp.Terminal._f2a83_ != null) to_desig = to_comp.Terminal._f2a83_;
																	if (to_desig != null) to_ident = to_desig;
																}

																// The from end mirrors the to end, using _f2636_ and
																// _f263a_.
																bool from_found = false;
																if (wire_line.Wire._f263a_ != null)
																{
																	foreach (long con_id in wire_line.Wire._f263a_)
																	{
																		if (wire_line.Wire._f2636_ == con_id)
																		{
																			from_found = true;
																			break;
																		}
																	}
																}
																if (from_found && objects_by_id.ContainsKey(wire_line.Wire._f2636_) && objects_by_id[wire_line.Wire._f2636_] is FTConnector)
																{
																	FTComponent from_comp = ((FTConnector)objects_by_id[wire_line.Wire._f2636_]).component;
																	if (from_comp._f2a3f_) from_comp = from_comp.GetTopGroupParent();
																	string from_desig = from_comp.designation;
																	if (from_comp.objectType == FTObject.ObjectType.Terminal && from_comp.Terminal != null && from_comp.Terminal._f2a83_ != null) from_desig = from_comp.Terminal._f2a83_;
																	if (from_desig != null) from_ident = from_desig;
																}
																if (!conn_pairs.ContainsKey(from_ident + "\t" + to_ident))
																	conn_pairs[from_ident + "\t" + to_ident] = new List<FTComponent.CableData.CableWire>(1);
																conn_pairs[from_ident + "\t" + to_ident].Add(wire);
															}
														}
													}
												}
											}
										}

										// Blanks an end equal to the previous row's, e.g. keys
										// "X1\tK1" and "X1\tK2" give rows "X1","K1" and "","K2".
										string last_from = "";
										string last_to = "";
										foreach (string key in conn_pairs.Keys)
										{
											string[] parts = key.Split(new char[] { '\t' });
											string from = parts[0];
											string to = parts[1];
											if (from == last_from) from = ""; else last_from = parts[0];
											if (to == last_to) to = ""; else last_to = parts[1];

											// Both ends blank means the row adds nothing, so it is
											// skipped. This drops a first key "\t" whose ends both
											// resolved to "", since it matches the initial empty
											// values.
											if (!string.IsNullOrEmpty(from) || !string.IsNullOrEmpty(to))
											{
												// Eight-digit padding, e.g. 12 becomes "00000012".
												string row_num = string.Format("{0:D8}", row_number++);

												// Cable columns appear only on the first row of a
												// cable, so follow-up rows show just the end pairs.
												rows.Add(row_num + "\t" + (first_row ? _f223a_(cable_comp.designation) : "") + "\t" + (first_row ? cable_comp._e139_._f18f7_.ToString() : "") + "\t" + (first_row ? num_of_wires.ToString() : "") + "\t" + (first_row ? _f223a_(cable_comp.DKI._f2a94_(desc_lang)) : "") + "\t" + from + "\t" + to + "\t" + (first_row ? map_page : ""));
												row_attribs.Add(attribs);
												// Every row of the cable is flagged, e.g. 5 counted
												// wires against _f18f7_ of 4.
												row_overloaded.Add(num_of_wires > cable_comp._e139_._f18f7_);
												first_row = false;
												// Attributes belong only to the first row; later
												// rows get an empty dictionary.
												attribs = new Dictionary<string, string>();
											}
										}
									}
									else
									{
										// Only two cells: in the template, cable-ident gets the
										// dash and the other content cells are emptied.
										string dash = "-";
										rows.Add(string.Format("zz{0:D8}", 99999999) + "\t" + dash);
										row_attribs.Add(attribs);
										row_overloaded.Add(false);
									}
								}

								bool paged = false;
								// Records the total row count before paging cuts it.
								table_comp.GraphProps.text_box.CableList.ColumnCount = rows.Count;
								// _f1b18_ is rows per page and ref_circ._f1568_ the page offset,
								// e.g. 25 rows, 10 per page and offset 2 skip 20 rows, leaving 5.
								if (table_comp.GraphProps.text_box.CableList._f1b18_ > 0)
								{
									if (ref_circ._f1568_ > 0)
									{
										int skip_rows = ref_circ._f1568_ * table_comp.GraphProps.text_box.CableList._f1b18_;
										// Past the end, only rows is cleared. Later indexing is
										// bounded by rows.Count, so the other two lists are not
										// read.
										if (skip_rows > rows.Count)
										{
											rows.Clear();
										}
										else
										{
											rows.RemoveRange(0, skip_rows);
											row_attribs.RemoveRange(0, skip_rows);
											row_overloaded.RemoveRange(0, skip_rows);
										}

										// paged is set only for a non-zero offset, and it enables
										// the empty-page placeholder below.
										paged = true;
									}

									// Keeps the first page_rows rows of what remains.
									if (rows.Count > table_comp.GraphProps.text_box.CableList._f1b18_)
									{
										int total_rows = rows.Count;
										int page_rows = table_comp.GraphProps.text_box.CableList._f1b18_;
										rows.RemoveRange(page_rows, total_rows - page_rows);
										row_attribs.RemoveRange(page_rows, total_rows - page_rows);
										row_overloaded.RemoveRange(page_rows, total_rows - page_rows);
									}
								}

								#region Replace tokens in template
								// Scale sign is dropped; a mirrored table still gets positive
								// export scales.
								double scale_x = Math.Abs(table_comp.GraphProps._f0_);
								double scale_y = Math.Abs(table_comp.GraphProps._f1_);
								string template_pathname = Path.Combine(SharedResources._f257e_, "cable-list.xml");
								FTCircuit table_circ = null;

								// Page path used when translating ~ tokens.
								string page_path = ref_circ._f212a_(prj);

								// row_index -1 means the template is outside the repeated row
								// block. row_start marks where each repetition restarts.
								int row_index = -1;
								int line_index = 0;
								int row_start = -1;
								string[] template_lines = SharedResources._f258b_(template_pathname);

								using (MemoryStream memstream = new MemoryStream())
								{
									using (StreamWriter templ_writer = new StreamWriter(memstream))
									{
										// The template's own styles section is skipped line by
										// line and replaced by the generated one below.
										bool in_styles_section = false;
										while (true)
										{
											string templ_line = template_lines[line_index];

											if (in_styles_section && templ_line.Contains("</section>"))
											{
												in_styles_section = false;
												line_index++;
												continue;
											}
											if (in_styles_section || templ_line.Contains("<section type=\"styles\""))
											{
												in_styles_section = true;
												line_index++;
												continue;
											}

											// Translates the first ~ token of the line. Lines with
											// content="~ are left alone because that token names a
											// row attribute.
											if (templ_line.Contains("~") && !templ_line.Contains("content=\"~"))
											{
												Match token_match = Regex.Match(templ_line, @"(~\w*)");
												if (token_match.Success)
													if (token_match.Groups.Count > 1)
														templ_line = templ_line.Replace(token_match.Groups[1].ToString(), SharedResources.TranslateTo(token_match.Groups[1].ToString(), page_path));
											}

											// Writes the generated styles section right before the
											// tables section. Both styles share font, height 8 and
											// colours, but only head gets a fill colour.
											if (templ_line.Contains("<section type=\"tables\""))
											{
												templ_writer.WriteLine("<section type=\"styles\">");
												StringBuilder style = new StringBuilder();
												templ_writer.Write("<style name=\"head\" ");
												style.Append("font=\"" + cable_list.font_name + "\" ");
												style.Append("height=\"8\" ");
												style.Append("style=\"" + FTFileIO._f3746_(cable_list._fade_) + "\" ");
												style.Append("color=\"" + string.Format("#{0:X8}", cable_list._fadf_.ToArgb()) + "\" ");
												style.Append("fill-color=\"" + string.Format("#{0:X8}", cable_list.header_bg_color.ToArgb()) + "\" ");
												style.Append("grid-color=\"" + string.Format("#{0:X8}", cable_list._f1b14_.ToArgb()) + "\" ");
												style.Append("auto-wrap=\"true\" ");
												templ_writer.Write(style);
												templ_writer.WriteLine("/>");

												style = new StringBuilder();
												templ_writer.Write("<style name=\"default\" ");
												style.Append("font=\"" + cable_list.font_name + "\" ");
												style.Append("height=\"8\" ");
												style.Append("style=\"" + FTFileIO._f3746_(cable_list._fade_) + "\" ");
												style.Append("color=\"" + string.Format("#{0:X8}", cable_list._fadf_.ToArgb()) + "\" ");
												style.Append("grid-color=\"" + string.Format("#{0:X8}", cable_list._f1b14_.ToArgb()) + "\" ");
												style.Append("auto-wrap=\"true\" ");
												templ_writer.Write(style);
												templ_writer.WriteLine("/>");

												templ_writer.WriteLine("</section>");
												templ_writer.WriteLine(templ_line);
												line_index++;
												continue;
											}

											if (templ_line.Contains("<table "))
											{
												// Export scale grows with _fadd_ relative to 8, e.g.
												// _fadd_ 4 and scale 1 give 0.5. The spacings are
												// multiples of _fadd_.
												SizeF font_size = new SizeF((float)cable_list._fadd_, (float)cable_list._fadd_);
												double cell_space = cable_list._f1b13_ * font_size.Width;
												double line_space = cable_list._f1b12_ * font_size.Height;
												double scale_coeff = cable_list._fadd_ / 8.0d;
												templ_line = templ_line.Replace("<table ", "<table " + string.Format(SharedResources._f3a_, "exp-scale-x=\"{0}\" exp-scale-y=\"{1}\" line-space=\"{2}\" cell-space=\"{3}\" ", scale_x * scale_coeff, scale_y * scale_coeff, line_space, cell_space));
												templ_writer.WriteLine(templ_line);
												line_index++;
												continue;
											}

											// row_start is one line before the row template line,
											// so that after a jump back the increment at the loop
											// end lands on that template line again.
											if (row_start < 0 && templ_line.Contains("template=\"cable-list\"") && rows != null && rows.Count > 0)
											{
												row_index = 0;
												row_start = line_index - 1;
											}

											// At each row end the next row repeats the block from
											// row_start. After the last row, output goes on past
											// the block.
											if (row_index >= 0 && templ_line.Contains("</row"))
											{
												if ((row_index = row_index + 1) >= rows.Count)
												{
													row_index = -1;
												}
												else
												{
													line_index = row_start;
												}
											}

											if (row_index >= 0)
											{
												string row = rows[row_index];
												string[] cells = row.Split(new char[] { '\t' });
												if (cells.Length > 1)
												{
													// The placeholder text replaced in a cell defaults
													// to "#" unless the line names one with var.
													string var_name = "#";
													if (templ_line.Contains("var=\""))
													{
														Match var_match = Regex.Match(templ_line, "var\\s*=\\s*\"(.*?)\"");
														if (var_match.Success)
															if (var_match.Groups.Count > 1)
																var_name = var_match.Groups[1].ToString();
													}

													if (templ_line.Contains("content=\""))
													{
														if (templ_line.Contains("content=\"cable-ident\""))
															templ_line = templ_line.Replace(var_name, System.Security.SecurityElement.Escape(cells[1]));

														else if (templ_line.Contains("content=\"~"))
														{
															// The attribute key is the whole content value
															// including its leading ~, and it must match an
															// attribute id or name exactly.
															string attr_value = "";
															Dictionary<string, string> row_attrs = row_attribs[row_index];
															Match content_match = Regex.Match(templ_line, "content\\s*=\\s*\"(.*?)\"");
															if (content_match.Success)
																if (content_match.Groups.Count > 1)
																{
																	string attr_key = content_match.Groups[1].ToString();
																	if (row_attrs.ContainsKey(attr_key)) attr_value = row_attrs[attr_key];
																}
															templ_line = templ_line.Replace(var_name, attr_value);
														}

														else if (cells.Length > 7)
														{
															// Rows with more than seven cells are full cable
															// rows. The dash row has only two cells and falls to
															// the else branch that empties the placeholder.
															if (templ_line.Contains("content=\"wire-number\""))
															{
																templ_line = templ_line.Replace(var_name, cells[2]);
																if (row_overloaded[row_index])
																	templ_line = templ_line.Replace("<text ", string.Format("<text fill-color=\"#{0:X8}\" ", warn_argb));
															}

															if (templ_line.Contains("content=\"used-wire-number\""))
															{
																templ_line = templ_line.Replace(var_name, cells[3]);
																if (row_overloaded[row_index])
																	templ_line = templ_line.Replace("<text ", string.Format("<text fill-color=\"#{0:X8}\" ", warn_argb));
															}

															if (templ_line.Contains("content=\"comp-descr\""))
																templ_line = templ_line.Replace(var_name, System.Security.SecurityElement.Escape(cells[4]));
															if (templ_line.Contains("content=\"ext-comp-ident\""))
																templ_line = templ_line.Replace(var_name, cells[5]);
															if (templ_line.Contains("content=\"int-comp-ident\""))
																templ_line = templ_line.Replace(var_name, cells[6]);
															if (templ_line.Contains("content=\"page-path\""))
																templ_line = templ_line.Replace(var_name, cells[7]);
														}
														else templ_line = templ_line.Replace(var_name, "");

														// The var attribute is removed so that it does not
														// reach the converter.
														templ_line = Regex.Replace(templ_line, "var\\s*=\\s*\".*?\"", "");
													}
												}
											}
											else
											{
												// Outside the row block the var attribute is also
												// removed and the placeholder is left as it is.
												if (templ_line.Contains("content=\""))
													templ_line = Regex.Replace(templ_line, "var\\s*=\\s*\".*?\"", "");
											}

											templ_writer.WriteLine(templ_line);

											// Ends after the last template line. Row jumps reset
											// line_index only inside the block.
											if ((line_index = line_index + 1) >= template_lines.Length)
											{
												break;
											}
										}

										templ_writer.Flush();
										// Rewinds the stream so the converter reads the template
										// from its start.
										memstream.Position = 0;

										FTTable.TableIO converter = new FTTable.TableIO();
										MemoryStream table_stream = converter.ConvertTable(memstream, false);

										// A null conversion or a failed read leaves table_circ
										// null, and the table then adds no components.
										if (table_stream != null)
										{
											FTFileIO reader = new FTFileIO(null);
											reader._f3709_ = true;
											if (reader._f3726_(table_stream))
												table_circ = reader._f3830_(null, null);
										}
									}
								}
								#endregion

								if (table_circ != null)
								{
									// An empty page past the first gets one placeholder component
									// plus a group of type _e134_ holding it, in place of the
									// table's components.
									if (paged && rows.Count < 1) // check if no cables to list
									{
										FTComponent group = new FTComponent(FTObject.ObjectType._e134_);
										group._f2a33_ = true;
										FTComponent placeholder = new FTComponent(FTObject.ObjectType.Component);
										group.GroupChildren = new FTCircuit.ComponentList<FTComponent>(1, comps._f1dc5_);
										group.GroupChildren.Add(placeholder);
										placeholder.GroupParent = group;

										table_circ.Components = new FTCircuit.ComponentList<FTComponent>(2, comps._f1dc5_);
										table_circ.Components.Add(placeholder);
										table_circ.Components.Add(group);
									}

									// Turns the table circuit into components, scaled and tied to
									// table_comp, and adds them to new_comps.
									_f2231_(ref_circ, new_comps, table_comp, scale_x, scale_y, table_circ, false);
								}
							}
						}
					}
					catch
					{ }
				}

				// Added only after all tables are processed, so the foreach over comps is never
				// changed while it runs.
				if (new_comps.Count > 0)
					comps.AddRange(new_comps);

			}
			catch
			{ }

			return comps;
		}

		/// <summary>
		/// Follows a chain while comp has _f26ca_: from comp it jumps to the one other component
		/// sharing its _f2650_ potential, then through that component's first connected connector
		/// to the far side. Results come back through con and comp; an exception leaves whatever
		/// the last step set.
		/// </summary>
		static void _f2264_(Dictionary<string, List<FTComponent>> all_potentials, ref FTConnector con, ref FTComponent comp)
		{
			try
			{
				// Stops cycles: a component seen once ends the loop.
				Dictionary<long, FTComponent> visited = new Dictionary<long, FTComponent>();

				while (comp._f26ca_ && !visited.ContainsKey(comp.ID))
				{
					visited.Add(comp.ID, comp);
					string potential = comp._f2650_(FTConst._f2f92_);
					// Only a potential shared by exactly two components is followed. Otherwise
					// comp is unchanged, and the visited check ends the loop on the next pass.
					if (!string.IsNullOrEmpty(potential) && all_potentials.ContainsKey(potential) && all_potentials[potential].Count == 2)
					{
						// Takes the partner, e.g. list [A, B] from A gives B. A list holding comp
						// twice, or not holding it, stops the walk.
						if (all_potentials[potential][0] == comp && all_potentials[potential][1] != comp)
							comp = all_potentials[potential][1];
						else if (all_potentials[potential][1] == comp && all_potentials[potential][0] != comp)
							comp = all_potentials[potential][0];
						else break;

						// When the partner has no connected connector, comp stays the partner and
						// the loop goes on from it.
						foreach (FTConnector conn in comp)
						{
							if (conn.connection != null)
							{
								con = conn.connection;
								comp = con.component;
								if (!comp._f2a3f_)
								{
									break;
								}

								// Grouped components are replaced by their top group parent before
								// the next pass.
								comp = comp.GetTopGroupParent();
								break;
							}
						}
					}
				}
			}
			catch
			{ }
		}

	}
}
