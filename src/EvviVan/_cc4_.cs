/*
 * A dialog for choosing a drawing-frame file: it shows a project tree of frame files, previews the
 * chosen file as a bitmap with its text attributes and paper size, and lets the user change the
 * user project's list of frames. The user can add, remove, copy, rename and reorder frames by drag
 * and drop, and can create or edit them with DrawingFrameEditor when that feature is enabled. A
 * circuit loaded from outside the tree is kept in selectedCircuit and takes priority over the tree
 * selection. UpdatePreview is the shared refresh step after almost every action, and it also
 * recomputes every button's Enabled state. When OK is pressed, the public filename field receives
 * the path of the frame that was shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Linq;

namespace EvviVan
{
    /// <summary>
    /// The form is constructed and then shown. The caller passes in the current file name and reads
    /// filename back after the dialog closes.
    /// </summary>
    public class _cc4_ : Form
    {
        /// <summary>
        /// The main project whose tree feeds treeViewFrames. Form_Load appends the user project's
        /// tree to it as an extra child.
        /// </summary>
        private FTProject prj;
        /// <summary>
        /// The user project that add, remove, copy, rename and drop operations write into. When it
        /// is null, drag and drop does nothing and the add-related controls stay disabled.
        /// </summary>
        private FTProject userProject;
        /// <summary>
        /// Used in both directions: it holds the file to preselect on entry, and ButtonOK_Click
        /// overwrites it with the chosen file's path.
        /// </summary>
        public string filename;
        /// <summary>
        /// A circuit loaded directly from a file path (browse, copy, new, or an initial file not
        /// found in the tree). While non-null it overrides the tree selection for preview and OK.
        /// treeViewFrames_AfterSelect resets it to null.
        /// </summary>
        private FTCircuit selectedCircuit;
        /// <summary>
        /// File I/O helper. It loads circuits through _f3830_ (null on failure), renders previews
        /// for the file dialogs, and saves renamed circuits through _f387d_.
        /// </summary>
        private FTFileIO xml;
        private ComponentLibrary kb;
        /// <summary>
        /// The node that was selected when a drag entered the tree. DragOver restores the selection
        /// to it when the cursor is not over a valid drop target, and DragDrop uses its tag as the
        /// moved circuit.
        /// </summary>
        private TreeNode dragSourceNode;
        private ApplicationWindow mainWindow;
        /// <summary>
        /// Optional circuit whose owning project and language settings decide how attribute names
        /// are translated in the preview.
        /// </summary>
        private FTCircuit ctp;
        /// <summary>
        /// Used in place of ctp as the source of the language code and language column when ctp is
        /// null.
        /// </summary>
        private FTTreeNode node_to_preview;
        /// <summary>
        /// Set to true only by buttonEdit_Click, on the path that closes the dialog with OK instead
        /// of opening the editor. Nothing in this form reads it.
        /// </summary>
        public bool _f1cf1_;
        /// <summary>
        /// Keys translated through SharedResources.TransProg in the constructor to label the
        /// attribute list's two columns.
        /// </summary>
        private const string ColumnHeaderAttributeKey = "~ColumnHeaderAttribute";
        private const string ColumnHeaderDefaultValueKey = "~ColumnHeaderDefaultValue";
        /// <summary>
        /// Preview dimensions are always formatted with en-US rules, so the decimal separator is a
        /// point whatever the UI culture is.
        /// </summary>
        private static NumberFormatInfo enUsNumberFormat = (new CultureInfo("en-US", false)).NumberFormat;

        public _cc4_(FTProject project, FTProject user_project, string selected_text, ComponentLibrary kb, ApplicationWindow mwnd, FTCircuit c, FTTreeNode n)
        {
            // InitializeComponent must run first, because TranslateControls and ReplaceHelpButton
            // work on the controls it creates, and the designer texts are "~" keys waiting to be
            // translated.
            InitializeComponent();
            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, _f29_, new System.ComponentModel.CancelEventHandler(HelpButtonClicked));
            prj = project;
            userProject = user_project;
            this.kb = kb;
            filename = selected_text;
            mainWindow = mwnd;
            ctp = c;
            node_to_preview = n;
            // The loader is built from the same library object that is passed to the FTCircuit
            // constructors later, so circuits loaded either way use one component library.
            xml = new GalriVia.FTFileIO(kb);
            try
            {
                // Overwrites the two header texts with translations of their keys. Any exception
                // here is swallowed and the headers keep whatever text they had.
                listViewAttributes.Columns[0].Text = SharedResources.TransProg(ColumnHeaderAttributeKey);
                listViewAttributes.Columns[1].Text = SharedResources.TransProg(ColumnHeaderDefaultValueKey);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fits all columns except the last one to their content. Setting the last column's width
        /// to -2 makes it fill the rest of the list's width.
        /// </summary>
        private void ResizeAttributeColumns()
        {
            for (int i = 0; i < listViewAttributes.Columns.Count - 1; i++)
                listViewAttributes.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewAttributes.Columns[listViewAttributes.Columns.Count - 1].Width = -2;                // ColumnHeaderAutoResizeStyle.HeaderSize
        }

        /// <summary>
        /// Runs once when the dialog loads. It merges the user project into the tree, preselects
        /// filename, and falls back to loading that file directly when the tree has no matching
        /// circuit.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Without the editor feature, the New button is disabled for the whole lifetime of the
            // dialog.
            if (!SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
                buttonNew.Enabled = false;

            treeViewFrames._f18dd_(imageList1);

            // The user project's tree is appended as a child of the main project's tree, so one
            // tree view shows both. Dropping is only allowed in that case, since every drop target
            // needs userProject.
            if (userProject != null && userProject.ProjectTree != null)
            { // project and user-data.prj
                if (prj.ProjectTree.Children == null) prj.ProjectTree.Children = new List<FTTreeNode>(1);
                prj.ProjectTree.Children.Add(userProject.ProjectTree);
                treeViewFrames.AllowDrop = true;
            }
            else
                treeViewFrames.AllowDrop = false;
            // UpdateProjectTree reports whether the tree was rebuilt. Only then is filename passed
            // to _f1902_ for selection.
            if (treeViewFrames.UpdateProjectTree(prj))
            {
                treeViewFrames._f1902_(filename);
                // If filename did not select a circuit in the tree, the file is loaded directly.
                // When the loader returns null, a circuit is built from the path instead. A result
                // with no components is dropped, so a missing or empty file leaves the preview
                // blank.
                if (treeViewFrames.SelectedCircuit == null && filename != null)
                {
                    selectedCircuit = xml._f3830_(filename, null);
                    if (selectedCircuit == null)
                        selectedCircuit = new FTCircuit(filename, kb);
                    if (selectedCircuit != null && selectedCircuit.Components.Count < 1)
                        selectedCircuit = null;
                }
            }
            // Index 0 is the first unit in comboBoxUnit (mm). Setting it before UpdatePreview
            // makes the first size readout use millimetres.
            comboBoxUnit.SelectedIndex = 0;
            UpdatePreview();
        }

        /// <summary>
        /// Central refresh. It picks the circuit to show (selectedCircuit before the tree
        /// selection), renders it, lists its text-box attributes with their default values, shows
        /// its size in the chosen unit, and then recomputes the Enabled state of every action.
        /// </summary>
        private void UpdatePreview()
        {
            FTCircuit c = treeViewFrames.SelectedCircuit;
            if (selectedCircuit != null)
                c = selectedCircuit;
            if (c != null)
            {
                if (c.file_name != null)
                    textBoxFileName.Text = c.file_name;
                // Builds a lookup from attribute id, or from name when the id is empty, to value.
                // Entries with an empty value are left out, and a later attribute with the same
                // key overwrites an earlier one.
                var attributeCollector = new Dictionary<string, string>();
                if (c._f2ad1_ != null)
                    foreach (FTComponent.ComponentAttribute a in c._f2ad1_)
                        if (!string.IsNullOrEmpty(a.value))
                            if (!string.IsNullOrEmpty(a.id)) attributeCollector[a.id] = a.value;
                            else if (!string.IsNullOrEmpty(a.name)) attributeCollector[a.name] = a.value;

                // This Graphics object is only used to render the bitmap and is disposed after
                // both try blocks. If rendering fails, the preview is cleared instead of showing
                // an old image.
                Graphics gr = pictureBoxPreview.CreateGraphics();
                try
                {
                    pictureBoxPreview.Image = c.GetBitmap(gr, pictureBoxPreview.ClientRectangle.Width, pictureBoxPreview.ClientRectangle.Height, 0d);
                }
                catch
                {
                    pictureBoxPreview.Image = null;
                }
                listViewAttributes.SuspendLayout();
                listViewAttributes.Items.Clear();
                try
                {
                    // The language defaults to SharedResources._f110a_. It is replaced only when
                    // ctp or node_to_preview was supplied; ctp wins when both are set. A failure
                    // to get the language column just leaves it null.
                    SharedResources.LanguageColumn language_code_info = null;
                    string lang_code = SharedResources._f110a_;
                    if (ctp != null || node_to_preview != null)
                    {
                        FTProject proj = mainWindow.FindOwningProject(ctp); // get the project of the file that contains the circuit
                        lang_code = ctp != null ? ctp._f212a_(proj) : node_to_preview._f326d_();
                        try
                        {
                            if (ctp != null)
                                language_code_info = SharedResources.GetLanguageColumn(ctp, proj);
                            else
                                language_code_info = SharedResources.GetLanguageColumn(node_to_preview, proj);
                        }
                        catch
                        {
                        }
                    }
                    // Rows come only from components whose text box exists, has _f2775_ set and
                    // has no OwnerObject. Lines starting with "%" are skipped. A "~" line is
                    // translated to lang_code, and then the language column's translation of that
                    // result replaces it when one exists.
                    foreach (FTComponent frc in c.Components)
                        if (frc.GraphProps.text_box != null && frc.GraphProps.text_box._f2775_ && frc.OwnerObject == null)
                            foreach (string ld in frc.GraphProps.text_box._f276a_)
                                if (!ld.StartsWith("%"))
                                {
                                    string text1 = ld;
                                    if (text1.StartsWith("~"))
                                        text1 = SharedResources.TranslateTo(text1, lang_code);
                                    if (language_code_info != null && language_code_info.Translations.ContainsKey(text1))
                                        text1 = language_code_info.Translations[text1];
                                    // The value lookup uses the raw line ld, not the translated
                                    // text, so the default value still matches when the display
                                    // name is translated.
                                    if (attributeCollector.ContainsKey(ld))
                                        listViewAttributes.Items.Add(new ListViewItem(new string[] { 
                                            text1, attributeCollector[ld] }));
                                    else
                                        listViewAttributes.Items.Add(text1);
                                }
                    // Columns are resized while layout is still suspended, before ResumeLayout, so
                    // the list is laid out once with its final widths.
                    ResizeAttributeColumns();
                    listViewAttributes.ResumeLayout();
                    RectangleD ext = c.GetRealExtent();
                    // Sizes come from the real extent times 2.5/10 and start in millimetres. For
                    // example, an extent 840 wide gives w = 210, shown as "210.00" in mm, "21.00"
                    // in cm (index 1, divided by 10) and "8.27" in inches (index 2, 210 / 25.4).
                    double w = (ext.Width * 2.5d / 10), h = (ext.Height * 2.5d / 10);
                    if (comboBoxUnit.SelectedIndex == 1)
                    {
                        w /= 10d;
                        h /= 10d;
                    }
                    else if (comboBoxUnit.SelectedIndex == 2)
                    {
                        w /= 25.4d;
                        h /= 25.4d;
                    }
                    textBoxPaperWidth.Text = String.Format(enUsNumberFormat, "{0:F2}", w);
                    textBoxPaperHeight.Text = String.Format(enUsNumberFormat, "{0:F2}", h);
                }
                catch
                {
                    // Any failure in the attribute or size section blanks both size boxes.
                    // Attribute rows added before the failure stay in the list.
                    textBoxPaperWidth.Text = textBoxPaperHeight.Text = "";
                }
                gr.Dispose();
            }
            else
            {
                listViewAttributes.Items.Clear();
                textBoxPaperWidth.Text = textBoxPaperHeight.Text = "";
                textBoxFileName.Text = "";
                pictureBoxPreview.Image = null;
            }

            // Add is only possible for a directly loaded circuit, when a user project exists and
            // the main project tree does not already contain that file name.
            buttonAdd.Enabled =
				selectedCircuit != null && userProject != null && prj.ProjectTree != null && !prj.ProjectTree._f20a1_(selectedCircuit.file_name);

            FTCircuit circ = treeViewFrames.SelectedCircuit;
            FTTreeNode node = treeViewFrames.SelectedTreeNode;
            // Remove, in both its button and menu forms, needs a tree-selected circuit inside the
            // first child of the main project's tree. Edit and rename below reuse this test.
            buttonRemove.Enabled = menuItemRemoveFileFromProject.Enabled = circ != null && prj.ProjectTree != null && prj.ProjectTree.Children != null && prj.ProjectTree.Children[0]._f20a1_(circ);
            // With the editor feature, Edit also requires the file to be editable by
            // DrawingFrameEditor. Without it, the file only has to exist on disk.
            if (SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
                buttonEdit.Enabled = buttonRemove.Enabled && ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor.IsEditable(circ.file_name);
            else
                buttonEdit.Enabled = buttonRemove.Enabled && File.Exists(circ.file_name);
            // Rename is offered for the user project's root node itself, or for a circuit inside
            // the first child of the main project tree.
            menuItemRenameFile.Enabled = (userProject != null && userProject.ProjectTree != null && node == userProject.ProjectTree) ||
                (circ != null && prj.ProjectTree != null && prj.ProjectTree.Children != null && prj.ProjectTree.Children[0]._f20a1_(circ));
            menuItemAddExistingFrameFiles.Enabled = userProject != null && userProject.ProjectTree != null;
            // The Create copy button is recomputed only when the editor feature is off. Otherwise
            // it keeps its designer-set state.
            if (!SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
                buttonCreateCopy.Enabled = userProject != null && userProject.ProjectTree != null && circ != null;
        }

        /// <summary>
        /// ButtonOK's DialogResult is OK, so the form closes after this handler. The handler only
        /// copies the shown circuit's path into filename, using the same priority as UpdatePreview.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            FTCircuit c = treeViewFrames.SelectedCircuit;
            if (selectedCircuit != null)
                c = selectedCircuit;
            if (c != null)
                filename = c.file_name;
        }

        /// <summary>
        /// Any tree selection discards a directly loaded circuit, so the preview follows the tree
        /// again.
        /// </summary>
        private void treeViewFrames_AfterSelect(object sender, TreeViewEventArgs e)
        {
            selectedCircuit = null;
            UpdatePreview();
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            SharedResources.OpenHelp(this, "dialog-select-drawing-frame");
        }

        /// <summary>
        /// Cancelling the event stops the standard caption Help behaviour and opens the help topic
        /// instead.
        /// </summary>
        private void HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The file dialog is built with false and used through its OpenDialog. It gets
            // xml.RenderFileBitmap to preview files, and it starts in the user project's folder
            // when there is one; a path error there is ignored.
            ProgramFileDialog tdlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(xml.RenderFileBitmap), false, SharedResources.TransProg("~TitleOpenDrawingFrame"));
            tdlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
            try
            {
                if (userProject != null && userProject.file_name != null)
                    tdlg.OpenDialog.InitialDirectory = Path.GetDirectoryName(userProject.file_name);
            }
            catch
            {
            }
            tdlg.OpenDialog.AddExtension = true;
            tdlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeDrawingFrames") + " (*.frm;*.circ;*.ct)|*.frm;*.circ;*.ct|" +
                SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            DialogResult dr = tdlg.ShowDialog(this);
            // The file name is read before Dispose, because the dialog object is not used after
            // disposal.
            string fn = tdlg.OpenDialog.FileName;
            tdlg.Dispose();
            if (dr == DialogResult.OK)
            {
                // This follows the same load rules as Form_Load: fall back to constructing from
                // the path, and drop circuits with no components. A valid result clears the tree
                // selection so the preview and OK use the loaded file.
                selectedCircuit = xml._f3830_(fn, null);
                if (selectedCircuit == null)
                    selectedCircuit = new FTCircuit(fn, kb);
                if (selectedCircuit != null && selectedCircuit.Components.Count < 1)
                    selectedCircuit = null;
                if (selectedCircuit != null)
                    treeViewFrames.SelectedNode = null;
                UpdatePreview();
            }
        }

        /// <summary>
        /// Puts the directly loaded circuit into the user project's tree. If the file is already
        /// there, _ff6e_ is called on it instead of adding it again. Afterwards the tree is rebuilt
        /// and the file reselected by name.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (selectedCircuit != null && userProject != null && userProject.ProjectTree != null)
            {
                string ffn = selectedCircuit.file_name;

                if (userProject.ProjectTree._f20a1_(ffn))
                    userProject._ff6e_(ffn, null);
                else if (userProject.ProjectTree.AddComponent(selectedCircuit))
                    userProject._f215d_ = true;

                if (treeViewFrames.UpdateProjectTree(prj))
                    treeViewFrames._f1902_(ffn);
            }
            UpdatePreview();
        }

        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Collects the *.tbl files in the project file's folder that the editor accepts as title
        /// blocks. Any exception, such as a null project path or a missing folder, ends the search
        /// and returns the entries found so far, possibly none.
        /// </summary>
        static private string[] GetBuiltInTitleBlockTemplates(FTProject prj,
            ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor drawingFrameEditor)
        {
            var foundBuiltInTitleBlockTemplates = new List<string>();
            try
            {
                if (prj != null)
                {
                    var dirName = System.IO.Path.GetDirectoryName(prj.file_name);
                    var tbls = System.IO.Directory.GetFiles(dirName, "*.tbl");
                    foreach (var tblName in tbls)
                        if (drawingFrameEditor.IsTitleBlock(tblName))
                            foundBuiltInTitleBlockTemplates.Add(tblName);
                }
            }
            catch
            {
            }
            return foundBuiltInTitleBlockTemplates.ToArray();
        }

        /// <summary>
        /// The list order matters: _f1d01_ passes element [2], DIN A3 at 297 × 420 mm, as the
        /// editor's default size. DIN sizes are given in millimetres and US sizes in inches.
        /// </summary>
        static private ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem[] GetStandardDrawingSizes()
        {
            var standardDrawingSizes = new List<ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem>() {
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A5", 148.0, 210.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A4", 210.0, 297.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A3", 297.0, 420.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A2", 420.0, 594.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A1", 594.0, 841.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~DIN A0", 841.0, 1189.0, FTUnitLength.Unit_mm),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~US A (Letter)", 8.5, 11.0, FTUnitLength.Unit_in),
                new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~Legal", 8.5, 14.0, FTUnitLength.Unit_in),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~US B", 11.0, 17.0, FTUnitLength.Unit_in),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~US C", 17.0, 22.0, FTUnitLength.Unit_in),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~US D", 22.0, 34.0, FTUnitLength.Unit_in),
				new ValdeVan.EvviVan.DrawingFrame.Controls.FTStandardDrawingSizeItem("~US E", 34.0, 44.0, FTUnitLength.Unit_in) }.ToArray();
            return standardDrawingSizes;
        }

        /// <summary>
        /// Lists every "~FrmAtt" key of the current language and then every "~FrmTxt" key without a
        /// matching "~FrmAtt" key. For example, ~FrmAttName adds ~FrmTxtName to skip, so that text
        /// key is not listed twice. Each key is used as both ident and name.
        /// </summary>
        static private ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute[] GetFrameAttributes()
        {
            var attributes = new List<ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute>();

            // add '~FrmAtt'-attributes
            var language_code_info = SharedResources.language_list[SharedResources._f110a_];
            var skip = new Dictionary<string, bool>();
            foreach (var attr in language_code_info.Keys)
                if (attr.StartsWith("~FrmAtt"))
                {
                    attributes.Add(new ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute() { Ident = attr, Name = attr, Value = "" });
                    skip.Add(attr.Replace("~FrmAtt", "~FrmTxt"), true);    // and skip the same onces as '~FrmTxt'
                }

            // add '~FrmTxt'-attributes
            foreach (var txt in language_code_info.Keys)
                if (txt.StartsWith("~FrmTxt"))
                    if (!skip.ContainsKey(txt))
                        attributes.Add(new ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute() { Ident = txt, Name = txt, Value = "" });

            return attributes.ToArray();
        }

        static private ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute[] GetCircuitAttributes()
        {
            var attributes = new List<ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute>();

            // Every entry of SharedResources._f25b2_ is offered when the _c137_ feature check
            // passes. Otherwise entries whose var equals _f2fa5_, _f2fa4_ or _f2fa3_ are left out.
            foreach (var item in SharedResources._f25b2_)
                if (SharedResources._f24ff_(SharedResources._f24f9_._c137_) ||
                    (item.var != FTConst._f2fa5_ && item.var != FTConst._f2fa4_ && item.var != FTConst._f2fa3_))
                    attributes.Add(new ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute() { Ident = item.var, Name = item.descr, Value = "" });

            return attributes.ToArray();
        }

        /// <summary>
        /// Copies the tree-selected frame file to a path the user chooses and then adds the copy to
        /// the user project via buttonAdd_Click. The default target is the user project's folder
        /// with the same file name.
        /// </summary>
        private void buttonCreateCopy_Click(object sender, EventArgs e)
        {
            FTCircuit circ = treeViewFrames.SelectedCircuit;
            if (circ != null)
            {
                ProgramFileDialog tdlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(xml.RenderFileBitmap), true, SharedResources.TransProg("~TitleSaveDrawingFrame"));
                tdlg.SaveDialog.FileName = circ.file_name;
                tdlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
                try
                {
                    if (userProject != null && userProject.file_name != null)
                    {
                        tdlg.SaveDialog.InitialDirectory = Path.GetDirectoryName(userProject.file_name);
                        tdlg.SaveDialog.FileName = Path.Combine(tdlg.SaveDialog.InitialDirectory, Path.GetFileName(circ.file_name));
                    }
                }
                catch
                {
                }
                tdlg.SaveDialog.AddExtension = true;
                // Editable frames keep their own name and are offered as .frm. Anything else is
                // proposed as .circ, with its extension changed, and filtered as circuit files.
                if (SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor) &&
                    ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor.IsEditable(circ.file_name))
                {
                    tdlg.SaveDialog.DefaultExt = "frm";
                    tdlg.SaveDialog.Filter = SharedResources.TransProg("~FileTypeDrawingFrames") + " (*.frm)|*.frm|" +
                        SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                }
                else
                {
                    tdlg.SaveDialog.FileName = Path.ChangeExtension(tdlg.SaveDialog.FileName, ".circ");
                    tdlg.SaveDialog.DefaultExt = "circ";
                    tdlg.SaveDialog.Filter = SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|" +
                        SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
                }
                DialogResult dr = tdlg.ShowDialog(this);
                string fn = tdlg.SaveDialog.FileName;
                tdlg.Dispose();
                if (dr == DialogResult.OK)
                {
                    xml._f2532_ = "FluidDraw Demo";
                    xml._f13b6_ = ApplicationWindow._f10a8_;
                    try
                    {
                        // Copying overwrites an existing target. A copy, load or add failure is
                        // swallowed silently, so the dialog just keeps its previous state.
                        File.Copy(circ.file_name, fn, true);
                        selectedCircuit = xml._f3830_(fn, null);
                        if (selectedCircuit == null)
                            selectedCircuit = new FTCircuit(fn, kb);
                        if (selectedCircuit != null && selectedCircuit.Components.Count < 1)
                            selectedCircuit = null;
                        if (selectedCircuit != null)
                            treeViewFrames.SelectedNode = null;
                        buttonAdd_Click(sender, e);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Works only for frames inside the first child of the main project tree. With the editor
        /// feature it edits editable files in place. Without it, the dialog closes with OK on the
        /// selected file.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            FTCircuit circ = treeViewFrames.SelectedCircuit;
            if (circ != null && prj.ProjectTree != null && prj.ProjectTree.Children != null && prj.ProjectTree.Children[0]._f20a1_(circ))
            {
                string fn = circ.file_name;
                if (SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
                {
                    if (ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor.IsEditable(fn))
                    {
                        try
                        {
                            var dlg = _f1d01_(mainWindow.SharedSettings, prj, fn, false);
                            // The editor loads the path shown in textBoxFileName, which
                            // UpdatePreview filled from the shown circuit, rather than fn.
                            dlg.LoadDrawingFrame(textBoxFileName.Text, true);
                            DialogResult dr = dlg.ShowDialog(this);
                            if (dr == DialogResult.OK)
                            {
                                // After a successful edit, _ff6e_ is called with the edited path
                                // and the tree is rebuilt, so the preview shows the saved file.
                                prj._ff6e_(fn, null);
                                userProject._f215d_ = true;
                                treeViewFrames.UpdateProjectTree(prj);
                                UpdatePreview();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Closes the dialog as if OK had been pressed, with filename set by
                    // ButtonOK_Click and the _f1cf1_ flag raised.
                    this.DialogResult = DialogResult.OK;
                    ButtonOK_Click(sender, e);
                    this._f1cf1_ = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Builds and configures a DrawingFrameEditor. It returns null when the editor feature is
        /// off, so callers must check the feature first, as every caller in this form does.
        /// </summary>
        public static ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor
            _f1d01_(ApplicationWindow.ApplicationOptions options, FTProject prj, string fileName, Boolean standalone)
        {
            if (SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
            {
                var editor = new ValdeVan.EvviVan.DrawingFrame.Controls.DrawingFrameEditor(new Point(int.MinValue, int.MinValue), standalone);
                editor.CompressFiles = options._f114f_;
                editor.DefaultDrawingFramePath = options._f1149_;
                // The zoom modifier defaults to Control. It becomes Shift when _f1132_ equals
                // _f2f55_, and None when it equals _f2f53_.
                Keys key = Keys.Control;
                if (options._f1132_ == FTConst._f2f55_)
                    key = Keys.Shift;
                if (options._f1132_ == FTConst._f2f53_)
                    key = Keys.None;
                editor.ZoomKey = key;
                editor.FileName = fileName;

                var standardDrawingSizes = GetStandardDrawingSizes();
                editor.DefineStandardDrawingSizes(standardDrawingSizes, standardDrawingSizes[2]);

                // Frame attributes come before circuit attributes in the offered list. Title-block
                // templates are defined only when at least one was found, and the first one found
                // is the default.
                var allAttributes = new List<ValdeVan.EvviVan.Table.Base.DrawingFrameAttribute>(GetFrameAttributes());
                allAttributes.AddRange(GetCircuitAttributes());
                var availableAttributes = allAttributes.ToArray();
                editor.DefineAvailableAttributes(availableAttributes);

                var builtInTemplates = GetBuiltInTitleBlockTemplates(prj, editor);
                if (builtInTemplates != null & builtInTemplates.Length > 0)
                    editor.DefineBuiltInTitleBlockTemplates(builtInTemplates, builtInTemplates[0]);

                return editor;
            }
            return null;
        }

        /// <summary>
        /// The circuit must sit in the first child of the main project tree, and _f3285_ must
        /// report success, before _f215d_ is set and the tree rebuilt. Any exception is ignored,
        /// and the preview is refreshed in every case.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circ = treeViewFrames.SelectedCircuit;
                if (circ != null && prj.ProjectTree != null && prj.ProjectTree.Children != null && prj.ProjectTree.Children[0]._f20a1_(circ) && prj.ProjectTree.Children[0]._f3285_(circ))
                {
                    userProject._f215d_ = true;
                    if (treeViewFrames.UpdateProjectTree(prj))
                        treeViewFrames.SelectedImageIndex = -1;
                }
            }
            catch
            {
            }
            UpdatePreview();
        }

        /// <summary>
        /// Nodes directly under the first root node cannot be dragged. Only a selected circuit is
        /// dragged, as the FTCircuit object with Move; other nodes start a drag with effect None.
        /// </summary>
        private void treeViewFrames_ItemDrag(object sender, ItemDragEventArgs e)     // DRAG
        {
            if (userProject == null)
                return;
            try
            {
                TreeNode node = (TreeNode)e.Item;
                if (node != null)
                    treeViewFrames.SelectedNode = node;
                if (node.Parent == treeViewFrames.Nodes[0])
                    return;
                if (treeViewFrames.SelectedCircuit != null)
                    treeViewFrames.DoDragDrop(treeViewFrames.SelectedCircuit, DragDropEffects.Move);
                else
                    treeViewFrames.DoDragDrop(treeViewFrames, DragDropEffects.None);
            }
            catch
            {
            }
        }

        private void treeViewFrames_DragEnter(object sender, DragEventArgs e)     // DRAGENTER
        {
            if (userProject == null)
                return;
            try
            {
                // The current selection is stored before DragOver starts moving the highlight.
                // Internal circuits are accepted as Move and files from the shell as Copy.
                dragSourceNode = treeViewFrames.SelectedNode;
                if (e.Data.GetDataPresent(typeof(FTCircuit)))
                    e.Effect = DragDropEffects.Move;
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
            catch
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeViewFrames_DragOver(object sender, DragEventArgs e)     // DRAGOVER
        {
            if (userProject == null)
                return;
            try
            {
                Point p = treeViewFrames.PointToClient(new Point(e.X, e.Y));
                TreeNode node = treeViewFrames.GetNodeAt(p);
                // Nodes directly under the first root node refuse drops, except the user project's
                // own tree. Hovering a folder or project node selects it as the visible target;
                // anywhere else the selection goes back to the drag source.
                if (node != null && node.Tag != userProject.ProjectTree && node.Parent == treeViewFrames.Nodes[0])
                    e.Effect = DragDropEffects.None;
                else if (e.Data.GetDataPresent(typeof(FTCircuit)))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;
                if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(typeof(FTCircuit)))
                    if (node != null)
                        if (node.Tag is FTTreeNode || node.Tag is FTProject)
                        {
                            treeViewFrames.SelectedNode = node;
                            return;
                        }
                treeViewFrames.SelectedNode = dragSourceNode;
            }
            catch
            {
            }
        }

        private void treeViewFrames_DragDrop(object sender, DragEventArgs e)     // DROP
        {
            if (userProject == null)
                return;
            try
            {
                // For an internal move, a drop on a circuit targets that circuit's parent folder.
                // The circuit's index in that folder becomes the insert position, or -1 when
                // dropped on itself or on a folder.
                if (e.Data.GetDataPresent(typeof(FTCircuit)))
                {
                    // get target location
                    Point p = treeViewFrames.PointToClient(new Point(e.X, e.Y));
                    TreeNode target_tree_node = treeViewFrames.GetNodeAt(p);
                    FTTreeNode tn = null;
                    FTCircuit nc = null;
                    if (target_tree_node != null)
                    {
                        if (target_tree_node.Tag is FTCircuit)
                        {
                            nc = ((FTCircuit)target_tree_node.Tag);
                            target_tree_node = target_tree_node.Parent;
                        }
                        if (target_tree_node.Tag is FTProject)
                            tn = ((FTProject)target_tree_node.Tag).ProjectTree;
                        else if (target_tree_node.Tag is FTTreeNode)
                            tn = (FTTreeNode)target_tree_node.Tag;
                    }

                    // move node
                    if (tn != null)
                    {
                        TreeNode n = dragSourceNode;
                        if (n != null && n.Tag is FTCircuit)
                        {
                            FTCircuit nf = (FTCircuit)n.Tag;
                            if (nf != null)
                            {
                                // An index of -1 means the circuit is moved without repositioning.
                                // For example, dropping on the third circuit of a folder passes 2.
                                int insert_after = nc == null || nf == nc ? -1 : tn.Circuits.IndexOf(nc);
                                _f13e7_(nf, tn, insert_after);
                            }
                        }
                    }
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // get target location
                    Point p = treeViewFrames.PointToClient(new Point(e.X, e.Y));
                    TreeNode target_tree_node = treeViewFrames.GetNodeAt(p);
                    // Files dropped from the shell always go into the first child of the main
                    // project tree. The node under the cursor only sets the position, via the
                    // circuit it shows.
                    FTTreeNode tn = prj.ProjectTree.Children[0];
                    FTCircuit nc = null;
                    if (target_tree_node != null && target_tree_node.Tag is FTCircuit)
                    {
                        nc = (FTCircuit)target_tree_node.Tag;
                        target_tree_node = target_tree_node.Parent;
                    }

                    // copy items
                    if (tn != null)
                    {
                        String[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                        int insert_after = nc == null ? -1 : tn.Circuits.IndexOf(nc);
                        _f13e6_(files, tn, insert_after);
                    }
                }
            }
            catch
            {
                // On failure the stored drag source is forgotten, so a later drop cannot reuse an
                // old node.
                dragSourceNode = null;
            }
        }

        /// <summary>
        /// Moves a circuit into targetNode. It is removed from the user project and added to the
        /// target only when the target does not already hold it, so reordering inside one folder
        /// keeps the object in place. A non-negative index then repositions it through _f3287_.
        /// </summary>
        public void _f13e7_(FTCircuit circ, FTTreeNode targetNode, int insert_before)
        {
            if (userProject == null)
                return;
            try
            {
                if (targetNode.Circuits == null || !targetNode.Circuits.Contains(circ))
                {
                    userProject._f3285_(circ);   // cutoff from old place
                    targetNode.AddComponent(circ);
                }
                if (insert_before >= 0)
                    targetNode._f3287_(circ, insert_before);
                userProject._f215d_ = true;
                if (treeViewFrames.UpdateProjectTree(prj))
                    UpdatePreview();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds every existing file in files to node and moves each one that the node contains to
        /// insert_before. Paths that do not exist are skipped. _f215d_ is set and the tree rebuilt
        /// only if at least one AddComponent call returned non-null.
        /// </summary>
        public void _f13e6_(string[] files, FTTreeNode node, int insert_before)
        {
            if (userProject == null)
                return;
            try
            {
                Boolean added = false;
                foreach (string file in files)
                    if (File.Exists(file))
                    {
                        if (node.AddComponent(file, kb, null, null) != null)
                            added = true;
                        if (node._f20a1_(file))
                            node._f3287_(node._f3280_(file), insert_before);
                    }
                if (added)
                {
                    FTFileIO myxml = new FTFileIO(kb);
                    userProject._f215d_ = true;
                    if (treeViewFrames.UpdateProjectTree(prj))
                        UpdatePreview();
                }
            }
            catch
            {
            }
        }

        private void menuItemRemoveFileFromProject_Click(object sender, EventArgs e)
        {
            buttonRemove_Click(sender, e);
        }

        /// <summary>
        /// Mouse clicks of any button select the node under the cursor. A right-click therefore
        /// updates the selection, and through AfterSelect the menu items' Enabled states, before
        /// the context menu acts.
        /// </summary>
        private void treeViewFrames_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewFrames.GetNodeAt(e.Location);
            if (node != null)
                treeViewFrames.SelectedNode = node;
        }

        private void menuItemAddExistingFrameFiles_Click(object sender, EventArgs e)
        {
            if (userProject == null)
                return;
            // Uses the same open-dialog setup as buttonBrowse_Click, but allows multiple selection
            // and has separate filters for frames and circuits. The chosen files are appended to
            // the user project's root tree with no position.
            ProgramFileDialog tdlg = new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(xml.RenderFileBitmap), false, SharedResources.TransProg("~TitleOpenDrawingFrame"));
            tdlg._f310b_ = GalriVia.Controls._f3117_.Bottom;
            try
            {
                if (userProject != null && userProject.file_name != null)
                    tdlg.OpenDialog.InitialDirectory = Path.GetDirectoryName(userProject.file_name);
            }
            catch
            {
            }
            tdlg.OpenDialog.AddExtension = true;
            tdlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeDrawingFrames") + " (*.frm)|*.frm|" +
                SharedResources.TransProg("~FileTypeCircuitFiles") + " (*.circ;*.ct)|*.circ;*.ct|" +
                SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            tdlg.OpenDialog.Multiselect = true;
            DialogResult dr = tdlg.ShowDialog(this);
            string[] fns = tdlg.OpenDialog.FileNames;
            tdlg.Dispose();
            if (dr == DialogResult.OK && fns.Length > 0)
                _f13e6_(fns, userProject.ProjectTree, -1);
        }

        private void contextMenuStripTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Menu texts are translated again each time the menu opens.
            SharedResources.TranslateControls(contextMenuStripTree.Items);
        }

        /// <summary>
        /// Renames either the user project itself (only its display text, through
        /// DescriptionDialog) or a circuit inside the user project's tree (its description and,
        /// optionally, its file).
        /// </summary>
        private void menuItemRenameFile_Click(object sender, EventArgs e)
        {
            try
            {
                FTTreeNode node = treeViewFrames.SelectedTreeNode;
                FTCircuit circ = treeViewFrames.SelectedCircuit;
                if (node != null && userProject != null && node == userProject.ProjectTree)
                {
                    DescriptionDialog rdlg = new DescriptionDialog(kb);
                    rdlg.Text = SharedResources.TransProg("~TitleRenameProject");
                    rdlg.description = userProject.ProjectTree.text;
                    rdlg.file_name = userProject.ProjectTree.file_name;
                    rdlg._f1c9b_ = true;
                    if (rdlg.ShowDialog() == DialogResult.OK)
                    {
                        userProject.ProjectTree.text = rdlg.description;
                        userProject._f215d_ = true;
                    }
                }
                else if (circ != null && userProject != null && userProject.ProjectTree != null && userProject.ProjectTree._f20a1_(circ))
                {
                    DescriptionDialog rdlg = new DescriptionDialog(kb);
                    rdlg.description = circ.description;
                    rdlg.file_name = circ.file_name;
                    if (rdlg.ShowDialog() == DialogResult.OK)
                    {
                        // File names are compared ignoring case, so a change only in letter case
                        // does not count. Nothing is saved unless the path or the description
                        // differs.
                        if (string.Compare(circ.file_name, rdlg.file_name, true) != 0 ||
                            circ.description != rdlg.description)
                        {
                            string ff = circ.file_name;
                            circ.description = rdlg.description;
                            bool retv = false;
                            // A valid drawing frame is renamed by FTDrawingFrame.Rename and takes
                            // the new path. Any other circuit is written through _f387d_ to the
                            // new path with the compress setting from SharedSettings.
                            if (ValdeVan.EvviVan.DrawingFrame.Base.FTDrawingFrame.IsValidDrawingFrame(ff))
                            {
                                retv = ValdeVan.EvviVan.DrawingFrame.Base.FTDrawingFrame.Rename(ff, rdlg.file_name, circ.description);
                                circ.file_name = rdlg.file_name;
                            }
                            else
                                retv = xml._f387d_(rdlg.file_name, circ, userProject.ProjectTree.file_name, false, mainWindow.SharedSettings._f114f_);
                            // The old file is deleted only after a successful save, and only when
                            // the path really changed, again ignoring case. On failure the old
                            // file stays and an error box names the circuit's current path.
                            if (retv)
                            {
                                if (string.Compare(circ.file_name, ff, true) != 0)
                                    File.Delete(ff);
                            }
                            else
                                MessageBox.Show(circ.file_name + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"),
                                    "FluidDraw Demo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        userProject._f215d_ = true;
                    }
                }
                if (treeViewFrames.UpdateProjectTree(prj))
                    UpdatePreview();
            }
            catch
            {
            }
        }

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            UpdatePreview();
        }

        private void listViewAttributes_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Columns are refitted once the user finishes resizing, while Form_Resize only re-renders
        /// the preview during the resize.
        /// </summary>
        private void Form_ResizeEnd(object sender, EventArgs e)
        {
            ResizeAttributeColumns();
        }

        /// <summary>
        /// Opens a standalone editor. If it reports a file name afterwards, that file is loaded
        /// and, when it has components, added to the user project. There is no fallback
        /// construction from the path here, so a null load result leaves nothing selected.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (SharedResources._f24ff_(SharedResources._f24f9_.DrawingFrameEditor))
            {
                var dlg = _f1d01_(mainWindow.SharedSettings, prj, null, true);
                dlg.ShowDialog(this);
                if (!String.IsNullOrEmpty(dlg.FileName))
                {
                    string fn = dlg.FileName;
                    selectedCircuit = xml._f3830_(fn, null);
                    if (selectedCircuit != null && selectedCircuit.Components.Count < 1)
                        selectedCircuit = null;
                    if (selectedCircuit != null)
                    {
                        treeViewFrames.SelectedNode = null;
                        buttonAdd_Click(sender, e);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. Control texts are "~" keys that the constructor translates
        /// afterwards. comboBoxUnit's items mm, cm and in match indices 0, 1 and 2, which
        /// UpdatePreview uses for size conversion.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_cc4_));
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listViewAttributes = new System.Windows.Forms.ListView();
            this.columnHeaderAttribute = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDefaultValue = new System.Windows.Forms.ColumnHeader();
            this.groupBoxPaperDimensions = new System.Windows.Forms.GroupBox();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.textBoxPaperHeight = new System.Windows.Forms.TextBox();
            this.textBoxPaperWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._f29_ = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemRemoveFileFromProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddExistingFrameFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemRenameFile = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCreateCopy = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.buttonNew = new System.Windows.Forms.Button();
            this.treeViewFrames = new _caf_();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxPaperDimensions.SuspendLayout();
            this.contextMenuStripTree.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPreview.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(436, 468);
            this.pictureBoxPreview.TabIndex = 26;
            this.pictureBoxPreview.TabStop = false;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(499, 690);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(418, 690);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.listViewAttributes);
            this.groupBox1.Location = new System.Drawing.Point(12, 523);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(456, 161);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelAttributes";
            // 
            // listViewAttributes
            // 
            this.listViewAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAttributes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAttribute,
            this.columnHeaderDefaultValue});
            this.listViewAttributes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewAttributes.Location = new System.Drawing.Point(6, 19);
            this.listViewAttributes.Name = "listViewAttributes";
            this.listViewAttributes.ShowGroups = false;
            this.listViewAttributes.Size = new System.Drawing.Size(444, 134);
            this.listViewAttributes.TabIndex = 1;
            this.listViewAttributes.UseCompatibleStateImageBehavior = false;
            this.listViewAttributes.View = System.Windows.Forms.View.Details;
            this.listViewAttributes.Resize += new System.EventHandler(this.listViewAttributes_Resize);
            // 
            // columnHeaderAttribute
            // 
            this.columnHeaderAttribute.Text = "~ColumnHeaderAttribute";
            this.columnHeaderAttribute.Width = 190;
            // 
            // columnHeaderDefaultValue
            // 
            this.columnHeaderDefaultValue.Text = "~ColumnHeaderDefaultValue";
            this.columnHeaderDefaultValue.Width = 214;
            // 
            // groupBoxPaperDimensions
            // 
            this.groupBoxPaperDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPaperDimensions.Controls.Add(this.comboBoxUnit);
            this.groupBoxPaperDimensions.Controls.Add(this.textBoxPaperHeight);
            this.groupBoxPaperDimensions.Controls.Add(this.textBoxPaperWidth);
            this.groupBoxPaperDimensions.Controls.Add(this.label2);
            this.groupBoxPaperDimensions.Controls.Add(this.label1);
            this.groupBoxPaperDimensions.Location = new System.Drawing.Point(474, 523);
            this.groupBoxPaperDimensions.Name = "groupBoxPaperDimensions";
            this.groupBoxPaperDimensions.Size = new System.Drawing.Size(181, 116);
            this.groupBoxPaperDimensions.TabIndex = 6;
            this.groupBoxPaperDimensions.TabStop = false;
            this.groupBoxPaperDimensions.Text = "~LabelPaperDimensions";
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Items.AddRange(new object[] {
            "mm",
            "cm",
            "in"});
            this.comboBoxUnit.Location = new System.Drawing.Point(70, 80);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(100, 21);
            this.comboBoxUnit.TabIndex = 4;
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // textBoxPaperHeight
            // 
            this.textBoxPaperHeight.Location = new System.Drawing.Point(70, 54);
            this.textBoxPaperHeight.Name = "textBoxPaperHeight";
            this.textBoxPaperHeight.ReadOnly = true;
            this.textBoxPaperHeight.Size = new System.Drawing.Size(100, 20);
            this.textBoxPaperHeight.TabIndex = 3;
            // 
            // textBoxPaperWidth
            // 
            this.textBoxPaperWidth.Location = new System.Drawing.Point(70, 28);
            this.textBoxPaperWidth.Name = "textBoxPaperWidth";
            this.textBoxPaperWidth.ReadOnly = true;
            this.textBoxPaperWidth.Size = new System.Drawing.Size(100, 20);
            this.textBoxPaperWidth.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "~LabelPaperHeight";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~LabelPaperWidth";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TreeViewFolder1.bmp");
            this.imageList1.Images.SetKeyName(1, "TreeViewFolder2.bmp");
            this.imageList1.Images.SetKeyName(2, "TreeViewFrame.bmp");
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(580, 690);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 10;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(0, 413);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(200, 23);
            this.buttonBrowse.TabIndex = 5;
            this.buttonBrowse.Text = "~ButtonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileName.Location = new System.Drawing.Point(12, 497);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.ReadOnly = true;
            this.textBoxFileName.Size = new System.Drawing.Size(456, 20);
            this.textBoxFileName.TabIndex = 1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.Location = new System.Drawing.Point(0, 442);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(200, 23);
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "~ButtonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Location = new System.Drawing.Point(0, 355);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(200, 23);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "~ButtonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // contextMenuStripTree
            // 
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRemoveFileFromProject,
            this.menuItemAddExistingFrameFiles,
            this.toolStripSeparator1,
            this.menuItemRenameFile});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            this.contextMenuStripTree.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripTree.Size = new System.Drawing.Size(264, 76);
            this.contextMenuStripTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTree_Opening);
            // 
            // menuItemRemoveFileFromProject
            // 
            this.menuItemRemoveFileFromProject.Name = "menuItemRemoveFileFromProject";
            this.menuItemRemoveFileFromProject.Size = new System.Drawing.Size(263, 22);
            this.menuItemRemoveFileFromProject.Text = "~MenuItemRemoveFileFromProject";
            this.menuItemRemoveFileFromProject.Click += new System.EventHandler(this.menuItemRemoveFileFromProject_Click);
            // 
            // menuItemAddExistingFrameFiles
            // 
            this.menuItemAddExistingFrameFiles.Name = "menuItemAddExistingFrameFiles";
            this.menuItemAddExistingFrameFiles.Size = new System.Drawing.Size(263, 22);
            this.menuItemAddExistingFrameFiles.Text = "~MenuItemAddExistingFrameFiles";
            this.menuItemAddExistingFrameFiles.Click += new System.EventHandler(this.menuItemAddExistingFrameFiles_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(260, 6);
            // 
            // menuItemRenameFile
            // 
            this.menuItemRenameFile.Name = "menuItemRenameFile";
            this.menuItemRenameFile.Size = new System.Drawing.Size(263, 22);
            this.menuItemRenameFile.Text = "~MenuItemRenameFile";
            this.menuItemRenameFile.Click += new System.EventHandler(this.menuItemRenameFile_Click);
            // 
            // buttonCreateCopy
            // 
            this.buttonCreateCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateCopy.Location = new System.Drawing.Point(0, 297);
            this.buttonCreateCopy.Name = "buttonCreateCopy";
            this.buttonCreateCopy.Size = new System.Drawing.Size(200, 23);
            this.buttonCreateCopy.TabIndex = 1;
            this.buttonCreateCopy.Text = "~ButtonCreateCopy";
            this.buttonCreateCopy.UseVisualStyleBackColor = true;
            this.buttonCreateCopy.Click += new System.EventHandler(this.buttonCreateCopy_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Location = new System.Drawing.Point(0, 326);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(200, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "~ButtonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(12, 12);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pictureBoxPreview);
            this.splitContainer.Panel1MinSize = 60;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.buttonNew);
            this.splitContainer.Panel2.Controls.Add(this.treeViewFrames);
            this.splitContainer.Panel2.Controls.Add(this.buttonBrowse);
            this.splitContainer.Panel2.Controls.Add(this.buttonEdit);
            this.splitContainer.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer.Panel2.Controls.Add(this.buttonCreateCopy);
            this.splitContainer.Panel2.Controls.Add(this.buttonRemove);
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new System.Drawing.Size(643, 468);
            this.splitContainer.SplitterDistance = 436;
            this.splitContainer.TabIndex = 28;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.Location = new System.Drawing.Point(0, 384);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(200, 23);
            this.buttonNew.TabIndex = 4;
            this.buttonNew.Text = "~ButtonNew";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // treeViewFrames
            // 
            this.treeViewFrames.AllowDrop = true;
            this.treeViewFrames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewFrames.ContextMenuStrip = this.contextMenuStripTree;
            this.treeViewFrames.HideSelection = false;
            this.treeViewFrames.Location = new System.Drawing.Point(3, 3);
            this.treeViewFrames.Name = "treeViewFrames";
            this.treeViewFrames.ShowNodeToolTips = true;
            this.treeViewFrames.Size = new System.Drawing.Size(197, 288);
            this.treeViewFrames.TabIndex = 0;
            this.treeViewFrames.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFrames_ItemDrag);
            this.treeViewFrames.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFrames_AfterSelect);
            this.treeViewFrames.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFrames_DragDrop);
            this.treeViewFrames.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFrames_DragEnter);
            this.treeViewFrames.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFrames_DragOver);
            this.treeViewFrames.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewFrames_MouseClick);
            // 
            // _cc4_
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(667, 725);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.groupBoxPaperDimensions);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 500);
            this.Name = "_cc4_";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleSelectDrawingFrame";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResizeEnd += new System.EventHandler(this.Form_ResizeEnd);
            this.Resize += new System.EventHandler(this.Form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBoxPaperDimensions.ResumeLayout(false);
            this.groupBoxPaperDimensions.PerformLayout();
            this.contextMenuStripTree.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        /// <summary>
        /// Project tree control of type _caf_. It provides SelectedCircuit, SelectedTreeNode and
        /// UpdateProjectTree, which this form uses throughout.
        /// </summary>
        private _caf_ treeViewFrames;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxPaperDimensions;
        private System.Windows.Forms.TextBox textBoxPaperHeight;
        private System.Windows.Forms.TextBox textBoxPaperWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// The Help button. The constructor hands it to ReplaceHelpButton together with
        /// HelpButtonClicked.
        /// </summary>
        public System.Windows.Forms.Button _f29_;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddExistingFrameFiles;
        private System.Windows.Forms.ToolStripMenuItem menuItemRemoveFileFromProject;
        private System.Windows.Forms.Button buttonCreateCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItemRenameFile;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ListView listViewAttributes;
        private System.Windows.Forms.ColumnHeader columnHeaderAttribute;
        private System.Windows.Forms.ColumnHeader columnHeaderDefaultValue;
        private System.Windows.Forms.Button buttonNew;
    }
}
