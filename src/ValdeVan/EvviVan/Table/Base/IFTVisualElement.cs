namespace ValdeVan.EvviVan.Table.Base
{
    public interface IFTVisualElement
    {
        bool Visible { get; set; }
        double Width { get; set; }

        /// <summary>
        /// Save and Load both take the parent node and report success as bool.
        /// </summary>
        bool Save(System.Xml.XmlNode parentNode);
        bool Load(System.Xml.XmlNode parentNode);

        IFTVisualElement Create();
        IFTVisualElement CreateCopy();

        bool IsEqualTo(IFTVisualElement other);
    }
}
