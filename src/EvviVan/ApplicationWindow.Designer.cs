using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// State and controls of the main window that its partial files use but none of them declares.
    /// </summary>
    public partial class ApplicationWindow
    {
        #region Application data
        internal static string _f10a5_ = ApplicationTitle;
        internal static string _f10a6_ = ApplicationTitle;
        internal static string _f10a8_ = Application.ProductVersion;
        /// <summary>Highest file format version this program reads (see FTFileIO._f382b_).</summary>
        internal static int _f10a9_ = 5;
        internal const double _f2ed_ = 5.0;
        internal const string _f44d9_ = RegStringFileName;

        public string[] _f11f1_;
        public ApplicationOptions SharedSettings;
        public ComponentLibrary _f808_;
        public LibraryWindow ComponentLibraryWindow;
        public GalriVia.FTProject CurrentProject;
        public GalriVia.FTProject _f6d6_;
        public ManageDataBase.DataBaseOptions UserDataBaseOptions;
        public LibraryTabOptions LibraryTabs;
        public WindowLayout _f11ee_;
        public ArrayList Sheets = new ArrayList();
        public List<Form> OpenDialogs = new List<Form>();
        public Hashtable CatalogArticleCache = new Hashtable();
        public Hashtable _f10e0_ = new Hashtable();
        public Dictionary<string, GalriVia.FTComponent> _f17b4_ = new Dictionary<string, GalriVia.FTComponent>();
        public ToolStrip[] _f10f0_;
        public CircuitWindow _f10e6_;
        public bool _f10e2_, _f10e3_, _f10e4_, _f10e5_;
        public bool _f10e7_, _f10e8_, _f10e9_;
        public bool _f10b3_;
        public bool _f10dc_, _f10dd_, _f10de_, _f10ec_, _f10ed_, _f10ee_, _f10ea_;
        public bool _f59_, _f15aa_, _f28f_, _f1395_;
        public bool _f11ef_ { get { return SharedSettings != null && SharedSettings._f114f_; } }
        public int LeftPanelWidth = 200, RightPanelWidth = 200;
        public int _f123c_, _f137f_, _f10aa_;
        public long _f10d8_;
        public int _f10e1_;
        public int _f14b0_;
        public string _f127d_;
        public string _f1653_;
        public string _f15de_ = MessageQueuePath;
        public System.Messaging.MessageQueue _f15df_;
        public List<string> _f15e0_ = new List<string>();
        public object _f10d9_ = new object();
        public object _f13e5_ = new object();
        public object _f132b_;
        public Point _f132a_;
        public System.Drawing.Bitmap _f1329_;
        public double _f37e_ = 1.0;
        public int _f146e_, _f146f_;
        public double _f1575_;
        public FTUnitLength _f1577_;
        public double _f1576_ = -1;
        public bool _f1578_;
        public int _f1579_;
        public bool _f157a_, _f157b_, _f157c_;
        public GalriVia.LineCapStyle _f157d_ = GalriVia.LineCapStyle.CAP_NONE;
        public FTUpdateDLL.FTUpdater _f10c8_;
        public GalriVia._c1ca_ _f10c9_;
        public GalriVia._c1ca_ LoadProgressForm;
        public GalriVia._c1e5_ _f10d2_, _f10d3_, _f10d4_, _f10d5_, _f10d6_;
        public NavigationPane _f10d7_;
        public TelriBex.ConnectionKnowledgeBase _f10ad_;
        public GalriVia.DkiDatabase.LanguageEntry[] _f127e_, _f80c_;
        #endregion

        #region Background workers and timers
        private BackgroundWorker _f16f3_, _f16f4_, _f123d_, _f123e_, _f1241_, _f1242_;
        private Timer _f126a_, _fe73_;
        #endregion

        #region Controls
        private Splitter _f16ff_, _f1727_, splitter4, splitter6;
        private ToolStrip _f17a3_;
        private ToolStripComboBox _f17a4_;
        private ToolStripMenuItem _f10ae_, _f10af_, _f10b0_, _f10b1_;
        private ToolStripMenuItem _f1783_;
        private ToolStripMenuItem MenuItemCloseAll;
        private ToolStripDropDownButton _f177c_;
        private ToolStripMenuItem _f16f1_, _f1794_, _f1798_, _f1799_, _f179a_, _f179b_, _f179c_, _f17a2_, _f17b3_;
        private ToolStripMenuItem _f178a_, _f178b_, _f178c_, _f178d_, _f178e_, _f178f_;
        private ToolStripMenuItem _f1735_, _f1736_, _f1737_, _f1738_;
        private ToolStripMenuItem _f173d_, _f173e_, _f173f_, _f1740_, _f1741_, _f1742_, _f1743_, _f1744_, _f1745_, _f1746_, _f1747_;
        private ToolStripMenuItem _f1748_, _f1749_, _f174a_, _f174b_, _f174c_, _f174d_, _f174e_, _f174f_, _f1750_;
        private ToolStripMenuItem _f1723_, _f1724_, _f1725_, _f1756_, _f1758_, _f175f_, _f1766_, _f1767_;
        private ToolStripMenuItem _f176a_, _f176c_, _f176d_, _f176e_, _f176f_, _f1770_, _f1771_, _f1772_;
        private ToolStripItem _f1720_, _f1731_;
        private ToolStripSeparator _f16fb_, _f16fd_, _f172a_, _f172c_, _f172d_;
        #endregion
    }
}
