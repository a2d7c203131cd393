/*
 * A SourceGrid cell controller for the sort criteria grid that forwards changes to the owning
 * SortCriteriaControl through UpdateData. Value edits trigger a resync; the Delete key removes the
 * row of the focused cell, except for the last row, and then resyncs. Exceptions from either path
 * are swallowed.
 */
#region Using directives

using System;
using System.Windows.Forms;

using ValdeVan.EvviVan;
using ValdeVan.EvviVan.FlexList.Base;

using SourceGrid;
using SourceGrid.Cells.Editors;


#endregion

namespace ValdeVan.EvviVan.FlexList.Controls
{
    internal class SortCriteriaGridController : SourceGrid.Cells.Controllers.ControllerBase
    {
        private readonly SortCriteriaControl m_ParentControl;

        public SortCriteriaGridController(SortCriteriaControl parentControl)
        {
            m_ParentControl = parentControl;
        }

        public override void OnValueChanged(CellContext sender, EventArgs e)
        {
            base.OnValueChanged(sender, e);
            try
            {
                m_ParentControl.UpdateData();
            }
            catch (Exception)
            {
            }
        }

        public override void OnKeyDown(CellContext sender, KeyEventArgs e)
        {
            base.OnKeyDown(sender, e);
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // only delete last row if is not the sort criteria used as default ('Position')
                    if (sender.Position.Row != sender.Grid.Rows.Count - 1) // -1 == default row added automatically at the end
                    {
                        Grid table = (Grid)sender.Grid;

                        // Removes by the row index of the cell that got the key, then UpdateData
                        // rereads the grid.
                        table.Rows.Remove(sender.Position.Row);

                        m_ParentControl.UpdateData();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
