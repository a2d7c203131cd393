/*
 * Runs the main window's settings, about, import and closing commands. ShowSettingsDialog shows
 * the options dialog and, only on OK, compares SharedSettings with the values cached in
 * SharedResources to decide which refreshes to run: recomputing circuit and project components,
 * reloading the item list, starting the background data-version load and saving the options.
 * MainForm_FormClosed writes window layout, database and library tab options back and may start a
 * downloaded update installer. ImportItemList_Click reads a parts list file through _f14ca_ into
 * the active sheet, and _f14c6_ merges one imported row with its catalog article into attributes
 * on a parts-list item.
 */
namespace EvviVan
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Drawing;
	using System.Security.AccessControl;
	using System.Security.Permissions;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Resources;


	using GalriVia;
	using FTUpdateDLL;
	using ManageDataBase;


	/// <summary>
	/// MainForm	
	/// 
	/// All top-level menu item code goes here.
	/// 
	/// </summary>
	public partial class ApplicationWindow : System.Windows.Forms.Form
	{
		private void Settings_Click(object sender, EventArgs e)
		{
			ShowSettingsDialog(this, OptionsDialog.StartPage._e48_);
		}
		private void setTNG_Click(object sender, EventArgs e)
		{
			// Both commands run only when the ProductCatalog feature check passes; setTNG passes
			// "*" to _f1498_ and delTNG passes null.
			if (SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog))
				_f1498_("*");
		}
		private void delTNG_Click(object sender, EventArgs e)
		{
			if (SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog))
				_f1498_(null);
		}

		/// <summary>
		/// Shows the options dialog modally over ParentDlg and returns true only on OK; on cancel
		/// nothing below runs and no option is saved. The dialog gets the update-check delegate
		/// _f10ce_ and the database list as an array made from _f11e2_.
		/// </summary>
		public bool ShowSettingsDialog(System.Windows.Forms.Form ParentDlg, OptionsDialog.StartPage initialPage)
		{
			bool pref_3d = SharedSettings._f114f_;
			OptionsDialog custom_settings = new OptionsDialog(SharedSettings, new ApplicationWindow.CheckForUpdateDelegate(this._f10ce_), this._f127e_, this._f80c_, UserDataBaseOptions._f11e2_.ToArray(), initialPage);
			custom_settings._f1903_ = _f14b0_;
			custom_settings._f10ea_ = _f10ea_;
			if (custom_settings.ShowDialog(ParentDlg) == DialogResult.OK)
			{
				_f14b0_ = custom_settings._f1903_;
				// A new data version clears the CatalogArticleCache hashtable. This happens before
				// SharedResources._f2584_ is updated further down, so the version check below
				// still sees the change.
				if (SharedSettings._f110c_ != SharedResources._f2584_) 
					CatalogArticleCache = new System.Collections.Hashtable();
				// If any of these five values differs from the copy in SharedResources, all five
				// are copied over and components are recomputed with _f2070_: first on circuits of
				// open sheets that have the inherit flag and at least one component, then on every
				// project that has a tree.
				if (SharedResources._f1100_ != SharedSettings._f1100_ || SharedResources._f1101_ != SharedSettings._f1101_ || SharedResources._f1102_ != SharedSettings._f1102_ || 
					SharedResources._f1108_ != SharedSettings._f1108_ || SharedResources._f1109_ != SharedSettings._f1109_)
				{
                    SharedResources._f1100_ = SharedSettings._f1100_;
                    SharedResources._f1101_ = SharedSettings._f1101_;
                    SharedResources._f1102_ = SharedSettings._f1102_;
                    SharedResources._f1108_ = SharedSettings._f1108_;
                    SharedResources._f1109_ = SharedSettings._f1109_;
                    List<FTCircuit> circuits = new List<FTCircuit>();
					// Several sheets can show the same circuit, so Contains keeps each circuit in
					// the list once.
					foreach (CircuitWindow child in this.Sheets)	// collect circuits for which needed
						if (!circuits.Contains(child._f288_) && child._f288_._f2025_.inherit && child._f288_.Components.Count > 0) 
							circuits.Add(child._f288_);
					if (circuits.Count > 0)
						foreach (FTCircuit circuit in circuits)	// update components on them
							circuit._f2070_(FindOwningProject(circuit));
                    foreach (FTProject project in Projects)
						if (project != null && project.ProjectTree != null)
							project._f2070_(project.ProjectTree);
				}
                if (SharedResources._f1108_ != SharedSettings._f1108_) SharedResources._f1108_ = SharedSettings._f1108_;
                if (SharedResources._f1109_ != SharedSettings._f1109_) SharedResources._f1109_ = SharedSettings._f1109_;
                SharedSettings.SaveOptions(RegKeyOptions, RegKeyOptionsProf);
				// Every open circuit is flagged changed, but projects get _f215d_ set only when
				// SharedSettings._f114f_ differs from pref_3d, the value read before the dialog
				// opened.
				foreach (CircuitWindow child in this.Sheets)		// Redraw all circuits
					child._f288_.SetChangedFlag();
				foreach (FTProject project in Projects)		// Redraw all projects
					if (project.ProjectTree != null && SharedSettings._f114f_ != pref_3d)
						project._f215d_ = true;

				// The new value is cached first, then _f1271_ runs, and the component library
				// window, if open, gets the new value and _f7a2_.
				if (SharedSettings._f110a_ != SharedResources._f110a_)	// only update itemlist database when needed
				{
                    SharedResources._f110a_ = SharedSettings._f110a_;
                    _f1271_();
					if (this.ComponentLibraryWindow != null)
					{
						this.ComponentLibraryWindow._f6e3_(SharedSettings._f110a_);
						this.ComponentLibraryWindow._f7a2_();
					}
				}
                // CatalogArticleCache was already replaced with an empty table above under the
                // same condition, so the worker _f123e_ is started with the new version unless it
                // is busy; if it is busy, no load is queued here.
                if (SharedSettings._f110c_ != SharedResources._f2584_)	// only update dataversion database when needed
				{
                    SharedResources._f2584_ = SharedSettings._f110c_;
                    List<FTCircuit> circuits = new List<FTCircuit>();
					foreach (CircuitWindow child in this.Sheets)	// collect circuits for which needed
						if (!circuits.Contains(child._f288_) && child._f288_._f110c_ == null && 
							child._f288_._f212a_(FindOwningProject(child._f288_)) == SharedSettings._f110c_ && child._f288_.Components.Count > 0)
							circuits.Add(child._f288_);
						{
							if (!CatalogArticleCache.ContainsKey(SharedSettings._f110c_) && !_f123e_.IsBusy)
								_f123e_.RunWorkerAsync(SharedSettings._f110c_);
						}
				}
				// _f110d_ is compared exactly and _f110e_ case-insensitively through ToUpper, so a
				// change of case only, such as "ab" to "AB", skips this refresh.
				if (SharedSettings._f110d_ != SharedResources._f2585_ ||
					SharedSettings._f110e_.ToUpper() != SharedResources._f2586_.ToUpper())	// only update language database when needed
				{
                    SharedResources._f2585_ = SharedSettings._f110d_;
                    SharedResources._f2586_ = SharedSettings._f110e_;
                    List<FTCircuit> circuits = new List<FTCircuit>();
					// Only circuits with no own _f110d_, whose value resolved through the owning
					// project by _f2129_ equals the new setting and which have components, are
					// updated.
					foreach (CircuitWindow child in this.Sheets)	// collect circuits for which needed
						if (!circuits.Contains(child._f288_) && child._f288_._f110d_ == null && 
							child._f288_._f2129_(FindOwningProject(child._f288_)) == SharedSettings._f110d_ && child._f288_.Components.Count > 0)
							circuits.Add(child._f288_);
					if (circuits.Count > 0)
						foreach (FTCircuit circuit in circuits)	// update components on them
							circuit._f2070_(FindOwningProject(circuit));
				}
				// When _f1123_ is off, _f1384_ is called with true for every open project.
				if (!SharedSettings._f1123_)
					foreach (FTProject project in Projects)
						_f1384_(project, true);
				if (!SharedSettings._f1137_ && !SharedSettings._f1138_ && !SharedSettings._f1135_ && !SharedSettings._f1136_) 
					SharedSettings._f113f_ = false;	// no more favourites shown, switch off showFAU option
				else 
					SharedSettings._f113f_ = true;		// at least one favourite shown, switch on showFAU option
				_f1210_();
				CheckCurrentMenuCommands();
				return true;
			}
			else
				return false;
	}
		
		private void AttachMainForm(ApplicationWindow mainForm)
		{
		}
		
		private void About_Click(object sender, EventArgs e)
		{
			_c2b_ version = new _c2b_(SharedSettings);
			if (version.ShowDialog() == DialogResult.OK)
			{
				ApplyRenderMode();
				SharedSettings.SaveOptions(RegKeyOptions, RegKeyOptionsProf);
				CheckCurrentMenuCommands();
			}
		}

		/// <summary>
		/// Applies the single render mode from SharedSettings._f1111_ to the top toolstrip panel,
		/// the menu strip, the status strip, each named toolbar and both dock strips. Only System
		/// mode changes BackColor, setting the menu strip to SystemColors.Control; other modes
		/// leave it as it was.
		/// </summary>
		private void ApplyRenderMode()
		{
			ToolStripRenderMode RenderMode = SharedSettings._f1111_;
            toolStripContainer1.TopToolStripPanel.RenderMode = RenderMode;
            menuStrip1.RenderMode = RenderMode;
            if (RenderMode == ToolStripRenderMode.System)
                menuStrip1.BackColor = SystemColors.Control;
            ToolStripFileEdit.RenderMode = RenderMode;
			ToolStripDraw.RenderMode = RenderMode;
			ToolStripPenBrush.RenderMode = RenderMode;
			ToolStripAlignTransform.RenderMode = RenderMode;
			ToolStripView.RenderMode = RenderMode;
			ToolStripHelp.RenderMode = RenderMode;
			ToolStripSnap.RenderMode = RenderMode;
			ToolStripLayer.RenderMode = RenderMode;
			ToolStripDimension.RenderMode = RenderMode;
			ToolStripSimulate.RenderMode = RenderMode;
			LeftDockToolStrip.RenderMode = RenderMode;
			RightDockToolStrip.RenderMode = RenderMode;
			statusStrip1.RenderMode = RenderMode;
		}

		/// <summary>
		/// When _f10ed_ is set the handler returns at once, so no options, layout or library tabs
		/// are saved and no installer starts.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (_f10ed_) return;

			// Save all Options
			if (SharedSettings != null) 
			{
				SharedSettings._f1155_ = this.Location;
				SharedSettings._f1156_ = this.Size;
				SharedSettings._f1157_ = this.WindowState == FormWindowState.Maximized;
				SharedSettings._f1158_ = this.WindowState == FormWindowState.Minimized;
				SharedSettings._f1181_ = LeftPanelWidth;
				SharedSettings._f1182_ = RightPanelWidth;
				// Tab state is stored as 0, 1 for the project files tab or 2 for the object
				// browser tab; the object browser check is applied second, so it wins when both
				// are checked.
				SharedSettings._f1183_ = (this.ProjectFilesTab1.Checked ? 1 : 0);
                if (this.ObjectBrowserTab1.Checked) SharedSettings._f1183_ = 2;
                SharedSettings._f1184_ = (this.ProjectFilesTab2.Checked ? 1 : 0);
                if (this.ObjectBrowserTab2.Checked) SharedSettings._f1184_ = 2;
                SharedSettings.SaveOptions(RegKeyOptions, RegKeyOptionsProf);
			}
			if (UserDataBaseOptions != null)
				UserDataBaseOptions.SaveOptions(RegKeyDataBase);

			// The library tab list is rebuilt from scratch from the projects open in the component
			// library window, each entry holding the file name and the window's _f7bd_ value for
			// it; the last SaveOptions argument is true when _f6cb_ is null.
			if (this.ComponentLibraryWindow != null && LibraryTabs != null)
			{
				LibraryTabs._f11de_.Clear();
				FTProject[] projects = this.ComponentLibraryWindow._f719_();
				if (projects != null && projects.Length > 0)
				{
					foreach (FTProject c in projects)
					{
						ApplicationWindow.LibraryTabOptions._c8a_ arch = new ApplicationWindow.LibraryTabOptions._c8a_();
						arch.file_name = c.file_name;
						arch._f6df_ = this.ComponentLibraryWindow._f7bd_(c);
						LibraryTabs._f11de_.Add(arch);
					}
				}
				LibraryTabs.SaveOptions(RegKeyCompLib, this.ComponentLibraryWindow._f723_(), this.ComponentLibraryWindow._f6cb_ == null);
			}

			_f1303_();

			// An installer starts only when _f10ee_ is set and the downloaded file exists. If
			// start.exe and the expected folders and executable exist at the root of the drive the
			// program runs from, start.exe gets ACTION=UPDATESTICK; otherwise a path ending in
			// .msi in any case goes through msiexec with CallMSIUpdate, and any other file is run
			// directly. Exceptions are swallowed.
			if (_f10ee_ && _f10c8_ != null && _f10c8_.Update != null)
			{
				try
				{
					if (File.Exists(_f10c8_.Update.LocalFullPath))
					{
						string root = Path.GetPathRoot(Application.ExecutablePath);
						string starterPath = Path.Combine(root, "start.exe");
						string cmstick = Path.Combine(root, "CM-Stick");
						string bin = Path.Combine(root, @"FluidDrawP5");
						string app = Path.Combine(bin, @"bin\FluidDrawP5.exe");
						if (File.Exists(starterPath) && Directory.Exists(cmstick) && Directory.Exists(bin) && File.Exists(app))
							_f10c8_.StartInstallation(starterPath, "ACTION=UPDATESTICK");
						else if (_f10c8_.Update.LocalFullPath.ToLower().EndsWith(".msi"))
							_f10c8_.StartInstallation("msiexec.exe", string.Format(CallMSIUpdate, _f10c8_.Update.LocalFullPath));
						else
							_f10c8_.StartInstallation(_f10c8_.Update.LocalFullPath, "");
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Needs the ProductCatalog feature and an active sheet; exceptions anywhere in the import
		/// are swallowed without a message.
		/// </summary>
		private void ImportItemList_Click(object sender, EventArgs e)
		{
			if (!SharedResources._f24ff_(SharedResources._f24f9_.ProductCatalog))
				return;
			if (ActiveSheet != null)
			{
				try
				{
					FTFileIO dlg = new FTFileIO(_f808_);
					ProgramFileDialog fd = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(dlg.RenderFileBitmap), false);
					fd._f310b_ = GalriVia.Controls._f3117_.Bottom;
					fd.OpenDialog.InitialDirectory = GetInitialDirectory(".CSV");
					fd.OpenDialog.AddExtension = true;
					fd.OpenDialog.Filter = SharedResources.TransProg("~FileTypeCSV") + " (*.csv)|*.csv" + "|" + 
						SharedResources.TransProg("~FileTypeXML") + " (*.xml)|*.xml" + "|" + 
						SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";

					DialogResult res = fd.ShowDialog(this);
					string fileName = fd.OpenDialog.FileName;
					fd.Dispose();
					if (res == DialogResult.OK)
					{
						RememberLastFile(fileName);
						List<ApplicationWindow.PartsListItem> allItems = _f14ca_(fileName);
						// A null or empty list from _f14ca_ counts as a failed load and shows the
						// warning; otherwise the items go into the active sheet and _f1534_ runs
						// only when _f14da_ reports success.
						if (allItems != null && allItems.Count > 0)
						{
							if (_f14da_(allItems, ActiveSheet, true, true))	// insert into current sheet
								_f1534_();
						}
						else
							MessageBox.Show(fileName + "\n" + SharedResources.TransProg("~MessageFailedToLoadFile"), _f10a6_,
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Returns the named attribute's value, or an empty string when the node lacks that
		/// attribute.
		/// </summary>
		private static string _f14bf_(XmlNode item, string attrib)
		{
			if (item.Attributes[attrib] != null)
				return item.Attributes[attrib].Value;
			return "";
		}

		// fill in component attributes from component list and csv item - return main category
		private string _f14c6_(ApplicationWindow._c92_ csv_item, FTFileIO.CatalogArticle dbs2, ref ApplicationWindow.PartsListItem current_item, List<ApplicationWindow.PartsListItem> all_items, string lang)
		{
			// cat holds the category from the csv/xml attributes and is the return value; cat2
			// holds the category from the component list and only decides whether catalog values
			// may fill gaps.
			string cat = "";
			string cat2 = "";
			// Names already added are kept here so the first occurrence of a name wins; csv
			// attributes are read first, so they take precedence over component-list ones with the
			// same name.
			Dictionary<string, FTComponent.ComponentAttribute> compAttribs = new Dictionary<string, FTComponent.ComponentAttribute>();
			current_item._f14c5_ = new List<FTComponent.ComponentAttribute>();
			if (csv_item._f14c5_ != null)
			{
				// The string alternates names and values separated by "&": "A&1&B&2" gives A=1 and
				// B=2. An odd part count, as in "A&1&B", imports nothing from this string.
				string[] singles = csv_item._f14c5_.Split("&".ToCharArray());
				if (singles != null && singles.Length % 2 == 0)
				{
					for (int n = 0; n < singles.Length / 2; n++)	// import name/value pairs from what we have in csv/xml
					{
						try
						{
							string name = singles[n * 2];
							string val = singles[n * 2 + 1];

							// cat takes the last non-empty value of this attribute, even when a
							// repeated name is not added again as an attribute.
							if (name == FTConst._f2f58_ && val.Length > 0) cat = val;

							if (!compAttribs.ContainsKey(name))
							{
								FTComponent.ComponentAttribute attrib = new FTComponent.ComponentAttribute(name, val, "");
								current_item._f14c5_.Add(attrib);
								compAttribs[name] = attrib;
							}
						}
						catch
						{ }
					}
				}
			}
			// taken from component list item
			if (dbs2 != null && dbs2._f14c5_ != null)
			{
				foreach (string[] attribs in dbs2._f14c5_)
				{
					try
					{
						string name = attribs[0];
						string val = attribs[1];

						// Category names are compared after passing both through TranslateTo with the
						// current language, so the component-list category is found whatever
						// language its name is stored in.
						if (SharedResources.TranslateTo(name, lang) == SharedResources.TranslateTo(FTConst._f2f58_, lang) && val.Length > 0) cat2 = val;
						if (!compAttribs.ContainsKey(name))
						{
							FTComponent.ComponentAttribute attrib = new FTComponent.ComponentAttribute(name, val, "");
							current_item._f14c5_.Add(attrib);
							compAttribs[name] = attrib;
						}
					}
					catch
					{ }
				}
			}
			// An item with no attributes from either source ends with _f14c5_ null rather than an
			// empty list.
			if (current_item._f14c5_.Count < 1)
				current_item._f14c5_ = null;

			// add remaining from csv input
			if (!string.IsNullOrEmpty(csv_item.designation)) current_item.designation = csv_item.designation;
			// Catalog values fill empty csv fields only when the two categories match ignoring
			// case, or when the catalog has no category and the csv category is empty or the
			// literal "zallevia". Example: csv "Valve" with catalog "valve" merges; csv "Valve"
			// with catalog "Pump" does not.
			if (dbs2 != null)
			if ((String.IsNullOrEmpty(cat2) && (String.IsNullOrEmpty(cat) || cat.ToLower() == "zallevia")) ||
				cat.ToLower() == cat2.ToLower())
			{
				csv_item = csv_item.Clone();
				if (current_item.sym_name == null || current_item.sym_name.Length < 1) current_item.sym_name = dbs2.sym;
				if (csv_item.type == null || csv_item.type.Length < 1) csv_item.type = dbs2.type;
				if (csv_item._f14c1_ == null || csv_item._f14c1_.Length < 1) csv_item._f14c1_ = dbs2._f14c1_;
				if (csv_item._f14c2_ == null || csv_item._f14c2_.Length < 1) csv_item._f14c2_ = dbs2._f14c2_;
				// _f14c3_ below zero counts as unset; zero is neither filled from the catalog nor,
				// at the check further down, written as an attribute.
				if (csv_item._f14c3_ < 0) csv_item._f14c3_ = dbs2._f14c3_;
				if (csv_item._f14c4_ == null || csv_item._f14c4_.Length < 1) csv_item._f14c4_ = dbs2._f14c4_;
				// When the article's _f14bc_ is false, an amount attribute holding
				// current_item.count is added and the item's own _f14bc_ is cleared.
				if (!dbs2._f14bc_)
				{
                    current_item.attribs.Add(new FTComponent.ComponentAttribute("~DKIAmountOfItems", SharedResources.TranslateTo("~DKIAmountOfItems", lang), current_item.count.ToString(), ""));
					current_item._f14bc_ = false;
				}
			}
				// From here on every non-empty field becomes a translated attribute, whether or
				// not a catalog article was found.
				string text2;
				text2 = csv_item._f14c0_;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f5c_, SharedResources.TranslateTo(FTConst._f2f5c_, lang), text2, ""));
				text2 = csv_item.type;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f5d_, SharedResources.TranslateTo(FTConst._f2f5d_, lang), text2, ""));
				if (csv_item._f14c3_ > 0)
				{
						text2 = csv_item._f14c3_.ToString();
						if (text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f61_, SharedResources.TranslateTo(FTConst._f2f61_, lang), text2, ""));
				}
				text2 = csv_item._f14c1_;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f62_, SharedResources.TranslateTo(FTConst._f2f62_, lang), text2, ""));
				text2 = csv_item._f14c2_;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f63_, SharedResources.TranslateTo(FTConst._f2f63_, lang), text2, ""));
				text2 = csv_item._f14c4_;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f64_, SharedResources.TranslateTo(FTConst._f2f64_, lang), text2, ""));
				text2 = csv_item._f940_;
				if (text2 != null && text2.Length > 0)
				{
                    current_item._f940_ = text2;
                    current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang), text2, ""));
				}
				text2 = csv_item._f941_;
				if (text2 != null && text2.Length > 0)
				{
                    current_item._f941_ = text2;
                    current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f66_, SharedResources.TranslateTo(FTConst._f2f66_, lang), text2, ""));
				}
				text2 = csv_item._ffd1_;
				if (text2 != null && text2.Length > 0) current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f67_, SharedResources.TranslateTo(FTConst._f2f67_, lang), text2, ""));

				try
				{
					// With option _f10f2_ on, an article without _f2a93_ and no _f940_ taken from
					// the input, the type is used as _f940_ instead.
					if (this.SharedSettings._f10f2_ && dbs2 != null && String.IsNullOrEmpty(dbs2._f2a93_) &&
						String.IsNullOrEmpty(current_item._f940_) && !String.IsNullOrEmpty(csv_item.type))
					{
                        current_item._f940_ = csv_item.type;
                        current_item.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang), csv_item.type, ""));
					}
				}
				catch
				{ }
			return cat;
		}

	}
}
