/*
 * Static comparison and geometry helpers: tolerant equality for numbers, points, sizes, colors and
 * angles; field-by-field equality for display, hatch, primitive, page-division, schematic,
 * cross-reference, page, sub-circuit and component data; content comparison of arrays and files;
 * and distance and intersection tests for segments, quadrilaterals and rectangles. The composite
 * comparisons call down chains such as SubCircuitEqual to PageEqual to CrossRefEqual, or _f2fd2_
 * to PrimitivesEqual to _f2fbc_, with NearlyEqual and ColorEqual at the leaves. The overlap tests
 * precompute slope and intercept with GetLineParams and pass them to the _f2fd6_ overloads. The
 * class has no fields, so calls share no state and need no order. Many methods wrap their work in
 * try and turn any exception into false, or into 0 for _f2fb0_.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace GalriVia
{
    /// <summary>
    /// Two tolerances recur below: 0.0001 for the equality helpers and 0.000001 for the IsZero
    /// overloads, so a value can count as zero while not being NearlyEqual-distinct from its
    /// neighbours.
    /// </summary>
    public static class FTCompare
    {
        /// <summary>
        /// Vergleich zweier Versionen der Form 1.2.3, teilweise numerisch interpretiert.
        /// Versionen werden angenommen so gegliedert sein
        /// Version: Major.Minor.Revision
        /// 
        /// Ergebnis == 0 = gleich (auch bei leerer Eingabe oder Fehler)<br>
        /// Ergebnis != 0 = ungleich
        /// </summary>
        public static int _f2fb0_(string v1, string v2)
        {
            // The catch covers int.Parse failures, so any non-numeric part that differs gives 0,
            // the same answer as equal input.
            try
            {
                // Null or empty on either side counts as equal, so callers cannot tell missing
                // input from a match.
                if (string.IsNullOrEmpty(v1) || string.IsNullOrEmpty(v2)) return 0;
                // Example: "1.10" becomes {"1","10"} and "1.9" becomes {"1","9"}.
                string[] v1del = v1.Split('.');
                string[] v2del = v2.Split('.');

                // Only the parts both versions have are compared here; extra trailing parts are
                // handled by the length difference after the loop.
                for (int i = 0; i < Math.Min(v1del.Length, v2del.Length); i++)
                {
                    // Parts are compared as strings first, so identical parts are never parsed.
                    // For "1.10" against "1.9" the second parts differ and 10 - 9 gives 1, so the
                    // numeric order wins over string order; for "1.2a" against "1.2b" int.Parse
                    // throws and the result is 0.
                    if (v1del[i] != v2del[i])
                        return int.Parse(v1del[i]) - int.Parse(v2del[i]); // anything other than 0 means unequal
                }
                // Reached when all shared parts match: "1.2" against "1.2.0" gives 2 - 3 = -1, so
                // the shorter version sorts first even though the extra part is zero.
                return v1del.Length - v2del.Length; // v1 is smaller if it has at least one part less as compared to v2
            }
            catch { }
            // Reached only after an exception.
            return 0;
        }

        /// <summary> 
        /// String enthält Buchstaben
        /// </summary>
        public static bool ContainsLetter(string str)
        {
            // A null string throws on str.Length and the catch turns that into false; an empty
            // string skips the loop and also gives false.
            try
            {
                for (int i = 0; i < str.Length; i++)
                    if (Char.IsLetter(str, i)) return true;
            }
            catch { }
            return false;
        }

        /// <summary> 
        /// String enthält Zahl
        /// </summary>
        public static bool ContainsDigit(string str)
        {
            try
            {
                // Same pattern as ContainsLetter: null or empty input gives false, the first digit
                // found ends the scan with true.
                for (int i = 0; i < str.Length; i++)
                    if (Char.IsDigit(str, i)) return true;
            }
            catch { }
            return false;
        }

        /// <summary> 
        /// True wenn der Inhalt für Benennung von Symbolen verwendet werden kann.
        /// </summary>
        public static bool _f2fb5_(string str)
        {
            try
            {
                // Needs at least two characters and either a letter or no digit at all. "A" fails
                // on length, "12" fails because it has digits and no letter, "R1" and "--" pass;
                // null or empty give false before any helper runs.
                return (!string.IsNullOrEmpty(str) && str.Length > 1 && (ContainsLetter(str) ||
                    !ContainsDigit(str)));
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Builds a sort key in which the first run of digits is zero-padded to eight places and
        /// the text around it is upper-cased, so plain string order follows numeric order: "R2"
        /// becomes "R00000002" and sorts before "R00000010" from "R10".
        /// </summary>
        public static string _f2fb6_(string label)
        {
            // Null and empty both map to an empty string, never to null.
            if (string.IsNullOrEmpty(label)) return string.Empty;
            try
            {
                // Group 1 is everything before the first digit, group 2 is that first run of ASCII
                // digits, group 3 is the rest, which may contain more digits and is not padded.
                Match m = Regex.Match(label, @"^([^0-9]*)([0-9]+)(.*)$");
                if (m.Success && m.Groups.Count > 3)
                {
                    string text = m.Groups[1].ToString();
                    string num = m.Groups[2].ToString();
                    string right = m.Groups[3].ToString();
                    // Example: "r12a" splits into "r", "12", "a" and becomes "R" + "00000012" +
                    // "A" = "R00000012A". Numbers of more than eight digits are printed in full,
                    // and a run too large for int makes int.Parse throw.
                    label = (text.ToUpper() + (string.Format("{0:00000000}", int.Parse(num)) + right.ToUpper()));
                }
            }
            catch { }
            // With no digit, or after an exception, label still holds the input as given, not
            // upper-cased.
            return label;
        }

        /// <summary> Sonderfall Tree-View Vergleich/Comparison </summary>
        private static void AppendNode(TreeNode t, StringBuilder sb)
        {
            // Writes the node depth-first into sb, one line per value; empty text and tooltip and
            // a null tag add no line, while ImageIndex always adds one.
            if (!string.IsNullOrEmpty(t.Text)) sb.AppendLine(t.Text);
            if (!string.IsNullOrEmpty(t.ToolTipText)) sb.AppendLine(t.ToolTipText);
            // The tag contributes only its hash code, so two tags compare equal here whenever
            // their hash codes match.
            if (t.Tag != null) sb.AppendLine(t.Tag.GetHashCode().ToString());
            sb.AppendLine(t.ImageIndex.ToString());
            // Children follow their parent in collection order, so the same nodes in a different
            // order produce different text.
            if (t.Nodes != null) foreach (TreeNode c in t.Nodes) AppendNode(c, sb);
        }

        /// <summary> Sind Titel (Name), Tooltip (Pfad), Tag Wert (Node-Kind), und Bild-Index (kind of node) der Projectview-Nodes gleich? </summary>
        public static bool ProjectTreeEqual(TreeNode t1, TreeNode t2)
        {
            try
            {
                // Both trees are flattened into text by AppendNode and then compared as a whole; a
                // null root throws inside AppendNode and the catch returns false.
                StringBuilder sb1 = new StringBuilder();
                StringBuilder sb2 = new StringBuilder();
                AppendNode(t1, sb1);
                AppendNode(t2, sb2);
                // The result comes from StringBuilder.Equals on the two builders.
                return sb1.Equals(sb2);
            }
            catch { }
            return false;
        }

        /// <summary> Sind die Anzeigeeinstellungen gleich? </summary>
        public static bool DisplayEqual(FTComponent._c143_ v1, FTComponent._c143_ v2)
        {
            try
            {
                // A null argument or an _f2aba_ array with fewer than three entries throws, and
                // the catch turns that into false.
                if (v1._f2abc_ != v2._f2abc_)
                    return false;
                // Only the first three entries of _f2aba_ are compared; any entries beyond index 2
                // are ignored.
                if (v1._f2aba_[0] != v2._f2aba_[0] || v1._f2aba_[1] != v2._f2aba_[1] || v1._f2aba_[2] != v2._f2aba_[2])
                    return false;
                if (v1.MediumType != v2.MediumType || v1._f28e9_ != v2._f28e9_)
                    return false;
                // _f28ea_ is compared within the 0.0001 tolerance, the other settings exactly.
                if (!NearlyEqual(v1._f28ea_, v2._f28ea_))
                    return false;
                if (v1._f2abe_ != v2._f2abe_ || v1.ShowUnit != v2.ShowUnit || v1._f2abf_ != v2._f2abf_)
                    return false;
                // Units are compared through their string form, so two unit objects that render
                // the same text count as equal.
                if (v1.param.unit.GetUnitString() != v2.param.unit.GetUnitString())
                    return false;
                if (v1._f2ac3_ != v2._f2ac3_)
                    return false;
                if (v1._f2ac2_ != v2._f2ac2_)
                    return false;
                return true;
            }
            catch { }
            return false;
        }

        /// <summary> Sind die Füllmuster-Attribute (Winkel, Farbe, Abstand, Stil, Stärke) gleich? </summary>
        public static bool HatchEqual(FTComponent.ComponentGraphics.GraphicsLayer._c12e_ a, FTComponent.ComponentGraphics.GraphicsLayer._c12e_ b)
        {
            // Same reference, including both null, is equal without reading any field.
            if ((object)a == (object)b) return true;   //same pointer
            // Only one side null is unequal; after this line both are non-null.
            if (a == null || b == null) return false;
            try
            {
                // Angle, spacing and thickness use the 0.0001 tolerance, the color uses ARGB
                // comparison and the style must match exactly.
                if (!NearlyEqual(a.angle, b.angle)) { return false; }
                if (!ColorEqual(a.col, b.col)) { return false; }
                if (!NearlyEqual(a.spacing, b.spacing)) { return false; }
                if (a.style != b.style) { return false; }
                if (!NearlyEqual(a.thickness, b.thickness)) { return false; }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary> Sind die Zeichnungsattribute zweier Primitiven gleich? Mit allen Werten aber ohne Kontext. </summary>
        public static bool _f2fbc_(FTComponent.ComponentGraphics.GraphicsLayer.Primitive p1, FTComponent.ComponentGraphics.GraphicsLayer.Primitive p2)
        {
            try
            {
                // A null primitive throws on the first field access and the catch returns false.
                if (p1.ShapeKind != p2.ShapeKind) return false;
                if (p1._f27a2_ != p2._f27a2_) return false;
                if (p1._f27a3_ != p2._f27a3_) return false;
                // All three colors go through ColorEqual, so a named color and an unnamed color
                // with the same ARGB match.
                if (!ColorEqual(p1.color, p2.color)) return false;
                if (!ColorEqual(p1._f20b0_, p2._f20b0_)) return false;
                if (!ColorEqual(p1.bg_color2, p2.bg_color2)) return false;
                // Coordinates, radius, rotation and the two other numeric attributes each allow a
                // difference below 0.0001.
                if (!NearlyEqual(p1.x1, p2.x1)) return false;
                if (!NearlyEqual(p1.y1, p2.y1)) return false;
                if (!NearlyEqual(p1.x2, p2.x2)) return false;
                if (!NearlyEqual(p1.y2, p2.y2)) return false;
                if (!NearlyEqual(p1.r1, p2.r1)) return false;
                if (!NearlyEqual(p1._f2797_, p2._f2797_)) return false;
                if (!NearlyEqual(p1._f2785_, p2._f2785_)) return false;
                if (!NearlyEqual(p1.Rotation, p2.Rotation)) return false;
                if (p1._f27a8_ != p2._f27a8_) return false;
                // For each of the three arrays: both null is equal, one null is unequal, and two
                // arrays must have the same length and match element by element in order.
                if (p1.PointsX != null && p2.PointsX == null) return false;
                if (p1.PointsX == null && p2.PointsX != null) return false;
                if (p1.PointsX != null && p2.PointsX != null)
                {
                    if ((p1.PointsX.Length != p2.PointsX.Length)) return false;
                    for (int i = 0; i < p1.PointsX.Length; i++)
                        if (!NearlyEqual(p1.PointsX[i], p2.PointsX[i])) return false;
                }
                if (p1.PointsY != null && p2.PointsY == null) return false;
                if (p1.PointsY == null && p2.PointsY != null) return false;
                if (p1.PointsY != null && p2.PointsY != null)
                {
                    if ((p1.PointsY.Length != p2.PointsY.Length)) return false;
                    for (int i = 0; i < p1.PointsY.Length; i++)
                    {
                        if (!NearlyEqual(p1.PointsY[i], p2.PointsY[i])) return false;
                    }
                }
                // Unlike the point arrays, Lines elements are compared exactly with !=.
                if (p1.Lines != null && p2.Lines == null) return false;
                if (p1.Lines == null && p2.Lines != null) return false;
                if (p1.Lines != null && p2.Lines != null)
                {
                    if ((p1.Lines.Length != p2.Lines.Length)) return false;
                    for (int i = 0; i < p1.Lines.Length; i++)
                    {
                        if (p1.Lines[i] != p2.Lines[i]) return false;
                    }
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Compares the two arrays position by position with _f2fbc_, so the same primitives in a
        /// different order are unequal.
        /// </summary>
        public static bool PrimitivesEqual(FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] p1s, FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] p2s)
        {
            try
            {
                // Two null arrays are equal, one null array is not; a null element inside an array
                // makes _f2fbc_ return false.
                if (p1s == null && p2s == null) return true;
                if (p1s == null || p2s == null) return false;
                if (p1s.Length != p2s.Length) return false;

                for (int i = 0; i < p1s.Length; i++)
                {
                    if (!_f2fbc_(p1s[i], p2s[i])) return false;
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>Vergleich der Seitenteilungsdaten</summary>
        public static bool _f2fbe_(PageDivisionData pd1, PageDivisionData pd2)
        {
            try
            {
                // A null argument throws here and the catch returns false.
                if (pd1._f25cb_ != pd2._f25cb_) return false;
                if (pd1._f1eac_ != pd2._f1eac_) return false;
                // Each array is checked only when both sides have one; if just one side is null,
                // that array is skipped and the data can still compare equal.
                if (pd1._f25c9_ != null && pd2._f25c9_ != null)
                {
                    if (pd1._f25c9_.Length != pd2._f25c9_.Length) return false;
                    for (int i = 0; i < pd1._f25c9_.Length; i++)
                        if (pd1._f25c9_[i] != pd2._f25c9_[i]) return false;
                }
                if (pd1._f25c7_ != null && pd2._f25c7_ != null)
                {
                    if (pd1._f25c7_.Length != pd2._f25c7_.Length) return false;
                    for (int i = 0; i < pd1._f25c7_.Length; i++)
                        if (pd1._f25c7_[i] != pd2._f25c7_[i]) return false;
                }
                // The last two arrays are compared within the 0.0001 tolerance, the first two
                // exactly.
                if (pd1._f25c8_ != null && pd2._f25c8_ != null)
                {
                    if (pd1._f25c8_.Length != pd2._f25c8_.Length) return false;
                    for (int i = 0; i < pd1._f25c8_.Length; i++)
                        if (!NearlyEqual(pd1._f25c8_[i], pd2._f25c8_[i])) return false;
                }
                if (pd1._f25c6_ != null && pd2._f25c6_ != null)
                {
                    if (pd1._f25c6_.Length != pd2._f25c6_.Length) return false;
                    for (int i = 0; i < pd1._f25c6_.Length; i++)
                        if (!NearlyEqual(pd1._f25c6_[i], pd2._f25c6_[i])) return false;
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary> Werte gleich und gleiche Anzahl von werten </summary>
        public static bool _f2fbf_(string[] a, string[] b)
        {
            // Reference equality covers the both-null case; strings are then compared by value and
            // position, so order matters.
            if (a == b) return true; // gleicher Pointer
            if (a == null || b == null) return false;
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary> Vergleich des Inhalts von zwei byte[] </summary>
        public static bool _f2fc0_(byte[] bytes1, byte[] bytes2)
        {
            // Both null, or arrays of different length, give false; two references to the same
            // array give true without a byte loop.
            if (bytes1 != null && bytes2 != null && bytes1.Length == bytes2.Length)
            {
                if (bytes1 == bytes2) return true;
                for (int i = 0; i < bytes1.Length; i++)
                    if (bytes1[i] != bytes2[i]) return false;
                return true;
            }
            return false;
        }

        /// <summary> Vergleich des Änderungsdatums von zwei Dateien </summary>
        public static int FileDate(string file1, string file2)
        {
            // Returns the sign of LastWriteTime.CompareTo: negative when file1 was written
            // earlier, positive when later. A null path or a missing file gives 0, the same as
            // equal times.
            if (file1 != null && file2 != null && File.Exists(file1) && File.Exists(file2))
            {
                // Identical path strings give 0 without touching the file system; different
                // spellings of the same path go through FileInfo and also give 0.
                if (file1 == file2) return 0;
                FileInfo s1 = new FileInfo(file1);
                FileInfo s2 = new FileInfo(file2);
                return s1.LastWriteTime.CompareTo(s2.LastWriteTime);
            }
            return 0;
        }

        /// <summary> Vergleich des Inhalts von zwei Dateien </summary>
        public static bool _f2fc1_(string file1, string file2)
        {
            // A null path or a missing file gives false, while identical path strings give true
            // without reading.
            if (file1 != null && file2 != null && File.Exists(file1) && File.Exists(file2))
            {
                if (file1 == file2) return true;
                FileInfo s1 = new FileInfo(file1);
                FileInfo s2 = new FileInfo(file2);
                // Differing sizes end the comparison before either file is read into memory.
                if (s1.Length != s2.Length) return false;
                byte[] bytes1 = File.ReadAllBytes(file1);
                byte[] bytes2 = File.ReadAllBytes(file2);
                return _f2fc0_(bytes1, bytes2);
            }
            return false;
        }

        /// <summary>
        /// Checks whether the bytes in b match the content of file f exactly; a null argument or a
        /// missing file gives false.
        /// </summary>
        public static bool _f2fc4_(byte[] b, string f)
        {
            if (b != null && f != null && File.Exists(f))
            {
                FileInfo s1 = new FileInfo(f);
                // The size check avoids reading the file when its length already differs from the
                // array.
                if (b.Length != s1.Length) return false;
                byte[] b1 = File.ReadAllBytes(f);
                return _f2fc0_(b, b1);
            }
            return false;
        }

        public static bool ExportConfigEqual(ExportConfiguration c1, ExportConfiguration c2)
        {
            // Same reference, including both null, is equal; otherwise the result is
            // c1.Equals(c2), which throws if c1 is null and c2 is not.
            if ((object)c1 != (object)c2) return c1.Equals(c2);
            return true;
        }

        /// <summary> Werte sind gleich? Epsilon 0.0001 </summary>
        public static bool AbsEqual(double x, double y)
        {
            // Compares magnitudes, so the sign is ignored: AbsEqual(3, -3) is true, while
            // NearlyEqual(3, -3) is false.
            return (Math.Abs(Math.Abs(x) - Math.Abs(y)) < 0.0001);
        }
        public static bool NearlyEqual(float x, float y)
        {
            // Strict tolerance: 1.00005 and 1.0 match, 1.0001 and 1.0 do not, because the
            // difference must be below 0.0001.
            return (Math.Abs(x - y) < 0.0001);
        }
        public static bool NearlyEqual(double x, double y)
        {
            return (Math.Abs(x - y) < 0.0001);
        }
        public static bool NearlyEqual(float x, double y)
        {
            // The float is widened to double before subtracting, so 0.1f and 0.1 differ by only
            // about 1.5e-9 and still match.
            return (Math.Abs(x - y) < 0.0001);
        }
        public static bool NearlyEqual(double x, float y)
        {
            return (Math.Abs(x - y) < 0.0001);
        }
        public static bool NearlyEqual(PointD a, PointD b)
        {
            // Both coordinates must be within tolerance; Y is checked only when X already matches.
            if (Math.Abs(a.X - b.X) < 0.0001)
                return Math.Abs(a.Y - b.Y) < 0.0001;
            return false;
        }
        public static bool NearlyEqual(SizeD a, SizeD b)
        {
            if (Math.Abs(a.Width - b.Width) < 0.0001)
                return (Math.Abs(a.Height - b.Height) < 0.0001);
            return false;
        }
        /// <summary> The text with only its letters and digits, e.g. for sorting labels. </summary>
        public static string RemoveSpecialChars(string str)
        {
            // Keeps letters and digits only, so "A-12 b" becomes "A12b"; null stays null and an
            // all-symbol string becomes empty.
            if (str == null) return null;
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
                if (char.IsLetterOrDigit(c)) sb.Append(c);
            return sb.ToString();
        }

        /// <summary> Are two coordinates the same, within the tolerance of NearlyEqual? </summary>
        public static bool AlmostEqual(double x, double y)
        {
            // Same strict 0.0001 tolerance as NearlyEqual.
            return (Math.Abs(x - y) < 0.0001);
        }
        public static bool AlmostEqual(PointD a, PointD b)
        {
            return AlmostEqual(a.X, b.X) && AlmostEqual(a.Y, b.Y);
        }

        /// <summary> Near-equal sizes: width and height both nearly equal. </summary>
        public static bool AlmostEqual(SizeD a, SizeD b)
        {
            return AlmostEqual(a.Width, b.Width) && AlmostEqual(a.Height, b.Height);
        }
        public static bool IsZero(double x)
        {
            // Tolerance is 0.000001, a hundred times tighter than the equality helpers, so 0.00005
            // is not zero here.
            return (Math.Abs(x) < 0.000001);
        }
        public static bool IsZero(float x)
        {
            return (Math.Abs(x) < 0.000001);
        }
        public static bool IsZero(SizeD s)
        {
            if (Math.Abs(s.Width) < 0.000001)
                return (Math.Abs(s.Height) < 0.000001);
            return false;
        }
        public static bool IsZero(PointD p)
        {
            if (Math.Abs(p.X) < 0.000001)
                return (Math.Abs(p.Y) < 0.000001);
            return false;
        }

        /// <summary> Werte sind gleich? Mit übergebenen Grenzwert </summary>
        public static bool IsNear(double x, double y, double tolerance)
        {
            // Inclusive bound: a difference equal to tolerance still counts as near.
            return (Math.Abs(x - y) <= tolerance);
        }
        public static bool IsNear(PointD a, PointD b, double tolerance)
        {
            // Uses the straight-line distance: (0,0) and (3,4) are 5 apart, so tolerance 5 gives
            // true and 4.9 gives false.
            return Distance(a, b) <= tolerance;
        }
        public static bool IsNear(SizeD a, SizeD b, double tolerance)
        {
            // Unlike the other IsNear overloads this bound is strict, so a difference equal to
            // tolerance fails, and each dimension is checked on its own.
            if (Math.Abs(a.Width - b.Width) < tolerance)
                return (Math.Abs(a.Height - b.Height) < tolerance);
            return false;
        }

        /// <summary> Sind die ARGB values der Farben gleich? </summary>
        public static bool ColorEqual(Color col1, Color col2)
        {
            // Color's == also compares name and known-color state, so Color.Red and
            // Color.FromArgb(255, 0, 0) differ there; the ToArgb fallback makes them equal here.
            if (col1 != col2) return col1.ToArgb() == col2.ToArgb();
            return true;
        }

        /// <summary> Prüft ob die übergebene Farbe transparent ist. </summary>
        public static bool IsTransparent(Color col)
        {
            // Any color with the same ARGB value as Color.Transparent counts; a color with zero
            // alpha but different RGB does not.
            if (col != Color.Transparent) return col.ToArgb() == Color.Transparent.ToArgb();
            return true;
        }

        /// <summary> Ist der Winkel gleich?  x und y im Grad angegeben </summary>
        public static bool AngleEqual(double x, double y)
        {
            while (x < 0) x += 360;
            while (x > 360) x -= 360;
            while (y < 0) y += 360;
            while (y > 360) y -= 360;
            // Both angles were first shifted by whole turns into 0 to 360: -90 becomes 270 and 450
            // becomes 90. Both ends stay in range, so 0 and 360 are not shifted onto each other
            // and compare unequal.
            return (Math.Abs(x - y) < 0.0001);
        }

        /// <summary> Vergleich der Schaltplan-Einstellungen. </summary>
        public static bool _f2fcd_(FTCircuit._c100_ s1, FTCircuit._c100_ s2)
        {
            // There is no try here, so a null argument throws to the caller. Colors go through
            // ColorEqual, every other setting through !=.
            if (!ColorEqual(s1._f1b14_, s2._f1b14_)) return false;
            if (!ColorEqual(s1.header_bg_color, s2.header_bg_color)) return false;
            if (!ColorEqual(s1._fadf_, s2._fadf_)) return false;
            if (s1._f20de_ != s2._f20de_) return false;
            if (s1._f1b13_ != s2._f1b13_) return false;
            if (s1._f1b12_ != s2._f1b12_) return false;
            if (s1._f20d8_ != s2._f20d8_) return false;
            if (s1.CircuitSelection != s2.CircuitSelection) return false;
            if (s1.font_name != s2.font_name) return false;
            if (s1._fadd_ != s2._fadd_) return false;
            if (s1._fade_ != s2._fade_) return false;
            if (s1.SelectedAttributes != s2.SelectedAttributes) return false;
            if (s1.SelectedCircuitIds != s2.SelectedCircuitIds) return false;
            if (s1._f1b17_ != s2._f1b17_) return false;
            if (s1.parts_list_column_width != s2.parts_list_column_width) return false;
            if (s1._f1b16_ != s2._f1b16_) return false;
            if (s1._f20dd_ != s2._f20dd_) return false;
            if (s1._f20df_ != s2._f20df_) return false;
            if (s1._f20db_ != s2._f20db_) return false;
            if (s1._f20dc_ != s2._f20dc_) return false;
            if (s1._f518_ != s2._f518_) return false;
            if (s1._f517_ != s2._f517_) return false;
            if (s1._f1b18_ != s2._f1b18_) return false;
            if (s1.user_attribs_override_catalog_data != s2.user_attribs_override_catalog_data) return false;
            return true;
        }

        /// <summary> Kreuzreferenz gleich im Sinne dass eine vorhandene Ref. der anderen auch vorhanden ist
        /// und dass der Inhalt übereinstimmt (ID, Bezeichnung, Beschreibung und die enthaltenen Objekte).</summary>
        public static bool CrossRefEqual(_c15a_._c15b_._c15c_._c15d_ c1, _c15a_._c15b_._c15c_._c15d_ c2)
        {
            try
            {
                // Two null references are equal, a single null is unequal; any exception later in
                // the comparison returns false.
                if (c1 == null && c2 == null) return true;
                if (c1 == null) return false;
                if (c2 == null) return false;
                if (c1.ID != c2.ID) return false;
                if (c1._f2c0a_ != c2._f2c0a_) return false;
                if (c1.Designation != c2.Designation) return false;
                if (c1.Description != c2.Description) return false;
                if (c1._f2c09_ != c2._f2c09_) return false;

                if (c1._f3907_ != null && c2._f3907_ == null) return false;
                if (c1._f3907_ == null && c2._f3907_ != null) return false;

                if (c1._f3907_ != null && c2._f3907_ != null)
                {
                    // Equal counts plus every key of c1 found in c2 means both maps hold the same
                    // set of names.
                    if (c1._f3907_.Count != c2._f3907_.Count) return false; // unequal number of references
                    foreach (ComponentLibrary.ComponentClass.ParameterBase obj in c1._f3907_.Values)
                    {
                        // Each value of c1 is looked up in c2 under the value's own name.
                        if (!c2._f3907_.ContainsKey(obj.name)) return false;
                        ComponentLibrary.ComponentClass.ParameterBase other = c2._f3907_[obj.name];
                        // Parameters are compared by their value strings, not by reference or by
                        // type.
                        if (obj.GetValueString() != other.GetValueString()) return false;
                    }
                }
            }
            catch { return false; }
            return true;
        }

        /// <summary> Seiteneigenschaften vergleichen </summary>
        public static bool PageEqual(_c15a_._c15b_._c15c_ c1, _c15a_._c15b_._c15c_ c2)
        {
            try
            {
                // Null handling matches CrossRefEqual; a null cross-reference list throws and the
                // catch returns false.
                if (c1 == null && c2 == null) return true;
                if (c1 == null) return false;
                if (c2 == null) return false;
                if (c1.Title != c2.Title) return false;
                if (c1._f2c00_ != c2._f2c00_) return false;
                if (c1._f2bfe_ != c2._f2bfe_) return false;
                if (c1.Comment != c2.Comment) return false;
                if (c1.Visible != c2.Visible) return false;
                if (c1._f2bff_ != c2._f2bff_) return false;
                if (c1._f2c05_ != c2._f2c05_) return false;
                if (c1._f2c06_ != c2._f2c06_) return false;
                if (!ColorEqual(c1._f2c02_, c2._f2c02_)) return false;
                if (!ColorEqual(c1._f2c01_, c2._f2c01_)) return false;
                // Cross-references are paired by index, so the same entries in a different order
                // make the pages unequal.
                if (c1._f2c0c_.Count != c2._f2c0c_.Count) return false; // unequal number of cross-references
                for (int i = 0; i < c1._f2c0c_.Count; i++)
                    if (!CrossRefEqual(c1._f2c0c_[i], c2._f2c0c_[i])) return false;
            }
            catch { return false; }
            return true;
        }

        /// <summary> Teilschaltungs-Eigenschaften / Properties vergleichen </summary>
        public static bool SubCircuitEqual(_c15a_._c15b_ c1, _c15a_._c15b_ c2)
        {
            try
            {
                // Pages are compared by index through PageEqual, so page order is part of
                // equality.
                if (c1 == null && c2 == null) return true;
                if (c1 == null) return false;
                if (c2 == null) return false;
                if (c1.ReadOnly != c2.ReadOnly) return false;
                if (c1.Password != c2.Password) return false;
                if (c1._f2c0d_ != c2._f2c0d_) return false;
                if (c1._f17d9_ != c2._f17d9_) return false;
                if (c1._f2c0e_.Count != c2._f2c0e_.Count) return false; // unequal number of pages
                for (int i = 0; i < c1._f2c0e_.Count; i++) if (!PageEqual(c1._f2c0e_[i], c2._f2c0e_[i])) return false;
            }
            catch { return false; }
            return true;
        }

        /// <summary> Prüft für die Attribute von c1, ob sie in c2 den gleichen Wert haben (interne und Katalog-Attribute).</summary>
        /// <param name="c1">Quelle</param>
        /// <param name="c2">Vergleich</param>
        public static bool _f2fd1_(FTComponent c1, FTComponent c2)
        {
            // early return
            if (c1._f2ad2_ != c2._f2ad2_ || c1.DKI._f2a95_ != c2.DKI._f2a95_) return false;

            // Only c1's attributes are checked: an attribute present only in c2 does not change
            // the result.
            if (c1._f2ad1_ != null)
            {
                // try to be fast for identical, unchanged attribute values
                bool ct = true;
                // The positional pass indexes c2's list with c1's indices, so it needs c2 to have
                // at least as many entries; a mismatch in any position falls back to lookup by
                // name.
                for (int i = 0; i < (c1._f2ad1_).Count; i++)
                    // internal
                    if ((c1._f2ad1_)[i].value != (c2._f2ad1_)[i].value)
                    {
                        ct = false; break;
                    }
                // All values equal by position means equal without the name lookup; the catalog
                // list is still checked below.

                if (!ct)
                foreach (FTComponent.ComponentAttribute ca in c1._f2ad1_)
                    // internal
                    if (c2.GetAttributeValue(ca.name) != ca.value) return false;
            }

            // The catalog list follows the same two-step pattern, but here the fast path returns
            // at once.
            if (c1.DKI._f2a96_ != null)
            {
                // try to be fast for identical, unchanged attribute values
                bool ct = true;
                for (int i = 0; i < (c1.DKI._f2a96_).Count; i++)
                    // catalog
                    if ((c1.DKI._f2a96_)[i].value != (c2.DKI._f2a96_)[i].value)
                    {
                        ct = false; break;
                    }
                // An all-equal positional pass ends the method with true, skipping the lookup by
                // id.
                if (ct) return true;

                if (c1.DKI._f2a96_ != null)
                {
                    // Catalog values are looked up by id, while the internal ones above are looked
                    // up by name.
                    foreach (FTComponent.ComponentAttribute ca in c1.DKI._f2a96_)
                        // catalog
                        if (c2.DKI.GetAttributeValue(ca.id) != ca.value) return false;
                }
            }
            return true;
        }

        /// <summary>Sind Symbolkomponenten vom selben Typ?</summary>
        public static bool _f2fd2_(FTComponent t1, FTComponent t2)
        {
            try
            {
                // Two nulls count as the same type, one null does not; exceptions in the deep
                // comparison return false.
                if (t1 == null && t2 == null) return true;
                if (t1 == null) return false;
                if (t2 == null) return false;
                // performance optimization: same symbol name and extent difference below 4
                if (t1.DKI != null && t2.DKI != null
                    && !string.IsNullOrEmpty(t1.DKI.sym_name) && !string.IsNullOrEmpty(t2.DKI.sym_name)
                    && t1.DKI.sym_name == t2.DKI.sym_name
                    && Math.Abs(t1.GraphProps.extent.Width - t2.GraphProps.extent.Width) < 4) // 4 pixels characteristic diff.
                    return true;
                // deep comparison of all layers and primitives
                if (t1.GraphProps.Layers.Length != t2.GraphProps.Layers.Length) return false;
                // Layers are compared by index; each pair needs the same primitive count before
                // PrimitivesEqual compares them position by position.
                for (int i = 0; i < t1.GraphProps.Layers.Length; i++)
                {
                    if (t1.GraphProps.Layers[i].get_prim_count != t2.GraphProps.Layers[i].get_prim_count) return false;
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims1 = t1.GraphProps.Layers[i].Primitives;
                    FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] prims2 = t2.GraphProps.Layers[i].Primitives;
                    if (!PrimitivesEqual(prims1, prims2)) { return false; }
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary> berechnet den Abstand von p1 nach p2 </summary>
        public static double Distance(PointD p1, PointD p2)
        {
            // Euclidean distance: (0,0) to (3,4) gives 5.
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }
        public static double Distance(Point p1, Point p2)
        {
            // The differences, squares and sum are computed in int and only the sum is converted
            // to double for Math.Sqrt.
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }
        public static double Distance(PointF p1, PointF p2)
        {
            // The arithmetic is done in float and widened to double for Math.Sqrt.
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary> Berechnet den Abstand vom Punkt zur geraden Linie. </summary>
        public static double Distance(PointD p, Segment l)
        {
            // Measures to the infinite line through l.p1 and l.p2, not to the segment between
            // them.
            double x1 = l.p1.X, y1 = l.p1.Y, x2 = l.p2.X, y2 = l.p2.Y,
               x3 = p.X, y3 = p.Y;

            double px = x2 - x1,
                   py = y2 - y1;

            // Cross product magnitude over segment length. For the line (0,0)-(10,0) and point
            // (5,3): px = 10, py = 0, giving |0 - 30 - 0 + 0| / 10 = 3. With p1 equal to p2 the
            // denominator is 0, and the double division gives NaN or infinity.
            return Math.Abs(py * x3 - px * y3 - x1 * py + y1 * px) / Math.Sqrt(py * py + px * px);
        }

        /// <summary> Berechnet den Abstand vom Punkt zur Strecke. </summary>
        public static double DistanceToSegment(PointD p, Segment l)
        {
            // Works from triangle side lengths: a and b are the distances to the endpoints, e is
            // the segment length.
            double a = Distance(p, l.p1);
            double b = Distance(p, l.p2);
            double c;
            // After the swap, a is the larger endpoint distance and b the smaller.
            if (a < b) { c = a; a = b; b = c; }
            double e = Distance(l.p1, l.p2);
            // a squared above e squared plus b squared means the angle at the nearer endpoint is
            // obtuse, so the foot of the perpendicular lies outside the segment and the nearer
            // endpoint is closest. Example: segment (0,0)-(10,0), point (13,4): 185 > 100 + 25, so
            // the result is 5.
            if (a * a > e * e + b * b)
                return Math.Min(a, b);
            double x1 = l.p1.X, y1 = l.p1.Y, x2 = l.p2.X, y2 = l.p2.Y,
               x3 = p.X, y3 = p.Y;

            double px = x2 - x1,
                   py = y2 - y1;

            // Otherwise the perpendicular foot is inside the segment, and the line distance from
            // Distance(PointD, Segment) is used: point (5,3) gives 3.
            return Math.Abs(py * x3 - px * y3 - x1 * py + y1 * px) / Math.Sqrt(py * py + px * px);
        }


        /// <summary> Prüft ob die zwei Linien der Form y = mx+b sich schneiden. Die Endpunkte (p1a, p1b bzw p2a, p2b) müssen gegeben werden. </summary>
        public static bool _f2fd6_(PointD p1a, PointD p1b, PointD p2a, PointD p2b)
        {
            // The slope of the first segment is computed before any vertical check; for a vertical
            // first segment it becomes infinite or NaN, and the branch after the next one handles
            // that case.
            double m1 = (p1a.Y - p1b.Y) / (p1a.X - p1b.X);
            double n1 = p1a.Y - m1 * p1a.X;
            double y;
            // A vertical second segment is tested by evaluating the first line at its X and
            // checking that X lies in the first segment's X range and the result lies in the
            // second's Y range.
            if (NearlyEqual(p2a.X, p2b.X)) // p2 eine senkrechte --> Spezialfall
            {
                y = p2a.X * m1 + n1; //L1 in x=p2 Wert L1 einsetzen
                if ((Math.Min(p1a.X, p1b.X) <= p2a.X && Math.Max(p1a.X, p1b.X) >= p2a.X) && (y >= Math.Min(p2a.Y, p2b.Y) && y <= Math.Max(p2a.Y, p2b.Y)))
                    return true;
                else
                    return false;
            }
            // Slope and intercept of the second line, needed only once the second segment is known
            // not to be vertical.
            double m2 = (p2a.Y - p2b.Y) / (p2a.X - p2b.X);
            double n2 = p2a.Y - m2 * p2a.X;
            double x;
            // Here x holds a Y value: the second line evaluated at the vertical first segment's X,
            // checked against that segment's Y range.
            if (NearlyEqual(p1a.X, p1b.X)) // p1 eine senkrechte --> Spezialfall
            {
                x = p1a.X * m2 + n2; //L2 in x=p1 Wert L2 einsetzen
                if ((Math.Min(p2a.X, p2b.X) <= p1a.X && Math.Max(p2a.X, p2b.X) >= p1a.X) && (x >= Math.Min(p1a.Y, p1b.Y) && x <= Math.Max(p1a.Y, p1b.Y)))
                    return true;
                else
                    return false;
            }
            // Equal slopes with equal intercepts mean the lines coincide, and the test is whether
            // an endpoint of the first segment lies in the second's X range; equal slopes with
            // different intercepts never meet.
            if (NearlyEqual(m1, m2)) // aber L1=L2?
            {
                if (NearlyEqual(n1, n2))
                {
                    if (p1a.X >= Math.Min(p2a.X, p2b.X) && p1a.X <= Math.Max(p2a.X, p2b.X) || p1b.X >= Math.Min(p2a.X, p2b.X) && p1b.X <= Math.Max(p2a.X, p2b.X)) // einzelne Strecke aus der ganzen Geraden
                        return true;
                    else
                        return false;
                }
                else // parallel, paar L1, L2
                    return false;
            }
            // allgemeiner Fall:
            double xs = (n2 - n1) / (m1 - m2);
            // The crossing X of the two lines must lie in both segments' X ranges. Example:
            // (0,0)-(4,4) and (0,4)-(4,0) give m1 = 1, n1 = 0, m2 = -1, n2 = 4, so xs = 4 / 2 = 2,
            // which lies within both ranges.
            if (xs >= Math.Min(p1a.X, p1b.X) && xs <= Math.Max(p1a.X, p1b.X) && xs >= Math.Min(p2a.X, p2b.X) && xs <= Math.Max(p2a.X, p2b.X))
                return true;
            else
                return false;
        }

        /// <summary> Prüft ob die zwei Linien der Form y = mx+b sich schneiden. Geneigte Linien werden aus Performance-Gründen mit m und n angegeben </summary>
        public static bool _f2fd6_(PointD p1a, PointD p1b, double m1, double n1, PointD p2a, PointD p2b, double m2, double n2)
        {
            // Same decision steps as the four-point overload, but slopes and intercepts come from
            // the caller, usually from GetLineParams, which sets both to 0 for vertical segments.
            double y;
            if (NearlyEqual(p2a.X, p2b.X)) // p2 eine senkrechte --> Spezialfall
            {
                y = p2a.X * m1 + n1; //L1 in x=p2 Wert L1 einsetzen
                if ((Math.Min(p1a.X, p1b.X) <= p2a.X && Math.Max(p1a.X, p1b.X) >= p2a.X) && (y >= Math.Min(p2a.Y, p2b.Y) && y <= Math.Max(p2a.Y, p2b.Y)))
                    return true;
                else
                    return false;
            }
            double x;
            // The vertical case is recognized from the X coordinates, not from m1, because
            // GetLineParams leaves a vertical segment with m and n of 0.
            if (NearlyEqual(p1a.X, p1b.X)) // p1 eine senkrechte --> Spezialfall
            {
                x = p1a.X * m2 + n2; //L2 in x=p1 Wert L2 einsetzen
                if ((Math.Min(p2a.X, p2b.X) <= p1a.X && Math.Max(p2a.X, p2b.X) >= p1a.X) && (x >= Math.Min(p1a.Y, p1b.Y) && x <= Math.Max(p1a.Y, p1b.Y)))
                    return true;
                else
                    return false;
            }
            if (NearlyEqual(m1, m2)) // aber L1=L2?
            {
                if (NearlyEqual(n1, n2))
                {
                    if (p1a.X >= Math.Min(p2a.X, p2b.X) && p1a.X <= Math.Max(p2a.X, p2b.X) || p1b.X >= Math.Min(p2a.X, p2b.X) && p1b.X <= Math.Max(p2a.X, p2b.X)) // einzelne Strecke aus der ganzen Geraden
                        return true;
                    else
                        return false;
                }
                else // parallel, paar L1, L2
                    return false;
            }
            // allgemeiner Fall:
            double xs = (n2 - n1) / (m1 - m2);
            // Same range check as the four-point overload, using the caller's m and n.
            if (xs >= Math.Min(p1a.X, p1b.X) && xs <= Math.Max(p1a.X, p1b.X) && xs >= Math.Min(p2a.X, p2b.X) && xs <= Math.Max(p2a.X, p2b.X))
                return true;
            else
                return false;
        }

        /// <summary> Prüft ob die Linie der Form y = mx+b die waagrechte bzw. senkrechte Linie p2a-p2b schneidet. Die geneigte Linie wird aus Performance-Gründen mit m und n angegeben </summary>
        public static bool _f2fd6_(PointD p1a, PointD p1b, double m1, double n1, PointD p2a, PointD p2b)
        {
            // The second segment is expected to be horizontal or vertical, as a rectangle side is,
            // so it needs no slope of its own.
            double y;
            if (NearlyEqual(p2a.X, p2b.X)) // p2 eine senkrechte --> Spezialfall
            {
                y = p2a.X * m1 + n1; //L1 in x=p2 Wert L1 einsetzen
                if ((Math.Min(p1a.X, p1b.X) <= p2a.X && Math.Max(p1a.X, p1b.X) >= p2a.X) && (y >= Math.Min(p2a.Y, p2b.Y) && y <= Math.Max(p2a.Y, p2b.Y)))
                    return true;
                else
                    return false;
            }
            if (NearlyEqual(p1a.X, p1b.X)) // p1 eine senkrechte --> Spezialfall
            {
                // With the first segment vertical, a horizontal second segment is hit when its X
                // range contains that X and its Y lies in the first segment's Y range.
                if ((Math.Min(p2a.X, p2b.X) <= p1a.X && Math.Max(p2a.X, p2b.X) >= p1a.X) && (p2a.Y >= Math.Min(p1a.Y, p1b.Y) && p2a.Y <= Math.Max(p1a.Y, p1b.Y)))
                    return true;
                else
                    return false;
            }
            // A slope of about 0 makes the first segment horizontal too; it meets the other
            // segment only on the same Y, checked through its intercept.
            if (NearlyEqual(m1, 0)) // aber L1=L2?
            {
                if (NearlyEqual(n1, p2a.Y))
                {
                    if (p1a.X >= Math.Min(p2a.X, p2b.X) && p1a.X <= Math.Max(p2a.X, p2b.X) || p1b.X >= Math.Min(p2a.X, p2b.X) && p1b.X <= Math.Max(p2a.X, p2b.X)) // einzelne Strecke aus der ganzen Geraden
                        return true;
                    else
                        return false;
                }
                else // parallel, paar L1, L2
                    return false;
            }
            // allgemeiner Fall:
            double xs = (p2a.Y - n1) / m1;
            // The first line reaches the horizontal segment's Y at xs = (Y - n1) / m1, which must
            // lie in both X ranges. Example: m1 = 2, n1 = 0 and Y = 4 give xs = 2.
            if (xs >= Math.Min(p1a.X, p1b.X) && xs <= Math.Max(p1a.X, p1b.X) && xs >= Math.Min(p2a.X, p2b.X) && xs <= Math.Max(p2a.X, p2b.X))
                return true;
            else
                return false;
        }

        /// <summary> Berechnet die Steigung m und den Achsenabschnitt b für zwei Punkte. Bei senkrechter Linie sind beide 0. </summary>
        private static void GetLineParams(PointD pa, PointD pb, out double m, out double b)
        {
            // Example: (0,1) and (2,5) give m = 4 / 2 = 2 and b = 1 - 2 * 0 = 1. For points with
            // nearly equal X, both outputs are 0, which callers must not read as a horizontal
            // line.
            if (!NearlyEqual(pa.X, pb.X))
            {
                m = (pa.Y - pb.Y) / (pa.X - pb.X);
                b = pa.Y - m * pa.X;
                return;
            }
            else
                m = b = 0;
        }

        /// <summary> Prüft ob die beiden Vierecke (je 4 Eckpunkte) überlappen. </summary>
        public static bool _f2fd9_(PointD[] p1, PointD[] p2)
        {
            // Both arrays hold four corners in drawing order, so edges run 0-1, 1-2, 2-3 and 3-0;
            // fewer than four entries throws, as nothing here catches it.
            double s, b;
            GetLineParams(p1[0], p1[1], out s, out b); // s1
            double g, h;
            GetLineParams(p1[1], p1[2], out g, out h); // s2
            double k, l;
            GetLineParams(p1[2], p1[3], out k, out l); // s3
            double m, n;
            GetLineParams(p1[3], p1[0], out m, out n); // s4
            double o, p;
            GetLineParams(p2[0], p2[1], out o, out p); // d1
            double q, r;
            GetLineParams(p2[1], p2[2], out q, out r); // d2
            double t, u;
            GetLineParams(p2[2], p2[3], out t, out u); // d3
            double v, x;
            GetLineParams(p2[3], p2[0], out v, out x); // d4
            // Each of p1's four edges is tested against each of p2's four edges; any crossing
            // means overlap.
            if (_f2fd6_(p1[0], p1[1], s, b, p2[0], p2[1], o, p) || _f2fd6_(p1[0], p1[1], s, b, p2[1], p2[2], q, r) || _f2fd6_(p1[0], p1[1], s, b, p2[2], p2[3], t, u) || _f2fd6_(p1[0], p1[1], s, b, p2[3], p2[0], v, x)) // s1 Geraden
                return true;
            if (_f2fd6_(p1[1], p1[2], g, h, p2[0], p2[1], o, p) || _f2fd6_(p1[1], p1[2], g, h, p2[1], p2[2], q, r) || _f2fd6_(p1[1], p1[2], g, h, p2[2], p2[3], t, u) || _f2fd6_(p1[1], p1[2], g, h, p2[3], p2[0], v, x)) // s2 Geraden
                return true;
            if (_f2fd6_(p1[2], p1[3], k, l, p2[0], p2[1], o, p) || _f2fd6_(p1[2], p1[3], k, l, p2[1], p2[2], q, r) || _f2fd6_(p1[2], p1[3], k, l, p2[2], p2[3], t, u) || _f2fd6_(p1[2], p1[3], k, l, p2[3], p2[0], v, x)) // s3 Geraden
                return true;
            if (_f2fd6_(p1[3], p1[0], m, n, p2[0], p2[1], o, p) || _f2fd6_(p1[3], p1[0], m, n, p2[1], p2[2], q, r) || _f2fd6_(p1[3], p1[0], m, n, p2[2], p2[3], t, u) || _f2fd6_(p1[3], p1[0], m, n, p2[3], p2[0], v, x)) // s4 Geraden
                return true;
            // With no edge crossing, the quadrilaterals are either separate or one lies inside the
            // other. f and i record whether a corner of one lies outside the other.
            bool f = false, i = false;
            double ds, db;
            // f becomes true when a segment from p2[0] to some corner of p1 crosses one of the two
            // p1 edges that do not end at that corner; for a convex p1 an inside point reaches
            // every corner without such a crossing, so f marks p2[0] as outside p1.
            GetLineParams(p2[0], p1[0], out ds, out db);
            if (_f2fd6_(p2[0], p1[0], ds, db, p1[1], p1[2], g, h) || _f2fd6_(p2[0], p1[0], ds, db, p1[2], p1[3], k, l)) f = true;
            if (!f)
            {
                GetLineParams(p2[0], p1[1], out ds, out db);
                if (_f2fd6_(p2[0], p1[1], ds, db, p1[2], p1[3], k, l) || _f2fd6_(p2[0], p1[1], ds, db, p1[3], p1[0], m, n)) f = true;
            }
            if (!f)
            {
                GetLineParams(p2[0], p1[2], out ds, out db);
                if (_f2fd6_(p2[0], p1[2], ds, db, p1[0], p1[1], s, b) || _f2fd6_(p2[0], p1[2], ds, db, p1[3], p1[0], m, n)) f = true;
            }
            if (!f)
            {
                GetLineParams(p2[0], p1[3], out ds, out db);
                if (_f2fd6_(p2[0], p1[3], ds, db, p1[0], p1[1], s, b) || _f2fd6_(p2[0], p1[3], ds, db, p1[1], p1[2], g, h)) f = true;
            }
            // i is built the same way from p1[0] against p2's edges, marking p1[0] as outside p2.
            GetLineParams(p1[0], p2[0], out ds, out db);
            if (_f2fd6_(p1[0], p2[0], ds, db, p2[1], p2[2], q, r) || _f2fd6_(p1[0], p2[0], ds, db, p2[2], p2[3], t, u)) i = true;
            if (!i)
            {
                GetLineParams(p1[0], p2[1], out ds, out db);
                if (_f2fd6_(p1[0], p2[1], ds, db, p2[2], p2[3], t, u) || _f2fd6_(p1[0], p2[1], ds, db, p2[3], p2[0], v, x)) i = true;
            }
            if (!i)
            {
                GetLineParams(p1[0], p2[2], out ds, out db);
                if (_f2fd6_(p1[0], p2[2], ds, db, p2[0], p2[1], o, p) || _f2fd6_(p1[0], p2[2], ds, db, p2[3], p2[0], v, x)) i = true;
            }
            if (!i)
            {
                GetLineParams(p1[0], p2[3], out ds, out db);
                if (_f2fd6_(p1[0], p2[3], ds, db, p2[0], p2[1], o, p) || _f2fd6_(p1[0], p2[3], ds, db, p2[1], p2[2], q, r)) i = true;
            }
            // If p2[0] is not outside p1, p2 lies within p1 and they overlap; otherwise they
            // overlap only when p1[0] lies inside p2.
            if (f) return !i;
            return true;
        }

        /// <summary> Prüft ob das Viereck p das Rechteck r schneidet oder ganz darin liegt.
        /// Gibt false zurück wenn das Viereck zu einer Linie entartet ist und das Rechteck nicht schneidet. </summary>
        public static bool _f2fdf_(PointD[] p, RectangleD r)
        {
            // Top is taken as the smaller Y, so bottom corners are at Top + Height.
            PointD topLeft = new PointD(r.Left, r.Top);
            PointD topRight = new PointD(r.Left + r.Width, r.Top);
            PointD bottomRight = new PointD(r.Left + r.Width, r.Top + r.Height);
            PointD bottomLeft = new PointD(r.Left, r.Top + r.Height);
            // All four corners inside the rectangle, edges included, means the quadrilateral lies
            // in it, and no edge test is needed.
            if ((p[0].X >= topLeft.X && p[1].X >= topLeft.X && p[2].X >= topLeft.X && p[3].X >= topLeft.X) &&
            (p[0].X <= topRight.X && p[1].X <= topRight.X && p[2].X <= topRight.X && p[3].X <= topRight.X) &&
            (p[0].Y >= topLeft.Y && p[1].Y >= topLeft.Y && p[2].Y >= topLeft.Y && p[3].Y >= topLeft.Y) &&
            (p[0].Y <= bottomRight.Y && p[1].Y <= bottomRight.Y && p[2].Y <= bottomRight.Y && p[3].Y <= bottomRight.Y))
                return true;
            // Slopes and intercepts of the four quadrilateral edges, reused for every rectangle
            // side below.
            double s, b;
            GetLineParams(p[0], p[1], out s, out b); // s1
            double g, h;
            GetLineParams(p[1], p[2], out g, out h); // s2
            double k, l;
            GetLineParams(p[2], p[3], out k, out l); // s3
            double m, n;
            GetLineParams(p[3], p[0], out m, out n); // s4
            // The rectangle sides are horizontal or vertical, so the six-argument overload is
            // used; any crossing means they intersect.
            if (_f2fd6_(p[0], p[1], s, b, topLeft, topRight) || _f2fd6_(p[0], p[1], s, b, topRight, bottomRight) || _f2fd6_(p[0], p[1], s, b, bottomRight, bottomLeft) || _f2fd6_(p[0], p[1], s, b, bottomLeft, topLeft)) // s1 Geraden
                return true;
            if (_f2fd6_(p[1], p[2], g, h, topLeft, topRight) || _f2fd6_(p[1], p[2], g, h, topRight, bottomRight) || _f2fd6_(p[1], p[2], g, h, bottomRight, bottomLeft) || _f2fd6_(p[1], p[2], g, h, bottomLeft, topLeft)) // s2 Geraden
                return true;
            if (_f2fd6_(p[2], p[3], k, l, topLeft, topRight) || _f2fd6_(p[2], p[3], k, l, topRight, bottomRight) || _f2fd6_(p[2], p[3], k, l, bottomRight, bottomLeft) || _f2fd6_(p[2], p[3], k, l, bottomLeft, topLeft)) // s3 Geraden
                return true;
            if (_f2fd6_(p[3], p[0], m, n, topLeft, topRight) || _f2fd6_(p[3], p[0], m, n, topRight, bottomRight) || _f2fd6_(p[3], p[0], m, n, bottomRight, bottomLeft) || _f2fd6_(p[3], p[0], m, n, bottomLeft, topLeft)) // s4 Geraden
                return true;

            // A quadrilateral collapsed to a line, with opposite corners pairwise equal, encloses
            // nothing, so after the crossing tests it cannot contain the rectangle.
            if (NearlyEqual(p[0], p[1]) && NearlyEqual(p[2], p[3])) return false;
            if (NearlyEqual(p[0], p[3]) && NearlyEqual(p[1], p[2])) return false;

            // Same corner test as in _f2fd9_, from the rectangle's top-left corner: f becomes true
            // when a segment from it to a corner crosses an edge that does not end there.
            bool f = false;
            double ds, db;
            GetLineParams(topLeft, p[0], out ds, out db);
            if (_f2fd6_(topLeft, p[0], ds, db, p[1], p[2], g, h) || _f2fd6_(topLeft, p[0], ds, db, p[2], p[3], k, l)) f = true;
            if (!f)
            {
                GetLineParams(topLeft, p[1], out ds, out db);
                if (_f2fd6_(topLeft, p[1], ds, db, p[2], p[3], k, l) || _f2fd6_(topLeft, p[1], ds, db, p[3], p[0], m, n)) f = true;
            }
            if (!f)
            {
                GetLineParams(topLeft, p[2], out ds, out db);
                if (_f2fd6_(topLeft, p[2], ds, db, p[0], p[1], s, b) || _f2fd6_(topLeft, p[2], ds, db, p[3], p[0], m, n)) f = true;
            }
            if (!f)
            {
                GetLineParams(topLeft, p[3], out ds, out db);
                if (_f2fd6_(topLeft, p[3], ds, db, p[0], p[1], s, b) || _f2fd6_(topLeft, p[3], ds, db, p[1], p[2], g, h)) f = true;
            }
            // With no crossings, the rectangle is inside the quadrilateral exactly when its
            // top-left corner is not found outside.
            return !f;
        }
    }
}
