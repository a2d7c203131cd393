/*
 * Lists predefined text variables in a dialog and returns the one the user picks, alongside two
 * independent list-view helpers: a case-insensitive column sorter and a native routine that sets
 * sort arrows in a list-view header. On construction the dialog translates its controls and fills
 * a two-column list from the shared variable collection. Select stays disabled until an item is
 * selected. Select or double-click stores the second column's text in SelectedVariable, sets
 * DialogResult OK and closes the form.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.Table.Controls
{
    /// <summary>
    /// Orders ListViewItems by the text of sub-item SortColumn, ignoring case; Order decides the
    /// direction.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int sortColumn;
        private SortOrder sortOrder;
        private CaseInsensitiveComparer comparer;

        public int SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

        public ListViewColumnSorter()
        {
            sortColumn = 0;
            sortOrder = SortOrder.None;
            comparer = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            ListViewItem listViewItem1 = (ListViewItem)x;
            ListViewItem listViewItem2 = (ListViewItem)y;
            // SortColumn must be a valid sub-item index for both items, or the SubItems indexer
            // throws. Example: "abc" against "ABD" compares negative, so Descending returns a
            // positive value and "ABD" sorts first.
            int num = comparer.Compare(listViewItem1.SubItems[sortColumn].Text, listViewItem2.SubItems[sortColumn].Text);
            if (sortOrder == SortOrder.Ascending)
                return num;
            if (sortOrder == SortOrder.Descending)
                return -num;
            // With Order None every pair compares equal, so no ordering is imposed.
            return 0;
        }
    }

    public static class ListViewHeaderNative
    {
        /// <summary>
        /// The message codes are offsets from their bases: 4127 is LVM_FIRST + 31, 4619 is
        /// HDM_FIRST + 11 and 4620 is HDM_FIRST + 12.
        /// </summary>
        public const int LVM_FIRST = 4096;
        public const int LVM_GETHEADER = 4127;
        public const int HDM_FIRST = 4608;
        public const int HDM_GETITEM = 4619;
        public const int HDM_SETITEM = 4620;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Reads each header item's format, puts the arrow for order on columnIndex only and clears
        /// both arrows on every other column, then writes the format back. Order None, or an index
        /// outside the columns, leaves every arrow cleared. A zero reply to either message throws
        /// Win32Exception.
        /// </summary>
        public static void SetSortIcon(ListView listViewControl, int columnIndex, SortOrder order)
        {
            IntPtr windowHandle = ListViewHeaderNative.SendMessage(listViewControl.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            for (int index = 0; index <= listViewControl.Columns.Count - 1; ++index)
            {
                IntPtr intPtr = new IntPtr(index);
                HDITEM item = new HDITEM();
                // Only the format field is requested and written back, so the header item's text,
                // width and image are left as they are.
                item.mask = HDITEM.Mask.Format;
                if (ListViewHeaderNative.SendMessage(windowHandle, HDM_GETITEM, intPtr, ref item) == IntPtr.Zero)
                    throw new Win32Exception();

                if (order != SortOrder.None && index == columnIndex)
                {
                    switch (order)
                    {
                        case SortOrder.Ascending:
                            // The opposite flag is cleared before the new one is set, so a column
                            // never carries both arrows.
                            item.fmt = item.fmt & ~HDITEM.Format.SortDown;
                            item.fmt = item.fmt | HDITEM.Format.SortUp;
                            break;
                        case SortOrder.Descending:
                            item.fmt = item.fmt & ~HDITEM.Format.SortUp;
                            item.fmt = item.fmt | HDITEM.Format.SortDown;
                            break;
                    }
                }
                else
                {
                    item.fmt = item.fmt & ~(HDITEM.Format.SortDown | HDITEM.Format.SortUp);
                }
                if (ListViewHeaderNative.SendMessage(windowHandle, HDM_SETITEM, intPtr, ref item) == IntPtr.Zero)
                    throw new Win32Exception();
            }
        }

        /// <summary>
        /// Passed by ref to SendMessage, so the field order and types must match the native header
        /// item structure.
        /// </summary>
        public struct HDITEM
        {
            public Mask mask;
            public int cxy;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public Format fmt;
            public IntPtr lParam;
            public int iImage;
            public int iOrder;
            public uint type;
            public IntPtr pvFilter;
            public uint state;

            [Flags]
            public enum Mask
            {
                Format = 4,
            }

            [Flags]
            public enum Format
            {
                SortDown = 512,
                SortUp = 1024,
            }
        }
    }

    public class PredefinedVariableSelectionDialog : Form
    {
        private IContainer components;
        private Button buttonHelp;
        private Button buttonSelect;
        private Button buttonCancel;
        private ListView listViewVariables;
        private ColumnHeader columnHeaderDescription;
        private ColumnHeader columnHeaderVariable;

        public string SelectedVariable { get; private set; }

        public PredefinedVariableSelectionDialog()
        {
            this.InitializeComponent();
            GalriVia.SharedResources.ReplaceHelpButton(this, this.buttonHelp, new CancelEventHandler(this.buttonHelp_Click));
            GalriVia.SharedResources.TranslateControls(this);
            // Strips leading and trailing periods from the translated title; for example,
            // "Select..." becomes "Select".
            this.Text = this.Text.Trim(".".ToCharArray());
            this.FillListView();
        }

        /// <summary>
        /// The first column holds the translated description and the second the raw variable text,
        /// which buttonSelect_Click reads from SubItems[1]. EndUpdate sits after the catch so it
        /// still runs when filling fails.
        /// </summary>
        private void FillListView()
        {
            try
            {
                this.listViewVariables.BeginUpdate();
                this.listViewVariables.Items.Clear();
                if (GalriVia.SharedResources._f25b2_ != null)
                {
                    foreach (GalriVia.SharedResources.TextVariable entry in GalriVia.SharedResources._f25b2_)
                    {
                        ListViewItem listViewItem = new ListViewItem(GalriVia.SharedResources.TransProg(entry.descr));
                        listViewItem.SubItems.Add(entry.var);
                        this.listViewVariables.Items.Add(listViewItem);
                    }
                }
                // Reapplies the column widths after filling, because the Resize event may not have
                // fired yet.
                this.listViewVariables_Resize(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
            }
            this.listViewVariables.EndUpdate();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                GalriVia.SharedResources.OpenHelp(this, "select-predefined-variable");
            }
            catch (Exception ex)
            {
            }
        }

        private void PredefinedVariableSelectionDialog_Load(object sender, EventArgs e)
        {
            // Select is disabled here and is re-enabled only by
            // listViewVariables_SelectedIndexChanged.
            GalriVia.SharedResources.global_dlg_handle = this.Handle;
            this.buttonSelect.Enabled = false;
        }

        private void listViewVariables_Resize(object sender, EventArgs e)
        {
            try
            {
                Size size = this.listViewVariables.Size;
                // The width left after a vertical scroll bar and a 5-pixel margin is split 60/40.
                // Example: a 310-pixel list with a 17-pixel scroll bar leaves 288, giving columns
                // of 172 and 115.
                this.listViewVariables.Columns[0].Width = (int)((double)(size.Width - SystemInformation.VerticalScrollBarWidth - 5) * 0.6);
                this.listViewVariables.Columns[1].Width = (int)((double)(size.Width - SystemInformation.VerticalScrollBarWidth - 5) * 0.4);
            }
            catch (Exception ex)
            {
            }
        }

        private void listViewVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.buttonSelect.Enabled = this.listViewVariables.SelectedItems != null && this.listViewVariables.SelectedItems.Count > 0;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Also handles double-clicks on the list. SelectedVariable is reset to an empty string
        /// first. The method returns without closing when nothing is selected or the item has no
        /// second column.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectedVariable = "";
                if (this.listViewVariables.SelectedItems == null || this.listViewVariables.SelectedItems.Count <= 0)
                    return;
                ListViewItem selectedItem = this.listViewVariables.SelectedItems[0];
                if (selectedItem.SubItems.Count <= 1)
                    return;
                this.SelectedVariable = selectedItem.SubItems[1].Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list has no header and allows only one selection. Double-click is routed to
        /// buttonSelect_Click. Enter triggers Select through AcceptButton, and Escape triggers
        /// Cancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listViewVariables = new System.Windows.Forms.ListView();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVariable = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(247, 327);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 17;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSelect.Location = new System.Drawing.Point(85, 327);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 16;
            this.buttonSelect.Text = "~ButtonSelect";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(166, 327);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // listViewVariables
            // 
            this.listViewVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewVariables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDescription,
            this.columnHeaderVariable});
            this.listViewVariables.FullRowSelect = true;
            this.listViewVariables.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVariables.Location = new System.Drawing.Point(12, 12);
            this.listViewVariables.MultiSelect = false;
            this.listViewVariables.Name = "listViewVariables";
            this.listViewVariables.Size = new System.Drawing.Size(310, 294);
            this.listViewVariables.TabIndex = 19;
            this.listViewVariables.UseCompatibleStateImageBehavior = false;
            this.listViewVariables.View = System.Windows.Forms.View.Details;
            this.listViewVariables.SelectedIndexChanged += new System.EventHandler(this.listViewVariables_SelectedIndexChanged);
            this.listViewVariables.DoubleClick += new System.EventHandler(this.buttonSelect_Click);
            this.listViewVariables.Resize += new System.EventHandler(this.listViewVariables_Resize);
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "~ColumnHeaderLayerDescription";
            this.columnHeaderDescription.Width = 100;
            // 
            // columnHeaderVariable
            // 
            this.columnHeaderVariable.Text = "~ColumnHeaderVariable";
            this.columnHeaderVariable.Width = 160;
            // 
            // PredefinedVariableSelectionDialog
            // 
            this.AcceptButton = this.buttonSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(334, 362);
            this.Controls.Add(this.listViewVariables);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonCancel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 300);
            this.Name = "PredefinedVariableSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~ButtonPredefinedVariable";
            this.Load += new System.EventHandler(this.PredefinedVariableSelectionDialog_Load);
            this.ResumeLayout(false);

        }
    }
}
