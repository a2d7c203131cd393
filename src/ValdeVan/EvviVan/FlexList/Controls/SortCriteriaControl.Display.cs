/*
 * Display helpers for the sort criteria grid. DisplayTranslatedValue lets a combo box editor keep
 * translation keys as cell values while showing the translated text. CellController is a cell view
 * that shows the Info system color when the parent cell's string value differs from its display
 * text, and the default grid background otherwise.
 */
using System.Drawing;
using ValdeVan.EvviVan.FlexList.Base;
using SourceGrid.Cells;
using DevAge.ComponentModel;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    class DisplayHandler
    {
        internal static void DisplayTranslatedValue(object sender, ConvertingObjectEventArgs e)
        {
            var trans_text = e.Value as string;
            if (!string.IsNullOrEmpty(trans_text)) e.Value = SharedResources.TransProg(trans_text, true);
            e.ConvertingStatus = ConvertingStatus.Completed;
        }

        internal class CellController : SourceGrid.Cells.Views.Cell
        {
            private Cell m_ParentCell;
            public CellController(Cell parentCell)
            {
                m_ParentCell = parentCell;
                SetDisplay();
            }

            public void SetDisplay()
            {
                if (m_ParentCell != null && m_ParentCell.Value != null
                    && !string.Equals(m_ParentCell.Value as string, m_ParentCell.DisplayText))
                    BackColor = Color.FromKnownColor(KnownColor.Info);
                else
                    BackColor = SourceGrid.Cells.Views.ViewBase.DefaultBackColor;
            }
        }
    }
}
