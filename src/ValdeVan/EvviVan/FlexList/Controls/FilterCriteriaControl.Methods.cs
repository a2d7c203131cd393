/*
 * Relays edits and Delete key presses in the filter criteria grid to the owning
 * FilterCriteriaControl. The grid's last row is the "+" placeholder for a new criterion, so
 * editing it turns it into a criterion and appends a fresh placeholder, while editing any other
 * row only rebuilds the filter. Delete removes the current row and then rebuilds the filter.
 */
using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;
using SourceGrid.Cells.Controllers;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    internal class FilterCriteriaGridController : ControllerBase
    {

        private readonly FilterCriteriaControl m_ParentControl;

        public FilterCriteriaGridController(FilterCriteriaControl parentControl)
        {
            m_ParentControl = parentControl;
        }

        public override void OnValueChanged(SourceGrid.CellContext sender, EventArgs e)
        {
            base.OnValueChanged(sender, e);
            try
            {
                int column = sender.Position.Column;
                // Column 0 is the row-number header, not criterion data, so changes there are
                // ignored.
                if (column == 0)
                    return;
                // The last row is the "+" placeholder, so a value entered there starts a new
                // criterion.
                if (sender.Position.Row == sender.Grid.Rows.Count - 1)
                    m_ParentControl.ConvertLastRowToCriterionAndAddNewLastRow();
                else
                    m_ParentControl.UpdateFilter();
            }
            catch (Exception)
            {
            }
        }

        public override void OnKeyDown(SourceGrid.CellContext sender, KeyEventArgs e)
        {
            base.OnKeyDown(sender, e);
            try
            {
                // Delete is ignored on the placeholder row, so the row for entering a new
                // criterion is kept.
                if (e.KeyCode == Keys.Delete && sender.Position.Row != sender.Grid.Rows.Count - 1)
                {
                    SourceGrid.Grid grid = (SourceGrid.Grid)sender.Grid;
                    grid.Rows.Remove(sender.Position.Row);
                    m_ParentControl.UpdateFilter();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
