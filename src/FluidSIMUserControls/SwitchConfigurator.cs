using System.Collections.Generic;

namespace FluidSIMUserControls
{
    /// <summary>
    /// Actuation of a switch; the values run 0 to 5 in this order.
    /// </summary>
    public enum ActuationType
    {
        None,
        Manual,
        Push,
        Pull,
        Twist,
        Pedal
    }

    /// <summary>
    /// The settings of a switch that the configurator control reads and writes.
    /// </summary>
    public interface ISwitchConfiguratorCore
    {
        int InputCount { get; set; }
        int SwitchPosCount { get; set; }
        bool SwitchPosition { get; set; }
        bool SwitchPosNumberingStartsWithZero { get; set; }
        int SwitchPos { get; set; }
        ActuationType ActuationType { get; set; }
        bool ShowNotch { get; set; }
        bool[,] EnabledOutputs { get; }
        void SetEnabledOutputs(bool[,] enabledOutputs);
    }

    /// <summary>
    /// A control that edits the settings of a switch.
    /// </summary>
    public interface ISwitchConfiguratorInterface
    {
        bool SwitchPosition { get; set; }
        int InputCount { get; set; }
        int SwitchPosCount { get; set; }
        ActuationType SwitchActuation { get; set; }
        int SwitchPos { get; set; }
        bool ShowNotch { get; set; }
        bool SwitchPosNumberingStartsWithZero { get; set; }
        bool[,] EnabledOutputs { get; set; }
        Dictionary<string, string> TranslationDictionary { get; set; }
        bool GetCoreValues(ISwitchConfiguratorCore core);
        bool SetCoreValues(ISwitchConfiguratorCore core);
    }

    /// <summary>
    /// Parameters read and written as text under an identifier.
    /// </summary>
    public interface IParameterProperty
    {
        bool SetValue(string ident, string value);
        string GetValue(string ident);
    }
}
