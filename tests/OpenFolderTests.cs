using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>File > Open > Open folder: the drawing browser over the picked folder.</summary>
    public class OpenFolderTests
    {
        /// <summary>
        /// The browser as the main window opens it on a folder with two saved circuits: the folder
        /// is the tree's first node, its drawings are painted as tiles, and OK hands the picked files over.
        /// </summary>
        [Fact]
        public void OpenFolder_ListsTheFolderDrawingsAndOkHandsThemOver()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string[] saved = { Path.Combine(dir, "a.circ"), Path.Combine(dir, "b.circ") };
            string[] picked = null;
            string root = null;
            UiThread.Run(() =>
            {
                var kb = new ComponentLibrary();
                foreach (string file in saved)
                    Assert.True(new FTFileIO(kb)._f387d_(file, CircuitFileTests.DrawnCircuit(kb), null, false, false));
                var dlg = new OpenDrawingAsImageDialog(new CEditor(kb), new[] { dir }, 128, false, false, Rectangle.Empty, 0);
                dlg.LoadFiles += (s, e) => picked = dlg.Files;
                dlg.Show();
                Application.DoEvents();
                root = ((TreeView)typeof(OpenDrawingAsImageDialog).GetField("treeViewFolders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).SelectedNode.Text;
                var olist = (Control)typeof(OpenDrawingAsImageDialog).GetField("olist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                var tiles = (ListView)olist.Controls[0];
                foreach (ListViewItem tile in tiles.Items)
                    tile.Selected = true;
                tiles.Refresh();
                dlg.ButtonOK.PerformClick();
                dlg.Close();
            });
            Assert.Equal(Path.GetFileName(dir), root);
            Assert.Equal(saved, picked.OrderBy(f => f).ToArray());
        }
    }
}
