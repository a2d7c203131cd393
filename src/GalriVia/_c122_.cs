/*
 * Holds a file name behind a plain get/set property, plus a string and a flag, with no further
 * logic.
 */
namespace GalriVia {
    public class _c122_ {
        private string fileName;

        public string _f25d9_;

        public bool _f25da_;

        public string file_name {
            get {
                return this.fileName;
            }
            set {
                this.fileName = value;
            }
        }
    }
}
