using System;
using System.Xml;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Command for exchanging a <c>Table2D</c> with another one.
    /// </summary>
    public class ExchangeTableCommand: ICommand, IUndoableCommand
    {

        #region private fields

        private readonly Table2D m_Table;
        /// <summary>
        /// Both tables are serialized at creation, so later changes to newTable do not affect this
        /// command.
        /// </summary>
        private readonly XmlDocument m_TableDoc;
        private readonly XmlDocument m_NewTableDoc;

        #endregion

        #region ctor

        /// <summary>
        /// Returns a new <c>ExchangeTableCommand</c> instance.
        /// </summary>
        /// <param name="table">The <c>Table2D</c>, that should be exchanged.</param>
        /// <param name="newTable">The new <c>Table2D</c>.</param>
        public static ICommand Create(Table2D table, Table2D newTable)
        {
            try
            {
                // validate parameters
                if (table == null || newTable == null)
                    return null;

                return new ExchangeTableCommand(table, newTable);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new <c>ExchangeTableCommand</c>.
        /// </summary>
        /// <param name="table">The <c>Table2D</c>, that should be exchanged.</param>
        /// <param name="newTable">The new <c>Table2D</c>.</param>
        private ExchangeTableCommand(Table2D table, Table2D newTable)
        {
            m_Table = table;
            m_TableDoc = table.ToXmlDocument();
            m_NewTableDoc = newTable.ToXmlDocument();
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Execute the command.
        /// </summary>
        public bool Execute()
        {
            try
            {
                // The selection is cleared before loading, since it may point at cells the loaded
                // table no longer has.
                if (m_Table.Selection != null && !m_Table.Selection.IsEmpty)
                    m_Table.Selection.Clear();
                // The live table instance is reloaded in place so existing references to it stay
                // valid.
                return m_Table.Load(m_NewTableDoc.DocumentElement);
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region IUndoableCommand Members

        /// <summary>
        /// Undo the command.
        /// </summary>
        public void Undo()
        {
            try
            {
                if (m_Table.Selection != null && !m_Table.Selection.IsEmpty)
                    m_Table.Selection.Clear();
                // Undo reloads the state captured at creation, dropping any edits made after
                // Execute.
                m_Table.Load(m_TableDoc.DocumentElement);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
