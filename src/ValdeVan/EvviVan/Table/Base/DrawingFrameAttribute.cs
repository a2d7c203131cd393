using System;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Describes an attribute that is to be inserted in the drawing frame. That is drawing number or TitleBlock information.
    /// </summary>
    public class DrawingFrameAttribute
    {
        #region Public Members

        /// <summary>
        /// The identifier of the attribute that is to be replaced (for example [DRNO])
        /// </summary>
        public string Ident
        {
            get { return _ident ?? (_ident = ""); }
            // Null is stored as an empty string, so all three strings never return null.
            set { _ident = value ?? ""; }
        }


        /// <summary>
        /// The (translatable) name.
        /// </summary>
        public string Name
        {
            get { return _name ?? (_name = ""); }
            set { _name = value ?? ""; }
        }


        /// <summary>
        /// All info is stored here.
        /// </summary>
        public string Value
        {
            get { return _value ?? (_value = ""); }
            set { _value = value ?? ""; }
        }

        /// <summary>
        /// Defines whether the user is to update this value manually or not.
        /// </summary>
        public bool UserDefined { get; set; }

        /// <summary>
        /// Saves the attribute in a specified XML document.
        /// </summary>
        /// <param name="doc">The XML document to save.</param>
        /// <returns>The root XML element or an empty element on error.</returns>
        public XmlElement Save(XmlDocument doc)
        {
            var attributeNode = doc.CreateElement(XmlNames.Attribute);

            try
            {
                // An empty ident is left out; Load reads a missing one back as empty.
                if (!string.IsNullOrEmpty(Ident)) attributeNode.AddAttribute(XmlNames.UserIdent, Ident);

                // UserDefined isn't written, so it doesn't survive a save and load.
                attributeNode.AddAttribute(XmlNames.Name, Name);
                attributeNode.AddAttribute(XmlNames.Value, Value);

            }
            catch (Exception)
            {
            }

            // On failure the element is still returned, possibly with only some attributes.
            return attributeNode;
        }

        /// <summary>
        /// Loads the attribute.
        /// </summary>
        /// <param name="element">The element to load from.</param>
        /// <returns>True if success, false otherwise</returns>
        public bool Load(XmlNode element)
        {
            try
            {
                if (element != null)
                {
                    // UserDefined isn't read here and keeps its current value.
                    Ident = element.GetAttribute(XmlNames.UserIdent, "");
                    Name = element.GetAttribute(XmlNames.Name, "");
                    Value = element.GetAttribute(XmlNames.Value, "");

                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Check if the other attribute has equal properties as the current attribute.
        /// </summary>
        /// <param name="other">The attribute to compare to.</param>
        /// <returns>True if they are the same, false otherwise</returns>
        public bool IsEqualTo(DrawingFrameAttribute other)
        {
            try
            {
                if (ReferenceEquals(null, other)) return false;
                if (ReferenceEquals(this, other)) return true;

                if (!string.Equals(Ident, other.Ident, StringComparison.Ordinal)) return false;
                if (!string.Equals(Name, other.Name, StringComparison.Ordinal)) return false;
                if (!string.Equals(Value, other.Value, StringComparison.Ordinal)) return false;
                if (UserDefined != other.UserDefined) return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        } 

        #endregion

        #region Private Implementation Details

        private static class XmlNames
        {
            public const string Attribute = "attribute";
            public const string UserIdent = "user-ident";
            public const string Name = "name";
            public const string Value = "value";
            public const string UserDefined = "user-defined";
        }

        private string _ident;
        private string _name;
        private string _value;

        #endregion
    }
}
