/*
 * Holds a project as a tree of circuits rooted at ProjectTree and answers project-wide questions
 * by walking every circuit that the tree enumerates: flags, searches by ID or designation, file
 * names and numbering. Update runs a fixed chain of static FTCircuit passes over each circuit. It
 * first builds shared lookups: a reference tree, a component hash and an ID-to-circuit map.
 * Dependency tracking works in three steps: GetChangedIDCircuits gathers IDs touched by a change,
 * GetDependentCircs adds circuits that reach those IDs, and SetChangedFlag marks those circuits.
 * The folder operations keep the tree in step with file-system events and push drawing-frame
 * components down the folder hierarchy. Methods that read or build the shared lookups lock on one
 * static object, so these sections run one at a time across all FTProject instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace GalriVia
{
	/// <summary>
	/// Central type for a drawing project: a tree of circuit sheets rooted at ProjectTree, plus
	/// project-wide lookups, dependency tracking and drawing-frame handling.
	/// </summary>
	public class FTProject
	{
		/// <summary>
		/// Lock object for the lookup builders below. It is static, so two projects building
		/// references at the same time also wait for each other. GetDependentCircs takes it and
		/// then calls GetChangedIDCircuits, which takes it again; Monitor locks are re-entrant on
		/// the same thread, so this nesting does not deadlock.
		/// </summary>
		public static object _f3292_ = new object();
		/// <summary>
		/// Plain label/value pair stored in the _f3296_ list of a _c1cd_ node.
		/// </summary>
		public struct _s3c_
		{
			public string label;
			public string interval;
			public _s3c_(string lbl, string v)
			{
				label = lbl;
				interval = v;
			}
		}

		/// <summary>
		/// Node of the reference tree that CollectReferences builds. Each node keeps its own child
		/// list (_f3297_), a back link (ParentNode), its attributes and its label/value pairs.
		/// Every constructor creates all three lists, so callers can add to them without null
		/// checks.
		/// </summary>
		public class _c1cd_
		{
			public string text;
			public string _f39f_;
			public string parent_text;
			public string location;
			public string lang;
			public string _f2105_;
			public long ID;
			public List<FTComponent.ComponentAttribute> Attributes;
			public List<_s3c_> _f3296_;
			public List<_c1cd_> _f3297_;
			public _c1cd_ ParentNode;

			public _c1cd_()
			{
				Attributes = new List<FTComponent.ComponentAttribute>();
				_f3296_ = new List<_s3c_>();
				_f3297_ = new List<_c1cd_>();
			}

			/// <summary>
			/// An empty description is stored as null rather than "", so later code only has to
			/// test for null.
			/// </summary>
			public _c1cd_(string name, long id, string descr, string _lang)
			{
				text = name;
				if (!string.IsNullOrEmpty(descr))
					_f39f_ = descr;
				else
					_f39f_ = null;
				lang = _lang;
				_f2105_ = null;
				location = null;
				ID = id;
				Attributes = new List<FTComponent.ComponentAttribute>();
				_f3296_ = new List<_s3c_>();
				_f3297_ = new List<_c1cd_>();
			}

			/// <summary>
			/// Tooltip-style node: the second argument goes straight into _f39f_ without the
			/// empty-string check, and ID is 0.
			/// </summary>
			public _c1cd_(string name, string tooltip)
			{
				text = name;
				_f39f_ = tooltip;
				lang = null;
				location = null;
				_f2105_ = null;
				ID = 0;
				Attributes = new List<FTComponent.ComponentAttribute>();
				_f3296_ = new List<_s3c_>();
				_f3297_ = new List<_c1cd_>();
			}
		}

		/// <summary>
		/// Project path. Its directory is the base folder when circuits and drawing-frame files are
		/// loaded, and folder events compare against it.
		/// </summary>
		public string file_name;
		public bool modified;// modified
		/// <summary>
		/// Root folder node. Nearly every method returns a neutral value (false, null, 0 or an
		/// empty collection) when it is null.
		/// </summary>
		public FTTreeNode ProjectTree;
		bool project_mode;
		/// <summary>
		/// Set to true by the folder operations when a file-system change could not be applied
		/// directly, or when a new directory appeared.
		/// </summary>
		public bool _f201d_ = false;
		public bool _f2093_ = false;
		public bool project_is_directory = false;//project_is_directory
		/// <summary>
		/// Shared, not duplicated, by Clone, because MemberwiseClone copies only the reference.
		/// </summary>
		public List<FTCircuit._cef_> print_collection = null;
		public bool locked = false;// locked
		public string _f13b6_ = null;
		public string _f2532_ = null;
		public bool _f3293_ = false;//visible

		/// <summary>
		/// Setting this to false on a directory project also sets _f215d_ to false on every circuit
		/// in the tree. Setting it to true changes only the project's own flag. Any exception from
		/// the circuit walk is swallowed after project_mode has already been stored.
		/// </summary>
		public bool _f215d_
		{
			get { return project_mode; }
			set
			{
				project_mode = value;
				try
				{
					if (!project_mode && project_is_directory && ProjectTree != null)
					{
						foreach (FTCircuit circ in ProjectTree)
							circ._f215d_ = false;
					}
				}
				catch { }

			}
		}

		public bool _f14ab_ = true;

		public string _f2003_ = "";

		/// <summary>
		/// ProjectTree stays as given. file_name stays null until set, so loads relative to the
		/// project directory receive a null base path.
		/// </summary>
		public FTProject(FTTreeNode tree)
		{
			ProjectTree = tree;
		}

		/// <summary>
		/// Creates a project with no tree. Every tree-based query then returns its neutral value
		/// until ProjectTree is assigned.
		/// </summary>
		public FTProject(string file)
		{
			file_name = file;
		}

		/// <summary>
		/// Copies the whole project
		/// </summary>
		/// <param name="new_id">Generate new IDs for components</param>
		/// <returns>The project copy</returns>
		public FTProject Clone(bool new_id)
		{
			// MemberwiseClone copies every field as is. Only ProjectTree is then replaced by a
			// deep clone, with new component IDs when new_id is true; reference-type fields such
			// as print_collection stay shared with the original.
			FTProject proj = (FTProject)this.MemberwiseClone();
			if (ProjectTree != null)
				proj.ProjectTree = ProjectTree.Clone(new_id);

			return proj;
		}

		public string _f1398_()//Create new circuit file name
		{
			int num=1;
			// The counter goes up while ProjectTree._f20a1_ reports the candidate name. For
			// example, with noname1.circ and noname2.circ reported, the loop stops at 3 and the
			// method returns noname3.circ.
			for (; ProjectTree._f20a1_("noname" + num.ToString() + ".circ"); num++) ;
			return "noname" + num.ToString() + ".circ";
		}

		/// <summary>
		/// Brings every circuit up to date in one pass. The whole body sits in one try/catch, so an
		/// exception in any circuit silently stops the update for that circuit and all later ones.
		/// </summary>
		public void Update(ComponentLibrary _f808_)
		{
			try
			{
				if (ProjectTree != null)
				{
					Hashtable components_hash = null;

					// The tree is refreshed against this project before any lookup is built, so
					// the reference tree, hash and ID map below all see the same state.
					ProjectTree._f324f_(this);

					// A fresh circuit built from the library is passed as the reference circuit.
					// It is not part of the tree, so CollectReferences also adds its references.
					// The reference tree and the reference set are shared by all circuits
					// processed below.
					CollectReferences(new FTCircuit(_f808_),
						out _c1cd_ ref_tree, out FTObject._c127_ references, true, true, true, true, true, false, false);

					components_hash = _f211c_(new FTCircuit(_f808_));

					// Maps each component ID to its circuit; _f743_ and _f2472_ use it to resolve
					// components across circuits.
					Dictionary<long, FTCircuit> all_components = GetComponetCircuits();
					// Update components:
					foreach (FTCircuit circ in ProjectTree)
					{
						bool changed = false;
						bool script_changed = false;
						// These three passes run on every circuit, including those with _f2009_
						// set that skip the rest of the chain.
						circ.Components = FTCircuit._f246f_(circ.Components, null);
						circ.Components = FTCircuit._f246e_(circ.Components, circ._f808_, null);
						circ.Components = FTCircuit._f246d_(circ.Components, null);
						if (!circ._f2009_)
						{
							SharedResources.LanguageColumn ref_props = null;

							circ.Components = FTCircuit._f22ba_(circ.Components,
								circ, SharedResources._f11ac_, this, components_hash, ref changed, ref_props, null);
							circ.Components = FTCircuit._f23e3_(circ.Components,
								circ, SharedResources._f11ac_, this, components_hash, ref changed, ref_props, null);
							circ.Components = FTCircuit._f23ea_(circ.Components, circ, ref changed, null);
							circ.Components = FTCircuit._f23f7_(circ.Components, circ, this, components_hash, references, ref_tree, ref changed, 8, null);
							circ.Components = FTCircuit._f205d_(circ.Components, circ, this, out changed, null);

							// The change flag from the earlier passes is dropped here. Only the
							// results of _f743_ and _f205d_ from this point on decide whether
							// another round is needed.
							changed = false;
							bool script_processed = true;
							bool update_again = false;
							bool script_redirect_layers;
							circ.Components = FTCircuit._f743_(circ.Components, circ, this, references, ref_tree, components_hash, all_components, _f808_, out changed, out script_changed, out script_redirect_layers, ref script_processed, null);
							if (changed)
								update_again = true;

							// Update components again (for path components):
							circ.Components = FTCircuit._f205d_(circ.Components, circ, this, out changed, null);
							if (changed)
								update_again = true;
							// Repeats _f205d_ and _f743_ until neither reports a change, so values
							// that depend on other updated values settle.
							int update_depth = 0;
							while (update_again)
							{
								update_again = false;

								// Update components again (for dependent components):
								circ.Components = FTCircuit._f205d_(circ.Components, circ, this, out changed, null);
								if (changed)
									update_again = true;

								// Update components again (for UpdateExecuter):
								circ.Components = FTCircuit._f743_(circ.Components, circ, this, references, ref_tree, components_hash, all_components, _f808_, out changed, out script_changed, out script_redirect_layers, ref script_processed, null);
								if (changed)
									update_again = true;

								// Caps the loop. update_depth is tested before it is incremented,
								// so the break comes when it has reached 11, and the body runs at
								// most 12 times even if the passes keep reporting changes.
								if (update_depth++ > 10)
									break;
							}
							// Final passes. Their change flags are written to changed but not read
							// again.
							circ.Components = FTCircuit._f2420_(circ.Components, null);
							circ.Components = FTCircuit._f2448_(circ.Components, out changed, null);
							circ.Components = FTCircuit._f22ac_(circ.Components, out changed, null);
							circ.Components = FTCircuit._f228a_(circ.Components, circ, this, null, out changed);
							circ.Components = FTCircuit._f247e_(circ.Components, circ._f1dc5_, null);

							// The result of _f2472_ is stored on the circuit as _f210a_. It uses
							// the same shared references, reference tree and ID map as the earlier
							// passes.
							circ._f210a_ = FTCircuit._f2472_(circ.Components, circ, this, references, ref_tree, all_components, circ.Layers, circ._f124e_, null);
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Determine whether circuit form specified project is modified or not
		/// </summary>
		public bool _f214a_
		{
			get
			{
				try
				{
					if (ProjectTree != null)
					{
						// Returns true at the first circuit whose own _f214a_ is set. An exception
						// during the walk makes the property report false.
						foreach (FTCircuit circ in ProjectTree)
						{
							if (circ._f214a_)
								return true;
						}
					}
				}
				catch { }
				return false;
			}
		}

		/// <summary>
		/// Determine whether circuit form specified project is loaded from programm repository or not
		/// </summary>
		public bool _f214b_
		{
			get
			{
				try
				{
					if (ProjectTree != null)
					{
						foreach (FTCircuit circ in ProjectTree)
						{
							if (circ._f214b_)
								return true;
						}
					}
				}
				catch { }
				return false;
			}
		}

		/// <summary>
		/// Determines whether circuit form specified project in remote repository or not
		/// </summary>
		public bool _f2150_
		{
			get
			{
				try
				{
					if (ProjectTree != null)
					{
						foreach (FTCircuit circ in ProjectTree)
						{
							if (circ._f2150_)
								return true;
						}
					}
				}
				catch { }
				return false;
			}
		}

		/// <summary>
		/// Return the number of filed to save
		/// </summary>
		/// <returns>Number of fields that differ from saved as initialized</returns>
		public int _f2156_(ComponentLibrary kb)
		{
			// Starts at 2 and only ever goes up, so the result is the largest of 2 and every
			// circuit's count. For example, circuits returning 1 and 5 give 5, and an empty tree
			// gives 2.
			int num=2;//Extension and circuit ID.
			try
			{
				if (ProjectTree != null)
				{
					foreach (FTCircuit circ in ProjectTree)
					{
						int num_chd = circ._f2156_(kb);
						if (num_chd > num)
							num = num_chd;
					}
				}
			}
			catch { }
			return num;
		}

		/// <summary>
		/// Check if any circuit from the circuits list is empty
		/// </summary>
		/// <returns>True - an empty circuit exists or false - not</returns>
		public bool _f3299_()
		{
			if (ProjectTree != null)
			{
				// Unlike the flag properties above, this walk has no try/catch, so exceptions from
				// the enumeration reach the caller.
				foreach (FTCircuit circ in ProjectTree)
				{
					if (circ._f2103_)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds one hashtable over the whole tree (initial capacity 10000) while holding the
		/// shared lock. An exception returns whatever was filled before it.
		/// </summary>
		public System.Collections.Hashtable _f211c_(FTCircuit ref_circ)
		{
			lock (_f3292_)
			{
				Hashtable hash = new Hashtable(10000);
				try
				{
					if (ProjectTree != null)
						ProjectTree._f211c_(hash);
					// Lets the reference circuit fill the same table only when no key equals its
					// ID yet. This covers a circuit that is not part of the project.
					if (!hash.Contains(ref_circ.ID))
						ref_circ._f211c_(hash);
				}
				catch { }
				return hash;
			}
		}

		/// <summary>
		/// Builds the reference tree and reference set for circ, with the boolean switches passed
		/// through unchanged to the tree-node builders. The out values are always assigned: on an
		/// exception references is null and ref_tree is an empty node.
		/// </summary>
		public void CollectReferences(FTCircuit circ,
			out _c1cd_ ref_tree, out FTObject._c127_ references, bool _f3cab_, bool _f3cac_, bool _f3cad_, bool _f3cae_, bool add_attrib_links, bool add_labels, bool hierarchial_component_view)
		{
			lock (_f3292_)
			{
				try
				{
					references = new FTObject._c127_();
					ref_tree = new _c1cd_(SharedResources.TransProg("~AttributeTree"), 0, null, null);
					if (ProjectTree != null)
					{
						bool found;
						// The whole project subtree becomes the first child of the root node;
						// found is not used further.
						ref_tree._f3297_.Add(ProjectTree._f3256_(circ, this, ProjectTree.text, references, out found, _f3cab_, _f3cac_, _f3cad_, _f3cae_, add_attrib_links, add_labels, hierarchial_component_view));
					}
					// A circuit that is not in the tree (or a project without a tree) still gets
					// its own references added to the root. Update relies on this for its fresh
					// reference circuit.
					if (ProjectTree == null || !ProjectTree._f20a1_(circ))
						ref_tree = FTTreeNode.AddCircuitReferences(circ, this, "", references, ref_tree, true, _f3cab_, _f3cac_, _f3cad_, _f3cae_, add_attrib_links, add_labels, hierarchial_component_view, null);
					return;
				}
				catch { }
				references = null;
				ref_tree = new _c1cd_();
			}
		}

		/// <summary>
		/// Runs the static _f743_ overload that takes a library on every circuit. The change flags
		/// it returns are discarded, and an exception stops the remaining circuits.
		/// </summary>
		public void _f743_(ComponentLibrary _ff5d_)
		{
			try
			{
				if (ProjectTree != null)
				{
					foreach (FTCircuit circ in ProjectTree)
					{
						bool processed = true;
						bool changed, script_changed, script_redirect_layers;
						FTCircuit._f743_(circ.Components, circ, this, _ff5d_, out changed, out script_changed, out script_redirect_layers, ref processed, null);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Change the names of circuirs located in the same directory
		/// </summary>
		public void _f329a_()
		{
			try
			{
				if (ProjectTree != null)
				{
					//find double file names in independent files
					Hashtable circ_names = new Hashtable();
					string name;
					// First pass: records each lowercased file name once, so the renaming below
					// can avoid every name already in use anywhere in the tree.
					foreach (FTCircuit circ in ProjectTree)
					{
						name = circ.file_name.ToLowerInvariant();
						if (!circ_names.ContainsKey(name))
							circ_names.Add(name, circ);
					}

					//set unique file names
					Hashtable names = new Hashtable();
					// Second pass: the first circuit with a given lowercased name keeps it, and
					// each later one is renamed. Renaming sets the project's _f215d_ to true.
					foreach (FTCircuit circ in ProjectTree)
					{
						string f_name = circ.file_name.ToLowerInvariant();
						if (!names.ContainsKey(f_name))
							names.Add(f_name, circ);
						else
						{
							_f215d_ = true;
							int num = 1;
							string new_name, den_name;
							do
							{
								// Tries name_1, name_2 and so on, keeping the circuit's own
								// casing. For example, with A.circ already seen, a second circuit
								// named a.circ becomes a_1.circ, or a_2.circ if a_1.circ is taken.
								// The new name is added to both tables so later duplicates cannot
								// reuse it.
								new_name = Path.GetFileNameWithoutExtension(circ.file_name) + "_" + num.ToString() + Path.GetExtension(circ.file_name);
								den_name = new_name.ToLowerInvariant();
								num++;
							} while (circ_names.ContainsKey(den_name));
							circ.file_name = new_name;
							names.Add(den_name, circ);
							circ_names.Add(den_name, circ);
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Replace old circuit by a new one
		/// </summary>
		/// <param name="circ">Circuit to replace</param>
		/// <param name="file_name">New file name</param>
		/// <returns>Success or failure</returns>
		public bool _ff6e_(FTCircuit circ, string file_name, ComponentLibrary _f808_)
		{
			if (ProjectTree != null)
			{
				int index;
				// _f18f1_ returns the folder node that holds circ and its position there. The
				// circuit is then put back at that position after _f329e_ has removed the circuit
				// named file_name.
				FTTreeNode node = ProjectTree._f18f1_(circ, out index);
				if (node != null)
				{
					node.Circuits.Remove(circ);
					_f329e_(file_name);
					// Falls back to Add when the index is past the end, because List.Insert throws
					// on an index greater than Count.
					if (index <= node.Circuits.Count)
						node.Circuits.Insert(index, circ);
					else
						node.Circuits.Add(circ);
					return circ != null;
				}
			}
			return false;
		}

		public bool _ff6e_(FTCircuit old_circ, FTCircuit new_circ, ComponentLibrary _f808_)
		{

			int index;
			// Finds the old circuit's folder and position so the new circuit takes the same slot
			// in the list.
			FTTreeNode node = ProjectTree._f18f1_(old_circ, out index);
			if (node != null)
			{
				node.Circuits.Remove(old_circ);
				_f329e_(old_circ.file_name);
				node.Circuits.Insert(index, new_circ);
				return new_circ != null;
			}
			return false;
		}

		/// <summary>
		/// Update specified project circuit
		/// </summary>
		/// <param name="_f1492_">File name of the circuit to replace</param>
		/// <param name="_fcb9_">File name of the circuit to load</param>
		/// <returns>Success or failure</returns>

		public bool _ff6e_(string _f1492_, string _fcb9_, ComponentLibrary _f808_)
		{
			// File names are compared case-insensitively. The method returns inside the loop right
			// after changing node.Circuits, so the enumeration is never continued over a changed
			// list.
			foreach (FTCircuit circ in ProjectTree)
			{
				if (_f1492_.ToUpperInvariant() == circ.file_name.ToUpperInvariant())
				{
					int index;
					FTTreeNode node = ProjectTree._f18f1_(circ, out index);
					if (node != null)
					{
						node.Circuits.Remove(circ);
						_f329e_(_f1492_);

						FTFileIO circ_data = new FTFileIO(_f808_);
						// The replacement is loaded from _fcb9_ relative to the project directory.
						// If the loader returns null, a circuit is constructed directly from that
						// file name, so the slot is refilled.
						FTCircuit new_circ = circ_data._f3830_(_fcb9_,
							Path.GetDirectoryName(file_name));
						if (new_circ == null) new_circ = new FTCircuit(_fcb9_, _f808_);
						if (new_circ != null)
							node.Circuits.Insert(index, new_circ);
						return new_circ != null;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Reloads a circuit from its own file, using the same name as both the one to replace and
		/// the one to load.
		/// </summary>
		public bool _ff6e_(string file_name, ComponentLibrary _f808_)
		{
			return _ff6e_(file_name, file_name, _f808_);
		}

		/// <summary>
        /// Delete the circuit from project
        /// </summary>
        /// <param name="file_name">File name of delete circuit</param>
        /// <returns>Success or failure</returns>
		public bool _f329e_(string file_name)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					// Removes only the first case-insensitive match and returns at once, so the
					// tree is not enumerated further after the removal.
					if (file_name.ToUpperInvariant() == circ.file_name.ToUpperInvariant())
					{
						ProjectTree._f3285_(circ);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// This only removes a circuit that is in the tree. AddComponent only adds one that is not, so
		/// neither call can double-add or remove a missing circuit.
		/// </summary>
		public bool _f3285_(FTCircuit circ)
		{
			if (ProjectTree != null && ProjectTree._f20a1_(circ))
				return ProjectTree._f3285_(circ);
			return false;
		}

		public bool AddComponent(FTCircuit circ)
		{
			if (ProjectTree != null && !ProjectTree._f20a1_(circ))
				return ProjectTree.AddComponent(circ);
			return false;
		}

		/// <summary>
		/// Removes a folder node only when _f3282_ reports that it is already in the tree.
		/// </summary>
		public bool _f3286_(FTTreeNode node)
		{
			if (ProjectTree != null && ProjectTree._f3282_(node, true))
				return ProjectTree._f3286_(node);
			return false;
		}

		/// <summary>
		/// Adds a folder node only when _f3282_ reports that it is not yet in the tree.
		/// </summary>
		public bool _f328b_(FTTreeNode node)
		{
			if (ProjectTree != null && !ProjectTree._f3282_(node, true))
				return ProjectTree._f328b_(node);
			return false;
		}

		/// <summary>
		/// Built outside the lock and filled inside it. If two circuits hold the same component ID,
		/// the circuit enumerated later wins, because the indexer overwrites earlier entries.
		/// </summary>
		public Dictionary<long, FTCircuit> GetComponetCircuits()
		{
			Dictionary<long, FTCircuit> key_circs = new Dictionary<long, FTCircuit>(10000);
			lock (_f3292_)
			{
				try
				{
					if (ProjectTree != null)
					{
						foreach (FTCircuit circ in ProjectTree)
						{
							foreach (FTComponent comp in circ.Components)
								key_circs[comp.ID] = circ;
						}
					}
				}
				catch { }
			}
			return key_circs;
		}

		/// <summary>
		/// Collects the IDs that a change touches: changed components, their attributes and
		/// connectors, connector lines with their attributes, and each circuit's _f2005_ ID list.
		/// Every ID maps to the circuit that holds it.
		/// </summary>
		public Dictionary<long, FTCircuit> GetChangedIDCircuits(FTCircuit changed_circ)
		{
			Dictionary<long, FTCircuit> key_circs = new Dictionary<long, FTCircuit>(10000);
			lock (_f3292_)
			{
				try
				{
					if (ProjectTree != null)
					{
						Dictionary<long, long> id_map = new Dictionary<long, long>();
						foreach (FTCircuit circ in ProjectTree)
						{
							// A null changed_circ means every circuit is scanned. Otherwise only
							// the changed circuit and circuits whose own Changed flag is set are
							// scanned.
							if (changed_circ == null || changed_circ == circ || circ.Changed)
							{
								foreach (FTComponent comp in circ.Components)
								{
									if (comp.changed)
									{
										key_circs[comp.ID] = circ;
										if (id_map.ContainsKey(comp.ID))
											key_circs[id_map[comp.ID]] = circ;
										foreach (FTComponent.ComponentAttribute attr in comp._f2a5e_)
											key_circs[attr.ID] = circ;
										foreach (FTConnector con in comp)
										{
											key_circs[con.ID] = circ;
											if (con.line != null)
											{
												key_circs[con.line.ID] = circ;
												foreach (FTComponent.ComponentAttribute attr in con.line._f2a5e_)
													key_circs[attr.ID] = circ;
											}
										}
									}
								}
								// _f2005_ IDs are added for each scanned circuit whether or not
								// any of its components is flagged as changed.
								foreach (long ID in circ.Components._f2005_)
									key_circs[ID] = circ;
							}
						}
					}
				}
				catch { }
			}
			return key_circs;
		}

		/// <summary>
		/// With a circuit, flags only the circuits that depend on it; with null, flags the whole
		/// tree at once.
		/// </summary>
		public void SetChangedFlag(FTCircuit changed_circ)
		{
			if (ProjectTree != null)
			{
				if (changed_circ != null)
				{
					Dictionary<long, bool> dep_circs = GetDependentCircs(changed_circ);
					if (dep_circs != null)
					{
						foreach (FTCircuit circ in ProjectTree)
						{
							if (dep_circs.ContainsKey(circ.ID))
								circ.SetChangedFlag();
							// _f2005_ is cleared only after GetDependentCircs has read it through
							// GetChangedIDCircuits. If it were cleared first, those IDs would be
							// missing from the dependency check. If GetDependentCircs returns
							// null, nothing is flagged or cleared.
							circ.Components._f2005_.Clear();
						}
					}
				}
				else
					ProjectTree.SetChangedFlag();
			}
		}

		/// <summary>
		/// Adds circ to the list for id, creating the list on first use; a circuit already in the
		/// list is not added twice.
		/// </summary>
		static void AddCircuit(long id, FTCircuit circ, Dictionary<long, List<FTCircuit>> id_circs)
		{
			try
			{
				if (!id_circs.ContainsKey(id))
					id_circs[id] = new List<FTCircuit>();
				List<FTCircuit> circs = id_circs[id];
				if (!circs.Contains(circ))
					circs.Add(circ);
			}
			catch { }
		}

		/// <summary>
		/// Returns the IDs of circuits that must be refreshed after changed_circ changes, as a
		/// dictionary used as a set. The steps build on each other in order: changed IDs,
		/// cross-references, text blocks, component dependencies, then tables and terminal strips.
		/// </summary>
		public Dictionary<long, bool> GetDependentCircs(FTCircuit changed_circ)
		{
			Dictionary<long, bool> dependent_circs = new Dictionary<long, bool>();
			lock (_f3292_)
			{
				try
				{
					if (ProjectTree != null)
					{
						// Holds the IDs touched by the change; the step below also adds
						// cross-reference IDs to it.
						Dictionary<long, FTCircuit> key_circs = GetChangedIDCircuits(changed_circ);
						Dictionary<string, FTCircuit.ComponentList<long>> designations = new Dictionary<string, FTCircuit.ComponentList<long>>();

						// Collect all remote cross-references:
						string designation;
						FTCircuit.ComponentList<long> IDs;
						foreach (FTCircuit circ in ProjectTree)
						{
							foreach (FTComponent comp in circ.Components)
							{
								// Cross-references are grouped by the designation that _f2650_
								// returns. Components with an empty designation are skipped.
								if (comp._f26ca_)// cross-references
								{
									designation = comp._f2650_(FTConst._f2f92_);
									if (!string.IsNullOrEmpty(designation))
									{
										if (!designations.ContainsKey(designation))
											designations.Add(designation, new FTCircuit.ComponentList<long>(1, circ.Components._f1dc5_));
										IDs = designations[designation];
										IDs.Add(comp.ID);
										key_circs[comp.ID] = circ;
									}
								}
							}
						}

						// Mark circuits with remote cross-references:
						FTCircuit ref_circ;
						// The previous loop put every grouped cross-reference ID into key_circs,
						// so this marks each circuit that holds a cross-reference with a non-empty
						// designation.
						foreach (string key in designations.Keys)
						{
							foreach (long ID1 in designations[key])
							{
								foreach (long ID2 in designations[key])
								{
									if (key_circs.ContainsKey(ID2))// Circuit from remote repository
									{
										ref_circ = key_circs[ID2];
										if (ref_circ != null && !dependent_circs.ContainsKey(ref_circ.ID))
											dependent_circs[ref_circ.ID] = true;
									}
								}
							}
						}

						// Mark the circuits, that depends on changed components:
						foreach (FTCircuit circ in ProjectTree)
						{
							// Text boxes with _f2775_ set list the IDs they show in _f276c_. One
							// hit marks the circuit and ends its scan through the found flag.
							if (!dependent_circs.ContainsKey(circ.ID))
							{
								// Text blocks
								bool found = false;
								foreach (FTComponent comp in circ.Components)
								{
									if (comp.objectType == FTObject.ObjectType.Text && comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2775_ && comp.GraphProps.text_box._f276c_ != null)
										foreach (long ID in comp.GraphProps.text_box._f276c_)
											if (key_circs.ContainsKey(ID))
											{
												dependent_circs[circ.ID] = true;
												found = true;
												break;
											}
									if (found)
										break;
								}
							}

						}

						// Collect all dependences between components:
						Dictionary<long, List<long>> comp_deps = new Dictionary<long, List<long>>();
						// Builds a map from each container component to the IDs it refers to:
						// cable IDs for cable bundles, terminal IDs above 0 for terminal strips,
						// and the positive _f2636_/_f2630_ IDs for terminals. DependsOnChanged
						// follows these links.
						foreach (FTCircuit circ in ProjectTree)
						{
							foreach (FTComponent comp in circ.Components)
							{
								// Cable bundles
								if (comp.objectType == FTObject.ObjectType._e139_ && comp._e139_ != null && comp._e139_.cables != null)
								{
									if (!comp_deps.ContainsKey(comp.ID))
										comp_deps[comp.ID] = new List<long>(comp._e139_.cables.Count);
									List<long> depend_comps = comp_deps[comp.ID];
									foreach (FTComponent._c140_._c141_ cab_term in comp._e139_.cables)
										depend_comps.Add(cab_term._f7c_);
								}

								// Terminal strips
								if (comp.objectType == FTObject.ObjectType.TerminalStrip && comp.TerminalStrip != null && comp.TerminalStrip.terminals != null)
								{
									if (!comp_deps.ContainsKey(comp.ID))
										comp_deps[comp.ID] = new List<long>(comp.TerminalStrip.terminals.Length);
									List<long> depend_comps = comp_deps[comp.ID];
									foreach (FTComponent._c13b_._c13c_ term in comp.TerminalStrip.terminals)
										if (term._f7c_ > 0)
											depend_comps.Add(term._f7c_);
								}

								// Terminals
								if (comp.objectType == FTObject.ObjectType.Terminal && comp.Terminal != null && ((comp.Terminal._f2636_ > 0 || comp.Terminal._f2630_ > 0)))
								{
									// A terminal gets an entry only if at least one of its two IDs
									// is positive, as the condition above requires; list capacity
									// is 2 for those two IDs.
									if (!comp_deps.ContainsKey(comp.ID))
										comp_deps[comp.ID] = new List<long>(2);
									List<long> depend_comps = comp_deps[comp.ID];
									if (comp.Terminal._f2636_ > 0)
										depend_comps.Add(comp.Terminal._f2636_);
									if (comp.Terminal._f2630_ > 0)
										depend_comps.Add(comp.Terminal._f2630_);
								}
							}
						}

						// Mark the referring components:
						foreach (FTCircuit circ in ProjectTree)
						{
							if (!dependent_circs.ContainsKey(circ.ID))
							{
								foreach (FTComponent comp in circ.Components)
								{
									// A table depends on the change when the map or diagram it
									// shows, or something that map links to, is among the changed
									// IDs. For example, a cable map whose bundle lists a changed
									// cable marks the circuit.
									if (comp.objectType == FTObject.ObjectType.Table && comp.GraphProps.text_box != null)
									{
										if (comp.GraphProps.text_box.CableMap != null)
										{
											long cable_map_id = comp.GraphProps.text_box.CableMap._f209a_;
											if (DependsOnChanged(key_circs, comp_deps, cable_map_id, 0))
											{
												dependent_circs[circ.ID] = true;
												break;
											}
										}
										if (comp.GraphProps.text_box.TerminalAssignmentDiagram != null)
										{
											long diagram_id = comp.GraphProps.text_box.TerminalAssignmentDiagram._f2098_;
											if (DependsOnChanged(key_circs, comp_deps, diagram_id, 0))
											{
												dependent_circs[circ.ID] = true;
												break;
											}
										}
										else if (comp.GraphProps.text_box.ConnectionList != null)
										{
											if (comp.GraphProps.text_box.ConnectionList._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit && circ.ID == changed_circ.ID)
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else if (comp.GraphProps.text_box.ConnectionList._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits &&
												comp.GraphProps.text_box.ConnectionList._f20d5_._f20a1_(changed_circ, this))
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else
											{
												dependent_circs[circ.ID] = true;
												break;
											}
										}
										else if (comp.GraphProps.text_box.CableList != null)
										{
											if (comp.GraphProps.text_box.CableList._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit && circ.ID == changed_circ.ID)
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else if (comp.GraphProps.text_box.CableList._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits &&
												comp.GraphProps.text_box.CableList._f20d4_._f20a1_(changed_circ, this))
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else
											{
												dependent_circs[circ.ID] = true;
												break;
											}
										}
										else if (comp.GraphProps.text_box._f2770_ != null)
										{
											if (comp.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit && circ.ID == changed_circ.ID)
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else if (comp.GraphProps.text_box._f2770_._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.SelectedCircuits &&
												comp.GraphProps.text_box._f2770_._f2096_._f20a1_(changed_circ, this))
											{
												dependent_circs[circ.ID] = true;
												break;
											}
											else
											{
												dependent_circs[circ.ID] = true;
												break;
											}
										}
									}
									// Has its own try/catch, so a failure in this check skips only
									// the rest of this component and the scan goes on with the
									// next one.
									try
									{
										if (comp.objectType == FTObject.ObjectType.TerminalStrip && comp.TerminalStrip != null)
										{
											foreach (FTComponent._c13b_._c13c_ term in comp.TerminalStrip.terminals)
												if (comp_deps.ContainsKey(comp.ID) && comp_deps[comp.ID].Contains(term._f7c_))// Terminal used
												{
													dependent_circs[circ.ID] = true;
													break;
												}
										}
									}
									catch { }
								}
							}
						}
					}
				}
				catch { };
			}
			return dependent_circs;
		}

		/// <summary>
		/// Returns true when id itself, or any ID reachable through comp_deps links, is among the
		/// changed IDs. Calls at depths 0 to 10 do work and depth 11 returns false, so a cyclic
		/// chain of links cannot recurse forever.
		/// </summary>
		static bool DependsOnChanged(Dictionary<long, FTCircuit> key_circs, Dictionary<long, List<long>> comp_deps, long id, int depth)
		{
			try
			{
				if (depth > 10)
					return false;
				if (key_circs.ContainsKey(id))
					return true;
				if (comp_deps.ContainsKey(id))
				{
					foreach (long ID in comp_deps[id])
					{
						if (key_circs.ContainsKey(ID))
							return true;
						else if (comp_deps.ContainsKey(ID) && DependsOnChanged(key_circs, comp_deps, ID, depth + 1))
							return true;
					}
				}
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Returns the first component found in enumeration order together with its circuit. An
		/// exception from a circuit search counts as not found and leaves both results null.
		/// </summary>
		public FTComponent _f3e2_(long id, out FTCircuit ref_circ)
		{
			try
			{
				if (ProjectTree != null)
				{
					foreach (FTCircuit circ in ProjectTree)
					{
						FTComponent comp = circ._f3e2_(id);
						if (comp != null)
						{
							ref_circ = circ;
							return comp;
						}
					}
				}
			}
			catch { };
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Same search as above for lines, but without exception handling.
		/// </summary>
		public FTLine _f3f4_(long id, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTLine line = circ._f3f4_(id);
					if (line != null)
					{
						ref_circ = circ;
						return line;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		public FTComponent _f21d7_(long _f7c_, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTComponent comp = circ._f21d7_(_f7c_);
					if (comp != null)
					{
						ref_circ = circ;
						return comp;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Searches by designation; the project is passed so each circuit can resolve it in project
		/// context.
		/// </summary>
		public FTComponent _f1596_(string designation, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTComponent comp = circ._f1596_(designation, this);
					if (comp != null)
					{
						ref_circ = circ;
						return comp;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		// Get all specifications, which are defined by Terminal Strip components:
		public Dictionary<string, bool> GetTerminalStripDesignations()
		{
			// Used as a set: keys are the designations, values are always true.
			Dictionary<string, bool> terminal_strips = new Dictionary<string, bool>();
			try
			{
				FTComponent[] terminal_strip = null;
				if (ProjectTree != null)
					terminal_strip = ProjectTree._f227f_();
				if (terminal_strip != null && terminal_strip.Length > 0)
				{
					// Both the manual designation and, when _f2a67_ is set, the automatic one
					// _f2a62_ are registered, so either form is found. A duplicate simply
					// overwrites its key.
					foreach (FTComponent comp in terminal_strip)
					{
						terminal_strips[comp.designation] = true;
						if (comp.AutoDesignation._f2a67_)
							terminal_strips[comp.AutoDesignation._f2a62_] = true;
					}
				}
			}
			catch { }
			return terminal_strips;
		}

		// Get all specifications, which are defined by Cable Bundle components:
		public Dictionary<string, bool> GetCableBundleDesignations()
		{
			Dictionary<string, bool> cable_bundles = new Dictionary<string, bool>();
			try
			{
				FTComponent[] cable_bundle = null;
				if (ProjectTree != null)
					cable_bundle = ProjectTree._f2282_();
				if (cable_bundle != null && cable_bundle.Length > 0)
				{
					foreach (FTComponent comp in cable_bundle)
					{
						cable_bundles[comp.designation] = true;
						if (comp.AutoDesignation._f2a67_)
							cable_bundles[comp.AutoDesignation._f2a62_] = true;
					}
				}
			}
			catch { }
			return cable_bundles;
		}

		#region Search functions with complited results info

		public FTComponent _f21d8_(long _f7c_, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTComponent comp = circ._f21d8_(_f7c_);
					if (comp != null)
					{
						ref_circ = circ;
						return comp;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		public FTComponent _f1597_(string designation, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTComponent comp = circ._f1597_(designation, this);
					if (comp != null)
					{
						ref_circ = circ;
						return comp;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Gathers matches from all circuits. ref_circ is the first circuit that had any match. The
		/// result is an empty array when nothing matches, and null only after an exception.
		/// </summary>
		public FTComponent[] _f1598_(string designation, out FTCircuit ref_circ)
		{
			ref_circ = null;
			try
			{
				List<FTComponent> found_comps = new List<FTComponent>();
				if (ProjectTree != null)
				{
					foreach (FTCircuit circ in ProjectTree)
					{
						FTComponent[] comps = circ._f1598_(designation);
						if (comps != null && comps.Length > 0)
						{
							if (ref_circ == null)
								ref_circ = circ;
							found_comps.AddRange(comps);
						}
					}
				}
				return found_comps.ToArray();
			}
			catch { }
			return null;
		}

		public FTObject _f21dc_(long id, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTObject obj = circ._f21dc_(id);
					if (obj != null)
					{
						ref_circ = circ;
						return obj;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Returns the first attribute with this ID, together with the object that owns it and its
		/// circuit; when nothing is found, all three are null.
		/// </summary>
		public FTComponent.ComponentAttribute _f903_(long id, out FTObject ref_obj, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTComponent.ComponentAttribute par = circ._f903_(id, out ref_obj);
					if (par != null)
					{
						ref_circ = circ;
						return par;
					}
				}
			}
			ref_obj = null;
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Unlike the array search above, ref_circ ends up as the last circuit with matches, and
		/// the result is null rather than empty when nothing is found.
		/// </summary>
		public FTConnector[] _f21db_(long id, out FTCircuit ref_circ)
		{
			ref_circ = null;
			try
			{
				if (ProjectTree != null)
				{
					List<FTConnector> list = new List<FTConnector>();
					foreach (FTCircuit circ in ProjectTree)
					{
						FTConnector[] connectors = circ._f21db_(id);
						if (connectors != null)
						{
							list.AddRange(connectors);
							ref_circ = circ;
						}
					}
					return list.Count > 0 ? list.ToArray() : null;
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Overload for callers that do not need the owning circuit.
		/// </summary>
		public FTConnector _f3f8_(long id)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTConnector line = circ._f3f8_(id);
					if (line != null)
						return line;
				}
			}
			return null;
		}

		public FTConnector _f3f8_(long id, out FTCircuit ref_circ)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					FTConnector line = circ._f3f8_(id);
					if (line != null)
					{
						ref_circ = circ;
						return line;
					}
				}
			}
			ref_circ = null;
			return null;
		}

		/// <summary>
		/// Same gathering as the connector search: ref_circ is the last circuit with hits, and the
		/// result is null when nothing is found.
		/// </summary>
		public FTComponent[] _f21d9_(long id, out FTCircuit ref_circ)
		{
			ref_circ = null;
			try
			{
				if (ProjectTree != null)
				{
					List<FTComponent> list = new List<FTComponent>();
					foreach (FTCircuit circ in ProjectTree)
					{
						FTComponent[] comps = circ._f21d9_(id);
						if (comps != null)
						{
							list.AddRange(comps);
							ref_circ = circ;
						}
					}
					return list.Count > 0 ? list.ToArray() : null;
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Joins every circuit's list in tree order. The result is null when there is no tree or
		/// the walk throws.
		/// </summary>
		public List<string> _f992_()
		{
			try
			{
				if (ProjectTree != null)
				{
					List<string> list = new List<string>();
					foreach (FTCircuit circ in ProjectTree)
					{
						List<string> list2 = circ._f992_();
						if (list2 != null)
							list.AddRange(list2);
					}
					return list;
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Snapshot arrays: adding or removing circuits later does not change a returned array.
		/// </summary>
		public FTCircuit[] _f32a5_()
		{
			if (ProjectTree != null)
			{
				List<FTCircuit> circs = new List<FTCircuit>();
				foreach (FTCircuit circ in ProjectTree)
					circs.Add(circ);
				return circs.ToArray();
			}
			return null;
		}

		public string[] _f32a6_()
		{
			if (ProjectTree != null)
			{
				List<string> ids = new List<string>();
				foreach (FTCircuit circ in ProjectTree)
					ids.Add(circ.file_name);
				return ids.ToArray();
			}
			return null;
		}

		/// <summary>
		/// Linear search by circuit ID; returns the first match or null.
		/// </summary>
		public FTCircuit _f32a7_(long id)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					if (circ.ID == id)
						return circ;
				}
			}
			return null;
		}

		/// <summary>
		/// Works only when the ObjectBrowser option reports true. It returns the first circuit with
		/// _f200a_ set, or, when create is true, makes a circuit with description _f2f85_ and an
		/// empty _f2106_. The new circuit is returned only if AddComponent accepted it.
		/// </summary>
		public FTCircuit _f32a8_(bool create)
		{
			try
			{
				if (SharedResources._f24ff_(SharedResources._f24f9_.ObjectBrowser))
				{
					if (ProjectTree != null)
					{
						foreach (FTCircuit circ in ProjectTree)
						{
							if (circ._f200a_)
								return circ;
						}
					}
					if (create)
					{
						lock (_f3292_)
						{
							FTCircuit circ = new FTCircuit(null as ComponentLibrary);
							circ.description = FTConst._f2f85_;
							circ._f2106_ = "";
							if (AddComponent(circ))
								return circ;
						}
					}
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Exact, case-sensitive match on _f2106_; returns the first match.
		/// </summary>
		public FTCircuit _f32a9_(string _f588_)
		{
			if (ProjectTree != null)
			{
				foreach (FTCircuit circ in ProjectTree)
				{
					if (circ._f2106_ == _f588_)
						return circ;
				}
			}
			return null;
		}

		/// <summary>
		/// Largest numeric _f2106_ in the tree. Empty and non-numeric values are ignored; for
		/// example "3", "12" and "x" give 12, and a tree with no numeric value gives 0.
		/// </summary>
		public int _f32aa_()
		{
			int max_id = 0;
			try
			{
				if (ProjectTree != null)
				{
					foreach (FTCircuit circ in ProjectTree)
					{
						int id;
						if (!string.IsNullOrEmpty(circ._f2106_) && int.TryParse(circ._f2106_, out id) && id > max_id)
							max_id = id;
					}
				}
			}
			catch { }
			return max_id;
		}

		public FTTreeNode _f3254_(long id)
		{
			if (ProjectTree != null)
				return ProjectTree._f3254_(id);
			return null;
		}

		public FTTreeNode _f3255_(FTCircuit circ)
		{
			if (ProjectTree != null)
				return ProjectTree._f3255_(circ);
			return null;
		}
		#endregion

		#region Folder operations

		/// <summary>
		/// Applies one watcher event to the tree. The flags are tested in the order Changed,
		/// Deleted, Created, so an event with several flags is handled by the first branch that
		/// matches.
		/// </summary>
		public bool _f32ab_(FileSystemEventArgs e, ComponentLibrary ft_KB)
		{
			if (ProjectTree == null)
				return false;
			bool ret = false;
			string file_path = Path.GetDirectoryName(e.FullPath);
			// A changed file that still exists is reloaded in place from the same path.
			if ((e.ChangeType & WatcherChangeTypes.Changed) != 0)
			{
				if (File.Exists(e.FullPath))
					ret = _ff6e_(e.FullPath, ft_KB);
			}
			else if ((e.ChangeType & WatcherChangeTypes.Deleted) != 0)
			{
				// A deleted path is first treated as a circuit file. If no circuit matches, it is
				// looked up as a folder node and removed from its parent's children.
				ret = _f329e_(e.FullPath);
				if (!ret)
				{
					FTTreeNode node = ProjectTree.FindFolder(e.FullPath, file_name); //file - directory
					if (node != null)
						ret = node.Parent.Children.Remove(node);
				}
			}
			else if ((e.ChangeType & WatcherChangeTypes.Created) != 0)
			{
				// A new file is added to the folder node that matches its directory. A new
				// directory is not added here; only _f2093_ is raised.
				if (File.Exists(e.FullPath) && file_name != null)
				{
					FTTreeNode node = ProjectTree.FindFolder(file_path, file_name);
					if (node != null)
						ret = node.AddComponent(e.FullPath, ft_KB) != null;
				}
				else if (Directory.Exists(e.FullPath) && file_name != null)
					_f2093_ = true;
			}
			return ret;
		}

		/// <summary>
		/// Handles a rename by loading the new path into the slot of the circuit named by the old
		/// path. When that fails, or the new file does not exist, _f2093_ is raised.
		/// </summary>
		public bool _f32ab_(string old_full_path, string new_full_path, ComponentLibrary ft_KB)
		{
			if (ProjectTree == null)
				return false;
			bool ret = false;
			string file_path = Path.GetDirectoryName(new_full_path);
			if (File.Exists(new_full_path))
				ret = _ff6e_(old_full_path, new_full_path, ft_KB);
			if (!ret)
				_f2093_ = true;
			return ret;
		}

		//Set drawing frame components to circuits of nodes recursively
		void SetFrameComponents(FTTreeNode node, FTCircuit.ComponentList<FTComponent> components, PageDivisionData pd, string frame_key)
		{
			// Gives the frame components to each circuit of this node whose _f25da_ flag is set,
			// then recurses only into child nodes with the same flag.
			if (node.Circuits != null)
			{
				foreach (FTCircuit circ in node.Circuits)
					if (circ._f210e_._f25da_)
					{
						RectangleD dest = circ.SetDrawingFrameComponents(components, frame_key);
						// Page division is copied only when the frame defines one that differs
						// from a default PageDivisionData and the circuit's mode is _ea9_. It is
						// shifted by the negated frame origin, so a frame at (10, 20) moves it by
						// (-10, -20).
						if (pd != null && !FTCompare._f2fbe_(pd, new PageDivisionData()) && circ.PageDivision._f25cb_ == PageDivisionData._f25ca_._ea9_)
							circ._f2174_(pd, -dest.Left, -dest.Top);
					}
			}
			if (node.Children != null)
			{
				foreach (FTTreeNode t_node in node.Children)
					if (t_node._f210e_._f25da_)
						SetFrameComponents(t_node, components, pd, frame_key);
			}
		}

		/// <summary>
		/// Mirrors SetFrameComponents: calls _f2161_(0) on every circuit and child folder that has
		/// _f25da_ set.
		/// </summary>
		void ClearFrameComponents(FTTreeNode node)
		{
			if (node.Circuits != null)
			{
				foreach (FTCircuit circ in node.Circuits)
					if (circ._f210e_._f25da_)
						circ._f2161_(0);
			}
			if (node.Children != null)
			{
				foreach (FTTreeNode t_node in node.Children)
					if (t_node._f210e_._f25da_)
						ClearFrameComponents(t_node);
			}
		}

		//Get circuits from nodes recursively
		public void _f32ac_(FTTreeNode node, ComponentLibrary _f808_)
		{
			// Loads this node's drawing-frame file and spreads its components to the flagged
			// circuits below the node. If no frame file name is set, frame components are cleared
			// instead. A frame file that is named but missing or empty leaves the circuits
			// untouched.
			try
			{
				FTFileIO data = new FTFileIO(_f808_);
				data._f3709_ = true;
				FTCircuit comps_circ = null;
				string frame_file = node._f210e_.file_name;
				if (frame_file != null && frame_file.Length > 0 && File.Exists(frame_file))
				{
					// The frame file is loaded relative to the project directory; the _f3709_ flag
					// is set on the loader just before.
					comps_circ = data._f3830_(frame_file, Path.GetDirectoryName(this.file_name));
					if (comps_circ == null) comps_circ = new FTCircuit(frame_file, _f808_);
				}
				if (comps_circ != null && comps_circ.Components != null && comps_circ.Components.Count > 0)
				{
					PageDivisionData pd = null;
					if (comps_circ.PageDivision != null)
						pd = comps_circ.PageDivision;

					SetFrameComponents(node, comps_circ.Components, pd, comps_circ._f210e_._f25d9_);
				}
				else if (frame_file == null || frame_file.Length < 1) // Drawing frame is just a text notebook
					ClearFrameComponents(node);
			}
			catch { }
		}

		// Update tree root recursiv
		void UpdateDrawingFrames(FTTreeNode node, ComponentLibrary _f808_)
		{
			// Applies this node's frame first and then moves to the subfolders, so the deeper
			// frames are applied after their parents.
			try
			{
				if (node != null)
				{
					_f32ac_(node, _f808_);

					// Update subfolders of recently added folder too (drawing frames)
					UpdateSubfolders(node, _f808_);
				}
			}
			catch { }
		}

		// Subfolders with their own drawing frame are updated; below a folder that inherits its
		// frame, deeper folders with their own frames are looked for
		private void UpdateSubfolders(FTTreeNode node, ComponentLibrary _f808_)
		{
			if (node.Children != null)
			{
				// UpdateSubfolders and UpdateDrawingFrames call each other, so the whole tree
				// below the node is visited once.
				foreach (FTTreeNode t_node in node.Children)
					if (!t_node._f210e_._f25da_)
						UpdateDrawingFrames(t_node, _f808_);
					else
						UpdateSubfolders(t_node, _f808_);
			}
		}

		/// <summary>
		/// Starts the recursive frame update at the root. A null tree does nothing, because
		/// UpdateDrawingFrames checks the node for null.
		/// </summary>
		public void _f32ae_(ComponentLibrary _f808_)
		{
			UpdateDrawingFrames(ProjectTree, _f808_);
		}

		/// <summary>
		/// Calls _f6e3_ with the catalog articles and language on circuits whose _f110c_ is null.
		/// It recurses only into child nodes whose _f110c_ is null, so a node with a value set
		/// shields its whole subtree.
		/// </summary>
		public void _f32af_(FTTreeNode node, List<FTFileIO.CatalogArticle> _ff7d_, string lang)
		{
			try
			{
				if (node != null)
				{
					if (node.Circuits != null)
					{
						foreach (FTCircuit c in node.Circuits)
							if (c._f110c_ == null)
								c._f6e3_(_ff7d_, lang);
					}
					if (node.Children != null)
					{
						foreach (FTTreeNode t_node in node.Children)
							if (t_node._f110c_ == null)
								_f32af_(t_node, _ff7d_, lang);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Same walk as the overload above, but gated on _f110d_ and passing the language column
		/// together with this project.
		/// </summary>
		public void _f32af_(FTTreeNode node, SharedResources.LanguageColumn _ff96_)
		{
			try
			{
				if (node != null)
				{
					if (node.Circuits != null)
					{
						foreach (FTCircuit c in node.Circuits)
							if (c._f110d_ == null)
								c._f6e3_(_ff96_, this);
					}
					if (node.Children != null)
					{
						foreach (FTTreeNode t_node in node.Children)
							if (t_node._f110d_ == null)
								_f32af_(t_node, _ff96_);
					}
				}
			}
			catch { }
		}
		#endregion

		/// <summary>
		/// Mark the project file changed and save all undo and redo operations
		/// </summary>

		public void _f2070_(FTTreeNode node)
		{
			// Calls _f2070_ with this project on every circuit of the node and of all descendant
			// folders, with no flag filtering. An exception stops the remaining walk.
			try
			{
				if (node != null)
				{
					if (node.Circuits != null)
					{
						foreach (FTCircuit c in node.Circuits)
							c._f2070_(this);
					}

					if (node.Children != null)
					{
						foreach (FTTreeNode t_node in node.Children)
							_f2070_(t_node);
					}
				}
			}
			catch { }
		}
	}
}
