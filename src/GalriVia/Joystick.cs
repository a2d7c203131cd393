/*
 * Joystick axis and input-kind enums, both numbered from 0 with None first, plus an unsafe struct
 * holding joystick state in a fixed byte layout.
 */
using System;

namespace GalriVia
{
    #region Enum: JoystickAxis
    public enum JoystickAxis
    {
        None,

        X,

        Y,

        Z,

        XR,

        YR,

        ZR
    }
    #endregion

    #region Enum: JoystickInputType
    public enum _f2e49_
    {
        None,

        Axis,

        AxisOrButton,

        Button,

        Learned,

        Wheel
    }
    #endregion

    #region Struct: JoystickState
    /// <summary>
    /// Fixed buffers keep every array inline, so the field order and sizes set the struct's bytes;
    /// reading those buffers needs an unsafe context.
    /// </summary>
    public unsafe struct _s35_
    {
        public int valid;
        public fixed byte _f1af8_[128];
        public int _f2e36_;
        public int _f2e37_;
        public int _f2e38_;
        public int _f2e39_;
        public int _f2e3a_;
        public int _f2e3b_;
        public fixed uint pov[4];
        public uint _f2e3c_;
        public uint _f2e3d_;
        public uint _f2e3e_;
        public uint _f2e3f_;
        public fixed ushort friendlyName[260];
        /// <summary>
        /// This uint, the two ushorts and guid4's eight bytes total 16 bytes in the field order of
        /// a GUID.
        /// </summary>
        public uint _f2e40_;
        public ushort _f2e41_;
        public ushort _f2e42_;
        public fixed byte guid4[8];
        public uint _f2e43_;
        public int _f2e44_;
    }
    #endregion
}
