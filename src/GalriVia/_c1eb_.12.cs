using System;
using System.Xml;

namespace GalriVia
{
    public partial class _c1eb_
    {
        /// <summary>
        /// Reads count doubles from binary data (8 bytes each, as WriteBinHex stores them), starting
        /// at double number offset.
        /// </summary>
        private static double[] ByteArrayToDoubleArray_D(byte[] data, int count, int offset)
        {
            double[] values = new double[count];
            for (int i = 0; i < count; i++)
                values[i] = BitConverter.ToDouble(data, (offset + i) * 8);
            return values;
        }

        /// <summary>
        /// Passes over an element the reader does not know: an element with content is read up to
        /// its end tag, so the read loop goes on with the next sibling.
        /// </summary>
        private void unknown_token()
        {
            if (input.NodeType == XmlNodeType.Element && !input.IsEmptyElement)
            {
                int depth = input.Depth;
                while (input.Read())
                    if (input.NodeType == XmlNodeType.EndElement && input.Depth == depth)
                        break;
            }
        }
    }
}
