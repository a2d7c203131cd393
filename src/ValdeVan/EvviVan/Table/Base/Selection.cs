using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>Представляет выбранные ячейки внутри таблицы класса Table. Chosen cells inside Table class</summary>
    public class Selection
    {
        private readonly Table2D m_OwnerTable;
        private CellBase _FocusCell;
        
        /// <summary>Представляет карандаш для отрисовки выбранных ячеек. Play pencil for chosen cells drawing.</summary>
        public Pen SelectionPen { get; set; }
        /// <summary>Представляет кисть для заливки выбранных ячеек. Play brush for chosen cells filling.</summary>
        public Color SelectionColor { get; set; }
        /// <summary>Представляет ячейку, которая находится на переднем плане. Play cell which is on front plan</summary>
        public CellBase FocusCell
        {
            get
            {
                // A focus cell that has fallen outside the table reads as null without clearing
                // the stored field; Validate is what actually resets it.
                if (m_OwnerTable != null && _FocusCell != null && !this.m_OwnerTable.IsValidPosition(this._FocusCell.Position))
                    return null;
                else
                    return _FocusCell;
            }
            private set
            {
                // Compares by reference, not by equality, so setting the same cell object again
                // raises no event while a different object for the same position does.
                bool freeEventHandler = (object)_FocusCell != (object)value;
                _FocusCell = value;

                // Fire FocusCell changed event
                if (freeEventHandler)
                    this.OnFocusCellChanged();
            }
        }
        /// <summary>Происходит каждый раз при выборе новой ячейки. Проходит для главной ячейки выбранных ячеек. Comes at every new cell choosing. Passes to the main cell of chosen cells.</summary>
        public event EventHandler FocusCellChanged;
        /// <summary>Использует для вызова события FocusCellChanged. Uses to call FocusCellChanged event.</summary>
        public void OnFocusCellChanged()
        {
            if (FocusCellChanged != null)
                FocusCellChanged(this, EventArgs.Empty);
        }
        private readonly List<Range> m_SelectedRanges = new List<Range>();

        /// <summary>Получает список диапазонов, которые были выбраны. Gets range's list which were chosen.</summary>
        public Range[] SelectedRanges
        {
            get { return this.m_SelectedRanges.ToArray(); }
        }
        /// <summary>Проверяет, есть ли выбранные ячейки. Checks whether there are chosen cells.</summary>
        public bool IsEmpty
        {
            get { return this.m_SelectedRanges.Count == 0; }
        }

        /// <summary>Проверяет, могут ли быть объединены все выбранные ячейки в один прямоугольник. Checks whether all chosen cells can be merged into one rectangle.</summary>
        public bool RangesCanBeMerged
        {
            get
            {
                bool can = true;
                try
                {
                    // Any cell shared by two ranges makes the result false. Example: ranges
                    // (0,0)-(1,1) and (1,1)-(2,2) share (1,1), giving false. With zero or one
                    // range the loop does nothing and the result is true. Adjacent ranges that do
                    // not form a rectangle also give true, since only overlap is tested.
                    for (int i = 0; i < this.m_SelectedRanges.Count - 1; i++)
                    {
                        Range baseRange = m_SelectedRanges[i];
                        foreach (Position position in baseRange.Positions)
                        {
                            for (int j = i + 1; j < this.m_SelectedRanges.Count; j++)
                            {
                                if (this.m_SelectedRanges[j].Contains(position))
                                    can = false;
                            }
                        }
                    }
                }
                catch (Exception) { return false; }
                return can;
            }
        }

        /// <summary>Получает список выбранных ячеек. Gets chosen cells' list.</summary>
        public IEnumerable<CellBase> Cells
        {
            get
            {
                foreach (Range range in this.m_SelectedRanges)
                    for (int r = range.StartRow; r <= range.EndRow; r++)
                        for (int c = range.StartColumn; c <= range.EndColumn; c++)
                            if (this.m_OwnerTable.IsValidMainCell(r, c))
                                yield return this.m_OwnerTable.GetMainCell(r, c);
            }
        }

        /// <summary>Позиции выбранных ячеек. Chosen cells positions.</summary>
        public IEnumerable<Position> CellsPositions
        {
            get
            {
                // Yields positions from each range as stored, so overlapping ranges produce
                // duplicates; GetSelectedRows and GetSelectedColumns remove them.
                foreach (Range range in this.m_SelectedRanges)
                    foreach (Position position in range.Positions)
                        yield return position;
            }
        }

        /// <summary>Конструктор. Constructor</summary>
        /// <param name="ownerTable">Владелец класса. Class's owner</param>
        public Selection(Table2D ownerTable)
        {
            this.m_OwnerTable = ownerTable;
            // Alpha 100 of 255 makes the fill translucent, so cell contents stay visible under the
            // selection.
            this.SelectionColor = Color.FromArgb(100, Color.Gray);
            // The pen is created here and never disposed by this class; whoever replaces
            // SelectionPen owns the old one.
            this.SelectionPen = new Pen(Color.Blue, 2);
        }

        /// <summary>Выбирает ячейки. Chooses cells.</summary>
        /// <param name="rowStart">Начало индекса строки. Row index start</param>
        /// <param name="columnStart">Начало индекса столбца. Column index start</param>
        /// <param name="rowEnd">Конец индекса строки. Row index end</param>
        /// <param name="columnEnd">Конец индекса столбца. Column index end</param>
        /// <param name="addToExistingSelection">Определяет, нужно ли сбрасывать выбранные ячейки, если они были.
        /// Определяет, следует ли добавить ячейки к уже существующим выбранным ячейкам. Defines whether choosing clear, if available.
        /// Defines whether chosen cells should add to already existing chosen cells.</param>
        public void SelectRange(int rowStart, int columnStart,
            int rowEnd, int columnEnd, bool addToExistingSelection = false)
        {
            try
            {
                // The old selection is cleared before validation, so a replacing call with an
                // invalid range still leaves the selection empty.
                if (!addToExistingSelection)
                    this.Clear();

                if (this.m_OwnerTable == null)
                    return;
                if (!this.m_OwnerTable.IsValidRange(rowStart, columnStart, rowEnd, columnEnd))
                    return;

                // The stored range may be larger than the requested one, since it is grown to
                // fully cover any merged cells it touches. Callers should read SelectedRanges
                // rather than assume their own bounds.
                Range correctedRange = this.m_OwnerTable.CorrectRangeSoThatItFullyContainsMergedCells(
                    new Range(rowStart, columnStart, rowEnd, columnEnd));
                this.m_SelectedRanges.Add(correctedRange);

                // Focus always goes to the main cell at the requested start, not the corrected
                // range's corner; for a start inside a merged cell this is that merged cell's main
                // cell.
                this.FocusCell = this.m_OwnerTable.GetMainCell(rowStart, columnStart);
            }
            catch (Exception) {  }
        }

        /// <summary>Выбирает одну ячейку. Chooses one cell.</summary>
        /// <param name="position">Позиция ячейки. Cell position</param>
        /// <param name="addToExistingSelection">Определяет, нужно ли сбрасывать выбранные ячейки, если они были.
        /// Определяет, следует ли добавить ячейки к уже существующим выбранным ячейкам. Defines whether choosing clear, if available.
        /// Defines whether chosen cells should add to already existing chosen cells.</param>
        public void SelectCell(Position position, bool addToExistingSelection = false)
        {
            this.SelectRange(position.Row, position.Column, position.Row, position.Column, addToExistingSelection);
        }

        /// <summary>Выбирает одну ячейку. Chooses one cell.</summary>
        /// <param name="row">Индекс строки. Row index</param>
        /// <param name="column">Индекс столбца. Column index</param>
        /// <param name="addToExistingSelection">Определяет, нужно ли сбрасывать выбранные ячейки, если они были.
        /// Определяет, следует ли добавить ячейки к уже существующим выбранным ячейкам. Defines whether choosing clear, if available.
        /// Defines whether chosen cells should add to already existing chosen cells.</param>
        public void SelectCell(int row, int column, bool addToExistingSelection = false)
        {
            this.SelectRange(row, column, row, column, addToExistingSelection);
        }

        /// <summary>Выбирает ячейки. Chooses cells.</summary>
        /// <param name="range">Диапазон, представляющий выбранные ячейки. Range displaying chosen cells</param>
        /// <param name="addToExistingSelection">Определяет, нужно ли сбрасывать выбранные ячейки, если они были.
        /// Определяет, следует ли добавить ячейки к уже существующим выбранным ячейкам. Defines whether choosing clear, if available.
        /// Defines whether chosen cells should add to already existing chosen cells.</param>
        public void SelectRange(Range range, bool addToExistingSelection = false)
        {
            this.SelectRange(range.StartRow, range.StartColumn,
                range.EndRow, range.EndColumn, addToExistingSelection);
        }

        /// <summary>Очищает данные о выбранных ячейках. Clears data about chosen cells.</summary>
        public void Clear()
        {
            // Writes the backing field directly, so clearing the selection never raises
            // FocusCellChanged, even if a cell was focused.
            this._FocusCell = null;
            this.m_SelectedRanges.Clear();
        }

        /// <summary>Получает список выбранных строк. Gets chosen rows' list.</summary>
        /// <returns>Возвращает список выбранных строк. Returns chosen rows' list.</returns>
        public List<int> GetSelectedRows()
        {
            List<int> result = new List<int>();
            try
            {
                if (!this.IsEmpty)
                {
                    foreach (Position position in CellsPositions)
                    {
                        // Contains makes this quadratic in the number of positions, but keeps each
                        // row once. Example: ranges rows 2-3 and 1-2 give [1, 2, 3] after sorting.
                        if (!result.Contains(position.Row))
                            result.Add(position.Row);
                    }
                    result.Sort();
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>Получает список выбранных столбцов. Gets chosen columns' list.</summary>
        /// <returns>Возвращает список выбранных столбцов. Returns chosen columns' list.</returns>
        public List<int> GetSelectedColumns()
        {
            List<int> result = new List<int>();
            try
            {
                if (!this.IsEmpty)
                {
                    foreach (Position position in CellsPositions)
                    {
                        if (!result.Contains(position.Column))
                            result.Add(position.Column);
                    }
                    result.Sort();
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>Заменяет последний выбор. Replaces last choice.</summary>
        /// <param name="rowStart">Начало индекса строки. Row index start</param>
        /// <param name="columnStart">Начало индекса столбца. Column index start</param>
        /// <param name="rowEnd">Конец индекса строки. Row index end</param>
        /// <param name="columnEnd">Конец индекса столбца. Column index end</param>
        public void ReplaceLastSelectedRange(int rowStart, int columnStart, int rowEnd, int columnEnd)
        {
            try
            {
                if (this.m_OwnerTable != null && this.m_OwnerTable.IsValidRange(rowStart, columnStart, rowEnd, columnEnd))
                {
                    // The range is checked before removal so an invalid replacement keeps the
                    // previous last range. If the selection was empty, the new range is simply
                    // added.
                    if (m_SelectedRanges != null && m_SelectedRanges.Count > 0)
                        m_SelectedRanges.RemoveAt(m_SelectedRanges.Count - 1);
                    // Passes true so the earlier ranges survive; only the removed last one is
                    // replaced.
                    this.SelectRange(rowStart, columnStart, rowEnd, columnEnd, true);
                }
            }
            catch (Exception) { }
        }

        /// <summary>Заменяет последний выбор. Replaces last choice.</summary>
        /// <param name="start">Начало. Start</param>
        /// <param name="end">Конец. End</param>
        public void ReplaceLastSelectedRange(Position start, Position end)
        {
            this.ReplaceLastSelectedRange(start.Row, start.Column, end.Row, end.Column);
        }

        /// <summary>Удаляет недопустимые диапазоны из выбранных ячеек. Removes invalid ranges from chosen cells.</summary>
        public void Validate()
        {
            if (this.IsEmpty)
                return;
            try
            {
                int index = 0;
                int counter = 0;
                // Walks the list in place: index only advances past a kept range, because RemoveAt
                // shifts the next range into the same slot. The counter caps the loop at 100
                // passes, so with more than 100 ranges the ones beyond are left unchecked.
                do
                {
                    // With no owner table every range counts as invalid and is removed.
                    if (this.m_OwnerTable != null && this.m_OwnerTable.IsValidRange(this.m_SelectedRanges[index]))
                        index++;
                    else
                        this.m_SelectedRanges.RemoveAt(index);
                    counter++;
                }
                while (index < this.m_SelectedRanges.Count && counter < 100);

                // Focus is dropped when no ranges remain or when the focused cell's position no
                // longer fits the table, so a shrunk table leaves no stale focus. This goes
                // through the setter, so FocusCellChanged fires only if a focus was actually held.
                if (this.IsEmpty || (this._FocusCell != null && m_OwnerTable != null && !this.m_OwnerTable.IsValidPosition(this._FocusCell.Position)))
                    this.FocusCell = null;
            }
            catch (Exception) { }
        }
    }
}
