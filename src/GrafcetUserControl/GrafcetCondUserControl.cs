/*
 * Lays out a single-column form for one transition using the base class helpers, and exposes each
 * field as a property that reads the control and writes through SetQuiet. Condition editing is
 * helped in three ways: autocomplete built from VariableListSource whenever the condition box
 * gains focus, a browse button that inserts a picked variable, and a time restriction button.
 * Unlike the action editor it has no enabled-state logic, and nothing here disables any field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GrafcetUserControl
{
    /// <summary>
    /// Edits a GRAFCET transition: name (TransitionName), condition (_e7e_) with a variable browser
    /// (VariableTreeSource, or the list VariableListSource) and a time restriction window, a description shown instead
    /// of the formula when ShowDescription is set, and the connection or target information
    /// (TargetInfo). VerboseLabels asks the variable browser for verbose labels.
    /// </summary>
    public class GrafcetCondUserControl : GrafcetControlBase
    {
        readonly TextBox nameBox;
        readonly TextBox conditionBox;
        readonly TextBox descriptionBox;
        readonly TextBox targetBox;
        readonly CheckBox showDescriptionBox;

        public GetStringTreeDelegate VariableTreeSource;
        public GetStringListDelegate VariableListSource;

        public GrafcetCondUserControl()
        {
            loading = true;
            AddLabel(this, "~Name", 0, 3, 100);
            nameBox = AddText(this, 104, 3, 246);
            AddLabel(this, "~Condition", 0, 32, 100);
            conditionBox = AddText(this, 0, 52, 350);
            // Suggestions are rebuilt on each focus entry, so they follow the current variable
            // list.
            conditionBox.Enter += new EventHandler(conditionBox_Enter);
            AddButton(this, "~ButtonBrowseVariable", 0, 80, 170, new EventHandler(browse_Click));
            AddButton(this, "~TimeRestriction", 180, 80, 170, new EventHandler(time_Click));
            showDescriptionBox = AddCheck(this, "~ShowDescription", 0, 112, 350);
            AddLabel(this, "~Description", 0, 136, 350);
            descriptionBox = AddText(this, 0, 156, 350);
            // Made multiline after AddText and given a height of 60 so that longer descriptions
            // fit.
            descriptionBox.Multiline = true;
            descriptionBox.Height = 60;
            AddLabel(this, "~LinkedLabel", 0, 224, 350);
            targetBox = AddText(this, 0, 244, 350);
            Size = new Size(354, 270);
            loading = false;
        }

        public string TransitionName
        {
            get { return nameBox.Text; }
            set { SetQuiet(nameBox, value); }
        }

        public string _e7e_
        {
            get { return conditionBox.Text; }
            set { SetQuiet(conditionBox, value); }
        }

        public string Description
        {
            get { return descriptionBox.Text; }
            set { SetQuiet(descriptionBox, value); }
        }

        public string TargetInfo
        {
            get { return targetBox.Text; }
            set { SetQuiet(targetBox, value); }
        }

        public bool ShowDescription
        {
            get { return showDescriptionBox.Checked; }
            set { SetQuiet(showDescriptionBox, value); }
        }

        /// <summary>
        /// Read only when the browse button is clicked, so a change takes effect at the next
        /// browse.
        /// </summary>
        public bool VerboseLabels { get; set; }

        public LockDialogDelegate LockHandler
        {
            get { return lockHandler; }
            set { lockHandler = value; }
        }

        public void SetTranslations(Dictionary<string, string> dict)
        {
            ApplyTranslations(dict);
        }

        void conditionBox_Enter(object sender, EventArgs e)
        {
            // The variables of the list are offered while typing.
            if (VariableListSource == null) return;
            // Any exception from the provider or the autocomplete setup is ignored, which leaves
            // the box editable without refreshed suggestions.
            try
            {
                List<string> names = VariableListSource();
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                // A null list still installs an empty collection, which clears any earlier
                // suggestions.
                if (names != null) source.AddRange(names.ToArray());
                conditionBox.AutoCompleteCustomSource = source;
                conditionBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                conditionBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            catch
            {
            }
        }

        void browse_Click(object sender, EventArgs e)
        {
            // Both sources go to PickVariable along with VerboseLabels; a null result leaves the
            // condition unchanged.
            string name = PickVariable(VariableTreeSource, VariableListSource, VerboseLabels);
            if (name != null) Insert(conditionBox, name);
        }

        void time_Click(object sender, EventArgs e)
        {
            AddTimeRestriction(conditionBox);
        }
    }
}
