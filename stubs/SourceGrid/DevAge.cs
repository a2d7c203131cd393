// Stand-in for the parts of the DevAge library (DevAge.dll: DevAge.ComponentModel, DevAge.Drawing,
// DevAge.Patterns, DevAge.Windows.Forms) that the files in src/DevAge and the grid callers name.
// Written from those callers only; not the library's code.
using System;
using System.Drawing;

namespace DevAge
{
    /// <summary>Event data carrying an exception.</summary>
    public class ExceptionEventArgs : EventArgs
    {
    }
}

namespace DevAge.ObjectModel
{
}

namespace DevAge.ComponentModel
{
    /// <summary>Event data of a value conversion (e.g. value to display string).</summary>
    public class ConvertingObjectEventArgs : EventArgs
    {
        public ConvertingObjectEventArgs(object value)
        {
            Value = value;
            ConvertingStatus = ConvertingStatus.Converting;
        }

        public object Value { get; set; }

        public ConvertingStatus ConvertingStatus { get; set; }
    }

    /// <summary>Event data carrying a value.</summary>
    public class ValueEventArgs : EventArgs
    {
    }

    /// <summary>Event data of a deleted item.</summary>
    public class ItemDeletedEventArgs : EventArgs
    {
    }
}

namespace DevAge.Patterns
{
    /// <summary>A unit of work whose progress is reported through <see cref="IActivityEvents"/>.</summary>
    public interface IActivity
    {
    }

    public class ActivityEventArgs : EventArgs
    {
    }

    public class ActivityExceptionEventArgs : ActivityEventArgs
    {
    }
}

namespace DevAge.Windows.Forms
{
    public class SubButtonItemEventArgs : EventArgs
    {
    }

    /// <summary>A rich text value (RTF source).</summary>
    public class RichText
    {
    }
}

namespace DevAge.Drawing
{
    /// <summary>Measures elements on a graphics surface.</summary>
    public class MeasureHelper
    {
    }

    /// <summary>The border drawn around a rectangle (width in pixels and colour).</summary>
    public struct RectangleBorder
    {
        public RectangleBorder(Color color, int width)
        {
            m_Color = color;
            m_Width = width;
        }

        private Color m_Color;
        private int m_Width;

        public Color Color { get { return m_Color; } }

        public int Width { get { return m_Width; } }

        /// <summary>Returns a copy of this border with the given width.</summary>
        public RectangleBorder SetWidth(int width)
        {
            return new RectangleBorder(m_Color, width);
        }
    }
}

namespace DevAge.Drawing.VisualElements
{
    /// <summary>An element that can be drawn.</summary>
    public interface IVisualElement : ICloneable
    {
    }

    /// <summary>A border element.</summary>
    public interface IBorder : IVisualElement
    {
    }
}

namespace SourceGrid.Utils
{
    /// <summary>Measures elapsed time.</summary>
    public interface IPerformanceCounter : IDisposable
    {
    }
}
