namespace DevAge.Windows.Forms
{
    /// <summary>
    /// Define an effect for a text or a richText
    /// </summary>
    public enum EffectType
    {
        /// <summary>
        /// Normal is 0, so an unset effect is neither subscript nor superscript.
        /// </summary>
        Normal = 0,
        Subscript = 1,
        Superscript = 2,

    }
}
