/*
 * Writes several kinds of table settings and one form-page structure as XML elements into the
 * shared `output` writer. Each method opens a section element, tags it with a type name, adds the
 * type-specific children, then writes a font/layout child and closes everything it opened. Most
 * attributes are written only when the value differs from a freshly constructed default instance,
 * a fixed literal or zero, so unchanged settings leave no attribute behind. Each
 * TryWriteStartElement must be matched by exactly one output.WriteEndElement in the same method,
 * because every method writes into the same open element stack.
 */
namespace GalriVia
{
	using System;
	using System.Drawing;

	public partial class FTFileIO
	{
		/// <summary>
		/// Writes nothing at all when FTCompare._f2fcd_ finds the data equal to a
		/// default-constructed _c100_. Otherwise it writes one section holding flag attributes, an
		/// optional circuit-selection child, a font/layout child, an optional column list and an
		/// optional string array, in that order.
		/// </summary>
		private void _f3872_(FTCircuit._c100_ attrib_set_data, string element_name)
		{
			// The same default instance serves two checks: the whole-object comparison just below,
			// and the later _f1b18_ comparison.
			FTCircuit._c100_ _defaults = new FTCircuit._c100_();
			if (!FTCompare._f2fcd_(_defaults, attrib_set_data))
			{
				TryWriteStartElement(TagSection);
				WriteStringAttribute(TagType, element_name);
				// Boolean flags here are written only in their non-default direction: _f20de_ and
				// _f20dd_ only when true, user_attribs_override_catalog_data and _f1b16_ only when
				// false.
				if (attrib_set_data._f20de_)
					WriteBoolAttribute(_f3684_, attrib_set_data._f20de_);
				// The fixed value _f3686_ is written rather than the flag, so for this attribute
				// its presence alone carries the setting.
				if (attrib_set_data._f20df_)
					WriteStringAttribute(_f3685_, _f3686_);
				// _f368b_ sits inside this null check, so _f20dc_ is ignored whenever _f20db_ is
				// null.
				if (attrib_set_data._f20db_ != null)
				{
					WriteStringAttribute(_f368a_, attrib_set_data._f20db_);
					if (attrib_set_data._f20dc_)
						WriteStringAttribute(_f368b_, _f368c_);
				}
				if (!attrib_set_data.user_attribs_override_catalog_data)
					WriteBoolAttribute(_f36d4_, attrib_set_data.user_attribs_override_catalog_data);
				// CurrentCircuit writes no selection child. AllCircuits writes a single child
				// marked _f3647_. Any other selection writes one child per project name, but only
				// when _f20a0_ is above zero and the list exists; otherwise no selection element
				// appears.
				if (attrib_set_data.CircuitSelection != FTCircuit._c100_.CircuitSelectionType.CurrentCircuit)
				{
					if (attrib_set_data.CircuitSelection == FTCircuit._c100_.CircuitSelectionType.AllCircuits)
					{
						TryWriteStartElement(_f35fa_);
						WriteStringAttribute(_f3646_, _f3647_);
						output.WriteEndElement();
					}
					else if ((attrib_set_data._f20a0_() > 0) && (attrib_set_data._f209e_ != null))
					{
						TryWriteStartElement(_f35fa_);
						foreach (string project_name in attrib_set_data._f209e_)
						{
							TryWriteStartElement(_f35fd_);
							WriteStringAttribute(_f3584_, project_name);
							output.WriteEndElement();
						}
						output.WriteEndElement();
					}
				}
				// The font/layout element is always opened and closed, even when every attribute
				// below matches its default, so an empty element can result. In this method the
				// defaults are the literals shown (Arial, 10, Regular, Black, LightGray), not
				// fields of _defaults.
				TryWriteStartElement(_f3606_);
				if (attrib_set_data.font_name != "Arial")
					WriteStringAttribute(_f3551_, attrib_set_data.font_name);
				// AlmostEqual compares within a tolerance, so a height that differs from 10 only
				// by float rounding is treated as the default and omitted.
				if (!FTCompare.AlmostEqual(attrib_set_data._fadd_, 10f))
					WriteDoubleAttribute(TagHeight, attrib_set_data._fadd_);
				if (attrib_set_data._fade_ != FontStyle.Regular)
					_f3747_(TagStyle, attrib_set_data._fade_);
				if (!FTCompare.ColorEqual(attrib_set_data._fadf_, Color.Black))
					WriteColorAttribute(TagColor, attrib_set_data._fadf_);
				// These two doubles have zero as their baseline: each is written only when it is
				// non-zero, whatever the default instance holds.
				if (!FTCompare.IsZero(attrib_set_data._f1b12_))
					WriteDoubleAttribute(_f368f_, attrib_set_data._f1b12_);
				if (!FTCompare.IsZero(attrib_set_data._f1b13_))
					WriteDoubleAttribute(_f3690_, attrib_set_data._f1b13_);
				if (!FTCompare.ColorEqual(attrib_set_data._f1b14_, Color.Black))
					WriteColorAttribute(_f3536_, attrib_set_data._f1b14_);
				if (!FTCompare.ColorEqual(attrib_set_data.header_bg_color, Color.LightGray))
					WriteColorAttribute(_f353f_, attrib_set_data.header_bg_color);
				if (!attrib_set_data._f1b16_)
					WriteBoolAttribute(_f3691_, attrib_set_data._f1b16_);
				if (attrib_set_data._f20dd_)
					WriteBoolAttribute(_f3692_, attrib_set_data._f20dd_);
				if (attrib_set_data._f1b18_ != _defaults._f1b18_)
					WriteIntAttribute(_f35cc_, attrib_set_data._f1b18_);
				// Both flags produce a single attribute value made of TagRight and TagBottom
				// joined by a comma and a space. One flag produces that tag alone, and neither
				// produces no anchor attribute.
				if ((attrib_set_data._f517_) && (attrib_set_data._f518_))
					WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
				else if (attrib_set_data._f517_)
					WriteStringAttribute(TagAnchor, TagRight);
				else if (attrib_set_data._f518_)
					WriteStringAttribute(TagAnchor, TagBottom);
				// Closes the font/layout element before the column list, so the two are siblings
				// inside the section.
				output.WriteEndElement();
				// The column element is written when the list mode is not _ea3_ or when at least
				// one attribute is selected. The mode maps to _f3647_ for _ea3_, _f3648_ for
				// ListSelectedAttribs, and _f3649_ for any other value.
				if ((attrib_set_data._f20d8_ != FTCircuit._c100_._f20d7_._ea3_) || (attrib_set_data._f20e1_() > 0))
				{
					TryWriteStartElement(_f35c6_);
					if (attrib_set_data._f20d8_ == FTCircuit._c100_._f20d7_._ea3_)
						WriteStringAttribute(_f3646_, _f3647_);
					else if (attrib_set_data._f20d8_ == FTCircuit._c100_._f20d7_.ListSelectedAttribs)
						WriteStringAttribute(_f3646_, _f3648_);
					else
						WriteStringAttribute(_f3646_, _f3649_);

					// Two passes follow. The first writes the selected attributes in their stored
					// order, with a width where one is positive. The second writes entries that
					// have a width but are not selected, each marked with _f3616_ false. Example:
					// selected {A, B} and widths {A:50, C:30, D:0} give A with width 50, B with no
					// width, C with width 30 and _f3616_ false; D is skipped because its width is
					// 0.
					if ((attrib_set_data._f20e1_() > 0) || (attrib_set_data._f20e2_() > 0))
					{
						if (attrib_set_data._f20e1_() > 0)
						{
							foreach (string column_name in attrib_set_data.SelectedAttributes)
							{
								TryWriteStartElement(_f35c5_);
								WriteStringAttribute(TagName, column_name);
								// The null check and ContainsKey let a selected column have no
								// stored width; the lookup then never throws and the column is
								// written with its name only.
								if (attrib_set_data.parts_list_column_width != null)
								{
									if (attrib_set_data.parts_list_column_width.ContainsKey(column_name))
									{
										int column_width = attrib_set_data.parts_list_column_width[column_name];
										if (column_width > 0)
											WriteIntAttribute(_f353b_, column_width);
									}
								}
								output.WriteEndElement();
							}
						}
						if (attrib_set_data._f20e2_() > 0)
						{
							foreach (string column_name in attrib_set_data.parts_list_column_width.Keys)
							{
								// A null SelectedAttributes sends every width entry through this
								// pass, because there is nothing to match against.
								if ((attrib_set_data.SelectedAttributes == null) || (!attrib_set_data.SelectedAttributes.Contains(column_name)))
								{
									int column_width = attrib_set_data.parts_list_column_width[column_name];
									if (column_width > 0)
									{
										TryWriteStartElement(_f35c5_);
										WriteStringAttribute(TagName, column_name);
										WriteIntAttribute(_f353b_, column_width);
										WriteBoolAttribute(_f3616_, false);
										output.WriteEndElement();
									}
								}
							}
						}
					}
					output.WriteEndElement();
				}
				// The string-array element is skipped only when _f1b17_ is null; a non-null array
				// always produces the element.
				if (attrib_set_data._f1b17_ != null)
				{
					TryWriteStartElement(_f368e_);
					WriteStringArray(_f354f_, attrib_set_data._f1b17_);
					output.WriteEndElement();
				}
				// Closes the section opened at the top of the non-default branch.
				output.WriteEndElement();
			}
		}

		/// <summary>
		/// Always writes one section of fixed type _f3831_, with no comparison against a default
		/// instance. Pages nest inside the section, items inside each page, and each item's
		/// parameters are written through _f386c_ inside the item element.
		/// </summary>
		private void _f3873_(_c15a_._c15b_ fm)
		{
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, _f3831_);
			if (fm.ReadOnly)
				WriteBoolAttribute(_f360c_, fm.ReadOnly);
			if (!fm._f2c0d_)
				WriteBoolAttribute(_f3812_, fm._f2c0d_);
			if (!string.IsNullOrEmpty(fm.Password))
				WriteStringAttribute(_f3811_, fm.Password);
			// _f17d9_ is written only when _f2c0f_ returns non-null for it, so a value that does
			// not resolve there is dropped from the output.
			if (!string.IsNullOrEmpty(fm._f17d9_) && (fm._f2c0f_(fm._f17d9_) != null))
				WriteStringAttribute(_f356c_, fm._f17d9_);
			foreach (_c15a_._c15b_._c15c_ page in fm._f2c0e_)
			{
				TryWriteStartElement(_f3813_);
				WriteStringAttribute(_f3815_, page.Title);
				if (!string.IsNullOrEmpty(page._f2bfe_))
					WriteStringAttribute(_f35f9_, page._f2bfe_);
				if (!string.IsNullOrEmpty(page.Comment))
					WriteStringAttribute(_f360b_, page.Comment);
				if (!page.Visible)
					WriteBoolAttribute(_f3616_, page.Visible);
				if (!page._f2bff_)
					WriteBoolAttribute(_f3814_, page._f2bff_);
				// Unlike the attributes around it, the two colours and the _f3748_ value are
				// written for every page, with no default check.
				WriteColorAttribute(_f3818_, page._f2c02_);
				WriteColorAttribute(_f3819_, page._f2c01_);
				_f3748_(_f381a_, page._f2c00_);
				// Negative values are left out and zero is written, so for example -1 produces no
				// attribute while 0 produces one.
				if (page._f2c05_ >= 0)
					WriteIntAttribute(_f381b_, page._f2c05_);
				if (page._f2c06_ >= 0)
					WriteIntAttribute(_f381c_, page._f2c06_);
				foreach (_c15a_._c15b_._c15c_._c15d_ item in page._f2c0c_)
				{
					TryWriteStartElement(_f3816_);
					// The identifier is the item ID with an "O" prefix, for example ID 42 becomes
					// "O42".
					WriteStringAttribute(TagIdent, "O" + item.ID.ToString());
					WriteIntAttribute(_f3817_, item._f2c0a_);
					// When the parameter dictionary is null or empty, the item element carries
					// only its identifier and _f3817_.
					if (item._f3907_ != null)
					{
						if (item._f3907_.Count > 0)
						{
							foreach (ComponentLibrary.ComponentClass.ParameterBase element in item._f3907_.Values)
								_f386c_(element);
						}
					}
					output.WriteEndElement();
				}
				output.WriteEndElement();
			}
			output.WriteEndElement();
		}

		/// <summary>
		/// Always writes the section, even when every setting is default. Font and colour
		/// attributes are compared against a default-constructed _cf7_ rather than the literals
		/// used in _f3872_.
		/// </summary>
		private void _f3875_(FTCircuit._cf7_ term_assign_data, string element_name)
		{
			FTCircuit._cf7_ _defaults = new FTCircuit._cf7_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			if (!string.IsNullOrEmpty(term_assign_data._f65a_))
			{
				TryWriteStartElement(_f3637_);
				WriteStringAttribute(TagValue, term_assign_data._f65a_);
				// _f3744_ is written for _f2098_ whenever the parent element exists, with no check
				// on its value.
				_f3744_(_f3577_, term_assign_data._f2098_);
				output.WriteEndElement();
			}
			if (!string.IsNullOrEmpty(term_assign_data.template))
			{
				TryWriteStartElement(_f35fc_);
				WriteStringAttribute(_f35fb_, term_assign_data.template);
				output.WriteEndElement();
			}
			// The font/layout child is written after the optional value and template children and
			// is always present.
			TryWriteStartElement(_f3606_);
			if (term_assign_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, term_assign_data.font_name);
			if (!FTCompare.AlmostEqual(term_assign_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, term_assign_data._fadd_);
			if (term_assign_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, term_assign_data._fade_);
			if (!FTCompare.ColorEqual(term_assign_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, term_assign_data._fadf_);
			// The two offsets still use zero as their baseline, not the default instance.
			if (!FTCompare.IsZero(term_assign_data._f1b12_))
				WriteDoubleAttribute(_f368f_, term_assign_data._f1b12_);
			if (!FTCompare.IsZero(term_assign_data._f1b13_))
				WriteDoubleAttribute(_f3690_, term_assign_data._f1b13_);
			if (!FTCompare.ColorEqual(term_assign_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, term_assign_data._f1b14_);
			if (!FTCompare.ColorEqual(term_assign_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, term_assign_data.header_bg_color);
			if (!term_assign_data._f1b16_)
				WriteBoolAttribute(_f3691_, term_assign_data._f1b16_);
			if (term_assign_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, term_assign_data._f1b18_);
			if ((term_assign_data._f517_) && (term_assign_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (term_assign_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (term_assign_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			// The first end closes the font/layout element and the second closes the section.
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Writes an optional value child and then the font/layout child for a _cf8_; the section
		/// itself is always written.
		/// </summary>
		private void _f3876_(FTCircuit._cf8_ cable_map_data, string element_name)
		{
			FTCircuit._cf8_ _defaults = new FTCircuit._cf8_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			if (!string.IsNullOrEmpty(cable_map_data._f2099_))
			{
				TryWriteStartElement(_f3591_);
				WriteStringAttribute(TagValue, cable_map_data._f2099_);
				// _f209a_ is written only when positive, so zero or a negative count leaves the
				// element with just its value.
				if (cable_map_data._f209a_ > 0)
					_f3744_(_f3577_, cable_map_data._f209a_);
				output.WriteEndElement();
			}
			TryWriteStartElement(_f3606_);
			if (cable_map_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, cable_map_data.font_name);
			if (!FTCompare.AlmostEqual(cable_map_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, cable_map_data._fadd_);
			if (cable_map_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, cable_map_data._fade_);
			if (!FTCompare.ColorEqual(cable_map_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, cable_map_data._fadf_);
			if (!FTCompare.IsZero(cable_map_data._f1b12_))
				WriteDoubleAttribute(_f368f_, cable_map_data._f1b12_);
			if (!FTCompare.IsZero(cable_map_data._f1b13_))
				WriteDoubleAttribute(_f3690_, cable_map_data._f1b13_);
			if (!FTCompare.ColorEqual(cable_map_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, cable_map_data._f1b14_);
			if (!FTCompare.ColorEqual(cable_map_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, cable_map_data.header_bg_color);
			if (!cable_map_data._f1b16_)
				WriteBoolAttribute(_f3691_, cable_map_data._f1b16_);
			if (cable_map_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, cable_map_data._f1b18_);
			if ((cable_map_data._f517_) && (cable_map_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (cable_map_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (cable_map_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Writes the circuit selection kept in the nested _f20d4_ settings, then the font/layout
		/// child. The selection rules match _f3872_: nothing for CurrentCircuit, one marked child
		/// for AllCircuits, and project children only when _f20a0_ is above zero.
		/// </summary>
		private void _f3877_(FTCircuit._cfd_ cable_list_data, string element_name)
		{
			FTCircuit._cfd_ _defaults = new FTCircuit._cfd_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			if (cable_list_data._f20d4_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit)
			{
				if (cable_list_data._f20d4_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
				{
					TryWriteStartElement(_f35fa_);
					WriteStringAttribute(_f3646_, _f3647_);
					output.WriteEndElement();
				}
				else if (cable_list_data._f20d4_._f20a0_() > 0)
				{
					TryWriteStartElement(_f35fa_);
					foreach (string project_name in cable_list_data._f20d4_._f209e_)
					{
						TryWriteStartElement(_f35fd_);
						WriteStringAttribute(_f3584_, project_name);
						output.WriteEndElement();
					}
					output.WriteEndElement();
				}
			}
			TryWriteStartElement(_f3606_);
			if (cable_list_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, cable_list_data.font_name);
			if (!FTCompare.AlmostEqual(cable_list_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, cable_list_data._fadd_);
			if (cable_list_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, cable_list_data._fade_);
			if (!FTCompare.ColorEqual(cable_list_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, cable_list_data._fadf_);
			if (!FTCompare.IsZero(cable_list_data._f1b12_))
				WriteDoubleAttribute(_f368f_, cable_list_data._f1b12_);
			if (!FTCompare.IsZero(cable_list_data._f1b13_))
				WriteDoubleAttribute(_f3690_, cable_list_data._f1b13_);
			if (!FTCompare.ColorEqual(cable_list_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, cable_list_data._f1b14_);
			if (!FTCompare.ColorEqual(cable_list_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, cable_list_data.header_bg_color);
			if (!cable_list_data._f1b16_)
				WriteBoolAttribute(_f3691_, cable_list_data._f1b16_);
			if (cable_list_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, cable_list_data._f1b18_);
			if ((cable_list_data._f517_) && (cable_list_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (cable_list_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (cable_list_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Writes the optional template child first, then the circuit selection from _f20d5_, then
		/// the font/layout child, all under one always-present section.
		/// </summary>
		private void _f3878_(FTCircuit._cfe_ connection_list_data, string element_name)
		{
			FTCircuit._cfe_ _defaults = new FTCircuit._cfe_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			if (!string.IsNullOrEmpty(connection_list_data.template))
			{
				TryWriteStartElement(_f35fc_);
				WriteStringAttribute(_f35fb_, connection_list_data.template);
				output.WriteEndElement();
			}
			if (connection_list_data._f20d5_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit)
			{
				if (connection_list_data._f20d5_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
				{
					TryWriteStartElement(_f35fa_);
					WriteStringAttribute(_f3646_, _f3647_);
					output.WriteEndElement();
				}
				else if (connection_list_data._f20d5_._f20a0_() > 0)
				{
					TryWriteStartElement(_f35fa_);
					foreach (string project_name in connection_list_data._f20d5_._f209e_)
					{
						TryWriteStartElement(_f35fd_);
						WriteStringAttribute(_f3584_, project_name);
						output.WriteEndElement();
					}
					output.WriteEndElement();
				}
			}
			TryWriteStartElement(_f3606_);
			if (connection_list_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, connection_list_data.font_name);
			if (!FTCompare.AlmostEqual(connection_list_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, connection_list_data._fadd_);
			if (connection_list_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, connection_list_data._fade_);
			if (!FTCompare.ColorEqual(connection_list_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, connection_list_data._fadf_);
			if (!FTCompare.IsZero(connection_list_data._f1b12_))
				WriteDoubleAttribute(_f368f_, connection_list_data._f1b12_);
			if (!FTCompare.IsZero(connection_list_data._f1b13_))
				WriteDoubleAttribute(_f3690_, connection_list_data._f1b13_);
			if (!FTCompare.ColorEqual(connection_list_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, connection_list_data._f1b14_);
			if (!FTCompare.ColorEqual(connection_list_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, connection_list_data.header_bg_color);
			if (!connection_list_data._f1b16_)
				WriteBoolAttribute(_f3691_, connection_list_data._f1b16_);
			if (connection_list_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, connection_list_data._f1b18_);
			if ((connection_list_data._f517_) && (connection_list_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (connection_list_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (connection_list_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Writes only the font/layout child, with a smaller set of attributes than the other
		/// tables. _fae0_ is compared with the literal Black and is written under _f3536_, the same
		/// attribute name the other methods use for _f1b14_.
		/// </summary>
		private void _f3879_(FTCircuit._cff_ switching_table_data, string element_name)
		{
			FTCircuit._cff_ _defaults = new FTCircuit._cff_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			TryWriteStartElement(_f3606_);
			if (switching_table_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, switching_table_data.font_name);
			if (!FTCompare.AlmostEqual(switching_table_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, switching_table_data._fadd_);
			if (switching_table_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, switching_table_data._fade_);
			if (!FTCompare.ColorEqual(switching_table_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, switching_table_data._fadf_);
			if (!FTCompare.ColorEqual(switching_table_data._fae0_, Color.Black))
				WriteColorAttribute(_f3536_, switching_table_data._fae0_);
			if ((switching_table_data._f517_) && (switching_table_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (switching_table_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (switching_table_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Like the other table writers, but the section also carries type_name under _f36e7_.
		/// _f2094_ is written under _f36e9_ only when it is not AlmostEqual to the default
		/// instance's value.
		/// </summary>
		private void _f387a_(FTCircuit._cf6_ flex_list_data, string type_name, string element_name)
		{
			FTCircuit._cf6_ _defaults = new FTCircuit._cf6_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			WriteStringAttribute(_f36e7_, type_name);
			// The selection is read from the nested _f2096_ settings and follows the same
			// three-way rule as the other table writers.
			if (flex_list_data._f2096_.CircuitSelection != FTCircuit.TableSettings.CircuitSelectionType.CurrentCircuit)
			{
				if (flex_list_data._f2096_.CircuitSelection == FTCircuit.TableSettings.CircuitSelectionType.AllCircuits)
				{
					TryWriteStartElement(_f35fa_);
					WriteStringAttribute(_f3646_, _f3647_);
					output.WriteEndElement();
				}
				else if (flex_list_data._f2096_._f20a0_() > 0)
				{
					TryWriteStartElement(_f35fa_);
					foreach (string project_name in flex_list_data._f2096_._f209e_)
					{
						TryWriteStartElement(_f35fd_);
						WriteStringAttribute(_f3584_, project_name);
						output.WriteEndElement();
					}
					output.WriteEndElement();
				}
			}
			TryWriteStartElement(_f3606_);
			if (flex_list_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, flex_list_data.font_name);
			if (!FTCompare.AlmostEqual(flex_list_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, flex_list_data._fadd_);
			if (flex_list_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, flex_list_data._fade_);
			if (!FTCompare.ColorEqual(flex_list_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, flex_list_data._fadf_);
			if (!FTCompare.AlmostEqual(flex_list_data._f2094_, _defaults._f2094_))
				WriteDoubleAttribute(_f36e9_, flex_list_data._f2094_);
			if (!FTCompare.IsZero(flex_list_data._f1b12_))
				WriteDoubleAttribute(_f368f_, flex_list_data._f1b12_);
			if (!FTCompare.IsZero(flex_list_data._f1b13_))
				WriteDoubleAttribute(_f3690_, flex_list_data._f1b13_);
			if (!FTCompare.ColorEqual(flex_list_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, flex_list_data._f1b14_);
			if (!FTCompare.ColorEqual(flex_list_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, flex_list_data.header_bg_color);
			if (!flex_list_data._f1b16_)
				WriteBoolAttribute(_f3691_, flex_list_data._f1b16_);
			if (flex_list_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, flex_list_data._f1b18_);
			if ((flex_list_data._f517_) && (flex_list_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (flex_list_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (flex_list_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			output.WriteEndElement();
			output.WriteEndElement();
		}

		/// <summary>
		/// Matches _f387a_ except that it has no circuit-selection block; the section carries both
		/// element_name and type_name before the font/layout child.
		/// </summary>
		private void _f387b_(FTCircuit._cf5_ atatic_table_data, string type_name, string element_name)
		{
			FTCircuit._cf5_ _defaults = new FTCircuit._cf5_();
			TryWriteStartElement(TagSection);
			WriteStringAttribute(TagType, element_name);
			WriteStringAttribute(_f36e7_, type_name);
			TryWriteStartElement(_f3606_);
			if (atatic_table_data.font_name != _defaults.font_name)
				WriteStringAttribute(_f3551_, atatic_table_data.font_name);
			if (!FTCompare.AlmostEqual(atatic_table_data._fadd_, _defaults._fadd_))
				WriteDoubleAttribute(TagHeight, atatic_table_data._fadd_);
			if (atatic_table_data._fade_ != _defaults._fade_)
				_f3747_(TagStyle, atatic_table_data._fade_);
			if (!FTCompare.ColorEqual(atatic_table_data._fadf_, _defaults._fadf_))
				WriteColorAttribute(TagColor, atatic_table_data._fadf_);
			if (!FTCompare.AlmostEqual(atatic_table_data._f2094_, _defaults._f2094_))
				WriteDoubleAttribute(_f36e9_, atatic_table_data._f2094_);
			if (!FTCompare.IsZero(atatic_table_data._f1b12_))
				WriteDoubleAttribute(_f368f_, atatic_table_data._f1b12_);
			if (!FTCompare.IsZero(atatic_table_data._f1b13_))
				WriteDoubleAttribute(_f3690_, atatic_table_data._f1b13_);
			if (!FTCompare.ColorEqual(atatic_table_data._f1b14_, _defaults._f1b14_))
				WriteColorAttribute(_f3536_, atatic_table_data._f1b14_);
			if (!FTCompare.ColorEqual(atatic_table_data.header_bg_color, _defaults.header_bg_color))
				WriteColorAttribute(_f353f_, atatic_table_data.header_bg_color);
			if (!atatic_table_data._f1b16_)
				WriteBoolAttribute(_f3691_, atatic_table_data._f1b16_);
			if (atatic_table_data._f1b18_ != _defaults._f1b18_)
				WriteIntAttribute(_f35cc_, atatic_table_data._f1b18_);
			if ((atatic_table_data._f517_) && (atatic_table_data._f518_))
				WriteStringAttribute(TagAnchor, TagRight + ", " + TagBottom);
			else if (atatic_table_data._f517_)
				WriteStringAttribute(TagAnchor, TagRight);
			else if (atatic_table_data._f518_)
				WriteStringAttribute(TagAnchor, TagBottom);
			// Closes the font/layout element and then the section, leaving the writer at the depth
			// it had on entry.
			output.WriteEndElement();
			output.WriteEndElement();
		}
	}
}
