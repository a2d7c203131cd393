using System;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Default column properties object.
    /// </summary>
    public class ColumnProperties : IColumnProperties
    {
        #region Public Members

        /// <summary>
        /// The default width of a column.
        /// </summary>
        public static double DefaultWidth = 50;

        /// <summary>
        /// Gets or sets a value indicating whether this column is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }


        /// <summary>
        /// Gets or sets the width of the column. If visibility is false, the value is considered 0.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            // A hidden column reports width 0, but its stored width is kept and comes back when it
            // is shown again.
            get { return _visible ? _width : 0.0; }
            // Negative widths are clamped to 0.
            set { _width = value >= 0.0 ? value : 0.0; }
        }

        /// <summary>
        /// Initializes a new column with default properties.
        /// </summary>
        public ColumnProperties()
        {
            Width = DefaultWidth;
            Visible = true;
        }

        /// <summary>
        /// Create a new ColumnProperties.
        /// </summary>
        /// <returns></returns>
        public virtual IColumnProperties Create()
        {
            return new ColumnProperties();
        }

        /// <summary>
        /// Copy constructor - initalizes properties from the given ColumnProperties object.
        /// </summary>
        protected ColumnProperties(ColumnProperties columnProperties)
        {
            Visible = columnProperties.Visible;
            // The raw field is copied, so a hidden column's stored width survives the copy.
            _width = columnProperties._width;
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        public virtual IColumnProperties CreateCopy()
        {
            return new ColumnProperties(this);
        }

        
        /// <summary>
        /// Saves the column properties to a given xml element.
        /// </summary>
        /// <param name="element">The XmlElement object to save to.</param>
        /// <returns>True if success, false otherwise</returns>
        public virtual bool Save(XmlNode element)
        {
            if (element.OwnerDocument == null) return false;

            try
            {
                // The stored width is written even for hidden columns, so their width is restored
                // on load.
                element.AddAttribute(XmlNames.Width, _width);

                // Visibility is written only when false; on load a missing attribute means
                // visible.
                if (!Visible) element.AddAttribute(XmlNames.Visible, Visible);

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Loads the column properties from a given xml element.
        /// </summary>
        /// <param name="element">The XmlElement object to load from.</param>
        /// <returns>True if success, false otherwise</returns>
        public virtual bool Load(XmlNode element)
        {
            try
            {
                Width = element.GetAttributeAsDouble(XmlNames.Width, DefaultWidth);
                Visible = element.GetAttributeAsBool(XmlNames.Visible, true);

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Check if another ColumnProperties object has same properties as the object.
        /// </summary>
        /// <param name="other">The object to compare to.</param>
        /// <returns>True if they are the same, false otherwise</returns>
        public virtual bool IsEqualTo(IColumnProperties other)
        {
            try
            {
                var columnProperties = other as ColumnProperties;

                if (ReferenceEquals(null, columnProperties)) return false;
                if (ReferenceEquals(this, columnProperties)) return true;

                // Hidden columns are compared by their stored widths, not the 0 that Width
                // reports.
                if (Math.Abs(_width - columnProperties._width) > 0.001) return false;
                if (Visible != columnProperties.Visible) return false;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion

        #region Private Implementation

        private static class XmlNames
        {
            public const string Width = "width";
            public const string Visible = "visible";
        }

        private double _width;
        private bool _visible;

        #endregion
    }
}
