/*
 * Builds a step editor from GrafcetControlBase helpers and exposes each field as a property. The
 * type list is built from typeKeys, and StepType converts between the list's index and the
 * parallel order array. UpdateEnabled enables the partial-GRAFCET box and its button only for the
 * two enclosing step kinds. The button fills that box from the names PartGrafcetNamesSource
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrafcetUserControl
{
    /// <summary>
    /// Edits a GRAFCET step: name (StepName), type (StepType, selectable while StepTypeEnabled is set),
    /// the enclosed partial GRAFCETs of an enclosing step (PartGrafcet, picked from the names
    /// that PartGrafcetNamesSource returns) and the activation link.
    /// </summary>
    public class GrafcetStepControl : GrafcetControlBase
    {
        /// <summary>
        /// Kept in the same sequence and length as typeKeys so that TypeIndex selects the matching
        /// kind: index 5 gives EnclosingStep beside "~EnclosingStep", and index 6 gives IESTep.
        /// </summary>
        static readonly Steps[] order = { Steps.SimpleStep, Steps.InitialStep, Steps.MacroStep, Steps.MacroEntryStep,
            Steps.MacroExitStep, Steps.EnclosingStep, Steps.IESTep };
        static readonly string[] typeKeys = { "~SimpleStep", "~InitialStep", "~MacroStep", "~MacroEntryStep",
            "~MacroExitStep", "~EnclosingStep", "~InitialEnclosingStep" };

        readonly TextBox nameBox;
        readonly TextBox partBox;
        readonly Button partButton;
        readonly CheckBox linkBox;

        public GetStringListDelegate PartGrafcetNamesSource;

        public GrafcetStepControl()
        {
            loading = true;
            // Labels sit at x 0 with width 100, and fields at x 104 with width 246, so they end at
            // 350, the width set at the end of the constructor.
            AddLabel(this, "~Name", 0, 3, 100);
            nameBox = AddText(this, 104, 3, 246);
            AddLabel(this, "~Type", 0, 32, 100);
            AddTypeBox(typeKeys, 104, 32, 246);
            AddLabel(this, "~IncludedPartGrafcets", 0, 64, 350);
            partBox = AddText(this, 0, 84, 240);
            // The button spans 246 to 350, leaving a 6 pixel gap after the 240 wide text box.
            partButton = AddButton(this, "~PartGrafcet", 246, 84, 104, new EventHandler(partButton_Click));
            linkBox = AddCheck(this, "~ActivationLink", 0, 116, 350);
            Size = new Size(350, 140);
            // Runs while loading is still set, so the initial type decides whether the
            // partial-GRAFCET controls start enabled.
            UpdateEnabled();
            loading = false;
        }

        public string StepName
        {
            get { return nameBox.Text; }
            set { SetQuiet(nameBox, value); }
        }

        public Steps StepType
        {
            get { return order[TypeIndex]; }
            // Array.IndexOf yields -1 for a kind not listed in order.
            set { TypeIndex = Array.IndexOf(order, value); }
        }

        public bool StepTypeEnabled
        {
            get { return typeBox.Enabled; }
            set { typeBox.Enabled = value; }
        }

        public string PartGrafcet
        {
            get { return partBox.Text; }
            set { SetQuiet(partBox, value); }
        }

        public bool ActivationLink
        {
            get { return linkBox.Checked; }
            set { SetQuiet(linkBox, value); }
        }

        public LockDialogDelegate LockHandler
        {
            get { return lockHandler; }
            set { lockHandler = value; }
        }

        public void SetTranslations(Dictionary<string, string> dict)
        {
            ApplyTranslations(dict);
        }

        /// <summary>Only enclosing steps enclose partial GRAFCETs.</summary>
        internal override void UpdateEnabled()
        {
            Steps s = StepType;
            bool enclosing = s == Steps.EnclosingStep || s == Steps.IESTep;
            partBox.Enabled = partButton.Enabled = enclosing;
        }

        void partButton_Click(object sender, EventArgs e)
        {
            // The current box text goes to PickNames together with the source; a null result
            // leaves the box as it was.
            string names = PickNames(PartGrafcetNamesSource, partBox.Text);
            if (names != null) partBox.Text = names;
        }
    }
}
