using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using CreateCircFile;
using Extention = CreateCircFile.FTCircFileXMLHelper;
using LineStyleEnum = CreateCircFile.DashStyle;
using EnumManualConnector = FluidSIMUserControls.ActuationType;

namespace FluidSIMUserControls
{
    /// <summary>
    /// represents the size of the parts like notchSize or partLength
    /// </summary>
    internal class KeyValueClass
    {
        public string Description { get; set; }
        public int Value { get; set; }

        public KeyValueClass(string des, int val)
        {
            Description = des;
            Value = val;
        }

        
    }


    /// <summary>
    /// Class to create the symbol for e.g. a switch valve in the *.circ - file format.
    /// </summary>
    public class SwitchSymbolCreator
    {
        #region Constants

        /// <summary>
        /// Length of one position, the height of the symbol is calculated using this value.
        /// </summary>
        public const int POSITION_LENGTH = 3;

        /// <summary>
        /// Length of one symbol part
        /// </summary>
        public const int PART_LENGTH = 6;

        /// <summary>
        /// Length of one symbol part as floating point value
        /// </summary>
        public const double UNIT_LENGTH = 6d;
        #endregion

        #region Symbol Parameters

        /// <summary>
        /// number of inputs for the valve
        /// </summary>
        public int Inputs { get; set; }

        /// <summary>
        /// number of outputs for the valve
        /// </summary>
        public int Outputs { get; set; }

        /// <summary>
        /// Numbering of the positions starts with 0 instead of 1
        /// </summary>
        public bool IsReverse { get; set; }

        /// <summary>
        /// Index of the symbol layer with the correct positions to be shown.
        /// </summary>
        public int ActiveIndex { get; set; }

        /// <summary>
        /// Additional outputs for the signals of non-active positions
        /// </summary>
        public bool Signals { get; set; }

        /// <summary>
        /// Flow from inputs to outputs is dependent on the positions
        /// </summary>
        public bool PressureDependent { get; set; }

        /// <summary>
        /// Configuration of the manual connector (buttons)
        /// </summary>
        public EnumManualConnector ManualConnector { get; set; }

        /// <summary>
        /// inputs and outputs that are enabled
        /// </summary>
        public bool[,] EnabledOutputs { get; set; }

        #endregion

        #region Private Fields

        private XmlDocument doc;

        private XmlElement symbolElement;

        private Dictionary<string, XmlElement> symbolLayerDictionary = new Dictionary<string, XmlElement>();

        /// <summary>
        /// Drawing offsets in symbol units used for the notch and manual actuator of each position.
        /// </summary>
        private double panelDistance = 7.5;
        private double notchSize = 3d;
        private double actuatorDistance = 9d;
        private double partLength = 1.5;

        #endregion

        /// <summary>
        /// class for creating the graphical symbol (e.g. for a valve)
        /// </summary>
        public SwitchSymbolCreator()
        {
            // Fixed at 3 inputs by 6 outputs; SetEnableOutput, GetEnableOutput and SetStatusMatrix
            // all rely on this size.
            EnabledOutputs = new bool[3, 6];
            Inputs = 1;
            Outputs = 2;
            IsReverse = false;
            ActiveIndex = 1;
            Signals = false;
            PressureDependent = false;
            ManualConnector = EnumManualConnector.None;



        }

        /// <summary>
        /// Creates the XML document which describes the ciruit symbol
        /// </summary>
        public void CreateSwitchSymbol()
        {
            // Must run first: it resets the layer dictionary and symbolElement, otherwise layers
            // from an earlier call would be reused.
            initDocument();
            //Create Default Section
            createDocumentStructure();

            // The "Positions" layer exists only for pressure-dependent symbols.
            if (PressureDependent)
                createPositionNumbers();


            // Position layers are created before outputs, inputs and frame; layer order follows
            // this call order.
            createSwitchPos();

            createSwitchOutputs();

            createSwitchInputs();

            createSwitchFrame();
        }

        /// <summary>
        /// Creates a new empty document
        /// </summary>
        private void initDocument()
        {
            doc = new XmlDocument();
            symbolLayerDictionary.Clear();
            // While symbolElement is null, AddSymbolLayer fails and every layer method returns
            // without drawing.
            symbolElement = null;
        }

        /// <summary>
        /// Creates the symbol and saves it to a file
        /// </summary>
        /// <param name="filename">path of the file</param>
        /// <returns>true, if the file was saved</returns>
        public bool SaveFile(string filename)
        {
            // The document is always rebuilt from the current properties before saving.
            CreateSwitchSymbol();

            if (doc == null)
                return false;

            try
            {
                doc.Save(filename);
            }
            catch (Exception)
            {
                // Any save error is reported as false instead of being thrown.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the declaration, the root element and the sections of the document
        /// </summary>
        /// <returns>true, if the creation was successful</returns>
        private bool createDocumentStructure()
        {
            Extention.AddXMLDeclaration(doc);

            XmlElement rootElement;
            Extention.AddRootElement(doc, "SwitchConfigurator", "0.1b", true, out rootElement);

            XmlElement propertiesSection;
            Extention.AddDefaultPropertiesSection(rootElement, out propertiesSection);

            XmlElement graphicsSection;
            Extention.AddSymbolGraphicsSection(rootElement, out graphicsSection);

            string symbolId;
            // The symbol is created with size 450 by 450.
            Extention.AddSymbol(graphicsSection, 450, 450, out symbolId, out symbolElement);

            return true;
        }

        /// <summary>
        /// Creates the symbol layer for the frame
        /// </summary>
        private void createSwitchFrame()
        {
            // Create a symbol layer for the frame
            XmlElement elFrame;
            if (!AddSymbolLayer("Frame", out elFrame)) return;

            // Zusätzliche Notch Breite, falls das Symbol verschiebbar ist
            double currentNotchSize = (ManualConnector != EnumManualConnector.None) && (PressureDependent == false) && Signals ? 6 / Outputs * UNIT_LENGTH : 0;  // Breite den manuellen Anschlusses für Symbole mit ausgegebenen Signalen;
            // Side panel width grows with the outputs: 4 outputs give 4 * 0.125 * 6 = 3 units.
            double panelWidth = (ManualConnector != EnumManualConnector.None) && (PressureDependent == true) ? Outputs * 0.125 * UNIT_LENGTH : 0;                          // Länge des Paneels falls Manuell an der Seite!!!

            // Berechnung der Frame Breite
            double frameWidth = ((Outputs * (Inputs + (PressureDependent ? 1 : 0)) + 1) * 2 * UNIT_LENGTH) +
                (Inputs - 1) * 2 * UNIT_LENGTH + currentNotchSize + panelWidth;

            // Rahmenhöhte beträgt immer zwei Einheiten
            double frameHeight = POSITION_LENGTH * 2 * UNIT_LENGTH;

            XmlElement rectElement;
            Extention.AddRect(elFrame, 0, 0, frameWidth, frameHeight, 0, LineStyleEnum.DashDot, Color.Black, Color.Black, out rectElement);

            // Referenzpunkt in die Linke obere Ecke der Frames setzen um die Input Anschlüsse ordentlich zu positionieren
            double refX = -6 * (Outputs + 1) - currentNotchSize - panelWidth;
            double refY = -6;

            Extention.SetReferencePoint(elFrame, refX, refY);
        }

        /// <summary>
        /// Creates the symbol layer for the inputs
        /// </summary>
        private void createSwitchInputs()
        {
            XmlElement elInput;
            if (!AddSymbolLayer("Inputs", out elInput)) return;

            // Create all inputs
            for (int i = 0; i < Inputs; i++)
            {
                // Each input is spaced by one block of outputs plus one gap: with 2 outputs,
                // inputs sit at x 0, 36, 72.
                double x = i * (Outputs * 2 * UNIT_LENGTH) + i * 2 * UNIT_LENGTH;

                // Input Line
                XmlElement lineElement;
                Extention.AddLine(elInput, x, 0, x, 18, 0, LineStyleEnum.Solid, Color.Black, out lineElement);

                // Connector for Input
                Extention.AddConnector(elInput, x, 0, 5, "electric", null, "right", "center", "IN" + (i + 1), out lineElement, out lineElement);
            }

            // Set the Reference Point
            if (PressureDependent == true)
            {
                // Pressure-dependent symbols have an extra position column ahead of the inputs, so
                // inputs shift right by one output block.
                double refX = Outputs * 2 * UNIT_LENGTH;
                double refY = -18;
                Extention.SetReferencePoint(elInput, refX, refY);
            }
            else
            {
                double refX = 0;
                double refY = -18;
                Extention.SetReferencePoint(elInput, refX, refY);
            }
        }

        /// <summary>
        /// Creates the layer with the numbered position lines
        /// </summary>
        private void createPositionNumbers()
        {
            XmlElement elPositions;
            if (!AddSymbolLayer("Positions", out elPositions)) return;

            // IsReverse makes the printed position numbers start at 0 instead of 1.
            int positionNumber = IsReverse ? 0 : 1;

            for (int pos = 0; pos < Outputs; pos++)
            {
                // Spreads the line ends symmetrically around the start point: 3 outputs give
                // offsets -12, 0, 12.
                double x = (Outputs - 1) * -6 + pos * 2 * 6;

                double x1 = Outputs * 2 * UNIT_LENGTH;
                double x2 = x1 + x;

                XmlElement element;
                Extention.AddLine(elPositions, x1, 0, x2, 18, 0, LineStyleEnum.Dot, Color.Black, out element);

                // Number of the position below the line
                Extention.AddText(elPositions, (positionNumber++).ToString(), x2, 21, "Arial", 6, "center", "top", "", Color.Black, out element);
            }

            Extention.SetReferencePoint(elPositions, Outputs * -2 * UNIT_LENGTH, 0);
        }

        /// <summary>
        /// Creates the layer for the Valve positions
        /// </summary>
        private void createSwitchPos()
        {
            // smallest end of the position lines over all positions
            double minPositionX = double.MaxValue;
            double lineHeight = 18;
            double valveline_y1 = lineHeight * 2 / 3;

            // building on valve for each position
            for (int pos = 0; pos < Outputs; pos++)
            {
                // adjusting the x-coordinate
                double x = ((Outputs - 1) * 6) * -1 + pos * (2 * 6);

                // layer name
                string layerName = "Pos" + (pos + 1);
                XmlElement elCurrent;

                // If one layer cannot be created, the remaining positions are skipped as well.
                if (!AddSymbolLayer(layerName, out elCurrent)) return;

                // x1,x2 the currently used coordinates 
                // (x2 increases with each run)
                double x1 = 0;
                double x2 = 0;
                double minEndX = double.MaxValue;
                double minStartX = double.MaxValue;
                XmlElement lineElement;

                // Create Position lines for this position
                int internalPos = 0;
                // Pressure-dependent symbols draw one extra line, for internalPos 0, before the
                // input lines.
                while (PressureDependent ? internalPos <= Inputs : internalPos < Inputs)
                {
                    double collectData = 0;
                    if (PressureDependent)
                    {
                        if (internalPos >= 1)
                        {
                            // The extra leading line shifts the per-input gap by one, so gaps are
                            // counted from internalPos 1.
                            collectData = (internalPos - 1) * 2 * UNIT_LENGTH;
                        }
                    }
                    else
                    {
                        if (internalPos >= 1)
                        {
                            collectData = internalPos * 2 * UNIT_LENGTH;
                        }
                    }

                    x1 = internalPos * ((Outputs * 2 * UNIT_LENGTH)) + collectData;
                    x2 = x1 + x;

                    Extention.AddLine(elCurrent, x1, 0, x2, lineHeight, 0,
                        LineStyleEnum.Solid, Color.Black, out lineElement);

                    if (minEndX > x2)
                        minEndX = x2;

                    // The leading pressure line is left out so the notch sits relative to the
                    // first real input line.
                    if (minStartX > x1 && (!PressureDependent || internalPos != 0))
                        minStartX = x1;

                    if (minPositionX > minEndX)
                        minPositionX = minEndX;

                    internalPos++;
                }

                // Create Valve Line
                // Valveline - middle of position lines
                double valveline_x = minEndX * 2 / 3;
                double markerLeftNotch = 0;
                double markerEndLine = 0;

                // A notch breaks the valve line only when signals are shown together with a
                // pressure side or a manual actuator.
                if (Signals && (PressureDependent || ManualConnector != EnumManualConnector.None))
                {
                    markerLeftNotch = valveline_x + minStartX - panelDistance - notchSize;

                    markerEndLine = valveline_x + minStartX - panelDistance;

                    // draw Dotted Line When PressureDependent
                    if (PressureDependent)
                        Extention.AddLine(elCurrent, valveline_x, valveline_y1, markerLeftNotch,
                            valveline_y1, 0, LineStyleEnum.Dot, Color.Black, out lineElement);

                    // Dotted Line of the Switch Symbol
                    Extention.AddLine(elCurrent, markerEndLine, valveline_y1, valveline_x + x1,
                        valveline_y1, 0, LineStyleEnum.Dot, Color.Black, out lineElement);

                    // draw notch in Value Line
                    Extention.AddLine(elCurrent, markerLeftNotch, valveline_y1,
                        markerLeftNotch + 0.5 * notchSize,
                        valveline_y1 + 3, 0, LineStyleEnum.Solid, Color.Black, out lineElement);

                    Extention.AddLine(elCurrent, markerLeftNotch + 0.5 * notchSize,
                        valveline_y1 + 3, markerEndLine,
                        valveline_y1, 0, LineStyleEnum.Solid, Color.Black, out lineElement);
                }
                else
                {
                    Extention.AddLine(elCurrent, valveline_x, valveline_y1, valveline_x + x1,
                        valveline_y1, 0, LineStyleEnum.Dot, Color.Black, out lineElement);
                }



                // Manual Actuator
                LineStyleEnum linestyle = LineStyleEnum.Solid;
                Color lineColor = Color.Black;

                double notchX;
                double notchEndX;
                if (PressureDependent)
                {
                    // For pressure-dependent symbols each position puts its actuator at a
                    // different x: a position further right sits further right.
                    notchX = minPositionX - (6 - pos) * 0.25 * UNIT_LENGTH;
                    notchEndX = valveline_x;
                }
                else if (Signals)
                {
                    notchX = markerLeftNotch - actuatorDistance;
                    notchEndX = markerLeftNotch;
                }
                else
                {
                    notchX = valveline_x - actuatorDistance;
                    notchEndX = valveline_x;
                }

                // Connection from the actuator to the valve line
                if (ManualConnector != EnumManualConnector.None)
                    Extention.AddLine(elCurrent, notchX, valveline_y1, notchEndX, valveline_y1, 0, LineStyleEnum.Dot, lineColor, out lineElement);

                switch (ManualConnector)
                {
                    case EnumManualConnector.Manual:
                        Extention.AddLine(elCurrent, notchX,
                            valveline_y1 - 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        break;

                    case EnumManualConnector.Push:
                        Extention.AddLine(elCurrent, notchX,
                            valveline_y1 - 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX + partLength,
                            valveline_y1 - 3, notchX, valveline_y1 - 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX + partLength,
                            valveline_y1 + 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        break;

                    case EnumManualConnector.Pull:
                        Extention.AddLine(elCurrent, notchX,
                            valveline_y1 - 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX - partLength,
                            valveline_y1 - 3, notchX, valveline_y1 - 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX - partLength,
                            valveline_y1 + 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        break;

                    case EnumManualConnector.Twist:
                        Extention.AddLine(elCurrent, notchX,
                            valveline_y1 - 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX + partLength,
                            valveline_y1 - 3, notchX, valveline_y1 - 3, 0, linestyle, lineColor, out lineElement);

                        Extention.AddLine(elCurrent, notchX - partLength,
                            valveline_y1 + 3, notchX, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        break;

                    case EnumManualConnector.Pedal:
                        Extention.AddLine(elCurrent, notchX + partLength,
                            valveline_y1 - 3, notchX - partLength, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        Extention.AddLine(elCurrent, notchX - (2 * partLength),
                            valveline_y1 + 1.5, notchX - partLength, valveline_y1 + 3, 0, linestyle, lineColor, out lineElement);
                        break;
                }



                // ActiveIndex is 1-based; every other position layer is marked as not plain, only
                // the active one keeps the default.
                if (pos + 1 != ActiveIndex)
                {
                    Extention.SetIsPlainLayer(elCurrent, false);

                }
            }
        }

        /// <summary>
        /// Creates the symbol layer for the outputs, which will be used depending on the current switch position
        /// </summary>
        private void createSwitchOutputs()
        {
            // Create output layer
            XmlElement elOutput;
            if (!AddSymbolLayer("Outputs", out elOutput)) return;

            // Create all outputs
            for (int inNum = 0; inNum < Inputs; inNum++)
            {
                for (int outNum = 0; outNum < Outputs; outNum++)
                {
                    // X coordiante for input and output
                    double coord = inNum * Outputs * 2 * UNIT_LENGTH + outNum * 2 * UNIT_LENGTH + inNum * 2 * UNIT_LENGTH;

                    XmlElement lineElement;

                    // enabled outputs get the long wire and a connector, all others a short wire
                    #region discrete switching output
                    if (EnabledOutputs[inNum, outNum])
                    {
                        Extention.AddLine(elOutput, coord, 1.5, coord, 24, 0, LineStyleEnum.Solid, Color.Black, out lineElement);

                        // The ID joins the digits without a separator, so input 1 output 2 gives
                        // "OUT12".
                        string connID = "OUT" + (inNum + 1) + (outNum + 1);
                        Extention.AddConnector(elOutput, coord, 24, 5, "electric",
                            null, "center", "bottom", connID, out lineElement, out lineElement);
                    }
                    #endregion discrete switching output
                    else
                    {
                        // Disabled combinations get a short stub without a connector.
                        Extention.AddLine(elOutput, coord, 1.5, coord, 9, 0, LineStyleEnum.Solid, Color.Black, out lineElement);
                    }
                }
            }

            if (PressureDependent)
                Extention.SetReferencePoint(elOutput, (Outputs + 1) * 6, 18);
            else
                Extention.SetReferencePoint(elOutput, ((Outputs - 1) * -6), 18);
        }

        /// <summary>
        /// Creates a new symbol layer if it does not already exist and stores it in the dictionary
        /// </summary>
        /// <param name="name">name of the symbol layer</param>
        /// <param name="newElement">new created symbol layer</param>
        /// <returns>true, if successful</returns>
        private bool AddSymbolLayer(string name, out XmlElement newElement)
        {
            newElement = null;
            if (symbolElement == null)
                return false;

            // A second request for the same name returns the existing layer instead of adding a
            // duplicate.
            if (symbolLayerDictionary.ContainsKey(name))
            {
                newElement = symbolLayerDictionary[name];
            }
            else
            {
                if (!Extention.AddSymbolLayer(symbolElement, name, out newElement))
                    return false;

                symbolLayerDictionary.Add(name, newElement);
            }

            return true;
        }


        /// <summary>
        /// Set whether a input output combination is enabled
        /// </summary>
        /// <param name="input">Input to set (must be in range(1..3))</param>
        /// <param name="output">Output to set (must be in range (1..6))</param>
        /// <param name="isEnabled">if true the input output combination is enabled</param>
        public bool SetEnableOutput(int input, int output, bool isEnabled)
        {
            // If parameters are not within range return false
            if (input < 1 || input > 3 || output < 1 || output > 6)
            {
                return false;
            }

            // Set property
            EnabledOutputs[input - 1, output - 1] = isEnabled;

            return true;
        }

        /// <summary>
        /// Returns whether a input output combination is enabled
        /// </summary>
        /// <param name="input">Input to set (must be in range(1..3))</param>
        /// <param name="output">Output to set (must be in range (1..6))</param>
        /// <returns>true if config.</returns>
        public bool GetEnableOutput(int input, int output)
        {

            if (input < 1 || input > 3)
                throw new ArgumentOutOfRangeException("input", input, "The value must be between 1 and " + 3);
            if (output < 1 || output > 6)
                throw new ArgumentOutOfRangeException("output", output, "The value must be between 1 and " + 6);

            return EnabledOutputs[input - 1, output - 1];
        }

        /// <summary>
        /// Sets all input output combinations
        /// </summary>
        /// <param name="statusArr">a bool[n,m] array with the status</param>
        public bool SetStatusMatrix(bool[,] statusArr)
        {
            // Check if the 2-diemnsional array is not null and if it is written correctely
            if (statusArr == null || statusArr.Rank != 2 || (statusArr.GetUpperBound(0) + 1 != 3) ||
                (statusArr.GetUpperBound(1) + 1 != 6))
                return false;

            // The caller's array is stored, not copied, so later changes to it affect the symbol.
            EnabledOutputs = statusArr;
            return true;
        }

        /// <summary>
        /// Returns the current symbol description with the specialty informations that can be used 
        /// to display general information of the complete symbol in svice manual
        /// </summary>
        /// <returns>String with the summarized description</returns>
        public string GetSummarizedSymbolDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("(");

            sb.Append("pos=" + ActiveIndex + ", ");
            sb.Append("n_in=" + Inputs + ", ");
            sb.Append("n_out=" + Outputs);


            for (int i = 0; i < Inputs; i++)
            {
                for (int j = 0; j < Outputs; j++)
                {
                    if (EnabledOutputs[i, j])
                    {
                        // Only enabled combinations are listed, e.g. ", open12=true" for input 1
                        // to output 2.
                        sb.Append(", open" + (i + 1) + (j + 1) + "=true");
                    }
                }
            }


            sb.Append(")");

            return sb.ToString();


        }

        /// <summary>
        /// Returns the current symbol section in the *.circ format
        /// </summary>
        /// <returns>string containing the current symbol section</returns>
        public string GetCurrentSymbolDescription()
        {
            // The document is rebuilt before the section is read, so it reflects the current
            // properties.
            CreateSwitchSymbol();

            XmlNode n = doc.SelectSingleNode("//section[@type='symbol-graphics']");

            return n.OuterXml;
        }
    }
}
