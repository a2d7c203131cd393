/*
 * Reads and writes document files and provides the XML attribute writers used while saving. A file
 * on disk is plain XML, gzip-compressed XML, or XML that is gzip-compressed and then encrypted
 * with a password-derived Rijndael key behind a fixed header. _f3712_ detects that header, and
 * _f1ffc_, _f1ffe_ and _f1fff_ build the cipher streams. _f3721_ turns any of the three forms into
 * one byte array, and _f3727_ loads that array or a streamed fallback into the shared reader
 * input. The many small writers each put one attribute onto the shared writer output, and they
 * report a failure as false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GalriVia
{
	/// <summary>
	/// document read/write object
	///
	/// read/write document information in a specific file format.
	/// </summary>
	public partial class FTFileIO
	{
		private string _f36ff_ { get { return _f35b5_; } }
		/// <summary>
		/// Each static tag property from here down to _f36fe_ reads one fixed slot of TagNames,
		/// slots 458 through 519 in order. Inserting or moving an entry in TagNames therefore
		/// changes the spelling of every later tag that is written to a document or matched against
		/// one.
		/// </summary>
		public static string _f36c1_ { get { return TagNames[458]; } }
		public static string _f36c2_ { get { return TagNames[459]; } }
		public static string _f36c3_ { get { return TagNames[460]; } }
		public static string _f36c4_ { get { return TagNames[461]; } }
		public static string _f36c5_ { get { return TagNames[462]; } }
		public static string _f36c6_ { get { return TagNames[463]; } }
		public static string _f36c7_ { get { return TagNames[464]; } }
		public static string _f36c8_ { get { return TagNames[465]; } }
		public static string _f36c9_ { get { return TagNames[466]; } }
		public static string _f36ca_ { get { return TagNames[467]; } }
		public static string _f36cb_ { get { return TagNames[468]; } }
		public static string _f36cc_ { get { return TagNames[469]; } }
		public static string _f36cd_ { get { return TagNames[470]; } }
		public static string _f36ce_ { get { return TagNames[471]; } }
		public static string _f36cf_ { get { return TagNames[472]; } }
		public static string _f36d0_ { get { return TagNames[473]; } }
		public static string _f36d1_ { get { return TagNames[474]; } }
		public static string _f36d2_ { get { return TagNames[475]; } }
		public static string _f36d3_ { get { return TagNames[476]; } }
		public static string _f36d4_ { get { return TagNames[477]; } }
		public static string _f36d5_ { get { return TagNames[478]; } }
		public static string _f36d6_ { get { return TagNames[479]; } }
		public static string _f36d7_ { get { return TagNames[480]; } }
		public static string _f36d8_ { get { return TagNames[481]; } }
		public static string _f36d9_ { get { return TagNames[482]; } }
		public static string _f36da_ { get { return TagNames[483]; } }
		public static string _f36db_ { get { return TagNames[484]; } }
		public static string _f36dc_ { get { return TagNames[485]; } }
		public static string _f36dd_ { get { return TagNames[486]; } }
		public static string _f36de_ { get { return TagNames[487]; } }
		public static string _f36df_ { get { return TagNames[488]; } }
		public static string _f36e0_ { get { return TagNames[489]; } }
		public static string _f36e1_ { get { return TagNames[490]; } }
		public static string _f36e2_ { get { return TagNames[491]; } }
		public static string _f36e3_ { get { return TagNames[492]; } }
		public static string _f36e4_ { get { return TagNames[493]; } }
		public static string _f36e5_ { get { return TagNames[494]; } }
		public static string _f36e6_ { get { return TagNames[495]; } }
		public static string _f36e7_ { get { return TagNames[496]; } }
		public static string _f36e8_ { get { return TagNames[497]; } }
		public static string _f36e9_ { get { return TagNames[498]; } }
		public static string _f36ea_ { get { return TagNames[499]; } }
		public static string _f36eb_ { get { return TagNames[500]; } }
		public static string _f36ec_ { get { return TagNames[501]; } }
		public static string _f36ed_ { get { return TagNames[502]; } }
		public static string _f36ee_ { get { return TagNames[503]; } }
		public static string _f36ef_ { get { return TagNames[504]; } }
		public static string _f36f0_ { get { return TagNames[505]; } }
		public static string _f36f1_ { get { return TagNames[506]; } }
		public static string _f36f2_ { get { return TagNames[507]; } }
		public static string _f36f3_ { get { return TagNames[508]; } }
		public static string _f36f4_ { get { return TagNames[509]; } }
		public static string _f36f5_ { get { return TagNames[510]; } }
		public static string _f36f6_ { get { return TagNames[511]; } }
		public static string _f36f7_ { get { return TagNames[512]; } }
		public static string _f36f8_ { get { return TagNames[513]; } }
		public static string _f36f9_ { get { return TagNames[514]; } }
		public static string _f36fa_ { get { return TagNames[515]; } }
		public static string _f36fb_ { get { return TagNames[516]; } }
		public static string _f36fc_ { get { return TagNames[517]; } }
		public static string _f36fd_ { get { return TagNames[518]; } }
		public static string _f36fe_ { get { return TagNames[519]; } }
		/// <summary>
		/// Upper-cases the label only when SharedResources._f252e_ is set, and otherwise returns it
		/// unchanged. A null label throws only in the upper-case branch.
		/// </summary>
		private static string _f202b_(string label) { if (SharedResources._f252e_) return label.ToUpper(); return label; }
		/// <summary>
		/// Default password callback: it ignores both arguments and always returns null.
		/// </summary>
		private static string _f13d0_(GalriVia.FTFileIO xml, string file_name) { return null; }
		/// <summary>
		/// Starts as _f13d0_, so invoking the delegate before a caller installs its own yields null
		/// rather than a null-delegate exception.
		/// </summary>
		public AskForPasswordDelegate _f370d_ = _f13d0_;
		/// <summary>
		/// The getter always yields true, and the setter discards whatever is assigned.
		/// </summary>
		private bool _f3700_ { get { return true; } set { } }

		private List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive> _f3710_ = new List<FTComponent.ComponentGraphics.GraphicsLayer.Primitive>();

		public FTFileIO(ComponentLibrary kb)
		{
			// A null library is replaced by an empty ComponentLibrary, so _f808_ is non-null from
			// construction on.
			_f808_ = kb;

			if (_f808_ == null)
				_f808_ = new ComponentLibrary();
		}

		/// <summary>
		/// Copied from SharedResources._f252d_ when the instance is created, so later changes to
		/// the shared value do not reach an existing object.
		/// </summary>
		private double _f252d_ = SharedResources._f252d_;


		/// <summary>
		/// Checks the name of the node that the reader input is positioned on against eight tags.
		/// The comparison is exact and case-sensitive, and input must already be set or the call
		/// throws.
		/// </summary>
		private bool _f3711_()
		{
			return ((input.Name == _f357a_) || (input.Name == _f357b_) || (input.Name == _f357c_) || (input.Name == _f36bd_) || (input.Name == _f36be_) || (input.Name == _f36cb_) || (input.Name == _f36ce_) || (input.Name == _f36fb_));
		}

		public bool _f3702_ = true;
		/// <summary>
		/// Compares the next bytes of the stream with SharedResources._f2531_. On a match the
		/// stream is left just past the header, which is where _f1ffe_ expects the cipher text to
		/// start. On a mismatch the position is restored, so the caller can inspect the same bytes
		/// again. Any exception is swallowed and reported as false.
		/// </summary>
		private static bool _f3712_(FileStream stream)
		{
			try
			{
				long position = stream.Position;
				byte[] header = SharedResources._f2531_;
				byte[] buffer = new byte[header.Length];
				// A read shorter than the header, for example from a file smaller than it, counts
				// as a mismatch without any byte comparison.
				bool matches = (stream.Read(buffer, 0, header.Length) == header.Length);

				if (matches)
				{
					for (int i = 0; i < header.Length; i++)
					{
						if (header[i] != buffer[i])
						{
							matches = false;
							break;
						}
					}
				}

				if (!matches)
					stream.Position = position;

				return matches;
			}
			catch 
			{
			}

			return false;
		}

		/// <summary>
		/// check if file is encrypted
		/// </summary>
		/// <param name="file_name"></param>
		/// <returns></returns>
		public bool _f3716_(string file_name)
		{
			// Opens the file read-only and lets other readers share it. A missing, locked or
			// unreadable file is reported as false instead of raising.
			try
			{
				using (FileStream stream = new FileStream(file_name, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					return _f3712_(stream);
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Checks a password by decrypting the whole file and discarding the output. The result is
		/// true only when the header matches and every block decrypts without an exception. A wrong
		/// password normally makes the final padding check of the decryptor throw, which becomes
		/// false. A file without the header gives false whatever the password.
		/// </summary>
		public bool _f3717_(string file_name, string password)
		{
			try
			{
				using (FileStream stream = new FileStream(file_name, FileMode.Open, FileAccess.Read, FileShare.Read, 1000000))
				{
					if (_f3712_(stream))
					{
						using (_c1ed_ decrypt = _f1ffe_(stream, password))
						{
							// The buffer exists only to drain the decrypted stream, and its
							// contents are never examined. The loop stops when Read returns 0 at
							// the end of the data.
							byte[] all = new byte[1000000];
							int read = 0;
							do
							{
								read = decrypt._f1b22_.Read(all, 0, all.Length);
							}
							while (read > 0);
							
							return true;
						}
					}
				}
			}
			catch 
			{
			}

			return false;
		}

		/// <summary>
		/// Key and IV come from one PasswordDeriveBytes instance in sequence: first 32 bytes for
		/// the key (256 bits), then the next 16 bytes for the IV, which matches the default 128-bit
		/// Rijndael block. Reading them in another order or in other sizes produces different
		/// values, and files written before the change could no longer be decrypted.
		/// </summary>
		private static RijndaelManaged _f1ffc_(string password)
		{
			RijndaelManaged rijndael = new RijndaelManaged();

			// salt placeholder, must match the salt used by the document files
			byte[] salt = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };

			PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, salt);

			rijndael.Key = deriveBytes.GetBytes(32);
			rijndael.IV = deriveBytes.GetBytes(16);
			
			return rijndael;
		}

		/// <summary>
		/// Wraps inputStream in a read-mode _c1ed_ built from a decryptor for the password, and
		/// hands the rijndael object over as well. The stream must already sit just after the
		/// header, as _f3712_ leaves it.
		/// </summary>
		private static _c1ed_ _f1ffe_(Stream inputStream, string password)
		{
			RijndaelManaged rijndael = _f1ffc_(password);
			ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
			
			return new _c1ed_(inputStream, decryptor, CryptoStreamMode.Read, rijndael);
		}

		/// <summary>
		/// Write-mode counterpart built from the same key derivation, so data it encrypts with a
		/// password can be read back through _f1ffe_ with that same password.
		/// </summary>
		private static _c1ed_ _f1fff_(Stream outputStream, string password)
		{
			RijndaelManaged rijndael = _f1ffc_(password);
			ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
			
			return new _c1ed_(outputStream, encryptor, CryptoStreamMode.Write, rijndael);
		}


		/// <summary>
		/// decrypt a file
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="_f12e8_"></param>
		/// <returns></returns>
		public static byte[] _f3721_(string filename, string _f12e8_)
		{
			// The flag produced by the full overload is dropped here.
			bool maxCompression;

			return _f3721_(filename, _f12e8_, out maxCompression);
		}

		/// <summary>
		/// decrypt a file
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="_f12e8_"></param>
		/// <returns></returns>
		public static byte[] _f3721_(string filename, string _f12e8_, out bool _f3701_)
		{
			// The out flag is cleared first, so every early return and every failure reports
			// false.
			FileStream inputStream = null;
			_f3701_ = false;
			try
			{
				// Returns null at once when _c1ad_._f30c5_() is below 1,000,000,000, unless the
				// lower-cased name ends with "img.db". A null filename throws at ToLower, and the
				// outer catch turns that into null.
				if ((_c1ad_._f30c5_() < 1000000000) && (!filename.ToLower().EndsWith("img.db")))
					return null;

				if (filename != null && File.Exists(filename))
				{
					// The first line is read as text to detect plain XML. For an empty file
					// ReadLine gives null, the StartsWith call below then throws, and the outer
					// catch returns null.
					string first_line = string.Empty;
					using (StreamReader reader = new StreamReader(filename))
					{
						first_line = reader.ReadLine();
					}
					
					using (inputStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read, 1000000))
					{
						if (inputStream != null)
						{
							if (inputStream.CanRead)
							{
								// Plain XML is returned byte for byte, with no decryption or
								// decompression. A short read returns null rather than a partial
								// document.
								if (first_line.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
								{
									int read = 0;
									byte[] data = new byte[inputStream.Length];
									try { read = inputStream.Read(data, 0, data.Length); }
									catch { read = 0; }
									if (read != data.Length) return null;
									return data;
								}

								long total = 0;
								List<byte[]> chunks = new List<byte[]>();
								byte[] last_array = null;
								int lastLength = 0;
								_c1ed_ decrypt = null;
								GZipStream gzip = null;
								MemoryStream memory = null;
								try
								{
									int minimumChunk = 1000000;
									// The chunk size starts at the file length and is raised to at
									// least minimumChunk, so small files still decompress in
									// 1,000,000-byte buffers.
									long chunkSize = inputStream.Length;

									// Decryption is tried only when the password is non-empty and
									// the header matches, and the decrypted data is then read as
									// gzip. With a password but no header, the file falls through
									// to the unencrypted check below.
									if (_f12e8_ != null && _f12e8_.Length > 0 && _f3712_(inputStream))
									{
										decrypt = _f1ffe_(inputStream, _f12e8_);
										gzip = new GZipStream(decrypt._f1b22_, CompressionMode.Decompress);
									}
									else
									{
										// Reads nine bytes and rewinds, so gzip later sees the
										// stream from its start. The first two bytes, read with
										// BitConverter.ToUInt16, must equal 35615 for gzip to be
										// used. Byte 8 equal to 2 also sets the out flag. With any
										// other start, gzip stays null and the method returns
										// null.
										byte[] bytes = new byte[9];
										inputStream.Read(bytes, 0, 9);
										inputStream.Position = 0;

										if (BitConverter.ToUInt16(bytes, 0) == 35615)
										{
											if (bytes[8] == 2)
												_f3701_ = true;

											gzip = new GZipStream(inputStream, CompressionMode.Decompress);
										}
									}

									if (gzip != null)
									{
										// Worked example: for a 300,000-byte file chunkSize
										// becomes 1,000,000. Decompressing 2,500,000 bytes then
										// fills chunks of 1,000,000, 1,000,000 and 500,000 bytes,
										// and the third chunk is not full, so the loop stops. With
										// exactly 2,000,000 bytes, the third pass reads 0 bytes
										// and is not stored, and last_array stays the second, full
										// chunk.
										if (chunkSize < minimumChunk) chunkSize = minimumChunk;
										byte[] buffer;
										int count;
										do
										{
											buffer = new byte[chunkSize];
											count = 0;
											int part;
											// Read may return fewer bytes than requested, so the
											// buffer is filled by repeated calls. Only a
											// completely filled buffer makes the outer loop try
											// for more data.
											while (count < buffer.Length && (part = gzip.Read(buffer, count, buffer.Length - count)) > 0)
												count += part;
											if (count > 0)
											{
												total += count;
												chunks.Add(buffer);
												lastLength = count;
												last_array = buffer;
											}
										}
										while (count >= buffer.Length);
									}
								}
								catch
								{
									// Any failure while decrypting or decompressing discards all
									// chunks by zeroing total. A truncated or undecryptable file
									// therefore yields null and never partial data.
									total = 0;
								}

								if (memory != null)
								{
									memory.Close();
									memory.Dispose();
								}
								// gzip is closed before decrypt, because gzip reads from decrypt's
								// stream. Closing a GZipStream created without leaveOpen also
								// closes the stream it wraps.
								if (gzip != null)
								{
									gzip.Close();
									gzip.Dispose();
								}
								if (decrypt != null)
								{
									decrypt.Close();
									decrypt.Dispose();
								}

								// Joins the chunks into one array of exactly total bytes. Every
								// buffer other than last_array (compared by reference) is copied
								// whole, and last_array contributes only lastLength bytes. In the
								// 2,500,000 example this copies 1,000,000, then 1,000,000, then
								// the first 500,000 bytes of the third buffer. A failed allocation
								// for a very large total falls into the catch and gives null.
								if (total > 0)
								{
									try
									{
										byte[] output = new byte[total];
										int offset = 0;
										foreach (byte[] item in chunks)
										{
											if (item != last_array)
											{
												Buffer.BlockCopy(item, 0, output, offset, item.Length);
												offset += item.Length;
											}
											else
												Buffer.BlockCopy(item, 0, output, offset, lastLength);
										}

										return output;
									}
									catch
									{
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}

			return null;
		}

		/// <summary>
		/// resultant xml is loaded to input
		/// </summary>
		/// <param name="ms"></param>
		/// <returns></returns>
		public bool _f3726_(Stream ms)
		{
			// CloseInput makes the new reader own the stream, so disposing input later closes ms
			// too. The result only reports whether input is non-null. If Create throws, input
			// keeps its earlier value, which is why _f3727_ clears it before calling.
			if (ms != null)
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.CloseInput = true;

				try
				{
					if (ms != null)
						input = XmlReader.Create(ms, settings);
				}
				catch
				{
				}

				return (input != null);
			}

			return false;
		}

		/// <summary>
		/// resultant xml is loaded to input
		/// </summary>
		/// <param name="ms"></param>
		/// <returns></returns>
		public bool _f3726_(MemoryStream ms)
		{
			if (ms != null)
			{
				// Same as the Stream overload; it is the one chosen whenever the argument's static
				// type is MemoryStream.
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.CloseInput = true;

				try
				{
					if (ms != null)
						input = XmlReader.Create(ms, settings);
				}
				catch
				{
				}

				return (input != null);
			}

			return false;
		}

		/// <summary>
		/// resultant xml is loaded to input
		/// </summary>
		/// <param name="all"></param>
		/// <returns></returns>
		public bool _f3726_(byte[] all)
		{
			if (all != null)
			{
				// Wraps the array in a non-writable MemoryStream without copying it. Because ms is
				// typed MemoryStream, overload resolution calls the MemoryStream overload above,
				// and the reader then owns the stream.
				MemoryStream ms = new MemoryStream(all, 0, all.Length, false);
				return _f3726_(ms);
			}

			return false;
		}

		/// <summary>
		/// resultant xml is loaded to input
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private bool _f3727_(string filename)
		{
			// Cleared first, so the final input != null reflects only this call.
			input = null;

			if (filename != null && File.Exists(filename))
			{
				try
				{
					// First attempt: decode the whole file into memory with the instance password
					// through _f3721_, which also sets _f3701_. If that gives null or the reader
					// cannot be created, the code below streams the file instead.
					byte[] data = _f3721_(filename, password, out _f3701_);

					if (data != null)
					{
						if (_f3726_(data))
							return true;
					}

					// Streaming fallback. It is reached, for example, when _f3721_ returned null
					// because of its early threshold check. It detects the format the same way but
					// never buffers the whole content.
					string first_line = string.Empty;
					using (StreamReader reader = new StreamReader(filename))
					{
						first_line = reader.ReadLine();
					}
					
					if (first_line.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
						input = XmlReader.Create(filename);
					else
					{
						_c1ed_ csDecrypt = null;
						System.IO.Compression.GZipStream gzip = null;

						FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

						// With a non-empty password and a matching header, the file is decrypted
						// and then decompressed. Otherwise it must start with the same two-byte
						// gzip value, or the stream is closed and false is returned.
						if (password != null && password.Length > 0 && _f3712_(fs))
						{
							csDecrypt = _f1ffe_(fs, password);
							gzip = new GZipStream(csDecrypt._f1b22_, CompressionMode.Decompress);
						}
						else
						{
							byte[] bytes = new byte[2];
							fs.Read(bytes, 0, 2);
							fs.Position = 0;

							if (BitConverter.ToUInt16(bytes, 0) != 35615)
							{
								fs.Close();
								return false;
							}

							gzip = new GZipStream(fs, CompressionMode.Decompress);
						}

						// With CloseInput set, disposing input closes gzip and, through it, the
						// FileStream. fs is closed by hand only when creating the reader fails,
						// because nothing else owns it at that point.
						XmlReaderSettings settings = new XmlReaderSettings();
						settings.CloseInput = true;
						try
						{
							input = XmlReader.Create(gzip, settings);
						}
						catch
						{
							fs.Close();
						}
					}
				}
				catch
				{
				}
			}

			return (input != null);
		}

		private bool _f3728_(string internal_name, CompassDirection value)
		{
			try
			{
				// Only the matching branch writes a value. A value outside the eight directions
				// leaves an empty attribute but still returns true. The written names are the keys
				// of direction_offset.
				output.WriteStartAttribute(internal_name);

				if (value == CompassDirection.NE)
					output.WriteValue(@"NE");

				if (value == CompassDirection.NW)
					output.WriteValue(@"NW");

				if (value == CompassDirection.SE)
					output.WriteValue(@"SE");

				if (value == CompassDirection.SW)
					output.WriteValue(@"SW");

				if (value == CompassDirection.N)
					output.WriteValue(@"N");

				if (value == CompassDirection.E)
					output.WriteValue(@"E");

				if (value == CompassDirection.S)
					output.WriteValue(@"S");

				if (value == CompassDirection.W)
					output.WriteValue(@"W");

				output.WriteEndAttribute();

				return true;
			}
			catch
			{
			}

			return false;
		}

		private bool WriteDoubleAttribute(string internal_name, double value)
		{
			try
			{
				output.WriteStartAttribute(internal_name);
				// XmlWriter.WriteValue(double) writes XML Schema number format, which does not
				// depend on the current culture.
				output.WriteValue(value);
				output.WriteEndAttribute();
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool WriteBoolAttribute(string internal_name, bool value)
		{
			try
			{
				// True is written as the tag _f34fd_ and false as _f34fe_, not as the literal
				// words true and false.
				output.WriteAttributeString(internal_name, (value == true) ? _f34fd_ : _f34fe_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f372b_(string internal_name, int num, double value)
		{
			try
			{
				// The index is appended to the name: internal_name "p" with num 3 gives the
				// attribute "p3". The value is written in G format through the provider _f3a_.
				output.WriteAttributeString(internal_name + num.ToString(), string.Format(_f3a_, @"{0:G}", value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f372c_(string internal_name, double[] values)
		{
			try
			{
				// Each value is G-formatted through _f3a_ and followed by a space, and the
				// trailing space is trimmed. Three values give three numbers separated by single
				// spaces. An empty array gives an empty attribute, and a null array throws inside
				// the try and returns false.
				StringBuilder text = new StringBuilder();

				foreach (double item in values)
				{
					text.Append(string.Format(_f3a_, @"{0:G}", item) + " ");
				}

				output.WriteAttributeString(internal_name, text.ToString().TrimEnd(' '));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool WriteIntAttribute(string internal_name, int value)
		{
			try
			{
				output.WriteAttributeString(internal_name, value.ToString());
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f372e_(string internal_name, int value, int digits)
		{
			try
			{
				// Always writes '#' and eight upper-case hex digits. A negative value appears in
				// two's complement, so -65536 becomes "#FFFF0000".
				output.WriteAttributeString(internal_name, string.Format(@"#{0:X8}", value));
			}
			catch
			{
				return false;
			}
			
			return true;
		}

		private bool WriteColorAttribute(string internal_name, Color col)
		{
			// ToArgb puts alpha in the high byte, so alpha is kept. Opaque red is -65536 and is
			// written as "#FFFF0000".
			return _f372e_(internal_name, col.ToArgb(), 8);
		}

		private bool _f3730_(string internal_name, LineStyle value)
		{
			try
			{
				// Only these four styles write an attribute. Any other value writes nothing and
				// still returns true.
				if (value == LineStyle.STY_STDLINE)
					output.WriteAttributeString(internal_name, _f34ff_);
				else if (value == LineStyle.STY_DOT)
					output.WriteAttributeString(internal_name, _f3500_);
				else if (value == LineStyle.STY_DASH)
					output.WriteAttributeString(internal_name, _f3501_);
				else if (value == LineStyle.STY_DASHDOT)
					output.WriteAttributeString(internal_name, _f3502_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3731_(string internal_name, FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection value)
		{
			try
			{
				// The direction is written as degrees counterclockwise from east in 45-degree
				// steps: E is 0, N is 90, W is 180, S is 270 and SE is 315. An unlisted value
				// writes nothing.
				if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.E)
					output.WriteAttributeString(internal_name, "0");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.NE)
					output.WriteAttributeString(internal_name, "45");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.N)
					output.WriteAttributeString(internal_name, "90");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.NW)
					output.WriteAttributeString(internal_name, "135");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.W)
					output.WriteAttributeString(internal_name, "180");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.SW)
					output.WriteAttributeString(internal_name, "225");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.S)
					output.WriteAttributeString(internal_name, "270");
				else if (value == FTComponent.ComponentGraphics.GraphicsLayer.Primitive.GratientDirection.SE)
					output.WriteAttributeString(internal_name, "315");
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3732_(string internal_name, FTComponent.ComponentGraphics.ConnectorStyle style)
		{
			try
			{
				// Writes the enum member name in lower case, so renaming a ConnectorStyle member
				// changes the text in saved documents.
				output.WriteAttributeString(internal_name, style.ToString().ToLower());
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3733_(string internal_name, FTCircuit._f2010_ flag)
		{
			try
			{
				// All and None have their own tags. Every other value, including combinations of
				// flags, is written as _f351f_.
				if (flag == FTCircuit._f2010_.All)
					output.WriteAttributeString(internal_name, _f3521_);
				else if (flag == FTCircuit._f2010_.None)
					output.WriteAttributeString(internal_name, _f351e_);
				else
					output.WriteAttributeString(internal_name, _f351f_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3734_(string internal_name, FTCircuit._f2013_ flag)
		{
			try
			{
				// Description and _e7e_ have their own tags, and every other value is written with
				// the same fallback tag _f351f_.
				if (flag == FTCircuit._f2013_.Description)
					output.WriteAttributeString(internal_name, _f35f9_);
				else if (flag == FTCircuit._f2013_._e7e_)
					output.WriteAttributeString(internal_name, _f3520_);
				else
					output.WriteAttributeString(internal_name, _f351f_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3735_(string internal_name, FTComponent.ComponentGraphics.ZLocation value)
		{
			try
			{
				// Only the three listed layers write an attribute. Any other value writes nothing
				// and returns true.
				if (value == FTComponent.ComponentGraphics.ZLocation.Foreground)
					output.WriteAttributeString(internal_name, _f3681_);
				else if (value == FTComponent.ComponentGraphics.ZLocation.Symbols)
					output.WriteAttributeString(internal_name, _f3683_);
				else if (value == FTComponent.ComponentGraphics.ZLocation.Background)
					output.WriteAttributeString(internal_name, _f3682_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3736_(string internal_name, FTUnitLength value)
		{
			try
			{
				// This writer and the unit writers that follow all write the text that FTConvert
				// produces for the value; each uses the converter for its own unit type.
				output.WriteAttributeString(internal_name, FTConvert.GetUnitLengthStr(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3737_(string internal_name, FTUnitArea value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f2ff4_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3738_(string internal_name, FTUnitCurrent value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f3030_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3739_(string internal_name, FTUnitVoltage value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f3036_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373a_(string internal_name, FTUnitResistance value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f303c_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373b_(string internal_name, FTUnitCapacitance value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f3042_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373c_(string internal_name, FTUnitFrequency value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f304e_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373d_(string internal_name, FTUnitPower value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f3054_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373e_(string internal_name, FTUnitApparentPower value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f305a_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f373f_(string internal_name, FTUnitReactivePower value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f3060_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3740_(string internal_name, FTUnitTemperature value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f306c_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3741_(string internal_name, FTUnitTime value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f2fee_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3742_(string internal_name, FTUnitSpecResistance value)
		{
			try
			{
				output.WriteAttributeString(internal_name, FTConvert._f30ae_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3743_(string internal_name, int[] values)
		{
			try
			{
				StringBuilder text = new StringBuilder();

				foreach (int item in values)
					text.Append(item.ToString() + " ");

				output.WriteAttributeString(internal_name, text.ToString().TrimEnd(' '));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3744_(string internal_name, long value)
		{
			try
			{
				output.WriteAttributeString(internal_name, value.ToString());
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3745_(string internal_name, long[] values)
		{
			try
			{
				StringBuilder text = new StringBuilder();

				// Same layout for long values: {10, 20} becomes "10 20".
				foreach (long item in values)
					text.Append(item.ToString() + " ");

				output.WriteAttributeString(internal_name, text.ToString().TrimEnd(' '));
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Regular maps to a single tag. Any other style lists its flags, separated by commas, in
		/// the fixed order Bold, Italic, Strikeout, Underline, so Bold|Underline becomes the bold
		/// tag, a comma, then the underline tag. It is public and static, so the same text can be
		/// produced without a writer. An exception gives an empty string.
		/// </summary>
		public static string _f3746_(FontStyle value)
		{
			try
			{
				StringBuilder area = new StringBuilder();
				if (value == FontStyle.Regular)
					area.Append(_f3503_);
				else
				{
					if ((value & FontStyle.Bold) != 0)
						area.Append(_f3504_);

					if ((value & FontStyle.Italic) != 0)
					{
						if (area.Length > 0) area.Append(",");
						area.Append(_f3505_);
					}

					if ((value & FontStyle.Strikeout) != 0)
					{
						if (area.Length > 0) area.Append(",");
						area.Append(_f3506_);
					}

					if ((value & FontStyle.Underline) != 0)
					{
						if (area.Length > 0) area.Append(",");
						area.Append(_f3507_);
					}
				}

				return area.ToString();
			}
			catch
			{
			}
			
			return string.Empty;
		}

		private bool _f3747_(string internal_name, FontStyle value)
		{
			try
			{
				output.WriteAttributeString(internal_name, _f3746_(value));
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3748_(string internal_name, _c15a_._c15b_._c15c_.RepairMode value)
		{
			try
			{
				// _e194_ uses _f351e_, the tag written for None by other writers, and the other
				// two modes use the strings in _f3779_ and _f377a_.
				if (value == _c15a_._c15b_._c15c_.RepairMode._e194_)
					output.WriteAttributeString(internal_name, _f351e_);
				else if (value == _c15a_._c15b_._c15c_.RepairMode._e195_)
					output.WriteAttributeString(internal_name, _f3779_);
				else if (value == _c15a_._c15b_._c15c_.RepairMode._e196_)
					output.WriteAttributeString(internal_name, _f377a_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f3749_(string internal_name, FTComponent.ComponentGraphics.HorizontalAlign value)
		{
			try
			{
				// Center uses _f350b_, the same tag the vertical writer uses for its Center.
				if (value == FTComponent.ComponentGraphics.HorizontalAlign.Left)
					output.WriteAttributeString(internal_name, _f350a_);
				else if (value == FTComponent.ComponentGraphics.HorizontalAlign.Center)
					output.WriteAttributeString(internal_name, _f350b_);
				else if (value == FTComponent.ComponentGraphics.HorizontalAlign.Right)
					output.WriteAttributeString(internal_name, TagRight);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f374a_(string internal_name, FTComponent.ComponentGraphics.VerticalAlign value)
		{
			try
			{
				if (value == FTComponent.ComponentGraphics.VerticalAlign.Top)
					output.WriteAttributeString(internal_name, _f350d_);
				else if (value == FTComponent.ComponentGraphics.VerticalAlign.Center)
					output.WriteAttributeString(internal_name, _f350b_);
				else if (value == FTComponent.ComponentGraphics.VerticalAlign.Baseline)
					output.WriteAttributeString(internal_name, _f350e_);
				else if (value == FTComponent.ComponentGraphics.VerticalAlign.Bottom)
					output.WriteAttributeString(internal_name, TagBottom);
			}
			catch
			{
				return false;
			}

			return true;
		}

		public static string _f374b_(FTObject.MediumType value)
		{
			try
			{
				// An unlisted medium falls through to null, and _f374c_ relies on that to skip the
				// attribute.
				if (value == FTObject.MediumType.Pneumatic)
					return _f3510_;
				else if (value == FTObject.MediumType.Hydraulic)
					return _f3511_;
				else if (value == FTObject.MediumType.Electric)
					return _f3513_;
				else if (value == FTObject.MediumType._e1d4_)
					return _f3514_;
				else if (value == FTObject.MediumType._e1d7_)
					return _f3515_;
				else if (value == FTObject.MediumType.Digital)
					return _f3516_;
				else if (value == FTObject.MediumType.Grafcet)
					return _f3517_;
				else if (value == FTObject.MediumType.Mechanical)
					return _f3518_;
				else if (value == FTObject.MediumType._e1d6_)
					return _f3519_;
				else if (value == FTObject.MediumType.Rotational)
					return _f34f6_;
				else if (value == FTObject.MediumType.RotationalLabel)
					return _f36e2_;
			}
			catch
			{
			}

			return null;
		}

		private bool _f374c_(string internal_name, FTObject.MediumType value)
		{
			try
			{
				string text = _f374b_(value);
				// When no tag exists for the medium, nothing is written and false is returned.
				if (!string.IsNullOrEmpty(text))
					output.WriteAttributeString(internal_name, text);
				else
					return false;
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool _f374d_(string internal_name, LineCapStyle value)
		{
			try
			{
				// The three reversed arrow caps use the tags _f36f6_ to _f36f8_. Any unlisted cap
				// writes nothing and returns true.
				if (value == LineCapStyle.CAP_NONE)
					output.WriteAttributeString(internal_name, _f351e_);
				else if (value == LineCapStyle.CAP_ARROW1)
					output.WriteAttributeString(internal_name, _f3522_);
				else if (value == LineCapStyle.CAP_ARROW2)
					output.WriteAttributeString(internal_name, _f3523_);
				else if (value == LineCapStyle.CAP_ARROW3)
					output.WriteAttributeString(internal_name, _f3524_);
				else if (value == LineCapStyle.CAP_ARROW1R)
					output.WriteAttributeString(internal_name, _f36f6_);
				else if (value == LineCapStyle.CAP_ARROW2R)
					output.WriteAttributeString(internal_name, _f36f7_);
				else if (value == LineCapStyle.CAP_ARROW3R)
					output.WriteAttributeString(internal_name, _f36f8_);
				else if (value == LineCapStyle.CAP_BLIND_PLUG0)
					output.WriteAttributeString(internal_name, _f3525_);
				else if (value == LineCapStyle.CAP_BLIND_PLUG1)
					output.WriteAttributeString(internal_name, _f3526_);
				else if (value == LineCapStyle.CAP_BLIND_PLUG2)
					output.WriteAttributeString(internal_name, _f3527_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private void _f374e_(string filename)
		{
			try
			{
				// Written only when a filename is given and _f370f_ is false. Any exception is
				// swallowed, so the attribute may be missing.
				if (filename != null && _f370f_ == false)
				{
					DateTime dt = DateTime.UtcNow;
					long lo = dt.ToBinary();
					// The hash comes from SharedResources._f12b9_ when that is non-empty, and from
					// the filename otherwise.
					int rnd = (SharedResources._f12b9_ != null && SharedResources._f12b9_.Length > 0) ? SharedResources._f12b9_.GetHashCode() : filename.GetHashCode();
					// XOR with int.MaxValue flips the low 31 bits and leaves the sign bit:
					// 0x12345678 becomes 0x6DCBA987.
					rnd = rnd ^ int.MaxValue;

					// The value is 24 hex characters: eight from the hash, then sixteen from the
					// UTC DateTime.ToBinary value.
					WriteStringAttribute(_f3580_, string.Format("{0:X8}{1:X16}", rnd, lo));
				}
			}
			catch
			{
			}
		}

		private bool _f3750_(string internal_name, FTComponent.DesignatingSystem value)
		{
			try
			{
				// Only these three systems write an attribute. Any other value writes nothing and
				// returns true.
				if (value == FTComponent.DesignatingSystem._e16b_)
					output.WriteAttributeString(internal_name, _f3512_);
				else if (value == FTComponent.DesignatingSystem.Electric)
					output.WriteAttributeString(internal_name, _f3513_);
				else if (value == FTComponent.DesignatingSystem.UserDefined)
					output.WriteAttributeString(internal_name, _f351a_);
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool WriteStringAttribute(string internal_name, string value)
		{
			try
			{
				// A null value writes nothing but still returns true.
				if (value != null)
					output.WriteAttributeString(internal_name, value);
			}
			catch
			{
				return false;
			}

			return true;
		}

		#region private data
		private List<_c1ee_> _f37ad_ = new List<_c1ee_>();
		private List<_c1ef_> _f37ae_ = new List<_c1ef_>();

		#endregion

		#region file format tags
		/// <summary>
		/// The keys are the direction strings that _f3728_ writes, and each value is a pair of
		/// ints. "SE" gives {15, 15} and "W" gives {-15, -15}. N and S differ only in the sign of
		/// the second number, and W shares its pair with NW, E with NE.
		/// </summary>
		private Dictionary<string, int[]> direction_offset = new Dictionary<string, int[]>()
		{
			{ "N", new int[] { 0, -15 } },
			{ "S", new int[] { 0, 15 } },
			{ "W", new int[] { -15, -15 } },
			{ "E", new int[] { 15, -15 } },
			{ "NW", new int[] { -15, -15 } },
			{ "SW", new int[] { -15, 15 } },
			{ "NE", new int[] { 15, -15 } },
			{ "SE", new int[] { 15, 15 } }
		};
		#endregion

		#region attributes and tags
		/// <summary>
		/// The repair-mode values that _f3748_ writes for _e195_ and _e196_.
		/// </summary>
		private string _f3779_ = "entire-component";
		private string _f377a_ = "specific-failure";

		/// <summary>
		/// Fixed spellings of names written to and read from documents. Unlike the TagNames-backed
		/// properties above, they are plain instance strings, and changing one changes the document
		/// text.
		/// </summary>
		private string _f3811_ = "password";
		private string _f3812_ = "allow-intact-simulation";
		private string _f3813_ = "failure-configuration";
		private string _f3814_ = "suppress-line-animation";
		private string _f3815_ = "title";
		private string _f3816_ = "component-failure";
		private string _f3817_ = "failure-case";
		private string _f3818_ = "intact-col";
		private string _f3819_ = "defect-col";
		private string _f381a_ = "repair-mode";
		private string _f381b_ = "display-repaired-duration";
		private string _f381c_ = "display-false-diag-duration";

		private string _f3831_ = "failure-models";
		#endregion
	}
}
