namespace DevAge.Drawing
{
    /// <summary>
    /// Define the style used to fill a background
    /// </summary>
    public enum BackgroundColorStyle
    {
        /// <summary>
        /// No background
        /// </summary>
        None = 0,
        /// <summary>
        /// A linear gradient background
        /// </summary>
        Linear = 1,
        /// <summary>
        /// A solid color background
        /// </summary>
        Solid = 2
    }
}
