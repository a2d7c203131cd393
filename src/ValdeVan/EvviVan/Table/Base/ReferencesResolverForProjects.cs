/*
 * Turns attribute links into display text for the current circuit and project. A reference table
 * is collected on first use, the link's stored reference is picked, and its text id is translated
 * through a language column loaded in the constructor, falling back to the raw id. Failures inside
 * the lookups are swallowed and surface as null.
 */
namespace ValdeVan.EvviVan.Table.Base {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using GalriVia;

  /// <summary>
  /// Resolves references for projects, which are otherwise missing the context information.
  /// </summary>
  public class ReferencesResolverForProjects : ITextResolver {
    private FTObject._c127_ m_ReferenceHashtable;
    private FTProject._c1cd_ m_ReferenceTree;
    private Dictionary<long, FTCircuit> m_ComponentCircuits;

    /// <summary>
    /// Can be true while m_TranslationTable is null, when only translation file information was
    /// found, so ResolveTextId also checks the table itself.
    /// </summary>
    private bool m_HasLoadedTranslationTable = false;
    private SharedResources.LanguageColumn m_TranslationTable;

    private FTProject m_CurrentProject;
    private FTCircuit m_CurrentCircuit;

    public bool HasLoadedTranslationTable {
      get {
        return m_HasLoadedTranslationTable;
      }
    }

    public ReferencesResolverForProjects(FTProject currentProject, FTCircuit currentCircuit) {
      m_CurrentProject = currentProject;
      m_CurrentCircuit = currentCircuit;
      CheckTranslationTableAvailability();
    }

    /// <summary>
    /// While m_ReferenceHashtable is null, each call tries CollectReferences again and returns null
    /// if it fails.
    /// </summary>
    public string ResolveAttributeLink(string attributeLink, long ownerCircuitId) {
      if (m_ReferenceHashtable == null && !CollectReferences()) {
        return null;
      }

      try {
        var references = m_ReferenceHashtable[attributeLink] as List<FTObject.ObjectReference>;

        if (references != null && references.Count > 0) {
          FTObject.ObjectReference storedReference = null;

          // A single stored reference is used whatever its owner; with several, the first whose
          // _f4fb_ equals ownerCircuitId wins, e.g. owners 4, 7, 7 with ownerCircuitId 7 pick the
          // second, and no match gives null.
          if (references.Count == 1) {
            storedReference = references[0];
          } else {
            foreach (var storedReferenceEntry in references) {
              if (storedReferenceEntry._f4fb_ == ownerCircuitId) {
                storedReference = storedReferenceEntry;
                break;
              }
            }
          }

          if (storedReference != null) {
            var textId = storedReference.text;
            var resolvedText = ResolveTextId(textId);

            // Untranslated ids come back as they are, so a missing translation shows the text id
            // rather than nothing.
            if (!String.IsNullOrEmpty(resolvedText)) {
              return resolvedText;
            }

            return textId;
          }
        }
      } catch (Exception) {}

      return null;
    }

    /// <summary>
    /// Returns a translation only when the flag is set, the id is non-null and the table holds that
    /// exact key; every other case gives null.
    /// </summary>
    public string ResolveTextId(string textId) {
      if (!m_HasLoadedTranslationTable) {
        return null;
      }

      if (textId == null) {
        return null;
      }

      try {
        if (m_TranslationTable != null && m_TranslationTable.Translations != null) {
          if (m_TranslationTable.Translations.ContainsKey(textId)) {
            return m_TranslationTable.Translations[textId];
          }
        }
      } catch (Exception) {}

      return null;
    }

    public void ReLoadTranslationTable() {
      try {
        // The table is cleared first, so if the search throws, ResolveTextId returns null
        // afterwards. A loaded table sets the flag; otherwise it keeps its value.
        m_TranslationTable = null;
        m_TranslationTable = SharedResources.GetLanguageColumn(m_CurrentCircuit, m_CurrentProject);
        if (m_TranslationTable != null) m_HasLoadedTranslationTable = true;
      } catch (Exception) {}
    }

    /// <summary>
    /// Fills the reference tree, the hashtable and the component circuits through out parameters;
    /// the line links are discarded. On an exception the three fields are reset to null, so a later
    /// ResolveAttributeLink retries.
    /// </summary>
    public bool CollectReferences() {
      Hashtable lineLinks;

      try {
        if (!FTCircuit._f240c_(m_CurrentCircuit, m_CurrentProject, out m_ReferenceTree, out m_ReferenceHashtable, out lineLinks, out m_ComponentCircuits)) {
          return false;
        }
      } catch (Exception) {
        m_ReferenceTree = null;
        m_ReferenceHashtable = null;
        m_ComponentCircuits = null;
        return false;
      }

      return true;
    }

    /// <summary>
    /// The flag is cleared first, so an exception leaves it false. When only file information is
    /// found the flag becomes true but no table is stored, and ResolveTextId then returns null.
    /// </summary>
    private void CheckTranslationTableAvailability() {
      try {
        m_HasLoadedTranslationTable = false;

        // Attempt to load the translation table
        SharedResources.LanguageColumn translationTable = SharedResources.GetLanguageColumn(m_CurrentCircuit, m_CurrentProject);

        if (translationTable != null) {
          // A valid translation table was loaded
          m_HasLoadedTranslationTable = true;
          m_TranslationTable = translationTable;
        } else {
          // No translation file was loaded, but check file presence and if we need to show a warning
          SharedResources.TranslationFileInformation tfi = SharedResources.SearchForTranslationTableFileForProjectSetWarning(m_CurrentCircuit, m_CurrentProject);

          if (tfi != null) {
            m_HasLoadedTranslationTable = true;
          }
        }
      } catch (Exception) {}
    }
  }
}
