namespace GalriVia
{
    public partial class FDPcontrollerLib
    {
        delegate bool GetVal(int controllerNumber, int number, out double val);
        delegate bool GetWheel(int controllerNumber, int axis1, int axis2, out double val);

        /// <summary> What a label reads: a button or axis (axis2 == -1) or a wheel of two axes. </summary>
        struct LabelSource
        {
            public int controllerNumber;
            public int _f2e45_;
            public int axis2;
            public GetVal _f2e46_;
            public GetWheel wheel;

            public LabelSource(int controllerNumber, int number, GetVal getVal)
            {
                this.controllerNumber = controllerNumber;
                this._f2e45_ = number;
                this.axis2 = -1;
                this._f2e46_ = getVal;
                this.wheel = null;
            }

            public LabelSource(int controllerNumber, int axis1, int axis2, GetWheel getWheel)
            {
                this.controllerNumber = controllerNumber;
                this._f2e45_ = axis1;
                this.axis2 = axis2;
                this._f2e46_ = null;
                this.wheel = getWheel;
            }
        }

        /// <summary>
        /// One polling step: the current frame becomes the previous one, the native library reads
        /// the devices again and each reported device is copied to the slot connectControllers gave it.
        /// </summary>
        unsafe private static void _f2e18_()
        {
            for (int i = 0; i < MAX_CONTROLLERS; i++) previousControllers[i] = controllers[i];
            if (updateControllersData() != 0) return;
            for (int i = 0; i < controllerCount; i++)
                if (controllerSlots[i] >= 0) controllers[controllerSlots[i]] = dataCPP[i];
        }
    }
}
