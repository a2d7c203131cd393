/*
 * Static helpers used across the program, with four kinds of work. It binds functions by name from
 * the native library yanos.dll and caches them as delegates the first time each is needed. It
 * converts values between units for many physical quantities. Each quantity has a display list, a
 * membership check, a string-to-enum parser, an enum-to-string formatter, and factor functions
 * into and out of one base unit; Value2Value chains base-in then base-out. It maps lengths to
 * pixels at 4 pixels per millimetre. It also re-encodes text, decodes escapes and builds
 * natural-sort keys. The only mutable state is the delegate cache, filled lazily, so callers need
 * no setup order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.IO;


namespace GalriVia
{
    /// <summary>
    /// A static class that holds no instances. Its only mutable state is the set of delegate fields
    /// below, each starting as null and set at most once, when its native lookup succeeds.
    /// </summary>
    public static class FTConvert
    {
        /// <summary>
        /// LimitValue uses this value as its floor when the caller asks for limiting. Values at or
        /// below it are raised to it, and values above it pass through.
        /// </summary>
        public const double MinOutletArea = -0.999; // -0.999 min outlet area

        #region DLL imports
        /// <summary>
        /// Looks up a native function by name and returns a pointer to it. The name is marshalled
        /// as a null-terminated ANSI string. Every wrapper below treats a zero pointer as "not
        /// available" and leaves its cache empty.
        /// </summary>
        [DllImport("yanos.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr getMoFnHandle([MarshalAs(UnmanagedType.LPStr)]string moFnName);

        /// <summary>
        /// Signature of the native friction function bound by _fb8e_. The Cdecl setting and the
        /// parameter order must match the native export exactly, because a mismatch is not detected
        /// when the delegate is created.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate double StribeckFrictionFn(double v, double F_B, double F_M, double F_V, double v_M);
        /// <summary>
        /// Cached delegate for _fb8e_. It stays null until a lookup succeeds, so a failed lookup is
        /// retried on every later call.
        /// </summary>
        static StribeckFrictionFn StribeckFriction = null;

        /// <summary>
        /// Signature bound by _fb91_. F comes first and there is no F_V parameter, which is a
        /// different order from StribeckFrictionFn.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate double StribeckFrictionF_V(double F, double v, double F_B, double F_M, double v_M);
        /// <summary>
        /// Cached delegate for _fb91_. It is null until the native lookup succeeds.
        /// </summary>
        static StribeckFrictionF_V F_V_solvFn = null;

        /// <summary>
        /// One-argument signature shared by the three heuristic lookups and by the four pneumatic
        /// helper lookups further down.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate double F_BMV_heurFn(double d);
        /// <summary>
        /// Each of these three caches is filled independently by its own wrapper (_fb92_, _fb93_,
        /// _fb94_), so one can be bound while another is still null.
        /// </summary>
        static F_BMV_heurFn F_B_heur = null;
        static F_BMV_heurFn F_M_heur = null;
        static F_BMV_heurFn F_V_heur = null;

        /// <summary>
        /// Public signature shared by the hydraulic and pneumatic cylinder-mass lookups. The bool
        /// parameters use default interop marshalling, which passes them as 4-byte Win32 BOOL
        /// values, so the native side must expect that size.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate double mass_cylFn(double d_piston, double d_rod, int prod_code, bool rod_move, bool total, double len);
        /// <summary>
        /// Cached delegate for _fb95_. It is null until the native lookup succeeds.
        /// </summary>
        static mass_cylFn mass_cyl_hyd = null;

        /// <summary>
        /// Six-argument signature bound by _fb96_. The order is v, v_ref, v_crit, dp_ref, F_ref,
        /// F_stat, and the native export must take them in that same order.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate double F_Friction_pneuFn(double v, double v_ref, double v_crit, double dp_ref, double F_ref, double F_stat);
        static F_Friction_pneuFn F_Friction_pneu = null;

        /// <summary>
        /// Four caches with the one-argument signature, filled by _fb97_ through _fb9a_
        /// respectively.
        /// </summary>
        static F_BMV_heurFn F_Friction_pneu_dp_refFn = null;
        static F_BMV_heurFn F_Friction_pneu_F_statFn = null;
        static F_BMV_heurFn F_Friction_pneu_v_refFn = null;
        static F_BMV_heurFn F_Friction_pneu_F_refFn = null;


        /// <summary>
        /// Reuses mass_cylFn, so the pneumatic mass function bound by _fb9b_ takes the same six
        /// arguments as the hydraulic one.
        /// </summary>
        static mass_cylFn mass_cyl_pneu = null;

        #endregion

        /// <summary>
        /// Calls the native friction function, binding it on first use. The first call saves the
        /// current directory and switches to SharedResources.YanosDir. It then fetches the pointer
        /// through getMoFnHandle and wraps it as a delegate. Last, it restores the directory. Any
        /// exception during binding is swallowed, and the method returns 0 instead of a friction
        /// value. A caller cannot tell that 0 from a real result of 0.
        /// </summary>
        public static double _fb8e_(double v, double F_B, double F_M, double F_V, double v_M)
        {
            // Fast path: once bound, the delegate is called directly and the directory is never
            // touched again.
            if (StribeckFriction != null)
                return StribeckFriction(v, F_B, F_M, F_V, v_M);

            if (StribeckFriction == null)
            {
                // The directory is saved before the try block, so it can be restored even when the
                // lookup throws.
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    // The lookup runs with YanosDir as the process's current directory.
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.StribeckFriction");
                    // A zero pointer means the name was not found. The cache stays null, and the
                    // next call tries the lookup again.
                    if (ptr != IntPtr.Zero)
                        StribeckFriction = (StribeckFrictionFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(StribeckFrictionFn));
                } catch
                {

                }
                // Placed after the catch, so the original directory comes back whether the lookup
                // succeeded, returned zero or threw.
                Directory.SetCurrentDirectory(dir);
            }

            // Reached only on a first call or after earlier failures. It calls the delegate if
            // this attempt bound it.
            if (StribeckFriction != null)
                return StribeckFriction(v, F_B, F_M, F_V, v_M);

            // Fallback when binding failed. Callers get 0 rather than an exception.
            return 0;
        }

        /// <summary>
        /// Solves the same friction relation for F_V, given F and the other parameters. It uses the
        /// same bind-on-first-use steps as _fb8e_: switch directory, look up by name, wrap,
        /// restore, and return 0 on failure. Note the argument order differs from _fb8e_, with F
        /// first and no F_V.
        /// </summary>
        public static double _fb91_(double F, double v, double F_B, double F_M, double v_M)
        {
            if (F_V_solvFn != null)
                return F_V_solvFn(F, v, F_B, F_M, v_M);

            if (F_V_solvFn == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.StribeckFrictionF_V");
                    if (ptr != IntPtr.Zero)
                        F_V_solvFn = (StribeckFrictionF_V)Marshal.GetDelegateForFunctionPointer(ptr, typeof(StribeckFrictionF_V));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_V_solvFn != null)
                return F_V_solvFn(F, v, F_B, F_M, v_M);

            return 0;
        }

        /// <summary>
        /// Returns the native heuristic value for argument d, binding "ASLIB.Functions.F_B_heur" on
        /// first use. A failed or throwing lookup returns 0 and is retried on the next call.
        /// </summary>
        public static double _fb92_(double d)
        {
            if (F_B_heur != null)
                return F_B_heur(d);

            if (F_B_heur == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_B_heur");
                    if (ptr != IntPtr.Zero)
                        F_B_heur = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_B_heur != null)
                return F_B_heur(d);

            return 0;
        }

        /// <summary>
        /// Same pattern as _fb92_, bound to "ASLIB.Functions.F_M_heur" and cached in F_M_heur. It
        /// returns 0 when the function cannot be bound.
        /// </summary>
        public static double _fb93_(double d)
        {
            if (F_M_heur != null)
                return F_M_heur(d);

            if (F_M_heur == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_M_heur");
                    if (ptr != IntPtr.Zero)
                        F_M_heur = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_M_heur != null)
                return F_M_heur(d);

            return 0;
        }

        /// <summary>
        /// Same pattern as _fb92_, bound to "ASLIB.Functions.F_V_heur" and cached in F_V_heur. It
        /// returns 0 when the function cannot be bound.
        /// </summary>
        public static double _fb94_(double d)
        {
            if (F_V_heur != null)
                return F_V_heur(d);

            if (F_V_heur == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_V_heur");
                    if (ptr != IntPtr.Zero)
                        F_V_heur = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_V_heur != null)
                return F_V_heur(d);

            return 0;
        }

        /// <summary>
        /// Returns the native hydraulic cylinder mass for the given diameters, product code, flags
        /// and length, binding "ASLIB.Functions.mass_cyl_hyd" on first use. The two bool flags
        /// cross as 4-byte BOOLs. It returns 0 if the function is unavailable, which a caller could
        /// mistake for a computed mass.
        /// </summary>
        public static double _fb95_(double d_piston, double d_rod, int prod_code, bool rod_move, bool total, double len)
        {
            if (mass_cyl_hyd != null)
                return mass_cyl_hyd(d_piston, d_rod, prod_code, rod_move, total, len);

            if (mass_cyl_hyd == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.mass_cyl_hyd");
                    if (ptr != IntPtr.Zero)
                        mass_cyl_hyd = (mass_cylFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(mass_cylFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (mass_cyl_hyd != null)
                return mass_cyl_hyd(d_piston, d_rod, prod_code, rod_move, total, len);

            return 0;
        }

        /// <summary>
        /// Returns the native pneumatic friction force for velocity v and its five reference
        /// parameters, binding "ASLIB.Functions.F_Friction_pneu" on first use. The arguments go
        /// through unchanged in the order declared by F_Friction_pneuFn. It returns 0 if binding
        /// fails.
        /// </summary>
        public static double _fb96_(double v, double v_ref, double v_crit, double dp_ref, double F_ref, double F_stat)
        {
            if (F_Friction_pneu != null)
                return F_Friction_pneu(v, v_ref, v_crit, dp_ref, F_ref, F_stat);

            if (F_Friction_pneu == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_Friction_pneu");
                    if (ptr != IntPtr.Zero)
                        F_Friction_pneu = (F_Friction_pneuFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_Friction_pneuFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_Friction_pneu != null)
                return F_Friction_pneu(v, v_ref, v_crit, dp_ref, F_ref, F_stat);

            return 0;
        }

        #region F_Friction_pneu_others

        /// <summary>
        /// Returns the native dp_ref heuristic for d, cached in F_Friction_pneu_dp_refFn. Its
        /// output can be passed as the dp_ref argument of _fb96_. It returns 0 when unbound.
        /// </summary>
        public static double _fb97_(double d)
        {
            if (F_Friction_pneu_dp_refFn != null)
                return F_Friction_pneu_dp_refFn(d);

            if (F_Friction_pneu_dp_refFn == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_Friction_pneu_dp_ref");
                    if (ptr != IntPtr.Zero)
                        F_Friction_pneu_dp_refFn = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_Friction_pneu_dp_refFn != null)
                return F_Friction_pneu_dp_refFn(d);

            return 0;
        }

        /// <summary>
        /// Returns the native F_stat heuristic for d, cached in F_Friction_pneu_F_statFn. It
        /// returns 0 when the function cannot be bound.
        /// </summary>
        public static double _fb98_(double d)
        {
            if (F_Friction_pneu_F_statFn != null)
                return F_Friction_pneu_F_statFn(d);

            if (F_Friction_pneu_F_statFn == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_Friction_pneu_F_stat");
                    if (ptr != IntPtr.Zero)
                        F_Friction_pneu_F_statFn = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_Friction_pneu_F_statFn != null)
                return F_Friction_pneu_F_statFn(d);

            return 0;
        }

        /// <summary>
        /// Returns the native v_ref heuristic for d, cached in F_Friction_pneu_v_refFn. It returns
        /// 0 when the function cannot be bound.
        /// </summary>
        public static double _fb99_(double d)
        {
            if (F_Friction_pneu_v_refFn != null)
                return F_Friction_pneu_v_refFn(d);

            if (F_Friction_pneu_v_refFn == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_Friction_pneu_v_ref");
                    if (ptr != IntPtr.Zero)
                        F_Friction_pneu_v_refFn = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_Friction_pneu_v_refFn != null)
                return F_Friction_pneu_v_refFn(d);

            return 0;
        }

        /// <summary>
        /// Returns the native F_ref heuristic for d, cached in F_Friction_pneu_F_refFn. It returns
        /// 0 when the function cannot be bound.
        /// </summary>
        public static double _fb9a_(double d)
        {
            if (F_Friction_pneu_F_refFn != null)
                return F_Friction_pneu_F_refFn(d);

            if (F_Friction_pneu_F_refFn == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.F_Friction_pneu_F_ref");
                    if (ptr != IntPtr.Zero)
                        F_Friction_pneu_F_refFn = (F_BMV_heurFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(F_BMV_heurFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (F_Friction_pneu_F_refFn != null)
                return F_Friction_pneu_F_refFn(d);

            return 0;
        }

        #endregion

        /// <summary>
        /// Pneumatic counterpart of _fb95_. It has the same signature and the same
        /// bind-on-first-use steps, but looks up "ASLIB.Functions.mass_cyl_pneu" and caches the
        /// result in mass_cyl_pneu.
        /// </summary>
        public static double _fb9b_(double d_piston, double d_rod, int prod_code, bool rod_move, bool total, double len)
        {
            if (mass_cyl_pneu != null)
                return mass_cyl_pneu(d_piston, d_rod, prod_code, rod_move, total, len);

            if (mass_cyl_pneu == null)
            {
                string dir = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(SharedResources.YanosDir);
                    IntPtr ptr = getMoFnHandle("ASLIB.Functions.mass_cyl_pneu");
                    if (ptr != IntPtr.Zero)
                        mass_cyl_pneu = (mass_cylFn)Marshal.GetDelegateForFunctionPointer(ptr, typeof(mass_cylFn));
                }
                catch
                {

                }
                Directory.SetCurrentDirectory(dir);
            }

            if (mass_cyl_pneu != null)
                return mass_cyl_pneu(d_piston, d_rod, prod_code, rod_move, total, len);

            return 0;
        }

        /// <summary>
        /// When limit is true, clamps v from below to MinOutletArea. For example, -2 becomes
        /// -0.999, 0.5 stays 0.5, and -0.999 stays as it is. NaN also becomes -0.999, because NaN
        /// &gt; MinOutletArea is false. When limit is false, v is returned unchanged.
        /// </summary>
        public static double LimitValue(double v, bool limit)
        {
            if (limit)
            {
                v = (v > MinOutletArea) ? v : MinOutletArea;
            }
            return v;
        }

        public static Encoding _f2fe4_(string lang, Encoding Default)
        {
            // Starts from the caller's Default, so a null lang, an unknown code, or a code not in
            // exact uppercase (for example "pl") returns Default. GetEncoding throws if the
            // requested code page is not available on the running runtime, and nothing here
            // catches that.
            System.Text.Encoding e = Default;
            if (lang == "PL")
            {   // Polish    
                e = System.Text.Encoding.GetEncoding(1250);
            }
            else if (lang == "ZHCN")
            {   // 简体中文
                e = System.Text.Encoding.GetEncoding("GB2312");
            }
            else if (lang == "ZHTW")
            {   // 繁体中文
                e = System.Text.Encoding.GetEncoding("Big5");
            }
            else if (lang == "RU")
            {   // 俄语
                e = System.Text.Encoding.GetEncoding(1251);
            }
            else if (lang == "KO")
            {   // 韩语
                e = System.Text.Encoding.GetEncoding("euc-kr");
            }
            return e;
        }

        // convert to local coordinates of an object
        public static void ToLocalCoordinates(double px, double py, double rot, PointD center, out double x, out double y)
        {
            // The outputs start as the input point, so a rotation near zero, or an exception
            // thrown inside the try block, still leaves x and y set.
            x = px;
            y = py;
            try
            {
                // Rotation is skipped when FTCompare.NearlyEqual reports rot as equal to zero.
                // That avoids a needless transform and returns the point exactly as given.
                if (!FTCompare.NearlyEqual(rot, 0f))
                {
                    // center
                    double cntX = center.X;
                    double cntY = center.Y;
                    // remove translation
                    x = x - cntX;
                    // Moves the point so that center becomes the origin, because the rotation
                    // below turns about the origin.
                    y = y - cntY;
                    // perform rotation
                    double nx = FTObject.RotateCoordinate(1, -rot, x, y) + cntX;
                    double ny = FTObject.RotateCoordinate(0, -rot, x, y) + cntY;
                    x = (nx);
                    y = (ny);
                }
            }
            catch { }
        }

        /// <summary>
        /// Short list of length units offered for selection. It is a subset of GetUnitLengthListAll
        /// and leaves out dm, m and ft.
        /// </summary>
        public static string[] GetUnitLengthList()
        {
            return new String[] { "mm", "cm", "in" };
        }
        
        /// <summary>
        /// Full set of length strings. _f2fe6_ tests membership against this list. "M" for
        /// Unit_Modul is not in it.
        /// </summary>
        public static string[] GetUnitLengthListAll()
        {
            return new String[] { "mm", "cm", "dm", "m", "in", "ft" };
        }

        /// <summary>
        /// Case-sensitive exact test against the full length list. "mm" passes, while "MM", " mm"
        /// and "M" fail. A null unit returns false, because List.Contains accepts null.
        /// </summary>
        public static bool _f2fe6_(string unit)
        {
            var unitsList = new List<String>(GetUnitLengthListAll());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Parses a length unit string to the enum. Null, empty or unknown input falls back to
        /// Unit_mm. Surrounding whitespace is trimmed, and apart from "M" the match ignores case.
        /// </summary>
        public static FTUnitLength GetFTUnitLength(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim();
                // Checked before lowercasing, so that uppercase "M" means Unit_Modul. After
                // lowercasing, "M" would become "m" and be read as metres.
                if (unit_str == "M") return FTUnitLength.Unit_Modul;
                unit_str = unit_str.ToLowerInvariant();
                if (unit_str == "mm") return FTUnitLength.Unit_mm;
                if (unit_str == "cm") return FTUnitLength.Unit_cm;
                if (unit_str == "dm") return FTUnitLength.Unit_dm;
                if (unit_str == "m") return FTUnitLength.Unit_m;
                if (unit_str == "in") return FTUnitLength.Unit_in;
                if (unit_str == "ft") return FTUnitLength.Unit_ft;
            }
            // Default for null or unrecognised strings. "km", for example, parses as millimetres.
            return FTUnitLength.Unit_mm;
        }

        /// <summary>
        /// Inverse of GetFTUnitLength. Each enum value maps to a string that parses back to the
        /// same value, including "M" for Unit_Modul. Any other enum value yields "mm".
        /// </summary>
        public static string GetUnitLengthStr(FTUnitLength unit)
        {
            switch (unit)
            {
                case FTUnitLength.Unit_mm:
                    return "mm";
                case FTUnitLength.Unit_cm:
                    return "cm";
                case FTUnitLength.Unit_dm:
                    return "dm";
                case FTUnitLength.Unit_m:
                    return "m";
                case FTUnitLength.Unit_in:
                    return "in";
                case FTUnitLength.Unit_ft:
                    return "ft";
                case FTUnitLength.Unit_Modul:
                    return "M";
            }
            return "mm";
        }

        /// <summary>
        /// Converts a length in the given unit to millimetres. For example, 2 ft gives 2*12*25.4 =
        /// 609.6 mm. Unit_Modul has no case here, so its value is returned unchanged, as if it were
        /// already in mm.
        /// </summary>
        public static double _f2fe7_(double value, FTUnitLength unit) //return double value in mm
        {
            switch (unit)
            {
                case FTUnitLength.Unit_mm:
                    return value;
                case FTUnitLength.Unit_cm:
                    return value * 10;
                case FTUnitLength.Unit_dm:
                    return value * 100;
                case FTUnitLength.Unit_m:
                    return value * 1000;
                case FTUnitLength.Unit_in:
                    return value*25.4;
                case FTUnitLength.Unit_ft:
                    return value*12*25.4;
            }
            return value;
        }

        /// <summary>
        /// Converts a millimetre value into the given unit, the inverse of _f2fe7_. For example,
        /// 609.6 mm in Unit_ft gives 609.6/12/25.4 = 2. Unit_Modul returns the value unchanged.
        /// </summary>
        public static double _f2fe8_(double value, FTUnitLength unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitLength.Unit_mm:
                    return value;
                case FTUnitLength.Unit_cm:
                    return value / 10;
                case FTUnitLength.Unit_dm:
                    return value / 100;
                case FTUnitLength.Unit_m:
                    return value / 1000;
                case FTUnitLength.Unit_in:
                    return value /25.4;
                case FTUnitLength.Unit_ft:
                    return value/12/25.4 ;
            }
            return value;
        }

        /// <summary>
        /// Converts a length in the given unit to inches. For example, 1 m gives 1/0.0254 ≈ 39.37
        /// in, 1 dm gives ≈ 3.937 in, and 1 cm gives ≈ 0.3937 in. Unit_Modul returns the value
        /// unchanged.
        /// </summary>
        public static double _f2fe9_(double value, FTUnitLength unit) //return double value in in
        {
            switch (unit)
            {
                case FTUnitLength.Unit_in:
                    return value;
                case FTUnitLength.Unit_ft:
                    return value * 12;
                case FTUnitLength.Unit_m:
                    return value /0.0254;
                case FTUnitLength.Unit_dm:
                    return value / 0.0254 /10;
                case FTUnitLength.Unit_cm:
                    return value / 0.0254 / 100;
                case FTUnitLength.Unit_mm:
                    return value / 25.4;
            }
            return value;
        }

        /// <summary>
        /// Turns a pixel value back into the given length unit. It divides by 4 pixels per
        /// millimetre, then converts mm to the unit. For example, 400 px in Unit_cm gives 400/40 =
        /// 10 cm. This is the inverse of Value2PX for every unit except Unit_Modul, which is
        /// returned unchanged here but scaled in Value2PX.
        /// </summary>
        public static double _f2fea_(double value, FTUnitLength unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitLength.Unit_mm:
                    return value/4;
                case FTUnitLength.Unit_cm:
                    return value / 40;
                case FTUnitLength.Unit_dm:
                    return value / 400;
                case FTUnitLength.Unit_m:
                    return value / 4000;
                case FTUnitLength.Unit_in:
                    return value / 4 /25.4;
                case FTUnitLength.Unit_ft:
                    return value/4/25.4/12;
            }
            return value;
        }

        /// <summary>
        /// Two-argument form that fixes modul at 1. With it, a Unit_Modul value v maps to v*1*1.5*4
        /// = 6v pixels.
        /// </summary>
        public static double Value2PX(double value, FTUnitLength unit) //return double value in pixel
        {
            return Value2PX(value, unit, 1);
        }

        /// <summary>
        /// Scales a length to pixels at 4 px per mm. For example, 2.5 cm gives 2.5*10*4 = 100 px,
        /// and 1 in gives 101.6 px. Unit_Modul instead multiplies by modul and 1.5, so 2 with modul
        /// 5 gives 2*5*1.5*4 = 60 px. An unknown enum value is returned unscaled.
        /// </summary>
        public static double Value2PX(double value, FTUnitLength unit, double modul) //return double value in pixel
        {
            switch (unit)
            {
                case FTUnitLength.Unit_mm:
                    return value * 4;
                case FTUnitLength.Unit_cm:
                    return value * 10 * 4;
                case FTUnitLength.Unit_dm:
                    return value * 100 * 4;
                case FTUnitLength.Unit_m:
                    return value * 1000 * 4;
                case FTUnitLength.Unit_in:
                    return value * 4 * 25.4 ;
                case FTUnitLength.Unit_ft:
                    return value * 4 * 25.4 * 12;
                case FTUnitLength.Unit_Modul:
                    return value * modul * 1.5 * 4;
            }
            return value;
        }

        /// <summary>
        /// Converts between two length units through millimetres. For example, 1 in to Unit_cm goes
        /// to 25.4 mm, then to 2.54. Unit_Modul passes through both steps unchanged, so its number
        /// is treated as mm.
        /// </summary>
        public static double Value2Value(double val, FTUnitLength unit, FTUnitLength dest_unit)
        {
            // Equal units return the input as it is. This avoids the rounding a round trip through
            // mm could add, for example ft to mm and back.
            if (unit == dest_unit) return val;
            double v = FTConvert._f2fe7_(val, unit);
            return FTConvert._f2fe8_(v, dest_unit);
        }

        /// <summary>
        /// Parses the destination with GetFTUnitLength, so an unknown or null string converts into
        /// millimetres.
        /// </summary>
        public static double Value2Value(double val, FTUnitLength unit, string dest_unit_str)
        {
            FTUnitLength dest_unit = FTConvert.GetFTUnitLength(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- time units ---------

        public static string[] _f2feb_()
        {
            // Time units offered for selection. Seconds are the base unit for the conversions
            // below.
            return new String[] { "s", "ms", "min", "h" };
        }

        /// <summary>
        /// Exact, case-sensitive membership test, done after replacing '²' with '2'. A null unit
        /// throws from Replace rather than returning false.
        /// </summary>
        public static bool _f2fec_(string unit)
        {
            var unitsList = new List<String>(_f2feb_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Parses a time unit ignoring case and surrounding whitespace. Null or unknown input falls
        /// back to seconds.
        /// </summary>
        public static FTUnitTime _f2fed_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "s") return FTUnitTime.Unit_s;
                if (unit_str == "ms") return FTUnitTime.Unit_ms;
                if (unit_str == "min") return FTUnitTime.Unit_min;
                if (unit_str == "h") return FTUnitTime.Unit_h;
            }
            return FTUnitTime.Unit_s;
        }

        /// <summary>
        /// Inverse of _f2fed_, giving "s" for any value not listed.
        /// </summary>
        public static string _f2fee_(FTUnitTime unit)
        {
            switch (unit)
            {
                case FTUnitTime.Unit_s:
                    return "s";
                case FTUnitTime.Unit_ms:
                    return "ms";
                case FTUnitTime.Unit_min:
                    return "min";
                case FTUnitTime.Unit_h:
                    return "h";
            }
            return "s";
        }

        /// <summary>
        /// Converts a value in seconds into the target time unit. For example, 90 s gives 1.5 min,
        /// and 2 s gives 2000 ms.
        /// </summary>
        public static double Base2Value(double value, FTUnitTime unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitTime.Unit_s:
                    return value;
                case FTUnitTime.Unit_ms:
                    return value * 1000;
                case FTUnitTime.Unit_min:
                    return value / 60;
                case FTUnitTime.Unit_h:
                    return value / 3600;
            }
            return value;
        }

        /// <summary>
        /// Converts a time value into seconds. For example, 2 h gives 7200 s, and 250 ms gives 0.25
        /// s.
        /// </summary>
        public static double _f2ff0_(double value, FTUnitTime unit) //return double value in s
        {
            switch (unit)
            {
                case FTUnitTime.Unit_s:
                    return value;
                case FTUnitTime.Unit_ms:
                    return value / 1000;
                case FTUnitTime.Unit_min:
                    return value * 60;
                case FTUnitTime.Unit_h:
                    return value * 3600;
            }
            return value;
        }

        /// <summary>
        /// Converts between time units through seconds. For example, 2 h to ms goes to 7200 s, then
        /// 7,200,000 ms. Equal units return val unchanged.
        /// </summary>
        public static double Value2Value(double val, FTUnitTime unit, FTUnitTime dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert._f2ff0_(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        /// <summary>
        /// Parses the destination string first. An unknown or null string converts into seconds.
        /// </summary>
        public static double Value2Value(double val, FTUnitTime unit, string dest_unit_str)
        {
            FTUnitTime dest_unit = FTConvert._f2fed_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- area units ---------

        public static string[] _f2ff1_()
        {
            // Area units offered for selection, written with a plain '2'. Square millimetres are
            // the base unit.
            return new String[] { "mm2", "cm2", "in2" };
        }

        /// <summary>
        /// Maps '²' to '2' before the case-sensitive match, so both "mm²" and "mm2" pass. A null
        /// unit throws from Replace.
        /// </summary>
        public static bool _f2ff2_(string unit)
        {
            var unitsList = new List<String>(_f2ff1_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts both the superscript and the plain-digit spellings, ignoring case. Null or
        /// unknown input gives Unit_mm2.
        /// </summary>
        public static FTUnitArea _f2ff3_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "mm²" || unit_str == "mm2") return FTUnitArea.Unit_mm2;
                if (unit_str == "cm²" || unit_str == "cm2") return FTUnitArea.Unit_cm2;
                if (unit_str == "in²" || unit_str == "in2") return FTUnitArea.Unit_in2;
            }
            return FTUnitArea.Unit_mm2;
        }

        /// <summary>
        /// Formats with a plain '2', matching _f2ff1_, so the result passes _f2ff2_ and parses back
        /// to the same enum.
        /// </summary>
        public static string _f2ff4_(FTUnitArea unit)
        {
            switch (unit)
            {
                case FTUnitArea.Unit_mm2:
                    return "mm2";
                case FTUnitArea.Unit_cm2:
                    return "cm2";
                case FTUnitArea.Unit_in2:
                    return "in2";
            }
            return "mm2";
        }

        /// <summary>
        /// Converts mm² into the target unit by dividing by the square of the linear factor. For
        /// example, 645.16 mm² gives 6.4516 cm², or 1 in².
        /// </summary>
        public static double Base2Value(double value, FTUnitArea unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitArea.Unit_mm2:
                    return value;
                case FTUnitArea.Unit_cm2:
                    return value / 10 / 10;
                case FTUnitArea.Unit_in2:
                    return value / 25.4 / 25.4;
            }
            return value;
        }

        /// <summary>
        /// Converts into mm² by multiplying by the squared linear factor. For example, 1 in² gives
        /// 25.4*25.4 = 645.16 mm².
        /// </summary>
        public static double Value2Base(double value, FTUnitArea unit) //return double value in mm2
        {
            switch (unit)
            {
                case FTUnitArea.Unit_mm2:
                    return value;
                case FTUnitArea.Unit_cm2:
                    return value * 10 * 10;
                case FTUnitArea.Unit_in2:
                    return value * 25.4 * 25.4;
            }
            return value;
        }

        /// <summary>
        /// Converts between area units through mm². For example, 1 in² to cm² goes to 645.16 mm²,
        /// then 6.4516 cm².
        /// </summary>
        public static double Value2Value(double val, FTUnitArea unit, FTUnitArea dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        /// <summary>
        /// Parses the destination with _f2ff3_, so an unknown or null string converts into mm².
        /// </summary>
        public static double Value2Value(double val, FTUnitArea unit, string dest_unit_str)
        {
            FTUnitArea dest_unit = FTConvert._f2ff3_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- volume units ---------

        public static string[] _f2ff7_()
        {
            // Volume units offered for selection. The gallon strings contain a space and mixed
            // case, and _f2ff8_ requires them exactly as written here.
            return new String[] { "l", "cm3", "dm3", "US gal", "UK gal" };
        }

        /// <summary>
        /// Exact, case-sensitive match, so "us gal" and "l " fail. Null returns false, because no
        /// Replace is called here.
        /// </summary>
        public static bool _f2ff8_(string unit)
        {
            var unitsList = new List<String>(_f2ff7_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Lowercases before comparing, which is why the gallon cases are written "us gal" and "uk
        /// gal". "cm³" and "dm³" are accepted as well as their plain-digit forms. Null or unknown
        /// input gives litres.
        /// </summary>
        public static FTUnitVolume _f2ff9_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "l") return FTUnitVolume.Unit_l;
                if (unit_str == "cm3" || unit_str == "cm³") return FTUnitVolume.Unit_cm3;
                if (unit_str == "dm3" || unit_str == "dm³") return FTUnitVolume.Unit_dm3;
                if (unit_str == "us gal") return FTUnitVolume.Unit_USgal;
                if (unit_str == "uk gal") return FTUnitVolume.Unit_UKgal;
            }
            return FTUnitVolume.Unit_l;
        }

        /// <summary>
        /// Inverse of _f2ff9_. The gallon strings come back in the mixed case used by _f2ff7_.
        /// </summary>
        public static string _f2ffa_(FTUnitVolume unit)
        {
            switch (unit)
            {
                case FTUnitVolume.Unit_l:
                    return "l";
                case FTUnitVolume.Unit_cm3:
                    return "cm3";
                case FTUnitVolume.Unit_dm3:
                    return "dm3";
                case FTUnitVolume.Unit_USgal:
                    return "US gal";
                case FTUnitVolume.Unit_UKgal:
                    return "UK gal";
            }
            return "l";
        }

        /// <summary>
        /// Converts litres into the target unit. dm3 is numerically the same as a litre, and cm3 is
        /// 1000 per litre. For example, 10 l gives 2.64172052 US gal.
        /// </summary>
        public static double Base2Value(double value, FTUnitVolume unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitVolume.Unit_l:
                    return value;
                case FTUnitVolume.Unit_cm3:
                    return value * 1000;
                case FTUnitVolume.Unit_dm3:
                    return value;
                case FTUnitVolume.Unit_USgal:
                    return value * 0.264172052;
                case FTUnitVolume.Unit_UKgal:
                    return value * 0.219969;
            }
            return value;
        }

        /// <summary>
        /// Converts into litres by dividing by the same per-litre factors Base2Value multiplies by.
        /// This keeps each pair exactly inverse apart from floating-point rounding.
        /// </summary>
        public static double Value2Base(double value, FTUnitVolume unit) //return double value in l
        {
            switch (unit)
            {
                case FTUnitVolume.Unit_l:
                    return value;
                case FTUnitVolume.Unit_cm3:
                    return value / 1000;
                case FTUnitVolume.Unit_dm3:
                    return value;
                case FTUnitVolume.Unit_USgal:
                    return value / 0.264172052;
                case FTUnitVolume.Unit_UKgal:
                    return value / 0.219969;
            }
            return value;
        }

        /// <summary>
        /// Converts between volume units through litres. For example, 1 US gal to UK gal goes to
        /// 1/0.264172052 ≈ 3.7854 l, then about 0.8327 UK gal.
        /// </summary>
        public static double Value2Value(double val, FTUnitVolume unit, FTUnitVolume dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitVolume unit, string dest_unit_str)
        {
            FTUnitVolume dest_unit = FTConvert._f2ff9_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- angle units ---------

        public static string[] GetUnitAngleList()
        {
            // Angle units offered for selection. Degrees are the base unit.
            return new String[] { "deg", "rad" };
        }

        /// <summary>
        /// Exact, case-sensitive match. "°" is not in the list, so it fails here even though
        /// _f2fff_ accepts it.
        /// </summary>
        public static bool _f2ffe_(string unit)
        {
            var unitsList = new List<String>(GetUnitAngleList());
            return unitsList.Contains(unit);
        }
        
        /// <summary>
        /// Accepts "°", "deg" and "rad", ignoring case and surrounding whitespace. Null or unknown
        /// input gives degrees.
        /// </summary>
        public static FTUnitAngle _f2fff_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "°") return FTUnitAngle.Unit_deg;
                if (unit_str == "deg") return FTUnitAngle.Unit_deg;
                if (unit_str == "rad") return FTUnitAngle.Unit_rad;
            }
            return FTUnitAngle.Unit_deg;
        }

        public static string _f3000_(FTUnitAngle unit)
        {
            switch (unit)
            {
                case FTUnitAngle.Unit_deg:
                    return "deg";
                case FTUnitAngle.Unit_rad:
                    return "rad";
            }
            return "deg";
        }

        /// <summary>
        /// Converts an angle into degrees. For example, π rad gives 180°.
        /// </summary>
        public static double Value2Base(double value, FTUnitAngle unit) //return double value in deg
        {
            switch (unit)
            {
                case FTUnitAngle.Unit_deg:
                    return value;
                case FTUnitAngle.Unit_rad:
                    return value * 180 / Math.PI;
            }
            return value;
        }

        /// <summary>
        /// Converts degrees into the target unit. For example, 90° gives π/2 rad.
        /// </summary>
        public static double Base2Value(double value, FTUnitAngle unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitAngle.Unit_deg:
                    return value;
                case FTUnitAngle.Unit_rad:
                    return value * Math.PI / 180;
            }
            return value;
        }

        /// <summary>
        /// Converts between angle units through degrees. Equal units return val unchanged, so deg
        /// to deg involves no π arithmetic.
        /// </summary>
        public static double Value2Value(double val, FTUnitAngle unit, FTUnitAngle dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitAngle unit, string dest_unit_str)
        {
            FTUnitAngle dest_unit = FTConvert._f2fff_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- velocity units ---------

        public static string[] _f3003_()
        {
            // Velocity units offered for selection. Metres per second are the base unit.
            return new String[] { "m/s", "km/h", "in/s", "ft/s", "mph" };
        }

        /// <summary>
        /// Exact, case-sensitive match. Null returns false.
        /// </summary>
        public static bool _f3004_(string unit)
        {
            var unitsList = new List<String>(_f3003_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input gives m/s.
        /// </summary>
        public static FTUnitVelocity _f3005_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "m/s") return FTUnitVelocity.Unit_m_s;
                if (unit_str == "km/h") return FTUnitVelocity.Unit_km_h;
                if (unit_str == "in/s") return FTUnitVelocity.Unit_in_s;
                if (unit_str == "ft/s") return FTUnitVelocity.Unit_ft_s;
                if (unit_str == "mph") return FTUnitVelocity.Unit_mph;
            }
            return FTUnitVelocity.Unit_m_s;
        }

        public static string _f3006_(FTUnitVelocity unit)
        {
            switch (unit)
            {
                case FTUnitVelocity.Unit_m_s:
                    return "m/s";
                case FTUnitVelocity.Unit_km_h:
                    return "km/h";
                case FTUnitVelocity.Unit_in_s:
                    return "in/s";
                case FTUnitVelocity.Unit_ft_s:
                    return "ft/s";
                case FTUnitVelocity.Unit_mph:
                    return "mph";
            }
            return "m/s";
        }

        /// <summary>
        /// Converts m/s into the target unit. km/h multiplies by 3600/1000, so 10 m/s gives 36
        /// km/h. in/s and ft/s use per-metre factors, and mph uses the fixed factor shown.
        /// </summary>
        public static double Base2Value(double value, FTUnitVelocity unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitVelocity.Unit_m_s:
                    return value;
                case FTUnitVelocity.Unit_km_h:
                    return value * 60 * 60 / 1000;
                case FTUnitVelocity.Unit_in_s:
                    return value * 39.37007874;
                case FTUnitVelocity.Unit_ft_s:
                    return value * 3.280839895;
                case FTUnitVelocity.Unit_mph:
                    return value * 2.23694;
            }
            return value;
        }

        /// <summary>
        /// Converts into m/s by undoing the factors in Base2Value. For example, 36 km/h gives
        /// 36*1000/60/60 = 10 m/s.
        /// </summary>
        public static double Value2Base(double value, FTUnitVelocity unit) //return double value in m/s
        {
            switch (unit)
            {
                case FTUnitVelocity.Unit_m_s:
                    return value;
                case FTUnitVelocity.Unit_km_h:
                    return value * 1000 / 60 / 60;
                case FTUnitVelocity.Unit_in_s:
                    return value / 39.37007874;
                case FTUnitVelocity.Unit_ft_s:
                    return value / 3.280839895;
                case FTUnitVelocity.Unit_mph:
                    return value / 2.23694;
            }
            return value;
        }

        /// <summary>
        /// Converts between velocity units through m/s. For example, 10 ft/s to km/h goes to about
        /// 3.048 m/s, then about 10.97 km/h.
        /// </summary>
        public static double Value2Value(double val, FTUnitVelocity unit, FTUnitVelocity dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitVelocity unit, string dest_unit_str)
        {
            FTUnitVelocity dest_unit = FTConvert._f3005_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- acceleration units ---------

        public static string[] _f3009_()
        {
            // Acceleration units offered for selection, written with a plain '2'. m/s² is the base
            // unit.
            return new String[] { "m/s2", "in/s2", "ft/s2" };
        }

        /// <summary>
        /// Maps '²' to '2' before the exact match, so "m/s²" passes. A null unit throws from
        /// Replace.
        /// </summary>
        public static bool _f300a_(string unit)
        {
            var unitsList = new List<String>(_f3009_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts both superscript and plain spellings, ignoring case. Null or unknown input gives
        /// m/s².
        /// </summary>
        public static FTUnitAcceleration _f300b_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "m/s2" || unit_str == "m/s²") return FTUnitAcceleration.Unit_m_s2;
                if (unit_str == "in/s2" || unit_str == "in/s²") return FTUnitAcceleration.Unit_in_s2;
                if (unit_str == "ft/s2" || unit_str == "ft/s²") return FTUnitAcceleration.Unit_ft_s2;
            }
            return FTUnitAcceleration.Unit_m_s2;
        }

        public static string _f300c_(FTUnitAcceleration unit)
        {
            switch (unit)
            {
                case FTUnitAcceleration.Unit_m_s2:
                    return "m/s2";
                case FTUnitAcceleration.Unit_in_s2:
                    return "in/s2";
                case FTUnitAcceleration.Unit_ft_s2:
                    return "ft/s2";
            }
            return "m/s2";
        }

        /// <summary>
        /// Converts m/s² into the target unit with the same per-metre factors as velocity. For
        /// example, 9.81 m/s² gives about 32.19 ft/s².
        /// </summary>
        public static double Base2Value(double value, FTUnitAcceleration unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitAcceleration.Unit_m_s2:
                    return value;
                case FTUnitAcceleration.Unit_in_s2:
                    return value * 39.37007874;
                case FTUnitAcceleration.Unit_ft_s2:
                    return value * 3.280839895;
            }
            return value;
        }

        /// <summary>
        /// Converts into m/s² by dividing by those factors. For example, 32.19 ft/s² gives about
        /// 9.81 m/s².
        /// </summary>
        public static double Value2Base(double value, FTUnitAcceleration unit) //return double value in m/s2
        {
            switch (unit)
            {
                case FTUnitAcceleration.Unit_m_s2:
                    return value;
                case FTUnitAcceleration.Unit_in_s2:
                    return value / 39.37007874;
                case FTUnitAcceleration.Unit_ft_s2:
                    return value / 3.280839895;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitAcceleration unit, FTUnitAcceleration dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitAcceleration unit, string dest_unit_str)
        {
            FTUnitAcceleration dest_unit = FTConvert._f300b_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- force units ---------

        public static string[] _f300f_()
        {
            // Force units offered for selection. Newtons are the base unit.
            return new String[] { "N", "lbf", "kN" };
        }

        /// <summary>
        /// Exact, case-sensitive match, so "n" or "KN" fail here. _f3011_ accepts them because it
        /// lowercases.
        /// </summary>
        public static bool _f3010_(string unit)
        {
            var unitsList = new List<String>(_f300f_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Compares after lowercasing, which is why the cases read "n" and "kn". Null or unknown
        /// input gives newtons.
        /// </summary>
        public static FTUnitForce _f3011_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "n") return FTUnitForce.Unit_N;
                if (unit_str == "lbf") return FTUnitForce.Unit_lbf;
                if (unit_str == "kn") return FTUnitForce.Unit_kN;
            }
            return FTUnitForce.Unit_N;
        }

        public static string _f3012_(FTUnitForce unit)
        {
            switch (unit)
            {
                case FTUnitForce.Unit_N:
                    return "N";
                case FTUnitForce.Unit_lbf:
                    return "lbf";
                case FTUnitForce.Unit_kN:
                    return "kN";
            }
            return "N";
        }

        /// <summary>
        /// Converts newtons into the target unit. For example, 4448.222 N gives 4.448222 kN, or
        /// 1000 lbf.
        /// </summary>
        public static double Base2Value(double value, FTUnitForce unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitForce.Unit_N:
                    return value;
                case FTUnitForce.Unit_kN:
                    return value / 1000;
                case FTUnitForce.Unit_lbf:
                    return value / 4.448222;
            }
            return value;
        }

        /// <summary>
        /// Converts into newtons. This is the to-base partner that Value2Value uses for force. For
        /// example, 1 lbf gives 4.448222 N.
        /// </summary>
        public static double _f3014_(double value, FTUnitForce unit) //return double value in N
        {
            switch (unit)
            {
                case FTUnitForce.Unit_N:
                    return value;
                case FTUnitForce.Unit_kN:
                    return value * 1000;
                case FTUnitForce.Unit_lbf:
                    return value * 4.448222;
            }
            return value;
        }

        /// <summary>
        /// Converts between force units through newtons. For example, 1 lbf to kN goes to 4.448222
        /// N, then 0.004448222 kN.
        /// </summary>
        public static double Value2Value(double val, FTUnitForce unit, FTUnitForce dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert._f3014_(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitForce unit, string dest_unit_str)
        {
            FTUnitForce dest_unit = FTConvert._f3011_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- mass units ---------

        public static string[] _f3015_()
        {
            // Mass units offered for selection. Kilograms are the base unit.
            return new String[] { "kg", "g", "lbs" };
        }

        public static bool _f3016_(string unit)
        {
            var unitsList = new List<String>(_f3015_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input gives kilograms.
        /// </summary>
        public static FTUnitMass _f3017_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "kg") return FTUnitMass.Unit_kg;
                if (unit_str == "g") return FTUnitMass.Unit_g;
                if (unit_str == "lbs") return FTUnitMass.Unit_lbs;
            }
            return FTUnitMass.Unit_kg;
        }

        public static string _f3018_(FTUnitMass unit)
        {
            switch (unit)
            {
                case FTUnitMass.Unit_kg:
                    return "kg";
                case FTUnitMass.Unit_g:
                    return "g";
                case FTUnitMass.Unit_lbs:
                    return "lbs";
            }
            return "kg";
        }

        /// <summary>
        /// Converts kilograms into the target unit. For example, 2 kg gives 2000 g, or about 4.409
        /// lbs.
        /// </summary>
        public static double Base2Value(double value, FTUnitMass unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitMass.Unit_kg:
                    return value;
                case FTUnitMass.Unit_g:
                    return value * 1000;
                case FTUnitMass.Unit_lbs:
                    return value * 2.204622622;
            }
            return value;
        }

        /// <summary>
        /// Converts into kilograms. For example, 1 lbs gives 1/2.204622622 ≈ 0.4536 kg.
        /// </summary>
        public static double Value2Base(double value, FTUnitMass unit) //return double value in kg
        {
            switch (unit)
            {
                case FTUnitMass.Unit_kg:
                    return value;
                case FTUnitMass.Unit_g:
                    return value / 1000;
                case FTUnitMass.Unit_lbs:
                    return value / 2.204622622;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitMass unit, FTUnitMass dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitMass unit, string dest_unit_str)
        {
            FTUnitMass dest_unit = FTConvert._f3017_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- pressure units ---------

        public static string[] _f301b_()
        {
            // Pressure units offered for selection. Megapascals, not bar, are the base unit for
            // the conversions below.
            return new String[] { "bar", "hPa", "kPa", "MPa", "psi" };
        }

        public static bool _f301c_(string unit)
        {
            var unitsList = new List<String>(_f301b_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Compares after lowercasing, so "MPa", "mpa" and "Mpa" all give Unit_MPa. Null or unknown
        /// input falls back to bar, not to the MPa base.
        /// </summary>
        public static FTUnitPressure _f301d_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "bar") return FTUnitPressure.Unit_bar;
                if (unit_str == "hpa") return FTUnitPressure.Unit_hPa;
                if (unit_str == "kpa") return FTUnitPressure.Unit_kPa;
                if (unit_str == "mpa") return FTUnitPressure.Unit_MPa;
                if (unit_str == "psi") return FTUnitPressure.Unit_psi;
            }
            return FTUnitPressure.Unit_bar;
        }

        public static string _f301e_(FTUnitPressure unit)
        {
            switch (unit)
            {
                case FTUnitPressure.Unit_bar:
                    return "bar";
                case FTUnitPressure.Unit_hPa:
                    return "hPa";
                case FTUnitPressure.Unit_kPa:
                    return "kPa";
                case FTUnitPressure.Unit_MPa:
                    return "MPa";
                case FTUnitPressure.Unit_psi:
                    return "psi";
            }
            return "bar";
        }

        /// <summary>
        /// Converts MPa into the target unit. For example, 0.1 MPa gives 1 bar, 100 kPa, 1000 hPa,
        /// or about 14.504 psi.
        /// </summary>
        public static double Base2Value(double value, FTUnitPressure unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitPressure.Unit_MPa:
                    return value;
                case FTUnitPressure.Unit_hPa:
                    return value * 10000;
                case FTUnitPressure.Unit_kPa:
                    return value * 1000;
                case FTUnitPressure.Unit_bar:
                    return value * 10;
                case FTUnitPressure.Unit_psi:
                    return value * 145.03773773;
            }
            return value;
        }

        /// <summary>
        /// Converts into MPa. For example, 1 bar gives 0.1 MPa, and 1000 hPa also gives 0.1 MPa.
        /// </summary>
        public static double Value2Base(double value, FTUnitPressure unit) //return double value in MPa
        {
            switch (unit)
            {
                case FTUnitPressure.Unit_MPa:
                    return value;
                case FTUnitPressure.Unit_hPa:
                    return value / 10000;
                case FTUnitPressure.Unit_kPa:
                    return value / 1000;
                case FTUnitPressure.Unit_bar:
                    return value / 10;
                case FTUnitPressure.Unit_psi:
                    return value / 145.03773773;
            }
            return value;
        }

        /// <summary>
        /// Converts between pressure units through MPa. For example, 1 bar to psi goes to 0.1 MPa,
        /// then 14.503773773 psi.
        /// </summary>
        public static double Value2Value(double val, FTUnitPressure unit, FTUnitPressure dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitPressure unit, string dest_unit_str)
        {
            FTUnitPressure dest_unit = FTConvert._f301d_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- flow units ---------

        public static string[] _f3021_(bool pneu_units)
        {
            // The mass-flow unit g/s is added only when pneu_units is true. The volume-flow units
            // come in the same order either way.
            if (pneu_units)
                return new String[] { "l/min", "US gal/min", "UK gal/min", "g/s" };
            else
                return new String[] { "l/min", "US gal/min", "UK gal/min" };
        }

        /// <summary>
        /// Always checks against the longer list, so "g/s" is accepted whatever the caller's mode.
        /// The match is exact and case-sensitive.
        /// </summary>
        public static bool _f3022_(string unit)
        {
            var unitsList = new List<String>(_f3021_(true));
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Lowercases before comparing, which is why the gallon cases are written "us gal/min" and
        /// "uk gal/min". Null or unknown input gives l/min.
        /// </summary>
        public static FTUnitFlow _f3023_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "l/min") return FTUnitFlow.Unit_l_min;
                if (unit_str == "us gal/min") return FTUnitFlow.Unit_USgal_min;
                if (unit_str == "uk gal/min") return FTUnitFlow.Unit_UKgal_min;
                if (unit_str == "g/s") return FTUnitFlow.Unit_g_s;
            }
            return FTUnitFlow.Unit_l_min;
        }

        public static string _f3024_(FTUnitFlow unit)
        {
            switch (unit)
            {
                case FTUnitFlow.Unit_l_min:
                    return "l/min";
                case FTUnitFlow.Unit_USgal_min:
                    return "US gal/min";
                case FTUnitFlow.Unit_UKgal_min:
                    return "UK gal/min";
                case FTUnitFlow.Unit_g_s:
                    return "g/s";
            }
            return "l/min";
        }

        /// <summary>
        /// Converts l/min into the target unit. The gallon factors match those used for volume, and
        /// g/s uses the fixed factor shown. For example, 10 l/min gives 2.64172052 US gal/min.
        /// </summary>
        public static double Base2Value(double value, FTUnitFlow unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitFlow.Unit_l_min:
                    return value;
                case FTUnitFlow.Unit_USgal_min:
                    return value * 0.264172052;
                case FTUnitFlow.Unit_UKgal_min:
                    return value * 0.219969;
                case FTUnitFlow.Unit_g_s:
                    return value * 0.02154932191573377;
            }
            return value;
        }

        /// <summary>
        /// Converts into l/min by dividing by the same factors. For example, 10 US gal/min gives
        /// about 37.854 l/min.
        /// </summary>
        public static double Value2Base(double value, FTUnitFlow unit) //return double value in l/min
        {
            switch (unit)
            {
                case FTUnitFlow.Unit_l_min:
                    return value;
                case FTUnitFlow.Unit_USgal_min:
                    return value / 0.264172052;
                case FTUnitFlow.Unit_UKgal_min:
                    return value / 0.219969;
                case FTUnitFlow.Unit_g_s:
                    return value / 0.02154932191573377;
            }
            return value;
        }

        /// <summary>
        /// Converts between flow units through l/min. Converting to or from g/s applies its single
        /// fixed factor.
        /// </summary>
        public static double Value2Value(double val, FTUnitFlow unit, FTUnitFlow dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitFlow unit, string dest_unit_str)
        {
            FTUnitFlow dest_unit = FTConvert._f3023_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- angular velocity units ---------

        public static string[] _f3027_()
        {
            // Angular-velocity units offered for selection. Revolutions per minute ("1/min") are
            // the base unit.
            return new String[] { "1/min", "1/s", "rad/s" };
        }

        public static bool _f3028_(string unit)
        {
            var unitsList = new List<String>(_f3027_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input falls back to the 1/min
        /// base unit.
        /// </summary>
        public static FTUnitAngularVelocity _f3029_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "1/min") return FTUnitAngularVelocity.Unit_1_min;
                if (unit_str == "1/s") return FTUnitAngularVelocity.Unit_1_s;
                if (unit_str == "rad/s") return FTUnitAngularVelocity.Unit_rad_s;
            }
            return FTUnitAngularVelocity.Unit_1_min;
        }

        public static string _f302a_(FTUnitAngularVelocity unit)
        {
            switch (unit)
            {
                case FTUnitAngularVelocity.Unit_1_min:
                    return "1/min";
                case FTUnitAngularVelocity.Unit_1_s:
                    return "1/s";
                case FTUnitAngularVelocity.Unit_rad_s:
                    return "rad/s";
            }
            return "1/min";
        }

        /// <summary>
        /// Converts from 1/min. 1/s divides by 60, and rad/s multiplies by 2π/60, so 60 1/min gives
        /// 1 1/s, or about 6.2832 rad/s.
        /// </summary>
        public static double Base2Value(double value, FTUnitAngularVelocity unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitAngularVelocity.Unit_1_min:
                    return value;
                case FTUnitAngularVelocity.Unit_1_s:
                    return value / 60;
                case FTUnitAngularVelocity.Unit_rad_s:
                    return value * 2 * Math.PI / 60;
            }
            return value;
        }

        /// <summary>
        /// Converts into 1/min. For example, 2π rad/s gives 2π/2/π*60 = 60 1/min.
        /// </summary>
        public static double Value2Base(double value, FTUnitAngularVelocity unit) //return double value in 1/min
        {
            switch (unit)
            {
                case FTUnitAngularVelocity.Unit_1_min:
                    return value;
                case FTUnitAngularVelocity.Unit_1_s:
                    return value * 60;
                case FTUnitAngularVelocity.Unit_rad_s:
                    return value / 2 / Math.PI * 60;
            }
            return value;
        }

        /// <summary>
        /// Converts between angular-velocity units through 1/min. Equal units return val unchanged.
        /// </summary>
        public static double Value2Value(double val, FTUnitAngularVelocity unit, FTUnitAngularVelocity dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitAngularVelocity unit, string dest_unit_str)
        {
            FTUnitAngularVelocity dest_unit = FTConvert._f3029_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- current units ---------

        public static string[] _f302d_()
        {
            // Current units offered for selection, using 'u' for micro. Amperes are the base unit.
            return new String[] { "A", "mA", "uA" };
        }

        /// <summary>
        /// Replaces the micro sign 'µ' with 'u' before the exact match, so "µA" passes. A null unit
        /// throws from Replace.
        /// </summary>
        public static bool _f302e_(string unit)
        {
            var unitsList = new List<String>(_f302d_());
            return unitsList.Contains(unit.Replace('µ', 'u'));
        }

        /// <summary>
        /// Accepts "ua" and "µa", ignoring case. Because of that lowercasing, "MA" also parses as
        /// milliamperes. Null or unknown input gives amperes.
        /// </summary>
        public static FTUnitCurrent _f302f_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "a") return FTUnitCurrent.Unit_A;
                if (unit_str == "ma") return FTUnitCurrent.Unit_mA;
                if (unit_str == "ua" || unit_str == "µa") return FTUnitCurrent.Unit_uA;
            }
            return FTUnitCurrent.Unit_A;
        }

        public static string _f3030_(FTUnitCurrent unit)
        {
            switch (unit)
            {
                case FTUnitCurrent.Unit_A:
                    return "A";
                case FTUnitCurrent.Unit_mA:
                    return "mA";
                case FTUnitCurrent.Unit_uA:
                    return "uA";
            }
            return "A";
        }

        /// <summary>
        /// Converts amperes into the target unit. For example, 0.0025 A gives 2.5 mA, or 2500 uA.
        /// </summary>
        public static double Base2Value(double value, FTUnitCurrent unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitCurrent.Unit_A:
                    return value;
                case FTUnitCurrent.Unit_mA:
                    return value * 1000;
                case FTUnitCurrent.Unit_uA:
                    return value * 1000000;
            }
            return value;
        }

        /// <summary>
        /// Converts into amperes. For example, 2500 uA gives 0.0025 A.
        /// </summary>
        public static double Value2Base(double value, FTUnitCurrent unit) //return double value in A
        {
            switch (unit)
            {
                case FTUnitCurrent.Unit_A:
                    return value;
                case FTUnitCurrent.Unit_mA:
                    return value / 1000;
                case FTUnitCurrent.Unit_uA:
                    return value / 1000000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitCurrent unit, FTUnitCurrent dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitCurrent unit, string dest_unit_str)
        {
            FTUnitCurrent dest_unit = FTConvert._f302f_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- voltage units ---------

        public static string[] _f3033_()
        {
            // Voltage units offered for selection, using 'u' for micro. Volts are the base unit.
            return new String[] { "V", "mV", "uV" };
        }

        public static bool _f3034_(string unit)
        {
            var unitsList = new List<String>(_f3033_());
            return unitsList.Contains(unit.Replace('µ', 'u'));
        }

        /// <summary>
        /// Accepts "uv" and "µv", ignoring case, and lowercasing makes "MV" parse as millivolts.
        /// Null or unknown input gives volts.
        /// </summary>
        public static FTUnitVoltage _f3035_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "v") return FTUnitVoltage.Unit_V;
                if (unit_str == "mv") return FTUnitVoltage.Unit_mV;
                if (unit_str == "uv" || unit_str == "µv") return FTUnitVoltage.Unit_uV;
            }
            return FTUnitVoltage.Unit_V;
        }

        public static string _f3036_(FTUnitVoltage unit)
        {
            switch (unit)
            {
                case FTUnitVoltage.Unit_V:
                    return "V";
                case FTUnitVoltage.Unit_mV:
                    return "mV";
                case FTUnitVoltage.Unit_uV:
                    return "uV";
            }
            return "V";
        }

        /// <summary>
        /// Converts volts into the target unit. For example, 1.5 V gives 1500 mV.
        /// </summary>
        public static double Base2Value(double value, FTUnitVoltage unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitVoltage.Unit_V:
                    return value;
                case FTUnitVoltage.Unit_mV:
                    return value * 1000;
                case FTUnitVoltage.Unit_uV:
                    return value * 1000000;
            }
            return value;
        }

        /// <summary>
        /// Converts into volts. This is the to-base partner Value2Value uses for voltage. For
        /// example, 1500 mV gives 1.5 V.
        /// </summary>
        public static double _f3038_(double value, FTUnitVoltage unit) //return double value in V
        {
            switch (unit)
            {
                case FTUnitVoltage.Unit_V:
                    return value;
                case FTUnitVoltage.Unit_mV:
                    return value / 1000;
                case FTUnitVoltage.Unit_uV:
                    return value / 1000000;
            }
            return value;
        }

        /// <summary>
        /// Converts between voltage units through volts. For example, 1500 mV to uV goes to 1.5 V,
        /// then 1,500,000 uV.
        /// </summary>
        public static double Value2Value(double val, FTUnitVoltage unit, FTUnitVoltage dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert._f3038_(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitVoltage unit, string dest_unit_str)
        {
            FTUnitVoltage dest_unit = FTConvert._f3035_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- resistance units ---------

        public static string[] _f3039_()
        {
            // Resistance units offered for selection. Ohms are the base unit.
            return new String[] { "Ohm", "kOhm", "MOhm" };
        }

        public static bool _f303a_(string unit)
        {
            var unitsList = new List<String>(_f3039_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Compares after lowercasing. Null or unknown input gives ohms.
        /// </summary>
        public static FTUnitResistance _f303b_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "ohm") return FTUnitResistance.Unit_Ohm;
                if (unit_str == "kohm") return FTUnitResistance.Unit_kOhm;
                // After lowercasing, "MOhm" and "mOhm" both become "mohm", so either spelling
                // resolves to megaohms.
                if (unit_str == "mohm") return FTUnitResistance.Unit_MOhm;
            }
            return FTUnitResistance.Unit_Ohm;
        }

        public static string _f303c_(FTUnitResistance unit)
        {
            switch (unit)
            {
                case FTUnitResistance.Unit_Ohm:
                    return "Ohm";
                case FTUnitResistance.Unit_kOhm:
                    return "kOhm";
                case FTUnitResistance.Unit_MOhm:
                    return "MOhm";
            }
            return "Ohm";
        }

        /// <summary>
        /// Converts ohms into the target unit. For example, 4700 Ohm gives 4.7 kOhm, or 0.0047
        /// MOhm.
        /// </summary>
        public static double Base2Value(double value, FTUnitResistance unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitResistance.Unit_Ohm:
                    return value;
                case FTUnitResistance.Unit_kOhm:
                    return value / 1000;
                case FTUnitResistance.Unit_MOhm:
                    return value / 1000000;
            }
            return value;
        }

        /// <summary>
        /// Converts into ohms. For example, 4.7 kOhm gives 4700 Ohm.
        /// </summary>
        public static double Value2Base(double value, FTUnitResistance unit) //return double value in Ohm
        {
            switch (unit)
            {
                case FTUnitResistance.Unit_Ohm:
                    return value;
                case FTUnitResistance.Unit_kOhm:
                    return value * 1000;
                case FTUnitResistance.Unit_MOhm:
                    return value * 1000000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitResistance unit, FTUnitResistance dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitResistance unit, string dest_unit_str)
        {
            FTUnitResistance dest_unit = FTConvert._f303b_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- capacitance units ---------

        public static string[] _f303f_()
        {
            // Capacitance units offered for selection. Farads are the base unit.
            return new String[] { "F", "mF", "uF", "nF" };
        }

        public static bool _f3040_(string unit)
        {
            var unitsList = new List<String>(_f303f_());
            return unitsList.Contains(unit.Replace('µ', 'u'));
        }

        /// <summary>
        /// Accepts "uf" and "µf", ignoring case. Lowercasing also makes "MF" parse as millifarads.
        /// Null or unknown input gives farads.
        /// </summary>
        public static FTUnitCapacitance _f3041_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "f") return FTUnitCapacitance.Unit_F;
                if (unit_str == "mf") return FTUnitCapacitance.Unit_mF;
                if (unit_str == "uf" || unit_str == "µf") return FTUnitCapacitance.Unit_uF;
                if (unit_str == "nf") return FTUnitCapacitance.Unit_nF;
            }
            return FTUnitCapacitance.Unit_F;
        }

        public static string _f3042_(FTUnitCapacitance unit)
        {
            switch (unit)
            {
                case FTUnitCapacitance.Unit_F:
                    return "F";
                case FTUnitCapacitance.Unit_mF:
                    return "mF";
                case FTUnitCapacitance.Unit_uF:
                    return "uF";
                case FTUnitCapacitance.Unit_nF:
                    return "nF";
            }
            return "F";
        }

        /// <summary>
        /// Converts farads into the target unit. For example, 4.7e-7 F gives 0.47 uF, or 470 nF.
        /// </summary>
        public static double Base2Value(double value, FTUnitCapacitance unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitCapacitance.Unit_F:
                    return value;
                case FTUnitCapacitance.Unit_mF:
                    return value * 1000;
                case FTUnitCapacitance.Unit_uF:
                    return value * 1000000;
                case FTUnitCapacitance.Unit_nF:
                    return value * 1000000000;
            }
            return value;
        }

        /// <summary>
        /// Converts into farads. For example, 470 nF gives 470/1e9 = 4.7e-7 F.
        /// </summary>
        public static double Value2Base(double value, FTUnitCapacitance unit) //return double value in F
        {
            switch (unit)
            {
                case FTUnitCapacitance.Unit_F:
                    return value;
                case FTUnitCapacitance.Unit_mF:
                    return value / 1000;
                case FTUnitCapacitance.Unit_uF:
                    return value / 1000000;
                case FTUnitCapacitance.Unit_nF:
                    return value / 1000000000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitCapacitance unit, FTUnitCapacitance dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitCapacitance unit, string dest_unit_str)
        {
            FTUnitCapacitance dest_unit = FTConvert._f3041_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- inductance units ---------

        public static string[] _f3045_()
        {
            // Inductance units offered for selection. Henries are the base unit.
            return new String[] { "H", "mH", "uH" };
        }

        public static bool _f3046_(string unit)
        {
            var unitsList = new List<String>(_f3045_());
            return unitsList.Contains(unit.Replace('µ', 'u'));
        }

        /// <summary>
        /// Accepts "uh" and "µh", ignoring case. Null or unknown input gives henries.
        /// </summary>
        public static FTUnitInductance _f3047_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "h") return FTUnitInductance.Unit_H;
                if (unit_str == "mh") return FTUnitInductance.Unit_mH;
                if (unit_str == "uh" || unit_str == "µh") return FTUnitInductance.Unit_uH;
            }
            return FTUnitInductance.Unit_H;
        }

        public static string _f3048_(FTUnitInductance unit)
        {
            switch (unit)
            {
                case FTUnitInductance.Unit_H:
                    return "H";
                case FTUnitInductance.Unit_mH:
                    return "mH";
                case FTUnitInductance.Unit_uH:
                    return "uH";
            }
            return "H";
        }

        /// <summary>
        /// Converts henries into the target unit. For example, 0.002 H gives 2 mH, or 2000 uH.
        /// </summary>
        public static double Base2Value(double value, FTUnitInductance unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitInductance.Unit_H:
                    return value;
                case FTUnitInductance.Unit_mH:
                    return value * 1000;
                case FTUnitInductance.Unit_uH:
                    return value * 1000000;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitInductance unit) //return double value in H
        {
            switch (unit)
            {
                case FTUnitInductance.Unit_H:
                    return value;
                case FTUnitInductance.Unit_mH:
                    return value / 1000;
                case FTUnitInductance.Unit_uH:
                    return value / 1000000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitInductance unit, FTUnitInductance dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitInductance unit, string dest_unit_str)
        {
            FTUnitInductance dest_unit = FTConvert._f3047_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- frequency units ---------

        public static string[] _f304b_()
        {
            // Frequency units offered for selection. Hertz is the base unit.
            return new String[] { "Hz", "kHz" };
        }

        public static bool _f304c_(string unit)
        {
            var unitsList = new List<String>(_f304b_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input gives Hz.
        /// </summary>
        public static FTUnitFrequency _f304d_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "hz") return FTUnitFrequency.Unit_Hz;
                if (unit_str == "khz") return FTUnitFrequency.Unit_kHz;
            }
            return FTUnitFrequency.Unit_Hz;
        }

        public static string _f304e_(FTUnitFrequency unit)
        {
            switch (unit)
            {
                case FTUnitFrequency.Unit_Hz:
                    return "Hz";
                case FTUnitFrequency.Unit_kHz:
                    return "kHz";
            }
            return "Hz";
        }

        /// <summary>
        /// Converts Hz into the target unit. For example, 2500 Hz gives 2.5 kHz, and the to-base
        /// partner below maps it back.
        /// </summary>
        public static double Base2Value(double value, FTUnitFrequency unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitFrequency.Unit_Hz:
                    return value;
                case FTUnitFrequency.Unit_kHz:
                    return value / 1000;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitFrequency unit) //return double value in Hz
        {
            switch (unit)
            {
                case FTUnitFrequency.Unit_Hz:
                    return value;
                case FTUnitFrequency.Unit_kHz:
                    return value * 1000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitFrequency unit, FTUnitFrequency dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitFrequency unit, string dest_unit_str)
        {
            FTUnitFrequency dest_unit = FTConvert._f304d_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- power units ---------

        public static string[] _f3051_()
        {
            // Power units offered for selection. Watts are the base unit.
            return new String[] { "W", "kW", "mW" };
        }

        public static bool _f3052_(string unit)
        {
            var unitsList = new List<String>(_f3051_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Compares after lowercasing. Null or unknown input gives watts.
        /// </summary>
        public static FTUnitPower _f3053_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "w") return FTUnitPower.Unit_W;
                if (unit_str == "kw") return FTUnitPower.Unit_kW;
                // "MW" lowercases to "mw", so it resolves to milliwatts just as "mW" does.
                if (unit_str == "mw") return FTUnitPower.Unit_mW;
            }
            return FTUnitPower.Unit_W;
        }

        public static string _f3054_(FTUnitPower unit)
        {
            switch (unit)
            {
                case FTUnitPower.Unit_W:
                    return "W";
                case FTUnitPower.Unit_kW:
                    return "kW";
                case FTUnitPower.Unit_mW:
                    return "mW";
            }
            return "W";
        }

        /// <summary>
        /// Converts watts into the target unit. kW divides by 1000 and mW multiplies by 1000, so 2
        /// kW gives 2000 W, or 2,000,000 mW.
        /// </summary>
        public static double Base2Value(double value, FTUnitPower unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitPower.Unit_W:
                    return value;
                case FTUnitPower.Unit_kW:
                    return value / 1000;
                case FTUnitPower.Unit_mW:
                    return value * 1000;
            }
            return value;
        }

        /// <summary>
        /// Converts into watts. For example, 2000 mW gives 2 W.
        /// </summary>
        public static double Value2Base(double value, FTUnitPower unit) //return double value in W
        {
            switch (unit)
            {
                case FTUnitPower.Unit_W:
                    return value;
                case FTUnitPower.Unit_kW:
                    return value * 1000;
                case FTUnitPower.Unit_mW:
                    return value / 1000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitPower unit, FTUnitPower dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitPower unit, string dest_unit_str)
        {
            FTUnitPower dest_unit = FTConvert._f3053_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- apparent power units ---------

        public static string[] _f3057_()
        {
            // Apparent-power units offered for selection. Volt-amperes are the base unit.
            return new String[] { "VA", "kVA" };
        }

        public static bool _f3058_(string unit)
        {
            var unitsList = new List<String>(_f3057_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input gives VA.
        /// </summary>
        public static FTUnitApparentPower _f3059_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "va") return FTUnitApparentPower.Unit_VA;
                if (unit_str == "kva") return FTUnitApparentPower.Unit_kVA;
            }
            return FTUnitApparentPower.Unit_VA;
        }

        public static string _f305a_(FTUnitApparentPower unit)
        {
            switch (unit)
            {
                case FTUnitApparentPower.Unit_VA:
                    return "VA";
                case FTUnitApparentPower.Unit_kVA:
                    return "kVA";
            }
            return "VA";
        }

        /// <summary>
        /// Converts VA into the target unit. For example, 1500 VA gives 1.5 kVA.
        /// </summary>
        public static double Base2Value(double value, FTUnitApparentPower unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitApparentPower.Unit_VA:
                    return value;
                case FTUnitApparentPower.Unit_kVA:
                    return value / 1000;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitApparentPower unit) //return double value in VA
        {
            switch (unit)
            {
                case FTUnitApparentPower.Unit_VA:
                    return value;
                case FTUnitApparentPower.Unit_kVA:
                    return value * 1000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitApparentPower unit, FTUnitApparentPower dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitApparentPower unit, string dest_unit_str)
        {
            FTUnitApparentPower dest_unit = FTConvert._f3059_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- vector apparent power units ---------

        public static string[] _f305d_()
        {
            // Reactive-power units offered for selection. var is the base unit.
            return new String[] { "var", "kvar" };
        }

        public static bool _f305e_(string unit)
        {
            var unitsList = new List<String>(_f305d_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Ignores case and surrounding whitespace, matching "var" and "kvar".
        /// </summary>
        public static FTUnitReactivePower _f305f_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "var") return FTUnitReactivePower.Unit_var;
                if (unit_str == "kvar") return FTUnitReactivePower.Unit_kvar;
            }
            // Null or unrecognised input parses as kvar. _f3060_, by contrast, falls back to
            // "var".
            return FTUnitReactivePower.Unit_kvar;
        }

        public static string _f3060_(FTUnitReactivePower unit)
        {
            switch (unit)
            {
                case FTUnitReactivePower.Unit_var:
                    return "var";
                case FTUnitReactivePower.Unit_kvar:
                    return "kvar";
            }
            return "var";
        }

        /// <summary>
        /// Converts var into the target unit. For example, 1000 var gives 1 kvar, and the to-base
        /// partner below maps it back.
        /// </summary>
        public static double Base2Value(double value, FTUnitReactivePower unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitReactivePower.Unit_var:
                    return value;
                case FTUnitReactivePower.Unit_kvar:
                    return value / 1000;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitReactivePower unit) //return double value in var
        {
            switch (unit)
            {
                case FTUnitReactivePower.Unit_var:
                    return value;
                case FTUnitReactivePower.Unit_kvar:
                    return value * 1000;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitReactivePower unit, FTUnitReactivePower dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitReactivePower unit, string dest_unit_str)
        {
            FTUnitReactivePower dest_unit = FTConvert._f305f_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- torque units ---------

        public static string[] _f3063_()
        {
            // Torque units offered for selection, with dots between factors. N.m is the base unit.
            return new String[] { "N.m", "dN.m", "in.lb", "ft.lb" };
        }

        public static bool _f3064_(string unit)
        {
            var unitsList = new List<String>(_f3063_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts each unit with or without its dot, for example "n.m" or "nm", ignoring case.
        /// Null or unknown input gives N.m.
        /// </summary>
        public static FTUnitTorque _f3065_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "n.m" || unit_str == "nm") return FTUnitTorque.Unit_Nm;
                if (unit_str == "dn.m" || unit_str == "dnm") return FTUnitTorque.Unit_dNm;
                if (unit_str == "in.lb" || unit_str == "inlb") return FTUnitTorque.Unit_inlb;
                if (unit_str == "ft.lb" || unit_str == "ftlb") return FTUnitTorque.Unit_ftlb;
            }
            return FTUnitTorque.Unit_Nm;
        }

        public static string _f3066_(FTUnitTorque unit)
        {
            switch (unit)
            {
                case FTUnitTorque.Unit_Nm:
                    return "N.m";
                case FTUnitTorque.Unit_dNm:
                    return "dN.m";
                case FTUnitTorque.Unit_inlb:
                    return "in.lb";
                case FTUnitTorque.Unit_ftlb:
                    return "ft.lb";
            }
            return "N.m";
        }

        /// <summary>
        /// Converts N.m into the target unit by dividing by the N.m value of one in.lb or ft.lb.
        /// For example, 1.1298 N.m gives about 10 in.lb, and 1 N.m gives 10 dN.m.
        /// </summary>
        public static double Base2Value(double value, FTUnitTorque unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitTorque.Unit_Nm:
                    return value;
                case FTUnitTorque.Unit_dNm:
                    return value * 10;
                case FTUnitTorque.Unit_inlb:
                    return value / 0.1129848290276167;
                case FTUnitTorque.Unit_ftlb:
                    return value / 1.3558179483314003;
            }
            return value;
        }

        /// <summary>
        /// Converts into N.m. For example, 10 in.lb gives 1.129848 N.m, and 10 dN.m gives 1 N.m.
        /// </summary>
        public static double Value2Base(double value, FTUnitTorque unit) //return double value in N.m
        {
            switch (unit)
            {
                case FTUnitTorque.Unit_Nm:
                    return value;
                case FTUnitTorque.Unit_dNm:
                    return value / 10;
                case FTUnitTorque.Unit_inlb:
                    return value * 0.1129848290276167;
                case FTUnitTorque.Unit_ftlb:
                    return value * 1.3558179483314003;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitTorque unit, FTUnitTorque dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitTorque unit, string dest_unit_str)
        {
            FTUnitTorque dest_unit = FTConvert._f3065_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- temperature units ---------

        public static string[] _f3069_()
        {
            // Temperature units offered for selection, with the degree sign on °F and °C. Kelvin
            // is the base unit.
            return new String[] { "K", "°F", "°C" };
        }

        public static bool _f306a_(string unit)
        {
            var unitsList = new List<String>(_f3069_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Compares after lowercasing, so "°C" and "°c" both match. A plain "C" or "F" without the
        /// degree sign is not recognised and falls back to kelvin.
        /// </summary>
        public static FTUnitTemperature _f306b_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "k") return FTUnitTemperature.Unit_K;
                if (unit_str == "°f") return FTUnitTemperature.Unit_F;
                if (unit_str == "°c") return FTUnitTemperature.Unit_C;
            }
            return FTUnitTemperature.Unit_K;
        }

        public static string _f306c_(FTUnitTemperature unit)
        {
            switch (unit)
            {
                case FTUnitTemperature.Unit_K:
                    return "K";
                case FTUnitTemperature.Unit_F:
                    return "°F";
                case FTUnitTemperature.Unit_C:
                    return "°C";
            }
            return "K";
        }

        /// <summary>
        /// Converts kelvin into the target unit. This is an offset as well as a scale, so a
        /// temperature difference converted here is shifted too. For example, 373.15 K gives 100
        /// °C, or (100*1.8)+32 = 212 °F.
        /// </summary>
        public static double Base2Value(double value, FTUnitTemperature unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitTemperature.Unit_K:
                    return value;
                case FTUnitTemperature.Unit_C:
                    return value - 273.15;
                case FTUnitTemperature.Unit_F:
                    return ((value - 273.15) * 1.8) + 32;
            }
            return value;
        }

        /// <summary>
        /// Converts into kelvin, the reverse of Base2Value. For example, 212 °F gives
        /// (180/1.8)+273.15 = 373.15 K.
        /// </summary>
        public static double Value2Base(double value, FTUnitTemperature unit) //return double value in K
        {
            switch (unit)
            {
                case FTUnitTemperature.Unit_K:
                    return value;
                case FTUnitTemperature.Unit_C:
                    return value + 273.15;
                case FTUnitTemperature.Unit_F:
                    return ((value - 32) / 1.8) + 273.15;
            }
            return value;
        }

        /// <summary>
        /// Converts between temperature units through kelvin. For example, 100 °C to °F goes to
        /// 373.15 K, then 212 °F, allowing for floating-point rounding.
        /// </summary>
        public static double Value2Value(double val, FTUnitTemperature unit, FTUnitTemperature dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitTemperature unit, string dest_unit_str)
        {
            FTUnitTemperature dest_unit = FTConvert._f306b_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- percent units ---------

        public static string[] _f306f_()
        {
            // A single-unit family. Every conversion below returns its value unchanged, and the
            // type exists so percent fields fit the same pattern as the other quantities.
            return new String[] { "%" };
        }

        public static bool _f3070_(string unit)
        {
            var unitsList = new List<String>(_f306f_());
            return unitsList.Contains(unit);
        }

        /// <summary>
        /// Any input, including null or unknown strings, gives Unit_percent, because it is the only
        /// unit.
        /// </summary>
        public static FTUnitPercent _f3071_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "%") return FTUnitPercent.Unit_percent;
            }
            return FTUnitPercent.Unit_percent;
        }

        public static string _f3072_(FTUnitPercent unit)
        {
            switch (unit)
            {
                case FTUnitPercent.Unit_percent:
                    return "%";
            }
            return "%";
        }

        /// <summary>
        /// Identity conversion, since percent is both the base and the only unit.
        /// </summary>
        public static double Base2Value(double value, FTUnitPercent unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitPercent.Unit_percent:
                    return value;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitPercent unit) //return double value in %
        {
            switch (unit)
            {
                case FTUnitPercent.Unit_percent:
                    return value;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitPercent unit, FTUnitPercent dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitPercent unit, string dest_unit_str)
        {
            FTUnitPercent dest_unit = FTConvert._f3071_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- density units ---------

        public static string[] _f3075_()
        {
            // Density units offered for selection. kg/m3 is the base unit.
            return new String[] { "lb/ft3", "kg/m3" };
        }

        public static bool _f3076_(string unit)
        {
            var unitsList = new List<String>(_f3075_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts the superscript and plain-digit spellings, ignoring case. Null or unknown input
        /// gives kg/m3.
        /// </summary>
        public static FTUnitDensity _f3077_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "kg/m3") return FTUnitDensity.Unit_kg_m3;
                if (unit_str == "kg/m³") return FTUnitDensity.Unit_kg_m3;
                if (unit_str == "lb/ft3") return FTUnitDensity.Unit_lb_ft3;
                if (unit_str == "lb/ft³") return FTUnitDensity.Unit_lb_ft3;
            }
            return FTUnitDensity.Unit_kg_m3;
        }

        public static string _f3078_(FTUnitDensity unit)
        {
            switch (unit)
            {
                case FTUnitDensity.Unit_kg_m3:
                    return "kg/m3";
                case FTUnitDensity.Unit_lb_ft3:
                    return "lb/ft3";
            }
            return "kg/m3";
        }

        /// <summary>
        /// Converts kg/m3 into the target unit. For example, 16.018 kg/m3 gives about 1 lb/ft3.
        /// </summary>
        public static double Base2Value(double value, FTUnitDensity unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitDensity.Unit_kg_m3:
                    return value;
                case FTUnitDensity.Unit_lb_ft3:
                    return value / 16.01846337396;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitDensity unit) //return double value in kg/m3
        {
            switch (unit)
            {
                case FTUnitDensity.Unit_kg_m3:
                    return value;
                case FTUnitDensity.Unit_lb_ft3:
                    return value * 16.01846337396;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitDensity unit, FTUnitDensity dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitDensity unit, string dest_unit_str)
        {
            FTUnitDensity dest_unit = FTConvert._f3077_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- kin.viscosity units ---------

        public static string[] _f307b_()
        {
            // Kinematic-viscosity units offered for selection. m2/s is the base unit, even though
            // cSt is listed first.
            return new String[] { "cSt", "ft2/s", "mm2/s", "m2/s", "in2/s" };
        }

        public static bool _f307c_(string unit)
        {
            var unitsList = new List<String>(_f307b_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts '²' or '2' in the unit strings, ignoring case. Null or unknown input gives m2/s.
        /// </summary>
        public static FTUnitKinViscosity _f307d_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "m2/s" || unit_str == "m²/s") return FTUnitKinViscosity.Unit_m2_s;
                if (unit_str == "mm2/s" || unit_str == "mm²/s") return FTUnitKinViscosity.Unit_mm2_s;
                if (unit_str == "ft2/s" || unit_str == "ft²/s") return FTUnitKinViscosity.Unit_ft2_s;
                if (unit_str == "in2/s" || unit_str == "in²/s") return FTUnitKinViscosity.Unit_in2_s;
                // Compared in lowercase, so "cSt", "CST" and "cst" all match.
                if (unit_str == "cst") return FTUnitKinViscosity.Unit_cSt;
            }
            return FTUnitKinViscosity.Unit_m2_s;
        }

        public static string _f307e_(FTUnitKinViscosity unit)
        {
            switch (unit)
            {
                case FTUnitKinViscosity.Unit_m2_s:
                    return "m2/s";
                case FTUnitKinViscosity.Unit_mm2_s:
                    return "mm2/s";
                case FTUnitKinViscosity.Unit_ft2_s:
                    return "ft2/s";
                case FTUnitKinViscosity.Unit_in2_s:
                    return "in2/s";
                case FTUnitKinViscosity.Unit_cSt:
                    return "cSt";
            }
            return "m2/s";
        }

        /// <summary>
        /// Converts m2/s into the target unit. cSt and mm2/s share the factor 1e-6, so 1 cSt equals
        /// 1 mm2/s. For example, 0.09290304 m2/s gives 1 ft2/s, or 92903.04 cSt.
        /// </summary>
        public static double Base2Value(double value, FTUnitKinViscosity unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitKinViscosity.Unit_m2_s:
                    return value;
                case FTUnitKinViscosity.Unit_mm2_s:
                    return value / 0.000001;
                case FTUnitKinViscosity.Unit_cSt:
                    return value / 0.000001;
                case FTUnitKinViscosity.Unit_ft2_s:
                    return value / 0.09290304;
                case FTUnitKinViscosity.Unit_in2_s:
                    return value / 0.00064516;
            }
            return value;
        }

        /// <summary>
        /// Converts into m2/s. For example, 1 ft2/s gives 0.09290304 m2/s.
        /// </summary>
        public static double Value2Base(double value, FTUnitKinViscosity unit) //return double value in m2/s
        {
            switch (unit)
            {
                case FTUnitKinViscosity.Unit_m2_s:
                    return value;
                case FTUnitKinViscosity.Unit_mm2_s:
                    return value * 0.000001;
                case FTUnitKinViscosity.Unit_cSt:
                    return value * 0.000001;
                case FTUnitKinViscosity.Unit_ft2_s:
                    return value * 0.09290304;
                case FTUnitKinViscosity.Unit_in2_s:
                    return value * 0.00064516;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitKinViscosity unit, FTUnitKinViscosity dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitKinViscosity unit, string dest_unit_str)
        {
            FTUnitKinViscosity dest_unit = FTConvert._f307d_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- specific heat units ---------

        public static string[] _f3081_()
        {
            // Specific-heat units offered for selection. J/(kg.K) is the base unit, even though
            // kJ/(kg.K) is listed first.
            return new String[] { "kJ/(kg.K)", "btu/(lb.R)", "J/(kg.K)" };
        }

        public static bool _f3082_(string unit)
        {
            var unitsList = new List<String>(_f3081_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Compares after lowercasing, so the btu case is written "btu/(lb.r)". Null or unknown
        /// input gives J/(kg.K).
        /// </summary>
        public static FTUnitSpecificHeat _f3083_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "j/(kg.k)") return FTUnitSpecificHeat.Unit_J_kgK;
                if (unit_str == "kj/(kg.k)") return FTUnitSpecificHeat.Unit_kJ_kgK;
                if (unit_str == "btu/(lb.r)") return FTUnitSpecificHeat.Unit_btu_lbR;
            }
            return FTUnitSpecificHeat.Unit_J_kgK;
        }

        public static string _f3084_(FTUnitSpecificHeat unit)
        {
            switch (unit)
            {
                case FTUnitSpecificHeat.Unit_J_kgK:
                    return "J/(kg.K)";
                case FTUnitSpecificHeat.Unit_kJ_kgK:
                    return "kJ/(kg.K)";
                case FTUnitSpecificHeat.Unit_btu_lbR:
                    return "btu/(lb.R)";
            }
            return "J/(kg.K)";
        }

        /// <summary>
        /// Converts J/(kg.K) into the target unit. For example, 1000 J/(kg.K) gives 1 kJ/(kg.K), or
        /// 1000/4186.8 ≈ 0.2388 btu/(lb.R).
        /// </summary>
        public static double Base2Value(double value, FTUnitSpecificHeat unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitSpecificHeat.Unit_J_kgK:
                    return value;
                case FTUnitSpecificHeat.Unit_kJ_kgK:
                    return value * 0.001;
                case FTUnitSpecificHeat.Unit_btu_lbR:
                    return value / 4186.8;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitSpecificHeat unit) //return double value in J/(kg.K)
        {
            switch (unit)
            {
                case FTUnitSpecificHeat.Unit_J_kgK:
                    return value;
                case FTUnitSpecificHeat.Unit_kJ_kgK:
                    return value / 0.001;
                case FTUnitSpecificHeat.Unit_btu_lbR:
                    return value * 4186.8;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitSpecificHeat unit, FTUnitSpecificHeat dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitSpecificHeat unit, string dest_unit_str)
        {
            FTUnitSpecificHeat dest_unit = FTConvert._f3083_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- resonant channel sensibility units ---------

        public static string[] _f3087_()
        {
            // Units offered for the resonant-channel sensitivity quantity. MPa.min2/l2 is the base
            // unit.
            return new String[] { "MPa.min2/l2", "bar.min2/l2", "psi.min2/US gal2", "psi.min2/UK gal2" };
        }

        public static bool _f3088_(string unit)
        {
            var unitsList = new List<String>(_f3087_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts the superscript and plain-digit spellings, ignoring case. Null or unknown input
        /// gives Unit_MPa_min2_l2.
        /// </summary>
        public static FTUnitResChannelSens _f3089_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "mpa.min2/l2" || unit_str == "mpa.min²/l²") return FTUnitResChannelSens.Unit_MPa_min2_l2;
                if (unit_str == "bar.min2/l2" || unit_str == "bar.min²/l²") return FTUnitResChannelSens.Unit_bar_min2_l2;
                if (unit_str == "psi.min2/us gal2" || unit_str == "psi.min²/us gal²") return FTUnitResChannelSens.Unit_psi_min2_USgal2;
                if (unit_str == "psi.min2/uk gal2" || unit_str == "psi.min²/uk gal²") return FTUnitResChannelSens.Unit_psi_min2_UKgal2;
            }
            return FTUnitResChannelSens.Unit_MPa_min2_l2;
        }

        public static string _f308a_(FTUnitResChannelSens unit)
        {
            switch (unit)
            {
                case FTUnitResChannelSens.Unit_MPa_min2_l2:
                    return "MPa.min2/l2";
                case FTUnitResChannelSens.Unit_bar_min2_l2:
                    return "bar.min2/l2";
                case FTUnitResChannelSens.Unit_psi_min2_USgal2:
                    return "psi.min2/US gal2";
                case FTUnitResChannelSens.Unit_psi_min2_UKgal2:
                    return "psi.min2/UK gal2";
            }
            return "MPa.min2/l2";
        }

        /// <summary>
        /// Converts from MPa.min2/l2. The bar factor is 10, matching the pressure family's
        /// bar-per-MPa ratio. The two psi units use the fixed factors shown. For example, 0.1
        /// MPa.min2/l2 gives 1 bar.min2/l2.
        /// </summary>
        public static double Base2Value(double value, FTUnitResChannelSens unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitResChannelSens.Unit_MPa_min2_l2:
                    return value;
                case FTUnitResChannelSens.Unit_bar_min2_l2:
                    return value * 10;
                case FTUnitResChannelSens.Unit_psi_min2_USgal2:
                    return value * 2106.41333475507;
                case FTUnitResChannelSens.Unit_psi_min2_UKgal2:
                    return value * 3038.04619897917;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitResChannelSens unit) //return double value in MPa.min2/l2
        {
            switch (unit)
            {
                case FTUnitResChannelSens.Unit_MPa_min2_l2:
                    return value;
                case FTUnitResChannelSens.Unit_bar_min2_l2:
                    return value / 10;
                case FTUnitResChannelSens.Unit_psi_min2_USgal2:
                    return value / 2106.41333475507;
                case FTUnitResChannelSens.Unit_psi_min2_UKgal2:
                    return value / 3038.04619897917;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitResChannelSens unit, FTUnitResChannelSens dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitResChannelSens unit, string dest_unit_str)
        {
            FTUnitResChannelSens dest_unit = FTConvert._f3089_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- hyd cylinder damping units ---------

        public static string[] _f308d_()
        {
            // Damping units offered for selection. N.s/m is the base unit.
            return new String[] { "N.s/m", "lbf.s/in", "lbf.s/ft" };
        }

        public static bool _f308e_(string unit)
        {
            var unitsList = new List<String>(_f308d_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Ignores case and surrounding whitespace. Null or unknown input gives N.s/m.
        /// </summary>
        public static FTUnitDamping _f308f_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "n.s/m") return FTUnitDamping.Unit_Ns_m;
                if (unit_str == "lbf.s/in") return FTUnitDamping.Unit_lbfs_in;
                if (unit_str == "lbf.s/ft") return FTUnitDamping.Unit_lbfs_ft;
            }
            return FTUnitDamping.Unit_Ns_m;
        }

        public static string _f3090_(FTUnitDamping unit)
        {
            switch (unit)
            {
                case FTUnitDamping.Unit_Ns_m:
                    return "N.s/m";
                case FTUnitDamping.Unit_lbfs_in:
                    return "lbf.s/in";
                case FTUnitDamping.Unit_lbfs_ft:
                    return "lbf.s/ft";
            }
            return "N.s/m";
        }

        /// <summary>
        /// Converts N.s/m into the target unit by dividing by each unit's N.s/m value. Their ratio
        /// is 12, so 175.127 N.s/m gives 1 lbf.s/in, or about 12 lbf.s/ft.
        /// </summary>
        public static double Base2Value(double value, FTUnitDamping unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitDamping.Unit_Ns_m:
                    return value;
                case FTUnitDamping.Unit_lbfs_in:
                    return value / 175.1268352464764;
                case FTUnitDamping.Unit_lbfs_ft:
                    return value / 14.593902937206364;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitDamping unit) //return double value in N.s/m
        {
            switch (unit)
            {
                case FTUnitDamping.Unit_Ns_m:
                    return value;
                case FTUnitDamping.Unit_lbfs_in:
                    return value * 175.1268352464764;
                case FTUnitDamping.Unit_lbfs_ft:
                    return value * 14.593902937206364;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitDamping unit, FTUnitDamping dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitDamping unit, string dest_unit_str)
        {
            FTUnitDamping dest_unit = FTConvert._f308f_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- non-res channel sensibility units ---------

        public static string[] _f3093_()
        {
            // Units offered for the non-resonant channel sensitivity quantity. l/(min.bar) is the
            // base unit.
            return new String[] { "l/(min.bar)", "US gal/(min.psi)", "UK gal/(min.psi)" };
        }

        public static bool _f3094_(string unit)
        {
            var unitsList = new List<String>(_f3093_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Lowercases before comparing, which is why the gallon cases are written in lowercase.
        /// Null or unknown input gives l/(min.bar).
        /// </summary>
        public static FTUnitNonResChannelSens _f3095_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "l/(min.bar)") return FTUnitNonResChannelSens.Unit_l_minbar;
                if (unit_str == "us gal/(min.psi)") return FTUnitNonResChannelSens.Unit_USgal_minpsi;
                if (unit_str == "uk gal/(min.psi)") return FTUnitNonResChannelSens.Unit_UKgal_minpsi;
            }
            return FTUnitNonResChannelSens.Unit_l_minbar;
        }

        public static string _f3096_(FTUnitNonResChannelSens unit)
        {
            switch (unit)
            {
                case FTUnitNonResChannelSens.Unit_l_minbar:
                    return "l/(min.bar)";
                case FTUnitNonResChannelSens.Unit_USgal_minpsi:
                    return "US gal/(min.psi)";
                case FTUnitNonResChannelSens.Unit_UKgal_minpsi:
                    return "UK gal/(min.psi)";
            }
            return "l/(min.bar)";
        }

        /// <summary>
        /// Converts from l/(min.bar) by dividing by each unit's l/(min.bar) value. For example,
        /// 54.9028 l/(min.bar) gives 1 US gal/(min.psi).
        /// </summary>
        public static double Base2Value(double value, FTUnitNonResChannelSens unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitNonResChannelSens.Unit_l_minbar:
                    return value;
                case FTUnitNonResChannelSens.Unit_USgal_minpsi:
                    return value / 54.90275848735496;
                case FTUnitNonResChannelSens.Unit_UKgal_minpsi:
                    return value / 65.93546371539998;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitNonResChannelSens unit) //return double value in l/(min.bar)
        {
            switch (unit)
            {
                case FTUnitNonResChannelSens.Unit_l_minbar:
                    return value;
                case FTUnitNonResChannelSens.Unit_USgal_minpsi:
                    return value * 54.90275848735496;
                case FTUnitNonResChannelSens.Unit_UKgal_minpsi:
                    return value * 65.93546371539998;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitNonResChannelSens unit, FTUnitNonResChannelSens dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitNonResChannelSens unit, string dest_unit_str)
        {
            FTUnitNonResChannelSens dest_unit = FTConvert._f3095_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- load spring sensibility units ---------

        public static string[] _f3099_()
        {
            // Units offered for the load-spring sensitivity quantity. N.m.s/rad is the base unit.
            return new String[] { "N.m.s/rad", "dN.m.s/rad", "in.lb.s/rad", "ft.lb.s/rad" };
        }

        public static bool _f309a_(string unit)
        {
            var unitsList = new List<String>(_f3099_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// The dotted spellings are the only ones accepted, unlike the torque parser, which also
        /// takes undotted forms. Null or unknown input gives N.m.s/rad.
        /// </summary>
        public static FTUnitLoadSpringSens _f309b_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "n.m.s/rad") return FTUnitLoadSpringSens.Unit_Nms_rad;
                if (unit_str == "dn.m.s/rad") return FTUnitLoadSpringSens.Unit_dNms_rad;
                if (unit_str == "in.lb.s/rad") return FTUnitLoadSpringSens.Unit_inlbs_rad;
                if (unit_str == "ft.lb.s/rad") return FTUnitLoadSpringSens.Unit_ftlbs_rad;
            }
            return FTUnitLoadSpringSens.Unit_Nms_rad;
        }

        public static string _f309c_(FTUnitLoadSpringSens unit)
        {
            switch (unit)
            {
                case FTUnitLoadSpringSens.Unit_Nms_rad:
                    return "N.m.s/rad";
                case FTUnitLoadSpringSens.Unit_dNms_rad:
                    return "dN.m.s/rad";
                case FTUnitLoadSpringSens.Unit_inlbs_rad:
                    return "in.lb.s/rad";
                case FTUnitLoadSpringSens.Unit_ftlbs_rad:
                    return "ft.lb.s/rad";
            }
            return "N.m.s/rad";
        }

        /// <summary>
        /// Uses the same factors as torque, because each unit here is a torque unit times s/rad.
        /// For example, 1.1298 N.m.s/rad gives about 10 in.lb.s/rad.
        /// </summary>
        public static double Base2Value(double value, FTUnitLoadSpringSens unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitLoadSpringSens.Unit_Nms_rad:
                    return value;
                case FTUnitLoadSpringSens.Unit_dNms_rad:
                    return value * 10;
                case FTUnitLoadSpringSens.Unit_inlbs_rad:
                    return value / 0.1129848290276167;
                case FTUnitLoadSpringSens.Unit_ftlbs_rad:
                    return value / 1.3558179483314003;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitLoadSpringSens unit) //return double value in N.m.s/rad
        {
            switch (unit)
            {
                case FTUnitLoadSpringSens.Unit_Nms_rad:
                    return value;
                case FTUnitLoadSpringSens.Unit_dNms_rad:
                    return value / 10;
                case FTUnitLoadSpringSens.Unit_inlbs_rad:
                    return value * 0.1129848290276167;
                case FTUnitLoadSpringSens.Unit_ftlbs_rad:
                    return value * 1.3558179483314003;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitLoadSpringSens unit, FTUnitLoadSpringSens dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitLoadSpringSens unit, string dest_unit_str)
        {
            FTUnitLoadSpringSens dest_unit = FTConvert._f309b_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- specific moment units ---------

        public static string[] _f309f_()
        {
            // Moment-of-inertia units offered for selection. kg.m2 is the base unit.
            return new String[] { "kg.m2", "lb.ft2" };
        }

        /// <summary>
        /// Maps '²' to '2' before matching, so "kg.m²" passes here. _f30a1_ has no superscript
        /// case, so it parses "kg.m²" by falling back to kg.m2.
        /// </summary>
        public static bool _f30a0_(string unit)
        {
            var unitsList = new List<String>(_f309f_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Accepts only the plain-digit spellings, ignoring case. Null or unknown input gives
        /// kg.m2.
        /// </summary>
        public static FTUnitMomentOfInertia _f30a1_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "kg.m2") return FTUnitMomentOfInertia.Unit_kgm2;
                if (unit_str == "lb.ft2") return FTUnitMomentOfInertia.Unit_lbft2;
            }
            return FTUnitMomentOfInertia.Unit_kgm2;
        }

        public static string _f30a2_(FTUnitMomentOfInertia unit)
        {
            switch (unit)
            {
                case FTUnitMomentOfInertia.Unit_kgm2:
                    return "kg.m2";
                case FTUnitMomentOfInertia.Unit_lbft2:
                    return "lb.ft2";
            }
            return "kg.m2";
        }

        /// <summary>
        /// Converts kg.m2 into the target unit. For example, 0.04214 kg.m2 gives about 1 lb.ft2.
        /// </summary>
        public static double Base2Value(double value, FTUnitMomentOfInertia unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitMomentOfInertia.Unit_kgm2:
                    return value;
                case FTUnitMomentOfInertia.Unit_lbft2:
                    return value / 0.0421401100938048;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitMomentOfInertia unit) //return double value in kg.m2
        {
            switch (unit)
            {
                case FTUnitMomentOfInertia.Unit_kgm2:
                    return value;
                case FTUnitMomentOfInertia.Unit_lbft2:
                    return value * 0.0421401100938048;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitMomentOfInertia unit, FTUnitMomentOfInertia dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitMomentOfInertia unit, string dest_unit_str)
        {
            FTUnitMomentOfInertia dest_unit = FTConvert._f30a1_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- specific resonant pressure units ---------

        public static string[] _f30a5_()
        {
            // A single-unit family. All of its conversions are identity, and any parsed string
            // resolves to Unit_ms2.
            return new String[] { "ms2" };
        }

        public static bool _f30a6_(string unit)
        {
            var unitsList = new List<String>(_f30a5_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Any input, including null, gives Unit_ms2.
        /// </summary>
        public static FTUnitResPressure _f30a7_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "ms2") return FTUnitResPressure.Unit_ms2;
            }
            return FTUnitResPressure.Unit_ms2;
        }

        public static string _f30a8_(FTUnitResPressure unit)
        {
            switch (unit)
            {
                case FTUnitResPressure.Unit_ms2:
                    return "ms2";
            }
            return "ms2";
        }

        /// <summary>
        /// Identity conversion, since ms2 is both the base and the only unit.
        /// </summary>
        public static double Base2Value(double value, FTUnitResPressure unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitResPressure.Unit_ms2:
                    return value;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitResPressure unit) //return double value in ms2
        {
            switch (unit)
            {
                case FTUnitResPressure.Unit_ms2:
                    return value;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitResPressure unit, FTUnitResPressure dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitResPressure unit, string dest_unit_str)
        {
            FTUnitResPressure dest_unit = FTConvert._f30a7_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        // --------- specific electric resistance units ---------

        public static string[] _f30ab_()
        {
            // Specific-resistance units offered for selection. Ohm.mm2/m is the base unit.
            return new String[] { "Ohm.mm2/m", "uOhm.m" };
        }

        public static bool _f30ac_(string unit)
        {
            var unitsList = new List<String>(_f30ab_());
            return unitsList.Contains(unit.Replace('²', '2'));
        }

        /// <summary>
        /// Compares after lowercasing, so "uOhm.m" is matched as "uohm.m". Null or unknown input
        /// gives Ohm.mm2/m.
        /// </summary>
        public static FTUnitSpecResistance _f30ad_(string unit_str)
        {
            if (unit_str != null)
            {
                unit_str = unit_str.Trim().ToLowerInvariant();
                if (unit_str == "ohm.mm2/m") return FTUnitSpecResistance.Unit_Ohmmm2_m;
                if (unit_str == "uohm.m") return FTUnitSpecResistance.Unit_uOhmm;
            }
            return FTUnitSpecResistance.Unit_Ohmmm2_m;
        }

        public static string _f30ae_(FTUnitSpecResistance unit)
        {
            switch (unit)
            {
                case FTUnitSpecResistance.Unit_Ohmmm2_m:
                    return "Ohm.mm2/m";
                case FTUnitSpecResistance.Unit_uOhmm:
                    return "uOhm.m";
            }
            return "Ohm.mm2/m";
        }

        /// <summary>
        /// Both units return the value unchanged, because 1 Ω·mm²/m equals 1e-6 Ω·m, which is 1
        /// µΩ·m.
        /// </summary>
        public static double Base2Value(double value, FTUnitSpecResistance unit) //return double value in unit_rec
        {
            switch (unit)
            {
                case FTUnitSpecResistance.Unit_Ohmmm2_m:
                    return value;
                case FTUnitSpecResistance.Unit_uOhmm:
                    return value;
            }
            return value;
        }

        public static double Value2Base(double value, FTUnitSpecResistance unit) //return double value in Ohm.mm2/m
        {
            switch (unit)
            {
                case FTUnitSpecResistance.Unit_Ohmmm2_m:
                    return value;
                case FTUnitSpecResistance.Unit_uOhmm:
                    return value;
            }
            return value;
        }

        public static double Value2Value(double val, FTUnitSpecResistance unit, FTUnitSpecResistance dest_unit)
        {
            if (unit == dest_unit) return val;
            double v = FTConvert.Value2Base(val, unit);
            return FTConvert.Base2Value(v, dest_unit);
        }

        public static double Value2Value(double val, FTUnitSpecResistance unit, string dest_unit_str)
        {
            FTUnitSpecResistance dest_unit = FTConvert._f30ad_(dest_unit_str);
            return FTConvert.Value2Value(val, unit, dest_unit);
        }

        /// <summary>
        /// Converts the text to bytes in Encoding.Default and decodes them with the same encoding.
        /// Characters that the default encoding cannot represent come back as its replacement
        /// character. The text otherwise comes back unchanged.
        /// </summary>
        public static string ConvertToDefault(string str)
        {
            System.Text.Encoding custom = System.Text.Encoding.Default;
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicode_bytes = unicode.GetBytes(str);
            // The Unicode bytes are UTF-16 little-endian. Encoding.Convert re-encodes them into
            // the target encoding in one step, using that encoding's default fallback for
            // unmappable characters.
            byte[] chinese_bytes = System.Text.Encoding.Convert(unicode, custom, unicode_bytes);
            return System.Text.Encoding.Default.GetString(chinese_bytes);
        }

        /// <summary>
        /// The text is encoded as code page 1251 bytes and then read back with the system default
        /// page. On a system whose ANSI page is not 1251, this yields different characters for the
        /// same bytes.
        /// </summary>
        /// <summary> Text read from the product database: its Windows-1252 characters are taken as UTF-8 bytes. </summary>
        public static string SwedishToUTF8(string str)
        {
            // For example, the two characters "Ã©" become bytes C3 A9 in Windows-1252, which
            // decode as UTF-8 to "é". Byte sequences that are not valid UTF-8 come out as U+FFFD.
            byte[] bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(str);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary> The inverse of SwedishToUTF8: UTF-8 bytes of the text read as Windows-1252 characters. </summary>
        public static string UTF8ToSwedish(string str)
        {
            // For example, "é" becomes UTF-8 bytes C3 A9, which read back as Windows-1252 give
            // "Ã©". Feeding that to SwedishToUTF8 returns "é".
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
            return System.Text.Encoding.GetEncoding(1252).GetString(bytes);
        }

        /// <summary>
        /// Encodes the text into code page 1251 and decodes the bytes with Encoding.Default. Code
        /// pages beyond the built-in ones are only available where the runtime provides them, and
        /// GetEncoding throws otherwise.
        /// </summary>
        public static string ConvertToCyrillic(string str)
        {
            System.Text.Encoding custom = System.Text.Encoding.GetEncoding(1251);
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicode_bytes = unicode.GetBytes(str);
            byte[] chinese_bytes = System.Text.Encoding.Convert(unicode, custom, unicode_bytes);
            return System.Text.Encoding.Default.GetString(chinese_bytes);
        }

        /// <summary>
        /// Same steps as ConvertToDefault: encode into Encoding.Default, then decode with
        /// Encoding.Default.
        /// </summary>
        public static string ConvertToDefaultChinese(string str)
        {
            System.Text.Encoding custom = System.Text.Encoding.Default;
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicode_bytes = unicode.GetBytes(str);
            byte[] chinese_bytes = System.Text.Encoding.Convert(unicode, custom, unicode_bytes);
            return System.Text.Encoding.Default.GetString(chinese_bytes);
        }

        /// <summary>
        /// Encodes into code page 10081 and decodes with Encoding.Default. Whether the characters
        /// survive depends on the default encoding matching that byte layout.
        /// </summary>
        public static string ConvertToMacTurkish(string str)
        {
            System.Text.Encoding custom = System.Text.Encoding.GetEncoding(10081); // Macintosh Turkish
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicode_bytes = unicode.GetBytes(str);
            byte[] chinese_bytes = System.Text.Encoding.Convert(unicode, custom, unicode_bytes);
            return System.Text.Encoding.Default.GetString(chinese_bytes);
        }

        /// <summary>
        /// Encodes into code page 936 and decodes with Encoding.Default. As with ConvertToCyrillic,
        /// GetEncoding throws if the runtime lacks that code page.
        /// </summary>
        public static string ConvertToChinese(string str)
        {
            System.Text.Encoding custom = System.Text.Encoding.GetEncoding(936);
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            byte[] unicode_bytes = unicode.GetBytes(str);
            byte[] chinese_bytes = System.Text.Encoding.Convert(unicode, custom, unicode_bytes);
            return System.Text.Encoding.Default.GetString(chinese_bytes);
        }

        /// <summary>
        /// Lookup table used by ExtendedAsciiChar. Entry i is the character returned for byte value
        /// 128 + i.
        /// </summary>
        private static string table = "ÇüéâäàåçêëèïîìÄÅÉæÆôöòûùÿÖÜø£Ø×ƒáíóúñÑªº¿®¬½¼¡«»¦¦¦¦¦ÁÂÀ©¦¦++¢¥++--+-+ãÃ++--¦-+¤ðÐÊËÈiÍÎÏ++¦_¦Ì¯ÓßÔÒõÕµþÞÚÛÙýÝ¯´\u00AD±=¾¶§÷¸°¨·¹³²¦";
        
        /// <summary>
        /// Returns the table character for a byte in the upper half, or "?" if the shifted index
        /// falls outside the table.
        /// </summary>
        public static string ExtendedAsciiChar(byte c)
        {
            // Byte arithmetic wraps in the default unchecked context. So 128..255 become indexes
            // 0..127, and bytes below 128 become 128..255.
            c -= 128;
            // The lower-bound test holds for any byte, so only the length test decides between a
            // table entry and "?".
            if (c >= 0 && c < table.Length)
            {
                return table[c].ToString();
            }
            return "?";
        }

        /// <summary>
        /// Reverses a %-digit escaping scheme by replacing %1 to %9 with the characters shown.
        /// Replacements run in order over the whole string, and a later one can act on text that an
        /// earlier one produced.
        /// </summary>
        public static string DecodeEscapedChars(string str)
        {
            // Runs first. This means "%12" first becomes "%2" and then, at the next step, an
            // apostrophe, rather than staying "%" followed by "2".
            string s = str.Replace("%1", "%");
            s = s.Replace("%2", "'");
            s = s.Replace("%3", "\"");
            s = s.Replace("%4", "<");
            s = s.Replace("%5", ">");
            s = s.Replace("%6", "&");
            s = s.Replace("%7", ";");
            s = s.Replace("%8", "=");
            s = s.Replace("%9", ",");
            return s;
        }
        
        /// <summary>
        /// Replaces five uppercase-hex XML character references with their characters. Other
        /// references, and lowercase hex such as "&amp;#x3c;", are left unchanged.
        /// </summary>
        public static string DecodeXmlHexEntities(string str)
        {
            // The ampersand is decoded first. So "&#x26;#x3C;" becomes "&#x3C;" and then "<" at
            // the later step.
            string s = str.Replace("&#x26;", "&");
            s = s.Replace("&#x22;", "\"");
            s = s.Replace("&#x27;", "'");
            s = s.Replace("&#x3C;", "<");
            s = s.Replace("&#x3E;", ">");
            return s;
        }
        
        // builds a sort key in which every sequence of digits is padded to a fixed length
        public static string _f30bb_(string s)
        {
            // Any exception, including the overflow from Int32.Parse on a digit run longer than
            // Int32 allows, returns the input unchanged instead of a key.
            try
            {
                // Null and empty inputs both give an empty key.
                if (String.IsNullOrEmpty(s))
                    return String.Empty;

                // Capacity is only a size hint for the builder, and the key can exceed it without
                // harm.
                StringBuilder sb = new StringBuilder(s.Length * 8);
                // \d* also produces an empty match at each non-digit position and at the end. For
                // "a12b" the matches are "", "12", "", "".
                System.Text.RegularExpressions.MatchCollection numbers = System.Text.RegularExpressions.Regex.Matches(s, @"\d*");
                // \D* also produces an empty match at each digit position and at the end. For
                // "a12b" the matches are "a", "", "", "b", "".
                System.Text.RegularExpressions.MatchCollection notNumbers = System.Text.RegularExpressions.Regex.Matches(s, @"\D*");

                // posN indexes the digit matches and posNN the non-digit matches. Each empty match
                // in one list stands for one character of a run in the other list, so consuming a
                // run of length L advances the other index by L.
                int posN = 0;
                int posNN = 0;
                for (int i = 0; i < s.Length; i++)
                {
                    // A non-empty digit run at posN is taken first. An empty one means the current
                    // text is non-digit, so the non-digit list is consulted.
                    if ((posN < numbers.Count) && !String.IsNullOrEmpty(numbers[posN].Value))
                    {

                        // Pads the number to eight digits, so numeric order matches text order.
                        // "file2" becomes "file00000002" and sorts before "file00000010". Runs
                        // longer than eight digits are written in full.
                        sb.Append((String.Format("{0:D8}", Int32.Parse(numbers[posN].Value))));
                        // Skips the empty non-digit matches that sit at this run's digit
                        // positions. For "a12b", posNN goes from 1 to 3, which lands on "b".
                        posNN += numbers[posN].Value.Length;
                        posN++;
                    }
                    else
                    {
                        if ((posNN < notNumbers.Count) && !String.IsNullOrEmpty(notNumbers[posNN].Value))
                        {
                            sb.Append(notNumbers[posNN].Value);
                            // Skips the empty digit matches at this run's positions. For "a12b",
                            // after "a", posN goes from 0 to 1, which lands on "12".
                            posN += notNumbers[posNN].Value.Length;
                            posNN++;
                        }
                        else
                        {

                            // Both current matches are empty, which happens at the trailing
                            // end-of-string matches. So the key is complete; for "a12b" it is
                            // "a00000012b".
                            break;
                        }

                    }
                }
                return sb.ToString();
            }
            catch
            {
                // Returning the raw string keeps a sortable value for inputs that cannot be keyed.
                // Its ordering can differ from that of padded keys.
                return s;
            }
        }
    }
}
