/*
 * Turns a serialized table into another serialized form along one of two paths. With CreateFiles
 * set, the input bytes are written to a fixed file and the contents of a second fixed file are
 * read back after a short pause; otherwise the table is loaded, its stored scale and spacing
 * adjustments are applied and it is saved to a new stream. Every exception is swallowed, so a
 * failure shows up only as a null result.
 */
using System;
using System.IO;

namespace FTTable
{
    public class TableIO
    {
        public MemoryStream ConvertTable(MemoryStream InputTable, bool CreateFiles)
        {
            MemoryStream outStream = null;

            if (CreateFiles)
            {
                try
                {
                    using (FileStream fileStream = new FileStream("D:\\tmp\\table-output.xml", FileMode.Create))
                    {
                        // GetBuffer can be longer than the data, so only Length bytes are written.
                        fileStream.Write( InputTable.GetBuffer(), 0, (int)InputTable.Length);
                    }
                    System.Threading.Thread.Sleep(100);

                        using (FileStream fsOut = new FileStream("D:\\tmp\\table-output.circ", FileMode.Open, FileAccess.Read, FileShare.Read, 100000))
                        {
                            if (fsOut != null && fsOut.CanRead)
                            {
                                byte[] by = new byte[fsOut.Length];
                                int i = fsOut.Read(by, 0, by.Length);
                                // The bytes are returned only when one Read filled the whole
                                // buffer; a short read falls through to the final return, which is
                                // null on this path.
                                if (i == by.Length)
                                    return new MemoryStream(by); // so we don't have to close the file stream
                            }
                        }

                }
                catch { }
            }
            else
            {
                try
                {
                    bool doFix = false;
                    Table te = Table.Load(InputTable);

                    if (te == null)
                        return null;

                    // Each adjustment runs only when it departs from neutral (scale 1, spacing
                    // above 1e-6 in magnitude), and fixTable runs once at the end if any of them
                    // did.
                    if (te.ExpandScaleWidth != 1)
                    {
                        te.setTableWidthRel(te.ExpandScaleWidth, false);
                        doFix = true;
                    }
                    if (te.ExpandScaleHeight != 1)
                    {
                        te.setTableHeightRel(te.ExpandScaleHeight, false);
                        doFix = true;
                    }
                    if (Math.Abs(te.CellSpace) > 1e-6)
                    {
                        te.addToCellSpace(te.CellSpace);
                        doFix = true;
                    }
                    if (Math.Abs(te.LineSpace) > 1e-6)
                    {
                        te.addToLineSpace(te.LineSpace);
                        doFix = true;
                    }

                    if (doFix)
                        te.fixTable(true);

                    outStream = new MemoryStream(100000);
                    if (outStream != null)
                    {
                        te.Save(outStream, false);
                        // Rewound so the caller reads from the start.
                        outStream.Position = 0;
                   }
                }
                catch { }
            }

            return outStream;
        }
    }
}
