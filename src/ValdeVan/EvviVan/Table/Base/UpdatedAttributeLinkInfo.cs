/*
 * Records an old and a new textual link for one object id. Two records are equal when both strings
 * match ordinally and the ids are the same.
 */
using System;

namespace ValdeVan.EvviVan.Table.Base
{
	public class UpdatedAttributeLinkInfo
	{
		public string OldTextualLink { get; set; }
		public string NewTextualLink { get; set; }
		public long ObjectID { get; set; }

		public UpdatedAttributeLinkInfo(string oldTextualLink, string newTextualLink, long objectId)
		{
			OldTextualLink = oldTextualLink;
			NewTextualLink = newTextualLink;
			ObjectID = objectId;
		}

		/// <summary>
		/// The defaults are empty strings and id 0. UpdatedAttributeLinkInfoCollection.Add rejects
		/// an empty OldTextualLink, so a record left at these defaults is never stored there.
		/// </summary>
		public UpdatedAttributeLinkInfo()
			: this("", "", 0)
		{
		}

		/// <summary>
		/// Null is never equal. The comparison is ordinal, so case matters, and two null strings
		/// count as equal.
		/// </summary>
		public bool IsEqualTo(UpdatedAttributeLinkInfo other)
		{
			try
			{
				if (ReferenceEquals(other, this))
					return true;

				if (ReferenceEquals(other, null))
					return false;

				if (!string.Equals(OldTextualLink, other.OldTextualLink, StringComparison.Ordinal))
					return false;

				if (!string.Equals(NewTextualLink, other.NewTextualLink, StringComparison.Ordinal))
					return false;

				if (ObjectID != other.ObjectID)
					return false;

				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		public override string ToString()
		{
			return string.Format("Old: '{0}', New: '{1}', ID: {2}", OldTextualLink, NewTextualLink, ObjectID);
		}
	}
}
