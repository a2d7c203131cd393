using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ValdeVan.Common;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// The evaluated list: the header rows of the view followed by one row per selected object
    /// sequence (or per group when the result is grouped).
    /// </summary>
    public class FlexListResult
    {
        /// <summary>
        /// The result table; never null.
        /// </summary>
        public FlexListView Table { get; }

        public FlexListResult(FlexListView table)
        {
            Table = table ?? new FlexListView();
        }

        /// <summary>
        /// Appends a row built from copies of the given cells (e.g. the position row cells of the
        /// view, so that an empty list still shows one body row).
        /// </summary>
        public void AppendAdditionalRow(FlexListResultCell[] cells)
        {
            int row = Table.Rows.Count;
            Table.Rows.AddNewRow();
            for (int column = 0; column < cells.Length && column < Table.Columns.Count; column++)
            {
                if (cells[column] != null)
                    Table.SetCell(row, column, cells[column].CreateCopy());
            }
        }

        /// <summary>
        /// Exports the result table as a circuit document.
        /// </summary>
        public MemoryStream ToCirc(ref ToCircExportParams exportParams)
        {
            return Table.ToCirc(ref exportParams);
        }
    }

    /// <summary>
    /// Evaluates a <see cref="FlexListDefinition"/> on a root object: selects the objects, fills
    /// the cells of the position row for each object sequence, groups and sorts the rows.
    /// </summary>
    public static class FlexListEvaluator
    {
        private const string ROW_ID_PLACEHOLDER = "%%ROWID%%";

        /// <summary>
        /// Evaluates the list definition.
        /// </summary>
        /// <param name="definition">The list definition.</param>
        /// <param name="rootObject">The object the list is made for (project or circuit adapter).</param>
        /// <param name="circuitIDs">The circuits to restrict the selection to, or null for all.</param>
        public static FlexListResult Evaluate(FlexListDefinition definition, IFlexListObject rootObject, long[] circuitIDs)
        {
            if (definition == null || definition.View == null)
                return new FlexListResult(null);

            FlexListView view = definition.View;
            int positionRow = view.GetPositionRowIndex();

            // The result starts with the rows above the position row (the header rows).
            FlexListView table = view.CreateCopy();
            if (positionRow >= 0)
                while (table.Rows.Count > positionRow)
                    table.Rows.RemoveAt(table.Rows.Count - 1);
            FlexListResult result = new FlexListResult(table);

            if (rootObject == null || positionRow < 0)
                return result;

            string[] template = view.GetPositionRowTemplate();
            FlexListResultCell[] templateCells = view.GetPositionRowCells();

            // One intermediate row per object sequence of every selection.
            FlexListCellContentEvaluator evaluator = new FlexListCellContentEvaluator();
            List<FlexListIntermediateResultRow> rows = new List<FlexListIntermediateResultRow>();
            foreach (FlexListObjectSelection selection in definition.ObjectSelection)
            {
                ITree<IFlexListObject[]> selected = selection.SelectObjects(rootObject, definition.IncompleteSubSelections, false, circuitIDs);
                if (selected == null)
                    continue;

                int objectIndex = 0;
                foreach (ITree<IFlexListObject[]> sequence in new CIEnumerableFlexListObjectTree(selected))
                {
                    FlexListIntermediateResultRow row = evaluator.ReplacePropertyNamesWithValues(template, sequence.Data, objectIndex++, view.Columns);
                    if (row != null)
                        rows.Add(row);
                }
            }

            if (definition.GroupResult)
                rows = FlexListIntermediateResultRowGrouper.Group(rows, view.GetGroupFunctions());

            if (definition.SortResult && view.Sorting != null)
                Sort(rows, view.Sorting.GetCriteriaFor(0, true));

            // Body rows take the row properties and cells of the position row.
            int rowNumber = 0;
            foreach (FlexListIntermediateResultRow row in rows)
            {
                rowNumber++;
                int tableRow = table.Rows.Count;
                table.Rows.Add(view.Rows[positionRow].CreateCopy(table));
                for (int column = 0; column < templateCells.Length && column < table.Columns.Count; column++)
                {
                    if (templateCells[column] == null)
                        continue;

                    FlexListResultCell cell = (FlexListResultCell)templateCells[column].CreateCopy();
                    string content = row.GetContentFor(column) ?? "";
                    cell.Content = content.Replace(ROW_ID_PLACEHOLDER, rowNumber.ToString(CultureInfo.CurrentCulture));
                    cell.FtObjectIDs = row.GetContentConnectionsFor(column);
                    table.SetCell(tableRow, column, cell);
                }
            }

            return result;
        }

        /// <summary>
        /// Stable sort of the rows by the criteria, first criterion first.
        /// </summary>
        private static void Sort(List<FlexListIntermediateResultRow> rows, FlexListSortCriteriaList criteria)
        {
            if (rows == null || criteria == null || criteria.Count == 0)
                return;

            List<KeyValuePair<int, FlexListIntermediateResultRow>> indexed = new List<KeyValuePair<int, FlexListIntermediateResultRow>>();
            for (int i = 0; i < rows.Count; i++)
                indexed.Add(new KeyValuePair<int, FlexListIntermediateResultRow>(i, rows[i]));

            indexed.Sort((a, b) =>
            {
                foreach (FlexListSortCriteria criterion in criteria)
                {
                    if (criterion == null)
                        continue;
                    int result = Compare(a.Value.GetContentFor(criterion.ColumnIndex), b.Value.GetContentFor(criterion.ColumnIndex), criterion.SortOrder);
                    if (result != 0)
                        return criterion.Descending ? -result : result;
                }
                return a.Key.CompareTo(b.Key);
            });

            for (int i = 0; i < indexed.Count; i++)
                rows[i] = indexed[i].Value;
        }

        private static int Compare(string x, string y, StringComparisonType method)
        {
            switch (method)
            {
                case StringComparisonType.String:
                    return string.Compare(x, y, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
                case StringComparisonType.Decimal:
                    return DecimalComparer.Compare(x, y);
                default:
                    return NaturalComparer.Compare(x ?? "", y ?? "", CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
            }
        }
    }
}
