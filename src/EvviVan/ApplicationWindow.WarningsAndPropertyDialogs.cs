/*
 * Finds drawing warnings in a circuit, imports a shopping basket file as parts to insert, and
 * sends property requests for components, connectors and lines to the matching dialog. The warning
 * check runs inline for small circuits and on a background worker for large ones. It then counts
 * flagged items per group in SharedSettings._fc3f_, shows DrawingWarningsDialog, and applies the
 * result. The basket import reads two line lists through DkiDatabase and builds _s9_ entries. It
 * sorts them, shows DialogInsertDKICart, and turns the chosen articles into PartsListItem objects
 * for _f14da_. Before creating a dialog, each opener looks in OpenDialogs and activates a dialog
 * of the same type already bound to the same ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Messaging;
using System.Windows.Forms;
using GalriVia;
using Microsoft.Win32;
using EvviVan;
using TelriBex;

namespace EvviVan {
	public partial class ApplicationWindow : System.Windows.Forms.Form {

		#region warnings
		/// <summary>
		/// Returns false when no group has a count or an exception is caught, and true otherwise.
		/// That includes a null circ and both early exits around the background worker. cancelled
		/// becomes true only when the warnings dialog closes with something other than OK, or when
		/// an exception is caught.
		/// </summary>
		private bool _f1527_(GalriVia.FTCircuit circ, bool only_selected_warnings, bool show_no_warning_message, bool only_fatals, out bool cancelled) {
			try {
				cancelled = false;
				if (circ != null) {
					
					GalriVia.FTProject ft_p = FindOwningProject(circ);
					bool has_project = (ft_p != null && ft_p.ProjectTree != null);
					this.Update();					
					// Picks inline or background checking. With no project, 499 components run
					// inline and 500 go to the worker. With a project, the project tree's _f327e_
					// array must also hold fewer than 500 entries for the inline path.
					if (circ.Components.Count < 500 && (!has_project || ft_p.ProjectTree._f327e_().Length < 500)) {
						// The collector built here has every group selected. It only feeds the
						// inline check. The dialog and the counting below read the groups held in
						// SharedSettings._fc3f_.
						GalriVia.FTCircuit._c11a_ warningCollector = new FTCircuit._c11a_();
						foreach (GalriVia.FTCircuit._c119_ item in warningCollector._f2447_)
							item._f2429_ = true;

						// The counting loop below does not read warningCollector. It reads flags
						// from the GraphProps of components, connectors and lines through _f2662_.
						GalriVia.FTCircuit._f2427_(circ.Components, circ, _f10ad_, circ.PageFormat._f2607_(), has_project ? ft_p : null, warningCollector, null);
					} else {
						// If a previous run is still busy and _f1494_ returns false, that run is
						// asked to cancel and the method returns true with cancelled still false,
						// without starting a new run.
						if (_f1241_.IsBusy && !_f1494_(ref _f10d6_)) {
							_f1241_.CancelAsync();
							return true;
						}
						// Lock before the worker starts is paired with Unlock on both exits
						// below, including the cancelled one. Any new exit path has to call
						// Unlock as well.
						circ.Lock();
						// The worker gets the components, the circuit, the page format and the
						// project or null, in this order, as one object array.
						_f1241_.RunWorkerAsync(new object[] { circ.Components, circ, circ.PageFormat._f2607_(), has_project ? ft_p : null });
						// _f1494_ is called with the worker already started. A false result
						// cancels the worker and returns true, so no counting or dialog follows.
						if (!_f1494_(ref _f10d6_)) {
							_f1241_.CancelAsync();
							circ.Unlock();
							return true;
						}
						circ.Unlock();
					}

					// Repaints every view of the circuit before counting, so the flags set by the
					// check are visible behind the dialog.
					InvalidateAllViews(circ, false);
					bool has_warnings = false;
					// Each group's count is reset to 0 and rebuilt on every call. A group whose
					// component, connector or line flag is None adds nothing for that kind. When
					// only_selected_warnings is true, groups without _f2429_ keep a count of 0.
					// Example: a group with a component flag, 3 flagged components and 1 flagged
					// line gets a count of 4.
					foreach (GalriVia.FTCircuit._c119_ cgi in SharedSettings._fc3f_._f2447_) {
						cgi._f242a_ = 0;
						foreach (FTComponent comp in circ.Components) {
							if (!only_selected_warnings || cgi._f2429_)
								if (cgi._f242c_ != GalriVia.FTComponent.ComponentGraphics._f2657_.None && comp.GraphProps._f2662_(cgi._f242c_)) {
									cgi._f242a_++;
								}
							foreach (FTConnector con in comp) {
								if (!only_selected_warnings || cgi._f2429_)
									if (cgi._f242d_ != GalriVia.FTConnector._c145_._f2657_.None && con.GraphProps._f2662_(cgi._f242d_)) {
										cgi._f242a_++;
									}
								if (!only_selected_warnings || cgi._f2429_)
									if (cgi._f242e_ != GalriVia.FTLine._c124_._f2657_.None && con.line != null && con.line.GraphProps._f2662_(cgi._f242e_))
										cgi._f242a_++;
							}
						}
						if (cgi._f242a_ > 0) {
							has_warnings = true;
						}
					}
					// If the circuit is not the active sheet's circuit, _f554_ is called for it
					// first, so the dialog refers to the drawing on screen.
					if (has_warnings) {
						if (circ != ActiveSheet._f288_)
							this._f554_(circ);
						DrawingWarningsDialog warnings_dialog = new DrawingWarningsDialog(SharedSettings._fc3f_);
						if (warnings_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
							// With SharedSettings._f1112_ set, OK only marks the circuit changed.
							// Otherwise the flags of the selected groups are ORed into one mask
							// each for components, connectors and lines. For example, selected
							// groups with component flags 0x1 and 0x4 give flags = 0x5. Each mask
							// is then passed to _f2665_ on every item of that kind.
							if (SharedSettings._f1112_) {
								circ.SetChangedFlag();
							} else {
								int flags = 0, flags_c = 0, flags_l = 0;
								foreach (GalriVia.FTCircuit._c119_ group in SharedSettings._fc3f_._f2447_)
									if (group._f2429_) {
										flags |= (int)group._f242c_;
										flags_c |= (int)group._f242d_;
										flags_l |= (int)group._f242e_;
									}
								foreach (FTComponent comp in circ.Components) {
									comp.GraphProps._f2665_(flags);
									foreach (FTConnector con in comp) {
										con.GraphProps._f2665_(flags_c);
										if (con.line != null)
											con.line.GraphProps._f2665_(flags_l);
									}
								}
							}
							InvalidateAllViews(circ, false);
						} else {
							cancelled = true;
						}
					} else {
						// Without warnings the message box is optional, but the method still
						// returns false.
						if (show_no_warning_message)
							MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNoDrawingWarning").ToString(), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

				}
			} catch {
				// Any exception, including one from a dialog or the worker start, reports as
				// cancelled and false.
				cancelled = true;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Menu handler for the full check: all groups are counted and the no-warning message is
		/// shown. The result is discarded, exceptions are swallowed, and nothing happens without an
		/// active sheet.
		/// </summary>
		void _f152c_(object sender, System.EventArgs e) {
			if (ActiveSheet != null) {
				try {
					bool cancelled;
					this._f1527_(ActiveSheet._f288_, false, true, false, out cancelled);
				} catch {
				}
			}
		}
		/// <summary>
		/// Second entry point with the same behaviour as _f152c_.
		/// </summary>
		private void _f152e_(object sender, System.EventArgs e) {
			this._f152c_(sender, e);
		}

		#endregion


		#region misc
		/// <summary>
		/// Needs the ProductCatalog right and returns silently without it. The basket path from
		/// _f1fcf_ is read twice. _f1fd0_ gives one line per basket entry and _f1fd2_ gives the
		/// item rows, whose first row holds the column names. Every exception is swallowed, so a
		/// failure at any stage ends the import with no message.
		/// </summary>
		private void _f1531_(object sender, System.EventArgs e) {
			try {
				//check if user is allowed to use functionality
				if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog))
					return;
				//get right parameters -> suchen der shopping basket datei
				GalriVia.DkiDatabase catalog = new GalriVia.DkiDatabase();
				List<string> lines = null;
				string basket_file = catalog._f1fcf_();
				if (!string.IsNullOrEmpty(basket_file))
					lines = catalog._f1fd0_(basket_file);

				// A missing path and an empty list both end in the same warning.
				if (lines == null || lines.Count < 1) {
					System.Windows.Forms.MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageNoShoppingBasketAvailable"), _f10a6_, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}


				if (lines.Count > 0) {
					GalriVia.DkiDatabase reader = new GalriVia.DkiDatabase();
					List<string> item_lines = reader._f1fd2_(basket_file);
					// With no item rows the method ends here without a message.
					if (item_lines.Count > 0) {
						// index only advances for basket lines with at least three tab-separated
						// fields. A shorter line's slot is reused by the next line. Slots past the
						// last filled one keep their default values and still reach the sort and
						// the dialog.
						_s9_[] associated = new _s9_[lines.Count];
						int index = 0;
						foreach (string f in lines) {
							associated[index].lines = new List<GalriVia.FTFileIO.CatalogArticle>();
							string[] feats1 = f.Split(new char[] { '\t' });
							if (feats1.Length > 2) {
								associated[index]._f152f_ = feats1[0];
								associated[index].descr = feats1[2];
								associated[index]._f1530_ = feats1.Length > 4 ? feats1[4] : "";
								// The header map is rebuilt for each basket line. On duplicate
								// column names the first position wins: "PARTNO_\tQTY\tPARTNO_"
								// maps PARTNO_ to 0.
								string[] header = item_lines[0].Split(new char[] { '\t' });
								Hashtable columns = new Hashtable();
								for (int col = 0 ; col < header.Length ; col++)
									if (!columns.ContainsKey(header[col]))
										columns.Add(header[col], col);
								foreach (string s in item_lines) {
									// This is a prefix match on the entry's first field, and the
									// header row is scanned too. An entry "12" also takes rows
									// starting with "123".
									if (s.StartsWith(associated[index]._f152f_)) {
										// A row that is too short or fails to parse throws inside
										// this try, and only that item is dropped.
										try {
											GalriVia.FTFileIO.CatalogArticle item = new GalriVia.FTFileIO.CatalogArticle();
											string[] ks = s.Split(new char[] { '\t' });
											string i = "QUANTITY_";
											if (columns.ContainsKey(i))
												item.count = uint.Parse(ks[(int)columns[i]]);
											i = "PARTNO_";
											if (columns.ContainsKey(i))
												item.partno = ks[(int)columns[i]];
											i = "CUSTNO_";
											// The customer number list is created only for a
											// non-empty value and then holds exactly one entry.
											// The insert step below reads it only when Count is 1.
											if (columns.ContainsKey(i) && ks[(int)columns[i]] != null && ks[(int)columns[i]].Length > 0) {
												item._fbf7_ = new List<GalriVia.FTFileIO.CatalogArticle._c1f2_>(1);
												GalriVia.FTFileIO.CatalogArticle._c1f2_ _customer_no = new GalriVia.FTFileIO.CatalogArticle._c1f2_();
												_customer_no._f37d9_ = ks[(int)columns[i]];
												item._fbf7_.Add(_customer_no);
											}
											i = "TYPE_";
											if (columns.ContainsKey(i)) {
												item.type = ks[(int)columns[i]];
											}
											i = "DESIGNATION_";
											if (columns.ContainsKey(i)) {
												item._f14c1_ = ks[(int)columns[i]];
											}
											i = "QUANTITYUNIT_";
											if (columns.ContainsKey(i)) {
												item._f14c4_ = ks[(int)columns[i]];
											}
											i = "PRICE_PERUNIT_LIST_";
											if (columns.ContainsKey(i)) {
												// Prices arrive as whole hundredths: "1999" becomes
												// 19.99f. A decimal point in the text makes
												// long.Parse throw and drops the row.
												item._f37e3_ = (float)long.Parse(ks[(int)columns[i]]) / 100.0f;
											}
											i = "PRICE_TOTAL_LIST_";
											if (columns.ContainsKey(i)) {
												item._f37fe_ = (float)long.Parse(ks[(int)columns[i]]) / 100.0f;
											}
											i = "ID1_";
											if (columns.ContainsKey(i)) {
												item._f940_ = ks[(int)columns[i]];
											}
											i = "ID2_";
											if (columns.ContainsKey(i)) {
												item._f941_ = ks[(int)columns[i]];
											}
											i = "XITEM_";
											if (columns.ContainsKey(i)) {
												item._ffd1_ = ks[(int)columns[i]];
											}
											// With SharedSettings._f10f2_ set, an empty ID1 is
											// filled from the type, so the type later also appears
											// as the _f2f65_ attribute.
											if (SharedSettings._f10f2_ && string.IsNullOrEmpty(item._f940_) && !string.IsNullOrEmpty(item.type))
												item._f940_ = item.type;
											associated[index].lines.Add(item);
										} catch { }
									}
								}
								index++;
							}
						}
						try {
							// If the comparer throws, the exception is ignored and the dialog gets
							// the array in whatever order it has at that point.
							Array.Sort(associated, new _c93_());
						} catch { }
						// This language is used for the dialog, as the CatalogArticleCache key,
						// and for translating every attribute name below.
						string lang = ActiveSheet._f288_._f212a_(FindOwningProject(ActiveSheet._f288_));
						DialogInsertDKICart basket_dialog = new DialogInsertDKICart(associated, ComponentLibraryWindow, lang, SharedSettings);
						if (basket_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
							// Nothing is inserted unless _f142c_ succeeds for this language and
							// CatalogArticleCache then has an entry for it.
							if (!_f142c_(lang))
								return;
							try {
								if (!CatalogArticleCache.ContainsKey(lang))
									return;
								// The foreach casts each element of _ff80_ to CatalogArticle
								// outside the per-item try, so a bad element ends the whole insert
								// through the outer catch.
								ArrayList comps_to_insert = basket_dialog._ff80_;
								if (comps_to_insert != null && comps_to_insert.Count > 0) {
									List<PartsListItem> insert = new List<PartsListItem>();
									foreach (GalriVia.FTFileIO.CatalogArticle fpli in comps_to_insert) {
										try {
											// Each chosen article becomes one PartsListItem with
											// _f14bc_ starting true. Attributes are added only for
											// non-empty values, each with its name translated into
											// lang. Example: part number, count 2 and only a
											// designation give one _f2f62_ attribute.
											PartsListItem p = new PartsListItem();
											p._f14bc_ = true;
											p.part_nr = fpli.partno;
											p.count = fpli.count;
											p.attribs = new List<FTComponent.ComponentAttribute>();
											if (fpli._fbf7_ != null && fpli._fbf7_.Count == 1) {
												GalriVia.FTFileIO.CatalogArticle._c1f2_ custno = fpli._fbf7_[0];
												string customer_no = custno._f37d9_;
												if (customer_no != null && customer_no.Length > 0)
													p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f5c_, GalriVia.SharedResources.TranslateTo(FTConst._f2f5c_, lang), customer_no));
											}
											string pa = fpli._f14c1_;
											if (pa != null && pa.Length > 0)
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f62_, GalriVia.SharedResources.TranslateTo(FTConst._f2f62_, lang), pa));
											pa = fpli._f14c4_;
											if (pa != null && pa.Length > 0)
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f64_, GalriVia.SharedResources.TranslateTo(FTConst._f2f64_, lang), pa));
											pa = fpli.type;
											if (pa != null && pa.Length > 0)
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f5d_, GalriVia.SharedResources.TranslateTo(FTConst._f2f5d_, lang), pa));
											// With _f110f_ set, a price attribute is always added.
											// _c1a8_.Price receives the list price and the
											// translated "~DKIOnRequest" text.
											if (SharedSettings._f110f_) {
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f7d_, GalriVia.SharedResources.TranslateTo(FTConst._f2f7d_, lang), GalriVia._c1a8_.Price(fpli._f37e3_, GalriVia.SharedResources.TranslateTo("~DKIOnRequest", lang))));
											}
											pa = fpli._f940_;
											if (pa != null && pa.Length > 0) {
												p._f940_ = pa;
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f65_, GalriVia.SharedResources.TranslateTo(FTConst._f2f65_, lang), pa));
											}
											pa = fpli._f941_;
											if (pa != null && pa.Length > 0) {
												p._f941_ = pa;
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f66_, GalriVia.SharedResources.TranslateTo(FTConst._f2f66_, lang), pa));
											}
											pa = fpli._ffd1_;
											if (pa != null && pa.Length > 0)
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f67_, GalriVia.SharedResources.TranslateTo(FTConst._f2f67_, lang), pa));
											// _f1495_ looks the part number up. On a match the
											// item takes its symbol name and three more
											// attributes. If the match has _f14bc_ false, an
											// item-count attribute is added and the item's _f14bc_
											// is cleared too.
											GalriVia.FTFileIO.CatalogArticle special_part = _f1495_(p.part_nr);
											if (special_part != null) {
												p.sym_name = special_part.sym;
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f5a_, GalriVia.SharedResources.TranslateTo(FTConst._f2f5a_, lang), special_part.sym));
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f61_, GalriVia.SharedResources.TranslateTo(FTConst._f2f61_, lang), special_part._f37f1_));
												p.attribs.Add(new FTComponent.ComponentAttribute(FTConst._f2f63_, GalriVia.SharedResources.TranslateTo(FTConst._f2f63_, lang), special_part._f14c2_));
												if (!special_part._f14bc_) {
													p.attribs.Add(new FTComponent.ComponentAttribute("~DKIAmountOfItems", SharedResources.TranslateTo("~DKIAmountOfItems", lang), fpli.count.ToString()));
													p._f14bc_ = false;
												}
											}
											// Items whose conversion threw were skipped, so insert
											// may hold fewer items than were chosen.
											insert.Add(p);
										} catch { }
									}
									// When _f14da_ returns true for the active sheet, _f1534_
									// shows the count-limit message.
									if (_f14da_(insert, ActiveSheet, true, false))
										_f1534_();
								}
							} catch { }
						}
					}
				}
			} catch { }
		}
		/// <summary>
		/// The line-break step runs before the placeholders are filled, so a ". " inside a menu
		/// name or the count is not split.
		/// </summary>
		void _f1534_() {
			string message = SharedResources.TransProg("~MessageInsertCountLimited");
			message = message.Replace(". ", ".\n");
			message = message.Replace("#Count#", this.SharedSettings._f11a5_.ToString());
			message = message.Replace("#MenuItemTools#", SharedResources.TransProg("~MenuItemTools"));
			message = message.Replace("#MenuItemOptions#", SharedResources.TransProg("~MenuItemOptions"));
			message = message.Replace("#TabOptionsDKI#", SharedResources.TransProg("~TabOptionsDKI"));

			System.Windows.Forms.MessageBox.Show(message, _f10a6_, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}
		#endregion
		#region new dialog calls

		/// <summary>
		/// Opens help with 0 as the argument.
		/// </summary>
		private void _f1535_(System.Object sender, System.EventArgs e) {
			SharedResources.OpenHelp(this, 0);
		}

		/// <summary>
		/// Opens only for a non-null component with _f26d3_ set. A GrafcetStepDialog open for
		/// another ID is passed over, so several can be open at once, one per component. _f72_ runs
		/// before the dialog is shown, and ModelessDialogs decides between Show and ShowDialog.
		/// </summary>
		public void _f1536_(FTCircuit circ, FTComponent comp) {
			if (comp != null && comp._f26d3_) {
				foreach (Form form in OpenDialogs) {
					if (form is GrafcetStepDialog) {
						if (((GrafcetStepDialog)form)._f5d_ != comp.ID)
							continue;
						form.Activate();
						return;
					}
				}
				GrafcetStepDialog dialog = new GrafcetStepDialog(circ, comp.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same reuse-or-create pattern as _f1536_, gated by _f26d4_ and keyed on comp.ID.
		/// </summary>
		public void _f1537_(FTCircuit circ, FTComponent comp) {
			if (comp != null && comp._f26d4_) {
				foreach (Form form in OpenDialogs) {
					if (form is GrafcetPropActionDialog) {
						if (((GrafcetPropActionDialog)form)._f5d_ != comp.ID)
							continue;
						form.Activate();
						return;
					}
				}
				GrafcetPropActionDialog dialog = new GrafcetPropActionDialog(circ, comp.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same pattern for GrafcetTransitionDialog, gated by _f26d5_.
		/// </summary>
		public void _f1538_(FTCircuit circ, FTComponent comp) {
			if (comp != null && comp._f26d5_) {
				foreach (Form form in OpenDialogs) {
					if (form is GrafcetTransitionDialog) {
						if (((GrafcetTransitionDialog)form)._f5d_ != comp.ID)
							continue;
						form.Activate();
						return;
					}
				}
				GrafcetTransitionDialog dialog = new GrafcetTransitionDialog(circ, comp.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same pattern for PartialGrafcetPropertiesForm, gated by _f26d7_.
		/// </summary>
		public void _f1539_(FTCircuit circ, FTComponent comp) {
			if (comp != null && comp._f26d7_) {
				foreach (Form form in OpenDialogs) {
					if (form is PartialGrafcetPropertiesForm) {
						if (((PartialGrafcetPropertiesForm)form)._f5d_ != comp.ID)
							continue;
						form.Activate();
						return;
					}
				}
				PartialGrafcetPropertiesForm dialog = new PartialGrafcetPropertiesForm(circ, comp.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same pattern for DistanceRuleDialog, gated by _f2a2f_.
		/// </summary>
		public void _f153a_(FTCircuit circ, FTComponent comp) {
			if (comp != null && comp._f2a2f_) {
				foreach (Form form in OpenDialogs) {
					if (form is DistanceRuleDialog) {
						if (((DistanceRuleDialog)form)._f5d_ != comp.ID)
							continue;
						form.Activate();
						return;
					}
				}
				DistanceRuleDialog dialog = new DistanceRuleDialog(circ, comp.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		public void _f153b_(FTCircuit circ, FTComponent comp) {
		}

		/// <summary>
		/// Connectors on a Terminal and connectors of Grafcet medium get no dialog. Reuse is keyed
		/// on the connector's ID, not its component's.
		/// </summary>
		public void _f4ee_(FTCircuit circ, FTConnector con) {
			if (con != null && con.component.objectType != GalriVia.FTObject.ObjectType.Terminal) {
				if (con._f1d51_ == FTObject.MediumType.Grafcet)
					return;
				foreach (Form form in OpenDialogs) {
					if (form is ConnectorEditDialog) {
						if (((ConnectorEditDialog)form)._f5d_ != con.ID)
							continue;
						form.Activate();
						return;
					}
				}
				ConnectorEditDialog dialog = new ConnectorEditDialog(circ, con.ID, this);
				dialog._f72_();
				if (SharedResources.ModelessDialogs) {
					dialog.Show();
				} else {
					dialog.ShowDialog();
				}
			}
		}

		public void _f153d_(FTCircuit circ, FTComponent c) {
		}

		public void _f153e_(FTComponent comp) {
		}

		#endregion

		/// <summary>
		/// Opens on the default tab, with no insert circuit or component.
		/// </summary>
		public void _f4ed_(FTCircuit circ, FTComponent c) {
			_f4ed_(circ, c, ComponentPropertiesDialog.StartTab._e49_, null, null);			
		}
		/// <summary>
		/// Checks run in a fixed order and the first one that matches decides. Static components
		/// are skipped. A connector from _f2ae5_ goes to _f4ee_. Grafcet kinds, functional
		/// diagrams, _ea6_ objects and tables each have their own opener. Only the remaining
		/// objects reach the shared reuse scan and the type dispatch. Exceptions are swallowed.
		/// </summary>
		public void _f4ed_(FTCircuit circ, FTComponent c, ComponentPropertiesDialog.StartTab activated_tab, FTCircuit insert_circ = null, FTComponent insert_comp = null)
		{
			try {

                if (c._f26d6_)
                {
                    return;
                }
				if (c != null) {
					if ((c.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.Static) != 0)
						return;
					// GetTopGroupParent replaces c, so every test after this line uses the returned
					// component.
					if (c._f2a3f_)
						c = c.GetTopGroupParent();
					// When _f2ae5_ returns a connector, that connector's dialog opens instead of
					// one for the component.
					if (c._f2a0e_ && c._f2ae5_() != null) {
						_f4ee_(circ, c._f2ae5_());
						return;
					}
					// Each Grafcet branch returns whether or not the Grafcet right is granted, so
					// these components never reach the generic dialog.
					if (c._f26d3_) {
						if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet))
							_f1536_(circ, c);
						return;
					}
					if (c._f26d4_) {
						if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet))
							_f1537_(circ, c);
						return;
					}
					if (c._f26d5_) {
						if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet))
							_f1538_(circ, c);
						return;
					}
					if (c._f26d7_) {
						if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet))
							_f1539_(circ, c);
						return;
					}
					// For a group, the first FunctionalDiagram child found is opened and the rest
					// are ignored.
					if (c._f2a33_ && c.GroupChildren != null) {
						foreach (FTComponent comp in c.GroupChildren) {
							if (comp.objectType == FTObject.ObjectType.FunctionalDiagram) {
								_f154d_(circ, comp);
								return;
							}
						}
					}
					if (c.objectType == FTObject.ObjectType.FunctionalDiagram) {
						_f154d_(circ, c);
						return;
					}
					if (c.objectType == FTObject.ObjectType._ea6_) {
						_f552_(circ, c);
						return;
					}

					// The first true text_box flag picks the opener. _f277c_ and _f277d_ both go
					// to _f1545_. With no flag set, nothing opens, but the method still returns.
					if (c.objectType == FTObject.ObjectType.Table)
					{
						if (c.GraphProps.text_box._f2777_)
							_f1542_(circ, c);
						else if (c.GraphProps.text_box._f277a_)
							_f1543_(circ, c, activated_tab);
						else if (c.GraphProps.text_box._f277b_)
							_f1544_(circ, c, activated_tab);
						else if (c.GraphProps.text_box._f277c_)
							_f1545_(circ, c, activated_tab);
						else if (c.GraphProps.text_box._f277d_)
							_f1545_(circ, c, activated_tab);
						else if (c.GraphProps.text_box._f26d1_)
							_f1546_(circ, c);
                        else if (c.GraphProps.text_box._f2778_)
                            _f1547_(circ, c);
                        else if (c.GraphProps.text_box._f2779_)
                            _f1549_(circ, c);

						return;
					}

					// Every dialog type that can be opened below is checked here, so a second
					// click brings the open dialog to the front. DimensionObjectDialog is not in this list.
					foreach (Form form in OpenDialogs) {
						if (form is ComponentPropertiesDialog) {
							if (((ComponentPropertiesDialog)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is DlgTerminal) {
							if (((DlgTerminal)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is CablePropertiesDialog) {
							if (((CablePropertiesDialog)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is TextLabelDialog) {
							if (((TextLabelDialog)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is CrossReferenceDialog) {
							if (((CrossReferenceDialog)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is DimensionAttributesForm) {
							if (((DimensionAttributesForm)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
						if (form is _caa_) {
							if (((_caa_)form)._f5d_ != c.ID)
								continue;
							form.Activate();
							return;
						}
					}
					string mo_name = c._f261a_.MoName;

					//special handling:
					if (c.OwnerObject == null || c.is_cross_reference_object) {
						if (c.objectType == GalriVia.FTObject.ObjectType._e134_ && c.is_cross_reference_object) {
							CrossReferenceDialog dialog = new CrossReferenceDialog(circ, c.ID, this);
							dialog._f72_();
							if (SharedResources.ModelessDialogs) {
								dialog.Show();
							} else {
								dialog.ShowDialog();
							}
						} else if (c.objectType == GalriVia.FTObject.ObjectType.Text && c.is_cross_reference_object) {
							CrossReferenceDialog dialog = new CrossReferenceDialog(circ, c.ID, this);
							dialog._f72_();
							if (SharedResources.ModelessDialogs) {
								dialog.Show();
							} else {
								dialog.ShowDialog();
							}

						} else if (c.objectType == GalriVia.FTObject.ObjectType._e13a_) {
							// The dialog receives the component's "~DimensionUnit" attribute
							// value.
							DimensionAttributesForm dialog = new DimensionAttributesForm(circ, c.ID, this, c.GetAttributeValue("~DimensionUnit"));
							dialog._f72_();
							if (SharedResources.ModelessDialogs) {
								dialog.Show();
							} else {
								dialog.ShowDialog();
							}
						} else if (c.objectType == FTObject.ObjectType.Terminal) {
							DlgTerminal dialog = new DlgTerminal(circ, c.ID, this);
							dialog._f72_();
							if (SharedResources.ModelessDialogs)
								dialog.Show();
							else
								dialog.ShowDialog();
						} else if (c.objectType == GalriVia.FTObject.ObjectType.Cable) {
							// Of the type-specific dialogs, only the cable dialog receives
							// activated_tab.
							CablePropertiesDialog dialog = new CablePropertiesDialog(circ, c.ID, this, activated_tab);
							dialog._f72_();
							if (SharedResources.ModelessDialogs) {
								dialog.Show();
							} else {
								dialog.ShowDialog();
							}
						} else if (c.objectType == GalriVia.FTObject.ObjectType._e133_ && c._f26ca_) {
							_caa_ dialog = new _caa_(circ, c.ID, this);
							dialog._f72_();
							if (SharedResources.ModelessDialogs) {
								dialog.Show();
							} else {
								dialog.ShowDialog();
							}
						} else if (c.objectType == FTObject.ObjectType._e13b_) {
                            DimensionObjectDialog dialog = new DimensionObjectDialog(circ, c.ID, this);
                            dialog._f72_();
                            if (SharedResources.ModelessDialogs)
                            {
                                dialog.Show();
                            }
                            else
                            {
                                dialog.ShowDialog();
                            }
						} else {
							// The library class is null when the component has no MoName. The
							// database manager is built only after the reuse scan found no open
							// dialog. Its db_name comes from the language column for this
							// component, circuit and project, and is null when there is none.
							GalriVia.ComponentLibrary.ComponentClass origComponentLib = mo_name != null ? circ._f808_._f2dee_(mo_name) : null;
							ManageDataBase.ManageDataBaseDialog man_db = null;
							{
								SharedResources.LanguageColumn db_info = SharedResources.GetLanguageColumn(c, circ, FindOwningProject(circ));
								string db_name = db_info != null ? db_info.source_file : null;
								man_db = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, this.GetInitialDirectory, this.RememberLastFile, this.ComponentLibraryWindow._f71b_, this.ComponentLibraryWindow._f72d_, this.ComponentLibraryWindow._f719_, CurrentProject, true, _f80c_, db_name, _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
							}
							// insert_comp is passed as its ID, or 0 when null. This dialog is
							// shown only when _f72_ returns true.
							ComponentPropertiesDialog dialog = new ComponentPropertiesDialog(circ, c.ID, origComponentLib, _f808_, this, ComponentLibraryWindow, _f80c_, activated_tab, man_db, insert_circ, insert_comp == null ? 0 : insert_comp.ID);
							if (dialog._f72_()) {
								if (SharedResources.ModelessDialogs)
									dialog.Show();
								else
									dialog.ShowDialog();
							}
						}
					} else {
						// Owned, non-cross-reference objects such as labels attached to a
						// component.
						TextLabelDialog dialog = new TextLabelDialog(circ, c.ID, this);
						dialog._f72_();
						if (SharedResources.ModelessDialogs)
							dialog.Show();
						else
							dialog.ShowDialog();
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Opens on the default tab.
		/// </summary>
		public void _f551_(FTCircuit circ, FTLine l) {
			_f551_(circ, l, LinePropertiesDialog.StartTab._e49_);
		}

		/// <summary>
		/// Lines with _f263f_ or _f2640_ set open DigitalLineDialog. All other lines open LinePropertiesDialog, which is given
		/// the requested tab and a database manager.
		/// </summary>
		public void _f551_(FTCircuit circ, FTLine l, LinePropertiesDialog.StartTab tab) {
			// The whole dispatch runs inside the try, so exceptions from either dialog type are
			// swallowed.
			try {
			if (l != null)
				if (l._f263f_ || l._f2640_) {
					foreach (Form form in OpenDialogs) {
						if (form is DigitalLineDialog) {
							if (((DigitalLineDialog)form)._f5d_ != l.ID)
								continue;
							form.Activate();
							return;
						}
					}
					// Unlike the component path, a missing _f261a_ is tolerated here and gives a
					// null library class.
					string mo_name = l._f261a_ != null ? l._f261a_.MoName : null;
					GalriVia.ComponentLibrary.ComponentClass origComponentLib = mo_name != null ? circ._f808_._f2dee_(mo_name) : null;
					DigitalLineDialog dialog = new DigitalLineDialog(circ, l.ID, origComponentLib, this);
					dialog._f72_();
					if (SharedResources.ModelessDialogs) {
						dialog.Show();
					} else {
						dialog.ShowDialog();
					}
				} else {
					foreach (Form form in OpenDialogs) {
						if (form is LinePropertiesDialog) {
							if (((LinePropertiesDialog)form)._f5d_ != l.ID)
								continue;
							form.Activate();
							return;
						}
					}
					// Built only after the reuse scan, so activating an open dialog skips this
					// work. The language column here is taken from the circuit and project only.
					ManageDataBase.ManageDataBaseDialog man_db = null;
					{
						SharedResources.LanguageColumn db_info = SharedResources.GetLanguageColumn(circ, FindOwningProject(circ));
						string db_name = db_info != null ? db_info.source_file : null;
						man_db = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, this.GetInitialDirectory, this.RememberLastFile, this.ComponentLibraryWindow._f71b_, this.ComponentLibraryWindow._f72d_, this.ComponentLibraryWindow._f719_, CurrentProject, true, _f80c_, db_name, _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
					}
					string mo_name = l._f261a_ != null ? l._f261a_.MoName : null;
					GalriVia.ComponentLibrary.ComponentClass origComponentLib = mo_name != null ? circ._f808_._f2dee_(mo_name) : null;
					LinePropertiesDialog dialog = new LinePropertiesDialog(circ, l.ID, origComponentLib, this, tab, man_db);
					dialog._f72_();
					if (SharedResources.ModelessDialogs) {
						dialog.Show();
					} else {
						dialog.ShowDialog();
					}
				}
			} catch {
			}
		}
		#region generate documentation


		#endregion

	}
}
