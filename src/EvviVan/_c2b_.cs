using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// The About box: program name, version and copyright of the running assembly, plus the
    /// style of the tool bars (_c88_._f1111_), which the caller applies and saves on OK.
    /// </summary>
    public class _c2b_ : Form
    {
        private _c86_._c88_ options;
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private ComboBox comboBoxRenderMode;

        private static readonly ToolStripRenderMode[] modes = { ToolStripRenderMode.System, ToolStripRenderMode.Professional, ToolStripRenderMode.ManagerRenderMode };

        public _c2b_(_c86_._c88_ opts)
        {
            options = opts;
            InitializeComponent();
            SharedResources.TranslateControls(this);
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            labelProduct.Text = Application.ProductName;
            labelVersion.Text = Application.ProductVersion;
            object[] attrs = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            labelCopyright.Text = attrs.Length > 0 ? ((AssemblyCopyrightAttribute)attrs[0]).Copyright : "";
            Text = labelProduct.Text;
            comboBoxRenderMode.Items.AddRange(new object[] { "System", "Professional", "RenderManager" });
            comboBoxRenderMode.SelectedIndex = Math.Max(0, Array.IndexOf(modes, options._f1111_));
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxRenderMode.SelectedIndex >= 0)
                options._f1111_ = modes[comboBoxRenderMode.SelectedIndex];
        }

        private void InitializeComponent()
        {
            labelProduct = new Label();
            labelVersion = new Label();
            labelCopyright = new Label();
            comboBoxRenderMode = new ComboBox();
            SuspendLayout();
            labelProduct.Font = new Font(Font, FontStyle.Bold);
            labelProduct.Location = new Point(12, 12);
            labelProduct.Size = new Size(320, 20);
            labelVersion.Location = new Point(12, 36);
            labelVersion.Size = new Size(320, 20);
            labelCopyright.Location = new Point(12, 60);
            labelCopyright.Size = new Size(320, 20);
            comboBoxRenderMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxRenderMode.Location = new Point(12, 90);
            comboBoxRenderMode.Size = new Size(160, 21);
            ClientSize = new Size(344, 159);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(labelCopyright);
            Controls.Add(comboBoxRenderMode);
            MainWindowDialogLayout.AddButtons(this).Click += new EventHandler(ButtonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ResumeLayout(false);
        }
    }
}
