using System;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Horizontal alignment command. Allows performing and undoing horizontal alignment commands.
	/// </summary>
	public class HorizontalAlignmentCommand : IUndoableCommand
	{
		/// <summary>
		/// Each preserved entry records the row, column and previous alignment of one selected
		/// cell; the list is filled once at construction and reused by every Execute and Undo.
		/// </summary>
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedAlignmentValues = new List<CellValue>();
		private readonly HorizontalAlignment m_NewAlignment;

		/// <summary>
		/// Creates a new instance of the HorizontalAlignmentCommand class. Do not call the constructors of this
		/// class directly, always use these Create methods to create new instances. They return null if arguments
		/// or the actual operation is not valid.
		/// </summary>
		/// <param name="table">Table to apply the operation on.</param>
		/// <param name="newAlignment">New horizontal alignment to set for all cells.</param>
		/// <returns>New instance of the HorizontalAlignmentCommand class or null.</returns>
		public static HorizontalAlignmentCommand Create(Table2D table, HorizontalAlignment newAlignment)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new HorizontalAlignmentCommand(table, newAlignment);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private HorizontalAlignmentCommand(Table2D table, HorizontalAlignment newAlignment)
		{
			m_Table = table;
			m_NewAlignment = newAlignment;

			// The old values are captured here rather than in Execute, so Undo restores the state
			// as it was when the command was created.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedAlignmentValues.Add(new CellValue(cell.Row, cell.Column, cell.HorizontalAlignment));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedAlignmentValues)
				{
					// Cells are looked up again by position on every run, so the command keeps
					// working after the table has rebuilt its cell objects; positions that no
					// longer resolve to a main cell are skipped.
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.HorizontalAlignment = m_NewAlignment;
				}

				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Undoes the command.
		/// </summary>
		public void Undo()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedAlignmentValues)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					// Undo writes back the value captured at construction, not the value seen
					// before the last Execute.
					if (cell != null)
						m_Table.GetMainCell(preserved.Row, preserved.Column).HorizontalAlignment = (HorizontalAlignment)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Vertical alignment command. Allows performing and undoing vertical alignment commands.
	/// </summary>
	public class VerticalAlignmentCommand : IUndoableCommand
	{
		/// <summary>
		/// Each entry pairs a cell position with its previous vertical alignment, captured once
		/// when the command is created.
		/// </summary>
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedAlignmentValues = new List<CellValue>();
		private readonly VerticalAlignment m_NewAlignment;

		/// <summary>
		/// Creates a new instance of the VerticalAlignmentCommand class. Do not call the constructors of this
		/// class directly, always use these Create methods to create new instances. They return null if arguments
		/// or the actual operation is not valid.
		/// </summary>
		/// <param name="table">Table to apply the operation on.</param>
		/// <param name="newAlignment">New vertical alignment to set for all cells.</param>
		/// <returns>New instance of the VerticalAlignmentCommand class or null.</returns>
		public static VerticalAlignmentCommand Create(Table2D table, VerticalAlignment newAlignment)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new VerticalAlignmentCommand(table, newAlignment);
			}
			catch (Exception)
			{
			}
			return null;
		}
		private VerticalAlignmentCommand(Table2D table, VerticalAlignment newAlignment)
		{
			m_Table = table;
			m_NewAlignment = newAlignment;

			// Capturing here means Undo returns the cells to their state at creation time, even
			// after several Execute calls.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedAlignmentValues.Add(new CellValue(cell.Row, cell.Column, cell.VerticalAlignment));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedAlignmentValues)
				{
					// Positions that no longer resolve to a main cell are skipped, not treated as
					// failures.
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.VerticalAlignment = m_NewAlignment;
				}

				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Undoes the command.
		/// </summary>
		public void Undo()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedAlignmentValues)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						m_Table.GetMainCell(preserved.Row, preserved.Column).VerticalAlignment = (VerticalAlignment)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
