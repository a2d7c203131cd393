/*
 * Declares the component property dialog's state and designer controls, its constructor, and the
 * rebuild of the user-defined attribute grid _f9e9_. The constructor stores the circuit, component
 * id, class, library and windows, registers the dialog with mainWindow.OpenDialogs, and sets
 * _f80a_ for _e139_ and TerminalStrip components. That flag hides two controls and makes both grid
 * builders drop the linked check box column. _f832_ rebuilds _f9e9_ from a DKI collection and can
 * carry over check box states by displayed name. The layout and grid methods read circ, prj,
 * mainWindow and _f5a_, which are set here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvviVan
{
    // //////////////////////////////////////////////////////////////////////////

    public partial class ComponentPropertiesDialog : Form
    {
        private const bool _f802_ = true;

        private bool   error;
        /// <summary>
        /// True only while OpenCircuitProperties is calling into the main window.
        /// </summary>
        private bool   _f59_;
        /// <summary>
        /// Id of the edited component. Lookups go through circ._f3e2_(_f5a_), and a null result
        /// means the component is no longer in the circuit.
        /// </summary>
        private long   _f5a_;
        /// <summary>
        /// Set from the is_id constructor argument, which defaults to 0.
        /// </summary>
        private long   _f7ff_;
        private bool   _f5b_;
        private long   _f800_;
        private GalriVia.ComponentLibrary.ComponentClass _f76e_;
        private GalriVia.FTCircuit circ;
        /// <summary>
        /// Set from the ic constructor argument, which defaults to null.
        /// </summary>
        private GalriVia.FTCircuit _f804_;
        /// <summary>
        /// Owning project of circ, found in the constructor. The language and tree node lookups
        /// take it together with circ.
        /// </summary>
        private GalriVia.FTProject prj;
        private ApplicationWindow mainWindow;
        private LibraryWindow ComponentLibraryWindow;
        private double _f806_;
        private double old_top_cy;
        private double _f807_;
        private double old_height_ry;
        private GalriVia.ComponentLibrary _f808_;
        private GalriVia.FTFileIO xml;
        private int _f809_;
        /// <summary>
        /// Set for _e139_ and TerminalStrip components. The grids then drop column 2 and their rows
        /// omit the linked cell, and _fa9a_ and _f9ff_ are hidden.
        /// </summary>
        private bool _f80a_;
        private int _f80b_;
        private GalriVia.DkiDatabase.LanguageEntry[] _f80c_;
        private HardwareConnectionControl _f810_;
        private InputOutputPanel _f811_;
        private FormFriction _f817_;
        private CHydraulicResistance _f819_;
        private SymbolVariantsPage _f81d_;
        private GalriVia.ComponentLibrary.ComponentClass.FTParameterReal f_const_tmp;
        private GalriVia.ComponentLibrary.ComponentClass.FTParameterReal f_var_tmp;
        private TabPage TabPageDistanceRule;
        private TabPage TabPageForceProfile;
        private TabPage TabPageExternalLoad;
        private TabPage TabPageSymbolVariants;
        private TabPage _f820_;
        private FS5PropertyControlManual.PropertyTable _f821_;
        private FS5PropertyControlManual.PropertyTable _f822_;
        private int _f823_;
        /// <summary>
        /// Target tab height; AdjustHeightToTab grows the form until the selected tab reaches it,
        /// and never shrinks it.
        /// </summary>
        private int _f824_;
        /// <summary>
        /// Distance kept between the bottom button row and the bottom of the client area after
        /// AdjustHeightToTab grows the form.
        /// </summary>
        private int _f825_;
        private bool _f828_;
        private ManageDataBase.ManageDataBaseDialog _f829_;
        private GalriVia.FTCircuit _f56_;
        private long _f990_;
        private int _f76_;
        private ComboBox combo;
        private IContainer components;
        public Button ButtonCancel;
        public Button ButtonOK;
        public DataGridView _f9e5_;
        public Button ButtonApply;
        private TabControl tabControlProperties;
        private TabPage _f9e7_;
        private TabPage _f9e8_;
        public DataGridView _f9e9_;
        private TabPage _f9ea_;
        public DataGridView _f9eb_;
        private Label label1;
        private Label label2;
        private TextBox _f9ec_;
        private TextBox _f9ed_;
        private PictureBox PreviewBox;
        private Button _f9ee_;
        private TabPage tabEditText;
        private Button _f6a4_;
        private GroupBox _f6ae_;
        private GroupBox _f9f0_;
        private RadioButton _f9f1_;
        private RadioButton _f9f2_;
        private RadioButton _f9f3_;
        private GroupBox _f9f4_;
        private RadioButton _f9f5_;
        private RadioButton _f9f6_;
        private RadioButton _f9f7_;
        private RichTextBox richTextBoxEditText;
        public FontDialog _f6a6_;
        private ColorDialog _f9f9_;
        private Button _f9fa_;
        private Button _f9fb_;
        private GroupBox groupBox1;
        private CheckBox _f9fc_;
        private Label label3;
        private ComboBox _fa6_;
        private TabPage tabDrawingProperties;
        private TextBox _f9fe_;
        private CheckBox _f9ff_;
        private DataGridViewComboBoxColumn _fa00_;
        private DataGridViewCheckBoxColumn _fa01_;
        private DataGridViewCheckBoxColumn _fa02_;
        private TabPage tabEventHandlers;
        private Button _fa04_;
        private TextBox _fa05_;
        private Label _fa06_;
        private Label _fa07_;
        private Label _fa08_;
        private Label _fa09_;
        private Label _fa0a_;
        private Label _fa0b_;
        private Label _fa0c_;
        private Button _fa0d_;
        private TextBox _fa0e_;
        private Button _fa0f_;
        private TextBox _fa10_;
        private Button _fa11_;
        private TextBox _fa12_;
        private Button _fa13_;
        private TextBox _fa14_;
        private ComboBox _fa15_;
        private ComboBox _fa16_;
        private ComboBox _fa17_;
        private ComboBox _fa18_;
        private ComboBox _fa19_;
        private Label _fa1a_;
        private TextBox DescriptionTextBox;
        private Label _fa1b_;
        private CheckBox _f6a5_;
        private TabPage _fa1c_;
        private GroupBox _fa1d_;
        private SymCtrl.SymbolsCombo _fa1e_;
        private SymCtrl.SymbolsCombo _fa1f_;
        private SymCtrl.SymbolsCombo _fa20_;
        private SymCtrl.SymbolsCombo _fa21_;
        private GroupBox _fa22_;
        private GroupBox _fa23_;
        private SymCtrl.SymbolsCombo _fa24_;
        private SymCtrl.SymbolsCombo _fa25_;
        private SymCtrl.SymbolsCombo _fa26_;
        private SymCtrl.SymbolsCombo _fa27_;
        private CheckBox _fa28_;
        private CheckBox _fa29_;
        private SymCtrl.SymbolsCombo _fa2a_;
        private SymCtrl.SymbolsCombo _fa2b_;
        private CheckBox _fa2c_;
        private CheckBox _fa2d_;
        private GroupBox _fa2e_;
        private RadioButton _fa2f_;
        private RadioButton _fa30_;
        private RadioButton _fa31_;
        private RadioButton _fa32_;
        private GroupBox _fa33_;
        private CheckBox _fa34_;
        private CheckBox _fa35_;
        private CheckBox _fa36_;
        private CheckBox _fa37_;
        private RadioButton _fa38_;
        private RadioButton _fa39_;
        private CheckBox _fa3a_;
        private Label _fa3b_;
        private Label _fa3c_;
        private Label _fa3d_;
        private Label _fa3e_;
        private Label _fa3f_;
        private Label _fa40_;
        private Label _fa41_;
        private Label _fa42_;
        private TabPage _fa43_;
        private GroupBox _fa44_;
        private GroupBox _fa45_;
        private GroupBox _fa46_;
        private SymCtrl.SymbolsCombo _fa47_;
        private SymCtrl.SymbolsCombo _fa48_;
        private GroupBox _fa49_;
        private CheckBox _fa4a_;
        private CheckBox _fa4b_;
        private GroupBox _fa4c_;
        private SymCtrl.SymbolsCombo _fa4d_;
        private RadioButton _fa4e_;
        private RadioButton _fa4f_;
        private CheckBox _fa50_;
        private CheckBox _fa51_;
        private TrackBar _fa52_;
        private Label _fa53_;
        private Label _fa54_;
        private Label _fa55_;
        private Label _fa56_;
        private Label _fa57_;
        private CheckBox _f6a7_;
        public Button _f29_;
        private ContextMenuStrip _f7eb_;
        private ToolStripMenuItem MenuItemCopy;
        private ToolStripMenuItem MenuItemCut;
        private ToolStripMenuItem MenuItemPaste;
        private ToolStripMenuItem MenuItemDelete;
        private ToolStripMenuItem MenuItemSelectAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem MenuItemUndo;
        private ToolStripSeparator _f7ef_;
        private ToolStripMenuItem MenuItemRedo;
        private Button _fa58_;
        private Button _fa59_;
        private Button _fa5a_;
        private Button _fa5b_;
        private Button _fa5c_;
        private Button _fa5d_;
        private Button _fa5e_;
        private Button _fa5f_;
        private DataGridViewTextBoxColumn _fa60_;
        private DataGridViewTextBoxColumn _fa61_;
        private DataGridViewCheckBoxColumn _fa62_;
        private DpiAwareToolStrip.DpiAwareToolStrip _fa63_;
        private ToolStripButton toolStripButtonDKICut;
        private ToolStripButton toolStripButtonDKICopy;
        private ToolStripButton toolStripButtonDKIPaste;
        private DpiAwareToolStrip.DpiAwareToolStrip _fa64_;
        private ToolStripButton toolStripButtonUserCut;
        private ToolStripButton toolStripButtonUserCopy;
        private ToolStripButton toolStripButtonUserPaste;
        private ToolStripButton toolStripButtonDKIDelete;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonUserDelete;
        private TabPage _fa65_;
        private DsgnCtrl.DetailedDesignationControl _f6c3_;
        private TabPage _fa66_;
        private GroupBox _fa67_;
        private Label _fa68_;
        private Label _fa69_;
        private TextBox _fa6a_;
        private TextBox _fa6b_;
        private GroupBox _fa6c_;
        private Button _fa6d_;
        private Label _fa6e_;
        private CheckBox _fa6f_;
        private TextBox _fa70_;
        private GroupBox _f697_;
        private RadioButton _f698_;
        private RadioButton _f699_;
        private GroupBox _fa71_;
        private Label _fa72_;
        private Label _fa73_;
        private TextBox _fa74_;
        private TextBox _fa75_;
        private Label _f695_;
        private Label _f696_;
        private Label _fa76_;
        private Label _f69b_;
        private CheckBox _f69a_;
        private Button _f689_;
        private CheckBox _f6a2_;
        private LineCtrls.CapSelector _f694_;
        private LineCtrls.CapSelector _f68e_;
        private LineCtrls.WidthSelector _f68b_;
        private LineCtrls.LineStyleControl _f693_;
        private LineCtrls.ColorPicker _fa77_;
        private GroupBox _fa78_;
        private TextBox _f69c_;
        private Label _fa79_;
        private GroupBox _f69e_;
        private Label _fa7a_;
        private Label _fa7b_;
        private TextBox _f6a0_;
        private TextBox _f6a1_;
        private GroupBox _f691_;
        private TextBox _f68d_;
        private TextBox _f68f_;
        private Label _fa7c_;
        private Label _fa7d_;
        private ComboBox _fa7e_;
        private ComboBox _fa7f_;
        private ComboBox _fa80_;
        private ComboBox _fa81_;
        private TabPage _fa82_;
        private DpiAwareToolStrip.DpiAwareToolStrip toolStrip3;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonTerminalDelete;
        public DataGridView _fa83_;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonTerminalRowsUp;
        private ToolStripButton toolStripButtonTerminalRowsDown;
        private Label _f69f_;
        private NumericUpDown _fa84_;
        private Label _f69d_;
        private TabPage _fa85_;
        private DataGridViewComboBoxColumn _fa86_;
        private DataGridViewComboBoxColumn _fa87_;
        private LabelCtrl.LabelControl _fa88_;
        private LabelCtrl.LabelControl _fa89_;
        private LabelCtrl.LabelControl _fa8a_;
        private LabelCtrl.LabelControl _fa8b_;
        private LabelCtrl.LabelControl _fa8c_;
        private LabelCtrl.LabelControl _fa8d_;
        private Panel _fa8e_;
        private Label _fa8f_;
        private Button _fa90_;
        private Button _fa91_;
        private TextBox _fa92_;
        private CheckBox _fa93_;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private LineCtrls.ColorPicker _f6b9_;
        private Label _f642_;
        private TabPage _fa94_;
        private ConnectionStylePicker _f6aa_;
        private Button _fa95_;
        private Button _fa96_;
        private CheckBox _fa97_;
        private Button _fa98_;
        private ComboBox _fa99_;
        private CheckBox _fa9a_;
        private TabPage _fa9b_;
        public DataGridView _fa9c_;
        private NumericUpDown _fa9d_;
        private Label _fa9e_;
        private Label _fa9f_;
        private DataGridViewTextBoxColumn _faa0_;
        private DataGridViewTextBoxColumn _faa1_;
        private DataGridViewTextBoxColumn _faa2_;
        private DataGridViewButtonColumn _faa3_;
        private DataGridViewTextBoxColumn _faa4_;
        private DataGridViewTextBoxColumn _faa5_;
        private DataGridViewCheckBoxColumn _faa6_;
        private DataGridViewTextBoxColumn _faa7_;
        private ToolStripButton toolStripButtonShowTranslationTable;
        private ToolStripSeparator _faa8_;
        private ComboBox _faa9_;
        private GroupBox _faaa_;
        private Button _faab_;
        private ToolStripDropDownButton toolStripDropDownButtonTextBuffer;
        private ToolStripSeparator _faac_;
        private GroupBox _faad_;
        private CheckBox _faae_;
        private ComboBox _faaf_;
        private CheckBox _fab0_;
        private CheckBox _fab1_;
        private RadioButton _fab2_;
        private CheckBox _fab3_;
        private DataGridViewTextBoxColumn Parameter;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn Range;
        private DataGridViewComboBoxColumn Unit;
        private DataGridViewCheckBoxColumn Display;
        private DataGridViewTextBoxColumn ColumnControllerLabel;
        private CheckBox _fab4_;
        private CheckBox _fab5_;
        private DataGridViewTextBoxColumn _fab6_;
        private DataGridViewTextBoxColumn _fab7_;
        private DataGridViewComboBoxColumn _fab8_;
        private DataGridViewComboBoxColumn Column2;
        private DataGridViewComboBoxColumn Column1;
        private DataGridViewButtonColumn _fab9_;
        private GroupBox _f6bb_;
        private GroupBox _faba_;
        private CheckBox _f6ba_;
        private GroupBox _f6bd_;
        private FTHatchingControl.HatchingControl _f6be_;
        private GroupBox _f6bf_;
        private RadioButton _f6c0_;
        private RadioButton _f6c1_;
        private Label _f692_;
        private Label _fabb_;
        private TabPage _fabc_;
        private CheckBox _fabd_;
        private CheckBox _fabe_;
        private CheckBox _fabf_;
        public DataGridView _fac0_;
        private DataGridViewTextBoxColumn _fa8_;
        private DataGridViewTextBoxColumn _fa9_;
        private DataGridViewTextBoxColumn _fac1_;
        private DataGridViewComboBoxColumn _faa_;
        private DataGridViewCheckBoxColumn _fac2_;
        private DataGridViewTextBoxColumn _fac3_;

        /// <summary>
        /// Read-only view of the component id _f5a_.
        /// </summary>
        public long _f5d_
        {
            get { return _f5a_; }
        }

        /// <summary>
        /// The setter enables _faab_ exactly when the value is positive; 0 or a negative value
        /// disables it.
        /// </summary>
        private long _f801_
        {
            get { return _f800_; }
            set
            {
                _f800_ = value;
                _faab_.Enabled = _f800_ > 0L;
            }
        }

        /// <summary>
        /// Given its tick handler and a 100 ms interval in the constructor, but not started there.
        /// </summary>
        private System.Windows.Forms.Timer _f55_ = new System.Windows.Forms.Timer();
        public bool _f803_ = true;
        /// <summary>
        /// Read by ButtonOK_Click after _f90_: true closes the dialog, and false keeps it open.
        /// </summary>
        private bool _f4d_ = true;
        private double _f80d_ = -1d;
        private double _f80e_ = -1d;
        private double _f80f_ = -1d;
        private bool _f826_ = true;
        private Dictionary<string, GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_> controller_props = new Dictionary<string, GalriVia.ComponentLibrary.ComponentClass.ParameterBase._c195_>();
        private List<TabPage> _f827_ = new List<TabPage>();
        /// <summary>
        /// Default start tab; the constructor's last step replaces it with activated_tab.
        /// </summary>
        private ComponentPropertiesDialog.StartTab tab = ComponentPropertiesDialog.StartTab._e49_;
        /// <summary>
        /// Pages taken out by HideTabPage. Each page appears at most once.
        /// </summary>
        private List<TabPage> _f5f_ = new List<TabPage>();
        private int _f57_ = 10;
        private Dictionary<string, long> AttribLinkIDs = new Dictionary<string, long>();
        private Dictionary<string, string> cur_values = new Dictionary<string, string>(), cur_units = new Dictionary<string, string>(),
                                           cur_range = new Dictionary<string, string>();
        private Dictionary<string, bool> cur_show = new Dictionary<string, bool>();

        #region Construction / Destruction

        /// <summary>
        /// Stores the state the dialog works on and sets its mode. Order matters: circ is set
        /// before prj is looked up from it, mainWindow before the lookup and registration, and
        /// _f808_ before the file IO object built from it. The component is looked up once here
        /// only to choose the _f80a_ mode; a missing component leaves the normal mode.
        /// </summary>
        public ComponentPropertiesDialog(GalriVia.FTCircuit ref_circ, long id, GalriVia.ComponentLibrary.ComponentClass cls, GalriVia.ComponentLibrary kb, ApplicationWindow parent_wnd, LibraryWindow parent_lib_wnd, GalriVia.DkiDatabase.LanguageEntry[] dlangs, ComponentPropertiesDialog.StartTab activated_tab, ManageDataBase.ManageDataBaseDialog Dlg, GalriVia.FTCircuit ic = null, long is_id = 0L)
        {
            _ff_();

            // Any exception during setup is passed on to the caller, so the dialog never opens
            // half-initialised.
            try
            {
                GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(_f9e0_));
                // Fills the width selector with the shared thickness list before any value is
                // shown.
                _f68b_.Widths = GalriVia.SharedResources.thickness_list();

                mainWindow       = parent_wnd;
                circ        = ref_circ;
                _f804_      = ic;
                // Needs mainWindow and circ assigned on the lines above.
                prj         = mainWindow.FindOwningProject(circ);
                ComponentLibraryWindow      = parent_lib_wnd;
                // Registers this dialog in the main window's list of open dialogs.
                mainWindow.OpenDialogs.Add(this);

                _f5a_       = id;
                _f7ff_      = is_id;
                _f76e_      = cls;
                _f808_      = kb;

                _f80c_      = dlangs;
                // Built over the component library kb, so _f808_ must be assigned first.
                xml         = new GalriVia.FTFileIO(_f808_);

                // Hooks the tick handler; the timer is configured here but not started.
                _f55_.Tick     += new EventHandler(_f7a_);
                _f55_.Interval = 100;

                GalriVia.FTComponent component = circ._f3e2_(_f5a_);

                _f829_ = Dlg;

                // With a null component, or any other object type, _f80a_ stays false and every
                // column remains.
                if (component != null)
                    if (component.objectType == GalriVia.FTObject.ObjectType._e139_ || component.objectType == GalriVia.FTObject.ObjectType.TerminalStrip)
                    {
                        _f80a_ = true;
                        _fa9a_.Visible = false;
                        _f9ff_.Visible = false;
                    }

                // Stored last, so the requested tab replaces the default _e49_.
                tab = activated_tab;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// rewrite the DKI table with the result of component/circuit DKI ops
        /// </summary>
        private void _f832_(GalriVia.FTComponent._c142_ DKI, bool restore_boxes)
        {
            // In _f80a_ mode only name and value remain. The check box column at index 2 is
            // removed once, since later calls find only two columns.
            if (_f80a_ && _f9e9_.ColumnCount > 2)
                _f9e9_.Columns.RemoveAt(2);

            // Check box states keyed by the displayed name text. With duplicate names, the first
            // row's state is kept.
            Dictionary<string, bool> savedChecks = new Dictionary<string, bool>();

            try
            {
                // A failing row stops the whole save and keeps the states read so far. Such rows
                // include one with no third cell (as in _f80a_ mode) or one whose null check value
                // cannot be cast to bool.
                if (restore_boxes && _f9e9_.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in _f9e9_.Rows)
                        if (row.Cells[2] is DataGridViewCheckBoxCell && row.Cells[0].Value != null && !savedChecks.ContainsKey(row.Cells[0].Value.ToString()))
                            savedChecks.Add(row.Cells[0].Value.ToString(), (bool)row.Cells[2].Value);
                }
            }
            catch
            {
            }

            // Cleared only after the old states have been read from the rows.
            _f9e9_.Rows.Clear();

            foreach (GalriVia.FTComponent.ComponentAttribute attribute in DKI)
            {
                // An exception drops only that attribute's row, for example a null name or value.
                try
                {
                    // Row height grows in 100-character steps: a 250-character value gives 250 /
                    // 100 + 1 = 3, tripling the row.
                    int heightFactor = 1;

                    DataGridViewTextBoxCell cell0 = new DataGridViewTextBoxCell();
                    cell0.Value     = attribute.name.ToString();
                    cell0.ToolTipText = attribute.name;

                    DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                    cell1.Value     = attribute.value.ToString();
                    cell1.ToolTipText = attribute.value;

                    if (attribute.value.ToString().Length > 100)
                        heightFactor = Math.Max(heightFactor, attribute.value.ToString().Length / 100 + 1);

                    DataGridViewCheckBoxCell cell2 = new DataGridViewCheckBoxCell();
                    // A saved state for the same name wins over the computed one, so a box's state
                    // from the previous rows survives the rebuild.
                    if (restore_boxes && cell0.Value != null && savedChecks.ContainsKey(cell0.Value.ToString()))
                        cell2.Value = savedChecks[cell0.Value.ToString()];
                    else
                        cell2.Value = (attribute._f2a18_ != null && attribute._f2a18_.GraphProps.visible && circ._f3e2_(attribute._f2a18_.ID) != null);

                    DataGridViewRow row = new DataGridViewRow();
                    // The row's Tag holds the attribute itself, the same convention
                    // FillAttributeGrids uses for both grids.
                    row.Tag   = attribute;
                    row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    if (heightFactor > 1) row.Height *= heightFactor;
                    row.Cells.Add(cell0);
                    row.Cells.Add(cell1);
                    // Leaves the check box cell out in _f80a_ mode, matching the column removed
                    // above.
                    if (!_f80a_) row.Cells.Add(cell2);

                    _f9e9_.Rows.Add(row);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
