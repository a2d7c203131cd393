using System;

namespace GalriVia
{
    public partial class FTCircuit
    {
        /// <summary>
        /// A page that is left out of the page lists of its project.
        /// </summary>
        public bool IsHidden;

        /// <summary>
        /// Fixes the communication attributes read from old files: the parameters of the
        /// communication modules (ET.IO.*) are brought into their valid ranges.
        /// </summary>
        public static void _f2497_(FTCircuit.ComponentList<FTComponent> component_list)
        {
            foreach (FTComponent comp in component_list)
            {
                if (comp._f261a_ != null && comp._f261a_.MoName != null && comp._f261a_.MoName.StartsWith("ET.IO."))
                    if (_f746_(comp)) comp.changed = true;
            }
        }

        /// <summary>
        /// Checks the connectors of all components for gate names that the library has renamed
        /// (_c1a0_.CompatConnectionMapping, keyed "symbol.connector") and gives them the new name.
        /// </summary>
        public static void _f2481_(FTCircuit.ComponentList<FTComponent> component_list)
        {
            foreach (FTComponent comp in component_list)
            {
                if (comp.DKI == null || string.IsNullOrEmpty(comp.DKI.sym_name)) continue;
                foreach (FTConnector con in comp)
                {
                    string key = comp.DKI.sym_name + "." + con._f2b08_;
                    if (con._f2b08_ != null && _c1a0_.CompatConnectionMapping.ContainsKey(key) && comp._f2ae4_(_c1a0_.CompatConnectionMapping[key]) == null)
                    {
                        con._f2b08_ = _c1a0_.CompatConnectionMapping[key];
                        comp.changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fits the parameter values of the simulation modules to their limits, so that each
        /// module gets a value it accepts.
        /// </summary>
        public static void _f746_(FTCircuit.ComponentList<FTComponent> component_list, FTProject prj, bool only_changed)
        {
            foreach (FTComponent comp in component_list)
            {
                if (only_changed && !comp.changed) continue;
                if (comp._f261a_ != null && !string.IsNullOrEmpty(comp._f261a_.MoName))
                    if (_f746_(comp)) comp.changed = true;
            }
        }

        private static bool _f746_(FTComponent comp)
        {
            bool fitted = false;
            if (comp._f261a_.Parameter == null) return false;
            foreach (ComponentLibrary.ComponentClass.ParameterBase p in comp._f261a_.Parameter.Values)
            {
                if (!(p is ComponentLibrary.ComponentClass.FTParameterReal) && !(p is ComponentLibrary.ComponentClass.FTParameterInt)) continue;
                double min = p.GetMoUnitMinValue(), max = p.GetMoUnitMaxValue();
                if (min >= max || p.IsValueInRange(0d)) continue;
                double val = Math.Max(min, Math.Min(max, p.GetMoUnitValue()));
                if (p is ComponentLibrary.ComponentClass.FTParameterInt) p.SetValue((int)Math.Round(val), "");
                else p.SetValue(val, "");
                fitted = true;
            }
            return fitted;
        }
    }
}
