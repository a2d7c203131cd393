/*
 * Persists six keyed sets, user variables plus five name collections, to one XML file and reads
 * them back into Hashtables in the same order. The file also offers static GZip helpers that
 * compress a file, compress an XOR-transformed string, or decompress a file. SaveXMLSets and
 * LoadXMLSets each open, use and close their stream within one call through the shared output and
 * input fields. Every method catches all exceptions and signals trouble only through its return
 * value or through partly filled results.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;

using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GalriVia {
	public partial class FTFileIO {

		// sets
		public bool SaveXMLSets(string filename, Hashtable user_vars, Hashtable observed_gates, Hashtable observed_signals, Hashtable disabled_gates, Hashtable hilighted_gates, Hashtable controller_slots) {
			// Each Hashtable becomes one sets element tagged by its type attribute. Only user_vars
			// keeps its values, as symbol children with a name and a value. The other five
			// contribute keys alone, and LoadXMLSets gives every key back the value true. A
			// user_vars value that is not a string fails the cast below, and the save returns
			// false.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			try {
				if (filename != null) {
					output = XmlWriter.Create(filename, settings);
					output.WriteStartDocument();
					TryWriteStartElement(fluiddraw5);
					TryWriteStartElement(sets); // begin element user variables
					WriteStringAttribute(type, user_vars_set);
					foreach (string var in user_vars.Keys) {
						TryWriteStartElement(symbol);
						WriteStringAttribute(varname, var);
						WriteStringAttribute(var_value, (string)user_vars[var]);
						output.WriteEndElement();
					}
					output.WriteEndElement();

					TryWriteStartElement(sets);
					WriteStringAttribute(type, observed_gates_set);
					// Keys are copied into a string array for WriteStringCollectionElement.
					// Non-string keys make CopyTo throw, failing the save.
					string[] gate_names = new string[observed_gates.Keys.Count];
					observed_gates.Keys.CopyTo(gate_names, 0);
					WriteStringCollectionElement(observed_gate, gate_names);
					output.WriteEndElement();

					TryWriteStartElement(sets);
					WriteStringAttribute(type, observed_signals_set);
					gate_names = new string[observed_signals.Keys.Count];
					observed_signals.Keys.CopyTo(gate_names, 0);
					WriteStringCollectionElement(observed_signal, gate_names);
					output.WriteEndElement();

					TryWriteStartElement(sets);
					WriteStringAttribute(type, disabled_gates_set);
					gate_names = new string[disabled_gates.Keys.Count];
					disabled_gates.Keys.CopyTo(gate_names, 0);
					WriteStringCollectionElement(disabled_gate, gate_names);
					output.WriteEndElement();

					TryWriteStartElement(sets);
					WriteStringAttribute(type, hilighted_gates_set);
					gate_names = new string[hilighted_gates.Keys.Count];
					hilighted_gates.Keys.CopyTo(gate_names, 0);
					WriteStringCollectionElement(hilighted_gate, gate_names);
					output.WriteEndElement();

					TryWriteStartElement(sets);
					WriteStringAttribute(type, controller_slots_set);
					gate_names = new string[controller_slots.Keys.Count];
					controller_slots.Keys.CopyTo(gate_names, 0);
					WriteStringCollectionElement(controller_slot, gate_names);
					output.WriteEndElement();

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

		/// <summary>
		/// Returns the tables in SaveXMLSets' parameter order: user variables, observed gates,
		/// observed signals, disabled gates, highlighted gates, controller slots. A missing file
		/// yields six empty tables. A parse error stops reading but keeps whatever was already
		/// added, so a partial load looks like a complete one.
		/// </summary>
		public Hashtable[] LoadXMLSets(string filename) {
			Hashtable user_vars = new Hashtable();
			Hashtable observed_gates = new Hashtable();
			Hashtable observed_signals = new Hashtable();
			Hashtable disabled_gates = new Hashtable();
			Hashtable hilighted_gates = new Hashtable();
			Hashtable controller_slots = new Hashtable();

			if (File.Exists(filename)) {
				try {

					// create a reader and open the file
					input = XmlReader.Create(filename);

					// parse the file
					while (input.Read()) {
						if (input.NodeType == XmlNodeType.Element &&
							input.Name == fluiddraw5) {

							while (input.Read()) {
								if (input.NodeType == XmlNodeType.Element) {
									if (input.Name == sets) {
										if (ReadStringAttribute(type, "") == user_vars_set) {
											while (input.Read()) {
												if (input.NodeType == XmlNodeType.Element) {
													if (input.Name == symbol) {
														string var_name = ReadStringAttribute(varname, "");
														// A symbol needs both a non-empty name and a
														// non-empty value to be kept. A repeated name makes
														// Hashtable.Add throw, which ends the whole load
														// through the outer catch.
														if (var_name.Length > 0) {
															string val = ReadStringAttribute(var_value, "");
															if (val.Length > 0) user_vars.Add(var_name, val);
														}
													}
												}
												else if (input.NodeType == XmlNodeType.EndElement) {
													break;
												}
											}
										}
										else if (ReadStringAttribute(type, "") == observed_gates_set) {
											// This loop runs at most once. It advances one node to
											// reach the collection element, reads every name from
											// it and breaks; a null result also breaks. Each name
											// is stored with the value true.
											while (input.Read()) {
												string[] gate_names = ReadStringCollectionElement(observed_gate, null);
												if (gate_names == null) break;
												foreach (string gate_name in gate_names) observed_gates.Add(gate_name, true);
												break;
											}
										}
										else if (ReadStringAttribute(type, "") == observed_signals_set) {
											while (input.Read()) {
												string[] gate_names = ReadStringCollectionElement(observed_signal, null);
												if (gate_names == null) break;
												foreach (string gate_name in gate_names) observed_signals.Add(gate_name, true);
												break;
											}
										}
										else if (ReadStringAttribute(type, "") == disabled_gates_set) {
											while (input.Read()) {
												string[] gate_names = ReadStringCollectionElement(disabled_gate, null);
												if (gate_names == null) break;
												foreach (string gate_name in gate_names) disabled_gates.Add(gate_name, true);
												break;
											}
										}
										else if (ReadStringAttribute(type, "") == hilighted_gates_set) {
											while (input.Read()) {
												string[] gate_names = ReadStringCollectionElement(hilighted_gate, null);
												if (gate_names == null) break;
												foreach (string gate_name in gate_names) hilighted_gates.Add(gate_name, true);
												break;
											}
										}
										else if (ReadStringAttribute(type, "") == controller_slots_set) {
											while (input.Read()) {
												string[] slots = ReadStringCollectionElement(controller_slot, null);
												if (slots == null) break;
												foreach (string slot in slots) controller_slots.Add(slot, true);
												break;
											}
										}
									}
								}
								else if (input.NodeType == XmlNodeType.EndElement) {
									break;
								}
							}
						}
					}
				}
				catch { }
				finally {
					// close the reader
					if (input != null) input.Close();
					// Reset so the field does not keep referring to a closed reader.
					input = null;
				}
			}

			return new Hashtable[] { user_vars, observed_gates, observed_signals, disabled_gates, hilighted_gates, controller_slots };
		}

		// compresses the file src into the file dest
		public static bool _f38ac_(string src, string dest) {
			// Reads the whole source into one in-memory array sized to the file length before
			// compressing.
			try {
				FileStream src_stream = new FileStream(src, FileMode.Open, FileAccess.Read, FileShare.Read);
				byte[] data = new byte[src_stream.Length];
				src_stream.Read(data, 0, data.Length);
				src_stream.Close();

				MemoryStream compressed = new MemoryStream();
				// leaveOpen is true so that closing the GZipStream, which writes the final
				// compressed block, leaves the MemoryStream usable for the copy below.
				GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress, true);
				gzip.Write(data, 0, data.Length);
				gzip.Close();

				FileStream dest_stream = File.Create(dest, (int)compressed.Length, FileOptions.WriteThrough);
				// GetBuffer returns the internal array, which can be longer than the data, so only
				// the first Length bytes are written.
				dest_stream.Write(compressed.GetBuffer(), 0, (int)compressed.Length);
				dest_stream.Flush();
				dest_stream.Close();
				return true;
			}
			catch { }

			return false;
		}

		// scrambles the string str and writes it compressed into the file dest
		public static bool CompressScrambledString(string str, string dest) {
			try {
				// Encoding.ASCII turns every character outside the 7-bit range into '?', so such
				// characters cannot be recovered.
				byte[] data = Encoding.ASCII.GetBytes(str);
				// Each byte is XORed with the same constant, and XORing again with that constant
				// restores it. Reading the result back therefore needs decompression followed by
				// this same loop; DecompressFile does only the first step.
				for (int i = 0; i < data.Length; i++) data[i] ^= 193;

				MemoryStream compressed = new MemoryStream();
				GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress, true);
				gzip.Write(data, 0, data.Length);
				gzip.Close();

				FileStream dest_stream = File.Create(dest, (int)compressed.Length, FileOptions.WriteThrough);
				dest_stream.Write(compressed.GetBuffer(), 0, (int)compressed.Length);
				dest_stream.Flush();
				dest_stream.Close();
				return true;
			}
			catch { }

			return false;
		}

		// decompresses the file src into the file dest
		public static bool DecompressFile(string src, string dest) {
			// The whole source is decompressed into memory before dest is created. A corrupt or
			// non-GZip source therefore throws before dest is touched, and the method returns
			// false.
			try {
				FileStream src_stream = new FileStream(src, FileMode.Open, FileAccess.Read, FileShare.Read);
				GZipStream gzip = new GZipStream(src_stream, CompressionMode.Decompress);
				MemoryStream decompressed = new MemoryStream();
				gzip.CopyTo(decompressed);
				src_stream.Close();
				gzip.Close();

				FileStream dest_stream = File.Create(dest, (int)decompressed.Length, FileOptions.WriteThrough);
				dest_stream.Write(decompressed.GetBuffer(), 0, (int)decompressed.Length);
				dest_stream.Flush();
				dest_stream.Close();
				return true;
			}
			catch { }

			return false;
		}
	}
}
