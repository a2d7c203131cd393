/*
 * Wraps one OPC DA item on one server for reading and writing values as strings. Construction
 * normalizes the server URL, builds a key from URL, item and execution mode, and either reuses the
 * session, subscription and item of an earlier instance with that key, counted in two static
 * tables, or connects new ones. Reads poll the item's cached value until its quality is good, on
 * demand or in a background worker. Writes parse the string to the item's type, call Write and
 * poll the cache until it shows that value. Callbacks, errors and log lines leave as events or
 * wait in buffers, and Dispose releases the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Softing.OPCToolbox;
using Softing.OPCToolbox.Client;
using System.ComponentModel;
using System.Timers;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Configuration.Assemblies;
using System.Reflection;

namespace z_opcReadWrite
{
    /// <summary>
    /// Callers must call Dispose to release their share of a pooled connection. The finalizer path,
    /// Dispose(false), only marks the object disposed and makes no toolkit calls, so a forgotten
    /// Dispose leaves the connection's count raised and the session open.
    /// </summary>
    public class cOPCDAReadWrite : System.IDisposable
    {
        #region member variables

        /// <summary>
        /// These names are used through ToString as the type name in GetTypedObject when
        /// WriteDataType is not NOTHING, and each of them has a matching case there. NOTHING means
        /// the item's own native type name decides the conversion.
        /// </summary>
        public enum DataType { NOTHING, SByte, Int16, Int32, Int64, Byte, UInt16, UInt32, UInt64, Single, Double, String, Bool, DateTime, Decimal }

        /// <summary>
        /// The values follow the COM HRESULT layout: a set sign bit, that is a negative int, marks
        /// a failure, while 0 and the positive codes are success codes, some of them carrying a
        /// warning.
        /// </summary>
        public enum OpcResult
        {
            E_NOTIMPL = -2147467263,
            E_NOINTERFACE = -2147467262,
            E_FAIL = -2147467259,
            E_UNEXPECTED = -2147418113,
            DISP_E_TYPEMISMATCH = -2147352571,
            DISP_E_OVERFLOW = -2147352566,
            CONNECT_E_NOCONNECTION = -2147220992,
            CONNECT_E_ADVISELIMIT = -2147220991,
            E_ACCESSDENIED = -2147024891,
            E_OUTOFMEMORY = -2147024882,
            E_INVALIDARG = -2147024809,
            E_INVALIDHANDLE = -1073479679,
            E_BADTYPE = -1073479676,
            E_PUBLIC = -1073479675,
            E_BADRIGHTS = -1073479674,
            E_UNKNOWNITEMID = -1073479673,
            E_INVALIDITEMID = -1073479672,
            E_INVALIDFILTER = -1073479671,
            E_UNKNOWNPATH = -1073479670,
            E_RANGE = -1073479669,
            E_DUPLICATENAME = -1073479668,
            E_INVALIDCONFIGFILE = -1073479664,
            E_NOTFOUND = -1073479663,
            E_INVALID_PID = -1073479165,
            E_DEADBANDNOTSET = -1073478656,
            E_DEADBANDNOTSUPPORTED = -1073478655,
            E_NOBUFFERING = -1073478654,
            E_INVALIDCONTINUATIONPOINT = -1073478653,
            E_RATENOTSET = -1073478651,
            E_NOTSUPPORTED = -1073478650,
            S_OK = 0,
            S_FALSE = 1,
            S_UNSUPPORTEDRATE = 262157,
            S_CLAMP = 262158,
            S_INUSE = 262159,
            S_DATAQUEUEOVERFLOW = 263172
        }

        /// <summary>
        /// Qualities are compared with == after a cast to int, so only exactly 0xC0 counts as good;
        /// a quality carrying any extra limit or substatus bits is handled like a bad one in every
        /// check of this class.
        /// </summary>
        private const int QualityGood = 0xC0;

        public string DaItemName;
        /// <summary>
        /// Stays -1 until Connect runs; Initialisation treats only 0 as a successful connection.
        /// </summary>
        private int m_connectResult = -1;
        /// <summary>
        /// Upper bound for the polling passes of both GetValueAsItem and SetValueActive; see the
        /// loop comments there for the exact pass counts.
        /// </summary>
        private int m_maxRetries = 20;
        /// <summary>
        /// In SetValueActive a Write is sent on the first pass and then on every m_writeEvery-th
        /// pass; the passes between only poll the cache.
        /// </summary>
        private int m_writeEvery = 10;
        /// <summary>
        /// Milliseconds slept after a pass that did not reach good quality, applied only while
        /// SleepBetweenRetries is true.
        /// </summary>
        private int m_retrySleep = 1;
        /// <summary>
        /// Set only through the private GetValue(int). While it is above 0, each good read in
        /// GetValueAsItem feeds the rolling list m_readPuffer, which keeps at most this many
        /// distinct values.
        /// </summary>
        private int m_pufferSize;
        /// <summary>
        /// Raised by StartAutoReading and StartAutoWriting and lowered by the two
        /// RunWorkerCompleted handlers, which finish a deferred Dispose once it drops below 1.
        /// </summary>
        private int m_runningWorkers;
        /// <summary>
        /// Set by Dispose(true) before it looks at the workers, so that a worker finishing after
        /// Dispose returned early can call Dispose(true) again and complete the teardown.
        /// </summary>
        private bool m_disposeRequested;
        /// <summary>
        /// Interval of m_timerReadPuffer; changes reach a timer that already exists through the
        /// PufferInterval setter.
        /// </summary>
        private uint m_pufferInterval = 1000; // ms
        /// <summary>
        /// Passed to the DaSubscription constructor in Connect, which runs inside the constructor,
        /// so setting UpdateRate later does not change an existing subscription.
        /// </summary>
        private uint m_updateRate = 1;
        /// <summary>
        /// Passed as the maximum age argument of the server Read in GetValueAsync.
        /// </summary>
        private uint m_maxAge = 10;
        private bool m_isConnected;
        private bool m_disposed;
        private bool m_writeLogFile;
        private bool m_pufferReading;
        private bool m_puffering;
        /// <summary>
        /// Part of the connection key, so synchronous and asynchronous instances of the same item
        /// never share a connection; it also picks the execution type in Connect.
        /// </summary>
        private bool m_asynchronous;
        private bool m_reserved1;
        private bool m_reserved2;
        private string m_urlServer;
        private string m_itemName;
        private string m_logFile = "opcrw.log";
        /// <summary>
        /// Guards m_readPuffer, m_readResultPuffer, m_lastReadResult and the refilling of
        /// m_readResult, which the read worker, the timer and callers touch from different threads.
        /// </summary>
        private object m_readLock;
        /// <summary>
        /// Guards m_valueToWrite, handed from SetValue to the write worker.
        /// </summary>
        private object m_writeLock;
        private System.Timers.Timer m_timerReadPuffer;
        /// <summary>
        /// Rolling list of distinct value texts filled by GetValueAsItem while m_pufferSize is
        /// above 0; created on the first good read, so it is null before that.
        /// </summary>
        private System.Collections.Generic.List<string> m_readPuffer;
        /// <summary>
        /// Log lines kept while no EventWriteLog handler exists and buffering is on; they are
        /// raised in order before the next line once a handler is attached.
        /// </summary>
        private System.Collections.Generic.List<string> m_logPuffer;
        /// <summary>
        /// Errors kept while no EventError handler exists and buffering is on; flushed in order on
        /// the next WriteError with a handler attached.
        /// </summary>
        private System.Collections.Generic.List<ItemErrorEvent> m_errorPuffer;
        /// <summary>
        /// Timestamp-sorted history of read results filled by the puffer timer, capped at 1000
        /// entries.
        /// </summary>
        private System.Collections.Generic.List<ReadResultItem> m_readResultPuffer;
        /// <summary>
        /// Maps each CreateKey key to the first instance that connected it; later instances with
        /// the same key copy that instance's session, subscription, items and options.
        /// </summary>
        private static System.Collections.Hashtable s_connections;
        /// <summary>
        /// Number of live instances sharing each key's connection; Dispose tears the connection
        /// down when it reaches 0.
        /// </summary>
        private static System.Collections.Hashtable s_connectionCounts;

        private DaSession m_daSession;
        private DaSubscription m_daSubscription;
        private DaItem[] m_daItems;
        /// <summary>
        /// Shared with every instance reusing this connection, so the ExecutionContext counter
        /// raised after each Read and Write is one counter for all of them.
        /// </summary>
        private ExecutionOptions m_executionOptions = null;
        /// <summary>
        /// Each of these result objects is reused: ToResultItem clears and refills it in place, so
        /// an event handler or caller that keeps a reference sees it overwritten by the next read,
        /// write or callback.
        /// </summary>
        private ReadResultItem m_readResult = null;
        private ReadResultItem m_writeResult = null;
        private ReadResultItem m_valueChangedResult = null;
        private ReadResultItem m_dataChangedResult = null;
        private ReadResultItem m_lastReadResult = null;
        /// <summary>
        /// A fixed en-US format with '.' as decimal separator, so parsing does not depend on the
        /// machine's culture; GetTypedObject turns commas into dots before using it.
        /// </summary>
        private System.Globalization.NumberFormatInfo m_numberFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
        private System.ComponentModel.BackgroundWorker m_bkWorkerGet, m_bkWorkerSet;
        /// <summary>
        /// Remembered by the read worker so GetValueAsItem can tell it runs on that worker and stop
        /// retrying once cancellation is pending.
        /// </summary>
        private System.Threading.Thread m_getWorkerThread;
        /// <summary>
        /// Latest value handed to the write worker; read and written only under m_writeLock.
        /// </summary>
        private string m_valueToWrite;

        /// <summary>
        /// These defaults are set in Initialisation: sleeping between retries on, no write type
        /// override, 25 ms read and write cycles, and retries on for reading and writing.
        /// </summary>
        public bool SleepBetweenRetries { get; set; }
        public bool IsMarked { get; set; }
        public DataType WriteDataType { get; set; }
        public int ReadCycleTime { get; set; }
        public int WriteCycleTime { get; set; }
        public bool RetryReading { get; set; }
        public bool RetryWriting { get; set; }

        public DaItem[] Items { get { return m_daItems; } }
        public static Hashtable Connections { get { return s_connections; } }
        
        public int MaxRetries { get { return m_maxRetries; } set { m_maxRetries = value; } }
        public uint UpdateRate { get { return m_updateRate; } set { m_updateRate = value; } }
        public uint MaxAge { get { return m_maxAge; } set { m_maxAge = value; } }
        /// <summary>
        /// Returns a copy taken under m_readLock, so the caller can iterate it while the timer
        /// keeps adding; null until the timer has stored its first result.
        /// </summary>
        public ReadResultItem[] ReadPuffer
        { 
            get
            {
                lock (m_readLock)
                {
                    if (m_readResultPuffer != null)
                        return m_readResultPuffer.ToArray();
                    return null;
                }
            }
        }
        public bool IsConnected { get { return m_isConnected; } set { m_isConnected = value; } }
        /// <summary>
        /// Setting it also updates the interval of an already created timer at once.
        /// </summary>
        public uint PufferInterval { get { return m_pufferInterval; } set { m_pufferInterval = value; if (m_timerReadPuffer != null) m_timerReadPuffer.Interval = m_pufferInterval; } }
        /// <summary>
        /// Setting true creates the timer on first use and starts it; each tick runs
        /// timerReadPuffer_Elapsed on a pool thread. Setting false only stops the timer, which is
        /// kept and restarted by the next true.
        /// </summary>
        public bool PufferReading
        { 
            get { return m_pufferReading; }
            set 
            { 
                m_pufferReading = value;
                if (m_pufferReading)
                {
                    if (m_timerReadPuffer == null)
                    {
                        m_timerReadPuffer = new System.Timers.Timer(m_pufferInterval);
                        m_timerReadPuffer.Elapsed += new ElapsedEventHandler(timerReadPuffer_Elapsed);
                    }
                    m_timerReadPuffer.Start();
                }
                else
                {
                    if (m_timerReadPuffer != null)
                        m_timerReadPuffer.Stop();
                }
            }
        }
        public string LogFile { get { return m_logFile; } set { m_logFile = value; } }
        public bool WriteLogFile { get { return m_writeLogFile; } set { m_writeLogFile = value; } }
        /// <summary>
        /// These four getters let Initialisation copy the connection objects of the registered
        /// instance into a new instance with the same key.
        /// </summary>
        public DaSession Session { get { return m_daSession; } }
        public DaSubscription Subscription { get { return m_daSubscription; } }
        public DaItem[] DaItems { get { return m_daItems; } }
        public ExecutionOptions Options { get { return m_executionOptions; } }

        /// <summary>
        /// EventError and EventWriteLog are fed by WriteError and WriteLog; when the first handler
        /// is present, buffered entries are raised before the new one.
        /// </summary>
        public event EventHandler<ItemErrorEvent> EventError;
        public event EventHandler<PufferErrorEvent> EventWriteLog;
        public event EventHandler<ReadCompleteEvent> EventReadCompleted;
        public event EventHandler<ReadCompleteEvent> EventWriteCompleted;
        public event EventHandler<DataChangedValueEvent> EventDataChanged;
        public event EventHandler<ValueEvent> EventValueChanged;

        #endregion

        #region public methods

        /// <summary>
        /// Both short constructors connect deep and active and leave buffering and file logging
        /// off, since those fields keep their false defaults.
        /// </summary>
        public cOPCDAReadWrite(string urlServer, string itemName) { Initialisation(urlServer, itemName, true, true, true); }
        public cOPCDAReadWrite(string urlServer, string itemName, bool asynchronous) { Initialisation(urlServer, itemName, true, true, asynchronous); }
        /// <summary>
        /// Here one flag switches on both the buffering of errors and log lines and writing to the
        /// log file, and it must be set before Initialisation so connection messages are kept.
        /// </summary>
        public cOPCDAReadWrite(string urlServer, string itemName, bool deepConnection, bool activeConnection, bool asynchronous, bool pufferingOfLogMsgAndErrors)
        {
            m_puffering = pufferingOfLogMsgAndErrors;
            m_writeLogFile = pufferingOfLogMsgAndErrors; 

            Initialisation(urlServer, itemName, deepConnection, activeConnection, asynchronous);
        }

        /// <summary>
        /// Runs inside the constructor, so no event handler can be attached yet: every message
        /// written here goes only to the buffers (when buffering is on) and to the log file (when
        /// enabled). Exceptions are reported, not thrown, so a failed construction leaves an object
        /// with IsConnected false.
        /// </summary>
        private void Initialisation(string urlServer, string itemName, bool deepConnection, bool activeConnection, bool asynchronous)
        {
            try
            {
                SleepBetweenRetries = true;
                WriteDataType = DataType.NOTHING;
                ReadCycleTime = 25;
                WriteCycleTime = 25;
                RetryReading = true;
                RetryWriting = true;

                m_urlServer = NormalizeServerUrl(urlServer, true);
                m_itemName = itemName;
                m_asynchronous = asynchronous;
                m_readLock = new object();
                m_writeLock = new object();

                string key = CreateKey(m_urlServer, m_itemName, asynchronous);

                if (s_connectionCounts == null)
                    s_connectionCounts = new Hashtable();

                // The first instance in the process creates the table and starts the client
                // application and the DA client feature once; later instances skip this. The
                // Initialize result is checked only after Activate has run.
                if (s_connections == null)
                {
                    s_connections = new Hashtable();
                    int hr = Softing.OPCToolbox.Client.Application.Instance.Initialize();
                    Softing.OPCToolbox.Client.Application.Instance.Activate(EnumFeature.DA_CLIENT, "XXXX-XXXX-XXXX-XXXX-XXXX");

                    if (ResultCode.FAILED(hr))
                    {
                        WriteLog("Failed core-initialisation of OPC: " + key);
                    }
                }

                // Reuses the registered instance's objects. Its event handlers were wired in its
                // own Connect, so toolkit callbacks raise that instance's events, not the events
                // of this one.
                if (s_connections.ContainsKey(key))
                {
                    cOPCDAReadWrite reference = (cOPCDAReadWrite)s_connections[key];
                    m_daSession = reference.Session;
                    m_daSubscription = reference.Subscription;
                    m_daItems = reference.DaItems;
                    m_executionOptions = reference.Options;
                    IsConnected = reference.IsConnected;

                    // The count is raised only when the key is present in the count table, which
                    // Initialisation fills together with s_connections.
                    if (s_connectionCounts.ContainsKey(key))
                    {
                        int count = (int)s_connectionCounts[key];
                        s_connectionCounts[key] = ++count;
                    }

                    WriteLog("Using existing connection: " + key);
                }
                else
                {
                    // Only a connection with result 0 is registered, so after a failure every
                    // later instance with this key tries to connect anew.
                    m_connectResult = Connect(m_urlServer, m_itemName, deepConnection, activeConnection, asynchronous);

                    if (m_connectResult == 0)
                    {
                        IsConnected = true;

                        if (s_connections != null && !s_connections.ContainsKey(key))
                        {
                            s_connections.Add(key, this);
                            s_connectionCounts.Add(key, 1);

                            WriteLog("Created new connection: " + key);
                        }
                    }
                    else
                    {
                        IsConnected = false;
                        WriteError("Failed creating connection: " + key, "cOPCDAReadWrite");
                    }
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "Initialisation");
            }
        }

        /// <summary>
        /// Builds execution options, a session, a subscription with UpdateRate and one item, then
        /// connects subscription and session. The returned code is that of the session Connect
        /// only, and callbacks are wired only after it returns 0.
        /// </summary>
        private int Connect(string urlServer, string itemName, bool deepConnection, bool activeConnection, bool asynchronous)
        {
            int result = -1;
            try
            {
                m_executionOptions = new ExecutionOptions();
                m_executionOptions.ExecutionType = (asynchronous == true) ? EnumExecutionType.ASYNCHRONOUS : EnumExecutionType.SYNCHRONOUS;
                // The context starts at 0 and is raised after each Read or Write sent through
                // these options.
                m_executionOptions.ExecutionContext = 0;

                m_daSession = new DaSession(urlServer);
                m_daSubscription = new DaSubscription(UpdateRate, m_daSession);

                m_daItems = new DaItem[1];
                m_daItems[0] = new DaItem(itemName, m_daSubscription);
                m_daItems[0].ValueChanged += new ValueChangedEventHandler(DaItem_ValueChanged);
                m_daItems[0].ValueQTChanged += new EventHandler(DaItem_ValueQTChanged);

                result = m_daSubscription.Connect(deepConnection, activeConnection, m_executionOptions);
                result = m_daSession.Connect(deepConnection, activeConnection, m_executionOptions);

                if (result != 0)
                {
                    WriteLog("Failed create connection for: " + CreateKey(urlServer, itemName, asynchronous));
                }
                else
                {
                    // ReadCompleted and WriteCompleted are only wired in asynchronous mode, where
                    // Read and Write report their results through these callbacks; DataChanged is
                    // wired in both modes.
                    m_daSubscription.DataChanged += new DataChangedEventHandler(m_daSubscription_DataChanged);

                    if (asynchronous)
                    {
                        m_daSubscription.ReadCompleted += new SubscriptionReadEventHandler(m_daSubscription_ReadCompleted);
                        m_daSubscription.WriteCompleted += new SubscriptionWriteEventHandler(m_daSubscription_WriteCompleted);
                    }

                    // Failures while connecting the items are swallowed, so the method can return
                    // 0 even if an item failed to connect.
                    try
                    {
                        foreach (DaItem daItem in m_daSubscription.ItemList)
                        {
                            daItem.Connect(deepConnection, activeConnection, m_executionOptions);
                        }
                    }
                    catch { }
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "Connect");
            }
            return result;
        }

        private void DaItem_ValueQTChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing unless a handler is attached. Value and Quality come from the item's cached
        /// ValueQT, while Value2 and Quality2 take the value delivered with this notification, so a
        /// handler can compare both.
        /// </summary>
        private void DaItem_ValueChanged(DaItem aDaItem, ValueQT aValue)
        {
            try
            {
                if(EventValueChanged != null)
                {
                    ToResultItem(aDaItem, ref m_valueChangedResult);

                    if (aValue != null && aValue.Data != null && m_valueChangedResult != null)
                    {
                        m_valueChangedResult.Value2 = aValue.Data.ToString();
                        m_valueChangedResult.Quality2 = aValue.Quality;
                    }
                    EventValueChanged(this, new ValueEvent(m_valueChangedResult));
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "ValueChanged");
            }
        }

        /// <summary>
        /// Only the first changed item is converted. With no items the previous
        /// m_dataChangedResult, possibly null, is sent again.
        /// </summary>
        void m_daSubscription_DataChanged(DaSubscription aDaSubscription, DaItem[] items, ValueQT[] values, int[] results)
        {
            try
            {
                if (this.EventDataChanged != null)
                {
                    if (items != null && items.Length > 0)
                        ToResultItem(items[0], ref m_dataChangedResult);
    
                    EventDataChanged(this, new DataChangedValueEvent(m_dataChangedResult));
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "m_daSubscription_DataChanged");
            }
        }

        /// <summary>
        /// Value and Quality come from the item's cache, Value2 and Quality2 from the value the
        /// callback reports; with no items the previous m_writeResult is sent.
        /// </summary>
        void m_daSubscription_WriteCompleted(DaSubscription aDaSubscription, uint executionContext, DaItem[] items, ValueQT[] values, int[] results, int result)
        {
            try
            {
                if (EventWriteCompleted != null)
                {
                    if (items != null && items.Length > 0 && items[0] != null)
                    {
                        ToResultItem(items[0], ref m_writeResult);

                        if (values != null && values.Length > 0 && values[0] != null && m_writeResult != null)
                        {
                            m_writeResult.Quality2 = values[0].Quality;
                            m_writeResult.Value2 = (values[0].Data != null) ? values[0].Data.ToString() : null;
                        }
                    }
                    EventWriteCompleted(this, new ReadCompleteEvent(m_writeResult));
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "m_daSubscription_WriteCompleted");
            }
        }

        /// <summary>
        /// Converts m_daItems[0], not the callback's item, and judges success by the cached
        /// Quality, not by the callback's Quality2. Only a good read updates m_lastReadResult,
        /// which passive reads return; EventReadCompleted fires either way.
        /// </summary>
        void m_daSubscription_ReadCompleted(DaSubscription aDaSubscription, uint executionContext, DaItem[] items, ValueQT[] values, int[] results, int result)
        {
            try
            {
                if (items != null && items.Length > 0 && items[0] != null)
                {
                    ToResultItem(m_daItems[0], ref m_readResult);

                    if (values != null && values.Length > 0 && values[0] != null && m_readResult != null)
                    {
                        m_readResult.Quality2 = values[0].Quality;
                        m_readResult.Value2 = (values[0].Data != null) ? values[0].Data.ToString() : null;
                    }
                }

                if (m_readResult != null && (int)m_readResult.Quality == QualityGood)
                {
                    WriteLog("GetValueAsyncCallback: Successful read value!");

                    lock (m_readLock)
                    {
                        ToResultItem(m_daItems[0], ref m_lastReadResult);
                    }
                }
                else
                    WriteError("Failed reading value: " + m_itemName, "GetValueAsyncCallback");

                if (EventReadCompleted != null)
                    EventReadCompleted(this, new ReadCompleteEvent(m_readResult));
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "m_daSubscription_ReadCompleted");
            }
        }

        /// <summary>
        /// Maps both the VARIANT short names (I1, R8, BSTR and so on) and the .NET type names to a
        /// parse. Commas become dots first, so "12,5" with R8 gives 12.5, while "12,5" with I4
        /// becomes "12.5", fails Int32.Parse, is reported and yields null. A null value also yields
        /// null, and an unknown type name returns the string unchanged.
        /// </summary>
        private object GetTypedObject(string value, string nativeDatatypeName)
        {
            try
            {
                if (value != null)
                    switch (nativeDatatypeName)
                    {
                        case "I1":
                        case "SByte":
                            sbyte sbyteValue = System.SByte.Parse(value.Replace(',', '.'), m_numberFormat);
                            return sbyteValue;
                        case "I2":
                        case "Int16":
                            short shortValue = System.Int16.Parse(value.Replace(',', '.'), m_numberFormat);
                            return shortValue;
                        case "I4":
                        case "Int32":
                            int intValue = System.Int32.Parse(value.Replace(',', '.'), m_numberFormat);
                            return intValue;
                        case "I8":
                        case "Int64":
                            long longValue = System.Int64.Parse(value.Replace(',', '.'), m_numberFormat);
                            return longValue;
                        case "UI1":
                        case "Byte":
                            byte byteValue = System.Byte.Parse(value.Replace(',', '.'), m_numberFormat);
                            return byteValue;
                        case "UI2":
                        case "UInt16":
                            ushort ushortValue = System.UInt16.Parse(value.Replace(',', '.'), m_numberFormat);
                            return ushortValue;
                        case "UI4":
                        case "UInt32":
                            uint uintValue = System.UInt32.Parse(value.Replace(',', '.'), m_numberFormat);
                            return uintValue;
                        case "UI8":
                        case "UInt64":
                            ulong ulongValue = System.UInt64.Parse(value.Replace(',', '.'), m_numberFormat);
                            return ulongValue;
                        case "R4":
                        case "Single":
                            float floatValue = System.Single.Parse(value.Replace(',', '.'), m_numberFormat);
                            return floatValue;
                        case "R8":
                        // Currency values are parsed and written as a double here.
                        case "CY":
                        case "Double":
                            double doubleValue = System.Double.Parse(value.Replace(',', '.'), m_numberFormat);
                            return doubleValue;

                        // Strings pass through untouched, commas included.
                        case "BSTR":
                        case "String":
                            return value;
                        // Boolean.Parse accepts only "True" or "False" in any case, without the
                        // comma replacement; "1" or "0" fail and yield null.
                        case "BOOL":
                        case "Boolean":
                        case "Bool":
                            bool boolValue = System.Boolean.Parse(value);
                            return boolValue;
                        case "DATE":
                        case "DateTime":
                            System.DateTime DateTimeValue = System.DateTime.Parse(value, m_numberFormat);
                            return DateTimeValue;
                        case "DECIMAL":
                        case "Decimal":
                            decimal decimalValue = System.Decimal.Parse(value.Replace(',', '.'), m_numberFormat);
                            return decimalValue;
                        default:
                            return value;
                    }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "GetTypedObject");
            }
            return null;
        }

        public static string NormalizeServerUrl(string serverUrl, bool plusUrlStart)
        {
            string result = serverUrl;

            if (!string.IsNullOrEmpty(serverUrl))
            {
                result = Regex.Replace(serverUrl, "\\/\\{.+\\}", "");

                if (plusUrlStart)
                {
                    // IsMatch looks for the prefix anywhere in the text, not only at its start.
                    if (!Regex.IsMatch(result, "opcda:\\/\\/\\/")) // wenn "opcda:///" nicht drin ist (wegen Hashtable-Key), dann hinzufügen;
                        result = "opcda:///" + result;
                }
                else
                {
                    result = Regex.Replace(result, "opcda:\\/\\/\\/", ""); // "opcda:///" ganz entfernen;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first item's native type, or null when there is no item or reading it
        /// throws.
        /// </summary>
        public System.Type GetValueType()
        {
            System.Type returnType = null;
            try
            {
                if (m_daItems != null && m_daItems.Length > 0)
                    returnType = m_daItems[0].NativeDatatype;
            }
            catch (System.Exception Error) { WriteError(Error, "GetValueType"); }

            return returnType;
        }

        /// <summary>
        /// Refills the caller's object in place, creating it only when null, so anyone holding that
        /// reference sees the new content. Value2 and Quality2 are reset to null and 0xFFFF, the
        /// marker for unset quality. Exceptions are swallowed: with a ValueQT whose Data is null,
        /// TimeStamp and Quality are already set when ToString throws, and Value stays null.
        /// </summary>
        public static void ToResultItem(DaItem sourceItem, ref ReadResultItem targetItem)
        {
            try
            {
                if (targetItem == null)
                    targetItem = new ReadResultItem();
                else
                    targetItem.Clear();

                // A null source leaves a cleared object, not null, in the target.
                if (sourceItem == null)
                    return;

                targetItem.Id = sourceItem.Id;
                targetItem.DataType = sourceItem.NativeDatatype;
                targetItem.Value2 = null;
                targetItem.Quality2 = (EnumQuality)0xFFFF;
                if (sourceItem.ValueQT != null)
                {
                    targetItem.TimeStamp = sourceItem.ValueQT.TimeStamp;
                    targetItem.Quality = sourceItem.ValueQT.Quality;
                    targetItem.Value = sourceItem.ValueQT.Data.ToString();
                }
                else
                {
                    // Without a cached value the result is stamped with the local time and quality
                    // 0xFFFF.
                    targetItem.TimeStamp = DateTime.Now;
                    targetItem.Quality = (EnumQuality)0xFFFF;
                    targetItem.Value = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same mapping as the ref overload but always into a new object; a null source gives null,
        /// and a thrown exception returns the partly filled item.
        /// </summary>
        public static ReadResultItem ToResultItem(DaItem sourceItem)
        {
            if (sourceItem == null)
                return null;

            ReadResultItem resultItem = new ReadResultItem();
            try
            {
                resultItem.Id = sourceItem.Id;
                resultItem.DataType = sourceItem.NativeDatatype;
                resultItem.Value2 = null;
                resultItem.Quality2 = (EnumQuality)0xFFFF;
                if (sourceItem.ValueQT != null)
                {
                    resultItem.TimeStamp = sourceItem.ValueQT.TimeStamp;
                    resultItem.Quality = sourceItem.ValueQT.Quality;
                    resultItem.Value = sourceItem.ValueQT.Data.ToString();
                }
                else
                {
                    resultItem.TimeStamp = DateTime.Now;
                    resultItem.Quality = (EnumQuality)0xFFFF;
                    resultItem.Value = null;
                }
            }
            catch { }

            return resultItem;
        }

        private string CreateKey(string urlServer, string itemName, bool asynchronous)
        {
            string key = itemName;
            string typ = (asynchronous == true) ? "AC" : "SC";

            try
            {
                key = urlServer + "|" + itemName + "|" + typ;
            }
            catch { }

            return key;
        }

        /// <summary>
        /// Returns at once unless file logging is on and a path is set, so EventWriteLog and the
        /// log buffer are also fed only while file logging is enabled. The file is opened in append
        /// mode on every call. Failures go to WriteError, which does not call back into WriteLog
        /// for them.
        /// </summary>
        private void WriteLog(string logText)
        {
            try
            {
                if (!m_writeLogFile || string.IsNullOrEmpty(m_logFile))
                    return;

                using (FileStream fileStream = new FileStream(m_logFile, FileMode.Append))
                {
                    using (StreamWriter writer = new StreamWriter(fileStream))
                    {
                        System.DateTime now = System.DateTime.Now;
                        // Date and time use the current culture, then seconds and milliseconds are
                        // added; in a culture whose short time reads 14:05, the time 14:05:07.042
                        // is written as [date][14:05:07,042].
                        string zeit = "[" + now.Date.ToShortDateString() + "][" + now.ToShortTimeString() + ":" + now.Second.ToString("00") + "," + now.Millisecond.ToString("000") + "]";
                        string wohinLoggen = zeit + " " + logText;

                        writer.WriteLine(wohinLoggen);

                        if (EventWriteLog != null)
                        {
                            // Buffered lines are raised before the current one, so handlers
                            // receive them in the order they were written.
                            if (m_logPuffer != null && m_logPuffer.Count > 0)
                            {
                                foreach (string pufferedLog in m_logPuffer)
                                    EventWriteLog(this, new PufferErrorEvent(pufferedLog));
                                m_logPuffer.Clear();
                            }
                            EventWriteLog(this, new PufferErrorEvent(wohinLoggen));
                        }
                        else if(m_puffering)
                        {
                            if(m_logPuffer == null)
                                m_logPuffer = new List<string>();

                            m_logPuffer.Add(wohinLoggen);
                        }
                    }
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "WriteLog");
            }
        }

        /// <summary>
        /// GC.SuppressFinalize runs only after Dispose(true) returned, even when it returned early
        /// to wait for the workers.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "Dispose");
            }
        }

        /// <summary>
        /// Order matters: the dispose request is recorded and the timer stopped first; if a worker
        /// is busy it is cancelled and the method returns without marking the object disposed, and
        /// the worker's completion handler calls it again. Then the shared count drops, and only at
        /// 0 are subscription, items and session disconnected and removed and the table entries
        /// deleted.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!m_disposed)
                {
                    if (disposing)
                    {
                        m_disposeRequested = true;

                        if (m_timerReadPuffer != null)
                        {
                            m_timerReadPuffer.Stop();
                            m_timerReadPuffer.Dispose();
                            m_timerReadPuffer = null;
                        }

                        bool warteAufBackgrounds = false;
                        try
                        {
                            warteAufBackgrounds = false;

                            if (m_bkWorkerGet != null && m_bkWorkerGet.IsBusy)
                            {
                                m_bkWorkerGet.CancelAsync();
                                warteAufBackgrounds = true;
                            }

                            if (m_bkWorkerSet != null && m_bkWorkerSet.IsBusy)
                            {
                                m_bkWorkerSet.CancelAsync();
                                warteAufBackgrounds = true;
                            }

                            // Returning here leaves m_disposed false on purpose, so the repeated
                            // call from a RunWorkerCompleted handler still runs the teardown.
                            if (warteAufBackgrounds)
                                return;
                        }
                        catch (System.Exception Error)
                        {
                            WriteError(Error, "Dispose_BackgroundWorkerCancelAsync");
                        }

                        string key = CreateKey(m_urlServer, m_itemName, m_asynchronous);

                        if (s_connections != null && s_connections.ContainsKey(key))
                        {
                            cOPCDAReadWrite reference = (cOPCDAReadWrite)s_connections[key];
                            // If the key has no count entry, count stays 0 and the connection is
                            // torn down anyway.
                            int count = 0;

                            if (s_connectionCounts != null && s_connectionCounts.ContainsKey(key))
                            {
                                count = (int)s_connectionCounts[key];
                                s_connectionCounts[key] = --count;
                            }

                            // The objects torn down are the same shared ones every instance with
                            // this key copied, which is why this waits for the last holder.
                            if (count == 0) // Connection kappen
                            {
                                // CurrentState is read through ObjectSpaceElement; disconnecting
                                // is skipped when the subscription already reports DISCONNECTED.
                                if (((ObjectSpaceElement)m_daSubscription).CurrentState != Softing.OPCToolbox.Client.EnumObjectState.DISCONNECTED)
                                    m_daSubscription.Disconnect(new ExecutionOptions());

                                if (m_daItems != null && m_daItems.Length > 0)
                                {
                                    for (int i = 0; i < m_daItems.Length; i++)
                                    {
                                        DaItem item = m_daItems[i];

                                        try
                                        {
                                            m_daSubscription.RemoveDaItem(item);
                                        }
                                        catch { }

                                        item = null;
                                    }
                                }

                                try
                                {
                                    m_daSession.RemoveDaSubscription(m_daSubscription);
                                }
                                catch { }
                                m_daSubscription = null;

                                if (((ObjectSpaceElement)m_daSession).CurrentState != Softing.OPCToolbox.Client.EnumObjectState.DISCONNECTED)
                                    m_daSession.Disconnect(new ExecutionOptions());

                                try
                                {
                                    Softing.OPCToolbox.Client.Application.Instance.RemoveDaSession(m_daSession);
                                }
                                catch { }
                                m_daSession = null;

                                m_executionOptions = null;

                                s_connections.Remove(key);
                                s_connectionCounts.Remove(key);
                            }
                        }
                    }

                    m_disposed = true;
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "Dispose(bool)");
            }
        }

        /// <summary>
        /// The finalizer runs only the disposing false path, which just sets m_disposed and leaves
        /// all toolkit objects and shared counts as they are.
        /// </summary>
        ~cOPCDAReadWrite()
        {
            Dispose(false);
        }
        /// <summary>
        /// Wraps the text in an Exception so both error paths share one delivery route.
        /// </summary>
        private void WriteError(string errorText, string functionName)
        {
            try
            {
                WriteError(new System.Exception(errorText), functionName);
            }
            catch { }
        }
        /// <summary>
        /// With a handler attached, buffered errors are raised first, then this one. Without a
        /// handler, the error is kept only when buffering is on, and is dropped otherwise. It is
        /// also written to the log file when enabled, except for errors raised from WriteLog, which
        /// would loop.
        /// </summary>
        private void WriteError(System.Exception error, string functionName)
        {
            try
            {
                if (EventError != null)
                {
                    if (m_errorPuffer != null && m_errorPuffer.Count > 0)
                    {
                        foreach (ItemErrorEvent pufferedError in m_errorPuffer)
                            EventError(this, pufferedError);
                        m_errorPuffer.Clear();
                    }
                    EventError(this, new ItemErrorEvent(error, functionName));
                }
                else if (m_puffering)
                {
                    if(m_errorPuffer == null)
                        m_errorPuffer = new List<ItemErrorEvent>();

                    m_errorPuffer.Add(new ItemErrorEvent(error, functionName));
                }

                if (m_writeLogFile && error != null && functionName != "WriteLog")
                    WriteLog("Error: " + error.Message + " Function: " + functionName);
            }
            catch { }
        }

        /// <summary>
        /// Loops until cancellation: one poll of the cached value, then a sleep of ReadCycleTime
        /// ms, 25 by default. The thread is recorded so GetValueAsItem can abandon its retry loop
        /// as soon as cancellation is requested.
        /// </summary>
        private void bkWorkerGet_DoWork(object sender, DoWorkEventArgs e)
        {
            m_getWorkerThread = System.Threading.Thread.CurrentThread;
            while (!m_bkWorkerGet.CancellationPending)
            {
                GetValueAsItem(RetryReading);

                System.Threading.Thread.Sleep(ReadCycleTime);
            }
            m_getWorkerThread = null;
        }

        /// <summary>
        /// Starts a worker only while the field is null. The field is cleared in
        /// RunWorkerCompleted, so after a stop a new worker starts only once the old one has
        /// completed.
        /// </summary>
        private void StartAutoReading()
        {
            try
            {
                if (m_bkWorkerGet == null)
                {
                    m_bkWorkerGet = new BackgroundWorker();
                    m_bkWorkerGet.WorkerSupportsCancellation = true;
                    m_bkWorkerGet.DoWork += new DoWorkEventHandler(bkWorkerGet_DoWork);
                    m_bkWorkerGet.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerGet_RunWorkerCompleted);
                    m_bkWorkerGet.RunWorkerAsync();
                    m_runningWorkers++;
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "StartAutoReading");
            }
        }

        /// <summary>
        /// Clearing the field lets StartAutoReading create a new worker; when this was the last
        /// worker and Dispose already ran, the deferred teardown is run now.
        /// </summary>
        private void bkWorkerGet_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                m_bkWorkerGet = null;
                m_runningWorkers--;
                if (m_runningWorkers < 1 && m_disposeRequested)
                    Dispose(true);
            }
            catch { }
        }

        /// <summary>
        /// Only requests cancellation; the worker ends after its current poll and sleep.
        /// </summary>
        private void StopAutoReading()
        {
            try
            {
                if (m_bkWorkerGet != null && m_bkWorkerGet.IsBusy)
                    m_bkWorkerGet.CancelAsync();
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "StopAutoReading");
            }
        }

        /// <summary>
        /// Sets the size of the distinct-value list, makes sure the read worker runs, and returns a
        /// copy of the list. The list is created by the first good read, so early calls can return
        /// null.
        /// </summary>
        private string[] GetValue(int pufferSize)
        {
            try
            {
                m_pufferSize = pufferSize;
                GetValue(true);
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "GetValue");
            }

            if (m_readPuffer != null)
            {
                lock (m_readLock)
                {
                    return m_readPuffer.ToArray();
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Empties the distinct-value list under the read lock; the list object itself is kept.
        /// </summary>
        private void ClearReadPuffer()
        {
            lock (m_readLock)
            {
                if (m_readPuffer != null)
                    m_readPuffer.Clear();
            }
        }

        /// <summary>
        /// Active mode stops the read worker, polls the cache now and returns the value text, or
        /// null on failure. Passive mode only makes sure the worker runs and returns the last good
        /// value it stored, which is null until the first good read.
        /// </summary>
        public string GetValue(bool usePassiveReading)
        {
            string returnValue = null;

            try { 
            
                if (!usePassiveReading)
                {
                    if (m_bkWorkerGet != null && m_bkWorkerGet.IsBusy) StopAutoReading();

                    m_readResult = GetValueAsItem(RetryReading);

                    if (m_readResult != null) returnValue = m_readResult.Value;
                }
                else
                {
                    StartAutoReading();
                    lock (m_readLock)
                    {
                        if (m_lastReadResult != null) returnValue = m_lastReadResult.Value;
                    }
                }
            }
            catch (System.Exception Error){ WriteError(Error, "GetValue"); }

            return returnValue;
        }

        /// <summary>
        /// As GetValue, but returns the whole result. Passive mode returns a clone taken under the
        /// lock, while active mode returns the shared m_readResult that later reads overwrite.
        /// </summary>
        public ReadResultItem GetValueItem(bool usePassiveReading)
        {
            try
            {
                if (!usePassiveReading)
                {
                    if (m_bkWorkerGet != null && m_bkWorkerGet.IsBusy)
                        StopAutoReading();

                    return GetValueAsItem(RetryReading);
                }
                else
                {
                    StartAutoReading();
                    lock (m_readLock)
                    {
                        if (m_lastReadResult != null)
                            return m_lastReadResult.Clone();
                    }
                }
            }
            catch (System.Exception Error) { WriteError(Error, "GetValueItem"); }

            return null;
        }

        /// <summary>
        /// Checks connection, item, read rights and session state, then polls the cached quality. A
        /// good value refreshes m_readResult with the pass count, m_lastReadResult and the
        /// distinct-value list; any failure is reported and returns null.
        /// </summary>
        private ReadResultItem GetValueAsItem(bool retryReadingIfFailed)
        {
            try
            {
                if (!IsConnected)
                {
                    WriteError("Trying reading with closed connection.", "GetValue");
                    return null;
                }
                if (m_daItems == null || m_daItems.Length < 1 || m_daItems[0] == null)
                {
                    WriteError("Missing defined DAItem.", "GetValue");
                    return null;
                }
                if(m_daItems[0].AccessRights != EnumAccessRights.READABLE && m_daItems[0].AccessRights != EnumAccessRights.READWRITEABLE) 
                {
                    WriteError("Item is not readable.", "GetValue");
                    return null;
                }
                if(m_daSession == null || m_daSession.CurrentState == EnumObjectState.DISCONNECTED)
                {
                    WriteError("Trying reading item while closed connection.", "GetValue");
                    return null;
                }

                // Starting at 0xFFFF, never equal to QualityGood, guarantees at least one pass of
                // the loop.
                EnumQuality quality = (EnumQuality)0xFFFF;
                int retryCount = 0;
                // This polls the item's cached ValueQT instead of issuing a server read. It stops
                // when the quality equals QualityGood, when the retries run out or when the
                // auto-reader, running this, is cancelling. RetryCount counts passes, so a value that is good at
                // once gives 1.
                while ((int)quality != QualityGood && retryCount++ < m_maxRetries && (m_bkWorkerGet == null || m_getWorkerThread != System.Threading.Thread.CurrentThread || !m_bkWorkerGet.CancellationPending))
                {
                    quality = m_daItems[0].ValueQT.Quality;

                    // Without retry exactly one sample of the cache is taken.
                    if (!retryReadingIfFailed)
                        break;

                    if(SleepBetweenRetries)
                        if ((int)quality != QualityGood)
                            System.Threading.Thread.Sleep(m_retrySleep);
                }

                if ((int)quality == QualityGood)
                {
                    WriteLog("GetValue: Successful read value! (" + m_daItems[0].ValueQT.Data.ToString());

                    // Both refills happen under m_readLock because passive readers and the timer
                    // read these objects from other threads.
                    lock (m_readLock)
                    {
                        ToResultItem(m_daItems[0], ref m_readResult);
                        if (m_readResult != null)
                            m_readResult.RetryCount = retryCount;
                    }

                    try
                    {
                        lock (m_readLock)
                        {
                            ToResultItem(m_daItems[0], ref m_lastReadResult);
                        }
                    }
                    catch { }

                    try
                    {
                        // A value is added only when its text differs from the last entry. When
                        // the list is full the oldest entries are cut so the add keeps it at size:
                        // with size 3 and [a,b,c], reading d removes 3-3+1=1 entry and gives
                        // [b,c,d]; reading d again adds nothing.
                        if (m_pufferSize > 0)
                        {
                            lock (m_readLock)
                            {
                                if (m_readPuffer == null)
                                    m_readPuffer = new System.Collections.Generic.List<string>(m_pufferSize);

                                object value = m_daItems[0].ValueQT.Data;
                                if (value != null)
                                {
                                    if(m_readPuffer.Count < 1 || value.ToString() != m_readPuffer[m_readPuffer.Count - 1])
                                    {
                                        if(m_readPuffer.Count >= m_pufferSize)
                                            m_readPuffer.RemoveRange(0, Math.Max(0, m_readPuffer.Count - m_pufferSize + 1));

                                        m_readPuffer.Add(value.ToString());
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception Error) { WriteError(Error, "GetValueAsItem_ReadingPuffer"); }

                    // Returns the shared m_readResult object, not a copy.
                    return m_readResult;
                }
                else
                {
                    WriteError("Failed reading value: " + m_itemName, "GetValue");
                }
            }
            catch (System.Exception Error) { WriteError(Error, "GetValue"); }

            return null;
        }

        /// <summary>
        /// Unlike the polling reads, this sends a real Read to the server with MaxAge, after the
        /// same checks and after stopping the read worker. The values and results it returns are
        /// not used here; in asynchronous mode the outcome arrives in
        /// m_daSubscription_ReadCompleted.
        /// </summary>
        public void GetValueAsync()
        {
            try
            {
                if (!IsConnected)
                {
                    WriteError("Trying reading with closed connection.", "GetValueAsync");
                    return;
                }
                if (m_daItems == null || m_daItems.Length < 1 || m_daItems[0] == null)
                {
                    WriteError("Missing defined DAItem.", "GetValueAsync");
                    return;
                }
                if (m_daItems[0].AccessRights != EnumAccessRights.READABLE && m_daItems[0].AccessRights != EnumAccessRights.READWRITEABLE)
                {
                    WriteError("Item is not readable.", "GetValue");
                    return;
                }
                if (m_daSession == null || m_daSession.CurrentState == EnumObjectState.DISCONNECTED)
                {
                    WriteError("Trying reading item while closed connection.", "GetValueAsync");
                    return;
                }

                if (m_bkWorkerGet != null && m_bkWorkerGet.IsBusy) StopAutoReading();

                Softing.OPCToolbox.EnumResultCode readResult = EnumResultCode.S_FALSE;
                ValueQT[] values = null;
                int[] results = null;

                readResult = (EnumResultCode)m_daSubscription.Read(m_maxAge, m_daItems, out values, out results, m_executionOptions);

                // Raised on every call so each request gets its own execution context.
                m_executionOptions.ExecutionContext++;

                if (readResult == EnumResultCode.S_OK)
                    WriteLog("GetValueAsync: Successful read value.");
                else
                    WriteError("Failed reading value.", "GetValueAsync");
            }
            catch (System.Exception Error) { WriteError(Error, "GetValueAsync"); }
        }

        /// <summary>
        /// Writes when the requested value changes, and otherwise rewrites it every twelfth pass:
        /// after a good write oldCount is 0, the unchanged check passes only once oldCount reaches
        /// 11, then resets. A write that does not end with good quality sets oldValue to "" so the
        /// next pass writes again.
        /// </summary>
        private void bkWorkerSet_DoWork(object sender, DoWorkEventArgs e)
        {
            string oldValue = "";
            int oldCount = 0;

            BackgroundWorker worker = (BackgroundWorker)sender;
            while (!worker.CancellationPending)
            {
                try
                {
                    string value = null;
                    lock (m_writeLock) { value = m_valueToWrite; }

                    if (value != oldValue || oldCount++ > 10)
                    {
                        ReadResultItem resultItem = SetValueActive(value, RetryWriting);
                        if (resultItem != null && (int)resultItem.Quality == QualityGood)
                        {
                            oldValue = value;
                            oldCount = 0;
                        }
                        else
                            oldValue = "";
                    }
                }
                catch { }

                // WriteCycleTime is 25 ms by default, so an unchanged value is rewritten about
                // every 300 ms plus the write time.
                System.Threading.Thread.Sleep(WriteCycleTime);
            }
        }

        /// <summary>
        /// Starts the write worker only while the field is null; StopAutoWriting clears it at once,
        /// so a new worker can start before the old one has completed.
        /// </summary>
        private void StartAutoWriting()
        {
            try
            {
                if (m_bkWorkerSet == null)
                {
                    m_bkWorkerSet = new BackgroundWorker();
                    m_bkWorkerSet.WorkerSupportsCancellation = true;
                    m_bkWorkerSet.DoWork += new DoWorkEventHandler(bkWorkerSet_DoWork);
                    m_bkWorkerSet.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerSet_RunWorkerCompleted);
                    m_bkWorkerSet.RunWorkerAsync();
                    m_runningWorkers++;
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "StartAutoWriting");
            }
        }

        /// <summary>
        /// The field is cleared only if it still holds this worker, since StopAutoWriting may
        /// already have replaced it; the running count is lowered in any case.
        /// </summary>
        private void bkWorkerSet_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (m_bkWorkerSet == sender)
                    m_bkWorkerSet = null;
                m_runningWorkers--;
                if (m_runningWorkers < 1 && m_disposeRequested)
                    Dispose(true);
            }
            catch { }
        }

        /// <summary>
        /// Cancels, disposes and drops the worker at once; the old worker still ends its current
        /// pass and its completion handler still lowers the running count.
        /// </summary>
        private void StopAutoWriting()
        {
            try
            {
                if (m_bkWorkerSet != null && m_bkWorkerSet.IsBusy)
                {
                    m_bkWorkerSet.CancelAsync();
                    m_bkWorkerSet.Dispose();
                    m_bkWorkerSet = null;
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "StopAutoReading");
            }
        }

        /// <summary>
        /// Active mode stops the write worker and writes with confirmation polling, discarding the
        /// result. Passive mode starts the worker and hands it the value, which it then keeps
        /// writing.
        /// </summary>
        public void SetValue(string value, bool usePassiveWriting)
        {
            try
            {
                if (!usePassiveWriting)
                {
                    if (m_bkWorkerSet != null && m_bkWorkerSet.IsBusy) StopAutoWriting();

                    SetValueActive(value, RetryWriting);
                }
                else
                {
                    // The worker is started before the value is stored, so its first pass can see
                    // the previous or a null value.
                    StartAutoWriting();
                    lock (m_writeLock)
                    {
                        m_valueToWrite = value;
                    }
                }
            }
            catch (System.Exception Error)
            {
                WriteError(Error, "SetValue");
            }
        }

        /// <summary>
        /// True only when SetValueActive confirmed the value with exactly good quality.
        /// </summary>
        private bool SetValue(string value)
        {
            ReadResultItem resultItem = SetValueActive(value, RetryWriting);

            if (resultItem != null)
                return ((int)resultItem.Quality == QualityGood);

            return false;
        }

        /// <summary>
        /// The type name comes from the item's native type, such as typeof(int).Name giving
        /// "Int32", unless WriteDataType overrides it. Both the parsed value and the cached value
        /// are compared through ToString, so "3,50" parsed as the double 3.5 matches a cached 3.5.
        /// Success needs the matching text and good quality; the result lands in the shared
        /// m_writeResult.
        /// </summary>
        public ReadResultItem SetValueActive(string value, bool retryWritingIfFailed)
        {
            try
            {
                if (m_daItems == null || m_daItems.Length < 1 || m_daItems[0] == null)
                {
                    WriteError("Missing defined DAItem.", "SetValueActive");
                    return null;
                }
                if (m_daItems[0].AccessRights != EnumAccessRights.WRITEABLE && m_daItems[0].AccessRights != EnumAccessRights.READWRITEABLE)
                {
                    WriteError("Item is not writable.", "SetValueActive");
                    return null;
                }
                if (m_daSession.CurrentState == EnumObjectState.DISCONNECTED)
                {
                    WriteError("Trying setting item while closed connection.", "SetValueActive");
                    return null;
                }

                string dataTypeName = m_daItems[0].NativeDatatype.Name;
                if (WriteDataType != DataType.NOTHING)
                    dataTypeName = WriteDataType.ToString();

                object typedValue = GetTypedObject(value, dataTypeName);
                // A null here means the text could not be parsed for that type, and nothing is
                // sent.
                if (typedValue == null)
                {
                    WriteError("Value is not valide! Won't write value!", "SetValueActive");
                    return null;
                }
                string typedText = typedValue.ToString();

                ValueQT[] valuesToWrite = new ValueQT[1];
                valuesToWrite[0] = new ValueQT(typedValue, (EnumQuality)0xFFFF, new DateTime());

                EnumResultCode writeResult = EnumResultCode.S_OK;
                int[] results = null;

                int count = 0;
                // Success is judged by the subscription's cached value, not by the Write return
                // code. The loop runs until the cached value's text equals the parsed value's text,
                // or the retries run out. With m_maxRetries 20 it makes up to 21 passes, and a
                // write is sent only where (count - 1) % m_writeEvery is 0, i.e. at counts 1, 11
                // and 21. If the cache already shows the value, no write is sent and RetryCount is
                // 0.
                while ((m_daItems[0].ValueQT.Data == null || m_daItems[0].ValueQT.Data.ToString() != typedText) && count++ <= m_maxRetries)
                {
                    // No write is sent while the write worker's cancellation is pending, whichever
                    // thread runs this.
                    if ((count - 1) % m_writeEvery == 0)
                        if (m_bkWorkerSet == null || !m_bkWorkerSet.CancellationPending)
                        {
                            writeResult = (EnumResultCode)m_daSubscription.Write(m_daItems, valuesToWrite, out results, m_executionOptions);
                            m_executionOptions.ExecutionContext++;
                        }

                    // Without retry the loop makes one pass, sending at most one write and not
                    // waiting for confirmation.
                    if (!retryWritingIfFailed)
                        break;

                    // Every pass waits 1 ms for the cache to update, and a further m_retrySleep ms
                    // when the last write failed or the cached quality is not good.
                    System.Threading.Thread.Sleep(1);
                    if (SleepBetweenRetries)
                        if (writeResult != Softing.OPCToolbox.EnumResultCode.S_OK || (int)m_daItems[0].ValueQT.Quality != QualityGood)
                            System.Threading.Thread.Sleep(m_retrySleep);
                }

                // Both checks are needed: a cached value with the right text but quality other
                // than 0xC0 still counts as a failed write.
                if (m_daItems[0].ValueQT.Data != null && m_daItems[0].ValueQT.Data.ToString() == typedText && (int)m_daItems[0].ValueQT.Quality == QualityGood)
                {
                    if (m_writeResult == null)
                        m_writeResult = new ReadResultItem();
                    else
                        m_writeResult.Clear();

                    m_writeResult.TimeStamp = m_daItems[0].ValueQT.TimeStamp;
                    m_writeResult.Value = m_daItems[0].ValueQT.Data.ToString();
                    m_writeResult.Id = m_daItems[0].Id;
                    m_writeResult.Quality = m_daItems[0].ValueQT.Quality;
                    m_writeResult.RetryCount = count;

                    WriteLog("Successful wrote value: " + m_itemName + " > " + value);

                    return m_writeResult;
                }
                else
                {
                    WriteError("Failed writing value: " + m_itemName + " > " + value + " | ConnectionState=" + ((m_daSession != null) ? m_daSession.CurrentState.ToString() : "Null") + " | SubscriptionState=" + ((m_daSubscription != null) ? m_daSubscription.CurrentState.ToString() : "Null"), "SetValueActive");
                }
            }
            catch (System.Exception Error) { WriteError(Error, "SetValueActive"); }

            return null;
        }

        /// <summary>
        /// Same checks and conversion as SetValueActive, then one Write with no confirmation
        /// polling and the write worker stopped. In asynchronous mode the outcome arrives in
        /// m_daSubscription_WriteCompleted.
        /// </summary>
        public void SetValueAsync(string value)
        {
            try
            {
                if (m_daItems == null || m_daItems.Length < 1 || m_daItems[0] == null)
                {
                    WriteError("Missing defined DAItem.", "SetValueAsync");
                    return;
                }
                if (m_daItems[0].AccessRights != EnumAccessRights.WRITEABLE && m_daItems[0].AccessRights != EnumAccessRights.READWRITEABLE)
                {
                    WriteError("Item is not writable.", "SetValue");
                    return;
                }
                if (m_daSession.CurrentState == EnumObjectState.DISCONNECTED)
                {
                    WriteError("Trying setting item while closed connection.", "SetValueAsync");
                    return;
                }

                string dataTypeName = m_daItems[0].NativeDatatype.Name;
                if (WriteDataType != DataType.NOTHING)
                    dataTypeName = WriteDataType.ToString();

                object typedValue = GetTypedObject(value, dataTypeName);
                if (typedValue == null)
                {
                    WriteError("Value if not valide! Won't write value!", "SetValueAsync");
                    return;
                }

                if (m_bkWorkerSet != null && m_bkWorkerSet.IsBusy) StopAutoWriting();

                ValueQT[] valuesToWrite = new ValueQT[1];
                valuesToWrite[0] = new ValueQT(typedValue, (EnumQuality)0xFFFF, new DateTime());

                int[] results = null;

                m_daSubscription.Write(m_daItems, valuesToWrite, out results, m_executionOptions);

                m_executionOptions.ExecutionContext++;
            }
            catch (System.Exception Error) { WriteError(Error, "SetValueAsync"); }
        }

        /// <summary>
        /// Each tick reads with the usual polling and stores a clone, so later reads cannot change
        /// stored entries. A result is added only when its Value differs from the last entry, then
        /// the list is re-sorted by TimeStamp. The tick runs on a pool thread, so GetValueAsItem
        /// never treats it as the cancelled read worker.
        /// </summary>
        private void timerReadPuffer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ReadResultItem resultItem = GetValueAsItem(RetryReading);
                if (resultItem == null)
                    return;

                lock (m_readLock)
                {
                    resultItem = resultItem.Clone();
                    if (m_readResultPuffer == null) m_readResultPuffer = new System.Collections.Generic.List<ReadResultItem>();

                    bool isUpdate = true;
                    if(m_readResultPuffer.Count > 0)
                    {
                        ReadResultItem lastItem = m_readResultPuffer[m_readResultPuffer.Count - 1];
                        if (lastItem.Value == resultItem.Value)
                            isUpdate = false;
                    }
                    if(isUpdate)
                    {
                        m_readResultPuffer.Add(resultItem);
                        m_readResultPuffer.Sort(new THandlerReadValue());
                    }

                    // At most one entry is added per tick, so removing the earliest one when the
                    // count passes 1000 keeps the list at 1000.
                    if (m_readResultPuffer != null && m_readResultPuffer.Count > 1000) m_readResultPuffer.RemoveAt(0);
                }
            }
            catch (System.Exception Error) { WriteError(Error, "timerReadPuffer_Elapsed"); }
        }

        /// <summary>
        /// Empties the timer history; ReadPuffer then returns an empty array rather than null.
        /// </summary>
        public void ClearReadResultPuffer()
        {
            if (m_readResultPuffer != null)
                m_readResultPuffer.Clear();
        }

        #endregion

        #region new class

        /// <summary>
        /// Value, Quality and TimeStamp describe the item's cached value; Value2 and Quality2 hold
        /// the value reported by a callback, when there is one. A quality of 0xFFFF marks a quality
        /// that was never set.
        /// </summary>
        public class ReadResultItem
        {
            public string Value;
            public string Value2;
            public string Id;
            public System.Type DataType;
            public bool IsDataTypeSupported;
            public uint ExecutionContext;
            public int RetryCount;
            public System.DateTime TimeStamp = System.DateTime.MinValue;
            public Softing.OPCToolbox.EnumQuality Quality = (Softing.OPCToolbox.EnumQuality)0xFFFF;
            public Softing.OPCToolbox.EnumQuality Quality2 = (Softing.OPCToolbox.EnumQuality)0xFFFF;

            public ReadResultItem() { }
            /// <summary>
            /// Resets every field to the same state a new instance has, so reused result objects
            /// carry nothing over.
            /// </summary>
            public void Clear()
            {
                TimeStamp = System.DateTime.MinValue;
                Value = null;
                Value2 = null;
                Id = null;
                Quality = (Softing.OPCToolbox.EnumQuality)0xFFFF;
                Quality2 = (Softing.OPCToolbox.EnumQuality)0xFFFF;
                this.DataType = null;
                IsDataTypeSupported = false;
                ExecutionContext = 0;
                RetryCount = 0;
            }
            public ReadResultItem(System.DateTime _datetime, string _value, string _id)
            {
                TimeStamp = _datetime;
                Value = _value;
                Id = _id;
            }
            public ReadResultItem(System.DateTime _datetime, string _value, string _id, Softing.OPCToolbox.EnumQuality _quality)
            {
                TimeStamp = _datetime;
                Value = _value;
                Id = _id;
                Quality = _quality;
            }

            /// <summary>
            /// A shallow copy is enough to be independent: the fields are strings, a Type and value
            /// types, none of which this class changes in place.
            /// </summary>
            public ReadResultItem Clone()
            {
                return (ReadResultItem)MemberwiseClone();
            }

            /// <summary>
            /// Writes the date, "|", the short time, ":", two-digit seconds and three-digit
            /// milliseconds, then the value text or nothing when Value is null.
            /// </summary>
            public override string ToString()
            {
                string timeText = this.TimeStamp.ToShortDateString() + "|" + this.TimeStamp.ToShortTimeString() + ":" + this.TimeStamp.Second.ToString("00") + this.TimeStamp.Millisecond.ToString("000");
                return timeText + ((this.Value != null) ? this.Value : "");
            }
        }

        #endregion

        #region EventArgs

        /// <summary>
        /// FunctionName is the label the caller passed to WriteError, such as "GetValue" for
        /// failures inside GetValueAsItem, not always the method where the error arose.
        /// </summary>
        public class ItemErrorEvent : System.EventArgs
        {
            public System.Exception Error;
            public string FunctionName;

            public ItemErrorEvent(System.Exception _error, string _functionName)
            {
                Error = _error;
                FunctionName = _functionName;
            }
        }

        /// <summary>
        /// Used for both read and write completion; Item is the shared result object, which is
        /// refilled by the next callback.
        /// </summary>
        public class ReadCompleteEvent : System.EventArgs
        {
            public cOPCDAReadWrite.ReadResultItem Item;

            public ReadCompleteEvent(cOPCDAReadWrite.ReadResultItem _item)
            {
                Item = _item;
            }
        }

        /// <summary>
        /// Item is the shared m_valueChangedResult, so a handler that keeps it sees later
        /// notifications overwrite it.
        /// </summary>
        public class ValueEvent : System.EventArgs
        {
            public cOPCDAReadWrite.ReadResultItem Item;

            public ValueEvent(cOPCDAReadWrite.ReadResultItem _item)
            {
                Item = _item;
            }
        }

        /// <summary>
        /// Carries a timestamped log line from WriteLog, not an error.
        /// </summary>
        public class PufferErrorEvent : System.EventArgs
        {
            public string LogText;

            public PufferErrorEvent(string _logText)
            {
                LogText = _logText;
            }
        }

        /// <summary>
        /// Orders results by TimeStamp, oldest first, with a null entry placed before any other;
        /// the timer's history uses this sort.
        /// </summary>
        public class THandlerReadValue : System.Collections.Generic.IComparer<cOPCDAReadWrite.ReadResultItem>
        {
            public int Compare(cOPCDAReadWrite.ReadResultItem x, cOPCDAReadWrite.ReadResultItem y)
            {
                if (x == null)
                    return -1;

                if (y == null)
                    return 1;

                return System.DateTime.Compare(x.TimeStamp, y.TimeStamp);
            }
        }

        /// <summary>
        /// Value is copied from Item when the event is built, so it keeps this notification's text
        /// even after the shared Item object is refilled.
        /// </summary>
        public class DataChangedValueEvent : System.EventArgs
        {
            public cOPCDAReadWrite.ReadResultItem Item;

            public string Value;

            public DataChangedValueEvent(cOPCDAReadWrite.ReadResultItem _item)
            {
                Item = _item;

                if(Item != null)
                    Value = Item.Value;
            }
        }

        #endregion
    }
}
