/*
 * Declares the unit choices for each physical quantity that FTConvert handles, one enum per
 * quantity plus _f25db_ for whole unit systems. The enums are independent of one another and carry
 * no conversion factors themselves. A member's position is the integer written for it, and the
 * first member of each enum is its zero value, so default(T) and any unset field of that type mean
 * that first unit.
 */
using System;

namespace GalriVia
{
    // Unit enumerations used by FTConvert. The member order follows each unit list in FTConvert,
    // so the stored numbers stay as the files were written.
    // Unit system a parameter set is switched to (ComponentLibrary ApplyUnitSystem): _eab_ and _eac_
    // are the two metric variants, _ead_ and _eae_ the two imperial ones.
    public enum _f25db_ { _eab_, _eac_, _ead_, _eae_ }
    /// <summary>
    /// default(FTUnitTime) is Unit_s, so a time unit that was never assigned reads as seconds.
    /// </summary>
    public enum FTUnitTime
    {
        Unit_s,
        Unit_ms,
        Unit_min,
        Unit_h
    }
    public enum FTUnitArea
    {
        Unit_mm2,
        Unit_cm2,
        Unit_in2
    }
    public enum FTUnitVolume
    {
        Unit_l,
        Unit_cm3,
        Unit_dm3,
        Unit_USgal,
        Unit_UKgal
    }
    public enum FTUnitAngle
    {
        Unit_deg,
        Unit_rad
    }
    public enum FTUnitVelocity
    {
        Unit_m_s,
        Unit_km_h,
        Unit_in_s,
        Unit_ft_s,
        Unit_mph
    }
    public enum FTUnitAcceleration
    {
        Unit_m_s2,
        Unit_in_s2,
        Unit_ft_s2
    }
    public enum FTUnitForce
    {
        Unit_N,
        Unit_lbf,
        Unit_kN
    }
    /// <summary>
    /// Unit_kg is 0 and Unit_lbs is 2, so a stored 2 means pounds whatever the unit system around
    /// it.
    /// </summary>
    public enum FTUnitMass
    {
        Unit_kg,
        Unit_g,
        Unit_lbs
    }
    public enum FTUnitPressure
    {
        Unit_bar,
        Unit_hPa,
        Unit_kPa,
        Unit_MPa,
        Unit_psi
    }
    public enum FTUnitFlow
    {
        Unit_l_min,
        Unit_USgal_min,
        Unit_UKgal_min,
        Unit_g_s
    }
    public enum FTUnitAngularVelocity
    {
        Unit_1_min,
        Unit_1_s,
        Unit_rad_s
    }
    public enum FTUnitCurrent
    {
        Unit_A,
        Unit_mA,
        Unit_uA
    }
    public enum FTUnitVoltage
    {
        Unit_V,
        Unit_mV,
        Unit_uV
    }
    public enum FTUnitResistance
    {
        Unit_Ohm,
        Unit_kOhm,
        Unit_MOhm
    }
    public enum FTUnitCapacitance
    {
        Unit_F,
        Unit_mF,
        Unit_uF,
        Unit_nF
    }
    public enum FTUnitInductance
    {
        Unit_H,
        Unit_mH,
        Unit_uH
    }
    public enum FTUnitFrequency
    {
        Unit_Hz,
        Unit_kHz
    }
    public enum FTUnitPower
    {
        Unit_W,
        Unit_kW,
        Unit_mW
    }
    public enum FTUnitApparentPower
    {
        Unit_VA,
        Unit_kVA
    }
    public enum FTUnitReactivePower
    {
        Unit_var,
        Unit_kvar
    }
    public enum FTUnitTorque
    {
        Unit_Nm,
        Unit_dNm,
        Unit_inlb,
        Unit_ftlb
    }
    /// <summary>
    /// Kelvin is 0, Fahrenheit 1 and Celsius 2 here, so an unset temperature unit means Kelvin and
    /// code must not assume Celsius sits at index 0.
    /// </summary>
    public enum FTUnitTemperature
    {
        Unit_K,
        Unit_F,
        Unit_C
    }
    /// <summary>
    /// A single member, so the only value stored for this quantity is 0.
    /// </summary>
    public enum FTUnitPercent
    {
        Unit_percent
    }
    public enum FTUnitDensity
    {
        Unit_kg_m3,
        Unit_lb_ft3
    }
    public enum FTUnitKinViscosity
    {
        Unit_m2_s,
        Unit_mm2_s,
        Unit_ft2_s,
        Unit_in2_s,
        Unit_cSt
    }
    public enum FTUnitSpecificHeat
    {
        Unit_J_kgK,
        Unit_kJ_kgK,
        Unit_btu_lbR
    }
    /// <summary>
    /// Four compound units in the order written; a stored 3 selects Unit_psi_min2_UKgal2.
    /// </summary>
    public enum FTUnitResChannelSens
    {
        Unit_MPa_min2_l2,
        Unit_bar_min2_l2,
        Unit_psi_min2_USgal2,
        Unit_psi_min2_UKgal2
    }
    public enum FTUnitDamping
    {
        Unit_Ns_m,
        Unit_lbfs_in,
        Unit_lbfs_ft
    }
    public enum FTUnitNonResChannelSens
    {
        Unit_l_minbar,
        Unit_USgal_minpsi,
        Unit_UKgal_minpsi
    }
    public enum FTUnitLoadSpringSens
    {
        Unit_Nms_rad,
        Unit_dNms_rad,
        Unit_inlbs_rad,
        Unit_ftlbs_rad
    }
    public enum FTUnitMomentOfInertia
    {
        Unit_kgm2,
        Unit_lbft2
    }
    /// <summary>
    /// One member, so default and stored values are both Unit_ms2.
    /// </summary>
    public enum FTUnitResPressure
    {
        Unit_ms2
    }
    public enum FTUnitSpecResistance
    {
        Unit_Ohmmm2_m,
        Unit_uOhmm
    }
}
