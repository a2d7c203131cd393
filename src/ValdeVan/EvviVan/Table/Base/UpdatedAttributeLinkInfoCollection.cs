/*
 * Groups link update records by ObjectID in a dictionary of lists. It rejects null records,
 * records with an empty old link and exact duplicates within the same id. A lookup by id returns
 * the stored list itself, while a lookup by old link scans every record into a new list.
 * Enumeration yields all records one id group at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
	public class UpdatedAttributeLinkInfoCollection : IEnumerable<UpdatedAttributeLinkInfo>
	{
		/// <summary>
		/// A list is only created when a record is added, so each key has at least one record and a
		/// key count of zero means no records.
		/// </summary>
		public bool IsEmpty {get {return m_UpdateInfos.Count == 0;}}

		private Dictionary<long, List<UpdatedAttributeLinkInfo>> m_UpdateInfos = new Dictionary<long,List<UpdatedAttributeLinkInfo>>();

		public bool Add(UpdatedAttributeLinkInfo updatedAttributeLinkInfo)
		{
			if (updatedAttributeLinkInfo == null)
				return false;

			if (string.IsNullOrEmpty(updatedAttributeLinkInfo.OldTextualLink))
				return false;

			try
			{
				List<UpdatedAttributeLinkInfo> existingInfos;

				// Duplicates are only checked within the same id. Identical links under two
				// different ids are both kept.
				if (m_UpdateInfos.TryGetValue(updatedAttributeLinkInfo.ObjectID, out existingInfos))
				{
					//ignore double entries
					foreach (var existingInfo in existingInfos)
					{
						if (existingInfo.IsEqualTo(updatedAttributeLinkInfo))
							return false;
					}
				}
				else
				{
					existingInfos = new List<UpdatedAttributeLinkInfo>();
					m_UpdateInfos[updatedAttributeLinkInfo.ObjectID] = existingInfos;
				}

				existingInfos.Add(updatedAttributeLinkInfo);
				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		public void Clear()
		{
			try
			{
				m_UpdateInfos.Clear();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns null for a null or empty link, and otherwise a new list, which is empty when
		/// nothing matches.
		/// </summary>
		public List<UpdatedAttributeLinkInfo> GetEntriesFor(string oldTextualLink)
		{
			try
			{
				if (string.IsNullOrEmpty(oldTextualLink))
					return null;

				var foundInfos = new List<UpdatedAttributeLinkInfo>();

				foreach (var infos in m_UpdateInfos.Values)
				{
					foreach (var info in infos)
					{
						if (string.Equals(oldTextualLink, info.OldTextualLink, StringComparison.Ordinal))
							foundInfos.Add(info);
					}
				}

				return foundInfos;
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Returns the stored list, so adding to it changes this collection without the checks in
		/// Add. An unknown id gives null.
		/// </summary>
		public List<UpdatedAttributeLinkInfo> GetEntriesFor(long objectId)
		{
			try
			{
				List<UpdatedAttributeLinkInfo> existingInfos;

				if (m_UpdateInfos.TryGetValue(objectId, out existingInfos))
					return existingInfos;
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Records within one id keep the order they were added in; the order of the id groups
		/// follows the dictionary's enumeration.
		/// </summary>
		public IEnumerator<UpdatedAttributeLinkInfo> GetEnumerator()
		{
			foreach (var updateInfos in m_UpdateInfos)
			{
				foreach (var updateInfo in updateInfos.Value)
					yield return updateInfo;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
