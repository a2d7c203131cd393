/*
 * A dialog that shows a circuit's objects, attributes and labels as a tree and reports the node
 * the user picks. The constructor stores the flags, turns the optional ID arrays into allow and
 * deny lookups, and builds the dotted path of the preselected text. On Load, FillTree asks the
 * project to collect references and hands the root to the recursive BuildNodes. BuildNodes passes
 * each node it creates to CheckSelection, which sets nodeToSelect and gives an ID match priority
 * over a text match. Selecting a node copies its NodeInfo into the public result fields, and
 * Select or a double click then closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace BrowseObjectsCtrl
{
	/// <summary>
	/// Dialog for browsing the project objects and attributes in a tree.
	/// </summary>
	public class BrowseAttribs : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set from the selected node's NodeInfo ID by the AfterSelect and Select handlers; Select
		/// stays disabled unless it is above 0.
		/// </summary>
		public long _f91c_;
		/// <summary>
		/// Dotted full name of the selected node; null means there is no usable selection, and then
		/// Select does not close the dialog.
		/// </summary>
		public string _f6d_;
		public string SelectedValue;

		private GalriVia.FTProject prj;
		private GalriVia.FTCircuit circ;
		private bool addComponents = false;
		private bool addConnectors = false;
		private bool addConLines = false;
		private bool addAttributes = false;
		private bool addLabels = false;
		private string selectedText = null;
		private string selectedFullText = null;
		/// <summary>
		/// -1 means no preselection; CheckSelection ignores any value below 1.
		/// </summary>
		private long preselectedID = -1;

		/// <summary>
		/// Allow-list of object IDs; only the keys are read, and null means no allow filter.
		/// </summary>
		private System.Collections.Generic.Dictionary<long, bool> filter_hash = null;
		/// <summary>
		/// Deny-list of object IDs; only the keys are read, and null means nothing is denied.
		/// </summary>
		private System.Collections.Generic.Dictionary<long, bool> filter_exhash = null;
		/// <summary>
		/// Node to highlight after the tree is built; FillTree resets it and CheckSelection sets
		/// it.
		/// </summary>
		private System.Windows.Forms.TreeNode nodeToSelect = null;
		/// <summary>
		/// Text of the collected root; CheckSelection prefixes it to the selected texts when
		/// comparing paths.
		/// </summary>
		private string rootName = "";
		private string language = null;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="project">Reference to the project.</param>
		/// <param name="ref_circuit">Circuit to be browsed.</param>
		/// <param name="d_lang">Language (standard prefix of 2 characters)</param>
		/// <param name="add_components">Flag for adding the components.</param>
		/// <param name="add_connectors">Flag for adding the connectors.</param>
		/// <param name="add_con_lines">Flag for adding the connection lines.</param>
		/// <param name="add_attributes">Flag for adding the circuit and components attributes.</param>
		/// <param name="add_labels">Flag for adding the labels.</param>
		/// <param name="selected_value">Selected text.</param>
		/// <param name="selected_ID">Selected ID. it has priority over the selected_value parameter.</param>
		/// <param name="obj_id_filter">Array of IDs. When nonnull indicates the allowed object IDs. It is possible to include 0 for root node.</param>
		/// <param name="obj_id_exfilter">Array of IDs. When nonnull indicates the denied object IDs. It is possible to include 0 for root node.</param>
		public BrowseAttribs(GalriVia.FTProject project, GalriVia.FTCircuit ref_circuit, string d_lang, bool add_components, bool add_connectors, bool add_con_lines, bool add_attributes, bool add_labels, string selected_value, long selected_ID, long[] obj_id_filter, long[] obj_id_exfilter)
		{
			prj = project;
			// A null project becomes an empty one, so the later calls on prj still have an object.
			if(prj == null) prj = new GalriVia.FTProject("");
			circ = ref_circuit;
			language = d_lang;
			addComponents = add_components;
			addConnectors = add_connectors;
			addConLines = add_con_lines;
			addAttributes = add_attributes;
			addLabels = add_labels;
			preselectedID = selected_ID;

			try
			{
				if(obj_id_filter != null)
				{
					filter_hash = new System.Collections.Generic.Dictionary<long, bool>();
					// Duplicate IDs in the array collapse into one key.
					foreach(long _id_ in obj_id_filter) filter_hash[_id_] = true;
				}

				if(obj_id_exfilter != null)
				{
					filter_exhash = new System.Collections.Generic.Dictionary<long, bool>();
					foreach(long _id_ in obj_id_exfilter) filter_exhash[_id_] = false;
				}

				if(!string.IsNullOrEmpty(selected_value))
				{
					selectedText = selected_value;
					
					// If prj.ProjectTree exists and _f20a1_ accepts the circuit, the prefix comes
					// from _f327a_, and a null result leaves selectedFullText null; otherwise the
					// circuit's own description is used. For example, a prefix "Main" with value
					// "Flow" gives "Main.Flow".
					string _circ_desc_;

					if(prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circuit))
					{
						_circ_desc_ = prj.ProjectTree._f327a_(ref_circuit);
						if(_circ_desc_ != null) selectedFullText = _circ_desc_+"."+selectedText;
					}
					else
					{
						_circ_desc_ = ref_circuit.description;
						selectedFullText = _circ_desc_+"."+selectedText;
					}
				}
			}
			catch{}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The title is chosen before TranslateControls runs, so the chosen key is the one it
			// sees.
			if(!add_attributes) this.Text = "~TitleBrowseObjects";

			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(HelpButton_Event));
		}

		/// <summary>
		/// Searches _f25b2_ in order for an entry whose var equals str and returns its translated
		/// descr; with no match or on an exception it returns str unchanged.
		/// </summary>
		private string TranslateVariable(string str)
		{
			try
			{
				foreach(GalriVia.SharedResources.TextVariable _dct_ in GalriVia.SharedResources._f25b2_)
				{
					if(_dct_.var == str) return GalriVia.SharedResources.TransProg(_dct_.descr);
				}
			}
			catch{}

			return str;
		}

        /// <summary>
        /// Returns the sorted child nodes of tree (attributes, then labels, then child objects
        /// built recursively), or null when none survive. parent_name is the dotted path these
        /// children extend.
        /// </summary>
        private TreeNode[] BuildNodes(GalriVia.FTProject._c1cd_ tree, string parent_name)
		{
            // Null collections count as empty, so a leaf with nothing returns null.
            int att_count = (tree.Attributes == null ? 0 : tree.Attributes.Count);
            int lab_count = (tree._f3296_ == null ? 0 : tree._f3296_.Count);
			int ch_count = (tree._f3297_ == null ? 0 : tree._f3297_.Count);

			if((att_count + ch_count + lab_count) > 0)
			{
                System.Collections.Generic.List<TreeNode> list = new System.Collections.Generic.List<TreeNode>(att_count + ch_count + lab_count);

                if (att_count > 0)
                {
                    // Attributes named like either FTConst name, or with _f2a1a_ set, get no node.
                    foreach (GalriVia.FTComponent.ComponentAttribute _att_ in tree.Attributes)
                        if (_att_.name != GalriVia.FTConst._f2f92_)
                            if (_att_.name != GalriVia.FTConst._f2f90_)
                                if(!_att_._f2a1a_)
                                {
                                    // The shown text is _f2a17_ when set, otherwise the name. Keys
                                    // starting with "~" use the tree's own lang first, then the
                                    // dialog language; a "%" text goes through TranslateVariable.
                                    string s = (_att_._f2a17_ != null ? _att_._f2a17_ : _att_.name);

                                    if (tree.lang != null && s.StartsWith("~"))
                                        s = GalriVia.SharedResources.TranslateTo(s, tree.lang);
                                    else
                                    if (language != null && s.StartsWith("~"))
                                        s = GalriVia.SharedResources.TranslateTo(s, language);

                                    if (s.StartsWith("%")) s = TranslateVariable(s);

                                    TreeNode tn1 = new TreeNode(s);

                                    string att_val = _att_.value;
                                    // A non-empty _f2a16_ replaces the tooltip value, with
                                    // trailing tabs trimmed; the Tag still keeps the plain value.
                                    if (!string.IsNullOrEmpty(_att_._f2a16_)) att_val = _att_._f2a16_.TrimEnd('\t');

                                    if (!string.IsNullOrEmpty(att_val))
                                        tn1.ToolTipText = GalriVia.SharedResources.TransProg("~LabelCurrentAttributeValue") + " = " + att_val;

                                    // Uses id when it is non-empty, else name: parent "Root.Pump"
                                    // with id "P1" gives "Root.Pump.P1".
                                    string att_fullname = parent_name + "." + (!(_att_.id == null || _att_.id.Length <= 0) ? _att_.id : _att_.name);
                                    tn1.Tag = new NodeInfo(_att_.ID, att_fullname, _att_.value);

                                    CheckSelection(tn1, att_fullname, null);

                                    list.Add(tn1);
                                }
                }

                if (lab_count > 0)
                {
                    // Empty labels are skipped; each shown label carries the ID of the object it
                    // belongs to.
                    foreach (GalriVia.FTProject._s3c_ _lab_ in tree._f3296_)
                        if (!string.IsNullOrEmpty(_lab_.label))
                        {
                            TreeNode tn1 = new TreeNode(_lab_.label + " " + _lab_.interval);

                            string att_fullname = parent_name + "." + _lab_.label;
                            tn1.Tag = new NodeInfo(tree.ID, att_fullname, _lab_.label);

                            CheckSelection(tn1, att_fullname, null);

                            list.Add(tn1);
                        }
                }

                if (ch_count > 0)
                {
                    foreach (GalriVia.FTProject._c1cd_ _ch_ in tree._f3297_)
                    {
                        string s = _ch_.text;

                        if (!string.IsNullOrEmpty(s))
                        {
                            // Displayed text is _f2105_ when set, else text; s is kept for paths.
                            string sk = (!string.IsNullOrEmpty(_ch_._f2105_) ? _ch_._f2105_ : s);

                            string att_fullname = parent_name + "." + s;

							// A non-empty parent_text replaces the parent prefix in the full name.
							if(!string.IsNullOrEmpty(_ch_.parent_text)) att_fullname = _ch_.parent_text + "." + s;

                            if (!string.IsNullOrEmpty(_ch_.location))
                            {
                                // Tabs in the location become "; ", so "A\tB" is shown as "  [A;
                                // B]"; it also goes into parent_text1, which CheckSelection
                                // matches too.
                                string location = "  [" + _ch_.location.Replace("\t", "; ") + "]";
                                s += location;
                                sk += location;
                            }

                            string parent_text1 = parent_name + "." + s;

                            // Children are built, and pass through CheckSelection, before this
                            // node's own filter test.
                            TreeNode[] chs = BuildNodes(_ch_, att_fullname);

                            TreeNode tn1;

                            if (chs != null) tn1 = new TreeNode(sk, chs);
                            else tn1 = new TreeNode(sk);

                            // Allowed when there is no allow-list, when the ID is listed, or when
                            // the ID is below 1 and the node has children; a denied ID is then
                            // dropped. With allow-list {5}, a node with ID 0 and children stays,
                            // while ID 7 is dropped.
                            if (filter_hash == null || (_ch_.ID < 1 && chs != null) || filter_hash.ContainsKey(_ch_.ID))
                                if (filter_exhash == null || !filter_exhash.ContainsKey(_ch_.ID))
                                {
									tn1.ToolTipText = _ch_._f39f_;

									// Objects with labels get ID 0, which keeps Select disabled
									// for them; the name gets the FTConst._f2f84_ suffix.
									if(_ch_._f3296_ != null && _ch_._f3296_.Count > 0) tn1.Tag = new NodeInfo(0, att_fullname+GalriVia.FTConst._f2f84_, _ch_.text);
									else tn1.Tag = new NodeInfo(_ch_.ID, att_fullname+GalriVia.FTConst._f2f84_, _ch_.text);

                                    CheckSelection(tn1, att_fullname, parent_text1);

                                    list.Add(tn1);
                                }
                        }
                    }
                }


                if (list.Count > 0)
                {
                    TreeNode[] res_ = list.ToArray();

                    try
                    {
                        // Exceptions from the sort are ignored, and the array is returned in
                        // whatever order it holds.
                        Array.Sort(res_, new NodeComparer());
                    }
                    catch
                    {
                    }
                    
                    return res_;
                }
			}

			return null;
		}

		/// <summary>
		/// Matches either path against rootName plus "." plus the selected full or short text: with
		/// rootName "Project" and selectedText "Pump", "Project.Pump" matches. Without a
		/// preselected ID the last text match wins; with one, only the first text match is kept. An
		/// ID match replaces a text match, and a node matching both always wins.
		/// </summary>
		private void CheckSelection(TreeNode node, string fullName, string parentText)
		{
			bool sel_node = false;

			if(selectedFullText != null && fullName == rootName+"."+selectedFullText) sel_node = true;
			else
			if(selectedText != null && fullName == rootName+"."+selectedText) sel_node = true;
			else
			if(parentText != null && selectedFullText != null && parentText == rootName+"."+selectedFullText) sel_node = true;
			else
			if(parentText != null && selectedText != null && parentText == rootName+"."+selectedText) sel_node = true;

			if(sel_node)
			{
				if(preselectedID < 1 || nodeToSelect == null) nodeToSelect = node;
			}

			if(preselectedID > 0 && node.Tag != null && (node.Tag is NodeInfo) && ((NodeInfo)node.Tag).ID == preselectedID)
			{
				if(nodeToSelect == null || ((NodeInfo)nodeToSelect.Tag).ID != preselectedID || sel_node)
				{
					nodeToSelect = node;
				}
			}
		}

		/// <summary>
		/// Collect project attributes in a tree
		/// </summary>
		private void FillTree(GalriVia.FTProject project, bool add_components, bool add_connectors, bool add_con_lines, bool add_attributes)
		{
			treeObjects.SuspendLayout();
			treeObjects.Nodes.Clear();

            GalriVia.FTProject._c1cd_ rootRef;
            GalriVia.FTObject._c127_ references;

            // The flags decide which object kinds the project collects; labels come from the
            // field, not a parameter.
            project.CollectReferences(circ, out rootRef, out references, add_components, add_connectors, add_con_lines, add_attributes, false, addLabels, true);

            if (rootRef.text != null)
            {
                // rootName must be set before BuildNodes, since CheckSelection compares against
                // it.
                rootName = rootRef.text;

                string Root_str = rootName;

                nodeToSelect = null;

                TreeNode[] chs = BuildNodes(rootRef, Root_str);

                if (chs != null)
                {
                    // The root node has no Tag, so selecting it clears the result and disables
                    // Select.
                    TreeNode Root = new TreeNode(Root_str, chs);

                    treeObjects.Nodes.Add(Root);

                    treeObjects.Nodes[0].Expand();

                    // Setting SelectedNode raises AfterSelect, which fills the result fields and
                    // the Select state.
                    if (nodeToSelect != null) treeObjects.SelectedNode = nodeToSelect;

                    Show();
                }
                else
                    this.Hide();
            }
            else
                this.Hide();

			treeObjects.ResumeLayout();
		}

		private void FindAttribsForm_Load(object sender, System.EventArgs e)
		{
			FillTree(this.prj, addComponents, addConnectors, addConLines, addAttributes);
			// With an empty tree Select stays off, so Enter and double click do nothing.
			if(treeObjects.Nodes.Count < 1) buttonSelect.Enabled = false;
		}

		/// <summary>
		/// Also handles double clicks. Nodes with children never close the dialog, and the Enabled
		/// check stops a double click from getting past a disabled button.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if(treeObjects.SelectedNode != null && treeObjects.SelectedNode.Nodes.Count > 0) return;

			if(!buttonSelect.Enabled) return;

			if(treeObjects.SelectedNode == null) return;

			try
			{
				NodeInfo _att_ = (NodeInfo)treeObjects.SelectedNode.Tag;

				_f91c_ = _att_.ID;
				_f6d_ = _att_.name;
				SelectedValue = _att_.value;
			}
			catch
			{
				_f6d_ = null;
			}

			if(_f6d_ != null)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
		}

		private void treeObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if(treeObjects.SelectedNode.Tag != null)
				{
					NodeInfo _att_ = (NodeInfo)treeObjects.SelectedNode.Tag;

					_f91c_ = _att_.ID;
					_f6d_ = _att_.name;
					SelectedValue = _att_.value;
				}
				else
				{
					_f6d_ = null;
				}
			}
			catch
			{
				_f6d_ = null;
			}

			// Only a named node with an ID above 0 can be chosen.
			buttonSelect.Enabled = (_f6d_ != null && _f91c_ > 0);
		}

		private void ButtonHelp_Click(object sender, System.EventArgs e)
		{
			GalriVia.SharedResources.OpenHelp(this, "dialog-attrib-tree");
		}

		private void HelpButton_Event(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the default help request and opens the same topic as the help button.
			e.Cancel = true;
			ButtonHelp_Click(sender, new EventArgs());
		}

        /// <summary>
        /// Comparer object for browse form sort
        /// </summary>
		public class NodeComparer : System.Collections.IComparer
		{
			/// <summary>
			/// Compares node texts after _f2fb6_ is applied to both, using string.Compare with the
			/// current culture.
			/// </summary>
			int System.Collections.IComparer.Compare(Object x, Object y)
			{
				string _kx_ = ((TreeNode) x).Text;
				string _ky_ = ((TreeNode) y).Text;

                _kx_ = GalriVia.FTCompare._f2fb6_(_kx_);
                _ky_ = GalriVia.FTCompare._f2fb6_(_ky_);

				return string.Compare(_kx_, _ky_);
			}
		}

		/// <summary>
		/// Stored in each node's Tag: object ID, dotted full name, and the value reported as
		/// SelectedValue.
		/// </summary>
		private class NodeInfo
		{
			public long ID = -1;
			public string name;
			public string value;

			public NodeInfo(long _ID, string _name, string _value)
			{
				ID = _ID;
				name = _name;
				value = _value;
			}
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.TreeView treeObjects;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button buttonHelp;

		/// <summary>
		/// The "Project" node added here is removed by FillTree on Load.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Project");
            this.treeObjects = new System.Windows.Forms.TreeView();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeObjects
            // 
            this.treeObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeObjects.Location = new System.Drawing.Point(0, 0);
            this.treeObjects.Name = "treeObjects";
            treeNode1.Name = "Root";
            treeNode1.Text = "Project";
            this.treeObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeObjects.ShowNodeToolTips = true;
            this.treeObjects.Size = new System.Drawing.Size(418, 293);
            this.treeObjects.TabIndex = 1;
            this.treeObjects.DoubleClick += new System.EventHandler(this.buttonSelect_Click);
            this.treeObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeObjects_AfterSelect);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSelect.Location = new System.Drawing.Point(159, 311);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(85, 23);
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "~ButtonSelect";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(250, 311);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(331, 311);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 29;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // BrowseAttribs
            // 
            this.AcceptButton = this.buttonSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(418, 346);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.treeObjects);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "BrowseAttribs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleBrowseAttributes";
            this.Load += new System.EventHandler(this.FindAttribsForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
