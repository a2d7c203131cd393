/*
 * Gives the library window a second set of member names. Each short-named property, constant or
 * method forwards to its readable counterpart, passing arguments through and returning its result
 * unchanged. The file also holds the circuit hit test used while boxes are dragged, which walks
 * the project tree depth-first, and the gathering of circuits in the Selected state.
 */
using GalriVia;

namespace EvviVan
{
	// The library window's pieces name these members in two ways; each pair is one member.
	public partial class LibraryWindow
	{
		/// <summary>
		/// These are read-only, so the state values cannot be reassigned through the short names.
		/// </summary>
		private FTComponent.ComponentGraphics.State _f6c4_ { get { return Hilited; } }
		private FTComponent.ComponentGraphics.State _f6c5_ { get { return Flashing; } }
		/// <summary>
		/// This is the only read-write alias, and setting it replaces toolTipWnd itself.
		/// </summary>
		private ToolTipWnd _f6c6_ { get { return toolTipWnd; } set { toolTipWnd = value; } }
		/// <summary>
		/// This is a compile-time constant equal to ZOOM_OPERATOR_MAX.
		/// </summary>
		private const int _f6c7_ = ZOOM_OPERATOR_MAX;
			// Methods and handlers that Program.cs and TabbedWindow.cs carry under readable names.
		private void _f718_(object sender, System.EventArgs e) { Program_Load(sender, e); }
		private void _f70c_(string path, ref int file_count, int max_files) { CountFiles(path, ref file_count, max_files); }
		private void _f70f_(object sender, System.ComponentModel.DoWorkEventArgs e) { LoadWorker_DoWork(sender, e); }
		private void _f710_(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) { LoadWorker_RunWorkerCompleted(sender, e); }
		private FTProject _f711_(string path, bool show_progress_bar, System.ComponentModel.BackgroundWorker worker) { return LoadDirectory(path, show_progress_bar, worker); }
		private void _f32e_(System.Windows.Forms.Cursor cur) { UpdateCursor(cur); }
		private static void _f6fd_(string upd_path, FTProject sym_tree, System.Collections.Generic.Dictionary<string, _c1a0_> specs, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> sym_texts) { ApplySymbolUpdates(upd_path, sym_tree, specs, sym_texts); }
		private void _f703_(FTProject prj, System.Collections.Generic.Dictionary<string, _c1a0_> specs) { ApplySymbolSpecification(prj, specs); }
		public FTProject _f71b_(string file_name) { return OpenProject(file_name); }
		public bool _f722_(bool just_check) { return CloseSelectedProject(just_check); }
		public bool _f72a_(FTProject prj) { return SelectProject(prj); }
		/// <summary>
		/// This overload mirrors SelectProject. The argument type picks the overload, and the
		/// return type differs from the FTProject form (bool versus FTProject).
		/// </summary>
		public FTProject _f72a_(FTTreeNode node) { return SelectProject(node); }
		public FTProject _f72d_(string file_name) { return FindProjectByName(file_name); }
		public FTProject _f725_(string file_name) { return SelectProjectByFile(file_name); }
		public FTProject[] _f719_() { return GetProjects(); }
		/// <summary>
		/// This overload mirrors the three-argument OpenProject and is chosen by its argument
		/// types.
		/// </summary>
		public FTProject _f71b_(FTTreeNode sym_node, string tooltip_text, bool is_sym_project) { return OpenProject(sym_node, tooltip_text, is_sym_project); }
		public FTProject _f723_() { return GetSelectedProject(); }
		public FTProject[] _f728_() { return GetNoInsertProjects(); }
		public FTProject _f72c_(FTTreeNode node) { return GetSelectedProject(node); }
		public bool _f72e_(bool just_check) { return FitView(just_check); }
		public bool _f72f_(bool just_check) { return ZoomToFit(just_check); }
		public void _f731_(FTCircuit dest_circ) { DisplayOnlyOneCircuit(dest_circ); }
		public void _f734_(long connectionId) { SelectCircuit(connectionId); }
		public bool _f79a_(string identCode) { return IsVariantCode(identCode); }
		public void _f7a2_() { RefreshView(); }
		private void _f79e_(object sender, System.EventArgs e) { FD_FluidDraw_VisibleChanged(sender, e); }
		private void _f7a0_(object sender, System.EventArgs e) { FD_FluidDraw_Click(sender, e); }
		private void _f7a1_(object sender, System.EventArgs e) { FD_FluidDraw_VisibleChanged_1(sender, e); }
		private void _f7e4_(object sender, System.EventArgs e) { MenuItemShowAllSymbols_CheckedChanged(sender, e); }
		private void _f7e5_(object sender, System.EventArgs e) { MenuItemKeepOnTop_Click(sender, e); }
		private void _f7e6_(object sender, System.EventArgs e) { MenuItemHelp_Click(sender, e); }
		public void _f306_(FTCircuit.ComponentList<FTComponent> list, System.Drawing.Point offset, double old_basic_unit) { BeginDrag(list, offset, old_basic_unit); }
		private void _f7c9_(object sender, System.EventArgs e) { Tabs_SelectedIndexChanged(sender, e); }
		private System.Collections.Generic.List<FTCircuit> _f74a_(FTTreeNode tree) { return GetSelectedCircuits(tree); }
		private void _f3fb_(FTTreeNode tree) { DeselectAll(tree); }
		/// <summary>
		/// This forwards to the form that does not skip selected circuits. No short name exists for
		/// GetCircutAtPos2.
		/// </summary>
		private FTCircuit _f747_(System.Drawing.Point point, FTTreeNode tree) { return GetCircutAtPos(point, tree); }

		/// <summary>
		/// The visible circuit whose library box (as last painted) contains the point, searched
		/// like FindHitNode through expanded nodes only; null when none is hit. GetCircutAtPos2
		/// passes over the selected circuits (the ones being dragged, whose boxes follow the
		/// pointer), so the circuit under them is found.
		/// </summary>
		FTCircuit GetCircutAtPos(System.Drawing.Point point, FTTreeNode tree) { return GetCircutAtPos(point, tree, false); }
		FTCircuit GetCircutAtPos2(System.Drawing.Point point, FTTreeNode tree) { return GetCircutAtPos(point, tree, true); }
		FTCircuit GetCircutAtPos(System.Drawing.Point point, FTTreeNode tree, bool skip_selected)
		{
			// When _f324a_ is not false, the node and its whole subtree are skipped.
			if (tree == null || tree._f324a_ != false)
				return null;
			// A node's own circuits are tested before its children, and the first match in list
			// order wins. Where boxes overlap, the earlier circuit is returned.
			if (tree.Circuits != null)
				foreach (FTCircuit circuit in tree.Circuits)
					if (circuit.CircuitGraphics.visible && !(skip_selected && circuit.CircuitGraphics.state == Selected) && circuit.CircuitGraphics.draw_rect.Contains(point))
						return circuit;
			if (tree.Children != null)
				foreach (FTTreeNode t in tree.Children)
				{
					// skip_selected is passed down so every level follows the same rule. The first
					// child subtree that yields a hit ends the search.
					FTCircuit hit = GetCircutAtPos(point, t, skip_selected);
					if (hit != null)
						return hit;
				}
			return null;
		}

		/// <summary>
		/// The circuits of the tree whose library box is in the Selected state, in tree order;
		/// an empty list for no tree.
		/// </summary>
		private System.Collections.Generic.List<FTCircuit> GetSelectedCircuits(FTTreeNode tree)
		{
			System.Collections.Generic.List<FTCircuit> list = new System.Collections.Generic.List<FTCircuit>();
			if (tree == null)
				return list;
			// foreach casts each item the enumerator yields to FTCircuit.
			foreach (FTCircuit circuit in (System.Collections.IEnumerable)tree)
				if (circuit.CircuitGraphics.state == Selected)
					list.Add(circuit);
			return list;
		}
		/// <summary>
		/// These mouse handlers are forwarded so that either name can be attached to the box
		/// events.
		/// </summary>
		private void _f735_(object sender, System.Windows.Forms.MouseEventArgs e) { CircuitBox_MouseDown(sender, e); }
		private void _f73a_(object sender, System.Windows.Forms.MouseEventArgs e) { CircuitBox_MouseMove(sender, e); }
		private void _f741_(object sender, System.Windows.Forms.MouseEventArgs e) { CircuitBox_MouseUp(sender, e); }
		/// <summary>
		/// This returns whatever CloneSelectedCircuits builds.
		/// </summary>
		public FTCircuit.ComponentList<FTComponent> _f73e_() { return CloneSelectedCircuits(); }
		private bool _f73d_() { return ProjectIsInEditMode(); }
		internal bool _f79f_() { return HasSelection(); }
	}
}
