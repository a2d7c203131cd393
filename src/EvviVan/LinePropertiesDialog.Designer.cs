using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Management;

namespace EvviVan
{
  public class LinePropertiesDialog : Form
  {
    public bool _f803_ = true;
    public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;
    private bool updateLocked;
    private bool error;
    private long lineId;
    public long _f5d_ { get { return lineId; } }
    private string manualDesignation = "";
    public enum StartTab
    {
      _e49_,
      _e4a_,
      _e54_
    }
    private bool closeAfterApply = true;
    private int graphicsGroupId = -1;
    private GalriVia.ComponentLibrary.ComponentClass componentClass;
    private GalriVia.FTCircuit circ;
    private GalriVia.FTProject prj;
    private FS5PropertyControlManual.PropertyTable dynamicPropertyTable;
    private FS5PropertyControlManual.PropertyTable errorModelPropertyTable;
    private int propertyTableIndex;
    private ManageDataBase.ManageDataBaseDialog databaseDialog;
    private LinePropertiesDialog.StartTab tab;
    private bool hasTranslationTable;
    private List<TabPage> visibleTabPages = new List<TabPage>();
    private List<TabPage> removedTabPages = new List<TabPage>();
    private ApplicationWindow parentWindow;
    private ComboBox combo;
    private IContainer components;
    private ComboBox comboBoxLayer;
    private Label label3;
    private LineCtrls.ColorPicker colorControl;
    private Label label1;
    private LineCtrls.LineStyleControl lineStyleControl;
    private Label label2;
    private Label labelLineWidth;
    private LineCtrls.WidthSelector thicknessControl;
    public Button ButtonApply;
    public Button ButtonCancel;
    public Button ButtonOK;
    public Button _f29_;
    private TabControl tabControl;
    private TabPage tabPageDrawing;
    private TabPage tabPageUserProperties;
    public DataGridView _f9eb_;
    private DataGridViewTextBoxColumn columnUserAttribute;
    private DataGridViewTextBoxColumn columnUserValue;
    private DataGridViewCheckBoxColumn columnUserDisplay;
    private DataGridViewTextBoxColumn columnUserComment;
    private ToolStrip toolStripUser;
    private ToolStripButton toolStripButtonUserCut;
    private ToolStripButton toolStripButtonUserCopy;
    private ToolStripButton toolStripButtonUserPaste;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton toolStripButtonUserDelete;
    private TabPage tabPageCatalogue;
    private ToolStrip toolStripDKI;
    public DataGridView _f9e5_;
    private ToolStripButton toolStripButtonDKICut;
    private ToolStripButton toolStripButtonDKICopy;
    private ToolStripButton toolStripButtonDKIPaste;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton toolStripButtonDKIDelete;
    public DataGridView _f9e9_;
    private DataGridViewTextBoxColumn columnDKIAttribute;
    private DataGridViewTextBoxColumn columnDKIValue;
    private DataGridViewCheckBoxColumn columnDKIDisplay;
    private DataGridViewCheckBoxColumn columnSpareDisplay1;
    private DataGridViewCheckBoxColumn columnSpareDisplay2;
    private TextBox textBoxDescription;
    private Label labelDescription;
    private Button buttonFind;
    private TextBox textBoxPartNumber;
    private Label labelPartNumber;
    private CheckBox checkBoxDisplayInPartsLists;
    private CheckBox checkBoxDisplayDesignation;
    private CheckBox checkBoxDisplayUnit;
    private CheckBox checkBoxDisplayParameterDesignation;
    private TextBox textBoxDesignation;
    private Label labelObjectId;
    private CheckBox checkBoxBridge;
    private GroupBox groupBoxBridge;
    private ComboBox comboBoxLevel;
    private Label labelLevel;
    private RadioButton radioButtonCable;
    private RadioButton radioButtonPlug;
    private Panel panelBridge;
    private TabPage tabPageIdentification;
    private TabPage tabPageLineParameters;
    private DsgnCtrl.DetailedDesignationControl detailedDesignationControl;
    private CheckBox checkBoxDisplayDescription;
    private ToolStripDropDownButton toolStripDropDownButtonTextBuffer;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton toolStripButtonShowTranslationTable;
    private ToolStripSeparator toolStripSeparator1;
    private Button buttonReverseDirection;
    private CheckBox checkBoxDisplayParameterVariable;
    private CheckBox checkBoxDisplayInTubeLists;
    private DataGridViewComboBoxColumn columnSpareUnit;
    private DataGridViewCheckBoxColumn columnSpareDisplay3;
    private CheckBox checkBoxStraightLine;
    private CheckBox checkBoxShowAllSettings;
    private DataGridViewTextBoxColumn Parameter;
    private DataGridViewTextBoxColumn Value;
    private DataGridViewTextBoxColumn Range;
    private DataGridViewComboBoxColumn Unit;
    private DataGridViewCheckBoxColumn Display;
    private DataGridViewTextBoxColumn ColumnControllerLabel;
    private CheckBox checkBoxAutomaticDesignation;
    private TabPage tabPageErrorModel;
    private CheckBox checkBoxErrorDisplayVariable;
    private CheckBox checkBoxErrorDisplayUnit;
    private CheckBox checkBoxErrorDisplayDesignation;
    public DataGridView _fac0_;
    private DataGridViewTextBoxColumn columnErrorParameter;
    private DataGridViewTextBoxColumn columnErrorValue;
    private DataGridViewTextBoxColumn columnErrorRange;
    private DataGridViewComboBoxColumn columnErrorUnit;
    private DataGridViewCheckBoxColumn columnErrorDisplay;
    private DataGridViewTextBoxColumn columnErrorVariable;
    private LineCtrls.CapSelector endCapControl;
    private LineCtrls.CapSelector startCapControl;
    private Label labelEndCap;
    private Label labelStartCap;
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void Form_FormClosed(object sender, FormClosedEventArgs e)
    {
      parentWindow.OpenDialogs.Remove(this);
      foreach (TabPage page in tabControl.TabPages)
        if (removedTabPages.Contains(page)) removedTabPages.Remove(page);
      foreach (TabPage page in removedTabPages)
        page.Dispose();
    }
    public LinePropertiesDialog(GalriVia.FTCircuit ref_circ, long id, GalriVia.ComponentLibrary.ComponentClass cls, ApplicationWindow parent_wnd, LinePropertiesDialog.StartTab activated_tab, ManageDataBase.ManageDataBaseDialog Dlg)
    {
      InitializeComponent();
      GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(Form_HelpButtonClicked));
      thicknessControl.Widths = GalriVia.SharedResources.thickness_list();
      parentWindow = parent_wnd;
      circ = ref_circ;
      prj = parentWindow.FindOwningProject(circ);
      parentWindow.OpenDialogs.Add(this);
      lineId = id;
      componentClass = cls;
      tab = activated_tab;
      databaseDialog = Dlg;
    }
    private void HideTabPage(TabPage page)
    {
      if (tabControl.TabPages.Contains(page))
      {
        tabControl.TabPages.Remove(page);
        if (!removedTabPages.Contains(page))
          removedTabPages.Add(page);
      }
    }
    private void PopulateLayerList(GalriVia.FTLine line)
    {
      comboBoxLayer.SuspendLayout();
      comboBoxLayer.Items.Clear();
      for (int layerIndex = 1; layerIndex < 256; layerIndex++)
      {
        if (circ.Layers[layerIndex] == null)
          circ.Layers[layerIndex] = new GalriVia.FTCircuit.DrawingLayer();
        string description = circ.Layers[layerIndex].description != null ? circ.Layers[layerIndex].description : "";
        comboBoxLayer.Items.Add(layerIndex.ToString() + " " + description);
      }
      int layer = line.GraphProps.layer;
      if (layer < 0 || layer > 255)
        layer = 1;
      comboBoxLayer.SelectedIndex = layer - 1;
      comboBoxLayer.ResumeLayout();
    }
    private void FillCatalogueGrid(GalriVia.FTComponent._c142_ DKI)
    {
      _f9e9_.Rows.Clear();
      foreach (GalriVia.FTComponent.ComponentAttribute attribute in DKI)
      {
        try
        {
          int lineCnt = 1;
          DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
          nameCell.Value = attribute.name.ToString();
          nameCell.ToolTipText = attribute.name;
          DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();
          valueCell.Value = attribute.value.ToString();
          valueCell.ToolTipText = attribute.value;
          if (attribute.value.ToString().Length > 100)
            lineCnt = Math.Max(lineCnt, attribute.value.ToString().Length / 100 + 1);
          DataGridViewCheckBoxCell displayCell = new DataGridViewCheckBoxCell();
          displayCell.Value = attribute._f2a18_ != null && attribute._f2a18_.GraphProps.visible && circ._f3e2_(attribute._f2a18_.ID) != null;
          DataGridViewRow row = new DataGridViewRow();
          row.Tag = attribute;
          row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
          if (lineCnt > 1)
            row.Height *= lineCnt;
          row.Cells.Add(nameCell);
          row.Cells.Add(valueCell);
          row.Cells.Add(displayCell);
          _f9e9_.Rows.Add(row);
        }
        catch
        {
        }
      }
    }
    private void FillUserAttributeGrid(List<GalriVia.FTComponent.ComponentAttribute> attribs, bool setup_custom_db_attribs_only)
    {
      DataGridViewCellStyle cs = new DataGridViewCellStyle();
      cs.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
      string prj_context = circ._f212a_(prj);
      GalriVia.SharedResources.LanguageColumn translation = null;
      translation = GalriVia.SharedResources.GetLanguageColumn(circ, prj);
      _f9eb_.Tag = translation;
      int count = attribs != null ? attribs.Count : 0;
      if (!setup_custom_db_attribs_only)
        _f9eb_.Rows.Clear();
      for (int i = 0; i < count; i++)
      {
        try
        {
          bool isSystemName = false;
          int lineCnt = 1;
          GalriVia.FTComponent.ComponentAttribute attribute = attribs[i];
          if (setup_custom_db_attribs_only && !attribute._f2a19_)
            continue;
          if (attribute._f2a1a_)
            continue;
          DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
          string name = attribute.name;
          GalriVia.SharedResources._f25af_(name);
          if (name.StartsWith("~"))
          {
            name = GalriVia.SharedResources.TranslateTo(name, prj_context);
            nameCell.Style = cs;
            isSystemName = true;
          }
          nameCell.Tag = attribute.name;
          if (translation != null && translation.Translations.ContainsKey(name))
          {
            name = translation.Translations[name];
            nameCell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
          }
          nameCell.Value = name;
          DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();
          string value = attribute.value.ToString();
          GalriVia.SharedResources._f25b0_(value);
          valueCell.Tag = value;
          if (translation != null && translation.Translations.ContainsKey(value))
          {
            value = translation.Translations[value];
            valueCell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
          }
          valueCell.Value = value;
          if (value.Length > 80)
            lineCnt = Math.Max(lineCnt, attribute.value.ToString().Length / 80 + 1);
          DataGridViewCheckBoxCell displayCell = new DataGridViewCheckBoxCell();
          displayCell.Value = attribute._f2a18_ != null && attribute._f2a18_.GraphProps.visible && circ._f3e2_(attribute._f2a18_.ID) != null;
          DataGridViewTextBoxCell commentCell = new DataGridViewTextBoxCell();
          commentCell.Value = attribute.comment;
          GalriVia.SharedResources._f25b1_(attribute.comment);
          if (attribute.comment != null && attribute.comment.Length > 50)
            lineCnt = Math.Max(lineCnt, attribute.comment.Length / 50 + 1);
          DataGridViewRow row = new DataGridViewRow();
          row.Tag = attribute;
          row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
          if (lineCnt > 1)
            row.Height *= lineCnt;
          row.Cells.Add(nameCell);
          row.Cells.Add(valueCell);
          row.Cells.Add(displayCell);
          if (attribute._f2a19_)
            _f9e9_.Rows.Add(row);
          else
          {
            row.Cells.Add(commentCell);
            _f9eb_.Rows.Add(row);
            if (isSystemName)
              nameCell.ReadOnly = true;
          }
        }
        catch
        {
        }
      }
    }
    public void _f72_()
    {
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      graphicsGroupId = line.GraphProps._f1046_;
      circ.Lock();
      this.SuspendLayout();
      checkBoxShowAllSettings.Visible = false;
      try
      {
        GalriVia.SharedResources.TranslationIds translationTable = GalriVia.SharedResources._f2596_(circ, prj);
        if (translationTable != null && translationTable.ids.Count > 0)
          hasTranslationTable = true;
      }
      catch
      {
      }
      try
      {
        AddAttribute(line, GalriVia.FTConst._f2f58_);
        AddAttribute(line, GalriVia.FTConst._f2f5d_);
        if (line._f263e_)
        {
          AddAttribute(line, GalriVia.FTConst._f2f81_);
          AddAttribute(line, GalriVia.FTConst._f2f82_);
        }
        else
        {
          AddAttribute(line, GalriVia.FTConst._f2f7f_);
          AddAttribute(line, GalriVia.FTConst._f2f80_);
        }
      }
      catch
      {
      }
      if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.ProductCatalog))
        buttonFind.Visible = false;
      if (line._f261a_ != null && line._f261a_.Parameter == null && componentClass != null)
      {
        line._f261a_.Parameter = componentClass._f3919_();
        circ.SetChangedFlag();
      }
      checkBoxStraightLine.Checked = line.GraphProps._f265a_;
      PopulateLayerList(line);
      colorControl.color = line.GraphProps.color;
      lineStyleControl.style = line.GraphProps.style;
      thicknessControl.thickness = line.GraphProps.thickness;
      if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
      {
        startCapControl.cap = line.GraphProps._f265c_;
        endCapControl.cap = line.GraphProps._f265d_;
      }
      if (!string.IsNullOrEmpty(line.DKI.part_nr))
        textBoxPartNumber.Text = line.DKI.part_nr;
      else if (!string.IsNullOrEmpty(line.GetAttributeValue(GalriVia.FTConst._f2f5b_)))
        textBoxPartNumber.Text = line.GetAttributeValue(GalriVia.FTConst._f2f5b_);
      else if (!string.IsNullOrEmpty(line.DKI.GetAttributeValue(GalriVia.FTConst._f2f5b_)))
        textBoxPartNumber.Text = line.DKI.GetAttributeValue(GalriVia.FTConst._f2f5b_);
      if (line.designation != null)
        textBoxDesignation.Text = manualDesignation = line.designation;
      if (line.DKI.description != null)
        textBoxDescription.Text = line.DKI.description;
      else if (!string.IsNullOrEmpty(line.GetAttributeValue(GalriVia.FTConst._f2f60_)))
        textBoxDescription.Text = line.GetAttributeValue(GalriVia.FTConst._f2f60_);
      else if (!string.IsNullOrEmpty(line.DKI.GetAttributeValue(GalriVia.FTConst._f2f60_)))
        textBoxDescription.Text = line.DKI.GetAttributeValue(GalriVia.FTConst._f2f60_);
      checkBoxDisplayInPartsLists.Checked = line._f64d_;
      checkBoxDisplayInTubeLists.Checked = line.display_in_tube_or_wiring_lists;
      GalriVia.FTComponent designationComponent = line._f262c_;
      checkBoxDisplayDesignation.Checked = (designationComponent != null && designationComponent.GraphProps.visible && circ._f3e2_(designationComponent.ID) != null);
      checkBoxAutomaticDesignation.Checked = line._f21cd_;
      if (line._f263b_)
        if (line._f266e_ != null)
      {
        try
        {
          checkBoxBridge.Checked = true;
          if (line._f266e_._f266d_)
            checkBoxBridge.Enabled = false;
          panelBridge.Enabled = true;
          comboBoxLevel.SelectedIndex = line._f266e_.level - 1;
          radioButtonPlug.Checked = line._f266e_.type == GalriVia.FTLine._c125_._f266c_._e132_;
          radioButtonCable.Checked = line._f266e_.type == GalriVia.FTLine._c125_._f266c_.Wire;
          if (radioButtonPlug.Checked)
          {
            labelLevel.Enabled = true;
            comboBoxLevel.Enabled = true;
          }
          else
          {
            labelLevel.Enabled = false;
            comboBoxLevel.Enabled = false;
          }
        }
        catch
        {
        }
      }
      else
      {
        checkBoxBridge.Checked = false;
        panelBridge.Enabled = false;
      }
      else
      {
        checkBoxBridge.Visible = false;
        panelBridge.Visible = false;
        groupBoxBridge.Visible = false;
      }
      FillCatalogueGrid(line.DKI);
      FillUserAttributeGrid(line._f2ad1_, _f9eb_.RowCount > 1);
      GalriVia.FTComponent descriptionComponent = line._f2651_(GalriVia.FTConst._f2f60_);
      if (descriptionComponent != null && descriptionComponent.GraphProps.visible)
        checkBoxDisplayDescription.Checked = true;
      else
        checkBoxDisplayDescription.Checked = false;
      if (errorModelPropertyTable == null)
      {
        HideTabPage(tabPageErrorModel);
        visibleTabPages.Remove(tabPageErrorModel);
      }
      HideTabPage(tabPageLineParameters);
      HideTabPage(tabPageErrorModel);
      this.ResumeLayout(false);
      this.PerformLayout();
      circ.Unlock();
    }
    private void parameterGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
    }
    private void combo_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    private void parameterGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
    }
    private void parameterGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        if (combo != null)
          combo.SelectedIndexChanged -= combo_SelectedIndexChanged;
      }
      catch
      {
      }
      combo = null;
    }
    private void parameterGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
    }
    static void AddAttribute(GalriVia.FTLine line, string name)
    {
      if (line.GetAttributeValue(name) == null && line.DKI.GetAttribute(name) == null)
        line.SetAttribute(name, "", "");
    }
    private void ButtonOK_Click(object sender, EventArgs e)
    {
      ButtonApply_Click(sender, e);
      if (closeAfterApply)
      {
        parentWindow.Activate();
        Close();
      }
    }
    private GalriVia.FTComponent.ComponentAttribute FindAttribute(string name, GalriVia.FTComponent.ComponentAttribute[] list)
    {
      try
      {
        if (list != null && list.Length > 0)
        {
          foreach (GalriVia.FTComponent.ComponentAttribute attribute in list)
            if (attribute.name == name)
              return attribute;
        }
      }
      catch
      {
      }
      return null;
    }
    private void ButtonApply_Click(object sender, EventArgs e)
    {
      closeAfterApply = true;
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      circ.Lock();
      circ.SetChangedFlag();
      try
      {
        line.connector.component.changed = true;
      }
      catch
      {
      }
      List<string> names = new List<string>();
      foreach (DataGridViewRow row in _f9eb_.Rows)
      {
        DataGridViewCell cell = row.Cells[0];
        string name = (string) cell.Value;
        if (cell.Tag != null && cell.Tag is string)
          name = (string) cell.Tag;
        if (name != null && name.Length > 0)
        {
          if (names.Contains(name))
          {
            updateLocked = true;
            tabControl.SelectedTab = tabPageUserProperties;
            DialogResult dr = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionAcceptDuplicatedAttributeName"), "FluidDraw Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            updateLocked = false;
            if (dr == DialogResult.Yes)
              break;
            circ.Unlock();
            closeAfterApply = false;
            return;
          }
          names.Add(name);
        }
      }
      circ.TakeUndoSnapshot();
      line._f21cd_ = checkBoxAutomaticDesignation.Checked;
      line._f64d_ = checkBoxDisplayInPartsLists.Checked;
      line.display_in_tube_or_wiring_lists = checkBoxDisplayInTubeLists.Checked;
      line.DKI.part_nr = textBoxPartNumber.Text;
      line.designation = textBoxDesignation.Text;
      line.DKI.description = textBoxDescription.Text;
      line.GraphProps._f265a_ = checkBoxStraightLine.Checked;
      line.GraphProps.color = colorControl.color;
      line.GraphProps.style = lineStyleControl.style;
      line.GraphProps.thickness = thicknessControl.thickness;
      if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
      {
        line.GraphProps._f265c_ = startCapControl.cap;
        line.GraphProps._f265d_ = endCapControl.cap;
      }
      try
      {
        GalriVia.FTComponent designationComponent = line._f262c_;
        if (designationComponent != null && circ._f3e2_(designationComponent.ID) != null)
        {
          GalriVia.FTComponent circuitComponent = circ._f3e2_(designationComponent.ID);
          circuitComponent.GraphProps.visible = checkBoxDisplayDesignation.Checked;
        }
        else
          if (checkBoxDisplayDesignation.Checked)
          line._f262e_(circ, parentWindow.SharedSettings._f11ae_, parentWindow.SharedSettings._f1186_);
      }
      catch
      {
      }
      foreach (DataGridViewRow dkiRow in _f9e9_.Rows)
      {
        string id = ((GalriVia.FTComponent.ComponentAttribute) dkiRow.Tag).id;
        GalriVia.FTComponent.ComponentAttribute attribute = line.DKI.GetAttribute(id);
        if (attribute == null)
        {
          DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
          nameCell.Value = dkiRow.Cells[0].Value;
          nameCell.Tag = dkiRow.Cells[0].Tag;
          DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();
          valueCell.Value = dkiRow.Cells[1].Value;
          valueCell.Tag = dkiRow.Cells[1].Tag;
          DataGridViewCheckBoxCell displayCell = new DataGridViewCheckBoxCell();
          displayCell.Value = dkiRow.Cells[2].Value;
          displayCell.Tag = dkiRow.Cells[2].Tag;
          DataGridViewTextBoxCell commentCell = new DataGridViewTextBoxCell();
          commentCell.Value = "";
          DataGridViewRow add = new DataGridViewRow();
          add.Cells.Add(nameCell);
          add.Cells.Add(valueCell);
          add.Cells.Add(displayCell);
          add.Cells.Add(commentCell);
          add.Tag = dkiRow.Tag;
          dkiRow.Tag = null;
          _f9eb_.Rows.Add(add);
        }
      }
      circ._f24c0_(line, _f9eb_, graphicsGroupId, parentWindow.SharedSettings._f1189_);
      circ._f24c2_(line, _f9e9_, graphicsGroupId, parentWindow.SharedSettings._f1189_);
      if (!string.IsNullOrEmpty(line.DKI.part_nr))
        if (line.DKI.GetAttribute(GalriVia.FTConst._f2f5b_) != null)
      {
        string prjContext = circ._f212a_(prj);
        line.DKI.SetAttribute(GalriVia.FTConst._f2f5b_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f5b_, prjContext), line.DKI.part_nr, "");
      }
      else
        line.SetAttribute(GalriVia.FTConst._f2f5b_, line.DKI.part_nr, line._f2650_(GalriVia.FTConst._f2f5b_));
      if (!string.IsNullOrEmpty(line.DKI.description))
        if (line.DKI.GetAttribute(GalriVia.FTConst._f2f60_) != null)
      {
        string prjContext = circ._f212a_(prj);
        line.DKI.SetAttribute(GalriVia.FTConst._f2f60_, GalriVia.SharedResources.TranslateTo(GalriVia.FTConst._f2f60_, prjContext), line.DKI.description, "");
      }
      else
        line.SetAttribute(GalriVia.FTConst._f2f60_, line.DKI.description, line._f2650_(GalriVia.FTConst._f2f60_));
      int layer = comboBoxLayer.SelectedIndex + 1;
      line.GraphProps.layer = layer;
      if (line._f263b_)
        if (checkBoxBridge.Checked)
      {
        line._f266e_ = new GalriVia.FTLine._c125_();
        if (radioButtonCable.Checked)
          line._f266e_.level = 0;
        else if (comboBoxLevel.SelectedIndex >= 0)
          line._f266e_.level = comboBoxLevel.SelectedIndex + 1;
      }
      else
        line._f266e_ = null;
      if (prj != null && prj.ProjectTree != null)
        prj.SetChangedFlag(circ);
      circ.AddUndoStep("~ActionEditProperties", true);
      circ._f21c5_();
      circ.Unlock();
      if (!updateLocked)
      {
        _f9eb_.Rows.Clear();
        _f72_();
      }
    }
    private void ApplyDynamicProperties(GalriVia.FTLine line, FS5PropertyControlManual.PropertyTable dyn_prop_tab, List<string> existingIds, bool displayDesignation, bool displayVariable, bool displayUnit)
    {
      foreach (FS5PropertyControlManual.PropertyParameter property in dyn_prop_tab)
      {
        GalriVia.ComponentLibrary.ComponentClass.ParameterBase parameter = line._f261a_._f9b9_(property.Ident);
        if (parameter != null)
        {
          if (parameter is GalriVia.ComponentLibrary.ComponentClass.FTParameterReal)
          {
            if (double.TryParse(property.Value.Replace(",", "."), NumberStyles.Float, _f3a_, out double realValue))
            {
              if (realValue >= parameter.GetMinValue(property.Unit) && realValue <= parameter.GetMaxValue(property.Unit))
                parameter.SetValue(realValue, property.Unit);
              else
                parameter.unit.SetUnit(property.Unit);
            }
            else
              parameter.unit.SetUnit(property.Unit);
          }
          else if (parameter is GalriVia.ComponentLibrary.ComponentClass.FTParameterInt)
          {
            if (int.TryParse(property.Value, out int intValue))
            {
              if (intValue >= parameter.GetMinValue(property.Unit) && intValue <= parameter.GetMaxValue(property.Unit) || property.LayoutStyle == FS5PropertyControlManual.LayoutStyle.ComboBox || property.LayoutStyle == default(FS5PropertyControlManual.LayoutStyle))
                parameter.SetValue(intValue, property.Unit);
              else
                parameter.unit.SetUnit(property.Unit);
            }
            else
              parameter.unit.SetUnit(property.Unit);
          }
          else if (parameter is GalriVia.ComponentLibrary.ComponentClass._c19a_)
          {
            if (int.TryParse(property.Value, out int flagValue))
              parameter.SetValue(flagValue == 1);
            else if (bool.TryParse(property.Value, out bool boolValue))
              parameter.SetValue(boolValue);
          }
          else if (parameter is GalriVia.ComponentLibrary.ComponentClass._c199_)
            parameter.SetValue(property.Value);
          string id = GalriVia.FTConst._f2f4e_ + parameter.name;
          if (!existingIds.Contains(id) && property.Show)
          {
            DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
            nameCell.Value = id;
            DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();
            valueCell.Value = parameter.GetValueString();
            DataGridViewCheckBoxCell displayCell = new DataGridViewCheckBoxCell();
            displayCell.Value = true;
            DataGridViewTextBoxCell commentCell = new DataGridViewTextBoxCell();
            string comment = GalriVia.FTConst._f2f4f_;
            if (displayDesignation) comment += GalriVia.FTConst._f2f51_;
            if (displayVariable) comment += GalriVia.FTConst._f2f52_;
            if (displayUnit) comment += GalriVia.FTConst._f2f50_;
            commentCell.Value = comment;
            DataGridViewRow row = new DataGridViewRow();
            row.Cells.Add(nameCell);
            row.Cells.Add(valueCell);
            if (_f9e5_.ColumnCount > row.Cells.Count)
            {
              row.Cells.Add(displayCell);
              row.Cells.Add(commentCell);
            }
            _f9eb_.Rows.Add(row);
          }
        }
      }
    }
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      parentWindow.Activate();
      Close();
    }
    private void Form_Activated(object sender, EventArgs e)
    {
      if (!_f803_)
        return;
      _f803_ = false;
      try
      {
        GalriVia.FTLine line = circ._f3f4_(lineId);
        if (line == null)
        {
          Close();
          return;
        }
        GalriVia.SharedResources.TranslateControls(this);
        GalriVia.SharedResources.TransProg(_f9e9_.Columns);
        GalriVia.SharedResources.TransProg(_f9eb_.Columns);
        GalriVia.SharedResources.TranslateControls(toolStripDKI.Items);
        GalriVia.SharedResources.TranslateControls(toolStripUser.Items);
        if (!updateLocked)
          _f72_();
        circ._f3fb_();
        line.SelectObject();
        UpdateToolStripButtons();
        parentWindow.InvalidateAllViews(circ, true);
      }
      catch
      {
      }
    }
    public void _f951_(bool do_lock) => updateLocked = do_lock;
    private void Form_Load(object sender, EventArgs e)
    {
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      if (line._f263c_)
        this.Text = GalriVia.SharedResources.TransProg("~PneumaticConnectionLine");
      else
        if (line._f263b_)
        this.Text = GalriVia.SharedResources.TransProg("~ElectricConnectionLine");
      else
          if (line._f263d_)
        this.Text = GalriVia.SharedResources.TransProg("~HydraulicConnectionLine");
      else
            if (line._f263f_)
        this.Text = GalriVia.SharedResources.TransProg("~DigitalConnectionLine");
      else
              if (line._f2640_)
        this.Text = GalriVia.SharedResources.TransProg("~GrafcetConnectionLine");
      colorControl.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate(_f951_);
      if (line._f263b_)
        checkBoxDisplayInTubeLists.Text = GalriVia.SharedResources.TransProg("~OptionDoDisplayInWiringLists");
      HideTabPage(tabPageIdentification);
      if (line._f2ad1_ == null || line._f2ad1_.Count < 1)
        tabControl.SelectedTab = tabPageDrawing;
      if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
      {
        labelStartCap.Visible = startCapControl.Visible = false;
        labelEndCap.Visible = endCapControl.Visible = false;
        checkBoxStraightLine.Top = startCapControl.Top;
      }
    }
    private void UpdateToolStripButtons()
    {
      if (updateLocked)
        return;
      bool canPaste = false;
      if (Clipboard.ContainsText())
      {
        string tcb = (string) Clipboard.GetText();
        if (tcb.Length > 0)
        {
          canPaste = true;
          string[] lines = tcb.Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
          foreach (string tcbLine in lines)
          {
            string tcbLine2 = tcbLine.TrimStart('\t');
            string[] items = tcbLine2.Split('\t');
            if (items.Length < 2)
            {
              canPaste = false;
              break;
            }
          }
        }
      }
      toolStripButtonUserPaste.Enabled = canPaste;
      toolStripButtonUserCopy.Enabled = toolStripButtonUserCut.Enabled = toolStripButtonUserDelete.Enabled = _f9eb_.SelectedRows.Count > 0 && (_f9eb_.SelectedRows.Count > 1 || !_f9eb_.SelectedRows[0].IsNewRow);
      toolStripButtonDKICopy.Enabled = toolStripButtonDKICut.Enabled = toolStripButtonDKIDelete.Enabled = _f9e9_.SelectedRows.Count > 0 && (_f9e9_.SelectedRows.Count > 0 || !_f9e9_.SelectedRows[0].IsNewRow);
    }
    private void UserCopy_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageUserProperties)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9eb_, true, false);
      UpdateToolStripButtons();
    }
    private void UserCut_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageUserProperties)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9eb_, true, true);
      UpdateToolStripButtons();
    }
    private void UserDelete_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageUserProperties)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9eb_, false, true);
      UpdateToolStripButtons();
    }
    private void UserPaste_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageUserProperties)
      {
        string prj_context = circ._f212a_(prj);
        DataGridViewCellStyle cs = new DataGridViewCellStyle();
        cs.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
        GalriVia.FTComponent.ComponentAttribute._f2a1c_(_f9eb_);
        try
        {
          foreach (DataGridViewRow row in _f9eb_.Rows)
          {
            if (row.Cells[0].Value is string)
            {
              string str = row.Cells[0].Value.ToString();
              if (str.StartsWith("~"))
              {
                row.Cells[0].Value = GalriVia.SharedResources.TranslateTo(str, prj_context);
                row.Cells[0].ReadOnly = true;
                row.Cells[0].Style = cs;
              }
            }
            foreach (DataGridViewCell cell in row.Cells)
              TranslateCell(cell);
          }
        }
        catch
        {
        }
      }
      UpdateToolStripButtons();
    }
    private void userGrid_SelectionChanged(object sender, EventArgs e) => UpdateToolStripButtons();
    private void userGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        if (e.RowIndex >= 0 && e.ColumnIndex == 1 && _f9eb_.Rows[e.RowIndex].Cells[0].Tag is string)
        {
          string name = (string) _f9eb_.Rows[e.RowIndex].Cells[0].Tag;
          if (name == GalriVia.FTConst._f2f5b_)
            textBoxPartNumber.Text = (string) _f9eb_.Rows[e.RowIndex].Cells[1].Value;
          else if (name == GalriVia.FTConst._f2f60_) textBoxDescription.Text = (string) _f9eb_.Rows[e.RowIndex].Cells[1].Value;
        }
      }
      catch
      {
      }
      UpdateToolStripButtons();
    }
    private void DKICopy_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageCatalogue)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9e9_, true, false);
      UpdateToolStripButtons();
    }
    private void DKICut_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageCatalogue)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9e9_, true, true);
      UpdateToolStripButtons();
    }
    private void DKIDelete_Click(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab == tabPageCatalogue)
        GalriVia.FTComponent.ComponentAttribute._f2a1b_(_f9e9_, false, true);
      UpdateToolStripButtons();
    }
    private void dkiGrid_SelectionChanged(object sender, EventArgs e) => UpdateToolStripButtons();
    private void dkiGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) => UpdateToolStripButtons();
    void buttonHelp_Click(object sender, System.EventArgs e)
    {
      try
      {
        GalriVia.FTLine line = circ._f3f4_(lineId);
        if (line == null)
        {
          Close();
          return;
        }
        if (tabControl.SelectedTab == tabPageLineParameters)
        {
          if (line._f263c_ && GalriVia.SharedResources.OpenHelp(this, "Pneu.Line", false))
            return;
          if (line._f263d_ && GalriVia.SharedResources.OpenHelp(this, "Hyd.Line", false))
            return;
          if (line._f263b_ && GalriVia.SharedResources.OpenHelp(this, "ET.Line", false))
            return;
          if (line._f263f_ && GalriVia.SharedResources.OpenHelp(this, "Digital.Line", false))
            return;
          if (line._f2640_ && GalriVia.SharedResources.OpenHelp(this, "Grafcet.Line", false))
            return;
        }

        if (tabControl.SelectedTab == tabPageDrawing)
        {
          if (GalriVia.SharedResources.OpenHelp(this, "dialog-line-props2", false))
            return;
        }

        if (GalriVia.SharedResources.OpenHelp(this, "dialog-line-props1", false))
          return;
        GalriVia.SharedResources.OpenHelp(this, "dialog-line-props");
      }
      catch
      {
      }
    }
    void Form_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      e.Cancel = true;
      buttonHelp_Click(sender, new System.EventArgs());
    }
    private void buttonFind_Click(object sender, EventArgs e)
    {
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      updateLocked = true;
      string prjContext = circ._f212a_(prj);
      List<GalriVia.FTFileIO.CatalogFile> dbLists = parentWindow.GetDKIDBLists(prjContext);
      if (dbLists == null)
      {
        updateLocked = false;
        return;
      }
      FormInsertFromDKI searchDialog = new FormInsertFromDKI(dbLists.ToArray(), 0, line.DKI.sym_name != null ? line.DKI.sym_name : "", 0, textBoxPartNumber.Text, null, parentWindow.ComponentLibraryWindow, prjContext, parentWindow, null, circ);
      if (searchDialog.ShowDialog() == DialogResult.OK)
      {
        if (searchDialog.res_list.Count > 0)
        {
          line._f264e_();
          foreach (GalriVia.FTFileIO.CatalogArticle result in searchDialog.res_list)
          {
            if (line.DKI._f2a96_ != null)
              line.DKI._f2a96_.Clear();
            line._f264c_(result, prjContext, parentWindow.SharedSettings._f110f_);
          }
          textBoxPartNumber.Text = line.DKI.part_nr;
          if (!string.IsNullOrEmpty(line.DKI.description))
            textBoxDescription.Text = line.DKI.description;
          FillCatalogueGrid(line.DKI);
          FillUserAttributeGrid(line._f2ad1_, false);
          tabControl.SelectedTab = tabPageCatalogue;
        }
        else
        {
          MessageBox.Show(GalriVia.SharedResources.TransProg("~MessageProductNotFound"), "FluidDraw Demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }
      }
      updateLocked = false;
      UpdateToolStripButtons();
    }
    private void checkBoxBridge_CheckedChanged(object sender, EventArgs e)
    {
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      panelBridge.Enabled = checkBoxBridge.Checked;
      if (checkBoxBridge.Checked)
      {
        if (comboBoxLevel.SelectedIndex < 0)
          comboBoxLevel.SelectedIndex = 0;
        if (!radioButtonPlug.Checked && !radioButtonCable.Checked)
          radioButtonPlug.Checked = true;
      }
    }
    private void radioButtonLinkType_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonPlug.Checked)
      {
        labelLevel.Enabled = true;
        comboBoxLevel.Enabled = true;
        if (comboBoxLevel.SelectedIndex >= 0)
          return;
        comboBoxLevel.SelectedIndex = 0;
      }
      else
      {
        labelLevel.Enabled = false;
        comboBoxLevel.Enabled = false;
      }
    }
    private void userGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      try
      {
        if (_f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag != null && _f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag is string)
          _f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (string) _f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
        toolStripButtonShowTranslationTable.Enabled = hasTranslationTable;
        toolStripDropDownButtonTextBuffer.DropDownItems.Clear();
        List<string> textBuffer = GalriVia.SharedResources._f25aa_;
        if (e.ColumnIndex == 1)
          textBuffer = GalriVia.SharedResources._f25ab_;
        else if (e.ColumnIndex == 3) textBuffer = GalriVia.SharedResources._f25ac_;
        foreach (string text in textBuffer)
        {
          ToolStripMenuItem item = new ToolStripMenuItem();
          item.Text = text;
          item.Tag = textBuffer;
          item.Click += TextBufferItem_Click;
          toolStripDropDownButtonTextBuffer.DropDownItems.Add(item);
        }

        toolStripDropDownButtonTextBuffer.Enabled = toolStripDropDownButtonTextBuffer.DropDownItems.Count > 0;
      }
      catch
      {
      }
    }
    private void TranslateCell(DataGridViewCell cell)
    {
      try
      {
        DataGridViewRow row = cell.OwningRow;
        bool translated = false;
        if (cell.Tag == null)
          cell.Tag = cell.Value;
        if (cell.Tag != null && cell.Tag is string)
        {
          cell.Tag = cell.Value;
          if (_f9eb_.Tag != null && _f9eb_.Tag is GalriVia.SharedResources.LanguageColumn)
          {
            GalriVia.SharedResources.LanguageColumn translation = (GalriVia.SharedResources.LanguageColumn) _f9eb_.Tag;
            if (translation != null)
            {
              string text = (string) cell.Value;
              if (translation.Translations.ContainsKey(text))
              {
                translated = true;
                cell.Value = translation.Translations[text];
              }
            }
          }
        }

        if (translated)
        {
          cell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
          if (row.Cells[0].Tag is string)
          {
            string name = (string) row.Cells[0].Tag;
            if (name == GalriVia.FTConst._f2f60_)
              textBoxDescription.Text = (string) cell.Tag;
            if (name == GalriVia.FTConst._f2f5b_)
              textBoxPartNumber.Text = (string) cell.Tag;
          }
        }
        else
          cell.Style.BackColor = _f9eb_.DefaultCellStyle.BackColor;
      }
      catch
      {
      }
    }
    private void userGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
          TranslateCell(_f9eb_.Rows[e.RowIndex].Cells[e.ColumnIndex]);
        toolStripButtonShowTranslationTable.Enabled = false;
        toolStripDropDownButtonTextBuffer.Enabled = false;
      }
      catch
      {
      }
    }
    private void checkBoxDisplayDescription_CheckedChanged(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in _f9eb_.Rows)
      {
        try
        {
          if (row.Cells[0].Value != null)
          {
            string name = row.Cells[0].Value.ToString();
            if (row.Cells[0].Tag != null && row.Cells[0].Tag is string)
            {
              name = (string) row.Cells[0].Tag;
              if (!string.IsNullOrEmpty(name) && name == GalriVia.FTConst._f2f60_)
              {
                row.Cells[2].Value = checkBoxDisplayDescription.Checked;
                return;
              }
            }
          }
        }
        catch
        {
        }
      }

      if (checkBoxDisplayDescription.Checked)
      {
        try
        {
          DataGridViewCellStyle cs = new DataGridViewCellStyle();
          cs.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
          string prj_context = circ._f212a_(prj);

          DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
          int lineCnt = 1;
          string name = GalriVia.FTConst._f2f60_;
          name = GalriVia.SharedResources.TranslateTo(name, prj_context);
          cell1.Style = cs;
          cell1.Tag = GalriVia.FTConst._f2f60_;
          cell1.Value = name;
          DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
          string value = textBoxDescription.Text;
          cell2.Tag = value;
          cell2.Value = value;
          if (value != null && value.Length > 80)
            lineCnt = Math.Max(lineCnt, value.Length / 80 + 1);
          DataGridViewCheckBoxCell cell3 = new DataGridViewCheckBoxCell();
          cell3.Value = true;
          DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
          cell4.Value = "";
          DataGridViewRow row = new DataGridViewRow();
          row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
          if (lineCnt > 1)
            row.Height *= lineCnt;
          row.Cells.Add(cell1);
          row.Cells.Add(cell2);
          row.Cells.Add(cell3);
          row.Cells.Add(cell4);
          _f9eb_.Rows.Add(row);
          cell1.ReadOnly = true;
        }
        catch
        {
        }
      }
    }
    private void userGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      int offset = 2;
      if (e.RowIndex >= 0 && e.ColumnIndex == 2)
      {
        DataGridViewCell c1 = ((DataGridView) sender).Rows[e.RowIndex].Cells[offset];
        GalriVia.FTComponent.ComponentAttribute attr = (GalriVia.FTComponent.ComponentAttribute) ((DataGridView) sender).Rows[e.RowIndex].Tag;
        try
        {
          if (attr != null && attr.name == GalriVia.FTConst._f2f60_)
            checkBoxDisplayDescription.Checked = c1.Value == null || !(bool) c1.Value;
        }
        catch
        {
        }
      }
    }
    private void TextBufferItem_Click(object sender, EventArgs e)
    {
      updateLocked = true;
      if (_f9eb_.EditingControl != null)
      {
        try
        {
          ToolStripMenuItem item = (ToolStripMenuItem) sender;
          _f9eb_.EditingControl.Text = item.Text;
          GalriVia.SharedResources._f25ae_((List<string>) item.Tag, item.Text);
        }
        catch
        {
        }
      }
      updateLocked = false;
    }
    private void ShowTranslationTable_Click(object sender, EventArgs e)
    {
      updateLocked = true;
      string prj_context = circ._f2129_(prj);
      GalriVia.SharedResources.LanguageColumn translation = GalriVia.SharedResources.GetLanguageColumn(circ, prj);
      if (translation != null)
      {
        FTSearchListCtrl.TranslationIdDialog dlg = new FTSearchListCtrl.TranslationIdDialog(translation, prj_context, databaseDialog);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          if (!string.IsNullOrEmpty(dlg.str))
          {
            if (_f9eb_.EditingControl != null)
            {
              try
              {
                _f9eb_.EditingControl.Text = dlg.str;
              }
              catch
              {
              }
            }
          }
        }

        if (dlg.TableChanged)
          parentWindow.SetChangedFlag();
      }
      else
      {
        GalriVia.SharedResources.TranslationIds translationTable = GalriVia.SharedResources._f2596_(circ, prj);
        if (translationTable != null)
        {
          FTSearchListCtrl.TranslationIdDialog dlg = new FTSearchListCtrl.TranslationIdDialog(translationTable, databaseDialog);
          if (dlg.ShowDialog() == DialogResult.OK)
          {
            if (!string.IsNullOrEmpty(dlg.str))
            {
              if (_f9eb_.EditingControl != null)
              {
                try
                {
                  _f9eb_.EditingControl.Text = dlg.str;
                }
                catch
                {
                }
              }
            }
          }

          if (dlg.TableChanged)
            parentWindow.SetChangedFlag();
        }
      }
      updateLocked = false;
    }
    private GalriVia.FTComponent[] GetConnectedComponents(long componentId, GalriVia.FTObject.MediumType type, bool only_free) => circ._f104d_(type, only_free, componentId, prj);
    private void buttonReverseDirection_Click(object sender, EventArgs e)
    {
      try
      {
        circ.Lock();
        GalriVia.FTLine line = circ._f3f4_(lineId);
        if (line == null)
        {
          Close();
          return;
        }
        bool reversed;
        if (line._f263e_)
        {
          reversed = !line.GraphProps._f2654_;
          line.GraphProps._f2654_ = reversed;
        }
        else
        {
          reversed = !line.Wire._f1d71_;
          line.Wire._f1d71_ = reversed;
        }
        if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
        {
          GalriVia.LineCapStyle uiTempCAP_0 = startCapControl.cap;
          startCapControl.cap = endCapControl.cap;
          endCapControl.cap = uiTempCAP_0;
        }
        if (parentWindow.SharedSettings._f1107_)
        {
          try
          {
            GalriVia.FTConnector startConnector = line.connector;
            GalriVia.FTConnector endConnector = line.connector.connection;
            if (startConnector.component._f26ca_ || endConnector.component._f26ca_)
            {
              GalriVia.FTConnector[] connectors = {startConnector, endConnector};
              foreach (GalriVia.FTConnector connector in connectors)
              {
                GalriVia.FTComponent component = connector.component;
                if (component._f26ca_)
                {
                  GalriVia.FTComponent[] connected = GetConnectedComponents(component.ID, GalriVia.FTObject.MediumType.NA, false);
                  Dictionary<GalriVia.FTComponent, bool> visited = new Dictionary<GalriVia.FTComponent, bool>(connected.Length);
                  bool direction = connector != startConnector ? reversed : !reversed;
                  if (component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL || component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR || component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT ||
                      component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB)
                  {
                    if (connector._f2b13_() == 4)
                      if (direction) component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL;
                    else
                      component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR;
                    if (connector._f2b13_() == 6)
                      if (direction) component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR;
                    else
                      component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL;
                    if (connector._f2b13_() == 8)
                      if (direction) component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT;
                    else
                      component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB;
                    if (connector._f2b13_() == 2)
                      if (direction) component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB;
                    else
                      component.GraphProps._f10fa_ = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT;
                  }

                  if (component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL ||
                      component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR ||
                      component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT ||
                      component.GraphProps._f10fa_ == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB)
                  {
                    Dictionary<GalriVia.FTCircuit, bool> changedCircuits = new Dictionary<GalriVia.FTCircuit, bool>();
                    component._f26c4_(connected, visited, changedCircuits, circ, prj);
                    foreach (GalriVia.FTCircuit changedCircuit in changedCircuits.Keys)
                      changedCircuit.Unlock();
                  }
                }
              }
            }
          }
          catch
          {
          }
        }
        if (checkBoxAutomaticDesignation.Checked)
        {
          bool fd = false;
          line._f2620_(line.connector, line.connector.connection, ref fd);
          textBoxDesignation.Text = line._f2629_();
        }
        circ.Unlock();
        ButtonApply_Click(sender, e);
      }
      catch
      {
      }
    }
    private void checkBoxShowAllSettings_CheckedChanged(object sender, EventArgs e)
    {
    }
    private void checkBoxAutomaticDesignation_CheckedChanged(object sender, EventArgs e)
    {
      GalriVia.FTLine line = circ._f3f4_(lineId);
      if (line == null)
      {
        Close();
        return;
      }
      if (checkBoxAutomaticDesignation.Checked)
      {
        manualDesignation = textBoxDesignation.Text;
        circ.Lock();
        textBoxDesignation.Text = line._f2629_();
        circ.Unlock();
        textBoxDesignation.Enabled = false;
      }
      else
      {
        textBoxDesignation.Text = manualDesignation;
        textBoxDesignation.Enabled = true;
      }
    }
    private void InitializeComponent()
    {
      DataGridViewCellStyle parameterCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle rangeCellStyle = new DataGridViewCellStyle();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LinePropertiesDialog));
      DataGridViewCellStyle dkiAttributeCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle dkiValueCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle errorParameterCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle errorRangeCellStyle = new DataGridViewCellStyle();
      comboBoxLayer = new ComboBox();
      label3 = new Label();
      label1 = new Label();
      label2 = new Label();
      labelLineWidth = new Label();
      ButtonApply = new Button();
      ButtonCancel = new Button();
      ButtonOK = new Button();
      _f29_ = new Button();
      tabControl = new TabControl();
      tabPageIdentification = new TabPage();
      detailedDesignationControl = new DsgnCtrl.DetailedDesignationControl();
      tabPageLineParameters = new TabPage();
      checkBoxDisplayParameterVariable = new CheckBox();
      checkBoxDisplayUnit = new CheckBox();
      checkBoxDisplayParameterDesignation = new CheckBox();
      _f9e5_ = new DataGridView();
      Parameter = new DataGridViewTextBoxColumn();
      Value = new DataGridViewTextBoxColumn();
      Range = new DataGridViewTextBoxColumn();
      Unit = new DataGridViewComboBoxColumn();
      Display = new DataGridViewCheckBoxColumn();
      ColumnControllerLabel = new DataGridViewTextBoxColumn();
      tabPageCatalogue = new TabPage();
      toolStripDKI = new ToolStrip();
      toolStripButtonDKICut = new ToolStripButton();
      toolStripButtonDKICopy = new ToolStripButton();
      toolStripButtonDKIPaste = new ToolStripButton();
      toolStripSeparator3 = new ToolStripSeparator();
      toolStripButtonDKIDelete = new ToolStripButton();
      _f9e9_ = new DataGridView();
      columnDKIAttribute = new DataGridViewTextBoxColumn();
      columnDKIValue = new DataGridViewTextBoxColumn();
      columnDKIDisplay = new DataGridViewCheckBoxColumn();
      tabPageUserProperties = new TabPage();
      toolStripUser = new ToolStrip();
      toolStripButtonUserCut = new ToolStripButton();
      toolStripButtonUserCopy = new ToolStripButton();
      toolStripButtonUserPaste = new ToolStripButton();
      toolStripSeparator4 = new ToolStripSeparator();
      toolStripButtonUserDelete = new ToolStripButton();
      toolStripSeparator1 = new ToolStripSeparator();
      toolStripDropDownButtonTextBuffer = new ToolStripDropDownButton();
      toolStripSeparator2 = new ToolStripSeparator();
      toolStripButtonShowTranslationTable = new ToolStripButton();
      _f9eb_ = new DataGridView();
      columnUserAttribute = new DataGridViewTextBoxColumn();
      columnUserValue = new DataGridViewTextBoxColumn();
      columnUserDisplay = new DataGridViewCheckBoxColumn();
      columnUserComment = new DataGridViewTextBoxColumn();
      tabPageDrawing = new TabPage();
      checkBoxStraightLine = new CheckBox();
      colorControl = new LineCtrls.ColorPicker();
      lineStyleControl = new LineCtrls.LineStyleControl();
      thicknessControl = new LineCtrls.WidthSelector();
      tabPageErrorModel = new TabPage();
      checkBoxErrorDisplayVariable = new CheckBox();
      checkBoxErrorDisplayUnit = new CheckBox();
      checkBoxErrorDisplayDesignation = new CheckBox();
      _fac0_ = new DataGridView();
      columnErrorParameter = new DataGridViewTextBoxColumn();
      columnErrorValue = new DataGridViewTextBoxColumn();
      columnErrorRange = new DataGridViewTextBoxColumn();
      columnErrorUnit = new DataGridViewComboBoxColumn();
      columnErrorDisplay = new DataGridViewCheckBoxColumn();
      columnErrorVariable = new DataGridViewTextBoxColumn();
      textBoxDescription = new TextBox();
      labelDescription = new Label();
      buttonFind = new Button();
      textBoxPartNumber = new TextBox();
      labelPartNumber = new Label();
      checkBoxDisplayInPartsLists = new CheckBox();
      checkBoxDisplayDesignation = new CheckBox();
      textBoxDesignation = new TextBox();
      labelObjectId = new Label();
      checkBoxBridge = new CheckBox();
      groupBoxBridge = new GroupBox();
      panelBridge = new Panel();
      labelLevel = new Label();
      radioButtonCable = new RadioButton();
      comboBoxLevel = new ComboBox();
      radioButtonPlug = new RadioButton();
      checkBoxDisplayDescription = new CheckBox();
      buttonReverseDirection = new Button();
      checkBoxDisplayInTubeLists = new CheckBox();
      checkBoxShowAllSettings = new CheckBox();
      checkBoxAutomaticDesignation = new CheckBox();
      columnSpareUnit = new DataGridViewComboBoxColumn();
      columnSpareDisplay1 = new DataGridViewCheckBoxColumn();
      columnSpareDisplay2 = new DataGridViewCheckBoxColumn();
      columnSpareDisplay3 = new DataGridViewCheckBoxColumn();
      startCapControl = new LineCtrls.CapSelector();
      endCapControl = new LineCtrls.CapSelector();
      labelEndCap = new Label();
      labelStartCap = new Label();
      tabControl.SuspendLayout();
      tabPageIdentification.SuspendLayout();
      tabPageLineParameters.SuspendLayout();
      ((ISupportInitialize) _f9e5_).BeginInit();
      tabPageCatalogue.SuspendLayout();
      toolStripDKI.SuspendLayout();
      ((ISupportInitialize) _f9e9_).BeginInit();
      tabPageUserProperties.SuspendLayout();
      toolStripUser.SuspendLayout();
      ((ISupportInitialize) _f9eb_).BeginInit();
      tabPageDrawing.SuspendLayout();
      tabPageErrorModel.SuspendLayout();
      ((ISupportInitialize) _fac0_).BeginInit();
      groupBoxBridge.SuspendLayout();
      panelBridge.SuspendLayout();
      this.SuspendLayout();
      // comboBoxLayer
      comboBoxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBoxLayer.FormattingEnabled = true;
      comboBoxLayer.Location = new Point(98, 60);
      comboBoxLayer.Name = "comboBoxLayer";
      comboBoxLayer.Size = new Size(249, 21);
      comboBoxLayer.TabIndex = 7;
      // label3
      label3.AutoSize = true;
      label3.Location = new Point(12, 63);
      label3.Name = "label3";
      label3.Size = new Size(66, 13);
      label3.TabIndex = 6;
      label3.Text = "~LabelLayer";
      // label1
      label1.AutoSize = true;
      label1.Location = new Point(6, 16);
      label1.Name = "label1";
      label1.Size = new Size(64, 13);
      label1.TabIndex = 2;
      label1.Text = "~LabelColor";
      // label2
      label2.AutoSize = true;
      label2.Location = new Point(6, 43);
      label2.Name = "label2";
      label2.Size = new Size(83, 13);
      label2.TabIndex = 4;
      label2.Text = "~LabelLineStyle";
      // labelLineWidth
      labelLineWidth.AutoSize = true;
      labelLineWidth.Location = new Point(6, 70);
      labelLineWidth.Name = "labelLineWidth";
      labelLineWidth.Size = new Size(88, 13);
      labelLineWidth.TabIndex = 6;
      labelLineWidth.Text = "~LabelLineWidth";
      // ButtonApply
      ButtonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ButtonApply.DialogResult = DialogResult.Cancel;
      ButtonApply.Location = new Point(412, 486);
      ButtonApply.Name = "ButtonApply";
      ButtonApply.Size = new Size(90, 23);
      ButtonApply.TabIndex = 10;
      ButtonApply.Text = "~ButtonApply";
      ButtonApply.UseVisualStyleBackColor = true;
      ButtonApply.Click += new EventHandler(ButtonApply_Click);
      // ButtonCancel
      ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ButtonCancel.DialogResult = DialogResult.Cancel;
      ButtonCancel.Location = new Point(331, 486);
      ButtonCancel.Name = "ButtonCancel";
      ButtonCancel.Size = new Size(75, 23);
      ButtonCancel.TabIndex = 9;
      ButtonCancel.Text = "~ButtonCancel";
      ButtonCancel.UseVisualStyleBackColor = true;
      ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
      // ButtonOK
      ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ButtonOK.DialogResult = DialogResult.OK;
      ButtonOK.Location = new Point(250, 486);
      ButtonOK.Name = "ButtonOK";
      ButtonOK.Size = new Size(75, 23);
      ButtonOK.TabIndex = 8;
      ButtonOK.Text = "~ButtonOK";
      ButtonOK.UseVisualStyleBackColor = true;
      ButtonOK.Click += new EventHandler(ButtonOK_Click);
      // _f29_
      _f29_.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _f29_.Location = new Point(508, 486);
      _f29_.Name = "_f29_";
      _f29_.Size = new Size(75, 23);
      _f29_.TabIndex = 28;
      _f29_.Text = "~ButtonHelp";
      _f29_.UseVisualStyleBackColor = true;
      _f29_.Click += new EventHandler(buttonHelp_Click);
      // tabControl
      tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tabControl.Controls.Add(tabPageIdentification);
      tabControl.Controls.Add(tabPageLineParameters);
      tabControl.Controls.Add(tabPageCatalogue);
      tabControl.Controls.Add(tabPageUserProperties);
      tabControl.Controls.Add(tabPageDrawing);
      tabControl.Controls.Add(tabPageErrorModel);
      tabControl.Location = new Point(12, 188);
      tabControl.Name = "tabControl";
      tabControl.SelectedIndex = 0;
      tabControl.Size = new Size(571, 289);
      tabControl.TabIndex = 29;
      // tabPageIdentification
      tabPageIdentification.Controls.Add(detailedDesignationControl);
      tabPageIdentification.Location = new Point(4, 22);
      tabPageIdentification.Name = "tabPageIdentification";
      tabPageIdentification.Padding = new Padding(3);
      tabPageIdentification.Size = new Size(563, 263);
      tabPageIdentification.TabIndex = 3;
      tabPageIdentification.Text = "~TabIdentificationDetails";
      tabPageIdentification.UseVisualStyleBackColor = true;
      // detailedDesignationControl
      detailedDesignationControl.Location = new Point(6, 25);
      detailedDesignationControl.Name = "detailedDesignationControl";
      detailedDesignationControl.Size = new Size(534, 220);
      detailedDesignationControl.TabIndex = 1;
      // tabPageLineParameters
      tabPageLineParameters.BackColor = SystemColors.Control;
      tabPageLineParameters.Controls.Add(checkBoxDisplayParameterVariable);
      tabPageLineParameters.Controls.Add(checkBoxDisplayUnit);
      tabPageLineParameters.Controls.Add(checkBoxDisplayParameterDesignation);
      tabPageLineParameters.Controls.Add(_f9e5_);
      tabPageLineParameters.Location = new Point(4, 22);
      tabPageLineParameters.Name = "tabPageLineParameters";
      tabPageLineParameters.Padding = new Padding(3);
      tabPageLineParameters.Size = new Size(563, 263);
      tabPageLineParameters.TabIndex = 0;
      tabPageLineParameters.Text = "~TabLineParameters";
      // checkBoxDisplayParameterVariable
      checkBoxDisplayParameterVariable.AutoSize = true;
      checkBoxDisplayParameterVariable.Location = new Point(186, 6);
      checkBoxDisplayParameterVariable.Name = "checkBoxDisplayParameterVariable";
      checkBoxDisplayParameterVariable.Size = new Size(184, 17);
      checkBoxDisplayParameterVariable.TabIndex = 12;
      checkBoxDisplayParameterVariable.Text = "~OptionDisplayParameterVariable";
      checkBoxDisplayParameterVariable.UseVisualStyleBackColor = true;
      // checkBoxDisplayUnit
      checkBoxDisplayUnit.AutoSize = true;
      checkBoxDisplayUnit.Location = new Point(381, 6);
      checkBoxDisplayUnit.Name = "checkBoxDisplayUnit";
      checkBoxDisplayUnit.Size = new Size(117, 17);
      checkBoxDisplayUnit.TabIndex = 10;
      checkBoxDisplayUnit.Text = "~OptionDisplayUnit";
      checkBoxDisplayUnit.UseVisualStyleBackColor = true;
      // checkBoxDisplayParameterDesignation
      checkBoxDisplayParameterDesignation.AutoSize = true;
      checkBoxDisplayParameterDesignation.Location = new Point(6, 6);
      checkBoxDisplayParameterDesignation.Name = "checkBoxDisplayParameterDesignation";
      checkBoxDisplayParameterDesignation.Size = new Size(202, 17);
      checkBoxDisplayParameterDesignation.TabIndex = 9;
      checkBoxDisplayParameterDesignation.Text = "~OptionDisplayParameterDesignation";
      checkBoxDisplayParameterDesignation.UseVisualStyleBackColor = true;
      // _f9e5_
      _f9e5_.AllowUserToAddRows = false;
      _f9e5_.AllowUserToDeleteRows = false;
      _f9e5_.AllowUserToResizeRows = false;
      _f9e5_.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      _f9e5_.BackgroundColor = SystemColors.Control;
      _f9e5_.BorderStyle = BorderStyle.None;
      _f9e5_.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _f9e5_.Columns.AddRange(new DataGridViewColumn[] {Parameter, Value, Range, Unit, Display, ColumnControllerLabel});
      _f9e5_.Dock = DockStyle.Bottom;
      _f9e5_.EditMode = DataGridViewEditMode.EditOnEnter;
      _f9e5_.Location = new Point(3, 29);
      _f9e5_.MultiSelect = false;
      _f9e5_.Name = "_f9e5_";
      _f9e5_.Size = new Size(557, 231);
      _f9e5_.TabIndex = 8;
      _f9e5_.CellBeginEdit += new DataGridViewCellCancelEventHandler(parameterGrid_CellBeginEdit);
      _f9e5_.CellEndEdit += new DataGridViewCellEventHandler(parameterGrid_CellEndEdit);
      _f9e5_.CellValueChanged += new DataGridViewCellEventHandler(parameterGrid_CellValueChanged);
      _f9e5_.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(parameterGrid_EditingControlShowing);
      // Parameter
      parameterCellStyle.BackColor = SystemColors.ControlLight;
      parameterCellStyle.ForeColor = SystemColors.WindowText;
      parameterCellStyle.SelectionBackColor = SystemColors.Highlight;
      parameterCellStyle.SelectionForeColor = SystemColors.HighlightText;
      Parameter.DefaultCellStyle = parameterCellStyle;
      Parameter.HeaderText = "~ColumnHeaderParameter";
      Parameter.Name = "Parameter";
      Parameter.ReadOnly = true;
      Parameter.Width = 157;
      // Value
      Value.HeaderText = "~ColumnHeaderValue";
      Value.Name = "Value";
      Value.Width = 136;
      // Range
      rangeCellStyle.BackColor = SystemColors.ControlLight;
      rangeCellStyle.ForeColor = SystemColors.WindowText;
      rangeCellStyle.SelectionBackColor = SystemColors.Highlight;
      rangeCellStyle.SelectionForeColor = SystemColors.HighlightText;
      Range.DefaultCellStyle = rangeCellStyle;
      Range.HeaderText = "~ColumnHeaderRange";
      Range.Name = "Range";
      Range.ReadOnly = true;
      Range.Width = 141;
      // Unit
      Unit.HeaderText = "~ColumnHeaderUnit";
      Unit.Name = "Unit";
      Unit.Width = 109;
      // Display
      Display.HeaderText = "~DoDisplay";
      Display.Name = "Display";
      Display.Width = 68;
      // ColumnControllerLabel
      ColumnControllerLabel.HeaderText = "~ButtonVariable";
      ColumnControllerLabel.Name = "ColumnControllerLabel";
      ColumnControllerLabel.Width = 108;
      // tabPageCatalogue
      tabPageCatalogue.BackColor = SystemColors.Control;
      tabPageCatalogue.Controls.Add(toolStripDKI);
      tabPageCatalogue.Controls.Add(_f9e9_);
      tabPageCatalogue.Location = new Point(4, 22);
      tabPageCatalogue.Name = "tabPageCatalogue";
      tabPageCatalogue.Size = new Size(563, 263);
      tabPageCatalogue.TabIndex = 2;
      tabPageCatalogue.Text = "~TabCatalogueProperties";
      // toolStripDKI
      toolStripDKI.GripStyle = ToolStripGripStyle.Hidden;
      toolStripDKI.Items.AddRange(new ToolStripItem[] {toolStripButtonDKICut, toolStripButtonDKICopy, toolStripButtonDKIPaste, toolStripSeparator3, toolStripButtonDKIDelete});
      toolStripDKI.Location = new Point(0, 0);
      toolStripDKI.Name = "toolStripDKI";
      toolStripDKI.RenderMode = ToolStripRenderMode.System;
      toolStripDKI.Size = new Size(563, 25);
      toolStripDKI.TabIndex = 10;
      toolStripDKI.Text = "toolStrip1";
      // toolStripButtonDKICut
      toolStripButtonDKICut.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonDKICut.Image = (Image) resources.GetObject("toolStripButtonDKICut.Image");
      toolStripButtonDKICut.ImageTransparentColor = Color.Magenta;
      toolStripButtonDKICut.Name = "toolStripButtonDKICut";
      toolStripButtonDKICut.Size = new Size(23, 22);
      toolStripButtonDKICut.Text = "~MenuItemCut";
      toolStripButtonDKICut.Click += new EventHandler(DKICut_Click);
      // toolStripButtonDKICopy
      toolStripButtonDKICopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonDKICopy.Image = (Image) resources.GetObject("toolStripButtonDKICopy.Image");
      toolStripButtonDKICopy.ImageTransparentColor = Color.Magenta;
      toolStripButtonDKICopy.Name = "toolStripButtonDKICopy";
      toolStripButtonDKICopy.Size = new Size(23, 22);
      toolStripButtonDKICopy.Text = "~MenuItemCopy";
      toolStripButtonDKICopy.Click += new EventHandler(DKICopy_Click);
      // toolStripButtonDKIPaste
      toolStripButtonDKIPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonDKIPaste.Enabled = false;
      toolStripButtonDKIPaste.Image = (Image) resources.GetObject("toolStripButtonDKIPaste.Image");
      toolStripButtonDKIPaste.ImageTransparentColor = Color.Magenta;
      toolStripButtonDKIPaste.Name = "toolStripButtonDKIPaste";
      toolStripButtonDKIPaste.Size = new Size(23, 22);
      toolStripButtonDKIPaste.Text = "~MenuItemPaste";
      // toolStripSeparator3
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new Size(6, 25);
      // toolStripButtonDKIDelete
      toolStripButtonDKIDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonDKIDelete.Image = (Image) resources.GetObject("toolStripButtonDKIDelete.Image");
      toolStripButtonDKIDelete.ImageTransparentColor = Color.Magenta;
      toolStripButtonDKIDelete.Name = "toolStripButtonDKIDelete";
      toolStripButtonDKIDelete.Size = new Size(23, 22);
      toolStripButtonDKIDelete.Text = "~MenuItemDelete";
      toolStripButtonDKIDelete.Click += new EventHandler(DKIDelete_Click);
      // _f9e9_
      _f9e9_.AllowUserToAddRows = false;
      _f9e9_.AllowUserToResizeRows = false;
      _f9e9_.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      _f9e9_.BackgroundColor = SystemColors.Control;
      _f9e9_.BorderStyle = BorderStyle.None;
      _f9e9_.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _f9e9_.Columns.AddRange(new DataGridViewColumn[] {columnDKIAttribute, columnDKIValue, columnDKIDisplay});
      _f9e9_.Dock = DockStyle.Bottom;
      _f9e9_.EditMode = DataGridViewEditMode.EditOnEnter;
      _f9e9_.Location = new Point(0, 28);
      _f9e9_.Name = "_f9e9_";
      _f9e9_.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      _f9e9_.Size = new Size(563, 235);
      _f9e9_.TabIndex = 9;
      _f9e9_.SelectionChanged += new EventHandler(dkiGrid_SelectionChanged);
      // columnDKIAttribute
      dkiAttributeCellStyle.BackColor = SystemColors.ControlLight;
      dkiAttributeCellStyle.ForeColor = SystemColors.WindowText;
      dkiAttributeCellStyle.SelectionBackColor = SystemColors.Highlight;
      dkiAttributeCellStyle.SelectionForeColor = SystemColors.HighlightText;
      columnDKIAttribute.DefaultCellStyle = dkiAttributeCellStyle;
      columnDKIAttribute.HeaderText = "~ColumnHeaderAttribute";
      columnDKIAttribute.Name = "columnDKIAttribute";
      columnDKIAttribute.ReadOnly = true;
      columnDKIAttribute.Width = 148;
      // columnDKIValue
      dkiValueCellStyle.BackColor = SystemColors.ControlLight;
      dkiValueCellStyle.ForeColor = SystemColors.WindowText;
      dkiValueCellStyle.SelectionBackColor = SystemColors.Highlight;
      dkiValueCellStyle.SelectionForeColor = SystemColors.HighlightText;
      columnDKIValue.DefaultCellStyle = dkiValueCellStyle;
      columnDKIValue.HeaderText = "~ColumnHeaderValue";
      columnDKIValue.Name = "columnDKIValue";
      columnDKIValue.ReadOnly = true;
      columnDKIValue.Width = 136;
      // columnDKIDisplay
      columnDKIDisplay.HeaderText = "~DoDisplay";
      columnDKIDisplay.Name = "columnDKIDisplay";
      columnDKIDisplay.Width = 68;
      // tabPageUserProperties
      tabPageUserProperties.BackColor = SystemColors.Control;
      tabPageUserProperties.Controls.Add(toolStripUser);
      tabPageUserProperties.Controls.Add(_f9eb_);
      tabPageUserProperties.Location = new Point(4, 22);
      tabPageUserProperties.Name = "tabPageUserProperties";
      tabPageUserProperties.Size = new Size(563, 263);
      tabPageUserProperties.TabIndex = 1;
      tabPageUserProperties.Text = "~TabUserDefinedProperties";
      // toolStripUser
      toolStripUser.GripStyle = ToolStripGripStyle.Hidden;
      toolStripUser.Items.AddRange(new ToolStripItem[] {toolStripButtonUserCut, toolStripButtonUserCopy, toolStripButtonUserPaste, toolStripSeparator4, toolStripButtonUserDelete, toolStripSeparator1, toolStripDropDownButtonTextBuffer, toolStripSeparator2, toolStripButtonShowTranslationTable});
      toolStripUser.Location = new Point(0, 0);
      toolStripUser.Name = "toolStripUser";
      toolStripUser.RenderMode = ToolStripRenderMode.System;
      toolStripUser.Size = new Size(563, 25);
      toolStripUser.TabIndex = 13;
      toolStripUser.Text = "toolStrip2";
      // toolStripButtonUserCut
      toolStripButtonUserCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonUserCut.Image = (Image) resources.GetObject("toolStripButtonUserCut.Image");
      toolStripButtonUserCut.ImageTransparentColor = Color.Magenta;
      toolStripButtonUserCut.Name = "toolStripButtonUserCut";
      toolStripButtonUserCut.Size = new Size(23, 22);
      toolStripButtonUserCut.Text = "~MenuItemCut";
      toolStripButtonUserCut.Click += new EventHandler(UserCut_Click);
      // toolStripButtonUserCopy
      toolStripButtonUserCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonUserCopy.Image = (Image) resources.GetObject("toolStripButtonUserCopy.Image");
      toolStripButtonUserCopy.ImageTransparentColor = Color.Magenta;
      toolStripButtonUserCopy.Name = "toolStripButtonUserCopy";
      toolStripButtonUserCopy.Size = new Size(23, 22);
      toolStripButtonUserCopy.Text = "~MenuItemCopy";
      toolStripButtonUserCopy.Click += new EventHandler(UserCopy_Click);
      // toolStripButtonUserPaste
      toolStripButtonUserPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonUserPaste.Image = (Image) resources.GetObject("toolStripButtonUserPaste.Image");
      toolStripButtonUserPaste.ImageTransparentColor = Color.Magenta;
      toolStripButtonUserPaste.Name = "toolStripButtonUserPaste";
      toolStripButtonUserPaste.Size = new Size(23, 22);
      toolStripButtonUserPaste.Text = "~MenuItemPaste";
      toolStripButtonUserPaste.Click += new EventHandler(UserPaste_Click);
      // toolStripSeparator4
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new Size(6, 25);
      // toolStripButtonUserDelete
      toolStripButtonUserDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButtonUserDelete.Image = (Image) resources.GetObject("toolStripButtonUserDelete.Image");
      toolStripButtonUserDelete.ImageTransparentColor = Color.Magenta;
      toolStripButtonUserDelete.Name = "toolStripButtonUserDelete";
      toolStripButtonUserDelete.Size = new Size(23, 22);
      toolStripButtonUserDelete.Text = "~MenuItemDelete";
      toolStripButtonUserDelete.Click += new EventHandler(UserDelete_Click);
      // toolStripSeparator1
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(6, 25);
      // toolStripDropDownButtonTextBuffer
      toolStripDropDownButtonTextBuffer.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripDropDownButtonTextBuffer.Enabled = false;
      toolStripDropDownButtonTextBuffer.Image = (Image) resources.GetObject("toolStripDropDownButtonTextBuffer.Image");
      toolStripDropDownButtonTextBuffer.ImageTransparentColor = Color.Magenta;
      toolStripDropDownButtonTextBuffer.Name = "toolStripDropDownButtonTextBuffer";
      toolStripDropDownButtonTextBuffer.Size = new Size(137, 22);
      toolStripDropDownButtonTextBuffer.Text = "~MenuItemTextBuffer";
      toolStripDropDownButtonTextBuffer.Click += new EventHandler(TextBufferItem_Click);
      // toolStripSeparator2
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(6, 25);
      // toolStripButtonShowTranslationTable
      toolStripButtonShowTranslationTable.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripButtonShowTranslationTable.Enabled = false;
      toolStripButtonShowTranslationTable.Image = (Image) resources.GetObject("toolStripButtonShowTranslationTable.Image");
      toolStripButtonShowTranslationTable.ImageTransparentColor = Color.Magenta;
      toolStripButtonShowTranslationTable.Name = "toolStripButtonShowTranslationTable";
      toolStripButtonShowTranslationTable.Size = new Size(172, 22);
      toolStripButtonShowTranslationTable.Text = "~ButtonShowTranslationTable";
      toolStripButtonShowTranslationTable.Click += new EventHandler(ShowTranslationTable_Click);
      // _f9eb_
      _f9eb_.AllowUserToResizeRows = false;
      _f9eb_.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      _f9eb_.BackgroundColor = SystemColors.Control;
      _f9eb_.BorderStyle = BorderStyle.None;
      _f9eb_.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _f9eb_.Columns.AddRange(new DataGridViewColumn[] {columnUserAttribute, columnUserValue, columnUserDisplay, columnUserComment});
      _f9eb_.Dock = DockStyle.Bottom;
      _f9eb_.Location = new Point(0, 28);
      _f9eb_.Name = "_f9eb_";
      _f9eb_.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      _f9eb_.Size = new Size(563, 235);
      _f9eb_.TabIndex = 12;
      _f9eb_.CellBeginEdit += new DataGridViewCellCancelEventHandler(userGrid_CellBeginEdit);
      _f9eb_.CellContentClick += new DataGridViewCellEventHandler(userGrid_CellContentClick);
      _f9eb_.CellEndEdit += new DataGridViewCellEventHandler(userGrid_CellEndEdit);
      _f9eb_.CellValueChanged += new DataGridViewCellEventHandler(userGrid_CellValueChanged);
      _f9eb_.SelectionChanged += new EventHandler(userGrid_SelectionChanged);
      // columnUserAttribute
      columnUserAttribute.HeaderText = "~ColumnHeaderAttribute";
      columnUserAttribute.Name = "columnUserAttribute";
      columnUserAttribute.Width = 148;
      // columnUserValue
      columnUserValue.HeaderText = "~ColumnHeaderValue";
      columnUserValue.Name = "columnUserValue";
      columnUserValue.Width = 136;
      // columnUserDisplay
      columnUserDisplay.HeaderText = "~DoDisplay";
      columnUserDisplay.Name = "columnUserDisplay";
      columnUserDisplay.Resizable = DataGridViewTriState.True;
      columnUserDisplay.SortMode = DataGridViewColumnSortMode.Automatic;
      columnUserDisplay.Width = 87;
      // columnUserComment
      columnUserComment.HeaderText = "~ColumnHeaderComment";
      columnUserComment.Name = "columnUserComment";
      columnUserComment.Width = 153;
      // tabPageDrawing
      tabPageDrawing.Controls.Add(labelEndCap);
      tabPageDrawing.Controls.Add(labelStartCap);
      tabPageDrawing.Controls.Add(endCapControl);
      tabPageDrawing.Controls.Add(startCapControl);
      tabPageDrawing.Controls.Add(checkBoxStraightLine);
      tabPageDrawing.Controls.Add(label1);
      tabPageDrawing.Controls.Add(label2);
      tabPageDrawing.Controls.Add(labelLineWidth);
      tabPageDrawing.Controls.Add(colorControl);
      tabPageDrawing.Controls.Add(lineStyleControl);
      tabPageDrawing.Controls.Add(thicknessControl);
      tabPageDrawing.Location = new Point(4, 22);
      tabPageDrawing.Name = "tabPageDrawing";
      tabPageDrawing.Padding = new Padding(3);
      tabPageDrawing.Size = new Size(563, 263);
      tabPageDrawing.TabIndex = 0;
      tabPageDrawing.Text = "~TabDrawingProperties";
      tabPageDrawing.UseVisualStyleBackColor = true;
      // checkBoxStraightLine
      checkBoxStraightLine.AutoSize = true;
      checkBoxStraightLine.Location = new Point(19, 163);
      checkBoxStraightLine.Name = "checkBoxStraightLine";
      checkBoxStraightLine.Size = new Size(174, 17);
      checkBoxStraightLine.TabIndex = 44;
      checkBoxStraightLine.Text = "~OptionStraightConnectionLine";
      checkBoxStraightLine.UseVisualStyleBackColor = true;
      // colorControl
      colorControl.color = Color.Black;
      colorControl.Location = new Point(112, 12);
      colorControl.Name = "colorControl";
      colorControl.Size = new Size(128, 21);
      colorControl.TabIndex = 3;
      // lineStyleControl
      lineStyleControl.Location = new Point(112, 39);
      lineStyleControl.Name = "lineStyleControl";
      lineStyleControl.Size = new Size(128, 21);
      lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
      lineStyleControl.TabIndex = 5;
      // thicknessControl
      thicknessControl.Location = new Point(112, 66);
      thicknessControl.Name = "thicknessControl";
      thicknessControl.Size = new Size(128, 21);
      thicknessControl.TabIndex = 7;
      thicknessControl.thickness = 0.0;
      // tabPageErrorModel
      tabPageErrorModel.BackColor = SystemColors.Control;
      tabPageErrorModel.Controls.Add(checkBoxErrorDisplayVariable);
      tabPageErrorModel.Controls.Add(checkBoxErrorDisplayUnit);
      tabPageErrorModel.Controls.Add(checkBoxErrorDisplayDesignation);
      tabPageErrorModel.Controls.Add(_fac0_);
      tabPageErrorModel.Location = new Point(4, 22);
      tabPageErrorModel.Name = "tabPageErrorModel";
      tabPageErrorModel.Padding = new Padding(3);
      tabPageErrorModel.Size = new Size(563, 263);
      tabPageErrorModel.TabIndex = 4;
      tabPageErrorModel.Text = "~ErrorModel";
      // checkBoxErrorDisplayVariable
      checkBoxErrorDisplayVariable.AutoSize = true;
      checkBoxErrorDisplayVariable.Location = new Point(186, 6);
      checkBoxErrorDisplayVariable.Name = "checkBoxErrorDisplayVariable";
      checkBoxErrorDisplayVariable.Size = new Size(184, 17);
      checkBoxErrorDisplayVariable.TabIndex = 16;
      checkBoxErrorDisplayVariable.Text = "~OptionDisplayParameterVariable";
      checkBoxErrorDisplayVariable.UseVisualStyleBackColor = true;
      // checkBoxErrorDisplayUnit
      checkBoxErrorDisplayUnit.AutoSize = true;
      checkBoxErrorDisplayUnit.Location = new Point(381, 6);
      checkBoxErrorDisplayUnit.Name = "checkBoxErrorDisplayUnit";
      checkBoxErrorDisplayUnit.Size = new Size(117, 17);
      checkBoxErrorDisplayUnit.TabIndex = 15;
      checkBoxErrorDisplayUnit.Text = "~OptionDisplayUnit";
      checkBoxErrorDisplayUnit.UseVisualStyleBackColor = true;
      // checkBoxErrorDisplayDesignation
      checkBoxErrorDisplayDesignation.AutoSize = true;
      checkBoxErrorDisplayDesignation.Location = new Point(6, 6);
      checkBoxErrorDisplayDesignation.Name = "checkBoxErrorDisplayDesignation";
      checkBoxErrorDisplayDesignation.Size = new Size(202, 17);
      checkBoxErrorDisplayDesignation.TabIndex = 14;
      checkBoxErrorDisplayDesignation.Text = "~OptionDisplayParameterDesignation";
      checkBoxErrorDisplayDesignation.UseVisualStyleBackColor = true;
      // _fac0_
      _fac0_.AllowUserToAddRows = false;
      _fac0_.AllowUserToDeleteRows = false;
      _fac0_.AllowUserToResizeRows = false;
      _fac0_.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      _fac0_.BackgroundColor = SystemColors.Control;
      _fac0_.BorderStyle = BorderStyle.None;
      _fac0_.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _fac0_.Columns.AddRange(new DataGridViewColumn[] {columnErrorParameter, columnErrorValue, columnErrorRange, columnErrorUnit, columnErrorDisplay, columnErrorVariable});
      _fac0_.Dock = DockStyle.Bottom;
      _fac0_.EditMode = DataGridViewEditMode.EditOnEnter;
      _fac0_.Location = new Point(3, 29);
      _fac0_.MultiSelect = false;
      _fac0_.Name = "_fac0_";
      _fac0_.Size = new Size(557, 231);
      _fac0_.TabIndex = 13;
      // columnErrorParameter
      errorParameterCellStyle.BackColor = SystemColors.ControlLight;
      errorParameterCellStyle.ForeColor = SystemColors.WindowText;
      errorParameterCellStyle.SelectionBackColor = SystemColors.Highlight;
      errorParameterCellStyle.SelectionForeColor = SystemColors.HighlightText;
      columnErrorParameter.DefaultCellStyle = errorParameterCellStyle;
      columnErrorParameter.HeaderText = "~ColumnHeaderParameter";
      columnErrorParameter.Name = "columnErrorParameter";
      columnErrorParameter.ReadOnly = true;
      columnErrorParameter.Width = 157;
      // columnErrorValue
      columnErrorValue.HeaderText = "~ColumnHeaderValue";
      columnErrorValue.Name = "columnErrorValue";
      columnErrorValue.Width = 136;
      // columnErrorRange
      errorRangeCellStyle.BackColor = SystemColors.ControlLight;
      errorRangeCellStyle.ForeColor = SystemColors.WindowText;
      errorRangeCellStyle.SelectionBackColor = SystemColors.Highlight;
      errorRangeCellStyle.SelectionForeColor = SystemColors.HighlightText;
      columnErrorRange.DefaultCellStyle = errorRangeCellStyle;
      columnErrorRange.HeaderText = "~ColumnHeaderRange";
      columnErrorRange.Name = "columnErrorRange";
      columnErrorRange.ReadOnly = true;
      columnErrorRange.Width = 141;
      // columnErrorUnit
      columnErrorUnit.HeaderText = "~ColumnHeaderUnit";
      columnErrorUnit.Name = "columnErrorUnit";
      columnErrorUnit.Width = 109;
      // columnErrorDisplay
      columnErrorDisplay.HeaderText = "~DoDisplay";
      columnErrorDisplay.Name = "columnErrorDisplay";
      columnErrorDisplay.Width = 68;
      // columnErrorVariable
      columnErrorVariable.HeaderText = "~ButtonVariable";
      columnErrorVariable.Name = "columnErrorVariable";
      columnErrorVariable.Width = 108;
      // textBoxDescription
      textBoxDescription.Location = new Point(98, 6);
      textBoxDescription.Name = "textBoxDescription";
      textBoxDescription.Size = new Size(137, 20);
      textBoxDescription.TabIndex = 1;
      // labelDescription
      labelDescription.AutoSize = true;
      labelDescription.Location = new Point(12, 9);
      labelDescription.Name = "labelDescription";
      labelDescription.Size = new Size(93, 13);
      labelDescription.TabIndex = 0;
      labelDescription.Text = "~LabelDescription";
      // buttonFind
      buttonFind.Location = new Point(241, 31);
      buttonFind.Name = "buttonFind";
      buttonFind.Size = new Size(106, 23);
      buttonFind.TabIndex = 5;
      buttonFind.Text = "~ButtonFind";
      buttonFind.UseVisualStyleBackColor = true;
      buttonFind.Click += new EventHandler(buttonFind_Click);
      // textBoxPartNumber
      textBoxPartNumber.Location = new Point(98, 32);
      textBoxPartNumber.Name = "textBoxPartNumber";
      textBoxPartNumber.Size = new Size(137, 20);
      textBoxPartNumber.TabIndex = 4;
      // labelPartNumber
      labelPartNumber.AutoSize = true;
      labelPartNumber.Location = new Point(12, 36);
      labelPartNumber.Name = "labelPartNumber";
      labelPartNumber.Size = new Size(88, 13);
      labelPartNumber.TabIndex = 3;
      labelPartNumber.Text = "~DKIPartNumber";
      // checkBoxDisplayInPartsLists
      checkBoxDisplayInPartsLists.AutoSize = true;
      checkBoxDisplayInPartsLists.Location = new Point(15, 142);
      checkBoxDisplayInPartsLists.Name = "checkBoxDisplayInPartsLists";
      checkBoxDisplayInPartsLists.Size = new Size(166, 17);
      checkBoxDisplayInPartsLists.TabIndex = 11;
      checkBoxDisplayInPartsLists.Text = "~OptionDoDisplayInPartsLists";
      checkBoxDisplayInPartsLists.UseVisualStyleBackColor = true;
      // checkBoxDisplayDesignation
      checkBoxDisplayDesignation.AutoSize = true;
      checkBoxDisplayDesignation.Location = new Point(241, 89);
      checkBoxDisplayDesignation.Name = "checkBoxDisplayDesignation";
      checkBoxDisplayDesignation.Size = new Size(81, 17);
      checkBoxDisplayDesignation.TabIndex = 10;
      checkBoxDisplayDesignation.Text = "~DoDisplay";
      checkBoxDisplayDesignation.UseVisualStyleBackColor = true;
      // textBoxDesignation
      textBoxDesignation.Location = new Point(98, 87);
      textBoxDesignation.Name = "textBoxDesignation";
      textBoxDesignation.Size = new Size(137, 20);
      textBoxDesignation.TabIndex = 9;
      // labelObjectId
      labelObjectId.AutoSize = true;
      labelObjectId.Location = new Point(12, 90);
      labelObjectId.Name = "labelObjectId";
      labelObjectId.Size = new Size(56, 13);
      labelObjectId.TabIndex = 8;
      labelObjectId.Text = "~ObjectID";
      // checkBoxBridge
      checkBoxBridge.AutoSize = true;
      checkBoxBridge.Location = new Point(12, 0);
      checkBoxBridge.Name = "checkBoxBridge";
      checkBoxBridge.Size = new Size(122, 17);
      checkBoxBridge.TabIndex = 0;
      checkBoxBridge.Text = "~OptionLineIsBridge";
      checkBoxBridge.UseVisualStyleBackColor = true;
      checkBoxBridge.CheckedChanged += new EventHandler(checkBoxBridge_CheckedChanged);
      // groupBoxBridge
      groupBoxBridge.Controls.Add(panelBridge);
      groupBoxBridge.Controls.Add(checkBoxBridge);
      groupBoxBridge.Location = new Point(380, 9);
      groupBoxBridge.Name = "groupBoxBridge";
      groupBoxBridge.Size = new Size(203, 97);
      groupBoxBridge.TabIndex = 40;
      groupBoxBridge.TabStop = false;
      // panelBridge
      panelBridge.Controls.Add(labelLevel);
      panelBridge.Controls.Add(radioButtonCable);
      panelBridge.Controls.Add(comboBoxLevel);
      panelBridge.Controls.Add(radioButtonPlug);
      panelBridge.Location = new Point(6, 19);
      panelBridge.Name = "panelBridge";
      panelBridge.Size = new Size(191, 73);
      panelBridge.TabIndex = 41;
      // labelLevel
      labelLevel.AutoSize = true;
      labelLevel.Location = new Point(23, 29);
      labelLevel.Name = "labelLevel";
      labelLevel.Size = new Size(66, 13);
      labelLevel.TabIndex = 1;
      labelLevel.Text = "~LabelLevel";
      // radioButtonCable
      radioButtonCable.AutoSize = true;
      radioButtonCable.Location = new Point(6, 53);
      radioButtonCable.Name = "radioButtonCable";
      radioButtonCable.Size = new Size(153, 17);
      radioButtonCable.TabIndex = 3;
      radioButtonCable.TabStop = true;
      radioButtonCable.Text = "~OptionElectricalLinkCable";
      radioButtonCable.UseVisualStyleBackColor = true;
      radioButtonCable.CheckedChanged += new EventHandler(radioButtonLinkType_CheckedChanged);
      // comboBoxLevel
      comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBoxLevel.FormattingEnabled = true;
      comboBoxLevel.Items.AddRange(new object[] {"1", "2", "3", "4"});
      comboBoxLevel.Location = new Point(122, 26);
      comboBoxLevel.Name = "comboBoxLevel";
      comboBoxLevel.Size = new Size(55, 21);
      comboBoxLevel.TabIndex = 2;
      // radioButtonPlug
      radioButtonPlug.AutoSize = true;
      radioButtonPlug.Location = new Point(6, 6);
      radioButtonPlug.Name = "radioButtonPlug";
      radioButtonPlug.Size = new Size(147, 17);
      radioButtonPlug.TabIndex = 0;
      radioButtonPlug.TabStop = true;
      radioButtonPlug.Text = "~OptionElectricalLinkPlug";
      radioButtonPlug.UseVisualStyleBackColor = true;
      radioButtonPlug.CheckedChanged += new EventHandler(radioButtonLinkType_CheckedChanged);
      // checkBoxDisplayDescription
      checkBoxDisplayDescription.AutoSize = true;
      checkBoxDisplayDescription.Location = new Point(241, 8);
      checkBoxDisplayDescription.Name = "checkBoxDisplayDescription";
      checkBoxDisplayDescription.Size = new Size(81, 17);
      checkBoxDisplayDescription.TabIndex = 2;
      checkBoxDisplayDescription.Text = "~DoDisplay";
      checkBoxDisplayDescription.UseVisualStyleBackColor = true;
      checkBoxDisplayDescription.CheckedChanged += new EventHandler(checkBoxDisplayDescription_CheckedChanged);
      // buttonReverseDirection
      buttonReverseDirection.Location = new Point(15, 113);
      buttonReverseDirection.Name = "buttonReverseDirection";
      buttonReverseDirection.Size = new Size(220, 23);
      buttonReverseDirection.TabIndex = 41;
      buttonReverseDirection.Text = "~ButtonReverseCableDirection";
      buttonReverseDirection.UseVisualStyleBackColor = true;
      buttonReverseDirection.Click += new EventHandler(buttonReverseDirection_Click);
      // checkBoxDisplayInTubeLists
      checkBoxDisplayInTubeLists.AutoSize = true;
      checkBoxDisplayInTubeLists.Location = new Point(15, 165);
      checkBoxDisplayInTubeLists.Name = "checkBoxDisplayInTubeLists";
      checkBoxDisplayInTubeLists.Size = new Size(167, 17);
      checkBoxDisplayInTubeLists.TabIndex = 42;
      checkBoxDisplayInTubeLists.Text = "~OptionDoDisplayInTubeLists";
      checkBoxDisplayInTubeLists.UseVisualStyleBackColor = true;
      // checkBoxShowAllSettings
      checkBoxShowAllSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      checkBoxShowAllSettings.AutoSize = true;
      checkBoxShowAllSettings.Location = new Point(12, 490);
      checkBoxShowAllSettings.Name = "checkBoxShowAllSettings";
      checkBoxShowAllSettings.Size = new Size(140, 17);
      checkBoxShowAllSettings.TabIndex = 43;
      checkBoxShowAllSettings.Text = "~OptionShowAllSettings";
      checkBoxShowAllSettings.UseVisualStyleBackColor = true;
      checkBoxShowAllSettings.CheckedChanged += new EventHandler(checkBoxShowAllSettings_CheckedChanged);
      // checkBoxAutomaticDesignation
      checkBoxAutomaticDesignation.AutoSize = true;
      checkBoxAutomaticDesignation.Location = new Point(241, 117);
      checkBoxAutomaticDesignation.Name = "checkBoxAutomaticDesignation";
      checkBoxAutomaticDesignation.Size = new Size(167, 17);
      checkBoxAutomaticDesignation.TabIndex = 44;
      checkBoxAutomaticDesignation.Text = "~OptionAutomaticDesignation";
      checkBoxAutomaticDesignation.UseVisualStyleBackColor = true;
      checkBoxAutomaticDesignation.CheckedChanged += new EventHandler(checkBoxAutomaticDesignation_CheckedChanged);
      // columnSpareUnit
      columnSpareUnit.HeaderText = "~ColumnHeaderUnit";
      columnSpareUnit.Name = "columnSpareUnit";
      columnSpareUnit.Width = 109;
      // columnSpareDisplay1
      columnSpareDisplay1.HeaderText = "~DoDisplay";
      columnSpareDisplay1.Name = "columnSpareDisplay1";
      columnSpareDisplay1.Width = 68;
      // columnSpareDisplay2
      columnSpareDisplay2.HeaderText = "~DoDisplay";
      columnSpareDisplay2.Name = "columnSpareDisplay2";
      columnSpareDisplay2.Resizable = DataGridViewTriState.True;
      columnSpareDisplay2.SortMode = DataGridViewColumnSortMode.Automatic;
      columnSpareDisplay2.Width = 87;
      // columnSpareDisplay3
      columnSpareDisplay3.HeaderText = "~DoDisplay";
      columnSpareDisplay3.Name = "columnSpareDisplay3";
      columnSpareDisplay3.Resizable = DataGridViewTriState.True;
      columnSpareDisplay3.SortMode = DataGridViewColumnSortMode.Automatic;
      columnSpareDisplay3.Width = 87;
      // startCapControl
      startCapControl.cap = GalriVia.LineCapStyle.CAP_NONE;
      startCapControl.Location = new Point(112, 93);
      startCapControl.Name = "startCapControl";
      startCapControl.Size = new Size(128, 21);
      startCapControl.TabIndex = 45;
      // endCapControl
      endCapControl.cap = GalriVia.LineCapStyle.CAP_NONE;
      endCapControl.Location = new Point(112, 120);
      endCapControl.Name = "endCapControl";
      endCapControl.Size = new Size(128, 21);
      endCapControl.TabIndex = 46;
      // labelEndCap
      labelEndCap.AutoSize = true;
      labelEndCap.Location = new Point(6, 124);
      labelEndCap.Name = "labelEndCap";
      labelEndCap.Size = new Size(98, 13);
      labelEndCap.TabIndex = 50;
      labelEndCap.Text = "~LabelLineEndCap";
      // labelStartCap
      labelStartCap.AutoSize = true;
      labelStartCap.Location = new Point(6, 97);
      labelStartCap.Name = "labelStartCap";
      labelStartCap.Size = new Size(101, 13);
      labelStartCap.TabIndex = 49;
      labelStartCap.Text = "~LabelLineStartCap";
      // LinePropertiesDialog
      AcceptButton = ButtonOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      CancelButton = ButtonCancel;
      ClientSize = new Size(595, 521);
      this.Controls.Add(checkBoxAutomaticDesignation);
      this.Controls.Add(checkBoxShowAllSettings);
      this.Controls.Add(checkBoxDisplayInTubeLists);
      this.Controls.Add(buttonReverseDirection);
      this.Controls.Add(checkBoxDisplayDescription);
      this.Controls.Add(groupBoxBridge);
      this.Controls.Add(checkBoxDisplayInPartsLists);
      this.Controls.Add(checkBoxDisplayDesignation);
      this.Controls.Add(textBoxDesignation);
      this.Controls.Add(labelObjectId);
      this.Controls.Add(textBoxDescription);
      this.Controls.Add(labelDescription);
      this.Controls.Add(buttonFind);
      this.Controls.Add(textBoxPartNumber);
      this.Controls.Add(labelPartNumber);
      this.Controls.Add(comboBoxLayer);
      this.Controls.Add(label3);
      this.Controls.Add(tabControl);
      this.Controls.Add(_f29_);
      this.Controls.Add(ButtonApply);
      this.Controls.Add(ButtonCancel);
      this.Controls.Add(ButtonOK);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      this.Name = "LinePropertiesDialog";
      StartPosition = FormStartPosition.CenterScreen;
      this.Text = "~TitleLineProperties";
      Activated += new EventHandler(Form_Activated);
      FormClosed += new FormClosedEventHandler(Form_FormClosed);
      Load += new EventHandler(Form_Load);
      tabControl.ResumeLayout(false);
      tabPageIdentification.ResumeLayout(false);
      tabPageLineParameters.ResumeLayout(false);
      tabPageLineParameters.PerformLayout();
      ((ISupportInitialize) _f9e5_).EndInit();
      tabPageCatalogue.ResumeLayout(false);
      tabPageCatalogue.PerformLayout();
      toolStripDKI.ResumeLayout(false);
      toolStripDKI.PerformLayout();
      ((ISupportInitialize) _f9e9_).EndInit();
      tabPageUserProperties.ResumeLayout(false);
      tabPageUserProperties.PerformLayout();
      toolStripUser.ResumeLayout(false);
      toolStripUser.PerformLayout();
      ((ISupportInitialize) _f9eb_).EndInit();
      tabPageDrawing.ResumeLayout(false);
      tabPageDrawing.PerformLayout();
      tabPageErrorModel.ResumeLayout(false);
      tabPageErrorModel.PerformLayout();
      ((ISupportInitialize) _fac0_).EndInit();
      groupBoxBridge.ResumeLayout(false);
      groupBoxBridge.PerformLayout();
      panelBridge.ResumeLayout(false);
      panelBridge.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
