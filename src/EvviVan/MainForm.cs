/*
 * Runs the main window's whole startup in order, then provides a small registry-writing helper.
 * MainForm_Load first handles an optional symbol-folder prompt and 3D setup and shows a splash
 * window. It then loads symbol specifications and language dictionaries and layers text overrides
 * on them from symbol-string updates, the registry and a fallback language. Next it settles the
 * program and catalog languages, builds toolbars, libraries and panels, reopens the saved window
 * layout and any circuits named on the command line, and finally starts timers and an optional
 * auto-connect. Most steps sit in their own try block with an empty catch, so a failing step is
 * skipped and loading goes on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Security.Permissions;
using GalriVia;
using ManageDataBase;
using FTCompLib;
using TelriBex;

namespace EvviVan
{
		public partial class MainForm : Form
		{
				private void MainForm_Load(object sender, EventArgs e)
				{
						// The folder check runs only when this per-user key exists; without it
						// CreateSymbolFolder keeps its current value and nothing is asked.
						RegistryKey kZallevia = Registry.CurrentUser.OpenSubKey(RegKeyZallevia);
						if ((kZallevia != null))
						{
								try
								{
										// GetValue returns the current CreateSymbolFolder when the
										// value name is absent; a stored value that is not a
										// string makes the cast throw, and the catch then sets the
										// folder to null.
										SharedResources.CreateSymbolFolder = (string)kZallevia.GetValue(RegStringCreateSymbolFolder, SharedResources.CreateSymbolFolder);
										if ((!string.IsNullOrEmpty(SharedResources.CreateSymbolFolder)))
										{
												if (Directory.Exists(SharedResources.CreateSymbolFolder))
												{
														// Only subdirectories count as content here, so a
														// folder that holds files but no subfolders still
														// leads to the creation question.
														if ((Directory.GetDirectories(SharedResources.CreateSymbolFolder).Length > 0))
														{
																MessageBox.Show(this, SharedResources.CreateSymbolFolder + Environment.NewLine + "is not empty", productName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														}
														else
														{
																if (MessageBox.Show(this, SharedResources.CreateSymbolFolder + Environment.NewLine + "Create component library folder structure?", productName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
																{
																		// This flag is only ever set here, never cleared,
																		// and only when the user answers Yes.
																		SharedResources.CreateSymbolFolderStructure = true;
																}
														}
												}
												else
												{
														MessageBox.Show(this, SharedResources.CreateSymbolFolder + Environment.NewLine + "does not exist", productName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
												}
										}
								}
								catch
								{
										SharedResources.CreateSymbolFolder = null;
								}
								// The key is closed after the try/catch, so it is released even
								// when reading or prompting failed.
								kZallevia.Close();
						}
						try
						{
								// Init3D receives the window handle converted to uint; any
								// exception, including one from that conversion, leaves handle3D
								// at 0.
								handle3D = Init3D((uint)(this.Handle), 1);
						}
						catch
						{
								handle3D = 0;
						}
						SharedResources.ApplicationTitle = windowTitle;
						toolStripItemHidden.Visible = false;
						// Without the FluidDrawV6 feature the items numbered 4 to 6 are removed
						// from both the line-start and line-end menus; any failure is ignored and
						// the remaining items stay.
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.FluidDrawV6)))
						{
								try
								{
										toolStripLineEnd.DropDownItems.Remove(toolStripLineEndItem6);
										toolStripLineEnd.DropDownItems.Remove(toolStripLineEndItem5);
										toolStripLineEnd.DropDownItems.Remove(toolStripLineEndItem4);
										toolStripLineStart.DropDownItems.Remove(toolStripLineStartItem6);
										toolStripLineStart.DropDownItems.Remove(toolStripLineStartItem5);
										toolStripLineStart.DropDownItems.Remove(toolStripLineStartItem4);
								}
								catch
								{
								}
						}
						// The icon comes from a resource embedded in the assembly and is located
						// relative to MainForm's namespace, then shared through SharedResources.
						this.Icon = new System.Drawing.Icon(typeof(MainForm), "Resources.FluidDraw5P.ico");
						SharedResources.CreateDrawingFrameBorders = CreateDrawingFrameBorders;
						SharedResources.ApplicationIcon = this.Icon;
						// LicenseId becomes the first line of license.txt cut to at most 14
						// characters: a 20-character line gives its first 14, a 9-character line
						// is kept whole. A missing file, an empty file or an empty first line
						// leaves LicenseId unchanged.
						string license_path = Path.Combine(SharedResources.ProgramDataFolder, "license.txt");
						string[] license;
						string AdditionalMsg = "";
						if ((File.Exists(license_path)))
						{
								license = File.ReadAllLines(license_path);
								if (license.Length > 0 && license[0].Length > 0)
								{
										SharedResources.LicenseId = license[0].Substring(0, Math.Min(license[0].Length, 14));
								}
						}
						AboutBoxFluidDraw2 aboutV6 = null;
						SplashWindow aboutV5 = null;
						// Exactly one splash window is shown, chosen by the same feature flag as
						// above. Refresh paints it immediately because the UI thread stays busy
						// until the end of this method, where the splash is hidden and disposed.
						if (SharedResources.IsFeatureEnabled(SharedResources.Feature.FluidDrawV6))
						{
								aboutV6 = new AboutBoxFluidDraw2(AdditionalMsg, true, SharedResources.ProgramLanguage);
								aboutV6.StartPosition = FormStartPosition.CenterScreen;
								aboutV6.Show();
								aboutV6.Refresh();
						}
						else
						{
								aboutV5 = new SplashWindow(AdditionalMsg);
								aboutV5.StartPosition = FormStartPosition.CenterScreen;
								aboutV5.Show();
								aboutV5.Refresh();
						}
						// Options must exist before the language steps below, which read and
						// overwrite options.ProgramLanguage and options.CatalogLanguage.
						options = new MainForm.Options(this, RegKeyOptions, RegKeyOptionsProf);
						// Stays true unless the external language file is fully loaded; while
						// true, lang.db is read again further down and replaces language_list.
						bool WaitWhileLoadingTranslated = true;
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.DrawingFrameEditor)))
						{
								menuItemDrawingFrameEditor.Visible = false;
								toolStripDrawingFrameEditor.Visible = false;
						}
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.DefineAndDeleteConnector)))
						{
								menuItemDefineConnector.Visible = false;
								toolStripDefineConnector.Visible = false;
								toolStripDeleteConnector.Visible = false;
						}
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.CurrentPathDisplay)))
						{
								menuItemCurrentPath.Visible = false;
						}
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.Diagnosis)))
						{
								MenuItemDiagnosis.Visible = false;
						}
						if ((!SharedResources.IsFeatureEnabled(SharedResources.Feature.Grafcet)))
						{
								MenuItemViewGrafcet.Visible = false;
						}
						// Worker 1 is only wired to its handlers here; nothing in this method
						// starts it.
						backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker1.WorkerSupportsCancellation = true;
						backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker1_DoWork);
						backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
						try
						{
								// Each .bmp in the tool-button folder becomes a toolbar button
								// whose Tag and tooltip are the file name without extension. An
								// exception such as an unreadable bitmap stops the whole loop, so
								// later files get no button.
								string path = SharedResources.ToolButtonFolder;
								if ((Directory.Exists(path)))
								{
										string[] buttons = Directory.GetFiles(path, "*.bmp");
										foreach (string button in buttons)
										{
												ToolStripItem item = new ToolStripButton("", new Bitmap(button), UserButton_Click);
												item.Tag = Path.GetFileNameWithoutExtension(button);
												item.ToolTipText = Path.GetFileNameWithoutExtension(button);
												int pos = 0;
												// The lazy \D*? skips leading non-digits and pos
												// captures the first run of digits: "valve12" gives
												// 12. A name without digits leaves pos at 0.
												Match match = Regex.Match(Path.GetFileNameWithoutExtension(button), "\\D*?(?<pos>\\d+)");
												if ((match != null) && (match.Groups.Count == 2))
												{
														string possNum = match.Groups["pos"].ToString();
														int.TryParse(possNum, out pos);
												}
												// The index is capped at the current item count, so
												// pos 12 on a 3-item strip appends at the end;
												// several buttons with pos 0 each go in front, the
												// later one first.
												toolStripUserButtons.Items.Insert(Math.Min(pos, toolStripUserButtons.Items.Count), item);
										}
								}
						}
						catch
						{
						}
						// symbolValidities is passed as it is now; it is loaded from compat.kb
						// further down only if it is still null.
						NoXmlMultithreading lSymbolSpecification = new NoXmlMultithreading(symbolValidities);
						using (Stream stream = SharedResources.OpenStream(Path.Combine(SharedResources.DomainFolder, "domain-kb.xml")))
						{
								FTSymbolSpecs = lSymbolSpecification.XMLReadSymbolSpecs(stream, null, null);
						}
						SharedResources.SymbolSpecification = FTSymbolSpecs;
						// With an external lang_zallevia.xml, the program languages are read from
						// it first, lang.db is read for just those languages, and the external
						// file is merged on top.
						if ((File.Exists(Path.Combine(SharedResources.ExternalLanguageFolder, "lang_zallevia.xml"))))
						{
								try
								{
										NoXmlMultithreading lLanguageFileParser = new NoXmlMultithreading(null);
										List<string> lZalleviaLanguageMappings = new List<string>();
										lLanguageFileParser.ScanXml(Path.Combine(SharedResources.ExternalLanguageFolder, "lang_zallevia.xml"), new Dictionary<string, SharedResources.LanguageDictionary>(), lZalleviaLanguageMappings, out programLanguages);
										// The idents are joined with a trailing comma that Trim
										// removes: DE and ENUS give "DE,ENUS".
										string idents = "";
										foreach (ProductCatalog.Item lang in programLanguages)
												idents += lang.ident + ",";
										idents = idents.Trim(',');
										List<string> lList1;
										string[] lArray1;
										string[] lArray2;
										List<string> lList2;
										string[] lArray3;
										SharedResources.language_list = lLanguageFileParser.ScanXml(Path.Combine(SharedResources.DatabaseFolder, "lang.db"), out lList1, out lArray1, out lZalleviaLanguageMappings, out lArray2, out lList2, out lArray3, idents);
										SharedResources.language_list = lLanguageFileParser.ScanXml(Path.Combine(SharedResources.ExternalLanguageFolder, "lang_zallevia.xml"), SharedResources.language_list, lZalleviaLanguageMappings, out programLanguages);
										// The XX dictionary maps every DE key to itself, so
										// choosing XX shows the raw text keys. If DE is missing or
										// XX already exists, the exception lands in the empty
										// catch before the flag is cleared and the XX menu shown,
										// and lang.db is reloaded later.
										SharedResources.LanguageDictionary festoxx = new SharedResources.LanguageDictionary();
										foreach (string str in SharedResources.language_list["DE"].Keys)
												festoxx.Add(str, str);
										SharedResources.language_list.Add("XX", festoxx);
										WaitWhileLoadingTranslated = false;
										menuItemLanguageXX.Visible = true;
								}
								catch
								{
								}
						}
						else
						{
								// Without the external file, a lang_zallevia.xml in the database
								// folder is imported: lang.xml is first converted so lang.db is
								// current, lang.db and the import are merged, and the result is
								// exported back to lang.xml. FallbackLanguage is cleared, which
								// skips the fallback fill below.
								if ((File.Exists(Path.Combine(SharedResources.DatabaseFolder, "lang_zallevia.xml"))))
								{
										SharedResources.FallbackLanguage = null;
										try
										{
												if (File.Exists(Path.Combine(SharedResources.DatabaseFolder, "lang.xml")))
														NoXmlMultithreading.ConvertXmlToDb(Path.Combine(SharedResources.DatabaseFolder, "lang.xml"), Path.Combine(SharedResources.DatabaseFolder, "lang.db"));
												NoXmlMultithreading lLanguageFileParser2 = new NoXmlMultithreading(null);
												List<string> lList1;
												string[] lArray1;
												List<string> lZalleviaLanguageMappings;
												string[] lArray2;
												List<string> lList2;
												string[] lArray3;
												SharedResources.language_list = lLanguageFileParser2.ScanXml(Path.Combine(SharedResources.DatabaseFolder, "lang.db"), out lList1, out lArray1, out lZalleviaLanguageMappings, out lArray2, out lList2, out lArray3, null);
												SharedResources.language_list = lLanguageFileParser2.ScanXml(Path.Combine(SharedResources.DatabaseFolder, "lang_zallevia.xml"), SharedResources.language_list, lZalleviaLanguageMappings);
												if (SharedResources.language_list != null)
												{
														lLanguageFileParser2.Export(Path.Combine(SharedResources.DatabaseFolder, "lang.xml"), lList1, lArray1, lZalleviaLanguageMappings, lArray2, lList2, lArray3);
												}
												else
												{
														MessageBox.Show("Failed to import \"lang_zallevia.xml\".");
												}
										}
										catch
										{
												MessageBox.Show("Failed to import \"lang_zallevia.xml\".");
										}
								}
						}
						// Each of these XML files, when present, is converted to its .db file on
						// every start; for lang.xml this also turns a freshly exported merge into
						// lang.db.
						if (File.Exists(Path.Combine(SharedResources.DatabaseFolder, "lang.xml")))
								NoXmlMultithreading.ConvertXmlToDb(Path.Combine(SharedResources.DatabaseFolder, "lang.xml"), Path.Combine(SharedResources.DatabaseFolder, "lang.db"));
						if (File.Exists(Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS.xml")))
								NoXmlMultithreading.ConvertXmlToDb(Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS.xml"), Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS.db"));
						if (File.Exists(Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS2D.xml")))
								NoXmlMultithreading.ConvertXmlToDb(Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS2D.xml"), Path.Combine(SharedResources.DatabaseFolder, "X_VARIANTS2D.db"));
						NoXmlMultithreading lLanguageFileParser3 = new NoXmlMultithreading(null);
						// Unless the external path succeeded, language_list is replaced by a fresh
						// read of lang.db, so an import reaches it only through the export and
						// conversion above.
						if (WaitWhileLoadingTranslated)
								SharedResources.language_list = lLanguageFileParser3.ScanXml(Path.Combine(SharedResources.DatabaseFolder, "lang.db"), out programLanguages);
						// Updates are keyed by text key, then by language; for each loaded
						// language a matching entry overwrites or adds the key. Example:
						// updates["~K"]["DE"] = "A" sets the DE text of "~K" to "A". Any exception
						// abandons the remaining updates.
						Dictionary<string, Dictionary<string, string>> lSymStringUpdates = SymbolStrings.LoadSymStringUpdates();
						try
						{
								if (lSymStringUpdates != null && lSymStringUpdates.Count > 0)
								{
										foreach (string lang1 in SharedResources.language_list.Keys)
										{
												SharedResources.LanguageDictionary dict1 = SharedResources.language_list[lang1];
												foreach (string key1 in lSymStringUpdates.Keys)
												{
														if (lSymStringUpdates[key1].ContainsKey(lang1))
																if ((dict1.ContainsKey(key1)))
																		dict1[key1] = lSymStringUpdates[key1][lang1];
																else
																		dict1.Add(key1, lSymStringUpdates[key1][lang1]);
												}
										}
								}
						}
						catch
						{
						}
						try
						{
								if (SharedResources.language_list != null)
								{
										// Registry replacements use one subkey per language name;
										// subkeys for languages not in language_list are ignored.
										RegistryKey kTransRpl = RegistryHelper.OpenSubKey(RegKeyTextReplacement);
										if (kTransRpl != null)
										{
												try
												{
														string[] langs = kTransRpl.GetSubKeyNames();
														foreach (string lang in langs)
														{
																if (SharedResources.language_list.ContainsKey(lang))
																{
																		SharedResources.LanguageDictionary dict = SharedResources.language_list[lang];
																		RegistryKey kLang = kTransRpl.OpenSubKey(lang);
																		if (kLang != null)
																		{
																				try
																				{
																						string[] keys = kLang.GetValueNames();
																						foreach (string key in keys)
																						{
																								try
																								{
																										// Only value names starting with "~" are applied,
																										// and only with non-empty text; each value has its
																										// own try, so one bad value does not stop the rest.
																										if ((key != null) && key.StartsWith("~"))
																										{
																												object value = kLang.GetValue(key);
																												if (value != null)
																												{
																														string new_val = value.ToString();
																														if ((!string.IsNullOrEmpty(new_val)))
																																dict[key] = new_val;
																												}
																										}
																								}
																								catch
																								{
																								}
																						}
																				}
																				catch
																				{
																				}
																				kLang.Close();
																		}
																}
														}
												}
												catch
												{
												}
												kTransRpl.Close();
										}
								}
						}
						catch
						{
						}
						try
						{
								// Fills gaps: in every language other than the fallback, entries
								// with empty text take the fallback's text when that is non-empty.
								// It is skipped when FallbackLanguage was cleared by the import
								// path.
								if ((SharedResources.FallbackLanguage != null) && (SharedResources.language_list != null))
								{
										// Keys are collected first and assigned in a second loop
										// so the dictionary is not changed while its keys are
										// enumerated; the list is cleared for each language.
										List<string> keys = new List<string>();
										SharedResources.LanguageDictionary dict_xx = SharedResources.language_list[SharedResources.FallbackLanguage];
										foreach (string lg in SharedResources.language_list.Keys)
										{
												if (SharedResources.FallbackLanguage != lg)
												{
														keys.Clear();
														SharedResources.LanguageDictionary dict_lg = SharedResources.language_list[lg];
														foreach (string key in dict_lg.Keys)
																if (string.IsNullOrEmpty(dict_lg[key]) && !string.IsNullOrEmpty(dict_xx[key]))
																		keys.Add(key);
														foreach (string key in keys)
																dict_lg[key] = dict_xx[key];
												}
										}
								}
						}
						catch
						{
						}
						// The argument is upper-cased before matching, so "proglang=de" yields
						// "DE". It is applied only when that ident is among programLanguages, and
						// with several such arguments the last valid one wins.
						if ((commandLineArgs != null) && (commandLineArgs.Length > 0))
						{
								foreach (string para in commandLineArgs)
								{
										try
										{
												Match lMatch1 = Regex.Match(para.ToUpper(), "PROGLANG=([A-Z]+)");
												if (lMatch1.Groups.Count > 1)
												{
														string lang = lMatch1.Groups[1].ToString();
														foreach (ProductCatalog.Item language in programLanguages)
																if ((language.ident == lang))
																{
																		options.ProgramLanguage = lang;
																		SharedResources.ProgramLanguage = lang;
																		break;
																}
												}
										}
										catch
										{
										}
								}
						}
						// Whole check is skipped when programLanguages is null.
						try
						{
								if ((programLanguages != null))
								{
										bool bLangExists = false;
										foreach (ProductCatalog.Item ident in programLanguages)
												if ((ident.ident == options.ProgramLanguage))
														bLangExists = true;
										// Falls back to ENUS when the chosen language is not a
										// program language, has no dictionary, or has fewer than
										// 1000 entries; a language with 800 entries is reset to
										// ENUS.
										if ((!bLangExists || !SharedResources.language_list.ContainsKey(options.ProgramLanguage) || (SharedResources.language_list[options.ProgramLanguage].Count < 1000)))
												SharedResources.ProgramLanguage = options.ProgramLanguage = "ENUS";
								}
						}
						catch
						{
						}
						// Applied only once the language is settled; the progress title below is
						// already translated through TransProg.
						ApplyLanguage();
						toolStripSplitButtonCodeMeter.Visible = false;
						progressWindow = new ProgressWindow(SharedResources.TransProg("~TitleWaitWhileLoading"));
						progressWindow.Show(this);
						progressWindow.SetValue(0);
						// A non-negative directory-language index is stored in the options and
						// marked as set; a negative result leaves the option untouched.
						if ((SharedResources.IsFeatureEnabled(SharedResources.Feature.ProductCatalog)))
						{
								ProductCatalog catalog = new ProductCatalog();
								productList = catalog.ReadProdListStructure();
								catalogLanguages = catalog.ReadDIRLanguages();
								int indexXD = catalog.ReadDirLangIndex();
								if (0 <= indexXD)
								{
										options.CatalogLanguageIndex = indexXD;
										catalogLanguageIndexSet = true;
								}
								if (null != catalogLanguages)
								{
										// One lock object is created per catalog language ident;
										// nothing is added when the catalog languages are null.
										foreach (ProductCatalog.Item ident in catalogLanguages)
												ReadDBLock.Add(ident.ident, new Object());
								}
						}
						// The catalog databases are rebuilt when xdki_ENUS.db is missing but
						// lang.xml exists.
						if ((!File.Exists(Path.Combine(SharedResources.DatabaseFolder, "xdki_ENUS.db")) && File.Exists(Path.Combine(SharedResources.DatabaseFolder, "lang.xml"))))
						{
								progressWindow = new ProgressWindow(SharedResources.TransProg("~TitleWaitWhileLoading"));
								progressWindow.Show(this);
								progressWindow.SetValue(0);
								// Each existing xdki_*.db is renamed to .old; an earlier .old is
								// deleted first because File.Move throws when the target file
								// exists.
								string[] kiDbFiles = Directory.GetFiles(SharedResources.DatabaseFolder, "xdki_*.db");
								foreach (string kiDbFile in kiDbFiles)
								{
										File.Delete(kiDbFile + ".old");
										File.Move(kiDbFile, kiDbFile + ".old");
								}
								int pos = 0;
								ReadDkiDb(null, SharedResources.DatabaseFolder);
								if (catalogLanguages != null)
								foreach (ProductCatalog.Item sprache in catalogLanguages)
								{
										ReadDkiDb(sprache.ident, SharedResources.DatabaseFolder);
										// Progress uses the value before incrementing: with 4
										// languages it shows 0, 25, 50 and 75, and 100 is set only
										// when loading finishes.
										progressWindow.SetValue(pos++ * 100 / catalogLanguages.Length);
								}
						}
						// Languages that have an xdki_ database but are not in the catalog list
						// are added to it.
						try
						{
								if ((Directory.Exists(SharedResources.DatabaseFolder)))
								{
										string[] kiDbFiles = Directory.GetFiles(SharedResources.DatabaseFolder, "xdki_*.db");
										if ((kiDbFiles.Length > 0))
										{
												List<ProductCatalog.Item> langXD = new List<ProductCatalog.Item>();
												foreach (string kiDbFile in kiDbFiles)
												{
														string fileName = Path.GetFileNameWithoutExtension(kiDbFile);
														// "xdki_fr.db" yields the ident "FR".
														string langXDident = fileName.Substring("xdki_".Length).ToUpper();
														bool alreadyincl = false;
														if (catalogLanguages != null)
														{
																foreach (ProductCatalog.Item xd in catalogLanguages)
																		if ((xd.ident == langXDident))
																		{
																				alreadyincl = true;
																				break;
																		}
														}
														// Such a language is added only when TransProg's
														// text for its ISO key does not start with "~".
														if ((!alreadyincl && !SharedResources.TransProg("~P_LANGUAGE_ISO_" + langXDident).StartsWith("~")))
														{
																ProductCatalog.Item prod = default(ProductCatalog.Item);
																prod.ident = langXDident;
																prod.textKey = "~P_LANGUAGE_ISO_" + langXDident;
																langXD.Add(prod);
														}
												}
												if (langXD.Count > 0)
												{
														if (null != catalogLanguages)
																langXD.AddRange(catalogLanguages);
														// The catalog languages are appended and the
														// combined list sorted by Item.Compare; the list is
														// replaced only when at least one language was
														// added.
														if (1 < langXD.Count)
																langXD.Sort(ProductCatalog.Item.Compare);
														catalogLanguages = langXD.ToArray();
												}
										}
								}
						}
						catch
						{
						}
						// Same scheme as PROGLANG, but the ident is checked against
						// catalogLanguages and sets both the option and
						// SharedResources.CatalogLanguage; a null catalog list throws into the
						// empty catch.
						if ((commandLineArgs != null) && (commandLineArgs.Length > 0))
						{
								foreach (string para in commandLineArgs)
								{
										try
										{
												Match lMatch1 = Regex.Match(para.ToUpper(), "DKILANG=([A-Z]+)");
												if (lMatch1.Groups.Count > 1)
												{
														string lang = lMatch1.Groups[1].ToString();
														foreach (ProductCatalog.Item language in catalogLanguages)
																if ((language.ident == lang))
																{
																		SharedResources.CatalogLanguage = options.CatalogLanguage = lang;
																		break;
																}
												}
										}
										catch
										{
										}
								}
						}
						// The catalog worker always gets options.CatalogLanguage, which may have
						// just been changed by DKILANG.
						catalogWorker = new System.ComponentModel.BackgroundWorker();
						catalogWorker.WorkerSupportsCancellation = true;
						catalogWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(CatalogWorker_DoWork);
						catalogWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(CatalogWorker_RunWorkerCompleted);
						// With fewer than two processors the same start happens near the end of
						// this method, after the circuit windows are opened.
						if (processorCount >= 2)
								catalogWorker.RunWorkerAsync(options.CatalogLanguage);
						this.Text = windowTitle;
						ObjectBrowserTab1.Visible = toolStripSeparatorObjectBrowser1.Visible = false;
						ObjectBrowserTab2.Visible = toolStripSeparatorObjectBrowser2.Visible = false;
						// Workers 2 to 5 are wired with cancellation support and not started here.
						backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker2.WorkerSupportsCancellation = true;
						backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker2_DoWork);
						backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker2_RunWorkerCompleted);
						backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker3.WorkerSupportsCancellation = true;
						backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker3_DoWork);
						backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker3_RunWorkerCompleted);
						backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker4.WorkerSupportsCancellation = true;
						backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker4_DoWork);
						backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker4_RunWorkerCompleted);
						backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker5.WorkerSupportsCancellation = true;
						backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker5_DoWork);
						backgroundWorker5.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker5_RunWorkerCompleted);
						// Worker 6 is the only worker here without cancellation support.
						backgroundWorker6 = new System.ComponentModel.BackgroundWorker();
						backgroundWorker6.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker6_DoWork);
						backgroundWorker6.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker6_RunWorkerCompleted);
						InitializeMenuItems();
						InitializeDrawingTools();
						// Pen-width items carry their index in the thickness list as Tag; the
						// blank text only reserves width, and PenWidthItem_Paint draws the
						// content.
						double[] list = SharedResources.thickness_list();
						ToolStripItem[] items = new ToolStripItem[list.Length];
						for (int i = 0; (i < list.Length); i = (i + 1))
						{
								ToolStripMenuItem item = new ToolStripMenuItem();
								item.Tag = i;
								item.BackColor = SystemColors.Menu;
								item.Size = new Size(toolStripPenWidth.Width, toolStripPenWidth.Height);
								item.Text = "        ";
								item.Paint += PenWidthItem_Paint;
								items[i] = item;
						}
						toolStripPenWidth.DropDownItems.Clear();
						toolStripPenWidth.DropDownItems.AddRange(items);
						// Colour items carry the Color itself as Tag and take their size from the
						// pen-width button as well.
						Color[] colors = SharedResources.PenColors();
						items = new ToolStripItem[colors.Length];
						for (int i = 0; (i < colors.Length); i = (i + 1))
						{
								ToolStripMenuItem item = new ToolStripMenuItem();
								item.Tag = colors[i];
								item.BackColor = SystemColors.Menu;
								item.Size = new Size(toolStripPenWidth.Width, toolStripPenWidth.Height);
								item.Text = "      ";
								item.Paint += PenColorItem_Paint;
								items[i] = item;
						}
						toolStripPenColor.DropDownItems.Clear();
						toolStripPenColor.DropDownItems.AddRange(items);
						// Existing line-start, line-end and pen-style items get blank text; their
						// Paint handlers are not attached in this method.
						foreach (ToolStripMenuItem item in toolStripLineStart.DropDownItems)
								item.Text = "        ";
						foreach (ToolStripMenuItem item in toolStripLineEnd.DropDownItems)
								item.Text = "        ";
						foreach (ToolStripMenuItem item in toolStripPenStyle.DropDownItems)
								item.Text = "        ";
						// IsZalleviaDraw is true only while pic.kb is read and is reset right
						// afterwards.
						lLanguageFileParser3.IsZalleviaDraw = true;
						FTCircuit pic = lLanguageFileParser3.LoadSymbolDictionary(Path.Combine(SharedResources.ProgramDataFolder, "pic.kb"), null);
						if (pic != null)
						{
								foreach (FTComponent pid in pic.Components)
										pictureComponents.Add(pid.Ident.ToUpper(), pid);
						}
						lLanguageFileParser3.IsZalleviaDraw = false;
						// compat.kb is read only when no validities exist yet; when it yields
						// none, the permitted links are not built either.
						if ((symbolValidities == null))
								symbolValidities = lLanguageFileParser3.ScanSymbolvaliditiesFile(Path.Combine(SharedResources.ProgramDataFolder, "compat.kb"));
						if ((symbolValidities != null))
						{
								symbolValidities.PictureComponents = pictureComponents;
								// Permitted links are built only once, from PermittedLinks.xml in
								// the domain folder.
								if ((permittedLinks == null))
								{
										permittedLinks = new TelriBex.LinkPermissions();
										using (Stream stream = SharedResources.OpenStream(Path.Combine(SharedResources.DomainFolder, "PermittedLinks.xml")))
										{
												permittedLinks.intitialize(stream);
										}
								}
						}
						// These initializers run after the symbol data above is loaded;
						// reference_device is set right after them.
						InitializeSymbolTables();
						InitializeDomainTools();
						InitializeViews();
						SharedResources.reference_device = this;
						// Panel widths come from the options and are also stored in leftPanelWidth
						// and rightPanelWidth.
						panelLeft.Width = options.LeftPanelWidth;
						leftPanelWidth = panelLeft.Width;
						panelRight.Width = options.RightPanelWidth;
						rightPanelWidth = panelRight.Width;
						// Both settings objects are created before the component library and the
						// database are initialized.
						compLibSettings = new CompLibSettings(RegKeyCompLib);
						dataBaseSettings = new ManageDataBase.DataBaseSettings(RegKeyDataBase, dataBaseParam1, dataBaseParam2, dataBaseParam3, dataBaseParam4, dataBaseParam5);
						InitializeComponentLibrary();
						InitializeDataBase();
						// Every project in Projects is listed in the project window; the object
						// browser is created and filled only with its feature, otherwise its menu
						// item is hidden.
						prj_wnd = (new ProjectWindow(this));
						foreach (FTProject prj in Projects)
								prj_wnd.AddProject(prj);
						if ((SharedResources.IsFeatureEnabled(SharedResources.Feature.ObjectBrowser)))
						{
								obj_wnd = new ObjectBrowserWindow(this);
								foreach (FTProject prj in Projects)
										obj_wnd.AddProject(prj);
						}
						else
						{
								MenuItemViewObjectBrowser.Visible = false;
						}
						// The symbol library is opened first and imported only if opening returns
						// null; it is registered under the program language only when one of the
						// two succeeds.
						string tanks_lib_pth = Path.Combine(SharedResources.SymbolBaseFolder, "sym\\sym5.lib");
						if ((File.Exists(tanks_lib_pth)))
						{
								FTProject tanks_lib = compLibWindow.OpenLibrary(tanks_lib_pth);
								if (tanks_lib == null)
										tanks_lib = compLibWindow.ImportLibrary(tanks_lib_pth);
								if (tanks_lib != null)
										compLibWindow.AddLibrary(options.ProgramLanguage, tanks_lib);
						}
						LoadLibraries();
						// The progress window is closed before the window state is restored.
						progressWindow.SetValue(100);
						progressWindow.Close();
						RestoreWindowState();
						try
						{
								// An invalid working directory from the options is ignored and the
								// current directory stays unchanged.
								Directory.SetCurrentDirectory(options.WorkingDirectory);
						}
						catch
						{
						}
						UpdateMenus();
						UpdateToolbars();
						// Every library saved in the window layout is reopened; the first failure
						// stops the rest.
						windowLayout = new WindowLayout(RegKeyWindowLayout);
						if ((windowLayout.Libraries != null) && (windowLayout.Libraries.Count > 0))
						{
								try
								{
										foreach (string lib in windowLayout.Libraries)
												OpenComponentLibrary(lib);
								}
								catch
								{
								}
						}
						// At most one tab opens per side: the first branch whose saved tab index,
						// visibility and unchecked state all match.
						if ((options.ShowLeftPanel && options.LeftPanelTab == 0 && CompLibTab1.Visible && !CompLibTab1.Checked))
						{
								ShowCompLib();
						}
						else if ((options.ShowLeftPanel && options.LeftPanelTab == 1 && ProjectFilesTab1.Visible && !ProjectFilesTab1.Checked))
						{
								ShowProjectFiles();
						}
						else if ((options.ShowLeftObjectBrowser && options.LeftPanelTab == 2 && ObjectBrowserTab1.Visible && !ObjectBrowserTab1.Checked))
						{
								ShowObjectBrowser();
						}
						if ((options.ShowRightPanel && options.RightPanelTab == 0 && CompLibTab2.Visible && !CompLibTab2.Checked))
						{
								ShowCompLib();
						}
						else if ((options.ShowRightPanel && options.RightPanelTab == 1 && ProjectFilesTab2.Visible && !ProjectFilesTab2.Checked))
						{
								ShowProjectFiles();
						}
						else if ((options.ShowRightObjectBrowser && options.RightPanelTab == 2 && ObjectBrowserTab2.Visible && !ObjectBrowserTab2.Checked))
						{
								ShowObjectBrowser();
						}
						if ((options.LibraryWindowTopMost))
						{
								compLibWindow.TopMost = true;
						}
						// Each saved circuit window is reopened and set maximized, minimized, or
						// to its saved position and size; a failure affects only that window.
						foreach (WindowLayout.WindowEntry win_layout in windowLayout.Windows)
						{
								try
								{
										bool forward;
										CircuitWindow prg = OpenCircuit(win_layout.file, out forward, false, false);
										if ((prg != null) && (prg.Circuit != null))
										{
												prg.IsMaximized = win_layout.maximized;
												if ((win_layout.maximized))
														prg.WindowState = FormWindowState.Maximized;
												else if ((win_layout.minimized))
														prg.WindowState = FormWindowState.Minimized;
												else
												{
														prg.Location = GeometryHelper.ToPoint(win_layout.position);
														prg.Size = win_layout.size;
												}
												// Zoom is stored as a percentage, so 150 becomes
												// 1.5; the page is set only for values above 0.
												prg.SetZoom(win_layout.zoom / 100d, new PointD((double)win_layout.scrollX, (double)win_layout.scrollY));
												if (win_layout.page > 0)
														prg.SetPage(win_layout.page);
										}
								}
								catch
								{
								}
						}
						// Every argument not starting with "TECH=" is passed to OpenCircuit, and
						// exceptions are ignored; the window is brought to front when forward is
						// set.
						if ((commandLineArgs != null) && (commandLineArgs.Length > 0))
						{
								foreach (string para in commandLineArgs)
								{
										if ((!para.StartsWith("TECH=")))
										{
												try
												{
														bool forward;
														CircuitWindow prg = OpenCircuit(para, out forward, false, false);
														if (forward)
																prg.BringToFront();
												}
												catch
												{
												}
										}
								}
						}
						// On a single-processor machine the catalog worker starts here instead of
						// before the windows were opened.
						if ((processorCount < 2))
								catalogWorker.RunWorkerAsync(options.CatalogLanguage);
						// The splash window shown at the start is hidden and disposed now that
						// loading is done.
						if ((aboutV5 != null))
						{
								aboutV5.Hide();
								aboutV5.Dispose();
						}
						if ((aboutV6 != null))
						{
								aboutV6.Hide();
								aboutV6.Dispose();
						}
						UpdateStatus();
						FinishLoading();
						// Four timers at 100, 133, 566 and 990 ms; each gets its handler attached
						// here before it starts.
						timerFast.Tick += TimerFast_Tick;
						timerFast.Interval = 100;
						timerFast.Start();
						timerUpdate.Tick += TimerUpdate_Tick;
						timerUpdate.Interval = 133;
						timerUpdate.Start();
						timerSlow.Tick += TimerSlow_Tick;
						timerSlow.Interval = 566;
						timerSlow.Start();
						menuItemDebug.Visible = SharedResources.IsFeatureEnabled(SharedResources.Feature.DebugMenu);
						timerSecond.Tick += TimerSecond_Tick;
						timerSecond.Interval = 990;
						timerSecond.Start();
						try
						{
								// AutoConnect 0 means no connection; 1 connects with false as
								// first argument, values above 1 with true. Any exception leaves
								// connection null.
								if ((options.AutoConnect > 0))
								{
										bool wait;
										Connect((options.AutoConnect > 1), true, out wait);
								}
						}
						catch
						{
								connection = null;
						}
				}
				private void RefreshControls() { }
				/// <summary>
				/// Writes in two steps: ensure the key exists under HKEY_CURRENT_USER, then reopen
				/// it writable and set the value. Returns true only after SetValue succeeded; a
				/// failure in either step gives false.
				/// </summary>
				private static bool WriteRegistryString(string key, string name, string val)
				{
						try
						{
								// A missing key is created; the key is closed at once, and the
								// write below opens it again.
								RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key, true);
								if ((regKey == null))
										regKey = Registry.CurrentUser.CreateSubKey(key);
								regKey.Close();
						}
						catch
						{
								return false;
						}
						try
						{
								// If the reopened key is null or SetValue throws, control reaches
								// the final return false.
								RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key, true);
								if ((regKey != null))
								{
										regKey.SetValue(name, val);
										regKey.Close();
										return true;
								}
						}
						catch
						{
						}
						return false;
				}
		}
}
