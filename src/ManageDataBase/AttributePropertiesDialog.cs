/*
 * Shows each column of a DataTable as a grid row where the user can rename it, change its type
 * (string, number, integer, and file link when a feature check passes) or delete it. The
 * constructor keeps a reference to the caller's table. Form_Load builds the rows and tags both
 * cells with their DataColumn, and ButtonOK_Click writes the grid back into that same table. A
 * type change rebuilds the column: values are copied out as text, the column is removed and
 * re-added with the new type, and the values are parsed back in. Only the OK handler changes the
 * table, so Cancel leaves it as it was.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

using StringBuilder = System.Text.StringBuilder;

#endregion

namespace ManageDataBase
{
	public class AttributePropertiesDialog : Form
	{
		#region Fields

		/// <summary>
		/// The caller's table, edited in place by ButtonOK_Click.
		/// </summary>
		DataTable table;
		/// <summary>
		/// Selects the language labels, hides the type column and picks the help topic.
		/// </summary>
		bool isTranslationTable = false;

		#endregion // Fields

		#region Form Controls

		private IContainer components;
		private DataGridView gridAttributes;
		public Button _f29_;
		public Button ButtonCancel;
		public Button ButtonOK;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.DataGridViewTextBoxColumn Attrib;
		private System.Windows.Forms.DataGridViewComboBoxColumn AttribType;
		#endregion // Form Controls

		/// <summary>
		/// The translation-mode label keys are set before TranslateControls runs so that they get
		/// translated too.
		/// </summary>
		public AttributePropertiesDialog(DataTable Table, bool is_trans_table)
		{
			InitializeComponent();
			GalriVia.SharedResources.ReplaceHelpButton(this, this._f29_, new CancelEventHandler(buttonHelp_Help));

			isTranslationTable = is_trans_table;
			if (isTranslationTable)
			{
				this.Text = "~ButtonEditLanguageProperties";
				this.buttonDelete.Text = "~ButtonDeleteLanguage";
				this.gridAttributes.Columns["Attrib"].HeaderText = "~LabelLanguage";
				this.gridAttributes.Columns["AttribType"].Visible = false; // It's always string so no use displaying it
			}
			table = Table;

			GalriVia.SharedResources.TranslateControls(this);
			// Strips leading and trailing dots from the translated title.
			this.Text = this.Text.Trim(".".ToCharArray());
		}

		/// <summary>
		/// Returns false for null, for the first primary key column and for the three named system
		/// columns. Any exception, for example from a null table, falls through to true.
		/// </summary>
		private bool CanDeleteAttribute(DataColumn attrib)
		{
			try
			{
				// A keyless table has no primary key column to protect, so it only protects the
				// three named system columns.
				if (attrib == null || (table.PrimaryKey.Length > 0 && table.PrimaryKey[0] == attrib) || attrib.ColumnName == FTConst._f2f5b_ || attrib.ColumnName == FTConst._f2f58_ || attrib.ColumnName == FTConst._f2f5a_)
					return false;
			}
			catch { }
			return true;
		}

		/// <summary>
		/// Read-only means not deletable or named with a leading "~". An exception here gives
		/// false.
		/// </summary>
		private bool IsReadOnlyAttribute(DataColumn attrib)
		{
			try
			{
				if (attrib == null || !CanDeleteAttribute(attrib) || attrib.ToString().StartsWith("~")) // "~" symbols mean it's a system table attribute
					return true;
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Adds one grid row per table column in column order. Nothing is added when the table is
		/// null.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			if (table != null)
			{
				foreach (DataColumn column in table.Columns)
				{
					DataGridViewRow gridViewRow = new DataGridViewRow();
					DataGridViewTextBoxCell columnName = new DataGridViewTextBoxCell();
					// Both cells carry the DataColumn, so ButtonOK_Click can find the column even
					// after the user edits the name text.
					columnName.Tag = column;
					// The grid shows the translated name, and ButtonOK_Click compares against this
					// same translation to detect a rename.
					columnName.Value = GalriVia.SharedResources.TransProg(column.ToString());
					gridViewRow.Cells.Add(columnName);
					DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
					if (!SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
						dataGridViewComboBoxCell.Items.AddRange(new object[] { GalriVia.SharedResources.TransProg("~DataTypeString"), GalriVia.SharedResources.TransProg("~DataTypeNumber"), GalriVia.SharedResources.TransProg("~DataTypeInteger") });
					else
						dataGridViewComboBoxCell.Items.AddRange(new object[] { GalriVia.SharedResources.TransProg("~DataTypeString"), GalriVia.SharedResources.TransProg("~DataTypeNumber"), GalriVia.SharedResources.TransProg("~DataTypeInteger"), GalriVia.SharedResources.TransProg("~DataTypeFileLink") });
					dataGridViewComboBoxCell.Tag = column;
					// String is the fallback, so a column of any type other than double or int
					// shows as String, and pressing OK rebuilds it as a string column.
					dataGridViewComboBoxCell.Value = GalriVia.SharedResources.TransProg("~DataTypeString");
					if (column.DataType == typeof(double))
						dataGridViewComboBoxCell.Value = GalriVia.SharedResources.TransProg("~DataTypeNumber");
					else if (column.DataType == typeof(int))
						dataGridViewComboBoxCell.Value = GalriVia.SharedResources.TransProg("~DataTypeInteger");
					else if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6) && column.DataType == typeof(string) && column.ExtendedProperties.ContainsKey("link-type"))
						dataGridViewComboBoxCell.Value = GalriVia.SharedResources.TransProg("~DataTypeFileLink");
					if (IsReadOnlyAttribute(column))
					{
						gridViewRow.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Control);
						// Grey read-only rows block renaming and retyping of key, system and "~"
						// columns.
						gridViewRow.ReadOnly = true;
					}
					gridViewRow.Cells.Add(dataGridViewComboBoxCell);

					gridAttributes.Rows.Add(gridViewRow);
				}

				// Translates the column headers, including the ones relabelled in the constructor.
				GalriVia.SharedResources.TransProg(this.gridAttributes.Columns);
			}
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// Collects the names of columns that still have a grid row. Any table column missing
			// from it is removed at the end.
			List<string> columnNames = new List<string>(gridAttributes.Rows.Count);

			foreach (DataGridViewRow row in gridAttributes.Rows)
			{
				DataColumn column = (DataColumn)row.Cells[0].Tag;

				// A failed rename or conversion is shown and skips only this row, whose column is
				// kept; the remaining rows are still applied.
				try
				{

					// Renames only when the text differs from the translation of the current name.
					// An untouched "~" name therefore keeps its key rather than taking its
					// translation.
					if (SharedResources.TransProg(column.ColumnName) != (string)row.Cells[0].Value)
						column.ColumnName = (string)row.Cells[0].Value;

					// Recorded after the rename so the final pass keeps the column under its new
					// name.
					if (!columnNames.Contains(column.ColumnName))
						columnNames.Add(column.ColumnName);

					if ((string)row.Cells[1].Value == SharedResources.TransProg("~DataTypeString"))
					{
						// A link column chosen as String is also rebuilt, which drops its
						// link-type marker.
						if (column.DataType != typeof(string) || column.ExtendedProperties.ContainsKey("link-type"))
						{
							// Values are saved as text before the column is removed. A DBNull cell
							// becomes an empty string.
							string[] values = new string[table.Rows.Count];
							int i = 0;
							foreach (DataRow dr in table.Rows)
								values[i++] = dr[column.Ordinal].ToString();

							table.Columns.Remove(column.ColumnName);

							// The new column of the same name is appended at the end of the table,
							// so retyping moves the column to the last position.
							DataColumn newColumn = table.Columns.Add(column.ColumnName, typeof(string));
							for (i = 0; i < values.Length; i++)
								table.Rows[i][newColumn.Ordinal] = values[i];
						}
					}
					else if ((string)row.Cells[1].Value == SharedResources.TransProg("~DataTypeNumber"))
					{
						if (column.DataType != typeof(double))
						{
							string[] values = new string[table.Rows.Count];
							int i = 0;
							foreach (DataRow dr in table.Rows)
								values[i++] = dr[column.Ordinal].ToString();

							table.Columns.Remove(column.ColumnName);
							DataColumn newColumn = table.Columns.Add(column.ColumnName, typeof(double));
							for (i = 0; i < values.Length; i++)
							{
								double d;
								// A value that fails to parse stays DBNull. For example, "abc"
								// becomes empty, while "2.5" parses as 2.5 under a culture that
								// uses a dot.
								if (double.TryParse(values[i], out d))
									table.Rows[i][newColumn.Ordinal] = d;
							}
						}
					}
					else if ((string)row.Cells[1].Value == SharedResources.TransProg("~DataTypeInteger"))
					{
						if (column.DataType != typeof(int))
						{
							string[] values = new string[table.Rows.Count];
							int i = 0;
							foreach (DataRow dr in table.Rows)
								values[i++] = dr[column.Ordinal].ToString();

							table.Columns.Remove(column.ColumnName);
							DataColumn newColumn = table.Columns.Add(column.ColumnName, typeof(int));
							for (i = 0; i < values.Length; i++)
							{
								int k;
								// Decimal text such as "2.5" does not parse as int, so that cell
								// becomes empty.
								if (int.TryParse(values[i], out k))
									table.Rows[i][newColumn.Ordinal] = k;
							}
						}
					}
					else if ((string)row.Cells[1].Value == SharedResources.TransProg("~DataTypeFileLink"))
					{
						if (column.DataType != typeof(string) || !column.ExtendedProperties.ContainsKey("link-type"))
						{
							string[] values = new string[table.Rows.Count];
							int i = 0;
							foreach (DataRow dr in table.Rows)
								values[i++] = dr[column.Ordinal].ToString();

							table.Columns.Remove(column.ColumnName);
							DataColumn newColumn = table.Columns.Add(column.ColumnName, typeof(string));
							// This marker is what Form_Load checks to show the File link type.
							newColumn.ExtendedProperties.Add("link-type", "uri");
							for (i = 0; i < values.Length; i++)
								table.Rows[i][newColumn.Ordinal] = values[i];
						}
					}
				}
				catch (Exception ex)
				{
					// Keeps a failed row's column from being removed by the final pass.
					if (!columnNames.Contains(column.ColumnName))
						columnNames.Add(column.ColumnName);
					MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			try
			{
				// Removals are collected first, because removing from Columns while enumerating it
				// throws.
				List<DataColumn> columnsToRemove = new List<DataColumn>();
				foreach (DataColumn attrib in table.Columns)
					if (!columnNames.Contains(attrib.ColumnName))
						columnsToRemove.Add(attrib);
				foreach (DataColumn obsoleteColumn in columnsToRemove)
				{
					// A per-column try lets one removal that fails leave the others to go ahead.
					try
					{
						table.Columns.Remove(obsoleteColumn);
					}
					catch { }
				}
			}
			catch { }
		}

		/// <summary>
		/// Only removes grid rows, and the table column is dropped on OK. Protected rows stay.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in gridAttributes.SelectedRows)
				if (CanDeleteAttribute((DataColumn)row.Cells[0].Tag))
					this.gridAttributes.Rows.Remove(row);
		}

		private void gridAttributes_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				int count = 0;
				foreach (DataGridViewRow row in gridAttributes.SelectedRows)
					if (CanDeleteAttribute((DataColumn)row.Cells[0].Tag))
						count++;
				// Enabled only when at least one selected row may be deleted.
				buttonDelete.Enabled = (count > 0);
			}
			catch { }
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// Each mode has its own help topic.
			if (isTranslationTable)
				GalriVia.SharedResources.OpenHelp(this, "dlg-translation-table-edit-lang");
			else
				GalriVia.SharedResources.OpenHelp(this, "dlg-product-db-edit-attr");
		}

		private void buttonHelp_Help(object sender, CancelEventArgs e)
		{
			// Cancels the default help handling and opens the same topic as a click would.
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gridAttributes = new System.Windows.Forms.DataGridView();
            this.Attrib = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttribType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this._f29_ = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttributes)).BeginInit();
            this.SuspendLayout();
            // 
            // gridAttributes
            // 
            this.gridAttributes.AllowUserToAddRows = false;
            this.gridAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAttributes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAttributes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Attrib,
            this.AttribType});
            this.gridAttributes.Location = new System.Drawing.Point(12, 12);
            this.gridAttributes.Name = "gridAttributes";
            this.gridAttributes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAttributes.Size = new System.Drawing.Size(420, 222);
            this.gridAttributes.TabIndex = 0;
            this.gridAttributes.SelectionChanged += new System.EventHandler(this.gridAttributes_SelectionChanged);
            // 
            // Attrib
            // 
            this.Attrib.HeaderText = "~LabelAttribute";
            this.Attrib.Name = "Attrib";
            // 
            // AttribType
            // 
            this.AttribType.HeaderText = "~LabelDataType";
            this.AttribType.Name = "AttribType";
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(357, 277);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 16;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            this._f29_.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(276, 277);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 15;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(195, 277);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 14;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelete.Location = new System.Drawing.Point(12, 240);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(129, 23);
            this.buttonDelete.TabIndex = 17;
            this.buttonDelete.Text = "~ButtonDeleteAttribute";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // AttributePropertiesDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(444, 312);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.gridAttributes);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "AttributePropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleAttributeProperties";
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridAttributes)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion // Windows Form Designer generated code
	}
}
