/*
 * Shows the circuits of one or more library trees so the user can pick one, in a sorted list box
 * beside a folder tree and a preview image. On load, CollectCircuits flattens each tree into its
 * own SymbolItem list, swapping in translated descriptions that FormClosingHandler later puts
 * back. Those lists feed the list box, a word dictionary for fuzzy search, and a tree view whose
 * leaves map back through tree_views. Search filters the combined lists and rebuilds both views,
 * and UpdatePreview draws the selected circuit. ButtonOK_Click stores the choice in result and
 * copies the checkbox and window state into the public fields that the constructor filled.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GalriVia;

namespace ManageDataBase
{
	/// <summary>
	/// Find Symbol Dialog
	/// </summary>
	public class FindSymbolDialog : Form
	{
		/// <summary>
		/// lists and tree_views get one entry per tree in the same order as trees, so index t in
		/// each refers to the same library. Setting textBoxSearch.Text raises TextChanged and so
		/// runs Search before any circuits have been collected.
		/// </summary>
		public FindSymbolDialog(List <GalriVia.FTTreeNode> trees, bool _fuzzy_search, bool _search_window_minimized, bool _search_window_maximized, System.Drawing.Point _search_window_position, System.Drawing.Size _search_window_size, string selected_symbol, string library_name, string search_text, GalriVia.SharedResources.LanguageColumn translation, bool description_as_sym_name)
		{
			InitializeComponent();
			
			GalriVia.SharedResources.TranslateControls(this);
			
			GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new System.ComponentModel.CancelEventHandler(this.HelpButtonClicked));
			
			symbol_trees = trees;
			lists = new List <List <SymbolItem>>(trees.Count);
			tree_views = new List <Dictionary <SymbolItem, TreeNode>>(trees.Count);
			for (int a = 0 ; a < trees.Count ; a++)
			{
				lists.Add(new List <SymbolItem>(2000));
				tree_views.Add(new Dictionary <SymbolItem, TreeNode>(20000));
			}
			_f115d_ = _fuzzy_search;
			_f1172_ = _search_window_minimized;
			_f1171_ = _search_window_maximized;
			_f116f_ = _search_window_position;
			_f1170_ = _search_window_size;
			this.selected_symbol = selected_symbol;
			selected_library = library_name;
			if (search_text != null)
				 textBoxSearch.Text = search_text;
			this.translation = translation;
			this.description_as_sym_name = description_as_sym_name;
		}

		/// <summary>
		/// Walks the tree depth-first and adds one SymbolItem per circuit. path_suffix builds up
		/// the folder path: the root call passes "", a child A gives ": A", and a grandchild B
		/// gives ": A, B", so a circuit there displays as "desc: A, B".
		/// </summary>
		private void CollectCircuits(FTTreeNode tree, List <SymbolItem> list, string path_suffix)
		{
			if (tree.Circuits != null)
			{
				foreach (FTCircuit circuit in tree.Circuits)
				{
					SymbolItem a; a = default(SymbolItem);
					a.circ = circuit;
					try
					{
						// The translation overwrites description on the shared circuit object. The
						// original is saved first so FormClosingHandler can restore it.
						if (translation != null && translation.Translations != null && !string.IsNullOrEmpty(circuit._f2109_) && translation.Translations.ContainsKey(circuit._f2109_))
						{
							translated_descriptions [circuit] = circuit.description;
							circuit.description = translation.Translations[circuit._f2109_];
						}
					}
					catch{}
					a.display_text = circuit.description + path_suffix;
					// The uppercased copy lets SymbolItemComparer sort without regard to letter
					// case.
					a.sort_key = circuit.description.ToUpperInvariant();
					try
					{
						// GetFileNameWithoutExtension can throw on characters not allowed in a
						// path, so the raw file name is the fallback.
						a.sym_name = System.IO.Path.GetFileNameWithoutExtension(circuit.file_name);
					}
					catch
					{
						a.sym_name = circuit.file_name;
					}
					list.Add(a);
				}
			}

			if (tree.Children != null)
			{
				foreach (FTTreeNode child in tree.Children)
					if (path_suffix.Length < 1)
						CollectCircuits(child, list, ": " + child.text);
					else
						CollectCircuits(child, list, path_suffix + ", " + child.text);
			}
		}

		/// <summary>
		/// Fills the symbol name box and the preview from the list box selection, drawing with a
		/// Graphics made from PreviewBox at its client size. Any exception is swallowed, and the
		/// Graphics is disposed either way.
		/// </summary>
		private void UpdatePreview()
		{
			if (symbol_trees != null)
			{
				Graphics graphics = PreviewBox.CreateGraphics();
				try
				{
					if (listBoxSymbols.SelectedItem != null && listBoxSymbols.SelectedItem is SymbolItem)
					{
						SymbolItem sb = (SymbolItem)listBoxSymbols.SelectedItem;
						FTCircuit circ = sb.circ;
						
						// With description_as_sym_name set, a non-empty description is shown in
						// place of the file-derived name.
						if (description_as_sym_name && !string.IsNullOrEmpty(circ.description))
							textBoxSymbolName.Text = circ.description;
						else
							textBoxSymbolName.Text = sb.sym_name;
						
						if (circ != null)
						{
							FTCircuit preview_circ = circ;
							Graphics preview_graphics = graphics;
							int width = PreviewBox.ClientSize.Width;
							Size size = PreviewBox.ClientSize;
							PreviewBox.Image = preview_circ.GetBitmap(preview_graphics, width, size.Height, 0);
						}
						else
							PreviewBox.Image = null;
					}
					else
					{
						PreviewBox.Image = null;
						textBoxSymbolName.Text = "";
					}
				}
				catch{}
				graphics.Dispose();
			}
		}
		
		/// <summary>
		/// Splits on word_separators, uppercases each token and keeps tokens longer than two
		/// characters; a new token is also split on '-' and '*'. Example: "Nand-Gate (x)" adds
		/// NAND-GATE, NAND and GATE, while X is too short.
		/// </summary>
		static private void AddWords(Dictionary <string, bool> words, string text)
		{
			string [] a = text.Split(word_separators);
			foreach (string b in a)
			{
				string c = b.ToUpperInvariant();
				if (c.Length > 2 && !words.ContainsKey(c))
				{
					words.Add(c, true);
					string [] d = c.Split(sub_word_separators);
					foreach (string e in d)
						if (e.Length > 2 && !words.ContainsKey(e))
							words.Add(e, true);
				}
			}
		}

		/// <summary>
		/// Order matters here: collect items, gather words, fill and preselect the list, build the
		/// tree from every item, sync the tree selection, draw the preview, then restore the window
		/// bounds.
		/// </summary>
		private void FormLoad(object sender, EventArgs e)
		{
			if (symbol_trees != null)
			{
				for (int t = 0 ; t < symbol_trees.Count ; t++)
					CollectCircuits(symbol_trees[t], lists [t], "");

#region Gather Words for Fuzzy Search
				// Words from every library go into one dictionary, so after the last tree
				// dictionary_words holds each distinct word.
				Dictionary <string, bool> words = new Dictionary <string, bool>(lists.Count * 1000);
				for (int x = 0 ; x < symbol_trees.Count ; x++)
				{
					List <SymbolItem> list = lists [x];
					foreach (SymbolItem a in list)
					{
						AddWords(words, a.display_text);
						AddWords(words, a.sym_name);
					}
					dictionary_words = new string [words.Keys.Count];
					words.Keys.CopyTo(dictionary_words, 0);
				}
#endregion

				listBoxSymbols.SuspendLayout();
				listBoxSymbols.Items.Clear();
				int total = 0;
				for (int w = 0 ; w < symbol_trees.Count ; w++)
				{
					List <SymbolItem> list = lists [w];
					total += list.Count;
					// Each library is sorted on its own and appended, so the list box shows the
					// libraries in tree order.
					list.Sort(new SymbolItemComparer());
					listBoxSymbols.Items.AddRange(new ArrayList(list).ToArray());
					if (list.Count > 0)
					{
						// Picks an item whose sym_name matches selected_symbol ignoring case, and
						// whose library matches selected_library when one is given. break only
						// leaves the inner loop, so a match in a later library replaces an earlier
						// one.
						if (selected_symbol != null)
						{
							try
							{
								// selected_symbol stays lowercased from here on; later code only
								// tests it for null.
								selected_symbol = selected_symbol.ToLower();
								foreach (SymbolItem x in list)
									if (x.sym_name.ToLower() == selected_symbol)
										if (string.IsNullOrEmpty(selected_library) || selected_library.Equals(symbol_trees[w].text, StringComparison.OrdinalIgnoreCase))
										{
											listBoxSymbols.SelectedItem = x;
											break;
										}
							}
							catch
							{
								listBoxSymbols.SelectedIndex = 0;
							}
						}
						// If nothing matched, the first item is selected, and a later library's
						// match can still override it.
						if (listBoxSymbols.SelectedIndex < 0)
							listBoxSymbols.SelectedIndex = 0;
					}
				}
				labelCount.Text = total.ToString();
				listBoxSymbols.ResumeLayout();

				// Keyed by circuit, so each FTCircuit object must occur only once across all
				// trees, or Add throws.
				Dictionary <FTCircuit, SymbolItem> full_list = new Dictionary <FTCircuit, SymbolItem>(20000);
				for (int x = 0 ; x < symbol_trees.Count ; x++)
				{
					List <SymbolItem> list = lists [x];
					foreach (SymbolItem h in list)
						full_list.Add(h.circ, h);
				}
				FillTreeView(full_list);
				
				try
				{
					// SymbolItem is a struct, so this lookup depends on field-by-field equality
					// with the copy held by the list box.
					if (selected_symbol != null && listBoxSymbols.SelectedItem != null)
						foreach (Dictionary <SymbolItem, TreeNode> qs in tree_views)
							if (qs.ContainsKey((SymbolItem)listBoxSymbols.SelectedItem))
								treeViewSymbols.SelectedNode = qs [(SymbolItem)listBoxSymbols.SelectedItem];
				} catch{}
				
				UpdatePreview();
			}
			checkBoxFuzzySearch.Checked = _f115d_;
			if (!_f115d_ && textBoxSearch.Text != null && textBoxSearch.Text.Length > 0)
				Search();
			
			// Each saved coordinate replaces the current one only when it is above -65535.
			// tIndicator holds X and leftIndicator holds Y.
			int tIndicator; tIndicator = this.Location.X;
			int leftIndicator; leftIndicator = this.Location.Y;
			int tempWidth; tempWidth = this.Size.Width;
			int tempHeight; tempHeight = this.Size.Height;
			bool tempIfMaximized; tempIfMaximized = _f1171_;
			
			if (_f116f_.X > -65535) {tIndicator = _f116f_.X;}
			if (_f116f_.Y > -65535) {leftIndicator = _f116f_.Y;}
			if (_f1170_.Width > -65535) {tempWidth = _f1170_.Width;}
			if (_f1170_.Height > -65535) {tempHeight = _f1170_.Height;}
			
			this.Size = new Size(tempWidth, tempHeight);
			this.Location = GalriVia._c1ab_._f30bc_(new System.Drawing.Point(tIndicator, leftIndicator));
			// Maximizing comes after Size and Location are set, so those bounds are kept for when
			// the window is restored.
			if (tempIfMaximized) {this.WindowState = System.Windows.Forms.FormWindowState.Maximized;}
		}

		/// <summary>
		/// result is set only when an item is selected. The window state and bounds are copied back
		/// for the caller to read after the dialog closes.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			if (listBoxSymbols.SelectedItem != null && listBoxSymbols.SelectedItem is SymbolItem)
			{
				SymbolItem a = (SymbolItem)listBoxSymbols.SelectedItem;
				result = a.circ;
			}
			_f115d_ = checkBoxFuzzySearch.Checked;
			_f1171_ = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized) ?
					  true:
					  false;
			
			_f1172_ = (this.WindowState == System.Windows.Forms.FormWindowState.Minimized) ?
					  true:
					  false;
			_f116f_ = this.Location;
			_f1170_ = this.Size;
		}

		private void listBoxSymbols_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (listBoxSymbols.SelectedItem != null)
			{
				listBoxSymbols.SelectedItem = sender;
				this.DialogResult = DialogResult.OK;
				ButtonOK_Click(sender, e);
				Close();
			}
		}

		/// <summary>
		/// The tree is synced only while the list box has focus. Otherwise the tree's AfterSelect
		/// handler and this one would keep re-selecting each other.
		/// </summary>
		private void listBoxSymbols_SelectedIndexChanged(object sender, EventArgs e)
		{	
			UpdatePreview();
			try
			  {
			    if (listBoxSymbols.SelectedItem != null && listBoxSymbols.Focused)
						foreach (Dictionary <SymbolItem, TreeNode> qs in tree_views)
							if (qs.ContainsKey((SymbolItem)listBoxSymbols.SelectedItem))
								treeViewSymbols.SelectedNode = qs [(SymbolItem)listBoxSymbols.SelectedItem];
			  }
			catch{}
		}

		/// <summary>
		/// Returns false for a null a, and also when b is null, because that throw is caught.
		/// </summary>
		private bool MatchText(string a, string b, bool contains)
		{
			try
			{
				if (a == null)
					return false;
				else
					if (contains)
						return a.Contains(b);
					else
						return a.StartsWith(b);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Uppercases str and tests each term as a substring. The terms must already be uppercase,
		/// as Search makes them.
		/// </summary>
		private bool ContainsText(string [] search_list, string str)
		{
			try
			{
				string up_str = str.ToUpperInvariant();
				foreach (string a in search_list)
					if (MatchText(up_str, a, true))
						return true;
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Returns nodes only for circuits in search_list, recursing into children. A folder node
		/// is kept only when something below it matched. Example: folder A holding folder B with
		/// one match yields A &gt; B &gt; leaf. Each leaf is tagged with its SymbolItem and
		/// recorded in tree_view.
		/// </summary>
		private List <TreeNode> BuildTreeNodes(FTTreeNode tree, Dictionary <SymbolItem, TreeNode> tree_view, Dictionary <FTCircuit, SymbolItem> search_list, ref bool found)
		{
			List <TreeNode> nodes = new List <TreeNode>();
			if (tree.Circuits != null && tree.Circuits.Count > 0)
			{
				foreach (FTCircuit circ in tree.Circuits)
					if (search_list == null || search_list.ContainsKey(circ))
					{
						TreeNode node = new TreeNode(circ.description);
						node.Tag = search_list [circ];
						tree_view.Add(search_list [circ], node);
						node.ToolTipText = search_list [circ].display_text;
						nodes.Add(node);
						found = true;
					}
			}
			
			if (tree.Children != null && tree.Children.Count > 0)
			{
				foreach (FTTreeNode child in tree.Children)
				{
					bool child_found; child_found = false;
					List <TreeNode> new_list = BuildTreeNodes(child, tree_view, search_list, ref child_found);
					found = child_found ? true : found;
					TreeNode node;
					if (new_list.Count > 0)
					{
						if (child_found)
						{
							node = new TreeNode(child.text, new_list.ToArray());
							nodes.Add(node);
						}
					}
					else
						if (child_found)
					{
						node = new TreeNode(child.text);
						nodes.Add(node);
					}
				}
			}
			return nodes;
		}

		/// <summary>
		/// Clears each tree_view map before rebuilding, so no stale leaves remain, and adds one
		/// top-level node per library with a match.
		/// </summary>
		private void FillTreeView(Dictionary <FTCircuit, SymbolItem> search_list)
		{
			if (symbol_trees != null)
			{
				treeViewSymbols.SuspendLayout();
				treeViewSymbols.Nodes.Clear();
				for (int t = 0 ; t < tree_views.Count ; t++)
				{
					Dictionary <SymbolItem, TreeNode> tree_view = tree_views [t];
					FTTreeNode root = symbol_trees [t];
					tree_view.Clear();
					bool found; found = false;
					List <TreeNode> nodes = BuildTreeNodes(root, tree_view, search_list, ref found);
					if (nodes != null)
					{
						if (found)
						{
							TreeNode node = new TreeNode(root.text, nodes.ToArray());
							treeViewSymbols.Nodes.Add(node);
							// Nodes[0] is always the first library added, so only that one starts
							// expanded.
							treeViewSymbols.Nodes [0].Expand();
						}
					}
				}
				treeViewSymbols.ResumeLayout();
			}
		}

		/// <summary>
		/// Empty text keeps every item. Otherwise each search word narrows the list further: an
		/// item survives a word when its display_text or sym_name contains that word or one of its
		/// alternatives. Example: fuzzy "and gate" keeps items containing AND and also GATE.
		/// </summary>
		private void Search()
		{
			if (symbol_trees != null)
			{
				string ff; 
				
				Dictionary <FTCircuit, SymbolItem> search_list = new Dictionary <FTCircuit, SymbolItem>(20000);
				string search_text = textBoxSearch.Text;
				if (search_text == null || search_text.Length < 1)
					search_text = null;
				
				List <SymbolItem> list = new List <SymbolItem>();
				foreach (List <SymbolItem> a in lists)
					list.AddRange(a);
					
				if (search_text != null)
				{
					// Without fuzzy search, the whole trimmed text is a single substring term.
					bool fuzzy_search = (checkBoxFuzzySearch.Checked && search_text.Length > 2);
					
					List <string> words = new List <string>();
					search_text = search_text.Trim().ToUpperInvariant();
					if (fuzzy_search)
					{
						string [] search_words = search_text.Split(new char [] {' ', ';', ',', '\t', '-', '.', '*'}, StringSplitOptions.RemoveEmptyEntries);
						foreach (string a in search_words)
							if (a.Length > 0 && !words.Contains(a))
								words.Add(a);
					}
					else
						words.Add(search_text);

					string [][] matched_words = null;
					if (dictionary_words != null)
					{
						if (fuzzy_search)
							matched_words = smart_spell._fc0b_(dictionary_words, words.ToArray(), 100);
					}
					int indx = 0;
					foreach (string word in words)
					{
						if (word.Length > 0)
						{
							List <string> search_words = new List <string>();
							search_words.Add(word);
							if (matched_words != null && matched_words [indx] != null && matched_words [indx].Length > 0)
							{
								foreach (string a in matched_words [indx])
								{
									ff = a.Substring(4);
									if (ff != word)
										search_words.Add(ff);
								}
							}

							List <SymbolItem> matched = new List <SymbolItem>(2000);
							foreach (SymbolItem a in list)
							{								
								string [] ss = search_words.ToArray();
								if (ContainsText(ss, a.display_text) || ContainsText(ss, a.sym_name))
									matched.Add(a);
							}
							list = matched;
						}
						// indx advances for every word, even skipped ones, so it stays aligned
						// with matched_words.
						indx++;
					}
				}
				foreach (SymbolItem a in list)
					search_list.Add(a.circ, a);
				
				labelCount.Text = list.Count.ToString();
				
				listBoxSymbols.SuspendLayout();
				listBoxSymbols.Items.Clear();
				
				// Unlike FormLoad, the combined list is sorted as a whole, so after a search the
				// items of all libraries are interleaved.
				list.Sort(new SymbolItemComparer());
				listBoxSymbols.Items.AddRange(new ArrayList(list).ToArray());
				if (list.Count > 0)
					listBoxSymbols.SelectedIndex = 0;
				
				listBoxSymbols.ResumeLayout();
				
				FillTreeView(search_list);
				UpdatePreview();
			}
		}

		/// <summary>
		/// Every keystroke reruns the full search.
		/// </summary>
		private void textBoxSearch_TextChanged(object sender, EventArgs e) { Search(); }

		/// <summary>
		/// With an empty search box, toggling fuzzy search changes nothing on screen.
		/// </summary>
		private void checkBoxFuzzySearch_CheckedChanged(object sender, EventArgs e)
		{
			if (textBoxSearch.Text != null && textBoxSearch.Text.Length > 0)
				Search();
		}

		/// <summary>
		/// Only leaf nodes carry a Tag, so clicking a folder node does nothing. The focus check
		/// keeps the list box's own selection sync from echoing back.
		/// </summary>
		private void treeViewSymbols_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			  {
				if (treeViewSymbols.SelectedNode.Tag != null && treeViewSymbols.Focused)
				{
					SymbolItem lni = (SymbolItem)treeViewSymbols.SelectedNode.Tag;
					listBoxSymbols.SelectedItem = lni;
				}
			  }
			catch {}
		}

		/// <summary>
		/// By this point AfterSelect has already copied the leaf into the list box, and the list
		/// handler acts on that selection.
		/// </summary>
		private void treeViewSymbols_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			try
			{
				if (treeViewSymbols.SelectedNode.Tag != null && treeViewSymbols.Focused)
					listBoxSymbols_MouseDoubleClick(sender, e);
			}
			catch {}
		}
		
		/// <summary>
		/// Restores the original descriptions whether the dialog ends with OK or Cancel, so
		/// translations do not outlive the dialog.
		/// </summary>
		private void FormClosingHandler(object sender, FormClosingEventArgs e)
		{
			try
			{
				foreach (FTCircuit fc in translated_descriptions.Keys)
					fc.description = translated_descriptions [fc];
			}
			catch {}
		}
		
		private void buttonHelp_Click(object sender, EventArgs e) { GalriVia.SharedResources.OpenHelp(this, "dialog-find-symbol"); }
		/// <summary>
		/// Cancels the default help behaviour and opens the dialog's help topic instead.
		/// </summary>
		private void HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) { e.Cancel = true; this.buttonHelp_Click(sender, new EventArgs()); }
		/// <summary>
		/// smart_spell is created with the form and released here.
		/// </summary>
		private void FormClosedHandler(object sender, FormClosedEventArgs e)
		{
			this.smart_spell.Dispose();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxFuzzySearch = new System.Windows.Forms.CheckBox();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.treeViewSymbols = new System.Windows.Forms.TreeView();
			this.listBoxSymbols = new System.Windows.Forms.ListBox();
			this.PreviewBox = new System.Windows.Forms.PictureBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelCount = new System.Windows.Forms.Label();
			this._f29_ = new System.Windows.Forms.Button();
			this.labelSymbolName = new System.Windows.Forms.Label();
			this.textBoxSymbolName = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(470, 551);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(389, 551);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 4;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.checkBoxFuzzySearch);
			this.groupBox1.Controls.Add(this.textBoxSearch);
			this.groupBox1.Location = new System.Drawing.Point(240, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(386, 86);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~LabelSearchItem";
			// 
			// checkBoxFuzzySearch
			// 
			this.checkBoxFuzzySearch.AutoSize = true;
			this.checkBoxFuzzySearch.Location = new System.Drawing.Point(6, 60);
			this.checkBoxFuzzySearch.Name = "checkBoxFuzzySearch";
			this.checkBoxFuzzySearch.Size = new System.Drawing.Size(120, 17);
			this.checkBoxFuzzySearch.TabIndex = 1;
			this.checkBoxFuzzySearch.Text = "~LabelFuzzySearch";
			this.checkBoxFuzzySearch.UseVisualStyleBackColor = true;
			this.checkBoxFuzzySearch.CheckedChanged += new System.EventHandler(this.checkBoxFuzzySearch_CheckedChanged);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSearch.Location = new System.Drawing.Point(6, 23);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(374, 20);
			this.textBoxSearch.TabIndex = 0;
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
			// 
			// treeViewSymbols
			// 
			this.treeViewSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewSymbols.HideSelection = false;
			this.treeViewSymbols.Location = new System.Drawing.Point(0, 0);
			this.treeViewSymbols.Name = "treeViewSymbols";
			this.treeViewSymbols.ShowNodeToolTips = true;
			this.treeViewSymbols.Size = new System.Drawing.Size(204, 368);
			this.treeViewSymbols.TabIndex = 0;
			this.treeViewSymbols.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSymbols_AfterSelect);
			this.treeViewSymbols.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSymbols_MouseDoubleClick);
			// 
			// listBoxSymbols
			// 
			this.listBoxSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxSymbols.FormattingEnabled = true;
			this.listBoxSymbols.HorizontalScrollbar = true;
			this.listBoxSymbols.Location = new System.Drawing.Point(0, 0);
			this.listBoxSymbols.Name = "listBoxSymbols";
			this.listBoxSymbols.Size = new System.Drawing.Size(406, 368);
			this.listBoxSymbols.TabIndex = 0;
			this.listBoxSymbols.SelectedIndexChanged += new System.EventHandler(this.listBoxSymbols_SelectedIndexChanged);
			this.listBoxSymbols.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxSymbols_MouseDoubleClick);
			// 
			// PreviewBox
			// 
			this.PreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PreviewBox.Location = new System.Drawing.Point(12, 6);
			this.PreviewBox.Name = "PreviewBox";
			this.PreviewBox.Size = new System.Drawing.Size(222, 128);
			this.PreviewBox.TabIndex = 20;
			this.PreviewBox.TabStop = false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(12, 140);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeViewSymbols);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.listBoxSymbols);
			this.splitContainer1.Size = new System.Drawing.Size(614, 368);
			this.splitContainer1.SplitterDistance = 204;
			this.splitContainer1.TabIndex = 21;
			// 
			// labelCount
			// 
			this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCount.Location = new System.Drawing.Point(527, 524);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(99, 13);
			this.labelCount.TabIndex = 3;
			this.labelCount.Text = "0";
			this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _f29_
			// 
			this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._f29_.Location = new System.Drawing.Point(551, 551);
			this._f29_.Name = "_f29_";
			this._f29_.Size = new System.Drawing.Size(75, 23);
			this._f29_.TabIndex = 6;
			this._f29_.Text = "~ButtonHelp";
			this._f29_.UseVisualStyleBackColor = true;
			this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// labelSymbolName
			// 
			this.labelSymbolName.AutoSize = true;
			this.labelSymbolName.Location = new System.Drawing.Point(243, 9);
			this.labelSymbolName.Name = "labelSymbolName";
			this.labelSymbolName.Size = new System.Drawing.Size(94, 13);
			this.labelSymbolName.TabIndex = 1;
			this.labelSymbolName.Text = "~DKISymbolName";
			// 
			// textBoxSymbolName
			// 
			this.textBoxSymbolName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSymbolName.Location = new System.Drawing.Point(327, 6);
			this.textBoxSymbolName.Name = "textBoxSymbolName";
			this.textBoxSymbolName.ReadOnly = true;
			this.textBoxSymbolName.Size = new System.Drawing.Size(299, 20);
			this.textBoxSymbolName.TabIndex = 2;
			// 
			// FindSymbolDialog
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(638, 586);
			this.Controls.Add(this.textBoxSymbolName);
			this.Controls.Add(this.labelSymbolName);
			this.Controls.Add(this._f29_);
			this.Controls.Add(this.labelCount);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.PreviewBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "FindSymbolDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleFindSymbol";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingHandler);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedHandler);
			this.Load += new System.EventHandler(this.FormLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// Used only by AddWords; Search splits the user's text on its own character set.
		/// </summary>
		static private char [] word_separators = new char [] {' ', ',', '.', ')', '(', ':'};
		static private char [] sub_word_separators = new char [] {'-', '*'};
		
		/// <summary>
		/// One row of the list box, also used as the key in tree_views and as the Tag of a tree
		/// leaf; ToString supplies the row text.
		/// </summary>
		private struct SymbolItem
		{
			public FTCircuit circ;
			public string display_text;
			
			public string sort_key;
			public string sym_name;
			
			public override string ToString()
			{
				return this.display_text;
			}
		}
		
		/// <summary>
		/// Orders items by sort_key using culture-sensitive string.Compare.
		/// </summary>
		private class SymbolItemComparer : IComparer <SymbolItem>
		{
			public int Compare(SymbolItem x, SymbolItem y)
			{
				return string.Compare(x.sort_key, y.sort_key);
			}
		}

		private List <FTTreeNode> symbol_trees;
		/// <summary>
		/// One list per tree, in the same order as symbol_trees.
		/// </summary>
		private List <List <SymbolItem>> lists;
		/// <summary>
		/// Maps each SymbolItem to its tree leaf for each library; FillTreeView rebuilds these
		/// maps.
		/// </summary>
		private List <Dictionary <SymbolItem, TreeNode>> tree_views;
		/// <summary>
		/// Stays null unless OK is pressed with an item selected.
		/// </summary>
		public FTCircuit result = null;
		/// <summary>
		/// Holds the original description of each circuit whose text was replaced by a translation.
		/// </summary>
		private Dictionary <FTCircuit, string> translated_descriptions = new Dictionary <FTCircuit, string>();
		private GalriVia.SmartSpell smart_spell = new GalriVia.SmartSpell();
		/// <summary>
		/// Distinct uppercase words from all items, passed to smart_spell for fuzzy matching.
		/// </summary>
		private string [] dictionary_words;
		
		/// <summary>
		/// _f115d_ holds the fuzzy-search flag, and _f1172_ and _f1171_ hold the minimized and
		/// maximized states; each is read on load and written on OK.
		/// </summary>
		public bool _f115d_;
		public bool _f1172_;
		public bool _f1171_;
		
		/// <summary>
		/// Saved window position and size; a component at or below -65535 leaves the default in
		/// place.
		/// </summary>
		public System.Drawing.Point _f116f_;
		public System.Drawing.Size _f1170_;
		private string selected_symbol;
		private string selected_library;
		private bool description_as_sym_name;
		
		private GalriVia.SharedResources.LanguageColumn translation;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.Button _f29_;
		private System.Windows.Forms.CheckBox checkBoxFuzzySearch;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.PictureBox PreviewBox;
		private System.Windows.Forms.TreeView treeViewSymbols;
		private System.Windows.Forms.ListBox listBoxSymbols;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label labelCount;
		private System.Windows.Forms.Label labelSymbolName;
		private System.Windows.Forms.TextBox textBoxSymbolName;
	}
}
