using System.Drawing;
using System.Text;
using System.Xml;

namespace FS5FunctionDiagram
{
    /// <summary>
    /// The Primitive class that has the common variables for inheriting classes.
    /// GraphicObject objects hold instances of inheriting classes (like PrimitiveRectangle) in a collection, and calls methods of those objects.
    /// </summary>
    abstract class Primitive
    {
        /// <summary>
        /// The protected field for X property.
        /// </summary>
        protected double x;

        /// <summary>
        /// The protected field for Y property.
        /// </summary>
        protected double y;

        /// <summary>
        /// The protected field for Width property.
        /// </summary>
        protected double width;

        /// <summary>
        /// The protected field for Height property.
        /// </summary>
        protected double height;

        /// <summary>
        /// Holds pen and brush settings: border color, fill, width and dash style.
        /// </summary>
        private GraphicStyle style;

        /// <summary>
        /// Used to draw the object.  Different class implements differently.
        /// </summary>
        /// <param name="g">Graphics using which object will be drawn.</param>
        /// <param name="offsetX">X offeset from the screen upper left corner.</param>
        /// <param name="offsetY">Y offeset from the screen upper left corner.</param>
        /// <param name="zoom">Zoom ratio</param>
        /// <param name="p">Pen to draw the border.  If null is given, new pen will be created.</param>
        /// <param name="b">Brush to draw the interior.  If null is given, new brush will be created.</param>
        internal abstract void draw(Graphics g, double offsetX, double offsetY, double zoom, Pen p, Brush b);

        /// <summary>
        /// Appends this primitive's circuit XML, shifted by the offset, to builder.
        /// </summary>
        internal abstract void createCircString(double offsetX, double offsetY, ref StringBuilder builder);
        /// <summary>
        /// Gets the X position of the upper left corner of the object.
        /// </summary>
        protected internal virtual double X
        {
            get { return x; }
        }

        /// <summary>
        /// Gets the Y position of the upper left corner of the object.
        /// </summary>
        protected internal virtual double Y
        {
            get { return y; }
        }

        /// <summary>
        /// Gets the width of the object.
        /// </summary>
        protected internal virtual double Width
        {
            get { return width; }
        }

        /// <summary>
        /// Gets the height of the object.
        /// </summary>
        protected internal virtual double Height
        {
            get { return height; }
        }

        /// <summary>
        /// Gets or sets the style of the object.
        /// </summary>
        protected internal virtual GraphicStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// False makes a primitive skip circuit export; only the rectangle's export checks it here.
        /// </summary>
        protected internal virtual bool ConvertToCirc
        {
            get { return convertToCirc; }
            set { convertToCirc = value; }
        }

        /// <summary>
        /// Export is on unless a constructor turns it off.
        /// </summary>
        protected bool convertToCirc = true;

        /// <summary>
        /// One shared document only serves as the factory for exported elements; they are written
        /// out as OuterXml text.
        /// </summary>
        static protected XmlDocument doc = new XmlDocument();
    }

}
