/*
 * Edits a friction characteristic made of breakaway and mixed friction, one draggable point
 * (velocity, force) on a chart, and a damping value. Load picks the mode: with a damping
 * parameter, the chart curve comes from GetForceFromDamping and the damping is recomputed whenever
 * the point or the frictions change; without one, force is given directly and the curve comes from
 * GetForceDirect. The parameter rows and the chart point update each other through the event
 * handlers that Load wires. All values passed to FTConvert are in the parameters' base units,
 * while chart coordinates are in their display units, so every crossing converts. Each handler
 * swallows exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Canvas;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Dialog for creating mixed friction coefficient for 1D component 'cylinder'
    /// </summary>
    public partial class FormFriction : Form
    {
        /// <summary>
        /// Passed unchanged to every FTConvert computation here; nothing in this class assigns it,
        /// so it must be set from outside before use.
        /// </summary>
        public double v_M; // shared value M between Y-axis parameters

        /// <summary>
        /// Keeps '.' as the decimal separator in the mouse position boxes whatever the UI culture
        /// is.
        /// </summary>
        public static System.Globalization.NumberFormatInfo NumberFormatUS = new CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// Cleared in Load when the damping row has no parameter; it chooses the curve function and
        /// whether damping is recomputed.
        /// </summary>
        private bool useDamping = true;

        public FormFriction()
        {
            InitializeComponent();
            SharedResources.TranslateControls(this);
            // Routes the title bar help button to the same topic as buttonHelp.
            SharedResources.ReplaceHelpButton(this, buttonHelp, FormFriction_HelpButtonClicked);
        }

        /// <summary>
        /// Values are read in display units because the bear point lives in chart coordinates;
        /// nothing happens unless exactly one point exists.
        /// </summary>
        private void Point_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                string strUnitX = paramVelocity.Parameter.unit.GetUnitString();
                double Vx = paramVelocity.Parameter.GetValue(strUnitX);
                string strUnitY = paramForce.Parameter.unit.GetUnitString();
                double Vy = paramForce.Parameter.GetValue(strUnitY);
                Canvas.BearPoint[] points = chart.DrawingCanvas.GetBearPoints();
                if (points != null && points.Length == 1)
                {
                    points[0].X = Vx;
                    points[0].Y = Vy;
                    UpdateDamping();
                    chart.DrawingCanvas.RefreshPanel();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// In damping mode, the mixed-friction row receives its own minimum and the breakaway value
        /// M through _f1f54_, and damping is recomputed because it depends on both frictions. The
        /// chart is redrawn in either mode since the curve depends on them.
        /// </summary>
        private void Friction_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (useDamping)
                {
                    double M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                    double fc = paramMixedFriction.Parameter.GetMoUnitMinValue();
                    paramMixedFriction._f1f54_(fc, M);
                    UpdateDamping();
                }
                chart.DrawingCanvas.RefreshPanel();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recomputes damping from the current force, velocity and the two frictions, all in base
        /// units, and writes it to the damping row only in damping mode.
        /// </summary>
        private void UpdateDamping()
        {
            try
            {
                double y = paramForce.Parameter.GetMoUnitValue();
                double x = paramVelocity.Parameter.GetMoUnitValue();
                double fc = paramMixedFriction.Parameter.GetMoUnitValue();
                double M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                if (useDamping)
                {
                    double fr = FTConvert._fb91_(y, x, M, fc, v_M);
                    paramDamping._f1f53_(fr);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Curve callback for damping mode: x is a chart coordinate in the velocity display unit,
        /// converted to the base unit, fed with the frictions and damping to FTConvert, and the
        /// base-unit force is converted back to the force display unit. Any exception yields 0 with
        /// ok false.
        /// </summary>
        private double GetForceFromDamping(double x, out bool ok)
        {
            ok = true;
            double Vx, fc, M, Fr, Vy2;
            try
            {
                Vx = paramVelocity.Parameter.unit.GetUnitValue(x, paramVelocity.Parameter.moUnit.GetUnitString());
                fc = paramMixedFriction.Parameter.GetMoUnitValue();
                M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                Fr = paramDamping.Parameter.GetMoUnitValue();
                double Vy_SI = FTConvert._fb8e_(Vx, M, fc, Fr, v_M);
                Vy2 = FTConvert.Value2Value(Vy_SI, FTConvert._f3011_(paramForce.Parameter.moUnit.GetUnitString()), paramForce.Parameter.unit.GetUnitString());                
            }
            catch
            {
                ok = false;
                return 0;
            }
            return Vy2;
        }
        /// <summary>
        /// Curve callback for direct mode: same conversions as GetForceFromDamping, but the curve
        /// is shaped by the stored point (its velocity Vx_SI and force F) instead of a damping
        /// value.
        /// </summary>
        private double GetForceDirect(double x, out bool ok)
        {
            ok = true;
            double Vx, fc, M, F, Vx_SI, Fd, Vy2;
            try
            {
                Vx = paramVelocity.Parameter.unit.GetUnitValue(x, paramVelocity.Parameter.moUnit.GetUnitString());
                fc = paramMixedFriction.Parameter.GetMoUnitValue();
                M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                Vx_SI = paramVelocity.Parameter.GetMoUnitValue();
                F = paramForce.Parameter.GetMoUnitValue();
                Fd = FTConvert._fb96_(Vx, Vx_SI, v_M, M, F, fc);
                Vy2 = FTConvert.Value2Value(Fd, FTConvert._f3011_(paramForce.Parameter.moUnit.GetUnitString()), paramForce.Parameter.unit.GetUnitString());                
            }
            catch
            {
                ok = false;
                return 0;
            }
            return Vy2;
        }
        /// <summary>
        /// After emptying the point list, UpdateSelection sees zero points and clears _f1f51_ on
        /// the velocity and force rows.
        /// </summary>
        public void ClearBearPoints()
        {
            chart.SetBearPoints(new List<Canvas.BearPoint>());
            UpdateSelection(chart.DrawingCanvas);
        }
        /// <summary>
        /// With exactly one point, the point is converted from display to base units and written
        /// into the velocity and force rows, then damping follows from it; with zero or several
        /// points the rows' _f1f51_ flag is cleared.
        /// </summary>
        private void UpdateSelection(object sender)
        {
            try
            {
                Canvas.Canvas canvas = (Canvas.Canvas)sender;
                Canvas.BearPoint[] points = canvas.GetBearPoints();
                if (points != null && points.Length == 1)
                {
                    paramForce._f1f51_ = paramVelocity._f1f51_ = true;
                    paramVelocity._f1f53_(paramVelocity.Parameter.unit.GetUnitValue(points[0].X, paramVelocity.Parameter.moUnit.GetUnitString()));
                    paramForce._f1f53_(paramForce.Parameter.unit.GetUnitValue(points[0].Y, paramForce.Parameter.moUnit.GetUnitString()));
                    UpdateDamping();
                }
                else
                    paramForce._f1f51_ = paramVelocity._f1f51_ = false;
            }
            catch
            {
            }
        }

        private void Canvas_BearPointGetSelection(object sender, Canvas.Canvas.BearPointEventArgs e) { UpdateSelection(sender); }
        /// <summary>
        /// Replaces the whole list with the new point, so the chart holds at most one point.
        /// </summary>
        private void Canvas_BearPointAdded(object sender, Canvas.Canvas.BearPointEventArgs e) { chart.SetBearPoints(new List<Canvas.BearPoint>(new Canvas.BearPoint[] { e.CurrentBearPoint })); }
        /// <summary>
        /// While a point is dragged the boxes show its position instead of the cursor's. In damping
        /// mode a drag only recomputes damping; the velocity and force rows are updated only in
        /// direct mode.
        /// </summary>
        private void Canvas_MouseMove(object sender, Canvas.Canvas.CanvasMouseMoveEventArgs e)
        {
            try
            {
                double px = e.PosXReal;
                double py = e.PosYReal;
                if (e.MovedBearPoint != null)
                {
                    px = e.MovedBearPoint.X;
                    py = e.MovedBearPoint.Y;
                    double Vx = paramVelocity.Parameter.unit.GetUnitValue(px, paramVelocity.Parameter.moUnit.GetUnitString());
                    double Vy = paramForce.Parameter.unit.GetUnitValue(py, paramForce.Parameter.moUnit.GetUnitString());
                    double fc = paramMixedFriction.Parameter.GetMoUnitValue();
                    double M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                    if (useDamping)
                    {
                        double fr = FTConvert._fb91_(Vy, Vx, M, fc, v_M);
                        paramDamping._f1f53_(fr);
                    }
                    else
                    {
                        paramVelocity._f1f53_(Vx);
                        paramForce._f1f53_(Vy);
                    }
                }
                // Rounded to four decimals, e.g. 1.234567 shows as "1.2346".
                textBoxMouseX.Text = Math.Round(px, 4).ToString(NumberFormatUS);
                textBoxMouseY.Text = Math.Round(py, 4).ToString(NumberFormatUS);
            }
            catch
            {
            }
        }
        private void Canvas_BearPointLostSelection(object sender, Canvas.Canvas.BearPointEventArgs e)
        {
            try
            {
                paramForce._f1f51_ = paramVelocity._f1f51_ = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rescales the X axis to the maximum velocity expressed in the newly chosen unit and moves
        /// the points by the same factor so they keep their physical position. Example: a maximum
        /// of 2 that reads 2000 in the new unit gives f = 1000, so a point at 0.5 moves to 500.
        /// </summary>
        private void Velocity_UnitChanged(object sender, EventArgs e)
        {
            try
            {
                string mounit = paramVelocity.Parameter.unit.GetUnitString();
                double x = paramVelocity.Parameter.GetMaxValue(mounit); // new size
                double f = x / chart.MaxX; // factor on points
                chart.MaxX = x;
                chart.UpdateImageSections();
                foreach (Canvas.BearPoint p in chart.GetBearPoints())
                    p.X *= f;
                chart.DrawingCanvas.RefreshPanel();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same rescaling as Velocity_UnitChanged, applied to the Y axis and point Y values for the
        /// force unit.
        /// </summary>
        private void Force_UnitChanged(object sender, EventArgs e)
        {
            try
            {
                string mounit = paramForce.Parameter.unit.GetUnitString();
                double y = paramForce.Parameter.GetMaxValue(mounit); // new size
                double f = y / chart.MaxY; // factor on points
                chart.MaxY = y;
                chart.UpdateImageSections();
                foreach (Canvas.BearPoint p in chart.GetBearPoints())
                    p.Y *= f;
                chart.DrawingCanvas.RefreshPanel();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets black pens, picks the mode and curve function, and wires the chart and row events
        /// here. In damping mode the force is derived from velocity, frictions and damping so that
        /// the point sits on the curve before the selection mark is set.
        /// </summary>
        private void FormFriction_Load(object sender, EventArgs e)
        {
            chart.DrawingCanvas.MaxCurvePen = SharedResources.GetPen(Color.Black, 1);
            chart.DrawingCanvas.CurvePen = SharedResources.GetPen(Color.Black, 1);
            chart.DrawingCanvas.MinCurvePen = SharedResources.GetPen(Color.Black, 1);
            try
            {
                if (paramDamping.Parameter == null)
                {
                    paramDamping.Visible = false;
                    useDamping = false; // composed parameter; force specified directly
                }
                if (useDamping)
                    chart.DrawingCanvas.GetYValue = new Canvas.Canvas.delegate_GetYval(GetForceFromDamping);
                else
                    chart.DrawingCanvas.GetYValue = new Canvas.Canvas.delegate_GetYval(GetForceDirect);

                chart.DrawingCanvas.EventBearPointGetSelection += new EventHandler<Canvas.Canvas.BearPointEventArgs>(Canvas_BearPointGetSelection);
                chart.DrawingCanvas.EventBearPointLostSelection += new EventHandler<Canvas.Canvas.BearPointEventArgs>(Canvas_BearPointLostSelection);
                chart.DrawingCanvas.EventBearPointAdded += new EventHandler<Canvas.Canvas.BearPointEventArgs>(Canvas_BearPointAdded);
                chart.DrawingCanvas.EventMouseMove += new EventHandler<Canvas.Canvas.CanvasMouseMoveEventArgs>(Canvas_MouseMove);
                paramForce.ValueChanged += new EventHandler(Point_ValueChanged);
                paramVelocity.ValueChanged += new EventHandler(Point_ValueChanged);
                paramBreakawayFriction.ValueChanged += new EventHandler(Friction_ValueChanged);
                paramMixedFriction.ValueChanged += new EventHandler(Friction_ValueChanged);
                paramForce.UnitChanged += new EventHandler(Force_UnitChanged);
                paramVelocity.UnitChanged += new EventHandler(Velocity_UnitChanged);
                // The damping row's _f1f51_ flag starts cleared in both modes, unlike the velocity
                // and force rows, which UpdateSelection sets.
                paramDamping._f1f51_ = false;
                if (useDamping)
                {
                    double Vx_m_s = paramVelocity.Parameter.GetMoUnitValue();
                    double f = paramMixedFriction.Parameter.GetMoUnitValue();
                    double M = paramBreakawayFriction.Parameter.GetMoUnitValue();
                    double Fd_N = paramDamping.Parameter.GetMoUnitValue();

                    double Vy_m_s = FTConvert._fb8e_(Vx_m_s, M, f, Fd_N, v_M);
                    paramForce._f1f53_(Vy_m_s);
                }

                UpdateSelection(chart.DrawingCanvas); // set/clear mark
            }
            catch
            {
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            SharedResources.OpenHelp(this, "DLG-HELP-CYL-FRICTION");
        }

        private void FormFriction_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling suppresses the form's default help handling, so only the help topic
            // opens.
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        private void FormFriction_Resize(object sender, EventArgs e)
        {
        }

    }
}
