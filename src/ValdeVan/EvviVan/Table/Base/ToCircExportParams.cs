/*
 * Holds scale, spacing, font size and row range settings for an export. The defaults are scale
 * factors and font size factor of 1, no added line or cell space, a start at row 0 and 0 exported
 * rows.
 */
namespace ValdeVan.EvviVan.Table.Base
{
    public class ToCircExportParams
    {
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }
        public double AdditionalLineSpaceFacor { get; set; }
        public double AdditionalCellSpaceFactor { get; set; }
        public double FontSizeFactor { get; set; }
        public int StartRow { get; set; }
        public int NumberOfRows { get; set; }
        public int NumberOfExportedRows { get; set; }

        public ToCircExportParams()
        {
            ScaleX = 1;
            ScaleY = 1;
            AdditionalLineSpaceFacor = 0;
            AdditionalCellSpaceFactor = 0;
            FontSizeFactor = 1;
            StartRow = 0;
            NumberOfRows = -1;
            NumberOfExportedRows = 0;
        }
    }
}
