/*
 * Runs a wizard-style dialog that edits one FTDrawingFrame instance, which lives as long as the
 * dialog and is shared by all six tab controls. Property changes from that frame or its parts mark
 * edits as pending and re-render a shared preview bitmap. That bitmap goes to the preview panels
 * and to a separate preview form. The preview is made by writing the frame to a temporary file,
 * rendering it and shrinking it to a capped size. Page-division splitters dragged on the preview
 * are turned back into frame tab stops using the same scale factor and outer margins. Callers
 * configure the dialog before showing it, and on close pending edits are saved to an overwrite
 * path or a chosen file, or discarded after confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ValdeVan.EvviVan.DrawingFrame.Base;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
  /// <summary>
  /// Property-change re-renders are skipped until the Load event sets m_DialogInitialized, so work
  /// done during construction and setup does not render a preview.
  /// </summary>
  public class DrawingFrameEditor : System.Windows.Forms.Form
  {
    #region enum DrawingFramePage

    /// <summary>
    /// SelectPage maps each value to one tab page. The Welcome, NewEdit and Save pages are taken
    /// out of the tab control by the constructor.
    /// </summary>
    public enum DrawingFramePage
    {
      Welcome,
      NewEdit,
      NameAndSize,
      PageBorder,
      PageDividers,
      TitleBlockCustomizing,
      TitleBlockLocation,
      Save
    }

    #endregion

    #region Message Constants

    /// <summary>
    /// Nested redraw lock. Only the call that takes _FT_locks from 0 to 1 touches the window: it
    /// sends _WM_SetRedraw with wParam 0 and stores the result of _WM_SetDraw_Enabled in
    /// _FT_oldState. Each call must be matched by one FTEndUpdate.
    /// </summary>
    public void FTBeginUpdate()
    {
      if (_FT_locks == 0)
      {
        SendMessage(this.Handle, _WM_SetRedraw, 0, IntPtr.Zero);
        _FT_oldState = SendMessage(this.Handle, _WM_SetDraw_Enabled, 0, IntPtr.Zero);
      }
      _FT_locks++;
    }

    /// <summary>
    /// Only the call that brings _FT_locks back to 0 acts. It passes the saved _FT_oldState as
    /// lParam of _WM_SetDraw_Disabled, then sends _WM_SetRedraw with wParam 1.
    /// </summary>
    public void FTEndUpdate()
    {
      _FT_locks--;
      if (_FT_locks == 0)
      {
        SendMessage(this.Handle, _WM_SetDraw_Disabled, 0, _FT_oldState);
        SendMessage(this.Handle, _WM_SetRedraw, 1, IntPtr.Zero);
        // Redrawing was off while locked, so the whole form is invalidated and repainted once
        // here.
        this.Invalidate();
        this.Refresh();
      }
    }

    /// <summary>
    /// Win32 SendMessage to this form's own handle; the returned IntPtr is what FTBeginUpdate
    /// stores.
    /// </summary>
    [DllImport("user32", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

    private const int _WM_SetRedraw = 0xb;
    private const int _WM_GetRedraw = 0x400;
    /// <summary>
    /// Value returned in FTBeginUpdate and handed back in FTEndUpdate. It is only meaningful while
    /// _FT_locks is above zero.
    /// </summary>
    private IntPtr _FT_oldState = IntPtr.Zero;
    private const int _WM_SetDraw_Enabled = 0x043b;
    private const int _WM_SetDraw_Disabled = 0x0445;
    /// <summary>
    /// Depth of nested FTBeginUpdate calls.
    /// </summary>
    private int _FT_locks = 0;

    #endregion

    #region Members

    /// <summary>
    /// The single frame being edited. Loading and clearing change its contents in place, so the tab
    /// controls and event subscriptions bound in the constructor stay valid.
    /// </summary>
    private FTDrawingFrame m_DrawingFrame;
    /// <summary>
    /// False from construction until the Load event. OnPropertyChanged,
    /// tabDrawingSize_DrawingSizeChanged and UpdateCircPreview do nothing while it is false.
    /// </summary>
    private bool m_DialogInitialized;
    /// <summary>
    /// One bitmap shared by all preview panels and the preview form. It is replaced only when the
    /// preview size changes and is disposed in FormClosed.
    /// </summary>
    private Bitmap m_bmpTemp;
    /// <summary>
    /// Preview pixels per frame mil, set on each render by GetCircPreviewFactor. It is 0 until the
    /// first render. All four tab-stop converters scale by it.
    /// </summary>
    private double m_circpreview_factor;
    /// <summary>
    /// Last loaded file, or the path of a failed save. SaveDrawingFrame uses it to prefill the save
    /// dialog when FileName is null.
    /// </summary>
    private string m_CurrentFilePath;
    /// <summary>
    /// Separate preview window. It is created in the constructor and closed, then set to null, in
    /// FormClosed.
    /// </summary>
    private PreviewForm m_circUserControl;
    /// <summary>
    /// Attributes supplied by DefineAvailableAttributes. AddDefaultAttributesToDrawingFrame adds
    /// them to every loaded frame as not user-defined.
    /// </summary>
    private List<DrawingFrameAttribute> m_FixedAttributes;
    /// <summary>
    /// Set by edits and cleared by UpdateView and by a successful save. FormClosing only asks or
    /// saves when it is true or CreateNewFrameMode is on.
    /// </summary>
    private bool m_ChangesPending;
    /// <summary>
    /// Set on every LoadDrawingFrameInternal(string, ...) call. When true, SaveDrawingFrame first
    /// tries tabTemplate.FramePath without a dialog.
    /// </summary>
    private bool m_OverwriteExistingFile;
    /// <summary>
    /// Title block whose path matched the default in DefineBuiltInTitleBlockTemplates. It stays
    /// null if nothing matched.
    /// </summary>
    private TitleBlockTemplateItem m_DefaultTitleBlock;
    /// <summary>
    /// Tab pages taken out of the tab control. They are kept here so the finalizer can dispose
    /// them.
    /// </summary>
    private List<TabPage> m_RemovedTabs;

    /// <summary>
    /// Whole drawing-frame templates that passed a trial load. They are also used to detect
    /// built-in paths when choosing the save directory.
    /// </summary>
    private List<TitleBlockTemplateItem> m_BuiltInTemplates = new List<TitleBlockTemplateItem>();
    /// <summary>
    /// Title-block tables with a non-empty name, passed to the title-block selection dialog.
    /// </summary>
    private List<TitleBlockTemplateItem> m_BuiltInTitleBlockTemplates = new List<TitleBlockTemplateItem>();
    private Keys m_ZoomKey;
    /// <summary>
    /// Set in FormClosed so later property events cannot render into disposed resources.
    /// </summary>
    private bool m_FormIsClosed;

    #endregion

    #region Controls

    private System.ComponentModel.IContainer components = null;
    private WizardTabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageWelcome;
    private System.Windows.Forms.TabPage tabPageNameAndDrawingSize;
    private System.Windows.Forms.TabPage tabPageDividerProps;
    private System.Windows.Forms.TabPage tabPagePageBorder;
    private System.Windows.Forms.TabPage tabPageTitleBlockCustomizing;
    private System.Windows.Forms.NumericUpDown numericUpDown1;
    private System.Windows.Forms.NumericUpDown numericUpDown2;
    private System.Windows.Forms.Label labelPreviewPageBorder;
    private System.Windows.Forms.Label labelPreviewDrawingSize;
    private System.Windows.Forms.Label labelPreviewPageDivider;
    private System.Windows.Forms.Label labelWelcomeMessage;
    private System.Windows.Forms.Label labelWelcomeHeader;
    private System.Windows.Forms.PictureBox pictureBoxWelcomeImage;
    private System.Windows.Forms.Button buttonNext;
    private System.Windows.Forms.Button buttonBack;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonFinish;
    private System.Windows.Forms.Label labelChangeDrawingSize;
    private System.Windows.Forms.Label labelDefinePageDivision;
    private System.Windows.Forms.Label labelAdjustDrawingFrame;
    private System.Windows.Forms.Label labelCustomizeTitleBlock;
    private System.Windows.Forms.TabPage tabPageNewEdit;
    private System.Windows.Forms.Label labelPreviewTemplate;
    private System.Windows.Forms.Label labelChooseToCreateNewOrEdit;
    private System.Windows.Forms.ColumnHeader columnHeaderParameter;
    private System.Windows.Forms.ColumnHeader columnHeaderAttribute;
    private System.Windows.Forms.ColumnHeader columnHeaderValue;
    private System.Windows.Forms.TabPage tabPageTitleBlockLocation;
    private System.Windows.Forms.Label labelPreviewTitleBlockLocation;
    private System.Windows.Forms.Label labelChooseTitleBlockPosition;
    private System.Windows.Forms.TabPage tabPageSave;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.Label labelPreviewSave;
    private System.Windows.Forms.Label labelReviewDrawingFrame;
    private System.Windows.Forms.Label labelEndHeader;
    private System.Windows.Forms.PictureBox pictureBox5;
    private CircPreviewControl circPreviewControlTemplate;
    private CircPreviewControl circPreviewControlPageDividerProps;
    private CircPreviewControl circPreviewControlPageBorder;
    private CircPreviewControl circPreviewControlTitleBlockLocation;
    private CircPreviewControl circPreviewControlSave;
    private CircPreviewControl circPreviewControlDrawingSize;
    private System.Windows.Forms.Button buttonShowPreviewTitleBlockCustomizing;
    private TabTemplateControl tabTemplate;
    private TabDrawingSizeControl tabDrawingSize;
    private TabTitleBlockLocationControl tabTitleBlockLocation;
    private TabPageDividerControl tabPageDivider;
    private TabBordersControl tabBorders;
    private TabTitleBlockCustomizingControl tabTitleBlockCustomizing;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelSaveDrawingFrame;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button buttonLoadNewTitleBlockTemplate;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Button buttonShowPreviewTemplate;
    private System.Windows.Forms.Button buttonShowPreviewDrawingSize;
    private System.Windows.Forms.Button buttonShowPreviewPageBorder;
    private System.Windows.Forms.Button buttonShowPreviewPageDivider;
    private System.Windows.Forms.Button buttonShowPreviewTitleBlockLocation;

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor of the Window, it does:
    /// 1) Calls a method to initialize components 
    /// 2) Calls a method to associate the methods that translate the window to the ones defined on EvviVan
    /// 3) Set basic properties (MaximizeBox, MinimizeBox, etc), they cannot be set on designer
    /// </summary>
    public DrawingFrameEditor(System.Drawing.Point location, bool createNewFrameMode)
    {
      // Required for Windows Form Designer support
      InitializeComponent();
      // Routes the window's help request to HelpWindow, which opens the topic for the current tab.
      GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(this.HelpWindow));
      // Translation
      GalriVia.SharedResources.TranslateControls(this);
      // Double buffering cuts flicker when the large preview bitmaps are repainted.
      this.DoubleBuffered = true;

      SetStartupLocation(location);
      CreateNewFrameMode = createNewFrameMode;

      // Created before it is given to the tabs and before EventsAssociation, which subscribes to
      // its sub-objects.
      m_DrawingFrame = new FTDrawingFrame();

      // Remove undesired tabs
      RemoveTab(tabPageWelcome);
      // After these removals the designer order leaves the drawing-size page first and the
      // title-block-location page last, which is what BackNext sees.
      RemoveTab(tabPageNewEdit);
      RemoveTab(tabPageSave);

      // Disable Maximize, Minimize and Icon
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;

      // Assign the drawing frame to the controls
      tabTemplate.DrawingFrame = m_DrawingFrame;
      // Every tab control edits this same frame instance, so a change on one tab shows up on the
      // others after UpdateUIs.
      tabDrawingSize.DrawingFrame = m_DrawingFrame;
      tabPageDivider.DrawingFrame = m_DrawingFrame;
      tabBorders.DrawingFrame = m_DrawingFrame;
      tabTitleBlockCustomizing.DrawingFrame = m_DrawingFrame;
      tabTitleBlockLocation.DrawingFrame = m_DrawingFrame;

      // Associate events and variable values
      this.EventsAssociation();

      // Still false here, so the default values set below cannot trigger a render before the form
      // is loaded.
      m_DialogInitialized = false;

      // Created before ZoomKey is assigned below, so the preview form also receives the zoom key.
      m_circUserControl = new PreviewForm();

      // Default values
      CompressFiles = false;
      ZoomKey = Keys.Control;
      // Cleared last so that nothing set during construction counts as a user edit.
      m_ChangesPending = false;
    }

    /// <summary>
    /// It is applicable only when creating new files. It defines the initial position of the form.
    /// </summary>
    /// <param name="location">Initial left-top corner coordinates of the window in the main screen's coordinate system</param>
    private void SetStartupLocation(System.Drawing.Point location)
    {
      // Int32.MinValue in either coordinate means no location was given, so the designer's
      // CenterScreen start position is kept.
      if (location.X != System.Int32.MinValue && location.Y != System.Int32.MinValue)
      {
        this.Location = location;
        this.StartPosition = FormStartPosition.Manual;
      }
    }

    /// <summary>
    /// Disposes the tab pages removed from the control, because they are no longer children that
    /// the form would dispose. Any error is swallowed.
    /// </summary>
    ~DrawingFrameEditor()
    {
      try
      {
        if (m_RemovedTabs != null)
        {
          foreach (TabPage tabPage in m_RemovedTabs)
          {
            if (tabPage != null)
              tabPage.Dispose();
          }
        }
      }
      catch (Exception)
      {
      }
    }

    #endregion

    #region Hand coding

    /// <summary>
    /// Called once from the constructor. The frame's sub-objects are subscribed one by one because
    /// each raises its own PropertyChanged.
    /// </summary>
    private void EventsAssociation()
    {
      tabTemplate.EditModeChanged += new EventHandler(this.OnEditModeChanged);
      tabTitleBlockCustomizing.TitleBlockChanged += new EventHandler(this.OnTitleBlockChanged);
      tabDrawingSize.DescriptionChanged += new EventHandler(this.OnDescriptionChanged);
      tabDrawingSize.DrawingSizeChanged += new EventHandler(this.tabDrawingSize_DrawingSizeChanged);

      // All of these share one handler, so a change to any part of the frame marks changes as
      // pending and refreshes the preview.
      m_DrawingFrame.DrawingSize.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.RowDivision.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.ColumnDivision.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.OuterBorder.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.TitleBlock.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.OuterMargin.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.InnerBorder.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.InnerMargin.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
      m_DrawingFrame.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);

      // Dragging a splitter on the division preview writes new tab stops back into the frame.
      circPreviewControlPageDividerProps.HorizontalSplitterChanged += new EventHandler(circPreviewControlPageDividerProps_HorizontalSplitterChanged);
      circPreviewControlPageDividerProps.VerticalSplitterChanged += new EventHandler(circPreviewControlPageDividerProps_VerticalSplitterChanged);

      // The first full refresh waits until Shown, after Load has set m_DialogInitialized, so
      // UpdateCircPreview actually renders.
      this.Shown += new EventHandler(DrawingFrameEditor_Shown);
    }

    private void DrawingFrameEditor_Shown(object sender, EventArgs e)
    {
      this.UpdateView();
    }

    /// <summary>
    /// Public so the same handler can be attached from outside. It does nothing before Load.
    /// </summary>
    public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (!m_DialogInitialized)
        return;
      m_ChangesPending = true;
      this.UpdateCircPreview();
    }

    /// <summary>
    /// Only marks changes as pending; a description change does not re-render the preview.
    /// </summary>
    private void OnDescriptionChanged(object sender, EventArgs e)
    {
      m_ChangesPending = true;
    }

    /// <summary>
    /// Borders are refreshed because the drawing size feeds into their values.
    /// </summary>
    private void tabDrawingSize_DrawingSizeChanged(object sender, EventArgs e)
    {
      if (!m_DialogInitialized)
        return;
      tabBorders.UpdateView();
    }


    /// <summary>
    /// Both branches end in UpdateView on success, which clears the pending flag set here. If the
    /// load fails the flag stays true.
    /// </summary>
    private void OnEditModeChanged(object sender, EventArgs e)
    {
      m_ChangesPending = true;
      if (tabTemplate.EditNewFrame)
      {
        m_DrawingFrame.Clear();
        this.UpdateView();
        return;
      }
      // A built-in template is loaded with builtInTemplate set, so FramePath is not overwritten
      // with its path.
      LoadDrawingFrameInternal(tabTemplate.FramePath, tabTemplate.NewFromBuiltIn, false);
    }

    private void OnTitleBlockChanged(object sender, EventArgs e)
    {
      m_ChangesPending = true;
      UpdateCircPreview();
    }

    /// <summary>
    /// Horizontal splitters carry column boundaries. N stops bound N-1 columns: 4 stops give
    /// FixedNumber 3.
    /// </summary>
    private void circPreviewControlPageDividerProps_HorizontalSplitterChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_DrawingFrame == null) return;
        if (m_DrawingFrame.ColumnDivision == null) return;
        double[] tabStops = ConvertColumnTabStopsFromCircPreviewToDrawingFrame();
        if (tabStops != null && tabStops.Length > 0)
          m_DrawingFrame.ColumnDivision.FixedNumber = tabStops.Length - 1;
        // A null result from the converter is also written, leaving the column division without
        // stops.
        m_DrawingFrame.ColumnDivision.TabStops = tabStops;
        // Refreshes the tabs so the division counts shown match the dragged splitters.
        UpdateUIs();
      }
      catch (Exception)
      {
      	
      }
    }

    /// <summary>
    /// Same as the column handler, applied to rows through the vertical splitters.
    /// </summary>
    private void circPreviewControlPageDividerProps_VerticalSplitterChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_DrawingFrame == null) return;
        if (m_DrawingFrame.RowDivision == null) return;
        double[] tabStops = ConvertRowTabStopsFromCircPreviewToDrawingFrame();
        if (tabStops != null && tabStops.Length > 0)
          m_DrawingFrame.RowDivision.FixedNumber = tabStops.Length - 1;
        m_DrawingFrame.RowDivision.TabStops = tabStops;
        UpdateUIs();
      }
      catch (Exception)
      {
      	
      }
    }

    /// <summary>
    /// The SelectedIndexChanged event also calls BackNext; the direct call keeps the button state
    /// correct right after the click.
    /// </summary>
    private void buttonNext_Click(object sender, EventArgs e)
    {
      if (this.tabControl1.SelectedIndex < this.tabControl1.TabCount - 1)
      {
        this.tabControl1.SelectedIndex = this.tabControl1.SelectedIndex + 1;
        BackNext();
      }
    }

    private void buttonBack_Click(object sender, EventArgs e)
    {
      if (this.tabControl1.SelectedIndex > 0)
      {
        this.tabControl1.SelectedIndex = this.tabControl1.SelectedIndex - 1;
        BackNext();
      }
    }

    /// <summary>
    /// Covers tab changes made by clicking a tab header or calling SelectPage.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      BackNext();
    }

    /// <summary>
    /// Back is disabled on the first page and Next on the last. With a single page, index 0 takes
    /// the first branch.
    /// </summary>
    private void BackNext()
    {
      try
      {
        if (this.tabControl1.SelectedIndex == 0)
        {
          buttonBack.Enabled = false;
          buttonNext.Enabled = true;
        }
        else if (this.tabControl1.SelectedIndex == this.tabControl1.TabCount - 1)
        {
          buttonBack.Enabled = true;
          buttonNext.Enabled = false;
        }
        else
        {
          buttonBack.Enabled = true;
          buttonNext.Enabled = true;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The actual save or discard choice is made in DrawingFrameEditor_FormClosing.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// DialogResult.OK tells FormClosing to save without asking.
    /// </summary>
    private void buttonFinish_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Each page is shown inside one redraw lock, so the window repaints only once at FTEndUpdate.
    /// After that, property events are allowed to render.
    /// </summary>
    private void DrawingFrameEditor_Load(object sender, EventArgs e)
    {
      this.FTBeginUpdate();
      foreach (TabPage tabPage in this.tabControl1.TabPages)
        tabPage.Show();
      this.FTEndUpdate();
      // The global handle is stored after initialization so that other code can find the open
      // dialog.
      m_DialogInitialized = true;
      // Get window handle in case we want to alert if it is open
      GalriVia.SharedResources.global_dlg_handle = this.Handle;
    }

    /// <summary>
    /// Decides between save, discard and staying open. Any exception is swallowed, which lets the
    /// close go ahead.
    /// </summary>
    private void DrawingFrameEditor_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Editing an existing frame with nothing changed closes at once as Cancel.
        if (!CreateNewFrameMode && !m_ChangesPending)
        {
          DialogResult = DialogResult.Cancel;
          return;
        }
        DialogResult selection;
        // Finish skips the question and saves.
        if (this.DialogResult == DialogResult.OK)
          selection = DialogResult.Yes;
        else
        {
          DialogResult answer = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionDiscardChanges?"), GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
          // The question asks whether to discard, so the answer is inverted: Yes to discard
          // becomes No (cancel), and No becomes Yes (save).
          selection = (answer == DialogResult.Yes ? DialogResult.No : DialogResult.Yes);
        }

        switch (selection)
        {
          case DialogResult.Yes:
            // If the save fails or the save dialog is cancelled, the close is cancelled and the
            // form stays open.
            if (SaveDrawingFrame())
              this.DialogResult = DialogResult.OK;
            else
            {
              e.Cancel = true;
              this.DialogResult = DialogResult.None;
            }
            break;
          case DialogResult.No:
            this.DialogResult = DialogResult.Cancel;
            break;
          case DialogResult.Cancel:
            e.Cancel = true;
            this.DialogResult = DialogResult.None;
            break;
          default:
            this.DialogResult = DialogResult.Cancel;
            break;
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Marks the form closed before releasing the shared bitmap, so a late property event cannot
    /// draw into it.
    /// </summary>
    private void DrawingFrameEditor_FormClosed(object sender, FormClosedEventArgs e)
    {
      m_FormIsClosed = true;
      if (m_bmpTemp != null)
      {
        m_bmpTemp.Dispose();
        m_bmpTemp = null;
      }

      if (m_circUserControl != null)
      {
        m_circUserControl.Close();
        m_circUserControl = null;
      }
    }

    /// <summary>
    /// Saves without closing. Return value and errors are ignored here.
    /// </summary>
    private void buttonSave_Click(object sender, EventArgs e)
    {
      try
      {
        if (m_DrawingFrame == null) return;
        SaveDrawingFrame();
      }
      catch (Exception)
      {
      	
      }
    }

    /// <summary>
    /// Shared by the preview button on every page. It shows the form the first time, and restores
    /// and activates it if it is already visible.
    /// </summary>
    private void buttonShowPreview_Click(object sender, EventArgs e)
    {
      if (m_circUserControl != null)
      {
        if (!m_circUserControl.Visible)
        {
          m_circUserControl.Show();
        }
        else
        {
          m_circUserControl.Restore();
          m_circUserControl.Activate();
        }
      }
    }

    /// <summary>
    /// The chosen file must exist and contain a valid table before it replaces the title block. A
    /// null table leaves the frame unchanged.
    /// </summary>
    private void buttonLoadNewTitleBlockTemplate_Click(object sender, EventArgs e)
    {
      try
      {
        TitleBlockTemplateSelectionDialog circFileDialog = new TitleBlockTemplateSelectionDialog();
        circFileDialog.FixedAttributes = m_DrawingFrame.Attributes;
        circFileDialog.ZoomKey = this.ZoomKey;
        circFileDialog.DefineBuiltInTitleBlockTemplates(m_BuiltInTitleBlockTemplates, m_DefaultTitleBlock);
        if (circFileDialog.ShowDialog() == DialogResult.OK && !String.IsNullOrEmpty(circFileDialog.FileName) && File.Exists(circFileDialog.FileName) && IsTitleBlock(circFileDialog.FileName))
        {
          Table2D titleBlock = Table2D.CreateFromXmlFile(circFileDialog.FileName);
          if (titleBlock != null)
          {
            m_ChangesPending = true;
            // The new table goes through the customizing tab, then the preview and all tabs are
            // refreshed.
            tabTitleBlockCustomizing.ExchangeTable(titleBlock);
            this.UpdateCircPreview();
            this.UpdateUIs();
          }
        }
      }
      catch (Exception)
      {
      	
      }
    }

    /// <summary>
    /// Maps the selected tab to a help topic key. No selection or an unknown tab opens the general
    /// topic.
    /// </summary>
    private void buttonHelp_Click(object sender, EventArgs e)
    {
      try
      {
        var tabPage = this.tabControl1.SelectedTab;

        if (tabPage == null)
        {
          GalriVia.SharedResources.OpenHelp(this, "drawing-frame-editor");
        }
        else if (ReferenceEquals(tabPage, tabPageWelcome))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-welcome");
        }
        else if (ReferenceEquals(tabPage, tabPageNewEdit))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-template");
        }
        else if (ReferenceEquals(tabPage, tabPageNameAndDrawingSize))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-drawing-size");
        }
        else if (ReferenceEquals(tabPage, tabPagePageBorder))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-borders");
        }
        else if (ReferenceEquals(tabPage, tabPageDividerProps))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-page-division");
        }
        else if (ReferenceEquals(tabPage, tabPageTitleBlockCustomizing))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-titleblock-customizing");
        }
        else if (ReferenceEquals(tabPage, tabPageTitleBlockLocation))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-titleblock-location");
        }
        else if (ReferenceEquals(tabPage, tabPageSave))
        {
          GalriVia.SharedResources.OpenHelp(this, "dfe-tab-save");
        }
        else
        {
          GalriVia.SharedResources.OpenHelp(this, "drawing-frame-editor");
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Cancelling the event stops the default help handling after the topic has been opened.
    /// </summary>
    private void HelpWindow(object sender, CancelEventArgs e)
    {
      buttonHelp_Click(sender, EventArgs.Empty);
      e.Cancel = true;
    }

    /// <summary>
    /// Renders the whole frame into m_bmpTemp and pushes it, with the splitter stops, labels and
    /// dimensions, to every preview. Any failure returns silently and leaves the previews
    /// unchanged.
    /// </summary>
    private void UpdateCircPreview()
    {
      if (!m_DialogInitialized || m_FormIsClosed)
        return;

      // Placeholder, so m_bmpTemp is never null when handed to the previews even if rendering
      // yields nothing.
      if (m_bmpTemp == null)
        m_bmpTemp = new Bitmap(10, 10);

      try
      {
        XmlDocument drawingFrameCircFile = m_DrawingFrame.CreateCircFile(true);
        // Fixed temp path, so each render overwrites the previous preview file.
        String previewDrawingFramePath = Path.Combine(Path.GetTempPath(), "DrawingFramePreview.circ");
        drawingFrameCircFile.Save(previewDrawingFramePath);

        // The renderer needs a reference device; this form is used only when none has been set.
        if (GalriVia.SharedResources.reference_device == null)
          GalriVia.SharedResources.reference_device = this;

        GalriVia.FTFileIO image = new GalriVia.FTFileIO(null);
        double width;
        double height;
        // Example: a 6000 x 4000 mil frame shrinks to 4374 x 2916 with factor 0.729.
        m_circpreview_factor = GetCircPreviewFactor(out width, out height);

        // Renders about 1% larger: 4374 / 0.99 gives 4418 pixels wide.
        double previewWidth = width / 0.99;
        double previewHeight = height / 0.99;

        // Generate image
        using (Bitmap bmp = image.RenderFileBitmap(previewDrawingFramePath, (int)previewWidth, (int)previewHeight))
        {
          if (bmp != null)
          {
            // The bitmap is reallocated only when the target size changes; otherwise it is drawn
            // over in place.
            if (m_bmpTemp.Width != (int)width || m_bmpTemp.Height != (int)height)
            {
              m_bmpTemp.Dispose();
              m_bmpTemp = new Bitmap((int)width, (int)height, bmp.PixelFormat);
            }

            // Copy the generated image into the preview bitmap
            using (Graphics g = Graphics.FromImage(m_bmpTemp))
            {
              RectangleF dest = new RectangleF(0, 0, m_bmpTemp.Width, m_bmpTemp.Height);
              GraphicsUnit nUnit = GraphicsUnit.Pixel;
              // This overload draws the source rectangle of bmp (0,0 to m_bmpTemp's size) at 0,0
              // without scaling. For 4418 rendered columns, only the first 4374 are copied and the
              // right and bottom edges are cut.
              g.DrawImage(bmp, 0, 0, dest, nUnit);
            }
          }
        }

        // All panels share the same bitmap object, so it must stay alive until FormClosed.
        circPreviewControlTemplate.CircPreview = m_bmpTemp;
        circPreviewControlPageDividerProps.CircPreview = m_bmpTemp;

        // Convert splitter positions to panel's scale
        double[] nColumnTabStops = this.ConvertColumnTabStopsFromDrawingFrameToCircPreview();
        // Stop labels are taken for the number of divisions, which is one less than the number of
        // stops.
        circPreviewControlPageDividerProps.PageSplitterHorizontalTabStops = nColumnTabStops;
        if (nColumnTabStops != null)
          circPreviewControlPageDividerProps.PageSplitterHorizontalStopTexts = m_DrawingFrame.GetColumnEnumStrings(nColumnTabStops.Length - 1);

        double[] nRowTabStops = this.ConvertRowTabStopsFromDrawingFrameToCircPreview();
        circPreviewControlPageDividerProps.PageSplitterVerticalTabStops = nRowTabStops;
        if (nRowTabStops != null)
          circPreviewControlPageDividerProps.PageSplitterVerticalStopTexts = m_DrawingFrame.GetRowEnumStrings(nRowTabStops.Length - 1);

        circPreviewControlPageBorder.CircPreview = m_bmpTemp;
        circPreviewControlTitleBlockLocation.CircPreview = m_bmpTemp;
        circPreviewControlSave.CircPreview = m_bmpTemp;

        // Paper size labels depend on the orientation
        if (m_DrawingFrame.DrawingSize.IsLandscape)
        {
          // In landscape the Height value is shown as the width label and Width as the height
          // label. For example, Width 210 and Height 297 put 297 on the width label.
          circPreviewControlDrawingSize.WidthDimension = String.Format("{0} {1}", m_DrawingFrame.DrawingSize.Height,
            GalriVia.FTConvert.GetUnitLengthStr(m_DrawingFrame.DrawingSize.Unit));
          circPreviewControlDrawingSize.HeightDimension = String.Format("{0} {1}", m_DrawingFrame.DrawingSize.Width,
            GalriVia.FTConvert.GetUnitLengthStr(m_DrawingFrame.DrawingSize.Unit));
        }
        else
        {
          circPreviewControlDrawingSize.WidthDimension = String.Format("{0} {1}", m_DrawingFrame.DrawingSize.Width,
            GalriVia.FTConvert.GetUnitLengthStr(m_DrawingFrame.DrawingSize.Unit));
          circPreviewControlDrawingSize.HeightDimension = String.Format("{0} {1}", m_DrawingFrame.DrawingSize.Height,
            GalriVia.FTConvert.GetUnitLengthStr(m_DrawingFrame.DrawingSize.Unit));
        }
        circPreviewControlDrawingSize.CircPreview = m_bmpTemp;
        // The preview form gets the same bitmap, so it matches the embedded panels.
        m_circUserControl.PreviewBitmap = m_bmpTemp;
      }
      catch (Exception)
      {
        // Leaves whatever bitmap and stops were shown before.
        return;
      }
    }

    /// <summary>
    /// Turns the frame's row tab stops into preview pixels. It offsets each stop by the top outer
    /// margin, then scales by m_circpreview_factor. Returns null when a piece is missing or on any
    /// error.
    /// </summary>
    private double[] ConvertRowTabStopsFromDrawingFrameToCircPreview()
    {
      try
      {
        if (m_DrawingFrame == null) return null;
        if (m_DrawingFrame.RowDivision == null) return null;
        // Recomputes the stops from the current row settings before copying them.
        m_DrawingFrame.UpdateRowDivisionTabStops();
        if (m_DrawingFrame.RowDivision.TabStops == null) return null;

        double[] stops = new double[m_DrawingFrame.RowDivision.TabStops.Length];
        m_DrawingFrame.RowDivision.TabStops.CopyTo(stops, 0);
        // We must add row sizing offset
        for (int i = 0; i < stops.Length; i++) stops[i] += m_DrawingFrame.OuterMargin.Top;
        // Factors within 0.01 of 1 are treated as 1. The reverse converters use the same test, so
        // a round trip gives back the input. Example: stops {0,100}, top margin 20, factor 0.729
        // give {14.58, 87.48}.
        if (Math.Abs(m_circpreview_factor - 1) > 0.01)
        {
          // We must re-scale the tab stops
          for (int i = 0; i < stops.Length; i++) stops[i] *= m_circpreview_factor;
        }
        return stops;
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Column counterpart of the row converter, using the left outer margin. Stops {0,100,200} with
    /// margin 20 and factor 0.729 give {14.58, 87.48, 160.38}.
    /// </summary>
    private double[] ConvertColumnTabStopsFromDrawingFrameToCircPreview()
    {
      try
      {
        if (m_DrawingFrame == null) return null;
        if (m_DrawingFrame.ColumnDivision == null) return null;
        m_DrawingFrame.UpdateColumnDivisionTabStops();
        if (m_DrawingFrame.ColumnDivision.TabStops == null) return null;

        double[] stops = new double[m_DrawingFrame.ColumnDivision.TabStops.Length];
        m_DrawingFrame.ColumnDivision.TabStops.CopyTo(stops, 0);
        // We must add column sizing offset
        for (int i = 0; i < stops.Length; i++) stops[i] += m_DrawingFrame.OuterMargin.Left;
        if (Math.Abs(m_circpreview_factor - 1) > 0.01)
        {
          // We must re-scale the tab stops
          for (int i = 0; i < stops.Length; i++) stops[i] *= m_circpreview_factor;
        }
        return stops;
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Inverse of the row converter: it divides by the factor first and then removes the top
    /// margin, the reverse order of the forward conversion.
    /// </summary>
    private double[] ConvertRowTabStopsFromCircPreviewToDrawingFrame()
    {
      try
      {
        if (m_DrawingFrame == null) return null;
        if (circPreviewControlPageDividerProps.PageSplitterVerticalTabStops == null) return null;
        double[] stops = new double[circPreviewControlPageDividerProps.PageSplitterVerticalTabStops.Length];
        circPreviewControlPageDividerProps.PageSplitterVerticalTabStops.CopyTo(stops, 0);
        if (Math.Abs(m_circpreview_factor - 1) > 0.01)
        {
          // We must re-scale the tab stops
          for (int i = 0; i < stops.Length; i++) stops[i] /= m_circpreview_factor;
        }
        // Example: 87.48 / 0.729 = 120, and 120 - 20 = 100.
        for (int i = 0; i < stops.Length; i++) stops[i] -= m_DrawingFrame.OuterMargin.Top;
        return stops;
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Inverse of the column converter: it unscales, then subtracts the left margin.
    /// </summary>
    private double[] ConvertColumnTabStopsFromCircPreviewToDrawingFrame()
    {
      try
      {
        if (m_DrawingFrame == null) return null;
        if (circPreviewControlPageDividerProps.PageSplitterHorizontalTabStops == null) return null;
        double[] stops = new double[circPreviewControlPageDividerProps.PageSplitterHorizontalTabStops.Length];
        circPreviewControlPageDividerProps.PageSplitterHorizontalTabStops.CopyTo(stops, 0);
        if (Math.Abs(m_circpreview_factor - 1) > 0.01)
        {
          // We must re-scale the tab stops
          for (int i = 0; i < stops.Length; i++) stops[i] /= m_circpreview_factor;
        }

        for (int i = 0; i < stops.Length; i++) stops[i] -= m_DrawingFrame.OuterMargin.Left;
        return stops;
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Gives the preview size through the out parameters and returns the width scale. The same
    /// factor is used for both axes because both sides are cut by the same 10% steps.
    /// </summary>
    private double GetCircPreviewFactor(out double previewWidth, out double previewHeight)
    {
      previewWidth = 10;
      previewHeight = 10;
      // With no frame the size stays 10 x 10 and the factor is 0.
      if (m_DrawingFrame == null) return 0;
      previewWidth = m_DrawingFrame.DrawingWidthMils;
      previewHeight = m_DrawingFrame.DrawingHeightMils;

      // We need to take X less of its dim to make display win32 window
      while (previewWidth > 4756 || previewHeight > 4756)
      {
        // Each pass removes the truncated 10% of each side until both are at most 4756. For
        // example, 6000 goes to 5400, then 4860, then 4374.
        previewWidth -= (int)(previewWidth * 0.1);
        previewHeight -= (int)(previewHeight * 0.1);
      } //shrink paper size

      // A frame already within the limit returns exactly 1, which the converters skip.
      double factor = previewWidth / m_DrawingFrame.DrawingWidthMils;
      return factor;
    }


    /// <summary>
    /// Public shortcut for opening the wizard on the title-block page. Errors are swallowed.
    /// </summary>
    public void SelectTitleBlockCustomizingPage()
    {
      try
      {
        this.tabControl1.SelectedTab = tabPageTitleBlockCustomizing;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Selects the specified page
    /// </summary>
    /// <param name="page">Desired page to show</param>
    public void SelectPage(DrawingFramePage page)
    {
      try
      {
        // Unknown values fall back to the Welcome page.
        switch (page)
        {
          case DrawingFramePage.Welcome:
            this.tabControl1.SelectedTab = tabPageWelcome;
            break;
          case DrawingFramePage.NewEdit:
            this.tabControl1.SelectedTab = tabPageNewEdit;
            break;
          case DrawingFramePage.NameAndSize:
            this.tabControl1.SelectedTab = tabPageNameAndDrawingSize;
            break;
          case DrawingFramePage.PageBorder:
            this.tabControl1.SelectedTab = tabPagePageBorder;
            break;
          case DrawingFramePage.PageDividers:
            this.tabControl1.SelectedTab = tabPageDividerProps;
            break;
          case DrawingFramePage.TitleBlockCustomizing:
            this.tabControl1.SelectedTab = tabPageTitleBlockCustomizing;
            break;
          case DrawingFramePage.TitleBlockLocation:
            this.tabControl1.SelectedTab = tabPageTitleBlockLocation;
            break;
          case DrawingFramePage.Save:
            this.tabControl1.SelectedTab = tabPageSave;
            break;
          default:
            this.tabControl1.SelectedTab = tabPageWelcome;
            break;
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Sets private array BuiltInTemplates on the dialog that should contain the string path for created drawing frames templates
    /// </summary>
    /// <param name="builtInTemplates">String path for each drawing frame template file</param>
    /// <param name="defaultTemplate">String path of the default template that will be loaded by Circuit Editor</param>
    public void DefineBuiltInTemplates(string[] builtInTemplates, string defaultTemplate)
    {
      try
      {
        // Null or empty input keeps the previous template list.
        if (builtInTemplates == null || builtInTemplates.Length == 0) return;

        m_BuiltInTemplates.Clear();

        // Stays 0 if no loaded path matches the default, so the first loadable template is then
        // used.
        int defaultIndex = 0;
        foreach (string path in builtInTemplates)
        {
          FTDrawingFrame loadVerifier = new FTDrawingFrame();
          // A throwaway frame checks each file. Files that fail are left out, and indices count
          // only loaded templates. Example: [a, bad, c] with default c gives a list of [a, c] and
          // index 1.
          if (loadVerifier.Load(path))
          {
            TitleBlockTemplateItem item = new TitleBlockTemplateItem(path, loadVerifier.Name);
            m_BuiltInTemplates.Add(item);
            if (String.Compare(path, defaultTemplate, StringComparison.OrdinalIgnoreCase) == 0)
              defaultIndex = m_BuiltInTemplates.Count - 1;
          }
        }

        tabTemplate.DefineBuiltInTemplates(m_BuiltInTemplates, defaultIndex);
        // Loads the default as a built-in, so tabTemplate.FramePath is not set to the template's
        // path.
        if (!String.IsNullOrEmpty(defaultTemplate) && m_BuiltInTemplates.Count > 0 && defaultIndex < m_BuiltInTemplates.Count)
          LoadDrawingFrameInternal(m_BuiltInTemplates[defaultIndex].Filename, true, false);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Title blocks with a null table or an empty name are skipped. A list that does not contain
    /// the default path leaves m_DefaultTitleBlock unchanged.
    /// </summary>
    public void DefineBuiltInTitleBlockTemplates(string[] builtInTitleBlocks, string defaultTemplate)
    {
      try
      {
        if (builtInTitleBlocks == null || builtInTitleBlocks.Length == 0) return;

        m_BuiltInTitleBlockTemplates.Clear();

        foreach (string path in builtInTitleBlocks)
        {
          Table2D table = Table2D.CreateFromXmlFile(path);
          if (table != null && !string.IsNullOrEmpty(table.Name))
          {
            TitleBlockTemplateItem item = new TitleBlockTemplateItem(path, table.Name);
            m_BuiltInTitleBlockTemplates.Add(item);
            if (String.Compare(path, defaultTemplate, StringComparison.OrdinalIgnoreCase) == 0)
              m_DefaultTitleBlock = item;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Sets the suggested standard drawing-frame size that are to be displayed on the dialog
    /// </summary>
    /// <param name="standardSizes">Standard drawing size items that user can select.</param>
    /// <param name="defaultSize">Default drawing size that should be selected.</param>
    public void DefineStandardDrawingSizes(FTStandardDrawingSizeItem[] standardSizes, FTStandardDrawingSizeItem defaultSize)
    {
      try
      {
        // Null is ignored; the rest is passed to the drawing-size tab.
        if (standardSizes == null)
          return;

        tabDrawingSize.DefineStandardDrawingSizes(standardSizes, defaultSize);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Null or empty input keeps the existing list. Otherwise the list is replaced and applied to
    /// the current frame at once.
    /// </summary>
    public void DefineAvailableAttributes(DrawingFrameAttribute[] fixedAttributes)
    {
      try
      {
        if (fixedAttributes != null && fixedAttributes.Length > 0)
        {
          if (m_FixedAttributes == null)
            m_FixedAttributes = new List<DrawingFrameAttribute>(fixedAttributes);
          else
          {
            m_FixedAttributes.Clear();
            m_FixedAttributes.AddRange(fixedAttributes);
          }
          AddDefaultAttributesToDrawingFrame();
        }
      }
      catch (Exception)
      {
      }
    }
    
    /// <summary>
    /// Static check with no dialog state; exceptions count as not editable.
    /// </summary>
    public static bool IsEditable(string fileName)
    {
      try
      {
        return FTDrawingFrame.IsValidDrawingFrame(fileName);
      }
      catch (Exception)
      {
      }
      return false;
    }

    public static bool IsEditable(Stream stream)
    {
      try
      {
        return FTDrawingFrame.IsValidDrawingFrame(stream);
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Asks Table2D whether the file holds a table definition; errors return false.
    /// </summary>
    public bool IsTitleBlock(string fileName)
    {
      try
      {
        return Table2D.ContainsValidTableDefinition(fileName);
      }
      catch (Exception)
      {
      }
      return false;
    }

    public bool IsTitleBlock(Stream stream)
    {
      try
      {
        return Table2D.ContainsValidTableDefinition(stream);
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Public entry point for a file path. overwriteExistingFileOnExit makes a later save reuse
    /// this path without a dialog.
    /// </summary>
    public bool LoadDrawingFrame(string fileName, bool overwriteExistingFileOnExit)
    {
      try
      {
        return LoadDrawingFrameInternal(fileName, false, overwriteExistingFileOnExit);
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Stream variant; it keeps no file path, so saving always asks for one.
    /// </summary>
    public bool LoadDrawingFrame(Stream stream)
    {
      try
      {
        return LoadDrawingFrameInternal(stream);
      }
      catch (Exception)
      {
      }
      return false;
    }


    /// <summary>
    /// Loads a file path into the shared frame after a trial load on a separate instance succeeds.
    /// On failure it shows a compatibility warning and returns false.
    /// </summary>
    private bool LoadDrawingFrameInternal(string fileName, bool builtInTemplate, bool overwriteExistingFileOnExit)
    {
      // Recorded before the load, so it applies even when the load fails.
      m_OverwriteExistingFile = overwriteExistingFileOnExit;
      try
      {
        FTDrawingFrame loadVerifier = new FTDrawingFrame();
        if (loadVerifier.Load(fileName))
        {
          // The shared instance is reloaded, not replaced, so tab bindings and event subscriptions
          // stay attached.
          m_DrawingFrame.Load(fileName);
          // A built-in template keeps its old FramePath. A user file becomes the FramePath used by
          // overwrite-on-save.
          if (builtInTemplate)
          {
            tabTemplate.EditNewFrame = false;
            tabTemplate.NewFromBuiltIn = true;
          }
          else
          {
            tabTemplate.FramePath = fileName;
            tabTemplate.EditNewFrame = false;
            tabTemplate.NewFromBuiltIn = false;
          }
          m_CurrentFilePath = fileName;
          UpdateView();
          return true;
        }
        else
        {
          MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageDrawingFrameNotCompatible"), GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception)
      {
      }
      return false;
    }

    private bool LoadDrawingFrameInternal(Stream stream)
    {
      try
      {
        FTDrawingFrame loadVerifier = new FTDrawingFrame();
        if (loadVerifier.Load(stream))
        {
          m_DrawingFrame.Load(stream);
          // Unlike the path overload, this leaves FramePath, NewFromBuiltIn, m_CurrentFilePath and
          // m_OverwriteExistingFile unchanged.
          tabTemplate.EditNewFrame = false;
          UpdateView();
          return true;
        }
        else
        {
          MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageDrawingFrameNotCompatible"), GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Full refresh after the frame is loaded or replaced.
    /// </summary>
    private void UpdateView()
    {
      AddDefaultAttributesToDrawingFrame();
      tabDrawingSize.SelectStandardSizeIfPossible();
      UpdateUIs();
      UpdateCircPreview();
      // Cleared last, because the earlier steps can raise PropertyChanged and set the flag.
      m_ChangesPending = false;
    }

    /// <summary>
    /// Add fixed attributes to the frame
    /// </summary>
    private void AddDefaultAttributesToDrawingFrame()
    {
      try
      {
        // Every existing attribute is first marked user-defined. Only those that match a fixed
        // attribute are marked back as not user-defined below.
        foreach (DrawingFrameAttribute p in m_DrawingFrame.Attributes)
          p.UserDefined = true;
        if (m_FixedAttributes != null)
        {
          foreach (DrawingFrameAttribute p in m_FixedAttributes)
          {
            // The entry stored in the frame is looked up again by Ident, and the flag is set on
            // that entry.
            m_DrawingFrame.Attributes.Add(p, false);
            DrawingFrameAttribute newparam = m_DrawingFrame.Attributes.Get(p.Ident);
            if (newparam != null)
              newparam.UserDefined = false;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Returns true only after a successful write. A cancelled dialog returns false.
    /// </summary>
    private bool SaveDrawingFrame()
    {
      try
      {
        if (m_DrawingFrame == null) return false;
        String saveFilePath = null;

        // Overwrite mode uses FramePath only if that file still exists; otherwise the dialog is
        // shown.
        if (m_OverwriteExistingFile)
        {
          saveFilePath = tabTemplate.FramePath;
          if (!String.IsNullOrEmpty(saveFilePath) && !File.Exists(saveFilePath))
            saveFilePath = null;
        }

        // After a failed write the loop shows the dialog again while changes are pending. If none
        // are pending, it ends and returns false.
        do
        {
          if (String.IsNullOrEmpty(saveFilePath))
          {
            string initialFileName;
            string initialDirectory;
            // A previous successful save (FileName) seeds the dialog first; otherwise the last
            // loaded or failed path is used.
            if (FileName == null)
            {
              initialFileName = (m_CurrentFilePath == null ? "" : Path.GetFileName(m_CurrentFilePath));
              // Built-in template paths are redirected to DefaultDrawingFramePath, so the dialog
              // starts there instead of the template folder.
              initialDirectory = (IsBuiltInDrawingFrame(m_CurrentFilePath) ? DefaultDrawingFramePath ?? "" : (m_CurrentFilePath != null ? Path.GetDirectoryName(m_CurrentFilePath) : DefaultDrawingFramePath ?? ""));
            }
            else
            {
              initialFileName = Path.GetFileName(FileName);
              initialDirectory = (IsBuiltInDrawingFrame(FileName) ? DefaultDrawingFramePath ?? "" : Path.GetDirectoryName(FileName));
            }

            SaveFileDialog fileDialog = new SaveFileDialog()
            {
              Title = GalriVia.SharedResources.TransProg("~TitleSaveDrawingFrame"),
              AddExtension = true,
              CheckPathExists = true,
              DefaultExt = ".circ",
              Filter = GalriVia.SharedResources.TransProg("~FileTypeDrawingFrames") + " (*.frm)|*.frm|" + GalriVia.SharedResources.TransProg("~FileTypeAllFiles") + " (*.*)|*.*",
              ValidateNames = true,
              FileName = initialFileName,
              InitialDirectory = initialDirectory,
              RestoreDirectory = true
            };
            // Cancelling the dialog ends the save with false; FormClosing then keeps the form
            // open.
            if (fileDialog.ShowDialog() == DialogResult.OK)
              saveFilePath = fileDialog.FileName;
            else
              return false;
          }

          if (!string.IsNullOrEmpty(saveFilePath))
          {
            // On success the template tab is pointed at the saved file, so a later overwrite save
            // targets it.
            if (m_DrawingFrame.Save(saveFilePath, CompressFiles))
            {
              m_ChangesPending = false;
              tabTemplate.FramePath = saveFilePath;
              tabTemplate.EditNewFrame = false;
              tabTemplate.UpdateView();

              FileName = saveFilePath;
              return true;
            }
            else
            {
              MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageFailedToSaveFile"), GalriVia.SharedResources.TransProg("~DrawingFrameWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
              // Kept so the next dialog opens on the path that failed.
              m_CurrentFilePath = saveFilePath;
              saveFilePath = null;
            }
          }
        } while (m_ChangesPending);
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Case-insensitive match against the templates that loaded in DefineBuiltInTemplates.
    /// </summary>
    private bool IsBuiltInDrawingFrame(string fileName)
    {
      try
      {
        if (string.IsNullOrEmpty(fileName)) return false;
        if (m_BuiltInTemplates == null || m_BuiltInTemplates.Count == 0) return false;

        foreach (var item in m_BuiltInTemplates)
          if (fileName.Equals(item.Filename, StringComparison.OrdinalIgnoreCase))
            return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>
    /// Refreshes every tab control from the shared frame.
    /// </summary>
    private void UpdateUIs()
    {
      tabTemplate.UpdateView();
      tabDrawingSize.UpdateView();
      tabPageDivider.UpdateView();
      tabBorders.UpdateView();
      tabTitleBlockCustomizing.UpdateView();
      tabTitleBlockLocation.UpdateView();
    }

    /// <summary>
    /// Removes the page from the control only if present, so a repeated call adds no duplicate to
    /// m_RemovedTabs.
    /// </summary>
    private void RemoveTab(TabPage tabPageToRemove)
    {
      try
      {
        if (m_RemovedTabs == null)
          m_RemovedTabs = new List<TabPage>();

        if (this.tabControl1.TabPages.Contains(tabPageToRemove))
        {
          this.tabControl1.TabPages.Remove(tabPageToRemove);
          m_RemovedTabs.Add(tabPageToRemove);
        }
      }
      catch (Exception)
      {
      }
    }

    #endregion

    #region Misc

    /// <summary>
    /// Set only by a successful save; SaveDrawingFrame prefers it for the dialog's initial name and
    /// folder.
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    /// Passed to the frame's Save call.
    /// </summary>
    public bool CompressFiles { get; set; }

    // Zoom Background Key
    public Keys ZoomKey
    {
      get
      {
        return m_ZoomKey;
      }
      // Stores the key and pushes it to the preview panels, the title-block tab and the preview
      // form. Errors during the push are swallowed.
      set
      {
        m_ZoomKey = value;
        try
        {
          this.circPreviewControlDrawingSize.ZoomKey = m_ZoomKey;
          this.circPreviewControlTemplate.ZoomKey = m_ZoomKey;
          this.circPreviewControlPageBorder.ZoomKey = m_ZoomKey;
          this.circPreviewControlPageDividerProps.ZoomKey = m_ZoomKey;
          this.tabTitleBlockCustomizing.ZoomKey = m_ZoomKey;
          this.circPreviewControlTitleBlockLocation.ZoomKey = m_ZoomKey;
          this.circPreviewControlSave.ZoomKey = m_ZoomKey;
          if (m_circUserControl != null)
            m_circUserControl.ZoomKey = m_ZoomKey;
        }
        catch (Exception)
        {
          
        }
      }
    }

    /// <summary>
    /// Fixed by the constructor. When true, closing always saves or asks, even with no changes.
    /// </summary>
    public Boolean CreateNewFrameMode { get; private set; }

    /// <summary>
    /// Start folder for saving when no path is known or the path is a built-in template.
    /// </summary>
    public string DefaultDrawingFramePath { get; set; }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Disposes the designer components container, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Text values start with "~", like the keys passed to TransProg, and the
    /// constructor runs TranslateControls after this method.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingFrameEditor));
      this.buttonNext = new System.Windows.Forms.Button();
      this.buttonBack = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonFinish = new System.Windows.Forms.Button();
      this.columnHeaderParameter = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderAttribute = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
      this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
      this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.tabControl1 = new WizardTabControl();
      this.tabPageWelcome = new System.Windows.Forms.TabPage();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.pictureBoxWelcomeImage = new System.Windows.Forms.PictureBox();
      this.labelWelcomeMessage = new System.Windows.Forms.Label();
      this.labelWelcomeHeader = new System.Windows.Forms.Label();
      this.tabPageNewEdit = new System.Windows.Forms.TabPage();
      this.buttonShowPreviewTemplate = new System.Windows.Forms.Button();
      this.tabTemplate = new TabTemplateControl();
      this.circPreviewControlTemplate = new CircPreviewControl();
      this.labelPreviewTemplate = new System.Windows.Forms.Label();
      this.labelChooseToCreateNewOrEdit = new System.Windows.Forms.Label();
      this.tabPageNameAndDrawingSize = new System.Windows.Forms.TabPage();
      this.buttonShowPreviewDrawingSize = new System.Windows.Forms.Button();
      this.tabDrawingSize = new TabDrawingSizeControl();
      this.circPreviewControlDrawingSize = new CircPreviewControl();
      this.labelChangeDrawingSize = new System.Windows.Forms.Label();
      this.labelPreviewDrawingSize = new System.Windows.Forms.Label();
      this.tabPagePageBorder = new System.Windows.Forms.TabPage();
      this.buttonShowPreviewPageBorder = new System.Windows.Forms.Button();
      this.tabBorders = new TabBordersControl();
      this.circPreviewControlPageBorder = new CircPreviewControl();
      this.labelAdjustDrawingFrame = new System.Windows.Forms.Label();
      this.labelPreviewPageBorder = new System.Windows.Forms.Label();
      this.tabPageDividerProps = new System.Windows.Forms.TabPage();
      this.buttonShowPreviewPageDivider = new System.Windows.Forms.Button();
      this.tabPageDivider = new TabPageDividerControl();
      this.circPreviewControlPageDividerProps = new CircPreviewControl();
      this.labelDefinePageDivision = new System.Windows.Forms.Label();
      this.labelPreviewPageDivider = new System.Windows.Forms.Label();
      this.tabPageTitleBlockCustomizing = new System.Windows.Forms.TabPage();
      this.buttonLoadNewTitleBlockTemplate = new System.Windows.Forms.Button();
      this.tabTitleBlockCustomizing = new TabTitleBlockCustomizingControl();
      this.buttonShowPreviewTitleBlockCustomizing = new System.Windows.Forms.Button();
      this.labelCustomizeTitleBlock = new System.Windows.Forms.Label();
      this.tabPageTitleBlockLocation = new System.Windows.Forms.TabPage();
      this.buttonShowPreviewTitleBlockLocation = new System.Windows.Forms.Button();
      this.tabTitleBlockLocation = new TabTitleBlockLocationControl();
      this.circPreviewControlTitleBlockLocation = new CircPreviewControl();
      this.labelPreviewTitleBlockLocation = new System.Windows.Forms.Label();
      this.labelChooseTitleBlockPosition = new System.Windows.Forms.Label();
      this.tabPageSave = new System.Windows.Forms.TabPage();
      this.labelSaveDrawingFrame = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.circPreviewControlSave = new CircPreviewControl();
      this.buttonSave = new System.Windows.Forms.Button();
      this.labelPreviewSave = new System.Windows.Forms.Label();
      this.labelReviewDrawingFrame = new System.Windows.Forms.Label();
      this.labelEndHeader = new System.Windows.Forms.Label();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPageWelcome.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWelcomeImage)).BeginInit();
      this.tabPageNewEdit.SuspendLayout();
      this.tabPageNameAndDrawingSize.SuspendLayout();
      this.tabPagePageBorder.SuspendLayout();
      this.tabPageDividerProps.SuspendLayout();
      this.tabPageTitleBlockCustomizing.SuspendLayout();
      this.tabPageTitleBlockLocation.SuspendLayout();
      this.tabPageSave.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonNext
      // 
      this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonNext.Location = new System.Drawing.Point(756, 497);
      this.buttonNext.Name = "buttonNext";
      this.buttonNext.Size = new System.Drawing.Size(75, 23);
      this.buttonNext.TabIndex = 1;
      this.buttonNext.Text = "~ButtonGotoNextPage";
      this.buttonNext.UseVisualStyleBackColor = true;
      this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
      // 
      // buttonBack
      // 
      this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonBack.Enabled = false;
      this.buttonBack.Location = new System.Drawing.Point(675, 497);
      this.buttonBack.Name = "buttonBack";
      this.buttonBack.Size = new System.Drawing.Size(75, 23);
      this.buttonBack.TabIndex = 2;
      this.buttonBack.Text = "~ButtonGotoPreviousPage";
      this.buttonBack.UseVisualStyleBackColor = true;
      this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(962, 497);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "~ButtonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonFinish
      // 
      this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonFinish.Location = new System.Drawing.Point(857, 497);
      this.buttonFinish.Name = "buttonFinish";
      this.buttonFinish.Size = new System.Drawing.Size(100, 23);
      this.buttonFinish.TabIndex = 4;
      this.buttonFinish.Text = "~ButtonFinish";
      this.buttonFinish.UseVisualStyleBackColor = true;
      this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
      // 
      // columnHeaderParameter
      // 
      this.columnHeaderParameter.Text = "~ColumnHeaderParameter";
      this.columnHeaderParameter.Width = 0;
      // 
      // columnHeaderAttribute
      // 
      this.columnHeaderAttribute.Text = "~ColumnHeaderAttribute";
      this.columnHeaderAttribute.Width = 100;
      // 
      // columnHeaderValue
      // 
      this.columnHeaderValue.Text = "~ColumnHeaderValue";
      this.columnHeaderValue.Width = 145;
      // 
      // numericUpDown1
      // 
      this.numericUpDown1.Location = new System.Drawing.Point(0, 0);
      this.numericUpDown1.Name = "numericUpDown1";
      this.numericUpDown1.Size = new System.Drawing.Size(120, 20);
      this.numericUpDown1.TabIndex = 0;
      // 
      // numericUpDown2
      // 
      this.numericUpDown2.DecimalPlaces = 2;
      this.numericUpDown2.Location = new System.Drawing.Point(117, 19);
      this.numericUpDown2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.numericUpDown2.Name = "numericUpDown2";
      this.numericUpDown2.Size = new System.Drawing.Size(69, 20);
      this.numericUpDown2.TabIndex = 2;
      // 
      // buttonHelp
      // 
      this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonHelp.Location = new System.Drawing.Point(1043, 497);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(75, 23);
      this.buttonHelp.TabIndex = 5;
      this.buttonHelp.Text = "~ButtonHelp";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPageWelcome);
      this.tabControl1.Controls.Add(this.tabPageNewEdit);
      this.tabControl1.Controls.Add(this.tabPageNameAndDrawingSize);
      this.tabControl1.Controls.Add(this.tabPagePageBorder);
      this.tabControl1.Controls.Add(this.tabPageDividerProps);
      this.tabControl1.Controls.Add(this.tabPageTitleBlockCustomizing);
      this.tabControl1.Controls.Add(this.tabPageTitleBlockLocation);
      this.tabControl1.Controls.Add(this.tabPageSave);
      this.tabControl1.Location = new System.Drawing.Point(12, 10);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.ShowTabHeaders = true;
      this.tabControl1.Size = new System.Drawing.Size(1110, 478);
      this.tabControl1.TabIndex = 0;
      this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      // 
      // tabPageWelcome
      // 
      this.tabPageWelcome.Controls.Add(this.label2);
      this.tabPageWelcome.Controls.Add(this.label1);
      this.tabPageWelcome.Controls.Add(this.pictureBoxWelcomeImage);
      this.tabPageWelcome.Controls.Add(this.labelWelcomeMessage);
      this.tabPageWelcome.Controls.Add(this.labelWelcomeHeader);
      this.tabPageWelcome.Location = new System.Drawing.Point(4, 22);
      this.tabPageWelcome.Name = "tabPageWelcome";
      this.tabPageWelcome.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWelcome.Size = new System.Drawing.Size(1102, 452);
      this.tabPageWelcome.TabIndex = 0;
      this.tabPageWelcome.Text = "~TabPageWelcome";
      this.tabPageWelcome.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(194, 181);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(112, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "~JumpDirectlyToPage";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(194, 152);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(99, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "~ClickNextToBegin";
      // 
      // pictureBoxWelcomeImage
      // 
      this.pictureBoxWelcomeImage.Dock = System.Windows.Forms.DockStyle.Left;
      this.pictureBoxWelcomeImage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWelcomeImage.Image")));
      this.pictureBoxWelcomeImage.Location = new System.Drawing.Point(3, 3);
      this.pictureBoxWelcomeImage.Name = "pictureBoxWelcomeImage";
      this.pictureBoxWelcomeImage.Size = new System.Drawing.Size(180, 446);
      this.pictureBoxWelcomeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxWelcomeImage.TabIndex = 3;
      this.pictureBoxWelcomeImage.TabStop = false;
      // 
      // labelWelcomeMessage
      // 
      this.labelWelcomeMessage.AutoSize = true;
      this.labelWelcomeMessage.Location = new System.Drawing.Point(194, 68);
      this.labelWelcomeMessage.Name = "labelWelcomeMessage";
      this.labelWelcomeMessage.Size = new System.Drawing.Size(196, 13);
      this.labelWelcomeMessage.TabIndex = 2;
      this.labelWelcomeMessage.Text = "~LabelDrawingFrameWelcomeMessage";
      // 
      // labelWelcomeHeader
      // 
      this.labelWelcomeHeader.AutoSize = true;
      this.labelWelcomeHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelWelcomeHeader.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelWelcomeHeader.Location = new System.Drawing.Point(189, 19);
      this.labelWelcomeHeader.Name = "labelWelcomeHeader";
      this.labelWelcomeHeader.Size = new System.Drawing.Size(406, 25);
      this.labelWelcomeHeader.TabIndex = 1;
      this.labelWelcomeHeader.Text = "~LabelDrawingFrameWelcomeHeader";
      // 
      // tabPageNewEdit
      // 
      this.tabPageNewEdit.BackColor = System.Drawing.Color.Transparent;
      this.tabPageNewEdit.Controls.Add(this.buttonShowPreviewTemplate);
      this.tabPageNewEdit.Controls.Add(this.tabTemplate);
      this.tabPageNewEdit.Controls.Add(this.circPreviewControlTemplate);
      this.tabPageNewEdit.Controls.Add(this.labelPreviewTemplate);
      this.tabPageNewEdit.Controls.Add(this.labelChooseToCreateNewOrEdit);
      this.tabPageNewEdit.Location = new System.Drawing.Point(4, 22);
      this.tabPageNewEdit.Name = "tabPageNewEdit";
      this.tabPageNewEdit.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageNewEdit.Size = new System.Drawing.Size(1102, 452);
      this.tabPageNewEdit.TabIndex = 5;
      this.tabPageNewEdit.Text = "~TabPageNewEdit";
      this.tabPageNewEdit.UseVisualStyleBackColor = true;
      // 
      // buttonShowPreviewTemplate
      // 
      this.buttonShowPreviewTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewTemplate.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewTemplate.Name = "buttonShowPreviewTemplate";
      this.buttonShowPreviewTemplate.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewTemplate.TabIndex = 36;
      this.buttonShowPreviewTemplate.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewTemplate.UseVisualStyleBackColor = true;
      this.buttonShowPreviewTemplate.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // tabTemplate
      // 
      this.tabTemplate.NewFromBuiltIn = false;
      this.tabTemplate.EditNewFrame = true;
      this.tabTemplate.DrawingFrame = null;
      this.tabTemplate.FramePath = null;
      this.tabTemplate.Location = new System.Drawing.Point(9, 40);
      this.tabTemplate.Name = "tabTemplate";
      this.tabTemplate.Size = new System.Drawing.Size(407, 319);
      this.tabTemplate.TabIndex = 30;
      // 
      // circPreviewControlTemplate
      // 
      this.circPreviewControlTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlTemplate.BackColor = System.Drawing.SystemColors.ControlDark;
      this.circPreviewControlTemplate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlTemplate.CircPreview = null;
      this.circPreviewControlTemplate.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlTemplate.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlTemplate.CircPreviewMargin = new System.Windows.Forms.Padding(30);
      this.circPreviewControlTemplate.PageSplitterVerticalTabStops = null;
      this.circPreviewControlTemplate.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlTemplate.HeightDimension = null;
      this.circPreviewControlTemplate.Location = new System.Drawing.Point(422, 49);
      this.circPreviewControlTemplate.MinimumSize = new System.Drawing.Size(500, 300);
      this.circPreviewControlTemplate.Name = "circPreviewControlTemplate";
      this.circPreviewControlTemplate.ShowPageSplitters = false;
      this.circPreviewControlTemplate.Size = new System.Drawing.Size(673, 397);
      this.circPreviewControlTemplate.TabIndex = 29;
      this.circPreviewControlTemplate.WidthDimension = null;
      this.circPreviewControlTemplate.ZoomFactor = 1D;
      this.circPreviewControlTemplate.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // labelPreviewTemplate
      // 
      this.labelPreviewTemplate.AutoSize = true;
      this.labelPreviewTemplate.Location = new System.Drawing.Point(422, 33);
      this.labelPreviewTemplate.Name = "labelPreviewTemplate";
      this.labelPreviewTemplate.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewTemplate.TabIndex = 25;
      this.labelPreviewTemplate.Text = "~LabelPreview";
      // 
      // labelChooseToCreateNewOrEdit
      // 
      this.labelChooseToCreateNewOrEdit.AutoSize = true;
      this.labelChooseToCreateNewOrEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelChooseToCreateNewOrEdit.Location = new System.Drawing.Point(6, 10);
      this.labelChooseToCreateNewOrEdit.Name = "labelChooseToCreateNewOrEdit";
      this.labelChooseToCreateNewOrEdit.Size = new System.Drawing.Size(248, 16);
      this.labelChooseToCreateNewOrEdit.TabIndex = 22;
      this.labelChooseToCreateNewOrEdit.Text = "~LabelChooseToCreateNewOrEdit";
      // 
      // tabPageNameAndDrawingSize
      // 
      this.tabPageNameAndDrawingSize.Controls.Add(this.buttonShowPreviewDrawingSize);
      this.tabPageNameAndDrawingSize.Controls.Add(this.tabDrawingSize);
      this.tabPageNameAndDrawingSize.Controls.Add(this.circPreviewControlDrawingSize);
      this.tabPageNameAndDrawingSize.Controls.Add(this.labelChangeDrawingSize);
      this.tabPageNameAndDrawingSize.Controls.Add(this.labelPreviewDrawingSize);
      this.tabPageNameAndDrawingSize.Location = new System.Drawing.Point(4, 22);
      this.tabPageNameAndDrawingSize.Name = "tabPageNameAndDrawingSize";
      this.tabPageNameAndDrawingSize.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageNameAndDrawingSize.Size = new System.Drawing.Size(1102, 452);
      this.tabPageNameAndDrawingSize.TabIndex = 1;
      this.tabPageNameAndDrawingSize.Text = "~TabNameAndDrawingSize";
      this.tabPageNameAndDrawingSize.UseVisualStyleBackColor = true;
      // 
      // buttonShowPreviewDrawingSize
      // 
      this.buttonShowPreviewDrawingSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewDrawingSize.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewDrawingSize.Name = "buttonShowPreviewDrawingSize";
      this.buttonShowPreviewDrawingSize.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewDrawingSize.TabIndex = 36;
      this.buttonShowPreviewDrawingSize.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewDrawingSize.UseVisualStyleBackColor = true;
      this.buttonShowPreviewDrawingSize.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // tabDrawingSize
      // 
      this.tabDrawingSize.AutoSize = true;
      this.tabDrawingSize.DrawingFrame = null;
      this.tabDrawingSize.Location = new System.Drawing.Point(9, 40);
      this.tabDrawingSize.Name = "tabDrawingSize";
      this.tabDrawingSize.Size = new System.Drawing.Size(406, 332);
      this.tabDrawingSize.TabIndex = 23;
      // 
      // circPreviewControlDrawingSize
      // 
      this.circPreviewControlDrawingSize.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlDrawingSize.BackColor = System.Drawing.SystemColors.ControlDark;
      this.circPreviewControlDrawingSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlDrawingSize.CircPreview = null;
      this.circPreviewControlDrawingSize.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlDrawingSize.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlDrawingSize.CircPreviewMargin = new System.Windows.Forms.Padding(30);
      this.circPreviewControlDrawingSize.PageSplitterVerticalTabStops = null;
      this.circPreviewControlDrawingSize.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlDrawingSize.HeightDimension = null;
      this.circPreviewControlDrawingSize.Location = new System.Drawing.Point(422, 49);
      this.circPreviewControlDrawingSize.MinimumSize = new System.Drawing.Size(500, 300);
      this.circPreviewControlDrawingSize.Name = "circPreviewControlDrawingSize";
      this.circPreviewControlDrawingSize.ShowDimensions = true;
      this.circPreviewControlDrawingSize.ShowPageSplitters = false;
      this.circPreviewControlDrawingSize.Size = new System.Drawing.Size(673, 397);
      this.circPreviewControlDrawingSize.TabIndex = 22;
      this.circPreviewControlDrawingSize.WidthDimension = null;
      this.circPreviewControlDrawingSize.ZoomFactor = 1D;
      this.circPreviewControlDrawingSize.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // labelChangeDrawingSize
      // 
      this.labelChangeDrawingSize.AutoSize = true;
      this.labelChangeDrawingSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelChangeDrawingSize.Location = new System.Drawing.Point(6, 10);
      this.labelChangeDrawingSize.Name = "labelChangeDrawingSize";
      this.labelChangeDrawingSize.Size = new System.Drawing.Size(298, 16);
      this.labelChangeDrawingSize.TabIndex = 21;
      this.labelChangeDrawingSize.Text = "~LabelChangeDrawingSizeAndOrientation";
      // 
      // labelPreviewDrawingSize
      // 
      this.labelPreviewDrawingSize.AutoSize = true;
      this.labelPreviewDrawingSize.Location = new System.Drawing.Point(422, 33);
      this.labelPreviewDrawingSize.Name = "labelPreviewDrawingSize";
      this.labelPreviewDrawingSize.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewDrawingSize.TabIndex = 20;
      this.labelPreviewDrawingSize.Text = "~LabelPreview";
      // 
      // tabPagePageBorder
      // 
      this.tabPagePageBorder.Controls.Add(this.buttonShowPreviewPageBorder);
      this.tabPagePageBorder.Controls.Add(this.tabBorders);
      this.tabPagePageBorder.Controls.Add(this.circPreviewControlPageBorder);
      this.tabPagePageBorder.Controls.Add(this.labelAdjustDrawingFrame);
      this.tabPagePageBorder.Controls.Add(this.labelPreviewPageBorder);
      this.tabPagePageBorder.Location = new System.Drawing.Point(4, 22);
      this.tabPagePageBorder.Name = "tabPagePageBorder";
      this.tabPagePageBorder.Padding = new System.Windows.Forms.Padding(3);
      this.tabPagePageBorder.Size = new System.Drawing.Size(1102, 452);
      this.tabPagePageBorder.TabIndex = 3;
      this.tabPagePageBorder.Text = "~TabPagePageBorder";
      this.tabPagePageBorder.UseVisualStyleBackColor = true;
      // 
      // buttonShowPreviewPageBorder
      // 
      this.buttonShowPreviewPageBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewPageBorder.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewPageBorder.Name = "buttonShowPreviewPageBorder";
      this.buttonShowPreviewPageBorder.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewPageBorder.TabIndex = 36;
      this.buttonShowPreviewPageBorder.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewPageBorder.UseVisualStyleBackColor = true;
      this.buttonShowPreviewPageBorder.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // tabBorders
      // 
      this.tabBorders.DrawingFrame = null;
      this.tabBorders.Location = new System.Drawing.Point(9, 40);
      this.tabBorders.Name = "tabBorders";
      this.tabBorders.Size = new System.Drawing.Size(407, 410);
      this.tabBorders.TabIndex = 24;
      // 
      // circPreviewControlPageBorder
      // 
      this.circPreviewControlPageBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlPageBorder.BackColor = System.Drawing.SystemColors.ControlDark;
      this.circPreviewControlPageBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlPageBorder.CircPreview = null;
      this.circPreviewControlPageBorder.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlPageBorder.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlPageBorder.CircPreviewMargin = new System.Windows.Forms.Padding(30);
      this.circPreviewControlPageBorder.PageSplitterVerticalTabStops = null;
      this.circPreviewControlPageBorder.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlPageBorder.HeightDimension = null;
      this.circPreviewControlPageBorder.Location = new System.Drawing.Point(422, 49);
      this.circPreviewControlPageBorder.MinimumSize = new System.Drawing.Size(500, 300);
      this.circPreviewControlPageBorder.Name = "circPreviewControlPageBorder";
      this.circPreviewControlPageBorder.ShowPageSplitters = false;
      this.circPreviewControlPageBorder.Size = new System.Drawing.Size(673, 397);
      this.circPreviewControlPageBorder.TabIndex = 23;
      this.circPreviewControlPageBorder.WidthDimension = null;
      this.circPreviewControlPageBorder.ZoomFactor = 1D;
      this.circPreviewControlPageBorder.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // labelAdjustDrawingFrame
      // 
      this.labelAdjustDrawingFrame.AutoSize = true;
      this.labelAdjustDrawingFrame.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAdjustDrawingFrame.Location = new System.Drawing.Point(6, 10);
      this.labelAdjustDrawingFrame.Name = "labelAdjustDrawingFrame";
      this.labelAdjustDrawingFrame.Size = new System.Drawing.Size(227, 16);
      this.labelAdjustDrawingFrame.TabIndex = 22;
      this.labelAdjustDrawingFrame.Text = "~LabelAdjustTheDrawingFrame";
      // 
      // labelPreviewPageBorder
      // 
      this.labelPreviewPageBorder.AutoSize = true;
      this.labelPreviewPageBorder.Location = new System.Drawing.Point(422, 33);
      this.labelPreviewPageBorder.Name = "labelPreviewPageBorder";
      this.labelPreviewPageBorder.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewPageBorder.TabIndex = 18;
      this.labelPreviewPageBorder.Text = "~LabelPreview";
      // 
      // tabPageDividerProps
      // 
      this.tabPageDividerProps.Controls.Add(this.buttonShowPreviewPageDivider);
      this.tabPageDividerProps.Controls.Add(this.tabPageDivider);
      this.tabPageDividerProps.Controls.Add(this.circPreviewControlPageDividerProps);
      this.tabPageDividerProps.Controls.Add(this.labelDefinePageDivision);
      this.tabPageDividerProps.Controls.Add(this.labelPreviewPageDivider);
      this.tabPageDividerProps.Location = new System.Drawing.Point(4, 22);
      this.tabPageDividerProps.Name = "tabPageDividerProps";
      this.tabPageDividerProps.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageDividerProps.Size = new System.Drawing.Size(1102, 452);
      this.tabPageDividerProps.TabIndex = 2;
      this.tabPageDividerProps.Text = "~TabPageDividerProps";
      this.tabPageDividerProps.UseVisualStyleBackColor = true;
      // 
      // buttonShowPreviewPageDivider
      // 
      this.buttonShowPreviewPageDivider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewPageDivider.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewPageDivider.Name = "buttonShowPreviewPageDivider";
      this.buttonShowPreviewPageDivider.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewPageDivider.TabIndex = 36;
      this.buttonShowPreviewPageDivider.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewPageDivider.UseVisualStyleBackColor = true;
      this.buttonShowPreviewPageDivider.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // tabPageDivider
      // 
      this.tabPageDivider.DrawingFrame = null;
      this.tabPageDivider.Location = new System.Drawing.Point(9, 40);
      this.tabPageDivider.Name = "tabPageDivider";
      this.tabPageDivider.Size = new System.Drawing.Size(406, 406);
      this.tabPageDivider.TabIndex = 24;
      // 
      // circPreviewControlPageDividerProps
      // 
      this.circPreviewControlPageDividerProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlPageDividerProps.BackColor = System.Drawing.SystemColors.ControlDark;
      this.circPreviewControlPageDividerProps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlPageDividerProps.CircPreview = null;
      this.circPreviewControlPageDividerProps.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlPageDividerProps.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlPageDividerProps.CircPreviewMargin = new System.Windows.Forms.Padding(10, 10, 70, 70);
      this.circPreviewControlPageDividerProps.PageSplitterVerticalTabStops = null;
      this.circPreviewControlPageDividerProps.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlPageDividerProps.HeightDimension = null;
      this.circPreviewControlPageDividerProps.Location = new System.Drawing.Point(422, 49);
      this.circPreviewControlPageDividerProps.MinimumSize = new System.Drawing.Size(500, 300);
      this.circPreviewControlPageDividerProps.Name = "circPreviewControlPageDividerProps";
      this.circPreviewControlPageDividerProps.Size = new System.Drawing.Size(673, 397);
      this.circPreviewControlPageDividerProps.TabIndex = 23;
      this.circPreviewControlPageDividerProps.WidthDimension = null;
      this.circPreviewControlPageDividerProps.ZoomFactor = 1D;
      this.circPreviewControlPageDividerProps.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // labelDefinePageDivision
      // 
      this.labelDefinePageDivision.AutoSize = true;
      this.labelDefinePageDivision.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDefinePageDivision.Location = new System.Drawing.Point(6, 10);
      this.labelDefinePageDivision.Name = "labelDefinePageDivision";
      this.labelDefinePageDivision.Size = new System.Drawing.Size(195, 16);
      this.labelDefinePageDivision.TabIndex = 22;
      this.labelDefinePageDivision.Text = "~LabelDefinePageDivision";
      // 
      // labelPreviewPageDivider
      // 
      this.labelPreviewPageDivider.AutoSize = true;
      this.labelPreviewPageDivider.Location = new System.Drawing.Point(422, 33);
      this.labelPreviewPageDivider.Name = "labelPreviewPageDivider";
      this.labelPreviewPageDivider.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewPageDivider.TabIndex = 20;
      this.labelPreviewPageDivider.Text = "~LabelPreview";
      // 
      // tabPageTitleBlockCustomizing
      // 
      this.tabPageTitleBlockCustomizing.Controls.Add(this.buttonLoadNewTitleBlockTemplate);
      this.tabPageTitleBlockCustomizing.Controls.Add(this.tabTitleBlockCustomizing);
      this.tabPageTitleBlockCustomizing.Controls.Add(this.buttonShowPreviewTitleBlockCustomizing);
      this.tabPageTitleBlockCustomizing.Controls.Add(this.labelCustomizeTitleBlock);
      this.tabPageTitleBlockCustomizing.Location = new System.Drawing.Point(4, 22);
      this.tabPageTitleBlockCustomizing.Name = "tabPageTitleBlockCustomizing";
      this.tabPageTitleBlockCustomizing.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageTitleBlockCustomizing.Size = new System.Drawing.Size(1102, 452);
      this.tabPageTitleBlockCustomizing.TabIndex = 4;
      this.tabPageTitleBlockCustomizing.Text = "~TabPageTitleBlockCustomizing";
      this.tabPageTitleBlockCustomizing.UseVisualStyleBackColor = true;
      // 
      // buttonLoadNewTitleBlockTemplate
      // 
      this.buttonLoadNewTitleBlockTemplate.Location = new System.Drawing.Point(6, 29);
      this.buttonLoadNewTitleBlockTemplate.Name = "buttonLoadNewTitleBlockTemplate";
      this.buttonLoadNewTitleBlockTemplate.Size = new System.Drawing.Size(190, 23);
      this.buttonLoadNewTitleBlockTemplate.TabIndex = 37;
      this.buttonLoadNewTitleBlockTemplate.Text = "~ButtonLoadNewTitleBlockTemplate";
      this.buttonLoadNewTitleBlockTemplate.UseVisualStyleBackColor = true;
      this.buttonLoadNewTitleBlockTemplate.Click += new System.EventHandler(this.buttonLoadNewTitleBlockTemplate_Click);
      // 
      // tabTitleBlockCustomizing
      // 
      this.tabTitleBlockCustomizing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabTitleBlockCustomizing.DrawingFrame = null;
      this.tabTitleBlockCustomizing.Location = new System.Drawing.Point(6, 50);
      this.tabTitleBlockCustomizing.Name = "tabTitleBlockCustomizing";
      this.tabTitleBlockCustomizing.Size = new System.Drawing.Size(1090, 396);
      this.tabTitleBlockCustomizing.TabIndex = 36;
      this.tabTitleBlockCustomizing.ZoomKey = System.Windows.Forms.Keys.Control;
      // 
      // buttonShowPreviewTitleBlockCustomizing
      // 
      this.buttonShowPreviewTitleBlockCustomizing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewTitleBlockCustomizing.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewTitleBlockCustomizing.Name = "buttonShowPreviewTitleBlockCustomizing";
      this.buttonShowPreviewTitleBlockCustomizing.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewTitleBlockCustomizing.TabIndex = 35;
      this.buttonShowPreviewTitleBlockCustomizing.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewTitleBlockCustomizing.UseVisualStyleBackColor = true;
      this.buttonShowPreviewTitleBlockCustomizing.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // labelCustomizeTitleBlock
      // 
      this.labelCustomizeTitleBlock.AutoSize = true;
      this.labelCustomizeTitleBlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCustomizeTitleBlock.Location = new System.Drawing.Point(6, 10);
      this.labelCustomizeTitleBlock.Name = "labelCustomizeTitleBlock";
      this.labelCustomizeTitleBlock.Size = new System.Drawing.Size(225, 16);
      this.labelCustomizeTitleBlock.TabIndex = 23;
      this.labelCustomizeTitleBlock.Text = "~LabelCustomizeTheTitleBlock";
      // 
      // tabPageTitleBlockLocation
      // 
      this.tabPageTitleBlockLocation.Controls.Add(this.buttonShowPreviewTitleBlockLocation);
      this.tabPageTitleBlockLocation.Controls.Add(this.tabTitleBlockLocation);
      this.tabPageTitleBlockLocation.Controls.Add(this.circPreviewControlTitleBlockLocation);
      this.tabPageTitleBlockLocation.Controls.Add(this.labelPreviewTitleBlockLocation);
      this.tabPageTitleBlockLocation.Controls.Add(this.labelChooseTitleBlockPosition);
      this.tabPageTitleBlockLocation.Location = new System.Drawing.Point(4, 22);
      this.tabPageTitleBlockLocation.Name = "tabPageTitleBlockLocation";
      this.tabPageTitleBlockLocation.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageTitleBlockLocation.Size = new System.Drawing.Size(1102, 452);
      this.tabPageTitleBlockLocation.TabIndex = 7;
      this.tabPageTitleBlockLocation.Text = "~TabPageTitleBlockLocation";
      this.tabPageTitleBlockLocation.UseVisualStyleBackColor = true;
      // 
      // buttonShowPreviewTitleBlockLocation
      // 
      this.buttonShowPreviewTitleBlockLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonShowPreviewTitleBlockLocation.Location = new System.Drawing.Point(917, 7);
      this.buttonShowPreviewTitleBlockLocation.Name = "buttonShowPreviewTitleBlockLocation";
      this.buttonShowPreviewTitleBlockLocation.Size = new System.Drawing.Size(178, 23);
      this.buttonShowPreviewTitleBlockLocation.TabIndex = 36;
      this.buttonShowPreviewTitleBlockLocation.Text = "~ButtonShowPreviewWindow";
      this.buttonShowPreviewTitleBlockLocation.UseVisualStyleBackColor = true;
      this.buttonShowPreviewTitleBlockLocation.Click += new System.EventHandler(this.buttonShowPreview_Click);
      // 
      // tabTitleBlockLocation
      // 
      this.tabTitleBlockLocation.DrawingFrame = null;
      this.tabTitleBlockLocation.Location = new System.Drawing.Point(9, 40);
      this.tabTitleBlockLocation.Name = "tabTitleBlockLocation";
      this.tabTitleBlockLocation.Size = new System.Drawing.Size(407, 206);
      this.tabTitleBlockLocation.TabIndex = 32;
      // 
      // circPreviewControlTitleBlockLocation
      // 
      this.circPreviewControlTitleBlockLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlTitleBlockLocation.BackColor = System.Drawing.Color.DarkGray;
      this.circPreviewControlTitleBlockLocation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlTitleBlockLocation.CircPreview = null;
      this.circPreviewControlTitleBlockLocation.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlTitleBlockLocation.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlTitleBlockLocation.CircPreviewMargin = new System.Windows.Forms.Padding(30);
      this.circPreviewControlTitleBlockLocation.PageSplitterVerticalTabStops = null;
      this.circPreviewControlTitleBlockLocation.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlTitleBlockLocation.HeightDimension = null;
      this.circPreviewControlTitleBlockLocation.Location = new System.Drawing.Point(422, 49);
      this.circPreviewControlTitleBlockLocation.MinimumSize = new System.Drawing.Size(500, 300);
      this.circPreviewControlTitleBlockLocation.Name = "circPreviewControlTitleBlockLocation";
      this.circPreviewControlTitleBlockLocation.ShowPageSplitters = false;
      this.circPreviewControlTitleBlockLocation.Size = new System.Drawing.Size(673, 397);
      this.circPreviewControlTitleBlockLocation.TabIndex = 31;
      this.circPreviewControlTitleBlockLocation.WidthDimension = null;
      this.circPreviewControlTitleBlockLocation.ZoomFactor = 1D;
      this.circPreviewControlTitleBlockLocation.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // labelPreviewTitleBlockLocation
      // 
      this.labelPreviewTitleBlockLocation.AutoSize = true;
      this.labelPreviewTitleBlockLocation.Location = new System.Drawing.Point(422, 33);
      this.labelPreviewTitleBlockLocation.Name = "labelPreviewTitleBlockLocation";
      this.labelPreviewTitleBlockLocation.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewTitleBlockLocation.TabIndex = 28;
      this.labelPreviewTitleBlockLocation.Text = "~LabelPreview";
      // 
      // labelChooseTitleBlockPosition
      // 
      this.labelChooseTitleBlockPosition.AutoSize = true;
      this.labelChooseTitleBlockPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelChooseTitleBlockPosition.Location = new System.Drawing.Point(6, 10);
      this.labelChooseTitleBlockPosition.Name = "labelChooseTitleBlockPosition";
      this.labelChooseTitleBlockPosition.Size = new System.Drawing.Size(266, 16);
      this.labelChooseTitleBlockPosition.TabIndex = 24;
      this.labelChooseTitleBlockPosition.Text = "~ChooseThePositionOfTheTitleBlock";
      // 
      // tabPageSave
      // 
      this.tabPageSave.Controls.Add(this.labelSaveDrawingFrame);
      this.tabPageSave.Controls.Add(this.label3);
      this.tabPageSave.Controls.Add(this.circPreviewControlSave);
      this.tabPageSave.Controls.Add(this.buttonSave);
      this.tabPageSave.Controls.Add(this.labelPreviewSave);
      this.tabPageSave.Controls.Add(this.labelReviewDrawingFrame);
      this.tabPageSave.Controls.Add(this.labelEndHeader);
      this.tabPageSave.Controls.Add(this.pictureBox5);
      this.tabPageSave.Location = new System.Drawing.Point(4, 22);
      this.tabPageSave.Name = "tabPageSave";
      this.tabPageSave.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageSave.Size = new System.Drawing.Size(1102, 452);
      this.tabPageSave.TabIndex = 8;
      this.tabPageSave.Text = "~TabPageSave";
      this.tabPageSave.UseVisualStyleBackColor = true;
      // 
      // labelSaveDrawingFrame
      // 
      this.labelSaveDrawingFrame.Location = new System.Drawing.Point(214, 208);
      this.labelSaveDrawingFrame.Name = "labelSaveDrawingFrame";
      this.labelSaveDrawingFrame.Size = new System.Drawing.Size(183, 43);
      this.labelSaveDrawingFrame.TabIndex = 36;
      this.labelSaveDrawingFrame.Text = "~SaveTheDrawingFrame";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(214, 139);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(183, 43);
      this.label3.TabIndex = 35;
      this.label3.Text = "~GoBackToIndividualScreens";
      // 
      // circPreviewControlSave
      // 
      this.circPreviewControlSave.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.circPreviewControlSave.BackColor = System.Drawing.Color.DarkGray;
      this.circPreviewControlSave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.circPreviewControlSave.CircPreview = null;
      this.circPreviewControlSave.PageSplitterHorizontalTabStops = null;
      this.circPreviewControlSave.PageSplitterHorizontalStopTexts = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5"};
      this.circPreviewControlSave.CircPreviewMargin = new System.Windows.Forms.Padding(30);
      this.circPreviewControlSave.PageSplitterVerticalTabStops = null;
      this.circPreviewControlSave.PageSplitterVerticalStopTexts = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E"};
      this.circPreviewControlSave.HeightDimension = null;
      this.circPreviewControlSave.Location = new System.Drawing.Point(422, 86);
      this.circPreviewControlSave.Name = "circPreviewControlSave";
      this.circPreviewControlSave.ShowPageSplitters = false;
      this.circPreviewControlSave.Size = new System.Drawing.Size(674, 360);
      this.circPreviewControlSave.TabIndex = 34;
      this.circPreviewControlSave.WidthDimension = null;
      this.circPreviewControlSave.ZoomFactor = 1D;
      this.circPreviewControlSave.ZoomKey = System.Windows.Forms.Keys.None;
      // 
      // buttonSave
      // 
      this.buttonSave.Location = new System.Drawing.Point(229, 293);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(143, 33);
      this.buttonSave.TabIndex = 32;
      this.buttonSave.Text = "~ButtonSave";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // labelPreviewSave
      // 
      this.labelPreviewSave.AutoSize = true;
      this.labelPreviewSave.Location = new System.Drawing.Point(422, 70);
      this.labelPreviewSave.Name = "labelPreviewSave";
      this.labelPreviewSave.Size = new System.Drawing.Size(78, 13);
      this.labelPreviewSave.TabIndex = 30;
      this.labelPreviewSave.Text = "~LabelPreview";
      // 
      // labelReviewDrawingFrame
      // 
      this.labelReviewDrawingFrame.Location = new System.Drawing.Point(214, 86);
      this.labelReviewDrawingFrame.Name = "labelReviewDrawingFrame";
      this.labelReviewDrawingFrame.Size = new System.Drawing.Size(183, 43);
      this.labelReviewDrawingFrame.TabIndex = 4;
      this.labelReviewDrawingFrame.Text = "~ReviewDrawingFrame";
      // 
      // labelEndHeader
      // 
      this.labelEndHeader.AutoSize = true;
      this.labelEndHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEndHeader.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelEndHeader.Location = new System.Drawing.Point(189, 19);
      this.labelEndHeader.Name = "labelEndHeader";
      this.labelEndHeader.Size = new System.Drawing.Size(293, 25);
      this.labelEndHeader.TabIndex = 3;
      this.labelEndHeader.Text = "~DrawingFrameEndHeader";
      // 
      // pictureBox5
      // 
      this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
      this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
      this.pictureBox5.Location = new System.Drawing.Point(3, 3);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(180, 446);
      this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox5.TabIndex = 33;
      this.pictureBox5.TabStop = false;
      // 
      // DrawingFrameEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1134, 532);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.buttonFinish);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonBack);
      this.Controls.Add(this.buttonNext);
      this.Controls.Add(this.tabControl1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(1025, 570);
      this.Name = "DrawingFrameEditor";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "~DrawingFrameWindowTitle";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DrawingFrameEditor_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DrawingFrameEditor_FormClosed);
      this.Load += new System.EventHandler(this.DrawingFrameEditor_Load);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPageWelcome.ResumeLayout(false);
      this.tabPageWelcome.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWelcomeImage)).EndInit();
      this.tabPageNewEdit.ResumeLayout(false);
      this.tabPageNewEdit.PerformLayout();
      this.tabPageNameAndDrawingSize.ResumeLayout(false);
      this.tabPageNameAndDrawingSize.PerformLayout();
      this.tabPagePageBorder.ResumeLayout(false);
      this.tabPagePageBorder.PerformLayout();
      this.tabPageDividerProps.ResumeLayout(false);
      this.tabPageDividerProps.PerformLayout();
      this.tabPageTitleBlockCustomizing.ResumeLayout(false);
      this.tabPageTitleBlockCustomizing.PerformLayout();
      this.tabPageTitleBlockLocation.ResumeLayout(false);
      this.tabPageTitleBlockLocation.PerformLayout();
      this.tabPageSave.ResumeLayout(false);
      this.tabPageSave.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
