// Stand-in for the Softing OPC Toolbox .NET client (Softing.OPCToolbox, Softing.OPCToolbox.Client),
// which no package registry serves. Only the members that src/z_opcReadWrite calls, plus the
// browsing that the OPC search controls use. There is no COM/DCOM here: the OPC DA server the
// client talks to is a server kept in memory in this process (MemoryDaServer), so a read returns
// what a write stored. Licence activation refuses every key, as no licence can be had.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Softing.OPCToolbox
{
    /// <summary>OPC DA quality of a value (low byte of the OPC quality word).</summary>
    public enum EnumQuality
    {
        BAD_WAITING_FOR_INITIAL_DATA = 0x20,
        GOOD = 0xC0
    }

    public enum EnumResultCode
    {
        S_OK = 0,
        S_FALSE = 1,
        E_FAIL = unchecked((int)0x80004005),
        E_INVALIDARG = unchecked((int)0x80070057),
        E_BADTYPE = unchecked((int)0xC0040004),
        E_UNKNOWNITEMID = unchecked((int)0xC0040007),
        E_NOTCONNECTED = unchecked((int)0x80040200)
    }

    public static class ResultCode
    {
        public static bool FAILED(int result) { return result < 0; }
    }

    public enum EnumFeature
    {
        DA_CLIENT
    }

    public enum EnumAccessRights
    {
        READABLE = 1,
        WRITEABLE = 2,
        READWRITEABLE = 3
    }

    /// <summary>A value with its quality and time stamp.</summary>
    public class ValueQT
    {
        readonly object data;
        readonly EnumQuality quality;
        readonly DateTime timeStamp;

        public ValueQT(object data, EnumQuality quality, DateTime timeStamp)
        {
            this.data = data;
            this.quality = quality;
            this.timeStamp = timeStamp;
        }

        public object Data { get { return data; } }

        public EnumQuality Quality { get { return quality; } }

        public DateTime TimeStamp { get { return timeStamp; } }
    }
}

namespace Softing.OPCToolbox.Client
{
    using Softing.OPCToolbox;

    public enum EnumExecutionType
    {
        SYNCHRONOUS,
        ASYNCHRONOUS
    }

    public class ExecutionOptions
    {
        public EnumExecutionType ExecutionType = EnumExecutionType.SYNCHRONOUS;

        public uint ExecutionContext;
    }

    public enum EnumObjectState
    {
        DISCONNECTED,
        CONNECTED,
        ACTIVATED
    }

    public delegate void DataChangedEventHandler(DaSubscription aDaSubscription, DaItem[] items, ValueQT[] values, int[] results);

    public delegate void SubscriptionReadEventHandler(DaSubscription aDaSubscription, uint executionContext, DaItem[] items, ValueQT[] values, int[] results, int result);

    public delegate void SubscriptionWriteEventHandler(DaSubscription aDaSubscription, uint executionContext, DaItem[] items, ValueQT[] values, int[] results, int result);

    public delegate void ValueChangedEventHandler(DaItem aDaItem, ValueQT aValue);

    /// <summary>Session, subscription or item: an object that is connected to the server or not.</summary>
    public abstract class ObjectSpaceElement
    {
        EnumObjectState state = EnumObjectState.DISCONNECTED;

        public EnumObjectState CurrentState
        {
            get { return state; }
            protected set { state = value; }
        }

        /// <summary>
        /// Connects (active: and activates) the element; deep also connects its children.
        /// </summary>
        public virtual int Connect(bool deep, bool active, ExecutionOptions executionOptions)
        {
            // Execution options are not read in this stub. Even when asynchronous execution is
            // asked for, the state has already changed when the call returns, whereas an
            // asynchronous call to the toolbox returns before the server has done the work.
            CurrentState = active ? EnumObjectState.ACTIVATED : EnumObjectState.CONNECTED;
            return (int)EnumResultCode.S_OK;
        }

        public virtual int Disconnect(ExecutionOptions executionOptions)
        {
            CurrentState = EnumObjectState.DISCONNECTED;
            return (int)EnumResultCode.S_OK;
        }
    }

    /// <summary>The toolbox's process-wide client application.</summary>
    public class Application
    {
        static readonly Application instance = new Application();
        readonly List<DaSession> sessions = new List<DaSession>();

        public static Application Instance { get { return instance; } }

        public int Initialize()
        {
            return (int)EnumResultCode.S_OK;
        }

        /// <summary>No licence key can be checked here, so every key is refused.</summary>
        public int Activate(EnumFeature feature, string licenseKey)
        {
            return (int)EnumResultCode.E_FAIL;
        }

        internal void AddDaSession(DaSession session)
        {
            lock (sessions) sessions.Add(session);
        }

        internal List<DaSession> SessionsOf(MemoryDaServer server)
        {
            lock (sessions) return sessions.FindAll(delegate (DaSession s) { return s.server == server; });
        }

        public int RemoveDaSession(DaSession session)
        {
            if (session == null) return (int)EnumResultCode.E_INVALIDARG;
            if (session.CurrentState != EnumObjectState.DISCONNECTED) session.Disconnect(new ExecutionOptions());
            lock (sessions) sessions.Remove(session);
            return (int)EnumResultCode.S_OK;
        }
    }

    /// <summary>Connection to one OPC DA server, given by its URL ("opcda:///ProgId/{CLSID}").</summary>
    public class DaSession : ObjectSpaceElement
    {
        readonly string url;
        readonly List<DaSubscription> subscriptions = new List<DaSubscription>();
        internal MemoryDaServer server;

        public DaSession(string url)
        {
            this.url = url;
            Application.Instance.AddDaSession(this);
        }

        internal DaSubscription[] SubscriptionList
        {
            get { lock (subscriptions) return subscriptions.ToArray(); }
        }

        internal void AddDaSubscription(DaSubscription subscription)
        {
            lock (subscriptions) subscriptions.Add(subscription);
        }

        public override int Connect(bool deep, bool active, ExecutionOptions executionOptions)
        {
            server = MemoryDaServer.Get(url);
            base.Connect(deep, active, executionOptions);
            if (deep)
                foreach (DaSubscription s in SubscriptionList)
                    s.Connect(true, active, executionOptions);
            return (int)EnumResultCode.S_OK;
        }

        public override int Disconnect(ExecutionOptions executionOptions)
        {
            foreach (DaSubscription s in SubscriptionList)
                if (s.CurrentState != EnumObjectState.DISCONNECTED) s.Disconnect(executionOptions);
            server = null;
            return base.Disconnect(executionOptions);
        }

        public int RemoveDaSubscription(DaSubscription subscription)
        {
            if (subscription == null) return (int)EnumResultCode.E_INVALIDARG;
            if (subscription.CurrentState != EnumObjectState.DISCONNECTED) subscription.Disconnect(new ExecutionOptions());
            lock (subscriptions) subscriptions.Remove(subscription);
            return (int)EnumResultCode.S_OK;
        }

        /// <summary>
        /// Lists the address space below the branch rootItemId ("" or null for the top): the
        /// next level of the item ids, which are split at ".".
        /// </summary>
        public int Browse(string rootItemId, out DaAddressSpaceElement[] elements, ExecutionOptions executionOptions)
        {
            elements = null;
            MemoryDaServer s = server;
            if (s == null || CurrentState == EnumObjectState.DISCONNECTED) return (int)EnumResultCode.E_NOTCONNECTED;
            elements = s.Browse(rootItemId).ToArray();
            return (int)EnumResultCode.S_OK;
        }
    }

    /// <summary>One entry of the server's address space: a branch or an item.</summary>
    public class DaAddressSpaceElement
    {
        public string Name;
        public string ItemId;
        public bool IsItem;
        public bool HasChildren;
        public Type DataType;
        public EnumAccessRights AccessRights;
    }

    /// <summary>Lists the OPC DA servers that can be reached from this machine.</summary>
    public class ServerBrowser
    {
        readonly string ipAddress;

        public ServerBrowser(string ipAddress)
        {
            this.ipAddress = ipAddress;
        }

        public int Browse(out ServerBrowserData[] serverData, ExecutionOptions executionOptions)
        {
            serverData = null;
            // Only the servers of this machine can be reached.
            if (!string.IsNullOrEmpty(ipAddress) && ipAddress != "localhost" && ipAddress != "127.0.0.1" &&
                !string.Equals(ipAddress, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return (int)EnumResultCode.E_FAIL;
            List<ServerBrowserData> list = new List<ServerBrowserData>();
            foreach (string progId in MemoryDaServer.ProgIds)
                list.Add(new ServerBrowserData() { ProgId = progId, Url = "opcda:///" + progId });
            serverData = list.ToArray();
            return (int)EnumResultCode.S_OK;
        }
    }

    public class ServerBrowserData
    {
        public string Url;
        public string ProgId;
    }

    /// <summary>A group of items that the server keeps up to date at UpdateRate.</summary>
    public class DaSubscription : ObjectSpaceElement
    {
        readonly DaSession session;
        readonly List<DaItem> items = new List<DaItem>();
        public event DataChangedEventHandler DataChanged;
        public event SubscriptionReadEventHandler ReadCompleted;
        public event SubscriptionWriteEventHandler WriteCompleted;

        /// <summary>
        /// The updateRate argument is ignored in this stub. An OPC DA server sends a subscription's
        /// changes at its update rate, but here DataChanged fires during the Write call that causes
        /// the change.
        /// </summary>
        public DaSubscription(uint updateRate, DaSession parentSession)
        {
            session = parentSession;
            if (session != null) session.AddDaSubscription(this);
        }

        public DaSession DaSession { get { return session; } }

        public DaItem[] ItemList
        {
            get { lock (items) return items.ToArray(); }
        }

        internal MemoryDaServer Server
        {
            get { return session != null ? session.server : null; }
        }

        internal void AddDaItem(DaItem item)
        {
            lock (items) items.Add(item);
        }

        public int RemoveDaItem(DaItem item)
        {
            if (item == null) return (int)EnumResultCode.E_INVALIDARG;
            if (item.CurrentState != EnumObjectState.DISCONNECTED) item.Disconnect(new ExecutionOptions());
            lock (items) items.Remove(item);
            return (int)EnumResultCode.S_OK;
        }

        /// <summary>Connecting a subscription connects its session first, as the toolbox does.</summary>
        public override int Connect(bool deep, bool active, ExecutionOptions executionOptions)
        {
            if (session != null && session.CurrentState == EnumObjectState.DISCONNECTED)
                session.Connect(false, active, executionOptions);
            if (Server == null) return (int)EnumResultCode.E_NOTCONNECTED;
            base.Connect(deep, active, executionOptions);
            if (deep)
                foreach (DaItem item in ItemList)
                    item.Connect(false, active, executionOptions);
            return (int)EnumResultCode.S_OK;
        }

        public override int Disconnect(ExecutionOptions executionOptions)
        {
            foreach (DaItem item in ItemList)
                if (item.CurrentState != EnumObjectState.DISCONNECTED) item.Disconnect(executionOptions);
            return base.Disconnect(executionOptions);
        }

        static bool Async(ExecutionOptions o)
        {
            return o != null && o.ExecutionType == EnumExecutionType.ASYNCHRONOUS;
        }

        /// <summary>
        /// Reads the items from the server (maxAge: a cached value not older than this many ms
        /// is good enough, which the memory server always has). Asynchronous reads return at once
        /// and deliver the values through ReadCompleted.
        /// </summary>
        public int Read(uint maxAge, DaItem[] items, out ValueQT[] values, out int[] results, ExecutionOptions executionOptions)
        {
            values = null;
            results = null;
            MemoryDaServer server = Server;
            if (server == null || CurrentState == EnumObjectState.DISCONNECTED) return (int)EnumResultCode.E_NOTCONNECTED;
            if (items == null) return (int)EnumResultCode.E_INVALIDARG;
            if (Async(executionOptions))
            {
                uint context = executionOptions.ExecutionContext;
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    ValueQT[] v;
                    int[] r;
                    int result = DoRead(server, items, out v, out r);
                    SubscriptionReadEventHandler handler = ReadCompleted;
                    if (handler != null) handler(this, context, items, v, r, result);
                });
                return (int)EnumResultCode.S_OK;
            }
            return DoRead(server, items, out values, out results);
        }

        int DoRead(MemoryDaServer server, DaItem[] items, out ValueQT[] values, out int[] results)
        {
            values = new ValueQT[items.Length];
            results = new int[items.Length];
            int result = (int)EnumResultCode.S_OK;
            for (int i = 0; i < items.Length; i++)
            {
                results[i] = server.Read(items[i].Id, out values[i]);
                if (ResultCode.FAILED(results[i])) result = (int)EnumResultCode.S_FALSE;
                else items[i].Update(values[i]);
            }
            return result;
        }

        /// <summary>
        /// Writes the values to the server; every active subscription holding an item then gets
        /// the new value. Asynchronous writes return at once and report through WriteCompleted.
        /// </summary>
        public int Write(DaItem[] items, ValueQT[] values, out int[] results, ExecutionOptions executionOptions)
        {
            results = null;
            MemoryDaServer server = Server;
            if (server == null || CurrentState == EnumObjectState.DISCONNECTED) return (int)EnumResultCode.E_NOTCONNECTED;
            if (items == null || values == null || values.Length < items.Length) return (int)EnumResultCode.E_INVALIDARG;
            if (Async(executionOptions))
            {
                uint context = executionOptions.ExecutionContext;
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    int[] r;
                    int result = DoWrite(server, items, values, out r);
                    SubscriptionWriteEventHandler handler = WriteCompleted;
                    if (handler != null) handler(this, context, items, values, r, result);
                });
                return (int)EnumResultCode.S_OK;
            }
            return DoWrite(server, items, values, out results);
        }

        static int DoWrite(MemoryDaServer server, DaItem[] items, ValueQT[] values, out int[] results)
        {
            results = new int[items.Length];
            int result = (int)EnumResultCode.S_OK;
            for (int i = 0; i < items.Length; i++)
            {
                results[i] = server.Write(items[i].Id, values[i] != null ? values[i].Data : null);
                if (ResultCode.FAILED(results[i])) result = (int)EnumResultCode.S_FALSE;
            }
            return result;
        }

        /// <summary>Called by the server when values of items of this subscription changed.</summary>
        internal void Deliver(string itemId, ValueQT value)
        {
            if (CurrentState != EnumObjectState.ACTIVATED) return;
            List<DaItem> changed = new List<DaItem>();
            foreach (DaItem item in ItemList)
                if (item.CurrentState == EnumObjectState.ACTIVATED && item.Id == itemId)
                {
                    item.Update(value);
                    changed.Add(item);
                }
            if (changed.Count == 0) return;
            DataChangedEventHandler handler = DataChanged;
            if (handler != null)
            {
                ValueQT[] values = new ValueQT[changed.Count];
                int[] results = new int[changed.Count];
                for (int i = 0; i < values.Length; i++) values[i] = value;
                handler(this, changed.ToArray(), values, results);
            }
        }
    }

    /// <summary>One OPC item of a subscription, with the last value the server sent (ValueQT).</summary>
    public class DaItem : ObjectSpaceElement
    {
        readonly string id;
        readonly DaSubscription subscription;
        ValueQT valueQT = new ValueQT(null, EnumQuality.BAD_WAITING_FOR_INITIAL_DATA, DateTime.MinValue);
        Type nativeDatatype = typeof(string);
        EnumAccessRights accessRights = EnumAccessRights.READWRITEABLE;

        public event ValueChangedEventHandler ValueChanged;
        public event EventHandler ValueQTChanged;

        public DaItem(string itemId, DaSubscription parentSubscription)
        {
            id = itemId;
            subscription = parentSubscription;
            if (subscription != null) subscription.AddDaItem(this);
        }

        public string Id { get { return id; } }

        public Type NativeDatatype { get { return nativeDatatype; } }

        public EnumAccessRights AccessRights { get { return accessRights; } }

        public ValueQT ValueQT { get { return valueQT; } }

        /// <summary>Adds the item to the server's subscription; an active item gets its value at once.</summary>
        public override int Connect(bool deep, bool active, ExecutionOptions executionOptions)
        {
            MemoryDaServer server = subscription != null ? subscription.Server : null;
            if (server == null) return (int)EnumResultCode.E_NOTCONNECTED;
            Type type;
            EnumAccessRights rights;
            int result = server.AddItem(id, out type, out rights);
            if (ResultCode.FAILED(result)) return result;
            nativeDatatype = type;
            accessRights = rights;
            base.Connect(deep, active, executionOptions);
            ValueQT value;
            if (active && !ResultCode.FAILED(server.Read(id, out value)))
                Update(value);
            return (int)EnumResultCode.S_OK;
        }

        internal void Update(ValueQT value)
        {
            if (value == null) return;
            valueQT = value;
            if (value.Data != null) nativeDatatype = value.Data.GetType();
            ValueChangedEventHandler handler = ValueChanged;
            if (handler != null) handler(this, value);
            EventHandler qt = ValueQTChanged;
            if (qt != null) qt(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The OPC DA server the client talks to, kept in memory in this process. Servers are
    /// known by ProgId (the URL without "opcda:///" and the "/{CLSID}" part); one is always
    /// there, others start when a session connects to them. An item is made readable and
    /// writeable when a client first adds it; it has no value (bad quality) until a client
    /// writes one, and keeps the type of the first value written.
    /// </summary>
    internal class MemoryDaServer
    {
        internal const string DefaultProgId = "Local.MemoryServer.DA.1";

        static readonly Dictionary<string, MemoryDaServer> servers = new Dictionary<string, MemoryDaServer>(StringComparer.OrdinalIgnoreCase);

        class Item
        {
            public Type Type = typeof(string);
            public object Value;
            public EnumQuality Quality = EnumQuality.BAD_WAITING_FOR_INITIAL_DATA;
            public DateTime TimeStamp = DateTime.Now;
        }

        readonly Dictionary<string, Item> items = new Dictionary<string, Item>();

        static MemoryDaServer()
        {
            servers.Add(DefaultProgId, new MemoryDaServer());
        }

        internal static string ProgIdOf(string url)
        {
            string s = url ?? "";
            int scheme = s.IndexOf(":///", StringComparison.Ordinal);
            if (scheme >= 0) s = s.Substring(scheme + 4);
            int clsid = s.IndexOf("/{", StringComparison.Ordinal);
            if (clsid >= 0) s = s.Substring(0, clsid);
            return s.Trim('/');
        }

        internal static MemoryDaServer Get(string url)
        {
            string progId = ProgIdOf(url);
            if (progId.Length == 0) progId = DefaultProgId;
            lock (servers)
            {
                MemoryDaServer server;
                if (!servers.TryGetValue(progId, out server))
                {
                    server = new MemoryDaServer();
                    servers.Add(progId, server);
                }
                return server;
            }
        }

        internal static string[] ProgIds
        {
            get
            {
                lock (servers)
                {
                    List<string> list = new List<string>(servers.Keys);
                    list.Sort(StringComparer.OrdinalIgnoreCase);
                    return list.ToArray();
                }
            }
        }

        internal int AddItem(string itemId, out Type type, out EnumAccessRights rights)
        {
            type = null;
            // Every item reports read and write rights in this stub. An OPC DA server reports each
            // item's own access rights, so some items there are read-only and refuse writes.
            rights = EnumAccessRights.READWRITEABLE;
            if (string.IsNullOrEmpty(itemId)) return (int)EnumResultCode.E_UNKNOWNITEMID;
            lock (items)
            {
                Item item;
                // Any non-empty id becomes a new item in this stub. An OPC DA server gives
                // E_UNKNOWNITEMID for an id outside its address space, and an item's data type
                // comes from that address space rather than from the first value written.
                if (!items.TryGetValue(itemId, out item))
                {
                    item = new Item();
                    items.Add(itemId, item);
                }
                type = item.Type;
            }
            return (int)EnumResultCode.S_OK;
        }

        internal int Read(string itemId, out ValueQT value)
        {
            value = null;
            lock (items)
            {
                Item item;
                if (itemId == null || !items.TryGetValue(itemId, out item)) return (int)EnumResultCode.E_UNKNOWNITEMID;
                value = new ValueQT(item.Value, item.Quality, item.TimeStamp);
            }
            return (int)EnumResultCode.S_OK;
        }

        internal int Write(string itemId, object data)
        {
            ValueQT value;
            lock (items)
            {
                Item item;
                if (itemId == null || !items.TryGetValue(itemId, out item)) return (int)EnumResultCode.E_UNKNOWNITEMID;
                if (data == null) return (int)EnumResultCode.E_BADTYPE;
                if (item.Value == null)
                {
                    item.Type = data.GetType();
                }
                else if (data.GetType() != item.Type)
                {
                    try
                    {
                        data = Convert.ChangeType(data, item.Type, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        return (int)EnumResultCode.E_BADTYPE;
                    }
                }
                item.Value = data;
                item.Quality = EnumQuality.GOOD;
                item.TimeStamp = DateTime.Now;
                value = new ValueQT(item.Value, item.Quality, item.TimeStamp);
            }
            // Every active subscription of every session connected to this server is told.
            foreach (DaSession session in SessionsOf(this))
                foreach (DaSubscription subscription in session.SubscriptionList)
                    subscription.Deliver(itemId, value);
            return (int)EnumResultCode.S_OK;
        }

        static List<DaSession> SessionsOf(MemoryDaServer server)
        {
            return Application.Instance.SessionsOf(server);
        }

        /// <summary>Next level below the branch: branches first, then items, each sorted by name.</summary>
        internal List<DaAddressSpaceElement> Browse(string root)
        {
            string prefix = string.IsNullOrEmpty(root) ? "" : root + ".";
            SortedDictionary<string, DaAddressSpaceElement> branches = new SortedDictionary<string, DaAddressSpaceElement>(StringComparer.OrdinalIgnoreCase);
            SortedDictionary<string, DaAddressSpaceElement> leaves = new SortedDictionary<string, DaAddressSpaceElement>(StringComparer.OrdinalIgnoreCase);
            lock (items)
            {
                foreach (KeyValuePair<string, Item> pair in items)
                {
                    if (!pair.Key.StartsWith(prefix, StringComparison.Ordinal) || pair.Key.Length == prefix.Length) continue;
                    string rest = pair.Key.Substring(prefix.Length);
                    int dot = rest.IndexOf('.');
                    if (dot > 0)
                    {
                        string name = rest.Substring(0, dot);
                        if (!branches.ContainsKey(name))
                            branches.Add(name, new DaAddressSpaceElement() { Name = name, ItemId = prefix + name, HasChildren = true });
                    }
                    else
                    {
                        leaves[rest] = new DaAddressSpaceElement()
                        {
                            Name = rest,
                            ItemId = pair.Key,
                            IsItem = true,
                            DataType = pair.Value.Type,
                            AccessRights = EnumAccessRights.READWRITEABLE
                        };
                    }
                }
            }
            List<DaAddressSpaceElement> result = new List<DaAddressSpaceElement>(branches.Values);
            result.AddRange(leaves.Values);
            return result;
        }
    }
}
