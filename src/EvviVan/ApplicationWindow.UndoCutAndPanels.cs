/*
 * Applies results that background workers computed on copies of a circuit's components, and drives
 * undo and redo for the focused sheet from the toolbar, menu and drop-down lists. Cut, delete and
 * copy all rely on the circuit's snapshot and undo-step pair: each edit either commits an undo
 * step or rolls back the snapshot. Copy builds a temporary circuit from the selection and puts it
 * on the clipboard in several formats. Also covered: animated collapse and expand of the side dock
 * panels with splitter dragging, free "noname" file names, and new circuit windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using GalriVia;
using System.Drawing.Drawing2D;

namespace EvviVan
{
	// The class represents the application window
	public partial class ApplicationWindow : Form
	{
		/// <summary>
		/// Handles a background worker's completion. Results are applied only if the run was not
		/// cancelled, the window is not closing (_f10ec_), the sheet is still open, the circuit is
		/// Ready, the sheet passes _f2fe_ and is unchanged, and the live component count still
		/// matches the count taken when the work started (_f1248_). Everything runs under the
		/// global FTProject._f3292_ lock. When results are dropped for an edited sheet, the two
		/// temporary files are deleted instead. At the end, the references in the work package are
		/// released, and any worker still bound to this circuit is cleared.
		/// </summary>
		private void _f138a_(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (e.Cancelled || _f10ec_)
					return;

				lock (GalriVia.FTProject._f3292_)
				{
					_c8c_ wp = (_c8c_)e.Result;
					CircuitWindow/*EvviVan.CircuitEdit*/ ced = wp._f1244_;
					FTCircuit circ = wp.ref_circ;
					FTProject prj = wp.owningProject;

					if (e.Error == null)
					{
						if (ced == null || Sheets.Contains(ced))
						{
							if (circ._f2023_ == GalriVia.FTCircuit._f2022_.Ready)
							{
								try
								{
									FTCircuit.ComponentList<FTComponent> components = wp.components;
									FTCircuit._s11_ dims = wp._f124d_;
									if (ced == null || ced._f2fe_() && !ced.Changed)
									{
										bool names_changed = false;
										if (components != null)
										{
											lock (circ)
											{
												FTCircuit.ComponentList<FTComponent> components_current = circ.Components;
												// A different count means the user added or removed
												// components while the worker ran, so the computed
												// list no longer matches the circuit.
												if (components_current.Count != wp._f1248_)
													return;	//	We cannot apply changes to outdated components

												//	Work around for threads misbehavior:
												try
												{
													// Copies each live component's selection state onto
													// its counterpart in the computed list, matched by
													// ID, so that selection changes made during the run
													// survive the swap. The Add call throws on a
													// duplicate ID, and the empty catch then skips the
													// rest of the carry-over.
													Dictionary<long, FTComponent.ComponentGraphics.State> componentInfos = new Dictionary<long, FTComponent.ComponentGraphics.State>(components_current.Count);
													foreach (FTComponent cm in components_current)
														componentInfos.Add(cm.ID, cm.GraphProps.state);

													foreach (FTComponent cm in components)
														if (componentInfos.ContainsKey(cm.ID))
														{
															if (cm.GraphProps.state != componentInfos[cm.ID])
																cm.GraphProps.state = componentInfos[cm.ID];
														}
														else
															if (cm.GetTopGroupParent()._f2a36_ == true)
															{ }
												}
												catch { }

												try
												{
													// If any component present in both lists has a
													// different _f2650_(FTConst._f2f92_) value, the
													// whole result is discarded and the circuit is left
													// untouched.
													Dictionary<long, string> onameInfos = new Dictionary<long, string>();
													foreach (FTComponent cm in components_current)
														onameInfos.Add(cm.ID, cm._f2650_(FTConst._f2f92_));

													foreach (FTComponent cm in components)
														if (onameInfos.ContainsKey(cm.ID))
														{
															if (cm._f2650_(FTConst._f2f92_) != onameInfos[cm.ID])
															{
																names_changed = true;
																break;
															}
														}
												}
												catch { }

												if (!names_changed)
												{
													circ._f2115_ = false;
													// The swap itself: the circuit takes over the
													// worker's list, and the flags below decide whether
													// to set _f215d_ and whether to refresh the _f2118_
													// timestamp.
													circ.Components = components;
													if (wp._f1253_)
														circ._f215d_ = true;

													if (!wp._f1251_)
														circ._f2118_ = DateTime.UtcNow.Ticks;

													_f143f_(true);
													if (dims._f2086_)
														if (dims.lines != null)
														{
															// A change in the number of dimension lines counts
															// as a circuit change, even though the rest of this
															// swap does not flag one.
															if (circ._f210a_.lines != null && circ._f210a_.lines.Length != dims.lines.Length)
																circ.SetChangedFlag();
															circ._f210a_ = dims;
														}

													if (wp._f1257_)
													{
														if (wp._f1258_.Count > 0)
															_f14ac_(prj, circ.Components, wp._f1258_);
														ComponentLibraryWindow._f7a2_();
													}

													if (wp._f1255_)
														if (prj != null)
															if (prj.ProjectTree != null)
																prj.SetChangedFlag(circ);

													// After the swap the change markers are reset, so
													// the applied result starts out as the unchanged
													// baseline.
													circ.Components._f2005_.Clear();
													foreach (FTComponent cm in circ.Components)
														cm.changed = false;
												}
											}

											if (wp._f1254_ && !names_changed)
											{
												if (!_f10ec_)
												{
													circ.SetChangedFlag();
													if (wp._f1247_)
														circ._f1246_ = true;
													if (prj_wnd != null)
														if (prj != null)
															prj_wnd.UpdateProjectTree(prj);
												}
											}
										}

										if (!names_changed)
										{
											// If the worker wrote undo files, they are registered
											// as an undo step at the level recorded in the
											// package.
											if (wp._f124b_ != null)
												circ._f2144_(wp._f124a_.UndoLevel, wp._f124b_, wp._f124c_, wp._f124a_._f1381_);

											_f1236_(circ);
											if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ObjectBrowser))
												_f1237_(wp.owningProject);

											InvalidateAllViews(circ, false);

											if (ced != null)
											{
												if (ced._f2f7_())
												{
													_f1333_();
													_f1416_();
												}

												// If the pointer is over this sheet, the sheet is
												// given the pointer position in its own client
												// coordinates, shifted by its _f2fb_ offset, so its
												// hover state matches the new components.
												Point pt = this.PointToClient(Cursor.Position);
												if (_f11fd_(Cursor.Position) == ced)
												{
													pt = ced.PointToClient(Cursor.Position);
													Panel hscroll_panel = null;
													if (hscroll_panel == null)
														pt.Offset(-ced._f2fb_.X, -ced._f2fb_.Y);
													ced._f46c_(pt.X, pt.Y, hscroll_panel);
												}
											}
										}
									}
									else
									{
										// Results are not applied when the sheet changed
										// meanwhile, so the worker's temporary files are removed
										// here to avoid leaving them on disk.
										if (wp._f124b_ != null)
											if (System.IO.File.Exists(wp._f124b_))
												System.IO.File.Delete(wp._f124b_);
										if (wp._f124c_ != null)
											if (System.IO.File.Exists(wp._f124c_))
												System.IO.File.Delete(wp._f124c_);
									}
								}
								catch { }
							}
						}
					}

					if (bw1.ref_circ != null && bw1.ref_circ == circ)
						bw1.Clear();
					if (bw2.ref_circ != null && bw2.ref_circ == circ)
						bw2.Clear();

					wp._f1244_ = null;
					wp.ref_circ = null;
					wp.owningProject = null;
					wp.components = null;
				}
			}
			catch
			{
				// After any failure both workers are reset, so neither stays bound to a circuit.
				bw1.Clear();
				bw2.Clear();
			}
		}

		private void _f138c_(int level)
		{
			_f138e_(level, UndoRedoAction.Undo);
		}

		private void _f138d_(int level)
		{
			_f138e_(level, UndoRedoAction.Redo);
		}

		/// <summary>
		/// Shared body of undo and redo. The levels index the circuit's history, where _f213d_ is
		/// the current position and _f213e_ the step count. Example: with _f213d_=3 and _f213e_=5,
		/// the Undo button passes 2, and the Redo button passes 3, which passes the check because 3
		/// &lt; 5 and reaches the circuit as 4. Before the step runs, the project tree is cloned
		/// into prjc, so that the circuit's undo can write project-level data back through the ref
		/// parameter.
		/// </summary>
		private void _f138e_(int level, UndoRedoAction action)
		{
			if (ActiveSheet != null)
			{
				ActiveSheet._f544_();
				FTCircuit circ = ActiveSheet._f288_;
				if (action == UndoRedoAction.Undo && level >= 0 ||
						action == UndoRedoAction.Redo && level < circ._f213e_)
				{
					circ.Lock();
					
					FTProject prjc = null;
					FTTreeNode trprj = null;
					FTProject prj = FindOwningProject(circ);
					if (prj != null && prj.ProjectTree != null)
						trprj = prj.ProjectTree._f328c_();
					if (trprj != null)
						prjc = new FTProject(trprj.Clone(false));
					string fn = prj != null ? Path.GetDirectoryName(prj.file_name) : null;
					if (action == UndoRedoAction.Undo)
						circ._f138c_(level, fn, ref prjc);
					else
						circ._f138d_(level + 1, fn, ref prjc);

					// If the undo step produced project data, its circuits are merged back into
					// the live project tree and the tree view is refreshed.
					if (prjc != null)
						if (prjc.ProjectTree != null)
						{
							try
							{
								if (trprj != null)
								{
									prj.ProjectTree._f328d_(prjc.ProjectTree.Circuits);
									prj_wnd.UpdateProjectTree(prj);
								}

								FTProject[] prjs = ComponentLibraryWindow._f728_();
								foreach (FTProject pr in prjs)
									ComponentLibraryWindow._f7a2_();
							}
							catch { }
						}

					// The circuit stays locked from the start of the step until here, so drawing
					// and workers do not see a half-restored state.
					circ.Unlock();
					ActiveSheet._f319_();
					InvalidateAllViews(circ, false);
				}
			}
			CheckCurrentMenuCommands();

			// Runs even if no undo or redo took place; with ActiveSheet null this throws, and the
			// callers' try/catch absorbs it.
			FTProject prj1 = FindOwningProject(ActiveSheet._f288_);
			if (prj1 != null)
				if (prj1.ProjectTree != null)
					prj1.SetChangedFlag(ActiveSheet._f288_);
		}

		private void _f976_(object sender, EventArgs e)
		{
			try
			{
				// Undo targets the step just before the current position, _f213d_ - 1. Exceptions
				// are swallowed, including the one _f138e_ throws when no sheet is active.
				if (ActiveSheet != null)
					_f138c_(ActiveSheet._f288_._f213d_ - 1);
			}
			catch { }
		}

		private void _f977_(object sender, EventArgs e)
		{
			try
			{
				// Redo passes the current position itself; _f138e_ adds one before handing it to
				// the circuit.
				if (ActiveSheet != null)
					_f138d_(ActiveSheet._f288_._f213d_);
			}
			catch { }
		}

		/// <summary>
		/// Fills the undo or redo drop-down with the focused sheet's steps, the nearest first, at
		/// most 25 and then one item for all of them; each item's Name is the level that _f1391_
		/// or _f1392_ goes to.
		/// </summary>
		private void UndoRedoDropDownOpening(object sender, EventArgs e)
		{
			ToolStripSplitButton button = (ToolStripSplitButton)sender;
			bool undo = button == ToolStripSplitButtonUndo;
			button.DropDownItems.Clear();
			if (ActiveSheet == null || ActiveSheet._f288_ == null)
				return;
			FTCircuit circ = ActiveSheet._f288_;
			// Example: with _f213d_=3 and _f213e_=5, the undo list shows levels 2, 1, 0 and the
			// redo list shows 3, 4. If there are more than 25 steps, the last item jumps to level
			// 0 or to _f213e_-1.
			int count = undo ? circ._f213d_ : circ._f213e_ - circ._f213d_;
			EventHandler click = undo ? new EventHandler(_f1391_) : new EventHandler(_f1392_);
			for (int i = 0; i < count && i < 25; i++)
			{
				int k = undo ? circ._f213d_ - 1 - i : circ._f213d_ + i;
				button.DropDownItems.Add(new ToolStripMenuItem(SharedResources.TransProg(circ._f21f3_(k)), null, click, k.ToString()));
			}
			if (count > 25)
			{
				button.DropDownItems.Add(new ToolStripSeparator());
				button.DropDownItems.Add(new ToolStripMenuItem(count + " " + SharedResources.TransProg("~MenuItemUndoRedoNActions"), null, click, (undo ? 0 : circ._f213e_ - 1).ToString()));
			}
		}

		private void _f1391_(object sender, EventArgs e)
		{
			try
			{
				// The target level is stored as text in the item's Name, so a non-numeric name
				// throws, and the catch ignores the click.
				int undo_level = Int32.Parse(((ToolStripItem)sender).Name);
				_f138c_(undo_level);
			}
			catch { }
		}

		private void _f1392_(object sender, EventArgs e)
		{
			try
			{
				int redo_level = Int32.Parse(((ToolStripItem)sender).Name);
				_f138d_(redo_level);
			}
			catch { }
		}

		/// <summary>
		/// This handler and the two below it forward key presses to the active sheet and swallow
		/// any exception the sheet throws.
		/// </summary>
		private void _f1393_(object sender, KeyPressEventArgs e)
		{
			if (ActiveSheet != null)
			{
				try
				{
					ActiveSheet._f53b_(sender, e);
				}
				catch { }
			}
		}

		private void _f7b9_(object sender, KeyPressEventArgs e)
		{
			if (ActiveSheet != null)
			{
				try
				{
					ActiveSheet._f53b_(sender, e);
				}
				catch { }
			}
		}

		private void _f1394_(object sender, KeyPressEventArgs e)
		{
			if (ActiveSheet != null)
			{
				try
				{
					ActiveSheet._f53b_(sender, e);
				}
				catch { }
			}
		}

		/// <summary>
		/// Animates a dock panel. A width below 1 collapses the panel; any other width expands it
		/// to the last saved width and then sets that width as the new saved value. _f1395_ is set
		/// for the whole animation so that _f13a4_ does not store the intermediate widths.
		/// </summary>
		private void AnimatePanelWidth(int width, System.Windows.Forms.Panel panel)
		{
			int dx = 0;
			if (panel == _f7f0_)
				dx = LeftPanelWidth;
			if (panel == RightDockPanel)
				dx = RightPanelWidth;

			DateTime dtstart = DateTime.UtcNow;

			_f1395_ = true;

			if (width < 1)
			{
				// The current width is saved before collapsing so that a later expand can restore
				// it. A hidden panel keeps 1 pixel: Mono unmaps a window of width 0, and the window
				// docked in it then gets late ResizeBegin/ResizeEnd and stale sizes from X.
				if (panel.Width > 1)	// Panel collapsing, if it is not yet hidden
				{
					if (panel == _f7f0_)
						LeftPanelWidth = panel.Width;
					if (panel == RightDockPanel)
						RightPanelWidth = panel.Width;

					while (panel.Width > 1)
					{
						// The width falls linearly over about 200 ms from the time stamp taken at
						// the start. Example: with dx=300, after 100 ms the width is 300 -
						// 100*300/200 = 150. The loop repaints on each pass, so it blocks the UI
						// thread until the panel is done.
						panel.Width = (int)Math.Max(1, dx - (DateTime.UtcNow - dtstart).TotalMilliseconds * dx / 200);
						panel.Update();
						this.Update();
					}
				}
				panel.Visible = false;
				if (panel == _f7f0_)
					_f16ff_.Hide();
				if (panel == RightDockPanel)
					_f1727_.Hide();
			}
			else
			{
				panel.Visible = true;
				while (panel.Width < dx)
				{
					// Expansion mirrors collapse: after 100 ms with dx=300 the width is 150, and
					// it is capped at dx. If dx is 1 or less, the loop body never runs.
					panel.Width = (int)Math.Max(1, Math.Min((DateTime.UtcNow - dtstart).TotalMilliseconds * dx / 200, dx));
					panel.Update();
					this.Update();
				}
				if (panel == _f7f0_)
				{
					panel.Width = LeftPanelWidth = width;
					_f16ff_.Show();
				}
				if (panel == RightDockPanel)
				{
					panel.Width = RightPanelWidth = width;
					_f1727_.Show();
				}
			}
			_f1395_ = false;
		}

		/// <summary>
		/// Returns the first path dir/prefix{i}.circ, counting i up from 1, that is not on disk,
		/// not known to _f1203_, not in the exclusion list, and not in any open project's tree.
		/// Example: if noname1.circ exists, noname2.circ is tried next. The loop has no upper
		/// bound.
		/// </summary>
		public String _f1398_(String prefix, String dir, List<String/*FileInformation*/> _f135d_)
		{
			for (int i = 1; ; i++)
			{
				String path = Path.Combine(dir, prefix + i.ToString() + ".circ");
				if (!File.Exists(path))
					if (_f1203_(path) == null)
						if (!_f135d_.Contains(path))
						{
							bool in_project = false;
							foreach (FTProject prpx in Projects)
								if (prpx.ProjectTree != null)
									if (prpx.ProjectTree._f20a1_(path))
									{
										in_project = true;
										break;
									}
							if (!in_project)
								return path;
						}
			}
		}
		public String _f1398_(String prefix, String dir)
		{
			return _f1398_(prefix, dir, new List<String/*FileInformation*/>());
		}

		/// <summary>
		/// Expands the %username% token, makes the path absolute and creates the folder if needed.
		/// A null or empty path is returned unchanged. On an exception the path is returned as far
		/// as it got, which means already expanded if GetFullPath succeeded.
		/// </summary>
		public static String _f1399_(String path)
		{
			try
			{
				if (!String.IsNullOrEmpty(path))
				{
					path = Path.GetFullPath(path.Replace("%username%", System.Environment.UserName));
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);
					return path;
				}
			}
			catch { }
			return path;
		}

		private void _f139b_(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void _f139c_(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}

		private void _f139d_(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// If the current project has a tree, the user is asked whether the new circuit should join
		/// it. Yes goes to _f1438_, Cancel does nothing, and No, or no project, opens a standalone
		/// circuit.
		/// </summary>
		private void _f139e_(Object sender, EventArgs e)
		{
			DialogResult dr = DialogResult.No;
			FTProject fp = CurrentProject;

			if (fp != null)
				if (fp.ProjectTree != null)
					dr = MessageBox.Show(SharedResources.TransProg("~QuestionAddNewFileToProject") + Environment.NewLine + "'" + fp.file_name + "'", _f10a6_, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Cancel)
				return;

			if (dr == DialogResult.Yes)
			{
				_f1438_(sender, e);
				return;
			}

			_f139f_(null);
		}

		/// <summary>
		/// Creates a circuit and its window and names the file through _f1398_ in the project's
		/// folder, or in the current directory if there is no project or its folder cannot be
		/// found. A project circuit gets _f25da_ set; a standalone one takes the shared defaults
		/// unless SharedSettings._f1110_ is set. Errors are shown in a message box and yield null.
		/// </summary>
		public FTCircuit _f139f_(FTProject Project)
		{
			try
			{
				CircuitWindow/*EvviVan.CircuitEdit*/ childform = null;
				FTCircuit circ = new GalriVia.FTCircuit(this._f808_);
				childform = new CircuitWindow(this, circ);
				Sheets.Add(childform);
				childform._f30b_();

				if (childform._f288_ != null)
				{
					String path = Directory.GetCurrentDirectory();
					try {
						if (Project != null) path = Path.GetDirectoryName(Project.file_name);
					} catch { }
					childform._f288_.file_name = _f1398_("noname", path);
					if (Project != null)
						childform._f288_._f210e_._f25da_ = true;
					else
						if (!SharedSettings._f1110_)
					{
						childform._f288_._f1108_ = SharedResources._f1108_;
						if (SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages))
						{
							childform._f288_._f2025_ = new DesignationFormat(true);
							childform._f288_._f1109_ = SharedResources._f1109_;
							childform._f288_._f110c_ = SharedResources._f2584_;
							childform._f288_._f110d_ = SharedResources._f2585_;
							childform._f288_._f110e_ = SharedResources._f2586_;
						}
					}
					childform._f2f7_();

					if (this.ActiveSheet != null)
						this.ActiveSheet.WindowState = FormWindowState.Normal;
					childform.Show();
					childform.WindowState = FormWindowState.Maximized;
					childform._f288_.description = Path.GetFileNameWithoutExtension(childform._f288_.file_name);
					_f1333_();
					return childform._f288_;
				}
				else
				{
					childform._f2f7_();

					if (this.ActiveSheet != null)
						this.ActiveSheet.WindowState = FormWindowState.Normal;
					childform.Show();
					childform.WindowState = FormWindowState.Maximized;
					childform._f288_.description = Path.GetFileNameWithoutExtension(childform._f288_.file_name);
					_f1333_();
					return null;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			return null;
		}

		private void _f13a1_(object sender, MouseEventArgs e)
		{
			// _f28f_ is set by mouse-down (_f13a2_) and cleared by mouse-up (_f13a3_), so a
			// splitter only follows the pointer while its button is held.
			if (_f28f_)
			{
				//	Get the mouse positon relative to the form
				if (sender == _f16ff_)
				{
					Point pt = _f16ff_.PointToScreen(e.Location);
					pt = _f7f0_.PointToClient(pt);
					// Widths are clamped to at least 1 while dragging, so a drag never reaches the
					// width 0 that AnimatePanelWidth treats as hidden.
					_f7f0_.Width = Math.Max(1, pt.X);
				}
				else
				{
					if (sender == _f1727_)
					{
						Point pt = _f1727_.PointToScreen(e.Location);
						pt = this.PointToClient(pt);
						// The right panel's width is its right edge minus the pointer's X.
						// Example: a panel at X=800 that is 200 wide ends at 1000, so a pointer at
						// 900 gives a width of 100.
						RightDockPanel.Width = Math.Max(1, RightDockPanel.Location.X + RightDockPanel.Width - pt.X);
					}
				}
				this.Update();
			}
		}

		private void _f13a2_(object sender, MouseEventArgs e)
		{
			_f28f_ = true;
		}

		private void _f13a3_(object sender, MouseEventArgs e)
		{
			_f28f_ = false;
		}

		/// <summary>
		/// Keeps the saved widths in step with resizes made by the user. While an animation runs it
		/// does nothing, so a collapse never records its shrinking widths as the width to restore.
		/// </summary>
		private void _f13a4_(object sender, EventArgs e)
		{
			Panel p = (Panel)sender;
			if (!_f1395_)
			{
				if (p == _f7f0_)
					LeftPanelWidth = p.Width;
				if (p == RightDockPanel)
					RightPanelWidth = p.Width;
			}
		}

		/// <summary>
		/// Copies components to the clipboard. A temporary circuit takes the list, layers and
		/// settings, its extent is measured, and the data object gets native circuit data, a bitmap
		/// and, for a single text-like component, plain text. An EMF metafile is pushed separately
		/// through the OS helper. Each format sits in its own try block, so one failure does not
		/// block the others. A null or empty list copies nothing.
		/// </summary>
		public void _f13a5_(/*Selection*/FTCircuit.ComponentList<FTComponent> _f3863_, FTCircuit.DrawingLayer[] layers, double _f1dc5_, bool _f2889_, long _f5b0_)
		{
			try
			{
				//	Sanity check
				if (_f3863_ == null)
					return;

				if (_f3863_.Count < 1)
					return;

				_f10d8_ = _f5b0_;

				FTCircuit circ = new FTCircuit(_f808_);
				circ._f200d_ = _f2889_;

				circ.Components = _f3863_;
				circ._f1dc5_ = _f1dc5_;
				if (layers != null)
					circ.Layers = layers;

				// In this mode, a component's _f2709_ position survives only if a connected
				// partner is also in the copied list; otherwise it is reset to Double.MinValue.
				if (_f2889_)
				{
					foreach (FTComponent cm in circ.Components)
						try
						{
							// For components whose position is set, the position is cleared to
							// MinValue unless a connected partner is also among the copied
							// components, so pasted items do not keep links to objects left
							// behind.
							// Only partners above count (keypad code 8), for a junction also
							// those below (2).
							if (cm.GraphProps._f2709_.X > Double.MinValue)
							{
								bool found = false;
								foreach (FTConnector cn in cm)
									if (cn.connection != null && cn.component != null)
										if (cn._f2b13_() == 8 ||
											cm.objectType == FTObject.ObjectType._e133_ && cn._f2b13_() == 2)
											if (circ.Components.Contains(cn.connection.component))
											{
												found = true;
												break;
											}
								if (!found)
									cm.GraphProps._f2709_ = new PointD(Double.MinValue, Double.MinValue);
							}
						}
						catch { }
				}

				FTComponent.ComponentGraphics.GraphicsLayer._c12f_ options = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
				options._f2879_ = true;
				options._f2888_ = false;
				options._f2889_ = _f2889_;
				RectangleD range = circ.GetRealExtent(options);

				DataObject data = new DataObject();
				Metafile mfp = null;

				//	Add circuit
				try
				{
					ArrayList fl = new ArrayList(1); fl.Add(circ);
					new FTFileIO(null) { _f2532_ = _f10a6_ }._f3898_(data, fl, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
				}
				catch
				{
				}

				//	Add bitmap
				try
				{
					// The bitmap is two pixels larger than the extent in each direction to absorb
					// the rounding of the double-valued extent.
					Bitmap bm = circ.GetBitmap(null, (int)range.Width + 2, (int)range.Height + 2, 1.0);	// rounding
					data.SetImage(bm);
				}
				catch
				{
				}

				//	Add EMF Metafile 
				try
				{
					using (Graphics g = ActiveSheet.CreateGraphics())
					{
						// The metafile is bound to the active sheet's device context for its
						// resolution. The circuit is drawn with an offset equal to the extent's
						// top-left corner, so the drawing starts at the metafile's origin.
						mfp = new Metafile(g.GetHdc(), EmfType.EmfOnly, circ.description);
						g.ReleaseHdc();
					}
					using (Graphics g = Graphics.FromImage(mfp))
					{
						g.Clear(Color.White);
						double x0 = range.Left;
						double y0 = range.Top;
						circ._f21dd_(g, -1, new GalriVia.SizeD(x0, y0), 1.0, false, false, null);
					}
				}
				catch
				{
					mfp = null;
				}

				//	Provide text components for copying if only one text component is selected
				try
				{
					if (_f3863_.Count == 1)
						if (_f3863_[0].objectType == FTObject.ObjectType.Text)
							if (_f3863_[0].GraphProps.text_box != null)
								if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)  //	Allow paste as graphics, if the Shift key is hold pressed
									data.SetText(String.Join(Environment.NewLine, _f3863_[0].GraphProps.text_box.Lines));
				}
				catch { }
				try
				{
					if (_f3863_.Count == 1)
						if (_f3863_[0].objectType == FTObject.ObjectType._ea6_)
							if (_f3863_[0].GraphProps.text_box != null)
								data.SetText(String.Join(Environment.NewLine, _f3863_[0].GraphProps.text_box.Lines));
				}
				catch { }

				//	Finally copy everything to the clipboard
				Clipboard.Clear();
				// The second argument keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(data, true);

				if (mfp != null)
					GalriVia.OS._c1e8_.PushEnhMetafileToClipboard(this.Handle, mfp);
				else
					return;
			}
			catch { }
		}

		public void _f974_(object sender, EventArgs e)
		{
			if (ActiveSheet != null)
				CutSelection(ActiveSheet._f288_);
		}

		/// <summary>
		/// Cut is a copy followed by a removal, inside one undo step. Circuits flagged by _f201d_
		/// or by the WBT_NOEDIT page bit are left untouched.
		/// </summary>
		public void CutSelection(FTCircuit circ)
		{
			if (circ != null)
			{
				//	Do not cut from readonly circuits
				if (circ._f201d_ || (circ.PageFormat._f2602_ & GalriVia._f25fd_.WBT_NOEDIT) != 0)
					return;

				if (circ != null)
				{
					//	To avoid "The operation could not be completed" exceptions
					if (ActiveSheet != null)
						if (ActiveSheet._f288_ == circ)
							ActiveSheet._f544_();

					// Opens an undo step. Each path ends with either AddUndoStep to commit it or
					// RestoreUndoSnapshot to drop it, so a failed cut leaves no empty history entry.
					circ.TakeUndoSnapshot();

					//	Cut selection
					try
					{
						FTCircuit.ComponentList<FTComponent> cut = new FTCircuit.ComponentList<FTComponent>();
						// _f21c7_(true) removes the selection and returns it, or returns null;
						// with null the snapshot is rolled back, so no empty history entry
						// appears.
						if ((cut = circ._f21c7_(true)) != null)
						{
							_f13a5_(cut, circ.Layers, circ._f1dc5_, circ._f200d_, 0);

							// Every open sheet is notified through _f2f0_, not just the one cut
							// from, since several sheets can show the same circuit.
							foreach (CircuitWindow/*EvviVan.CircuitEdit*/ ced in Sheets)
								ced._f2f0_();

							circ.AddUndoStep("~ActionCutObjects", true);
							circ.SetChangedFlag();
							FTProject prj = FindOwningProject(circ);
							if (prj != null)
								if (prj.ProjectTree != null)
									prj.SetChangedFlag(circ);
						}
						else
							circ.RestoreUndoSnapshot();
					}
					catch
					{
						circ.RestoreUndoSnapshot();
					}

					if (ActiveSheet != null)
						if (ActiveSheet._f288_ == circ)
							ActiveSheet.InvalidateAllViews(false);

					//	Update the undo menu and surface
					CheckCurrentMenuCommands();
				}
			}
		}

		public void _f7c2_(object sender, EventArgs e)
		{
			if (ActiveSheet != null)
				DeleteSelection(ActiveSheet._f288_);
		}

		/// <summary>
		/// Deletes the selection inside a single undo step that is committed only if something
		/// changed; otherwise the snapshot is rolled back. Read-only circuits are skipped by the
		/// same test as Cut.
		/// </summary>
		public void DeleteSelection(FTCircuit circ)
		{
			if (circ != null)
			{
				//	Do not change readonly circuits
				if (circ._f201d_ || (circ.PageFormat._f2602_ & GalriVia._f25fd_.WBT_NOEDIT) != 0)
					return;

				if (ActiveSheet != null)
					if (ActiveSheet._f288_ == circ)
						ActiveSheet._f544_();

				circ.TakeUndoSnapshot();
				bool found_any = false;
				try
				{
					// A selected component owned by a connector whose component is not selected is
					// not deleted. If that connector has _f2b00_ set, the component is deselected
					// and has _f2719_ cleared, is hidden as well in Individual mode, and this
					// counts as a change.
					foreach (FTComponent cm in circ.Components)
						if (cm.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
							if (cm.OwnerObject != null)
								if (cm.OwnerObject is FTConnector)
								{
									FTConnector cn = (FTConnector)cm.OwnerObject;
									if (cn.component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
									{
										if (cn._f2b00_ != null)
										{
											cm.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
											if (circ._f2011_ == FTCircuit._f2010_.Individual)
												cm.GraphProps.visible = false;
											cm.GraphProps._f2719_ = false;
											found_any = true;
										}
									}
								}
				}
				catch { }

				try
				{
					//	---  Remove contacts and coils from the circuit (START)  ---

					int removed_contacts = circ._f24b7_(1, true).Count;

					//	---  Remove contacts and coils from the circuit (END)  ---

					if (circ._f21ed_(false))
						found_any = true;

					if (circ._f21ec_(false))
						found_any = true;

					if (circ._f21c7_(true) != null)
						found_any = true;

					if (found_any)
					{
						circ.AddUndoStep("~ActionDeleteObjects", true);
						circ.SetChangedFlag();
						FTProject prj = FindOwningProject(circ);
						if (prj != null)
							if (prj.ProjectTree != null)
								prj.SetChangedFlag(circ);
						found_any = true;
					}
					else
						circ.RestoreUndoSnapshot();

					if (removed_contacts > 0)
						MessageBox.Show(SharedResources.TransProg("~MessageContactImagesCannotBeDeleted").Replace("#MenuItemView#", "'" + MenuItemView.Text + "'").Replace("#MenuItemDisplaySwitchingElementsTable#", "'" + MenuItemDisplaySwitchingElementsTable.Text + "'"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				catch
				{
					circ.RestoreUndoSnapshot();
				}

				// _f24ab_ runs whether the delete was committed, rolled back or failed.
				circ._f24ab_();

				//	To solve inconsistent display artifacts
				if (ActiveSheet != null)
					if (ActiveSheet._f288_ == circ)
						ActiveSheet.InvalidateAllViews(false);

				CheckCurrentMenuCommands();
			}
		}
	}
}
