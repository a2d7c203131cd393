namespace GalriVia.OS
{
    // ReSharper disable InconsistentNaming

    /// <summary>
    /// Defines the x- and y- coordinates of a point.
    /// </summary>
	public struct _s47_
    {
        /// <summary>
        /// Field layout matches the Win32 POINT structure.
        /// </summary>
        public int x;
        public int y;

        public _s47_(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public _s47_(System.Drawing.Point point)
        {
            x = point.X;
            y = point.Y;
        }
    }
}
