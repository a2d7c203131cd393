/*
 * Shows a modal question with two choice buttons that close the dialog with DialogResult Yes
 * (current list) or No (external list template); Cancel returns Cancel, and the help button opens
 * the "flexlist-choose-edit" topic.
 */
using System;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList;

namespace ValdeVan.EvviVan.FlexList.Controls {
	public partial class ChooseListEditDialog : Form {
		
		public ChooseListEditDialog() {
			InitializeComponent();
			this.DoubleBuffered = true;

			GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(this.buttonHelp_Click));
			GalriVia.SharedResources.TranslateControls(this);
		}

		private void buttonHelp_Click(object sender, EventArgs e) {
			try {
				GalriVia.SharedResources.OpenHelp(this, "flexlist-choose-edit");
			}
			catch (Exception ex) {
				// Sshthappens
			}
		}
	}
}
