/*
 * Public and internal enums for component filtering, directions, line caps, ticks, sliders,
 * dragging, scrolling and intersection results. ComponentFilter uses single-bit values that
 * combine; most other enums here number implicitly from 0. LineCapStyle instead starts at 1.
 */
using System;

namespace GalriVia
{
    #region Enum: ComponentFilter
    /// <summary>
    /// Each value is a power of two, so filters combine by OR: Terminals | Connectors = 2 | 8 = 10,
    /// and (value &amp; Lines) != 0 tests for one kind.
    /// </summary>
    public enum ComponentFilter
    {
        None = 0,

        MainComponents = 1,

        Terminals = 2,

        TerminalStrips = 4,

        Connectors = 8,

        Lines = 16,

        SubComponents = 32,

        Interruptions = 64,

        CrossReferences = 128,

        SecondarySymbols = 256,

        Cables = 512,

        Tubes = 1024,

        Wires = 2048
    }
    #endregion

    #region Enum: CompassDirection
    /// <summary>
    /// The cardinal directions take 0 to 3 in N, E, S, W order, and the diagonals 4 to 7 follow as
    /// NE, NW, SE, SW. Adding to the value therefore does not step around the compass once the
    /// diagonals are reached.
    /// </summary>
    public enum CompassDirection
    {
        N,

        E,

        S,

        W,

        NE,

        NW,

        SE,

        SW
    }
    #endregion

    #region Enum: LineCap
    public enum LineCapStyle
    {
        /// <summary>
        /// Numbering starts at 1, so 0, the value of an unset field, matches no named cap. The
        /// reversed arrows 9 to 11 come after CAP_NO_VALUE.
        /// </summary>
        CAP_NONE = 1,

        CAP_ARROW1 = 2,

        CAP_ARROW2 = 3,

        CAP_ARROW3 = 4,

        CAP_BLIND_PLUG0 = 5,

        CAP_BLIND_PLUG1 = 6,

        CAP_BLIND_PLUG2 = 7,

        CAP_NO_VALUE = 8,

        CAP_ARROW1R = 9,

        CAP_ARROW2R = 10,

        CAP_ARROW3R = 11
    }
    #endregion

    #region Enum: TickPosition
    public enum TickPosition
    {
        None,

        TopLeft,

        BottomRight,

        /// <summary>
        /// Both is 3, the same number as TopLeft (1) OR BottomRight (2).
        /// </summary>
        Both
    }
    #endregion

    #region Enum: SliderDirection
    public enum SliderDirection
    {
        Normal,

        Reversed
    }
    #endregion

    #region Enum: SliderValueType
    public enum SliderValueType
    {
        Integer,

        Float,

        Percent,

        Time
    }
    #endregion

    #region Enum: SliderLabelPosition
    public enum SliderLabelPosition
    {
        None,

        Left,

        Right
    }
    #endregion

    #region Enum: SliderState
    public enum SliderState
    {
        Normal,

        Hot,

        Pressed,

        Disabled,

        Focused
    }
    #endregion

    #region Enum: DragState
    internal enum DragState
    {
        Idle,

        Dragging
    }
    #endregion

    #region Enum: ScrollDirection
    internal enum ScrollDirection
    {
        Up,

        Down
    }
    #endregion

    #region Enum: IntersectionResult
    /// <summary>
    /// OK is 0, so an unset result reads as OK.
    /// </summary>
    public enum IntersectionResult
    {
        OK,

        InvalidArguments,

        ExceptionOccurred,

        UnlimitedIntersections
    }
    #endregion
}
