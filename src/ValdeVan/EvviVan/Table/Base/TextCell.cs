/*
 * A table cell that holds text content and an optional array of object ids called link references.
 * The array grows on demand as indexes are set. It is copied element by element when the cell is
 * copied and compared element by element in IsEqualTo. It is written to XML as a space-separated
 * attribute of the text element and read back from there, but only for link cells. AppendContent
 * writes the text, optionally resolved through the table's drawing frame attributes and
 * translated. Most methods catch every exception and then return false, null or -1.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

using ValdeVan.Common.Extensions;

using PColor = System.Drawing.Color;
using GalriVia;


namespace ValdeVan.EvviVan.Table.Base
{
	public class TextCell : CellBase
	{
		/// <summary>
		/// Only a positive id counts. For example, {0, -1} gives false and {0, 5} gives true. Slots
		/// that Array.Resize adds hold 0, so they do not count.
		/// </summary>
		public bool HasLinkReferences
		{
			get
			{
				if (m_LinkReferences == null)
					return false;

				for (var i = 0 ; i < m_LinkReferences.Length ; i++)
				{
					if (m_LinkReferences[i] > 0)
						return true;
				}

				return false;
			}
		}

		private long[] m_LinkReferences;

		public TextCell()
		{
		}

		/// <summary>
		/// Builds a new array, so the copy and the source never share link references.
		/// </summary>
		protected TextCell(TextCell other)
			:base(other)
		{
			if (other.m_LinkReferences != null)
			{
				var count = other.m_LinkReferences.Length;
				m_LinkReferences = new long[count];
				Array.Copy(other.m_LinkReferences, m_LinkReferences, count);
			}
		}

		public override CellBase CreateCopy()
		{
			return new TextCell(this);
		}

		/// <summary>
		/// Null content stays null. Content that is not a string throws InvalidCastException at the
		/// cast.
		/// </summary>
		public override object CopyContent()
		{
			return (string)Content;
		}

		/// <summary>
		/// Only indexes 0 to 100 are accepted; others are ignored. The array grows to index + 1 and
		/// never shrinks. For example, setting index 3 on an empty cell gives {0, 0, 0, objectId}.
		/// </summary>
		public void SetLinkReference(int index, long objectId)
		{
			try
			{
				if (index < 0 || index > 100)
					return;

				if (m_LinkReferences == null || m_LinkReferences.Length < index + 1)
					Array.Resize(ref m_LinkReferences, index + 1);

				m_LinkReferences[index] = objectId;
			}
			catch (Exception)
			{
			}
		}

		public void ResetLinkReferences()
		{
			m_LinkReferences = null;
		}

		/// <summary>
		/// Returns -1 when there is no array or the index is outside it. Slots that were never set
		/// return 0.
		/// </summary>
		public long GetLinkReference(int index)
		{
			try
			{
				if (-1 < index && m_LinkReferences != null && index < m_LinkReferences.Length)
					return m_LinkReferences[index];
			}
			catch (Exception)
			{
			}

			return -1L;
		}

		/// <summary>
		/// Returns the internal array itself, so a caller's changes to it alter this cell.
		/// </summary>
		public long[] GetLinkReferences()
		{
			return m_LinkReferences;
		}

		/// <summary>
		/// Joins the ids with single spaces in the invariant culture, so {12, 0, 7} becomes "12 0
		/// 7". Returns null when no array exists.
		/// </summary>
		public string GetLinkReferencesAsString()
		{
			try
			{
				if (m_LinkReferences == null)
					return null;

				return string.Join(" ", Array.ConvertAll(m_LinkReferences, x => x.ToString(CultureInfo.InvariantCulture)));
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// A cell that is not a TextCell is never equal. Otherwise both arrays must be null, or of
		/// equal length with the same values, before the base class comparison decides.
		/// </summary>
		public override bool IsEqualTo(CellBase other, bool checkPosition = true)
		{
			try
			{
				var otherAsCell = other as TextCell;

				if (ReferenceEquals(otherAsCell, null))
					return false;

				if (ReferenceEquals(otherAsCell, this))
					return true;

				if (m_LinkReferences == null && otherAsCell.m_LinkReferences != null)
					return false;

				if (m_LinkReferences != null && otherAsCell.m_LinkReferences == null)
					return false;

				if (m_LinkReferences != null)
				{
					if (m_LinkReferences.Length != otherAsCell.m_LinkReferences.Length)
						return false;

					for (var i = 0 ; i < m_LinkReferences.Length ; i++)
					{
						if (m_LinkReferences[i] != otherAsCell.m_LinkReferences[i])
							return false;
					}
				}

				return base.IsEqualTo(otherAsCell, checkPosition);
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Content that is not a string is written as an empty string. When a background image
		/// exists, no text data is written. An empty link cell loses its is-link attribute here,
		/// and AddLinkReferences, which runs afterwards, then writes no link-refs for it. Returns
		/// true once the text element is added, and false when the node has no owner document or an
		/// exception occurs.
		/// </summary>
		protected override bool AppendContent(XmlNode node, bool translateTildeTexts, bool exportInternalLinkReferences)
		{
			try
			{
				if (node != null && node.OwnerDocument != null)
				{
					var textNode = node.OwnerDocument.CreateElement(XmlElements.text);
					AddStyles(textNode);
					node.AppendChild(textNode);

					var content = Content as string ?? "";

					if (BackgroundImage == null && content != null)
					{
						if (translateTildeTexts)
						{
							// The attribute lookup runs before TransProg, so what gets translated
							// is the value or name of the matching attribute, not the raw key.
							content = FormatAttributeContent(content);
							content = SharedResources.TransProg(content, true);
						}

						var textData = node.OwnerDocument.CreateTextNode(content);
						textNode.AppendChild(textData);

						if (string.IsNullOrEmpty(content) && IsLink)
							textNode.Attributes.RemoveNamedItem(XmlElements.isLink);
					}

					if (exportInternalLinkReferences)
						AddLinkReferences(textNode);

					return true;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Writes link-refs only when the text element still carries is-link and link references
		/// exist.
		/// </summary>
		private void AddLinkReferences(XmlNode node)
		{
			if (node == null)
				return;

			if (node.Attributes.GetNamedItem(XmlElements.isLink) == null)
				return;

			if (m_LinkReferences == null)
				return;

			node.AddAttribute(XmlElements.linkReferences, GetLinkReferencesAsString());
		}

		/// <summary>
		/// Whitespace-only text leaves Content as it was. Styles are loaded before the link
		/// references, which are read only when IsLink is set.
		/// </summary>
		protected override void LoadContent(XmlNode node)
		{
			try
			{
				var textNode = node.SelectSingleNode(XmlElements.text);

				if (textNode == null)
					return;

				if (!string.IsNullOrEmpty(textNode.InnerText.Trim()))
					Content = textNode.InnerText;

				LoadStyles(textNode);

				LoadLinkReferences(textNode);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Splits on single spaces and fills a new array of the same length. An entry that does not
		/// parse stays 0, so "12 x 7" gives {12, 0, 7}, and a double space adds a 0 entry.
		/// </summary>
		private void LoadLinkReferences(XmlNode node)
		{
			if (!IsLink)
				return;

			string linkReferences = node.GetAttribute(XmlElements.linkReferences, "");

			if (string.IsNullOrEmpty(linkReferences))
				return;

			var stringIds = linkReferences.Split(' ');

			m_LinkReferences = new long[stringIds.Length];

			for (var i = 0 ; i < stringIds.Length ; i++)
			{
				long id;

				if (long.TryParse(stringIds[i], NumberStyles.Number, CultureInfo.InvariantCulture, out id))
					m_LinkReferences[i] = (long)id;
			}
		}

		/// <summary>
		/// Treats the text as a key into the table's drawing frame attributes. A match gives its
		/// value for a link cell and its translated name otherwise. No table, no attributes or no
		/// match leaves the text unchanged.
		/// </summary>
		private string FormatAttributeContent(string textContent)
		{
			try
			{
				if (Table != null && Table.DrawingFrameAttributes != null)
				{
					var attribute = Table.DrawingFrameAttributes.Get(textContent);

					if (null != attribute)
					{
						if (IsLink)
							return attribute.Value;

						return SharedResources.TransProg(attribute.Name);
					}
				}
			}
			catch (Exception)
			{
			}

			return textContent;
		}

		public override void Accept(ITableVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <summary>
		/// Element and attribute names used by the XML export and import of this cell.
		/// </summary>
		protected static class XmlElements
		{
			public const string isLink = "is-link";
			public const string linkReferences = "link-refs";
			public static string text = "text";
			public static string color = "color";
			public static string fillColor = "fill-color";
			public static string halign = "halign";
			public static string valign = "valign";
		}
	}
}
