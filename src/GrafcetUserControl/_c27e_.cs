using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrafcetUserControl
{
    /// <summary>
    /// Edits a GRAFCET step: name (_f4432_), type (_f4433_, selectable while _f4434_ is set),
    /// the enclosed partial GRAFCETs of an enclosing step (PartGrafcet, picked from the names
    /// that _f4431_ returns) and the activation link.
    /// </summary>
    public class _c27e_ : GrafcetControlBase
    {
        static readonly Steps[] order = { Steps.SimpleStep, Steps.InitialStep, Steps.MacroStep, Steps.MacroEntryStep,
            Steps.MacroExitStep, Steps.EnclosingStep, Steps.IESTep };
        static readonly string[] typeKeys = { "~SimpleStep", "~InitialStep", "~MacroStep", "~MacroEntryStep",
            "~MacroExitStep", "~EnclosingStep", "~InitialEnclosingStep" };

        readonly TextBox nameBox;
        readonly ComboBox typeBox;
        readonly TextBox partBox;
        readonly Button partButton;
        readonly CheckBox linkBox;

        public GetStringListDelegate _f4431_;

        public _c27e_()
        {
            loading = true;
            AddLabel(this, "~Name", 0, 3, 100);
            nameBox = AddText(this, 104, 3, 246);
            AddLabel(this, "~Type", 0, 32, 100);
            typeBox = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(104, 32), Size = new Size(246, 21) };
            FillTypes(0);
            typeBox.SelectedIndexChanged += new EventHandler(typeBox_SelectedIndexChanged);
            Controls.Add(typeBox);
            AddLabel(this, "~IncludedPartGrafcets", 0, 64, 350);
            partBox = AddText(this, 0, 84, 240);
            partButton = AddButton(this, "~PartGrafcet", 246, 84, 104, new EventHandler(partButton_Click));
            linkBox = AddCheck(this, "~ActivationLink", 0, 116, 350);
            Size = new Size(350, 140);
            UpdateEnabled();
            loading = false;
        }

        void FillTypes(int selected)
        {
            typeBox.Items.Clear();
            foreach (string key in typeKeys) typeBox.Items.Add(T(key));
            typeBox.SelectedIndex = selected;
        }

        public string _f4432_
        {
            get { return nameBox.Text; }
            set
            {
                loading = true;
                nameBox.Text = value ?? "";
                loading = false;
            }
        }

        public Steps _f4433_
        {
            get { return order[Math.Max(0, typeBox.SelectedIndex)]; }
            set
            {
                loading = true;
                typeBox.SelectedIndex = Array.IndexOf(order, value);
                loading = false;
                UpdateEnabled();
            }
        }

        public bool _f4434_
        {
            get { return typeBox.Enabled; }
            set { typeBox.Enabled = value; }
        }

        public string PartGrafcet
        {
            get { return partBox.Text; }
            set
            {
                loading = true;
                partBox.Text = value ?? "";
                loading = false;
            }
        }

        public bool ActivationLink
        {
            get { return linkBox.Checked; }
            set
            {
                loading = true;
                linkBox.Checked = value;
                loading = false;
            }
        }

        public LockDialogDelegate _f43db_
        {
            get { return lockHandler; }
            set { lockHandler = value; }
        }

        public void _f43f4_(Dictionary<string, string> dict)
        {
            ApplyTranslations(dict);
            bool was = loading;
            loading = true;
            FillTypes(Math.Max(0, typeBox.SelectedIndex));
            loading = was;
        }

        /// <summary>Only enclosing steps enclose partial GRAFCETs.</summary>
        void UpdateEnabled()
        {
            Steps s = _f4433_;
            bool enclosing = s == Steps.EnclosingStep || s == Steps.IESTep;
            partBox.Enabled = partButton.Enabled = enclosing;
        }

        void typeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
            RaisePreviewUpdate();
        }

        void partButton_Click(object sender, EventArgs e)
        {
            string names = PickNames(_f4431_, partBox.Text);
            if (names != null) partBox.Text = names;
        }
    }
}
