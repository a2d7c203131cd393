/*
 * Holds static state shared by every ApplicationWindow instance: WinForms timers created once when
 * the type initializes, counters and flags, name-keyed dictionaries, and an object for locking.
 */
namespace EvviVan
{
	partial class ApplicationWindow
	{
		public static int trace_level = 8;
		static private System.Windows.Forms.Timer main_timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Both bitmaps start as null, so code that reads them must handle null until something
		/// assigns them.
		/// </summary>
		internal static System.Drawing.Bitmap play_slow_bmp = null;
		internal static System.Drawing.Bitmap play_norm_bmp = null;
		static private System.Windows.Forms.Timer aux_timer1 = new System.Windows.Forms.Timer();
		static private System.Windows.Forms.Timer aux_timer2 = new System.Windows.Forms.Timer();
		static private System.Windows.Forms.Timer aux_timer3 = new System.Windows.Forms.Timer();
		static int tick_count1 = 0;
		static int tick_count2 = 0;
		static bool busy_flag = false;
		static public bool global_flag = false;
		static long last_ticks = 0;

		/// <summary>
		/// Dictionary is not thread-safe, so code on several threads must lock around its reads and
		/// writes.
		/// </summary>
		static public System.Collections.Generic.Dictionary<string, object> ReadDBLock = new System.Collections.Generic.Dictionary<string, object>();
		static private System.Collections.Generic.Dictionary<string, GalriVia.FTCircuit> sym_lib_graphics = new System.Collections.Generic.Dictionary<string, GalriVia.FTCircuit>();
		static System.Collections.Generic.List<System.Windows.Forms.Timer> SimTimer = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

		static public object sync_root = new object();
	}
}
