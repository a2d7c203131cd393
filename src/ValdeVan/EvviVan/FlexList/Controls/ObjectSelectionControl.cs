/*
 * A WinForms user control edits the object selection tree of a FlexListDefinition. Each
 * FlexListObjectSelection becomes a tree node whose Tag is an ObjectSelector pairing the selection
 * with the collection that holds it, so the add and remove buttons know which collection to
 * change. Setting ListDefinition or FlexListObject, the definition's ObjectSelectionChanged event,
 * and OnLoad all run UpdateView. It syncs the list mode combo box, rebuilds the tree while keeping
 * the selected node, then refreshes the buttons and the filter criteria panel. Neither button
 * handler calls UpdateView itself. UpdateView does nothing until OnLoad sets m_IsInitialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValdeVan.Common;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// <see cref="T:ValdeVan.EvviVan.FlexList.Controls.ObjectSelectionControl"/> displays the <see cref="FlexListDefinition.ObjectSelection"/>
    /// of the set <see cref="P:ValdeVan.EvviVan.FlexList.Controls.ObjectSelectionControl.ListDefinition"/> in a tree view
    /// and allows to add or remove some from a list of possible <see cref="FlexListObjectClass"/>es.
    /// </summary>
    public class ObjectSelectionControl : UserControl
    {
        const int DIFF_FILTER_AND_TREE_HEIGHT = 9;

        /// <summary>
        /// Stays false until OnLoad; while false, UpdateView returns at once, so property sets made
        /// before the control is loaded do not build the view.
        /// </summary>
        bool m_IsInitialized = false;

        #region ListDefinition

        FlexListDefinition m_ListDefinition = null;
        /// <summary>
        /// A reference to a <see cref="FlexListDefinition"/>.
        /// </summary>
        public FlexListDefinition ListDefinition
        {
            get
            {
                return m_ListDefinition;
            }
            set
            {
                // Unsubscribes from the previous definition before replacing it, so a definition
                // that was swapped out no longer triggers refreshes here. Dispose sets null
                // through this setter for the same reason.
                if (m_ListDefinition != null)
                    m_ListDefinition.ObjectSelectionChanged -= new EventHandler(m_ListDefinition_ObjectSelectionChanged);

                m_ListDefinition = value;

                if (value != null)
                    m_ListDefinition.ObjectSelectionChanged += new EventHandler(m_ListDefinition_ObjectSelectionChanged);

                // Before OnLoad this returns immediately; the first real refresh then happens in
                // OnLoad.
                UpdateView();
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// A reference to an <see cref="IFlexListObject"/>. Can be NULL reference.
        /// </summary>
        private IFlexListObject m_Selection = null;
        /// <summary>
        /// The object whose supported sub classes feed the add dialog and whose data labels the
        /// tree nodes; with null, the class list stays empty and Add is disabled.
        /// </summary>
        public IFlexListObject FlexListObject
        {
            get { return m_Selection; }
            set
            {
                m_Selection = value;
                // The filter criteria editor gets the same object before the refresh, so both
                // views work on one object.
                this.m_filterCriteriaControl.FlexListObject = value;

                this.UpdateView();
            }
        }
        #endregion

        /// <summary>
        /// True only while UpdateView runs, so comboBoxListMode_SelectedIndexChanged ignores index
        /// changes made by UpdateView_Mode and does not write SideBySide back into the definition.
        /// </summary>
        private bool m_isSetting = false;
        /// <summary>
        /// A list of all possible <see cref="FlexListObjectClass" /> object classes for the children of the selected node.
        /// </summary>
        private List<FlexListObjectClass> m_AllPossibleObjectClassesForChildRenList = null;

        private IContainer components = null;
        private SmoothTreeView treeViewSelectedObjects;
        private GroupBox groupBoxFilterCriteria;
        private Label label2;
        private Button buttonAddObject;
        private Button buttonRemoveObject;
        private ComboBox comboBoxListMode;
        private Label label3;
        private Panel panelMain;
        private FilterCriteriaControl m_filterCriteriaControl;
        private Label labelNoPathSelected;

        #region ctor

        /// <summary>
        /// <see cref="T:ValdeVan.EvviVan.FlexList.Controls.ObjectSelectionControl"/> displays the <see cref="FlexListDefinition.ObjectSelection"/>
        /// of the set <see cref="P:ValdeVan.EvviVan.FlexList.Controls.ObjectSelectionControl.ListDefinition"/> in a tree view
        /// and allows to add or remove some from a list of possible <see cref="FlexListObjectClass"/>es.
        /// </summary>
        public ObjectSelectionControl()
        {
            // The order matters. Controls must exist before TranslateControls walks them, and the
            // combo items are added afterwards because they are translated one by one with
            // TransProg.
            InitializeComponent();

            SharedResources.TranslateControls(this);

            InitializeControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Going through the property setter unsubscribes the ObjectSelectionChanged
                // handler from the definition.
                ListDefinition = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeControls()
        {
            try
            {
                // Item order is meaningful: index 0 means SideBySide false and index 1 means true,
                // both in UpdateView_Mode and in the combo handler.
                comboBoxListMode.Items.Add(SharedResources.TransProg("~BelowEachOther"));
                comboBoxListMode.Items.Add(SharedResources.TransProg("~NextToEachOther"));
                // This raises SelectedIndexChanged, but the handler returns because no
                // ListDefinition is set during construction.
                comboBoxListMode.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Updates the view.
        /// </summary>
        public void UpdateView()
        {
            // Skips work before the first load and after disposal, when the child controls cannot
            // be used.
            if (IsDisposed || !m_IsInitialized)
                return;

            try
            {
                m_isSetting = true;

                // The tree must be rebuilt before the selection-dependent step, because
                // UpdateViewAfterNodeSelectionChanged reads the tree's selected node.
                UpdateView_Mode();   // update list mode without raising the ListMode change event

                PopulateTreeView();     // tree view is populated incl. expansion and node selection

                UpdateViewAfterNodeSelectionChanged();   // enable/disable buttons, change filter criterion control, update title

            }
            catch (Exception)
            {
            }
            // Reset after the try/catch, so an exception in any step still leaves the combo
            // handler active again.
            m_isSetting = false;
        }

        private void UpdateView_Mode()
        {
            // A missing definition counts as not side by side and selects index 0.
            if (this.ListDefinition != null && this.ListDefinition.SideBySide)
                this.comboBoxListMode.SelectedIndex = 1;
            else
                this.comboBoxListMode.SelectedIndex = 0;
        }

        #region treeViewSelectedObjectCommand

        /// <summary>
        /// Populates the tree view.
        /// This method preserves the selected node as well as the expansion state,
        /// so a view refresh is not disrupting. 
        /// </summary>
        private void PopulateTreeView()
        {
            try
            {
                // Suspends redrawing while nodes are cleared and re-added. EndUpdate sits outside
                // the try, so it runs even if a step throws.
                this.treeViewSelectedObjects.BeginUpdate();

                // save selected node (checking just object references will automatically work via function Equals)
                ObjectSelector previouslySelectedNode = GetSelectedObjectSelection();

                // The expansion state is taken before FillTreeView clears the nodes. Tags are the
                // keys, and the first node with a given Tag wins.
                Dictionary<object, bool> currentTreeNodeExpansionState = CollectTreeViewExpansionState();

                FillTreeView();

                // Runs after FillTreeView, which has already expanded every node. Because
                // restoring only calls Expand, nodes never end up collapsed here.
                RestoreTreeViewExpansionState(currentTreeNodeExpansionState);

                // restore selected node
                RestoreTreeViewSelectedNode(previouslySelectedNode);
            }
            catch (Exception)
            {
            }


            this.treeViewSelectedObjects.EndUpdate();
        }

        private Dictionary<object, bool> CollectTreeViewExpansionState()
        {
            Dictionary<object, bool> expansionState = new Dictionary<object, bool>();

            foreach (TreeNode node in Collect(this.treeViewSelectedObjects.Nodes))
                if (!expansionState.ContainsKey(node.Tag))
                    expansionState.Add(node.Tag, node.IsExpanded);

            return expansionState;
        }

        /// <summary>
        /// The dictionary is empty when the tree had no nodes before the refresh; in that case the
        /// whole new tree is expanded.
        /// </summary>
        private void RestoreTreeViewExpansionState(Dictionary<object, bool> currentTreeNodeExpansionState)
        {
            try
            {
                foreach (TreeNode node in Collect(this.treeViewSelectedObjects.Nodes))
                    if (currentTreeNodeExpansionState.ContainsKey(node.Tag) && currentTreeNodeExpansionState[node.Tag])
                        node.Expand();

                // expand all if no node is expanded (this concerns the initialization when nothing is selected and nothing can be filtered)
                if (currentTreeNodeExpansionState.Count == 0)
                    this.treeViewSelectedObjects.ExpandAll();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matching uses ObjectSelector.Equals, which compares the wrapped selection and its parent
        /// collection by reference. A freshly created wrapper around the same selection in the same
        /// collection therefore finds its node again after the rebuild.
        /// </summary>
        private void RestoreTreeViewSelectedNode(ObjectSelector previouslySelectedNode)
        {
            if (previouslySelectedNode != null)
            {
                foreach (TreeNode node in Collect(this.treeViewSelectedObjects.Nodes))
                    if (node.Tag != null && previouslySelectedNode.Equals(node.Tag as ObjectSelector))
                    {
                        // Setting SelectedNode raises AfterSelect, which refreshes the buttons and
                        // the filter panel for the restored node.
                        this.treeViewSelectedObjects.SelectedNode = node;
                        break;
                    }
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding each parent before its children. For root A with
        /// children B and C, where B has child D, the order is A, B, D, C.
        /// </summary>
        private IEnumerable<TreeNode> Collect(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Collect(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// Pupulates the tree view (call <see cref="UpdateView"/> instead of this method
        /// prevents disturbing effects).
        /// </summary>
        private void FillTreeView()
        {
            try
            {
                // The old nodes are removed first. Top-level nodes receive
                // ListDefinition.ObjectSelection as their parent collection, so Remove can take
                // them out of the definition directly.
                this.treeViewSelectedObjects.Nodes.Clear();

                if (this.ListDefinition != null && this.ListDefinition.ObjectSelection.Count > 0)
                {
                    foreach (FlexListObjectSelection selection in this.ListDefinition.ObjectSelection)
                        AddChildNode(this.treeViewSelectedObjects.Nodes, ListDefinition.ObjectSelection, selection);     // wow, also recursive

                    // Expansion happens only when there was at least one selection to show.
                    this.treeViewSelectedObjects.ExpandAll();
                }
            }
            catch (Exception)
            {
            }
        }

        // should be recursive
        private void AddChildNode(TreeNodeCollection rootNodes, ICollection<FlexListObjectSelection> parentCollection,
                                                                        FlexListObjectSelection selection)
        {
            // Each level recurses into SubSelections and passes that collection as the parent, so
            // every node's Tag knows the exact collection it must be removed from. Recursion depth
            // equals the nesting depth.
            string nodeTitle = GetLabelForTreeNode(selection);

            TreeNode node = rootNodes.Add(nodeTitle);

            node.Tag = new ObjectSelector(parentCollection, selection);

            foreach (FlexListObjectSelection childRen in selection.SubSelections)
                AddChildNode(node.Nodes, selection.SubSelections, childRen);
        }

        /// <summary>
        /// Updates the view after the node selection changed inside the tree view.
        /// </summary>
        private void UpdateViewAfterNodeSelectionChanged()
        {
            try
            {
                // The class list is refilled first, because the Add button's enabled state depends
                // on whether any child class is possible.
                FillObjectClassList();

                if (this.m_AllPossibleObjectClassesForChildRenList.Count == 0)
                    this.buttonAddObject.Enabled = false;
                else
                    this.buttonAddObject.Enabled = true;

                // Remove is enabled for any selected node, including top-level ones, because
                // top-level nodes hold ListDefinition.ObjectSelection as their parent.
                if (this.treeViewSelectedObjects.SelectedNode != null)
                    this.buttonRemoveObject.Enabled = true;
                else
                    this.buttonRemoveObject.Enabled = false;

                ObjectSelector oldSelection = GetSelectedObjectSelection();

                if (oldSelection != null)
                {
                    this.m_filterCriteriaControl.ObjectSelection = oldSelection.Selection;

                    // The title is rebuilt only when the group box's Tag holds a key. The result
                    // is that key's translation followed by the node text in parentheses, for
                    // example the key's text plus " (Order)" when the node reads "Order".
                    if (this.groupBoxFilterCriteria.Tag != null)
                    {
                        this.groupBoxFilterCriteria.Text = SharedResources.TransProg(groupBoxFilterCriteria.Tag as string);
                        this.groupBoxFilterCriteria.Text += " (" + this.treeViewSelectedObjects.SelectedNode.Text + ")";
                    }

                    // The hint label and the group box share the same location, so exactly one of
                    // them is made visible in each branch.
                    this.labelNoPathSelected.Visible = false;
                    this.groupBoxFilterCriteria.Visible = true;
                }
                else
                {
                    this.m_filterCriteriaControl.ObjectSelection = null;
                    this.groupBoxFilterCriteria.Visible = false;

                    // The hint to select a node is shown only when the tree has nodes but none is
                    // selected; an empty tree shows neither the hint nor the filter panel.
                    if (this.treeViewSelectedObjects.Nodes.Count > 0)
                        this.labelNoPathSelected.Visible = true;
                    else
                        this.labelNoPathSelected.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void FillObjectClassList()
        {
            try
            {
                // The existing list instance is cleared rather than replaced, so repeated
                // refreshes reuse one list object.
                if (this.m_AllPossibleObjectClassesForChildRenList == null) // since all possible object class
                    this.m_AllPossibleObjectClassesForChildRenList = new List<FlexListObjectClass>();
                else                                                        // empty collections are clear on refresh
                    this.m_AllPossibleObjectClassesForChildRenList.Clear();

                if (m_Selection != null)
                {
                    ObjectSelector selection = GetSelectedObjectSelection();

                    // With no selected node, or a node whose class name is empty, the classes come
                    // from FlexListObject itself, that is, top-level choices. Otherwise they are
                    // the sub classes of a dummy object built for the node's class.
                    string selectedNodeName = selection != null ? selection.Selection.ObjectClass : "";

                    if (string.IsNullOrEmpty(selectedNodeName))
                        this.m_AllPossibleObjectClassesForChildRenList.AddRange(m_Selection.GetSupportedSubClasses());
                    else
                    {
                        IFlexListObject retFlexListObject = m_Selection.GetDummyObjectFor(new FlexListObjectClassQuery(selectedNodeName));

                        // When no dummy object can be created for the class, the list stays empty
                        // and Add is disabled.
                        if (retFlexListObject != null)
                            this.m_AllPossibleObjectClassesForChildRenList.AddRange(retFlexListObject.GetSupportedSubClasses());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            // The flag is set before the call, so this UpdateView is the first one that actually
            // builds the view, now that the control is loaded.
            m_IsInitialized = true;
            UpdateView();
            base.OnLoad(e);
        }

        /// <summary>
        /// Raised by the current definition, since the ListDefinition setter attaches this handler
        /// only to that definition.
        /// </summary>
        void m_ListDefinition_ObjectSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateView();
        }

        private void buttonAddObject_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is still null only if no refresh has run yet; filling it here keeps the
                // dialog from receiving null.
                if (this.m_AllPossibleObjectClassesForChildRenList == null)
                    FillObjectClassList();

                using (ObjectClassSelectionDialog dlg = new ObjectClassSelectionDialog(this.m_AllPossibleObjectClassesForChildRenList))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ObjectSelector selection = GetSelectedObjectSelection();

                        FlexListObjectClass retClass = dlg.SelectedClass;

                        // With nothing selected, the new class becomes a top-level selection of
                        // the definition; otherwise it becomes a sub selection of the selected
                        // node. In both cases it is stored by class Name. Nothing is added without
                        // a definition.
                        if (this.ListDefinition != null)
                            if (selection == null)
                                ListDefinition.ObjectSelection.Add(new FlexListObjectSelection(retClass.Name));
                            else
                                selection.Selection.SubSelections.Add(new FlexListObjectSelection(retClass.Name));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void buttonRemoveObject_Click(object sender, EventArgs e)
        {
            try
            {
                ObjectSelector selection = GetSelectedObjectSelection();

                // Removes the selection from the collection recorded when its node was built. Its
                // own SubSelections belong to it and go along with it.
                if (selection != null)
                    if (selection.ParentCollection != null)
                        selection.ParentCollection.Remove(selection.Selection);
            }
            catch (Exception)
            {
            }
        }

        private void comboBoxListMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ListDefinition == null)
                return;

            // Index changes made by UpdateView itself are not written back into the definition.
            if (m_isSetting)
                return;

            try
            {
                // Index 0 means the objects are listed below each other; any other index means
                // side by side.
                if (this.comboBoxListMode.SelectedIndex == 0)
                    m_ListDefinition.SideBySide = false;
                else
                    m_ListDefinition.SideBySide = true;

            }
            catch (Exception)
            {
            }
        }

        private void treeViewSelectedObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.UpdateViewAfterNodeSelectionChanged();
            }
            catch (Exception)
            {
            }
        }

        private void treeViewSelectedObjects_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                TreeViewHitTestInfo hit = this.treeViewSelectedObjects.HitTest(e.Location);

                // A release over empty tree space, or to the right of a node's label, clears the
                // selection. The panel is refreshed directly here so the top-level class list and
                // hint label appear.
                if (hit.Location == TreeViewHitTestLocations.None ||
                    hit.Location == TreeViewHitTestLocations.RightOfLabel)
                {
                    this.treeViewSelectedObjects.SelectedNode = null;
                    this.UpdateViewAfterNodeSelectionChanged();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region HelperFunction

        /// <summary>
        /// Returns null when no node is selected or its Tag is not an ObjectSelector; callers treat
        /// null as the top level.
        /// </summary>
        private ObjectSelector GetSelectedObjectSelection()
        {
            try
            {
                TreeNode node = this.treeViewSelectedObjects.SelectedNode;

                if (node != null && node.Tag != null)
                    return (node.Tag as ObjectSelector);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Translates the name of object and appends info string about filtering.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns/>
        private string GetLabelForTreeNode(FlexListObjectSelection selection)
        {
            if (selection == null)
                return "";

            try
            {
                // The name comes from the abstract selection result, requested with toFilter
                // false. When the selection has a filter, the " ~Suffix_Filtered" key is appended
                // before translation so that TransProg handles both parts.
                ValdeVan.Common.ITree<FlexListObjectClass> dataForOS = selection.CreateAbstractSelectionResult(FlexListObject, /*toFilter*/false);
                string objectName = dataForOS.Data.DisplayName;
                objectName += selection.Filter != null ? " ~Suffix_Filtered" : "";
                string retStr = SharedResources.TransProg(objectName, true);
                return retStr;
            }
            catch (Exception)
            {
            }

            // A null selection or any failure yields an empty label rather than an exception, so
            // the rebuild continues with an unnamed node.
            return "";
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The layout is created here. The ~-prefixed texts are the keys that
        /// SharedResources.TranslateControls processes in the constructor, and the filter group box
        /// starts hidden until a node is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxFilterCriteria = new GroupBox();
            this.m_filterCriteriaControl = new FilterCriteriaControl();
            this.label2 = new Label();
            this.buttonAddObject = new Button();
            this.buttonRemoveObject = new Button();
            this.comboBoxListMode = new ComboBox();
            this.label3 = new Label();
            this.panelMain = new Panel();
            this.labelNoPathSelected = new Label();
            this.treeViewSelectedObjects = new SmoothTreeView();
            this.groupBoxFilterCriteria.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFilterCriteria
            // 
            this.groupBoxFilterCriteria.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxFilterCriteria.AutoSize = true;
            this.groupBoxFilterCriteria.Controls.Add(this.m_filterCriteriaControl);
            this.groupBoxFilterCriteria.Location = new Point(6, 132);
            this.groupBoxFilterCriteria.Name = "groupBoxFilterCriteria";
            this.groupBoxFilterCriteria.Size = new Size(541, 165);
            this.groupBoxFilterCriteria.TabIndex = 2;
            this.groupBoxFilterCriteria.TabStop = false;
            this.groupBoxFilterCriteria.Text = "~FilterCriteria";
            this.groupBoxFilterCriteria.Visible = false;
            // 
            // m_filterCriteriaControl
            // 
            this.m_filterCriteriaControl.Dock = DockStyle.Fill;
            this.m_filterCriteriaControl.Location = new Point(3, 16);
            this.m_filterCriteriaControl.MinimumSize = new Size(200, 100);
            this.m_filterCriteriaControl.Name = "m_filterCriteriaControl";
            this.m_filterCriteriaControl.ObjectSelection = null;
            this.m_filterCriteriaControl.Size = new Size(535, 146);
            this.m_filterCriteriaControl.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(92, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "~SelectedObjects";
            // 
            // buttonAddObject
            // 
            this.buttonAddObject.Location = new Point(432, 30);
            this.buttonAddObject.Name = "buttonAddObject";
            this.buttonAddObject.Size = new Size(99, 23);
            this.buttonAddObject.TabIndex = 4;
            this.buttonAddObject.Text = "~ButtonAdd";
            this.buttonAddObject.UseVisualStyleBackColor = true;
            this.buttonAddObject.Click += new EventHandler(this.buttonAddObject_Click);
            // 
            // buttonRemoveObject
            // 
            this.buttonRemoveObject.Enabled = false;
            this.buttonRemoveObject.Location = new Point(432, 59);
            this.buttonRemoveObject.Name = "buttonRemoveObject";
            this.buttonRemoveObject.Size = new Size(99, 23);
            this.buttonRemoveObject.TabIndex = 5;
            this.buttonRemoveObject.Text = "~ButtonRemove";
            this.buttonRemoveObject.UseVisualStyleBackColor = true;
            this.buttonRemoveObject.Click += new EventHandler(this.buttonRemoveObject_Click);
            // 
            // comboBoxListMode
            // 
            this.comboBoxListMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxListMode.FormattingEnabled = true;
            this.comboBoxListMode.Location = new Point(285, 3);
            this.comboBoxListMode.Name = "comboBoxListMode";
            this.comboBoxListMode.Size = new Size(141, 21);
            this.comboBoxListMode.TabIndex = 6;
            this.comboBoxListMode.SelectedIndexChanged += new EventHandler(this.comboBoxListMode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new Point(146, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(129, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "~ListMode";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelNoPathSelected);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.comboBoxListMode);
            this.panelMain.Controls.Add(this.treeViewSelectedObjects);
            this.panelMain.Controls.Add(this.groupBoxFilterCriteria);
            this.panelMain.Controls.Add(this.buttonRemoveObject);
            this.panelMain.Controls.Add(this.buttonAddObject);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(550, 300);
            this.panelMain.TabIndex = 8;
            // 
            // labelNoPathSelected
            // 
            this.labelNoPathSelected.Location = new Point(12, 132);
            this.labelNoPathSelected.Name = "labelNoPathSelected";
            this.labelNoPathSelected.Size = new Size(402, 32);
            this.labelNoPathSelected.TabIndex = 8;
            this.labelNoPathSelected.Text = "~MessageSelectNodeToSetFilterCriteria";
            // 
            // treeViewSelectedObjects
            // 
            this.treeViewSelectedObjects.HideSelection = false;
            this.treeViewSelectedObjects.Location = new Point(6, 30);
            this.treeViewSelectedObjects.Name = "treeViewSelectedObjects";
            this.treeViewSelectedObjects.Size = new Size(420, 96);
            this.treeViewSelectedObjects.TabIndex = 1;
            this.treeViewSelectedObjects.AfterSelect += new TreeViewEventHandler(this.treeViewSelectedObjects_AfterSelect);
            this.treeViewSelectedObjects.MouseUp += new MouseEventHandler(this.treeViewSelectedObjects_MouseUp);
            // 
            // ObjectSelectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.MinimumSize = new Size(550, 300);
            this.Name = "ObjectSelectionControl";
            this.Size = new Size(550, 300);
            this.groupBoxFilterCriteria.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        ///<summary>
        /// As the name suggests stores a reference to the selection and its parent collection.
        ///</summary>
        private class ObjectSelector : IEquatable<ObjectSelector>
        {
            // the containing collection
            public ICollection<FlexListObjectSelection> ParentCollection { get; set; }

            // the selection
            public FlexListObjectSelection Selection { get; set; }

            /// <summary>
            /// Holds references only; the wrapped selection and collection are not copied.
            /// </summary>
            public ObjectSelector(ICollection<FlexListObjectSelection> parentCollection, FlexListObjectSelection selection)
            {
                ParentCollection = parentCollection;
                Selection = selection;
            }

            /// <summary>
            /// Determines whether the specified <see cref="ObjectSelector"/> is equal to this instance.
            /// </summary>
            /// <param name="otherData">The <see cref="ObjectSelector"/> to compare with this instance.</param>
            /// <returns>
            ///   <c>true</c> if the specified <see cref="ObjectSelector"/> is equal to this instance; otherwise, <c>false</c>.
            /// </returns>
            public bool Equals(ObjectSelector otherData)
            {
                // A null argument is never equal, so nodes with a Tag that is not an
                // ObjectSelector are skipped during selection restore.
                if (object.ReferenceEquals(null, otherData))
                    return false;

                if (object.ReferenceEquals(this, otherData))
                    return true;

                // Both references must match: the same selection object found under a different
                // collection counts as a different node.
                if (!object.ReferenceEquals(this.ParentCollection, otherData.ParentCollection))
                    return false;

                if (!object.ReferenceEquals(this.Selection, otherData.Selection))
                    return false;

                return true;
            }
        }
    }
}
