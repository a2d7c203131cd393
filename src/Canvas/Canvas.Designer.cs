using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Canvas
{
    public partial class Canvas : UserControl
    {
        #region Methoden + Functions
        /// <summary>
        /// Bestimmt Taste Pressed
        /// </summary>
        /// <param name="nVirtKey">Keys</param>
        /// <returns></returns>
        /// <remarks> for example: if((GetKeyState((int)Keys.CapsLock) & 0x0001) != 0)</remarks>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetKeyState")]
        public static extern ushort GetKeyState(short nVirtKey);


        /// <summary>
        ///  Prüft ob übergebene Taste gedrückt ist
        /// </summary>
        /// <param name="key"></param> 
        /// <returns></returns>
        public static bool IsKeyPressed(Keys key)
        {
            short keyState = (short)GetKeyState((short)key);
            return ((keyState & 0x80) == 0x80);
        }


        // Zahlenformat für die Achsenbeschriftung
        public static System.Globalization.NumberFormatInfo EnglishNumberFormat =
         new System.Globalization.CultureInfo("en-US", false).NumberFormat;
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;

        private DrawingPanel drawingPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.drawingPanel = new DrawingPanel();
            this.SuspendLayout();
            // 
            // drawingPanel
            // 
            this.drawingPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.drawingPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.drawingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawingPanel.Location = new System.Drawing.Point(98, 3);
            this.drawingPanel.Name = "drawingPanel";
            this.drawingPanel.Size = new System.Drawing.Size(257, 213);
            this.drawingPanel.TabIndex = 1;
            this.drawingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.drawingPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Panel_PreviewKeyDown);
            this.drawingPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseMove);
            this.drawingPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            this.drawingPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseUp);
            // 
            // Canvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drawingPanel);
            this.Name = ControlName;
            this.Size = new System.Drawing.Size(358, 239);
            this.Load += new System.EventHandler(this.Canvas_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Canvas_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Canvas_MouseClick);
            this.Resize += new System.EventHandler(this.Canvas_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events & Handlers
        #region Struktur z.B. für Speicherung
        /// <summary>
        /// Schrittweite einer Achse als Realwert und in Pixel
        /// </summary>
        public class StepSize
        {
            #region Felder
            #region Berechnung
            /// <summary>
            /// Schrittweite in Pixel
            /// </summary>
            public Double DisplayStep = 0.0;


            /// <summary>
            /// Schrittweite als Realwert
            /// </summary>
            public Double RealStep = 0.0; 
            #endregion

            #endregion

            #region Konstruktoren
            public StepSize(double _realStepSize, double _displayStepSize)
            {
                RealStep = _realStepSize;
                DisplayStep = _displayStepSize;
            }


            public StepSize(){}
            #endregion

            /// <summary>
            /// Returns a String representing this instance.
            /// </summary>
            public override String ToString()
            {
                // Return data in string form
                return "Real:" + RealStep.ToString() + " Display:" + DisplayStep.ToString();
            }
        }

        /// <summary>
        /// Ein Punkt mit double-Koordinaten
        /// </summary>
        public class PointD
        {
            #region Felder
            #region Berechnung
            public double X = 0.0;
            public double Y = 0.0;
            #endregion

            #endregion

            #region Konstruktoren
            public PointD(double x, double y)
            {
                X = x;
                Y = y;
            }
            #endregion

            /// <summary>
            /// Gets the string representation of this instance
            /// </summary>
            public override String ToString()
            {
                return X.ToString() + ", " + Y.ToString();
            }
        }

        /// <summary>
        /// Ein Wert im Real- und DisplayFormat
        /// </summary>
        public class RealDisplayValue
        {
            #region Felder
            #region Berechnung
            /// <summary>
            /// Der Realwert
            /// </summary>
            public double Real = 0.0;


            /// <summary>
            /// Der Pixelwert
            /// </summary>
            public double Display = 0.0;
            #endregion

            #endregion

            #region Konstruktoren
            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="RealDisplayValue"/> Klasse 
            /// </summary>
            /// <param name="_real"></param>
            /// <param name="_display"></param>
            public RealDisplayValue(double _real, double _display)
            {
                Real = _real;
                Display = _display;
            }
            #endregion

            /// <summary>
            /// Gets the string representation of this instance
            /// </summary>
            public override String ToString()
            {
                return "Real: " + Real.ToString() + " | Display: " + Display.ToString();
            }
        }
        #endregion

        #region Struktur sortiert
        /// <summary>
        /// Sortiert BearPoints nach X aufsteigend
        /// </summary>
        public class BearPointComparerX : System.Collections.Generic.IComparer<BearPoint>
        {
            /// <summary>
            /// Vergleichsmethode
            /// </summary>
            /// <param name="a">BearPoint</param>
            /// <param name="b">BearPoint</param>
            /// <returns></returns>
            public int Compare(BearPoint a, BearPoint b)
            {
                if (a == null) return -1;
                if (b == null) return 1;
                if (a.X > b.X) return 1;
                if (a.X < b.X) return -1;
                return 0;
            }
        }


        /// <summary>
        /// Sortiert Werte nach Realwert aufsteigend
        /// </summary>
        public class RealValueComparer : System.Collections.Generic.IComparer<RealDisplayValue>
        {
            /// <summary>
            /// Vergleichsmethode
            /// </summary>
            /// <param name="a">RealDisplayValue</param>
            /// <param name="b">RealDisplayValue</param>
            /// <returns></returns>
            public int Compare(RealDisplayValue a, RealDisplayValue b)
            {
                if (a == null) return -1;
                if (b == null) return 1;
                if (a.Real > b.Real) return 1;
                if (a.Real < b.Real) return -1;
                return 0;
            }
        }


        /// <summary>
        /// Sortiert Werte nach Pixelwert aufsteigend
        /// </summary>
        public class DisplayValueComparer : System.Collections.Generic.IComparer<RealDisplayValue>
        {
            /// <summary>
            /// Vergleichsmethode
            /// </summary>
            /// <param name="a">RealDisplayValue</param>
            /// <param name="b">RealDisplayValue</param>
            /// <returns></returns>
            public int Compare(RealDisplayValue a, RealDisplayValue b)
            {
                if (a == null) return -1;
                if (b == null) return 1;
                if (a.Display > b.Display) return 1;
                if (a.Display < b.Display) return -1;
                return 0;
            }
        }


        /// <summary>
        /// Sortiert Punkte nach X aufsteigend
        /// </summary>
        public class PointComparerX : System.Collections.Generic.IComparer<PointF>
        {
            /// <summary>
            /// Vergleichsmethode
            /// </summary>
            /// <param name="a">PointF</param>
            /// <param name="b">PointF</param>
            /// <returns></returns>
            public int Compare(PointF a, PointF b)
            {
                if (a.X > b.X) return 1;
                if (a.X < b.X) return -1;
                return 0;
            }
        }

        /// <summary>
        /// Sortiert Punkte nach Y aufsteigend
        /// </summary>
        public class PointComparerY : System.Collections.Generic.IComparer<PointF>
        {
            /// <summary>
            /// Vergleichsmethode
            /// </summary>
            /// <param name="a">PointF</param>
            /// <param name="b">PointF</param>
            /// <returns></returns>
            public int Compare(PointF a, PointF b)
            {
                if (a.Y > b.Y) return 1;
                if (a.Y < b.Y) return -1;
                return 0;
            }
        }
        #endregion

        #region Ereignisbehandlung
        /// <summary>
        /// Parameter für abonnierte Methoden bei BearPoint-Ereignissen
        /// </summary>
        public class BearPointEventArgs : EventArgs
        {
            /// <summary>
            /// Der betroffene BearPoint
            /// </summary>
            public BearPoint CurrentBearPoint;


            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="BearPointEventArgs"/> Klasse 
            /// </summary>
            /// <param name="_BearPoint">Der betroffene BearPoint</param>
            public BearPointEventArgs(BearPoint _BearPoint)
            {
                CurrentBearPoint = _BearPoint;
            }
        }

        /// <summary>
        /// Parameter für abonnierte Methoden, wenn ein Rechteck zum Zoomen aufgezogen wurde
        /// </summary>
        public class ZoomRectangleEventArgs : EventArgs
        {
            /// <summary>
            /// Das vom User aufgezogene Rechteck 
            /// </summary>
            public Rectangle RectangleUserDrawed = System.Drawing.Rectangle.Empty;


            /// <summary>
            /// Neuer minimaler Realwert der X-Achse
            /// </summary>
            public double NewSectionXMin;


            /// <summary>
            /// Neuer maximaler Realwert der X-Achse
            /// </summary>
            public double NewSectionXMax;


            /// <summary>
            /// Neuer minimaler Realwert der Y-Achse
            /// </summary>
            public double NewSectionYMin;


            /// <summary>
            /// Neuer maximaler Realwert der Y-Achse
            /// </summary>
            public double NewSectionYMax;


            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="ZoomRectangleEventArgs"/> Klasse 
            /// </summary>
            /// <param name="_RectangleUserDrawed">Das vom User aufgezogene Rechteck (Rectangle)</param>
            /// <param name="_NewSection_X_Min">Minimaler neu gesetzter Realwert auf X-Achse</param>
            /// <param name="_NewSection_X_Max">Maximaler neu gesetzter Realwert auf X-Achse</param>
            /// <param name="_NewSection_Y_Min">Minimaler neu gesetzter Realwert auf Y-Achse</param>
            /// <param name="_NewSection_Y_Max">Maximaler neu gesetzter Realwert auf Y-Achse</param>
            public ZoomRectangleEventArgs(Rectangle _RectangleUserDrawed, double _NewSection_X_Min, double _NewSection_X_Max, double _NewSection_Y_Min, double _NewSection_Y_Max)
            {
                RectangleUserDrawed = _RectangleUserDrawed;
                NewSectionXMin = _NewSection_X_Min;
                NewSectionXMax = _NewSection_X_Max;
                NewSectionYMin = _NewSection_Y_Min;
                NewSectionYMax = _NewSection_Y_Max;
            }
        }


        /// <summary>
        /// Parameter für abonnierte Methoden die bei MouseDown ausgeführt werden
        /// </summary>
        public class CanvasMouseClickEventArgs : EventArgs
        {
            /// <summary>
            /// Der getroffene BearPoint 
            /// </summary>
            public BearPoint SelectedBearPoint;


            /// <summary>
            /// Der XWert an dem die Maus gedrückt wird
            /// </summary>
            public double PosXReal;


            /// <summary>
            /// Der YWert an dem die Maus gedrückt wird
            /// </summary>
            public double PosYReal;


            /// <summary>
            /// Der Pixel (Display) Wert auf der X-Achse
            /// </summary>
            public int PosXDisplay;


            /// <summary>
            /// Der Pixel (Display) Wert auf der Y-Achse
            /// </summary>
            public int PosYDisplay;


            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="CanvasMouseClickEventArgs"/> Klasse 
            /// </summary>
            /// <param name="_SelectedBearPoint">Der getroffene BearPoint</param>
            /// <param name="_PosXreal">Der XWert an dem die Maus gedrückt</param>
            /// <param name="_PosYreal">Der YWert an dem die Maus gedrückt</param>
            /// <param name="_PosXdisp">X-Pixel (Display)-Position</param>
            /// <param name="_PosYdisp">Y-Pixel (Display)-Position</param>
            public CanvasMouseClickEventArgs(BearPoint _SelectedBearPoint, double _PosXreal, double _PosYreal, int _PosXdisp, int _PosYdisp)
            {
                SelectedBearPoint = _SelectedBearPoint;
                PosXReal = _PosXreal;
                PosYReal = _PosYreal;
                PosXDisplay = _PosXdisp;
                PosYDisplay = _PosYdisp;
            }
        }


        /// <summary>
        /// Parameter für abonnierte Methoden die bei MouseMove ausgeführt werden
        /// </summary>
        public class CanvasMouseMoveEventArgs : EventArgs
        {
            /// <summary>
            /// Welche Taste Pressed
            /// </summary>
            public System.Windows.Forms.MouseButtons PressedButtons;


            /// <summary>
            /// Der BearPoint
            /// </summary>
            public BearPoint MovedBearPoint;


            /// <summary>
            /// Der XWert
            /// </summary>
            public double PosXReal;


            /// <summary>
            /// Der YWert
            /// </summary>
            public double PosYReal;


            /// <summary>
            /// Der Pixel (Display) Wert auf der X-Achse
            /// </summary>
            public int PosXDisplay;


            /// <summary>
            /// Der Pixel (Display) Wert auf der Y-Achse
            /// </summary>
            public int PosYDisplay;


            /// <summary>
            ///  Initialisiert eine neue Instanz der <see cref="CanvasMouseMoveEventArgs"/> Klasse 
            /// </summary>
            /// <param name="_PosXreal">Der XWert</param>
            /// <param name="_PosYreal">Der YWert</param>
            /// <param name="_PosXdisp">Der Pixel (Display) Wert auf der X-Achse</param>
            /// <param name="_PosYdisp">Der Pixel (Display) Wert auf der Y-Achse</param>
            /// <param name="_pressedButtons">Welche Taste Pressed</param>
            public CanvasMouseMoveEventArgs(double _PosXreal, double _PosYreal, int _PosXdisp, int _PosYdisp, MouseButtons _pressedButtons)
            {
                PosXReal = _PosXreal;
                PosYReal = _PosYreal;
                PosXDisplay = _PosXdisp;
                PosYDisplay = _PosYdisp;
                PressedButtons = _pressedButtons;
            }


            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="CanvasMouseMoveEventArgs"/> Klasse 
            /// </summary>
            /// <param name="_PosXreal">Der XWert</param>
            /// <param name="_PosYreal">Der YWert</param>
            /// <param name="_PosXdisp">Der Pixel (Display) Wert auf der X-Achse</param>
            /// <param name="_PosYdisp">Der Pixel (Display) Wert auf der Y-Achse</param>
            /// <param name="_pressedButtons">Welche Taste Pressed</param>
            /// <param name="__movedBearpoint">Der bewegte BearPoint</param>
            public CanvasMouseMoveEventArgs(double _PosXreal, double _PosYreal, int _PosXdisp, int _PosYdisp, MouseButtons _pressedButtons, BearPoint __movedBearpoint)
            {
                PosXReal = _PosXreal;
                PosYReal = _PosYreal;
                PosXDisplay = _PosXdisp;
                PosYDisplay = _PosYdisp;
                PressedButtons = _pressedButtons;
                MovedBearPoint = __movedBearpoint;
            }
        }


        /// <summary>
        /// Delegat zum Holen des Y-Wertes zu einem X-Wert vom Container (pull method)
        /// </summary>
        /// <param name="x">XWert</param> 
        /// <param name="isValid">true, wenn der Y-Wert gültig ist</param>
        /// <returns></returns>
        public delegate double delegate_GetYval(double x, out bool isValid); 


        /// <summary>
        /// Delegat zum Aktualisieren der BearPoints vor dem Zeichnen
        /// </summary>
        public delegate void delegate_RefreshBearPoints();
        #endregion
        #endregion
    }
}
