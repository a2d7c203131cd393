/*
 * Public enumerations for shapes, fills, storage, value sources, units, drawing options, snapping,
 * grids, printing, layers and toggles, shared across GalriVia. The file declares no classes or
 * methods. Every enum except _f25fd_ uses implicit numbering from 0 in declaration order. So an
 * unset field of any of them reads as its first member, and inserting a member shifts the number
 * of each later one. _f25fd_ instead gives its members explicit powers of two so they can be
 * combined.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace GalriVia
{
    #region Enum: BitmapShapeType
    /// <summary>
    /// Rectangle is 0 and Line is 4, so an unset field of this type reads as Rectangle.
    /// </summary>
    public enum BitmapShapeType
    {
        Rectangle,

        Ellipse,

        Triangle,

        Polygon,

        Line
    }
    #endregion

    #region Enum: ShapeFillMode
    /// <summary>
    /// None is 0, so a default-initialized fill mode reads as None; Texture is 4.
    /// </summary>
    public enum ShapeFillMode
    {
        None,

        Solid,

        Hatch,

        Gradient,

        Texture
    }
    #endregion

    #region Enum: ShapeStorage
    public enum ShapeStorage
    {
        Embedded,

        Linked,

        Xml
    }
    #endregion

    #region Enum: ValueSource
    public enum ValueSource
    {
        Constant,

        Identifier,

        Computed
    }
    #endregion

    #region Enum: PictureHeightFormat
    public enum PictureHeightFormat
    {
        Small,

        Medium,

        Large
    }
    #endregion

    #region Enum: ToleranceUnit
    /// <summary>
    /// Linear, Angular and MaxNomMin are 0, 1 and 2 here and in LimitUnit alike, so those three
    /// share numbers across both enums. The last two members here are 3 and 4.
    /// </summary>
    public enum ToleranceUnit
    {
        Linear,

        Angular,

        MaxNomMin,

        MaxNomMinInches,

        MaxNomMinMetric
    }
    #endregion

    #region Enum: LimitUnit
    public enum LimitUnit
    {
        Linear,

        Angular,

        MaxNomMin,

        Unit_g_s
    }
    #endregion

    #region Enum: CirclePatternPosition
    public enum CirclePatternPosition
    {
        Quarter,

        Half,

        Circle,

        Custom
    }
    #endregion

    #region Enum: ShapeOrientation
    public enum ShapeOrientation
    {
        Horizontal,

        Vertical
    }
    #endregion

    #region Enum: ZebraType
    public enum ZebraType
    {
        Epsilon,

        Logarithmic,

        Webify
    }
    #endregion

    #region Enum: EllipseDirection
    public enum EllipseDirection
    {
        Deactivated,

        Right,

        Left,

        Top,

        Bottom
    }
    #endregion

    #region Enum: EllipseLineType
    public enum EllipseLineType
    {
        Single,

        Phantom,

        Interrupt
    }
    #endregion

    #region Enum: LineEndMode
    public enum LineEndMode
    {
        None,

        Start,

        End
    }
    #endregion

    #region Enum: TextPlacement
    public enum TextPlacement
    {
        Above,

        On,

        Below
    }
    #endregion

    #region Enum: ScaleMode
    /// <summary>
    /// None is 0 and so the default, Uniform is 1 and Stretch is 2.
    /// </summary>
    public enum ScaleMode
    {
        None,

        Uniform,

        Stretch
    }
    #endregion

    #region Enum: ButtonFunction
    public enum ButtonFunction
    {
        None,

        Polyline,

        AllElements,

        Custom
    }
    #endregion

    #region Enum: SymbolAlignment
    public enum SymbolAlignment
    {
        Left,

        Center,

        Right
    }
    #endregion

    #region Enum: SnapMode
    public enum SnapMode
    {
        None,

        Grid,

        Object
    }
    #endregion

    #region Enum: SelectionMode
    public enum SelectionMode
    {
        Single,

        Multiple
    }
    #endregion

    #region Enum: ZoomMode
    public enum ZoomMode
    {
        Fit,

        Actual
    }
    #endregion

    #region Enum: CoordinateMode
    public enum CoordinateMode
    {
        Absolute,

        Relative
    }
    #endregion

    #region Enum: HatchKind
    public enum HatchKind
    {
        None,

        Single,

        Cross
    }
    #endregion

    #region Enum: RotationAngle
    /// <summary>
    /// Each member's value times 90 gives the angle in its name: Angle270 is 3, and 3 × 90 = 270.
    /// </summary>
    public enum RotationAngle
    {
        Angle0,

        Angle90,

        Angle180,

        Angle270
    }
    #endregion

    #region Enum: MirrorMode
    public enum MirrorMode
    {
        Horizontal,

        Vertical
    }
    #endregion

    #region Enum: GridStyle
    public enum GridStyle
    {
        None,

        Dots,

        Lines,

        Crosses,

        Custom
    }
    #endregion

    #region Enum: PrintScaling
    public enum PrintScaling
    {
        Actual,

        FitToPage,

        Custom
    }
    #endregion

    #region Enum: PaperFormat
    public enum PaperFormat
    {
        A4,

        A3,

        Letter,

        Custom
    }
    #endregion

    #region Enum: MeasureMode
    public enum MeasureMode
    {
        Length,

        Angle,

        Area
    }
    #endregion

    #region Enum: ConnectionPointKind
    public enum ConnectionPointKind
    {
        Input,

        Output,

        Bidirectional
    }
    #endregion

    #region Enum: LayerState
    public enum LayerState
    {
        Visible,

        Hidden,

        Locked,

        Frozen
    }
    #endregion

    #region Enum: DrawOrder
    public enum DrawOrder
    {
        Front,

        Back
    }
    #endregion

    #region Enum: ReservedOption
    /// <summary>
    /// Default is the only member and equals 0, the same as default(ReservedOption); ReservedFlag
    /// below has the same shape.
    /// </summary>
    public enum ReservedOption
    {
        Default
    }
    #endregion

    #region Enum: ReservedFlag
    public enum ReservedFlag
    {
        Default
    }
    #endregion

    #region Enum: ToggleState
    /// <summary>
    /// Off is 0 and On is 1, so an unset ToggleState reads as Off.
    /// </summary>
    public enum ToggleState
    {
        Off,

        On
    }
    #endregion

    #region Enum: WorkbenchType
    /// <summary>
    /// Every member is a single bit, so each can be tested on its own.
    /// </summary>
    public enum _f25fd_
    {
        /// <summary>
        /// Zero sets no bit, so testing any value with &amp; WBT_NONE always gives 0. Combine the
        /// others with |, e.g. WBT_NOSAVE | WBT_NOEDIT = 1 | 4 = 5.
        /// </summary>
        WBT_NONE = 0,

        WBT_NOSAVE = 1,

        WBT_NOSIM = 2,

        WBT_NOEDIT = 4,

        WBT_SWF_FILE = 8,

        /// <summary>
        /// 16 is bit 4; the next unused single bit would be 32.
        /// </summary>
        WBT_DARK_BACKGROUND = 16
    }
    #endregion
}
