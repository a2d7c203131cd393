/*
 * Handles clipboard paste and copy for circuit sheets, close confirmation, automatic TIF and PDF
 * export driven by registry options, collection of open circuits and projects, drawing-frame
 * propagation, and reloading of circuits whose files changed on disk. Paste first asks FTFileIO
 * for circuit components from the clipboard and falls back to text, bitmap and metafile data, then
 * positions the result and records the insertion as an undo step. Most handlers start from
 * ActiveSheet and its circuit _f288_ and end silently on failure through empty catch blocks. The
 * reload pass is guarded by the _f59_ flag so it cannot run re-entrantly, and each reloaded
 * circuit replaces the old one in its windows and owning project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using GalriVia;

namespace EvviVan
{
	public partial class ApplicationWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Paste handler. Clipboard content is turned into a component list, placed by one of three
		/// rules, and added to the active circuit between an undo snapshot and an undo step.
		/// </summary>
		public void _f7c3_(object sender, EventArgs e)
		{
			try
			{
				if (ActiveSheet != null && ActiveSheet._f288_ != null)
				{
					// A circuit with _f201d_ set, or with the WBT_NOEDIT bit in its page format,
					// takes no paste at all.
					if (ActiveSheet._f288_._f201d_ || (ActiveSheet._f288_.PageFormat._f2602_ & GalriVia._f25fd_.WBT_NOEDIT) != 0)
						return;
					GalriVia.FTFileIO sfact = new GalriVia.FTFileIO(_f808_);
					sfact._f2532_ = _f10a6_;
                    FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
                    // The empty list built on the line above is replaced here. A null result sends
                    // control to the fallbacks below, and only the bitmap and metafile fallbacks
                    // set comps, so pasted text never reaches the placement block.
                    comps = sfact._f3861_(ActiveSheet._f288_._f1dc5_); 

                    if (comps == null)
						if (Clipboard.ContainsText())
						{
							string text = Clipboard.GetText();
							if(text != null)
							{
								// The value from _f212a_ for the owning project is handed
								// unchanged to _f1499_ together with the one-element article list.
								string cur_date = ActiveSheet._f288_._f212a_(FindOwningProject(ActiveSheet._f288_));
								List<GalriVia.FTFileIO.CatalogArticle> added_params = new List<GalriVia.FTFileIO.CatalogArticle>(1);
								GalriVia.FTFileIO.CatalogArticle param = new GalriVia.FTFileIO.CatalogArticle();
								added_params.Add(param);
								param._ffce_ = 1.0;
								param.count = 1;
								// Splits on tab, semicolon, space, comma, CR and LF and drops
								// empty pieces. For example "P100\tValve" gives two pieces, while
								// "AB-1;X 2" gives three and so is stored whole.
								string [] values = text.Split("\t; ,\n\r".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
								try
                                {
                                    // Only one or two pieces, with at least one accepted by
                                    // ComponentLibraryWindow._f79a_, are stored as separate fields. Any other
                                    // text, or a failure here, goes into _f940_ whole.
                                    if ((values.Length == 1 || values.Length == 2) && (ComponentLibraryWindow._f79a_(values[0]) || (values.Length > 1 && ComponentLibraryWindow._f79a_(values[1]))))
                                    {
										string val0 = values[0];
                                        try
                                        {
											param._f940_ = val0;
											string val1 = null;
                                            if (values.Length > 1) val1 = values[1];
                                            // The second field is set only when a second piece
                                            // exists.
                                            if (!String.IsNullOrEmpty(val1))
											    param._f941_ = val1;
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        param._f940_ = text;
                                    }
                                }
								catch
								{
									param._f940_ = text;
								}
								// Text ends here; the article list goes to _f1499_ instead of the
								// insertion path below.
								_f1499_(cur_date, added_params);
							}
						}
						else if (Clipboard.ContainsImage())
						{
							Image img = Clipboard.GetImage();
							// When GetImage yields nothing, the Bitmap format is requested with
							// conversion allowed, and any exception leaves img null so nothing is
							// pasted.
							if (img == null)
							{
								IDataObject obj = Clipboard.GetDataObject();
								if (obj != null)
								{
									try
									{
										img = (Bitmap)(Clipboard.GetDataObject().GetData(DataFormats.Bitmap, true));
									}
									catch { img = null; }
								}
							}
							if (img != null)
							{
								FTComponent.ComponentGraphics.GraphicsLayer.Primitive image;
								image = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
								FTComponent comp = new FTComponent(FTObject.ObjectType.Bitmap);
								comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
								comp._f64d_ = false;
								comp.GraphProps.AddLayer("default");
								Size dim = img.Size;
								// The component extent takes the image size in pixels, falling
								// back to 20 by 20 when either side is zero.
								if (dim.Width > 0 && dim.Height > 0)
									comp.GraphProps.extent = new SizeD(dim);
								else
									comp.GraphProps.extent = new SizeD(20, 20);

								// The image is written to a temporary file that the primitive
								// loads. Its top-left corner is set at minus half the extent,
								// which centres it on the component origin; a 100 by 40 image
								// starts at (-50, -20).
								string tf = System.IO.Path.GetTempFileName();
								img.Save(tf);
								image._f27b1_(tf, new PointD(-(comp.GraphProps.extent.Width / 2), -(comp.GraphProps.extent.Height / 2)), comp.GraphProps.extent, false);
								comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { image }, 0);
								// This start origin of one grid step is moved later by the
								// placement block.
								comp.GraphProps.origin = new PointD(_f2ed_, _f2ed_);
								// When KeepOwnLayer is false, the pasted object goes onto layer
								// ActiveLayer.
								if (!ActiveSheet._f288_.KeepOwnLayer) comp.GraphProps.layer = ActiveSheet._f288_.ActiveLayer;
                                // The list takes _f1dc5_ from the circuit, the same value passed
                                // to _f3861_ above.
                                comps = new FTCircuit.ComponentList<FTComponent>(1, ActiveSheet._f288_._f1dc5_);
                                comps.Add(comp);
							}
						}
						else
						{
							// Follows the bitmap path step for step, but takes an enhanced
							// metafile through the OS helper using this window's handle.
							if (Clipboard.ContainsData(DataFormats.MetafilePict))
							{
								Metafile mf = GalriVia.OS._c1e8_.GetEnhMetafileFromClipboard(Handle);
								if (mf != null)
								{
									FTComponent.ComponentGraphics.GraphicsLayer.Primitive image;
									image = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
									FTComponent comp = new FTComponent(FTObject.ObjectType.Bitmap);
									comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
									comp._f64d_ = false;
									comp.GraphProps.AddLayer("default");
									Size dim = mf.Size;
									if (dim.Width > 0 && dim.Height > 0)
										comp.GraphProps.extent = new SizeD(dim);
									else
										comp.GraphProps.extent = new SizeD(20, 20);

									string tf = System.IO.Path.GetTempFileName();
									mf.Save(tf);
									image._f27b1_(tf, new PointD(-(comp.GraphProps.extent.Width / 2), -(comp.GraphProps.extent.Height / 2)), comp.GraphProps.extent, false);
                                    comp.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] { image }, 0);
                                    comp.GraphProps.origin = new PointD(_f2ed_, _f2ed_);
									if (!ActiveSheet._f288_.KeepOwnLayer) comp.GraphProps.layer = ActiveSheet._f288_.ActiveLayer;
									comps = new FTCircuit.ComponentList<FTComponent>(1, ActiveSheet._f288_._f1dc5_);
                                    comps.Add(comp);
								}
							}
						}
					if (comps != null)
					{
						// When _f111b_ is set, the pasted group is placed at the mouse cursor
						// rather than at the window centre.
						bool use_orig_pos = SharedSettings._f111b_;
						// TakeUndoSnapshot runs before the components are changed. On success AddUndoStep
						// follows with the action name, and on failure RestoreUndoSnapshot runs instead.
						ActiveSheet._f544_(); 
						ActiveSheet._f288_.TakeUndoSnapshot();
                        Point p;
						p = System.Windows.Forms.Cursor.Position;
						p = ActiveSheet.DrawPanel.PointToClient(p);
						// Cursor pixels become sheet units by dividing by _f28d_, the value also
						// used as zoom below; client point (300, 200) at 2 gives (150, 100).
						double new_x = (double)(p.X) / (double)(ActiveSheet._f28d_());
						double new_y = (double)(p.Y) / (double)(ActiveSheet._f28d_());
						try
						{
							double zoom = ActiveSheet._f28d_();
							if (ActiveSheet._f288_.Components != null)
							{
								// Page placement applies when _f10d8_ is -1 or names this
								// circuit's ID.
								bool is_page = _f10d8_ == -1 || _f10d8_ == ActiveSheet._f288_.ID;
                                FTCircuit.ComponentList<FTComponent> co = comps;
								// The extent is measured before any move and is used both for
								// centring and for the visibility test further down.
								GalriVia.RectangleD ext = FTCircuit.GetRealExtent(co);
								if (use_orig_pos)
								{
									double minx, miny;
									// The large starting values make the lowest origin in the
									// group win. With lowest origin (40, 10) and cursor point
									// (150, 100), every component shifts by (110, 90).
									minx = 10000000;
									miny = 10000000;
									foreach (FTComponent co_c in co)
									{
										if (co_c.GraphProps.origin.X < minx) minx = co_c.GraphProps.origin.X;
										if (co_c.GraphProps.origin.Y < miny) miny = co_c.GraphProps.origin.Y;
									}
									FTCircuit._f5a3_(co, new GalriVia.PointD(new_x - minx, new_y - miny)); 
								}
								else if (is_page)
								{
									// Builds the centre of the visible window in sheet units from
									// the negated scroll offset _f2fb_ and half the window size,
									// both divided by zoom, adds _f2ef_(), then subtracts the
									// centre of the pasted extent.
									GalriVia.PointD new_pos = new GalriVia.PointD(-ActiveSheet._f2fb_.X / zoom, -ActiveSheet._f2fb_.Y / zoom);
									new_pos.Offset(new GalriVia.PointD(ActiveSheet.Width / 2 / zoom, ActiveSheet.Height / 2 / zoom));
									new_pos.Offset(ActiveSheet._f2ef_());
									new_pos.Offset(new GalriVia.PointD(-ext.X - ext.Width / 2, -ext.Y - ext.Height / 2));
									// Snaps the shift to multiples of _f2ed_: with a step of 5 and
									// X = 12.4, 12.4 / 5 = 2.48 rounds to 2, giving a shift of 10.
									double x_grid = Math.Round(new_pos.X / _f2ed_);
									double y_grid = Math.Round(new_pos.Y / _f2ed_);
									FTCircuit._f5a3_(co, new GalriVia.PointD(x_grid * _f2ed_, y_grid * _f2ed_)); 
								}
								else
								{
									// Otherwise the group is shifted by _f2ef_() alone.
									FTCircuit._f5a3_(co, ActiveSheet._f2ef_());
								}
								FTProject prj_save = FindOwningProject(ActiveSheet._f288_);
								// _f21c8_ gets the list, the two shared settings and the owning
								// project before the components join the circuit's Components.
								ActiveSheet._f288_._f21c8_(comps, false, SharedSettings._f1103_, SharedSettings._f1104_, true, true, prj_save); 
								ActiveSheet._f288_.Components.AddRange(comps);
								// Only for this non-page, non-cursor placement: if the visible
								// area in sheet units does not meet the extent, the view is fitted
								// to the window.
								if (!use_orig_pos && !is_page)
								{
									GalriVia.PointD org = new GalriVia.PointD(-(double)ActiveSheet._f2fb_.X / zoom, -(double)ActiveSheet._f2fb_.Y / zoom); 
									GalriVia.RectangleD rw = new GalriVia.RectangleD(org, new SizeD(ActiveSheet.ClientRectangle.Width / zoom, ActiveSheet.ClientRectangle.Height / zoom));
									if (!rw.IntersectsWith(ext)) ActiveSheet.FitToWindow(1.0);
								}
								ActiveSheet._f288_.AddUndoStep("~ActionInsertObjects", true); 
								ActiveSheet._f288_.SetChangedFlag();
								ActiveSheet._f2f1_(_f2ed_);
								if (prj_save != null && prj_save.ProjectTree != null) prj_save.SetChangedFlag(ActiveSheet._f288_);
								// Cursor placement also hands the client point to _f48f_.
								if (use_orig_pos) ActiveSheet._f48f_(p);
							}
							else
							{
								// A circuit without a Components list takes nothing, and the
								// snapshot is rolled back.
								ActiveSheet._f288_.RestoreUndoSnapshot(); 
							}
						}
						catch
						{
							ActiveSheet._f288_.RestoreUndoSnapshot(); 
						}
					}
					// These refresh steps run whether or not anything was inserted.
					ActiveSheet._f319_();
					ActiveSheet.InvalidateAllViews(false);
					CheckCurrentMenuCommands();
				}
			}
			catch { }
		}
		/// <summary>
		/// Copy handler. The first mode copies the circuit selection and the second copies the grid
		/// as tab-separated text. The other path copies the selection from the ComponentLibraryWindow window when
		/// it is the active child.
		/// </summary>
		public void _f7c1_(object sender, EventArgs e)
		{
			if (ActiveSheet != null && ActiveSheet._f288_ != null)
			{
				if(ActiveSheet._f288_._f201d_ || (ActiveSheet._f288_.PageFormat._f2602_ & GalriVia._f25fd_.WBT_NOEDIT) != 0)
					return;
				if (ActiveSheet._f2a0_ == CircuitWindow.ViewMode._e35_)
				{
					_f13ae_(ActiveSheet._f288_);
				}
				else if (ActiveSheet._f2a0_ == CircuitWindow.ViewMode._e36_)
				{
					ActiveSheet.PartsListControl.ExportText(null, false, false, '\t', true, Encoding.Default);
				}
				CheckCurrentMenuCommands();
				// Returning here means the library path below runs only when no sheet with a
				// circuit is active.
				return;
			}
			if (this.ActiveMdiChild != null && this.ActiveMdiChild == ComponentLibraryWindow)
			{
				if (ComponentLibraryWindow._f79f_())
				{
					FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
					comps = ComponentLibraryWindow._f73e_();
					// Library components go to _f13a5_ with no layers, 1, false and ID -1, in
					// place of the circuit's own values used by _f13ae_.
					_f13a5_(comps, null, 1, false, -1);
					CheckCurrentMenuCommands();
				}
			}
		}
		/// <summary>
		/// Copies the selection of circ. _f21d6_(true) supplies the components, and the circuit's
		/// layers, _f1dc5_, _f200d_ and ID go with them to _f13a5_. Then _f2f0_ runs on every sheet
		/// window, and the windows that show circ also get _f2f1_ with the grid step.
		/// </summary>
		public void _f13ae_(FTCircuit circ)
		{
			if(circ._f201d_ || (circ.PageFormat._f2602_ & GalriVia._f25fd_.WBT_NOEDIT) != 0)
				return;
			FTCircuit.ComponentList<FTComponent> comps = new FTCircuit.ComponentList<FTComponent>();
			comps = circ._f21d6_(true); 
			_f13a5_(comps, circ.Layers, circ._f1dc5_, circ._f200d_, circ.ID);
			foreach (CircuitWindow child in Sheets)
			{
				child._f2f0_(); 
				if (child._f288_ == circ) child._f2f1_(_f2ed_);
			}
		}
		/// <summary>
		/// Decides whether a circuit window may close; true allows closing and false keeps it open,
		/// including after any exception.
		/// </summary>
		public bool _f13af_(CircuitWindow child_wnd)
		{
			try
			{
				if(!child_wnd._f288_._f215d_ || child_wnd._f288_._f201d_)
					return true; // ok to close
				// When another window still shows the same circuit, closing this one loses
				// nothing.
				CircuitWindow [] wnds = _f1205_(child_wnd._f288_);
				if (wnds != null && wnds.Length > 1)
					return true; // ok to close

				// check if we have a current project and if this circuit belongs to the current project
				if (FindOwningProject(child_wnd._f288_) != null)
					return true;

				DialogResult res;
				res = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionSaveChanges") + "\n\n" + child_wnd._f288_.description + " (" + child_wnd._f288_.file_name + ")", _f10a6_, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (res == DialogResult.Cancel)
				{
					return false; // don't close
				}
				else if (res == DialogResult.No)
				{
					return true; // ok to close
				}
				// Yes leads to _f13b4_, which shows a message and returns false, so the window
				// stays open.
				return _f13b4_(child_wnd._f288_);
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Shows the message for the ~MessageNotAvailableInDemoVersion key and returns false in
		/// every case.
		/// </summary>
		private bool _f13b0_(FTCircuit circ)
		{
			MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}
		/// <summary>
		/// Same message and false result as _f13b0_. _f13af_ reads false as "do not close".
		/// </summary>
		private bool _f13b4_(FTCircuit circ) 
		{
			MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNotAvailableInDemoVersion"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}
		
		private void _f13b5_(FTCircuit circ, FTProject prj) 
		{
			try
			{
				if(circ == null && prj == null) return;
				if(circ != null && string.IsNullOrEmpty(circ._f13b6_)) return;
				if(prj != null && string.IsNullOrEmpty(prj._f13b6_)) return;
				string ver = circ != null ? circ._f13b6_ : prj._f13b6_;
				bool is_demo = circ != null ? circ._f214a_ : prj._f214a_;
				if(is_demo && GalriVia.FTCompare._f2fb0_(ver, "5.3.0.0") < 0) 
				{
					if(circ != null) circ._f13b6_ = _f10a8_;
					if (prj != null) prj._f13b6_ = _f10a8_;
					string msg = GalriVia.SharedResources.TransProg("~MessageWarningUseCurrentFluidDrawVersion");
					// Every ". " becomes a line break so that each sentence shows on its own line,
					// and both placeholders are then filled with the same text.
					msg = msg.Replace(". ", ".\n");
					try { msg = msg.Replace("#CurrentFluidDrawVersion#", "5.3"); msg = msg.Replace("#CurrentFluidSIMVersion#", "5.3"); } catch { }
					MessageBox.Show((circ != null ? circ.file_name : prj.file_name) + "\n" + msg, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch {}
		}

		/// <summary>
		/// Without a circuit, the first circuit of the project tree is used. The AutoSaveTiff and
		/// AutoSavePdf registry subkeys are each handled only when present, and a failure in one
		/// does not stop the other.
		/// </summary>
		private void AutoSaveTiff(FTCircuit circ, FTProject prj)
		{
			if (circ == null && prj != null && prj.ProjectTree != null)
			{
				foreach (FTCircuit circ2 in prj.ProjectTree) { circ = circ2; break; }
			}

			RegistryKey rkey = _c1af_.OpenSubKey(Path.Combine(RegKeyCustomOptions, "AutoSaveTiff"));
			if (rkey != null)
			{
				try
				{
					int res = 300;
					// Resolution defaults to 300 and is clamped to 50 to 600, so a stored 1200
					// exports at 600.
					res = (int)rkey.GetValue("Resolution", res);
					if (res < 50) res = 50;
					if (res > 600) res = 600;
					bool mono = false;
					// Monochrome selects 1 bit per pixel, otherwise 24.
					mono = Boolean.Parse((string)rkey.GetValue("Monochrome", mono.ToString()));
					bool saveprj = false;
					saveprj = Boolean.Parse((string)rkey.GetValue("SaveProject", saveprj.ToString()));
					if(!saveprj) prj = null;
					if (circ != null || prj != null)
					{
						// The output sits next to the project file when the project is kept,
						// otherwise next to the circuit file, with the extension replaced by .tif.
						string path = Path.ChangeExtension(prj != null ? prj.file_name : circ.file_name, ".tif");
						FTComponent.ComponentGraphics.GraphicsLayer._c12f_ opt = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
						opt._f2884_ = true;
						opt._f2879_ = true;
						opt._f2889_ = circ._f200d_;
						GalriVia.RectangleD ext = circ.GetRealExtent(opt);
						// Adds a margin of 4 units on every side before the export size is taken
						// from the extent.
						ext.Inflate(4, 4);
						ExportCircuitDialog pdfprint = new ExportCircuitDialog(null, (int)ext.Width, (int)ext.Height, circ, -1, null, false);
						pdfprint.res = res;
						pdfprint._fd96_ = mono ? 1 : 24;
						pdfprint.format = "TIF";
						pdfprint._fd8e_ = true;
						pdfprint._fdb2_();

						if (saveprj && prj != null)
						{
							pdfprint.prj = prj;
							pdfprint._fda3_ = true;
							// Every circuit of the project tree is queued for export, each paired
							// with a null component.
							prj.print_collection = new List<FTCircuit._cef_>(prj.ProjectTree.AllCircuits.Count);
							foreach (FTCircuit pcirc in prj.ProjectTree)
							{
								FTComponent scomp = null;
								prj.print_collection.Add(new FTCircuit._cef_(pcirc, scomp));
							}
						}     
						_f1561_(circ, opt, ext, prj, pdfprint, path);
					}
				}
				catch { }
			}

			rkey = _c1af_.OpenSubKey(Path.Combine(RegKeyCustomOptions, "AutoSavePdf"));
			if (rkey != null)
			{
				try
				{
					int res = 300;
					res = (int)rkey.GetValue("Resolution", res);
					if (res < 50) res = 50;
					if (res > 600) res = 600;
					bool saveprj = false;
					saveprj = Boolean.Parse((string)rkey.GetValue("SaveProject", saveprj.ToString()));
					if (!saveprj) prj = null;
					if (circ != null || prj != null)
					{
						string path = Path.ChangeExtension(prj != null ? prj.file_name : circ.file_name, ".pdf");
						FTComponent.ComponentGraphics.GraphicsLayer._c12f_ opt = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
						opt._f2884_ = true;
						opt._f2879_ = true;
						opt._f2889_ = circ._f200d_;
						GalriVia.RectangleD ext = circ.GetRealExtent(opt);
						ext.Inflate(4, 4);
						ExportCircuitDialog pdfprint = new ExportCircuitDialog(null, (int)ext.Width, (int)ext.Height, circ, -1, prj, true);
						pdfprint.res = res;
						pdfprint.format = "PDF";
						pdfprint._fd8e_ = true;
						pdfprint._fdb2_();

						if (saveprj && prj != null)
						{
							pdfprint.prj = prj;
							pdfprint._fda3_ = true;
							prj.print_collection = new List<FTCircuit._cef_>(prj.ProjectTree.AllCircuits.Count);
							foreach (FTCircuit pcirc in prj.ProjectTree)
							{
								FTComponent scomp = null;
								prj.print_collection.Add(new FTCircuit._cef_(pcirc, scomp));
							}
						}     
						_f1561_(circ, opt, ext, prj, pdfprint, path);
						// Clears the shared PDF state after export.
						GalriVia.SharedResources.PDF = new IntPtr(0);
						GalriVia.SharedResources.PDFObjectRefPages = null;
						GalriVia.SharedResources._f2510_ = false;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Gathers distinct circuits, first from open windows and then from project trees, skipping
		/// tree circuits with _f2009_ set. An exception returns whatever was gathered so far.
		/// </summary>
		public List<FTCircuit> _f13bc_()
		{
			List<FTCircuit> cf = new List<FTCircuit>();
			try
			{
				foreach (CircuitWindow wnd in Sheets)
					if (wnd._f288_ != null)
						if (!cf.Contains(wnd._f288_)) cf.Add(wnd._f288_);
				foreach (FTProject prj in Projects)
					if (prj != null && prj.ProjectTree != null)
					{
						foreach (FTCircuit circ in prj.ProjectTree)
							if (circ != null && !circ._f2009_) if (!cf.Contains(circ)) cf.Add(circ);
					}
			}
			catch {}
			return cf;
		}

		/// <summary>
		/// Returns all open projects, plus one new project holding every windowed circuit that has
		/// no owning project. That project is created only when the first such circuit turns up.
		/// </summary>
		public List<FTProject> _f13bd_()
		{
			List<FTProject> prj = new List<FTProject>();
			foreach (FTProject _prj in Projects) prj.Add(_prj);
			try
			{
				FTProject lone_prj = null;
				foreach (CircuitWindow wnd in Sheets)
					if (wnd._f288_ != null)
					{
						if (FindOwningProject(wnd._f288_) == null)
						{
							if (lone_prj == null) { lone_prj = new FTProject(new FTTreeNode(null)); prj.Add(lone_prj); }
							lone_prj.AddComponent(wnd._f288_);
						}
					}
			}
			catch {}
			return prj;
		}

		/// <summary>
		/// Climbs from node while its _f210e_._f25da_ flag is set and returns the first node
		/// without the flag, or the root. It returns null for null input or on an exception.
		/// </summary>
		private FTTreeNode _f13be_(FTTreeNode node)
		{
			try
			{
				if(node == null) return null;
				if (node.Parent == null) return node;
				if (!node._f210e_._f25da_) return node;
				if (node.Parent != null)
					return _f13be_(node.Parent);
			}
			catch {}
			return null;
		}

		/// <summary>
		/// Finds circuits whose drawing frame file (_f210e_.file_name) matches f_circ.file_name,
		/// ignoring case and the circuit with ID skip_circ_id. After the user confirms, the frame
		/// components of f_circ are copied into each one. Returns true if any circuit was updated.
		/// </summary>
		private bool _f13bf_(FTCircuit f_circ, long skip_circ_id)
		{
			bool upd = false;
			try
			{
				ArrayList circs = new ArrayList(Sheets.Count);
				foreach (CircuitWindow child in Sheets)
					if (child._f288_ != null && !circs.Contains(child._f288_) 
						 && child._f288_._f210e_ != null && child._f288_._f210e_.file_name != null && String.Compare(f_circ.file_name, child._f288_._f210e_.file_name, true) == 0
						 && child._f288_.ID != skip_circ_id)
						circs.Add(child._f288_);
				foreach (FTProject prj in Projects)
					if (prj != null && prj.ProjectTree != null)
					{
						foreach (FTCircuit circ in prj.ProjectTree)
							if (circ != null && !circs.Contains(circ) && circ._f210e_ != null) 
							{
								string act_file_name = circ._f210e_.file_name;
								// For project circuits whose frame entry has _f25da_ set, the file
								// name comes from the ancestor found by _f13be_.
								if (circ._f210e_._f25da_)
								{
									FTTreeNode node = prj.ProjectTree._f18f1_(circ);
									if (node != null)
									{
										node = _f13be_(node);
										act_file_name = node._f210e_.file_name;
									}
								}
								if (act_file_name != null && String.Compare(f_circ.file_name, act_file_name, true) == 0 && circ.ID != skip_circ_id)
									circs.Add(circ);
							}
					}
				if (circs.Count > 0)
				{
					ConfirmSaveForm rw = new ConfirmSaveForm(circs, "~TitleUpdateDrawingFrame", "~MessageDrawingFrameAffectsCircuits", "~ButtonUpdateSelected", "~ButtonUpdateNone");
					DialogResult dlgres = rw.ShowDialog(this);
					if (dlgres == DialogResult.OK)
					{
						foreach (FTCircuit circ in circs)
						{
							GalriVia.RectangleD newframe = circ.SetDrawingFrameComponents(f_circ.Components, f_circ._f210e_._f25d9_);
							circ._f2173_(f_circ.Components);
							// Page division is copied only when f_circ's division differs from a
							// default PageDivisionData and the target's _f25cb_ is _ea9_. It is
							// offset by the negated left and top of the new frame.
							if (f_circ.PageDivision != null && !FTCompare._f2fbe_(f_circ.PageDivision, new PageDivisionData()) && circ.PageDivision._f25cb_ == GalriVia.PageDivisionData._f25ca_._ea9_)
								circ._f2174_(f_circ.PageDivision, -newframe.Left, -newframe.Top); 
							circ.SetChangedFlag();
							circ._f215d_ = true;
							InvalidateAllViews(circ, false);
							upd = true;
						}
					}
				}
			}
			catch { }
			return upd;
		}

		/// <summary>
		/// A circuit inside a project with project_is_directory set, and held in its tree, goes to
		/// _f14e5_. Any other circuit goes to _f13b4_.
		/// </summary>
		private void _f13c1_(object sender, EventArgs e)
		{
			if (ActiveSheet != null && ActiveSheet._f288_ != null)
			{
				try
				{
					FTProject prj = FindOwningProject(ActiveSheet._f288_);
					if (prj != null && prj.ProjectTree != null && prj.project_is_directory && prj.ProjectTree._f20a1_(ActiveSheet._f288_))
						_f14e5_(sender, e);
					else _f13b4_(ActiveSheet._f288_);
				}
				catch {}
			}
		}
		private void _f13c2_(object sender, EventArgs e)
		{
			if (ActiveSheet != null && ActiveSheet._f288_ != null)
			{
				try
				{
					_f13b0_(ActiveSheet._f288_);
				}
				catch {}
			}
		}
		/// <summary>
		/// Calls _f3fd_ on the active sheet. The redraw and menu refresh run even when that call
		/// throws.
		/// </summary>
		private void _f975_(object sender, EventArgs e)
		{
			if (ActiveSheet != null && ActiveSheet._f288_ != null)
			{
				try
				{
					ActiveSheet._f3fd_(); 
				}
				catch {}
				ActiveSheet.InvalidateAllViews(false);
				CheckCurrentMenuCommands();
			}
		}
		private void _f13c3_(object sender, EventArgs e)
		{
			CheckCurrentMenuCommands();
		}
		/// <summary>
		/// Checks circuits for changes to their files and reloads the ones the user accepts.
		/// check_all covers every window and project, otherwise only the active circuit. Projects
		/// touched by a reload are appended to reload_prjs. Returns true if anything was reloaded.
		/// </summary>
		private bool _f13c4_(bool check_all, List<FTProject> reload_prjs)
		{
			bool upd = false;
			// _f59_ blocks re-entry. It is cleared at the end even after exceptions, because every
			// failure is caught before that point.
			if (!_f59_)
			{
				_f59_ = true;
				try
				{
					// Maps each circuit to its windows. A null entry marks a circuit found only in
					// a project tree.
					Dictionary<FTCircuit, List<CircuitWindow>> circs = new Dictionary<FTCircuit, List<CircuitWindow>>();
					foreach (CircuitWindow child in this.Sheets)
						if (check_all || child._f288_ == ActiveSheet._f288_)
							if (child._f2fe_() && child._f288_ != null)
							{
								FTProject cf_prj = FindOwningProject(child._f288_);
								// Windows whose circuit belongs to a project with project_is_directory set are
								// left out.
								if(cf_prj == null || (!cf_prj.project_is_directory)) 
									if(circs.ContainsKey(child._f288_)) 
										circs[child._f288_].Add(child);
									else circs.Add(child._f288_, new List<CircuitWindow>(new CircuitWindow[] { child }));
							}
					foreach (FTProject prj in Projects)
						if (prj != null && prj.ProjectTree != null && !prj.project_is_directory)
						{
							foreach (FTCircuit circ in prj.ProjectTree)
								if (check_all || circ == ActiveSheet._f288_)
									if (circ._f2023_ == FTCircuit._f2022_.None) // only if no changed flag is set
									if(circs.ContainsKey(circ))
										circs[circ].Add(null);
									else
										circs.Add(circ, new List<CircuitWindow>(new CircuitWindow[] { null }));
						}

					// check them if they were changed from the last time
					bool asked = false;
					foreach (FTCircuit circ in circs.Keys)
					{
						try
						{
							bool is_file = false;
							// Only circuits with a file name, a positive stored time _f20fd_ and
							// an existing file are checked.
							if (circ.file_name != null && circ._f20fd_ > 0 && System.IO.File.Exists(circ.file_name))
								is_file = true;
							if (is_file)
							{
								WriteLockFile(circ.file_name, false);
								DateTime dtim = System.IO.File.GetLastWriteTimeUtc(circ.file_name);
								// The last write time is compared as a FILETIME value.
								long newtime = dtim.ToFileTime();
								// The && binds first. Outside check_all, the _f215d_ flag alone
								// counts as changed; otherwise the file time must differ from both
								// _f20fd_ and _f20fe_.
								if (!check_all && circ._f215d_ || (newtime != circ._f20fd_ && newtime != circ._f20fe_)) // changed?
								{
									DialogResult res = DialogResult.No;
									// After one Cancel, asked stays true and res stays No, so
									// every later changed circuit takes the No branch without a
									// prompt. When _f111e_ is set, the answer is Yes without a
									// prompt.
									if (!asked)
										if (SharedSettings._f111e_) res = DialogResult.Yes;
										else res = MessageBox.Show(this, GalriVia.SharedResources.TransProg((!check_all) ? "~QuestionRecoverLastFileVersion" : "~QuestionReloadChangedFile") + "\n\n" + circ.description + " (" + circ.file_name + ")", _f10a6_, MessageBoxButtons.YesNoCancel,
											MessageBoxIcon.Question);
									if (res == DialogResult.Yes)
									{
										List<PartsListItem> labels;
										FTCircuit en = _f13d3_(ref circ.file_name, out labels);
										if (en != null)
										{
											// The undo snapshot and step are taken on the old
											// circuit before _f213f_ is called with it on the
											// loaded circuit.
											circ.TakeUndoSnapshot();
											circ.AddUndoStep("~ActionReloadFile", false);
											en._f213f_(circ);
											upd = true;
											en._f215d_ = false;
											// Every window that showed the old circuit is pointed
											// at the loaded one.
											foreach (CircuitWindow child in circs[circ])
												if (child != null)
													child._f288_ = en; 
											FTProject prj = FindOwningProject(circ);
											if (prj != null)
											{
												// The loaded circuit replaces the old one in its
												// project, and the project is listed once in
												// reload_prjs.
												prj._ff6e_(circ, en, this._f808_);
                                                if (!reload_prjs.Contains(prj))
													reload_prjs.Add(prj);
											}
											if (labels != null && labels.Count > 0)
												if (circs[circ].Count > 0)
												{
													// Labels returned by the load go to the first
													// window. When _f14da_ returns true, _f1534_ runs.
													CircuitWindow child = circs[circ][0];
													if (child != null)
														if (_f14da_(labels, child, false, true))
															_f1534_();
												}
											InvalidateAllViews(en, false);
										}
									}
									else if (res == DialogResult.No)
									{
										// No records the new time in _f20fe_ so the same change is
										// not reported again, and sets _f215d_.
										circ._f20fe_ = newtime;
										circ._f215d_ = true;
									}
									else if (res == DialogResult.Cancel)
										asked = true;
								}
							}
						}
						catch { }
					}
				}
				catch { }
				_f59_ = false;
			}
			return upd;
		}
		/// <summary>
		/// Closes every window whose circuit file name equals file_name, compared through
		/// ToUpperInvariant, and removes the lock file. Returns true only when _f1203_ then returns
		/// null.
		/// </summary>
		public bool _f13c8_(string file_name)
		{
			try
			{
				CircuitWindow[] child = _f1203_(file_name);
				if (child != null && child.Length > 0)
				{
					foreach(CircuitWindow del_child in child) 
                        if (del_child._f288_.file_name.ToUpperInvariant() == file_name.ToUpperInvariant()) 
							del_child.Close();
				}
			}
			catch {}
			RemoveOwnLockFile(file_name);
			return (_f1203_(file_name) == null);
		}
		/// <summary>
		/// Same as the overload above, but leaves windows that show the except circuit open.
		/// </summary>
		public bool _f13c8_(string file_name, FTCircuit except)
		{
			try
			{
				CircuitWindow[] child = _f1203_(file_name);
				if (child != null && child.Length > 0)
				{
					foreach (CircuitWindow del_child in child)
						if (del_child._f288_ != except)
							if (del_child._f288_.file_name.ToUpperInvariant() == file_name.ToUpperInvariant())
								del_child.Close();
				}
			}
			catch { }
			RemoveOwnLockFile(file_name);
			return (_f1203_(file_name) == null);
		}
        /// <summary>
        /// A circuit with _f2103_ set is loaded again from its file and swapped into its owning
        /// project, and the project tree view is updated. Null comes back when there is no project,
        /// the load fails, or _ff6e_ refuses the swap. Any other circuit is returned unchanged.
        /// </summary>
        private FTCircuit _f13c9_(FTCircuit o_circ)
        {
            if (o_circ._f2103_)
            {
                FTProject prj = FindOwningProject(o_circ);
                if (prj == null) return null;
                List<PartsListItem> labels = null;
                FTCircuit ncirc = _f13d3_(ref o_circ.file_name, out labels);
                if (ncirc == null || !prj._ff6e_(o_circ, ncirc, _f808_)) return null;
                o_circ = ncirc;
                prj_wnd.UpdateProjectTree(prj);
                return o_circ;
            }
            return o_circ;
        }
	}
}
