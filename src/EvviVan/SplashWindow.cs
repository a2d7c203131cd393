/*
 * Builds a borderless splash screen from fixed-size pictures and labels on a grey background, then
 * appends text from VersionText._f3_ to the product-name label. Two logo boxes are created hidden.
 * The Prof one only lends its image to the visible logo.
 */
namespace EvviVan
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless splash window, centred on screen and kept out of the taskbar, with fixed pixel
    /// layout.
    /// </summary>
    public class SplashWindow : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private PictureBox logoPictureBox;
        private Label labelProductName;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label labelProductDescription;
        private PictureBox logoPictureBoxProf;
        private PictureBox logoPictureBoxFluidSIM;

        public SplashWindow(string userName)
        {
            InitializeComponent();

            // Initialize the Product Name label.
            labelProductName.Text += VersionText._f3_();

            // The hidden Prof picture box only supplies this image, replacing the designer image
            // of the visible logo box.
            logoPictureBox.Image = logoPictureBoxProf.Image;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose and only when it was
            // created.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout uses absolute pixels: the table's columns are 29, 26 and 348 wide. The side
        /// image at the left edge spans the full height of the window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashWindow));
            tableLayoutPanel = new TableLayoutPanel();
            labelProductName = new Label();
            pictureBox1 = new PictureBox();
            logoPictureBox = new PictureBox();
            labelProductDescription = new Label();
            logoPictureBoxProf = new PictureBox();
            pictureBox2 = new PictureBox();
            logoPictureBoxFluidSIM = new PictureBox();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBoxProf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBoxFluidSIM)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (208)))), ((int) (((byte) (208)))), ((int) (((byte) (208)))));
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 348F));
            tableLayoutPanel.Controls.Add(labelProductName, 2, 4);
            tableLayoutPanel.Controls.Add(pictureBox1, 2, 3);
            tableLayoutPanel.Controls.Add(logoPictureBox, 1, 1);
            tableLayoutPanel.Controls.Add(labelProductDescription, 2, 2);
            tableLayoutPanel.Controls.Add(logoPictureBoxProf, 1, 0);
            tableLayoutPanel.Location = new System.Drawing.Point(124, 12);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(214, 410);
            tableLayoutPanel.TabIndex = 27;
            // 
            // labelProductName
            // 
            labelProductName.AutoSize = true;
            labelProductName.Location = new System.Drawing.Point(55, 365);
            labelProductName.Margin = new System.Windows.Forms.Padding(0);
            labelProductName.Name = "labelProductName";
            labelProductName.Size = new System.Drawing.Size(42, 13);
            labelProductName.TabIndex = 13;
            labelProductName.Text = "Version";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
            pictureBox1.Location = new System.Drawing.Point(55, 290);
            pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(55, 50);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 15;
            pictureBox1.TabStop = false;
            // 
            // logoPictureBox
            // 
            tableLayoutPanel.SetColumnSpan(logoPictureBox, 2);
            logoPictureBox.Image = ((System.Drawing.Image) (resources.GetObject("logoPictureBox.Image")));
            logoPictureBox.Location = new System.Drawing.Point(29, 87);
            logoPictureBox.Margin = new System.Windows.Forms.Padding(0);
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.Size = new System.Drawing.Size(132, 55);
            logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            logoPictureBox.TabIndex = 12;
            logoPictureBox.TabStop = false;
            // 
            // labelProductDescription
            // 
            labelProductDescription.AutoSize = true;
            labelProductDescription.Location = new System.Drawing.Point(55, 263);
            labelProductDescription.Margin = new System.Windows.Forms.Padding(0);
            labelProductDescription.Name = "labelProductDescription";
            labelProductDescription.Size = new System.Drawing.Size(35, 13);
            labelProductDescription.TabIndex = 16;
            labelProductDescription.Text = "Demo";
            // 
            // logoPictureBoxProf
            // 
            tableLayoutPanel.SetColumnSpan(logoPictureBoxProf, 2);
            logoPictureBoxProf.Image = ((System.Drawing.Image) (resources.GetObject("logoPictureBoxProf.Image")));
            logoPictureBoxProf.Location = new System.Drawing.Point(29, 0);
            logoPictureBoxProf.Margin = new System.Windows.Forms.Padding(0);
            logoPictureBoxProf.Name = "logoPictureBoxProf";
            logoPictureBoxProf.Size = new System.Drawing.Size(132, 55);
            logoPictureBoxProf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            logoPictureBoxProf.TabIndex = 29;
            logoPictureBoxProf.TabStop = false;
            logoPictureBoxProf.Visible = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left))));
            pictureBox2.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox2.Image")));
            pictureBox2.Location = new System.Drawing.Point(0, 0);
            pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(121, 433);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 28;
            pictureBox2.TabStop = false;
            // 
            // logoPictureBoxFluidSIM
            // 
            logoPictureBoxFluidSIM.Image = ((System.Drawing.Image) (resources.GetObject("logoPictureBoxFluidSIM.Image")));
            logoPictureBoxFluidSIM.Location = new System.Drawing.Point(122, 190);
            logoPictureBoxFluidSIM.Margin = new System.Windows.Forms.Padding(0);
            logoPictureBoxFluidSIM.Name = "logoPictureBoxFluidSIM";
            logoPictureBoxFluidSIM.Size = new System.Drawing.Size(107, 55);
            logoPictureBoxFluidSIM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            logoPictureBoxFluidSIM.TabIndex = 30;
            logoPictureBoxFluidSIM.TabStop = false;
            logoPictureBoxFluidSIM.Visible = false;
            // 
            // SplashWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (208)))), ((int) (((byte) (208)))), ((int) (((byte) (208)))));
            ClientSize = new System.Drawing.Size(350, 434);
            Controls.Add(logoPictureBoxFluidSIM);
            Controls.Add(pictureBox2);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "SplashWindow";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Zallevia";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBoxProf)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (logoPictureBoxFluidSIM)).EndInit();
            ResumeLayout(false);
        }
    }
}
