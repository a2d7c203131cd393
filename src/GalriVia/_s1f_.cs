/*
 * Stores two dimensions in unit, together with four other values, two flags and auxiliary grid
 * settings. As a struct it is copied on assignment. Each dimension is kept raw and read back
 * through FTConvert, and _f2607_ builds a size from the scaled results.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GalriVia {
    public struct _s1f_ {
        public double _f1405_;

        public double _f1406_;

        public double _f25fe_;

        public double _f8df_;

        public double _f1407_;

        public double _f25ff_;

        public bool _f2600_;

        public bool _f2601_;

        public FTUnitLength unit;

        public _f25fd_ _f2602_;

        public bool grid_aux_enabled;

        public bool grid_aux_modified;

        public double grid_aux_h;

        public double grid_aux_v;

        public double Units;

        public double grid_aux_units;

        public double _f2603_ {
            get {
                return FTConvert._f2fe7_(this._f1407_, this.unit);
            }
            set {
                // The setter stores the value after converting it back with unit, so _f1407_ keeps
                // its raw form.
                this._f1407_ = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f2604_ {
            get {
                return FTConvert._f2fe9_(this._f1407_, this.unit);
            }
        }

        /// <summary>
        /// Scales the converted _f1407_ by 25.4 × 4 = 101.6, so 2 becomes 203.2.
        /// </summary>
        public double _ff61_ {
            get {
                return this._f2604_ * 25.4 * 4.0;
            }
        }

        public double _f2605_ {
            get {
                return FTConvert._f2fe7_(this._f25ff_, this.unit);
            }
            set {
                this._f25ff_ = FTConvert._f2fe8_(value, this.unit);
            }
        }

        public double _f2606_ {
            get {
                return FTConvert._f2fe9_(this._f25ff_, this.unit);
            }
        }

        public double _ff62_ {
            get {
                return this._f2606_ * 25.4 * 4.0;
            }
        }

        /// <summary>
        /// Width and height come out swapped when _f2600_ is true.
        /// </summary>
        public SizeD _f2607_() {
            if (this._f2600_) {
                return new SizeD(this._ff62_, this._ff61_);
            }
            return new SizeD(this._ff61_, this._ff62_);
        }

        /// <summary>
        /// Resets the four values to 10, the dimensions to 210 by 297 in Unit_mm, _f2600_ to false
        /// and _f2601_ to true. The grid fields keep their values.
        /// </summary>
        public void _f2608_() {
            this._f1405_ = 10;
            this._f1406_ = 10;
            this._f25fe_ = 10;
            this._f8df_ = 10;
            this._f1407_ = 210;
            this._f25ff_ = 297;
            this._f2600_ = false;
            this._f2601_ = true;
            this.unit = FTUnitLength.Unit_mm;
        }
    }
}
