/*
 * Collects log lines in one static text buffer and raises a static event after each append, so a
 * subscriber can call readFromLog to take and clear the accumulated text. Also defines bit-flag
 * constants for diagrams, fonts, pens and frames, which are combined with bitwise OR and checked
 * with isFlagSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace FS5FunctionDiagram
{
    public static class SharedTools
    {
        private static System.Text.StringBuilder sb = new System.Text.StringBuilder();

        public static void Log(string logMessage)
        {
            sb.AppendLine(logMessage);
            // Raised only after the append, so a handler that calls readFromLog already sees this
            // message.
            onLogged();
        }

        public static string readFromLog()
        {
            string retVal = sb.ToString();
            // Emptying the buffer after reading means each logged line is returned by exactly one
            // call.
            sb.Remove(0, sb.Length);
            return retVal;
        }

        public static event EventHandler Logged;
        /// <summary>
        /// Passes null for both sender and arguments, so handlers must not depend on them.
        /// </summary>
        internal static void onLogged() { if (Logged != null) Logged(null, null); }
    }

    internal static class Flags
    {
        internal static class DiagramFlags
        {
            internal const long DiagramLoop = 0x0001;
            internal const long DiagramShowArrows = 0x0002;
            internal const long DiagramShowGrid = 0x0004;
        }

        internal static class ShowFontFlags
        {
            internal const long Bold = 0x0001;
            internal const long Italic = 0x0002;
            internal const long Underline = 0x0004;
            internal const long AllignUp = 0x0008;
            internal const long AllignDown = 0x0010;
            internal const long AllignVcenter = 0x0020;
            internal const long AllignLeft = 0x0040;
            internal const long AllignRight = 0x0080;
            internal const long AllignHcenter = 0x0100;
        }

        internal static class ShowPenFlags
        {
            /// <summary>
            /// Pen values start above the highest font value (0x0100), so font and pen flags can
            /// share one value without colliding.
            /// </summary>
            internal const long OpaqueBackground = 0x0200;
            internal const long PenDashed = 0x0400;
            internal const long PenDot = 0x0800;
            internal const long PenDashDot = 0x1000;
        }

        internal static class ShowFrameFlags
        {
            internal const long Marked = 0x0001;
            internal const long Hidden = 0x0002;
            internal const long Markable = 0x0004;
            internal const long Moveable = 0x0008;
            internal const long BorderLeft = 0x0010;
            internal const long BorderUp = 0x0020;
            internal const long BorderRight = 0x0040;
            internal const long BorderDown = 0x0080;
            internal const long Borders = 0x0100;
            internal const long PartialMarked = 0x0200;
            internal const long Resizeable = 0x0400;
        }

        /// <summary>
        /// True only when every bit of flag is present in value; for example flag 0x0003 with value
        /// 0x0001 gives 0x0001, which is not 0x0003, so false. A flag of 0 always returns true.
        /// </summary>
        internal static bool isFlagSet(long flag, int value)
        {
            return (flag & value) == flag;
        }

        internal static bool isFlagSet(long flag, long value)
        {
            return (flag & value) == flag;
        }
    }
}
