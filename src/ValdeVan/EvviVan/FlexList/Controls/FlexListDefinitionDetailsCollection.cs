/*
 * Holds flex list definition details keyed by file name and enumerates them grouped by translated
 * category, sorted by translated name. Entries come from ready details objects or from loading a
 * definition file; a later entry with the same file name replaces the earlier one, and an empty
 * category becomes "~FolderMiscellaneous". The enumeration order is rebuilt on each pass from
 * GetCategories and GetDefinitionsFromCategory, and CopyTo uses that order. Failures in adding,
 * lookup and removal are swallowed and show up as no change or false.
 */
#region Using directives

using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;
using SharedResources = GalriVia.SharedResources;

#endregion // Using directives in which this project is interested

namespace ValdeVan.EvviVan.FlexList.Controls {

	/// <summary>
	/// A plain data record whose FileName is the key in the collection.
	/// </summary>
	public class FlexListDefinitionDetails
	{
		public string FileName;
		public string Name;
		public string Category;
		public bool UserDefined;

		public FlexListDefinitionDetails()
		{
		}
	}

	public class FlexListDefinitionDetailsCollection : ICollection<FlexListDefinitionDetails>
	{
		#region ICollection<FlexListDefinitionDetails>
		/// <summary>
		/// Null items or items with no FileName are ignored; a missing Category is filled in on the
		/// caller's own object before it is stored.
		/// </summary>
		public void Add(FlexListDefinitionDetails item)
		{
			try {
				if(item == null || string.IsNullOrEmpty(item.FileName)) return;
				if(string.IsNullOrEmpty(item.Category)) item.Category = "~FolderMiscellaneous";
				m_DefinitionDetails[item.FileName] = item;
			} catch (Exception /*ex*/) {
			}
		}
		
		/// <summary>
		/// The file is loaded into a new FlexListDefinition, and details are stored only when Load
		/// returns true.
		/// </summary>
		public void Add(string fileName, bool userDefined)
		{
			try {
				if (string.IsNullOrEmpty(fileName)) return;
				
				FlexListDefinition listDefinition = new FlexListDefinition();
				if(listDefinition.Load(fileName)) {
					FlexListDefinitionDetails details = new FlexListDefinitionDetails{
								FileName = fileName, 
								Name = listDefinition.Name, 
								Category = string.IsNullOrEmpty(listDefinition.Category) ? "~FolderMiscellaneous" : listDefinition.Category, 
								UserDefined = userDefined
						};
					m_DefinitionDetails[details.FileName] = details;
				}
			} catch (Exception /*ex*/) {
			}
		}

		/// <summary>
		/// Each file is added on its own; because Add catches its own exceptions, a file that fails
		/// to load is skipped and the loop goes on.
		/// </summary>
		public void AddRange(string[] pathAndFilesOfListDefinitions, bool userDefinedLists)
		{
			if(pathAndFilesOfListDefinitions == null || pathAndFilesOfListDefinitions.Length == 0) return;
			try {
				foreach(string definitionFile in pathAndFilesOfListDefinitions) Add(definitionFile, userDefinedLists);
			} catch (Exception /*ex*/) {
			}
		}

		public void Clear()
		{
			m_DefinitionDetails.Clear();
		}
		
		public bool Contains(FlexListDefinitionDetails item)
		{
			try {
				if(item == null || string.IsNullOrEmpty(item.FileName)) return false;
				return m_DefinitionDetails.ContainsKey(item.FileName);
			} catch (Exception /*ex*/) {
			}
			return false;
		}

		public bool Contains(string fileName)
		{
			try {
				if(string.IsNullOrEmpty(fileName)) return false;
				return m_DefinitionDetails.ContainsKey(fileName);
			} catch (Exception /*ex*/) {
			}
			return false;
		}

		/// <summary>
		/// Copies in enumeration order, by category and then name; e.g. Count 3, arrayIndex 2 and
		/// array length 5 pass the check and fill slots 2 to 4.
		/// </summary>
		public void CopyTo(FlexListDefinitionDetails[] array, int arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex");
			if (array.Length - arrayIndex < Count)
				throw new ArgumentException("Not enough elements after arrayIndex in the destination array.");

			foreach (FlexListDefinitionDetails item in this) {
				array[arrayIndex] = item;
				arrayIndex++;
			}
		}

		public int Count {
			get { return m_DefinitionDetails.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		/// <summary>
		/// Looks up by FileName only, so any details object with the same file name removes the
		/// stored entry.
		/// </summary>
		public bool Remove(FlexListDefinitionDetails item)
		{
			if(item == null || string.IsNullOrEmpty(item.FileName)) return false;
			try {
				if(m_DefinitionDetails.ContainsKey(item.FileName)) return m_DefinitionDetails.Remove(item.FileName);
			} catch (Exception /*ex*/) {
			}
			return false;
		}
		
		/// <summary>
		/// Walks the categories in sorted order and yields each category's definitions sorted by
		/// name.
		/// </summary>
		public IEnumerator<FlexListDefinitionDetails> GetEnumerator()
		{
			List<string> categories = GetCategories();
			FlexListDefinitionDetails result = null;
			foreach (string category in categories) {
				List<FlexListDefinitionDetails> selectedCategory = GetDefinitionsFromCategory(category);
				foreach (FlexListDefinitionDetails flexListDefinitionDetails in selectedCategory) {
					result = flexListDefinitionDetails;
					yield return result;
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion // ICollection<FlexListDefinitionDetails>

		#region Collections
		private Dictionary<string, FlexListDefinitionDetails> m_DefinitionDetails = new Dictionary<string, FlexListDefinitionDetails>();
		
		/// <summary>
		/// Keys are translated category texts and values are raw category keys, so the SortedList
		/// orders by translated text; raw keys that translate to the same text collapse into the
		/// first one seen.
		/// </summary>
		public List<string> GetCategories()
		{
			// identify all categories
			SortedList<string, string> categoryList = new SortedList<string, string>();
			foreach (FlexListDefinitionDetails flexListDefinitionDetails in m_DefinitionDetails.Values) {
				string displayCategory = string.IsNullOrEmpty(flexListDefinitionDetails.Category) ? "" : SharedResources.TransProg(flexListDefinitionDetails.Category);
				if(!categoryList.ContainsKey(displayCategory)) categoryList.Add(displayCategory, flexListDefinitionDetails.Category);
			}
			return new List<string>(categoryList.Values);
		}
		
		/// <summary>
		/// Matches on translated text, so definitions whose raw keys translate alike are returned
		/// together; List.Sort is unstable, so definitions with equal translated names may come in
		/// any order.
		/// </summary>
		private List<FlexListDefinitionDetails> GetDefinitionsFromCategory(string category)
		{
			// create list of FlexListDefinitions that match the category
			List<FlexListDefinitionDetails> definitions = new List<FlexListDefinitionDetails>(); 
			string displayCategory = string.IsNullOrEmpty(category) ? "" : SharedResources.TransProg(category);
			foreach (FlexListDefinitionDetails flexListDefinitionDetails in m_DefinitionDetails.Values) {
				// Matches the translated category text, as GetCategories groups by it.
				string itemCategory = string.IsNullOrEmpty(flexListDefinitionDetails.Category) ? "" : SharedResources.TransProg(flexListDefinitionDetails.Category);
				if(string.Compare(displayCategory, itemCategory) == 0) definitions.Add(flexListDefinitionDetails);
			}
			
			// sort the definitions by name
			definitions.Sort(delegate(FlexListDefinitionDetails x, FlexListDefinitionDetails y) {
					string definition1 = string.IsNullOrEmpty(x.Name) ? "" : SharedResources.TransProg(x.Name);
					string definition2 = string.IsNullOrEmpty(y.Name) ? "" : SharedResources.TransProg(y.Name);
					return string.Compare(definition1, definition2);
				}
			);
			return definitions;
		}
		#endregion // Collections
	}
}
