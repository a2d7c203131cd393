using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Data;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Xml;
using System.Xml.Serialization;
using System.Messaging;
using ImageWriters;
using Microsoft.Win32;
using GalriVia;
using GalriVia.Controls;
using BririLio;

namespace EvviVan
{
	/// <summary>
	/// Implementa a janela do aplicativo
	/// </summary>
	public partial class ApplicationWindow:System.Windows.Forms.Form
	{
		/// <summary>
		/// Entry 0 is always the built-in table for lang; one more entry follows for each catalogue
		/// that loads. Catalogues that throw are left out, so positions can shift.
		/// </summary>
		public GalriVia.FTFileIO.CatalogFile[] _f1336_(string lang)
		{
			if(SharedResources._f24ff_(SharedResources._f24f9_.CustomProductDataBase))
			{
				try
				{
					List<GalriVia.FTFileIO.CatalogArticle> plist = null;
					if(!_f142c_(lang))
						return(null);
					var item0 = (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang];
					List<GalriVia.FTFileIO.CatalogFile> all_tables = new List<GalriVia.FTFileIO.CatalogFile>(
						UserDataBaseOptions.DataBaseFiles.Count + 1);
					all_tables.Add(new GalriVia.FTFileIO.CatalogFile(null, item0));
					foreach(string pdf_file in UserDataBaseOptions.DataBaseFiles)
					{
						try
						{
							plist = LoadCustomDb(pdf_file, null);
							all_tables.Add(new GalriVia.FTFileIO.CatalogFile(pdf_file, plist));
						}
						catch
						{
						}
					}
					return(all_tables.ToArray());
				}
				catch
				{
				}
			}
			return(null);
		}

		/// <summary>
		/// Every catalogue keeps its own position (ii), but only the remembered one (_f10e1_) and
		/// the one matching selected_file are actually loaded; the others get a null list. index
		/// returns the position of the match.
		/// </summary>
		public GalriVia.FTFileIO.CatalogFile[] _f1336_(string selected_file, string lang, out int index)
		{
			index = 0;
			if(SharedResources._f24ff_(SharedResources._f24f9_.CustomProductDataBase))
			{
				try
				{
					if(selected_file != null)
						selected_file = selected_file.ToLowerInvariant();
					List<GalriVia.FTFileIO.CatalogArticle> plist = null;
					if(!_f142c_(lang))
						return(null);
					var item0 = (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[lang];
					List<GalriVia.FTFileIO.CatalogFile> all_tables = new List<GalriVia.FTFileIO.CatalogFile>(
						UserDataBaseOptions.DataBaseFiles.Count + 1);
					all_tables.Add(new GalriVia.FTFileIO.CatalogFile(null, item0));
					int ii = 1;
					foreach(string pdf_file in UserDataBaseOptions.DataBaseFiles)
					{
						try
						{
							bool do_it = (_f10e1_ == ii);
							// A full path is matched case-insensitively. If no such file exists, a
							// bare catalogue name is matched against each file name without its
							// extension.
							if(selected_file == pdf_file.ToLowerInvariant() || (!File.Exists(selected_file)
								&& selected_file == Path.GetFileNameWithoutExtension(pdf_file).ToLowerInvariant()))
							{
								do_it = true;
								index = ii;
							}
							if(do_it)
							{
								plist = LoadCustomDb(pdf_file, null);
								all_tables.Add(new GalriVia.FTFileIO.CatalogFile(pdf_file, plist));
							}
							else
								all_tables.Add(new GalriVia.FTFileIO.CatalogFile(pdf_file, null));
							// ii advances only when the step does not throw, so a failing
							// catalogue shifts the positions of the ones after it.
							++ii;
						}
						catch
						{
						}
					}
					// With no file selected, the remembered position is used when it is still in
					// range.
					if(string.IsNullOrEmpty(selected_file) && _f10e1_ < all_tables.Count)
						index = _f10e1_;
					return(all_tables.ToArray());
				}
				catch
				{
				}
			}
			return(null);
		}

		private void _f1338_(object sender, System.EventArgs e)
		{
			if(ActiveSheet != null && ActiveSheet._f288_ != null)
			{
				try
				{
					string file_name = (string)((ToolStripMenuItem)(sender)).Tag;
					string lang = ActiveSheet._f288_._f212a_(FindOwningProject(ActiveSheet._f288_));
					int init_index;
					GalriVia.FTFileIO.CatalogFile[] all_tables = _f1336_(file_name, lang, out init_index);
					if(all_tables != null)
					{
						FormInsertFromDKI filterPartsF = new FormInsertFromDKI(all_tables, init_index,
							null, -1, null,
							null, ComponentLibraryWindow,
							lang,
							this, null, ActiveSheet._f288_);
						if(filterPartsF.ShowDialog() == DialogResult.OK
							&& filterPartsF.res_list.Count > 0)
							_f1499_(lang, filterPartsF.res_list);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Returns null when the file is missing or cannot be read. The worker is passed only to
		/// the cache reader.
		/// </summary>
		public List<GalriVia.FTFileIO.CatalogArticle> LoadCustomDb(string file_name,
			BackgroundWorker worker)
		{
			List<GalriVia.FTFileIO.CatalogArticle> plist = null;
			try
			{
				if(file_name != null && File.Exists(file_name))
				{
					// The binary cache sits beside the XML with a .db extension. It is used only
					// when it is newer than the XML; otherwise the XML is parsed again and the
					// cache is rewritten.
					string db_file_name = Path.ChangeExtension(file_name, ".db");
					if(File.Exists(db_file_name))
						if(File.GetLastWriteTime(file_name).CompareTo(
							File.GetLastWriteTime(db_file_name)) < 0)
						{
							try
							{
								FTFileIO plpf = new FTFileIO(null);
								plist = plpf._f38fe_(db_file_name, false, false, worker);
							}
							catch
							{
							}
						}
					if(plist == null)
					{
						try
						{
							var ds = new DataSet();
							var xml_settings = new XmlReaderSettings();
							// DTDs are ignored and no resolver is set, so loading a catalogue
							// never fetches external entities.
							xml_settings.DtdProcessing = DtdProcessing.Ignore;
							xml_settings.XmlResolver = null;
							using(FileStream xml_stream = File.OpenRead(file_name))
							using(XmlReader xml_reader = XmlReader.Create(xml_stream, xml_settings))
								ds.ReadXml(xml_reader, System.Data.XmlReadMode.Auto);
							// The catalogue must contain a "~Products" table; if it is absent,
							// tdata is null and the outer catch reports the file name.
							DataTable tdata = ds.Tables["~Products"];
							plist = new List<GalriVia.FTFileIO.CatalogArticle>(tdata.Rows.Count);
							foreach(DataRow prow in tdata.Rows)
							{
								var pf = new GalriVia.FTFileIO.CatalogArticle();
								pf._fb42_();
								List<string[]> columns = new List<string[]>(tdata.Columns.Count);
								foreach(DataColumn col in tdata.Columns)
								{
									try
									{
										int i = col.Ordinal;

										if(col.ColumnName == GalriVia.FTConst._f2f5b_)
											pf.partno = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f5a_)
											pf.sym = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f64_)
											pf._f14c4_ = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f5c_)
										{
											pf._fbf7_ = new List<FTFileIO.CatalogArticle._c1f2_>(1);
											var itm = new FTFileIO.CatalogArticle._c1f2_();
											itm._f37d9_ = prow.ItemArray[i].ToString();	// page number!
											pf._fbf7_.Add(itm);
										}
										else if(col.ColumnName == GalriVia.FTConst._f2f5d_)
											pf.type = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f62_)
											pf._f14c1_ = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f63_)
											pf._f14c2_ = prow.ItemArray[i].ToString();
										else if(col.ColumnName == GalriVia.FTConst._f2f61_)
										{
											string price_val = prow.ItemArray[i].ToString();
											double price_dval;
											if(double.TryParse(price_val, out price_dval))
												pf._f14c3_ = price_dval;
											else	// armazenamos o valor errado temporariamente
												columns.Add(new string[] { col.ColumnName, prow.ItemArray[i].ToString() });
										}
										else
										{
											string colname = col.ColumnName;
											string sval = prow.ItemArray[i].ToString();
											// Columns that carry a "link-type" extended property
											// get the link prefix added, unless the name already
											// passes the _f2f71_ check, so the prefix is never
											// added twice.
											if(!string.IsNullOrEmpty(colname)
												&& col.ExtendedProperties != null
												&& col.ExtendedProperties.ContainsKey("link-type")
												&& !GalriVia.FTConst._f2f71_(colname))
												colname = FTConst._f2f70_ + colname;
											columns.Add(new string[] { colname, sval });
										}
									}
									catch
									{
									}
								}
								// Rows without a part number are dropped.
								if(pf.partno != null && pf.partno.Length > 0)
								{
									plist.Add(pf);
									pf._f14c5_ = columns;
								}
							}
							try
							{
								var plpf = new FTFileIO(null)
								{
									_f2532_ = _f10a6_,
									_f13b6_ = _f10a8_
								};
								// A failure while writing the cache is ignored; the parsed list is
								// still returned.
								plpf._f3807_(plist, null, db_file_name);
							}
							catch
							{
							}
						}
						catch
						{
							MessageBox.Show(file_name);
							plist = null;
						}
					}
				}
			}
			catch
			{
				plist = null;
			}
			return(plist);
		}

		private void Drawing3(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			object[] inparams = (object[])e.Argument;
			string file_name = (string)inparams[0];
			string format = (string)inparams[1];
			Bitmap bmp = (Bitmap)inparams[2];
			List<MemoryStream> stream_list = (List<MemoryStream>)inparams[3];
			int image_height = (int)inparams[4];
			int color_bits = (int)inparams[5];
			bool transparent = (bool)inparams[6];
			bmp = SaveImage(file_name, format, bmp, stream_list, image_height, color_bits, transparent, worker);
			e.Result = bmp;
		}

		/// <summary>
		/// Streams the drawing to disk one fragment bitmap at a time, so the full image never has
		/// to be held in memory. Returns true only when the writer was opened and then closed.
		/// </summary>
		private static unsafe bool WriteImageFragments(string file_name, List<MemoryStream> fragments,
			int image_height, int res, int color_bits, string format, bool transparent, BackgroundWorker worker)
		{
			try
			{
				int num_scanlines = 0;
				bool stop = false;
				ImageWriters.ImageWriter writer = null;
				byte[] scan_line = null;
				byte[] rgb_data = null;
				foreach(MemoryStream stream in fragments)
				{
					using(Bitmap frag_bmp = new Bitmap(stream))
					{
						int cheight = frag_bmp.Height;
						int cwidth = frag_bmp.Width;
						if(writer == null)
						{
							// The writer and scanline buffer are sized from the first fragment's
							// width; later fragments are assumed to have that same width.
							scan_line = new byte[cwidth * 3];
							if(format == "TIF")
							{
								ImageWriters.PixelSpec ps = ImageWriters.PixelSpec.Color24bpp;
								// Bit depth steps down by threshold: below 16 gives 8 bpp, below 8
								// gives 4 bpp, below 4 gives 1 bpp. For example, color_bits 6
								// gives 4 bpp.
								if (color_bits < 16)
									ps = ImageWriters.PixelSpec.Color8bpp;
								if (color_bits < 8)
									ps = ImageWriters.PixelSpec.Color4bpp;
								if (color_bits < 4)
									ps = ImageWriters.PixelSpec.Color1bpp;
								writer = new ImageWriters.TIFFWriter(frag_bmp.Width, image_height, ps,
									false, false, file_name, true,
									res, res);
							}
							else if(format == "PNG")
							{
								ImageWriters.PixelSpec ps = transparent ? ImageWriters.PixelSpec.Color32bpp : ImageWriters.PixelSpec.Color24bpp;
#pragma warning disable 429
								if(color_bits < 16)
									ps = ImageWriters.PixelSpec.Color8bpp;
								if(color_bits < 8)
									ps = ImageWriters.PixelSpec.Color4bpp;
								if(color_bits < 4)
									ps = ImageWriters.PixelSpec.Color1bpp;
#pragma warning restore 429
								writer = new ImageWriters.PNGWriter(frag_bmp.Width, image_height, ps,
									transparent, false, file_name,
									res, res, 1);
							}
							else if(format == "JPG")
							{
								ImageWriters.PixelSpec ps = ImageWriters.PixelSpec.Color24bpp;
								writer = new ImageWriters.JPEGWriter(frag_bmp.Width, image_height, ps,
									false, false, file_name,
									(short)res, (short)res, 90, false);
							}
							else if(format == "GIF")
							{
								ImageWriters.PixelSpec ps = ImageWriters.PixelSpec.Color8bpp;
								writer = new ImageWriters.GIFWriter(frag_bmp.Width, image_height, ps,
									false, false, file_name);
							}
							else if(format == "BMP")
							{
								ImageWriters.PixelSpec ps = ImageWriters.PixelSpec.Color24bpp;
								if (color_bits < 16)
									ps = ImageWriters.PixelSpec.Color8bpp;
								if (color_bits < 8)
									ps = ImageWriters.PixelSpec.Color4bpp;
								if (color_bits < 4)
									ps = ImageWriters.PixelSpec.Color1bpp;
								writer = new ImageWriters.BMPWriter(frag_bmp.Width, image_height, ps,
									false, false, file_name, res, res);
							}
						}
						// An unknown format string leaves writer null, and the whole export fails.
						if (writer == null)
							return (false);
						if (writer.IsOpen)
						{
							rgb_data = GalriVia._c164_._f2cc2_(frag_bmp, rgb_data);
							if(format == "PNG")
							{
								if(transparent)
								{
									// Transparent PNG needs 4 bytes per pixel, so the 3-byte
									// buffer made when the writer opened is replaced for every
									// fragment.
									scan_line = new byte[cwidth * 4];
									// A fragment whose data is shorter than three bytes per pixel
									// is skipped, so no scanlines come from it and the file can
									// end up with fewer rows than image_height.
									if(rgb_data.Length < frag_bmp.Width * frag_bmp.Height * 3)
										continue;
									// Rows may be padded to a stride: pad_len is the per-row
									// surplus over width*3 bytes. For a fragment 10 pixels wide
									// and 4 rows high with 128 bytes of data, each row holds 32
									// bytes, so pad_len is 32 - 30 = 2.
									int pad_len = rgb_data.Length / frag_bmp.Height - frag_bmp.Width * 3;
									// Data whose length is not a whole number of padded rows is
									// skipped, because the pointer walk below would read past the
									// buffer.
									if(rgb_data.Length != (frag_bmp.Width * 3 + pad_len) * frag_bmp.Height)
										continue;
									fixed(byte *source = rgb_data)
									{
										byte *psource = source;
										for(int jj = 0; jj < cheight; ++jj)
										{
											fixed(byte *dest = scan_line)
											{
												// The output pixel is built back to front: alpha at
												// offset 3, then colour bytes at offsets 2, 1 and 0,
												// while the source is read forward.
												byte *pdest = dest + 3;	// alfa
												for(int ii = 0; ii < cwidth; ++ii)
												{
													// Pure white (255,255,255) becomes fully transparent
													// and every other colour fully opaque, so white is
													// the key colour for the background.
													if(*(psource) != 255 || *(psource + 1) != 255 || *(psource + 2) != 255)
														*(pdest--) = 255;	// alfa total
													else
														*(pdest--) = 0;
													*(pdest--) = *(psource++);	// B
													*(pdest--) = *(psource++);	// G
													*pdest = *(psource++);	// R
													// After the three decrements pdest sits at the
													// pixel's byte 0; adding 7 moves it to byte 3 of the
													// next 4-byte pixel.
													pdest += 7;
												}
											}
											psource += pad_len;
											if(writer != null)
												writer.AppendScanline(scan_line);
											// Scanlines stop at image_height even if the fragments
											// hold more rows, so the writer never gets more rows
											// than its declared height.
											if(++num_scanlines >= image_height)
											{
												stop = true;
												break;
											}
											if(worker != null && worker.CancellationPending)
											{
												stop = true;
												break;
											}
										}
									}
									if(stop)
										break;
									continue;
								}
							}
							if(rgb_data.Length < frag_bmp.Width * frag_bmp.Height * 3)
								continue;
							int pad_len_b = rgb_data.Length / frag_bmp.Height - frag_bmp.Width * 3;
							if(rgb_data.Length != (frag_bmp.Width * 3 + pad_len_b) * frag_bmp.Height)
								continue;
							fixed(byte *source = rgb_data)
							{
								byte *psource = source;
								for(int jj = 0; jj < cheight; ++jj)
								{
									fixed(byte *dest = scan_line)
									{
										byte *pdest = dest + 2;
										for(int ii = 0; ii < cwidth; ++ii)
										{
											*(pdest--) = *(psource++);	// B
											*(pdest--) = *(psource++);	// G
											*pdest = *(psource++);	// R
											// After the decrements pdest is at byte 0; adding 5
											// moves it to byte 2 of the next 3-byte pixel, so
											// source channel order is reversed into the scanline.
											pdest += 5;
										}
									}
									psource += pad_len_b;
									if(writer != null)
										writer.AppendScanline(scan_line);
									if(++num_scanlines >= image_height)
									{
										stop = true;
										break;
									}
									if(worker != null && worker.CancellationPending)
									{
										stop = true;
										break;
									}
								}
							}
							if(stop)
								break;
						}
					}
				}
				// If no fragment was decoded, writer is still null here; the resulting exception
				// is caught and the method returns false.
				if(writer.IsOpen)
				{
					writer.Close();
					return(true);
				}
			}
			catch
			{
			}
			return(false);
		}

		// Método utilizável tanto para o formato antigo (escala) como o novo (área e por folha)
		private static Bitmap SaveImage(string file_name, string format, Bitmap bmp,
			List<MemoryStream> fragments, int image_height,
			int color_bits, bool transparent, BackgroundWorker worker)
		{
			try
			{
				if(fragments != null)
				{
					// The resolution comes from bmp, so bmp must not be null even on the fragment
					// path. A failed export yields null, and the file is deleted only on
					// cancellation.
					if(!WriteImageFragments(file_name, fragments, image_height, (int)bmp.VerticalResolution ,color_bits, format, transparent, worker))
					{
						bmp.Dispose();
						bmp = null;
					}
					if(worker != null && worker.CancellationPending)
						File.Delete(file_name);
				}
				else if(bmp != null)
				{
					if(color_bits < 16)
					{
						try
						{
							// The colour reduction may return a new bitmap. The source is disposed
							// only when a distinct result is obtained, and the original resolution
							// is kept.
							Bitmap bmp2 = GalriVia._c164_._f2ce1_(bmp, color_bits);
							if(bmp2 != null && bmp2 != bmp)
							{
								bmp2.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
								bmp.Dispose();
								bmp = bmp2;
							}
						}
						catch
						{
						}
					}
					if(worker == null || !worker.CancellationPending)
						if(format == "BMP")
							bmp.Save(file_name, ImageFormat.Bmp);
						else if(format == "GIF")
							bmp.Save(file_name, ImageFormat.Gif);
						else if(format == "PNG")
							bmp.Save(file_name, ImageFormat.Png);
						else if(format == "TIF")
							bmp.Save(file_name, ImageFormat.Tiff);
						else if(format == "JPG")
							bmp.Save(file_name, ImageFormat.Jpeg);
				}
			}
			catch
			{
				if(bmp != null)
					bmp.Dispose();
				bmp = null;
			}
			// The returned bitmap is the one the caller must dispose; it may differ from the one
			// passed in.
			return(bmp);
		}

		private void Drawing4(object sender, RunWorkerCompletedEventArgs e)
		{
			Bitmap bmp = (Bitmap)e.Result;
			// A null result means no bitmap came back, and it is reported as a save failure.
			if(bmp != null)
				bmp.Dispose();
			else
				MessageBox.Show(SharedResources.TransProg("~MessageFailedToSaveFile"), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			if(e.Cancelled)
				return;
			if(_f10d5_ != null)
			{
				_f10d5_.DialogResult = DialogResult.OK;
				_f10d5_.Close();
			}
		}

		/// <summary>
		/// Passa a receber eventos da roda do mouse
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			_f1345_(e);
		}

		public void _f1345_(MouseEventArgs e)
		{
			Control ctrl = _f1206_(System.Windows.Forms.Cursor.Position);
			if(ctrl != null && ctrl is LibraryWindow)
			{
				((LibraryWindow)ctrl)._f313_(e);
				return;
			}
			Form fp = _f11fd_(System.Windows.Forms.Cursor.Position);
			if(fp is CircuitWindow)
				((CircuitWindow)fp)._f313_(e);
		}

		public void _f1346_(Form form, System.Windows.Forms.Panel panel)
		{
			if(form != null)
			{
				// The form is taken out of top-level mode, so it can be
				// added to the panel as a child control.
				form.TopLevel = false;
				panel.Controls.Add(form);
				form.Parent = panel;

				form.ShowInTaskbar = false;
				form.Dock = DockStyle.Fill;
				if(!panel.Controls.Contains(form))
					panel.Controls.Add(form);

				form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				// Each panel restores its own width, which is stored separately for _f7f0_ and
				// RightDockPanel.
				if(panel == _f7f0_) panel.Width = LeftPanelWidth;
				if(panel == RightDockPanel) panel.Width = RightPanelWidth;
				form.Width = panel.Width;
				panel.Visible = true;

				if(panel == _f7f0_) CompLibTab1.Checked = (form is LibraryWindow);
				if(panel == RightDockPanel) CompLibTab2.Checked = (form is LibraryWindow);
				if(form is LibraryWindow)
				{
					if(panel == _f7f0_)
					{
						CompLibTab1.Enabled = CompLibTab1.Visible = _f16fb_.Visible = true;
						form.Tag = CompLibTab1;
						SharedSettings._f1173_ = true;
					}
					if(panel == RightDockPanel)
					{
						CompLibTab2.Enabled = CompLibTab2.Visible = _f172a_.Visible = true;
						form.Tag = CompLibTab2;
						SharedSettings._f1174_ = true;
					}
				}

				if(panel == _f7f0_) ProjectFilesTab1.Checked = (form is ProjectWindow);
				if(panel == RightDockPanel) ProjectFilesTab2.Checked = (form is ProjectWindow);
				if(form is ProjectWindow)
				{
					if(panel == _f7f0_)
					{
						ProjectFilesTab1.Enabled = ProjectFilesTab1.Visible = _f16fd_.Visible = true;
						form.Tag = ProjectFilesTab1;
						SharedSettings._f1179_ = true;
					}
					if(panel == RightDockPanel)
					{
						ProjectFilesTab2.Enabled = ProjectFilesTab2.Visible = _f172c_.Visible = true;
						form.Tag = ProjectFilesTab2;
						SharedSettings._f117a_ = true;
					}
				}

				if(panel == _f7f0_) ObjectBrowserTab1.Checked = (form is ObjectBrowserWindow);
				if(panel == RightDockPanel) ObjectBrowserTab2.Checked = (form is ObjectBrowserWindow);
				if(form is ObjectBrowserWindow)
				{
					if(panel == _f7f0_)
					{
						ObjectBrowserTab1.Enabled = ObjectBrowserTab1.Visible = _f172d_.Visible = true;
						form.Tag = ObjectBrowserTab1;
						SharedSettings._f117d_ = true;
					}
					if(panel == RightDockPanel)
					{
						ObjectBrowserTab2.Enabled = ObjectBrowserTab2.Visible = _f172d_.Visible = true;
						form.Tag = ObjectBrowserTab2;
						SharedSettings._f117e_ = true;
					}
				}

				// Only one tool window is visible per panel; the others stay in the panel, hidden.
				foreach(Form f2 in panel.Controls)
					if(f2 != form)
						f2.Hide();
				form.Show();

				if(panel == _f7f0_)
				{
					_f16ff_.Show();
					splitter4.Show();
				}
				if(panel == RightDockPanel)
				{
					_f1727_.Show();
					splitter6.Show();
				}
				CheckCurrentMenuCommands();
			}
		}

		public static void _f1347_(Form form)
		{
			form.Icon = SharedResources.FormIcon;
			form.ShowIcon = true;
			form.ShowInTaskbar = true;
		}

		public void _f1348_(Form form, System.Windows.Forms.Panel panel)
		{
			if(form != null)
			{
				if(form.Parent == panel)
				{
					// The screen position is captured before reparenting, so the floating window
					// appears where it was docked.
					Point location = panel.PointToScreen(form.Location);
					form.Parent = null;
					// The form becomes top-level again
					// before it floats.
					form.TopLevel = true;
					form.Tag = null;
					form.Location = location;

					if(panel.Controls.Contains(form))
						panel.Controls.Remove(form);

					_f1347_(form);
					if(panel == _f7f0_)
					{
						if(form is LibraryWindow)
						{
							CompLibTab1.Enabled = false;
							CompLibTab1.Checked = false;
							SharedSettings._f1173_ = SharedSettings._f1174_ = false;
						}
						if(form is ProjectWindow)
						{
							ProjectFilesTab1.Enabled = false;
							ProjectFilesTab1.Checked = false;
							SharedSettings._f1179_ = SharedSettings._f117a_ = false;
						}
						if(form is ObjectBrowserWindow)
						{
							ObjectBrowserTab1.Enabled = false;
							ObjectBrowserTab1.Checked = false;
							SharedSettings._f117d_ = SharedSettings._f117e_ = false;
						}
						// After undocking, the first tool window still enabled for the panel is
						// docked in its place; the splitter is hidden only when none is left.
						if(CompLibTab1.Enabled)
							_f1346_(ComponentLibraryWindow, panel);
						else if(ProjectFilesTab1.Enabled)
							_f1346_(prj_wnd, panel);
						else if(ObjectBrowserTab1.Enabled)
							_f1346_(obj_wnd, panel);
						else
							_f16ff_.Hide();
						if(form.WindowState != FormWindowState.Normal)
							form.WindowState = FormWindowState.Normal;
					}
					if(panel == RightDockPanel)
					{
						if(form is LibraryWindow)
						{
							CompLibTab2.Enabled = false;
							CompLibTab2.Checked = false;
							SharedSettings._f1173_ = SharedSettings._f1174_ = false;
						}
						if(form is ProjectWindow)
						{
							ProjectFilesTab2.Enabled = false;
							ProjectFilesTab2.Checked = false;
							SharedSettings._f1179_ = SharedSettings._f117a_ = false;
						}
						if(form is ObjectBrowserWindow)
						{
							ObjectBrowserTab2.Enabled = false;
							ObjectBrowserTab2.Checked = false;
							SharedSettings._f117d_ = SharedSettings._f117e_ = false;
						}
						if(CompLibTab2.Enabled)
							_f1346_(ComponentLibraryWindow, panel);
						else if(ProjectFilesTab2.Enabled)
							_f1346_(prj_wnd, panel);
						else if(ObjectBrowserTab2.Enabled)
							_f1346_(obj_wnd, panel);
						else
							_f1727_.Hide();

						if(form.WindowState != FormWindowState.Normal)
							form.WindowState = FormWindowState.Normal;
					}
					_f1270_();
					form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
					if(form is LibraryWindow)
					{
						SharedSettings._f1176_ = form.Location;
						SharedSettings._f1177_ = form.Size;
					}
					if(form is ProjectWindow)
					{
						SharedSettings._f117b_ = form.Location;
						SharedSettings._f117c_ = form.Size;
					}
					if(form is ObjectBrowserWindow)
					{
						SharedSettings._f117f_ = form.Location;
						SharedSettings._f1180_ = form.Size;
					}
					form.Activate();
					form.BringToFront();
				}
				CheckCurrentMenuCommands();
			}
		}

		private void ActivateSelectedDocument(object sender, EventArgs e)
		{
			if(!_f10de_)
			{
				try
				{
					if(DocumentTabControl.SelectedTab != null)
					{
						string tab_text = (string)DocumentTabControl.SelectedTab.ToolTipText;
						CircuitWindow form = _f1202_((long)DocumentTabControl.SelectedTab.Tag);
						if(form == null)
							form = _f1201_(tab_text);
						if(form != null && form != ActiveSheet)
							form.Activate();
					}
				}
				catch
				{
				}
			}
		}
		public string _f134c_(string text)
		{
			return(_f16ed_.Text = text);
		}

		public string _f134d_(string text)
		{
			_f16ee_.Text = text;
			return(text);
		}

		private void MDIArea_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach(string i in fileNames)
				{
					try
					{
						bool exists;
						// Only a single dropped file is opened with the extra per-file behaviour;
						// the first exception stops the rest of the batch.
						if(OpenCircuit(i, out exists, fileNames.Length < 2, true) != null)
							if(!exists)
								_f1323_(i);
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
						break;
					}
				}
			}
		}

		private void MDIArea_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.Bitmap) || e.Data.GetDataPresent(DataFormats.FileDrop))
			{
			    e.Effect = DragDropEffects.Copy;
			    return;
			}
		    e.Effect = DragDropEffects.None;
		}

		private void OpenFileRoutine(object sender, System.EventArgs e)
		{
			FTFileIO plpf = new FTFileIO(_f808_);
			ProgramFileDialog open_dlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(plpf.RenderFileBitmap), false);
			open_dlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
			open_dlg._f11c9_ = SharedSettings._f11c9_;
			open_dlg.OpenDialog.InitialDirectory = GetInitialDirectory(".CIRC");
			open_dlg.OpenDialog.AddExtension = true;
			open_dlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|"
				+ SharedResources.TransProg("~FileTypeDXFFiles") + " (*.dxf)|*.dxf|"
				+ SharedResources.TransProg("~FileTypeImageFiles") + "|*.jpg;*.jpeg;*.jpe;*.bmp;*.gif;*.tif;*.tiff;*.png|"
				+ SharedResources.TransProg("~FileTypeProjectFiles") + " (*.prj)|*.prj|"
				+ SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
			DialogResult dlg_result = open_dlg.ShowDialog(this);
			string file_name = open_dlg.OpenDialog.FileName;
			SharedSettings._f11c9_ = open_dlg._f11c9_;
			open_dlg.Dispose();
			if(dlg_result == DialogResult.OK)
			{
				RememberLastFile(file_name);
				bool exists;
				if(OpenCircuit(file_name, out exists, true, true) != null && !exists)
					_f1323_(file_name);
			}
		}

		public void ZoomInRoutine(object sender, System.EventArgs e)
		{
			CircuitWindow form = ActiveSheet;
			if(form != null)
				form.ZoomIn(false);
		}

		public void ZoomOutRoutine(object sender, System.EventArgs e)
		{
			CircuitWindow form = ActiveSheet;
			if(form != null)
				form.ZoomOut(false);
		}

		public void FitZoomRoutine(object sender, System.EventArgs e)
		{
			CircuitWindow form = ActiveSheet;
			if(form != null)
				form.FitToWindow();
		}

		public void RefreshRoutine(object sender, System.EventArgs e)
		{
			CircuitWindow form = ActiveSheet;
			if(form != null)
			{
				try
				{
					form._f2f4_();
				}
				catch
				{
				}
			}
		}

		private void _f1355_()
		{
			try
			{
				string text = ToolStripComboBoxZoom.Text;
				// The last combo entry is the fit-to-window choice and is compared without regard
				// to case.
				if(text.ToUpperInvariant() == ToolStripComboBoxZoom.Items[ToolStripComboBoxZoom.Items.Count-1].ToString().ToUpperInvariant())
				{
					if(ActiveSheet != null) ActiveSheet.FitToWindow();
					return;
				}
				// Text such as "150 %" is reduced to its first number.
				text = text.Replace("%", "");
				string[] values = text.Split(new char[] { ' ' });
				try
				{
					if(ActiveSheet != null)
					{
						double new_zoom = (float.Parse(values[0]));
						// On displays scaled above about 105%, the typed percentage is multiplied
						// by the DPI scale. For example, 100 at scale 1.5 becomes 150.
						if(GalriVia.SharedResources.dpi_scale > 1.05)
							new_zoom *= GalriVia.SharedResources.dpi_scale;
						// The range excludes the minimum and includes the maximum. Values outside
						// it turn the text red and leave the zoom unchanged.
						if(new_zoom > ActiveSheet._f289_ * 100 && new_zoom <= ActiveSheet._f28a_ * 100)
						{
							ActiveSheet.Zoom(new_zoom / 100, false);
							ToolStripComboBoxZoom.ForeColor = Control.DefaultForeColor;
						}
						else
							ToolStripComboBoxZoom.ForeColor = Color.Red;
					}
				}
				catch
				{
					ToolStripComboBoxZoom.ForeColor = Color.Red;
				}
			}
			catch
			{
				ToolStripComboBoxZoom.ForeColor = Color.Red;
			}
		}
	}
}
