/*
 * Reads product metadata, language lists, kernel user settings, user part numbers, line colors and
 * part catalog data from Jet .mdb files found through registry values, and turns them into
 * strings, LanguageEntry arrays and DkiHelper.DkiPart lists. Nearly every query goes through
 * ConnectAndFill, which checks a settings flag, resolves the file path against a registry
 * directory, builds a new connection in the shared con field and fills the shared dataSet1 field.
 * Callers read dataSet1 right after each call, because the next fill replaces it. MakeXmlDb merges
 * many queries into one dictionary keyed by part number through repeated MakeDkiList calls, then
 * sorts the parts with DkiPartNoCompareX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GalriVia
{
	public class DkiDatabase
	{
		#region public member variables and constants

		/// <summary>
		/// Template for every connection: {0} receives the resolved .mdb path and {1} the database
		/// password text.
		/// </summary>
		internal const string conString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

		#endregion

		#region private member variables

		/// <summary>
		/// Rebuilt by each ConnectAndFill call that reaches an existing file; MakeXmlAccessoryDb
		/// opens it itself when it asks for the connection only.
		/// </summary>
		private OleDbConnection con;
		/// <summary>
		/// Holds only the result of the latest fill, so it must be read before the next
		/// ConnectAndFill call replaces it.
		/// </summary>
		DataSet dataSet1;

		#endregion

		#region const and structs

		/// <summary>
		/// Subkey read through _c1af_ for directory and file values such as BinDirectory,
		/// ADOUserTableDirectory, KernelMDB, UserGroupsMDB, UserPartsMDB and UserBasketsMDB.
		/// </summary>
		public const string PA_DKI3_REG_KEY_DEFAULTS = "SOFTWARE\\Zallevia\\xDKI\\App";
		/// <summary>
		/// Subkey whose "DB" value, when it parses as false, makes ConnectAndFill refuse every
		/// query.
		/// </summary>
		public const string PA_FLUIDDRAW_REG_KEY_DEFAULTS = "Software\\ValdeVan\\FluidDraw\\Settings";

		/// <summary>
		/// GetLangList fills ident from LNGID_ and _f1fc4_ from NAMELNG_; ToString returns _f1fc5_,
		/// so a list control shows that field.
		/// </summary>
		public struct LanguageEntry
		{
			public string ident;
			public string _f1fc4_;
			public string _f1fc5_;
			public override string ToString() { return _f1fc5_; }

			/// <summary>
			/// Orders entries by ident with the culture-sensitive string.Compare; GetLangList
			/// passes it to List.Sort.
			/// </summary>
			public static int Compare(LanguageEntry sx, LanguageEntry sy)
			{
				try { return string.Compare(sx.ident, sy.ident); }
				catch { }
				try { return string.Compare(sx.ident, sy.ident); }
				catch { }

				return 0;
			}
		};

		/// <summary>
		/// One text id with a Hashtable that maps each language ident to its translated text, as
		/// built by GetText.
		/// </summary>
		public struct LangStrings
		{
			public string ident;
			public Hashtable texts;
		};

		#endregion

		/// <summary>
		/// en-US format so double.Parse in MakeDkiList reads '.' as the decimal point whatever the
		/// current culture is; commas are turned into dots first, so "2,5" parses as 2.5.
		/// </summary>
		static System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo(
			"en-US", false).NumberFormat;

		/// <summary>
		/// Opens the connection, reads the OLE DB Tables schema and keeps only names whose
		/// TABLE_TYPE is exactly "TABLE", which leaves out views and system tables. Any error is
		/// swallowed and the names gathered so far are returned, possibly none.
		/// </summary>
		private static List<string> GetTableNames(OleDbConnection connection)
		{
			List<string> names = new List<string>();

			try
			{
				connection.Open();
				DataTable tbls = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, null });

				for (int i = 0; i < tbls.Rows.Count; i++)
					if (tbls.Rows[i]["TABLE_TYPE"].ToString() == "TABLE")
						names.Add(tbls.Rows[i]["TABLE_NAME"].ToString());

				connection.Close();
			}
			catch { }

			return names;
		}

		/// <summary>
		/// Shows error messages, so the fill runs without first checking that the table exists.
		/// </summary>
		private bool ConnectAndFill(string reg_key, string mdb_path, string sql, string db_name)
		{
			string connect_path;
			return ConnectAndFill(reg_key, mdb_path, sql, db_name, out connect_path, true, false);
		}

		/// <summary>
		/// With show_error_message false, db_name must be among the file's table names before the
		/// fill runs; otherwise the method returns false without a message.
		/// </summary>
		private bool ConnectAndFill(string reg_key, string mdb_path, string sql, string db_name, bool show_error_message)
		{
			string connect_path;
			return ConnectAndFill(reg_key, mdb_path, sql, db_name, out connect_path, show_error_message, false);
		}

		/// <summary>
		/// Returns true when dataSet1 was filled, or, with return_connection set, as soon as con
		/// has been built without opening it. When reg_key is given, mdb_path is taken relative to
		/// the directory in that registry value: BinDirectory = C:\App with
		/// data\tables\ado\DKI3RUN_2K.mdb gives C:\App\data\tables\ado\DKI3RUN_2K.mdb; a rooted
		/// mdb_path stays unchanged because Path.Combine returns it. With reg_key null, mdb_path is
		/// used as given. Any outer exception yields false.
		/// </summary>
		private bool ConnectAndFill(string reg_key, string mdb_path, string sql, string db_name, out string connect_path, bool show_error_message, bool return_connection)
		{
			// "?" remains when the method stops before resolving a path; _f1fd0_ prints
			// connect_path in its failure message.
			connect_path = "?";

			try
			{
				RegistryKey SubKey = _c1af_.OpenSubKey(PA_FLUIDDRAW_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					bool use_db = true;
					// A missing or unparsable DB value leaves use_db true, since the default
					// handed to GetValue is "True".
					bool.TryParse((string)SubKey.GetValue("DB", use_db.ToString()), out use_db);
					SubKey.Close();

					// An explicit false here disables every database read in this class.
					if (!use_db)
						return false;
				}

				if (reg_key != null)
				{
					SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
					if (SubKey != null)
					{
						string pa_dir;
						pa_dir = (string)SubKey.GetValue(reg_key, "");
						SubKey.Close();
						mdb_path = Path.Combine(pa_dir, mdb_path);
					}
				}

				// Set after resolution so callers see the full path that was tried.
				connect_path = mdb_path;

				if (File.Exists(mdb_path))
				{
					try
					{
						string conString = GalriVia.DkiDatabase.conString;
						string mdb_path2 = mdb_path;
						int pass = 168868;
						// Puts the resolved path into the template along with the password text,
						// which comes from hex-formatting the pass constant.
						string connectionString = string.Format(conString, mdb_path2, pass.ToString("X"));
						con = new OleDbConnection(connectionString + connectionString[16]);

						// These callers get con unopened and run their own command on it.
						if (return_connection)
							return true;

						// With messages enabled the table check is skipped, so a missing table
						// surfaces as an exception shown in a message box. With messages disabled,
						// a missing db_name returns false quietly.
						if (show_error_message || GetTableNames(con).Contains(db_name))
						{
							using (OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(sql, con))
							{
								// A new DataSet each time drops the tables of earlier fills; the
								// adapter opens and closes con itself.
								dataSet1 = new DataSet();
								myDataAdapter.Fill(dataSet1, db_name);
								return true;
							}
						}
						else
							return false;
					}
					catch (Exception exception)
					{
						// The box appears only when show_error_message is true; the method still
						// returns false either way.
						if (show_error_message)
							MessageBox.Show("Error: " + exception.Message);
						return false;
					}
				}
				else if (reg_key == null && !string.IsNullOrEmpty(mdb_path))
					MessageBox.Show("File not found:\n" + mdb_path);
			}
			catch { }

			// Also reached when the file is missing; the file-not-found box appears only for a
			// non-empty path given without reg_key.
			return false;
		}

		/// <summary>
		/// Finds the META row keyed "xDKI_DataProject" and strips any non-digit prefix in front of
		/// the first digits-plus-uppercase-letter run: "Version 12A.3" becomes "12A.3". A result
		/// shorter than 4 characters is rejected, and "0" is returned when nothing qualifies or
		/// anything fails.
		/// </summary>
		public string GetProductVersion()
		{
			try
			{
				// Messages are off, so a file without a META table returns false quietly.
				if (ConnectAndFill("BinDirectory", @"data\tables\ado\DKI3RUN_2K.mdb", "SELECT [KEY_], [VALUE_] FROM META", "META", false))
				{
					foreach (DataTable tables in dataSet1.Tables)
						if (tables.Columns.Count == 2)
							foreach (DataRow dr in tables.Rows)
								if (dr[0].ToString().Trim() == "xDKI_DataProject")
								{
									string version_txt = dr[1].ToString();

									if (!string.IsNullOrEmpty(version_txt))
									{
										// If the pattern does not match, the text is left as it is
										// and only the length test below applies.
										version_txt = Regex.Replace(version_txt, @"^\D*(?<v>\d+[A-Z])", "${v}");

										if (!string.IsNullOrEmpty(version_txt) && version_txt.Length >= 4)
											return version_txt;
									}
								}
				}
			}
			catch { }

			return "0";
		}

		/// <summary>
		/// Returns the languages marked INUSE_=1 whose id and name are both non-empty, sorted by
		/// ident. Returns null when the query fails, and an empty array when no row qualifies.
		/// </summary>
		public LanguageEntry[] GetLangList()
		{
			try
			{
				List<LanguageEntry> lang_list = new List<LanguageEntry>();

				if (ConnectAndFill("BinDirectory", @"data\tables\ado\DKI3RUN_2K.mdb", "SELECT [LNGID_], [NAMELNG_] FROM X_LANGUAGES WHERE (INUSE_=1)", "X_LANGUAGES"))
				{
					foreach (DataTable tables in dataSet1.Tables)
						if (tables.Columns.Count == 2)
							foreach (DataRow dr in tables.Rows)
							{
								LanguageEntry ls = new LanguageEntry();
								ls.ident = dr[0].ToString();
								ls._f1fc4_ = dr[1].ToString();

								if (!string.IsNullOrEmpty(ls.ident) && !string.IsNullOrEmpty(ls._f1fc4_))
									lang_list.Add(ls);
							}
				}
				else
					return null;

				if (lang_list.Count > 1)
					lang_list.Sort(LanguageEntry.Compare);

				return lang_list.ToArray();
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Tries three kernel files in order and returns the first id that is not negative: the
		/// absolute path from GetKernelName, then one relative to ADOUserTableDirectory, then one
		/// relative to BinDirectory. Returns -1 if all three fail.
		/// </summary>
		public int GetKernelUserId()
		{
			try
			{
				string name = GetKernelName();

				// When GetKernelName returns null, this try fails silently, because ConnectAndFill
				// shows no file-not-found box for an empty path.
				int ret = GetKernelUserId(null, name);
				if (ret >= 0)
					return ret;

				ret = GetKernelUserId("ADOUserTableDirectory", @"ado\Kernel\xDKIKernel_2K.mdb");
				if (ret >= 0)
					return ret;

				return GetKernelUserId("BinDirectory", @"data\tables\ado\Kernel\xDKIKernel_2K.mdb");
			}
			catch { }

			return -1;
		}

		/// <summary>
		/// Reads PROFILEIDS_ of user "shop1" as a ';'-separated list, then every U_PROFILE row
		/// keyed sysPartNoSubsetID, and returns the integer value of the first row whose PROFILEID_
		/// matches one of the ids, testing ids in list order. With "3;7" and rows (7,"12"),(3,"5"),
		/// id 3 is tested first and 5 is returned.
		/// </summary>
		private int GetKernelUserId(string DataPath, string MdbPath)
		{
			try
			{
				if (ConnectAndFill(DataPath, MdbPath, "SELECT U_USER.PROFILEIDS_ FROM U_USER WHERE (((U_USER.USERNAME_)=\"shop1\"))", "U_USER"))
				{
					foreach (DataTable tables in dataSet1.Tables)
						foreach (DataRow dr in tables.Rows)
							if (tables.Columns.Count >= 1)
							{
								// Split before the next ConnectAndFill replaces dataSet1.
								string[] ids1 = dr[0].ToString().Split(';');

								if (ConnectAndFill(DataPath, MdbPath, "SELECT U_PROFILE.PROFILEID_, U_PROFILE.APROFILEVALUE_ FROM U_PROFILE WHERE (((U_PROFILE.APROFILEKEY_)=\"sysPartNoSubsetID\"))", "U_PROFILE"))
								{
									foreach (DataTable tables2 in dataSet1.Tables)
										foreach (string s in ids1)
											foreach (DataRow dr2 in tables2.Rows)
												if (tables2.Columns.Count >= 2)
												{
													string subset_user = dr2[0].ToString();
													string user_id_txt = dr2[1].ToString();
													int user_id;
													// Rows with non-numeric values are skipped instead
													// of ending the search.
													if (s == subset_user && int.TryParse(user_id_txt, out user_id))
														return user_id;
												}
								}
								else
									return -1;
							}
				}
				else
					return -1;
			}
			catch { }

			return -1;
		}

		/// <summary>
		/// Returns the first file that exists among these candidates, in order: the KernelMDB
		/// value, then the ADOUserTableDirectory value itself, then that directory's ado\Kernel,
		/// Kernel and root, then the BinDirectory value itself, then its data\tables\ado,
		/// tables\ado, ado and root. Returns null if none exists.
		/// </summary>
		public string GetKernelName()
		{
			try
			{
				RegistryKey SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string name = (string)SubKey.GetValue("KernelMDB", "");
					SubKey.Close();

					if (File.Exists(name))
						return name;
				}

				SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string xdir = (string)SubKey.GetValue("ADOUserTableDirectory", "");
					SubKey.Close();

					// A directory value that already names a file is accepted directly.
					if (File.Exists(xdir))
						return xdir;

					string name = Path.Combine(xdir, @"ado\Kernel\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"Kernel\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;
				}

				SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string pa_dir = (string)SubKey.GetValue("BinDirectory", "");
					SubKey.Close();

					if (File.Exists(pa_dir))
						return pa_dir;

					string name = Path.Combine(pa_dir, @"data\tables\ado\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(pa_dir, @"tables\ado\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(pa_dir, @"ado\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(pa_dir, @"xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Same search for the user-groups file: the UserGroupsMDB value first, then the
		/// BinDirectory value itself, then DKI3UserGroups_2K.mdb under data\tables\ado, ado and the
		/// root of that directory. Returns null if none exists.
		/// </summary>
		public string GetUserGroupsName()
		{
			try
			{
				RegistryKey SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string name = (string)SubKey.GetValue("UserGroupsMDB", "");
					SubKey.Close();

					if (File.Exists(name))
						return name;
				}

				SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string pa_dir = (string)SubKey.GetValue("BinDirectory", "");
					SubKey.Close();

					if (File.Exists(pa_dir))
						return pa_dir;

					string name = Path.Combine(pa_dir, @"data\tables\ado\DKI3UserGroups_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(pa_dir, @"ado\DKI3UserGroups_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(pa_dir, @"DKI3UserGroups_2K.mdb");
					if (File.Exists(name))
						return name;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Search for the user-parts file: the UserPartsMDB value, then the ADOUserTableDirectory
		/// value itself, then DKI3UserParts_2K.mdb under its ADO folder and its root. Returns null
		/// if none exists.
		/// </summary>
		public string GetUserPartsName()
		{
			try
			{
				RegistryKey SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string name = (string)SubKey.GetValue("UserPartsMDB", "");
					SubKey.Close();

					if (File.Exists(name))
						return name;
				}

				SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string xdir = (string)SubKey.GetValue("ADOUserTableDirectory", "");
					SubKey.Close();

					if (File.Exists(xdir))
						return xdir;

					string name = Path.Combine(xdir, @"ADO\DKI3UserParts_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"DKI3UserParts_2K.mdb");
					if (File.Exists(name))
						return name;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Looks for the baskets file: UserBasketsMDB, then the ADOUserTableDirectory value itself,
		/// then DKI3UserBaskets_2K.mdb under ADO or the root. Failing that, it returns the kernel
		/// file under ADO\Kernel or Kernel, or null.
		/// </summary>
		public string _f1fcf_()
		{
			try
			{
				RegistryKey SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string name = (string)SubKey.GetValue("UserBasketsMDB", "");
					SubKey.Close();

					if (File.Exists(name))
						return name;
				}

				SubKey = _c1af_.OpenSubKey(PA_DKI3_REG_KEY_DEFAULTS);
				if (SubKey != null)
				{
					string xdir = (string)SubKey.GetValue("ADOUserTableDirectory", "");
					SubKey.Close();

					if (File.Exists(xdir))
						return xdir;

					string name = Path.Combine(xdir, @"ADO\DKI3UserBaskets_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"DKI3UserBaskets_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"ADO\Kernel\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;

					name = Path.Combine(xdir, @"Kernel\xDKIKernel_2K.mdb");
					if (File.Exists(name))
						return name;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Reads every U_WEBSHOP_PROPERTIES row of the given file into one tab-joined string with a
		/// trailing tab, so the values "A" and "1" give "A\t1\t", each passed through
		/// FTConvert.SwedishToUTF8. On failure it shows the path tried and returns null.
		/// </summary>
		public List<string> _f1fd0_(string mdb_file)
		{
			try
			{
				List<string> shoplist = new List<string>();

				string con_file;
				if (ConnectAndFill(null, mdb_file, "select * from U_WEBSHOP_PROPERTIES", "DB", out con_file, true, false))
				{
					foreach (DataTable tables in dataSet1.Tables)
					{
						ArrayList columns = new ArrayList();
						foreach (DataRow dr in tables.Rows)
						{
							if (tables.Columns.Count > 0)
							{
								string tab = "";
								// DBNull values concatenate as empty strings, so column positions
								// stay aligned.
								foreach (DataColumn dc in tables.Columns)
									tab += dr[dc] + "\t";
								shoplist.Add(GalriVia.FTConvert.SwedishToUTF8(tab));
							}
						}
					}
				}
				else
				{
					MessageBox.Show("Connection failed.\n" + con_file);
					return null;
				}

				return shoplist;
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Returns a header line of column names followed by one tab-joined line per U_WEBSHOP row,
		/// ordered by EXTERNALPOS_. Unlike _f1fd0_, it converts rows with UTF8ToSwedish and returns
		/// null on failure without a message of its own.
		/// </summary>
		public List<string> _f1fd2_(string mdb_file)
		{
			try
			{
				List<string> shoplist = new List<string>();

				if (ConnectAndFill(null, mdb_file, "select * from U_WEBSHOP ORDER BY EXTERNALPOS_", "DB"))
				{
					foreach (DataTable tables in dataSet1.Tables)
					{
						string header = "";
						foreach (DataColumn dc in tables.Columns)
							header += dc + "\t";
						shoplist.Add(header);

						foreach (DataRow dr in tables.Rows)
						{
							if (tables.Columns.Count > 0)
							{
								string tab = "";
								foreach (DataColumn dc in tables.Columns)
									tab += dr[dc] + "\t";
								shoplist.Add(GalriVia.FTConvert.UTF8ToSwedish(tab));
							}
						}
					}
				}
				else
					return null;

				return shoplist;
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Builds one entry per U_PROKT row of the user-parts file whose PARTNO_ and CUSTNO_ are
		/// strings, so DBNull rows are skipped. Returns null when GetUserPartsName finds no file,
		/// the query fails, or reading a row throws.
		/// </summary>
		public List<DkiHelper.DkiPart.UserPartNumber> ReadUserPartNumbers()
		{
			try
			{
				List<DkiHelper.DkiPart.UserPartNumber> userpartnos = new List<DkiHelper.DkiPart.UserPartNumber>();
				string user_db = GetUserPartsName();

				if (ConnectAndFill(null, user_db, "select * from U_PROKT", "U_PROKT"))
				{
					foreach (DataTable tables in dataSet1.Tables)
					{
						if (tables.Columns.Contains("PARTNO_") && tables.Columns.Contains("CUSTNO_"))
							foreach (DataRow dr in tables.Rows)
							{
								if (tables.Columns.Count > 0 && dr["PARTNO_"] is string && dr["CUSTNO_"] is string)
								{
									DkiHelper.DkiPart.UserPartNumber upnon = new DkiHelper.DkiPart.UserPartNumber();
									upnon.global = dr["PARTNO_"].ToString();
									upnon.user = FTConvert.UTF8ToSwedish(dr["CUSTNO_"].ToString());
									// ID1_ is read without a column check; if the column is
									// absent, the exception ends the method with null.
									upnon.position_id = dr["ID1_"].ToString();
									userpartnos.Add(upnon);
								}
							}
					}
				}
				else
					return null;
				
				return userpartnos;
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Two passes. U_PROGS feeds four colour maps keyed by text id: GROUPNORMAL_ rows go to the
		/// text maps and GROUPSPECIAL_ rows to the cell maps. U_PROGR then links each part's normal
		/// and special group ids to those colours. Returns null only if the U_PROGS fill fails; if
		/// the U_PROGR fill fails, the result is an empty list.
		/// </summary>
		public List<DkiHelper.DkiPart> ReadUserLineColors(string lang)
		{
			try
			{
				string user_db = GetUserGroupsName();
				List<DkiHelper.DkiPart> ulcs = new List<DkiHelper.DkiPart>();

				if (ConnectAndFill(null, user_db, "select * from U_PROGS", "U_PROGS"))
				{
					Dictionary<string, Color> Text_FgColors = new Dictionary<string, Color>();
					Dictionary<string, Color> Text_BgColors = new Dictionary<string, Color>();
					Dictionary<string, Color> Cells_FgColors = new Dictionary<string, Color>();
					Dictionary<string, Color> Cells_BgColors = new Dictionary<string, Color>();

					foreach (DataTable tables in dataSet1.Tables)
					{
						string text_field = "TEXTID_";
						// FORMATID_ replaces TEXTID_ as the key only when the table also has the
						// other three required columns.
						if (tables.Columns.Contains("GROUPCOLUMN_") && tables.Columns.Contains("FORMATID_") && tables.Columns.Contains("FONTCOLOR_") && tables.Columns.Contains("BACKGROUNDCOLOR_"))
							text_field = "FORMATID_";
						if (tables.Columns.Contains("GROUPCOLUMN_") && tables.Columns.Contains(text_field) && tables.Columns.Contains("FONTCOLOR_") && tables.Columns.Contains("BACKGROUNDCOLOR_"))
							foreach (DataRow dr in tables.Rows)
							{
								if (tables.Columns.Count > 0 && dr[text_field] is string && dr["GROUPCOLUMN_"] is string && dr["FONTCOLOR_"] is string && dr["BACKGROUNDCOLOR_"] is string)
								{
									if (dr["GROUPCOLUMN_"].ToString() == "GROUPNORMAL_")
									{
										try
										{
											string text_id = dr[text_field].ToString();
											// Drops the leading character and prefixes FF, so
											// "#00FF00" parses as 0xFF00FF00, an opaque green. Bad
											// colour text skips the row through the inner catch.
											Color fg_color = Color.FromArgb(int.Parse("FF" + dr["FONTCOLOR_"].ToString().Substring(1), System.Globalization.NumberStyles.HexNumber));
											Color bg_color = Color.FromArgb(int.Parse("FF" + dr["BACKGROUNDCOLOR_"].ToString().Substring(1), System.Globalization.NumberStyles.HexNumber));
											// The first row for an id wins unless a later row's
											// LNGID_ equals lang, which overrides it.
											if (!Text_FgColors.ContainsKey(text_id))
												Text_FgColors.Add(text_id, fg_color);
											else if (dr["LNGID_"] != null && dr["LNGID_"] is string && dr["LNGID_"].ToString() == lang)
												Text_FgColors[text_id] = fg_color;
											if (!Text_BgColors.ContainsKey(text_id))
												Text_BgColors.Add(text_id, bg_color);
											else if (dr["LNGID_"] != null && dr["LNGID_"] is string && dr["LNGID_"].ToString() == lang)
												Text_BgColors[text_id] = bg_color;
										}
										catch { }
									}
									else if (dr["GROUPCOLUMN_"].ToString() == "GROUPSPECIAL_")
									{
										try
										{
											string text_id = dr[text_field].ToString();
											Color fg_color = Color.FromArgb(int.Parse("FF" + dr["FONTCOLOR_"].ToString().Substring(1), System.Globalization.NumberStyles.HexNumber));
											Color bg_color = Color.FromArgb(int.Parse("FF" + dr["BACKGROUNDCOLOR_"].ToString().Substring(1), System.Globalization.NumberStyles.HexNumber));
											if (!Cells_FgColors.ContainsKey(text_id))
												Cells_FgColors.Add(text_id, fg_color);
											else if (dr["LNGID_"] != null && dr["LNGID_"] is string && dr["LNGID_"].ToString() == lang)
												Cells_FgColors[text_id] = fg_color;
											if (!Cells_BgColors.ContainsKey(text_id))
												Cells_BgColors.Add(text_id, bg_color);
											else if (dr["LNGID_"] != null && dr["LNGID_"] is string && dr["LNGID_"].ToString() == lang)
												Cells_BgColors[text_id] = bg_color;
										}
										catch { }
									}
								}
							}
					}

					if (ConnectAndFill(null, user_db, "select * from U_PROGR", "U_PROGR"))
					{
						foreach (DataTable tables in dataSet1.Tables)
						{
							if (tables.Columns.Contains("PARTNO_") && tables.Columns.Contains("GROUPNORMAL_") && tables.Columns.Contains("GROUPSPECIAL_"))
								foreach (DataRow dr in tables.Rows)
								{
									if (tables.Columns.Count > 0 && dr["PARTNO_"] is string && dr["GROUPNORMAL_"] is string && dr["GROUPSPECIAL_"] is string)
									{
										string normal_id = dr["GROUPNORMAL_"].ToString();
										string special_id = dr["GROUPSPECIAL_"].ToString();

										// Parts whose group ids are both empty or "-" get no
										// entry.
										if ((normal_id.Length > 0 && normal_id != "-") || (special_id.Length > 0 && special_id != "-"))
										{
											DkiHelper.DkiPart ulc = new DkiHelper.DkiPart();
											// Transparent defaults mark colours whose ids have no
											// match in the maps.
											ulc.bg_color = ulc.bg_color_s = ulc.color = ulc.color_s = Color.Transparent;
											ulc.info_id = "";
											ulc.partno = dr["PARTNO_"].ToString();

											if (normal_id.Length > 0 && normal_id != "-")
											{
												try
												{
													ulc.info_id = normal_id;
													if (Text_FgColors.ContainsKey(normal_id)) ulc.color = Text_FgColors[normal_id];
													if (Text_BgColors.ContainsKey(normal_id)) ulc.bg_color = Text_BgColors[normal_id];
												}
												catch { }
											}

											if (special_id.Length > 0 && special_id != "-")
											{
												try
												{
													ulc.info_id_s = special_id;
													if (Cells_FgColors.ContainsKey(special_id)) ulc.color_s = Cells_FgColors[special_id];
													if (Cells_BgColors.ContainsKey(special_id)) ulc.bg_color_s = Cells_BgColors[special_id];
												}
												catch { }
											}

											ulcs.Add(ulc);
										}
									}
								}
						}
					}
				}
				else
					return null;

				return ulcs;

			}
			catch { }

			return null;
		}

		/// <summary>
		/// For each row, pairs the n-th column with code col_index[n] and ignores any extra
		/// columns. Code 0 must come first: it finds or creates the DkiPart for that part number.
		/// Later codes write into that part. With codes {0,2,3} and the row ("1234","XY","2,5"),
		/// part 1234 gets type XY and packaunit 2.5. Returns the dictionary's total count,
		/// including earlier entries, or 0 on an exception.
		/// </summary>
		public int MakeDkiList(Dictionary<string, GalriVia.DkiHelper.DkiPart> DkiList, string sql, string mdb_path, string db_name, int[] col_index)
		{
			try
			{
				// The path is relative to BinDirectory, and messages are on, so the table-name
				// argument is not checked against the file.
				if (ConnectAndFill("BinDirectory", mdb_path, sql, db_name))
				{
					foreach (DataTable tables in dataSet1.Tables)
					{
						// Code 0 in each row sets this, and the codes that follow in that row
						// write into it.
						GalriVia.DkiHelper.DkiPart dti = null;

						foreach (DataRow dr in tables.Rows)
						{
							int col_index_index = 0;
							foreach (DataColumn dc in tables.Columns)
							{
								if (col_index_index >= col_index.Length)
									break;

								int index = col_index[col_index_index++];
								string value = dr[dc].ToString();

								switch (index)
								{
									case 0:
										// Reusing an existing entry lets successive queries add
										// fields to the same part.
										if (DkiList.ContainsKey(value))
											dti = DkiList[value];
										else
										{
											dti = new DkiHelper.DkiPart();
											dti.Init();
											// New parts start with ref_counter 1 after Init.
											dti.ref_counter = 1;
											dti.partno = value;

											DkiList.Add(value, dti);
										}

										break;
									case 1:
										dti.sym = value;
										break;
									case 2:
										dti.type = value;
										break;
									case 3:
										{
											try
											{
												// Unparsable text falls back to 1.0 here, to -1.0
												// for minval and to 0.0 for maxval and the three
												// factors.
												dti.packaunit = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.packaunit = 1.0;
											}
											break;
										}
									case 4:
										{
											try
											{
												dti.minval = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.minval = -1.0;
											}
											break;
										}
									case 5:
										dti.minunit = value;
										break;
									case 6:
										dti.uom_1 = value;
										break;
									case 7:
										dti.uom_2 = value;
										break;
									case 8:
										dti.uom_3 = value;
										break;
									case 9:
										{
											try
											{
												dti.maxval = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.maxval = 0.0;
											}
											break;
										}
									case 10:
										dti.maxunit = value;
										break;
									case 11:
										{
											try
											{
												dti.factor1 = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.factor1 = 0.0;
											}
											break;
										}
									case 12:
										{
											try
											{
												dti.factor2 = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.factor2 = 0.0;
											}
											break;
										}
									case 13:
										{
											try
											{
												dti.factor3 = double.Parse(value.Replace(',', '.'), nfi);
											}
											catch
											{
												dti.factor3 = 0.0;
											}
											break;
										}
									case 14:
										dti.uom_internal = value;
										break;
									case 15:
										// True only for the exact value ME_000005.
										dti.is_me = value == "ME_000005";
										break;
									case 16:
										{
											try
											{
												// Subset ids accumulate across rows without
												// duplicates, and non-integer values are ignored.
												int subset_id = int.Parse(value);

												if (dti.subsets == null || !dti.subsets.Contains(subset_id))
												{
													if (dti.subsets == null)
														dti.subsets = new List<int>();
													dti.subsets.Add(subset_id);
												}
											}
											catch { }
											break;
										}
									case 17:
										// Only ever set to true here, never cleared.
										if (value == "FACE")
											dti.isVisible = true;
										break;
								}
							}
						}
					}
				}

				return DkiList.Count;
			}
			catch { }

			return 0;
		}

		/// <summary>
		/// Queries X_PROGRAMSTRINGS once per language for the translation of text and stores it
		/// under the language ident. If anything throws, including Add for a second row in the same
		/// language, it returns an empty LangStrings whose ident and texts are null.
		/// </summary>
		private LangStrings GetText(string text, LanguageEntry[] langs)
		{
			try
			{
				LangStrings ls = new LangStrings();
				ls.texts = new Hashtable(langs.Length);
				ls.ident = text;

				// A null text becomes empty, and embedded double quotes are doubled to fit inside
				// the quoted Jet literal.
				string text_sql = (text ?? "").Replace("\"", "\"\"");

				foreach (LanguageEntry lang in langs)
				{
					string sql = "SELECT X_PROGRAMSTRINGS.TXT_ FROM X_PROGRAMSTRINGS WHERE (((X_PROGRAMSTRINGS.TEXTID_)=\"" + text_sql + "\") AND ((X_PROGRAMSTRINGS.LNGID_)=\"" + lang.ident + "\"))";

					if (ConnectAndFill("BinDirectory", @"data\tables\ado\DKI3RUN_2K.mdb", sql, "X_PROGRAMSTRINGS"))
					{
						foreach (DataTable tables in dataSet1.Tables)
							foreach (DataRow dr in tables.Rows)
								if (tables.Columns.Count == 1)
									ls.texts.Add(lang.ident, dr[0].ToString());
					}
				}

				return ls;
			}
			catch { }

			return new LangStrings();
		}

		/// <summary>
		/// Joins parts to accessories through a shared INTERFACE_ and reads the rows with a data
		/// reader. The ORDER BY keeps each main part's rows together. When the part number changes,
		/// the previous part is finished: uom_3 is set to "STK" and its sorted accessories are
		/// joined with ';'. A list already seen for an earlier part is stored as "*" plus that
		/// part's number, so parts 100 and 200 with accessories {B,A} and {A,B} get "A;B" and
		/// "*100".
		/// </summary>
		public List<DkiHelper.DkiPart> MakeXmlAccessoryDb()
		{
			try
			{
				string sql = "SELECT X_PARTS.PARTNO_ AS Hauptkomponente, X_ACCESSORIES2.PARTNO_ AS Zubehoerkomponente " +
							 "FROM X_PARTS, X_ACCESSORIES1, X_ACCESSORIES2 " +
							 "WHERE (((X_PARTS.PARTNO_)=[X_ACCESSORIES1].[PARTNO_]) AND ((X_ACCESSORIES1.INTERFACE_)=[X_ACCESSORIES2].[INTERFACE_])) " +
							 "ORDER BY X_PARTS.PARTNO_ ASC; ";

				string con_file;
				// return_connection is true, so only con is built; nothing is filled and no table
				// is checked.
				if (ConnectAndFill("BinDirectory", @"data\tables\ado\DKI3RUN_2K.mdb", sql, "X_PARTS", out con_file, false, true))
				{
					OleDbCommand cmd = new OleDbCommand(sql, con);
					// Opened here because ExecuteReader needs an open connection, which
					// ConnectAndFill left closed.
					con.Open();
					Dictionary<string, DkiHelper.DkiPart> DkiList = new Dictionary<string, DkiHelper.DkiPart>();
					DkiHelper.DkiPart dti = null;

                    System.Data.OleDb.OleDbDataReader dataReader = cmd.ExecuteReader();
                    List<string> accessory_part_nos = new List<string>();
					Dictionary<string, string> accessories_counter = new Dictionary<string, string>();

					while (dataReader.Read())
					{
						string partno = dataReader[0].ToString();
						string accessory = dataReader[1].ToString();

						if (DkiList.ContainsKey(partno))
						{
							dti = DkiList[partno];
							accessory_part_nos.Add(accessory);
						}
						else
						{
							// Finishes the previous part before the new one begins.
							if (dti != null && accessory_part_nos.Count > 0)
							{
								dti.uom_3 = "STK";
								accessory_part_nos.Sort();
								string accessory_part_nos_list = String.Join(";", accessory_part_nos.ToArray());
								if (accessories_counter.ContainsKey(accessory_part_nos_list))
									dti.accessory_part_nos = "*" + accessories_counter[accessory_part_nos_list];
								else
								{
									dti.accessory_part_nos = accessory_part_nos_list;
									accessories_counter.Add(accessory_part_nos_list, dti.partno);
								}
							}
							accessory_part_nos.Clear();

							dti = new DkiHelper.DkiPart();
							dti.Init();
							dti.ref_counter = 1;
							dti.partno = dataReader[0].ToString();

							DkiList.Add(dti.partno, dti);
							accessory_part_nos.Add(accessory);
						}
					}
					dataReader.Close();
					con.Close();

					// The last part has no following row to trigger finishing, so it is finished
					// here.
					if (dti != null && accessory_part_nos.Count > 0)
					{
						dti.uom_3 = "STK";
						accessory_part_nos.Sort();
						string accessory_part_nos_list = String.Join(";", accessory_part_nos.ToArray());
						if (accessories_counter.ContainsKey(accessory_part_nos_list))
							dti.accessory_part_nos = "*" + accessories_counter[accessory_part_nos_list];
						else
						{
							dti.accessory_part_nos = accessory_part_nos_list;
							accessories_counter.Add(accessory_part_nos_list, dti.partno);
						}
					}
					
					DkiHelper.DkiPart[] plist = new DkiHelper.DkiPart[DkiList.Values.Count];
					DkiList.Values.CopyTo(plist, 0);
					List<DkiHelper.DkiPart> psortlist = new List<DkiHelper.DkiPart>(plist);
					// Sorted with DkiPartNoCompareX so numeric part numbers come out in numeric
					// order.
					psortlist.Sort(new DkiPartNoCompareX());

					return psortlist;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Returns null unless lang_string is one of the in-use languages. It then merges a series
		/// of queries into one part dictionary. Each query maps its first column to the part number
		/// and the rest to fields, so a part found only in a later table still gets an entry. Later
		/// rows overwrite earlier values for a field, except subsets, which accumulate.
		/// </summary>
		public List<GalriVia.DkiHelper.DkiPart> MakeXmlDb(string lang_string, bool order_in_company)
		{
			try
			{
				bool is_available_lang = false;
				LanguageEntry[] lang_list = GetLangList();
				// No language list means nothing can be checked, so the method stops here.
				if (lang_list == null || lang_list.Length < 1) return null;

				foreach (LanguageEntry lang in lang_list)
					if (lang.ident == lang_string)
						is_available_lang = true;

				if (!is_available_lang) return null;

				Dictionary<string, DkiHelper.DkiPart> DkiList = new Dictionary<string, DkiHelper.DkiPart>();

				// Artikel aus DKI-Datenbank
				string sql = "SELECT [PARTNO_], [TYPE_], [PACKINGUNIT_] FROM X_PARTS";
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", "X_PARTS", new int[] { 0, 2, 3 });
				
				// Artikel aus Benutzer-Datenbank
				if (order_in_company)
				{
					sql = "SELECT [PARTNO_], [VK_], [XVK_] FROM U_PROPR";
					// Only when order_in_company is set: VK_ goes into minval and XVK_ into
					// maxval, read from the user prices file under BinDirectory.
					MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3UserPrices_2K.mdb", "DKI3UserPrices_2K", new int[] { 0, 4, 9 });
				}

				// Typen
				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PARTNOXYNO].[XYNO_] FROM X_PARTNOXYNO WHERE ((([X_PARTNOXYNO].[THEME_])=\"SYM\"))";
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", "SYM", new int[] { 0, 1 });

				string theme = "BNN";
				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PRODUCTSTRINGS].[TXT_] FROM X_PARTNOXYNO INNER JOIN X_PRODUCTSTRINGS ON [X_PARTNOXYNO].[XYNO_]=[X_PRODUCTSTRINGS].[XYNO_] WHERE ((([X_PARTNOXYNO].[THEME_])=\"" + theme + "\") And (([X_PRODUCTSTRINGS].[LNGID_])=\"" + lang_string + "\"))";
				// Text for theme BNN in the chosen language goes into uom_1; BTX and ME below fill
				// uom_2 and uom_3 the same way.
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 6 });

				theme = "BTX";
				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PRODUCTSTRINGS].[TXT_] FROM X_PARTNOXYNO INNER JOIN X_PRODUCTSTRINGS ON [X_PARTNOXYNO].[XYNO_]=[X_PRODUCTSTRINGS].[XYNO_] WHERE ((([X_PARTNOXYNO].[THEME_])=\"" + theme + "\") And (([X_PRODUCTSTRINGS].[LNGID_])=\"" + lang_string + "\"))";
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 7 });

				theme = "ME";
				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PRODUCTSTRINGS].[TXT_] FROM X_PARTNOXYNO INNER JOIN X_PRODUCTSTRINGS ON [X_PARTNOXYNO].[XYNO_]=[X_PRODUCTSTRINGS].[XYNO_] WHERE ((([X_PARTNOXYNO].[THEME_])=\"" + theme + "\") And (([X_PRODUCTSTRINGS].[LNGID_])=\"" + lang_string + "\"))";
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 8 });

				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PARTNOXYNO].[XYNO_] FROM X_PARTNOXYNO WHERE ((([X_PARTNOXYNO].[THEME_])=\"" + theme + "\"))";
				// Raw ME ids set is_me for parts whose id is ME_000005.
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 15 });

				sql = "SELECT [PARTNO_], [NAME_], [VALMIN_], [VALMAX_], [STEP_], [UNITID_] FROM X_PARTNOVALUES";
				// Columns map to codes in order: NAME_ to maxunit, VALMIN_, VALMAX_ and STEP_ to
				// factor1 to factor3, and UNITID_ to uom_internal.
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 10, 11, 12, 13, 14 });

				sql = "SELECT [PARTNO_], [SUBSETID_] FROM X_PARTNOSUBSET";
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", "X_PARTNOSUBSET", new int[] { 0, 16 });

				theme = "BTN";
				sql = "SELECT [X_PARTNOXYNO].[PARTNO_], [X_PARTNOXYNO].[XYNO_] FROM X_PARTNOXYNO WHERE ((([X_PARTNOXYNO].[THEME_])=\"" + theme + "\"))";
				// Any BTN row with value FACE marks the part as visible.
				MakeDkiList(DkiList, sql, @"data\tables\ado\DKI3RUN_2K.mdb", theme, new int[] { 0, 17 });

				DkiHelper.DkiPart[] plist = new DkiHelper.DkiPart[DkiList.Values.Count];
				DkiList.Values.CopyTo(plist, 0);
				List<DkiHelper.DkiPart> psortlist = new List<DkiHelper.DkiPart>(plist);
				psortlist.Sort(new DkiPartNoCompareX());

				return psortlist;
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Compares two parts numerically when both part numbers parse as int, so "9" sorts before
		/// "10". Otherwise it falls back to the culture-sensitive string comparison, and returns 0
		/// only if that throws too.
		/// </summary>
		class DkiPartNoCompareX : IComparer<DkiHelper.DkiPart>
		{
			public int Compare(DkiHelper.DkiPart sx, DkiHelper.DkiPart sy)
			{
				try
				{
					int nx = int.Parse(sx.partno);
					int ny = int.Parse(sy.partno);
					return nx - ny;
				}
				catch { }

				try { return string.Compare(sx.partno, sy.partno); }
				catch { }

				return 0;
			}
		}
	}
}
