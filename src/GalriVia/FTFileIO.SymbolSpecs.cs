/*
 * Reads and writes symbol-specification XML, and parses several settings elements for circuit
 * lists, tables and protection data. All reading goes through the class's shared XmlReader field
 * `input`, and all writing through `output`. XMLReadSymbolSpecs walks top-level sections and
 * dispatches on each section's type attribute. It fills a table keyed by upper-cased symbol name
 * and can also fill two caller-supplied dictionaries and the shared part-number remapping. _f380b_
 * writes the symbol specifications and remapping back out in the section order the reader needs.
 * The private parsers expect `input` to sit on their element's start tag, consume its children up
 * to the matching end tag, pass unknown children to _f3856_, and return a filled settings object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace GalriVia
{
	public partial class FTFileIO
	{
		/// <summary>
		/// Builds a table of symbol specs from the stream. It returns null when the stream is null
		/// or when any exception escapes parsing. Section order matters: requirement entries attach
		/// only to names already in the table, so a requirements section placed before the spec
		/// section is ignored. A pin-mapping section, by contrast, creates a spec for any name it
		/// does not find. The sym_update, _f12c1_ and SharedResources.PartNoRemapping changes made
		/// before an exception are kept even when the table is discarded.
		/// </summary>
		public Dictionary<string, _c1a0_> XMLReadSymbolSpecs(Stream stream, Dictionary<string, string> sym_update, Dictionary<string, Dictionary<string, string>> _f12c1_)
		{
			if (stream == null)
				return null;
			Dictionary<string, _c1a0_> table = new Dictionary<string, _c1a0_>();
			try
			{	
				if (stream != null)
				{
					// The reader is stored in a field because the ReadStringAttribute/_f377x_ helpers and
					// _f3856_ read attributes and skip elements through it.
					input = System.Xml.XmlReader.Create(stream);
					// The parse loops below use the field, not a local, so the reader must be
					// assigned before any helper is called.
					if (input == null)
						return null;
				}
				try
				{
					// Outer loop over the document. Sections consume their own end tags, so the
					// EndElement seen here is normally the root's closing tag, which ends reading.
					while (input.Read())
					{	
						if (input.NodeType == XmlNodeType.Element)
						{	
							// Only non-empty section elements with attributes are dispatched.
							// Other elements fall through, and the outer loop keeps reading into
							// them.
							if (input.Name == TagSection && !input.IsEmptyElement && input.HasAttributes)
							{
								string groupType = ReadStringAttribute(TagType, "");
								if(groupType == _f355f_)
								{
									// Each child of this section that is a symbol element yields
									// one spec built from its attributes. Other elements go to
									// _f3856_, and the section's end tag stops the loop.
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f3582_)
											{
												if (input.HasAttributes)
												{
													_c1a0_ newSpec = new _c1a0_();
													// Names are upper-cased here and in every later
													// section, so "Valve" and "VALVE" refer to the same
													// entry.
													newSpec.name = ReadStringAttribute(TagName, "").ToUpper();

													string designatingSystem = ReadStringAttribute(_f35da_, "");
													// Any value other than "E" or "A", including a
													// missing attribute read as "", leaves the default
													// system. The writer omits the attribute for that
													// default.
													newSpec.designating_system = FTComponent.DesignatingSystem._e16b_;
													if (designatingSystem == "E")
														newSpec.designating_system = FTComponent.DesignatingSystem.Electric;
													if (designatingSystem == "A")
														newSpec.designating_system = FTComponent.DesignatingSystem.UserDefined;
													newSpec._fe85_ = ReadStringAttribute(_f35f6_, "");
													newSpec.designation = ReadStringAttribute(_f35e5_, "");
													newSpec._f2dfa_ = ReadBoolAttribute(_f35f3_, false);
													// NW is the default, matching the writer, which
													// skips the attribute when the value is NW.
													newSpec._f2ace_ = _f3776_(_f35f5_, CompassDirection.NW);
													newSpec.connectors = ReadStringAttribute("connectors", "");
													// On duplicate names the first spec wins, and later
													// ones are dropped.
													if (!table.ContainsKey(newSpec.name))
														table.Add(newSpec.name, newSpec);
												}
											}
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
										{
											break;
										}
									}
								}
								else if(groupType == _f3560_)
								{
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f3582_)
											{
												if (input.HasAttributes)
												{
													string name = ReadStringAttribute(TagName, "").ToUpper();
													// Requirements for a name not yet in the table are
													// not kept. The element's content is handed to
													// _f3856_ instead.
													if (table.ContainsKey(name))
													{
														_c1a0_ spec = table[name];
														// An empty symbol element adds nothing. The
														// requirement list is created lazily on the first
														// requirement, so a spec without requirements keeps
														// a null list.
														if (!input.IsEmptyElement)
															while (input.Read())
															{
																if (input.NodeType == XmlNodeType.Element)
																	if (input.Name == _f3561_)
																	{
																		if (input.HasAttributes)
																		{
																			if (spec.requirements == null)
																				spec.requirements = new List<_c19d_>();
																			_c19d_ requirement = new _c19d_();
																			requirement.symbol = ReadStringAttribute(TagName, "").ToUpper();
																			requirement.connector = ReadStringAttribute(_f3556_, "").ToUpper();
																			// Count defaults to 1, which the writer omits.
																			requirement.count = ReadIntAttribute(_f3558_, 1);
																			// A missing side attribute counts as "L". Any other
																			// value, such as the "R" the writer emits, sets the
																			// flag false.
																			if (ReadStringAttribute(_f3559_, "L") == "L")
																				requirement._f2df7_ = true;
																			else
																				requirement._f2df7_ = false;
																			spec.requirements.Add(requirement);
																		}
																	}
																	else
																		_f3856_();
																else if (input.NodeType == XmlNodeType.EndElement)
																{
																	break;
																}
															}
													}
													else
													{
														_f3856_();
													}
												}
											}
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
										{
											break;
										}
									}
								}
								else if (groupType == _f3562_)
								{
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f3563_)
											{
												if (input.HasAttributes)
												{
													// The key comes from the type attribute. The writer
													// stores it lower-cased, and upper-casing here maps
													// it back onto the spec names.
													string name = ReadStringAttribute(TagType, "").ToUpper();
													// An empty mapping element creates no entry.
													if (!input.IsEmptyElement)
													{
														_c1a0_ entry;
														if (table.ContainsKey(name))
															entry = table[name];
														else
														{
															// A name without a spec gets a new one that holds
															// only its pin mappings.
															entry = new _c1a0_();
															table.Add(name, entry);
														}

														while (input.Read())
														{
															if (input.NodeType == XmlNodeType.Element)
																if (input.Name == _f3564_)
																{
																	if (input.HasAttributes)
																	{
																		if (entry._f2dfb_ == null)
																			entry._f2dfb_ = new List<_c19e_>();
																		_c19e_ pinMapping = new _c19e_();
																		pinMapping.type = ReadStringAttribute(TagType, "");
																		pinMapping.pin1 = ReadStringAttribute(_f3565_, "");
																		pinMapping.pin2 = ReadStringAttribute(_f3566_, "");
																		pinMapping.pin3 = ReadStringAttribute(_f3567_, "");
																		entry._f2dfb_.Add(pinMapping);
																	}
																}
																else
																	_f3856_();
															else if (input.NodeType == XmlNodeType.EndElement)
															{
																break;
															}
														}
													}
												}
											}
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
										{
											break;
										}
									}
								}
								else if (groupType == "symbol-files" && sym_update != null)
								{
									// Depth goes up for each non-empty symbol element and down on
									// every end tag. The first end tag that drives it below zero
									// is the section's own. For example,
									// <symbol>..</symbol></section> gives 1, then 0, then -1,
									// which breaks. When sym_update is null this branch is not
									// taken, and the section falls through to the final _f3856_
									// call.
									int depth = 0;
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f3582_)
											{
												if (!input.IsEmptyElement)
													depth++;
												if (input.HasAttributes)
												{
													string symbolName = ReadStringAttribute(TagName, "").ToUpper();
													string library = ReadStringAttribute(_f3661_, "").ToUpper();
													string path = ReadStringAttribute("path", "").ToUpper();
													if (!string.IsNullOrEmpty(symbolName) && !string.IsNullOrEmpty(library))
													{
														// Keys have the form "LIBRARY:SYMBOL", for example
														// library "base" and name "pump" give "BASE:PUMP".
														// Entries with either part empty are skipped, and
														// the first path for a key is kept.
														string key = library + ":" + symbolName;
														if(!sym_update.ContainsKey(key))
															sym_update.Add(key, path);
														
													}
												}
											}
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
											if (--depth < 0)
											{
												break;
											}
									}
								}
								else if (groupType == "part-number-mapping")
								{
									// Same depth scheme as the symbol-file section, keyed on
									// "mapping" elements.
									int depth = 0;
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == "mapping")
											{
												if (!input.IsEmptyElement)
													depth++;
												if (input.HasAttributes)
												{
													string partNo = ReadStringAttribute(_f35e3_, "").ToUpper();
													string mappedPartNo = ReadStringAttribute(_f35e4_, "").ToUpper();
													// Results go into the shared
													// SharedResources.PartNoRemapping, so they
													// accumulate across reads. A second mapping for the
													// same part is appended with ';', so A→B followed by
													// A→C stores "B;C".
													if (!string.IsNullOrEmpty(partNo) && !string.IsNullOrEmpty(mappedPartNo))
														if (SharedResources.PartNoRemapping.ContainsKey(partNo))
															SharedResources.PartNoRemapping[partNo] = SharedResources.PartNoRemapping[partNo] + ";" + mappedPartNo;
														else
															SharedResources.PartNoRemapping[partNo] = mappedPartNo;
												}
											}
											else
												_f3856_();
										else
											if (input.NodeType == XmlNodeType.EndElement)
											if (--depth < 0)
											{
												break;
											}
									}
								}
								else if (groupType == _f34fa_ && _f12c1_ != null)
								{
									// Same depth scheme. Each element becomes a property
									// dictionary keyed by its ident attribute. Unlike the spec
									// section, a later element with the same ident replaces the
									// earlier one.
									int depth = 0;
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f354f_)
											{
												if (!input.IsEmptyElement)
													depth++;
												if (input.HasAttributes)
												{
													string name = ReadStringAttribute(TagIdent, "");
													Dictionary<string, string> prop_table = new Dictionary<string, string>();
													if (_f12c1_.ContainsKey(name))
														_f12c1_.Remove(name);
													_f12c1_.Add(name, prop_table);
													// Walks every attribute except the ident. The
													// `continue` jumps to the do-while condition, so
													// MoveToNextAttribute still advances past the ident.
													input.MoveToFirstAttribute();
													do
													{
														if (input.Name == TagIdent)
															continue;
														if (!prop_table.ContainsKey(input.Name))
															prop_table.Add(input.Name, input.Value);
													}
													while (input.MoveToNextAttribute());
													// Returns the reader from the last attribute to the
													// element node, so the loop's next Read and the
													// IsEmptyElement check above still relate to the
													// element.
													input.MoveToElement();
												}
											}
											else
												_f3856_();
										else
										if (input.NodeType == XmlNodeType.EndElement)
											if (--depth < 0)
											{
												break;
											}
									}
								}
								else
									_f3856_();
							}
						}
						else
						if (input.NodeType == XmlNodeType.EndElement)
						{
							break;
						}
					}
				}
				catch
				{
					// Any parse error discards the partly built table. Entries already written to
					// the caller's dictionaries and to the shared remapping stay in place.
					table = null;
				}
			}
			catch
			{
				table = null;
			}
			// The shared field is closed and cleared so later helpers cannot use this stream's
			// reader.
			input.Close();
			input = null;
			return table;
		}

		/// <summary>
		/// Writes SharedResources.SymbolSpecification and PartNoRemapping to the file as four
		/// sections under one root element, in the order specs, requirements, pin mappings,
		/// part-number mapping. XMLReadSymbolSpecs needs the specs section to come before the
		/// requirements section. Returns true after a full flush and close, or false if any step
		/// throws, in which case the file may be left partly written.
		/// </summary>
		public bool _f380b_(String filename)
		{
			XmlWriterSettings settings;
			try
			{
				//Create/Overwrite file (settings custom file for nice indented output)
				settings = new XmlWriterSettings();
				settings.Indent = true;
				output = XmlWriter.Create(filename, settings);
				output.WriteStartDocument();
				
				output.WriteStartElement(_f357a_);

				output.WriteStartElement(TagSection);
				WriteStringAttribute(TagType, _f355f_);
				// One symbol element per spec. Attributes that hold their defaults (the default
				// designating system, NW, a false flag, empty strings) are left out, and the
				// reader restores those defaults.
				foreach (string name in SharedResources.SymbolSpecification.Keys)
				{
					output.WriteStartElement(_f3582_);
					_c1a0_ sym_spec = SharedResources.SymbolSpecification[name];
					WriteStringAttribute(TagName, name);
					if (sym_spec.designating_system == FTComponent.DesignatingSystem.Electric)
						WriteNonEmptyStringAttribute(_f35da_, "E");
					else
						if (sym_spec.designating_system == FTComponent.DesignatingSystem.UserDefined)
							WriteNonEmptyStringAttribute(_f35da_, "A");
					WriteNonEmptyStringAttribute(_f35f6_, sym_spec._fe85_);
					WriteNonEmptyStringAttribute(_f35e5_, sym_spec.designation);
					if (sym_spec._f2ace_ != CompassDirection.NW)
						_f3728_(_f35f5_, sym_spec._f2ace_);
					WriteNonEmptyStringAttribute("connectors", sym_spec.connectors);
					if (sym_spec._f2dfa_)
						WriteBoolAttribute(_f35f3_, sym_spec._f2dfa_);
					output.WriteEndElement();
				}
				output.WriteEndElement();

				output.WriteStartElement(TagSection);
				WriteStringAttribute(TagType, _f3560_);
				// Only specs with at least one requirement get an element in this section, so
				// names with no requirements do not appear here.
				foreach (string name in SharedResources.SymbolSpecification.Keys)
				{
					_c1a0_ sym_spec = SharedResources.SymbolSpecification[name];
					if(sym_spec.requirements != null && sym_spec.requirements.Count > 0)
					{
						output.WriteStartElement(_f3582_);
						WriteStringAttribute(TagName, name);
						foreach (_c19d_ req in sym_spec.requirements)
						{
							output.WriteStartElement(_f3561_);
							WriteStringAttribute(TagName, req.symbol);
							WriteStringAttribute(_f3556_, req.connector);
							// Count 1 is implied by the reader's default.
							if (req.count != 1)
								WriteIntAttribute(_f3558_, req.count);
							WriteStringAttribute(_f3559_, req._f2df7_ ? "L" : "R");
							output.WriteEndElement();
						}
						output.WriteEndElement();
					}
				}
				output.WriteEndElement();

				output.WriteStartElement(TagSection);
				WriteStringAttribute(TagType, _f3562_);
				// Pin mappings are written only for specs whose list is non-empty.
				foreach (string key in SharedResources.SymbolSpecification.Keys)
				{
					_c1a0_ spec = SharedResources.SymbolSpecification[key];
					if (spec._f2dfb_ != null && spec._f2dfb_.Count > 0)
					{
						output.WriteStartElement(_f3563_);
						// Stored lower-cased. The reader upper-cases it again when matching.
						WriteStringAttribute(TagType, key.ToLower());
						foreach (_c19e_ pin in spec._f2dfb_)
						{
							output.WriteStartElement(_f3564_);
							WriteStringAttribute(TagType, pin.type);
							WriteNonEmptyStringAttribute(_f3565_, pin.pin1);
							WriteNonEmptyStringAttribute(_f3566_, pin.pin2);
							WriteNonEmptyStringAttribute(_f3567_, pin.pin3);
							output.WriteEndElement();
						}
						output.WriteEndElement();
					}
				}
				output.WriteEndElement();

				output.WriteStartElement(TagSection);
				WriteStringAttribute(TagType, "part-number-mapping");
				foreach (string key in SharedResources.PartNoRemapping.Keys)
				{
					output.WriteStartElement("mapping");
					WriteStringAttribute(_f35e3_, key);
					// A value joined with ';' from several mappings is written as one attribute.
					// Read back into an empty remapping, it is stored unchanged.
					WriteNonEmptyStringAttribute(_f35e4_, SharedResources.PartNoRemapping[key]);
					output.WriteEndElement();
				}
				output.WriteEndElement();

				// Closes the root element opened before the first section.
				output.WriteEndElement();

				output.WriteEndDocument();
				output.Flush();
				output.Close();

				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Parses a list-settings element at the reader's current position. Attributes are read
		/// first, then the children: circuit selection, attribute columns, flags and font. Lists
		/// collected from the children replace the defaults only when non-empty. The override
		/// adjustment at the end runs whether or not the element was empty.
		/// </summary>
		private FTCircuit._c100_ _f380c_()
		{
			List<string> noBubbleList = new List<string>();
			List<string> visibleColumns = new List<string>();
			Dictionary<string, int> columnWidths = new Dictionary<string, int>();
			string[] flags = null;
			FTCircuit._c100_ listSettings = new FTCircuit._c100_();
			if (input.HasAttributes)//attributes
			{
				listSettings._f20de_ = ReadBoolAttribute(_f3684_, listSettings._f20de_);
				// True only when the attribute equals _f3686_ exactly. A missing attribute reads
				// as "" and gives false.
				listSettings._f20df_ = (ReadStringAttribute(_f3685_, "") == _f3686_);
				listSettings._f20db_ = ReadStringAttribute(_f368a_, listSettings._f20db_);
				listSettings._f20dc_ = (ReadStringAttribute(_f368b_, "") == _f368c_);
				listSettings.user_attribs_override_catalog_data = ReadBoolAttribute(_f36d4_, listSettings.user_attribs_override_catalog_data);
			}
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f35fa_)
						{
							if (input.HasAttributes)
							{
								string selected = ReadStringAttribute(_f3646_, "");
								// Only the _f3647_ value selects all circuits. Any other value
								// leaves the default in place.
								if(selected == _f3647_)
									listSettings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.AllCircuits;
							}
							// A non-empty element that does not select all circuits switches to
							// selected circuits and collects its entries. Otherwise the element is
							// handed to _f3856_.
							if (!input.IsEmptyElement && listSettings.CircuitSelection != FTCircuit._c100_.CircuitSelectionType.AllCircuits)
							{
								listSettings.CircuitSelection = FTCircuit._c100_.CircuitSelectionType.SelectedCircuits;
								while (input.Read())
								{
									if (input.NodeType == XmlNodeType.Element)
										if (input.Name == _f35fd_)
										{
											if (input.HasAttributes)
											{
												// Entries with a missing or empty name are ignored.
												string entryName = ReadStringAttribute(_f3584_, null);
												if (entryName != null && entryName.Length > 0)
													noBubbleList.Add(entryName);
											}
										}
										else
											_f3856_();
									else if (input.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
								}
							}
							else
								_f3856_();
						}
						else if (input.Name == _f35c6_)
						{
							if (input.HasAttributes)
							{
								string selected = ReadStringAttribute(_f3646_, "");
								// Any selection value other than the listing one, including a
								// missing one, means all attributes are listed.
								if(selected == _f3648_)
									listSettings._f20d8_ = FTCircuit._c100_._f20d7_.ListSelectedAttribs;
								else
									listSettings._f20d8_ = FTCircuit._c100_._f20d7_._ea3_;
							}

							if (!input.IsEmptyElement)
							{
								while (input.Read())
								{
									if (input.NodeType == XmlNodeType.Element)
										if (input.Name == _f35c5_)
										{
											if (input.HasAttributes)
											{
												string name = ReadStringAttribute(TagName, null);
												// Visibility defaults to true and width to 0. A
												// column is listed only when visible, and its width
												// is kept only when positive, so a width of 0 or
												// less means no stored width.
												int width = ReadIntAttribute(_f353b_, 0);
												bool visible = ReadBoolAttribute(_f3616_, true);
												if (name != null && name.Length > 0)
												{
													if (visible)
														visibleColumns.Add(name);
													if (width > 0)
														columnWidths.Add(name, width);
												}
											}
										}
										else
											_f3856_();
									else if (input.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
								}
							}
						}
						else if (input.Name == _f368e_)
							flags = ReadStringArrayAttribute(_f354f_, null);
						else if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								// Each font attribute falls back to the value already on the
								// settings object, so missing attributes keep the defaults.
								listSettings.font_name = ReadStringAttribute(_f3551_, listSettings.font_name);
								listSettings._fadd_ = ReadDoubleAttribute(TagHeight, listSettings._fadd_);
								listSettings._fade_ = _f377e_(TagStyle, listSettings._fade_);
								listSettings._fadf_ = ReadColorAttribute(TagColor, listSettings._fadf_);
								listSettings._f1b14_ = ReadColorAttribute(_f3536_, listSettings._f1b14_);
								listSettings.header_bg_color = ReadColorAttribute(_f353f_, listSettings.header_bg_color);
								listSettings._f1b12_ = ReadDoubleAttribute(_f368f_, listSettings._f1b12_);
								listSettings._f1b13_ = ReadDoubleAttribute(_f3690_, listSettings._f1b13_);
								listSettings._f1b16_ = ReadBoolAttribute(_f3691_, listSettings._f1b16_);
								listSettings._f20dd_ = ReadBoolAttribute(_f3692_, listSettings._f20dd_);
								listSettings._f1b18_ = ReadIntAttribute(_f35cc_, listSettings._f1b18_);
								// Anchor is matched by substring, so one value can contain both
								// the right and the bottom token. These flags are only ever set to
								// true here, never cleared.
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									listSettings._f517_ = true;
								if (style.Contains(TagBottom))
									listSettings._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				}
				// The bubble, column and width collections are assigned only when something was
				// read, so an empty element leaves the object's defaults untouched.
				if (noBubbleList.Count > 0)
					listSettings._f209e_ = noBubbleList;
				if (visibleColumns.Count > 0)
					listSettings.SelectedAttributes = visibleColumns;
				if (columnWidths.Count > 0)
					listSettings.parts_list_column_width = columnWidths;
				if (flags != null)
					listSettings._f1b17_ = flags;
				// Forces the override flag off when _f2532_ contains one of two upper-case markers
				// and _f13b6_ compares equal, through FTCompare._f2fb0_ returning 0, to the
				// four-part literal paired with that marker.
				if(_f2532_ != null && _f13b6_ != null)
				{
					if(_f2532_.ToUpper().Contains("FLUIDDRAW") && FTCompare._f2fb0_(_f13b6_, "5.3.387.0") == 0)
						listSettings.user_attribs_override_catalog_data = false;
					if(_f2532_.ToUpper().Contains("FLUIDSIM") && FTCompare._f2fb0_(_f13b6_, "5.2.1.10") == 0)
						listSettings.user_attribs_override_catalog_data = false;
				}
			return listSettings;
		}

		/// <summary>
		/// Parses a protection element at the current position. Any exception is swallowed, and the
		/// object built so far is returned. When a positive data length is given and text content
		/// follows, that content is treated as an encoded nested document whose protection section
		/// replaces everything read from the outer element.
		/// </summary>
		private _c15a_._c15b_ _f381d_()
		{
			_c15a_._c15b_ protection = new _c15a_._c15b_();
			try
			{
				int dataLength = 0;
				if (input.HasAttributes)//attributes
				{
					protection.Password = ReadStringAttribute(_f3811_, null);
					protection.ReadOnly = ReadBoolAttribute(_f360c_, protection.ReadOnly);
					protection._f2c0d_ = ReadBoolAttribute(_f3812_, protection._f2c0d_);
					protection._f17d9_ = ReadStringAttribute(_f356c_, null);
					// Counts decoded bytes, not characters. BinHex uses two text characters per
					// byte.
					dataLength = ReadIntAttribute(_f3668_, 0);
				}

				if (!input.IsEmptyElement)
					while (input.Read())
					{
						if (input.NodeType == XmlNodeType.Text)
						{
							if (dataLength > 0)
							{
								byte[] data;
								using (MemoryStream buffer = new MemoryStream())
								{
									byte[] chunk = new byte[4096];
									int remaining = dataLength;
									int read;
									// Reads at most `remaining` bytes per call and stops early
									// when ReadContentAsBinHex returns 0. For a length of 10000
									// the calls return 4096, 4096 and 1808.
									while (remaining > 0 && (read = input.ReadContentAsBinHex(chunk, 0, Math.Min(chunk.Length, remaining))) > 0)
									{
										buffer.Write(chunk, 0, read);
										remaining -= read;
									}
									data = buffer.ToArray();
								}
								// The decoded bytes are taken as UTF-16 little-endian text holding
								// an XML document.
								string xmlText = Encoding.Unicode.GetString(data);
								// Helpers read through the `input` field, so the outer reader is
								// saved, the inner one swapped in, and the outer one restored in
								// the finally block even if parsing throws.
								XmlReader savedReader = input;
								try
								{
									StringReader stringReader = new StringReader(xmlText);
									XmlReader innerReader = XmlReader.Create(stringReader);
									input = innerReader;
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == TagSection && ReadStringAttribute(TagType, "") == _f3831_)
												protection = _f381d_();
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
										{
											break;
										}
									}
									input.Close();
									// Stops reading the outer element once the embedded data has
									// been handled.
									break;
								}
								finally
								{
									input = savedReader;
								}
							}
						}
						// Runs for the same node after a text node that carried no data. It
						// matches only element nodes.
						if (input.NodeType == XmlNodeType.Element)
							if (input.Name == _f3813_)
							{
								// Groups hold title, comment, colors and items. A group is added
								// on every pass, even when it has no attributes.
								_c15a_._c15b_._c15c_ group = new _c15a_._c15b_._c15c_("");
								if (input.HasAttributes)
								{
									group.Title = ReadStringAttribute(_f3815_, "");
									group._f2bfe_ = ReadStringAttribute(_f35f9_, "");
									group.Comment = ReadStringAttribute(_f360b_, "");
									group.Visible = ReadBoolAttribute(_f3616_, true);
									group._f2bff_ = ReadBoolAttribute(_f3814_, true);
									group._f2c02_ = ReadColorAttribute(_f3818_, group._f2c02_);
									group._f2c01_ = ReadColorAttribute(_f3819_, group._f2c01_);
									group._f2c00_ = _f377b_(_f381a_, group._f2c00_);
									// -1 is used when either integer attribute is missing.
									group._f2c05_ = ReadIntAttribute(_f381b_, -1);
									group._f2c06_ = ReadIntAttribute(_f381c_, -1);
								}
								if (!input.IsEmptyElement)
									while (input.Read())
									{
										if (input.NodeType == XmlNodeType.Element)
											if (input.Name == _f3816_)
											{
												_c15a_._c15b_._c15c_._c15d_ item = new _c15a_._c15b_._c15c_._c15d_();
												if (input.HasAttributes)
												{
													string id_string = ReadStringAttribute(TagIdent, "");
													try
													{
														// The ident is parsed after dropping its first
														// character, so "X42" gives 42. An empty ident makes
														// Substring throw, and a non-numeric one makes Parse
														// throw, and both give 0.
														item.ID = Int64.Parse(id_string.Substring(1));
													}
													catch
													{
														item.ID = 0;
													}
													item._f2c0a_ = ReadIntAttribute(_f3817_, item._f2c0a_);
													// Items without a positive ID are not added, but
													// their children are still read through and dropped.
													if (item.ID > 0)
														group._f2c0c_.Add(item);
													if (!input.IsEmptyElement)
														while (input.Read())
														{
															if (input.NodeType == XmlNodeType.Element)
																if (input.Name == _f35c3_)
																{
																	string propId = ReadStringAttribute(TagIdent, "");
																	string propType = ReadStringAttribute(_f366c_, "");
																	string propValue = ReadStringAttribute(TagValue, "");
																	// A property is kept only when its id, type and
																	// value are all non-empty.
																	if (!string.IsNullOrEmpty(propId) && !string.IsNullOrEmpty(propType) && !string.IsNullOrEmpty(propValue))
																	{
																		if (item._f2c0b_ == null)
																			item._f2c0b_ = new List<_c15a_._c15b_._c15c_._c15d_._c15e_>();
																		_c15a_._c15b_._c15c_._c15d_._c15e_ prop = new _c15a_._c15b_._c15c_._c15d_._c15e_(propId, propValue, propType);
																		item._f2c0b_.Add(prop);
																	}
																}
																else
																	_f3856_();
															else if (input.NodeType == XmlNodeType.EndElement)
															{
																break;
															}
														}
												}
											}
											else
												_f3856_();
										else if (input.NodeType == XmlNodeType.EndElement)
										{
											break;
										}
									}
								// The group is added after its children are read, so it holds all
								// parsed items.
								protection._f2c0e_.Add(group);
							}
							else
								_f3856_();
						else if (input.NodeType == XmlNodeType.EndElement)
						{
							break;
						}
					}
			}
			catch
			{
			}
			return protection;
		}

		/// <summary>
		/// Parses a settings element with a value child, a template child and a font child. The
		/// long attribute on the value element is read only when readExtended is true.
		/// </summary>
		private FTCircuit._cf7_ _f381f_(bool readExtended)
		{
			FTCircuit._cf7_ result = new FTCircuit._cf7_();
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f3637_)
						{
							if (input.HasAttributes)
							{
								result._f65a_ = ReadStringAttribute(TagValue, result._f65a_);
								if (readExtended)
									result._f2098_ = ReadLongAttribute(_f3577_, result._f2098_);
							}
						}
						else if (input.Name == _f35fc_)
							result.template = ReadStringAttribute(_f35fb_, null);
						else if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								result.font_name = ReadStringAttribute(_f3551_, result.font_name);
								result._fadd_ = ReadDoubleAttribute(TagHeight, result._fadd_);
								result._fade_ = _f377e_(TagStyle, result._fade_);
								result._fadf_ = ReadColorAttribute(TagColor, result._fadf_);
								result._f1b14_ = ReadColorAttribute(_f3536_, result._f1b14_);
								result.header_bg_color = ReadColorAttribute(_f353f_, result.header_bg_color);
								result._f1b12_ = ReadDoubleAttribute(_f368f_, result._f1b12_);
								result._f1b13_ = ReadDoubleAttribute(_f3690_, result._f1b13_);
								result._f1b16_ = ReadBoolAttribute(_f3691_, result._f1b16_);
								result._f1b18_ = ReadIntAttribute(_f35cc_, result._f1b18_);
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									result._f517_ = true;
								if (style.Contains(TagBottom))
									result._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement && input.Name != _f3637_)
					{
						break;
					}
				}
			return result;
		}

		/// <summary>
		/// Same pattern as _f381f_ with a different value element and no template. Here any end tag
		/// stops the loop.
		/// </summary>
		private FTCircuit._cf8_ _f3820_(bool readExtended)
		{
			FTCircuit._cf8_ result = new FTCircuit._cf8_();
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f3591_)
						{
							if (input.HasAttributes)
							{
								// Keeps the existing value when the attribute is absent.
								result._f2099_ = ReadStringAttribute(TagValue, result._f2099_);
								if (readExtended)
									result._f209a_ = ReadLongAttribute(_f3577_, result._f209a_);
							}
						}
						else if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								// Font attributes fall back to the current values, and the anchor
								// tokens only ever set the flags.
								result.font_name = ReadStringAttribute(_f3551_, result.font_name);
								result._fadd_ = ReadDoubleAttribute(TagHeight, result._fadd_);
								result._fade_ = _f377e_(TagStyle, result._fade_);
								result._fadf_ = ReadColorAttribute(TagColor, result._fadf_);
								result._f1b14_ = ReadColorAttribute(_f3536_, result._f1b14_);
								result.header_bg_color = ReadColorAttribute(_f353f_, result.header_bg_color);
								result._f1b12_ = ReadDoubleAttribute(_f368f_, result._f1b12_);
								result._f1b13_ = ReadDoubleAttribute(_f3690_, result._f1b13_);
								result._f1b16_ = ReadBoolAttribute(_f3691_, result._f1b16_);
								result._f1b18_ = ReadIntAttribute(_f35cc_, result._f1b18_);
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									result._f517_ = true;
								if (style.Contains(TagBottom))
									result._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				}
			return result;
		}

		/// <summary>
		/// Parses table settings with circuit selection and font children. Selected-circuit names
		/// are collected and assigned to the table settings only when at least one is found.
		/// </summary>
		private FTCircuit._cfd_ _f3821_(bool readExtended)
		{
			FTCircuit._cfd_ result = new FTCircuit._cfd_();
			List<string> noBubbleList = new List<string>();
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f35fa_)
						{
							if (input.HasAttributes)
							{
								string selected = ReadStringAttribute(_f3646_, "");
								if(selected == _f3647_)
									result._f20d4_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
							}

							// As in the list parser, only a non-empty selection that is not all
							// circuits reads entries. The other case goes to _f3856_.
							if (!input.IsEmptyElement && result._f20d4_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
							{
								result._f20d4_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
								while (input.Read())
								{
									if (input.NodeType == XmlNodeType.Element)
										if (input.Name == _f35fd_)
										{
											if (input.HasAttributes)
											{
												string entryName = ReadStringAttribute(_f3584_, null);
												if (entryName != null && entryName.Length > 0)
													noBubbleList.Add(entryName);
											}
										}
										else
											_f3856_();
									else if (input.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
								}
							}
							else
								_f3856_();
						}
						else if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								// Same font handling as the other parsers.
								result.font_name = ReadStringAttribute(_f3551_, result.font_name);
								result._fadd_ = ReadDoubleAttribute(TagHeight, result._fadd_);
								result._fade_ = _f377e_(TagStyle, result._fade_);
								result._fadf_ = ReadColorAttribute(TagColor, result._fadf_);
								result._f1b14_ = ReadColorAttribute(_f3536_, result._f1b14_);
								result.header_bg_color = ReadColorAttribute(_f353f_, result.header_bg_color);
								result._f1b12_ = ReadDoubleAttribute(_f368f_, result._f1b12_);
								result._f1b13_ = ReadDoubleAttribute(_f3690_, result._f1b13_);
								result._f1b16_ = ReadBoolAttribute(_f3691_, result._f1b16_);
								result._f1b18_ = ReadIntAttribute(_f35cc_, result._f1b18_);
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									result._f517_ = true;
								if (style.Contains(TagBottom))
									result._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				}
			if (noBubbleList.Count > 0)
				result._f20d4_._f209e_ = noBubbleList;
			return result;
		}

		/// <summary>
		/// Parses flex-list settings. The definition id must be read from the element's attributes
		/// before the loop moves the reader. The map is consulted only when the id is non-empty, so
		/// flex_list_map must be non-null in that case. The stored definition XML is loaded from
		/// its UTF-8 bytes into a new FlexListDefinition, and Load errors propagate to the caller.
		/// </summary>
		private FTCircuit._cf6_ _f3823_(Dictionary<string, string> flex_list_map, bool readExtended)
		{
			FTCircuit._cf6_ result = new FTCircuit._cf6_();
			string definitionId = ReadStringAttribute(_f36e7_, "");
			if (definitionId != null && definitionId.Length > 0 && flex_list_map.ContainsKey(definitionId))
			{
				string definitionXml = flex_list_map[definitionId];
				result._f2097_ = new ValdeVan.EvviVan.FlexList.Base.FlexListDefinition();
				using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(definitionXml)))
				{
					result._f2097_.Load(ms);
				}
			}
			List<string> noBubbleList = new List<string>();
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f35fa_)
						{
							if (input.HasAttributes)
							{
								string selected = ReadStringAttribute(_f3646_, "");
								if(selected == _f3647_)
									result._f2096_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.AllCircuits;
							}

							// Same selected-circuit handling as _f3821_, storing into _f2096_.
							if (!input.IsEmptyElement && result._f2096_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
							{
								result._f2096_.CircuitSelection = FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits;
								while (input.Read())
								{
									if (input.NodeType == XmlNodeType.Element)
										if (input.Name == _f35fd_)
										{
											if (input.HasAttributes)
											{
												string entryName = ReadStringAttribute(_f3584_, null);
												if (entryName != null && entryName.Length > 0)
													noBubbleList.Add(entryName);
											}
										}
										else
											_f3856_();
									else if (input.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
								}
							}
							else
								_f3856_();
						}
						else if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								result.font_name = ReadStringAttribute(_f3551_, result.font_name);
								result._fadd_ = ReadDoubleAttribute(TagHeight, result._fadd_);
								result._fade_ = _f377e_(TagStyle, result._fade_);
								result._fadf_ = ReadColorAttribute(TagColor, result._fadf_);
								result._f1b14_ = ReadColorAttribute(_f3536_, result._f1b14_);
								result.header_bg_color = ReadColorAttribute(_f353f_, result.header_bg_color);
								// This font block also reads _f36e9_, which the list and settings
								// parsers do not.
								result._f2094_ = ReadDoubleAttribute(_f36e9_, result._f2094_);
								result._f1b12_ = ReadDoubleAttribute(_f368f_, result._f1b12_);
								result._f1b13_ = ReadDoubleAttribute(_f3690_, result._f1b13_);
								result._f1b16_ = ReadBoolAttribute(_f3691_, result._f1b16_);
								result._f1b18_ = ReadIntAttribute(_f35cc_, result._f1b18_);
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									result._f517_ = true;
								if (style.Contains(TagBottom))
									result._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				}
			if (noBubbleList.Count > 0)
				result._f2096_._f209e_ = noBubbleList;
			return result;
		}

		/// <summary>
		/// Parses static-table settings. The table id is read from the element's attributes before
		/// the loop moves on, and a non-empty id requires static_table_map to be non-null. The
		/// matching XML is loaded from its UTF-8 bytes into a new Table2D. Only a font child is
		/// read, and any other child goes to _f3856_.
		/// </summary>
		private FTCircuit._cf5_ _f3826_(Dictionary<string, string> static_table_map, bool readExtended)
		{
			FTCircuit._cf5_ result = new FTCircuit._cf5_();
			string tableId = ReadStringAttribute(_f36e7_, "");
			if (tableId != null && tableId.Length > 0 && static_table_map.ContainsKey(tableId))
			{
				string tableXml = static_table_map[tableId];
				result._f2092_ = new ValdeVan.EvviVan.Table.Base.Table2D();
				using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(tableXml)))
				{
					result._f2092_.Load(ms);
				}
			}
			if (!input.IsEmptyElement)
				while (input.Read())
				{
					if (input.NodeType == XmlNodeType.Element)
						if (input.Name == _f3606_)//font
						{
							if (input.HasAttributes)
							{
								result.font_name = ReadStringAttribute(_f3551_, result.font_name);
								result._fadd_ = ReadDoubleAttribute(TagHeight, result._fadd_);
								result._fade_ = _f377e_(TagStyle, result._fade_);
								result._fadf_ = ReadColorAttribute(TagColor, result._fadf_);
								result._f1b14_ = ReadColorAttribute(_f3536_, result._f1b14_);
								result.header_bg_color = ReadColorAttribute(_f353f_, result.header_bg_color);
								result._f2094_ = ReadDoubleAttribute(_f36e9_, result._f2094_);
								result._f1b12_ = ReadDoubleAttribute(_f368f_, result._f1b12_);
								result._f1b13_ = ReadDoubleAttribute(_f3690_, result._f1b13_);
								result._f1b16_ = ReadBoolAttribute(_f3691_, result._f1b16_);
								result._f1b18_ = ReadIntAttribute(_f35cc_, result._f1b18_);
								// Anchor matching is by substring, as in the other font blocks.
								string style = ReadStringAttribute(TagAnchor, "");
								if (style.Contains(TagRight))
									result._f517_ = true;
								if (style.Contains(TagBottom))
									result._f518_ = true;
							}
						}
						else
							_f3856_();
					else if (input.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				}
			return result;
		}
	}
}
