namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    /// <summary>
    /// Settings shared by the drawing frame classes.
    /// </summary>
    internal static class FTps
    {
        /// <summary>
        /// Category of the trace messages written by the drawing frame classes.
        /// </summary>
        public const string CTracePrefix = "DrawingFrame";
    }
}
