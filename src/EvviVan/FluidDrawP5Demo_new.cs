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
using OPCDAServerSearchControl;
using OPCDAItemSearchControl;
using GalriVia;

namespace EvviVan
{
  public partial class FluidDrawP5Demo_new : Form
  {
    public partial class RegistryKey
    {
      public RegistryKey(FluidDrawP5Demo_new owner, string reg_path, string reg_path_prof)
      {
        // Both culture calls run before the early return, so they happen even when reg_path is
        // null.
        SetCultureInfo("BB2E617C-0920-11d1-9A0B-00C04FC2D6C1");
        SetCultureInfo("E357FCCD-A995-4576-B01F-234630154E96");
        // The automatic language defaults to ENUS. Only an exact EN-GB UI culture maps to ENGB,
        // and only the DE, ES, FR and IT prefixes map to their own codes. Every other culture,
        // including other English variants, stays ENUS.
        string auto = "ENUS";
        string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.ToUpper();
        if (lang == "EN-GB") auto = "ENGB";
        else if (lang.StartsWith("DE-")) auto = "DE";
        else if (lang.StartsWith("ES-")) auto = "ES";
        else if (lang.StartsWith("FR-")) auto = "FR";
        else if (lang.StartsWith("IT-")) auto = "IT";
        // The program and catalogue languages are both seeded here, before any registry access, so
        // a null reg_path or a missing registry value still leaves the auto-detected language in
        // place. Stored languages read later override these seeds.
        GalriVia.SharedResources.language_program = language_program = auto;
        GalriVia.SharedResources.language_product_catalog = language_product_catalog = auto;

        // With no registry path, only the culture-based language defaults apply and every other
        // setting keeps its field initializer.
        if (reg_path == null) return;
        Microsoft.Win32.RegistryKey regKey = GalriVia.RegistryTools.OpenSubKey(reg_path);
        Microsoft.Win32.RegistryKey regKeyLocation = regKey;
        // The writable open of the same path serves only to read the force-folder flag. When that
        // flag is true, folder paths are read through this key instead of regKey. It is closed
        // separately at the end.
        Microsoft.Win32.RegistryKey forcedLocation = GalriVia.RegistryTools.OpenSubKeyWritable(reg_path);
        if (forcedLocation != null)
        {
          try { userForceFolderLocation = bool.Parse((string)forcedLocation.GetValue(RegStringForceFolderLocations, userForceFolderLocation.ToString())); }
          catch { }
          // From here on, folder locations come from forcedLocation whenever the flag parsed as
          // true. A missing or unparsable flag keeps the prior userForceFolderLocation value.
          if (userForceFolderLocation) regKeyLocation = forcedLocation;
        }

        Microsoft.Win32.RegistryKey regKeyProf = GalriVia.RegistryTools.OpenSubKey(reg_path_prof);

        // If the main key cannot be opened, nothing is read and nothing is closed, including
        // forcedLocation and regKeyProf when those did open.
        if (regKey != null)
        {
          // This outer try ends reading at the first uncaught failure, such as a REG_SZ stored
          // where an int is cast. Every setting assigned before that point keeps its newly read
          // value, and every setting after it keeps its default.
          try
          {
            // These toolbar positions are direct int casts with no try of their own. A value of
            // the wrong registry type throws, which skips every later setting through the outer
            // catch.
            ftEditX = (int)regKey.GetValue(RegStringToolStripFileEditX, ftEditX);
            ftEditY = (int)regKey.GetValue(RegStringToolStripFileEditY, ftEditY);
            ftAlignX = (int)regKey.GetValue(RegStringtoolStripAlignTransformX, ftAlignX);
            ftAlignY = (int)regKey.GetValue(RegStringtoolStripAlignTransformY, ftAlignY);
            ftViewX = (int)regKey.GetValue(RegStringToolStripViewX, ftViewX);
            ftViewY = (int)regKey.GetValue(RegStringToolStripViewY, ftViewY);
            ftHelpX = (int)regKey.GetValue(RegStringToolStripHelpX, ftHelpX);
            ftHelpY = (int)regKey.GetValue(RegStringToolStripHelpY, ftHelpY);
            ftDrawX = (int)regKey.GetValue(RegStringToolStripDrawX, ftDrawX);
            ftDrawY = (int)regKey.GetValue(RegStringToolStripDrawY, ftDrawY);
            ftPenX = (int)regKey.GetValue(RegStringToolStripPenBrushX, ftPenX);
            ftPenY = (int)regKey.GetValue(RegStringToolStripPenBrushY, ftPenY);
            ftDimensionX = (int)regKey.GetValue(RegStringToolStripDimensionX, ftDimensionX);
            ftDimensionY = (int)regKey.GetValue(RegStringToolStripDimensionY, ftDimensionY);
            ftSnapX = (int)regKey.GetValue(RegStringToolStripSnapX, ftSnapX);
            ftSnapY = (int)regKey.GetValue(RegStringToolStripSnapY, ftSnapY);
            ftLayerX = (int)regKey.GetValue(RegStringToolStripLayerX, ftLayerX);
            ftLayerY = (int)regKey.GetValue(RegStringToolStripLayerY, ftLayerY);
            ftSimulateX = (int)regKey.GetValue(RegStringToolStripSimulateX, ftSimulateX);
            ftSimulateY = (int)regKey.GetValue(RegStringToolStripSimulateY, ftSimulateY);
            ftDiagnosisX = (int)regKey.GetValue(RegStringToolStripDiagnosisX, ftDiagnosisX);
            ftDiagnosisY = (int)regKey.GetValue(RegStringToolStripDiagnosisY, ftDiagnosisY);

            // Per-profile settings come from regKeyProf, which is null when reg_path_prof is
            // absent. Blocks guarded by this check keep their defaults in that case.
            if (regKeyProf != null)
            {
              // Each boolean is stored as the text "True" or "False". The default is passed
              // through ToString so that a missing value parses back to the current field value,
              // and a malformed value is swallowed, leaving the field unchanged.
              try { automaticUpdateDays = (int)regKeyProf.GetValue(RegStringAutomaticUpdates, automaticUpdateDays); }
              catch { }
              try { enable_add_ons = bool.Parse((string)regKeyProf.GetValue(RegStringEnableAddOns, enable_add_ons.ToString())); }
              catch { }
              try { GalriVia.SharedResources.enable_drawing_frames_editor = bool.Parse((string)regKeyProf.GetValue(RegStringDrawingFrameEditor, GalriVia.SharedResources.enable_drawing_frames_editor.ToString())); }
              catch { }
              try { GalriVia.SharedResources.export_pdf_links = bool.Parse((string)regKeyProf.GetValue(RegStringExportPDFLinks, GalriVia.SharedResources.export_pdf_links.ToString())); }
              catch { }
              // These strings are also pushed into SharedResources, so the shared copy and the
              // form's own field always hold the same value after each read.
              GalriVia.SharedResources.designation_format_string_fluidic = designation_format_string_fluidic = (string)regKeyProf.GetValue(RegStringDesignationFormatStringFluidic, designation_format_string_fluidic);
              GalriVia.SharedResources.designation_format_string_electric = designation_format_string_electric = (string)regKeyProf.GetValue(RegStringDesignationFormatStringElectric, designation_format_string_electric);
              GalriVia.SharedResources.designation_format_string_user_defined = designation_format_string_user_defined = (string)regKeyProf.GetValue(RegStringDesignationFormatStringUserDefined, designation_format_string_user_defined);
              try { auto_designation_enumeration = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDesignationEnumeration, auto_designation_enumeration.ToString())); }
              catch { }
              try { auto_designation_consider_project = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDesignationConsiderProject, auto_designation_consider_project.ToString())); }
              catch { }
              GalriVia.SharedResources.reference_format_string = reference_format_string = (string)regKeyProf.GetValue(RegStringReferenceFormatString, reference_format_string);
              try { GalriVia.SharedResources.reference_suppress_inherited = reference_suppress_inherited = bool.Parse((string)regKeyProf.GetValue(RegStringReferenceSuppressInherited, reference_suppress_inherited.ToString())); }
              catch { }
              try { frame_fluidic_designation_text = bool.Parse((string)regKeyProf.GetValue(RegStringFrameFluidicDesignationText, frame_fluidic_designation_text.ToString())); }
              catch { }
              try { frame_electric_designation_text = bool.Parse((string)regKeyProf.GetValue(RegStringFrameElectricDesignationText, frame_electric_designation_text.ToString())); }
              catch { }
              try { frame_user_defined_designation_text = bool.Parse((string)regKeyProf.GetValue(RegStringFrameUserDefinedDesignationText, frame_user_defined_designation_text.ToString())); }
              catch { }
              try { auto_detect_line_direction = bool.Parse((string)regKeyProf.GetValue(RegStringAutoLineDirection, auto_detect_line_direction.ToString())); }
              catch { }
            }

            try { list_unplaced_components = bool.Parse((string)regKeyProf.GetValue(RegStringUnplacedObjects, list_unplaced_components.ToString())); }
            catch { }
            try { frame_designation_text = bool.Parse((string)regKey.GetValue(RegStringFrameDesignationText, frame_designation_text.ToString())); }
            catch { }

            GalriVia.SharedResources.language_program = language_program = (string)regKey.GetValue(RegStringLanguageProgram, language_program);
            GalriVia.SharedResources.language_product_catalog = language_product_catalog = (string)regKey.GetValue(RegStringLanguageProductCatalogue, language_product_catalog);
            if (regKeyProf != null)
            {
              GalriVia.SharedResources.language_component = language_component = (string)regKeyProf.GetValue(RegStringLanguageCustom, language_component);
              GalriVia.SharedResources.language_layer = language_layer = (string)regKeyProf.GetValue(RegStringLanguageLayer, language_layer);
            }

            // An unrecognised or missing render-mode string leaves menuStripRenderMode unchanged.
            // Only the exact texts Professional, System and RenderManager switch it.
            string tstyle = (string)regKey.GetValue(RegStringRenderMode, "");
            if (tstyle == "Professional") menuStripRenderMode = ToolStripRenderMode.Professional;
            else if (tstyle == "System") menuStripRenderMode = ToolStripRenderMode.System;
            else if (tstyle == "RenderManager") menuStripRenderMode = ToolStripRenderMode.ManagerRenderMode;

            if (regKeyProf != null)
            {
              try { show_rulers = bool.Parse((string)regKeyProf.GetValue(RegStringShowRulers, show_rulers.ToString())); }
              catch { }
              try { show_page_splitters = bool.Parse((string)regKeyProf.GetValue(RegStringShowPageSplitters, show_page_splitters.ToString())); }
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

            // The stored value is an absolute DPI and is divided by 96 to give a scale factor,
            // clamped to the range 1 to 10. For example, a stored 144 gives 1.5. A stored 48 gives
            // 0.5, which is raised to 1. When no value is stored, the current dpi_scale times 96
            // is passed as the default, so the scale stays as it was.
            double dpi = ReadRegDouble(regKey, RegStringScreenResolution, dpi_scale * 96) / 96;
            if (dpi < 1) dpi = 1;
            if (dpi > 10) dpi = 10;
            GalriVia.SharedResources.dpi_scale = dpi_scale = dpi;
            // The saved window size is multiplied by the scale only when the scale is above 1 and
            // both dimensions are positive. With a scale of 1.5, a 1000 x 700 size becomes 1500 x
            // 1050. The window size is read again from the registry further down, which replaces
            // this scaled value whenever a stored width or height exists.
            if (dpi_scale > 1 && window_size.Width > 0 && window_size.Height > 0) window_size = new Size((int)(window_size.Width * dpi_scale), (int)(window_size.Height * dpi_scale));

            try
            {
              // The stored digit count can only raise the shared design_code_digits, never lower
              // it. For example, a stored 3 against a current 5 keeps 5. A non-integer value fails
              // the cast and leaves the current count unchanged.
              int dig = (int)regKey.GetValue(RegStringIDC, GalriVia.SharedResources.design_code_digits);
              GalriVia.SharedResources.design_code_digits = Math.Max(dig, GalriVia.SharedResources.design_code_digits);
            }
            catch { }
            try { GalriVia.SharedResources.valve_act_pos_compat = bool.Parse((string)regKey.GetValue(RegStringValveActPosCompat, GalriVia.SharedResources.valve_act_pos_compat.ToString())); }
            catch { }

            try { open_files_maximized = bool.Parse((string)regKey.GetValue(RegStringOpenFilesMaximized, open_files_maximized.ToString())); }
            catch { }

            try { show_connector_snap = bool.Parse((string)regKey.GetValue(RegStringShowConnectorSnap, show_connector_snap.ToString())); }
            catch { }

            try { show_page_borders = bool.Parse((string)regKey.GetValue(RegStringShowPageBorders, show_page_borders.ToString())); }
            catch { }
            try { snap_to_grid = bool.Parse((string)regKey.GetValue(RegStringSnapToGrid, snap_to_grid.ToString())); }
            catch { }
            draw_grid = ReadRegDouble(regKey, RegStringGridWidth, draw_grid);
            try { show_grid = bool.Parse((string)regKey.GetValue(RegStringShowGrid, show_grid.ToString())); }
            catch { }
            // Unlike the render mode, any grid style other than Point or Cross, including an
            // unknown string, resets grid_style to Line.
            string gridstyle = (string)regKey.GetValue(RegStringGridStyle, "Line");
            if (gridstyle == "Point") grid_style = gridStyle.Point;
            else if (gridstyle == "Cross") grid_style = gridStyle.Cross;
            else grid_style = gridStyle.Line;

            // The unit is stored as its string form. The current unit, converted to a string, is
            // the default, so a missing value round-trips to the same unit.
            string gunit = (string)regKey.GetValue(RegStringGridUnit, GalriVia.FTConvert.GetUnitLengthStr(grid_unit));
            grid_unit = GalriVia.FTConvert.GetFTUnitLength(gunit);

            try { snap_to_grid = bool.Parse((string)regKey.GetValue(RegStringSnapToGrid, snap_to_grid.ToString())); }
            catch { }
            if (regKeyProf != null)
            {
              try { snap_to_endpoint = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToEndPoint, snap_to_endpoint.ToString())); }
              catch { }
              try { snap_to_midpoint = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToMidPoint, snap_to_midpoint.ToString())); }
              catch { }
              try { snap_to_center = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToCenter, snap_to_center.ToString())); }
              catch { }
              try { snap_to_intersection = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToIntersection, snap_to_intersection.ToString())); }
              catch { }
              try { snap_to_connector = bool.Parse((string)regKeyProf.GetValue(RegStringSnapToConnector, snap_to_connector.ToString())); }
              catch { }
            }

            // Each path has environment variables expanded after reading, so the stored text may
            // contain placeholders. The current path is the default when nothing is stored.
            path_circuits = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationCircuits, path_circuits));
            path_projects = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationProjects, path_projects));
            path_components = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationLibraries, path_components));
            path_drawing_frames = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationDrawingFrames, path_drawing_frames));
            path_listtables = ExpandEnvVariables((string)regKeyLocation.GetValue(RegStringFolderLocationListsAndTables, path_listtables));
            if (regKeyProf != null)
            {
              path_custom_databases = ExpandEnvVariables((string)regKeyProf.GetValue(RegStringFolderLocationCustomDataBases, path_custom_databases));
              path_custom_translationtables = ExpandEnvVariables((string)regKeyProf.GetValue(RegStringFolderLocationCustomTranslationTables, path_custom_translationtables));
            }

            try { compress_files = bool.Parse((string)regKey.GetValue(RegStringCompressFiles, compress_files.ToString())); }
            catch { }
            try { create_backup_files = bool.Parse((string)regKey.GetValue(RegStringCreateBackupFiles, create_backup_files.ToString())); }
            catch { }
            try { write_lock_files = bool.Parse((string)regKey.GetValue(RegStringWriteLockFiles, write_lock_files.ToString())); }
            catch { }
            try { save_project_as_single_file = bool.Parse((string)regKey.GetValue(RegStringSaveNewProjectAsSingleFile, save_project_as_single_file.ToString())); }
            catch { }
            try { special_printer_props_dialog = bool.Parse((string)regKey.GetValue(RegStringSpecialPrinterPropsDialog, special_printer_props_dialog.ToString())); }
            catch { }

            try { new_project_folder = bool.Parse((string)regKey.GetValue(RegStringCreateFolderForNewProjects, new_project_folder.ToString())); }
            catch { }

            try { option_inherit = bool.Parse((string)regKey.GetValue(RegStringInheritFromGlobalOptions, option_inherit.ToString())); }
            catch { }

            try { enable_online_services = GalriVia.SharedResources.enable_online_services = bool.Parse((string)regKey.GetValue(RegStringEnableZalleviaOnlineServices, enable_online_services.ToString())); }
            catch { }

            try { window_maximized = bool.Parse((string)regKey.GetValue(RegStringWindowMaximized, window_maximized.ToString())); }
            catch { }
            window_location.X = (int)regKey.GetValue(RegStringWindowX, window_location.X);
            window_location.Y = (int)regKey.GetValue(RegStringWindowY, window_location.Y);
            window_size.Width = (int)regKey.GetValue(RegStringWindowWidth, window_size.Width);
            window_size.Height = (int)regKey.GetValue(RegStringWindowHeight, window_size.Height);

            try
            {
              List<string> search_columns = new List<string>();
              // Indexed entries start at 1 and stop at the first missing or empty name, so a gap
              // ends the list. At most 99 entries are read. Duplicate names are dropped, and the
              // current list is replaced only when at least one name was found.
              for (int i = 1; i < 100; i++)
              {
                string search_column = (string)regKey.GetValue(RegStringInsertBoxSearchColmn + i.ToString(), "");
                if (string.IsNullOrEmpty(search_column))
                {
                  break;
                }
                if (!search_columns.Contains(search_column)) search_columns.Add(search_column);
              }
              if (search_columns.Count > 0) doc_template_search_columns = search_columns;
            }
            catch { }

            try { search_fuzzy = bool.Parse((string)regKey.GetValue(RegStringFuzzySearch, search_fuzzy.ToString())); }
            catch { }

            try { doc_template_maximized = bool.Parse((string)regKey.GetValue(RegStringInsertBoxMaximized, doc_template_maximized.ToString())); }
            catch { }
            doc_template_location.X = (int)regKey.GetValue(RegStringInsertBoxX, doc_template_location.X);
            doc_template_location.Y = (int)regKey.GetValue(RegStringInsertBoxY, doc_template_location.Y);
            doc_template_size.Width = (int)regKey.GetValue(RegStringInsertBoxWidth, doc_template_size.Width);
            doc_template_size.Height = (int)regKey.GetValue(RegStringInsertBoxHeight, doc_template_size.Height);

            // The dictionaries are cleared first so that only the stored columns remain. A width
            // is kept only if it is above 0, and an index only if it is 0 or above, because -1 is
            // the default that marks "not stored". The first occurrence of a repeated header wins.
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
                int column_width = (int)regKey.GetValue(RegStringInsertBoxListColumnWidth + i.ToString(), -1);
                int column_index = (int)regKey.GetValue(RegStringInsertBoxListColumnIndex + i.ToString(), -1);
                if ((column_width > 0) && !doc_template_column_widths.ContainsKey(column_header)) doc_template_column_widths.Add(column_header, column_width);
                if ((column_index >= 0) && !doc_template_column_indices.ContainsKey(column_header)) doc_template_column_indices.Add(column_header, column_index);
              }
            }
            catch { }

            // This loop follows the same 1 to 99, stop-at-first-empty scheme as the column list
            // above. Widths must be positive and indices non-negative to be stored.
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

            try { doc_template_search_maximized = bool.Parse((string)regKey.GetValue(RegStringSearchBoxMaximized, doc_template_search_maximized.ToString())); }
            catch { }
            doc_template_search_location.X = (int)regKey.GetValue(RegStringSearchBoxX, doc_template_search_location.X);
            doc_template_search_location.Y = (int)regKey.GetValue(RegStringSearchBoxY, doc_template_search_location.Y);
            doc_template_search_size.Width = (int)regKey.GetValue(RegStringSearchBoxWidth, doc_template_search_size.Width);
            doc_template_search_size.Height = (int)regKey.GetValue(RegStringSearchBoxHeight, doc_template_search_size.Height);

            library_location.X = (int)regKey.GetValue(RegStringComponentLibraryX, library_location.X);
            library_location.Y = (int)regKey.GetValue(RegStringComponentLibraryY, library_location.Y);
            library_size.Width = (int)regKey.GetValue(RegStringComponentLibraryWidth, library_size.Width);
            library_size.Height = (int)regKey.GetValue(RegStringComponentLibraryHeight, library_size.Height);
            // The dock is stored as a side name. Any text other than Left or Right clears both
            // flags, which leaves the panel undocked.
            string library_dock = (string)regKey.GetValue(RegStringComponentLibraryDock, "Left");
            library_dock_left = library_dock == "Left";
            library_dock_right = library_dock == "Right";
            try { library_topmost = bool.Parse((string)regKey.GetValue(RegStringComponentLibraryTopMost, library_topmost.ToString())); }
            catch { }
            library_symbol_size = (int)regKey.GetValue(RegStringComponentLibrarySymbolSize, library_symbol_size);

            project_tree_location.X = (int)regKey.GetValue(RegStringProjectTreeX, project_tree_location.X);
            project_tree_location.Y = (int)regKey.GetValue(RegStringProjectTreeY, project_tree_location.Y);
            project_tree_size.Width = (int)regKey.GetValue(RegStringProjectTreeWidth, project_tree_size.Width);
            project_tree_size.Height = (int)regKey.GetValue(RegStringProjectTreeHeight, project_tree_size.Height);
            // This read defaults to Right, while the library above defaults to Left, so the two
            // panels start on opposite sides.
            string project_tree_dock = (string)regKey.GetValue(RegStringProjectTreeDock, "Right");
            project_tree_dock_left = project_tree_dock == "Left";
            project_tree_dock_right = project_tree_dock == "Right";

            left_dock_size = (int)regKey.GetValue(RegStringLeftDockWidth, left_dock_size);
            right_dock_size = (int)regKey.GetValue(RegStringRightDockWidth, right_dock_size);
            left_dock_active_tab = (int)regKey.GetValue(RegStringLeftDockActiveTab, left_dock_active_tab);
            right_dock_active_tab = (int)regKey.GetValue(RegStringRightDockActiveTab, right_dock_active_tab);

            zoom_key = (string)regKey.GetValue(RegStringZoomKey, zoom_key);
            try { reverse_mouse_wheel = bool.Parse((string)regKey.GetValue(RegStringReverseMouseWheelDirection, reverse_mouse_wheel.ToString())); }
            catch { }

            // The default here is the literal "False" rather than the current field value, so a
            // missing entry always sets the flag false.
            try { show_internal_connector_designation = bool.Parse((string)regKey.GetValue(RegStringShowInternalConnectorDesignation, "False")); }
            catch { }
            try { automatic_label_text = bool.Parse((string)regKey.GetValue(RegStringAutoInsertTypeString, automatic_label_text.ToString())); }
            catch { }
            try { insert_sort_number_as_ident_code = bool.Parse((string)regKey.GetValue(RegStringSetTypeAttribAsIdentCode, insert_sort_number_as_ident_code.ToString())); }
            catch { }
            // The shared copy is assigned outside the try, so it mirrors the field even when
            // parsing failed and the field kept its default.
            GalriVia.SharedResources.insert_sort_number_as_ident_code = insert_sort_number_as_ident_code;

            try { ignore_link_label_case = bool.Parse((string)regKey.GetValue(RegStringIgnoreLinkLabelCase, ignore_link_label_case.ToString())); }
            catch { }
            GalriVia.SharedResources.ignore_link_label_case = ignore_link_label_case;

            automatic_label_font_size = ReadRegDouble(regKey, RegStringAutoInsertFontSize, automatic_label_font_size);
            automatic_label_max = (int)regKey.GetValue(RegStringAutoInsertMaxCount, automatic_label_max);
            try { automatic_label_fluiddraw_symbol = bool.Parse((string)regKey.GetValue(RegStringInsertFluidDrawSymbolInsteadOfCatalogSymbol, automatic_label_fluiddraw_symbol.ToString())); }
            catch { }
            automatic_attribute = (string)regKey.GetValue(RegStringAutoInsertAttribute, automatic_attribute);

            productsubset_idx = (int)regKey.GetValue(RegStringProductSubSet, productsubset_idx);

            printer_margin_left = (int)regKey.GetValue(RegStringPrinterMarginLeft, printer_margin_left);
            printer_margin_top = (int)regKey.GetValue(RegStringPrinterMarginTop, printer_margin_top);
            printer_margin_right = (int)regKey.GetValue(RegStringPrinterMarginRight, printer_margin_right);
            printer_margin_bottom = (int)regKey.GetValue(RegStringPrinterMarginBottom, printer_margin_bottom);

            try { export_header = bool.Parse((string)regKey.GetValue(RegStringPartsListExportHeader, export_header.ToString())); }
            catch { }
            try { export_quotation = bool.Parse((string)regKey.GetValue(RegStringPartsListExportQuotation, export_quotation.ToString())); }
            catch { }
            // Only a single-character string replaces the delimiter. Empty or longer text keeps
            // the current character.
            string export_delimiter = (string)regKey.GetValue(RegStringPartsListExportDelimiter, export_delimiter_char.ToString());
            if (export_delimiter.Length == 1)
            {
              export_delimiter_char = export_delimiter[0];
            }

            if (regKeyProf != null)
            {
              try { show_dimension_unit = bool.Parse((string)regKeyProf.GetValue(RegStringShowDimensionUnit, show_dimension_unit.ToString())); }
              catch { }
              try { auto_dimensioning = bool.Parse((string)regKeyProf.GetValue(RegStringAutoDimensioning, auto_dimensioning.ToString())); }
              catch { }

              string dunit = (string)regKeyProf.GetValue(RegStringDimensionUnit, GalriVia.FTConvert.GetUnitLengthStr(dimension_unit));
              dimension_unit = GalriVia.FTConvert.GetFTUnitLength(dunit);
              dimension_decimals = (int)regKeyProf.GetValue(RegStringDimensionDecimals, dimension_decimals);
              dim_layer_idx = (int)regKeyProf.GetValue(RegStringDimensionDefaultLayer, dim_layer_idx);
              dimension_scale = ReadRegDouble(regKeyProf, RegStringDimensionScale, dimension_scale);

              try { strict_connections = bool.Parse((string)regKeyProf.GetValue(RegStringStrictConnections, strict_connections.ToString())); }
              catch { }
              try { auto_connect = bool.Parse((string)regKeyProf.GetValue(RegStringEnableAutoConnect, auto_connect.ToString())); }
              catch { }
              try { autoconnect_pneumatic_horizontal = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectPneumaticHorizontal, autoconnect_pneumatic_horizontal.ToString())); }
              catch { }
              try { autoconnect_pneumatic_vertical = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectPneumaticVertical, autoconnect_pneumatic_vertical.ToString())); }
              catch { }
              try { autoconnect_electric_horizontal = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectElectricHorizontal, autoconnect_electric_horizontal.ToString())); }
              catch { }
              try { autoconnect_electric_vertical = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectElectricVertical, autoconnect_electric_vertical.ToString())); }
              catch { }
              try { autoconnect_hydraulic_horizontal = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectHydraulicHorizontal, autoconnect_hydraulic_horizontal.ToString())); }
              catch { }
              try { autoconnect_hydraulic_vertical = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectHydraulicVertical, autoconnect_hydraulic_vertical.ToString())); }
              catch { }
              try { autoconnect_digital_horizontal = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectDigitalHorizontal, autoconnect_digital_horizontal.ToString())); }
              catch { }
              try { autoconnect_digital_vertical = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectDigitalVertical, autoconnect_digital_vertical.ToString())); }
              catch { }
              try { autoconnect_grafcet_horizontal = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectGrafcetHorizontal, autoconnect_grafcet_horizontal.ToString())); }
              catch { }
              try { autoconnect_grafcet_vertical = bool.Parse((string)regKeyProf.GetValue(RegStringAutoConnectGrafcetVertical, autoconnect_grafcet_vertical.ToString())); }
              catch { }

              component_id_fontsize = ReadRegDouble(regKeyProf, RegStringComponentIDFontSize, component_id_fontsize);
              line_id_fontsize = ReadRegDouble(regKeyProf, RegStringLineIDFontSize, line_id_fontsize);
              connector_id_fontsize = ReadRegDouble(regKeyProf, RegStringConnectorIDFontSize, connector_id_fontsize);
              terminal_id_fontsize = ReadRegDouble(regKeyProf, RegStringTerminalIDFontSize, terminal_id_fontsize);
              default_text_fontsize = ReadRegDouble(regKeyProf, RegStringDefaultTextFontSize, default_text_fontsize);
              xref_source_fontsize = ReadRegDouble(regKeyProf, RegStringCrossReferenceFontSize, xref_source_fontsize);
              dim_fontsize = ReadRegDouble(regKeyProf, RegStringDimensionFontSize, dim_fontsize);
              bom_fontsize = ReadRegDouble(regKeyProf, RegStringPartsListFontSize, bom_fontsize);
              terminal_fontsize = ReadRegDouble(regKeyProf, RegStringTerminalAssignmentDiagFontSize, terminal_fontsize);
              cablemap_fontsize = ReadRegDouble(regKeyProf, RegStringCableMapFontSize, cablemap_fontsize);
              cable_fontsize = ReadRegDouble(regKeyProf, RegStringCableListFontSize, cable_fontsize);
              tube_fontsize = ReadRegDouble(regKeyProf, RegStringTubeListFontSize, tube_fontsize);
              wire_fontsize = ReadRegDouble(regKeyProf, RegStringWiringListFontSize, wire_fontsize);

              contactimage_fontsize = ReadRegDouble(regKeyProf, RegStringContactImageFontSize, contactimage_fontsize);

              // Each project draw key has its own registry name, taken as reg_key with its first
              // character removed. Each key is parsed independently, so one bad value does not
              // affect the others.
              foreach (GalriVia.FTCircuit.draw_project_key pw in default_circuit.project_draw_keys)
              {
                try { pw.enabled = bool.Parse((string)regKeyProf.GetValue(pw.reg_key.Substring(1), pw.enabled.ToString())); }
                catch { }
              }

              try { background_check = bool.Parse((string)regKeyProf.GetValue(RegStringEnableBackgroundCheck, background_check.ToString())); }
              catch { }
            }
          }
          catch
          {
          }

          // Reached even after a swallowed exception, because the catch is empty and control falls
          // through to these Close calls.
          regKey.Close();
          if (forcedLocation != null) forcedLocation.Close();
          if (regKeyProf != null) regKeyProf.Close();
        }
      }

      /// <summary>
      /// Reads an optional unit and then a value for a real parameter, and clamps the result to the
      /// parameter's minimum and maximum. These bounds are checked in the parameter's base unit.
      /// </summary>
      private void ReadRegParameterReal(Microsoft.Win32.RegistryKey regKey, string RegStringUnit, string RegStringValue, GalriVia.FTParameters.FTParameterTypes.FTParameterReal param)
      {
        string unit = (string)regKey.GetValue(RegStringUnit, "");
        // An empty or missing unit leaves param.unit unchanged. The empty string is still passed
        // to GetValue and SetValue below.
        if (!string.IsNullOrEmpty(unit)) param.unit = GalriVia.FTParameters.FTParameterTypes.FTParameterUnit.GetParameterUnit(unit);
        // The parameter's current value, expressed in the stored unit, is the default, so a
        // missing value rewrites the same quantity.
        double value = ReadRegDouble(regKey, RegStringValue, param.GetValue(unit));
        param.SetValue(value, unit);
        // Clamping happens after SetValue, so an out-of-range stored value is pulled to the nearer
        // limit rather than rejected.
        if (param.GetMoUnitValue() < param.GetMoUnitMinValue()) param.SetValue(param.GetMoUnitMinValue());
        if (param.GetMoUnitValue() > param.GetMoUnitMaxValue()) param.SetValue(param.GetMoUnitMaxValue());
      }
    }
  }
}
