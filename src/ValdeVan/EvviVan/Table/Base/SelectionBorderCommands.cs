using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Add border command. Allows performing and undoing add border command.
	/// </summary>
	public class AddBorderCommand : IUndoableCommand
	{
		private readonly List<IUndoableCommand> m_BorderCommands;

		/// <summary>
		/// Creates a new instance of the AddBorderCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="border">Borders to change.</param>
		/// <param name="color">Color value to set.</param>
		/// <param name="thickness">Thickness value to set.</param>
		/// <returns>New instance of the AddBorderCommand class or null if arguments are not valid.</returns>
		public static IUndoableCommand Create(Table2D table, SelectableBorders border, Color color, float thickness)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new AddBorderCommand(table, border, color, thickness);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private AddBorderCommand(Table2D table, SelectableBorders border, Color color, float thickness)
		{
			m_BorderCommands = new List<IUndoableCommand>();

			// Each list holds the positions whose border on that side is to be set. Neighbours
			// outside the range are added on the opposite side, so the same line is drawn on both
			// cells that share it.
			List<Position> leftSidePositions = new List<Position>();
			List<Position> rightSidePositions = new List<Position>();
			List<Position> topSidePositions = new List<Position>();
			List<Position> bottomSidePositions = new List<Position>();

			foreach (Range range in table.Selection.SelectedRanges)
			{
				foreach (Position position in range.Positions)
				{
					#region Outside Borders

					if ( ( border & SelectableBorders.Left ) == SelectableBorders.Left )
					{
						if (position.Column == range.Start.Column)
						{
							leftSidePositions.Add(position);

							// For example, a left border on column 2 also sets the right border of
							// column 1 in the same row, when that position exists.
							Position leftPosition = new Position(position.Row, position.Column - 1);
							if (table.IsValidPosition(leftPosition))
								rightSidePositions.Add(leftPosition);
						}
					}

					if ((border & SelectableBorders.Top) == SelectableBorders.Top)
					{
						if (position.Row == range.Start.Row)
						{
							topSidePositions.Add(position);

							Position topPosition = new Position(position.Row - 1, position.Column);
							if (table.IsValidPosition(topPosition))
								bottomSidePositions.Add(topPosition);
						}
					}

					if ((border & SelectableBorders.Right) == SelectableBorders.Right)
					{
						if (position.Column == range.End.Column)
						{
							rightSidePositions.Add(position);

							Position rightPosition = new Position(position.Row, position.Column + 1);
							if (table.IsValidPosition(rightPosition))
								leftSidePositions.Add(rightPosition);
						}
					}

					if ((border & SelectableBorders.Bottom) == SelectableBorders.Bottom)
					{
						if (position.Row == range.End.Row)
						{
							bottomSidePositions.Add(position);

							Position bottomPosition = new Position(position.Row + 1, position.Column);
							if (table.IsValidPosition(bottomPosition))
								topSidePositions.Add(bottomPosition);
						}
					}

					#endregion
					#region Inner Borders

					if ((border & SelectableBorders.InnerVertical) == SelectableBorders.InnerVertical)
					{
						// Inner lines exist only when the range spans more than one column; each
						// inner cell gets both its right and its left edge set.
						if (range.Start.Column != range.End.Column)
						{
							if (position.Column < range.End.Column)
								rightSidePositions.Add(position);
							if (position.Column > range.Start.Column)
								leftSidePositions.Add(position);
						}
					}

					if ((border & SelectableBorders.InnerHorizontal) == SelectableBorders.InnerHorizontal)
					{
						if (range.Start.Row != range.End.Row)
						{
							if (position.Row < range.End.Row)
								bottomSidePositions.Add(position);
							if (position.Row > range.Start.Row)
								topSidePositions.Add(position);
						}
					}

					#endregion
				}
			}

			// Each call removes, from the second list, the merged cells whose opposite side is not
			// fully covered, and returns what it removed. Those cells then have that side cleared
			// below instead of drawn.
			List<Position> removeLeft = RemoveOutsideHalfMerges(table, BorderSide.Right, rightSidePositions, BorderSide.Left, leftSidePositions);
			List<Position> removeRight = RemoveOutsideHalfMerges(table, BorderSide.Left, leftSidePositions, BorderSide.Right, rightSidePositions);

			List<Position> removeBottom = RemoveOutsideHalfMerges(table, BorderSide.Top, topSidePositions, BorderSide.Bottom, bottomSidePositions);
			List<Position> removeTop = RemoveOutsideHalfMerges(table, BorderSide.Bottom, bottomSidePositions, BorderSide.Top, topSidePositions);


			IUndoableCommand command = ChangeCellBorderCommand.Create(table, leftSidePositions.ToArray(), BorderSide.Left, color, thickness);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, rightSidePositions.ToArray(), BorderSide.Right, color, thickness);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, topSidePositions.ToArray(), BorderSide.Top, color, thickness);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, bottomSidePositions.ToArray(), BorderSide.Bottom, color, thickness);
			if (command != null)
				m_BorderCommands.Add(command);


			// Positions that were removed get a transparent border of thickness 0 on that side, so
			// that no line is drawn across only part of a merged cell.
			command = ChangeCellBorderCommand.Create(table, removeLeft.ToArray(), BorderSide.Left, Color.Transparent, 0);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, removeRight.ToArray(), BorderSide.Right, Color.Transparent, 0);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, removeBottom.ToArray(), BorderSide.Bottom, Color.Transparent, 0);
			if (command != null)
				m_BorderCommands.Add(command);

			command = ChangeCellBorderCommand.Create(table, removeTop.ToArray(), BorderSide.Top, Color.Transparent, 0);
			if (command != null)
				m_BorderCommands.Add(command);
		}

		/// <summary>
		/// Despite the parameter names, the sides being compared depend on the call;
		/// BorderSide.Right, Left or None compares rows across columns, and Top or Bottom compares
		/// columns across rows.
		/// </summary>
		private List<Position> RemoveOutsideHalfMerges(Table2D table, BorderSide rightSide, List<Position> rightSidePositions, BorderSide leftSide, List<Position> leftSidePositions)
		{
			// yanlızca iki bölgede merge edilmiş durumları kaldırmak için
			List<Position> removeLeft = new List<Position>();

			try
			{
				foreach (Position position in leftSidePositions)
				{
					if (table.IsMergedCell(position))
					{
						CellBase mainCell = table.GetMainCell(position);

						if (rightSide == BorderSide.Right || rightSide == BorderSide.Left || rightSide == BorderSide.None)
						{
							// A merged cell is kept only if every row it spans has a matching
							// position in the other list. Positions outside the table are not
							// counted against it.
							if (mainCell.RowSpan > 1)
							{
								bool allPositionsFound = true;
								for (int row = mainCell.Row; row < (mainCell.Row + mainCell.RowSpan); row++)
								{
									Position checkPosition;

									if (rightSide == BorderSide.Right)
										checkPosition = new Position(row, position.Column - 1);
									else
										checkPosition = new Position(row, position.Column + 1);

									if (table.IsValidPosition(checkPosition))
									{
										if (!rightSidePositions.Contains(checkPosition))
										{
											allPositionsFound = false;
											break;
										}
									}
								}

								if (!allPositionsFound)
									removeLeft.Add(position);
							}
						}
						else
						{
							if (mainCell.ColSpan > 1)
							{
								bool allPositionsFound = true;
								for (int column = mainCell.Column; column < (mainCell.Column + mainCell.ColSpan); column++)
								{
									Position checkPosition;

									if (rightSide == BorderSide.Bottom)
										checkPosition = new Position(position.Row - 1, column);
									else
										checkPosition = new Position(position.Row + 1, column);


									if (table.IsValidPosition(checkPosition))
									{
										if (!rightSidePositions.Contains(checkPosition))
										{
											allPositionsFound = false;
											break;
										}
									}
								}

								if (!allPositionsFound)
									removeLeft.Add(position);
							}
						}

					}
				}

				// The positions are removed after the loop, because removing them while iterating
				// over the same list would throw.
				foreach (Position position in removeLeft)
				{
					leftSidePositions.Remove(position);
				}
			}
			catch (Exception)
			{
			}
			return removeLeft;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (IUndoableCommand command in m_BorderCommands)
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
				foreach (IUndoableCommand command in m_BorderCommands)
					command.Undo();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Change cell border command. Allows performing and undoing change cell border commands.
	/// </summary>
	public class ChangeCellBorderCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly BorderSide m_Side;
		private readonly Dictionary<Position, CellBorder> m_PreservedBorderValues = new Dictionary<Position, CellBorder>();
		private readonly Color m_Color;
		private readonly float m_Thickness;

		/// <summary>
		/// Creates a new instance of the ChangeCellBorderCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="positions">Positions of cells whose borders are to be changed on the given side.</param>
		/// <param name="side">Border side of cells to change.</param>
		/// <param name="color">New color of the cell border.</param>
		/// <param name="thickness">New thickness of the cell border.</param>
		/// <returns>New instance of the CellBorder class or null if arguments are not valid.</returns>
		public static IUndoableCommand Create(Table2D table, Position[] positions, BorderSide side, Color color, float thickness)
		{
			try
			{
				if (table != null && positions != null)
					return new ChangeCellBorderCommand(table, positions, side, color, thickness);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ChangeCellBorderCommand(Table2D table, Position[] positions, BorderSide side, Color color, float thickness)
		{
			m_Table = table;
			m_Side = side;
			m_Color = color;
			m_Thickness = thickness;

			foreach (Position position in positions)
			{
				// Duplicate positions are ignored, so each cell's old border is saved once, as it
				// was before any change.
				if (table.IsValidPosition(position) && !m_PreservedBorderValues.ContainsKey(position))
				{
					CellBase mainCell = table.GetMainCell(position);

					CellBorder preservedBorder;
					switch (side)
					{
						case BorderSide.Left:
							// Copies are stored so that later changes to the live border object do
							// not alter the saved value.
							preservedBorder = mainCell.Borders.Left.CreateCopy();
							break;
						case BorderSide.Top:
							preservedBorder = mainCell.Borders.Top.CreateCopy();
							break;
						case BorderSide.Right:
							preservedBorder = mainCell.Borders.Right.CreateCopy();
							break;
						case BorderSide.Bottom:
							preservedBorder = mainCell.Borders.Bottom.CreateCopy();
							break;
						default:
							throw new ArgumentOutOfRangeException("side", side, null);
					}

					m_PreservedBorderValues.Add(position, preservedBorder);
				}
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
				foreach (KeyValuePair<Position, CellBorder> keyValuePair in m_PreservedBorderValues)
				{
					CellBase mainCell = m_Table.GetMainCell(keyValuePair.Key);
					// A new CellBorder is made for each cell so that no two cells share one border
					// instance.
					CellBorder border = new CellBorder(m_Color, m_Thickness);

					switch (m_Side)
					{
						case BorderSide.Left:
							mainCell.Borders.Left = border;
							break;
						case BorderSide.Top:
							mainCell.Borders.Top = border;
							break;
						case BorderSide.Right:
							mainCell.Borders.Right = border;
							break;
						case BorderSide.Bottom:
							mainCell.Borders.Bottom = border;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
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
				foreach (KeyValuePair<Position, CellBorder> keyValuePair in m_PreservedBorderValues)
				{
					CellBase mainCell = m_Table.GetMainCell(keyValuePair.Key);

					switch (m_Side)
					{
						case BorderSide.Left:
							mainCell.Borders.Left = keyValuePair.Value;
							break;
						case BorderSide.Top:
							mainCell.Borders.Top = keyValuePair.Value;
							break;
						case BorderSide.Right:
							mainCell.Borders.Right = keyValuePair.Value;
							break;
						case BorderSide.Bottom:
							mainCell.Borders.Bottom = keyValuePair.Value;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
