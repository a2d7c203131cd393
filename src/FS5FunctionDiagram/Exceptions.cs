/*
 * Exception types for the diagram code's own failures, kept separate for general, format and
 * version errors so callers can catch each kind. Each public type offers the usual message,
 * message-plus-inner and serialization constructors. The corrupted-structure type has no access
 * modifier, so it is internal to the assembly, and it has only a parameterless constructor.
 */
using System;

namespace FS5FunctionDiagram
{
    #region Exceptions

    [Serializable()]
    public class DsdException : Exception
    {
        public DsdException() { }
        public DsdException(string message) : base(message) { }
        public DsdException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from serialized data; the [Serializable] pattern relies on this
        /// constructor during deserialization.
        /// </summary>
        protected DsdException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [Serializable()]
    class DataStructureCorruptedException : Exception
    {
        public DataStructureCorruptedException() { }
    }

    [Serializable()]
    public class DsdFormatException : Exception
    {
        public DsdFormatException() { }
        public DsdFormatException(string message) : base(message) { }
        public DsdFormatException(string message, Exception inner) : base(message, inner) { }
        protected DsdFormatException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [Serializable()]
    public class DsdVersionException : Exception
    {
        public DsdVersionException() { }
        public DsdVersionException(string message) : base(message) { }
        public DsdVersionException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Same serialization constructor as DsdException, letting version errors be rebuilt from
        /// serialized data.
        /// </summary>
        protected DsdVersionException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
    #endregion Exceptions
}
