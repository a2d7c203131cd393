/*
 * Edits one terminal component of a circuit through a Windows Forms dialog. The component is
 * always looked up again by comp_id through circ._f3e2_, and the dialog closes itself whenever
 * that lookup returns null. UpdateDialog copies the component into the controls: the layer list,
 * the visibility boxes, the terminal strip and member lists, and the level. buttonApply_Click
 * writes the controls back under circ.Lock with an undo snapshot, moves the terminal's slot
 * between terminal strips, moves helper components to the new layer, and shows or creates the
 * designation and terminal number texts. OK, Properties, Create and Reverse each run
 * buttonApply_Click first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EvviVan
{
	public partial class DlgTerminal : Form
	{
		bool error = false;
		/// <summary>
		/// When true, Activated, buttonApply_Click and buttonCreateNewTerminalStrip_Click skip
		/// their UpdateDialog refresh.
		/// </summary>
		bool suppress_update = false;
		long comp_id;
		bool modified;
		private GalriVia.FTCircuit circ;
		/// <summary>
		/// Owning project of circ as found by wnd.FindOwningProject; code below checks it for null
		/// before use.
		/// </summary>
		private GalriVia.FTProject prj;
		private ApplicationWindow wnd;
		public long ComponentID { get { return comp_id; } }
		public static System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
		/// <summary>
		/// buttonApply_Click resets this to true on every run, and buttonOK_Click reads it after
		/// applying to decide whether to close.
		/// </summary>
		private bool close_on_ok = true;
		/// <summary>
		/// Order matters here: wnd must be assigned before FindOwningProject is called, and the
		/// dialog adds itself to wnd.OpenDialogs, which DlgTerminal_FormClosed later undoes.
		/// </summary>
		public DlgTerminal(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
		{
			InitializeComponent();
			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(DlgTerminal_HelpRequested));
			// Swaps the placeholder tokens in the note label for translated program strings, so
			// the note names the terminal-direction menu item and the arrow option.
			labelDescriptionVisibility.Text = labelDescriptionVisibility.Text.Replace("~MenuItemDisplayConnectorDescriptions", GalriVia.SharedResources.TransProg("~MenuItemDisplayTerminalDirections"));
			labelDescriptionVisibility.Text = labelDescriptionVisibility.Text.Replace("~DoDisplay", GalriVia.SharedResources.TransProg("~OptionShowDirectionArrow"));
			wnd = parent_wnd;
			circ = ref_circ;
			prj = wnd.FindOwningProject(circ);
			wnd.OpenDialogs.Add(this);
			comp_id = id;
		}
		/// <summary>
		/// Builds one entry per layer 1..255, creating any missing DrawingLayer in circ.Layers as a
		/// side effect, and selects item layer-1; for example layer 3 selects index 2, shown as "3
		/// " plus its description.
		/// </summary>
		private void PopulateLayerList()
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			this.comboBoxLayer.SuspendLayout();
			comboBoxLayer.Items.Clear();
			for (int i = 1; i < 256; i++)
			{
				if (circ.Layers[i] == null)
					circ.Layers[i] = new GalriVia.FTCircuit.DrawingLayer();
				string s = circ.Layers[i].description != null ? circ.Layers[i].description : "";
				comboBoxLayer.Items.Add(i.ToString() + " " + s);
			}
			int l = c.GraphProps.layer;
			// A layer of 0 passes this check and gives SelectedIndex -1, which leaves no entry
			// selected.
			if (l < 0 || l > 255)
				l = 1;
			comboBoxLayer.SelectedIndex = l - 1; 
			this.comboBoxLayer.ResumeLayout(); 
		}
		/// <summary>
		/// _f2059_ fills term_strip_names and returns the index of the component's current strip
		/// name; a name that is missing from the list but not empty is appended and selected, so
		/// the stored name is never lost.
		/// </summary>
		private void PopulateTerminalStripMenu()
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			GalriVia.FTProject prj = wnd.FindOwningProject(circ);
			if (c == null)
			{
				Close();
				return;
			}
			comboBoxChooseTerminalStrip.SuspendLayout();
			comboBoxChooseTerminalStrip.Items.Clear();
			string old_term_strip_name = "";
			if (c.Terminal._f2a81_ != null)
				old_term_strip_name = c.Terminal._f2a81_;
			System.Collections.Generic.List<string> term_strip_names = new System.Collections.Generic.List<string>();
			int term_strip_pos = GalriVia.FTCircuit._f2059_(prj, circ, old_term_strip_name, c.ID, term_strip_names);
			foreach (string s in term_strip_names) comboBoxChooseTerminalStrip.Items.Add(s);
			// Setting SelectedIndex raises SelectedIndexChanged, which refreshes the member list
			// through UpdateTerminalStripNumberMenu.
			if (term_strip_pos >= 0) comboBoxChooseTerminalStrip.SelectedIndex = term_strip_pos;
			else if (old_term_strip_name != "") comboBoxChooseTerminalStrip.SelectedIndex = comboBoxChooseTerminalStrip.Items.Add(old_term_strip_name);
			else comboBoxChooseTerminalStrip.Text = old_term_strip_name;
			comboBoxChooseTerminalStrip.ResumeLayout();
		}
		/// <summary>
		/// Resolves the strip chosen in the combo by name with wnd._f1596_, which may change
		/// ref_circ to another circuit, then lists that strip's members and preselects the text
		/// that GetTerminalStrings returns for this terminal's 1-based position.
		/// </summary>
		private void UpdateTerminalStripNumberMenu(GalriVia.FTComponent c)
		{
			GalriVia.FTCircuit ref_circ = circ;
			GalriVia.FTComponent main_term_comp = this.wnd._f1596_(comboBoxChooseTerminalStrip.Text, ref ref_circ);
			if (main_term_comp != null && ref_circ != null)
			{
				buttonProperties.Enabled = comboBoxTerminalStripMember.Enabled = true;
				// With no terminals array the method returns early, so the member combo stays
				// enabled and keeps its old items.
				if (main_term_comp.TerminalStrip == null || main_term_comp.TerminalStrip.terminals == null)
				{
					return;
				}
				int term_strip_pos = main_term_comp.TerminalStrip._f2a88_(comp_id);
				// If the strip has no slot holding comp_id, the fallback position comes from
				// _f2a89_ plus one; a result of -1 there yields 0, which disables the combo and
				// shows "?".
				if (term_strip_pos < 1)
				{
					term_strip_pos = main_term_comp.TerminalStrip._f2a89_(c.Terminal) + 1;
				}
				if (term_strip_pos > 0)
				{
					comboBoxTerminalStripMember.Enabled = true;
					comboBoxTerminalStripMember.Items.Clear();
					string s;
					string[] strarr = main_term_comp.TerminalStrip.GetTerminalStrings(term_strip_pos, out s);
					if (strarr != null)
					{
						foreach (string ss in strarr)
							comboBoxTerminalStripMember.Items.Add(ss);
					}
					comboBoxTerminalStripMember.Text = s;
				}
				else
				{
					comboBoxTerminalStripMember.Enabled = false;
					comboBoxTerminalStripMember.Text = "?";
				}
			}
			else
				buttonProperties.Enabled = comboBoxTerminalStripMember.Enabled = false;
		}
		/// <summary>
		/// Refreshes every control from the component while circ is locked; it closes the dialog
		/// instead when the component no longer exists.
		/// </summary>
		public void UpdateDialog()
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			circ.Lock();
			{ bool changed = false; GalriVia.FTCircuit._f23f7_(circ.Components, circ, prj, ref changed, wnd.SharedSettings._f1186_, null); }
			this.SuspendLayout();
			labelDescriptionVisibility.Visible = !(circ._f2012_ == GalriVia.FTCircuit._f2010_.Individual);
			PopulateLayerList();
			GalriVia.FTComponent c_desig = c._f2651_(GalriVia.FTConst._f2f8a_);
			// A visibility box is checked only when the linked text component exists, is visible
			// and is still found in circ.
			bool visible = (c_desig != null && c_desig.GraphProps.visible && circ._f3e2_(c_desig.ID) != null);
			this.checkBoxDesignationVisibility.Checked = visible;
			GalriVia.FTComponent c_term_nr = c._f2651_(GalriVia.FTConst._f2f8c_);
			bool term_nr_vis = (c_term_nr != null && c_term_nr.GraphProps.visible && circ._f3e2_(c_term_nr.ID) != null);
			this.checkBoxTerminalNumberVisibility.Checked = term_nr_vis;
			if (c.Terminal != null)
      {
        if (c.Terminal.designation != null)
          this.textBoxDesignation.Text = c.Terminal.designation;
				PopulateTerminalStripMenu();
				UpdateTerminalStripNumberMenu(c);
				this.checkBoxDirectionArrow.Checked = c.Terminal._f657_;
				// Level items are "1" to "4", so level 1 maps to index 0.
				this.comboBoxLevel.SelectedIndex = c.Terminal.level - 1;
			}
			this.ResumeLayout(false);
			this.PerformLayout();
			circ.Unlock();
		}
		/// <summary>
		/// Runs on every activation, so edits made elsewhere show up when the user returns to the
		/// dialog; any exception is swallowed.
		/// </summary>
		private void DlgTerminal_Activated(object sender, EventArgs e)
		{
			try{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			// After the first activation no "#" remains in the text, so later replacements change
			// nothing.
			buttonReverseInternalExternal.Text = buttonReverseInternalExternal.Text.Replace("#", "<-->");
			if (!suppress_update)
				UpdateDialog();
			// Calls circ._f3fb_ before selecting the component and redrawing every view of circ.
			circ._f3fb_();
			c.SelectObject();
			wnd.InvalidateAllViews(circ, true);
			}catch{}
		}
		private void DlgTerminal_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Pairs with the OpenDialogs.Add in the constructor.
			wnd.OpenDialogs.Remove(this);
			circ._f3fb_();
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Only activates the main window and closes; anything already applied stays applied.
			wnd.Activate();
			Close();
		}	
		private void buttonOK_Click(object sender, EventArgs e)
		{
			buttonApply_Click(sender, e);
			if (close_on_ok)
			{
				wnd.Activate();
				Close();
			}
		}
		/// <summary>
		/// Tracks circuits other than this.circ that the strip move touches. Each one is locked and
		/// marked changed once, through ref_redo. It gets an undo snapshot once, through ref_undo,
		/// and only when undo_str is not null. The first string stored for a circuit wins.
		/// </summary>
		private void AddToUndoLists(System.Collections.Generic.List<GalriVia.FTCircuit> ref_redo, System.Collections.Generic.List<GalriVia.FTCircuit> ref_undo, Hashtable termcirc_to_undolist, GalriVia.FTCircuit term_circ, string undo_str)
		{
			// this.circ is left out because buttonApply_Click locks, snapshots and unlocks it
			// itself.
			if (term_circ != circ)
			{
				if (!ref_redo.Contains(term_circ))
				{
					term_circ.Lock();
					term_circ.SetChangedFlag();
					ref_redo.Add(term_circ);
				}
				if (undo_str != null && !ref_undo.Contains(term_circ))
				{
					ref_undo.Add(term_circ);
					if (!termcirc_to_undolist.ContainsKey(term_circ))
						termcirc_to_undolist[term_circ] = undo_str;
					term_circ.TakeUndoSnapshot();
				}
			}
		}
		/// <summary>
		/// The order is: lock and snapshot circ, write level and designation, move the strip slot,
		/// unlock the other circuits, set the layer, create or update the texts, then add the undo
		/// step, unlock and refresh.
		/// </summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			close_on_ok = true;
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			circ.Lock();
			circ.SetChangedFlag();
			circ.TakeUndoSnapshot();
			c.changed = true;
			if (c.Terminal == null) c.Terminal = new GalriVia.FTComponent._c13a_();
			if (comboBoxLevel.SelectedIndex >= 0) c.Terminal.level = comboBoxLevel.SelectedIndex + 1;
			c.Terminal.designation = textBoxDesignation.Text;

			// reposition terminal as terminalstrip component
			System.Collections.Generic.List<GalriVia.FTCircuit> redo_circ = new System.Collections.Generic.List<GalriVia.FTCircuit>();
			System.Collections.Generic.List<GalriVia.FTCircuit> undo_circ = new System.Collections.Generic.List<GalriVia.FTCircuit>();
			Hashtable undo_strings = new Hashtable();
			GalriVia.FTCircuit term_circ;
			GalriVia.FTComponent term_strip_comp;
			try
			{
				int new_term_pos = GetTerminalStripMemberPosition();
				// Compares the stored strip name with the combo text; the slot is moved only when
				// the name or the position differs.
				bool changed_terminal_strip = c.Terminal._f2a81_ != comboBoxChooseTerminalStrip.Text;
				{
					if (changed_terminal_strip || c.Terminal.position != new_term_pos)
					{
						c.Terminal._f2a81_ = comboBoxChooseTerminalStrip.Text;
						term_circ = this.circ;
						term_strip_comp = circ._f21d7_(this.comp_id);
						// If circ has no strip holding this terminal, the project is searched,
						// which also sets term_circ to the circuit that holds it.
						if (term_strip_comp == null && prj != null) term_strip_comp = prj._f21d7_(comp_id, out term_circ);
						string old_term_strip_name = null;
						if (term_strip_comp != null && term_circ != null)
						{
							GalriVia.FTCircuit locked;
							System.Threading.Monitor.Enter(locked = term_circ);
							try
							{
								int i = 0;
								// i counts slots from 1; the slot holding comp_id is freed and
								// labelled with its number, so the third slot gets "3".
								foreach (GalriVia.FTComponent._c13b_._c13c_ sc in term_strip_comp.TerminalStrip.terminals)
								{
									++i;
									if (sc._f7c_ == comp_id)
									{
										old_term_strip_name = sc._f95_;
										// The null undo string here only locks and marks the
										// circuit; no snapshot is taken for it.
										AddToUndoLists(redo_circ, undo_circ, undo_strings, term_circ, null);
										sc._f7c_ = 0;
										sc._f2a87_ = true;
										sc._f95_ = null;
										sc._f2a86_ = i.ToString();
										break;
									}
								}
							}
							finally
							{
								System.Threading.Monitor.Exit(locked);
							}
						}
						// For a new strip the target is looked up by name; otherwise the strip
						// found above is reused.
						if (changed_terminal_strip)
						{
							term_circ = this.circ;
							term_strip_comp = wnd._f1596_(comboBoxChooseTerminalStrip.Text, ref term_circ);
						}
						if (term_strip_comp != null && term_circ != null)
						{
							GalriVia.FTCircuit locked;
							System.Threading.Monitor.Enter(locked = term_circ);
							try
							{
								// Positions outside 1..Length, including 0 from an unparsable
								// member text, leave the terminal unplaced and its position
								// unchanged.
								if (new_term_pos > 0 && new_term_pos <= term_strip_comp.TerminalStrip.terminals.Length)
								{
									if(!changed_terminal_strip) AddToUndoLists(redo_circ, undo_circ, undo_strings, term_circ, "~ActionEditComponentProperties");
									GalriVia.FTComponent._c13b_._c13c_ sc = term_strip_comp.TerminalStrip.terminals[new_term_pos - 1];
									sc._f7c_ = comp_id;
									sc._f2a87_ = false;
									sc._f95_ = old_term_strip_name;
									sc._f2a86_ = c.Terminal.designation;
									c.Terminal.position = new_term_pos;
								}
							}
							finally
							{
								System.Threading.Monitor.Exit(locked);
							}
						}
					}
				}
			}
			catch { }
			// undo_circ only holds circuits added with a string, so each entry has its text in
			// undo_strings.
			foreach (GalriVia.FTCircuit rc in undo_circ)
				rc.AddUndoStep((string)undo_strings[rc], true);
			// Every circuit locked in AddToUndoLists is unlocked here, even when the block above
			// threw.
			foreach (GalriVia.FTCircuit rc in redo_circ)
				rc.Unlock();
			// layer
			int new_layer = comboBoxLayer.SelectedIndex + 1;
			int old_layer = c.GraphProps.layer;
			c.GraphProps.layer = new_layer;
			// Helper components that were on the old layer move with the terminal, and those on
			// other layers stay; with old layer 2 and new layer 5, a helper on 2 goes to 5 and one
			// on 7 stays.
			GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> collect = c._f2ad6_();
			if (collect != null && collect.Count > 0)
			{
				foreach (GalriVia.FTComponent hlp_c in collect)
					if (hlp_c.GraphProps.layer == old_layer)
						hlp_c.GraphProps.layer = new_layer;
			}

			{
				// Rotations up to 45, from 135 to 225, or from 270 on count as vertical; 180 and
				// 300 give true, and 90 gives false.
				bool is_v = (c.GraphProps.rotation <= 45.0 || c.GraphProps.rotation >= 270.0);
				is_v = is_v || (c.GraphProps.rotation >= 135.0 && c.GraphProps.rotation <= 225.0);
				// designation
				try
				{
					// The attribute is always written; its text component is only toggled when it
					// exists, and is created only when the box is checked.
					GalriVia.FTComponent.ComponentAttribute attrib = c.SetAttribute(GalriVia.FTConst._f2f8a_, c.Terminal.designation, "");
					GalriVia.FTComponent c_desig = c._f2651_(GalriVia.FTConst._f2f8a_);
					if (c_desig != null && circ._f3e2_(c_desig.ID) != null) // attribute text exists
					{
						GalriVia.FTComponent c2 = circ._f3e2_(c_desig.ID);
						c2.GraphProps.visible = this.checkBoxDesignationVisibility.Checked;
					}
					else if (this.checkBoxDesignationVisibility.Checked) //add attribute text
					{
						GalriVia.FTComponent c2 = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, c._f2a23_);
            GalriVia.FTComponent.ComponentGraphics.HorizontalAlign h_align = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
            GalriVia.FTComponent.ComponentGraphics.VerticalAlign v_align = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom;
						if (is_v)
						{
							c2.GraphProps.origin = c._f2670_(1.0, 0.0, 0.0, 0.0, 0, 1);
							c2.GraphProps.origin.Offset(-2, -6);
						}
						else
						{
							c2.GraphProps.origin = c._f2670_(0.5, 0.0, 0.0, 0.0, 0, -1);
							h_align = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
							v_align = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom;
							c2.GraphProps.origin.Offset(-15, -10);
						}
						c2.GraphProps.extent.Width = 10;
						c2.GraphProps.extent.Height = 10;
						// A new text goes on the terminal's own layer when circ.KeepOwnLayer is
						// set, otherwise on the active layer.
						c2.GraphProps.layer = circ.KeepOwnLayer ? c.GraphProps.layer : circ.ActiveLayer;
						c2.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(
							new string[] { c.designation + GalriVia.FTConst._f2f8b_ }, "Arial", wnd.SharedSettings._f1188_,
							System.Drawing.FontStyle.Regular, 0, Color.Black, h_align, v_align, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
						// Links the text to the attribute's ID, and _f262b_ then stores it under
						// the same constant that UpdateDialog passes to _f2651_.
						c2.GraphProps.text_box._f276c_ = new long[] { attrib.ID };
						circ.Components.Add(c2);
						c._f262b_(GalriVia.FTConst._f2f8a_, c2);
					}
				}
				catch { }
				// term number
				try
				{
					// Same steps as the designation above, for the _f2a83_ value under _f2f8c_,
					// with its own anchor, offsets and the _f1185_ font size.
					GalriVia.FTComponent.ComponentAttribute attrib = c.SetAttribute(GalriVia.FTConst._f2f8c_, c.Terminal._f2a83_, "");
					GalriVia.FTComponent c_term_nr = c._f2651_(GalriVia.FTConst._f2f8c_);
					if (c_term_nr != null && circ._f3e2_(c_term_nr.ID) != null) // attribute text exists
					{
						GalriVia.FTComponent c2 = circ._f3e2_(c_term_nr.ID);
						c2.GraphProps.visible = this.checkBoxTerminalNumberVisibility.Checked;
					}
					else if (this.checkBoxTerminalNumberVisibility.Checked) //add attribute text
					{
						GalriVia.FTComponent c2 = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, c._f2a23_);
            GalriVia.FTComponent.ComponentGraphics.HorizontalAlign h_align = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right;
            GalriVia.FTComponent.ComponentGraphics.VerticalAlign v_align = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
						if (is_v)
						{
							c2.GraphProps.origin = c._f2670_(0.0, 0.0, -10.0, 0.0, 0, 1);
							c2.GraphProps.origin.Offset(-5, 0);
						}
						else
						{
							c2.GraphProps.origin = c._f2670_(0.5, 1.0, 0.0, 10.0, 0, 1);
							h_align = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center;
							v_align = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
							c2.GraphProps.origin.Offset(-5, -5);
						}
						c2.GraphProps.extent.Width = 10;
						c2.GraphProps.extent.Height = 10;
						c2.GraphProps.layer = circ.KeepOwnLayer ? c.GraphProps.layer : circ.ActiveLayer;
						c2.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(
							new string[] { c.designation + GalriVia.FTConst._f2f8d_ }, "Arial", wnd.SharedSettings._f1185_,
							System.Drawing.FontStyle.Regular, 0, Color.Black, h_align, v_align, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
						c2.GraphProps.text_box._f276c_ = new long[] { attrib.ID };
						circ.Components.Add(c2);
						c._f262b_(GalriVia.FTConst._f2f8c_, c2);
					}
				}
				catch { }
			}

			c.Terminal._f657_ = checkBoxDirectionArrow.Checked;
			if (prj != null) prj.SetChangedFlag(circ);
			// Closes the snapshot taken at the start of this method as one undo step on circ.
			circ.AddUndoStep("~ActionEditComponentProperties", true);
			circ._f208a_();
			circ.Unlock();
			circ._f3fb_();
			if(!suppress_update)
				UpdateDialog();
		}

		/// <summary>
		/// Keeps the leading digits of the member text; "12: X1" gives 12, and text with no leading
		/// digits parses to 0.
		/// </summary>
		private int GetTerminalStripMemberPosition()
		{
			try
			{
				if (string.IsNullOrEmpty(comboBoxTerminalStripMember.Text)) return 0;
				string val_str = Regex.Replace(comboBoxTerminalStripMember.Text, @"^(?<value>\d*).*?$", "${value}");
				int val_i;
				int.TryParse(val_str, out val_i);
				return val_i;
			}
			catch { }
			return 0;
		}
		/// <summary>
		/// Drops leading digits and ": "; "12: X1" gives "X1", and text without that prefix is
		/// returned unchanged.
		/// </summary>
		private string GetTerminalStripTerminalName()
		{
			try
			{
				if (string.IsNullOrEmpty(comboBoxTerminalStripMember.Text)) return "";
				string val = Regex.Replace(comboBoxTerminalStripMember.Text, @"^\d*: (?<value>.*?$)", "${value}");
				return val;
			}
			catch { }
			return "";
		}
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			GalriVia.SharedResources.OpenHelp(this, "dialog-terminal-props");
		}
		/// <summary>
		/// Cancels the default help handling and opens the dialog's own help topic instead.
		/// </summary>
		private void DlgTerminal_HelpRequested(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}	
		/// <summary>
		/// Wired to the Properties button: it saves the dialog first, then asks wnd._f4ed_ to edit
		/// the chosen strip's main component while circ is locked.
		/// </summary>
		private void buttonNewTerminalStrip_Click(object sender, EventArgs e)
		{
			buttonApply_Click(sender, e);
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			circ.Lock();
			try
			{
				GalriVia.FTCircuit terminal_circ = circ;
				GalriVia.FTComponent main_term = wnd._f1596_(comboBoxChooseTerminalStrip.Text, ref terminal_circ);
				if (main_term != null && terminal_circ != null) wnd._f4ed_(terminal_circ, main_term);
			}
			catch { }
			circ.Unlock();
		}
		private void buttonCreateNewTerminalStrip_Click(object sender, EventArgs e)
		{
			buttonApply_Click(sender, e);
			// wnd._f1603_ may return null; only a returned component is preselected by its
			// designation after the refresh.
			GalriVia.FTComponent comp = wnd._f1603_(this, circ);
			if (!suppress_update && comp != null)
			{
				UpdateDialog();
				comboBoxChooseTerminalStrip.Text = comp.designation;
			}
		}
		/// <summary>
		/// Toggles _f1d71_ and swaps the _f2630_/_f2636_ and _f262f_/_f2635_ pairs under the lock,
		/// then applies, which also refreshes the dialog.
		/// </summary>
		private void buttonReverseInternalExternal_Click(object sender, EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			circ.Lock();
			if (c.Terminal == null) c.Terminal = new GalriVia.FTComponent._c13a_();
			c.Terminal._f1d71_ = !c.Terminal._f1d71_;
			long tmp = c.Terminal._f2630_;
			c.Terminal._f2630_ = c.Terminal._f2636_;
			c.Terminal._f2636_ = tmp;
			string tmp2 = c.Terminal._f262f_;
			c.Terminal._f262f_ = c.Terminal._f2635_;
			c.Terminal._f2635_ = tmp2;
			circ.Unlock();
			buttonApply_Click(sender, e);
		}

		private void comboBoxChooseTerminalStrip_SelectedIndexChanged(object sender, EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			UpdateTerminalStripNumberMenu(c);
		}

		/// <summary>
		/// Also wired to the member combo's SelectedIndexChanged; while no designation is stored,
		/// picking "4: X2" fills the box with "X2".
		/// </summary>
		private void textBoxDesignation_Leave(object sender, EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			if (c.Terminal == null || String.IsNullOrEmpty(c.Terminal.designation)) textBoxDesignation.Text = GetTerminalStripTerminalName();
		}
		/// <summary>
		/// Checks the designation visibility box when text is typed for a terminal that has no
		/// stored designation yet.
		/// </summary>
		private void textBoxDesignation_TextChanged(object sender, EventArgs e)
		{
			GalriVia.FTComponent c = circ._f3e2_(comp_id);
			if (c == null)
			{
				Close();
				return;
			}
			if (!String.IsNullOrEmpty(textBoxDesignation.Text) && (c.Terminal == null || String.IsNullOrEmpty(c.Terminal.designation)))
				checkBoxDesignationVisibility.Checked = true;
		}

		/// <summary>
		/// Container disposed in Dispose together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Button buttonHelp;
		public System.Windows.Forms.Button ButtonApply;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.ComboBox comboBoxLayer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxDesignation;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCreateNewTerminalStrip;
		private System.Windows.Forms.ComboBox comboBoxChooseTerminalStrip;
		private System.Windows.Forms.CheckBox checkBoxTerminalNumberVisibility;
		private System.Windows.Forms.Button buttonProperties;
		private System.Windows.Forms.CheckBox checkBoxDesignationVisibility;
		private System.Windows.Forms.Button buttonReverseInternalExternal;
		/// <summary>
		/// Its item texts are parsed by GetTerminalStripMemberPosition and
		/// GetTerminalStripTerminalName.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxTerminalStripMember;
		private System.Windows.Forms.CheckBox checkBoxDirectionArrow;
		private System.Windows.Forms.Label labelDescriptionVisibility;
		/// <summary>
		/// Holds "1" to "4"; the selected index plus one is the terminal level.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxLevel;
		private System.Windows.Forms.Label label2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Texts starting with "~" are keys that the constructor hands to
		/// SharedResources.TranslateControls right after this runs; it also wires Properties to
		/// buttonNewTerminalStrip_Click and sets OK and Cancel as the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgTerminal));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.comboBoxLayer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxDesignation = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonProperties = new System.Windows.Forms.Button();
			this.checkBoxTerminalNumberVisibility = new System.Windows.Forms.CheckBox();
			this.buttonCreateNewTerminalStrip = new System.Windows.Forms.Button();
			this.comboBoxChooseTerminalStrip = new System.Windows.Forms.ComboBox();
			this.checkBoxDesignationVisibility = new System.Windows.Forms.CheckBox();
			this.buttonReverseInternalExternal = new System.Windows.Forms.Button();
			this.comboBoxTerminalStripMember = new System.Windows.Forms.ComboBox();
			this.checkBoxDirectionArrow = new System.Windows.Forms.CheckBox();
			this.labelDescriptionVisibility = new System.Windows.Forms.Label();
			this.comboBoxLevel = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Location = new System.Drawing.Point(307, 297);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 16;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// ButtonApply
			// 
			this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point(211, 297);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(90, 23);
			this.ButtonApply.TabIndex = 15;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(130, 297);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 14;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(49, 297);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 13;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxLayer
			// 
			this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayer.FormattingEnabled = true;
			this.comboBoxLayer.Location = new System.Drawing.Point(94, 38);
			this.comboBoxLayer.Name = "comboBoxLayer";
			this.comboBoxLayer.Size = new System.Drawing.Size(249, 21);
			this.comboBoxLayer.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 41);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "~LabelLayer";
			// 
			// textBoxDesignation
			// 
			this.textBoxDesignation.Location = new System.Drawing.Point(94, 12);
			this.textBoxDesignation.Name = "textBoxDesignation";
			this.textBoxDesignation.Size = new System.Drawing.Size(162, 20);
			this.textBoxDesignation.TabIndex = 1;
			this.textBoxDesignation.TextChanged += new System.EventHandler(this.textBoxDesignation_TextChanged);
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(9, 15);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(93, 13);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = "~LabelDescription";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(121, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "~ColumnHeaderPosition";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.buttonProperties);
			this.groupBox1.Controls.Add(this.checkBoxTerminalNumberVisibility);
			this.groupBox1.Controls.Add(this.buttonCreateNewTerminalStrip);
			this.groupBox1.Controls.Add(this.comboBoxChooseTerminalStrip);
			this.groupBox1.Location = new System.Drawing.Point(12, 203);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 77);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~TitleTerminalStrip";
			// 
			// buttonProperties
			// 
			this.buttonProperties.Location = new System.Drawing.Point(132, 17);
			this.buttonProperties.Name = "buttonProperties";
			this.buttonProperties.Size = new System.Drawing.Size(113, 23);
			this.buttonProperties.TabIndex = 1;
			this.buttonProperties.Text = "~ButtonProperties";
			this.buttonProperties.UseVisualStyleBackColor = true;
			this.buttonProperties.Click += new System.EventHandler(this.buttonNewTerminalStrip_Click);
			// 
			// checkBoxTerminalNumberVisibility
			// 
			this.checkBoxTerminalNumberVisibility.AutoSize = true;
			this.checkBoxTerminalNumberVisibility.Location = new System.Drawing.Point(6, 46);
			this.checkBoxTerminalNumberVisibility.Name = "checkBoxTerminalNumberVisibility";
			this.checkBoxTerminalNumberVisibility.Size = new System.Drawing.Size(140, 17);
			this.checkBoxTerminalNumberVisibility.TabIndex = 3;
			this.checkBoxTerminalNumberVisibility.Text = "~OptionDisplayObjectID";
			this.checkBoxTerminalNumberVisibility.UseVisualStyleBackColor = true;
			// 
			// buttonCreateNewTerminalStrip
			// 
			this.buttonCreateNewTerminalStrip.Location = new System.Drawing.Point(251, 17);
			this.buttonCreateNewTerminalStrip.Name = "buttonCreateNewTerminalStrip";
			this.buttonCreateNewTerminalStrip.Size = new System.Drawing.Size(113, 23);
			this.buttonCreateNewTerminalStrip.TabIndex = 2;
			this.buttonCreateNewTerminalStrip.Text = "~ButtonCreateNewTerminalStrip";
			this.buttonCreateNewTerminalStrip.UseVisualStyleBackColor = true;
			this.buttonCreateNewTerminalStrip.Click += new System.EventHandler(this.buttonCreateNewTerminalStrip_Click);
			// 
			// comboBoxChooseTerminalStrip
			// 
			this.comboBoxChooseTerminalStrip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChooseTerminalStrip.FormattingEnabled = true;
			this.comboBoxChooseTerminalStrip.Location = new System.Drawing.Point(6, 19);
			this.comboBoxChooseTerminalStrip.Name = "comboBoxChooseTerminalStrip";
			this.comboBoxChooseTerminalStrip.Size = new System.Drawing.Size(120, 21);
			this.comboBoxChooseTerminalStrip.TabIndex = 0;
			this.comboBoxChooseTerminalStrip.SelectedIndexChanged += new System.EventHandler(this.comboBoxChooseTerminalStrip_SelectedIndexChanged);
			// 
			// checkBoxDesignationVisibility
			// 
			this.checkBoxDesignationVisibility.AutoSize = true;
			this.checkBoxDesignationVisibility.Location = new System.Drawing.Point(262, 14);
			this.checkBoxDesignationVisibility.Name = "checkBoxDesignationVisibility";
			this.checkBoxDesignationVisibility.Size = new System.Drawing.Size(81, 17);
			this.checkBoxDesignationVisibility.TabIndex = 2;
			this.checkBoxDesignationVisibility.Text = "~DoDisplay";
			this.checkBoxDesignationVisibility.UseVisualStyleBackColor = true;
			// 
			// buttonReverseInternalExternal
			// 
			this.buttonReverseInternalExternal.Location = new System.Drawing.Point(12, 126);
			this.buttonReverseInternalExternal.Name = "buttonReverseInternalExternal";
			this.buttonReverseInternalExternal.Size = new System.Drawing.Size(209, 23);
			this.buttonReverseInternalExternal.TabIndex = 9;
			this.buttonReverseInternalExternal.Text = "~ButtonReverseInternalExternal";
			this.buttonReverseInternalExternal.UseVisualStyleBackColor = true;
			this.buttonReverseInternalExternal.Click += new System.EventHandler(this.buttonReverseInternalExternal_Click);
			// 
			// comboBoxTerminalStripMember
			// 
			this.comboBoxTerminalStripMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTerminalStripMember.FormattingEnabled = true;
			this.comboBoxTerminalStripMember.Location = new System.Drawing.Point(94, 65);
			this.comboBoxTerminalStripMember.Name = "comboBoxTerminalStripMember";
			this.comboBoxTerminalStripMember.Size = new System.Drawing.Size(162, 21);
			this.comboBoxTerminalStripMember.TabIndex = 6;
			this.comboBoxTerminalStripMember.SelectedIndexChanged += new System.EventHandler(this.textBoxDesignation_Leave);
			// 
			// checkBoxDirectionArrow
			// 
			this.checkBoxDirectionArrow.AutoSize = true;
			this.checkBoxDirectionArrow.Location = new System.Drawing.Point(227, 130);
			this.checkBoxDirectionArrow.Name = "checkBoxDirectionArrow";
			this.checkBoxDirectionArrow.Size = new System.Drawing.Size(160, 17);
			this.checkBoxDirectionArrow.TabIndex = 10;
			this.checkBoxDirectionArrow.Text = "~OptionShowDirectionArrow";
			this.checkBoxDirectionArrow.UseVisualStyleBackColor = true;
			// 
			// labelDescriptionVisibility
			// 
			this.labelDescriptionVisibility.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDescriptionVisibility.Location = new System.Drawing.Point(12, 152);
			this.labelDescriptionVisibility.Name = "labelDescriptionVisibility";
			this.labelDescriptionVisibility.Size = new System.Drawing.Size(370, 44);
			this.labelDescriptionVisibility.TabIndex = 11;
			this.labelDescriptionVisibility.Text = "~NoteConnectorDescriptionsVisibility";
			this.labelDescriptionVisibility.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxLevel
			// 
			this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLevel.FormattingEnabled = true;
			this.comboBoxLevel.Items.AddRange(new object[] {
				"1",
				"2",
				"3",
				"4"});
			this.comboBoxLevel.Location = new System.Drawing.Point(94, 92);
			this.comboBoxLevel.Name = "comboBoxLevel";
			this.comboBoxLevel.Size = new System.Drawing.Size(73, 21);
			this.comboBoxLevel.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "~LabelLevel";
			// 
			// DlgTerminal
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(394, 332);
			this.Controls.Add(this.comboBoxLevel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelDescriptionVisibility);
			this.Controls.Add(this.checkBoxDirectionArrow);
			this.Controls.Add(this.comboBoxTerminalStripMember);
			this.Controls.Add(this.buttonReverseInternalExternal);
			this.Controls.Add(this.checkBoxDesignationVisibility);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxDesignation);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.comboBoxLayer);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgTerminal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleElectricalTerminal";
			this.Activated += new System.EventHandler(this.DlgTerminal_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgTerminal_FormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
