/*
 * Holds one diagram object as a flat record and turns it into a single text line. ObjectSkeleton
 * carries the fields of every object kind at once. ToString first writes a common header with
 * type, id, position, size, parent, child flag and tolerance. It then writes an optional list of
 * child ids and the fields that belong to the object's type, and ends the line with CRLF. Child
 * ids and text are written as hexadecimal byte strings, and ErrorMessages supplies two
 * range-prompt format strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalriVia;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// Set type first: fields outside ToString's branch for the current type are kept but never
    /// reach the output.
    /// </summary>
    internal class ObjectSkeleton
    {
        internal int id;
        internal ObjectType type;
        internal long attributes;
        internal double x;
        internal double y;
        internal double width;
        internal double height;
        /// <summary>
        /// Id of the enclosing object, written after the " super" label in the header.
        /// </summary>
        internal int super;
        /// <summary>
        /// Each id is written as four bytes, matching the "objSize 4" label written before the
        /// list.
        /// </summary>
        internal List<int> subs = new List<int>();
        internal long boundingBoxTolerance;
        /// <summary>
        /// The ids in subs are written only when this is true, so filling the list alone leaves
        /// them out of the output.
        /// </summary>
        internal bool hasSubs = false;

        /// <summary>
        /// Diagram-column settings, written only for DsdDiagramColumn records.
        /// </summary>
        internal int numberOfStates = 0;
        internal int baseState = 0;
        internal int startStepPos = 0;
        internal int startNo = 0;
        internal int numOfNumbers = 0;
        internal int numberingStepWidth = 0;
        internal int stepNo = 0;
        internal int stateNo = 0;
        /// <summary>
        /// Sizes written only for the Dsd record itself.
        /// </summary>
        internal double descriptionWidth = 0;
        internal double stepWidth = 0;
        internal double rowHeight = 0;

        internal int numberOfDescriptionColumns = 0;
        internal int maxSteps = 0;
        internal List<double> pointList = new List<double>();
        internal int descriptionPointNo;
        internal double descriptionRelPos;
        internal bool showDescriptionP;
        internal bool showAdditonalDescriptionP;
        internal int arrowAtStartPointNo;
        internal double arrowAtStartRelPos;
        internal int arrowAtEndPointNo;
        internal double arrowAtEndRelPos;
        internal bool arrowAtStartP;
        internal bool arrowAtEndP;
        internal long lineColor = 0;
        internal double xCenterRel;
        internal double yCenterRel;
        internal ObjectType signalType;
        internal double xConn;
        internal double yConn;
        /// <summary>
        /// Shared by two record kinds: written as diagramGridColor for Dsd and as color for Signal.
        /// </summary>
        internal long color;

        /// <summary>
        /// Text-box settings; with the defaults, an unset text box still writes a length of 1 and
        /// only the terminator.
        /// </summary>
        internal long fontAttributes = 0;
        internal int fontSize = 4;
        internal int pos = 0;
        internal long textColor = 0;
        internal bool loop = false;
        internal string text = "";
        /// <summary>
        /// Both start at -1 and are not part of any record ToString writes.
        /// </summary>
        internal int connection1 = -1;
        internal int connection2 = -1;

        /// <summary>
        /// Line-connection settings, written only for LineConnection records.
        /// </summary>
        internal int connLine;
        internal int connectionPointNo;
        internal bool isLine;
        internal int connectionType;
        internal double connectionRelPos;
        internal double x1 = 0;
        internal double x2 = 0;
        internal double x3 = 0;
        internal double y1 = 0;
        internal double y2 = 0;
        internal double y3 = 0;
        internal double h = 0;
        internal double w = 0;
        internal bool connectedWithStartPointP = false;

        /// <summary>
        /// Kept across calls and emptied at the start of each ToString call, so every call
        /// writes only the current record.
        /// </summary>
        private StringBuilder builder = new StringBuilder();

        /// <summary>
        /// Encodes every child id as its four BitConverter bytes in machine byte order, two
        /// uppercase hex digits per byte. On a little-endian machine, subs {1, 258} gives 01000000
        /// followed by 02010000. An empty list gives an empty string.
        /// </summary>
        private string key()
        {
            string code = "";
            foreach (int n in subs)
            {
                byte[] ba = BitConverter.GetBytes((int)n);
                foreach (byte b in ba)
                    code += b.ToString("X2");
            }
            return code;
        }
        /// <summary>
        /// Encodes each character as its two UTF-16 bytes in machine byte order, then appends 00.
        /// On a little-endian machine "A" gives 4100 and then 00, so 410000.
        /// </summary>
        private string textToHex()
        {
            string code = "";
            for (int i = 0; i < text.Length; i++)
            {
                byte[] ba = BitConverter.GetBytes((char)text[i]);
                foreach (byte b in ba)
                    code += b.ToString("X2");
            }
            // Terminator; the length written before this string counts it as one extra character.
            code += "00";
            return code;
        }

        public override string ToString()
        {
            builder.Length = 0;

            builder.Append("type ");
            // The enum's integer value is written, not its name.
            builder.Append((int)type);
            builder.Append(" id ");
            builder.Append(id);
            builder.Append(" attributes ");
            builder.Append(attributes);
            builder.Append(" x ");
            // Doubles are formatted by StringBuilder.Append using the current culture's settings.
            builder.Append(x);
            builder.Append(" y ");
            builder.Append(y);
            builder.Append(" width ");
            builder.Append(width);
            builder.Append(" height ");
            builder.Append(height);
            builder.Append(" super");
            builder.Append(super);
            builder.Append(" subs ");
            // The child flag is written as 1 or 0, and the same hasSubs value decides below
            // whether the id list follows.
            builder.Append(hasSubs ? 1 : 0);
            builder.Append(" boundingBoxTolerance ");
            builder.Append(boundingBoxTolerance);
            // Example: hasSubs true with subs {5} adds " subsarray numOfEntries 1 objSize 4
            // 05000000" on a little-endian machine.
            if (hasSubs)
            {
                builder.Append(" subsarray numOfEntries ");
                builder.Append(subs.Count);
                builder.Append(" objSize 4 ");
                builder.Append(key());
            }
            // Adds type-specific fields. DsdRow, DsdDescriptionColumn, DsdNode, LineComplete,
            // LineArrow and any type not listed add nothing beyond the header.
            switch (type)
            {
                case ObjectType.Dsd:
                    builder.Append(" descriptionWidth ");
                    builder.Append(descriptionWidth);
                    builder.Append(" numOfDescriptionColumns ");
                    builder.Append(numberOfDescriptionColumns);
                    builder.Append(" maxSteps ");
                    builder.Append(maxSteps);
                    builder.Append(" stepWidth ");
                    builder.Append(stepWidth);
                    builder.Append(" rowHeight ");
                    builder.Append(rowHeight);
                    builder.Append(" diagramGridColor ");
                    builder.Append(color);
                    break;
                case ObjectType.DsdRow: break;
                case ObjectType.DsdDescriptionColumn: break;
                case ObjectType.DsdDiagramColumn:
                    builder.Append(" numOfStates ");
                    builder.Append(numberOfStates);
                    builder.Append(" baseState ");
                    builder.Append(baseState);
                    builder.Append(" startStepPos ");
                    builder.Append(startStepPos);
                    builder.Append(" numOfNumbers ");
                    builder.Append(numOfNumbers);
                    builder.Append(" numberingStepWidth ");
                    builder.Append(numberingStepWidth);
                    builder.Append(" loop ");
                    // A bool is written as True or False, unlike the 1/0 used for the child flag.
                    builder.Append(loop);
                    builder.Append(" lineColor ");
                    builder.Append(lineColor);
                    break;
                case ObjectType.DsdNode: break;
                case ObjectType.Signal:
                    builder.Append(" signalType ");
                    builder.Append((int)signalType);
                    builder.Append(" xCenterRel ");
                    builder.Append(xCenterRel);
                    builder.Append(" yCenterRel ");
                    builder.Append(yCenterRel);
                    builder.Append(" xConn ");
                    builder.Append(xConn);
                    builder.Append(" yConn ");
                    builder.Append(yConn);
                    builder.Append(" color ");
                    builder.Append(color);
                    break;
                case ObjectType.LineComplete: break;
                case ObjectType.TextBox:
                    builder.Append(" fontAttributes ");
                    builder.Append(fontAttributes);
                    builder.Append(" fontSize ");
                    builder.Append(fontSize);
                    builder.Append(" pos ");
                    builder.Append(pos);
                    builder.Append(" textColor ");
                    builder.Append(textColor);
                    builder.Append(" string ");
                    // The written length counts the terminator, so "AB" gives string 3 followed by
                    // its hex.
                    builder.Append(text.Length + 1);
                    builder.Append(" ");
                    builder.Append(textToHex());
                    break;
                case ObjectType.LineArrow: break;
                case ObjectType.LineConnection:
                    builder.Append(" connectionType ");
                    builder.Append(connectionType);
                    builder.Append(" connLine ");
                    builder.Append(connLine);
                    builder.Append(" connectedWithStartPointP ");
                    builder.Append(connectedWithStartPointP);
                    builder.Append(" connectionPointNo ");
                    builder.Append(connectionPointNo);
                    builder.Append(" connectionRelPos ");
                    builder.Append(connectionRelPos);
                    break;
            }
            // Every record ends with CRLF, so the results of several calls can be joined into a
            // multi-line listing.
            builder.Append("\r\n");
            return builder.ToString();
        }
    }

    /// <summary>
    /// Format templates whose {0} and {1} placeholders take the lower and upper bound of an allowed
    /// range.
    /// </summary>
    internal class ErrorMessages
    {
        public ErrorMessages() { }
        private static string integerErrorMessage = "Enter integer between {0} and {1}";
        private static string floatErrorMessage = "Enter floating point number between {0} and {1}";
        public static string FloatErrorMessage
        {
            get
            {
                return floatErrorMessage;
            }
        }
        public static string IntegerErrorMessage
        {
            get
            {
                return integerErrorMessage;
            }
        }

    }
}
