namespace DevAge.Drawing
{
	/// <summary>
	/// Define the draw mode for an element
	/// </summary>
    public enum ElementsDrawMode
    {
		/// <summary>
		/// The element(s) will be resized to cover all the element content area
		/// </summary>
        Covering = 1,
		/// <summary>
		/// The element(s) will have its own size and will be aligned on the content element area
		/// </summary>
        Align = 2,
    }
}
