/*
 * Declares nested helpers for the MultiPoll form: poll source kinds, an id paired with a display
 * name, a shared number format and a string comparer that ignores surrounding operator and bracket
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace EvviVan
{
    public partial class MultiPoll : Form
    {
        public enum PollSource
        {
            Simu, TCPIP, MB_Serial, MB_TCP, UDP, ClipBoard, LogFile, AveragedLog, AveragedLogETX, MQTT, Http, OPC, DDE, Csv, Database, Other
        }

        public class IDcodeitem
        {
            public long id;
            public string designation;

            public IDcodeitem(long Id, string Designation)
            {
                id = Id;
                designation = Designation;
            }

            /// <summary>
            /// List controls that call ToString show the designation rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return designation;
            }
        }

        /// <summary>
        /// useUserOverride is false, so '.' stays the decimal separator whatever the user's
        /// regional settings.
        /// </summary>
        public static NumberFormatInfo Nfi = new CultureInfo("en-US", false).NumberFormat;

        public class NumAsStringComparer : IComparer<string>
        {
                private static char[] separators = "+-/:*%<>~()".ToCharArray();

                public int Compare(string x, string y)
                {
                    // Only leading and trailing separators are trimmed, so "(12)" equals "12". The
                    // comparison is by text, not by value, so "10" sorts before "9".
                    return string.Compare(x.Trim(separators), y.Trim(separators));
                }
        }
    }
}
