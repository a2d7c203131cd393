/*
 * Declares three data holders with public fields and no logic: a symbol-connector tally, a
 * component type with three pin names, and a connector placement.
 */
namespace GalriVia
{
    public class SymbolConnectorCount
    {
        public string symbol;
        public string connector;
        public int count;
        public bool IsAssigned;
    }
    public class ComponentPinMapping
    {
        public string type;
        public string pin1;
        public string pin2;
        public string pin3;
    }
    public class ConnectorPlacement
    {
        public PointD Position;
        /// <summary>
        /// Pin kind and direction reuse the alignment enums from FTComponent.ComponentGraphics.
        /// </summary>
        public FTComponent.ComponentGraphics.HorizontalAlign PinKind;
        public FTComponent.ComponentGraphics.VerticalAlign PinDirection;
    }
}
