/*
 * Holds one list definition (identity strings, display flags, a collection of object selections
 * and a view) and moves it to and from XML. Save(string) wraps the element from ToXmlElement in a
 * root element carrying creator and version attributes and a list-definitions section, then adds
 * an empty properties section. The Load overloads narrow a file or stream down to the first
 * list-definition element and fill the instance from it. Changes to the selection collection and
 * to SideBySide are reported through ObjectSelectionChanged. Most public methods catch every
 * exception and report failure as false instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.FlexList.Base
{
	public class FlexListDefinition
	{
		/// <summary>
		/// Filled from the out value of the stream load in Load(Stream) and reused by Save(string)
		/// as its indent flag; it stays false until a load has run.
		/// </summary>
		private bool m_WriteIndentedXml;
		private bool m_SideBySide;
		private string m_Ident;
		private string m_Name;
		private string m_Category;
		private bool m_GroupResult;
		private bool m_SortResult;

		public string Ident
		{
			// Null is replaced by "" on first read, so the getter never returns null; because
			// ToXmlElement skips empty values, null and "" save identically.
			get { return m_Ident ?? (m_Ident = ""); }
			set { m_Ident = value; }
		}

		public string Name
		{
			get { return m_Name ?? (m_Name = ""); }
			set { m_Name = value; }
		}

		public string Category
		{
			get { return m_Category ?? (m_Category = ""); }
			set { m_Category = value; }
		}

		public bool SideBySide
		{
			get { return m_SideBySide; }
			set
			{
				m_SideBySide = value;
				// Raised on every assignment, even when the value does not change.
				OnObjectSelectionChanged();
			}
		}

		public bool IncompleteSubSelections { get; set; }
		public FlexListObjectSelectionCollection ObjectSelection { get; protected set; }
		public FlexListView View { get; set; }

		public bool GroupResult
		{
			get { return m_GroupResult; }
			set
			{
				// Checked only at assignment time: if selections gain sub-selections later, a
				// stored true is not reset.
				if (value && IsGroupable) m_GroupResult = true;
				else m_GroupResult = false;
			}
		}

		public bool IsGroupable
		{
			get
			{
				// Example: SideBySide false with two selections, one of them holding 3
				// sub-selections, gives false; with SideBySide true the selections are not
				// inspected at all. Any exception also yields false.
				try
				{
					if (SideBySide) return true;
					bool containsSubSelections = false;
					foreach (FlexListObjectSelection objectSelection in ObjectSelection)
					{
						if (objectSelection.SubSelections.Count <= 0) continue;
						containsSubSelections = true;
						break;
					}
					if (!containsSubSelections) return true;
				}
				catch (Exception)
				{
				}
				return false;
			}
		}

		public bool SortResult
		{
			get { return m_SortResult; }
			set { m_SortResult = value; }
		}

		public event EventHandler ObjectSelectionChanged;

		public FlexListDefinition() : this(new FlexListView()) {}
		/// <summary>
		/// The subscription makes changes to the selection collection raise ObjectSelectionChanged.
		/// </summary>
		private FlexListDefinition(FlexListView view)
		{
			View = view;
			ObjectSelection = new FlexListObjectSelectionCollection();
			ObjectSelection.CollectionChanged += OnCollectionChanged;
		}

		#region Copy constructor

		/// <summary>
		/// Fields are assigned directly, so the SideBySide event does not fire and GroupResult is
		/// copied without the IsGroupable check. The view and each selection are copied through
		/// their CreateCopy methods.
		/// </summary>
		protected FlexListDefinition(FlexListDefinition listDefinition) : this(listDefinition.View.CreateCopy())
		{
			try
			{
				m_Ident = listDefinition.Ident;
				m_Name = listDefinition.Name;
				m_Category = listDefinition.Category;
				m_SideBySide = listDefinition.SideBySide;
				m_GroupResult = listDefinition.GroupResult;
				m_SortResult = listDefinition.SortResult;
				for (int index = 0; index < listDefinition.ObjectSelection.Count; index++)
				{
					ObjectSelection.Add(listDefinition.ObjectSelection[index].CreateCopy());
				}
			}
			catch (Exception)
			{
			}
		}

		public FlexListDefinition CreateCopy()
		{
			return new FlexListDefinition(this);
		}

		#endregion

		protected virtual void OnObjectSelectionChanged()
		{
			if (ObjectSelectionChanged != null) ObjectSelectionChanged(this, EventArgs.Empty);
		}

		private void OnCollectionChanged(object sender, EventArgs e)
		{
			OnObjectSelectionChanged();
		}

		#region Save

		/// <summary>
		/// Uses the indent flag captured by the last Load(Stream) call, or false if nothing was
		/// loaded.
		/// </summary>
		public bool Save(string fileName)
		{
			return Save(fileName, m_WriteIndentedXml);
		}

		/// <summary>
		/// Builds declaration, root, a list-definitions section containing the definition, then a
		/// properties section that is written with no children.
		/// </summary>
		public bool Save(string fileName, bool writeIndentedXml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
				doc.AppendChild(xmldecl);
				XmlElement rootNode = CreateRootElement(doc);

				doc.AppendChild(rootNode);
				XmlNode sectionNode = CreateSectionElement(doc);
				rootNode.AppendChild(sectionNode);
				XmlElement definition = ToXmlElement(doc);
				sectionNode.AppendChild(definition);

				XmlNode sectionNode2 = CreatePropertiesSectionElement(doc);
				rootNode.AppendChild(sectionNode2);

				return doc.Save(fileName, writeIndentedXml);
			}
			catch (Exception)
			{
			}
			return false;
		}

		private static XmlElement CreateRootElement(XmlDocument doc)
		{
			XmlElement rootNode = doc.CreateElement(Tags._attrNameRoot);
			rootNode.AddAttribute(Tags._attrNameCreator, Tags._attrValueCreator);
			rootNode.AddAttribute(Tags._attrNameVersion, Tags._attrValueVersion);
			return rootNode;
		}

		private static XmlElement CreateSectionElement(XmlDocument doc)
		{
			XmlElement sectionNode = doc.CreateElement(Tags._attrNameSection);
			sectionNode.AddAttribute(Tags._attrNameType, Tags._attrValueSection);
			return sectionNode;
		}

		private static XmlElement CreatePropertiesSectionElement(XmlDocument doc)
		{
			XmlElement sectionNode = doc.CreateElement(Tags._attrNameSection);
			sectionNode.AddAttribute(Tags._attrNameType, Tags._attrValueProperties);
			return sectionNode;
		}

		/// <summary>
		/// Only the bare definition element is written, without declaration, root or sections;
		/// Load(Stream) can still read it because its search is not tied to the root. Null settings
		/// mean XmlWriter defaults, under which disposing the writer leaves the stream open.
		/// </summary>
		public bool WriteTo(Stream stream, XmlWriterSettings settings = null)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlElement xmlNode = ToXmlElement(doc);
				using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
				{
					xmlNode.WriteTo(xmlWriter);
				}
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// The writer is neither flushed nor disposed here; the caller owns it.
		/// </summary>
		public bool WriteTo(XmlWriter writer)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlElement xmlNode = ToXmlElement(doc);
				xmlNode.WriteTo(writer);
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
		
		/// <summary>
		/// An exception part way through is swallowed and the partly filled element is still
		/// returned, never null.
		/// </summary>
		public XmlElement ToXmlElement(XmlDocument doc)
		{
			XmlElement definitionNode = doc.CreateElement(Tags._attrValueDefinition);
			try
			{
				// Empty strings and false flags are left out, so Load restores them from its
				// defaults ("" and false).
				if (!string.IsNullOrEmpty(Ident)) definitionNode.AddAttribute(Tags._attrNameIdent, Ident);
				if (!string.IsNullOrEmpty(Name)) definitionNode.AddAttribute(Tags._attrNameName, Name);
				if (!string.IsNullOrEmpty(Category)) definitionNode.AddAttribute(Tags._attrNameCategory, Category);
				if (SideBySide) definitionNode.AddAttribute(Tags._attrNameSideBySide, SideBySide);
				if (GroupResult) definitionNode.AddAttribute(Tags._attrNameGroupResult, GroupResult);
				if (SortResult) definitionNode.AddAttribute(Tags._attrNameSortResult, SortResult);
				if (IncompleteSubSelections) definitionNode.AddAttribute(Tags._attrNameIncompleteSubSelections, IncompleteSubSelections);
				if (ObjectSelection != null && ObjectSelection.Count > 0)
				{
					foreach (FlexListObjectSelection objSelection in ObjectSelection)
					{
						XmlNode objSelectionNode = objSelection.Save(doc);
						definitionNode.AppendChild(objSelectionNode);
					}
				}
				if (View != null)
				{
					// The view is written as a child element named "view", the same name Load
					// later looks for.
					XmlElement viewNode = View.ToXmlElement(doc, Tags._attrNameView);
					if (viewNode != null) definitionNode.AppendChild(viewNode);
				}
			}
			catch (Exception)
			{
			}
			return definitionNode;
		}
		#endregion

		#region Load

		/// <summary>
		/// The file is opened read-only; a missing or unreadable file, or any load error, gives
		/// false.
		/// </summary>
		public bool Load(string fileName)
		{
			try
			{
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					return Load(fileStream);
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		public bool Load(Stream stream)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				if (!xmlDoc.Load(stream, out m_WriteIndentedXml)) return false;
				// The "//" path finds the first list-definition at any depth, so both the
				// sectioned file from Save and a bare element from WriteTo match.
				string xpath = "//" + Tags._attrValueDefinition;
				XmlNode definitionNode = xmlDoc.SelectSingleNode(xpath);
				if (definitionNode != null) return Load(definitionNode);
			}
			catch (Exception)
			{
			}
			return false;
		}

		public bool Load(XmlNode definitionNode)
		{
			try
			{
				if (definitionNode != null)
				{
					// Missing attributes fall back to "" and false, matching what ToXmlElement
					// omits.
					Ident = definitionNode.GetAttribute(Tags._attrNameIdent, "");
					Name = definitionNode.GetAttribute(Tags._attrNameName, "");
					Category = definitionNode.GetAttribute(Tags._attrNameCategory, "");
					// Going through the property raises ObjectSelectionChanged.
					SideBySide = definitionNode.GetAttributeAsBool(Tags._attrNameSideBySide, false);
					// GroupResult is assigned after the object selections are loaded, so the
					// IsGroupable check runs against the loaded selections.
					bool groupResult = definitionNode.GetAttributeAsBool(Tags._attrNameGroupResult, false);
					SortResult = definitionNode.GetAttributeAsBool(Tags._attrNameSortResult, false);
					IncompleteSubSelections = definitionNode.GetAttributeAsBool(Tags._attrNameIncompleteSubSelections, false);

					string xpathObjectSelection = Tags._attrNameObjectSelection;
					XmlNodeList nodes = definitionNode.SelectNodes(xpathObjectSelection);
					// Existing selections are cleared only when the node has at least one
					// object-selection child; otherwise the current selections are kept.
					if (nodes != null && nodes.Count > 0)
					{
						ObjectSelection.Clear();
						foreach (XmlNode objectSelectionNode in nodes)
						{
							FlexListObjectSelection objectSelection = new FlexListObjectSelection();
							// A selection whose Load returns false is dropped without failing the
							// whole load.
							if (objectSelection.Load(objectSelectionNode)) ObjectSelection.Add(objectSelection);
						}
					}

					GroupResult = groupResult;

					string xpathView = Tags._attrNameView;
					XmlNode viewNode = definitionNode.SelectSingleNode(xpathView);
					// The view is loaded into the existing View instance; without a view child the
					// current view stays as it was.
					if (viewNode != null) View.Load(viewNode);

					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}
		#endregion

		#region Read File Contents

		/// <summary>
		/// Null, empty or nonexistent paths return false before any file is opened.
		/// </summary>
		public static bool IsValidListDefinition(string fileName)
		{
			try
			{
				if (string.IsNullOrEmpty(fileName)) return false;
				if (!File.Exists(fileName)) return false;
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					return IsValidListDefinition(fileStream);
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Counts as valid when a list-definition element has at least one object-selection child
		/// and a view child; attribute values are not checked.
		/// </summary>
		public static bool IsValidListDefinition(Stream stream)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				bool reducedFormat;
				if (!xmlDoc.Load(stream, out reducedFormat)) return false;
				string xpath = "//" + Tags._attrValueDefinition;
				XmlNode definitionNode = xmlDoc.SelectSingleNode(xpath);
				if (definitionNode != null)
				{
					string xpathObjSel = Tags._attrNameObjectSelection;
					string xpathView = Tags._attrNameView;
					if (definitionNode.SelectSingleNode(xpathObjSel) != null &&
						definitionNode.SelectSingleNode(xpathView) != null) return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Compares scalar fields first, then selections, then the view, and returns false at the
		/// first difference.
		/// </summary>
		public bool IsEqualTo(FlexListDefinition other)
		{
			try
			{
				if (ReferenceEquals(null, other)) return false;
				if (ReferenceEquals(this, other)) return true;
				if (!string.Equals(Ident, other.Ident)) return false;
				if (!string.Equals(Name, other.Name)) return false;
				if (!string.Equals(Category, other.Category)) return false;
				if (SideBySide != other.SideBySide) return false;
				if (GroupResult != other.GroupResult) return false;
				if (SortResult != other.SortResult) return false;
				if (IncompleteSubSelections != other.IncompleteSubSelections) return false;
				if (ObjectSelection == null && other.ObjectSelection != null) return false;
				if (ObjectSelection != null && other.ObjectSelection == null) return false;
				if (ObjectSelection.Count != other.ObjectSelection.Count) return false;
				// Selections are compared position by position, so the same selections in a
				// different order are not equal.
				for (int i = 0; i < ObjectSelection.Count; i++) if (!ObjectSelection[i].IsEqualTo(other.ObjectSelection[i])) return false;
				if (View == null && other.View != null) return false;
				if (View != null && other.View == null) return false;
				if (View != null && !View.IsEqualTo(other.View)) return false;
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Diese Methode aktiviert die Sortierung. Sind keine Sortierkriterien vorhanden, wird ein globales Sortierkriterium auf Ebene 0 erzeugt.
		/// Die globalen Sortierkriterien stellen in einem EvviVan Projekt verschiedene Ebenen dar, die hintereinander sortiert werden.
		/// </summary>
		public void EnableSort()
		{
		    try
		    {
                // The field is set directly, so no event fires and no IsGroupable check applies.
                m_SortResult = true;
                // A default level-0 criterion is added only when no level holds any criteria; an
                // existing empty list at key 0 is replaced.
                if (View.Sorting.IsEmpty)
                {
                    FlexListSortCriteriaList criteriaList = new FlexListSortCriteriaList();
                    criteriaList.Add(new FlexListSortCriteria(0));
                    View.Sorting.Levels[0] = criteriaList;
                }
		    }
		    catch (Exception)
		    {
		    }
        }

		/// <summary>
		/// Element and attribute names of the saved format; changing any value stops existing files
		/// from loading.
		/// </summary>
		private static class Tags
		{
            #region Section

            internal static string _attrNameRoot = "evvivan2";
            internal static string _attrNameCreator = "creator";
            internal static string _attrNameVersion = "version";
            internal static string _attrValueCreator = "EvviVan Listdesigner";
            internal static string _attrValueVersion = "1.0";

            internal static string _attrNameSection = "section";
            internal static string _attrNameType = "type";
			internal static string _attrValueSection = "list-definitions";
			internal static string _attrValueProperties = "properties";

            internal static string _attrValueDefinition = "list-definition";
            #endregion

            internal static string _attrNameIdent = "ident";
			internal static string _attrNameName = "name";
			internal static string _attrNameCategory = "category";
			internal static string _attrNameSideBySide = "side-by-side";
			internal static string _attrNameGroupResult = "group-result";
			internal static string _attrNameSortResult = "sort-result";
			internal static string _attrNameIncompleteSubSelections = "incomplete-sub-selections";
			internal static string _attrNameObjectSelection = "object-selection";
			internal static string _attrNameView = "view";
		}
		#endregion
	}
}
