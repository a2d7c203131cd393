/*
 * Shows an FTProject as a Windows Forms tree and keeps the user's place in it across rebuilds.
 * UpdateProjectTree turns the project's FTTreeNode hierarchy into TreeNodes through the recursive
 * CreateTreeNodes, tagging each node it creates with the project, folder or circuit it shows, and
 * replaces the displayed tree only when FTCompare reports a difference. Before a rebuild it
 * records the tags of the selected and top nodes and of every collapsed node, and afterwards
 * restores them by searching the new tree by tag or, for circuits, by file name. The selection
 * properties and methods work through the same Tag values, and the enumerator yields every node
 * depth-first, which the rebuild uses for its expand-state bookkeeping. An image list passed to
 * _f18dd_ takes effect only on the next UpdateProjectTree.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GalriVia;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// TreeView control for project Tree 
/// </summary>
namespace EvviVan
{
    /// <summary>
    /// Enumerating the control with foreach walks all nodes at every depth, not just the top level
    /// that Nodes exposes.
    /// </summary>
    public class _caf_ : TreeView, IEnumerable
    {
        /// <summary>
        /// Windows message number for a horizontal mouse wheel turn.
        /// </summary>
        private const int WM_MOUSEHWHEEL = 0x020E;

        /// <summary>
        /// Held here and copied to ImageList only inside UpdateProjectTree; while it is null, no
        /// icon indices are set on the nodes that are built.
        /// </summary>
        private ImageList storedImageList;

        /// <summary>
        /// Marks horizontal mouse wheel messages as handled
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so only the reported result changes for this message
            // and every other message keeps the default result.
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEHWHEEL)
                m.Result = new IntPtr(1);
        }

        /// <summary>
        /// sets ImageList
        /// </summary>
        /// <param name="imgage_list"></param>
        public void _f18dd_(ImageList imgage_list)
        {
            // Nothing is redrawn here; the list is used by the next UpdateProjectTree call.
            storedImageList = imgage_list;
        }

        private void AddNodesRecursive(TreeNode tree, List<TreeNode> list)
        {
            // Pre-order: a node is added before its children, so a parent always comes before its
            // subtree in the list.
            list.Add(tree);
            if (tree.Nodes != null)
            {
                foreach (TreeNode node in tree.Nodes)
                    AddNodesRecursive(node, list);
            }
        }

        /// <summary>
        /// returns IEnumerator of TreeNodes in Tree
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (Nodes != null)
            {
                // The whole tree is copied into a list before the first node is yielded, so Expand
                // and Collapse calls made while iterating, as in UpdateProjectTree, work on this
                // fixed sequence.
                List<TreeNode> list = new List<TreeNode>();
                foreach (TreeNode node in Nodes)
                    AddNodesRecursive(node, list);
                foreach (TreeNode node in list)
                    yield return node;

            }
        }

        /// <summary>
        /// returns selecte project
        /// </summary>
        /// <returns>FTTreeNode of project or null</returns>
        public FTTreeNode SelectedTreeNode
        {
            get
            {
                TreeNode node = SelectedNode;
                // GetType() equality matches only these exact types, not subclasses; a project tag
                // resolves to its ProjectTree root, and a folder tag is returned as is.
                if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTProject))
                    return ((FTProject)node.Tag).ProjectTree;
                else if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTTreeNode))
                    return (FTTreeNode)node.Tag;
                else return null;
            }
        }

        /// <summary>
        /// returns selecte circuit
        /// </summary>
        /// <returns>FTCircuit or null</returns>
        public FTCircuit SelectedCircuit
        {
            get
            {
                TreeNode node = SelectedNode;
                // A node tagged with a long sits under its circuit, so selecting it still reports
                // the parent's circuit.
                if (node != null && node.Tag is long && node.Parent != null)
                    node = node.Parent;
                if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTCircuit))
                    return (FTCircuit)node.Tag;
                else return null;
            }
        }

        /// <summary>
        /// selected control point
        /// </summary>
        /// <returns>always -1</returns>
        public long _f187e_
        {
            get
            {
                // Constant regardless of the selection.
                return -1;
            }
        }

        /// <summary>
        /// selects a circuit
        /// </summary>
        /// <param name="circ"></param>
        public void LayerSourceCircuitDialog(FTCircuit circ)
        {
            try
            {
                // On an empty tree Nodes[0] throws and the empty catch leaves the selection
                // unchanged.
                TreeNode node = FindNodeByTag(this.Nodes[0], circ);
                if (node != null)
                    SelectedNode = node;
            }
            catch { }
        }

        /// <summary>
        /// selects a control point
        /// </summary>
        /// <param name="_f2a6_"></param>
        public void _f18e3_(long _f2a6_)
        {
            try
            {
                // The long is boxed, so FindNodeByTag matches it by value through Equals, not by
                // reference.
                TreeNode node = FindNodeByTag(this.Nodes[0], _f2a6_);
                if (node != null)
                    SelectedNode = node;
            }
            catch { }
        }

        private TreeNode FindNodeByTag(TreeNode tree, object tag)
        {
            try
            {
                // Reference equality is tried first and then Equals; the search is depth-first and
                // returns the first match in pre-order, and any exception ends it with null.
                if (tree.Tag == tag || tree.Tag.Equals(tag))
                    return tree;
                else
                    foreach (TreeNode node in tree.Nodes)
                    {
                        TreeNode node2 = FindNodeByTag(node, tag);
                        if (node2 != null)
                            return node2;
                    }
            }
            catch { }
            return null;
        }

        private TreeNode FindNodeByFileName(TreeNode tree, string file_name)
        {
            try
            {
                // The file names are compared with string ==, an exact ordinal match, so a
                // difference in letter case finds nothing.
                if (tree.Tag != null && tree.Tag is FTCircuit && ((FTCircuit)tree.Tag).file_name == file_name)
                    return tree;
                else
                    foreach (TreeNode node in tree.Nodes)
                    {
                        TreeNode node2 = FindNodeByFileName(node, file_name);
                        if (node2 != null)
                            return node2;
                    }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Tests if cp tagged TreeNodes have an existing control point
        /// </summary>
        /// <param name="tree">Tree to test</param>
        /// <returns>true if a cp is missing</returns>
        public bool _f187f_(TreeNode tree)
        {
            try
            {
                foreach (TreeNode node in tree.Nodes)
                {
                    // A long-tagged node directly under a circuit node is checked against that
                    // circuit and not searched further; every other node is searched recursively.
                    if (node.Tag != null && node.Tag is long && node.Parent != null && node.Parent.Tag != null && node.Parent.Tag is FTCircuit)
                    {
                        FTCircuit circ = (FTCircuit)node.Parent.Tag;
                        long id = (long)node.Tag;
                        // A null result from _f3e2_ for the stored id means the node points at
                        // nothing in its circuit, so the search stops at once with true.
                        if (circ._f3e2_(id) != null)
                            continue;
                        return true;
                    }
                    if (this._f187f_(node))
                        return true;
                }
            }
            catch { }
            // Reached when no such node is found or when anything throws, so an error reads as
            // nothing missing.
            return false;
        }

        /// <summary>
        /// generates a TreeNode from an FTTreeNode
        /// </summary>
        /// <param name="Tree">rekursiv projekt tree structure</param>
        /// <param name="projectFileName">name of project file for ToolTip in root node</param>
        /// <returns>TreeNode[]</returns>
        private TreeNode[] CreateTreeNodes(FTTreeNode Tree, string projectFileName)
        {
            if (Tree == null) return null;
            // The objects-to-be-placed folder is never shown, and a folder with no circuits and no
            // subfolders also yields null; the caller skips the former and creates the latter's
            // node without children.
            if (Tree.text == FTConst._ObjectsToBePlaced) return null;

            try
            {
                // Missing collections count as zero, so a folder with neither circuits nor
                // children falls through to the null return.
                int number_of_circuits = Tree.Circuits == null ? 0 : Tree.Circuits.Count;
                int number_of_nodes = Tree.Children == null ? 0 : Tree.Children.Count;

                if (number_of_circuits + number_of_nodes > 0)
                {
                    List<TreeNode> list = new List<TreeNode>(number_of_circuits + number_of_nodes);

                    if (number_of_circuits > 0)
                    {
                        foreach (FTCircuit circ in Tree.Circuits)
                        {
                            string name = circ._f2105_;
                            // Only descriptions starting with "~" are special: one value hides the
                            // circuit, and any other sends the name through TransProg.
                            if (circ.description != null && circ.description.StartsWith("~"))
                            {
                                if (circ.description == FTConst._f2f85_)
                                    continue; // dont show function circuits
                                name = SharedResources.TransProg(name);
                            }
                            TreeNode node = new TreeNode(name);
                            if (this.storedImageList != null)
                                if (circ._f2103_)
                                    if (File.Exists(circ.file_name))
                                        node.ImageIndex = node.SelectedImageIndex = 4; // _f2103_
                                    else
                                        node.ImageIndex = node.SelectedImageIndex = 5; // _f2104_
                                else if (circ._f2104_)
                                    node.ImageIndex = node.SelectedImageIndex = 7; // library function
                                else if (circ._f210d_ == FTCircuit._f210c_._f2110_ ||
                                    this.ImageList.Images.Count < 4)
                                    node.ImageIndex = node.SelectedImageIndex = 2;// normal circuit, no diagram
                                else
                                    node.ImageIndex = node.SelectedImageIndex = 3;// normal circuit, diagram

                            // Circuits come before subfolders in the list, each in its
                            // collection's order.
                            node.ToolTipText = circ.file_name;
                            node.Tag = circ;
                            list.Add(node);
                        }
                    }
                    if (number_of_nodes > 0)
                    {
                        foreach (FTTreeNode tnode in Tree.Children)
                            if (tnode != null && tnode.text != FTConst._ObjectsToBePlaced)
                            {
                                //  Recurse 
                                TreeNode[] TreeNodeChildren = CreateTreeNodes(tnode, projectFileName);

                                string desc;
                                TreeNode ne;
                                try
                                {
                                    desc = tnode._f21ff_;
                                    // When neither check finds an invalid character after the
                                    // first position, the description is cut to its last path
                                    // part, e.g. "dir\sub\Motors" becomes "Motors".
                                    if (desc.IndexOfAny(Path.GetInvalidPathChars()) < 1 &&
                                        desc.IndexOfAny(Path.GetInvalidFileNameChars()) < 1)
                                        desc = Path.GetFileName(desc);

                                    // Only folders without shown children get a translated
                                    // caption; a folder with children keeps the raw text.
                                    if (TreeNodeChildren != null)
                                        ne = new TreeNode(desc, TreeNodeChildren);
                                    else
                                        ne = new TreeNode(SharedResources.TransProg(desc));
                                }
                                catch
                                {
                                    // If reading or trimming the description throws, the node
                                    // falls back to the untrimmed description and the children
                                    // already built.
                                    ne = new TreeNode(tnode._f21ff_, TreeNodeChildren);
                                }
                                if (this.storedImageList != null)
                                {
                                    // A selected image index is set only for folders with
                                    // children; childless folders keep the control's default.
                                    ne.ImageIndex = 0; // collapesed
                                    if (TreeNodeChildren != null)
                                        ne.SelectedImageIndex = 1; // expanded
                                }
                                // Folders without their own file show the project file as their
                                // tooltip.
                                ne.ToolTipText = tnode.file_name != null ? tnode.file_name : projectFileName;
                                ne.Tag = tnode;
                                list.Add(ne);
                            }
                    }

                    return list.ToArray();
                }
            }
            catch { }
            // An exception anywhere drops the whole list built so far, so the caller sees the
            // folder as empty.
            return null;
        }

        /// <summary>
        /// creeates TreeNodes from project data. expandet Nodes  are shown epxanded.
        /// </summary>
        /// <param name="project">FTProject to show</param>
        /// <returns>true if the data was updated</returns>
        public bool UpdateProjectTree(FTProject project)
        {
            try
            {
                // Without a file name or project tree nothing is shown and false is returned; a
                // null project throws and also ends in false.
                if (project.file_name != null && project.ProjectTree != null)
                {
                    object SelectedNodeObject = SelectedNode == null ? null : SelectedNode.Tag;
                    object TopNodeObject = TopNode == null ? null : TopNode.Tag;
                    // The keys are the tags of collapsed nodes; a tag found twice makes Add throw,
                    // which the outer catch turns into false before anything is rebuilt.
                    Hashtable table = new Hashtable();
                    foreach (TreeNode node in this)
                        if (node.Tag != null && !node.IsExpanded)
                            table.Add(node.Tag, true); // store names for remembering expand state of nodes

                    if (storedImageList != null)
                        this.ImageList = storedImageList;

                    // recurse
                    TreeNode[] children = CreateTreeNodes(project.ProjectTree, project.file_name);

                    // An empty description falls back to the file name, e.g. "C:\work\demo.prj"
                    // gives "demo.prj".
                    string desc = project.ProjectTree._f21ff_ != null && project.ProjectTree._f21ff_.Length > 0 ? project.ProjectTree._f21ff_ : System.IO.Path.GetFileName(project.file_name);
                    TreeNode root;
                    if (children != null)
                        root = new TreeNode(desc, children);
                    else
                        root = new TreeNode(desc);

                    if (storedImageList != null)
                    {
                        root.ImageIndex = 0; // collapesed
                        if (children != null)
                            root.SelectedImageIndex = 1; // expanded
                    }
                    root.ToolTipText = project.file_name;
                    root.Tag = project;

                    // The tree is replaced only when there is no root yet or the comparison
                    // reports a difference; otherwise the current nodes, selection and scroll
                    // position stay, and true is still returned.
                    if (this.Nodes == null || this.Nodes.Count < 1 ||
                        !FTCompare.ProjectTreeEqual(this.Nodes[0], root))
                    { // create if changed

                        
                        // Layout is suspended around the clear, add, select and expand steps and
                        // resumed after them.
                        this.SuspendLayout();
                        Nodes.Clear();
                        Nodes.Add(root);

                        TreeNode tree;
                        // The new nodes are new objects, so the old selection is found again
                        // through its tag.
                        tree = FindNodeByTag(Nodes[0], SelectedNodeObject); // set selected node
                        if (tree != null)
                            this.SelectedNode = tree;
                        else
                        {
                            // A circuit whose tag object changed is matched by file name instead,
                            // and if that also fails the root is selected.
                            if (SelectedNodeObject is FTCircuit)
                                tree = FindNodeByFileName(Nodes[0], ((FTCircuit)(SelectedNodeObject)).file_name);
                            if (tree != null)
                                this.SelectedNode = tree;
                            else
                                SelectedNode = Nodes[0];
                        }

                        // With no collapsed nodes recorded, for example on the first build,
                        // everything is expanded.
                        if (table.Count < 1)
                            ExpandAll();
                        else // restore Node expand state
                        {
                            foreach (TreeNode node in this)
                                if (node == SelectedNode || node.Tag != null && !table.ContainsKey(node.Tag))
                                    node.Expand();
                                else
                                    node.Collapse();
                        }

                        // The top visible node is restored last, after expanding, using the same
                        // tag-then-file-name lookup.
                        tree = FindNodeByTag(Nodes[0], TopNodeObject); // set top visible node
                        if (tree != null)
                            this.TopNode = tree;
                        else
                        {
                            if (TopNodeObject is FTCircuit)
                                tree = FindNodeByFileName(Nodes[0], ((FTCircuit)(TopNodeObject)).file_name);
                            if (tree != null)
                                this.TopNode = tree;
                            else
                                TopNode = Nodes[0];
                        }
                        this.ResumeLayout();

                        // Called only when the tree was actually rebuilt.
                        project.SetChangedFlag(null);
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// selects the node of the circuit with that file name
        /// </summary>
        /// <param name="text"></param>
        public bool _f1902_(string text)
        {
            // Unlike the other selectors this has no catch; an empty tree selects nothing.
            if (this.Nodes.Count < 1)
                return false;
            // Only circuit nodes are compared, through FindNodeByFileName, so folders and the root
            // never match.
            TreeNode node = FindNodeByFileName(this.Nodes[0], text);
            if (node != null)
            {
                SelectedNode = node;
                return true;
            }
            else return false;
        }

    }

}
