/*
 * Defines StringEventArgs, event data carrying one string that ToString returns, and a static
 * last_message field starting as an empty string.
 */
using System;
using System.Windows.Forms;
using EvviVan;

namespace EvviVan
{
    /// <summary>
    /// Описывает главную форму приложения.
    /// </summary>
    public partial class ApplicationWindow : System.Windows.Forms.Form
    {
        public class StringEventArgs : System.EventArgs
        {
            public string str;

            public StringEventArgs(string text)
            {
                str = text;
            }

            public override string ToString()
            {
                return str;
            }
        }

        static string last_message = "";
    }
}
