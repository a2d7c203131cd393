/*
 * Lets the user choose a drawing frame in one of three ways (a new blank frame, a new frame from a
 * built-in template, or an existing frame file) and shows the frame's paper width and height in a
 * chosen length unit. The mode lives in two flags: edit-existing means both are false. UpdateData
 * copies radio-button and text state into the flags and FramePath. UpdateView copies them back to
 * the controls and sets _isUpdating so the Checked changes it makes are not read back. Any
 * accepted change raises EditModeChanged, and the host reads the properties from there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

using ValdeVan.EvviVan.DrawingFrame.Base;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    public partial class TabTemplateControl : UserControl
    {
        #region ƯTTRIBUTOS
            /// <summary>
            /// True while UpdateView or DefineBuiltInTemplates is changing controls; option_Changed
            /// ignores events during that window.
            /// </summary>
            bool _isUpdating = false;
            private FTDrawingFrame _drawingFrame;
            bool _editNewFrame = false;
            bool _newFromBuiltIn = false;
            string _framePath = null;
            private string _lastDirectory = null;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Supplies the size and unit shown in the paper box; while it is null, UpdateView changes
        /// nothing.
        /// </summary>
        public FTDrawingFrame DrawingFrame
        {
            get { return this._drawingFrame; }
            set { this._drawingFrame = value; }
        }

        public bool EditNewFrame
        {
            get { return this._editNewFrame; }
            set { this._editNewFrame = value; }
        }

        public bool NewFromBuiltIn
        {
            get { return this._newFromBuiltIn; }
            set { this._newFromBuiltIn = value; }
        }

        /// <summary>
        /// Holds the built-in template's Filename in built-in mode, or the typed or browsed path in
        /// edit-existing mode.
        /// </summary>
        public string FramePath
        {
            get { return this._framePath; }
            set { this._framePath = value; }
        }
        #endregion

        #region CONSTRUCTORS
        public TabTemplateControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the created controls exist to receive their
            // translated texts.
            SharedResources.TranslateControls(this);

            InitializeControls();
        }

        private void InitializeControls()
        {
            try
            {
                string[] _lunit = FTConvert.GetUnitLengthList();
                this.comboBoxPaperSize.Items.AddRange(_lunit);
                // Handlers are only attached on Load, so selecting the first unit here does not
                // trigger UpdateView. Any exception while filling the list is ignored and leaves
                // the list as it stands.
                this.comboBoxPaperSize.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The edit-existing button gets no handler of its own. Checking it unchecks whichever of
        /// the other two buttons was checked, and that button's CheckedChanged reaches
        /// option_Changed.
        /// </summary>
        void InitializeEvents()
        {
            this.optionCreateNewFrame.CheckedChanged += new EventHandler(option_Changed);
            this.optionNewFromBuiltIn.CheckedChanged += new EventHandler(option_Changed);
            this.comboBoxBuiltInTemplate.SelectedIndexChanged += new EventHandler(option_Changed);
            this.buttonBrowseForExistingFrame.Click += new EventHandler(buttonBrowseForExistingFrame_Click);
            this.textBoxExistingDrawingFrame.TextChanged += new EventHandler(textBoxExistingDrawingFrame_TextChanged);
            this.comboBoxPaperSize.SelectedIndexChanged += new EventHandler(comboBoxPaperSize_SelectedIndexChanged);
        }

        #endregion

        #region EVENTS
        public event EventHandler EditModeChanged;
        protected virtual void OnEditModeChanged()
        {
            EventHandler handler = EditModeChanged;
            if (handler != null) { handler(this, EventArgs.Empty); }
        }
        #endregion

        #region ONCONTROLEVENTS
        private void TabTemplateControl_Load(object sender, EventArgs e)
        {
            InitializeEvents();
        }

        private void buttonBrowseForExistingFrame_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.CheckFileExists = true;
                fileDialog.CheckPathExists = true;
                fileDialog.Filter = SharedResources.TransProg("~FileTypeDrawingFrames") + " (*.frm)|*.frm|" + SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*";
                fileDialog.Multiselect = false;
                // With no earlier choice, the dialog opens at its default folder; after a choice,
                // it reopens in that file's folder.
                fileDialog.InitialDirectory = this._lastDirectory ?? "";
                fileDialog.RestoreDirectory = true;
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.FramePath = fileDialog.FileName;
                    // Only EditNewFrame is cleared here, and the text box is not updated; both are
                    // left as they are.
                    this.EditNewFrame = false;
                    this._lastDirectory = System.IO.Path.GetDirectoryName(fileDialog.FileName);
                    OnEditModeChanged();
                }
            }
            catch (Exception)
            {
            }
        }

        private void textBoxExistingDrawingFrame_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (CheckExistingDrawingFrame())
                {
                    // The comparison ignores case so that retyping the same path in other casing
                    // raises no event. A text that is not an existing file only turns red.
                    if (!string.Equals(this.FramePath, textBoxExistingDrawingFrame.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        this.FramePath = textBoxExistingDrawingFrame.Text;
                        this.EditNewFrame = false;
                        OnEditModeChanged();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void comboBoxPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the same frame dimensions again, converted into the newly selected unit.
            this.UpdateView();
        }

        private void option_Changed(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                // UpdateData goes first so the flags reflect the click before UpdateView redraws
                // the controls from them.
                UpdateData();
                UpdateView();
            }
        }
        #endregion

        #region METHODS
        public void UpdateView()
        {
            try
            {
                if (DrawingFrame == null) { return; }
                _isUpdating = true;
                // Converts from the frame's own unit into the unit named in the combo box and
                // formats the result with two decimals, for example "297.00".
                this.textBoxPaperWidth.Text = FTConvert.Value2Value(DrawingFrame.DrawingSize.Width, DrawingFrame.DrawingSize.Unit, this.comboBoxPaperSize.Text).ToString("0.00");
                this.textBoxPaperHeight.Text = FTConvert.Value2Value(DrawingFrame.DrawingSize.Height, DrawingFrame.DrawingSize.Unit, this.comboBoxPaperSize.Text).ToString("0.00");
                // The path box is rewritten only in edit-existing mode, so a template's Filename
                // never appears in it.
                if (!this.EditNewFrame && !this.NewFromBuiltIn) { this.textBoxExistingDrawingFrame.Text = this.FramePath; }
                this.optionCreateNewFrame.Checked = this.EditNewFrame;
                this.optionNewFromBuiltIn.Checked = this.NewFromBuiltIn;
                this.optionEditExisting.Checked = !this.EditNewFrame && !this.NewFromBuiltIn;
                this.comboBoxBuiltInTemplate.Enabled = this.NewFromBuiltIn;
                this.textBoxExistingDrawingFrame.Enabled = !this.EditNewFrame && !this.NewFromBuiltIn;
                this.buttonBrowseForExistingFrame.Enabled = !this.EditNewFrame && !this.NewFromBuiltIn;
            }
            catch (Exception)
            {
            }
            // Stays outside the try so the guard is cleared even after an early return or a caught
            // exception.
            _isUpdating = false;
        }

        public void UpdateData()
        {
            try
            {
                this.EditNewFrame = this.optionCreateNewFrame.Checked;
                this.NewFromBuiltIn = this.optionNewFromBuiltIn.Checked;
                if (this.NewFromBuiltIn && this.comboBoxBuiltInTemplate.SelectedItem != null)
                {
                    // When no template is selected, FramePath keeps its previous value.
                    this.FramePath = ((TitleBlockTemplateItem)(this.comboBoxBuiltInTemplate.SelectedItem)).Filename;
                }
                if (!this.EditNewFrame && !this.NewFromBuiltIn)
                {
                    this.FramePath = this.textBoxExistingDrawingFrame.Text;
                }
                // Both new modes always notify the host. Edit-existing notifies only when the
                // typed file exists, and as a side effect the text turns red when it does not.
                if (this.EditNewFrame || this.NewFromBuiltIn || (!this.EditNewFrame && !this.NewFromBuiltIn && this.CheckExistingDrawingFrame()))
                {
                    OnEditModeChanged();
                }
            }
            catch (Exception)
            {
            }
        }

        public void DefineBuiltInTemplates(List<TitleBlockTemplateItem> templates, int selectedIndex)
        {
            try
            {
                // Suppresses the SelectedIndexChanged raised by clearing and reselecting, so
                // loading templates does not count as a user change.
                _isUpdating = true;
                this.comboBoxBuiltInTemplate.Items.Clear();
                if (templates != null)
                {
                    foreach (TitleBlockTemplateItem item in templates) { this.comboBoxBuiltInTemplate.Items.Add(item); }
                }
                // An index outside the range, such as -1, leaves no template selected.
                if (selectedIndex >= 0 && selectedIndex < this.comboBoxBuiltInTemplate.Items.Count) { this.comboBoxBuiltInTemplate.SelectedIndex = selectedIndex; }
            }
            catch (Exception)
            {
            }
            _isUpdating = false;
        }

        #endregion

        #region INKERNALMETHODS
        /// <summary>
        /// Returns true only for a non-empty path to an existing file. Otherwise, including when an
        /// exception is caught, it paints the text red and returns false; the color is reset first
        /// so a valid path turns normal again.
        /// </summary>
        private bool CheckExistingDrawingFrame()
        {
            this.textBoxExistingDrawingFrame.ForeColor = Control.DefaultForeColor;
            try
            {
                if (!string.IsNullOrEmpty(textBoxExistingDrawingFrame.Text) && System.IO.File.Exists(textBoxExistingDrawingFrame.Text)) { return true; }
                this.textBoxExistingDrawingFrame.ForeColor = Color.Red;
                return false;
            }
            catch (Exception)
            {
                this.textBoxExistingDrawingFrame.ForeColor = Color.Red;
            }
            return false;
        }
        #endregion
    }
}
