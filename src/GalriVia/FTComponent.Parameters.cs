/*
 * Provides the enumeration helpers for a component and the nested measuring-parameter type with
 * its lookup tables. AllComponents walks nested GroupChildren. GetEnumerator yields the connectors
 * of every graphics layer. _f2a5e_ chains two attribute sources into one sequence. _c143_ holds up
 * to three connector ids and checks their medium against a circuit. Its static tables map each
 * MeasuredQuantity to a connector count, a short key, a display text and two unit strings. All the
 * sequences are iterators, so nothing is read until the caller starts enumerating.
 */
using System.Collections;
using System.Collections.Generic;


namespace GalriVia
{
    public partial class FTComponent : FTObject, System.Collections.IEnumerable
    {
        /// <summary>
        /// Yields every descendant in post-order: a child's own descendants come first, then the
        /// child. The component itself is not yielded. For example, if A has children B and D, and
        /// B has child C, then A.AllComponents yields C, B, D.
        /// </summary>
        public IEnumerable<FTComponent> AllComponents
        {
            get
            {
                if (GroupChildren != null)
                {
                    // Children are visited in GroupChildren order, so the sibling order is kept in
                    // the output.
                    foreach (FTComponent c in GroupChildren)
                    {
                        if (c.GroupChildren != null)
                        {
                            // Recursion depth follows nesting depth, and a component that contains
                            // itself through GroupChildren would never end.
                            foreach (FTComponent child in c.AllComponents)
                                yield return child;
                        }
                        yield return c;
                    }
                }
            }
        }

        /// <summary>
        /// Implements the non-generic IEnumerable, so foreach over a component gives its connectors
        /// layer by layer in layer order. A null Layers gives an empty sequence, and a layer with
        /// null Connectors is skipped. Because this is an iterator, a null GraphProps throws
        /// NullReferenceException on the first MoveNext, not when GetEnumerator is called.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            if (GraphProps.Layers == null)
                yield break;
            foreach (ComponentGraphics.GraphicsLayer layer in GraphProps.Layers)
            {
                if (layer.Connectors == null)
                    continue;
                foreach (FTConnector connector in layer.Connectors)
                    yield return connector;
            }
        }

        /// <summary>
        /// Yields the DKI attributes first and then the _f2ad1_ attributes, with no removal of
        /// duplicates. Either source may be null and is then skipped.
        /// </summary>
        public IEnumerable<FTComponent.ComponentAttribute> _f2a5e_
        {
            get
            {
                if (DKI != null)
                {
                    // DKI is enumerated through the non-generic interface, so each element is cast
                    // to ComponentAttribute at runtime. An element of any other type throws
                    // InvalidCastException partway through the sequence.
                    foreach (FTComponent.ComponentAttribute attribute in (IEnumerable)DKI)
                        yield return attribute;
                }
                if (_f2ad1_ != null)
                {
                    foreach (FTComponent.ComponentAttribute attribute in _f2ad1_)
                        yield return attribute;
                }
            }
        }

        public partial class _c143_
        {
            /// <summary>
            /// Fixed at three slots, the largest count in usedConnectorsMapping (the three-phase
            /// types). Clone and _f2abd_ index all three directly.
            /// </summary>
            public long[] _f2aba_ = new long[3];
            public string[] _f2abb_ = new string[3];
            public bool ShowUnit = true;
            public bool _f2abe_ = true;
            public bool _f2abf_ = true;
            public double Resolution = 0.1;
            /// <summary>
            /// Field initializers run before the constructor body, so param already exists when the
            /// constructor sets its _f2d64_.
            /// </summary>
            public ComponentLibrary.ComponentClass.FTParameterReal param = new ComponentLibrary.ComponentClass.FTParameterReal("param", (string)null, 0d, 0d, 0d);
            /// <summary>
            /// These static tables are filled once in the static constructor and are public and
            /// mutable, so any change made at runtime is seen by every parameter. Every
            /// MeasuredQuantity value has an entry in each table.
            /// </summary>
            public static Dictionary<_c143_.MeasuredQuantity, int> usedConnectorsMapping;
            public static Dictionary<string, _c143_.MeasuredQuantity> MeasuringTypeMapping;
            public static Dictionary<_c143_.MeasuredQuantity, string> MeasuringStringMapping;
            public static Dictionary<_c143_.MeasuredQuantity, string> MeasuringTypeString;
            public static Dictionary<_c143_.MeasuredQuantity, string> MeasuringMoUnitMapping;
            public static Dictionary<_c143_.MeasuredQuantity, string> MeasuringDisplayUnitMapping;

            /// <summary>
            /// Checks the three id slots in order and skips any id that is not positive. Each id is
            /// resolved through circ._f3f8_, and the method returns true on the first connector
            /// whose medium matches. For example, with ids { 7, 0, 0 } and connector 7 Hydraulic,
            /// type _e16b_ gives true and type Pneumatic gives false. Any exception ends the search
            /// and yields false, so a failing lookup in slot 0 also stops slots 1 and 2 from being
            /// checked.
            /// </summary>
            public bool _f2abd_(FTCircuit circ, FTObject.MediumType type)
            {
                try
                {
                    if (_f2aba_[0] > 0L)
                    {
                        FTConnector FTConnector = circ._f3f8_(_f2aba_[0]);
                        if (FTConnector._f1d51_ == type)
                            return true;
                        // && binds tighter than ||, so this reads (_e16b_ and Pneumatic) or
                        // (_e16b_ and Hydraulic): a request for _e16b_ is also satisfied by either
                        // fluid medium.
                        if (type == FTObject.MediumType._e16b_ && FTConnector._f1d51_ == FTObject.MediumType.Pneumatic || (type == FTObject.MediumType._e16b_ && FTConnector._f1d51_ == FTObject.MediumType.Hydraulic))
                            return true;
                    }
                    // Same test as slot 0; the slots are independent, so a zero in slot 1 does not
                    // stop slot 2 from being checked.
                    if (_f2aba_[1] > 0L)
                    {
                        FTConnector ftTnnector = circ._f3f8_(_f2aba_[1]);
                        if (ftTnnector._f1d51_ == type)
                            return true;
                        if (type == FTObject.MediumType._e16b_ && ftTnnector._f1d51_ == FTObject.MediumType.Pneumatic || (type == FTObject.MediumType._e16b_ && ftTnnector._f1d51_ == FTObject.MediumType.Hydraulic))
                            return true;
                    }
                    if (_f2aba_[2] > 0L)
                    {
                        FTConnector series = circ._f3f8_(_f2aba_[2]);
                        if (series._f1d51_ == type)
                            return true;
                        if (type == FTObject.MediumType._e16b_ && series._f1d51_ == FTObject.MediumType.Pneumatic || (type == FTObject.MediumType._e16b_ && series._f1d51_ == FTObject.MediumType.Hydraulic))
                            return true;
                    }
                }
                catch
                {
                }
                return false;
            }

            /// <summary>
            /// Copies at most three ids from the argument; extra entries are ignored and missing
            /// ones stay 0. For example { 5 } gives { 5, 0, 0 }. The type argument is kept in MediumType.
            /// </summary>
            public _c143_(long[] connectorIds, FTObject.MediumType type)
            {
                // Assigned before the try, so the medium is kept even if copying the ids fails.
                MediumType = type;
                try
                {
                    if (connectorIds != null)
                    {
                        if (connectorIds.Length > 0)
                            _f2aba_[0] = connectorIds[0];
                        if (connectorIds.Length > 1)
                            _f2aba_[1] = connectorIds[1];
                        if (connectorIds.Length > 2)
                            _f2aba_[2] = connectorIds[2];
                    }
                    else
                    {
                        // A null argument leaves all three slots at 0. _f2abd_ then finds no
                        // positive id and returns false.
                        _f2aba_ = new long[3];
                    }
                }
                catch
                {
                }
                // Runs after the try whatever the ids were, so every instance starts with its
                // param marked as Variable.
                param._f2d64_ = ComponentLibrary.ComponentClass.ParameterBase._f2d63_.Variable;
            }

            /// <summary>
            /// Returns an empty string instead of throwing when _f28e9_ has no row in the text
            /// table.
            /// </summary>
            public string MeasuringTypeText
            {
                get
                {
                    if (MeasuringTypeString.ContainsKey(_f28e9_))
                        return MeasuringTypeString[_f28e9_];
                    else return "";
                }
            }

            /// <summary>
            /// Gives the number of connector slots the current quantity uses, for example 1 for
            /// AbsolutePressure, 2 for PressureDifference and 3 for linesPowerFactor. A missing key
            /// gives 0, the same count as None.
            /// </summary>
            public int UsedConnectorCount
            {
                get
                {
                    return usedConnectorsMapping.ContainsKey(_f28e9_) ? usedConnectorsMapping[_f28e9_] : 0;
                }
            }

            /// <summary>
            /// MemberwiseClone shares every reference field, so the id array and param are copied
            /// by hand to keep edits on the clone apart from the source. _f2abb_ is still
            /// shared between both objects.
            /// </summary>
            public _c143_ Clone()
            {
                // Value fields such as ShowUnit, Resolution and the two bool flags are copied bit
                // for bit here. The static tables are not per instance and stay shared.
                var _c335_ = (_c143_)MemberwiseClone();
                // Assumes _f2aba_ holds at least three entries; a shorter array assigned from
                // outside throws IndexOutOfRangeException here.
                _c335_._f2aba_ = new long[] { _f2aba_[0], _f2aba_[1], _f2aba_[2] };

                if (param != null)
                    _c335_.param = (ComponentLibrary.ComponentClass.FTParameterReal)(object)param.Clone();

                return _c335_;
            }

            /// <summary>
            /// Every table must list each MeasuredQuantity value; adding an enum member without a row
            /// makes lookups that do not check ContainsKey throw. MeasuringTypeMapping and
            /// MeasuringStringMapping must stay exact inverses so a type survives a round trip
            /// through its short key.
            /// </summary>
            static _c143_()
            {
                // Connector counts follow the measurement: voltage, two-connector power, pressure
                // difference and resistance use 2; current, single pressures and the flow and
                // volume types use 1; the line power types use 3.
                Dictionary<MeasuredQuantity, int> _c2d7_ = new Dictionary<MeasuredQuantity, int>();
                _c2d7_[MeasuredQuantity.None] = 0;
                _c2d7_[MeasuredQuantity.CurrentVoltage] = 2;
                _c2d7_[MeasuredQuantity.RMSVoltageWithDC] = 2;
                _c2d7_[MeasuredQuantity.RMSVoltageWithoutDC] = 2;
                _c2d7_[MeasuredQuantity.AverageVoltage] = 2;
                _c2d7_[MeasuredQuantity.CurrentCurrent] = 1;
                _c2d7_[MeasuredQuantity.RMSCurrentWithDC] = 1;
                _c2d7_[MeasuredQuantity.RMSCurrentWithoutDC] = 1;
                _c2d7_[MeasuredQuantity.AverageCurrent] = 1;
                _c2d7_[MeasuredQuantity.EffectivePower] = 2;
                _c2d7_[MeasuredQuantity.ApparentPower] = 2;
                _c2d7_[MeasuredQuantity.ReactivePower] = 2;
                _c2d7_[MeasuredQuantity.PowerFactor] = 2;
                _c2d7_[MeasuredQuantity.AbsolutePressure] = 1;
                _c2d7_[MeasuredQuantity.RelativePressure] = 1;
                _c2d7_[MeasuredQuantity.PressureDifference] = 2;
                _c2d7_[MeasuredQuantity.HydraulicFlow] = 1;
                _c2d7_[MeasuredQuantity.HydraulicVolume] = 1;
                _c2d7_[MeasuredQuantity.PneumaticMassFlow] = 1;
                _c2d7_[MeasuredQuantity.PneumaticMass] = 1;
                _c2d7_[MeasuredQuantity.linesEffectivePower] = 3;
                _c2d7_[MeasuredQuantity.linesApparentPower] = 3;
                _c2d7_[MeasuredQuantity.linesReactivePower] = 3;
                _c2d7_[MeasuredQuantity.linesPowerFactor] = 3;
                _c2d7_[MeasuredQuantity.Resistance] = 2;
                usedConnectorsMapping = _c2d7_;
                // Short keys encode variants in suffixes. ":2" and ":3" separate the two- and
                // three-connector power types, ":A" and ":R" separate absolute and relative
                // pressure, and ":H" and ":P" separate hydraulic and pneumatic. "_rms2" marks RMS
                // with DC and "_rms" RMS without DC.
                Dictionary<string, MeasuredQuantity> _c2d8_ = new Dictionary<string, MeasuredQuantity>();
                _c2d8_[""] = MeasuredQuantity.None;
                _c2d8_["U"] = MeasuredQuantity.CurrentVoltage;
                _c2d8_["U_rms2"] = MeasuredQuantity.RMSVoltageWithDC;
                _c2d8_["U_rms"] = MeasuredQuantity.RMSVoltageWithoutDC;
                _c2d8_["U_mean"] = MeasuredQuantity.AverageVoltage;
                _c2d8_["I"] = MeasuredQuantity.CurrentCurrent;
                _c2d8_["I_rms2"] = MeasuredQuantity.RMSCurrentWithDC;
                _c2d8_["I_rms"] = MeasuredQuantity.RMSCurrentWithoutDC;
                _c2d8_["I_mean"] = MeasuredQuantity.AverageCurrent;
                _c2d8_["P:2"] = MeasuredQuantity.EffectivePower;
                _c2d8_["S:2"] = MeasuredQuantity.ApparentPower;
                _c2d8_["Q:2"] = MeasuredQuantity.ReactivePower;
                _c2d8_["cos_phi:2"] = MeasuredQuantity.PowerFactor;
                _c2d8_["p:A"] = MeasuredQuantity.AbsolutePressure;
                _c2d8_["p:R"] = MeasuredQuantity.RelativePressure;
                _c2d8_["dp"] = MeasuredQuantity.PressureDifference;
                _c2d8_["q:H"] = MeasuredQuantity.HydraulicFlow;
                _c2d8_["V:H"] = MeasuredQuantity.HydraulicVolume;
                _c2d8_["q:P"] = MeasuredQuantity.PneumaticMassFlow;
                _c2d8_["V:P"] = MeasuredQuantity.PneumaticMass;
                _c2d8_["P:3"] = MeasuredQuantity.linesEffectivePower;
                _c2d8_["S:3"] = MeasuredQuantity.linesApparentPower;
                _c2d8_["Q:3"] = MeasuredQuantity.linesReactivePower;
                _c2d8_["cos_phi:3"] = MeasuredQuantity.linesPowerFactor;
                _c2d8_["R"] = MeasuredQuantity.Resistance;
                MeasuringTypeMapping = _c2d8_;
                // The exact inverse of MeasuringTypeMapping. For example, PowerFactor gives
                // "cos_phi:2", and "cos_phi:2" maps back to PowerFactor.
                Dictionary<MeasuredQuantity, string> _c2d9_ = new Dictionary<MeasuredQuantity, string>();
                _c2d9_[MeasuredQuantity.None] = "";
                _c2d9_[MeasuredQuantity.CurrentVoltage] = "U";
                _c2d9_[MeasuredQuantity.RMSVoltageWithDC] = "U_rms2";
                _c2d9_[MeasuredQuantity.RMSVoltageWithoutDC] = "U_rms";
                _c2d9_[MeasuredQuantity.AverageVoltage] = "U_mean";
                _c2d9_[MeasuredQuantity.CurrentCurrent] = "I";
                _c2d9_[MeasuredQuantity.RMSCurrentWithDC] = "I_rms2";
                _c2d9_[MeasuredQuantity.RMSCurrentWithoutDC] = "I_rms";
                _c2d9_[MeasuredQuantity.AverageCurrent] = "I_mean";
                _c2d9_[MeasuredQuantity.EffectivePower] = "P:2";
                _c2d9_[MeasuredQuantity.ApparentPower] = "S:2";
                _c2d9_[MeasuredQuantity.ReactivePower] = "Q:2";
                _c2d9_[MeasuredQuantity.PowerFactor] = "cos_phi:2";
                _c2d9_[MeasuredQuantity.AbsolutePressure] = "p:A";
                _c2d9_[MeasuredQuantity.RelativePressure] = "p:R";
                _c2d9_[MeasuredQuantity.PressureDifference] = "dp";
                _c2d9_[MeasuredQuantity.HydraulicFlow] = "q:H";
                _c2d9_[MeasuredQuantity.HydraulicVolume] = "V:H";
                _c2d9_[MeasuredQuantity.PneumaticMassFlow] = "q:P";
                _c2d9_[MeasuredQuantity.PneumaticMass] = "V:P";
                _c2d9_[MeasuredQuantity.linesEffectivePower] = "P:3";
                _c2d9_[MeasuredQuantity.linesApparentPower] = "S:3";
                _c2d9_[MeasuredQuantity.linesReactivePower] = "Q:3";
                _c2d9_[MeasuredQuantity.linesPowerFactor] = "cos_phi:3";
                _c2d9_[MeasuredQuantity.Resistance] = "R";
                MeasuringStringMapping = _c2d9_;
                Dictionary<MeasuredQuantity, string> _c2da_ = new Dictionary<MeasuredQuantity, string>();
                _c2da_[MeasuredQuantity.None] = "";
                _c2da_[MeasuredQuantity.CurrentVoltage] = "~ElectricVoltage (~OptionInstantaneousValue)";
                _c2da_[MeasuredQuantity.RMSVoltageWithDC] = "~OptionRMS_voltage";
                _c2da_[MeasuredQuantity.RMSVoltageWithoutDC] = "~OptionRMS_voltage_without_DC";
                _c2da_[MeasuredQuantity.AverageVoltage] = "~ElectricVoltage (~MeanValue)";
                _c2da_[MeasuredQuantity.CurrentCurrent] = "~ElectricCurrent (~OptionInstantaneousValue)";
                _c2da_[MeasuredQuantity.RMSCurrentWithDC] = "~OptionRMS_current";
                _c2da_[MeasuredQuantity.RMSCurrentWithoutDC] = "~OptionRMS_current_without_DC";
                _c2da_[MeasuredQuantity.AverageCurrent] = "~ElectricCurrent (~MeanValue)";
                _c2da_[MeasuredQuantity.EffectivePower] = "~PhysicalEffectivePower";
                _c2da_[MeasuredQuantity.ApparentPower] = "~PhysicalApparentPower";
                _c2da_[MeasuredQuantity.ReactivePower] = "~PhysicalReactivePower";
                _c2da_[MeasuredQuantity.PowerFactor] = "~PhysicalPowerFactor cos \u03C6";
                _c2da_[MeasuredQuantity.AbsolutePressure] = "~PhysicalPressure";
                _c2da_[MeasuredQuantity.RelativePressure] = "~PhysicalPressure";
                _c2da_[MeasuredQuantity.PressureDifference] = "~PhysicalDifferentialPressure";
                _c2da_[MeasuredQuantity.HydraulicFlow] = "~FluidicFlowRate";
                _c2da_[MeasuredQuantity.HydraulicVolume] = "~PhysicalCumulativeFlow";
                _c2da_[MeasuredQuantity.PneumaticMassFlow] = "~FluidicFlowRate";
                _c2da_[MeasuredQuantity.PneumaticMass] = "~PhysicalCumulativeFlow";
                _c2da_[MeasuredQuantity.linesEffectivePower] = "~PhysicalEffectivePower (~ElectricThreePhases)";
                _c2da_[MeasuredQuantity.linesApparentPower] = "~PhysicalApparentPower (~ElectricThreePhases)";
                _c2da_[MeasuredQuantity.linesReactivePower] = "~PhysicalReactivePower (~ElectricThreePhases)";
                _c2da_[MeasuredQuantity.linesPowerFactor] = "~PhysicalPowerFactor cos \u03C6 (~ElectricThreePhases)";
                _c2da_[MeasuredQuantity.Resistance] = "~ElectricResistance";
                MeasuringTypeString = _c2da_;
                // Power factor rows map to an empty unit because the quantity has none. The
                // pneumatic rows use mass units, g/s and g.
                Dictionary<MeasuredQuantity, string> _c2db_ = new Dictionary<MeasuredQuantity, string>();
                _c2db_[MeasuredQuantity.None] = "";
                _c2db_[MeasuredQuantity.CurrentVoltage] = "V";
                _c2db_[MeasuredQuantity.RMSVoltageWithDC] = "V";
                _c2db_[MeasuredQuantity.RMSVoltageWithoutDC] = "V";
                _c2db_[MeasuredQuantity.AverageVoltage] = "V";
                _c2db_[MeasuredQuantity.CurrentCurrent] = "A";
                _c2db_[MeasuredQuantity.RMSCurrentWithDC] = "A";
                _c2db_[MeasuredQuantity.RMSCurrentWithoutDC] = "A";
                _c2db_[MeasuredQuantity.AverageCurrent] = "A";
                _c2db_[MeasuredQuantity.EffectivePower] = "W";
                _c2db_[MeasuredQuantity.ApparentPower] = "VA";
                _c2db_[MeasuredQuantity.ReactivePower] = "var";
                _c2db_[MeasuredQuantity.PowerFactor] = "";
                _c2db_[MeasuredQuantity.AbsolutePressure] = "bar";
                _c2db_[MeasuredQuantity.RelativePressure] = "bar";
                _c2db_[MeasuredQuantity.PressureDifference] = "bar";
                _c2db_[MeasuredQuantity.HydraulicFlow] = "l/min";
                _c2db_[MeasuredQuantity.HydraulicVolume] = "l";
                _c2db_[MeasuredQuantity.PneumaticMassFlow] = "g/s";
                _c2db_[MeasuredQuantity.PneumaticMass] = "g";
                _c2db_[MeasuredQuantity.linesEffectivePower] = "W";
                _c2db_[MeasuredQuantity.linesApparentPower] = "VA";
                _c2db_[MeasuredQuantity.linesReactivePower] = "var";
                _c2db_[MeasuredQuantity.linesPowerFactor] = "";
                _c2db_[MeasuredQuantity.Resistance] = "Ohm";
                MeasuringMoUnitMapping = _c2db_;
                // Matches MeasuringMoUnitMapping in every row except PneumaticMassFlow and
                // PneumaticMass. Those two give l/min and l here instead of g/s and g, so the two
                // unit tables must not be swapped for pneumatic quantities.
                Dictionary<MeasuredQuantity, string> _c2dc_ = new Dictionary<MeasuredQuantity, string>();
                _c2dc_[MeasuredQuantity.None] = "";
                _c2dc_[MeasuredQuantity.CurrentVoltage] = "V";
                _c2dc_[MeasuredQuantity.RMSVoltageWithDC] = "V";
                _c2dc_[MeasuredQuantity.RMSVoltageWithoutDC] = "V";
                _c2dc_[MeasuredQuantity.AverageVoltage] = "V";
                _c2dc_[MeasuredQuantity.CurrentCurrent] = "A";
                _c2dc_[MeasuredQuantity.RMSCurrentWithDC] = "A";
                _c2dc_[MeasuredQuantity.RMSCurrentWithoutDC] = "A";
                _c2dc_[MeasuredQuantity.AverageCurrent] = "A";
                _c2dc_[MeasuredQuantity.EffectivePower] = "W";
                _c2dc_[MeasuredQuantity.ApparentPower] = "VA";
                _c2dc_[MeasuredQuantity.ReactivePower] = "var";
                _c2dc_[MeasuredQuantity.PowerFactor] = "";
                _c2dc_[MeasuredQuantity.AbsolutePressure] = "bar";
                _c2dc_[MeasuredQuantity.RelativePressure] = "bar";
                _c2dc_[MeasuredQuantity.PressureDifference] = "bar";
                _c2dc_[MeasuredQuantity.HydraulicFlow] = "l/min";
                _c2dc_[MeasuredQuantity.HydraulicVolume] = "l";
                _c2dc_[MeasuredQuantity.PneumaticMassFlow] = "l/min";
                _c2dc_[MeasuredQuantity.PneumaticMass] = "l";
                _c2dc_[MeasuredQuantity.linesEffectivePower] = "W";
                _c2dc_[MeasuredQuantity.linesApparentPower] = "VA";
                _c2dc_[MeasuredQuantity.linesReactivePower] = "var";
                _c2dc_[MeasuredQuantity.linesPowerFactor] = "";
                _c2dc_[MeasuredQuantity.Resistance] = "Ohm";
                MeasuringDisplayUnitMapping = _c2dc_;
            }

            /// <summary>
            /// Values are implicit, 0 to 24 in declaration order, so None is 0 and is the default
            /// for an unset field. Each member here needs a row in all five static tables.
            /// </summary>
            public enum MeasuredQuantity
            {
                None,
                CurrentVoltage,
                RMSVoltageWithDC,
                RMSVoltageWithoutDC,
                AverageVoltage,
                CurrentCurrent,
                RMSCurrentWithDC,
                RMSCurrentWithoutDC,
                AverageCurrent,
                EffectivePower,
                ApparentPower,
                ReactivePower,
                PowerFactor,
                AbsolutePressure,
                RelativePressure,
                PressureDifference,
                HydraulicFlow,
                HydraulicVolume,
                PneumaticMassFlow,
                PneumaticMass,
                linesEffectivePower,
                linesApparentPower,
                linesReactivePower,
                linesPowerFactor,
                Resistance,
            }
        }

        /// <summary>
        /// Same layout as _s25_ and _s26_ except that the unit field is an angle unit rather than a
        /// length unit.
        /// </summary>
        public struct _s24_
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitAngle unit;
        }
        /// <summary>
        /// _s25_ and _s26_ have identical fields but are distinct types, so a value of one cannot
        /// be assigned to the other without copying each field.
        /// </summary>
        public struct _s25_
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitLength unit;
        }

        public struct _s26_
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitLength unit;
        }


        /// <summary>
        /// Takes a name string and returns the component that the target method chooses for it.
        /// </summary>
        public delegate FTComponent GetAttributeDisplayObjectDelegate(string name_str);
        /// <summary>
        /// Each member has an explicit number, so a cast from int 0 to 4 lands on a fixed member
        /// whatever the declaration order. Any other int gives an undefined value.
        /// </summary>
        public enum DesignatingSystem
        {
            None = 0,
            _e16b_ = 1,
            Electric = 2,
            UserDefined = 3,
            FreeInput1 = 4
        }
    }
}
