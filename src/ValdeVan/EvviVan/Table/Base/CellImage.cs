using System;

namespace ValdeVan.EvviVan.Table.Base
{
  /// <summary>
  /// Represents an image in a cell.
  /// The file content can be either local or binary.
  /// </summary>
  public class CellImage
  {
    /// <summary>
    /// Specifies if the image (i.e. its content) is contained
    /// in a local file or within the table container.
    /// </summary>
    public bool IsBinaryRef { get; set; }

    #region File name
    private string _fileName;

    /// <summary>
    /// Gets or sets the location of the local file.
    /// Always empty if IsBinaryRef is true.
    /// </summary>
    public string FileName
    {
      // Null is never returned; an unset or null name reads as an empty string.
      get { return _fileName ?? (_fileName = ""); }
      set { _fileName = value ?? ""; }
    }
    #endregion

    #region Name of binary ref
    private string _binRefName;

    /// <summary>
    /// Gets or sets the file name of the binary data resource.
    /// Always empty if IsBinaryRef is false.
    /// </summary>
    public string BinaryRefName
    {
      get { return _binRefName ?? (_binRefName = ""); }
      set { _binRefName = value ?? ""; }
    }
    #endregion

    /// <summary>
    /// Determines if the image is adjusted vertically or horizontally and if the image would get zoomed.
    /// </summary>
    public ImageSizeMode SizeMode { get; set; }

    #region Constructors

    public CellImage()
    {
    }

    /// <summary>
    /// Creates a copy of the cell image
    /// </summary>
    /// <param name="refImg"></param>
    protected CellImage(CellImage refImg)
    {
      try
      {
        IsBinaryRef = refImg.IsBinaryRef;
        // The backing fields are copied instead of the properties, so unset names stay null in the
        // copy instead of becoming "".
        if (refImg._fileName != null)
          _fileName = refImg._fileName;
        if (refImg._binRefName != null)
          _binRefName = refImg._binRefName;
        SizeMode = refImg.SizeMode;
      }
      catch (Exception)
      {
      }
    }
    #endregion

    public CellImage CreateCopy()
    {
      return new CellImage(this);
    }

    #region Functions

    public bool IsEqualTo(CellImage other)
    {
      try
      {
        if (ReferenceEquals(other, null))
          return false;
        if (ReferenceEquals(other, this))
          return true;

        if (IsBinaryRef != other.IsBinaryRef)
          return false;
        // The names are compared through the properties, so a null name and an empty one compare
        // as equal. The comparison is ordinal and case-sensitive.
        if (!string.Equals(FileName, other.FileName, StringComparison.Ordinal))
          return false;
        if (!string.Equals(BinaryRefName, other.BinaryRefName, StringComparison.Ordinal))
          return false;
        if (SizeMode != other.SizeMode)
          return false;

        return true;
      }
      catch (Exception)
      {
      }

      return false;
    }
    #endregion
  }
}
