using System;

namespace DevAge.ComponentModel
{
    /// <summary>
    /// Delegate event for an ConvertingObjectEventArgs EventHandler
    /// </summary>
    public delegate void ConvertingObjectEventHandler(object sender, ConvertingObjectEventArgs e);

    /// <summary>
    /// Define the Converting status
    /// </summary>
    public enum ConvertingStatus
    {
        /// <summary>
        /// The conversion is in progress
        /// </summary>
        Converting,
        /// <summary>
        /// Error on the conversion
        /// </summary>
        Error,
        /// <summary>
        /// Conversion terminated without error
        /// </summary>
        Completed
    }
}
