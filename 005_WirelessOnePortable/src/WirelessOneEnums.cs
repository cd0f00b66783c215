/*
 * Enumerations for selecting one of three presets and a pressure unit.
 */
namespace WirelessOnePortable
{
    //-------------------------------------------------------------------
    // Enumeration: WirelessOneEnums.cs
    //
    public class WirelessOneEnums
    {
        public enum Preset
        {
            One,
            Two,
            Three
        }

        public enum PressureUnits
        {
            Psi,
            Bar,
            /// <summary>
            /// Alias: PSI and Psi share one underlying value, so they compare equal.
            /// </summary>
            PSI = Psi
        }
    }
}
