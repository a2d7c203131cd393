/*
 * Loads a gzip-compressed archive fully into memory and serves named entries from it as raw bytes,
 * bitmaps or text lines. The decompressed data starts with two skipped bytes and an Int32 giving
 * the position where the index ends. The index is a run of records, each a length-prefixed string
 * name followed by an Int32 offset and an Int32 length, both counted from the start of the data.
 * Lookups scan that index from a fresh stream and remember hits in BinLocation under a lower-cased
 * key, so a repeated lookup skips the scan. When loading fails, each lookup returns false, an
 * empty array or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;


namespace GalriVia
{
	public class _c1bb_
	{
		/// <summary>
		/// Holds the whole decompressed archive. It stays null when the file cannot be opened, is
		/// not gzip or decompresses to nothing, and each lookup checks it first.
		/// </summary>
		private byte[] data = null;
		/// <summary>
		/// Set only after a non-empty archive was read, so it stays null on failure.
		/// </summary>
		private string path;
		public string FilePath
		{
			get
			{
				return this.path;
			}
		}
		/// <summary>
		/// Drops the file name and then the last folder: C:\a\b\f.bin gives C:\a\b and then C:\a.
		/// With no backslash in the folder part, or a null path, the call throws and the stored
		/// path itself is returned.
		/// </summary>
		public string ParentDirectory
		{
			get
			{
				try
				{
					string directoryName = Path.GetDirectoryName(this.path);
					return directoryName.Substring(0, directoryName.LastIndexOf("\\"));
				}
				catch
				{
				}
				return this.path;
			}
		}
		/// <summary>
		/// Decompresses the whole file into data in one pass. Any failure, including a bad gzip
		/// header, leaves data null rather than throwing.
		/// </summary>
		public _c1bb_(string binary)
		{
			try
			{
				using (FileStream fileStream = new FileStream(binary, FileMode.Open, FileAccess.Read))
				{
					using (GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Decompress))
					{
						long num = 0L;
						List<byte[]> list = new List<byte[]>();
						// array and num2 track the last chunk that received bytes and how many
						// bytes it holds, so the copy below can trim it.
						byte[] array = null;
						int num2 = 0;
						// Reads in chunks of 1,000,000 bytes. Reading stops at the first chunk that
						// cannot be filled before the stream ends, and only that many bytes of the
						// last chunk are copied. For example, 2,500,000 bytes give chunks of
						// 1,000,000, 1,000,000 and 500,000.
						long num3 = 1000000L;
						byte[] array2;
						int num4;
						do
						{
							array2 = new byte[num3];
							num4 = 0;
							int num6;
							while (num4 < array2.Length && (num6 = gZipStream.Read(array2, num4, array2.Length - num4)) > 0)
							{
								num4 += num6;
							}
							// A chunk that got no bytes is dropped. So when the data ends exactly
							// on a chunk boundary, the last full chunk stays the one to trim, with
							// num2 equal to its full length.
							if (num4 > 0)
							{
								num += (long)num4;
								list.Add(array2);
								num2 = num4;
								array = array2;
							}
						}
						while (num4 >= array2.Length);
						if (num > 0L)
						{
							byte[] array3 = new byte[num];
							int num5 = 0;
							foreach (byte[] current in list)
							{
								// Chunks are told apart by reference: all but the last are copied
								// whole, and the last only up to num2.
								if (current != array)
								{
									Buffer.BlockCopy(current, 0, array3, num5, current.Length);
									num5 += current.Length;
								}
								else
								{
									Buffer.BlockCopy(current, 0, array3, num5, num2);
								}
							}
							this.data = array3;
							this.path = binary;
						}
					}
				}
			}
			catch
			{
				this.data = null;
			}
		}
		/// <summary>
		/// Resolves part_no to an offset and length, first from BinLocation and otherwise by
		/// scanning the index. The reader must sit at the start of data, because the scan skips the
		/// two leading bytes itself. Entry names are compared, ignoring case, with the file-name
		/// part of part_no plus .jpg, so a\b finds b.jpg. The hit is cached under the whole
		/// lower-cased part_no. Any read error ends with false and both outputs set to zero.
		/// </summary>
		private bool FindEntry(string part_no, MemoryStream stream, BinaryReader reader, out int offset, out int length)
		{
			try
			{
				part_no = part_no.ToLower();
				int[] array;
				// BinLocation is shared across calls, so each access to it is locked on this
				// instance.
				lock (this)
				{
					array = this.BinLocation.ContainsKey(part_no) ? this.BinLocation[part_no] : null;
				}
				if (array != null)
				{
					offset = array[0];
					length = array[1];
					return true;
				}
				reader.ReadBytes(2);
				int num = reader.ReadInt32();
				string text = Path.GetFileName(part_no).ToLower() + ".jpg";
				while (stream.Position < (long)num)
				{
					string a = reader.ReadString();
					offset = reader.ReadInt32();
					length = reader.ReadInt32();
					if (a.ToLower() == text)
					{
						lock (this)
						{
							// Another caller may have cached the same key in the meantime, and Add
							// throws on a duplicate key.
							if (!this.BinLocation.ContainsKey(part_no))
							{
								this.BinLocation.Add(part_no, new int[]{offset, length});
							}
						}
						return true;
					}
				}
			}
			catch
			{
			}
			offset = (length = 0);
			return false;
		}
		/// <summary>
		/// Checks the cache before building a stream, so a key already cached by GetFiles or an
		/// earlier lookup costs no scan.
		/// </summary>
		public bool Contains(string part_no)
		{
			try
			{
				if (this.data != null && !string.IsNullOrEmpty(part_no))
				{
					part_no = part_no.ToLower();
					lock (this)
					{
						if (this.BinLocation.ContainsKey(part_no))
						{
							return true;
						}
					}
					using (var memoryStream = new MemoryStream(this.data))
					{
						using (var binaryReader = new BinaryReader(memoryStream))
						{
							int num;
							int num2;
							if (FindEntry(part_no, memoryStream, binaryReader, out num, out num2))
							{
								return true;
							}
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
		/// Walks the whole index and returns lower-cased names without extension, joined to path
		/// when path is given. Every entry is cached under that same joined, lower-cased name
		/// whether or not it matched. Wildcards are lower-cased and turned into a regex, ? to . and
		/// * to .*, so *.x becomes .*.x. A null pattern keeps all names.
		/// </summary>
		public string[] GetFiles(string path, string pattern)
		{
			try
			{
				if (this.data != null)
				{
					List<string> list = new List<string>();
					using (MemoryStream memoryStream = new MemoryStream(this.data))
					{
						using (BinaryReader binaryReader = new BinaryReader(memoryStream))
						{
							binaryReader.ReadBytes(2);
							int num = binaryReader.ReadInt32();
							if (pattern != null)
							{
								pattern = pattern.ToLower().Replace("?", ".").Replace("*", ".*");
							}
							while (memoryStream.Position < (long)num)
							{
								string text = binaryReader.ReadString();
								int num2 = binaryReader.ReadInt32();
								int num3 = binaryReader.ReadInt32();
								string text2 = Path.GetFileNameWithoutExtension(text).ToLower();
								string text3 = path != null ? Path.Combine(path, text2) : text2;
								if (pattern == null || Regex.IsMatch(text2, pattern))
								{
									list.Add(text3);
								}
								text3 = text3.ToLower();
								lock (this)
								{
									if (!this.BinLocation.ContainsKey(text3))
									{
										this.BinLocation.Add(text3, new int[]
					{
						num2,
						num3
					});
									}
								}
							}
						}
					}
					return list.ToArray();
				}
			}
			catch
			{
			}
			return new string[0];
		}

		/// <summary>
		/// Returns a new array with the entry's bytes. The result is null when the entry is absent,
		/// when its offset or length is not positive, or when fewer than length bytes remain after
		/// offset.
		/// </summary>
		public byte[] _f3147_(string part_no)
		{
			try
			{
				if (this.data != null && !string.IsNullOrEmpty(part_no))
				{
					byte[] array = null;
					using (MemoryStream memoryStream = new MemoryStream(this.data))
					{
						using (BinaryReader binaryReader = new BinaryReader(memoryStream))
						{
							int num;
							int num2;
							if (this.FindEntry(part_no, memoryStream, binaryReader, out num, out num2) && num > 0 && num2 > 0)
							{
								memoryStream.Position = (long)num;
								array = new byte[num2];
								if (memoryStream.Read(array, 0, num2) != num2)
								{
									return null;
								}
							}
						}
					}
					return array;
				}
			}
			catch
			{
			}
			return null;
		}

		public Bitmap GetBitmap(string part_no)
		{
			try
			{
				byte[] array = this._f3147_(part_no);
				if (array != null)
				{
					// The stream is not disposed, because a Bitmap built from a stream needs that
					// stream for as long as the bitmap lives.
					MemoryStream memoryStream = new MemoryStream(array);
					{
						Bitmap result = new Bitmap(memoryStream);
						return result;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		public string[] ReadLines(string file)
		{
			try
			{
				byte[] array = this._f3147_(file);
				if (array != null)
				{
					using (MemoryStream memoryStream = new MemoryStream(array))
					{
						using (StreamReader streamReader = new StreamReader(memoryStream, Encoding.Default))
						{
							// Text is decoded with the system default code page and split only on
							// Environment.NewLine. On Windows, a\r\nb\r\n gives a, b and a
							// trailing empty string.
							string text = streamReader.ReadToEnd().Replace(Environment.NewLine, "\0");
							return text.Split("\0".ToCharArray());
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
		/// Maps a lower-cased key to {offset, length}. FindEntry and GetFiles fill it, and it is
		/// never cleared.
		/// </summary>
		private Dictionary<string, int[]> BinLocation = new Dictionary<string, int[]>();

    }
}
