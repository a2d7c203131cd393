/*
 * Shows list-definition files in a tree under a standard root and a user-defined root, grouped by
 * category, and previews the selected definition as a table evaluated against RootObject. After
 * construction, callers feed file paths through the two Add methods, each of which rebuilds the
 * tree. One details collection is the source of the tree. Copy, add, rename, remove and save each
 * change it and then call PopulateTreeView, which keeps node expansion and reselects FileName.
 * FileName holds the current choice, which a caller reads after the dialog closes with OK.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Base;
using ValdeVan.EvviVan.Table.Controls;
using GalriVia;

#endregion Using directives

namespace ValdeVan.EvviVan.FlexList.Controls
{
	public class FlexListDefinitionManagementDialog : Form
	{
		#region Construction and disposal

		/// <summary>
		/// _listManagement is assigned first because UpdateDialogTitle reads it. ZoomKey forwards
		/// to tableView, so it can only be set after InitializeComponent has created that control.
		/// A location with either coordinate at int.MinValue keeps the designer's CenterParent
		/// start position.
		/// </summary>
		public FlexListDefinitionManagementDialog(Point location, IFlexListObject rootObject, bool listManagement)
		{
			_listManagement = listManagement;

			InitializeComponent();

			UpdateDialogTitle();

			SharedResources.ReplaceHelpButton(this, helpButton, buttonHelp_Click);
			SharedResources.TranslateControls(this);

			InitializeLocation(location);
			RootObject = rootObject;
			FileName = "";
			ZoomKey = Keys.Control;
			TableRows = 3;
		}

		#endregion Construction and disposal

		#region Public methods

		/// <summary>
		/// Entries added here are flagged as not user-defined, so they go under the standard root
		/// and Edit, Rename and Remove stay disabled for them. Any exception is swallowed and the
		/// tree is then not rebuilt.
		/// </summary>
		public void AddFileOfBuiltInListDefinitions(string[] pathAndFileNameOfBuiltInList)
		{
			try
			{
				_listDefinitionDetailsCollection.AddRange(pathAndFileNameOfBuiltInList, false);
				PopulateTreeView();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Entries added here are flagged user-defined, which enables Edit, Rename and Remove when
		/// one of them is selected.
		/// </summary>
		public void AddFileOfUserDefinedListDefinitions(string[] pathAndFileNameOfUserDefinedList)
		{
			try
			{
				_listDefinitionDetailsCollection.AddRange(pathAndFileNameOfUserDefinedList, true);
				PopulateTreeView();
			}
			catch (Exception)
			{
			}
		}

		#endregion Public methods

                #region Public properties

                public bool CompressFiles { get; set; }
                
                public string FileName { get; set; }
                
		/// <summary>
		/// Returns the file names of user-defined entries in collection order, or an empty array
		/// when the collection is empty or reading it throws.
		/// </summary>
		public string[] UserDefinedTemplates
		{
			get
			{
				try
				{
					if (_listDefinitionDetailsCollection != null && _listDefinitionDetailsCollection.Count > 0)
					{
						var userDefinedTemplates = new List<string>();
						foreach (FlexListDefinitionDetails details in _listDefinitionDetailsCollection)
							if (details.UserDefined)
								userDefinedTemplates.Add(details.FileName);

						return userDefinedTemplates.ToArray();
					}
				}
				catch (Exception)
				{
				}
				return new string[0];
			}
		}

                public IFlexListObject RootObject { get; set; }
                
                /// <summary>
                /// Has no storage of its own and reads and writes the preview table's zoom key
                /// directly.
                /// </summary>
                public Keys ZoomKey
                {
                        get => tableView.ZoomKey;
                        set => tableView.ZoomKey = value;
                }

                /// <summary>
                /// Caps how many body rows the preview scrolls through beneath the header rows.
                /// Zero or less passes -1 to LimitScroll, which leaves scrolling unlimited.
                /// </summary>
                public int TableRows { get; set; }

                #endregion Public properties

                #region Private methods

		private void UpdateDialogTitle()
		{
			if (_listManagement)
				Text = "~TitleManageListTemplates";
			else
				Text = "~TitleSelectListTemplate";
		}

		/// <summary>
		/// int.MinValue in either coordinate means no location was given, and the form then opens
		/// centred on its parent.
		/// </summary>
		private void InitializeLocation(Point location)
		{
			if (location.X != int.MinValue && location.Y != int.MinValue)
			{
				Location = location;
				StartPosition = FormStartPosition.Manual;
			}
		}

		/// <summary>
		/// The expansion state must be read before FillTreeView clears the nodes and must be
		/// reapplied afterwards. EndUpdate sits outside the try, so drawing resumes even when a
		/// step throws.
		/// </summary>
		private void PopulateTreeView()
		{
			listTree.BeginUpdate();
			try
			{
				Dictionary<string, bool> currentTreeNodeExpansionState = CollectTreeViewExpansionState();

				FillTreeView();

				RestoreTreeViewExpansionState(currentTreeNodeExpansionState);

				EnsureSelectedNode();
			}
			catch (Exception)
			{
			}
			listTree.EndUpdate();
			listTree.Focus();

			UpdateButtonStates();
		}

		private void FillTreeView()
		{
			try
			{
				listTree.Nodes.Clear();
				// The root nodes are keyed by the untranslated resource text and show the
				// translated text.
				TreeNode builtInRootNode = listTree.Nodes.Add("~StandardListDefinitions", SharedResources.TransProg("~StandardListDefinitions"));
				TreeNode userDefinedRootNode = listTree.Nodes.Add("~UserDefinedListDefinitions", SharedResources.TransProg("~UserDefinedListDefinitions"));

				foreach (FlexListDefinitionDetails listDefinitionDetails in _listDefinitionDetailsCollection)
				{
					TreeNode parentNode = listDefinitionDetails.UserDefined ? userDefinedRootNode : builtInRootNode;

					TreeNode categoryNode;
					// Categories are keyed by their raw string, so entries with the same category
					// under the same root share one folder node. Image indexes 0 and 1 are the
					// closed and open folder, and 2 is the sheet icon.
					if (parentNode.Nodes.ContainsKey(listDefinitionDetails.Category))
						categoryNode = parentNode.Nodes[listDefinitionDetails.Category];
					else
						categoryNode = parentNode.Nodes.Add(listDefinitionDetails.Category, SharedResources.TransProg(listDefinitionDetails.Category), 0, 1);

					string listDefinitionName = string.IsNullOrEmpty(listDefinitionDetails.Name) ? listDefinitionDetails.FileName : SharedResources.TransProg(listDefinitionDetails.Name);
					// List nodes are keyed by file name so that EnsureSelectedNode can find them.
					// Only list nodes carry a Tag, and GetSelectedListDefinitionDetails relies on
					// that to tell lists from folders.
					TreeNode listNode = categoryNode.Nodes.Add(listDefinitionDetails.FileName, listDefinitionName, 2, 2);
					listNode.Tag = listDefinitionDetails;
				}
			}
			catch (Exception)
			{
			}
		}

		private Dictionary<string, bool> CollectTreeViewExpansionState()
		{
			var currentTreeNodeExpansionState = new Dictionary<string, bool>();
			IEnumerable<TreeNode> collectedTreeNodes = Collect(listTree.Nodes);
			foreach (TreeNode treeNode in collectedTreeNodes)
				currentTreeNodeExpansionState[treeNode.FullPath] = treeNode.IsExpanded;
			return currentTreeNodeExpansionState;
		}

		private void RestoreTreeViewExpansionState(Dictionary<string, bool> currentTreeNodeExpansionState)
		{
			try
			{
				IEnumerable<TreeNode> enumerable = Collect(listTree.Nodes);
				foreach (TreeNode treeNode in enumerable)
					if (currentTreeNodeExpansionState.ContainsKey(treeNode.FullPath) && currentTreeNodeExpansionState[treeNode.FullPath])
						treeNode.Expand();

				// An empty state means the tree had no nodes before this rebuild, as on the first
				// Add call. Only the two roots are then expanded, showing the categories.
				if (currentTreeNodeExpansionState.Count == 0)
				{
					foreach (TreeNode node in listTree.Nodes)
						node.Expand();
				}
			}
			catch (Exception)
			{
			}
		}

		private void EnsureSelectedNode()
		{
			if (!string.IsNullOrEmpty(FileName))
			{
				// When the same file is listed under both roots, the first match in tree order is
				// selected.
				TreeNode[] nodes = listTree.Nodes.Find(FileName, true);
				if (nodes != null && nodes.Length > 0)
					listTree.SelectedNode = nodes[0];
			}
		}

		/// <summary>
		/// Yields every node depth-first in pre-order, each parent before its children, recursing
		/// lazily.
		/// </summary>
		private IEnumerable<TreeNode> Collect(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (TreeNode child in Collect(node.Nodes))
					yield return child;
			}
		}

                private void FlexListDefinitionManagementDialog_Load(object sender, EventArgs e)
                {
                        SharedResources.global_dlg_handle = Handle;
                }

                private void buttonHelp_Click(object sender, EventArgs e)
                {
                        try
                        {
                                SharedResources.OpenHelp(this, "flexlist-manage-definitions");
                        }
                        catch (Exception)
                        {
                        }
                }

                private void listTree_AfterSelect(object sender, TreeViewEventArgs e)
                {
			try
			{
				// A null Tag means a root or category node is selected. The preview definition is
				// dropped and the table is emptied, which also makes Rename do nothing.
				if (e.Node.Tag != null)
				{
					var listDefinitionDetails = (FlexListDefinitionDetails)e.Node.Tag;
					// FileName must be set before loading, because
					// LoadSelectedListDefinitionForPreview reads the file to load from it.
					FileName = listDefinitionDetails.FileName;

					LoadSelectedListDefinitionForPreview();
				}
				else
				{
					_listDefinitionForPreview = null;
					tableView.LoadTable(null, true);
					tableView.LimitScroll(true, -1, 0, 0, 1);
				}

				UpdateButtonStates();
			}
			catch (Exception)
			{
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			try
			{
				// A null definition starts a new one. The null file name makes SaveListDefinition
				// ask for a target path.
				EditList(null, null);
			}
			catch (Exception)
			{
			}
		}

		private void buttonCreateCopy_Click(object sender, EventArgs e)
		{
			try
			{
				if (!string.IsNullOrEmpty(FileName))
				{
					var saveFileDialog = new SaveFileDialog();
					saveFileDialog.Title = SharedResources.TransProg("~TitleSaveListTemplate");
					saveFileDialog.AddExtension = true;
					saveFileDialog.CheckPathExists = true;
					saveFileDialog.DefaultExt = ".xml";
					saveFileDialog.Filter = SharedResources.TransProg("~FileTypeList") + " (*.lst)|*.lst|" + SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
					saveFileDialog.ValidateNames = true;
					saveFileDialog.FileName = Path.GetFileName(FileName);

					// A successful copy is registered as user-defined and becomes FileName, so the
					// rebuilt tree selects the new copy.
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
						if (CreateCopy(FileName, saveFileDialog.FileName))
						{
							FileName = saveFileDialog.FileName;
							_listDefinitionDetailsCollection.Add(FileName, true);
							PopulateTreeView();
						}
						else
							MessageBox.Show(SharedResources.TransProg("~MessageFailedToSaveFile"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				}
			}
			catch (Exception)
			{
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				FlexListDefinitionDetails selectedListDefinitionDetails = GetSelectedListDefinitionDetails();
				if (selectedListDefinitionDetails != null)
				{
					var listDefinitionToEdit = new FlexListDefinition();
					// The edit works on a freshly loaded instance, separate from
					// _listDefinitionForPreview.
					if (listDefinitionToEdit.Load(selectedListDefinitionDetails.FileName))
						EditList(listDefinitionToEdit, selectedListDefinitionDetails.FileName);
					else
						MessageBox.Show(SharedResources.TransProg("~MessageFailedToLoadFile"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception)
			{
			}
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			try
			{
				FlexListDefinitionDetails selectedListDefinitionDetails = GetSelectedListDefinitionDetails();
				if (selectedListDefinitionDetails != null)
				{
					// Only the collection entry is dropped. This method deletes no file on disk.
					_listDefinitionDetailsCollection.Remove(selectedListDefinitionDetails);
					PopulateTreeView();
				}
			}
			catch (Exception)
			{
			}
		}

		private void buttonRename_Click(object sender, EventArgs e)
		{
			try
			{
				FlexListDefinitionDetails selectedListDefinitionDetails = GetSelectedListDefinitionDetails();
				// The rename dialog edits _listDefinitionForPreview in place, so a loaded preview
				// is required. The file is rewritten only when the name or category actually
				// differs from the stored details.
				if (selectedListDefinitionDetails != null && _listDefinitionForPreview != null)
				{
					using (var renameDialog = new FlexListDefinitionRenameDialog())
					{
						renameDialog.nameAndCategoryControl1.DefineCategories(_listDefinitionDetailsCollection.GetCategories().ToArray());
						renameDialog.nameAndCategoryControl1.ListDefinition = _listDefinitionForPreview;
						if (renameDialog.ShowDialog() == DialogResult.OK &&
							(!string.Equals(_listDefinitionForPreview.Name, selectedListDefinitionDetails.Name) ||
							!string.Equals(_listDefinitionForPreview.Category, selectedListDefinitionDetails.Category)))
						{
							if (SaveListDefinition(_listDefinitionForPreview, selectedListDefinitionDetails.FileName))
							{
								selectedListDefinitionDetails.Name = _listDefinitionForPreview.Name;
								selectedListDefinitionDetails.Category = _listDefinitionForPreview.Category;
								_listDefinitionDetailsCollection.Add(selectedListDefinitionDetails);
								PopulateTreeView();
							}
							else
							{
								// The save failed, so the preview's name and category are put back
								// to match the file and the tree.
								_listDefinitionForPreview.Name = selectedListDefinitionDetails.Name;
								_listDefinitionForPreview.Category = selectedListDefinitionDetails.Category;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void buttonAddExistingFiles_Click(object sender, EventArgs e)
		{
			try
			{
				var openFileDialog = new OpenFileDialog();
				openFileDialog.Title = SharedResources.TransProg("~TitleSelectListTemplate");
				openFileDialog.AddExtension = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = ".xml";
				openFileDialog.Filter = SharedResources.TransProg("~FileTypeList") + " (*.lst)|*.lst|" + SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
				openFileDialog.ValidateNames = true;
				openFileDialog.Multiselect = true;

				if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileNames != null && openFileDialog.FileNames.Length > 0)
				{
					// Every chosen file is registered as user-defined. The first one becomes
					// FileName, so it is selected after the rebuild.
					_listDefinitionDetailsCollection.AddRange(openFileDialog.FileNames, true);
					FileName = openFileDialog.FileNames[0];
					PopulateTreeView();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Double-clicking a list node accepts the dialog with that file, and setting DialogResult
		/// closes the modal form. Double-clicking a folder node does nothing.
		/// </summary>
		private void listTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			FlexListDefinitionDetails selectedListDefinitionDetails = GetSelectedListDefinitionDetails();
			if (selectedListDefinitionDetails != null)
			{
				FileName = selectedListDefinitionDetails.FileName;
				DialogResult = DialogResult.OK;
			}
		}


		#endregion Private methods

		#region Implementation

		private bool CreateCopy(string sourceFileName, string targetFileName)
		{
			try
			{
                                // The target is deleted first because File.Copy without overwrite
                                // throws when the target exists. A target that is the source file
                                // itself is not deleted, so the copy then fails.
                                if (File.Exists(targetFileName) && !string.Equals(Path.GetFullPath(sourceFileName), Path.GetFullPath(targetFileName), StringComparison.OrdinalIgnoreCase))
                                        File.Delete(targetFileName);
                                // Any exception from the delete or the copy returns false, which
                                // the caller reports as a failed save.
                                File.Copy(sourceFileName, targetFileName);

				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// One FlexListDefinition instance is reused across selections. If Load fails, the label
		/// and table keep showing the previous preview.
		/// </summary>
		private void LoadSelectedListDefinitionForPreview()
		{
			try
			{
				if (string.IsNullOrEmpty(FileName))
					return;

				if (_listDefinitionForPreview == null)
					_listDefinitionForPreview = new FlexListDefinition();

				if (_listDefinitionForPreview.Load(FileName))
				{
					string previewCaption = SharedResources.TransProg("~LabelPreview");
					if (!string.IsNullOrEmpty(_listDefinitionForPreview.Name))
						previewCaption += ": " + SharedResources.TransProg(_listDefinitionForPreview.Name);
					previewLabel.Text = previewCaption;

					UpdatePreviewWithListEvaluationResult();
				}
			}
			catch (Exception)
			{
			}
		}

		private void UpdatePreviewWithListEvaluationResult()
		{
			try
			{
				FlexListResult evaluationResult = FlexListEvaluator.Evaluate(_listDefinitionForPreview, RootObject, null);
				tableView.LoadTable(evaluationResult.Table, false);
				int headerRows = evaluationResult.Table == null ? 0 : evaluationResult.Table.GetNumberOfHeaderRows();
				// When the result has header rows but no data rows, a row built from the view's
				// position cells is appended to the result.
				if (evaluationResult.Table != null && evaluationResult.Table.Rows.Count == headerRows && _listDefinitionForPreview != null && _listDefinitionForPreview.View != null)
					evaluationResult.AppendAdditionalRow(_listDefinitionForPreview.View.GetPositionRowCells());
				// For example, 2 header rows and TableRows 3 give maximumY 5; TableRows 0 gives
				// -1.
				int maximumY = TableRows > 0 ? headerRows + TableRows : -1;
				tableView.LimitScroll(true, maximumY, 0, 0, 1);
			}
			catch (Exception)
			{
			}
		}

		private FlexListDefinitionDetails GetSelectedListDefinitionDetails()
		{
			if (listTree.SelectedNode != null && listTree.SelectedNode.Tag != null)
				return (FlexListDefinitionDetails)listTree.SelectedNode.Tag;
			return null;
		}

		private void UpdateButtonStates()
		{
			try
			{
				FlexListDefinitionDetails selectedListDefinitionDetails = GetSelectedListDefinitionDetails();
				// Edit, Rename and Remove need a user-defined list. Create Copy accepts any list
				// node. OK is switched only in selection mode, so in management mode it keeps its
				// current state.
				if (selectedListDefinitionDetails != null && selectedListDefinitionDetails.UserDefined)
				{
					_editButton.Enabled = true;
					_renameButton.Enabled = true;
					_removeButton.Enabled = true;
				}
				else
				{
					_editButton.Enabled = false;
					_renameButton.Enabled = false;
					_removeButton.Enabled = false;
				}

				if (selectedListDefinitionDetails != null)
				{
					_createCopyButton.Enabled = true;
					if (!_listManagement)
						okButton.Enabled = true;
				}
				else
				{
					_createCopyButton.Enabled = false;
					if (!_listManagement)
						okButton.Enabled = false;
				}
			}
			catch (Exception)
			{
			}
		}

		private void EditList(FlexListDefinition listDefinitionToEdit, string fileName)
		{
			// This uses the same int.MinValue pair that InitializeLocation treats as no position.
			Point point = new Point(int.MinValue, int.MinValue);
			using (var editingDialog = new FlexListDefinitionEditingDialog(point, listDefinitionToEdit, RootObject))
			{
				// The tree is rebuilt only when the editor returns OK and the save succeeds.
				// Cancelling or a failed save leaves the tree unchanged.
				if (editingDialog.ShowDialog() == DialogResult.OK && SaveListDefinition(editingDialog.ListDefinition, fileName))
					PopulateTreeView();
			}
		}

		/// <summary>
		/// Saves to fileName when one is given, otherwise asks for a path. Each failed save shows a
		/// warning, clears the path and loops back to the prompt, until a save succeeds or the user
		/// cancels, which returns false. For example, a write to a read-only file warns once and
		/// then opens the save dialog. On success the path becomes FileName and is registered as
		/// user-defined.
		/// </summary>
		private bool SaveListDefinition(FlexListDefinition listDefinition, string fileName)
		{
			try
			{
				string fileNameToSave = null;
				if (!string.IsNullOrEmpty(fileName))
					fileNameToSave = fileName;

				var saved = false;
				do
				{
					if (string.IsNullOrEmpty(fileNameToSave))
					{
						var saveFileDialog = new SaveFileDialog();
						saveFileDialog.Title = SharedResources.TransProg("~TitleSaveListTemplate");
						saveFileDialog.AddExtension = true;
						saveFileDialog.CheckPathExists = true;
						saveFileDialog.DefaultExt = ".xml";
						saveFileDialog.Filter = SharedResources.TransProg("~FileTypeList") + " (*.lst)|*.lst|" + SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
						saveFileDialog.ValidateNames = true;
						saveFileDialog.RestoreDirectory = true;

						if (saveFileDialog.ShowDialog() == DialogResult.OK)
							fileNameToSave = saveFileDialog.FileName;
						else
							return false;
					}

					if (!string.IsNullOrEmpty(fileNameToSave))
					{
						if (listDefinition.Save(fileNameToSave, CompressFiles))
						{
							saved = true;
							FileName = fileNameToSave;
							_listDefinitionDetailsCollection.Add(FileName, true);
							return true;
						}
						else
						{
							MessageBox.Show(SharedResources.TransProg("~MessageFailedToSaveFile"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							fileNameToSave = null;
						}
					}
				} while (!saved);
			}
			catch (Exception)
			{
			}
			return false;

		}

		#endregion Implementation

		#region Windows Forms designer generated code

		/// <summary>
		/// Disposing the components container also disposes the tree icon image list created in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a horizontal split: the tree and the action buttons sit in the top panel, and the
		/// preview label and table sit in the bottom panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlexListDefinitionManagementDialog));
			this.treeIconImageList = new System.Windows.Forms.ImageList(this.components);
			this.previewLabel = new System.Windows.Forms.Label();
			this.tableView = new ValdeVan.EvviVan.Table.Controls.TableView();
			this.helpButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this._newButton = new System.Windows.Forms.Button();
			this._editButton = new System.Windows.Forms.Button();
			this._removeButton = new System.Windows.Forms.Button();
			this._createCopyButton = new System.Windows.Forms.Button();
			this._renameButton = new System.Windows.Forms.Button();
			this._addButton = new System.Windows.Forms.Button();
			this.splitter = new System.Windows.Forms.SplitContainer();
			this.listTree = new SmoothTreeView();
			this.splitter.Panel1.SuspendLayout();
			this.splitter.Panel2.SuspendLayout();
			this.splitter.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeIconImageList
			// 
			this.treeIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeIconImageList.ImageStream")));
			this.treeIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.treeIconImageList.Images.SetKeyName(0, "Folder_Closed.bmp");
			this.treeIconImageList.Images.SetKeyName(1, "Folder_Open.bmp");
			this.treeIconImageList.Images.SetKeyName(2, "Sheet.bmp");
			// 
			// previewLabel
			// 
			this.previewLabel.AutoSize = true;
			this.previewLabel.Location = new System.Drawing.Point(3, 0);
			this.previewLabel.Name = "previewLabel";
			this.previewLabel.Size = new System.Drawing.Size(78, 13);
			this.previewLabel.TabIndex = 1;
			this.previewLabel.Text = "~LabelPreview";
			// 
			// tableView
			// 
			this.tableView.AllowDrop = true;
			this.tableView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tableView.AutoScroll = true;
			this.tableView.AutoScrollMinSize = new System.Drawing.Size(612, 156);
			this.tableView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableView.Editable = false;
			this.tableView.GridColor = System.Drawing.Color.LightGray;
			this.tableView.Location = new System.Drawing.Point(0, 16);
			this.tableView.MinimumSize = new System.Drawing.Size(100, 100);
			this.tableView.Name = "tableView";
			this.tableView.Size = new System.Drawing.Size(614, 158);
			this.tableView.TabIndex = 2;
			this.tableView.VerticalScrollStep = 10;
			this.tableView.HorizontalScrollStep = 10;
			this.tableView.ZoomFactor = 1D;
			this.tableView.ZoomKey = System.Windows.Forms.Keys.Control;
			// 
			// helpButton
			// 
			this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpButton.Location = new System.Drawing.Point(551, 516);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(75, 23);
			this.helpButton.TabIndex = 8;
			this.helpButton.Text = "~ButtonHelp";
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(389, 516);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "~ButtonOK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(470, 516);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "~ButtonCancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// _newButton
			// 
			this._newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._newButton.Location = new System.Drawing.Point(457, 0);
			this._newButton.Name = "_newButton";
			this._newButton.Size = new System.Drawing.Size(157, 23);
			this._newButton.TabIndex = 9;
			this._newButton.Text = "~ButtonNew";
			this._newButton.UseVisualStyleBackColor = true;
			this._newButton.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// _editButton
			// 
			this._editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._editButton.Location = new System.Drawing.Point(456, 106);
			this._editButton.Name = "_editButton";
			this._editButton.Size = new System.Drawing.Size(157, 23);
			this._editButton.TabIndex = 10;
			this._editButton.Text = "~ButtonEdit";
			this._editButton.UseVisualStyleBackColor = true;
			this._editButton.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// _removeButton
			// 
			this._removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._removeButton.Location = new System.Drawing.Point(456, 164);
			this._removeButton.Name = "_removeButton";
			this._removeButton.Size = new System.Drawing.Size(156, 23);
			this._removeButton.TabIndex = 12;
			this._removeButton.Text = "~ButtonRemove";
			this._removeButton.UseVisualStyleBackColor = true;
			this._removeButton.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// _createCopyButton
			// 
			this._createCopyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._createCopyButton.Location = new System.Drawing.Point(457, 29);
			this._createCopyButton.Name = "_createCopyButton";
			this._createCopyButton.Size = new System.Drawing.Size(156, 23);
			this._createCopyButton.TabIndex = 13;
			this._createCopyButton.Text = "~ButtonCreateCopy";
			this._createCopyButton.UseVisualStyleBackColor = true;
			this._createCopyButton.Click += new System.EventHandler(this.buttonCreateCopy_Click);
			// 
			// _renameButton
			// 
			this._renameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._renameButton.Location = new System.Drawing.Point(456, 135);
			this._renameButton.Name = "_renameButton";
			this._renameButton.Size = new System.Drawing.Size(157, 23);
			this._renameButton.TabIndex = 11;
			this._renameButton.Text = "~ButtonRename";
			this._renameButton.UseVisualStyleBackColor = true;
			this._renameButton.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// _addButton
			// 
			this._addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._addButton.Location = new System.Drawing.Point(456, 58);
			this._addButton.Name = "_addButton";
			this._addButton.Size = new System.Drawing.Size(155, 23);
			this._addButton.TabIndex = 14;
			this._addButton.Text = "~ButtonAddExistingFiles";
			this._addButton.UseVisualStyleBackColor = true;
			this._addButton.Click += new System.EventHandler(this.buttonAddExistingFiles_Click);
			// 
			// splitter
			// 
			this.splitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitter.Location = new System.Drawing.Point(12, 12);
			this.splitter.Name = "splitter";
			this.splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitter.Panel1
			// 
			this.splitter.Panel1.Controls.Add(this.listTree);
			this.splitter.Panel1.Controls.Add(this._addButton);
			this.splitter.Panel1.Controls.Add(this._newButton);
			this.splitter.Panel1.Controls.Add(this._createCopyButton);
			this.splitter.Panel1.Controls.Add(this._editButton);
			this.splitter.Panel1.Controls.Add(this._removeButton);
			this.splitter.Panel1.Controls.Add(this._renameButton);
			// 
			// splitter.Panel2
			// 
			this.splitter.Panel2.Controls.Add(this.tableView);
			this.splitter.Panel2.Controls.Add(this.previewLabel);
			this.splitter.Size = new System.Drawing.Size(614, 498);
			this.splitter.SplitterDistance = 316;
			this.splitter.SplitterWidth = 8;
			this.splitter.TabIndex = 15;
			// 
			// listTree
			// 
			this.listTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listTree.ImageIndex = 0;
			this.listTree.ImageList = this.treeIconImageList;
			this.listTree.Location = new System.Drawing.Point(0, 0);
			this.listTree.Name = "listTree";
			this.listTree.SelectedImageIndex = 0;
			this.listTree.Size = new System.Drawing.Size(450, 313);
			this.listTree.TabIndex = 0;
			this.listTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.listTree_AfterSelect);
			this.listTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.listTree_NodeMouseDoubleClick);
			// 
			// FlexListDefinitionManagementDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(639, 551);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(500, 460);
			this.Name = "FlexListDefinitionManagementDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "~TitleManageListTemplates";
			this.Load += new System.EventHandler(this.FlexListDefinitionManagementDialog_Load);
			this.splitter.Panel1.ResumeLayout(false);
			this.splitter.Panel2.ResumeLayout(false);
			this.splitter.Panel2.PerformLayout();
			this.splitter.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Windows Forms designer generated code

		#region Fields

		private SmoothTreeView listTree;
		/// <summary>
		/// Created with the form, so the Add methods can fill it right after construction. The tree
		/// is always rebuilt from this collection.
		/// </summary>
		private FlexListDefinitionDetailsCollection _listDefinitionDetailsCollection = new FlexListDefinitionDetailsCollection();
		/// <summary>
		/// Set only in the constructor. It chooses the title and whether selection drives the OK
		/// button.
		/// </summary>
		private bool _listManagement;
		/// <summary>
		/// Holds the definition loaded for the preview. It is null while a folder node is selected
		/// or before any list has been shown.
		/// </summary>
		private FlexListDefinition _listDefinitionForPreview;

		private System.ComponentModel.IContainer components;

		private Label previewLabel;
		private TableView tableView;
		private Button helpButton;
		private Button okButton;
		private Button cancelButton;
		private Button _newButton;
		private Button _renameButton;
		private Button _removeButton;
		private Button _editButton;
		private Button _createCopyButton;
		private ImageList treeIconImageList;
		private Button _addButton;
		private SplitContainer splitter;

		#endregion Fields
	}
}
