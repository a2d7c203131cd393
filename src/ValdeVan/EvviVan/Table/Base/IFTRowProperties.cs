/*
 * Contract for a table row's visibility, height and cell style. It also covers creating and
 * copying row properties for an owning Table2D, saving and loading them as XML, querying styles
 * and comparing for equality.
 */
using DevAge.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
    public interface IRowProperties
    {
        bool Visible { get;  set; }
        double Height { get; set; }
        CellStyle CellStyle { get; set; }

        IRowProperties Create(Table2D ownerTable);
        IRowProperties CreateCopy(Table2D newOwnerTable = null);
        bool Save(System.Xml.XmlNode parentNode);
        bool Load(System.Xml.XmlNode parentNode);

        CellStyle GetEffectiveCellStyle();
        bool HasCellStyle(string name);
        bool IsEqualTo(IRowProperties rowProp);
    }
}
