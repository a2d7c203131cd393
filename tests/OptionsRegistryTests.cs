using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;
using Microsoft.Win32;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// Options and library tabs written to the registry (under Mono: ~/.mono/registry) are read back
    /// at the next start; the keys sit beside the program's own so its options stay untouched.
    /// </summary>
    public class OptionsRegistryTests
    {
        const string Key = @"SOFTWARE\Zallevia\FluidDraw\Tests";

        /// <summary>
        /// Changed options of each kind (bool, int, double, render mode, grid style, dock side, unit,
        /// numbered series) written by SaveOptions come back equal in a new ApplicationOptions.
        /// </summary>
        [Fact]
        public void SavedOptions_AreReadBackByANewOptions()
        {
            var o = new ApplicationWindow.ApplicationOptions(null, null, null);
            o._f1135_ = true;                                 // connections: pneumatic horizontal
            o._f1178_ = 100;                                  // library symbol size
            o._f38c_ = 10;                                    // grid width
            o._f1189_ = 14.5;                                 // text size
            o._f1111_ = ToolStripRenderMode.System;
            o._f1114_ = ApplicationWindow._f10ef_.Point;
            o._f1173_ = false; o._f1174_ = true;              // library docked right
            o._f1140_ = FTUnitLength.Unit_in;                 // dimension unit
            o.doc_template_search_columns = new List<string> { "Name", "Type" };
            o.doc_template_column_widths["Name"] = 120;
            o.doc_template_column_indices["Name"] = 2;
            try
            {
                o.SaveOptions(Key + @"\Default", Key + @"\Professional");
                var r = new ApplicationWindow.ApplicationOptions(null, Key + @"\Default", Key + @"\Professional");
                Assert.Equal(new object[] { true, 100, 10.0, 14.5, ToolStripRenderMode.System, ApplicationWindow._f10ef_.Point, false, true, FTUnitLength.Unit_in },
                             new object[] { r._f1135_, r._f1178_, r._f38c_, r._f1189_, r._f1111_, r._f1114_, r._f1173_, r._f1174_, r._f1140_ });
                Assert.Equal(o.doc_template_search_columns, r.doc_template_search_columns);
                Assert.Equal(o.doc_template_column_widths, r.doc_template_column_widths);
                Assert.Equal(o.doc_template_column_indices, r.doc_template_column_indices);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            }
        }

        /// <summary>
        /// Two library tabs with their expanded folders, the second selected and show-all off, come
        /// back from a new LibraryTabOptions as the close writes them.
        /// </summary>
        [Fact]
        public void SavedLibraryTabs_AreReadBackByANewTabList()
        {
            var tabs = new ApplicationWindow.LibraryTabOptions(null);
            tabs._f11de_.Add(new ApplicationWindow.LibraryTabOptions._c8a_ { file_name = "/libs/sym.lib", _f6df_ = new List<string> { "Valves", "Valves/Ways" } });
            tabs._f11de_.Add(new ApplicationWindow.LibraryTabOptions._c8a_ { file_name = "/libs/mine.lib" });
            try
            {
                tabs.SaveOptions(Key + @"\ComponentLibrary", new FTProject("/libs/mine.lib"), false);
                var r = new ApplicationWindow.LibraryTabOptions(Key + @"\ComponentLibrary");
                Assert.Equal(2, r._f11de_.Count);
                Assert.Equal(new[] { "/libs/sym.lib", "/libs/mine.lib" }, new[] { ((ApplicationWindow.LibraryTabOptions._c8a_)r._f11de_[0]).file_name, ((ApplicationWindow.LibraryTabOptions._c8a_)r._f11de_[1]).file_name });
                Assert.Equal(new[] { "Valves", "Valves/Ways" }, ((ApplicationWindow.LibraryTabOptions._c8a_)r._f11de_[0])._f6df_);
                Assert.Equal("/libs/mine.lib", r._f11dd_);
                Assert.False(r._f11df_);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            }
        }

        /// <summary>
        /// The projects and two sheets (one maximized, one zoomed and scrolled) that the quit writes
        /// through _f11ed_ come back from a new WindowLayout, the start's reader.
        /// </summary>
        [Fact]
        public void SavedWindowLayout_IsReadBackByANewLayout()
        {
            var w = new ApplicationWindow.WindowLayout(Key + @"\WindowLayout");
            w._f11eb_.AddRange(new[] { "/prj/a.prj", "/prj/b.prj" });
            w._f11ea_.Add(new ApplicationWindow.WindowLayout._s7_ { file = "/c/one.circ", position = new System.Drawing.Point(40, 108), size = new System.Drawing.Size(300, 250), zoom = 125, _f11e8_ = 97, _f11e9_ = 106 });
            w._f11ea_.Add(new ApplicationWindow.WindowLayout._s7_ { file = "/c/two.circ", _ff82_ = true, zoom = 71 });
            try
            {
                Assert.True(w._f11ed_(Key + @"\WindowLayout"));
                var r = new ApplicationWindow.WindowLayout(Key + @"\WindowLayout");
                Assert.Equal(w._f11eb_, r._f11eb_);
                Assert.Equal(w._f11ea_, r._f11ea_);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            }
        }
    }
}
