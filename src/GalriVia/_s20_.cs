/*
 * Holds four edge values, left, top, right and bottom, in a length unit, as a struct copied on
 * assignment. Each edge is exposed three ways: converted through FTConvert in both directions,
 * converted one way only, and scaled by 101.6. _f2615_ zeroes all four and sets the unit to
 * Unit_mm.
 */
using System.Drawing.Printing;

namespace GalriVia {
    public struct _s20_ {
        public double left;

        public double top;

        public double right;

        public double bottom;

        public FTUnitLength unit;

        public double _f2609_ {
            get {
                return FTConvert._f2fe7_(this.left, this.unit);
            }
            // The setter stores the value converted back with unit, so left keeps its raw form.
            set {
                this.left = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f260a_ {
            get {
                return FTConvert._f2fe9_(this.left, this.unit);
            }
        }

        /// <summary>
        /// Unlike the matching properties in _s1f_, this scales the raw left value with no unit
        /// conversion, so 5 gives 508 whatever the unit is.
        /// </summary>
        public double _f260b_ {
            get {
                return this.left * 25.4 * 4.0;
            }
        }

        public double _f260c_ {
            get {
                return FTConvert._f2fe7_(this.top, this.unit);
            }
            set {
                this.top = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f260d_ {
            get {
                return FTConvert._f2fe9_(this.top, this.unit);
            }
        }

        /// <summary>
        /// Uses the same raw scaling by 101.6 as _f260b_, applied to top.
        /// </summary>
        public double _f260e_ {
            get {
                return this.top * 25.4 * 4.0;
            }
        }

        public double _f260f_ {
            get {
                return FTConvert._f2fe7_(this.right, this.unit);
            }
            set {
                this.right = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f2610_ {
            get {
                return FTConvert._f2fe9_(this.right, this.unit);
            }
        }

        /// <summary>
        /// Right is scaled raw as well, with no conversion.
        /// </summary>
        public double _f2611_ {
            get {
                return this.right * 25.4 * 4.0;
            }
        }

        public double _f2612_ {
            get {
                return FTConvert._f2fe7_(this.bottom, this.unit);
            }
            set {
                this.bottom = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f2613_ {
            get {
                return FTConvert._f2fe9_(this.bottom, this.unit);
            }
        }

        /// <summary>
        /// Bottom is scaled raw as well, with no conversion.
        /// </summary>
        public double _f2614_ {
            get {
                return this.bottom * 25.4 * 4.0;
            }
        }

        /// <summary>
        /// Resets the edges to zero and the unit to Unit_mm.
        /// </summary>
        public void _f2615_() {
            this.left = 0.0;
            this.top = 0.0;
            this.right = 0.0;
            this.bottom = 0.0;
            this.unit = FTUnitLength.Unit_mm;
        }
    }
}
