using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia {
	public partial class FTFileIO {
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
					_f3754_(fluiddraw5); // begin root element
						_f3754_(_f3581_); // begin element export configurations
						_f3751_(type, _f361d_);

						// A preset built with an empty description supplies the default values. An
						// attribute is written only when its value differs from this default, so a
						// reader must fall back to the same defaults for any attribute that is
						// missing.
						ExportConfiguration def_conf = new ExportConfiguration("");

						// write all the export configurations
						foreach (ExportConfiguration export_conf in export_conf_list) {
							_f3754_(_f361c_);

							_f3751_(_f35b6_, export_conf.description);
							if (export_conf.aspect != def_conf.aspect) _f372a_(_f3696_, export_conf.aspect);
							if (export_conf._f24e9_ != def_conf._f24e9_) _f372a_(_f3697_, export_conf._f24e9_);
							if (export_conf._fd8e_ != def_conf._fd8e_) _f372a_(_f3699_, export_conf._fd8e_);
							if (export_conf._fd8f_ != def_conf._fd8f_) _f372a_(_f369a_, export_conf._fd8f_);
							if (export_conf._fd90_ != def_conf._fd90_) _f372a_(_f369b_, export_conf._fd90_);
							if (export_conf._f24df_ != def_conf._f24df_) _f372a_(_f369c_, export_conf._f24df_);
							if (export_conf._f24e0_ != def_conf._f24e0_) _f372a_(_f369d_, export_conf._f24e0_);
							if (export_conf._f24e1_ != def_conf._f24e1_) _f372a_(_f36fc_, export_conf._f24e1_);
							if (export_conf._f24e2_ != def_conf._f24e2_) _f372a_(_f369e_, export_conf._f24e2_);
							if (export_conf._f24e3_ != def_conf._f24e3_) _f372a_(_f369f_, export_conf._f24e3_);
							if (export_conf._f24e4_ != def_conf._f24e4_) _f372a_(_f36a0_, export_conf._f24e4_);
							if (export_conf._f24e5_ != def_conf._f24e5_) _f372a_(_f36a1_, export_conf._f24e5_);
							if (export_conf.transparent != def_conf.transparent) _f372a_(_f36a2_, export_conf.transparent);
							// The pen width is a double, so it is compared with FTCompare._f2c3b_
							// rather than with != to avoid writing values that differ only by
							// rounding noise.
							if (!FTCompare._f2c3b_(export_conf._f393_, def_conf._f393_)) _f3729_(_f352e_, export_conf._f393_);
							if (export_conf._f24ea_ != def_conf._f24ea_) _f372d_(_f3698_, export_conf._f24ea_);
							if (export_conf._f0_ != def_conf._f0_) _f372d_(_f356f_, export_conf._f0_);
							if (export_conf._f1_ != def_conf._f1_) _f372d_(_f3570_, export_conf._f1_);
							if (export_conf._fd8a_ != def_conf._fd8a_) _f372d_(_f36a3_, export_conf._fd8a_);
							if (export_conf._fd8b_ != def_conf._fd8b_) _f372d_(_f36a4_, export_conf._fd8b_);
							if (export_conf._fd8c_ != def_conf._fd8c_) _f372d_(_f36a5_, export_conf._fd8c_);
							if (export_conf._fd8d_ != def_conf._fd8d_) _f372d_(_f36a6_, export_conf._fd8d_);
							if (export_conf.res != def_conf.res) _f372d_(_f36a7_, export_conf.res);
							if (export_conf._fd96_ != def_conf._fd96_) _f372d_(_f353e_, export_conf._fd96_);
							if (export_conf.export_con_d != def_conf.export_con_d) _f372a_(_f36a9_, export_conf.export_con_d);
							if (export_conf.export_con_e != def_conf.export_con_e) _f372a_(_f36aa_, export_conf.export_con_e);
							if (export_conf.export_con_p != def_conf.export_con_p) _f372a_(_f36ab_, export_conf.export_con_p);
							if (export_conf.export_con_h != def_conf.export_con_h) _f372a_(_f36ac_, export_conf.export_con_h);
							if (export_conf.export_con_m != def_conf.export_con_m) _f372a_(_f36ad_, export_conf.export_con_m);
							if (export_conf.export_con_el != def_conf.export_con_el) _f372a_(_f36ae_, export_conf.export_con_el);
							if (export_conf._f24e8_ != def_conf._f24e8_) _f372a_(_f36af_, export_conf._f24e8_);
							// Colors are compared with FTCompare._f2fca_ rather than reference
							// or operator equality.
							if (!FTCompare._f2fca_(export_conf.color, def_conf.color)) _f372f_(_f352f_, export_conf.color);

							// Font face, style and size are written for every preset that has a
							// font, regardless of the font defaults above. A null font writes none
							// of the three.
							if (export_conf.font != null) {
								_f3751_(_f3551_, export_conf.font.Name);
								_f3747_(_f3537_, export_conf.font.Style);
								_f3729_(_f353c_, export_conf.font.Size);
							}

							// Formats are joined with ';'. For example, ["png", "svg"] becomes
							// "png;svg", and an empty list becomes an empty attribute. A format
							// name that contains ';' would split into two when read back.
							_f3751_(_f36a8_, string.Join(";", export_conf.formats.ToArray()));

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
