/*
 * Lists every .circ file under one or more root folders as owner-drawn tiles with rendered
 * previews, grouped by folder, and reports which files are selected or double-clicked. Setup scans
 * the roots, rebuilds the list while keeping the previous selection by path, and on its first run
 * (if SelectFiles is set) starts file watchers and the timer. Watcher events only set flags and a
 * timestamp. timer1_Tick later turns them into a full rescan or a repaint, after file activity has
 * paused. Preview bitmaps are cached by full path, so the watcher can drop one stale preview
 * without touching the others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using GalriVia;

using EvviVan;

namespace EvviVan
{
	/// <summary>
	/// A ListView that paints through a double buffer and ignores background erase messages, so
	/// tiles do not flash while they are redrawn.
	/// </summary>
	internal class ListViewNoFlicker : ListView
	{
		public ListViewNoFlicker()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			// OnNotifyMessage below is only called when this style is on.
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);
		}
		protected override void OnNotifyMessage(Message m)
		{
			if (m.Msg != 0x14) // Eat this particular message, which happens to be WM_ERASEBKGND.
				base.OnNotifyMessage(m);
		}
	}

	public class DataView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Root folders from the last Setup call that had a non-null path list; rescans reuse them.
		/// </summary>
		private string[] paths;
		private GalriVia.FTFileIO xml;
		private Dictionary<string, FileSystemWatcher> fwatchers;
		/// <summary>
		/// Rendered previews keyed by full file path. Bitmaps here are owned by this control and
		/// are disposed when removed.
		/// </summary>
		private Dictionary<string, Bitmap> preview_bmps = new Dictionary<string, Bitmap>();
		/// <summary>
		/// Liste der selektierten CIRC-Dateien
		/// </summary>
		public string[] files = new string[0];
		/// <summary>
		/// Paths of all listed items, in list order, rebuilt on every Setup.
		/// </summary>
		public string[] allfiles = new string[0];

		/// <summary>
		/// Set by the watcher when a .circ file appears, disappears or is renamed. Cleared by
		/// Setup.
		/// </summary>
		private bool changed;
		/// <summary>
		/// Wird Rekursiv = true Unterordner suchen
		/// </summary>
		public bool recursiveScan;
		/// <summary>
		/// Set when a cached preview was dropped and the tiles need repainting.
		/// </summary>
		private bool preview_changed;
		/// <summary>
		/// When false, Setup never creates watchers or starts the timer.
		/// </summary>
		public bool SelectFiles = true;
		/// <summary>
		/// Time of the latest watcher event; the timer waits until this is more than a second old.
		/// </summary>
		private DateTime lastfilechanged = DateTime.Now;

		public int TileSize
		{
			get
			{
				// Converts device pixels back to logical size, so a scale of 1.5 turns a 192-pixel
				// tile into 128.
				return (int)Math.Round(this.listView1.TileSize.Height / SharedResources.dpi_scale);
			}
			set
			{
				int val = (int)Math.Round(value * SharedResources.dpi_scale);
				this.listView1.TileSize = new Size(val, val);
				// Cached previews were rendered for the old tile bounds, so they are discarded and
				// rendered again on the next draw.
				ClearPreviews();
			}
		}

		public void StopWatching()
		{
			try
			{
				foreach (FileSystemWatcher fw in fwatchers.Values)
				{
					fw.EnableRaisingEvents = false;
					fw.Dispose();
				}
				// The dictionary stays non-null, so a later Setup will not create the watchers
				// again.
				fwatchers.Clear();
				ClearPreviews();
			}
			catch { }
		}
		private void ClearPreviews()
		{
			try
			{
				foreach (Bitmap bmp in preview_bmps.Values)
					bmp.Dispose();
			}
			catch { }
			preview_bmps.Clear();
		}

		public event EventHandler<EventArgs> ItemDoubleClick;
		public event EventHandler<EventArgs> ItemSelectionChanged;

		public DataView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Adds one group for the folder and one item per .circ file directly in it. The item text
		/// is the file name without extension, and the Tag and tooltip hold the full path.
		/// </summary>
		private void ScanFolder(string path, List<ListViewGroup> groups, List<ListViewItem> items, bool recursive)
		{
			try
			{
				string group = System.IO.Path.GetFileName(path);
				string trans = SharedResources.TransProg("~Folder" + group.ToUpper());
				// A translation that still starts with "~" is treated as missing. A folder named
				// CIRC falls back to a second key, with trailing dots removed.
				if (trans.StartsWith("~") && group.ToUpper() == "CIRC") trans = SharedResources.TransProg("~MenuItemSampleCircuits").TrimEnd('.');
				if (!trans.StartsWith("~")) group = trans;
				ListViewGroup g = new ListViewGroup(group);
				groups.Add(g);
				string[] files = Directory.GetFiles(path, "*.circ");
				foreach (string f in files)
				{
					ListViewItem itm = new ListViewItem(System.IO.Path.GetFileNameWithoutExtension(f), g);
					itm.Tag = f;
					itm.ToolTipText = f;
					items.Add(itm);
				}

				// Subfolders are scanned with recursive false, so only one level below each root
				// is added.
				if (recursive)
				{
					string[] paths = Directory.GetDirectories(path);
					foreach (string p in paths)
						ScanFolder(p, groups, items, false);
				}
			}
			catch 
			{
				// Any failure empties the shared lists, including entries already added for other
				// roots.
				groups.Clear(); 
				items.Clear();
			}
		}

		/// <summary>
		/// Initialisierung der Datensicht
		/// </summary>
		/// <param name="kb">Ressourcenklasse für Sprachblöcke</param>
		/// <param name="p">Pfad(e) die eingelesen werden sollen</param>
		/// <param name="recursive">Unterverzeichnisse einlesen, oder nur das angegebene Verzeichnis?</param>
		public void Setup(GalriVia.ComponentLibrary kb, string[] p, bool recursive)
		{
			try
			{
				this.recursiveScan = recursive;
				if (xml == null) xml = new GalriVia.FTFileIO(kb);
				this.changed = false;
				preview_changed = false;
				// A null list keeps the stored roots; timer1_Tick rescans this way.
				if (p != null) paths = p;

				List<ListViewGroup> grps = new List<ListViewGroup>();
				List<ListViewItem> items = new List<ListViewItem>();
				foreach (string s in paths)
					ScanFolder(s, grps, items, recursive);

				// Selected paths are saved before the items are replaced and restored afterwards
				// by matching Tag.
				Dictionary<string, bool> sel = new Dictionary<string, bool>(this.listView1.SelectedItems.Count);
				foreach (ListViewItem itm in this.listView1.SelectedItems)
					sel.Add((string)itm.Tag, true);

				this.listView1.Groups.Clear();
				this.listView1.Items.Clear();
				this.listView1.Groups.AddRange(grps.ToArray());
				this.listView1.Items.AddRange(items.ToArray());
				List<string> allFileList = new List<string>(this.listView1.Items.Count);
				foreach (ListViewItem itm in this.listView1.Items)
					allFileList.Add((string)itm.Tag);
				this.allfiles = allFileList.ToArray();

				foreach (ListViewItem itm in this.listView1.Items)
					if (sel.ContainsKey((string)itm.Tag))
						itm.Selected = true;

				// Watchers are created only on the first Setup that runs with SelectFiles on.
				if (SelectFiles && fwatchers == null)
				{
					fwatchers = new Dictionary<string, FileSystemWatcher>();
					foreach (string p2 in paths)
						if (!fwatchers.ContainsKey(p2))
						{
							FileSystemWatcher fw = new FileSystemWatcher(p2);
							fw.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
							// Each watcher covers the whole tree, deeper than the scan itself
							// goes.
							fw.IncludeSubdirectories = true;
							fw.SynchronizingObject = this;
							fw.Changed += new FileSystemEventHandler(Watcher_Changed);
							fw.Created += new FileSystemEventHandler(Watcher_Changed);
							fw.Deleted += new FileSystemEventHandler(Watcher_Changed);
							fw.Renamed += new RenamedEventHandler(Watcher_Changed);
							fw.EnableRaisingEvents = true;
							fwatchers.Add(p2, fw);
						}
					// The 500 ms timer is what turns watcher flags into refreshes.
					this.timer1.Start();
				}
			}
			catch { }
			// Runs even if the scan failed, so files and ItemSelectionChanged always reflect the
			// list afterwards.
			UpdateSelection();
		}

		/// <summary>
		/// Watcher events are marshalled to the UI thread. Created, deleted and renamed .circ files
		/// request a full rescan. A content change only drops that file's cached preview so it is
		/// redrawn.
		/// </summary>
		private void Watcher_Changed(object sender, FileSystemEventArgs e)
		{
			// For renames, e.Name is the new name, so the extension test checks the name after the
			// rename.
			if (e.ChangeType != WatcherChangeTypes.Changed)
			{
				if (Path.GetExtension(e.Name).ToLower() == ".circ")
					changed = true;
			}
			else
			{
				try
				{
					if (preview_bmps.ContainsKey(e.FullPath))
					{
						Bitmap bmp = preview_bmps[e.FullPath];
						preview_bmps.Remove(e.FullPath);
						bmp.Dispose();
						preview_changed = true;
					}
				}
				catch { }
			}
			// Every event, even one for an unrelated file, pushes back any pending refresh.
			lastfilechanged = DateTime.Now;
		}
		private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			try
			{
				// Items whose path no longer exists are not drawn at all.
				if (e.Item.Tag is string && File.Exists((string)e.Item.Tag))
				{
					try
					{
						Bitmap bmp = null;
						if (!preview_bmps.ContainsKey((string)e.Item.Tag))
						{
							// The preview is rendered 16 pixels smaller than the tile in each
							// direction, then placed 8 pixels in and 2 pixels down. White is made
							// transparent so the selection fill shows through.
							bmp = xml.RenderFileBitmap((string)e.Item.Tag, e.Graphics, e.Bounds.Width - 16, e.Bounds.Height - 16);
							bmp.MakeTransparent(Color.White);
							preview_bmps.Add((string)e.Item.Tag, bmp);
						}
						else
							bmp = preview_bmps[(string)e.Item.Tag];
						if (e.Item.Selected)
							e.Graphics.FillRectangle(SharedResources._f378_, e.Bounds);
						if (bmp != null)
						{
							e.Graphics.DrawImage(bmp, new Point(e.Bounds.X + 8, e.Bounds.Y + 2));
							// A translucent 20-pixel strip behind the bottom-aligned label keeps
							// the text readable over the preview.
							e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, SystemColors.Window)), new Rectangle(e.Bounds.Left, e.Bounds.Bottom - 20, e.Bounds.Width, 20));
						}
					}
					catch { }
					e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.Internal);
					e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
				}
			}
			catch { }
		}
		private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			UpdateSelection();
		}
		private void UpdateSelection()
		{
			try
			{
				List<string> sel = new List<string>();
				foreach (ListViewItem itm in this.listView1.SelectedItems)
					sel.Add((string)itm.Tag);
				this.files = sel.ToArray();
				if (ItemSelectionChanged != null)
					ItemSelectionChanged(this, new EventArgs());
			}
			catch { }
		}
		private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			try
			{
				ListViewHitTestInfo inf = this.listView1.HitTest(e.Location);
				if (inf.Item != null)
				{
					// Replaces files with only the clicked path without changing the list
					// selection. files no longer matches the selection until the next
					// UpdateSelection.
					this.files = new string[] { (string)inf.Item.Tag };
					if (this.ItemDoubleClick != null)
						this.ItemDoubleClick(this, new EventArgs());
				}
			}
			catch { }
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Debounce example: events at 0.0, 0.3 and 0.8 s set lastfilechanged to 0.8. A tick at
			// 1.5 s sees 0.7 s and waits, and the tick at 2.0 s sees 1.2 s and acts.
			if (changed || preview_changed)
				if (DateTime.Now.Subtract(lastfilechanged).TotalSeconds > 1)
				{
					if (changed)
					{
						// A rescan takes priority and resets both flags, because the rebuilt list
						// redraws all tiles.
						this.Setup(null, null, this.recursiveScan);
						return;
					}
					else
					{
						preview_changed = false;
						// Update forces an immediate repaint, and DrawItem renders the dropped
						// previews again.
						this.listView1.Invalidate();
						this.listView1.Update();
					}
				}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView1 = new ListViewNoFlicker();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.OwnerDraw = true;
			this.listView1.ShowItemToolTips = true;
			this.listView1.Size = new System.Drawing.Size(362, 251);
			this.listView1.TabIndex = 0;
			this.listView1.TileSize = new System.Drawing.Size(128, 128);
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Tile;
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
			this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// DataView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.DoubleBuffered = true;
			this.Name = "DataView";
			this.Size = new System.Drawing.Size(362, 251);
			this.ResumeLayout(false);

		}
		#endregion

		#region Component Designer generated code


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private ListViewNoFlicker listView1;
		#endregion
	}
}
