namespace DevAge.Drawing
{
	/// <summary>
	/// Define the style to use for a gradient 3D style border
	/// </summary>
    public enum Gradient3DBorderStyle
    {
        /// <summary>
        /// Values start at 1, so default(Gradient3DBorderStyle) matches no member.
        /// </summary>
        Raised = 1,
        Sunken = 2
    }
}
