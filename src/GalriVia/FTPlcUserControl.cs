using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GalriVia
{
    /// <summary>
    /// Embeddable view of one circuit: a double buffered drawing panel that paints the circuit
    /// through the circuit's own drawing routine, plus the edit mode of the view.
    /// </summary>
    public class FTPlcUserControl : UserControl
    {
        /// <summary>
        /// The panel the circuit is drawn on.
        /// </summary>
        public class FTDrawPanel : Panel
        {
            /// <summary>
            /// A new picture of the panel as it is painted now (the panel's client size).
            /// </summary>
            public Image _f23d5_()
            {
                Bitmap bmp = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
                using (Graphics g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bmp;
            }
        }

        protected FTDrawPanel DrawPanel;
        FTCircuit circuit;
        FTEdit.EditMode edit_mode = FTEdit.EditMode.NormalMode;

        public FTPlcUserControl()
        {
            DrawPanel = new FTDrawPanel();
            DrawPanel.Dock = DockStyle.Fill;
            DrawPanel.BackColor = Color.White;
            DrawPanel.Paint += DrawPanel_Paint;
            FTCompatibility.SetDoubleBuffered(DrawPanel, true);
            Controls.Add(DrawPanel);
        }

        /// <summary>
        /// The circuit shown; setting it repaints the view.
        /// </summary>
        public FTCircuit Circuit
        {
            get { return circuit; }
            set { circuit = value; DrawPanel.Invalidate(); }
        }

        public FTEdit.EditMode GetEditMode()
        {
            return edit_mode;
        }

        public void SetEditMode(FTEdit.EditMode mode)
        {
            edit_mode = mode;
            DrawPanel.Invalidate();
        }

        /// <summary>
        /// The number of circuits this view holds (0 or 1).
        /// </summary>
        public int GetComponentNrCircuits()
        {
            return circuit != null ? 1 : 0;
        }

        /// <summary>
        /// The circuit at the given index, null when there is none.
        /// </summary>
        public FTCircuit SelectIndexCircuits(int index)
        {
            return index == 0 ? circuit : null;
        }

        /// <summary>
        /// Opens a component of a circuit for editing: only in component edit mode, the circuit is
        /// shown with that component as the only selected object.
        /// </summary>
        public void _f1bf8_(FTCircuit circ, FTComponent comp, FTComponent.ComponentSubParts parts, int index)
        {
            if (edit_mode != FTEdit.EditMode.EDIT_COMP || circ == null || comp == null)
                return;
            circuit = circ;
            circ._f3fb_();
            comp.SelectObject();
            DrawPanel.Invalidate();
        }

        void DrawPanel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(DrawPanel.BackColor);
            if (circuit == null)
                return;
            circuit._f21dd_(e.Graphics, -1, new SizeD(0, 0), 1.0, true, true);
        }
    }

    /// <summary>
    /// Edit modes of a circuit view.
    /// </summary>
    public class FTEdit
    {
        public enum EditMode
        {
            NormalMode,
            EDIT_COMP
        }
    }

    public partial class FTComponent
    {
        /// <summary>
        /// The parts of a component that are opened for editing.
        /// </summary>
        public enum ComponentSubParts
        {
            All
        }
    }

    /// <summary>
    /// Sets control properties the framework only lets the control itself set.
    /// </summary>
    public static class FTCompatibility
    {
        public static void SetDoubleBuffered(Control control, bool on)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(control, on, null);
        }
    }

    /// <summary>
    /// Called when an object of a circuit is selected.
    /// </summary>
    public delegate void SelectObjectDelegate(FTCircuit circuit, FTObject obj);

    /// <summary>
    /// A point-correction editor that a host puts into the point-correction dialog: the dialog
    /// applies the edited corrections and resets them through these two calls.
    /// </summary>
    public abstract class FTEditPointCorrections : UserControl
    {
        public abstract void ChangePointCorrection();

        public abstract void ResetPointCorrection();
    }
}
