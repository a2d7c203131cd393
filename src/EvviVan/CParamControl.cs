using System;

namespace EvviVan
{
    /// <summary>
    /// The parameter row (PhysicalParameterRow) under the names CHydraulicResistance uses: ShowLabel is _f1f50_,
    /// ValueEditable _f1f51_ (the value box), SetMoUnitValue _f1f53_ (value in the model unit).
    /// </summary>
    public class CParamControl : PhysicalParameterRow
    {
        public bool ShowLabel
        {
            get { return _f1f50_; }
            set { _f1f50_ = value; }
        }

        public bool ShowUnit
        {
            get { return _f1f52_; }
            set { _f1f52_ = value; }
        }

        public bool ValueEditable
        {
            get { return _f1f51_; }
            set { _f1f51_ = value; }
        }

        public void SetMoUnitValue(double mo_value)
        {
            _f1f53_(mo_value);
        }
    }
}
