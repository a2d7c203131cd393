/*
 * Holds GalriVia's shared string keys, placeholder templates, status words and flags as static
 * fields, plus a key check and a file backup helper. Most keys begin with "~". Several come in
 * pairs where the second form adds a leading dot, such as "~RefLocation" and ".~RefLocation".
 * _f2f71_ tests a key's prefix for the web and URI forms. _c1a7_._f2faf_ copies an existing
 * non-empty file to a hidden sibling with the extension "bak" and returns false when that copy
 * fails.
 */
using System;

namespace GalriVia
{
    /// <summary>
    /// Except for _f2f4d_, these members are static fields, not consts, so any code can reassign
    /// them at run time and every reader then sees the new value.
    /// </summary>
    public static class FTConst
    {
        public const float _f2f4d_ = 0.0f;
        public static string Zallevia = "Zallevia";
        public static string _f2f4e_ = "^#";

        public static string _f2f4f_ = "~FTParam";
        public static string _f2f50_ = "~FTPUnit";
        public static string _f2f51_ = "~FTPName";
        public static string _f2f52_ = "~FTPVar";

        public static string _f2f53_ = "~KeyNone";
        public static string _f2f54_ = "~KeyControl";
        public static string _f2f55_ = "~KeyShift";

        public static string _f2f56_ = "~Words";
        public static string _f2f57_ = "~TextID";


        public static string _f2f58_ = "~DKISupplier";
        public static string _f2f59_ = "~Products";
        public static string _f2f5a_ = "~DKISymbolName";
        public static string _f2f5b_ = "~DKIPartNumber";
        public static string _f2f5c_ = "~DKICustomPartNumber";
        public static string _f2f5d_ = "~DKIType";
        public static string _f2f5e_ = "~DKIProductName";
        public static string _f2f5f_ = "~DKIRemark";
        public static string _f2f60_ = "~DKIDescription";
        public static string _f2f61_ = "~DKIPackagingUnit";
        public static string _f2f62_ = "~DKIArticleDesignation";
        public static string _f2f63_ = "~DKIOther";
        public static string _f2f64_ = "~DKIUnit";
        public static string _f2f65_ = "~DKIIdentCode1";
        public static string _f2f66_ = "~DKIIdentCode2";
        public static string _f2f67_ = "~DKIxStroke";

        /// <summary>
        /// The keys from here to _f2f6f_ share the "~DKIWeb" prefix that _f2f71_ tests, so a new
        /// key with that prefix counts as a web entry with no other change.
        /// </summary>
        public static string _f2f68_ = "~DKIWebDocuments";
        public static string _f2f69_ = "~DKIWebDataSheet";
        public static string _f2f6a_ = "~DKIWebAccessories";
        public static string _f2f6b_ = "~DKIWebCAD";
        public static string _f2f6c_ = "~DKIWebPartImagePhoto";
        public static string _f2f6d_ = "~DKIWebPartImageSymbol";
        public static string _f2f6e_ = "~DKIWebPartImageLineDraw";
        public static string _f2f6f_ = "~DKIWebSpareParts";
        public static string _f2f70_ = "uri::";
        /// <summary>
        /// Returns true when the key starts with "~DKIWeb" or with _f2f70_. For example,
        /// "~DKIWebCAD" and "uri::x" give true, while "~DKIType" gives false.
        /// </summary>
        public static bool _f2f71_(string key)
        {
            try
            {
                // The null check guards only the first operand. A null key reaches key.StartsWith
                // in the second operand, throws NullReferenceException, and the catch turns that
                // into false. An empty key gives false without throwing.
                return (!string.IsNullOrEmpty(key) && key.StartsWith(@"~DKIWeb")) || key.StartsWith(FTConst._f2f70_);
            }
            catch { }
            return false;
        }


        public static string _f2f72_ = "~ColumnHeaderFindTarget";
        public static string _f2f73_ = "~TitleLocation";
        public static string _f2f74_ = "~TabConnectionLabels";

        public static string _f2f75_ = "~ColumnHeaderNumberOfItems";
        public static string _f2f76_ = "~ColumnHeaderLineSourceComponent";
        public static string _f2f77_ = "~ColumnHeaderLineSourceConnector";
        public static string _f2f78_ = "~ColumnHeaderLineTargetComponent";
        public static string _f2f79_ = "~ColumnHeaderLineTargetConnector";
        public static string _f2f7a_ = "~TargetIDFrom";
        public static string _f2f7b_ = "~TargetIDTo";
        public static string _f2f7c_ = "~ColumnHeaderItemPos";


        public static string _f2f7d_ = "~DKIListPriceUnitEUR";
        public static string _f2f7e_ = "~DKICableType";
        public static string _f2f7f_ = "~DKICableCrossSection";
        public static string _f2f80_ = "~DKICableLength";
        public static string _f2f81_ = "~DKITubeCrossSection";
        public static string _f2f82_ = "~DKITubeLength";
        /// <summary>
        /// Free product attribute columns the product import offers besides the ~DKI keys.
        /// </summary>
        public static string DI_Attribute1 = "~DKIAttribute1";
        public static string DI_Attribute2 = "~DKIAttribute2";
        public static string DI_Attribute3 = "~DKIAttribute3";
        public static string DI_Attribute4 = "~DKIAttribute4";
        public static string DI_Attribute5 = "~DKIAttribute5";
        public static string DI_Attribute6 = "~DKIAttribute6";
        public static string DI_Attribute7 = "~DKIAttribute7";
        public static string DI_Attribute8 = "~DKIAttribute8";
        public static string _f2f83_ = "~ObjectID";
        /// <summary>
        /// Each bare key in this block has a sibling that differs only by a leading dot, so the two
        /// strings never compare equal.
        /// </summary>
        public static string _f2f84_ = ".~ObjectID";
        public static string _ObjectsToBePlaced = "~ObjectsToBePlaced";
        public static string _f2f85_ = "~VirtualObjects";

        public static string _f2f86_ = "~RefLocation";
        public static string _f2f87_ = ".~RefLocation";

        public static string _f2f88_ = "~RefDescription";
        public static string _f2f89_ = ".~RefDescription";

        public static string _f2f8a_ = "~TerminalDesignation";
        public static string _f2f8b_ = ".~TerminalDesignation";

        public static string _f2f8c_ = "~TerminalStripDesignation";
        public static string _f2f8d_ = ".~TerminalStripDesignation";

        public static string _f2f8e_ = "~CableBundleDesignation";
        public static string _f2f8f_ = ".~CableBundleDesignation";

        public static string _f2f90_ = "~PotentialDesignation";
        public static string _f2f91_ = ".~PotentialDesignation";

        public static string _f2f92_ = "~PotentialTarget";
        public static string _f2f93_ = ".~PotentialTarget";


        public static string SupplierName = "SupplierName";
        public static string _f2f94_ = "Zallevia Quick Search";

        /// <summary>
        /// Each %XX% placeholder sits inside square brackets together with its separator, such as
        /// "=", "+", "-" or ":".
        /// </summary>
        public static string _f2f95_ = @"[%IN%-][%CT%][%CM%][:%CN%]";

        public static string _f2f96_ = @"[=%IN%][+%LC%][-%CM%][:%CN%]";

        public static string _f2f97_ = @"[%CM%]";

        public static bool _f2f98_ = false;
        public static bool _f2f99_ = false;
        public static bool _f2f9a_ = false;
        public static bool _f2f9b_ = false;

        public static string _f2f9c_ = "[/%PN%][.%CL%]";

        public static bool _f2f9d_ = false;

        public static string _f2f9e_ = "changeover";
        public static string _f2f9f_ = "ready";
        public static string _f2fa0_ = "busy";

        public static string _f2fa1_ = "%PageNumber";
        public static string _f2fa2_ = "%PageDescription";
        public static string _f2fa3_ = "%PageCircuit";
        public static string _f2fa4_ = "%PageLocation";
        public static string _f2fa5_ = "%PageInstallation";
        public static string _f2fa6_ = "%PageFileDateTime";
        public static string _f2fa7_ = "%PageFileName";
        public static string _f2fa8_ = "%PageFullFilePath";
        public static string _f2fa9_ = "%ProjectFullFilePath";

        /// <summary>
        /// "%PageFileDate" is a prefix of "%PageFileDateTime", so a plain text replacement that
        /// handles the shorter name first would also change the longer one.
        /// </summary>
        public static string _f2faa_ = "%PageFileDate";
        public static string _f2fab_ = "%PageFileTime";

        public static string _f2fac_ = "%TotalPages";
        public static string _f2fad_ = "%ParentDescription";
        public static string _f2fae_ = "%ProjectDescription";
    }
    public static class _c1a7_
    {
        /// <summary>
        /// Returns true for a null name or a missing file, and also when the backup runs or is
        /// skipped because the file is empty. Returns false only when FileInfo or the copy throws.
        /// </summary>
        public static bool _f2faf_(string file_name)
        {
            if (file_name != null)
            {
                if (System.IO.File.Exists(file_name))
                {
                    try
                    {

                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(file_name);
                        // 限定文件最小值
                        if (fileInfo != null && fileInfo.Length > 0)
                        {
                            // ChangeExtension replaces only the last extension, so "plan.prj"
                            // becomes "plan.bak" in the same folder. Two sources that differ only
                            // by extension therefore share one backup.
                            string to_file_name = System.IO.Path.ChangeExtension(file_name, "bak");
                            try
                            {
                                // An earlier backup was left hidden. Resetting it to Normal clears
                                // that flag and any read-only flag, so the overwriting copy below
                                // is not refused. A failure here is ignored.
                                if (System.IO.File.Exists(to_file_name))
                                    System.IO.File.SetAttributes(to_file_name, System.IO.FileAttributes.Normal);
                            }
                            catch { }

                            // Overwrite is allowed, so each call replaces the previous backup. An
                            // exception here skips the rest, and the method returns false.
                            System.IO.File.Copy(file_name, to_file_name, true);
                            try
                            {
                                // SetAttributes replaces every attribute of the copy with Hidden
                                // alone. A failure to hide is ignored and does not change the
                                // result.
                                System.IO.File.SetAttributes(to_file_name, System.IO.FileAttributes.Hidden);
                            }
                            catch { }

                        }
                        // A zero-length file also reaches this line, so it gets no backup but
                        // still counts as success.
                        return true;


                    }
                    catch { }
                    return false;
                }

              
            }
            return true;
        }
    }
}
