using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BririLio;

namespace EvviVan
{

  partial class CircuitWindow
  {

    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new(typeof(CircuitWindow));
      toolTip = new(components);
      contextMenuComponent = new(components);
      ContextMenuCut = new();
      ContextMenuCopy = new();
      ContextMenuPaste = new();
      ContextMenuDelete = new();
      toolStripSeparator5 = new();
      ContextMenuCompDescr = new();
      ContextMenuGotoPage = new();
      ContextMenuItemGotoObject = new();
      ContextMenuItemInsertCrossReference = new();
      ContextMenuAddToUserDb = new();
      toolStripSeparator1 = new();
      ContextMenuGroup = new();
      ContextMenuMacro = new();
      ContextMenuCrossReference = new();
      ContextMenuUngroup = new();
      toolStripSeparatorAnchorObject = new();
      ContextMenuAnchorObject = new();
      ContextMenuRemoveAnchor = new();
      toolStripSeparator10 = new();
      ContextMenuSplitGroup = new();
      toolStripSeparatorSplitGroup = new();
      ContextMenuAlign = new();
      ContextMenuAlignL = new();
      ContextMenuAlignHC = new();
      ContextMenuAlignR = new();
      toolStripSeparator4 = new();
      ContextMenuAlignT = new();
      ContextMenuAlignVC = new();
      ContextMenuAlignB = new();
      ContextMenuRotate = new();
      ContextMenuRotate90 = new();
      ContextMenuRotate180 = new();
      ContextMenuRotate270 = new();
      ContextMenuMirror = new();
      ContextMenuMirrorH = new();
      ContextMenuMirrorV = new();
      toolStripSeparatorDeleteConnector = new();
      ContextMenuDeleteConnector = new();
      toolStripSeparator3 = new();
      ContextMenuProperties = new();
      ContextMenuOnlineServices = new();
      toolStripSeparatorVirtualObject = new();
      ContextMenuConvertIntoVirtualObject = new();
      RulerH = new();
      DrawPanel = new SheetDrawingPanel();
      RulerV = new();
      SplitterPanelH = new();
      pageSplitterH = new PageSplitter();
      SplitterPanelV = new();
      pageSplitterV = new PageSplitter();
      panelCorner = new();
      toolStripDividerCorner = new();
      toolStripButtonDividerProps = new();
      buttonPrev = new();
      buttonNext = new();
      panelPageList = new();
      buttonLast = new();
      buttonFirst = new();
      labelTablePages = new();
      DidaTreeViewPanel = new();
      textBoxSearchText = new();
      buttonSearch = new();
      treeViewDida = new();
      Splitter = new();
      imageList1 = new(components);
      contextMenuStripLine = new(components);
      ContextMenuCutLine = new();
      ContextMenuCopyLine = new();
      ContextMenuPasteLine = new();
      ContextMenuDeleteLine = new();
      toolStripSeparator7 = new();
      ContextMenuOrthogonalLine = new();
      ContextMenuStraightLine = new();
      toolStripSeparator8 = new();
      ContextMenuPropertiesLine = new();
      contextMenuStripConnector = new(components);
      ConnectorContextMenuCut = new();
      ConnectorContextMenuCopy = new();
      ConnectorContextMenuPaste = new();
      ConnectorContextMenuDelete = new();
      toolStripSeparator6 = new();
      ConnectorContextMenuTerminator = new();
      TerminatorNone = new();
      TerminatorB = new();
      TerminatorS0 = new();
      TerminatorS1 = new();
      TerminatorS2 = new();
      TerminatorS3 = new();
      TerminatorS4 = new();
      toolStripSeparatorConnectorDeleteCOnnector = new();
      ConnectorContextMenuDeleteConnector = new();
      toolStripSeparator9 = new();
      ConnectorContextMenuProperties = new();
      contextMenuRepair = new(components);
      contextMenuComponent.SuspendLayout();
      SplitterPanelH.SuspendLayout();
      SplitterPanelV.SuspendLayout();
      panelCorner.SuspendLayout();
      toolStripDividerCorner.SuspendLayout();
      panelPageList.SuspendLayout();
      DidaTreeViewPanel.SuspendLayout();
      contextMenuStripLine.SuspendLayout();
      contextMenuStripConnector.SuspendLayout();
      SuspendLayout();
      // 
      // contextMenuComponent
      // 
      contextMenuComponent.Items.AddRange(new ToolStripItem[] { ContextMenuCut, ContextMenuCopy, ContextMenuPaste, ContextMenuDelete, toolStripSeparator5, ContextMenuCompDescr, ContextMenuGotoPage, ContextMenuItemGotoObject, ContextMenuItemInsertCrossReference, ContextMenuAddToUserDb, toolStripSeparator1, ContextMenuGroup, ContextMenuMacro, ContextMenuCrossReference, ContextMenuUngroup, toolStripSeparatorAnchorObject, ContextMenuAnchorObject, ContextMenuRemoveAnchor, toolStripSeparator10, ContextMenuSplitGroup, toolStripSeparatorSplitGroup, ContextMenuAlign, ContextMenuRotate, ContextMenuMirror, toolStripSeparatorDeleteConnector, ContextMenuDeleteConnector, toolStripSeparator3, ContextMenuProperties, ContextMenuOnlineServices, toolStripSeparatorVirtualObject, ContextMenuConvertIntoVirtualObject });
      contextMenuComponent.Name = "contextMenuComponent";
      contextMenuComponent.RenderMode = ToolStripRenderMode.System;
      resources.ApplyResources(contextMenuComponent, "contextMenuComponent");
      contextMenuComponent.Closing += GUI_Ereignis_contextMenuComponent_Closing;
      contextMenuComponent.Opening += GUI_Ereignis_contextMenuComponent_Opening;
      // 
      // ContextMenuCut
      // 
      resources.ApplyResources(ContextMenuCut, "ContextMenuCut");
      ContextMenuCut.Name = "ContextMenuCut";
      ContextMenuCut.Click += GUI_Ereignis_ContextMenuCut_Click;
      // 
      // ContextMenuCopy
      // 
      resources.ApplyResources(ContextMenuCopy, "ContextMenuCopy");
      ContextMenuCopy.Name = "ContextMenuCopy";
      ContextMenuCopy.Click += GUI_EreignisMenuKopieren;
      // 
      // ContextMenuPaste
      // 
      resources.ApplyResources(ContextMenuPaste, "ContextMenuPaste");
      ContextMenuPaste.Name = "ContextMenuPaste";
      ContextMenuPaste.Click += GUI_EreignisMenuEinfügen;
      // 
      // ContextMenuDelete
      // 
      ContextMenuDelete.Image = global::EvviVan.Properties.Resources.delete;
      ContextMenuDelete.Name = "ContextMenuDelete";
      resources.ApplyResources(ContextMenuDelete, "ContextMenuDelete");
      ContextMenuDelete.Click += GUI_EreignisMenuObjektLöschen;
      // 
      // toolStripSeparator5
      // 
      toolStripSeparator5.Name = "toolStripSeparator5";
      resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
      // 
      // ContextMenuCompDescr
      // 
      ContextMenuCompDescr.Name = "ContextMenuCompDescr";
      resources.ApplyResources(ContextMenuCompDescr, "ContextMenuCompDescr");
      ContextMenuCompDescr.Click += GUI_Ereignis_ContextMenuCompDescr_Click;
      // 
      // ContextMenuGotoPage
      // 
      ContextMenuGotoPage.Name = "ContextMenuGotoPage";
      resources.ApplyResources(ContextMenuGotoPage, "ContextMenuGotoPage");
      ContextMenuGotoPage.Click += GUI_EreignisMausKlickRehe;
      // 
      // ContextMenuItemGotoObject
      // 
      ContextMenuItemGotoObject.Name = "ContextMenuItemGotoObject";
      resources.ApplyResources(ContextMenuItemGotoObject, "ContextMenuItemGotoObject");
      // 
      // ContextMenuItemInsertCrossReference
      // 
      ContextMenuItemInsertCrossReference.Name = "ContextMenuItemInsertCrossReference";
      resources.ApplyResources(ContextMenuItemInsertCrossReference, "ContextMenuItemInsertCrossReference");
      // 
      // ContextMenuAddToUserDb
      // 
      ContextMenuAddToUserDb.Name = "ContextMenuAddToUserDb";
      resources.ApplyResources(ContextMenuAddToUserDb, "ContextMenuAddToUserDb");
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
      // 
      // ContextMenuGroup
      // 
      ContextMenuGroup.Name = "ContextMenuGroup";
      resources.ApplyResources(ContextMenuGroup, "ContextMenuGroup");
      ContextMenuGroup.Click += GUI_EreignisMenuGruppieren;
      // 
      // ContextMenuMacro
      // 
      ContextMenuMacro.Name = "ContextMenuMacro";
      resources.ApplyResources(ContextMenuMacro, "ContextMenuMacro");
      ContextMenuMacro.Click += GUI_EreignisMenuMakroErstellen;
      // 
      // ContextMenuCrossReference
      // 
      ContextMenuCrossReference.Name = "ContextMenuCrossReference";
      resources.ApplyResources(ContextMenuCrossReference, "ContextMenuCrossReference");
      ContextMenuCrossReference.Click += GUI_EreignisMenuReferenzErstellen;
      // 
      // ContextMenuUngroup
      // 
      ContextMenuUngroup.Name = "ContextMenuUngroup";
      resources.ApplyResources(ContextMenuUngroup, "ContextMenuUngroup");
      ContextMenuUngroup.Click += GUI_EreignisMenuGruppierenAufheben;
      // 
      // toolStripSeparatorAnchorObject
      // 
      toolStripSeparatorAnchorObject.Name = "toolStripSeparatorAnchorObject";
      resources.ApplyResources(toolStripSeparatorAnchorObject, "toolStripSeparatorAnchorObject");
      // 
      // ContextMenuAnchorObject
      // 
      ContextMenuAnchorObject.Name = "ContextMenuAnchorObject";
      resources.ApplyResources(ContextMenuAnchorObject, "ContextMenuAnchorObject");
      ContextMenuAnchorObject.Click += GUI_EreignisMenuObjektVerankern;
      // 
      // ContextMenuRemoveAnchor
      // 
      ContextMenuRemoveAnchor.Name = "ContextMenuRemoveAnchor";
      resources.ApplyResources(ContextMenuRemoveAnchor, "ContextMenuRemoveAnchor");
      ContextMenuRemoveAnchor.Click += GUI_EreignisMenuVerankerungAufheben;
      // 
      // toolStripSeparator10
      // 
      toolStripSeparator10.Name = "toolStripSeparator10";
      resources.ApplyResources(toolStripSeparator10, "toolStripSeparator10");
      // 
      // ContextMenuSplitGroup
      // 
      ContextMenuSplitGroup.Name = "ContextMenuSplitGroup";
      resources.ApplyResources(ContextMenuSplitGroup, "ContextMenuSplitGroup");
      ContextMenuSplitGroup.Click += GUI_EreignisMenuGruppeSpalten;
      // 
      // toolStripSeparatorSplitGroup
      // 
      toolStripSeparatorSplitGroup.Name = "toolStripSeparatorSplitGroup";
      resources.ApplyResources(toolStripSeparatorSplitGroup, "toolStripSeparatorSplitGroup");
      // 
      // ContextMenuAlign
      // 
      ContextMenuAlign.DropDownItems.AddRange(new ToolStripItem[] { ContextMenuAlignL, ContextMenuAlignHC, ContextMenuAlignR, toolStripSeparator4, ContextMenuAlignT, ContextMenuAlignVC, ContextMenuAlignB });
      ContextMenuAlign.Name = "ContextMenuAlign";
      resources.ApplyResources(ContextMenuAlign, "ContextMenuAlign");
      // 
      // ContextMenuAlignL
      // 
      ContextMenuAlignL.Image = global::EvviVan.Properties.Resources.halignl;
      ContextMenuAlignL.Name = "ContextMenuAlignL";
      resources.ApplyResources(ContextMenuAlignL, "ContextMenuAlignL");
      ContextMenuAlignL.Click += GUI_EreignisMenuAusrichtenLinks;
      // 
      // ContextMenuAlignHC
      // 
      ContextMenuAlignHC.Image = global::EvviVan.Properties.Resources.halignc;
      ContextMenuAlignHC.Name = "ContextMenuAlignHC";
      resources.ApplyResources(ContextMenuAlignHC, "ContextMenuAlignHC");
      ContextMenuAlignHC.Click += GUI_EreignisMenuAusrichtenHorizontal;
      // 
      // ContextMenuAlignR
      // 
      ContextMenuAlignR.Image = global::EvviVan.Properties.Resources.halignr;
      ContextMenuAlignR.Name = "ContextMenuAlignR";
      resources.ApplyResources(ContextMenuAlignR, "ContextMenuAlignR");
      ContextMenuAlignR.Click += GUI_EreignisMenuAusrichtenRechts;
      // 
      // toolStripSeparator4
      // 
      toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
      // 
      // ContextMenuAlignT
      // 
      ContextMenuAlignT.Image = global::EvviVan.Properties.Resources.valignt;
      ContextMenuAlignT.Name = "ContextMenuAlignT";
      resources.ApplyResources(ContextMenuAlignT, "ContextMenuAlignT");
      ContextMenuAlignT.Click += GUI_EreignisMenuAusrichtenOben;
      // 
      // ContextMenuAlignVC
      // 
      ContextMenuAlignVC.Image = global::EvviVan.Properties.Resources.valignc;
      ContextMenuAlignVC.Name = "ContextMenuAlignVC";
      resources.ApplyResources(ContextMenuAlignVC, "ContextMenuAlignVC");
      ContextMenuAlignVC.Click += GUI_EreignisMenuAusrichtenVertikal;
      // 
      // ContextMenuAlignB
      // 
      ContextMenuAlignB.Image = global::EvviVan.Properties.Resources.valignb;
      ContextMenuAlignB.Name = "ContextMenuAlignB";
      resources.ApplyResources(ContextMenuAlignB, "ContextMenuAlignB");
      ContextMenuAlignB.Click += GUI_EreignisMenuAusrichtenUnten;
      // 
      // ContextMenuRotate
      // 
      ContextMenuRotate.DropDownItems.AddRange(new ToolStripItem[] { ContextMenuRotate90, ContextMenuRotate180, ContextMenuRotate270 });
      ContextMenuRotate.Name = "ContextMenuRotate";
      resources.ApplyResources(ContextMenuRotate, "ContextMenuRotate");
      // 
      // ContextMenuRotate90
      // 
      ContextMenuRotate90.Name = "ContextMenuRotate90";
      resources.ApplyResources(ContextMenuRotate90, "ContextMenuRotate90");
      ContextMenuRotate90.Click += GUI_EreignisMenuDrehen90;
      // 
      // ContextMenuRotate180
      // 
      ContextMenuRotate180.Name = "ContextMenuRotate180";
      resources.ApplyResources(ContextMenuRotate180, "ContextMenuRotate180");
      ContextMenuRotate180.Click += GUI_EreignisMenuDrehen180;
      // 
      // ContextMenuRotate270
      // 
      ContextMenuRotate270.Name = "ContextMenuRotate270";
      resources.ApplyResources(ContextMenuRotate270, "ContextMenuRotate270");
      ContextMenuRotate270.Click += GUI_EreignisMenuDrehen270;
      // 
      // ContextMenuMirror
      // 
      ContextMenuMirror.DropDownItems.AddRange(new ToolStripItem[] { ContextMenuMirrorH, ContextMenuMirrorV });
      ContextMenuMirror.Name = "ContextMenuMirror";
      resources.ApplyResources(ContextMenuMirror, "ContextMenuMirror");
      // 
      // ContextMenuMirrorH
      // 
      resources.ApplyResources(ContextMenuMirrorH, "ContextMenuMirrorH");
      ContextMenuMirrorH.Name = "ContextMenuMirrorH";
      ContextMenuMirrorH.Click += GUI_EreignisMenuSpiegelnHorizontal;
      // 
      // ContextMenuMirrorV
      // 
      resources.ApplyResources(ContextMenuMirrorV, "ContextMenuMirrorV");
      ContextMenuMirrorV.Name = "ContextMenuMirrorV";
      ContextMenuMirrorV.Click += GUI_EreignisMenuSpiegelnVertikal;
      // 
      // toolStripSeparatorDeleteConnector
      // 
      toolStripSeparatorDeleteConnector.Name = "toolStripSeparatorDeleteConnector";
      resources.ApplyResources(toolStripSeparatorDeleteConnector, "toolStripSeparatorDeleteConnector");
      // 
      // ContextMenuDeleteConnector
      // 
      ContextMenuDeleteConnector.Name = "ContextMenuDeleteConnector";
      resources.ApplyResources(ContextMenuDeleteConnector, "ContextMenuDeleteConnector");
      ContextMenuDeleteConnector.Click += ConnectToolStripMenuItem_Click;
      // 
      // toolStripSeparator3
      // 
      toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
      // 
      // ContextMenuProperties
      // 
      ContextMenuProperties.Name = "ContextMenuProperties";
      resources.ApplyResources(ContextMenuProperties, "ContextMenuProperties");
      ContextMenuProperties.Click += GUI_EreignisMenuPropertiesObjekt;
      // 
      // ContextMenuOnlineServices
      // 
      ContextMenuOnlineServices.Name = "ContextMenuOnlineServices";
      resources.ApplyResources(ContextMenuOnlineServices, "ContextMenuOnlineServices");
      // 
      // toolStripSeparatorVirtualObject
      // 
      toolStripSeparatorVirtualObject.Name = "toolStripSeparatorVirtualObject";
      resources.ApplyResources(toolStripSeparatorVirtualObject, "toolStripSeparatorVirtualObject");
      // 
      // ContextMenuConvertIntoVirtualObject
      // 
      ContextMenuConvertIntoVirtualObject.Name = "ContextMenuConvertIntoVirtualObject";
      resources.ApplyResources(ContextMenuConvertIntoVirtualObject, "ContextMenuConvertIntoVirtualObject");
      ContextMenuConvertIntoVirtualObject.Click += GUI_EreignisMenuConvertIntoVirtualObject;
      // 
      // RulerH
      // 
      RulerH.BackColor = SystemColors.ControlLightLight;
      resources.ApplyResources(RulerH, "RulerH");
      RulerH.Name = "RulerH";
      RulerH.Paint += GUI_Ereignis_RulerH_Paint;
      // 
      // DrawPanel
      // 
      resources.ApplyResources(DrawPanel, "DrawPanel");
      DrawPanel.Name = "DrawPanel";
      DrawPanel.Scroll += DrawPanel_Scroll;
      DrawPanel.Paint += GUI_Ereignis_DrawPanel_Paint;
      DrawPanel.MouseDoubleClick += GUI_Ereignis_DrawPanel_Maus_DblClick;
      DrawPanel.MouseDown += GUI_Ereignis_DrawPanel_Maus_Down;
      DrawPanel.MouseHover += DrawPanel_MouseHover;
      DrawPanel.MouseMove += GUI_Ereignis_DrawPanel_Maus_Move;
      DrawPanel.MouseUp += GUI_Ereignis_DrawPanel_Maus_Up;
      DrawPanel.PreviewKeyDown += GUI_Ereignis_DrawPanel_PreviewKeyDown;
      DrawPanel.KeyUp += DrawPanel_KeyUp;
      DrawPanel.KeyDown += GUI_Ereignis_DrawPanel_KeyDown;
      DrawPanel.KeyPress += DrawPanel_KeyPress;
      DrawPanel.Resize += DrawPanel_Resize;
      // 
      // RulerV
      // 
      RulerV.BackColor = SystemColors.ControlLightLight;
      resources.ApplyResources(RulerV, "RulerV");
      RulerV.Name = "RulerV";
      RulerV.Paint += GUI_Ereignis_RulerV_Paint;
      // 
      // SplitterPanelH
      // 
      resources.ApplyResources(SplitterPanelH, "SplitterPanelH");
      SplitterPanelH.BorderStyle = BorderStyle.Fixed3D;
      SplitterPanelH.Controls.Add(pageSplitterH);
      SplitterPanelH.Name = "SplitterPanelH";
      // 
      // pageSplitterH
      // 
      pageSplitterH.CanMove = true;
      pageSplitterH.CanResize = true;
      resources.ApplyResources(pageSplitterH, "pageSplitterH");
      pageSplitterH.TextColor = SystemColors.ControlText;
      pageSplitterH.FontSize = 8.25D;
      pageSplitterH.FontName = "Microsoft Sans Serif";
      pageSplitterH.FontStyle = FontStyle.Regular;
      pageSplitterH.Horizontal = true;
      pageSplitterH.Name = "pageSplitterH";
      pageSplitterH.Offset = 0D;
      pageSplitterH.Zoom = 1D;
      pageSplitterH.KeyDown += DrawPanel_KeyDown;
      pageSplitterH.KeyPress += ChildControl_KeyPress;
      pageSplitterH.KeyUp += ChildControl_KeyUp;
      pageSplitterH.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // SplitterPanelV
      // 
      resources.ApplyResources(SplitterPanelV, "SplitterPanelV");
      SplitterPanelV.BorderStyle = BorderStyle.Fixed3D;
      SplitterPanelV.Controls.Add(pageSplitterV);
      SplitterPanelV.Name = "SplitterPanelV";
      // 
      // pageSplitterV
      // 
      pageSplitterV.CanMove = true;
      pageSplitterV.CanResize = true;
      resources.ApplyResources(pageSplitterV, "pageSplitterV");
      pageSplitterV.TextColor = SystemColors.ControlText;
      pageSplitterV.FontSize = 8.25D;
      pageSplitterV.FontName = "Microsoft Sans Serif";
      pageSplitterV.FontStyle = FontStyle.Regular;
      pageSplitterV.Horizontal = false;
      pageSplitterV.Name = "pageSplitterV";
      pageSplitterV.Offset = 0D;
      pageSplitterV.Zoom = 1D;
      pageSplitterV.KeyDown += DrawPanel_KeyDown;
      pageSplitterV.KeyPress += ChildControl_KeyPress;
      pageSplitterV.KeyUp += ChildControl_KeyUp;
      pageSplitterV.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // panelCorner
      // 
      panelCorner.BackColor = SystemColors.Control;
      panelCorner.BorderStyle = BorderStyle.Fixed3D;
      panelCorner.Controls.Add(toolStripDividerCorner);
      resources.ApplyResources(panelCorner, "panelCorner");
      panelCorner.Name = "panelCorner";
      // 
      // toolStripDividerCorner
      // 
      resources.ApplyResources(toolStripDividerCorner, "toolStripDividerCorner");
      toolStripDividerCorner.GripStyle = ToolStripGripStyle.Hidden;
      toolStripDividerCorner.Items.AddRange(new ToolStripItem[] { toolStripButtonDividerProps });
      toolStripDividerCorner.LayoutStyle = ToolStripLayoutStyle.Flow;
      toolStripDividerCorner.Name = "toolStripDividerCorner";
      toolStripDividerCorner.RenderMode = ToolStripRenderMode.System;
      // 
      // toolStripButtonDividerProps
      // 
      resources.ApplyResources(toolStripButtonDividerProps, "toolStripButtonDividerProps");
      toolStripButtonDividerProps.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripButtonDividerProps.Margin = new Padding(0);
      toolStripButtonDividerProps.Name = "toolStripButtonDividerProps";
      toolStripButtonDividerProps.Overflow = ToolStripItemOverflow.Never;
      toolStripButtonDividerProps.Click += GUI_Ereignis_ToolStripButtonActivateDivider_Click;
      // 
      // buttonPrev
      // 
      resources.ApplyResources(buttonPrev, "buttonPrev");
      buttonPrev.Name = "buttonPrev";
      buttonPrev.UseVisualStyleBackColor = true;
      buttonPrev.Click += GUI_EreignisButtonPräv_Click;
      buttonPrev.KeyDown += DrawPanel_KeyDown;
      buttonPrev.KeyPress += ChildControl_KeyPress;
      buttonPrev.KeyUp += ChildControl_KeyUp;
      buttonPrev.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // buttonNext
      // 
      resources.ApplyResources(buttonNext, "buttonNext");
      buttonNext.Name = "buttonNext";
      buttonNext.UseVisualStyleBackColor = true;
      buttonNext.Click += GUI_EreignisButtonNext_Click;
      buttonNext.KeyDown += DrawPanel_KeyDown;
      buttonNext.KeyPress += ChildControl_KeyPress;
      buttonNext.KeyUp += ChildControl_KeyUp;
      buttonNext.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // panelPageList
      // 
      resources.ApplyResources(panelPageList, "panelPageList");
      panelPageList.BackColor = SystemColors.Control;
      panelPageList.Controls.Add(buttonLast);
      panelPageList.Controls.Add(buttonFirst);
      panelPageList.Controls.Add(labelTablePages);
      panelPageList.Controls.Add(buttonPrev);
      panelPageList.Controls.Add(buttonNext);
      panelPageList.Name = "panelPageList";
      panelPageList.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // buttonLast
      // 
      resources.ApplyResources(buttonLast, "buttonLast");
      buttonLast.Name = "buttonLast";
      buttonLast.UseVisualStyleBackColor = true;
      buttonLast.Click += GUI_EreignisButtonEnde_Click;
      buttonLast.KeyDown += DrawPanel_KeyDown;
      buttonLast.KeyPress += ChildControl_KeyPress;
      buttonLast.KeyUp += ChildControl_KeyUp;
      buttonLast.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // buttonFirst
      // 
      resources.ApplyResources(buttonFirst, "buttonFirst");
      buttonFirst.Name = "buttonFirst";
      buttonFirst.UseVisualStyleBackColor = true;
      buttonFirst.Click += GUI_EreignisButtonBegin2_Click;
      buttonFirst.KeyDown += DrawPanel_KeyDown;
      buttonFirst.KeyPress += ChildControl_KeyPress;
      buttonFirst.KeyUp += ChildControl_KeyUp;
      buttonFirst.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // labelTablePages
      // 
      resources.ApplyResources(labelTablePages, "labelTablePages");
      labelTablePages.Name = "labelTablePages";
      labelTablePages.PreviewKeyDown += ChildControl_PreviewKeyDown;
      // 
      // DidaTreeViewPanel
      // 
      DidaTreeViewPanel.BackColor = SystemColors.Control;
      DidaTreeViewPanel.Controls.Add(textBoxSearchText);
      DidaTreeViewPanel.Controls.Add(buttonSearch);
      DidaTreeViewPanel.Controls.Add(treeViewDida);
      DidaTreeViewPanel.Controls.Add(Splitter);
      resources.ApplyResources(DidaTreeViewPanel, "DidaTreeViewPanel");
      DidaTreeViewPanel.Name = "DidaTreeViewPanel";
      // 
      // textBoxSearchText
      // 
      resources.ApplyResources(textBoxSearchText, "textBoxSearchText");
      textBoxSearchText.Name = "textBoxSearchText";
      // 
      // buttonSearch
      // 
      resources.ApplyResources(buttonSearch, "buttonSearch");
      buttonSearch.DialogResult = DialogResult.OK;
      buttonSearch.Name = "buttonSearch";
      buttonSearch.UseVisualStyleBackColor = true;
      buttonSearch.Click += GUI_Ereignis_ButtonSearch_Click;
      // 
      // treeViewDida
      // 
      resources.ApplyResources(treeViewDida, "treeViewDida");
      treeViewDida.Name = "treeViewDida";
      treeViewDida.AfterSelect += GUI_Ereignis_treeViewDida_AfterSelect;
      // 
      // Splitter
      // 
      Splitter.BackColor = SystemColors.Control;
      Splitter.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources(Splitter, "Splitter");
      Splitter.Name = "Splitter";
      Splitter.TabStop = false;
      Splitter.MouseDoubleClick += GUI_Ereignis_Splitter_MouseDoubleClick;
      Splitter.MouseCaptureChanged += GUI_Ereignis_Splitter_MouseCaptureChanged;
      Splitter.MouseDown += GUI_Ereignis_Splitter_MouseDown;
      Splitter.MouseEnter += GUI_Ereignis_Splitter_MouseEnter;
      Splitter.MouseLeave += GUI_Ereignis_Splitter_MouseLeave;
      Splitter.MouseMove += GUI_Ereignis_Splitter_MouseMove;
      Splitter.MouseUp += GUI_Ereignis_Splitter_MouseUp;
      // 
      // imageList1
      // 
      imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
      imageList1.TransparentColor = Color.Transparent;
      imageList1.Images.SetKeyName(0, "tvfo0.bmp");
      imageList1.Images.SetKeyName(1, "tvfo1.bmp");
      imageList1.Images.SetKeyName(2, "tvfi0.bmp");
      imageList1.Images.SetKeyName(3, "tvfi1.bmp");
      imageList1.Images.SetKeyName(4, "tvan0.bmp");
      imageList1.Images.SetKeyName(5, "tvan1.bmp");
      // 
      // contextMenuStripLine
      // 
      contextMenuStripLine.Items.AddRange(new ToolStripItem[] { ContextMenuCutLine, ContextMenuCopyLine, ContextMenuPasteLine, ContextMenuDeleteLine, toolStripSeparator7, ContextMenuOrthogonalLine, ContextMenuStraightLine, toolStripSeparator8, ContextMenuPropertiesLine });
      contextMenuStripLine.Name = "contextMenuStripLine";
      contextMenuStripLine.RenderMode = ToolStripRenderMode.System;
      resources.ApplyResources(contextMenuStripLine, "contextMenuStripLine");
      contextMenuStripLine.Opening += GUI_Ereignis_contextMenuStripLine_Opening;
      // 
      // ContextMenuCutLine
      // 
      resources.ApplyResources(ContextMenuCutLine, "ContextMenuCutLine");
      ContextMenuCutLine.Name = "ContextMenuCutLine";
      ContextMenuCutLine.Click += GUI_Ereignis_ContextMenuCut_Click;
      // 
      // ContextMenuCopyLine
      // 
      resources.ApplyResources(ContextMenuCopyLine, "ContextMenuCopyLine");
      ContextMenuCopyLine.Name = "ContextMenuCopyLine";
      ContextMenuCopyLine.Click += GUI_EreignisMenuKopieren;
      // 
      // ContextMenuPasteLine
      // 
      resources.ApplyResources(ContextMenuPasteLine, "ContextMenuPasteLine");
      ContextMenuPasteLine.Name = "ContextMenuPasteLine";
      ContextMenuPasteLine.Click += GUI_EreignisMenuEinfügen;
      // 
      // ContextMenuDeleteLine
      // 
      ContextMenuDeleteLine.Image = global::EvviVan.Properties.Resources.delete;
      ContextMenuDeleteLine.Name = "ContextMenuDeleteLine";
      resources.ApplyResources(ContextMenuDeleteLine, "ContextMenuDeleteLine");
      ContextMenuDeleteLine.Click += GUI_EreignisMenuObjektLöschen;
      // 
      // toolStripSeparator7
      // 
      toolStripSeparator7.Name = "toolStripSeparator7";
      resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
      // 
      // ContextMenuOrthogonalLine
      // 
      ContextMenuOrthogonalLine.Name = "ContextMenuOrthogonalLine";
      resources.ApplyResources(ContextMenuOrthogonalLine, "ContextMenuOrthogonalLine");
      ContextMenuOrthogonalLine.Click += GUI_Ereignis_ContextMenuOrthogonalLine_Click;
      // 
      // ContextMenuStraightLine
      // 
      ContextMenuStraightLine.Name = "ContextMenuStraightLine";
      resources.ApplyResources(ContextMenuStraightLine, "ContextMenuStraightLine");
      ContextMenuStraightLine.Click += GUI_Ereignis_ContextMenuStraightLine_Click;
      // 
      // toolStripSeparator8
      // 
      toolStripSeparator8.Name = "toolStripSeparator8";
      resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
      // 
      // ContextMenuPropertiesLine
      // 
      ContextMenuPropertiesLine.Name = "ContextMenuPropertiesLine";
      resources.ApplyResources(ContextMenuPropertiesLine, "ContextMenuPropertiesLine");
      ContextMenuPropertiesLine.Click += GUI_EreignisMenuPropertiesObjekt;
      // 
      // contextMenuStripConnector
      // 
      contextMenuStripConnector.Items.AddRange(new ToolStripItem[] { ConnectorContextMenuCut, ConnectorContextMenuCopy, ConnectorContextMenuPaste, ConnectorContextMenuDelete, toolStripSeparator6, ConnectorContextMenuTerminator, toolStripSeparatorConnectorDeleteCOnnector, ConnectorContextMenuDeleteConnector, toolStripSeparator9, ConnectorContextMenuProperties });
      contextMenuStripConnector.Name = "contextMenuStripLine";
      contextMenuStripConnector.RenderMode = ToolStripRenderMode.System;
      resources.ApplyResources(contextMenuStripConnector, "contextMenuStripConnector");
      contextMenuStripConnector.Opening += GUI_Ereignis_contextMenuStripConnector_Opening;
      // 
      // ConnectorContextMenuCut
      // 
      resources.ApplyResources(ConnectorContextMenuCut, "ConnectorContextMenuCut");
      ConnectorContextMenuCut.Name = "ConnectorContextMenuCut";
      ConnectorContextMenuCut.Click += GUI_Ereignis_ContextMenuCut_Click;
      // 
      // ConnectorContextMenuCopy
      // 
      resources.ApplyResources(ConnectorContextMenuCopy, "ConnectorContextMenuCopy");
      ConnectorContextMenuCopy.Name = "ConnectorContextMenuCopy";
      ConnectorContextMenuCopy.Click += GUI_EreignisMenuKopieren;
      // 
      // ConnectorContextMenuPaste
      // 
      resources.ApplyResources(ConnectorContextMenuPaste, "ConnectorContextMenuPaste");
      ConnectorContextMenuPaste.Name = "ConnectorContextMenuPaste";
      ConnectorContextMenuPaste.Click += GUI_EreignisMenuEinfügen;
      // 
      // ConnectorContextMenuDelete
      // 
      ConnectorContextMenuDelete.Image = global::EvviVan.Properties.Resources.delete;
      ConnectorContextMenuDelete.Name = "ConnectorContextMenuDelete";
      resources.ApplyResources(ConnectorContextMenuDelete, "ConnectorContextMenuDelete");
      ConnectorContextMenuDelete.Click += GUI_EreignisMenuObjektLöschen;
      // 
      // toolStripSeparator6
      // 
      toolStripSeparator6.Name = "toolStripSeparator6";
      resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
      // 
      // ConnectorContextMenuTerminator
      // 
      ConnectorContextMenuTerminator.DropDownItems.AddRange(new ToolStripItem[] { TerminatorNone, TerminatorB, TerminatorS0, TerminatorS1, TerminatorS2, TerminatorS3, TerminatorS4 });
      ConnectorContextMenuTerminator.Name = "ConnectorContextMenuTerminator";
      resources.ApplyResources(ConnectorContextMenuTerminator, "ConnectorContextMenuTerminator");
      // 
      // TerminatorNone
      // 
      resources.ApplyResources(TerminatorNone, "TerminatorNone");
      TerminatorNone.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorNone.Image = global::EvviVan.Properties.Resources.term_frame;
      TerminatorNone.Name = "TerminatorNone";
      TerminatorNone.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorB
      // 
      resources.ApplyResources(TerminatorB, "TerminatorB");
      TerminatorB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorB.Image = global::EvviVan.Properties.Resources.term_b;
      TerminatorB.Name = "TerminatorB";
      TerminatorB.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorS0
      // 
      resources.ApplyResources(TerminatorS0, "TerminatorS0");
      TerminatorS0.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorS0.Image = global::EvviVan.Properties.Resources.term_s0;
      TerminatorS0.Name = "TerminatorS0";
      TerminatorS0.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorS1
      // 
      resources.ApplyResources(TerminatorS1, "TerminatorS1");
      TerminatorS1.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorS1.Image = global::EvviVan.Properties.Resources.term_s1;
      TerminatorS1.Name = "TerminatorS1";
      TerminatorS1.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorS2
      // 
      resources.ApplyResources(TerminatorS2, "TerminatorS2");
      TerminatorS2.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorS2.Image = global::EvviVan.Properties.Resources.term_s2;
      TerminatorS2.Name = "TerminatorS2";
      TerminatorS2.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorS3
      // 
      resources.ApplyResources(TerminatorS3, "TerminatorS3");
      TerminatorS3.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorS3.Image = global::EvviVan.Properties.Resources.term_s3;
      TerminatorS3.Name = "TerminatorS3";
      TerminatorS3.Click += GUI_EreignisMenuTermNone;
      // 
      // TerminatorS4
      // 
      resources.ApplyResources(TerminatorS4, "TerminatorS4");
      TerminatorS4.DisplayStyle = ToolStripItemDisplayStyle.Image;
      TerminatorS4.Image = global::EvviVan.Properties.Resources.term_s4;
      TerminatorS4.Name = "TerminatorS4";
      TerminatorS4.Click += GUI_EreignisMenuTermNone;
      // 
      // toolStripSeparatorConnectorDeleteCOnnector
      // 
      toolStripSeparatorConnectorDeleteCOnnector.Name = "toolStripSeparatorConnectorDeleteCOnnector";
      resources.ApplyResources(toolStripSeparatorConnectorDeleteCOnnector, "toolStripSeparatorConnectorDeleteCOnnector");
      // 
      // ConnectorContextMenuDeleteConnector
      // 
      ConnectorContextMenuDeleteConnector.Name = "ConnectorContextMenuDeleteConnector";
      resources.ApplyResources(ConnectorContextMenuDeleteConnector, "ConnectorContextMenuDeleteConnector");
      ConnectorContextMenuDeleteConnector.Click += ConnectToolStripMenuItem_Click;
      // 
      // toolStripSeparator9
      // 
      toolStripSeparator9.Name = "toolStripSeparator9";
      resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
      // 
      // ConnectorContextMenuProperties
      // 
      ConnectorContextMenuProperties.Name = "ConnectorContextMenuProperties";
      resources.ApplyResources(ConnectorContextMenuProperties, "ConnectorContextMenuProperties");
      ConnectorContextMenuProperties.Click += GUI_EreignisMenuPropertiesObjekt;
      // 
      // contextMenuRepair
      // 
      contextMenuRepair.Name = "contextMenuRepair";
      contextMenuRepair.RenderMode = ToolStripRenderMode.System;
      resources.ApplyResources(contextMenuRepair, "contextMenuRepair");
      // 
      // PiDWindow
      // 
      AcceptButton = buttonSearch;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Window;
      Controls.Add(DidaTreeViewPanel);
      Controls.Add(DrawPanel);
      Controls.Add(panelPageList);
      Controls.Add(SplitterPanelV);
      Controls.Add(SplitterPanelH);
      Controls.Add(RulerV);
      Controls.Add(RulerH);
      Controls.Add(panelCorner);
      Name = "CircuitWindow";
      ShowInTaskbar = false;
      Activated += GUI_Ereignis_Form1_Aktiviert;
      Deactivate += GUI_Ereignis_Form1_Deactivate;
      FormClosing += GUI_Ereignis_Form1_FormClosing;
      FormClosed += GUI_Ereignis_Form1_FormClosed;
      Load += GUI_Ereignis_Form1_Load;
      Shown += GUI_Ereignis_Form1_Shown;
      KeyDown += GUI_Ereignis_DrawPanel_KeyDown;
      KeyPress += DrawPanel_KeyPress;
      KeyUp += DrawPanel_KeyUp;
      PreviewKeyDown += GUI_Ereignis_DrawPanel_PreviewKeyDown;
      Resize += Form1_Resize;
      contextMenuComponent.ResumeLayout(false);
      SplitterPanelH.ResumeLayout(false);
      SplitterPanelV.ResumeLayout(false);
      panelCorner.ResumeLayout(false);
      panelCorner.PerformLayout();
      toolStripDividerCorner.ResumeLayout(false);
      toolStripDividerCorner.PerformLayout();
      panelPageList.ResumeLayout(false);
      DidaTreeViewPanel.ResumeLayout(false);
      DidaTreeViewPanel.PerformLayout();
      contextMenuStripLine.ResumeLayout(false);
      contextMenuStripConnector.ResumeLayout(false);
      ResumeLayout(false);
    }
  }

}
