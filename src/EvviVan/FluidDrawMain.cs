/*
 * The partial main window class keeps open circuit sheets, the project tree, parts lists, menus
 * and toolbars in step with the circuits and the options. Its redraw helpers walk the Sheets
 * collection and act on each sheet whose _f288_ is a given circuit. _f309_ recomputes a parts-list
 * value and, when it changed, refreshes the affected sheets and open parts-list dialogs. Startup
 * reopens projects and sheets from the saved layout, and InitializeMenusAndToolStrips translates,
 * DPI-scales and places the toolbars from saved row and column settings. Resetting options deletes
 * the registry tree, closes all projects, rebuilds the option objects keeping the language and
 * three paths, reruns the menu setup and saves the new defaults.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Windows.Forms;
using System.Management;
using System.Xml.XPath;
using Microsoft.Win32;
using ComTypes = System.Runtime.InteropServices.ComTypes;

using GalriVia;


namespace EvviVan
{
// ---------------------------- FluidDrawMain ---------------------------
//  
//  Main window of FluidDraw
//
// ---------------------------------------------------------------------------

#region FluidDrawMain  Main window of FluidDraw, contains the main menu and important functions for the project and circuit management
 ///////////////////////////////////////////////////////////////////////////
//
public partial class ApplicationWindow : Form
{
#region Views
 //*******************************************************************
 //
  public void _f1236_(FTCircuit circ)
  {
    // The value from _f203f_ caps _f1568_: with 3 returned and _f1568_ at 5, it becomes 3, while
    // lower values stay. The cap is set before the sheets run _f5d5_, so they see the capped
    // value.
    int max_page = circ._f203f_();

    if (circ._f1568_ > max_page)
      circ._f1568_ = max_page;  
      
    // Sheets are matched by reference on _f288_, so only windows showing this very circuit object
    // are touched.
    foreach (CircuitWindow child in Sheets)
      if (child._f288_ == circ)
        child._f5d5_();
  }

  public void _f1237_(FTProject prj)
  {
    // Any exception from the tree update is swallowed, so the tree keeps its old state and the
    // caller carries on.
    try
    {
      // The tree is rebuilt only when the object window exists and its selected project is this
      // same project; a null project never matches.
      if ((obj_wnd != null) && (prj != null) && (obj_wnd.SelectedProject == prj))
        obj_wnd.UpdateProjectTree(prj);
    }
    catch { }
  }

  public void InvalidateAllViews(FTCircuit circ, bool force_refresh)
  {
    foreach (CircuitWindow child in Sheets)
    {
      if (child._f288_ == circ)
      {
        // Invalidate only queues a repaint, and _f5d6_ runs right after it for the same sheet.
        child.Invalidate();
        child._f5d6_();
        
        // Update makes the queued paint happen before the call returns instead of at the next idle
        // message.
        if (force_refresh)
          child.Update();
      }
      
      // This test sits outside the circuit check, so every sheet in _e36_ mode gets _f328_, even
      // one showing another circuit.
      if (child._f2a0_ == CircuitWindow.ViewMode._e36_)
        child._f328_(force_refresh);
    }
  }

  /// <summary>
  /// Every sheet gets _f544_ and then a repaint request, whatever circuit it shows, and afterwards
  /// the component library runs _f7b8_.
  /// </summary>
  public void _f1270_()
  {
    foreach (CircuitWindow child in Sheets)
    {
      child._f544_();
      child.Invalidate();
    }

    ComponentLibraryWindow._f7b8_();
  }

  /// <summary>
  /// Unlike the two-argument overload, this one only invalidates and optionally updates the
  /// matching sheets; it neither calls _f5d6_ nor handles _e36_ sheets.
  /// </summary>
  public void InvalidateAllViews(FTCircuit circ, RectangleD rect, bool force_refresh)
  {
    foreach (CircuitWindow child in Sheets)
      if (child._f288_ == circ)
      {
        child.Invalidate();
        
        if (force_refresh)
          child.Update();
      }
  }

  /// <summary>
  /// Update invalidates nothing new, so this only flushes paints already pending on the sheets
  /// showing the circuit.
  /// </summary>
  public void UpdateAllViews(FTCircuit circ)
  {
    foreach (CircuitWindow child in Sheets)
      if (child._f288_ == circ)
        child.Update();
  }

  /// <summary>
  /// Returns true when the parts-list data had to be redistributed. Example: stored _f20e0_ 7 and
  /// computed 7 means nothing runs and false is returned; computed 9 means refresh, store 9 and
  /// return true.
  /// </summary>
  public bool _f309_(FTCircuit circ, bool force_refresh)
  {
    bool partslist_chg = false;
    FTProject prj = FindOwningProject(circ);
    
    // force_refresh skips the computation and uses -1, which always passes the test below. A
    // forced run stores -1, so the next non-forced call with any non-negative value refreshes
    // again.
    long val = force_refresh ? -1L : circ.PartsListSettings._f20ee_(circ, prj);
    
    if ((circ.PartsListSettings._f20e0_ != val) || (val < 0))
    {
      // Keyed by dialog, so a dialog reached through several sheets or components is set up once,
      // with the circuit of the last match, because the indexer overwrites.
      Dictionary<PartsListWindow, FTCircuit> DlgList = new Dictionary<PartsListWindow, FTCircuit>();
      
      foreach (CircuitWindow child in Sheets)
      {
      // resize of PartsList needed ?

        if ((child._f288_ == circ) || (child._f288_.PartsListSettings.CircuitSelection == FTCircuit._c100_.CircuitSelectionType.AllCircuits) ||
            (child._f288_.PartsListSettings._f20a1_(circ, prj)))
        {
          // A sheet is affected when it shows the circuit, when its own settings select all
          // circuits, or when _f20a1_ accepts this circuit for its selection.
          child._f30a_();
          
          if (force_refresh)
            child.Update();
        }
        
      // update of PartsList in Textbox needed ?

        foreach (FTComponent c in child._f288_.Components)
          if ((c.GraphProps.text_box != null) && (c.GraphProps.text_box._f2776_ == true) && (c.GraphProps.text_box.PartsListSettings != null))
            if ((child._f288_ == circ) || (c.GraphProps.text_box.PartsListSettings.CircuitSelection == FTCircuit._c100_.CircuitSelectionType.AllCircuits) ||
                (c.GraphProps.text_box.PartsListSettings._f20a1_(circ, prj)))
            {
              // The text-box test repeats the three-way check for each component whose box has
              // _f2776_ set and parts-list settings. _f215e_ runs once per matching component, so
              // a sheet with two such boxes calls it twice.
              child._f288_._f215e_();

              // Open dialogs are tied to the component through _f5d_ matching its ID; other open
              // forms are skipped.
              foreach (Form dlg in OpenDialogs)
                if ((dlg is PartsListWindow) && (((PartsListWindow)dlg)._f5d_ == c.ID))
                  DlgList[(PartsListWindow)dlg] = child._f288_;
           }
      }
      
      // Dialogs are set up only after the sheet loop, so each one is rebuilt once with data for
      // the circuit recorded for it.
      foreach (PartsListWindow dlg in DlgList.Keys)
      {
        FTCircuit circ2 = DlgList[dlg];
        
        List<GalriVia.FTFileIO.CatalogArticle> DK_IdbList = null;
        GalriVia.SharedResources.LanguageColumn ModifDate = null;
        
        // The article list and language column come from circ2, the circuit holding the text box,
        // which may differ from circ.
        string prjname = circ2._f212a_(prj);
        
        DK_IdbList = GetDKIDBList(prjname);
        
        ModifDate = GalriVia.SharedResources.GetLanguageColumn(circ2, prj);

        // The component is looked up again by ID; if it no longer exists in circ2, the dialog is
        // left as it is.
        FTComponent comp = circ2._f3e2_(dlg._f5d_);
        
        if (comp != null)
          dlg.PartsListControl.Setup(comp.GraphProps.text_box.PartsListSettings, circ2, prj, DK_IdbList, ModifDate);
      }

      // The new value is stored only after all refreshes, so an exception part-way leaves the old
      // value and the next call repeats the work.
      circ.PartsListSettings._f20e0_ = val;
      
      partslist_chg = true;
    }
    
    return partslist_chg;
  }

  private void FluidDrawMain_Load(object sender, EventArgs e)
  {
    // The projects and sheets open at the last quit, each sheet in its state, place, size,
    // zoom and scroll (MainForm.cs:771-803); a file that is gone opens nothing.
    foreach (string prj in _f11ee_._f11eb_)
      _f13ff_(prj);
    // Each saved window entry has its own try, so a sheet that fails to open is skipped and the
    // remaining ones still open; the project loop above has no such guard.
    foreach (WindowLayout._s7_ win in _f11ee_._f11ea_)
      try
      {
        bool was_open;
        // Layout is applied only when a window came back holding a circuit; a null result leaves
        // nothing to arrange.
        CircuitWindow wnd = OpenCircuit(win.file, out was_open, false, false);
        if (wnd != null && wnd._f288_ != null)
        {
          // Sized by the layout, so it does not fit itself once shown.
          wnd.AutoSizeDocument = false;
          // Maximized takes precedence over minimized, and the saved position and size are applied
          // only to a window in normal state.
          if (win._ff82_) wnd.WindowState = FormWindowState.Maximized;
          else if (win._f11e7_) wnd.WindowState = FormWindowState.Minimized;
          else { wnd.Location = win.position; wnd.Size = win.size; }
          // Zoom is stored as a percentage: 150 becomes a factor of 1.5, passed with the saved
          // point built from _f11e8_ and _f11e9_.
          wnd._f315_(win.zoom / 100d, new PointD(win._f11e8_, win._f11e9_));
        }
      }
      catch { }
  }

  /// <summary>
  /// A side collapses to width 0 when none of its three tabs is checked; its dock tool strip is
  /// hidden only if the panel holds no child controls.
  /// </summary>
  public void HideUnusedSidePanels()
  {
    if (!CompLibTab1.Checked && !ProjectFilesTab1.Checked && !ObjectBrowserTab1.Checked)
    {
      AnimatePanelWidth(0, _f7f0_);
      if (!_f7f0_.HasChildren)
        LeftDockToolStrip.Hide();
    }

    if (!CompLibTab2.Checked && !ProjectFilesTab2.Checked && !ObjectBrowserTab2.Checked)
    {
      AnimatePanelWidth(0, RightDockPanel);
      if (!RightDockPanel.HasChildren)
        RightDockToolStrip.Hide();
    }
  }
#endregion Views

#region TranslateMenus
  //*******************************************************************
  // translates the menus if necessary
  //
  private void _f1271_()
  {
    // Both languages make the same call; any other language keeps the current help_mapping.
    if (SharedSettings._f110a_ == "DE") GalriVia.SharedResources.help_mapping = _c6e_._fb42_();
    if (SharedSettings._f110a_ == "ENUS") GalriVia.SharedResources.help_mapping = _c6e_._fb42_();

    // Right-to-left is set both ways, so switching back to a left-to-right language resets the
    // menu, status bar and top toolbars.
    if (GalriVia.SharedResources._f2587_(GalriVia.SharedResources._f110a_))
    {
      menuStrip1.RightToLeft = RightToLeft.Yes;
      statusStrip1.RightToLeft = RightToLeft.Yes;
      // The foreach casts every control in the top panel to ToolStrip, so the panel must hold only
      // tool strips.
      foreach (ToolStrip toolstrip in toolStripContainer1.TopToolStripPanel.Controls)
        toolstrip.RightToLeft = RightToLeft.Yes;
    }
    else
    {
      menuStrip1.RightToLeft = RightToLeft.No;
      statusStrip1.RightToLeft = RightToLeft.No;
      foreach (ToolStrip toolstrip in toolStripContainer1.TopToolStripPanel.Controls)
        toolstrip.RightToLeft = RightToLeft.No;
    }

    // Item collections are translated first, and the composite button texts below are then built
    // from translated keys.
    GalriVia.SharedResources.TranslateControls(menuStrip1.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripFileEdit.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripDraw.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripAlignTransform.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripView.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripHelp.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripPenBrush.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripDimension.Items);
    GalriVia.SharedResources.TranslateControls(ToolStripSnap.Items);
    GalriVia.SharedResources.TranslateControls(LeftDockToolStrip.Items);
    GalriVia.SharedResources.TranslateControls(RightDockToolStrip.Items);
    _f1311_();
    GalriVia.SharedResources.TranslateControls(statusStrip1);
     //top toolstrips
    ToolStripButtonAlignLeft.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " +GalriVia.SharedResources.TransProg("~MenuItemAlignLeft");
    // Each align text joins two translated keys with ": ", so the group name and the direction
    // both follow the language.
    ToolStripButtonAlignHCenter.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " + GalriVia.SharedResources.TransProg("~MenuItemAlignHCenter");
    ToolStripButtonAlignRight.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " + GalriVia.SharedResources.TransProg("~MenuItemAlignRight");
    ToolStripButtonAlignTop.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " + GalriVia.SharedResources.TransProg("~MenuItemAlignTop");
    ToolStripButtonAlignVCenter.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " + GalriVia.SharedResources.TransProg("~MenuItemAlignVCenter");
    ToolStripButtonAlignBottom.Text = GalriVia.SharedResources.TransProg("~MenuItemAlignObjects") + ": " + GalriVia.SharedResources.TransProg("~MenuItemAlignBottom");
    // Only the rotate label is translated here; the ": 90°" suffix stays fixed.
    ToolStripButtonRotate.Text = GalriVia.SharedResources.TransProg("~MenuItemRotate") + ": 90°";
    ToolStripButtonHMirror.Text = GalriVia.SharedResources.TransProg("~MenuItemMirror") + ": " + GalriVia.SharedResources.TransProg("~MenuItemMirrorHorizontally");
    ToolStripButtonVMirror.Text = GalriVia.SharedResources.TransProg("~MenuItemMirror") + ": " + GalriVia.SharedResources.TransProg("~MenuItemMirrorVertically");
    //scaletools
    ToolStripButtonDimH.Text = GalriVia.SharedResources.TransProg("~MenuItemDimension") + ": " + GalriVia.SharedResources.TransProg("~MenuItemDimensionHorizontal");
    ToolStripButtonDimV.Text = GalriVia.SharedResources.TransProg("~MenuItemDimension") + ": " + GalriVia.SharedResources.TransProg("~MenuItemDimensionVertical");
    ToolStripButtonDimD.Text = GalriVia.SharedResources.TransProg("~MenuItemDimension") + ": " + GalriVia.SharedResources.TransProg("~MenuItemDimensionAlign");
    ToolStripButtonDimA.Text = GalriVia.SharedResources.TransProg("~MenuItemDimension") + ": " + GalriVia.SharedResources.TransProg("~MenuItemDimensionAngular");
    ToolStripButtonDimF.Text = GalriVia.SharedResources.TransProg("~MenuItemDimension") + ": " + GalriVia.SharedResources.TransProg("~MenuItemDimensionFlag");
    GalriVia.SharedResources.TranslateControls(toolStripSplitButtonCodeMeter.DropDownItems);
    // The dock windows are retitled only if they exist yet.
    if (prj_wnd != null)
      prj_wnd.Text = GalriVia.SharedResources.TransProg("~TitleProject");
    if (ComponentLibraryWindow != null)
      ComponentLibraryWindow.Text = GalriVia.SharedResources.TransProg("~TitleComponentLibrary");
    if (_f10d7_ != null)
      _f10d7_.Text = GalriVia.SharedResources.TransProg("~TitleNavigationPane");

    // Open sheets retranslate themselves through _f31c_, and every project tree is rebuilt so its
    // labels follow the new language.
    foreach (CircuitWindow child in Sheets)
      child._f31c_();
    
    foreach (FTProject prj in Projects)
      UpdateProjectTree(prj);
  }
#endregion TranslateMenus

  /// <summary>
  /// Reference membership test against _f10f0_; a toolbar absent from that array counts as not
  /// main.
  /// </summary>
  private bool IsMainToolStrip(ToolStrip toolStrip)
  {
    foreach (ToolStrip toolstrip in _f10f0_)
      if (toolstrip == toolStrip)
        return true;
    return false;
  }

  /// <summary>
  /// The button's Tag names a program in folder _f2581_. For Tag "x", x.bat is tried first, then
  /// x.exe; if neither exists nothing starts. The process runs with a hidden window, and any error
  /// is swallowed.
  /// </summary>
  public void DimensionConnector_Click(object sender, System.EventArgs e)
  {
    try
    {
      if (sender is ToolStripButton && ((ToolStripButton)sender).Tag is string)
      {
        string batfile = (string)((ToolStripButton)sender).Tag;

        string pathString = Path.Combine(GalriVia.SharedResources._f2581_, batfile + ".bat");

        if(!File.Exists(pathString))
          pathString = Path.Combine(GalriVia.SharedResources._f2581_, batfile + ".exe");

        if (File.Exists(pathString))
        {
          ProcessStartInfo startInfo = new ProcessStartInfo(pathString);
          startInfo.WindowStyle = ProcessWindowStyle.Hidden;
          Process.Start(startInfo);
        }
      }
    }
    catch { }
  }

    /// <summary>
    /// This method can run more than once, because the reset handler calls it again, so an existing
    /// add-ons menu is removed first to avoid a duplicate.
    /// </summary>
    private void InitializeMenusAndToolStrips()
    {
        try
        {
            foreach (ToolStripMenuItem menu_i in menuStrip1.Items)
                if (menu_i.Text == "~MenuItemAddOns" || (string)menu_i.Tag == "~MenuItemAddOns")
                {
                    menuStrip1.Items.Remove(menu_i);
                    // The break is needed, because removing from Items and then continuing the
                    // foreach would throw InvalidOperationException.
                    break;
                }
            if (SharedSettings._f115c_)
            {
                ToolStripMenuItem addOnsMenu = new ToolStripMenuItem("~MenuItemAddOns");
                // The menu goes in before the last three top items: with 8 items, it lands at
                // index 5.
                this.menuStrip1.Items.Insert(this.menuStrip1.Items.Count - 3, addOnsMenu);

                ToolStripMenuItem exportConnectorListPDF = new ToolStripMenuItem("~MenuItemExportConnectorsList", null, _f1669_);
                addOnsMenu.DropDownItems.Add(exportConnectorListPDF);
                ToolStripMenuItem exportAllListPDF = new ToolStripMenuItem("~MenuItemExportAllList", null, _f166c_);
                addOnsMenu.DropDownItems.Add(exportAllListPDF);

            }
        }
        catch { }

        // Translation runs after the add-ons menu is built, so its key texts are handled together
        // with the other menu items.
        _f1271_();

        _f14b6_();

        // Toolbars missing from _f10f0_ are hidden, and the placement loops below repeat this same
        // test for them.
        if (!IsMainToolStrip(ToolStripSimulate))
            ToolStripSimulate.Visible = false;
        if (!IsMainToolStrip(ToolStripDimension))
            ToolStripDimension.Visible = false;
        if (!IsMainToolStrip(ToolStripSnap))
            ToolStripSnap.Visible = false;
        if (!IsMainToolStrip(ToolStripLayer))
            ToolStripLayer.Visible = false;
        if (!IsMainToolStrip(_f17a3_))
            _f17a3_.Visible = false;

        // A dpi_scale under 1.05 is taken as unset and recomputed from the form's horizontal DPI
        // over 96. At 144 DPI this gives 1.5; at 96 DPI it stays 1.0 and no scaling follows.
        if (GalriVia.SharedResources.dpi_scale < 1.05)
        {
            using (Graphics graphics = this.CreateGraphics())
            {
                GalriVia.SharedResources.dpi_scale = (double)graphics.DpiX / 96d;
            }

        }

        if (GalriVia.SharedResources.dpi_scale > 1d)
        {
            // The menu font grows only when it is under 9 pt: 8.25 pt at scale 1.5 becomes about
            // 12.4 pt.
            if (menuStrip1.Font.Size < 9f)
                menuStrip1.Font = new Font(menuStrip1.Font.Name, (float)(menuStrip1.Font.Size * GalriVia.SharedResources.dpi_scale));
            foreach (ToolStrip tolstrp in _f10f0_)
            {
                foreach (ToolStripItem tstitm in tolstrp.Items)
                    if (tstitm.AutoSize && tstitm is ToolStripButton)
                    {
                        // Auto-sized buttons get a fixed 23 by 22 box scaled by the factor, so at
                        // 1.5 it is 34 by 33. The image is redrawn 6 px smaller each way (28 by
                        // 27), and scaling is turned off so the bitmap is drawn as it is.
                        tstitm.AutoSize = false;
                        tstitm.Width = (int)(23 * GalriVia.SharedResources.dpi_scale);
                        tstitm.Height = (int)(22 * GalriVia.SharedResources.dpi_scale);
                        if (tstitm.Image != null)
                        {
                            System.Drawing.Bitmap myBitmap = new Bitmap(tstitm.Image, tstitm.Width - 6, tstitm.Height - 6);
                            tstitm.Image = myBitmap;
                            tstitm.ImageScaling = ToolStripItemImageScaling.None;
                        }
                    }
                    else if (tstitm is ToolStripDropDownButton && (int)tstitm.Height < 23)
                    {
                        // Drop-down buttons lower than 23 px widen by the factor, and their height
                        // never falls below 23.
                        tstitm.AutoSize = false;
                        tstitm.Width = (int)((double)tstitm.Width * GalriVia.SharedResources.dpi_scale);
                        tstitm.Height = Math.Max(23, (int)(22 * GalriVia.SharedResources.dpi_scale));
                    }
                    else if (tstitm is ToolStripSplitButton && (int)tstitm.Width < 33)
                    {//for those buttons with a dropdown we specify the with - only it is not necessary for the button with Codemeter, Dropdown is controlled by the text
                        // Split buttons narrower than 33 px widen by the factor; their image is
                        // rebuilt from the current height, 5 px narrower and 6 px lower.
                        tstitm.AutoSize = false;
                        tstitm.Width = (int)((double)tstitm.Width * GalriVia.SharedResources.dpi_scale);
                        if (tstitm.Image != null)
                        {
                            System.Drawing.Bitmap myBitmap = new Bitmap(tstitm.Image, tstitm.Height - 5, tstitm.Height - 6);
                            tstitm.Image = myBitmap;
                            tstitm.ImageScaling = ToolStripItemImageScaling.None;
                        }
                    }
                    else if (tstitm is ToolStripComboBox && tstitm.Width < 120 * GalriVia.SharedResources.dpi_scale - 2)
                    {
                        // A combo box within 2 px of 120 times the scale is left alone, so a box
                        // that is already scaled is not resized again.
                        tstitm.AutoSize = false;
                        tstitm.Width = (int)(120 * GalriVia.SharedResources.dpi_scale);
                    }
                    else if (tstitm is ToolStripComboBox && tstitm == ToolStripComboBoxLayer && tstitm.Width < 250 * GalriVia.SharedResources.dpi_scale - 2)
                    {
                        // The layer box reaches this branch only when it is already at least 120
                        // times the scale minus 2 wide, because narrower boxes take the branch
                        // above.
                        tstitm.AutoSize = false;
                        tstitm.Width = (int)(250 * GalriVia.SharedResources.dpi_scale);
                    }
            }
        }

        //Correcting the display of toolstrip objects
        int tool_stripcount = (int)_f10f0_.Length * 2;
        // Both the row and the column loops run up to twice the toolbar count: with 11 toolbars,
        // rows and columns 1 to 22 are scanned.
        int tsctop = 0;
        Rectangle rec = ToolStripFileEdit.Bounds;
        // A row is the height of the first toolbar plus 2 pixels; every toolbar is first stacked
        // two rows apart so that none overlaps another while it is placed. Without saved places (a
        // first start, Restore defaults: all 0) no toolbar moves; the tool strip panel's own rows stay.
        int arow = (int)rec.Height + 2;
        if (SharedSettings._f11b4_ > 0)
        foreach (ToolStrip tst in _f10f0_)
        {
            // Stacking example: with toolbars 25 px high, arow is 27 and the tops become 0, 54,
            // 108 and so on. Only the first toolbar's saved row decides whether this runs.
            tst.Top = tsctop;
            tst.Left = 0;
            tsctop += (int)(2 * arow);
        }

        //actual row layout, two rows possible
        for (int irow = 1; irow <= tool_stripcount; irow++)
        {
            // Row tops are (irow - 1) times arow, so with arow 27 row 2 sits at 27.
            int aTop = ((int)irow - 1) * arow;
            // This first pass sets only Left, starting from MaxLRUItems, and moves each toolbar of
            // the row sideways at its old Top. The second pass then sets Top and Left again, so
            // the final positions come from that pass.
            int aLeft = MaxLRUItems;
            //do right side first
            for (int icol = 1; icol <= tool_stripcount; icol++)
            {
                if (SharedSettings._f11b4_ == irow && SharedSettings._f11b3_ == icol)
                {
                    ToolStripFileEdit.Left = aLeft;
                    aLeft = ToolStripFileEdit.Bounds.Right;
                }
                if (SharedSettings._f11b6_ == irow && SharedSettings._f11b5_ == icol)
                {
                    ToolStripAlignTransform.Left = aLeft;
                    aLeft = ToolStripAlignTransform.Bounds.Right;
                }
                if (SharedSettings._f11b8_ == irow && SharedSettings._f11b7_ == icol)
                {
                    ToolStripView.Left = aLeft;
                    aLeft = ToolStripView.Bounds.Right;
                }
                if (SharedSettings._f11ba_ == irow && SharedSettings._f11b9_ == icol)
                {
                    ToolStripHelp.Left = aLeft;
                    aLeft = ToolStripHelp.Bounds.Right;
                }
                if (SharedSettings._f11bc_ == irow && SharedSettings._f11bb_ == icol)
                {
                    ToolStripDraw.Left = aLeft;
                    aLeft = ToolStripDraw.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripDimension) && SharedSettings._f11be_ == irow && SharedSettings._f11bd_ == icol)
                {
                    ToolStripDimension.Left = aLeft;
                    aLeft = ToolStripDimension.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripSnap) && SharedSettings._f11c0_ == irow && SharedSettings._f11bf_ == icol)
                {
                    ToolStripSnap.Left = aLeft;
                    aLeft = ToolStripSnap.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripLayer) && SharedSettings._f11c2_ == irow && SharedSettings._f11c1_ == icol)
                {
                    ToolStripLayer.Left = aLeft;
                    aLeft = ToolStripLayer.Bounds.Right;
                }
                if (SharedSettings._f11c4_ == irow && SharedSettings._f11c3_ == icol)
                {
                    ToolStripPenBrush.Left = aLeft;
                    aLeft = ToolStripPenBrush.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripSimulate) && SharedSettings._f11c6_ == irow && SharedSettings._f11c5_ == icol)
                {
                    ToolStripSimulate.Left = aLeft;
                    aLeft = ToolStripSimulate.Bounds.Right;
                }
                if (IsMainToolStrip(_f17a3_) && SharedSettings._f11c8_ == irow && SharedSettings._f11c7_ == icol)
                {
                    _f17a3_.Left = aLeft;
                    aLeft = _f17a3_.Bounds.Right;
                }
            }
            //now the left side
            aLeft = 3;
            // Left edges restart at 3, and each toolbar in the row starts at the right edge of the
            // previous one: one 200 px wide at 3 pushes the next to 203.
            for (int icol = 1; icol <= tool_stripcount; icol++)
            {
                if (SharedSettings._f11b4_ == irow && SharedSettings._f11b3_ == icol)
                {
                    ToolStripFileEdit.Top = aTop;
                    ToolStripFileEdit.Left = aLeft;
                    aLeft = ToolStripFileEdit.Bounds.Right;
                }
                if (SharedSettings._f11b6_ == irow && SharedSettings._f11b5_ == icol)
                {
                    ToolStripAlignTransform.Top = aTop;
                    ToolStripAlignTransform.Left = aLeft;
                    aLeft = ToolStripAlignTransform.Bounds.Right;
                }
                if (SharedSettings._f11b8_ == irow && SharedSettings._f11b7_ == icol)
                {
                    ToolStripView.Top = aTop;
                    ToolStripView.Left = aLeft;
                    aLeft = ToolStripView.Bounds.Right;
                }
                if (SharedSettings._f11ba_ == irow && SharedSettings._f11b9_ == icol)
                {
                    ToolStripHelp.Top = aTop;
                    ToolStripHelp.Left = aLeft;
                    aLeft = ToolStripHelp.Bounds.Right;
                }
                if (SharedSettings._f11bc_ == irow && SharedSettings._f11bb_ == icol)
                {
                    ToolStripDraw.Top = aTop;
                    ToolStripDraw.Left = aLeft;
                    aLeft = ToolStripDraw.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripSnap) && SharedSettings._f11c0_ == irow && SharedSettings._f11bf_ == icol)
                {
                    ToolStripSnap.Top = aTop;
                    ToolStripSnap.Left = aLeft;
                    aLeft = ToolStripSnap.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripLayer) && SharedSettings._f11c2_ == irow && SharedSettings._f11c1_ == icol)
                {
                    ToolStripLayer.Top = aTop;
                    ToolStripLayer.Left = aLeft;
                    aLeft = ToolStripLayer.Bounds.Right;
                }
                // In this pass Dimension is checked after Snap and Layer rather than after Draw;
                // the order only matters when two toolbars share a row and column number.
                if (IsMainToolStrip(ToolStripDimension) && SharedSettings._f11be_ == irow && SharedSettings._f11bd_ == icol)
                {
                    ToolStripDimension.Top = aTop;
                    ToolStripDimension.Left = aLeft;
                    aLeft = ToolStripDimension.Bounds.Right;
                }
                if (SharedSettings._f11c4_ == irow && SharedSettings._f11c3_ == icol)
                {
                    ToolStripPenBrush.Top = aTop;
                    ToolStripPenBrush.Left = aLeft;
                    aLeft = ToolStripPenBrush.Bounds.Right;
                }
                if (IsMainToolStrip(ToolStripSimulate) && SharedSettings._f11c6_ == irow && SharedSettings._f11c5_ == icol)
                {
                    ToolStripSimulate.Top = aTop;
                    ToolStripSimulate.Left = aLeft;
                    aLeft = ToolStripSimulate.Bounds.Right;
                }
                if (IsMainToolStrip(_f17a3_) && SharedSettings._f11c8_ == irow && SharedSettings._f11c7_ == icol)
                {
                    _f17a3_.Top = aTop;
                    _f17a3_.Left = aLeft;
                    aLeft = _f17a3_.Bounds.Right;
                }
            }
        }

        // The container starts at one toolbar's height, and AutoSize then lets it grow to fit the
        // rows placed above.
        toolStripContainer1.Height = ToolStripFileEdit.Bounds.Height;
        toolStripContainer1.AutoSize = true;

        _f16f1_.Visible = false;

        MenuItemDidactics.Visible = false;
        MenuItemExpertMode.Visible = false;
        _f1794_.Visible = false;
        _f17b3_.Visible = false;
        _f1798_.Visible = false;
        // The item is unchecked before it is hidden on the next lines, so no hidden item stays
        // checked.
        _f1799_.Checked = false;
        _f179b_.Visible = false;

        // Diagnosis is hidden unconditionally here, so the feature check below can only keep it
        // hidden; Grafcet and the two V6 items depend solely on their feature checks.
        MenuItemDiagnosis.Visible = false;
        _f1799_.Visible = _f179a_.Visible = false;

        if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Diagnosis))
            MenuItemDiagnosis.Visible = false;

        if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.Grafcet))
            MenuItemViewGrafcet.Visible = false;

        if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
        {
            MenuItemDrawStaticTable.Visible = false;
            _f17a2_.Visible = false;
        }

        _f10e0_.Clear();

        // The Margins constructor takes left, right, top and bottom, so the four settings fill
        // those sides in that order.
        printDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(SharedSettings._f11cb_, SharedSettings._f11cd_, SharedSettings._f11cc_, SharedSettings._f11ce_);
        ApplyRenderMode();
    }

    private void ResetAllOptionsMenuItem_Click(object sender, EventArgs e)
    {
    // Answering anything but Yes leaves all options and open work untouched.
    if (MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionRestoreDefaults"), _f10a6_, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      return;

    try
    {
    // Deleting a missing key throws, and that error is ignored so the reset continues.
    Registry.CurrentUser.DeleteSubKeyTree(RegKeyRoot);
    }
    catch { }

    // Projects are closed one by one. If a close returns false, the reset stops here with the
    // registry already deleted and the window still visible.
    while (Projects.Count > 0)
      if (!_f1419_(CurrentProject))
        return;

    // The window is hidden and its layout suspended while the options and toolbars are rebuilt,
    // then resumed and shown at the end.
    this.Hide();
    this.SuspendLayout();

    foreach (CircuitWindow child in Sheets)
      child._f2f0_();
    
    _f10d8_ = 0;

    // The language and three paths are saved before the options object is replaced and are written
    // into both the new options and SharedResources, so they survive the reset.
    string lang = SharedSettings._f110a_;
    string layer_path = SharedSettings._f110c_;
    string palette_path = SharedSettings._f110d_;
    string pallette_path_pro = SharedSettings._f110e_;
    SharedSettings = new ApplicationOptions(this, null, null);

    SharedSettings._f110a_ = GalriVia.SharedResources._f110a_ = lang;
    SharedSettings._f110c_ = GalriVia.SharedResources._f2584_ = layer_path;
    SharedSettings._f110d_ = GalriVia.SharedResources._f2585_ = palette_path;
    SharedSettings._f110e_ = GalriVia.SharedResources._f2586_ = pallette_path_pro;


    LibraryTabs = new LibraryTabOptions(null);
    UserDataBaseOptions = new ManageDataBase.DataBaseOptions(null, null, null, null, null, null);


    CatalogArticleCache = new Hashtable();
    // The menu setup reruns against the fresh options, so the toolbar rows and columns fall back
    // to their defaults.
    InitializeMenusAndToolStrips();
    _f11fb_();

    GalriVia.SharedResources._f2528_ = false;
    _f1310_();

    LoadProgressForm = new GalriVia._c1ca_(GalriVia.SharedResources.TransProg("~TitleWaitWhileLoading"));

    // The progress window only jumps from 0 to 100 around _f1306_ and _f1416_; no steps are
    // reported in between.
    LoadProgressForm.Show(this);
    LoadProgressForm.SetValue(0);
    _f1306_();
    _f1416_();
    LoadProgressForm.SetValue(100);
    LoadProgressForm.Close();
    HideUnusedSidePanels();

    // The defaults are written back to the registry, so the next start reads them instead of the
    // deleted values.
    SharedSettings.SaveOptions(RegKeyOptions, RegKeyOptionsProf);
    LibraryTabs.SaveOptions(RegKeyCompLib, ComponentLibraryWindow._f723_(), ComponentLibraryWindow._f6cb_ == null);
    UserDataBaseOptions.SaveOptions(RegKeyDataBase);

    this.ResumeLayout();
    this.Show();
    this.BringToFront();

    // A full collection runs after the old options, cache and layout objects have been dropped.
    System.GC.Collect();

    CheckCurrentMenuCommands();
    }

  /// <summary>
  /// Each call builds a new drawing frame and returns its page-division text for the given file; no
  /// state is kept between calls.
  /// </summary>
  public static string RenderPageDivision(string file_name)
  {
    ValdeVan.EvviVan.DrawingFrame.Base.FTDrawingFrame drawing_frame = new ValdeVan.EvviVan.DrawingFrame.Base.FTDrawingFrame();

    return drawing_frame.RenderPageDivision(file_name);
  }

  }
#endregion // FluidDrawMain
}
