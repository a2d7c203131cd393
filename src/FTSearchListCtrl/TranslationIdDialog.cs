/*
 * Shows a modal picker over the ids of a translation table. Each constructor stores either one
 * language column or a plain id list, builds the controls and fills the search list from whichever
 * source is set. The Edit button runs the caller's manager dialog; on OK it sets TableChanged,
 * rereads the table from its source file and refills the list. OK, the accept key and the list's
 * own OK event all go through TakeSelection, which stores the selected row value in str and closes
 * with OK. Cancel leaves str null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace FTSearchListCtrl
{
    /// <summary>
    /// Lets the user pick a text id of a translation table. The ids (with their texts when one
    /// language of the table is given) are listed in a FTSearchListCtrl; OK, or a double click,
    /// returns the chosen id in str. The table can be edited with the translation manager the
    /// caller passes; TableChanged then tells the caller that the table changed, even on Cancel.
    /// </summary>
    public class TranslationIdDialog : Form
    {
        /// <summary>
        /// Stays null unless a non-empty selection closes the dialog with OK.
        /// </summary>
        public string str = null;
        /// <summary>
        /// Set only when the manager dialog returns OK and never reset here, so it stays true after
        /// a later Cancel.
        /// </summary>
        public bool TableChanged = false;

        /// <summary>
        /// The constructor sets exactly one of these two sources and leaves the other null;
        /// FillList and ReloadTable test them in this order.
        /// </summary>
        private SharedResources.LanguageColumn translation = null;
        private SharedResources.TranslationIds translationIds = null;
        private ManageDataBase.ManageDataBaseDialog manageDialog;

        private FTSearchListCtrl searchList;
        private Button buttonEdit;
        private Button ButtonOK;
        private Button ButtonCancel;

        /// <summary>
        /// Lists the ids of one language column with their texts; lang heads the text column.
        /// </summary>
        public TranslationIdDialog(SharedResources.LanguageColumn translation, string lang, ManageDataBase.ManageDataBaseDialog manageDialog)
        {
            this.translation = translation;
            this.manageDialog = manageDialog;
            // manageDialog is assigned before this call because InitializeComponent enables the
            // Edit button only when it is non-null, and searchList must exist before its columns
            // are set.
            InitializeComponent();
            this.searchList.ColumnNames = new string[] { "ID", lang };
            FillList();
        }

        /// <summary>
        /// Lists the ids of the table only.
        /// </summary>
        public TranslationIdDialog(SharedResources.TranslationIds translationIds, ManageDataBase.ManageDataBaseDialog manageDialog)
        {
            this.translationIds = translationIds;
            this.manageDialog = manageDialog;
            InitializeComponent();
            this.searchList.ColumnNames = new string[] { "ID" };
            FillList();
        }

        private void FillList()
        {
            List<string[]> rows = new List<string[]>();

            if (this.translation != null)
            {
                // Each row holds the id and its text, with a null text shown as an empty cell, so
                // it matches the two column names.
                foreach (KeyValuePair<string, string> entry in this.translation.Translations)
                    rows.Add(new string[] { entry.Key, entry.Value ?? "" });
            }
            else if (this.translationIds != null)
            {
                foreach (string id in this.translationIds.ids)
                    rows.Add(new string[] { id });
            }

            // With neither source set, the list is loaded empty.
            this.searchList.LoadList(rows.ToArray(), null);
        }

        /// <summary>
        /// Reads the table again from its file after the translation manager changed it.
        /// </summary>
        private void ReloadTable()
        {
            if (this.translation != null)
            {
                // A failed reread returns null and keeps the previous table and its rows.
                SharedResources.LanguageColumn table = SharedResources.GetLanguageColumn(this.translation.source_file, this.translation.lang, null);
                if (table != null) this.translation = table;
            }
            else if (this.translationIds != null)
            {
                SharedResources.TranslationIds ids = SharedResources._f2596_(this.translationIds.source_file, null);
                if (ids != null) this.translationIds = ids;
            }

            FillList();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (this.manageDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The flag is set before the reread, so the caller learns of the edit even if
                // reloading finds nothing new.
                this.TableChanged = true;
                ReloadTable();
            }
        }

        private void TakeSelection(SelectionEventArgs selection)
        {
            // An empty selection keeps the dialog open, so OK without a chosen row does nothing.
            if (selection == null || string.IsNullOrEmpty(selection.SelectedRowValue)) return;

            this.str = selection.SelectedRowValue;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            TakeSelection(this.searchList.GetCurrentSelection());
        }

        private void searchList_ButtonOKPressed(object sender, SelectionEventArgs e)
        {
            TakeSelection(e);
        }

        private void InitializeComponent()
        {
            this.searchList = new FTSearchListCtrl();
            this.buttonEdit = new Button();
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            // 
            // searchList
            // 
            this.searchList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.searchList.Location = new Point(8, 8);
            this.searchList.MultiselectActive = false;
            this.searchList.Name = "searchList";
            this.searchList.SearchText = "~LabelSearchItem";
            this.searchList.Size = new Size(468, 372);
            this.searchList.TabIndex = 0;
            this.searchList.ButtonOKPressed += new EventHandler<SelectionEventArgs>(this.searchList_ButtonOKPressed);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonEdit.Enabled = this.manageDialog != null;
            this.buttonEdit.Location = new Point(8, 392);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(180, 23);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "~MenuItemEditTranslationTable";
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.Location = new Point(320, 392);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(75, 23);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(401, 392);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "~ButtonCancel";
            // 
            // TranslationIdDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(484, 423);
            this.Controls.Add(this.searchList);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "TranslationIdDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "~LabelTranslationTable";
            this.ResumeLayout(false);

            SharedResources.TranslateControls(this);
        }
    }
}
