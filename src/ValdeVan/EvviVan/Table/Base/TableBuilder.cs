/*
 * Supplies shared, ready-made builders for table elements, each exposed as a static readonly
 * field. Every builder keeps its settings in readonly fields, and each Set method returns a new
 * builder that carries over the other settings, so chaining from a shared instance never changes
 * that instance. CreateObject passes the collected settings to the element's constructor. The
 * column and row collection builders create their default table through the table and text cell
 * builders, which ties them to the order in which the static fields are initialized.
 */
using System;
using System.Drawing;

using GalriVia;

namespace ValdeVan.EvviVan.Table.Base
{
    /// <summary>
    /// Helper class for creating instances of various table elements.
    /// </summary>
    /// <example>
    /// Use like this:
    /// CellBorder border = TableBuilder.cellBorder.SetColor(Color.Green).CreateObject();
    /// 
    /// <c>// Table building example</c>
    /// 
    /// Table2D table =
    ///    TableBuilder.table
    ///    .SetSize(5, 5)
    ///    .SetRowProperties(new RowProperties(null))
    ///    .CreateObject();
    /// 
    /// </example>
    public class TableBuilder
    {
        /// <summary>
        /// Static fields are initialized in declaration order. table and textCell must stay above
        /// columnCollection and rowCollection, because the default constructors of those two call
        /// table.CreateObjectWithCells, which reads textCell; moved below them, those fields would
        /// still be null at that point.
        /// </summary>
        public static readonly Table2DBuilder table = new Table2DBuilder();
        public static readonly SubCellBuilder subCell = new SubCellBuilder();
        public static readonly TextCellBuilder textCell = new TextCellBuilder();
        public static readonly ColumnCollectionBuilder columnCollection = new ColumnCollectionBuilder();
        public static readonly RowCollectionBuilder rowCollection = new RowCollectionBuilder();
        public static readonly CellStyleBuilder cellStyle = new CellStyleBuilder();
        public static readonly CellBorderBuilder cellBorder = new CellBorderBuilder();
        public static readonly CellBorderCollectionBuilder borderCollection = new CellBorderCollectionBuilder();
        public static readonly ImageManagerBuilder imageManager = new ImageManagerBuilder();
        public static readonly CellSpacingBuilder cellSpacing = new CellSpacingBuilder();
        public static readonly CellImageBuilder cellImage = new CellImageBuilder();
        public static readonly TableBitmapRendererBuilder tableRenderer = new TableBitmapRendererBuilder();
        public static readonly UpdatedAttributeLinkInfoCollectionBuilder updatedAttributeLinkInfoCollection = new UpdatedAttributeLinkInfoCollectionBuilder();

        public static readonly ReferencesResolverForProjectsBuilder referencesResolverForProjects = new ReferencesResolverForProjectsBuilder();
        public static readonly ReferenceResolverForDrawingFrameAttributesBuilder referencesResolverForDrawingFrameAttributes = new ReferenceResolverForDrawingFrameAttributesBuilder();

        /// <summary>
        /// Builds Table2D instances from a row count, a column count and the row and column
        /// property objects. A configured builder can be stored and reused, since no call changes
        /// it.
        /// </summary>
        public class Table2DBuilder
        {
            private readonly int rows;
            private readonly int columns;
            private readonly ColumnProperties columnProperties;
            private readonly RowProperties rowProperties;

            /// <summary>
            /// The default is a 1x1 table with fresh ColumnProperties and a RowProperties created
            /// with null.
            /// </summary>
            public Table2DBuilder()
                : this(1, 1, new ColumnProperties(), new RowProperties(null))
            {
            }

            public Table2DBuilder(int rows, int columns, ColumnProperties colProps, RowProperties rowProps)
            {
                this.rows = rows;
                this.columns = columns;
                this.columnProperties = colProps;
                this.rowProperties = rowProps;
            }

            /// <summary>
            /// Rows and columns are passed through unchecked, so any validation of a zero or
            /// negative size is left to the Table2D constructor.
            /// </summary>
            public Table2DBuilder SetSize(int rows, int columns)
            {
                return new Table2DBuilder(rows, columns, this.columnProperties, this.rowProperties);
            }

            public Table2DBuilder SetColumnProperties(ColumnProperties columnProperties)
            {
                return new Table2DBuilder(this.rows, this.columns, columnProperties, this.rowProperties);
            }

            public Table2DBuilder SetRowProperties(RowProperties rowProperties)
            {
                return new Table2DBuilder(this.rows, this.columns, this.columnProperties, rowProperties);
            }

            /// <summary>
            /// Creates the table with only the size and properties; this builder sets no cells.
            /// </summary>
            public Table2D CreateObject()
            {
                return new Table2D(rows, columns, columnProperties, rowProperties);
            }

            /// <summary>
            /// Fills every cell with a new TextCell whose content is "row/column". For example,
            /// SetSize(2, 3) produces cells "0/0", "0/1", "0/2", "1/0", "1/1" and "1/2". The cells
            /// come from the shared textCell builder with its default settings.
            /// </summary>
            public Table2D CreateObjectWithCells()
            {
                Table2D table = new Table2D(rows, columns, columnProperties, rowProperties);

                for (int r = 0; r < rows; ++r)
                {
                    for (int c = 0; c < columns; ++c)
                    {
                        table.SetCell(r, c,
                            TableBuilder.textCell
                            .SetContent(r + "/" + c)
                            .CreateObject());
                    }
                }

                return table;
            }
        }

        /// <summary>
        /// Holds only the parent cell, which defaults to null.
        /// </summary>
        public class SubCellBuilder
        {
            private readonly CellBase parentCell;

            public SubCellBuilder()
                : this(null)
            {
            }

            public SubCellBuilder(CellBase parentCell)
            {
                this.parentCell = parentCell;
            }

            /// <summary>
            /// Sets the only setting, so the result does not depend on the current builder.
            /// </summary>
            public SubCellBuilder SetParentCell(CellBase parentCell)
            {
                return new SubCellBuilder(parentCell);
            }

            public SubCell CreateObject()
            {
                return new SubCell(parentCell);
            }
        }

        /// <summary>
        /// Holds content, font style and font size, with defaults of null, FontStyle.Regular and
        /// 10.
        /// </summary>
        public class TextCellBuilder
        {
            private readonly Object content;
            private readonly FontStyle fontStyle;
            private readonly double fontSize;

            public TextCellBuilder()
                : this(null, FontStyle.Regular, 10)
            {
            }

            public TextCellBuilder(Object content, FontStyle fontStyle, double fontSize)
            {
                this.content = content;
                this.fontStyle = fontStyle;
                this.fontSize = fontSize;
            }

            public TextCellBuilder SetContent(Object content)
            {
                return new TextCellBuilder(content, this.fontStyle, this.fontSize);
            }

            public TextCellBuilder SetFontStyle(FontStyle fontStyle)
            {
                return new TextCellBuilder(this.content, fontStyle, this.fontSize);
            }

            public TextCellBuilder SetFontSize(double fontSize)
            {
                return new TextCellBuilder(this.content, this.fontStyle, fontSize);
            }

            /// <summary>
            /// The new TextCell is created with its Content set from this builder.
            /// </summary>
            public TextCell CreateObject()
            {
                return new TextCell
                {
                    Content = this.content
                };
            }
        }

        /// <summary>
        /// Without arguments, this builder creates its own 1x1 table with a "0/0" cell when it is
        /// constructed. For the shared static instance, that happens once, during type
        /// initialization.
        /// </summary>
        public class ColumnCollectionBuilder
        {
            private readonly Table2D table;
            private readonly ColumnProperties columnProperties;

            public ColumnCollectionBuilder()
                : this(TableBuilder.table.CreateObjectWithCells(), new ColumnProperties())
            {
            }

            public ColumnCollectionBuilder(Table2D table, ColumnProperties colProps)
            {
                this.table = table;
                this.columnProperties = colProps;
            }

            /// <summary>
            /// SetColumnProperties keeps the same table reference. So every collection built from
            /// the shared instance without SetTable works on that one table object.
            /// </summary>
            public ColumnCollectionBuilder SetTable(Table2D table)
            {
                return new ColumnCollectionBuilder(table, this.columnProperties);
            }

            public ColumnCollectionBuilder SetColumnProperties(ColumnProperties columnProperties)
            {
                return new ColumnCollectionBuilder(this.table, columnProperties);
            }

            /// <summary>
            /// The table, the column properties and the literal 0 are passed unchanged to the
            /// ColumnCollection constructor.
            /// </summary>
            public ColumnCollection CreateObject()
            {
                return new ColumnCollection(this.table, this.columnProperties, 0);
            }
        }

        /// <summary>
        /// Mirrors ColumnCollectionBuilder for rows. Its default table is also built once per
        /// builder constructed without arguments, and it is reused across SetRowProperties and
        /// CreateObject calls.
        /// </summary>
        public class RowCollectionBuilder
        {
            private readonly Table2D table;
            private readonly RowProperties rowProperties;

            public RowCollectionBuilder()
                : this(TableBuilder.table.CreateObjectWithCells(), new RowProperties(null))
            {
            }

            public RowCollectionBuilder(Table2D table, RowProperties rowProperties)
            {
                this.table = table;
                this.rowProperties = rowProperties;
            }

            public RowCollectionBuilder SetTable(Table2D table)
            {
                return new RowCollectionBuilder(table, this.rowProperties);
            }

            public RowCollectionBuilder SetRowProperties(RowProperties rowProperties)
            {
                return new RowCollectionBuilder(this.table, rowProperties);
            }

            /// <summary>
            /// The table, the row properties and the literal 0 are passed unchanged to the
            /// RowCollection constructor.
            /// </summary>
            public RowCollection CreateObject()
            {
                return new RowCollection(this.table, this.rowProperties, 0);
            }
        }

        /// <summary>
        /// Holds only a style name, which defaults to null and is handed to the CellStyle
        /// constructor.
        /// </summary>
        public class CellStyleBuilder
        {
            private readonly string name;

            public CellStyleBuilder()
                : this(null)
            {
            }

            public CellStyleBuilder(string name)
            {
                this.name = name;
            }

            public CellStyleBuilder SetName(string name)
            {
                return new CellStyleBuilder(name);
            }

            public CellStyle CreateObject()
            {
                return new CellStyle(name);
            }
        }

        /// <summary>
        /// Defaults to a transparent border of thickness 0. For example,
        /// cellBorder.SetColor(Color.Green).CreateObject() gives a green border of thickness 0,
        /// because SetColor keeps the thickness already set.
        /// </summary>
        public class CellBorderBuilder
        {
            private readonly Color color;
            private readonly float thickness;

            public CellBorderBuilder()
                : this(Color.Transparent, 0.0f)
            {
            }

            public CellBorderBuilder(Color color, float thickness)
            {
                this.color = color;
                this.thickness = thickness;
            }

            public CellBorderBuilder SetColor(Color color)
            {
                return new CellBorderBuilder(color, this.thickness);
            }

            public CellBorderBuilder SetThickness(float thickness)
            {
                return new CellBorderBuilder(this.color, thickness);
            }

            public CellBorder CreateObject()
            {
                return new CellBorder(color, thickness);
            }
        }

        /// <summary>
        /// Helper class for creating instances of the CellBorderCollection class.
        /// </summary>
        public class CellBorderCollectionBuilder
        {
            /// <summary>
            /// This builder has no settings; each CreateObject call returns a new default
            /// CellBorderCollection.
            /// </summary>
            public CellBorderCollectionBuilder()
            {
            }

            public CellBorderCollection CreateObject()
            {
                return new CellBorderCollection();
            }
        }

        /// <summary>
        /// This builder has no settings; each call returns a new ImageManager.
        /// </summary>
        public class ImageManagerBuilder
        {
            public ImageManagerBuilder()
            {
            }

            public ImageManager CreateObject()
            {
                return new ImageManager();
            }
        }

        /// <summary>
        /// This builder has no settings; each call returns a new default CellSpacing.
        /// </summary>
        public class CellSpacingBuilder
        {
            public CellSpacingBuilder()
            {
            }

            public CellSpacing CreateObject()
            {
                return new CellSpacing();
            }
        }

        /// <summary>
        /// Offers an empty CellImage or one filled with fixed sample values.
        /// </summary>
        public class CellImageBuilder
        {
            public CellImageBuilder()
            {
            }

            public CellImage CreateObject()
            {
                return new CellImage();
            }

            /// <summary>
            /// Sets a fixed file name and binary reference name, marks the image as a binary
            /// reference and uses ImageSizeMode.Stretch. Every call produces the same values.
            /// </summary>
            public CellImage CreateObjectWithContentImage()
            {
                return new CellImage
                {
                    FileName = @"D:\Temp\Test.bmp",
                    BinaryRefName = "bin1",
                    IsBinaryRef = true,
                    SizeMode = ImageSizeMode.Stretch
                };
            }
        }

        /// <summary>
        /// This builder has no settings; each call returns a new TableBitmapRenderer.
        /// </summary>
        public class TableBitmapRendererBuilder
        {
            public TableBitmapRendererBuilder()
            {
            }

            public TableBitmapRenderer CreateObject()
            {
                return new TableBitmapRenderer();
            }
        }

        /// <summary>
        /// This builder has no settings; each call returns an empty collection.
        /// </summary>
        public class UpdatedAttributeLinkInfoCollectionBuilder
        {
            public UpdatedAttributeLinkInfoCollection CreateObject()
            {
                return new UpdatedAttributeLinkInfoCollection();
            }
        }

        /// <summary>
        /// Holds a project and a circuit, both null unless they are set. Each setter keeps the
        /// other value.
        /// </summary>
        public class ReferencesResolverForProjectsBuilder
        {
            private readonly FTProject m_Project;
            private readonly FTCircuit m_Circuit;

            public ReferencesResolverForProjectsBuilder()
                : this(null, null)
            {
            }

            public ReferencesResolverForProjectsBuilder(FTProject project, FTCircuit circuit)
            {
                m_Project = project;
                m_Circuit = circuit;
            }

            public ReferencesResolverForProjectsBuilder SetProject(FTProject project)
            {
                return new ReferencesResolverForProjectsBuilder(project, m_Circuit);
            }

            public ReferencesResolverForProjectsBuilder SetCircuit(FTCircuit circuit)
            {
                return new ReferencesResolverForProjectsBuilder(m_Project, circuit);
            }

            public ReferencesResolverForProjects CreateObject()
            {
                return new ReferencesResolverForProjects(m_Project, m_Circuit);
            }
        }

        /// <summary>
        /// Holds only the drawing frame attribute collection, which defaults to null and is passed
        /// to the resolver as is.
        /// </summary>
        public class ReferenceResolverForDrawingFrameAttributesBuilder
        {
            private readonly DrawingFrameAttributeCollection m_DrawingFrameAttributes;

            public ReferenceResolverForDrawingFrameAttributesBuilder()
                : this(null)
            {
            }

            public ReferenceResolverForDrawingFrameAttributesBuilder(DrawingFrameAttributeCollection drawingFrameAttributes)
            {
                m_DrawingFrameAttributes = drawingFrameAttributes;
            }

            public ReferenceResolverForDrawingFrameAttributesBuilder SetDrawingFrameAttributes(DrawingFrameAttributeCollection drawingFrameAttributes)
            {
                return new ReferenceResolverForDrawingFrameAttributesBuilder(drawingFrameAttributes);
            }

            public ReferenceResolverForDrawingFrameAttributes CreateObject()
            {
                return new ReferenceResolverForDrawingFrameAttributes(m_DrawingFrameAttributes);
            }
        }
    }
}
