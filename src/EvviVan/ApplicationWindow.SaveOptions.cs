/*
 * Saves application settings to the current user's registry and reads some of them back, and holds
 * small records, comparers, enums and delegate types that the main window uses.
 * ApplicationOptions.SaveOptions, LibraryTabOptions.SaveOptions and WindowLayout._f11ed_ delete
 * their main key tree before rewriting it. Their readers walk numbered value or subkey series and
 * stop at the first gap, so a shorter list saved after a longer one leaves no stale entries
 * behind. RLA passes values to and from another process through named values (MESSAGE, CANCEL,
 * UPDATE, LicCount) under one registry key. Its waits poll that key once per second on a
 * background worker, which runs through a progress-dialog delegate handed to its constructor.
 */
namespace EvviVan {

public partial class ApplicationWindow : System.Windows.Forms.Form {
  public partial class ApplicationOptions {
    /// <summary>
    /// Writes back every value that the constructor (FluidDrawP5Demo_new.cs) reads, in its order,
    /// under the same names and in the same key. Always returns true; every registry failure is
    /// swallowed, so callers cannot tell whether the values were written.
    /// </summary>
    public bool SaveOptions (string reg_path, string reg_path_prof) {
      // delete former keys
      try {
        // DeleteSubKeyTree throws when the key does not exist, as on a first save, and the empty
        // catch lets the save go on. Only reg_path is removed: values under reg_path_prof are
        // overwritten in place, and any that Set skips keep what an earlier save wrote.
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(reg_path);
      } catch {}
      // save new values
      try {
        // CreateSubKey opens the key if it exists and creates it if not, writable in both cases.
        // Both keys must be open before the first Set, because values are written to them
        // interleaved.
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path);
        Microsoft.Win32.RegistryKey rkp = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path_prof);
        // Booleans and the delimiter go as the text that bool.Parse and the reader take, the
        // ReadRegDouble numbers as invariant text, ints (DWORD) and strings as they are; a null
        // string (a folder left at its default) is left out, so the reader keeps its default.
        void Set (Microsoft.Win32.RegistryKey key, string name, object value) {
          // The round-trip "R" format parses back to the same double, and the invariant culture
          // keeps '.' as the separator whatever the user's locale, so 1.5 is stored as "1.5",
          // never "1,5".
          if (value is double) value = ((double)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
          else if (value is bool || value is char) value = value.ToString();
          // RegistryKey.SetValue stores an int as a DWORD and a string as REG_SZ.
          if (value != null) key.SetValue(name, value);
        }
        // A column list as its numbered series from 1: header, then width and index where stored.
        void SetColumns (string header, string width, string index, System.Collections.Generic.Dictionary<string, int> widths, System.Collections.Generic.Dictionary<string, int> indices) {
          // Headers that have a width come first, in the dictionary's enumeration order, and
          // headers that have only an index are added after them. Example: widths {A, B} and
          // indices {B, C} give Header1=A with Width1; Header2=B with Width2 and Index2; Header3=C
          // with Index3 only.
          System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>(widths.Keys);
          foreach (string h in indices.Keys) if (!headers.Contains(h)) headers.Add(h);
          // The numbering runs from 1 to match the reader. Because the key was deleted first, no
          // higher-numbered entry from a longer earlier list survives.
          for (int i = 1;i <= headers.Count;i++) {
            Set(rk, header + i.ToString(), headers[i - 1]);
            if (widths.ContainsKey(headers[i - 1])) Set(rk, width + i.ToString(), widths[headers[i - 1]]);
            if (indices.ContainsKey(headers[i - 1])) Set(rk, index + i.ToString(), indices[headers[i - 1]]);
          }
        }
        // Each tool strip's location is stored as a separate X and Y value under rk.
        Set(rk, RegStringToolStripFileEditX, _f11b3_); Set(rk, RegStringToolStripFileEditY, _f11b4_);
        Set(rk, RegStringtoolStripAlignTransformX, _f11b5_); Set(rk, RegStringtoolStripAlignTransformY, _f11b6_);
        Set(rk, RegStringToolStripViewX, _f11b7_); Set(rk, RegStringToolStripViewY, _f11b8_);
        Set(rk, RegStringToolStripHelpX, _f11b9_); Set(rk, RegStringToolStripHelpY, _f11ba_);
        Set(rk, RegStringToolStripDrawX, _f11bb_); Set(rk, RegStringToolStripDrawY, _f11bc_);
        Set(rk, RegStringToolStripPenBrushX, _f11c3_); Set(rk, RegStringToolStripPenBrushY, _f11c4_);
        Set(rk, RegStringToolStripDimensionX, _f11bd_); Set(rk, RegStringToolStripDimensionY, _f11be_);
        Set(rk, RegStringToolStripSnapX, _f11bf_); Set(rk, RegStringToolStripSnapY, _f11c0_);
        Set(rk, RegStringToolStripLayerX, _f11c1_); Set(rk, RegStringToolStripLayerY, _f11c2_);
        Set(rk, RegStringToolStripSimulateX, _f11c5_); Set(rk, RegStringToolStripSimulateY, _f11c6_);
        Set(rk, RegStringToolStripDiagnosisX, _f11c7_); Set(rk, RegStringToolStripDiagnosisY, _f11c8_);

        // From here on, the settings are split between rk and rkp. Each name must stay in the key
        // its reader opens, or the saved value is never found.
        Set(rkp, RegStringAutomaticUpdates, _f115b_);
        Set(rkp, RegStringEnableAddOns, _f115c_);
        // This value comes from the shared static flag rather than from a field of this object.
        Set(rkp, RegStringExportPDFLinks, GalriVia.SharedResources.PdfLinksEnabled);
        Set(rkp, RegStringDesignationFormatStringFluidic, _f1100_);
        Set(rkp, RegStringDesignationFormatStringElectric, _f1101_);
        Set(rkp, RegStringDesignationFormatStringUserDefined, _f1102_);
        Set(rkp, RegStringAutoDesignationEnumeration, _f1103_);
        Set(rkp, RegStringAutoDesignationConsiderProject, _f1104_);
        Set(rkp, RegStringReferenceFormatString, _f1108_);
        Set(rkp, RegStringReferenceSuppressInherited, _f1109_);
        Set(rkp, RegStringFrameFluidicDesignationText, _f11ab_);
        Set(rkp, RegStringFrameElectricDesignationText, _f11ac_);
        Set(rkp, RegStringFrameUserDefinedDesignationText, _f11ad_);
        Set(rkp, RegStringAutoLineDirection, auto_detect_line_direction);
        Set(rkp, RegStringUnplacedObjects, _f1123_);
        Set(rk, RegStringFrameDesignationText, _f11ae_);

        Set(rk, RegStringLanguageProgram, _f110a_);
        Set(rk, RegStringLanguageProductCatalogue, _f110c_);
        Set(rkp, RegStringLanguageCustom, _f110d_);
        Set(rkp, RegStringLanguagePartsList, _f110e_);
        // ManagerRenderMode is written as "RenderManager". Any other mode is written as its enum
        // name, for example "Professional" or "System".
        Set(rk, RegStringRenderMode, _f1111_ == System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode ? "RenderManager" : _f1111_.ToString());
        Set(rkp, RegStringShowRulers, ShowRulers);
        Set(rkp, RegStringShowPageSplitters, ShowPageDividers);

        Set(rk, RegStringPasteStickToMouse, paste_stick_to_mouse);
        Set(rk, RegStringShowComponentTooltip, show_component_tooltip);
        Set(rk, RegStringSmartTextMove, smart_text_move);
        Set(rk, RegStringProtectConnectorTexts, protect_connector_texts);
        Set(rk, RegStringAutoReloadFile, auto_reload_file);
        Set(rk, RegStringAutoScaleMode, auto_scale_mode);
        Set(rk, RegStringCloseTextboxOnEnter, close_textbox_on_enter);
        Set(rk, RegStringAutoScaleMinSize, auto_scale_minsize);
        // The scale is written as pixels per inch, so a dpi_scale of 1.25 is stored as 120.
        Set(rk, RegStringScreenResolution, dpi_scale * 96);
        Set(rk, RegStringOpenFilesMaximized, open_files_maximized);
        Set(rk, RegStringShowConnectorSnap, _f391_);
        Set(rk, RegStringShowPageBorders, _f2dc_);
        Set(rk, RegStringSnapToGrid, _f112c_);
        Set(rk, RegStringGridWidth, _f38c_);
        Set(rk, RegStringShowGrid, _f2dd_);
        // The grid style is stored as its enum name. The grid unit on the next line is stored as
        // the text that FTConvert.GetUnitLengthStr returns.
        Set(rk, RegStringGridStyle, _f1114_.ToString());
        Set(rk, RegStringGridUnit, GalriVia.FTConvert.GetUnitLengthStr(_f1113_));
        Set(rkp, RegStringSnapToEndPoint, _f112d_);
        Set(rkp, RegStringSnapToMidPoint, _f112e_);
        Set(rkp, RegStringSnapToCenter, _f112f_);
        Set(rkp, RegStringSnapToIntersection, _f1130_);
        Set(rkp, RegStringSnapToConnector, _f1131_);

        Set(rk, RegStringFolderLocationCircuits, _f1146_);
        Set(rk, RegStringFolderLocationProjects, _f1147_);
        Set(rk, RegStringFolderLocationLibraries, _f1148_);
        Set(rk, RegStringFolderLocationDrawingFrames, _f1149_);
        Set(rk, RegStringFolderLocationListsAndTables, _f114a_);
        Set(rkp, RegStringFolderLocationCustomDataBases, _f114b_);
        Set(rkp, RegStringFolderLocationCustomTranslationTables, _f114c_);

        Set(rk, RegStringCompressFiles, _f114f_);
        Set(rk, RegStringCreateBackupFiles, _f1150_);
        Set(rk, RegStringWriteLockFiles, _f1151_);
        Set(rk, RegStringSaveNewProjectAsSingleFile, _f1152_);
        Set(rk, RegStringSpecialPrinterPropsDialog, special_printer_props_dialog);
        Set(rk, RegStringCreateFolderForNewProjects, _f1153_);
        Set(rk, RegStringInheritFromGlobalOptions, option_inherit);
        Set(rk, RegStringEnableZalleviaOnlineServices, enable_online_services);

        // Window position and size go as four separate DWORDs, and the maximized state is stored
        // beside them.
        Set(rk, RegStringWindowMaximized, _f1157_);
        Set(rk, RegStringWindowX, _f1155_.X); Set(rk, RegStringWindowY, _f1155_.Y);
        Set(rk, RegStringWindowWidth, _f1156_.Width); Set(rk, RegStringWindowHeight, _f1156_.Height);

        // The search columns are numbered from 1 in list order.
        for (int i = 1;i <= doc_template_search_columns.Count;i++) Set(rk, RegStringInsertBoxSearchColmn + i.ToString(), doc_template_search_columns[i - 1]);
        Set(rk, RegStringFuzzySearch, _f115d_);
        Set(rk, RegStringInsertBoxMaximized, doc_template_maximized);
        Set(rk, RegStringInsertBoxX, doc_template_location.X); Set(rk, RegStringInsertBoxY, doc_template_location.Y);
        Set(rk, RegStringInsertBoxWidth, doc_template_size.Width); Set(rk, RegStringInsertBoxHeight, doc_template_size.Height);
        // The list and selection column sets of the insert box each use their own three name
        // prefixes, so their numbered series do not collide.
        SetColumns(RegStringInsertBoxListColumnHeader, RegStringInsertBoxListColumnWidth, RegStringInsertBoxListColumnIndex, doc_template_column_widths, doc_template_column_indices);
        SetColumns(RegStringInsertBoxSelectionColumnHeader, RegStringInsertBoxSelectionColumnWidth, RegStringInsertBoxSelectionColumnIndex, doc_template_selection_widths, doc_template_selection_indices);
        Set(rk, RegStringInsertBoxShoppingBasketMaximized, doc_template_shopping_basket_maximized);
        Set(rk, RegStringInsertBoxShoppingBasketX, doc_template_shopping_basket_location.X); Set(rk, RegStringInsertBoxShoppingBasketY, doc_template_shopping_basket_location.Y);
        Set(rk, RegStringInsertBoxShoppingBasketWidth, doc_template_shopping_basket_size.Width); Set(rk, RegStringInsertBoxShoppingBasketHeight, doc_template_shopping_basket_size.Height);
        SetColumns(RegStringInsertBoxShoppingBasketColumnHeader, RegStringInsertBoxShoppingBasketColumnWidth, RegStringInsertBoxShoppingBasketColumnIndex, doc_template_shopping_basket_column_widths, doc_template_shopping_basket_column_indices);

        Set(rk, RegStringSearchBoxMaximized, _f1171_);
        Set(rk, RegStringSearchBoxX, _f116f_.X); Set(rk, RegStringSearchBoxY, _f116f_.Y);
        Set(rk, RegStringSearchBoxWidth, _f1170_.Width); Set(rk, RegStringSearchBoxHeight, _f1170_.Height);

        Set(rk, RegStringComponentLibraryX, _f1176_.X); Set(rk, RegStringComponentLibraryY, _f1176_.Y);
        Set(rk, RegStringComponentLibraryWidth, _f1177_.Width); Set(rk, RegStringComponentLibraryHeight, _f1177_.Height);
        // A side other than Left or Right reads back as undocked.
        Set(rk, RegStringComponentLibraryDock, _f1173_ ? "Left" : _f1174_ ? "Right" : "None");
        Set(rk, RegStringComponentLibraryTopMost, _f1175_);
        Set(rk, RegStringComponentLibrarySymbolSize, _f1178_);
        Set(rk, RegStringProjectTreeX, _f117b_.X); Set(rk, RegStringProjectTreeY, _f117b_.Y);
        Set(rk, RegStringProjectTreeWidth, _f117c_.Width); Set(rk, RegStringProjectTreeHeight, _f117c_.Height);
        // Left is checked first, so when both side flags are set the stored side is "Left".
        Set(rk, RegStringProjectTreeDock, _f1179_ ? "Left" : _f117a_ ? "Right" : "None");
        Set(rk, RegStringLeftDockWidth, _f1181_);
        Set(rk, RegStringRightDockWidth, _f1182_);
        Set(rk, RegStringLeftDockActiveTab, _f1183_);
        Set(rk, RegStringRightDockActiveTab, _f1184_);

        Set(rk, RegStringZoomKey, _f1132_);
        Set(rk, RegStringReverseMouseWheelDirection, _f1133_);
        Set(rk, RegStringShowInternalConnectorDesignation, show_internal_connector_designation);
        Set(rk, RegStringAutoInsertTypeString, _f11a3_);
        Set(rk, RegStringSetTypeAttribAsIdentCode, insert_sort_number_as_ident_code);
        Set(rk, RegStringIgnoreLinkLabelCase, ignore_link_label_case);
        Set(rk, RegStringAutoInsertFontSize, automatic_label_font_size);
        Set(rk, RegStringAutoInsertMaxCount, _f11a5_);
        Set(rk, RegStringInsertFluidDrawSymbolInsteadOfCatalogSymbol, _f11a6_);
        Set(rk, RegStringAutoInsertAttribute, _f11a4_);
        Set(rk, RegStringProductSubSet, _f11b2_);
        Set(rk, RegStringPrinterMarginLeft, _f11cb_);
        Set(rk, RegStringPrinterMarginTop, _f11cc_);
        Set(rk, RegStringPrinterMarginRight, _f11cd_);
        Set(rk, RegStringPrinterMarginBottom, _f11ce_);
        Set(rk, RegStringPartsListExportHeader, _f11af_);
        Set(rk, RegStringPartsListExportQuotation, _f11b0_);
        // The delimiter is a char, so Set writes it as a one-character string.
        Set(rk, RegStringPartsListExportDelimiter, _f11b1_);

        Set(rkp, RegStringShowDimensionUnit, _f1141_);
        Set(rkp, RegStringAutoDimensioning, _f1144_);
        Set(rkp, RegStringDimensionUnit, GalriVia.FTConvert.GetUnitLengthStr(_f1140_));
        Set(rkp, RegStringDimensionDecimals, _f1142_);
        Set(rkp, RegStringDimensionDefaultLayer, _f1145_);
        Set(rkp, RegStringDimensionScale, _f1143_);
        Set(rkp, RegStringStrictConnections, strict_connections);
        Set(rkp, RegStringEnableAutoConnect, _f1134_);
        Set(rkp, RegStringAutoConnectPneumaticHorizontal, _f1135_);
        Set(rkp, RegStringAutoConnectPneumaticVertical, _f1136_);
        Set(rkp, RegStringAutoConnectElectricHorizontal, _f1137_);
        Set(rkp, RegStringAutoConnectElectricVertical, _f1138_);
        Set(rkp, RegStringAutoConnectHydraulicHorizontal, _f1139_);
        Set(rkp, RegStringAutoConnectHydraulicVertical, _f113a_);
        Set(rkp, RegStringAutoConnectDigitalHorizontal, _f113b_);
        Set(rkp, RegStringAutoConnectDigitalVertical, _f113c_);
        Set(rkp, RegStringAutoConnectGrafcetHorizontal, _f113d_);
        Set(rkp, RegStringAutoConnectGrafcetVertical, _f113e_);
        Set(rkp, RegStringComponentIDFontSize, _f1185_);
        Set(rkp, RegStringLineIDFontSize, _f1186_);
        Set(rkp, RegStringConnectorIDFontSize, _f1187_);
        Set(rkp, RegStringTerminalIDFontSize, _f1188_);
        Set(rkp, RegStringDefaultTextFontSize, _f1189_);
        Set(rkp, RegStringCrossReferenceFontSize, _f118a_);
        Set(rkp, RegStringDimensionFontSize, _f118b_);
        Set(rkp, RegStringPartsListFontSize, _f118d_);
        Set(rkp, RegStringTerminalAssignmentDiagFontSize, _f118e_);
        Set(rkp, RegStringCableMapFontSize, _f118f_);
        Set(rkp, RegStringCableListFontSize, _f1190_);
        Set(rkp, RegStringTubeListFontSize, _f1191_);
        Set(rkp, RegStringWiringListFontSize, _f1192_);
        Set(rkp, RegStringContactImageFontSize, _f1193_);
        Set(rkp, RegStringEnableBackgroundCheck, _f1112_);
        // If any write throws, the catch ends the sequence there: values already written stay, and
        // later values are not written for this save.
        rkp.Close();
        rk.Close();
      } catch {}
      return true;
    }
  }

  public class LibraryTabOptions {
    /// <summary>
    /// Holds the file name of the tab whose index equals the stored selected-tab value; it stays
    /// null when no such tab is read.
    /// </summary>
    public string _f11dd_;
    /// <summary>
    /// Holds _c8a_ entries in tab order, from tab 0 up to the first tab without an expanded-folders
    /// subkey.
    /// </summary>
    public System.Collections.ArrayList _f11de_ = new System.Collections.ArrayList();
    /// <summary>
    /// The show-all flag defaults to true when the value is missing, and becomes false when the
    /// stored text cannot be parsed.
    /// </summary>
    public bool _f11df_ = true;

    public LibraryTabOptions (string reg_path) {
      // A null path leaves the defaults: no tabs, no selected file, and the show-all flag set to
      // true.
      if (reg_path == null) return;
      // restore selected tabs,
      int t = 0;
      Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_path);
      if (rk != null) {
        try {
          // The value is cast to int, so only a DWORD is accepted. Any other stored kind throws,
          // and the selected tab falls back to 0.
          t = (int)rk.GetValue(RegStringSelectedTab, t);
        } catch {
          t = 0;
        }
        try {
          // A missing value yields the current flag's own text ("True"), so the flag stays true.
          // Malformed text makes bool.Parse throw, and the flag is set to false.
          _f11df_ = bool.Parse((string)rk.GetValue(RegStringShowAllSymbols, _f11df_.ToString()));
        } catch {
          _f11df_ = false;
        }
        rk.Close();
      }
      // Tabs are numbered from 0 and at most 100 are read.
      for (int i = 0;i < 100;i++) {
        _c8a_ lib = new _c8a_();
        Microsoft.Win32.RegistryKey rks = GalriVia._c1af_.OpenSubKey(reg_path + System.IO.Path.DirectorySeparatorChar + SubKeyTab + i.ToString());
        if (rks != null) {
          try {
            lib.file_name = (string)rks.GetValue(_f44d9_, null);
            // The selected file name is taken from the file-name subkey alone, before the
            // expanded-folders subkey is checked.
            if (i == t) _f11dd_ = lib.file_name;
          } catch {}
          rks.Close();
        }
        rks = GalriVia._c1af_.OpenSubKey(reg_path + System.IO.Path.DirectorySeparatorChar + SubKeyTab + i.ToString() +
                                       System.IO.Path.DirectorySeparatorChar + SubKeyExpanded);
        // A tab counts as present only if its expanded-folders subkey exists. Reading stops at the
        // first tab index without one.
        if (rks == null) break;
        try {
          // Folder values are numbered from 1, at most 999 are read, and reading stops at the
          // first missing number.
          for (int j = 1;j < 1000;j++) {
            string fold = (string)rks.GetValue(RegStringFolder + j.ToString(), null);
            if (fold == null) break;
            lib._f6df_.Add(fold);
          }
          // A tab is added only if all its folder values read as strings. A value of another kind
          // throws, drops that tab, and moves on to the next index.
          _f11de_.Add(lib);
        } catch {}
        rks.Close();
      }
    }

    /// <summary>
    /// Writes what the constructor reads: the index of sel_lib's tab, the show-all flag as text,
    /// and per tab its file name and its expanded folders numbered from 1. Always returns true;
    /// every registry failure is swallowed.
    /// </summary>
    public bool SaveOptions (string reg_path, GalriVia.FTProject sel_lib, bool showAllSymbols) {
      // Tabs of an earlier save are removed first, as the constructor reads up to the first gap.
      try {
        // When the key does not yet exist, DeleteSubKeyTree throws and the empty catch lets the
        // write go on.
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(reg_path);
      } catch {}
      try {
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path);
        int t = 0;
        // t stays 0 when sel_lib is null or no tab matches, so the first tab is then stored as
        // selected. Matching is by file name, so when two tabs share one, the later index wins.
        for (int i = 0;i < _f11de_.Count;i++) {
          _c8a_ lib = (_c8a_)_f11de_[i];
          if (sel_lib != null && lib.file_name == sel_lib.file_name) t = i;
          Microsoft.Win32.RegistryKey rks = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path + System.IO.Path.DirectorySeparatorChar + SubKeyTab + i.ToString());
          // A null file name is left out, and the constructor then reads null for that tab.
          if (lib.file_name != null) rks.SetValue(_f44d9_, lib.file_name);
          rks.Close();
          // The expanded-folders subkey is written even when empty: it marks the tab as present.
          rks = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path + System.IO.Path.DirectorySeparatorChar + SubKeyTab + i.ToString() +
                                                                  System.IO.Path.DirectorySeparatorChar + SubKeyExpanded);
          if (lib._f6df_ != null)
            for (int j = 1;j <= lib._f6df_.Count;j++) rks.SetValue(RegStringFolder + j.ToString(), lib._f6df_[j - 1]);
          rks.Close();
        }
        // The selected-tab index is written as an int (DWORD), the only kind the constructor's
        // cast accepts.
        rk.SetValue(RegStringSelectedTab, t);
        rk.SetValue(RegStringShowAllSymbols, showAllSymbols.ToString());
        rk.Close();
      } catch {}
      return true;
    }

    /// <summary>
    /// A single library tab: the library's file name and the folder entries listed under its
    /// expanded-folders subkey.
    /// </summary>
    public class _c8a_ {
      public string file_name;
      public System.Collections.Generic.List<string> _f6df_ = new System.Collections.Generic.List<string>();
    }
  }

  public class WindowLayout {
    /// <summary>
    /// Holds the saved windows in their numbered order, from Window1 up to the first gap.
    /// </summary>
    public System.Collections.Generic.List<_s7_> _f11ea_ = new System.Collections.Generic.List<_s7_>();
    /// <summary>
    /// Holds the project entries that are stored as one tab-separated string.
    /// </summary>
    public System.Collections.Generic.List<string> _f11eb_ = new System.Collections.Generic.List<string>();

    public WindowLayout (string reg_path) {
      // restore window settings
      Microsoft.Win32.RegistryKey rk = GalriVia._c1af_.OpenSubKey(reg_path);
      if (rk != null) {
        string temp = (string)rk.GetValue(RegStringProject, null);
        // A missing or empty value keeps the list empty. Saving an empty list writes "", which
        // therefore reads back as an empty list.
        if (!string.IsNullOrEmpty(temp)) _f11eb_ = new System.Collections.Generic.List<string>(temp.Split(new char[] {'\t'}));
        // Windows are numbered from 1, at most 999 are read, and reading stops at the first
        // missing file value.
        for (int i = 1;i < 1000;i++) {
          string str = (string)rk.GetValue(RegStringWindow + i.ToString(), null);
          if (str == null) break;
          // A failure in one entry, such as a value of the wrong kind, drops that window and goes
          // on with the next number.
          try {
            // win is declared without new, so C# requires all nine fields of _s7_ to be assigned
            // before it is added. Adding a field to _s7_ means assigning it here too.
            _s7_ win;
            win.file = str;
            // A missing coordinate or size reads as -65535.
            int x = (int)rk.GetValue(RegStringWindow + i.ToString() + "X", -65535);
            int y = (int)rk.GetValue(RegStringWindow + i.ToString() + "Y", -65535);
            int width = (int)rk.GetValue(RegStringWindow + i.ToString() + "Width", -65535);
            int height = (int)rk.GetValue(RegStringWindow + i.ToString() + "Height", -65535);
            bool maximized = bool.Parse((string)rk.GetValue(RegStringWindow + i.ToString() + "Maximized", false));
            bool minimized = bool.Parse((string)rk.GetValue(RegStringWindow + i.ToString() + "Minimized", false));
            int shwIndex = (int)rk.GetValue(RegStringWindow + i.ToString() + "ShwIndex", 0);
            // A missing zoom reads as 100, and a missing show index and scroll offsets read as 0.
            int zoom = (int)rk.GetValue(RegStringWindow + i.ToString() + "Zoom", 100);
            int scrollX = (int)rk.GetValue(RegStringWindow + i.ToString() + "ScrollX", 0);
            int scrollY = (int)rk.GetValue(RegStringWindow + i.ToString() + "ScrollY", 0);
            win.position = new System.Drawing.Point(x, y);
            win.size = new System.Drawing.Size(width, height);
            win._ff82_ = maximized;
            win._f11e7_ = minimized;
            win._f11e6_ = shwIndex;
            win.zoom = zoom;
            win._f11e8_ = scrollX;
            win._f11e9_ = scrollY;
            _f11ea_.Add(win);
          } catch {}
        }
        rk.Close();
      }
    }

    /// <summary>
    /// Writes back what the constructor reads, under the same names; the key is cleared first, so
    /// no window of an earlier save follows the new ones. Always returns true.
    /// </summary>
    public bool _f11ed_ (string reg_path) {
      try {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(reg_path);
      } catch {}
      try {
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(reg_path);
        // The project entries are joined with tabs. An entry that itself contains a tab is split
        // into two entries when read back.
        rk.SetValue(RegStringProject, string.Join("\t", _f11eb_.ToArray()));
        for (int i = 1;i <= _f11ea_.Count;i++) {
          _s7_ win = _f11ea_[i - 1];
          string name = RegStringWindow + i.ToString();
          rk.SetValue(name, win.file);
          rk.SetValue(name + "X", win.position.X); rk.SetValue(name + "Y", win.position.Y);
          rk.SetValue(name + "Width", win.size.Width); rk.SetValue(name + "Height", win.size.Height);
          // The flags are written as text, because the constructor reads them with bool.Parse.
          rk.SetValue(name + "Maximized", win._ff82_.ToString()); rk.SetValue(name + "Minimized", win._f11e7_.ToString());
          rk.SetValue(name + "ShwIndex", win._f11e6_);
          rk.SetValue(name + "Zoom", win.zoom);
          rk.SetValue(name + "ScrollX", win._f11e8_); rk.SetValue(name + "ScrollY", win._f11e9_);
        }
        rk.Close();
      } catch {}
      return true;
    }

    /// <summary>
    /// Holds one window's file, placement, window state, zoom and scroll offsets. _f11ed_ writes
    /// it, and the WindowLayout constructor reads it.
    /// </summary>
    public struct _s7_ {
      public string file;
      public int _f11e6_;
      public System.Drawing.Point position;
      public System.Drawing.Size size;
      public bool _ff82_;
      public bool _f11e7_;
      public int zoom;
      public int _f11e8_;
      public int _f11e9_;
    }
  }

  public class _c8c_ {
    public CircuitWindow _f1244_ = null;
    public GalriVia.FTCircuit ref_circ = null;
    public GalriVia.FTProject owningProject = null;
    public GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> components = null;
    public bool _f1246_ = false;
    public bool _f1247_ = false;
    public int _f1248_ = 0;
    public int _f1249_ = 0;
    public GalriVia.FTCircuit._c101_ _f124a_ = null;
    public string _f124b_ = null;
    public string _f124c_ = null;
    public GalriVia.FTCircuit._s11_ _f124d_;
    public GalriVia.FTCircuit.DrawingLayer[] Layers = null;
    public bool _f124e_ = false;
    public bool _f11ab_ = false;
    public bool _f11ac_ = false;
    public bool _f124f_ = false;
    public bool _f1250_ = false;
    public bool _f1251_ = false;
    private bool state = false;
    public bool _f1253_ = false;
    public bool _f1254_ = false;
    public bool _f1255_ = false;
    public double[] _f1256_ = null;
    public bool _f1257_ = false;
    public System.Collections.Generic.List<long> _f1258_ = null;

    /// <summary>
    /// The setter stores exactly the given value; the branch only copies it into the private field.
    /// </summary>
    public bool _f69_ {
      get {return state;}
      set {
        if (value) state = true;
        else       state = false;
      }
    }

    /// <summary>
    /// Clear returns every field to its initializer value except _f1256_, which keeps its array.
    /// </summary>
    public void Clear () {
      _f1244_ = null;
      ref_circ = null;
      owningProject = null;
      components = null;
      _f1246_ = false;
      _f1247_ = false;
      _f1248_ = 0;
      _f1249_ = 0;
      _f124a_ = null;
      _f124b_ = null;
      _f124c_ = null;
      // The struct field is reset to its default by assigning a fresh default instance.
      _f124d_ = new GalriVia.FTCircuit._s11_();
      Layers = null;
      _f11ab_ = false;
      _f11ac_ = false;
      _f124f_ = false;
      _f1250_ = false;
      _f1251_ = false;
      _f69_ = false;
      _f1253_ = false;
      _f124e_ = false;
      _f1254_ = false;
      _f1255_ = false;
      _f1257_ = false;
      _f1258_ = null;
    }
  }

  public class RLA {
    public bool _f1287_ = false;
    private string regPath;
    public System.Windows.Forms.ToolStripMenuItem _f1289_, _f128a_;
    private CallProgressProcedureDelegate progressProcedure;
    private System.Random random;
    /// <summary>
    /// Starts one minute before the object's construction time.
    /// </summary>
    public  System.DateTime _f1285_ = System.DateTime.Now.Subtract(new System.TimeSpan(0, 1, 0));
    /// <summary>
    /// Starts at 456, the highest index that _f129c_ keeps without resetting it to 0.
    /// </summary>
    public int current_lic_index = 456;
    public bool _f1286_ = true;
    /// <summary>
    /// Indices into this 258-byte table wrap back to 0 at its end in every loop that walks it.
    /// </summary>
    static byte[] keyTable = new byte[258];
    public static string _f1284_ = "";
    public static long _f125f_ = 0;

    public RLA (string rk, CallProgressProcedureDelegate callProgressProcedure) {
      regPath  = rk;
      progressProcedure = callProgressProcedure;
      // The Math.Max(1, …) guard keeps the modulo from dividing by zero when the current
      // millisecond is 0.
      random  = new System.Random(rk.GetHashCode() % System.Math.Max(1, System.DateTime.Now.Millisecond));
    }

    /// <summary>
    /// Runs WaitForRLAInfo through the progress procedure with a cancel button. A null result sets
    /// cancelled. An exception returns null but leaves cancelled unchanged.
    /// </summary>
    public string _f128d_ (ref bool cancelled) {
      try {
        WaitForRLAInfoDelegate wait = new WaitForRLAInfoDelegate(WaitForRLAInfo);
        string result = progressProcedure(new object[] {wait}, true, "~TitleWaitWhileSearchingLicenseServers") as string;
        if (result == null) cancelled = true;
        return result;
      } catch {}
      return null;
    }

    private string WaitForRLAInfo (System.ComponentModel.BackgroundWorker worker) {
      string result = null;
      // The process id tells this process's cancel request apart from those of others that share
      // the key.
      int proc_id = GalriVia.SharedResources._f2562_;
      while (true) {
        if (worker.CancellationPending) return null;
        try {
          Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath, true);
          if (rk != null) {
            try {
              string s = (string)rk.GetValue("CANCEL", "");
              // CANCEL ends the wait only when its text equals this process's id; a cancel for
              // another id is ignored.
              if (!string.IsNullOrEmpty(s) && s == proc_id.ToString()) {
                result = null;
                break;
              }
              string lic_count = (string)rk.GetValue("LicCount", "");
              if (!string.IsNullOrEmpty(lic_count)) {
                result = lic_count;
                // LicCount is cleared after it is read, so the same count is not taken a second
                // time.
                rk.SetValue("LicCount", "");
                break;
              }
            } catch {}
            rk.Close();
          }
        } catch {}
        // The key is polled once per second. Cancellation is checked at the top of each pass, so
        // it takes effect within about one second.
        System.Threading.Thread.Sleep(1000);
      }
      return result;
    }

    /// <summary>
    /// Works like _f128d_, but waits for a MESSAGE or CANCEL value through WaitForMessageWorker.
    /// </summary>
    private string WaitForMessage (ref bool cancelled) {
      try {
        WaitForRLAInfoDelegate wait = new WaitForRLAInfoDelegate(WaitForMessageWorker);
        string result = progressProcedure(new object[] {wait}, true, "~TitleWaitWhileSearchingLicenseServers") as string;
        if (result == null) cancelled = true;
        return result;
      } catch {}
      return null;
    }

    /// <summary>
    /// Returns the first non-null result of _f1294_, or null once the worker is asked to cancel.
    /// </summary>
    private string WaitForMessageWorker (System.ComponentModel.BackgroundWorker worker) {
      while (true) {
        if (worker.CancellationPending) return null;
        string result = _f1294_();
        if (result != null) return result;
        System.Threading.Thread.Sleep(1000);
      }
    }

    /// <summary>
    /// A non-empty CANCEL takes precedence and is returned without comparing it to the process id;
    /// it is also left in place. A MESSAGE is returned and then cleared. When neither is set, or
    /// the key is missing, the result is null.
    /// </summary>
    public string _f1294_ () {
      string result = null;
      try {
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath, true);
        if (rk != null) {
          try {
            string s = (string)rk.GetValue("CANCEL", "");
            if (!string.IsNullOrEmpty(s)) result = s;
            else {
              string s2 = (string)rk.GetValue("MESSAGE", "");
              if (!string.IsNullOrEmpty(s2)) {
                result = s2;
                rk.SetValue("MESSAGE", "");
              }
            }
          } catch {}
          rk.Close();
        }
      } catch {}
      return result;
    }

    /// <summary>
    /// Combines all character codes with XOR, so "AB" gives 0x41 ^ 0x42 = 0x03. An empty string
    /// gives 0, and a null string throws inside the try and also gives 0. The result lies between 0
    /// and 65535.
    /// </summary>
    public static int _f1295_ (string str) {
      int result = 0;
      try {
        foreach (char ch in str) result ^= ch;
      } catch {}
      return result;
    }

    /// <summary>
    /// Each character is XORed with successive table bytes, starting at the index that _f1295_
    /// computes from strForHashCalc, and written as hex. "AB" as strForHashCalc starts at index 3,
    /// then 4, and so on, wrapping from 257 to 0. _f129a_ can read the text back in pairs only
    /// while every XOR result fits in one byte, which holds for characters below 256.
    /// </summary>
    public static string _f1297_ (string txt, string strForHashCalc) {
      string result = txt;

      try {
        if (!string.IsNullOrEmpty(result)) {
          int xcode = _f1295_(strForHashCalc);
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          // A start index of 258 or more makes the first table read throw, and the catch then
          // returns txt unchanged.
          int cp = xcode;
          foreach (char c in txt) {
            int cc = (keyTable[cp ++] ^ c);
            sb.Append(string.Format("{0:X2}", cc));
            if (cp >= keyTable.Length) cp = 0;
          }
          result = sb.ToString();
        }
      }
      catch {}
      return result;
    }

    /// <summary>
    /// Reverses _f1297_: it reads two hex digits per character, starting at the same table index.
    /// Null or empty input returns null. Input of odd length makes Substring throw, and txt is then
    /// returned unchanged.
    /// </summary>
    public static string _f129a_ (string txt, string strForHashCalc) {
      string result = txt;
      try {
        if (string.IsNullOrEmpty(txt)) return null;
        int xcode = _f1295_(strForHashCalc);
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int cp = xcode;
        for (int i = 0;i < txt.Length;i += 2) {
          int cc = keyTable[cp ++] ^ short.Parse(txt.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
          sb.Append((char)cc);
          if (cp >= keyTable.Length) cp = 0;
        }
        result = sb.ToString();
      }
      catch {}
      return result;
    }

    /// <summary>
    /// Writes an update request for the other process and sets _f1287_ to true. It leaves _f1287_
    /// unchanged when the key is missing, and sets it to false on an exception.
    /// </summary>
    public void _f129c_ () {
      try {
        int proc_id = GalriVia.SharedResources._f2562_;
        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath, true);
        if (rk != null) {
          // When _f1286_ is false, a random index from 0 to 455 replaces the current one.
          if (!_f1286_) current_lic_index = random.Next(0, 456);
          if (current_lic_index > 456) current_lic_index = 0;
          // Subtraction binds tighter than ^, so with index 456 the table byte is XORed with 2000
          // - 456 = 1544.
          int ind = 2000 - current_lic_index ^ keyTable[proc_id % keyTable.Length];
          int val = ind * proc_id;
          // Under C#'s default unchecked arithmetic, a product past int.MaxValue wraps, and "X"
          // prints a negative int as its eight-digit two's-complement form.
          string update = val.ToString("X");
          // MESSAGE and CANCEL are cleared before the request is written, so a reply left from an
          // earlier exchange is not read as the answer.
          rk.SetValue("MESSAGE", "");
          rk.SetValue("CANCEL", "");
          rk.SetValue("UPDATE", "");
          rk.SetValue("UPDATE", _f1297_(update, _f1284_));
          rk.Close();
          _f1287_ = true;
        }
      } catch {
        _f1287_ = false;
      }
    }

    /// <summary>
    /// Decodes a reply and returns a number, or -1 on any failure. The finally block clears _f1287_
    /// on every path.
    /// </summary>
    public int _f129e_ (string message) {
      try {
        try {
          // The first four characters are skipped. The rest must be uppercase hex digits, since
          // letters are mapped by their distance from 'A'.
          string hex = message.Substring(4);
          _f129a_(message, _f1284_);
          byte[] mes = new byte[512];
          int k, d1, d2;
          // Each hex pair becomes one byte. The 512-byte buffer holds at most 1024 digits, and a
          // longer reply throws and returns -1.
          for (k = 0;k < hex.Length / 2;k ++) {
            d1 = hex[2 * k    ] > '9' ? (hex[2 * k    ] - 'A' + 10) : (hex[2 * k    ] - '0');
            d2 = hex[2 * k + 1] > '9' ? (hex[2 * k + 1] - 'A' + 10) : (hex[2 * k + 1] - '0');
            mes[k] = (byte)((d1 << 4) + d2);
          }
          int xcode = 0;
          for (int i = 0;i < _f1284_.Length;i ++) xcode ^= _f1284_[i];
          int n;
          for (n = 0;n < hex.Length / 2;n ++) {
            // The bytes are XORed with the table starting at the XOR of the characters of _f1284_,
            // the same start that _f1295_ computes.
            mes[n] = (byte)(keyTable[xcode ++] ^ mes[n]);
            if (xcode >= keyTable.Length) xcode = 0;
          }
          // The name runs from byte 4 up to, but not including, the last byte. Ten decoded bytes
          // give a five-byte name from bytes 4 to 8, which is stored at the current index of
          // TagNames.
          string pname = System.Text.Encoding.Default.GetString(mes, 4, hex.Length / 2 - 4 - 1);
          GalriVia.FTFileIO.TagNames[current_lic_index] = pname;
          
          // The first four bytes are read as ASCII digit characters and combined into a number,
          // which is then subtracted from 2000.
          int val = (mes[0] - '0') * 1000 + (mes[1] - '0') * 100 + (mes[2] - '0') * MaxLRUItems + (mes[3] - '0');
          val = 2000 - val;
          return val;
        }
        catch {}
      } finally {
        _f1287_ = false;
      }
      return -1;
    }

    /// <summary>
    /// The progress procedure receives the argument array, whether to show a cancel button, and a
    /// title; it returns the worker's result as an object.
    /// </summary>
    public delegate object CallProgressProcedureDelegate (object[] Args, bool cancel_button, string title);
    public delegate string WaitForRLAInfoDelegate (System.ComponentModel.BackgroundWorker worker);
  }

  public class _c8d_ {
    public int _f12ae_;
    public int _f12af_;
    public int _f12b0_;
    public int _f12b1_;
    public int _f12b2_;
    public int _f12b3_;
    public int _f12b4_;
    public int _f12b5_;
    public int _f12b6_;
    public bool _f12aa_ = true;
    public bool _f12ab_ = true;
    public bool _f12ac_ = true;
    public bool _f12ad_ = true;
  }

  public class _c90_ : System.Windows.Forms.Form {
    public _c90_ () {
      _ff_();
    }

    private void _ff_ () {
      // The form is made an MDI container as soon as it is constructed.
      IsMdiContainer = true;
    }
  }

  public class _c91_ : System.Collections.IComparer {  
    int System.Collections.IComparer.Compare (object x, object y) {  
      System.Windows.Forms.ToolStrip tx = (System.Windows.Forms.ToolStrip)x;
      System.Windows.Forms.ToolStrip ty = (System.Windows.Forms.ToolStrip)y;
      // Orders tool strips by row, then by column, using Y * 1000 + X as the key. A strip at (50,
      // 25) has key 25050 and sorts before one at (10, 30), with key 30010. This holds while X
      // stays below 1000.
      return tx.Location.Y * 1000 + tx.Location.X - ty.Location.Y * 1000 - ty.Location.X;
    }
  }

  private class _c92_ {
    public _c92_ Clone () {
      // MemberwiseClone copies every field. All fields here are strings or a double, so changing
      // the copy does not change the original.
      return (_c92_)MemberwiseClone();
    }

    public string _f14c0_ = "";
    public string type = "";
    public string _f14c1_ = "";
    public string _f14c2_ = "";
    public double _f14c3_ = -1d;
    public string _f14c4_ = "";
    public string _f940_ = "";
    public string _f941_ = "";
    public string _ffd1_ = "";
    public string designation = "";
    public string sym_name = "";
    public string description = "";
    public string _f14c5_ = "";
  }

  private class _c1d_ : System.Collections.Generic.IComparer<GalriVia.FTComponent> {  
    public int Compare (GalriVia.FTComponent a, GalriVia.FTComponent b) {
      // Orders components in ascending order of their origin's X coordinate.
      return (int)(a.GraphProps.origin.X - b.GraphProps.origin.X);
    }
  }

  public enum _f10ef_ {
    Point,
    Cross,
    Line
  }

  public struct PartsListItem {
    public string part_nr;
    public string sym_name;
    public string _f940_;
    public string _f941_;
    public uint count;
    public bool _f14bc_;
    public string designation;
    public string description;
    public System.Collections.Generic.List<GalriVia.FTComponent.ComponentAttribute> attribs;
    public System.Collections.Generic.List<GalriVia.FTComponent.ComponentAttribute> _f14c5_;
    public string _f133c_;
    /// <summary>
    /// Holds child items of the same type, so parts-list items can nest.
    /// </summary>
    public System.Collections.Generic.List<PartsListItem> _f14bd_;
  }

  private enum UndoRedoAction {
    Undo,
    Redo
  }

  public struct _s9_ {
    public string _f152f_;
    public string _f1530_;
    public string descr;
    public System.Collections.Generic.List<GalriVia.FTFileIO.CatalogArticle> lines;

    /// <summary>
    /// A list control that displays this struct shows its description.
    /// </summary>
    public override string ToString () {
      return descr;
    }
  }

  public class _c93_ : System.Collections.IComparer {  
    int System.Collections.IComparer.Compare (object x, object y) {  
      // Sorts by _f1530_ in descending order, because y is compared to x. A null _f1530_ sorts
      // last, since string.Compare ranks null below any string.
      return string.Compare(((_s9_)y)._f1530_, ((_s9_)x)._f1530_);
    }
  }

  public delegate void SetProgressBarValueDelegate (int val);

  private enum _f13d2_ {
    CIRC,
    DXF,
    XML,
    TXT,
    BITMAP,
    CT
  }

  private delegate GalriVia.FTCircuit LoadFileDelegate (ref string file_name, out System.Collections.Generic.List<PartsListItem> parts);

  private delegate bool AddProjectDelegate (string[] files, GalriVia.FTProject Project, GalriVia.FTTreeNode node, int insert_before, bool flag);

  public delegate bool CheckForUpdateDelegate (bool auto_download, bool async, out bool failed);

  private delegate string RetypePasswordDlgCallback (GalriVia.FTFileIO xml, string file_name);

}

}
