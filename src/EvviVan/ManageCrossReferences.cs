/*
 * Shows a dialog that lists each cross reference label found on the components of a project's
 * circuits, with a combo of the circuits that carry it and a button that shows those components.
 * FillListControl rebuilds the grid from GetCrossReferencesAndLockCircs each time the form is
 * activated, and it keeps the row selection by label. ButtonApply_Click writes edited labels back
 * to the components and then refills the grid. The blockUpdates flag is shared by FillListControl
 * and dataGridView1_SelectionChanged, so the selection handler does nothing while rows are
 * rebuilt. Circuits are Lock()ed while they are read or changed and unlocked afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// prj is passed in by the caller and Dispose does not dispose it; the attribute silences the
	/// analyzer warning for that field.
	/// </summary>
	[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "prj")]
	public class ManageCrossReferences : Form
	{
		/// <summary>
		/// Parent window: the form registers in its OpenDialogs list, activates it on close and
		/// asks it to redraw circuits.
		/// </summary>
		private ApplicationWindow				form;
		public long _f5d_ { get { return ProjectID; } }
		private FTProject			prj;
		/// <summary>
		/// Set while FillListControl rebuilds rows, so that the SelectionChanged events raised by
		/// clearing and adding rows are ignored and a nested refill returns at once.
		/// </summary>
		private	bool				blockUpdates = false;

		private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Button ButtonApply;
        public System.Windows.Forms.Button ButtonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        public System.Windows.Forms.DataGridView					dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewComboBoxColumn	Column2;
		private System.Windows.Forms.DataGridViewButtonColumn	Column3;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column4;

		/// <summary>
		/// Identifies the project by the ID of its tree; gives -1 when there is no project or no
		/// tree.
		/// </summary>
		public long ProjectID
		{
			get
			{
				if (prj != null && prj.ProjectTree != null)
					return prj.ProjectTree.ID;
				return -1;
			}
		}

		private void TranslateControls()
		{
			// Resetting to the resource key before translating keeps the project name from being
			// appended again on every activation.
			this.Text						= "~MenuItemManageCrossReferences";

			SharedResources.TranslateControls(this);

			//Append the document name to the caption, to identify whose project
			//is being shown in the dialog
			string	projectName = "";
			if (prj != null && prj.ProjectTree != null)
				projectName = prj.ProjectTree.text;
			// Trailing periods of the translated caption are dropped before the name is added, so
			// a caption "Manage..." with project "P1" becomes "Manage: P1".
			this.Text = this.Text.TrimEnd(".".ToCharArray()) + ": " + projectName;

			// The column headers hold "~" resource keys set by InitializeComponent and are
			// translated here.
			SharedResources.TransProg(this.dataGridView1.Columns);
		}

		public ManageCrossReferences(FTProject project, ApplicationWindow parent_wnd)
		{
			this.InitializeComponent();
			SharedResources.ReplaceHelpButton(this, this.ButtonHelp, this.buttonHelp_Closing);
			// prj is not yet assigned here, so the caption has no project name; the Activated
			// handler translates again once prj is set.
			this.TranslateControls();
			
			this.form	= parent_wnd;
			this.prj	= project;

			//keep track
			this.form.OpenDialogs.Add(this);
		}

		/// <summary>This method determines the cross reference labels used in the document and the circuits that contain them.</summary>
		/// <param name="containingCircuitList">Returns the set of circuits that were locked</param>
		private Dictionary<string, List<FTCircuit>> GetCrossReferencesAndLockCircs(out List<FTCircuit> containingCircuitList)
		{
			// The out list is created first, so on an exception (null result) it still holds every
			// circuit locked so far and the caller can unlock them.
			containingCircuitList = new List<FTCircuit>();
			try
			{
				Dictionary<string,List<FTCircuit>>	result = new Dictionary<string,List<FTCircuit>>();
				if (this.prj != null && this.prj.ProjectTree != null)
				{
					//lock to avoid updates before populating the set
					foreach (FTCircuit circuit in this.prj.ProjectTree)
					{
						circuit.Lock();
						if (!containingCircuitList.Contains(circuit))
							containingCircuitList.Add(circuit);
					}

					// Second pass: gather labels only after every circuit is locked; each label
					// maps to the distinct circuits whose components carry it, so the same label
					// in two circuits gives one key with two entries.
					foreach (FTCircuit circuit in this.prj.ProjectTree)
					{
						lock (circuit)
						{
							FTComponent[] comps = circuit._f11f2_();
							if (comps != null && comps.Length > 0)
							{
								foreach (FTComponent comp in comps)
									if (!string.IsNullOrEmpty(comp._f26c8_))
									{
										//store values
										if (!result.ContainsKey(comp._f26c8_))
											result.Add(comp._f26c8_, new List<FTCircuit>(1));
										List<FTCircuit>	refs = result[comp._f26c8_];
										if (!refs.Contains(circuit))
											refs.Add(circuit);
									}
							}
						}
					}
				}
				return result;
			}
			catch
			{
			}
			return null;
		}

		/// <summary>Retrieves a previous selection of the combobox on the specified datagridviewcell</summary>
		private FTCircuit GetSelection(DataGridViewCell cell)
		{
			try
			{
				if (cell.Value != null && cell.Value is string && cell.Tag is FTCircuit[])
				{
					string description = (string)cell.Value;
					FTCircuit[] circuits = (FTCircuit[])cell.Tag;
					foreach (FTCircuit circuit in circuits)
						if (circuit.description == description)
							return circuit;
				}
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Fills the list control with values from the form's components
		/// </summary>
		private void FillListControl()
		{
			if (blockUpdates)
				return;

			try
			{
				List<FTCircuit>	lockedCircs;
				Dictionary<string,List<FTCircuit>>	crossReferences = this.GetCrossReferencesAndLockCircs(out lockedCircs);
				// With no labels the grid is emptied; the locked circuits must still be unlocked
				// here because the normal path below is skipped.
				if (crossReferences == null || crossReferences.Keys.Count < 1)
				{
					//unlock circuits
					foreach (FTCircuit circuit in lockedCircs)
						circuit.Unlock();

					this.dataGridView1.Rows.Clear();
					return;
				}

				this.blockUpdates = true;
				this.dataGridView1.SuspendLayout();

				//store selected rows
				Dictionary<string,FTCircuit>	previousSelection = new Dictionary<string,FTCircuit>(this.dataGridView1.SelectedRows.Count);
				// Selection is remembered as label to chosen circuit, so a row can be reselected,
				// with the same combo choice, after the grid is rebuilt.
				foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
				{
					FTCircuit	circuit = this.GetSelection(row.Cells[1]);
					if (circuit != null)
						previousSelection.Add((string)row.Cells[0].Tag, circuit);
				}

				this.dataGridView1.Rows.Clear();

				//create a gray cell style
				DataGridViewCellStyle	grayStyle = new DataGridViewCellStyle();
				grayStyle.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
				Dictionary<DataGridViewRow,bool>	rowsToAdd = new Dictionary<DataGridViewRow,bool>(crossReferences.Keys.Count);
				foreach (string reference in crossReferences.Keys)
				{
					try
					{
						List<FTCircuit>		containingCircuits = crossReferences[reference];

						if (containingCircuits != null)
						{
							//first column contains reference label
							DataGridViewTextBoxCell		cell0 = new DataGridViewTextBoxCell();
							// Value is what the grid shows and the user may edit; Tag keeps the
							// label as read, which ButtonApply_Click compares against to detect a
							// rename.
							cell0.Value	= reference;
							cell0.Tag	= reference;

							//second column contains circuit(s)
							DataGridViewComboBoxCell	combo = new DataGridViewComboBoxCell();
							List<FTCircuit>				circuits = new List<FTCircuit>(containingCircuits.Count);
							foreach (FTCircuit circuit in containingCircuits)
							{
								circuits.Add(circuit);
								combo.Items.Add(circuit.description);
							}
							// The combo starts on the first containing circuit unless a previous
							// selection overrides it below.
							if (combo.Items.Count > 0)
								combo.Value	= combo.Items[0];
							combo.Tag	= circuits.ToArray();

							DataGridViewRow	row = new DataGridViewRow();

							//third column is a button to find in target circuit
							DataGridViewButtonCell	cell2 = new DataGridViewButtonCell();
							cell2.Value = SharedResources.TransProg("~ButtonOpenTargetPage");
							cell2.Tag	= reference;

							row.Tag = reference;
							row.Cells.Add(cell0);
							row.Cells.Add(combo);
							row.Cells.Add(cell2);

							//select if it matches
							bool	selectRow = false;
							if (previousSelection.ContainsKey(reference))
							{
								selectRow = true;
								combo.Value = previousSelection[reference].description;
							}
							// The row is mapped to whether it was selected, so the selection can
							// be reapplied after all rows are added in one AddRange call.
							rowsToAdd.Add(row, selectRow);
						}
					}
					catch { }
				}

				DataGridViewRow[]	rows = new DataGridViewRow[rowsToAdd.Keys.Count];
				rowsToAdd.Keys.CopyTo(rows, 0);
				this.dataGridView1.Rows.AddRange(rows);
				
				//apply selection
				foreach (DataGridViewRow row in this.dataGridView1.Rows)
					row.Selected = rowsToAdd[row];
				
				//unlock circuits
				foreach (FTCircuit circuit in lockedCircs)
					circuit.Unlock();

				//Sort by reference label
				this.dataGridView1.Sort(this.dataGridView1.Columns[0], ListSortDirection.Ascending);

				this.dataGridView1.ResumeLayout();
			}
			catch
			{
			}

			// Reached after success or a swallowed exception alike, so the flag is always cleared.
			this.blockUpdates = false;
		}

		private void ManageCrossReferences_Activated(object sender, System.EventArgs e)
		{
			this.TranslateControls();
			// The grid is rebuilt from the circuits on every activation, so label edits not yet
			// applied are discarded when the dialog regains focus.
			this.FillListControl();
		}

		private void ManageCrossReferences_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.form.OpenDialogs.Remove(this);
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.form.Activate();
			this.Close();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			ButtonApply_Click(sender, e);
			this.form.Activate();
			this.Close();
		}

		/// <summary>
		/// For each row whose shown label differs from its Tag, each containing circuit has its
		/// components with the Tag label relabelled to the shown text. When that text is already
		/// used in the circuit, the user is asked: Yes renames, No skips that circuit, Cancel stops
		/// that row and undoes all changes.
		/// </summary>
		private void ButtonApply_Click(object sender, System.EventArgs e)
		{
			//cache lists for processing
			List<FTCircuit>	lockedCircs = new List<FTCircuit>();
			List<FTCircuit>	changedCircuits = new List<FTCircuit>();

            try
            {
                bool cancel = false;
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                    if (row.Cells[0].Value is string && row.Cells[0].Tag is string)
                    {
                        // Value holds the text now shown in the cell, possibly edited, while Tag
                        // holds the label the row was built from.
                        string oldReference = (string)row.Cells[0].Value;
                        string newReference = (string)row.Cells[0].Tag;
                        if (oldReference != newReference && row.Cells[1].Tag is FTCircuit[])
                        {
                            FTCircuit[] circuits = (FTCircuit[])row.Cells[1].Tag;
                            foreach (FTCircuit circuit in circuits)
                            {
                                circuit.Lock();
                                if (!lockedCircs.Contains(circuit))
                                    lockedCircs.Add(circuit);

                                //ask user
                                FTComponent[] oldComps = circuit._f11f2_(newReference);
                                FTComponent[] comps = circuit._f11f2_(oldReference);

                                string message = SharedResources.TransProg("~MessageCrossReferenceWarningDuplicatedLabels").Replace("#Label#", Environment.NewLine + oldReference + Environment.NewLine).Replace("#Circuit#", Environment.NewLine + circuit.description + Environment.NewLine);
                                message = Regex.Replace(message, @"[\n\r]+\s*", Environment.NewLine);// hack: use '\n\r' without needing to type '\\'

                                DialogResult retVal = DialogResult.None;

                                // The short-circuit means the message box appears only when
                                // components with the new text already exist in this circuit.
                                if (comps == null ||
                                    comps.Length < 1 ||
                                    (retVal = MessageBox.Show(message, "FluidDraw Demo", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) == DialogResult.Yes)
                                {
                                    if (oldComps != null && oldComps.Length > 0)
                                    {
                                        if (!changedCircuits.Contains(circuit))
                                        {
                                            // One undo snapshot per circuit, taken before its
                                            // first change, so Cancel can restore it and success
                                            // adds one undo step.
                                            circuit.TakeUndoSnapshot();
                                            changedCircuits.Add(circuit);
                                        }
                                        foreach (FTComponent comp in oldComps)
                                        {
                                            comp._f26c8_ = oldReference;
                                            comp.changed = true;
                                        }
                                    }
                                }
                                else if (retVal == DialogResult.Cancel)
                                {
                                    cancel = true;
                                    // break leaves only this row's circuit loop; later rows are
                                    // still processed, but cancel stays true, so every changed
                                    // circuit is restored below.
                                    break;
                                }
                            }
                        }
                    }
                
                foreach (FTCircuit circuit in changedCircuits)
                {
                    if (cancel)
                        circuit.RestoreUndoSnapshot();
                    else
                        circuit.AddUndoStep("~ActionEditProperties", true);
                    circuit.SetChangedFlag();
                }
			}
			catch
			{
			}

			//unlock circuits
			foreach (FTCircuit circuit in lockedCircs)
				circuit.Unlock();

			// Runs after the unlock loop, which sits outside the try so that circuits are unlocked
			// even when an exception was swallowed.
			this.FillListControl();
            prj.SetChangedFlag(null);
        }

        /// <summary>
        /// Handles every cell click, but acts only on the button column of a data row: it applies
        /// pending edits, rebuilds the grid, then passes each component of the chosen circuit that
        /// carries the row's label to the parent window.
        /// </summary>
        private void ButtonSearchAndReplaceReference_Click(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				int rowIndex = e.RowIndex;
				int columnIndex = e.ColumnIndex;

				//Return if header was clicked
				if (rowIndex < 0 || columnIndex < 0)
					return;

                DataGridViewRow row = dataGridView1.Rows[rowIndex];

				//Only process if it is a button in a data row
				if (row.Tag != null && !row.IsNewRow && row.Cells[columnIndex] is DataGridViewButtonCell)
				{
					DataGridViewCell cell0 = row.Cells[0];
					//Verify that tag provides the target label
					if (cell0.Tag != null && cell0.Tag is string)
					{
						// The circuit and the label cell are read before the grid is rebuilt
						// below, because the rebuild replaces every row.
						FTCircuit circuit = this.GetSelection(row.Cells[1]);

						//Verify that circuit is known
						if (circuit != null)
						{
							try
							{
								string targetReferenceLabel = (string)cell0.Tag;
								//first ensure changed values are imported
								this.ButtonApply_Click(sender, e);
								//update the data grid
								this.FillListControl();

								//find components with matching name
								FTComponent[] comps = circuit._f11f2_(targetReferenceLabel);
								if (comps != null && comps.Length > 0)
								{
									//select and scroll into view
									foreach (FTComponent comp in comps)
										this.form._f11f3_(comp);
                                    return;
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
		/// Makes the components behind the selected rows the selection in their circuits: each
		/// circuit involved is cleared and every component in it is reset to Normal state, then the
		/// matching components are selected and the views are redrawn.
		/// </summary>
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (blockUpdates)
				return;

			List<FTCircuit>		selectedCircuits	= new List<FTCircuit>();
			FTCircuit.ComponentList<FTComponent>	selectedComps		= new FTCircuit.ComponentList<FTComponent>();
			try
			{
				foreach (DataGridViewRow selRow in this.dataGridView1.SelectedRows)
					if (selRow.Tag != null && !selRow.IsNewRow)
					{
						DataGridViewCell cell0 = selRow.Cells[0];
						if (cell0.Tag != null && cell0.Tag is string)
						{
							FTCircuit circuit = this.GetSelection(selRow.Cells[1]);
							if (circuit != null)
							{
								if (!selectedCircuits.Contains(circuit))
									selectedCircuits.Add(circuit);
								try
								{
									string reference = (string)cell0.Tag;
									FTComponent[] comps = circuit._f11f2_(reference);
									if (comps != null && comps.Length > 0)
									{
										foreach (FTComponent comp in comps)
											if (!selectedComps.Contains(comp))
												selectedComps.Add(comp);
									}
								}
								catch { }
							}
						}
					}

				//clear all selections
				foreach (FTCircuit circuit in selectedCircuits)
				{
					// Only circuits with a selected row are cleared; selections in other circuits
					// are left as they are.
					circuit.Lock();
					circuit._f3fb_();
					foreach (FTComponent comp in circuit.Components)
						comp.GraphProps.state = FTComponent.ComponentGraphics.State.Normal;
				}
				
				//select new comps
				foreach (FTComponent comp in selectedComps)
					comp.SelectObject();

				foreach (FTCircuit circuit in selectedCircuits)
				{
					circuit.Unlock();
					circuit.SetChangedFlag();
					this.form.InvalidateAllViews(circuit, false);
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Handling DataError keeps the grid from showing its default error dialog, for example
        /// when a combo Value is not among its Items.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

		private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            SharedResources.OpenHelp(this, "dlg-manage-cross-references");
        }

        /// <summary>
        /// Cancels the event it receives and opens the same help topic as the Help button.
        /// </summary>
        private void buttonHelp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.buttonHelp_Click(sender, new EventArgs());
        }

        protected override
        void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region	Windows Form Designer generated code

        /// <summary>
        /// The code indexes cells 0, 1 and 2 as label, circuit combo and button, matching the order
        /// of Column1 to Column3 in the AddRange call; texts starting with "~" are resource keys
        /// translated at run time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageCrossReferences));
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonApply
            // 
            this.ButtonApply.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonApply.Location = new System.Drawing.Point(337, 337);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(90, 23);
            this.ButtonApply.TabIndex = 7;
            this.ButtonApply.Text = "~ButtonApply";
            this.ButtonApply.UseVisualStyleBackColor = true;
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ButtonHelp.Location = new System.Drawing.Point(433, 337);
            this.ButtonHelp.Name = "ButtonHelp";
            this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
            this.ButtonHelp.TabIndex = 8;
            this.ButtonHelp.Text = "~ButtonHelp";
            this.ButtonHelp.UseVisualStyleBackColor = true;
            this.ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(256, 337);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(175, 337);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 5;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(520, 322);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ButtonSearchAndReplaceReference_Click);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "~LabelReferenceLabel";
            this.Column1.Name = "Column1";
            this.Column1.Width = 141;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "~ColumnHeaderContainingCircuit";
            this.Column2.Name = "Column2";
            this.Column2.Width = 169;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "~ColumnHeaderFindTarget";
            this.Column3.Name = "Column3";
            this.Column3.Text = "~ButtonFindTarget";
            this.Column3.Width = 141;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "~ColumnHeaderContainingCircuit";
            this.Column4.Name = "Column4";
            this.Column4.Width = 169;
            // 
            // ManageCrossReferences
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(520, 372);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "ManageCrossReferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ManageCrossReferences";
            this.Activated += new System.EventHandler(this.ManageCrossReferences_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManageCrossReferences_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
