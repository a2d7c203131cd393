using System;
using System.Windows.Forms;
using ValdeVan.EvviVan.DrawingFrame.Base;
using ValdeVan.EvviVan.Table.Base;
using ValdeVan.EvviVan.Table.Controls;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    /// <summary>
    /// Wizard page to edit the title block table of the drawing frame: a table view with the
    /// formatting tool strip; every change raises <see cref="TitleBlockChanged"/>.
    /// </summary>
    public class TabTitleBlockCustomizingControl : UserControl
    {
        private FTDrawingFrame m_DrawingFrame;
        private readonly TableView m_TableView;
        private readonly TableFormattingToolstrip m_Toolstrip;
        private readonly CommandManager m_CommandManager = new CommandManager();

        public TabTitleBlockCustomizingControl()
        {
            m_TableView = new TableView { Dock = DockStyle.Fill, EditMode = true, BorderStyle = BorderStyle.FixedSingle, ViewMarginX = 10, ViewMarginY = 10 };
            m_TableView.CommandManager = m_CommandManager;
            m_Toolstrip = new TableFormattingToolstrip { Dock = DockStyle.Top };
            Controls.Add(m_TableView);
            Controls.Add(m_Toolstrip);
            m_Toolstrip.TableView = m_TableView;
            m_CommandManager.CommandExecuted += (s, e) => OnTitleBlockChanged();
        }

        /// <summary>Raised when the title block table was changed.</summary>
        public event EventHandler TitleBlockChanged;

        /// <summary>The drawing frame whose title block is edited.</summary>
        public FTDrawingFrame DrawingFrame
        {
            get { return m_DrawingFrame; }
            set { m_DrawingFrame = value; UpdateView(); }
        }

        public Keys ZoomKey
        {
            get { return m_TableView.ZoomKey; }
            set { m_TableView.ZoomKey = value; }
        }

        /// <summary>Shows the title block table of the drawing frame.</summary>
        public void UpdateView()
        {
            Table2D table = m_DrawingFrame != null && m_DrawingFrame.TitleBlock != null ? m_DrawingFrame.TitleBlock.Table : null;
            if (!ReferenceEquals(table, m_TableView.Table))
                m_TableView.SetTable(table, true);
            else
                m_TableView.UpdateTableBitmap();
        }

        /// <summary>Replaces the content of the title block by the given table (undoable).</summary>
        public void ExchangeTable(Table2D newTable)
        {
            if (m_TableView.Table == null || newTable == null)
                return;
            ICommand command = ExchangeTableCommand.Create(m_TableView.Table, newTable);
            if (command != null)
                m_CommandManager.ExecuteCommand(command);
        }

        protected virtual void OnTitleBlockChanged()
        {
            EventHandler handler = TitleBlockChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
