/*
 * Holds designation settings: three strings, four flags and an inherit flag. The constructors fill
 * them from explicit values, from SharedResources, or from the FTConst defaults. Clone and Equals
 * both cover all eight fields, so a new field must be added to both.
 */
namespace GalriVia {
    public class DesignationFormat {
        /// <summary>
        /// A memberwise copy is fully independent here because every field is a string or a bool.
        /// </summary>
        public DesignationFormat Clone() => (DesignationFormat)base.MemberwiseClone();

        public bool Equals(DesignationFormat other) {
            // Compares all eight fields by value. other must not be null, since its fields are
            // read without a check.
            return this.inherit == other.inherit && this.fluidic == other.fluidic && this.electric == other.electric && this._f2616_ == other._f2616_ && this._f11ab_ == other._f11ab_ && this._f11ac_ == other._f11ac_ && this._f124f_ == other._f124f_ && this._f1250_ == other._f1250_;
        }

        public string fluidic;

        public string electric;

        public string _f2616_;

        public bool inherit = true;

        public bool _f11ab_ = FTConst._f2f98_;

        public bool _f11ac_ = FTConst._f2f99_;

        public bool _f124f_ = FTConst._f2f9a_;

        public bool _f1250_ = FTConst._f2f9b_;

        public DesignationFormat() {
        }

        public DesignationFormat(string f, string e, string u, bool ffl, bool fel, bool fus, bool ffr) {
            this.inherit = false;
            this.fluidic = f;
            this.electric = e;
            this._f2616_ = u;
            this._f11ab_ = ffl;
            this._f11ac_ = fel;
            this._f124f_ = fus;
            this._f1250_ = ffr;
        }

        /// <summary>
        /// Passing false leaves the object as the parameterless constructor does: inherit stays
        /// true and the flags keep their FTConst defaults.
        /// </summary>
        public DesignationFormat(bool set_to_user_defaults) {
            if (set_to_user_defaults) {
                this.inherit = false;
                this.fluidic = SharedResources._f1100_;
                this.electric = SharedResources._f1101_;
                this._f2616_ = SharedResources._f1102_;
                this._f11ab_ = SharedResources._f11ab_;
                this._f11ac_ = SharedResources._f11ac_;
                // The names do not line up here: _f124f_ takes _f11ad_, and below, _f1250_ takes
                // _f11ae_.
                this._f124f_ = SharedResources._f11ad_;
                this._f1250_ = SharedResources._f11ae_;
            }
        }
    }
}
