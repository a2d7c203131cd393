namespace DevAge.Data
{
    /// <summary>
    /// Define the format used to save the dataset
    /// </summary>
    public enum StreamDataSetFormat
    {
        /// <summary>
        /// Save in XML Format
        /// </summary>
        XML = 1,
        /// <summary>
        /// Save in binary format
        /// </summary>
        Binary = 2
    }
}
