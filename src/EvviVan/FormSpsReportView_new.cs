/*
 * Reads a parts-list file and turns it into PartsListItem objects, then places those items as
 * symbols on a circuit sheet. The reader accepts several layouts: XML, a semicolon list with a
 * named header row, a key-per-line block format, or plain delimited rows. The first three are each
 * rewritten into one shared semicolon row layout, and a final loop parses every row into an item.
 * That loop enriches each item through _f14c6_ and a catalog search for variants. _f14da_ takes
 * such a list, optionally filters it through a selection dialog, and repeats each item by its
 * count. For each symbol name it tries a fixed sequence of symbol sources, lays the results out in
 * rows from the top left, attaches the part data as attributes, and commits everything as one undo
 * step.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Resources;

using GalriVia;

namespace EvviVan
{
	public partial class ApplicationWindow: Form
	{
		// Parses the input file
		private List<ApplicationWindow.PartsListItem> _f14ca_(string file_name)
		{
			// Any exception that escapes the inner handlers ends here, and the method returns
			// null. A missing file or an unreadable first line also returns null, so callers must
			// treat null as "nothing imported", which differs from an empty list.
			try
			{
				if (File.Exists(file_name))
				{
					string lung_file_directory = SharedSettings._f110c_;
					// The catalog files loaded from the configured directory are only used later,
					// in the variant search; the same directory string also goes to _f14c6_ and
					// TranslateTo.
					GalriVia.FTFileIO.CatalogFile[] partslib_kz = _f1336_(lung_file_directory);

					// Every parsing stage below shares this one failure counter. Because of the
					// post-increment, failures 1 to 101 are tolerated, and the 102nd counted
					// failure aborts the whole import with null.
					int exception_counter = 0;
					// The file is first read with the system default encoding. If it is empty, its
					// first line is shorter than two characters, or the second character is NUL,
					// it is read again as UTF-16. For example, "AB" stored as UTF-16LE is the
					// bytes 41 00 42 00, which read as 8-bit text gives 'A' followed by '\0'.
					string[] input_lines = File.ReadAllLines(file_name, Encoding.Default);
					if (input_lines.Length < 1 || input_lines[0].Length < 2 || input_lines[0][1] == 0x00)
						input_lines = File.ReadAllLines(file_name, Encoding.Unicode);

					// A first line that still contains NUL after the reread is treated as
					// unreadable, and control falls through to the final return null.
					if (input_lines.Length > 0 && !input_lines[0].Contains("\0"))
					{
						List<ApplicationWindow.PartsListItem> ret_list = new List<ApplicationWindow.PartsListItem>();
						ApplicationWindow.PartsListItem spslib = new ApplicationWindow.PartsListItem();
						// lineend_trimend is stripped from both ends of each row in the final
						// loop, and lineend_tabend from each field of it.
						char[] lineend_trimend = new char[] { '"', '\'' };
						//
						char[] lineend_tabend = new char[] { '"', '\'', ' ', '\t' };
						//
						// modified LST file :
						//
						if (input_lines.Length > 0 && input_lines[0].Contains("<?xml"))
						{
							// The XML path writes its own rows, which carry no quotes, so only
							// spaces and tabs are trimmed from them in the final loop.
							lineend_trimend = new char[] { };
							lineend_tabend = new char[] { ' ', '\t' };

							try
							{
								List<string> list_of_lines = new List<string>();

								XmlDataDocument doc = new XmlDataDocument();
								// Setting XmlResolver to null stops Load from fetching external
								// DTDs or entities. Load reads the file again from disk,
								// independently of input_lines.
								doc.XmlResolver = null;
								doc.Load(file_name);
								// Child 0 is expected to be the XML declaration, so the second
								// child is taken as the element whose children are the parts.
								if (doc.ChildNodes != null && doc.ChildNodes.Count > 1)
								{
									XmlNode spsroot_node = doc.ChildNodes[1];
									XmlNodeList nodelist = spsroot_node.ChildNodes;
									// lineno counts only accepted parts, starting at 1.
									int lineno = 1;
									for (int i = 0; i <= nodelist.Count - 1; i++)
									{
										XmlNode partnode = nodelist[i];

										StringBuilder addstr = new StringBuilder();
										if (partnode.ChildNodes != null && partnode.ChildNodes.Count > 0)
										{
											// Child elements that carry both name and value
											// attributes become extra attributes, packed into
											// addstr as name&value& pairs.
											foreach (XmlNode attribnode in partnode.ChildNodes)
											{
												if (attribnode.Attributes != null && attribnode.Attributes.Count > 0 && attribnode.Attributes["name"] != null && attribnode.Attributes["value"] != null)
												{
													try
													{
														string attrib_name = _f14bf_(attribnode, "name");
														// The name "supplier" is renamed to the constant key
														// _f2f58_, so later stages and the variant search
														// find it under that key.
														if (attrib_name == "supplier") attrib_name = GalriVia.FTConst._f2f58_;

														string attrib_value = _f14bf_(attribnode, "value");

														// A pair that contains ';', '&' or a tab is dropped.
														// ';' and tab separate fields in the final split,
														// and '&' separates names and values inside the last
														// field, so keeping such a pair would corrupt the
														// row layout.
														if (!attrib_name.Contains(";") && !attrib_value.Contains(";")
															&& !attrib_name.Contains("&") && !attrib_value.Contains("&")
															&& !attrib_name.Contains("\t") && !attrib_value.Contains("\t"))
														{
															addstr.Append(attrib_name + "&" + attrib_value + "&");
														}
													}
													catch { }
												}
											}
										}

										// Only elements with a part-no attribute produce a row;
										// for any other element the addstr already collected is
										// discarded.
										if (partnode.Attributes != null && partnode.Attributes.Count > 0 && partnode.Attributes["part-no"] != null)
										{
											try
											{
												string part_nr = _f14bf_(partnode, "part-no");
												string part_nr_cust = _f14bf_(partnode, "cust-part-no");
												string sym_name = _f14bf_(partnode, "symbol");
												string type = _f14bf_(partnode, "type");
												string id1 = _f14bf_(partnode, "id1");
												string id2 = _f14bf_(partnode, "id2");
												string stroke = _f14bf_(partnode, "x-stroke");
												string designation = _f14bf_(partnode, "designation");
												string description = _f14bf_(partnode, "description");

												int count = 0;
												// quantity must parse to a value from 1 to 999. Any
												// other element is skipped without being counted as
												// a failure.
												if (int.TryParse(_f14bf_(partnode, "quantity"), out count) && count > 0 && count < 1000)
												{
													string template = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}";
													// Fields 0 to 11 are: line number, part number,
													// count, customer part number, id1, id2, stroke,
													// type, designation, symbol, description and the
													// extra pairs. For example, part-no "P1", quantity
													// "2", description "Valve" and one supplier child
													// "S1" give "1;P1;2;;;;;;;;Valve;K&S1", where K is
													// the value of _f2f58_ and Trim removes the trailing
													// '&'.
													string str = string.Format(template, lineno++, part_nr, count, part_nr_cust, id1, id2, stroke, type, designation, sym_name, description, addstr.ToString().Trim('&'));
													list_of_lines.Add(str);
												}
											}
											catch
											{
												if (exception_counter++ > 100) return null;
											}
										}
									}

									// If no element was accepted, this array is empty. The header
									// checks that follow index element 0, so the outer catch then
									// makes the method return null.
									input_lines = list_of_lines.ToArray();

									// A .TMP input is deleted only after it has been loaded and
									// converted.
									if (Path.GetExtension(file_name).ToUpper() == ".TMP")
										File.Delete(file_name);
								}
							}
							catch { }
						}

						//
						// modified version of zallevia lst/fdl file
						//
						if (input_lines[0].Contains("part-no") && input_lines[0].Contains(";") && !input_lines[0].ToUpperInvariant().Contains("PARTNO"))
						{
							// This header-row format applies when the first line names a "part-no"
							// column, uses ';', and has no upper-case "PARTNO" key, which belongs
							// to the block format below.
							List<string> list_of_lines = new List<string>();
							//

							int pos_partno = -1;
							// A position stays -1 when the header lacks that name, and
							// GetColumnValue then returns "". If a known name appears twice, the
							// later column wins.
							int pos_partno_cust = -1;
							int pos_symname = -1;
							int pos_kztyp = -1;
							int pos_id1 = -1;
							int pos_id2 = -1;
							int pos_xhub = -1;
							int pos_designation = -1;
							int pos_description = -1;
							int pos_count = -1;
							// Header names that are not recognised become extra attributes, keyed
							// by their column index.
							Dictionary<int, string> dict_addattrib_pos = new Dictionary<int, string>();

							int lineno = 1;
							//
							// first line is the header
							// the first column is the linenumber, the second is the part-no, the third is the count, all other depends on the position in the header line
							//
							int line_nr = 0;
							// Because line_nr is post-incremented, only the first line is read as
							// the header.
							foreach (string sln in input_lines) { if (line_nr++ == 0)
								{
									string[] header = sln.Split(new char[] { ';' });
									if (header.Length > 0)
									{
										for (int n = 0; n < header.Length; n++)
										{
											string hdl = header[n];
											// Header names are compared after quotes are trimmed,
											// and empty names leave their column unused.
											string hd = hdl.Trim(new char[] { '"', '\'' });
											if (string.IsNullOrEmpty(hd)) continue;

											if (hd == "part-no") pos_partno = n;
											else if (hd == "cust-part-no") pos_partno_cust = n;
											else if (hd == "symbol") pos_symname = n;
											else if (hd == "type") pos_kztyp = n;
											else if (hd == "id1") pos_id1 = n;
											else if (hd == "id2") pos_id2 = n;
											else if (hd == "x-stroke") pos_xhub = n;
											else if (hd == "designation") pos_designation = n;
											else if (hd == "description") pos_description = n;
											else if (hd == "quantity") pos_count = n;
											else dict_addattrib_pos.Add(n, hd);
										}
									}
									continue;
								} // if

								//
								// all other lines after the header
								//
								string[] s2 = sln.Split(new string[] { ";" }, StringSplitOptions.None);
								// Rows with fewer than three fields are skipped. Shorter rows
								// whose mapped columns lie beyond the end simply read those
								// columns as "".
								if (s2.Length >= 3)
								{
									try
									{
										string part_no = "";
										string part_no_cust = "";
										string symbol_name = "";
										string kztyp = "";
										string id1 = "";
										string id2 = "";
										string xhub = "";
										string desig = "";
										string desc = "";
										int count = 1;
										StringBuilder addstr = new StringBuilder();

										part_no = GetColumnValue(pos_partno, s2);
										part_no_cust = GetColumnValue(pos_partno_cust, s2);
										symbol_name = GetColumnValue(pos_symname, s2);
										kztyp = GetColumnValue(pos_kztyp, s2);
										id1 = GetColumnValue(pos_id1, s2);
										id2 = GetColumnValue(pos_id2, s2);
										xhub = GetColumnValue(pos_xhub, s2);
										desig = GetColumnValue(pos_designation, s2);
										desc = GetColumnValue(pos_description, s2);
										// int.TryParse writes 0 to count when it fails. A missing
										// quantity column or a non-numeric quantity therefore
										// leaves count at 0 and the row is dropped below, so the
										// initial value 1 never reaches the check.
										int.TryParse(GetColumnValue(pos_count, s2), out count);

										if (dict_addattrib_pos.Count > 0) foreach (int n in dict_addattrib_pos.Keys)
											{
												try
												{
													string att0 = GetColumnValue(n, s2);
													// Empty cells add no attribute, and the same
													// separator filter as in the XML path applies.
													if (!string.IsNullOrEmpty(att0))
													{
														string att_name = dict_addattrib_pos[n];
														if (att_name == "supplier") att_name = GalriVia.FTConst._f2f58_;

														if (!att_name.Contains(";") && !att0.Contains(";")
															&& !att_name.Contains("&") && !att0.Contains("&")
															&& !att_name.Contains("\t") && !att0.Contains("\t"))
														{
															addstr.Append(att_name + "&" + att0 + "&");
														}
													}
												}
												catch { }
											}

										// A row needs a part number and a count from 1 to 999.
										if (count > 0 && count < 1000 && !string.IsNullOrEmpty(part_no))
										{
											string template = "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}";
											// This uses the same twelve-field layout as the XML
											// path. For example, the header
											// "part-no;quantity;color" and the row "P7;3;red" give
											// "1;P7;3;;;;;;;;;color&red".
											string str = string.Format(template, lineno++, part_no, count, part_no_cust, id1, id2, xhub, kztyp, desig, symbol_name, desc, addstr.ToString().Trim('&'));
											list_of_lines.Add(str);
										}
									}
									catch
									{
										if (exception_counter++ > 100) return null;
									}
								} // if
							} // foreach

							input_lines = list_of_lines.ToArray();
						}

						//
						// PPT file
						//
						if (input_lines[0].ToUpperInvariant().Contains("PARTNO")) // Heading line
							if (input_lines[1].ToUpperInvariant().Contains("SYMBOLID") // filter PPT exchange file
								|| input_lines[1].ToUpperInvariant().Contains("KTN")) // filter PPT protocol exchange file
							{
								// The block format is recognised by "PARTNO" in the first line and
								// "SYMBOLID" or "KTN" in the second, which needs at least two
								// lines; otherwise the indexing throws and the method returns
								// null. The ";;" appended here is a sentinel: its empty first
								// field flushes the last record.
								input_lines = (new List<string>(input_lines) { ";;" }).ToArray();

								List<string> list_of_lines = new List<string>();
								string part_no = "";
								string symbol_name = "";
								string desig = "";
								string desc = "";
								string unit = "";
								string kztyp = "";
								string id1 = "";
								string id2 = "";
								string xhub = "";
								string ktn = "";
								int count = 0;
								// The values below carry over from line to line until a line with
								// a blank key writes out the record. count, unit and desig are not
								// cleared at that point, so a record without MENGE keeps the
								// previous record's count.
								int lineno = 1;

								foreach (string sloc in input_lines)
								{
									string sln = sloc.Trim(new char[] { '"', '\'' });
									//
									sln = sln.Replace("\",", "\";");
									// A comma that directly follows a closing quote becomes ';',
									// so quoted comma-separated lines split like semicolon lines.
									sln = sln.Replace("',", "';");
									//
									string[] s2 = sln.Split(new char[] { ';' });
									if (s2.Length >= 3)
									{
										try
										{
											string header = s2[0].ToUpperInvariant();
											// A first field shorter than two characters marks the
											// end of a record, as with the sentinel. The
											// eight-field row written here puts KTN where the
											// customer part number goes. Its line number stays 1,
											// which does no harm because the final loop reads
											// fields from index 1 on.
											if (header.Length < 2)
											{
												// empty line
												string template = "{0};{1};{2};{3};{4};{5};{6};{7}";
												string str = string.Format(template, lineno, part_no, count, ktn, id1, id2, xhub, kztyp);
												list_of_lines.Add(str);
												//
												part_no = "";
												symbol_name = "";
												desc = "";
												kztyp = "";
												id1 = "";
												id2 = "";
												xhub = "";
												ktn = "";
												continue;
											}
											else if (header == "PARTNO")
											{
												// Each key is compared upper-cased, and its value is
												// always taken from the third field.
												part_no = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "SYMBOLID")
											{
												symbol_name = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "BENENNUNG")
											{
												desc = s2[2].Trim(new char[] { '"' }); // ok, has not been used yet
											}
											else if (header == "PROD_TXT")
											{
												desig = s2[2].Trim(new char[] { '"' }); // ok, has not been used yet
											}
											else if (header == "TYP")
											{
												kztyp = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "ME")
											{
												unit = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "ID1")
											{
												id1 = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "ID2")
											{
												id2 = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "XHUB")
											{
												xhub = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "KTN")
											{
												ktn = s2[2].Trim(new char[] { '"' });
											}
											else if (header == "MENGE")
											{
												// int.Parse throws on a non-numeric MENGE, and that
												// failure counts toward the shared limit.
												count = int.Parse(s2[2].Trim(new char[] { '\t', '"', ' ' }));
											}
										}
										catch
										{
											if (exception_counter++ > 100) return null;
										}
									}
								}
								input_lines = list_of_lines.ToArray();
							}


						// The final loop parses every remaining row, whichever stage produced it.
						// Text that matched none of the formats above arrives here unchanged.
						// Fields map as 1 part number, 2 count, 3 _f14c0_, 4 _f940_, 5 _f941_, 6
						// _ffd1_, and from 7 on type, designation, symbol, description and extra
						// attributes.
						foreach (string sln0 in input_lines)
						{
							string sln = sln0.Trim(lineend_trimend);

							sln = sln.Replace("\",", "\";");
							sln = sln.Replace("',", "';");

							string[] s2 = sln.Split(new char[] { '\t', ';' });
							// Rows need at least seven fields after splitting on both tab and ';'.
							// Fields beyond that are optional and default to "".
							if (s2.Length >= 7)
							{
								try
								{
									// _f14bc_ marks items built by this parser; _f14da_ repeats
									// only such items by their count.
									spslib = new ApplicationWindow.PartsListItem()
									{
										_f14bc_ = true,
										part_nr = s2[1].Trim(lineend_tabend),
									};

									try
									{
										// A count that cannot be parsed becomes 0, and the failure
										// is counted.
										spslib.count = uint.Parse(s2[2].Trim(lineend_tabend));
									}
									catch { spslib.count = 0; if (exception_counter++ > 100) return null; }

									// quantity
									if (spslib.count > 1000)
										spslib.count = 0;

									// Counts above 1000 were reset to 0 just above, and items with
									// count 0 are skipped entirely. This loop therefore accepts 1
									// to 1000, while the earlier stages keep 1 to 999.
									if (spslib.count > 0)
									{
										// problib carries the raw row fields into _f14c6_ together
										// with the catalog article found for the part number.
										ApplicationWindow._c92_ problib = new ApplicationWindow._c92_() // search part data from entered library
										{
											_f14c0_ = s2[3].Trim(lineend_tabend),
											type = (s2.Length >= 8 ? s2[7].Trim(lineend_tabend) : ""),
											designation = (s2.Length >= 9 ? s2[8].Trim(lineend_tabend) : ""),
											sym_name = (s2.Length >= 10 ? s2[9].Trim(lineend_tabend) : ""),
											description = (s2.Length >= 11 ? s2[10].Trim(lineend_tabend) : ""),
											_f14c5_ = (s2.Length >= 12 ? s2[11].Trim(lineend_tabend) : ""),
											_f940_ = s2[4].Trim(lineend_tabend),
											_f941_ = s2[5].Trim(lineend_tabend),
											_ffd1_ = s2[6].Trim(lineend_tabend),
										};
										spslib.sym_name = problib.sym_name;
										spslib.description = problib.description;
										
										spslib.attribs = new List<GalriVia.FTComponent.ComponentAttribute>();

										// pi may be null when the part number is not found. That
										// case is checked before the variant search.
										GalriVia.FTFileIO.CatalogArticle pi = _f1495_(spslib.part_nr); // search part data from the parts list
										List<ApplicationWindow.PartsListItem> list_of_variants = new List<PartsListItem>();
										// spslib is passed by ref together with ret_list. The
										// returned supplier name decides below whether variants
										// are searched and whether the first match replaces the
										// item.
										string part_supplier = _f14c6_(problib, pi, ref spslib, ret_list, lung_file_directory);
										//
										// find alternative part
										//
										if (partslib_kz != null && !string.IsNullOrEmpty(spslib.part_nr))
										{
											try
											{
												// Variants are searched when the supplier is not
												// "zallevia", or when the part was not found in the
												// parts list.
												if (part_supplier.ToLower() != "zallevia" || pi == null)
												{
													// Every article of every catalog file is scanned. An
													// article matches when one of its key/value pairs
													// has the supplier key (or its translation) and its
													// _f37dc_ equals the upper-cased part number. The
													// break only leaves the loop over pairs, so later
													// articles are still checked.
													foreach (GalriVia.FTFileIO.CatalogFile paf in partslib_kz)
													{
														foreach (GalriVia.FTFileIO.CatalogArticle pif in paf.list) if (pif._f14c5_ != null)
															{
																foreach (string[] ss2 in pif._f14c5_) if (ss2[0] == GalriVia.FTConst._f2f58_ || ss2[0] == GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f58_, lung_file_directory))
																		if (pif._f37dc_ == spslib.part_nr.ToUpper())
																		{
																			// The supplier must match case-insensitively, unless
																			// either side is empty.
																			if (string.IsNullOrEmpty(part_supplier) || string.IsNullOrEmpty(ss2[1]) || ss2[1].ToLower() == part_supplier.ToLower())
																			{
																				ApplicationWindow.PartsListItem spslib2 = new ApplicationWindow.PartsListItem()
																				{
																					_f14bc_ = true,
																					attribs = new List<GalriVia.FTComponent.ComponentAttribute>(),

																					designation = spslib.designation,
																					part_nr = spslib.part_nr,
																					count = spslib.count,
																				};
																				// The symbol from the row takes precedence; the
																				// article's own symbol is used only when the row had
																				// none.
																				if (!string.IsNullOrEmpty(problib.sym_name))
																					spslib2.sym_name = problib.sym_name;
																				else
																					spslib2.sym_name = pif.sym;
																				_f14c6_(problib, pif, ref spslib2, ret_list, lung_file_directory);
																				spslib2._f133c_ = pif._f2a93_;

																				// With a supplier other than "zallevia", the first
																				// match replaces the item; later matches become its
																				// variants.
																				if (!string.IsNullOrEmpty(part_supplier) && part_supplier.ToLower() != "zallevia" && spslib._f14bd_ == null)
																					spslib = spslib2;
																				else
																					list_of_variants.Add(spslib2);
																				spslib._f14bd_ = list_of_variants;
																				break;
																			}
																		}
															}
													}
												}
											} catch { }
										}

										// The item is added only with a non-empty part number. It
										// may be the replacement built from a catalog article.
										if ((object)spslib.part_nr != null && spslib.part_nr.Length > 0)
											ret_list.Add(spslib);
									}
								}
								catch { }
							}
						}

						// The list may be empty when no row passed the checks.
						return ret_list;
					}
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Returns the column with quotes trimmed, or "" for an index of -1 or one past the row
		/// end, so columns missing from the header read as empty.
		/// </summary>
		private static string GetColumnValue(int index, string[] columns)
		{
			try
			{
				if (index >= 0 && index < columns.Length)
					return columns[index].Trim(new char[] { '\"', '\'' });
			}
			catch { }

			return "";
		}
		/// <summary>
		/// Returns true when any attribute with the given id has a non-empty value; a null list
		/// ends in the catch and gives false.
		/// </summary>
		private bool HasAttributeValue(List<GalriVia.FTComponent.ComponentAttribute> attribs, string attribute_id)
		{
			try
			{
				foreach (GalriVia.FTComponent.ComponentAttribute attr in attribs)
					if (attr.id == attribute_id && !string.IsNullOrEmpty(attr.value)) return true;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Returns true only when the count expansion below stopped early for an item without a
		/// symbol; otherwise it returns false, including after a completed placement, a cancelled
		/// dialog or an exception.
		/// </summary>
		private bool _f14da_(List<ApplicationWindow.PartsListItem> items, CircuitWindow cwnd, bool enter_mouse_move
			, bool show_selection_dialog)
		{
			bool ret = false;
			try
			{
				// A null window falls back to the active sheet. The supplier is resolved from the
				// sheet's circuit and its project.
				if (cwnd == null) cwnd = ActiveSheet;
				GalriVia.FTProject flp = FindOwningProject(cwnd._f288_);
				string supplier = cwnd._f288_._f212a_(flp);
				//
				GalriVia.FTComponent compgraph_store1 = null;
				GalriVia.FTComponent compgraph_store2 = null;
				//
				GalriVia.FTCircuit fluidflp_part_store = null;
				//
				// Selection dialog
				//
				if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
				{
					if (show_selection_dialog)
					{
						FormSpsReportSelectDialog_new scfm = new FormSpsReportSelectDialog_new(items.ToArray(), supplier, SharedSettings);
						// Cancelling the dialog clears the list, so the method returns before any
						// undo snapshot is taken.
						if (scfm.ShowDialog() == System.Windows.Forms.DialogResult.OK) items = scfm.SelectedItems; else items.Clear();
					}
				}
				if (items.Count < 1) return false;
				//
				// Expand items by their count
				//
				List<ApplicationWindow.PartsListItem> new_ret_list = new List<PartsListItem>();
				// Items without a part number are dropped. Items from the parser are repeated
				// count times, at least once, by adding the same object reference again; all other
				// items are added once.
				foreach (ApplicationWindow.PartsListItem item in items) if ((object)item.part_nr != null && item.part_nr.Length > 0)
					{
						if (item._f14bc_)
						{
							// Ident codes longer than one character exempt an item from the
							// repetition limit.
							bool is_tap_nc = (!string.IsNullOrEmpty(item._f940_) && item._f940_.Length > 1) || (!string.IsNullOrEmpty(item._f941_) && item._f941_.Length > 1);
							for (int n = 0; n < Math.Max(1, item.count); n++)
							{
								// Example: with _f11a5_ = 5, an item with count 8, no symbol name
								// and no ident codes is added 5 times, and ret becomes true.
								if (n >= SharedSettings._f11a5_ && !is_tap_nc) if ((object)item.sym_name == null || item.sym_name.Length < 1)
									{ ret = true; break; }
								new_ret_list.Add(item);
							}
						}
						else new_ret_list.Add(item);
					}
				items = new_ret_list;
				//
				cwnd._f288_.TakeUndoSnapshot();
				cwnd._f3fb_();
				//
				double x = 20;
				double y = 20;
				// x and y are the top left of the next symbol in layout coordinates; y_max is the
				// lowest bottom edge in the current row.
				double y_max = 10;
				//
				Point mouse_position = this.PointToClient(Cursor.Position);
				mouse_position = this.PointToScreen(mouse_position);
				// The cursor position is converted to the draw panel's client coordinates, going
				// through this form on the way.
				mouse_position = cwnd.DrawPanel.PointToClient(mouse_position);
				//
				if (!enter_mouse_move) mouse_position = new Point(10, 10);
				//
				double offsetx = (double)(mouse_position.X) / cwnd._f28d_();
				// The offset is divided by cwnd._f28d_() and added to every component after the
				// layout bookkeeping.
				double offsety = (double)(mouse_position.Y) / cwnd._f28d_();
				Dictionary<string, bool> fluidflp_ident_codes = new Dictionary<string, bool>();
				List<GalriVia.FTFileIO.CatalogArticle> fluidflp_list = null;
				try
				{
					fluidflp_list = fluidflp_list = GetDKIDBList(supplier);
					if (fluidflp_list != null)
					{
						// Part numbers of catalog articles flagged _f37fc_ are collected. Such
						// parts skip the symbol-name lookup in the fallback when they carry ident
						// codes. If reading the list fails, the set stays empty.
						foreach (GalriVia.FTFileIO.CatalogArticle li in fluidflp_list)
							if (li._f37fc_ && !string.IsNullOrEmpty(li.partno))
								fluidflp_ident_codes[li.partno] = true;
					}
				} catch { }
				//
				//
				//
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sym_fancy_list = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
				// Designations are recorded so they can be written back after _f21c8_ has
				// processed the list.
				Dictionary<GalriVia.FTComponent, string> component_to_desig_map = new Dictionary<GalriVia.FTComponent, string>();
				// The passes run from -1 to num_sym_libraries - 1. With two libraries these are
				// -1, 0 and 1, and the fallback runs on pass 1. With sym5.lib present they run to
				// 6, so passes 2 to 5, which use the "M" and "S" variants, become reachable, and
				// the fallback runs on pass 6.
				int num_sym_libraries = 2;
				if (File.Exists(Path.Combine(SharedResources.ProgramDirectory, "sym\\sym5.lib")))
					num_sym_libraries = 7;

				//
				foreach (ApplicationWindow.PartsListItem item in items)
				{
					string[] part_nr_split = new string[1];
					// A symbol name may hold several ';'-separated symbols, and each is placed
					// separately. Without a symbol name the array holds one null entry, so the
					// loop still runs once.
					if (!string.IsNullOrEmpty(item.sym_name)) part_nr_split = item.sym_name.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

					string circuit_drawn = "";
					foreach (string item3 in part_nr_split)
					{
						bool symbol_drawn = false;
						// When _f11a6_ is off and the symbol name is found by _f74f_, the
						// ident-code passes 0 to 5 are skipped; the fallback still applies.
						bool symbol_drawn_internal_symbol = !SharedSettings._f11a6_ && ComponentLibraryWindow._f74f_(item3) != null;

						string drawn_with_symlib = SharedSettings._f11a4_;

						for (int num_sym = -1; num_sym < num_sym_libraries; num_sym++)
						{
							GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> circuit_drawn_tmp = null;

							// Pass -1 builds the symbol from the _f2f5d_ attribute, and only for
							// items without ident codes. A null result breaks out of the attribute
							// loop with symbol_drawn still false.
							if (num_sym == -1 && SharedSettings._f11a6_ && string.IsNullOrEmpty(item._f940_) && string.IsNullOrEmpty(item._f941_)) // EA-Symbol
								foreach (GalriVia.FTComponent.ComponentAttribute attr in item.attribs) if (attr.id == GalriVia.FTConst._f2f5d_)
									{
										if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(attr.value, false, cwnd._f288_._f1dc5_, null, out circuit_drawn, true)) == null) { break; } // do not search next symbols in this case
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f5d_;
										break;
									}

							if (!symbol_drawn_internal_symbol)
							{
								// Even passes use _f940_ and tag the result _f2f65_, and odd
								// passes use _f941_ and tag it _f2f66_. Passes 0 and 1 call
								// AssembleIdentCode without a variant letter, 2 and 3 with "M",
								// and 4 and 5 with "S".
								if (num_sym == 0 && item._f940_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f940_, false, cwnd._f288_._f1dc5_, null, out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f65_;
									}

								if (num_sym == 1 && item._f941_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f941_, false, cwnd._f288_._f1dc5_, null, out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f66_;
									}

								if (num_sym == 2 && item._f940_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f940_, false, cwnd._f288_._f1dc5_, "M", out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f65_;
									}

								if (num_sym == 3 && item._f941_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f941_, false, cwnd._f288_._f1dc5_, "M", out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f66_;
									}

								if (num_sym == 4 && item._f940_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f940_, false, cwnd._f288_._f1dc5_, "S", out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f65_;
									}

								if (num_sym == 5 && item._f941_ != null)
									if ((circuit_drawn_tmp = ComponentLibraryWindow.AssembleIdentCode(item._f941_, false, cwnd._f288_._f1dc5_, "S", out circuit_drawn, true)) != null)
									{
										symbol_drawn = true;
										drawn_with_symlib = GalriVia.FTConst._f2f66_;
									}
							}

							// factory symbols
							if (num_sym + 1 == num_sym_libraries && !symbol_drawn)
							{
								// This fallback runs only on the last pass when nothing has been
								// drawn. It first tries the symbol name, unless the item has ident
								// codes and its part number is in the flagged set.
								GalriVia.FTCircuit circuit_tmp1 = null;

								//
								// search in part number
								//
								if ((string.IsNullOrEmpty(item._f940_) && string.IsNullOrEmpty(item._f941_)) || !fluidflp_ident_codes.ContainsKey(item.part_nr))
								{
									circuit_tmp1 = ComponentLibraryWindow._f74f_(item3);
								}

								if (circuit_tmp1 != null && circuit_tmp1.Components.Count > 0)
								{
									circuit_drawn_tmp = circuit_tmp1.Clone(true, true, true);
								}
								else
								{
									// If no usable circuit is found, a 150 by 10 text component is
									// placed instead. Its text is the designation plus the key of
									// the first attribute with a value, checked in the order
									// _f2f65_, _f2f66_, _f2f5d_, falling back to _f2f5b_.
									FTComponent attr_text_comp = new FTComponent(FTObject.ObjectType.Text, ActiveSheet._f288_._f3e2_(ActiveSheet.ViewId));
									FTComponent.ComponentGraphics.HorizontalAlign horz_align = FTComponent.ComponentGraphics.HorizontalAlign.Center;
									FTComponent.ComponentGraphics.VerticalAlign vert_align = FTComponent.ComponentGraphics.VerticalAlign.Top;

									attr_text_comp.GraphProps.extent.Width = 150;
									attr_text_comp.GraphProps.extent.Height = 10;

									if (!string.IsNullOrEmpty(item.designation))
										attr_text_comp.designation = item.designation;

									string[] designation_text = new string[1];
									if (item.attribs.Count > 0 && HasAttributeValue(item.attribs, GalriVia.FTConst._f2f65_))
										designation_text[0] = attr_text_comp.designation + "." + GalriVia.FTConst._f2f65_;
									else if (item.attribs.Count > 0 && HasAttributeValue(item.attribs, GalriVia.FTConst._f2f66_))
										designation_text[0] = attr_text_comp.designation + "." + GalriVia.FTConst._f2f66_;
									else if (item.attribs.Count > 0 && HasAttributeValue(item.attribs, GalriVia.FTConst._f2f5d_))
										designation_text[0] = attr_text_comp.designation + "." + GalriVia.FTConst._f2f5d_;
									else
										designation_text[0] = attr_text_comp.designation + "." + GalriVia.FTConst._f2f5b_;

									attr_text_comp.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(designation_text,
										"Arial", SharedSettings._f1189_, System.Drawing.FontStyle.Regular, 0,
										System.Drawing.Color.Black, horz_align, vert_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);

									circuit_drawn_tmp = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>(1, cwnd._f288_._f1dc5_);
									circuit_drawn_tmp.Add(attr_text_comp);
								}
							}

							if (circuit_drawn_tmp != null)
							{
								//
								// put to target circuit
								//
								double x2 = 10;
								bool lineremark_drawn = false;
								GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> circuit_store5 = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
								//
								double minx = double.MaxValue;
								double miny = double.MaxValue;
								foreach (FTComponent comp_oi in circuit_drawn_tmp)
								{
									if (comp_oi.GraphProps.origin.X < minx) minx = comp_oi.GraphProps.origin.X;
									if (comp_oi.GraphProps.origin.Y < miny) miny = comp_oi.GraphProps.origin.Y;
								}
								//
								int num_subcircuits = _f14dd_(circuit_drawn_tmp);
								foreach (GalriVia.FTComponent comp_oi in circuit_drawn_tmp)
								{
									// Example: origin (35,50) with minimum (30,40) and x = y = 20
									// becomes (25,30), and a width of 40 raises x2 to at least 65.
									// The terms multiplied by 0 add nothing, and the cursor offset
									// is added only after x2 and y_max are taken.
									comp_oi.GraphProps.origin.Offset(-minx, -miny);
									comp_oi.GraphProps.origin.Offset(x + offsetx * 0f, y + offsety * 0f);

									//
									if (comp_oi.GraphProps.origin.X + comp_oi.GraphProps.extent.Width > x2)
										x2 = comp_oi.GraphProps.origin.X + comp_oi.GraphProps.extent.Width;

									//
									if (comp_oi.GraphProps.origin.Y + comp_oi.GraphProps.extent.Height > y_max)
										y_max = comp_oi.GraphProps.origin.Y + comp_oi.GraphProps.extent.Height;
									comp_oi.GraphProps.origin.Offset(offsetx, offsety);
									//
									comp_oi.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
									//
									if (!cwnd._f288_.KeepOwnLayer)
										comp_oi.GraphProps.layer = cwnd._f288_.ActiveLayer;
									//
									// on the first symbol place the HW attributes
									//
									if (comp_oi.OwnerObject == null && !comp_oi._f2a3f_ && !lineremark_drawn)
									{
										//
										lineremark_drawn = true;

										//
										comp_oi.DKI.sym_name = item3;
										comp_oi.DKI.part_nr = item.part_nr;
										comp_oi.DKI.description = item.description;
										comp_oi.DKI._f133c_ = item._f133c_;

										//
										if (!string.IsNullOrEmpty(item.designation))
										{
											component_to_desig_map.Add(comp_oi, comp_oi.designation = item.designation);
										}

										if (item.part_nr != null && item.part_nr.Length > 0)
											comp_oi.DKI.SetAttribute(GalriVia.FTConst._f2f5b_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f5b_, supplier), item.part_nr, "");

										if (item3 != null && item3.Length > 0)
											comp_oi.DKI.SetAttribute(GalriVia.FTConst._f2f5a_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f5a_, supplier), item3, "");

										foreach (GalriVia.FTComponent.ComponentAttribute attr in item.attribs)
											if (attr.value != null)
												comp_oi.DKI.SetAttribute(attr.id, attr.name, attr.value, attr.comment);

										comp_oi.SetAttribute(GalriVia.FTConst._f2f58_, "Zallevia", "");
										if (item._f14c5_ != null)
										{
											foreach (FTComponent.ComponentAttribute attr in item._f14c5_)
											{
												try
												{
													if (!string.IsNullOrEmpty(attr.name) && attr.value != null
														&& !FTConst._f2f71_(attr.name))
													{
														comp_oi.SetAttribute(attr.name, attr.value, attr.comment);
													}
												}
												catch { }
											}
										}

										// _f14df_ adds a component for the first component to
										// circuit_store5 and moves x2 and y_max by ref. With
										// _f10f1_ set, or for a placeholder, nothing more is done
										// for that component.
										if (SharedSettings._f11a3_ || num_subcircuits > 1)
										{
											if (comp_oi.GraphProps.text_box == null)
											{
												_f14df_(ref x2, ref y_max, circuit_store5, comp_oi, SharedSettings._f1189_, cwnd._f288_.KeepOwnLayer ? comp_oi.GraphProps.layer : cwnd._f288_.ActiveLayer, drawn_with_symlib);
												if (SharedSettings._f10f1_ || !symbol_drawn) continue;

												//
												// evtl. Blockschaltbild-Komponenten
												//
												if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ObjectBrowser))
												{
													GalriVia.FTProject flp_bbs = FindOwningProject(ActiveSheet._f288_);
													if (flp_bbs != null)
													{
														// compgraph_store1 is declared outside the loops, so
														// once created it is passed to _f14de_ for every
														// later symbol.
														fluidflp_part_store = flp_bbs._f32a8_(true);
														if (fluidflp_part_store != null)
															compgraph_store1 = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text);
													}
												}

												//
												// Blockschaltbild
												//
												compgraph_store2 = _f14de_(comp_oi, ActiveSheet._f288_.GetDesignationFormat(flp), SharedSettings._f1189_, compgraph_store1);
												// The block-diagram component becomes a group child
												// of the symbol, and continue skips the check at the
												// end.
												if (compgraph_store2 == null) continue;

												circuit_store5.Add(compgraph_store2);
												compgraph_store2.GroupParent = comp_oi;
												comp_oi.GroupChildren.Add(compgraph_store2);
												continue;
											}
										}

										//
										// pruefe auf BBS-Ersatzbild
										//
										if (symbol_drawn) _f14dc_(flp, circuit_store5, comp_oi);
									}
								}

								//
								// append components
								//
								sym_fancy_list.AddRange(circuit_drawn_tmp);

								//
								// append Blockbild-Components
								//
								if (circuit_store5.Count > 0)
								{
									// _f14a2_ arranges the collected extras and may move x2 and
									// y_max. The extras are appended after the symbol's own
									// components.
									_f14a2_(ref y_max, sym_fancy_list, ref compgraph_store1, compgraph_store2, drawn_with_symlib, circuit_drawn_tmp, ref x2, circuit_store5);

									sym_fancy_list.AddRange(circuit_store5);
								}

								// The next symbol starts 20 units to the right of the widest edge.
								// Example: x2 = 520 gives x = 540, which is over 500, so the row
								// wraps to x = 10 and y = y_max + 20.
								x = x2 + 20;
								//
								if (x > 500)
								{
									x = 10;
									y = y_max + 20;
									y_max = 10;
								}
							}
							// A drawn symbol ends the passes. A fallback placeholder does not set
							// symbol_drawn, but it is made on the last pass anyway.
							if (symbol_drawn) break;
						}
					}
				}

				//
				// Daten aktualisieren
				//
				cwnd._f288_._f21c8_(sym_fancy_list, true, SharedSettings._f1103_, SharedSettings._f1104_, true, true, flp, SharedSettings._f1185_, SharedSettings._f1187_, SharedSettings._f118a_, true);

				foreach (FTComponent c3 in component_to_desig_map.Keys)
				{
					// Where AutoDesignation._f2a67_ is set, its _f2a62_ also receives the imported
					// designation.
					if (c3.AutoDesignation._f2a67_) c3.AutoDesignation._f2a62_ = component_to_desig_map[c3];
					c3.designation = component_to_desig_map[c3];
				}
				// The components are added, _f743_ runs, and the undo step plus the changed flag
				// complete the snapshot taken earlier.
				cwnd._f288_.Components.AddRange(sym_fancy_list);
				FTCircuit._f743_(cwnd._f288_, flp, _f808_);
				cwnd._f288_.AddUndoStep("~ActionInsertObjects", true);
				cwnd._f288_.SetChangedFlag();
				//
				if (enter_mouse_move)
					cwnd._f48f_(mouse_position);
				else
					cwnd._f3fb_();

				// A circuit whose description equals _f2f94_, compared case-insensitively, has its
				// _f215d_ flag cleared.
				if (String.Compare(cwnd._f288_.description, GalriVia.FTConst._f2f94_, true) == 0)
					cwnd._f288_._f215d_ = false; // not manual change
				//
				InvalidateAllViews(cwnd._f288_, false);
			}
			catch
			{ ret = false; }
			// ret keeps only the early-stop result from the count expansion, or false after an
			// exception.
			return ret;
		}
	} // class
} // namespace
