using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvviVan
{
	/// <summary>
	/// Tile view of the drawings in one or more folders: each drawing is rendered to a square
	/// image of TileSize pixels and listed with its file name.
	/// </summary>
	public class OpenDrawingAsImageList : UserControl
	{
		public event EventHandler<EventArgs> ItemDoubleClick;
		public event EventHandler<EventArgs> ItemSelectionChanged;

		/// <summary> Every drawing file found by the last Setup. </summary>
		public string[] Files = new string[0];

		private GalriVia.CEditor editor;
		private int tileSize = 128;
		private ListView listView;
		private ImageList images;

		public OpenDrawingAsImageList()
		{
			images = new ImageList();
			images.ColorDepth = ColorDepth.Depth24Bit;
			images.ImageSize = new Size(tileSize, tileSize);
			listView = new ListView();
			listView.Dock = DockStyle.Fill;
			listView.View = View.LargeIcon;
			listView.LargeImageList = images;
			listView.HideSelection = false;
			listView.MultiSelect = true;
			listView.SelectedIndexChanged += delegate(object sender, EventArgs e) { if (ItemSelectionChanged != null) ItemSelectionChanged(this, e); };
			listView.DoubleClick += delegate(object sender, EventArgs e) { if (ItemDoubleClick != null) ItemDoubleClick(this, e); };
			Controls.Add(listView);
		}

		/// <summary> Edge length of a tile in pixels (an ImageList holds at most 256). </summary>
		public int TileSize
		{
			get { return tileSize; }
			set
			{
				int v = Math.Max(16, Math.Min(256, value));
				if (v == tileSize) return;
				tileSize = v;
				ShowFiles();
			}
		}

		/// <summary> The files of the selected tiles, in list order. </summary>
		public string[] SelectedFileIDs
		{
			get
			{
				List<string> lst = new List<string>();
				foreach (ListViewItem it in listView.SelectedItems) lst.Add((string)it.Tag);
				return lst.ToArray();
			}
		}

		/// <summary>
		/// Lists the drawing files (*.ct, *.circ) of the folders, with their subfolders when
		/// recursive is set, and renders their tiles.
		/// </summary>
		public void Setup(GalriVia.CEditor e, string[] folders, bool recursive)
		{
			editor = e;
			List<string> lst = new List<string>();
			foreach (string folder in folders)
			{
				if (!Directory.Exists(folder)) continue;
				SearchOption opt = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
				try
				{
					foreach (string f in Directory.GetFiles(folder, "*.*", opt))
					{
						string ext = Path.GetExtension(f).ToLowerInvariant();
						if (ext == ".ct" || ext == ".circ") lst.Add(f);
					}
				}
				catch { }
			}
			Files = lst.ToArray();
			ShowFiles();
		}

		private void ShowFiles()
		{
			listView.BeginUpdate();
			listView.Items.Clear();
			Cleanup();
			images.ImageSize = new Size(tileSize, tileSize);
			GalriVia._c1eb_ reader = (editor != null) ? new GalriVia._c1eb_(editor.Library) : null;
			foreach (string f in Files)
			{
				Bitmap bmp = null;
				try { if (reader != null) bmp = reader._f2cbf_(f, tileSize, tileSize, null); }
				catch { bmp = null; }
				int idx = -1;
				if (bmp != null)
				{
					images.Images.Add(bmp);
					idx = images.Images.Count - 1;
				}
				ListViewItem it = new ListViewItem(Path.GetFileNameWithoutExtension(f), idx);
				it.Tag = f;
				it.ToolTipText = f;
				listView.Items.Add(it);
			}
			listView.EndUpdate();
			if (ItemSelectionChanged != null) ItemSelectionChanged(this, EventArgs.Empty);
		}

		/// <summary> Releases the rendered tiles. </summary>
		public void Cleanup()
		{
			images.Images.Clear();
		}
	}
}
