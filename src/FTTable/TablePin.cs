using System;
using System.Drawing;
using System.Collections.Generic;

namespace FTTable
{
    /// <summary>
    /// A position of a pin.
    /// </summary>
    public class Link
    {
        /// <summary>
        /// Cable pins always have level 0. Only object pins take a level from the caller.
        /// </summary>
        public enum Type
        {
            Plug,
            Cable
        }
        internal Type m_type;
        /// <summary>
        /// access to the pin's type
        /// </summary>
        public Type PinType
        {
            get { return this.m_type;  }
        }

        int m_level;
        /// <summary>
        /// access to the pin's level (0: parent object, 1: row, 2: colum)
        /// </summary>
        public int Level
        {
            get { return this.m_level; }
        }

        Color m_color;
        /// <summary>
        /// acces to the pin's color
        /// </summary>
        public Color PinColor
        {
            get { return this.m_color;  }
        }

        /// <summary>
        /// The caller's list is kept by reference, so later changes to it show through Positions.
        /// </summary>
        List<int> m_positions;
        /// <summary>
        /// access to the position. This is always in absolute coords. 
        /// For a pin inside a row the x value is not used. For a pin inside a column the y value is no used.
        /// Unit is points.
        /// </summary>
        public List<int> Positions
        {
            get { return this.m_positions; }
        }

        /// <summary>
        /// constructor for a cable pin
        /// </summary>
        /// <param name="color">pin's color</param>
        /// <param name="positions"> position of pin</param>
        public Link(Color color, List<int> positions)
        {
            // Cable pins carry no level of their own, so 0 is fixed here.
            this.m_type = Type.Cable;
            this.m_level = 0;
            this.m_color = color;
            this.m_positions = positions;
        }

        /// <summary>
        /// constructor for a Pin opbject
        /// </summary>
        /// <param name="level">0 for an object, 1 for a table row, 2 for a table column</param>
        /// <param name="color">pin's color</param>
        /// <param name="positions">the startposition of the pin</param>
        public Link(int level, Color color, List<int> positions)
        {
            this.m_type = Type.Plug;
            // The level is not range-checked. Callers are expected to pass 0, 1 or 2 as
            // documented.
            this.m_level = level;
            this.m_color = color;
            this.m_positions = positions;
        }
    }
}
