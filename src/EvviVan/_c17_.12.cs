using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	// Mouse-up of the drawing panel and the handlers the designer (PiDWindow.Designer.cs) wires
	// that had no body in this object model.
	public partial class _c17_
	{
		/// <summary>
		/// Completes the gesture that _f4db_ started and _f403_ carried along. ParentWnd._f10e8_ is
		/// the press marker _f4db_ sets (and clears where a press must not be completed), so a
		/// release without a press is ignored. A band selection (_e6_) turns its provisional
		/// marks into the selection; a zoom band (_e1c_) zooms to the band; a move, resize,
		/// rotation, vertex or line drag that changed anything becomes one undo step from the
		/// snapshot _f4db_ took, otherwise that snapshot is dropped. The drawing tools keep their
		/// mode: their points are collected by the presses.
		/// </summary>
		private void DrawPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (!ParentWnd._f10e8_)
				return;
			ParentWnd._f10e8_ = false;
			if (_f288_ == null || !_f28f_)
				return;
			try
			{
				if (!DrawPanel.Focused)
					DrawPanel.Focus();
				Point pt = _f2fb_;
				int x = e.X - pt.X, y = e.Y - pt.Y;
				bool moved = (int)(x / zoom) != _f291_.X || (int)(y / zoom) != _f291_.Y;
				string action = null;
				switch (_f296_)
				{
					case EditMode._e6_:
						foreach (FTComponent c in _f288_.Components)
							if (c.GraphProps.state == FTComponent.ComponentGraphics.State._f6c4_)
								c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
							else if (c.GraphProps.state == FTComponent.ComponentGraphics.State._f6c5_)
								c.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
						_f288_._f21f5_();
						break;
					case EditMode._e1c_:
						{
							Rectangle band = _f291_;
							if (band.Width < 0) { band.X += band.Width; band.Width = -band.Width; }
							if (band.Height < 0) { band.Y += band.Height; band.Height = -band.Height; }
							if (band.Width > 0 && band.Height > 0)
							{
								double new_zoom = Math.Min(DrawPanel.ClientSize.Width / (double)band.Width,
									DrawPanel.ClientSize.Height / (double)band.Height);
								new_zoom = Math.Max(_f289_, Math.Min(_f28a_, new_zoom));
								_f315_(new_zoom, new PointD(band.X * new_zoom, band.Y * new_zoom));
							}
						}
						break;
					case EditMode._e1d_:
						_f32e_(Cursors.Default);
						break;
					case EditMode._e3_:
						action = "~ActionMoveObjects";
						break;
					case EditMode._e1_:
					case EditMode._e5_:
						action = "~ActionDrawConnectionLine";
						break;
					case EditMode._e2_:
						action = "~ActionMoveConnectionLine";
						break;
					case EditMode._e8_:
					case EditMode._e18_:
						action = "~ActionScaleObjects";
						break;
					case EditMode._e9_:
						action = "~ActionRotateObjects";
						break;
					case EditMode._e19_:
					case EditMode._e1b_:
						action = "~ActionEditPolyLine";
						break;
					case EditMode._e4_:
						// The objects that followed the pointer (dropped from the library or
						// another view, or copied with Shift) go into the circuit, as a paste does.
						if (_f28e_ != null && _f28e_.Count > 0)
						{
							FTProject prj = ParentWnd._f7d5_(_f288_);
							_f288_._f21be_();
							_f288_._f21c8_(_f28e_, false, ParentWnd._f11dc_._f1103_, ParentWnd._f11dc_._f1104_, true, true, prj);
							_f288_.Components.AddRange(_f28e_);
							_f288_.SetChangedFlag();
							_f288_._f21f2_("~ActionInsertObjects", true);
							if (prj != null && prj._f3290_ != null)
								prj.SetChangedFlag(_f288_);
						}
						_f28e_ = null;
						ParentWnd._f10e6_ = null;
						break;
					default:
						// The drawing tools go on with their next press; only the update the press
						// opened (_f2158_ in _f4db_) is closed.
						_f288_._f215a_();
						return;
				}
				if (action != null)
				{
					if (moved)
					{
						_f288_.SetChangedFlag();
						_f288_._f21f2_(action, true);
					}
					else
						_f288_._f21f5_();
				}
				if (_f2c1_ != null)
					_f3ff_(ref _f2c1_);
				if (_f2c2_ != null)
					_f3ff_(ref _f2c2_);
				_f28f_ = false;
				_f2ac_ = _f2ad_ = null;
				_f296_ = EditMode.NormalMode;
				_f29e_ = _f298_.NormalMode;
				_f291_.Width = _f291_.Height = 0;
				_f358_(false);
				_f288_._f215a_();
				InvalidateAllViews(true);
				ParentWnd._f1214_();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the terminal block the main window's terminal tool asks for (FormTermsDef: the
		/// numbers, anchor corner, count across and down, spacing, angle and shared designation)
		/// for the placement in the connection mode the tool has set; like SetTerminalInfo it
		/// only stores them.
		/// </summary>
		public void _f49a_(string nums, int anchor, int pc_x, int pc_y, double offset_x, double offset_y, double angle, string def)
		{
			terms_def_nums = nums;
			terms_def_anchor = anchor;
			terms_def_pc_x = pc_x;
			terms_def_pc_y = pc_y;
			terms_def_offset_x = offset_x;
			terms_def_offset_y = offset_y;
			terms_def_angle = angle;
			terms_def_designation = def;
		}
		string terms_def_nums, terms_def_designation;
		int terms_def_anchor, terms_def_pc_x, terms_def_pc_y;
		double terms_def_offset_x, terms_def_offset_y, terms_def_angle;

		/// <summary>The layout command of the main window that dissolves the selected groups.</summary>
		public bool _f55d_(bool only_check) { return UngroupObjects(only_check); }

		/// <summary>
		/// Selects, besides the one selected component, every component of the circuit that
		/// carries the same designation. With only_check it tells only whether that is possible.
		/// </summary>
		public bool _f63b_(bool only_check)
		{
			if (_f288_ == null)
				return false;
			FTCircuit._cee_<FTComponent> sel = _f288_._f24b2_(2);
			if (sel.Count != 1 || string.IsNullOrEmpty(sel[0].designation))
				return false;
			if (only_check)
				return true;
			foreach (FTComponent c in _f288_.Components)
				if (c != sel[0] && c.designation == sel[0].designation)
					c.GraphProps.state = FTComponent.ComponentGraphics.State.Selected;
			InvalidateAllViews(true);
			ParentWnd._f1214_();
			return true;
		}

		/// <summary>
		/// Opens the properties of the selected object: the item of the connector menu takes the
		/// selected connector, that of the line menu the selected line, the others the one
		/// selected component (or else the one connector or line).
		/// </summary>
		void GUI_EreignisMenuPropertiesObjekt(object sender, EventArgs e)
		{
			if (_f288_ == null)
				return;
			List<FTConnector> cons = _f288_._f24b1_(2);
			List<FTLine> lines = _f288_._f24af_(2);
			FTCircuit._cee_<FTComponent> comps = _f288_._f24b2_(2);
			if (sender == ConnectorContextMenuProperties && cons.Count == 1)
				_f4ee_(cons[0]);
			else if (sender == ContextMenuPropertiesLine && lines.Count == 1)
				_f551_(lines[0]);
			else if (comps.Count == 1)
				_f4ed_(comps[0]);
			else if (cons.Count == 1)
				_f4ee_(cons[0]);
			else if (lines.Count == 1)
				_f551_(lines[0]);
		}

		/// <summary>The description entry opens the properties of the selected component.</summary>
		void GUI_Ereignis_ContextMenuCompDescr_Click(object sender, EventArgs e)
		{
			if (_f288_ == null)
				return;
			FTCircuit._cee_<FTComponent> comps = _f288_._f24b2_(2);
			if (comps.Count == 1)
				_f4ed_(comps[0]);
		}

		/// <summary>Splits the selected group through the main window's layout command.</summary>
		void GUI_EreignisMenuGruppeSpalten(object sender, EventArgs e) { ContextMenuLayoutCommandB_Click(sender, e); }

		/// <summary>Removes the selected connectors (a licensed feature, as in the main menu).</summary>
		void ConnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!SharedResources._f24ff_(SharedResources._f24f9_.DefineAndDeleteConnector))
				return;
			if (_f288_ == null)
				return;
			_f4d9_();
			InvalidateAllViews(false);
			ParentWnd._f1214_();
		}

		/// <summary>
		/// Moves the selected components out of the drawing into the project's circuit of virtual
		/// objects (FTProject._f32a8_), as one undo step.
		/// </summary>
		void GUI_EreignisMenuConvertIntoVirtualObject(object sender, EventArgs e)
		{
			if (!SharedResources._f24ff_(SharedResources._f24f9_.ObjectBrowser) || _f288_ == null)
				return;
			FTProject prj = ParentWnd._f7d5_(_f288_);
			FTCircuit virtual_circ = prj != null ? prj._f32a8_(true) : null;
			if (virtual_circ == null || virtual_circ == _f288_)
				return;
			FTCircuit._cee_<FTComponent> comps = _f288_._f24b2_();
			if (comps.Count < 1)
				return;
			_f288_._f21be_();
			try
			{
				foreach (FTComponent c in comps)
				{
					_f288_.Delete(c);
					c.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
					virtual_circ.Components.Add(c);
				}
				_f288_.SetChangedFlag();
				virtual_circ.SetChangedFlag();
				_f288_._f21f2_("~ActionCutObjects", true);
				prj.SetChangedFlag(_f288_);
			}
			catch
			{
				_f288_._f21f4_();
			}
			InvalidateAllViews(true);
			ParentWnd._f1214_();
		}

		/// <summary>Shows the designation of the object under the pointer as a tool tip.</summary>
		void DrawPanel_MouseHover(object sender, EventArgs e)
		{
			toolTip.SetToolTip(DrawPanel, _f2b6_ != null ? _f2b6_.designation : null);
		}

		/// <summary>
		/// Selects the next node of the tree (after the selected one, then from the top) whose
		/// text contains the search text.
		/// </summary>
		void GUI_Ereignis_ButtonSearch_Click(object sender, EventArgs e)
		{
			string text = textBoxSearchText.Text;
			if (string.IsNullOrEmpty(text))
				return;
			List<TreeNode> nodes = new List<TreeNode>();
			Stack<TreeNode> stack = new Stack<TreeNode>();
			for (int i = treeViewDida.Nodes.Count - 1; i >= 0; i--)
				stack.Push(treeViewDida.Nodes[i]);
			while (stack.Count > 0)
			{
				TreeNode n = stack.Pop();
				nodes.Add(n);
				for (int i = n.Nodes.Count - 1; i >= 0; i--)
					stack.Push(n.Nodes[i]);
			}
			int start = treeViewDida.SelectedNode != null ? nodes.IndexOf(treeViewDida.SelectedNode) + 1 : 0;
			for (int k = 0; k < nodes.Count; k++)
			{
				TreeNode n = nodes[(start + k) % nodes.Count];
				if (n.Text != null && n.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
				{
					treeViewDida.SelectedNode = n;
					n.EnsureVisible();
					treeViewDida.Focus();
					return;
				}
			}
		}

		// The splitter on the tree panel: dragging it sets the panel's width (the panel sits at
		// the right of the drawing), the drawing area then follows (_f32f_). _f46a_ marks a drag.
		void GUI_Ereignis_Splitter_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				_f46a_ = true;
		}
		void GUI_Ereignis_Splitter_MouseMove(object sender, MouseEventArgs e)
		{
			if (_f46a_ && e.X != 0)
			{
				DidaTreeViewPanel.Width = Math.Max(Splitter.Width, DidaTreeViewPanel.Width - e.X);
				_f32f_();
			}
		}
		void GUI_Ereignis_Splitter_MouseUp(object sender, MouseEventArgs e)
		{
			_f46a_ = false;
			_f32f_();
			DrawPanel.Invalidate();
		}
		void GUI_Ereignis_Splitter_MouseCaptureChanged(object sender, EventArgs e) { _f46a_ = false; }
		void GUI_Ereignis_Splitter_MouseEnter(object sender, EventArgs e) { Splitter.Cursor = Cursors.VSplit; }
		void GUI_Ereignis_Splitter_MouseLeave(object sender, EventArgs e) { Splitter.Cursor = Cursors.Default; }
		void GUI_Ereignis_Splitter_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			_f32f_();
			DrawPanel.Invalidate();
		}

		/// <summary>Once shown, the window lays out its areas and, if it sizes itself, fits the drawing.</summary>
		void GUI_Ereignis_Form1_Shown(object sender, EventArgs e)
		{
			_f32f_();
			if (_f290_)
				FitToWindow();
			UpdateRulers();
		}
	}
}
