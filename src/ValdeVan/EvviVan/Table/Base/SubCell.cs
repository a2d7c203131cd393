namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Xml;
  using ValdeVan.Common.Extensions;

  /// <summary>
  /// A cell container that has its own content. Can be placed within rows as a child of MergedCell. Unlike TextCell, it
  /// does not have a Type string Property and TextContent Property.
  /// <param name="Parent">The parent or owner cell that contains this container. It will be null if the object is the
  /// actual Parent Cell Container itself.</param>
  /// </summary>
  public class SubCell : CellBase {

    /// <summary>
    /// A null parent leaves Parent and CellStyle unset. CellReader creates such parentless cells as
    /// its default.
    /// </summary>
    public SubCell(CellBase parentCell) {
      if (parentCell != null) {
        Parent = parentCell;
        CellStyle = parentCell.CellStyle;
      }
    }

    protected SubCell(SubCell cell): base(cell) {
      // The copy shares the same Parent instance.
      Parent = cell.Parent;
    }

    public CellBase Parent {
      get;
      private set;
    }

    public override void Accept(ITableVisitor visitor) {
      visitor.Visit(this);
    }

    public override CellBase CreateCopy() {
      return new SubCell(this);
    }

    public override object CopyContent() {
      // Returns the same Content reference without duplicating it.
      return Content;
    }

    public override bool IsEqualTo(CellBase other, bool checkPosition = true) {
      try {
        // Only SubCell instances can be equal, so a TextCell never matches.
        var cell = other as SubCell;

        if (ReferenceEquals(cell, null)) {
          return false;
        }

        if (ReferenceEquals(cell, this)) {
          return true;
        }

        return base.IsEqualTo(cell, checkPosition);
      } catch (Exception) {
        return false;
      }
    }

    /// <summary>
    /// Reports success while writing nothing, so a sub cell saves only base-class data.
    /// </summary>
    protected override bool AppendContent(XmlNode cellElement, bool preview, bool exportInternalLinkReferences) {
      // do nothing
      return true;
    }

    protected override void LoadContent(XmlNode cellElement) {
      // do nothing
    }
  }
}
