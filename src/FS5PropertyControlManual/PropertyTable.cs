/*
 * A scrolling panel whose contents a PropertyCellTable builds from XML. Each method that loads,
 * reformats or updates the table sets SuppressEvents for the length of the call. While it is set,
 * the four public events are not raised; they are reached only through the internal relays. The
 * file also defines the argument types for those events, plus a ComboBox that remembers the
 * selection before the current one and reports it before each selection change.
 */
namespace FS5PropertyControlManual
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Property panel built from XML. Enumerating it yields the table's parameters. Its four public
    /// events are raised only while SuppressEvents is false.
    /// </summary>
    public class PropertyTable : UserControl, IEnumerable
    {
        /// <summary>
        /// Created in the constructor with this panel passed in, and used by every public member
        /// below.
        /// </summary>
        private PropertyCellTable table;
        /// <summary>
        /// This is a public field, so callers can also set it directly to mute the four events. The
        /// wrapper methods always reset it to false when they finish, whatever its value was
        /// before.
        /// </summary>
        public bool SuppressEvents;
        private System.ComponentModel.IContainer components;

        public PropertyTable()
        {
            this.InitializeComponent();
            this.table = new PropertyCellTable(this);
        }

        public void LoadXml(string xmlText, System.Drawing.Size s)
        {
            // Events are muted first, so controls created while reading the XML don't raise public
            // events through the relays.
            this.SuppressEvents = true;
            this.Size = s;
            // Clearing the controls first keeps those from an earlier LoadXml from staying beside
            // the new ones. Size is set before readXML, so the table reads the new size.
            this.Controls.Clear();
            this.table.readXML(xmlText, this);
            this.SuppressEvents = false;
        }

        public PropertyParameter GetParameter(string ident)
        {
            // This is the same lookup as the string indexer below.
            return this[ident];
        }

        public void UpdateParameterLists(PropertyParameter parameter)
        {
            this.SuppressEvents = true;
            parameter.UpdateLists();
            // The table's NeedReformat is cleared only after the parameter call has finished.
            this.table.NeedReformat = false;
            this.SuppressEvents = false;
        }

        public void UpdateGroupHead(HeaderNames headerNames)
        {
            // This is the only table update here that does not mute events, so changes it triggers
            // can reach subscribers.
            this.table.updateGroupHead(headerNames);
        }

        public void Format(bool force)
        {
            this.SuppressEvents = true;
            // The force flag is passed to the table's format unchanged.
            this.table.format(force);
            this.SuppressEvents = false;
        }

        public void UpdateXml(string xmlText, bool resetFlags)
        {
            this.SuppressEvents = true;
            // The resetFlags flag is passed through unchanged. Muting applies only during this
            // call.
            this.table.updateXML(xmlText, resetFlags);
            this.SuppressEvents = false;
        }

        public HeaderNames HeaderNames
        {
            get { return this.table.HeaderNames; }
        }

        public PropertyParameter this[string ident]
        {
            get { return this.table[ident]; }
        }

        /// <summary>
        /// These internal relays pass the table's control events on to the public events, subject
        /// to SuppressEvents.
        /// </summary>
        internal void RelayButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            this.OnButtonClicked(sender, e);
        }

        internal void RelayValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.OnValueChanged(sender, e);
        }

        internal void RelayUnitChanged(object sender, UnitChangedEventArgs e)
        {
            this.OnUnitChanged(sender, e);
        }

        internal void RelayShowChanged(object sender, ShowCheckedEventArgs e)
        {
            this.OnShowChanged(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Runs lazily and yields nothing while the table has no PropertyParameter map. Parameters are read at
        /// enumeration time, not when the panel was loaded.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (this.table.ParameterProperties != null)
            {
                using (var enumerator = this.table.ParameterProperties.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        PropertyParameter parameter = enumerator.Current;
                        yield return parameter;
                    }
                }
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public event EventHandler<UnitChangedEventArgs> UnitChanged;

        public event EventHandler<ButtonClickedEventArgs> ButtonClicked;

        public event EventHandler<ShowCheckedEventArgs> ShowChecked;

        protected virtual void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Muting is checked before the subscriber test, so while SuppressEvents is true the
            // event is dropped outright, not queued.
            if (!this.SuppressEvents)
            {
                if (this.ValueChanged != null)
                {
                    // A null sender is replaced by this panel. For example, a relay called with
                    // sender null delivers the PropertyTable itself as sender.
                    this.ValueChanged(sender ?? this, e);
                }
            }
        }

        protected virtual void OnUnitChanged(object sender, UnitChangedEventArgs e)
        {
            if (!this.SuppressEvents)
            {
                if (this.UnitChanged != null)
                {
                    this.UnitChanged(sender ?? this, e);
                }
            }
        }

        protected virtual void OnButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            if (!this.SuppressEvents)
            {
                if (this.ButtonClicked != null)
                {
                    this.ButtonClicked(sender ?? this, e);
                }
            }
        }

        protected virtual void OnShowChanged(object sender, ShowCheckedEventArgs e)
        {
            if (!this.SuppressEvents)
            {
                if (this.ShowChecked != null)
                {
                    this.ShowChecked(sender ?? this, e);
                }
            }
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the check skips it and only the
        /// base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.Name = "PropertyTable";
            this.Size = new System.Drawing.Size(535, 453);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Event data for a clicked table button. IsValueButton is the only settable member, and the
    /// two-argument constructor leaves it false.
    /// </summary>
    public class ButtonClickedEventArgs : System.EventArgs
    {
        private string ident;
        private string text;
        private bool flag;

        public bool IsValueButton
        {
            get { return this.flag; }
            set { this.flag = value; }
        }

        public string Ident
        {
            get { return this.ident; }
        }

        public string Text
        {
            get { return this.text; }
        }

        public ButtonClickedEventArgs(string ident, string buttonText)
        {
            this.ident = ident;
            this.text = buttonText;
        }

        public ButtonClickedEventArgs(string ident, string buttonText, bool isValueButton)
            : this(ident, buttonText)
        {
            this.flag = isValueButton;
        }
    }

    /// <summary>
    /// The new value is carried as a string. Parsing it is left to the handler.
    /// </summary>
    public class ValueChangedEventArgs : System.EventArgs
    {
        private string ident;
        private string newValue;

        public string NewValue
        {
            get { return this.newValue; }
        }

        public string Ident
        {
            get { return this.ident; }
        }

        public ValueChangedEventArgs(string ident, string newValue)
        {
            this.ident = ident;
            this.newValue = newValue;
        }
    }

    /// <summary>
    /// The event carries the old unit and the old value together with the new unit, but no new
    /// value. A handler that needs the value in the new unit must work it out from these.
    /// </summary>
    public class UnitChangedEventArgs : System.EventArgs
    {
        private string ident;
        private string newUnit;
        private string oldUnit;
        private string oldValue;

        public string NewUnit
        {
            get { return this.newUnit; }
        }

        public string OldUnit
        {
            get { return this.oldUnit; }
        }

        public string OldValue
        {
            get { return this.oldValue; }
        }

        public string Ident
        {
            get { return this.ident; }
        }

        public UnitChangedEventArgs(string ident, string newU, string oldU, string oldV)
        {
            this.ident = ident;
            this.newUnit = newU;
            this.oldUnit = oldU;
            this.oldValue = oldV;
        }
    }

    public class ShowCheckedEventArgs : System.EventArgs
    {
        private string ident;
        private bool show;

        public string Ident
        {
            get { return this.ident; }
        }

        public bool Show
        {
            get { return this.show; }
        }

        public ShowCheckedEventArgs(string ident, bool show)
        {
            this.ident = ident;
            this.show = show;
        }
    }

    /// <summary>
    /// Carries the index passed to BeforeSelectedIndexChanged.
    /// </summary>
    public class PreviousIndexEventArgs : System.EventArgs
    {
        private int index;

        public int PreviousIndex
        {
            get { return this.index; }
        }

        public PreviousIndexEventArgs(int index)
        {
            this.index = index;
        }
    }

    /// <summary>
    /// A ComboBox that records the index selected before the current one. Both the current and
    /// previous indexes start at -1.
    /// </summary>
    public class PreviousIndexComboBox : System.Windows.Forms.ComboBox
    {
        private int previousSelectedIndex = -1;

        public int PreviousSelectedIndex
        {
            get { return this.previousSelectedIndex; }
        }

        protected virtual void OnBeforeSelectedIndexChanged(PreviousIndexEventArgs e)
        {
            if (this.BeforeSelectedIndexChanged != null)
            {
                this.BeforeSelectedIndexChanged(this, e);
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            // The argument carries PreviousSelectedIndex before this change, which is the index two selections
            // back. Starting from -1, selecting 0, 2 and then 1 raises -1, -1 and 0.
            OnBeforeSelectedIndexChanged(new PreviousIndexEventArgs(this.PreviousSelectedIndex));
            // The order matters. The previous index must take the current index before the current
            // one is overwritten. For example, with current 2, selecting 1 gives previous 2 and
            // current 1; swapping the two lines would give 1 and 1.
            this.previousSelectedIndex = this.currentSelectedIndex;
            this.currentSelectedIndex = this.SelectedIndex;
            // Base runs last, so SelectedIndexChanged handlers already see PreviousSelectedIndex updated.
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// This is a public delegate field, not an event, so outside code can replace or invoke it
        /// directly. It is checked for null before each call.
        /// </summary>
        public EventHandler<PreviousIndexEventArgs> BeforeSelectedIndexChanged;
        /// <summary>
        /// Holds SelectedIndex as of the last change or reset, so it can become the previous index
        /// on the next change.
        /// </summary>
        private int currentSelectedIndex = -1;

        /// <summary>
        /// Makes the current selection the starting point. For example, with SelectedIndex 3,
        /// calling this and then selecting 5 raises the before-event with -1 and sets
        /// PreviousSelectedIndex to 3.
        /// </summary>
        public void ResetSelectionHistory()
        {
            this.currentSelectedIndex = this.SelectedIndex;
            this.previousSelectedIndex = -1;
        }
    }
}
