/*
 * Serializes a circuit into an XML document and reports success as a bool, gzip-compressing it
 * when it is written to a file. Two component passes run first, with cancellation checks between
 * them. The writer and a versioned root element are opened next. Sections then follow in a fixed
 * order: preview, frame text, settings, embedded images, symbols, bill-of-materials lists, static
 * tables, models, parts lists, layers, components and connections. The symbol, list, table and
 * model passes hand out names (symN, listN, static-tableN, modN) and fill the shared idMap, and
 * the component writer receives all of these, so those passes must come before it. With a null
 * filename no document or root element is opened or closed here, and every write goes to the
 * writer already held in this.output.
 */
namespace GalriVia
{
	public partial class FTFileIO
	{
		/// <summary>
		/// Returns false on cancellation, on a read-only target, when the file or writer can't be
		/// created, or when an exception reaches the outer catch; otherwise it returns true. A save
		/// to a file also updates the circuit's file name and timestamp.
		/// </summary>
		public bool _f387d_(string filename, GalriVia.FTCircuit circuit, string _f138f_, bool only_symbol_graphics, bool compress_file, bool save_selection_flag, System.ComponentModel.BackgroundWorker _f2380_)
		{
			// The preview is written only when a whole circuit is saved to a real file. A null
			// filename, a selection save, a background worker or symbol-graphics-only output each
			// turn it off.
			bool writePreview = true;
			if (filename == null || save_selection_flag || _f2380_ != null || only_symbol_graphics)
			{
				writePreview = false;
			}
			// In _f370f_ mode the name and version strings are fixed and the preview is dropped.
			// only_symbol_graphics is forced on, which also suppresses the layer, component and
			// connection sections. The settings and symbol blocks check _f370f_ directly and are
			// skipped as well.
			if (this._f370f_)
			{
				this._f2532_ = "EvviVan Drawing Frame Editor";
				this._f13b6_ = "1.3";
				writePreview = false;
				only_symbol_graphics = true;
			}
			// Both component passes run before any stream is opened, so a cancellation requested
			// during either returns false without touching the target file.
			GalriVia.FTCircuit._f246f_(circuit.Components, _f2380_);
			if (_f2380_ != null && _f2380_.CancellationPending)
			{
				return false;
			}
			GalriVia.FTCircuit._f2478_(circuit.Components);
			if (_f2380_ != null && _f2380_.CancellationPending)
			{
				return false;
			}
			// Setting _f3700_ selects the gzip file path and the BinHex branches for binary
			// payloads below.
			this._f3700_ = true;
			System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
			xmlWriterSettings.Indent = true;
			System.IO.FileStream fileStream = null;
			System.IO.Compression.GZipStream gzipStream = null;
			try
			{
				System.Text.RegularExpressions.MatchEvaluator matchEvaluator = null;
				// imageRefs.bin_ref maps each image path to the number under which its bytes are
				// stored. The same instance supplies the regex evaluator for the frame text and
				// the map handed to the layer writer.
				FTFileIO.bq imageRefs = new FTFileIO.bq();
				if (filename != null)
				{
					if (System.IO.File.Exists(filename))
					{
						// A read-only file is left untouched and the save fails. Otherwise its
						// attributes are reset to Normal, which also clears flags such as Hidden.
						// A failure to reset is ignored, so the open attempt below decides the
						// outcome.
						if ((System.IO.File.GetAttributes(filename) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
						{
							return false;
						}
						try
						{
							System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);
						}
						catch
						{
						}
					}
					try
					{
						if (this._f3700_)
						{
							// FileMode.Create truncates an existing file. The GZipStream is opened
							// with leaveOpen true so fileStream can still be written after the
							// gzip stream is closed. The trailing stamp written at the end depends
							// on this.
							fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Create);
							gzipStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Compress, true);
							this.output = System.Xml.XmlWriter.Create(gzipStream, xmlWriterSettings);
						}
						else
						{
							this.output = System.Xml.XmlWriter.Create(filename, xmlWriterSettings);
						}
					}
					catch
					{
						return false;
					}
					this.output.WriteStartDocument();
					// The format version starts at 2. The first matching feature flag raises it to
					// 8, 6, 5, 4 or 3, checked in that order. The circuit's own requirement from
					// _f2156_ then raises it further if larger. For example, with only _f2152_ set
					// the flags give 6: a requirement of 7 makes it 7, while a requirement of 4
					// leaves 6. In _f370f_ mode the version stays 2.
					int fileVersion = 2;
					if (!this._f370f_)
					{
						if (circuit._f2155_ || circuit._f2154_ || circuit._f2153_)
						{
							fileVersion = 8;
						}
						else if (circuit._f2152_)
						{
							fileVersion = 6;
						}
						else if (circuit._f2150_)
						{
							fileVersion = 5;
						}
						else if (circuit._f214b_)
						{
							fileVersion = 4;
						}
						else if (circuit._f214a_)
						{
							fileVersion = 3;
						}
						int requiredVersion = circuit._f2156_(this._f808_);
						if (requiredVersion > fileVersion)
						{
							fileVersion = requiredVersion;
						}
					}
					// The version number is appended to _f357a_ to form the root element name, so
					// version 8 adds the suffix "8".
					this.TryWriteStartElement(FTFileIO._f357a_ + fileVersion.ToString());
					if (this._f2532_ != null)
					{
						this.WriteStringAttribute(FTFileIO._f357d_, this._f2532_);
					}
					if (this._f13b6_ != null)
					{
						this.WriteStringAttribute(FTFileIO._f357e_, this._f13b6_);
					}
					this._f374e_(filename);
				}
				// Any error inside the preview is swallowed and the save goes on. The inner catch
				// sits inside the section, so the section's end element is still written after a
				// rendering or encoding failure.
				try
				{
					if (writePreview)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f356a_);
						try
						{
							// The preview is requested at 160 by 160. A null or zero-sized bitmap
							// skips both image elements, but the empty section is still closed.
							System.Drawing.Bitmap bitmap = circuit.GetBitmap(160, 160, 16);
							if (bitmap != null && bitmap.Width > 0 && bitmap.Height > 0)
							{
								// The bytes from _c164_._f2cc2_ are stored along with the bitmap's
								// width, height and byte length. A null or empty result skips this
								// element, while the PNG copy below can still be written.
								byte[] metafileBytes = GalriVia._c164_._f2cc2_(bitmap);
								if (metafileBytes != null && metafileBytes.Length > 0)
								{
									this.TryWriteStartElement(FTFileIO._f3665_);
									this.WriteIntAttribute(FTFileIO._f353b_, bitmap.Width);
									this.WriteIntAttribute(FTFileIO.TagHeight, bitmap.Height);
									// The depth attribute is left out when _f259b_ yields 16 for
									// the bitmap's pixel format, so only other depths are
									// recorded.
									if (GalriVia.SharedResources._f259b_(bitmap.PixelFormat) != 16)
									{
										this.WriteIntAttribute(FTFileIO._f353e_, GalriVia.SharedResources._f259b_(bitmap.PixelFormat));
									}
									this.WriteIntAttribute(FTFileIO._f3668_, metafileBytes.Length);
									if (!this._f3700_)
									{
										this.output.WriteBase64(metafileBytes, 0, metafileBytes.Length);
									}
									else
									{
										// The type attribute must precede WriteBinHex, because
										// XmlWriter accepts no attributes once element content has
										// started.
										this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f366a_);
										this.output.WriteBinHex(metafileBytes, 0, metafileBytes.Length);
									}
									this.output.WriteEndElement();
								}
								if (this._f3703_)
								{
									// When _f3703_ is set the same bitmap is also stored as PNG.
									// This copy is always Base64-encoded, whatever _f3700_ is.
									using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
									{
										bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
										byte[] buffer = memoryStream.ToArray();
										this.TryWriteStartElement(FTFileIO._f3666_);
										this.WriteIntAttribute(FTFileIO._f353b_, bitmap.Width);
										this.WriteIntAttribute(FTFileIO.TagHeight, bitmap.Height);
										this.WriteIntAttribute(FTFileIO._f3668_, buffer.Length);
										this.output.WriteBase64(buffer, 0, buffer.Length);
										this.output.WriteEndElement();
									}
								}
								bitmap.Dispose();
							}
						}
						catch
						{
						}
						this.output.WriteEndElement();
					}
				}
				catch
				{
				}
				// Only image primitives (shape _e15f_ without _f90e_) in components without a text
				// box are numbered. A path not yet in the map first reuses the number of an
				// existing key that _f2fc1_ treats as equal. Failing that, it gets the next
				// number, but only if the file exists. For example, path A, a second path equal to
				// A under _f2fc1_, and path B get 1, 1 and 2, leaving imageCount at 2. Missing
				// files get no entry and are not embedded.
				imageRefs.bin_ref = new System.Collections.Generic.Dictionary<string, int>();
				int imageCount = 0;
				foreach (GalriVia.FTComponent component in circuit.Components)
				{
					if (component.GraphProps.text_box == null)
					{
						GalriVia.FTComponent.ComponentGraphics.GraphicsLayer[] layers = component.GraphProps.Layers;
						for (int j = 0; j < layers.Length; j++)
						{
							GalriVia.FTComponent.ComponentGraphics.GraphicsLayer layer = layers[j];
							if (layer.Primitives != null && layer.Primitives.Length > 0)
							{
								GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] elements = layer.Primitives;
								for (int k = 0; k < elements.Length; k++)
								{
									GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive element = elements[k];
									if (element.ShapeKind == GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType._e15f_ && !element._f90e_)
									{
										string image_link = element.image_link;
										if (image_link != null && !imageRefs.bin_ref.ContainsKey(image_link))
										{
											using (System.Collections.Generic.Dictionary<string, int>.KeyCollection.Enumerator enumerator2 = imageRefs.bin_ref.Keys.GetEnumerator())
											{
												while (enumerator2.MoveNext())
												{
													string knownLink = enumerator2.Current;
													if (GalriVia.FTCompare._f2fc1_(knownLink, image_link))
													{
														// The break right after Add is required, since
														// continuing to enumerate a dictionary's keys after
														// adding to it throws InvalidOperationException on
														// the next MoveNext.
														imageRefs.bin_ref.Add(image_link, imageRefs.bin_ref[knownLink]);
														break;
													}
												}
											}
											if (!imageRefs.bin_ref.ContainsKey(image_link) && image_link != null && System.IO.File.Exists(image_link))
											{
												imageCount++;
												imageRefs.bin_ref.Add(image_link, imageCount);
											}
										}
									}
								}
							}
						}
					}
				}
				// The regex captures each background-image value in a text start tag as group bin,
				// with everything before it as group pre. The evaluator from imageRefs, which
				// holds the numbering built above, replaces each whole match. Without
				// RegexOptions.Singleline, '.' doesn't match a newline, so the tag start and the
				// attribute must sit on one line to be found. The result is parsed and copied into
				// output with default attributes, and any parse or write error skips the frame
				// text entirely.
				if (circuit._f210e_ != null && !string.IsNullOrEmpty(circuit._f210e_._f25d9_))
				{
					try
					{
						string text = circuit._f210e_._f25d9_;
						if (!string.IsNullOrEmpty(text))
						{
							string input = text;
							string pattern = "(?<pre>\\<text.*?background-image=\")(?<bin>.*?)\"";
							if (matchEvaluator == null)
							{
								matchEvaluator = new System.Text.RegularExpressions.MatchEvaluator(imageRefs.adu);
							}
							text = System.Text.RegularExpressions.Regex.Replace(input, pattern, matchEvaluator);
						}
						System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(text));
						this.output.WriteNode(reader, true);
					}
					catch
					{
					}
				}
				// In the settings section, most attributes and child elements are written only
				// when they differ from a default, so a plain circuit yields a short element.
				if (!this._f370f_)
				{
					this.TryWriteStartElement(FTFileIO.TagSection);
					this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f3606_);
					if (!string.IsNullOrEmpty(circuit._f2007_))
					{
						this.WriteStringAttribute(FTFileIO._f35b9_, circuit._f2007_);
					}
					if (!string.IsNullOrEmpty(circuit._f2008_))
					{
						this.WriteStringAttribute(FTFileIO._f35c1_, circuit._f2008_);
					}
					if (circuit._f2006_ > 0L)
					{
						this._f3744_(FTFileIO._f35bb_, circuit._f2006_);
					}
					// The description is kept only when it differs, ignoring case, from the file's
					// base name. For example, "PUMP" saved as pump.cir is omitted. With a null
					// filename it is always written.
					if (circuit.description != null && (filename == null || circuit.description.ToLowerInvariant() != System.IO.Path.GetFileNameWithoutExtension(filename).ToLowerInvariant()))
					{
						this.WriteStringAttribute(FTFileIO.TagName, circuit.description);
					}
					if (!string.IsNullOrEmpty(circuit._f2106_))
					{
						this.WriteStringAttribute(FTFileIO._f3660_, circuit._f2106_);
					}
					if (circuit._f110c_ != null && circuit._f110c_.Length > 0)
					{
						this.TryWriteStartElement(FTFileIO._f3677_);
						this.WriteStringAttribute(FTFileIO.TagIdent, circuit._f110c_);
						this.output.WriteEndElement();
					}
					if (circuit._f110d_ != null && circuit._f110d_.Length > 0)
					{
						this.TryWriteStartElement(FTFileIO._f3678_);
						this.WriteStringAttribute(FTFileIO.TagIdent, circuit._f110d_);
						this.output.WriteEndElement();
					}
					if (!string.IsNullOrEmpty(circuit._f110e_))
					{
						this.TryWriteStartElement(FTFileIO._f3679_);
						// The path goes through _f385a_ with a base directory: _f138f_ when it is
						// given, else the directory of the circuit's current file_name.
						this.WriteStringAttribute(FTFileIO._f3584_, _f385a_(circuit._f110e_, (_f138f_ != null) ? _f138f_ : System.IO.Path.GetDirectoryName(circuit.file_name)));
						this.output.WriteEndElement();
					}
					// The page format is stored only when both dimensions are positive. Its two
					// flags appear only when off their defaults: _f2600_ when true and _f2601_
					// when false.
					if (circuit.PageFormat._f1407_ > 0.0 && circuit.PageFormat._f25ff_ > 0.0)
					{
						this.TryWriteStartElement(FTFileIO._f366b_);
						this.WriteDoubleAttribute(FTFileIO._f353b_, circuit.PageFormat._f1407_);
						this.WriteDoubleAttribute(FTFileIO.TagHeight, circuit.PageFormat._f25ff_);
						this._f3736_(FTFileIO._f366c_, circuit.PageFormat.unit);
						if (circuit.PageFormat._f2600_)
						{
							this.WriteBoolAttribute(FTFileIO._f366f_, circuit.PageFormat._f2600_);
						}
						if (!circuit.PageFormat._f2601_)
						{
							this.WriteBoolAttribute(FTFileIO._f3670_, circuit.PageFormat._f2601_);
						}
						this.output.WriteEndElement();
					}
					// The margin element appears when any of the four sides is nonzero according
					// to IsZero. When it is written, all four values and the unit are stored.
					if (!GalriVia.FTCompare.IsZero(circuit._f2015_.left) || !GalriVia.FTCompare.IsZero(circuit._f2015_.top) || !GalriVia.FTCompare.IsZero(circuit._f2015_.right) || !GalriVia.FTCompare.IsZero(circuit._f2015_.bottom))
					{
						this.TryWriteStartElement(FTFileIO._f36d2_);
						this.WriteDoubleAttribute(FTFileIO._f350a_, circuit._f2015_.left);
						this.WriteDoubleAttribute(FTFileIO._f350d_, circuit._f2015_.top);
						this.WriteDoubleAttribute(FTFileIO.TagRight, circuit._f2015_.right);
						this.WriteDoubleAttribute(FTFileIO.TagBottom, circuit._f2015_.bottom);
						this._f3736_(FTFileIO._f366c_, circuit._f2015_.unit);
						this.output.WriteEndElement();
					}
					this.TryWriteStartElement(FTFileIO._f3693_);
					// The stored value is 1.5 times _f1dc5_, converted by _f2fe8_ into unit
					// _f211a_, and that unit is written next to it.
					this.WriteDoubleAttribute(FTFileIO._f3695_, GalriVia.FTConvert._f2fe8_(1.5 * circuit._f1dc5_, circuit._f211a_));
					this._f3736_(FTFileIO._f366c_, circuit._f211a_);
					if (circuit._f211b_)
					{
						this.WriteBoolAttribute(FTFileIO._f360d_, true);
					}
					this.output.WriteEndElement();
					// In the conversion comment, {0} is 0.25 divided by 1.5·_f1dc5_, so with
					// _f1dc5_ equal to 1 it reads about 0.1667. The mm and inch figures are fixed:
					// 0.25 mm equals 0.0098425197 in at 25.4 mm per inch. Formatting goes through
					// the _f3a_ provider.
					this.output.WriteComment(string.Format(FTFileIO._f3a_, "Unit conversion: 1 = {0} M = {1} mm = {2} in", new object[]
					{
						0.25 / (1.5 * circuit._f1dc5_),
						0.25,
						0.0098425197
					}));
					// The element is opened when any of these settings differs from its default.
					// Inside, only the non-default ones become attributes, and _f210d_ is recorded
					// only for the _ea6_ value.
					if (circuit._f210d_ != default(GalriVia.FTCircuit._f210c_) || circuit._f200b_ || circuit._f200d_ || !circuit._f200f_ || circuit._f2011_ != GalriVia.FTCircuit._f2010_.Individual || circuit._f2014_ != default(GalriVia.FTCircuit._f2013_))
					{
						this.TryWriteStartElement(FTFileIO._f364e_);
						if (circuit._f210d_ == GalriVia.FTCircuit._f210c_._ea6_)
						{
							this.WriteStringAttribute(FTFileIO._f364f_, FTFileIO._f362c_);
						}
						if (circuit._f200b_)
						{
							this.WriteBoolAttribute(FTFileIO._f365c_, circuit._f200b_);
						}
						if (circuit._f200d_)
						{
							this.WriteBoolAttribute(FTFileIO._f36bc_, circuit._f200d_);
						}
						if (!circuit._f200f_)
						{
							this.WriteBoolAttribute(FTFileIO._f36f1_, circuit._f200f_);
						}
						if (circuit._f2011_ != GalriVia.FTCircuit._f2010_.Individual)
						{
							this._f3733_(FTFileIO._f365d_, circuit._f2011_);
						}
						this.output.WriteEndElement();
					}
					// A frame reference is written when the frame object has a file name, when its
					// _f25da_ flag is set, or both. The path is made relative in the same way as
					// above.
					if (circuit._f210e_ != null && (!string.IsNullOrEmpty(circuit._f210e_.file_name) || circuit._f210e_._f25da_))
					{
						this.TryWriteStartElement(FTFileIO._f3600_);
						if (!string.IsNullOrEmpty(circuit._f210e_.file_name))
						{
							this.WriteStringAttribute(FTFileIO._f3584_, _f385a_(circuit._f210e_.file_name, (_f138f_ != null) ? _f138f_ : System.IO.Path.GetDirectoryName(circuit.file_name)));
						}
						if (circuit._f210e_._f25da_)
						{
							this.WriteBoolAttribute(FTFileIO._f360d_, true);
						}
						this.output.WriteEndElement();
					}
					try
					{
						// The page division is skipped for selection saves, when _f3708_ is set,
						// and when _f2fbe_ finds it equal to a freshly constructed
						// PageDivisionData. _f1eac_ is compared against a fresh instance's value,
						// so only a non-default value is stored. Errors in this block are
						// swallowed.
						if (!save_selection_flag && !this._f3708_ && circuit.PageDivision != null && !GalriVia.FTCompare._f2fbe_(circuit.PageDivision, new GalriVia.PageDivisionData()))
						{
							this.TryWriteStartElement(FTFileIO._f3601_);
							if (circuit.PageDivision._f25c6_ != null)
							{
								this._f372c_(FTFileIO._f3604_, circuit.PageDivision._f25c6_);
							}
							if (circuit.PageDivision._f25c8_ != null)
							{
								this._f372c_(FTFileIO._f3602_, circuit.PageDivision._f25c8_);
							}
							// The two _f25cb_ values map to two different boolean attributes; any
							// other value writes neither.
							if (circuit.PageDivision._f25cb_ == GalriVia.PageDivisionData._f25ca_._ea9_)
							{
								this.WriteBoolAttribute(FTFileIO._f360d_, true);
							}
							else if (circuit.PageDivision._f25cb_ == GalriVia.PageDivisionData._f25ca_._eaa_)
							{
								this.WriteBoolAttribute("inherit-from-current-paths", true);
							}
							if (circuit.PageDivision._f1eac_ != new GalriVia.PageDivisionData()._f1eac_)
							{
								this.WriteBoolAttribute(FTFileIO._f36ed_, circuit.PageDivision._f1eac_);
							}
							if (circuit.PageDivision._f25c7_ != null)
							{
								this.TryWriteStartElement(FTFileIO._f3605_);
								this.WriteStringArray(FTFileIO.TagValue, circuit.PageDivision._f25c7_);
								this.output.WriteEndElement();
							}
							if (circuit.PageDivision._f25c9_ != null)
							{
								this.TryWriteStartElement(FTFileIO._f3603_);
								this.WriteStringArray(FTFileIO.TagValue, circuit.PageDivision._f25c9_);
								this.output.WriteEndElement();
							}
							this.output.WriteEndElement();
						}
					}
					catch
					{
					}
					// _f3890_ writes _f2025_ inside the settings section, before the optional
					// child elements that follow.
					this._f3890_(circuit._f2025_);
					if (circuit._f667_ != null || circuit._f669_ != null || circuit._f668_ != null)
					{
						this.TryWriteStartElement(FTFileIO._f35ea_);
						if (circuit._f667_ != null)
						{
							this.WriteStringAttribute(FTFileIO._f35eb_, circuit._f667_);
						}
						if (circuit._f669_ != null)
						{
							this.WriteStringAttribute(FTFileIO._f35ec_, circuit._f669_);
						}
						if (circuit._f668_ != null)
						{
							this.WriteStringAttribute(FTFileIO._f35ee_, circuit._f668_);
						}
						this.output.WriteEndElement();
					}
					if (circuit._f1108_ != null)
					{
						this.TryWriteStartElement(FTFileIO._f351c_);
						this.WriteStringAttribute(FTFileIO._f351d_, circuit._f1108_);
						if (circuit._f1109_)
						{
							this.WriteBoolAttribute(FTFileIO._f35e9_, circuit._f1109_);
						}
						this.output.WriteEndElement();
					}
					if (circuit._f2ad1_ != null)
					{
						this.TryWriteStartElement(FTFileIO._f35e2_);
						foreach (GalriVia.FTComponent.ComponentAttribute attribute in circuit._f2ad1_)
						{
							// Attributes marked as inherited are left out when the
							// frame-inheritance flag is set. Without a frame object, no flag is
							// set.
							if (!attribute.inherited || circuit._f210e_ == null || !circuit._f210e_._f25da_)
							{
								this._f386e_(attribute, save_selection_flag);
							}
						}
						this.output.WriteEndElement();
					}
					// This closes the settings section. The parts list settings are written next
					// as a sibling element, with _f362c_ as the second argument.
					this.output.WriteEndElement();
					this._f3872_(circuit.PartsListSettings, FTFileIO._f362c_);
				}
				// The image section holds one element per key in the numbering map, under the
				// ident _f3667_ followed by that key's number. Bytes are read from disk at this
				// point. A file that has vanished, can't be read or is empty is skipped on its own
				// without failing the save.
				if (imageCount > 0)
				{
					this.TryWriteStartElement(FTFileIO.TagSection);
					this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f3663_);
					foreach (string resourcePath in imageRefs.bin_ref.Keys)
					{
						try
						{
							if (System.IO.File.Exists(resourcePath))
							{
								byte[] resourceBytes = System.IO.File.ReadAllBytes(resourcePath);
								if (resourceBytes.Length > 0)
								{
									this.TryWriteStartElement(FTFileIO._f3665_);
									this.WriteStringAttribute(FTFileIO.TagIdent, FTFileIO._f3667_ + imageRefs.bin_ref[resourcePath].ToString());
									this.WriteIntAttribute(FTFileIO._f3668_, resourceBytes.Length);
									if (!this._f3700_)
									{
										this.output.WriteBase64(resourceBytes, 0, resourceBytes.Length);
									}
									else
									{
										this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f366a_);
										this.output.WriteBinHex(resourceBytes, 0, resourceBytes.Length);
									}
									this.output.WriteEndElement();
								}
							}
						}
						catch
						{
						}
					}
					this.output.WriteEndElement();
				}
				// In the symbol section, each component that is not of object type _e134_, or
				// whose _f2ad8_ is positive, becomes one symbol definition numbered in component
				// order: the third such component is "sym3". symbolNames and idMap carry these
				// names and ids on to the component writer.
				if (!this._f370f_)
				{
					this.TryWriteStartElement(FTFileIO.TagSection);
					this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f3574_);
					int symbolCount = 0;
					System.Collections.Generic.Dictionary<GalriVia.FTComponent, string> symbolNames = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, string>();
					System.Collections.Generic.Dictionary<long, int> idMap = new System.Collections.Generic.Dictionary<long, int>();
					foreach (GalriVia.FTComponent symbolComponent in circuit.Components)
					{
						if (symbolComponent.objectType != GalriVia.FTObject.ObjectType._e134_ || symbolComponent._f2ad8_ > 0)
						{
							symbolCount++;
							this.TryWriteStartElement(FTFileIO._f3582_);
							string symbolName = "sym" + symbolCount.ToString();
							symbolNames[symbolComponent] = symbolName;
							this.WriteStringAttribute(FTFileIO.TagIdent, symbolName);
							this.WriteDoubleAttribute(FTFileIO._f353b_, symbolComponent.GraphProps.extent.Width);
							this.WriteDoubleAttribute(FTFileIO.TagHeight, symbolComponent.GraphProps.extent.Height);
							if (symbolComponent.GraphProps.text_box != null)
							{
								GalriVia.FTComponent.ComponentGraphics.FTTextBox textBox = symbolComponent.GraphProps.text_box;
								this.TryWriteStartElement(FTFileIO._f3573_);
								// A text box is stored as a single text primitive at the origin,
								// built from the box's font, height, color and lines. When _f2775_
								// is set, the alternate lines in _f276a_ replace Lines.
								GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive textElement = default(GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive);
								string[] lines = textBox.Lines;
								if (textBox._f2775_)
								{
									lines = textBox._f276a_;
								}
								textElement.AddText(new GalriVia.PointD(0.0, 0.0), textBox.font_name, textBox._fade_, textBox.height, textBox._f2773_, textBox._f2774_, 0.0, 1.0, 1.0, textBox.color, System.Drawing.Color.Transparent, lines, 0L);
								this._f386b_(textElement, null, null);
								this.output.WriteEndElement();
							}
							else
							{
								// When _f26df_ is set, the component's graphics are swapped for a
								// clone during writing. Each connector flagged _f2b05_ is attached
								// to the component so _f2aff_ can run, then detached with the flag
								// set back to true. The original graphics object is restored once
								// the variants are written, so the live component keeps its own
								// graphics.
								GalriVia.FTComponent.ComponentGraphics originalGraphics = null;
								if (symbolComponent._f26df_)
								{
									originalGraphics = symbolComponent.GraphProps;
									symbolComponent.GraphProps = originalGraphics.Clone(true, false);
									foreach (GalriVia.FTConnector symbolConnector in (System.Collections.IEnumerable)symbolComponent)
									{
										if (symbolConnector._f2b05_)
										{
											symbolConnector.component = symbolComponent;
											symbolConnector._f2aff_();
											symbolConnector.component = null;
											symbolConnector._f2b05_ = true;
										}
									}
								}
								GalriVia.FTComponent.ComponentGraphics.GraphicsLayer[] symbolLayers = symbolComponent.GraphProps.Layers;
								for (int i = 0; i < symbolLayers.Length; i++)
								{
									GalriVia.FTComponent.ComponentGraphics.GraphicsLayer layer = symbolLayers[i];
									// Each layer goes to _f388b_ together with the image numbering
									// map and the shared idMap, which is later passed to the
									// component writer as well.
									this._f388b_(only_symbol_graphics, save_selection_flag, imageRefs.bin_ref, idMap, layer);
								}
								// In each variant and option, empty strings and false flags are
								// left out. Errors in this block are swallowed, so the symbol
								// element is still closed and the original graphics are restored.
								try
								{
									if (symbolComponent.GraphProps._f270e_ != null)
									{
										GalriVia.FTComponent.ComponentGraphics._c129_[] variants = symbolComponent.GraphProps._f270e_;
										for (int l = 0; l < variants.Length; l++)
										{
											GalriVia.FTComponent.ComponentGraphics._c129_ variant = variants[l];
											this.TryWriteStartElement("variant");
											if (!string.IsNullOrEmpty(variant.id))
											{
												this.WriteStringAttribute(FTFileIO.TagIdent, variant.id);
											}
											if (!string.IsNullOrEmpty(variant.descr))
											{
												this.WriteStringAttribute(FTFileIO.TagName, variant.descr);
											}
											if (!string.IsNullOrEmpty(variant._f270d_))
											{
												this.WriteStringAttribute(FTFileIO.TagValue, variant._f270d_);
											}
											if (variant.options != null)
											{
												GalriVia.FTComponent.ComponentGraphics._c129_._c12a_[] options = variant.options;
												for (int m = 0; m < options.Length; m++)
												{
													GalriVia.FTComponent.ComponentGraphics._c129_._c12a_ option = options[m];
													this.TryWriteStartElement("option");
													if (!string.IsNullOrEmpty(option.id))
													{
														this.WriteStringAttribute(FTFileIO.TagIdent, option.id);
													}
													if (!string.IsNullOrEmpty(option.descr))
													{
														this.WriteStringAttribute(FTFileIO.TagName, option.descr);
													}
													if (!string.IsNullOrEmpty(option._f270a_))
													{
														this.WriteStringAttribute("show-layers", option._f270a_);
													}
													if (!string.IsNullOrEmpty(option._f270b_))
													{
														this.WriteStringAttribute("hide-layers", option._f270b_);
													}
													if (option._f270c_)
													{
														this.WriteBoolAttribute("hide-others", option._f270c_);
													}
													this.output.WriteEndElement();
												}
											}
											this.output.WriteEndElement();
										}
									}
								}
								catch
								{
								}
								if (originalGraphics != null)
								{
									symbolComponent.GraphProps = originalGraphics;
								}
							}
							this.output.WriteEndElement();
						}
					}
					this.output.WriteEndElement();
					// Bill-of-materials lists are written only when _f214e_ is set. Each
					// qualifying list object has its Ident set to "listN" in component order, and
					// the same name is recorded for its component so the component's reference
					// matches. The new Ident stays on the list object after the save.
					System.Collections.Generic.Dictionary<GalriVia.FTComponent, string> bomListNames = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, string>();
					if (circuit._f214e_)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f36e5_);
						int bomListCount = 0;
						foreach (GalriVia.FTComponent bomComponent in circuit.Components)
						{
							if (bomComponent.GraphProps.text_box != null && bomComponent.GraphProps.text_box._f2778_ && bomComponent.GraphProps.text_box._f2770_ != null && bomComponent.GraphProps.text_box._f2770_._f2097_ != null)
							{
								bomListCount++;
								bomListNames[bomComponent] = "list" + bomListCount.ToString();
								bomComponent.GraphProps.text_box._f2770_._f2097_.Ident = bomListNames[bomComponent];
								bomComponent.GraphProps.text_box._f2770_._f2097_.WriteTo(this.output);
							}
						}
						this.output.WriteEndElement();
					}
					// Static tables follow the same scheme with "static-tableN" names, and
					// save_selection_flag is passed on to each table's writer.
					System.Collections.Generic.Dictionary<GalriVia.FTComponent, string> staticTableNames = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, string>();
					if (circuit._f214f_)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f36ee_);
						int staticTableCount = 0;
						foreach (GalriVia.FTComponent tableComponent in circuit.Components)
						{
							if (tableComponent.GraphProps.text_box != null && tableComponent.GraphProps.text_box._f2779_ && tableComponent.GraphProps.text_box._f276f_ != null && tableComponent.GraphProps.text_box._f276f_._f2092_ != null)
							{
								staticTableCount++;
								staticTableNames[tableComponent] = "static-table" + staticTableCount.ToString();
								tableComponent.GraphProps.text_box._f276f_._f2092_.Ident = staticTableNames[tableComponent];
								tableComponent.GraphProps.text_box._f276f_._f2092_.WriteTo(this.output, save_selection_flag);
							}
						}
						this.output.WriteEndElement();
					}
					System.Collections.Generic.Dictionary<GalriVia.FTComponent, string> modelNames = new System.Collections.Generic.Dictionary<GalriVia.FTComponent, string>();
					// Models are de-duplicated by comparing binaries with _f2fc0_. A repeat takes
					// the name of the first matching entry, since its index plus one equals the
					// count at the time that entry was added. For example, binaries X, Y and X
					// name their components mod1, mod2 and mod1, and only two model elements are
					// written.
					if (circuit._f214d_)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f36da_);
						int modelCount = 0;
						System.Collections.Generic.List<byte[]> modelBinaries = new System.Collections.Generic.List<byte[]>();
						foreach (GalriVia.FTComponent modelComponent in circuit.Components)
						{
							if (modelComponent._f261a_._f29e2_ != null)
							{
								int existingModel = 0;
								for (int j2 = 0; j2 < modelBinaries.Count; j2++)
								{
									if (GalriVia.FTCompare._f2fc0_(modelComponent._f261a_._f29e2_.binary, modelBinaries[j2]))
									{
										existingModel = j2 + 1;
										modelNames[modelComponent] = "mod" + existingModel.ToString();
										break;
									}
								}
								if (existingModel < 1)
								{
									modelCount++;
									modelBinaries.Add(modelComponent._f261a_._f29e2_.binary);
									this.TryWriteStartElement(FTFileIO._f36db_);
									string modelName = "mod" + modelCount.ToString();
									modelNames[modelComponent] = modelName;
									this.WriteStringAttribute(FTFileIO.TagIdent, modelName);
									this.WriteIntAttribute(FTFileIO._f357e_, modelComponent._f261a_._f29e2_.version);
									this.WriteIntAttribute(FTFileIO._f3668_, modelComponent._f261a_._f29e2_.binary.Length);
									if (!this._f3700_)
									{
										this.output.WriteBase64(modelComponent._f261a_._f29e2_.binary, 0, modelComponent._f261a_._f29e2_.binary.Length);
									}
									else
									{
										this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f366a_);
										this.output.WriteBinHex(modelComponent._f261a_._f29e2_.binary, 0, modelComponent._f261a_._f29e2_.binary.Length);
									}
									this.output.WriteEndElement();
								}
							}
						}
						this.output.WriteEndElement();
					}
					// Each parts list is written only when its entry collection _f207d_ is not
					// null; its description becomes the ident.
					if (circuit._f207e_ != null)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f361e_);
						foreach (GalriVia.FTCircuit._cf2_ partsList in circuit._f207e_)
						{
							if (partsList._f207d_ != null)
							{
								this.TryWriteStartElement(FTFileIO._f3627_);
								this.WriteStringAttribute(FTFileIO.TagIdent, partsList.description);
								if (!string.IsNullOrEmpty(partsList.comment))
								{
									this.WriteStringAttribute(FTFileIO._f360b_, partsList.comment);
								}
								if (!string.IsNullOrEmpty(partsList._f2071_))
								{
									this.WriteStringAttribute(FTFileIO._f361c_, partsList._f2071_);
								}
								// The seven geometry values are stored only when _f2072_ is false,
								// together with the false flag itself.
								if (!partsList._f2072_)
								{
									this.WriteBoolAttribute(FTFileIO._f361f_, partsList._f2072_);
									this.WriteDoubleAttribute(FTFileIO._f3620_, partsList._f2073_);
									this.WriteDoubleAttribute(FTFileIO._f3621_, partsList._f2074_);
									this.WriteDoubleAttribute(FTFileIO._f3622_, partsList._f2075_);
									this.WriteDoubleAttribute(FTFileIO._f3623_, partsList._f2076_);
									this.WriteDoubleAttribute(FTFileIO._f3624_, partsList._f2077_);
									this.WriteDoubleAttribute(FTFileIO._f3625_, partsList._f2078_);
									this.WriteDoubleAttribute(FTFileIO._f3626_, partsList._f2079_);
								}
								foreach (GalriVia.FTCircuit._cf2_._cf3_ symbolEntry in partsList._f207d_)
								{
									this.TryWriteStartElement(FTFileIO._f3628_);
									this.WriteStringAttribute(FTFileIO.TagName, symbolEntry._f207a_);
									// Symbol entry values are stored only when off their defaults,
									// as judged by AlmostEqual: 1 for _f0_ and _f1_, and 0 for
									// rotation, _f3dc_ and _f3dd_.
									if (!GalriVia.FTCompare.AlmostEqual(symbolEntry._f0_, 1f))
									{
										this.WriteDoubleAttribute(FTFileIO._f356f_, symbolEntry._f0_);
									}
									if (!GalriVia.FTCompare.AlmostEqual(symbolEntry._f1_, 1f))
									{
										this.WriteDoubleAttribute(FTFileIO._f3570_, symbolEntry._f1_);
									}
									if (!GalriVia.FTCompare.AlmostEqual(symbolEntry.rotation, 0f))
									{
										this.WriteDoubleAttribute(FTFileIO._f354b_, symbolEntry.rotation);
									}
									if (!GalriVia.FTCompare.AlmostEqual(symbolEntry._f3dc_, 0f))
									{
										this.WriteDoubleAttribute(FTFileIO._f3571_, symbolEntry._f3dc_);
									}
									if (!GalriVia.FTCompare.AlmostEqual(symbolEntry._f3dd_, 0f))
									{
										this.WriteDoubleAttribute(FTFileIO._f3572_, symbolEntry._f3dd_);
									}
									if (symbolEntry._f207b_ != null && symbolEntry._f207b_.Count > 0)
									{
										foreach (string key in symbolEntry._f207b_.Keys)
										{
											this.TryWriteStartElement(FTFileIO._f362b_);
											this.WriteStringAttribute(FTFileIO._f3584_, key);
											// The cast requires every value in _f207b_ to be a
											// string. Any other type throws, and the outer catch
											// then fails the whole save.
											this.WriteStringAttribute(FTFileIO._f3585_, (string)symbolEntry._f207b_[key]);
											this.output.WriteEndElement();
										}
									}
									this.output.WriteEndElement();
								}
								this.output.WriteEndElement();
							}
						}
						this.output.WriteEndElement();
					}
					// WriteRaw inserts _f2016_ without escaping or checks, so it must already be
					// well-formed XML for the document to remain valid.
					if (circuit._f2016_ != null && only_symbol_graphics)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, "evaluation");
						this.output.WriteRaw(circuit._f2016_);
						this.output.WriteEndElement();
					}
					if (!only_symbol_graphics)
					{
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f3612_);
						if (circuit.ActiveLayer != 1)
						{
							this.WriteIntAttribute(FTFileIO._f356c_, circuit.ActiveLayer);
						}
						if (!circuit.KeepOwnLayer)
						{
							this.WriteBoolAttribute(FTFileIO._f3619_, false);
						}
						if (circuit._f124e_)
						{
							this.WriteBoolAttribute(FTFileIO._f362f_, true);
						}
						// Indices 0 to 255 are read, so a non-null Layers must have at least 256
						// entries; a null Layers writes no layer elements. A layer is written only
						// when its name, editability, visibility, _f393_, style or color differs
						// from the default, and its ident is the index as text.
						for (int k2 = 0; k2 < 256; k2++)
						{
							GalriVia.FTCircuit.DrawingLayer layerInfo = (circuit.Layers == null) ? null : circuit.Layers[k2];
							if (layerInfo != null && (layerInfo.description != null || !layerInfo.editable || !layerInfo.visible || layerInfo._f393_ > -1.0 || layerInfo._f102e_ != GalriVia.LineStyle.STY_STDLINE || !GalriVia.FTCompare.ColorEqual(layerInfo.color, System.Drawing.Color.Transparent)))
							{
								this.TryWriteStartElement(FTFileIO._f3613_);
								this.WriteStringAttribute(FTFileIO.TagIdent, k2.ToString());
								if (layerInfo.description != null && layerInfo.description.Length > 0)
								{
									this.WriteStringAttribute(FTFileIO.TagName, layerInfo.description);
								}
								if (!layerInfo.editable)
								{
									this.WriteBoolAttribute(FTFileIO._f3615_, layerInfo.editable);
								}
								if (!layerInfo.visible)
								{
									this.WriteBoolAttribute(FTFileIO._f3616_, layerInfo.visible);
								}
								if (!GalriVia.FTCompare.AlmostEqual(layerInfo._f393_, -1f))
								{
									this.WriteDoubleAttribute(FTFileIO._f352e_, layerInfo._f393_);
								}
								if (layerInfo._f102e_ != GalriVia.LineStyle.STY_STDLINE)
								{
									this._f3730_(FTFileIO.TagStyle, layerInfo._f102e_);
								}
								if (!GalriVia.FTCompare.ColorEqual(layerInfo.color, System.Drawing.Color.Transparent))
								{
									this.WriteColorAttribute(FTFileIO.TagColor, layerInfo.color);
								}
								this.output.WriteEndElement();
							}
						}
						this.output.WriteEndElement();
						this.TryWriteStartElement(FTFileIO.TagSection);
						this.WriteStringAttribute(FTFileIO.TagType, FTFileIO._f3578_);
						// Only top-level components, those whose GroupParent is null, are passed
						// to _f387c_. Each call receives every name map built above together with
						// idMap.
						foreach (GalriVia.FTComponent circuitComponent in circuit.Components)
						{
							if (circuitComponent.GroupParent == null)
							{
								this._f387c_(circuitComponent, symbolNames, modelNames, bomListNames, staticTableNames, idMap, save_selection_flag);
							}
						}
						// In a second pass, each connector on any layer that has a connection and
						// a line with at least one point goes through _f386a_. These connection
						// elements follow all component elements within the same section.
						foreach (GalriVia.FTComponent lineComponent in circuit.Components)
						{
							GalriVia.FTComponent.ComponentGraphics graphics = lineComponent.GraphProps;
							if (graphics.Layers.Length > 0)
							{
								GalriVia.FTComponent.ComponentGraphics.GraphicsLayer[] graphicsLayers = graphics.Layers;
								for (int n = 0; n < graphicsLayers.Length; n++)
								{
									GalriVia.FTComponent.ComponentGraphics.GraphicsLayer graphicsLayer = graphicsLayers[n];
									if (graphicsLayer.Connectors != null)
									{
										foreach (GalriVia.FTConnector connector in graphicsLayer.Connectors)
										{
											if (connector.connection != null && connector.line != null && connector.line.GraphProps.point != null && connector.line.GraphProps.point.Count > 0)
											{
												this._f386a_(connector, save_selection_flag);
											}
										}
									}
								}
							}
						}
						this.output.WriteEndElement();
					}
				}
				if (filename != null)
				{
					// The order matters when closing. The XmlWriter is closed first so its
					// buffered output reaches the gzip stream. Closing the gzip stream then writes
					// the compressed trailer into fileStream, which stays open. Only after that
					// are the eight stamp bytes appended.
					this.output.WriteEndElement();
					this.output.WriteEndDocument();
					this.output.Flush();
					this.output.Close();
					if (this._f3700_)
					{
						if (gzipStream != null)
						{
							gzipStream.Close();
							gzipStream.Dispose();
						}
						try
						{
							// _f2560_ is set once to the current UTC ticks while it is zero, and
							// the same value is reused by later saves. It is copied through an
							// unmanaged buffer into eight bytes in the machine's native byte
							// order. Any failure here skips the stamp but keeps the save
							// successful.
							if (GalriVia.SharedResources._f2560_ == 0L)
							{
								GalriVia.SharedResources._f2560_ = System.DateTime.UtcNow.Ticks;
							}
							System.IntPtr stampBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
							System.Runtime.InteropServices.Marshal.Copy(new long[]
							{
								GalriVia.SharedResources._f2560_
							}, 0, stampBuffer, 1);
							byte[] stampBytes = new byte[8];
							System.Runtime.InteropServices.Marshal.Copy(stampBuffer, stampBytes, 0, stampBytes.Length);
							fileStream.Write(stampBytes, 0, stampBytes.Length);
							System.Runtime.InteropServices.Marshal.FreeHGlobal(stampBuffer);
						}
						catch
						{
						}
						fileStream.Close();
					}
					// For file saves, the circuit records the file's last write time as a Windows
					// file time, takes filename as its file name, and has _f215d_ cleared.
					if (filename != null && System.IO.File.Exists(filename))
					{
						System.DateTime lastWriteTimeUtc = System.IO.File.GetLastWriteTimeUtc(filename);
						circuit._f20fd_ = lastWriteTimeUtc.ToFileTime();
					}
					circuit.file_name = filename;
					circuit._f215d_ = false;
				}
				return true;
			}
			catch
			{
				// After an exception, both streams are disposed with their own errors ignored, and
				// the method falls through to return false.
				try
				{
					if (gzipStream != null)
					{
						gzipStream.Dispose();
					}
				}
				catch
				{
				}
				try
				{
					if (fileStream != null)
					{
						fileStream.Dispose();
					}
				}
				catch
				{
				}
			}
			return false;
		}
	}
}
