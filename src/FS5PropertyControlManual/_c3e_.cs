using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FS5PropertyControlManual
{
    /// <summary>
    /// Wraps the six cells of one table row. Setters forward state to the cells, and cell events
    /// come back out as row events tagged with the row's ident.
    /// </summary>
    public class _c3e_
    {
        private _cb5_ descriptionCell;
        private _cb5_ valueCell;
        private _cb5_ minMaxCell;
        private _cb5_ unitCell;
        private _cb5_ showCell;
        private _cb5_ buttonCell;
        private bool hasButton = false;
        private LayoutStyle layoutStyle = LayoutStyle.None;
        private bool valueEditable = true;
        private bool enabled = true;
		private bool visible = true;
        private bool valueCorrected = false;
        private bool enabledNew = true;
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
                // through _f1c6a_; null cells are skipped.
                this.enabledNew = value;
                if (this.valueCell != null) this.valueCell._f1c6a_(value);
                if (this.descriptionCell != null) this.descriptionCell._f1c6a_(value);
                if (this.minMaxCell != null) this.minMaxCell._f1c6a_(value);
                if (this.unitCell != null) this.unitCell._f1c6a_(value);
                if (this.showCell != null) this.showCell._f1c6a_(value);
                if (this.buttonCell != null) this.buttonCell._f1c6a_(value);
            }
        }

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

        public bool _f1c77_
        {
            get
            {
                return this.hasButton;
            }
            set
            {
                // Only the value cell is told. The flag above goes to all six cells.
                this.hasButton = value;
                if (this.valueCell != null) this.valueCell._f1c6b_(value);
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
                // Reaches the value cell only, through _f1c69_; _f1c76_ is the setter that touches
                // every cell.
                this.enabled = value;
                if (this.valueCell != null) this.valueCell._f1c69_(value);
            }
        }

		public bool _fc72_
		{
			get
			{
				return this.valueEditable;
			}
			set
			{
				this.valueEditable = value;
				if (this.valueCell != null) this.valueCell._f1c67_(value);
			}
		}

        public bool _f1c78_
        {
            get
            {
                return this.valueCorrected;
            }
            set
            {
                this.valueCorrected = value;
                if (this.valueCell != null) this.valueCell._f1c68_(value);
            }
        }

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

        public bool Show
        {
            get
            {
                // The show cell keeps its state as text. Text that bool.TryParse rejects, or a
                // missing show cell, reads as false.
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
                // Writes "True" or "False", which the getter's TryParse reads back.
                if (this.showCell != null) this.showCell.Value = value.ToString();
            }
        }

        public List<string> UnitRange
        {
            get
            {
                // Like the accessors below, this returns null when the backing cell is missing,
                // and the setter then does nothing.
                if (this.unitCell != null) return this.unitCell._fc70_;
                else return null;
            }
            set
            {
                if (this.unitCell != null) this.unitCell._fc70_ = value;
            }
        }

        public List<string> ValueNames
        {
            get
            {
                if (this.valueCell != null) return this.valueCell._f1c58_;
                else return null;
            }
            set
            {
                if (this.valueCell != null) this.valueCell._f1c58_ = value;
            }
        }

        public List<string> ValueRange
        {
            get
            {
                if (this.valueCell != null) return this.valueCell._fc70_;
                else return null;
            }
            set
            {
                if (this.valueCell != null) this.valueCell._fc70_ = value;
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

        internal _c3e_(string ident, _cb5_ descriptionCell, _cb5_ valueCell, _cb5_ minMaxCell, _cb5_ unitCell, _cb5_ showCell, _cb5_ buttonCell)
        {
            this.ident = ident;
            this.descriptionCell = descriptionCell;
            this.valueCell = valueCell;
            // Only radio button, combo box and check box value cells set a layout style; any other
            // type keeps None.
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
            // Every cell is dereferenced here, so all six arguments must be non-null, even though
            // the property setters tolerate null cells. All six share one handler, which tells
            // them apart by reference.
            descriptionCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
            valueCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
            minMaxCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
            unitCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
            showCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
            buttonCell.CellEvent += new EventHandler<_cb8_>(this.Cell_CellEvent);
        }

        /// <summary>
        /// Dispatches on the cell that raised the event. Events from the description or min/max
        /// cell raise nothing.
        /// </summary>
        private void Cell_CellEvent(object sender, _cb8_ e)
        {
            _cb5_ cell = e.Cell;
            if (cell == this.valueCell)
            {
                // A value cell can carry an embedded button, and the event's _f1c77_ flag tells a
                // click on it from a value edit.
                if (!e._f1c77_)
                {
                    this.OnValueChanged(sender, new _c43_(this.ident, cell.Value));
                }
                else
                {
                    // When the button flag is set, the sender must be a Button, because its text
                    // becomes the event payload.
                    this.OnButtonClicked(sender, new _c41_(this.ident, ((System.Windows.Forms.Button)sender).Text, true));
                }
            }
            else if (cell == this.unitCell)
            {
                // The sender must be a _c4a_. When _f1846_ is -1 the second text is null. The
                // value cell's current value travels along.
                _c4a_ scb = (_c4a_)sender;
                this.OnUnitChanged(sender, new _c44_(this.ident, scb.SelectedItem.ToString(), scb._f1846_ == -1 ? null : scb.Items[scb._f1846_].ToString(), this.valueCell.Value));
            }
            else if (cell == showCell)
            {
                // bool.Parse throws unless the show cell holds a boolean text, whereas the Show
                // getter falls back to false instead.
                this.OnShowChanged(sender, new _c46_(this.ident, bool.Parse(this.showCell.Value)));
            }
            else
            {
                if (cell == this.buttonCell) this.OnButtonClicked(sender, new _c41_(this.ident, this.buttonCell.Value));
            }
        }

        public event EventHandler<_c43_> ValueChanged;
        public event EventHandler<_c44_> UnitChanged;
        public event EventHandler<_c41_> ButtonClicked;
        public event EventHandler<_c46_> ShowChecked;

        protected virtual void OnValueChanged(object sender, _c43_ e)
        {
            // A null sender is replaced by this row, so handlers always get a non-null sender.
            if (this.ValueChanged != null) this.ValueChanged(sender == null ? this : sender, e);
        }

        protected virtual void OnUnitChanged(object sender, _c44_ e)
        {
            if (this.UnitChanged != null) this.UnitChanged(sender == null ? this : sender, e);
        }

        protected virtual void OnButtonClicked(object sender, _c41_ e)
        {
            if (this.ButtonClicked != null) this.ButtonClicked(sender == null ? this : sender, e);
        }

        protected virtual void OnShowChanged(object sender, _c46_ e)
        {
            if (this.ShowChecked != null) this.ShowChecked(sender == null ? this : sender, e);
        }

        public bool setSpan(ColumnType r, int span)
        {
            // Returns true only when the value cell's span actually changed. A description span is
            // set without reporting, and the other cell kinds are ignored.
            bool retVal = false;
            switch (r)
            {
                case ColumnType.DescriptionCell:
                    if (descriptionCell != null) descriptionCell.ColumnSpan = span;
                    break;
                case ColumnType.ValueCell:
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
        /// Calls _f1c72_ and then _f1c74_, first on the unit cell and then on the value cell.
        /// </summary>
        public void _f1c7b_()
        {
            if (this.unitCell != null)
            {
                this.unitCell._f1c72_();
                this.unitCell._f1c74_();
            }
            if (this.valueCell != null)
            {
                this.valueCell._f1c72_();
                this.valueCell._f1c74_();
            }
        }
    }
}
