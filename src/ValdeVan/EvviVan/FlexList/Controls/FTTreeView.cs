/*
 * Shows a project's FTTreeNode hierarchy as Windows Forms tree nodes. CreateTreeView builds them
 * through the recursive GetTreeChilds, placing circuits before subfolders at each level and
 * tagging each node with the model object it came from. Those tags are the shared key for
 * everything else: the selection properties read them, SelectCircuit and GoToCircuit search them
 * recursively, and rebuilds use them to carry the selection, top node and collapsed state from the
 * old nodes to the new ones. Enumerating the control yields every node depth-first, which
 * CreateTreeView uses both to record and to reapply collapsed state. SetImageList must come before
 * CreateTreeView for any image indices to be assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using GalriVia;


namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// Provides method for automatic creation of circuit's tree in project window.
    /// </summary>
    public class FTTreeView : SmoothTreeView, IEnumerable
    {
        /// <summary>
        /// Set through SetImageList; while null, CreateTreeView leaves the control's ImageList
        /// alone and no node gets an image index.
        /// </summary>
        private ImageList _imageList;

        /// <summary>
        /// Obtains the currently selected tree node - if a circuit of FTTreeNode
        /// </summary>
        public FTTreeNode TreeNode
        {
            get
            {
                TreeNode node = this.SelectedNode;
                // Types are compared exactly, so a subclass of FTProject or FTTreeNode in Tag
                // yields null. Selecting the root, which is tagged with the project, returns the
                // project's whole ProjectTree.
                if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTProject))
                    return ((FTProject)node.Tag).ProjectTree;
                else if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTTreeNode))
                    return (FTTreeNode)node.Tag;
                else
                    return null;
            }
        }

        /// <summary>
        /// Obtains the currently selected tree node - if a circuit
        /// </summary>
        public FTCircuit Circuit
        {
            get
            {
                TreeNode node = this.SelectedNode;
                // Nodes tagged with a boxed long sit under their circuit node, so selecting one
                // reports the parent circuit; e.g. a node tagged 12L under a circuit node returns
                // that circuit.
                if (node != null && node.Tag is long && node.Parent != null) //symbols
                    node = node.Parent;
                if (node != null && node.Tag != null && node.Tag.GetType() == typeof(FTCircuit))
                    return (FTCircuit)node.Tag;
                else
                    return null;
            }
        }

        /// <summary>
        /// Obtains the currently selected tree node - if a symbol
        /// </summary>
        public long SymbolID
        {
            get
            {
                // Returns -1 whatever node is selected.
                return -1;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            // Runs after the base handler, so for message 0x20E the result the base set is
            // replaced by 1.
            if (m.Msg == 0x20E) m.Result = (IntPtr)1;
        }


        /// <summary>
        /// Sets the images for the treenode - this speeds up complete tree generation
        /// by a factor 20 - when this is empty, the complete tree will be regenerated
        /// on the CreateTreeNode call
        /// </summary>
        /// <param name="imgage_list"></param>
        public void SetImageList(ImageList imgage_list)
        {
            _imageList = imgage_list;
        }
        private void AllNodes(TreeNode tree, List<TreeNode> list)
        {
            // Pre-order: each node is added before its children, so a root R with children A
            // (holding A1) and B yields R, A, A1, B.
            list.Add(tree);
            if (tree.Nodes != null)
            {
                foreach (TreeNode node in tree.Nodes)
                    AllNodes(node, list);
            }
        }

        /// <summary>
        /// Enables foreach on all treeview nodes (non recursive)
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (Nodes != null)
            {
                // Every level is flattened into the list before the first yield, so expanding,
                // collapsing or changing nodes while the caller iterates does not change the
                // sequence; CreateTreeView expands and collapses nodes inside such a loop.
                List<TreeNode> list = new List<TreeNode>();
                foreach (TreeNode n in Nodes)
                    AllNodes(n, list);
                foreach (TreeNode n in list)
                    yield return n;
            }
        }


        /// <summary>
        /// Position cursor on current circuit
        /// </summary>
        /// <param name="circ"></param>
        public void SelectCircuit(FTCircuit circ)
        {
            try
            {
                // Search starts at the root; with no nodes Nodes[0] throws and the catch leaves
                // the selection unchanged, as does finding no match.
                TreeNode node = SelectTreeNode(Nodes[0], circ);
                if (node != null)
                    SelectedNode = node;
            }
            catch { }
        }

        /// <summary>
        /// Position cursor on current circuit
        /// </summary>
        /// <param name="_id"></param>
        public void SelectCircuit(long _id)
        {
            try
            {
                // The id is boxed, so the reference test in SelectTreeNode never matches and
                // Equals decides: a node tagged with a boxed long of the same value is selected.
                TreeNode node = SelectTreeNode(Nodes[0], (object)_id);
                if (node != null)
                    SelectedNode = node;
            }
            catch { }
        }

        //recursive function to retrieve circuits from the tree
        TreeNode SelectTreeNode(TreeNode tree, object tag)
        {
            try
            {
                // Reference equality first, then Equals. When tag is null only a node with a null
                // Tag matches. A null Tag with a non-null tag makes Equals throw; the catch
                // returns null, so that node's children are not searched, while its siblings still
                // are because each recursive call has its own catch.
                if (tree.Tag == tag || tree.Tag.Equals(tag))
                {
                    return tree;
                }
                else
                {
                    // Depth-first, so the first match in pre-order wins.
                    foreach (TreeNode sub in tree.Nodes)
                    {
                        TreeNode node = SelectTreeNode(sub, tag);
                        if (node != null)
                            return node;
                    }
                }
            }
            catch { }
            return null;
        }

        //recursive function to retrieve circuits from the tree
        TreeNode SelectTreeNode(TreeNode tree, string file_name)
        {
            try
            {
                // Matches circuits by file_name value rather than by object, so a new circuit
                // object with the same file still matches; nodes with other or null tags are only
                // descended into.
                if (tree.Tag != null &&
                    tree.Tag is FTCircuit &&
                    ((FTCircuit)tree.Tag).file_name == file_name)
                {
                    return tree;
                }
                else
                {
                    foreach (TreeNode sub in tree.Nodes)
                    {
                        TreeNode node = SelectTreeNode(sub, file_name);
                        if (node != null)
                            return node;
                    }
                }
            }
            catch { }
            return null;
        }

        //recursive check for symbols that are missing in their circuit
        public bool HasSymbols(TreeNode tree)
        {
            try
            {
                // Only direct children are tested; a long-tagged child counts only if its parent
                // node holds an FTCircuit, and such nodes are not descended into. The first id for
                // which the circuit's _f21dc_ returns null makes the whole search return true.
                foreach (TreeNode sub in tree.Nodes)
                {
                    if (sub.Tag != null &&
                        sub.Tag is long &&
                        sub.Parent != null &&
                        sub.Parent.Tag != null &&
                        sub.Parent.Tag is FTCircuit)
                    {
                        FTCircuit circuit = (FTCircuit)sub.Parent.Tag;
                        long id = (long)sub.Tag;
                        if (circuit._f21dc_(id) == null)
                        {
                            return true;
                        }
                    }
                    else if (HasSymbols(sub))
                    {
                        return true;
                    }
                }
            }
            catch { }
            // Reached when no such node is found or when anything throws.
            return false;
        }

        /// <summary>
        /// Returns null for a null tree, for the _ObjectsToBePlaced node, for a level with neither
        /// circuits nor children, and when anything throws, in which case the parent shows no
        /// children at all. Each child's own children are built before the child node itself.
        /// </summary>
        private TreeNode[] GetTreeChilds(FTTreeNode Tree, string _project_filename)
        {
            if (Tree == null)
                return null;

            // A tree whose text equals FTConst._ObjectsToBePlaced gets no child nodes, even if it
            // holds circuits or children.
            if(Tree.text == FTConst._ObjectsToBePlaced)
                return null;

            try
            {
                // Null lists count as empty; e.g. 2 circuits and 3 children give 5 slots, filled
                // with the circuits first and then the children.
                int circuits = Tree.Circuits==null ? 0:Tree.Circuits.Count;
                int childs=Tree.Children==null? 0: Tree.Children.Count;
                if (circuits + childs > 0)
                {
                    TreeNode[] nodes = new TreeNode[circuits+childs]; int pos = 0;
                    if (circuits > 0)
                    {
                        foreach (FTCircuit circuit in Tree.Circuits)
                        {
                            string cap = circuit._f2105_;
                            // Captions starting with "~" are passed through
                            // SharedResources.TransProg; others are shown as stored.
                            if (cap.StartsWith("~"))
                                cap = GalriVia.SharedResources.TransProg(cap);
                            TreeNode node = new TreeNode(cap);
                            // With _f2103_ set, index 4 if file_name exists on disk, else 5;
                            // otherwise _f2104_ gives 7; otherwise index 2 when _f210d_ is
                            // _f210c_._f2110_ or the control's ImageList has fewer than 4 images,
                            // else 3. E.g. a circuit with neither flag and a 3-image list gets 2.
                            if (_imageList != null)
                                if (circuit._f2103_)
                                    if (File.Exists(circuit.file_name))
                                        node.ImageIndex = node.SelectedImageIndex = 4;
                                    else
                                        node.ImageIndex = node.SelectedImageIndex = 5;
                                else if (circuit._f2104_)
                                    node.ImageIndex = node.SelectedImageIndex = 7;
                                else if (circuit._f210d_ == FTCircuit._f210c_._f2110_
                                    || ImageList.Images.Count<4)
                                    node.ImageIndex = node.SelectedImageIndex = 2;
                                else
                                    node.ImageIndex = node.SelectedImageIndex = 3;
                            node.ToolTipText = circuit.file_name;
                            // The circuit object is the tag that the lookups and the
                            // collapsed-state table in CreateTreeView key on.
                            node.Tag = circuit;
                            nodes[pos++] = node;
                        }
                    }

                    if (childs > 0)
                    {
                        foreach (FTTreeNode subtree in Tree.Children)
                        {
                            if (subtree != null)
                            {
                                TreeNode[] subnode = GetTreeChilds(subtree, _project_filename);

                                string t;
                                TreeNode node;
                                try
                                {
                                    t = subtree.text;
                                    // IndexOfAny returns -1 when no invalid character is found, so
                                    // the test passes when there is none or the first one is at
                                    // index 0; then only the file-name part is kept, e.g.
                                    // plans\main.ft becomes main.ft.
                                    if (t.IndexOfAny(Path.GetInvalidPathChars()) < 1
                                        && t.IndexOfAny(Path.GetInvalidFileNameChars()) < 1)
                                        t = Path.GetFileName(t);

                                    // A folder with children keeps its caption as is; a folder
                                    // without children has its caption passed through TransProg.
                                    if (subnode != null)
                                        node = new TreeNode(t, subnode);
                                    else
                                        node = new TreeNode(GalriVia.SharedResources.TransProg(t));
                                }
                                catch
                                {
                                    // Any exception above falls back to the unshortened,
                                    // untranslated text.
                                    node = new TreeNode(subtree.text, subnode);
                                }
                                if (_imageList != null)
                                {
                                    // Index 0 for every folder; selected image 1 only for folders
                                    // with children, otherwise SelectedImageIndex keeps its
                                    // default.
                                    node.ImageIndex = 0;
                                    if (subnode != null)
                                        node.SelectedImageIndex = 1;
                                }
                                // Folders without their own file_name show the project file name.
                                node.ToolTipText = (subtree.file_name!=null)? subtree.file_name: _project_filename;
                                node.Tag = subtree;
                                nodes[pos++] = node;
                            }
                        }
                    }
                    return nodes;
                }
            }
            catch { ;}
            return null;
        }

        /// <summary>
        /// Builds the project tree, keeping selection, top node and expansion state
        /// </summary>
        /// <param name="project"></param>
        public bool CreateTreeView(FTProject project)
        {
            try
            {
                // Returns false without touching the control unless the project has a file_name
                // and a ProjectTree; also returns false when anything in the body throws.
                if (project.file_name != null && project.ProjectTree != null)
                {
                    // Selected and top nodes are remembered by tag, because the TreeNode objects
                    // themselves are replaced on rebuild.
                    object seltree = (SelectedNode == null) ? null : SelectedNode.Tag;
                    object toptree = (TopNode == null) ? null : TopNode.Tag;

                    // Holds the tags of every node not currently expanded. Hashtable.Add throws on
                    // a tag seen twice, and the outer catch then returns false before anything is
                    // rebuilt.
                    System.Collections.Hashtable hashE = new System.Collections.Hashtable();
                    foreach (TreeNode sub in (IEnumerable)this)
                    {
                        if (sub.Tag != null && !sub.IsExpanded)
                            hashE.Add(sub.Tag, true);
                    }

                    // Assigned before building, so the ImageList.Images.Count test in
                    // GetTreeChilds reads this list.
                    if (_imageList != null)
                        ImageList = _imageList;

                    TreeNode[] childs = GetTreeChilds(project.ProjectTree, project.file_name);

                    // The root caption is ProjectTree.text when non-empty, else the file-name part
                    // of the project path.
                    string sPrgName = (project.ProjectTree.text != null && project.ProjectTree.text.Length > 0)
                        ? project.ProjectTree.text : Path.GetFileName(project.file_name);
                    //add all nodes to tree
                    TreeNode node;
                    if (childs != null)
                        node = new TreeNode(sPrgName, childs);
                    else
                        node = new TreeNode(sPrgName);

                    if (_imageList != null)
                    {
                        node.ImageIndex = 0;
                        if (childs != null)
                            node.SelectedImageIndex = 1;
                    }
                    node.ToolTipText = project.file_name;
                    // Tagged with the project, which the TreeNode property maps back to
                    // ProjectTree.
                    node.Tag = project;

                    // Replaces the nodes only when there are none or FTCompare.ProjectTreeEqual
                    // reports the new root different from the current one; otherwise the new node
                    // is discarded, the current nodes and their state stay, and true is still
                    // returned.
                    if (Nodes == null || Nodes.Count < 1 || !FTCompare.ProjectTreeEqual(Nodes[0], node))
                    {
                        this.SuspendLayout();

                        Nodes.Clear();

                        Nodes.Add(node);

                        // Reselects by tag; failing that, a previously selected circuit is found
                        // by file_name; failing both, the root is selected.
                        TreeNode newNode = SelectTreeNode(Nodes[0], seltree);
                        if (newNode != null)
                            SelectedNode = newNode;
                        else
                        {
                            if (seltree is FTCircuit)
                                newNode = SelectTreeNode(Nodes[0], ((FTCircuit)seltree).file_name);
                            if (newNode != null)
                                SelectedNode = newNode;
                            else
                                SelectedNode = Nodes[0];
                        }

                        // With no recorded tags, e.g. on the first build, everything is expanded.
                        // Otherwise the selected node and every node whose tag was not recorded
                        // are expanded, so new nodes open and previously collapsed ones stay
                        // closed; nodes with a null tag are collapsed.
                        if (hashE.Count < 1)
                            ExpandAll();
                        else
                        {
                            foreach (TreeNode sub in (IEnumerable)this)
                            {
                                if (sub == SelectedNode || (sub.Tag != null && !hashE.ContainsKey(sub.Tag)))
                                    sub.Expand();
                                else
                                {
                                    sub.Collapse();
                                }
                            }
                        }

                        // The top node is restored the same way as the selection, after the expand
                        // and collapse pass has set which nodes are visible.
                        newNode = SelectTreeNode(Nodes[0], toptree);
                        if (newNode != null)
                            TopNode = newNode;
                        else
                        {
                            if (toptree is FTCircuit)
                                newNode = SelectTreeNode(Nodes[0], ((FTCircuit)toptree).file_name);
                            if (newNode != null)
                                TopNode = newNode;
                            else
                                TopNode = Nodes[0];
                        }
                        

                        ResumeLayout();
                    }


                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool GoToCircuit(string text)
        {
            // Matches by circuit file_name, not by caption. There is no catch here, so an empty
            // tree makes Nodes[0] throw to the caller.
            TreeNode node = SelectTreeNode(Nodes[0], text);
            if (node != null)
            {
                SelectedNode = node;
                return true;
            }
            else
                return false;
        }
        
    }
}
