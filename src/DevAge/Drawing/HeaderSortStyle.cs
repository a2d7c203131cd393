namespace DevAge.Drawing
{
	/// <summary>
	/// Define the style for an header sort indicator
	/// </summary>
    public enum HeaderSortStyle
    {
		/// <summary>
		/// None is 0, so an unset field means no sort indicator.
		/// </summary>
		None = 0,
		Ascending = 1,
		Descending = 2
    }
}
