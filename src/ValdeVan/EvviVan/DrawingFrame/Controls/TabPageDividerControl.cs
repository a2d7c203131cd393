/*
 * Edits the page division settings of a drawing frame: for rows and for columns, either a fixed
 * count or a size with a unit, plus numbering scheme, first item and descending order, and two
 * shared flags. UpdateView copies DrawingFrame state into the controls while _initializingFlag is
 * set, so the change events those writes raise are ignored. A user edit calls
 * OnControl_ValueChanged, which writes every control back with UpdateData and then re-reads with
 * UpdateView. Change events are attached only in Load, after the constructor has filled and
 * preselected the lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValdeVan.EvviVan.DrawingFrame.Base;
using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	public partial class TabPageDividerControl : UserControl
	{
		/// <summary>
		/// The object being edited; every handler and both Update methods return without effect
		/// while it is null.
		/// </summary>
		public FTDrawingFrame DrawingFrame { get; set; }
		
		/// <summary>
		/// True only while UpdateView writes into the controls; the handlers check it so those
		/// writes do not feed half-updated controls back through UpdateData.
		/// </summary>
		private bool _initializingFlag = false;

		/// <summary>
		/// Controls must exist before they are translated and filled. No handlers are attached yet,
		/// so preselecting index 0 in InitializeControls triggers no update.
		/// </summary>
		public TabPageDividerControl()
		{
			InitializeComponent();

			SharedResources.TranslateControls(this);

			InitializeControls();
		}

		/// <summary>
		/// Both unit lists share one array, so their indexes match. The three numbering strings
		/// must equal those in the two converter methods. Any exception is swallowed, which can
		/// leave a list partly filled.
		/// </summary>
		private void InitializeControls()
		{
			try
			{
				string[] unitList = FTConvert.GetUnitLengthList();
				comboBoxUnitRowHeight.Items.AddRange(unitList);
				comboBoxUnitRowHeight.SelectedIndex = 0;
				comboBoxUnitColumnsWidth.Items.AddRange(unitList);
				comboBoxUnitColumnsWidth.SelectedIndex = 0;

				string[] modeList = { "1..99", "A..Z", "a..z" };
				comboBoxRowNumbering.Items.AddRange(modeList);
				comboBoxColumnNumbering.Items.AddRange(modeList);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only the Fixed radio buttons are hooked: checking either button of a pair unchecks the
		/// other, so the Fixed button's CheckedChanged covers both. Unit lists get their own
		/// handlers because they convert rather than copy.
		/// </summary>
		private void _hookControlEvents()
		{
			checkBoxShowPageDivision.CheckedChanged += OnControl_ValueChanged;
			
			radioButtonFixedNumberOfRows.CheckedChanged += OnControl_ValueChanged;
			numericUpDownFixedNumberOfRows.ValueChanged += OnControl_ValueChanged;
			comboBoxUnitRowHeight.SelectedIndexChanged += comboBoxUnitRowHeight_SelectedIndexChanged;
			textBoxRowHeight.TextChanged += OnControl_ValueChanged;
			comboBoxRowNumbering.SelectedIndexChanged += OnControl_ValueChanged;
			textBoxRowFirstItem.TextChanged += OnControl_ValueChanged;
			checkBoxRowDescendingOrder.CheckedChanged += OnControl_ValueChanged;

			radioButtonFixedNumberOfColumns.CheckedChanged += OnControl_ValueChanged;
			numericUpDownFixedNumberOfColumns.ValueChanged += OnControl_ValueChanged;
			comboBoxUnitColumnsWidth.SelectedIndexChanged += comboBoxUnitColumnsWidth_SelectedIndexChanged;
			textBoxColumnWidth.TextChanged += OnControl_ValueChanged;
			comboBoxColumnNumbering.SelectedIndexChanged += OnControl_ValueChanged;
			textBoxColumnFirstItem.TextChanged += OnControl_ValueChanged;
			checkBoxColumnDescendingOrder.CheckedChanged += OnControl_ValueChanged;

			checkBoxSkipIO.CheckedChanged += OnControl_ValueChanged;
		}

		private void OnControl_Load(object sender, EventArgs e)
		{
			_hookControlEvents();
		}

		/// <summary>
		/// Writing then re-reading lets UpdateView enable or disable fields to match the mode just
		/// chosen.
		/// </summary>
		private void OnControl_ValueChanged(object sender, EventArgs e)
		{
			if (_initializingFlag == true) return;

			UpdateData();

			UpdateView();
		}

		/// <summary>
		/// UpdateData is not called here, so the unit change acts on the Dimension already stored,
		/// not on unparsed text. A SelectedItem write from UpdateView is skipped by the flag check,
		/// so it does not convert again.
		/// </summary>
		private void comboBoxUnitRowHeight_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.DrawingFrame == null) return;

				if (_initializingFlag == true) return;

				// The stored dimension is converted into the newly chosen unit and rounded with
				// 0 decimals, not kept as the same number in the new unit. UpdateView then shows the
				// converted value.
				this.DrawingFrame.RowDivision.ConvertDimensionToNewUnit(
					FTConvert.GetFTUnitLength(comboBoxUnitRowHeight.Text), true,
					0);

				UpdateView();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Column counterpart of the row unit handler, with the same skip rules.
		/// </summary>
		private void comboBoxUnitColumnsWidth_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.DrawingFrame == null) return;

				if (_initializingFlag == true) return;

				this.DrawingFrame.ColumnDivision.ConvertDimensionToNewUnit(
					FTConvert.GetFTUnitLength(comboBoxUnitColumnsWidth.Text), true,
					0);

				UpdateView();
			}
			catch (Exception)
			{
			}
		}
		
		public void UpdateView()
		{
			try
			{
				if (this.DrawingFrame == null) return;

				// Reset at the end, after the catch, so an exception does not leave events
				// switched off.
				_initializingFlag = true;		// Turn off events

				// Row properties

				if (this.DrawingFrame.RowDivision.FixedNumber > 0)
					numericUpDownFixedNumberOfRows.Value = this.DrawingFrame.RowDivision.FixedNumber;
				else
				{
					double rowHeight;
					// The text is rewritten only when it currently parses as valid and is not red.
					// Invalid text stays visible for correction. Text "50.0" with Dimension 50
					// compares equal, so it is not rewritten while the user types.
					if (textBoxRowHeight.ForeColor != Color.Red && this._validateInputFieldRowHeight(out rowHeight) == true)
					{
						if (rowHeight != this.DrawingFrame.RowDivision.Dimension)
							textBoxRowHeight.Text = this.DrawingFrame.RowDivision.Dimension.ToString();
					}

					comboBoxUnitRowHeight.SelectedItem = FTConvert.GetUnitLengthStr(this.DrawingFrame.RowDivision.Unit);
				}

				// A FixedNumber above 0 means count mode; 0 means size mode.
				bool isFixedRows = (this.DrawingFrame.RowDivision.FixedNumber > 0);

				radioButtonFixedNumberOfRows.Checked = isFixedRows;
				numericUpDownFixedNumberOfRows.Enabled = isFixedRows;

				radioButtonRowHeight.Checked = !isFixedRows;
				textBoxRowHeight.Enabled = !isFixedRows;
				comboBoxUnitRowHeight.Enabled = !isFixedRows;

				// Selection is by string, so the result must be one of the strings added in
				// InitializeControls.
				comboBoxRowNumbering.SelectedItem =
					_convertColumnNumberingSchemeToString(this.DrawingFrame.RowDivision.NumberingScheme);
				textBoxRowFirstItem.Text = this.DrawingFrame.RowDivision.FirstItem;
				checkBoxRowDescendingOrder.Checked = this.DrawingFrame.RowDivision.IsDescendingOrder;

				// Column properties

				if (this.DrawingFrame.ColumnDivision.FixedNumber > 0)
					numericUpDownFixedNumberOfColumns.Value = this.DrawingFrame.ColumnDivision.FixedNumber;
				else
				{
					double columnWidth;
					if (textBoxColumnWidth.ForeColor != Color.Red && this._validateInputFieldColumnWidth(out columnWidth) == true)
					{
						if (columnWidth != this.DrawingFrame.ColumnDivision.Dimension)
							textBoxColumnWidth.Text = this.DrawingFrame.ColumnDivision.Dimension.ToString();
					}

					comboBoxUnitColumnsWidth.SelectedItem = FTConvert.GetUnitLengthStr(this.DrawingFrame.ColumnDivision.Unit);
				}

				bool isFixedColumns = (this.DrawingFrame.ColumnDivision.FixedNumber > 0);

				radioButtonFixedNumberOfColumns.Checked = isFixedColumns;
				numericUpDownFixedNumberOfColumns.Enabled = isFixedColumns;

				radioButtonColumnWidth.Checked = !isFixedColumns;
				textBoxColumnWidth.Enabled = !isFixedColumns;
				comboBoxUnitColumnsWidth.Enabled = !isFixedColumns;
				
				comboBoxColumnNumbering.SelectedItem =
					_convertColumnNumberingSchemeToString(this.DrawingFrame.ColumnDivision.NumberingScheme);
				textBoxColumnFirstItem.Text = this.DrawingFrame.ColumnDivision.FirstItem;
				checkBoxColumnDescendingOrder.Checked = this.DrawingFrame.ColumnDivision.IsDescendingOrder;

				// --- Shared properties:

				checkBoxShowPageDivision.Checked = this.DrawingFrame.ShowPageDivision;
				checkBoxSkipIO.Checked = this.DrawingFrame.SkipIOinPageDivision;

				// Turning off page division disables both groups and the skip option but keeps
				// their values.
				groupBoxPageDividerRows.Enabled = this.DrawingFrame.ShowPageDivision;
				groupBoxPageDividerColumns.Enabled = this.DrawingFrame.ShowPageDivision;
				checkBoxSkipIO.Enabled = this.DrawingFrame.ShowPageDivision;
				}
			catch (Exception)
			{
			}

			_initializingFlag = false;	// Turn on the events again
		}

		/// <summary>
		/// Reads every control into DrawingFrame. Invalid sizes are marked red instead of stored.
		/// </summary>
		public void UpdateData()
		{
			try
			{
				if (this.DrawingFrame == null) return;

				// In count mode only FixedNumber is written; the stored size and unit stay as they
				// were. If the spinner shows 0, FixedNumber becomes 0, which UpdateView reads as
				// size mode.
				if (radioButtonFixedNumberOfRows.Checked == true)
					this.DrawingFrame.RowDivision.FixedNumber = (int)numericUpDownFixedNumberOfRows.Value;
				else
				{
					double dim;
					// On invalid text Dimension keeps its previous value, and the red colour tells
					// UpdateView not to overwrite the text.
					if (this._validateInputFieldRowHeight(out dim) == true)
					{
						DrawingFrame.RowDivision.Dimension = dim;
						textBoxRowHeight.ForeColor = Control.DefaultForeColor;
					}
					else
						textBoxRowHeight.ForeColor = Color.Red;

					DrawingFrame.RowDivision.Unit = FTConvert.GetFTUnitLength(comboBoxUnitRowHeight.Text);
					// Clearing FixedNumber is what switches the division into size mode.
					DrawingFrame.RowDivision.FixedNumber = 0;
				}

				DrawingFrame.RowDivision.FirstItem = textBoxRowFirstItem.Text;
				DrawingFrame.RowDivision.NumberingScheme =
					this._convertStringToColumnNumberingScheme(comboBoxRowNumbering.Text);
				DrawingFrame.RowDivision.IsDescendingOrder = checkBoxRowDescendingOrder.Checked;

				if (radioButtonFixedNumberOfColumns.Checked == true)
					DrawingFrame.ColumnDivision.FixedNumber = (int)numericUpDownFixedNumberOfColumns.Value;
				else
				{
					double dim;
					if (this._validateInputFieldColumnWidth(out dim) == true)
					{
						DrawingFrame.ColumnDivision.Dimension = dim;
						textBoxColumnWidth.ForeColor = Control.DefaultForeColor;
					}
					else
						textBoxColumnWidth.ForeColor = Color.Red;

					DrawingFrame.ColumnDivision.Unit = FTConvert.GetFTUnitLength(comboBoxUnitColumnsWidth.Text);
					DrawingFrame.ColumnDivision.FixedNumber = 0;
				}

				DrawingFrame.ColumnDivision.FirstItem = textBoxColumnFirstItem.Text;
				DrawingFrame.ColumnDivision.NumberingScheme =
					this._convertStringToColumnNumberingScheme(comboBoxColumnNumbering.Text);
				DrawingFrame.ColumnDivision.IsDescendingOrder = checkBoxColumnDescendingOrder.Checked;

				// Shared properties

				DrawingFrame.ShowPageDivision = checkBoxShowPageDivision.Checked;
				DrawingFrame.SkipIOinPageDivision = checkBoxSkipIO.Checked;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Any scheme not listed falls back to "1..99".
		/// </summary>
		private string _convertColumnNumberingSchemeToString(PageDivisionData.DividerCountMode mode)
		{
			switch (mode)
			{
				case PageDivisionData.DividerCountMode._ea8_: return "a..z";
				case PageDivisionData.DividerCountMode._ea7_: return "A..Z";
				case PageDivisionData.DividerCountMode.Number: return "1..99";
				default: return "1..99";
			}
		}

		/// <summary>
		/// Inverse of the method above. Unmatched text, such as an empty combo, gives Number.
		/// </summary>
		private PageDivisionData.DividerCountMode _convertStringToColumnNumberingScheme(string mode)
		{
			switch (mode)
			{
				case "a..z": return PageDivisionData.DividerCountMode._ea8_;
				case "A..Z": return PageDivisionData.DividerCountMode._ea7_;
				case "1..99": return PageDivisionData.DividerCountMode.Number;
				default: return PageDivisionData.DividerCountMode.Number;
			}
		}

		/// <summary>
		/// Accepts values strictly between 0 and 1000: "0.5" passes, while "0" and "1000" fail.
		/// Parsing uses the current culture. On any failure the output is 0 and the result is
		/// false.
		/// </summary>
		private bool _validateInputFieldRowHeight(out double rowHeight)
		{
			rowHeight = 0;	// Default not valid number

			try
			{
				bool valid = false;
				if (Double.TryParse(this.textBoxRowHeight.Text, out rowHeight) == true)
				{
					if (rowHeight > 0 && rowHeight < 1000.0)
						valid = true;
				}

				return valid;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Same rule and range as the row height check, applied to the column width box.
		/// </summary>
		private bool _validateInputFieldColumnWidth(out double columnWidth)
		{
			columnWidth = 0;	// Default not valid number

			try
			{
				bool valid = false;
				if (Double.TryParse(this.textBoxColumnWidth.Text, out columnWidth) == true)
				{
					if (columnWidth > 0 && columnWidth < 1000.0)
						valid = true;
				}

				return valid;
			}
			catch
			{
			}
			return false;
		}
	}
}
