namespace DevAge.Drawing
{
	/// <summary>
	/// Define the checkbox state
	/// </summary>
    public enum CheckBoxState
    {
        /// <summary>
        /// Undefined , mixed state
        /// </summary>
        Undefined,
        /// <summary>
        /// The checkbox is checked
        /// </summary>
        Checked,
        /// <summary>
        /// The checkbox is unchecked
        /// </summary>
        Unchecked
    }
}
