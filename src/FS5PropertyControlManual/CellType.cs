/*
 * Cell kinds numbered implicitly from 0 in declaration order, with None as the default value.
 */
namespace FS5PropertyControlManual
{
    public enum CellType
    {
        None, 

        GroupCell, 

        GroupCornerCell, 

        MultiCell, 

        LabelCell, 

        TextBoxCell, 

        ButtonCell, 

        RadioButtonCell, 

        ComboBoxCell, 

        CheckBoxCell, 

        HeaderCell, 

        PanelCell
    }
}
