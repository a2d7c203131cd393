/*
 * Contract for a table column's visibility and width, with XML save and load, creation, copying
 * and equality comparison.
 */
namespace ValdeVan.EvviVan.Table.Base
{
    public interface IColumnProperties
    {
        bool Visible { get; set; }
        double Width { get; set; }

        bool Save(System.Xml.XmlNode parentNode);
        bool Load(System.Xml.XmlNode parentNode);

        IColumnProperties Create();
        IColumnProperties CreateCopy();

        bool IsEqualTo(IColumnProperties other);
    }
}
