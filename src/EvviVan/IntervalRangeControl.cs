/*
 * Lays out an editable grid that fills the control. Its six columns are reference label, interval
 * start, interval end, a read-only range, unit and a hidden display check box. The grid's
 * cell-edit, cell-enter, value-changed and editing-control events are wired to this control's
 * handlers. A fixed en-US number format is exposed as a shared static field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using EvviVan;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Accessibility;
using GalriVia;
namespace EvviVan
{
        public class IntervalRangeControl : UserControl
        {
                private double rangeStart;

                private double rangeEnd;

                private bool isUpdating;

                private global::System.Windows.Forms.ComboBox unitComboBox;

                /// <summary>
                /// This is built with useUserOverride false, so the user's regional settings cannot
                /// alter it. The decimal separator stays '.', so 1.5 formats as "1.5" even where
                /// the current culture would write "1,5".
                /// </summary>
                public static NumberFormatInfo UsNumberFormat = new CultureInfo("en-US", false).NumberFormat;

                private IContainer components;

                private DataGridView grid;

                private DataGridViewTextBoxColumn referenceLabelColumn;

                private DataGridViewTextBoxColumn intervalStartColumn;

                private DataGridViewTextBoxColumn intervalEndColumn;

                private DataGridViewTextBoxColumn rangeColumn;

                private global::GalriVia._c154_._c155_ unitColumn;

                private DataGridViewCheckBoxColumn displayColumn;

                public IntervalRangeControl()
                {
                        this.InitializeComponent();
                }

                private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
                {
                }

                private void UnitComboBoxSelectedIndexChanged(object sender, EventArgs e)
                {
                }

                private void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
                {
                }

                private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
                {
                }

                private void GridCellEnter(object sender, DataGridViewCellEventArgs e)
                {
                }

                protected override void Dispose(bool disposing)
                {
                        if (disposing && this.components != null)
                        {
                                this.components.Dispose();
                        }
                        base.Dispose(disposing);
                }

                /// <summary>
                /// BeginInit and EndInit bracket the grid setup so its settings are applied
                /// together. With EditOnEnter, editing starts as soon as a cell receives focus.
                /// Users may reorder columns, which changes each column's DisplayIndex but not the
                /// Index set by AddRange.
                /// </summary>
                private void InitializeComponent()
                {
                        this.grid = new DataGridView();
                        this.referenceLabelColumn = new DataGridViewTextBoxColumn();
                        this.intervalStartColumn = new DataGridViewTextBoxColumn();
                        this.intervalEndColumn = new DataGridViewTextBoxColumn();
                        this.rangeColumn = new DataGridViewTextBoxColumn();
                        this.unitColumn = new global::GalriVia._c154_._c155_();
                        this.displayColumn = new DataGridViewCheckBoxColumn();
                        ((ISupportInitialize)this.grid).BeginInit();
                        base.SuspendLayout();
                        this.grid.AllowUserToAddRows = false;
                        this.grid.AllowUserToDeleteRows = false;
                        this.grid.AllowUserToOrderColumns = true;
                        this.grid.AllowUserToResizeRows = false;
                        this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        this.grid.BackgroundColor = SystemColors.Control;
                        this.grid.BorderStyle = BorderStyle.None;
                        this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        this.grid.Columns.AddRange(new DataGridViewColumn[]
                        {
                                referenceLabelColumn,
                                intervalStartColumn,
                                intervalEndColumn,
                                rangeColumn,
                                unitColumn,
                                displayColumn
                        });
                        this.grid.Dock = DockStyle.Fill;
                        this.grid.EditMode = DataGridViewEditMode.EditOnEnter;
                        this.grid.Location = new Point(0, 0);
                        this.grid.MultiSelect = false;
                        this.grid.Name = "grid";
                        this.grid.RowHeadersVisible = false;
                        this.grid.ScrollBars = ScrollBars.Vertical;
                        this.grid.ShowCellToolTips = false;
                        this.grid.ShowEditingIcon = false;
                        this.grid.Size = new Size(482, 282);
                        this.grid.TabIndex = 2;
                        this.grid.CellEndEdit += GridCellEndEdit;
                        this.grid.CellEnter += GridCellEnter;
                        this.grid.CellValueChanged += GridCellValueChanged;
                        this.grid.EditingControlShowing += GridEditingControlShowing;
                        this.referenceLabelColumn.HeaderText = "~LabelReferenceLabel";
                        this.referenceLabelColumn.Name = "referenceLabelColumn";
                        this.intervalStartColumn.HeaderText = "~LabelIntervalStart";
                        this.intervalStartColumn.Name = "intervalStartColumn";
                        this.intervalEndColumn.HeaderText = "~LabelIntervalEnd";
                        this.intervalEndColumn.Name = "intervalEndColumn";
                        this.rangeColumn.HeaderText = "~ColumnHeaderRange";
                        this.rangeColumn.Name = "rangeColumn";
                        this.rangeColumn.ReadOnly = true;
                        this.unitColumn.HeaderText = "~LabelUnit";
                        this.unitColumn.Name = "unitColumn";
                        this.displayColumn.HeaderText = "~DoDisplay";
                        this.displayColumn.Name = "displayColumn";
                        this.displayColumn.Visible = false;
                        base.AutoScaleDimensions = new SizeF(6f, 13f);
                        base.AutoScaleMode = AutoScaleMode.Font;
                        base.Controls.Add(this.grid);
                        base.Name = "IntervalRangeControl";
                        base.Size = new Size(482, 282);
                        ((ISupportInitialize)this.grid).EndInit();
                        base.ResumeLayout(false);
                }
        }
}
