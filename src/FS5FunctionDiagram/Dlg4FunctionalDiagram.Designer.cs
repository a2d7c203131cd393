using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace FS5FunctionDiagram
{
    partial class Dlg4FunctionalDiagram : Form
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxTextColumns = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTextColumns = new System.Windows.Forms.TableLayoutPanel();
            this.labelTextColumnWidthUnit = new System.Windows.Forms.Label();
            this.labelTextColumnNumber = new System.Windows.Forms.Label();
            this.textBoxTextColumnWidth = new System.Windows.Forms.TextBox();
            this.labelTextColumnWidth = new System.Windows.Forms.Label();
            this.textBoxTextColumnNumber = new System.Windows.Forms.TextBox();
            this.groupBoxDiagramColumns = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelDiagramColumns = new System.Windows.Forms.TableLayoutPanel();
            this.buttonColor = new System.Windows.Forms.Button();
            this.labelDiagramColumnNumber = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.textBoxDiagramColumnNumber = new System.Windows.Forms.TextBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelDiagramColumnWidthUnit = new System.Windows.Forms.Label();
            this.labelDiagramColumnWidth = new System.Windows.Forms.Label();
            this.textBoxDiagramColumnWidth = new System.Windows.Forms.TextBox();
            this.textBoxRowHeight = new System.Windows.Forms.TextBox();
            this.labelRowHeight = new System.Windows.Forms.Label();
            this.labelRowHeightUnit = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanelRowHeight = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTextColumns.SuspendLayout();
            this.tableLayoutPanelTextColumns.SuspendLayout();
            this.groupBoxDiagramColumns.SuspendLayout();
            this.tableLayoutPanelDiagramColumns.SuspendLayout();
            this.tableLayoutPanelRowHeight.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTextColumns
            // 
            this.groupBoxTextColumns.Controls.Add(this.tableLayoutPanelTextColumns);
            this.groupBoxTextColumns.Location = new System.Drawing.Point(12, 12);
            this.groupBoxTextColumns.Name = "groupBoxTextColumns";
            this.groupBoxTextColumns.Size = new System.Drawing.Size(199, 83);
            this.groupBoxTextColumns.TabIndex = 0;
            this.groupBoxTextColumns.TabStop = false;
            this.groupBoxTextColumns.Text = "~LabelTextColumns";
            // 
            // tableLayoutPanelTextColumns
            // 
            this.tableLayoutPanelTextColumns.ColumnCount = 4;
            this.tableLayoutPanelTextColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTextColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTextColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTextColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextColumns.Controls.Add(this.labelTextColumnWidthUnit, 2, 1);
            this.tableLayoutPanelTextColumns.Controls.Add(this.labelTextColumnNumber, 0, 0);
            this.tableLayoutPanelTextColumns.Controls.Add(this.textBoxTextColumnWidth, 1, 1);
            this.tableLayoutPanelTextColumns.Controls.Add(this.labelTextColumnWidth, 0, 1);
            this.tableLayoutPanelTextColumns.Controls.Add(this.textBoxTextColumnNumber, 1, 0);
            this.tableLayoutPanelTextColumns.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanelTextColumns.Name = "tableLayoutPanelTextColumns";
            this.tableLayoutPanelTextColumns.RowCount = 3;
            this.tableLayoutPanelTextColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTextColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTextColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTextColumns.Size = new System.Drawing.Size(187, 58);
            this.tableLayoutPanelTextColumns.TabIndex = 0;
            // 
            // labelTextColumnWidthUnit
            // 
            this.labelTextColumnWidthUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTextColumnWidthUnit.AutoSize = true;
            this.labelTextColumnWidthUnit.Location = new System.Drawing.Point(146, 32);
            this.labelTextColumnWidthUnit.Name = "labelTextColumnWidthUnit";
            this.labelTextColumnWidthUnit.Size = new System.Drawing.Size(23, 13);
            this.labelTextColumnWidthUnit.TabIndex = 4;
            this.labelTextColumnWidthUnit.Text = "mm";
            // 
            // labelTextColumnNumber
            // 
            this.labelTextColumnNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelTextColumnNumber.AutoSize = true;
            this.labelTextColumnNumber.Location = new System.Drawing.Point(3, 6);
            this.labelTextColumnNumber.Name = "labelTextColumnNumber";
            this.labelTextColumnNumber.Size = new System.Drawing.Size(77, 13);
            this.labelTextColumnNumber.TabIndex = 0;
            this.labelTextColumnNumber.Text = "~LabelNumber";
            // 
            // textBoxTextColumnWidth
            // 
            this.textBoxTextColumnWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTextColumnWidth.Location = new System.Drawing.Point(86, 29);
            this.textBoxTextColumnWidth.Name = "textBoxTextColumnWidth";
            this.textBoxTextColumnWidth.Size = new System.Drawing.Size(54, 20);
            this.textBoxTextColumnWidth.TabIndex = 3;
            // 
            // labelTextColumnWidth
            // 
            this.labelTextColumnWidth.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelTextColumnWidth.AutoSize = true;
            this.labelTextColumnWidth.Location = new System.Drawing.Point(12, 32);
            this.labelTextColumnWidth.Name = "labelTextColumnWidth";
            this.labelTextColumnWidth.Size = new System.Drawing.Size(68, 13);
            this.labelTextColumnWidth.TabIndex = 2;
            this.labelTextColumnWidth.Text = "~LabelWidth";
            // 
            // textBoxTextColumnNumber
            // 
            this.textBoxTextColumnNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTextColumnNumber.Location = new System.Drawing.Point(86, 3);
            this.textBoxTextColumnNumber.Name = "textBoxTextColumnNumber";
            this.textBoxTextColumnNumber.Size = new System.Drawing.Size(54, 20);
            this.textBoxTextColumnNumber.TabIndex = 1;
            // 
            // groupBoxDiagramColumns
            // 
            this.groupBoxDiagramColumns.Controls.Add(this.tableLayoutPanelDiagramColumns);
            this.groupBoxDiagramColumns.Location = new System.Drawing.Point(217, 12);
            this.groupBoxDiagramColumns.Name = "groupBoxDiagramColumns";
            this.groupBoxDiagramColumns.Size = new System.Drawing.Size(195, 115);
            this.groupBoxDiagramColumns.TabIndex = 1;
            this.groupBoxDiagramColumns.TabStop = false;
            this.groupBoxDiagramColumns.Text = "~LabelDiagramColumns";
            // 
            // tableLayoutPanelDiagramColumns
            // 
            this.tableLayoutPanelDiagramColumns.ColumnCount = 4;
            this.tableLayoutPanelDiagramColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDiagramColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDiagramColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDiagramColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDiagramColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.buttonColor, 2, 2);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.labelDiagramColumnNumber, 0, 0);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.panelColor, 1, 2);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.textBoxDiagramColumnNumber, 1, 0);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.labelColor, 0, 2);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.labelDiagramColumnWidthUnit, 2, 1);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.labelDiagramColumnWidth, 0, 1);
            this.tableLayoutPanelDiagramColumns.Controls.Add(this.textBoxDiagramColumnWidth, 1, 1);
            this.tableLayoutPanelDiagramColumns.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanelDiagramColumns.Name = "tableLayoutPanelDiagramColumns";
            this.tableLayoutPanelDiagramColumns.RowCount = 4;
            this.tableLayoutPanelDiagramColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDiagramColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDiagramColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDiagramColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDiagramColumns.Size = new System.Drawing.Size(183, 84);
            this.tableLayoutPanelDiagramColumns.TabIndex = 0;
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonColor.AutoSize = true;
            this.buttonColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonColor.Location = new System.Drawing.Point(146, 55);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(26, 23);
            this.buttonColor.TabIndex = 7;
            this.buttonColor.Text = "...";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // labelDiagramColumnNumber
            // 
            this.labelDiagramColumnNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDiagramColumnNumber.AutoSize = true;
            this.labelDiagramColumnNumber.Location = new System.Drawing.Point(3, 6);
            this.labelDiagramColumnNumber.Name = "labelDiagramColumnNumber";
            this.labelDiagramColumnNumber.Size = new System.Drawing.Size(77, 13);
            this.labelDiagramColumnNumber.TabIndex = 0;
            this.labelDiagramColumnNumber.Text = "~LabelNumber";
            // 
            // panelColor
            // 
            this.panelColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelColor.BackColor = System.Drawing.Color.White;
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColor.Location = new System.Drawing.Point(86, 56);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(54, 20);
            this.panelColor.TabIndex = 6;
            // 
            // textBoxDiagramColumnNumber
            // 
            this.textBoxDiagramColumnNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDiagramColumnNumber.Location = new System.Drawing.Point(86, 3);
            this.textBoxDiagramColumnNumber.Name = "textBoxDiagramColumnNumber";
            this.textBoxDiagramColumnNumber.Size = new System.Drawing.Size(54, 20);
            this.textBoxDiagramColumnNumber.TabIndex = 1;
            // 
            // labelColor
            // 
            this.labelColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(16, 60);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(64, 13);
            this.labelColor.TabIndex = 5;
            this.labelColor.Text = "~LabelColor";
            // 
            // labelDiagramColumnWidthUnit
            // 
            this.labelDiagramColumnWidthUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDiagramColumnWidthUnit.AutoSize = true;
            this.labelDiagramColumnWidthUnit.Location = new System.Drawing.Point(146, 32);
            this.labelDiagramColumnWidthUnit.Name = "labelDiagramColumnWidthUnit";
            this.labelDiagramColumnWidthUnit.Size = new System.Drawing.Size(23, 13);
            this.labelDiagramColumnWidthUnit.TabIndex = 4;
            this.labelDiagramColumnWidthUnit.Text = "mm";
            // 
            // labelDiagramColumnWidth
            // 
            this.labelDiagramColumnWidth.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelDiagramColumnWidth.AutoSize = true;
            this.labelDiagramColumnWidth.Location = new System.Drawing.Point(12, 32);
            this.labelDiagramColumnWidth.Name = "labelDiagramColumnWidth";
            this.labelDiagramColumnWidth.Size = new System.Drawing.Size(68, 13);
            this.labelDiagramColumnWidth.TabIndex = 2;
            this.labelDiagramColumnWidth.Text = "~LabelWidth";
            // 
            // textBoxDiagramColumnWidth
            // 
            this.textBoxDiagramColumnWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDiagramColumnWidth.Location = new System.Drawing.Point(86, 29);
            this.textBoxDiagramColumnWidth.Name = "textBoxDiagramColumnWidth";
            this.textBoxDiagramColumnWidth.Size = new System.Drawing.Size(54, 20);
            this.textBoxDiagramColumnWidth.TabIndex = 3;
            // 
            // textBoxRowHeight
            // 
            this.textBoxRowHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRowHeight.Location = new System.Drawing.Point(102, 3);
            this.textBoxRowHeight.Name = "textBoxRowHeight";
            this.textBoxRowHeight.Size = new System.Drawing.Size(54, 20);
            this.textBoxRowHeight.TabIndex = 1;
            // 
            // labelRowHeight
            // 
            this.labelRowHeight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelRowHeight.AutoSize = true;
            this.labelRowHeight.Location = new System.Drawing.Point(3, 6);
            this.labelRowHeight.Name = "labelRowHeight";
            this.labelRowHeight.Size = new System.Drawing.Size(93, 13);
            this.labelRowHeight.TabIndex = 0;
            this.labelRowHeight.Text = "~LabelRowHeight";
            // 
            // labelRowHeightUnit
            // 
            this.labelRowHeightUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRowHeightUnit.AutoSize = true;
            this.labelRowHeightUnit.Location = new System.Drawing.Point(162, 6);
            this.labelRowHeightUnit.Name = "labelRowHeightUnit";
            this.labelRowHeightUnit.Size = new System.Drawing.Size(23, 13);
            this.labelRowHeightUnit.TabIndex = 2;
            this.labelRowHeightUnit.Text = "mm";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(14, 9);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(83, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(103, 9);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(83, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(192, 9);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(83, 23);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // tableLayoutPanelRowHeight
            // 
            this.tableLayoutPanelRowHeight.ColumnCount = 3;
            this.tableLayoutPanelRowHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRowHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRowHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRowHeight.Controls.Add(this.textBoxRowHeight, 1, 0);
            this.tableLayoutPanelRowHeight.Controls.Add(this.labelRowHeight, 0, 0);
            this.tableLayoutPanelRowHeight.Controls.Add(this.labelRowHeightUnit, 2, 0);
            this.tableLayoutPanelRowHeight.Location = new System.Drawing.Point(18, 101);
            this.tableLayoutPanelRowHeight.Name = "tableLayoutPanelRowHeight";
            this.tableLayoutPanelRowHeight.RowCount = 2;
            this.tableLayoutPanelRowHeight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRowHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRowHeight.Size = new System.Drawing.Size(187, 26);
            this.tableLayoutPanelRowHeight.TabIndex = 2;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelButtons.ColumnCount = 4;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHelp, 3, 1);
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(134, 132);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 2;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(278, 35);
            this.tableLayoutPanelButtons.TabIndex = 3;
            // 
            // Dlg4FunctionalDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 179);
            this.Controls.Add(this.tableLayoutPanelButtons);
            this.Controls.Add(this.tableLayoutPanelRowHeight);
            this.Controls.Add(this.groupBoxDiagramColumns);
            this.Controls.Add(this.groupBoxTextColumns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dlg4FunctionalDiagram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "~TitleFunctionalDiagramProperties";
            this.groupBoxTextColumns.ResumeLayout(false);
            this.tableLayoutPanelTextColumns.ResumeLayout(false);
            this.tableLayoutPanelTextColumns.PerformLayout();
            this.groupBoxDiagramColumns.ResumeLayout(false);
            this.tableLayoutPanelDiagramColumns.ResumeLayout(false);
            this.tableLayoutPanelDiagramColumns.PerformLayout();
            this.tableLayoutPanelRowHeight.ResumeLayout(false);
            this.tableLayoutPanelRowHeight.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxTextColumns;
        private System.Windows.Forms.Label labelTextColumnWidthUnit;
        private System.Windows.Forms.Label labelTextColumnWidth;
        private System.Windows.Forms.Label labelTextColumnNumber;
        private System.Windows.Forms.TextBox textBoxTextColumnNumber;
        private System.Windows.Forms.TextBox textBoxTextColumnWidth;
        private System.Windows.Forms.GroupBox groupBoxDiagramColumns;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.TextBox textBoxRowHeight;
        private System.Windows.Forms.Label labelRowHeight;
        private System.Windows.Forms.Label labelRowHeightUnit;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelDiagramColumnWidthUnit;
        private System.Windows.Forms.Label labelDiagramColumnWidth;
        private System.Windows.Forms.Label labelDiagramColumnNumber;
        private System.Windows.Forms.TextBox textBoxDiagramColumnNumber;
        private System.Windows.Forms.TextBox textBoxDiagramColumnWidth;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTextColumns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDiagramColumns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRowHeight;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
    }
}
