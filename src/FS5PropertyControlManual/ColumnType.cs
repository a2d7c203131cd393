/*
 * Column kinds numbered from 0; Nothing is last, so DescriptionCell is the default.
 */
namespace FS5PropertyControlManual
{
    public enum ColumnType
    {
        DescriptionCell, 

        ValueCell, 

        MinMaxCell, 

        UnitCell, 

        ShowCell, 

        ButtonCell, 

        Nothing
    }
}
