/*
 * Lays out a fixed two-column form through the base class helpers, with condition fields on the
 * left and variable, allocation and forced-order fields on the right. The type box index is mapped
 * to an Actions value through the order array. UpdateEnabled turns each group on or off for that
 * value, so it must run whenever the type or StepsAvailable changes. The public properties read
 * the controls directly and write through SetQuiet. The click and drop-down handlers call the
 * provider delegates only when the user asks to browse.
 */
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
        /// <summary>
        /// order and typeKeys are parallel: type box index i shows typeKeys[i] and stands for
        /// order[i], so index 6 is FORCED_CONTROL_ORDER. Both arrays must keep the same length and
        /// sequence.
        /// </summary>
        static readonly Actions[] order = { Actions.SIMPLE_ACTION, Actions.CONDITIONAL_ACTION, Actions.ON_ACTIVATION,
            Actions.ON_DEACTIVATION, Actions.ON_STATE, Actions.ON_EVENT, Actions.FORCED_CONTROL_ORDER };
        static readonly string[] typeKeys = { "~SimpleAction", "~ConditionalAction", "~ActivationAction",
            "~DeactivationAction", "~AtClearing", "~EventAction", "~ForcedControlOrder" };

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
        /// <summary>
        /// Starts true; it only ever narrows stepsBrowse, and only while the type is a forced
        /// control order.
        /// </summary>
        bool stepsAvailable = true;

        /// <summary>
        /// Any provider may be left null; grafcetBox_DropDown checks for that itself, while the
        /// others are handed to PickVariable or PickNames.
        /// </summary>
        public GetStringListDelegate GrafcetListProvider;
        public GetStringTreeDelegate VariableTreeProvider;
        public GetStringListDelegate VariableListProvider;
        public GetStringListDelegate StepListProvider;

        public GrafcetActionControl()
        {
            // loading stays true while the children are created and UpdateEnabled first runs, and
            // it is cleared as the last step.
            loading = true;
            AddLabel(this, "~Type", 0, 3, 100);
            AddTypeBox(typeKeys, 104, 3, 226);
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
            // DropDown style lets any GRAFCET name be typed, not just the listed ones; the list
            // itself is rebuilt every time it opens.
            grafcetBox = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDown, Location = new Point(450, 176), Size = new Size(227, 21) };
            grafcetBox.DropDown += new EventHandler(grafcetBox_DropDown);
            grafcetBox.TextChanged += new EventHandler(Changed);
            Controls.Add(grafcetBox);
            AddLabel(this, "~Steps", 346, 206, 100);
            stepsBox = AddText(this, 450, 206, 136);
            stepsBrowse = AddButton(this, "~BrowseSteps", 592, 206, 85, new EventHandler(stepsBrowse_Click));
            Size = new Size(677, 235);
            // Must come after every field is assigned, since it touches all of them.
            UpdateEnabled();
            loading = false;
        }

        public Actions ActionType
        {
            // An index outside 0 to 6 would throw IndexOutOfRangeException here.
            get { return order[TypeIndex]; }
            // A value not in order gives -1 from Array.IndexOf, which is passed to TypeIndex
            // unchanged.
            set { TypeIndex = Array.IndexOf(order, value); }
        }

        public bool EnableTypeSelection
        {
            get { return typeBox.Enabled; }
            set { typeBox.Enabled = value; }
        }

        public string Condition { get { return conditionBox.Text; } set { SetQuiet(conditionBox, value); } }
        public string ConditionDescription { get { return conditionDescriptionBox.Text; } set { SetQuiet(conditionDescriptionBox, value); } }
        public string Allocation { get { return allocationBox.Text; } set { SetQuiet(allocationBox, value); } }
        public string AllocationDescription { get { return allocationDescriptionBox.Text; } set { SetQuiet(allocationDescriptionBox, value); } }
        public string Variable { get { return variableBox.Text; } set { SetQuiet(variableBox, value); } }
        public string Grafcet { get { return grafcetBox.Text; } set { SetQuiet(grafcetBox, value); } }
        public string Steps { get { return stepsBox.Text; } set { SetQuiet(stepsBox, value); } }
        public bool ShowConditionDescription { get { return showConditionDescription.Checked; } set { SetQuiet(showConditionDescription, value); } }
        public bool ShowAllocationDescription { get { return showAllocationDescription.Checked; } set { SetQuiet(showAllocationDescription, value); } }

        public bool StepsAvailable
        {
            get { return stepsAvailable; }
            // Re-applies the enabled state at once, so the steps browse button follows the new
            // value.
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
        }

        internal override void UpdateEnabled()
        {
            Actions a = ActionType;
            bool forced = a == Actions.FORCED_CONTROL_ORDER;
            // ON_EVENT is both conditional and stored, so it enables the condition, variable and
            // allocation fields together. SIMPLE_ACTION leaves only the variable group on, and
            // FORCED_CONTROL_ORDER leaves only the GRAFCET and steps fields on.
            bool conditional = a == Actions.CONDITIONAL_ACTION || a == Actions.ON_EVENT;
            bool stored = a == Actions.ON_ACTIVATION || a == Actions.ON_DEACTIVATION || a == Actions.ON_STATE || a == Actions.ON_EVENT;
            conditionBox.Enabled = conditionBrowse.Enabled = conditionTime.Enabled = conditional;
            showConditionDescription.Enabled = conditionDescriptionBox.Enabled = conditional;
            variableBox.Enabled = variableBrowse.Enabled = !forced;
            allocationBox.Enabled = showAllocationDescription.Enabled = allocationDescriptionBox.Enabled = stored;
            grafcetBox.Enabled = stepsBox.Enabled = forced;
            stepsBrowse.Enabled = forced && stepsAvailable;
        }

        void conditionBrowse_Click(object sender, EventArgs e)
        {
            // The condition browser gets both the tree and the list provider and hands the pick to
            // Insert, whereas variableBrowse_Click offers only the list and replaces the whole
            // text.
            string name = PickVariable(VariableTreeProvider, VariableListProvider, false);
            if (name != null) Insert(conditionBox, name);
        }

        void conditionTime_Click(object sender, EventArgs e)
        {
            AddTimeRestriction(conditionBox);
        }

        void variableBrowse_Click(object sender, EventArgs e)
        {
            string name = PickVariable(null, VariableListProvider, false);
            if (name != null) variableBox.Text = name;
        }

        void grafcetBox_DropDown(object sender, EventArgs e)
        {
            // Cleared first so names from an earlier opening do not pile up. With no provider or a
            // null list the list stays empty, but the typed text is kept.
            grafcetBox.Items.Clear();
            List<string> names = GrafcetListProvider != null ? GrafcetListProvider() : null;
            if (names != null)
                foreach (string n in names) grafcetBox.Items.Add(n);
        }

        void stepsBrowse_Click(object sender, EventArgs e)
        {
            // The current steps text is passed in; a null answer leaves the box as it was.
            string names = PickNames(StepListProvider, stepsBox.Text);
            if (names != null) stepsBox.Text = names;
        }
    }
}
