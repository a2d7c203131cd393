/*
 * Describes how a page is divided into a labeled grid using two boundary arrays. Each boundary
 * array holds one more entry than its paired label array, and the label arrays default to the
 * letters A to H and the digits 1 to 8. _f25cd_ rebuilds all four arrays from a page size,
 * ToString flattens them into one underscore-separated string, and Clone deep-copies them. Static
 * helpers detect whether labels count with digits, capitals or lowercase, name that mode, generate
 * label sequences from a first label, and spread evenly spaced boundaries over a length.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GalriVia {
    public class PageDivisionData {
        
        public enum _f25ca_ {
            Manual = 0,
            _ea9_ = 1,
            _eaa_ = 2
        }

        public enum DividerCountMode {
            Number = 0x0,
            _ea7_ = 0x1,
            _ea8_ = 0x2
        }

        /// <summary>
        /// Row boundaries paired with the _f25c7_ labels. Nine edges bound eight rows, and _f25cd_
        /// keeps this count-plus-one shape.
        /// </summary>
        public double[] _f25c6_ = new double[] {
            0,
            25,
            50,
            75,
            100,
            125,
            150,
            175,
            200
        };

        public string[] _f25c7_ = new string[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"
        };

        /// <summary>
        /// Column boundaries paired with the _f25c9_ labels, with the same one-extra-entry shape.
        /// </summary>
        public double[] _f25c8_ = new double[] {
            0,
            25,
            50,
            75,
            100,
            125,
            150,
            175,
            200
        };

        public string[] _f25c9_ = new string[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"
        };

        public PageDivisionData._f25ca_ _f25cb_;

        public bool _f1eac_;

        /// <summary>
        /// Maps a mode to its keyword. Number and any value outside the enum both give numbers.
        /// </summary>
        public static string _f25c5_(PageDivisionData.DividerCountMode mode) {
            switch (mode) {
                case PageDivisionData.DividerCountMode._ea7_: {
                        return "capital-letters";
                    }

                case PageDivisionData.DividerCountMode._ea8_: {
                        return "lower-letters";
                    }
            }
            return "numbers";
        }

        /// <summary>
        /// Guesses the counting mode from sample labels. With two or more labels, it blanks one
        /// character class in the first two and compares what remains: "A1" and "A2" both become "A
        /// ", so the mode is Number, while "B-x" and "C-x" match under capitals. Digits are tried
        /// first, then capitals, then lowercase. With a single label, the first class it contains
        /// wins. Null or empty input, no match, or any exception, such as from a null element,
        /// falls back to Number.
        /// </summary>
        public static PageDivisionData.DividerCountMode _f1ae1_(string[] strings) {
            try {
                Char[] chArray = "0123456789".ToCharArray();
                Char[] chArray2 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
                Char[] chArray3 = "abcdefghijklmnopqrstuvwxyz".ToCharArray();
                int length;
                if (strings != null && strings.Length > 1) {
                    string save = strings[0];
                    string s = strings[1];
                    if (save.IndexOfAny(chArray) >= 0 && s.IndexOfAny(chArray) >= 0) {
                        length = chArray.Length;
                        for (int index = 0; index < length; index++) {
                            char ch = chArray[index];
                            save = save.Replace(ch, ' ');
                            s = s.Replace(ch, ' ');
                        }
                        // Digit runs of different lengths still differ after blanking, so "9" and
                        // "10" do not match here and fall through to the later checks.
                        if (save == s) return PageDivisionData.DividerCountMode.Number;
                    }
                    save = strings[0];
                    s = strings[1];
                    if (save.IndexOfAny(chArray2) >= 0 && s.IndexOfAny(chArray2) >= 0) {
                        length = chArray2.Length;
                        for (int index = 0; index < length; index++) {
                            char ch = chArray2[index];
                            save = save.Replace(ch, ' ');
                            s = s.Replace(ch, ' ');
                        }
                        if (save == s) return PageDivisionData.DividerCountMode._ea7_;
                    }
                    save = strings[0];
                    s = strings[1];
                    if (save.IndexOfAny(chArray3) >= 0 && s.IndexOfAny(chArray3) >= 0) {
                        length = chArray3.Length;
                        for (int index = 0; index < length; index++) {
                            char ch = chArray3[index];
                            save = save.Replace(ch, ' ');
                            s = s.Replace(ch, ' ');
                        }
                        if (save == s) return PageDivisionData.DividerCountMode._ea8_;
                    }
                } else if (strings != null && strings.Length > 0) {
                    if (strings[0].IndexOfAny(chArray) >= 0) return PageDivisionData.DividerCountMode.Number;
                    if (strings[0].IndexOfAny(chArray2) >= 0) return PageDivisionData.DividerCountMode._ea7_;
                    if (strings[0].IndexOfAny(chArray3) >= 0) return PageDivisionData.DividerCountMode._ea8_;
                }
            }
            catch {
            }
            return PageDivisionData.DividerCountMode.Number;
        }

        /// <summary>
        /// Combines detection and naming, giving the keyword for the mode the labels appear to use.
        /// </summary>
        public static string _f25cc_(string[] strings) => PageDivisionData._f25c5_(PageDivisionData._f1ae1_(strings));

        /// <summary>
        /// Writes every boundary and label followed by an underscore, in this order: row
        /// boundaries, row labels, column boundaries, column labels. The defaults give
        /// "0_25_..._200_A_..._H_0_25_..._200_1_..._8_". Numbers are formatted with
        /// SharedResources._f3a_. Returns null if building fails, for example when an array is
        /// null.
        /// </summary>
        public override string ToString() {
            try {
                StringBuilder text_builder = new StringBuilder();
                string val;
                string text;
                int index;
                for (index = 0; index < this._f25c6_.Length; index++) {
                    val = this._f25c6_[index].ToString(SharedResources._f3a_);
                    text_builder.Append((text = val) + "_");
                }
                for (index = 0; index < this._f25c7_.Length; index++) {
                    text_builder.Append(this._f25c7_[index] + "_");
                }
                for (index = 0; index < this._f25c8_.Length; index++) {
                    val = this._f25c8_[index].ToString(SharedResources._f3a_);
                    text_builder.Append((text = val) + "_");
                }
                for (index = 0; index < this._f25c9_.Length; index++) {
                    text_builder.Append(this._f25c9_[index] + "_");
                }
                return text_builder.ToString();
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// MemberwiseClone alone would share the four arrays, so each one is copied to keep edits
        /// to the clone out of this instance.
        /// </summary>
        public PageDivisionData Clone() {
            PageDivisionData data = (PageDivisionData)this.MemberwiseClone();
            data._f25c6_ = (double[])this._f25c6_.Clone();
            data._f25c7_ = (string[])this._f25c7_.Clone();
            data._f25c8_ = (double[])this._f25c8_.Clone();
            data._f25c9_ = (string[])this._f25c9_.Clone();
            return data;
        }

        /// <summary>
        /// Rebuilds the grid for a page of wpx by hpx, swapping the two when landscape is true.
        /// Each side is split into round(size / 210) equal parts, plus one when that count is odd,
        /// so the count is even. For example, 1188 gives 5.66, rounded to 6 parts of 198; 630 gives
        /// 3, raised to 4 parts of 157.5.
        /// </summary>
        public void _f25cd_(double wpx, double hpx, bool landscape) {
            try {
                if (landscape) {
                    double temp = wpx;
                    wpx = hpx;
                    hpx = temp;
                }
                // Math.Round rounds halves to even, so 525 / 210 = 2.5 gives 2. Below 105 the
                // count is 0: the division yields infinity or NaN without throwing, the loop is
                // skipped, and only the end boundary is stored.
                int column_count = (int)Math.Round(wpx / 210);
                column_count += column_count % 2;
                double column_width = wpx / column_count;
                this._f25c8_ = new double[column_count + 1];
                this._f25c9_ = new string[column_count];
                int i;
                for (i = 0; i < column_count; i++) {

                    double num8 = (double)i * column_width;
                    this._f25c8_[i] = num8;

                    string text = (i + 1).ToString();
                    this._f25c9_[i] = text;
                }
                // The last boundary is set to the exact size, so rounding in column_width cannot
                // leave it short.
                this._f25c8_[column_count] = wpx;
                int row_count = (int)Math.Round(hpx / 210);
                row_count += row_count % 2;
                double row_height = hpx / row_count;
                this._f25c6_ = new double[row_count + 1];
                this._f25c7_ = new string[row_count];
                for (i = 0; i < row_count; i++) {
                    this._f25c6_[i] = (double)i * row_height;
                    // Row labels are made by character code from 65, so row i gets the letter i
                    // places after A.
                    string text = Convert.ToChar(65 + i).ToString();
                    this._f25c7_[i] = text;
                }
                this._f25c6_[row_count] = hpx;
            }
            catch {
            }
        }

        /// <summary>
        /// Judges order from the first two labels only. It returns true when the first is longer or
        /// compares greater under the culture-sensitive string.Compare, so {"8", "7"} and {"10",
        /// "9"} are true and {"1", "2"} is false. Fewer than two labels, null input, or an
        /// exception from a null element all give false.
        /// </summary>
        private static bool IsDescendingOrder(string[] descriptions) {
            try {
                if (descriptions != null && descriptions.Length > 1 && (descriptions[0].Length > descriptions[1].Length || string.Compare(descriptions[0], descriptions[1]) > 0)) {
                    return true;
                }
            }
            catch {
            }
            return false;
        }

        /// <summary>
        /// Checks the column labels.
        /// </summary>
        public bool _f25d0_ => PageDivisionData.IsDescendingOrder(this._f25c9_);

        /// <summary>
        /// Checks the row labels.
        /// </summary>
        public bool _f25d1_ => PageDivisionData.IsDescendingOrder(this._f25c7_);

        /// <summary>
        /// Builds count labels starting at first, each one the previous label with its counter
        /// advanced, and reverses the result when reverse is true. Number mode advances the first
        /// digit run: "X9" gives "X9", "X10", "X11". Leading zeros are dropped, so "07" is followed
        /// by "8". If first has no digits, each label is first plus i + 1 instead, giving "X1",
        /// "X2".
        /// </summary>
        public static string[] MakeEnumStrings(int count, string first, PageDivisionData.DividerCountMode mode, bool reverse, bool skipIAndO) {
            string[] names = new string[count];
            if (mode == PageDivisionData.DividerCountMode.Number) {
                for (int i = 0; i < names.Length; i++) {
                    Match m = Regex.Match(first, "(\\D*)(\\d+)(\\D*.*)");
                    if (m.Success && m.Groups.Count > 2) {
                        int n;
                        if (int.TryParse(m.Groups[2].ToString(), out n)) {
                            names[i] = first;
                            first = m.Groups[1].ToString() + (n + 1).ToString() + m.Groups[3].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(names[i])) {
                        names[i] = first + (i + 1).ToString();
                    }
                }
            } else if (mode == PageDivisionData.DividerCountMode._ea7_) {
                for (int i = 0; i < names.Length; i++) {
                    // The greedy leading group leaves only the last capital letter in the middle
                    // group, so that letter is the one advanced, with no carry. "A" yields "A",
                    // "B", "C", and "AZ" is followed by "AA".
                    Match match = Regex.Match(first, "(.*[^A-Z]*)([A-Z]+)([^A-Z]*.*)");
                    if (match.Success && match.Groups.Count > 2) {
                        string str = match.Groups[2].ToString();
                        Char c = str.Substring(str.Length - 1, 1).ToCharArray()[0];
                        if (Convert.ToUInt16(c) > 0 && c.CompareTo('A') >= 0 && c.CompareTo('Z') <= 0) {
                            names[i] = first;
                            int num = (int)(Convert.ToUInt16(c) + 1);
                            if (num > Convert.ToUInt16('Z')) {
                                num = (int)Convert.ToUInt16('A');
                            }
                            // With skipIAndO set, H is followed by J and N by P.
                            if (skipIAndO && (c == 'H' || c == 'N')) {
                                num++;
                            }
                            first = match.Groups[1].ToString() + str.Substring(0, str.Length - 1) + Convert.ToChar(num).ToString() + match.Groups[3].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(names[i])) {
                        // When first has no capital, labels are first plus A, B, C by position.
                        names[i] = first + Convert.ToChar((int)(Convert.ToUInt16('A') + i)).ToString();
                    }
                }
            } else {
                // Lowercase mode, also used for any mode other than Number and _ea7_, follows the
                // capital rules with a to z.
                for (int i = 0; i < names.Length; i++) {
                    Match match2 = Regex.Match(first, "(.*[^a-z]*)([a-z]+)([^a-z]*.*)");
                    if (match2.Success && match2.Groups.Count > 2) {
                        string str = match2.Groups[2].ToString();
                        Char c2 = str.Substring(str.Length - 1, 1).ToCharArray()[0];
                        if (Convert.ToUInt16(c2) > 0 && c2.CompareTo('a') >= 0 && c2.CompareTo('z') <= 0) {
                            names[i] = first;
                            int num = (int)(Convert.ToUInt16(c2) + 1);
                            if (num > Convert.ToUInt16('z')) {
                                num = (int)Convert.ToUInt16('a');
                            }
                            if (skipIAndO && (c2 == 'h' || c2 == 'n')) {
                                num++;
                            }
                            first = match2.Groups[1].ToString() + str.Substring(0, str.Length - 1) + Convert.ToChar(num).ToString() + match2.Groups[3].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(names[i])) {
                        names[i] = first + Convert.ToChar((int)(Convert.ToUInt16('a') + i)).ToString();
                    }
                }
            }
            if (reverse) {
                Array.Reverse(names);
            }
            return names;
        }

        /// <summary>
        /// Returns count values spread evenly from 0 to length inclusive: count 5 and length 200
        /// give 0, 50, 100, 150, 200. A count of 1 gives just 0, and a count of 0 gives an empty
        /// array.
        /// </summary>
        public static double[] _f25d4_(int count, double length) {
            double[] values = new double[count];
            for (int division_index = 0; division_index < values.Length; division_index++) {
                double division = (double)division_index * (values.Length > 1 ? length / (double)(values.Length - 1) : 0);
                values[division_index] = division;
            }
            return values;
        }
    }
}
