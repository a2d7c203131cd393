using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia {
	public partial class FTClassFileIO {
		/// <summary>
		/// Writes every preset as a child of a single sets element and returns true only when the
		/// whole document was written. A null filename or any exception during writing returns
		/// false.
		/// </summary>
		public bool SaveXMLExportConfiguration(string filename, List<ExportConfiguration> export_conf_list) {
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			try {
				if (filename != null) {
					output = XmlWriter.Create(filename, settings);
					output.WriteStartDocument();
					BeginElement(fluiddraw5); // begin root element
						BeginElement(sets); // begin element export configurations
						WriteStringAttribute(type, controller_slot);

						// A preset built with an empty description supplies the default values. An
						// attribute is written only when its value differs from this default, so a
						// reader must fall back to the same defaults for any attribute that is
						// missing.
						ExportConfiguration def_conf = new ExportConfiguration("");

						// write all the export configurations
						foreach (ExportConfiguration export_conf in export_conf_list) {
							BeginElement(conf_v13);

							WriteStringAttribute(name, export_conf.description);
							if (export_conf.aspect != def_conf.aspect) WriteAttribute(aspect_attr, export_conf.aspect);
							if (export_conf.resolution != def_conf.resolution) WriteAttribute(resolution_attr, export_conf.resolution);
							if (export_conf.size_x != def_conf.size_x) WriteAttribute(size_x_attr, export_conf.size_x);
							if (export_conf.size_y != def_conf.size_y) WriteAttribute(size_y_attr, export_conf.size_y);
							if (export_conf.top != def_conf.top) WriteAttribute(top_attr, export_conf.top);
							if (export_conf.bottom != def_conf.bottom) WriteAttribute(bottom_attr, export_conf.bottom);
							if (export_conf.left != def_conf.left) WriteAttribute(left_attr, export_conf.left);
							if (export_conf.right != def_conf.right) WriteAttribute(right_attr, export_conf.right);
							if (export_conf.font_name != def_conf.font_name) WriteAttribute(font_name_attr, export_conf.font_name);
							if (export_conf.font_style != def_conf.font_style) WriteAttribute(font_style_attr, export_conf.font_style);
							if (export_conf.font_size != def_conf.font_size) WriteAttribute(font_size_attr, export_conf.font_size);
							if (export_conf.antialias != def_conf.antialias) WriteAttribute(antialias_attr, export_conf.antialias);
							if (export_conf.transparent != def_conf.transparent) WriteAttribute(transparent_attr, export_conf.transparent);
							// The scale is a double, so it is compared with FTCompare.DoubleEqual
							// rather than with != to avoid writing values that differ only by
							// rounding noise.
							if (!FTCompare.DoubleEqual(export_conf.scale, def_conf.scale)) WriteDoubleAttribute(scale_attr, export_conf.scale);
							if (export_conf.print_scale != def_conf.print_scale) WriteIntAttribute(print_scale_attr, export_conf.print_scale);
							if (export_conf.auto_left_spacing != def_conf.auto_left_spacing) WriteIntAttribute(auto_left_spacing_attr, export_conf.auto_left_spacing);
							if (export_conf.le_width != def_conf.le_width) WriteIntAttribute(le_width_attr, export_conf.le_width);
							if (export_conf.le_x0 != def_conf.le_x0) WriteIntAttribute(le_x0_attr, export_conf.le_x0);
							if (export_conf.le_y0 != def_conf.le_y0) WriteIntAttribute(le_y0_attr, export_conf.le_y0);
							if (export_conf.use_le_width != def_conf.use_le_width) WriteIntAttribute(use_le_width_attr, export_conf.use_le_width);
							if (export_conf.tr_width != def_conf.tr_width) WriteIntAttribute(tr_width_attr, export_conf.tr_width);
							if (export_conf.res != def_conf.res) WriteIntAttribute(res_attr, export_conf.res);
							if (export_conf.quality != def_conf.quality) WriteIntAttribute(quality, export_conf.quality);
							if (export_conf.export_con_d != def_conf.export_con_d) WriteAttribute(export_con_d_attr, export_conf.export_con_d);
							if (export_conf.export_con_e != def_conf.export_con_e) WriteAttribute(export_con_e_attr, export_conf.export_con_e);
							if (export_conf.export_con_p != def_conf.export_con_p) WriteAttribute(export_con_p_attr, export_conf.export_con_p);
							if (export_conf.export_con_h != def_conf.export_con_h) WriteAttribute(export_con_h_attr, export_conf.export_con_h);
							if (export_conf.export_con_m != def_conf.export_con_m) WriteAttribute(export_con_m_attr, export_conf.export_con_m);
							if (export_conf.export_con_el != def_conf.export_con_el) WriteAttribute(export_con_el_attr, export_conf.export_con_el);
							if (export_conf.export_symbol_toggle_label != def_conf.export_symbol_toggle_label) WriteAttribute(export_symbol_toggle_label_attr, export_conf.export_symbol_toggle_label);
							// Colors are compared with FTCompare.ColorEqual rather than reference
							// or operator equality.
							if (!FTCompare.ColorEqual(export_conf.color, def_conf.color)) WriteColorAttribute(color, export_conf.color);

							// Font face, style and size are written for every preset that has a
							// font, regardless of the font defaults above. A null font writes none
							// of the three.
							if (export_conf.font != null) {
								WriteStringAttribute(font_face, export_conf.font.Name);
								WriteEnumerationAttribute(font_style, export_conf.font.Style);
								WriteDoubleAttribute(font_size, export_conf.font.Size);
							}

							// Formats are joined with ';'. For example, ["png", "svg"] becomes
							// "png;svg", and an empty list becomes an empty attribute. A format
							// name that contains ';' would split into two when read back.
							WriteStringAttribute(formats_attr, string.Join(";", export_conf.formats.ToArray()));

							output.WriteEndElement();
						}
						output.WriteEndElement(); // end element export configurations

					output.WriteEndElement(); // end root element
					output.WriteEndDocument();
					output.Flush();
					output.Close();
					return true;
				}
			}
			catch { }

			return false;
		}
	}
}
