/*
 * Builds the properties dialog for a circuit, a parts list or a tree node such as the project, and
 * fills its attribute grid. The constructor sets the title, translates the controls and stores the
 * references the other methods read; circ stays null when a tree node is edited. _f1e72_ walks
 * from the circuit up through the tree nodes to the root and adds one row per attribute name.
 * _f1e6f_ adds frame-file text-box texts that are not yet rows. Both build rows in one column
 * order that the cell handlers index by number. The inherit checkbox switches a row between values
 * from the level above and editable cells, and the find button hands the attribute to the main
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace EvviVan
{
	public partial class CircuitSettingsDialog : System.Windows.Forms.Form
	{
		public bool _f1e62_ = false;				// Es wurden Werte im Dialog veraendert
		public bool _f1e63_ = true;				// Der Dialog definiert den Dokumenttyp
		public string _f1e64_ = "";				// Dateiname der Bibliothek
		/// <summary>
		/// circ is null when the dialog edits a tree node; node is then the edited node, and most
		/// methods branch on circ!=null to choose between them.
		/// </summary>
		private GalriVia.FTTreeNode	node;
		private GalriVia.FTCircuit		circ;
		private ApplicationWindow				mainWindow;
		private GalriVia.ComponentLibrary		_f808_;
		/// <summary>
		/// Created in the constructor over the component library; _f1e6f_ uses it to read a frame
		/// file.
		/// </summary>
		private GalriVia.FTFileIO		xml;
		private GalriVia.FTProject		prj;
		public string _f1b19_ = "";

		public string _f1e65_ = "";				// Name of the first circuit attribute, that doesnt have a comment defined
		public string _f1e66_ = "";				// Comment of the first circuit attribute, that doesnt have a comment defined
		
		/// <summary>
		/// Kept from the constructor's activated_tab argument.
		/// </summary>
		private CircuitSettingsDialog.StartTab tab;
		private string _f1e67_ = null;			// Name of a selected attribute (bold text)
		private GalriVia.DkiDatabase.LanguageEntry[] _f80c_;		// the dialog languages
		private string[] _f11e2_;				// the translation files
		private ManageDataBase.ManageDataBaseDialog _f829_;	// database manager
	
		public bool _f1cf1_ = false;			// True, when the group and date button is pressed
		private System.Drawing.Color _f1e68_;	// the light grey for the attributes

		public bool _f1e69_ = true;				// Component property "Freigabe"
		private bool _f1e6a_ = false;			// Changes the button tabs for new attib
		
		public bool _f1eaa_ = false;			// Component property "Pit Area Visible"
		public bool _f1eab_ = false;			// Component property "KKS Area Visible"
		/// <summary>
		/// The next eight fields form two groups of four with matching types and defaults: a count
		/// of 1, DividerCountMode.Number, an empty text and a false flag.
		/// </summary>
		public int _f1ada_ = (int)1;
		public GalriVia.PageDivisionData.DividerCountMode _f1adb_ = GalriVia.PageDivisionData.DividerCountMode.Number;
		public string _f1adc_ = "";
		public bool _f5fe_ = false;
		public int _f1add_ = (int)1;
		public GalriVia.PageDivisionData.DividerCountMode _f1ade_ = GalriVia.PageDivisionData.DividerCountMode.Number;
		public string _f1adf_ = "";
		public bool _f5fb_ = false;
		public bool _f1eac_ = true;				// Indicates, that the preferences should not be taken
		private bool _f1ae0_ = false;			// Indicates, when the user has entered valid divider text

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;
		/// <summary>
		/// Columns are indexed by number: 0 name (its Tag may hold the untranslated name), 1 value,
		/// 2 find button, 3 inherit checkbox, 4 comment. The grid's Tag may carry a LanguageColumn
		/// whose translations replace shown texts.
		/// </summary>
		public System.Windows.Forms.DataGridView dataGridViewFrames;
		private System.Windows.Forms.Button _f1d10_;
		private System.Windows.Forms.PictureBox _f1d0e_;
		/// <summary>
		/// The reload handler passes this text to _f1e6f_ as the frame file name.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxFramePath;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox _f1ed0_;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button _f1ed1_;
		private System.Windows.Forms.Button _f1d13_;
		private System.Windows.Forms.CheckBox _f1ed2_;
		private System.Windows.Forms.Button _f1ed3_;
		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage _f1ed5_;
		private System.Windows.Forms.TabPage tabEncryption;
		private System.Windows.Forms.TabPage _f1ed7_;
		private System.Windows.Forms.GroupBox _f9f0_;
		private System.Windows.Forms.RadioButton _f1ed8_;
		private System.Windows.Forms.RadioButton _f1ed9_;
		private System.Windows.Forms.ComboBox comboBoxPaperSize;
		private System.Windows.Forms.GroupBox _fa1d_;
		private System.Windows.Forms.RadioButton _ff79_;
		private System.Windows.Forms.RadioButton _ff78_;
		private System.Windows.Forms.ComboBox _fbd9_;
		private System.Windows.Forms.Label _f69d_;
		private System.Windows.Forms.Label _f69f_;
		/// <summary>
		/// Painted by _f1e74_; _f1e75_ only requests that repaint.
		/// </summary>
		private System.Windows.Forms.Panel _f1eda_;
		private System.Windows.Forms.TextBox _ff72_;
		private System.Windows.Forms.TextBox _ff73_;
		private System.Windows.Forms.DataGridViewTextBoxColumn _fab6_;
		private System.Windows.Forms.DataGridViewTextBoxColumn _fab7_;
		private System.Windows.Forms.DataGridViewButtonColumn _f1edb_;
		private GalriVia._c156_._c157_ Inherit;
		private System.Windows.Forms.DataGridViewTextBoxColumn Comment;
		private System.Windows.Forms.TabPage _f1938_;
		private System.Windows.Forms.ComboBox _f1b51_;
		private System.Windows.Forms.CheckBox _faae_;
		private System.Windows.Forms.TabPage _f1edc_;
		private System.Windows.Forms.CheckBox checkBoxSaveProjectAsSingleFile;
		private System.Windows.Forms.GroupBox _f6ae_;
		private System.Windows.Forms.Label _f1b52_;
		public System.Windows.Forms.Button _f29_;
		private System.Windows.Forms.Button _f9fb_;
		private System.Windows.Forms.SaveFileDialog _fdc8_;
		private GalriVia._c156_._c157_ _f1edd_;
		private GalriVia._c156_._c157_ _f1ede_;
		private GalriVia._c156_._c157_ _f1edf_;
		private System.Windows.Forms.CheckBox _f1ee0_;
		private System.Windows.Forms.Button _f1d18_;
		private System.Windows.Forms.TabPage _f1ee1_;
		private System.Windows.Forms.Label _fa9e_;
		private System.Windows.Forms.ComboBox _f1ee2_;
		private System.Windows.Forms.TextBox _f1ee3_;
		private System.Windows.Forms.RadioButton _f1ee4_;
		private System.Windows.Forms.RadioButton _f1ee5_;
		private System.Windows.Forms.RadioButton _f1ee6_;
		private System.Windows.Forms.RadioButton _f1ee7_;
		private System.Windows.Forms.CheckBox _f1ee8_;
		private System.Windows.Forms.TabPage _f1950_;
		private DsgnCtrl.DesignationFormatControl designationFormatControl;
		private System.Windows.Forms.CheckBox _f1ee9_;
		private System.Windows.Forms.GroupBox _fa22_;
		private System.Windows.Forms.CheckBox _f1eea_;
		private System.Windows.Forms.TextBox _f1eeb_;
		private System.Windows.Forms.GroupBox _fa23_;
		private System.Windows.Forms.CheckBox _f1eec_;
		private System.Windows.Forms.TextBox _f1eed_;
		private System.Windows.Forms.GroupBox _faee_;
		private System.Windows.Forms.CheckBox _f1eee_;
		private System.Windows.Forms.TextBox _f1eef_;
		private System.Windows.Forms.GroupBox _f9f4_;
		private System.Windows.Forms.RadioButton _f1ef0_;
		private System.Windows.Forms.RadioButton _f1ef1_;
		private System.Windows.Forms.TextBox _fcef_;
		private System.Windows.Forms.Label _fabb_;
		private System.Windows.Forms.CheckBox _f1ef2_;
		private System.Windows.Forms.GroupBox _f1ef3_;
		private System.Windows.Forms.Label _f1ce9_;
		private System.Windows.Forms.Label _fa0c_;
		private System.Windows.Forms.ComboBox _f1957_;
		private System.Windows.Forms.ComboBox _faaf_;
		private System.Windows.Forms.Label _fa0b_;
		private System.Windows.Forms.GroupBox _f195e_;
		private System.Windows.Forms.TabPage _f195f_;
		/// <summary>
		/// _f1e70_ uses this box's state to compute the path shown in _f1ef5_, and disables _f1ef5_
		/// while it is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox _f1ef4_;
		private RefCtrl.ReferenceFormatControl _f1ef5_;
		private System.Windows.Forms.TextBox _f1ef6_;
		private System.Windows.Forms.Label _f1ef7_;
		private System.Windows.Forms.TabPage _f1ef8_;
		private System.Windows.Forms.GroupBox _f1aed_;
		private System.Windows.Forms.CheckBox _f1af2_;
		private System.Windows.Forms.Label _fa8f_;
		private System.Windows.Forms.TextBox _f1af1_;
		private System.Windows.Forms.ComboBox _f1aef_;
		private System.Windows.Forms.Label _fa1a_;
		/// <summary>
		/// For a circuit the constructor limits this control and _f1aeb_ to 1 through 99.
		/// </summary>
		private System.Windows.Forms.NumericUpDown _f1aea_;
		private System.Windows.Forms.Label _fa1b_;
		private System.Windows.Forms.Button _f1ef9_;
		private System.Windows.Forms.GroupBox _f1aec_;
		private System.Windows.Forms.CheckBox _f1af3_;
		private System.Windows.Forms.Label _fa0a_;
		private System.Windows.Forms.TextBox _f1af0_;
		private System.Windows.Forms.ComboBox _f1aee_;
		private System.Windows.Forms.Label _fa09_;
		private System.Windows.Forms.NumericUpDown _f1aeb_;
		private System.Windows.Forms.Label _fa07_;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonShowTranslationTable;
		private System.Windows.Forms.TabPage _f197a_;
		/// <summary>
		/// _f1efa_, _f1efb_, _f1efd_ and _f1efe_ are each unchecked by one of the copy button
		/// handlers.
		/// </summary>
		private System.Windows.Forms.CheckBox _f1efa_;
		private System.Windows.Forms.TabPage _f1984_;
		private GrafcetOptionsControl _f1985_;
		private System.Windows.Forms.CheckBox _f1efb_;
		private ColorAndSimulationConfigCtrl _f1986_;
		private System.Windows.Forms.TabPage _f1efc_;
		private AmbientConditionsControl _f1988_;
		private System.Windows.Forms.CheckBox _f1efd_;
		private System.Windows.Forms.TabPage _f1989_;
		private PhysicalFluidPage _f198a_;
		private System.Windows.Forms.CheckBox _f1efe_;
		private System.Windows.Forms.TabPage _f1eff_;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton _f1f00_;
		private System.Windows.Forms.RadioButton _f1f01_;
		private System.Windows.Forms.RadioButton _f1f02_;
		private System.Windows.Forms.CheckBox _f1f03_;
		private System.Windows.Forms.Button _f1f04_;
		private System.Windows.Forms.Button _f1f05_;
		private System.Windows.Forms.Button _f1f06_;
		private System.Windows.Forms.Button _f1f07_;
		private System.Windows.Forms.Button _f1f08_;
		private System.Windows.Forms.Button _f1f09_;
		private System.Windows.Forms.Button _f1f0a_;
		private System.Windows.Forms.Button _f1f0b_;
		private System.Windows.Forms.Button _f1f0c_;
		private System.Windows.Forms.Button _f1f0d_;
		private System.Windows.Forms.Button _f1f0e_;
		private System.Windows.Forms.Button _f1f0f_;
		private System.Windows.Forms.Button _f1f10_;
		private System.Windows.Forms.Button _f1f11_;
		private System.Windows.Forms.Button _f1f12_;
		private System.Windows.Forms.Button _f1f13_;
		private System.Windows.Forms.Button _f1f14_;
		private System.Windows.Forms.CheckBox _f1f15_;

		/// <summary>
		/// Reacts to a change in the inherit column: a checked box fills the row from the level
		/// above and locks it, an unchecked box unlocks it.
		/// </summary>
		public void _f1e23_(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex==3)	// Inherit
			{
				GalriVia._c156_ cb = (GalriVia._c156_)dataGridViewFrames.Rows[e.RowIndex].Cells[3];
				if (cb.Value!=null && (bool)cb.Value==true)
				{
					// A root node edited without a circuit has no level above, so a checked box
					// changes nothing there.
					if (circ!=null || node.Parent!=null)
					{
						// For a circuit the level above is its own node; for a tree node it is
						// that node's parent.
						GalriVia.FTTreeNode par_node = circ!=null?node:node.Parent;
						DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[0];
						DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[1];
						DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[4];
						// Both lookups use the row's untranslated name from _f1e6c_, so a
						// translated label still finds its attribute.
						cell2.Value = par_node._f3275_(_f1e6c_(dataGridViewFrames.Rows[e.RowIndex]));
						cell3.Value = par_node._f3276_(_f1e6c_(dataGridViewFrames.Rows[e.RowIndex]));
						cell1.ReadOnly = cell2.ReadOnly = cell3.ReadOnly = true;
						cell1.Style = cell2.Style = cell3.Style = GalriVia._c156_._f2bfa_;
					}
				}
				else
				{
					// Unchecking leaves the values fetched from the parent in place; they change
					// only when the user edits them.
					DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[0];
					DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[1];
					DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[4];
					cell1.ReadOnly = cell2.ReadOnly = cell3.ReadOnly = false;
					cell1.Style = cell2.Style = cell3.Style = GalriVia._c156_._f2bfb_;
				}
			}
			// Runs for a change in any column, not only the inherit column.
			dataGridViewFrames.Invalidate();
		}
		private void _f1025_(object sender, System.EventArgs e)
		{
			// Commits a pending edit at once, so a toggled checkbox stores its value without the
			// cell having to lose focus first.
			if (dataGridViewFrames.IsCurrentCellDirty)
				dataGridViewFrames.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}
		/// <summary>
		/// Handles clicks on the inherit and find-button cells; any exception, such as a cell that
		/// is not of the expected type, ends the click with the form and grid enabled again.
		/// </summary>
		private void _fae8_(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex==3)	// Inherit
				{
					GalriVia._c156_ cb = (GalriVia._c156_)dataGridViewFrames.Rows[e.RowIndex].Cells[3];
					// The inherit cell becomes read-only whenever its checkbox is disabled.
					cb.ReadOnly = !cb.Enabled;
				}

				if (e.ColumnIndex==2)	// Find parent
				{
					GalriVia._c156_ cb = (GalriVia._c156_)dataGridViewFrames.Rows[e.RowIndex].Cells[3];
					DataGridViewButtonCell cell = (DataGridViewButtonCell)dataGridViewFrames.Rows[e.RowIndex].Cells[2];
					// The grid's empty new row is skipped.
					if (cb!=null && !dataGridViewFrames.Rows[e.RowIndex].IsNewRow)
					{
						// On a row whose checkbox is disabled, the button removes the row instead
						// of searching.
						if (!cb.Enabled)
							dataGridViewFrames.Rows.Remove(dataGridViewFrames.Rows[e.RowIndex]);
						else
						{
							GalriVia.FTTreeNode parent = (GalriVia.FTTreeNode)cell.Tag;
							// parent is the node _f1e72_ stored in the button's Tag; in a
							// tree-node dialog a button pointing to the edited node itself does
							// nothing.
							if (parent!=null && (circ!=null || parent!=node))
							{
								// Form and grid stay disabled only for the main window call; the
								// catch block re-enables both if any step throws.
								this.Enabled = false;
								dataGridViewFrames.Enabled = false;
								object tag = ((DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[0]).Tag;
								// The untranslated name in the Tag is preferred; the shown text is
								// used only when the Tag is not a non-empty string.
								if (tag!=null && tag is string && !string.IsNullOrEmpty(tag.ToString()))
									mainWindow._f142b_(prj, parent, tag.ToString());
								else
									mainWindow._f142b_(prj, parent,  ((DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[0]).Value.ToString());
								dataGridViewFrames.Enabled = true;
								this.Enabled = true;
								// update the value of the displayed value
								if (circ!=null || parent.Parent!=null)
									if (cb.Value!=null && (bool)cb.Value==true)
								{
									// Same lookup as _f1e23_, but starting from the button's node
									// rather than the edited node.
									GalriVia.FTTreeNode par_node = circ!=null?parent:parent.Parent;
									DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[0];
									DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[1];
									DataGridViewTextBoxCell cell3 = (DataGridViewTextBoxCell)dataGridViewFrames.Rows[e.RowIndex].Cells[4];
									cell2.Value = par_node._f3275_(_f1e6c_(dataGridViewFrames.Rows[e.RowIndex]));
									cell3.Value = par_node._f3276_(_f1e6c_(dataGridViewFrames.Rows[e.RowIndex]));
								}
							}
						}
					}
				}
			}
			catch
			{
				dataGridViewFrames.Enabled = true;
				this.Enabled = true;
			}
		}
		/// <summary>
		/// Hides a tab page and remembers it in _f5f_, once only; a page not shown in the tab
		/// control is left alone.
		/// </summary>
		private void _f60_(TabPage page)
		{
			if (tabControlSettings.TabPages.Contains(page))
			{
				tabControlSettings.TabPages.Remove(page);
				if (!_f5f_.Contains(page))
					_f5f_.Add(page);
			}
		}
		/// <summary>
		/// Pages hidden by _f60_, without duplicates.
		/// </summary>
		private System.Collections.Generic.List<TabPage> _f5f_ = new System.Collections.Generic.List<TabPage>();
		/// <summary>
		/// Sets the title and translations, then stores every argument for the fill and handler
		/// methods; the grid is not filled here.
		/// </summary>
		public CircuitSettingsDialog(GalriVia.FTCircuit circuit, GalriVia.FTTreeNode tree_node, GalriVia.FTProject project, GalriVia.ComponentLibrary kb, ApplicationWindow _f11fe_, CircuitSettingsDialog.StartTab activated_tab, string selected_attrib, GalriVia.DkiDatabase.LanguageEntry[] dlangs, string[] trans_files, ManageDataBase.ManageDataBaseDialog Dlg)
		{
			// Must run first, because the following lines already read and set properties of the
			// dialog's controls.
			_ff_();
			if (circuit!=null)
			{
				// The title depends on the circuit kind; for a tree node only the root gets a
				// title, and other nodes keep the existing one.
				if (circuit._f210d_ == GalriVia.FTCircuit._f210c_.Circuit)
					Text = "~MenuItemCircuitPage";
				else
					Text = "~TitlePartsList";

				_f1aeb_.Minimum = _f1aea_.Minimum = 1;
				_f1aeb_.Maximum = _f1aea_.Maximum = 99;
			}
			else if (tree_node.Parent==null)
				Text = "~TitleProject";

			// Texts set here are "~" keys, like the other "~" strings in this file; they are set
			// before the translation calls below.
			_f1ed2_.Text = "~OptionInheritFromProject";
			try
			{
				// Any exception from the column lookup is swallowed, so a missing "Inherit" column
				// leaves the header unchanged.
				dataGridViewFrames.Columns["Inherit"].HeaderText = "~ColumnHeaderInheritFromProject";
			}
			catch
			{
			}

			GalriVia.SharedResources.TranslateControls(this);
			GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(_f28_));
			GalriVia.SharedResources.TransProg(dataGridViewFrames.Columns);
			GalriVia.SharedResources.TranslateControls(toolStrip1.Items);
			mainWindow = _f11fe_;							// storw o reference to the main dialog for later use
			tab = activated_tab;
			circ = circuit;
			node = tree_node;
			_f808_ = kb;
			// The file reader shares the library passed in as kb.
			xml = new GalriVia.FTFileIO(_f808_);
			prj = project;
			_f1e67_ = selected_attrib;
			_f80c_ = dlangs;
			_f11e2_ = trans_files;
			_f829_ = Dlg;
		}
		/// <summary>
		/// Walks up from node to the first node whose _f210e_._f25da_ is false; for example, a node
		/// with the flag set under a parent without it yields the parent. Null for a null node or
		/// when every node up to the root has the flag set.
		/// </summary>
		private GalriVia.FTTreeNode _f13be_(GalriVia.FTTreeNode node)
		{
			if (node==null)
				return null;
			if (!node._f210e_._f25da_)
				return node;
			if (node.Parent != null)
				return _f13be_(node.Parent);
			return null;
		}
	
		/// <summary>
		/// Same walk as _f13be_, but stops at the first node whose _f2025_.inherit is false.
		/// </summary>
		private GalriVia.FTTreeNode _f1e6b_(GalriVia.FTTreeNode node)
		{
			if (node==null)
				return null;
			if (!node._f2025_.inherit)
				return node;
			if (node.Parent != null)
				return _f1e6b_(node.Parent);
			return null;
		}

		/// <summary>
		/// Returns the row's attribute key: cell 0's string Tag if present, otherwise its shown
		/// text. The Tag is consulted only when the shown value is not null; a null value or any
		/// exception gives null.
		/// </summary>
		private string _f1e6c_(DataGridViewRow row)
		{
			try
			{
				if (row.Cells[0].Value != null)
				{
					string attrib_name = row.Cells[0].Value.ToString();
					if (row.Cells[0].Tag != null && row.Cells[0].Tag is string)
						attrib_name = (string)row.Cells[0].Tag;
					return attrib_name;
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Linear search by the key from _f1e6c_, so a translated row is matched by its
		/// untranslated name.
		/// </summary>
		private bool _f1e6d_(string name)
		{
			foreach (DataGridViewRow row in dataGridViewFrames.Rows)
			{
				string attrib_name = _f1e6c_(row);
				if (attrib_name!=null && attrib_name==name)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Same search as _f1e6d_, returning the first matching row or null.
		/// </summary>
		private DataGridViewRow _f1e6e_(string name)
		{
			foreach (DataGridViewRow row in dataGridViewFrames.Rows)
			{
				string attrib_name = _f1e6c_(row);
				if (attrib_name!=null && attrib_name==name)
					return row;
			}
			return null;
		}
	
		/// <summary>
		/// Adds one row for each text in the frame file's text boxes that is not yet in the grid.
		/// It does not clear the grid, so a second call adds only new texts and fills empty values.
		/// </summary>
		private void _f1e6f_(string filename)
		{
			// Read the circuit window
			GalriVia.FTCircuit circ1 = xml._f3830_(filename, null);
			// A file that cannot be read still yields an empty circuit built from the file name,
			// so the loops below simply find nothing.
			if (circ1==null)
				circ1 = new GalriVia.FTCircuit(filename, _f808_);
			if (circ1==null)
				return;
			string circ_name = circ!=null?circ._f212a_(prj):node._f326d_();	// the circuit/project name of this parts list
			GalriVia.SharedResources.LanguageColumn lang = null;
			if (dataGridViewFrames.Tag!=null && dataGridViewFrames.Tag is GalriVia.SharedResources.LanguageColumn)
				lang = (GalriVia.SharedResources.LanguageColumn)dataGridViewFrames.Tag;
			// Keyed by attribute id, or by name when the id is empty; attributes with empty values
			// are skipped, and a later duplicate key overwrites an earlier one.
			System.Collections.Generic.Dictionary<string,string> attrbs = new System.Collections.Generic.Dictionary<string,string>();	// to save current attribs
			if (circ1._f2ad1_!=null)
			{
				foreach (GalriVia.FTComponent.ComponentAttribute at in circ1._f2ad1_)
					if (!string.IsNullOrEmpty(at.value))
						if (!string.IsNullOrEmpty(at.id))
							attrbs[at.id] = at.value;
						else if (!string.IsNullOrEmpty(at.name))
							attrbs[at.name] = at.value;
			}
			// preparing light grey for translated texts
			DataGridViewCellStyle light_grey = new DataGridViewCellStyle();
			light_grey.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);
			foreach (GalriVia.FTComponent comp in circ1.Components)
			{
				// Only text boxes with _f2775_ set and components without an owner object are
				// taken.
				if (comp.GraphProps.text_box!=null
					&& comp.GraphProps.text_box._f2775_
					&& comp.OwnerObject == null)	// there is a text box on a component, which is not added by the program
				{
					foreach (string att in comp.GraphProps.text_box._f276a_)
						if (!this._f1e6d_(att) && !att.StartsWith("%"))
					{
						// Add the text line to the translateable text table
						bool is_light_grey = false;
						DataGridViewTextBoxCell id = new DataGridViewTextBoxCell();
						string txt = att;
						// A "~" text is translated for this circuit or project name, shown grey
						// and made read-only; all grey cells share one style object.
						if (att.StartsWith("~"))
						{
							// Special attribute which should be translated first
							txt = GalriVia.SharedResources.TranslateTo(att, circ_name);
							id.Style = light_grey;
							is_light_grey = true;
						}
						// The Tag keeps the raw text, so _f1e6c_ returns it rather than the shown
						// translation.
						id.Tag = att;
						// A known translation replaces the shown text and sets the background to
						// the Info colour.
						if (lang != null && lang.Translations.ContainsKey(txt))
						{
							txt = lang.Translations[txt];
							id.Style.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
						}
						id.Value = txt;
						// Comment
						DataGridViewTextBoxCell com = new DataGridViewTextBoxCell();
						// The frame's stored value goes into both the shown value and the Tag.
						if (attrbs.ContainsKey(att))
							com.Tag = com.Value = attrbs[att];
						// Find parent button
						DataGridViewButtonCell par_button = new DataGridViewButtonCell();
						// Inherited checkbox
						GalriVia._c156_ inh_cb = new GalriVia._c156_();
						// Description
						DataGridViewTextBoxCell description = new DataGridViewTextBoxCell();
						// Create the row for the table
						DataGridViewRow row = new DataGridViewRow();
						// The cell order must match the column numbers used by the handlers.
						row.Cells.AddRange(new DataGridViewCell[] {id,com,par_button,inh_cb,description});
						dataGridViewFrames.Rows.Add(row);
						if (is_light_grey)
							id.ReadOnly = true;
				
					}
					else if (attrbs.ContainsKey(att))
					{
						// For an existing row, an empty value cell takes the frame's value; a
						// value that is already filled is kept.
						DataGridViewRow row = _f1e6e_(att);	// search for the not empty comment for naming
						if (row!=null && (row.Cells[1].Value==null || row.Cells[1].Value.ToString()==""))
							row.Cells[1].Tag = row.Cells[1].Value = attrbs[att];
					}
				}
			}
		}
		/// <summary>
		/// Shows the path the reference format would have with the checkbox's state, without
		/// keeping that state on the circuit or node.
		/// </summary>
		private void _f1e70_(object sender, System.EventArgs e)
		{
			string abs_path = "";
			bool is_abs = true;
			if (circ!=null)
			{
				// The flag is set only for the _f2122_ read and then restored; is_abs is read
				// after the restore, so it reflects the object's own flag.
				bool d = circ._f2026_;
				circ._f2026_ = _f1ef4_.Checked;
				abs_path = circ._f2122_(prj);
				circ._f2026_ = d;
				is_abs = circ._f2123_(prj);
			}
			else if (node!=null)
			{
				bool d = node._f2026_;
				node._f2026_ = _f1ef4_.Checked;
				abs_path = node._f3267_;
				node._f2026_ = d;
				is_abs = node._f3268_;
			}
			// With neither circ nor node, the control gets an empty path marked absolute.
			_f1ef5_.SetFormat(abs_path, is_abs);
			_f1ef5_.Enabled = !_f1ef4_.Checked;
		}
		/// <summary>
		/// Collects attribute names from the root down to tree_node, each name once in root-first
		/// order; for example, root A,B and child B,C give A,B,C.
		/// </summary>
		private System.Collections.ArrayList _f1e71_(GalriVia.FTTreeNode tree_node)
		{
			System.Collections.ArrayList list;
			if (tree_node.Parent!=null)
				list = _f1e71_(tree_node.Parent);
			else
				list = new System.Collections.ArrayList();
			if (tree_node._f2ad1_!=null && tree_node._f2ad1_.Count>0)
			{
				foreach (GalriVia.FTComponent.ComponentAttribute at in tree_node._f2ad1_)
					if (!list.Contains(at.name))
						list.Add(at.name);
			}
			return list;
		}
		/// <summary>
		/// Adds a row for each non-inherited attribute of the circuit, or else of tree_node, then
		/// recurses to the next level up. added_attribs carries names across levels, so the nearest
		/// level's definition wins. _f1e76_ names the attributes that get a find button.
		/// </summary>
		private void _f1e72_(GalriVia.FTCircuit circuit, GalriVia.FTTreeNode tree_node, System.Collections.ArrayList _f1e76_, System.Collections.ArrayList added_attribs)
		{
			// For a circuit its own attributes come first; tree_node's are read on the recursive
			// call.
			List<GalriVia.FTComponent.ComponentAttribute> attribs = circuit!=null?circuit._f2ad1_:tree_node._f2ad1_;
			if (attribs!=null)
			{
				GalriVia.SharedResources.LanguageColumn lang = null;
				string circ_name = circuit!=null?circuit._f212a_(prj):tree_node._f326d_();	// the circuit/project name of this parts list
				if (dataGridViewFrames.Tag!=null && dataGridViewFrames.Tag is GalriVia.SharedResources.LanguageColumn)
					lang = (GalriVia.SharedResources.LanguageColumn)dataGridViewFrames.Tag;
												
				DataGridViewCellStyle light_grey = new DataGridViewCellStyle();
				light_grey.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
				DataGridViewRow found_row = null;
				foreach (GalriVia.FTComponent.ComponentAttribute attrib in attribs)
					if (!attrib.inherited)
				{
					string val = circ!=null?circ.GetAttributeValue(attrib.name):node.GetAttributeValue(attrib.name);
					// Rows are editable only at the circuit level, or at the edited node's own
					// level in a tree-node dialog; rows from ancestor levels start checked,
					// read-only and in the _f2bfa_ style.
					bool allow_inherit = (circuit!=null) || (circ==null && node==tree_node);
					if (!added_attribs.Contains(attrib.name))
					{
						bool is_light_grey = false;
						added_attribs.Add(attrib.name);
						DataGridViewTextBoxCell id = new DataGridViewTextBoxCell();
						string txt = attrib.name;
						if (txt.StartsWith("~"))
						{
							// Special attribute which should be translated first
							txt = GalriVia.SharedResources.TranslateTo(txt, circ_name);
							// Unlike _f1e6f_, each grey cell gets its own copy of the style.
							id.Style = new DataGridViewCellStyle(light_grey);
							is_light_grey = true;
						}
						id.Tag = attrib.name;
						if (lang != null && lang.Translations.ContainsKey(txt))
						{
							txt = lang.Translations[txt];
							id.Style.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
						}
						id.Value = txt;
						DataGridViewTextBoxCell val_cell = new DataGridViewTextBoxCell();
						// The Tag keeps the untranslated value while the cell may show its
						// translation.
						string vl_txt = attrib.value.ToString();
						val_cell.Tag = vl_txt;
						if (lang != null && lang.Translations.ContainsKey(vl_txt))
						{
							vl_txt = lang.Translations[vl_txt];
							val_cell.Style.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
						}
						val_cell.Value = vl_txt;
						DataGridViewButtonCell by = new DataGridViewButtonCell();
						GalriVia._c156_ bz = new GalriVia._c156_();
						DataGridViewTextBoxCell com = new DataGridViewTextBoxCell();
						com.Value = attrib.comment;
						com.ToolTipText = attrib.comment;
						// Create the row for the table
						DataGridViewRow row = new DataGridViewRow();
						row.Cells.AddRange(new DataGridViewCell[] {id,val_cell,by,bz,com});
						row.Tag = attrib;
						// Remembers the row of the attribute passed as selected_attrib; once that
						// row is in the grid, the current cell moves to its value cell.
						if (this._f1e67_!=null && attrib.name == _f1e67_)
							found_row = row;
						// the inherited checkbox
						if (!allow_inherit)
						{
							bz.Value = true;
							id.ReadOnly = val_cell.ReadOnly = com.ReadOnly = true;
							id.Style = val_cell.Style = com.Style = GalriVia._c156_._f2bfa_;
						}
						// Add the find parent button
						if (_f1e76_!=null && _f1e76_.Contains(attrib.name))
						{
							by.Value = " " + GalriVia.SharedResources.TransProg("~ButtonFindTarget") + " ";
							bz.Enabled = true;
							bz.Style = GalriVia._c156_._f2bfb_;
							if (tree_node==null)
								by.Tag = null;
							else
							{
								by.Tag = tree_node.Parent!=null?tree_node._f3277_(attrib.name):tree_node;
								if (by.Tag==null)	// not found (Startup.bpl)
									by.Tag = tree_node;
							}
						}
						dataGridViewFrames.Rows.Add(row);
						if (is_light_grey)
							id.ReadOnly = true;
						if (found_row!=null)
							dataGridViewFrames.CurrentCell = found_row.Cells[1];
					}
				}
			}
			// After the circuit the walk continues with tree_node, stopping when it is null; for
			// tree nodes it goes up one parent per call and ends at the root.
			if (circuit!=null)
			{
				if (tree_node==null)
					return;
				_f1e72_(null, tree_node, _f1e76_, added_attribs);
			}
			else if (tree_node.Parent!=null)
				_f1e72_(null, tree_node.Parent, _f1e76_, added_attribs);
		}
	
		/// <summary>
		/// Draws a white page with a black border inside the panel shrunk by 1 pixel. With _f2600_
		/// set, the height loses a quarter of the width, e.g. 200x200 becomes 200x150, shifted down
		/// by 25. Otherwise the width loses a quarter of the height and the rectangle shifts
		/// sideways.
		/// </summary>
		private void _f1e74_(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = _f1eda_.ClientRectangle;
			r.Inflate(-1, -1);
			if (circ.PageFormat._f2600_)
			{
				r.Height -= r.Width/4;
				r.Offset(0, (r.Width-r.Height)/2);
			}
			else
			{
				r.Width -= r.Height/4;
				r.Offset((r.Height-r.Width)/2, 0);
			}
			g.FillRectangle(Brushes.White, r);
			g.DrawRectangle(Pens.Black, r);
		}
		/// <summary>
		/// Only invalidates the panel; the drawing itself happens in _f1e74_.
		/// </summary>
		private void _f1e75_()
		{
			_f1eda_.Invalidate();
		}
	}
}
