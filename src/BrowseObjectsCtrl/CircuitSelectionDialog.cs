/*
 * Lets the user pick one circuit from a project. The constructor mirrors the project's FTTreeNode
 * hierarchy into a TreeView in which only circuit nodes carry their FTCircuit in Tag. Selecting a
 * node sets SelectedCircuit and enables OK only for such nodes, and double-clicking a circuit
 * closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrowseObjectsCtrl
{
	/// <summary>
	/// Dialog for choosing one circuit of the project tree. After OK the chosen circuit is in
	/// SelectedCircuit.
	/// </summary>
	public class CircuitSelectionDialog : System.Windows.Forms.Form
	{
		public GalriVia.FTCircuit SelectedCircuit;

		private TreeView treeCircuits;
		private Label labelMessage;
		private Button buttonOK;
		private Button buttonCancel;

		/// <param name="project">Project whose circuits are offered.</param>
		/// <param name="message">Text shown above the tree (translated).</param>
		/// <param name="for_cable">True when a cable is assigned, false for a terminal strip.</param>
		public CircuitSelectionDialog(GalriVia.FTProject project, string message, bool for_cable)
		{
			InitializeComponent();
			labelMessage.Text = message;
			// Set before TranslateControls runs, so this ~ key is in place together with the
			// designer's button texts.
			Text = "~TitleBrowseObjects";
			GalriVia.SharedResources.TranslateControls(this);
			if (project != null && project.ProjectTree != null)
			{
				treeCircuits.BeginUpdate();
				treeCircuits.Nodes.Add(BuildNode(project.ProjectTree));
				treeCircuits.ExpandAll();
				treeCircuits.EndUpdate();
			}
		}

		/// <summary>
		/// Recursive: a folder's subfolder nodes come before its circuits. A circuit is labelled by
		/// its description, or by its file name without extension when that is empty, so
		/// "pump.circ" gives "pump".
		/// </summary>
		private static TreeNode BuildNode(GalriVia.FTTreeNode tree)
		{
			TreeNode node = new TreeNode(tree.text);
			if (tree.Children != null)
				foreach (GalriVia.FTTreeNode child in tree.Children)
					node.Nodes.Add(BuildNode(child));
			if (tree.Circuits != null)
				foreach (GalriVia.FTCircuit circ in tree.Circuits)
				{
					TreeNode circ_node = new TreeNode(!string.IsNullOrEmpty(circ.description) ? circ.description : System.IO.Path.GetFileNameWithoutExtension(circ.file_name));
					circ_node.Tag = circ;
					node.Nodes.Add(circ_node);
				}
			return node;
		}

		private void treeCircuits_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SelectedCircuit = e.Node != null ? e.Node.Tag as GalriVia.FTCircuit : null;
			buttonOK.Enabled = SelectedCircuit != null;
		}

		private void treeCircuits_DoubleClick(object sender, EventArgs e)
		{
			if (SelectedCircuit != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void InitializeComponent()
		{
			labelMessage = new Label();
			treeCircuits = new TreeView();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();
			labelMessage.Location = new Point(12, 9);
			labelMessage.Size = new Size(360, 30);
			labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			treeCircuits.Location = new Point(12, 42);
			treeCircuits.Size = new Size(360, 280);
			treeCircuits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			treeCircuits.HideSelection = false;
			treeCircuits.AfterSelect += new TreeViewEventHandler(treeCircuits_AfterSelect);
			treeCircuits.DoubleClick += new EventHandler(treeCircuits_DoubleClick);
			buttonOK.Text = "~ButtonOK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Enabled = false;
			buttonOK.Location = new Point(216, 330);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Text = "~ButtonCancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(297, 330);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(384, 362);
			Controls.Add(labelMessage);
			Controls.Add(treeCircuits);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ResumeLayout(false);
		}
	}
}
