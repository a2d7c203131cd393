using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.IO.Compression;
using System.Timers;
using System.Messaging;
using System.Management;
using System.Runtime.InteropServices;
using GalriVia;
using Microsoft.Win32;
using FunctionDiagramGUI;
using ManageDataBase;
using FTUpdateDLL;

// FluidDraw P5 MS-DotNet Demo
using System.Windows.Forms;
namespace EvviVan
{
  public partial class ApplicationWindow : Form
  {
    #region From dim_modes.ts
    /// <summary>
    /// Plain title shown for the full product; the window caption code chooses between this and the
    /// demo title.
    /// </summary>
    public const string ApplicationTitle = "FluidDraw";
    /// <summary>
    /// Title used instead of ApplicationTitle when the program runs as the demo.
    /// </summary>
    public const string DemoTitle = "FluidDraw Demo";
    #endregion


    #region From reg_opt.ts

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripFileEditX = "ToolStripFileEditX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripFileEditY = "ToolStripFileEditY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringtoolStripAlignTransformX = "toolStripAlignTransformX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringtoolStripAlignTransformY = "toolStripAlignTransformY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripViewX = "ToolStripViewX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripViewY = "ToolStripViewY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripHelpX = "ToolStripHelpX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripHelpY = "ToolStripHelpY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDrawX = "ToolStripDrawX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDrawY = "ToolStripDrawY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripPenBrushX = "ToolStripPenBrushX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripPenBrushY = "ToolStripPenBrushY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripSimulateX = "ToolStripSimulateX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripSimulateY = "ToolStripSimulateY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDiagnosisX = "ToolStripDiagnosisX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDiagnosisY = "ToolStripDiagnosisY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripSnapX = "ToolStripSnapX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripSnapY = "ToolStripSnapY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripLayerX = "ToolStripLayerX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripLayerY = "ToolStripLayerY";

    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDimensionX = "ToolStripDimensionX";
    //! @brief This string describes the tool strip position.
    internal const string RegStringToolStripDimensionY = "ToolStripDimensionY";

    //! @brief This string describes the automatic updates flag.
    internal const string RegStringAutomaticUpdates = "AutomaticUpdates"; //!< Name for Registry Entry
    //! @brief This string describes the EnableAddOns flag.
    internal const string RegStringEnableAddOns = "EnableAddOns"; //!< Name for Registry Entry
    //! @brief This string describes the maximum number of unplaced objects for import.
    internal const string RegStringUnplacedObjects = "UnplacedObjects";//!< Name for Registry Entry
    //! @brief This string describes the flag to set the TypeAttrib as identcode.
    internal const string RegStringSetTypeAttribAsIdentCode = "SetTypeAttribAsIdentCode";//!< Name for Registry Entry
    //! @brief This string describes if the drawing frame editor, shall be used for; frames without a layout.
    internal const string RegStringDrawingFrameEditor = "DrawingFrameEditor"; //!< Name for Registry Entry
    //! @brief This string describes flag to set export links as pdf links.
    internal const string RegStringExportPDFLinks = "ExportPDFLinks";
    //! @brief This string describes if path has to set into the registry.
    internal const string RegStringForceFolderLocations = "ForceFolderLocations";
    //! @brief This string describes the DesignationFormatStringFluidic option.
    internal const string RegStringDesignationFormatStringFluidic = "DesignationFormatStringFluidic"; //!< Name for Registry Entry
    //! @brief This string describes the DesignationFormatStringElectric option.
    internal const string RegStringDesignationFormatStringElectric = "DesignationFormatStringElectric"; //!< Name for Registry Entry
    //! @brief This string describes the DesignationFormatStringUserDefined option.
    internal const string RegStringDesignationFormatStringUserDefined = "DesignationFormatStringUserDefined"; //!< Name for Registry Entry
    //! @brief This string describes the AutoDesignationEnumeration option.
    internal const string RegStringAutoDesignationEnumeration = "AutoDesignationEnumeration"; //!< Name for Registry Entry
    //! @brief This string describes the AutoDesignationConsiderProject option.
    internal const string RegStringAutoDesignationConsiderProject = "AutoDesignationConsiderProject"; //!< Name for Registry Entry
    //! @brief This string describes the ReferenceFormatString option (theoretical target format string).
    internal const string RegStringReferenceFormatString = "ReferenceFormatString"; //!< Name for Registry Entry
    //! @brief This string describes the ReferenceSuppressInherited option (suppress inherited).
    internal const string RegStringReferenceSuppressInherited = "ReferenceSuppressInherited"; //!< Name for Registry Entry
    //! @brief This string describes FrameFluidicDesignationText option.
    internal const string RegStringFrameFluidicDesignationText = "FrameFluidicDesignationText"; //!< Name for Registry Entry
    //! @brief This string describes FrameElectricDesignationText option.
    internal const string RegStringFrameElectricDesignationText = "FrameElectricDesignationText"; //!< Name for Registry Entry
    //! @brief This string describes FrameUserDefinedDesignationText option.
    internal const string RegStringFrameUserDefinedDesignationText = "FrameUserDefinedDesignationText"; //!< Name for Registry Entry
    //! @brief This string describes FrameDesignationText option.
    internal const string RegStringFrameDesignationText = "FrameDesignationText"; //!< Name for Registry Entry

    //! @brief This string describes the circuit program language file name.
    internal const string RegStringLanguageProgram = "LanguageProgram";//!< Name for Registry Entry
    //! @brief This string describes the parts list language file name.
    internal const string RegStringLanguagePartsList = "LanguagePartsList";
    //! @brief This string describes the product catalogue language file name.
    internal const string RegStringLanguageProductCatalogue = "LanguageProductCatalogue";
    //! @brief This string describes the user defined language file name.
    internal const string RegStringLanguageCustom = "LanguageCustom";
    //! @brief This string describes the custom TranslationTable file name.
    internal const string RegStringTranslationTable = "TranslationTable";
    //! @brief This string describes the user defined DataBase file name.
    internal const string RegStringDataBase = "DataBase";

    //! @brief This string describes the rendering mode (DC optimized-true, others optimized-false).
    internal const string RegStringRenderMode = "RenderMode";//!< Name for Registry Entry
    //! @brief This string describes if the rulers shall be shown.
    internal const string RegStringShowRulers = "ShowRulers";
    //! @brief This string describes if the page dividers shall be shown.
    internal const string RegStringShowPageSplitters = "ShowPageSplitters";
    //! @brief This string describes if the connector snaps shall be shown.
    internal const string RegStringShowConnectorSnap = "ShowConnectorSnap";
    //! @brief This string describes the paste stick to mouse.
    internal const string RegStringPasteStickToMouse = "PasteStickToMouse";
    //! @brief This string describes if component tooltips shall be shown.
    internal const string RegStringShowComponentTooltip = "ShowComponentTooltip";
    //! @brief This string describes the smart text movement.
    internal const string RegStringSmartTextMove = "SmartTextMove";
    //! @brief This string describes the connector text movement protection.
    internal const string RegStringProtectConnectorTexts = "ProtectConnectorTexts";
    //! @brief This string describes the auto reload mode of the current file.
    internal const string RegStringAutoReloadFile = "AutoReloadFile";
    //! @brief This string describes the line direction mode.
    internal const string RegStringAutoLineDirection = "AutoLineDirection";
    //! @brief This string describes the compatibility of valve actuation positions to old pict4.
    internal const string RegStringValveActPosCompat = "ValveActPosCompat";
    //! @brief This string describes the screen resolution in dots per inch with which the parts are displayed.
    internal const string RegStringScreenResolution = "ScreenResolution";
    //! @brief This string describes the minimum size allowed when scaling images.
    internal const string RegStringAutoScaleMinSize = "AutoScaleMinSize";
    //! @brief This string describes the AutoScaleMode.
    internal const string RegStringAutoScaleMode = "AutoScaleMode";
    //! @brief This string describes if the application closes all text boxes with 'Enter' key.
    internal const string RegStringCloseTextboxOnEnter = "CloseTextboxOnEnter";

    //! @brief This string describes the 'ItemSearch' control (item box) bounds.
    internal const string RegStringIDC = "IDC";
    //! @brief This string describes the ExpertMode (detailed user advice).
    internal const string RegStringExpertMode = "ExpertMode";
    //! @brief This string describes if sound is enabled.
    internal const string RegStringEnableSound = "EnableSound";
    //! @brief This string describes the SoundBuzzer wav file.
    internal const string RegStringSoundBuzzer = "SoundBuzzer";
    //! @brief This string describes the SoundCylinder wav file.
    internal const string RegStringSoundCylinder = "SoundCylinder";
    //! @brief This string describes the SoundRelay wav file.
    internal const string RegStringSoundRelay = "SoundRelay";
    //! @brief This string describes the SoundSwitch wav file.
    internal const string RegStringSoundSwitch = "SoundSwitch";
    //! @brief This string describes the SoundValve wav file.
    internal const string RegStringSoundValve = "SoundValve";

    //! @brief This string describes the EnableDDEConnection flag.
    internal const string RegStringEnableDDEConnection = "EnableDDEConnection";
    //! @brief This string describes DDE server name.
    internal const string RegStringDDEServerName = "DDEServerName";

    //! @brief This string describes if the page borders shall be shown.
    internal const string RegStringShowPageBorders = "ShowPageBorders";
    //! @brief This string describes the snap to grid.
    internal const string RegStringSnapToGrid = "SnapToGrid";
    //! @brief This string describes the grid width when snap to grid is enabled.
    internal const string RegStringGridWidth = "GridWidth";
    //! @brief This string describes if the grid shall be shown.
    internal const string RegStringShowGrid = "ShowGrid";
    //! @brief This string describes the grid style.
    internal const string RegStringGridStyle = "GridStyle";
    //! @brief This string describes the grid unit.
    internal const string RegStringGridUnit = "GridUnit";
    //! @brief This string describes the snap to end-point feature.
    internal const string RegStringSnapToEndPoint = "SnapToEndPoint";
    //! @brief This string describes the snap to mid-point feature.
    internal const string RegStringSnapToMidPoint = "SnapToMidPoint";
    //! @brief This string describes the snap to center-point feature.
    internal const string RegStringSnapToCenter = "SnapToCenter";
    //! @brief This string describes the snap to intersection-point feature.
    internal const string RegStringSnapToIntersection = "SnapToIntersection";
    //! @brief This string describes the snap to connector-point feature.
    internal const string RegStringSnapToConnector = "SnapToConnector";

    //! @brief This string describes the user preferred circuits folder.
    internal const string RegStringFolderLocationCircuits = "FolderLocationCircuits";
    //! @brief This string describes the user preferred projects folder.
    internal const string RegStringFolderLocationProjects = "FolderLocationProjects";
    //! @brief This string describes the user preferred libraries folder.
    internal const string RegStringFolderLocationLibraries = "FolderLocationLibraries";
    //! @brief This string describes the user preferred drawing frames folder.
    internal const string RegStringFolderLocationDrawingFrames = "FolderLocationDrawingFrames";
    //! @brief This string describes the user preferred lists and tables folder.
    internal const string RegStringFolderLocationListsAndTables = "FolderLocationListsAndTables";
    //! @brief This string describes the user preferred custom product catalog folder.
    internal const string RegStringFolderLocationCustomDataBases = "FolderLocationCustomDataBases";
    //! @brief This string describes the user preferred custom translation tables folder.
    internal const string RegStringFolderLocationCustomTranslationTables = "FolderLocationCustomTranslationTables";
    //! @brief This string describes the user preferred presentations folder.
    internal const string RegStringFolderLocationPresentations = "FolderLocationPresentations";
    //! @brief This string describes the user preferred DIDA files folder.
    internal const string RegStringFolderLocationDida = "FolderLocationDida";

    //! @brief This string describes the compress files flag.
    internal const string RegStringCompressFiles = "CompressFiles";
    //! @brief This string describes if the application creates a backup file.
    internal const string RegStringCreateBackupFiles = "CreateBackupFiles";
    //! @brief This string describes if the application creates a lock file.
    internal const string RegStringWriteLockFiles = "WriteLockFiles";
    //! @brief This string describes if new projects always shall be saved in singe file mode.
    internal const string RegStringSaveNewProjectAsSingleFile = "SaveNewProjectAsSingleFile";
    //! @brief This string describes if new projects placed in a project folder.
    internal const string RegStringCreateFolderForNewProjects = "CreateFolderForNewProjects";
    //! @brief This string describes the InheritFromGlobalOptions flag.
    internal const string RegStringInheritFromGlobalOptions = "InheritFromGlobalOptions";
    //! @brief This string describes the ProductSubSet.
    internal const string RegStringProductSubSet = "ProductSubSet";
    //! @brief This string describes the online services flag.
    internal const string RegStringEnableZalleviaOnlineServices = "EnableZalleviaOnlineServices";
    //! @brief This string describes if the special printer properties dialog shall be displayed.
    internal const string RegStringSpecialPrinterPropsDialog = "SpecialPrinterPropsDialog"; //!< Name for Registry Entry

    //! @brief This string describes the maximized state of the main window.
    internal const string RegStringWindowMaximized = "WindowMaximized";
    //! @brief This string describes the main window position.
    internal const string RegStringWindowX = "WindowX";
    //! @brief This string describes the main window position.
    internal const string RegStringWindowY = "WindowY";
    //! @brief This string describes the main window size.
    internal const string RegStringWindowWidth = "WindowWidth";
    //! @brief This string describes the main window size.
    internal const string RegStringWindowHeight = "WindowHeight";
    //! @brief This string describes the fuzzy search flag.
    internal const string RegStringFuzzySearch = "FuzzySearch";
    //! @brief This string describes the insert box search column.
    internal const string RegStringInsertBoxSearchColmn = "InsertBoxSearchColmn";
    //! @brief This string describes the maximized state of the insert box.
    internal const string RegStringInsertBoxMaximized = "InsertBoxMaximized";
    //! @brief This string describes the insert box position.
    internal const string RegStringInsertBoxX = "InsertBoxX";
    //! @brief This string describes the insert box position.
    internal const string RegStringInsertBoxY = "InsertBoxY";
    //! @brief This string describes the insert box size.
    internal const string RegStringInsertBoxWidth = "InsertBoxWidth";
    //! @brief This string describes the insert box size.
    internal const string RegStringInsertBoxHeight = "InsertBoxHeight";
    //! @brief This string describes the insert box list column headers.
    internal const string RegStringInsertBoxListColumnHeader = "InsertBoxListColumnHeader";
    //! @brief This string describes the insert box list column widths.
    internal const string RegStringInsertBoxListColumnWidth = "InsertBoxListColumnWidth";
    //! @brief This string describes the insert box list column order.
    internal const string RegStringInsertBoxListColumnIndex = "InsertBoxListColumnIndex";
    //! @brief This string describes the insert box selection column headers.
    internal const string RegStringInsertBoxSelectionColumnHeader = "InsertBoxSelectionColumnHeader";
    //! @brief This string describes the insert box selection column widths.
    internal const string RegStringInsertBoxSelectionColumnWidth = "InsertBoxSelectionColumnWidth";
    //! @brief This string describes the insert box selection column order.
    internal const string RegStringInsertBoxSelectionColumnIndex = "InsertBoxSelectionColumnIndex";
    //! @brief This string describes the maximized state of the shopping basket.
    internal const string RegStringInsertBoxShoppingBasketMaximized = "InsertBoxShoppingBasketMaximized";
    //! @brief This string describes the shopping basket position.
    internal const string RegStringInsertBoxShoppingBasketX = "InsertBoxShoppingBasketX";
    //! @brief This string describes the shopping basket position.
    internal const string RegStringInsertBoxShoppingBasketY = "InsertBoxShoppingBasketY";
    //! @brief This string describes the shopping basket size.
    internal const string RegStringInsertBoxShoppingBasketWidth = "InsertBoxShoppingBasketWidth";
    //! @brief This string describes the shopping basket size.
    internal const string RegStringInsertBoxShoppingBasketHeight = "InsertBoxShoppingBasketHeight";
    //! @brief This string describes the shopping basket column headers.
    internal const string RegStringInsertBoxShoppingBasketColumnHeader = "InsertBoxShoppingBasketColumnHeader";
    //! @brief This string describes the shopping basket column widths.
    internal const string RegStringInsertBoxShoppingBasketColumnWidth = "InsertBoxShoppingBasketColumnWidth";
    //! @brief This string describes the shopping basket column order.
    internal const string RegStringInsertBoxShoppingBasketColumnIndex = "InsertBoxShoppingBasketColumnIndex";
    //! @brief This string describes the maximized state of the search box.
    internal const string RegStringSearchBoxMaximized = "SearchBoxMaximized";
    //! @brief This string describes the search box position.
    internal const string RegStringSearchBoxX = "SearchBoxX";
    //! @brief This string describes the search box position.
    internal const string RegStringSearchBoxY = "SearchBoxY";
    //! @brief This string describes the search box size.
    internal const string RegStringSearchBoxWidth = "SearchBoxWidth";
    //! @brief This string describes the search box size.
    internal const string RegStringSearchBoxHeight = "SearchBoxHeight";
    //! @brief This string describes the component library position.
    internal const string RegStringComponentLibraryX = "ComponentLibraryX";
    //! @brief This string describes the component library position.
    internal const string RegStringComponentLibraryY = "ComponentLibraryY";
    //! @brief This string describes the component library size.
    internal const string RegStringComponentLibraryWidth = "ComponentLibraryWidth";
    //! @brief This string describes the component library size.
    internal const string RegStringComponentLibraryHeight = "ComponentLibraryHeight";
    //! @brief This string describes if the component library stays on top.
    internal const string RegStringComponentLibraryTopMost = "ComponentLibraryTopMost";
    //! @brief This string describes the component library dock state.
    internal const string RegStringComponentLibraryDock = "ComponentLibraryDock";
    //! @brief This string describes the component library symbol size.
    internal const string RegStringComponentLibrarySymbolSize = "ComponentLibrarySymbolSize";
    //! @brief This string describes the project tree position.
    internal const string RegStringProjectTreeX = "ProjectTreeX";
    //! @brief This string describes the project tree position.
    internal const string RegStringProjectTreeY = "ProjectTreeY";
    //! @brief This string describes the project tree size.
    internal const string RegStringProjectTreeWidth = "ProjectTreeWidth";
    //! @brief This string describes the project tree size.
    internal const string RegStringProjectTreeHeight = "ProjectTreeHeight";
    //! @brief This string describes the project tree dock state.
    internal const string RegStringProjectTreeDock = "ProjectTreeDock";
    //! @brief This string describes the left dock width.
    internal const string RegStringLeftDockWidth = "LeftDockWidth";
    //! @brief This string describes the right dock width.
    internal const string RegStringRightDockWidth = "RightDockWidth";
    //! @brief This string describes the active tab of the left dock.
    internal const string RegStringLeftDockActiveTab = "LeftDockActiveTab";
    //! @brief This string describes the active tab of the right dock.
    internal const string RegStringRightDockActiveTab = "RightDockActiveTab";
    //! @brief This string describes the auto insert type string.
    internal const string RegStringAutoInsertTypeString = "AutoInsertTypeString";
    //! @brief This string describes if the mouse wheel direction is reversed.
    internal const string RegStringReverseMouseWheelDirection = "ReverseMouseWheelDirection";
    //! @brief This string describes if the case of link labels is ignored.
    internal const string RegStringIgnoreLinkLabelCase = "IgnoreLinkLabelCase";
    //! @brief This string describes the auto insert font size.
    internal const string RegStringAutoInsertFontSize = "AutoInsertFontSize";
    //! @brief This string describes the maximum number of auto inserted objects.
    internal const string RegStringAutoInsertMaxCount = "AutoInsertMaxCount";
    //! @brief This string describes if the own symbol is inserted instead of the catalog symbol.
    internal const string RegStringInsertFluidDrawSymbolInsteadOfCatalogSymbol = "InsertFluidDrawSymbolInsteadOfCatalogSymbol";
    //! @brief This string describes the auto insert attribute.
    internal const string RegStringAutoInsertAttribute = "AutoInsertAttribute";

    //! @brief This string describes the printer page margin left.
    internal const string RegStringPrinterMarginLeft = "PrinterMarginLeft";  //!< Name for Registry Entry
    //! @brief This string describes the printer page margin top.
    internal const string RegStringPrinterMarginTop = "PrinterMarginTop"; //!< Name for Registry Entry
    //! @brief This string describes the printer page margin right.
    internal const string RegStringPrinterMarginRight = "PrinterMarginRight"; //!< Name for Registry Entry
    //! @brief This string describes the printer page margin bottom.
    internal const string RegStringPrinterMarginBottom = "PrinterMarginBottom"; //!< Name for Registry Entry

    //! @brief This string describes if a header , listing columns , shall be exported.
    internal const string RegStringPartsListExportHeader = "PartsListExportHeader";//!< Name for Registry Entry
    //! @brief This string describes if quotation marks shall be used for listing export.
    internal const string RegStringPartsListExportQuotation = "PartsListExportQuotation";//!< Name for Registry Entry
    //! @brief This string describes the csv export, delimiter string.
    internal const string RegStringPartsListExportDelimiter = "PartsListExportDelimiter";//!< Name for Registry Entry

    //! @brief This string describes if the unit shall be shown.
    internal const string RegStringShowDimensionUnit = "ShowDimensionUnit";
    //! @brief This string describes, if dimension move is active, new dimensions are added automatically.
    internal const string RegStringAutoDimensioning = "AutoDimensioning";
    //! @brief This string describes the dimension unit.
    internal const string RegStringDimensionUnit = "DimensionUnit";
    //! @brief This string describes the number of decimals for the dimension text.
    internal const string RegStringDimensionDecimals = "DimensionDecimals";
    //! @brief This string describes the default dimension layer number.
    internal const string RegStringDimensionDefaultLayer = "DimensionDefaultLayer";
    //! @brief This string describes the dimension font size to calculate the space a text use.
    internal const string RegStringDimensionFontSize = "DimensionFontSize";
    //! @brief This string describes the dimension scale.
    internal const string RegStringDimensionScale = "DimensionScale";

    //! @brief This string describes the strict connections.
    internal const string RegStringStrictConnections = "StrictConnections";
    //! @brief This string describes the auto connect mode.
    internal const string RegStringEnableAutoConnect = "EnableAutoConnect";
    //! @brief This string describes the auto connect mode for pneumatic.
    internal const string RegStringAutoConnectPneumaticHorizontal = "AutoConnectPneumaticHorizontal";
    //! @brief This string describes the auto connect mode for pneumatic.
    internal const string RegStringAutoConnectPneumaticVertical = "AutoConnectPneumaticVertical";
    //! @brief This string describes the auto connect mode for electric.
    internal const string RegStringAutoConnectElectricHorizontal = "AutoConnectElectricHorizontal";
    //! @brief This string describes the auto connect mode for electric.
    internal const string RegStringAutoConnectElectricVertical = "AutoConnectElectricVertical";
    //! @brief This string describes the auto connect mode for hydraulic.
    internal const string RegStringAutoConnectHydraulicHorizontal = "AutoConnectHydraulicHorizontal";
    //! @brief This string describes the auto connect mode for hydraulic.
    internal const string RegStringAutoConnectHydraulicVertical = "AutoConnectHydraulicVertical";
    //! @brief This string describes the auto connect mode for digital.
    internal const string RegStringAutoConnectDigitalHorizontal = "AutoConnectDigitalHorizontal";
    //! @brief This string describes the auto connect mode for digital.
    internal const string RegStringAutoConnectDigitalVertical = "AutoConnectDigitalVertical";
    //! @brief This string describes the auto connect mode for grafcet.
    internal const string RegStringAutoConnectGrafcetHorizontal = "AutoConnectGrafcetHorizontal";
    //! @brief This string describes the auto connect mode for grafcet.
    internal const string RegStringAutoConnectGrafcetVertical = "AutoConnectGrafcetVertical";

    //! @brief This string describes the component ID font size.
    internal const string RegStringComponentIDFontSize = "ComponentIDFontSize";
    //! @brief This string describes the line ID font size.
    internal const string RegStringLineIDFontSize = "LineIDFontSize";
    //! @brief This string describes the connector ID font size.
    internal const string RegStringConnectorIDFontSize = "ConnectorIDFontSize";
    //! @brief This string describes the terminal ID font size.
    internal const string RegStringTerminalIDFontSize = "TerminalIDFontSize";
    //! @brief This string describes the default text font size.
    internal const string RegStringDefaultTextFontSize = "DefaultTextFontSize";
    //! @brief This string describes the cross reference / contact image font size.
    internal const string RegStringCrossReferenceFontSize = "CrossReferenceFontSize";
    //! @brief This string describes the parts list table font size.
    internal const string RegStringPartsListFontSize = "PartsListFontSize";
    //! @brief This string describes the terminal assignment diagram font size.
    internal const string RegStringTerminalAssignmentDiagFontSize = "TerminalAssignmentDiagFontSize";
    //! @brief This string describes the cable map font size.
    internal const string RegStringCableMapFontSize = "CableMapFontSize";
    //! @brief This string describes the cable list table font size.
    internal const string RegStringCableListFontSize = "CableListFontSize";
    //! @brief This string describes the tube list table font size.
    internal const string RegStringTubeListFontSize = "TubeListFontSize";
    //! @brief This string describes the wiring list table font size.
    internal const string RegStringWiringListFontSize = "WiringListFontSize";
    //! @brief This string describes the contact image font size.
    internal const string RegStringContactImageFontSize = "ContactImageFontSize";

    //! @brief This string describes if the software has to check the background and fit the circuit.
    internal const string RegStringEnableBackgroundCheck = "EnableBackgroundCheck";
    //! @brief This string describes the file name below the LRU registry key.
    internal const string RegStringFileName = "FileName";
    //! @brief This string describes the folder below the LRU registry key.
    internal const string RegStringFolder = "Folder";
    //! @brief This string describes the selected tab.
    internal const string RegStringSelectedTab = "SelectedTab";
    //! @brief This string describes the ShowAllSymbols flag.
    internal const string RegStringShowAllSymbols = "ShowAllSymbols";
    //! @brief This string describes the project path below the LRU registry key.
    internal const string RegStringProject = "Project";
    //! @brief This string describes the window path below the LRU registry key.
    internal const string RegStringWindow = "Window";

    //! @brief This string describes the WPLAN 95 help path value.
    internal const string RegStringServerPath = "ServerPath";
    //! @brief This string describes the log file below the root registry key.
    internal const string RegStringLogFile = "LogFile";
    //! @brief This string describes the file path below the LRU registry key.
    internal const string RegStringFile = "File";
    //! @brief This string describes the zoom key below the LRU registry key.
    internal const string RegStringZoomKey = "ZoomKey";

    //! @brief This string describes if symbol folders shall be created for component libraries.
    internal const string RegStringCreateSymbolFolder = "CreateSymbolFolder";
    //! @brief This string describes the possibility to defiine connectors for library components.
    internal const string RegStringEnableDefineConnectors = "EnableDefineConnectors";
    //! @brief This string describes if the designation of internal library connectors shall be used.
    internal const string RegStringShowInternalConnectorDesignation = "ShowInternalConnectorDesignation";

    //! @brief This string describes the root registry entry.
    internal const string RegKeyRoot = "SOFTWARE\\Zallevia\\FluidDraw";

    //! @brief This string describes the maximized mode of open files.
    internal const string RegStringOpenFilesMaximized = "OpenFilesMaximized";
    //! @brief This string describes the LRU registry path.
    internal const string RegKeyLRU = RegKeyRoot + "\\LRU";
    //! @brief This string describes the LRU registry path.
    internal const string RegKeyLRUPrj = RegKeyRoot + "\\LRUPRJ";
    //! @brief This string describes the open passed file location path.
    internal const string RegKeyOpenPassedFiles = RegKeyRoot + "\\Open";
    //! @brief This string describes the default option key.
    internal const string RegKeyOptions = RegKeyRoot + "\\Settings\\Default";
    //! @brief This string describes the StartUp option key.
    internal const string RegKeyStartUp = RegKeyRoot + "\\Settings\\StartUp";
    //! @brief This string describes the professional option key.
    internal const string RegKeyOptionsProf = RegKeyRoot + "\\Settings\\Professional";
    //! @brief This string describes the component library option key.
    internal const string RegKeyCompLib = RegKeyRoot + "\\Settings\\ComponentLibrary";
    //! @brief This string describes the data base option key.
    internal const string RegKeyDataBase = RegKeyRoot + "\\Settings\\DataBase";
    //! @brief This string describes the export option key.
    internal const string RegKeyExport = RegKeyRoot + "\\Settings\\Export";
    //! @brief This string describes the import option key.
    internal const string RegKeyImport = RegKeyRoot + "\\Settings\\Import";
    //! @brief This string describes the text replacement option key.
    internal const string RegKeyTextReplacement = RegKeyRoot + "\\Settings\\TextReplacement";
    //! @brief This string contains the registry recover path.
    internal const string RegKeyRecover = RegKeyRoot + "\\Recover";

    //! @brief This string describes the online activation registry path.
    internal const string RegKeyOnlineActivation = "SOFTWARE\\Zallevia AG & Co. KG\\FLUIDDRAWP5";

    //! @brief This string describes section tabs.
    internal const string SubKeyTab = "Tab";
    //! @brief This string describes section db.
    internal const string SubKeyDb = "Db";
    //! @brief This string describes section trans.
    internal const string SubKeyTrans = "Trans";
    //! @brief This string describes the section folder expansion state.
    internal const string SubKeyExpanded = "Folders\\Expanded";

    //! @brief This string contains the user preferred window layout registry path.
    internal const string RegKeyWindowLayout = RegKeyRoot + "\\Settings\\WindowLayout";

    //! @brief This string contains the custom user option registry path.
    internal const string RegKeyCustomOptions = RegKeyRoot + "\\Settings\\Custom";

    //! @brief This string contains the WibuCodeMeter server registry path.
    internal const string RegKeyWibuServer = RegKeyRoot + "\\WibuCodeMeter";

    //! @brief This string contains the vendor settings registry path.
    internal const string RegKeyZallevia = RegKeyRoot + "\\Settings\\Zallevia";

    #endregion



    #region Update via Internet

    /// <summary>
    /// Base address of the update information script; the templates below extend this same path
    /// with a query string.
    /// </summary>
    internal const string ASUpdateCGIURL =
      "http://update.example/f_draw/update5/get_fluiddraw5_update_info.pl";

    /// <summary>
    /// Argument line for the Windows Installer, filled with string.Format; {0} is the package path
    /// and is quoted so a path with spaces stays one argument. /i installs, /qb shows only the
    /// basic progress UI, and REINSTALL=ALL with REINSTALLMODE=vamus reinstalls every feature and
    /// overwrites files and registry values. LAUNCH=1 is passed on to the package as a property.
    /// </summary>
    internal const string CallMSIUpdate =
      "/i \"{0}\" /qb REINSTALL=ALL REINSTALLMODE=vamus LAUNCH=1";

    internal const string ASUpdateURLTemplateHU =
      "http://update.example/f_draw/update5/get_fluiddraw5_update_info.pl?lang=%LANG%" +
      "&prod=H&version={0}.{1}.{2}.{3}&ct=%CT%&hc=%HC%&pi=%PI%&timestamp={4}";

    /// <summary>
    /// Same query as ASUpdateURLTemplateHU except for prod=P; keep both in step when a parameter is
    /// added.
    /// </summary>
    internal const string ASUpdateURLTemplate =
      "http://update.example/f_draw/update5/get_fluiddraw5_update_info.pl?lang=%LANG%" +
      "&prod=P&version={0}.{1}.{2}.{3}&ct=%CT%&hc=%HC%&pi=%PI%&timestamp={4}";

    /// <summary>
    /// Layout of the server reply with eight fields, {0} to {7}. Each separator is '[', a real
    /// carriage return and line feed, then ']', because the C# escapes inside the brackets are
    /// resolved at compile time. A parser that splits the reply must use this exact four-character
    /// sequence.
    /// </summary>
    internal const string ASUpdateReturnTemplate =
      "{0}[\r\n]{1}[\r\n]{2}[\r\n]{3}[\r\n]{4}[\r\n]{5}[\r\n]{6}[\r\n]{7}";

    #endregion


    #region Constants for DIDA generation

    //! @brief This number describes the maximum number of LRU list items.
    internal const int MaxLRUItems = 10;
    //! @brief This number describes the maximum number of open passed file names to remember.
    internal const int MaxOpenPassedFilesItems = 64;
    //! @brief This number describes the maximum size of a tool tip menu preview.
    internal const int ToolTipMenuPreviewSize = 160;

    #endregion

    //! @brief This number describes the default point size.
    internal const double DefaultPointSize = 12d;
    //! @brief This flag describes if debug output is enabled.
    private const bool EnableDebugOutput = false;
    //! @brief This string describes the path of the private message queue.
    private const string MessageQueuePath = ".\\private$\\FLUIDDRAW";


    #region Member Variables

    //! @brief This number describes the invalidate state.
    internal int InvalidateState = 0;


    //! @brief This array describes the FluidDraw Symbols.
    public System.Collections.Generic.Dictionary<string, GalriVia._c1a0_> FTSymbolSpecs = null;

    //! @brief specifies the main language which specifies the structure of the application.
    public TelriBex.FluidDrawIDCGBL FluidDrawIDC = null;

    //! @brief This member stores the popup menu for LRU selection.
    private ToolStripMenuItem recentProjectMenuItem;
    //! @brief This member stores the popup menu for LRU selection.
    private ToolStripMenuItem recentFileMenuItem;
    //! @brief This member stores the popup menu for LRU selection.
    private ToolStripMenuItem recentFolderMenuItem;
    //! @brief This member stores the popup menu for LRU selection.
    private ToolStripMenuItem recentRepairKitProjectMenuItem;

    //! @brief This member stores the size and position of tool strip "FileOperationToolStrip".
    private Panel FileOperationToolStripPanel;

    //! @brief This member stores, if active window shall be adressed by menu commands.
    public bool AddressActiveWindow;

    /// <summary>
    /// Project held apart from the open projects and set by code outside this declaration; it is
    /// null until then.
    /// </summary>
    private GalriVia.FTProject TempProject;
    //! @brief This member stores the last valid project directory.
    private string LastValidProjectDirectory;

    //! @brief This member stores the updater.
    private FTUpdateDLL.FTUpdater Updater = null;







    //! @brief This member stores the max file size for fast selection evaluation.
    private long MaxFastSelectionFileSize;

    //! @brief This member stores if connector snaps shall be shown.
    private bool ShowConnectorSnaps;

    //! @brief This member stores the maximized flag.
    private bool IsMaximized;


    /// <summary>
    /// Project tree box docked in the main window; it is null until created.
    /// </summary>
    private ProjectWindow prj_wnd;

    /// <summary>
    /// Object browser window; it is null until created.
    /// </summary>
    private ObjectBrowserWindow obj_wnd;

    //! @brief This member stores the 3D navigation window.
    public int Window3DOpen;

    //! @brief This member stores if the Window3D is used to show a virtual reality version.
    public bool is3DRealityMode;

    //! @brief This member stores if the leftDock is open.
    public bool leftDockIsOpen;
    //! @brief This member stores if the rightDock is open.
    public bool rightDockIsOpen;

    /// <summary>
    /// Pin state shared by both docks, in addition to the open flags of each side.
    /// </summary>
    public bool dockIsPinned;


    //! @brief This member stores if the demo save dialogs are shown.
    public bool IsDemoDialogActive;
    //! @brief This member stores if the component library is searched in the file system.
    public bool IsComponentLibSearchedInFS;
    //! @brief This member stores if the important message shall read pictures completely.
    public bool IsImportantMessageReadPicturesCompletely;
    /// <summary>
    /// Set while the window is closing, so that handlers running during shutdown can tell that a
    /// close is underway.
    /// </summary>
    private bool ClosePending;
    //! @brief This member stores if the undo button is active.
    public bool UndoEnabled;
    //! @brief This member stores if the redo button is active.
    public bool RedoEnabled;
    /// <summary>
    /// Marks a requested render that has not run yet, so that repeated requests are merged into
    /// one.
    /// </summary>
    private bool RenderPending;

    //! @brief This member stores vital tools strips of the component library.
    private ToolStrip[] CompLibToolStrips;



    //! @brief This member stores the window layout.
    public WindowLayout WindowLayoutDef;

    //! @brief This member stores the user defined options.
    public string[] CustomOptionArray;

    /// <summary>
    /// Collects graphics updates that were requested while they could not run; false means none is
    /// waiting.
    /// </summary>
    private bool GfxUpdatesPending = false;

    //! @brief This member stores the job running flag.
    private int JobRunningCounter = 0;

    //! @brief This member stores the data base load dialog class.
    private System.ComponentModel.BackgroundWorker DataBaseLoadDlg;
    //! @brief This member stores the component library load dialog class.
    private System.ComponentModel.BackgroundWorker ComponentLibraryLoadDlg;
    //! @brief This member stores the component library import class.
    private System.ComponentModel.BackgroundWorker ComponentLibraryImportDlg;
    //! @brief This member stores the project snapshot load dialog class.
    private System.ComponentModel.BackgroundWorker ProjectSnapshotLoadDlg;
    //! @brief This member stores the project snapshot reset dialog class.
    private System.ComponentModel.BackgroundWorker ProjectSnapshotResetDlg;
    //! @brief This member stores the project load dialog class.
    private System.ComponentModel.BackgroundWorker ProjectLoadDlg;
    //! @brief This member stores the technical library load dialog class.
    private System.ComponentModel.BackgroundWorker TecLibraryLoadDlg;

    //! @brief This member stores the x scroll pos.
    private int ScrollPosX = 0;
    //! @brief This member stores the y scroll pos.
    private int ScrollPosY = 0;

    /// <summary>
    /// Set while mouse wheel scrolling is in progress.
    /// </summary>
    private bool MouseWheelActive;
    /// <summary>
    /// Tick count of the last wheel event, for timing against later events; it is 0 before the
    /// first event.
    /// </summary>
    private long LastMouseWheelTicks;
    /// <summary>
    /// Tick count of the last update, used together with LastMouseWheelTicks for timing; it is 0
    /// until the first update.
    /// </summary>
    private long LastUpdateTicks;

    /// <summary>
    /// Always three entries, so valid indexes are 0 to 2. The elements start as default values
    /// until each license is read.
    /// </summary>
    public GalriVia.FTLicense.LicenseInfo[] LicenseInfos = new GalriVia.FTLicense.LicenseInfo[3];

    /// <summary>
    /// License information read from the dongle; it is null until read, and its length is not fixed
    /// here.
    /// </summary>
    private GalriVia.FTLicense.LicenseInfo[] DongleLicenseInfos;

    /// <summary>
    /// Text for each license model, for display; it is null until filled.
    /// </summary>
    public string[] LicenseModelStrings;

    //! @brief This member stores the RLA server.
    private RLA RLA20Obj = null;
    //! @brief This member stores the RLA server.
    private RLA RLA21Obj = null;
    //! @brief This member stores the RLA server.
    private RLA FBLib4Obj = null;

    #region AS0023

    /// <summary>
    /// Address of an update found but not yet applied; null means there is no pending update.
    /// </summary>
    private string PendingUpdateUrl = null;
    /// <summary>
    /// Local file of the pending update; it is null until a download sets it.
    /// </summary>
    private string PendingUpdateFile = null;
    #endregion

    #region AS0024

    /// <summary>
    /// Cached bitmap for the frame editor; null means nothing is cached.
    /// </summary>
    private System.Drawing.Bitmap FrameEditorBitmap = null;
    /// <summary>
    /// Offset at which FrameEditorBitmap is drawn; it starts at (0, 0).
    /// </summary>
    private System.Drawing.Point FrameEditorBitmapOffset = new System.Drawing.Point();

    /// <summary>
    /// Lock for the frame editor bitmap. It is not created here and must be assigned before any
    /// lock statement uses it, because locking on null throws ArgumentNullException.
    /// </summary>
    private object FrameEditorLockObject;
    #endregion

    #region AS0027

    /// <summary>
    /// True while an auto insert runs, so that no second one starts.
    /// </summary>
    private bool AutoInsertActive = false;
    /// <summary>
    /// A requested auto insert that waits for the running one to finish.
    /// </summary>
    private bool AutoInsertPending = false;
    #endregion

    #region AS0025.2
    /// <summary>
    /// Type strings for auto insert; it is null until loaded.
    /// </summary>
    private List<string> AutoInsertTypeStrings;

    #endregion

    #region AS0028
    /// <summary>
    /// Tick count of the last auto save; 0 means no auto save has run yet.
    /// </summary>
    private long LastAutoSaveTicks = 0;

    #endregion

    #region AS0030
    /// <summary>
    /// Connection state of the OPC link.
    /// </summary>
    private bool OPCConnected;
    #endregion
    #region AS0029
    //! @brief This member stores if isql is configured.
    private bool IsqlConfig = false;

    #endregion

    /// <summary>
    /// True while an export runs; the Export fields below belong to that run.
    /// </summary>
    private bool ExportActive;
    /// <summary>
    /// Background worker that performs the export.
    /// </summary>
    private System.ComponentModel.BackgroundWorker ExportDlg;
    /// <summary>
    /// Project being exported; it is null outside an export.
    /// </summary>
    private GalriVia.FTProject ExportProject;
    /// <summary>
    /// Total number of files in the current export.
    /// </summary>
    private int ExportFileCount;
    /// <summary>
    /// Index of the file being exported, counted against ExportFileCount.
    /// </summary>
    private int ExportFileIndex;
    /// <summary>
    /// Circuit being exported; it is null outside an export.
    /// </summary>
    private GalriVia.FTCircuit ExportCircuit = null;
    /// <summary>
    /// Page being printed; together with PrintPageCount it tracks print progress.
    /// </summary>
    public int PrintPageIndex;
    /// <summary>
    /// Number of pages in the current print job.
    /// </summary>
    public int PrintPageCount;
    /// <summary>
    /// -1 is not a valid list index and stands for "no layer selected".
    /// </summary>
    private int SelectedLayerIndex = -1;


    //! @brief This member stores the current unit length.
    //! @brief The default unit is millimeters.
    public FTUnitLength UnitLengthCurrent = new FTUnitLength();

    //! @brief This member stores if the tools shall be updated for properties.
    public bool PropertiesUpdateTools;

    //! @brief This member stores if the enable properties of component, etc should be fired on time.
    public bool PropertiesFired;

    //! @brief This member stores if a component library object was dragged.
    public bool ComponentLibObjDragActive;

    //! @brief This member stores if the context menu is invoked by right mouse button press event.
    public bool ContextMenuInvoked;

    //! @brief This member stores if data base was translated recently.
    private bool RecentlyTranslated;

    //! @brief This member stores the fluid widget extractor symbol bitmaps.
    private Dictionary<GalriVia.FTComponent.ComponentGraphics.ConnectorStyle, System.Drawing.Bitmap> tri_con_bitmaps_norm;

    //! @brief This member stores the fluid widget extractor symbol bitmaps.
    private Dictionary<GalriVia.FTComponent.ComponentGraphics.ConnectorStyle, System.Drawing.Bitmap> tri_con_bitmaps_sel;

    //! @brief This member stores the queue for ABAX updates.
    private System.Messaging.MessageQueue ABAXQueue = null;

    /// <summary>
    /// Switch that allows ABAX updates through ABAXQueue.
    /// </summary>
    public bool ABAXEnabled;
    #endregion

    #region From fd_wnd.cs
    /// <summary>
    /// Designer container; components added to it are disposed together with the form.
    /// </summary>
    private IContainer components;
    #endregion

    #region Controls

    /// <summary>
    /// File open dialog, reused for every open command.
    /// </summary>
    private OpenFileDialog openFileDialog;
    private ToolStripMenuItem MenuItemFile;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem MenuItemSaveFile;
    private ToolStripMenuItem MenuItemSaveFileAs;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem MenuItemPrintFile;
    private ToolStripMenuItem MenuItemPagePreview;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripMenuItem MenuItemQuit;
    private ToolStripMenuItem MenuItemEdit;
    private ToolStripMenuItem MenuItemUndo;
    private ToolStripMenuItem MenuItemRedo;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem MenuItemCut;
    private ToolStripMenuItem MenuItemCopy;
    private ToolStripMenuItem MenuItemPaste;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem MenuItemSelectAll;
    private ToolStripMenuItem MenuItemTools;
    private ToolStripMenuItem MenuItemCustomize;
    private ToolStripMenuItem MenuItemOptions;
    private ToolStripMenuItem MenuItemHelp;
    private ToolStripMenuItem MenuItemHelpTopics;
    private ToolStripMenuItem MenuItemHelpIndex;
    private ToolStripMenuItem MenuItemHelpSearch;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem MenuItemAbout;
    /// <summary>
    /// Public so that other classes can reach the main menu.
    /// </summary>
    public MenuStrip menuStrip1;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel _f16ed_;
    private ToolStripStatusLabel _f16ee_;
    private ToolStripMenuItem MenuItemSimulate;
    private ToolStripMenuItem MenuItemSimPause;
    private ToolStripMenuItem MenuItemWindow;
    private ToolStripMenuItem MenuItemNewWindow;
    private ToolStripMenuItem MenuItemSimStart;
    private ToolStripMenuItem MenuItemSimStop;
    private ToolStripButton ToolStripButtonNew;
    private ToolStripButton ToolStripButtonOpen;
    private ToolStripButton ToolStripButtonSave;
    private ToolStripButton ToolStripButtonPrint;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripButton ToolStripButtonCopy;
    private ToolStripButton ToolStripButtonPaste;
    private ToolStripButton ToolStripButtonZoomIn;
    private ToolStripButton ToolStripButtonZoomOut;
    private ToolStripButton ToolStripButtonStop;
    private ToolStripButton ToolStripButtonExecute;
    private ToolStripButton ToolStripButtonPause;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripButton ToolStripButtonHelp;
    private ToolStrip ToolStripFileEdit;
    /// <summary>
    /// Worker that runs the update check without blocking the UI thread.
    /// </summary>
    private System.ComponentModel.BackgroundWorker backgroundWorkerUpdate;
    /// <summary>
    /// Worker that runs printing without blocking the UI thread.
    /// </summary>
    private System.ComponentModel.BackgroundWorker backgroundWorkerPrint;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripSplitButton ToolStripSplitButtonUndo;
    private ToolStripSplitButton ToolStripSplitButtonRedo;
    private ToolStripButton ToolStripButtonCut;
    private ToolStripMenuItem MenuItemSimStep;
    private ToolStripMenuItem MenuItemSimRewind;
    private ToolStripSeparator toolStripSeparator14;
    private ToolStripButton ToolStripButtonStateChange;
    private ToolStripButton ToolStripButtonRewind;
    private ToolStripButton ToolStripButtonForward;
    private ToolStripButton ToolStripButtonStep;
    private ToolStripSeparator toolStripSeparator15;
    private ToolStripButton ToolStripButtonAlignRight;
    private ToolStripButton ToolStripButtonAlignLeft;
    private ToolStripButton ToolStripButtonAlignHCenter;
    private ToolStripButton ToolStripButtonAlignTop;
    private ToolStripButton ToolStripButtonAlignVCenter;
    private ToolStripButton ToolStripButtonAlignBottom;
    private ToolStrip ToolStripAlignTransform;
    private ToolStripButton CompLibTab1;
    private ToolStripSeparator toolStripSeparator16;
    private ToolStripSeparator toolStripSeparator17;
    private ToolStripSeparator toolStripSeparator18;
    private TabPage tabPage2;
    private TabPage tabPage1;
    private TabControl DocumentTabControl;
    /// <summary>
    /// Public so that docked windows can be added from outside this form.
    /// </summary>
    public Panel _f7f0_;
    private Button buttonLeftDockClose;
    private SaveFileDialog saveFileDialog;
    private ToolStripMenuItem MenuItemDelete;
    private ToolStripMenuItem MenuItemProject;
    private ToolStripMenuItem MenuItemAddActiveWindowToProject;
    private ToolStripMenuItem MenuItemRemoveActiveWindowFromProject;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem MenuItemProjectProps;
    private ToolStripMenuItem MenuItemView;
    private ToolStripMenuItem MenuItemViewProject;
    private ToolStripMenuItem MenuItemViewToolbars;
    private ToolStripMenuItem MenuItemViewStatusBar;
    private ToolStripMenuItem MenuItemCircuitProps;
    private ToolStripMenuItem MenuItemViewZoom;
    private ToolStripButton ToolStripButtonLastView;
    private ToolStripButton ToolStripButtonFitToWindow;
    private ToolStripSeparator toolStripSeparator19;
    private ToolTip _f640_;
    private ToolStripSeparator toolStripSeparator20;
    private ToolStripMenuItem MenuItemGroup;
    private ToolStripMenuItem MenuItemUngroup;
    private ToolStripSeparator toolStripSeparator21;
    private ToolStripMenuItem MenuItemAlign;
    private ToolStripMenuItem MenuItemAlignLeft;
    private ToolStripMenuItem MenuItemAlignHCenter;
    private ToolStripMenuItem MenuItemAlignRight;
    private ToolStripSeparator toolStripSeparator22;
    private ToolStripMenuItem MenuItemAlignTop;
    private ToolStripMenuItem MenuItemAlignVCenter;
    private ToolStripMenuItem MenuItemAlignBottom;
    private ToolStripMenuItem MenuItemTransform;
    private ToolStripMenuItem MenuItemProperties;
    private ToolStripSeparator toolStripSeparator23;
    private ToolStripSeparator toolStripSeparator24;
    private ToolStripButton ToolStripButtonHMirror;
    private ToolStripButton ToolStripButtonVMirror;
    private ToolStripButton ToolStripButtonRotate;
    private ToolStripButton ToolStripButtonEnableRotate;
    private ToolStripButton ToolStripButtonEnableScale;
    private ToolStripSeparator toolStripSeparator25;
    private ToolStripMenuItem MenuItemViewPartsList;
    private PrintPreviewDialog printPreview;
    private System.Drawing.Printing.PrintDocument printDocument;
    private PrintDialog printDialog;
    private ToolStripMenuItem MenuItemPageSetup;
    private PageSetupDialog pageSetupDialog;
    private ToolStripMenuItem MenuItemViewNoZoom;
    private ToolStripMenuItem MenuItemViewZoomIn;
    private ToolStripMenuItem MenuItemViewZoomOut;
    private ToolStripMenuItem MenuItemViewFitToWindow;
    private ToolStripMenuItem MenuItemViewPreviousView;
    private ToolStripSeparator toolStripSeparator26;
    private ToolStripMenuItem MenuItemPaperSize;
    private ToolStripMenuItem MenuItemPaperSizeA4;
    private ToolStripMenuItem MenuItemPaperSizeA3;
    private ToolStripMenuItem MenuItemPaperSizeA2;
    private ToolStripMenuItem MenuItemPaperSizeA1;
    private ToolStripMenuItem MenuItemPaperSizeA0;
    private ToolStripMenuItem MenuItemPartsListProps;
    private ToolStripSeparator toolStripSeparator27;
    private ToolStripMenuItem MenuItemArrange;
    private ToolStripMenuItem MenuItemRotate;
    private ToolStripMenuItem MenuItemRotate90;
    private ToolStripMenuItem MenuItemRotate180;
    private ToolStripMenuItem MenuItemRotate270;
    private ToolStripContainer toolStripContainer1;
    private ToolStrip ToolStripView;
    private ToolStripButton toolStripButtonSelect;
    private ToolStrip ToolStripSimulate;
    private ToolStrip ToolStripHelp;
    private ToolStrip LeftDockToolStrip;
    private ToolStripMenuItem MenuItemViewCompLib;
    private ToolStripSeparator toolStripSeparator28;
    private ToolStripMenuItem MenuItemCascadeWindows;
    private ToolStripMenuItem MenuItemTileHorizontally;
    private ToolStripMenuItem MenuItemTileVertically;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem MenuItemInsertObjects;
    private ToolStripMenuItem MenuItemInsertGraphic;
    private ToolStripMenuItem MenuItemInsertLibrary;
    private ToolStripMenuItem MenuItemInsertFile;
    /// <summary>
    /// Public for the same reason as panelLeftDock.
    /// </summary>
    public Panel RightDockPanel;
    private Button buttonRightDockClose;
    private ToolStrip RightDockToolStrip;
    private ToolStripSeparator toolStripSeparator29;
    private ToolStripSeparator toolStripSeparator30;
    private ToolStripSeparator toolStripSeparator31;
    private ToolStripButton CompLibTab2;
    private ToolStripSeparator toolStripSeparator32;
    private ToolStripSeparator toolStripSeparator33;
    private ToolStripMenuItem MenuItemCheckDrawing;
    private ToolStripMenuItem MenuItemCircuitLanguage;
    private ToolStripMenuItem MenuItemPartsListLanguage;
    private ToolStripMenuItem MenuItemProgramLanguage;
    private ToolStripSeparator toolStripSeparator34;
    private ToolStripMenuItem MenuItemImportDXF;
    private ToolStripMenuItem MenuItemExportCircuit;
    private ToolStripMenuItem MenuItemDraw;
    private ToolStripMenuItem MenuItemDrawLine;
    private ToolStripMenuItem MenuItemDrawConductionLine;
    private ToolStripSeparator toolStripSeparator35;
    private ToolStripMenuItem MenuItemDrawRectangle;
    private ToolStripMenuItem MenuItemDrawCircle;
    private ToolStripMenuItem MenuItemDrawEllipse;
    private ToolStrip ToolStripDraw;
    private ToolStripButton ToolStripButtonDrawConductionLine;
    private ToolStripButton ToolStripButtonDrawLine;
    private ToolStripButton ToolStripButtonDrawRectangle;
    private ToolStripButton ToolStripButtonDrawCircle;
    private ToolStripButton ToolStripButtonDrawEllipse;
    private ToolStrip ToolStripPenBrush;
    private ToolStripDropDownButton toolStripPenStyle;
    private ToolStripMenuItem toolStripMenuItemPenSolid;
    private ToolStripMenuItem toolStripMenuItemPenDash;
    private ToolStripMenuItem toolStripMenuItemPenDot;
    private ToolStripMenuItem toolStripMenuItemPenDashDot;
    private ToolStripDropDownButton toolStripPenWidth;
    private ToolStripMenuItem toolStripMenuItemPenWidth1;
    private ToolStripSeparator toolStripSeparator36;
    private ToolStripDropDownButton toolStripPenColor;
    private ToolStripMenuItem toolStripMenuItemPenColorBlack;
    private ToolStripSeparator toolStripSeparator37;
    private ToolStripButton ToolStripButtonNoZoom;
    private ToolStripMenuItem MenuItemViewCircuitDiagram;
    private ToolStripDropDownButton toolStripLineEnd;
    private ToolStripMenuItem toolStripMenuItemLineEndNone;
    private ToolStripDropDownButton toolStripLineStart;
    private ToolStripMenuItem toolStripMenuItemLineStartNone;
    private ToolStripMenuItem toolStripMenuItemLineStartArrow;
    private ToolStripMenuItem toolStripMenuItemLineStartOpenArrow;
    private ToolStripMenuItem toolStripMenuItemLineStartCircle;
    private ToolStripMenuItem toolStripMenuItemLineStartSquare;
    private ToolStripMenuItem toolStripMenuItemLineEndArrow;
    private ToolStripMenuItem toolStripMenuItemLineEndOpenArrow;
    private ToolStripMenuItem toolStripMenuItemLineEndCircle;
    private ToolStripMenuItem toolStripMenuItemLineEndSquare;
    private ToolStripMenuItem toolStripMenuItemPenWidth2;
    private ToolStripMenuItem toolStripMenuItemPenWidth3;
    private ToolStripMenuItem toolStripMenuItemPenWidth4;
    private ToolStripMenuItem toolStripMenuItemPenColorRed;
    private ToolStripMenuItem toolStripMenuItemPenColorGreen;
    private ToolStripMenuItem toolStripMenuItemPenColorBlue;
    private ToolStripMenuItem toolStripMenuItemPenColorYellow;
    private ToolStripMenuItem toolStripMenuItemPenColorGray;
    private ToolStripMenuItem toolStripMenuItemPenColorWhite;
    private ToolStripMenuItem toolStripMenuItemPenColorCustom;
    private ToolStripSeparator toolStripSeparator38;
    private ToolStripSeparator toolStripSeparator39;
    private ToolStripButton toolStripButtonEditMode;
    private ToolStripSeparator toolStripSeparator40;
    private ToolStripButton ToolStripButtonDrawText;
    private ToolStripButton ToolStripButtonDrawImage;
    private ToolStripMenuItem MenuItemDrawText;
    private ToolStripMenuItem MenuItemDrawImage;
    private ToolStripSeparator toolStripSeparator41;
    private ToolStripMenuItem MenuItemRestoreDefaults;
    private ToolStripMenuItem MenuItemSaveAsDefaults;
    private ToolStripSeparator toolStripSeparator42;
    private ToolStripButton ToolStripButtonCheck;
    private ToolStripSeparator toolStripSeparator43;
    private ToolStripMenuItem MenuItemShowPageBorders;
    private ToolStripMenuItem MenuItemShowGrid;
    private ToolStripSeparator toolStripSeparator44;
    private ToolStripSeparator toolStripSeparator45;
    private ToolStripButton ToolStripButtonViewGrid;
    private ToolStripButton ToolStripButtonViewPageBorders;
    private ToolStripMenuItem MenuItemFindProduct;
    private ToolStripMenuItem MenuItemLibrary;
    private ToolStripMenuItem MenuItemNewLibrary;
    private ToolStripMenuItem MenuItemRemoveActiveLibrary;
    private ToolStripMenuItem MenuItemAddExistingLibrary;
    private ToolStripSeparator toolStripSeparator46;
    private ToolStripMenuItem MenuItemRenameActiveLibrary;
    private ToolStripMenuItem MenuItemAddExistingSymbolFolder;
    private FolderBrowserDialog folderBrowserDialog;
    private ToolStripButton ToolStripButtonZoomRect;
    private ToolStripMenuItem MenuItemViewZoomRect;
    private ToolStripMenuItem MenuItemMirror;
    private ToolStripMenuItem MenuItemMirrorHorizontally;
    private ToolStripMenuItem MenuItemMirrorVertically;
    private ToolStripMenuItem MenuItemTransformOptions;
    private ToolStripMenuItem MenuItemEnableScale;
    private ToolStripMenuItem MenuItemEnableRotate;
    private ToolStripSeparator toolStripSeparator47;
    private ToolStripSeparator toolStripSeparator48;
    /// <summary>
    /// Public so that the active view can show its zoom factor.
    /// </summary>
    public ToolStripComboBox ToolStripComboBoxZoom;
    private ToolStripMenuItem MenuItemLayers;
    private ToolStripSeparator toolStripSeparator49;
    private ToolStripMenuItem MenuItemLayerProps;
    private ToolStripSeparator toolStripSeparator50;
    private ToolStrip ToolStripDimension;
    private ToolStripButton ToolStripButtonDimH;
    private ToolStripButton ToolStripButtonDimV;
    private ToolStripButton ToolStripButtonDimD;
    private ToolStripButton ToolStripButtonDimA;
    private ToolStripButton ToolStripButtonDimF;
    private ToolStripSeparator toolStripSeparator51;
    private ToolStripMenuItem MenuItemDimension;
    private ToolStripMenuItem MenuItemDimH;
    private ToolStripMenuItem MenuItemDimV;
    private ToolStripMenuItem MenuItemDimD;
    private ToolStripMenuItem MenuItemDimA;
    private ToolStripMenuItem MenuItemDimF;
    private ToolStrip ToolStripSnap;
    private ToolStripButton toolStripButtonSnapGrid;
    private ToolStripButton toolStripButtonSnapEndPoint;
    private ToolStripButton toolStripButtonSnapCenter;
    private ToolStripButton toolStripButtonSnapMidPoint;
    private ToolStripButton toolStripButtonSnapIntersection;
    private ToolStripButton toolStripButtonSnapConnector;
    private ToolStripButton ToolStripButtonDrawPartsList;
    private ToolStripMenuItem MenuItemDrawPartsList;
    private ToolStripSeparator toolStripSeparator52;
    private ToolStripButton ToolStripButtonDrawPolyLine;
    private ToolStripMenuItem MenuItemDrawPolyLine;
    private ToolStripMenuItem MenuItemLicense;
    private ToolStripSplitButton toolStripSplitButtonCodeMeter;
    private ToolStripMenuItem toolStripMenuItemCodeMeterInfo;
    private ToolStripMenuItem toolStripMenuItemCodeMeterServer;
    private ToolStripSeparator toolStripSeparator53;
    private ToolStripMenuItem MenuItemDrawTerm;
    private ToolStripButton ToolStripButtonDrawSingleTerminal;
    private ToolStripButton ToolStripButtonDrawMultipleTerminals;
    private ToolStripSeparator toolStripSeparator54;
    private ToolStripMenuItem MenuItemDrawTerms;
    private ToolStripSeparator toolStripSeparator55;
    private ToolStripMenuItem MenuItemDrawTerminalStrip;
    private ToolStripMenuItem MenuItemEditTerminals;
    private ToolStripSeparator toolStripSeparator56;
    private ToolStripMenuItem MenuItemDrawTerminalAssignmentDiagram;
    private ToolStripButton ToolStripButtonDrawListOrTable;
    private ToolStripMenuItem MenuItemShowRulers;
    private ToolStripMenuItem MenuItemShowPageDividers;
    private ToolStripButton ToolStripButtonViewRulers;
    private ToolStripButton ToolStripButtonViewPageDividers;
    private ToolStripMenuItem MenuItemViewLeftDock;
    private ToolStripMenuItem MenuItemViewRightDock;
    public ToolStripButton ProjectFilesTab2;
    public ToolStripButton ProjectFilesTab1;
    private ToolStripMenuItem MenuItemTranslationTable;
    private ToolStripMenuItem MenuItemEditTranslationTable;
    private ToolStripMenuItem MenuItemEditPolyline;
    private ToolStripMenuItem MenuItemProtectConnectorTexts;
    private ToolStripMenuItem MenuItemManageCrossReferences;
    private ToolStripButton ToolStripButtonEditPolyLine;
    private ToolStripMenuItem MenuItemDisplaySwitchingElementsTable;
    private ToolStripSeparator toolStripSeparator57;
    private ToolStripMenuItem MenuItemDrawCable;
    private ToolStripButton ToolStripButtonDrawCable;
    /// <summary>
    /// Progress shown for jobs that run in the background.
    /// </summary>
    private ToolStripProgressBar downloadProgressBar;
    private ToolStripStatusLabel downloadStatusLabel;
    private ToolStripMenuItem MenuItemDrawCableList;
    private ToolStripMenuItem MenuItemDrawTubeList;
    private ToolStripSeparator toolStripSeparator58;
    private ToolStripMenuItem MenuItemInsertFromCustomDB;
    private ToolStripMenuItem MenuItemDrawCableMap;
    private ToolStripSeparator toolStripSeparator59;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripSeparator toolStripSeparator60;
    private ToolStripDropDownButton toolStripDropDownButtonLayer;
    private ToolStripSeparator toolStripSeparator61;
    private ToolStripMenuItem MenuItemDisplayConnectorDescriptions;
    private ToolStripMenuItem MenuItemDisplayConnectorDescriptionsAll;
    private ToolStripMenuItem MenuItemDisplayConnectorDescriptionsIndividual;
    private ToolStripMenuItem MenuItemDisplayConnectorDescriptionsNone;
    private ToolStripMenuItem MenuItemOpen;
    private ToolStripMenuItem MenuItemOpenFile;
    private ToolStripMenuItem MenuItemOpenProject;
    private ToolStripMenuItem MenuItemOpenFolder;
    private ToolStripMenuItem MenuItemNew;
    private ToolStripMenuItem MenuItemProjectNew;
    private ToolStripMenuItem MenuItemNewFile;
    private ToolStripMenuItem MenuItemCloseFile;
    private ToolStripMenuItem MenuItemCloseProject;
    private ToolStripMenuItem MenuItemProjectSave;
    private ToolStripSeparator toolStripSeparator62;
    private ToolStripMenuItem MenuItemRecentFiles;
    private ToolStripSeparator toolStripSeparator63;
    private ToolStripMenuItem MenuItemAddFile;
    private ToolStripMenuItem MenuItemAddFolder;
    private ToolStripMenuItem MenuItemImportFile;
    private ToolStripMenuItem MenuItemExportProject;
    private ToolStripSeparator toolStripSeparator64;
    private ToolStripMenuItem MenuItemSaveProjectAsComponentLibrary;
    private ToolStripMenuItem MenuItemArchiveProject;
    private ToolStripMenuItem MenuItemDisplayTerminalDirections;
    private ToolStripMenuItem MenuItemDisplayTerminalDirectionsAll;
    private ToolStripMenuItem MenuItemDisplayTerminalDirectionsIndividual;
    private ToolStripMenuItem MenuItemDisplayTerminalDirectionsNone;
    private ToolStripMenuItem MenuItemDisplayCableData;
    private ToolStripMenuItem MenuItemManageCables;
    private ToolStripMenuItem MenuItemManageTubes;
    private ToolStripMenuItem MenuItemCheckForUpdates;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripButton ToolStripButtonConnectAutomatically;
    private ToolStripMenuItem MenuItemConnectAutomatically;
    private ToolStripMenuItem MenuItemDrawTerminalList;
    private ToolStripMenuItem MenuItemDrawWiringList;
    private ToolStripMenuItem MenuItemDrawPlcList;
    private ToolStripMenuItem MenuItemDrawComponentList;
    private ToolStripMenuItem MenuItemDidactics;
    private ToolStripMenuItem MenuItemTutorial;
    private ToolStripMenuItem MenuItemComponentLibrary;
    private ToolStripMenuItem MenuItemDidacticsMaterial;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem MenuItemPresentation;
    private ToolStripMenuItem MenuItemExtPresentation;
    private ToolStripMenuItem MenuItemExpertMode;
    private ToolStripSeparator toolStripSeparator65;
    private ToolStripMenuItem MenuItemHelpVideos;
    private ToolStripMenuItem MenuItemHomepage;
    private ToolStripMenuItem MenuItemContactSupport;
    private ToolStripMenuItem MenuItemLicenseInfo;
    private ToolStripSeparator toolStripSeparator66;
    private ToolStripMenuItem MenuItemSampleCircuits;
    private ToolStripMenuItem MenuItemComponentDescription;
    private ToolStripSeparator toolStripSeparator67;
    private ToolStripMenuItem MenuItemViewGrafcet;
    private ToolStripMenuItem MenuItemViewFunctionDiagram;
    private ToolStripMenuItem MenuItemViewTerminalDiagram;
    private ToolStripSeparator toolStripSeparator68;
    private ToolStripMenuItem MenuItemProjectPages;
    private ToolStripMenuItem MenuItemRenumberProjectPages;
    private ToolStripMenuItem MenuItemRenumberDesignations;
    private ToolStripSeparator toolStripSeparator69;
    private ToolStripMenuItem MenuItemProjectCheck;
    private ToolStripSeparator toolStripSeparator70;
    public ToolStripButton ObjectBrowserTab1;
    public ToolStripButton ObjectBrowserTab2;
    private ToolStripMenuItem MenuItemViewObjectBrowser;
    private ToolStrip toolStripObjectBrowser;
    private ToolStripComboBox toolStripComboBoxObjectFilter;
    private ToolStripMenuItem MenuItemDrawStaticTable;
    private ToolStripButton ToolStripButtonDrawStaticTable;
    private ToolStrip ToolStripLayer;
    private ToolStripComboBox ToolStripComboBoxLayer;
    private ToolStripSeparator toolStripSeparator71;
    private ToolStripButton ToolStripButtonLayerUp;
    private ToolStripButton ToolStripButtonLayerDown;
    private ToolStripButton ToolStripButtonLayerToFront;
    private ToolStripButton ToolStripButtonLayerToBack;
    private ToolStripSeparator toolStripSeparator72;
    private ToolStripButton toolStripButtonRepair;
    private ToolStripMenuItem MenuItemDiagnosis;
    private ToolStripMenuItem MenuItemShowDiagnosisToolStrip;
    private ToolStripSeparator toolStripSeparator73;
    private ToolStripMenuItem MenuItemInsertVirtualVoltageMeter;
    private ToolStripMenuItem MenuItemInsertVirtualCurrentMeter;
    private ToolStripMenuItem MenuItemInsertVirtualPressureMeter;
    private ToolStripMenuItem MenuItemInsertVirtualFlowMeter;
    private ToolStripSeparator toolStripSeparator74;
    private ToolStripMenuItem MenuItemActivateRepairMode;
    private ToolStripSeparator toolStripSeparator75;
    private ToolStripMenuItem MenuItemResetDiagnosis;
    private ToolStripButton toolStripButtonMeasure;
    private ToolStripMenuItem MenuItemInsertVirtualUniversalMeter;
    private ToolStripLabel toolStripLabelLayer;
    private ToolStripSeparator toolStripSeparator76;
    private ToolStripSeparator toolStripSeparator77;
    private ToolStripMenuItem MenuItemRepairKit;

    #endregion

    #region From fth_cos.h

    /// <summary>
    /// Native entry point with the cdecl calling convention; both strings are marshalled as ANSI by
    /// default, and the int result comes back unchanged.
    /// </summary>
    [DllImport("ad_wise.dll", EntryPoint = "Activate", CallingConvention = CallingConvention.Cdecl)]
    private static extern int Activate(string install_path,
                                       string reg_section);

    #endregion

    #region From FD_View3D.cs

    //! @brief This function handles the showing of the 3D-window.
    [DllImport("3dcon.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Init3D(uint hwnd_App,
                                    int app);

    //! @brief This function handles the events of the 3D-window.
    [DllImport("3dcon.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Handle3DEvent(uint h_wnd,
                                           uint msg,
                                           uint wPara,
                                           int[] lParam);
    #endregion
  }

}
