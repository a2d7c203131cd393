namespace DevAge.Drawing
{
    /// <summary>
    /// A rectangle part type
    /// </summary>
    public enum RectanglePartType
    {
        /// <summary>
        /// None is 0, so default(RectanglePartType) means no part at all.
        /// </summary>
        None = 0,
        ContentArea = 1,
        LeftBorder = 2,
        TopBorder = 3,
        RightBorder = 4,
        BottomBorder = 5
    }
}
