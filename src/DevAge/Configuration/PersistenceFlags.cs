using System;

namespace DevAge.Configuration
{
    /// <summary>
    /// Define the flags used when persisting a configuration
    /// </summary>
    [Flags]
    public enum PersistenceFlags
    {
        /// <summary>
        /// No flag
        /// </summary>
        None = 0,
        /// <summary>
        /// Persist only the changes
        /// </summary>
        OnlyChanges = 1
    }
}
