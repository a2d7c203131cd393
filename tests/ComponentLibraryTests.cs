/*
 * Writes a standard library to sym/sym.lib beside the test executable, starts the main window as
 * the program does and checks that the library window loaded that library. It also checks that the
 * same library is the one shown in the selected tab.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    public class ComponentLibraryTests
    {
        /// <summary>
        /// A standard library sym/sym.lib (written by the program's project writer) beside the
        /// program: the main window starts as Main builds it, and the library window shows the
        /// library in its selected tab.
        /// </summary>
        [Fact]
        public void Start_WithStandardLibrary_ShowsItInTheLibraryWindow()
        {
            // Where the start looks for sym\sym.lib (MainApp sets SharedResources.ProgramDirectory so).
            string dir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "sym");
            string file = Path.Combine(dir, "sym.lib");
            // Refuses to run over an existing sym.lib, since the finally deletes this file.
            Assert.False(File.Exists(file));
            var kb = new ComponentLibrary();
            FTCircuit symbol = CircuitFileTests.DrawnCircuit(kb);
            symbol.file_name = Path.Combine(dir, "Box.ct");
            FTTreeNode root = new FTTreeNode(null) { text = "sym" };
            FTTreeNode folder = new FTTreeNode(root) { text = "Shapes" };
            root.Children = new List<FTTreeNode> { folder };
            folder.AddComponent(symbol);
            // project_is_directory embeds the Box.ct page in sym.lib, so no separate page file is
            // written.
            FTProject written = new FTProject(root) { file_name = file, project_is_directory = true };
            Directory.CreateDirectory(dir);
            try
            {
                Assert.True(new FTFileIO(kb)._f3893_(file, written, false, null));
                bool shown = false;
                FTProject library = null, selected = null;
                // All window work happens inside UiThread.Run; only plain results are carried out
                // to be asserted afterwards.
                UiThread.Run(() =>
                {
                    var form = new EvviVan.ApplicationWindow(new string[0]);
                    form.Show();
                    // DoEvents lets the queued window messages run before Visible and the library
                    // are read.
                    Application.DoEvents();
                    shown = form.Visible;
                    library = form.ComponentLibraryWindow._f6ca_;
                    selected = form.ComponentLibraryWindow._f723_();
                    form.Close();
                    Application.DoEvents();
                });
                Assert.True(shown);
                Assert.NotNull(library);
                // The library loaded at start and the one the selected tab shows must be the same
                // instance.
                Assert.Same(library, selected);
                Assert.Equal("Shapes", library.ProjectTree.Children[0].text);
                Assert.Equal("Box.ct", Path.GetFileName(library.ProjectTree.Children[0].Circuits[0].file_name));
            }
            finally
            {
                // Only sym.lib is deleted; the sym folder stays.
                File.Delete(file);
            }
        }
    }
}
