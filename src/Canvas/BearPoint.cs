namespace Canvas
{
    /// <summary>
    /// A point of a curve that the user can select, drag or delete on the canvas. Original X/Y keep
    /// the position from the start of a drag, so an aborted drag can put the point back.
    /// </summary>
    public class BearPoint
    {
        public BearPoint(double x, double y)
        {
            X = x;
            Y = y;
            OriginalX = x;
            OriginalY = y;
            IsVisible = true;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double OriginalX { get; set; }
        public double OriginalY { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// A fixed point cannot be deleted and is drawn in its own colour.
        /// </summary>
        public bool IsFixed { get; set; }
        public bool IsVisible { get; set; }
    }
}
