/*
 * Edits the static and sliding friction coefficients of two external parameter objects, either
 * typed in by hand or taken from a table of preset material pairs. Setting the properties fills
 * the text boxes. On load, the control picks the preset matching the stored pair. Choosing a
 * preset writes its values into the text boxes, and every text change runs CheckValue, which
 * validates and stores the numbers. internalUpdate stops the radio handler from reacting while
 * Load sets up the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	public class ctlMaterialFriction : UserControl
	{
		#region Variables
		private GalriVia.ComponentLibrary.ComponentClass.FTParameterReal muBExt;
		private GalriVia.ComponentLibrary.ComponentClass.FTParameterReal muMExt;
		private struct MuValues
		{
			public double mu_B;
			public double mu_M;

			public MuValues(double b, double m)
			{
				this.mu_B = b;
				this.mu_M = m;
			}
		}
		/// <summary>
		/// Keys 0 to 5 follow the order of the cbMaterial entries. For example, index 0 gives
		/// static 0.15 and sliding 0.10. Load indexes this table by position, so the keys must stay
		/// contiguous.
		/// </summary>
		private Dictionary<int, MuValues> MuExtVals = new Dictionary<int, MuValues>() {
			{0, new MuValues(0.15, 0.10)},
			{1, new MuValues(0.20, 0.15)},
			{2, new MuValues(0.60, 0.50)},
			{3, new MuValues(0.50, 0.30)},
			{4, new MuValues(0.03, 0.01)},
			{5, new MuValues(0.90, 0.70)}
		};
		/// <summary>
		/// true, wenn eine Zuweisung nicht durch den Nutzer erfolgt
		/// </summary>
		private bool internalUpdate;
		#endregion

		#region Properties
		public GalriVia.ComponentLibrary.ComponentClass.FTParameterReal mu_B_ext
		{
			set
			{
				try
				{
					muBExt = value;
					// Shows up to 12 significant digits. The text assignment fires
					// tbMuB_TextChanged, which may write the value back through CheckValue.
					this.tbMuB.Text = string.Format(SharedResources._f3a_, "{0:G12}", this.mu_B_ext.GetMoUnitValue());
				}
				catch { }
			}
			get { return muBExt; }
		}
		public GalriVia.ComponentLibrary.ComponentClass.FTParameterReal mu_M_ext
		{
			set
			{
				try
				{
					muMExt = value;
					this.tbMuM.Text = string.Format(SharedResources._f3a_, "{0:G12}", this.mu_M_ext.GetMoUnitValue());
				}
				catch { }
			}
			get { return muMExt; }
		}
		#endregion

		#region Methods
		public ctlMaterialFriction()
		{
			this.InitializeComponent();
		}

		private void ctlMaterialFriction_Load(object sender, EventArgs e)
		{
			internalUpdate = true;
			try
			{
				SharedResources._f259c_(this.cbMaterial);
				// With the combo disabled, setting the index does not make
				// cbMaterial_SelectedIndexChanged overwrite the text boxes.
				this.cbMaterial.Enabled = false;
				this.cbMaterial.SelectedIndex = 0;
				// A material is preselected only if the stored static value matches a list entry
				// within 1e-8; otherwise the manual option stays active. The stored sliding value
				// must match the same entry as well, so a different sliding value keeps the
				// manual option.
				for(int i=0;i<MuExtVals.Count;i++)
					if (Math.Abs(this.muBExt.GetMoUnitValue() - MuExtVals[i].mu_B) < 1e-8
						&& Math.Abs(this.muMExt.GetMoUnitValue() - MuExtVals[i].mu_M) < 1e-8)
					{
						// The combo is enabled before the index is set, so the preset values are
						// written into the boxes.
						this.cbMaterial.Enabled = true;
						this.cbMaterial.SelectedIndex = i;
						this.rbSelectMaterial.Checked = true;
						break;
					}
			}
			catch { }
			internalUpdate = false;
		}
		private void rbSelectMaterial_CheckedChanged(object sender, EventArgs e)
		{
			// Fires on both check and uncheck, because rbManual shares the group.
			if (internalUpdate) return;
			try
			{
				if (this.rbSelectMaterial.Checked)
				{
					this.lblMuM.Enabled = lblMuB.Enabled = false;
					this.tbMuM.Enabled = tbMuB.Enabled = false;
					this.cbMaterial.Enabled = true;
					// Called directly so the current preset is applied again even when the index
					// has not changed.
					cbMaterial_SelectedIndexChanged(cbMaterial, new EventArgs());
				}
				else
				{
					this.lblMuM.Enabled = lblMuB.Enabled = true;
					this.tbMuM.Enabled = tbMuB.Enabled = true;
					// Manual mode keeps whatever values the boxes already hold.
					this.cbMaterial.Enabled = false;
				}
			}
			catch { }
		}
		private void cbMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				double mu_B = 0, mu_M = 0;
				if (cbMaterial.Enabled)
				{
					int idx = cbMaterial.SelectedIndex;
					// An index of -1, meaning no selection, is not in the table and leaves the
					// boxes unchanged.
					if (MuExtVals.ContainsKey(idx))
					{
						mu_B = MuExtVals[idx].mu_B;
						mu_M = MuExtVals[idx].mu_M;
						// These assignments trigger the TextChanged handlers, which validate the
						// values and store them in the parameters.
						this.tbMuB.Text = string.Format(SharedResources._f3a_, "{0:G12}", mu_B);
						this.tbMuM.Text = string.Format(SharedResources._f3a_, "{0:G12}", mu_M);
					}
				}
			}
			catch { }
		}
		private void CheckValue(GalriVia.ComponentLibrary.ComponentClass.FTParameterReal param, TextBox tb)
		{
			try
			{
				bool err = false;
				double mu_B, mu_M;
				// Commas become dots before parsing. If both boxes parse and static is below
				// sliding, the value is rejected. Example: static 0.3 with sliding 0.5 makes the
				// edited box red and stores nothing.
				if (double.TryParse(tbMuB.Text.Replace(",", "."), System.Globalization.NumberStyles.Float, SharedResources._f3a_, out mu_B)
					&& double.TryParse(tbMuM.Text.Replace(",", "."), System.Globalization.NumberStyles.Float, SharedResources._f3a_, out mu_M))
				{
					if (mu_B < mu_M) err = true;
				}
				if (!err)
				{
					double val;
					if (double.TryParse(tb.Text.Replace(",", "."), System.Globalization.NumberStyles.Float, SharedResources._f3a_, out val))
					{
						// A margin of 1e-8 keeps values at the boundary from being rejected
						// through rounding. With a maximum of 2, 2.000000005 passes but 2.1 does
						// not.
						if (val < param.GetMoUnitMinValue() - 1e-8 || val > param.GetMoUnitMaxValue() + 1e-8) err = true;
						else
							param.SetValue(val, param.unit.GetUnitString());
					}
					else err = true;
				}
				// A rejected value leaves the parameter unchanged and only colours the box red.
				if (err) tb.ForeColor = Color.Red;
				else tb.ForeColor = Control.DefaultForeColor;
			}
			catch { }
		}
		private void tbMuB_TextChanged(object sender, System.EventArgs e)
		{
			// Both boxes are checked again because the ordering rule depends on both. Fixing one
			// box can make the other valid and store it too.
			CheckValue(this.muBExt, this.tbMuB);
			CheckValue(this.muMExt, this.tbMuM);
		}
		private void tbMuM_TextChanged(object sender, System.EventArgs e)
		{
			CheckValue(this.muMExt, this.tbMuM);
			CheckValue(this.muBExt, this.tbMuB);
		}
		#endregion


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tbMuM = new System.Windows.Forms.TextBox();
			this.tbMuB = new System.Windows.Forms.TextBox();
			this.lblMuM = new System.Windows.Forms.Label();
			this.lblMuB = new System.Windows.Forms.Label();
			this.cbMaterial = new System.Windows.Forms.ComboBox();
			this.rbManual = new System.Windows.Forms.RadioButton();
			this.rbSelectMaterial = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.ctlMass = new PhysicalParameterRow();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.tbMuM);
			this.groupBox1.Controls.Add(this.tbMuB);
			this.groupBox1.Controls.Add(this.lblMuM);
			this.groupBox1.Controls.Add(this.lblMuB);
			this.groupBox1.Controls.Add(this.cbMaterial);
			this.groupBox1.Controls.Add(this.rbManual);
			this.groupBox1.Controls.Add(this.rbSelectMaterial);
			this.groupBox1.Location = new System.Drawing.Point(3, 36);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(439, 149);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~PhysicalFriction";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(287, 123);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "(0..2)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(287, 97);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "(0..2)";
			// 
			// tbMuM
			// 
			this.tbMuM.Location = new System.Drawing.Point(181, 120);
			this.tbMuM.Name = "tbMuM";
			this.tbMuM.Size = new System.Drawing.Size(100, 20);
			this.tbMuM.TabIndex = 6;
			this.tbMuM.TextChanged += new System.EventHandler(this.tbMuM_TextChanged);
			// 
			// tbMuB
			// 
			this.tbMuB.Location = new System.Drawing.Point(181, 94);
			this.tbMuB.Name = "tbMuB";
			this.tbMuB.Size = new System.Drawing.Size(100, 20);
			this.tbMuB.TabIndex = 5;
			this.tbMuB.TextChanged += new System.EventHandler(this.tbMuB_TextChanged);
			// 
			// lblMuM
			// 
			this.lblMuM.AutoSize = true;
			this.lblMuM.Location = new System.Drawing.Point(22, 123);
			this.lblMuM.Name = "lblMuM";
			this.lblMuM.Size = new System.Drawing.Size(168, 13);
			this.lblMuM.TabIndex = 4;
			this.lblMuM.Text = "~PhysicalSlidingFrictionCoefficient";
			// 
			// lblMuB
			// 
			this.lblMuB.AutoSize = true;
			this.lblMuB.Location = new System.Drawing.Point(22, 97);
			this.lblMuB.Name = "lblMuB";
			this.lblMuB.Size = new System.Drawing.Size(164, 13);
			this.lblMuB.TabIndex = 3;
			this.lblMuB.Text = "~PhysicalStaticFrictionCoefficient";
			// 
			// cbMaterial
			// 
			this.cbMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMaterial.FormattingEnabled = true;
			this.cbMaterial.Items.AddRange(new object[] {
            "~MaterialFrictionSteelOnSteel",
            "~MaterialFrictionCastIronOnCastIron",
            "~MaterialFrictionWoodOnWood",
            "~MaterialFrictionSteelOnWood",
            "~MaterialFrictionSteelOnIce",
            "~MaterialFrictionTireOnAsphalt"});
			this.cbMaterial.Location = new System.Drawing.Point(25, 42);
			this.cbMaterial.Name = "cbMaterial";
			this.cbMaterial.Size = new System.Drawing.Size(291, 21);
			this.cbMaterial.TabIndex = 2;
			this.cbMaterial.SelectedIndexChanged += new System.EventHandler(this.cbMaterial_SelectedIndexChanged);
			// 
			// rbManual
			// 
			this.rbManual.AutoSize = true;
			this.rbManual.Checked = true;
			this.rbManual.Location = new System.Drawing.Point(6, 71);
			this.rbManual.Name = "rbManual";
			this.rbManual.Size = new System.Drawing.Size(130, 17);
			this.rbManual.TabIndex = 1;
			this.rbManual.TabStop = true;
			this.rbManual.Text = "~OptionEnterManually";
			this.rbManual.UseVisualStyleBackColor = true;
			// 
			// rbSelectMaterial
			// 
			this.rbSelectMaterial.AutoSize = true;
			this.rbSelectMaterial.Location = new System.Drawing.Point(6, 19);
			this.rbSelectMaterial.Name = "rbSelectMaterial";
			this.rbSelectMaterial.Size = new System.Drawing.Size(125, 17);
			this.rbSelectMaterial.TabIndex = 0;
			this.rbSelectMaterial.Text = "~LabelSelectMaterial";
			this.rbSelectMaterial.UseVisualStyleBackColor = true;
			this.rbSelectMaterial.CheckedChanged += new System.EventHandler(this.rbSelectMaterial_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lblNote);
			this.groupBox2.Location = new System.Drawing.Point(3, 191);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(439, 66);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			// 
			// lblNote
			// 
			this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNote.Location = new System.Drawing.Point(6, 16);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(416, 43);
			this.lblNote.TabIndex = 13;
			this.lblNote.Text = "~NoteFrictionDependsOnMountingAngle";
			this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ctlMass
			// 
			this.ctlMass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctlMass.Label = "~PhysicalMovingMass";
			this.ctlMass.Location = new System.Drawing.Point(9, 10);
			this.ctlMass.Margin = new System.Windows.Forms.Padding(0);
			this.ctlMass.Name = "ctlMass";
			this.ctlMass.Parameter = null;
			this.ctlMass.Size = new System.Drawing.Size(433, 23);
			this.ctlMass.TabIndex = 0;
			this.ctlMass._f1f52_ = true;
			this.ctlMass._f1f51_ = true;
			// 
			// ctlMaterialFriction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ctlMass);
			this.Name = "ctlMaterialFriction";
			this.Size = new System.Drawing.Size(445, 266);
			this.Load += new System.EventHandler(this.ctlMaterialFriction_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Vom Komponenten-Designer generierter Code

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbMuM;
		private System.Windows.Forms.TextBox tbMuB;
		private System.Windows.Forms.Label lblMuM;
		private System.Windows.Forms.Label lblMuB;
		private System.Windows.Forms.ComboBox cbMaterial;
		private System.Windows.Forms.RadioButton rbManual;
		private System.Windows.Forms.RadioButton rbSelectMaterial;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblNote;
		public PhysicalParameterRow ctlMass;
		#endregion
	}
}
