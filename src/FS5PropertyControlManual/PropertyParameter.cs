/*
 * Binds one property entry of a table to its six cells (description, value, min/max, unit, show
 * and button) under an ident string. Most properties forward a stored flag or a value to the
 * matching cell. On write they skip missing cells; on read they return null or false. The
 * constructor points all six cells' CellEvent at one handler, which works out which cell fired and
 * raises one of four public events: value changed, unit changed, show checked or button clicked.
 * setSpan and UpdateLists let callers adjust the value cell's width and reload the lists of the
 * unit and value cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    /// <summary>
    /// The constructor is internal, so instances are created inside this assembly; outside code
    /// works through the properties and events.
    /// </summary>
    public class PropertyParameter
    {
        private PropertyCell descriptionCell;
        private PropertyCell valueCell;
        private PropertyCell minMaxCell;
        private PropertyCell unitCell;
        private PropertyCell showCell;
        private PropertyCell buttonCell;
        /// <summary>
        /// Mirrors what _f1c77_ last pushed to the value cell through SetShowValueButton.
        /// </summary>
        private bool hasButton = false;
        /// <summary>
        /// Stays None unless the value cell is a radio button, combo box or check box cell at
        /// construction.
        /// </summary>
        private LayoutStyle layoutStyle = LayoutStyle.None;
        private bool valueEditable = true;
        private bool enabled = true;
		private bool visible = true;
        /// <summary>
        /// Sent to the value cell through SetValueCorrected whenever ValueCorrected is set.
        /// </summary>
        private bool valueCorrected = false;
        /// <summary>
        /// Backing field of valueButtonEnabled; it is separate from enabled, which only reaches the
        /// value cell.
        /// </summary>
        private bool enabledNew = true;
        /// <summary>
        /// Set only by the constructor and read through Ident.
        /// </summary>
        private string ident;

        public bool valueButtonEnabled
        {
            get 
            {
                return this.enabledNew;
            }
            set
            {
                // The flag is stored even when cells are missing. Each existing cell receives it
                // through SetEnabledNew; null cells are skipped.
                this.enabledNew = value;
                if (this.valueCell != null) this.valueCell.SetEnabledNew(value);
                if (this.descriptionCell != null) this.descriptionCell.SetEnabledNew(value);
                if (this.minMaxCell != null) this.minMaxCell.SetEnabledNew(value);
                if (this.unitCell != null) this.unitCell.SetEnabledNew(value);
                if (this.showCell != null) this.showCell.SetEnabledNew(value);
                if (this.buttonCell != null) this.buttonCell.SetEnabledNew(value);
            }
        }

        /// <summary>
        /// Setting it hides or shows every cell that exists, so the whole entry appears or
        /// disappears together.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
                if (this.descriptionCell != null) this.descriptionCell.Visible = value;
                if (this.valueCell != null) this.valueCell.Visible = value;
                if (this.minMaxCell != null) this.minMaxCell.Visible = value;
                if (this.unitCell != null) this.unitCell.Visible = value;
                if (this.showCell != null) this.showCell.Visible = value;
                if (this.buttonCell != null) this.buttonCell.Visible = value;
            }
        }

        /// <summary>
        /// Stores the flag and tells the value cell whether to show its button; the other cells are
        /// left alone.
        /// </summary>
        public bool _f1c77_
        {
            get
            {
                return this.hasButton;
            }
            set
            {
                this.hasButton = value;
                if (this.valueCell != null) this.valueCell.SetShowValueButton(value);
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                // Reaches the value cell only, through SetEnabled; valueButtonEnabled is the setter that touches
                // every cell.
                this.enabled = value;
                if (this.valueCell != null) this.valueCell.SetEnabled(value);
            }
        }

		/// <summary>
		/// Forwards to the value cell's SetValueValid; this flag reaches no other cell.
		/// </summary>
		public bool ValueEditable
		{
			get
			{
				return this.valueEditable;
			}
			set
			{
				this.valueEditable = value;
				if (this.valueCell != null) this.valueCell.SetValueValid(value);
			}
		}

        public bool ValueCorrected
        {
            get
            {
                return this.valueCorrected;
            }
            set
            {
                this.valueCorrected = value;
                if (this.valueCell != null) this.valueCell.SetValueCorrected(value);
            }
        }

        /// <summary>
        /// Only stores the style; unlike the flags above, it changes no cell.
        /// </summary>
        public LayoutStyle LayoutStyle
        {
            get
            {
                return this.layoutStyle;
            }
            set
            {
                this.layoutStyle = value;
            }
        }

        public string Ident
        {
            get
            {
                return this.ident;
            }
        }

        /// <summary>
        /// Reads the show cell's text with bool.TryParse, which accepts True or False in any letter
        /// case. Any other text, or a missing show cell, reads as false. The setter writes True or
        /// False, which parses back to the same value.
        /// </summary>
        public bool Show
        {
            get
            {
                if (this.showCell != null)
                {
                    bool b;
                    if (bool.TryParse(this.showCell.Value, out b))
                    {
                        return b;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (this.showCell != null) this.showCell.Value = value.ToString();
            }
        }

        /// <summary>
        /// Null when there is no unit cell; the setter then does nothing.
        /// </summary>
        public List<string> UnitRange
        {
            get
            {
                if (this.unitCell != null) return this.unitCell.Values;
                else return null;
            }
            set
            {
                if (this.unitCell != null) this.unitCell.Values = value;
            }
        }

        /// <summary>
        /// Null without a value cell, like ValueRange and Value below; writes are dropped in that
        /// case.
        /// </summary>
        public List<string> ValueNames
        {
            get
            {
                if (this.valueCell != null) return this.valueCell.ValueNames;
                else return null;
            }
            set
            {
                if (this.valueCell != null) this.valueCell.ValueNames = value;
            }
        }

        public List<string> ValueRange
        {
            get
            {
                if (this.valueCell != null) return this.valueCell.Values;
                else return null;
            }
            set
            {
                if (this.valueCell != null) this.valueCell.Values = value;
            }
        }

        public string Value
        {
            get
            {
                if (this.valueCell != null) return this.valueCell.Value;
                else return null;
            }
            set
            {
                if (this.valueCell != null) this.valueCell.Value = value;
            }
        }

        public string Unit
        {
            get
            {
                if (this.unitCell != null) return this.unitCell.Value;
                else return null;
            }
            set
            {
                if (this.unitCell != null) this.unitCell.Value = value;
            }
        }

        public string MinMax
        {
            get
            {
                if (this.minMaxCell != null) return this.minMaxCell.Value;
                else return null;
            }
            set
            {
                if (this.minMaxCell != null) this.minMaxCell.Value = value;
            }
        }

        public string Button
        {
            get
            {
                if (this.buttonCell != null) return this.buttonCell.Value;
                else return null;
            }
            set
            {
                if (this.buttonCell != null) this.buttonCell.Value = value;
            }
        }

        public string Description
        {
            get
            {
                if (this.descriptionCell != null) return this.descriptionCell.Value;
                else return null;
            }
            set
            {
                if (this.descriptionCell != null) this.descriptionCell.Value = value;
            }
        }

        /// <summary>
        /// Every cell argument must be non-null: the constructor reads valueCell.Type and
        /// subscribes to each cell's event.
        /// </summary>
        internal PropertyParameter(string ident, PropertyCell descriptionCell, PropertyCell valueCell, PropertyCell minMaxCell, PropertyCell unitCell, PropertyCell showCell, PropertyCell buttonCell)
        {
            this.ident = ident;
            this.descriptionCell = descriptionCell;
            this.valueCell = valueCell;
            // Any other cell type keeps the LayoutStyle.None default.
            switch (valueCell.Type)
            {
                case CellType.RadioButtonCell: this.layoutStyle = LayoutStyle.RadioButton; break;
                case CellType.ComboBoxCell: this.layoutStyle = LayoutStyle.ComboBox; break;
                case CellType.CheckBoxCell: this.layoutStyle = LayoutStyle.CheckBox; break;
            }
            this.minMaxCell = minMaxCell;
            this.unitCell = unitCell;
            this.showCell = showCell;
            this.buttonCell = buttonCell;
            // All six subscriptions use the same handler, which tells the cells apart by
            // reference.
            descriptionCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
            valueCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
            minMaxCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
            unitCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
            showCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
            buttonCell.CellEvent += new EventHandler<CellEventArgs>(this.Cell_CellEvent);
        }

        /// <summary>
        /// Checks the value cell first, then the unit, show and button cells; events from the
        /// description or min/max cell raise nothing.
        /// </summary>
        private void Cell_CellEvent(object sender, CellEventArgs e)
        {
            PropertyCell cell = e.Cell;
            if (cell == this.valueCell)
            {
                // A value-cell event without the button flag is a value change and reports the
                // cell's current value.
                if (!e._f1c77_)
                {
                    this.OnValueChanged(sender, new ValueChangedEventArgs(this.ident, cell.Value));
                }
                else
                {
                    // With the flag set, the sender must be a Button; its caption is passed on
                    // together with true.
                    this.OnButtonClicked(sender, new ButtonClickedEventArgs(this.ident, ((System.Windows.Forms.Button)sender).Text, true));
                }
            }
            else if (cell == this.unitCell)
            {
                // The sender must be a PreviousIndexComboBox. When PreviousSelectedIndex is -1 the second text is null. The
                // value cell's current value travels along.
                PreviousIndexComboBox scb = (PreviousIndexComboBox)sender;
                // Example: the unit list holds bar, MPa and psi, and the user switches from MPa to
                // psi. The event then carries psi as the new unit and MPa as the previous one.
                this.OnUnitChanged(sender, new UnitChangedEventArgs(this.ident, scb.SelectedItem.ToString(), scb.PreviousSelectedIndex == -1 ? null : scb.Items[scb.PreviousSelectedIndex].ToString(), this.valueCell.Value));
            }
            else if (cell == showCell)
            {
                // bool.Parse throws FormatException for text other than True or False, unlike the
                // Show getter, which falls back to false.
                this.OnShowChanged(sender, new ShowCheckedEventArgs(this.ident, bool.Parse(this.showCell.Value)));
            }
            else
            {
                // Passes the button cell's own value as the text, using the two-argument
                // constructor.
                if (cell == this.buttonCell) this.OnButtonClicked(sender, new ButtonClickedEventArgs(this.ident, this.buttonCell.Value));
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler<UnitChangedEventArgs> UnitChanged;
        public event EventHandler<ButtonClickedEventArgs> ButtonClicked;
        public event EventHandler<ShowCheckedEventArgs> ShowChecked;

        /// <summary>
        /// Each raiser replaces a null sender with this parameter object, so handlers always
        /// receive a sender, and it does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (this.ValueChanged != null) this.ValueChanged(sender == null ? this : sender, e);
        }

        protected virtual void OnUnitChanged(object sender, UnitChangedEventArgs e)
        {
            if (this.UnitChanged != null) this.UnitChanged(sender == null ? this : sender, e);
        }

        protected virtual void OnButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            if (this.ButtonClicked != null) this.ButtonClicked(sender == null ? this : sender, e);
        }

        protected virtual void OnShowChanged(object sender, ShowCheckedEventArgs e)
        {
            if (this.ShowChecked != null) this.ShowChecked(sender == null ? this : sender, e);
        }

        /// <summary>
        /// Returns true only when the value cell's span actually changed. Example: with the value
        /// cell spanning 2, setSpan(ValueCell, 2) returns false, while setSpan(ValueCell, 3) sets 3
        /// and returns true. A description span is set but still returns false; the other column
        /// types change nothing.
        /// </summary>
        public bool setSpan(ColumnType r, int span)
        {
            bool retVal = false;
            switch (r)
            {
                case ColumnType.DescriptionCell:
                    if (descriptionCell != null) descriptionCell.ColumnSpan = span;
                    break;
                case ColumnType.ValueCell:
                    // Compared before writing, so that only a real change reports true.
                    if (valueCell.ColumnSpan != span)
                    {
                        this.valueCell.ColumnSpan = span;
                        retVal = true;
                    }
                    break;
                case ColumnType.MinMaxCell:
                    break;
                case ColumnType.UnitCell:
                    break;
                case ColumnType.ShowCell:
                    break;
                case ColumnType.ButtonCell:
                    break;
                case ColumnType.Nothing:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Calls UpdateValues and then UpdateValueNames, first on the unit cell and then on the value cell.
        /// </summary>
        public void UpdateLists()
        {
            // A missing unit or value cell is skipped without error.
            if (this.unitCell != null)
            {
                this.unitCell.UpdateValues();
                this.unitCell.UpdateValueNames();
            }
            if (this.valueCell != null)
            {
                this.valueCell.UpdateValues();
                this.valueCell.UpdateValueNames();
            }
        }
    }
}
