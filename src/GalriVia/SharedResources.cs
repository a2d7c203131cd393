/*
 * Holds the program's process-wide state in one static class: option flags, default folders, fixed
 * pens and brushes, feature switches and language settings, plus the helpers that read them. Pens,
 * fonts and brushes requested by attributes are looked up in private record lists, and on a miss
 * they are created and appended, so callers share instances until DisposeResources disposes and
 * clears those lists. Program texts are translated through language_list tables keyed by language
 * code. Per-drawing translation table files are loaded from XML into TranslationFiles, cached by
 * lower-cased path and dropped again when a FileSystemWatcher reports a write. Most folder
 * properties combine ProgramDirectory, so it must be set before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.IO.Compression;

namespace GalriVia
{
    /// <summary>
    /// Zweck:	Diese Klasse stellt geteilte Variablen und Objekte bereit.
    /// </summary>

    public static class SharedResources
    {
        public const string PDFDebugOut = null;

        public const double DefaultZoom = 1;
        public static CreateDrawingFrameBordersDelegate CreateDrawingFrameBorders = null;
        /// <summary>
        /// Zero or below means no fixed width. Any positive value makes GetPen use FixedPenWidth
        /// times the zoom for every pen, skip the pen list lookup and rescale dash patterns; for
        /// example, 0.5 at zoom 2 gives a width of 1.0.
        /// </summary>
        public static double FixedPenWidth = -1;
        public const double PdfPenWidthFactor = 1.64;    // pen width [mm] factor in FluidDraw 5 PDF
        public const double PdfTextHeightFactor = 1.31;   // text height [mm] factor in FluidDraw 5 PDF
        public const double DefaultOffsetX = 0;
        public const double DefaultOffsetY = 0;
        public const double StartCapHeight = 0.5;      // 0.5 mm cap height
        public const double EndCapHeight = 0.5;      // 0.5 mm cap height
        public const double MinFontHeight = 3;    // font height 0.03333333" = 0.84666666mm, from 5.0922
        public const double PixelSize = 0.25;      // 1 px [mm]
        public const double LayerThickness = -2;      // thickness for layers
        public const string PdfLibraryName = "pdf.dll";

        public static bool DemoMode = false;
        /// <summary>
        /// Read by _f24ff_, which answers ExportPDFLinks from this flag alone and ignores the
        /// ExportPDFLinks bit of EnabledFeatures.
        /// </summary>
        public static bool PdfLinksEnabled = false;
        /// <summary>
        /// Starts with every bit of All set except the five listed. _f24ff_ tests a requested flag
        /// against it only when the flag is not one of the cases _f24ff_ answers itself.
        /// </summary>
        public static _f24f9_ EnabledFeatures = _f24f9_.All & ~(_f24f9_.Simulation | _f24f9_.DebugMenu | _f24f9_.AutoDrawingFrameBorders | _f24f9_.Diagnosis | _f24f9_.Automotive);
        /// <summary>
        /// XOR clears Diagnosis here only because All already has that bit set; applied to a value
        /// without that bit, XOR would set it instead.
        /// </summary>
        public static MenuGroups EnabledMenus = MenuGroups.All ^ MenuGroups.Diagnosis;
        public static System.Collections.Generic.Dictionary<string, bool> symbols_missing = new System.Collections.Generic.Dictionary<string, bool>();
        public static System.Collections.Generic.Dictionary<string, bool> connectors_missing = new System.Collections.Generic.Dictionary<string, bool>();
        public static double dpi_scale = 1;
        public static bool UseHelpButton = true;
        public static bool ModelessDialogs = true;
        public static int ProductBuild = 6528;
        /// <summary>
        /// Read only through AppId, which turns it into the identifier by character substitution.
        /// </summary>
        private static string encoded_app_id = "APP_ID_PLACEHOLDER";
        public static bool DebugViewEnabled = false;
        public static bool TraceEnabled = false;

        public static IntPtr PDF = new IntPtr(0);
        public static LantaLix.ELSATIX _f250e_ = null;
        public static Dictionary<long, int> PDFObjectRefPages = null;
        public static int _f250f_ = 0;
        public static bool _f2510_ = false;
        public static int _f2511_ = 0;
        public static System.Drawing.Color _f2512_ = System.Drawing.Color.Transparent;
        public static bool _f250d_ = false;
        /// <summary>
        /// Each render cache delegate stays null until another part of the program assigns it;
        /// _f250c_ decides whether drawing goes through them.
        /// </summary>
        public static RenderLineCacheDelegate _f345_ = null;
        public static RenderLinesCacheDelegate RenderLinesCache = null;
        public static RenderFillTriangleCacheDelegate RenderFillTriangleCache = null;
        public static RenderRectangleCacheDelegate RenderRectangleCache = null;
        public static RenderFillRectangleCacheDelegate RenderFillRectangleCache = null;
        public static RenderAlphaRectangleCacheDelegate RenderAlphaRectangleCache = null;
        public static RenderFillPolygonCacheDelegate RenderFillPolygonCache = null;
        public static RenderEllipseCacheDelegate RenderEllipseCache = null;
        public static RenderFillEllipseCacheDelegate RenderFillEllipseCache = null;
        public static RenderAlphaEllipseCacheDelegate RenderAlphaEllipseCache = null;
        public static RenderTexteCacheDelegate RenderTextCache = null;
        public static RenderBitmapCacheDelegate RenderBitmapCache = null;
        public static DisposeTextureDelegate DisposeTexture = null;
        public static _c14b_ _f2515_ = null;
        public static System.Drawing.Point _f2516_;
        /// <summary> Id of this program's process (set at start). </summary>
        public static int _f2562_;
        /// <summary> Time stamp (ticks) of this session, taken the first time a document needs it. </summary>
        public static long _f2560_;
        /// <summary> Product database and translation table last opened in the database manager. </summary>
        public static string CurrentDataBase;
        public static string CurrentTranslationTable;
        /// <summary> Languages set in the options: product catalogue, component names, parts list and layers. </summary>
        public static string _f2584_ = "";
        public static string _f2585_ = "";
        public static string _f2586_ = "";
        public static int _f2517_ = 100;
        public static double _f2518_ = 1;

        /// <summary>
        /// These shared pens and brushes are created once at type initialization and are not part
        /// of the pen and brush lists, so DisposeResources leaves them alone and they live as long
        /// as the process.
        /// </summary>
        public static Pen _f37a_ = new Pen(System.Drawing.Color.Black, 1);
        public static Pen _f2519_ = new Pen(System.Drawing.Color.Red, 1);
        public static Pen GreenPen = new Pen(System.Drawing.Color.Green, 1);
        public static Pen _f36e_ = new Pen(System.Drawing.Color.DarkGray, 1);
        public static Pen DarkOrangePen = new Pen(System.Drawing.Color.DarkOrange, 1);
        public static Pen LightGreenPen = new Pen(System.Drawing.Color.LightGreen, 1);
        public static Pen BluePen = new Pen(System.Drawing.Color.Blue, 1);
        public static Pen _f379_ = new Pen(System.Drawing.Color.FromArgb(50, 105, 200));
        public static SolidBrush _f7a6_ = new SolidBrush(System.Drawing.Color.White);
        public static SolidBrush _f373_ = new SolidBrush(System.Drawing.Color.Black);
        public static SolidBrush RedBrush = new SolidBrush(Color.Red);
        public static SolidBrush LightGreenBrush = new SolidBrush(Color.LightGreen);
        public static SolidBrush DarkGrayBrush = new SolidBrush(Color.DarkGray);
        /// <summary>
        /// The first FromArgb argument is alpha. At 70 of 255 this blue fill is mostly transparent,
        /// so what lies below stays visible; HighlightBrush below uses 128, about half.
        /// </summary>
        public static SolidBrush _f378_ = new SolidBrush(Color.FromArgb(70, 50, 105, 200));
        public static SolidBrush HighlightBrush = new SolidBrush(Color.FromArgb(128, 0xFF, 0xC0, 0x00));
        public static SolidBrush DarkOrangeBrush = new SolidBrush(Color.DarkOrange);
        public static SolidBrush YellowBrush = new SolidBrush(Color.Yellow);
        public static SolidBrush _f7a7_ = new SolidBrush(Color.FromArgb(255, 255, 127));
        public static SolidBrush _f7a4_ = new SolidBrush(Color.FromArgb(0xD8, 0xDC, 0xE1));
        public static SolidBrush _f7a5_ = new SolidBrush(Color.FromArgb(0xDC, 0xEB, 0xF6));

        public static int _f251e_ = 0;
        public static Pen OrangeFramePen = new Pen(Color.FromArgb(219, 102, 13), 1F);
        /// <summary>
        /// Alpha 50 of 255, like GrayFillBrush and BlueFillBrush, gives a light translucent fill to
        /// go with the matching frame pen above it.
        /// </summary>
        public static SolidBrush OrangeFillBrush = new SolidBrush(Color.FromArgb(50, 249, 96, 11));
        public static Pen _f371_ = new Pen(Color.FromArgb(96, 96, 96), 1F);
        public static SolidBrush GrayFillBrush = new SolidBrush(Color.FromArgb(50, 128, 128, 128));


        public static bool RenderingEnabled = true;
        public static bool[] _f2521_ = null;
        public static Pen BlueFramePen = new Pen(Color.FromArgb(0, 145, 220), 1F);
        public static SolidBrush BlueFillBrush = new SolidBrush(Color.FromArgb(50, 180, 235, 246));
        public static SolidBrush TranslucentWhiteBrush = new SolidBrush(Color.FromArgb(220, 255, 255, 255));

        public static object _f2522_ = new object();
        public static object DataLock = new object();

        public static ScrollableControl reference_device = null;
        public static int _f2524_ = 8;
        /// <summary>
        /// useUserOverride false makes the en-US number format ignore the user's regional settings,
        /// so numbers written or parsed with it keep "." as the decimal separator on every machine.
        /// </summary>
        public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;
        public static bool _f2525_ = false;
        public static bool _f2526_ = false;
        public static double _f2527_ = 1;
        /// <summary>
        /// GetPen reads this for pens wider than 1. True gives round joins and caps; false gives
        /// clipped miter joins with short flat custom caps. _f24e2_ exposes the same value for PDF
        /// line ends.
        /// </summary>
        public static bool _f2528_ = true;
        public static bool HighContrast = false;
        public static bool ShowConnectorPoints = true;
        /// <summary> Drawings are smoothed (anti-aliased) on screens of normal resolution. </summary>
        public static bool _f252c_ = true;
        /// <summary>
        /// Drawing goes through the render cache delegates (_f345_ and the others) instead of GDI;
        /// the display list then hands over lines only and draws ellipses as polygons.
        /// </summary>
        public static bool _f250c_ = false;
        /// <summary> PDF line ends follow the round line caps setting of the screen pens. </summary>
        public static bool _f24e2_ { get { return _f2528_; } }
        /// <summary> PDF export links texts to the pages of the objects they refer to. </summary>
        public static bool _f2513_ = true;
        /// <summary> Online services (web service look-ups) may be used. </summary>
        public static bool _f1154_ = false;
        public static double _f252d_ = 0.6;
        public static double min_pen_width = 0.24;
        /// <summary>
        /// When set, _f202b_ returns labels in upper case, following the current culture.
        /// </summary>
        public static bool _f252e_ = false;
        /// <summary>
        /// Set by ReplaceHelpButton and by TranslateControls(Form) to the handle of the form they
        /// last handled. global_tab_handle gets the first TabControl that TranslateControls(Form)
        /// finds among the form's direct children.
        /// </summary>
        public static IntPtr global_dlg_handle = IntPtr.Zero;
        public static IntPtr global_tab_handle = IntPtr.Zero;

        /// <summary>
        /// Namensverzeichnis FluidDraw local files
        /// </summary>


        public static string LocalFilesDirectory = "";

        public static Icon FormIcon = null;

        public static byte[] _f2531_ = { (byte)'F', (byte)'T', (byte)'E', (byte)'N', (byte)'C', 0, 0, 0 };

        /// <summary>
        /// Wert des Version der Datei circ.xsd
        /// </summary>
        public static string _f2532_ = null;

        /// <summary>
        /// Symbol PowerSupply
        /// </summary>
        public static FTComponent _f2533_ = null;

        /// <summary>
        /// Symbol Pressure Gauge
        /// </summary>
        public static FTComponent _f2534_ = null;

        /// <summary>
        /// Symbol valve with relief cartridge
        /// </summary>
        public static FTComponent _f2535_ = null;

        /// <summary>
        /// Symbol spring-operated relief valve
        /// </summary>
        public static FTComponent _f2536_ = null;

        /// <summary>
        /// Symbol pilot-operated
        /// </summary>
        public static FTComponent _f2537_ = null;

        /// <summary>
        /// Symbol check valve spring-operated
        /// </summary>
        public static FTComponent _f2538_ = null;

        /// <summary>
        /// Symbol temperature sensor
        /// </summary>
        public static FTComponent _f2539_ = null;

        /// <summary>
        /// Symbol temperature control valve
        /// </summary>
        public static FTComponent _f253a_ = null;

        /// <summary>
        /// Zuordnung alter auf neue Produktnummern
        /// </summary>
        public static Dictionary<string, string> PartNoRemapping = new Dictionary<string, string>();

        public static bool _f253b_ = false;

        /// <summary>
        /// Zweck: Sort order for the didaconnector mapping objects defined by didaini.txt
        /// </summary>
        public static long DidaIniSortOrder = 0;

        /// <summary>
        /// Zweck: Sort order for the didaconnector mapping objects defined by internal table
        /// </summary>
        public static long DidaTableSortOrder = 0;

        /// <summary>
        /// Zweck: Fehlercode der Initialisierung
        /// </summary>
        public static int InitializeErrorCode = 0;

        /// <summary>
        /// Zweck: Basisverzeichnis des Programms
        /// </summary>
        public static string ProgramDirectory;

        /// <summary>
        /// Zweck: Caption des Programms
        /// </summary>
        public static string ProgramCaption;

        public static Dictionary<string, string> dida_net_HKLM_path = new Dictionary<string,string>();
        public static string dida_net_HKCU_path = null;

        /// <summary>
        /// Fertigungsnummer
        /// </summary>
        public static string _f12b9_ = null;

        /// <summary>
        /// Letzte erkannte Wartungschluessel:
        /// </summary>
        public static string MaintenanceKey = null;

        /// <summary>
        /// Letzte erkannte Maschinen-Id:
        /// </summary>
        public static string MachineId = null;

        /// <summary>
        /// Letzte erkannte Wartungschluessel:
        /// </summary>
        public static string MaintenanceKey2 = null;

        /// <summary>
        /// Letzte erkannte Wartungschluessel:
        /// </summary>
        public static string MaintenanceKey3 = null;

        /// <summary>
        /// Zweck: Verzeichnis der FluidDraw Projektdatei
        /// </summary>
        public static string _f2565_;

        /// <summary> Default folders of the options (libraries, projects, drawing frames, product databases); set at start. </summary>
        public static string _f2566_;
        public static string _f2567_;
        public static string _f2568_;
        public static string _f2569_;
        public static string _f256a_;
        public static string _f256b_;

        /// <summary> The user's application data folder (symbol updates lie in its "fdupd" folder); set at start. </summary>
        public static string _f2564_;

        /// <summary> Set when the symbol folder _f2578_ is to be created at start (the program then quits). </summary>
        public static bool _f2577_ = false;
        public static string _f2578_;

        /// <summary>
        /// Zweck: Default Verzeichnis der FluidDraw 5 Bildschirmseiten
        /// </summary>
        public static string DefaultShwDirectory;

        /// <summary>
        /// Zweck: Vorgabe-Formate der Kennzeichnung (fluidisch, elektrisch, benutzerdefiniert)
        /// </summary>
        public static string _f1100_ = FTConst._f2f95_;

        public static string _f1101_ = FTConst._f2f96_;

        /// <summary>
        /// Zweck: Vorgabe-Format der benutzerdefinierten Kennzeichnung und des
        /// Querverweises.
        /// </summary>
        public static string _f1102_ = FTConst._f2f97_;

        public static string _f1108_ = FTConst._f2f9c_;

        /// <summary>
        /// Zweck: Querverweis: geerbte Angaben unterdruecken; danach die Vorgabe-Schalter
        /// der Kennzeichnungsformate.
        /// </summary>
        public static bool _f1109_ = FTConst._f2f9d_;

        public static bool _f11ab_ = FTConst._f2f98_;

        public static bool _f11ac_ = FTConst._f2f99_;

        public static bool _f11ad_ = FTConst._f2f9a_;

        public static bool _f11ae_ = FTConst._f2f9b_;

        /// <summary>
        /// TranslateText retries a "~" id that has no translation in the requested language once in
        /// this language; for example, an id missing from the "FR" table is looked up in "ENUS".
        /// </summary>
        public static string FallbackLanguage = "ENUS";

        /// <summary>
        /// Zweck: List der Zubehoerdatenbankinhalte
        /// </summary>
        public static List<FTFileIO.CatalogArticle> DKIAccessoryDB = null;

        public static object _f2576_ = new object();

        /// <summary>
        /// Zweckt: Sprache der FTHtmlMenu Schalter
        /// </summary>
        public static bool TranslateHtmlMenu = true;

        public static bool LanguageChanged = false;

        /// <summary>
        /// Zweck: Default Filter beim Durchsuchen der Datenbank nach Klemmen
        /// </summary>
        public static string TerminalFilter = null;

        /// <summary>
        /// Zweck: Programmsprache
        /// </summary>
        public static string _f110a_ = "DE";

        /// <summary>
        /// Zweck: Programmsprache als Vorbelegung
        /// </summary>
        public static string DefaultLanguage = "DE";

        public static string CustomSetDir = "";
        public static string CustomLanguageDir = "";
        public static string ProjectTemplate = "";
        public static string DrawingTemplate = "";

        /// <summary>
        /// Liste der Texttranslations, welche nicht gefunden wurden.
        /// </summary>
        public static Dictionary<string, bool> MissingText = new Dictionary<string, bool>();

        /// <summary>
        /// Die eingelesenen Seitenvorlagefiles
        /// </summary>
        public static Dictionary<string, string[]> TemplateFiles = new Dictionary<string, string[]>();

        /// <summary>
        /// Die eingelesenen Translationsfiles
        /// </summary>
        public static Dictionary<string, Dictionary<string, LanguageColumn>> TranslationFiles = new Dictionary<string, Dictionary<string, LanguageColumn>>();

        /// <summary>
        /// FileSystemWatchers fuer die TranslationFiles.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, System.IO.FileSystemWatcher> fwatchers = new System.Collections.Generic.Dictionary<string, System.IO.FileSystemWatcher>();

        /// <summary>
        /// Die einsellar SymbolSpecification
        /// </summary>
        public static Dictionary<string, _c1a0_> SymbolSpecification = null;

        /// <summary>
        /// Sprachenliste:
        /// </summary>
        public static Dictionary<string, LanguageTable> language_list = null;

        /// <summary>
        /// Einzelseitenhelp:
        /// </summary>
        public static Dictionary<string, Int32> help_mapping = null;
        /// <summary>
        /// OpenHelp replaces help_mapping with this table when the help file for the program
        /// language is missing, so later lookups use these topic numbers until help_mapping is set
        /// again.
        /// </summary>
        public static Dictionary<string, Int32> help_mapping_enus = null;
        public static Dictionary<string, string> help_anchor_mapping = new Dictionary<string,string>();

        /// <summary>
        /// Zweckt: Serialisierte Zugriff auf die Zaehlervariable
        /// </summary>
        private static object lock_object = new object();
        /// <summary>
        /// Read only through _f25a8_, which returns and increments it under lock_object.
        /// </summary>
        private static long next_number = 0;

        /// <summary>
        /// Zweck: Liste der Textvariablen mit Beschreibung
        /// Felder der Liste:
        /// 1: Variablenname
        /// 2: Beschreibung des Inhalts der Variablen
        /// </summary>
        public static List<TextVariable> _f25b2_ = new List<TextVariable>
        {new TextVariable(FTConst._f2fa1_,"~PageNumber"),
         new TextVariable(FTConst._f2fa2_,"~DKIDescription"),
         new TextVariable(FTConst._f2fa5_,"~TitleInstallation"),
         new TextVariable(FTConst._f2fa3_,"~TitleCircuit"),
         new TextVariable(FTConst._f2fa4_,"~TitleLocation"),
         new TextVariable(FTConst._f2fa7_,"~LabelFileName"),
         new TextVariable(FTConst._f2fa8_,"~FullFilePath"),
         new TextVariable(FTConst._f2fa9_,"~FullProjectPath"),
         new TextVariable(FTConst._f2fa6_,"~FileDateAndTime"),
         new TextVariable(FTConst._f2faa_,"~FileDate"),
         new TextVariable(FTConst._f2fab_,"~FileTime"),
         new TextVariable(FTConst._f2fac_,"~TotalPages"),
         new TextVariable(FTConst._f2fae_,"~ProjectDescription"),
         new TextVariable(FTConst._f2fad_,"~ParentDescription")};

        /// <summary>
        /// Zweck: Datenbasistabelle der an diesem Rechner in der verwendeten Instanz aufgerufenen Schriftarten.
        /// </summary>
        private static List<FontRecord> fontCache = new List<FontRecord>();

        /// <summary>
        /// Zweck: Datenbasistabelle der an diesem Rechner in der verwendeten Instanz aufgerufenen Malstifte.
        /// </summary>
        private static List<PenRecord> penCache = new List<PenRecord>();

        /// <summary>
        /// Zweck: Datenbasistabelle der an diesem Rechner in der verwendeten Instanz aufgerufenen Malsolidbrushes.
        /// </summary>
        private static List<BrushRecord> brushCache = new List<BrushRecord>();

        /// <summary>
        /// Zweck: Datenbasistabelle der an diesem Rechner in der verwendeten Instanz aufgerufenen Fileobjekte.
        /// </summary>
        private static List<_c121_> fileCache = new List<_c121_>();



        /// <summary>
        /// Program-text table for one language that maps an id, such as a "~" text, to its display
        /// text. language_list holds one table per language code, and every TranslateControls,
        /// TranslateText and TransProg call looks texts up here.
        /// </summary>
        public class LanguageTable : Dictionary<string, string>
        {
            /// <summary>
            /// Null keys, absent keys, null values and empty values all count as missing, so an
            /// empty entry leaves the original text in place instead of blanking it.
            /// </summary>
            public bool HasTranslation(string key)
            {
                if (key == null) return false;
                if (!this.ContainsKey(key)) return false;
                if (this[key] == null) return false;
                if (this[key].Length == 0) return false;
                return true;
            }

            /// <summary>
            /// Returns the input unchanged when HasTranslation fails, which includes null input.
            /// </summary>
            public string Translate(string text)
            {
                if (this.HasTranslation(text)) text = this[text];
                return text;
            }

        }

        /// <summary>
        /// One language column of a translation table file, built by LoadTranslationTableFile. lang
        /// is the column name, source_file is the path it was read from, and Translations maps each
        /// key-column value to that column's text.
        /// </summary>
        public class LanguageColumn
        {
            public string source_file;
            public string lang;
            public Dictionary<string, string> Translations;

            /// <summary> Name of the table: its file name without folder and extension. </summary>
            public string _f258d_
            {
                get { return string.IsNullOrEmpty(source_file) ? null : System.IO.Path.GetFileNameWithoutExtension(source_file); }
            }

            public LanguageColumn()
            {
                this.Translations = new Dictionary<string, string>();
            }

            /// <summary>
            /// Presizes Translations; LoadTranslationTableFile passes the row count, since every
            /// row adds one entry to every column.
            /// </summary>
            public LanguageColumn(int count)
            {
                this.Translations = new Dictionary<string, string>(count);
            }
        }

        /// <summary>
        /// The key ids of a translation table file together with its path, filled by _f2596_.
        /// </summary>
        public class TranslationIds
        {
            public string source_file;
            public List<string> ids;

            public TranslationIds()
            {
                this.ids = new List<string>();
            }

            public TranslationIds(int count)
            {
                this.ids = new List<string>(count);
            }
        }

        /// <summary>
        /// Feature bit flags held in a long so that bits above 31 fit. All is 0xFFFFFFFFFF, which
        /// covers bits 0 to 39 and so includes every flag here, the highest being bit 38. For
        /// example, Simulation is 1 &lt;&lt; 20 = 0x100000.
        /// </summary>
        public enum _f24f9_ : long
        {
            None = 0,
            ProductCatalog = (0x00000000001L << 0),
            CustomProductDataBase = (0x00000000001L << 1),
            CustomLanguages = (0x00000000001L << 2),
            Dimensioning = (0x00000000001L << 3),
            Terminals = (0x00000000001L << 4),
            PageDivider = (0x00000000001L << 5),
            PolyLines = (0x00000000001L << 6),
#pragma warning disable 0414
            _c137_ = (0x00000000001L << 7),
#pragma warning restore 0414
            Tables = (0x00000000001L << 8),
            Cables = (0x00000000001L << 9),
#pragma warning disable 0414
            _f2447_ = (0x00000000001L << 10),
#pragma warning restore 0414
            CrossReferences = (0x00000000001L << 11),
            SwitchingElementsTable = (0x00000000001L << 12),
            Potentials = (0x00000000001L << 13),
            Snap = (0x00000000001L << 14),
            Encryption = (0x00000000001L << 15),
            BasicUnitLength = (0x00000000001L << 16),
#pragma warning disable 0414
            _f3eba_ = (0x00000000001L << 17),
#pragma warning restore 0414
            TextSizes = (0x00000000001L << 18),
#pragma warning disable 0414
            _f4ef_ = (0x00000000001L << 19),
#pragma warning restore 0414
            Simulation = (0x00000000001L << 20),
            Didactics = (0x00000000001L << 21),
            DefineAndDeleteConnector = (0x00000000001L << 22),
            ExpertModeSwitch = (0x00000000001L << 23),
            AdvancedPhysicalProperties = (0x00000000001L << 24),
            CurrentPathDisplay = (0x00000000001L << 25),
            DebugMenu = (0x00000000001L << 26),
            AutoDrawingFrameBorders = (0x00000000001L << 27),
            NewFunctionalDiagramEditor = (0x00000000001L << 28),
#pragma warning disable 0414
            _fe20_ = (0x00000000001L << 29),
#pragma warning restore 0414
            DrawingFrameEditor = (0x00000000001L << 30),
            Grafcet = (0x00000000001L << 31),
            Diagnosis = (0x00000000001L << 32),
            ExportPDFLinks = (0x00000000001L << 33),
            RenumberProjectDesignations = (0x00000000001L << 34),
            ObjectBrowser = (0x00000000001L << 35),
            FlexList = (0x00000000001L << 36),
            Automotive = (0x00000000001L << 37),
            FluidDrawV6 = (0x00000000001L << 38),
            /// <summary>
            /// following allows to disable function implementations when not needed
            /// </summary>
            All = 0xFFFFFFFFFFL,
        }


        /// <summary>
        /// Menu group bit flags. All is 0xFFFFFF, which covers bits 0 to 23 and so includes every
        /// group up to Diagnosis at bit 10.
        /// </summary>
        public enum MenuGroups : int
        {
            None = 0,
            FileEdit = (1 << 0),
            AlignTransform = (1 << 1),
            View = (1 << 2),
            Help = (1 << 3),
            Draw = (1 << 4),
            PenBrush = (1 << 5),
            Snap = (1 << 6),
            Dimension = (1 << 7),
            Simulate = (1 << 8),
            Layer = (1 << 9),
            Diagnosis = (1 << 10),


            /// <summary>
            /// following allows to disable function implementations when not needed
            /// </summary>
            All = 0xFFFFFF
        }


        /// <summary>
        /// Zweck: Textvariable mit Beschreibung.
        /// </summary>
        /// 
        public struct TextVariable
        {
            /// <summary>
            /// var takes an FTConst constant and descr takes a "~" id that is translated like other
            /// program texts.
            /// </summary>
            public string var;
            public string descr;
            public TextVariable(string v, string d)
            {
                this.var = v;
                this.descr = d;
            }
        }

        /// <summary>
        /// Zweck: Dies ist die Datenstruktur fuer das Font-Management.
        /// </summary>
        /// 
        public struct TextRecord
        {
            /// <summary>
            /// Zweck: Das Font-Objekt
            /// </summary>

            public Font font;
            /// <summary>
            /// Zweck: Der Text.
            /// </summary>
            public string text;
            /// <summary>
            /// Zweck: X-Position
            /// </summary>
            public int x;
            /// <summary>
            /// Zweck: Y-Position
            /// </summary>
            public int y;
            /// <summary>
            /// Zweck:	Textfarbe inkl. Unterschieden im Dreh- und Spiegelzustand.
            /// </summary>
            public System.Drawing.Color color;

            public FTComponent.ComponentGraphics.HorizontalAlign alignment;

            public FTComponent.ComponentGraphics.VerticalAlign orientation;
        }

        /// <summary>
        /// Zweck: Enum for the literal formatting colour values
        /// </summary>
        /// 
        private enum ColorCode : int
        {
            /// <summary>
            /// Values up to 0xFFFFFF are 24-bit colours. CO_TRANSPARENT and CO_BACKGROUND lie above
            /// that range, so they cannot equal any colour value.
            /// </summary>
            CO_BLACK = 0,
            CO_WHITE = 0xffffff,
            CO_DARKGRAY = 0x808080,
            CO_LIGHTGRAY = 0xC0C0C0,
            CO_DARKRED = 0x000080,
            CO_LIGHTRED = 0x0000ff,
            CO_DARKORANGE = 0x000080,
            CO_LIGHTORANGE = 0x008080,
            CO_DARKYELLOW = 0x008080,
            CO_LIGHTYELLOW = 0x00ffff,
            CO_DARKGREEN = 0x008000,
            CO_LIGHTGREEN = 0x00ff00,
            CO_DARKBLUE = 0x800000,
            CO_LIGHTBLUE = 0xff0000,
            CO_DARKVIOLET = 0x800080,
            CO_LIGHTVIOLET = 0xA000A0,
            CO_MINT = 0xffff00,
            CO_PINK = 0xff00ff,
            CO_BLUEGREEN = 0x808000,
            CO_TRANSPARENT = 0x1000000,
            CO_BACKGROUND = 0x2000000
        }

        /// <summary>
        /// Zweck: Ein Schriftartdatenbankobjekt
        /// </summary>
        /// 
        private struct FontRecord
        {
            /// <summary>
            /// Zweck: Die Schriftart
            /// </summary>
            public Font font;
            /// <summary>
            /// Zweck: Der Schriftartname
            /// </summary>
            public string name;
            /// <summary>
            /// Zweck: Die Schrifthoehe
            /// </summary>
            public double height;
            /// <summary>
            /// Zweck: Der Schriftartstil
            /// </summary>
            public FontStyle style;
        }

        /// <summary>
        /// Zweck: Ein Stiftdatenbankobjekt
        /// </summary>
        /// 
        private struct PenRecord
        {
            /// <summary>
            /// Zweck: Der Stift
            /// </summary>
            public Pen pen;
            /// <summary>
            /// Zweck: Die Stiftfarbe
            /// </summary>
            public System.Drawing.Color color;
            /// <summary>
            /// Zweck: Die Stiftbreite als Ganzzahl: width*100
            /// </summary>
            public int width_x100;
            /// <summary>
            /// Zweck: Die feste Stiftbreite als Ganzzahl: width*100
            /// </summary>
            public int fixed_width_x100;
            /// <summary>
            /// Zweck: Der Stiftstil
            /// </summary>
            public LineStyle style;
        }

        /// <summary>
        /// Zweck: Ein solid brush
        /// </summary>
        /// 
        private struct BrushRecord
        {
            /// <summary>
            /// Zweck: Der brush
            /// </summary>
            public SolidBrush brush;
            /// <summary>
            /// Zweck: Die Farbe
            /// </summary>
            public System.Drawing.Color color;
        }

        /// <summary>
        /// Returns a shared Font for a name, style and height. It is created on first request and
        /// kept in fontCache under that list's lock, so callers must not dispose it;
        /// DisposeResources disposes all of them. The lookup is a linear search that compares name
        /// and style exactly and the scaled height with FTCompare.AlmostEqual. When the Font
        /// constructor throws, the method returns null and caches nothing, so the next call tries
        /// again.
        /// </summary>
        public static Font _f25ba_(Graphics g, string font_name, double height, FontStyle style)
        {
            lock(fontCache)
            {
                double fheight;

                // With a Graphics, the height is scaled by 100 / DPI, e.g. 12 at 96 dpi gives
                // 12.5. The Y resolution is used unless it is zero, then the X resolution. A
                // Graphics with neither (Mono's metafile graphics) counts as none.
                fheight = (g == null || (g.DpiY <= 0 && g.DpiX <= 0)) ? height : height * 100 / ((g.DpiY > 0) ? g.DpiY : g.DpiX);

                // Records hold the already scaled height, so one nominal height requested on
                // graphics of different resolutions gives separate fonts; for example, 12 becomes
                // 12.5 at 96 dpi and 10 at 120 dpi.
                foreach (FontRecord fd in fontCache)
                    if (fd.name == font_name && fd.style == style && FTCompare.AlmostEqual(fd.height, fheight))
                        return fd.font;

                try
                {
                    Font create_font = new Font(font_name, (float)fheight, style);

                    FontRecord fd;
                    fd.font = create_font;
                    fd.style = style;
                    fd.name = font_name;
                    fd.height = fheight;

                    fontCache.Add(fd);

                    return create_font;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Zweck: Eventuelle Umwandlungen
        /// </summary>
        /// 
        public static Color _f25bb_(Color color)
        {
            // Maps a colour whose ARGB value equals Black, White, Red or Transparent to that named
            // colour. Color equality in .NET also compares whether a colour is named, so
            // FromArgb(255, 0, 0, 0) != Color.Black. After this call the two compare equal, which
            // lets GetPen's stock-pen checks and the pen and brush lists recognise such a colour.
            if (color.ToArgb() == Color.Black.ToArgb()) return Color.Black;
            if (color.ToArgb() == Color.White.ToArgb()) return Color.White;
            if (color.ToArgb() == Color.Red.ToArgb()) return Color.Red;
            if (color.ToArgb() == Color.Transparent.ToArgb()) return Color.Transparent;
            return color;
        }

        /// <summary>
        /// Zweck: Stiftbreiten mit etwas Vorrat
        /// </summary>
        /// 
        public static double[] thickness_list()
        {
            // Returns a new array on each call, so callers may change it. Each base width is
            // multiplied by 6; for example, 0.25 becomes 1.5 and 1.0 becomes 6, giving 15 entries
            // from 0 to 6.
            double[] th = { 0, 0.04, 0.05, 0.10, 0.15, 0.20, 0.25, 0.30, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0 };
            for (int ii = 0; ii < th.Length; ii++) th[ii] *= 6; // besser, es steht in einer Programmdefinitionsdatei
            return th;
        }

        /// <summary>
        /// Zweck: Liste der Stiftbreiten fuer Hardwarekatalog
        /// </summary>
        public static double[] CatalogThicknessList()
        {
            // Same scaling by 6 as thickness_list over 10 entries. It includes 0.08, which becomes
            // 0.48, and ends at 0.4, which becomes 2.4.
            double[] th = { 0, 0.04, 0.05, 0.08, 0.10, 0.15, 0.20, 0.25, 0.30, 0.4 };
            for (int ii = 0; ii < th.Length; ii++) th[ii] *= 6;
            return th;
        }

        /// <summary>
        /// Zweck: Standard Farbliste
        /// </summary>
        /// 
        public static Color[] _f25bd_()
        {
            // Builds a new array of 17 colours on each call: dark tones with 128 components,
            // silver, full-intensity colours and orange, then white and black last.
            return new Color[] {
                    System.Drawing.Color.FromArgb(128, 0, 0),
                    System.Drawing.Color.FromArgb(0, 128, 0), // Ersatz fuer dunkelgruen
                    System.Drawing.Color.FromArgb(0, 0, 128),
                    System.Drawing.Color.FromArgb(128, 128, 0),
                    System.Drawing.Color.FromArgb(128, 0, 128),
                    System.Drawing.Color.FromArgb(0, 128, 128),
                    System.Drawing.Color.FromArgb(128, 128, 128),
                    System.Drawing.Color.FromArgb(192, 192, 192),
                    System.Drawing.Color.FromArgb(255, 0, 0),
                    System.Drawing.Color.FromArgb(0, 255, 0),
                    System.Drawing.Color.FromArgb(0, 0, 255),
                    System.Drawing.Color.FromArgb(255, 255, 0),
                    System.Drawing.Color.FromArgb(255, 128, 0),
                    System.Drawing.Color.FromArgb(255, 0, 255),
                    System.Drawing.Color.FromArgb(0, 255, 255),
                    System.Drawing.Color.FromArgb(255, 255, 255),
                    System.Drawing.Color.FromArgb(0, 0, 0)
                };
        }


        /// <summary>
        /// Returns a pen for a colour, width and line style, shared wherever possible. The width is
        /// first raised to at least 0.1, then replaced by FixedPenWidth × zoom when a fixed width
        /// is set. Thin solid pens of some colours come from the system Pens class. Others are
        /// searched in penCache by colour, width × 100 truncated, style and fixed width, and a miss
        /// creates a pen and appends it. Returned pens are shared, so callers must not change or
        /// dispose them. zoom matters only when FixedPenWidth is positive.
        /// </summary>
        public static Pen GetPen(
                    double zoom,
                    System.Drawing.Color color,
                    double pen_width,
                    LineStyle style)
        {
            // For example, a pen_width of 0.05 is raised to 0.1; the overloads below pass 0, which
            // also becomes 0.1.
            float width = (float)(pen_width);

            if (width < 0.1) width = 0.1f;
            if (FixedPenWidth > 0) width = (float)(FixedPenWidth * zoom);

            // Stock pens from the Pens class belong to the system, cannot be changed and never
            // enter penCache, so DisposeResources does not touch them. The colour test uses ==, so
            // only named colours match: Color.FromArgb(0, 0, 0) is not taken as Black here unless
            // it first passed through _f25bb_.
            if (width <= 1F && style == LineStyle.STY_STDLINE)
            {
                if (color == System.Drawing.Color.Black) return Pens.Black;
                if (color == System.Drawing.Color.White) return Pens.White;
                if (color == System.Drawing.Color.DarkGray) return Pens.DarkGray;
                if (color == System.Drawing.Color.DarkRed) return Pens.DarkRed;
                if (color == System.Drawing.Color.Red) return Pens.Red;
                if (color == System.Drawing.Color.Orange) return Pens.Orange;
                if (color == System.Drawing.Color.Black) return Pens.Black;
            }

            // The list is searched only when FixedPenWidth is negative. With a positive fixed
            // width, every call creates a new pen, which is still appended below. At exactly 0,
            // neither the override nor the search applies.
            if (FixedPenWidth < 0)
            {
                foreach (PenRecord cd in penCache)
                {
                    // Widths are compared as width × 100 truncated to int, so 1.5 and 1.509 both
                    // give 150 and share one pen, while 2.0 gives 200.
                    if ((cd.color == color)
                        && (cd.width_x100 == (int)(width * 100))
                        && (cd.style == style)
                        && (cd.fixed_width_x100 == ((int)(FixedPenWidth * 100)))
                        )
                        return cd.pen;
                }
            }

            Pen cpen = new Pen(color, width);

            // Cap and join settings are applied only to pens wider than 1; thinner pens keep the
            // GDI+ defaults.
            if (width > 1F)
            {
                // The custom cap path runs 0.33 along the line, and GDI+ scales cap paths by the
                // pen width, so each line end reaches about a third of the width beyond the
                // endpoint with a flat stroke. MiterLimit 1.5 clips joins at sharp corners instead
                // of letting miters grow long.
                if (!_f2528_)
                {
                    cpen.LineJoin = LineJoin.MiterClipped;
                    cpen.MiterLimit = 1.5F;

                    cpen.EndCap = LineCap.Custom;
                    cpen.StartCap = LineCap.Custom;

                    GraphicsPath endGp = new GraphicsPath();
                    endGp.AddLine(new PointF(0, 0), new PointF(0, 0.33F));
                    CustomLineCap cap = new CustomLineCap(null, endGp);
                    cap.SetStrokeCaps(LineCap.Flat, LineCap.Flat);
                    cpen.CustomEndCap = cap;
                    cpen.CustomStartCap = cap;
                }
                else
                {
                    cpen.LineJoin = LineJoin.Round;
                    cpen.StartCap = LineCap.Round;
                    cpen.EndCap = LineCap.Round;
                }
            }

            // Dash styles use custom patterns whose entries GDI+ measures in multiples of the pen
            // width; for example, STY_DASH {12, 3} draws 12 widths on and 3 off. STY_DIAGONAL
            // draws no dashes and fills the stroke with a gradient instead.
            if (style != LineStyle.STY_STDLINE)
            {
                float[] pattern = null;

                switch (style)
                {
                    case LineStyle.STY_DOT: cpen.DashStyle = DashStyle.Custom;
                        pattern = new float[] { 3F, 3F };
                        break;
                    case LineStyle.STY_DASH: cpen.DashStyle = DashStyle.Custom;
                        pattern = new float[] { 12F, 3F };
                        break;
                    case LineStyle.STY_DASHDOT: cpen.DashStyle = DashStyle.Custom;
                        pattern = new float[] { 24F, 3F, 3F, 3F };
                        break;
                    // The gradient runs from the pen colour to light gray along the diagonal from
                    // (0, 0) to (10, 10), as converted by _f24ca_. LinearGradientBrush repeats it
                    // beyond that span, so the stroke shows repeating diagonal bands.
                    case LineStyle.STY_DIAGONAL:
                        {
                            PointF p1 = new PointD(0, 0)._f24ca_();
                            PointF p2 = new PointD(10, 10)._f24ca_();
                            LinearGradientBrush gradient = new LinearGradientBrush(p1, p2, color, Color.LightGray);
                            cpen.Brush = gradient;
                        }
                        break;
                }

                if (pattern != null)
                {
                    // For pens thinner than 1, each entry is multiplied by the width; for example,
                    // width 0.5 turns {3, 3} into {1.5, 1.5}.
                    if (width < 1)
                    {
                        try
                        {
                            for (int ii = 0; ii < pattern.Length; ii++)
                                pattern[ii] *= width;
                        }
                        catch { }
                    }

                    // With a fixed width, each entry is divided by width / pen_width. For example,
                    // fixed width 1 at zoom 2 with pen_width 4 gives width 2 and a ratio of 0.5,
                    // so {12, 3} becomes {24, 6}.
                    if (FixedPenWidth > 0)
                    {
                        try
                        {
                            for (int ii = 0; ii < pattern.Length; ii++)
                                pattern[ii] /= (float)(width / pen_width);
                        }
                        catch { }
                    }

                    cpen.DashPattern = pattern;
                }
            }

            // The record keeps the width after raising and override, so later lookups match the
            // width the pen was actually made with, not the requested pen_width.
            PenRecord cdb;
            cdb.pen = cpen;
            cdb.color = color;
            cdb.width_x100 = (int)(100 * width);
            cdb.fixed_width_x100 = (int)(100 * FixedPenWidth);
            cdb.style = style;

            penCache.Add(cdb);

            return cpen;
        }

        /// <summary>
        /// Zoom 1 and pen width 0, which GetPen raises to 0.1, so named colours such as Black come
        /// back as the stock thin pens.
        /// </summary>
        public static Pen GetPen(System.Drawing.Color color)
        {
            return GetPen(1, color, 0, LineStyle.STY_STDLINE);
        }

        /// <summary>
        /// Zoom 1; the zoom matters only when FixedPenWidth is positive.
        /// </summary>
        public static Pen GetPen(
            System.Drawing.Color color,
            double width,
            LineStyle style)
        {
            return GetPen(1, color, width, style);
        }

        public static Pen GetPen(System.Drawing.Color color, double width)
        {
            return GetPen(1, color, width, LineStyle.STY_STDLINE);
        }

        /// <summary>
        /// Width 0 becomes 0.1, so a pattern from this overload is scaled by 0.1; for example,
        /// STY_DOT {3, 3} becomes {0.3, 0.3}.
        /// </summary>
        public static Pen GetPen(System.Drawing.Color color, LineStyle style)
        {
            return GetPen(1, color, 0, style);
        }

        /// <summary>
        /// Zweck: Funktion zur globalen Verwaltung von Pinsel
        /// </summary>
        /// 
        public static SolidBrush _f25c0_(System.Drawing.Color color)
        {
            // Returns a shared brush for a colour. Black and White give the stock brushes by
            // named-colour comparison; other colours are found by a linear search of brushCache,
            // and a miss creates a brush and appends it. Because equality includes the named flag,
            // Color.Red and FromArgb(255, 0, 0) get separate brushes unless passed through
            // _f25bb_. Callers must not dispose the result.
            if (color == System.Drawing.Color.Black) return (SolidBrush)Brushes.Black;
            if (color == System.Drawing.Color.White) return (SolidBrush)Brushes.White;

            foreach (BrushRecord cd in brushCache)
                if (cd.color == color) return cd.brush;

            SolidBrush cbrush = new SolidBrush(color);

            BrushRecord cdb;
            cdb.brush = cbrush;
            cdb.color = color;

            brushCache.Add(cdb);

            return cbrush;
        }

        /// <summary>
        /// Zweck: Funktion zur globalen Verwaltung von Stiften
        /// </summary>
        public static void DisposeResources()
        {
            // Disposes every cached pen, brush and font, so any instance handed out earlier
            // becomes unusable and must be fetched again. Stock pens and brushes and the static
            // fields above are untouched. fileCache records are only removed from the list, not
            // deleted; once nothing else refers to them, their finalizers handle the temp files.
            // GC.Collect requests a collection but does not wait for finalizers to run.
            foreach (PenRecord r in penCache) { r.pen.Dispose(); }

            penCache.Clear();

            foreach (BrushRecord r in brushCache) { r.brush.Dispose(); }

            brushCache.Clear();

            foreach (FontRecord r in fontCache) { r.font.Dispose(); }

            fontCache.Clear();

            fileCache.Clear();

            System.GC.Collect();
        }

        /// <summary>
        /// Tracks one file name in fileCache. While listed, the record stays reachable, so its
        /// finalizer can run only after the record leaves the list (for example through
        /// DisposeResources) and no other reference remains. It then removes itself from the list
        /// and deletes the file if it exists below the temp folder.
        /// </summary>
        public class _c121_
        {
            public string file_name;

            public _c121_(string file)
            {
                this.file_name = file;
            }

            /// <summary>
            /// Everything is wrapped in a try because an exception escaping a finalizer ends the
            /// process.
            /// </summary>
            ~_c121_()
            {
                try
                {
                    fileCache.Remove(this);
                    // StartsWith here is case-sensitive, so a file whose path spells the temp
                    // folder with different letter case is kept, as is any file outside the temp
                    // folder.
                    if (System.IO.File.Exists(this.file_name) && this.file_name.StartsWith(System.IO.Path.GetTempPath())) System.IO.File.Delete(this.file_name);
                }
                catch { }
            }
        }

        /// <summary>
        /// Zweck: Funktion zur Verwaltung der Filedatenbank
        /// </summary>
        /// 
        public static _c121_ _f25c3_(string file_name, bool create)
        {
            // The list is scanned twice, first for equal names and then with FTCompare._f2fc1_, so
            // an exact match wins over a looser one. With create false, a miss returns null
            // instead of adding a record.
            foreach (_c121_ cd in fileCache)
                if (file_name == cd.file_name) return cd;

            foreach (_c121_ cd in fileCache)
                if (FTCompare._f2fc1_(file_name, cd.file_name)) return cd;

            if (!create) return null;

            _c121_ record = new _c121_(file_name);
            fileCache.Add(record);
            return record;
        }

        /// <summary>
        /// Returns the first record whose file FTCompare._f2fc4_ matches against the bytes, or
        /// null; it never adds a record.
        /// </summary>
        public static _c121_ _f25c3_(byte[] bytes)
        {
            foreach (_c121_ cd in fileCache)
                if (FTCompare._f2fc4_(bytes, cd.file_name)) return cd;

            return null;
        }

        public static void WriteLogLine(string str)
        {
        }

#pragma warning disable 0618
        /// <summary>
        /// Clones the first component of term_circ whose _f2ad8_ is positive, sets its extent to be
        /// at least as tall as wide, names a connector "A" and returns the clone. Returns null when
        /// term_circ is null or empty, no component matches, or anything throws.
        /// </summary>
        public static FTComponent _f24ee_(FTCircuit term_circ)
        {
            try
            {
                if ((term_circ != null) && (term_circ.Components != null) && (term_circ.Components.Count > 0))
                {
                    if (term_circ.Components != null && term_circ.Components.Count > 0)
                        foreach (FTComponent comp in term_circ.Components)
                            if (comp._f2ad8_ > 0)
                            {
                                FTComponent clone = comp.Clone(true, true, true);

                                {
   
                                    double width = clone.GraphProps.extent.Width;
                                    double height = clone.GraphProps.extent.Height;
                                    // A clone wider than tall has layer 0 rotated by 270 and its
                                    // extent swapped; for example, 20 × 10 becomes 10 × 20. Only
                                    // layer 0 is rotated.
                                    if (width > height)
                                    {
                                        clone.GraphProps.Layers[0]._f289c_(270);
                                        clone.GraphProps.extent.Width = height;
                                        clone.GraphProps.extent.Height = width;
                                    }
                                }

                                SetTerminalConnectorName(clone);

                                return clone;
                            }
                }
            }
            catch
            {
            }

            return null;
        }
#pragma warning restore 0618

#pragma warning disable 0618
        /// <summary>
        /// For the first component of term_circ with a positive _f2ad8_, builds one new component
        /// per entry of term_circ._f207e_ and returns them as an array. Returns null when no such
        /// component has an orientation list to use or when the outer code throws. An orientation
        /// whose build throws is left out, so the array can be shorter than the list.
        /// </summary>
        public static FTComponent[] GetTerminalComponents(FTCircuit term_circ)
        {
            try
            {
                if ((term_circ != null) && (term_circ.Components != null) && (term_circ.Components.Count > 0))
                {
                    if (term_circ.Components != null && term_circ.Components.Count > 0)
                        foreach (FTComponent comp in term_circ.Components)
                            if (comp._f2ad8_ > 0)
                            {
                                List<FTComponent> list = new List<FTComponent>();

                                FTComponent cloned_comp = comp.Clone(true, true, true);

                                if (term_circ._f207e_ != null)
                                {
                                    foreach (FTCircuit._cf2_ orientation in term_circ._f207e_)
                                    {
                                        try
                                        {
                                            FTComponent clone = new FTComponent(FTObject.ObjectType.Component);

                                            clone.DKI.sym_name = orientation.description;

                                            List<FTComponent.ComponentGraphics.GraphicsLayer> layers = new List<FTComponent.ComponentGraphics.GraphicsLayer>();

                                            foreach (FTCircuit._cf2_._cf3_ layer_sym in orientation._f207d_)
                                            {
                                                // Each layer reference of the orientation picks a
                                                // layer of the source component by _f207a_, and
                                                // references without a match are left out. The match
                                                // is cloned so that the placement calls below change
                                                // the copy and not the source, and it is made
                                                // visible whatever its state in the source.
                                                FTComponent.ComponentGraphics.GraphicsLayer layer
                                                    = comp.GraphProps._f274a_(layer_sym._f207a_);

                                                if (layer != null)
                                                {
                                                    FTComponent.ComponentGraphics.GraphicsLayer
                                                        tlayer = layer.Clone(true, true);

                                                    tlayer.visible = true;
                                                    layers.Add(tlayer);

                                                    tlayer._f289b_(layer_sym._f0_, layer_sym._f1_, false, true);
                                                    tlayer._f289c_(layer_sym.rotation);
                                                    tlayer._f2855_(layer_sym._f3dc_, layer_sym._f3dd_);
                                                }
                                            }

                                            clone.GraphProps.Layers = layers.ToArray();

                                            // The extent comes from the real extent of the placed
                                            // layers, so it reflects their offsets and rotation
                                            // rather than the source component's extent.
                                            RectangleD rect = clone.GraphProps.GetRealExtent();


                                            double width  = rect.Width;
                                            double height = rect.Height;

                                            clone.GraphProps.extent = new SizeD(width, height);

                                            SetTerminalConnectorName(clone);

                                            list.Add(clone);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    return list.ToArray();
                                }
                            }
                }
            }
            catch
            {
            }

            return null;
        }
#pragma warning restore 0618

        /// <summary>
        /// Gives the name "A" to the pneumatic connector with the smallest X of _f2af3_; when two
        /// share that X, the first found keeps it. Without pneumatic connectors, the connector
        /// returned by _f2adb_() gets the name instead. Exceptions are swallowed.
        /// </summary>
        private static void SetTerminalConnectorName(FTComponent term_comp)
        {
            try
            {
                double min_x = Double.MaxValue;
                FTConnector min_con = null;

                foreach (FTConnector con in term_comp)
                    if (con._f1d51_ == FTObject.MediumType.Pneumatic)
                    {
                        double x = con.GraphProps._f2af3_.X;

                        if (x < min_x)
                        {
                            min_x = x;
                            min_con = con;
                        }
                    }

                if (min_con != null)
                    min_con._f2b08_ = "A";
                else
                    term_comp._f2adb_()._f2b08_ = "A";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Prueft, ob eine Funktion freigeschaltet ist.
        /// </summary>
        public static bool _f24ff_(_f24f9_ feature)
        {
            // (feature & X) == feature holds when feature is X or None, so None is reported as
            // disabled by the first test. Six flags return false here and ExportPDFLinks returns
            // PdfLinksEnabled, all before EnabledFeatures is consulted. A combined request such as
            // Tables | DrawingFrameEditor matches none of these single tests and falls through to
            // the final check, which needs every requested bit set in EnabledFeatures.
            if ((feature & _f24f9_.DrawingFrameEditor) == feature) return false;
            if ((feature & _f24f9_.NewFunctionalDiagramEditor) == feature) return false;
            if ((feature & _f24f9_.ExportPDFLinks) == feature) return PdfLinksEnabled;
            if ((feature & _f24f9_.RenumberProjectDesignations) == feature) return false;
            if ((feature & _f24f9_.FlexList) == feature) return false;
            if ((feature & _f24f9_.ObjectBrowser) == feature) return false;
            if ((feature & _f24f9_.FluidDrawV6) == feature) return false;
            return (EnabledFeatures & feature) == feature;
        }

        public static bool _f2500_(_f24f9_ feature)
        {
            return false;
        }

        public static bool IsMenuEnabled(MenuGroups group)
        {
            return true;
        }

        /// <summary>
        /// The substitutions run in this order, so a "4" produced by the "q" step is not turned
        /// into "-" again, while a "4" in the stored text becomes "-".
        /// </summary>
        public static string AppId
        {
            get
            {
                return encoded_app_id.Replace("4", "-").Replace("q", "4").Replace("t", "5").Replace("w", "b");
            }
        }

        /// <summary>
        /// The folder properties combine ProgramDirectory with a fixed subfolder name. Path.Combine
        /// throws ArgumentNullException while ProgramDirectory is null, so it must be set first.
        /// This "bin" folder is also the base of PpvDirectory and of the help file search in
        /// OpenHelp.
        /// </summary>
        public static string YanosDir
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "bin"); }
        }

        public static string EnhanceDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "Enhance"); }
        }

        public static string PpvDirectory
        {
            get { return System.IO.Path.Combine(YanosDir, "ppv"); }
        }

        public static string ImageDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "img"); }
        }

        public static string _f1fc2_
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "db"); }
        }

        public static string _f257a_
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "dida"); }
        }

        public static string PpxDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "ppx"); }
        }

        public static string ShwDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "shw"); }
        }

        public static string CircDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "circ"); }
        }

        public static string _f257e_
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "tpl"); }
        }

        public static string _f257f_
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "kb"); }
        }

        public static string SoundDirectory
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "snd"); }
        }

        /// <summary> Root of the program's data files (the folder the other data folders lie in). </summary>
        public static string DataPath
        {
            get { return ProgramDirectory; }
        }

        public static string _f2581_
        {
            get { return System.IO.Path.Combine(ProgramDirectory, "Extensions"); }
        }

        public static bool _f2587_(string lang)
        {
            // Only the exact, case-sensitive code "AR" counts;
            // TranslateControls(ToolStripItemCollection) sets items right-to-left from it.
            return lang == "AR";
        }

        /// <summary> Gzip-compressed UTF-8 bytes of a text, as Base64 text. </summary>
        public static string ZipBase64(string str)
        {
            // A null input returns null. leaveOpen true keeps the MemoryStream usable after the
            // GZipStream is disposed, and disposing the GZipStream first writes the remaining
            // compressed data and trailer, so ToArray sees the complete output.
            if (str == null) return null;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress, true))
                    gzip.Write(data, 0, data.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary> A graphics of the given resolution (dots per inch), to create bitmaps with that resolution. </summary>
        public static Graphics GetResolutionGraphics(int dpi)
        {
            // The 1 × 1 bitmap is the drawing target of the returned Graphics and is not kept
            // anywhere else; the Graphics draws into it for as long as it is used.
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetResolution(dpi, dpi);
            return Graphics.FromImage(bmp);
        }

        /// <summary>
        /// With the flag set, a null label throws NullReferenceException; upper-casing follows the
        /// current culture.
        /// </summary>
        public static string _f202b_(string label)
        {
            if (_f252e_) return label.ToUpper();
            return label;
        }

        /// <summary>
        /// Zweck: Oeffnet eine Datei oder die gleichnamige eingebettete Ressource.
        /// </summary>
        public static Stream _f2589_(string file_name)
        {
            // Opens file_name for reading when it exists on disk. Otherwise it looks for an
            // embedded resource named after the part of the path that follows ProgramDirectory, so
            // file_name is expected to start with ProgramDirectory. The caller owns and closes the
            // returned stream.
            if (File.Exists(file_name))
                return new FileStream(file_name, FileMode.Open, FileAccess.Read);

            try
            {
                // A name shorter than ProgramDirectory makes Substring throw, and a missing
                // resource gives a null stream that the GZipStream constructor rejects; both cases
                // end in the catch and return null.
                string resource = file_name.Substring(ProgramDirectory.Length) + ".db";

                if (!resource.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    resource = Path.DirectorySeparatorChar + resource;

                Assembly assembly = Assembly.GetExecutingAssembly();
                // The resource name is the path below BaseDirectory with ".db" appended, prefixed
                // with "GalriVia" and with separators turned into dots, e.g.
                // BaseDirectory\tpl\a.txt becomes "GalriVia.tpl.a.txt.db". It is read as a gzip
                // stream.
                Stream stream = assembly.GetManifestResourceStream("GalriVia" + resource.Replace(Path.DirectorySeparatorChar, '.'));

                return new GZipStream(stream, CompressionMode.Decompress);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Zweck: Liest die Zeilen einer Seitenvorlage.
        /// </summary>
        public static string[] _f258b_(string file_name)
        {
            // Returns the lines of a page template. The name is lower-cased first, so cache keys
            // ignore case. A file on disk is read on every call and not cached; only content from
            // embedded resources is stored in TemplateFiles. The cached array itself is returned,
            // so a caller that changes it changes it for later calls too. Returns null for empty
            // names, missing files and read failures.
            if (string.IsNullOrEmpty(file_name)) return null;

            lock (TemplateFiles)
            {
                file_name = file_name.ToLower();

                if (TemplateFiles.ContainsKey(file_name)) return TemplateFiles[file_name];

                if (File.Exists(file_name)) return File.ReadAllLines(file_name);

                try
                {
                    using (Stream stream = _f2589_(file_name))
                    {
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                List<string> lines = new List<string>();
                                string line;

                                while ((line = reader.ReadLine()) != null)
                                    lines.Add(line);

                                reader.Close();
                                stream.Close();

                                string[] result = lines.ToArray();
                                TemplateFiles.Add(file_name, result);
                                return result;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Zweck: Liest den Inhalt einer Seitenvorlage als Bytes.
        /// </summary>
        public static byte[] ReadTemplateBytes(string file_name)
        {
            // Reads a template's bytes from disk, or otherwise from the embedded resource through
            // _f2589_. Unlike _f258b_, the name is not lower-cased and nothing is cached; the
            // TemplateFiles lock only serialises access.
            if (string.IsNullOrEmpty(file_name)) return null;

            lock (TemplateFiles)
            {
                if (File.Exists(file_name)) return File.ReadAllBytes(file_name);

                try
                {
                    using (Stream stream = _f2589_(file_name))
                    {
                        if (stream != null)
                        {
                            using (BinaryReader reader = new BinaryReader(stream))
                            {
                                // Reads at most 2,000,000 bytes; longer content is cut off at that
                                // length without notice.
                                return reader.ReadBytes(2000000);
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Reads an XML translation table into one LanguageColumn per language column, keyed by
        /// column name. The file goes through DataSet.ReadXml with DTDs ignored and no XML
        /// resolver, so no external entities or schemas are fetched. The table named
        /// FTConst._f2f56_ must have a key column FTConst._f2f57_, and every other column becomes a
        /// language. Returns null when custom languages are off, the file is missing, the key
        /// column is absent, or reading throws.
        /// </summary>
        private static Dictionary<string, LanguageColumn> LoadTranslationTableFile(string file_name)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            Dictionary<string, LanguageColumn> tables = null;

            try
            {
                if (!string.IsNullOrEmpty(file_name) && File.Exists(file_name))
                {
                    DataSet ds = new DataSet();

                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;

                    using (XmlReader xml_reader = XmlReader.Create(file_name, settings))
                        ds.ReadXml(xml_reader, XmlReadMode.Auto);

                    DataTable dt = ds.Tables[FTConst._f2f56_];

                    tables = new Dictionary<string, LanguageColumn>(dt.Columns.Count - 1);

                    if (dt != null && dt.Columns.Contains(FTConst._f2f57_))
                    {
                        int key_col = -1;
                        // One slot per non-key column, which presumes the key column is one of the
                        // table's columns.
                        int[] lang_cols = new int[dt.Columns.Count - 1];
                        int idx = 0;

                        foreach (DataColumn col in dt.Columns)
                            if (col.ColumnName == FTConst._f2f57_)
                                key_col = col.Ordinal;
                            else
                            {
                                lang_cols[idx++] = col.Ordinal;
                                tables[col.ColumnName] = new LanguageColumn(dt.Rows.Count);
                                tables[col.ColumnName].source_file = file_name;
                                tables[col.ColumnName].lang = col.ColumnName;
                            }

                        if (key_col < 0) return null;

                        for (int ii = 0; ii < lang_cols.Length; ii++)
                        {
                            int col_idx = lang_cols[ii];
                            string lang = dt.Columns[col_idx].ToString();
                            LanguageColumn table = tables[lang];

                            foreach (DataRow row in dt.Rows)
                            {
                                string text = row[col_idx].ToString();

                                // An empty cell is stored as its key followed by a tab; for
                                // example, a row with key "~Open" and an empty cell stores
                                // "~Open\t". This way every row yields a non-empty entry in every
                                // language column.
                                if (string.IsNullOrEmpty(text))
                                    text = row[key_col].ToString() + "\t";

                                // Rows with the same key overwrite each other, so the last row
                                // wins.
                                table.Translations[row[key_col].ToString()] = text;
                            }
                        }
                    }
                }
            }
            catch
            {
                tables = null;
            }

            return tables;
        }

        /// <summary>
        /// Runs on a watcher thread when a file of a watched folder and extension is written.
        /// Removing the cached tables under the TranslationFiles lock makes the next
        /// GetTranslationTableFile call load the file again. Only an entry whose key equals the
        /// lower-cased full path is removed.
        /// </summary>
        private static void OnTranslationFileChanged(object sender, FileSystemEventArgs e)
        {
            lock (TranslationFiles)
            {
                try
                {
                    string key = e.FullPath.ToLower();

                    if (TranslationFiles.ContainsKey(key))
                        TranslationFiles.Remove(key);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the parsed tables of a translation file from TranslationFiles, or loads and
        /// caches them. When no file exists at table_file and local_path is given, the same file
        /// name is looked up in local_path's folder instead; for example, C:\Data\t.xml with local
        /// path D:\Prj\plan.dat gives D:\Prj\t.xml. After a load, a watcher is added for the file's
        /// folder and extension unless one exists, so edits to the file clear its cache entry.
        /// </summary>
        private static Dictionary<string, LanguageColumn> GetTranslationTableFile(string table_file, string local_path)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            if (string.IsNullOrEmpty(table_file)) return null;

            Dictionary<string, LanguageColumn> tables = null;

            lock (TranslationFiles)
            {
                try
                {
                    string key = table_file.ToLower();

                    if (TranslationFiles.ContainsKey(key))
                        tables = TranslationFiles[key];
                    else
                    {
                        if (local_path != null && !File.Exists(table_file))
                        {
                            table_file = Path.Combine(Path.GetDirectoryName(local_path), Path.GetFileName(table_file));
                            // The cache key follows the replaced path, so the tables are stored
                            // under the file that was actually loaded.
                            key = table_file.ToLower();
                        }

                        tables = LoadTranslationTableFile(table_file);

                        // Failed loads are not cached, so each call tries the file again.
                        if (tables != null)
                            TranslationFiles[key] = tables;

                        if (File.Exists(table_file))
                        {
                            string dir = Path.GetDirectoryName(table_file).ToLower();
                            string filter = "*" + Path.GetExtension(table_file).ToLower();
                            string watch_key = Path.Combine(dir, filter);

                            // watch_key combines folder and extension filter, for example
                            // "d:\prj\*.xml", so a folder already watched for that extension gets
                            // no second watcher.
                            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir) && !fwatchers.ContainsKey(watch_key))
                            {
                                FileSystemWatcher watcher = new FileSystemWatcher(dir, filter);

                                if (watcher != null)
                                {
                                    // Only LastWrite changes raise Changed, and only Changed is
                                    // handled, so renaming or deleting the file does not clear its
                                    // cache entry.
                                    watcher.NotifyFilter = NotifyFilters.LastWrite;
                                    watcher.Changed += new FileSystemEventHandler(OnTranslationFileChanged);
                                    watcher.EnableRaisingEvents = true;
                                    fwatchers.Add(watch_key, watcher);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    tables = null;
                }
            }

            return tables;
        }

        public static string[] GetTranslationLanguages(string table_file)
        {
            // Without a local path there is no fallback to the drawing's folder.
            return GetTranslationLanguages(table_file, null);
        }

        /// <summary>
        /// Returns the language column names of the table file in the order the dictionary
        /// enumerates them. Returns null when custom languages are off, the file gives no tables,
        /// or there are no language columns.
        /// </summary>
        public static string[] GetTranslationLanguages(string table_file, string lacal_path)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                Dictionary<string, LanguageColumn> tables = GetTranslationTableFile(table_file, lacal_path);

                if (tables != null && tables.Keys.Count > 0)
                {
                    string[] langs = new string[tables.Keys.Count];
                    tables.Keys.CopyTo(langs, 0);
                    return langs;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Builds the entries of a language choice from a table file: first one for the key column,
        /// then one per language column. Each language's ident is taken from descriptions by
        /// matching _f1fc4_, and falls back to the language name itself. Returns null when custom
        /// languages are off, the file has no languages, or anything throws, for example on a null
        /// descriptions array.
        /// </summary>
        public static DkiDatabase.LanguageEntry[] _f2593_(string table_file, DkiDatabase.LanguageEntry[] descriptions)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                List<DkiDatabase.LanguageEntry> list = new List<DkiDatabase.LanguageEntry>();

                string[] langs = GetTranslationLanguages(table_file);

                if (langs != null && langs.Length > 0)
                {
                    Dictionary<string, string> idents = new Dictionary<string, string>(descriptions.Length);

                    // When descriptions share a _f1fc4_ value, the last one's ident wins.
                    foreach (DkiDatabase.LanguageEntry desc in descriptions)
                        idents[desc._f1fc4_] = desc.ident;

                    DkiDatabase.LanguageEntry key_entry = new DkiDatabase.LanguageEntry();
                    key_entry._f1fc4_ = key_entry.ident = FTConst._f2f57_;
                    key_entry._f1fc5_ = TransProg(FTConst._f2f57_);
                    list.Add(key_entry);

                    foreach (string lang in langs)
                    {
                        DkiDatabase.LanguageEntry entry = new DkiDatabase.LanguageEntry();
                        entry._f1fc4_ = lang;
                        entry.ident = idents.ContainsKey(lang) ? idents[lang] : lang;

                        string text = TransProg(entry._f1fc4_);
                        string lang_text = TranslateToLanguage(entry._f1fc4_, entry.ident);

                        // The display text is the program translation of the language name,
                        // followed by " - " and its translation into that language when the two
                        // differ. For example, texts "A" and "B" give "A - B", and two texts "A"
                        // give just "A".
                        if (text == lang_text)
                            entry._f1fc5_ = text;
                        else
                            entry._f1fc5_ = text + " - " + lang_text;

                        list.Add(entry);
                    }

                    return list.ToArray();
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// The table file and language come from the circuit and project, and a component whose
        /// text box sets _f110d_ overrides the language. When the project is a directory and its
        /// tree contains the circuit, the project file replaces the circuit file as the base for
        /// the folder fallback. Any exception, for example from a null circ, returns null.
        /// </summary>
        public static LanguageColumn GetLanguageColumn(FTComponent comp, FTCircuit circ, FTProject prj)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                string table_file = circ._f2128_(prj);
                string lang = circ._f2129_(prj);

                if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f110d_ != null)
                    lang = comp.GraphProps.text_box._f110d_;

                string local_path = circ.file_name;

                if (prj != null && prj.ProjectTree != null && prj.project_is_directory && prj.ProjectTree._f20a1_(circ))
                    local_path = prj.file_name;

                return GetLanguageColumn(table_file, lang, local_path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same as the component overload, without the text box override.
        /// </summary>
        public static LanguageColumn GetLanguageColumn(FTCircuit circ, FTProject prj)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                string table_file = circ._f2128_(prj);
                string lang = circ._f2129_(prj);
                string local_path = circ.file_name;

                if (prj != null && prj.ProjectTree != null && prj.project_is_directory && prj.ProjectTree._f20a1_(circ))
                    local_path = prj.file_name;

                return GetLanguageColumn(table_file, lang, local_path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Here the project file becomes the base whenever the project has a tree, without the
        /// directory and membership checks of the circuit overloads.
        /// </summary>
        public static LanguageColumn GetLanguageColumn(FTTreeNode node, FTProject prj)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                string table_file = node._f326b_();
                string lang = node._f326c_();
                string local_path = node.file_name;

                if (prj != null && prj.ProjectTree != null)
                    local_path = prj.file_name;

                return GetLanguageColumn(table_file, lang, local_path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary> The translation table file that belongs to a circuit or project (whether or not it could be loaded). </summary>
        public class TranslationFileInformation
        {
            public string table_file;
            public string lang;
        }

        /// <summary>
        /// The translation table file named by the circuit or its project, when there is one; a
        /// file that gives no table for the language (GetLanguageColumn) is written to the log as a warning.
        /// Null when custom languages are off or no table file is named.
        /// </summary>
        public static TranslationFileInformation SearchForTranslationTableFileForProjectSetWarning(FTCircuit circ, FTProject prj)
        {
            // The GetLanguageColumn call serves only to decide whether to log the warning; its
            // table is not returned.
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;
            try
            {
                TranslationFileInformation info = new TranslationFileInformation();
                info.table_file = circ._f2128_(prj);
                info.lang = circ._f2129_(prj);
                if (string.IsNullOrEmpty(info.table_file)) return null;
                if (GetLanguageColumn(circ, prj) == null)
                    WriteLogLine("Translation table " + info.table_file + " (" + info.lang + ") could not be loaded.");
                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the cached LanguageColumn for lang from the table file. It is the same object on
        /// each call until the file is reloaded, so changes to it are seen by every caller.
        /// Language names are compared case-sensitively with the column names. Returns null when
        /// either argument is empty, the file gives no tables, or lang is not a column.
        /// </summary>
        public static LanguageColumn GetLanguageColumn(string table_file, string lang, string local_path)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            LanguageColumn table = null;

            if (!string.IsNullOrEmpty(table_file) && !string.IsNullOrEmpty(lang))
            {
                try
                {
                    Dictionary<string, LanguageColumn> tables = GetTranslationTableFile(table_file, local_path);

                    if (tables != null && tables.ContainsKey(lang))
                        table = tables[lang];
                }
                catch
                {
                    table = null;
                }
            }

            return table;
        }

        /// <summary>
        /// Collects the table file's ids, choosing the base path the same way as
        /// GetLanguageColumn(circ, prj).
        /// </summary>
        public static TranslationIds _f2596_(FTCircuit circ, FTProject prj)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                string table_file = circ._f2128_(prj);
                string local_path = circ.file_name;

                if (prj != null && prj.ProjectTree != null && prj.project_is_directory && prj.ProjectTree._f20a1_(circ))
                    local_path = prj.file_name;

                return _f2596_(table_file, local_path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Node variant; the project file is the base whenever the project has a tree.
        /// </summary>
        public static TranslationIds _f2596_(FTTreeNode node, FTProject prj)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            try
            {
                string table_file = node._f326b_();
                string local_path = node.file_name;

                if (prj != null && prj.ProjectTree != null)
                    local_path = prj.file_name;

                return _f2596_(table_file, local_path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the ids of a table file together with its path, read from the first language
        /// column only. LoadTranslationTableFile adds every row key to every column, so all columns
        /// hold the same ids. Returns null when custom languages are off, table_file is empty, the
        /// file gives no tables, or reading throws.
        /// </summary>
        public static TranslationIds _f2596_(string table_file, string local_path)
        {
            if (!_f24ff_(_f24f9_.CustomLanguages)) return null;

            TranslationIds result = null;

            if (!string.IsNullOrEmpty(table_file))
            {
                try
                {
                    Dictionary<string, LanguageColumn> tables = GetTranslationTableFile(table_file, local_path);

                    if (tables != null && tables.Count > 0)
                    {
                        result = new TranslationIds();

                        foreach (string lang in tables.Keys)
                        {
                            result.source_file = tables[lang].source_file;

                            foreach (string id in tables[lang].Translations.Keys)
                                result.ids.Add(id);

                            break;
                        }
                    }
                }
                catch
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Opens the help file for the program language in YanosDir, or the fixed fallback file
        /// when that is missing; in the fallback case help_mapping is switched to help_mapping_enus
        /// and stays switched for later calls. The anchor argument is not read here.
        /// </summary>
        private static void OpenHelp(System.Windows.Forms.Control parent, int id, string anchor)
        {
            try
            {
                string help_path = SharedResources.GetHelpFileName();

                string help_file = Path.Combine(YanosDir, help_path);

                if (!File.Exists(help_file))
                {
                    help_file = Path.Combine(YanosDir, "FluidDrawENGB.chm");

                    help_mapping = help_mapping_enus;
                }

                bool copy_to_tmp = false;

                try
                {
                    // A path that starts with a separator, such as \\server\share\..., is tested
                    // as a URI for UNC form; other paths are tested through the drive type of
                    // their root. Any exception during these tests also selects copying.
                    if (YanosDir.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        Uri uri = new Uri(YanosDir);
                        if (uri.IsUnc) copy_to_tmp = true;
                    }

                    if (!copy_to_tmp)
                    {
                        DriveInfo driveInfo = new DriveInfo(Directory.GetDirectoryRoot(YanosDir));
                        if (driveInfo.DriveType == DriveType.Network) copy_to_tmp = true;
                    }
                }
                catch
                {
                    copy_to_tmp = true;
                }

                if (copy_to_tmp)
                {
                    // The copy is named after GetHelpFileName even when the fallback file was
                    // chosen. If copying fails, the temp path is still used.
                    string dst = Path.Combine(Path.GetTempPath(), help_path);

                    try
                    {
                        File.Copy(help_file, dst, true);
                    }
                    catch
                    {
                    }

                    help_file = dst;
                }

                // id selects the view: 0 shows the contents, -1 the index, -2 the search page, and
                // any other value the page "fd_" + id + ".htm"; for example, 1234 gives
                // fd_1234.htm.
                if (id == 0)
                    System.Windows.Forms.Help.ShowHelp(parent, help_file, System.Windows.Forms.HelpNavigator.TableOfContents);
                else if (id == -1)
                    System.Windows.Forms.Help.ShowHelp(parent, help_file, System.Windows.Forms.HelpNavigator.Index);
                else if (id == -2)
                    System.Windows.Forms.Help.ShowHelp(parent, help_file, System.Windows.Forms.HelpNavigator.Find, string.Empty);
                else
                {
                    System.Windows.Forms.Help.ShowHelp(parent, help_file, "fd_" + id.ToString() + ".htm");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks the key up in help_mapping. A positive topic id opens that page, and with
        /// open_default a missing key opens the contents (id 0). Returns true only when a topic was
        /// found; for example, an unknown key with open_default true opens the contents and returns
        /// false. A null key makes ContainsKey throw, which is caught, and the method returns
        /// false.
        /// </summary>
        public static bool OpenHelp(System.Windows.Forms.Control parent, string key, bool open_default)
        {
            int id = 0;

            try
            {
                if (help_mapping != null)
                {
                    if (help_mapping.ContainsKey(key))
                        id = help_mapping[key];
                }

                if(id > 0 || open_default)
                    OpenHelp(parent, id, open_default ? null : key);
            }
            catch
            {
            }

            return id > 0;
        }

        /// <summary>
        /// Same lookup as OpenHelp without opening anything; returns false for a null key or when
        /// help_mapping is null.
        /// </summary>
        public static bool HasHelp(string key)
        {
            int id = 0;
            try
            {
                if (help_mapping != null)
                {
                    if (help_mapping.ContainsKey(key))
                        id = help_mapping[key];
                }
            }
            catch
            {
            }

            return id > 0;
        }

        public static bool OpenHelp(System.Windows.Forms.Control parent, string key)
        {
            // open_default is true, so unknown keys open the contents.
            return OpenHelp(parent, key, true);
        }

        public static void OpenHelp(System.Windows.Forms.Control parent, int id)
        {
            OpenHelp(parent, id, null);
        }

        /// <summary>
        /// When UseHelpButton is set, moves help from a button inside the dialog to the caption
        /// bar. When ModelessDialogs is off, gives the form a dialog border and hides its Apply
        /// button. Buttons count as one row when they share help_button's Top. The form handle is
        /// stored last, outside the try, and reading Handle creates it if it does not exist yet.
        /// </summary>
        public static void ReplaceHelpButton(System.Windows.Forms.Form form, System.Windows.Forms.Button help_button, System.ComponentModel.CancelEventHandler HelpButtonClicked)
        {
            try
            {
                if (UseHelpButton)
                {
                    // Windows Forms shows the caption help button only when both MinimizeBox and
                    // MaximizeBox are false, which is why both are switched off below;
                    // FixedToolWindow borders are changed to FixedSingle first.
                    if (form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedToolWindow)
                        form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

                    form.MinimizeBox = false;
                    form.MaximizeBox = false;


                    form.HelpButton = true;
                    // The handler is added on each call, so calling this twice on one form runs it
                    // twice per caption help click.
                    form.HelpButtonClicked += HelpButtonClicked.Invoke;


                    // dx is the button's width plus its horizontal margins; for example, width 75
                    // with margins 3 and 3 gives 81. Every button in the row, the hidden one
                    // included, then moves 81 to the right.
                    int dx = help_button.Width + help_button.Margin.Left + help_button.Margin.Right;


                    help_button.Visible = false;

                    foreach (System.Windows.Forms.Control control in help_button.Parent.Controls)
                        if ((control is System.Windows.Forms.Button) && (control.Top == help_button.Top))
                            control.Left = control.Left + dx;
                }

                if (!ModelessDialogs)
                {
                    if (form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedToolWindow
                        || form.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedSingle)
                        form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;


                    if (!form.Visible)
                    {
                        form.ShowInTaskbar = false;
                        form.ShowIcon = false;
                    }

                    System.Windows.Forms.Button btnapply = null;

                    // The Apply button is found by its text or by a string Tag of "~ButtonApply".
                    // The Tag check matters after translation, because the translation overloads
                    // store the original text in Tag before replacing Text.
                    foreach (System.Windows.Forms.Control control in help_button.Parent.Controls)
                        if ((control is System.Windows.Forms.Button) && (control.Top == help_button.Top))
                            if (control.Text == "~ButtonApply" || ((control.Tag is string) && (((string)control.Tag) == "~ButtonApply")))
                                btnapply = (System.Windows.Forms.Button)control;

                    if (btnapply != null)
                    {
                        int dx = btnapply.Width + btnapply.Margin.Left + btnapply.Margin.Right;

                        btnapply.Visible = false;

                        // The help button is skipped because it is already hidden and was shifted
                        // above.
                        foreach (System.Windows.Forms.Control control in btnapply.Parent.Controls)
                            if ((control != help_button) && (control is System.Windows.Forms.Button) && (control.Top == btnapply.Top))
                                control.Left = control.Left + dx;
                    }
                }
            }
            catch
            {
            }
            SharedResources.global_dlg_handle = form.Handle;
        }

        /// <summary>
        /// Zweck: liefert ein Pixelformat entsprechend der Pixelsize.
        /// </summary>
        /// <param name="pixel_size">Die Pixelgroesse in Bit.</param>
        /// <returns>Ausloestes PixelFormat</returns>
        public static PixelFormat GetPixelFormat(int pixel_size)
        {
            // 32 maps to the ARGB format, so GetPixelSize(Format32bppRgb) followed by this call
            // returns Format32bppArgb; sizes outside the list give Undefined.
            if (pixel_size == 1) return PixelFormat.Format1bppIndexed;
            if (pixel_size == 4) return PixelFormat.Format4bppIndexed;
            if (pixel_size == 8) return PixelFormat.Format8bppIndexed;
            if (pixel_size == 16) return PixelFormat.Format16bppRgb565;
            if (pixel_size == 24) return PixelFormat.Format24bppRgb;
            if (pixel_size == 32) return PixelFormat.Format32bppArgb;
            return PixelFormat.Undefined;
        }

        /// <summary>
        /// Zweck: Ausloesung einer Pixelsize entsprechend PixelFormat.
        /// </summary>
        /// <param name="format">Der zu untersuchende Pixelformatwert.</param>
        /// <returns>Die Pixelwidth.</returns>
        public static int GetPixelSize(PixelFormat format)
        {
            // Both 32-bit formats give 32; formats not listed, such as Format16bppRgb555, give 0.
            if (format == PixelFormat.Format1bppIndexed) return 1;
            if (format == PixelFormat.Format4bppIndexed) return 4;
            if (format == PixelFormat.Format8bppIndexed) return 8;
            if (format == PixelFormat.Format16bppRgb565) return 16;
            if (format == PixelFormat.Format24bppRgb) return 24;
            if (format == PixelFormat.Format32bppRgb) return 32;
            if (format == PixelFormat.Format32bppArgb) return 32;
            return 0;
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.DataGridViewColumn col, string lang)
        {
            // Each private TranslateControls overload first fetches the table for lang and does
            // nothing when language_list is null, lacks lang or holds null for it; exceptions are
            // swallowed. Column headers are translated from their current text only, and no
            // original is kept in Tag.
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (table.HasTranslation(col.HeaderText))
                    col.HeaderText = table.Translate(col.HeaderText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        /// 
        private static void TranslateControls(System.Windows.Forms.DataGridViewColumnCollection columns, string lang)
        {
            // Every column is translated with the same lang as the collection.
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                foreach (DataGridViewColumn col in columns)
                    TranslateControls(col, lang);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ColumnHeader col, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (table.HasTranslation(col.Text))
                    col.Text = table.Translate(col.Text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        /// 
        private static void TranslateControls(System.Windows.Forms.ListView.ColumnHeaderCollection columns, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                foreach (System.Windows.Forms.ColumnHeader col in columns)
                    TranslateControls(col, lang);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the program language _f110a_.
        /// </summary>
        public static void TransProg(System.Windows.Forms.ListView.ColumnHeaderCollection columns)
        {
            TranslateControls(columns, _f110a_);
        }

        /// <summary>
        /// Tag keeps the untranslated id. When Tag is a string with a translation, it is used;
        /// otherwise a translatable Text is first stored in an empty Tag and then replaced. A later
        /// call for another language therefore starts again from the original id; for example, Text
        /// "~Open" becomes Tag "~Open" plus the translated Text. Sub-items are translated in the
        /// program language _f110a_, not in lang.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ToolStripMenuItem item, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (item.Tag != null && (item.Tag is string) && table.HasTranslation((string)(item.Tag)))
                    item.Text = table.Translate((string)(item.Tag));
                else if (table.HasTranslation(item.Text))
                {
                    if (item.Tag == null)
                        item.Tag = item.Text;

                    item.Text = table.Translate(item.Text);
                }

                foreach (System.Windows.Forms.ToolStripItem cd in item.DropDownItems)
                    if (cd is System.Windows.Forms.ToolStripMenuItem) TranslateControls((System.Windows.Forms.ToolStripMenuItem)cd, SharedResources._f110a_);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same Tag handling as the menu item overload; there are no sub-items to visit.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ToolStripButton item, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (item.Tag != null && (item.Tag is string) && table.HasTranslation((string)(item.Tag)))
                    item.Text = table.Translate((string)(item.Tag));
                else if (table.HasTranslation(item.Text))
                {
                    if (item.Tag == null)
                        item.Tag = item.Text;

                    item.Text = table.Translate(item.Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same Tag handling; the split button's drop-down items are not visited.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ToolStripSplitButton item, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (item.Tag != null && (item.Tag is string) && table.HasTranslation((string)(item.Tag)))
                    item.Text = table.Translate((string)(item.Tag));
                else if (table.HasTranslation(item.Text))
                {
                    if (item.Tag == null)
                        item.Tag = item.Text;

                    item.Text = table.Translate(item.Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same Tag handling; the drop-down button's items are not visited.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ToolStripDropDownButton item, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (item.Tag != null && (item.Tag is string) && table.HasTranslation((string)(item.Tag)))
                    item.Text = table.Translate((string)(item.Tag));
                else if (table.HasTranslation(item.Text))
                {
                    if (item.Tag == null)
                        item.Tag = item.Text;

                    item.Text = table.Translate(item.Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same Tag handling; ToolStripStatusLabel derives from ToolStripLabel, so status labels
        /// come through here too.
        /// </summary>
        private static void TranslateControls(
            System.Windows.Forms.ToolStripLabel item, string lang)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (item.Tag != null && (item.Tag is string) && table.HasTranslation((string)(item.Tag)))
                    item.Text = table.Translate((string)(item.Tag));
                else if (table.HasTranslation(item.Text))
                {
                    if (item.Tag == null)
                        item.Tag = item.Text;

                    item.Text = table.Translate(item.Text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Translates the top-level items of a menu or tool strip in the program language and sets
        /// each item's RightToLeft from _f2587_, whether or not it is translated. None of the five
        /// tested classes derives from another, so each item matches at most one of the type
        /// checks; items of other types get only RightToLeft.
        /// </summary>
        public static void TranslateControls(System.Windows.Forms.ToolStripItemCollection menu_items)
        {
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(_f110a_)) return;

                LanguageTable table = language_list[_f110a_];

                if (table == null) return;

                foreach (System.Windows.Forms.ToolStripItem tsi in menu_items)
                {
                    if (SharedResources._f2587_(SharedResources._f110a_))
                    {
                        tsi.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    }
                    else
                    {
                        tsi.RightToLeft = System.Windows.Forms.RightToLeft.No;
                    }

                    if (tsi is System.Windows.Forms.ToolStripMenuItem)
                        TranslateControls(
                            (System.Windows.Forms.ToolStripMenuItem)tsi, SharedResources._f110a_);
                    if (tsi is System.Windows.Forms.ToolStripButton)
                        TranslateControls(
                            (System.Windows.Forms.ToolStripButton)tsi, SharedResources._f110a_);
                    if (tsi is System.Windows.Forms.ToolStripSplitButton)
                        TranslateControls(
                            (System.Windows.Forms.ToolStripSplitButton)tsi, SharedResources._f110a_);
                    if (tsi is System.Windows.Forms.ToolStripDropDownButton)
                        TranslateControls(
                            (System.Windows.Forms.ToolStripDropDownButton)tsi, SharedResources._f110a_);
                    if (tsi is System.Windows.Forms.ToolStripLabel)
                        TranslateControls(
                            (System.Windows.Forms.ToolStripLabel)tsi, SharedResources._f110a_);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Uebersetzen den Inhalt einer Liste
        /// </summary>
        public static void _f259c_(System.Windows.Forms.ComboBox combo)
        {
            // Rebuilds a combo box's list with each string item translated in the program
            // language, then restores the selected index. Items that are not strings are not
            // carried over.
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(_f110a_)) return;

                LanguageTable table = language_list[_f110a_];

                if (table == null) return;

                int act_idx = combo.SelectedIndex;

                List<string> items = new List<string>();

                foreach (object tsi in combo.Items)
                    if (tsi is string) items.Add(TransProg((string)tsi));

                combo.Items.Clear();
                combo.Items.AddRange(items.ToArray());
                combo.SelectedIndex = act_idx;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Uebersetzen aller Texte einer Maske
        /// </summary>
        public static void TransProg(System.Windows.Forms.DataGridViewColumnCollection columns)
        {
            // Translates the columns in the program language _f110a_.
            TranslateControls(columns, _f110a_);
        }

        /// <summary>
        /// Zweck: Uebersetzen aller Texte einer Maske
        /// </summary>
        public static void TranslateForLanguage(System.Windows.Forms.DataGridViewColumnCollection columns, string lang)
        {
            TranslateControls(columns, lang);
        }

        /// <summary>
        /// Zweck: Uebersetzen aller Texte eines Form
        /// </summary>
        public static void TranslateToLanguage(System.Windows.Forms.DataGridViewColumnCollection columns, string lang)
        {
            TranslateControls(columns, lang);
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        /// 
        private static void TranslateControls(
            System.Windows.Forms.Control parent, string lang)
        {
            // Recurses through every child control. A ComboBox's own Text is left as it is, but
            // its child controls are still visited. Unlike the tool strip overloads, the current
            // Text is tried first and the stored Tag only when Text has no translation, so a
            // translated text that happens to be an id itself is translated again.
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (!(parent is System.Windows.Forms.ComboBox))
                {
                    if (table.HasTranslation(parent.Text))
                    {
                        if (parent.Tag == null)
                            parent.Tag = parent.Text;

                        parent.Text = table.Translate(parent.Text);
                    }
                    else if (parent.Tag != null && (parent.Tag is string) && table.HasTranslation((string)(parent.Tag)))
                        parent.Text = table.Translate((string)(parent.Tag));
                }



                foreach (System.Windows.Forms.Control control in parent.Controls)
                    TranslateControls(control, lang);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Uebersetzen aller Texte eines Form
        /// </summary>
        public static void TranslateControls(System.Windows.Forms.Control parent)
        {
            TranslateControls(parent, _f110a_);
        }

        /// <summary>
        /// Zweck: Bestimmung der Sprachenbedingungen dieses Programms.
        /// </summary>
        /// 
        private static void TranslateControls(System.Windows.Forms.Form form, string lang)
        {
            // The form caption is translated from its current text only and not stored in Tag, so
            // once translated it changes again only if the translated text is itself an id. Child
            // controls go through the Control overload.
            try
            {
                if (language_list == null) return;

                if (!language_list.ContainsKey(lang)) return;

                LanguageTable table = language_list[lang];

                if (table == null) return;

                if (table.HasTranslation(form.Text))
                    form.Text = table.Translate(form.Text);

                foreach (System.Windows.Forms.Control control in form.Controls)
                    TranslateControls(control, lang);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Uebersetzen aller Texte eines Form
        /// </summary>
        public static void TranslateControls(System.Windows.Forms.Form form)
        {
            // Applies FormIcon when set, turns on RightToLeftLayout and translates the form in the
            // program language. RightToLeftLayout mirrors a form only while RightToLeft is Yes, so
            // left-to-right forms are unaffected. Then stores the form handle and the handle of
            // the first TabControl among the form's direct children; TabControls nested in panels
            // are not found.
            try
            {
                if (FormIcon != null)
                    form.Icon = FormIcon;
            }
            catch
            {
            }

            form.RightToLeftLayout = true;

            TranslateControls(form, _f110a_);
            SharedResources.global_dlg_handle = form.Handle;
            foreach (System.Windows.Forms.Control control in form.Controls)
                if (control is System.Windows.Forms.TabControl)
                {
                    global_tab_handle = control.Handle;
                    break;
                }
        }

        /// <summary>
        /// Zweck: Bestimmt den String für ein variables Textobjekt.
        /// Nicht Internationalisierte texts werden durchgereicht.
        /// </summary>
        /// <param name="text">Der Text, der ggf. ersetzt werden soll</param>
        /// <param name="lang">Sprachencode</param>

        private static String TranslateText(String text, string lang)
        {
            // Looks text up in the table for lang and returns its translation, or the text
            // unchanged when language_list, the table or the entry is missing. A "~" id without an
            // entry is retried once in FallbackLanguage, and the lang != FallbackLanguage test
            // stops the retry from recursing. For example, "~Save" missing in "FR" is looked up in
            // "ENUS" and, if missing there too, returned as "~Save". No fallback happens when lang
            // has no table at all, and null text returns null.
            try
            {
                if (language_list == null) return text;

                if (!language_list.ContainsKey(lang)) return text;

                LanguageTable table = language_list[lang];

                if (table == null) return text;

                if (table.HasTranslation(text)) return table[text];

                try
                {
                    if (text.StartsWith("~") && (FallbackLanguage != null) && (lang != FallbackLanguage))
                        return TranslateText(text, FallbackLanguage);
                }
                catch
                {
                }
            }
            catch
            {
            }

            return text;
        }

        /// <summary>
        /// Whole-text lookup in the program language _f110a_.
        /// </summary>
        public static string TransProg(string text)
        {
            return TranslateText(text, _f110a_);
        }


        /// <summary>
        /// Returns a new array and leaves texts unchanged. With part_string, the "~" ids inside
        /// each text are translated instead of the whole text. A null array throws inside the try,
        /// and the method returns null.
        /// </summary>
        public static string[] TransProg(string[] texts, bool part_string)
        {
            try
            {
                string[] ret = new string[texts.Length];

                for (int ii = 0; ii < texts.Length; ii++)
                    if (part_string)
                        ret[ii] = TranslatePartStrings(texts[ii]);
                    else
                        ret[ii] = TranslateText(texts[ii], _f110a_);

                return ret;
            }
            catch
            {
            }

            return texts;
        }

        /// <summary>
        /// With part_string, only non-empty texts go to TranslatePartStrings; an empty or null text
        /// falls through to the whole-text lookup.
        /// </summary>
        public static string TransProg(string text, bool part_string)
        {
            try
            {
                if (part_string && !string.IsNullOrEmpty(text))
                    return TranslatePartStrings(text);
            }
            catch
            {
            }

            return TranslateText(text, _f110a_);
        }

        /// <summary>
        /// Zweck: Bestimmt den String für ein variables Textobjekt
        /// mit Berücksichtigung einzelner variabler Expressions.
        /// Nicht Internationalisierte texts werden durchgereicht.
        /// </summary>
        /// <param name="text">Der Text, der ggf. ersetzt werden soll</param>

        private static string TranslatePartStrings(string text)
        {
            // The pattern matches each "~" followed by word characters, capturing at most one tab,
            // space, "(" or "'" before it and one tab, space, ")" or "'" after it. Both captures
            // are optional, so ids match anywhere. Each id is translated alone and its neighbours
            // are put back; for example, in "max (~Bar)" only "~Bar" is translated. \w stops at
            // punctuation, so in "~Bar." the id is "~Bar". A null text makes Regex.Replace throw,
            // and the whole-text lookup is used instead.
            try
            {
                return Regex.Replace(text, @"(?<l>[\t \(']{0,1})(?<m>~\w+)(?<r>[\t \)']{0,1})",
                      delegate(System.Text.RegularExpressions.Match m)
                      {
                          return m.Groups["l"].Value + TranslateText(m.Groups["m"].Value, _f110a_) + m.Groups["r"].Value;
                      }
                      );
            }
            catch
            {
            }

            return TranslateText(text, _f110a_);
        }
        public static string TransText(String text)
        {
            return TranslateText(text, _f110a_);
        }

        /// <summary>
        /// Builds the help file name from a fixed prefix, the program language code and ".chm";
        /// OpenHelp looks for it in YanosDir.
        /// </summary>
        public static string GetHelpFileName()
        {
            return "FluidDraw" + _f110a_ + ".chm";
        }
        public static string TranslateTo(String text, string lang)
        {
            return TranslateText(text, lang);
        }
        public static string TranslateToLanguage(String text, string lang)
        {
            return TranslateText(text, lang);
        }

        /// <summary>
        /// Each read returns the current value and increments it under lock_object, so concurrent
        /// readers get distinct numbers: the first read gives 0, the next 1. Every read uses up a
        /// number, including one made by a debugger's property view.
        /// </summary>
        public static long _f25a8_
        {
            get
            {
                lock(lock_object)
                    return next_number++;
            }
        }

        /// <summary>
        /// Zweck: Implementation der Stringlistenverwaltung aller Komboboxen in FTNProperties
        /// </summary>
        private static void _f25ad_(List<string> list, string str)
        {
            // Adds a text to the front of a recent-texts list. The text is trimmed, and null,
            // empty-after-trimming and "~" texts are ignored. Each call removes at most the entry
            // at index 30, and adds at most one entry. So a list that starts with 30 or fewer
            // entries stays within 30.
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    str = str.Trim();

                    // "~" ids are never stored. A text that is already present is not moved;
                    // _f25ae_ removes it first.
                    if (!str.StartsWith("~") && !string.IsNullOrEmpty(str)
                        && !list.Contains(str))
                        list.Insert(0, str);

                    if (list.Count > 30) list.RemoveRange(30, 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves Text to the front: every equal entry is removed, then _f25ad_ inserts the trimmed
        /// text. Removal compares the untrimmed text, so with "abc" in the list, " abc" removes
        /// nothing, and since "abc" is still present it is not moved to the front either.
        /// </summary>
        public static void _f25ae_(List<string> list, string Text)
        {
            try
            {
                while (list.Contains(Text))
                    list.Remove(Text);

                _f25ad_ (list, Text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zweck: Liste der jeweils letzten Composed Statement Texts
        /// </summary>
        public static List<string> _f25aa_ = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Goes through _f25ad_, so _f25aa_ keeps at most 30 entries, newest first.
        /// </summary>
        public static void _f25af_(string str)
        {
            _f25ad_(_f25aa_, str);
        }

        /// <summary>
        /// Zweck: Liste der jeweils letzten Composed Cable Texts
        /// </summary>
        public static List<string> _f25ab_ = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Same list rules for _f25ab_.
        /// </summary>
        public static void _f25b0_(string str)
        {
            _f25ad_(_f25ab_, str);
        }

        /// <summary>
        /// Zweck: Liste der jeweils letzten Composed Wire Texts
        /// </summary>
        public static List<string> _f25ac_ = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Same list rules for _f25ac_.
        /// </summary>
        public static void _f25b1_(string str)
        {
            _f25ad_(_f25ac_, str);
        }
        /// <summary> Bits per pixel of a pixel format (what the bitmap writers store as color-depth). </summary>
        public static int _f259b_(PixelFormat pixel_format)
        {
            // For example, Format24bppRgb gives 24, Format32bppRgb gives 32 and Format8bppIndexed
            // gives 8.
            return Image.GetPixelFormatSize(pixel_format);
        }

        /// <summary> Pixel format for a stored color-depth; the inverse of _f259b_. </summary>
        public static PixelFormat _f259a_(int bit_depth)
        {
            // Depths outside the list, 32 included, give Format32bppArgb. 16 gives the 565 format,
            // so a 555 image comes back as 565 after _f259b_ and this call.
            switch (bit_depth)
            {
                case 1: return PixelFormat.Format1bppIndexed;
                case 4: return PixelFormat.Format4bppIndexed;
                case 8: return PixelFormat.Format8bppIndexed;
                case 16: return PixelFormat.Format16bppRgb565;
                case 24: return PixelFormat.Format24bppRgb;
                case 48: return PixelFormat.Format48bppRgb;
                case 64: return PixelFormat.Format64bppArgb;
            }
            return PixelFormat.Format32bppArgb;
        }
    }
}
