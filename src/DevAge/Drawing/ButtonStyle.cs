namespace DevAge.Drawing
{
	/// <summary>
	/// Define the style of a button
	/// </summary>
    public enum ButtonStyle
    {
        /// <summary>
        /// Values start at 1, so default(ButtonStyle) matches no member.
        /// </summary>
        Normal = 1,
		Pressed = 2,
		Hot = 3,
		Disabled = 4, 
		NormalDefault = 5,
        Focus = 6
    }
}
