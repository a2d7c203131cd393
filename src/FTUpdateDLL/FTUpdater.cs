/*
 * Checks a web server for a newer build of a local file, downloads it, verifies it by MD5 and can
 * launch it. CheckUpdateAsync builds a request URL from the file's four-part version, a background
 * worker parses the server reply into a cUpdate, and the completion handler stores it in m_Update
 * and may call GetUpdate. GetUpdate picks a download folder and skips the transfer when a file
 * with the expected checksum is already there; otherwise it starts an asynchronous WebClient
 * download, optionally behind a modal progress form. A one-second timer cancels stalled transfers
 * and restarts them after a delay, while the download completion handler rechecks the checksum and
 * raises FTUpdateDownloadCompleted. State shared between these paths is guarded by m_Locker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;

namespace FTUpdateDLL
{
    /// <summary>
    /// Just for downloading and installing a new Update
    /// </summary>
    public class FTUpdater
    {
        /// <summary>
        /// Payload of FTUpdateDownloadCompleted. Error is true for a failed, cancelled or
        /// checksum-mismatched download, Canceled mirrors the WebClient cancel flag, and ftUpdate
        /// is the updater that raised it.
        /// </summary>
        public class FTUpdateDownloadCompletedEventArgs : EventArgs
        {
            public bool Error;
            public bool Canceled;
            public FTUpdater ftUpdate;
            public FTUpdateDownloadCompletedEventArgs(bool error, bool canceled, FTUpdater ftupd)
            {
                Error = error;
                Canceled = canceled;
                ftUpdate = ftupd;
            }
        }
        /// <summary>
        /// The check event passes the worker's own completion args, whose Result is the cUpdate or
        /// null. The progress event forwards WebClient progress unchanged.
        /// </summary>
        public event System.EventHandler<RunWorkerCompletedEventArgs> FTUpdateCheckUpdateCompleted;
        public event System.EventHandler<FTUpdateDownloadCompletedEventArgs> FTUpdateDownloadCompleted;
        public event System.EventHandler<DownloadProgressChangedEventArgs> FTUpdateProgressChanged;

        /// <summary>
        /// Owner window for the modal progress dialog.
        /// </summary>
        private Form m_ParentForm;
        private cTranslator m_Translator;
        /// <summary>
        /// Major, minor, build and private parts of the local file's version. It stays null when
        /// they could not be read, and CheckUpdate then returns null.
        /// </summary>
        private int[] m_LocalVersion;
        private frmUpdate m_frmUpdate;
        private WebClient m_WebClient;
        /// <summary>
        /// Result of the last check that returned a cUpdate. GetUpdate and the download completion
        /// handler write LocalFullPath and Downloaded onto it under m_Locker.
        /// </summary>
        private cUpdate m_Update;
        /// <summary>
        /// Kept from CheckUpdateAsync so the worker's completion handler knows whether to download
        /// at once or only report the find.
        /// </summary>
        private bool m_StartDownloadAfterCheckUpdate;
        /// <summary>
        /// True only after a Cancel button press. It lets the completion handler tell a user
        /// cancel, which is not retried, from a watchdog cancel, which is.
        /// </summary>
        private bool m_CanceledDownloadByUser;

        /// <summary>
        /// Drives m_Timer_Tick once a second; it is created and started in Initialisation.
        /// </summary>
        private Timer m_Timer;
        private object m_Locker = new object();
        /// <summary>
        /// Refreshed on every progress event and when a download starts. The timer treats a gap of
        /// MaxMinutesBetweenDownloadProgressChangedCalls as a stall.
        /// </summary>
        private DateTime m_LastDateTimeDownloadProgressChanged = DateTime.MinValue;
        /// <summary>
        /// Time of the last cancel or failure, from which the retry waits
        /// DelayInMinutesForRetryDownload. MinValue means no wait is pending.
        /// </summary>
        private DateTime m_DateTimeLastCancelAsync = DateTime.MinValue;
        private byte m_MaxMinutesBetweenDownloadProgressChangedCalls = 1;
        private byte m_DelayInMinutesForRetryDownload = 1;
        /// <summary>
        /// Reset by each new check and incremented each time GetUpdate starts a transfer, including
        /// timer retries.
        /// </summary>
        private int m_CountOfTriesDownloadingUpdate;
        /// <summary>
        /// Set by a stall or a failed download. The timer clears it and calls DownloadUpdate once
        /// the delay has passed.
        /// </summary>
        private bool m_RestartDownload;
        #region properties
        public string FilePathToFileNeedingUpdate { get; set; }
        public string UrlUpdateServer { get; set; }
        public string DownloadDirectory { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowMessages { get; set; }
        /// <summary>
        /// Set true by the worker thread and false by the check completion handler, both under
        /// m_Locker.
        /// </summary>
        public bool CheckingUpdateIsBusy { get; set; }
        public cTranslator Translator { get { return m_Translator; } }
        public int[] LocalVersion { get { return m_LocalVersion; } }
        public WebClient WebClient { get { return m_WebClient; } }
        public cUpdate Update { get { return m_Update; } }
        /// <summary>
        /// Lock object shared with callers, recreated lazily so it is never returned as null.
        /// </summary>
        public object Locker
        {
            get
            {
                if (m_Locker == null) m_Locker = new object();
                return m_Locker;
            }
        }
        public int CountOfTriesDownloadingUpdate { get { return m_CountOfTriesDownloadingUpdate; } }
        /// <summary>
        /// Clamped to 1..60 minutes, so the stall check can neither fire instantly nor wait more
        /// than an hour.
        /// </summary>
        public byte MaxMinutesBetweenDownloadProgressChangedCalls
        {
            get { return m_MaxMinutesBetweenDownloadProgressChangedCalls; }
            set
            {
                if (value < 1) value = 1;
                if (value > 60) value = 60;
                m_MaxMinutesBetweenDownloadProgressChangedCalls = value;
            }
        }
        /// <summary>
        /// A byte already lies in 0..255, so every value is kept. A value of 0 means the retry
        /// happens on the next timer tick.
        /// </summary>
        public byte DelayInMinutesForRetryDownload
        {
            get { return m_DelayInMinutesForRetryDownload; }
            set
            {
                if (value < 0) value = 0;
                if (value > 255) value = 255;
                m_DelayInMinutesForRetryDownload = value;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Uses the caller's translation table, keyed by the "~" names that GetDictionary lists.
        /// </summary>
        public FTUpdater(Form parentFormObject, string pathToFileNeedingUpdate, Dictionary<string, string> dicTranslation)        
        {
            m_ParentForm = parentFormObject;
            Initialisation(pathToFileNeedingUpdate, dicTranslation);
        }

        /// <summary>
        /// create instance of FTUpdater Class
        /// </summary>
        public FTUpdater(Form parentFormObject, string pathToFileNeedingUpdate)
        {
            m_ParentForm = parentFormObject;
            // Falls back to the built-in English texts.
            Dictionary<string, string> dic = FTUpdater.GetDictionary();
            Initialisation(pathToFileNeedingUpdate, dic);            
        }

        /// <summary>
        /// create FTUpdate class, initialize instance vars
        /// </summary>
        private void Initialisation(string pathToFileNeedingUpdate, Dictionary<string, string> dicTranslation)
        {
            try
            {
                // Built first so later messages always have a translator, even if the file check
                // below throws.
                m_Translator = new cTranslator(dicTranslation);                
                // Assigned through the setter so the clamp applies.
                MaxMinutesBetweenDownloadProgressChangedCalls = 1;
                
                FilePathToFileNeedingUpdate = pathToFileNeedingUpdate;
                // The catch below only logs this, so the instance is still returned but has no
                // local version and no running timer.
                if (!File.Exists(FilePathToFileNeedingUpdate)) throw new Exception("Local file not found!");

                //Get Version of File
                int[] vers = GetVersion(pathToFileNeedingUpdate);
                // Only a four-part version is kept; GetVersion returns either null or exactly four
                // parts.
                if ((vers != null) & (vers.Length == 4))
                    m_LocalVersion = vers;

                // This is a Windows Forms timer, so Tick runs on the UI thread that created the
                // updater and needs that thread's message loop.
                m_Timer = new Timer();
                m_Timer.Interval = 1000;
                m_Timer.Tick += new EventHandler(m_Timer_Tick);                             
                m_Timer.Start();
            }
            catch (Exception ex)
            {
                ERROR("Initialisation: ", ex.Message);
            }
        }

        /// <summary>
        /// Watchdog run every second. With both minute settings at 1, a last progress event at
        /// minute 0 makes the tick at minute 1 cancel the transfer and flag a restart.
        /// CancelDownload stamps the cancel time, so the restart falls at minute 2.
        /// </summary>
        void m_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (DownloadIsBusy)
                    if (DateTime.Now.Subtract(m_LastDateTimeDownloadProgressChanged).TotalMinutes >= MaxMinutesBetweenDownloadProgressChangedCalls)
                    {
                        // Reset so the same stall is not detected again on the next tick while the
                        // cancel completes.
                        m_LastDateTimeDownloadProgressChanged = DateTime.Now;
                        CancelDownload(false);
                        m_RestartDownload = true;
                    }

                if (m_RestartDownload)
                    if (DateTime.Now.Subtract(m_DateTimeLastCancelAsync).TotalMinutes >= DelayInMinutesForRetryDownload)
                    {
                        // Cleared before DownloadUpdate so the next failure starts a fresh wait.
                        m_DateTimeLastCancelAsync = DateTime.MinValue;
                        m_RestartDownload = false;
                        DownloadUpdate();
                    }
            }
            catch (Exception ex)
            {
                ERROR("Timer_Elapsed: ", ex.Message);
            }
        }

        /// <summary>
        /// Reads the file's version resource. It returns null for an empty or missing path or when
        /// reading throws.
        /// </summary>
        private int[] GetVersion(string pathToFileNeedingUpdate)
        {
            int[] vers = null;
            try
            {
                if (!String.IsNullOrEmpty(pathToFileNeedingUpdate))
                    if (File.Exists(pathToFileNeedingUpdate))
                    {
                        FileVersionInfo fvinfo = FileVersionInfo.GetVersionInfo(pathToFileNeedingUpdate);
                        vers = new int[4];
                        vers[0] = fvinfo.FileMajorPart;
                        vers[1] = fvinfo.FileMinorPart;
                        vers[2] = fvinfo.FileBuildPart;
                        vers[3] = fvinfo.FilePrivatePart;
                    }
            }
            catch (Exception ex)
            {
                ERROR("GetVersion: " + ex.Message);
            }
            return vers;
        }
        #endregion

        #region check for Update
        /// <summary>
        /// Starts the check on a BackgroundWorker and returns at once; results arrive through
        /// FTUpdateCheckUpdateCompleted. url_template is a String.Format pattern with {0}-{3} for
        /// the local version parts and {4} for a timestamp. returnValues_template describes the
        /// server reply with placeholders {0}-{7}.
        /// </summary>
        public void CheckUpdateAsync(string url_template, string returnValues_template, bool startDownload)
        {
            try
            {
                // Without the local file there is no version to send, so nothing starts and no
                // event is raised.
                if (!File.Exists(FilePathToFileNeedingUpdate)) return;

                m_StartDownloadAfterCheckUpdate = startDownload;
                // Each check starts the download-try count over.
                m_CountOfTriesDownloadingUpdate = 0;
                
                BackgroundWorker bgwCheckUpdate = new BackgroundWorker();
                bgwCheckUpdate.DoWork += new DoWorkEventHandler(bgwCheckUpdate_DoWork);
                bgwCheckUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwCheckUpdate_RunWorkerCompleted);
                bgwCheckUpdate.RunWorkerAsync(new cCheckUpdateArgs(url_template, returnValues_template, startDownload));
            }
            catch (Exception ex)
            {
                ERROR("CheckUpdate: ", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a pool thread. Any argument other than cCheckUpdateArgs leaves args null, which
        /// ends in the catch.
        /// </summary>
        private void bgwCheckUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            cUpdate upd = null;
            try
            {
                cCheckUpdateArgs args = null;
                if (e.Argument is cCheckUpdateArgs)
                    args = (cCheckUpdateArgs)e.Argument;

                lock (m_Locker)
                {
                    this.CheckingUpdateIsBusy = true;
                }

                bool error;
                upd = CheckUpdate(args.Url_Template, args.ReturnValues_Template, out error);
                // The flag stays set unless a reply echoed the timestamp, so unanswered or
                // malformed replies become an Error on a fresh cUpdate.
                if (error) throw new Exception("No Internet Connection!");
            }
            catch (Exception ex )
            {
                if (upd == null) upd = new cUpdate();
                upd.Error = ex;
                FTUpdater.ERROR("bgwCheckUpdate_DoWork: ", ex.Message);
            }
            // Null when CheckUpdate found no newer version and no error. The completion handler
            // then leaves m_Update unchanged.
            e.Result = upd;
        }

        /// <summary>
        /// Runs on the thread that started the worker. Only a cUpdate result replaces m_Update; a
        /// cUpdate carrying an Error is stored but neither downloaded nor announced.
        /// </summary>
        private void bgwCheckUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if ((e.Error == null) && (!e.Cancelled) && (e.Result is cUpdate))
                {
                    lock (m_Locker)
                    {
                        m_Update = (cUpdate)e.Result;

                        //when Update != null and no Error is in Update, 
                        //then success...found Update
                        if ((m_Update != null) && (m_Update.Error == null))
                        {                            
                            //download, if param says yes!
                            GetUpdate(m_Update, m_StartDownloadAfterCheckUpdate);
                            
                            //show found Update
                            if ((!m_StartDownloadAfterCheckUpdate) && (this.ShowMessages))
                            {
                                // Missing date or version text shows as blank in the message.
                                string date = "";
                                if (!String.IsNullOrEmpty(m_Update.DateString)) date = m_Update.DateString;
                                string version = "";
                                if (!String.IsNullOrEmpty(m_Update.VersionString)) version = m_Update.VersionString;

                                ShowMsg(m_Translator.GetMessageText("~ApplicationName"),
                                      m_Translator.GetMessageText("~MsgFoundUpdate"),
                                      m_Translator.GetMessageText("~Version") + ": " + version + Environment.NewLine + m_Translator.GetMessageText("~Date") + ": " + date);
                            }
                        }
                    }
                }

                // Cleared on every completion, after the download may have started and before
                // subscribers are told.
                lock (m_Locker)
                {
                    this.CheckingUpdateIsBusy = false;
                }

                DoEventFTUpdateCheckUpdateCompleted(this, e);
            }
            catch (Exception ex)
            {
                FTUpdater.ERROR("bgwCheckUpdate_RunWorkerCompleted: ", ex.Message);
            }
        }

        /// <summary>
        /// Blocks the caller on the HTTP request. It returns true only when a newer version was
        /// parsed without error, and failed is false only when the reply echoed the timestamp.
        /// </summary>
        public bool CheckUpdateSync(string url_template, string returnValues_template, out bool failed)
        {
            cUpdate upd = CheckUpdate(url_template, returnValues_template, out failed);
            if (upd != null)
                return upd.Error == null;
            else
                return false;
        }

        /// <summary>
        /// Returns null when the version is unreadable, when the reply is empty or "OK", or when
        /// the parsed reply is not a newer version. It returns a cUpdate with Error after five
        /// failed requests or an exception, and otherwise a filled cUpdate.
        /// </summary>
        private cUpdate CheckUpdate(string url_template, string returnValues_template, out bool failed)
        {
            cUpdate update = new cUpdate();
            // Cleared only when group v7 matches the timestamp sent in the URL, which ties the
            // reply to this request.
            failed = true;
            try
            {
                //Compose generated url.
                string url = "";
                if ((LocalVersion != null) && (LocalVersion.Length > 3))
                    url = String.Format(url_template, LocalVersion[0], LocalVersion[1], LocalVersion[2], LocalVersion[3], update.timestamp);
                else
                {
                    if (this.ShowMessages) ShowMsg(m_Translator.GetMessageText("~Error"), m_Translator.GetMessageText("~ErrorFailedReadingVersion"), "");
                    return null;
                }

                //now try 5 times
                int countTry = 0;                            
                // A failed request is retried up to five times in a row; continue jumps to the
                // while test. Once a response is read, the break after parsing leaves the loop
                // after that one pass.
                do
                {
                    HttpWebResponse response1 = null;
                    bool bOK = true;
                    try
                    {
                        Uri requestURI = new Uri(url);
                        HttpWebRequest myHttp = (HttpWebRequest)WebRequest.Create(requestURI);
                        myHttp.Method = "GET";
                        response1 = (HttpWebResponse)myHttp.GetResponse();
                    }
                    catch (Exception ex)
                    {
                        countTry++;
                        if (countTry >= 5)
                        {
                            update.Error = ex;
                            break;
                        }
                        else continue;
                    }

                    if (response1 != null)
                    {
                        // Encoding.Default is the system ANSI code page, so the reply is decoded
                        // in that encoding.
                        StreamReader reader = new StreamReader(response1.GetResponseStream(), Encoding.Default);
                        string text = reader.ReadToEnd();
                        // An empty body or a plain "OK" means no update is offered.
                        if ((!String.IsNullOrEmpty(text))&&(text != "OK"))
                        {
                            //Split parameters...
                            string splitter = returnValues_template;
                            // Turns each {n} into a lazy named group vn. For example,
                            // "{0};{1};{2};{3};{4};{5};{6};{7}" becomes "(?<v0>.*?);(?<v1>.*?);…",
                            // anchored at both ends so the whole reply must fit.
                            string pattern = System.Text.RegularExpressions.Regex.Replace(splitter, @"{(\d+)}", "(?<v$1>.*?)");
                            Match stuff = Regex.Match(text, "^" + pattern + "$");
                            // Groups always contains group 0, so this branch runs even when the
                            // reply did not match. In that case every named group has an empty
                            // Value, and the empty version text below rejects the reply.
                            if ((stuff.Groups != null) && (stuff.Groups.Count > 0))
                            {                                                               
                                if (stuff.Groups["v2"] != null)
                                {
                                    // v2 carries the offered version.
                                    update.VersionString = stuff.Groups["v2"].Value;
                                    if (!String.IsNullOrEmpty(update.VersionString))
                                    {
                                        // 1.2.220.2 == (Format(major,minor,buidl,private)) 
                                        // so remove ( and ) 
                                        update.VersionString = System.Text.RegularExpressions.Regex.Replace(update.VersionString, "[()]", "");
                                        try
                                        {
                                            //if version of web is smaller or equals, then return false (in updateString), no Update is needed
                                            Version newVersion = new Version(update.VersionString);
                                            Version oldVersion = new Version(GetVersionString(LocalVersion));
                                            if (oldVersion >= newVersion) bOK = false;
                                        }
                                        catch (Exception e)
                                        {
                                            ERROR("CheckUpdateAsync", e.Message);
                                            bOK = false;
                                        }
                                    }
                                    else bOK = false;
                                }
                                else bOK = false;

                                // v0 is the product, v1 the date, v4 the file name, v5 the
                                // download URL, v6 the expected MD5 and v7 the echoed timestamp.
                                if (stuff.Groups["v0"] != null) update.ProductString = stuff.Groups["v0"].ToString();
                                if (stuff.Groups["v1"] != null) update.DateString = stuff.Groups["v1"].Value;
                                else bOK = false;
                                if (stuff.Groups["v4"] != null) update.FileName = stuff.Groups["v4"].Value;
                                else bOK = false;
                                if (stuff.Groups["v5"] != null) update.URL = stuff.Groups["v5"].Value;
                                else bOK = false;
                                // Later compared as an exact string with GetMD5Hash's lowercase
                                // hex, so the server must send it in that form.
                                if (stuff.Groups["v6"] != null) update.ExpectedChecksum = stuff.Groups["v6"].Value;
                                else bOK = false;
                                if (stuff.Groups["v7"] != null)
                                    if (stuff.Groups["v7"].Value.ToString() == update.timestamp.ToString()) failed = false;
                                    else bOK = false;
                                else bOK = false;                                

                                // A rejected reply returns null rather than a cUpdate with Error,
                                // so callers see nothing to do rather than a failure.
                                if (!bOK)
                                {
                                    update = null;
                                    break;
                                }
                            }
                            // Marks the offer as not yet on disk and keeps the raw reply for
                            // callers.
                            update.LocalFullPath = "";
                            update.Downloaded = false;
                            update.UpdateServerReturnString = text;
                        }
                        else update = null;
                    }
                    else update = null;
                    break;
                }
                while (countTry < 5);
            }
            catch (WebException webEx)
            {
                // Exceptions end up in update.Error instead of reaching the caller.
                update.Error = webEx;
                ERROR("CheckUpdateAsync: WebException", webEx.Message);
            }
            catch (Exception ex)
            {
                update.Error = ex;
                ERROR("CheckUpdateAsync: ", ex.Message);
            }
            return update;
        }

        #endregion

        #region Update download

        /// <summary>
        /// True while the WebClient is transferring. It is false before the first download and
        /// after completion clears the client.
        /// </summary>
        public bool DownloadIsBusy 
        {
            get { if (m_WebClient != null) return m_WebClient.IsBusy;
                  return false;
            }
        }
        
        /// <summary>
        /// Entry point for the timer's retry and for callers. It needs an earlier check that
        /// produced a download URL.
        /// </summary>
        public void DownloadUpdate()
        {
            if ((m_Update != null) && (!String.IsNullOrEmpty(m_Update.URL)))
                GetUpdate(m_Update, true);
        }


        /// <summary>
        /// With downloadIfNotAlreadyLocal false, it only looks for an existing verified copy and
        /// records it on m_Update. The target folder is DownloadDirectory, created if needed, or
        /// the temp folder when that is unset or cannot be created.
        /// </summary>
        public void GetUpdate(cUpdate update, bool downloadIfNotAlreadyLocal)
        {
            if ((update == null) || (String.IsNullOrEmpty(update.URL))) return;
            
            try
            {
                string local;
                lock (m_Locker)
                {                    
                    //use as temp directory?
                    if (!String.IsNullOrEmpty(DownloadDirectory))
                    {
                        //exists?
                        if (Directory.Exists(DownloadDirectory))
                            local = DownloadDirectory;
                        else
                        {
                            //try crating
                            try
                            {
                                // Any failure to create the folder falls back to the temp folder.
                                if (Directory.CreateDirectory(DownloadDirectory) != null)
                                    local = DownloadDirectory;
                                else
                                    local = Path.GetTempPath();
                            }
                            catch
                            {
                                local = Path.GetTempPath();
                            }
                        }
                    }
                    else
                        local = Path.GetTempPath();
                }

                //Local File name
                string fileName = Path.GetFileName(update.URL);
                // The local name is the text after the URL's last slash, so the same URL always
                // maps to the same file in the chosen folder.
                string fullPathDownload = Path.Combine(local, fileName);


                //if already local available? and if OKc, then return
                if (CheckIfFileExistsAndIsOK(fullPathDownload, update.ExpectedChecksum))
                {
                    // Records the copy on m_Update rather than on the passed update. The two are
                    // the same object when called from the check handler or DownloadUpdate.
                    if (m_Update != null)
                    {
                        lock (m_Locker)
                        {
                            m_Update.LocalFullPath = fullPathDownload;
                            m_Update.Downloaded = true;
                        }
                    }
                    if (this.ShowMessages)
                        if (downloadIfNotAlreadyLocal)
                            ShowMsg(m_Translator.GetMessageText("~ApplicationName"), m_Translator.GetMessageText("~MsgAlreadyDownloaded"), fullPathDownload);
                    return;
                }
            
                // Check-only calls stop here without touching an existing file that failed the
                // checksum.
                if (!downloadIfNotAlreadyLocal) return;
                
                //if not, then delete first
                try
                {
                    // A file here failed the checksum, so it is removed before downloading. If it
                    // cannot be removed, nothing is downloaded.
                    if (File.Exists(fullPathDownload)) File.Delete(fullPathDownload);
                }
                catch (Exception ex)
                {
                    ERROR("DownloadUpdate (tried deleting file part):", ex.Message);
                    return;
                }
            
                //WebClient instance
                m_WebClient = new WebClient();
            
                //add some features    
                m_WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(wbClient_DownloadFileCompleted);
                // Each download gets a fresh client with its own handlers, and the completion
                // handler drops it again.
                m_WebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wbClient_DownloadProgressChanged);
                Uri source = new Uri(update.URL);
            
                //store path to downloaded item
                if (m_Update != null)
                {
                    lock (m_Locker)
                    {
                        // Set before the transfer starts so the completion handler knows which
                        // file to verify.
                        m_Update.LocalFullPath = fullPathDownload;                            
                    }
                }                    
                
                //start Download
                m_CountOfTriesDownloadingUpdate++;

                // Counts as fresh progress, so the watchdog allows a full interval before the
                // first progress event.
                m_LastDateTimeDownloadProgressChanged = DateTime.Now;
                m_CanceledDownloadByUser = false;
                // Returns at once. Progress and completion events come back through the calling
                // thread's synchronization context.
                m_WebClient.DownloadFileAsync(source, fullPathDownload);

                //create progress form and show it
                if (ShowProgress)
                {
                    if (m_frmUpdate == null)
                        m_frmUpdate = new frmUpdate(this);
                    // The dialog is modal, so GetUpdate does not return until the completion
                    // handler hides the form or the user closes it. Timer ticks and WebClient
                    // events still run inside the dialog's message loop.
                    m_frmUpdate.ShowDialog(m_ParentForm);
                }
            }
            catch (Exception ex)
            {
                // Clearing the path keeps a failed start from leaving a file path to verify.
                if (m_Update != null)
                {
                    lock (m_Locker)
                    {
                        m_Update.LocalFullPath = "";
                    }
                }
                ERROR("DownloadUpdate: ", ex.Message);
            }
        }

        /// <summary>
        /// True only when the file exists and its lowercase MD5 hex equals expectedChecksum
        /// exactly. It returns false on any read error.
        /// </summary>
        private bool CheckIfFileExistsAndIsOK(string fullPathDownload, string expectedChecksum)
        {
            try
            {
                ASSERT(!String.IsNullOrEmpty(expectedChecksum), "CheckIfDownloadAlreadyExists: Checksum is null or empty");
                if (File.Exists(fullPathDownload))
                {
                    //check if file is the right!
                    string f_checksum = GetMD5Hash(fullPathDownload);
                    if (f_checksum == expectedChecksum)
                        return true;
                }
            }
            catch (Exception ex)
            {
                ERROR("CheckIfDownloadAlreadyExists: ", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Acts only while a transfer is running. The stamped time starts the retry delay, and a
        /// Cancel button press marks the cancel as the user's.
        /// </summary>
        public void CancelDownload(bool triggeredByCancelButton)
        {
            try
            {
                //cancel async process
                if (m_WebClient != null)
                    if (m_WebClient.IsBusy)
                    {                    
                        m_CanceledDownloadByUser = triggeredByCancelButton;
                        m_DateTimeLastCancelAsync = DateTime.Now;

                        //cancel...
                        m_WebClient.CancelAsync();
                    }
            }
            catch (Exception ex)
            {
                ERROR("CancelDownload: ", ex.Message);
            }
        }

        /// <summary>
        /// Each progress event feeds the watchdog and is passed to subscribers and the progress
        /// form.
        /// </summary>
        void wbClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            m_LastDateTimeDownloadProgressChanged = DateTime.Now;           
            DoEventFTUpdateProgressChanged(sender, e);
        }
        
        /// <summary>
        /// On cancel or error, a user cancel that carries an error is only logged and any other
        /// case flags a retry for the timer. On success, the file must match the expected checksum;
        /// then Downloaded is set and VersionString is replaced by the downloaded file's own
        /// version.
        /// </summary>
        void wbClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                bool error = false;
                if ((e.Error != null) || (e.Cancelled))
                {
                    if (m_Update != null)
                    {
                        lock (m_Locker)
                        {
                        }
                    }
                    
                    if ((e.Error != null) && (e.Cancelled))
                        if (m_CanceledDownloadByUser)
                            ERROR("DownloadFileCompleted", "User canceled process by click on cancel button!");
                        else
                        {
                            ERROR("DownloadFileCompleted", "Process was canceled because of an error.");
                            // Handled like a stall: the timer restarts the download after
                            // DelayInMinutesForRetryDownload.
                            m_DateTimeLastCancelAsync = DateTime.Now;
                            m_RestartDownload = true;
                        }
                    else
                    {
                        ERROR("DownloadFileCompleted", e.Error.Message);
                        m_DateTimeLastCancelAsync = DateTime.Now;
                        m_RestartDownload = true;                        
                    }
                    error = true;
                }
                else
                {                    
                    if (m_Update != null)
                    if (CheckIfFileExistsAndIsOK(m_Update.LocalFullPath, m_Update.ExpectedChecksum))
                        {
                            lock (m_Locker)
                            {
                                m_Update.Downloaded = true;
                            }

                            //Get version of downloaded file
                            if (!String.IsNullOrEmpty(m_Update.LocalFullPath))
                            {
                                string downloadedVersionString = "";
                                try
                                {
                                    // Gives empty text if the file has no readable version.
                                    int[] downloadedVersion = GetVersion(m_Update.LocalFullPath);
                                    downloadedVersionString = GetVersionString(downloadedVersion);
                                    m_Update.VersionString = downloadedVersionString;
                                }
                                catch (Exception ex)
                                {
                                    ERROR("wbClient_DownloadFileCompleted (trying getting version): ", ex.Message);
                                }
                            }

                            if (this.ShowMessages)
                            {
                                string localfullpath = "";
                                if ((m_Update != null) && (!String.IsNullOrEmpty(m_Update.LocalFullPath)))
                                    localfullpath = m_Update.LocalFullPath;

                                ShowMsg(m_Translator.GetMessageText("~ApplicationName"), 
                                             m_Translator.GetMessageText("~MsgDownloadedUpdate"), 
                                             localfullpath
                                            );
                            }
                        }
                    else
                        {
                            // A checksum mismatch is reported as an error but does not schedule a
                            // retry.
                            error = true;
                            if (this.ShowMessages)                            
                                ShowMsg(m_Translator.GetMessageText("~ApplicationName"),
                                    m_Translator.GetMessageText("~Error"), 
                                    m_Translator.GetMessageText("~ErrorChecksumNotTheExpected")
                                    );
                        }
                }
                
                try
                {
                    // Hiding the modal progress form lets the ShowDialog call in GetUpdate return.
                    if (m_frmUpdate != null)
                        m_frmUpdate.Hide();
                }
                catch
                {
                }

                lock (m_Locker)
                {
                    // Dropping the client makes DownloadIsBusy false and makes the next GetUpdate
                    // create a new client; the form is rebuilt the next time too.
                    m_WebClient = null;
                    m_frmUpdate = null;
                }

                // Raised after that state is cleared, so the next GetUpdate starts with a new
                // client and form.
                DoEventFTUpdateDownloadCompleted(error, e.Cancelled);
            }
            catch (Exception ex)
            {
                FTUpdater.ERROR("wbClient_DownloadFileCompleted: ", ex.Message);
            }
        }

        /// <summary>
        /// Open installation dialog at url
        /// </summary>
        public void StartInstallation(string urlFile, string args)
        {
            try
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = urlFile;
                startInfo.Arguments = args;
                // Shell execution lets urlFile be an executable, a document or a URL, opened by
                // whatever is registered for it. Failures are only logged.
                startInfo.UseShellExecute = true;
                process.StartInfo = startInfo;                
                process.Start();
            }
            catch (Exception ex)
            {
                FTUpdater.ERROR("StartInstallation: ", ex.Message);
            }
        }
        #endregion

        #region tools
        private static void ShowMsg(string formText, string msg1, string msg2)
        {
            // Shown modally with no owner, so the calling thread waits until it is closed.
            frmMsg m = new frmMsg(formText, msg1, msg2);
            m.ShowDialog();
        }

        public string GetVersionString(int[] version)
        {
            string ret = "";
            try
            {
                if ((version != null) && (version.Length == 4))
                    ret = version[0].ToString() + "." + version[1].ToString() + "." + version[2].ToString() + "." + version[3].ToString();
            }
            catch (Exception ex)
            {
                ERROR("GetVersionString: ", ex.Message);
            }
            return ret;
        }

        public string GetLocalVersionString()
        {
            return GetVersionString(m_LocalVersion);
        }

        /// <summary>
        /// create default Dictinary with translations....(	   		   
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetDictionary()
        {
            // Default English texts, keyed by the "~" names the code looks up through cTranslator.
            Dictionary<string, string> ret = new Dictionary<string, string>()
            {                            
                {"~btnCancel","Cancel"},
                {"~ErrorWhileTryingConnecting","Error while trying connecting."},
                {"~ErrorWhileGettingWebMessage","Error while trying getting web message."},
                {"~ErrorChecksumNotTheExpected","The Checksum of downloaded file is not the expected."},
                {"~ErrorWebException","WebException"},
                {"~Error","Error"},
                {"~Date","Date"}, 
                {"~Version","Version"}, 
                {"~Location","Location"},
                {"~MsgFoundUpdate","A new update was found!"},
                {"~MsgDownloadedUpdate","An Update was downloaded!"},
                {"~MsgAlreadyDownloaded","The Update was already downloaded!"},
                {"~ErrorWhileDownloading","Error while downloading"},
                {"~ProgressLabel","Downloading! Please wait..."}, 
                {"~ProgressCancelButton","Cancel"}, 
                {"~ApplicationName","FTUpdater"}
            };
            return ret;
        }
        
        /// <summary>
        /// extern function for generating md5 checksum
        /// </summary>
        public static string GetMD5Hash(string File)
        {
            try
            {
                // The using block closes the stream even when hashing throws, and any failure
                // returns null.
                using (System.IO.FileStream fs = System.IO.File.OpenRead(File))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] checkSum = md5.ComputeHash(fs);
                    // The 16 hash bytes become 32 lowercase hex characters without separators.
                    return BitConverter.ToString(checkSum).Replace("-", string.Empty).ToLower();
                }
            }
            catch { }
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Passes this updater as the sender, not the worker.
        /// </summary>
        private void DoEventFTUpdateCheckUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (FTUpdateCheckUpdateCompleted != null)
                FTUpdateCheckUpdateCompleted(this, e);
        }

        /// <summary>
        /// start load completed event
        /// </summary>
        private void DoEventFTUpdateDownloadCompleted(bool error, bool canceled)
        {            
            if (FTUpdateDownloadCompleted != null)
                FTUpdateDownloadCompleted(this, 
                                          new FTUpdateDownloadCompletedEventArgs(error, canceled, this)
                                         );
        }

        /// <summary>
        /// Forwards the WebClient as the sender. The form receives the percentage under its own
        /// m_Locker.
        /// </summary>
        private void DoEventFTUpdateProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (FTUpdateProgressChanged != null)
                FTUpdateProgressChanged(sender, e);

            if (m_frmUpdate != null)
            {
                lock (m_frmUpdate.m_Locker)
                {
                    m_frmUpdate.m_progressValue = e.ProgressPercentage;
                }
            }
        }

        #endregion

        #region logging
        public static void ERROR (string msg)
        {
        }

        public static void ERROR(string msg1, string msg2)
        {
        }

        public static void ASSERT(bool condition)
        {
        }

        public static void ASSERT(bool condition, string msg)
        {
        }
        #endregion

    }
}
