/*
 * Builds a hierarchy XML file from a project's gates and reads class definitions from a
 * class-library XML file. StoreHierarchy groups gates into a tree by the dot-separated parts of
 * their MoName attribute and gives each gate the attributes merged from its parent chain by
 * PopulateElementAttributes. It then writes the tree after two fixed enumerations. LoadEnumeration
 * turns an enumeration element into a symbol-to-number dictionary. LoadClassInfo reads a class
 * element and, recursively, its nested classes, using those dictionaries for enumeration-typed
 * parameters and an alias table for display names. Errors are swallowed throughout.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;

namespace GalriVia {
	public partial class FTClassFileIO {
		// hierarchy store
		public bool StoreHierarchy(string filename, FTPersistentProject old_fs_root) {
			// The tree is built fully in memory before it is written, but the header and
			// enumerations are already in the file by then. Any exception yields false.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			try {
				// create our root hierarchy object
				HierarchyElement root_hierarchy_element = new HierarchyElement();
				root_hierarchy_element.name = "root";

				output = XmlWriter.Create(filename, settings);
				output.WriteStartDocument();
				BeginElement(fluiddraw5);
				BeginElement(sets);
				// Two fixed enumerations are written as symbol children with an id and a numeric
				// value: MousePos from 0 to 5 and Mode from 0 to 1. This is the id/value layout
				// LoadEnumeration reads.
				WriteStringAttribute(type, "enumerations");

				BeginElement("enumeration");
				WriteStringAttribute(id, "MousePos");
				BeginElement("symbol");
				WriteStringAttribute(id, "Any");
				WriteStringAttribute(value, "0");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "Center");
				WriteStringAttribute(value, "1");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "N");
				WriteStringAttribute(value, "2");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "E");
				WriteStringAttribute(value, "3");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "S");
				WriteStringAttribute(value, "4");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "W");
				WriteStringAttribute(value, "5");
				output.WriteEndElement();
				output.WriteEndElement();

				BeginElement("enumeration");
				WriteStringAttribute(id, "Mode");
				BeginElement("symbol");
				WriteStringAttribute(id, "Inactive");
				WriteStringAttribute(value, "0");
				output.WriteEndElement();
				BeginElement("symbol");
				WriteStringAttribute(id, "Active");
				WriteStringAttribute(value, "1");
				output.WriteEndElement();
				output.WriteEndElement();

				output.WriteEndElement();

				BeginElement(sets);
				WriteStringAttribute(type, hierarchy);

				foreach (FTPersistentProject.FTGate gate in old_fs_root.FTGates) {
					string moname = gate.GetAttribute("MoName") as string;
					// Gates without a non-empty MoName are left out. For MoName "A.B.C" the walk
					// descends root → A → B → C, creating and linking any missing node, so gates
					// sharing a prefix share those nodes.
					if (moname != null && moname.Length > 0) {
						string[] moname_hierarchy = moname.Split('.');

						HierarchyElement el = root_hierarchy_element;
						foreach (string name in moname_hierarchy) {
							HierarchyElement child_elem = el.GetChild(name);

							// create the child if it does not exist yet
							if (child_elem == null) {
								child_elem = new HierarchyElement();
								child_elem.name = name;
								el.children.Add(child_elem);
								child_elem.parent = el;
								el = child_elem;

							}
							else {
								el = child_elem;
							}
						}

						// we can have multiple gates with the same basic object name
						el.mo_name = moname;
						// The last node keeps the full MoName and a space-separated list of every
						// gate ending there. Gates g1 and g2, both with MoName "P.Q", leave node Q
						// with gate_names "g1 g2".
						el.gate_names = el.gate_names == null ? gate.name : el.gate_names + " " + gate.name;

						// insert this gate in the leaf of the hierarchy tree. 
						HierarchyElement gate_el = new HierarchyElement();
						// Each gate also gets its own leaf child holding just its name and merged
						// attributes. Q in the example ends up with two such children.
						gate_el.gate_names = gate.name;
						gate_el.mo_name = moname;
						PopulateElementAttributes(gate, gate_el);
						el.children.Add(gate_el);
						gate_el.parent = el;
					}
				}

				// These run on the finished tree, in this order, before RecurseStore writes it
				// into the open hierarchy sets element.
				root_hierarchy_element.CountUnique();
				root_hierarchy_element.PopulateSlaveNames();
				root_hierarchy_element.RecurseStore(output);

				output.WriteEndElement();
				output.WriteEndElement();
				output.WriteEndDocument();
				output.Flush();
				output.Close();

				return true;
			}
			catch { }

			return false;
		}

		// this method recursively populates all the attributes of gate including those of the parents
		private static void PopulateElementAttributes(FTPersistentProject.FTGate obj, HierarchyElement cur_obj) {
			// Parents are merged before the gate's own slots, recursively. A descendant's slot
			// therefore replaces an ancestor's slot of the same name, and several parents are
			// applied in the order obj.Parent yields them.
			if(obj.Parent != null) {
				foreach(FTPersistentProject.FTGate parent in obj.Parent) {
					PopulateElementAttributes(parent, cur_obj);
				}
			}
			
			foreach (FTPersistentProject.FTGate.FTAttribute attr in obj.Slot) {
				// found stays true unless a same-named entry has a conflicting type, meaning the
				// types differ and neither is Undefined. In that case the earlier entry is kept
				// and attr is dropped.
				bool found = true;
				foreach (FTPersistentProject.FTGate.FTAttribute f_attr in cur_obj.attributes) {
					if (attr.name == (string)f_attr.name) {
						if ((int)attr.type != (int)f_attr.type && (int)attr.type != (int)FTPersistentProject.FTGate.FTAttribute.FTType.Undefined && (int)f_attr.type != (int)FTPersistentProject.FTGate.FTAttribute.FTType.Undefined) {
							found = false;
							break;
						}
						// A compatible match is replaced by attr, which is added after the loop.
						// If attr's own type is Undefined, it takes the old type and data. It also
						// gains every old facet whose name it lacks and every old data item it
						// lacks. Example: parent facets unit and min, child facet min: the child
						// keeps its min and gains unit.
						cur_obj.attributes.Remove(f_attr);

						if ((int)attr.type == (int)FTPersistentProject.FTGate.FTAttribute.FTType.Undefined) {
							attr.type = f_attr.type;
							attr.data = f_attr.data;
						}

						foreach (FTPersistentProject.FTGate.FTAttribute.FTFacet f_facet in f_attr.facets) {
							bool found_facet = true;
							foreach (FTPersistentProject.FTGate.FTAttribute.FTFacet f_facet_1 in attr.facets) if (f_facet.name == f_facet_1.name) {
									found_facet = false;
									break;
								}
							if (found_facet) attr.facets.Add(f_facet);
						}

						foreach (object data in f_attr.data) {
							if (!attr.data.Contains(data)) attr.data.Add(data);
						}
						// Leaving at once also stops enumerating cur_obj.attributes after the
						// Remove changed it.
						break; // the inner loop
					}
				}
				if(found) cur_obj.attributes.Add(attr);
			}
		}

		/// <summary>
		/// Reads the id attribute into enum_id and, for a non-empty element, maps each symbol
		/// child's id to its integer value (0 when absent) until the first end tag. Returns null
		/// for an empty element or on any error. A repeated symbol id makes Add throw, so the whole
		/// enumeration comes back null.
		/// </summary>
		private Dictionary<string, int> LoadEnumeration(XmlReader input, out string enum_id) {
			enum_id = null;
			try {
				enum_id = ReadStringAttribute(id, "");
				if (!input.IsEmptyElement) {
					Dictionary<string, int> enum_symbol_dict = new Dictionary<string, int>();
					while (input.Read()) {
						if (input.NodeType == XmlNodeType.Element) {
							if (input.Name == symbol) {
								string symbol_id = ReadStringAttribute(id, "");
								int symbol_value = ReadIntAttribute(value, 0);
								enum_symbol_dict.Add(symbol_id, symbol_value);
							}
							else UnknownElementException();
						}
						else if (input.NodeType == XmlNodeType.EndElement) {
							break; // we have at least read the element so let's break
						}
					}
					return enum_symbol_dict;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Reads one class element into class_library, passing current_class as the parent to
		/// GetOrCreateClass, and recurses into nested class elements. enumerations maps enumeration
		/// ids to symbol tables, and parent_enum_mapping carries parameter-to-enumeration links
		/// from enclosing classes. Any exception silently stops this class, and values already set
		/// stay set.
		/// </summary>
		private void LoadClassInfo(XmlReader input, FTClassLibrary.FTClass current_class, Dictionary<string, Dictionary<string, int>> enumerations, Dictionary<string, Dictionary<string, int>> parent_enum_mapping, Dictionary<string, Dictionary<string, string>> aliases) {
			try {

				// read element attributes
				string class_name = ReadStringAttribute(name, "");
				// alias serves as the class name when name is missing or empty; with neither, the
				// element is skipped.
				if (class_name == null || class_name.Length < 1) class_name = ReadStringAttribute(alias, "");

				if (class_name != null && class_name.Length > 0) {
					// A missing version counts as 100. When the class already has a higher
					// obj.version, the whole subtree is skipped by reading until the reader is
					// back at the element's depth, which is its end tag, so the caller continues
					// with the next sibling. Example: a class at 120 and an element saying 100
					// leaves the class unchanged.
					int file_version = ReadIntAttribute(FTClassFileIO.file_version, 100);
					FTClassLibrary.FTClass obj = class_library.GetOrCreateClass(class_name, current_class, file_version, true);
					if (obj.version > file_version) {
						if (!input.IsEmptyElement) { int depth = input.Depth; while (input.Read() && input.Depth > depth) { } }
						return;
					}
					
					// Optional text attributes overwrite only when present and non-empty.
					// use_custom_gate, gate_concept, domains and help_id are always assigned,
					// falling back to false, "PHE" and null.
					string inheritance = ReadStringAttribute(inherits, "");
					if (inheritance != null && inheritance.Length > 0) obj.inherits = inheritance;
					string title = ReadStringAttribute("title", "");
					if (!string.IsNullOrEmpty(title)) obj.title = title;
					string icon = ReadStringAttribute(ico, "");
					if (!string.IsNullOrEmpty(icon)) obj.ico = icon;
					string icon_label = ReadStringAttribute(icon_name, "");
					if (!string.IsNullOrEmpty(icon_label)) obj.icon_name = icon_label;
					string icon_type = ReadStringAttribute(icotype, "");
					if (icon_type != null && icon_type.Length > 0) obj.icotype = icon_type;
					obj.use_custom_gate = ReadBoolAttribute(use_custom_gate, false);
					obj.gate_concept = ReadBoolAttribute(gate_concept, false);
					obj.file_version = ReadIntAttribute("file-version", obj.file_version);
					obj.domains = ReadStringAttribute("domains", "PHE");
					obj.help_id = ReadStringAttribute("help-id", null);

					// class alias lookup
					string class_alias = ReadStringAttribute(alias, "");
					// The whole alias is tried first. Otherwise each space-separated known token
					// is used in turn: the first fills display_names if it is still empty, and the
					// rest go to alias_display_names.
					if (class_alias != null && class_alias.Length > 0) {
						obj.alias = class_alias;
						if (aliases.ContainsKey(class_alias)) obj.display_names = aliases[class_alias];
						else {
							foreach (string alias_token in class_alias.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)) {
								if (aliases.ContainsKey(alias_token)) {
									if (obj.display_names.Count < 1) obj.display_names = aliases[alias_token];
									else obj.alias_display_names.Add(aliases[alias_token]);
								}
							}
						}
					}
					if (obj.display_names.Count == 0 && aliases.ContainsKey(inheritance)) obj.display_names = aliases[inheritance];

					if (!input.IsEmptyElement) {
						// The copy lets enumeration links added here reach nested classes through
						// the recursion but never the caller's dictionary or sibling classes.
						Dictionary<string, Dictionary<string, int>> parent_enum_mapping_copy = new Dictionary<string, Dictionary<string, int>>(parent_enum_mapping);
						while (input.Read()) {
							if (input.NodeType == XmlNodeType.Element) {
								if (input.Name == class_info) LoadClassInfo(input, obj, enumerations, parent_enum_mapping_copy, aliases); // recursive call
								else if (input.Name == gate) {
									// Gate values are stored as "mnemonic:value", so one class can
									// hold values for several mnemonics. Name "K" with alias "3"
									// stores gate_num "K:3"; a width or height of 0 or absent
									// stores nothing.
									string mnemonic = ReadStringAttribute(name, "");
									string num = ReadStringAttribute(alias, "");
									if (mnemonic != null && mnemonic.Length > 0) {
										int gate_num;
										if (int.TryParse(num, out gate_num)) obj.SetAttribute("gate_num", mnemonic + ":" + gate_num.ToString());
										if (mnemonic != "M" || !ReadStringAttribute(highlight_gate, "").Contains("label")) obj.SetAttribute(name, mnemonic);
										string class_id_value = ReadStringAttribute(gate_class_id, "");
										if (!string.IsNullOrEmpty(class_id_value)) obj.SetAttribute(gate_class_id, mnemonic + ":" + class_id_value);
										string class_name_value = ReadStringAttribute(gate_class_name, "");
										if (!string.IsNullOrEmpty(class_name_value)) obj.SetAttribute(gate_class_name, mnemonic + ":" + class_name_value);
										string sel_var_value = ReadStringAttribute(gate_sel_var, "");
										if (!string.IsNullOrEmpty(sel_var_value)) obj.SetAttribute(gate_sel_var, mnemonic + ":" + sel_var_value);
										string sim_men_var_value = ReadStringAttribute(sim_men_var, "");
										if (!string.IsNullOrEmpty(sim_men_var_value)) obj.SetAttribute(sim_men_var, mnemonic + ":" + sim_men_var_value);
										int width = ReadIntAttribute(gate_width, 0);
										if (width != 0) obj.SetAttribute(gate_width, mnemonic + ":" + width.ToString());
										int height = ReadIntAttribute(gate_height, 0);
										if (height != 0) obj.SetAttribute(gate_height, mnemonic + ":" + height.ToString());
									}
								}
								else if (input.Name == parameter || input.Name == output_name || input.Name == output_variable || input.Name == input_name || input.Name == input_variable) {
									string attr_name = ReadStringAttribute(name, "");
									string attr_id = ReadStringAttribute(id, "");
									string attr_display_name = ReadStringAttribute(display_name, "");
									string constraints = ReadStringAttribute("constraints", "");
									string help_id = ReadStringAttribute(HELP_ID, "");
									string help_def = ReadStringAttribute(HELP_DEF, "");
									int attr_height = ReadIntAttribute(height, 0);
									// The offline value is forced only when its attribute is
									// non-empty. The version, unit_scale and offline_value_scale
									// defaults of -1, 0 and 1 mean "not given" in the facet checks
									// below.
									bool force_offline_value = !string.IsNullOrEmpty(input.GetAttribute(offline_value));
									int attr_version = ReadIntAttribute(version, -1);
									double unit_scale_value = ReadDoubleAttribute(unit_scale, 0);
									double offline_value_real_scale = ReadDoubleAttribute(offline_value_scale, 1);
									bool random_at_sim_start = ReadBoolAttribute("random-at-sim-start", false);

									// create the attribute
									if (attr_name != null && attr_name.Length > 0) {
										string attr_type = ReadStringAttribute(type, "");
										bool sim_var = ReadBoolAttribute("sim-var", true);
										bool link = ReadBoolAttribute("link", false);
										string attr_label = ReadStringAttribute(label, "");
										string attr_unit = ReadStringAttribute(unit, "");
										string sync = ReadStringAttribute("controller-sync", "");
										string offline_val_text = ReadStringAttribute("offline-val", "");
										string popup = ReadStringAttribute("popup", "");

										string fs4_domains = ReadStringAttribute("fs4-domain", "");
										// Space-separated name:number pairs: "a:1 b:2" gives {a:
										// 1, b: 2}. Tokens not splitting into exactly two
										// non-empty parts, or with a non-integer number, are
										// dropped.
										Dictionary<string, int> fs4_domain = new Dictionary<string, int>();
										if (!string.IsNullOrEmpty(fs4_domains)) {
											string[] fs4_domains_token = fs4_domains.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
											if (fs4_domains_token != null && fs4_domains_token.Length > 0) {
												foreach (string fs4_dom_token in fs4_domains_token) {
													string[] comp = fs4_dom_token.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
													if (comp != null && comp.Length == 2) {
														string str = comp[0];
														int data;
														if (int.TryParse(comp[1], out data)) fs4_domain.Add(str, data);
													}
												}
											}
										}

										// The type picks the CreateAttribute overload, adding the
										// offline value when forced. Any other type must name a
										// loaded enumeration. A type matching nothing creates no
										// attribute, though the facet setters below still run for
										// the name.
										FTClassLibrary.FTClass.FTParameter new_attr = null;
										if (attr_type == "Real") {
											new_attr = force_offline_value ?
												obj.CreateAttribute(attr_name, attr_id, attr_label,
												attr_unit, ReadDoubleAttribute(value, 0), ReadDoubleAttribute(min_value, 0),
												ReadDoubleAttribute(max_value, 0), ReadDoubleAttribute(offline_value, 0)) :
												obj.CreateAttribute(attr_name, attr_id, attr_label, attr_unit,
												ReadDoubleAttribute(value, 0), ReadDoubleAttribute(min_value, 0),
												ReadDoubleAttribute(max_value, 0));
										}
										else if (attr_type == "Integer") {
											new_attr = force_offline_value ?
												obj.CreateAttribute(attr_name, attr_id, ReadIntAttribute(value, 0),
												ReadIntAttribute(min_value, 0), ReadIntAttribute(max_value, 0), ReadIntAttribute(offline_value, 0)) :
												obj.CreateAttribute(attr_name, attr_id, ReadIntAttribute(value, 0),
												ReadIntAttribute(min_value, 0), ReadIntAttribute(max_value, 0));
										}
										else if (attr_type == "String") {
											new_attr = force_offline_value ?
												obj.CreateAttribute(attr_name, attr_id, ReadStringAttribute(value, ""), ReadStringAttribute(offline_value, "")) :
												obj.CreateAttribute(attr_name, attr_id, ReadStringAttribute(value, ""));
										}
										else if (attr_type == "Boolean") {
											new_attr = force_offline_value ?
												obj.CreateAttribute(attr_name, attr_id, ReadBoolAttribute(value, false), ReadBoolAttribute(offline_value, false)) :
												obj.CreateAttribute(attr_name, attr_id, ReadBoolAttribute(value, false));
										}
										else if (enumerations.ContainsKey(attr_type)) {
											string default_val = ReadStringAttribute(value, "");
											string offline_val = ReadStringAttribute(offline_value, "");
											// Symbol names are looked up in the enumeration's
											// table, with 0 for unknown ones. If Center is 1,
											// value "Center" stores 1, with min and max both 0.
											int default_val_int = enumerations[attr_type].ContainsKey(default_val) ? enumerations[attr_type][default_val] : 0;
											int offline_val_int = enumerations[attr_type].ContainsKey(offline_val) ? enumerations[attr_type][offline_val] : 0;
											new_attr = force_offline_value ? obj.CreateAttribute(attr_name, attr_id, default_val_int, 0, 0, offline_val_int) :
												obj.CreateAttribute(attr_name, attr_id, default_val_int, 0, 0);
											// The first enumeration seen for a parameter name is
											// the one passed to nested classes.
											if (!parent_enum_mapping_copy.ContainsKey(attr_name)) parent_enum_mapping_copy.Add(attr_name, enumerations[attr_type]);
										}

										if (fs4_domain.Count > 0) obj.SetAttributeFacetFSFourDomain(attr_name, fs4_domain);
										obj.SetAttributeFacetSimVar(attr_name, input.Name, sim_var, link);

										if (attr_version >= 0) obj.SetAttributeFacetVersion(attr_name, attr_version);
										if (unit_scale_value > 0.0) obj.SetAttributeFacetUnit(attr_name, unit_scale_value);
										if (offline_value_real_scale != 1) obj.SetAttributeFacetOfflineValueFactor(attr_name, offline_value_real_scale);
										if (random_at_sim_start) obj.SetAttributeFacetRandomAtSimStart(attr_name);

										if (new_attr != null) {
											if (!string.IsNullOrEmpty(attr_display_name)) new_attr.display_name = attr_display_name;
											if (!string.IsNullOrEmpty(constraints)) new_attr.constraints = constraints;
											if (!string.IsNullOrEmpty(help_id)) new_attr.help_id = help_id;
											if (!string.IsNullOrEmpty(help_def)) new_attr.help_def = help_def;
											if (attr_height > 0) new_attr.height = attr_height;
											if (!string.IsNullOrEmpty(sync)) new_attr.sync_option = sync;
											if (!string.IsNullOrEmpty(offline_val_text)) new_attr.offline_val_text = offline_val_text;
											if (!string.IsNullOrEmpty(popup)) new_attr.popup = popup;
										}
									}
								}
								else if (input.Name == "VAR") {
									// The picture id sets the class picture when its value is
									// non-empty; other ids become typed user variables.
									string var_name = ReadStringAttribute(id, "");
									if (string.IsNullOrEmpty(var_name)) continue;

									if (var_name == "picture") {
										string var_value = ReadStringAttribute(value, "");
										if (var_value == null || var_value.Length <= 0) continue;
										obj.picture = var_value;
										continue;
									}

									try {
										string var_type = ReadStringAttribute(type, "");
										string var_val = ReadStringAttribute(value, "");

										// Integer and Boolean values are parsed strictly. A value
										// that fails to parse skips just this element, and an
										// unknown type is ignored.
										if (var_type == "String") obj.SetUserVariable(var_name, var_val);
										else if (var_type == "Integer") obj.SetUserVariable(var_name, int.Parse(var_val));
										else if (var_type == "Boolean") obj.SetUserVariable(var_name, bool.Parse(var_val));

									}
									catch { continue; }
								}
								else if (input.Name == "facet") {
									string var_name = ReadStringAttribute(id, "");
									string attr_name = ReadStringAttribute("slot", "");
									if (var_name == null || attr_name == null) continue;

									try {
										string var_type = ReadStringAttribute(type, "");
										string var_val = ReadStringAttribute(value, "");

										// Keys join slot and id with a colon: slot "Speed" with id
										// "hidden" gives "Speed:hidden".
										if (var_type == "String") obj.SetUserVariable(attr_name + ":" + var_name, var_val);
										else if (var_type == "Integer") obj.SetUserVariable(attr_name + ":" + var_name, int.Parse(var_val));
										else if (var_type == "Boolean") obj.SetUserVariable(attr_name + ":" + var_name, bool.Parse(var_val));
									}
									catch { continue; }
								}
								else UnknownElementException();
							}
							else if (input.NodeType == XmlNodeType.EndElement) {
								// The first end tag at this level ends the class; nested classes
								// have already consumed their own.
								break; // we have at least read the element so let's break
							}
						} // end while
					}
				}
			}
			catch { }
		}
	}
}
