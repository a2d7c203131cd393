using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FTUpdateDLL
{
    /// <summary>
    /// An update as the update server describes it, and the state of its download.
    /// </summary>
    public class cUpdate
    {
        /// <summary>
        /// Sent with the check request; the server returns it so the answer can be matched.
        /// </summary>
        public long timestamp = DateTime.Now.Ticks;
        public Exception Error;
        public string ProductString;
        public string DateString;
        public string VersionString;
        public string FileName;
        public string URL;
        public string ExpectedChecksum;
        public string LocalFullPath;
        public bool Downloaded;
        public string UpdateServerReturnString;
    }

    /// <summary>
    /// Arguments of the background update check.
    /// </summary>
    public class cCheckUpdateArgs
    {
        public string Url_Template;
        public string ReturnValues_Template;

        /// <summary>startDownload is kept by the updater itself (m_StartDownloadAfterCheckUpdate).</summary>
        public cCheckUpdateArgs(string url_template, string returnValues_template, bool startDownload)
        {
            Url_Template = url_template;
            ReturnValues_Template = returnValues_template;
        }
    }

    /// <summary>
    /// Looks up the texts of the messages; a key without translation is shown as it is.
    /// </summary>
    public class cTranslator
    {
        private Dictionary<string, string> m_Dictionary;

        public cTranslator(Dictionary<string, string> dicTranslation)
        {
            m_Dictionary = dicTranslation ?? new Dictionary<string, string>();
        }

        public string GetMessageText(string key)
        {
            string text;
            if (key != null && m_Dictionary.TryGetValue(key, out text))
                return text;
            return key;
        }
    }

    /// <summary>
    /// Shows a message: the title, a first line and a second line.
    /// </summary>
    public class frmMsg : Form
    {
        public frmMsg(string formText, string msg1, string msg2)
        {
            Text = formText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            panel.Controls.Add(new Label() { Text = msg1, AutoSize = true });
            panel.Controls.Add(new Label() { Text = msg2, AutoSize = true });
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(ok);
            Controls.Add(panel);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Shows the progress of the download; the updater writes m_progressValue under m_Locker.
    /// </summary>
    public class frmUpdate : Form
    {
        public object m_Locker = new object();
        public int m_progressValue;

        private FTUpdater m_Updater;
        private ProgressBar m_ProgressBar;
        private Timer m_Timer;

        public frmUpdate(FTUpdater updater)
        {
            m_Updater = updater;
            Text = updater.Translator.GetMessageText("~ApplicationName");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ControlBox = false;
            ClientSize = new Size(320, 100);
            Label label = new Label() { Text = updater.Translator.GetMessageText("~ProgressLabel"), Location = new Point(10, 10), AutoSize = true };
            m_ProgressBar = new ProgressBar() { Location = new Point(10, 35), Size = new Size(300, 20), Minimum = 0, Maximum = 100 };
            Button cancel = new Button() { Text = updater.Translator.GetMessageText("~ProgressCancelButton"), Location = new Point(235, 65) };
            cancel.Click += delegate { m_Updater.CancelDownload(true); Hide(); };
            Controls.Add(label);
            Controls.Add(m_ProgressBar);
            Controls.Add(cancel);
            m_Timer = new Timer() { Interval = 200 };
            m_Timer.Tick += delegate
            {
                lock (m_Locker)
                {
                    m_ProgressBar.Value = Math.Max(0, Math.Min(100, m_progressValue));
                }
            };
            m_Timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
