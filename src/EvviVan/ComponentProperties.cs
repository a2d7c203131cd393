/*
 * Event handlers for a component properties dialog. On load it connects callbacks on the line,
 * fill, cap and label child controls, then keeps linked check boxes consistent and rebuilds the
 * symbol or icon preview when they change. It also edits the description text box and manages two
 * grids of attribute rows and a third, renumbered list of rows. Several buttons call
 * ApplyButton_Click first and then move to related objects, looked up by id in circ or, failing
 * that, in prj, through the main callbacks. The component is looked up again from CompId each time
 * and the dialog closes once it is gone, while isInternalInvalidation makes setUserLabStatus skip
 * its work during nested dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Management;
using Microsoft.Win32;
using GalriVia;
using LineCtrls;
using LabelCtrl;
using GalriVia.Controls;
using FTLibrary = GalriVia;
using LabelControl = LabelCtrl.LabelControl;
using LineWidthControl = LineCtrls.WidthSelector;
using LineBeginEndCapControl = LineCtrls.CapSelector;

namespace EvviVan
{
	public partial class ComponentPropertiesDialog : Form
    {
#region Events
		/// <summary>
		/// Runs once when the form loads and connects the child controls' callbacks to this
		/// dialog's handlers, so the controls must already be created. CheckChanged serves as the
		/// shared activate callback for the colour, hatching and label controls.
		/// </summary>
		private void ComponentProperties_Load(object sender, EventArgs e)
		{
			lineColor.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(CheckChanged);
			lineColor.ColorCallBack = new ColorCallBackDelegate(color_fixed);
			fillColor.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(CheckChanged);
			fillColor.ColorCallBack = new ColorCallBackDelegate(color_fixed);
			lineWidth.WidthCallBack = new LineWidthControl.WidthCallBackDelegate(width_fixed);
			lineStyle.StyleCallBack = new LineStyleControl.StyleCallBackDelegate(style_fixed);
			fillStyle.ActivateCallBack = new FTHatchingControl.ActivateCallBackDelegate(CheckChanged);
			fillStyle.HatchingCallBack = new FTHatchingControl.HatchingCallBackDelegate(mode_selected);
			theLineBeginEndCapControl.CapCallBack = new LineBeginEndCapControl.LineEndCapCallBackDelegate(cap_clicked);
			theLineEndCapControl.CapCallBack = new LineBeginEndCapControl.LineEndCapCallBackDelegate(cap_clicked);

			// Only direct children of labelTabPage are scanned, so a LabelControl placed inside a
			// nested container gets none of these callbacks.
			foreach (Control c in labelTabPage.Controls)
				if (c is LabelControl)
				{
					LabelControl lc = (LabelControl)c;
					lc.activate_callback = new LabelCtrl.ActivateCallBackDelegate(CheckChanged);
					lc.update_preview_box_callback = new UpdatePreviewBoxCallbackDelegate(label_preview_changed);
					// main._f4ed_ and main._f554_ are the same two callbacks that
					// CidMigrationButton_Click and pictoCheckButton_Click call directly, so label
					// controls open properties and switch circuits the same way.
					lc.open_component_properties_callback = new OpenCompPropsDelegate(main._f4ed_);
					lc.set_circuit_view_callback = new SetCircuitViewCallBackDelegate(main._f554_);
					lc.button_apply_callback = ApplyButton_Click;
				}

			// The begin-cap selector gets reverse set and the end-cap selector does not, although
			// both report to the same cap_clicked handler.
			theLineBeginEndCapControl.reverse = true;
			// The order of these three items matters: UpdateSymbolReference treats index 0 as
			// primary, index 1 as inheriting from the primary symbol, and any higher index as
			// inheriting from the parent object.
			comboBoxSymbolType.Items.Clear();
			comboBoxSymbolType.Items.Add(GalriVia.SharedResources.TransProg("~PrimarySymbol"));
			comboBoxSymbolType.Items.Add(GalriVia.SharedResources.TransProg("~SecondarySymbol"));
			comboBoxSymbolType.Items.Add(GalriVia.SharedResources.TransProg("~SubSymbol"));
			// An icon that is more than 2 pixels shorter than its box is redrawn as a square
			// bitmap the height of the box. For example, a 16-pixel image in a 32-pixel-high box
			// becomes 32 by 32, while a 31-pixel image in the same box is left as it is.
			if (iconPictureBox.Image != null && (iconPictureBox.Height - 2) > iconPictureBox.Image.Height)
				iconPictureBox.Image = new Bitmap(iconPictureBox.Image, iconPictureBox.Height, iconPictureBox.Height);
			if (changeIconListBox.Image != null && (changeIconListBox.Height - 2) > changeIconListBox.Image.Height)
				changeIconListBox.Image = new Bitmap(changeIconListBox.Image, changeIconListBox.Height, changeIconListBox.Height);
			// Only when the MigrationTool setting is on does Enter confirm the dialog through
			// ButtonOK from the start.
			if (main.SharedSettings.MigrationTool)
				this.AcceptButton = ButtonOK;
		}

		/// <summary>
		/// Restores the line, rotation, mirror-frame and image-offset fields to fixed defaults,
		/// with width 1, rotation 0, offsets 0, a standard line style and no caps.
		/// </summary>
		private void buttonReset_Click(object sender, EventArgs e)
		{
			lineWidthTextBox.Text = "1";
			lineStyleWidthTextBox.Text = "1";
			rotationTextBox.Text = "0";
			// The default line colour depends on whether fill colour is shown: black when it is
			// visible, and otherwise transparent with the transparent check box cleared.
			if (fillColor.Visible)
				lineColor.color = Color.Black;
			else
			{
				lineColor.color = Color.Transparent;
				theLineStyleTransparentCheckBox.Checked = false;
			}
			rotationCheckBox.Checked = false;
			mitRahmenCheckBox.Checked = false;
            iconPictureBox.Checked = true;
            xmlImageTextBox.Text = "0";
			ymlImageTextBox.Text = "0";
			lineWidth.thickness = GalriVia.SharedResources._f252d_;
			lineStyle.style = GalriVia.LineStyle.STY_STDLINE;
			theLineBeginEndCapControl.cap = GalriVia.LineCapStyle.CAP_NONE;
			theLineEndCapControl.cap = GalriVia.LineCapStyle.CAP_NONE;
		}
#region labelTab
		//Links
		
		private void select_attrib(TextBox textBoxClick, ComboBox comboBoxClick)
		{
			// onlyAccessible is true only when the combo box has a selection and that Hyperlink's
			// _fe7c_ is neither _e167_ nor _e169_. With no selection it is false, and the same
			// value goes into all three boolean slots of BrowseAttribs.
			bool onlyAccessible = comboBoxClick.SelectedIndex >= 0 ? ((FTComponent.Hyperlink)comboBoxClick.SelectedItem)._fe7c_ != FTComponent.Hyperlink._f2a12_._e167_ && ((FTComponent.Hyperlink)comboBoxClick.SelectedItem)._fe7c_ != FTComponent.Hyperlink._f2a12_._e169_ : false;
			BrowseObjectsCtrl.BrowseAttribs bo = new BrowseObjectsCtrl.BrowseAttribs(
				prj, circ, main.SharedSettings._f110c_,
				onlyAccessible, onlyAccessible, onlyAccessible,
				false, false, textBoxClick.Text, -1L, null, null);
			if (bo.ShowDialog(this) == DialogResult.OK && bo._f6d_ != null)
			{
				// Only a dot after the first character strips the prefix: "Obj.Attr" becomes
				// "Attr", but ".Attr" (dot at position 0) and "Attr" are written back unchanged.
				int pos = bo._f6d_.IndexOf('.');
				if(pos>0)
					bo._f6d_ = bo._f6d_.Remove(0, pos+1);
				textBoxClick.Text = bo._f6d_;
			}
		}
		

		/// <summary>
		/// Each of these text-box click handlers sets isInternalInvalidation around the modal
		/// browse dialog, so setUserLabStatus returns early while that dialog runs, and clears the
		/// flag again afterwards.
		/// </summary>
		private void TextBoxLeftL_Click(object sender, EventArgs e)
		{
			this.isInternalInvalidation = true;
			select_attrib(TextBoxLeftL, comboBoxLeftL);
			this.isInternalInvalidation = false;
		}
		private void TextBoxLeftUO_Click(object sender, EventArgs e)
		{
			this.isInternalInvalidation = true;
			select_attrib(TextBoxLeftUO, comboBoxLeftUO);
			this.isInternalInvalidation = false;
		}

		private void TextBoxLeftR_Click(object sender, EventArgs e)
		{
			this.isInternalInvalidation = true;
			select_attrib(TextBoxLeftR, comboBoxLeftR);
			this.isInternalInvalidation = false;
		}
		
		//Rechts 
		private void TextBoxRightL_Click(object sender, EventArgs e)
		{
			this.isInternalInvalidation = true;
			select_attrib(TextBoxRightL, comboBoxRightL);
			this.isInternalInvalidation = false;
		}

		private void TextBoxRightUO_Click(object sender, EventArgs e)
		{
			this.isInternalInvalidation = true;
			select_attrib(TextBoxRightUO, comboBoxRightUO);
			this.isInternalInvalidation = false;
		}
	
		private void labelTabPage_Click(object sender, EventArgs e)
		{

		}
#endregion
		/// <summary>
		/// Lets the user choose an image file for the icon and, on OK, writes its path to
		/// changeIconTextBox and refreshes the label preview with the component.
		/// </summary>
		private void MenuItemIconSelect_Click(object sender, EventArgs e)
		{
			// If the component for CompId can no longer be found, the dialog closes rather than
			// editing a component that is gone, as the other handlers that look up CompId also do.
			FTComponent tmp = circ._f3e2_(this.CompId);
			if (tmp == null)
			{
				this.Close();
				return;
			}

			this.isInternalInvalidation = true;
			GalriVia.ProgramFileDialog open = new GalriVia.ProgramFileDialog(
				new GalriVia.FTFileIO.GetBitmapFromFileDelegate(xml.RenderFileBitmap),
				false,
				GalriVia.SharedResources.TransProg("~TitleSelectFile")
			);
			open._f310b_ = GalriVia.Controls._f3117_.Bottom;
			open.OpenDialog.AddExtension = true;
			open.OpenDialog.Filter = GalriVia.SharedResources.TransProg("~FileTypeImageFiles") + "|*.jpg;*.jpeg;*.jpe;*.bmp;*.gif;*.tif;*.tiff;*.png|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";

			System.Windows.Forms.DialogResult result = open.ShowDialog(this);
			// Brings the properties dialog back to the front once the modal file dialog returns.
			this.BringToFront();
			// The file name is read before Dispose, because the dialog object is not used again
			// afterwards.
			string _iconFile = open.OpenDialog.FileName;
			open.Dispose();
			if (result == DialogResult.OK)
			{
				changeIconTextBox.Text = _iconFile;
				label_preview_changed(tmp);
			}
			this.isInternalInvalidation = false;
		}

		/// <summary>
		/// Updates the icon path field on every edit: the change button is enabled only when the
		/// text names an existing file, and the text turns red otherwise. Any exception from the
		/// check is ignored.
		/// </summary>
		private void changeIconTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				bool exists = System.IO.File.Exists(changeIconTextBox.Text);
				changeIconButton.Enabled = exists;
				if (exists)
					changeIconTextBox.ForeColor = Control.DefaultForeColor;
				else
					changeIconTextBox.ForeColor = System.Drawing.Color.Red;
			}
			catch { }
		}
	   
		/// <summary>
		/// Clears AcceptButton so that Enter no longer presses ButtonOK, then moves focus to the
		/// description box. Control_LostFocus puts ButtonOK back as the accept button.
		/// </summary>
		private void Control_KeyDown(object sender, EventArgs e)
		{
			AcceptButton = null;
			textBoxDescription.Focus();
		}

		private void Control_LostFocus(object sender, EventArgs e)
		{
			AcceptButton = ButtonOK;
		}
#region Rotieren und Spiegeln
		/// <summary>
		/// Horizontal and vertical mirroring exclude each other: checking one clears the other. The
		/// size option stays enabled while either one is checked.
		/// </summary>
		private void theHorMirrorCheckBox_Click(object sender, EventArgs e)
		{
			if (mirrorHorCheckBox.Checked)
				mirrorVerCheckBox.Checked = false;

			// symbolEyePictureBox is enabled from AdjustableTextButton here and in
			// Rotate90CheckBox_Click, but not in the vertical-mirror or 270-degree handlers.
			SizeEyeCheckBox.Enabled = mirrorHorCheckBox.Checked || mirrorVerCheckBox.Checked;
			symbolEyePictureBox.Enabled = AdjustableTextButton();
			PreviewSymbol();
		}

		private void theVerMirrorCheckBox_Click(object sender, EventArgs e)
		{
			if (mirrorVerCheckBox.Checked)
				mirrorHorCheckBox.Checked = false;
			SizeEyeCheckBox.Enabled = mirrorHorCheckBox.Checked || mirrorVerCheckBox.Checked;
			PreviewSymbol();
		}

		/// <summary>
		/// The 90- and 270-degree rotations exclude each other in the same way as the mirror boxes,
		/// and SizeRotEyeCheckBox is enabled while either is checked.
		/// </summary>
		private void Rotate90CheckBox_Click(object sender, EventArgs e)
		{
			if (Rotate90CheckBox.Checked)
				Rotate270CheckBox.Checked = false;

			SizeRotEyeCheckBox.Enabled = Rotate90CheckBox.Checked || Rotate270CheckBox.Checked;
			symbolEyePictureBox.Enabled = AdjustableTextButton();
			PreviewSymbol();
		}

		private void Rotate270CheckBox_Click(object sender, EventArgs e)
		{
			if (Rotate270CheckBox.Checked)
				Rotate90CheckBox.Checked = false;
			SizeRotEyeCheckBox.Enabled = Rotate90CheckBox.Checked || Rotate270CheckBox.Checked;
			PreviewSymbol();
		}

		/// <summary>
		/// This check box and the two below are cleared again when clicked while disabled, so a
		/// disabled option is never left checked.
		/// </summary>
		private void theSizeEyeCheckBox_Click(object sender, EventArgs e)
		{
			if (!SizeEyeCheckBox.Enabled)
				SizeEyeCheckBox.Checked = false;
		}
		
		private void theSizeRotEyeCheckBox_Click(object sender, EventArgs e)
		{
			if (!SizeRotEyeCheckBox.Enabled)
				SizeRotEyeCheckBox.Checked = false;
		}

		/// <summary>
		/// Unchecking the eye option clears and disables both size options. Checking it while the
		/// rotated-size option is unchecked turns on the plain size option and enables both; when
		/// the rotated-size option is already checked, neither box changes. The preview is redrawn
		/// in every case.
		/// </summary>
		private void symbolEyeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!symbolEyePictureBox.Checked)
			{
				symbolEyeSizeCheckBox.Checked = symbolEyeSizeRotCheckBox.Checked = false;
				symbolEyeSizeCheckBox.Enabled = symbolEyeSizeRotCheckBox.Enabled = false;
			}
			else if (!symbolEyeSizeRotCheckBox.Checked)
			{
				symbolEyeSizeCheckBox.Checked = true;
				symbolEyeSizeCheckBox.Enabled = symbolEyeSizeRotCheckBox.Enabled = true;
			}
			PreviewSymbol();
		}

		private void symbolEyePictureBox_Click(object sender, EventArgs e)
		{
			if (!symbolEyePictureBox.Enabled)
				symbolEyePictureBox.Checked = false;
		}

		/// <summary>
		/// The symbol-connector and iso-connector options depend on rotatedIconCheckBox: they are
		/// cleared and disabled when it is unchecked, and enabled when it is checked.
		/// </summary>
		private void rotatedIconCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if(!rotatedIconCheckBox.Checked)
				symbolConnectorCheckBox.Checked = isoConnectorCheckBox.Checked = false;
			symbolConnectorCheckBox.Enabled = isoConnectorCheckBox.Enabled = rotatedIconCheckBox.Checked;
			InnerIconPreview();
		}

		/// <summary>
		/// Draws the icon preview from a clone of the component, so the settings shown are tried on
		/// testC instead of the component in the circuit.
		/// </summary>
		private void InnerIconPreview()
		{
			// Returns while the form is hidden, for example when check boxes change before the
			// dialog is shown, so no preview work is done then.
			if (!this.Visible)
				return;
			FTComponent c = circ._f3e2_(CompId);
			if (c == null)
			{
				Close();
				return;
			}
			// The clone has no group parent, rotation 0 and both _f0_ and _f1_ set to 1, so the
			// preview is not rotated and uses a factor of 1, whatever the component's own values
			// are.
			FTComponent testC = c.Clone(true, true, true);
			testC.GroupParent = null;
			testC.GraphProps.rotation = 0;
			testC.GraphProps._f0_ = testC.GraphProps._f1_ = 1;
			SetIconValues(testC, false);
			label_preview_changed(testC);
		}
#endregion

		/// <summary>
		/// Shared handler for both connector boxes that keeps them exclusive: checking one clears
		/// the other, and unchecking one leaves the other alone. The preview is redrawn in either
		/// case.
		/// </summary>
		private void IsoConnectorCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (sender == symbolConnectorCheckBox && symbolConnectorCheckBox.Checked)
				isoConnectorCheckBox.Checked = false;
			else if (sender == isoConnectorCheckBox && isoConnectorCheckBox.Checked)
				symbolConnectorCheckBox.Checked = false;
			InnerIconPreview();
		}

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Cut();
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Copy();
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Paste();
        }

        /// <summary>
        /// Removes the selected text by rebuilding Text; with no selection SelectionLength is 0 and
        /// the text is unchanged.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Text = 
                textBoxDescription.Text.Remove(textBoxDescription.SelectionStart, 
                textBoxDescription.SelectionLength);
        }

        private void selectAllToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.SelectAll();
        }

        private void undoToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Undo();
        }

        private void redoToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.Redo();
        }

        /// <summary>
        /// Enables context-menu entries to match the current state: cut, copy and delete need a
        /// non-empty selection, paste needs plain text on the clipboard, select-all needs any text,
        /// and undo or redo follow CanUndo and CanRedo.
        /// </summary>
        private void textEditMenu_Opening(object sender, CancelEventArgs e)
        {
            MenuItemCut.Enabled = 
                MenuItemCopy.Enabled =
                MenuItemDelete.Enabled = 
                    (textBoxDescription.SelectionLength > 0);
            MenuItemPaste.Enabled = textBoxDescription.CanPaste(DataFormats.GetFormat(DataFormats.Text));
            MenuItemSelectAll.Enabled = textBoxDescription.Text.Length > 0;

            MenuItemUndo.Enabled = textBoxDescription.CanUndo;
            MenuItemRedo.Enabled = textBoxDescription.CanRedo;
        }

        /// <summary>
        /// Opens a character map in the description box's font and adds the chosen character. Any
        /// exception from the dialog is ignored.
        /// </summary>
        private void fontToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                FluidCharMap op = new FluidCharMap(textBoxDescription.Font);
                
                // AppendText adds the character at the end of the text, not at the caret, as do
                // the symbol-insert handlers below.
                if (op.ShowDialog() == DialogResult.OK)
                    textBoxDescription.AppendText(op.char_selected);
            }
            catch { }
        }

        private void insertDiameterToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("Ø");
        }

        private void insertPlusMinusToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("±");
        }

        private void insertQuarterFractionToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("¼");

        }

        private void insertHalfFractionToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("½");

        }

        private void insertThreeQtrFractionToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("¾");
        }

        private void insertBulletToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("•");
        }

        private void insertMultipyToolStripButton_Click(object sender, EventArgs e)
        {
            textBoxDescription.AppendText("×");
        }
        /// <summary>
        /// Enables the clipboard and row buttons of the user-label and DKI grids. It is called
        /// after every grid action and selection change.
        /// </summary>
        private void setUserLabStatus()
        {
            // Does nothing while a nested dialog has isInternalInvalidation set.
            if (isInternalInvalidation)
                return;
            bool pasteEnab = false;
            // Paste is enabled only if the clipboard text is non-empty and every non-empty line
            // holds at least two tab-separated fields.
            if (Clipboard.ContainsText())
            {
                string ctext = Clipboard.GetText();
                if (ctext.Length > 0)
                {
                    pasteEnab = true;
                    string[] cLines = ctext.Split( new string[]{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cz in cLines)
                    {
                        // Leading tabs are dropped before the split, so "Name\tValue" passes with
                        // two fields, while "\tValue" becomes "Value" with one field and disables
                        // paste.
                        string czm = cz.TrimStart('\t');
                        string[] czms = czm.Split('\t');
                        if (czms.Length < 2)
                        {
                            pasteEnab = false;
                            break;
                        }

                    }
                }
            }
            toolStripButtonUserPaste.Enabled = pasteEnab;
            // Copy, cut and delete need at least one selected row, and a single selected row must
            // not be the grid's new row. The DKI grid uses the same rule on the next line.
            toolStripButtonUserCopy.Enabled = toolStripButtonUserCut.Enabled = toolStripButtonUserDelete.Enabled = (dataGridViewUserLab.SelectedRows.Count > 0 && (dataGridViewUserLab.SelectedRows.Count > 1 || !dataGridViewUserLab.SelectedRows[0].IsNewRow));
            toolStripButtonDKICopy.Enabled = toolStripButtonDKICut.Enabled = toolStripButtonDKIDelete.Enabled = dataGridViewDKI.SelectedRows.Count > 0 && (dataGridViewDKI.SelectedRows.Count > 1 || !dataGridViewDKI.SelectedRows[0].IsNewRow);
        }

        /// <summary>
        /// The three user-label handlers act only while the user-label tab is showing and call
        /// _f2a1b_ with two flags. The first flag is set for cut and copy, the second for cut and
        /// delete.
        /// </summary>
        private void toolStripButtonUserCut_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageUserLabels)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewUserLab, true, true);
            setUserLabStatus();
        }


        private void toolStripButtonUserCopy_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageUserLabels)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewUserLab, true, false);
            setUserLabStatus();

        }

        private void toolStripButtonUserDelete_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageUserLabels)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewUserLab, false, true);
            setUserLabStatus();
        }


        /// <summary>
        /// Pastes rows into the user-label grid with _f2a1c_, then goes over every row of the grid,
        /// not only the new ones.
        /// </summary>
        private void toolStripButtonUserPaste_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageUserLabels)
            {

                // summary comes from the circuit and project and is passed to TranslateTo for each
                // resource key.
                string summary = circ._f212a_(prj);
                DataGridViewCellStyle NoEditStyle = new System.Windows.Forms.DataGridViewCellStyle();
                NoEditStyle.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);

                FTLibrary.FTComponent.ComponentAttribute._f2a1c_(this.dataGridViewUserLab);

                try
                {
                    // A first cell that holds a string starting with "~" is a resource key. It is
                    // replaced by its translation and made read-only with the ControlLight
                    // background. Any exception stops the pass without an error.
                    foreach (DataGridViewRow dr in this.dataGridViewUserLab.Rows)
                    {
                        if (dr.Cells[0].Value is string)
                        {
                            string resKey = dr.Cells[0].Value.ToString();
                            if (resKey.StartsWith("~"))
                            {
                                dr.Cells[0].Value = GalriVia.SharedResources.TranslateTo(resKey, summary);
                                dr.Cells[0].ReadOnly = true;
                                dr.Cells[0].Style = NoEditStyle;
                            }
                        }
                        // Every cell of every row goes through _f9a8_, whether or not its key was
                        // translated.
                        foreach (DataGridViewCell dc in dr.Cells)
                            _f9a8_(dc);
                    }
                }
                catch { }
            }
            setUserLabStatus();
        }

        private void dataGridViewUserLab_SelectionChanged(object sender, EventArgs e)
        {
            setUserLabStatus();
        }

        /// <summary>
        /// A click in column 1 copies that cell's value into labelName or textEditBoxType, but only
        /// when cell 0's Tag is a string equal to one of two FTConst values. Any other click just
        /// refreshes the button state.
        /// </summary>
        private void dataGridViewUserLab_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 1 && this.dataGridViewUserLab.Rows[e.RowIndex].Cells[0].Tag is string)
                {
                    string ll = (string)this.dataGridViewUserLab.Rows[e.RowIndex].Cells[0].Tag;
                    string lc = (string)this.dataGridViewUserLab.Rows[e.RowIndex].Cells[1].Value;
                    if (ll == FTLibrary.FTConst._f2f5a_)
                        labelName.Text = lc;
                    else if (ll == FTLibrary.FTConst._f2f5b_)
                        textEditBoxType.Text = lc;
                }
            }
            catch
            {
            }
            setUserLabStatus();
        }

        /// <summary>
        /// The DKI clipboard handlers mirror the user-label ones, with the same flags, but act only
        /// while the DKI tab is selected.
        /// </summary>
        private void toolStripButtonDKICopy_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageDKI)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewDKI, true, false);
            setUserLabStatus();

        }

        private void toolStripButtonDKICut_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageDKI)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewDKI, true, true);
            setUserLabStatus();
        }

        private void toolStripButtonDKIDelete_Click(object sender, EventArgs e)
        {
            if (tabControlLables.SelectedTab == tabPageDKI)
                FTLibrary.FTComponent.ComponentAttribute._f2a1b_(this.dataGridViewDKI, false, true);
            setUserLabStatus();
        }

        private void dataGridViewDKI_SelectionChanged(object sender, EventArgs e)
        {
            setUserLabStatus();
        }

        private void dataGridViewDKI_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            setUserLabStatus();
        }
        /// <summary>
        /// Switches to the CID migration page only when tabControlLables contains it.
        /// </summary>
        private void migrate_from_cid(object sender, EventArgs e)
        {
            if(tabControlLables.TabPages.Contains(cidMigrationPage))
                tabControlLables.SelectedTab = cidMigrationPage;
        }

         /// <summary>
         /// Timer tick that highlights a component for a limited number of ticks. Ticks do nothing,
         /// and do not count down, while imageFadeoutCircuit is null, changed or locked.
         /// </summary>
         public void ImageFadeOut(object state, EventArgs myEventArgs)
        {
            try
            {

            if (imageFadeoutCircuit != null
                && !imageFadeoutCircuit.Changed
                    && !imageFadeoutCircuit.IsLocked)
            {
                FTComponent c = imageFadeoutCircuit._f3e2_(imageFadeoutId);
                // The post-decrement tests the count before lowering it. With imageFadeoutCount at
                // 3, the ticks see 3, 2, 1 and 0, and the fourth tick stops the timer and clears
                // the circuit and id.
                long i = imageFadeoutCount--;
                if (i <= 0)
                {
                    tim.Stop();
                    imageFadeoutCircuit = null;
                    imageFadeoutId = 0;
                }

                // c was fetched before the reset, so the final tick that stops the timer still
                // applies the highlight once more.
                if (c != null)
                    c.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
            }
            }
            catch { }
        }
		/// <summary>
		/// Finds the one connector that _f21db_ returns for src_con's ID. Zero matches, several
		/// matches or an exception all give null.
		/// </summary>
		private	FTConnector getSymbolConnector(FTConnector src_con, ref FTCircuit ccirc)
		{
			try
			{
				FTConnector[] cs = null;
				// When prj has a ProjectTree and _f20a1_(circ) is true, the search goes through
				// the project and sets ccirc to the circuit that prj._f21db_ reports. Otherwise
				// only circ is searched and ccirc keeps the caller's value.
				if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ))
					cs = prj._f21db_(src_con.ID, out ccirc);
				else
					cs = circ._f21db_(src_con.ID);
				if (cs != null && cs.Length == 1)
				{
					return cs[0];
				}
			}
			catch { }
			return null;
		}
		/// <summary>
		/// Collects designations from the project, or from the circuit when prj is null. Duplicates
		/// are dropped and first-seen order is kept, and an exception returns whatever was
		/// collected up to that point.
		/// </summary>
		string[] getDesignations()
		{
			System.Collections.Generic.List<String> dsgs = new List<string>();
			try
			{
				System.Collections.Generic.List<String> dsgs_add;
				if (prj != null)
					dsgs_add = prj._f992_();
				else
					dsgs_add = circ._f992_();
				foreach (String s in dsgs_add)
					if(!dsgs.Contains(s))
						dsgs.Add(s);
			}
			catch { }
			return dsgs.ToArray();
		}
		/// <summary>
		/// Applies the dialog's changes, then moves to the component that owns the connector found
		/// for this component's source connector.
		/// </summary>
		private void CidMigrationButton_Click(object sender, EventArgs e)
		{
			// Apply runs before the lookup, so the changes are kept even if no target connector is
			// found.
			ApplyButton_Click(sender, e);
			try
			{
				FTComponent c1 = circ._f3e2_(CompId);
				if (c1 == null)
				{
					this.Close();
					return;
				}
				// With no source connector, or no unique target connector with a component, the
				// button applies the changes and does nothing more.
				FTConnector src_con = c1._f2ae5_();
				if (src_con != null)
				{
					FTCircuit ccirc = circ;
					FTConnector t_con = getSymbolConnector(src_con, ref ccirc);
					if (t_con != null && t_con.component != null)
					{
						// When the target lies in another circuit, main._f554_ switches to that
						// circuit before main._f4ed_ opens the component.
						if(ccirc != circ)
							main._f554_(ccirc);
						main._f4ed_(ccirc, t_con.component);
					}
				}
			}
			catch { }
		}
		/// <summary>
		/// Applies the changes, calls FTCircuit._f743_, and then visits every object whose id is
		/// listed in the component's text box _f276c_.
		/// </summary>
		private void pictoCheckButton_Click(object sender, EventArgs e)
		{
			ApplyButton_Click(sender, e);
			//Komponenten in der Textbox zeigen
			GalriVia.FTCircuit._f743_(circ, prj, main._f808_);
			try
			{
				FTComponent c = circ._f3e2_(CompId);
				if (c == null)
				{
					this.Close();
					return;
				}

				if (c.GraphProps.text_box != null && c.GraphProps.text_box._f276c_ != null && c.GraphProps.text_box._f276c_.Length > 0)
				{
					// Ids of 0 or below are skipped. Each id has its own try block, so a failure
					// on one id still lets the rest be visited.
					for (int k = 0; k < c.GraphProps.text_box._f276c_.Length; k++)
					{
						long j = c.GraphProps.text_box._f276c_[k];
						if (j > 0L)
						{
							try
							{
								FTCircuit ccirc = circ;
								// Lookup order: circ._f21dc_, then circ._f903_, then prj._f21dc_
								// and prj._f903_, which also set ccirc. ccirc starts as circ for
								// each id, so circuit switching is decided per object.
								FTObject o = circ._f21dc_(j);
								if (o == null)
									circ._f903_(j, out o);
								if (o == null && prj != null)
								{
									o = prj._f21dc_(j, out ccirc);
									if (o == null)
										prj._f903_(j, out o, out ccirc);
								}
								if (o != null)
								{
									if (ccirc != circ)
										main._f554_(ccirc);
									// Dispatch by type: a component opens with _f4ed_ and a line
									// with _f551_. A connector opens with _f4ee_ when it is
									// visible and has no _f2b00_ or one with _f2ae9_ false;
									// otherwise its owning component is opened.
									if (o is FTComponent)
										main._f4ed_(ccirc, (FTComponent)o);
									if (o is FTLine)
										main._f551_(ccirc, (FTLine)o);
									else if (o is FTConnector)
									{
										FTConnector t = (FTConnector)o;
										if (t.GraphProps.visible && (t._f2b00_ == null || !t._f2b00_._f2ae9_))
											main._f4ee_(ccirc, t);
										else
											main._f4ed_(ccirc, t.component);
									}
								}
							}
							catch { }
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Ticks checkBoxEmptyComponentNames when the application field holds a value without '?'
		/// while the component's designation is null, empty or contains '?'. For example, an app of
		/// "A1" with designation "?" ticks it. In every other case the box is left as it is.
		/// </summary>
		private void applyAppLogIdButton_Click(object sender, EventArgs e)
		{
			try
			{
				FTComponent c = circ._f3e2_(CompId);
				if (c == null)
				{
					this.Close();
					return;
				}
				if (comboBoxApp.Text.Length > 0 && !comboBoxApp.Text.Contains("?"))
				{
					if (c.designation == null || c.designation.Length < 1 || c.designation.Contains("?"))
					{
						checkBoxEmptyComponentNames.Checked = true;
					}
				}
			}
			catch { }
		}
		
		/// <summary>
		/// Fills symbolSettings from the symbol-type combo box and the primary-tag field. Index 0
		/// (primary) clears ParentId to 0, and index 1 or higher links the component to a primary
		/// component found by id or by designation.
		/// </summary>
		private void UpdateSymbolReference(FTComponent c)
		{
			try
			{
				if (comboBoxSymbolType.SelectedIndex > 0)
				{
					FTCircuit ccirc = circ;
					FTComponent dc = null;
					// Index 1 inherits from the primary symbol and index 2 from the parent object,
					// matching the item order set up in the load handler.
					symbolSettings.InheritSourceText = comboBoxSymbolType.SelectedIndex == 1 ? "~OptionInheritFromPrimarySymbol" : "~OptionInheritFromParentObject";

					// With no stored symbolObjectId, the primary-tag text is matched against
					// designations. With a stored id, the component is fetched and the tag field
					// is refreshed from its designation instead.
					if (this.symbolObjectId <= 0)
					{
						if (!String.IsNullOrEmpty(textBoxSymbolPrimaryTag.Text))
						{
							string dsg = textBoxSymbolPrimaryTag.Text;
							foreach(FTComponent z in circ.Components)
							{
								// The first component in circ that passes every flag test, is not
								// c itself, and has exactly the typed designation becomes the
								// primary.
								if (!z._f2a3f_ && z.AutoDesignation._f2a67_ && z.AutoDesignation._f801_ <= 0 && z.ID != c.ID && !z._f2a0e_ && !z._f26ff_ && dsg == z.designation)
								{
									symbolObjectId = z.ID;
									// When c's own _f2701_ or AutoDesignation._f2a5f_ already
									// equals the tag, the loop stops without copying the
									// designating system.
									if (c._f2701_ == dsg || c.AutoDesignation._f2a5f_ == dsg)
										break;
									symbolSettings.DesignatingSystem = z.AutoDesignation.designating_system;
									break;
								}
							}
							//in Parallelkreisen suchen
							if (symbolObjectId < 1 && prj != null)
							{
								// The project circuits are searched only when circ gave no match
								// and a project exists, using the same test as the loop above.
								foreach (FTCircuit l in prj.ProjectTree)
								{
									foreach (FTComponent z in l.Components)
									{
										if (!z._f2a3f_ && z.AutoDesignation._f2a67_ && z.AutoDesignation._f801_ <= 0 && z.ID != c.ID && !z._f2a0e_ && !z._f26ff_ && dsg == z.designation)
										{
											symbolObjectId = z.ID;
											if (c._f2701_ == dsg || c.AutoDesignation._f2a5f_ == dsg)
												break;
											symbolSettings.DesignatingSystem = z.AutoDesignation.designating_system;
											break;
										}
									}
								}
							}
						}
					}
					else
					{
						// The id is looked up first in circ and then in the project. When neither
						// finds it, the tag field keeps its text.
						dc = circ._f3e2_(symbolObjectId);
						if (dc == null && prj != null)
							dc = prj._f3e2_(symbolObjectId, out ccirc);
						if(dc != null)
							textBoxSymbolPrimaryTag.Text = dc.designation;
					}
					// ParentId is written even when no match was found, which leaves it at the
					// unchanged symbolObjectId.
					symbolSettings.ParentId = symbolObjectId;
					symbolSettings.UseParentDesignation = comboBoxSymbolType.SelectedIndex == 1;

					// For a secondary symbol, the application field is copied from the primary:
					// its AutoDesignation._f2a62_ when _f2a67_ is set, and otherwise its plain
					// designation.
					if(comboBoxSymbolType.SelectedIndex == 1)
					{
						if (dc == null) dc = circ._f3e2_(symbolObjectId);
						if (dc == null && prj != null)
							dc = prj._f3e2_(symbolObjectId, out ccirc);

						if(dc != null)
							if (dc.AutoDesignation._f2a67_)
								comboBoxApp.Text = dc.AutoDesignation._f2a62_;
							else
								comboBoxApp.Text = dc.designation;
					}
				}
				else
					symbolSettings.ParentId = 0;
			}
			catch { }
		}

        /// <summary>
        /// Renumbers the DKI list from 1, keeping the selection and scroll position, and sets the
        /// limits of the row-count spinner.
        /// </summary>
        private void UpdateProcessorInformation()
        {
            try
            {
                // The scroll position is saved before the rows are cleared and restored
                // afterwards, so the view does not jump back to the top.
                int rr = dataGridViewDKIList.FirstDisplayedScrollingRowIndex;
                int dkiStart = 0;
                // A grid with at most one row, the new row, is not rebuilt, and dkiStart stays 0.
                if(dataGridViewDKIList.Rows.Count > 1)
                {
                    System.Collections.Generic.List<DataGridViewRow> drs = new List<DataGridViewRow>(dataGridViewDKIList.Rows.Count);
                    System.Collections.Generic.List<DataGridViewRow> sels = new List<DataGridViewRow>(dataGridViewDKIList.SelectedRows.Count);
                    foreach (DataGridViewRow dr in dataGridViewDKIList.Rows)
                        if (!dr.IsNewRow)
                            drs.Add(dr);
                    foreach (DataGridViewRow dr in dataGridViewDKIList.SelectedRows)
                        if (!dr.IsNewRow)
                            sels.Add(dr);
                        
                    // The rows are removed and then re-added as the same row objects, in the same
                    // order, with new numbers in column 0.
                    dataGridViewDKIList.Rows.Clear();
                    int c = 1;
                    foreach (DataGridViewRow dr in drs)
                    {
                        // dkiStart ends as the 1-based position of the last row whose column-5 Tag
                        // is set. With tags on rows 1 and 3 of four, the spinner minimum becomes
                        // 3.
                        if (!dr.IsNewRow && dr.Cells[5].Tag != null)
                            dkiStart = c;
                        
                        dr.Cells[0].Value = (c++).ToString();
                    }
                    dataGridViewDKIList.Rows.AddRange(drs.ToArray());
                    try
                    {
                        // Row 0's selection is cleared so that only the rows saved in sels end up
                        // selected after AddRange.
                        dataGridViewDKIList.Rows[0].Selected = false;
                        foreach (DataGridViewRow dr in sels)
                            dr.Selected = true;
                    }
                    catch { }
                }            
                dataGridViewDKIList.FirstDisplayedScrollingRowIndex = rr;
                numericUpDownDKIrows.Minimum = dkiStart;
                // The spinner value is one less than Rows.Count, leaving out the trailing new row
                // that the loops above skip.
                numericUpDownDKIrows.Value = dataGridViewDKIList.Rows.Count - 1;
            }
            catch { }
        }
        
        /// <summary>
        /// Moves each selected DKI row up by one place. The guard on row 0 ensures that a selected
        /// row is never at index 0, so dr[i-1] always exists.
        /// </summary>
        private void toolStripButtonDKIUp_Click(object sender, EventArgs e)
        {
 			try
            {
                if (dataGridViewDKIList.Rows.Count > 1
                    && !this.dataGridViewDKIList.Rows[0].Selected)
                {
                    int rr = this.dataGridViewDKIList.FirstDisplayedScrollingRowIndex;
                    // dr has one slot fewer than the grid has rows, and the loop breaks once it is
                    // full, so the trailing new row is not rebuilt.
                    DataGridViewRow[] dr = new DataGridViewRow[this.dataGridViewDKIList.Rows.Count-1];
                    System.Collections.Generic.List<DataGridViewRow> sels = new List<DataGridViewRow>(dataGridViewDKIList.SelectedRows.Count);
                    int i = 0;
                    foreach (DataGridViewRow r in this.dataGridViewDKIList.Rows)
                    {
                        if (dataGridViewDKIList.SelectedRows.Contains(r))
                        {
                            // A selected row swaps with the row just before it, so a block of
                            // selected rows moves up together. For rows A, B*, C*, D (selected
                            // marked *), the result is B, C, A, D.
                            dr[i] = dr[i-1];
                            dr[i-1] = r;
                            sels.Add(r);
                        }
                        else
                            dr[i] = r;
                        if(++i >= dr.Length)
                            break;
                    }
                    dataGridViewDKIList.SuspendLayout();
                    this.dataGridViewDKIList.Rows.Clear();
                    try
                    {
                        for (i = 0; i < dr.Length; i++)
                            dr[i].Cells[0].Value = (i + 1).ToString();
                        this.dataGridViewDKIList.Rows.AddRange(dr);
                        // As in UpdateProcessorInformation, the selection is set again from sels
                        // after the rows are re-added and renumbered from 1.
                        this.dataGridViewDKIList.Rows[0].Selected = false;
                        foreach (DataGridViewRow r in sels)
                            r.Selected = true;
                    }
                    catch { }
                    this.dataGridViewDKIList.FirstDisplayedScrollingRowIndex = rr;
                    dataGridViewDKIList.ResumeLayout();
                }
            }
            catch { }              
        }

        /// <summary>
        /// Moves each selected DKI row down by one place. It is guarded by the last real row at
        /// index rc-2 being unselected, so dr[i+1] always exists.
        /// </summary>
        private void toolStripButtonDKIDown_Click(object sender, EventArgs e)
        {
			try
            {
                int rc = this.dataGridViewDKIList.Rows.Count;
                if (rc > 1
                    && !this.dataGridViewDKIList.Rows[rc-2].Selected)
                {
                    int rr = this.dataGridViewDKIList.FirstDisplayedScrollingRowIndex;
                    DataGridViewRow[] dr = new DataGridViewRow[rc - 1];
                    System.Collections.Generic.List<DataGridViewRow> sels = new List<DataGridViewRow>(dataGridViewDKIList.SelectedRows.Count);
                    // Walking from the bottom upwards lets a selected row swap with the one below
                    // it. For A, B*, C*, D the result is A, D, B, C.
                    for (int i = rc - 2; i >= 0; i--)
                    {
                        DataGridViewRow r = this.dataGridViewDKIList.Rows[i];
                        if (dataGridViewDKIList.SelectedRows.Contains(r))
                        {
                            dr[i] = dr[i+1];
                            dr[i+1] = r;
                            sels.Add(r);
                        }
                        else
                            dr[i] = r;
                    }
                    dataGridViewDKIList.SuspendLayout();
                    this.dataGridViewDKIList.Rows.Clear();
                    try
                    {
                        for (int i = 0; i < dr.Length;i++ )
                            dr[i].Cells[0].Value = (i + 1).ToString();
                        this.dataGridViewDKIList.Rows.AddRange(dr);
                        this.dataGridViewDKIList.Rows[0].Selected = false;
                        foreach (DataGridViewRow r in sels)
                            r.Selected = true;
                    }
                    catch { }
                    this.dataGridViewDKIList.FirstDisplayedScrollingRowIndex = rr;
                    dataGridViewDKIList.ResumeLayout();
                }
            }
            catch { }               
        }

        private void dataGridViewUserLab_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
  
        /// <summary>
        /// Works on dataGridViewDKIList: every selected real row with a Tag gets its Tag set to 0L,
        /// and its combo-box cells 2 to 4 and its button cell 5 are emptied, made read-only and
        /// greyed out.
        /// </summary>
        private void dataGridViewUserLab_CellPainting(object sender, EventArgs e)
        {
            try
            {
                int rc = this.dataGridViewDKIList.Rows.Count;
                dataGridViewDKIList.SuspendLayout();
		        DataGridViewCellStyle NoEditStyle = new System.Windows.Forms.DataGridViewCellStyle();
           		NoEditStyle.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);
               
                foreach (DataGridViewRow r in dataGridViewDKIList.SelectedRows)
                    if (r.Tag != null && !r.IsNewRow)
                    {
                        // The cast to combo-box and button cells requires columns 2 to 4 and 5 to
                        // be of those types. Otherwise the cast throws, and the catch abandons the
                        // rest of the pass.
                        r.Tag = 0L;
                        DataGridViewTextBoxCell nc = (DataGridViewTextBoxCell)r.Cells[1];
                        DataGridViewComboBoxCell cc = (DataGridViewComboBoxCell)r.Cells[2];
                        cc.Value = null;
                        cc.Items.Clear();
                        cc.Tag = null;
                        cc.ReadOnly = true;
                        cc.Style = NoEditStyle;
                        DataGridViewComboBoxCell tc = (DataGridViewComboBoxCell)r.Cells[3];
                        tc.Value = null;
                        tc.Items.Clear();
                        tc.Tag = null;
                        tc.ReadOnly = true;
                        tc.Style = NoEditStyle;
                        DataGridViewComboBoxCell tApp = (DataGridViewComboBoxCell)r.Cells[4];
                        tApp.Value = null;
                        tApp.Items.Clear();
                        tApp.Tag = null;
                        tApp.ReadOnly = true;
                        tApp.Style = NoEditStyle;

                        DataGridViewButtonCell vd = (DataGridViewButtonCell)r.Cells[5];
                        vd.Value = null;
                        vd.Tag = null;
                        vd.ReadOnly = true;
                        vd.FlatStyle = FlatStyle.Flat;
                        vd.Style = NoEditStyle;

                    }
                // Recomputes the spinner minimum as the 1-based position of the last row with a
                // column-5 Tag. Cleared rows no longer count, so the minimum can go down, for
                // example from 3 to 1.
                int second = 0;
                int i = 1;
                foreach(DataGridViewRow r in dataGridViewDKIList.Rows)
                {
                    if (!r.IsNewRow && r.Cells[5].Tag!= null)
                        second = i;
                    i++;
                }
                numericUpDownDKIrows.Minimum = second;
                dataGridViewDKIList.ResumeLayout();
            }
            catch { }
        }
#endregion

	}
}
