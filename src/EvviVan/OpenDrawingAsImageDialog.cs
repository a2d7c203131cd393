/*
 * Lets the user pick drawing files from image tiles: a folder tree on the left feeds an
 * OpenDrawingAsImageList on the right. On load each root path becomes a tree root with all its
 * subfolders. Selecting a node passes its path and the Recursive flag to olist.Setup, and toggling
 * the recursive checkbox repeats that setup. Selection changes in the list drive the OK button and
 * the count label. OK copies the selected IDs into Files and raises LoadFiles, and closing runs
 * olist.Cleanup and then raises DlgClosing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvviVan
{
    public class OpenDrawingAsImageDialog : Form
    {
        public event EventHandler<EventArgs> LoadFiles;
        public event EventHandler<EventArgs> DlgClosing;
        /// <summary>
        /// Root folders, one tree root each; read only when the form loads.
        /// </summary>
        string[] paths;
        GalriVia.CEditor CEditor;
        /// <summary>
        /// Filled only by the OK handler; null until OK is clicked.
        /// </summary>
        public string[] Files;
        public Button ButtonOK;

        private System.ComponentModel.IContainer components;
        private OpenDrawingAsImageList olist;
        private TrackBar trackBarTileSize;
        private Label labelCount;
        private Rectangle InitialDialogRectangle;
        private int InitialSplitterDistance;
        private TreeView treeViewFolders;
        private ImageList imageList1;
        private SplitContainer splitContainer;
        private CheckBox checkBoxRecursive;
        private CheckBox checkBoxNewDesignationStandard;
        public int TileSize
        {
            get { return olist.TileSize; }
            set {olist.TileSize = value; }
        }
        public bool Recursive
        {
            set { checkBoxRecursive.Checked = value; }
            get { return checkBoxRecursive.Checked; }
        }
        public bool NewDesignationStandard
        {
            set { checkBoxNewDesignationStandard.Checked = value; }
            get { return checkBoxNewDesignationStandard.Checked; }
        }
        /// <summary>
        /// Read-only, so the caller can read the divider position the user left.
        /// </summary>
        public int SplitterDistance
        {
            get { return splitContainer.SplitterDistance; }
        }
        public OpenDrawingAsImageDialog(GalriVia.CEditor editor, string[] p, int tileSize, bool recursive, bool new_dsg_standard, Rectangle pos, int spl_dist)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            CEditor = editor;
            paths = p;
            TileSize = tileSize;
            // The tree is still empty here, so if this raises checkBoxRecursive_CheckedChanged the
            // handler finds no node and reloads nothing.
            this.Recursive = recursive;
            this.NewDesignationStandard = new_dsg_standard;
            InitialDialogRectangle = pos;
            InitialSplitterDistance = spl_dist;
        }
        /// <summary>
        /// Recurses to full depth, making one node per subdirectory with the full path in Tag and
        /// in the tooltip. A folder name is looked up as "~Folder" plus its upper-case name, so
        /// "Parts" tries "~FolderPARTS"; if the result still starts with "~", the plain name stays.
        /// Any exception, such as a folder that cannot be read, ends that level and returns the
        /// nodes already added. Each recursive call has its own catch, so a failure deep down loses
        /// only that folder's remaining entries.
        /// </summary>
        private TreeNode[] GetFolderNodes(string path, TreeNode root)
        {
            List<TreeNode> lst = new List<TreeNode>();

            try
            {
                if (Directory.Exists(path))
                {
                    string[] dirs = Directory.GetDirectories(path);
                    if ((dirs != null) && (dirs.Length > 0))
                    {
                        foreach (string dir in dirs)
                        {
                            TreeNode nd = new TreeNode();
                            lst.Add(nd);
                            string s = Path.GetFileName(dir);
                            string smd = GalriVia.SharedResources.TransProg("~Folder"+s.ToUpper());
                            if (!smd.StartsWith("~")) s = smd;
                            nd.Text = s;
                            nd.ToolTipText = dir;
                            nd.Tag = dir;
                            nd.Nodes.AddRange(GetFolderNodes(dir, nd));
                        }
                    }
                }
            }
            catch { }
            return lst.ToArray();
        }
        private void OpenDrawingAsImageDialog_Load(object sender, EventArgs e)
        {
            // One root node a path; selecting the first lists its drawings.
            foreach (string p in paths)
            {
                TreeNode nd = new TreeNode(Path.GetFileName(p));
                nd.ToolTipText = p;
                nd.Tag = p;
                nd.Nodes.AddRange(GetFolderNodes(p, nd));
                treeViewFolders.Nodes.Add(nd);
            }
            // With no paths nothing is selected and olist stays empty.
            if (treeViewFolders.Nodes.Count > 0) treeViewFolders.SelectedNode = treeViewFolders.Nodes[0];
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Files is set before LoadFiles is raised so handlers can read it. An exception is
                // swallowed and can leave Files at its previous value. ButtonOK's DialogResult
                // closes the form afterwards.
                Files = olist.SelectedFileIDs;
                if (LoadFiles != null) LoadFiles(this, new EventArgs());
            }
            catch { }
        }

        private void olist_ItemDoubleClick(object sender, EventArgs e)
        {
            ButtonOK_Click(ButtonOK, e);
            Close();
        }

        private void olist_ItemSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                int n = olist.SelectedFileIDs.Length;
                ButtonOK.Enabled = n > 0;
                // Shows selected and total: 3 of 20 files gives "3 / 20". With none selected only
                // "20" shows and OK is disabled.
                if (n > 0) labelCount.Text = n.ToString() +  " / " + olist.Files.Length.ToString();
                else labelCount.Text = olist.Files.Length.ToString();
            }
            catch
            {
                ButtonOK.Enabled = false;
                labelCount.Text = "";
            }
        }

        private void OpenDrawingAsImageDialog_Activated(object sender, EventArgs e)
        {

        }

        private void OpenDrawingAsImageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // olist.Cleanup runs before DlgClosing is raised. Failures in either are ignored
                // and do not stop the close.
                olist.Cleanup();
                if (DlgClosing != null) DlgClosing(this, new EventArgs());
            }
            catch { }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
             Close();
        }
        private void trackBarTileSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int v = trackBarTileSize.Value;
                olist.TileSize = v;
            }
            catch { }
        }

        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Node.Tag != null)
                {
                    // Nodes built in this form always carry a single path string; the string[]
                    // branch also accepts a Tag holding several paths. Recursive is read at this
                    // point, so each reload uses the current checkbox state.
                    if (e.Node.Tag is string) olist.Setup(CEditor, new string[] { (string)e.Node.Tag }, Recursive);
                    if (e.Node.Tag is string[]) olist.Setup(CEditor, (string[])e.Node.Tag, Recursive);
                }
            }
            catch { }
        }

        private void checkBoxRecursive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNode nd = treeViewFolders.SelectedNode;
                // Re-runs the selection handler so the list reloads with the new Recursive value.
                // Falls back to TopNode when nothing is selected.
                if (nd == null) nd = treeViewFolders.TopNode;
                if (nd != null) treeViewFolders_AfterSelect(treeViewFolders, new TreeViewEventArgs(nd));
            }
            catch { }
        }

        private void splitContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region UiAufbauCode
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenDrawingAsImageDialog));
            this.ButtonOK = new System.Windows.Forms.Button();
            this.trackBarTileSize = new System.Windows.Forms.TrackBar();
            this.labelCount = new System.Windows.Forms.Label();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
            this.olist = new OpenDrawingAsImageList();
            this.checkBoxNewDesignationStandard = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTileSize)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(501, 627);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(85, 23);
            this.ButtonOK.TabIndex = 11;
            this.ButtonOK.Text = "~MenuItemOpen";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // trackBarTileSize
            // 
            this.trackBarTileSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarTileSize.AutoSize = false;
            this.trackBarTileSize.LargeChange = 32;
            this.trackBarTileSize.Location = new System.Drawing.Point(12, 627);
            this.trackBarTileSize.Maximum = 256;
            this.trackBarTileSize.Minimum = 48;
            this.trackBarTileSize.Name = "trackBarTileSize";
            this.trackBarTileSize.Size = new System.Drawing.Size(191, 23);
            this.trackBarTileSize.SmallChange = 16;
            this.trackBarTileSize.TabIndex = 13;
            this.trackBarTileSize.TickFrequency = 10;
            this.trackBarTileSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTileSize.Value = 48;
            this.trackBarTileSize.ValueChanged += new System.EventHandler(this.trackBarTileSize_ValueChanged);
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(411, 632);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(13, 13);
            this.labelCount.TabIndex = 16;
            this.labelCount.Text = "0";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.HideSelection = false;
            this.treeViewFolders.ImageIndex = 0;
            this.treeViewFolders.ImageList = this.imageList1;
            this.treeViewFolders.Location = new System.Drawing.Point(0, 0);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.SelectedImageIndex = 1;
            this.treeViewFolders.ShowNodeToolTips = true;
            this.treeViewFolders.Size = new System.Drawing.Size(191, 609);
            this.treeViewFolders.TabIndex = 17;
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TreeViewFolder1.bmp");
            this.imageList1.Images.SetKeyName(1, "TreeViewFolder2.bmp");
            this.imageList1.Images.SetKeyName(2, "TreeViewFrame.bmp");
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(12, 12);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeViewFolders);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.checkBoxNewDesignationStandard);
            this.splitContainer.Panel2.Controls.Add(this.checkBoxRecursive);
            this.splitContainer.Panel2.Controls.Add(this.olist);
            this.splitContainer.Panel2MinSize = 50;
            this.splitContainer.Size = new System.Drawing.Size(574, 609);
            this.splitContainer.SplitterDistance = 191;
            this.splitContainer.TabIndex = 18;
            this.splitContainer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitContainer_MouseDoubleClick);
            // 
            // checkBoxRecursive
            // 
            this.checkBoxRecursive.AutoSize = true;
            this.checkBoxRecursive.Location = new System.Drawing.Point(3, 3);
            this.checkBoxRecursive.Name = "checkBoxRecursive";
            this.checkBoxRecursive.Size = new System.Drawing.Size(160, 17);
            this.checkBoxRecursive.TabIndex = 1;
            this.checkBoxRecursive.Text = "~OptionShowSubFolderFiles";
            this.checkBoxRecursive.UseVisualStyleBackColor = true;
            this.checkBoxRecursive.CheckedChanged += new System.EventHandler(this.checkBoxRecursive_CheckedChanged);
            // 
            // olist
            // 
            this.olist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olist.Location = new System.Drawing.Point(0, 49);
            this.olist.Name = "olist";
            this.olist.Size = new System.Drawing.Size(379, 560);
            this.olist.TabIndex = 0;
            this.olist.TileSize = 128;
            this.olist.ItemDoubleClick += new System.EventHandler<System.EventArgs>(this.olist_ItemDoubleClick);
            this.olist.ItemSelectionChanged += new System.EventHandler<System.EventArgs>(this.olist_ItemSelectionChanged);
            // 
            // checkBoxNewDesignationStandard
            // 
            this.checkBoxNewDesignationStandard.AutoSize = true;
            this.checkBoxNewDesignationStandard.Location = new System.Drawing.Point(3, 26);
            this.checkBoxNewDesignationStandard.Name = "checkBoxNewDesignationStandard";
            this.checkBoxNewDesignationStandard.Size = new System.Drawing.Size(185, 17);
            this.checkBoxNewDesignationStandard.TabIndex = 2;
            this.checkBoxNewDesignationStandard.Text = "~OptionNewDesignationStandard";
            this.checkBoxNewDesignationStandard.UseVisualStyleBackColor = true;
            // 
            // OpenDrawingAsImageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 662);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.trackBarTileSize);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "OpenDrawingAsImageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~TitleSelectFile";
            this.Activated += new System.EventHandler(this.OpenDrawingAsImageDialog_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OpenDrawingAsImageDialog_FormClosing);
            this.Load += new System.EventHandler(this.OpenDrawingAsImageDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTileSize)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
