/*
 * Provides one shared static creator object per drawing-frame element type, and each creator's New
 * method returns a fresh default instance. It also defines the title block, which pairs a
 * horizontal and a vertical alignment with a Table2D grid. Save writes the table as a
 * "title-block" element and adds both alignments as attributes. Load reads them back from a child
 * of the given node, and AppendToCircFile hands the table and a top-left corner to Table2D.
 * Exceptions in saving, loading, comparing or appending are caught and become null, false or an
 * early return.
 */
using System;
using System.Xml;
using ValdeVan.Common.Extensions;
using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    #region Class FTElementFactory
    /// <summary>
    /// Each static field holds one creator instance, so callers write, for example,
    /// FTElementFactory.border.New() to get a new FTBorder. The field named margins creates
    /// FTBasicLength, while margin creates FTMargin.
    /// </summary>
    public class FTElementFactory
    {
        public static readonly DrawingFrameCreator drawingFrame = new DrawingFrameCreator();
        public class DrawingFrameCreator
        {
            public FTDrawingFrame New()
            {
                return new FTDrawingFrame();
            }
        }
        public static readonly BorderCreator border = new BorderCreator();
        public class BorderCreator
        {
            public FTBorder New()
            {
                return new FTBorder();
            }
        }
        public static readonly BasicLengthCreator margins = new BasicLengthCreator();
        public class BasicLengthCreator
        {
            public FTBasicLength New()
            {
                return new FTBasicLength();
            }
        }
        public static readonly DrawingSizeCreator size = new DrawingSizeCreator();
        public class DrawingSizeCreator
        {
            public FTDrawingSize New()
            {
                return new FTDrawingSize();
            }
        }
        public static readonly MarginCreator margin = new MarginCreator();
        public class MarginCreator
        {
            public FTMargin New()
            {
                return new FTMargin();
            }
        }
        public static readonly PageDivisionCreator pagePartitioning = new PageDivisionCreator();
        public class PageDivisionCreator
        {
            public FTPageDivision New()
            {
                return new FTPageDivision();
            }
        }
        public static readonly TitleBlockCreator titleBlock = new TitleBlockCreator();
        public class TitleBlockCreator
        {
            public FTTitleBlock New()
            {
                return new FTTitleBlock();
            }
        }
    }
    #endregion Class

    #region Class FTTitleBlock
    public class FTTitleBlock : NotifyPropertyChangedBase
    {
        #region Members
        private HorizontalAlignment m_HAlign;
        private VerticalAlignment m_VAlign;
        #endregion Members

        #region Attribute string
        private static class AttributesStr
        {
            public static string ElementName = "title-block";
            public static string HorizontalAlignment = "horizontal-alignment";
            public static string VerticalAlignment = "vertical-alignment";
        }
        #endregion Attribute string

        #region Properties
        /// <summary>
        /// Both alignment setters go through SetField with the property name. Assigning the backing
        /// fields directly, as Clear and Load do, skips that call.
        /// </summary>
        public HorizontalAlignment HAlign { get { return m_HAlign; } set { SetField(ref m_HAlign, value, "HAlign"); } }
        public VerticalAlignment VAlign { get { return m_VAlign; } set { SetField(ref m_VAlign, value, "VAlign"); } }
        /// <summary>
        /// Table is a plain auto-property with no change notice. Clear replaces it with a new grid,
        /// so references taken to the old table no longer follow the title block.
        /// </summary>
        public ValdeVan.EvviVan.Table.Base.Table2D Table { get; set; }
        #endregion Properties

        #region Operation
        public FTTitleBlock()
        {
            Clear();
        }

        /// <summary>
        /// Sets the defaults the constructor relies on: right and bottom alignment, and a 5 by 5
        /// table whose rows are 20 high and columns 100 wide. The alignment fields are written
        /// directly rather than through SetField.
        /// </summary>
        internal void Clear()
        {
            m_HAlign = HorizontalAlignment.right;
            m_VAlign = VerticalAlignment.bottom;

            Table = new ValdeVan.EvviVan.Table.Base.Table2D(5, 5);
            foreach (var r in Table.Rows) r.Height = 20;
            foreach (var c in Table.Columns) c.Width = 100;
        }
        #endregion Operation

        #region Save/Load
        public XmlElement Save(XmlDocument doc)
        {
            try
            {
                // Table2D builds the element itself under the title-block name. The alignment
                // attributes are added only when it returns an element, and any exception makes
                // Save return null.
                XmlElement titleBlock = Table.ToXmlElement(doc, AttributesStr.ElementName);
                if (titleBlock != null)
                {
                    titleBlock.AddAttribute(AttributesStr.HorizontalAlignment, HAlign);
                    titleBlock.AddAttribute(AttributesStr.VerticalAlignment, VAlign);
                }
                return titleBlock;
            }
            catch (Exception) { }
            return null;
        }

        public bool Load(XmlNode drawingFrameDataNode)
        {
            try
            {
                // Looks for a direct child named title-block. If there is none, the current values
                // stay and Load still returns true.
                XmlNode titleBlock = drawingFrameDataNode.SelectSingleNode(AttributesStr.ElementName);
                if (titleBlock != null)
                {
                    // A missing or unreadable attribute falls back to right and bottom, the same
                    // defaults Clear sets.
                    m_HAlign = (HorizontalAlignment)titleBlock.GetAttributeAsEnum(AttributesStr.HorizontalAlignment, HorizontalAlignment.right);
                    m_VAlign = (VerticalAlignment)titleBlock.GetAttributeAsEnum(AttributesStr.VerticalAlignment, VerticalAlignment.bottom);

                    // The result of loading the table becomes the result of Load. With a null
                    // Table, only the alignments are read.
                    if (Table != null) return Table.Load(titleBlock);
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }
        #endregion Save/Load

        #region Helper
        /// <summary>
        /// Checks run in order: a null argument is unequal, the same reference is equal, then the
        /// two alignments, then the table contents through Table2D.IsEqualTo. An exception, for
        /// example from a null Table, yields false.
        /// </summary>
        public bool IsEqualTo(FTTitleBlock other)
        {
            try
            {
                if (ReferenceEquals(other, null)) return false;
                if (ReferenceEquals(other, this)) return true;
                if (HAlign != other.HAlign) return false;
                if (VAlign != other.VAlign) return false;
                if (!Table.IsEqualTo(other.Table)) return false;
                return true;
            }
            catch (Exception) { }
            return false;
        }

        // this function appends title block to an existing .circ file, which is specified by circDoc document
        internal void AppendToCircFile(XmlDocument circDoc, XmlElement circElm, XmlElement backgroundDrawingElm, PointD TopLeft, bool preview)
        {
            // TopLeft is split into X and Y for Table2D, and preview and the constant true are
            // passed through. Any exception is caught and the method simply returns.
            try { Table.AppendToCircFile(circDoc, circElm, backgroundDrawingElm, TopLeft.X, TopLeft.Y, preview, true); }
            catch (Exception) { }
        }
        #endregion Helper
    }
    #endregion Class FTTitleBlock
}
