/*
 * A dialog for editing how one component's switching elements table is drawn: font, text color,
 * table color, anchor, scale and rotation. It also lists the matching switching contacts found on
 * circuit pages. UpdateControls copies the component's stored settings into the public fields and
 * controls. The font and color handlers change only those fields and redraw a preview from a
 * cloned component. ButtonApply_Click writes the fields and the parsed text boxes back under
 * circ.Lock, between an undo snapshot and an undo step. The shared m_lock flag stops table
 * refills, control reloads and selection handling while a modal dialog is open or the grid is
 * being rebuilt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// Properties dialog of the switching elements table of a component.
	/// </summary>
	public class SwitchingElementsTableProps : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pending edit state: UpdateControls fills these fields from the component, the preview
		/// reads them, and they reach the component only in ButtonApply_Click.
		/// </summary>
		public string font_name = "Arial";
		public double font_size = 10.0;
		/// <summary>
		/// font_color is set from colorDialog, while stamp_color is set from the colorComboTable
		/// callback ColorChanged.
		/// </summary>
		public Color font_color = Color.Black;
		public Color stamp_color = Color.Black;

		/// <summary>
		/// Loaded in UpdateControls, but ButtonApply_Click parses the text boxes directly rather
		/// than reading these fields.
		/// </summary>
		public double scale_x = 1d, scale_y = 1d;
		public FontStyle font_style;

		/// <summary>
		/// A true value corresponds to radioRight or radioBottom being checked, and false to
		/// radioLeft or radioTop.
		/// </summary>
		public bool anchor_hcenter = false;
		public bool anchor_vcenter = false;
		public double rotation = 0.0;

		/// <summary>
		/// Every handler looks the component up again by this id through circ._f3e2_ and closes the
		/// dialog when the lookup returns null.
		/// </summary>
		private long m_target_id;
		private ApplicationWindow m_wndParent;
		GalriVia.FTCircuit circ;
		private GalriVia.FTProject prj;
		/// <summary>
		/// While true, FillContactsTable, grid selection handling and the Activated refresh all do
		/// nothing.
		/// </summary>
		private bool m_lock;

		private GalriVia.FTCircuit m_highlight_circ;
		private long m_highlight_comp_id;
		private long m_highlight_line_id;
		/// <summary>
		/// Ticks left in the highlight animation; 10 ticks at the 100 ms interval set in the
		/// constructor.
		/// </summary>
		private int m_highlight_count = 10;
		private System.Windows.Forms.Timer m_highlight_timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Tab pages removed from tabControl; they no longer belong to the control tree, so
		/// FormClosed disposes them.
		/// </summary>
		private List<TabPage> m_hidden_pages = new List<TabPage>();

		/// <summary>
		/// Fixed en-US format with '.' as the decimal separator, used both to format the text boxes
		/// and to parse them back.
		/// </summary>
		public static NumberFormatInfo nfi = new CultureInfo( "en-US", false ).NumberFormat;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Button buttonHelp;
		public System.Windows.Forms.Button ButtonApply;
		public System.Windows.Forms.Button ButtonCancel;
		public System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPagePrintOptions;
		private System.Windows.Forms.GroupBox groupBoxSwitchingTable;
		private LineCtrls.ColorPicker colorComboTable;
		private System.Windows.Forms.Label labelColor;
		private System.Windows.Forms.PictureBox PreviewBox;
		private System.Windows.Forms.Button buttonColor;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.TabPage tabPageDrawingProperties;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.GroupBox groupBoxAnchor;
		private System.Windows.Forms.GroupBox groupBoxVertical;
		private System.Windows.Forms.RadioButton radioTop;
		private System.Windows.Forms.RadioButton radioBottom;
		private System.Windows.Forms.GroupBox groupBoxHorizontal;
		private System.Windows.Forms.RadioButton radioRight;
		private System.Windows.Forms.RadioButton radioLeft;
		private System.Windows.Forms.GroupBox groupBoxScale;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.TextBox textScaleX;
		private System.Windows.Forms.TextBox textScaleY;
		private System.Windows.Forms.Label labelDegrees;
		private System.Windows.Forms.Label labelRotation;
		private System.Windows.Forms.TextBox textRotation;
		private System.Windows.Forms.TabPage tabPageAppearance;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.TabPage tabPageElectricContacts;
		private System.Windows.Forms.DataGridView dgvSwitchingElectricContacts;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnElectricContact;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCurrentPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn Circuit;
		private System.Windows.Forms.DataGridViewButtonColumn ColumnFindTarget;

		public long target_id {
			get { return m_target_id; }
		}

		#region InitialEvents
		/// <summary>
		/// Registers the dialog in the parent's OpenDialogs, and FormClosed removes it. prj may be
		/// null, which FillContactsTable and ButtonApply_Click check.
		/// </summary>
		public SwitchingElementsTableProps( ApplicationWindow parent_wnd, GalriVia.FTCircuit ref_circ, long id ) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			SharedResources.TranslateControls( this );
			// The replaced help button is routed to HelpButtonClicked, which cancels the default
			// handling.
			SharedResources.ReplaceHelpButton( this, buttonHelp, new CancelEventHandler( HelpButtonClicked ) );
			SharedResources.TransProg( this.dgvSwitchingElectricContacts.Columns );
			//
			m_wndParent = parent_wnd;
			circ = ref_circ;
			prj = m_wndParent.FindOwningProject( circ );

			m_wndParent.OpenDialogs.Add( this );
			m_target_id = id;

			m_highlight_timer.Tick += new EventHandler( HighlightTimer_Tick );
			m_highlight_timer.Interval = 100;
		}
		#endregion

		/// <summary>
		/// Rebuilds the contacts grid with one row per switching component that has the same
		/// designation as the owner of the target component's connector.
		/// </summary>
		private void FillContactsTable( GalriVia.FTComponent c )
		{
			if ( m_lock ) return;
			try
			{
				Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit> switch_comps;
				// Uses the project-wide list when the project tree accepts circ; otherwise it
				// scans circ's own components while locking circ.
				if ( prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_( circ ) )
					switch_comps = prj.ProjectTree.GetSwitchComps();
				else
				{
					switch_comps = new Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit>();
					lock ( circ )
					{
						foreach ( GalriVia.FTComponent comp in circ.Components )
							if ( comp._f2ac6_ != null && comp._f2ac6_._f2a0f_ )
								switch_comps.Add( comp, circ );
					}
				}
				// An empty source clears the grid and returns before m_lock is set.
				if ( switch_comps == null || switch_comps.Keys.Count < 1 )
				{
					dgvSwitchingElectricContacts.Rows.Clear();
					return;
				}
				// Rows.Clear and AddRange raise SelectionChanged, which this flag turns into
				// no-ops.
				m_lock = true;
				dgvSwitchingElectricContacts.SuspendLayout();
				dgvSwitchingElectricContacts.Rows.Clear();

				// Maps each row to its selected state; every row gets false, so the grid starts
				// with nothing selected.
				Dictionary<DataGridViewRow, bool> rows = new Dictionary<DataGridViewRow, bool>( switch_comps.Keys.Count );
				try
				{
					// Rows are only built when the target is owned by a connector whose component
					// has both _f2acf_ and _f2acf_._f2a80_ set.
					object target = c.OwnerObject;
					if ( target is GalriVia.FTConnector )
					{
						GalriVia.FTComponent owner = ( (GalriVia.FTConnector)target ).component;
						if ( owner._f2acf_ != null && owner._f2acf_._f2a80_ != null )
						{
							string designation = owner.designation;
							foreach ( GalriVia.FTComponent m in switch_comps.Keys )
							{
								if ( m.designation != designation ) continue;
								GalriVia.FTCircuit page = switch_comps[ m ];
								if ( page == null ) continue;

								DataGridViewTextBoxCell cell_contact = new DataGridViewTextBoxCell();
								cell_contact.Value = m.designation;
								cell_contact.Tag = m.ID;

								DataGridViewTextBoxCell cell_path = new DataGridViewTextBoxCell();
								// Only a tab-split into exactly two parts fills the path column:
								// "A\tB" shows "A", while "A" or "A\tB\tC" leaves the cell empty.
								string[] parts = m._f56a_.Split( new char[] { '\t' } );
								if ( parts.Length == 2 ) cell_path.Value = parts[ 0 ];
								cell_path.Tag = m.ID;

								DataGridViewTextBoxCell cell_page = new DataGridViewTextBoxCell();
								cell_page.Value = page.description;
								// CellClick and SelectionChanged read the page from Cells[2].Tag
								// and the id from Cells[0].Tag as a long.
								cell_page.Tag = page;

								DataGridViewRow row = new DataGridViewRow();
								DataGridViewButtonCell cell_button = new DataGridViewButtonCell();
								cell_button.Value = SharedResources.TransProg( "~ButtonOpenTargetPage" );
								cell_button.Tag = m.ID;
								row.Tag = m.ID;
								row.Cells.Add( cell_contact );
								row.Cells.Add( cell_path );
								row.Cells.Add( cell_page );
								row.Cells.Add( cell_button );
								rows.Add( row, false );
							}
						}
					}
				}
				catch
				{
				}
				// Rows built before an exception in the inner try are still added.
				DataGridViewRow[] new_rows = new DataGridViewRow[ rows.Keys.Count ];
				rows.Keys.CopyTo( new_rows, 0 );
				dgvSwitchingElectricContacts.Rows.AddRange( new_rows );
				// The lookup by row works because Clear ran first, so the grid holds only the rows
				// from the dictionary.
				foreach ( DataGridViewRow row in dgvSwitchingElectricContacts.Rows )
					row.Selected = rows[ row ];
				dgvSwitchingElectricContacts.ResumeLayout();
			}
			catch
			{
			}
			m_lock = false;
		}

		/// <summary>
		/// Reloads every control from the stored component while circ is locked. The preview is
		/// drawn only after the circuit is unlocked.
		/// </summary>
		public void UpdateControls()
		{
			GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
			if ( comp == null )
			{
				Close();
				return;
			}
			circ.Lock();
			this.SuspendLayout();
			FillContactsTable( comp );

			font_name = comp.GraphProps.text_box.SwitchingElementsTable.font_name;
			font_size = comp.GraphProps.text_box.SwitchingElementsTable._fadd_;
			font_style = comp.GraphProps.text_box.SwitchingElementsTable._fade_;
			font_color = comp.GraphProps.text_box.SwitchingElementsTable._fadf_;
			stamp_color = comp.GraphProps.text_box.SwitchingElementsTable._fae0_;

			// Seeds the font dialog so that it opens on the current settings.
			fontDialog.Font = SharedResources._f25ba_( null, font_name, font_size, font_style );
			colorDialog.Color = font_color;
			colorComboTable.color = stamp_color;
			colorComboTable.ColorCallBack = new LineCtrls.ColorCallBackDelegate( ColorChanged );

			anchor_hcenter = comp.GraphProps.text_box.SwitchingElementsTable._f517_;
			anchor_vcenter = comp.GraphProps.text_box.SwitchingElementsTable._f518_;
			scale_x = comp.GraphProps._f0_;
			scale_y = comp.GraphProps._f1_;
			rotation = comp.GraphProps.rotation;

			radioLeft.Checked = !anchor_hcenter;
			radioRight.Checked = anchor_hcenter;
			radioTop.Checked = !anchor_vcenter;
			radioBottom.Checked = anchor_vcenter;

			// Formats with G under nfi, so 1.5 shows as "1.5" whatever the user's culture.
			textScaleX.Text = string.Format( nfi, "{0:G}", scale_x );
			textScaleY.Text = string.Format( nfi, "{0:G}", scale_y );
			textRotation.Text = string.Format( nfi, "{0:G}", rotation );

			this.ResumeLayout( false );
			this.PerformLayout();
			circ.Unlock();
			UpdatePreview( comp );
		}

		/// <summary>
		/// Callback from the color picker; it changes only the pending table color and the preview.
		/// </summary>
		public void ColorChanged( Color color )
		{
			GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
			if ( comp == null )
			{
				Close();
				return;
			}
			stamp_color = color;
			UpdatePreview( comp );
		}

		/// <summary>
		/// Draws a clone of the component into a new bitmap. The clone carries the pending font
		/// settings and has origin 0,0, rotation 0 and scale 1, so the preview ignores the
		/// component's placement.
		/// </summary>
		private void UpdatePreview( GalriVia.FTComponent comp )
		{
			using ( PreviewBox.CreateGraphics() )
			{
				Bitmap bmp = null;
				try
				{
					bmp = (Bitmap)PreviewBox.Image;
					// The image is detached before it is disposed, so the PictureBox never paints
					// a disposed bitmap. On failure it is left without an image.
					PreviewBox.Image = null;
					if ( bmp != null ) bmp.Dispose();
					bmp = new Bitmap( PreviewBox.ClientRectangle.Width, PreviewBox.ClientRectangle.Height );
					using ( Graphics g = Graphics.FromImage( bmp ) )
					{
						g.Clear( Color.FromKnownColor( KnownColor.Window ) );
						GalriVia.FTCircuit preview_circ = new GalriVia.FTCircuit( m_wndParent._f808_ );
						GalriVia.FTComponent clone = comp.Clone( true, true, true );
						GalriVia.FTCircuit._cff_ table = clone.GraphProps.text_box.SwitchingElementsTable;
						table.font_name = font_name;
						table._fadd_ = font_size;
						table._fade_ = font_style;
						table._fadf_ = font_color;
						table._fae0_ = stamp_color;
						clone.GraphProps.origin = new GalriVia.PointD( 0d, 0d );
						clone.GraphProps.rotation = 0d;
						clone.GraphProps._f0_ = clone.GraphProps._f1_ = 1d;
						preview_circ.Components.Add( clone );
						bool changed;
						// The clone is passed through _f222f_ with the real circ and prj before
						// _f21dd_ draws it.
						preview_circ.Components = GalriVia.FTCircuit._f222f_( preview_circ.Components, circ, prj, out changed, null, null, m_wndParent.SharedSettings._f1193_, null );
						preview_circ._f21dd_( g, -1L, new GalriVia.SizeD( 0d, 0d ), 1d, false, true, (BackgroundWorker)null );
					}
					PreviewBox.Image = bmp;
				}
				catch
				{
					// On failure the new bitmap is disposed unless it has already been assigned to
					// the PictureBox.
					if ( bmp != null && PreviewBox.Image != bmp ) bmp.Dispose();
				}
			}
		}

		/// <summary>
		/// Activation also happens when a modal font or color dialog closes. Because m_lock is set
		/// at that point, UpdateControls is skipped and the pending choices are not overwritten
		/// with stored values.
		/// </summary>
		private void SwitchingElementsTableProps_Activated( object sender, EventArgs e )
		{
			try
			{
				GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
				if ( comp == null )
				{
					Close();
					return;
				}
				SharedResources.TranslateControls( this );
				if ( !m_lock ) UpdateControls();
				circ._f3fb_();
				comp.SelectObject();
				m_wndParent.InvalidateAllViews( circ, true );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Applies first, so OK stores the same values that Apply would.
		/// </summary>
		private void ButtonOK_Click( object sender, EventArgs e )
		{
			ButtonApply_Click( sender, e );
			m_wndParent.Activate();
			Close();
		}

		/// <summary>
		/// Takes an undo snapshot, writes the font and color fields unconditionally, then parses
		/// the text fields. A comma is turned into a point, so "1,5" becomes 1.5.
		/// </summary>
		private void ButtonApply_Click( object sender, EventArgs e )
		{
			GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
			if ( comp == null )
			{
				Close();
				return;
			}
			circ.Lock();
			circ.SetChangedFlag();
			circ.TakeUndoSnapshot( true );
			comp.changed = true;

			comp.GraphProps.text_box.SwitchingElementsTable.font_name = font_name;
			comp.GraphProps.text_box.SwitchingElementsTable._fade_ = font_style;
			comp.GraphProps.text_box.SwitchingElementsTable._fadd_ = font_size;
			comp.GraphProps.text_box.SwitchingElementsTable._fadf_ = font_color;
			comp.GraphProps.text_box.SwitchingElementsTable._fae0_ = stamp_color;
			try
			{
				comp.GraphProps.text_box.SwitchingElementsTable._f517_ = radioRight.Checked;
				comp.GraphProps.text_box.SwitchingElementsTable._f518_ = radioBottom.Checked;
				// A failed parse leaves the remaining values unchanged. For example, a bad scale x
				// skips scale y and rotation, but the anchors are already written.
				comp.GraphProps._f0_ = double.Parse( textScaleX.Text.Replace( ',', '.' ), nfi );
				comp.GraphProps._f1_ = double.Parse( textScaleY.Text.Replace( ',', '.' ), nfi );
				comp.GraphProps.rotation = double.Parse( textRotation.Text.Replace( ',', '.' ), nfi );
			}
			catch
			{
			}
			if ( prj != null ) prj.SetChangedFlag( circ );
			circ.AddUndoStep( "~ActionEditComponentProperties", true );
			circ._f21c5_();
			circ.Unlock();
			circ._f208a_();
			// Reloads the controls so that they show what was actually stored.
			UpdateControls();
		}

		/// <summary>
		/// Pending edits held in the fields are dropped, because nothing is written back.
		/// </summary>
		private void ButtonCancel_Click( object sender, EventArgs e )
		{
			m_wndParent.Activate();
			Close();
		}

		/// <summary>
		/// m_lock is raised while the modal font dialog is open and lowered after it returns.
		/// </summary>
		private void buttonFont_Click( object sender, EventArgs e )
		{
			m_lock = true;
			try
			{
				GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
				if ( comp == null )
				{
					Close();
					return;
				}
				DialogResult result = fontDialog.ShowDialog( this );
				if ( result == DialogResult.OK )
				{
					font_name = fontDialog.Font.Name;
					// Font.Size is a float widened to the double field.
					font_size = fontDialog.Font.Size;
					font_style = fontDialog.Font.Style;
					UpdatePreview( comp );
				}
			}
			catch
			{
			}
			m_lock = false;
		}

		private void buttonColor_Click( object sender, EventArgs e )
		{
			m_lock = true;
			try
			{
				GalriVia.FTComponent comp = circ._f3e2_( m_target_id );
				if ( comp == null )
				{
					Close();
					return;
				}
				if ( colorDialog.ShowDialog( this ) == DialogResult.OK )
				{
					font_color = colorDialog.Color;
					UpdatePreview( comp );
				}
			}
			catch
			{
			}
			m_lock = false;
		}

		/// <summary>
		/// Unregisters the dialog and calls _f2149_ on circ. Pages still in tabControl are dropped
		/// from the list, and only pages that were actually removed are disposed here.
		/// </summary>
		private void SwitchingElementsTableProps_FormClosed( object sender, FormClosedEventArgs e )
		{
			m_wndParent.OpenDialogs.Remove( this );
			circ._f2149_();
			foreach ( TabPage page in tabControl.TabPages )
				if ( m_hidden_pages.Contains( page ) ) m_hidden_pages.Remove( page );
			foreach ( TabPage page in m_hidden_pages )
				page.Dispose();
		}

		private void buttonHelp_Click( object sender, EventArgs e )
		{
			SharedResources.OpenHelp( this, "dialog-switching-elements-table" );
		}

		private void HelpButtonClicked( object sender, CancelEventArgs e )
		{
			e.Cancel = true;
			buttonHelp_Click( sender, new EventArgs() );
		}

		/// <summary>
		/// Installed as the color picker's activate callback in Load, so the picker can raise and
		/// lower m_lock itself.
		/// </summary>
		public void LockUpdates( bool do_lock )
		{
			m_lock = do_lock;
		}

		/// <summary>
		/// Removes the page at most once and remembers it for disposal.
		/// </summary>
		private void HideTabPage( TabPage page )
		{
			if ( tabControl.TabPages.Contains( page ) )
			{
				tabControl.TabPages.Remove( page );
				if ( !m_hidden_pages.Contains( page ) ) m_hidden_pages.Add( page );
			}
		}

		private void SwitchingElementsTableProps_Load( object sender, EventArgs e )
		{
			colorComboTable.ActivateCallBack = new LineCtrls.ActivateCallBackDelegate( LockUpdates );
			HideTabPage( tabPageAppearance );
		}

		/// <summary>
		/// Resets only the controls; the component changes on Apply or OK.
		/// </summary>
		private void buttonReset_Click( object sender, EventArgs e )
		{
			textScaleX.Text = "1";
			textScaleY.Text = "1";
			textRotation.Text = "0";
			radioLeft.Checked = true;
			radioTop.Checked = true;
		}

		/// <summary>
		/// The tick is skipped while the page is changed or locked, and a skipped tick does not use
		/// up the count.
		/// </summary>
		public void HighlightTimer_Tick( object state, EventArgs myEventArgs )
		{
			try
			{
				if ( m_highlight_circ != null && !m_highlight_circ.Changed && !m_highlight_circ.IsLocked )
				{
					GalriVia.FTComponent comp = m_highlight_circ._f3e2_( m_highlight_comp_id );
					GalriVia.FTLine line = m_highlight_circ._f3f4_( m_highlight_line_id );
					// Post-decrement: starting at 10, the ticks see 10 through 0, so the component
					// is highlighted 11 times and the timer stops on the tick that sees 0.
					if ( m_highlight_count-- <= 0 )
					{
						m_highlight_timer.Stop();
						m_highlight_circ = null;
						m_highlight_comp_id = 0L;
					}
					if ( comp != null ) comp.GraphProps._f2663_( GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted );
					if ( line != null ) line.GraphProps._f2663_( GalriVia.FTLine._c124_._f2657_.AnimatedHighlighted );
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Acts only on the button cell of a row built by FillContactsTable. Header clicks give
		/// negative indexes and are ignored.
		/// </summary>
		private void dgvSwitchingElectricContacts_CellClick( object sender, DataGridViewCellEventArgs e )
		{
			try
			{
				int row_index = e.RowIndex;
				int col_index = e.ColumnIndex;
				if ( row_index < 0 || col_index < 0 ) return;
				DataGridViewRow row = dgvSwitchingElectricContacts.Rows[ row_index ];
				if ( row.Tag != null && !row.IsNewRow && row.Cells[ col_index ] is DataGridViewButtonCell )
				{
					DataGridViewCell cell = row.Cells[ 0 ];
					if ( cell.Tag != null && cell.Tag is long )
					{
						GalriVia.FTCircuit page = (GalriVia.FTCircuit)row.Cells[ 2 ].Tag;
						if ( page != null )
						{
							try
							{
								long id = (long)cell.Tag;
								GalriVia.FTComponent comp = page._f3e2_( id );
								if ( comp != null && comp.objectType == GalriVia.FTObject.ObjectType.Component )
								{
									// Clears the page's component graphics with _f2666_, applies
									// pending edits, hands the page to _f554_, and then starts the
									// highlight if the contact is visible.
									page.Lock();
									foreach ( GalriVia.FTComponent other in page.Components )
										other.GraphProps._f2666_();
									m_wndParent.InvalidateAllViews( page, false );
									ButtonApply_Click( sender, e );
									m_wndParent._f554_( page );
									if ( comp.GraphProps.visible )
									{
										comp.GraphProps._f2663_( GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted );
										m_highlight_circ = page;
										m_highlight_comp_id = comp.ID;
										// Resets the countdown, so a new click restarts the
										// animation on the new page.
										m_highlight_count = 10;
										m_highlight_timer.Start();
									}
									page.SetChangedFlag();
									page.Unlock();
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Collects the distinct pages and components of the selected rows, then selects the
		/// components.
		/// </summary>
		private void dgvSwitchingElectricContacts_SelectionChanged( object sender, EventArgs e )
		{
			if ( m_lock ) return;
			try
			{
				List<GalriVia.FTCircuit> pages = new List<GalriVia.FTCircuit>();
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
				foreach ( DataGridViewRow row in dgvSwitchingElectricContacts.SelectedRows )
				{
					if ( row.Tag == null || row.IsNewRow ) continue;
					DataGridViewCell cell = row.Cells[ 0 ];
					if ( cell.Tag != null && cell.Tag is long )
					{
						GalriVia.FTCircuit page = (GalriVia.FTCircuit)row.Cells[ 2 ].Tag;
						if ( page != null )
						{
							if ( !pages.Contains( page ) ) pages.Add( page );
							try
							{
								long id = (long)cell.Tag;
								GalriVia.FTComponent comp = page._f3e2_( id );
								// A contact not found on its page is skipped.
								if ( comp != null && !comps.Contains( comp ) ) comps.Add( comp );
							}
							catch
							{
							}
						}
					}
				}
				// Every page is cleared before any component is selected, so two rows on one page
				// cannot undo each other's selection.
				foreach ( GalriVia.FTCircuit page in pages )
				{
					page.Lock();
					page._f3fb_();
					foreach ( GalriVia.FTComponent comp in page.Components )
						comp.GraphProps._f2666_();
				}
				foreach ( GalriVia.FTComponent comp in comps )
					comp.SelectObject();
				foreach ( GalriVia.FTCircuit page in pages )
				{
					page.Unlock();
					page.SetChangedFlag();
					m_wndParent.InvalidateAllViews( page, false );
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Text values beginning with ~ are passed through
		/// SharedResources.TranslateControls in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SwitchingElementsTableProps ) );
			this.buttonHelp = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageElectricContacts = new System.Windows.Forms.TabPage();
			this.dgvSwitchingElectricContacts = new System.Windows.Forms.DataGridView();
			this.ColumnElectricContact = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrentPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Circuit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnFindTarget = new System.Windows.Forms.DataGridViewButtonColumn();
			this.tabPagePrintOptions = new System.Windows.Forms.TabPage();
			this.groupBoxSwitchingTable = new System.Windows.Forms.GroupBox();
			this.colorComboTable = new LineCtrls.ColorPicker();
			this.labelColor = new System.Windows.Forms.Label();
			this.PreviewBox = new System.Windows.Forms.PictureBox();
			this.buttonColor = new System.Windows.Forms.Button();
			this.buttonFont = new System.Windows.Forms.Button();
			this.tabPageDrawingProperties = new System.Windows.Forms.TabPage();
			this.buttonReset = new System.Windows.Forms.Button();
			this.groupBoxAnchor = new System.Windows.Forms.GroupBox();
			this.groupBoxVertical = new System.Windows.Forms.GroupBox();
			this.radioTop = new System.Windows.Forms.RadioButton();
			this.radioBottom = new System.Windows.Forms.RadioButton();
			this.groupBoxHorizontal = new System.Windows.Forms.GroupBox();
			this.radioRight = new System.Windows.Forms.RadioButton();
			this.radioLeft = new System.Windows.Forms.RadioButton();
			this.groupBoxScale = new System.Windows.Forms.GroupBox();
			this.labelY = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.textScaleX = new System.Windows.Forms.TextBox();
			this.textScaleY = new System.Windows.Forms.TextBox();
			this.labelDegrees = new System.Windows.Forms.Label();
			this.labelRotation = new System.Windows.Forms.Label();
			this.textRotation = new System.Windows.Forms.TextBox();
			this.tabPageAppearance = new System.Windows.Forms.TabPage();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.tabControl.SuspendLayout();
			this.tabPageElectricContacts.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.dgvSwitchingElectricContacts ) ).BeginInit();
			this.tabPagePrintOptions.SuspendLayout();
			this.groupBoxSwitchingTable.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.PreviewBox ) ).BeginInit();
			this.tabPageDrawingProperties.SuspendLayout();
			this.groupBoxAnchor.SuspendLayout();
			this.groupBoxVertical.SuspendLayout();
			this.groupBoxHorizontal.SuspendLayout();
			this.groupBoxScale.SuspendLayout();
			this.SuspendLayout();
			//
			// buttonHelp
			//
			this.buttonHelp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonHelp.Location = new System.Drawing.Point( 352, 310 );
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size( 75, 23 );
			this.buttonHelp.TabIndex = 21;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler( this.buttonHelp_Click );
			//
			// ButtonApply
			//
			this.ButtonApply.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point( 256, 310 );
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size( 90, 23 );
			this.ButtonApply.TabIndex = 20;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler( this.ButtonApply_Click );
			//
			// ButtonCancel
			//
			this.ButtonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point( 175, 310 );
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.ButtonCancel.TabIndex = 19;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler( this.ButtonCancel_Click );
			//
			// ButtonOK
			//
			this.ButtonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point( 94, 310 );
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size( 75, 23 );
			this.ButtonOK.TabIndex = 18;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler( this.ButtonOK_Click );
			//
			// tabControl
			//
			this.tabControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tabControl.Controls.Add( this.tabPageElectricContacts );
			this.tabControl.Controls.Add( this.tabPagePrintOptions );
			this.tabControl.Controls.Add( this.tabPageDrawingProperties );
			this.tabControl.Controls.Add( this.tabPageAppearance );
			this.tabControl.Location = new System.Drawing.Point( 12, 12 );
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size( 415, 286 );
			this.tabControl.TabIndex = 0;
			//
			// tabPageElectricContacts
			//
			this.tabPageElectricContacts.Controls.Add( this.dgvSwitchingElectricContacts );
			this.tabPageElectricContacts.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageElectricContacts.Name = "tabPageElectricContacts";
			this.tabPageElectricContacts.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPageElectricContacts.Size = new System.Drawing.Size( 407, 260 );
			this.tabPageElectricContacts.TabIndex = 5;
			this.tabPageElectricContacts.Text = "~TabPageElectricContacts";
			this.tabPageElectricContacts.UseVisualStyleBackColor = true;
			//
			// dgvSwitchingElectricContacts
			//
			this.dgvSwitchingElectricContacts.AllowUserToAddRows = false;
			this.dgvSwitchingElectricContacts.AllowUserToDeleteRows = false;
			this.dgvSwitchingElectricContacts.AllowUserToResizeRows = false;
			this.dgvSwitchingElectricContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSwitchingElectricContacts.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvSwitchingElectricContacts.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvSwitchingElectricContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvSwitchingElectricContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSwitchingElectricContacts.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
				this.ColumnElectricContact,
				this.ColumnCurrentPath,
				this.Circuit,
				this.ColumnFindTarget} );
			this.dgvSwitchingElectricContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvSwitchingElectricContacts.Location = new System.Drawing.Point( 3, 3 );
			this.dgvSwitchingElectricContacts.Name = "dgvSwitchingElectricContacts";
			this.dgvSwitchingElectricContacts.RowHeadersVisible = false;
			this.dgvSwitchingElectricContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSwitchingElectricContacts.Size = new System.Drawing.Size( 401, 254 );
			this.dgvSwitchingElectricContacts.TabIndex = 0;
			this.dgvSwitchingElectricContacts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.dgvSwitchingElectricContacts_CellClick );
			this.dgvSwitchingElectricContacts.SelectionChanged += new System.EventHandler( this.dgvSwitchingElectricContacts_SelectionChanged );
			//
			// ColumnElectricContact
			//
			this.ColumnElectricContact.HeaderText = "~ColumnHeaderElectricContact";
			this.ColumnElectricContact.Name = "ColumnElectricContact";
			this.ColumnElectricContact.ReadOnly = true;
			//
			// ColumnCurrentPath
			//
			this.ColumnCurrentPath.HeaderText = "~ElectricCurrentPath";
			this.ColumnCurrentPath.Name = "ColumnCurrentPath";
			this.ColumnCurrentPath.ReadOnly = true;
			//
			// Circuit
			//
			this.Circuit.HeaderText = "~MenuItemCircuitPage";
			this.Circuit.Name = "Circuit";
			this.Circuit.ReadOnly = true;
			//
			// ColumnFindTarget
			//
			this.ColumnFindTarget.HeaderText = "~ButtonFindTarget";
			this.ColumnFindTarget.Name = "ColumnFindTarget";
			//
			// tabPagePrintOptions
			//
			this.tabPagePrintOptions.Controls.Add( this.groupBoxSwitchingTable );
			this.tabPagePrintOptions.Controls.Add( this.PreviewBox );
			this.tabPagePrintOptions.Controls.Add( this.buttonColor );
			this.tabPagePrintOptions.Controls.Add( this.buttonFont );
			this.tabPagePrintOptions.Location = new System.Drawing.Point( 4, 22 );
			this.tabPagePrintOptions.Name = "tabPagePrintOptions";
			this.tabPagePrintOptions.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPagePrintOptions.Size = new System.Drawing.Size( 407, 260 );
			this.tabPagePrintOptions.TabIndex = 2;
			this.tabPagePrintOptions.Text = "~TabPrintOptions";
			this.tabPagePrintOptions.UseVisualStyleBackColor = true;
			//
			// groupBoxSwitchingTable
			//
			this.groupBoxSwitchingTable.Controls.Add( this.colorComboTable );
			this.groupBoxSwitchingTable.Controls.Add( this.labelColor );
			this.groupBoxSwitchingTable.Location = new System.Drawing.Point( 6, 210 );
			this.groupBoxSwitchingTable.Name = "groupBoxSwitchingTable";
			this.groupBoxSwitchingTable.Size = new System.Drawing.Size( 395, 44 );
			this.groupBoxSwitchingTable.TabIndex = 2;
			this.groupBoxSwitchingTable.TabStop = false;
			this.groupBoxSwitchingTable.Text = "~LabelSwitchingTable";
			//
			// colorComboTable
			//
			this.colorComboTable.color = System.Drawing.Color.Black;
			this.colorComboTable.Location = new System.Drawing.Point( 100, 17 );
			this.colorComboTable.Name = "colorComboTable";
			this.colorComboTable.Size = new System.Drawing.Size( 128, 21 );
			this.colorComboTable.TabIndex = 1;
			//
			// labelColor
			//
			this.labelColor.AutoSize = true;
			this.labelColor.Location = new System.Drawing.Point( 6, 22 );
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new System.Drawing.Size( 64, 13 );
			this.labelColor.TabIndex = 0;
			this.labelColor.Text = "~LabelColor";
			//
			// PreviewBox
			//
			this.PreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PreviewBox.Location = new System.Drawing.Point( 6, 44 );
			this.PreviewBox.Name = "PreviewBox";
			this.PreviewBox.Size = new System.Drawing.Size( 395, 160 );
			this.PreviewBox.TabIndex = 17;
			this.PreviewBox.TabStop = false;
			//
			// buttonColor
			//
			this.buttonColor.Location = new System.Drawing.Point( 123, 15 );
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new System.Drawing.Size( 111, 23 );
			this.buttonColor.TabIndex = 1;
			this.buttonColor.Text = "~ButtonColor";
			this.buttonColor.UseVisualStyleBackColor = true;
			this.buttonColor.Click += new System.EventHandler( this.buttonColor_Click );
			//
			// buttonFont
			//
			this.buttonFont.Location = new System.Drawing.Point( 6, 15 );
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size( 111, 23 );
			this.buttonFont.TabIndex = 0;
			this.buttonFont.Text = "~ButtonFont";
			this.buttonFont.UseVisualStyleBackColor = true;
			this.buttonFont.Click += new System.EventHandler( this.buttonFont_Click );
			//
			// tabPageDrawingProperties
			//
			this.tabPageDrawingProperties.Controls.Add( this.buttonReset );
			this.tabPageDrawingProperties.Controls.Add( this.groupBoxAnchor );
			this.tabPageDrawingProperties.Controls.Add( this.groupBoxScale );
			this.tabPageDrawingProperties.Controls.Add( this.labelDegrees );
			this.tabPageDrawingProperties.Controls.Add( this.labelRotation );
			this.tabPageDrawingProperties.Controls.Add( this.textRotation );
			this.tabPageDrawingProperties.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageDrawingProperties.Name = "tabPageDrawingProperties";
			this.tabPageDrawingProperties.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPageDrawingProperties.Size = new System.Drawing.Size( 407, 260 );
			this.tabPageDrawingProperties.TabIndex = 3;
			this.tabPageDrawingProperties.Text = "~TabDrawingProperties";
			this.tabPageDrawingProperties.UseVisualStyleBackColor = true;
			//
			// buttonReset
			//
			this.buttonReset.Location = new System.Drawing.Point( 283, 231 );
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size( 118, 23 );
			this.buttonReset.TabIndex = 15;
			this.buttonReset.Text = "~ButtonReset";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler( this.buttonReset_Click );
			//
			// groupBoxAnchor
			//
			this.groupBoxAnchor.Controls.Add( this.groupBoxVertical );
			this.groupBoxAnchor.Controls.Add( this.groupBoxHorizontal );
			this.groupBoxAnchor.Location = new System.Drawing.Point( 6, 6 );
			this.groupBoxAnchor.Name = "groupBoxAnchor";
			this.groupBoxAnchor.Size = new System.Drawing.Size( 324, 102 );
			this.groupBoxAnchor.TabIndex = 0;
			this.groupBoxAnchor.TabStop = false;
			this.groupBoxAnchor.Text = "~LabelAnchorPosition";
			//
			// groupBoxVertical
			//
			this.groupBoxVertical.Controls.Add( this.radioTop );
			this.groupBoxVertical.Controls.Add( this.radioBottom );
			this.groupBoxVertical.Location = new System.Drawing.Point( 168, 19 );
			this.groupBoxVertical.Name = "groupBoxVertical";
			this.groupBoxVertical.Size = new System.Drawing.Size( 150, 74 );
			this.groupBoxVertical.TabIndex = 1;
			this.groupBoxVertical.TabStop = false;
			this.groupBoxVertical.Text = "~VerticalAlignment";
			//
			// radioTop
			//
			this.radioTop.AutoSize = true;
			this.radioTop.Location = new System.Drawing.Point( 6, 19 );
			this.radioTop.Name = "radioTop";
			this.radioTop.Size = new System.Drawing.Size( 97, 17 );
			this.radioTop.TabIndex = 0;
			this.radioTop.TabStop = true;
			this.radioTop.Text = "~TopAlignment";
			this.radioTop.UseVisualStyleBackColor = true;
			//
			// radioBottom
			//
			this.radioBottom.AutoSize = true;
			this.radioBottom.Location = new System.Drawing.Point( 6, 43 );
			this.radioBottom.Name = "radioBottom";
			this.radioBottom.Size = new System.Drawing.Size( 111, 17 );
			this.radioBottom.TabIndex = 1;
			this.radioBottom.TabStop = true;
			this.radioBottom.Text = "~BottomAlignment";
			this.radioBottom.UseVisualStyleBackColor = true;
			//
			// groupBoxHorizontal
			//
			this.groupBoxHorizontal.Controls.Add( this.radioRight );
			this.groupBoxHorizontal.Controls.Add( this.radioLeft );
			this.groupBoxHorizontal.Location = new System.Drawing.Point( 6, 19 );
			this.groupBoxHorizontal.Name = "groupBoxHorizontal";
			this.groupBoxHorizontal.Size = new System.Drawing.Size( 150, 74 );
			this.groupBoxHorizontal.TabIndex = 0;
			this.groupBoxHorizontal.TabStop = false;
			this.groupBoxHorizontal.Text = "~HorizontalAlignment";
			//
			// radioRight
			//
			this.radioRight.AutoSize = true;
			this.radioRight.Location = new System.Drawing.Point( 6, 43 );
			this.radioRight.Name = "radioRight";
			this.radioRight.Size = new System.Drawing.Size( 103, 17 );
			this.radioRight.TabIndex = 1;
			this.radioRight.TabStop = true;
			this.radioRight.Text = "~RightAlignment";
			this.radioRight.UseVisualStyleBackColor = true;
			//
			// radioLeft
			//
			this.radioLeft.AutoSize = true;
			this.radioLeft.Location = new System.Drawing.Point( 6, 19 );
			this.radioLeft.Name = "radioLeft";
			this.radioLeft.Size = new System.Drawing.Size( 96, 17 );
			this.radioLeft.TabIndex = 0;
			this.radioLeft.TabStop = true;
			this.radioLeft.Text = "~LeftAlignment";
			this.radioLeft.UseVisualStyleBackColor = true;
			//
			// groupBoxScale
			//
			this.groupBoxScale.Controls.Add( this.labelY );
			this.groupBoxScale.Controls.Add( this.labelX );
			this.groupBoxScale.Controls.Add( this.textScaleX );
			this.groupBoxScale.Controls.Add( this.textScaleY );
			this.groupBoxScale.Location = new System.Drawing.Point( 6, 114 );
			this.groupBoxScale.Name = "groupBoxScale";
			this.groupBoxScale.Size = new System.Drawing.Size( 324, 46 );
			this.groupBoxScale.TabIndex = 1;
			this.groupBoxScale.TabStop = false;
			this.groupBoxScale.Text = "~LabelScale";
			//
			// labelY
			//
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point( 150, 22 );
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size( 12, 13 );
			this.labelY.TabIndex = 2;
			this.labelY.Text = "y";
			//
			// labelX
			//
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point( 4, 22 );
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size( 12, 13 );
			this.labelX.TabIndex = 0;
			this.labelX.Text = "x";
			//
			// textScaleX
			//
			this.textScaleX.Location = new System.Drawing.Point( 22, 19 );
			this.textScaleX.Name = "textScaleX";
			this.textScaleX.Size = new System.Drawing.Size( 87, 20 );
			this.textScaleX.TabIndex = 1;
			//
			// textScaleY
			//
			this.textScaleY.Location = new System.Drawing.Point( 168, 19 );
			this.textScaleY.Name = "textScaleY";
			this.textScaleY.Size = new System.Drawing.Size( 87, 20 );
			this.textScaleY.TabIndex = 3;
			//
			// labelDegrees
			//
			this.labelDegrees.AutoSize = true;
			this.labelDegrees.Location = new System.Drawing.Point( 250, 175 );
			this.labelDegrees.Name = "labelDegrees";
			this.labelDegrees.Size = new System.Drawing.Size( 90, 13 );
			this.labelDegrees.TabIndex = 4;
			this.labelDegrees.Text = "~AngularDegrees";
			//
			// labelRotation
			//
			this.labelRotation.AutoSize = true;
			this.labelRotation.Location = new System.Drawing.Point( 33, 175 );
			this.labelRotation.Name = "labelRotation";
			this.labelRotation.Size = new System.Drawing.Size( 80, 13 );
			this.labelRotation.TabIndex = 2;
			this.labelRotation.Text = "~LabelRotation";
			//
			// textRotation
			//
			this.textRotation.Location = new System.Drawing.Point( 157, 172 );
			this.textRotation.Name = "textRotation";
			this.textRotation.Size = new System.Drawing.Size( 87, 20 );
			this.textRotation.TabIndex = 3;
			//
			// tabPageAppearance
			//
			this.tabPageAppearance.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageAppearance.Name = "tabPageAppearance";
			this.tabPageAppearance.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPageAppearance.Size = new System.Drawing.Size( 407, 260 );
			this.tabPageAppearance.TabIndex = 4;
			this.tabPageAppearance.Text = "~TabAppearance";
			this.tabPageAppearance.UseVisualStyleBackColor = true;
			//
			// SwitchingElementsTableProps
			//
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size( 439, 345 );
			this.Controls.Add( this.buttonHelp );
			this.Controls.Add( this.ButtonApply );
			this.Controls.Add( this.ButtonCancel );
			this.Controls.Add( this.ButtonOK );
			this.Controls.Add( this.tabControl );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SwitchingElementsTableProps";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleSwitchingElementsTablePropsProperties";
			this.Activated += new System.EventHandler( this.SwitchingElementsTableProps_Activated );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.SwitchingElementsTableProps_FormClosed );
			this.Load += new System.EventHandler( this.SwitchingElementsTableProps_Load );
			this.tabControl.ResumeLayout( false );
			this.tabPageElectricContacts.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.dgvSwitchingElectricContacts ) ).EndInit();
			this.tabPagePrintOptions.ResumeLayout( false );
			this.groupBoxSwitchingTable.ResumeLayout( false );
			this.groupBoxSwitchingTable.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.PreviewBox ) ).EndInit();
			this.tabPageDrawingProperties.ResumeLayout( false );
			this.tabPageDrawingProperties.PerformLayout();
			this.groupBoxAnchor.ResumeLayout( false );
			this.groupBoxVertical.ResumeLayout( false );
			this.groupBoxVertical.PerformLayout();
			this.groupBoxHorizontal.ResumeLayout( false );
			this.groupBoxHorizontal.PerformLayout();
			this.groupBoxScale.ResumeLayout( false );
			this.groupBoxScale.PerformLayout();
			this.ResumeLayout( false );
		}
		#endregion
	}
}
