using System.Collections.Generic;
using System.Drawing;

namespace GalriVia.DkiHelper
{
    /// <summary>
    /// One product of the product database as the database reader (DkiDatabase) collects it: part
    /// number, symbol, type, units and factors, its subsets and accessories, and the colours a
    /// user gave the part line.
    /// </summary>
    public class DkiPart
    {
        public string partno;
        public string sym;
        public string type;
        public double packaunit;
        public double minval;
        public string minunit;
        public double maxval;
        public string maxunit;
        public string uom_1;
        public string uom_2;
        public string uom_3;
        public string uom_internal;
        public double factor1;
        public double factor2;
        public double factor3;
        public bool is_me;
        public bool isVisible;
        public List<int> subsets;
        public string accessory_part_nos;
        public int ref_counter;

        public string info_id;
        public string info_id_s;
        public Color color;
        public Color color_s;
        public Color bg_color;
        public Color bg_color_s;

        /// <summary> Puts every field back to its empty value before a new row is read into the part. </summary>
        public void Init()
        {
            partno = sym = type = null;
            packaunit = minval = maxval = 0.0;
            minunit = maxunit = null;
            uom_1 = uom_2 = uom_3 = uom_internal = null;
            factor1 = factor2 = factor3 = 0.0;
            is_me = isVisible = false;
            subsets = null;
            accessory_part_nos = null;
            ref_counter = 0;
            info_id = info_id_s = null;
            color = color_s = bg_color = bg_color_s = Color.Empty;
        }

        /// <summary> A user's own part number for a global part number (user part numbers table). </summary>
        public class UserPartNumber
        {
            public string global;
            public string user;
            public string position_id;
        }
    }
}
