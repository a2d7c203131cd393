namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Xml;

  /// <summary> Dispatches reading of the correct cell implementation based on xml
  /// signatures.
  /// </summary>
  public class CellReader {

    public CellBase CreateFromXML(XmlNode cellElement) {
      
      // Never returns null. Any element with a text child becomes a TextCell, and if Load throws,
      // the partly loaded cell is still returned.
      CellBase cell = new SubCell(null);

      try {
        if (cellElement.SelectSingleNode("text") != null) {
          cell = new TextCell();
        }

        cell.Load(cellElement);
      } catch (Exception) {
        // ignored
      }

      return cell;
    }
  }
}
