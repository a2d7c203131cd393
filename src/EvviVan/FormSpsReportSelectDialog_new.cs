/*
 * Shows one checkable row per report entry and maps the ticks back to entries. The constructor
 * adds rows in the same order as the items array, and the OK handler relies on that index match to
 * pick entries by row number. The caller reads SelectedItems after the form closes.
 */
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
        public List<ApplicationWindow.PartsListItem> SelectedItems = new List<ApplicationWindow.PartsListItem>();
        private ApplicationWindow.PartsListItem[] items;
        private CheckedListBox listItems;

        public FormSpsReportSelectDialog_new(ApplicationWindow.PartsListItem[] report_items, string supplier, ApplicationWindow.ApplicationOptions options)
        {
            // With a null report the list is empty, and OK leaves SelectedItems empty.
            items = report_items ?? new ApplicationWindow.PartsListItem[0];
            InitializeComponent();
            SharedResources.TranslateControls(this);
            // The supplier replaces the translated title, so this must follow TranslateControls.
            if (!string.IsNullOrEmpty(supplier)) Text = supplier;
            foreach (ApplicationWindow.PartsListItem item in items)
            {
                // For count 2, part_nr P, designation K1 and description D, the row reads "K1  2 x
                // P  D".
                string text = item.count + " x " + item.part_nr;
                if (!string.IsNullOrEmpty(item.designation)) text = item.designation + "  " + text;
                if (!string.IsNullOrEmpty(item.description)) text += "  " + item.description;
                listItems.Items.Add(text, true);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // A fresh list on each OK means pressing it twice never doubles the entries.
            SelectedItems = new List<ApplicationWindow.PartsListItem>();
            for (int i = 0; i < items.Length; i++)
                if (listItems.GetItemChecked(i))
                    SelectedItems.Add(items[i]);
        }

        private void InitializeComponent()
        {
            listItems = new CheckedListBox();
            SuspendLayout();
            listItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listItems.CheckOnClick = true;
            listItems.IntegralHeight = false;
            listItems.Location = new Point(12, 12);
            listItems.Size = new Size(460, 300);
            ClientSize = new Size(484, 357);
            Controls.Add(listItems);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            ResumeLayout(false);
        }
    }
}
