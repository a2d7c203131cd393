using System;

namespace FTTable
{
    /// <summary>
    /// A link element.
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// Kind of link element. The constructor and the setter accept any value of this enum.
        /// </summary>
        public enum Type
        {
            Make,
            Break,
            Changeover
        }

        /// <summary>
        /// Every member has a public setter, so a link can be retargeted after construction.
        /// </summary>
        internal Type m_type;
        /// <summary>
        /// access to the type. This must be one of Make, Break, Changeover.
        /// </summary>
        public Type ContactType
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }

        string m_fromPin;
        /// <summary>
        /// access to the name of the from (left) pin
        /// </summary>
        public string Pin1
        {
            get { return this.m_fromPin; }
            set { this.m_fromPin = value; }
        }

        string m_toPin;
        /// <summary>
        /// access to the name of the to (right) pin
        /// </summary>
        public string Pin2
        {
            get { return this.m_toPin; }
            set { this.m_toPin = value; }
        }

        string m_upperPin;
        /// <summary>
        /// access to the name of the upper pin
        /// </summary>
        public string Pin3
        {
            get { return this.m_upperPin; }
            set { this.m_upperPin = value; }
        }

        string m_link;
        /// <summary>
        /// access to the name of the link object
        /// </summary>
        public string Link
        {
            get { return this.m_link; }
            set { this.m_link = value; }
        }

        string m_linkPoint;
        /// <summary>
        /// access to the linked object's link point
        /// </summary>
        public string LinkRefs
        {
            get { return this.m_linkPoint; }
            set { this.m_linkPoint = value; }
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="type">element type. This must be one of [Make, Break, Changeover]</param>
        /// <param name="pin1">from: left</param>
        /// <param name="pin2">to: right</param>
        /// <param name="pin3">upper pin</param>
        /// <param name="link">name of this link</param>
        /// <param name="linkPoint">name of the link point</param>
        public Contact(Type type, String pin1, String pin2, String pin3, String link, String linkPoint)
        {
            // Names are stored as given, with no checks. Any of them may be null, and the pins are
            // not looked up here.
            m_type = type;

            // Argument order matters: pin1 is the left pin, pin2 the right pin, pin3 the upper
            // pin.
            m_fromPin = pin1;
            m_toPin = pin2;
            m_upperPin = pin3;
            m_link = link;
            m_linkPoint = linkPoint;
        }
    }
}
