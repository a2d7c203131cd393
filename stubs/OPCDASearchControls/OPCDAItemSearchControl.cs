// Stand-in for the OPC DA item search control (OPCDAItemSearchControl), a separate library that
// no package registry serves. Only what src/ControlTestForm calls. It browses the address space
// of the server at ServerURL through the OPC client stand-in (stubs/Softing).
using System;
using System.Drawing;
using System.Windows.Forms;
using Softing.OPCToolbox;
using Softing.OPCToolbox.Client;

namespace OPCDAItemSearchControl
{
    /// <summary>
    /// Shows the items of an OPC DA server as a tree (levels split at "."), only the writeable
    /// ones when ShowWriteableItems is set. The item type group shows the data type of the
    /// chosen item; while it is enabled the type can be chosen by hand. Cancel goes back to
    /// PreselectedItemPath.
    /// </summary>
    public class OPCDAItemSearchControl : OPCDASearchControls.OPCDASearchControlBase
    {
        public enum DataType { NOTHING, SByte, Int16, Int32, Int64, Byte, UInt16, UInt32, UInt64, Single, Double, String, Bool, DateTime, Decimal }

        readonly TreeView tree;
        readonly GroupBox groupItemType;
        readonly ComboBox typeBox;
        DaSession session;
        string selectedItemPath;

        public OPCDAItemSearchControl()
        {
            tree = new TreeView() { Location = new Point(0, 0), Size = new Size(404, 270), HideSelection = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            tree.BeforeExpand += new TreeViewCancelEventHandler(tree_BeforeExpand);
            tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
            tree.NodeMouseDoubleClick += delegate (object s, TreeNodeMouseClickEventArgs e)
            {
                if (e.Node.Tag is DaAddressSpaceElement && ((DaAddressSpaceElement)e.Node.Tag).IsItem) buttonOK.PerformClick();
            };
            groupItemType = new GroupBox() { Text = "Item type", Location = new Point(0, 276), Size = new Size(404, 48),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            typeBox = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 18), Size = new Size(200, 21) };
            foreach (DataType t in Enum.GetValues(typeof(DataType))) typeBox.Items.Add(t);
            typeBox.SelectedItem = DataType.NOTHING;
            groupItemType.Controls.Add(typeBox);
            buttonCancel.Click += delegate { selectedItemPath = PreselectedItemPath; };
            Size = new Size(404, 360);
            buttonOK.Location = new Point(Width - 160, Height - 28);
            buttonCancel.Location = new Point(Width - 78, Height - 28);
            Controls.AddRange(new Control[] { tree, groupItemType, buttonOK, buttonCancel });
        }

        public string ServerURL { get; set; }

        /// <summary>Item id to select when the control is shown.</summary>
        public string PreselectedItemPath { get; set; }

        public bool ShowWriteableItems { get; set; }

        /// <summary>Id of the chosen item.</summary>
        public string SelectedItemPath
        {
            get { return selectedItemPath; }
            set { selectedItemPath = value; }
        }

        public DataType ItemDataType
        {
            get { return typeBox.SelectedItem is DataType ? (DataType)typeBox.SelectedItem : DataType.NOTHING; }
        }

        public bool GroupItemTypeEnabled
        {
            get { return typeBox.Enabled; }
            set { typeBox.Enabled = value; }
        }

        public bool GroupItemTypeVisible
        {
            get { return groupItemType.Visible; }
            set { groupItemType.Visible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;
            try
            {
                session = new DaSession(ServerURL);
                int result = session.Connect(false, false, new ExecutionOptions());
                if (ResultCode.FAILED(result))
                {
                    RaiseError(ErrorType.ErrorInConnection, "Cannot connect to " + ServerURL);
                    return;
                }
                Fill(tree.Nodes, "");
                if (!string.IsNullOrEmpty(PreselectedItemPath)) Select(PreselectedItemPath);
            }
            catch (Exception ex)
            {
                RaiseError(ErrorType.OPCCOMError, ex.Message);
            }
        }

        void Fill(TreeNodeCollection nodes, string branch)
        {
            nodes.Clear();
            DaAddressSpaceElement[] elements;
            int result = session.Browse(branch, out elements, new ExecutionOptions());
            if (ResultCode.FAILED(result) || elements == null)
            {
                RaiseError(ErrorType.ErrorInConnection, "Cannot browse " + ServerURL);
                return;
            }
            foreach (DaAddressSpaceElement el in elements)
            {
                if (el.IsItem && ShowWriteableItems && el.AccessRights == EnumAccessRights.READABLE) continue;
                TreeNode node = nodes.Add(el.ItemId, el.Name);
                node.Tag = el;
                // A placeholder child lets a branch be expanded; BeforeExpand fills it.
                if (el.HasChildren) node.Nodes.Add("");
            }
        }

        void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DaAddressSpaceElement el = e.Node.Tag as DaAddressSpaceElement;
            if (el != null && el.HasChildren && session != null) Fill(e.Node.Nodes, el.ItemId);
        }

        void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DaAddressSpaceElement el = e.Node.Tag as DaAddressSpaceElement;
            if (el == null || !el.IsItem) return;
            selectedItemPath = el.ItemId;
            DataType type = DataType.String;
            if (el.DataType != null)
            {
                string name = el.DataType == typeof(bool) ? "Bool" : el.DataType.Name;
                if (Enum.IsDefined(typeof(DataType), name)) type = (DataType)Enum.Parse(typeof(DataType), name);
            }
            typeBox.SelectedItem = type;
        }

        /// <summary>Opens the branches down to the item and selects it.</summary>
        void Select(string itemId)
        {
            selectedItemPath = itemId;
            TreeNodeCollection nodes = tree.Nodes;
            string[] parts = itemId.Split('.');
            string path = "";
            for (int i = 0; i < parts.Length; i++)
            {
                path = i == 0 ? parts[0] : path + "." + parts[i];
                if (!nodes.ContainsKey(path)) return;
                TreeNode node = nodes[path];
                if (i == parts.Length - 1)
                {
                    tree.SelectedNode = node;
                    return;
                }
                node.Expand();
                nodes = node.Nodes;
            }
        }

        /// <summary>Closes the connection to the server.</summary>
        public void DisposeOPC()
        {
            if (session == null) return;
            Softing.OPCToolbox.Client.Application.Instance.RemoveDaSession(session);
            session = null;
        }
    }
}
