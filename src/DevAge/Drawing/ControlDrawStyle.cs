namespace DevAge.Drawing
{
	/// <summary>
	/// Define the style to render a control
	/// </summary>
    public enum ControlDrawStyle
    {
        /// <summary>
        /// Values start at 1, so default(ControlDrawStyle) matches no member.
        /// </summary>
        Normal = 1,
		Pressed = 2,
		Hot = 3,
        Disabled = 4
    }
}
