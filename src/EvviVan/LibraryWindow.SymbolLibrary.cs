using System;
using System.Collections;
using System.IO;
using System.Linq;
using GalriVia;

namespace EvviVan
{
	// Library-window members that Program.cs, LibraryWindow*.cs, FD_FluidDraw.cs and the main window
	// call without a body in this object model.
	public partial class LibraryWindow
	{
		/// <summary>
		/// The circuit of a symbol of the loaded libraries (_f6ca_, the second library in
		/// _f6cb_ or _f6cc_, then the libraries of the window's tabs, _f719_), found by its name:
		/// a library circuit keeps the symbol name as its file name (see LibraryWindow.TreePaintAndMouse.cs), else the
		/// main component's DKI symbol name. null when none.
		/// </summary>
		public FTCircuit _f74f_(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			foreach (FTProject prj in new FTProject[] { _f6ca_, _f6cb_, _f6cc_ }.Concat(_f719_() ?? new FTProject[0]))
			{
				if (prj == null || prj.ProjectTree == null)
					continue;
				FTCircuit circ = FindSymbol(name, prj.ProjectTree);
				if (circ != null)
					return circ;
			}
			return null;
		}

		private static FTCircuit FindSymbol(string name, FTTreeNode tree)
		{
			foreach (FTCircuit circ in (IEnumerable)tree)
			{
				if (circ == null)
					continue;
				if (!string.IsNullOrEmpty(circ.file_name) &&
					string.Equals(Path.GetFileNameWithoutExtension(circ.file_name), name, StringComparison.OrdinalIgnoreCase))
					return circ;
				if (circ.Components != null)
					foreach (FTComponent comp in circ.Components)
						if (comp.GroupParent == null && comp.DKI != null && comp.DKI.sym_name == name)
							return circ;
			}
			return null;
		}

		/// <summary>
		/// Removes the symbol named name from the library tree; with a folder path only from that
		/// folder (the node texts from the root's on, as Path.Combine builds it; FTTreeNode.FindFolder).
		/// </summary>
		private static void _f74b_(string name, FTTreeNode tree, string folder)
		{
			if (tree == null || string.IsNullOrEmpty(name))
				return;
			FTTreeNode node = folder == null ? tree : tree.FindFolder(folder, tree.text);
			if (node == null)
				return;
			FTCircuit circ = FindSymbol(name, node);
			if (circ != null)
				node._f3285_(circ);
		}

		/// <summary>Adds the symbol circuit to the folder at the path (or to the root).</summary>
		private static void _f74d_(FTCircuit circ, FTTreeNode tree, string folder)
		{
			if (circ == null)
				return;
			FTTreeNode node = tree.FindFolder(folder, tree.text) ?? tree;
			node.AddComponent(circ);
		}

		/// <summary>Puts the symbol circuit in the place of the symbol named name, else adds it to the root.</summary>
		private static void _f74e_(string name, FTTreeNode tree, FTCircuit circ)
		{
			if (tree == null || circ == null)
				return;
			FTCircuit old_circ = FindSymbol(name, tree);
			FTTreeNode node = old_circ != null ? tree._f3255_(old_circ) : null;
			if (node != null && node.Circuits != null)
			{
				int index = node.Circuits.IndexOf(old_circ);
				node.Circuits[index] = circ;
			}
			else
				tree.AddComponent(circ);
		}

		/// <summary>
		/// Drops the cached preview bitmaps of the circuits of the tree, so the next paint draws
		/// them anew (after loading or a change of language), and repaints.
		/// </summary>
		private void _f751_(FTTreeNode tree)
		{
			if (tree == null)
				return;
			foreach (FTCircuit circ in (IEnumerable)tree)
			{
				if (circ == null || circ.CircuitGraphics == null || circ.CircuitGraphics.bmp == null)
					continue;
				circ.CircuitGraphics.bmp.Dispose();
				circ.CircuitGraphics.bmp = null;
			}
			_f7f0_.Invalidate();
		}

		/// <summary>
		/// Shows the tree after circuits were added to it: the panel is laid out anew in its next
		/// paint (which also sets the scroll range), and the commands follow.
		/// </summary>
		private void _f743_(FTTreeNode tree)
		{
			if (tree == null)
				return;
			_f7f0_.Invalidate();
			ParentWnd.CheckCurrentMenuCommands();
		}

		/// <summary>Sorts the folders of the tree by name (FTTreeNode.ByName), at every level.</summary>
		private void _f744_(FTTreeNode tree)
		{
			if (tree == null || tree.Children == null)
				return;
			tree.Children.Sort(new FTTreeNode.ByName());
			foreach (FTTreeNode child in tree.Children)
				_f744_(child);
		}

		/// <summary>
		/// Closing the second symbol library (sym5): while its folders are shown inside the
		/// standard library they are taken out again, and the library is forgotten.
		/// </summary>
		private void _f7cf_(FTProject p)
		{
			if (p == null)
				return;
			if (p == _f6cc_)
			{
				if (_f6ca_ != null && _f6ca_.ProjectTree != null && _f6ca_.ProjectTree.Children != null && p.ProjectTree.Children != null)
					foreach (FTTreeNode node in p.ProjectTree.Children)
						_f6ca_.ProjectTree.Children.Remove(node);
				_f6cc_ = null;
			}
			else if (p == _f6cb_)
				_f6cb_ = null;
		}
	}
}
