/*
 * Holds layout settings read from XML element attributes. SizeLimits stores minimum and maximum
 * sizes for the height and for the description, value, min/max, unit, show and button columns, and
 * HeaderNames stores the caption for each of those columns. PropertyRow and PropertyColumn each
 * group PropertyCell objects under an index, with a height or width that starts at 0. SizeLimits
 * uses -1 for "not set", and HeaderNames starts from German default captions that XML attributes
 * can replace.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace FS5PropertyControlManual {
    /// <summary>
    /// Fourteen size limits, each either a parsed integer or -1 when its attribute was absent;
    /// IsEmpty tells callers whether any limit was given at all.
    /// </summary>
    class SizeLimits {
        /// <summary>
        /// Every field starts at -1 in the constructor, and -1 is the "unset" marker that IsEmpty
        /// checks for.
        /// </summary>
        private int heightMin, heightMax, descriptionMin, descriptionMax, valueMin, valueMax;
        private int minMaxMin, minMaxMax, unitMin, unitMax, showMin, showMax, buttonMin, buttonMax;

        public int MinMaxMax {
            get {
                return minMaxMax;
            }

            set {
                minMaxMax = value;
            }
        }

        public int MinMaxMin {
            get {
                return minMaxMin;
            }

            set {
                minMaxMin = value;
            }
        }

        public int ValueMax {
            get {
                return valueMax;
            }

            set {
                valueMax = value;
            }
        }

        public int UnitMin {
            get {
                return unitMin;
            }

            set {
                unitMin = value;
            }
        }

        public int UnitMax {
            get {
                return unitMax;
            }

            set {
                unitMax = value;
            }
        }

        public int ShowMin {
            get {
                return showMin;
            }

            set {
                showMin = value;
            }
        }

        public int ShowMax {
            get {
                return showMax;
            }

            set {
                showMax = value;
            }
        }

        public int ButtonMin {
            get {
                return buttonMin;
            }

            set {
                buttonMin = value;
            }
        }

        public int ButtonMax {
            get {
                return buttonMax;
            }

            set {
                buttonMax = value;
            }
        }

        public int ValueMin {
            get {
                return valueMin;
            }

            set {
                valueMin = value;
            }
        }

        public int DescriptionMax {
            get {
                return descriptionMax;
            }

            set {
                descriptionMax = value;
            }
        }

        public int DescriptionMin {
            get {
                return descriptionMin;
            }

            set {
                descriptionMin = value;
            }
        }

        public int HeightMax {
            get {
                return heightMax;
            }

            set {
                heightMax = value;
            }
        }

        public int HeightMin {
            get {
                return heightMin;
            }

            set {
                heightMin = value;
            }
        }

        /// <summary>
        /// Matches each attribute against exact, case-sensitive names and ignores any name it does
        /// not know. Attributes are applied in document order, so a later attribute overwrites what
        /// an earlier one set. For example, value-width="80" followed by value-min="40" gives
        /// valueMin 40 and valueMax 80, but the reverse order gives 80 for both.
        /// </summary>
        public SizeLimits(XmlAttributeCollection attCol) {
            heightMax = heightMin = descriptionMax = descriptionMin = valueMin = valueMax 
                = minMaxMax = minMaxMin = unitMin = unitMax = showMax = showMin = buttonMax = buttonMin = -1;
            // A null collection leaves every limit at -1, so IsEmpty returns true for the result.
            if (attCol == null) return;

            foreach (XmlAttribute att in attCol) {
                // Holds the parsed number for the "-width" cases, which assign it to two fields at
                // once and only when parsing succeeds.
                int val;
                switch (att.Name) {
                    case "height-min":
                        // int.TryParse writes 0 to its out argument when parsing fails, so
                        // height-min="abc" sets heightMin to 0 instead of leaving -1. The same
                        // holds for every single-limit case below, and such a 0 also makes IsEmpty
                        // return false.
                        int.TryParse(att.Value, out heightMin);
                        break;

                    case "height-max":
                        int.TryParse(att.Value, out heightMax);
                        break;

                    case "description-max":
                        int.TryParse(att.Value, out descriptionMax);
                        break;

                    case "description-min":
                        int.TryParse(att.Value, out descriptionMin);
                        break;

                    case "value-min":
                        int.TryParse(att.Value, out valueMin);
                        break;

                    case "value-max":
                        int.TryParse(att.Value, out valueMax);
                        break;

                    case "min-max-max":
                        int.TryParse(att.Value, out minMaxMax);
                        break;

                    case "min-max-min":
                        int.TryParse(att.Value, out minMaxMin);
                        break;

                    case "unit-min":
                        int.TryParse(att.Value, out unitMin);
                        break;

                    case "unit-max":
                        int.TryParse(att.Value, out unitMax);
                        break;

                    case "show-max":
                        int.TryParse(att.Value, out showMax);
                        break;

                    case "show-min":
                        int.TryParse(att.Value, out showMin);
                        break;

                    case "button-max":
                        int.TryParse(att.Value, out buttonMax);
                        break;

                    case "button-min":
                        int.TryParse(att.Value, out buttonMin);
                        break;

                    // The "-width" attributes set a column's minimum and maximum to the same
                    // value, fixing its size. Unlike the single-limit cases, a value that does not
                    // parse leaves both fields unchanged.
                    case "value-width":
                        if (int.TryParse(att.Value, out val)) valueMin = valueMax = val;
                        break;

                    case "unit-width":
                        if (int.TryParse(att.Value, out val)) unitMin = unitMax = val;
                        break;

                    // Sets both descriptionMin and descriptionMax, just as button-max-width sets
                    // both button limits.
                    case "description-max-width":
                        if (int.TryParse(att.Value, out val)) descriptionMin = descriptionMax = val;
                        break;

                    case "min-max-width":
                        if (int.TryParse(att.Value, out val)) minMaxMax = minMaxMin = val;
                        break;

                    case "button-max-width":
                        if (int.TryParse(att.Value, out val)) buttonMin = buttonMax = val;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when all fourteen limits still hold -1. An attribute given explicitly
        /// as "-1" therefore counts as unset, while any other parsed value, including 0, makes the
        /// result false.
        /// </summary>
        public bool IsEmpty() {
            if (heightMax != -1) return false;
            if (heightMin != -1) return false;
            if (descriptionMax != -1) return false;
            if (descriptionMin != -1) return false;
            if (valueMin != -1) return false;
            if (valueMax != -1) return false;
            if (minMaxMax != -1) return false;
            if (minMaxMin != -1) return false;
            if (unitMin != -1) return false;
            if (unitMax != -1) return false;
            if (showMax != -1) return false;
            if (showMin != -1) return false;
            if (buttonMax != -1) return false;
            if (buttonMin != -1) return false;

            return true;
        }
    }

    /// <summary>
    /// Column captions; each one can come from an XML attribute, from explicit strings, or from the
    /// defaults.
    /// </summary>
    public class HeaderNames {
        private string description, value, minMax, unit, show, button;

        public string Description {
            get {
                return description;
            }

            set {
                description = value;
            }
        }

        public string Value {
            get {
                return value;
            }

            set {
                this.value = value;
            }
        }

        public string MinMax {
            get {
                return minMax;
            }

            set {
                minMax = value;
            }
        }

        public string Unit {
            get {
                return unit;
            }

            set {
                unit = value;
            }
        }

        public string Show {
            get {
                return show;
            }

            set {
                show = value;
            }
        }

        public string Button {
            get {
                return button;
            }

            set {
                button = value;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every caption starts at its default
        /// and only the attributes that are not null replace it. An attribute with an empty value
        /// produces an empty caption, not the default.
        /// </summary>
        public HeaderNames(XmlAttribute description, XmlAttribute value, XmlAttribute minMax, XmlAttribute unit, XmlAttribute show, XmlAttribute button) : this() {
            if (description != null) this.description = description.Value;
            if (value != null) this.value = value.Value;
            if (minMax != null) this.minMax = minMax.Value;
            if (unit != null) this.unit = unit.Value;
            if (show != null) this.show = show.Value;
            if (button != null) this.button = button.Value;
        }

        /// <summary>
        /// Stores the given strings as they are with no defaults, so a null argument leaves that
        /// caption null.
        /// </summary>
        public HeaderNames(string description, string value, string minMax, string unit, string show, string button) {
            this.description = description;
            this.value = value;
            this.minMax = minMax;
            this.unit = unit;
            this.show = show;
            this.button = button;
        }

        /// <summary>
        /// Default captions are German: Beschreibung for description, Wert for value, Einheit for
        /// unit and Anzeigen for show. Min/Max and Button stay as they are.
        /// </summary>
        public HeaderNames() {
            description = "Beschreibung";
            value = "Wert";
            minMax = "Min/Max";
            unit = "Einheit";
            show = "Anzeigen";
            button = "Button";
        }
    }

    /// <summary>
    /// Groups the cells of one row under its index, with a height that starts at 0 and is set by
    /// whoever fills the row.
    /// </summary>
    class PropertyRow {
        private int rowIndex, height;
        /// <summary>
        /// Internal field, not a property, so code in this assembly adds and removes cells
        /// directly; the constructor creates the list so it is never null after construction.
        /// </summary>
        internal List<PropertyCell> Properties;

        public int RowIndex {
            get {
                return rowIndex;
            }

            set {
                rowIndex = value;
            }
        }

        public int RowHeight {
            get {
                return height;
            }

            set {
                height = value;
            }
        }

        /// <summary>
        /// The index is stored as given, without any range check.
        /// </summary>
        public PropertyRow(int index) {
            rowIndex = index;
            Properties = new List<PropertyCell>();
            height = 0;
        }
    }

    /// <summary>
    /// Groups the cells of one column under its index, with a width that starts at 0 and is set by
    /// whoever fills the column.
    /// </summary>
    class PropertyColumn {
        private int columnIndex, width;
        /// <summary>
        /// Internal list that the constructor creates empty; code in this assembly fills it
        /// directly.
        /// </summary>
        internal List<PropertyCell> Properties;

        public int ColumnIndex {
            get {
                return columnIndex;
            }

            set {
                columnIndex = value;
            }
        }

        public int ColumnWidth {
            get {
                return width;
            }

            set {
                width = value;
            }
        }

        /// <summary>
        /// Stores the index without checking it and starts with an empty cell list and a width of
        /// 0.
        /// </summary>
        public PropertyColumn(int index) {
            columnIndex = index;
            Properties = new List<PropertyCell>();
            width = 0;
        }
    }
}
