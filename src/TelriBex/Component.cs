using System.Collections.Generic;

namespace TelriBex
{
    /// <summary>
    /// The connector list is created on the first addConnector call and stays null until then.
    /// </summary>
    public class Component
    {
        private string name;
        private long internalID;
        private bool marked;
        private string designation;

        private List<Connector> connectors;

        /// <summary>
        /// Secondary elements (connections and reactors) are left out of the uniqueness check.
        /// </summary>
        public bool isSecondary;

        public string type
        {
            get { return name; }
        }

        public long UniqueId
        {
            get { return internalID; }
        }

        public bool Marked
        {
            get { return marked; }
            set { marked = value; }
        }

        public string Designation
        {
            get { return designation; }
            set { designation = value; }
        }

        public Component(string name, long internalID)
        {
            this.name = name;
            this.internalID = internalID;
        }

        public void addConnector(Connector conn)
        {
            if (connectors == null)
                connectors = new List<Connector>();

            connectors.Add(conn);
        }
    }

    /// <summary>
    /// Connectors compare by name with a culture-sensitive, case-aware string comparison. The
    /// comparison throws if name is null.
    /// </summary>
    public class Connector : System.IComparable<Connector>
    {
        private string name;
        private string mapping;
        private long internalID;
        private string designation;
        private Component owner;
        /// <summary>
        /// int.MaxValue means no order is set.
        /// </summary>
        private int order = int.MaxValue;
        private int index = -1;

        public bool Visited;

        /// <summary>
        /// Permitted links: how many connectors may take this place of a connection.
        /// </summary>
        public int maximum = 1;

        /// <summary>
        /// Permitted links: the instance attribute that this connector sets.
        /// </summary>
        public string setAttribute;

        /// <summary>
        /// Permitted links: true for the source side of a connection.
        /// </summary>
        public bool isSourceConnector;

        public string type
        {
            get { return name; }
        }

        public int Order
        {
            get { return order; }
            // A negative value resets Order to int.MaxValue, so it means unset.
            set { order = value < 0 ? int.MaxValue : value; }
        }

        public string Mapping
        {
            get { return mapping; }
            set { mapping = value; }
        }

        public long UniqueId
        {
            get { return internalID; }
            set { internalID = value; }
        }

        public string Designation
        {
            get { return designation; }
            set { designation = value; }
        }

        public Component myParent
        {
            get { return owner; }
            set { owner = value; }
        }

        public int Index
        {
            get { return index; }
        }

        public Connector(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// index keeps -1 unless it is given here.
        /// </summary>
        public Connector(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public int CompareTo(Connector obj)
        {
            return name.CompareTo(obj.name);
        }
    }

    public class Connection
    {
        private Connector[] connectors;
        private int index = -1;

        /// <summary>
        /// Throws until setConnectors has been called.
        /// </summary>
        public int connectorCount
        {
            get { return connectors.Length; }
        }

        public Connector[] Connectors
        {
            get { return connectors; }
        }

        public int Index
        {
            get { return index; }
        }

        public Connection(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// Sorts the caller's list in place by connector name before copying it, so the stored
        /// array is always in name order.
        /// </summary>
        public void setConnectors(List<Connector> connectors)
        {
            connectors.Sort();
            this.connectors = connectors.ToArray();
        }        
    }
}
