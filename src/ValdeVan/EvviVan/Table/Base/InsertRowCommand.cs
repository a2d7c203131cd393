using System;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Insert row command. Allows performing and undoing insert row commands.
	/// </summary>
	public class InsertRowCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly int m_RowIndex;

		/// <summary>
		/// Creates a new instance of the InsertRowCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="rowIndex">Index of the row to insert.</param>
		/// <returns>New instance of the InsertRowCommand class or null if arguments are not valid.</returns>
		public static InsertRowCommand Create(Table2D table, int rowIndex)
		{
			try
			{
				// rowIndex may equal Rows.Count, which appends a row after the last one.
				if (table != null && rowIndex >= 0 && rowIndex <= table.Rows.Count)
					return new InsertRowCommand(table, rowIndex);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private InsertRowCommand(Table2D table, int rowIndex)
		{
			m_Table = table;
			m_RowIndex = rowIndex;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				// The row inserted is null, and Undo removes whatever row is at the same index.
				// Any other change to the rows in the meantime makes Undo remove a different row.
				m_Table.Rows.Insert(m_RowIndex, null);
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
				m_Table.Rows.RemoveAt(m_RowIndex);
			}
			catch (Exception)
			{
			}
		}
	}
}
