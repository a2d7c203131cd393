/*
 * One piece of a split column definition: its text and whether it refers to a property.
 */
namespace ValdeVan.EvviVan.FlexList.Base
{
  public class CStringPart
  {
    public CStringPart(string text, bool isProperty)
    {
      Text = text;
      IsProperty = isProperty;
    }

    public string Text { get; set; }
    public bool IsProperty { get; set; }
  }
}
