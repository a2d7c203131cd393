using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Lists the parts read from a report so the user can untick those not to be inserted. All
    /// start ticked; OK leaves the ticked ones, in their order, in SelectedItems.
    /// </summary>
    public class FormSpsReportSelectDialog_new : Form
    {
        public List<_c86_._s8_> SelectedItems = new List<_c86_._s8_>();
        private _c86_._s8_[] items;
        private CheckedListBox listItems;
        private Button ButtonOK;
        private Button ButtonCancel;

        public FormSpsReportSelectDialog_new(_c86_._s8_[] report_items, string supplier, _c86_._c88_ options)
        {
            items = report_items ?? new _c86_._s8_[0];
            InitializeComponent();
            SharedResources.TranslateControls(this);
            if (!string.IsNullOrEmpty(supplier)) Text = supplier;
            foreach (_c86_._s8_ item in items)
            {
                string text = item.count + " x " + item.part_nr;
                if (!string.IsNullOrEmpty(item.designation)) text = item.designation + "  " + text;
                if (!string.IsNullOrEmpty(item.description)) text += "  " + item.description;
                listItems.Items.Add(text, true);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            SelectedItems = new List<_c86_._s8_>();
            for (int i = 0; i < items.Length; i++)
                if (listItems.GetItemChecked(i))
                    SelectedItems.Add(items[i]);
        }

        private void InitializeComponent()
        {
            listItems = new CheckedListBox();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            SuspendLayout();
            listItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listItems.CheckOnClick = true;
            listItems.IntegralHeight = false;
            listItems.Location = new Point(12, 12);
            listItems.Size = new Size(460, 300);
            ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(316, 322);
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.Text = "~ButtonOK";
            ButtonOK.Click += new EventHandler(ButtonOK_Click);
            ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(397, 322);
            ButtonCancel.Size = new Size(75, 23);
            ButtonCancel.Text = "~ButtonCancel";
            AcceptButton = ButtonOK;
            CancelButton = ButtonCancel;
            ClientSize = new Size(484, 357);
            Controls.Add(listItems);
            Controls.Add(ButtonOK);
            Controls.Add(ButtonCancel);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
