using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using EvviVan;
using GalriVia;

/// <summary>
/// Window to display a project tree
/// </summary>

namespace EvviVan
{
	/// <summary>
	/// Tool window with one tab per displayed project. Each TabPage.Tag holds that tab's _caf_
	/// tree, and the tree's first root node holds the FTProject in its Tag. FindTabPage and SelectedProject
	/// depend on this layout.
	/// </summary>
	public class ProjectWindow : System.Windows.Forms.Form
	{
		ApplicationWindow main_form;

		// Tree view of the selected tab
		private _caf_ CurrentTreeView
		{
			// Returns null when no tab is selected, when the tab has no Tag, or when the Tag is
			// not a _caf_ (the failed cast is caught).
			get
			{
				try
				{
					if (tabControl.SelectedTab!=null && 
						tabControl.SelectedTab.Tag != null)
						return (_caf_)tabControl.SelectedTab.Tag;
				}
				catch
				{
				}
				return null;
			}
		}

		public ProjectWindow(ApplicationWindow main)
		{
			// Must run first, because the translation and the tab height check below read controls
			// created here.
			InitializeComponent();

			// Translate menues and form title
			SharedResources.TranslateControls(this) ;

			main_form = main;
			
			// Taller tab headers only above 5% scaling, and only while the header is shorter than
			// 22 × scale. At scale 1.5 a height of 22 becomes 33.
			if (SharedResources.dpi_scale > 1.05)
				if (tabControl.ItemSize.Height < SharedResources.dpi_scale * 22)
					tabControl.ItemSize = new SizeD(tabControl.ItemSize.Width,tabControl.ItemSize.Height * SharedResources.dpi_scale).ToInt();
		}

		/// <summary>
		/// Getter: the project of the selected tab, or null when there is no tab. Setter: selects
		/// the tab that already shows the project. It does not add a tab, and does nothing for null
		/// or a project that has no tab.
		/// </summary>
		public FTProject SelectedProject 
		{ 
			get 
			{
				_caf_ tree = CurrentTreeView;
				if (tree != null && tree.Nodes != null && tree.Nodes.Count > 0 &&
				    tree.Nodes[0].Tag is FTProject) 
					return (FTProject)tree.Nodes[0].Tag;
				return null;
			} 
			set
			{
				TabPage tabpage = FindTabPage(value);
				if (tabpage != null)
					tabControl.SelectedTab = tabpage;
			}
		}
		
		// Selected folder node to be displayed
		public FTTreeNode SelectedTreeNode 
		{ 
			get
			{
				// Requires a selected tab. The handlers below read it inside try blocks.
				return CurrentTreeView.SelectedTreeNode; 
			}
		}
		
		// Selected circuit to be displayed
		public FTCircuit SelectedCircuit 
		{ 
			get { return CurrentTreeView.SelectedCircuit; } 
			set { CurrentTreeView.LayerSourceCircuitDialog(value); } 
		}

		// Selected cookie of the selected circuit
		public long _f187e_ 
		{ 
			get { return CurrentTreeView._f187e_; } 
			set { CurrentTreeView._f18e3_(value); }
		}
	
		/// <summary>
		/// Matches the root node's Tag by reference, not by file name. Returns null for null, when
		/// no tab matches, or on any exception.
		/// </summary>
		TabPage FindTabPage(FTProject prj)
		{
			try
			{
				if (prj == null)
					return null;
				foreach (TabPage page in tabControl.TabPages)
					if (page.Tag is _caf_)
					{
						_caf_ tree = (_caf_)page.Tag;
						if (tree.Nodes != null && tree.Nodes.Count > 0 && tree.Nodes[0].Tag is FTProject &&
						    tree.Nodes[0].Tag == prj)
							return page;
					}
			}
			catch
			{
			}
			return null;
		}


		//
		// Called when a project was changed.
		//
		public void _f1881_( FTProject project )
		{
		}
		// Select and display a project
		public void _f1883_( FTProject project )
		{
			// Add new project, if it is open but not displayed
			UpdateProjectTree( project, true );
			// Set last selected project
			main_form.CurrentProject = SelectedProject;
		}

		// Update the project in the tree, if the project is displayed
		public void UpdateProjectTree( FTProject project )
		{
			UpdateProjectTree( project, false );
		}

		// Synchronize the tree view with current project.
		// If add_new is true, then add project if the project is not shown in the tree.
		// project must not be null
		void UpdateProjectTree( FTProject project, bool add_new )
		{	
			if (project == null || project.ProjectTree == null)
				return;

			try
			{
				TabPage tabpage = FindTabPage(project);
				TabPage newpage = null;
				_caf_ tree = null;
				if (tabpage == null)
				{
					if (!add_new)
						return;
					newpage = new TabPage();
					tree = new _caf_();
					newpage.Tag = tree;
					// 
					// treeView
					//
					tree.AllowDrop = true;
					tree.Dock = System.Windows.Forms.DockStyle.Fill;
					tree.HideSelection = false;
					tree.Location = new System.Drawing.Point(3, 3);
					tree.ShowNodeToolTips = true;
					tree.Size = new System.Drawing.Size(278, 234);
					tree.TabIndex = 0;
					tree.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
					tree.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
					tree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseDoubleClick);
					tree.DragDrop += new DragEventHandler(treeView_DragDrop);
					tree.DragEnter += new DragEventHandler(treeView_DragEnter);
					tree.DragOver += new DragEventHandler(treeView_DragOver);
					tree.MouseClick += new System.Windows.Forms.MouseEventHandler(treeView_MouseClick);
					// 
					// tabPage1
					// 
					newpage.Controls.Add(tree);
					tabpage = newpage;
					
					// Rebuilds the icon list at the scaled size. At scale 1.5 icons become 24 px,
					// and at 1.25 they become 20 px (truncated). imageList1 is replaced, so later
					// tabs rescale the already scaled images to the same size.
					if (SharedResources.dpi_scale > 1.0)
					{
						tree.ItemHeight = (int)(tree.ItemHeight * SharedResources.dpi_scale);

						tree.Font = (System.Drawing.Font)main_form.menuStrip1.Font.Clone();
						
						ImageList newimage = new ImageList();
						int sz = (int)(16 * SharedResources.dpi_scale);
						foreach (System.Drawing.Bitmap srcbmp in imageList1.Images)
						{
							Bitmap dstbmp = new Bitmap(srcbmp,sz,sz);
							newimage.Images.Add(dstbmp);
						}
						newimage.ImageSize = new System.Drawing.Size(sz,sz);
						imageList1 = newimage;
					}
					tree._f18dd_(imageList1);
				}
				else
					tree = (_caf_)tabpage.Tag;
				// On success the window is brought into view in one of three ways: docked in the
				// first panel, docked in the second panel, or floating.
				if (tree.UpdateProjectTree(project))
				{
					if (tree.Nodes != null && tree.Nodes.Count > 0)
					{
						tabControl._f1e2d_(tabpage,tree.Nodes[0].Text, true);
						tabpage.ToolTipText = project.file_name;
					}
					if (main_form.SharedSettings._f1179_)
					{
						if (!main_form.ProjectFilesTab1.Visible)
							main_form._f1346_(this, main_form._f7f0_);
					}
					else if (main_form.SharedSettings._f117a_)
					{
						if (!main_form.ProjectFilesTab2.Visible)
							main_form._f1346_(this, main_form.RightDockPanel);
					}
					else 
					{
						// A floating window is re-shown only when it is not visible or when its
						// position or size differs from the stored values. The border style and
						// Show come before Location and Size are applied.
						if (!Visible ||
						    (!Location.Equals(main_form.SharedSettings._f117b_) || 
						     !Size.Equals(main_form.SharedSettings._f117c_)))
						{
							FormBorderStyle = FormBorderStyle.SizableToolWindow;
							ApplicationWindow._f1347_(this); 
							Show();
							Location = _c1ab_._f30bc_(main_form.SharedSettings._f117b_);
							Size = main_form.SharedSettings._f117c_;
						}
					}
				}
				else if (Parent is Panel) 
				{
					// parentpanel keeps the panel from before these calls, so the flag for that
					// panel is set even if the calls change Parent.
					Panel parentpanel = (Panel)Parent;
					main_form._f1348_(this, (Panel)Parent);
					main_form._f1421_();
					if (parentpanel == main_form._f7f0_)
						 main_form.SharedSettings._f1179_ = true;
					if (parentpanel == main_form.RightDockPanel)
						 main_form.SharedSettings._f117a_ = true;
				}
				else
					Hide();

				// Selecting the new tab raises SelectedIndexChanged, which stores this tab's
				// project in main_form.CurrentProject.
				if (newpage != null)
				{
					tabControl.TabPages.Add(newpage);
					tabControl.SelectedTab = newpage;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// No-op when the project has no tab.
		/// </summary>
		public void _f1419_( FTProject project )
		{
			TabPage page = FindTabPage(project);
			if (page != null)
				tabControl.TabPages.Remove(page);
		}

		/// <summary>
		/// A circuit opens in its window. The objects-to-be-placed folder opens its library, and a
		/// new one is created from the current project's file name when none exists.
		/// </summary>
		void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
				if (circuit != null)
					main_form._f13ca_(circuit,_f187e_,true);
				else
				{
					FTTreeNode curr_node = SelectedTreeNode;
					if (curr_node != null && curr_node.text == FTConst._ObjectsToBePlaced)
					{
						FTProject library = main_form.ComponentLibraryWindow._f72a_(curr_node);
						if (library == null)
						{
							string file_name = ((FTProject)((_caf_)tabControl.SelectedTab.Tag).Nodes[0].Tag).file_name;
							library = main_form.ComponentLibraryWindow._f71b_(curr_node,file_name,true);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// A close by the user is cancelled and handed to _f1421_, so the form instance survives
		/// and can be shown again. Other close reasons proceed.
		/// </summary>
		private void FormProjectTree_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				main_form._f1421_();
				return;
			}
		}

		/// <summary>
		/// Selects the node under the cursor first, so the context menu matches the clicked node. A
		/// click on empty space keeps the current selection. Circuit and long tags get the circuit
		/// menu, the objects-to-be-placed folder gets its own menu, and everything else, including
		/// the project root, gets the folder menu. Keep this mapping in step with
		/// treeView_AfterSelect.
		/// </summary>
		void treeView_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				TreeNode selnode = CurrentTreeView.GetNodeAt(e.Location);
				if (selnode != null)
					CurrentTreeView.SelectedNode = selnode;
				else
					selnode = CurrentTreeView.SelectedNode;
				
				if (selnode!=null && 
					selnode.Tag != null && 
					selnode.Tag is FTCircuit)
						CurrentTreeView.ContextMenuStrip = contextMenuCircuit;
				else
				if (selnode!=null && 
					selnode.Tag != null && 
					selnode.Tag is long)
						CurrentTreeView.ContextMenuStrip = contextMenuCircuit;
				else
				if (selnode!=null && 
				    selnode.Tag != null && 
				    selnode.Tag is FTTreeNode && 
				    ((FTTreeNode)selnode.Tag).text == FTConst._ObjectsToBePlaced)
					CurrentTreeView.ContextMenuStrip = contextMenuObjectsToBePlaced;
				else
					CurrentTreeView.ContextMenuStrip = contextMenuFolder;
					
			}
			catch
			{
				CurrentTreeView.ContextMenuStrip = null;
			}
		}

		void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
				if (circuit != null)
					main_form._f13ca_(circuit,_f187e_,true);
			}
			catch
			{
			}
		}

		void menuItemCloseProjectWindows_Click(object sender, EventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
                if (circuit != null)
                    main_form._f13c8_(circuit.file_name);
			}
			catch
			{
			}
		}
		
		private void menuItemExistingProjectFiles_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTTreeNode folder = CurrentTreeView.SelectedTreeNode;
				if (folder != null)
						main_form._f13e9_(SelectedProject, folder);
			}
			catch
			{
			}
		}

		private void toolStripMenuItemNewFolder_Click(object sender, EventArgs e)
		{
			try
			{
				FTTreeNode folder = CurrentTreeView.SelectedTreeNode;
				if (folder != null)
					main_form._f1422_(SelectedProject, folder);
			}
			catch
			{
			}
		}

		private void menuItemRemoveFolderFromProject_Click(object sender, EventArgs e)
		{
			try
			{
				FTTreeNode folder = CurrentTreeView.SelectedTreeNode;
				if (folder != null)
				{
					_caf_ tree = CurrentTreeView;
					if (tree != null && tree.Nodes != null && tree.Nodes.Count > 0 &&
					    tree.Nodes[0].Tag is FTProject)
						main_form._f142a_((FTProject)tree.Nodes[0].Tag, folder);
				}
			}
			catch
			{
			}
		}


		/// <summary>
		/// The always-on-top option applies only while floating (Parent is null). When docked, the
		/// item and its separator are hidden.
		/// </summary>
		void UpdateOnTopMenuItem(ToolStripMenuItem item, ToolStripSeparator separator)
		{
			if (Parent == null)
			{
				item.Visible = true;
				separator.Visible = true;
				item.Checked = TopMost;
			}
			else
			{
				item.Visible = false;
				separator.Visible = false;
			}

		}

		void contextMenuFolder_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				SharedResources.TranslateControls(contextMenuFolder.Items) ;

				UpdateOnTopMenuItem(menuItemFolderOnTop,separatorFolderOnTop);
				
                toolStripMenuItemNewFolder.Enabled = toolStripMenuItemNewFolder.Visible = true;
				toolStripSeparator5.Enabled = toolStripSeparator5.Visible = true;

				menuItemRemoveFolderFromProject.Visible = true;
				FTTreeNode folder = CurrentTreeView.SelectedTreeNode;
				// The root folder has no Parent, so it can never be removed.
				if (folder != null && folder.Parent != null)
					menuItemRemoveFolderFromProject.Enabled = true;
				else
					menuItemRemoveFolderFromProject.Enabled = false;
	
				
				if (folder != null)
				{
					FTCircuit circuit = null;
					// Only tests whether the folder has at least one circuit. The first one found
					// is enough.
					foreach (FTCircuit circ in folder)
					{
						circuit = circ;
						break;
					}
					
					menuItemRenumberFolderPages.Enabled = circuit != null; 
				}
				
				// Add and Remove of the active window are offered only with exactly one root node.
				// Exactly one of them is enabled, depending on whether the project already
				// contains the active window's circuit.
				if (main_form.ActiveSheet != null && main_form.ActiveSheet._f288_ != null && 
				    CurrentTreeView.Nodes != null && 
				    CurrentTreeView.Nodes.Count == 1)
				{
					TreeNode project_node = CurrentTreeView.Nodes[0];
					if (project_node != null && project_node.Tag != null && 
                        project_node.Tag is FTProject)
					{
						FTProject project = (FTProject)project_node.Tag;
						bool contained =  project.ProjectTree._f20a1_(main_form.ActiveSheet._f288_);
						MenuItemAddActiveWindowToProject.Enabled = !contained;
						MenuItemRemoveActiveWindowFromProject.Enabled = contained;
					}
					else
						MenuItemAddActiveWindowToProject.Enabled = MenuItemRemoveActiveWindowFromProject.Enabled = false;
				}
				else
					MenuItemAddActiveWindowToProject.Enabled = MenuItemRemoveActiveWindowFromProject.Enabled = false;
			}
			catch
			{
			}
		}
		
		private void menuItemRemoveFileFromProject_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
				if (circuit != null)
				{
					// An empty name is replaced on the circuit object itself before it is passed
					// as the key for removal.
					if (string.IsNullOrEmpty(circuit.file_name))
						circuit.file_name = "noname.circ";
					main_form._f13ed_(SelectedProject,circuit.file_name);
				}
			}
			catch
			{
			}
		}

		private void menuItemNewProjectCircuitFile_Click(object sender, System.EventArgs e)
		{
			main_form._f1438_(sender,e);
		}

		private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
            main_form._f1439_(sender, e);
		}

		void menuItemFolderProps_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTTreeNode curr_node = CurrentTreeView.SelectedTreeNode;
				if (curr_node != null)
					main_form._f142b_(SelectedProject, curr_node);
			}
			catch
			{
			}
		}

		void menuItemCircuitProps_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
				if (circuit != null)
					main_form.OpenCircuitProps(circuit,CircuitSettingsDialog.StartTab._e75_);
			}
			catch
			{
			}
		}


		/// <summary>
		/// The selection is moved to the dragged node first, so that SelectedCircuit and SelectedTreeNode describe
		/// it. A circuit is dragged in preference to a folder. Any other node starts a drag with no
		/// allowed effect.
		/// </summary>
		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			try
			{
				TreeNode item = (TreeNode)(e.Item);
				if (item != null) 
					CurrentTreeView.SelectedNode = item;
				if (CurrentTreeView.SelectedCircuit != null)
					CurrentTreeView.DoDragDrop(CurrentTreeView.SelectedCircuit, DragDropEffects.Move);
				else if (CurrentTreeView.SelectedTreeNode != null)
					CurrentTreeView.DoDragDrop(CurrentTreeView.SelectedTreeNode, DragDropEffects.Move);
				else
					CurrentTreeView.DoDragDrop(CurrentTreeView, DragDropEffects.None);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Source node of the current drag. DragEnter records it before DragOver starts moving the
		/// selection to hover targets, and DragDrop reads it as the source.
		/// </summary>
		TreeNode drag_node = null;
		
		private void treeView_DragEnter(object sender, DragEventArgs e)
		{
			drag_node = CurrentTreeView.SelectedNode;
			treeView_DragOver(e);
		}

		/// <summary>
		/// Circuits and folders move, Explorer files copy, and anything else is refused.
		/// </summary>
		static void treeView_DragOver(DragEventArgs e)
		{
			try
			{
				if ((e.Data.GetDataPresent(typeof(FTCircuit))))
					e.Effect = DragDropEffects.Move;
				else if ((e.Data.GetDataPresent(typeof(FTTreeNode))))
					e.Effect = DragDropEffects.Move;
				else if ((e.Data.GetDataPresent(DataFormats.FileDrop)))
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
			catch
			{
				e.Effect = DragDropEffects.None;
			}
		}
		
		private void treeView_DragOver(object sender, DragEventArgs e)
		{
			try
			{
				Point pt= CurrentTreeView.PointToClient(new Point(e.X, e.Y));

				TreeNode node = CurrentTreeView.GetNodeAt(pt);
			
				if ((
				    e.Data.GetDataPresent(DataFormats.FileDrop) ||
				    e.Data.GetDataPresent(typeof(FTCircuit)) ||
				    e.Data.GetDataPresent(typeof(FTTreeNode))
				  ) &&
				    node != null &&
				    ( node.Tag is FTTreeNode || 
				     node.Tag is FTProject))
				{
					// Highlights the folder or project under the cursor as the drop target. Over
					// anything else the selection returns to the drag source.
					CurrentTreeView.SelectedNode = node;
					if (node.Tag is FTTreeNode && 
					    ((FTTreeNode)node.Tag).text == FTConst._ObjectsToBePlaced)
						e.Effect = System.Windows.Forms.DragDropEffects.None;
					if (node.Tag is FTTreeNode && CurrentTreeView.SelectedTreeNode != null &&
					    CurrentTreeView.SelectedTreeNode._f3282_((FTTreeNode)node.Tag, true))
						e.Effect = System.Windows.Forms.DragDropEffects.None;
				}
				else
					CurrentTreeView.SelectedNode = drag_node;

			}
			catch
			{
			}
			treeView_DragOver(e);
		}

		/// <summary>
		/// Dropping on a circuit targets that circuit's parent folder and inserts at the circuit's
		/// position. The objects-to-be-placed folder never receives drops.
		/// </summary>
		private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				Point pt= CurrentTreeView.PointToClient(new Point(e.X, e.Y));

				TreeNode node = CurrentTreeView.GetNodeAt(pt);
				if (e.Data.GetDataPresent(typeof(FTCircuit)))
				{
					FTTreeNode maintree = null;
					FTCircuit circ = null;
					if (node != null)
					{
						if (node.Tag is FTCircuit)
						{
							circ = (FTCircuit)node.Tag;
							node = node.Parent;
						}
						if (node.Tag is FTProject)
							maintree = ((FTProject)node.Tag).ProjectTree;
						else if (node.Tag is FTTreeNode)
							maintree = (FTTreeNode)node.Tag;
					}
					if (maintree != null && maintree.text != FTConst._ObjectsToBePlaced)
					{
						TreeNode srcnode = drag_node; 
						if (srcnode != null && srcnode.Tag is FTCircuit)
						{
							FTCircuit srccirc = (FTCircuit)srcnode.Tag;
							if (srccirc != null)
							{
								// Dropping onto the third circuit of the folder gives pos 2. The
								// result is -1 when no circuit was hit or when a circuit is
								// dropped onto itself.
								int pos = (circ != null && srccirc != circ) ? maintree.Circuits.IndexOf(circ) : -1;
				main_form._f13e7_(srccirc,maintree,pos);
							}
						}
					}
				}
				else if (e.Data.GetDataPresent(typeof(FTTreeNode)))
				{
					FTTreeNode maintree = null;
					if (node != null)
					{
						if (node.Tag is FTCircuit)
							node = node.Parent;
						if (node.Tag is FTProject)
							maintree = ((FTProject)node.Tag).ProjectTree;
						else if (node.Tag is FTTreeNode)
							maintree = (FTTreeNode)node.Tag;
					}
					if (maintree != null && maintree.text != FTConst._ObjectsToBePlaced)
					{
						TreeNode srcnode = drag_node;
						if (srcnode != null && srcnode.Tag is FTTreeNode)
						{
							FTTreeNode srctree = (FTTreeNode)srcnode.Tag;
							if (srctree != null)
							{
								_caf_ tree = CurrentTreeView;
								if (tree != null && tree.Nodes != null && tree.Nodes.Count > 0 &&
								    tree.Nodes[0].Tag is FTProject)
		main_form._f13e8_((FTProject)tree.Nodes[0].Tag, srctree, maintree);
							}
						}
					}
				}
				else if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					FTTreeNode maintree = null;
					FTCircuit circ = null;
					// Files dropped on empty space go to the project's root node.
					if (node == null && CurrentTreeView.Nodes !=null &&  CurrentTreeView.Nodes.Count > 0)
						node = CurrentTreeView.Nodes[0];
					if (node != null)
					{
					if (node.Tag is FTCircuit)
                    {
						circ = (FTCircuit)node.Tag;
						node = node.Parent;
					}
					if (node.Tag is FTProject)
						maintree = ((FTProject)node.Tag).ProjectTree;
					else if (node.Tag is FTTreeNode)
						maintree = (FTTreeNode)node.Tag;
					}
					if (maintree != null && maintree.text != FTConst._ObjectsToBePlaced)
					{
					string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
					// -1 when the files were not dropped onto a circuit, otherwise that circuit's
					// index, as for circuit drops.
					int pos = circ == null ? -1 : maintree.Circuits.IndexOf(circ);
					main_form._f13e6_(files,SelectedProject,maintree,pos);
					}
				}
			}
			catch
			{
				drag_node = null;
			}
		}

		void menuItemRenameFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTCircuit circuit = SelectedCircuit;
				if (circuit != null)
					main_form._f1491_(circuit,null);
			}
			catch
			{
			}
		}
		

		void Form_ResizeEnd(object sender, System.EventArgs e)
		{
			main_form._f14fa_(this);
		}
		
		/// <summary>
		/// Invalidate and Update repaint at once during the resize instead of waiting for the
		/// message queue.
		/// </summary>
		void Form_Resize(object sender, System.EventArgs e)
		{
			this.Invalidate();
			this.Update();
		}

		/// <summary>
		/// Clears docking so the user's new size is not overridden by a dock fill.
		/// </summary>
		private void Form_ResizeBegin(object sender, System.EventArgs e)
		{
			this.Dock = System.Windows.Forms.DockStyle.None;
		}

		/// <summary>
		/// Copies the selected circuit into the project stored in the menu item's Tag. The active
		/// circuit window is switched to the copy before it is added. SelectedProject must be set before
		/// SelectedCircuit, because the SelectedCircuit setter acts on the tree of the tab that is selected at that
		/// moment.
		/// </summary>
		void add_sub_menu_Click(object sender,System.EventArgs e)
		{
			if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is FTProject)
			{
				FTProject prj = (FTProject)((ToolStripMenuItem)sender).Tag;
	
				if (SelectedProject != null && SelectedCircuit != null)
				{
					FTCircuit circuit = main_form._f162d_(SelectedCircuit, SelectedProject, prj);

					if (circuit != null)
					{
						FTTreeNode maintree = prj.ProjectTree;
						var new_file = main_form._f139f_(prj);
						circuit.file_name = new_file.file_name;
						CircuitWindow circuit_window = main_form.ActiveSheet;
						if (circuit_window != null)
						{
							circuit_window._f288_ = circuit;
							circuit_window._f2f7_();
						}
						if (main_form._f13ea_(circuit, -1, prj, maintree))
						{
							SelectedProject = prj; SelectedCircuit = circuit;
							main_form.OpenCircuitProps(circuit,CircuitSettingsDialog.StartTab._e75_);
						}
					}
				}
			}
		}

		/// <summary>
		/// The copy submenu is rebuilt on every open. Old items are unhooked before Clear. It lists
		/// every open project except the current one, labelled by the root folder text or else the
		/// file name without extension, and it is disabled unless at least two projects are open.
		/// </summary>
		void contextMenuCircuit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            SharedResources.TranslateControls(contextMenuCircuit.Items) ;
				UpdateOnTopMenuItem(menuItemCircuitOnTop,separatorCircuitOnTop);

				try
				{
					foreach (ToolStripMenuItem item in menuItemCopyFileToOtherProject.DropDownItems)
						item.Click -= add_sub_menu_Click;
				}
				catch
				{
				}
				menuItemCopyFileToOtherProject.DropDownItems.Clear();
				try
				{
					if (main_form.Projects.Count>1)
					{
						foreach (FTProject prj in main_form.Projects)
							if (prj != SelectedProject)
						{
							ToolStripMenuItem item1 = new ToolStripMenuItem();
							item1.Text = prj.ProjectTree != null && !string.IsNullOrEmpty(prj.ProjectTree.text) ? prj.ProjectTree.text : Path.GetFileNameWithoutExtension(prj.file_name);
							item1.Tag = prj;
							item1.Click += add_sub_menu_Click;
							menuItemCopyFileToOtherProject.DropDownItems.Add(item1);
						}
						menuItemCopyFileToOtherProject.Enabled = true;
					}
					else
						menuItemCopyFileToOtherProject.Enabled = false;
				}
				catch
				{
				}
		}

		/// <summary>
		/// Keeps the context menu right for keyboard selection as well. This mirrors
		/// treeView_MouseClick.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				if (CurrentTreeView != null)
				{
					TreeNode selnode = e.Node;
				
					if (selnode!=null && 
						selnode.Tag != null && 
						selnode.Tag is FTCircuit)
							CurrentTreeView.ContextMenuStrip = contextMenuCircuit;
					else
					if (selnode!=null && 
						selnode.Tag != null && 
						selnode.Tag is long)
							CurrentTreeView.ContextMenuStrip = contextMenuCircuit;
					else
					if (selnode!=null && 
					    selnode.Tag != null && 
					    selnode.Tag is FTTreeNode && 
					    ((FTTreeNode)selnode.Tag).text == FTConst._ObjectsToBePlaced)
						CurrentTreeView.ContextMenuStrip = contextMenuObjectsToBePlaced;
					else
						CurrentTreeView.ContextMenuStrip = contextMenuFolder;
				}
			}
			catch
			{
				CurrentTreeView.ContextMenuStrip = null;
			}
		}
		
		private void contextMenuObjectsToBePlaced_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            SharedResources.TranslateControls(contextMenuObjectsToBePlaced.Items) ;
			UpdateOnTopMenuItem(menuItemObjectsOnTop,separatorObjectsOnTop);
		}

		private void menuItemOpenFolderInSymbolLibrary_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTTreeNode folder = SelectedTreeNode;
				if (folder != null && folder.text == FTConst._ObjectsToBePlaced)
				{
					FTProject library = main_form.ComponentLibraryWindow._f72a_(folder);
					if (library == null)
						library = main_form.ComponentLibraryWindow._f71b_(folder, SelectedProject.file_name, true);
				}
			}
				catch
			{
			}
		}

		void MenuItemAddActiveWindowToProject_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTTreeNode folder = CurrentTreeView.SelectedTreeNode;
				if (folder != null)
					main_form._f13eb_(SelectedProject, folder);
			}
			catch
			{
			}
		}

		void MenuItemRemoveActiveWindowFromProject_Click(object sender, EventArgs e)
		{
			main_form._f13f0_();
		}

		/// <summary>
		/// Duplicates only a circuit that belongs to this tab's project, and only with exactly one
		/// root node. The copy gets a new file name from the project before it is shown and added.
		/// </summary>
		void menuItemDuplicateFile_Click(object sender, EventArgs e)
		{
			try
			{
				FTCircuit srccircuit = SelectedCircuit;
				if (srccircuit != null)
				{
					TreeNode prjtree = CurrentTreeView.Nodes[0];
					FTProject prj = (FTProject)prjtree.Tag;
					if (prj!=null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(srccircuit))
					{
						FTCircuit dstcircuit = main_form._f162d_(srccircuit, prj, prj);
						if (dstcircuit != null)
						if (CurrentTreeView.Nodes!=null && CurrentTreeView.Nodes.Count==1)
						{
							FTTreeNode maintree = prj.ProjectTree._f18f1_(srccircuit);
							var new_file = main_form._f139f_(prj);
							dstcircuit.file_name = new_file.file_name;
							CircuitWindow circuit_window = main_form.ActiveSheet;
							if (circuit_window != null)
							{
								circuit_window._f288_ = dstcircuit;
								circuit_window._f2f7_();
								if (dstcircuit._f210d_ == FTCircuit._f210c_._ea6_)
									circuit_window._f31d_(CircuitWindow.ViewMode._e36_, false);
							}

							if (main_form._f13ea_(dstcircuit, -1, SelectedProject, maintree))
								main_form.OpenCircuitProps(dstcircuit,CircuitSettingsDialog.StartTab._e75_);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// All three always-on-top items share this handler. UpdateOnTopMenuItem re-syncs each
		/// item's check mark from TopMost when its menu opens.
		/// </summary>
		void menuItemOnTop_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (sender is ToolStripMenuItem)
				{
					ToolStripMenuItem item = (ToolStripMenuItem)sender;
					item.Checked = !item.Checked;
                    TopMost = item.Checked;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Stores the newly selected tab's project, which is null once the last tab is gone.
		/// </summary>
		void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			main_form.CurrentProject = SelectedProject;
		}

		void contextMenuTab_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SharedResources.TranslateControls(contextMenuTab.Items) ;
		}

		void menuItemCloseTab_Click(object sender, System.EventArgs e)
		{
			main_form._f1419_(SelectedProject);
		}

		void menuItemTabProperties_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedProject != null)
					main_form._f142b_(SelectedProject, SelectedProject.ProjectTree);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Acts only for the selected tab, because SelectedProject always reads the selected tab's project.
		/// </summary>
		void tabControl_TabCloseClicked(object sender, ClosableTabControl.TabCloseEventArgs e)
		{
			// close button clicked
			if (e.Index == tabControl.SelectedIndex)
				main_form._f1419_( SelectedProject );
		}

		/// <summary>
		/// Shared by the circuit and folder menus. With no circuit selected, the first circuit of
		/// the selected folder is used. Nothing happens if CanModifyProject refuses or no circuit is found.
		/// </summary>
		void menuItemRenumberPages_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTProject prj = SelectedProject;
				
				if (!main_form.CanModifyProject(prj,null))
					return;

				FTCircuit circ = SelectedCircuit;
				if (circ == null)
				{
					FTTreeNode folder = SelectedTreeNode;
					if (folder != null)
					foreach (FTCircuit circ1 in folder)
					{
						circ = circ1;
						break;
					}
				}

				if (circ != null && prj != null)
				{
					bool root_item = true;

					int opt_sheet_number;
					string opt_prefix;
					string opt_suffix;
					int opt_page_number;
					if (!circ._f202f_(prj,out opt_sheet_number,out opt_prefix,
				      out opt_suffix,out opt_page_number))
					{
						// Defaults used when the circuit has no stored numbering: sheet 1, empty
						// prefix and suffix, page 0.
						opt_sheet_number = 1;
						opt_prefix = "";
						opt_suffix = "";
						opt_page_number = 0;
					}
					// root_item is passed as false when the circuit sits directly in the project's
					// root folder, and true otherwise.
					if (prj.ProjectTree != null &&
				    prj.ProjectTree.Circuits.Contains(circ))
					{
						root_item = false;
					}
					PageRenumberDialog opt_dlg = new PageRenumberDialog(opt_prefix,
				                               opt_suffix,opt_sheet_number,opt_page_number,root_item);
					if (opt_dlg.ShowDialog() == DialogResult.OK)
						main_form._f1493_(prj, circ, opt_dlg.Prefix, 
					               opt_dlg._f1cc2_, opt_dlg._f1b80_, opt_dlg._f1cc3_, opt_dlg._f1cc4_);
				}
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuCircuit;
		private System.Windows.Forms.ToolStripMenuItem menuItemRemoveFileFromProject;
		private System.Windows.Forms.ContextMenuStrip contextMenuFolder;
		private System.Windows.Forms.ToolStripMenuItem menuItemRenameFile;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuItemCloseProjectWindows;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewFolder;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem menuItemFolderProps;
		private System.Windows.Forms.ToolStripMenuItem menuItemCircuitProps;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripMenuItem menuItemRemoveFolderFromProject;
		private System.Windows.Forms.ContextMenuStrip contextMenuObjectsToBePlaced;
		private System.Windows.Forms.ToolStripMenuItem menuItemOpenFolderInSymbolLibrary;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem MenuItemAddActiveWindowToProject;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRemoveActiveWindowFromProject;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemNewProjectCircuitFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItemExistingProjectFiles;
		private System.Windows.Forms.ToolStripMenuItem menuItemDuplicateFile;
		private System.Windows.Forms.ToolStripSeparator separatorCircuitOnTop;
		private System.Windows.Forms.ToolStripMenuItem menuItemCircuitOnTop;
		private System.Windows.Forms.ToolStripSeparator separatorFolderOnTop;
		private System.Windows.Forms.ToolStripMenuItem menuItemFolderOnTop;
		private System.Windows.Forms.ToolStripSeparator separatorObjectsOnTop;
		private System.Windows.Forms.ToolStripMenuItem menuItemObjectsOnTop;
		private ClosableTabControl tabControl;
		private System.Windows.Forms.ContextMenuStrip contextMenuTab;
		private System.Windows.Forms.ToolStripMenuItem menuItemCloseTab;
		private System.Windows.Forms.ToolStripMenuItem menuItemTabProperties;
		private System.Windows.Forms.ToolStripMenuItem menuItemCopyFileToOtherProject;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolStripMenuItem menuItemRenumberCircuitPages;
		private System.Windows.Forms.ToolStripMenuItem menuItemRenumberFolderPages;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWindow));
			this.contextMenuCircuit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCloseProjectWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRemoveFileFromProject = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRenameFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDuplicateFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCopyFileToOtherProject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRenumberCircuitPages = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCircuitProps = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorCircuitOnTop = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemCircuitOnTop = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemAddFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemNewProjectCircuitFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemExistingProjectFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.MenuItemAddActiveWindowToProject = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemRemoveActiveWindowFromProject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRemoveFolderFromProject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRenumberFolderPages = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFolderProps = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorFolderOnTop = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemFolderOnTop = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuObjectsToBePlaced = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemOpenFolderInSymbolLibrary = new System.Windows.Forms.ToolStripMenuItem();
			this.separatorObjectsOnTop = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemObjectsOnTop = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemCloseTab = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemTabProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl = new ClosableTabControl();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuCircuit.SuspendLayout();
			this.contextMenuFolder.SuspendLayout();
			this.contextMenuObjectsToBePlaced.SuspendLayout();
			this.contextMenuTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuCircuit
			// 
			this.contextMenuCircuit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openToolStripMenuItem,
				this.menuItemCloseProjectWindows,
				this.toolStripSeparator1,
				this.menuItemRemoveFileFromProject,
				this.menuItemRenameFile,
				this.menuItemDuplicateFile,
				this.menuItemCopyFileToOtherProject,
				this.toolStripSeparator2,
				this.menuItemRenumberCircuitPages,
				this.menuItemCircuitProps,
				this.separatorCircuitOnTop,
				this.menuItemCircuitOnTop});
			this.contextMenuCircuit.Name = "contextMenuCircuit";
			this.contextMenuCircuit.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuCircuit.Size = new System.Drawing.Size(265, 242);
			this.contextMenuCircuit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuCircuit_Opening);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.openToolStripMenuItem.Text = "~MenuItemOpenProjectFile";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// menuItemCloseProjectWindows
			// 
			this.menuItemCloseProjectWindows.Name = "menuItemCloseProjectWindows";
			this.menuItemCloseProjectWindows.Size = new System.Drawing.Size(264, 22);
			this.menuItemCloseProjectWindows.Text = "~MenuItemCloseProjectWindows";
			this.menuItemCloseProjectWindows.Click += new System.EventHandler(this.menuItemCloseProjectWindows_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(261, 6);
			// 
			// menuItemRemoveFileFromProject
			// 
			this.menuItemRemoveFileFromProject.Name = "menuItemRemoveFileFromProject";
			this.menuItemRemoveFileFromProject.Size = new System.Drawing.Size(264, 22);
			this.menuItemRemoveFileFromProject.Text = "~MenuItemRemoveFileFromProject";
			this.menuItemRemoveFileFromProject.Click += new System.EventHandler(this.menuItemRemoveFileFromProject_Click);
			// 
			// menuItemRenameFile
			// 
			this.menuItemRenameFile.Name = "menuItemRenameFile";
			this.menuItemRenameFile.Size = new System.Drawing.Size(264, 22);
			this.menuItemRenameFile.Text = "~MenuItemRenameFile";
			this.menuItemRenameFile.Click += new System.EventHandler(this.menuItemRenameFile_Click);
			// 
			// menuItemDuplicateFile
			// 
			this.menuItemDuplicateFile.Name = "menuItemDuplicateFile";
			this.menuItemDuplicateFile.Size = new System.Drawing.Size(264, 22);
			this.menuItemDuplicateFile.Text = "~MenuItemDuplicateFile";
			this.menuItemDuplicateFile.Click += new System.EventHandler(this.menuItemDuplicateFile_Click);
			// 
			// menuItemCopyFileToOtherProject
			// 
			this.menuItemCopyFileToOtherProject.Name = "menuItemCopyFileToOtherProject";
			this.menuItemCopyFileToOtherProject.Size = new System.Drawing.Size(264, 22);
			this.menuItemCopyFileToOtherProject.Text = "~MenuItemCopyFileToOtherProject";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(261, 6);
			// 
			// menuItemRenumberCircuitPages
			// 
			this.menuItemRenumberCircuitPages.Name = "menuItemRenumberCircuitPages";
			this.menuItemRenumberCircuitPages.Size = new System.Drawing.Size(264, 22);
			this.menuItemRenumberCircuitPages.Text = "~MenuItemRenumberProjectPages";
			this.menuItemRenumberCircuitPages.Click += new System.EventHandler(this.menuItemRenumberPages_Click);
			// 
			// menuItemCircuitProps
			// 
			this.menuItemCircuitProps.Name = "menuItemCircuitProps";
			this.menuItemCircuitProps.Size = new System.Drawing.Size(264, 22);
			this.menuItemCircuitProps.Text = "~MenuItemCircuitProps";
			this.menuItemCircuitProps.Click += new System.EventHandler(this.menuItemCircuitProps_Click);
			// 
			// separatorCircuitOnTop
			// 
			this.separatorCircuitOnTop.Name = "separatorCircuitOnTop";
			this.separatorCircuitOnTop.Size = new System.Drawing.Size(261, 6);
			// 
			// menuItemCircuitOnTop
			// 
			this.menuItemCircuitOnTop.Name = "menuItemCircuitOnTop";
			this.menuItemCircuitOnTop.Size = new System.Drawing.Size(264, 22);
			this.menuItemCircuitOnTop.Text = "~OptionWindowAlwaysOnTop";
			this.menuItemCircuitOnTop.Click += new System.EventHandler(this.menuItemOnTop_Click);
			// 
			// contextMenuFolder
			// 
			this.contextMenuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemAddFile,
				this.toolStripSeparator4,
				this.MenuItemAddActiveWindowToProject,
				this.MenuItemRemoveActiveWindowFromProject,
				this.toolStripSeparator3,
				this.toolStripMenuItemNewFolder,
				this.menuItemRemoveFolderFromProject,
				this.toolStripSeparator5,
				this.menuItemRenumberFolderPages,
				this.menuItemFolderProps,
				this.separatorFolderOnTop,
				this.menuItemFolderOnTop});
			this.contextMenuFolder.Name = "contextMenuCircuit";
			this.contextMenuFolder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuFolder.Size = new System.Drawing.Size(323, 204);
			this.contextMenuFolder.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFolder_Opening);
			// 
			// menuItemAddFile
			// 
			this.menuItemAddFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemNewProjectCircuitFile,
				this.toolStripMenuItem2,
				this.menuItemExistingProjectFiles});
			this.menuItemAddFile.Name = "menuItemAddFile";
			this.menuItemAddFile.Size = new System.Drawing.Size(322, 22);
			this.menuItemAddFile.Text = "~MenuItemAddFile";
			// 
			// menuItemNewProjectCircuitFile
			// 
			this.menuItemNewProjectCircuitFile.Image = EvviVan.Properties.Resources.TreeViewCircuit1;
			this.menuItemNewProjectCircuitFile.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuItemNewProjectCircuitFile.Name = "menuItemNewProjectCircuitFile";
			this.menuItemNewProjectCircuitFile.Size = new System.Drawing.Size(260, 22);
			this.menuItemNewProjectCircuitFile.Text = "~MenuItemNewProjectCircuitFile";
			this.menuItemNewProjectCircuitFile.Click += new System.EventHandler(this.menuItemNewProjectCircuitFile_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
			this.toolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(260, 22);
			this.toolStripMenuItem2.Text = "~MenuItemNewProjectPartsListFile";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			// 
			// menuItemExistingProjectFiles
			// 
			this.menuItemExistingProjectFiles.Name = "menuItemExistingProjectFiles";
			this.menuItemExistingProjectFiles.Size = new System.Drawing.Size(260, 22);
			this.menuItemExistingProjectFiles.Text = "~MenuItemExistingProjectFiles";
			this.menuItemExistingProjectFiles.Click += new System.EventHandler(this.menuItemExistingProjectFiles_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(319, 6);
			// 
			// MenuItemAddActiveWindowToProject
			// 
			this.MenuItemAddActiveWindowToProject.Name = "MenuItemAddActiveWindowToProject";
			this.MenuItemAddActiveWindowToProject.Size = new System.Drawing.Size(322, 22);
			this.MenuItemAddActiveWindowToProject.Text = "~MenuItemAddActiveWindowToProject";
			this.MenuItemAddActiveWindowToProject.Click += new System.EventHandler(this.MenuItemAddActiveWindowToProject_Click);
			// 
			// MenuItemRemoveActiveWindowFromProject
			// 
			this.MenuItemRemoveActiveWindowFromProject.Name = "MenuItemRemoveActiveWindowFromProject";
			this.MenuItemRemoveActiveWindowFromProject.Size = new System.Drawing.Size(322, 22);
			this.MenuItemRemoveActiveWindowFromProject.Text = "~MenuItemRemoveActiveWindowFromProject";
			this.MenuItemRemoveActiveWindowFromProject.Click += new System.EventHandler(this.MenuItemRemoveActiveWindowFromProject_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(319, 6);
			// 
			// toolStripMenuItemNewFolder
			// 
			this.toolStripMenuItemNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemNewFolder.Image")));
			this.toolStripMenuItemNewFolder.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.toolStripMenuItemNewFolder.Name = "toolStripMenuItemNewFolder";
			this.toolStripMenuItemNewFolder.Size = new System.Drawing.Size(322, 22);
			this.toolStripMenuItemNewFolder.Text = "~MenuItemNewProjectFolder";
			this.toolStripMenuItemNewFolder.Visible = false;
			this.toolStripMenuItemNewFolder.Click += new System.EventHandler(this.toolStripMenuItemNewFolder_Click);
			// 
			// menuItemRemoveFolderFromProject
			// 
			this.menuItemRemoveFolderFromProject.Name = "menuItemRemoveFolderFromProject";
			this.menuItemRemoveFolderFromProject.Size = new System.Drawing.Size(322, 22);
			this.menuItemRemoveFolderFromProject.Text = "~MenuItemRemoveFolderFromProject";
			this.menuItemRemoveFolderFromProject.Visible = false;
			this.menuItemRemoveFolderFromProject.Click += new System.EventHandler(this.menuItemRemoveFolderFromProject_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(319, 6);
			this.toolStripSeparator5.Visible = false;
			// 
			// menuItemRenumberFolderPages
			// 
			this.menuItemRenumberFolderPages.Name = "menuItemRenumberFolderPages";
			this.menuItemRenumberFolderPages.Size = new System.Drawing.Size(322, 22);
			this.menuItemRenumberFolderPages.Text = "~MenuItemRenumberProjectPages";
			this.menuItemRenumberFolderPages.Click += new System.EventHandler(this.menuItemRenumberPages_Click);
			// 
			// menuItemFolderProps
			// 
			this.menuItemFolderProps.Name = "menuItemFolderProps";
			this.menuItemFolderProps.Size = new System.Drawing.Size(322, 22);
			this.menuItemFolderProps.Text = "~MenuItemFolderProps";
			this.menuItemFolderProps.Click += new System.EventHandler(this.menuItemFolderProps_Click);
			// 
			// separatorFolderOnTop
			// 
			this.separatorFolderOnTop.Name = "separatorFolderOnTop";
			this.separatorFolderOnTop.Size = new System.Drawing.Size(319, 6);
			// 
			// menuItemFolderOnTop
			// 
			this.menuItemFolderOnTop.Name = "menuItemFolderOnTop";
			this.menuItemFolderOnTop.Size = new System.Drawing.Size(322, 22);
			this.menuItemFolderOnTop.Text = "~OptionWindowAlwaysOnTop";
			this.menuItemFolderOnTop.Click += new System.EventHandler(this.menuItemOnTop_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "TreeViewFolder1.bmp");
			this.imageList1.Images.SetKeyName(1, "TreeViewFolder2.bmp");
			this.imageList1.Images.SetKeyName(2, "TreeViewCircuit1.bmp");
			this.imageList1.Images.SetKeyName(3, "TreeViewPartsList3.bmp");
			this.imageList1.Images.SetKeyName(4, "lock.gif");
			this.imageList1.Images.SetKeyName(5, "warn.gif");
			this.imageList1.Images.SetKeyName(6, "TreeViewBox.bmp");
			this.imageList1.Images.SetKeyName(7, "flash.gif");
			// 
			// contextMenuObjectsToBePlaced
			// 
			this.contextMenuObjectsToBePlaced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemOpenFolderInSymbolLibrary,
				this.separatorObjectsOnTop,
				this.menuItemObjectsOnTop});
			this.contextMenuObjectsToBePlaced.Name = "contextMenuObjectsToBePlaced";
			this.contextMenuObjectsToBePlaced.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuObjectsToBePlaced.Size = new System.Drawing.Size(286, 54);
			this.contextMenuObjectsToBePlaced.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuObjectsToBePlaced_Opening);
			// 
			// menuItemOpenFolderInSymbolLibrary
			// 
			this.menuItemOpenFolderInSymbolLibrary.Name = "menuItemOpenFolderInSymbolLibrary";
			this.menuItemOpenFolderInSymbolLibrary.Size = new System.Drawing.Size(285, 22);
			this.menuItemOpenFolderInSymbolLibrary.Text = "~MenuItemOpenFolderInSymbolLibrary";
			this.menuItemOpenFolderInSymbolLibrary.Click += new System.EventHandler(this.menuItemOpenFolderInSymbolLibrary_Click);
			// 
			// separatorObjectsOnTop
			// 
			this.separatorObjectsOnTop.Name = "separatorObjectsOnTop";
			this.separatorObjectsOnTop.Size = new System.Drawing.Size(282, 6);
			// 
			// menuItemObjectsOnTop
			// 
			this.menuItemObjectsOnTop.Name = "menuItemObjectsOnTop";
			this.menuItemObjectsOnTop.Size = new System.Drawing.Size(285, 22);
			this.menuItemObjectsOnTop.Text = "~OptionWindowAlwaysOnTop";
			this.menuItemObjectsOnTop.Click += new System.EventHandler(this.menuItemOnTop_Click);
			// 
			// contextMenuTab
			// 
			this.contextMenuTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemCloseTab,
				this.menuItemTabProperties});
			this.contextMenuTab.Name = "contextMenuTab";
			this.contextMenuTab.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuTab.Size = new System.Drawing.Size(191, 48);
			this.contextMenuTab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTab_Opening);
			// 
			// menuItemCloseTab
			// 
			this.menuItemCloseTab.Image = EvviVan.Properties.Resources.close;
			this.menuItemCloseTab.Name = "menuItemCloseTab";
			this.menuItemCloseTab.Size = new System.Drawing.Size(190, 22);
			this.menuItemCloseTab.Text = "~MenuItemClose";
			this.menuItemCloseTab.Click += new System.EventHandler(this.menuItemCloseTab_Click);
			// 
			// menuItemTabProperties
			// 
			this.menuItemTabProperties.Name = "menuItemTabProperties";
			this.menuItemTabProperties.Size = new System.Drawing.Size(190, 22);
			this.menuItemTabProperties.Text = "~MenuItemProperties";
			this.menuItemTabProperties.Click += new System.EventHandler(this.menuItemTabProperties_Click);
			// 
			// tabControl
			// 
			this.tabControl._f1e2b_ = EvviVan.Properties.Resources.close;
			this.tabControl.ContextMenuStrip = this.contextMenuTab;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl.ImageList = this.imageList2;
			this.tabControl.ItemSize = new System.Drawing.Size(10, 22);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.ShowToolTips = true;
			this.tabControl.Size = new System.Drawing.Size(292, 266);
			this.tabControl.TabIndex = 3;
			this.tabControl.TabStop = false;
			this.tabControl.TabCloseClicked += new ClosableTabControl.TabCloseEventHandler(this.tabControl_TabCloseClicked);
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "play.gif");
			this.imageList2.Images.SetKeyName(1, "pause.gif");
			// 
			// ProjectWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.tabControl);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "~TitleProject";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProjectTree_FormClosing);
			this.ResizeBegin += new System.EventHandler(this.Form_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.Form_ResizeEnd);
			this.Resize += new System.EventHandler(this.Form_Resize);
			this.contextMenuCircuit.ResumeLayout(false);
			this.contextMenuFolder.ResumeLayout(false);
			this.contextMenuObjectsToBePlaced.ResumeLayout(false);
			this.contextMenuTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
