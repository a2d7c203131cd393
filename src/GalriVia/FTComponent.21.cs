using System.Collections;
using System.Collections.Generic;


namespace GalriVia
{
    public partial class FTComponent : FTObject, System.Collections.IEnumerable
    {
        public IEnumerable<FTComponent> AllComponents
        {
            get
            {
                // Depth-first, post-order: each child's own descendants are yielded before the
                // child, so the deepest components come first. A null list at any level yields
                // nothing for that branch.
                if (_f2a1d_ != null)
                {
                    foreach (FTComponent c in _f2a1d_)
                    {
                        if (c._f2a1d_ != null)
                        {
                            // Recursion depth follows nesting depth, and a component that contains
                            // itself through _f2a1d_ would never end.
                            foreach (FTComponent child in c.AllComponents)
                                yield return child;
                        }
                        yield return c;
                    }
                }
            }
        }

        /// <summary>
        /// Enumerates the connectors of every graphics layer in layer order; null layer lists or
        /// connector lists are skipped, so a component without graphics enumerates empty.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            if (GraphProps.Layers == null)
                yield break;
            foreach (ComponentGraphics._c12c_ layer in GraphProps.Layers)
            {
                if (layer._f286c_ == null)
                    continue;
                foreach (FTConnector connector in layer._f286c_)
                    yield return connector;
            }
        }

        public IEnumerable<FTComponent.ComponentAttribute> _f2a5e_
        {
            get
            {
                // Attributes from DKI come first, then those in _f2ad1_; either source may be null
                // and is then skipped.
                if (DKI != null)
                {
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

        public partial class ComponentParameter
        {
            /// <summary>
            /// Fixed at three slots, the largest count in usedConnectorsMapping (the three-phase
            /// types). Clone and HasConnectionType index all three directly.
            /// </summary>
            public long[] ConnectorIds = new long[3];
            public string[] ConnectorLabels = new string[3];
            public bool ShowUnit = true;
            public bool ShowValue = true;
            public bool ShowLabel = true;
            public double Resolution = 0.1;
            public _c166_._c167_.FTParameterReal param = new _c166_._c167_.FTParameterReal("param", (string)null, 0d, 0d, 0d);
            /// <summary>
            /// These static tables are filled once in the static constructor and are public and
            /// mutable, so any change made at runtime is seen by every parameter. Every
            /// MeasuringType value has an entry in each table.
            /// </summary>
            public static Dictionary<ComponentParameter.MeasuringType, int> usedConnectorsMapping;
            public static Dictionary<string, ComponentParameter.MeasuringType> MeasuringTypeMapping;
            public static Dictionary<ComponentParameter.MeasuringType, string> MeasuringStringMapping;
            public static Dictionary<ComponentParameter.MeasuringType, string> MeasuringTypeString;
            public static Dictionary<ComponentParameter.MeasuringType, string> MeasuringMoUnitMapping;
            public static Dictionary<ComponentParameter.MeasuringType, string> MeasuringDisplayUnitMapping;

            /// <summary>
            /// Returns true when any of the three connector slots refers to a connector of the
            /// given connection type. Slots are tried in order 0, 1, 2 and the first match wins.
            /// </summary>
            public bool HasConnectionType(FTCircuit circ, FTObject._c297_ type)
            {
                // Any exception from a lookup, including a null connector returned for a stale id,
                // is swallowed and the method falls through to false. A failure in slot 0
                // therefore also skips slots 1 and 2.
                try
                {
                    if (ConnectorIds[0] > 0L)
                    {
                        // Each slot is looked up only when its id is positive; ids of zero or
                        // below mean the slot is unused, so a parameter with no connectors returns
                        // false without touching the circuit.
                        FTConnector FTConnector = circ._f3f8_(ConnectorIds[0]);
                        if (FTConnector._f1d51_ == type)
                            return true;
                        // A query for _e16b_ also matches Pneumatic or Hydraulic connectors, so
                        // one call covers both fluid kinds; no other type gets this widening.
                        if (type == FTObject._c297_._e16b_ && FTConnector._f1d51_ == FTObject._c297_.Pneumatic || (type == FTObject._c297_._e16b_ && FTConnector._f1d51_ == FTObject._c297_.Hydraulic))
                            return true;
                    }
                    if (ConnectorIds[1] > 0L)
                    {
                        FTConnector ftTnnector = circ._f3f8_(ConnectorIds[1]);
                        if (ftTnnector._f1d51_ == type)
                            return true;
                        if (type == FTObject._c297_._e16b_ && ftTnnector._f1d51_ == FTObject._c297_.Pneumatic || (type == FTObject._c297_._e16b_ && ftTnnector._f1d51_ == FTObject._c297_.Hydraulic))
                            return true;
                    }
                    if (ConnectorIds[2] > 0L)
                    {
                        FTConnector series = circ._f3f8_(ConnectorIds[2]);
                        if (series._f1d51_ == type)
                            return true;
                        if (type == FTObject._c297_._e16b_ && series._f1d51_ == FTObject._c297_.Pneumatic || (type == FTObject._c297_._e16b_ && series._f1d51_ == FTObject._c297_.Hydraulic))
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
            /// ones stay 0. For example { 5 } gives { 5, 0, 0 }. The type argument is not used.
            /// </summary>
            public ComponentParameter(long[] connectorIds, FTObject._c297_ type)
            {
                try
                {
                    if (connectorIds != null)
                    {
                        if (connectorIds.Length > 0)
                            ConnectorIds[0] = connectorIds[0];
                        if (connectorIds.Length > 1)
                            ConnectorIds[1] = connectorIds[1];
                        if (connectorIds.Length > 2)
                            ConnectorIds[2] = connectorIds[2];
                    }
                    else
                    {
                        // A null argument leaves three zero ids, which every other member treats
                        // as unused slots.
                        ConnectorIds = new long[3];
                    }
                }
                catch
                {
                }
                // Runs after the try block, so param is always marked Variable even when copying
                // the ids failed.
                param._f2d64_ = _c166_._c167_._c194_._f2d63_.Variable;
            }

            public string MeasuringTypeText
            {
                get
                {
                    // Falls back to an empty string for a measuring type missing from the table,
                    // so callers never see a KeyNotFoundException.
                    if (MeasuringTypeString.ContainsKey(_f28e9_))
                        return MeasuringTypeString[_f28e9_];
                    else return "";
                }
            }

            public int UsedConnectorCount
            {
                get
                {
                    // Returns 0 for an unmapped type, the same as None, so a caller cannot tell
                    // the two apart.
                    return usedConnectorsMapping.ContainsKey(_f28e9_) ? usedConnectorsMapping[_f28e9_] : 0;
                }
            }

            /// <summary>
            /// MemberwiseClone shares every reference field, so the id array and param are copied
            /// by hand to keep edits on the clone apart from the source. ConnectorLabels is still
            /// shared between both objects.
            /// </summary>
            public ComponentParameter Clone()
            {
                var _c335_ = (ComponentParameter)MemberwiseClone();
                // Assumes ConnectorIds holds at least three entries; a shorter array assigned from
                // outside throws IndexOutOfRangeException here.
                _c335_.ConnectorIds = new long[] { ConnectorIds[0], ConnectorIds[1], ConnectorIds[2] };

                // A null param stays null on the clone instead of throwing.
                if (param != null)
                    _c335_.param = (_c166_._c167_.FTParameterReal)(object)param.Clone();

                return _c335_;
            }

            /// <summary>
            /// Every table must list each MeasuringType value; adding an enum member without a row
            /// makes lookups that do not check ContainsKey throw. MeasuringTypeMapping and
            /// MeasuringStringMapping must stay exact inverses so a type survives a round trip
            /// through its short key.
            /// </summary>
            static ComponentParameter()
            {
                // Number of connector slots each measuring type reads: 1 for current, absolute or
                // relative pressure, and the flow and volume types; 2 for voltage, two-wire power,
                // pressure difference and resistance; 3 for the three-phase lines types.
                Dictionary<MeasuringType, int> _c2d7_ = new Dictionary<MeasuringType, int>();
                _c2d7_[MeasuringType.None] = 0;
                _c2d7_[MeasuringType.CurrentVoltage] = 2;
                _c2d7_[MeasuringType.RMSVoltageWithDC] = 2;
                _c2d7_[MeasuringType.RMSVoltageWithoutDC] = 2;
                _c2d7_[MeasuringType.AverageVoltage] = 2;
                _c2d7_[MeasuringType.CurrentCurrent] = 1;
                _c2d7_[MeasuringType.RMSCurrentWithDC] = 1;
                _c2d7_[MeasuringType.RMSCurrentWithoutDC] = 1;
                _c2d7_[MeasuringType.AverageCurrent] = 1;
                _c2d7_[MeasuringType.EffectivePower] = 2;
                _c2d7_[MeasuringType.ApparentPower] = 2;
                _c2d7_[MeasuringType.ReactivePower] = 2;
                _c2d7_[MeasuringType.PowerFactor] = 2;
                _c2d7_[MeasuringType.AbsolutePressure] = 1;
                _c2d7_[MeasuringType.RelativePressure] = 1;
                _c2d7_[MeasuringType.PressureDifference] = 2;
                _c2d7_[MeasuringType.HydraulicFlow] = 1;
                _c2d7_[MeasuringType.HydraulicVolume] = 1;
                _c2d7_[MeasuringType.PneumaticMassFlow] = 1;
                _c2d7_[MeasuringType.PneumaticMass] = 1;
                _c2d7_[MeasuringType.linesEffectivePower] = 3;
                _c2d7_[MeasuringType.linesApparentPower] = 3;
                _c2d7_[MeasuringType.linesReactivePower] = 3;
                _c2d7_[MeasuringType.linesPowerFactor] = 3;
                _c2d7_[MeasuringType.Resistance] = 2;
                usedConnectorsMapping = _c2d7_;
                Dictionary<string, MeasuringType> _c2d8_ = new Dictionary<string, MeasuringType>();
                // The empty key stands for None, so a blank stored string reads back as no
                // measurement.
                _c2d8_[""] = MeasuringType.None;
                _c2d8_["U"] = MeasuringType.CurrentVoltage;
                _c2d8_["U_rms2"] = MeasuringType.RMSVoltageWithDC;
                _c2d8_["U_rms"] = MeasuringType.RMSVoltageWithoutDC;
                _c2d8_["U_mean"] = MeasuringType.AverageVoltage;
                _c2d8_["I"] = MeasuringType.CurrentCurrent;
                _c2d8_["I_rms2"] = MeasuringType.RMSCurrentWithDC;
                _c2d8_["I_rms"] = MeasuringType.RMSCurrentWithoutDC;
                _c2d8_["I_mean"] = MeasuringType.AverageCurrent;
                // The suffix :2 or :3 separates the two-connector power types from the three-phase
                // ones that share the same letter.
                _c2d8_["P:2"] = MeasuringType.EffectivePower;
                _c2d8_["S:2"] = MeasuringType.ApparentPower;
                _c2d8_["Q:2"] = MeasuringType.ReactivePower;
                _c2d8_["cos_phi:2"] = MeasuringType.PowerFactor;
                // The suffixes :A/:R (absolute and relative pressure) and :H/:P (hydraulic and
                // pneumatic) keep otherwise equal letters distinct as dictionary keys.
                _c2d8_["p:A"] = MeasuringType.AbsolutePressure;
                _c2d8_["p:R"] = MeasuringType.RelativePressure;
                _c2d8_["dp"] = MeasuringType.PressureDifference;
                _c2d8_["q:H"] = MeasuringType.HydraulicFlow;
                _c2d8_["V:H"] = MeasuringType.HydraulicVolume;
                _c2d8_["q:P"] = MeasuringType.PneumaticMassFlow;
                _c2d8_["V:P"] = MeasuringType.PneumaticMass;
                _c2d8_["P:3"] = MeasuringType.linesEffectivePower;
                _c2d8_["S:3"] = MeasuringType.linesApparentPower;
                _c2d8_["Q:3"] = MeasuringType.linesReactivePower;
                _c2d8_["cos_phi:3"] = MeasuringType.linesPowerFactor;
                _c2d8_["R"] = MeasuringType.Resistance;
                MeasuringTypeMapping = _c2d8_;
                Dictionary<MeasuringType, string> _c2d9_ = new Dictionary<MeasuringType, string>();
                _c2d9_[MeasuringType.None] = "";
                _c2d9_[MeasuringType.CurrentVoltage] = "U";
                _c2d9_[MeasuringType.RMSVoltageWithDC] = "U_rms2";
                _c2d9_[MeasuringType.RMSVoltageWithoutDC] = "U_rms";
                _c2d9_[MeasuringType.AverageVoltage] = "U_mean";
                _c2d9_[MeasuringType.CurrentCurrent] = "I";
                _c2d9_[MeasuringType.RMSCurrentWithDC] = "I_rms2";
                _c2d9_[MeasuringType.RMSCurrentWithoutDC] = "I_rms";
                _c2d9_[MeasuringType.AverageCurrent] = "I_mean";
                _c2d9_[MeasuringType.EffectivePower] = "P:2";
                _c2d9_[MeasuringType.ApparentPower] = "S:2";
                _c2d9_[MeasuringType.ReactivePower] = "Q:2";
                _c2d9_[MeasuringType.PowerFactor] = "cos_phi:2";
                _c2d9_[MeasuringType.AbsolutePressure] = "p:A";
                _c2d9_[MeasuringType.RelativePressure] = "p:R";
                _c2d9_[MeasuringType.PressureDifference] = "dp";
                _c2d9_[MeasuringType.HydraulicFlow] = "q:H";
                _c2d9_[MeasuringType.HydraulicVolume] = "V:H";
                _c2d9_[MeasuringType.PneumaticMassFlow] = "q:P";
                _c2d9_[MeasuringType.PneumaticMass] = "V:P";
                _c2d9_[MeasuringType.linesEffectivePower] = "P:3";
                _c2d9_[MeasuringType.linesApparentPower] = "S:3";
                _c2d9_[MeasuringType.linesReactivePower] = "Q:3";
                _c2d9_[MeasuringType.linesPowerFactor] = "cos_phi:3";
                _c2d9_[MeasuringType.Resistance] = "R";
                MeasuringStringMapping = _c2d9_;
                // Entries beginning with ~ are text tokens rather than final wording and are shown
                // as they stand only if nothing replaces them. Absolute and relative pressure
                // share one text, as do the hydraulic and pneumatic flow types.
                Dictionary<MeasuringType, string> _c2da_ = new Dictionary<MeasuringType, string>();
                _c2da_[MeasuringType.None] = "";
                _c2da_[MeasuringType.CurrentVoltage] = "~ElectricVoltage (~OptionInstantaneousValue)";
                _c2da_[MeasuringType.RMSVoltageWithDC] = "~OptionRMS_voltage";
                _c2da_[MeasuringType.RMSVoltageWithoutDC] = "~OptionRMS_voltage_without_DC";
                _c2da_[MeasuringType.AverageVoltage] = "~ElectricVoltage (~MeanValue)";
                _c2da_[MeasuringType.CurrentCurrent] = "~ElectricCurrent (~OptionInstantaneousValue)";
                _c2da_[MeasuringType.RMSCurrentWithDC] = "~OptionRMS_current";
                _c2da_[MeasuringType.RMSCurrentWithoutDC] = "~OptionRMS_current_without_DC";
                _c2da_[MeasuringType.AverageCurrent] = "~ElectricCurrent (~MeanValue)";
                _c2da_[MeasuringType.EffectivePower] = "~PhysicalEffectivePower";
                _c2da_[MeasuringType.ApparentPower] = "~PhysicalApparentPower";
                _c2da_[MeasuringType.ReactivePower] = "~PhysicalReactivePower";
                _c2da_[MeasuringType.PowerFactor] = "~PhysicalPowerFactor cos \u03C6";
                _c2da_[MeasuringType.AbsolutePressure] = "~PhysicalPressure";
                _c2da_[MeasuringType.RelativePressure] = "~PhysicalPressure";
                _c2da_[MeasuringType.PressureDifference] = "~PhysicalDifferentialPressure";
                _c2da_[MeasuringType.HydraulicFlow] = "~FluidicFlowRate";
                _c2da_[MeasuringType.HydraulicVolume] = "~PhysicalCumulativeFlow";
                _c2da_[MeasuringType.PneumaticMassFlow] = "~FluidicFlowRate";
                _c2da_[MeasuringType.PneumaticMass] = "~PhysicalCumulativeFlow";
                _c2da_[MeasuringType.linesEffectivePower] = "~PhysicalEffectivePower (~ElectricThreePhases)";
                _c2da_[MeasuringType.linesApparentPower] = "~PhysicalApparentPower (~ElectricThreePhases)";
                _c2da_[MeasuringType.linesReactivePower] = "~PhysicalReactivePower (~ElectricThreePhases)";
                _c2da_[MeasuringType.linesPowerFactor] = "~PhysicalPowerFactor cos \u03C6 (~ElectricThreePhases)";
                _c2da_[MeasuringType.Resistance] = "~ElectricResistance";
                MeasuringTypeString = _c2da_;
                Dictionary<MeasuringType, string> _c2db_ = new Dictionary<MeasuringType, string>();
                _c2db_[MeasuringType.None] = "";
                _c2db_[MeasuringType.CurrentVoltage] = "V";
                _c2db_[MeasuringType.RMSVoltageWithDC] = "V";
                _c2db_[MeasuringType.RMSVoltageWithoutDC] = "V";
                _c2db_[MeasuringType.AverageVoltage] = "V";
                _c2db_[MeasuringType.CurrentCurrent] = "A";
                _c2db_[MeasuringType.RMSCurrentWithDC] = "A";
                _c2db_[MeasuringType.RMSCurrentWithoutDC] = "A";
                _c2db_[MeasuringType.AverageCurrent] = "A";
                _c2db_[MeasuringType.EffectivePower] = "W";
                _c2db_[MeasuringType.ApparentPower] = "VA";
                _c2db_[MeasuringType.ReactivePower] = "var";
                // Power factor has no unit, so its unit text stays empty in this table and in the
                // display table.
                _c2db_[MeasuringType.PowerFactor] = "";
                _c2db_[MeasuringType.AbsolutePressure] = "bar";
                _c2db_[MeasuringType.RelativePressure] = "bar";
                _c2db_[MeasuringType.PressureDifference] = "bar";
                _c2db_[MeasuringType.HydraulicFlow] = "l/min";
                _c2db_[MeasuringType.HydraulicVolume] = "l";
                // Here the pneumatic types use mass units (g/s, g), while the display table below
                // gives them l/min and l, so the two tables differ only for PneumaticMassFlow and
                // PneumaticMass.
                _c2db_[MeasuringType.PneumaticMassFlow] = "g/s";
                _c2db_[MeasuringType.PneumaticMass] = "g";
                _c2db_[MeasuringType.linesEffectivePower] = "W";
                _c2db_[MeasuringType.linesApparentPower] = "VA";
                _c2db_[MeasuringType.linesReactivePower] = "var";
                _c2db_[MeasuringType.linesPowerFactor] = "";
                _c2db_[MeasuringType.Resistance] = "Ohm";
                MeasuringMoUnitMapping = _c2db_;
                Dictionary<MeasuringType, string> _c2dc_ = new Dictionary<MeasuringType, string>();
                _c2dc_[MeasuringType.None] = "";
                _c2dc_[MeasuringType.CurrentVoltage] = "V";
                _c2dc_[MeasuringType.RMSVoltageWithDC] = "V";
                _c2dc_[MeasuringType.RMSVoltageWithoutDC] = "V";
                _c2dc_[MeasuringType.AverageVoltage] = "V";
                _c2dc_[MeasuringType.CurrentCurrent] = "A";
                _c2dc_[MeasuringType.RMSCurrentWithDC] = "A";
                _c2dc_[MeasuringType.RMSCurrentWithoutDC] = "A";
                _c2dc_[MeasuringType.AverageCurrent] = "A";
                _c2dc_[MeasuringType.EffectivePower] = "W";
                _c2dc_[MeasuringType.ApparentPower] = "VA";
                _c2dc_[MeasuringType.ReactivePower] = "var";
                _c2dc_[MeasuringType.PowerFactor] = "";
                _c2dc_[MeasuringType.AbsolutePressure] = "bar";
                _c2dc_[MeasuringType.RelativePressure] = "bar";
                _c2dc_[MeasuringType.PressureDifference] = "bar";
                _c2dc_[MeasuringType.HydraulicFlow] = "l/min";
                _c2dc_[MeasuringType.HydraulicVolume] = "l";
                _c2dc_[MeasuringType.PneumaticMassFlow] = "l/min";
                _c2dc_[MeasuringType.PneumaticMass] = "l";
                _c2dc_[MeasuringType.linesEffectivePower] = "W";
                _c2dc_[MeasuringType.linesApparentPower] = "VA";
                _c2dc_[MeasuringType.linesReactivePower] = "var";
                _c2dc_[MeasuringType.linesPowerFactor] = "";
                _c2dc_[MeasuringType.Resistance] = "Ohm";
                MeasuringDisplayUnitMapping = _c2dc_;
            }

            /// <summary>
            /// The order of members sets their integer values, so reordering or inserting changes
            /// any value stored as a number. Keep the five static tables in step with this list.
            /// </summary>
            public enum MeasuringType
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

        public struct UnitRange
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitAngle unit;
        }
        public struct LengthRange
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitLength unit;
        }

        public struct PositionRange
        {
            public int number;
            public string label;
            public double left;
            public double right;
            public FTUnitLength unit;
        }


        public delegate FTComponent GetAttributeDisplayObjectDelegate(string name_str);
        public enum DesignatingSystem
        {
            None = 0,
            Fluidic = 1,
            Electric = 2,
            UserDefined = 3
        }
    }
}
