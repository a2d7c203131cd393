using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValdeVan.EvviVan.Table.Base
{
	/// <summary>
	/// Bold command. Allows performing and undoing bold commands.
	/// </summary>
	public class BoldCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedFontStyles = new List<CellValue>();
		private readonly bool m_Bold;

		/// <summary>
		/// Creates a new instance of the BoldCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <returns>New instance of the BoldCommand class or null if arguments are not valid.</returns>
		public static BoldCommand Create(Table2D table)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty && table.Selection.FocusCell != null)
					return new BoldCommand(table);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private BoldCommand(Table2D table)
		{
			m_Table = table;

			// The toggle direction comes from the top-left cell only. If that cell is already
			// bold, bold is removed from every selected cell; otherwise it is added to all of
			// them, whatever their own state.
			if ((table.Selection.FocusCell.CellStyle.FontStyle & FontStyle.Bold) == FontStyle.Bold)
				m_Bold = false;
			else
				m_Bold = true;

			// The whole FontStyle is saved, not just the bold flag, so Undo also reverts any other
			// style changes made to these cells after this command ran.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedFontStyles.Add(new CellValue(cell.Row, cell.Column, cell.CellStyle.FontStyle));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
					{
						if (m_Bold)
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle | FontStyle.Bold;
						else
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle & ~FontStyle.Bold;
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
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontStyle = (FontStyle)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Italic command. Allows performing and undoing italic commands.
	/// </summary>
	public class ItalicCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedFontStyles = new List<CellValue>();
		private readonly bool m_Italic;

		/// <summary>
		/// Creates a new instance of the ItalicCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <returns>New instance of the ItalicCommand class or null if arguments are not valid.</returns>
		public static ItalicCommand Create(Table2D table)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty && table.Selection.FocusCell != null)
					return new ItalicCommand(table);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ItalicCommand(Table2D table)
		{
			m_Table = table;

			// The direction is decided once, here, from the top-left cell. For example, if that
			// cell is italic, every selected cell loses italic, including cells that were not
			// italic before.
			if ((table.Selection.FocusCell.CellStyle.FontStyle & FontStyle.Italic) == FontStyle.Italic)
				m_Italic = false;
			else
				m_Italic = true;

			// The full style is saved so that Undo can put back each cell's own mix of flags.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedFontStyles.Add(new CellValue(cell.Row, cell.Column, cell.CellStyle.FontStyle));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
					{
						if (m_Italic)
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle | FontStyle.Italic;
						else
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle & ~FontStyle.Italic;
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
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontStyle = (FontStyle)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Underline command. Allows performing and undoing underline commands.
	/// </summary>
	public class UnderlineCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedFontStyles = new List<CellValue>();
		private readonly bool m_Underline;

		/// <summary>
		/// Creates a new instance of the UnderlineCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <returns>New instance of the UnderlineCommand class or null if arguments are not valid.</returns>
		public static UnderlineCommand Create(Table2D table)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty && table.Selection.FocusCell != null)
					return new UnderlineCommand(table);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private UnderlineCommand(Table2D table)
		{
			m_Table = table;

			// The direction comes from the top-left cell; a mixed selection is made all underlined
			// or all not underlined to match.
			if ((table.Selection.FocusCell.CellStyle.FontStyle & FontStyle.Underline) == FontStyle.Underline)
				m_Underline = false;
			else
				m_Underline = true;

			// The complete FontStyle of each cell is saved so Undo can restore each cell
			// individually.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedFontStyles.Add(new CellValue(cell.Row, cell.Column, cell.CellStyle.FontStyle));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
					{
						if (m_Underline)
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle | FontStyle.Underline;
						else
							cell.CellStyle.FontStyle = cell.CellStyle.FontStyle & ~FontStyle.Underline;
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
				foreach (CellValue preserved in m_PreservedFontStyles)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontStyle = (FontStyle)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Change FontSize command. Allows performing and undoing FontSize commands.
	/// </summary>
	public class ChangeFontSizeCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedFontSizes = new List<CellValue>();
		/// <summary>
		/// The size is stored exactly as given; Create does not check it for range or sign.
		/// </summary>
		private readonly double m_EMSize;

		/// <summary>
		/// Creates a new instance of the ChangeFontSizeCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="emSize">New font size (em size) to apply on the selected cells.</param>
		/// <returns>New instance of the ChangeFontSizeCommand class or null if arguments are not valid.</returns>
		public static ChangeFontSizeCommand Create(Table2D table, double emSize)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new ChangeFontSizeCommand(table, emSize);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ChangeFontSizeCommand(Table2D table, double emSize)
		{
			m_Table = table;
			m_EMSize = emSize;

			// The previous size of each cell is stored boxed as a double, and Undo casts it back
			// to double.
			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedFontSizes.Add(new CellValue(cell.Row, cell.Column, cell.CellStyle.FontHeightInPoints));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedFontSizes)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
					{
						cell.CellStyle.FontHeightInPoints = m_EMSize;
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
				foreach (CellValue preserved in m_PreservedFontSizes)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontHeightInPoints = (double)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Change font family command. Allows performing and undoing font family commands.
	/// </summary>
	public class ChangeFontFamilyCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedFontFamilies = new List<CellValue>();
		/// <summary>
		/// The family name is stored as given; Create accepts null or an empty name without
		/// checking.
		/// </summary>
		private readonly string m_FontFamily;

		/// <summary>
		/// Creates a new instance of the ChangeFontFamilyCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="fontFamily">New font family to apply on the selected cells.</param>
		/// <returns>New instance of the ChangeFontFamilyCommand class or null if arguments are not valid.</returns>
		public static ChangeFontFamilyCommand Create(Table2D table, string fontFamily)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new ChangeFontFamilyCommand(table, fontFamily);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ChangeFontFamilyCommand(Table2D table, string fontFamily)
		{
			m_Table = table;
			m_FontFamily = fontFamily;

			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedFontFamilies.Add(new CellValue(cell.Row, cell.Column, cell.CellStyle.FontFamily));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedFontFamilies)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontFamily = m_FontFamily;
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
				foreach (CellValue preserved in m_PreservedFontFamilies)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.CellStyle.FontFamily = (string)preserved.Value;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Change color command. Allows performing and undoing color commands.
	/// </summary>
	public class ChangeColorCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedColors = new List<CellValue>();
		/// <summary>
		/// The colour is kept as a packed ARGB int rather than a Color, and Execute rebuilds a
		/// Color from it each time.
		/// </summary>
		private readonly int m_ARGBColor;

		/// <summary>
		/// Creates a new instance of the ChangeColorCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="argbColor">New ARGB color to apply on the selected cells.</param>
		/// <returns>New instance of the ChangeColorCommand class or null if arguments are not valid.</returns>
		public static ChangeColorCommand Create(Table2D table, int argbColor)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new ChangeColorCommand(table, argbColor);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ChangeColorCommand(Table2D table, int argbColor)
		{
			m_Table = table;
			m_ARGBColor = argbColor;

			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedColors.Add(new CellValue(cell.Row, cell.Column, cell.FontColor.ToArgb()));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedColors)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.FontColor = Color.FromArgb(m_ARGBColor);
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
				foreach (CellValue preserved in m_PreservedColors)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.FontColor = Color.FromArgb((int)preserved.Value);
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Change background color command. Allows performing and undoing background color commands.
	/// </summary>
	public class ChangeBackgroundColorCommand : IUndoableCommand
	{
		private readonly Table2D m_Table;
		private readonly List<CellValue> m_PreservedColors = new List<CellValue>();
		/// <summary>
		/// The background colour is kept as a packed ARGB int, like the text colour in
		/// ChangeColorCommand.
		/// </summary>
		private readonly int m_ARGBBackgroundColor;

		/// <summary>
		/// Creates a new instance of the ChangeBackgroundColorCommand class. Do not call the constructors of this class directly,
		/// always use these Create methods to create new instances. They return null if arguments are not valid.
		/// </summary>
		/// <param name="table">Table to apply the command on.</param>
		/// <param name="argbBackgroundColor">New ARGB background color to apply on the selected cells.</param>
		/// <returns>New instance of the ChangeBackgroundColorCommand class or null if arguments are not valid.</returns>
		public static ChangeBackgroundColorCommand Create(Table2D table, int argbBackgroundColor)
		{
			try
			{
				if (table != null && !table.Selection.IsEmpty)
					return new ChangeBackgroundColorCommand(table, argbBackgroundColor);
			}
			catch (Exception)
			{
			}
			return null;
		}

		private ChangeBackgroundColorCommand(Table2D table, int argbBackgroundColor)
		{
			m_Table = table;
			m_ARGBBackgroundColor = argbBackgroundColor;

			foreach (CellBase cell in table.Selection.Cells)
				m_PreservedColors.Add(new CellValue(cell.Row, cell.Column, cell.BackgroundColor.ToArgb()));
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>True, if the command was executed successfully.</returns>
		public bool Execute()
		{
			try
			{
				foreach (CellValue preserved in m_PreservedColors)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.BackgroundColor = Color.FromArgb(m_ARGBBackgroundColor);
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
				foreach (CellValue preserved in m_PreservedColors)
				{
					CellBase cell = m_Table.GetMainCell(preserved.Row, preserved.Column);

					if (cell != null)
						cell.BackgroundColor = Color.FromArgb((int)preserved.Value);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
