/*
 * Tests a readable, seekable stream for a gzip header by peeking at its first two bytes and
 * putting the read position back afterwards; any other stream, or any exception, gives false.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace ValdeVan.Common.Extensions
{
    public static class StreamExtensions
    {
        public static bool IsGZipCompressed(this Stream stream)
        {
            try
            {
                if (stream == null)
                    return false;
                if (!stream.CanRead)
                    return false;
                if (!stream.CanSeek)
                    return false;
                UInt16 signature = 0x8b1f;
                byte[] bytesToTest = new byte[2];
                long position = stream.Position;
                // Reads from the start wherever the caller was; a stream shorter than two bytes
                // leaves zeros in the buffer, so it cannot match.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(bytesToTest, 0, 2);
                stream.Seek(0, SeekOrigin.Begin);
                stream.Position = position;
                if (BitConverter.ToUInt16(bytesToTest, 0) == signature)
                    return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
