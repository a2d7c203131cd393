// Stand-in for the cells of the SourceGrid library (SourceGrid.dll: SourceGrid.Cells with its Views,
// Editors and Controllers). Only the members the FlexList controls call; written from those callers,
// not the library's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevAge.ComponentModel;

namespace SourceGrid.Cells
{
    /// <summary>A cell value with its display text.</summary>
    public interface ICellVirtual
    {
        object Value { get; set; }

        string DisplayText { get; }
    }

    /// <summary>A cell placed in a grid.</summary>
    public interface ICell : ICellVirtual
    {
        Views.ViewBase View { get; set; }

        int ColumnSpan { get; set; }

        void AddController(Controllers.IController controller);
    }

    /// <summary>A grid cell: a value, an optional editor, a view that draws it and its controllers.</summary>
    public class Cell : ICell
    {
        internal readonly List<Controllers.IController> m_Controllers = new List<Controllers.IController>();
        private Views.ViewBase m_View;

        public Cell(object value)
            : this(value, (Editors.EditorBase)null)
        {
        }

        public Cell(object value, Editors.EditorBase editor)
        {
            Value = value;
            Editor = editor;
            ColumnSpan = 1;
        }

        public object Value { get; set; }

        public Editors.EditorBase Editor { get; set; }

        public int ColumnSpan { get; set; }

        public Views.ViewBase View
        {
            get { return m_View ?? (m_View = CreateDefaultView()); }
            set { m_View = value; }
        }

        protected virtual Views.ViewBase CreateDefaultView()
        {
            return Views.Cell.Default;
        }

        /// <summary>The value as shown: converted by the editor when there is one.</summary>
        public virtual string DisplayText
        {
            get
            {
                if (Editor != null)
                    return Editor.ValueToDisplayString(Value);
                return Value == null ? "" : Value.ToString();
            }
        }

        public void AddController(Controllers.IController controller)
        {
            if (controller != null && !m_Controllers.Contains(controller))
                m_Controllers.Add(controller);
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>A header cell at the top of a column.</summary>
    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value)
            : base(value)
        {
        }

        protected override Views.ViewBase CreateDefaultView()
        {
            return Views.Header.Default;
        }
    }

    /// <summary>A header cell at the start of a row.</summary>
    public class RowHeader : Cell
    {
        public RowHeader(object value)
            : base(value)
        {
        }

        protected override Views.ViewBase CreateDefaultView()
        {
            return Views.Header.Default;
        }
    }

    /// <summary>A check box cell holding a bool, without a caption; a click toggles it.</summary>
    public class CheckBox : Cell
    {
        public CheckBox(string caption, bool checkedValue)
            : base(checkedValue)
        {
        }

        public override string DisplayText
        {
            get { return ""; }
        }

        protected override Views.ViewBase CreateDefaultView()
        {
            return Views.CheckBox.Default;
        }
    }
}

namespace SourceGrid.Cells.Views
{
    /// <summary>Draws a cell: background, text and grid lines.</summary>
    public class ViewBase
    {
        public static readonly Color DefaultBackColor = SystemColors.Window;

        public ViewBase()
        {
            BackColor = DefaultBackColor;
            ForeColor = SystemColors.WindowText;
        }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public virtual Size Measure(Graphics g, ICell cell, Font font)
        {
            Size size = TextRenderer.MeasureText(g, cell.DisplayText ?? "", font);
            return new Size(size.Width + 8, Math.Max(size.Height + 6, font.Height + 6));
        }

        public virtual void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            Color back = selected ? SystemColors.Highlight : BackColor;
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            using (Brush brush = new SolidBrush(back))
                g.FillRectangle(brush, rect);
            DrawContent(g, rect, cell, font, fore);
            using (Pen pen = new Pen(SystemColors.ControlLight))
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        protected virtual void DrawContent(Graphics g, Rectangle rect, ICell cell, Font font, Color fore)
        {
            Rectangle textRect = Rectangle.Inflate(rect, -3, 0);
            TextRenderer.DrawText(g, cell.DisplayText ?? "", font, textRect, fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>The view of a plain data cell.</summary>
    public class Cell : ViewBase
    {
        public static readonly Cell Default = new Cell();
    }

    /// <summary>The view of a cell edited with a drop-down list: text and a drop-down button.</summary>
    public class ComboBox : Cell
    {
        public static new readonly ComboBox Default = new ComboBox();

        public override Size Measure(Graphics g, ICell cell, Font font)
        {
            Size size = base.Measure(g, cell, font);
            return new Size(size.Width + SystemInformation.VerticalScrollBarWidth, size.Height);
        }

        protected override void DrawContent(Graphics g, Rectangle rect, ICell cell, Font font, Color fore)
        {
            int buttonWidth = Math.Min(SystemInformation.VerticalScrollBarWidth, rect.Width);
            Rectangle textRect = new Rectangle(rect.X, rect.Y, rect.Width - buttonWidth, rect.Height);
            base.DrawContent(g, textRect, cell, font, fore);
            Rectangle button = new Rectangle(rect.Right - buttonWidth, rect.Y + 1, buttonWidth - 1, rect.Height - 2);
            if (button.Width > 0 && button.Height > 0)
                ControlPaint.DrawComboButton(g, button, ButtonState.Flat);
        }
    }

    /// <summary>The view of a check box cell.</summary>
    public class CheckBox : Cell
    {
        public static new readonly CheckBox Default = new CheckBox();

        public override Size Measure(Graphics g, ICell cell, Font font)
        {
            Size size = base.Measure(g, cell, font);
            return new Size(size.Width + 18, size.Height);
        }

        protected override void DrawContent(Graphics g, Rectangle rect, ICell cell, Font font, Color fore)
        {
            const int box = 13;
            bool isChecked = cell.Value is bool && (bool)cell.Value;
            Rectangle boxRect = new Rectangle(rect.X + (rect.Width - box) / 2, rect.Y + (rect.Height - box) / 2, box, box);
            ControlPaint.DrawCheckBox(g, boxRect, (isChecked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
        }
    }

    /// <summary>The view of a column or row header.</summary>
    public class Header : ViewBase
    {
        public static readonly Header Default = new Header();

        public Header()
        {
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
        }

        public override void Draw(Graphics g, Rectangle rect, ICell cell, Font font, bool selected)
        {
            using (Brush brush = new SolidBrush(BackColor))
                g.FillRectangle(brush, rect);
            ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Etched);
            DrawContent(g, rect, cell, font, ForeColor);
        }
    }
}

namespace SourceGrid.Cells.Editors
{
    /// <summary>Edits a cell value with a Windows Forms control placed over the cell.</summary>
    public abstract class EditorBase
    {
        private Control m_Control;

        protected EditorBase(Type valueType)
        {
            ValueType = valueType;
            EditableMode = EditableMode.Default;
        }

        public Type ValueType { get; private set; }

        public EditableMode EditableMode { get; set; }

        /// <summary>Raised to turn a value into the text shown in the cell.</summary>
        public event ConvertingObjectEventHandler ConvertingValueToDisplayString;

        /// <summary>The edit control (created on first use).</summary>
        public Control ControlBase
        {
            get { return m_Control ?? (m_Control = CreateControl()); }
        }

        protected abstract Control CreateControl();

        /// <summary>Puts the cell value into the edit control.</summary>
        internal abstract void SetEditValue(object value);

        /// <summary>Reads the edited value; false when the text is not a valid value.</summary>
        internal abstract bool GetEditValue(out object value);

        internal virtual void OnValueChanged(CellContext context)
        {
        }

        /// <summary>The text shown for a value (after the ConvertingValueToDisplayString handlers).</summary>
        public string ValueToDisplayString(object value)
        {
            ConvertingObjectEventHandler handler = ConvertingValueToDisplayString;
            if (handler != null)
            {
                ConvertingObjectEventArgs e = new ConvertingObjectEventArgs(value);
                handler(this, e);
                if (e.ConvertingStatus == ConvertingStatus.Completed)
                    return e.Value == null ? "" : e.Value.ToString();
                if (e.ConvertingStatus == ConvertingStatus.Error)
                    return "";
                value = e.Value;
            }
            return value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Turns edited text into a value of ValueType.</summary>
        protected bool TryConvertText(string text, out object value)
        {
            try
            {
                value = Utils.SourceGridConvert.To(text, ValueType);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }
    }

    /// <summary>A text box editor.</summary>
    public class TextBox : EditorBase
    {
        public TextBox(Type valueType)
            : base(valueType)
        {
        }

        public System.Windows.Forms.TextBox Control
        {
            get { return (System.Windows.Forms.TextBox)ControlBase; }
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new System.Windows.Forms.TextBox { BorderStyle = BorderStyle.None, Visible = false };
        }

        internal override void SetEditValue(object value)
        {
            Control.Text = value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
            Control.SelectAll();
        }

        internal override bool GetEditValue(out object value)
        {
            return TryConvertText(Control.Text, out value);
        }
    }

    /// <summary>A drop-down list editor offering standard values.</summary>
    public class ComboBox : EditorBase
    {
        private readonly List<object> m_StandardValues = new List<object>();
        /// <summary>When false, only one of the standard values can be chosen.</summary>
        private readonly bool m_IsStringConversionValid;

        public ComboBox(Type valueType, ICollection standardValues, bool isStringConversionValid)
            : base(valueType)
        {
            if (standardValues != null)
                foreach (object item in standardValues)
                    m_StandardValues.Add(item);
            m_IsStringConversionValid = isStringConversionValid;
        }

        public System.Windows.Forms.ComboBox Control
        {
            get { return (System.Windows.Forms.ComboBox)ControlBase; }
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            System.Windows.Forms.ComboBox combo = new System.Windows.Forms.ComboBox { Visible = false };
            combo.Items.AddRange(m_StandardValues.ToArray());
            // With FormattingEnabled the items show the display text of their values.
            combo.Format += (s, e) => e.Value = ValueToDisplayString(e.ListItem);
            return combo;
        }

        internal override void SetEditValue(object value)
        {
            int index = value == null ? -1 : Control.Items.IndexOf(value);
            Control.SelectedIndex = index;
            if (index < 0)
                Control.Text = value == null ? "" : value.ToString();
        }

        internal override bool GetEditValue(out object value)
        {
            if (Control.SelectedIndex >= 0)
            {
                value = Control.SelectedItem;
                return true;
            }
            if (m_IsStringConversionValid)
                return TryConvertText(Control.Text, out value);
            value = null;
            return false;
        }
    }

    /// <summary>Creates the default editor for a value type.</summary>
    public static class Factory
    {
        public static EditorBase Create(Type type)
        {
            return new TextBox(type);
        }
    }
}

namespace SourceGrid.Cells.Controllers
{
    /// <summary>Receives the events of a cell.</summary>
    public interface IController
    {
        void OnValueChanged(CellContext sender, EventArgs e);

        void OnKeyDown(CellContext sender, KeyEventArgs e);

        void OnClick(CellContext sender, EventArgs e);
    }

    /// <summary>A controller that does nothing; override what is needed.</summary>
    public class ControllerBase : IController
    {
        public virtual void OnValueChanged(CellContext sender, EventArgs e)
        {
        }

        public virtual void OnKeyDown(CellContext sender, KeyEventArgs e)
        {
        }

        public virtual void OnClick(CellContext sender, EventArgs e)
        {
        }
    }

    /// <summary>A click on the cell selects its whole row.</summary>
    public class RowSelector : ControllerBase
    {
        public override void OnClick(CellContext sender, EventArgs e)
        {
            if (sender.Grid != null)
                sender.Grid.Selection.SelectRow(sender.Position.Row, true);
        }
    }

    /// <summary>The cell cannot be selected or focused.</summary>
    public class Unselectable : ControllerBase
    {
        public static readonly Unselectable Default = new Unselectable();
    }
}
