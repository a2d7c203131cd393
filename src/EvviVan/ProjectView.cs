/*
 * Draws the horizontal and vertical rulers of a circuit window and handles the window's scroll,
 * key, page-divider, terminator, anchoring and load events. Each ruler is painted into an
 * off-screen buffer, using the drawing panel's scroll offset, the zoom and the grid width, so that
 * its labels line up with the panel. Most handlers work on the circuit held in _f288_ and on
 * ParentWnd's shared settings. Edits to that circuit are bracketed by an undo snapshot before the
 * change and an undo step after it. Handlers wrap their work in catch-all blocks, so an exception
 * ends the handler without any message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
     public partial class CircuitWindow : System.Windows.Forms.Form
     {

         #region ---------- Methoden ----------

         #region ---------- Rulers ----------

         /// <summary>
         /// Routine zur Darstellung des horizontalen Lineal in unterschiedlichen Skalierungen.
         /// http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/a82bf0d7-bc25-441c-9700-29d91947c1ac
         /// </summary>
         private void UpdateRulerH() {
             try {
                 // Without a circuit there is no grid width to derive label spacing from, so
                 // nothing is painted.
                 if (_f288_ == null) return;

                 double pageWidthMM = ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_);
                 double scale = 1;
                 // A zero-sized ruler cannot get a buffer, so drawing stops here.
                 if (RulerH.Size.Width < 1 || RulerH.Size.Height < 1) return;
                 BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                 // The shared buffer context is enlarged to the ruler's size plus one pixel, so
                 // Allocate can give a buffer that covers the whole client area.
                 currentContext.MaximumBuffer = new Size(RulerH.Size.Width + 1, RulerH.Size.Height + 1);
                 using (Graphics g = RulerH.CreateGraphics()) {
                     BufferedGraphics BufRulerH = currentContext.Allocate(g, RulerH.ClientRectangle);
                     Graphics g1 = BufRulerH.Graphics;

                     g1.SetClip(g.VisibleClipBounds);
                     g1.Clear(Color.FromKnownColor(KnownColor.ControlLightLight));
                     Point scrollPt = this._f2fb_;

                     Point lastmouseMovePos = DrawPanel.PointToClient(Cursor.Position);

                     double zzero = 0;
                     // Screen-space gap between the panel's client origin and the ruler's client
                     // origin. It is added to every ruler position so that a tick sits exactly
                     // above the matching panel column.
                     double hor = DrawPanel.PointToScreen(DrawPanel.ClientRectangle.Location).X - RulerH.PointToScreen(RulerH.ClientRectangle.Location).X;

                     // The mouse position in panel coordinates, shifted into ruler coordinates for
                     // the red cursor marker.
                     double xmarkerpos = lastmouseMovePos.X + hor;

                     Font rulerfont = GetRulerFont();

                     StringFormat StrFmt = new StringFormat();
                     StrFmt.Alignment = StringAlignment.Center;
                     StrFmt.LineAlignment = StringAlignment.Center;

                     double pos;
                     int mm = 0;
                     // lastmm starts at -1 so the first rounded value is always labelled. last_x
                     // starts at -100 so the first tick, drawn halfway between it and the first
                     // label, falls left of that label.
                     int lastmm = -1;
                     double last_x = -100;

                     double zoomFactor = pageWidthMM * zoom;
                     // The step is doubled until labels are at least 36 pixels apart. For example,
                     // a grid width of 10 at zoom 1.5 gives 15, then 30, then 60.
                     while (zoomFactor < 36)	// String paßt nicht mehr
                     {
                         zoomFactor *= 2;
                     }

                    Pen linepen = SharedResources.GetPen(Color.FromKnownColor(KnownColor.WindowText));
                    SolidBrush textbrush = SharedResources._f25c0_(Color.FromKnownColor(KnownColor.WindowText));

                    // Walks the ruler in screen steps of zoomFactor until the ruler width is
                    // passed, so the label count grows with the ruler width.
                    for (double iPos = 0; iPos * zoomFactor < RulerH.Width; iPos++) {
                         pos = iPos * zoomFactor;
                         // Turns the screen step back into drawing coordinates by removing the
                         // scroll offset and dividing by the zoom.
                         pos = (pos - zzero - scrollPt.X) / zoom / scale;

                         FTUnitLength rulerUnit = ParentWnd.SharedSettings._f1113_;
                         // Module units are shown on the ruler as millimetres.
                         if (rulerUnit == FTUnitLength.Unit_Modul) rulerUnit = GalriVia.FTUnitLength.Unit_mm;

                         // The drawing position is turned into the ruler unit and rounded to a
                         // whole number. Value2PX then maps that whole number back to pixels, so
                         // each label sits on an exact unit mark rather than on the raw step
                         // position.
                         mm = (int)Math.Round(FTConvert._f2fea_(pos, rulerUnit));
				         pos = FTConvert.Value2PX(mm, rulerUnit);
                         pos = (double)(pos * scale * zoom) + scrollPt.X + zzero + hor;

                        // When zoomed far in, neighbouring steps can round to the same value. Only
                        // the first of them is labelled, and the tick goes halfway between this
                        // label and the previous one.
                        if (mm != lastmm) {
                            double xhalf = (pos + last_x) / 2;
                            g1.DrawString("" + (lastmm = mm), rulerfont, (Brush)textbrush, (float)(last_x = pos), RulerH.ClientSize.Height / 2, StrFmt);
                            g1.DrawLine(linepen, (float)xhalf, 6, (float)xhalf, (float)(RulerH.ClientSize.Height - 8));
						}
					}
					// The blue line marks the drawing origin as moved by scrolling.
					g1.DrawLine(Pens.Blue, (Single) (zzero + scrollPt.X + hor), 1, (Single) (zzero + scrollPt.X + hor), RulerH.ClientSize.Height - 2);
                    // The red cursor marker is drawn only when _f11fd_ returns this form for the
                    // current cursor position.
                    if (ParentWnd._f11fd_(Cursor.Position) == this as Form)
                        g1.DrawLine(Pens.Red, (Single)xmarkerpos, 1, (Single)xmarkerpos, RulerH.ClientSize.Height - 2);
						// The buffer is shown on the ruler and then disposed, since a new one is
						// allocated on every update.
						BufRulerH.Render();
						BufRulerH.Render(g);
						BufRulerH.Dispose();
					}
			} catch { }
         }

         /// <summary>
         /// Routine zur Darstellung des vertikalen Lineal in unterschiedlichen Skalierungen
         /// </summary>
         private void UpdateRulerV()	// vertikales Lineal update
         {
             try
             {
                 // Vertical counterpart of UpdateRulerH. The same spacing and rounding steps are
                 // applied along Y, so labels are centred horizontally and ticks run across the
                 // ruler's width.
                 if (_f288_ == null) return;

                 double pageWidthMM = ParentWnd.SharedSettings.GridWidthPixels(_f288_._f1dc5_);
                 double scale = 1;

                 if (RulerV.Size.Width < 1 || RulerV.Size.Height < 1) return;
                 BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                 currentContext.MaximumBuffer = new Size(RulerV.Size.Width + 1, RulerV.Size.Height + 1);
                 using (Graphics g = RulerV.CreateGraphics()) {
                     BufferedGraphics BufRulerV = currentContext.Allocate(g, RulerV.ClientRectangle);
                     Graphics g1 = BufRulerV.Graphics;

                     g1.SetClip(g.VisibleClipBounds);
                     g1.Clear(Color.FromKnownColor(KnownColor.ControlLightLight));

                     Point scrollPt = this._f2fb_;

                     Point lastmouseMovePos = DrawPanel.PointToClient(Cursor.Position);
                     double zzero = 0;
                     // Vertical screen offset between the panel's client origin and the ruler's
                     // client origin, so the ruler rows match the panel rows.
                     double hor = DrawPanel.PointToScreen(DrawPanel.ClientRectangle.Location).Y - RulerV.PointToScreen(RulerV.ClientRectangle.Location).Y;

                     double xmarkerpos = lastmouseMovePos.Y + hor;

                     Font rulerfont = GetRulerFont();

                     StringFormat StrFmt = new StringFormat();
                     StrFmt.Alignment = StringAlignment.Center;
                     StrFmt.LineAlignment = StringAlignment.Center;

                     double pos;
                     int mm = 0;
                     int lastmm = -1;
                     double last_x = -100;

                     double zoomFactor = pageWidthMM * zoom;
                     while (zoomFactor < 36)	// String paßt nicht mehr
                     {
                         zoomFactor *= 2;
                     }

                     Pen linepen = SharedResources.GetPen(Color.FromKnownColor(KnownColor.WindowText));
                     SolidBrush textbrush = SharedResources._f25c0_(Color.FromKnownColor(KnownColor.WindowText));

                     // Steps down the ruler height. Scroll and zoom are removed to get drawing
                     // coordinates, which are rounded to whole units and mapped back to pixels as
                     // in the horizontal ruler.
                     for (double iPos = 0; iPos * zoomFactor < RulerV.Height; iPos++) {
                         pos = iPos * zoomFactor;
                         pos = (pos  - zzero - scrollPt.Y) / zoom / scale;

                         FTUnitLength rulerUnit = ParentWnd.SharedSettings._f1113_;
                         if (rulerUnit == FTUnitLength.Unit_Modul) rulerUnit = GalriVia.FTUnitLength.Unit_mm;

                         mm = (int)Math.Round(FTConvert._f2fea_(pos, rulerUnit));
                         pos = FTConvert.Value2PX(mm, rulerUnit);

                         pos = (double)(pos * scale * zoom) + scrollPt.Y + zzero + hor;

                        if (mm != lastmm) {
                            double xhalf = (pos + last_x) / 2;
                            g1.DrawString("" + (lastmm = mm), rulerfont, (Brush)textbrush,
									RulerV.ClientSize.Width / 2, (Single) (last_x = pos), StrFmt);
                            // The tick is horizontal and lies midway between consecutive labels,
                            // running from 8 pixels short of the right edge to x = 6.
                            g1.DrawLine(linepen, RulerV.ClientSize.Width - 8, (Single) xhalf, 6, (Single) xhalf);
                        }
					}
					// Blue origin line and, when _f11fd_ returns this form, the red mouse-row
					// marker, then the buffered image is shown and freed.
					g1.DrawLine(Pens.Blue, 1, (Single) (zzero + scrollPt.Y + hor), RulerV.ClientSize.Width - 2, (Single) (zzero + scrollPt.Y + hor));
                    if (ParentWnd._f11fd_(Cursor.Position) == this as Form)
                        g1.DrawLine(Pens.Red, 1, (Single)xmarkerpos, RulerV.ClientSize.Width - 2, (Single)xmarkerpos);
						BufRulerV.Render();
						BufRulerV.Render(g);
						BufRulerV.Dispose();
					}
				} catch { }

			}
		#endregion ---------- Rulers ---------

		#endregion ---------- Methoden ----------

		#region ---------- Ereignisse ----------

		#region ---------- Scrollen ----------

		/// <summary>
		/// Any scroll of the drawing area redraws the rulers so that their labels follow the new
		/// offset.
		/// </summary>
		private void Scrolled(System.Object sender, System.Windows.Forms.ScrollEventArgs e) => UpdateRulers();

		#endregion ---------- Scrollen ----------

		#region ---------- Maus und Key-Events ----------

		/// <summary>
		/// Key events of the form are passed on unchanged to the OnKey handlers.
		/// </summary>
		private void _Project_View_0_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs _e_) => OnKeyPressed(sender, _e_);

		private void _Project_View_0_PreviewKeyDown(System.Object s, System.Windows.Forms.PreviewKeyDownEventArgs e) => OnKeyPreview(s, e);

		private void _Project_View_0_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs _e_) => OnKeyUp(sender, _e_);

		private void _Project_View_0_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs _e_) => OnKeyDown(sender, _e_);
		#endregion ---------- Maus und Key-Events ----------

		#region ---------- Seitenrenner anpassen ----------

		private void StopsChanged(System.Object sender, double[] _f492f_)
		{
			// Two copies are taken: one kept to compare against and to restore from, and one that
			// receives the edits.
			PageDivisionData olddivisions = _f288_.PageDivision.Clone();
			PageDivisionData new_divisions = _f288_.PageDivision.Clone();
			try {
				// The sender tells which axis changed. A sender that is neither splitter leaves
				// the copy equal to the current data.
				if (sender == pageSplitterH) {
					new_divisions._f25c8_ = _f492f_;
					int div_count = new_divisions._f25c9_.Length;
					// The mode is taken from the existing labels so that the rebuilt labels keep
					// the same counting style.
					PageDivisionData.DividerCountMode mode = PageDivisionData._f1ae1_(new_divisions._f25c9_);

					bool not_used = new_divisions._f25d0_;
					string current_enum = new_divisions._f25c9_[0];
					// When _f25d0_ is set, numbering restarts from the last existing label instead
					// of the first.
					if (not_used) {
						current_enum = new_divisions._f25c9_[div_count - 1];
					}

					// n stop positions bound n-1 sections, so 5 stops produce 4 labels.
					string[] enums = PageDivisionData.MakeEnumStrings(_f492f_.Length - 1, current_enum, mode, not_used, new_divisions._f1eac_);

					new_divisions._f25c9_ = enums;
					pageSplitterH.StopTexts = new_divisions._f25c9_;
				} else if (sender == pageSplitterV) {
					new_divisions._f25c6_ = _f492f_;
					int div_count = new_divisions._f25c7_.Length;
					PageDivisionData.DividerCountMode mode = PageDivisionData._f1ae1_(new_divisions._f25c7_);

					bool not_used = new_divisions._f25d1_;
					string current_enum = new_divisions._f25c7_[0];
					if (not_used) {
						current_enum = new_divisions._f25c7_[div_count - 1];
					}

					string[] enums = PageDivisionData.MakeEnumStrings(_f492f_.Length - 1, current_enum, mode, not_used, new_divisions._f1eac_);

					new_divisions._f25c7_ = enums;
					pageSplitterV.StopTexts = new_divisions._f25c7_;
				}
			} catch {
			}

			// The circuit is marked changed and given the new divisions before they are compared
			// with the old ones.
			_f288_.SetChangedFlag();
			_f288_.PageDivision = new_divisions;
			// The follow-up runs only when _f2fbe_ returns false for the old and new division
			// data.
			if (!FTCompare._f2fbe_(olddivisions, new_divisions)) {
				// If the divisions are not in Manual mode, the user is asked whether to open the
				// circuit properties.
				if (_f288_.PageDivision._f25cb_ != PageDivisionData._f25ca_.Manual) {
					if (MessageBox.Show(SharedResources.TransProg("~MessageCannotEditPageDividers"), "FluidDraw Demo",
											MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						OpenCircuitProperties();
					}

					// The mode is checked again after the dialog, because the properties dialog
					// may have switched it to Manual. If it is still not Manual, the old divisions
					// are put back and _f2115_ stays unset.
					if (_f288_.PageDivision._f25cb_ != PageDivisionData._f25ca_.Manual) {
						// restore old circuit divisions
						_f288_.PageDivision = olddivisions;
						return;
					}
				}

				// Only changed divisions in Manual mode get here and set _f2115_.
				_f288_._f2115_ = true;
			}
		}

		#endregion ---------- Seitenrenner anpassen ----------

		#region ---------- Schaltplan-Eigenschaften ----------
		private void OnMenuChanged(System.Object sender, System.EventArgs _e_) => OpenCircuitProperties();

		private void OpenCircuitProperties()
		{
			try {
				// Opens the circuit settings of _f288_ on the _e7b_ tab. Any failure is ignored.
				ParentWnd.OpenCircuitProps(_f288_, CircuitSettingsDialog.StartTab._e7b_);
			} catch {
			}
		}
		#endregion ---------- Schaltplan-Eigenschaften ----------

		#region ---------- Pages Patch ----------
		private void OnPagesPatch(System.Object sender, System.EventArgs _e_)
		{
			// _f32f_ runs first so that the views invalidated next repaint its result, and the
			// menu command states are refreshed last.
			_f32f_();
			InvalidateAllViews(false);
			ParentWnd.CheckCurrentMenuCommands();
		}
		#endregion ---------- Pages Patch ----------

		#region ---------- TreeView ----------
		/// <summary>
		/// wird nach Update anhand des Indexies in der FileList für die Selects aufgerufen die auf Index reagieren
		/// </summary>
		/// <param name="index"> Index des selektierten Zeichnung</param>
		public void UpdateTreeIndex(int index)
		{
		}

		#endregion ---------- TreeView ----------

		#region ---------- Leere Ereignisbehandler ---------

		private void FileSelected(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}
		private void OnHelpIntelliHelp(System.Object sender, System.EventArgs _e_)
		{
		}
		private void OnDummyPaste(System.Object sender, System.EventArgs _e_)
		{
		}
		private void OnDummyCut(System.Object sender, System.EventArgs _e_)
		{
		}
		private void rulersMenuItem_Click(System.Object sender, System.EventArgs _e_)
		{
		}
		private void OnElementReplotterInfo(System.Object sender, System.EventArgs _e_)
		{
		}
		private void Ruler_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void Ruler_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void Ruler_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void Ruler_MouseDoubleClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void OnElementWire(System.Object sender, System.EventArgs _e_)
		{
		}
		private void pageRotate90_Click(System.Object sender, System.EventArgs _e_)
		{
		}
		#endregion ---------- Leere Ereignisbehandler ---------

		#region ---------- Verbinder anschließen an ----------
		private void OnConnectTerminator(System.Object sender, System.EventArgs _e_)
		{
			try {
				// Acts only when _f24b1_(1) yields exactly one connector, and only for pneumatic
				// or hydraulic media.
				List<FTConnector> connectors = _f288_._f24b1_(1);
				if (connectors != null && connectors.Count == 1) {
					FTConnector connector = connectors[0];
					if (connector._f1d51_ == FTObject.MediumType.Pneumatic || connector._f1d51_ == FTObject.MediumType.Hydraulic) {
						FTConnector._f2b03_ type = FTConnector._f2b03_.None;
						// The clicked menu item picks the terminator type. Any other sender keeps
						// None.
						if (sender == TerminatorB) type = FTConnector._f2b03_._e18f_;
						else if (sender == TerminatorS0) type = FTConnector._f2b03_._e194_;
						else if (sender == TerminatorS1) type = FTConnector._f2b03_._e191_;
						else if (sender == TerminatorS2) type = FTConnector._f2b03_.Silencer;
						else if (sender == TerminatorS3) type = FTConnector._f2b03_._e192_;
						else if (sender == TerminatorS4) type = FTConnector._f2b03_._e193_;

						// The new terminator is built before it is known whether anything changes,
						// so it can be compared with the current one.
						FTComponent terminator = FTCircuit._f2494_(1, type, connector._f1d51_, _f288_._f1dc5_, false);
						connector._f2b0c_(terminator, _f288_.Components);
						FTConnector.Pos pos = connector.GetSide();
						FTComponent oldTerminator = connector._f2b14_(_f288_.Components);

						bool changed = true;
						// Nothing changes when there is no old terminator, None was chosen and
						// _f2b05_ is not set, or when _f2fd2_ returns true for the new and old
						// terminators.
						if (oldTerminator == null && type == FTConnector._f2b03_.None && !connector._f2b05_) changed = false;
						if (oldTerminator != null && FTCompare._f2fd2_(terminator, oldTerminator)) changed = false;

						if (changed) {
							// The circuit stays locked from the undo snapshot until the undo step
							// is recorded.
							_f288_.Lock();
							_f288_.SetChangedFlag();
							_f288_.TakeUndoSnapshot();
							FTProject project = ParentWnd.FindOwningProject(_f288_);
							// Only a connector that is not connected has its end replaced.
							if (connector.connection == null) {
								// When _f2b05_ is set, _f2aff_ is called for every type except
								// _e194_.
								if (connector._f2b05_ && type != FTConnector._f2b03_._e194_) connector._f2aff_();
								if (oldTerminator != null) {
									// The old terminator is taken out of its group. A group left
									// with fewer than two children is deleted, and the connector's
									// component is detached from it.
									if (connector.component.GroupParent != null && connector.component.GroupParent.GroupChildren.Contains(oldTerminator)) {
										connector.component.GroupParent.GroupChildren.Remove(oldTerminator);
										if (connector.component.GroupParent.GroupChildren.Count < 2) {
											_f288_.Delete(connector.component.GroupParent);
											connector.component.GroupParent = null;
											connector.component.GraphProps._f2706_ = null;
										}
									}
									_f288_.Delete(oldTerminator);
									// The new terminator takes over the old one's data. The old
									// DKI is cloned only if the new symbol name is empty or equal,
									// and the new symbol name is kept.
									terminator._f2ad1_ = oldTerminator._f2ad1_;
									if (terminator.DKI != null && oldTerminator.DKI != null
										&& (string.IsNullOrEmpty(terminator.DKI.sym_name) || terminator.DKI.sym_name == oldTerminator.DKI.sym_name)) {
										string symName = terminator.DKI.sym_name;
										terminator.DKI = oldTerminator.DKI.Clone(true);
										terminator.DKI.sym_name = symName;
									}
									terminator._f64d_ = oldTerminator._f64d_;
									terminator._f262c_ = oldTerminator._f262c_;
									// The moved _f262c_ is pointed at its new owner.
									if (terminator._f262c_ != null) terminator._f262c_.OwnerObject = terminator;
									terminator.AutoDesignation = oldTerminator.AutoDesignation;
									terminator.designation = oldTerminator.designation;
								}

								// Type _e194_ clears the connector's end type and calls _f2afd_.
								// Other types place the terminator at a position derived from the
								// connector's side and refresh the group. None only clears the end
								// type.
								if (type == FTConnector._f2b03_._e194_) {
									connector._f2b04_ = FTConnector._f2b03_.None;
									connector._f2afd_(_f288_._f1dc5_, false);
								} else if (type != FTConnector._f2b03_.None) {
									FTCircuit._f247e_(_f288_.Components, _f288_._f1dc5_, null);
									connector._f2b04_ = type;
									pos = connector._f2af8_(pos);
									connector._f2b16_(_f288_.Components, terminator, pos);
									if (connector.component.GroupParent != null) connector.component.GroupParent._f2a49_();
								} else {
									connector._f2b04_ = FTConnector._f2b03_.None;
								}

								// A terminator added where there was none gets _f2af7_ with the
								// shared settings and the owning project.
								if (oldTerminator == null && terminator != null) connector._f2af7_(terminator, ParentWnd.SharedSettings._f1185_, _f288_, project);
							}
							if (project != null) project.SetChangedFlag(_f288_);
							_f288_.AddUndoStep("~ActionEditConnectorProperties", true);
							_f288_.Unlock();
						}
						// Menu states are refreshed whether or not the terminator changed.
						ParentWnd.CheckCurrentMenuCommands();
					}
				}
			} catch {
			}
		}
		#endregion ---------- Verbinder anschließen an ----------

		#region ---------- Laden ----------
		private void _Project_View_0_Load(System.Object sender, System.EventArgs _e_)
		{
			try {
				// Maximizing and fitting happen only when the settings ask for maximized files and
				// the window sizes its document automatically.
				if (ParentWnd.SharedSettings.open_files_maximized && AutoSizeDocument) {
					WindowState = FormWindowState.Maximized;
					FitToWindow(1d);
				}
			} catch {
			}
		}
		#endregion ---------- Laden ----------
		#endregion ---------- Ereignisse ----------

		public bool ProjFileReadOnly(bool just_check)
		{
			return false;
		}

		#region ---------- Anker ----------
		public bool AnchorTexts(bool do_anchor, bool only_check)
		{
			try {
				// _f288_.SelectedCircuitComponents(-1) is walked. Text objects with no owner are
				// collected, and when anchoring, the first component that has no group children
				// becomes the target.
				FTCircuit.ComponentList<FTComponent> objects = _f288_.SelectedCircuitComponents(-1);

				List<FTComponent> texter = new List<FTComponent>();
				FTComponent anchorTarget = null;
				bool havegrafcet = false;

				foreach (FTComponent CurrentObject in objects) {
					if (CurrentObject.objectType == FTObject.ObjectType.Text && CurrentObject.OwnerObject == null) {
						texter.Add(CurrentObject);
						if (CurrentObject._f2a20_ > 0) havegrafcet = true;
					} else if (do_anchor && anchorTarget == null && CurrentObject.objectType == FTObject.ObjectType.Component && CurrentObject.GroupChildren == null) {
						anchorTarget = CurrentObject;
					}
				}

				// In check mode nothing changes. Anchoring needs a target and at least one text,
				// and removing needs at least one text with a non-zero _f2a20_.
				if (only_check) {
					if (do_anchor && anchorTarget != null && texter.Count > 0) return true;
					if (!do_anchor && havegrafcet) return true;
					return false;
				}

				_f288_.TakeUndoSnapshot();

				foreach (FTComponent text in texter) {
					// remove existing grafcet connection
					if (text._f2a20_ > 0) {
						FTComponent grafcet = _f288_._f3e2_(text._f2a20_);
						if (grafcet != null && grafcet._f2a1f_ != null) {
							grafcet._f2a1f_.Remove(text);
						}

						text._f2a20_ = 0;
					}

					if (do_anchor && anchorTarget != null) anchorTarget._f26bd_(text);
				}

				// The undo step label names the action actually taken.
				if (do_anchor) _f288_.AddUndoStep("~MenuItemAnchorText", true);
				else _f288_.AddUndoStep("~MenuItemRemoveAnchor", true);
			} catch {
			}

			// Menu states are refreshed after any real run, and such a run returns false even when
			// it succeeds.
			ParentWnd.CheckCurrentMenuCommands();
			return false;
		}

		/// <summary>
		/// The two menu handlers differ only in do_anchor and never run in check mode.
		/// </summary>
		private void AnchorComponent2Text(System.Object sender, System.EventArgs _e_) => AnchorTexts(true, false);

		private void RemoveComponentAnchor(System.Object sender, System.EventArgs _e_) => AnchorTexts(false, false);
		#endregion ---------- Anker ----------

		#region ---------- Dispose ----------
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			// The components container is disposed only on an explicit dispose, not when called
			// from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion ---------- Dispose ----------

	}

}
