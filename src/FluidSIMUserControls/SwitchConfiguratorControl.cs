/*
 * Backs a WinForms panel for configuring a multi-position switch: the number of positions (2 to
 * 6), the number of inputs (1 to 3), the initial position, an actuation symbol, whether the
 * position fan and a detent are shown, whether numbering starts at zero, and which input/output
 * pairs are connected. Most settings live in the designer controls themselves; switchPos,
 * enabledOutputs and lastSwitchPositionCount are kept in fields. Most property setters change
 * those controls, which runs the same CheckedChanged and SelectedIndexChanged handlers a user
 * click would. The handlers enable or disable dependent options, extend or trim the connection
 * matrix, repaint the preview panels and raise ValueChanged with a text ident and value. SetValue
 * and GetValue expose the same idents as strings, while GetCoreValues and SetCoreValues copy the
 * whole state to or from an ISwitchConfiguratorCore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SymbolEvaluationControls;
using SymbolComboBoxItem = SymbolEvaluationControls.ImageItemString;
using System.Drawing.Drawing2D;
namespace FluidSIMUserControls
{
    public partial class SwitchConfiguratorControl : UserControl, ISwitchConfiguratorInterface, IParameterProperty
    {
        #region Backing fields
        /// <summary>
        /// Maps localization keys to display text; a lookup that misses falls back to the key
        /// itself. The constructor seeds identity entries, and the TranslationDictionary setter
        /// replaces the whole map.
        /// </summary>
        Dictionary<string, string> translationDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Screen scale factor applied to icon and preview geometry; it stays 1.0 until the Load
        /// handler reads the DPI, e.g. 144 DPI gives 1.5.
        /// </summary>
        double uiScale = 1.0f;
        /// <summary>
        /// Initial switch position, 1-based; the SwitchPos setter and the count handler keep it
        /// within the current count.
        /// </summary>
        int switchPos = 1;
        /// <summary>
        /// Position count before the latest change, so SetOutputsRows can enable only the columns
        /// that were just added; updated at the end of cmbSwitchPosCount_SelectedIndexChanged.
        /// </summary>
        int lastSwitchPositionCount = 2;
        /// <summary>
        /// Connection matrix indexed [input row 0..2, output column 0..5]; painting, checkbox sync
        /// and the "open" idents all index into it up to [2,5].
        /// </summary>
        bool[,] enabledOutputs = new bool[3, 6];
        #endregion

        #region "------------[ ISwitchConfiguratorInterface implementation ]------------"

        #region Properties
        /// <summary>
        /// Reflects the show-switch-position checkbox; a changed value raises
        /// chbShowSwitchPos_CheckedChanged. While the checkbox field is null it reads false and
        /// ignores writes.
        /// </summary>
        public bool SwitchPosition
        {
            get
            {
                if (chbShowSwitchPos != null)
                    return chbShowSwitchPos.Checked;
                else
                    return false;
            }
            set { if (chbShowSwitchPos != null) chbShowSwitchPos.Checked = value; }
        }

        /// <summary>
        /// Derived from the two input checkboxes, and the third box wins: a checked third box gives
        /// 3 whatever the second shows, and neither checked gives 1.
        /// </summary>
        public int InputCount
        {
            get
            {
                if (chbUseSecondInput == null || chbUseThirdInput == null)
                    return 1;
                if (chbUseThirdInput.Checked)
                    return 3;
                if (chbUseSecondInput.Checked)
                    return 2;
                return 1;
            }
            set
            {
                if (chbUseSecondInput == null || chbUseThirdInput == null)
                    return;
                // Changing Checked runs the input handlers, which enable panels, fill rows in
                // enabledOutputs and raise "n_in". Any value other than 2 or 3, including 0 or 4,
                // resets to one input.
                switch (value) 
                {
                    case 2:
                        chbUseThirdInput.Enabled = true;
                        chbUseSecondInput.Checked = true;
                        chbUseThirdInput.Checked = false;
                        break;
                    case 3:
                        chbUseThirdInput.Enabled = true;
                        // The chain assigns right to left, so the third box is checked before the
                        // second; both handler runs then report "n_in" as 3.
                        chbUseSecondInput.Checked = chbUseThirdInput.Checked = true;
                        break;
                    default:
                        chbUseSecondInput.Checked = chbUseThirdInput.Checked = false;
                        chbUseThirdInput.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Read back from the count combo, whose items are boxed ints 2 to 6; it returns 0 when
        /// nothing is selected or the text doesn't parse.
        /// </summary>
        public int SwitchPosCount
        {
            get
            {
                int res;
                if (cmbSwitchPosCount != null && cmbSwitchPosCount.SelectedItem != null
                    && int.TryParse(cmbSwitchPosCount.SelectedItem.ToString(), out res))
                    return res;
                else
                    return 0;
            }
            // The old count is recorded before the new one is selected, so the handler this
            // selection triggers extends enabledOutputs only for added columns, e.g. 3 to 5
            // enables columns 3 and 4.
            set { if (cmbSwitchPosCount != null) { lastSwitchPositionCount = SwitchPosCount; cmbSwitchPosCount.SelectedItem = value; } }
        }

        /// <summary>
        /// Reads the ActuationType stored in the selected item's Tag; None when nothing suitable is
        /// selected.
        /// </summary>
        public ActuationType SwitchActuation
        {
            get
            {
                if (cmbSwitchActuation != null && cmbSwitchActuation.SelectedItem is SymbolComboBoxItem)
                {
                    SymbolComboBoxItem item = cmbSwitchActuation.SelectedItem as SymbolComboBoxItem;
                    if (item.Tag is ActuationType)
                        return (ActuationType)item.Tag;
                }

                return ActuationType.None;
            }
            set
            {
                if(cmbSwitchActuation != null)
                {
                    // Selects the item whose Tag equals the value and leaves the selection
                    // unchanged if none matches; a changed selection raises
                    // cmbSwitchActuation_SelectedIndexChanged.
                    foreach (object o in cmbSwitchActuation.Items)
                    {
                        if (o is SymbolComboBoxItem)
                        {
                            SymbolComboBoxItem i = o as SymbolComboBoxItem;
                            if(i.Tag is ActuationType && (ActuationType)i.Tag == value)
                                cmbSwitchActuation.SelectedItem = i;
                        }
                    }
                }
            }
        }

        public int SwitchPos
        {
            get
            {
                return switchPos;
            }
            set
            {
                // Clamps into 1..SwitchPosCount: with 4 positions, 0 becomes 1 and 9 becomes 4.
                // With no count selected (0), any value of 1 or more ends up as 0.
                if (value < 1)
                    value = 1;
                else if (value > SwitchPosCount)
                    value = SwitchPosCount;

                // The list holds 1-based positions at 0-based indices. Selecting raises
                // cmbInitialSwitchPos_SelectedIndexChanged, which also writes switchPos and raises
                // "pos".
                if(cmbInitialSwitchPos != null)
                    cmbInitialSwitchPos.SelectedIndex = value-1;

                switchPos = value;
            }
        }

        /// <summary>
        /// Reflects the detent checkbox, which the actuation and switch-position handlers may clear
        /// and disable.
        /// </summary>
        public bool ShowNotch
        {
            get
            {
                if (chbShowDetent != null)
                    return chbShowDetent.Checked;
                else
                    return false;
            }
            set { if (chbShowDetent != null) chbShowDetent.Checked = value; }

        }

        public bool SwitchPosNumberingStartsWithZero
        {
            get
            {
                if (chbSwitchPosNumberingStartWithZero != null)
                    return chbSwitchPosNumberingStartWithZero.Checked;
                return false;
            }
            set
            {
                if (chbSwitchPosNumberingStartWithZero != null)
                {
                    // Turning on the switch position first enables the zero-numbering box through
                    // chbShowSwitchPos_CheckedChanged. Its own handler ignores changes while the
                    // box is disabled, so this order is what lets the change repaint and raise its
                    // event. Clearing the option leaves the switch position as it is.
                    if (value)
                    {
                        SwitchPosition = true;
                        chbSwitchPosNumberingStartWithZero.Checked = true;
                    }
                    else
                        chbSwitchPosNumberingStartWithZero.Checked = false;
                }
            }
        }

        /// <summary>
        /// The array is handed out and taken by reference, so callers and the control share one
        /// matrix, and a replacement needs at least 3 by 6 entries. Assigning it neither repaints
        /// nor syncs the checkboxes; SetCoreValues calls EnableReleventCheckboxes afterwards for
        /// that.
        /// </summary>
        public bool[,] EnabledOutputs
        {
            get
            {
                return enabledOutputs;
            }
            set
            {
                enabledOutputs = value;
            }
        }
        
        #endregion

        #region Methods
        /// <summary>
        /// Copies every setting into core. A null core throws, while any exception from the core's
        /// setters is swallowed and reported as false.
        /// </summary>
        public bool GetCoreValues(ISwitchConfiguratorCore core)
        {
            if (core == null)
                throw new ArgumentNullException("core", "The core parameter is null.");

            try
            {
                core.InputCount = InputCount;
                core.SwitchPosCount = SwitchPosCount;
                core.SwitchPosition = SwitchPosition;
                core.SwitchPosNumberingStartsWithZero = SwitchPosNumberingStartsWithZero;
                core.SwitchPos = SwitchPos;
                core.ActuationType = SwitchActuation;
                core.ShowNotch = ShowNotch;
                core.SetEnabledOutputs(EnabledOutputs);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SetCoreValues(ISwitchConfiguratorCore core)
        {
            if (core == null)
                throw new ArgumentNullException("core", "The core parameter is null.");
            try
            {
                // Order matters: the input count goes first so the count handler fills the active
                // rows; the position count comes before SwitchPos because SwitchPos clamps to it;
                // EnabledOutputs comes after both because the handlers write into whatever matrix
                // is current. Each step runs the same handlers as user input, so ValueChanged
                // fires repeatedly while loading.
                InputCount = core.InputCount;
                SwitchPosCount = core.SwitchPosCount;
                SwitchPosition = core.SwitchPosition;
                SwitchPos = core.SwitchPos;
                SwitchPosNumberingStartsWithZero = core.SwitchPosNumberingStartsWithZero;
                SwitchActuation = core.ActuationType;
                ShowNotch = core.ShowNotch;
                EnabledOutputs = core.EnabledOutputs;
                // Makes the checkboxes match the newly assigned matrix; any box it unchecks also
                // writes false back into that matrix through rbtnSwitchPos_CheckedChanged.
                EnableReleventCheckboxes();
                pnlInputRows_Refresh();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Translation
        public Dictionary<string, string> TranslationDictionary
        {
            get
            {
                return translationDictionary;
            }
            set
            {
                // Replacing the map rebuilds both combos so their texts use the new translations;
                // the selected actuation and initial position survive because both rebuilds
                // reselect by value.
                translationDictionary = value;

                PopulateSwitchActuationComboBox();
                PopulateInitialSwitchPositionComboBox();
            }
        }
        #endregion

        #endregion

        #region "---------------------[ SwitchConfiguratorControl ] ---------------------- "

        #region "---------------[ MouseClick / Doubleclick handling ] -------------------- "
        /// <summary>
        /// Clicking or double-clicking a label toggles its checkbox, but only while that checkbox
        /// is enabled, so an option greyed out by other settings can't be switched through its
        /// label either.
        /// </summary>
        void lblShowSwitchPos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (chbShowSwitchPos != null && chbShowSwitchPos.Enabled)
                chbShowSwitchPos.Checked = !chbShowSwitchPos.Checked;
        }

        /// <summary>
        /// The double click was probably interpreted as a drag action
        /// </summary>
        void lblShowSwitchPos_MouseClick(object sender, MouseEventArgs e)
        {
            if (chbShowSwitchPos != null && chbShowSwitchPos.Enabled)
                chbShowSwitchPos.Checked = !chbShowSwitchPos.Checked;
        }

        void lblShowNotch_MouseClick(object sender, MouseEventArgs e)
        {
            if (chbShowDetent != null && chbShowDetent.Enabled)
                chbShowDetent.Checked = !chbShowDetent.Checked;
        }

        void lblShowNotch_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (chbShowDetent != null && chbShowDetent.Enabled)
                chbShowDetent.Checked = !chbShowDetent.Checked;
        }

        void lblUseThirdInput_MouseClick(object sender, MouseEventArgs e)
        {
            if (chbUseThirdInput.Enabled)
                chbUseThirdInput.Checked = !chbUseThirdInput.Checked;
        }

        void lblUseThirdInput_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (chbUseThirdInput.Enabled)
                chbUseThirdInput.Checked = !chbUseThirdInput.Checked;
        }

        private void lblSwitchPosNumberingStartsWithZero_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (chbSwitchPosNumberingStartWithZero != null && chbSwitchPosNumberingStartWithZero.Enabled)
                chbSwitchPosNumberingStartWithZero.Checked = !chbSwitchPosNumberingStartWithZero.Checked;
        }

        /// <summary>
        /// Toggling the box runs chbSwitchPosNumberingStartsWithZero_CheckedChanged, which routes
        /// through the property setter.
        /// </summary>
        private void lblSwitchPosNumberingStartsWithZero_MouseClick(object sender, MouseEventArgs e)
        {
            if (chbSwitchPosNumberingStartWithZero != null && chbSwitchPosNumberingStartWithZero.Enabled)
                chbSwitchPosNumberingStartWithZero.Checked = !chbSwitchPosNumberingStartWithZero.Checked;
        }
        #endregion


        public SwitchConfiguratorControl()
        {
            InitializeComponent();

            // Default wiring: the single input is connected to both outputs of the default
            // two-position switch.
            enabledOutputs[0, 0] = enabledOutputs[0, 1] = true;

            cmbSwitchPosCount.BeginUpdate();
            cmbSwitchPosCount.Items.Clear();
            for (int i = 2; i <= 6; i++)
                cmbSwitchPosCount.Items.Add(i);
            // Selecting the first entry (2) already raises cmbSwitchPosCount_SelectedIndexChanged
            // here. That builds the initial-position list, checks the boxes for the two default
            // connections and records 2 as the last count.
            cmbSwitchPosCount.SelectedIndex = 0;
            cmbSwitchPosCount.EndUpdate();

            // Identity entries, so every lookup hits until a real TranslationDictionary is
            // supplied.
            translationDictionary.Add("~SwitchConfiguratorActuationsNone","~SwitchConfiguratorActuationsNone");
            translationDictionary.Add("~SwitchConfiguratorActuationsManual","~SwitchConfiguratorActuationsManual");
            translationDictionary.Add("~SwitchConfiguratorActuationsPush","~SwitchConfiguratorActuationsPush");
            translationDictionary.Add("~SwitchConfiguratorActuationsPull","~SwitchConfiguratorActuationsPull");
            translationDictionary.Add("~SwitchConfiguratorActuationsTwist","~SwitchConfiguratorActuationsTwist");
            translationDictionary.Add("~SwitchConfiguratorActuationsPedal","~SwitchConfiguratorActuationsPedal");
            translationDictionary.Add("~SwitchPositionInitalSwitchPositionShort","~SwitchPositionInitalSwitchPositionShort");
            // Populating selects the None item, which raises
            // cmbSwitchActuation_SelectedIndexChanged; with the switch position hidden, that
            // disables and clears the detent option.
            PopulateSwitchActuationComboBox();
        }

        void PopulateSwitchActuationComboBox()
        {
            if (cmbSwitchActuation == null)
                return;
            ActuationType actType = ActuationType.None;
            SymbolComboBoxItem item;
            // Remembers the current actuation so the rebuilt list can reselect it; with nothing
            // selected it falls back to None.
            if (cmbSwitchActuation.SelectedItem != null)
            {
                item = cmbSwitchActuation.SelectedItem as SymbolComboBoxItem;
                if (item != null && item.Tag != null && item.Tag is ActuationType)
                    actType = (ActuationType)item.Tag;
            }

            cmbSwitchActuation.ImageAreaProportion = 20;
            cmbSwitchActuation.BeginUpdate();
            // Scales the current item height, e.g. 52 px at uiScale 1.5 becomes 78.
            cmbSwitchActuation.ItemHeight = (int)(cmbSwitchActuation.ItemHeight * uiScale);
            cmbSwitchActuation.Items.Clear();

            SymbolComboBoxItem itemToSelect = null;

            SymbolComboBoxItem[] comboItems = new SymbolComboBoxItem[6];

            List<SymbolComboBoxItem> comboBoxItems = new List<SymbolComboBoxItem>();

            // One item per enum value: the icon is a third of the item height wide and full
            // height, the text is the translated key, and the Tag carries the enum value that the
            // property getter and setter compare against.
            foreach (int i in Enum.GetValues(typeof(ActuationType)))
            {
                Bitmap symb = CreateActuationIcon((ActuationType)i, new Size(cmbSwitchActuation.ItemHeight / 3, cmbSwitchActuation.ItemHeight));
                string actName = "";
                switch ((ActuationType)i)
                {
                    case ActuationType.None: actName = "~SwitchConfiguratorActuationsNone"; break;
                    case ActuationType.Manual: actName = "~SwitchConfiguratorActuationsManual"; break;
                    case ActuationType.Push: actName = "~SwitchConfiguratorActuationsPush"; break;
                    case ActuationType.Pull: actName = "~SwitchConfiguratorActuationsPull"; break;
                    case ActuationType.Twist: actName = "~SwitchConfiguratorActuationsTwist"; break;
                    case ActuationType.Pedal: actName = "~SwitchConfiguratorActuationsPedal"; break;
                }
                if (translationDictionary.ContainsKey(actName))
                    actName = translationDictionary[actName];
                // Each item sits at its enum's integer value in the six-slot array.
                comboItems[i] = new SymbolComboBoxItem(actName, symb, (ActuationType)i);
                if ((ActuationType)i == actType)
                    itemToSelect = comboItems[i];
                comboBoxItems.Add(comboItems[i]);
            }

            cmbSwitchActuation.Add(comboBoxItems);
            // A null itemToSelect here means the remembered type was absent, and the selection is
            // cleared.
            cmbSwitchActuation.SelectedItem = itemToSelect;
            cmbSwitchActuation.EndUpdate();
        }

        /// <summary>
        /// Square overload: size is used for both width and height.
        /// </summary>
        Bitmap CreateActuationIcon(ActuationType actuation, int size)
        {
            return CreateActuationIcon(actuation, new Size(size, size));
        }

        /// <summary>
        /// Draws a black line symbol: a horizontal shaft from indent to the right edge and a
        /// vertical bar at indent, plus extra strokes per type. At uiScale 1 with 52-px items the
        /// bitmap is 17 by 52, midh is 26 and the bar runs from y 21 to 31.
        /// </summary>
        Bitmap CreateActuationIcon(ActuationType actuation, Size size)
        {
            int w = size.Width;
            int h = size.Height;
            Bitmap img = new Bitmap(w, h);
            Graphics gr = Graphics.FromImage(img);

            // Stroke lengths are fixed at 5, 10 and 5 px scaled by uiScale, independent of the
            // bitmap size.
            int indent = (int)(5 * uiScale);
            int line = (int)(10 * uiScale);
            int step = (int)(5 * uiScale);

            int midh = img.Height / 2;
            int midw = img.Width / 2;

            switch (actuation)
            {
                case ActuationType.None:
                    // The None item is built with a null image.
                    return null;
                case ActuationType.Manual:
                    gr.DrawLine(Pens.Black, indent, midh, w, midh);
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent, midh + line / 2);
                    break;
                case ActuationType.Push:
                    gr.DrawLine(Pens.Black, indent, midh, w, midh);
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent, midh + line / 2);
                    // Push: two short strokes from the bar ends pointing right, along the shaft.
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent + step, midh - line / 2);
                    gr.DrawLine(Pens.Black, indent, midh + line / 2, indent + step, midh + line / 2);
                    break;
                case ActuationType.Pull:
                    gr.DrawLine(Pens.Black, indent, midh, w, midh);
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent, midh + line / 2);
                    // Pull: the same strokes pointing left; at uiScale 1 they end at x 0.
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent - step, midh - line / 2);
                    gr.DrawLine(Pens.Black, indent, midh + line / 2, indent - step, midh + line / 2);
                    break;
                case ActuationType.Twist:
                    gr.DrawLine(Pens.Black, indent, midh, w, midh);
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent, midh + line / 2);
                    // Twist: the top stroke points right and the bottom one left.
                    gr.DrawLine(Pens.Black, indent, midh - line / 2, indent + step, midh - line / 2);
                    gr.DrawLine(Pens.Black, indent, midh + line / 2, indent - step, midh + line / 2);
                    break;
                case ActuationType.Pedal:
                    gr.DrawLine(Pens.Black, indent, midh, w, midh);
                    // Pedal: a slanted stroke from (3.75, 31) to (6.25, 21) at scale 1 crosses the
                    // shaft at x 5, with a short stroke from its lower end back to the shaft at
                    // indent/2.
                    gr.DrawLine(Pens.Black, indent * 3.0f / 4, midh + line / 2, indent * 5.0f / 4, midh - line / 2);
                    gr.DrawLine(Pens.Black, indent * 3.0f / 4, midh + line / 2, indent / 2.0f, midh);
                    break;

            }
            return img;
        }

        void chbShowSwitchPos_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbSwitchActuation == null)
                return;

            SymbolComboBoxItem item = cmbSwitchActuation.SelectedItem as SymbolComboBoxItem;
            if (item == null)
                return;
            
            // With no actuation and the switch position hidden, the detent is disabled and
            // cleared; the chain runs right to left, and clearing raises the detent's own "notch"
            // event.
            if ((ActuationType)item.Tag == ActuationType.None && !chbShowSwitchPos.Checked)
                lblShowDetent.Enabled = chbShowDetent.Checked = chbShowDetent.Enabled = false;
            else
                chbShowDetent.Enabled = lblShowDetent.Enabled = true;
            
            // The zero-numbering option follows the switch-position box; disabling it keeps its
            // Checked state, which the getter and the paint code still read.
            lblSwitchPosNumberingStartsWithZero.Enabled = chbSwitchPosNumberingStartWithZero.Enabled = chbShowSwitchPos.Checked;
            pnlSwitchPos.Refresh();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("switch_pos", SwitchPosition.ToString()));
        }

        void pnlSwitchPos_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;

            // A white background marks the preview as active and the system control colour as
            // inactive; the fan is drawn either way.
            if (SwitchPosition)
                gr.FillRectangle(Brushes.White, e.ClipRectangle);
            else
                gr.FillRectangle(SystemBrushes.Control, e.ClipRectangle);

            // Labels start at 0 or 1, e.g. three positions show 0 1 2 or 1 2 3.
            int shift = SwitchPosNumberingStartsWithZero ? 0 : 1;

            SizeF stringsize = gr.MeasureString("1", SystemFonts.DefaultFont);

            float drawBorder = (float)(uiScale * 5.0);
            float margiBottom = (float)(uiScale * 3.0);
            // This is uiScale times drawBorder, so the apex sits 5 px down at scale 1 and 11.25 px
            // at 1.5.
            float lineHeight = (float)(uiScale * drawBorder);

            // Geometry comes from the clip rectangle; Refresh repaints the whole panel, so the
            // clip rectangle then equals the client area.
            float tHight = e.ClipRectangle.Height - stringsize.Height - drawBorder - margiBottom;
            int n = SwitchPosCount;
            // Width is an int, so /8 is integer division: a 160-px clip gives part 20.
            float part = e.ClipRectangle.Width / 8;

            using (Pen coarsePen = new Pen(Color.Black, 0))
            {
                coarsePen.DashStyle = DashStyle.Dash;
                for (int i = 0; i < n; i++)
                {
                    float mid = e.ClipRectangle.Width / 2;
                    float tX = 0;
                    // End points are spaced part apart and centred on mid. With width 160, n = 3
                    // gives x 60, 80 and 100; n = 4 adds a half step, giving 50, 70, 90 and 110.
                    tX = mid - (n / 2) * part + i * part + (n % 2 == 0 ? part / 2 : 0);
                    gr.DrawLine(coarsePen, mid, lineHeight, tX, tHight);
                    // Each number is centred under its line end.
                    gr.DrawString((shift + i).ToString(), SystemFonts.DefaultFont, Brushes.Black, tX - stringsize.Width / 2, tHight + margiBottom);
                }
            }
        }

        void chbShowDetent_CheckedChanged(object sender, EventArgs e)
        {
            // Raises "notch" first, then repaints the preview.
            OnValueChanged(this, new SwitchConfigParameterEventArgs("notch", ShowNotch.ToString()));
            pnlNotch.Refresh();
        }

        /// <summary>
        /// The same detent outline is drawn in either state; only the background shows whether it
        /// is on.
        /// </summary>
        void pnlNotch_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            if (ShowNotch)
                gr.FillRectangle(Brushes.White, e.ClipRectangle);
            else
                gr.FillRectangle(SystemBrushes.Control, e.ClipRectangle);

            int detentWidth = (int)(15 * uiScale);
            int detentDeep = (int)(10 * uiScale);
            int detentIndent = (int)(5 * uiScale);
            int vMid = e.ClipRectangle.Height / 2;
            int hMid = e.ClipRectangle.Width / 2;

            // A flat line with a V notch in the middle: at scale 1 on a 160 by 60 clip, the line
            // runs from x 5 to 73 and 87 to 155 at y 30, and the V dips to (80, 40).
            gr.DrawLine(Pens.Black, detentIndent, vMid, hMid - detentWidth / 2, vMid);
            gr.DrawLine(Pens.Black, hMid + detentWidth / 2, vMid, e.ClipRectangle.Width - detentIndent, vMid);
            gr.DrawLine(Pens.Black, hMid - detentWidth / 2, vMid, hMid, vMid + detentDeep);
            gr.DrawLine(Pens.Black, hMid + detentWidth / 2, vMid, hMid, vMid + detentDeep);
        }

        void lblUseSecondInput_MouseClick(object sender, MouseEventArgs e)
        {
            if(chbUseSecondInput.Enabled)
                chbUseSecondInput.Checked = !chbUseSecondInput.Checked;
        }

        void lblUseSecondInput_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if(chbUseSecondInput.Enabled)
                chbUseSecondInput.Checked =! chbUseSecondInput.Checked;
        }

        void chbUseSecondInput_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ctl = sender as CheckBox;

            if (ctl.Checked)
            {
                // Turning on the second input unlocks the third-input option and row 2's preview,
                // and connects row index 1 to every current output.
                chbUseThirdInput.Enabled = pnlInputRow2.Enabled = lblUseThirdInput.Enabled = ctl.Checked;
                SetOutputsRows(1, false);
            }
            else
            {
                // The chain runs right to left: the label and panels are disabled first, then the
                // third box is unchecked, and its own handler runs nested here before this one
                // continues.
                chbUseThirdInput.Checked = chbUseThirdInput.Enabled = pnlInputRow3.Enabled = pnlInputRow2.Enabled = lblUseThirdInput.Enabled = ctl.Checked;
            }

            pnlInputRows_Refresh();
            // Rows beyond the new InputCount get their checkboxes cleared and disabled here.
            EnableReleventCheckboxes();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("n_in", InputCount.ToString()));
        }

        void chbUseThirdInput_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ctl = sender as CheckBox;
            pnlInputRow3.Enabled = ctl.Checked;
            pnlInputRows_Refresh();
            // This runs on both check and uncheck and sets row index 2 to true for every current
            // output; on uncheck, EnableReleventCheckboxes right after disables row 2's
            // checkboxes.
            SetOutputsRows(2, false);

            EnableReleventCheckboxes();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("n_in", InputCount.ToString()));
        }

        void pnlInputRows_Paint(object sender, PaintEventArgs e)
        {
            int row = 0;
            try
            {
                // The Tags "0", "1" and "2" on the three preview panels pick the matching checkbox
                // row; a missing or unparsable Tag falls back to row 0.
                row = int.Parse((sender as Panel).Tag.ToString());
            }
            catch { }
            FlowLayoutPanel relevantPanel;
            switch (row)
            {
                case 1:
                    relevantPanel = flpRow2;
                    break;
                case 2:
                    relevantPanel = flpRow3;
                    break;
                default:
                    relevantPanel = flpRow1;
                    break;

            }

            Graphics gr = e.Graphics;
            Panel p = sender as Panel;

            // Summing the widths of the table columns left of this panel gives its x inside the
            // table. Subtracting that from the checkbox row's x, less the row's left margin, gives
            // the shift that lines the drawing up under that row's checkboxes.
            TableLayoutPanelCellPosition pos = tblMainTablePanel.GetCellPosition(p);
            int OffsetX = 0;
            for (int i = 0; i < pos.Column; i++)
                OffsetX += tblMainTablePanel.GetColumnWidths()[i];
            OffsetX = relevantPanel.Location.X - OffsetX - relevantPanel.Margin.Left;
            // Disabled rows show only the inactive background.
            if (!p.Enabled)
            {
                gr.FillRectangle(SystemBrushes.Control, e.ClipRectangle);
                return;
            }
            else
                gr.FillRectangle(Brushes.White, e.ClipRectangle);

            using (Pen coarsePen = new Pen(Color.Black, 0))
            {
                float arrowSize = 10;
                float arrowStepDeep = (float)((arrowSize * 1.5f) * uiScale);
                float lineTop = (float)(uiScale * 5.0f);
                // Vertical layout at scale 1: lineTop is 5 and drawBottom 25, so on a 60-px panel
                // the position lines end at y 35 and the output stubs run from y 40 down.
                float drawBottom = (float)(arrowSize * 2 * uiScale + lineTop);

                float tHight = e.ClipRectangle.Height - drawBottom;

                int n = SwitchPosCount;

                // One output's horizontal pitch is checkbox width plus its left and right margins:
                // 15 + 6 = 21 px with the designer sizes, matching the checkbox x positions 3, 24
                // and 45.
                float coarsePartWidth = rbtnSwitchPos1.Width + rbtnSwitchPos1.Margin.Horizontal;
                int currentSwitchPos = switchPos;
                for (int i = 0; i < n; i++)
                {
                    // The centre of the n output slots, where the switch arm is anchored.
                    float mid = n * coarsePartWidth / 2 - rbtnSwitchPos1.Location.X + OffsetX;

                    float tX = 0;
                    tX = (i) * coarsePartWidth + coarsePartWidth / 2 - rbtnSwitchPos1.Location.X + OffsetX;

                    // Only the current initial position gets the arm, drawn as a vertical stem
                    // from the top to arrowStepDeep and then a slant to that output's line; every
                    // active row draws the same position.
                    if (i == currentSwitchPos - 1)
                    {
                        gr.DrawLine(coarsePen, mid, arrowStepDeep, tX, tHight);
                        gr.DrawLine(coarsePen, mid, 0, mid, arrowStepDeep);
                    }
                    // Connected outputs run down to the bottom edge, toward their checkbox;
                    // unconnected ones stop 10 px (scaled) short, e.g. at y 50 on a 60-px panel.
                    gr.DrawLine(coarsePen, tX, tHight + lineTop, tX, 
                        enabledOutputs[row,i] ? e.ClipRectangle.Height : e.ClipRectangle.Height - (float) (arrowSize*uiScale));
                }
            }
        }

        void cmbSwitchPosCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            // SelectedItem is one of the boxed ints added in the constructor.
            if (!int.TryParse(cmbSwitchPosCount.SelectedItem.ToString(), out i))
                return;

            // The field is clamped directly; PopulateInitialSwitchPositionComboBox then selects it
            // in the rebuilt list.
            if (switchPos > i)
                switchPos = i;
            PopulateInitialSwitchPositionComboBox();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("n_out", SwitchPosCount.ToString()));
            // New columns, from lastSwitchPositionCount up, are connected in every active row.
            // Going from 3 to 5 positions with two inputs sets [0,3], [0,4], [1,3] and [1,4];
            // shrinking changes nothing here.
            SetOutputsRows(0, true);
            if(InputCount >= 2)
                SetOutputsRows(1, true);
            if (InputCount == 3)
                SetOutputsRows(2, true);
            // This has to follow SetOutputsRows so the new columns appear checked. Columns now
            // beyond the count get unchecked, which writes false into enabledOutputs through
            // rbtnSwitchPos_CheckedChanged.
            EnableReleventCheckboxes();
            pnlInputRows_Refresh();
            pnlSwitchPos.Refresh();
            // Updated last because SetOutputsRows above reads the previous value.
            lastSwitchPositionCount = SwitchPosCount;
        }

        void PopulateInitialSwitchPositionComboBox()
        {
            cmbInitialSwitchPos.BeginUpdate();
            List<object> items = new List<object>();
            object selectedItem = null;
            // Item texts take the form of the translated name, a space and the position number.
            string switchPositionName = "~SwitchPositionInitalSwitchPositionShort";
            if (translationDictionary.ContainsKey(switchPositionName))
                switchPositionName = translationDictionary[switchPositionName];
            for (int i = 1; i <= SwitchPosCount; i++)
            {
                // Value is the 1-based position that cmbInitialSwitchPos_SelectedIndexChanged
                // reads back.
                KeyValueClass item = new KeyValueClass(switchPositionName + " " + i, i);
                if (i == switchPos)
                    selectedItem = item;
                items.Add(item);
            }


            // The selection target is fixed before binding. A new DataSource can move the
            // selection, and the selection handler writes switchPos.
            cmbInitialSwitchPos.DataSource = items;
            cmbInitialSwitchPos.DisplayMember = "Description";
            cmbInitialSwitchPos.ValueMember = "Value";
            // When switchPos lies outside 1..SwitchPosCount no item matched, so the first position
            // is selected.
            if (selectedItem == null)
                cmbInitialSwitchPos.SelectedIndex = 0;
            else
                cmbInitialSwitchPos.SelectedItem = selectedItem;
            cmbInitialSwitchPos.EndUpdate();
        }

        void rbtnSwitchPos_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ctl = sender as CheckBox;
            FlowLayoutPanel rowPanel = ctl.Parent as FlowLayoutPanel;
            // The row comes from the parent flow panel's Tag and the output from the checkbox's
            // Tag, both 0-based.
            int row = int.Parse(rowPanel.Tag.ToString());
            int output = int.Parse(ctl.Tag.ToString());
            enabledOutputs[row, output] = ctl.Checked;
            pnlInputRows_Refresh();
            // The ident is "open" plus the 1-based input and output digits: row 1, output 3 gives
            // "open24", the form SetValue and GetValue parse.
            OnValueChanged(this, new SwitchConfigParameterEventArgs("open" + (row + 1) + (output + 1), enabledOutputs[row, output].ToString()));
        }

        void EnableReleventCheckboxes()
        {
            List<Control> rows = new List<Control>();
            rows.Add(flpRow1);
            rows.Add(flpRow2);
            rows.Add(flpRow3);
            foreach (Panel rowPanel in rows)
            {
                int row = int.Parse(rowPanel.Tag.ToString());
                foreach (CheckBox chb in rowPanel.Controls)
                {
                    int output = int.Parse(chb.Tag.ToString());
                    // A box is live only if its input row is in use and its output lies within the
                    // count: with two inputs and four positions, rows 0 to 1 and outputs 0 to 3.
                    if (row > InputCount - 1 || output > SwitchPosCount - 1)
                    {
                        // Each actual Checked change raises rbtnSwitchPos_CheckedChanged, so
                        // clearing here writes false into enabledOutputs and raises an "open"
                        // event. The else branch re-reads the matrix, which leaves its values
                        // unchanged.
                        chb.Checked = false;
                        chb.Enabled = false;
                    }
                    else
                    {
                        chb.Enabled = true;
                        chb.Checked = enabledOutputs[row, output];
                    }
                }
            }
        }

        void chbSwitchPosNumberingStartsWithZero_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ctl = sender as CheckBox;
            // Changes made while the box is disabled, e.g. through the property setter, neither
            // repaint nor raise an event.
            if (ctl == null || !ctl.Enabled)
                return;
            // Routes through the setter, so turning numbering on also turns on the switch-position
            // display.
            SwitchPosNumberingStartsWithZero = ctl.Checked;
            pnlSwitchPos.Refresh();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("switch_position_numbering_starts_with_zero", ctl.Checked.ToString()));
        }

        void cmbInitialSwitchPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueClass kc = cmbInitialSwitchPos.SelectedItem as KeyValueClass;
            // The item's Value is the 1-based position.
            switchPos = kc.Value;
            pnlInputRows_Refresh();
            OnValueChanged(this, new SwitchConfigParameterEventArgs("pos", SwitchPos.ToString()));
        }

        void cmbSwitchActuation_SelectedIndexChanged(object sender, EventArgs e)
        {
            SymbolComboBoxItem item = cmbSwitchActuation.SelectedItem as SymbolComboBoxItem;
            if (item == null)
                return;
            // Same rule as chbShowSwitchPos_CheckedChanged: with no actuation and no switch
            // position shown, the detent is disabled and cleared.
            if ((ActuationType)item.Tag == ActuationType.None && !chbShowSwitchPos.Checked)
                chbShowDetent.Checked = lblShowDetent.Enabled = chbShowDetent.Enabled = false;
            else
                chbShowDetent.Enabled = lblShowDetent.Enabled = true;
            // Reports the enum's integer value, the form SetValue parses.
            OnValueChanged(this, new SwitchConfigParameterEventArgs("actuation", ((int)SwitchActuation).ToString()));
        }

        /// <summary>
        /// Refresh repaints synchronously, and each panel's clip rectangle is then its whole client
        /// area.
        /// </summary>
        void pnlInputRows_Refresh()
        {
            pnlInputRow.Refresh();
            pnlInputRow2.Refresh();
            pnlInputRow3.Refresh();
        }

        /// <summary>
        /// Bound to the control's Load event.
        /// </summary>
        void MainWindow_Shown(object sender, EventArgs e)
        {
            // Scales against the 96-DPI baseline from the screen's device context: 120 DPI gives
            // 1.25.
            uiScale = Graphics.FromHwnd(IntPtr.Zero).DpiX / 96;
            // Rebuilds the list so the item height and icons pick up the new scale.
            PopulateSwitchActuationComboBox();
        }

        /// <summary>
        /// Connects one row to outputs: all current outputs when startFromOldOutputNumber is false,
        /// otherwise only those at or beyond lastSwitchPositionCount (2 to 5 sets columns 2, 3 and
        /// 4). It never clears entries.
        /// </summary>
        void SetOutputsRows(int row, bool startFromOldOutputNumber)
        {
            for (int i = startFromOldOutputNumber ? lastSwitchPositionCount : 0; i < SwitchPosCount; i++)
                enabledOutputs[row,i] = true;
        }
        #endregion

        /// <summary>
        /// Raised with an ident and a value in the same text form SetValue accepts and GetValue
        /// returns.
        /// </summary>
        public event EventHandler<SwitchConfigParameterEventArgs> ValueChanged;

        public void OnValueChanged(object sender, SwitchConfigParameterEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        public bool SetValue(string ident, string value)
        {            
            // A null or empty ident or value is rejected with false.
            if (String.IsNullOrEmpty(ident) || String.IsNullOrEmpty(value))
                return false;

            // Parse errors and exceptions from the setters are caught and reported as false.
            try
            {                
                switch (ident)
                {
                    case "pos":
                        int newInitialSwitchPos = int.Parse(value);
                        // The count grows first so the SwitchPos clamp keeps the value: "5" with 3
                        // positions sets the count to 5, then the position to 5.
                        if (newInitialSwitchPos > SwitchPosCount)
                            SwitchPosCount = newInitialSwitchPos;
                        SwitchPos = newInitialSwitchPos;                        
                        break;

                    case "n_in":
                        InputCount = int.Parse(value);
                        break;

                    case "n_out":
                        SwitchPosCount = int.Parse(value);
                        break;

                    case "actuation":
                        // The integer is cast to ActuationType; an integer matching no item leaves
                        // the selection unchanged.
                        SwitchActuation = (ActuationType)int.Parse(value);
                        break;

                    case "notch":
                        ShowNotch = bool.Parse(value);
                        break;

                    case "switch_pos":
                        SwitchPosition = bool.Parse(value);
                        break;

                    case "switch_position_numbering_starts_with_zero":
                        SwitchPosNumberingStartsWithZero = bool.Parse(value);
                        break;

                    default:
                        if (ident.StartsWith("open"))
                        {
                            try
                            {
                                // The last character is the output digit and the one before it the
                                // input digit, so "open24" means input 2, output 4, stored at
                                // [1,3]; only single digits fit this form.
                                int outNumber = int.Parse(ident[ident.Length - 1].ToString());
                                int inNumber = int.Parse(ident[ident.Length - 2].ToString());
                                bool isEnabled = bool.Parse(value);

                                // Enabling a connection also raises the input count and the
                                // position count where needed so its checkbox is live; disabling
                                // leaves both counts alone.
                                if (isEnabled)
                                {
                                    if (InputCount < inNumber)
                                        InputCount = inNumber;

                                    //The output number must not be greater than the switch position count
                                    if (SwitchPosCount < outNumber)
                                        SwitchPosCount = outNumber;
                                }
                                
                                enabledOutputs[inNumber - 1, outNumber - 1] = isEnabled;
                                
                                // Brings the checkboxes in line with the matrix.
                                EnableReleventCheckboxes();
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        // Every ident reaching this branch returns false, including an "open"
                        // ident that was applied above.
                        return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors SetValue's idents; booleans come back as "True" or "False", which bool.Parse
        /// accepts.
        /// </summary>
        public string GetValue(string ident)
        {
            if (String.IsNullOrEmpty(ident))
                return null;

            switch (ident)
            {
                case "pos":
                    return SwitchPos.ToString();
                case "n_in":
                    return InputCount.ToString();
                case "n_out":
                    return SwitchPosCount.ToString();
                case "actuation":
                    return ((int)SwitchActuation).ToString();
                case "notch":
                    return ShowNotch.ToString();
                case "switch_pos":
                    return SwitchPosition.ToString();
                case "switch_position_numbering_starts_with_zero":
                    return SwitchPosNumberingStartsWithZero.ToString();
                default:
                    if (ident.StartsWith("open"))
                    {
                        try
                        {
                            // Same two-digit parse as SetValue; a malformed ident or an index
                            // outside the 3 by 6 matrix returns null.
                            int outNumber = int.Parse(ident[ident.Length - 1].ToString());
                            int inNumber = int.Parse(ident[ident.Length - 2].ToString());
                            return enabledOutputs[inNumber - 1, outNumber - 1].ToString();
                        }
                        catch
                        {
                            return null;
                        }
                    }

                    break;
            }
            // Unknown idents return null.
            return null;
        }
    }
}
