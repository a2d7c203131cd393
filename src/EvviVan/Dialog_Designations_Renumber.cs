/*
 * Lets the user choose which object kinds to renumber, whether to renumber only undesignated ones,
 * whether primaries come before secondaries, and one of eight sort directions, and returns the
 * choices in public fields. The caller passes the current settings to the constructor. The Load
 * handler copies them into the check boxes and radio buttons, and the Next button's click handler
 * copies the controls back into the fields. Cancel has no handler, so the fields keep what was
 * passed in. The Finish button reuses the Next handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    public partial class RenumberDesignationsDialog : Form
    {
        /// <summary>
        /// These defaults are replaced by the constructor arguments before the form is shown; the
        /// caller reads the fields back after a click handler has refreshed them.
        /// </summary>
        public bool onlyUndesignated = false; //only undesignated
        public bool freeInputs = true; //free inputs
        public bool fluidicComponents = true; //fluidic components
        public bool electricComponents = true; //electric components
        public bool userDefined = true; //user-defined
        public bool firstPrimary = true; //first primary then secondaries
        public Direction sortDirection = Direction.LeftRightTopBottom; //sort direction

        /// <summary>
        /// Declaration order matches radio buttons A through H in both the Load handler and
        /// buttonExit_Click, so a new value needs a button and a line in each.
        /// </summary>
        public enum Direction
        {
            LeftRightTopBottom = 0, //left-right, top-bottom
            LeftRightBottomTop, //left-right, bottom-top
            RightLeftTopBottom, //right-left, top-bottom
            RightLeftBottomTop, //right-left, bottom-top
            TopBottomLeftRight, //top-bottom, left-right
            TopBottomRightLeft, //top-bottom, right-left
            BottomTopLeftRight, //bottom-top, left-right
            BottomTopRightLeft //bottom-top, right-left
        }

        public RenumberDesignationsDialog(bool undesignated, bool first_primary, bool free_input, bool fluidics, bool electric, bool user_defined, Direction dir)
        {
            // InitializeComponent must run first, because the translation and help-button calls
            // work on the controls it creates.
            InitializeComponent();

            SharedResources.TranslateControls(this);
            SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(buttonHelp_Closing));

            onlyUndesignated = undesignated;
            firstPrimary = first_primary;
            freeInputs = free_input;
            fluidicComponents = fluidics;
            electricComponents = electric;
            userDefined = user_defined;
            sortDirection = dir;

            // Above a scale of 1.05, each sort button's image is redrawn 6 scaled pixels smaller
            // than the button. For example, at scale 1.5 a button 81 pixels wide gets a 72 pixel
            // image. The empty catch swallows any failure, and buttons not yet reached keep their
            // designer images.
            try
            {
                if (SharedResources.dpi_scale > 1.05)
                {
                    foreach (RadioButton rb in GetRadioButtons())
                        rb.Image = new Bitmap(rb.Image, (int)(rb.Width - 6 * SharedResources.dpi_scale), (int)(rb.Height - 6 * SharedResources.dpi_scale));
                }
            }
            catch { }
        }

        /// <summary>
        /// Looks only one level deep: radio buttons placed directly inside a group box on the form.
        /// Here that yields the eight sort buttons.
        /// </summary>
        private List<RadioButton> GetRadioButtons()
        {
            List<RadioButton> list = new List<RadioButton>();
            foreach (Control c in this.Controls)
                if (c is GroupBox)
                    foreach (Control c2 in c.Controls)
                        if (c2 is RadioButton)
                        {
                            RadioButton rb = (RadioButton)c2;
                            list.Add(rb);
                        }
            return list;
        }

        /// <summary>
        /// At most one radio button ends up checked, and a sortDirection outside the eight named
        /// values checks none.
        /// </summary>
        private void Dialog_Designations_Renumber_Load(object sender, EventArgs e)
        {
            checkBoxFree.Checked = freeInputs;
            checkBoxFluidics.Checked = fluidicComponents;
            checkBoxElectric.Checked = electricComponents;
            checkBoxUser.Checked = userDefined;
            checkBoxNA.Checked = onlyUndesignated;
            checkBoxFirst.Checked = firstPrimary;

            radioButtonA.Checked = sortDirection == Direction.LeftRightTopBottom;
            radioButtonB.Checked = sortDirection == Direction.LeftRightBottomTop;
            radioButtonC.Checked = sortDirection == Direction.RightLeftTopBottom;
            radioButtonD.Checked = sortDirection == Direction.RightLeftBottomTop;
            radioButtonE.Checked = sortDirection == Direction.TopBottomLeftRight;
            radioButtonF.Checked = sortDirection == Direction.TopBottomRightLeft;
            radioButtonG.Checked = sortDirection == Direction.BottomTopLeftRight;
            radioButtonH.Checked = sortDirection == Direction.BottomTopRightLeft;
        }

        /// <summary>
        /// If no radio button is checked, sortDirection keeps its earlier value, because the chain
        /// has no final else.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (radioButtonA.Checked) sortDirection = Direction.LeftRightTopBottom;
            else if (radioButtonB.Checked) sortDirection = Direction.LeftRightBottomTop;
            else if (radioButtonC.Checked) sortDirection = Direction.RightLeftTopBottom;
            else if (radioButtonD.Checked) sortDirection = Direction.RightLeftBottomTop;
            else if (radioButtonE.Checked) sortDirection = Direction.TopBottomLeftRight;
            else if (radioButtonF.Checked) sortDirection = Direction.TopBottomRightLeft;
            else if (radioButtonG.Checked) sortDirection = Direction.BottomTopLeftRight;
            else if (radioButtonH.Checked) sortDirection = Direction.BottomTopRightLeft;

            freeInputs = checkBoxFree.Checked;
            fluidicComponents = checkBoxFluidics.Checked;
            electricComponents = checkBoxElectric.Checked;
            userDefined = checkBoxUser.Checked;
            onlyUndesignated = checkBoxNA.Checked;
            firstPrimary = checkBoxFirst.Checked;
        }

        private void Dialog_Designations_Renumber_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Reusing the Next logic makes both OK buttons return the same field values.
        /// </summary>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            buttonExit_Click(sender, e);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            SharedResources.OpenHelp(this, "dlg-renum-designations-props");
        }

        /// <summary>
        /// Cancelling the event keeps the dialog open, and the help topic then opens exactly as a
        /// help button click would open it.
        /// </summary>
        private void buttonHelp_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }
    }
}
