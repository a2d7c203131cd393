/*
 * Extends the WinForms TreeView into a browser that rebuilds a filtered, categorised view of a
 * project's circuits and keeps the user's selection, scroll position and expanded nodes across
 * rebuilds. UpdateProjectTree first gathers every circuit's components, connectors and lines into
 * lookup dictionaries through CollectObjects. It then builds a detached BrowserTreeItem tree for
 * each enabled category, keeps only items that pass Matches, sorts them and turns them into
 * TreeNodes with BuildTreeNodes. The new tree is either merged into the displayed one node by
 * node, keyed by each item's ID-chain Tag, or swapped in whole, after which selection, top node
 * and expansion are restored. The selection properties and find methods read back from the
 * displayed nodes and resolve IDs through the project stored as the root node's Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvviVan
{
	// https://stackoverflow.com/questions/209069/how-do-you-disable-horizontal-scrolling-in-a-tree-view
	public class _c9e_ : TreeView, IEnumerable
	{
		private const int TVM_SETEXTENDEDSTYLE = 4396; // WM_TREEFIRST + 44
		private const int TVM_GETEXTENDEDSTYLE = 4397; // WM_TREEFIRST + 45

		private const int TVS_EX_DOUBLEBUFFER = 4;
		private ImageList image_list;

		/// <summary>
		/// P/Invoke to user32 SendMessage, used to send the extended-style message to the native
		/// tree control.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		/// <summary>
		/// Turns on the native double-buffer extended style as soon as the window handle exists.
		/// TVM_SETEXTENDEDSTYLE takes the bits to change as wParam and their new values as lParam,
		/// so passing TVS_EX_DOUBLEBUFFER in both sets only that bit and leaves other extended
		/// styles as they are.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			SendMessage(Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
			base.OnHandleCreated(e);
		}

		/// <summary>
		/// Lets the base TreeView process every message first. Only then, for horizontal
		/// mouse-wheel messages, it overwrites the result with 1, replacing whatever the base
		/// handling returned for that message.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			if(m.Msg == 0x20e)  // WM_MOUSEHWHEEL
				m.Result = (IntPtr)1;
		}

		/// <summary>
		/// Only stores the list. It is attached to the control's ImageList at the next
		/// UpdateProjectTree, and while it is null BuildTreeNodes skips the category-image and
		/// selected-image step.
		/// </summary>
		public void _f18dd_(ImageList imgage_list) { image_list = imgage_list; }

		/// <summary>
		/// Detached, plain-data node used to assemble the browser tree before any TreeNode exists.
		/// Items link into a parent through the constructor or _f18ea_, are filtered with Matches
		/// and ordered with _f18ef_, and finally become TreeNodes whose Tag is the item itself.
		/// </summary>
		public class BrowserTreeItem
		{
			public long ID;
			public GalriVia.FTObject.ObjectType _f1830_;
			/// <summary>
			/// Identity key. It starts as the ID in decimal and grows by the parent's tab-separated
			/// chain whenever the item is attached, and Equals, GetHashCode, ToString and the merge
			/// dictionaries all rely on it rather than on ID alone.
			/// </summary>
			public string Tag;
			public string text;
			/// <summary>
			/// Upper-cased copy of text, compared against an upper-cased filter for
			/// case-insensitive plain matching.
			/// </summary>
			public string _f18e8_;
			/// <summary>
			/// Sort key used by _ca0_, derived from the upper-cased text by FTCompare._f2fb6_.
			/// </summary>
			public string _f18e9_;
			/// <summary>
			/// Tooltip text, never null after construction; BuildTreeNodes also checks it for
			/// ".circ" when picking an image.
			/// </summary>
			public string _f39f_;
			/// <summary>
			/// Child list, left null until the first child is attached, so every reader checks it
			/// for null.
			/// </summary>
			public List<BrowserTreeItem> Nodes;

			/// <summary>
			/// Null or empty text becomes "?" and a null tooltip becomes "" before the upper-case
			/// and sort keys are derived, so those steps never see null. When a parent is given,
			/// the item attaches itself last, after its own Tag is set, so the parent's chain is
			/// appended to it.
			/// </summary>
			public BrowserTreeItem(BrowserTreeItem parent, long _ID, string _f4ad0_, string _tool_tip, GalriVia.FTObject.ObjectType ot)
			{
				ID = _ID;
				Tag = ID.ToString();
				text = _f4ad0_;
				if(String.IsNullOrEmpty(text)) text = "?";
				_f18e8_ = text.ToUpper();
				_f18e9_ = GalriVia.FTCompare._f2fb6_(_f18e8_);
				_f39f_ = _tool_tip;
				if(String.IsNullOrEmpty(_f39f_)) _f39f_ = "";
				_f1830_ = ot;
				if(parent != null) parent._f18ea_(this);
			}

			public BrowserTreeItem _f18ea_(BrowserTreeItem child)
			{
				try
				{
					if(Nodes == null) Nodes = new List<BrowserTreeItem>();
					Nodes.Add(child);
					// The parent's Tag is read at attach time. Example: a component item with ID
					// 42, built detached, gets connector child 7 tagged "7\t42". When the
					// component is later attached under category -1, whose Tag is already "-1\t5"
					// for project tree ID 5, it becomes "42\t-1\t5", while the connector keeps
					// "7\t42".
					child.Tag = child.Tag+"\t"+Tag;
					return child;
				}
				catch {}
				return null;
			}

			/// <summary>
			/// Decides whether this item or any descendant passes the filter. A null or empty
			/// filter passes everything, and a hit on this item's own text returns at once;
			/// otherwise each child is tried in order. Any exception, such as a malformed pattern,
			/// makes the result false.
			/// </summary>
			public bool Matches(string filter, ObjectBrowserWindow.SearchFlags search_options)
			{
				try
				{
					bool match_case = (search_options & ObjectBrowserWindow.SearchFlags.MatchCase) == ObjectBrowserWindow.SearchFlags.MatchCase;
					bool whole_word = (search_options & ObjectBrowserWindow.SearchFlags.WholeWord) == ObjectBrowserWindow.SearchFlags.WholeWord;
					bool regex      = (search_options & ObjectBrowserWindow.SearchFlags.RegEx) == ObjectBrowserWindow.SearchFlags.RegEx;
					if(String.IsNullOrEmpty(filter)) return true;
					if(regex)
					{
						// https://learn.microsoft.com/en-us/dotnet/api/system.text.regularexpressions.regex.escape?view=netframework-4.8.1#remarks
						string filter_regex = filter;
						// the escape function messes up the '?' char, so we have to work around it:
						filter_regex = filter_regex.Replace(@"\?", "\x01");
						filter_regex = filter_regex.Replace(@"\*", "\x02");
						// RegEx mode treats the filter as a wildcard pattern: '?' is one
						// character, '*' is any run, and a typed \? or \* stays literal because it
						// is hidden as \x01 or \x02 while escaping. Example: a?b* escapes to
						// a\?b\*, then becomes a.b.*?. The pattern is unanchored unless whole-word
						// matching is on.
						filter_regex = Regex.Escape(filter_regex);
						filter_regex = filter_regex.Replace(@"\?", ".");
						filter_regex = filter_regex.Replace(@"\*", ".*?");
						filter_regex = filter_regex.Replace("\x01", @"\?");
						filter_regex = filter_regex.Replace("\x02", @"\*");

						// Whole-word matching accepts either the entire text matching the pattern
						// or the pattern between word boundaries somewhere inside it. For example,
						// filter X1 matches "X1" and "K X1-2" but not "X12".
						if(whole_word)
						{
							if(match_case)
							{
								if(Regex.IsMatch(text, "^"+filter_regex+"$")) return true;
								if(Regex.IsMatch(text, @"\b"+filter_regex+@"\b")) return true;
							}
							else
							{
								if(Regex.IsMatch(text, "^"+filter_regex+"$", RegexOptions.IgnoreCase)) return true;
								if(Regex.IsMatch(text, @"\b"+filter_regex+@"\b", RegexOptions.IgnoreCase)) return true;
							}
						}
						else
						{
							if(match_case)
							{
								if(Regex.IsMatch(text, filter_regex)) return true;
							}
							else
							{
								if(Regex.IsMatch(text, filter_regex, RegexOptions.IgnoreCase)) return true;
							}
						}
					}
					else
					{
						// Plain mode upper-cases the filter once and compares it with _f18e8_.
						// Because filter is reassigned here, the children tried below receive the
						// upper-cased filter, which gives the same result while match case is off.
						if(!match_case) filter = filter.ToUpper();
						if(match_case && text.Contains(filter))
						{
							if(!whole_word) return true;
							// With whole-word on, a substring hit counts only if the escaped
							// filter matches the whole text or stands between word boundaries.
							if(Regex.IsMatch(text, "^"+Regex.Escape(filter)+"$")) return true;
							if(Regex.IsMatch(text, @"\b"+Regex.Escape(filter)+@"\b")) return true;
						}
						if(!match_case && _f18e8_.Contains(filter))
						{
							if(!whole_word) return true;
							if(Regex.IsMatch(text, "^"+Regex.Escape(filter)+"$", RegexOptions.IgnoreCase)) return true;
							if(Regex.IsMatch(text, @"\b"+Regex.Escape(filter)+@"\b", RegexOptions.IgnoreCase)) return true;
						}
					}
					// Reached only when this item's own text did not match, so a parent is kept
					// whenever any descendant matches, such as a connector or page child.
					if(Nodes != null)
					{
						foreach(BrowserTreeItem tn in Nodes)
						{
							if(tn.Matches(filter, search_options)) return true;
						}
					}
				}
				catch {}
				return false;
			}

			/// <summary>
			/// Sorts the children with the _ca0_ comparer and, when recursive, each child's
			/// children in turn; leaf items with a null list are left alone.
			/// </summary>
			public void _f18ef_(bool recursive)
			{
				if(Nodes != null)
				{
					if(Nodes.Count > 1) Nodes.Sort(new _ca0_());
					if(recursive && Nodes.Count > 0) foreach(BrowserTreeItem tn in Nodes) tn._f18ef_(recursive);
				}
			}
			public override string ToString() { return Tag.ToString(); }
			/// <summary>
			/// Equality uses the Tag string only, and anything that is not an item compares
			/// unequal. So two distinct item objects built in separate rebuilds are equal when
			/// their ID chains agree, which lets FindNodeByTag find the previously selected item's
			/// counterpart after a full rebuild.
			/// </summary>
			public override bool Equals(object obj)
			{
				try { if(obj is BrowserTreeItem) return Tag == ((BrowserTreeItem)obj).Tag; } catch {}
				return false;
			}
			/// <summary>
			/// Hash comes from the same Tag string as Equals, so items behave consistently as
			/// dictionary or hashtable keys.
			/// </summary>
			public override int GetHashCode() { return Tag.GetHashCode(); }

			/// <summary>
			/// Orders items by their _f18e9_ sort key and falls back to the Tag chain when two keys
			/// are equal, so items with the same text still get a fixed order. Tags compare as
			/// text, so for two connectors both named "1", ID 10 sorts before ID 9.
			/// </summary>
			public class _ca0_: IComparer<BrowserTreeItem>
			{
				public int Compare(BrowserTreeItem r1, BrowserTreeItem _f2797_)
				{
					if(r1 == _f2797_) return 0;
					if(r1._f18e9_ == _f2797_._f18e9_) return String.Compare(r1.Tag, _f2797_.Tag);
					return String.Compare(r1._f18e9_, _f2797_._f18e9_);
				}
			}
		}

		/// <summary>
		/// Appends the node and then all its descendants depth-first, giving a pre-order list in
		/// which each parent comes before its children.
		/// </summary>
		private void AddNodesRecursive(TreeNode tree, List<TreeNode> list)
		{
			list.Add(tree);
			if(tree.Nodes != null)
			{
				foreach(TreeNode tn in tree.Nodes) AddNodesRecursive(tn, list);
			}
		}

		/// <summary>
		/// Lets foreach over the control walk every node under every root in pre-order. The whole
		/// list is built before the first node is yielded, so the sequence reflects the tree as it
		/// was when enumeration began.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			if(Nodes != null)
			{
				List<TreeNode> list = new List<TreeNode>();
				foreach(TreeNode tree in Nodes) AddNodesRecursive(tree, list);
				foreach(TreeNode tn in list) yield return tn;
			}
		}

		/// <summary>
		/// Compares exact runtime types, so a tag of a derived type is not recognised, and any
		/// other tag, including a BrowserTreeItem, gives null.
		/// </summary>
		public GalriVia.FTTreeNode SelectedTreeNode // the currently selected node of type FTLib.FTTreeNode (component, connector, line, etc), null if not found
		{
			get
			{
				TreeNode tn = SelectedNode;
				if(tn != null && tn.Tag != null && tn.Tag.GetType() == typeof(GalriVia.FTProject)) return ((GalriVia.FTProject)tn.Tag).ProjectTree; // root node can also be the current node (no components)
				if(tn != null && tn.Tag != null && tn.Tag.GetType() == typeof(GalriVia.FTTreeNode)) return (GalriVia.FTTreeNode)tn.Tag;
				return null;
			}
		}

		/// <summary>
		/// Resolves the selected item's ID against the project in the root node's Tag. Category
		/// items have negative IDs and are rejected by the ID &gt; 0 test, and null is returned
		/// when _f32a7_ finds no circuit for the ID.
		/// </summary>
		public GalriVia.FTCircuit SelectedCircuit // the currently selected circuit, null if not found
		{
			get
			{
				TreeNode tn = SelectedNode;
				if(tn != null && tn.Tag is long && tn.Parent != null) tn = tn.Parent; // selected if not a circuit (onject in that circuit?)
				if(tn != null && tn.Tag != null && tn.Tag.GetType() == typeof(BrowserTreeItem))
				{
					BrowserTreeItem node = (BrowserTreeItem)tn.Tag;
					if(node.ID > 0 && Nodes[0].Tag != null && Nodes[0].Tag is GalriVia.FTProject)
					{
						GalriVia.FTProject ftproj = (GalriVia.FTProject)Nodes[0].Tag;
						GalriVia.FTCircuit ftcirc = ftproj._f32a7_(node.ID);
						if(ftcirc != null) return ftcirc;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Same lookup as SelectedCircuit but through _f21dc_, which also reports the containing
		/// circuit. The object is returned only when both the object and its circuit were found.
		/// </summary>
		public GalriVia.FTObject _f18df_ // the currently selected node of type FTLib.FTObject (component, connector, line, etc), null if not found
		{
			get
			{
				TreeNode tn = SelectedNode;
				if(tn != null && tn.Tag is long && tn.Parent != null) tn = tn.Parent; // selected if not a circuit (onject in that circuit?)
				if(tn != null && tn.Tag != null && tn.Tag.GetType() == typeof(BrowserTreeItem))
				{
					BrowserTreeItem node = (BrowserTreeItem)tn.Tag;
					if(node.ID > 0 && Nodes[0].Tag != null && Nodes[0].Tag is GalriVia.FTProject)
					{
						GalriVia.FTProject ftproj = (GalriVia.FTProject)Nodes[0].Tag;
						GalriVia.FTCircuit ftcirc;
						GalriVia.FTObject ftobj = ftproj._f21dc_(node.ID, out ftcirc);
						if(ftobj != null && ftcirc != null) return ftobj;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Narrows _f18df_ to a component and gives null for any other object kind; the connector
		/// and line properties below follow the same pattern.
		/// </summary>
		public GalriVia.FTComponent _f18e0_ // the currently selected node of type FTLib.FTComponent (component), null if not found
		{
			get
			{
				GalriVia.FTObject obj = _f18df_;
				if(obj != null && obj is GalriVia.FTComponent) return (GalriVia.FTComponent)obj;
				return null;
			}
		}

		public GalriVia.FTConnector _f18e1_ // the currently selected node of type FTLib.FTConnector (connector), null if not found
		{
			get
			{
				GalriVia.FTObject obj = _f18df_;
				if(obj != null && obj is GalriVia.FTConnector) return (GalriVia.FTConnector)obj;
				return null;
			}
		}

		public GalriVia.FTLine _f18e2_ // the currently selected node of type FTLib.FTLine (line), null if not found
		{
			get
			{
				GalriVia.FTObject obj = _f18df_;
				if(obj != null && obj is GalriVia.FTLine) return (GalriVia.FTLine)obj;
				return null;
			}
		}

		/// <summary>
		/// Always returns -1; no state is read.
		/// </summary>
		public long _f187e_
		{
			get
			{
				return -1;
			}
		}

		/// <summary>
		/// Selects the first node in pre-order from the root whose Tag is the given circuit or
		/// equals it. If none matches, or there is no root, the selection stays as it was and any
		/// exception is swallowed.
		/// </summary>
		public void LayerSourceCircuitDialog(GalriVia.FTCircuit circ)
		{
			try
			{
				TreeNode tn = FindNodeByTag(Nodes[0], circ);
				if(tn != null) SelectedNode = tn;
			}
			catch {}
		}

		/// <summary>
		/// Searches for a node whose Tag equals the boxed ID. A long tag of the same value matches,
		/// while BrowserTreeItem tags never do, because their Equals accepts only other items.
		/// </summary>
		public void _f18e3_(long _f2a6_)
		{
			try
			{
				TreeNode tn = FindNodeByTag(Nodes[0], _f2a6_);
				if(tn != null) SelectedNode = tn;
			}
			catch {}
		}

		/// <summary>
		/// Depth-first search returning the first node whose Tag is the same reference as tag or
		/// reports Equals true. A node with a null Tag throws inside its own call, where the
		/// exception is caught, so that node and its subtree are skipped, unless tag is itself
		/// null, in which case the reference test matches first.
		/// </summary>
		private TreeNode FindNodeByTag(TreeNode tree, object tag)
		{
			try
			{
				if(tree.Tag == tag || tree.Tag.Equals(tag)) return tree;
				foreach(TreeNode tn in tree.Nodes)
				{
					TreeNode tv = FindNodeByTag(tn, tag);
					if(tv != null) return tv;
				}
			}
			catch {}
			return null;
		}

		/// <summary>
		/// Depth-first search for the first node tagged with an FTCircuit whose file_name equals
		/// the given name by ordinal comparison; an exception inside a subtree skips that subtree.
		/// </summary>
		private TreeNode FindCircuitNode(TreeNode tree, string file_name)
		{
			try
			{
				if(tree.Tag != null && tree.Tag is GalriVia.FTCircuit && ((GalriVia.FTCircuit)tree.Tag).file_name == file_name) return tree;
				foreach(TreeNode tn in tree.Nodes)
				{
					TreeNode tv = FindCircuitNode(tn, file_name);
					if(tv != null) return tv;
				}
			}
			catch {}
			return null;
		}

		/// <summary>
		/// Returns true as soon as it finds a long-tagged node under an FTCircuit-tagged parent
		/// whose ID no longer resolves through _f3e2_. Long-tagged nodes end their own branch,
		/// other nodes are searched recursively, and an exception inside a subtree makes that
		/// subtree report false.
		/// </summary>
		public bool _f187f_(TreeNode tree)
		{
			try
			{
				foreach(TreeNode tn in tree.Nodes)
				{
					if(tn.Tag != null && tn.Tag is long && tn.Parent != null && tn.Parent.Tag != null && tn.Parent.Tag is GalriVia.FTCircuit)
					{
						GalriVia.FTCircuit circ = (GalriVia.FTCircuit)tn.Parent.Tag;
						long id = (long)tn.Tag;
						if(circ._f3e2_(id) != null)
						{
							continue; // generated node represents an object that exists
						}
						else return true; // generated node represents an object that doesn't exist
					}
					if(_f187f_(tn)) return true; // check for missing nodes recursively
				}
			}
			catch {}
			return false;
		}


		/// <summary>
		/// Turns a list of items into TreeNodes, building each item's children first so they can be
		/// passed to the TreeNode constructor. A null list gives null and an empty list an empty
		/// array. An item that fails while its text or image is set is still added with its raw
		/// text and the children already built; any other failure returns null for the whole level.
		/// </summary>
		private TreeNode[] BuildTreeNodes(List<BrowserTreeItem> Tree, string file_name)
		{
			if(Tree == null) return null;
			try
			{
				List<TreeNode> list = new List<TreeNode>();
				if(Tree != null && Tree.Count > 0)
				{
					foreach(BrowserTreeItem tn in Tree) if(tn != null)
					{
						TreeNode[] res = BuildTreeNodes(tn.Nodes, file_name);
						TreeNode node;
						try
						{
							string node_text = tn.text;
							// Text is reduced by Path.GetFileName when it has no invalid path or
							// file-name character, or when the first one found is at index 0. So
							// on Windows "Connector: 3" keeps its form because ':' comes later,
							// while "\sub\A1" has '\' at index 0 and becomes "A1".
							if(node_text.IndexOfAny(Path.GetInvalidPathChars()) < 1 && node_text.IndexOfAny(Path.GetInvalidFileNameChars()) < 1) node_text = Path.GetFileName(node_text);
							// Only items with no child list get their text translated through
							// SharedResources.TransProg. Items with children, including an empty
							// child list, keep the shortened text.
							if(res != null) node = new TreeNode(node_text, res); else node = new TreeNode(GalriVia.SharedResources.TransProg(node_text));
							if(!String.IsNullOrEmpty(tn._f39f_) && tn._f39f_.ToLower().Contains(".circ")) node.ImageIndex = 2;
							else if(tn._f1830_ == GalriVia.FTObject.ObjectType.Connector) node.ImageIndex = 8;
							else if(tn._f1830_ == GalriVia.FTObject.ObjectType.Line)      node.ImageIndex = 9;
							else if(tn._f1830_ == GalriVia.FTObject.ObjectType.Terminal)  node.ImageIndex = 10;
							else node.ImageIndex = 6;
						}
						catch { node = new TreeNode(tn.text, res); }
						// With an image list present, category items and any other negative-ID
						// items get images 0 and 1 for the normal and selected states, and all
						// other items reuse their normal image when selected.
						if(image_list != null) if(tn.ID < 0)
						{
							node.ImageIndex = 0;
							node.SelectedImageIndex = 1;
						} else node.SelectedImageIndex = node.ImageIndex;
						node.ToolTipText = tn._f39f_;
						node.Tag = tn;
						list.Add(node);
					}
				}
				return list.ToArray();
			}
			catch {}
			return null;
		}

		/// <summary>
		/// Returns false as soon as any node's Tag is null or any other step throws, which makes
		/// UpdateProjectTree give up the merge and rebuild in full.
		/// </summary>
		private bool FillDictionary(TreeNode tree, Dictionary<string, TreeNode> dict)
		{
			try
			{
				// Keys are Tag strings. For BrowserTreeItem nodes these are the ID chains, and a later
				// duplicate key overwrites an earlier one.
				dict[tree.Tag.ToString()] = tree;
				foreach(TreeNode tn in tree.Nodes) if(!FillDictionary(tn, dict)) return false;
			}
			catch {return false;}
			return true;
		}

		/// <summary>
		/// Returns the node stored under key in the other tree's dictionary, or null when the key
		/// is absent.
		/// </summary>
		private TreeNode FindNode(TreeNode tree, string key, Dictionary<string, TreeNode> dict)
		{
			try
			{
				if(dict.ContainsKey(key)) return dict[key];
			}
			catch {}
			return null;
		}

		/// <summary>
		/// Walks t1 and looks up the node with the same Tag string in the other tree's dictionary.
		/// A found node's Text and ToolTipText are copied onto the t1 node and its children are
		/// visited. A node with no counterpart goes into missing, and its subtree is not visited.
		/// Returns false if any step throws.
		/// </summary>
		private bool MergeTree(TreeNode t1, TreeNode t2, Dictionary<string, TreeNode> dict, List<TreeNode> missing)
		{
			try
			{
				TreeNode tn2 = FindNode(t2, t1.Tag.ToString(), dict);
				if(tn2 != null)
				{
					if(t1.Text != tn2.Text) t1.Text = tn2.Text;
					if(t1.ToolTipText != tn2.ToolTipText) t1.ToolTipText = tn2.ToolTipText;
					foreach(TreeNode tn1 in t1.Nodes) if(!MergeTree(tn1, t2, dict, missing)) return false;
				}
				else missing.Add(t1);
			}
			catch {return false;}
			return true;
		}

		/// <summary>
		/// Sorts the components of one circuit into category dictionaries that UpdateProjectTree
		/// shares across all circuits. Every dictionary is keyed by object ID, so a later object
		/// with the same ID replaces an earlier one, except pages, which uses Add.
		/// </summary>
		private static void CollectObjects(GalriVia.FTCircuit circ,
			Dictionary<long, long> termimal_strip_ref,
			Dictionary<long, long> cable_bundle_ref,
			Dictionary<long, List<long>> sub_comp_refs,
			Dictionary<long, List<long>> sec_comp_refs,
			Dictionary<long, GalriVia.FTComponent> main_comps,
			Dictionary<long, GalriVia.FTComponent> sec_comps,
			Dictionary<long, GalriVia.FTComponent> sub_comps,
			Dictionary<long, GalriVia.FTComponent> terminal_strips,
			Dictionary<long, GalriVia.FTComponent> terminals,
			Dictionary<long, GalriVia.FTComponent> cable_bundles,
			Dictionary<long, GalriVia.FTComponent> cables,
			Dictionary<long, GalriVia.FTComponent> cross_ref_comps,
			Dictionary<long, GalriVia.FTComponent> pot_comps,
			Dictionary<long, GalriVia.FTConnector> connertors,
			Dictionary<long, GalriVia.FTLine> lines,
			Dictionary<long, GalriVia.FTCircuit> pages,
			Dictionary<string, List<long>> cross_ref_label_comps,
			Dictionary<string, List<long>> guids)
		{
			try
			{
				foreach(GalriVia.FTComponent comp in circ.Components) if(!comp._f2a36_)
				{
					// pages maps each collected component to its circuit. Add throws on an ID
					// already present, and the catch below then ends collection for the rest of
					// this circuit.
					pages.Add(comp.ID, circ);

					foreach(GalriVia.FTConnector conn in comp) if(conn.GraphProps.visible)
					{
						// Connectors and lines are taken only from visible connectors, and
						// components of type _e133_ still contribute their lines.
						if(comp.objectType != GalriVia.FTObject.ObjectType._e133_) connertors[conn.ID] = conn; // all except symbols
						if(conn.line != null)
						{
							lines[conn.line.ID] = conn.line;
						}
					}
					// The branches are exclusive and tried in this order, so each component lands
					// in at most one category. A component flagged _f26b9_ goes only into the
					// main, secondary or sub lists, whichever flag comes first, or into none.
					if(comp._f26b9_)
					{
						if(comp._f26ba_) main_comps[comp.ID] = comp;
						else if(comp._f26bb_)
						{
							sec_comps[comp.ID] = comp;
							// Secondary components are grouped under the main-component ID held in
							// _f2700_, which the Main components section uses to list them.
							if(!sec_comp_refs.ContainsKey(comp._f2700_)) sec_comp_refs[comp._f2700_] = new List<long>();
							sec_comp_refs[comp._f2700_].Add(comp.ID);
						}
						else if(comp._f26bc_)
						{
							sub_comps[comp.ID] = comp;
							// Sub components are grouped under the parent ID from
							// AutoDesignation._f801_; AddSubComponents reads these groups.
							if(!sub_comp_refs.ContainsKey(comp.AutoDesignation._f801_)) sub_comp_refs[comp.AutoDesignation._f801_] = new List<long>();
							sub_comp_refs[comp.AutoDesignation._f801_].Add(comp.ID);
						}
					}
					else if(comp.objectType == GalriVia.FTObject.ObjectType.TerminalStrip)
					{
						terminal_strips[comp.ID] = comp;
						// Each terminal ID above zero maps back to its strip's ID, so the
						// Terminals section can add a strip link; zero or negative IDs are
						// skipped.
						foreach(GalriVia.FTComponent._c13b_._c13c_ terminal in comp.TerminalStrip.terminals) if(terminal._f7c_ > 0) termimal_strip_ref[terminal._f7c_] = comp.ID;
					}
					else if(comp.objectType == GalriVia.FTObject.ObjectType.Terminal) terminals[comp.ID] = comp;
					else if(comp.objectType == GalriVia.FTObject.ObjectType._e139_)
					{
						cable_bundles[comp.ID] = comp;
						// Same reverse map for the cables inside a bundle, keyed by cable ID.
						foreach(GalriVia.FTComponent._c140_._c141_ cable in comp._e139_.cables) if(cable._f7c_ > 0) cable_bundle_ref[cable._f7c_] = comp.ID;
					}
					else if(comp.objectType == GalriVia.FTObject.ObjectType.Cable) cables[comp.ID] = comp;
					else if(comp.is_cross_reference_object || !String.IsNullOrEmpty(comp._f26c8_))
					{
						// A component counts as a cross-reference when it is flagged or has a
						// non-empty _f26c8_ label. Labelled ones are also grouped by label, so
						// components sharing a label can point at each other.
						cross_ref_comps[comp.ID] = comp;
						if(!String.IsNullOrEmpty(comp._f26c8_))
						{
							if(!cross_ref_label_comps.ContainsKey(comp._f26c8_)) cross_ref_label_comps[comp._f26c8_] = new List<long>();
							cross_ref_label_comps[comp._f26c8_].Add(comp.ID);
						}
					}
					else if(comp._f26ca_)
					{
						// Components flagged _f26ca_ are grouped by the attribute read with
						// FTConst._f2f92_; components sharing a non-empty value become each
						// other's targets in the Interruptions section.
						pot_comps[comp.ID] = comp;
						string guid = comp._f2650_(GalriVia.FTConst._f2f92_);
						if(!String.IsNullOrEmpty(guid))
						{
							if(!guids.ContainsKey(guid)) guids.Add(guid, new List<long>());
							guids[guid].Add(comp.ID);
						}
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Rebuilds the browser for the project, showing only the categories set in types and the
		/// items passing filter. Returns true when the displayed tree is current afterwards, and
		/// false when the project has no file name or tree or anything throws. A rebuild that gives
		/// the same tree leaves the control untouched; otherwise the new tree is merged or swapped
		/// in and SetChangedFlag(null) is called.
		/// </summary>
		public bool UpdateProjectTree(GalriVia.FTProject project, GalriVia.ComponentFilter types, string filter, ObjectBrowserWindow.SearchFlags search_options)
		{
			try
			{
				if(project.file_name != null && project.ProjectTree != null)
				{
					// Selection and top node are captured as Tag objects before anything is
					// replaced, so they can be found again by equality in the new nodes.
					object selected = SelectedNode == null ? null : SelectedNode.Tag;
					object top      = TopNode      == null ? null : TopNode.Tag;
					Hashtable expanded = new Hashtable();
					Dictionary<object, bool> matches = new Dictionary<object, bool>();
					// For BrowserTreeItem nodes the ID-chain string is stored, because the rebuilt nodes are
					// new objects. Other tags are stored as they are.
					foreach(TreeNode tn in this) if(tn.Tag != null && tn.IsExpanded) if(tn.Tag is BrowserTreeItem) expanded[((BrowserTreeItem)tn.Tag).Tag] = true; else expanded[tn.Tag] = true; // remember which nodes are expanded
					// The image list takes effect here, at the next update after _f18dd_.
					if(image_list != null) ImageList = image_list;
					Dictionary<long, long>   termimal_strip_ref = new Dictionary<long, long>(); // ref[terminal] = terminal_strip_ID
					Dictionary<long, long>   cable_bundle_ref   = new Dictionary<long, long>(); // ref[cable]    = cable_bundle_ID
					Dictionary<long, List<long>> sub_comp_refs  = new Dictionary<long, List<long>>();
					Dictionary<long, List<long>> sec_comp_refs  = new Dictionary<long, List<long>>();
					Dictionary<long, GalriVia.FTComponent> main_comps  = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent>   sec_comps  = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent>   sub_comps  = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent> terminal_strips = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent> terminals = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent> cable_bundles = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent> cables = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent>    cross_ref_comps   = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTComponent>    pot_comps  = new Dictionary<long, GalriVia.FTComponent>();
					Dictionary<long, GalriVia.FTConnector>    connertors = new Dictionary<long, GalriVia.FTConnector>();
					Dictionary<long, GalriVia.FTLine>         lines      = new Dictionary<long, GalriVia.FTLine>();
					Dictionary<long, GalriVia.FTCircuit>      pages      = new Dictionary<long, GalriVia.FTCircuit>();
					Dictionary<string, List<long>>         cross_ref_label_comps = new Dictionary<string, List<long>>();
					Dictionary<string, List<long>>         guids      = new Dictionary<string, List<long>>();
					// Root item carrying the project tree's ID. Each category item attaches to it
					// on construction, so category Tags read "<category ID>\t<project tree ID>".
					BrowserTreeItem nodes = new BrowserTreeItem (null, project.ProjectTree.ID, project.ProjectTree.text, project.file_name, GalriVia.FTObject.ObjectType.NA);
					// Scratch set of component IDs shared by the Main and Sub component sections
					// and cleared before each use.
					Dictionary<long, bool> done_components = new Dictionary<long, bool>();

					// Every circuit is collected before any category is built, so links between
					// components on different pages resolve through the shared dictionaries.
					foreach(GalriVia.FTCircuit circ in project.ProjectTree) CollectObjects(circ,
						termimal_strip_ref, cable_bundle_ref,
						sub_comp_refs, sec_comp_refs,
						main_comps, sec_comps, sub_comps,
						terminal_strips, terminals, cable_bundles, cables,
						cross_ref_comps, pot_comps, connertors, lines, pages,
						cross_ref_label_comps, guids);

					// Each category follows one pattern. A category item with a fixed negative ID
					// attaches to the root, and each entry is built detached with its link and
					// page children. The entry is attached only if Matches accepts it, and with a
					// non-empty filter its final Tag goes into matches so the path to it can be
					// expanded later.
					if((types & GalriVia.ComponentFilter.MainComponents) == GalriVia.ComponentFilter.MainComponents)      // main components
					{
						// The negative IDs keep category Tags apart from object IDs and make
						// BuildTreeNodes give these items images 0 and 1; each category uses a
						// different value.
						BrowserTreeItem main_node = new BrowserTreeItem (nodes, -1, "Main components", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in main_comps.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							BrowserTreeItem comp_node = new BrowserTreeItem (null, comp.ID, comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
							foreach(GalriVia.FTConnector conn in comp) if(conn.GraphProps.visible) new BrowserTreeItem (comp_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
							AddPageNode(comp_node, circ);
							// Each secondary symbol listed for this main component is added with
							// its page and its own sub components.
							if(sec_comp_refs.ContainsKey(comp.ID)) // component has secondary comps
							{
								foreach(long sec_id in sec_comp_refs[comp.ID]) if(!done_components.ContainsKey(comp.ID))
								{
									GalriVia.FTComponent sec_comp = sec_comps[sec_id];
									BrowserTreeItem ref_node = new BrowserTreeItem (comp_node, sec_comp.ID, "Secondary symbol: "+sec_comp.designation, sec_comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
									if(pages.ContainsKey(sec_comp.ID)) AddPageNode(ref_node, pages[sec_comp.ID]);
									AddSubComponents(sec_comp_refs, sec_comps, pages, done_components, sec_comp, ref_node);
								}
							}
							done_components.Clear();
							AddSubComponents(sub_comp_refs, sub_comps, pages, done_components, comp, comp_node);
							// The entry is attached only after all its children exist, so the Tag
							// recorded in matches already carries the category chain the displayed
							// node will have.
							if(comp_node.Matches(filter, search_options)) { main_node._f18ea_(comp_node); if(!String.IsNullOrEmpty(filter)) matches[comp_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.SecondarySymbols) == GalriVia.ComponentFilter.SecondarySymbols)  // secondary comps
					{
						BrowserTreeItem sec_node = new BrowserTreeItem (nodes, -256, "Secondary symbols", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in sec_comps.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							BrowserTreeItem comp_node = new BrowserTreeItem (null, comp.ID, comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
							foreach(GalriVia.FTConnector conn in comp) if(conn.GraphProps.visible) new BrowserTreeItem (comp_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
							AddPageNode(comp_node, circ);
							// A secondary symbol links back to its main component only when
							// _f2700_ is positive and that component was collected as a main
							// component.
							if(comp._f2700_ > 0 && main_comps.ContainsKey(comp._f2700_))
							{
								GalriVia.FTComponent main_comp = main_comps[comp._f2700_];
								if(main_comp != null)
								{
									BrowserTreeItem ref_node = new BrowserTreeItem (comp_node, main_comp.ID, "Main component: "+main_comp.designation, main_comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
									if(pages.ContainsKey(main_comp.ID)) AddPageNode(ref_node, pages[main_comp.ID]);
								}
							}
							if(comp_node.Matches(filter, search_options)) { sec_node._f18ea_(comp_node); if(!String.IsNullOrEmpty(filter)) matches[comp_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.SubComponents) == GalriVia.ComponentFilter.SubComponents)         // sub components
					{
						BrowserTreeItem sub_node = new BrowserTreeItem (nodes, -32, "Sub components", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in sub_comps.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							BrowserTreeItem comp_node = new BrowserTreeItem (null, comp.ID, comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
							foreach(GalriVia.FTConnector conn in comp) if(conn.GraphProps.visible) new BrowserTreeItem (comp_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
							AddPageNode(comp_node, circ);
							done_components.Clear();
							BrowserTreeItem sub_parent = comp_node;
							// Walks upward from the sub component's parent ID while that parent is
							// itself a sub component, nesting each one under the previous one;
							// done_components stops the walk when a parent repeats. Example: sub A
							// with parent B, and B with parent M, a main component, gives A, then
							// "Parent component: B", then "Main component: M" under B.
							long parent_id = comp.AutoDesignation._f801_;
							while(sub_comps.ContainsKey(parent_id))
							{
								if(done_components.ContainsKey(parent_id)) break;
								GalriVia.FTComponent parent_comp = sub_comps[parent_id];
								BrowserTreeItem ref_node = new BrowserTreeItem (sub_parent, parent_comp.ID, "Parent component: "+parent_comp.designation, parent_comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
								if(pages.ContainsKey(parent_comp.ID)) AddPageNode(ref_node, pages[parent_comp.ID]);
								done_components[parent_id] = true;
								parent_id = parent_comp.AutoDesignation._f801_;
								sub_parent = ref_node;
							}
							// parent_id now holds the first ID in the chain that is not a sub
							// component, or the repeated one, and it is linked only if it is a
							// main component.
							if(main_comps.ContainsKey(parent_id))
							{
								GalriVia.FTComponent main_comp = main_comps[parent_id];
								BrowserTreeItem ref_node = new BrowserTreeItem (sub_parent, main_comp.ID, "Main component: "+main_comp.designation, main_comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
								if(pages.ContainsKey(main_comp.ID)) AddPageNode(ref_node, pages[main_comp.ID]);
							}
							if(comp_node.Matches(filter, search_options)) { sub_node._f18ea_(comp_node); if(!String.IsNullOrEmpty(filter)) matches[comp_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.TerminalStrips) == GalriVia.ComponentFilter.TerminalStrips)       // terminal strips
					{
						BrowserTreeItem strips_node = new BrowserTreeItem (nodes, -4, "Terminal strips", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in terminal_strips.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							BrowserTreeItem strip_node = new BrowserTreeItem (null, comp.ID, comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.TerminalStrip);
							// Lists only terminals with a positive ID that were collected as
							// Terminal components, each with its page.
							foreach(GalriVia.FTComponent._c13b_._c13c_ terminal in comp.TerminalStrip.terminals) if(terminal._f7c_ > 0 && terminals.ContainsKey(terminal._f7c_))
							{
								BrowserTreeItem terminal_node = new BrowserTreeItem (strip_node, terminal._f7c_, "Terminal: "+terminal._f2a86_, terminal._f95_, GalriVia.FTObject.ObjectType.Terminal);
								if(pages.ContainsKey(terminal._f7c_)) AddPageNode(terminal_node, pages[terminal._f7c_]);
							}
							if(strip_node.Matches(filter, search_options)) { strips_node._f18ea_(strip_node); if(!String.IsNullOrEmpty(filter)) matches[strip_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.Terminals) == GalriVia.ComponentFilter.Terminals)                 // terminals
					{
						BrowserTreeItem terminals_node = new BrowserTreeItem (nodes, -2, "Terminals", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent terminal in terminals.Values)
						{
							GalriVia.FTCircuit circ = pages[terminal.ID];
							BrowserTreeItem terminal_node = new BrowserTreeItem (null, terminal.ID, terminal.designation, terminal.DKI.description, GalriVia.FTObject.ObjectType.Terminal);
							// A terminal lists its strip from the reverse map built in
							// CollectObjects. Its internal and external targets appear only when
							// their designations are non-empty.
							if(termimal_strip_ref.ContainsKey(terminal.ID)) new BrowserTreeItem (terminal_node, termimal_strip_ref[terminal.ID], "Terminal strip: "+terminal.Terminal._f2a81_, terminal.Terminal._f2a84_, GalriVia.FTObject.ObjectType.TerminalStrip);
							if(!String.IsNullOrEmpty(terminal.Terminal._f262f_)) new BrowserTreeItem (terminal_node, terminal.Terminal._f2630_, "Internal target: "+terminal.Terminal._f262f_, terminal.Terminal._f2631_, GalriVia.FTObject.ObjectType.Component);
							if(!String.IsNullOrEmpty(terminal.Terminal._f2635_)) new BrowserTreeItem (terminal_node, terminal.Terminal._f2636_, "External target: "+terminal.Terminal._f2635_, terminal.Terminal._f2637_, GalriVia.FTObject.ObjectType.Component);
							AddPageNode(terminal_node, circ);
							if(terminal_node.Matches(filter, search_options)) { terminals_node._f18ea_(terminal_node); if(!String.IsNullOrEmpty(filter)) matches[terminal_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.Cables) == GalriVia.ComponentFilter.Cables)                       // cables
					{
						BrowserTreeItem cables_node = new BrowserTreeItem (nodes, -512, "Cables", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent bundle in cable_bundles.Values)
						{
							GalriVia.FTCircuit circ = pages[bundle.ID];
							BrowserTreeItem bundle_node = new BrowserTreeItem (null, bundle.ID, bundle.designation, bundle.DKI.description, GalriVia.FTObject.ObjectType._e139_);
							// A bundle lists each of its cables that was collected as a Cable
							// component. The label counts the cable's wires, and each wire whose
							// line was collected becomes a child showing its end connectors.
							foreach(GalriVia.FTComponent._c140_._c141_ wire in bundle._e139_.cables) if(wire._f7c_ > 0 && cables.ContainsKey(wire._f7c_))
							{
								GalriVia.FTComponent cable = cables[wire._f7c_];
								int count = 0;
								if(cable != null && cable.Cable != null && cable.Cable.wires != null)
									count = cable.Cable.wires.Count;
								BrowserTreeItem cable_node = new BrowserTreeItem (bundle_node, wire._f7c_, "Cable Symbol: "+count.ToString()+" wires", wire._f95_, GalriVia.FTObject.ObjectType.Cable);
								if(count > 0)
								{
									foreach(GalriVia.FTComponent.CableData.CableWire wire_ref in cable.Cable.wires) if(lines.ContainsKey(wire_ref._f1045_))
									{
										GalriVia.FTLine wire_line = lines[wire_ref._f1045_];
										if(wire_line != null && wire_line.Wire != null)
										{
											GalriVia.FTConnector from = null;
											GalriVia.FTConnector to   = null;
											// An end connector is used only when its ID is among
											// the collected connectors and also appears in the
											// wire's matching ID list; otherwise that side's text
											// stays empty.
											if(wire_line.Wire._f263a_ != null && connertors.ContainsKey(wire_line.Wire._f2636_)) // from
											{
												foreach(long conn_id in wire_line.Wire._f263a_) if(wire_line.Wire._f2636_ == conn_id)
												{
													from = connertors[wire_line.Wire._f2636_]; break;
												}
											}
											if(wire_line.Wire._f2634_ != null && connertors.ContainsKey(wire_line.Wire._f2630_)) // to
											{
												foreach(long conn_id in wire_line.Wire._f2634_) if(wire_line.Wire._f2630_ == conn_id)
												{
													to = connertors[wire_line.Wire._f2630_]; break;
												}
											}
											string from_text = "";
											if(from != null)
											{
												if(from.component != null && from.component.designation != null) from_text = from.component.designation;
												if(from.designation != null) from_text += " : "+from.designation;
											}
											string to_text = "";
											if(to != null)
											{
												if(to.component != null && to.component.designation != null) to_text = to.component.designation;
												if(to.designation != null) to_text += " : "+to.designation;
											}
											string designation = "";
											if(wire_line.designation != null) designation = wire_line.designation+"  ";
											// Example: a line designated W1 from connector 1 of
											// -K1 to connector 2 of -X3 reads "Wire: W1  -K1 : 1
											// --> -X3 : 2"; with neither end found it reads "Wire:
											// W1   --> ".
											new BrowserTreeItem (cable_node, wire_ref._f1045_, "Wire: "+designation+from_text+" --> "+to_text, wire_ref._f2a8e_, GalriVia.FTObject.ObjectType.Line);
										}
									}
								}
								if(pages.ContainsKey(wire._f7c_)) AddPageNode(cable_node, pages[wire._f7c_]);
							}
							if(bundle_node.Matches(filter, search_options)) { cables_node._f18ea_(bundle_node); if(!String.IsNullOrEmpty(filter)) matches[bundle_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.Wires) == GalriVia.ComponentFilter.Wires)                         // wires (dynamic + connecting lines)
					{
						BrowserTreeItem wires_node = new BrowserTreeItem (nodes, -2048, "Wires", "", GalriVia.FTObject.ObjectType.NA);
						// Wires are read straight from every circuit, not from the collected
						// dictionaries, so hidden connectors and components skipped in
						// CollectObjects are included. Each qualifying connector makes its own
						// entry, so a line can appear once for each connector that reaches it.
						foreach(GalriVia.FTCircuit circ in project.ProjectTree)
						{
							foreach(GalriVia.FTComponent comp in circ.Components)
							{
								foreach(GalriVia.FTConnector conn in comp) if(conn.line != null && conn.line.display_in_tube_or_wiring_lists && conn.line._f263b_)
								{
									GalriVia.FTLine line = conn.line;
									BrowserTreeItem wire_node = new BrowserTreeItem (null, line.ID, line.designation, line.DKI.description, GalriVia.FTObject.ObjectType.Line);
									BrowserTreeItem conn_node = new BrowserTreeItem (wire_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
									BrowserTreeItem comp_node = new BrowserTreeItem (conn_node, comp.ID, "Component: "+comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
									AddPageNode(comp_node, circ);
									GalriVia.FTConnector conn2 = conn.connection;
									if(conn2 != null)
									{
										BrowserTreeItem conn2_node = new BrowserTreeItem (wire_node, conn2.ID, "Connector: "+conn2.designation, conn2._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
										GalriVia.FTComponent comp2 = conn2.component;
										if(comp2 != null)
										{
											BrowserTreeItem comp2_node = new BrowserTreeItem (conn2_node, comp2.ID, "Component: "+comp2.designation, comp2.DKI.description, GalriVia.FTObject.ObjectType.Component);
											if(pages.ContainsKey(conn2.component.ID)) AddPageNode(comp2_node, pages[conn2.component.ID]);
										}
									}
									if(wire_node.Matches(filter, search_options)) { wires_node._f18ea_(wire_node); if(!String.IsNullOrEmpty(filter)) matches[wire_node.Tag] = true; }
								}
							}
						}
					}
					if((types & GalriVia.ComponentFilter.CrossReferences) == GalriVia.ComponentFilter.CrossReferences)     // cross refs
					{
						BrowserTreeItem cross_refs_node = new BrowserTreeItem (nodes, -128, "Cross-references", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in cross_ref_comps.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							GalriVia.FTComponent ref_comp = comp;
							// For a group with two or more children, the reference text comes from
							// the component returned by _f29cd_; if that is null, to_ref and label
							// stay empty.
							if(comp.GroupChildren != null && comp.GroupChildren.Count >= 2) ref_comp = comp._f29cd_();
							string to_ref = "";
							string label  = "";
							if(ref_comp != null)
							{
								to_ref = ref_comp.GetAttributeValue("Reference");
								label  = ref_comp.GetAttributeValue("Label");
								// The first text-box line replaces the Reference attribute when
								// that attribute is empty or the text box's _f2775_ flag is off.
								// With no text box or no lines, the result is empty.
								if(String.IsNullOrEmpty(to_ref) || (ref_comp.GraphProps.text_box != null && !ref_comp.GraphProps.text_box._f2775_)) to_ref = ref_comp.GraphProps.text_box == null || ref_comp.GraphProps.text_box.Lines == null || ref_comp.GraphProps.text_box.Lines.Length <= 0 ? "" : ref_comp.GraphProps.text_box.Lines[0];
							}
							BrowserTreeItem cross_ref_node = new BrowserTreeItem (null, comp.ID, to_ref, label, GalriVia.FTObject.ObjectType.NA);
							GalriVia.FTComponent[] dest_comps = null;
							// Components sharing the same label become the targets, looked up in
							// cross_ref_comps. The list includes this component, which is skipped
							// below.
							if(!String.IsNullOrEmpty(comp._f26c8_) && cross_ref_label_comps.ContainsKey(comp._f26c8_))
							{
								int count = cross_ref_label_comps[comp._f26c8_].Count;
								dest_comps = new GalriVia.FTComponent[count];
								for(int i = 0; i < count; i++) dest_comps[i] = cross_ref_comps[cross_ref_label_comps[comp._f26c8_][i]];
							}
							if(dest_comps == null)
							{
								try
								{
									// Without a label group, targets are resolved by
									// FTCircuit._fb58_, from the text box's _f276c_ value if
									// present and otherwise from to_ref. A failure leaves
									// dest_comps null, and the entry then gets only its page
									// child.
									if(ref_comp.GraphProps.text_box != null && ref_comp.GraphProps.text_box._f276c_ != null) dest_comps = GalriVia.FTCircuit._fb58_(ref_comp.GraphProps.text_box._f276c_, circ, project); // multiple texts
									else dest_comps = GalriVia.FTCircuit._fb58_(to_ref, circ, project);
								}
								catch {}
							}
							if(dest_comps != null)
							{
								foreach(GalriVia.FTComponent dest_comp in dest_comps) if(dest_comp != null && comp != dest_comp)
								{
									BrowserTreeItem target_node = new BrowserTreeItem (cross_ref_node, dest_comp.ID, "Target: "+to_ref, label, GalriVia.FTObject.ObjectType.TerminalStrip);
									if(pages.ContainsKey(target_node.ID)) AddPageNode(target_node, pages[target_node.ID]);
								}
							}
							AddPageNode(cross_ref_node, circ);
							if(cross_ref_node.Matches(filter, search_options)) { cross_refs_node._f18ea_(cross_ref_node); if(!String.IsNullOrEmpty(filter)) matches[cross_ref_node.Tag] = true; }
						}
					}
					if((types & GalriVia.ComponentFilter.Interruptions) == GalriVia.ComponentFilter.Interruptions)         // interruptions
					{
						BrowserTreeItem interruptions_node = new BrowserTreeItem (nodes, -64, "Interruptions", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTComponent comp in pot_comps.Values)
						{
							GalriVia.FTCircuit circ = pages[comp.ID];
							// Components without a value for the _f2f92_ attribute are left out
							// entirely, before any filtering.
							string guid = comp._f2650_(GalriVia.FTConst._f2f92_);
							if(!String.IsNullOrEmpty(guid))
							{
								BrowserTreeItem interruption_node = new BrowserTreeItem (null, comp.ID, comp.GetAttributeValue(GalriVia.FTConst._f2f90_), comp.GetAttributeValue(GalriVia.FTConst._f2f92_), GalriVia.FTObject.ObjectType.NA);
								if(guids.ContainsKey(guid))
								{
									// Every other component sharing the value becomes a Target
									// child with its page.
									foreach(long target_id in guids[guid]) if(target_id != comp.ID)
									{
										GalriVia.FTComponent target_comp = pot_comps[target_id];
										BrowserTreeItem target_node = new BrowserTreeItem (interruption_node, target_comp.ID, "Target: "+target_comp.GetAttributeValue(GalriVia.FTConst._f2f90_), target_comp.GetAttributeValue(GalriVia.FTConst._f2f92_), GalriVia.FTObject.ObjectType.TerminalStrip);
										if(pages.ContainsKey(target_node.ID)) AddPageNode(target_node, pages[target_node.ID]);
									}
								}
								AddPageNode(interruption_node, circ);
								if(interruption_node.Matches(filter, search_options)) { interruptions_node._f18ea_(interruption_node); if(!String.IsNullOrEmpty(filter)) matches[interruption_node.Tag] = true; }
							}
						}
					}
					if((types & GalriVia.ComponentFilter.Connectors) == GalriVia.ComponentFilter.Connectors)               // connectors
					{
						BrowserTreeItem connectors_node = new BrowserTreeItem (nodes, -8, "Connectors", "", GalriVia.FTObject.ObjectType.NA);
						// Uses the collected connectors, so only visible ones not on _e133_
						// components appear, and a connector whose component has no recorded page
						// is skipped.
						foreach(GalriVia.FTConnector conn in connertors.Values) if(conn.GraphProps.visible)
						{
							GalriVia.FTComponent comp = conn.component;
							if(comp != null && pages.ContainsKey(comp.ID))
							{
								GalriVia.FTCircuit circ = pages[comp.ID];
								BrowserTreeItem conn_node = new BrowserTreeItem (null, conn.ID, conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
								new BrowserTreeItem (conn_node, comp.ID, "Component: "+comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
								GalriVia.FTConnector conn2 = conn.connection;
								if(conn2 != null)
								{
									new BrowserTreeItem (conn_node, conn2.ID, "Connection: "+conn2.designation, conn2._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
									// When there is a connected counterpart, the line is taken
									// from this connector, or else from the counterpart.
									GalriVia.FTLine line = conn.line != null ? conn.line : conn2.line;
									if(line != null) new BrowserTreeItem (conn_node, line.ID, "Line: "+line.designation, line.DKI.description, GalriVia.FTObject.ObjectType.Line);
								}
								AddPageNode(conn_node, circ);
								if(conn_node.Matches(filter, search_options)) { connectors_node._f18ea_(conn_node); if(!String.IsNullOrEmpty(filter)) matches[conn_node.Tag] = true; }
							}
						}
					}
					if((types & GalriVia.ComponentFilter.Lines) == GalriVia.ComponentFilter.Lines)                         // lines
					{
						BrowserTreeItem lines_node = new BrowserTreeItem (nodes, -16, "Lines", "", GalriVia.FTObject.ObjectType.NA);
						// Lists every connector that has a line, with no visibility or flag test,
						// so each line appears once for each connector attached to it.
						foreach(GalriVia.FTCircuit circ in project.ProjectTree)
						{
							foreach(GalriVia.FTComponent comp in circ.Components)
							{
								foreach(GalriVia.FTConnector conn in comp)
								{
									if(conn.line != null)
									{
										GalriVia.FTLine line = conn.line;
										BrowserTreeItem line_node = new BrowserTreeItem (null, line.ID, line.designation, line.DKI.description, GalriVia.FTObject.ObjectType.Line);
										BrowserTreeItem conn_node = new BrowserTreeItem (line_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
										BrowserTreeItem comp_node = new BrowserTreeItem (conn_node, comp.ID, "Component: "+comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
										AddPageNode(comp_node, circ);
										GalriVia.FTConnector conn2 = conn.connection;
										if(conn2 != null)
										{
											BrowserTreeItem conn2_node = new BrowserTreeItem (line_node, conn2.ID, "Connector: "+conn2.designation, conn2._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
											GalriVia.FTComponent comp2 = conn2.component;
											if(comp2 != null)
											{
												BrowserTreeItem comp2_node = new BrowserTreeItem (conn2_node, conn2.component.ID, "Component: "+conn2.component.designation, conn2.component.DKI.description, GalriVia.FTObject.ObjectType.Component);
												if(pages.ContainsKey(conn2.component.ID)) AddPageNode(comp2_node, pages[conn2.component.ID]);
											}
										}
										if(line_node.Matches(filter, search_options)) { lines_node._f18ea_(line_node); if(!String.IsNullOrEmpty(filter)) matches[line_node.Tag] = true; }
									}
								}
							}
						}
					}
					if((types & GalriVia.ComponentFilter.Tubes) == GalriVia.ComponentFilter.Tubes)                         // tubes
					{
						BrowserTreeItem tubes_node = new BrowserTreeItem (nodes, -1024, "Tubes", "", GalriVia.FTObject.ObjectType.NA);
						foreach(GalriVia.FTCircuit circ in project.ProjectTree)
						{
							foreach(GalriVia.FTComponent comp in circ.Components)
							{
								// Same shape as the Wires section but selects lines flagged
								// _f263e_ instead of _f263b_.
								foreach(GalriVia.FTConnector conn in comp) if(conn.line != null && conn.line.display_in_tube_or_wiring_lists && conn.line._f263e_)
								{
									GalriVia.FTLine line = conn.line;
									BrowserTreeItem tube_node = new BrowserTreeItem (null, line.ID, line.designation, line.DKI.description, GalriVia.FTObject.ObjectType.Line);
									BrowserTreeItem conn_node = new BrowserTreeItem (tube_node, conn.ID, "Connector: "+conn.designation, conn._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
									BrowserTreeItem comp_node = new BrowserTreeItem (conn_node, comp.ID, "Component: "+comp.designation, comp.DKI.description, GalriVia.FTObject.ObjectType.Component);
									AddPageNode(comp_node, circ);
									GalriVia.FTConnector conn2 = conn.connection;
									if(conn2 != null)
									{
										BrowserTreeItem conn2_node = new BrowserTreeItem (tube_node, conn2.ID, "Connector: "+conn2.designation, conn2._f1d51_.ToString(), GalriVia.FTObject.ObjectType.Connector);
										GalriVia.FTComponent comp2 = conn2.component;
										if(comp2 != null)
										{
											BrowserTreeItem comp2_node = new BrowserTreeItem (conn2_node, conn2.component.ID, "Component: "+conn2.component.designation, conn2.component.DKI.description, GalriVia.FTObject.ObjectType.Component);
											if(pages.ContainsKey(conn2.component.ID)) AddPageNode(comp2_node, pages[conn2.component.ID]);
										}
									}
									if(tube_node.Matches(filter, search_options)) { tubes_node._f18ea_(tube_node); if(!String.IsNullOrEmpty(filter)) matches[tube_node.Tag] = true; }
								}
							}
						}
					}
					// Sorts the entries inside each category; the categories keep the order in
					// which they were created above.
					if(nodes.Nodes != null) foreach(BrowserTreeItem tn in nodes.Nodes) tn._f18ef_(true);		// sort all nodes, recursively
					// Runs at most twice. A failed merge clears the control and continues, and the
					// second pass, finding no root, goes straight to the full rebuild.
					while(true)
					{
						TreeNode[] tree = BuildTreeNodes(nodes.Nodes, project.file_name);
						// The root shows _f21ff_ when it is non-empty, otherwise the project
						// file's name without its directory.
						string root_text = project.ProjectTree._f21ff_ != null && project.ProjectTree._f21ff_.Length > 0 ? project.ProjectTree._f21ff_ : Path.GetFileName(project.file_name);
						TreeNode tn0; if(tree != null) tn0 = new TreeNode(root_text, tree); else tn0 = new TreeNode(root_text);
						if(image_list != null)
						{
							tn0.ImageIndex = 0;
							if(tree != null) tn0.SelectedImageIndex = 1;
						}
						tn0.ToolTipText = project.file_name;
						tn0.Tag = project;
						// An equal tree returns before SuspendLayout, so nothing is redrawn and
						// the changed flag is not touched.
						if(Nodes.Count >= 1 && GalriVia.FTCompare.ProjectTreeEqual(Nodes[0], tn0)) return true; // nothing changed
						this.SuspendLayout();
						// A merge is tried only when the displayed root has as many category
						// children as the new one; otherwise the whole tree is replaced.
						if(Nodes.Count > 0 && Nodes[0].Nodes != null && Nodes[0].Nodes.Count == tn0.Nodes.Count) // root node children count
						{
							bool merged = false;
							try
							{
								Dictionary<string, TreeNode> tree1_dict = new Dictionary<string, TreeNode>();
								Dictionary<string, TreeNode> tree2_dict = new Dictionary<string, TreeNode>();
								// Both trees are indexed by Tag string, so nodes can be paired
								// whatever their position.
								if(FillDictionary(Nodes[0], tree1_dict) && FillDictionary(tn0, tree2_dict))
								{
									List<TreeNode> removed = new List<TreeNode>();
									// The first pass walks the displayed tree: matching nodes take
									// the new text and tooltip, and nodes with no counterpart in
									// the new tree are collected for removal.
									if(MergeTree(Nodes[0], tn0, tree2_dict, removed))
									{
										if(removed.Count > 0) // delete unnecessary nodes
										{
											foreach(TreeNode tn in removed) Nodes.Remove(tn);
										}
										List<TreeNode> added = new List<TreeNode>();
										// The second pass walks the new tree against the old index
										// and collects nodes missing from the displayed tree for
										// insertion; text copied back from old nodes already holds
										// the new values.
										if(MergeTree(tn0, Nodes[0], tree1_dict, added))
										{
											merged = true;
											if(added.Count > 0) // insert new nodes
											{
												foreach(TreeNode tn2 in added)
												{
													// The insertion parent is the displayed node with
													// the same Tag as the new node's parent. A key that
													// is not there throws, and the catch below turns the
													// merge into a full rebuild.
													TreeNode tn1_parent = tree1_dict[tn2.Parent.Tag.ToString()];
													if(tn1_parent != null)
													{
														// A new node goes right after the displayed
														// counterpart of its previous sibling, or first if
														// it has none. Example: for new children A, B, C
														// where only B is new and A sits at index 0, B is
														// inserted at index 1. If the previous sibling has
														// no counterpart, as with two adjacent new nodes,
														// the merge is abandoned.
														int index = 0;
														if(tn2.PrevNode != null)
														{
															if(!tree1_dict.ContainsKey(tn2.PrevNode.Tag.ToString())) { merged = false; break; }
															TreeNode tn1 = tree1_dict[tn2.PrevNode.Tag.ToString()];
															index = tn1.Index+1;
														}
														tn1_parent.Nodes.Insert(index, tn2);
													}
												}
											}
											if(merged)
											{
												// After a successful merge, every node whose item
												// Tag was recorded as a match is expanded together
												// with all its ancestors, and other nodes keep their
												// current state.
												foreach(TreeNode tn1 in this) if(tn1.Tag is BrowserTreeItem && matches.ContainsKey(((BrowserTreeItem)tn1.Tag).Tag))
													for(TreeNode tn2 = tn1; tn2 != null; tn2 = tn2.Parent) tn2.Expand();
											}
										}
									}
								}
							}
							catch { merged = false; }
							// A merge keeps the existing nodes, so selection, scroll position and
							// expansion need no restoring.
							if(merged)
							{
								this.ResumeLayout();
								project.SetChangedFlag(null);
								return true;
							}
							Nodes.Clear();
							continue;
						}
						// Full replacement: the displayed tree is discarded and the new root
						// added, then selection, expansion and top node are restored from the
						// values captured at the start.
						Nodes.Clear();
						Nodes.Add(tn0);
						// The saved tag is matched by equality, so an item with the same ID chain,
						// or the same project or circuit object, is found. A circuit tag falls
						// back to its file name, and otherwise the root is selected.
						TreeNode tn2a = FindNodeByTag(Nodes[0], selected);
						if(tn2a != null) SelectedNode = tn2a;
						else
						{
							if(selected is GalriVia.FTCircuit) tn2a = FindCircuitNode(Nodes[0], ((GalriVia.FTCircuit)selected).file_name);
							if(tn2a != null) SelectedNode = tn2a;
							else SelectedNode = Nodes[0];
						}
						// With nothing previously expanded and no filter hits, only the root is
						// opened.
						if(expanded.Count < 1 && matches.Count < 1)
						{
							CollapseAll();
							Nodes[0].Expand();
						}
						else
						{
							// Enumeration is pre-order, so each parent's state is decided before
							// its children; a match further down then expands the whole chain
							// above it, and no later step collapses it. Expanded entries are
							// looked up both by the tag object and by the item's ID-chain string.
							foreach(TreeNode tn2b in this) if(tn2b.Tag is BrowserTreeItem && matches.ContainsKey(((BrowserTreeItem)tn2b.Tag).Tag))
							{
								for(TreeNode tn2c = tn2b; tn2c != null; tn2c = tn2c.Parent) tn2c.Expand();
							}
							else if(tn2b == SelectedNode || (tn2b.Tag != null && (expanded.ContainsKey(tn2b.Tag) || (tn2b.Tag is BrowserTreeItem && expanded.ContainsKey(((BrowserTreeItem)tn2b.Tag).Tag))))) tn2b.Expand();
							else tn2b.Collapse();
						}
						// The previous top node is restored the same way as the selection, falling
						// back to the root.
						TreeNode tn2d = FindNodeByTag(Nodes[0], top);
						if(tn2d != null) TopNode = tn2d;
						else
						{
							if(top is GalriVia.FTCircuit) tn2d = FindCircuitNode(Nodes[0], ((GalriVia.FTCircuit)top).file_name);
							if(tn2d != null) TopNode = tn2d;
							else TopNode = Nodes[0];
						}
						this.ResumeLayout();
						project.SetChangedFlag(null);
						break;
					}
					return true;
				}
			}
			catch {}
			// Any exception during the update ends here and reports false.
			return false;
		}

		/// <summary>
		/// Adds a Page child with the circuit's ID, _f2105_ in its text and the circuit file name
		/// as its tooltip, unless the circuit's _f200a_ flag is set. A file name containing ".circ"
		/// gives the child image 2 in BuildTreeNodes.
		/// </summary>
		private static void AddPageNode(BrowserTreeItem node, GalriVia.FTCircuit circ)
		{
			if(!circ._f200a_) new BrowserTreeItem (node, circ.ID, "Page: "+circ._f2105_, circ.file_name, GalriVia.FTObject.ObjectType.NA);
		}

		/// <summary>
		/// Adds every sub component grouped under comp's ID as a "Sub component" child with its
		/// page, then recurses so that deeper levels nest under each sub component.
		/// </summary>
		private static void AddSubComponents(Dictionary<long, List<long>> sub_comp_refs, Dictionary<long, GalriVia.FTComponent> sub_comps, Dictionary<long, GalriVia.FTCircuit> pages, Dictionary<long, bool> done_components, GalriVia.FTComponent comp, BrowserTreeItem node)
		{
			if(sub_comp_refs.ContainsKey(comp.ID))
			{
				foreach(long ID in sub_comp_refs[comp.ID])
				{
					GalriVia.FTComponent sub = sub_comps[ID];
					BrowserTreeItem sub_node = new BrowserTreeItem (node, sub.ID, "Sub component: "+sub.designation, sub.DKI.description, GalriVia.FTObject.ObjectType.Component);
					if(pages.ContainsKey(sub.ID)) AddPageNode(sub_node, pages[sub.ID]);
					AddSubComponents(sub_comp_refs, sub_comps, pages, done_components, sub, sub_node);
				}
			}
		}

		/// <summary>
		/// Selects the circuit node whose file name equals text and reports whether one was found;
		/// the search starts at the first root node, which must exist.
		/// </summary>
		public bool _f1902_(string text)
		{
			TreeNode tn = FindCircuitNode(Nodes[0], text);
			if(tn != null) { SelectedNode = tn; return true; }
			return false;
		}
	}
}
