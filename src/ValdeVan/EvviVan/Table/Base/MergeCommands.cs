using System;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Merge all command. Allows performing and undoing merge all commands.
	/// </summary>
	public class MergeAllCommand : IUndoableCommand
	{
		private readonly List<IUndoableCommand> m_MergeCommands;

		/// <summary>
		/// Creates a new instance of the MergeAllCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the merge operations on.</param>
		/// <returns>New instance of the MergeAllCommand class or null.</returns>
		public static MergeAllCommand Create(Table2D table)
		{
			try
			{
				// RangesCanBeMerged is checked once, at creation. The child commands built below
				// are not checked again before Execute.
				if (table != null && !table.Selection.IsEmpty && table.Selection.RangesCanBeMerged)
					return new MergeAllCommand(table);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private MergeAllCommand(Table2D table)
		{
			m_MergeCommands = new List<IUndoableCommand>();

			foreach (Range range in table.Selection.SelectedRanges)
			{
				// Single-cell ranges give null and are left out, so a selection made only of
				// single cells produces an empty command that still returns true.
				IUndoableCommand command = MergeSingleRangeCommand.Create(table, range);
				if (command != null)
					m_MergeCommands.Add(command);
			}
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (IUndoableCommand command in m_MergeCommands)
					command.Execute();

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
				foreach (IUndoableCommand command in m_MergeCommands)
					command.Undo();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Merge range command. Allows performing and undoing merge range commands.
	/// </summary>
	public class MergeSingleRangeCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly Range m_Range;

		private CellBase m_PreservedMainCell;
		private Dictionary<Position, CellBase> m_PreservedCells;

		/// <summary>
		/// Creates a new instance of the MergeSingleRangeCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the merge operations on.</param>
		/// <param name="range">Range to merge.</param>
		/// <returns>New instance of the MergeSingleRangeCommand class or null.</returns>
		public static IUndoableCommand Create(Table2D table, Range range)
		{
			try
			{
				// A range whose start equals its end is a single cell and has nothing to merge.
				if (table != null && range.Start != range.End)
					return new MergeSingleRangeCommand(table, range);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private MergeSingleRangeCommand(Table2D table, Range range)
		{
			m_Table = table;
			m_Range = range;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				// The main cell is copied before merging because Merge changes it. The copy and
				// the cells Merge returns are only set in Execute, so calling Undo before Execute
				// ends in the catch block.
				m_PreservedMainCell = m_Table.GetMainCell(m_Range.Start).CreateCopy();
				m_PreservedCells = m_Table.Merge(m_Range);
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
				// The main cell is put back first, then every cell that Merge returned is written
				// back to its old position.
				m_Table.SetCell(m_Range.Start, m_PreservedMainCell);

				foreach (KeyValuePair<Position, CellBase> kvp in m_PreservedCells)
					m_Table.SetCell(kvp.Key, kvp.Value);
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Split all command. Allows performing and undoing split all commands.
	/// </summary>
	public class SplitAllCommand : IUndoableCommand
	{
		private List<IUndoableCommand> m_SplitCommands;

		/// <summary>
		/// Creates a new instance of the SplitAllCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the split operations on.</param>
		/// <returns>New instance of the SplitAllCommand class or null.</returns>
		public static SplitAllCommand Create(Table2D table)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new SplitAllCommand(table);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private SplitAllCommand(Table2D table)
		{
			m_SplitCommands = new List<IUndoableCommand>();

			foreach (CellBase cell in table.Selection.Cells)
			{
				// Only positions whose main cell is a merged cell give a command. If a merged cell
				// appears more than once in the selection, it can get more than one split command.
				IUndoableCommand command = SplitMergedCellCommand.Create(table, new Position(cell.Row, cell.Column));
				if (command != null)
					m_SplitCommands.Add(command);
			}
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (IUndoableCommand command in m_SplitCommands)
					command.Execute();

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
				for (int i = m_SplitCommands.Count - 1; i >= 0; i--)
					m_SplitCommands[i].Undo();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Split cell command. Allows performing and undoing split cell commands.
	/// </summary>
	public class SplitMergedCellCommand : IUndoableCommand
	{
		private Table2D m_Table;
		private Position m_Position;
		private CellBase m_PreservedCell;

		/// <summary>
		/// Creates a new instance of the SplitMergedCellCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the split operations on.</param>
		/// <param name="position">Position of the main cell in a merged cell range to split.</param>
		/// <returns>New instance of the SplitMergedCellCommand class or null.</returns>
		public static IUndoableCommand Create(Table2D table, Position position)
		{
			try
			{
				// Splitting needs a valid main cell that is actually merged; any other cell yields
				// null.
				if (table != null && table.IsValidMainCell(position) && table.GetMainCell(position).IsMergedCell)
					return new SplitMergedCellCommand(table, position);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private SplitMergedCellCommand(Table2D table, Position position)
		{
			m_Table = table;
			m_Position = position;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				// The merged cell is copied before splitting, so Undo can write the copy back at
				// the same position.
				m_PreservedCell = m_Table.GetMainCell(m_Position).CreateCopy();
				m_Table.Split(m_Position, null);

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
				m_Table.SetCell(m_Position, m_PreservedCell);
			}
			catch (Exception)
			{
			}
		}

	}

}
