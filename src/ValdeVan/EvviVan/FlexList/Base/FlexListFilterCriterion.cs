/*
 * A single filter condition on one property of an IFlexListObject, with a first operator/value
 * pair and an optional second pair that must also hold. MeetsCriteria fetches the property value
 * and picks a comparison by the value's kind. String values are compared according to DataType
 * (String, Natural or Decimal), while integer, double and bool values use their own evaluators,
 * with the right operand parsed from text. Save and Load map the settings to XML attributes,
 * leaving out defaults, and IsEqualTo compares every setting. The class enumerates itself as a
 * one-element sequence, and two static helpers map operators to and from short symbols.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Defines a single Filter.
    /// </summary>
    public class FlexListFilterCriterion : IFlexListFilterCriteria, IEnumerable<FlexListFilterCriterion>
    {
        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the FlexListFilterCriterion class with default values.
        /// </summary>
        public FlexListFilterCriterion()
        {
            // These defaults match what Save leaves out and what Load falls back to: empty
            // strings, Undefined operators, Natural comparison, and FastChangeable false.
            this.Ident = "";
            this.Property = "";
            this.DisplayName = "";

            this.Operator1 = Operators.Undefined;
            this.Value1 = "";

            this.Operator2 = Operators.Undefined;
            this.Value2 = "";

            this.DataType = StringComparisonType.Natural;
        }

        /// <summary>
        /// Initializes a new instance of the FlexListFilterCriterion class based on the one specified.
        /// </summary>
        /// <param name="filterCriterion">A FlexListFilterCriterion object to copy.</param>
        protected FlexListFilterCriterion(FlexListFilterCriterion filterCriterion)
        {
            // Copies every setting, including FastChangeable, which the default constructor leaves
            // at false.
            this.Ident = filterCriterion.Ident;
            this.Property = filterCriterion.Property;
            this.DisplayName = filterCriterion.DisplayName;

            this.Operator1 = filterCriterion.Operator1;
            this.Value1 = filterCriterion.Value1;

            this.Operator2 = filterCriterion.Operator2;
            this.Value2 = filterCriterion.Value2;

            this.DataType = filterCriterion.DataType;

            this.FastChangeable = filterCriterion.FastChangeable;
        }

        #endregion Constructors 

        #region Methods (9) 

        /// <summary>
        /// Creates a shallow copy of this Filter.
        /// </summary>
        /// <returns>A shallow copy of this Filter.</returns>
        public IFlexListFilterCriteria CreateCopy()
        {
            // Always builds a plain FlexListFilterCriterion, even when called on a derived
            // instance.
            return new FlexListFilterCriterion(this);
        }

        /// <summary>
        /// Implements the logic of the Filter.
        /// </summary>
        /// <param name="testSubject">Object being evaluated, against the defined data.</param>
        /// <returns>true, if the testSubjects property's value meet the critera specified.</returns>
        public bool MeetsCriteria(IFlexListObject testSubject)
        {
            // A null subject never matches.
            if (testSubject == null)
                return false;

            // An empty Property matches every non-null subject before any value is fetched.
            try
            {
                //Get the Property value that is tested
                if (string.IsNullOrEmpty(this.Property)) return true;
                FlexListPropertyValue testValue = testSubject.GetPropertyValue(this.Property);
                // A property the subject cannot supply (null or the Empty value) fails the
                // criterion.
                if ((testValue == null) || (testValue == FlexListPropertyValue.Empty))
                    return false;

                // The kind checks run in the order string, integer, double, bool. A string value
                // that does not match falls through to the later checks, which only apply if their
                // own kind flag is also set.
                if (testValue.IsStringValue)
                {
                    //Evaluate as String
                    switch (DataType)
                    {
                        case StringComparisonType.String :
                            // An Undefined Operator2 means only the first pair counts. Example:
                            // Operator1 GE "10" and Operator2 LT "20" on the text "15" require
                            // both comparisons to succeed.
                            if (EvaluateAsString(testValue.ToString(), Operator1, Value1) &&
                                ((Operator2 == Operators.Undefined) || EvaluateAsString(testValue.ToString(), Operator2, Value2)))
                                return true;
                            break;
                        case StringComparisonType.Natural :
                            if (EvaluateAsNatural(testValue.ToString(), Operator1, Value1) &&
                                ((Operator2 == Operators.Undefined) || EvaluateAsNatural(testValue.ToString(), Operator2, Value2)))
                                return true;
                            break;
                        case StringComparisonType.Decimal:
                            if (EvaluateAsDecimal(testValue.ToString(), Operator1, Value1) &&
                                ((Operator2 == Operators.Undefined) || EvaluateAsDecimal(testValue.ToString(), Operator2, Value2)))
                                return true;
                            break;
                        // Any DataType other than the three named ones is compared as a plain
                        // string.
                        default :
                            if (EvaluateAsString(testValue.ToString(), Operator1, Value1) &&
                                ((Operator2 == Operators.Undefined) || EvaluateAsString(testValue.ToString(), Operator2, Value2)))
                                return true;
                            break;
                    }
                }

                // Example: integer value 5 with Operator1 EQ and Value1 "5" matches. An unparsable
                // Value1 compares as 0.
                if (testValue.IsIntegerValue &&
                    EvaluateAsInteger(testValue.ToInt(), Operator1, Value1) &&
                    ((Operator2 == Operators.Undefined) || EvaluateAsInteger(testValue.ToInt(), Operator2, Value2)))
                    return true;

                if (testValue.IsDoubleValue &&
                    EvaluateAsFloat(testValue.ToDouble(), Operator1, Value1) &&
                    ((Operator2 == Operators.Undefined) || EvaluateAsFloat(testValue.ToDouble(), Operator2, Value2)))
                    return true;

                // Bool values are compared by their ToString text, so Value1 must match that text,
                // ignoring case, under EQ.
                if (testValue.IsBoolValue &&
                    EvaluateAsString(testValue.ToString(), Operator1, Value1) &&
                    ((Operator2 == Operators.Undefined) || EvaluateAsString(testValue.ToString(), Operator2, Value2)))
                    return true;
            }
            catch (Exception ex)
            {
            }

            // Reached when no branch matched or after an exception.
            return false;
        }

        #region EvaluateAs

        /// <summary>
        /// Culture captured when the instance is created; ordering comparisons use it with case
        /// ignored.
        /// </summary>
        private readonly System.Globalization.CultureInfo m_Culture = System.Globalization.CultureInfo.CurrentCulture;
        private readonly System.Globalization.CompareOptions m_Options = System.Globalization.CompareOptions.IgnoreCase;
        /// <summary>
        /// EQ, NE, LE and GE test equality with current-culture, case-insensitive comparison.
        /// </summary>
        private readonly System.StringComparison m_EqualsStringComparison = System.StringComparison.CurrentCultureIgnoreCase;

        /// <summary>
        /// An Undefined or unknown operator returns false, so a criterion whose Operator1 is
        /// Undefined never matches a value.
        /// </summary>
        private bool EvaluateAsString(string leftOperand, Operators op, string rightOperand)
        {
            switch (op)
            {
                case Operators.EQ:
                    return (string.Equals(leftOperand, rightOperand, m_EqualsStringComparison));

                case Operators.NE:
                    return (!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison));

                // Contains is ordinal and case-sensitive, unlike EQ. If either side is null or
                // empty, CONTAINS falls to the final false while NOTCONTAINS returns true.
                case Operators.CONTAINS:
                    if (!string.IsNullOrEmpty(leftOperand) && !string.IsNullOrEmpty(rightOperand))
                        return leftOperand.Contains(rightOperand);
                    break;

                case Operators.NOTCONTAINS:
                    if (!string.IsNullOrEmpty(leftOperand) && !string.IsNullOrEmpty(rightOperand))
                        return !leftOperand.Contains(rightOperand);
                    else
                        return true;

                case Operators.LT:
                    return (string.Compare(leftOperand, rightOperand, m_Culture, m_Options) < 0);

                // Equality is checked first, ignoring case, so "abc" LE "ABC" is true even if the
                // culture comparison orders them differently.
                case Operators.LE :                   
                    if(!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison))
                        return (string.Compare(leftOperand, rightOperand, m_Culture, m_Options) < 0);
                    return true;

                case Operators.GT:
                    return (string.Compare(leftOperand, rightOperand, m_Culture, m_Options) > 0);

                case Operators.GE:
                    if (!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison))
                        return (string.Compare(leftOperand, rightOperand, m_Culture, m_Options) > 0);
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same rules as EvaluateAsString, except that LT, LE, GT and GE use
        /// NaturalComparer.Compare with the same culture and options.
        /// </summary>
        private bool EvaluateAsNatural(string leftOperand, Operators op, string rightOperand)
        {
            switch (op)
            {
                case Operators.EQ:
                    return (string.Equals(leftOperand, rightOperand, m_EqualsStringComparison));

                case Operators.NE:
                    return (!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison));

                case Operators.CONTAINS:
                    if (!string.IsNullOrEmpty(leftOperand) && !string.IsNullOrEmpty(rightOperand))
                        return leftOperand.Contains(rightOperand);
                    break;

                case Operators.NOTCONTAINS:
                    if (!string.IsNullOrEmpty(leftOperand) && !string.IsNullOrEmpty(rightOperand))
                        return !leftOperand.Contains(rightOperand);
                    else
                        return true;

                case Operators.LT:
                    return (NaturalComparer.Compare(leftOperand, rightOperand, m_Culture, m_Options) < 0);

                case Operators.LE:
                    if (!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison))
                        return (NaturalComparer.Compare(leftOperand, rightOperand, m_Culture, m_Options) < 0);
                    return true;

                case Operators.GT:
                    return (NaturalComparer.Compare(leftOperand, rightOperand, m_Culture, m_Options) > 0);

                case Operators.GE:
                    if (!string.Equals(leftOperand, rightOperand, m_EqualsStringComparison))
                        return (NaturalComparer.Compare(leftOperand, rightOperand, m_Culture, m_Options) > 0);
                    return true;
            }

            return false;
        }

        private bool EvaluateAsDecimal(string leftOperand, Operators op, string rightOperand)
        {
            // Compares once up front. CONTAINS acts as EQ and NOTCONTAINS as NE, and an Undefined
            // operator returns false.
            int compareResult = DecimalComparer.Compare(leftOperand, rightOperand);
            switch (op)
            {
                case Operators.EQ:
                    return (compareResult == 0);

                case Operators.NE:
                    return (compareResult != 0);

                case Operators.CONTAINS:
                    return (compareResult == 0);

                case Operators.NOTCONTAINS:
                    return (compareResult != 0);

                case Operators.LT:
                    return (compareResult < 0);

                case Operators.LE:
                    return (compareResult <= 0);

                case Operators.GT:
                    return (compareResult > 0);

                case Operators.GE:
                    return (compareResult >= 0);
            }

            return false;
        }

        private bool EvaluateAsInteger(int leftOperand, Operators op, string rightOperand)
        {
            // The right operand has commas turned into dots and is parsed with the invariant
            // culture. Empty or unparsable text leaves 0, so for example Value1 "abc" with EQ
            // matches an integer value of 0.
            int rightOperandInt = 0;
            if (!string.IsNullOrEmpty(rightOperand))
                int.TryParse(rightOperand.Replace(",", "."), System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out rightOperandInt);

            switch (op)
            {
                case Operators.EQ:
                    return (leftOperand == rightOperandInt);

                 case Operators.NE:
                    return (leftOperand != rightOperandInt);

                 // For integers, CONTAINS means equal and NOTCONTAINS means not equal.
                 case Operators.CONTAINS:
                    return (leftOperand == rightOperandInt);


                 case Operators.NOTCONTAINS:
                    return (leftOperand != rightOperandInt);

                case Operators.LT:
                     return (leftOperand < rightOperandInt);

                 case Operators.LE:
                    return (leftOperand <= rightOperandInt);

                case Operators.GT:
                     return (leftOperand > rightOperandInt);

                 case Operators.GE:
                    return (leftOperand >= rightOperandInt);
            }

            return false;
        }

        private bool EvaluateAsFloat(double leftOperand, Operators op, string rightOperand)
        {
            // Example: "2,5" becomes "2.5" and parses as 2.5 whatever the current culture. Empty
            // or unparsable text leaves 0.
            double rightOperandDouble = 0;
            if (!string.IsNullOrEmpty(rightOperand))
                double.TryParse(rightOperand.Replace(",", "."), System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out rightOperandDouble);

            switch (op)
            {
                case Operators.EQ:
                    return (leftOperand == rightOperandDouble);

                case Operators.NE:
                    return (leftOperand != rightOperandDouble);

                // Exact double equality; CONTAINS and NOTCONTAINS act as EQ and NE.
                case Operators.CONTAINS:
                    return (leftOperand == rightOperandDouble);

                case Operators.NOTCONTAINS:
                    return (leftOperand != rightOperandDouble);

                case Operators.LT:
                    return (leftOperand < rightOperandDouble);

                case Operators.LE:
                    return (leftOperand <= rightOperandDouble);

                case Operators.GT:
                    return (leftOperand > rightOperandDouble);

                case Operators.GE:
                    return (leftOperand >= rightOperandDouble);
            }

            return false;
        }

        #endregion EvaluateAs

        /// <summary>
        /// Returns a wild-Carded string version of the given Filter.
        /// </summary>
        /// <param name="filterStringCounter">Number to start wildCards with. (each string can just be once in the filter, otherwise the filter gets generated wrong</param>
        /// <returns>wildCarded string version of the given Filter.</returns>
        public string GetWildCardFilter(ref int filterStringCounter)
        {
            // Returns the current counter as text and advances it by one. Example: an AND group of
            // two criteria called with counter 0 yields "(0 AND 1)" and leaves the counter at 2.
            string filter = filterStringCounter.ToString();
            filterStringCounter = filterStringCounter + 1;

            return filter;
        }

        /// <summary>
        /// Save the Filter to an Xml Node
        /// </summary>
        /// <param name="doc">Document, to save filter to</param>
        /// <returns>Xml Filter Representation</returns>
        public System.Xml.XmlElement Save(XmlDocument doc)
        {
            // Attributes are added only for non-default settings. If adding one throws, the
            // element is returned with the attributes written so far.
            XmlElement filterCriterionNode = doc.CreateElement(Tag.criterion);

            try
            {
                if (!string.IsNullOrEmpty(Ident))
                    filterCriterionNode.AddAttribute(Tag.ident, Ident);
                if (!string.IsNullOrEmpty(Property))
                    filterCriterionNode.AddAttribute(Tag.property, Property);
                if (!string.IsNullOrEmpty(DisplayName))
                    filterCriterionNode.AddAttribute(Tag.display_name, DisplayName);

                // An Undefined operator is left out, and Load restores Undefined when the
                // attribute is missing.
                if (Operator1 != Operators.Undefined)
                    filterCriterionNode.AddAttribute(Tag.operator1, Operator1);
                if (!string.IsNullOrEmpty(Value1))
                    filterCriterionNode.AddAttribute(Tag.value1, Value1);

                if (Operator2 != Operators.Undefined)
                    filterCriterionNode.AddAttribute(Tag.operator2, Operator2);
                if (!string.IsNullOrEmpty(Value2))
                    filterCriterionNode.AddAttribute(Tag.value2, Value2);

                // Natural is the default, so it is written only when it differs. Load falls back
                // to Natural in the same way.
                if (DataType != StringComparisonType.Natural)
                    filterCriterionNode.AddAttribute(Tag.data_type, DataType);

                if (FastChangeable)
                    filterCriterionNode.AddAttribute(Tag.fast_changeable, FastChangeable);
            }
            catch (Exception ex)
            {
            }

            return filterCriterionNode;
        }

        /// <summary>
        /// Initialize the Filter from a Xml Node Representation
        /// </summary>
        /// <param name="node">Node, to create filter from</param>
        /// <returns>true, if loaded, else false</returns>
        public bool Load(System.Xml.XmlNode node)
        {
            // The node's name is not checked. Every property, including FastChangeable, is
            // overwritten, and each missing attribute gets the same default as the constructor. A
            // null node returns false and leaves the object unchanged.
            try
            {
                if (node != null)
                {
                    //Ident
                    this.Ident = node.GetAttribute(Tag.ident, "");

                    //Property
                    this.Property = node.GetAttribute(Tag.property, "");

                    //DisplayName
                    this.DisplayName = node.GetAttribute(Tag.display_name, "");

                    //Operator1
                    this.Operator1 = (Operators)node.GetAttributeAsEnum(Tag.operator1, Operators.Undefined);

                    //Value1
                    this.Value1 = node.GetAttribute(Tag.value1, "");

                    //Operator2
                    this.Operator2 = (Operators)node.GetAttributeAsEnum(Tag.operator2, Operators.Undefined);

                    //Value2
                    this.Value2 = node.GetAttribute(Tag.value2, "");

                    //DataType
                    this.DataType = (StringComparisonType)node.GetAttributeAsEnum(Tag.data_type, StringComparisonType.Natural);

                    //FastChangeable
                    this.FastChangeable = node.GetAttributeAsBool(Tag.fast_changeable, false);

                    return true;
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Checks if the given Filter evalutates to the same value as the current filter.
        /// </summary>
        /// <param name="other">Filter to compare to.</param>
        /// <returns>true, if filters match else false.</returns>
        public bool IsEqualTo(IFlexListFilterCriteria other)
        {
            try
            {
                // Accepts derived types too. Strings are compared ordinally and case-sensitively,
                // so criteria that differ only in Ident or DisplayName are not equal.
                var objFilter = other as FlexListFilterCriterion;
                if (ReferenceEquals(null, objFilter)) return false;
                if (ReferenceEquals(this, objFilter)) return true;
                if (!string.Equals(Ident, objFilter.Ident)) return false;
                if (!string.Equals(Property, objFilter.Property)) return false;
                if (!string.Equals(DisplayName, objFilter.DisplayName)) return false;
                if (Operator1 != objFilter.Operator1) return false;
                if (!string.Equals(Value1, objFilter.Value1)) return false;
                if (Operator2 != objFilter.Operator2) return false;
                if (!string.Equals(Value2, objFilter.Value2)) return false;
                if (DataType != objFilter.DataType) return false;
                if (FastChangeable != objFilter.FastChangeable) return false;

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the FlexListFilterCriterion.
        /// </summary>
        /// <returns>An enumerator that iterates through the FlexListFilterCriterion.</returns>
        public IEnumerator<FlexListFilterCriterion> GetEnumerator()
        {
            // Yields exactly one element, this instance.
            yield return this;
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form forwards to the generic enumerator.
            return GetEnumerator();
        }

        /// <summary>
        /// Converts the Operators-Enumeration to a readable Xml-Operator.
        /// </summary>
        /// <param name="filterOperator">Operator-Enumeration to convert.</param>
        /// <returns>Readable filter-Operator-Enumeration</returns>
        public static string XmlOperator(Operators filterOperator)
        {
            // Undefined and any unknown value map to "".
            switch (filterOperator)
            {
                case Operators.EQ: return "=";
                case Operators.NE: return "<>";
                case Operators.LE: return "<=";
                case Operators.LT: return "<";
                case Operators.GE: return ">=";
                case Operators.GT: return ">";
                case Operators.CONTAINS: return "[*]";
                case Operators.NOTCONTAINS: return "[!*]";
            }

            return "";
        }

        /// <summary>
        /// Should convert a string into a manageble operators.
        /// </summary>
        /// <param name="filterOperator">operator to parse</param>
        /// <returns>move"lich" representation of filterOperator. </returns>
        public static Operators LocalOperator(string filterOperator)
        {
            // Exact ordinal match with no trimming, so " =" gives Undefined. It is the inverse of
            // XmlOperator: each of the eight operators round-trips, and Undefined maps to "" and
            // back.
            if (string.IsNullOrEmpty(filterOperator))
                return Operators.Undefined;
            if (string.Equals(filterOperator, "=", System.StringComparison.Ordinal))
                return Operators.EQ;
            if (string.Equals(filterOperator, "<>", System.StringComparison.Ordinal))
                return Operators.NE;
            if (string.Equals(filterOperator, "[*]", System.StringComparison.Ordinal))
                return Operators.CONTAINS;
            if (string.Equals(filterOperator, "[!*]", System.StringComparison.Ordinal))
                return Operators.NOTCONTAINS;
            if (string.Equals(filterOperator, "<", System.StringComparison.Ordinal))
                return Operators.LT;
            if (string.Equals(filterOperator, "<=", System.StringComparison.Ordinal))
                return Operators.LE;
            if (string.Equals(filterOperator, ">", System.StringComparison.Ordinal))
                return Operators.GT;
            if (string.Equals(filterOperator, ">=", System.StringComparison.Ordinal))
                return Operators.GE;

            return Operators.Undefined;
        }

        #endregion Methods 

        #region Properties (12) 

        /// <summary>
        /// independent internal Ident (Unique within a given Filter).
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Property name that is to be evaluated.
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// Display name of the property.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// First operator
        /// </summary>
        public Operators Operator1 { get; set; }

        /// <summary>
        /// First value
        /// </summary>
        public string Value1 { get; set; }

        /// <summary>
        /// Second operator
        /// </summary>
        public Operators Operator2 { get; set; }

        /// <summary>
        /// Second value
        /// </summary>
        public string Value2 { get; set; }

        /// <summary>
        /// Datatype to comare
        /// </summary>
        public StringComparisonType DataType { get; set; }

        /// <summary>
        /// Specifies if the filter criterion can be changed by the front-end user (quick filter). Just one quick filter criterion per column allowed.
        /// </summary>
        public bool FastChangeable { get; set; }

        #endregion Properties 

        /// <summary>
        /// Element and attribute names shared by Save and Load; renaming one stops existing saved
        /// XML from loading that setting.
        /// </summary>
        private class Tag
        {
            #region Fields (12) 

            public static string criterion = "criterion";
            public static string ident = "ident";
            public static string property = "property";
            public static string display_name = "display-name";
            public static string operator1 = "op1";
            public static string value1 = "value1";
            public static string operator2 = "op2";
            public static string value2 = "value2";
            /// <summary>
            /// DataType is stored under the name "compare-as".
            /// </summary>
            public static string data_type = "compare-as";
            public static string fast_changeable = "fast-changeable";

            #endregion Fields 
        }

        /// <summary>
        /// Enumeration, holding possible Operators used in filters. (&lt;,&lt;=,=,&lt;&gt;,&gt;,&gt;=)
        /// </summary>
        public enum Operators
        {
            #region Enumeration Values (9) 

            /// <summary>
            /// Undefined, the default value, skips the second pair in MeetsCriteria but makes any
            /// evaluator return false when used as the first operator.
            /// </summary>
            Undefined = 0,
            EQ = 1,
            NE = 2,
            CONTAINS = 3,
            NOTCONTAINS = 4,
            LT = 5,
            LE = 6,
            GT = 7,
            GE = 8,

            #endregion Enumeration Values 
        }
    }
}
