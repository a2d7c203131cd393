namespace DevAge.Drawing
{
	/// <summary>
	/// Define the style of the border of an element
	/// </summary>
    public enum BorderStyle
    {
        /// <summary>
		/// No border
		/// </summary>
        None,
        /// <summary>
		/// A system look border with a solid color
		/// </summary>
        System,
    }
}
