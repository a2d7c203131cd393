using System;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// A class that describes one object-class of the system hierarchy.
    /// </summary>
    public class FlexListObjectClass : IEquatable<FlexListObjectClass>
    {
        /// <summary>
        /// Delegate creating a dummy object of an object class.
        /// </summary>
        public delegate IFlexListObject CreateDummyObjectDelegate();

        /// <summary>
        /// Creates a dummy object of this object class.
        /// </summary>
        public CreateDummyObjectDelegate CreateDummyObject;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectClass"/> class.
        /// </summary>
        public FlexListObjectClass() : this("", "", "") { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexListObjectClass"/> class.
        /// </summary>
        /// <param name="name">The object class name (internal, basically the class path).</param>
        /// <param name="displayName">The displayed object class name.</param>
        /// <param name="description">A description of the object class.</param>
        public FlexListObjectClass(string name, string displayName, string description)
        {
            // The default constructor passes empty strings, so all three values start empty rather
            // than null.
            Name = name;
            DisplayName = displayName;
            Description = description;
        }
        #endregion

        #region IEquatable<FlexListObjectClass> implementation

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this
        ///   instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) => Equals(obj as FlexListObjectClass);

        /// <summary>
        /// Determines whether the specified <see cref="FlexListObjectClass"/> is equal
        /// to this instance.
        /// </summary>
        /// <param name="other">The <see cref="FlexListObjectClass"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="FlexListObjectClass"/> is equal to
        ///   this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(FlexListObjectClass other)
        {
            // Identity rests on Name alone. A class taken from a dummy object therefore equals one
            // built from the bare name when the names agree.
            try
            {
                if (Object.ReferenceEquals(other, null)) return false;
                if (Object.ReferenceEquals(other, this)) return true;

                // Names are compared ordinally, and DisplayName and Description are ignored. Two
                // null names count as equal.
                if (!String.Equals(this.Name, other.Name)) return false;
                return true;
            }
            catch (Exception ex) { }

            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode() => 1;

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString() => String.Format("Class:'{0}'", Name);

        #endregion

        #region Data properties

        /// <summary>
        /// Gets or sets the object class name (internal, basically the class path).
        /// </summary>
        /// <value>
        /// The object class name (internal, basically the class path).
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the displayed object class name.
        /// </summary>
        /// <value>
        /// The displayed object class name.
        /// </value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets a description of the object class.
        /// </summary>
        /// <value>
        /// A description of the object class.
        /// </value>
        public string Description { get; set; }

        #endregion
    }
}
