/*
 * Exports circuits to image or PDF files and starts the drawing tools picked from the menus. The
 * export method builds a list from the active sheet or the project's print collection and handles
 * each circuit in one of two ways. Most circuits are rendered layer by layer through _f156f_.
 * Circuits of kind _ea6_ are paged through a parts list drawn into a bitmap. PDF output goes to
 * one shared writer in SharedResources: _f1574_ opens it and starts each page, and _f1572_ writes
 * and closes it once all items are drawn. The menu handlers clear four flags and pass a menu item
 * to StartDrawingTool, and the line-thickness dropdown paints its samples, stores the picked
 * default and offers to apply it to the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GalriVia;
using GalriVia.Controls;
using static GalriVia.FTComponent;
using static GalriVia.FTComponent.ComponentGraphics;

namespace EvviVan
{
	public partial class ApplicationWindow : Form
	{
		/// <summary>
		/// Exports the active circuit or the project's print collection to file_name. When
		/// file_name is empty it asks the user for a name. Returns false when an exception
		/// escapes or an export step fails; a cancelled dialog still returns true.
		/// </summary>
		private bool _f1561_(FTCircuit active_circ, GraphicsLayer._c12f_ draw_options, RectangleD rect, FTProject Project, ExportCircuitDialog Dlg, string file_name)
		{
			try
			{
				// Set by the first failing step. It breaks out of the layer loop, then the item
				// loop, then the sweep loop, and it decides the return value.
				bool export_failed = false;
				// Starts as OK, so a file_name passed in skips the dialog and goes straight to the
				// export.
				DialogResult DialogResult = DialogResult.OK;
				if (string.IsNullOrEmpty(file_name))
				{
					GalriVia.FTFileIO form_get_bitmap = new GalriVia.FTFileIO(_f808_);
					GalriVia.ProgramFileDialog SaveFileDialog = new GalriVia.ProgramFileDialog(new GalriVia.FTFileIO.GetBitmapFromFileDelegate(form_get_bitmap.RenderFileBitmap), 
						true);
					SaveFileDialog.SaveDialog.FileName = Dlg.filename;
					SaveFileDialog._f310b_ = GalriVia.Controls._f3117_.Bottom;
					SaveFileDialog.SaveDialog.AddExtension = true;
					// The lowered format is the default extension and the filter pattern. For
					// example, "PNG" gives "png" and "*.png".
					string export_format = Dlg.format.ToLower();
					SaveFileDialog.SaveDialog.DefaultExt = export_format;
					// DXF gets its own filter label; every other format is labelled as image
					// files.
					if (Dlg.format == "DXF") SaveFileDialog.SaveDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeDXFFiles") + " (*.dxf)|*.dxf|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
					else SaveFileDialog.SaveDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeImageFiles") + " (*." + export_format + ")|*." + export_format + "|" + 
						GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
					DialogResult = SaveFileDialog.ShowDialog(this);
					// The name is read even when the dialog is cancelled; only DialogResult
					// decides below whether anything is exported.
					file_name = SaveFileDialog.SaveDialog.FileName;
					SaveFileDialog.Dispose();
				}
				if (DialogResult == DialogResult.OK)
				{
					bool is_pdf_export = Dlg.format == "PDF";
					List<FTCircuit._cef_> list = new List<FTCircuit._cef_>();
					// For a project export the list is the print collection. Without a project or
					// a collection the list stays empty.
					if (Dlg.ExportProjectFiles)
					{
						if ((Dlg.prj != null) && (Dlg.prj.print_collection != null))
						{
							foreach (FTCircuit._cef_ item in Dlg.prj.print_collection)
								list.Add(item);
						}
					}
					else list.Add(new FTCircuit._cef_(active_circ, active_circ._f3e2_(ActiveSheet.ViewId)));
					// Counts written files. The first image keeps file_name and later ones get a
					// numbered suffix.
					int exp_cnt = 1;
					string out_file = file_name;
					// An empty list throws here, and the outer catch returns false before any
					// progress form is shown.
					FTCircuit._cef_ last_item = list[list.Count - 1];
					// Local holder for the shared PDF slot. It is put into SharedResources.PDF
					// just before each draw and taken back and zeroed afterwards, so the slot is
					// nonzero only while a page is being drawn.
					IntPtr PDF = GalriVia.SharedResources.PDF;
					LoadProgressForm = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitlePleaseWait"));
					LoadProgressForm.Show(this);
					LoadProgressForm.SetValue(0);
					int val = 0;
					int count = list.Count;
					int pdf_number_of_sweeps = 1;
					// Link state is reset on every export, so a previous two-sweep run can't carry
					// over its counting mode, page counter or link colour.
					GalriVia.SharedResources._f2510_ = false;
					GalriVia.SharedResources._f2511_ = 0;
					GalriVia.SharedResources._f2512_ = Color.Transparent;
					// Two sweeps happen only when both feature checks pass, the format is PDF,
					// there is more than one item and links are requested. In the first sweep
					// _f1574_ only counts pages and PDFObjectRefPages maps circuit IDs to page
					// numbers; the second sweep adds the pages.
					if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._f3eba_) && GalriVia.SharedResources._f2513_ &&
						GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ExportPDFLinks) && (Dlg.format == "PDF") && (count > 1) && Dlg.exportLinks)
					{
						pdf_number_of_sweeps = 2;
						GalriVia.SharedResources._f2510_ = true;
						GalriVia.SharedResources.PDFObjectRefPages = new Dictionary<long, int>();
						// Without the override, links keep the transparent colour set above.
						if (Dlg.overrideLinkColor) GalriVia.SharedResources._f2512_ = Dlg.linkColor;
					}
					for (int sweep = 0; sweep < pdf_number_of_sweeps; sweep++)
					{
						foreach (FTCircuit._cef_ print_item in list)
						{
							FTCircuit circ = print_item.circ;
							long view_id = print_item._f2a6_;
							// Circuits of every kind except _ea6_ are exported layer by layer
							// through _f156f_. The _ea6_ kind is paged through its parts list in
							// the else branch.
							if (circ._f210d_ != FTCircuit._f210c_._ea6_)
							{
								// _f1568_ is the circuit's current export layer. It is saved,
								// stepped from 0 through _f203f_() inclusive, and restored
								// afterwards. For example, _f203f_() returning 2 gives three
								// passes: 0, 1 and 2.
								int old_circ_exp_layer = circ._f1568_;
								circ._f1568_ = 0;
								while (circ._f1568_ <= circ._f203f_())
								{
									List<GalriVia.FTFileIO.CatalogArticle> dki_db = null;
									GalriVia.SharedResources.LanguageColumn parts_list_settings = null;
									string dki_db_file = circ._f212a_(Project);
									// The catalog is read once per file name and kept in
									// CatalogArticleCache. The key is checked again under the
									// monitor, so a concurrent add of the same key is not added
									// twice.
									if (!CatalogArticleCache.ContainsKey(dki_db_file))
									{
										dki_db = ReadDkiDb(dki_db_file);
										if (dki_db != null)
										{
											System.Threading.Monitor.Enter(CatalogArticleCache);
											try { if (!CatalogArticleCache.ContainsKey(dki_db_file)) CatalogArticleCache.Add(dki_db_file, dki_db); }
											finally { System.Threading.Monitor.Exit(CatalogArticleCache); }
										}
									}
									// When the read returned null and nothing is cached, dki_db
									// stays null and is passed on as null.
									if (CatalogArticleCache.ContainsKey(dki_db_file)) dki_db = (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[dki_db_file];
									parts_list_settings = GalriVia.SharedResources.GetLanguageColumn(circ, Project);
									// The components are updated from the catalog and the project
									// before the extent is measured, so the extent reflects the
									// updated components.
									FTCircuit._f2216_(circ.Components, circ, Project, dki_db, parts_list_settings, dki_db_file, null);
									FTCircuit._f222f_(circ.Components, circ, Project, out bool only_change_props, parts_list_settings, null, SharedSettings._f1193_, null);
									FTCircuit._f743_(circ, Project, _f808_);
									draw_options._f2889_ = circ._f200d_;
									// The extent depends on the draw options set just above. The
									// 4-unit margin on each side then sets the dialog's pixel size
									// through _fdb2_, truncated to whole units.
									rect = circ.GetRealExtent(view_id, draw_options);
									rect.Inflate(4, 4);
									Dlg._fdb2_((int)rect.Width, (int)rect.Height);
									GalriVia.SharedResources.PDF = PDF;
									// A project export titles the PDF with the project file's name
									// and a single sheet uses its description. The asynchronous
									// save is used only when there is exactly one item.
									if (_f156f_(circ, view_id, out_file, Dlg, Dlg.ExportProjectFiles ? (System.IO.Path.GetFileNameWithoutExtension(Project.file_name)) : circ.description, list.Count == 1))
									{
										// The slot is taken back and zeroed, so drawing outside
										// the export does not land in the PDF.
										PDF = GalriVia.SharedResources.PDF;
										GalriVia.SharedResources.PDF = IntPtr.Zero;
										// PDF pages all go into one document. Each image gets its
										// own name; for example, file_name "out\plan.png" with
										// exp_cnt 2 gives "out\plan_2.png".
										if (Dlg.format != "PDF")
										{
											exp_cnt++;
											out_file = System.IO.Path.GetFileNameWithoutExtension(file_name) + "_" + exp_cnt.ToString();
											out_file = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file_name), out_file + System.IO.Path.GetExtension(file_name));
										}
									}
									else
									{
										export_failed = true;
										// Leaves the layer loop without restoring _f1568_; the
										// check after the loop then leaves the item loop as well.
										break;
									}
									circ._f1568_++;
								}
								if (export_failed) break;
								circ._f1568_ = old_circ_exp_layer;
								// The export changed the circuit's components, so the circuit is
								// marked changed and its views are redrawn.
								circ._f208a_();
								circ.SetChangedFlag();
								InvalidateAllViews(circ, true);
							}
							else
							{
								// The PDF mode flag is switched on only while this circuit is
								// paged and restored afterwards, in the catch as well.
								bool old_pdf_mode = GalriVia.SharedResources._f250d_;
								// A temporary window supplies the page format and the parts-list
								// control. The using block disposes it even when the catch breaks
								// out of the loop.
								using (CircuitWindow view = new CircuitWindow(this, circ))
									try
									{
										int res = Dlg.res;
										rect = new RectangleD(new PointD(0, 0), view._f288_.PageFormat._f2607_());
										// res equals Dlg.res here, so rw and rh are just the page
										// width and height, truncated.
										int rw = (int)((rect.Width * res) / Dlg.res);
										int rh = (int)((rect.Height * res) / Dlg.res);
										using (Bitmap bmp = new Bitmap(rw, rh))
										{
											bmp.SetResolution(res, res);
											view._f31d_(CircuitWindow.ViewMode._e36_, false);
											// Page-position counters passed by ref to DrawPage,
											// which advances them. Zeroing them starts at the
											// first page.
											_f146e_ = 0;
											_f146f_ = 0;
											rect.Inflate(4, 4);
											// Fits the inflated page into the bitmap. For example,
											// an 800x600 page grows to 808x608, giving min(0.990,
											// 0.987) = 0.987.
											_f37e_ = Math.Min((double)bmp.Width / rect.Width, (double)bmp.Height / rect.Height);
											System.Drawing.Rectangle draw_rect = rect.ToRectangle();
											using (Graphics g = Graphics.FromImage(bmp))
											{
												if (is_pdf_export)
												{
													GalriVia.SharedResources._f250d_ = true;
													if (GalriVia.SharedResources._f2515_ == null) GalriVia.SharedResources._f2515_ = new GalriVia._c14b_();
												}
												bool has_bl;
												// Each pass draws one page. DrawPage returns true
												// while more pages remain, so every page gets its
												// own file or PDF page.
												do
												{
													g.Clear(Color.White);
													GalriVia.SharedResources.PDF = PDF;
													if (is_pdf_export)
													{
														// For PDF the page is started at res, and the scale
														// becomes res/100 times the dialog's percentage. For
														// example, res 300 at 100% gives 3.0.
														int old_res = Dlg.res;
														Dlg.res = res;
														_f1574_(circ, Dlg, Dlg.ExportProjectFiles ? (System.IO.Path.GetFileNameWithoutExtension(Project.file_name)) : circ.description);
														double scale = Dlg.scale / 100f;
														_f37e_ = (((double)Dlg.res) / 100) * scale;
														Dlg.res = old_res;
													}
													has_bl = view.PartsListControl.DrawPage(circ.PartsListSettings, circ._f2105_, g, ref _f146e_, ref _f146f_, draw_rect, _f37e_, false);
													if (is_pdf_export)
													{
														// Only in the counting sweep with a writer open:
														// records this circuit's page number for the links.
														if (GalriVia.SharedResources._f2510_ && GalriVia.SharedResources.PDFObjectRefPages != null && GalriVia.SharedResources._f250e_ != null)
															GalriVia.SharedResources.PDFObjectRefPages[circ.ID] = GalriVia.SharedResources._f2511_;
														circ._f208a_();
														// The collected display list is drawn at unit scale
														// through a throwaway screen Graphics into the PDF
														// slot, then cleared for the next page.
														GalriVia.SharedResources._f2515_._f2b6c_ = GalriVia.SharedResources._f2515_.l_scale_y = 1;
														GalriVia.SharedResources._f2517_ = res;
														using (Graphics gg = this.CreateGraphics())
														{
															GalriVia.SharedResources._f2515_.Draw(gg, 0, 0, default(RectangleD));
														}
														GalriVia.SharedResources._f2515_.Clear(true);
													}
													// The bitmap is written only when the format maps to
													// an ImageFormat.
													if (GalriVia._c164_._f2cc1_(Dlg.format, out ImageFormat format)) bmp.Save(out_file, format);
													PDF = GalriVia.SharedResources.PDF;
													GalriVia.SharedResources.PDF = IntPtr.Zero;
													if (Dlg.format != "PDF")
													{
														exp_cnt++;
														out_file = System.IO.Path.GetFileNameWithoutExtension(file_name) + "_" + exp_cnt.ToString();
														out_file = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file_name), out_file + System.IO.Path.GetExtension(file_name));
													}
												} while (has_bl);
												if (is_pdf_export)
												{
													GalriVia.SharedResources._f250d_ = old_pdf_mode;
													GalriVia.SharedResources._f2515_ = null;
												}
											}
										}
									}
									catch
									{
										// Marks the failure, restores the PDF state and breaks out
										// of the item loop, skipping the update of the circuit's
										// views below.
										export_failed = true;
										if (is_pdf_export)
										{
											GalriVia.SharedResources._f250d_ = old_pdf_mode;
											GalriVia.SharedResources._f2515_ = null;
										}
										break;
									}
								circ._f208a_();
								circ.SetChangedFlag();
								InvalidateAllViews(circ, true);
							}
							// Progress uses val before incrementing. With four items it shows 0,
							// 25, 50 and 75, and 100 when the form closes; a second sweep repeats
							// the values.
							if ((LoadProgressForm != null) && (count > 0)) LoadProgressForm.SetValue(((val++) * 100) / count);
						}
						if (export_failed) break;
						// After the counting sweep, the second sweep's _f1574_ calls add real
						// pages.
						GalriVia.SharedResources._f2510_ = false;
					}
					// PDF is nonzero only when a document was opened. It is written once to the
					// chosen file_name, never to a numbered name.
					if (!export_failed && (PDF != IntPtr.Zero))
					{
						GalriVia.SharedResources.PDF = PDF;
						_f1572_(file_name);
					}
				}
				// Closed after the loops whether or not a step failed; an exception thrown before
				// this point skips it.
				if (LoadProgressForm != null)
				{
					LoadProgressForm.SetValue(100);
					LoadProgressForm.Close();
				}
				return !export_failed;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Per-circuit export for the layered branch. A false return aborts the whole export.
		/// Writes the circuit (view_id: the view or layer that GetRealExtent takes) as an image at
		/// the dialog's pixel size, resolution, format and colour depth. With save_async the file
		/// is written by the export worker (Drawing3) behind the wait dialog that its completion
		/// (Drawing4) closes. Only the bitmap formats are written here; false when nothing was.
		/// </summary>
		private bool _f156f_(FTCircuit circ, long view_id, string file_name, ExportCircuitDialog Dlg, string description, bool save_async)
		{
			if (Dlg.format == "PDF")
			{
				// The sheet is drawn as for the bitmap, but its display list goes to the page
				// _f1574_ starts (fonts sized for the dialog's resolution); the file is written
				// once all pages are drawn.
				_f1574_(circ, Dlg, description);
				// A fresh display list at unit scale collects what GetBitmap draws. It is set to
				// null right after, so later drawing is not captured.
				GalriVia.SharedResources._f2515_ = new GalriVia._c14b_() { l_scale = 1 };
				using (Bitmap page = circ.GetBitmap(null, Dlg.pixelWidth, Dlg.pixelHeight, view_id, 0.0, false, Dlg.res, null))
				{
					GalriVia.SharedResources._f2515_ = null;
					// When rendering fails, the document is dropped unsaved (null name) and the
					// slot is zeroed.
					if (page == null) _f1572_(null);
					return page != null;
				}
			}
			// Formats without an ImageFormat mapping write nothing and abort the export.
			if (!GalriVia._c164_._f2cc1_(Dlg.format, out ImageFormat image_format))
				return false;
			Bitmap bmp = circ.GetBitmap(null, Dlg.pixelWidth, Dlg.pixelHeight, view_id, 0.0, false, Dlg.res, null);
			if (bmp == null)
				return false;
			if (save_async)
			{
				ExportDlg.RunWorkerAsync(new object[] { file_name, Dlg.format, bmp, null, bmp.Height, Dlg._fd96_, false });
				// Success needs both the wait to report true and the file to exist afterwards.
				return _f1494_(ref _f10d5_) && File.Exists(file_name);
			}
			// The synchronous save's returned object is disposed at once; a null return is skipped
			// by the null-conditional.
			SaveImage(file_name, Dlg.format, bmp, null, bmp.Height, Dlg._fd96_, false, null)?.Dispose();
			return File.Exists(file_name);
		}

		/// <summary>
		/// Writes the PDF document the export drew into (the managed writer _f250e_) to file_name
		/// (none: drops it) and closes it, so the shared PDF slot is zero again for the screen's
		/// drawing.
		/// </summary>
		private void _f1572_(string file_name)
		{
			if (GalriVia.SharedResources._f250e_ != null && file_name != null) GalriVia.SharedResources._f250e_.save(file_name, false);
			GalriVia.SharedResources._f250e_ = null;
			// With the slot zero, the next _f1574_ opens a new document instead of adding to this
			// one.
			GalriVia.SharedResources.PDF = IntPtr.Zero;
		}

		/// <summary>
		/// Starts the PDF page for circ: the dialog's pixel size at its resolution (one drawing
		/// unit a dot at that resolution). While the shared PDF slot is zero it first opens a new
		/// document, titled with description, on the managed writer _f250e_; the writer has no
		/// native handle, so the slot is set to 1 and the display list then draws into it. The
		/// first of two sweeps (_f2510_) only counts the pages; the other adds them.
		/// </summary>
		private void _f1574_(FTCircuit circ, ExportCircuitDialog Dlg, string description)
		{
			// Pixels become centimetres at the dialog's resolution. For example, 2480 px at 300
			// dpi gives 2480 * 2.54 / 300 = 21.0.
			double width = Dlg.pixelWidth * 2.54 / Dlg.res, height = Dlg.pixelHeight * 2.54 / Dlg.res;
			if (GalriVia.SharedResources.PDF == IntPtr.Zero)
			{
				GalriVia.SharedResources._f250e_ = new LantaLix.ELSATIX(width, height);
				GalriVia.SharedResources._f250e_.setTitle(description ?? "");
				GalriVia.SharedResources.PDF = new IntPtr(1);
			}
			// Set on every call, because the document may already be open from an earlier page at
			// another resolution.
			GalriVia.SharedResources._f250e_.integerDPI = Dlg.res;
			// The counting sweep only advances the page counter. Otherwise a page is added and the
			// counter takes the writer's page count.
			if (GalriVia.SharedResources._f2510_)
				GalriVia.SharedResources._f2511_++;
			else
			{
				GalriVia.SharedResources._f250e_.newPage(width, height);
				GalriVia.SharedResources._f2511_ = GalriVia.SharedResources._f250e_.PageCount;
			}
		}

		/// <summary>
		/// Toggles a drawing tool. A checked item is unchecked instead of starting a tool, and the
		/// tool is picked by comparing menu_item with each known menu item.
		/// </summary>
		private void StartDrawingTool(ToolStripMenuItem menu_item)
		{
			if ((ActiveSheet != null) && (ActiveSheet._f288_ != null))
			{
				ActiveSheet._f544_();
				if (!menu_item.Checked)
				{
					// The conduction line first asks for its settings. A cancelled dialog leaves
					// the tool unstarted, and an exception is swallowed.
					if (menu_item == MenuItemDrawConductionLine)
					{
						try
						{
							// A negative _f1576_ means the distance was never set, so distance and
							// unit are seeded once from the defaults in SharedSettings.
							if (_f1576_ < 0)
							{
								_f1576_ = SharedSettings._f38c_;
								_f1577_ = SharedSettings._f1113_;
							}
							// The dialog is seeded with the stored values, so the last confirmed
							// choices carry over to the next use.
							FormDrawSettings form_draw_settings = new FormDrawSettings(ActiveSheet._f299_, false, true,
								false, _f1575_, _f1577_, _f1576_, _f1578_, _f1579_, _f157a_, _f157c_, _f157b_, _f157d_);
							bool ok = true;
							if (form_draw_settings.ShowDialog(this) == DialogResult.OK)
							{
								_f1575_ = form_draw_settings.angle;
								_f1576_ = form_draw_settings.distance;
								_f1577_ = form_draw_settings.unit;
								_f1578_ = form_draw_settings.auto_pdo;
								_f1579_ = form_draw_settings.orientation_num;
								_f157a_ = form_draw_settings.update_handles;
								_f157b_ = form_draw_settings.set_closed;
								_f157c_ = form_draw_settings.add_arrows;
								_f157d_ = form_draw_settings.cap;
							}
							else ok = false;
							if (ok) ActiveSheet._f49b_(form_draw_settings.begin_pdo, form_draw_settings.end_pdo);
						}
						catch { }
					}
					else if (menu_item == MenuItemDrawLine) ActiveSheet._f49c_();
					else if (menu_item == MenuItemDrawRectangle) ActiveSheet._f49f_();
					else if (menu_item == MenuItemDrawCircle) ActiveSheet._f4a0_();
					else if (menu_item == MenuItemDrawEllipse) ActiveSheet._f4a1_();
					else if (menu_item == MenuItemDrawText) ActiveSheet._f4a2_();
					else if (menu_item == MenuItemDrawStaticTable) ActiveSheet._f4a3_();
					else if (menu_item == MenuItemDrawImage) ActiveSheet._f4ab_();
					else if (menu_item == MenuItemDrawPartsList) ActiveSheet._f4a4_();
					else if (menu_item == MenuItemDrawPolyLine) ActiveSheet._f49e_();
					else if (menu_item == MenuItemDrawCable) ActiveSheet._f49d_();
					else if (menu_item == MenuItemDrawTerminalAssignmentDiagram) ActiveSheet._f4a5_();
					else if (menu_item == MenuItemDrawCableMap) ActiveSheet._f4a6_();
					else if (menu_item == MenuItemDrawCableList) ActiveSheet._f4a7_();
					else if (menu_item == MenuItemDrawTubeList) ActiveSheet._f4a8_();
					else if (menu_item == MenuItemDrawWiringList) ActiveSheet._f4a9_();
					else if (menu_item == MenuItemDrawTerm) ActiveSheet._f4d4_();
					else if (menu_item == MenuItemDrawTerms) ActiveSheet._f4d6_();
					else if (menu_item == MenuItemDimH) ActiveSheet._f4ac_();
					else if (menu_item == MenuItemDimV) ActiveSheet._f4ad_();
					else if (menu_item == MenuItemDimD) ActiveSheet._f4ae_();
					else if (menu_item == MenuItemDimA) ActiveSheet._f4af_();
					else if (menu_item == MenuItemDimF) ActiveSheet._f4b0_();
					// Holding Shift while picking a tool also calls _f491_ on the sheet.
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) ActiveSheet._f491_();
					ActiveSheet.InvalidateAllViews(false);
				}
				else menu_item.Checked = false;
				// Menu check marks are refreshed in both branches, so they follow the sheet's
				// state.
				CheckCurrentMenuCommands();
			}
		}

		private void _f157f_(object sender, EventArgs e)
		{
			// Clears the four flags and calls _f544_ without starting any tool.
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			if (ActiveSheet != null)
			{
				ActiveSheet._f544_();
				CheckCurrentMenuCommands();
			}
		}

		/// <summary>
		/// Like the handlers that follow, clears the four flags and hands the clicked item to
		/// StartDrawingTool. The sender must be the tool's own menu item.
		/// </summary>
		private void _f1580_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1581_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1582_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1583_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1584_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1585_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1586_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1587_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1588_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1589_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f158a_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f158b_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f158c_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f158d_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f158e_(object sender, EventArgs e)
		{
			// The wrappers pass the menu item itself as sender, because StartDrawingTool compares the
			// sender against the menu items.
			_f1582_(MenuItemDrawConductionLine, e);
		}

		private void _f158f_(object sender, EventArgs e)
		{
			_f1580_(MenuItemDrawLine, e);
		}

		private void _f1590_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1591_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1592_(object sender, EventArgs e)
		{
			// With the FlexList feature available, the new-list command goes to _f1624_ and the
			// assistant is not shown.
			if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FlexList))
			{
				_f1624_(sender, e);
				return;
			}
			FormNewListAssistant frm = new FormNewListAssistant();
			// Any result but Cancel counts. The first flag set, in the order tested, decides which
			// tool starts.
			if (frm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				if (frm._e12_) _f1588_(MenuItemDrawPartsList, e);
				else if (frm._e13_) _f1591_(MenuItemDrawTerminalAssignmentDiagram, e);
				else if (frm._e14_) _f1625_(MenuItemDrawCableMap, e);
				else if (frm._e15_) _f1626_(MenuItemDrawCableList, e);
				else if (frm._e17_) _f1627_(MenuItemDrawTubeList, e);
				else if (frm._e16_) _f1628_(MenuItemDrawWiringList, e);
			}
		}

		private void _f1593_(object sender, EventArgs e)
		{
			_f1581_(MenuItemDrawCable, e);
		}

		private void _f1594_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			StartDrawingTool((ToolStripMenuItem)sender);
		}

		private void _f1595_(object sender, EventArgs e)
		{
			_f1594_(MenuItemDrawTerm, e);
		}

		/// <summary>
		/// Searches the circuit first. Only when nothing is found and the project tree contains the
		/// circuit is the whole project searched, and ref_circ is then replaced by the circuit
		/// where the match was found; any exception gives null.
		/// </summary>
		public FTComponent _f1596_(string designation, ref FTCircuit ref_circ)
		{
			try
			{
				FTProject Project = FindOwningProject(ref_circ);
				FTComponent comp = ref_circ._f1596_(designation, Project);
				if (comp == null && Project != null && Project.ProjectTree != null && Project.ProjectTree._f20a1_(ref_circ))
					comp = Project._f1596_(designation, out ref_circ);
				return comp;
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Same search order as _f1596_, using the circuit's and the project's _f1597_ lookups.
		/// </summary>
		public FTComponent _f1597_(string designation, ref FTCircuit ref_circ)
		{
			try
			{
				FTProject Project = FindOwningProject(ref_circ);
				FTComponent comp = ref_circ._f1597_(designation, Project);
				if (comp == null && Project != null && Project.ProjectTree != null && Project.ProjectTree._f20a1_(ref_circ))
					comp = Project._f1597_(designation, out ref_circ);
				return comp;
			}
			catch { }
			return null;
		}

		private void _f159c_(object sender, EventArgs e)
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			// StartDrawingTool runs first, so _f4d7_ below sees the toggled state.
			StartDrawingTool((ToolStripMenuItem)sender);
			if ((ActiveSheet != null) && (ActiveSheet._f288_ != null))
			{
				if (ActiveSheet._f4d7_())
				{
					FormTermsDef terms_def_dlg = new FormTermsDef(ActiveSheet._f288_, this);
					// Reopens the dialog while it is confirmed with empty numbers. Cancel unchecks
					// the tool by calling StartDrawingTool again.
					while (true)
					{
						if (terms_def_dlg.ShowDialog() == DialogResult.OK)
						{
							if (string.IsNullOrEmpty(terms_def_dlg.nums)) continue;
							ActiveSheet._f491_();
							ActiveSheet._f49a_(terms_def_dlg.nums, terms_def_dlg.anchor, terms_def_dlg.pc_x, terms_def_dlg.pc_y, terms_def_dlg.offset_x, terms_def_dlg.offset_y, terms_def_dlg.angle, terms_def_dlg.def);
							CheckCurrentMenuCommands();
						}
						else StartDrawingTool((ToolStripMenuItem)sender);
						break;
					}
				}
			}
		}

		private void _f159d_(object sender, EventArgs e)
		{
			_f159c_(MenuItemDrawTerms, e);
		}

		private void _f159e_(object sender, EventArgs e)
		{
			_f1590_(MenuItemDrawPolyLine, e);
		}

		private void _f159f_(object sender, EventArgs e)
		{
			_f1583_(MenuItemDrawRectangle, e);
		}

		private void _f15a0_(object sender, EventArgs e)
		{
			_f1584_(MenuItemDrawCircle, e);
		}

		private void _f15a1_(object sender, EventArgs e)
		{
			_f1585_(MenuItemDrawEllipse, e);
		}

		private void _f15a2_(object sender, EventArgs e)
		{
			_f1586_(MenuItemDrawText, e);
		}

		private void _f15a3_(object sender, EventArgs e)
		{
			_f1587_(MenuItemDrawImage, e);
		}

		private void _f15a4_(object sender, EventArgs e)
		{
			_f1588_(MenuItemDrawPartsList, e);
		}

		private void _f15a5_(object sender, EventArgs e)
		{
			_f1589_(MenuItemDimH, e);
		}

		private void _f15a6_(object sender, EventArgs e)
		{
			_f158a_(MenuItemDimV, e);
		}

		private void _f15a7_(object sender, EventArgs e)
		{
			_f158b_(MenuItemDimD, e);
		}

		private void _f15a8_(object sender, EventArgs e)
		{
			_f158c_(MenuItemDimA, e);
		}

		private void _f15a9_(object sender, EventArgs e)
		{
			_f158d_(MenuItemDimF, e);
		}

		/// <summary>
		/// Returns the thickness shared by the selected lines and the selected components of four
		/// shape kinds, or -1 when there are none, they differ, or an exception occurs. For
		/// example, 0.5 and 0.5 give 0.5; 0.5 and 1.0 give -1.
		/// </summary>
		private double _f15ab_(out FTCircuit.ComponentList<FTComponent> sel_comps, out List<FTLine> sel_lines)
		{
			try
			{
				double thickness = -1;
				// Both out lists are assigned before any return, so callers can always count them.
				// A mismatch among components returns before sel_lines is filled, leaving it
				// empty.
				sel_lines = new List<FTLine>();
				sel_comps = ActiveSheet._f288_.SelectedCircuitComponents(-1);
				if (sel_comps.Count > 0)
				{
					foreach (FTComponent comp in sel_comps)
						if (comp.objectType == FTObject.ObjectType._e138_ || comp.objectType == FTObject.ObjectType._e135_ || comp.objectType == FTObject.ObjectType._e137_ || comp.objectType == FTObject.ObjectType._e136_)
						{
							GraphicsLayer.Primitive[] layer_props = comp.GraphProps.Layers[0].Primitives;
							// Only the first primitive of the first layer is compared.
							if (thickness < 0) thickness = layer_props[0].thickness;
							else if (!FTCompare.AlmostEqual(thickness, layer_props[0].thickness)) return -1;
						}
				}
				sel_lines = ActiveSheet._f288_._f24af_(-1);
				if (sel_lines.Count > 0)
				{
					foreach (FTLine line in sel_lines)
						if (thickness < 0) thickness = line.GraphProps.thickness;
						else if (!FTCompare.AlmostEqual(thickness, line.GraphProps.thickness)) return -1;
				}
				return thickness;
			}
			catch { }
			sel_comps = new FTCircuit.ComponentList<FTComponent>();
			sel_lines = new List<FTLine>();
			return -1;
		}

		private void _f15ac_(object sender, PaintEventArgs e)
		{
			int c1 = (int)(32 * GalriVia.SharedResources.dpi_scale);
			int c2 = ((ToolStripDropDownButton)sender).Height / 2;
			int c3 = ((ToolStripDropDownButton)sender).Width - 16;
			// c1 and c3 are recomputed from the content rectangle: the sample line starts 28
			// scaled pixels past the left edge, after the label, and ends 4 pixels before the
			// right.
			c1 = ((ToolStripDropDownButton)sender).ContentRectangle.X + (int)(28 * GalriVia.SharedResources.dpi_scale);
			c3 = ((ToolStripDropDownButton)sender).ContentRectangle.Width + ((ToolStripDropDownButton)sender).ContentRectangle.X - 4;
			// The label is the thickness divided by 6 and rounded to two decimals. For example, 3
			// shows "0.5".
			double th = Math.Round(SharedSettings.DefaultLineThickness / 6, 2);
			Color c = Color.FromKnownColor(KnownColor.MenuText);
			Pen pen = GalriVia.SharedResources.GetPen(c, SharedSettings.DefaultLineThickness * 2);
			e.Graphics.DrawLine(pen, c1, c2, c3, c2);
			SolidBrush brush = GalriVia.SharedResources._f25c0_(c);
			e.Graphics.DrawString(th.ToString(), this.Font, brush, ((ToolStripDropDownButton)sender).ContentRectangle.X, c2 - this.Font.Height / 2);
		}

		private void _f15ae_(object sender, PaintEventArgs e)
		{
			try
			{
				if (sender is ToolStripMenuItem)
				{
					ToolStripMenuItem item = (ToolStripMenuItem)sender;
					double[] th_list = GalriVia.SharedResources.thickness_list();
					// Each item's Tag holds an index into thickness_list; a negative index falls
					// back to the first entry.
					int th_index = (int)item.Tag;
					if (th_index < 0) th_index = 0;
					double th0 = th_list[th_index];
					double th = Math.Round(th0 / 6, 2);
					int c2 = item.Height / 2;
					// The selected item is drawn in highlight text colour so it stays visible on
					// the highlight.
					Color c = Color.FromKnownColor(item.Selected ? KnownColor.HighlightText : KnownColor.MenuText);
					Pen pen = GalriVia.SharedResources.GetPen(c, (float)(th0 * 2));
					int c1 = (int)(32 * GalriVia.SharedResources.dpi_scale);
					e.Graphics.DrawLine(pen, c1, c2, item.Width - 4, c2);
					SolidBrush brush = GalriVia.SharedResources._f25c0_(c);
					e.Graphics.DrawString(th.ToString(), this.Font, brush, 2, c2 - this.Font.Height / 2);
				}
			}
			catch { }
		}

		private void _f15af_(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				double[] th_list = GalriVia.SharedResources.thickness_list();
				int th_index = (int)e.ClickedItem.Tag;
				if (th_index < 0) th_index = 0;
				double th = th_list[th_index];
				SharedSettings.DefaultLineThickness = th;
				// Only records the pick; the closing handler checks this flag before applying the
				// thickness to the selection.
				_f15aa_ = true;
			}
			catch { }
		}

		private void _f15b1_(object sender, EventArgs e)
		{
			if (!_f15aa_) return;
			// Cleared first, so a second call without a new pick does nothing.
			_f15aa_ = false;
			if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
			double thickness = SharedSettings.DefaultLineThickness;
			ActiveSheet._f288_.Lock();
			try
			{
				FTCircuit.ComponentList<FTComponent> sel_comps;
				List<FTLine> sel_lines;
				double sel_thickness = _f15ab_(out sel_comps, out sel_lines);
				// Asks only when something is selected and its common thickness differs from the
				// new default. A mixed selection gives -1, which differs from any positive
				// default.
				if (sel_comps.Count + sel_lines.Count > 0 && !FTCompare.AlmostEqual(thickness, sel_thickness))
				{
					System.Windows.Forms.DialogResult dialog_result = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"),
						_f10a6_, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					// No and Cancel both leave the selection unchanged.
					if (dialog_result == DialogResult.Yes)
					{
						// Opens an edit recorded under "~ActionEditProperties" when AddUndoStep is
						// called below.
						ActiveSheet._f288_.TakeUndoSnapshot(true);
						foreach (FTComponent sel_comp in sel_comps)
						{
							// The four shape kinds change only their first primitive, matching
							// what _f15ab_ compares; _e13a_ components change every primitive of
							// the first layer.
							if (sel_comp.objectType == FTObject.ObjectType._e138_ || sel_comp.objectType == FTObject.ObjectType._e135_ || sel_comp.objectType == FTObject.ObjectType._e137_ || sel_comp.objectType == FTObject.ObjectType._e136_)
							{
								GraphicsLayer.Primitive[] layer_props = sel_comp.GraphProps.Layers[0].Primitives;
								layer_props[0].thickness = thickness;
							}
							else if (sel_comp.objectType == FTObject.ObjectType._e13a_)
							{
								GraphicsLayer.Primitive[] layer_props = sel_comp.GraphProps.Layers[0].Primitives;
								for (int i = 0; i < layer_props.Length; i++) layer_props[i].thickness = thickness;
							}
						}
						foreach (FTLine line in sel_lines)
						{
							line.GraphProps.thickness = thickness;
						}
						ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
						ActiveSheet._f288_._f208a_();
						ActiveSheet._f288_.SetChangedFlag();
					}
				}
			}
			catch { }
			// Runs even after an exception, so it always pairs with Lock above.
			ActiveSheet._f288_.Unlock();
			// Repaints the button so its sample line and label show the new default.
			toolStripPenWidth.Invalidate();
			CheckCurrentMenuCommands();
		}
	}
}
