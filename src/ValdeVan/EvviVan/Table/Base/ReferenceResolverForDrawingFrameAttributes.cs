namespace ValdeVan.EvviVan.Table.Base {
  using System;

  /// <summary>
  /// Resolves Drawing frame attributes. They are not referenceable from outside but need a
  /// special context to be resolved. This resolver provides that context.
  /// </summary>
  public class ReferenceResolverForDrawingFrameAttributes : ITextResolver {
    private DrawingFrameAttributeCollection m_DrawingFrameAttributes;

    public ReferenceResolverForDrawingFrameAttributes(DrawingFrameAttributeCollection drawingFrameAttributes) {
      m_DrawingFrameAttributes = drawingFrameAttributes;
    }

    /// <summary>
    /// Returns null for a null or empty link, when no collection was given, or when the lookup
    /// throws. ownerCircuitId is not used here.
    /// </summary>
    public string ResolveAttributeLink(string attributeLink, long ownerCircuitId) {
      try {
        if (String.IsNullOrEmpty(attributeLink)) {
          return null;
        }

        if (m_DrawingFrameAttributes != null) {
          return m_DrawingFrameAttributes.GetAttributeValue(attributeLink);
        }
      } catch (Exception) {
        // ignored
      }

      return null;
    }

    /// <summary>
    /// Text ids are never translated in this context.
    /// </summary>
    public string ResolveTextId(string textId) {
      return null;
    }
  }
}
