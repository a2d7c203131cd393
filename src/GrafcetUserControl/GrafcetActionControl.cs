using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrafcetUserControl
{
    /// <summary>
    /// Edits a GRAFCET action. The type (ActionType) decides which parts apply: a condition or
    /// event for conditional and event actions, the variable or output for all but forced
    /// control orders, an allocation for stored actions, and the partial GRAFCET with its steps
    /// for forced control orders. The providers fill the browse windows from the circuit.
    /// </summary>
    public class GrafcetActionControl : GrafcetControlBase
    {
        static readonly Actions[] order = { Actions.SIMPLE_ACTION, Actions.CONDITIONAL_ACTION, Actions.ON_ACTIVATION,
            Actions.ON_DEACTIVATION, Actions.ON_STATE, Actions.ON_EVENT, Actions.FORCED_CONTROL_ORDER };
        static readonly string[] typeKeys = { "~SimpleAction", "~ConditionalAction", "~ActivationAction",
            "~DeactivationAction", "~AtClearing", "~EventAction", "~ForcedControlOrder" };

        readonly ComboBox typeBox;
        readonly TextBox conditionBox;
        readonly Button conditionBrowse;
        readonly Button conditionTime;
        readonly CheckBox showConditionDescription;
        readonly TextBox conditionDescriptionBox;
        readonly TextBox variableBox;
        readonly Button variableBrowse;
        readonly TextBox allocationBox;
        readonly CheckBox showAllocationDescription;
        readonly TextBox allocationDescriptionBox;
        readonly ComboBox grafcetBox;
        readonly TextBox stepsBox;
        readonly Button stepsBrowse;
        bool stepsAvailable = true;

        public GetStringListDelegate GrafcetListProvider;
        public GetStringTreeDelegate VariableTreeProvider;
        public GetStringListDelegate VariableListProvider;
        public GetStringListDelegate StepListProvider;

        public GrafcetActionControl()
        {
            loading = true;
            AddLabel(this, "~Type", 0, 3, 100);
            typeBox = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(104, 3), Size = new Size(226, 21) };
            FillTypes(0);
            typeBox.SelectedIndexChanged += new EventHandler(typeBox_SelectedIndexChanged);
            Controls.Add(typeBox);
            AddLabel(this, "~ConditionOrEvent", 0, 34, 330);
            conditionBox = AddText(this, 0, 54, 330);
            conditionBrowse = AddButton(this, "~ButtonBrowseVariable", 0, 82, 160, new EventHandler(conditionBrowse_Click));
            conditionTime = AddButton(this, "~TimeRestriction", 170, 82, 160, new EventHandler(conditionTime_Click));
            showConditionDescription = AddCheck(this, "~ShowDescription", 0, 112, 330);
            AddLabel(this, "~Description", 0, 134, 330);
            conditionDescriptionBox = AddText(this, 0, 154, 330);

            AddLabel(this, "~VariableOrOutput", 346, 3, 330);
            variableBox = AddText(this, 346, 23, 240);
            variableBrowse = AddButton(this, "~Variable", 592, 23, 85, new EventHandler(variableBrowse_Click));
            AddLabel(this, "~Allocation", 346, 52, 330);
            allocationBox = AddText(this, 346, 72, 330);
            showAllocationDescription = AddCheck(this, "~ShowDescription", 346, 100, 330);
            AddLabel(this, "~Description", 346, 122, 330);
            allocationDescriptionBox = AddText(this, 346, 142, 330);
            AddLabel(this, "~Order", 346, 176, 100);
            grafcetBox = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDown, Location = new Point(450, 176), Size = new Size(227, 21) };
            grafcetBox.DropDown += new EventHandler(grafcetBox_DropDown);
            grafcetBox.TextChanged += new EventHandler(Changed);
            Controls.Add(grafcetBox);
            AddLabel(this, "~Steps", 346, 206, 100);
            stepsBox = AddText(this, 450, 206, 136);
            stepsBrowse = AddButton(this, "~BrowseSteps", 592, 206, 85, new EventHandler(stepsBrowse_Click));
            Size = new Size(677, 235);
            UpdateEnabled();
            loading = false;
        }

        void FillTypes(int selected)
        {
            typeBox.Items.Clear();
            foreach (string key in typeKeys) typeBox.Items.Add(T(key));
            typeBox.SelectedIndex = selected;
        }

        string Get(Control c) { return c.Text; }

        void Set(Control c, string value)
        {
            loading = true;
            c.Text = value ?? "";
            loading = false;
        }

        void Set(CheckBox c, bool value)
        {
            loading = true;
            c.Checked = value;
            loading = false;
        }

        public Actions ActionType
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

        public bool EnableTypeSelection
        {
            get { return typeBox.Enabled; }
            set { typeBox.Enabled = value; }
        }

        public string Condition { get { return Get(conditionBox); } set { Set(conditionBox, value); } }
        public string ConditionDescription { get { return Get(conditionDescriptionBox); } set { Set(conditionDescriptionBox, value); } }
        public string Allocation { get { return Get(allocationBox); } set { Set(allocationBox, value); } }
        public string AllocationDescription { get { return Get(allocationDescriptionBox); } set { Set(allocationDescriptionBox, value); } }
        public string Variable { get { return Get(variableBox); } set { Set(variableBox, value); } }
        public string Grafcet { get { return Get(grafcetBox); } set { Set(grafcetBox, value); } }
        public string Steps { get { return Get(stepsBox); } set { Set(stepsBox, value); } }
        public bool ShowConditionDescription { get { return showConditionDescription.Checked; } set { Set(showConditionDescription, value); } }
        public bool ShowAllocationDescription { get { return showAllocationDescription.Checked; } set { Set(showAllocationDescription, value); } }

        public bool StepsAvailable
        {
            get { return stepsAvailable; }
            set { stepsAvailable = value; UpdateEnabled(); }
        }

        public LockDialogDelegate LockDialogHandler
        {
            get { return lockHandler; }
            set { lockHandler = value; }
        }

        public void Translate(Dictionary<string, string> dict)
        {
            ApplyTranslations(dict);
            bool was = loading;
            loading = true;
            FillTypes(Math.Max(0, typeBox.SelectedIndex));
            loading = was;
        }

        void UpdateEnabled()
        {
            Actions a = ActionType;
            bool forced = a == Actions.FORCED_CONTROL_ORDER;
            bool conditional = a == Actions.CONDITIONAL_ACTION || a == Actions.ON_EVENT;
            bool stored = a == Actions.ON_ACTIVATION || a == Actions.ON_DEACTIVATION || a == Actions.ON_STATE || a == Actions.ON_EVENT;
            conditionBox.Enabled = conditionBrowse.Enabled = conditionTime.Enabled = conditional;
            showConditionDescription.Enabled = conditionDescriptionBox.Enabled = conditional;
            variableBox.Enabled = variableBrowse.Enabled = !forced;
            allocationBox.Enabled = showAllocationDescription.Enabled = allocationDescriptionBox.Enabled = stored;
            grafcetBox.Enabled = stepsBox.Enabled = forced;
            stepsBrowse.Enabled = forced && stepsAvailable;
        }

        void typeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
            RaisePreviewUpdate();
        }

        void conditionBrowse_Click(object sender, EventArgs e)
        {
            string name = PickVariable(VariableTreeProvider, VariableListProvider, false);
            if (name != null) Insert(conditionBox, name);
        }

        void conditionTime_Click(object sender, EventArgs e)
        {
            string text = conditionBox.SelectionLength > 0 ? conditionBox.SelectedText : conditionBox.Text;
            if (text.Trim().Length == 0) return;
            string result = AskTimeRestriction(text);
            if (result == null) return;
            if (conditionBox.SelectionLength > 0)
                Insert(conditionBox, result);
            else
                conditionBox.Text = result;
        }

        void variableBrowse_Click(object sender, EventArgs e)
        {
            string name = PickVariable(null, VariableListProvider, false);
            if (name != null) variableBox.Text = name;
        }

        void grafcetBox_DropDown(object sender, EventArgs e)
        {
            grafcetBox.Items.Clear();
            List<string> names = GrafcetListProvider != null ? GrafcetListProvider() : null;
            if (names != null)
                foreach (string n in names) grafcetBox.Items.Add(n);
        }

        void stepsBrowse_Click(object sender, EventArgs e)
        {
            string names = PickNames(StepListProvider, stepsBox.Text);
            if (names != null) stepsBox.Text = names;
        }
    }
}
