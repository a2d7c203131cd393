/*
 * Builds the application options from defaults, the current UI culture and two registry keys: a
 * main key at reg_path and a profile key at reg_path_prof. The constructor first picks a language
 * code from the culture. It then overwrites each field with its stored registry value, using the
 * field's current value as the default, so a missing entry leaves the prior value in place. Many
 * results are also copied into GalriVia.SharedResources so the library sees the same settings.
 * ReadRegParameterReal loads one FTParameterReal from a unit entry and a value entry, then clamps
 * it to the parameter's range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Data;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Management;
using System.Messaging;
using GalriVia;

namespace EvviVan
{
  public partial class ApplicationWindow : Form
  {
    public partial class ApplicationOptions
    {
      /// <summary>
      /// The constructor reads everything in one pass. When reg_path is null, only the
      /// culture-derived language codes are set, and every other field keeps its declared default.
      /// </summary>
      public ApplicationOptions(ApplicationWindow owner, string reg_path, string reg_path_prof)
      {
        // Picks a language code from the UI culture, falling back to "ENUS". For example, "de-AT"
        // becomes "DE-AT", which matches the "DE-" prefix and gives "DE". "en-GB" gives "ENGB".
        // "en-US", "nl-NL" or any unlisted culture stays "ENUS".
        string auto = "ENUS";
        string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper();
        if (lang == "EN-GB") auto = "ENGB";
        else if (lang.StartsWith("DE-")) auto = "DE";
        else if (lang.StartsWith("ES-")) auto = "ES";
        else if (lang.StartsWith("FR-")) auto = "FR";
        else if (lang.StartsWith("IT-")) auto = "IT";
        // Sets the program language and the catalogue language to the same code, mirroring each
        // into SharedResources. The registry reads further down use these codes as their defaults.
        GalriVia.SharedResources._f110a_ = _f110a_ = auto;
        GalriVia.SharedResources._f2584_ = _f110c_ = auto;

        if (reg_path == null) return;
        // The main key supplies window, toolbar, grid, file and dialog settings. The profile key
        // opened below supplies drawing and designation settings. Either key may be null.
        Microsoft.Win32.RegistryKey regKey = GalriVia._c1af_.OpenSubKey(reg_path);
        Microsoft.Win32.RegistryKey regKeyLocation = regKey;
        // A second key on the same path is opened only to read the force-folder flag. When that
        // flag is true, this key also becomes the source of the folder locations.
        Microsoft.Win32.RegistryKey forcedLocation = GalriVia._c1af_.OpenSubKeyRO(reg_path);
        if (forcedLocation != null)
        {
          // Boolean settings are stored as strings. The current value's ToString() is the default,
          // so a missing entry parses back to the current value. A non-string value or text that
          // bool.Parse rejects throws, and the empty catch then keeps the prior value.
          try { _f115a_ = bool.Parse((string)forcedLocation.GetValue(RegStringForceFolderLocations, _f115a_.ToString())); }
          catch { }
          // From here on, folder locations come from forcedLocation whenever the flag parsed as
          // true. A missing or unparsable flag keeps the prior _f115a_ value.
          if (_f115a_) regKeyLocation = forcedLocation;
        }

        // When the profile key is null, every block guarded by regKeyProf != null is skipped, and
        // those settings keep their defaults.
        Microsoft.Win32.RegistryKey regKeyProf = GalriVia._c1af_.OpenSubKey(reg_path_prof);

        if (regKey != null)
        {
          // Most reads have their own try. Those outside one fall through to the catch at the end
          // of this block on any exception, which abandons every later read but keeps the values
          // already loaded.
          try
          {
            // Toolbar positions are unboxed straight to int. A stored value that is not a 32-bit
            // integer throws an InvalidCastException, and that stops the whole remaining load
            // through the outer catch.
            _f11b3_ = (int)regKey.GetValue(RegStringToolStripFileEditX, _f11b3_);
            _f11b4_ = (int)regKey.GetValue(RegStringToolStripFileEditY, _f11b4_);
            _f11b5_ = (int)regKey.GetValue(RegStringtoolStripAlignTransformX, _f11b5_);
            _f11b6_ = (int)regKey.GetValue(RegStringtoolStripAlignTransformY, _f11b6_);
            _f11b7_ = (int)regKey.GetValue(RegStringToolStripViewX, _f11b7_);
            _f11b8_ = (int)regKey.GetValue(RegStringToolStripViewY, _f11b8_);
            _f11b9_ = (int)regKey.GetValue(RegStringToolStripHelpX, _f11b9_);
            _f11ba_ = (int)regKey.GetValue(RegStringToolStripHelpY, _f11ba_);
            _f11bb_ = (int)regKey.GetValue(RegStringToolStripDrawX, _f11bb_);
            _f11bc_ = (int)regKey.GetValue(RegStringToolStripDrawY, _f11bc_);
            _f11c3_ = (int)regKey.GetValue(RegStringToolStripPenBrushX, _f11c3_);
            _f11c4_ = (int)regKey.GetValue(RegStringToolStripPenBrushY, _f11c4_);
            _f11bd_ = (int)regKey.GetValue(RegStringToolStripDimensionX, _f11bd_);
            _f11be_ = (int)regKey.GetValue(RegStringToolStripDimensionY, _f11be_);
            _f11bf_ = (int)regKey.GetValue(RegStringToolStripSnapX, _f11bf_);
            _f11c0_ = (int)regKey.GetValue(RegStringToolStripSnapY, _f11c0_);
            _f11c1_ = (int)regKey.GetValue(RegStringToolStripLayerX, _f11c1_);
            _f11c2_ = (int)regKey.GetValue(RegStringToolStripLayerY, _f11c2_);
            _f11c5_ = (int)regKey.GetValue(RegStringToolStripSimulateX, _f11c5_);
            _f11c6_ = (int)regKey.GetValue(RegStringToolStripSimulateY, _f11c6_);
            _f11c7_ = (int)regKey.GetValue(RegStringToolStripDiagnosisX, _f11c7_);
            _f11c8_ = (int)regKey.GetValue(RegStringToolStripDiagnosisY, _f11c8_);

            if (regKeyProf != null)
            {
              // Only this integer read has its own try, so a bad value here affects just this one
              // setting.
              try { _f115b_ = (int)regKeyProf.GetValue(RegStringAutomaticUpdates, _f115b_); }
              catch { }
              try { _f115c_ = bool.Parse((string)regKeyProf.GetValue(RegStringEnableAddOns, _f115c_.ToString())); }
              catch { }
              try { GalriVia.SharedResources.PdfLinksEnabled = bool.Parse((string)regKeyProf.GetValue(RegStringExportPDFLinks, GalriVia.SharedResources.PdfLinksEnabled.ToString())); }
              catch { }
              // Designation format strings are assigned to this object and to SharedResources in
              // one chained statement, so both always hold the same text.
              GalriVia.SharedResources._f1100_ = _f1100_ = (string)regKeyProf.GetValue(RegStringDesignationFormatStringFluidic, _f1100_);
              GalriVia.SharedResources._f1101_ = _f1101_ = (string)regKeyProf.GetValue(RegStringDesignationFormatStringElectric, _f1101_);
              GalriVia.SharedResources._f1102_ = _f1102_ = (string)regKeyProf.GetValue(RegStringDesignationFormatStringUserDefined, _f1102_);
              try { _f1103_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDesignationEnumeration, _f1103_.ToString())); }
              catch { }
              try { _f1104_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDesignationConsiderProject, _f1104_.ToString())); }
              catch { }
              GalriVia.SharedResources._f1108_ = _f1108_ = (string)regKeyProf.GetValue(RegStringReferenceFormatString, _f1108_);
              try { GalriVia.SharedResources._f1109_ = _f1109_ = bool.Parse((string)regKeyProf.GetValue(RegStringReferenceSuppressInherited, _f1109_.ToString())); }
              catch { }
              try { _f11ab_ = bool.Parse((string)regKeyProf.GetValue(RegStringFrameFluidicDesignationText, _f11ab_.ToString())); }
              catch { }
              try { _f11ac_ = bool.Parse((string)regKeyProf.GetValue(RegStringFrameElectricDesignationText, _f11ac_.ToString())); }
              catch { }
              try { _f11ad_ = bool.Parse((string)regKeyProf.GetValue(RegStringFrameUserDefinedDesignationText, _f11ad_.ToString())); }
              catch { }
              try { auto_detect_line_direction = bool.Parse((string)regKeyProf.GetValue(RegStringAutoLineDirection, auto_detect_line_direction.ToString())); }
              catch { }
            }

            try { _f1123_ = bool.Parse((string)regKeyProf.GetValue(RegStringUnplacedObjects, _f1123_.ToString())); }
            catch { }
            try { _f11ae_ = bool.Parse((string)regKey.GetValue(RegStringFrameDesignationText, _f11ae_.ToString())); }
            catch { }

            // Registry language entries override the culture-derived codes from the top of the
            // constructor. Those codes are the defaults here, so a missing entry keeps them.
            GalriVia.SharedResources._f110a_ = _f110a_ = (string)regKey.GetValue(RegStringLanguageProgram, _f110a_);
            GalriVia.SharedResources._f2584_ = _f110c_ = (string)regKey.GetValue(RegStringLanguageProductCatalogue, _f110c_);
            if (regKeyProf != null)
            {
              // The custom and parts-list language codes exist only in the profile key. Without
              // that key they keep their declared defaults.
              GalriVia.SharedResources._f2585_ = _f110d_ = (string)regKeyProf.GetValue(RegStringLanguageCustom, _f110d_);
              GalriVia.SharedResources._f2586_ = _f110e_ = (string)regKeyProf.GetValue(RegStringLanguagePartsList, _f110e_);
            }

            // The empty default matches none of the three names, so a missing or unknown render
            // mode leaves _f1111_ unchanged. Case matters: "system" is not recognised.
            string tstyle = (string)regKey.GetValue(RegStringRenderMode, "");
            if (tstyle == "Professional") _f1111_ = ToolStripRenderMode.Professional;
            else if (tstyle == "System") _f1111_ = ToolStripRenderMode.System;
            else if (tstyle == "RenderManager") _f1111_ = ToolStripRenderMode.ManagerRenderMode;

            if (regKeyProf != null)
            {
              try { ShowRulers = bool.Parse((string)regKeyProf.GetValue(RegStringShowRulers, ShowRulers.ToString())); }
              catch { }
              try { ShowPageDividers = bool.Parse((string)regKeyProf.GetValue(RegStringShowPageSplitters, ShowPageDividers.ToString())); }
              catch { }
            }

            try { paste_stick_to_mouse = bool.Parse((string)regKey.GetValue(RegStringPasteStickToMouse, paste_stick_to_mouse.ToString())); }
            catch { }
            try { show_component_tooltip = bool.Parse((string)regKey.GetValue(RegStringShowComponentTooltip, show_component_tooltip.ToString())); }
            catch { }
            try { smart_text_move = bool.Parse((string)regKey.GetValue(RegStringSmartTextMove, smart_text_move.ToString())); }
            catch { }
            try { protect_connector_texts = bool.Parse((string)regKey.GetValue(RegStringProtectConnectorTexts, protect_connector_texts.ToString())); }
            catch { }
            try { auto_reload_file = bool.Parse((string)regKey.GetValue(RegStringAutoReloadFile, auto_reload_file.ToString())); }
            catch { }

            try { auto_scale_mode = bool.Parse((string)regKey.GetValue(RegStringAutoScaleMode, auto_scale_mode.ToString())); }
            catch { }
            try { close_textbox_on_enter = bool.Parse((string)regKey.GetValue(RegStringCloseTextboxOnEnter, close_textbox_on_enter.ToString())); }
            catch { }
            try { auto_scale_minsize = (int)regKey.GetValue(RegStringAutoScaleMinSize, auto_scale_minsize); }
            catch { }

            // The screen resolution is stored in dots per inch and turned into a scale factor
            // relative to 96. Stored 144 gives 1.5. Stored 72 gives 0.75, which is raised to 1.
            // Stored 1200 gives 12.5, which is cut to 10. A missing entry defaults to dpi_scale *
            // 96, which reproduces the current scale.
            double dpi = ReadRegDouble(regKey, RegStringScreenResolution, dpi_scale * 96) / 96;
            if (dpi < 1) dpi = 1;
            if (dpi > 10) dpi = 10;
            GalriVia.SharedResources.dpi_scale = dpi_scale = dpi;
            // Scales the default window size before the stored width and height are read below.
            // Those reads use the scaled size only as their default, so at 1.5 an 800x600 default
            // becomes 1200x900 only when no size is stored.
            if (dpi_scale > 1 && _f1156_.Width > 0 && _f1156_.Height > 0) _f1156_ = new Size((int)(_f1156_.Width * dpi_scale), (int)(_f1156_.Height * dpi_scale));


            try { open_files_maximized = bool.Parse((string)regKey.GetValue(RegStringOpenFilesMaximized, open_files_maximized.ToString())); }
            catch { }

            try { _f391_ = bool.Parse((string)regKey.GetValue(RegStringShowConnectorSnap, _f391_.ToString())); }
            catch { }

            try { _f2dc_ = bool.Parse((string)regKey.GetValue(RegStringShowPageBorders, _f2dc_.ToString())); }
            catch { }
            try { _f112c_ = bool.Parse((string)regKey.GetValue(RegStringSnapToGrid, _f112c_.ToString())); }
            catch { }
            _f38c_ = ReadRegDouble(regKey, RegStringGridWidth, _f38c_);
            try { _f2dd_ = bool.Parse((string)regKey.GetValue(RegStringShowGrid, _f2dd_.ToString())); }
            catch { }
            // Unlike the render mode, any value other than "Point" or "Cross", including a missing
            // one, sets the grid style to Line.
            string gridstyle = (string)regKey.GetValue(RegStringGridStyle, "Line");
            if (gridstyle == "Point") _f1114_ = _f10ef_.Point;
            else if (gridstyle == "Cross") _f1114_ = _f10ef_.Cross;
            else _f1114_ = _f10ef_.Line;

            // The grid unit round-trips through its string form. The current unit's name is the
            // default, and GetFTUnitLength converts the stored or default name back into a unit.
            string gunit = (string)regKey.GetValue(RegStringGridUnit, GalriVia.FTConvert.GetUnitLengthStr(_f1113_));
            _f1113_ = GalriVia.FTConvert.GetFTUnitLength(gunit);

            try { _f112c_ = bool.Parse((string)regKey.GetValue(RegStringSnapToGrid, _f112c_.ToString())); }
            catch { }
            if (regKeyProf != null)
            {
              try { _f112d_ = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToEndPoint, _f112d_.ToString())); }
              catch { }
              try { _f112e_ = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToMidPoint, _f112e_.ToString())); }
              catch { }
              try { _f112f_ = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToCenter, _f112f_.ToString())); }
              catch { }
              try { _f1130_ = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToIntersection, _f1130_.ToString())); }
              catch { }
              try { _f1131_ = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToConnector, _f1131_.ToString())); }
              catch { }
            }

            // Folder paths come from regKeyLocation, which is the main key unless the force flag
            // switched it to forcedLocation. Environment variables in the stored text are expanded
            // by ExpandEnvVariables.
            _f1146_ = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationCircuits, _f1146_));
            _f1147_ = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationProjects, _f1147_));
            _f1148_ = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationLibraries, _f1148_));
            _f1149_ = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationDrawingFrames, _f1149_));
            _f114a_ = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationListsAndTables, _f114a_));
            if (regKeyProf != null)
            {
              // The custom database and translation folders are always read from the profile key,
              // whatever the force flag says.
              _f114b_ = ExpandEnvVariables((string)regKeyProf.GetValue(RegStringFolderLocationCustomDataBases, _f114b_));
              _f114c_ = ExpandEnvVariables((string)regKeyProf.GetValue(RegStringFolderLocationCustomTranslationTables, _f114c_));
            }

            try { _f114f_ = bool.Parse((string)regKey.GetValue(RegStringCompressFiles, _f114f_.ToString())); }
            catch { }
            try { _f1150_ = bool.Parse((string)regKey.GetValue(RegStringCreateBackupFiles, _f1150_.ToString())); }
            catch { }
            try { _f1151_ = bool.Parse((string)regKey.GetValue(RegStringWriteLockFiles, _f1151_.ToString())); }
            catch { }
            try { _f1152_ = bool.Parse((string)regKey.GetValue(RegStringSaveNewProjectAsSingleFile, _f1152_.ToString())); }
            catch { }
            try { special_printer_props_dialog = bool.Parse((string)regKey.GetValue(RegStringSpecialPrinterPropsDialog, special_printer_props_dialog.ToString())); }
            catch { }

            try { _f1153_ = bool.Parse((string)regKey.GetValue(RegStringCreateFolderForNewProjects, _f1153_.ToString())); }
            catch { }

            try { option_inherit = bool.Parse((string)regKey.GetValue(RegStringInheritFromGlobalOptions, option_inherit.ToString())); }
            catch { }

            // The parsed value goes to both SharedResources._f1154_ and enable_online_services. A
            // parse failure leaves both unchanged.
            try { enable_online_services = GalriVia.SharedResources._f1154_ = bool.Parse((string)regKey.GetValue(RegStringEnableZalleviaOnlineServices, enable_online_services.ToString())); }
            catch { }

            try { _f1157_ = bool.Parse((string)regKey.GetValue(RegStringWindowMaximized, _f1157_.ToString())); }
            catch { }
            _f1155_.X = (int)regKey.GetValue(RegStringWindowX, _f1155_.X);
            _f1155_.Y = (int)regKey.GetValue(RegStringWindowY, _f1155_.Y);
            _f1156_.Width = (int)regKey.GetValue(RegStringWindowWidth, _f1156_.Width);
            _f1156_.Height = (int)regKey.GetValue(RegStringWindowHeight, _f1156_.Height);

            try
            {
              List<string> search_columns = new List<string>();
              // Search columns are stored under numbered entries starting at 1, up to 99. The loop
              // stops at the first missing or empty entry, so a gap hides every later entry.
              // Repeated names are kept once. For example, entries "Name", "Type", "Name" followed
              // by a gap yield ["Name", "Type"].
              for (int i = 1; i < 100; i++)
              {
                string search_column = (string)regKey.GetValue(RegStringInsertBoxSearchColmn + i.ToString(), "");
                if (string.IsNullOrEmpty(search_column))
                {
                  break;
                }
                if (!search_columns.Contains(search_column)) search_columns.Add(search_column);
              }
              // The stored list replaces the current one only when at least one column was found.
              // Otherwise the existing search columns remain.
              if (search_columns.Count > 0) doc_template_search_columns = search_columns;
            }
            catch { }

            try { _f115d_ = bool.Parse((string)regKey.GetValue(RegStringFuzzySearch, _f115d_.ToString())); }
            catch { }

            try { doc_template_maximized = bool.Parse((string)regKey.GetValue(RegStringInsertBoxMaximized, doc_template_maximized.ToString())); }
            catch { }
            doc_template_location.X = (int)regKey.GetValue(RegStringInsertBoxX, doc_template_location.X);
            doc_template_location.Y = (int)regKey.GetValue(RegStringInsertBoxY, doc_template_location.Y);
            doc_template_size.Width = (int)regKey.GetValue(RegStringInsertBoxWidth, doc_template_size.Width);
            doc_template_size.Height = (int)regKey.GetValue(RegStringInsertBoxHeight, doc_template_size.Height);

            // Both maps are cleared before reading, so columns no longer stored do not survive.
            // Entries are read in numbered order until the first empty header.
            doc_template_column_widths.Clear();
            doc_template_column_indices.Clear();
            try
            {
              for (int i = 1; i < 100; i++)
              {
                string column_header = (string)regKey.GetValue(RegStringInsertBoxListColumnHeader + i.ToString(), "");
                if (string.IsNullOrEmpty(column_header))
                {
                  break;
                }
                // A default of -1 marks a missing entry. Widths are kept only when positive and
                // indices only when non-negative. For a header that appears twice, the first entry
                // wins.
                int column_width = (int)regKey.GetValue(RegStringInsertBoxListColumnWidth + i.ToString(), -1);
                int column_index = (int)regKey.GetValue(RegStringInsertBoxListColumnIndex + i.ToString(), -1);
                if ((column_width > 0) && !doc_template_column_widths.ContainsKey(column_header)) doc_template_column_widths.Add(column_header, column_width);
                if ((column_index >= 0) && !doc_template_column_indices.ContainsKey(column_header)) doc_template_column_indices.Add(column_header, column_index);
              }
            }
            catch { }

            // The selection list uses the same numbered header, width and index scheme as the list
            // columns above, in its own pair of maps.
            doc_template_selection_widths.Clear();
            doc_template_selection_indices.Clear();
            for (int i = 1; i < 100; i++)
            {
              string column_header = (string)regKey.GetValue(RegStringInsertBoxSelectionColumnHeader + i.ToString(), "");
              if ((column_header == null) || (column_header.Length <= 0))
              {
                break;
              }
              int column_width = (int)regKey.GetValue(RegStringInsertBoxSelectionColumnWidth + i.ToString(), -1);
              int column_index = (int)regKey.GetValue(RegStringInsertBoxSelectionColumnIndex + i.ToString(), -1);
              if (column_width > 0) doc_template_selection_widths.Add(column_header, column_width);
              if (column_index >= 0) doc_template_selection_indices.Add(column_header, column_index);
            }

            try { doc_template_shopping_basket_maximized = bool.Parse((string)regKey.GetValue(RegStringInsertBoxShoppingBasketMaximized, doc_template_shopping_basket_maximized.ToString())); }
            catch { }
            doc_template_shopping_basket_location.X = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketX, doc_template_shopping_basket_location.X);
            doc_template_shopping_basket_location.Y = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketY, doc_template_shopping_basket_location.Y);
            doc_template_shopping_basket_size.Width = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketWidth, doc_template_shopping_basket_size.Width);
            doc_template_shopping_basket_size.Height = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketHeight, doc_template_shopping_basket_size.Height);

            // The shopping basket columns follow the same numbered scheme, filling their own width
            // and index maps after clearing them.
            doc_template_shopping_basket_column_widths.Clear();
            doc_template_shopping_basket_column_indices.Clear();
            for (int i = 1; i < 100; i++)
            {
              string column_header = (string)regKey.GetValue(RegStringInsertBoxShoppingBasketColumnHeader + i.ToString(), "");
              if ((column_header == null) || (column_header.Length <= 0))
              {
                break;
              }
              int column_width = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketColumnWidth + i.ToString(), -1);
              int column_index = (int)regKey.GetValue(RegStringInsertBoxShoppingBasketColumnIndex + i.ToString(), -1);
              if (column_width > 0) doc_template_shopping_basket_column_widths.Add(column_header, column_width);
              if (column_index >= 0) doc_template_shopping_basket_column_indices.Add(column_header, column_index);
            }

            try { _f1171_ = bool.Parse((string)regKey.GetValue(RegStringSearchBoxMaximized, _f1171_.ToString())); }
            catch { }
            _f116f_.X = (int)regKey.GetValue(RegStringSearchBoxX, _f116f_.X);
            _f116f_.Y = (int)regKey.GetValue(RegStringSearchBoxY, _f116f_.Y);
            _f1170_.Width = (int)regKey.GetValue(RegStringSearchBoxWidth, _f1170_.Width);
            _f1170_.Height = (int)regKey.GetValue(RegStringSearchBoxHeight, _f1170_.Height);

            _f1176_.X = (int)regKey.GetValue(RegStringComponentLibraryX, _f1176_.X);
            _f1176_.Y = (int)regKey.GetValue(RegStringComponentLibraryY, _f1176_.Y);
            _f1177_.Width = (int)regKey.GetValue(RegStringComponentLibraryWidth, _f1177_.Width);
            _f1177_.Height = (int)regKey.GetValue(RegStringComponentLibraryHeight, _f1177_.Height);
            // The dock string maps to two flags. "Left" sets only _f1173_, "Right" sets only
            // _f1174_, and any other text clears both. A missing entry counts as "Left".
            string library_dock = (string)regKey.GetValue(RegStringComponentLibraryDock, "Left");
            _f1173_ = library_dock == "Left";
            _f1174_ = library_dock == "Right";
            try { _f1175_ = bool.Parse((string)regKey.GetValue(RegStringComponentLibraryTopMost, _f1175_.ToString())); }
            catch { }
            _f1178_ = (int)regKey.GetValue(RegStringComponentLibrarySymbolSize, _f1178_);

            _f117b_.X = (int)regKey.GetValue(RegStringProjectTreeX, _f117b_.X);
            _f117b_.Y = (int)regKey.GetValue(RegStringProjectTreeY, _f117b_.Y);
            _f117c_.Width = (int)regKey.GetValue(RegStringProjectTreeWidth, _f117c_.Width);
            _f117c_.Height = (int)regKey.GetValue(RegStringProjectTreeHeight, _f117c_.Height);
            // Same mapping for the project tree, except that a missing entry counts as "Right".
            string project_tree_dock = (string)regKey.GetValue(RegStringProjectTreeDock, "Right");
            _f1179_ = project_tree_dock == "Left";
            _f117a_ = project_tree_dock == "Right";

            _f1181_ = (int)regKey.GetValue(RegStringLeftDockWidth, _f1181_);
            _f1182_ = (int)regKey.GetValue(RegStringRightDockWidth, _f1182_);
            _f1183_ = (int)regKey.GetValue(RegStringLeftDockActiveTab, _f1183_);
            _f1184_ = (int)regKey.GetValue(RegStringRightDockActiveTab, _f1184_);

            _f1132_ = (string)regKey.GetValue(RegStringZoomKey, _f1132_);
            try { _f1133_ = bool.Parse((string)regKey.GetValue(RegStringReverseMouseWheelDirection, _f1133_.ToString())); }
            catch { }

            // This read defaults to "False" rather than the current value, so a missing entry
            // always turns the option off.
            try { show_internal_connector_designation = bool.Parse((string)regKey.GetValue(RegStringShowInternalConnectorDesignation, "False")); }
            catch { }
            try { _f11a3_ = bool.Parse((string)regKey.GetValue(RegStringAutoInsertTypeString, _f11a3_.ToString())); }
            catch { }
            try { insert_sort_number_as_ident_code = bool.Parse((string)regKey.GetValue(RegStringSetTypeAttribAsIdentCode, insert_sort_number_as_ident_code.ToString())); }
            catch { }

            try { ignore_link_label_case = bool.Parse((string)regKey.GetValue(RegStringIgnoreLinkLabelCase, ignore_link_label_case.ToString())); }
            catch { }

            // Fractional settings such as font sizes go through ReadRegDouble, with the current
            // value as the default.
            automatic_label_font_size = ReadRegDouble(regKey, RegStringAutoInsertFontSize, automatic_label_font_size);
            _f11a5_ = (int)regKey.GetValue(RegStringAutoInsertMaxCount, _f11a5_);
            try { _f11a6_ = bool.Parse((string)regKey.GetValue(RegStringInsertFluidDrawSymbolInsteadOfCatalogSymbol, _f11a6_.ToString())); }
            catch { }
            _f11a4_ = (string)regKey.GetValue(RegStringAutoInsertAttribute, _f11a4_);

            _f11b2_ = (int)regKey.GetValue(RegStringProductSubSet, _f11b2_);

            _f11cb_ = (int)regKey.GetValue(RegStringPrinterMarginLeft, _f11cb_);
            _f11cc_ = (int)regKey.GetValue(RegStringPrinterMarginTop, _f11cc_);
            _f11cd_ = (int)regKey.GetValue(RegStringPrinterMarginRight, _f11cd_);
            _f11ce_ = (int)regKey.GetValue(RegStringPrinterMarginBottom, _f11ce_);

            try { _f11af_ = bool.Parse((string)regKey.GetValue(RegStringPartsListExportHeader, _f11af_.ToString())); }
            catch { }
            try { _f11b0_ = bool.Parse((string)regKey.GetValue(RegStringPartsListExportQuotation, _f11b0_.ToString())); }
            catch { }
            // Only a one-character string is accepted as the parts-list delimiter. ";" sets ';',
            // while an empty or longer string keeps the previous delimiter.
            string export_delimiter = (string)regKey.GetValue(RegStringPartsListExportDelimiter, _f11b1_.ToString());
            if (export_delimiter.Length == 1)
            {
              _f11b1_ = export_delimiter[0];
            }

            if (regKeyProf != null)
            {
              try { _f1141_ = bool.Parse((string)regKeyProf.GetValue(RegStringShowDimensionUnit, _f1141_.ToString())); }
              catch { }
              try { _f1144_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDimensioning, _f1144_.ToString())); }
              catch { }

              // The dimension unit round-trips through its name in the same way as the grid unit.
              string dunit = (string)regKeyProf.GetValue(RegStringDimensionUnit, GalriVia.FTConvert.GetUnitLengthStr(_f1140_));
              _f1140_ = GalriVia.FTConvert.GetFTUnitLength(dunit);
              _f1142_ = (int)regKeyProf.GetValue(RegStringDimensionDecimals, _f1142_);
              _f1145_ = (int)regKeyProf.GetValue(RegStringDimensionDefaultLayer, _f1145_);
              _f1143_ = ReadRegDouble(regKeyProf, RegStringDimensionScale, _f1143_);

              try { strict_connections = bool.Parse((string)regKeyProf.GetValue(RegStringStrictConnections, strict_connections.ToString())); }
              catch { }
              try { _f1134_ = bool.Parse((string)regKeyProf.GetValue(RegStringEnableAutoConnect, _f1134_.ToString())); }
              catch { }
              try { _f1135_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectPneumaticHorizontal, _f1135_.ToString())); }
              catch { }
              try { _f1136_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectPneumaticVertical, _f1136_.ToString())); }
              catch { }
              try { _f1137_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectElectricHorizontal, _f1137_.ToString())); }
              catch { }
              try { _f1138_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectElectricVertical, _f1138_.ToString())); }
              catch { }
              try { _f1139_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectHydraulicHorizontal, _f1139_.ToString())); }
              catch { }
              try { _f113a_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectHydraulicVertical, _f113a_.ToString())); }
              catch { }
              try { _f113b_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectDigitalHorizontal, _f113b_.ToString())); }
              catch { }
              try { _f113c_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectDigitalVertical, _f113c_.ToString())); }
              catch { }
              try { _f113d_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectGrafcetHorizontal, _f113d_.ToString())); }
              catch { }
              try { _f113e_ = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectGrafcetVertical, _f113e_.ToString())); }
              catch { }

              // Default font sizes for labels, lists and diagrams come only from the profile key.
              // Each keeps its current value when its entry is missing.
              _f1185_ = ReadRegDouble(regKeyProf, RegStringComponentIDFontSize, _f1185_);
              _f1186_ = ReadRegDouble(regKeyProf, RegStringLineIDFontSize, _f1186_);
              _f1187_ = ReadRegDouble(regKeyProf, RegStringConnectorIDFontSize, _f1187_);
              _f1188_ = ReadRegDouble(regKeyProf, RegStringTerminalIDFontSize, _f1188_);
              _f1189_ = ReadRegDouble(regKeyProf, RegStringDefaultTextFontSize, _f1189_);
              _f118a_ = ReadRegDouble(regKeyProf, RegStringCrossReferenceFontSize, _f118a_);
              _f118b_ = ReadRegDouble(regKeyProf, RegStringDimensionFontSize, _f118b_);
              _f118d_ = ReadRegDouble(regKeyProf, RegStringPartsListFontSize, _f118d_);
              _f118e_ = ReadRegDouble(regKeyProf, RegStringTerminalAssignmentDiagFontSize, _f118e_);
              _f118f_ = ReadRegDouble(regKeyProf, RegStringCableMapFontSize, _f118f_);
              _f1190_ = ReadRegDouble(regKeyProf, RegStringCableListFontSize, _f1190_);
              _f1191_ = ReadRegDouble(regKeyProf, RegStringTubeListFontSize, _f1191_);
              _f1192_ = ReadRegDouble(regKeyProf, RegStringWiringListFontSize, _f1192_);

              _f1193_ = ReadRegDouble(regKeyProf, RegStringContactImageFontSize, _f1193_);


              try { _f1112_ = bool.Parse((string)regKeyProf.GetValue(RegStringEnableBackgroundCheck, _f1112_.ToString())); }
              catch { }
            }
          }
          catch
          {
          }

          // regKeyLocation is either regKey or forcedLocation, so closing these keys also covers
          // it. These closes run only when the main key exists.
          regKey.Close();
          if (forcedLocation != null) forcedLocation.Close();
          if (regKeyProf != null) regKeyProf.Close();
        }
      }

      /// <summary>
      /// Loads one real-valued parameter from two entries: a unit name and a numeric value. When a
      /// unit name is stored, it replaces param.unit. The stored value is taken as being in that
      /// unit, and the parameter's current value in that unit is the default.
      /// </summary>
      private void ReadRegParameterReal(Microsoft.Win32.RegistryKey regKey, string RegStringUnit, string RegStringValue, GalriVia.ComponentLibrary.ComponentClass.FTParameterReal param)
      {
        string unit = (string)regKey.GetValue(RegStringUnit, "");
        if (!string.IsNullOrEmpty(unit)) param.unit = GalriVia.ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(unit);
        // With an empty unit name, both GetValue and SetValue receive an empty string, so the
        // value is read and written with no explicit unit.
        double value = ReadRegDouble(regKey, RegStringValue, param.GetValue(unit));
        param.SetValue(value, unit);
        // Clamps the result using the values from GetMoUnitValue, GetMoUnitMinValue and
        // GetMoUnitMaxValue. A stored value below the minimum becomes the minimum, and one above
        // the maximum becomes the maximum.
        if (param.GetMoUnitValue() < param.GetMoUnitMinValue()) param.SetValue(param.GetMoUnitMinValue());
        if (param.GetMoUnitValue() > param.GetMoUnitMaxValue()) param.SetValue(param.GetMoUnitMaxValue());
      }
    }
  }
}
