/*
 * Reads and writes FTFileIO's XML formats: project files whose nested tree nodes list circuits by
 * path or embed them, line and attribute blocks, and clipboard fragments. It also builds the same
 * kind of tree by scanning folders on disk, and writes connector and graphical-template data. All
 * readers walk the shared XmlReader `input` forward only. Each loop handles the elements it knows
 * and passes every other element to _f3856_, so its next EndElement is its own closing tag. Fields
 * such as _f2532_ and _f13b6_ are filled while reading and compared later. The clipboard and
 * project readers close `input` and set it to null when they finish.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GalriVia
{
	public partial class FTFileIO
	{
		/// <summary>
		/// Returns the entry stored under line_key, creating and storing it if it is absent,
		/// because a Hashtable indexer yields null for a missing key. Its parameter list is filled
		/// from the library entry only when it is missing or empty. If _f261a_ already exists, its
		/// own MoName is used for the lookup and mo_name is ignored. If _f2dee_ finds nothing,
		/// Parameter is left as it was.
		/// </summary>
		private FTLine _f384d_(Hashtable lines, string line_key, string mo_name)
		{
			FTLine line = (FTLine)lines[line_key];
			if(line == null)
				lines.Add(line_key, line = new FTLine());			
			if(line._f261a_ == null || line._f261a_.Parameter == null || line._f261a_.Parameter.Count < 1)
			{
				if(line._f261a_ == null)
				{
					line._f261a_ = new FTComponent._c132_();
					line._f261a_.MoName = mo_name;
				}
				ComponentLibrary.ComponentClass libItem = null;
				// The library is consulted only when no parameters are present, so parameters that
				// are already loaded are never overwritten.
				libItem = _f808_._f2dee_(line._f261a_.MoName);
				if(libItem != null)
					line._f261a_.Parameter = libItem._f3919_();
			}
			return line;
		}
		private DesignationFormat _f3854_()
		{
			// Each flag starts at the value of a fresh DesignationFormat and is replaced only when
			// the current element carries the matching attribute.
			DesignationFormat df = new DesignationFormat();
			df.inherit = ReadBoolAttribute(_f360d_, df.inherit);
			df.fluidic = ReadStringAttribute(_f3512_, df.fluidic);
			df.electric = ReadStringAttribute(_f3513_, df.electric);
			df._f2616_ = ReadStringAttribute(_f351a_, df._f2616_);
			df._f11ab_ = ReadBoolAttribute(_f360e_, df._f11ab_);
			df._f11ac_ = ReadBoolAttribute(_f360f_, df._f11ac_);
			df._f124f_ = ReadBoolAttribute(_f3610_, df._f124f_);
			df._f1250_ = ReadBoolAttribute(_f3611_, df._f1250_);
			return df;
		}
		
		/// <summary>
		/// Reads the children of the current line element into `line` and stops at the first
		/// EndElement. Unknown children are skipped whole, but the named ones are read only from
		/// their attributes, so the loop ends correctly only while those named children are empty
		/// elements.
		/// </summary>
		private void _f37b1_(FTLine line, string line_key, List<_s51_> attr_refs)
		{		
			while(input.Read())
			{
				if(input.NodeType == XmlNodeType.Element)
				{
					if(input.Name == _f35e3_) // dki
					{
						line.DKI.part_nr = ReadStringAttribute(TagValue, "");
					}
					else if(input.Name == _f35e5_) // designation
					{
						line.designation = ReadStringAttribute(TagValue, "");						
						line._f21cd_ = ReadBoolAttribute(_f36d0_, false);
						string template_oid = ReadStringAttribute(_f35ba_, "");
						// A template reference here is queued with a null attribute, which marks
						// it as belonging to the designation rather than to one attribute.
						if(template_oid != null && template_oid.Length > 0)
						{
							_s51_ attr_ref = new _s51_(line, line_key, null, template_oid);
							attr_refs.Add(attr_ref);
						}
					}
					else if(input.Name == _f35f9_) // description
						line.DKI.description = ReadStringAttribute(TagValue, "");
					else if(input.Name == _f3592_) // part-nr
						line.DKI._f133c_ = ReadStringAttribute(TagValue, null);
					else if(input.Name == _f36b0_) // Wire cross-sectional area
					{
						// Wire values are dropped silently when the line has no Wire object.
						if(line.Wire != null)
							line.Wire._f2633_ = ReadStringAttribute(_f35bb_, "");
					}
					else if(input.Name == _f36b1_) // Wire temperature capacity
					{
						if(line.Wire != null)
							line.Wire._f2639_ = ReadStringAttribute(_f35bb_, "");
					}
					else if(input.Name == _f36b4_) // Wire conductors
					{
						if(line.Wire != null)
							line.Wire._f1d71_ = ReadBoolAttribute(TagValue, false);
					}
					else if(input.Name == _f35c5_) // attribute
					{
						if(input.HasAttributes)
						{
							string oid = ReadStringAttribute(TagIdent, "");				
							string name = ReadStringAttribute(TagName, "");
							string value = ReadStringAttribute(TagValue, "");
							string unit = ReadStringAttribute(_f360b_, "");
							if(name != null && name.Length > 0 && value != null)
							{
								FTComponent.ComponentAttribute attr = null;
								// An attribute with an ident is stored on the DKI. One without an
								// ident goes into the line's free list, which is created on first
								// use.
								if(!string.IsNullOrEmpty(oid))
									attr = line.DKI.SetAttribute(oid, name, value, unit);
								else
								{
									if(line._f2ad1_ == null)
										line._f2ad1_ = new List<FTComponent.ComponentAttribute>();
									string annotation_oid = ReadStringAttribute(_f35b8_, "");
									// An annotation ident that starts with "~" replaces the
									// attribute name. For example, ident "~x" and name "Len" give
									// an attribute named "~x".
									if(annotation_oid.StartsWith("~"))
										name = annotation_oid;
									attr = new FTComponent.ComponentAttribute(name, value, unit);
									attr._f2a19_ = ReadBoolAttribute(_f360c_, false);
									line._f2ad1_.Add(attr);
								}

								if(line != null && attr_refs != null)
								{
									// Template references are collected in attr_refs along with
									// the line, its key and the new attribute, and are handed back
									// to the caller.
									string template_oid = ReadStringAttribute(_f35ba_, "");
									if(template_oid != null && template_oid.Length > 0)
									{
										_s51_ attr_ref = new _s51_(line, line_key, attr, template_oid);
										attr_refs.Add(attr_ref);
									}
								}
							}
						}
						else _f3856_();
					}
					else
						_f3856_();
				}
				else if(input.NodeType == XmlNodeType.EndElement)
					return;
			}
		}

		/// <summary>
		/// Reads a flat list of attribute elements up to the enclosing EndElement. Elements without
		/// attributes, elements of any other name, and entries with an empty name are left out. The
		/// result is an empty list, not null, when nothing qualifies.
		/// </summary>
		private List<FTComponent.ComponentAttribute> _f37b1_()
		{
			List<FTComponent.ComponentAttribute> parList = new List<FTComponent.ComponentAttribute>();
			while(input.Read())
			{
				if(input.NodeType == XmlNodeType.Element)
				{					
					if(input.Name == _f35c5_) // attribute
					{
						if(input.HasAttributes)
						{
							string oid = ReadStringAttribute(TagIdent, "");				
							string name = ReadStringAttribute(TagName, "");
							string value = ReadStringAttribute(TagValue, "");
							string unit = ReadStringAttribute(_f360b_, "");
							bool inherited = ReadBoolAttribute(_f360d_, false);
							if(name != null && name.Length > 0 && value != null)
							{	
								FTComponent.ComponentAttribute attr;
								// This is the reverse of the line reader: here the "~" annotation
								// renaming applies only to attributes that do carry an ident.
								if(!string.IsNullOrEmpty(oid))
								{
									string annotation_oid = ReadStringAttribute(_f35b8_, "");
									if(annotation_oid.StartsWith("~"))
										name = annotation_oid;
									attr = new FTComponent.ComponentAttribute(oid, name, value, unit);
								}
								else
									attr = new FTComponent.ComponentAttribute(name, value, unit);
								attr.inherited = inherited;

								parList.Add(attr);
							}
						}
						else _f3856_();
					}					
					else
						_f3856_();
				}
				else if(input.NodeType == XmlNodeType.EndElement)
					break;
			}
			return parList;
		}

		/// <summary>
		/// Reclassifies a freshly read component from its graphics, except when its type is _e134_.
		/// A single layer with no primitives and _f2ad8_ equal to 2 makes it a LineEnd. Otherwise a
		/// plain Component has any side below 1 raised to 4, so a 0.5 by 10 extent becomes 4 by 10.
		/// When its single layer has _f288d_ equal to 1, the first primitive's shape picks a more
		/// specific type.
		/// </summary>
		static void _f3855_(FTComponent new_component)
		{
			if(new_component.objectType != FTObject.ObjectType._e134_)
			{
				if(new_component.GraphProps.Layers != null && new_component.GraphProps.Layers.Length == 1 && new_component.GraphProps.Layers[0].get_prim_count < 1
					&& new_component._f2ad8_ == 2)
				{
					new_component.objectType = FTObject.ObjectType.LineEnd;
				}
				else if(new_component.objectType == FTObject.ObjectType.Component)
				{
					if(new_component.GraphProps.extent.Width < 1e0 || new_component.GraphProps.extent.Height < 1e0)
					{
						if(new_component.GraphProps.extent.Width < 1e0)
							new_component.GraphProps.extent.Width = 4;
						if(new_component.GraphProps.extent.Height < 1e0)
							new_component.GraphProps.extent.Height = 4;
					}
					if(new_component.GraphProps.Layers != null && new_component.GraphProps.Layers.Length == 1 && new_component.GraphProps.Layers[0]._f288d_ == 1)
					{
						FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prim = new_component.GraphProps.Layers[0].Primitives;
						// The checks run one after another and do not chain, so the last matching
						// shape wins. Each primitive has only one ShapeKind, so at most one of
						// them matches. Shapes not listed leave the type as Component.
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Circle) new_component.objectType = FTObject.ObjectType._e137_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc) new_component.objectType = FTObject.ObjectType._e137_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Ellipse) new_component.objectType = FTObject.ObjectType._e137_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.EllipticalArc) new_component.objectType = FTObject.ObjectType._e137_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Rectangle) new_component.objectType = FTObject.ObjectType._e135_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line) new_component.objectType = FTObject.ObjectType._e138_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Path) new_component.objectType = FTObject.ObjectType._e136_;
						if(prim[0].ShapeKind == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Bitmap) new_component.objectType = FTObject.ObjectType.Bitmap;
					}
				}
			}
		}

		/// <summary>
		/// Skips the current element and everything inside it, leaving the reader on its end tag.
		/// An empty element is left where it is, because it has no end tag to reach. For
		/// &lt;a&gt;&lt;b/&gt;&lt;c&gt;&lt;d/&gt;&lt;/c&gt;&lt;/a&gt; the depth goes 1, stays 1 at
		/// b, rises to 2 at c, stays 2 at d, drops to 1 at &lt;/c&gt; and reaches 0 at &lt;/a&gt;.
		/// </summary>
		private void _f3856_()
		{
			if(input.IsEmptyElement)
				return;
			int depth = 1;
			while(input.Read())
			{				
				if(input.NodeType == XmlNodeType.Element)
				{
					// Empty child elements produce no EndElement node, so counting them would
					// leave depth too high and the skip would run past the parent.
					if(!input.IsEmptyElement)
						depth ++;
				}
				else if(input.NodeType == XmlNodeType.EndElement)
				{
					if(--depth <= 0)
						return;					
				}
			}
		}

		private void _f37b1_(_c122_ frame)
		{

		}
		/// <summary>
		/// Builds one tree node from the current section element and recurses into nested node
		/// sections through the same reader. It returns at this section's EndElement. count and
		/// has_doc_refs are passed by ref, so progress and the embedded-document flag build up
		/// across the whole recursion.
		/// </summary>
		private FTTreeNode _f3857_(FTTreeNode parent, string base_dir, FTCircuit[] currently_opened_cts, Dictionary<string, FTCircuit> sym_lib_graphics, _c1ca_.SetProgressBarValueDelegate set_progress_val, int total_count, ref int count, ref bool has_doc_refs, bool restricted)
		{
			FTTreeNode tree = new FTTreeNode(parent);
			if(input.HasAttributes)
				tree.text = ReadStringAttribute(TagName, "");
			if(!input.IsEmptyElement)
			{
				// total_count is used only as a starting capacity for the circuit list.
				tree.Circuits = new List<FTCircuit>(total_count);
				while(input.Read())
				{
					if(input.NodeType == XmlNodeType.Element)
					{
						// count advances only when a progress callback is given. The callback
						// fires on the first element and then on every tenth. For example, count
						// 11 with total_count 200 reports 11*100/200 = 5.
						if(set_progress_val != null)
							if(count++ % 10 == 0)
						{
							var progress = total_count < 1 ? 0 : count*100 / total_count;
							set_progress_val(progress);
						}
						
						if(input.Name == _f3693_) // zoom_level
						{
							double zoom_value = ReadDoubleAttribute(_f3695_, 1.5e0);
							tree._f211a_ = _f3765_(_f366c_, FTUnitLength.Unit_mm);
							// The zoom value read from the file, 1.5 when the attribute is
							// missing, is converted with the length unit and then divided by 1.5.
							tree._f1dc5_ = FTConvert._f2fe7_(zoom_value, tree._f211a_) / 1.5e0;
							tree._f211b_ = ReadBoolAttribute(_f360d_, tree._f211b_);
						}
						else if(input.Name == _f3600_) // print-settings
						{						
							tree._f210e_.file_name = GetAbsPath(ReadStringAttribute(_f3584_, ""), base_dir);
							tree._f210e_._f25da_ = ReadBoolAttribute(_f360d_, false);
							// The print settings are passed to the (_c122_) overload only when the
							// element has content.
							if(!input.IsEmptyElement)
								_f37b1_(tree._f210e_);
						}
						else if(input.Name == _f351b_) // designation-format
						{
							tree._f2025_ = _f3854_();
						}
						else if(input.Name == _f35ea_) // default-line-info
						{						
							tree._f667_ = ReadStringAttribute(_f35eb_, null);
							tree._f669_ =ReadStringAttribute(_f35ec_, null);
							tree._f668_ = ReadStringAttribute(_f35ee_, null);
						}
						else if(input.Name == _f351c_)
						{
							tree._f1108_ = ReadStringAttribute(_f351d_, null);
							tree._f1109_ = ReadBoolAttribute(_f35e9_, FTConst._f2f9d_);
						}
						else if(input.Name == _f3677_) // StandardAttributes
						{
						}
						else if(input.Name == _f3678_) // info
						{
							tree._f110d_ = ReadStringAttribute(TagIdent, null);						
						}
						else if(input.Name == _f3679_) // format
						{
							tree._f110e_ = GetAbsPath(ReadStringAttribute(_f3584_, ""), base_dir);
						}
						else if(input.Name == _f35e2_) // tree-parameters
						{
							if(!input.IsEmptyElement)
								tree._f2ad1_ = _f37b1_();
						}
						else if(input.Name == _f35fd_)
						{
							// A circuit listed by path reuses an already open circuit whose file
							// name matches without regard to case. Otherwise it is loaded from the
							// resolved path through AddComponent.
							string file = ReadStringAttribute(_f3584_, "");
							if(file != null && file.Length > 0)
							{
								file = GetAbsPath(file, base_dir);
								bool is_opened = false;
								if(currently_opened_cts != null)
								{
									foreach(FTCircuit ct in currently_opened_cts)
										if(file.ToUpperInvariant() == ct.file_name.ToUpperInvariant())
									{
										tree.Circuits.Add(ct);
										is_opened = true;
										break;
									}									
								}
								if(!is_opened)
									tree.AddComponent(file, _f808_, _f370d_, _f370e_);
							}
						}
						else if(input.Name == _f35fb_) // FTNodeDocRef
						{
							// An embedded circuit document is read directly from the stream. Its
							// attributes must be read before _f3830_ runs, because that call
							// advances the reader past this element.
							if(!input.IsEmptyElement)
							{
								has_doc_refs = true;
								string file_name = ReadStringAttribute(TagName, "");
								try
								{
									// Only the last path segment is kept. If Path.GetFileName
									// throws or returns empty, the raw attribute value is used
									// instead.
									file_name = Path.GetFileName(file_name);
								}
								catch
								{
									file_name = null;
								}
								if(string.IsNullOrEmpty(file_name))
									file_name = ReadStringAttribute(TagName, "");
								string template = ReadStringAttribute(_f35fc_, "");
								FTCircuit ct = _f3830_(null, base_dir, sym_lib_graphics);
								if(ct != null)
								{
									ct.file_name = file_name;
									ct.template = template;
									try
									{
										if(string.IsNullOrEmpty(ct.file_name))
										{
											// When no file name was stored, one is built from
											// _f2106_ and the description joined by "_", passed
											// through _f2030_. Any exception here leaves the name
											// empty.
											string proposed_name = ct._f2106_ + "_" + ct.description;
											if(!String.IsNullOrEmpty(proposed_name))
												ct.file_name = FTCircuit._f2030_(proposed_name);
										}
									}
									catch {}
									tree.AddComponent(ct);
								}
							}
						}
						else if(input.Name == TagSection && ReadStringAttribute(TagType, "") == _f35fa_) // FTNode
						{
							bool abortNFTnode = false;
							// In restricted mode, each top-level child node is either read or
							// skipped according to the parity of a number. That number comes from
							// the first two characters of the name when they parse as an integer,
							// and otherwise from an XOR of all the characters, which is also used
							// for names shorter than two characters.
							if(restricted && parent == null)
							{
								string tnName = ReadStringAttribute(TagName, "");
								int hash = 0;
								if(tnName.Length < 2 || !int.TryParse(tnName.Substring(0,2), out hash))
								{
									foreach(char ch in tnName)
										hash ^= ch;
								}
								// For example, a name starting "12" parses to 12, which is even,
								// so abortNFTnode is true and the node is read. The name "A" is
								// XORed to 65, which is odd, so the node is skipped. A name like
								// "-3" parses to -3, and -3 % 2 is -1, so it is also skipped.
								abortNFTnode = hash % 2 == 0;
							}
							if(restricted && parent == null)
								if((set_progress_val == null && !abortNFTnode) || (set_progress_val != null && abortNFTnode == false))
							{
									_f3856_();
									continue;
							}
							FTTreeNode child = _f3857_(tree, base_dir, currently_opened_cts, sym_lib_graphics, set_progress_val, total_count, ref count, ref has_doc_refs, restricted);
							if(child != null)
							{
								if(tree.Children == null)
									tree.Children = new List<FTTreeNode>(1);
								tree.Children.Add(child);
							}
						}
						else
							_f3856_();
					}
					else if(input.NodeType == XmlNodeType.EndElement)
						return tree;
				}
			}
			return tree;
		}		

		/// <summary>
		/// Resolves a path that starts with a single backslash by trying, in order, base_dir, the
		/// program directory, the current directory, and finally the path with the backslash
		/// removed. For example, "\sub\a.ct" with base "C:\prj" becomes "C:\prj\sub\a.ct" if that
		/// file exists. Paths starting with "\\" are left as given. Any path that exists on disk is
		/// then made absolute. A null file_name throws inside the try, so null is returned.
		/// </summary>
		static string GetAbsPath(string file_name, string base_dir)
		{
			string abs_path = file_name;
			try
			{
				if(abs_path.StartsWith("\\") && !abs_path.StartsWith("\\\\"))
				{
					if(base_dir != null)
						abs_path = Path.Combine(base_dir, file_name.Substring(1));
					// When base_dir is null, abs_path still starts with the backslash here, so the
					// fallback locations are tried.
					if(!File.Exists(abs_path))
					{
						if(SharedResources.ProgramDirectory != null && Directory.Exists(SharedResources.ProgramDirectory))
							abs_path = Path.Combine(SharedResources.ProgramDirectory, file_name.Substring(1));
						if(!File.Exists(abs_path))
						{
							abs_path = Path.Combine(Directory.GetCurrentDirectory(), file_name.Substring(1));
							if(!File.Exists(abs_path))
								abs_path = file_name.Substring(1);
						}
					}
				}
				if(File.Exists(abs_path))
					abs_path = Path.GetFullPath(abs_path);
			}
			catch {}
			return abs_path;
		}

		/// <summary>
		/// Turns an absolute path into the form GetAbsPath reads back, by removing the base_dir or
		/// program-directory prefix but keeping the backslash after it. For example,
		/// "C:\prj\sub\a.ct" with base "C:\prj" becomes "\sub\a.ct". Other paths, and any case that
		/// throws, come back unchanged.
		/// </summary>
		static string _f385a_(string file_name, string base_dir)
		{
			string local_path = file_name;
			try
			{
				if(base_dir != null && local_path.StartsWith(base_dir + "\\", StringComparison.InvariantCultureIgnoreCase))
					local_path = file_name.Substring(base_dir.Length);
				else if(local_path.StartsWith(SharedResources.ProgramDirectory + "\\", StringComparison.InvariantCultureIgnoreCase))
					local_path = file_name.Substring(SharedResources.ProgramDirectory.Length);
			}
			catch {}
			return local_path;
		}

		/// <summary>
		/// Loads a project file into an FTProject, or returns null if the file is missing, cannot
		/// be opened, or fails to parse. The root element's attributes go to both this reader and
		/// the project. Its node section builds ProjectTree through _f3857_, with total_count taken
		/// from the section for progress. Afterwards, parts-list selections are linked across
		/// circuits, and documents are processed when any were embedded.
		/// </summary>
		public FTProject _f385c_(string filename, FTCircuit[] currently_opened_cts, Dictionary<string, FTCircuit> sym_lib_graphics, _c1ca_.SetProgressBarValueDelegate set_progress_val, bool restricted)
		{
			FTProject project = new FTProject(filename);
			if(filename == null || !File.Exists(filename))
				return null;
			try
			{
				// The file is opened only when no reader is active. _f370d_ is asked for a
				// password when _f3716_ reports the file needs one, and _f3727_ must then return
				// true for loading to go on.
				if(filename != null && input == null)
				{
					if(_f370d_ != null && _f3716_(filename))
						password = _f370d_(this, filename);
					if(!_f3727_(filename))
						return null;
				}
				try
				{
					int count = 0;
					int total_count = 100;
					bool has_doc_refs = false;
					while (input.Read())
					{
						if(input.NodeType == XmlNodeType.Element && _f3711_())
						{
							_f13b6_ = ReadStringAttribute(_f357e_, "");
							_f2532_ = ReadStringAttribute(_f357d_, "");
							if(sym_lib_graphics != null)
							{
								_f3706_ = ReadStringAttribute("template-version", "");
								double version_num;
								// The template version is parsed with the _f3a_ format provider. A
								// value below 1.1 sets _f3293_ both on this reader and on the
								// project, and only when symbol-library graphics were passed in.
								if(double.TryParse(_f3706_, System.Globalization.NumberStyles.Float, _f3a_, out version_num) && version_num < 1.1)
									_f3293_ = project._f3293_ = true;
							}
							project._f13b6_ = _f13b6_;
							project._f2532_ = _f2532_;
							while(input.Read())
							{
								if(input.NodeType == XmlNodeType.Element)
								{
									if(input.Name == TagSection && ReadStringAttribute(TagType, "") == _f35fa_) // FTNode
									{							
										total_count = ReadIntAttribute(_f35ff_, total_count);
										project.ProjectTree = _f3857_(null, Path.GetDirectoryName(filename), currently_opened_cts, sym_lib_graphics, set_progress_val, total_count, ref count, ref has_doc_refs, restricted);
									}
									else if(!_f3711_())
										_f3856_();						
								}
								else if(input.NodeType == XmlNodeType.EndElement)
									break;
							}
						}
						else if(input.NodeType == XmlNodeType.EndElement)
							break;
					}

					project.project_is_directory = has_doc_refs;

					try
					{
						if(project.ProjectTree != null)
							foreach(FTCircuit ct in project.ProjectTree)
							{
								// For each circuit with a _f209e_ list, SelectedCircuitIds is
								// rebuilt from the IDs of every project circuit whose _f3279_ or
								// _f327a_ value appears in that list. This compares every circuit
								// with every other one, and an exception skips only that one pair.
								if(ct.PartsListSettings._f209e_ != null)
								{
									ct.PartsListSettings.SelectedCircuitIds = new List<long>();
									foreach(FTCircuit ct_in_prj in project.ProjectTree)
									{
										try
										{
											if(ct.PartsListSettings._f209e_.Contains(project.ProjectTree._f3279_(ct_in_prj)))
												ct.PartsListSettings.SelectedCircuitIds.Add(ct_in_prj.ID);
											else if(ct.PartsListSettings._f209e_.Contains(project.ProjectTree._f327a_(ct_in_prj)))
												ct.PartsListSettings.SelectedCircuitIds.Add(ct_in_prj.ID);
										}
										catch {}
									}
								}
							}
					}
					catch {}

					if(has_doc_refs)
						project._f329a_();
				}
				catch
				{
					// On any parse failure the reader is closed and cleared, so the next load
					// opens the file again instead of reusing a stream that was half read.
					input.Close();
					input = null;
					return null;
				}
				input.Close();
				input = null;
			}
			catch
			{
				return null;
			}		

			return project;
		}

		/// <summary>
		/// Convenience overload with no progress callback and no restricted mode.
		/// </summary>
		public FTProject _f385c_(string filename, FTCircuit[] currently_opened_cts, Dictionary<string, FTCircuit> sym_lib_graphics)
		{
			return _f385c_(filename, currently_opened_cts, sym_lib_graphics, null, false);
		}
		
		/// <summary>
		/// Convenience overload with no symbol-library graphics, progress callback or restricted
		/// mode.
		/// </summary>
		public FTProject _f385c_(string filename, FTCircuit[] currently_opened_cts)
		{
			return _f385c_(filename, currently_opened_cts, null, null, false);
		}

		/// <summary>
		/// Builds a tree node for a folder on disk and recurses into its subfolders, sharing count
		/// with the caller for progress. It returns null when the folder is missing or cancellation
		/// is seen. A subfolder that returns null is left out, while the folders above it keep what
		/// they have already gathered.
		/// </summary>
		public FTTreeNode _f385f_(string path, _c1ca_.SetProgressBarValueDelegate set_progress_val, int total_count, ref int count, System.ComponentModel.BackgroundWorker worker)
		{
			if(worker != null && worker.CancellationPending)
				return null;
			if(!Directory.Exists(path))
				return null;
			FTTreeNode folder = new FTTreeNode(null);
			folder.text = Path.GetFileName(path);

			string [] ct_files = Directory.GetFiles(path);
			folder.Circuits = new List<FTCircuit>(ct_files.Length);
			foreach(string file in ct_files)
			{				
				// These fields are set while a circuit is read, so they are cleared first to keep
				// one file's values from carrying over to the next.
				_f2532_ = null;
				_f13b6_ = null;
				if(worker != null && worker.CancellationPending)
					return null;
				if(set_progress_val != null)
					if(count++ % 10 == 0)
				{
						var progress = total_count < 1 ? 0 : count*100 / total_count;
						set_progress_val(progress);
				}

				FTCircuit ct = null;
				string ext = Path.GetExtension(file).ToUpperInvariant();
				// The file type is chosen by extension without regard to case. ".CT" files go
				// through the FTCircuit constructor, while ".CIRC" and ".XML" files are parsed by
				// _f3830_. Other files are ignored.
				if(ext == ".CT") ct = new FTCircuit(file, _f808_);
				else if(ext == ".CIRC" || ext == ".XML") ct = _f3830_(file, null);
				if(ct != null)
				{
					// A file named "dirinfo", with any letter case and any accepted extension, is
					// not added as a circuit. Its non-empty description becomes the folder's
					// display text instead.
					if(String.Compare(Path.GetFileNameWithoutExtension(file), "dirinfo", true) == 0)
					{
						if(ct.description != null && ct.description.Length > 0)
							folder.text = ct.description;
					}
					else
					{
						ct._f212f_(1e0);
						folder.AddComponent(ct);
					}
				}
			}

			string[] dirs = Directory.GetDirectories(path);
			folder.Children = new System.Collections.Generic.List<FTTreeNode>(dirs.Length);
			foreach(string dir in dirs)
			{
				FTTreeNode fldr = _f385f_(dir, set_progress_val, total_count, ref count, worker);
				if(fldr != null)
				{
					folder.Children.Add(fldr);
					// The parent link is set after the recursive call because the subfolder node
					// is built with a null parent.
					fldr.Parent = folder;
				}
			}
			return folder;
		}

		public bool _f3860_()
		{
			return System.Windows.Forms.Clipboard.ContainsData(FTClipBoardDataFormat);
		}

		/// <summary>
		/// Pastes components from the clipboard, rescaled to new_basic_scale. It returns null when
		/// the clipboard format is absent, the data is shorter than five characters, or the
		/// embedded circuit fails to read. An empty list means nothing usable was found or an
		/// exception occurred. The finally block closes and clears `input` even on the early
		/// returns.
		/// </summary>
		public FTCircuit.ComponentList<FTComponent> _f3861_(double new_basic_scale)
		{
			if(!_f3860_())
				return null;		
			var clipboard_comp_list = new FTCircuit.ComponentList<FTComponent>();
			try
			{
				string clipboard_data = (string)System.Windows.Forms.Clipboard.GetData(FTClipBoardDataFormat);
				if(clipboard_data == null || clipboard_data.Length < 5)
					return null;
				else if(clipboard_data.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
				{
					var data_reader = new System.IO.StringReader(clipboard_data);
					input = XmlReader.Create(data_reader);
				}			
				try
				{
					while(input.Read())
					{
						if(input.NodeType == XmlNodeType.Element && _f3711_()) // FluidViewFile
						{
							// A root whose _f357d_ attribute differs from the current _f2532_ has
							// its content skipped.
							if(input.HasAttributes && ReadStringAttribute(_f357d_, "") != _f2532_)
								_f3856_();
							while(input.Read())
							{
								if(input.NodeType == XmlNodeType.Element)
								{
									if(input.Name == TagSection && ReadStringAttribute(TagType, "") == _f35b5_) // FTDiagram
									{
										// _f3705_ is true only when the diagram's _f3569_
										// attribute equals SharedResources._f2562_.
										_f3705_ = ReadIntAttribute(_f3569_, 0) == SharedResources._f2562_;
										if(clipboard_data.Contains(_f3574_)) // Contains FTNodeDoc
										{
											FTCircuit ct = _f3830_(null, null);
											if(ct == null)
												return null;
											ct._f212f_(new_basic_scale);
											// When _f3705_ is false and the pasted circuit has
											// more than ten components, the sixth one (index 5) is
											// removed before the list is returned.
											if(!_f3705_ && ct.Components.Count > 10)
												ct.Components.RemoveAt(5);		
											clipboard_comp_list.AddRange(ct.Components);
											ct.file_name = "";
											return clipboard_comp_list;
										}
									}
									else
										_f3856_();
								}
								else if(input.NodeType == XmlNodeType.EndElement)
									break;
							}
						}		
						else if(input.NodeType == XmlNodeType.EndElement)
							break;
					}
				}
				finally
				{
					input.Close();
					input = null;
				}
			}
			catch
			{
			}
			return clipboard_comp_list;
		}

		/// <summary>
		/// Like _f3861_, but it also accepts a single component node or a loose graphics fragment,
		/// and returns them as a mixed ArrayList. The result holds circuit components, or one node
		/// from _f379a_, or the layer, its primitives and its connector clones. The new_basic_scale
		/// rescaling is not applied here.
		/// </summary>
		public System.Collections.ArrayList _f3862_()
		{
			if(!_f3860_())
				return null;		
			var cp_list = new System.Collections.ArrayList();
			try
			{
				string clipboard_data = (string)System.Windows.Forms.Clipboard.GetData(FTClipBoardDataFormat);
				if(clipboard_data == null || clipboard_data.Length < 5)
					return null;
				else if(clipboard_data.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
				{
					var data_reader = new System.IO.StringReader(clipboard_data);
					input = XmlReader.Create(data_reader);
				}			
				try
				{
					while(input.Read())
					{
						if(input.NodeType == XmlNodeType.Element && _f3711_()) // FluidViewFile
						{
							while(input.Read())
							{
								if(input.NodeType == XmlNodeType.Element)
								{
									if(input.Name == TagSection && ReadStringAttribute(TagType, "") == _f35b5_) // FTDiagram
									{
										if(clipboard_data.Contains(_f3574_)) // Contains FTNodeDoc
                                        {
                                            FTCircuit ct_2 = _f3830_(null, null);
											if(ct_2 == null)
												return null;
                                            cp_list.AddRange(ct_2.Components);
											ct_2.file_name = "";
											return cp_list;
                                        }
                                        else if(clipboard_data.Contains(_f3573_)) // Contains FTComponent
                                        {
											// These collections are filled by _f379a_ and then
											// dropped, because only the node it returns is used.
											var tmp_analyser_graph_props_change = new List<_s4e_>();
											var changed_svgs = new Dictionary<string, string>();
											var changed_templates = new Dictionary<string, string>();
											var cur_node = _f379a_(tmp_analyser_graph_props_change, changed_svgs, changed_templates);
                                            cp_list.Add(cur_node);
                                            return cp_list;
                                        }
										else
                                        {
                                            var nodeGraphProps = new FTComponent.ComponentGraphics();
                                            // The fragment is read into a scratch layer named
                                            // "tmp$$$". If the name is still the placeholder
                                            // afterwards, the layer itself is not part of the
                                            // result.
                                            var nodeCurLayer = nodeGraphProps.AddLayer("tmp$$$");
                                            var tmp_analyser_graph_props_change = new List<_s4e_>();
                                            _f3782_(nodeGraphProps, nodeCurLayer, tmp_analyser_graph_props_change, null, null);
											var connectors = new System.Collections.ArrayList();
											if(nodeCurLayer.Connectors != null)
                                            {
                                                foreach(FTConnector con in nodeCurLayer.Connectors)
                                                {
                                                    // Each connector is replaced by a clone. The first
                                                    // primitive that pointed at the old connector ID is
                                                    // repointed to the clone's ID, so primitives and
                                                    // connectors in the result stay linked.
                                                    FTConnector new_c = con.Clone(true);
                                                    if(nodeCurLayer.get_prim_count > 0)
                                                    {
                                                        for(int i=0; i < nodeCurLayer.Primitives.Length; i++)
                                                            if(nodeCurLayer.Primitives[i]._fac4_ == con.ID)
                                                        {
                                                            nodeCurLayer.Primitives[i]._fac4_ = new_c.ID;
                                                            break;
                                                        }     
                                                    }
													connectors.Add(new_c);
                                                }
                                            }
											if(nodeCurLayer.name != "tmp$$$")
                                                cp_list.Add(nodeCurLayer);
                                            // This branch does not return, so reading goes on and
                                            // a later diagram section can add more items to
                                            // cp_list.
                                            if(nodeCurLayer.Primitives != null)
                                                cp_list.AddRange(nodeCurLayer.Primitives);
											cp_list.AddRange(connectors);
                                        }
									}
									else
										_f3856_();
								}
								else if(input.NodeType == XmlNodeType.EndElement)
									break;
							}
						}		
						else if(input.NodeType == XmlNodeType.EndElement)
							break;
					}
				}
				finally
				{
					input.Close();
					input = null;
				}
			}
			catch
			{
			}						
			return cp_list;
		}

		/// <summary>
		/// Copies the first `bytes` bytes of the double array's raw memory. For example, two
		/// doubles fill 16 bytes. Buffer.BlockCopy throws if `bytes` exceeds eight times the array
		/// length.
		/// </summary>
		private byte [] _f3864_(double [] array, int bytes)
		{
    		byte [] buffer = new byte[bytes];
    		Buffer.BlockCopy(array, 0, buffer, 0, bytes);
    		return buffer;
		}

		/// <summary>
		/// offset and count are measured in doubles, not bytes. An offset of 2 starts at byte 16,
		/// and a count of 3 reads 24 bytes.
		/// </summary>
		private double [] _f3865_(byte [] buffer, int count, int offset)
		{
			var doubleArray = new double[count];
            Buffer.BlockCopy(buffer, offset*8, doubleArray, 0, count * 8);
			return doubleArray;
		}

		/// <summary>
		/// Writes one template element per label component, with one child element per connector
		/// that has _f2b00_. A component that throws while being written is skipped. Cancellation
		/// returns null. The writer leaves CloseOutput at its default of false, so closing it keeps
		/// the returned stream open, positioned at its end. Readers must seek to 0 first.
		/// </summary>
		public MemoryStream _f3866_(FTComponent[] all_label_comps, System.ComponentModel.BackgroundWorker worker)
		{		
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			MemoryStream ms = new MemoryStream();
			output = XmlWriter.Create(ms, settings);
			output.WriteStartDocument();
			TryWriteStartElement(_f357a_); // graphical_templates
			foreach(FTComponent comp in all_label_comps)
			{	
				if(worker != null && worker.CancellationPending)
					return null;
				try
				{
					var graphic_template = comp._f2ac6_;
					// A component without a template gets a fresh default template, so every
					// component in the input array produces an element.
					if(graphic_template == null)
						graphic_template = new FTComponent._c134_();
					if(graphic_template != null)
					{
						TryWriteStartElement(_f3557_);
						_f3744_(_f35b7_, comp.ID);
						// The type written is "solenoid-coil" when _f2a0d_ is set, otherwise the
						// template's _fe85_ value, and "_unknown" when that is empty.
						if(graphic_template._f2a0d_)
							WriteStringAttribute(TagType, "solenoid-coil");
						else if(!string.IsNullOrEmpty(graphic_template._fe85_))
							WriteStringAttribute(TagType, graphic_template._fe85_);
						else
							WriteStringAttribute(TagType, "_unknown");
						if(!String.IsNullOrEmpty(comp.designation))
							WriteStringAttribute(_f35e5_, _f202b_(comp.designation));
						else
							WriteStringAttribute(_f35e5_, "");
						if(comp._f2a0e_)
							WriteBoolAttribute(_f35f3_, comp._f2a0e_);
						foreach(FTConnector con in comp)
						{
							if(con._f2b00_ != null)
							{
								TryWriteStartElement(_f3556_); // conn
								_f3744_(_f35b7_, con.ID);
								// Type and designation are written only when _f2ae9_ is false or
								// the type is "rotational-drive". Other connectors get a bare
								// element carrying just the ID.
								if(!con._f2b00_._f2ae9_ || con._f2b00_._f8e1_ == "rotational-drive")
								{
									if(!string.IsNullOrEmpty(con._f2b00_._f8e1_))
										WriteStringAttribute(TagType, con._f2b00_._f8e1_);
									if(!String.IsNullOrEmpty(con.designation))
									{
										string designation = _f202b_(con.designation);
										// With the component's AutoDesignation._f2a67_ set, the
										// component designation is put in front of the
										// connector's. For example, "K1" and "3" give "K13".
										if(con.component != null && con.component.AutoDesignation._f2a67_
											&& !String.IsNullOrEmpty(con.component.designation))
											designation = _f202b_(con.component.designation) + designation;
										WriteStringAttribute(_f35e5_, designation);
									}
									else
										WriteStringAttribute(_f35e5_, "");
								}
								output.WriteEndElement();
							}
						}
						output.WriteEndElement(); // graphical_template
					}
				}
				catch {}
			}
			output.WriteEndElement(); // graphical_templates
			output.WriteEndDocument();
			output.Flush();
			output.Close();		
			return ms;
		}

		/// <summary>
		/// Writes one connector element. The position is stored as the X and Y of _f2af3_ plus half
		/// of the extent width. Visibility and selection are written only when they differ from
		/// what this writer treats as their defaults, hidden or selected.
		/// </summary>
		private void _f3867_(FTConnector con, int id, bool save_selection_flag)
		{
			var comp = con.component;
			if(comp != null)
			{
				var comp_w_2 = comp.GraphProps.extent.Width/2e0;
				var comp_h_2 = comp.GraphProps.extent.Height/2e0;
			}
			double con_w_2 = con.GraphProps.extent.Width/2e0;            
			TryWriteStartElement(_f3556_);
			_f374c_(TagType, con._f1d51_);
			// The _f35dc_ attribute is written only while _f2532_ equals "Symbol Editor".
			if(_f2532_ == "Symbol Editor" && con._f2b00_ != null && !String.IsNullOrEmpty(con._f2b00_._f8e1_))
				WriteStringAttribute(_f35dc_, con._f2b00_._f8e1_);
			// The ident attribute and the saved connector ID are written only for positive ids.
			// The connector ID is written only when save_selection_flag is also set.
			if(id > 0)
			{
				WriteIntAttribute(TagIdent, id);
				if(save_selection_flag)
					_f3744_(_f35b7_, con.ID);
			}
			if(con.label != null)
				WriteStringAttribute(_f356b_, con.label);
			if(con.designation != null)
				WriteStringAttribute(_f35e5_, con.designation);
			WriteDoubleAttribute(_f3542_,         con.GraphProps._f2af3_.X);
			WriteDoubleAttribute(_f3543_,         con.GraphProps._f2af3_.Y);
			WriteDoubleAttribute(_f3544_,           con_w_2);
			
			if(con._f1d51_ == FTObject.MediumType.Pneumatic && con._f2b05_)
				WriteBoolAttribute(_f36d9_, false);

			if(!con.GraphProps.visible)
				WriteBoolAttribute(_f3616_, false);
			if(save_selection_flag && con.GraphProps.state == FTConnector._c145_.State.Selected)
				WriteBoolAttribute(_f3617_, true);
			// The template reference is written as "O" followed by the ID, so an ID of 42 is
			// stored as "O42".
			if(con._f2b02_ != null)
				output.WriteAttributeString(_f35ba_, "O" + con._f2b02_.ID.ToString());
			output.WriteEndElement();
		}
	}
}
