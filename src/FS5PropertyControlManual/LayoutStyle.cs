/*
 * Layout styles numbered from 0; RadioButton, not None, is the default value.
 */
namespace FS5PropertyControlManual
{
    #region Enumerations

    public enum LayoutStyle
    {
        RadioButton,
        ComboBox,
        CheckBox,
        None
    }
    #endregion
}
