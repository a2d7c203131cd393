using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ValdeVan.Common.Extensions;

namespace ValdeVan.EvviVan.FlexList.Base
{
	/// <summary>
	/// Maps a sort level (0 = outermost) to its list of criteria. Levels are sorted one after
	/// another, and keys need not be contiguous.
	/// </summary>
	public class FlexListSorting
	{
        private readonly Dictionary<int, FlexListSortCriteriaList> m_Levels = new Dictionary<int, FlexListSortCriteriaList>();

		public IDictionary<int, FlexListSortCriteriaList> Levels
		{
			get { return m_Levels; }
		}

		/// <summary>
		/// True when no level holds at least one criterion, so levels that exist but are null or
		/// empty still count as empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				try
				{
					if (m_Levels == null) return true;
					foreach (KeyValuePair<int, FlexListSortCriteriaList> level in m_Levels)
					{
						if (level.Value != null && level.Value.Count > 0) return false;
					}
				}
				catch (Exception)
				{
				}
				return true;
			}
		}

		public FlexListSorting() {}

		/// <summary>
		/// Throws if any level value is null, because CreateCopy is called on each value.
		/// </summary>
		protected FlexListSorting(FlexListSorting sorting)
		{
			foreach (KeyValuePair<int, FlexListSortCriteriaList> level in sorting.Levels) Levels.Add(level.Key, level.Value.CreateCopy());
		}

		public FlexListSorting CreateCopy()
		{
			return new FlexListSorting(this);
		}

		#region Vergleich

		public bool IsEqualTo(FlexListSorting other)
		{
			try
			{
				if (ReferenceEquals(other, null)) return false;
				if (ReferenceEquals(other, this)) return true;
				// Levels are matched by key, so sparse keys such as {0, 2} are compared as well.
				if (Levels.Count != other.Levels.Count) return false;
				foreach (KeyValuePair<int, FlexListSortCriteriaList> level in Levels)
				{
					FlexListSortCriteriaList otherLevel;
					if (!other.Levels.TryGetValue(level.Key, out otherLevel) || !level.Value.IsEqualTo(otherLevel)) return false;
				}
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Saves the sorting data as a single XML node.
		/// </summary>
		/// <param name="sortingNode">A reference to an XML node.</param>
		/// <returns>True, if successful; Otherwise: False.</returns>
		public bool Save(XmlNode sortingNode)
		{
			try
			{
				if (sortingNode == null || sortingNode.OwnerDocument == null) return false;
				// Levels that are null or fail to save are left out. The result is true only if at
				// least one level node was appended.
				bool result = false;
				foreach (KeyValuePair<int, FlexListSortCriteriaList> level in Levels)
				{
					if (level.Value == null) continue;
					XmlNode levelNode = sortingNode.OwnerDocument.CreateElement(Tags.Level);
					levelNode.AddAttribute(Tags.Index, level.Key);
					if (level.Value.Save(levelNode))
					{
						sortingNode.AppendChild(levelNode);
						result = true;
					}
				}
				return result;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Loads the sorting data from the specified XML node.
		/// </summary>
		/// <param name="xmlNode">A reference to an XML node.</param>
		/// <returns>True, if successful; Otherwise: False.</returns>
		public bool Load(XmlNode xmlNode)
		{
			try
			{
				if (xmlNode == null) return false;
				XmlNodeList levelNodes = xmlNode.SelectNodes(Tags.Level);
				if (levelNodes != null && levelNodes.Count > 0)
				{
					foreach (XmlNode levelNode in levelNodes)
					{
						// A missing index attribute defaults to level 0, and a later node with the
						// same index overwrites an earlier one. Existing levels in this instance
						// are not cleared before loading.
						int index = levelNode.GetAttributeAsInt(Tags.Index, 0);
						FlexListSortCriteriaList criteriaList = new FlexListSortCriteriaList();
						if (criteriaList.Load(levelNode)) Levels[index] = criteriaList;
					}
				}
				// Returns true even when no level node is present or none loads.
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

	    /// <summary>
	    /// Sucht das Sortierkriterium der angegebenen Ebene und gibt es zurück.
	    /// Search for and return the sorting criteria for a group on a certain level.
	    /// </summary>
	    /// <param name="level">The group's level.</param>
	    /// <param name="searchForParentCriteria">
	    /// Gibt an, ob das Sortierkriterium, das der besagten Ebene am Nächsten ist, selektiert wird.
	    /// Auf Ebene 2 wird zum Beispiel das Sortierkriterium der Ebene 1 geholt, falls für Ebene 2 keins angegeben wurde.
	    /// Specifies whether the sorting criteria being closest to the specified level should be selected.
	    /// For example, when reading level 2, the sorting criteria on level 1 is selected (if there is no criteria defined for level 2).
	    /// </param>
	    /// <returns>
	    /// Gibt ein FlexListSortCriteriaList-Objekt zurück. Sollte die ausgewählte Ebene nicht definiert worden sein, wird null zurückgegeben.
	    /// Returns a FlexListSortCriteriaList object or null if the specified level is undefined.
	    /// </returns>
	    public FlexListSortCriteriaList GetCriteriaFor(int level, bool searchForParentCriteria = false)
	    {
	        try
	        {
	            if (level >= 0)
	            {
	                // With searchForParentCriteria set, lookup walks downward: a request for level
	                // 3 tries 3, 2, 1, then 0, and returns null if none is defined or the level is
	                // negative.
	                if (Levels.ContainsKey(level)) return Levels[level];

	                // Gibt das Kriterium der ersten höheren Ebene zurück.
	                if (searchForParentCriteria) return GetCriteriaFor(level - 1, true);
	            }
	        }
	        catch (Exception)
	        {
	        }
	        return null;
	    }

		#region Tags

		private static class Tags
		{
			internal static string Sorting = "sorting";
			internal static string Level = "level";
			internal static string Index = "index";
		}
		#endregion
	}
}
