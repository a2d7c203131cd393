/*
 * Builds wiring-list and tube-list tables for text-box components, and offers simple per-type
 * component queries on a circuit. _f2267_ first indexes cable wires and collects designated cable
 * and wire lines, plus the components they touch, from the project tree and the current circuit.
 * For each list text box it then syncs the circuit selection, forms one tab-separated row per
 * line, and sorts and pages the rows. It fills an XML template with those rows, converts the
 * result into a table circuit and passes it to _f2231_. The object_table it receives holds each
 * object under its ID and the owning circuit under the negated ID; _f2280_ groups terminals under
 * strips by designation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace GalriVia
{
	/// <summary>
	/// Основной класс для работы со схемами.
	/// </summary>
	public partial class FTCircuit
	{
		/// <summary>
		/// Returns comps with generated table components appended. It returns comps unchanged if an
		/// exception escapes, or null if worker asks to cancel while a table is processed. Wiring
		/// and tube tables are recognised by their text box flags, and every other component passes
		/// through untouched.
		/// </summary>
		private static ComponentList<FTComponent> _f2267_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, Hashtable object_table, SharedResources.LanguageColumn dki_format, BackgroundWorker worker)
		{
			try
			{
				// cable_lines and wire_lines map a line ID to the circuit that holds it.
				Dictionary<long, FTCircuit> cable_lines = new Dictionary<long, FTCircuit>();
				Dictionary<long, FTCircuit> wire_lines = new Dictionary<long, FTCircuit>();
				// cable_wires maps each cable wire ID to its cable component's ID. It serves only
				// as a membership test that admits a line into the lists even when
				// display_in_tube_or_wiring_lists is off.
				Dictionary<long, long> cable_wires = new Dictionary<long, long>(); // hash of cable wire IDs
				// Groups components that touch a cable or wire line by the string from
				// _f2650_(FTConst._f2f92_). _f2264_ later uses it to move a line end off such a
				// component.
				Dictionary<string, List<FTComponent>> cable_junctions = new Dictionary<string, List<FTComponent>>();
				FTComponent[] cable_comps;
				// Errors while indexing cable wires are swallowed, leaving cable_wires partly or
				// fully empty; lines then qualify only through their display flag.
				try
				{
					// Получаем жилы кабелей из этой схемы.
					if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
						cable_comps = prj.ProjectTree._f2283_();
					else
						cable_comps = ref_circ._f2283_();
					if (cable_comps != null && cable_comps.Length > 0)
					{
						foreach (FTComponent cable_comp in cable_comps)
							if (cable_comp.Cable != null && cable_comp.Cable.wires != null)
							{
								// The first cable that lists a wire ID wins; later cables listing
								// the same ID are skipped.
								foreach (FTComponent.CableData.CableWire wire in cable_comp.Cable.wires)
									if (!cable_wires.ContainsKey(wire._f1045_))
										cable_wires.Add(wire._f1045_, cable_comp.ID);
							}
					}
				}
				catch { }
				// Other circuits are scanned only when ref_circ belongs to the tree. ref_circ
				// itself is skipped here because the loop below always handles it, so it is
				// counted once.
				if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
				{
					// Составляем список кабелей и соединений.
					foreach (FTCircuit circ in prj.ProjectTree)
						if (!object.ReferenceEquals(circ, ref_circ))
						{
							foreach (FTComponent circ_cable_comp in circ.Components)
							{
								// A component touches a cable when any connected connector has a
								// _f263e_ or _f263b_ line on its own side or on the connection's
								// side. Only lines on its own side with a non-empty designation
								// are recorded.
								bool is_cable = false;
								foreach (FTConnector connector in circ_cable_comp)
								{
									if (connector.connection != null && connector.line != null && connector.line._f263e_)
									{
										is_cable = true;
										if (!string.IsNullOrEmpty(connector.line.designation)
											&& (connector.line.display_in_tube_or_wiring_lists || cable_wires.ContainsKey(connector.line.ID)))
											cable_lines.Add(connector.line.ID, circ);
									}
									else if (connector.connection != null && connector.connection.line != null
										&& connector.connection.line._f263e_)
										is_cable = true;
									// This test is independent of the one above, so a line
									// carrying both flags is recorded in both maps.
									if (connector.connection != null && connector.line != null && connector.line._f263b_)
									{
										is_cable = true;
										if (!string.IsNullOrEmpty(connector.line.designation)
											&& (connector.line.display_in_tube_or_wiring_lists || cable_wires.ContainsKey(connector.line.ID)))
											wire_lines.Add(connector.line.ID, circ);
									}
									else if (connector.connection != null && connector.connection.line != null
										&& connector.connection.line._f263b_)
										is_cable = true;
								}
								if (is_cable)
								{
									// Components with an empty key aren't grouped, and a component
									// already in its group isn't added twice.
									string jnc = circ_cable_comp._f2650_(FTConst._f2f92_);
									if (!string.IsNullOrEmpty(jnc))
										if (!cable_junctions.ContainsKey(jnc))
											cable_junctions.Add(jnc, new List<FTComponent>(new FTComponent[] { circ_cable_comp }));
										else if (!cable_junctions[jnc].Contains(circ_cable_comp))
											cable_junctions[jnc].Add(circ_cable_comp);
								}
							}
						}
				}
				// Составляем список кабелей и соединений в текущей схеме.
				foreach (FTComponent circ_cable_comp in ref_circ.Components)
				{
					// Same rules as above, applied to ref_circ whether or not a project tree
					// exists, so a standalone circuit still yields its own lines.
					bool is_cable = false;
					foreach (FTConnector connector in circ_cable_comp)
					{
						if (connector.connection != null && connector.line != null && connector.line._f263e_)
						{
							is_cable = true;
							if (!string.IsNullOrEmpty(connector.line.designation)
								&& (connector.line.display_in_tube_or_wiring_lists || cable_wires.ContainsKey(connector.line.ID)))
								cable_lines.Add(connector.line.ID, ref_circ);
						}
						else if (connector.connection != null && connector.connection.line != null
							&& connector.connection.line._f263e_)
							is_cable = true;
						if (connector.connection != null && connector.line != null && connector.line._f263b_)
						{
							is_cable = true;
							if (!string.IsNullOrEmpty(connector.line.designation)
								&& (connector.line.display_in_tube_or_wiring_lists || cable_wires.ContainsKey(connector.line.ID)))
								wire_lines.Add(connector.line.ID, ref_circ);
						}
						else if (connector.connection != null && connector.connection.line != null
							&& connector.connection.line._f263b_)
							is_cable = true;
					}
					if (is_cable)
					{
						string jnc = circ_cable_comp._f2650_(FTConst._f2f92_);
						if (!string.IsNullOrEmpty(jnc))
							if (!cable_junctions.ContainsKey(jnc))
								cable_junctions.Add(jnc, new List<FTComponent>(new FTComponent[] { circ_cable_comp }));
							else if (!cable_junctions[jnc].Contains(circ_cable_comp))
								cable_junctions[jnc].Add(circ_cable_comp);
					}
				}
				// Snapshots of the collected line IDs; the keys returned by _f225c_ for them with
				// object_table drive row generation below.
				long[] cable_ids = new long[cable_lines.Keys.Count];
				cable_lines.Keys.CopyTo(cable_ids, 0);
				long[] wire_ids = new long[wire_lines.Keys.Count];
				wire_lines.Keys.CopyTo(wire_ids, 0);
				// Generate tables.
                ComponentList<FTComponent> new_comps = new ComponentList<FTComponent>();
				foreach (FTComponent comp in comps)
				{
					try
					{
						if (comp.GraphProps.text_box != null)
							if (comp.GraphProps.text_box._f277c_ || comp.GraphProps.text_box._f277d_)
								if (comp.GraphProps.text_box.ConnectionList != null)
								{
									// Cancellation is checked once per table and aborts with null,
									// discarding tables already built for earlier components.
									if (worker != null && worker.CancellationPending)
										return null;
									// Keeps both forms of the selection in step. When IDs are
									// stored, the name list _f209e_ is rebuilt from them; when
									// only names are stored, IDs are rebuilt by matching each
									// circuit's _f3279_ or _f327a_ text. ref_circ is matched
									// separately only when it isn't in the tree, because the tree
									// loop covers it otherwise.
									if (comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds != null)
									{
										// Преобразуем список ID схем в их названия.
										if (comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_ == null)
											comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_ = new List<string>();
										else comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Clear();
                                        if (prj != null && prj.ProjectTree != null)
                                        {
                                            foreach (FTCircuit cur_circuit in prj.ProjectTree)
                                            {
                                                try
                                                {
                                                    if (comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds.Contains(cur_circuit.ID))
                                                        comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Add(prj.ProjectTree._f3279_(cur_circuit));
                                                }
                                                catch { }
                                            }
                                        }
                                        try
                                        {
                                            if (prj == null || prj.ProjectTree == null || !prj.ProjectTree._f20a1_(ref_circ))
                                                if (comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds.Contains(ref_circ.ID))
                                                    comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Add(ref_circ._f2105_);
                                        }
                                        catch { }
									}
									else if (comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_ != null)
									{
										// Building a fresh ID list means names that match no
										// circuit add no ID, although _f209e_ itself keeps them.
										comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds = new List<long>();
                                        if (prj != null && prj.ProjectTree != null)
                                        {
                                            foreach (FTCircuit cur_circuit in prj.ProjectTree)
                                            {
                                                try
                                                {
                                                    if (comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Contains(prj.ProjectTree._f3279_(cur_circuit)))
                                                        comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds.Add(cur_circuit.ID);
                                                    else if (comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Contains(prj.ProjectTree._f327a_(cur_circuit)))
                                                        comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds.Add(cur_circuit.ID);
                                                }
                                                catch { }
                                            }
                                        }
                                        try
                                        {
                                            if (prj == null || prj.ProjectTree == null || !prj.ProjectTree._f20a1_(ref_circ))
                                                if (comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Contains(ref_circ._f2105_) || comp.GraphProps.text_box.ConnectionList._f20d5_._f209e_.Contains(ref_circ.description))
                                                    comp.GraphProps.text_box.ConnectionList._f20d5_.SelectedCircuitIds.Add(ref_circ.ID);
                                        }
                                        catch { }
									}
									_cfe_ conn_list = comp.GraphProps.text_box.ConnectionList;
									bool is_tube_list = comp.GraphProps.text_box._f277c_;
									List<string> rows_list = new List<string>();
									// Parallel to rows_list: entry n-1 holds the attributes of the
									// row numbered n, which the sort step relies on to reorder
									// both lists together.
									List<Dictionary<string, string>> rows_attrs = new List<Dictionary<string, string>>(comps.Count * 4);
									// item_num advances only when a numbered row is added, so
									// numbers run from 1 without gaps.
									int item_num = 1;
									// Tube lists draw on cable lines, wiring lists on wire lines.
									long[] line_ids = is_tube_list ? cable_ids : wire_ids;
									foreach (long key in _f225c_(line_ids, object_table))
									{
										FTLine cable_line = (FTLine)object_table[key];
										FTCircuit cur_circesit = (FTCircuit)object_table[-key];
										// Не будем проверять, принадлежит ли линия текущей схеме, заранее ведь отобраны только корректные линии.
										if ((conn_list._f20d5_.CircuitSelection != default(TableSettings.CircuitSelectionType)
											|| object.ReferenceEquals(cur_circesit, ref_circ))
											&& (conn_list._f20d5_.CircuitSelection != TableSettings.CircuitSelectionType.SelectedCircuits || conn_list._f20d5_._f20a1_(cur_circesit, prj))
											)
										{
											// Attributes are keyed by id, or by name when id is
											// null, and the first value wins for a repeated key.
											// These values feed content="~..." cells in the
											// template.
											Dictionary<string, string> row_attrs = new Dictionary<string, string>();
											if (cable_line.designation != null)
											{
												foreach (FTComponent.ComponentAttribute attr in cable_line._f2a5e_)
													if (attr.id != null)
													{
														if (!row_attrs.ContainsKey(attr.id))
															row_attrs.Add(attr.id, attr.value);
													}
													else if (!row_attrs.ContainsKey(attr.name))
														row_attrs.Add(attr.name, attr.value);
												string cable_page = cur_circesit._f2106_;
												if (string.IsNullOrEmpty(cable_page))
													cable_page = cur_circesit.description;
												if (string.IsNullOrEmpty(cable_page))
													cable_page = "";
												// A row runs from the line's own connector to that
												// connector's connection. Each end is lifted to its
												// top group parent, and a _f26ca_ component may be
												// redirected by _f2264_ through cable_junctions.
												FTConnector connector1 = cable_line.connector;
												FTComponent comp1 = connector1.component;
												if (comp1._f2a3f_)
													comp1 = comp1.GetTopGroupParent();
												if (comp1._f26ca_)
													_f2264_(cable_junctions, ref connector1, ref comp1);
												string comp1_page = "";
												// The page is the containing circuit's _f2107_ plus
												// the first tab-separated part of _f56a_: "A3" and
												// "2\tX" give "A3.2", and without a tab it is just
												// "A3". With no circuit under the negated ID the
												// page stays empty.
												if (object_table.ContainsKey(-comp1.ID) && object_table[-comp1.ID] is FTCircuit)
												{
													// Страница компонента (может быть несколько на одной странице схемы).
													try
													{
														FTCircuit comp1_circ = (FTCircuit)object_table[-comp1.ID];
														comp1_page = comp1_circ._f2107_; // Вначале идет умное обозначение
														if (comp1._f56a_ != null && comp1._f56a_.Contains("\t"))
															comp1_page += "." + (comp1._f56a_.Split("\t".ToCharArray())[0]);
													}
													catch { }
												}
												// Проверяем, принадлежит ли контакт жиле.
												try
												{
													// For wiring lists, when the wire's _f2630_ appears
													// in its _f2634_ list, end 1 becomes the connector
													// with ID _f2630_. That connector is looked up
													// through the circuit's _f3f8_ first, then
													// object_table; if neither finds it, the original
													// end stays.
													if (!is_tube_list && cable_line.Wire != null)
													{
														bool is_from_wire = false;
														if (cable_line.Wire._f2634_ != null)
														{
															foreach (long wire_ID in cable_line.Wire._f2634_)
																if (cable_line.Wire._f2630_ == wire_ID)
																{
																	is_from_wire = true;
																	break;
																}
														}
														if (is_from_wire)
														{ // Строка контакта совпадает со строкой жилы, берем контакт из самой схемы.
															FTConnector ext_connector = cur_circesit._f3f8_(cable_line.Wire._f2630_);
															if (ext_connector == null && object_table.ContainsKey(cable_line.Wire._f2630_) && object_table[cable_line.Wire._f2630_] is FTConnector)
																ext_connector = (FTConnector)object_table[cable_line.Wire._f2630_];
															if (ext_connector != null)
															{
																connector1 = ext_connector;
																comp1 = ext_connector.component;
															}
														}
													}
												}
												catch { }
												// For terminals, Terminal._f2a83_ and
												// Terminal.designation replace the component and
												// connector designations when they are set.
												string comp1_designation = comp1.designation;
												if (comp1.objectType == FTObject.ObjectType.Terminal && comp1.Terminal != null
													&& comp1.Terminal._f2a83_ != null)
													comp1_designation = comp1.Terminal._f2a83_;
												string connector1_designation = connector1.designation;
												if (comp1.objectType == FTObject.ObjectType.Terminal && comp1.Terminal != null
													&& comp1.Terminal.designation != null)
													connector1_designation = comp1.Terminal.designation;
												// The far end is the connection of connector1 after
												// any replacement above, so redirecting the first
												// end also changes the second.
												FTConnector connector2 = connector1.connection;
												FTComponent comp2 = connector2.component;
												if (comp2._f2a3f_)
													comp2 = comp2.GetTopGroupParent();
												if (comp2._f26ca_)
													_f2264_(cable_junctions, ref connector2, ref comp2);
												string comp2_page = "";
												if (object_table.ContainsKey(-comp2.ID) && object_table[-comp2.ID] is FTCircuit)
												{
													// Страница компонента (может быть несколько на одной странице схемы).
													try
													{
														FTCircuit comp2_circ = (FTCircuit)object_table[-comp2.ID];
														comp2_page = comp2_circ._f2107_; // Вначале идет умное обозначение
														if (comp2._f56a_ != null && comp2._f56a_.Contains("\t"))
															comp2_page += "." + (comp2._f56a_.Split("\t".ToCharArray())[0]);
													}
													catch { }
												}
												// Проверяем, принадлежит ли контакт жиле.
												try
												{
													// Same check for end 2, using _f263a_ and _f2636_.
													if (!is_tube_list && cable_line.Wire != null)
													{
														bool is_from_wire = false;
														if (cable_line.Wire._f263a_ != null)
														{
															foreach (long wire_ID in cable_line.Wire._f263a_)
																if (cable_line.Wire._f2636_ == wire_ID)
																{
																	is_from_wire = true;
																	break;
																}
														}
														if (is_from_wire)
														{ // Строка контакта совпадает со строкой жилы, берем контакт из самой схемы.
															FTConnector ext_connector = cur_circesit._f3f8_(cable_line.Wire._f2636_);
															if (ext_connector == null && object_table.ContainsKey(cable_line.Wire._f2636_) && object_table[cable_line.Wire._f2636_] is FTConnector)
																ext_connector = (FTConnector)object_table[cable_line.Wire._f2636_];
															if (ext_connector != null)
															{
																connector2 = ext_connector;
																comp2 = ext_connector.component;
															}
														}
													}
												}
												catch { }
												string comp2_designation = comp2.designation;
												if (comp2.objectType == FTObject.ObjectType.Terminal && comp2.Terminal != null
													&& comp2.Terminal._f2a83_ != null)
													comp2_designation = comp2.Terminal._f2a83_;
												string connector2_designation = connector2.designation;
												if (comp2.objectType == FTObject.ObjectType.Terminal && comp2.Terminal != null
													&& comp2.Terminal.designation != null)
													connector2_designation = comp2.Terminal.designation;
												// Если идет сортировка по клеммам, то перставляем местами список #1 и список #2 в строке.
												if (cable_line.GraphProps._f2654_ || (cable_line.Wire != null && cable_line.Wire._f1d71_))
												{
													// Page, component and connector values are swapped
													// together so each end's three columns stay
													// consistent; the line's own designation columns
													// keep their place.
													string tmp_page = comp1_page; comp1_page = comp2_page; comp2_page = tmp_page;
													string tmp_comp = comp1_designation; comp1_designation = comp2_designation; comp2_designation = tmp_comp;
													string tmp_conn = connector1_designation; connector1_designation = connector2_designation; connector2_designation = tmp_conn;
												}
												// A line with no designation at either end produces
												// neither a row nor an attribute entry.
												if (!string.IsNullOrEmpty(comp1_designation) || !string.IsNullOrEmpty(comp2_designation))
												{
													// Tab fields of a row: 0 is the item number padded
													// to 8 digits, 1 the line designation, 2 the DKI
													// text in dki_format, 3–5 page, component and
													// connector of end 1, and 6–8 the same for end 2.
													// Template content names map to these indexes below.
													string item_num_s = string.Format("{0:D8}", item_num++);
													rows_list.Add(item_num_s
														+ "\t" + _f223a_(cable_line.designation)
														+ "\t" + _f223a_(cable_line.DKI._f2a94_(dki_format)) // 2 обозначение кабеля
														+ "\t" + comp1_page
														+ "\t" + _f223a_(comp1_designation)
														+ "\t" + _f223a_(connector1_designation)
														+ "\t" + comp2_page
														+ "\t" + _f223a_(comp2_designation)
														+ "\t" + _f223a_(connector2_designation)
														);
													rows_attrs.Add(row_attrs);
													row_attrs = new Dictionary<string, string>();
												}
											}
											else
											{ // Линия без обозначения (для проводов показываем знак "-" в колонке обозначения кабеля)
												string cable_designation_holder = "-";
												// A line with a null designation yields a two-field
												// row whose "zz" prefix sorts after the numbered
												// rows.
												rows_list.Add(string.Format("zz{0:D8}", 99999999) + "\t" + cable_designation_holder);
												rows_attrs.Add(row_attrs);
											}
										}
									}
									// Сортируем строки и атрибуты разом.
									List<Dictionary<string, string>> sorted_attrs;
									List<string> sorted_rows;
									try
									{
										// After sorting with _c106_(4), each row's original number
										// recovers its attributes and the row is renumbered. For
										// example, a row numbered 00000003 that sorts first takes
										// rows_attrs[2] into slot 0 and becomes 00000001.
										rows_list.Sort(new _c106_(4));
										sorted_attrs = new List<Dictionary<string, string>>(rows_attrs.Count);
										sorted_rows = new List<string>(rows_list.Count);
										for (int row_num = 0; row_num < rows_list.Count; row_num++)
										{
											string row = rows_list[row_num];
											string[] as1 = row.Split("\t".ToCharArray());
											int orig_num = int.Parse(as1[0]);
											sorted_attrs.Add(rows_attrs[orig_num - 1]);
											as1[0] = string.Format("{0:D8}", row_num + 1);
											sorted_rows.Add(string.Join("\t", as1));
										}
										rows_attrs = sorted_attrs;
										rows_list = sorted_rows;
									}
									catch
									{
										// Any failure here, such as a leading field int.Parse
										// can't read, falls back to an ordinal sort of rows_list
										// alone; rows_attrs then keeps its creation order.
										rows_list.Sort();
									}
									bool is_paged = false;
									// ColumnCount receives the full row count before paging trims
									// the list.
									conn_list.ColumnCount = rows_list.Count; // Полное количество строк в таблице.
									// Применяем к строкам фильтр по страницам схемы.
									if (conn_list._f1b18_ > 0)
									{ // В настройках количество строк таблицы и не учитываем начальную и конечную строки.
										// Этой нормализуемся к истинным строкам таблицы
										if (ref_circ._f1568_ > 0)
										{
											// Page ref_circ._f1568_ starts after that many full
											// pages. With 20 rows per page, page 2 starts at index
											// 40, so of 45 rows 5 remain. A start beyond the count
											// clears rows_list.
											int start_index = ref_circ._f1568_ * conn_list._f1b18_;
											if (start_index > rows_list.Count)
												rows_list.Clear();
											else
											{
												rows_list.RemoveRange(0, start_index);
												rows_attrs.RemoveRange(0, start_index);
											}
											is_paged = true;
										}
										// Caps what remains at one page, trimming rows_attrs in
										// step.
										if (rows_list.Count > conn_list._f1b18_)
										{
											int rows_count = rows_list.Count;
											int max_rows = conn_list._f1b18_;
											rows_list.RemoveRange(max_rows, rows_count - max_rows);
											rows_attrs.RemoveRange(max_rows, rows_count - max_rows);
										}
									}
									// Absolute values keep the export scales positive for a
									// mirrored component.
									double scale_x = Math.Abs(comp.GraphProps._f0_);
									double scale_y = Math.Abs(comp.GraphProps._f1_);
									// The default template follows the list type; a template name
									// in the settings replaces it, resolved in the same folder.
									string template_path = Path.Combine(SharedResources._f257e_, is_tube_list ? "tube-list.xml" : "wiring-list.xml");
									try { if (conn_list.template != null) template_path = Path.Combine(SharedResources._f257e_, conn_list.template); }
									catch { }
									FTCircuit table_circ = null;
									string loc_num = ref_circ._f212a_(prj);
									// The row marker finds the template row that is repeated once
									// per data row. ident_content finds the cell that starts a new
									// line in rows_text.
									string row_template_marker = is_tube_list ? "template=\"tube-list\"" : "template=\"wiring-list\"";
									string ident_content = is_tube_list ? "content=\"tube-ident\"" : "content=\"wiring-ident\"";
									int template_row_num = -1;
									int template_num = 0;
									int row_start_num = -1;
									StringBuilder rows_text = new StringBuilder();
									// Holds up to 4 header rows of 64 cells each. header_num and
									// header_cell track the position by counting </row>, </cell>
									// and self-closing <cell .../> tags as lines are read.
									string[][] header_cells = new string[4][];
									int header_cell = 0;
									int header_num = 0;
									// Загружаем шаблон из потока.
									string[] template_strings = SharedResources._f258b_(template_path);
									// The template is rewritten line by line into ms2, which is
									// then converted into a table circuit.
									using (MemoryStream ms2 = new MemoryStream())
									{
										using (StreamWriter sw = new StreamWriter(ms2))
										{
											bool is_style_section = false;
											string line;
											while (true)
											{
												line = template_strings[template_num];
												if (line.Contains("<row "))
													header_cell = 0;
												if (line.Contains("</row>"))
													header_num++;
												if (line.Contains("</cell>"))
													header_cell++;
												if (line.Contains("<cell ") && line.EndsWith("/>"))
													header_cell++;
												// The template's own styles section, closing tag
												// included, is dropped; generated styles are written
												// before the tables section instead.
												if (is_style_section && line.Contains("</section>"))
												{ // Таблица со стилями не выводится в экспорт.
													is_style_section = false;
													template_num++;
													continue;
												}
												else
													if (is_style_section || line.Contains("<section type=\"styles\""))
													{
														is_style_section = true;
														template_num++;
														continue;
													}
												// Only the first ~name on a line is translated, via
												// TranslateTo with loc_num. content="~..." lines are
												// left alone for per-row user fields.
												if (line.Contains("~") && !line.Contains("content=\"~"))
												{ // Подстановка переменных в шаблон (кроме текста ячеек).
													Match mm = Regex.Match(line, @"(~\w*)");
													if (mm.Success && mm.Groups.Count > 1)
													{
														string var_str = SharedResources.TranslateTo(mm.Groups[1].ToString(), loc_num);
														line = line.Replace(mm.Groups[1].ToString(), var_str);
														// Подстановка переменных в заголовок таблицы.
														int row_span = 1, col_span = 1;
														try
														{
															// Span attributes are read from the line before the
															// text. For example, colspan="3" blanks three cells,
															// and then the text goes into the first of them.
															if (template_num > 0 && template_strings[template_num - 1] != null)
															{
																Match rowspan = Regex.Match(template_strings[template_num - 1], "rowspan=\"(\\d*)\"");
																if (rowspan.Success && rowspan.Groups.Count > 1)
																	int.TryParse(rowspan.Groups[1].ToString(), out row_span);
																Match colspan = Regex.Match(template_strings[template_num - 1], "colspan=\"(\\d*)\"");
																if (colspan.Success && colspan.Groups.Count > 1)
																	int.TryParse(colspan.Groups[1].ToString(), out col_span);
															}
														}
														catch { }
														for (int ri = 0; ri < row_span; ri++)
														{
															if (header_cells[header_num + ri] == null)
																header_cells[header_num + ri] = new string[64];
															for (int ci = 0; ci < col_span; ci++)
																header_cells[header_num + ri][header_cell + ci] = "";
														}
														header_cells[header_num][header_cell] = var_str;
													}
												}
												// Emits a head style and a default style built from
												// conn_list settings, both at height 8, then writes
												// the tables line itself.
												if (line.Contains("<section type=\"tables\""))
												{ // Таблица с данными не входит в шаблон здесь.
													sw.WriteLine("<section type=\"styles\">");
													StringBuilder sb = new StringBuilder();
													// Стиль заголовка.
													sw.Write("<style name=\"head\" ");
													sb.Append("font=\"" + conn_list.font_name + "\" ");
													sb.Append("height=\"" + ((int)(8)).ToString() + "\" ");
													sb.Append("style=\"" + FTFileIO._f3746_(conn_list._fade_) + "\" ");
													sb.Append("color=\"" + (string.Format("#{0:X8}", conn_list._fadf_.ToArgb())) + "\" ");
													sb.Append("fill-color=\"" + (string.Format("#{0:X8}", conn_list.header_bg_color.ToArgb())) + "\" ");
													sb.Append("grid-color=\"" + (string.Format("#{0:X8}", conn_list._f1b14_.ToArgb())) + "\" ");
													sb.Append("auto-wrap=\"true\" ");
													sw.Write(sb);
													sw.WriteLine("/>");
													// Стиль обычных ячеек.
													sb = new StringBuilder();
													sw.Write("<style name=\"default\" ");
													sb.Append("font=\"" + conn_list.font_name + "\" ");
													sb.Append("height=\"" + ((int)(8)).ToString() + "\" ");
													sb.Append("style=\"" + FTFileIO._f3746_(conn_list._fade_) + "\" ");
													sb.Append("color=\"" + (string.Format("#{0:X8}", conn_list._fadf_.ToArgb())) + "\" ");
													sb.Append("grid-color=\"" + (string.Format("#{0:X8}", conn_list._f1b14_.ToArgb())) + "\" ");
													sb.Append("auto-wrap=\"true\" ");
													sw.Write(sb);
													sw.WriteLine("/>");
													sw.WriteLine("</section>");
													sw.WriteLine(line);
													template_num++; // Пропускаем строку заполнения.
												}
												else if (line.Contains("<table "))
												{ // Устанавливаем размеры таблицы.
													// font_scale relates the configured size to the
													// fixed style height 8: size 10 gives 1.25, so
													// scale_x 2 yields exp-scale-x 2.5. Spacing is the
													// configured factors times the size, and the numbers
													// are formatted with provider SharedResources._f3a_.
													SizeF cell_size = new SizeF((float)conn_list._fadd_, (float)conn_list._fadd_);
													double cell_space = conn_list._f1b13_ * cell_size.Width, line_space = conn_list._f1b12_ * cell_size.Height;
													double font_scale = conn_list._fadd_ / 8.0;
													line = line.Replace("<table ", "<table " + string.Format(SharedResources._f3a_, "exp-scale-x=\"{0}\" exp-scale-y=\"{1}\" line-space=\"{2}\" cell-space=\"{3}\" ", scale_x * font_scale, scale_y * font_scale, line_space, cell_space));
													sw.WriteLine(line);
													template_num++;
												}
												else
												{
													// Repetition starts only when there is at least one
													// row. With no rows, the template row is written
													// once, with only its var attributes removed.
													if (template_row_num < 0 && line.Contains(row_template_marker) && rows_list != null && rows_list.Count > 0)
													{
														template_row_num = 0; // Включаем режим вывода профилей.
														row_start_num = template_num - 1;
													}
													// At each </row the next row begins: template_num is
													// set to the line before the marker, and the
													// increment after writing lands on the marker again.
													// So 3 rows emit the marker-to-</row> block 3 times,
													// and -1 after the last row ends repetition.
													if (template_row_num >= 0 && line.Contains("</row"))
														if ((template_row_num += 1) >= rows_list.Count)
															template_row_num = -1; // В список больше нет профилей.
														else
															template_num = row_start_num;
													if (template_row_num >= 0)
													{
														// Cells read the current row's fields; the
														// placeholder is "#" unless the line names another
														// one in var="...".
														string[] attrs = rows_list[template_row_num].Split("\t".ToCharArray());
														if (attrs.Length > 1)
														{
															string placeholder = "#";
															if (line.Contains("var=\""))
															{
																Match mVar = Regex.Match(line, @"var\s*=\s*""(.*?)""");
																if (mVar.Success && mVar.Groups.Count > 1)
																	placeholder = mVar.Groups[1].ToString();
															}
															if (line.Contains("content=\""))
															{
																// The ident cell starts a new rows_text line with
																// the line designation; other cells append
																// tab-separated values in template order.
																if (line.Contains(ident_content))
																{
																	line = line.Replace(placeholder, attrs[1]);
																	rows_text.Append("\n");
																	rows_text.Append(attrs[1]);
																}
																else if (line.Contains("content=\"~"))
																{ // Пользовательские поля.
																	string field_value = "";
																	Dictionary<string, string> field_attrs = rows_attrs[template_row_num];
																	Match mmc = Regex.Match(line, @"content\s*=\s*""(.*?)""");
																	if (mmc.Success && mmc.Groups.Count > 1)
																	{
																		string attr_name = mmc.Groups[1].ToString();
																		if (field_attrs.ContainsKey(attr_name))
																			field_value = field_attrs[attr_name];
																	}
																	rows_text.Append("\t" + field_value);
																	line = line.Replace(placeholder, field_value);
																}
																else if (attrs.Length > 8)
																{
																	// Leading spaces and zeros are trimmed, so 00000012
																	// shows as 12; the item position isn't added to
																	// rows_text.
																	if (line.Contains("content=\"item-pos\""))
																		line = line.Replace(placeholder, attrs[0].TrimStart(" 0".ToCharArray()));
																	if (line.Contains("content=\"comp-descr\""))
																	{
																		line = line.Replace(placeholder, attrs[2]);
																		rows_text.Append("\t" + attrs[2]);
																	}
																	if (line.Contains("content=\"ext-comp-page\""))
																	{
																		line = line.Replace(placeholder, attrs[3]);
																		rows_text.Append("\t" + attrs[3]);
																	}
																	if (line.Contains("content=\"ext-comp-ident\""))
																	{
																		line = line.Replace(placeholder, attrs[4]);
																		rows_text.Append("\t" + attrs[4]);
																	}
																	if (line.Contains("content=\"ext-comp-con\""))
																	{
																		line = line.Replace(placeholder, attrs[5]);
																		rows_text.Append("\t" + attrs[5]);
																	}
																	if (line.Contains("content=\"int-comp-page\""))
																	{
																		line = line.Replace(placeholder, attrs[6]);
																		rows_text.Append("\t" + attrs[6]);
																	}
																	if (line.Contains("content=\"int-comp-ident\""))
																	{
																		line = line.Replace(placeholder, attrs[7]);
																		rows_text.Append("\t" + attrs[7]);
																	}
																	if (line.Contains("content=\"int-comp-con\""))
																	{
																		line = line.Replace(placeholder, attrs[8]);
																		rows_text.Append("\t" + attrs[8]);
																	}
																}
																else
																	line = line.Replace(placeholder, "");
																// Убираем служебный атрибут var.
																line = Regex.Replace(line, @"var\s*=\s*"".*?""", "");
															}
														}
													}
													else
													{ // Шаблон
														if (line.Contains("content=\""))
															line = Regex.Replace(line, @"var\s*=\s*"".*?""", "");
													}
													sw.WriteLine(line);
													// Only lines reaching this branch test for the end,
													// and the loop stops once the template's last line
													// is written.
													if ((template_num += 1) >= template_strings.Length)
													{
														break;
													}
												}
											} // while
											// Flushing before rewinding puts the writer's buffered
											// text into ms2. Disposing the writer closes ms2, so
											// the conversion has to happen inside this block.
											sw.Flush();
											ms2.Position = 0;
											FTTable.TableIO table_serializer = new FTTable.TableIO();
											// A fresh FTFileIO with _f3709_ set loads the
											// converted stream. table_circ stays null if
											// conversion or loading fails; then no table is added,
											// though the header and row attributes below are still
											// set.
											MemoryStream tline_stream = table_serializer.ConvertTable(ms2, false);
											if (tline_stream != null)
											{
												FTFileIO model = new FTFileIO(null);
												model._f3709_ = true;
												if (model._f3726_(tline_stream)) // Модель
													table_circ = model._f3830_(null, null);
											}
										}
									}
									StringBuilder hs = new StringBuilder();
									// Rows end with a newline and cells are tab-separated,
									// stopping at the first unset row or cell; two cells "A" and
									// "B" give "A\tB\n".
									for (int row_num = 0; row_num < header_cells.Length; row_num++)
									{
										if (header_cells[row_num] == null)
											break;
										for (int cell_num = 0; cell_num < header_cells[row_num].Length; cell_num++)
										{
											if (header_cells[row_num][cell_num] == null)
												break;
											if (cell_num > 0)
												hs.Append("\t");
											hs.Append(header_cells[row_num][cell_num]);
										}
										hs.Append("\n");
									}
									comp.SetAttribute("~TableHeader", hs.ToString(), "");
									comp.SetAttribute("~TableRows", rows_text.ToString(), "");
									if (table_circ != null)
									{
										// A later page left with no rows gets a table circuit
										// holding only an empty component inside an _e134_ group.
										// This replaces whatever the conversion produced.
										if (is_paged && rows_list.Count < 1)
										{ // Если количество строк в подтаблице изменилось и там не осталось строк, добавляем пустую строку.
											FTComponent group_comp = new FTComponent(FTObject.ObjectType._e134_);
											group_comp._f2a33_ = true;
											FTComponent child_comp = new FTComponent(FTObject.ObjectType.Component);
											group_comp.GroupChildren = new ComponentList<FTComponent>(1, comps._f1dc5_);
											group_comp.GroupChildren.Add(child_comp);
											child_comp.GroupParent = group_comp;
											table_circ.Components = new ComponentList<FTComponent>(2, comps._f1dc5_);
											table_circ.Components.Add(child_comp);
											table_circ.Components.Add(group_comp);
										}
										// new_comps is handed to _f2231_ and appended to comps
										// only after the loop, so comps isn't changed while it is
										// being enumerated.
										_f2231_(ref_circ, new_comps, comp, scale_x, scale_y, table_circ, false);
									}
								}
					}
					catch { }
				} // foreach
				// Теперь обрабатываем создаваемую новую компоненту и возвращаем объединенный список.
				if (new_comps.Count > 0)
					comps.AddRange(new_comps);
			}
			catch { }
			// Reached both on success and after any swallowed error, so an error partway through
			// returns comps lacking some or all of its tables.
			return comps;
		}		
	
		/// <summary>
		/// Возвращает все СТ из этой схемы.
		/// </summary>
		/// <returns></returns>
		public FTComponent[] _f227f_()
		{
			// Collects TerminalStrip components in Components order; the array is empty when there
			// are none.
			List<FTComponent> ret = new List<FTComponent>();
			foreach (FTComponent comp in Components)
				if (comp.objectType == FTObject.ObjectType.TerminalStrip)
					ret.Add(comp);
			return ret.ToArray();
		}

		/// <summary>
		/// Возвращает массив обозначений устройств.
		/// </summary>
		/// <returns>
		/// Текстовый массив. Null если произошла ошибка.
		/// </returns>
		public List<string> _f992_()
		{
			// Any exception yields null instead of a partial list, so callers must tell null apart
			// from an empty list.
			try
			{
				List<string> result = new List<string>();
				lock (this)
				{
					// Only components with _f2a30_ and a non-empty designation are listed, in
					// Components order, with repeats kept.
					foreach (FTComponent comp in Components)
						if (comp._f2a30_ && !string.IsNullOrEmpty(comp.designation))
							result.Add(comp.designation);
				}
				return result;
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Fills terminals as a map from strip ID to a Hashtable of terminal ID to terminal,
		/// matching Terminal._f2a81_ against strip designations.
		/// </summary>
		private static void _f2280_(FTComponent[] components, FTComponent[] strips, Hashtable object_table, Hashtable terminals, DesignationFormat format, string text_a, string text_b, string text_c, BackgroundWorker worker)
		{
			// Сортируем клеммы по СТ
			try
			{
				foreach (FTComponent terminal in components)
				{
					// Stays -1 when no strip matches; strips with ID 0 or below are never grouped,
					// since only positive IDs pass the check below.
					long strip_id = -1;
					if (terminal.objectType == FTObject.ObjectType.Terminal
						&& terminal.Terminal != null)
					{
						// Cancellation returns with terminals already partly filled; an exception
						// likewise ends the pass silently.
						if (worker != null && worker.CancellationPending)
							return;
						// The first strip in array order with an equal designation wins.
						if (terminal.Terminal._f2a81_ != null)
							foreach (FTComponent strip in strips)
								if (strip.objectType == FTObject.ObjectType.TerminalStrip
									&& strip.designation == terminal.Terminal._f2a81_)
								{
									strip_id = strip.ID;
									break;
								}
						if (strip_id > 0)
						{
							// The inner table is created on a strip's first terminal, and a
							// terminal already present isn't added again.
							Hashtable strip_terminals = (Hashtable)terminals[strip_id];
							if (strip_terminals == null)
							{
								strip_terminals = new Hashtable();
								terminals.Add(strip_id, strip_terminals);
							}
							if (!strip_terminals.ContainsKey(terminal.ID))
								strip_terminals.Add(terminal.ID, terminal);
						}
					}
				}
			} catch { }
		}

		/// <summary>
		/// Возвращает массив всех компонентов Group (групп).
		/// </summary>
		/// <returns></returns>
		public FTComponent[] _f2282_()
		{
			// Collects components whose objectType is _e139_, in Components order.
			List<FTComponent> ret = new List<FTComponent>();
			foreach (FTComponent comp in Components)
				if (comp.objectType == FTObject.ObjectType._e139_)
					ret.Add(comp);
			return ret.ToArray();
		}

		public FTComponent[] _f2283_()
		{
			// Collects Cable components in Components order; _f2267_ uses this to index cable
			// wires when the tree doesn't hold ref_circ.
			List<FTComponent> ret = new List<FTComponent>();
			foreach (FTComponent comp in Components)
				if (comp.objectType == FTObject.ObjectType.Cable)
					ret.Add(comp);
			return ret.ToArray();
		}

		/// <summary>
		/// Возвращает массив всех компонентов CT-NODE.
		/// </summary>
		/// <returns></returns>
		public FTComponent[] _f2284_()
		{
			// Collects components whose _f26cf_ flag is set, in Components order.
			List<FTComponent> ret = new List<FTComponent>();
			foreach (FTComponent comp in Components)
				if (comp._f26cf_)
					ret.Add(comp);
			return ret.ToArray();
		}
    }
}
