/*
 * Lets the user assemble a list of circuit files and save it as a text file, one path per line,
 * headed by a description. Each entry is an AddCircuitsDialogItem, which holds a path, an optional
 * title and a cached thumbnail. Dropped files and folders are inserted into the included list, and
 * each gets a title from ReadFilenameTitle. LoadThumbnail finds a preview by searching the open
 * domains, then local install paths, and as a last resort renders the circuit from bytes held in a
 * domain. On OK the list is written, and the user is asked for a file name whenever none is set or
 * the write fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using GalriVia;
using GalriVia.Controls;

namespace EvviVan
{
	public partial class AddCircuitsForm : Form
	{
        
		/// <summary>
		/// One circuit entry: its file path, an optional display title, and a thumbnail that
		/// LoadThumbnail fills in while holding a lock on the item.
		/// </summary>
		class AddCircuitsDialogItem
		{
			public string file;
            public string title;
            
            public Bitmap thumbnail;
            
            /// <summary>
            /// Lists show the title when one is set, otherwise the raw file path.
            /// </summary>
            public override string ToString()
            {
                if (this.title == null) return this.file;
                else return this.title;
            }
			/// <summary>
			/// Path of the precomputed thumbnail: leading separators are stripped and the extension
			/// becomes ".bin", so "\dom\dida\a.shw" gives "dom\dida\a.bin". Any exception, such as
			/// from a null file, yields null.
			/// </summary>
			public string BinaryThumbnail
			{
				get
				{
					try
					{
						return Path.ChangeExtension(this.file.TrimStart(Path.DirectorySeparatorChar), ".bin");
					}
					catch { }
					return null;
				}
			}
			/// <summary>
			/// The file path without leading directory separators, used to address the file inside
			/// a domain; null if that fails.
			/// </summary>
			public string DomainRelativePath
			{
				get
				{
					try
					{
						return this.file.TrimStart(Path.DirectorySeparatorChar);
					}
					catch { }
					return null;
				}
			}
			/// <summary>
			/// Tries the path as given, then under each of two shared resource folders, and returns
			/// the first one that exists on disk, or null. The second lookup builds from this.file,
			/// not from the first attempt.
			/// </summary>
			public string LocalInstallPath
			{
				get
				{
					string filename = this.file;
					if (!File.Exists(filename)) filename = Path.Combine(SharedResources._f2564_, filename.TrimStart(Path.DirectorySeparatorChar));
					if (!File.Exists(filename)) filename = Path.Combine(SharedResources._f2565_, this.file.TrimStart(Path.DirectorySeparatorChar));
					if (File.Exists(filename)) return filename;
					return null;
				}
			}
			public AddCircuitsDialogItem(string f, string t, Bitmap bmp)
			{
				this.file = f;
                this.title = t;
                this.thumbnail = bmp;
			}

			/// <summary>
			/// Finalizer releases the cached bitmap if FormClosed has not already done so.
			/// </summary>
			~AddCircuitsDialogItem()
			{
				if (this.thumbnail != null) { this.thumbnail.Dispose(); this.thumbnail = null; }
			}
		};
        /// <summary>
        /// topicItems and cirfiles are the item lists whose thumbnails are disposed when the form
        /// closes.
        /// </summary>
        List<AddCircuitsDialogItem> topicItems = new List<AddCircuitsDialogItem>();
        List<AddCircuitsDialogItem> cirfiles = new List<AddCircuitsDialogItem>();
		Dictionary<string, List<AddCircuitsDialogItem>> AllDomainTopicItems = new Dictionary<string, List<AddCircuitsDialogItem>>();
        private string filename;
		private FTFileIO xml;
		private ComponentLibrary circuit;
		private List<FTDomain> dbs;
		/// <summary>
		/// Set by buttonOk_Click to the path it wrote.
		/// </summary>
		public string returnValue;
		private ApplicationWindow mainWindow;

		/// <summary>
		/// Translates the UI text and wraps the add button label in arrows unless the translation
		/// already has them. It then centres the up/down toolbar beside the split container. The
		/// last argument is the output file name and may be empty.
		/// </summary>
		public AddCircuitsForm(ApplicationWindow mwnd, ComponentLibrary kb, List<FTDomain> bdb, string _f1b22_)
		{
			InitializeComponent();
			SharedResources.TranslateControls(this);
			SharedResources.TranslateControls(this.toolStrip4.Items);
			SharedResources.ReplaceHelpButton(this, this.buttonHelp, buttonHelp_HelpRequest);
            if (!this.buttonAdd.Text.Contains("-->")) this.buttonAdd.Text = "--> " + this.buttonAdd.Text + " -->";
			mainWindow = mwnd;
			circuit = kb;
			dbs = bdb;
			filename = _f1b22_;
			xml = new FTFileIO(kb);
			this.toolStrip4.Top = this.splitContainer1.Top + this.splitContainer1.Height / 2 - this.toolStrip4.Height / 2;
		}

		private void AddCircuitsDialog_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Chooses a display title: the one stored in the file's header info if present, else the
		/// parsed circuit's description, but only when the circuit has components, else the path
		/// itself. If the first reader returns null, a circuit is built directly from the path.
		/// </summary>
		string ReadFilenameTitle(string _f1b22_)
		{
			string title = null;
			CircuitListItem.Info item = CircuitListItem.Create(_f1b22_);
			if (!string.IsNullOrEmpty(item.title)) title = item.title;
			else
			{
				FTCircuit parsed = xml._f3830_(_f1b22_, (string)null);
				if (parsed == null) parsed = new FTCircuit(_f1b22_, circuit);
				if( parsed != null && !string.IsNullOrEmpty(parsed.description) && parsed.Components.Count > 0)
					title = parsed.description;
				else
					title = _f1b22_;
			}
			return title;
		}

		private void CircuitsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Any failure while loading leaves the picture box empty rather than showing a stale
		/// image.
		/// </summary>
		void LoadAndShowThumbnail(PictureBox pb, AddCircuitsDialogItem itm)
		{
			try
			{
				pb.Image = LoadThumbnail(pb.Size,itm);
			}
			catch
			{
				pb.Image = null;
			}			
		}

        /// <summary>
        /// Lookup order: the cached bitmap; an exact path match of the .bin thumbnail in a domain;
        /// any domain holding that .bin path; a render from the local install path; and finally
        /// three passes that render the circuit from a domain's bytes at 24 bits. Each success is
        /// stored on the item, so later calls return it at once. Returns null if nothing matches or
        /// anything throws.
        /// </summary>
        Bitmap LoadThumbnail(Size size, AddCircuitsDialogItem itm)
        {
			#region Load thumbnail from open domains in memory
            try
            {
				// Locking the item stops two concurrent lookups from both filling its cache.
				lock (itm)
				{
					if (itm.thumbnail  != null) return itm.thumbnail;

					if (itm.BinaryThumbnail != null)
					{
						foreach (FTDomain db in dbs)
						{
							// The domain root is the install path cut before its last "\dida\", so
							// "C:\x\dom\dida\lib" gives "C:\x\dom".
							string domainroot = db.LocalInstallPath.Substring(0, db.LocalInstallPath.LastIndexOf("\\dida\\"));
							string filenm = domainroot + "\\" + itm.BinaryThumbnail;
							// A candidate counts only if it sits directly in this domain's install
							// folder and the domain holds it.
							if (string.Compare(Path.Combine(db.LocalInstallPath, System.IO.Path.GetFileName(itm.BinaryThumbnail)), filenm, true) == 0 && db.Contains(filenm))
								return itm.thumbnail = db.GetBitmap(filenm); // first an exact match - not just a filename match on a single dida surname
						}
					}

					foreach (FTDomain db in dbs)
						if (db.Contains(itm.BinaryThumbnail)) return itm.thumbnail = db.GetBitmap(itm.BinaryThumbnail); // then any match on the file's name (not path) from a DOMAIN\dida\filename.shw

					if (itm.LocalInstallPath != null)
						return itm.thumbnail = xml.RenderFileBitmap(itm.LocalInstallPath, size.Width, size.Height);

					// Pass 0 uses the full relative path under the domain root. Passes 1 and 2 use
					// only the base file name inside the install folder; pass 1 accepts only
					// domains whose folder name appears in the item's path, and pass 2 accepts any
					// domain.
					for (int path = 0; path < 3; path++)
					{
						foreach (FTDomain db in dbs)
						{
							string domainroot = db.LocalInstallPath.Substring(0, db.LocalInstallPath.LastIndexOf("\\dida\\"));
							string filenm = domainroot + "\\" + itm.DomainRelativePath;

							if (path > 0) // look for matching base filename
							{
								if (path == 1 && !itm.file.ToLower().Contains("\\" + Path.GetFileName(db.LocalInstallPath).ToLower() + "\\"))
								{
									continue; // only allow matching _base_ filename when the surname is present in the user-selected path.
								}

								domainroot = db.LocalInstallPath;
								filenm = domainroot + "\\" + System.IO.Path.GetFileName(itm.DomainRelativePath);
							}

							if (string.Compare(Path.Combine(db.LocalInstallPath, System.IO.Path.GetFileName(itm.DomainRelativePath)), filenm, true) == 0 && db.Contains(filenm))
							{
								// Reads the raw circuit bytes from the domain and builds a circuit
								// from a stream so it can be rendered.
								byte[] cir = db._f3147_(itm.DomainRelativePath);
								using (MemoryStream ms = new MemoryStream(cir))
								{
									FTCircuit cir2 = new FTCircuit(ms, circuit, (FTDomain)null);
									return itm.thumbnail = cir2.GetBitmap(size.Width, size.Height, 24);
								}
							}
						}
					}
				}
            }
            catch 
            {
            }
			#endregion
            return null;
        }

		void LoadThumbnailInBackground(object sender, DoWorkEventArgs ev)
		{
		}
		private void LoadThumbnailCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}
		private void AddCircuitsDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		private void buttonAdd_Click(object sender, EventArgs e)
		{
		}

        private void buttonRemove_Click(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Double-clicking an item in the hidden list acts like the add button.
		/// </summary>
		private void CircuitsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.circuitsListBox.SelectedItem != null && this.circuitsListBox.SelectedItem is AddCircuitsDialogItem)
				this.buttonAdd_Click(sender, e);
		}

		/// <summary>
		/// Returns the first "prefix{i}.shw" in dir that does not exist, counting from 1
		/// (noname1.shw, noname2.shw and so on); null if probing throws.
		/// </summary>
		private string GetUnusedFilename(string prefix, string dir)
		{
			try
			{
				for (int i = 1; true; ++i)
				{
					string filename = Path.Combine(dir, prefix + i.ToString() + ".shw");
					if (!File.Exists(filename)) return filename;
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Loops until the list is written or the user cancels the save dialog.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			while (true)
			{
				try
				{
					List<string> filenames = new List<string>();
					// The description is the first output line; each included file follows on its
					// own line.
					filenames.Add(this.textBoxDescription.Text);
					foreach (AddCircuitsDialogItem cir in this.circuitsListBoxIncluded.Items)
						if (!string.IsNullOrEmpty(cir.file))
						{
							bool found = false;
							foreach (FTDomain db in dbs)
							{
								// A file lying directly in a domain's install folder is written
								// from "\dida\" onward, so "C:\x\dom\dida\lib\a.shw" becomes
								// "\dida\lib\a.shw". A file matching several domains gets one line
								// per match, and other files keep their full path.
								if (string.Compare(Path.Combine(db.LocalInstallPath, System.IO.Path.GetFileName(cir.file)), cir.file, true) == 0)
								{
									found = true;
									filenames.Add(db.LocalInstallPath.Substring(db.LocalInstallPath.LastIndexOf(@"\dida\")) + @"\" + Path.GetFileName(cir.file));
								}
							}
							if(!found) filenames.Add(cir.file);
						}
					// With a target name set, the list is written and the dialog closes with the
					// OK button's DialogResult.
					if (!string.IsNullOrEmpty(filename))
					{
						File.WriteAllLines(filename, filenames.ToArray(), Encoding.Default);
						returnValue = filename;
						return;
					}
				}
				catch { }
				// If there is no name yet or the write threw, suggests a fresh noname file in the
				// initial directory and lets the user choose.
				if (string.IsNullOrEmpty(filename)) filename = GetUnusedFilename("noname", mainWindow.GetInitialDirectory(".SHW"));

				FTFileIO thumbXml = new FTFileIO(circuit);
				ProgramFileDialog dlgS = new ProgramFileDialog((FTFileIO.GetBitmapFromFileDelegate)thumbXml.RenderFileBitmap, true);
				dlgS.SaveDialog.FileName = filename;
				dlgS._f310b_ = _f3117_.Bottom;
				dlgS.SaveDialog.InitialDirectory = mainWindow.GetInitialDirectory(".SHW");
				dlgS.SaveDialog.AddExtension = true;
				dlgS.SaveDialog.Filter = SharedResources.TransProg("~FileTypePresentationFiles") + " (*.shw)|*.shw|" + SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
				DialogResult result = dlgS.ShowDialog(this);
				string outfilename = dlgS.SaveDialog.FileName;
				dlgS.Dispose();
				// On OK the chosen name is remembered and the loop tries the write again.
				if (result == DialogResult.OK)
				{
					mainWindow.RememberLastFile(outfilename);
					filename = outfilename;
				}
				else break;
			}
            // Reached only after the save dialog is cancelled: clearing DialogResult keeps this
            // dialog open.
            this.DialogResult = DialogResult.None;
		}

		private void ScrollWiresRows(object sender, ScrollEventArgs e)
		{
		}
		private void toolStripButtonWiresRowsUp_Click(object sender, EventArgs e)
		{
			this.ScrollWiresRows(sender, new ScrollEventArgs(ScrollEventType.SmallDecrement, 0, 0));
		}
		private void toolStripButtonWiresRowsDown_Click(object sender, EventArgs e)
		{
			this.ScrollWiresRows(sender, new ScrollEventArgs(ScrollEventType.SmallIncrement, 0, 0));
		}
		/// <summary>
		/// Keeps the up/down toolbar vertically centred on the split container after a resize.
		/// </summary>
		private void splitContainer1_Resize(object sender, EventArgs e)
		{
			this.toolStrip4.Top = this.splitContainer1.Top + this.splitContainer1.Height / 2 - this.toolStrip4.Height / 2;
		}
		/// <summary>
		/// Dropped files, and the files directly inside dropped folders (not their subfolders), are
		/// inserted at the selected position or at the top. Each one is titled by
		/// ReadFilenameTitle.
		/// </summary>
		private void circuitsListBoxIncluded_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					int selIndex = circuitsListBoxIncluded.SelectedIndex;
					if (selIndex < 0) selIndex = 0;
					string[] items = (string[])e.Data.GetData(DataFormats.FileDrop);
					int count = 0;
					foreach (string file in items)
					{
						if (Directory.Exists(file))
						{
							string[] files = Directory.GetFiles(file);
							foreach (string nested in files)
							{
								if (File.Exists(nested))
								{
									string title = ReadFilenameTitle(nested);
									AddCircuitsDialogItem itm = new AddCircuitsDialogItem(nested, title, null);
									// Inserting every file at the same index puts later files
									// above earlier ones.
									circuitsListBoxIncluded.Items.Insert(selIndex,itm);
									++count;
								}
							}
						}
						else if (File.Exists(file))
						{
							string title = ReadFilenameTitle(file);
							AddCircuitsDialogItem itm = new AddCircuitsDialogItem(file, title, null);
							circuitsListBoxIncluded.Items.Insert(selIndex, itm);
							++count;
						}
					}
					// Selection then moves past the inserted block, back to the item that was
					// selected before the drop.
					circuitsListBoxIncluded.SelectedIndex = selIndex;
					circuitsListBoxIncluded.SelectedIndex = selIndex + count;
				}
			}
			catch { }			
		}
		/// <summary>
		/// Only file drops are accepted, and only as copies.
		/// </summary>
		private void circuitsListBoxIncluded_DragEnter(object sender, DragEventArgs e)
		{
			try
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
				else e.Effect = DragDropEffects.None;
			}
			catch
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void buttonHelp_Click(object sender, EventArgs e) { SharedResources.OpenHelp(this, "dialog-edit-presentation"); }

		private void buttonHelp_HelpRequest(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true; // don't respond to F1 key press when dialog is closing
			buttonHelp_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Double-clicking a tree node that carries an item adds it, like the add button.
		/// </summary>
		private void OnTreeNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
            if (e.Node != null && e.Node.Tag is AddCircuitsDialogItem)
                this.buttonAdd_Click(sender,e);
        }

        private void OnAfterTreeSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the cached thumbnails of both item lists. Each field is set to null first so
        /// the item finalizer does not dispose the bitmap again.
        /// </summary>
        private void AddCircuitsDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                foreach (AddCircuitsDialogItem itm in topicItems)
                {
                    if (itm.thumbnail != null)
                    {
                        Bitmap bmp = itm.thumbnail;
                        itm.thumbnail = null;
                        bmp.Dispose();
                    }
                }
                foreach (AddCircuitsDialogItem itm in cirfiles)
                {
                    if (itm.thumbnail != null)
                    {
                        Bitmap bmp = itm.thumbnail;
                        itm.thumbnail = null;
                        bmp.Dispose();
                    }
                }
            }
            catch { }
        }
	}
}
