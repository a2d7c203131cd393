using System;

namespace GalriVia
{
    #region Enum: JoystickAxis
    public enum _f2e48_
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
    /// Fixed-size buffers make this an unsafe struct with inline storage, so the field order and
    /// sizes decide its layout.
    /// </summary>
    public unsafe struct _s35_
    {
        public int valid;
        /// <summary>
        /// Holds exactly 128 button bytes; an index outside 0 to 127 is not bounds-checked.
        /// </summary>
        public fixed byte buttons[128];
        public int x;
        public int y;
        public int z;
        public int rx;
        public int ry;
        public int rz;
        public fixed uint pov[4];
        public uint axisCount;
        public uint buttonCount;
        public uint povCount;
        public uint flags;
        /// <summary>
        /// 260 UTF-16 units inline for the friendly name.
        /// </summary>
        public fixed ushort friendlyName[260];
        /// <summary>
        /// GUID split into its parts: one uint, two ushorts and eight bytes.
        /// </summary>
        public uint guidData1;
        public ushort guidData2;
        public ushort guidData3;
        public fixed byte guid4[8];
        public uint deviceType;
        public int deviceIndex;
    }
    #endregion
}
