/*
 * Event handlers and helpers for the component properties dialog. Most handlers look up the edited
 * component again with circ._f3e2_(_f5a_), close the dialog if it is gone, and finish by redrawing
 * the preview. Some handlers write dialog state back to the component. Symbol variant choices show
 * or hide graphics layers and their connectors. Chart curves become brace-delimited parameter
 * strings. A catalog lookup replaces the component's catalog data while keeping per-attribute
 * values. The _f59_ flag is raised while modal sub-dialogs or the catalog lookup run, and the load
 * handler skips _f72_ while it is set. Geometry text boxes are range-checked, and any error
 * disables Apply and OK.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
#endregion
namespace EvviVan
{
	/// <summary>
	/// Summary description for FS5ObjectPropertiesFrm.
	/// </summary>
	public partial class ComponentPropertiesDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Applies the selected symbol variants to the component's layers. For each variant group
		/// in _f270e_, the selected option index comes from _f81d_._f1e22_(i), and that option's id
		/// is stored as the group's current value. Option _f270a_ lists layers to show, and _f270b_
		/// lists layers to hide; their names are separated by commas or semicolons. When there are
		/// no groups, a fallback shows only the j-th layer named "VARIANT0_…". Any exception is
		/// swallowed, so changes already made to earlier groups and layers stay in place.
		/// </summary>
		private void _f92d_(GalriVia.FTComponent c)
		{
			try
			{
				if (TabPageSymbolVariants != null && _f81d_ != null)
					if (c.GraphProps._f270e_ != null && c.GraphProps._f270e_.Length > 0)
					{
						for (int i = 0; i < c.GraphProps._f270e_.Length; i++)
						{
							// j indexes the group's options directly. An index out of range throws
							// here, and the catch skips all remaining groups.
							int j = _f81d_._f1e22_(i);
							c.GraphProps._f270e_[i]._f270d_ = c.GraphProps._f270e_[i].options[j].id;
							if (c.GraphProps._f270e_[i].options[j]._f270a_ != null)
							{
								// Names are compared with == and are not trimmed, so "A, B" yields
								// "A" and " B", and the second will not match a layer named "B".
								string[] sh = c.GraphProps._f270e_[i].options[j]._f270a_.Split(@",;".ToCharArray());

								// When the option is display-only, every layer is hidden first, so
								// afterwards only the layers listed in _f270a_ remain visible.
								if (c.GraphProps._f270e_[i].options[j]._f270c_)	// display only
								{
									foreach (GalriVia.FTComponent.ComponentGraphics.GraphicsLayer clay in c.GraphProps.Layers)
									{
										clay.visible = false;
										if (clay.Connectors != null)
											foreach (GalriVia.FTConnector cn in clay.Connectors)
											{
												// On this hiding path, _f2b28_ is called on each
												// connector before its visibility follows the layer;
												// the showing path at the next loop does not call
												// it.
												cn._f2b28_();
												cn.GraphProps.visible = clay.visible;
											}
									}
								}

								// The show pass runs after the hide-all pass, so a listed layer
								// ends up visible even in display-only mode.
								foreach (GalriVia.FTComponent.ComponentGraphics.GraphicsLayer clay in c.GraphProps.Layers)
								{
									foreach (string s in sh)
										if (clay.name == s)
										{
											clay.visible = true;
											// Each break leaves only the name loop, so after one
											// match the remaining names are not checked for that
											// layer.
											if (clay.Connectors == null) break;
											foreach (GalriVia.FTConnector cn in clay.Connectors)
												cn.GraphProps.visible = clay.visible;
											break;
										}
								}
							}

							// The hide list is applied last, so a layer named in both lists ends
							// up hidden.
							if (c.GraphProps._f270e_[i].options[j]._f270b_ != null)
							{
								string[] sh = c.GraphProps._f270e_[i].options[j]._f270b_.Split(@",;".ToCharArray());
								foreach (GalriVia.FTComponent.ComponentGraphics.GraphicsLayer clay in c.GraphProps.Layers)
								{
									foreach (string s in sh)
										if (clay.name == s)
										{
											clay.visible = false;
											if (clay.Connectors == null) break;
											foreach (GalriVia.FTConnector cn in clay.Connectors)
											{
												cn._f2b28_();
												cn.GraphProps.visible = clay.visible;
											}
											break;
										}
								}
							}
						}
					}
					else
					{
						// Fallback: i counts only "VARIANT0_" layers in layer order. For example,
						// with j = 1 and layers VARIANT0_A, X, VARIANT0_B, only VARIANT0_B is
						// shown among the variant layers, and X is left as it was.
						int j = _f81d_._f1e22_(0);
						int i = 0;
						foreach (GalriVia.FTComponent.ComponentGraphics.GraphicsLayer clay in c.GraphProps.Layers)
							if (clay.name.StartsWith("VARIANT0_"))
							{
								clay.visible = (i == j);
								i++;
							}
					}
			}
			catch { };
		}

		/// <summary>
		/// Appends one row to the _f9eb_ grid with the name, the parameter's value string, a
		/// checked box and a context code. The code starts with _f2f4f_ and appends one code per
		/// enabled flag, always in the order first, second, third; for example, first and third
		/// enabled give _f2f4f_ + _f2f51_ + _f2f50_.
		/// </summary>
		private void _f930_(bool withFirstContext, bool withSecondContext, bool withThirdContext, GalriVia.ComponentLibrary.ComponentClass.ParameterBase param, string name)
		{
			DataGridViewTextBoxCell tc0 = new DataGridViewTextBoxCell();
			tc0.Value = name;

			DataGridViewTextBoxCell tc1 = new DataGridViewTextBoxCell();
			tc1.Value = param.GetValueString();

			DataGridViewCheckBoxCell tc2 = new DataGridViewCheckBoxCell();
			tc2.Value = true;

			DataGridViewTextBoxCell tc3 = new DataGridViewTextBoxCell();
			string context_code = GalriVia.FTConst._f2f4f_;
			if (withFirstContext) context_code += GalriVia.FTConst._f2f51_;
			if (withSecondContext) context_code += GalriVia.FTConst._f2f52_;
			if (withThirdContext) context_code += GalriVia.FTConst._f2f50_;
			tc3.Value = context_code;


			DataGridViewRow row = new DataGridViewRow();
			row.Cells.Add(tc0);
			row.Cells.Add(tc1);
			// Only two cells exist at this point, so the check box and context cells are added
			// only when the grid has more than two columns.
			if ( _f9eb_.ColumnCount > row.Cells.Count ) 
			{
				row.Cells.Add(tc2);
				row.Cells.Add(tc3);
			}
			_f9eb_.Rows.Add(row);
        }

		/// <summary>
		/// Serializes the chart's points into "{x1,y1,x2,y2,…}" after converting them from the
		/// velocity and force display units, and stores the result in parameter paramName. The
		/// curve is padded to span 0..MaxX. For example, points (2,5),(8,7) with MaxX 10 become
		/// (0,5),(2,5),(8,7),(10,7). Without points the result is "{0, 0}". The SetParameter result
		/// is computed but not used.
		/// </summary>
		private void _f933_(GalriVia.FTComponent c, string paramName, Chart2D.Chart2D canvasProvider)
		{
			string str = "{";
			try
			{
				Canvas.BearPoint[] res = canvasProvider.GetBearPoints();
				if (res != null && res.Length > 0)
				{
					List<Canvas.BearPoint> pts = new List<Canvas.BearPoint>(res);

					string HorUnitDisplayCode = _f817_.paramVelocity.Parameter.unit.GetUnitString();
					string VerUnitDisplayCode = _f817_.paramForce.Parameter.unit.GetUnitString();

					// A negative first X is clamped to 0; a positive first X gets an extra leading
					// point at X = 0 with the same Y, so the curve starts at zero.
					if (pts[0].X < 0) pts[0].X = 0;
					if (pts[0].X > 0) pts.Insert(0, new Canvas.BearPoint(0, pts[0].Y));
					int lastInd = pts.Count - 1;
					if (pts[lastInd].X < canvasProvider.MaxX) pts.Add(new Canvas.BearPoint(canvasProvider.MaxX, pts[lastInd].Y));
					foreach (Canvas.BearPoint pt in pts)
					{
						double x = GalriVia.FTConvert._f2fe7_(pt.X, GalriVia.FTConvert.GetFTUnitLength(HorUnitDisplayCode));
						double y = GalriVia.FTConvert._f3014_(pt.Y, GalriVia.FTConvert._f3011_(VerUnitDisplayCode));
						str += x.ToString(_f3a_) + ",";
						str += y.ToString(_f3a_) + ",";
					}
				}
				else
					str += "0, 0";
			}
			catch { };
			// Strips the comma left after the last value. If an exception interrupted the loop,
			// the partial list is still closed and stored.
			str = str.TrimEnd(',') + "}";
			bool success = c._f261a_.SetParameter(paramName, str) != null;
		}

		/// <summary>
		/// Like _f933_, but X and Y values go into two separate parameters, and the unit codes come
		/// from the flow-rate and pressure controls. There is no padding at MaxX, only the leading
		/// point at X = 0. Without points each parameter becomes "{0}".
		/// </summary>
		private void _f935_(GalriVia.FTComponent c, string param_name_x, string param_name_y, Chart2D.Chart2D canvasProvider)
		{
			string strX = "{";
			string strY = "{";

			try
			{
				Canvas.BearPoint[] res = canvasProvider.GetBearPoints();
				if (res != null && res.Length > 0)
				{
					List<Canvas.BearPoint> pts = new List<Canvas.BearPoint>(res);
					string HorUnitDisplayCode = _f819_.flowRateControlX.Parameter.unit.GetUnitString();
					string VerUnitDisplayCode = _f819_.pressureControlY.Parameter.unit.GetUnitString();

					if (pts[0].X < 0) pts[0].X = 0;
					if (pts[0].X > 0) pts.Insert(0, new Canvas.BearPoint(0, pts[0].Y));
					foreach (Canvas.BearPoint pt in pts)
					{
						double x = GalriVia.FTConvert._f2ff0_(pt.X, GalriVia.FTConvert._f2fed_(HorUnitDisplayCode));
						double y = GalriVia.FTConvert._f3038_(pt.Y, GalriVia.FTConvert._f3035_(VerUnitDisplayCode));
						strX += x.ToString(_f3a_) + ",";
						strY += y.ToString(_f3a_) + ",";
					}
				}
				else
				{
					strX = strX + "0";
					strY = strY + "0";
				}
			}
			catch { };
			strX = strX.TrimEnd(',') + "}";
			bool successX = c._f261a_.SetParameter(param_name_x, strX) != null;

			strY = strY.TrimEnd(',') + "}";
			bool successY = c._f261a_.SetParameter(param_name_y, strY) != null;
		}


		/// <summary>
		/// One-time initialization when the form is shown; clearing _f803_ first makes later calls
		/// return at once. The handler translates control and grid column texts, fills the
		/// symbol-kind combo texts, loads the component into the dialog and selects it in the
		/// views. Any exception is swallowed, and ResumeLayout still runs.
		/// </summary>
		private void _f87_(object sender, System.EventArgs e)
		{
			if (!_f803_) return;
			_f803_ = false;
			SuspendLayout();
			try
			{
				lock (this)
				{
					GalriVia.FTComponent c = circ._f3e2_(_f5a_);
					if (c == null) { Close(); return; }

					// The editor text is saved before translating the whole form and restored
					// afterwards, so translation cannot replace the user's formula.
					string formula = richTextBoxEditText.Text;
					GalriVia.SharedResources.TranslateControls(this);
					GalriVia.SharedResources.TranslateControls(_f7eb_.Items);
					GalriVia.SharedResources.TransProg(_f9e9_.Columns);
					GalriVia.SharedResources.TransProg(_f9eb_.Columns);
					GalriVia.SharedResources.TransProg(_fa83_.Columns);
					GalriVia.SharedResources.TransProg(_fa9c_.Columns);
					GalriVia.SharedResources.TranslateControls(_fa63_.Items);
					GalriVia.SharedResources.TranslateControls(_fa64_.Items);
					GalriVia.SharedResources.TranslateControls(toolStrip3.Items);
					// Each combo entry is replaced only if it exists, so a combo with fewer than
					// three items is not indexed out of range.
					if (_faa9_.Items.Count > 0) _faa9_.Items[0] = GalriVia.SharedResources.TransProg("~PrimarySymbol");
					if (_faa9_.Items.Count > 1) _faa9_.Items[1] = GalriVia.SharedResources.TransProg("~SecondarySymbol");
					if (_faa9_.Items.Count > 2) _faa9_.Items[2] = GalriVia.SharedResources.TransProg("~SubSymbol");
					richTextBoxEditText.Text = formula;

					if (!_f59_)	// otherwise will be called serveral time unnecessary
						_f72_();
					_f8f1_(c);
					circ._f3fb_();
					if (c.GraphProps.visible)
						c.SelectObject();
					_f980_();
					mainWindow.InvalidateAllViews(circ, true);
				}
			}
			catch { };
			ResumeLayout();
		}

		/// <summary>
		/// Cleanup on close. Pages in _f5f_ that are currently in the tab control are removed from
		/// it, because the form disposes those with itself. The rest are disposed explicitly, and
		/// the timer handler is detached so the timer no longer calls into the closed dialog.
		/// </summary>
		private void _f62_(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			mainWindow.OpenDialogs.Remove(this);
			circ._f2149_();
			foreach (TabPage tp in tabControlProperties.TabPages)
				if (_f5f_.Contains(tp)) _f5f_.Remove(tp);
			foreach (TabPage tp in _f5f_)
				tp.Dispose();
			_f55_.Tick -= _f7a_;
		}

		/// <summary>
		/// Looks up a replacement catalog article for the component and applies it. With a
		/// secondary symbol selected and _f801_ &gt; 0, the user is asked first. Yes runs _f9b4_
		/// and closes the dialog, Cancel aborts, and No continues. The circuit is locked while the
		/// catalog dialog and updates run. _f59_ stays set throughout so that refresh work
		/// triggered meanwhile is suppressed.
		/// </summary>
		private void _f93c_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }
			_f59_ = true;
			if (_f801_ > 0 && _faa9_.SelectedIndex == 1)// secondary symbol
			{
				DialogResult dr = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionEditPrimarySymbol"),
													"FluidDraw Demo", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Yes)
				{
					_f9b4_(sender, e);
					_f59_ = false;
					Close();
					return;
				}
				else if (dr == DialogResult.Cancel)
				{
					_f59_ = false;
					return;
				}
			}
			string paper_size = circ._f212a_(prj);
			int series_no = 0;
			string DKI_API_series = null;
			DKI_API_series = c.DKI._f133c_;
			GalriVia.FTFileIO.CatalogFile[] sl = mainWindow._f1336_(DKI_API_series, paper_size, out series_no);
			// A null catalog list skips the lookup entirely; only the preview and _f980_ run.
			if (sl != null)
			{
				circ.Lock();
				// retrieve accessory components
				string[] acc_list = null;
				try
				{
					// Finds the first accessory DB article whose part number matches component
					// _f801_. A list starting with "*" names another part whose accessory list is
					// used instead; only one level of this redirection is followed.
					if (_f801_ > 0 && GalriVia.SharedResources.DKIAccessoryDB != null)
					{
						GalriVia.FTComponent ct = circ._f3e2_(_f801_);
						if (ct != null && ct.DKI != null && !string.IsNullOrEmpty(ct.DKI.part_nr))
							foreach (GalriVia.FTFileIO.CatalogArticle dc in GalriVia.SharedResources.DKIAccessoryDB)
								if (!string.IsNullOrEmpty(dc.accessory_part_nos) && dc.partno == ct.DKI.part_nr)
								{
									if (dc.accessory_part_nos.StartsWith("*"))
									{
										string parentpartno = dc.accessory_part_nos.Substring(1);
										foreach (GalriVia.FTFileIO.CatalogArticle dcx in GalriVia.SharedResources.DKIAccessoryDB)
											if (!string.IsNullOrEmpty(dcx.accessory_part_nos) && dcx.partno == parentpartno)
											{
												acc_list = dcx.accessory_part_nos.Split(';');
												break;
											}
									}
									else
										acc_list = dc.accessory_part_nos.Split(';');
									break;
								}
					}
				}
				catch
				{
					// A failed accessory lookup only drops the accessory list; the insert dialog
					// still opens.
					acc_list = null;
				}

				int vs = c._f2ad9_(GalriVia.FTObject.MediumType.Pneumatic);
				FormInsertFromDKI dlg = new FormInsertFromDKI(sl, series_no, c.DKI.sym_name != null ? c.DKI.sym_name : "", vs, _f9ed_.Text, c._f261a_.MoName,
								mainWindow.ComponentLibraryWindow, paper_size, mainWindow, acc_list, circ);

				if (dlg.ShowDialog() == DialogResult.OK)
					if (dlg.res_list.Count > 0)
					{
						c._f264e_();

						// Saves each attribute's _f2a18_ value by name before the catalog data is
						// replaced; for duplicate names the first value wins.
						Dictionary<string, GalriVia.FTComponent> preSymbolList = new Dictionary<string, GalriVia.FTComponent>();
                        try
                        {
                            if (c.DKI != null && c.DKI._f2a96_ != null)
                            {
                                foreach (GalriVia.FTComponent.ComponentAttribute ca in c.DKI._f2a96_)
                                    if (ca._f2a18_ != null && !string.IsNullOrEmpty(ca.name) && !preSymbolList.ContainsKey(ca.name))
                                        preSymbolList.Add(ca.name, ca._f2a18_);
                            }
                        }
                        catch { }

                        foreach (GalriVia.FTFileIO.CatalogArticle entry in dlg.res_list)
						{
							if (c.DKI._f2a96_ != null)
							{
								// The two plug attributes are read before the attribute list is
								// cleared. They are written back only when the entry has no _f940_
								// value and _fcircuit's derived value equals entry._f37dc_ after
								// upper-casing.
								string plugPartNo = c.DKI.GetAttributeValue(GalriVia.FTConst._f2f65_);
								string plugParentPartNo = c.DKI.GetAttributeValue(GalriVia.FTConst._f2f66_);
								c.DKI._f2a96_.Clear();

								// if existing partno doesn't in the new dataloader, 
								// we have to add partno ignition_plug_part_no and ignition_plug_part_no_parent to the
								// parameterList after select a partnumber
								try
								{
									if (string.IsNullOrEmpty(entry._f940_) && !string.IsNullOrEmpty(plugPartNo))
									{
										string t = GalriVia.FTCircuit._f24c6_(plugPartNo, plugParentPartNo);
										if (!string.IsNullOrEmpty(t) && t.ToUpper() == entry._f37dc_)
										{
											c.DKI.SetAttribute(GalriVia.FTConst._f2f65_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f65_, paper_size), plugPartNo, "");
											if (!string.IsNullOrEmpty(plugParentPartNo))
												c.DKI.SetAttribute(GalriVia.FTConst._f2f66_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f66_, paper_size), plugParentPartNo, "");
										}
									}
								}
								catch { }
							}

                            // Applies the chosen article to the component. Because the attributes
                            // are cleared for each entry, the plug values for a later entry are
                            // read from what the previous entry produced.
                            c._f264c_(entry, paper_size, mainWindow.SharedSettings._f110f_);
							circ.SetChangedFlag();
						}

                        // resume pre-symbol data
                        try
                        {
                            // Restores saved values only into attributes that have the same name
                            // and whose new value is null, so values supplied by the new article
                            // are kept.
                            if (c.DKI != null && c.DKI._f2a96_ != null && preSymbolList.Count > 0)
                            {
                                foreach (GalriVia.FTComponent.ComponentAttribute ca in c.DKI._f2a96_)
                                    if (ca._f2a18_ == null && !string.IsNullOrEmpty(ca.name) && preSymbolList.ContainsKey(ca.name))
                                        ca._f2a18_ = preSymbolList[ca.name];
                            }
                        }
                        catch { }

                        // The part number, the description (only when not empty) and the attribute
                        // tab are refreshed from the new catalog data, and the attribute tab is
                        // brought to the front.
                        _f9ed_.Text = c.DKI.part_nr;
						if (!string.IsNullOrEmpty(c.DKI.description))
							DescriptionTextBox.Text = c.DKI.description;		// description
						_f832_(c.DKI, true);
						_f70_(c._f2ad1_, false);

						tabControlProperties.SelectedTab = _f9e8_;
					}
					else
					{
						MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageProductNotFound"), "FluidDraw Demo",
												  MessageBoxButtons.OK, MessageBoxIcon.Warning);

					}
				circ.Unlock();
			}
			_f59_ = false;
			DrawPreview(c);
			_f980_();
		}

		/// <summary>
		/// Lets the user pick a font for the text editor. The font is rebuilt from the chosen name
		/// and style at a fixed size of 12, so the size chosen in the dialog is not used.
		/// </summary>
		private void _f684_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			_f59_ = true;
			try
			{
				DialogResult dr = _f6a6_.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					richTextBoxEditText.Font = GalriVia.SharedResources._f25ba_(null, _f6a6_.Font.Name, 12F, _f6a6_.Font.Style);
					DrawPreview(c);
				}
			}
			catch { };
			_f59_ = false;
		}

		private void _f942_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			_f59_ = true;
			try
			{
				DialogResult dr = _f9f9_.ShowDialog(this);
				if (dr == DialogResult.OK) DrawPreview(c);
			}
			catch { };
			_f59_ = false;

		}

		/// <summary>
		/// Opens the attribute browser, preselecting the link id stored for the current editor
		/// text, or -1 when there is none. A project with an empty name is used when prj is null.
		/// </summary>
		private void _f943_(object sender, System.EventArgs e)
		{
			_f59_ = true;
			GalriVia.FTProject project = null;
			if (prj != null) project = prj;
			else project = new GalriVia.FTProject("");
			long cid = -1;
			if (AttribLinkIDs.ContainsKey(richTextBoxEditText.Text))
				cid = AttribLinkIDs[richTextBoxEditText.Text];

			BrowseObjectsCtrl.BrowseAttribs dlg = new BrowseObjectsCtrl.BrowseAttribs(project, circ, mainWindow.SharedSettings._f110c_, true, true, true, true, false, richTextBoxEditText.Text, cid, null, null);

			if (dlg.ShowDialog(this) == DialogResult.OK && dlg._f6d_ != null)
			{
				// Strips everything up to the first dot, unless the dot is at position 0, and then
				// one leading dot. For example, "B1.K1.p" becomes "K1.p", and "B1..p" becomes ".p"
				// and then "p".
				int Kpos = dlg._f6d_.IndexOf('.');
				if (Kpos > 0)
					dlg._f6d_ = dlg._f6d_.Remove(0, Kpos + 1);	// block prefix
				if (dlg._f6d_.StartsWith("."))
					dlg._f6d_ = dlg._f6d_.Substring(1);			// frame prefix
				AppendLine(dlg._f6d_, dlg._f91c_);
			}
			_f59_ = false;
		}

		private void _f945_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }
			DrawPreview(c);
		}

		private void _f946_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }
			DrawPreview(c);
		}

		private void _f947_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }
			DrawPreview(c);
		}


		private void _f948_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			// Both dependent controls follow the check box state before _f8ff_ and the redraw run.
			_f9fb_.Enabled = _f9fc_.Checked;
			_fa91_.Enabled = _f9fc_.Checked;

			_f8ff_();

			DrawPreview(c);
		}

		/// <summary>
		/// Validates one geometry text box and colors it red when it fails. An empty box counts as
		/// 0, and commas are accepted as decimal points. This method only ever sets error, so the
		/// caller must reset it before a batch of checks. Boxes not named in a branch are only
		/// checked for being parseable.
		/// </summary>
		private void CheckGeometryBox(object sender, bool allowNegative)
		{
			if (tabControlProperties.TabPages.Contains(tabDrawingProperties))
			{
				TextBox tb = (TextBox)sender;
				try
				{
					double d = (tb.Text.Length < 1) ? 0 : double.Parse(tb.Text.Replace(',', '.'), _f3a_);
					if (tb == _f6a0_ || tb == _f6a1_)
					{//length 0.01 -100.00
						// An empty size box parses to 0 and is therefore rejected, because the
						// magnitude must lie between 0.01 and 100.
						if (Math.Abs(d) < 0.01 || Math.Abs(d) > 100)
						{
							tb.ForeColor = System.Drawing.Color.Red;
							error = true;
							return;
						}
					}
					else if (tb == _fa74_ || tb == _fa75_)
					{//length -100000.00 - +100000.00
						if (Math.Abs(d) > 100000)
						{
							tb.ForeColor = System.Drawing.Color.Red;
							error = true;
							return;
						}
					}
					else if (tb == _fa6a_ || tb == _fa6b_)
					{//length
						// When negatives are allowed, only the magnitude is limited. Otherwise the
						// value itself must lie in 0.01..100000, so for example -5 is rejected.
						if (allowNegative)
						{
							if (Math.Abs(d) > 100000)
							{
								tb.ForeColor = System.Drawing.Color.Red;
								error = true;
								return;
							}
						}
						else
						{
							if (d < 0.01 || d > 100000)
							{
								tb.ForeColor = System.Drawing.Color.Red;
								error = true;
								return;
							}
						}
					}
					else if (tb == _f69c_ || tb == _f68f_ || tb == _f68d_)
					{//angle -360 - +360 deg
						if (Math.Abs(d) > 360)
						{
							tb.ForeColor = System.Drawing.Color.Red;
							error = true;
							return;
						}
					}
					// Reached only when all checks pass, which resets a box that was previously
					// red.
					tb.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
				}
				catch
				{
					tb.ForeColor = System.Drawing.Color.Red;
					error = true;
				}
			}
		}

		/// <summary>
		/// Revalidates all geometry boxes on any edit. The pattern flag is passed as allowNegative
		/// to each box, but only the _fa6a_/_fa6b_ check uses it.
		/// </summary>
		private void CheckGeometryBoxes(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			error = false;
			bool isPattern = (c.objectType == GalriVia.FTObject.ObjectType._e138_);
			CheckGeometryBox(_f6a0_, isPattern);
			CheckGeometryBox(_f6a1_, isPattern);
			CheckGeometryBox(_f69c_, isPattern);
			CheckGeometryBox(_f68f_, isPattern);
			CheckGeometryBox(_f68d_, isPattern);
			CheckGeometryBox(_fa74_, isPattern);
			CheckGeometryBox(_fa75_, isPattern);
			CheckGeometryBox(_fa6a_, isPattern);
			CheckGeometryBox(_fa6b_, isPattern);

			// 패턴 도형일 때 P1, P2를 중심으로 angle, length가 계산되어야 한다
			if (isPattern)
			{
				try
				{
					double x1 = ConvertLength(_fa74_.Text, _fa7f_);
					double y1 = ConvertLength(_fa75_.Text, _fa7e_);
					double x2 = ConvertLength(_fa6a_.Text, _fa81_);
					double y2 = ConvertLength(_fa6b_.Text, _fa80_);
					double cx = (x1 + x2) / 2;
					double cy = (y1 + y2) / 2;
					double dx = x2 - x1;
					double dy = y2 - y1;
					double l = Math.Sqrt(dx * dx + dy * dy);

					// When the user is typing in the angle box, both points are placed again at
					// ±l/2 around their midpoint along the new angle, so their distance is kept.
					if (sender == _f69c_ && _f69c_.Focused)
					{//angle
						double angle = double.Parse(_f69c_.Text.Replace(',', '.'), _f3a_);
						double newX1 = cx + GalriVia.FTObject.RotateCoordinate(1, angle, -l / 2, 0);
						double newY1 = cy + GalriVia.FTObject.RotateCoordinate(0, angle, -l / 2, 0);
						double newX2 = cx + GalriVia.FTObject.RotateCoordinate(1, angle, +l / 2, 0);
						double newY2 = cy + GalriVia.FTObject.RotateCoordinate(0, angle, +l / 2, 0);

						_fa74_.Text = ConvertLength(newX1, _fa7f_);
						_fa75_.Text = ConvertLength(newY1, _fa7e_);
						_fa6a_.Text = ConvertLength(newX2, _fa81_);
						_fa6b_.Text = ConvertLength(newY2, _fa80_);

					}
					else if (!_f69c_.Focused)
					{
						// Otherwise the angle is derived from the points, with dy negated and the
						// result normalized to 0..360. For example, P1 (0,0) and P2 (10,10) give
						// atan2(-10,10) = -45°, which becomes 315.
						double angle = Math.Atan2(-dy, dx) / Math.PI * 180;
						if (angle < 0) angle += 360;
						_f69c_.Text = string.Format(_f3a_, "{0:G29}", angle);
					}

				}
				catch { };
			}

			// Apply and OK stay disabled while any box is invalid, and the preview is not redrawn
			// from invalid input.
			ButtonApply.Enabled = ButtonOK.Enabled = !error;
			if (!error) DrawPreview(c);
		}

		private void _f94a_(object sender, EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }
			DrawPreview(c);
		}

		private void _f94b_(object sender, System.EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			// Tab-specific refresh. The _fa43_ tab moves the slider to _f80e_/_f80d_, clamped to
			// 0..1. For example, a ratio of 0.25 with Maximum 1000 sets the slider to 250. The
			// _f9e7_ tab copies _f80e_ into the "xStart" parameter.
			if (((TabControl)sender).SelectedTab == _fa1c_)
				_f86e_();
			else if (((TabControl)sender).SelectedTab == _fa43_)
			{
				// update slider
				try
				{
					// Requiring a positive _f80d_ avoids dividing by zero.
					if (_f80d_ > 0)
					{
						double ratio = _f80e_ / _f80d_;
						if (ratio < 0) ratio = 0;
						if (ratio > 1) ratio = 1;
						_fa52_.Value = (int)(_fa52_.Maximum * ratio);
					}
				}
				catch { };
				_f973_();
            }
            else if (((TabControl)sender).SelectedTab == _f9e7_)
            {
				try
				{
					if (_f821_ != null)
					{
						if (c._f2a29_ || c._f2a2c_ || c._f2a25_)
						{
							FS5PropertyControlManual.PropertyTable t;
							FS5PropertyControlManual.PropertyParameter p = _f9b9_("xStart", out t);
							if (p != null)
							{
								GalriVia.ComponentLibrary.ComponentClass.ParameterBase par = c._f261a_._f9b9_("xStart");
								// The value is converted from the parameter's model length unit to
								// the unit shown in the property control, then rounded to 4
								// decimals.
								double v = GalriVia.FTConvert.Value2Value(_f80e_,
									GalriVia.FTConvert.GetFTUnitLength(par.moUnit.GetUnitString()),
									GalriVia.FTConvert.GetFTUnitLength(p.Unit));
								p.Value = string.Format(_f3a_, "{0:G5}", Math.Round(v, 4));
								t.UpdateParameterLists(p);
							}
						}
					}
					else
					{
						// Without the manual property control, the first grid row tagged with a
						// real parameter named "xStart" gets the raw value in cell 1, without unit
						// conversion.
						if (_f9e5_.RowCount > 0)
							foreach (DataGridViewRow dgvr in _f9e5_.Rows)
								if (dgvr.Tag is GalriVia.ComponentLibrary.ComponentClass.FTParameterReal)
								{
									GalriVia.ComponentLibrary.ComponentClass.FTParameterReal p = (GalriVia.ComponentLibrary.ComponentClass.FTParameterReal)dgvr.Tag;
									if (p.name == "xStart")
									{
										dgvr.Cells[1].Value = string.Format(_f3a_, "{0:G5}", Math.Round(_f80e_, 4));
										break;
									}
								}
					}
				}
				catch { };
				DrawPreview(c);
            }
            else
                DrawPreview(c);

			_f980_();
		}

		private void _f94c_(object sender, System.EventArgs e) => _f94d_();

		/// <summary>
		/// Switches the component's text between the placeholder _f2f84_ and a ".~DKIType" or
		/// ".~DKIPartNumber" suffix. It acts only on components with no owner whose text box has
		/// _f2775_ set and exactly one _f276a_ entry. The text must equal the designation plus the
		/// suffix exactly. Unchecking always returns to ".~DKIType", even if the text came from
		/// ".~DKIPartNumber".
		/// </summary>
		private void _f94d_()
		{
			GalriVia.FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			if (c.OwnerObject == null && c.GraphProps.text_box != null && c.GraphProps.text_box._f2775_ &&
				c.GraphProps.text_box._f276a_ != null && c.GraphProps.text_box._f276a_.Length == 1)
			{ }
			else
				return;

			if (_f9ff_.Checked)
			{
				bool matched = false;
				// The designation match uses the circuit's designation format when _f24ff_ allows
				// it, and otherwise the two shared settings.
				if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_))
				{
					GalriVia.DesignationFormat format = circ.GetDesignationFormat(prj);
					matched = c._f29c3_(format);
				}
				else
					matched = c._f29c3_(mainWindow.SharedSettings._f11ab_, mainWindow.SharedSettings._f11ac_);

				if (richTextBoxEditText.Text.Equals(c.designation + ".~DKIType"))
				{
					richTextBoxEditText.Text = richTextBoxEditText.Text.Replace(".~DKIType", GalriVia.FTConst._f2f84_);
					_f6a7_.Checked = matched;
				}
				if (richTextBoxEditText.Text.Equals(c.designation + ".~DKIPartNumber"))
				{
					richTextBoxEditText.Text = richTextBoxEditText.Text.Replace(".~DKIPartNumber", GalriVia.FTConst._f2f84_);
					_f6a7_.Checked = matched;
				}
			}
			else
			{
				if (richTextBoxEditText.Text.Equals(c.designation + GalriVia.FTConst._f2f84_))
				{
					richTextBoxEditText.Text = richTextBoxEditText.Text.Replace(GalriVia.FTConst._f2f84_, ".~DKIType");
					_f6a7_.Checked = false;
				}
			}

			DrawPreview(c);
        }

        /// <summary>
        /// Reacts to clicks in the value column (index 2) of an attribute grid. It sets the
        /// matching check box to the negation of the cell's current value; a null value counts as
        /// unchecked, so the box becomes checked. Rows whose Tag is null change nothing.
        /// </summary>
        private void _f94f_(object sender, DataGridViewCellEventArgs e)
        {
            const int tagValueOnColumn = 2;
            if (e.RowIndex >= 0 && e.ColumnIndex == tagValueOnColumn)
            {
                DataGridViewCell cell_value = ((DataGridView)sender).Rows[e.RowIndex].Cells[2];
                GalriVia.FTComponent.ComponentAttribute attribute = (GalriVia.FTComponent.ComponentAttribute)((DataGridView)sender).Rows[e.RowIndex].Tag;

                try
                {
                    if (attribute != null && attribute.id == GalriVia.FTConst._f2f83_)
                        _f9ff_.Checked = (cell_value.Value == null || !(bool)cell_value.Value);
                    if (attribute != null && attribute.name == GalriVia.FTConst._f2f60_)
                        _fa9a_.Checked = (cell_value.Value == null || !(bool)cell_value.Value);
                }
                catch { }
            }
        }

		/// <summary>
		/// Enables the colour controls according to the check box, then redraws through the colour
		/// callback.
		/// </summary>
		private void _f67f_(object sender, System.EventArgs e)
        {
            _fa77_.Enabled = _f6a2_.Checked;
            _f69a_.Enabled = _f6a2_.Checked;
            _f952_(_fa77_.color);
        }

        private void _f681_(object sender, System.EventArgs e)
        {
            _f6be_.Enabled = _f6ba_.Checked;
            _f954_(_f6be_.Settings);
        }

        /// <summary>
        /// Lets other code set or clear the _f59_ flag that the load handler checks before calling
        /// _f72_.
        /// </summary>
        public void _f951_(bool do_lock) => _f59_ = do_lock;

        /// <summary>
        /// Callbacks _f952_ through _f956_ ignore their argument and only redraw the preview with
        /// the component's current settings.
        /// </summary>
        public void _f952_(Color col)
        {
            GalriVia.FTComponent c = circ._f3e2_(_f5a_);
            if (c == null) { Close(); return; }
            DrawPreview(c);
        }

        public void _f953_(GalriVia.LineCapStyle cap)
        {
            GalriVia.FTComponent c = circ._f3e2_(_f5a_);
            if (c == null) { Close(); return; }
            DrawPreview(c);
        }

        public void _f954_(GalriVia.HatchingSettings hatchingSettings)
        {
            GalriVia.FTComponent c = circ._f3e2_(_f5a_);
            if (c == null) { Close(); return; }
            DrawPreview(c);
        }

        public void _f955_(double value)
        {
            GalriVia.FTComponent c = circ._f3e2_(_f5a_);
            if (c == null) { Close(); return; }
            DrawPreview(c);
        }

        public void _f956_(GalriVia.LineStyle style)
        {
            GalriVia.FTComponent c = circ._f3e2_(_f5a_);
            if (c == null) { Close(); return; }
            DrawPreview(c);
        }

        /// <summary>
        /// Fills the combo with six hyperlink entries that share kind None and a null target and
        /// differ only in their second kind, then selects the first. If the event-handler tab is
        /// absent, the list is left untouched.
        /// </summary>
        private void _f957_(ComboBox list)
        {
            if (!tabControlProperties.TabPages.Contains(tabEventHandlers)) return;
            list.Items.Clear();
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_.None));
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_._e166_));
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_._e167_));
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_._e168_));
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_._e169_));
            list.Items.Add(new GalriVia.FTComponent.Hyperlink(GalriVia.FTComponent.Hyperlink._f2a11_.None, null, GalriVia.FTComponent.Hyperlink._f2a12_._e16a_));
            list.SelectedIndex = 0;
        }
    }
}
