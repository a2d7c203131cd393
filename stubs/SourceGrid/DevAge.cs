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
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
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
        public ConvertingObjectEventArgs(object value, Type destinationType)
        {
            Value = value;
            DestinationType = destinationType;
            ConvertingStatus = ConvertingStatus.Converting;
        }

        public object Value { get; set; }

        public Type DestinationType { get; set; }

        public ConvertingStatus ConvertingStatus { get; set; }
    }

    /// <summary>Event data carrying a value.</summary>
    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    /// <summary>Event data of a deleted item.</summary>
    public class ItemDeletedEventArgs : EventArgs
    {
        public ItemDeletedEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}

namespace DevAge.Patterns
{
    /// <summary>A unit of work whose progress is reported through <see cref="IActivityEvents"/>.</summary>
    public interface IActivity
    {
        string Name { get; }

        ActivityStatus Status { get; }
    }

    public class ActivityEventArgs : EventArgs
    {
        public ActivityEventArgs(IActivity activity)
        {
            Activity = activity;
        }

        public IActivity Activity { get; private set; }
    }

    public class ActivityExceptionEventArgs : ActivityEventArgs
    {
        public ActivityExceptionEventArgs(IActivity activity, Exception exception)
            : base(activity)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}

namespace DevAge.Windows.Forms
{
    public class SubButtonItemEventArgs : EventArgs
    {
        public SubButtonItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }

    /// <summary>A rich text value (RTF source).</summary>
    public class RichText
    {
        public RichText(string rtf)
        {
            Rtf = rtf;
        }

        public string Rtf { get; set; }
    }
}

namespace DevAge.Drawing
{
    /// <summary>Measures elements on a graphics surface.</summary>
    public class MeasureHelper
    {
        public MeasureHelper(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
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
        double GetSeconds();

        double GetMilisec();
    }
}
