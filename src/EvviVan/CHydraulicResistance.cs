/*
 * Lets the user set a hydraulic resistance on a chart of flow rate against pressure difference,
 * where resistance is pressure divided by flow squared, worked out in the parameters' MoUnit
 * values. On load the form wires the canvas and parameter-control events, derives the starting
 * pressure from the stored flow and resistance, and hands the canvas GetYValue so it can draw the
 * curve. Selecting exactly one bear point enables the flow and pressure controls and copies the
 * point into them. Editing those controls moves the point back, and dragging a point recomputes
 * the resistance directly. A unit change rescales the axis maximum and every point coordinate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace EvviVan 
{
    public partial class CHydraulicResistance : Form
    {
        /// <summary>
        /// Fixed en-US formatting, so the coordinate boxes always use a period as the decimal
        /// separator, whatever the system culture.
        /// </summary>
        public static NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
        public CHydraulicResistance()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it processes already exist.
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(buttonHelp_HelpRequested));
        }

        #region Form event handler
        /// <summary>
        /// Chart coordinates are in the displayed units, so both values are read in each control's
        /// current unit. Only a single selected point is moved; with none or several selected, the
        /// edit is not mirrored on the chart.
        /// </summary>
        private void paramControl_ValueChanged(object sender, EventArgs e) 
        {
            try
            {
                string unit = flowRateControlX.Parameter.unit.GetUnitString();
                double physVal1 = flowRateControlX.Parameter.GetValue(unit);
                unit = pressureControlY.Parameter.unit.GetUnitString();
                double physVal2 = pressureControlY.Parameter.GetValue(unit);
                var bearPoints = chart2D.DrawingCanvas.GetSelectedBearPoints();
                if ((bearPoints != null) && (bearPoints.Length == 1))
                {
                    bearPoints[0].X = physVal1;
                    bearPoints[0].Y = physVal2;
                    UpdateResistance();
                    chart2D.DrawingCanvas.RefreshPanel();
                }
            }
            catch { }
        }

        /// <summary>
        /// Example: flow 2 and pressure 8 in MoUnit give r = 8 / 2 / 2 = 2.
        /// </summary>
        private void UpdateResistance()
        {
            try
            {
                double moVal1 = flowRateControlX.Parameter.GetMoUnitValue();
                // Zero or negative flow is replaced by a tiny positive value to avoid dividing by
                // zero, which yields a very large resistance instead.
                if (moVal1 <= 0) moVal1 = 1e-10;
                double moVal2 = pressureControlY.Parameter.GetMoUnitValue();
                double r = moVal2 / moVal1 / moVal1;
                kD2.SetMoUnitValue(r);
            }
            catch { }
        }
        
        /// <summary>
        /// Curve callback for the canvas. It turns chart x from the flow display unit into MoUnit,
        /// applies r·x², and converts the pressure back to its display unit. For example, r = 2 and
        /// x = 3 in MoUnit give 18. On any exception, ok is false and 0 is returned.
        /// </summary>
        private double GetYValue(double x, out bool ok)
        {
            ok = true;
            try
            {
                double phys1 = flowRateControlX.Parameter.unit.GetUnitValue(x, flowRateControlX.Parameter.moUnit.GetUnitString());
                double r = kD2.Parameter.GetMoUnitValue();
                double mo2 = r * phys1 * phys1;
                double phys2 = GalriVia.FTConvert.Value2Value(mo2, GalriVia.FTConvert._f3011_(pressureControlY.Parameter.moUnit.GetUnitString()), pressureControlY.Parameter.unit.GetUnitString());
                return phys2;
            }
            catch { }
            
            ok = false;
            return 0;
        }

        private void UpdateFromSelection(object sender)
        {
            try 
            {
                // The sender must be a Canvas; a failed cast is swallowed and nothing changes.
                Canvas.Canvas myCanvas =  (Canvas.Canvas)sender;
                Canvas.BearPoint[] points = myCanvas.GetSelectedBearPoints();
                if ((points != null) && (points.Length == 1))
                {
                    flowRateControlX.ValueEditable = pressureControlY.ValueEditable = true;
                    flowRateControlX.SetMoUnitValue(flowRateControlX.Parameter.unit.GetUnitValue(points[0].X, flowRateControlX.Parameter.moUnit.GetUnitString()));
                    pressureControlY.SetMoUnitValue(pressureControlY.Parameter.unit.GetUnitValue(points[0].Y, pressureControlY.Parameter.moUnit.GetUnitString()));
                    UpdateResistance();
                }
                else flowRateControlX.ValueEditable = pressureControlY.ValueEditable = false;
            }
            catch { }
        }

        private void canvas_BearPointGetSelection(object sender, Canvas.Canvas.BearPointEventArgs e)
        {
            UpdateFromSelection(sender);
        }

        private void canvas_BearPointAdded(object sender, Canvas.Canvas.BearPointEventArgs e)
        {
            // Replaces the chart's point list with just the new point, so at most one point is
            // kept.
            chart2D.SetBearPoints(new List<Canvas.BearPoint>() { e.CurrentBearPoint });
        }

        /// <summary>
        /// Shows the cursor position, or the dragged point's position while a point is moved.
        /// Dragging also recomputes the resistance, with the same zero-flow guard as
        /// UpdateResistance.
        /// </summary>
        private void canvas_MouseMove(object sender, Canvas.Canvas.CanvasMouseMoveEventArgs e)
        {
            try
            {
                double x1 = e.PosXReal;
                double y1 = e.PosYReal;
                if (e.MovedBearPoint != null)
                {
                    x1 = e.MovedBearPoint.X;
                    y1 = e.MovedBearPoint.Y;

                    double phys1 = flowRateControlX.Parameter.unit.GetUnitValue(x1, flowRateControlX.Parameter.moUnit.GetUnitString());
                    if (phys1 <= 0) phys1 = 1e-10;
                    double phys2 = pressureControlY.Parameter.unit.GetUnitValue(y1, pressureControlY.Parameter.moUnit.GetUnitString());
                    double r = phys2 / phys1 / phys1;
                    kD2.SetMoUnitValue(r);
                }
                textBoxX.Text = Math.Round(x1, 4).ToString(numberFormat);
                textBoxY.Text = Math.Round(y1, 4).ToString(numberFormat);
            }
            catch { }

        }

        private void canvas_BearPointLostSelection(object sender, Canvas.Canvas.BearPointEventArgs e)
        {
            try
            {
                flowRateControlX.ValueEditable = pressureControlY.ValueEditable = false;
            }
            catch { }
        }

        private void flowRateControlX_UnitChanged(object sender, EventArgs e)
        {
            try
            {
                string unit = flowRateControlX.Parameter.unit.GetUnitString();
                double newMaxX = flowRateControlX.Parameter.GetMaxValue(unit);
                // The ratio is taken before MaxX is overwritten. For example, an old maximum of 10
                // and a new one of 600 give 60, so a point at x = 2 moves to 120 and stays at the
                // same physical flow.
                double lambda = newMaxX / chart2D.MaxX;
                chart2D.MaxX = newMaxX;
                chart2D.UpdateImageSections();

                var bearPoints = chart2D.GetBearPoints();
                foreach (Canvas.BearPoint p in bearPoints)
                    p.X *= lambda;
                chart2D.DrawingCanvas.RefreshPanel();
            }
            catch { }
        }

        private void pressureControlY_UnitChanged(object sender, EventArgs e)
        {
            try
            {
                string unit = pressureControlY.Parameter.unit.GetUnitString();
                double newMaxY = pressureControlY.Parameter.GetMaxValue(unit);
                // Same rescaling as for flow, applied to the pressure axis and the Y coordinates.
                double lambda = newMaxY / chart2D.MaxY;
                chart2D.MaxY = newMaxY;
                chart2D.UpdateImageSections();

                var bearPoints = chart2D.GetBearPoints();
                foreach (Canvas.BearPoint p in bearPoints)
                    p.Y *= lambda;
                chart2D.DrawingCanvas.RefreshPanel();
            }
            catch { }
        }

        private void CHydraulicResistance_Load(object sender, EventArgs e)
        {
            try
            {
                chart2D.DrawingCanvas.GetYValue = GetYValue; 
                chart2D.DrawingCanvas.EventBearPointGetSelection += canvas_BearPointGetSelection;
                chart2D.DrawingCanvas.EventBearPointLostSelection += canvas_BearPointLostSelection;
                chart2D.DrawingCanvas.EventBearPointAdded += canvas_BearPointAdded;
                chart2D.DrawingCanvas.EventMouseMove += canvas_MouseMove;
                flowRateControlX.ValueChanged += paramControl_ValueChanged;
                pressureControlY.ValueChanged += paramControl_ValueChanged;
                flowRateControlX.UnitChanged += flowRateControlX_UnitChanged;
                pressureControlY.UnitChanged += pressureControlY_UnitChanged;
                // The resistance is derived from the point, so it is display-only.
                kD2.ValueEditable = false;
                chart2D.DrawingCanvas.CurvePen = GalriVia.SharedResources.GetPen(System.Drawing.Color.Black, 1.0);
                chart2D.DrawingCanvas.PenBearPoint = GalriVia.SharedResources.GetPen(System.Drawing.Color.Black, 1.0);
                chart2D.DrawingCanvas.PenSelectedBearPoint = GalriVia.SharedResources.GetPen(System.Drawing.Color.Black, 1.0);

                // Sets the starting pressure to r·flow² so the initial point lies on the curve.
                double moVal1 = flowRateControlX.Parameter.GetMoUnitValue();
                double r = kD2.Parameter.GetMoUnitValue();
                double moVal2 = r * moVal1 * moVal1;
                pressureControlY.SetMoUnitValue(moVal2);
                // Sets control editability and values according to the canvas's current selection.
                UpdateFromSelection(chart2D.DrawingCanvas);
            }
            catch { }
        }

        #region Help button handling
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, "DLG-HELP-VALVE-HYD-RESISTANCE");
        }

        private void buttonHelp_HelpRequested(object sender, CancelEventArgs e)
        {
            // Cancelling stops the default help handling and opens the same topic as a click.
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }
        #endregion

        private void CHydraulicResistance_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog closes through the button's DialogResult; this handler adds no further step.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
