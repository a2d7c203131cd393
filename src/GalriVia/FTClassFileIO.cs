/*
 * Writes a list of export configurations to an indented XML file. Each configuration becomes one
 * element whose attributes hold only the settings that differ from a freshly built
 * ExportConfiguration(""). The result is true only when filename is non-null and every write
 * succeeds; any exception is swallowed and reported as false.
 */
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia {
	public partial class FTFileIO {
		/// <summary>
		/// Returns false without writing when filename is null. The output field is assigned before
		/// any Write helper runs, and the same field is used to end elements, flush and close.
		/// </summary>
		public bool SaveXMLExportConfiguration(string filename, List<ExportConfiguration> export_conf_list) {
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;

			try {
				if (filename != null) {
					output = XmlWriter.Create(filename, settings);
					output.WriteStartDocument();
					TryWriteStartElement(fluiddraw5); // begin root element
						TryWriteStartElement(TagSection); // begin element export configurations
						WriteStringAttribute(type, _f361d_);

						// Reference values for the diff. A setting is written only when it differs
						// from this default, so a reader that starts each entry from
						// ExportConfiguration("") and applies the attributes present gets the same
						// values back. Changing that constructor's defaults changes what absent
						// attributes mean in files already saved.
						ExportConfiguration def_conf = new ExportConfiguration("");

						// write all the export configurations
						foreach (ExportConfiguration export_conf in export_conf_list) {
							TryWriteStartElement(_f361c_);

							// The description is written unconditionally, unlike the settings
							// below.
							WriteStringAttribute(TagIdent, export_conf.description);
							if (export_conf.aspect != def_conf.aspect) WriteBoolAttribute(_f3696_, export_conf.aspect);
							if (export_conf._f24e9_ != def_conf._f24e9_) WriteBoolAttribute(_f3697_, export_conf._f24e9_);
							if (export_conf._fd8e_ != def_conf._fd8e_) WriteBoolAttribute(_f3699_, export_conf._fd8e_);
							if (export_conf._fd8f_ != def_conf._fd8f_) WriteBoolAttribute(_f369a_, export_conf._fd8f_);
							if (export_conf._fd90_ != def_conf._fd90_) WriteBoolAttribute(_f369b_, export_conf._fd90_);
							if (export_conf._f24df_ != def_conf._f24df_) WriteBoolAttribute(_f369c_, export_conf._f24df_);
							if (export_conf._f24e0_ != def_conf._f24e0_) WriteBoolAttribute(_f369d_, export_conf._f24e0_);
							if (export_conf._f24e1_ != def_conf._f24e1_) WriteBoolAttribute(_f36fc_, export_conf._f24e1_);
							if (export_conf._f24e2_ != def_conf._f24e2_) WriteBoolAttribute(_f369e_, export_conf._f24e2_);
							if (export_conf._f24e3_ != def_conf._f24e3_) WriteBoolAttribute(_f369f_, export_conf._f24e3_);
							if (export_conf._f24e4_ != def_conf._f24e4_) WriteBoolAttribute(_f36a0_, export_conf._f24e4_);
							if (export_conf._f24e5_ != def_conf._f24e5_) WriteBoolAttribute(_f36a1_, export_conf._f24e5_);
							if (export_conf.transparent != def_conf.transparent) WriteBoolAttribute(_f36a2_, export_conf.transparent);
							// The pen width is a double, so it is compared with FTCompare.AlmostEqual
							// rather than with != to avoid writing values that differ only by
							// rounding noise.
							if (!FTCompare.AlmostEqual(export_conf._f393_, def_conf._f393_)) WriteDoubleAttribute(_f352e_, export_conf._f393_);
							if (export_conf._f24ea_ != def_conf._f24ea_) WriteIntAttribute(_f3698_, export_conf._f24ea_);
							if (export_conf._f0_ != def_conf._f0_) WriteIntAttribute(_f356f_, export_conf._f0_);
							if (export_conf._f1_ != def_conf._f1_) WriteIntAttribute(_f3570_, export_conf._f1_);
							if (export_conf._fd8a_ != def_conf._fd8a_) WriteIntAttribute(_f36a3_, export_conf._fd8a_);
							if (export_conf._fd8b_ != def_conf._fd8b_) WriteIntAttribute(_f36a4_, export_conf._fd8b_);
							if (export_conf._fd8c_ != def_conf._fd8c_) WriteIntAttribute(_f36a5_, export_conf._fd8c_);
							if (export_conf._fd8d_ != def_conf._fd8d_) WriteIntAttribute(_f36a6_, export_conf._fd8d_);
							if (export_conf.res != def_conf.res) WriteIntAttribute(_f36a7_, export_conf.res);
							if (export_conf._fd96_ != def_conf._fd96_) WriteIntAttribute(_f353e_, export_conf._fd96_);
							if (export_conf.export_con_d != def_conf.export_con_d) WriteBoolAttribute(_f36a9_, export_conf.export_con_d);
							if (export_conf.export_con_e != def_conf.export_con_e) WriteBoolAttribute(_f36aa_, export_conf.export_con_e);
							if (export_conf.export_con_p != def_conf.export_con_p) WriteBoolAttribute(_f36ab_, export_conf.export_con_p);
							if (export_conf.export_con_h != def_conf.export_con_h) WriteBoolAttribute(_f36ac_, export_conf.export_con_h);
							if (export_conf.export_con_m != def_conf.export_con_m) WriteBoolAttribute(_f36ad_, export_conf.export_con_m);
							if (export_conf.export_con_el != def_conf.export_con_el) WriteBoolAttribute(_f36ae_, export_conf.export_con_el);
							if (export_conf._f24e8_ != def_conf._f24e8_) WriteBoolAttribute(_f36af_, export_conf._f24e8_);
							// Colors use FTCompare.ColorEqual instead of !=, so whether an
							// unchanged color is skipped depends on that helper's notion of
							// equality.
							if (!FTCompare.ColorEqual(export_conf.color, def_conf.color)) WriteColorAttribute(TagColor, export_conf.color);

							// Font data is written only when a font is set, as three attributes:
							// family name, style and size. A missing font leaves all three absent.
							if (export_conf.font != null) {
								WriteStringAttribute(_f3551_, export_conf.font.Name);
								_f3747_(TagStyle, export_conf.font.Style);
								WriteDoubleAttribute(TagHeight, export_conf.font.Size);
							}

							// Formats are always written, joined with semicolons: a list of "png"
							// and "svg" becomes "png;svg", and an empty list gives an empty
							// attribute. A null list throws here, which turns the whole save into
							// false.
							WriteStringAttribute(_f36a8_, string.Join(";", export_conf.formats.ToArray()));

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

			// Reached when filename is null or when any write threw.
			return false;
		}
	}
}
