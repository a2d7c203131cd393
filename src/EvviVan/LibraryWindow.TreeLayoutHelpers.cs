using System.Collections;
using System.Drawing;
using System.IO;
using GalriVia;

namespace EvviVan
{
	// Helpers that TabbedWindow.cs (the library panel's commands and mouse handlers) calls by
	// name, written in this object model.
	public partial class LibraryWindow
	{
		/// <summary>
		/// The command behind FitView (_f72e_, the "rename" item of the tab menu): the root node of
		/// the shown project is renamed (EditTreeNode), which renames its tab as well.
		/// </summary>
		private void DoFitPageView(FTTreeNode tree)
		{
			EditTreeNode(tree);
		}

		/// <summary>
		/// Fits the previews of the tree's circuits to their cells anew: the cached bitmaps are
		/// dropped, and the next paint scales each circuit into its cell again.
		/// </summary>
		private void ZoomTreeCircuitsInternal(FTTreeNode tree)
		{
			_f751_(tree);
		}

		/// <summary>
		/// The first circuit (not being dragged) in the row of the point that lies right of it;
		/// null when the point is past the last circuit of its row.
		/// </summary>
		private FTCircuit GetRightCircuitAtPos(Point point, FTTreeNode tree)
		{
			if (tree == null)
				return null;
			foreach (FTCircuit circuit in (IEnumerable)tree)
			{
				Rectangle r = circuit.CircuitGraphics.draw_rect;
				if (circuit.CircuitGraphics.visible && circuit.CircuitGraphics.state != Selected &&
					point.Y >= r.Top && point.Y < r.Bottom && r.Left >= point.X)
					return circuit;
			}
			return null;
		}

		/// <summary>The open project of the main window whose tree is, or holds, the tree.</summary>
		private FTProject FindProjectForTree(FTTreeNode tree)
		{
			foreach (FTProject prj in ParentWnd.Projects)
				if (prj != null && prj.ProjectTree != null && (prj.ProjectTree == tree || prj.ProjectTree._f3282_(tree, true)))
					return prj;
			return null;
		}

		/// <summary>A circuit file name "prefix1.ct", "prefix2.ct", ... not yet used in the folder.</summary>
		private static string GetUniqueFileName(string prefix, string folder)
		{
			if (folder == null)
				folder = "";
			for (int i = 1; ; i++)
			{
				string file = Path.Combine(folder, prefix + i + ".ct");
				if (!File.Exists(file))
					return file;
			}
		}
	}
}
