namespace EvviVan
{
	public partial class UCType : System.Windows.Forms.UserControl
	{
		public GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style;
		public CallBackDelegate callback;
		private bool done;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioSNW;
		private System.Windows.Forms.RadioButton radioNSW;
		private System.Windows.Forms.RadioButton radioWNS;
		private System.Windows.Forms.RadioButton radioWSN;
		private System.Windows.Forms.RadioButton radioSNE;
		private System.Windows.Forms.RadioButton radioNSE;
		private System.Windows.Forms.RadioButton radioENS;
		private System.Windows.Forms.RadioButton radioESN;
		private System.Windows.Forms.RadioButton radioNWE;
		private System.Windows.Forms.RadioButton radioNEW;
		private System.Windows.Forms.RadioButton radioEWN;
		private System.Windows.Forms.RadioButton radioWEN;
		private System.Windows.Forms.RadioButton radioSWE;
		private System.Windows.Forms.RadioButton radioSEW;
		private System.Windows.Forms.RadioButton radioEWS;
		private System.Windows.Forms.RadioButton radioWES;
		private System.Windows.Forms.RadioButton radioNormal;
		private System.Windows.Forms.RadioButton radioSmall;
		private System.Windows.Forms.RadioButton radioNone;
		private System.Windows.Forms.RadioButton radioIntL;
		private System.Windows.Forms.RadioButton radioIntR;
		private System.Windows.Forms.RadioButton radioIntT;
		private System.Windows.Forms.RadioButton radioIntB;
		private System.Windows.Forms.RadioButton radioBridgeS;
		private System.Windows.Forms.RadioButton radioBridgeN;
		private System.Windows.Forms.RadioButton radioBridgeW;
		private System.Windows.Forms.RadioButton radioBridgeE;
		private System.Windows.Forms.GroupBox groupJunction;
		private System.Windows.Forms.GroupBox groupBridge;
		private System.Windows.Forms.GroupBox groupInterruption;
		private System.Windows.Forms.GroupBox groupDistributor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.RadioButton radioCircle;
		public bool allowNorth = true;
		public bool allowSouth = true;
		public bool allowEast = true;
		public bool allowWest = true;
		public bool showInterruption = true;
		public bool showBridge = true;
		public bool showJunction = true;
		public UCType() 
			{
			this.InitializeComponent();
		}
		private System.Collections.Generic.List<System.Windows.Forms.RadioButton> GetRadioButtons()
			{
			System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = new System.Collections.Generic.List<System.Windows.Forms.RadioButton>();
			foreach (System.Windows.Forms.Control control in this.Controls)
				if (control is System.Windows.Forms.GroupBox)
					foreach (System.Windows.Forms.Control controlControl in control.Controls)
						if (controlControl is System.Windows.Forms.RadioButton)
							{
							System.Windows.Forms.RadioButton radionButton = (System.Windows.Forms.RadioButton)controlControl;
							radioButtons.Add(radionButton);
						}
			return radioButtons;
		}
		private void UpdateDisabledImages()
			{
			try
				{
				System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = this.GetRadioButtons();
				foreach (System.Windows.Forms.RadioButton r in radioButtons)
					{
					if (r.Enabled == false && r.Image != null)
						{
						if (r.Tag == null)
							r.Tag = r.Image;
						using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap((System.Drawing.Image)r.Tag))
							r.Image = (System.Drawing.Image)GalriVia._c164_._f2ce9_(bmp, System.Drawing.Color.Black, System.Drawing.Color.LightGray);
					}
					else
					{
					if (r.Tag != null && r.Tag is System.Drawing.Image)
						r.Image = (System.Drawing.Image)r.Tag;
					}
				}
			}
			catch
				{
				}
		}
		private System.Windows.Forms.RadioButton GetRadioButton(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style)
			{
			try
				{
				switch (style)
					{
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Normal:
						{
						return this.radioNormal;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Small:
						{
						return this.radioSmall;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.None:
						{
						return this.radioNone;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Circle:
						{
						return this.radioCircle;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL:
						{
						return this.radioIntL;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR:
						{
						return this.radioIntR;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT:
						{
						return this.radioIntT;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB:
						{
						return this.radioIntB;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRS:
						{
						return this.radioBridgeS;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRN:
						{
						return this.radioBridgeN;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRE:
						{
						return this.radioBridgeE;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRW:
						{
						return this.radioBridgeW;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNW:
						{
						return this.radioSNW;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNE:
						{
						return this.radioSNE;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SWE:
						{
						return this.radioSWE;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SEW:
						{
						return this.radioSEW;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSW:
						{
						return this.radioNSW;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSE:
						{
						return this.radioNSE;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NWE:
						{
						return this.radioNWE;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NEW:
						{
						return this.radioNEW;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WES:
						{
						return this.radioWES;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WEN:
						{
						return this.radioWEN;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WSN:
						{
						return this.radioWSN;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WNS:
						{
						return this.radioWNS;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWS:
						{
						return this.radioEWS;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWN:
						{
						return this.radioEWN;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ESN:
						{
						return this.radioESN;
					}
					case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ENS:
						{
						return this.radioENS;
					}
				}
			}
			catch
				{
			}
			return null;
		}
		public System.Drawing.Bitmap GetBitmap(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style)
			{
			try
				{
				System.Windows.Forms.RadioButton r = this.GetRadioButton(style);
				if (r != null && r.Image != null)
					return new System.Drawing.Bitmap(r.Image);
			}
			catch
				{
			}
			return null;
		}
		public System.Drawing.Bitmap GetSelectedBitmap()
			{
			try
				{
				System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = this.GetRadioButtons();
				foreach (System.Windows.Forms.RadioButton r in radioButtons)
					if (r.Checked && r.Image != null)
						return new System.Drawing.Bitmap(r.Image);
			}
			catch
				{
			}
			return null;
		}
		public void UncheckOthers(System.Windows.Forms.RadioButton new_check)
			{
			try
				{
				System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = this.GetRadioButtons();
				foreach (System.Windows.Forms.RadioButton r in radioButtons)
					if (r != new_check)
						r.Checked = false;
				this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined; 
			}
			catch
				{
			}
		}
		public void Setup()
			{
			try
				{
				System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = this.GetRadioButtons();
				foreach (System.Windows.Forms.RadioButton r in radioButtons)
					if (r.Image != null)
						if (r.Width != r.Image.Width || r.Height != r.Image.Height)
							r.Image = (System.Drawing.Image)new System.Drawing.Bitmap(r.Image, r.Width, r.Height);
			}
			catch
				{
			}
			if (this.style == 0)
				this.radioNormal.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Small)
				this.radioSmall.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.None)
				this.radioNone.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Circle)
				this.radioCircle.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL)
				this.radioIntL.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR)
				this.radioIntR.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT)
				this.radioIntT.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB)
				this.radioIntB.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRS)
				this.radioBridgeS.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRN)
				this.radioBridgeN.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRE)
				this.radioBridgeE.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRW)
				this.radioBridgeW.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNW)
				this.radioSNW.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNE)
				this.radioSNE.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SWE)
				this.radioSWE.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SEW)
				this.radioSEW.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSW)
				this.radioNSW.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSE)
				this.radioNSE.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NWE)
				this.radioNWE.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NEW)
				this.radioNEW.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WES)
				this.radioWES.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WEN)
				this.radioWEN.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WSN)
				this.radioWSN.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WNS)
				this.radioWNS.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWS)
				this.radioEWS.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWN)
				this.radioEWN.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ESN)
				this.radioESN.Checked = true;
			else if (this.style == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ENS)
				this.radioENS.Checked = true; 
			this.radioSNW.Enabled = this.allowSouth && this.allowNorth && this.allowWest;
			this.radioSNE.Enabled = this.allowSouth && this.allowNorth && this.allowEast;
			this.radioSWE.Enabled = this.allowSouth && this.allowWest && this.allowEast;
			this.radioSEW.Enabled = this.allowSouth && this.allowEast && this.allowWest;
			this.radioNSW.Enabled = this.allowNorth && this.allowSouth && this.allowWest;
			this.radioNSE.Enabled = this.allowNorth && this.allowSouth && this.allowEast;
			this.radioNWE.Enabled = this.allowNorth && this.allowWest && this.allowEast;
			this.radioNEW.Enabled = this.allowNorth && this.allowEast && this.allowWest;
			this.radioWES.Enabled = this.allowWest && this.allowEast && this.allowSouth;
			this.radioWEN.Enabled = this.allowWest && this.allowEast && this.allowNorth;
			this.radioWSN.Enabled = this.allowWest && this.allowSouth && this.allowNorth;
			this.radioWNS.Enabled = this.allowWest && this.allowNorth && this.allowSouth;
			this.radioEWS.Enabled = this.allowEast && this.allowWest && this.allowSouth;
			this.radioEWN.Enabled = this.allowEast && this.allowWest && this.allowNorth;
			this.radioESN.Enabled = this.allowEast && this.allowSouth && this.allowNorth;
			this.radioENS.Enabled = this.allowEast && this.allowNorth && this.allowSouth;
			this.radioBridgeE.Enabled = this.allowNorth || this.allowSouth;
			this.radioBridgeW.Enabled = this.allowNorth || this.allowSouth;
			this.radioBridgeN.Enabled = this.allowEast || this.allowWest;
			this.radioBridgeS.Enabled = this.allowEast || this.allowWest;
			this.radioIntL.Enabled = this.allowEast || this.allowWest;
			this.radioIntR.Enabled = this.allowEast || this.allowWest;
			this.radioIntT.Enabled = this.allowNorth || this.allowSouth;
			this.radioIntB.Enabled = this.allowNorth || this.allowSouth; 
			this.UpdateDisabledImages();
			if (!this.showInterruption && !this.radioIntB.Checked && 
				!this.radioIntT.Checked && !this
				.radioIntL.Checked && 
				!this.radioIntR.Checked)
				{
				this.groupInterruption.Visible = false;
				this.groupBridge.Top = this.groupInterruption.Top;
			}
			if (!this.showBridge)
				this.groupBridge.Visible = false;
			if (!this.showJunction)
				this.groupJunction.Visible = false;
		}
		private void UCType_Load(object sender, System.EventArgs e)
			{
			this.done = false;
			this.timer.Start();
		}
		private void RadioButton_Click(object sender, System.EventArgs e)
			{
			((System.Windows.Forms.RadioButton)sender).Checked = !((System.Windows.Forms.RadioButton)sender).Checked;
		}
		private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
			{
			if (sender is System.Windows.Forms.RadioButton)
				if (((System.Windows.Forms.RadioButton)sender).Checked)
					{
					this.UncheckOthers((System.Windows.Forms.RadioButton)sender);
					if (this.radioNormal.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Normal;
					else if (this.radioSmall.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Small;
					else if (this.radioNone.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.None;
					else if (this.radioCircle.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Circle;
					else if (this.radioIntL.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL;
					else if (this.radioIntR.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR;
					else if (this.radioIntT.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT;
					else if (this.radioIntB.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB;
					else if (this.radioBridgeS.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRS;
					else if (this.radioBridgeN.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRN;
					else if (this.radioBridgeE.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRE;
					else if (this.radioBridgeW.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.BRW;
					else if (this.radioSNW.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNW;
					else if (this.radioSNE.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SNE;
					else if (this.radioSWE.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SWE;
					else if (this.radioSEW.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.SEW;
					else if (this.radioNSW.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSW;
					else if (this.radioNSE.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NSE;
					else if (this.radioNWE.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NWE;
					else if (this.radioNEW.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.NEW;
					else if (this.radioWES.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WES;
					else if (this.radioWEN.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WEN;
					else if (this.radioWSN.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WSN;
					else if (this.radioWNS.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.WNS;
					else if (this.radioEWS.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWS;
					else if (this.radioEWN.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.EWN;
					else if (this.radioESN.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ESN;
					else if (this.radioENS.Checked)
						this.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.ENS;
					if (this.callback != null)
						this.callback(this.style);
				}
		}
		private void timer_Tick(object sender, System.EventArgs e)
			{
			if (!this.done)
				{
				this.done = true;
				this.timer.Stop(); 
				System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtons = this.GetRadioButtons();
				foreach (System.Windows.Forms.RadioButton r in radioButtons)
					r.Click += new System.EventHandler(this.RadioButton_Click);
			}
		}
		protected override void Dispose(bool disposing)
			{
			if (disposing && (this.components != null))
				{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.groupJunction = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBridge = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupInterruption = new System.Windows.Forms.GroupBox();
			this.groupDistributor = new System.Windows.Forms.GroupBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.radioCircle = new System.Windows.Forms.RadioButton();
			this.radioNormal = new System.Windows.Forms.RadioButton();
			this.radioSmall = new System.Windows.Forms.RadioButton();
			this.radioNone = new System.Windows.Forms.RadioButton();
			this.radioIntL = new System.Windows.Forms.RadioButton();
			this.radioIntR = new System.Windows.Forms.RadioButton();
			this.radioIntT = new System.Windows.Forms.RadioButton();
			this.radioIntB = new System.Windows.Forms.RadioButton();
			this.radioBridgeS = new System.Windows.Forms.RadioButton();
			this.radioBridgeN = new System.Windows.Forms.RadioButton();
			this.radioBridgeE = new System.Windows.Forms.RadioButton();
			this.radioBridgeW = new System.Windows.Forms.RadioButton();
			this.radioSNW = new System.Windows.Forms.RadioButton();
			this.radioWES = new System.Windows.Forms.RadioButton();
			this.radioEWS = new System.Windows.Forms.RadioButton();
			this.radioSEW = new System.Windows.Forms.RadioButton();
			this.radioSWE = new System.Windows.Forms.RadioButton();
			this.radioWEN = new System.Windows.Forms.RadioButton();
			this.radioEWN = new System.Windows.Forms.RadioButton();
			this.radioNEW = new System.Windows.Forms.RadioButton();
			this.radioNWE = new System.Windows.Forms.RadioButton();
			this.radioESN = new System.Windows.Forms.RadioButton();
			this.radioENS = new System.Windows.Forms.RadioButton();
			this.radioNSE = new System.Windows.Forms.RadioButton();
			this.radioSNE = new System.Windows.Forms.RadioButton();
			this.radioNSW = new System.Windows.Forms.RadioButton();
			this.radioWSN = new System.Windows.Forms.RadioButton();
			this.radioWNS = new System.Windows.Forms.RadioButton();
			this.groupJunction.SuspendLayout();
			this.groupBridge.SuspendLayout();
			this.groupInterruption.SuspendLayout();
			this.groupDistributor.SuspendLayout();
			this.SuspendLayout();
			this.groupJunction.Controls.Add(this.label3);
			this.groupJunction.Controls.Add(this.radioSNW);
			this.groupJunction.Controls.Add(this.radioWES);
			this.groupJunction.Controls.Add(this.radioEWS);
			this.groupJunction.Controls.Add(this.radioSEW);
			this.groupJunction.Controls.Add(this.radioSWE);
			this.groupJunction.Controls.Add(this.radioWEN);
			this.groupJunction.Controls.Add(this.radioEWN);
			this.groupJunction.Controls.Add(this.radioNEW);
			this.groupJunction.Controls.Add(this.radioNWE);
			this.groupJunction.Controls.Add(this.radioESN);
			this.groupJunction.Controls.Add(this.radioENS);
			this.groupJunction.Controls.Add(this.radioNSE);
			this.groupJunction.Controls.Add(this.radioSNE);
			this.groupJunction.Controls.Add(this.radioNSW);
			this.groupJunction.Controls.Add(this.radioWSN);
			this.groupJunction.Controls.Add(this.radioWNS);
			this.groupJunction.Location = new System.Drawing.Point(241, 3);
			this.groupJunction.Name = "groupJunction";
			this.groupJunction.Size = new System.Drawing.Size(225, 276);
			this.groupJunction.TabIndex = 3;
			this.groupJunction.TabStop = false;
			this.groupJunction.Text = "~LabelElectricJunction";
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 234);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(213, 39);
			this.label3.TabIndex = 33;
			this.label3.Text = "~NoteTerminalTargets";
			this.groupBridge.Controls.Add(this.label2);
			this.groupBridge.Controls.Add(this.radioBridgeS);
			this.groupBridge.Controls.Add(this.radioBridgeN);
			this.groupBridge.Controls.Add(this.radioBridgeE);
			this.groupBridge.Controls.Add(this.radioBridgeW);
			this.groupBridge.Location = new System.Drawing.Point(0, 158);
			this.groupBridge.Name = "groupBridge";
			this.groupBridge.Size = new System.Drawing.Size(225, 121);
			this.groupBridge.TabIndex = 2;
			this.groupBridge.TabStop = false;
			this.groupBridge.Text = "~LabelElectricBridge";
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(213, 46);
			this.label2.TabIndex = 33;
			this.label2.Text = "~NoteAutoBridging";
			this.groupInterruption.Controls.Add(this.radioIntL);
			this.groupInterruption.Controls.Add(this.radioIntR);
			this.groupInterruption.Controls.Add(this.radioIntT);
			this.groupInterruption.Controls.Add(this.radioIntB);
			this.groupInterruption.Location = new System.Drawing.Point(3, 79);
			this.groupInterruption.Name = "groupInterruption";
			this.groupInterruption.Size = new System.Drawing.Size(222, 73);
			this.groupInterruption.TabIndex = 1;
			this.groupInterruption.TabStop = false;
			this.groupInterruption.Text = "~LabelElectricInterruption";
			this.groupDistributor.Controls.Add(this.radioCircle);
			this.groupDistributor.Controls.Add(this.radioNormal);
			this.groupDistributor.Controls.Add(this.radioSmall);
			this.groupDistributor.Controls.Add(this.radioNone);
			this.groupDistributor.Location = new System.Drawing.Point(0, 0);
			this.groupDistributor.Name = "groupDistributor";
			this.groupDistributor.Size = new System.Drawing.Size(225, 73);
			this.groupDistributor.TabIndex = 0;
			this.groupDistributor.TabStop = false;
			this.groupDistributor.Text = "~T-Distributor";
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			this.radioCircle.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioCircle.AutoCheck = false;
			this.radioCircle.Image = global::EvviVan.Properties.Resources.tricon_circle;
			this.radioCircle.Location = new System.Drawing.Point(114, 19);
			this.radioCircle.Name = "radioCircle";
			this.radioCircle.Size = new System.Drawing.Size(48, 48);
			this.radioCircle.TabIndex = 2;
			this.radioCircle.TabStop = true;
			this.radioCircle.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNormal.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNormal.AutoCheck = false;
			this.radioNormal.Image = global::EvviVan.Properties.Resources.tricon_norm;
			this.radioNormal.Location = new System.Drawing.Point(6, 19);
			this.radioNormal.Name = "radioNormal";
			this.radioNormal.Size = new System.Drawing.Size(48, 48);
			this.radioNormal.TabIndex = 0;
			this.radioNormal.TabStop = true;
			this.radioNormal.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioSmall.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioSmall.AutoCheck = false;
			this.radioSmall.Image = global::EvviVan.Properties.Resources.tricon_small;
			this.radioSmall.Location = new System.Drawing.Point(60, 19);
			this.radioSmall.Name = "radioSmall";
			this.radioSmall.Size = new System.Drawing.Size(48, 48);
			this.radioSmall.TabIndex = 1;
			this.radioSmall.TabStop = true;
			this.radioSmall.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNone.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNone.AutoCheck = false;
			this.radioNone.Image = global::EvviVan.Properties.Resources.tricon_none;
			this.radioNone.Location = new System.Drawing.Point(168, 19);
			this.radioNone.Name = "radioNone";
			this.radioNone.Size = new System.Drawing.Size(48, 48);
			this.radioNone.TabIndex = 3;
			this.radioNone.TabStop = true;
			this.radioNone.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioIntL.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioIntL.AutoCheck = false;
			this.radioIntL.Image = global::EvviVan.Properties.Resources.tricon_breakL;
			this.radioIntL.Location = new System.Drawing.Point(6, 19);
			this.radioIntL.Name = "radioIntL";
			this.radioIntL.Size = new System.Drawing.Size(48, 48);
			this.radioIntL.TabIndex = 0;
			this.radioIntL.TabStop = true;
			this.radioIntL.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioIntR.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioIntR.AutoCheck = false;
			this.radioIntR.Image = global::EvviVan.Properties.Resources.tricon_breakR;
			this.radioIntR.Location = new System.Drawing.Point(60, 19);
			this.radioIntR.Name = "radioIntR";
			this.radioIntR.Size = new System.Drawing.Size(48, 48);
			this.radioIntR.TabIndex = 1;
			this.radioIntR.TabStop = true;
			this.radioIntR.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioIntT.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioIntT.AutoCheck = false;
			this.radioIntT.Image = global::EvviVan.Properties.Resources.tricon_breakT;
			this.radioIntT.Location = new System.Drawing.Point(114, 19);
			this.radioIntT.Name = "radioIntT";
			this.radioIntT.Size = new System.Drawing.Size(48, 48);
			this.radioIntT.TabIndex = 2;
			this.radioIntT.TabStop = true;
			this.radioIntT.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioIntB.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioIntB.AutoCheck = false;
			this.radioIntB.Image = global::EvviVan.Properties.Resources.tricon_breakB;
			this.radioIntB.Location = new System.Drawing.Point(168, 19);
			this.radioIntB.Name = "radioIntB";
			this.radioIntB.Size = new System.Drawing.Size(48, 48);
			this.radioIntB.TabIndex = 3;
			this.radioIntB.TabStop = true;
			this.radioIntB.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioBridgeS.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioBridgeS.AutoCheck = false;
			this.radioBridgeS.Image = global::EvviVan.Properties.Resources.tricon_bs;
			this.radioBridgeS.Location = new System.Drawing.Point(6, 19);
			this.radioBridgeS.Name = "radioBridgeS";
			this.radioBridgeS.Size = new System.Drawing.Size(48, 48);
			this.radioBridgeS.TabIndex = 0;
			this.radioBridgeS.TabStop = true;
			this.radioBridgeS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioBridgeN.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioBridgeN.AutoCheck = false;
			this.radioBridgeN.Image = global::EvviVan.Properties.Resources.tricon_bn;
			this.radioBridgeN.Location = new System.Drawing.Point(60, 19);
			this.radioBridgeN.Name = "radioBridgeN";
			this.radioBridgeN.Size = new System.Drawing.Size(48, 48);
			this.radioBridgeN.TabIndex = 1;
			this.radioBridgeN.TabStop = true;
			this.radioBridgeN.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioBridgeE.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioBridgeE.AutoCheck = false;
			this.radioBridgeE.Image = global::EvviVan.Properties.Resources.tricon_be;
			this.radioBridgeE.Location = new System.Drawing.Point(168, 19);
			this.radioBridgeE.Name = "radioBridgeE";
			this.radioBridgeE.Size = new System.Drawing.Size(48, 48);
			this.radioBridgeE.TabIndex = 3;
			this.radioBridgeE.TabStop = true;
			this.radioBridgeE.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioBridgeW.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioBridgeW.AutoCheck = false;
			this.radioBridgeW.Image = global::EvviVan.Properties.Resources.tricon_bw;
			this.radioBridgeW.Location = new System.Drawing.Point(114, 19);
			this.radioBridgeW.Name = "radioBridgeW";
			this.radioBridgeW.Size = new System.Drawing.Size(48, 48);
			this.radioBridgeW.TabIndex = 2;
			this.radioBridgeW.TabStop = true;
			this.radioBridgeW.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioSNW.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioSNW.AutoCheck = false;
			this.radioSNW.Image = global::EvviVan.Properties.Resources.tricon_snw;
			this.radioSNW.Location = new System.Drawing.Point(6, 19);
			this.radioSNW.Name = "radioSNW";
			this.radioSNW.Size = new System.Drawing.Size(48, 48);
			this.radioSNW.TabIndex = 0;
			this.radioSNW.TabStop = true;
			this.radioSNW.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioWES.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioWES.AutoCheck = false;
			this.radioWES.Image = global::EvviVan.Properties.Resources.tricon_wes;
			this.radioWES.Location = new System.Drawing.Point(6, 127);
			this.radioWES.Name = "radioWES";
			this.radioWES.Size = new System.Drawing.Size(48, 48);
			this.radioWES.TabIndex = 8;
			this.radioWES.TabStop = true;
			this.radioWES.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioEWS.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioEWS.AutoCheck = false;
			this.radioEWS.Image = global::EvviVan.Properties.Resources.tricon_ews;
			this.radioEWS.Location = new System.Drawing.Point(6, 181);
			this.radioEWS.Name = "radioEWS";
			this.radioEWS.Size = new System.Drawing.Size(48, 48);
			this.radioEWS.TabIndex = 12;
			this.radioEWS.TabStop = true;
			this.radioEWS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioSEW.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioSEW.AutoCheck = false;
			this.radioSEW.Image = global::EvviVan.Properties.Resources.tricon_sew;
			this.radioSEW.Location = new System.Drawing.Point(168, 19);
			this.radioSEW.Name = "radioSEW";
			this.radioSEW.Size = new System.Drawing.Size(48, 48);
			this.radioSEW.TabIndex = 3;
			this.radioSEW.TabStop = true;
			this.radioSEW.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioSWE.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioSWE.AutoCheck = false;
			this.radioSWE.Image = global::EvviVan.Properties.Resources.tricon_swe;
			this.radioSWE.Location = new System.Drawing.Point(114, 19);
			this.radioSWE.Name = "radioSWE";
			this.radioSWE.Size = new System.Drawing.Size(48, 48);
			this.radioSWE.TabIndex = 2;
			this.radioSWE.TabStop = true;
			this.radioSWE.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioWEN.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioWEN.AutoCheck = false;
			this.radioWEN.Image = global::EvviVan.Properties.Resources.tricon_wen;
			this.radioWEN.Location = new System.Drawing.Point(60, 127);
			this.radioWEN.Name = "radioWEN";
			this.radioWEN.Size = new System.Drawing.Size(48, 48);
			this.radioWEN.TabIndex = 9;
			this.radioWEN.TabStop = true;
			this.radioWEN.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioEWN.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioEWN.AutoCheck = false;
			this.radioEWN.Image = global::EvviVan.Properties.Resources.tricon_ewn;
			this.radioEWN.Location = new System.Drawing.Point(60, 181);
			this.radioEWN.Name = "radioEWN";
			this.radioEWN.Size = new System.Drawing.Size(48, 48);
			this.radioEWN.TabIndex = 13;
			this.radioEWN.TabStop = true;
			this.radioEWN.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNEW.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNEW.AutoCheck = false;
			this.radioNEW.Image = global::EvviVan.Properties.Resources.tricon_new;
			this.radioNEW.Location = new System.Drawing.Point(168, 73);
			this.radioNEW.Name = "radioNEW";
			this.radioNEW.Size = new System.Drawing.Size(48, 48);
			this.radioNEW.TabIndex = 7;
			this.radioNEW.TabStop = true;
			this.radioNEW.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNWE.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNWE.AutoCheck = false;
			this.radioNWE.Image = global::EvviVan.Properties.Resources.tricon_nwe;
			this.radioNWE.Location = new System.Drawing.Point(114, 73);
			this.radioNWE.Name = "radioNWE";
			this.radioNWE.Size = new System.Drawing.Size(48, 48);
			this.radioNWE.TabIndex = 6;
			this.radioNWE.TabStop = true;
			this.radioNWE.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioESN.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioESN.AutoCheck = false;
			this.radioESN.Image = global::EvviVan.Properties.Resources.tricon_esn;
			this.radioESN.Location = new System.Drawing.Point(114, 181);
			this.radioESN.Name = "radioESN";
			this.radioESN.Size = new System.Drawing.Size(48, 48);
			this.radioESN.TabIndex = 14;
			this.radioESN.TabStop = true;
			this.radioESN.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioENS.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioENS.AutoCheck = false;
			this.radioENS.Image = global::EvviVan.Properties.Resources.tricon_ens;
			this.radioENS.Location = new System.Drawing.Point(168, 181);
			this.radioENS.Name = "radioENS";
			this.radioENS.Size = new System.Drawing.Size(48, 48);
			this.radioENS.TabIndex = 15;
			this.radioENS.TabStop = true;
			this.radioENS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNSE.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNSE.AutoCheck = false;
			this.radioNSE.Image = global::EvviVan.Properties.Resources.tricon_nse;
			this.radioNSE.Location = new System.Drawing.Point(60, 73);
			this.radioNSE.Name = "radioNSE";
			this.radioNSE.Size = new System.Drawing.Size(48, 48);
			this.radioNSE.TabIndex = 5;
			this.radioNSE.TabStop = true;
			this.radioNSE.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioSNE.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioSNE.AutoCheck = false;
			this.radioSNE.Image = global::EvviVan.Properties.Resources.tricon_sne;
			this.radioSNE.Location = new System.Drawing.Point(60, 19);
			this.radioSNE.Name = "radioSNE";
			this.radioSNE.Size = new System.Drawing.Size(48, 48);
			this.radioSNE.TabIndex = 1;
			this.radioSNE.TabStop = true;
			this.radioSNE.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioNSW.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioNSW.AutoCheck = false;
			this.radioNSW.Image = global::EvviVan.Properties.Resources.tricon_nsw;
			this.radioNSW.Location = new System.Drawing.Point(6, 73);
			this.radioNSW.Name = "radioNSW";
			this.radioNSW.Size = new System.Drawing.Size(48, 48);
			this.radioNSW.TabIndex = 4;
			this.radioNSW.TabStop = true;
			this.radioNSW.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioWSN.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioWSN.AutoCheck = false;
			this.radioWSN.Image = global::EvviVan.Properties.Resources.tricon_wsn;
			this.radioWSN.Location = new System.Drawing.Point(114, 127);
			this.radioWSN.Name = "radioWSN";
			this.radioWSN.Size = new System.Drawing.Size(48, 48);
			this.radioWSN.TabIndex = 10;
			this.radioWSN.TabStop = true;
			this.radioWSN.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.radioWNS.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioWNS.AutoCheck = false;
			this.radioWNS.Image = global::EvviVan.Properties.Resources.tricon_wns;
			this.radioWNS.Location = new System.Drawing.Point(168, 127);
			this.radioWNS.Name = "radioWNS";
			this.radioWNS.Size = new System.Drawing.Size(48, 48);
			this.radioWNS.TabIndex = 11;
			this.radioWNS.TabStop = true;
			this.radioWNS.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupDistributor);
			this.Controls.Add(this.groupInterruption);
			this.Controls.Add(this.groupBridge);
			this.Controls.Add(this.groupJunction);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "UCType";
			this.Size = new System.Drawing.Size(471, 282);
			this.Load += new System.EventHandler(this.UCType_Load);
			this.groupJunction.ResumeLayout(false);
			this.groupBridge.ResumeLayout(false);
			this.groupInterruption.ResumeLayout(false);
			this.groupDistributor.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
