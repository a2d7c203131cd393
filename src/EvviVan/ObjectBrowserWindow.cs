/*
 * Shows each open project as a tab whose Tag holds a _c9e_ tree control, and the first root node
 * of that tree carries the FTProject in its Tag. FindTabPage, SelectedProject and CurrentTreeView
 * all go through that tab, tree and root-node chain to find a project. The filter text, the three
 * match options and the category checkboxes feed object_types and SearchOptions into
 * UpdateProjectTree. UpdateProjectTree creates a tab when asked, has the tree rebuild itself, and
 * then shows, docks or hides the window. Hovering over or selecting a node shows an owner-drawn
 * bitmap preview, and the context menus act on the selected object or circuit through mainForm.
 * suppressUpdate lets code set several controls without each change rebuilding the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvviVan.Properties;
using GalriVia;

namespace EvviVan
{
    public class ObjectBrowserWindow : Form
    {
        /// <summary>
        /// Each value is a distinct power of two, so options combine with a bitwise OR; for
        /// example, MatchCase together with RegEx gives 0x05.
        /// </summary>
        public enum SearchFlags
        {
            None = 0,
            MatchCase = 0x01,
            WholeWord = 0x02,
            RegEx = 0x04
        }
        private ApplicationWindow mainForm;
        /// <summary>
        /// While this is true, the category handlers still update object_types but return before
        /// rebuilding the tree. UpdateCheckBoxes and buttonReset_Click set it around batches of
        /// control changes so the batch ends in at most one rebuild.
        /// </summary>
        private bool suppressUpdate = false;
        /// <summary>
        /// One tooltip is shared by every tree. Its Tag holds the BrowserTreeItem being previewed,
        /// or null when no preview is up, and PreviewToolTip_Draw reads the item from there.
        /// </summary>
        private ToolTip previewToolTip = new ToolTip();
        /// <summary>
        /// Side length, in pixels, of the square preview. The constructor scales it on high-DPI
        /// screens; for example, a dpi_scale of 1.5 gives 192.
        /// </summary>
        private int previewSize = 128;
        /// <summary>
        /// Matches the four category checkboxes that the designer code starts checked.
        /// buttonReset_Click restores this set.
        /// </summary>
        private const ComponentFilter DefaultObjectTypes = ComponentFilter.MainComponents
                | ComponentFilter.SubComponents | ComponentFilter.TerminalStrips | ComponentFilter.SecondarySymbols;
        /// <summary>
        /// The current category flags. The checkbox handlers keep these in step with the boxes, and
        /// the tree's UpdateProjectTree receives them on every rebuild.
        /// </summary>
        private ComponentFilter object_types = DefaultObjectTypes;

        #region Initialization

        public ObjectBrowserWindow(ApplicationWindow owner)
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);
            mainForm = owner;

            // The tab header height is raised only when the scale is above 1.05 and the height is
            // still below 22 times the scale. For example, at scale 1.5 the designer height of 22
            // is below 33, so it becomes 33 and the width is kept.
            if (SharedResources.dpi_scale > 1.05)
                if (tabControl.ItemSize.Height < (SharedResources.dpi_scale * 22))
                    tabControl.ItemSize = new SizeD(tabControl.ItemSize.Width, tabControl.ItemSize.Height * SharedResources.dpi_scale).ToInt();
            if (SharedResources.dpi_scale > 1.05)
                previewSize = (int)(previewSize * SharedResources.dpi_scale);

            // Owner drawing with every delay at zero makes the preview appear at once and stay up.
            // Draw paints the preview and Popup fixes its size.
            previewToolTip.OwnerDraw = true;
            previewToolTip.AutoPopDelay = 0;
            previewToolTip.AutomaticDelay = 0;
            previewToolTip.ReshowDelay = 0;

            previewToolTip.Draw += new DrawToolTipEventHandler(PreviewToolTip_Draw);
            previewToolTip.Popup += new PopupEventHandler(PreviewToolTip_Popup);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menus and image lists created with it in
            // InitializeComponent, so disposing it releases them along with the form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three context menus (object, tab and project), two image lists, and the filter
        /// panel. The panel holds the text box, three match options, twelve category checkboxes and
        /// a reset button, next to the closable tab control. Both always-on-top items share
        /// AlwaysOnTop_Click. The constructor and each menu's Opening handler pass these controls
        /// to SharedResources.TranslateControls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectBrowserWindow));
            objectContextMenu = new ContextMenuStrip(components);
            openToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            MenuItemCut = new ToolStripMenuItem();
            MenuItemCopy = new ToolStripMenuItem();
            MenuItemDelete = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            MenuItemProperties = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            MenuItemAlwaysOnTop = new ToolStripMenuItem();
            imageList1 = new ImageList(components);
            tabContextMenu = new ContextMenuStrip(components);
            MenuItemClose = new ToolStripMenuItem();
            MenuItemProperties1 = new ToolStripMenuItem();
            imageList2 = new ImageList(components);
            textBoxFilter = new TextBox();
            panelOptions = new Panel();
            checkBoxWires = new CheckBox();
            checkBoxTubes = new CheckBox();
            checkBoxSecondarySymbols = new CheckBox();
            checkBoxCables = new CheckBox();
            checkBoxRegEx = new CheckBox();
            checkBoxWholeWord = new CheckBox();
            checkBoxMatchCase = new CheckBox();
            checkBoxLines = new CheckBox();
            buttonReset = new Button();
            checkBoxConnectors = new CheckBox();
            checkBoxCrossReferences = new CheckBox();
            checkBoxInterruptions = new CheckBox();
            checkBoxTerminals = new CheckBox();
            checkBoxTerminalStrips = new CheckBox();
            checkBoxSubComponents = new CheckBox();
            checkBoxMainComponents = new CheckBox();
            label1 = new Label();
            MenuItemOpenProjectFile = new ToolStripMenuItem();
            MenuItemCircuitProps = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            MenuAlwaysonTop = new ToolStripMenuItem();
            projectContextMenu = new ContextMenuStrip(components);
            toolStripSeparator4 = new ToolStripSeparator();
            CloseProjectWindowsMenuItem = new ToolStripMenuItem();
            tabControl = new ClosableTabControl();
            objectContextMenu.SuspendLayout();
            tabContextMenu.SuspendLayout();
            panelOptions.SuspendLayout();
            projectContextMenu.SuspendLayout();
            SuspendLayout();
            //
            // objectContextMenu
            //
            objectContextMenu.Items.AddRange(new ToolStripItem[] {
                openToolStripMenuItem, toolStripSeparator1, MenuItemCut, MenuItemCopy, MenuItemDelete,
                toolStripSeparator2, MenuItemProperties, toolStripSeparator3, MenuItemAlwaysOnTop });
            objectContextMenu.Name = "objectContextMenu";
            objectContextMenu.RenderMode = ToolStripRenderMode.System;
            objectContextMenu.Size = new Size(238, 154);
            objectContextMenu.Opening += new CancelEventHandler(objectContextMenu_Opening);
            //
            // openToolStripMenuItem
            //
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Size = new Size(237, 22);
            openToolStripMenuItem.Text = "~ButtonOpenTargetPage";
            openToolStripMenuItem.Click += new EventHandler(OpenTargetPage_Click);
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(234, 6);
            //
            // MenuItemCut
            //
            MenuItemCut.Image = Resources.MenuItemCut_Image;
            MenuItemCut.Name = "MenuItemCut";
            MenuItemCut.Size = new Size(237, 22);
            MenuItemCut.Text = "~MenuItemCut";
            MenuItemCut.Click += new EventHandler(MenuItemCut_Click);
            //
            // MenuItemCopy
            //
            MenuItemCopy.Image = Resources.MenuItemCopy_Image;
            MenuItemCopy.Name = "MenuItemCopy";
            MenuItemCopy.Size = new Size(237, 22);
            MenuItemCopy.Text = "~MenuItemCopy";
            MenuItemCopy.Click += new EventHandler(toolStripMenuItemCopy_Click);
            //
            // MenuItemDelete
            //
            MenuItemDelete.Image = Resources.delete;
            MenuItemDelete.Name = "MenuItemDelete";
            MenuItemDelete.Size = new Size(237, 22);
            MenuItemDelete.Text = "~MenuItemDelete";
            MenuItemDelete.Click += new EventHandler(MenuItemDelete_Click);
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(234, 6);
            //
            // MenuItemProperties
            //
            MenuItemProperties.Name = "MenuItemProperties";
            MenuItemProperties.Size = new Size(237, 22);
            MenuItemProperties.Text = "~MenuItemProperties";
            MenuItemProperties.Click += new EventHandler(Properties_Click);
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(234, 6);
            //
            // MenuItemAlwaysOnTop
            //
            MenuItemAlwaysOnTop.Name = "MenuItemAlwaysOnTop";
            MenuItemAlwaysOnTop.Size = new Size(237, 22);
            MenuItemAlwaysOnTop.Text = "~OptionWindowAlwaysOnTop";
            MenuItemAlwaysOnTop.Click += new EventHandler(AlwaysOnTop_Click);
            //
            // imageList1
            //
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "TreeViewFolder1.bmp");
            imageList1.Images.SetKeyName(1, "TreeViewFolder2.bmp");
            imageList1.Images.SetKeyName(2, "TreeViewCircuit1.bmp");
            imageList1.Images.SetKeyName(3, "TreeViewPartsList3.bmp");
            imageList1.Images.SetKeyName(4, "lock.gif");
            imageList1.Images.SetKeyName(5, "warn.gif");
            imageList1.Images.SetKeyName(6, "TreeViewBox.bmp");
            imageList1.Images.SetKeyName(7, "flash.gif");
            imageList1.Images.SetKeyName(8, "TreeViewConnector.gif");
            imageList1.Images.SetKeyName(9, "TreeViewLine.gif");
            imageList1.Images.SetKeyName(10, "TreeViewTerminal.gif");
            //
            // tabContextMenu
            //
            tabContextMenu.Items.AddRange(new ToolStripItem[] { MenuItemClose, MenuItemProperties1 });
            tabContextMenu.Name = "tabContextMenu";
            tabContextMenu.RenderMode = ToolStripRenderMode.System;
            tabContextMenu.Size = new Size(191, 48);
            tabContextMenu.Opening += new CancelEventHandler(tabContextMenu_Opening);
            //
            // MenuItemClose
            //
            MenuItemClose.Image = Resources.close;
            MenuItemClose.Name = "MenuItemClose";
            MenuItemClose.Size = new Size(190, 22);
            MenuItemClose.Text = "~MenuItemClose";
            MenuItemClose.Click += new EventHandler(MenuItemClose_Click);
            //
            // MenuItemProperties1
            //
            MenuItemProperties1.Name = "MenuItemProperties1";
            MenuItemProperties1.Size = new Size(190, 22);
            MenuItemProperties1.Text = "~MenuItemProperties";
            MenuItemProperties1.Click += new EventHandler(MenuItemProperties1_Click);
            //
            // imageList2
            //
            imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            imageList2.TransparentColor = Color.Transparent;
            imageList2.Images.SetKeyName(0, "play.gif");
            imageList2.Images.SetKeyName(1, "pause.gif");
            //
            // textBoxFilter
            //
            textBoxFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxFilter.Location = new Point(63, 3);
            textBoxFilter.Name = "textBoxFilter";
            textBoxFilter.Size = new Size(209, 20);
            textBoxFilter.TabIndex = 1;
            textBoxFilter.TextChanged += new EventHandler(textBoxFilter_TextChanged);
            //
            // panelOptions
            //
            panelOptions.Controls.Add(checkBoxWires);
            panelOptions.Controls.Add(checkBoxTubes);
            panelOptions.Controls.Add(checkBoxSecondarySymbols);
            panelOptions.Controls.Add(checkBoxCables);
            panelOptions.Controls.Add(checkBoxRegEx);
            panelOptions.Controls.Add(checkBoxWholeWord);
            panelOptions.Controls.Add(checkBoxMatchCase);
            panelOptions.Controls.Add(checkBoxLines);
            panelOptions.Controls.Add(buttonReset);
            panelOptions.Controls.Add(checkBoxConnectors);
            panelOptions.Controls.Add(checkBoxCrossReferences);
            panelOptions.Controls.Add(checkBoxInterruptions);
            panelOptions.Controls.Add(checkBoxTerminals);
            panelOptions.Controls.Add(checkBoxTerminalStrips);
            panelOptions.Controls.Add(checkBoxSubComponents);
            panelOptions.Controls.Add(checkBoxMainComponents);
            panelOptions.Controls.Add(label1);
            panelOptions.Controls.Add(textBoxFilter);
            panelOptions.Dock = DockStyle.Bottom;
            panelOptions.Location = new Point(0, 205);
            panelOptions.Name = "panelOptions";
            panelOptions.Size = new Size(284, 410);
            panelOptions.TabIndex = 1;
            //
            // checkBoxWires
            //
            checkBoxWires.AutoSize = true;
            checkBoxWires.Location = new Point(12, 358);
            checkBoxWires.Name = "checkBoxWires";
            checkBoxWires.Size = new Size(53, 17);
            checkBoxWires.TabIndex = 17;
            checkBoxWires.Text = "Wires";
            checkBoxWires.UseVisualStyleBackColor = true;
            checkBoxWires.CheckedChanged += new EventHandler(checkBoxWires_CheckedChanged);
            //
            // checkBoxTubes
            //
            checkBoxTubes.AutoSize = true;
            checkBoxTubes.Location = new Point(12, 335);
            checkBoxTubes.Name = "checkBoxTubes";
            checkBoxTubes.Size = new Size(56, 17);
            checkBoxTubes.TabIndex = 16;
            checkBoxTubes.Text = "Tubes";
            checkBoxTubes.UseVisualStyleBackColor = true;
            checkBoxTubes.CheckedChanged += new EventHandler(checkBoxTubes_CheckedChanged);
            //
            // checkBoxSecondarySymbols
            //
            checkBoxSecondarySymbols.AutoSize = true;
            checkBoxSecondarySymbols.Checked = true;
            checkBoxSecondarySymbols.CheckState = CheckState.Checked;
            checkBoxSecondarySymbols.Location = new Point(12, 126);
            checkBoxSecondarySymbols.Name = "checkBoxSecondarySymbols";
            checkBoxSecondarySymbols.Size = new Size(138, 17);
            checkBoxSecondarySymbols.TabIndex = 15;
            checkBoxSecondarySymbols.Text = "Secondary components";
            checkBoxSecondarySymbols.UseVisualStyleBackColor = true;
            checkBoxSecondarySymbols.CheckedChanged += new EventHandler(checkBoxSecondarySymbols_CheckedChanged);
            //
            // checkBoxCables
            //
            checkBoxCables.AutoSize = true;
            checkBoxCables.Location = new Point(12, 218);
            checkBoxCables.Name = "checkBoxCables";
            checkBoxCables.Size = new Size(58, 17);
            checkBoxCables.TabIndex = 9;
            checkBoxCables.Text = "Cables";
            checkBoxCables.UseVisualStyleBackColor = true;
            checkBoxCables.CheckedChanged += new EventHandler(checkBoxCables_CheckedChanged);
            //
            // checkBoxRegEx
            //
            checkBoxRegEx.AutoSize = true;
            checkBoxRegEx.Location = new Point(63, 75);
            checkBoxRegEx.Name = "checkBoxRegEx";
            checkBoxRegEx.Size = new Size(182, 17);
            checkBoxRegEx.TabIndex = 4;
            checkBoxRegEx.Text = "~OptionMatchRegularExpression";
            checkBoxRegEx.UseVisualStyleBackColor = true;
            checkBoxRegEx.CheckedChanged += new EventHandler(checkBoxRegEx_CheckedChanged);
            //
            // checkBoxWholeWord
            //
            checkBoxWholeWord.AutoSize = true;
            checkBoxWholeWord.Location = new Point(63, 52);
            checkBoxWholeWord.Name = "checkBoxWholeWord";
            checkBoxWholeWord.Size = new Size(151, 17);
            checkBoxWholeWord.TabIndex = 3;
            checkBoxWholeWord.Text = "~OptionMatchWholeWord";
            checkBoxWholeWord.UseVisualStyleBackColor = true;
            checkBoxWholeWord.CheckedChanged += new EventHandler(checkBoxWholeWord_CheckedChanged);
            //
            // checkBoxMatchCase
            //
            checkBoxMatchCase.AutoSize = true;
            checkBoxMatchCase.Location = new Point(63, 29);
            checkBoxMatchCase.Name = "checkBoxMatchCase";
            checkBoxMatchCase.Size = new Size(118, 17);
            checkBoxMatchCase.TabIndex = 2;
            checkBoxMatchCase.Text = "~OptionMatchCase";
            checkBoxMatchCase.UseVisualStyleBackColor = true;
            checkBoxMatchCase.CheckedChanged += new EventHandler(checkBoxMatchCase_CheckedChanged);
            //
            // checkBoxLines
            //
            checkBoxLines.AutoSize = true;
            checkBoxLines.Location = new Point(12, 310);
            checkBoxLines.Name = "checkBoxLines";
            checkBoxLines.Size = new Size(104, 17);
            checkBoxLines.TabIndex = 13;
            checkBoxLines.Text = "Connection lines";
            checkBoxLines.UseVisualStyleBackColor = true;
            checkBoxLines.CheckedChanged += new EventHandler(checkBoxLines_CheckedChanged);
            //
            // buttonReset
            //
            buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonReset.Location = new Point(165, 378);
            buttonReset.Margin = new Padding(3, 3, 3, 0);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new Size(107, 23);
            buttonReset.TabIndex = 14;
            buttonReset.Text = "~ButtonReset";
            buttonReset.UseVisualStyleBackColor = true;
            buttonReset.Click += new EventHandler(buttonReset_Click);
            //
            // checkBoxConnectors
            //
            checkBoxConnectors.AutoSize = true;
            checkBoxConnectors.Location = new Point(12, 287);
            checkBoxConnectors.Name = "checkBoxConnectors";
            checkBoxConnectors.Size = new Size(80, 17);
            checkBoxConnectors.TabIndex = 12;
            checkBoxConnectors.Text = "Connectors";
            checkBoxConnectors.UseVisualStyleBackColor = true;
            checkBoxConnectors.CheckedChanged += new EventHandler(checkBoxConnectors_CheckedChanged);
            //
            // checkBoxCrossReferences
            //
            checkBoxCrossReferences.AutoSize = true;
            checkBoxCrossReferences.Location = new Point(12, 264);
            checkBoxCrossReferences.Name = "checkBoxCrossReferences";
            checkBoxCrossReferences.Size = new Size(105, 17);
            checkBoxCrossReferences.TabIndex = 11;
            checkBoxCrossReferences.Text = "Cross references";
            checkBoxCrossReferences.UseVisualStyleBackColor = true;
            checkBoxCrossReferences.CheckedChanged += new EventHandler(checkBoxCrossReferences_CheckedChanged);
            //
            // checkBoxInterruptions
            //
            checkBoxInterruptions.AutoSize = true;
            checkBoxInterruptions.Location = new Point(12, 241);
            checkBoxInterruptions.Name = "checkBoxInterruptions";
            checkBoxInterruptions.Size = new Size(84, 17);
            checkBoxInterruptions.TabIndex = 10;
            checkBoxInterruptions.Text = "Interruptions";
            checkBoxInterruptions.UseVisualStyleBackColor = true;
            checkBoxInterruptions.CheckedChanged += new EventHandler(checkBoxInterruptions_CheckedChanged);
            //
            // checkBoxTerminals
            //
            checkBoxTerminals.AutoSize = true;
            checkBoxTerminals.Location = new Point(12, 195);
            checkBoxTerminals.Name = "checkBoxTerminals";
            checkBoxTerminals.Size = new Size(71, 17);
            checkBoxTerminals.TabIndex = 8;
            checkBoxTerminals.Text = "Terminals";
            checkBoxTerminals.UseVisualStyleBackColor = true;
            checkBoxTerminals.CheckedChanged += new EventHandler(checkBoxTerminals_CheckedChanged);
            //
            // checkBoxTerminalStrips
            //
            checkBoxTerminalStrips.AutoSize = true;
            checkBoxTerminalStrips.Checked = true;
            checkBoxTerminalStrips.CheckState = CheckState.Checked;
            checkBoxTerminalStrips.Location = new Point(12, 172);
            checkBoxTerminalStrips.Name = "checkBoxTerminalStrips";
            checkBoxTerminalStrips.Size = new Size(93, 17);
            checkBoxTerminalStrips.TabIndex = 7;
            checkBoxTerminalStrips.Text = "Terminal strips";
            checkBoxTerminalStrips.UseVisualStyleBackColor = true;
            checkBoxTerminalStrips.CheckedChanged += new EventHandler(checkBoxTerminalStrips_CheckedChanged);
            //
            // checkBoxSubComponents
            //
            checkBoxSubComponents.AutoSize = true;
            checkBoxSubComponents.Checked = true;
            checkBoxSubComponents.CheckState = CheckState.Checked;
            checkBoxSubComponents.Location = new Point(12, 149);
            checkBoxSubComponents.Name = "checkBoxSubComponents";
            checkBoxSubComponents.Size = new Size(106, 17);
            checkBoxSubComponents.TabIndex = 6;
            checkBoxSubComponents.Text = "Sub components";
            checkBoxSubComponents.UseVisualStyleBackColor = true;
            checkBoxSubComponents.CheckedChanged += new EventHandler(checkBoxSubComponents_CheckedChanged);
            //
            // checkBoxMainComponents
            //
            checkBoxMainComponents.AutoSize = true;
            checkBoxMainComponents.Checked = true;
            checkBoxMainComponents.CheckState = CheckState.Checked;
            checkBoxMainComponents.Location = new Point(12, 103);
            checkBoxMainComponents.Name = "checkBoxMainComponents";
            checkBoxMainComponents.Size = new Size(110, 17);
            checkBoxMainComponents.TabIndex = 5;
            checkBoxMainComponents.Text = "Main components";
            checkBoxMainComponents.UseVisualStyleBackColor = true;
            checkBoxMainComponents.CheckedChanged += new EventHandler(checkBoxMainComponents_CheckedChanged);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 6);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 0;
            label1.Text = "Filter";
            //
            // MenuItemOpenProjectFile
            //
            MenuItemOpenProjectFile.Name = "MenuItemOpenProjectFile";
            MenuItemOpenProjectFile.Size = new Size(252, 22);
            MenuItemOpenProjectFile.Text = "~MenuItemOpenProjectFile";
            MenuItemOpenProjectFile.Click += new EventHandler(MenuItemOpenProjectFile_Click);
            //
            // MenuItemCircuitProps
            //
            MenuItemCircuitProps.Name = "MenuItemCircuitProps";
            MenuItemCircuitProps.Size = new Size(252, 22);
            MenuItemCircuitProps.Text = "~MenuItemCircuitProps";
            MenuItemCircuitProps.Click += new EventHandler(MenuItemCircuitProps_Click);
            //
            // toolStripSeparator5
            //
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(249, 6);
            //
            // MenuAlwaysonTop
            //
            MenuAlwaysonTop.Name = "MenuAlwaysonTop";
            MenuAlwaysonTop.Size = new Size(252, 22);
            MenuAlwaysonTop.Text = "~OptionWindowAlwaysOnTop";
            MenuAlwaysonTop.Click += new EventHandler(AlwaysOnTop_Click);
            //
            // projectContextMenu
            //
            projectContextMenu.Items.AddRange(new ToolStripItem[] {
                MenuItemOpenProjectFile, toolStripSeparator4, CloseProjectWindowsMenuItem,
                MenuItemCircuitProps, toolStripSeparator5, MenuAlwaysonTop });
            projectContextMenu.Name = "objectContextMenu";
            projectContextMenu.RenderMode = ToolStripRenderMode.System;
            projectContextMenu.Size = new Size(253, 104);
            projectContextMenu.Opening += new CancelEventHandler(projectContextMenu_Opening);
            //
            // toolStripSeparator4
            //
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(249, 6);
            //
            // CloseProjectWindowsMenuItem
            //
            CloseProjectWindowsMenuItem.Name = "CloseProjectWindowsMenuItem";
            CloseProjectWindowsMenuItem.Size = new Size(252, 22);
            CloseProjectWindowsMenuItem.Text = "~MenuItemCloseProjectWindows";
            CloseProjectWindowsMenuItem.Click += new EventHandler(CloseProjectWindows_Click);
            //
            // tabControl
            //
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl._f1e2b_ = Resources.close;
            tabControl.ContextMenuStrip = tabContextMenu;
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.ItemSize = new Size(10, 22);
            tabControl.Location = new Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.ShowToolTips = true;
            tabControl.Size = new Size(284, 199);
            tabControl.TabIndex = 0;
            tabControl.TabStop = false;
            tabControl.TabCloseClicked += new ClosableTabControl.TabCloseEventHandler(tabControl_TabCloseClicked);
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            //
            // ObjectBrowserWindow
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 615);
            Controls.Add(panelOptions);
            Controls.Add(tabControl);
            Name = "ObjectBrowserWindow";
            Text = "ObjectBrowserWindow";
            FormClosing += new FormClosingEventHandler(ObjectBrowserWindow_FormClosing);
            Load += new EventHandler(ObjectBrowserWindow_Load);
            ResizeBegin += new EventHandler(ObjectBrowserWindow_ResizeBegin);
            ResizeEnd += new EventHandler(ObjectBrowserWindow_ResizeEnd);
            Resize += new EventHandler(ObjectBrowserWindow_Resize);
            objectContextMenu.ResumeLayout(false);
            tabContextMenu.ResumeLayout(false);
            panelOptions.ResumeLayout(false);
            panelOptions.PerformLayout();
            projectContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Tool tip

        /// <summary>
        /// Looks up the hovered item by its ID. _f21dc_ yields an object and its circuit; when both
        /// exist and the object is an FTComponent, the component is rendered. When no object or
        /// circuit comes back, the ID is tried as a circuit through _f32a7_. The bitmap is 3 pixels
        /// smaller than the bounds and drawn at (1,1), so the border stays visible; for example, a
        /// 128-pixel preview gets a 125-pixel image.
        /// </summary>
        private void PreviewToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();

            Graphics g = e.Graphics;
            try
            {
                new FTFileIO(null);

                if (previewToolTip.Tag != null && previewToolTip.Tag is _c9e_.BrowserTreeItem)
                {
                    Bitmap bmp = null;
                    _c9e_.BrowserTreeItem tt = (_c9e_.BrowserTreeItem)previewToolTip.Tag;
                    FTProject project = SelectedProject;
                    if (project != null)
                    {
                        double scale = -1;
                        FTCircuit circuit;
                        FTObject obj = project._f21dc_(tt.ID, out circuit);
                        if (obj != null && circuit != null)
                        {
                            if (obj is FTComponent)
                                bmp = ((FTComponent)obj).GetBitmap(g, e.Bounds.Size.Width - 3, e.Bounds.Size.Height - 3, scale);
                        }
                        else
                        {
                            FTCircuit circuitById = project._f32a7_(tt.ID);
                            if (circuitById != null)
                                bmp = circuitById.GetBitmap(g, e.Bounds.Size.Width - 3, e.Bounds.Size.Height - 3, scale);
                        }
                    }
                    // A missing bitmap, such as for a found object that is not a component, leaves
                    // a plain control-coloured box instead of stale pixels.
                    if (bmp == null)
                        g.Clear(Color.FromKnownColor(KnownColor.Control));
                    else
                    {
                        // White pixels become transparent, so the background painted by
                        // DrawBackground shows through. The bitmap is made fresh on each draw and
                        // disposed right after use.
                        bmp.MakeTransparent(Color.White);
                        g.DrawImage(bmp, 1, 1);
                        bmp.Dispose();
                    }
                }
            }
            catch
            {
                // Any failure while rendering still leaves a blank box, and the border below is
                // drawn either way.
                g.Clear(Color.FromKnownColor(KnownColor.Control));
            }

            e.DrawBorder();
        }

        /// <summary>
        /// Sets the tooltip to a previewSize square whatever its text. The text given to Show is
        /// never painted, because Draw does not draw text.
        /// </summary>
        private void PreviewToolTip_Popup(object sender, PopupEventArgs e)
        {
            try
            {
                e.ToolTipSize = new Size(previewSize, previewSize);
            }
            catch
            {
            }
        }

        private void TreeView_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)sender;
                ShowPreview(e.Node, tv);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A preview appears only for items with a positive ID whose type is not Connector, Line,
        /// TerminalStrip or _e139_. Every other node, and a null tree or node, clears the Tag and
        /// hides the tooltip.
        /// </summary>
        private void ShowPreview(TreeNode node, TreeView tv)
        {
            try
            {
                if (tv != null && node != null && node.Tag is _c9e_.BrowserTreeItem)
                {
                    _c9e_.BrowserTreeItem item = (_c9e_.BrowserTreeItem)node.Tag;
                    if (item.ID > 0 && item._f1830_ != FTObject.ObjectType.Connector && item._f1830_ != FTObject.ObjectType.Line
                        && item._f1830_ != FTObject.ObjectType.TerminalStrip && item._f1830_ != FTObject.ObjectType._e139_)
                    {
                        // These offsets, in unscaled pixels, are scaled by the same 1.05 threshold
                        // rule as previewSize in the constructor.
                        int dx = 32, dy = 8, dh = 16;
                        if (SharedResources.dpi_scale > 1.05)
                        {
                            dx = (int)(dx * SharedResources.dpi_scale);
                            dy = (int)(dy * SharedResources.dpi_scale);
                            dh = (int)(dh * SharedResources.dpi_scale);
                        }
                        // The preview sits right of the node's start and ends dh above the node's
                        // bottom. For example, a node at (20,100) that is 80 wide and 16 high at
                        // scale 1 gives x = 20+32+8 = 60 and y = 100+16-16-128 = -28, so the box
                        // lies just above the row.
                        Point pt = new Point(node.Bounds.X + Math.Min(dx, node.Bounds.Width) + dy, node.Bounds.Y + node.Bounds.Height - dh - previewSize);
                        tv.PointToScreen(pt);

                        if (previewToolTip.Tag == null)
                            previewToolTip.Show(Application.ExecutablePath, tv, pt);

                        // The Tag is set before the second Show, because Draw reads the item to
                        // render from the Tag.
                        previewToolTip.Tag = node.Tag;
                        previewToolTip.Show(Application.ExecutablePath, tv, pt);

                        return;
                    }
                }
                previewToolTip.Tag = null;
                previewToolTip.Hide(tv);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clearing the Tag marks that no preview is showing, so the next hover takes the
        /// first-show path in ShowPreview again.
        /// </summary>
        private void TreeView_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                TreeView tv = (TreeView)sender;
                previewToolTip.Tag = null;
                previewToolTip.Hide(tv);
            }
            catch
            {
            }
        }
        #endregion
        #region Document management

        /// <summary>
        /// Gives null when no tab is selected, when the tree is empty, or when the root tag is not
        /// an FTProject. The setter selects the project's tab, and an unknown or null project
        /// leaves the selection as it was.
        /// </summary>
        public FTProject SelectedProject
        {
            get
            {
                _c9e_ tv = CurrentTreeView;
                if (tv != null && tv.Nodes != null && tv.Nodes.Count > 0 && tv.Nodes[0].Tag is FTProject)
                    return (FTProject)tv.Nodes[0].Tag;
                return null;
            }
            set
            {
                TabPage tp = FindTabPage(value);
                if (tp != null)
                    tabControl.SelectedTab = tp;
            }
        }

        /// <summary>
        /// These three members forward to the selected tab's tree, so they depend on a tab being
        /// selected.
        /// </summary>
        public FTTreeNode SelectedTreeNode
        {
            get
            {
                return CurrentTreeView.SelectedTreeNode;
            }
        }

        public FTCircuit SelectedCircuit
        {
            get
            {
                return CurrentTreeView.SelectedCircuit;
            }
            set
            {
                CurrentTreeView.LayerSourceCircuitDialog(value);
            }
        }
        public long _f187e_
        {
            get
            {
                return CurrentTreeView._f187e_;
            }
            set
            {
                CurrentTreeView._f18e3_(value);
            }
        }

        /// <summary>
        /// A linear scan over the tabs. The match uses reference equality, because Tag is typed
        /// object, so only the same FTProject instance finds its tab. A null project or any
        /// exception during the scan gives null.
        /// </summary>
        private TabPage FindTabPage(FTProject prj)
        {
            try
            {
                if (prj == null)
                    return null;
                foreach (TabPage tp in tabControl.TabPages)
                    if (tp.Tag is _c9e_)
                    {
                        _c9e_ part_list = (_c9e_)tp.Tag;
                        if (part_list.Nodes != null && part_list.Nodes.Count > 0)
                            if (part_list.Nodes[0].Tag is FTProject && part_list.Nodes[0].Tag == prj)
                                return tp;
                    }
            }
            catch
            {
            }
            return null;
        }

        public void _f1881_(FTProject project)
        {
        }
        #endregion
        #region Search
        /// <summary>
        /// Builds the SearchFlags flag set from the three match checkboxes; with none checked it is
        /// None.
        /// </summary>
        private SearchFlags SearchOptions
        {
            get
            {
                SearchFlags opts = SearchFlags.None;
                if (checkBoxMatchCase.Checked)
                    opts |= SearchFlags.MatchCase;
                if (checkBoxWholeWord.Checked)
                    opts |= SearchFlags.WholeWord;
                if (checkBoxRegEx.Checked)
                    opts |= SearchFlags.RegEx;
                return opts;
            }
        }
        /// <summary>
        /// Refreshes the project, adding a tab if needed, then points mainForm.CurrentProject at
        /// the selected tab's project. After a new tab is added, that is the tab UpdateProjectTree
        /// just selected.
        /// </summary>
        public void _f1883_(FTProject project)
        {
            UpdateProjectTree(project, textBoxFilter.Text, this.SearchOptions, true);
            mainForm.CurrentProject = SelectedProject;
        }

        /// <summary>
        /// Reads the filter text and match options from the controls at call time. With add_new
        /// false, a project that has no tab is ignored rather than given one.
        /// </summary>
        public void UpdateProjectTree(FTProject project)
        {
            UpdateProjectTree(project, textBoxFilter.Text, this.SearchOptions, false);
        }

        public void UpdateProjectTree(FTProject project, Boolean add_new)
        {
            UpdateProjectTree(project, textBoxFilter.Text, this.SearchOptions, add_new);
        }

        /// <summary>
        /// Finds or builds the project's tab and has its tree rebuild with the given filter. When
        /// the tree reports true, the window is placed: docked if a dock setting is on, otherwise
        /// floated at the saved location and size. When it reports false, the window is detached
        /// from its panel or hidden. Every exception is swallowed.
        /// </summary>
        private void UpdateProjectTree(FTProject project, string filter, SearchFlags search_options, Boolean add_new)
        {
            // A project with no ProjectTree is never shown.
            if (project == null || project.ProjectTree == null)
                return;
            try
            {
                TabPage tp = FindTabPage(project);
                TabPage new_tp = null;
                _c9e_ treeView;
                if (tp == null)
                {
                    if (!add_new)
                        return;

                    // The new tab and tree are set up here but added to tabControl only at the
                    // end. If anything in between throws, the tab is never added.
                    new_tp = new TabPage();

                    treeView = new _c9e_();
                    new_tp.Tag = treeView;
                    treeView.AllowDrop = false;
                    treeView.Dock = DockStyle.Fill;
                    treeView.HideSelection = false;
                    treeView.Location = new Point(3, 3);
                    treeView.ShowNodeToolTips = true;
                    treeView.Size = new Size(278, 234);
                    treeView.TabIndex = 0;
                    treeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
                    treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseDoubleClick);
                    treeView.MouseClick += new MouseEventHandler(TreeView_MouseClick);
                    treeView.NodeMouseHover += new TreeNodeMouseHoverEventHandler(this.TreeView_NodeMouseHover);
                    treeView.MouseLeave += new EventHandler(TreeView_MouseLeave);
                    new_tp.Controls.Add(treeView);
                    tp = new_tp;
                    // This check uses 1.0, not the 1.05 used elsewhere. The tree's item height and
                    // font are scaled, and imageList1 is replaced by copies of its images resized
                    // to 16 times the scale; for example, 1.25 gives 20-pixel icons.
                    if (SharedResources.dpi_scale > 1.0)
                    {
                        treeView.ItemHeight = (int)(treeView.ItemHeight * GalriVia.SharedResources.dpi_scale);
                        treeView.Font = (Font)mainForm.menuStrip1.Font.Clone();
                        ImageList scaledImages = new ImageList();
                        int dx = (int)(16 * SharedResources.dpi_scale);
                        foreach (Bitmap bmp in imageList1.Images)
                        {
                            Bitmap image = new Bitmap(bmp, dx, dx);
                            scaledImages.Images.Add(image);
                        }
                        scaledImages.ImageSize = new Size(dx, dx);
                        this.imageList1 = scaledImages;
                    }
                    // The tree gets whichever list imageList1 holds at this point, scaled or not.
                    treeView._f18dd_(imageList1);
                }
                else
                    treeView = (_c9e_)tp.Tag;

                // The tree filters its own nodes using object_types, the text and the options. Its
                // bool result chooses between showing the window and the detach or hide branches
                // below.
                if (treeView.UpdateProjectTree(project, object_types, filter, search_options))
                {
                    if (treeView.Nodes != null && treeView.Nodes.Count > 0)
                    {
                        // The tab is retitled with the root node's text and gets the project's
                        // file name as its tooltip.
                        tabControl._f1e2d_(tp, treeView.Nodes[0].Text, true);
                        tp.ToolTipText = project.file_name;
                    }
                    // The two dock settings are checked in order. A window already visible in its
                    // dock tab is not moved again.
                    if (mainForm.SharedSettings._f117d_)
                    {
                        if (mainForm.ObjectBrowserTab1.Visible == false)
                            mainForm._f1346_(this, mainForm._f7f0_);
                    }
                    else if (mainForm.SharedSettings._f117e_)
                    {
                        if (mainForm.ObjectBrowserTab2.Visible == false)
                            mainForm._f1346_(this, mainForm.RightDockPanel);
                    }
                    else if (TopMost == false ||
                                Location.Equals(mainForm.SharedSettings._f117f_) == false ||
                                Size.Equals(mainForm.SharedSettings._f1180_) == false)
                    {
                        FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        ApplicationWindow._f1347_(this);

                        Show();
                        Location = GalriVia._c1ab_._f30bc_(mainForm.SharedSettings._f117f_);
                        Size = mainForm.SharedSettings._f1180_;
                    }
                }
                else if (this.Parent is Panel)
                {
                    Panel pn = (Panel)this.Parent;
                    mainForm._f1348_(this, (Panel)this.Parent);
                    mainForm._f1634_();
                    if (pn == mainForm._f7f0_)
                        mainForm.SharedSettings._f117d_ = true;
                    if (pn == mainForm.RightDockPanel)
                        mainForm.SharedSettings._f117e_ = true;
                }
                else Hide();

                // Adding and selecting the new tab raises SelectedIndexChanged, which updates
                // mainForm.CurrentProject. The tab is added whichever branch ran above.
                if (new_tp != null)
                {
                    tabControl.TabPages.Add(new_tp);
                    tabControl.SelectedTab = new_tp;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the project's tab. If the project has no tab, nothing happens.
        /// </summary>
        public void _f1419_(FTProject project)
        {
            TabPage tp = FindTabPage(project);
            if (tp != null)
                tabControl.TabPages.Remove(tp);
        }

        #endregion
        #region Menu
        /// <summary>
        /// Uses SelectedTreeNode rather than e.Node, and TreeView_MouseClick is what moves the
        /// selection to the clicked node.
        /// </summary>
        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                FTTreeNode tn = SelectedTreeNode;
                // Double-clicking the node with the _ObjectsToBePlaced text looks up the project
                // through ComponentLibraryWindow. If there is none, one is made from the file name of the project
                // in the selected tab. Other nodes open the circuit, or failing that the object's
                // page.
                if (tn!= null && tn.text == FTConst._ObjectsToBePlaced)
                {
                    FTProject project = mainForm.ComponentLibraryWindow._f72a_(tn);
                    if (project == null)
                    {
                        string fileName = ((FTProject)((_c9e_)tabControl.SelectedTab.Tag).Nodes[0].Tag).file_name;
                        project = mainForm.ComponentLibraryWindow._f71b_(tn, fileName, true);
                    }
                }
                else if (SelectedCircuit != null) MenuItemOpenProjectFile_Click(sender, e);
                else OpenTargetPage_Click(sender, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A close by the user is cancelled and passed to mainForm._f1421_, so the form object
        /// survives. Closes for any other reason go ahead.
        /// </summary>
        private void ObjectBrowserWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                mainForm._f1421_();
                return;
            }
        }

        /// <summary>
        /// Selecting the node under the pointer makes a right-click act on that node. A click on
        /// empty space keeps the current selection. The menu is chosen here, before any context
        /// menu opens.
        /// </summary>
        private void TreeView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                TreeNode tn = CurrentTreeView.GetNodeAt(e.Location);
                if (tn != null)
                    CurrentTreeView.SelectedNode = tn;
                else
                    tn = CurrentTreeView.SelectedNode;
                // && binds tighter than ||, so the project menu is used when the node holds a
                // circuit, or whenever SelectedCircuit is set, whatever the node is. The object menu is
                // used only for a BrowserTreeItem item with no current circuit; everything else gets the
                // project menu.
                if (tn != null && tn.Tag != null && tn.Tag is FTCircuit || SelectedCircuit != null)
                    CurrentTreeView.ContextMenuStrip = projectContextMenu;
                else
                    if (tn != null && tn.Tag != null && tn.Tag is _c9e_.BrowserTreeItem)
                        CurrentTreeView.ContextMenuStrip = objectContextMenu;
                    else CurrentTreeView.ContextMenuStrip = projectContextMenu;
            }
            catch
            {
                // If choosing fails, the menu is removed so that no stale menu acts on the wrong
                // node.
                CurrentTreeView.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Opens the page of the tree's current object. The three type checks are independent ifs,
        /// and objects of any other type do nothing.
        /// </summary>
        private void OpenTargetPage_Click(object sender, EventArgs e)
        {
            try
            {
                FTObject obj = CurrentTreeView._f18df_;
                if (obj != null)
                {
                    if (obj is FTComponent)
                        mainForm._f11f3_((FTComponent)obj);
                    if (obj is FTConnector)
                        mainForm._f11f4_((FTConnector)obj);
                    if (obj is FTLine)
                        mainForm._f11f5_((FTLine)obj);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// _f21dc_ is called only for its circuit output, and its return value is not used. Without
        /// a circuit, no properties dialog opens.
        /// </summary>
        private void Properties_Click(object sender, EventArgs e)
        {
            try
            {
                FTObject obj = CurrentTreeView._f18df_;
                FTProject prj = SelectedProject;
                if (obj != null && prj != null)
                {
                    FTCircuit circuit;
                    prj._f21dc_(obj.ID, out circuit);
                    if (circuit != null)
                    {
                        if (obj is FTComponent)
                            mainForm._f4ed_(circuit, (FTComponent)obj);
                        if (obj is FTConnector)
                            mainForm._f4ee_(circuit, (FTConnector)obj);
                        if (obj is FTLine)
                            mainForm._f551_(circuit, (FTLine)obj);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The always-on-top item and the separator above it appear only while the window floats,
        /// which means Parent is null. The check mark mirrors the current TopMost value, because
        /// the same setting is reached from two menus.
        /// </summary>
        private void UpdateAlwaysOnTopItem(ToolStripMenuItem menuItem, ToolStripSeparator separator)
        {
            if (Parent == null)
            {
                menuItem.Visible = true;
                separator.Visible = true;
                menuItem.Checked = TopMost;
            }
            else
            {
                menuItem.Visible = false;
                separator.Visible = false;
            }
        }

        /// <summary>
        /// Menu texts are translated again on every opening. Open is disabled for terminal strips
        /// and when the circuit's _f200a_ is true. Cut and Copy are enabled only for components,
        /// and Delete is always left enabled. When no object or project is found, the items keep
        /// their states from the previous opening.
        /// </summary>
        private void objectContextMenu_Opening(object sender, CancelEventArgs e)
        {
            GalriVia.SharedResources.TranslateControls(objectContextMenu.Items);

            UpdateAlwaysOnTopItem(MenuItemAlwaysOnTop, toolStripSeparator3);
            try
            {
                FTObject obj = CurrentTreeView._f18df_;
                FTProject prj = SelectedProject;
                if (obj != null && prj != null)
                {
                    FTCircuit circuit;
                    prj._f21dc_(obj.ID, out circuit);
                    if (obj.objectType == FTObject.ObjectType.TerminalStrip || circuit._f200a_)
                        openToolStripMenuItem.Enabled = false;
                    else
                        openToolStripMenuItem.Enabled = true;

                    if (obj is FTComponent)
                    {
                        MenuItemCut.Enabled = true;
                        MenuItemCopy.Enabled = true;
                    }
                    else
                    {
                        MenuItemCut.Enabled = false;
                        MenuItemCopy.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the same menu choice as TreeView_MouseClick, so selecting with the keyboard also
        /// gets the right menu. It then shows or hides the preview for the new node.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (CurrentTreeView != null)
                {
                    TreeNode tn = e.Node;
                    if (tn != null && tn.Tag != null && tn.Tag is FTCircuit || SelectedCircuit != null)
                        CurrentTreeView.ContextMenuStrip = projectContextMenu;
                    else
                        if (tn != null && tn.Tag != null && tn.Tag is _c9e_.BrowserTreeItem)
                            CurrentTreeView.ContextMenuStrip = objectContextMenu;
                        else 
                            CurrentTreeView.ContextMenuStrip = projectContextMenu;

                    ShowPreview(tn, (TreeView)sender);
                }
            }
            catch
            {
                CurrentTreeView.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Both always-on-top items share this handler. It flips the clicked item's check and
        /// copies it to TopMost, and the other item catches up on its next opening through
        /// UpdateAlwaysOnTopItem.
        /// </summary>
        private void AlwaysOnTop_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = (ToolStripMenuItem)sender;
                    mi.Checked = !mi.Checked;
                    TopMost = mi.Checked;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the main window's current project in step with the selected tab. With no tabs
        /// left, it becomes null.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            mainForm.CurrentProject = this.SelectedProject;
        }
        #endregion

        #region Component context menu

        private void tabContextMenu_Opening(object sender, CancelEventArgs e)
        {
            GalriVia.SharedResources.TranslateControls(tabContextMenu.Items);
        }

        /// <summary>
        /// The tab is not removed here. Closing is passed to mainForm for the selected tab's
        /// project.
        /// </summary>
        private void MenuItemClose_Click(object sender, EventArgs e)
        {
            mainForm._f1419_(SelectedProject);
        }

        private void MenuItemProperties1_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedProject != null)
                    mainForm._f142b_(SelectedProject, SelectedProject.ProjectTree);
            }
            catch
            {
            }
        }
        #endregion

        #region Filter

        /// <summary>
        /// Only closing the selected tab closes its project, because SelectedProject always gives the
        /// selected tab's project.
        /// </summary>
        private void tabControl_TabCloseClicked(object sender, ClosableTabControl.TabCloseEventArgs e)
        {
            if (e.Index == tabControl.SelectedIndex)
                mainForm._f1419_(SelectedProject);
        }
        #endregion
        #region Options
        /// <summary>
        /// Every category handler follows this pattern. It sets or clears its bit even while
        /// updates are suppressed, so object_types always matches the boxes; for example,
        /// unchecking Main components leaves the Sub, TerminalStrips and SecondarySymbols bits. It
        /// then rebuilds the selected project, and with no tab selected the null project makes
        /// UpdateProjectTree return at once.
        /// </summary>
        private void checkBoxMainComponents_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMainComponents.Checked)
                object_types |= ComponentFilter.MainComponents;
            else object_types &= ~ComponentFilter.MainComponents;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxSubComponents_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSubComponents.Checked)
                object_types |= ComponentFilter.SubComponents;
            else object_types &= ~ComponentFilter.SubComponents;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxTerminalStrips_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTerminalStrips.Checked)
                object_types |= ComponentFilter.TerminalStrips;
            else object_types &= ~ComponentFilter.TerminalStrips;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxTerminals_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTerminals.Checked)
                object_types |= ComponentFilter.Terminals;
            else object_types &= ~ComponentFilter.Terminals;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }
        /// <summary>
        /// Cables starts unchecked, so its bit is not part of DefaultObjectTypes and is added only
        /// here.
        /// </summary>
        private void checkBoxCables_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCables.Checked)
                object_types |= ComponentFilter.Cables;
            else object_types &= ~ComponentFilter.Cables;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxInterruptions_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxInterruptions.Checked)
                object_types |= ComponentFilter.Interruptions;
            else object_types &= ~ComponentFilter.Interruptions;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxCrossReferences_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCrossReferences.Checked)
                object_types |= ComponentFilter.CrossReferences;
            else object_types &= ~ComponentFilter.CrossReferences;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxConnectors_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConnectors.Checked)
                object_types |= ComponentFilter.Connectors;
            else object_types &= ~ComponentFilter.Connectors;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        /// <summary>
        /// The order matters. The defaults are restored first, then the checkboxes are synced under
        /// suppression, then the match options and filter text are cleared under suppression.
        /// Without suppression, these fifteen changes would each trigger a rebuild; with it, only
        /// the single rebuild at the end runs.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            object_types = DefaultObjectTypes;

            UpdateCheckBoxes();

            suppressUpdate = true;
            checkBoxMatchCase.Checked = checkBoxWholeWord.Checked = checkBoxRegEx.Checked = false;
            textBoxFilter.Text = "";
            suppressUpdate = false;

            this.UpdateProjectTree(SelectedProject, true);
        }
        /// <summary>
        /// Sets each box from its bit. The handlers then recompute the same bits, so object_types
        /// comes out unchanged. The flag is reset to false at the end whatever it was before, which
        /// is why buttonReset_Click sets it again afterwards.
        /// </summary>
        private void UpdateCheckBoxes()
        {
            suppressUpdate = true;
            checkBoxMainComponents.Checked = (object_types & ComponentFilter.MainComponents) == ComponentFilter.MainComponents;
            checkBoxSubComponents.Checked = (object_types & ComponentFilter.SubComponents) == ComponentFilter.SubComponents;
            checkBoxSecondarySymbols.Checked = (object_types & ComponentFilter.SecondarySymbols) == ComponentFilter.SecondarySymbols;
            checkBoxTerminalStrips.Checked = (object_types & ComponentFilter.TerminalStrips) == ComponentFilter.TerminalStrips;
            checkBoxTerminals.Checked = (object_types & ComponentFilter.Terminals) == ComponentFilter.Terminals;
            checkBoxCables.Checked = (object_types & ComponentFilter.Cables) == ComponentFilter.Cables;
            checkBoxInterruptions.Checked = (object_types & ComponentFilter.Interruptions) == ComponentFilter.Interruptions;
            checkBoxCrossReferences.Checked = (object_types & ComponentFilter.CrossReferences) == ComponentFilter.CrossReferences;
            checkBoxConnectors.Checked = (object_types & ComponentFilter.Connectors) == ComponentFilter.Connectors;
            checkBoxLines.Checked = (object_types & ComponentFilter.Lines) == ComponentFilter.Lines;
            checkBoxTubes.Checked = (object_types & ComponentFilter.Tubes) == ComponentFilter.Tubes;
            checkBoxWires.Checked = (object_types & ComponentFilter.Wires) == ComponentFilter.Wires;
            suppressUpdate = false;
        }
        private void checkBoxLines_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLines.Checked)
                object_types |= ComponentFilter.Lines;
            else object_types &= ~ComponentFilter.Lines;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        /// <summary>
        /// Rebuilds on every keystroke, each time reading the whole text through the public
        /// overload.
        /// </summary>
        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        /// <summary>
        /// The match options are not stored anywhere. SearchOptions reads the checkboxes at rebuild
        /// time, so these three handlers only trigger the rebuild.
        /// </summary>
        private void checkBoxMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxWholeWord_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxRegEx_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        #endregion
        /// <summary>
        /// Syncs the boxes to object_types when the form loads. Since the designer states already
        /// match the default, this changes boxes only if object_types differed by then.
        /// </summary>
        private void ObjectBrowserWindow_Load(object sender, EventArgs e)
        {
            UpdateCheckBoxes();
        }

        #region Component context menu

        /// <summary>
        /// Clears the selection in the circuit that holds the tree's object, then selects that
        /// object there so cut, copy and delete act on it alone. A component is replaced by what
        /// GetTopGroupParent returns, and is selected only if it is visible; the same visibility rule holds
        /// for connectors, while lines are always selected. Gives null if the object or its circuit
        /// is not found.
        /// </summary>
        private FTCircuit SelectObjectInCircuit()
        {
            try
            {
                FTObject obj = CurrentTreeView._f18df_;
                FTProject prj = SelectedProject;
                if (obj != null && prj != null)
                {
                    FTCircuit circuit;
                    prj._f21dc_(obj.ID, out circuit);
                    if (circuit != null)
                    {
                        circuit._f3fb_();

                        if (obj is FTComponent)
                        {
                            FTComponent component = (FTComponent)obj;
                            component = component.GetTopGroupParent();
                            if (component.GraphProps.visible)
                            {
                                component.SelectObject();
                                component._f2a4b_(component.GraphProps.state, FTCircuit.ObjectTypeFilter.All, false, 0);
                            }
                        }
                        if (obj is FTConnector)
                        {
                            FTConnector conn = (FTConnector)obj;
                            if (conn.GraphProps.visible)
                                conn.SelectObject();
                        }
                        if (obj is FTLine)
                        {
                            FTLine line = (FTLine)obj;
                            line.SelectObject();
                        }
                        return circuit;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Cut, Copy and Delete all first select the object through SelectObjectInCircuit. They
        /// then hand its circuit to mainForm, and do nothing when it returns null.
        /// </summary>
        private void MenuItemCut_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectObjectInCircuit();
                if (circuit != null)
                    mainForm.CutSelection(circuit);
            }
            catch
            {
            }
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectObjectInCircuit();
                if (circuit != null)
                    mainForm._f13ae_(circuit);
            }
            catch
            {
            }
        }

        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectObjectInCircuit();
                if (circuit != null)
                    mainForm.DeleteSelection(circuit);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts on the tree's current circuit and opens the settings dialog at StartTab._e75_.
        /// </summary>
        private void MenuItemCircuitProps_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectedCircuit;
                if (circuit != null)
                    mainForm.OpenCircuitProps(circuit, CircuitSettingsDialog.StartTab._e75_);
            }
            catch
            {
            }
        }
        #endregion
        #region "Project object" context menu

        /// <summary>
        /// Passes the tree's _f187e_ value along with the circuit, so the opened circuit receives
        /// that value from the tree.
        /// </summary>
        private void MenuItemOpenProjectFile_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectedCircuit;
                if (circuit != null)
                    mainForm._f13ca_(circuit, _f187e_, true);
            }
            catch
            {
            }
        }

        private void projectContextMenu_Opening(object sender, CancelEventArgs e)
        {
            GalriVia.SharedResources.TranslateControls(projectContextMenu.Items);
            UpdateAlwaysOnTopItem(MenuAlwaysonTop, toolStripSeparator5);
        }

        /// <summary>
        /// Only the circuit's file name is passed to mainForm._f13c8_.
        /// </summary>
        private void CloseProjectWindows_Click(object sender, EventArgs e)
        {
            try
            {
                FTCircuit circuit = SelectedCircuit;
                if (circuit != null)
                    mainForm._f13c8_(circuit.file_name);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Invalidate followed by Update forces a synchronous repaint on every size change, not a
        /// deferred one.
        /// </summary>
        private void ObjectBrowserWindow_Resize(object sender, EventArgs e)
        {
            Invalidate();
            Update();
        }

        /// <summary>
        /// Undocks at the start of a user resize, because a docked form's size follows its
        /// container. ResizeEnd then hands the window to mainForm._f14fa_.
        /// </summary>
        private void ObjectBrowserWindow_ResizeBegin(object sender, EventArgs e)
        {
            Dock = DockStyle.None;
        }

        private void ObjectBrowserWindow_ResizeEnd(object sender, EventArgs e)
        {
            mainForm._f14fa_(this);
        }

        #endregion

        private void checkBoxSecondarySymbols_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSecondarySymbols.Checked)
                object_types |= ComponentFilter.SecondarySymbols;
            else object_types &= ~ComponentFilter.SecondarySymbols;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxTubes_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTubes.Checked)
                object_types |= ComponentFilter.Tubes;
            else object_types &= ~ComponentFilter.Tubes;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private void checkBoxWires_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxWires.Checked)
                object_types |= ComponentFilter.Wires;
            else object_types &= ~ComponentFilter.Wires;

            if (suppressUpdate)
                return;

            this.UpdateProjectTree(SelectedProject, true);
        }

        private IContainer components;
        private ClosableTabControl tabControl;
        private ContextMenuStrip objectContextMenu;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem MenuItemCut;
        private ToolStripMenuItem MenuItemCopy;
        private ToolStripMenuItem MenuItemDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem MenuItemProperties;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem MenuItemAlwaysOnTop;
        private ImageList imageList1;
        private ContextMenuStrip tabContextMenu;
        private ToolStripMenuItem MenuItemClose;
        private ToolStripMenuItem MenuItemProperties1;
        private ImageList imageList2;
        private TextBox textBoxFilter;
        private Panel panelOptions;
        private Button buttonReset;
        private CheckBox checkBoxConnectors;
        private CheckBox checkBoxCrossReferences;
        private CheckBox checkBoxInterruptions;
        private CheckBox checkBoxTerminals;
        private CheckBox checkBoxTerminalStrips;
        private CheckBox checkBoxSubComponents;
        private CheckBox checkBoxMainComponents;
        private Label label1;
        private CheckBox checkBoxRegEx;
        private CheckBox checkBoxWholeWord;
        private CheckBox checkBoxMatchCase;
        private CheckBox checkBoxLines;
        private ToolStripMenuItem MenuItemOpenProjectFile;
        private ToolStripMenuItem MenuItemCircuitProps;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem MenuAlwaysonTop;
        private ContextMenuStrip projectContextMenu;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem CloseProjectWindowsMenuItem;
        private CheckBox checkBoxCables;
        private CheckBox checkBoxSecondarySymbols;
        private CheckBox checkBoxTubes;
        private CheckBox checkBoxWires;
        /// <summary>
        /// Gives null when no tab is selected or its Tag is null. A Tag of another type throws an
        /// InvalidCastException inside the try, and that also ends in null.
        /// </summary>
        private _c9e_ CurrentTreeView
        {
            get
            {
                try
                {
                    if (tabControl.SelectedTab != null && tabControl.SelectedTab.Tag != null)
                        return ((_c9e_)tabControl.SelectedTab.Tag);
                }
                catch
                {
                }
                return null;
            }
        }
    }
}
