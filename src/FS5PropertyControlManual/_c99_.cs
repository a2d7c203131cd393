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
    /// events are raised only while _fc47_ is false.
    /// </summary>
    public class _c99_ : UserControl, IEnumerable
    {
        private _cb1_ table;
        /// <summary>
        /// While true, OnValueChanged, OnUnitChanged, OnButtonClicked and OnShowChanged raise
        /// nothing. The methods below set it around work that changes controls in code, so that
        /// work does not reach subscribers as user edits. It is public, so outside code can also
        /// mute the events.
        /// </summary>
        public bool _fc47_;
        private System.ComponentModel.IContainer components;

        public _c99_()
        {
            this.InitializeComponent();
            this.table = new _cb1_(this);
        }

        public void _fc4f_(string xmlText, System.Drawing.Size s)
        {
            this._fc47_ = true;
            this.Size = s;
            // Old controls go before readXML adds the new ones under this panel, so parameters
            // from an earlier load do not remain.
            this.Controls.Clear();
            this.table.readXML(xmlText, this);
            this._fc47_ = false;
        }

        public _c3e_ _fc63_(string ident)
        {
            return this[ident];
        }

        public void _fc67_(_c3e_ parameter)
        {
            this._fc47_ = true;
            parameter._f1c7b_();
            // The table's _f1c1e_ is cleared only after the parameter call has finished.
            this.table._f1c1e_ = false;
            this._fc47_ = false;
        }

        public void _fc68_(HeaderNames headerNames)
        {
            this.table.updateGroupHead(headerNames);
        }

        public void _f183f_(bool force)
        {
            this._fc47_ = true;
            this.table.format(force);
            this._fc47_ = false;
        }

        public void _fc64_(string xmlText, bool resetFlags)
        {
            this._fc47_ = true;
            this.table.updateXML(xmlText, resetFlags);
            this._fc47_ = false;
        }

        public HeaderNames _c3f_
        {
            get { return this.table.HeaderNames; }
        }

        public _c3e_ this[string ident]
        {
            get { return this.table[ident]; }
        }

        /// <summary>
        /// These internal relays pass the table's control events on to the public events, subject
        /// to _fc47_.
        /// </summary>
        internal void _f1840_(object sender, _c41_ e)
        {
            this.OnButtonClicked(sender, e);
        }

        internal void _f1841_(object sender, _c43_ e)
        {
            this.OnValueChanged(sender, e);
        }

        internal void _f1842_(object sender, _c44_ e)
        {
            this.OnUnitChanged(sender, e);
        }

        internal void _f1843_(object sender, _c46_ e)
        {
            this.OnShowChanged(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Runs lazily and yields nothing while the table has no _c3e_ map. Parameters are read at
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
                        _c3e_ parameter = enumerator.Current;
                        yield return parameter;
                    }
                }
            }
        }

        public event EventHandler<_c43_> ValueChanged;

        public event EventHandler<_c44_> UnitChanged;

        public event EventHandler<_c41_> ButtonClicked;

        public event EventHandler<_c46_> ShowChecked;

        protected virtual void OnValueChanged(object sender, _c43_ e)
        {
            if (!this._fc47_)
            {
                if (this.ValueChanged != null)
                {
                    // A null sender is reported as this panel.
                    this.ValueChanged(sender ?? this, e);
                }
            }
        }

        protected virtual void OnUnitChanged(object sender, _c44_ e)
        {
            if (!this._fc47_)
            {
                if (this.UnitChanged != null)
                {
                    this.UnitChanged(sender ?? this, e);
                }
            }
        }

        protected virtual void OnButtonClicked(object sender, _c41_ e)
        {
            if (!this._fc47_)
            {
                if (this.ButtonClicked != null)
                {
                    this.ButtonClicked(sender ?? this, e);
                }
            }
        }

        protected virtual void OnShowChanged(object sender, _c46_ e)
        {
            if (!this._fc47_)
            {
                if (this.ShowChecked != null)
                {
                    this.ShowChecked(sender ?? this, e);
                }
            }
        }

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
            this.Name = "_c99_";
            this.Size = new System.Drawing.Size(535, 453);
            this.ResumeLayout(false);
        }
    }
    public class _c41_ : System.EventArgs
    {
        private string ident;
        private string text;
        private bool flag;

        /// <summary>
        /// The only settable member of these event arguments, so a handler may change it. It is
        /// false unless the three-argument constructor sets it.
        /// </summary>
        public bool _f1845_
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

        public _c41_(string ident, string buttonText)
        {
            this.ident = ident;
            this.text = buttonText;
        }

        public _c41_(string ident, string buttonText, bool _f1844_)
            : this(ident, buttonText)
        {
            this.flag = _f1844_;
        }
    }

    public class _c43_ : System.EventArgs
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

        public _c43_(string ident, string _f4861_)
        {
            this.ident = ident;
            this.newValue = _f4861_;
        }
    }

    public class _c44_ : System.EventArgs
    {
        private string ident;
        private string newUnit;
        private string oldUnit;
        /// <summary>
        /// Kept with oldUnit so a handler can read the value as it stood in the old unit.
        /// </summary>
        private string oldValue;

        public string _fc8a_
        {
            get { return this.newUnit; }
        }

        public string _fc8b_
        {
            get { return this.oldUnit; }
        }

        public string _fc8c_
        {
            get { return this.oldValue; }
        }

        public string Ident
        {
            get { return this.ident; }
        }

        public _c44_(string ident, string newU, string oldU, string oldV)
        {
            this.ident = ident;
            this.newUnit = newU;
            this.oldUnit = oldU;
            this.oldValue = oldV;
        }
    }

    public class _c46_ : System.EventArgs
    {
        private string ident;
        private bool show;

        public string Ident
        {
            get { return this.ident; }
        }

        public bool _fc8f_
        {
            get { return this.show; }
        }

        public _c46_(string ident, bool _fc8e_)
        {
            this.ident = ident;
            this.show = _fc8e_;
        }
    }

    public class _c48_ : System.EventArgs
    {
        private int index;

        public int _fc92_
        {
            get { return this.index; }
        }

        public _c48_(int _fc91_)
        {
            this.index = _fc91_;
        }
    }

    /// <summary>
    /// ComboBox that tracks the selection before the current one. -1 means none.
    /// </summary>
    public class _c4a_ : System.Windows.Forms.ComboBox
    {
        private int previousSelectedIndex = -1;

        public int _f1846_
        {
            get { return this.previousSelectedIndex; }
        }

        protected virtual void OnBeforeSelectedIndexChanged(_c48_ e)
        {
            if (this._fc93_ != null)
            {
                this._fc93_(this, e);
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            // The argument carries _f1846_ before this change, which is the index two selections
            // back. Starting from -1, selecting 0, 2 and then 1 raises -1, -1 and 0.
            OnBeforeSelectedIndexChanged(new _c48_(this._f1846_));
            this.previousSelectedIndex = this.currentSelectedIndex;
            this.currentSelectedIndex = this.SelectedIndex;
            // Base runs last, so SelectedIndexChanged handlers already see _f1846_ updated.
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// A public field, not an event, so outside code can replace or invoke it directly.
        /// </summary>
        public EventHandler<_c48_> _fc93_;
        private int currentSelectedIndex = -1;

        /// <summary>
        /// Makes the present SelectedIndex the baseline and forgets any previous index.
        /// </summary>
        public void _f1847_()
        {
            this.currentSelectedIndex = this.SelectedIndex;
            this.previousSelectedIndex = -1;
        }
    }
}
