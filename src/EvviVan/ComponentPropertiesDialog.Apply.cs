using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	public partial class ComponentPropertiesDialog
	{
		/// <summary>
		/// Apply (ButtonApply; OK, the find-target buttons and the label controls apply first):
		/// writes the dialog's pages back into the component as one undo step
		/// "~ActionEditComponentProperties" and redraws the views. The text and drawing settings
		/// are read the way the preview (DrawPreview) reads them; _f72_ fills the same controls.
		/// </summary>
		private void _f90_(object sender, EventArgs e)
		{
			FTComponent c = circ._f3e2_(_f5a_);
			if (c == null) { Close(); return; }

			circ.Lock();
			circ.SetChangedFlag();
			circ.TakeUndoSnapshot(true);
			c.changed = true;

			ApplyIdentification(c);
			ApplyText(c);
			ApplyDrawing(c);
			ApplyAttributes(c);
			ApplyEvents(c);
			try
			{
				// Valve and cylinder pages rebuild the symbol of the component itself.
				if (tabControlProperties.TabPages.Contains(_fa1c_) && _f809_ > 0) _f859_(c, _f809_, true);
				if (tabControlProperties.TabPages.Contains(_fa43_)) _f853_(c, true);
				if (TabPageSymbolVariants != null && _f81d_ != null) _f92d_(c);
				if (c.objectType == FTObject.ObjectType._e133_) c.GraphProps._f10fa_ = _f6aa_.style;
			}
			catch { }

			circ.AddUndoStep("~ActionEditComponentProperties", true);
			c._f208a_();
			circ.Unlock();
			mainWindow.InvalidateAllViews(circ, true);
			DrawPreview(c);
		}

		/// <summary>Designation, catalogue data, parts-list flag and the symbol reference.</summary>
		void ApplyIdentification(FTComponent c)
		{
			try
			{
				// A primary symbol shows its symbol text in the designation box (DsgnCtrl Setup);
				// its designation is the full identifier built from it.
				if (tabControlProperties.TabPages.Contains(_fa65_) && c.AutoDesignation._f2a67_)
				{
					c.AutoDesignation._f2a62_ = _fa92_.Text;
					if (!string.IsNullOrEmpty(_f6c3_.FullComponentID)) c.designation = _f6c3_.FullComponentID;
				}
				else
					c.designation = _fa92_.Text;
				if (tabControlProperties.TabPages.Contains(_fa65_))
				{
					// Index 1 refers to a primary symbol (_f2700_/_f2701_); index 2 keeps its parent
					// in the designation settings, which the designation control edits in place.
					if (_faa9_.SelectedIndex == 1 && _f801_ > 0)
					{
						c._f2700_ = _f801_;
						c._f2701_ = _fa99_.Text;
					}
					else
					{
						c._f2700_ = 0;
						c._f2701_ = null;
					}
				}
				if (_f9ec_.Text.Length > 0 || c.DKI.sym_name != null) c.DKI.sym_name = _f9ec_.Text;
				if (_f9ed_.Text.Length > 0 || c.DKI.part_nr != null) c.DKI.part_nr = _f9ed_.Text;
				if (DescriptionTextBox.Text.Length > 0 || c.DKI.description != null) c.DKI.description = DescriptionTextBox.Text;
				c._f64d_ = _f6a5_.Checked;
				if (_f697_.Visible)
					c.GraphProps._f272d_ = _f699_.Checked ? FTComponent.ComponentGraphics.ZLocation.Background : FTComponent.ComponentGraphics.ZLocation.Symbols;
			}
			catch { }
		}

		/// <summary>The text page: font, colour, alignment, frame and the text lines.</summary>
		void ApplyText(FTComponent c)
		{
			if (c.GraphProps.text_box == null || !tabControlProperties.TabPages.Contains(tabEditText))
				return;
			try
			{
				FTComponent.ComponentGraphics.FTTextBox tb = c.GraphProps.text_box;
				Font fnt = _f6a6_.Font;
				tb._fade_ = fnt.Style;
				tb.font_name = fnt.Name;
				tb.height = fnt.Size;
				tb.color = _f9f9_.Color;
				if (_f9f7_.Checked) tb._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Left;
				if (_f9f5_.Checked) tb._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Center;
				if (_f9f6_.Checked) tb._f2773_ = FTComponent.ComponentGraphics.HorizontalAlign.Right;
				if (_f9f1_.Checked) tb._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Top;
				if (_f9f3_.Checked) tb._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Center;
				if (_f9f2_.Checked) tb._f2774_ = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
				tb._f651_ = _f6a7_.Checked;
				tb._f2763_ = !_fa93_.Checked;
				tb._f2775_ = _f9fc_.Checked;
				try
				{
					if (_faaf_.Enabled && _faaf_.SelectedItem is DkiDatabase.LanguageEntry)
						tb._f110d_ = ((DkiDatabase.LanguageEntry)_faaf_.SelectedItem)._f1fc4_;
					else if (_faae_.Checked)
						tb._f110d_ = null;
				}
				catch { tb._f110d_ = null; }
				string[] lines = string.Join("\n", richTextBoxEditText.Lines).Replace("\t", " ").Split('\n');
				if (_f9fc_.Checked)
				{
					// Linked text: one link id per line, taken from the attributes picked for it.
					tb._f276a_ = lines;
					if (tb._f276c_ == null || tb._f276c_.Length != lines.Length)
						tb._f276c_ = new long[lines.Length];
					for (int i = 0; i < lines.Length; i++)
						if (AttribLinkIDs.ContainsKey(lines[i]))
							tb._f276c_[i] = AttribLinkIDs[lines[i]];
					FTCircuit._f743_(c, circ, prj, mainWindow._f808_);
				}
				else
				{
					tb.Lines = lines;
					tb._f2767_ = null;
					if (SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages))
					{
						FTCircuit.ComponentList<FTComponent> list = new FTCircuit.ComponentList<FTComponent>(1, circ._f1dc5_);
						list.Add(c);
						FTCircuit._f2131_(list, circ, prj, SharedResources.GetLanguageColumn(circ, prj), null);
					}
				}
				// The box keeps its anchor (bottom or centre) while its size follows the text.
				PointD gs = c.GraphProps.origin;
				if (tb._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Bottom) gs.Y += c.GraphProps.extent.Height;
				else if (tb._f2774_ == FTComponent.ComponentGraphics.VerticalAlign.Center) gs.Y += c.GraphProps.extent.Height / 2.0;
				RectangleD rect = tb._f2781_(gs);
				c.GraphProps.origin.Y = rect.Y;
				c.GraphProps.extent.Height = rect.Height;
				c.GraphProps.extent.Width = rect.Width;
			}
			catch { }
		}

		/// <summary>The drawing page: scale, rotation, picture, line, fill and arc settings.</summary>
		void ApplyDrawing(FTComponent c)
		{
			if (!tabControlProperties.TabPages.Contains(tabDrawingProperties))
				return;
			try { if (_f6a0_.Text.Length > 0) c.GraphProps._f0_ = double.Parse(_f6a0_.Text.Replace(',', '.'), NumFormat); } catch { }
			try { if (_f6a1_.Text.Length > 0) c.GraphProps._f1_ = double.Parse(_f6a1_.Text.Replace(',', '.'), NumFormat); } catch { }
			try { if (_f69c_.Text.Length > 0) c.GraphProps.rotation = double.Parse(_f69c_.Text.Replace(',', '.'), NumFormat); } catch { }
			try
			{
				// A picture file chosen as external link (~IsExternalLink) is linked with its size.
				if (c.objectType == FTObject.ObjectType.Bitmap && _fa6f_.Checked && !string.IsNullOrEmpty(_fa70_.Text) && System.IO.File.Exists(_fa70_.Text))
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] p = c.GraphProps.Layers[0].Primitives;
					p[0]._f90e_ = true;
					p[0].image_link = _fa70_.Text;
					using (Bitmap bmp = new Bitmap(_fa70_.Text))
					{
						p[0].w = bmp.Size.Width;
						p[0].h = bmp.Size.Height;
					}
				}
			}
			catch { }
			// Plain symbols take their position from the position fields; lines and arcs use the
			// fields for their points (see _f72_) and keep their place.
			try
			{
				if (_fa71_.Visible && c.objectType != FTObject.ObjectType._e137_ && c.objectType != FTObject.ObjectType._e138_)
				{
					if (_fa74_.Text.Length > 0) c.GraphProps.origin.X = ConvertLength(_fa74_.Text, _fa7f_);
					if (_fa75_.Text.Length > 0) c.GraphProps.origin.Y = ConvertLength(_fa75_.Text, _fa7e_);
				}
			}
			catch { }
			if (c.GraphProps.Layers == null || c.GraphProps.Layers.Length < 1)
				return;
			FTComponent.ComponentGraphics.GraphicsLayer layer = c.GraphProps.Layers[0];
			try
			{
				if (c.objectType == FTObject.ObjectType._e135_)
				{
					if (_fa6a_.Text.Length > 0) layer.Primitives[0].w = ConvertLength(_fa6a_.Text, _fa81_);
					if (_fa6b_.Text.Length > 0) layer.Primitives[0].h = ConvertLength(_fa6b_.Text, _fa80_);
				}
				if (c.objectType == FTObject.ObjectType._e137_)
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] a1 = layer.Primitives;
					if (_f68f_.Text.Length > 0) a1[0].StartAngle = double.Parse(_f68f_.Text.Replace(',', '.'), NumFormat);
					if (_f68d_.Text.Length > 0) a1[0].end = double.Parse(_f68d_.Text.Replace(',', '.'), NumFormat);
					if (_fa6a_.Text.Length > 0) a1[0].r1 = ConvertLength(_fa6a_.Text, _fa81_);
					if (_fa6b_.Text.Length > 0) a1[0]._f2797_ = ConvertLength(_fa6b_.Text, _fa80_);
					if (!FTCompare.IsZero(a1[0].StartAngle) || !FTCompare.IsZero(a1[0].end))
					{
						FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] a2 = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[1];
						a2[0]._f27b5_(new PointD(a1[0].x1, a1[0].y1), a1[0].r1, a1[0]._f2797_, a1[0].StartAngle, a1[0].end, a1[0].Rotation, a1[0].thickness, a1[0]._f24eb_, a1[0]._f20b0_, a1[0].style, a1[0]._f265c_, a1[0]._f265d_, !a1[0]._f27a6_);
						layer.SetPrimitives(a2);
					}
				}
			}
			catch { }
			try
			{
				bool single = layer._f288d_ == 1;
				if (_f6b9_.Visible && single)
				{
					c.GraphProps.color = Color.Transparent;
					layer.Primitives[0].color = _fa77_.color;
					layer.Primitives[0]._f20b0_ = _f6b9_.Enabled ? _f6b9_.color : Color.Transparent;
				}
				else if (_fa77_.Enabled)
					c.GraphProps.color = _fa77_.color;
				else
					c.GraphProps.color = Color.Transparent;
				if (single)
				{
					if (_f6bf_.Visible) layer.Primitives[0]._f27a6_ = _f6c0_.Checked;
					if (_f6be_.Visible) layer._f2876_(_f6ba_.Checked ? _f6be_.Settings : null, 1.0, _f6c1_.Checked);
					if (_f68b_.Visible) layer.Primitives[0].thickness = _f68b_.thickness;
					if (_f693_.Visible) layer.Primitives[0].style = _f693_.style;
					if (_f68e_.Visible) layer.Primitives[0]._f265c_ = _f68e_.cap;
					if (_f694_.Visible) layer.Primitives[0]._f265d_ = _f694_.cap;
				}
			}
			catch { }
		}

		/// <summary>
		/// The attribute grids: edited values and comments go back into the attributes the rows
		/// carry; rows the user added to the attribute grid become new attributes of the component.
		/// </summary>
		void ApplyAttributes(FTComponent c)
		{
			foreach (DataGridView grid in new DataGridView[] { _f9eb_, _f9e9_ })
			{
				int commentCol = grid == _f9eb_ ? grid.ColumnCount - 1 : -1;
				foreach (DataGridViewRow row in grid.Rows)
				{
					try
					{
						if (row.IsNewRow) continue;
						string value = row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString();
						FTComponent.ComponentAttribute a = row.Tag as FTComponent.ComponentAttribute;
						if (a != null)
						{
							// A value shown through the local variables table keeps its key while unchanged.
							if (!(row.Cells[1].Tag is string && row.Cells[1].Style.BackColor == Color.FromKnownColor(KnownColor.Info)))
								a.value = value;
							if (commentCol > 1 && row.Cells.Count > commentCol)
								a.comment = row.Cells[commentCol].Value as string;
						}
						else if (grid == _f9eb_ && row.Cells[0].Value != null && row.Cells[0].Value.ToString().Length > 0)
						{
							string comment = commentCol > 1 && row.Cells.Count > commentCol ? row.Cells[commentCol].Value as string : null;
							row.Tag = c.SetAttribute(row.Cells[0].Value.ToString(), value, comment);
						}
					}
					catch { }
				}
			}
		}

		/// <summary>The event page: one action per mouse event, with its target object.</summary>
		void ApplyEvents(FTComponent c)
		{
			if (!tabControlProperties.TabPages.Contains(tabEventHandlers))
				return;
			try
			{
				List<FTComponent.Hyperlink> events = new List<FTComponent.Hyperlink>();
				FTComponent.Hyperlink._f2a11_[] kinds = { FTComponent.Hyperlink._f2a11_._e161_, FTComponent.Hyperlink._f2a11_._e162_, FTComponent.Hyperlink._f2a11_._e163_, FTComponent.Hyperlink._f2a11_._e164_, FTComponent.Hyperlink._f2a11_._e165_ };
				TextBox[] targets = { _fa05_, _fa14_, _fa12_, _fa10_, _fa0e_ };
				ComboBox[] actions = { _fa19_, _fa18_, _fa17_, _fa16_, _fa15_ };
				for (int i = 0; i < kinds.Length; i++)
				{
					FTComponent.Hyperlink item = actions[i].SelectedItem as FTComponent.Hyperlink;
					if (item != null && item._fe7c_ != FTComponent.Hyperlink._f2a12_.None)
						events.Add(new FTComponent.Hyperlink(kinds[i], targets[i].Text, item._fe7c_));
				}
				c._f3911_ = events.Count > 0 ? events : null;
			}
			catch { }
		}
	}
}
