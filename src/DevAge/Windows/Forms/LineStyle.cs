namespace DevAge.Windows.Forms
{
    /// <summary>
    /// Define the orientation of a line
    /// </summary>
    public enum LineStyle
    {
        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal = 1,
        /// <summary>
        /// Vertical
        /// </summary>
        Vertical = 2
    }
}
