/*
 * Shows and edits one circuit component's name parameter and drawing layer in a properties dialog.
 * The form keeps only the component id and looks the component up on the circuit in each handler,
 * closing itself when the lookup returns null. Each activation reloads the fields unless
 * suppressReload is set, then selects the component if it is visible and repaints all views. Apply
 * writes the fields back under the circuit lock, with an undo snapshot before and an undo step
 * after, and OK runs Apply and then closes. The form adds itself to the parent window's
 * OpenDialogs when constructed and removes itself when closed.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	public partial class PartialGrafcetPropertiesForm : System.Windows.Forms.Form
	{
		private bool suppressReload;
		private System.Windows.Forms.GroupBox groupBoxName;
		private System.Windows.Forms.TextBox textBoxName;
		public System.Windows.Forms.Button ButtonHelp;
		public Button ButtonApply;
		public Button ButtonCancel;
		public Button ButtonOK;
		/// <summary>
		/// Only the id is stored, so every handler resolves the component again and notices if it
		/// has been deleted.
		/// </summary>
		long componentId;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		System.ComponentModel.IContainer components;

		public long ComponentId 
		{ 
			get { return componentId; }
		}
		
		/// <summary>
		/// Fields are not filled here; the first Activated event calls LoadData.
		/// </summary>
		public PartialGrafcetPropertiesForm( GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd )
		{
			InitializeComponent();
			SharedResources.TranslateControls( this );
			SharedResources.ReplaceHelpButton(this, ButtonHelp, new CancelEventHandler(HelpButtonClicked));
			parentWindow = parent_wnd;
			circ = ref_circ;
			parentWindow.OpenDialogs.Add( this );
			componentId = id;
		}
		
		
		public void LoadData()
		{
			// load data from component

			FTComponent component = circ._f3e2_( ComponentId );
			// close if component empty
			if( component == null )
			{
				Close();
				return;
			}

			circ.Lock();

			try
			{
				// A component without parameters gets a set from the library class matching its
				// MoName, and the circuit is marked changed. If no class matches, the parameters
				// stay null.
				GalriVia.ComponentLibrary.ComponentClass body = parentWindow._f808_._f2dee_( component._f261a_.MoName );
				if( component._f261a_.Parameter == null && body != null )
				{
					component._f261a_.Parameter = body._f3919_();
					circ.SetChangedFlag();
				}

				this.PopulateLayerList();

				SharedResources.TranslateControls( this );

				textBoxName.Text = component._f261a_.GetStringParameter( "name" );
			}
			catch
			{
			}

			// Unlock sits after the empty catch, so the lock is released even when loading throws.
			circ.Unlock();
		}
		
		private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			parentWindow.OpenDialogs.Remove( this );
		}	

		private void PopulateLayerList()
		{
			FTComponent component = circ._f3e2_( ComponentId );
			// close if component empty
			if( component == null )
			{
				Close();
				return;
			}

			// populate layers list box
			comboBoxLayer.SuspendLayout();
			comboBoxLayer.Items.Clear();
			// Index 0 is skipped, so the list holds layers 1 to 255. Missing layers are created
			// empty, so every item gets text such as "3 " followed by the layer's description.
			for( int i = 1; i < 256; i++ )
			{
				if( circ.Layers[i] == null )
					circ.Layers[i] = new FTCircuit.DrawingLayer();
				string layerDesc = ( circ.Layers[i].description != null ? circ.Layers[i].description : "" );
				comboBoxLayer.Items.Add( i.ToString() + " " + layerDesc );
			}

			int layer = component.GraphProps.layer;
			// Layer n is shown at index n-1. A value above 255 or below 0 falls back to layer 1,
			// which is index 0.
			if( layer < 0 || layer > 255 )
				layer = 1;

			comboBoxLayer.SelectedIndex = layer - 1;

			comboBoxLayer.ResumeLayout();
		}
		
		private void Form_Activated(object sender, System.EventArgs e)
		{
			try
			{
				FTComponent component = circ._f3e2_( ComponentId );
				// close if component empty
				if( component == null )
				{
					Close();
					return;
				}
			
				if( !suppressReload )
					this.LoadData();

				circ._f3fb_();

				if( component.GraphProps.visible )
					component.SelectObject();

				parentWindow.InvalidateAllViews( circ, true );
			}
			catch
			{
			}
		}
		
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.ButtonApply_Click(sender, e);
			parentWindow.Activate();
			Close();
		}
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			parentWindow.Activate();
			Close();
		}

		private void ButtonApply_Click(object sender, System.EventArgs e)
		{
			FTComponent component = circ._f3e2_( ComponentId );
			// close if component empty
			if( component == null )
			{
				Close();
				return;
			}
		
			// store data into component
			circ.Lock();
			circ.SetChangedFlag();

			// The snapshot is taken before layer and name change, and the undo step is added after
			// both, inside the same lock.
			circ.TakeUndoSnapshot();
			component.changed = true;

			// This reverses the mapping in PopulateLayerList: index 4 stores layer 5.
			int layer = comboBoxLayer.SelectedIndex + 1;
			component.GraphProps.layer = layer;

			// --- name ----
			component._f261a_.SetParameter( "name", textBoxName.Text );

			circ.AddUndoStep("~ActionEditProperties", true);
			circ.Unlock();

			// must be done after code (name) is written...
			circ._f208a_();

			// reload this form
			if( !suppressReload )
				this.LoadData();
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			FTComponent component = circ._f3e2_( ComponentId );
			// close if component empty
			if( component == null )
			{
				Close();
				return;
			}

			SharedResources.OpenHelp( this, "grafcet-ref-subgrafcet" );
		}

		private void HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Marks the event cancelled and routes it to the Help button's handler.
			e.Cancel = true;
			buttonHelp_Click( sender, new EventArgs() );
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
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
			groupBoxName = new System.Windows.Forms.GroupBox();
			textBoxName = new System.Windows.Forms.TextBox();
			ButtonHelp = new System.Windows.Forms.Button();
			ButtonApply = new System.Windows.Forms.Button();
			ButtonCancel = new System.Windows.Forms.Button();
			ButtonOK = new System.Windows.Forms.Button();
			this.comboBoxLayer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			groupBoxName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxName
			// 
			groupBoxName.Controls.Add(textBoxName);
			groupBoxName.Location = new System.Drawing.Point(7, 53);
			groupBoxName.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			groupBoxName.Name = "groupBoxName";
			groupBoxName.Size = new System.Drawing.Size(339, 51);
			groupBoxName.TabIndex = 2;
			groupBoxName.TabStop = false;
			groupBoxName.Text = "~GrafcetPartialGrafcetName";
			// 
			// textBoxName
			// 
			textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			textBoxName.Location = new System.Drawing.Point(13, 19);
			textBoxName.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new System.Drawing.Size(313, 20);
			textBoxName.TabIndex = 0;
			// 
			// ButtonHelp
			// 
			ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			ButtonHelp.Location = new System.Drawing.Point(271, 124);
			ButtonHelp.Name = "ButtonHelp";
			ButtonHelp.Size = new System.Drawing.Size(75, 23);
			ButtonHelp.TabIndex = 31;
			ButtonHelp.Text = "~ButtonHelp";
			ButtonHelp.UseVisualStyleBackColor = true;
			ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// ButtonApply
			// 
			ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			ButtonApply.Location = new System.Drawing.Point(175, 124);
			ButtonApply.Name = "ButtonApply";
			ButtonApply.Size = new System.Drawing.Size(90, 23);
			ButtonApply.TabIndex = 30;
			ButtonApply.Text = "~ButtonApply";
			ButtonApply.UseVisualStyleBackColor = true;
			ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// ButtonCancel
			// 
			ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			ButtonCancel.Location = new System.Drawing.Point(94, 124);
			ButtonCancel.Name = "ButtonCancel";
			ButtonCancel.Size = new System.Drawing.Size(75, 23);
			ButtonCancel.TabIndex = 29;
			ButtonCancel.Text = "~ButtonCancel";
			ButtonCancel.UseVisualStyleBackColor = true;
			ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOK
			// 
			ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			ButtonOK.Location = new System.Drawing.Point(13, 124);
			ButtonOK.Name = "ButtonOK";
			ButtonOK.Size = new System.Drawing.Size(75, 23);
			ButtonOK.TabIndex = 28;
			ButtonOK.Text = "~ButtonOK";
			ButtonOK.UseVisualStyleBackColor = true;
			ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// comboBoxLayer
			// 
			this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayer.FormattingEnabled = true;
			this.comboBoxLayer.Location = new System.Drawing.Point(95, 16);
			this.comboBoxLayer.Name = "comboBoxLayer";
			this.comboBoxLayer.Size = new System.Drawing.Size(251, 21);
			this.comboBoxLayer.TabIndex = 33;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(4, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 32;
			this.label3.Text = "~LabelLayer";
			// 
			// PartialGrafcetPropertiesForm
			// 
			this.AcceptButton = ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = ButtonCancel;
			this.ClientSize = new System.Drawing.Size(358, 159);
			this.Controls.Add(this.comboBoxLayer);
			this.Controls.Add(this.label3);
			this.Controls.Add(ButtonHelp);
			this.Controls.Add(ButtonApply);
			this.Controls.Add(ButtonCancel);
			this.Controls.Add(ButtonOK);
			this.Controls.Add(groupBoxName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PartialGrafcetPropertiesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~GrafcetPartialGrafcet";
			this.Activated += new System.EventHandler(this.Form_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			groupBoxName.ResumeLayout(false);
			groupBoxName.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		GalriVia.FTCircuit circ;
		
		private ApplicationWindow parentWindow;
		private System.Windows.Forms.ComboBox comboBoxLayer;
		private System.Windows.Forms.Label label3;
	}
}
