using System;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Kapselt eine Gruppe von Kommandos: alle Kommandos werden
	/// der Reihe nach ausgeführt, die erfolgreich ausgeführten
	/// werden gemerkt. Im Rückgängigfall werden diese in umgekehrter
	/// Reihenfolge rückgängig gemacht - ohne auf (evtl. Fehlschläge
	/// einzugehen)
	/// </summary>
	public class MacroCommand : IUndoableCommand, ICommand
	{
		/// <summary>
		/// The array is kept as passed and may contain null entries, which are skipped when
		/// executing.
		/// </summary>
		private ICommand[] m_CommandList;

		/// <summary>
		/// Holt für Sicherungszwecke die Tabellenkommandos
		/// die tatsächlich ausgeführt werden konnten...
		/// </summary>
		private List<IUndoableCommand> m_CommitedCommandList;

		/// <summary>
		/// Factory
		/// </summary>
		/// <param name="commands"></param>
		/// <returns></returns>
		public static MacroCommand Create(ICommand[] commands)
		{
			// A command is returned only when at least one entry is non-null. A null or all-null
			// array gives null.
			try
			{
				if (commands != null)
				{
					// nach dem ersten Auffinden gehts los...
					bool found = false;
					foreach (var item in commands)
						if (item != null)
						{
							found = true;
							break;
						}

					if (found) return new MacroCommand(commands);
				}
			}
			catch (Exception)
			{
			}

			return null;
		}

		private MacroCommand(ICommand[] commands)
		{
			this.m_CommandList = commands;
		}

		#region ITableCommand Members

		public bool Execute()
		{
			try
			{
				// Zuerst Ausführliste... (in der eingegebenen Reihenfolge der Kommandos!!!)
				m_CommitedCommandList = new List<IUndoableCommand>();

				// Wir gehen die Commands von vorne bis hinten durch...
				for (int i = 0; i < this.m_CommandList.Length; i++)
				{
					if (this.m_CommandList[i] != null)
					{
						// versuche auszuführen
						if (this.m_CommandList[i].Execute()) // und wenn gelingt
							if (this.m_CommandList[i] is IUndoableCommand)
								m_CommitedCommandList.Add((IUndoableCommand)this.m_CommandList[i]);
					}
				}

				// Partial failures still return true. False comes only from an exception in the
				// loop itself.
				return true;
			}
			catch (Exception)
			{ }

			return false;
		}

		public void Undo()
		{
			try
			{
				// hierzu: gehen wir nun hochgezählt von der Liste der ausgeführten Commands
				// komplett umgekehrt vor um wirklich auch hier ein
				// umgekehrtes Ausführen der Commands (in umgekehrter Reihenfolge)
				// zu bewirken...
				if (m_CommitedCommandList != null)
					for (int i = m_CommitedCommandList.Count - 1; i >= 0; i--)
					{
						if (m_CommitedCommandList[i] != null)
							m_CommitedCommandList[i].Undo();
					}
			}
			catch (Exception)
			{ }
		}

		#endregion

	}


	/// <summary>
	/// Command für die Änderung der Zeilenhöhe...
	/// </summary>
	public class RowResizeCommand : IUndoableCommand, ICommand
	{
		private Table2D m_Table;
		private int m_RowIdx;
		private double m_OldValue;
		private double m_NewValue;

		/// <summary>
		/// Factory
		/// </summary>
		/// <param name="table"></param>
		/// <param name="row"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static RowResizeCommand Create(Table2D table, int row, double height)
		{
			try
			{
				// No command is made for a negative height, an invalid row, or a change under
				// 0.01, so a no-op resize never enters the undo history.
				if (table == null || height < 0 || !table.Rows.IsIndexValid(row) ||
					Math.Abs(table.Rows[row].Height - height) < 0.01) return null;

				return new RowResizeCommand(table, row, height);
			}
			catch (Exception)
			{ }

			return null;
		}

		private RowResizeCommand(Table2D table, int row, double height)
		{
			this.m_Table = table;
			this.m_RowIdx = row;
			// The old height is captured when the command is created, not when it executes. A
			// change made in between would be overwritten on Undo.
			this.m_OldValue = table.Rows[row].Height;
			this.m_NewValue = height;
		}

		#region ITableCommand Members

		public bool Execute()
		{
			try
			{
				this.m_Table.Rows[m_RowIdx].Height = this.m_NewValue;
				return true;
			}
			catch (Exception)
			{ }

			return false;
		}

		public void Undo()
		{
			try
			{
				this.m_Table.Rows[m_RowIdx].Height = this.m_OldValue;
			}
			catch (Exception)
			{ }
		}

		#endregion

	}

	/// <summary>
	/// Command für die Änderung der Spaltenbreite...
	/// zählt als TableCommad - damit kann es bei HistoryManagement
	/// (Do/Undo) mit eingesetzt werden...
	/// </summary>
	public class ColumnResizeCommand : IUndoableCommand, ICommand
	{
		private Table2D m_Table;
		private int m_ColIdx;
		private double m_OldValue;
		private double m_NewValue;

		/// <summary>
		/// Factory
		/// </summary>
		/// <param name="table"></param>
		/// <param name="column"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		public static ColumnResizeCommand Create(Table2D table, int column, double width)
		{
			try
			{
				// The same rules apply as for rows: a negative width, an invalid column or a
				// change under 0.01 gives null.
				if (table == null || width < 0 || !table.Columns.IsValidIndex(column) ||
					Math.Abs(table.Columns[column].Width - width) < 0.01) return null;

				return new ColumnResizeCommand(table, column, width);
			}
			catch (Exception)
			{ }

			return null;
		}

		private ColumnResizeCommand(Table2D table, int column, double width)
		{
			this.m_Table = table;
			this.m_ColIdx = column;
			// The old width is captured at creation, so Undo restores that value.
			this.m_OldValue = table.Columns[column].Width;
			this.m_NewValue = width;
		}


		#region ITableCommand Members

		public bool Execute()
		{
			try
			{
				this.m_Table.Columns[m_ColIdx].Width = this.m_NewValue;
				return true;
			}
			catch (Exception)
			{ }

			return false;
		}

		public void Undo()
		{
			try
			{
				this.m_Table.Columns[m_ColIdx].Width = this.m_OldValue;
			}
			catch (Exception)
			{ }
		}

		#endregion
	}

	internal struct CellValue
	{
		private readonly int m_Row;
		private readonly int m_Column;
		private readonly object m_Value;

		public int Row
		{
			get { return m_Row; }
		}
		public int Column
		{
			get { return m_Column; }
		}
		public object Value
		{
			get { return m_Value; }
		}

		public CellValue(int row, int column, object value)
		{
			this.m_Row = row;
			this.m_Column = column;
			this.m_Value = value;
		}
	}
}
