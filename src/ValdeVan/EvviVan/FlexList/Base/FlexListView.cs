using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ValdeVan.Common.Extensions;
using ValdeVan.EvviVan.Table.Base;
using BPropertyTable = ValdeVan.EvviVan.Table.Base.Table2D;

namespace ValdeVan.EvviVan.FlexList.Base
{
	/// <summary>
	/// Klasse, welche die Zeilen- und Spaltenansicht einer Liste repräsentiert. Die Klasse FlexListView stellt
	/// eine konkrete Implementierung der Tabelle Table2D dar. Im Gegensatz zu einer Table2D-Instanz beinhaltet
	/// die FlexList-Tabelle immer eine Positionszeile (oberste Zeile zur Positionierung der Spalten) sowie eine
	/// Kopfzeile. Die Kopfzeile kann aus n-Zeilen bestehen. Auch Sortierkriterien sind in der FlexListView
	/// als Bestandteil untergebracht.
	/// </summary>
	public class FlexListView : BPropertyTable
	{
		/// <summary>
		/// Spreadsheet-style letters used for column names in default headings.
		/// </summary>
		private const string ColumnLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		private FlexListSorting _sorting;

		public string HeaderStyle
		{
			get { return "head"; }
		}

		public FlexListSorting Sorting
		{
			get { return _sorting ?? (_sorting = new FlexListSorting()); }
			set { _sorting = value; }
		}

		/// <summary>
		/// The default view has two rows: row 0 is the grey header row and row 1 is the position
		/// row. HeaderItemPos of column 0 gets a tilde text.
		/// </summary>
		public FlexListView() : this(2, 1)
		{
			GetMainCell(0, 0).Content = "column[1]";
			GetMainCell(1, 0).Content = "row-id";
			((FlexListColumnProperties)Columns[0]).Heading = "~ColumnHeaderItemPos";
			ColumnProperties.DefaultWidth = 100;
		}
		public FlexListView(int rows, int columns) : base(rows, columns, new FlexListColumnProperties(), null)
		{
			// Header rows are identified by the "head" cell style. GetPositionRowIndex and
			// GetNumberOfHeaderRows depend on this style name.
			if (rows > 0) Rows[0].CellStyle = new CellStyle(HeaderStyle) { FillColor = Color.LightGray };
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="flexListView"></param>
		protected FlexListView(FlexListView flexListView) : base(flexListView)
		{
			// The sorting is deep-copied, so both views can change their levels independently.
			// Reading Sorting here creates an empty sorting if none exists, so the null check
			// always passes.
			if (flexListView.Sorting != null) Sorting = flexListView.Sorting.CreateCopy();
		}

		/// <summary>
		/// Erzeugt eine Kopie dieses Objekts.
		/// </summary>
		/// <returns>Eine FlexListView-Instanz.</returns>
		public FlexListView CreateCopy()
		{
			return new FlexListView(this);
		}

		public FlexListView Create(int rows, int columns)
		{
			try
			{
				return new FlexListView(rows, columns);
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Liefert die Index-Nummer der Zeile, die als Positionszeile verwendet wird.
		/// Die Positionszeile ist die oberste Zeile, welche ausschliesslich Spalten repräsentiert.
		/// </summary>
		/// <returns>Index-Nummer oder -1, falls keine Positionszeile vorhanden ist.</returns>
		public int GetPositionRowIndex()
		{
			try
			{
				// The position row is the first row without the header style, so header rows must
				// come before it.
				for (int i = 0; i < Rows.Count; i++) if (!Rows[i].HasCellStyle(HeaderStyle)) return i;
			}
			catch (Exception)
			{
			}
			return -1;
		}

		/// <summary>
		/// Liefert ein Array von strings, wobei die einzelnen Inhalte der Zellen aus der Positionszeile stammen.
		/// </summary>
		/// <returns>Ein string[]-Array, welches von 0 bis Columns.Count - 1 indiziert ist. Im Falle eines
		/// Fehlers ist das Array leer.
		/// </returns>
		public string[] GetPositionRowTemplate()
		{
			try
			{
				int positionRowIndex = GetPositionRowIndex();
				if (positionRowIndex >= 0)
				{
					string[] positionRow = new string[Columns.Count];
					for (int i = 0; i < Columns.Count; i++)
					{
						// Cells at invalid positions stay null in the returned array. The cast
						// throws if the content is not a string, and the whole result then becomes
						// an empty array.
						if (IsValidMainCell(positionRowIndex, i)) positionRow[i] = (string) GetMainCell(positionRowIndex, i).Content; 
					}
					return positionRow;
				}
			}
			catch (Exception)
			{
			}
			return new string[] { };
		}

		public FlexListResultCell[] GetPositionRowCells()
		{
			try
			{
				int positionRowIndex = GetPositionRowIndex();
				if (positionRowIndex >= 0)
				{
					FlexListResultCell[] positionRow = new FlexListResultCell[Columns.Count];
					for (int i = 0; i < Columns.Count; i++)
					{
						if (IsValidMainCell(positionRowIndex, i))
						{
							TextCell cell = GetMainCell(positionRowIndex, i).CreateCopy() as TextCell;
							if (cell != null) positionRow[i] = new FlexListResultCell(cell);
						}
					}
					return positionRow;
				}
			}
			catch (Exception)
			{
			}
			return new FlexListResultCell[] { };
		}

		public IEnumerable<string> GetAllColumnHeadings()
		{
			List<string> headings = new List<string>();
			try
			{
				for (int i = 0; i < Columns.Count; i++)
				{
					string heading = "";
					FlexListColumnProperties col = Columns[i] as FlexListColumnProperties;
					if (col != null) heading = col.Heading;
                    // Columns without a HeaderItemPos get a default label built from their letter
                    // name, for example index 0 gives "A".
                    if (string.IsNullOrEmpty(heading)) heading = "~LabelColumn " + GetColumnName(i);
					headings.Add(heading);
				}
			}
			catch (Exception)
			{
			}
			return headings;
		}

		public string[] GetGroupFunctions()
		{
			try
			{
				string[] groupFunctions = new string[Columns.Count];
				for (int i = 0; i < Columns.Count; i++)
				{
					FlexListColumnProperties col = Columns[i] as FlexListColumnProperties;
					if (col != null) groupFunctions[i] = col.GroupFunction;
				}
				return groupFunctions;
			}
			catch (Exception)
			{
			}
			return new string[] { };
		}

		public int GetNumberOfHeaderRows()
		{
			try
			{
				int value = 0;
				for (int i = 0; i < Rows.Count; i++) if (Rows[i].HasCellStyle(HeaderStyle)) value++;
				return value;
			}
			catch (Exception)
			{
			}
			return 0;
		}

		/// <summary>
		/// Erzeugt eine neue FlexListView-Instanz mit einer zusätzlichen, linksstehenden FlexListColumnProperties-Instanz.
		/// Einige Properties-Felder werden per default gefüllt.
		/// </summary>
        /// <param name="propertyKey">Der Schlüssel, mit dem eine Property eindeutig identifiziert wird.</param>
		/// <param name="columnContent">Der Inhalt der Zelle in der Positionszeile.</param>
		public void AddNewPropertyColumn(string propertyKey, string columnContent)
		{
			try
			{
				// The new column is appended last (rightmost), even though the summary above says
				// left.
				Columns.AddDefault();
                ((FlexListColumnProperties) Columns[Columns.Count - 1]).Heading = propertyKey;

				int positionRowIdx = GetPositionRowIndex();
                Position position = new Position(positionRowIdx, Columns.Count - 1);
				if (IsValidPosition(position)) GetMainCell(position).Content = columnContent;

                // The row just above the position row is the last header row. Its cell gets the
                // 1-based column number, for example "column[3]" for a third column.
                position = new Position(positionRowIdx - 1, Columns.Count - 1);
				if (IsValidPosition(position)) GetMainCell(position).Content = $"column[{Columns.Count}]";
			}
			catch (Exception)
			{
			}
		}

		#region Vergleich

		/// <summary>
		/// Überprüft, ob die FlexListView-Instanz 'other' identisch zu dieser Instanz ist.
		/// </summary>
		/// <param name="other">Eine FlexListView-Instanz.</param>
		/// <returns>True, falls beide Instanzen identisch sind; Anderenfalls: false.</returns>
		public bool IsEqualTo(FlexListView other)
		{
			try
			{
				if (ReferenceEquals(other, null)) return false;
				if (ReferenceEquals(other, this)) return true;

				// Sortierkriterien der View vergleichen
				if (!Sorting.IsEqualTo(other.Sorting)) return false;

				// Basiseigenschaften der View vergleichen
				if (!base.IsEqualTo(other)) return false;

				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
		#endregion

		#region Speichern und Laden

		protected override void AppendAdditionalSections(XmlDocument circDoc, XmlNode viewNode, bool translateTildeTexts, bool excludeHiddenColumns)
		{
			try
			{
				if (circDoc == null || viewNode == null) return;
				// Sorting is never null here because the getter creates it on demand.
				if (Sorting == null) return;

				// Sortierung
				XmlNode sortingSecNode = circDoc.CreateElement(Tags.Section);
				sortingSecNode.AddAttribute(Tags.Type, Tags.Sorting);
				// The section is appended only when at least one level was saved, so an empty
				// sorting writes no section.
				if (Sorting.Save(sortingSecNode)) viewNode.AppendChild(sortingSecNode);
			}
			catch (Exception)
			{
			}
		}

		protected override bool LoadAdditionalSections(XmlNode viewNode)
		{
			try
			{
				// Sorting
				string xpathSorting = Tags.Section + "[@" + Tags.Type + "='" + Tags.Sorting + "']";
				XmlNode sortingNode = viewNode.SelectSingleNode(xpathSorting);
				if (sortingNode != null)
				{
					FlexListSorting flexListSorting = new FlexListSorting();
					// Replaces the whole sorting only when loading succeeds. When there is no
					// sorting section, the current sorting is kept.
					if (flexListSorting.Load(sortingNode)) Sorting = flexListSorting;
				}
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		#endregion

		private string GetColumnName(int index)
		{
			string name = "";
			try
			{
				// Two letters are used from index 26 on: 26 gives "AA" and 51 gives "AZ". From
				// index 702 on, the first lookup goes out of range, the exception is swallowed,
				// and an empty name is returned.
				if (index >= ColumnLetters.Length) name += ColumnLetters[index/ColumnLetters.Length - 1];
				name += ColumnLetters[index%ColumnLetters.Length];
			}
			catch (Exception)
			{
			}
			return name;
		}

		private static class Tags
		{
			internal static string Section = "section";
			internal static string Type = "type";
			internal static string Sorting = "sorting";
		}
	}
}
