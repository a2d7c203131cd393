/*
 * Reads a stream whose bytes are XOR-masked and may be compressed with a sliding-window scheme,
 * and hands it out as fixed-size blocks or as lines. BReadFile keeps its own buffer of decoded
 * bytes and refills it from Decompress2. Decompress2 must first run in Init mode on the header
 * bytes, which sets the key, window size, run limit and length shift. All of these except runLimit
 * are static, so every instance shares them. Read calls then decode literal runs, fills and window
 * copies into outBuff and return at most the requested count each time.
 */
using System;
using System.IO;

namespace GalriVia
{
	internal class _c1a5_
	{
		/// <summary>
		/// Decompress2 branches only on Init and Close; any other mode decodes the next piece.
		/// </summary>
		public enum DecompressMode
		{
			Init = 0,
			Read = 1,
			Seek = 2,
			Close = 3
		}

		private const int DefaultXorKey = 154;

		private byte[] tablePreset = new byte[7]
		{
			80,
			82,
			69,
			86,
			73,
			69,
			87
		};

		private const int TableSize = 4096;

		private const int DefaultWindowSize = 2048;

		private const int ChunkKilobytes = 16;

		private const int DefaultLengthShift = 11;

		private const int BufferSize = 32760;

		private int tablePos;

		private int tableStart;

		private byte[] inBuff;

		private byte[] outBuff;

		private byte[] table;

		/// <summary>
		/// i is the next unread index in inBuff, bytes is how many bytes there are valid, and
		/// buff_bytes is how many decoded bytes wait in outBuff.
		/// </summary>
		private int i;

		private int bytes;

		private int buff_bytes;

		private static StreamWriter logWriter;

		private static bool compactFormat = true;

		private static short windowSize = 2048;

		private static short lengthShift = 11;

		/// <summary>
		/// A negative value means the data is not compressed, and Read then copies the stream
		/// straight through.
		/// </summary>
		private short runLimit = -1;

		private static byte xorKey = 154;

		private int readLength;

		private int readPos;

		private byte[] readBuff;

		private unsafe static void memset(byte* ptr, byte c, int count)
		{
			while (count-- > 0)
			{
				*ptr = c;
				ptr++;
			}
		}

		private unsafe static void encrypt_compress_buff(byte* ptr, int bytes)
		{
			while (bytes-- > 0)
			{
				*ptr = (byte)(*ptr ^ xorKey);
				ptr++;
			}
		}

		/// <summary>
		/// Returns how many bytes ReadBytes actually gave, which can be fewer than count at end of
		/// stream.
		/// </summary>
		private unsafe static int read_in_buff(byte* ptr, int count, BinaryReader stream)
		{
			byte[] array = stream.ReadBytes(count);
			int num = array.Length;
			int num2 = num;
			fixed (byte* bPtr = array)
			{
				byte* src = bPtr;
				while (num2-- > 0)
				{
					*ptr = (byte)(*src ^ xorKey);
					ptr++;
					src++;
				}
			}
			return num;
		}

		public unsafe int Decompress2(BinaryReader reader, byte[] buffer, int in_bytes, DecompressMode mode)
		{
			if (in_bytes > 30712)
			{
				in_bytes = 30712;
			}
			if (mode == DecompressMode.Init)
			{
				int num = 6;
				// A short header is topped up to six bytes from the reader into a new array, so
				// the caller's array is never written past its length.
				if (in_bytes < 6)
				{
					byte[] value = reader.ReadBytes(6 - in_bytes);
					byte[] grown = new byte[Math.Max(buffer.Length, 6)];
					Array.Copy(buffer, 0, grown, 0, in_bytes);
					Array.Copy(value, 0, grown, in_bytes, value.Length);
					buffer = grown;
					in_bytes = 6;
				}
				fixed (byte* header = buffer)
				{
					int num2 = header[0] + (header[1] << 8);
					// If the first word is 1 before unmasking, the key is 0 and that word stays 1;
					// otherwise the default key is used and the word is read again after
					// unmasking.
					xorKey = (byte)((num2 == 1) ? 0 : DefaultXorKey);
					encrypt_compress_buff(header, 6);
					num2 = header[0] + (header[1] << 8);
					if (num2 == 1)
					{
						compactFormat = true;
						windowSize = (short)(header[2] + (header[3] << 8));
						runLimit = (short)(header[4] + (header[5] << 8));
						// The length shift follows the window size: 128 gives 8, 1024 gives 10,
						// 2048 gives 11, 4096 gives 12, and any other size gives 9.
						lengthShift = 9;
						if (windowSize == 128)
						{
							lengthShift = 8;
						}
						if (windowSize == 1024)
						{
							lengthShift = 10;
						}
						if (windowSize == DefaultWindowSize)
						{
							lengthShift = DefaultLengthShift;
						}
						if (windowSize == TableSize)
						{
							lengthShift = 12;
						}
					}
					// A zero window size marks a longer header whose total length is the third
					// word. Bytes 6 to 13 of it then give the real settings, including a new key
					// for the body.
					if (windowSize == 0)
					{
						num = runLimit;
						if (num < 14 || num > buffer.Length)
						{
							throw new InvalidDataException();
						}
						compactFormat = false;
						encrypt_compress_buff(header + 6, num - 6);
						windowSize = (short)(header[6] + (header[7] << 8));
						runLimit = (short)(header[8] + (header[9] << 8));
						lengthShift = (short)(header[10] + (header[11] << 8));
						xorKey = (byte)(header[12] + (header[13] << 8));
					}
					if (num2 != 1)
					{
						runLimit = -1;
					}
					if (runLimit > 0 && (windowSize <= 0 || windowSize > TableSize))
					{
						throw new InvalidDataException();
					}
					if (runLimit > 0)
					{
						// The table is seeded with tablePreset so early window copies can point at
						// it, and writing starts just after it.
						table = new byte[TableSize];
						Array.Copy(tablePreset, 0, table, 0, tablePreset.Length);
						tablePos = tablePreset.Length;
						inBuff = new byte[BufferSize];
						outBuff = new byte[BufferSize];
						buff_bytes = 0;
						bytes = 0;
						i = 0;
						// Any bytes past the header are the first compressed input and are
						// unmasked with the final key.
						if (in_bytes > num)
						{
							if (buffer != null)
							{
								fixed (byte* inPtr = inBuff)
								{
									Buffer.BlockCopy(buffer, num, inBuff, 0, bytes = in_bytes - num);
									encrypt_compress_buff(inPtr, bytes);
								}
							}
						}
					}
					return 0;
				}
			}
			if (runLimit < 0)
			{
				if (reader == null || buffer == null)
				{
					return 0;
				}
				byte[] array2 = reader.ReadBytes(in_bytes);
				array2.CopyTo(buffer, 0);
				return array2.Length;
			}
			if (mode == DecompressMode.Close)
			{
				return 0;
			}
			fixed (byte* inPtr = inBuff)
			{
				fixed (byte* outPtr = outBuff)
				{
					fixed (byte* tablePtr = table)
					{
						while (true)
						{
							if (i >= bytes)
							{
								// Refills ask for half the requested count, at least 1. At end of
								// stream, whatever is still decoded is flushed before 0 is
								// returned.
								bytes = read_in_buff(inPtr, Math.Max(1, in_bytes / 2), reader);
								i = 0;
								if (bytes == 0)
								{
									if (buff_bytes > 0)
									{
										in_bytes = buff_bytes;
										buff_bytes = 0;
										Buffer.BlockCopy(outBuff, 0, buffer, 0, in_bytes);
										return in_bytes;
									}
									return 0;
								}
							}
							while (i < bytes)
							{
								// Extra decoded output is kept by moving the rest of outBuff to
								// its front.
								if (buff_bytes > in_bytes)
								{
									Buffer.BlockCopy(outBuff, 0, buffer, 0, in_bytes);
									buff_bytes -= in_bytes;
									Buffer.BlockCopy(outBuff, in_bytes, outBuff, 0, buff_bytes);
									return in_bytes;
								}
								byte b = inBuff[i];
								// This makes sure at least two token bytes are present before the
								// token is read.
								if (bytes - i < 2)
								{
									read_in_buff(inPtr + bytes, 1, reader);
									bytes++;
								}
								// A token with its high bit set is followed by b-128 literal
								// bytes. For example, 0x83 copies three bytes to both table and
								// output and advances i by 4. The inner loop wraps the table to 0
								// when the run would reach the window end.
								if ((b & 0x80) != 0)
								{
									int val;
									b = (byte)(b - 128);
									if (bytes - i < b + 1)
									{
										read_in_buff(inPtr + bytes, b - (bytes - i) + 1, reader);
									}
									while (tablePos + b >= windowSize)
									{
										val = windowSize - tablePos - 1;
										if (val > 0)
										{
											Buffer.BlockCopy(inBuff, i + 1, table, tablePos, val);
											Buffer.BlockCopy(inBuff, i + 1, outBuff, buff_bytes, val);
											buff_bytes += val;
										}
										tablePos = 0;
										b = (byte)(b - val);
										i += val;
									}
									if (b > 0)
									{
										Buffer.BlockCopy(inBuff, i + 1, table, tablePos, b);
										Buffer.BlockCopy(inBuff, i + 1, outBuff, buff_bytes, b);
										buff_bytes += b;
									}
									tablePos += b;
									i += b + 1;
									continue;
								}
								// Other tokens are a big-endian word. With window 2048 and shift
								// 11, the word 0x1805 gives length (6149>>11)+1 = 4 and offset
								// 6149&2047 = 5.
								ushort num3 = (ushort)((inBuff[i] << 8) + inBuff[i + 1]);
								b = (byte)((num3 >> lengthShift) + 1);
								ushort num4 = (ushort)(num3 & (windowSize - 1));
								switch (b)
								{
								// Length 1 means a fill: the offset field is the count and a third
								// byte is the value. The table records the fill only if it fits
								// both runLimit and the window.
								case 1:
									if (bytes - i < 3)
									{
										read_in_buff(inPtr + bytes, 3 - (bytes - i), reader);
									}
									if (num4 <= runLimit && tablePos + num4 < windowSize)
									{
										memset(tablePtr + tablePos, inBuff[i + 2], num4);
										tablePos += num4;
									}
									if (buff_bytes + num4 > outBuff.Length)
									{
										throw new InvalidDataException();
									}
									memset(outPtr + buff_bytes, inBuff[i + 2], num4);
									buff_bytes += num4;
									i += 3;
									break;
								case 2:
									if (bytes - i < 2)
									{
										read_in_buff(inPtr + bytes, 1, reader);
									}
									// In the long-header format, the copy length comes from an
									// extra byte, so the token takes three bytes.
									if (!compactFormat)
									{
										if (bytes - i < 3)
										{
											read_in_buff(inPtr + bytes, 1, reader);
										}
										i++;
										b = inBuff[i + 1];
									}
									Buffer.BlockCopy(table, num4, outBuff, buff_bytes, b);
									buff_bytes += b;
									// The table restarts at 0 when the copied bytes plus one would
									// reach the window end.
									if (tablePos + b + 1 >= windowSize)
									{
										tablePos = 0;
									}
									Buffer.BlockCopy(table, num4, table, tablePos, b);
									tablePos += b;
									i += 2;
									break;
								default:
									if (bytes - i < 2)
									{
										read_in_buff(inPtr + bytes, 1, reader);
									}
									Buffer.BlockCopy(table, num4, outBuff, buff_bytes, b);
									buff_bytes += b;
									if (tablePos + b + 1 >= windowSize)
									{
										tablePos = 0;
									}
									Buffer.BlockCopy(table, num4, table, tablePos, b);
									tablePos += b;
									i += 2;
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies up to n bytes, or in text_mode one line ending at LF, into vbuff. A null fptr
		/// clears the buffered state, and a null vbuff runs Init on the bytes still buffered.
		/// </summary>
		public unsafe int BReadFile(byte[] vbuff, int n, BinaryReader fptr, bool text_mode)
		{
			long count = 0L;
			fixed (byte* ptr = vbuff)
			{
				if (readBuff == null)
				{
					if (fptr == null)
					{
						if (ForeignCircuitParser._f2e8d_ == 3L)
						{
							Decompress2(fptr, readBuff, 0, DecompressMode.Close);
						}
						return 0;
					}
					readBuff = new byte[BufferSize];
				}
				if (fptr == null)
				{
					readPos = (readLength = 0);
					if (ForeignCircuitParser._f2e8d_ == 3L)
					{
						Decompress2(fptr, readBuff, 0, DecompressMode.Close);
					}
					return 0;
				}
				if (vbuff == null)
				{
					// Bytes buffered but not yet handed out become the start of the header passed
					// to Init.
					byte[] pending = new byte[readLength - readPos];
					Buffer.BlockCopy(readBuff, readPos, pending, 0, readLength - readPos);
					Decompress2(fptr, pending, readLength - readPos, DecompressMode.Init);
					Buffer.BlockCopy(pending, 0, readBuff, readPos, readLength - readPos);
					readPos = (readLength = 0);
					ForeignCircuitParser._f2e8d_ = 3L;
					return 0;
				}
				if (readPos >= readLength)
				{
					// The first refill asks for TableSize bytes in text mode; later refills ask
					// for 16000.
					readLength = Decompress2(fptr, readBuff, text_mode ? TableSize : n, DecompressMode.Read);
					readPos = 0;
				}
				if (readLength < 1)
				{
					if (text_mode)
					{
						// Text mode writes two zero bytes after the data, so vbuff needs room past
						// count.
						ptr[count] = 0;
						ptr[count + 1] = 0;
					}
					return 0;
				}
				// The LF that ends a line is not copied.
				while (count < n && (!text_mode || readBuff[readPos] != 10))
				{
					ptr[count++] = readBuff[readPos++];
					if (readPos >= readLength)
					{
						readLength = Decompress2(fptr, readBuff, 16000, DecompressMode.Read);
						readPos = 0;
						if (readLength < 1)
						{
							if (text_mode)
							{
								ptr[count] = 0;
								ptr[count + 1] = 0;
								if (ForeignCircuitParser._f2e8d_ == 3L)
								{
									return 1;
								}
								if (ForeignCircuitParser._f2e8d_ == 2L)
								{
									return (ForeignCircuitParser._f2e8f_(vbuff) != null) ? 1 : 0;
								}
								if (ForeignCircuitParser._f2e8d_ != 1L)
								{
									return 0;
								}
							}
							return 1;
						}
					}
				}
				if (text_mode)
				{
					// A CR at either of the last two positions is zeroed, so "ab\r" becomes "ab"
					// followed by zeros.
					if (count > 1 && ptr[count - 2] == 13)
					{
						ptr[count - 2] = 0;
					}
					if (count > 0 && ptr[count - 1] == 13)
					{
						ptr[count - 1] = 0;
					}
					ptr[count] = 0;
				}
				if (count < n)
				{
					// If the loop stopped before n bytes, it stopped on the LF, and this steps
					// past it.
					readPos++;
				}
				if (text_mode)
				{
					// In text mode the result depends on _f2e8d_: 3 or 1 gives 1, 2 gives whether
					// _f2e8f_ returns non-null for vbuff, and any other value gives 0.
					if (ForeignCircuitParser._f2e8d_ == 3L)
					{
						return 1;
					}
					if (ForeignCircuitParser._f2e8d_ == 2L)
					{
						return (ForeignCircuitParser._f2e8f_(vbuff) != null) ? 1 : 0;
					}
					if (ForeignCircuitParser._f2e8d_ != 1L)
					{
						return 0;
					}
				}
				return 1;
			}
		}
	}
}
