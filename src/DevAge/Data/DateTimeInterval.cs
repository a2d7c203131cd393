namespace DevAge.Data
{
    /// <summary>
    /// Define the interval between two dates
    /// </summary>
    public enum DateTimeInterval
    {
        /// <summary>
        /// Months is the only member, so it is also the default value 0.
        /// </summary>
        Months
    }
}
