namespace GalriVia
{
    // Integer point and offset kinds of the polygon clipping code in _c1be_.cs.
    public struct _s3a_
    {
        public long X;
        public long Y;

        public _s3a_(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary> How offset polygon corners are joined. </summary>
    public enum _f316e_ { jtSquare, jtRound, jtMiter }

    /// <summary> How offset paths are ended. </summary>
    public enum _f316f_ { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound }
}
