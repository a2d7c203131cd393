/*
 * Shows a two-channel oscilloscope window with a plotting area, a time-axis strip and a
 * collapsible control panel of wheels and toggle buttons. Control handlers turn wheel positions
 * and button states into the TimeScale, scale, offset, trigger and mode values. The property
 * setters round these values and write them into the parameter objects through SetValue, then
 * force an immediate repaint of the scope. Mouse handlers convert pixel positions back into
 * seconds and volts for the readout box, relative to the press point while a button is held. Two
 * point-reduction helpers build polylines by replacing the last point whenever a new point stays
 * within a small pixel tolerance of the line. Most setters call their parameter object without a
 * null check, so the parameters must be assigned before any control event fires; the
 * second-channel setters instead do nothing while their parameter is null.
 */
using System;

using System.Collections.Generic;

using System.Windows.Forms;

using System.Globalization;

using System.Drawing;

namespace EvviVan {
    /// <summary>
    /// A sizable tool window whose layout and handler wiring come from InitializeComponent; the
    /// fields below hold the current view settings that the handlers read and write.
    /// </summary>
    public class Oscilloscope2ChPopUpDlg:Form {
        /// <summary>
        /// Pixel inset at the top and bottom of the plot; Scope_MouseMove subtracts it twice from
        /// the client height and adds it back to the pointer Y.
        /// </summary>
        int border=3;
        /// <summary>
        /// Pick the rounding rule in Ch1Scale/Ch2Scale: true uses the 1-2-5 steps of RoundUpToStep,
        /// false rounds up to 0.1. ToggleStepMode flips them.
        /// </summary>
        bool ch1ScaleStepped=false,ch2ScaleStepped=false;
        /// <summary>
        /// Factor applied to both the exponent and the result in TimeScaleWheel_ValueChanged; at 1
        /// each tenth of a wheel turn is one decade step.
        /// </summary>
        double timeBase=1;
        
        enum DisplayMode{
            None,
            Ch1,
            Ch2,
            Dual,
            Add,
            XY,
        }
        
        /// <summary>
        /// Starts as Ch1 to match modeCh1Check, which InitializeComponent creates checked.
        /// </summary>
        DisplayMode mode=DisplayMode.Ch1;
        
        /// <summary>
        /// Fixed en-US format so axis labels and cursor readouts always use '.' as the decimal
        /// separator, whatever the user's culture.
        /// </summary>
        static NumberFormatInfo numberFormat=new CultureInfo("en-US",false).NumberFormat;
        
        /// <summary>
        /// TimeAxis_Paint reads indices 0 through 10, so a non-null array needs at least 11
        /// entries; while it is null the axis draws nothing.
        /// </summary>
        double[] timeLabels=null;
        
        Point anchorPoint;
        /// <summary>
        /// Read in the FormClosed handler, so it must be set before the window can close.
        /// </summary>
        ApplicationWindow owner;
        GalriVia.FTCircuit circ;

        /// <summary>
        /// Set only by InvertCh2Check_CheckedChanged, which mirrors it into paramInvertCh2.
        /// </summary>
        bool invert_ch2=false;
        static double defaultScale=10;
        
        long objectId;
        public long ObjectId{get{ return objectId;}}
        
        /// <summary>
        /// expandedMinimumSize and panelHeight let ShowPanelCheck_CheckedChanged grow the form back
        /// after the panel has been hidden.
        /// </summary>
        System.Drawing.Size expandedMinimumSize;
        int panelHeight;
        
        TextBox levelText;
        SteeringWheelCtrl.AliasedSteeringWheel levelWheel;
        Panel triggerIndicator;
        Button triggerAutoButton;
        CheckBox triggerCh1Check;
        LibraryWindow._c15_ scope;
        Timer refreshTimer;
        LibraryWindow._c15_ timeAxis;
        CheckBox showPanelCheck;
        Button ch1AutoButton;
        
        SteeringWheelCtrl.AliasedSteeringWheel ch1PositionWheel;
        TextBox timeScaleText;
        GroupBox timeScaleGroup;
        SteeringWheelCtrl.AliasedSteeringWheel timeScaleWheel;
        GroupBox timePositionGroup;
        SteeringWheelCtrl.AliasedSteeringWheel timePositionWheel;
        GroupBox horizontalGroup;
        Button horizontalAutoButton;
        GroupBox ch1PositionGroup;
        TextBox ch1ScaleText;
        GroupBox ch1Group;
        GroupBox ch1ScaleGroup;
        SteeringWheelCtrl.AliasedSteeringWheel ch1ScaleWheel;
        TextBox cursorText;
        GroupBox ch2Group;
        GroupBox ch2ScaleGroup;
        TextBox ch2ScaleText;
        SteeringWheelCtrl.AliasedSteeringWheel ch2ScaleWheel;
        GroupBox ch2PositionGroup;
        SteeringWheelCtrl.AliasedSteeringWheel ch2PositionWheel;
        Button ch2AutoButton;
        GroupBox modeGroup;
        CheckBox triggerCh2Check;
        CheckBox invertCh2Check;
        CheckBox modeXYCheck;
        CheckBox modeCh2Check;
        CheckBox modeCh1Check;
        CheckBox modeAddCheck;
        LineCtrls.ColorSelectButton lineCh1;
        LineCtrls.ColorSelectButton lineXY;
        LineCtrls.ColorSelectButton lineAdd;
        LineCtrls.ColorSelectButton lineCh2;
        

        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal param;

        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramXOffset;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramCh1Offset;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramTimeScale;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramCh1Scale;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramTriggerLevel;
        
        GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramTriggerEdge;

        GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramColorCh1;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramColorCh2;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramColorAdd;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterInt paramColorXY;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramTriggerCh1;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramShowCh1;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramShowCh2;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramShowAdd;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramShowXY;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramInvertCh2;
        
        string circuitName="";

        string xOffsetName="";
        string ch1OffsetName="";
        string timeScaleName="";
        string ch1ScaleName="";
        string triggerLevelName="";
        string triggerEdgeName="";
        string colorCh1Name="";
        string colorCh2Name="";
        string colorAddName="";
        string colorXYName="";
        string triggerCh1Name="";
        string showCh1Name="";
        
        /// <summary>
        /// Stays 0 unless assigned elsewhere.
        /// </summary>
        long secondObjectId=0;
        public long SecondObjectId{get { return secondObjectId;}}
        
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramTriggerLevelCh2;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramCh2Offset;
        GalriVia.ComponentLibrary.ComponentClass.FTParameterReal paramCh2Scale;
        GalriVia.ComponentLibrary.ComponentClass._c19a_ paramTriggerCh2;
        
        string triggerLevelCh2Name="";
        string ch2OffsetName="";
        string ch2ScaleName="";
        string triggerCh2Name="";

        List<GalriVia.PointD> samplesCh1=new List<GalriVia.PointD>();
        List<PointF> pointsCh1=new List<PointF>();
        
        List<GalriVia.PointD> samplesCh2=new List<GalriVia.PointD>();
        List<PointF> pointsCh2=new List<PointF>();

        List<PointF> pointsAdd=new List<PointF>();
        
        double timeScale=0.1;
        /// <summary>
        /// Full screen width in seconds. Scope_MouseMove maps the plot width onto it, and the time
        /// axis splits it into 12 divisions.
        /// </summary>
        double TimeScale
        {
            get {
                return timeScale;
            }
            set {
                // Rounds the value up to a whole number of decade units per division. Example: 0.5
                // / 12 ≈ 0.0417, whose floor decade is 0.01; ceil(4.17) = 5, so the stored value
                // is 5 × 0.01 × 12 = 0.6 s. The 0.9999999 factor keeps a value on an exact decade
                // boundary from dropping to the decade below. A value of 0 makes magnitude 0 and
                // the result NaN.
                double magnitude=Math.Pow(10,Math.Floor(Math.Log10(Math.Abs(value*0.9999999)/12.0)));
                double steps=Math.Ceiling(value/12.0/magnitude);
                timeScale=steps*magnitude*12.0;

                paramTimeScale.SetValue(timeScale,"s");

            }
        }
        
        double ch1Scale=10;
        /// <summary>
        /// Full-height voltage span of channel 1. The setter only rounds and stores when the
        /// incoming value differs from the stored one.
        /// </summary>
        double Ch1Scale
        {
            get {
                return ch1Scale;
            }
            set {
                if(ch1Scale!=value)
                {
                    if(ch1ScaleStepped)
                        ch1Scale=RoundUpToStep(value);
                    else
                        ch1Scale=Math.Ceiling(value*10)/10.0;
                    paramCh1Scale.SetValue(ch1Scale,"V");
                }
            }
        }
        
        /// <summary>
        /// Rounds a magnitude up to the next 1, 2 or 5 times a power of ten, keeping the sign.
        /// Example: 3.2 gives cv = 1; 1 and 2 fall short of 0.98 × 3.2 = 3.136, and 5 passes, so
        /// the result is 5. A value 2% or less above a step rounds down, e.g. 2.03 gives 2. Zero
        /// makes cv 0 and returns 0 on the first test. NaN makes Math.Sign throw; the catch then
        /// returns the pre-scaled value unchanged.
        /// </summary>
        static double RoundUpToStep(double value)
        {
            double val=value*0.9999999;
            try {
                int[] cnst={1,2,5};
                double cv=(double)Math.Sign(val)*Math.Pow(10,Math.Floor(Math.Log10(Math.Abs(val))));
                double dd=10;
                bool end=false;
                while(!end)
                {
                    foreach(int step in cnst)
                    {
                        if(Math.Abs(cv*step)>=Math.Abs(val)*0.98)
                        {
                            val=cv*step;
                            end=true;
                            break;
                        }
                    }
                    // No step in this decade was large enough, so try the next decade up.
                    cv*=dd;
                }
            }
            catch { }
            return val;
        }
        
        double triggerLevel;
        double TriggerLevel
        {
            get {
                return triggerLevel;
            }
            set {
                // Math.Round uses banker's rounding at midpoints, so 0.456 becomes 0.46 and 0.125
                // becomes 0.12.
                triggerLevel=Math.Round(value,2);
                paramTriggerLevel.SetValue(triggerLevel,"V");
            }
        }
        
        double xOffset;
        double x_offset
        {
            get {
                return xOffset;
            }
            set {
                xOffset=value;
                paramXOffset.SetValue(xOffset,"s");
            }
        }
        
        double ch1Offset;
        double Ch1Offset
        {
            get {
                return ch1Offset;
            }
            set {
                ch1Offset=value;
                paramCh1Offset.SetValue(ch1Offset,"V");
            }
        }
        
        bool risingEdge=true;
        bool RisingEdge
        {
            get {
                return risingEdge;
            }
            set {
                risingEdge=value;
                // The parameter stores the edge as 0 for rising and 1 for falling.
                paramTriggerEdge.SetValue(risingEdge?0:1,(string)null);
            }
        }
        
        bool triggerOnCh1=true;
        bool TriggerOnCh1
        {
            get {
                return triggerOnCh1;
            }
            set {
                triggerOnCh1=value;
                paramTriggerCh1.SetValue(triggerOnCh1);
            }
        }

        double ch2Scale=10;
        /// <summary>
        /// With no second-channel scale parameter the setter does nothing, and Ch2Scale keeps its
        /// initial 10. Otherwise the rounding matches Ch1Scale.
        /// </summary>
        double Ch2Scale
        {
            get {
                return ch2Scale;
            }
            set {
                if(paramCh2Scale!=null)
                    if(ch2Scale!=value)
                    {
                        if(ch2ScaleStepped)
                            ch2Scale=RoundUpToStep(value);
                        else
                            ch2Scale=Math.Ceiling(value*10)/10.0;
                        paramCh2Scale.SetValue(ch2Scale,"V");
                    }
            }
        }

        /// <summary>
        /// The auto buttons set these back to true; in this file nothing reads or clears them.
        /// </summary>
        bool autoAdjust=true;
        bool autoAdjustTrigger=true;
        bool autoAdjustHorizontal=true;
        bool autoAdjustCh1=true;
        bool autoAdjustCh2=true;
        
        double ch2Offset;
        /// <summary>
        /// While paramCh2Offset is null the value is discarded, so the offset stays 0.
        /// </summary>
        double Ch2Offset
        {
            get {
                return ch2Offset;
            }
            set {
                if(paramCh2Offset!=null)
                {
                    ch2Offset=value;
                    paramCh2Offset.SetValue(ch2Offset,"V");
                }
            }
        }
        
        bool triggerOnCh2=false;
        /// <summary>
        /// When paramTriggerCh2 is null the flag is not stored, even though triggerCh2Check can
        /// still be toggled.
        /// </summary>
        bool TriggerOnCh2
        {
            get {
                return triggerOnCh2;
            }
            set {
                if(paramTriggerCh2!=null)
                {
                    triggerOnCh2=value;
                    paramTriggerCh2.SetValue(triggerOnCh2);
                }
            }
        }
        
        /// <summary>
        /// When true, AppendReduced appends every point unchanged, bypassing all merging.
        /// </summary>
        bool test=false;
        
        private System.ComponentModel.IContainer components;
        private RadioButton fallingRadio;
        private RadioButton risingRadio;
        private GroupBox triggerGroup;
        private GroupBox levelGroup;

        /// <summary>
        /// Packs the colour as 0x00BBGGRR and drops alpha; e.g. R=255, G=128, B=0 gives 33023.
        /// color_ch1 is updated before the parameter, so it keeps the new colour even if the
        /// parameter write throws.
        /// </summary>
        public void SetColorCh1(Color col)
        {
            try {
                color_ch1=col;
                int value=(int)col.R|(int)col.G<<8|(int)col.B<<16;
                paramColorCh1.intValue=value;
            }
            catch { }
        }
        
        public void SetColorCh2(Color col)
        {
            try {
                color_ch2=col;
                int value=(int)col.R|(int)col.G<<8|(int)col.B<<16;
                paramColorCh2.intValue=value;
            }
            catch { }
        }
        
        public void SetColorAdd(Color col)
        {
            try {
                color_add=col;
                int value=(int)col.R|(int)col.G<<8|(int)col.B<<16;
                paramColorAdd.intValue=value;
            }
            catch { }
        }
        public void SetColorXY(Color col)
        {
            try {
                color_xy=col;
                int value=(int)col.R|(int)col.G<<8|(int)col.B<<16;
                paramColorXY.intValue=value;
            }
            catch { }
        }
        
        void Oscilloscope2ChPopUpDlg_Load(object sender, EventArgs e)
        {
            
        }
        

        
        /// <summary>
        /// Ends any relative measurement when the window loses focus. Otherwise a button release
        /// outside the scope, which Scope_MouseUp never sees, would leave readouts stuck in
        /// relative mode.
        /// </summary>
        void Oscilloscope2ChPopUpDlg_Deactivate(object sender, EventArgs e)
        {
            measuring=false;
        }
        
        void Scope_Paint(object sender, PaintEventArgs e)
        {
            

        }

        /// <summary>
        /// Default trace colours; the SetColor methods overwrite them.
        /// </summary>
        private Color color_ch1=Color.White;
        private Color color_ch2=Color.LimeGreen;
        private Color color_add=Color.Red;
        private Color color_xy=Color.Orange;
        
        /// <summary>
        /// Appends p to a polyline, or replaces the last point when p1, p2 and p are nearly
        /// collinear within 0.25 px. Merging needs at least three existing points. Any exception
        /// falls through to a plain append.
        /// </summary>
        static void AppendSimplified(List<PointF> points,PointF p)
        {
            float d=0.25f;
            
            try {
                int count=points.Count;
                if(count>2)
                {
                    PointF p2=points[count-1];
                    PointF p1=points[count-2];
                    
                    // Near-vertical run: replace the last point only if Y keeps moving the same
                    // way, so a turning point is kept.
                    if(Math.Abs(p1.X-p2.X)<d&&Math.Abs(p2.X-p.X)<d)
                    {
                        if((p1.Y<=p2.Y&&p2.Y<=p.Y)||(p1.Y>=p2.Y&&p2.Y>=p.Y))
                        {
                            points[count-1]=p;
                            return;
                        }
                    }
                    
                    if(Math.Abs(p1.Y-p2.Y)<d&&Math.Abs(p2.Y-p.Y)<d)
                    {
                        if((p1.X<=p2.X&&p2.X<=p.X)||(p1.X>=p2.X&&p2.X>=p.X))
                        {
                            points[count-1]=p;
                            return;
                        }
                    }
                    // dy holds the X difference and dx the Y difference. The test is the vertical
                    // miss of p2 from the chord p1→p, multiplied by the chord's X length. Example:
                    // p1=(0,0), p2=(1,1.1), p=(2,2) gives a predicted Y of 1 and |−0.1 × 2| = 0.2
                    // < 0.25, so p replaces p2.
                    double dy=p.X-p1.X;
                    if(Math.Abs(dy)>0.0001)
                    {
                        double dx=p.Y-p1.Y;
                        double grad=dx/dy;
                        double rdy=p2.X-p1.X;
                        double dx2=p1.Y+grad*rdy;
                        if(Math.Abs((dx2-p2.Y)*dy)<d)
                        {
                            points[count-1]=p;
                            return;
                        }
                        
                    }
                }
                
            }catch { }
            points.Add(p);
        }
        
        /// <summary>
        /// Stateful reduction with a 0.4 px tolerance. The caller owns history, historyCount and
        /// accumulatedError and must pass the same ones for every point of one polyline. Each of
        /// these is reset whenever a point is committed with Add. While p keeps replacing the last
        /// point, the points it replaced are buffered so the whole merged span can be re-checked
        /// against the new chord.
        /// </summary>
        void AppendReduced(List<PointF> points,PointF p,PointF[] history,ref int historyCount,ref double accumulatedError)
        {
            if(test)
            {
                points.Add(p);
                return;
            }
            
            try {
                int count=points.Count;
                if(count>2)
                {
                    float d=0.4f;
                    PointF p2=points[count-1];
                    PointF p1=points[count-2];
                    
                    // Near-vertical run: merge if Y is monotonic, otherwise commit p as a new
                    // point. Either way the history restarts.
                    if(Math.Abs(p1.X-p2.X)<d&&Math.Abs(p2.X-p.X)<d)
                    {
                        if((p1.Y<=p2.Y&&p2.Y<=p.Y)||(p1.Y>=p2.Y&&p2.Y>=p.Y))
                        {
                            points[count-1]=p;
                            historyCount=0;
                            accumulatedError=0.0;
                            return;
                        }
                        points.Add(p);
                        historyCount=0;
                        accumulatedError=0.0;
                        return;
                    }
                    
                    // Only while the buffer has room; a buffer of length 0 or 1 never enters here
                    // and goes straight to the accumulated-error test below.
                    if(historyCount<history.Length-1)
                    {
                        history[historyCount]=p2;
                        historyCount++;
                        
                        
                        bool flag=false;
                        double dx=p.Y-p1.Y;

                        double dy=p.X-p1.X;
                        double grad=dx/dy;
                        
                            for(int i=0;i<historyCount;i++)
                            {
								float py=history[i].Y;
								double r1;
								// For a buffered point whose Y lies between the chord ends, the
								// miss is divided by max(|grad|/2, 1), loosening the tolerance on
								// steep chords. Example: grad 4 gives r1 = 2, so a 0.7 px miss
								// counts as 0.35 and still merges.
								if((p1.Y<=py&&py<=p.Y)||(p1.Y>=py&&py>=p.Y))
									r1=Math.Max(Math.Abs(grad/2),1);
								else
									r1=1;
                                double rdy=history[i].X-p1.X;
                                double dx2=p1.Y+grad*rdy;
                                double rdx=(dx2-py)/r1;
                                if(Math.Abs(rdx)>d)
                                {
                                    flag=true;
                                    break;
                                }
                            }

                        
                        
                        // A buffered point strays too far from the new chord, so keep p2 and start
                        // a new run at p.
                        if(flag)
                        {
                            points.Add(p);
                            historyCount=0;
                            accumulatedError=0.0;
                            return;
                        }
                        
                        // Every buffered point fits the chord, so p replaces the last point.
                        points[count-1]=p;
                        return;
                    }
                    
                        // The buffer is full, so only p2 is tested. Its weighted miss is added to
                        // a running budget, and merging continues until the total would reach 0.4.
                        double dx0=p.Y-p1.Y;
                        double dy0=p.X-p1.X;
                        double grad0=dx0/dy0;
                        double rr0;
                        if((p1.Y<=p2.Y&&p2.Y<=p.Y)||(p1.Y>=p2.Y&&p2.Y>=p.Y))
                        	rr0=Math.Max(Math.Abs(grad0/2),1);
                        else
                        	rr0=1;
                        double rdy0=p2.X-p1.X;
                        double dx20=p1.Y+grad0*rdy0;
                        double rdx0=Math.Abs(dx20-p2.Y)/rr0;
                        if(accumulatedError+rdx0<d)
                        {
                            points[count-1]=p;
                            accumulatedError+=rdx0;
                            return;
                        }
                        
                    
                }
                
            }catch { }
            points.Add(p);
            historyCount=0;
            accumulatedError=0.0;
        }
        
        void Scope_Resize(object sender, EventArgs e)
        {
            // Repaints the whole form, not just the scope control.
            Invalidate();
        }
        

        void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Invalidate followed by Update paints at once instead of waiting for a queued paint;
            // every handler below uses the same pair.
            scope.Invalidate();
            scope.Update();
        }

        void TimeScaleWheel_ValueChanged(object sender, EventArgs e)
        {
            try {
                // With timeBase 1, wheel values 0–50 give 10^(−v/10) s before rounding. Example: v
                // = 25 gives 0.00316, which the setter rounds to 0.0036 s.
                TimeScale=Math.Pow(10,-((double)timeScaleWheel.Value/10)*timeBase)*timeBase;
                // Re-expresses the unchanged x_offset as a percentage of the new width. TimeScale
                // must be set first because this uses the new value. Example: 0.05 s at 0.1 s
                // gives 50.
                timePositionWheel.Value=x_offset/TimeScale*100;
                // suppressRedraw lets several settings change without repainting after each one.
                if(!suppressRedraw)
                {
                    scope.Invalidate();
                    scope.Update();
                }
            }catch { }
        }
        
        void Ch1PositionWheel_ValueChanged(object sender, EventArgs e)
        {
            try {
                // Wheel units are tenths of a volt, so ±1000 spans ±100 V; e.g. 25 gives 2.5 V.
                Ch1Offset=((double)ch1PositionWheel.Value/10);
                if(!suppressRedraw)
                {
                    scope.Invalidate();
                    scope.Update();
                }
            }catch { }
        }
        
        void Ch2PositionWheel_ValueChanged(object sender, EventArgs e)
        {
            try {
                Ch2Offset=((double)ch2PositionWheel.Value/10);
                if(!suppressRedraw)
                {
                    scope.Invalidate();
                    scope.Update();
                }
            }catch { }
        }
        
        void LevelWheel_ValueChanged(object sender, EventArgs e)
        {
            try {
                // Same tenth-of-a-volt mapping; e.g. 123 gives 12.3 V, then the setter rounds to
                // two decimals.
                TriggerLevel=((double)levelWheel.Value/10);
                if(!suppressRedraw)
                {
                    scope.Invalidate();
                    scope.Update();
                }
            }catch { }
        }
        
        void TriggerAutoButton_Click(object sender, EventArgs e)
        {
            try {
                // The else binds to the innermost if. A channel is picked only when CH1 is off and
                // either CH2 is off or there is no second trigger-level parameter; CH2 is chosen
                // only in Ch2 display mode. Checking a box runs its handler, which unchecks the
                // other box and updates the trigger parameters.
                if(!triggerCh1Check.Checked)
                if(!triggerCh2Check.Checked||paramTriggerLevelCh2==null)
                if(mode!=DisplayMode.Ch2)
                    triggerCh1Check.Checked=true;
                else
                    triggerCh2Check.Checked=true;

                autoAdjustTrigger=true;
            }catch { }
        }

        void HorizontalAutoButton_Click(object sender, EventArgs e)
        {
            autoAdjustHorizontal=true;
        }

        void Ch1AutoButton_Click(object sender, EventArgs e)
        {
            
        }
        
        void Ch2AutoButton_Click(object sender, EventArgs e)
        {
            
        }

        void TimePositionWheel_ValueChanged(object sender, EventArgs e)
        {
            try {
                // Wheel units are percent of the screen width, so ±1000 spans ±10 widths; e.g.
                // −250 at 0.2 s gives −0.5 s.
                x_offset=TimeScale/100*timePositionWheel.Value;
                if(!suppressRedraw)
                {
                    scope.Invalidate();
                    scope.Update();
                }
            }catch { }
        }
        
        /// <summary>
        /// Holding Ctrl alone switches the wheel to continuous mode with a maximum of 10000; Ctrl
        /// combined with another modifier counts as not held. Without Ctrl it switches to stepped
        /// mode with a maximum of 10. Returns true only when the mode actually changed.
        /// </summary>
        static bool ToggleStepMode(SteeringWheelCtrl.AliasedSteeringWheel wheel,ref bool stepped)
        {
            if(Control.ModifierKeys==Keys.Control)
            {
                if(stepped)
                {
                    stepped=false;
                    wheel.Maximum=10000;
                    return true;
                }
            }
            if(Control.ModifierKeys!=Keys.Control)
            {
                if(!stepped)
                {
                    stepped=true;
                    wheel.Maximum=10;
                    return true;
                }
            }
            return false;
        }

        void Ch1ScaleWheel_ValueChanged(object sender, EventArgs e)
        {
            
        }

        void Ch2ScaleWheel_ValueChanged(object sender, EventArgs e)
        {
            
        }

        void ShowPanelCheck_CheckedChanged(object sender, EventArgs e)
        {
            try {
                if(showPanelCheck.Checked)
                {
                    // ch1Group.Visible doubles as the "panel shown" flag, so repeated checks never
                    // grow the form twice.
                    if(!ch1Group.Visible)
                    {
                        Height+=panelHeight;
                        // Layout is then rebuilt from the bottom up: the toggle sits above the
                        // panel, the readout shares its bottom edge, the scope fills the space
                        // left above the time axis, and the axis sits under the scope.
                        MinimumSize=expandedMinimumSize;
                        showPanelCheck.Top=ch1Group.Top-ch1Group.Margin.Top-showPanelCheck.Height-showPanelCheck.Margin.Bottom;
                        cursorText.Top=showPanelCheck.Bottom-cursorText.Height;
                        scope.Height=showPanelCheck.Top-timeAxis.Margin.Bottom-scope.Top-scope.Margin.Bottom-timeAxis.Height-timeAxis.Margin.Top-timeAxis.Margin.Bottom;
                        timeAxis.Top=scope.Bottom+timeAxis.Margin.Top+scope.Margin.Bottom;
                        ch1Group.Visible=true;
                        horizontalGroup.Visible=true;
                        triggerGroup.Visible=true;
                        modeGroup.Visible=true;
                        ch2Group.Visible=true;
                    }
                }
                else
                {
                    if(ch1Group.Visible)
                    {
                        // The minimum size must drop before Height is reduced; otherwise the
                        // larger minimum set in InitializeComponent would stop the form from
                        // shrinking.
                        MinimumSize=new System.Drawing.Size(250,150);
                        Height-=panelHeight;
                        ch1Group.Visible=false;
                        horizontalGroup.Visible=false;
                        triggerGroup.Visible=false;
                        modeGroup.Visible=false;
                        ch2Group.Visible=false;
                        // Uses the client height after the shrink to pin the toggle to the bottom
                        // edge.
                        showPanelCheck.Top=ClientRectangle.Height-showPanelCheck.Height-showPanelCheck.Margin.Bottom;
                        cursorText.Top=showPanelCheck.Bottom-cursorText.Height;
                        scope.Height=showPanelCheck.Top-timeAxis.Margin.Bottom-scope.Top-scope.Margin.Bottom-timeAxis.Height-timeAxis.Margin.Top-timeAxis.Margin.Bottom;
                        timeAxis.Top=scope.Bottom+timeAxis.Margin.Top+scope.Margin.Bottom;
                    }
                }

            }catch { }
        }

        void TimeAxis_Paint(object sender, PaintEventArgs e)
        {
            try {
                if(timeLabels!=null)
                {
                    StringFormat sf=new StringFormat();
                    sf.Alignment=StringAlignment.Center;
                    sf.LineAlignment=StringAlignment.Center;
                    
                    Font font=Font;
                    int width=timeAxis.ClientRectangle.Width;

                    int height=timeAxis.ClientRectangle.Height;
                    
                    // Shows fewer labels on narrow strips: every label from 800 px up, then every
                    // 2nd, 3rd, 4th, 5th or 6th as the width drops below 800, 400, 200, 150 and
                    // 100.
                    int thinning=1;
                    if(width<800)
                        thinning=2;
                    if(width<400)
                        thinning=3;
                    if(width<200)
                        thinning=4;
                    if(width<150)
                        thinning=5;
                    if(width<100)
                        thinning=6;
                    
                    // Below 0.1 s per screen, labels are multiplied by 1000 and shown in ms.
                    bool tscale=TimeScale<0.1;
                    double ts=tscale?1000.0:1;

                    for(int i=0;i<11;i++)
                        if(i%thinning==0)
                    {

                        
                        // Labels sit on the 11 inner lines of 12 equal divisions. Example: width
                        // 500 gives thinning 2, so six labels (i = 0, 2, …, 10) are drawn at
                        // multiples of 41 px.
                        int x=(i+1)*width/12;
                        // G4 limits each label to four significant digits.
                        e.Graphics.DrawString((timeLabels[i]*ts).ToString("G4",numberFormat),font,Brushes.White,x,height/2,sf);
                    }
                    
                    sf.Alignment=StringAlignment.Far;
                    // The unit is drawn right-aligned, 4 px from the right edge.
                    e.Graphics.DrawString(tscale?"ms":"s",font,Brushes.White,width-4,height/2,sf);
                    
                }
            }catch { }
        }
        
        void Oscilloscope2ChPopUpDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Not guarded, so a null owner raises an exception here.
            owner.OpenDialogs.Remove(this);
        }

        void Scope_MouseLeave(object sender, EventArgs e)
        {
            cursorText.Text="";
        }
        
        void Scope_MouseMove(object sender, MouseEventArgs e)
        {
            try {
                int width=scope.ClientRectangle.Width;
                // Drawable height excludes the border at the top and at the bottom.
                int height=scope.ClientRectangle.Height-(border+border);
                
                if(mode==DisplayMode.XY)
                {
                    // In XY mode X is measured from the centre, and the width spans 1.2 × Ch1Scale
                    // volts. Example: width 480, Ch1Scale 10, pointer at 480 gives 240 × 10 / 480
                    // × 1.2 = 6 V before the offset is subtracted.
                    double x=(e.Location.X-width/2)*Ch1Scale/width*12/10.0-Ch1Offset;
                    // The full drawable height spans the channel scale, with the centre row at
                    // −offset. Example: client height 206 gives height 200; with scale 10, Y = 3
                    // gives (100 − 3 + 3) × 10 / 200 = 5 V.
                    double y=((height/2)-e.Location.Y+border)*Ch2Scale/height-Ch2Offset;
                    string rel="";
                    if(measuring)
                    {
                        double x2=(measureStart.X-width/2)*Ch1Scale/width*12/10.0-Ch1Offset;
                        double y2=((height/2)-measureStart.Y+border)*Ch2Scale/height-Ch2Offset;
                        x-=x2;
                        y-=y2;
                        rel="rel. ";
                    }
                    cursorText.Text=string.Format(numberFormat,rel+"{0:G4} V / {1:G4} V",x,y);
                }
                else if(mode==DisplayMode.Ch2)
                {
                    // Time is measured from the left edge of the plot; x_offset is not added.
                    double x=e.Location.X*TimeScale/width;
                    double y=((height/2)-e.Location.Y+border)*Ch2Scale/height-Ch2Offset;
                    string rel="";
                    if(measuring)
                    {
                        double x2=measureStart.X*TimeScale/width;
                        double y2=((height/2)-measureStart.Y+border)*Ch2Scale/height-Ch2Offset;
                        x-=x2;
                        y-=y2;
                        rel="rel. ";
                    }
                    cursorText.Text=string.Format(numberFormat,rel+"{0:G4} s / {1:G4} V",x,y);
                }
                else if(mode==DisplayMode.Dual)
                {
                    double x=e.Location.X*TimeScale/width;
                    double y=((height/2)-e.Location.Y+border)*Ch1Scale/height-Ch1Offset;
                    double y2=((height/2)-e.Location.Y+border)*Ch2Scale/height-Ch2Offset;
                    string rel="";
                    if(measuring)
                    {
                        double x2=measureStart.X*TimeScale/width;
                        double y3=((height/2)-measureStart.Y+border)*Ch1Scale/height-Ch1Offset;
                        double y4=((height/2)-measureStart.Y+border)*Ch2Scale/height-Ch2Offset;
                        x-=x2;
                        y-=y3;
                        y2-=y4;
                        rel="rel. ";
                    }
                    // Dual mode reports the pointer height against both channels' scales and
                    // offsets.
                    cursorText.Text=string.Format(numberFormat,rel+"{0:G4} s / {1:G4} V / {2:G4} V",x,y,y2);
                }
                else
                {
                    // None, Ch1 and Add modes all use channel 1's scale and offset.
                    double x=e.Location.X*TimeScale/width;
                    double y=((height/2)-e.Location.Y+border)*Ch1Scale/height-Ch1Offset;
                    string rel="";
                    if(measuring)
                    {
                        double x2=measureStart.X*TimeScale/width;
                        double y2=((height/2)-measureStart.Y+border)*Ch1Scale/height-Ch1Offset;
                        x-=x2;
                        y-=y2;
                        rel="rel. ";
                    }
                    cursorText.Text=string.Format(numberFormat,rel+"{0:G4} s / {1:G4} V",x,y);
                }

            }catch { cursorText.Text="";}
            // Stores the pointer position and repaints even when the readout failed.
            mouseLocation=e.Location;
            scope.Invalidate();
            scope.Update();
        }
        
        Point mouseLocation = default(Point);
        Point measureStart =default(Point);
        bool measuring=false;
        bool cursorVisible=true;
        bool suppressRedraw=false;
        
        /// <summary>
        /// Any mouse button starts a relative measurement from the press point.
        /// </summary>
        void Scope_MouseDown(object sender, MouseEventArgs e)
        {
            measureStart=e.Location;
            measuring=true;
        }
        
        void Scope_MouseUp(object sender, MouseEventArgs e)
        {
            measuring=false;
        }

        void EdgeRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, and it reads risingRadio whichever one raised the
            // event.
            RisingEdge=risingRadio.Checked;
        }
        
        void TriggerCh1Check_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one trigger source unchecks the other. That runs the other handler, which
            // writes false to its own parameter; both boxes may end up unchecked.
            TriggerOnCh1=triggerCh1Check.Checked;
            if(triggerCh1Check.Checked)
                triggerCh2Check.Checked=false;
        }
        
        void TriggerCh2Check_CheckedChanged(object sender, EventArgs e)
        {
            TriggerOnCh2=triggerCh2Check.Checked;
            if(triggerCh2Check.Checked)
                triggerCh1Check.Checked=false;
        }

        void ModeCh1Check_CheckedChanged(object sender, EventArgs e)
        {
            // Checking CH1 with CH2 gives Dual. Checking it clears ADD and XY; the cascaded XY
            // handler leaves the mode alone because CH1 is still checked. Unchecking CH1 falls
            // back to Ch2 or None, and in any other state leaves the mode as it was.
            paramShowCh1.boolValue=modeCh1Check.Checked;
            if(modeCh1Check.Checked)
            {
                if(modeCh2Check.Checked)
                    mode=DisplayMode.Dual;
                else
                    mode=DisplayMode.Ch1;
                modeAddCheck.Checked=modeXYCheck.Checked=false;
            }
            else if(modeCh2Check.Checked&&!modeAddCheck.Checked&&!modeXYCheck.Checked)
            {
                mode=DisplayMode.Ch2;
            }
            else if(!modeCh1Check.Checked&&!modeCh2Check.Checked&&!modeAddCheck.Checked&&!modeXYCheck.Checked)
            {
                mode=DisplayMode.None;
            }

            scope.Invalidate();
            scope.Update();
        }

        void ModeCh2Check_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the CH1 handler with the channel roles swapped.
            paramShowCh2.boolValue=modeCh2Check.Checked;
            if(modeCh2Check.Checked)
            {
                if(modeCh1Check.Checked)
                    mode=DisplayMode.Dual;
                else
                    mode=DisplayMode.Ch2;
                modeAddCheck.Checked=modeXYCheck.Checked=false;
            }
            else if(modeCh1Check.Checked&&!modeAddCheck.Checked&&!modeXYCheck.Checked)
            {
                mode=DisplayMode.Ch1;
            }
            else if(!modeCh1Check.Checked&&!modeCh2Check.Checked&&!modeAddCheck.Checked&&!modeXYCheck.Checked)
            {
                mode=DisplayMode.None;
            }
            
            scope.Invalidate();
            scope.Update();
        }

        void ModeAddCheck_CheckedChanged(object sender, EventArgs e)
        {
        }

        void ModeXYCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment clears ADD, then CH2, then CH1. The CH2 and CH1 handlers run
            // while XY is still checked, so neither changes the mode and it stays XY.
            paramShowXY.boolValue=modeXYCheck.Checked;
            if(modeXYCheck.Checked)
            {
                mode=DisplayMode.XY;
                modeCh1Check.Checked=modeCh2Check.Checked=modeAddCheck.Checked=false;
            }
            else if(!modeCh1Check.Checked&&!modeCh2Check.Checked&&!modeAddCheck.Checked)
            {
                mode=DisplayMode.None;
            }
            
            scope.Invalidate();
            scope.Update();
        }
        
        void InvertCh2Check_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the flag locally and in its parameter, then repaints.
            invert_ch2=invertCh2Check.Checked;
            paramInvertCh2.boolValue=invert_ch2;
            scope.Invalidate();
            scope.Update();
        }
        
        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns the timer created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and attaches every handler. Each initial Checked and Value is
        /// assigned before its event is subscribed, so no handler runs during construction.
        /// risingRadio, triggerCh1Check and modeCh1Check start checked to match risingEdge,
        /// triggerOnCh1 and mode. The 562×450 minimum is the size with the panel shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fallingRadio = new System.Windows.Forms.RadioButton();
            this.risingRadio = new System.Windows.Forms.RadioButton();
            this.triggerGroup = new System.Windows.Forms.GroupBox();
            this.triggerCh2Check = new System.Windows.Forms.CheckBox();
            this.levelGroup = new System.Windows.Forms.GroupBox();
            this.levelText = new System.Windows.Forms.TextBox();
            this.levelWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.triggerIndicator = new System.Windows.Forms.Panel();
            this.triggerAutoButton = new System.Windows.Forms.Button();
            this.triggerCh1Check = new System.Windows.Forms.CheckBox();
            this.scope = new LibraryWindow._c15_();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.timeAxis = new LibraryWindow._c15_();
            this.showPanelCheck = new System.Windows.Forms.CheckBox();
            this.ch1AutoButton = new System.Windows.Forms.Button();
            this.ch1PositionWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.timeScaleText = new System.Windows.Forms.TextBox();
            this.timeScaleGroup = new System.Windows.Forms.GroupBox();
            this.timeScaleWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.timePositionGroup = new System.Windows.Forms.GroupBox();
            this.timePositionWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.horizontalGroup = new System.Windows.Forms.GroupBox();
            this.horizontalAutoButton = new System.Windows.Forms.Button();
            this.ch1PositionGroup = new System.Windows.Forms.GroupBox();
            this.ch1ScaleText = new System.Windows.Forms.TextBox();
            this.ch1Group = new System.Windows.Forms.GroupBox();
            this.ch1ScaleGroup = new System.Windows.Forms.GroupBox();
            this.ch1ScaleWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.cursorText = new System.Windows.Forms.TextBox();
            this.ch2Group = new System.Windows.Forms.GroupBox();
            this.ch2ScaleGroup = new System.Windows.Forms.GroupBox();
            this.ch2ScaleText = new System.Windows.Forms.TextBox();
            this.ch2ScaleWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.ch2PositionGroup = new System.Windows.Forms.GroupBox();
            this.ch2PositionWheel = new SteeringWheelCtrl.AliasedSteeringWheel();
            this.ch2AutoButton = new System.Windows.Forms.Button();
            this.modeGroup = new System.Windows.Forms.GroupBox();
            this.lineXY = new LineCtrls.ColorSelectButton();
            this.lineAdd = new LineCtrls.ColorSelectButton();
            this.lineCh2 = new LineCtrls.ColorSelectButton();
            this.lineCh1 = new LineCtrls.ColorSelectButton();
            this.invertCh2Check = new System.Windows.Forms.CheckBox();
            this.modeAddCheck = new System.Windows.Forms.CheckBox();
            this.modeXYCheck = new System.Windows.Forms.CheckBox();
            this.modeCh2Check = new System.Windows.Forms.CheckBox();
            this.modeCh1Check = new System.Windows.Forms.CheckBox();
            this.triggerGroup.SuspendLayout();
            this.levelGroup.SuspendLayout();
            this.timeScaleGroup.SuspendLayout();
            this.timePositionGroup.SuspendLayout();
            this.horizontalGroup.SuspendLayout();
            this.ch1PositionGroup.SuspendLayout();
            this.ch1Group.SuspendLayout();
            this.ch1ScaleGroup.SuspendLayout();
            this.ch2Group.SuspendLayout();
            this.ch2ScaleGroup.SuspendLayout();
            this.ch2PositionGroup.SuspendLayout();
            this.modeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // fallingRadio
            // 
            this.fallingRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.fallingRadio.Image = global::EvviVan.Properties.Resources.falling;
            this.fallingRadio.Location = new System.Drawing.Point(51, 42);
            this.fallingRadio.Name = "fallingRadio";
            this.fallingRadio.Size = new System.Drawing.Size(42, 24);
            this.fallingRadio.TabIndex = 2;
            this.fallingRadio.UseVisualStyleBackColor = true;
            this.fallingRadio.CheckedChanged += new System.EventHandler(this.EdgeRadio_CheckedChanged);
            // 
            // risingRadio
            // 
            this.risingRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.risingRadio.Checked = true;
            this.risingRadio.Image = global::EvviVan.Properties.Resources.rising;
            this.risingRadio.Location = new System.Drawing.Point(6, 42);
            this.risingRadio.Name = "risingRadio";
            this.risingRadio.Size = new System.Drawing.Size(42, 24);
            this.risingRadio.TabIndex = 1;
            this.risingRadio.TabStop = true;
            this.risingRadio.UseVisualStyleBackColor = true;
            this.risingRadio.CheckedChanged += new System.EventHandler(this.EdgeRadio_CheckedChanged);
            // 
            // triggerGroup
            // 
            this.triggerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.triggerGroup.Controls.Add(this.triggerCh2Check);
            this.triggerGroup.Controls.Add(this.fallingRadio);
            this.triggerGroup.Controls.Add(this.risingRadio);
            this.triggerGroup.Controls.Add(this.levelGroup);
            this.triggerGroup.Controls.Add(this.triggerIndicator);
            this.triggerGroup.Controls.Add(this.triggerAutoButton);
            this.triggerGroup.Controls.Add(this.triggerCh1Check);
            this.triggerGroup.Location = new System.Drawing.Point(438, 322);
            this.triggerGroup.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.triggerGroup.Name = "triggerGroup";
            this.triggerGroup.Size = new System.Drawing.Size(99, 260);
            this.triggerGroup.TabIndex = 8;
            this.triggerGroup.TabStop = false;
            this.triggerGroup.Text = "Trigger";
            // 
            // triggerCh2Check
            // 
            this.triggerCh2Check.Appearance = System.Windows.Forms.Appearance.Button;
            this.triggerCh2Check.AutoSize = true;
            this.triggerCh2Check.Location = new System.Drawing.Point(55, 73);
            this.triggerCh2Check.Name = "triggerCh2Check";
            this.triggerCh2Check.Size = new System.Drawing.Size(38, 23);
            this.triggerCh2Check.TabIndex = 4;
            this.triggerCh2Check.Text = "CH2";
            this.triggerCh2Check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.triggerCh2Check.UseVisualStyleBackColor = true;
            this.triggerCh2Check.CheckedChanged += new System.EventHandler(this.TriggerCh2Check_CheckedChanged);
            // 
            // levelGroup
            // 
            this.levelGroup.Controls.Add(this.levelText);
            this.levelGroup.Controls.Add(this.levelWheel);
            this.levelGroup.Location = new System.Drawing.Point(6, 102);
            this.levelGroup.Name = "levelGroup";
            this.levelGroup.Size = new System.Drawing.Size(87, 123);
            this.levelGroup.TabIndex = 5;
            this.levelGroup.TabStop = false;
            this.levelGroup.Text = "Level";
            // 
            // levelText
            // 
            this.levelText.Location = new System.Drawing.Point(6, 19);
            this.levelText.Name = "levelText";
            this.levelText.ReadOnly = true;
            this.levelText.Size = new System.Drawing.Size(75, 20);
            this.levelText.TabIndex = 0;
            this.levelText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // levelWheel
            // 
            this.levelWheel.DrawTicks = false;
            this.levelWheel.Debug = false;
            this.levelWheel.DrawValue = false;
            this.levelWheel.DialColor = System.Drawing.Color.Black;
            this.levelWheel.Location = new System.Drawing.Point(8, 47);
            this.levelWheel.Maximum = 1000;
            this.levelWheel.Minimum = -1000;
            this.levelWheel.Name = "levelWheel";
            this.levelWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.levelWheel.ZeroAngle = 0D;
            this.levelWheel.Size = new System.Drawing.Size(70, 70);
            this.levelWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.levelWheel.TabIndex = 1;
            this.levelWheel.Value = 0D;
            this.levelWheel.GripAngle = 0D;
            this.levelWheel.ValueChanged += new System.EventHandler(this.LevelWheel_ValueChanged);
            // 
            // triggerIndicator
            // 
            this.triggerIndicator.BackColor = System.Drawing.SystemColors.ControlDark;
            this.triggerIndicator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.triggerIndicator.Location = new System.Drawing.Point(38, 19);
            this.triggerIndicator.Name = "triggerIndicator";
            this.triggerIndicator.Size = new System.Drawing.Size(34, 17);
            this.triggerIndicator.TabIndex = 0;
            // 
            // triggerAutoButton
            // 
            this.triggerAutoButton.Location = new System.Drawing.Point(6, 231);
            this.triggerAutoButton.Name = "triggerAutoButton";
            this.triggerAutoButton.Size = new System.Drawing.Size(87, 23);
            this.triggerAutoButton.TabIndex = 6;
            this.triggerAutoButton.Text = "Auto Adjust";
            this.triggerAutoButton.UseVisualStyleBackColor = true;
            this.triggerAutoButton.Click += new System.EventHandler(this.TriggerAutoButton_Click);
            // 
            // triggerCh1Check
            // 
            this.triggerCh1Check.Appearance = System.Windows.Forms.Appearance.Button;
            this.triggerCh1Check.AutoSize = true;
            this.triggerCh1Check.Checked = true;
            this.triggerCh1Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.triggerCh1Check.Location = new System.Drawing.Point(6, 72);
            this.triggerCh1Check.Name = "triggerCh1Check";
            this.triggerCh1Check.Size = new System.Drawing.Size(38, 23);
            this.triggerCh1Check.TabIndex = 3;
            this.triggerCh1Check.Text = "CH1";
            this.triggerCh1Check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.triggerCh1Check.UseVisualStyleBackColor = true;
            this.triggerCh1Check.CheckedChanged += new System.EventHandler(this.TriggerCh1Check_CheckedChanged);
            // 
            // scope
            // 
            this.scope.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scope.BackColor = System.Drawing.Color.Black;
            this.scope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.scope.Cursor = System.Windows.Forms.Cursors.Cross;
            this.scope.ForeColor = System.Drawing.Color.White;
            this.scope.Location = new System.Drawing.Point(9, 12);
            this.scope.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.scope.Name = "scope";
            this.scope.Size = new System.Drawing.Size(528, 258);
            this.scope.TabIndex = 0;
            this.scope.Paint += new System.Windows.Forms.PaintEventHandler(this.Scope_Paint);
            this.scope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Scope_MouseDown);
            this.scope.MouseLeave += new System.EventHandler(this.Scope_MouseLeave);
            this.scope.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Scope_MouseMove);
            this.scope.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Scope_MouseUp);
            this.scope.Resize += new System.EventHandler(this.Scope_Resize);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // timeAxis
            // 
            this.timeAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeAxis.BackColor = System.Drawing.Color.Black;
            this.timeAxis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.timeAxis.Location = new System.Drawing.Point(9, 270);
            this.timeAxis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.timeAxis.Name = "timeAxis";
            this.timeAxis.Size = new System.Drawing.Size(528, 20);
            this.timeAxis.TabIndex = 1;
            this.timeAxis.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeAxis_Paint);
            // 
            // showPanelCheck
            // 
            this.showPanelCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showPanelCheck.AutoSize = true;
            this.showPanelCheck.Checked = true;
            this.showPanelCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showPanelCheck.Location = new System.Drawing.Point(9, 299);
            this.showPanelCheck.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.showPanelCheck.Name = "showPanelCheck";
            this.showPanelCheck.Size = new System.Drawing.Size(151, 17);
            this.showPanelCheck.TabIndex = 2;
            this.showPanelCheck.Text = "~OptionShowControlPanel";
            this.showPanelCheck.UseVisualStyleBackColor = true;
            this.showPanelCheck.CheckedChanged += new System.EventHandler(this.ShowPanelCheck_CheckedChanged);
            // 
            // ch1AutoButton
            // 
            this.ch1AutoButton.Location = new System.Drawing.Point(6, 231);
            this.ch1AutoButton.Name = "ch1AutoButton";
            this.ch1AutoButton.Size = new System.Drawing.Size(87, 23);
            this.ch1AutoButton.TabIndex = 2;
            this.ch1AutoButton.Text = "Auto Adjust";
            this.ch1AutoButton.UseVisualStyleBackColor = true;
            this.ch1AutoButton.Click += new System.EventHandler(this.Ch1AutoButton_Click);
            // 
            // ch1PositionWheel
            // 
            this.ch1PositionWheel.DrawTicks = false;
            this.ch1PositionWheel.Debug = false;
            this.ch1PositionWheel.DrawValue = false;
            this.ch1PositionWheel.DialColor = System.Drawing.Color.Black;
            this.ch1PositionWheel.Location = new System.Drawing.Point(13, 14);
            this.ch1PositionWheel.Maximum = 1000;
            this.ch1PositionWheel.Minimum = -1000;
            this.ch1PositionWheel.Name = "ch1PositionWheel";
            this.ch1PositionWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.ch1PositionWheel.ZeroAngle = 0D;
            this.ch1PositionWheel.Size = new System.Drawing.Size(60, 60);
            this.ch1PositionWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.ch1PositionWheel.TabIndex = 0;
            this.ch1PositionWheel.Value = 0D;
            this.ch1PositionWheel.GripAngle = 0D;
            this.ch1PositionWheel.ValueChanged += new System.EventHandler(this.Ch1PositionWheel_ValueChanged);
            // 
            // timeScaleText
            // 
            this.timeScaleText.Location = new System.Drawing.Point(7, 19);
            this.timeScaleText.Name = "timeScaleText";
            this.timeScaleText.ReadOnly = true;
            this.timeScaleText.Size = new System.Drawing.Size(73, 20);
            this.timeScaleText.TabIndex = 0;
            this.timeScaleText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // timeScaleGroup
            // 
            this.timeScaleGroup.Controls.Add(this.timeScaleText);
            this.timeScaleGroup.Controls.Add(this.timeScaleWheel);
            this.timeScaleGroup.Location = new System.Drawing.Point(6, 102);
            this.timeScaleGroup.Name = "timeScaleGroup";
            this.timeScaleGroup.Size = new System.Drawing.Size(87, 123);
            this.timeScaleGroup.TabIndex = 1;
            this.timeScaleGroup.TabStop = false;
            this.timeScaleGroup.Text = "Scale";
            // 
            // timeScaleWheel
            // 
            this.timeScaleWheel.DrawTicks = false;
            this.timeScaleWheel.Debug = false;
            this.timeScaleWheel.DrawValue = false;
            this.timeScaleWheel.DialColor = System.Drawing.Color.Black;
            this.timeScaleWheel.Location = new System.Drawing.Point(8, 47);
            this.timeScaleWheel.Maximum = 50;
            this.timeScaleWheel.Minimum = 0;
            this.timeScaleWheel.Name = "timeScaleWheel";
            this.timeScaleWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.timeScaleWheel.ZeroAngle = 0D;
            this.timeScaleWheel.Size = new System.Drawing.Size(70, 70);
            this.timeScaleWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.timeScaleWheel.TabIndex = 1;
            this.timeScaleWheel.Value = 0D;
            this.timeScaleWheel.GripAngle = 0D;
            this.timeScaleWheel.ValueChanged += new System.EventHandler(this.TimeScaleWheel_ValueChanged);
            // 
            // timePositionGroup
            // 
            this.timePositionGroup.Controls.Add(this.timePositionWheel);
            this.timePositionGroup.Location = new System.Drawing.Point(6, 19);
            this.timePositionGroup.Name = "timePositionGroup";
            this.timePositionGroup.Size = new System.Drawing.Size(87, 77);
            this.timePositionGroup.TabIndex = 0;
            this.timePositionGroup.TabStop = false;
            this.timePositionGroup.Text = "Position";
            // 
            // timePositionWheel
            // 
            this.timePositionWheel.DrawTicks = false;
            this.timePositionWheel.Debug = false;
            this.timePositionWheel.DrawValue = false;
            this.timePositionWheel.DialColor = System.Drawing.Color.Black;
            this.timePositionWheel.Location = new System.Drawing.Point(13, 14);
            this.timePositionWheel.Maximum = 1000;
            this.timePositionWheel.Minimum = -1000;
            this.timePositionWheel.Name = "timePositionWheel";
            this.timePositionWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.timePositionWheel.ZeroAngle = 0D;
            this.timePositionWheel.Size = new System.Drawing.Size(60, 60);
            this.timePositionWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.timePositionWheel.TabIndex = 0;
            this.timePositionWheel.Value = 0D;
            this.timePositionWheel.GripAngle = 0D;
            this.timePositionWheel.ValueChanged += new System.EventHandler(this.TimePositionWheel_ValueChanged);
            // 
            // horizontalGroup
            // 
            this.horizontalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.horizontalGroup.Controls.Add(this.timeScaleGroup);
            this.horizontalGroup.Controls.Add(this.horizontalAutoButton);
            this.horizontalGroup.Controls.Add(this.timePositionGroup);
            this.horizontalGroup.Location = new System.Drawing.Point(114, 322);
            this.horizontalGroup.Name = "horizontalGroup";
            this.horizontalGroup.Size = new System.Drawing.Size(99, 260);
            this.horizontalGroup.TabIndex = 5;
            this.horizontalGroup.TabStop = false;
            this.horizontalGroup.Text = "Horizontal";
            // 
            // horizontalAutoButton
            // 
            this.horizontalAutoButton.Location = new System.Drawing.Point(6, 231);
            this.horizontalAutoButton.Name = "horizontalAutoButton";
            this.horizontalAutoButton.Size = new System.Drawing.Size(87, 23);
            this.horizontalAutoButton.TabIndex = 2;
            this.horizontalAutoButton.Text = "Auto Adjust";
            this.horizontalAutoButton.UseVisualStyleBackColor = true;
            this.horizontalAutoButton.Click += new System.EventHandler(this.HorizontalAutoButton_Click);
            // 
            // ch1PositionGroup
            // 
            this.ch1PositionGroup.Controls.Add(this.ch1PositionWheel);
            this.ch1PositionGroup.Location = new System.Drawing.Point(6, 19);
            this.ch1PositionGroup.Name = "ch1PositionGroup";
            this.ch1PositionGroup.Size = new System.Drawing.Size(87, 77);
            this.ch1PositionGroup.TabIndex = 0;
            this.ch1PositionGroup.TabStop = false;
            this.ch1PositionGroup.Text = "Position";
            // 
            // ch1ScaleText
            // 
            this.ch1ScaleText.Location = new System.Drawing.Point(7, 19);
            this.ch1ScaleText.Name = "ch1ScaleText";
            this.ch1ScaleText.ReadOnly = true;
            this.ch1ScaleText.Size = new System.Drawing.Size(73, 20);
            this.ch1ScaleText.TabIndex = 0;
            this.ch1ScaleText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ch1Group
            // 
            this.ch1Group.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ch1Group.Controls.Add(this.ch1ScaleGroup);
            this.ch1Group.Controls.Add(this.ch1PositionGroup);
            this.ch1Group.Controls.Add(this.ch1AutoButton);
            this.ch1Group.Location = new System.Drawing.Point(9, 322);
            this.ch1Group.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ch1Group.Name = "ch1Group";
            this.ch1Group.Size = new System.Drawing.Size(99, 260);
            this.ch1Group.TabIndex = 4;
            this.ch1Group.TabStop = false;
            this.ch1Group.Text = "CH1 Vertical";
            // 
            // ch1ScaleGroup
            // 
            this.ch1ScaleGroup.Controls.Add(this.ch1ScaleText);
            this.ch1ScaleGroup.Controls.Add(this.ch1ScaleWheel);
            this.ch1ScaleGroup.Location = new System.Drawing.Point(6, 102);
            this.ch1ScaleGroup.Name = "ch1ScaleGroup";
            this.ch1ScaleGroup.Size = new System.Drawing.Size(87, 123);
            this.ch1ScaleGroup.TabIndex = 1;
            this.ch1ScaleGroup.TabStop = false;
            this.ch1ScaleGroup.Text = "Scale";
            // 
            // ch1ScaleWheel
            // 
            this.ch1ScaleWheel.DrawTicks = false;
            this.ch1ScaleWheel.Debug = false;
            this.ch1ScaleWheel.DrawValue = false;
            this.ch1ScaleWheel.DialColor = System.Drawing.Color.Black;
            this.ch1ScaleWheel.Location = new System.Drawing.Point(8, 47);
            this.ch1ScaleWheel.Maximum = 1000;
            this.ch1ScaleWheel.Minimum = 1;
            this.ch1ScaleWheel.Name = "ch1ScaleWheel";
            this.ch1ScaleWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.ch1ScaleWheel.ZeroAngle = 0D;
            this.ch1ScaleWheel.Size = new System.Drawing.Size(70, 70);
            this.ch1ScaleWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.ch1ScaleWheel.TabIndex = 1;
            this.ch1ScaleWheel.Value = 1D;
            this.ch1ScaleWheel.GripAngle = 0D;
            this.ch1ScaleWheel.ValueChanged += new System.EventHandler(this.Ch1ScaleWheel_ValueChanged);
            // 
            // cursorText
            // 
            this.cursorText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cursorText.Location = new System.Drawing.Point(342, 296);
            this.cursorText.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cursorText.Name = "cursorText";
            this.cursorText.ReadOnly = true;
            this.cursorText.Size = new System.Drawing.Size(195, 20);
            this.cursorText.TabIndex = 3;
            this.cursorText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ch2Group
            // 
            this.ch2Group.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ch2Group.Controls.Add(this.ch2ScaleGroup);
            this.ch2Group.Controls.Add(this.ch2PositionGroup);
            this.ch2Group.Controls.Add(this.ch2AutoButton);
            this.ch2Group.Location = new System.Drawing.Point(216, 322);
            this.ch2Group.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ch2Group.Name = "ch2Group";
            this.ch2Group.Size = new System.Drawing.Size(99, 260);
            this.ch2Group.TabIndex = 6;
            this.ch2Group.TabStop = false;
            this.ch2Group.Text = "CH2 Vertical";
            // 
            // ch2ScaleGroup
            // 
            this.ch2ScaleGroup.Controls.Add(this.ch2ScaleText);
            this.ch2ScaleGroup.Controls.Add(this.ch2ScaleWheel);
            this.ch2ScaleGroup.Location = new System.Drawing.Point(6, 102);
            this.ch2ScaleGroup.Name = "ch2ScaleGroup";
            this.ch2ScaleGroup.Size = new System.Drawing.Size(87, 123);
            this.ch2ScaleGroup.TabIndex = 1;
            this.ch2ScaleGroup.TabStop = false;
            this.ch2ScaleGroup.Text = "Scale";
            // 
            // ch2ScaleText
            // 
            this.ch2ScaleText.Location = new System.Drawing.Point(7, 19);
            this.ch2ScaleText.Name = "ch2ScaleText";
            this.ch2ScaleText.ReadOnly = true;
            this.ch2ScaleText.Size = new System.Drawing.Size(73, 20);
            this.ch2ScaleText.TabIndex = 0;
            this.ch2ScaleText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ch2ScaleWheel
            // 
            this.ch2ScaleWheel.DrawTicks = false;
            this.ch2ScaleWheel.Debug = false;
            this.ch2ScaleWheel.DrawValue = false;
            this.ch2ScaleWheel.DialColor = System.Drawing.Color.Black;
            this.ch2ScaleWheel.Location = new System.Drawing.Point(8, 47);
            this.ch2ScaleWheel.Maximum = 1000;
            this.ch2ScaleWheel.Minimum = 1;
            this.ch2ScaleWheel.Name = "ch2ScaleWheel";
            this.ch2ScaleWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.ch2ScaleWheel.ZeroAngle = 0D;
            this.ch2ScaleWheel.Size = new System.Drawing.Size(70, 70);
            this.ch2ScaleWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.ch2ScaleWheel.TabIndex = 1;
            this.ch2ScaleWheel.Value = 1D;
            this.ch2ScaleWheel.GripAngle = 0D;
            this.ch2ScaleWheel.ValueChanged += new System.EventHandler(this.Ch2ScaleWheel_ValueChanged);
            // 
            // ch2PositionGroup
            // 
            this.ch2PositionGroup.Controls.Add(this.ch2PositionWheel);
            this.ch2PositionGroup.Location = new System.Drawing.Point(6, 19);
            this.ch2PositionGroup.Name = "ch2PositionGroup";
            this.ch2PositionGroup.Size = new System.Drawing.Size(87, 77);
            this.ch2PositionGroup.TabIndex = 0;
            this.ch2PositionGroup.TabStop = false;
            this.ch2PositionGroup.Text = "Position";
            // 
            // ch2PositionWheel
            // 
            this.ch2PositionWheel.DrawTicks = false;
            this.ch2PositionWheel.Debug = false;
            this.ch2PositionWheel.DrawValue = false;
            this.ch2PositionWheel.DialColor = System.Drawing.Color.Black;
            this.ch2PositionWheel.Location = new System.Drawing.Point(13, 14);
            this.ch2PositionWheel.Maximum = 1000;
            this.ch2PositionWheel.Minimum = -1000;
            this.ch2PositionWheel.Name = "ch2PositionWheel";
            this.ch2PositionWheel.Orientation = SteeringWheelCtrl.AliasedSteeringWheel.OrientationAliases.Horizontal;
            this.ch2PositionWheel.ZeroAngle = 0D;
            this.ch2PositionWheel.Size = new System.Drawing.Size(60, 60);
            this.ch2PositionWheel.Style = SteeringWheelCtrl.AliasedSteeringWheel.StyleAliases.Vertical;
            this.ch2PositionWheel.TabIndex = 0;
            this.ch2PositionWheel.Value = 0D;
            this.ch2PositionWheel.GripAngle = 0D;
            this.ch2PositionWheel.ValueChanged += new System.EventHandler(this.Ch2PositionWheel_ValueChanged);
            // 
            // ch2AutoButton
            // 
            this.ch2AutoButton.Location = new System.Drawing.Point(6, 231);
            this.ch2AutoButton.Name = "ch2AutoButton";
            this.ch2AutoButton.Size = new System.Drawing.Size(87, 23);
            this.ch2AutoButton.TabIndex = 2;
            this.ch2AutoButton.Text = "Auto Adjust";
            this.ch2AutoButton.UseVisualStyleBackColor = true;
            this.ch2AutoButton.Click += new System.EventHandler(this.Ch2AutoButton_Click);
            // 
            // modeGroup
            // 
            this.modeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.modeGroup.Controls.Add(this.lineXY);
            this.modeGroup.Controls.Add(this.lineAdd);
            this.modeGroup.Controls.Add(this.lineCh2);
            this.modeGroup.Controls.Add(this.lineCh1);
            this.modeGroup.Controls.Add(this.invertCh2Check);
            this.modeGroup.Controls.Add(this.modeAddCheck);
            this.modeGroup.Controls.Add(this.modeXYCheck);
            this.modeGroup.Controls.Add(this.modeCh2Check);
            this.modeGroup.Controls.Add(this.modeCh1Check);
            this.modeGroup.Location = new System.Drawing.Point(321, 322);
            this.modeGroup.Name = "modeGroup";
            this.modeGroup.Size = new System.Drawing.Size(111, 174);
            this.modeGroup.TabIndex = 7;
            this.modeGroup.TabStop = false;
            this.modeGroup.Text = "Mode";
            // 
            // lineXY
            // 
            this.lineXY.color = System.Drawing.Color.White;
            this.lineXY.Location = new System.Drawing.Point(68, 111);
            this.lineXY.Name = "lineXY";
            this.lineXY.Size = new System.Drawing.Size(37, 21);
            this.lineXY.TabIndex = 7;
            // 
            // lineAdd
            // 
            this.lineAdd.color = System.Drawing.Color.White;
            this.lineAdd.Location = new System.Drawing.Point(68, 81);
            this.lineAdd.Name = "lineAdd";
            this.lineAdd.Size = new System.Drawing.Size(37, 21);
            this.lineAdd.TabIndex = 5;
            // 
            // lineCh2
            // 
            this.lineCh2.color = System.Drawing.Color.White;
            this.lineCh2.Location = new System.Drawing.Point(68, 51);
            this.lineCh2.Name = "lineCh2";
            this.lineCh2.Size = new System.Drawing.Size(37, 21);
            this.lineCh2.TabIndex = 3;
            // 
            // lineCh1
            // 
            this.lineCh1.color = System.Drawing.Color.White;
            this.lineCh1.Location = new System.Drawing.Point(68, 21);
            this.lineCh1.Name = "lineCh1";
            this.lineCh1.Size = new System.Drawing.Size(37, 21);
            this.lineCh1.TabIndex = 1;
            // 
            // invertCh2Check
            // 
            this.invertCh2Check.Appearance = System.Windows.Forms.Appearance.Button;
            this.invertCh2Check.Location = new System.Drawing.Point(6, 145);
            this.invertCh2Check.Name = "invertCh2Check";
            this.invertCh2Check.Size = new System.Drawing.Size(99, 23);
            this.invertCh2Check.TabIndex = 8;
            this.invertCh2Check.Text = "CH2 Invert";
            this.invertCh2Check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.invertCh2Check.UseVisualStyleBackColor = true;
            this.invertCh2Check.CheckedChanged += new System.EventHandler(this.InvertCh2Check_CheckedChanged);
            // 
            // modeAddCheck
            // 
            this.modeAddCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeAddCheck.Location = new System.Drawing.Point(6, 79);
            this.modeAddCheck.Name = "modeAddCheck";
            this.modeAddCheck.Size = new System.Drawing.Size(56, 24);
            this.modeAddCheck.TabIndex = 4;
            this.modeAddCheck.Text = "ADD";
            this.modeAddCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.modeAddCheck.UseVisualStyleBackColor = true;
            this.modeAddCheck.CheckedChanged += new System.EventHandler(this.ModeAddCheck_CheckedChanged);
            // 
            // modeXYCheck
            // 
            this.modeXYCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeXYCheck.Location = new System.Drawing.Point(6, 109);
            this.modeXYCheck.Name = "modeXYCheck";
            this.modeXYCheck.Size = new System.Drawing.Size(56, 24);
            this.modeXYCheck.TabIndex = 6;
            this.modeXYCheck.Text = "XY";
            this.modeXYCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.modeXYCheck.UseVisualStyleBackColor = true;
            this.modeXYCheck.CheckedChanged += new System.EventHandler(this.ModeXYCheck_CheckedChanged);
            // 
            // modeCh2Check
            // 
            this.modeCh2Check.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeCh2Check.Location = new System.Drawing.Point(6, 49);
            this.modeCh2Check.Name = "modeCh2Check";
            this.modeCh2Check.Size = new System.Drawing.Size(56, 24);
            this.modeCh2Check.TabIndex = 2;
            this.modeCh2Check.Text = "CH2";
            this.modeCh2Check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.modeCh2Check.UseVisualStyleBackColor = true;
            this.modeCh2Check.CheckedChanged += new System.EventHandler(this.ModeCh2Check_CheckedChanged);
            // 
            // modeCh1Check
            // 
            this.modeCh1Check.Appearance = System.Windows.Forms.Appearance.Button;
            this.modeCh1Check.Checked = true;
            this.modeCh1Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.modeCh1Check.Location = new System.Drawing.Point(6, 19);
            this.modeCh1Check.Name = "modeCh1Check";
            this.modeCh1Check.Size = new System.Drawing.Size(56, 24);
            this.modeCh1Check.TabIndex = 0;
            this.modeCh1Check.Text = "CH1";
            this.modeCh1Check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.modeCh1Check.UseVisualStyleBackColor = true;
            this.modeCh1Check.CheckedChanged += new System.EventHandler(this.ModeCh1Check_CheckedChanged);
            // 
            // Oscilloscope2ChPopUpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 594);
            this.Controls.Add(this.modeGroup);
            this.Controls.Add(this.ch2Group);
            this.Controls.Add(this.triggerGroup);
            this.Controls.Add(this.scope);
            this.Controls.Add(this.timeAxis);
            this.Controls.Add(this.showPanelCheck);
            this.Controls.Add(this.horizontalGroup);
            this.Controls.Add(this.ch1Group);
            this.Controls.Add(this.cursorText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(562, 450);
            this.Name = "Oscilloscope2ChPopUpDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Oscilloscope2ChPopUpDlg";
            this.Deactivate += new System.EventHandler(this.Oscilloscope2ChPopUpDlg_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Oscilloscope2ChPopUpDlg_FormClosed);
            this.Load += new System.EventHandler(this.Oscilloscope2ChPopUpDlg_Load);
            this.triggerGroup.ResumeLayout(false);
            this.triggerGroup.PerformLayout();
            this.levelGroup.ResumeLayout(false);
            this.levelGroup.PerformLayout();
            this.timeScaleGroup.ResumeLayout(false);
            this.timeScaleGroup.PerformLayout();
            this.timePositionGroup.ResumeLayout(false);
            this.horizontalGroup.ResumeLayout(false);
            this.ch1PositionGroup.ResumeLayout(false);
            this.ch1Group.ResumeLayout(false);
            this.ch1ScaleGroup.ResumeLayout(false);
            this.ch1ScaleGroup.PerformLayout();
            this.ch2Group.ResumeLayout(false);
            this.ch2ScaleGroup.ResumeLayout(false);
            this.ch2ScaleGroup.PerformLayout();
            this.ch2PositionGroup.ResumeLayout(false);
            this.modeGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
