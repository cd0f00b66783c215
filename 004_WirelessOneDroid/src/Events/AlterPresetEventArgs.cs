/*
 * Event data that carries a preset's new name and value, stored in public fields that the
 * constructor sets.
 */
using System;

namespace WirelessOneDroid.Events
{
    public class AlterPresetEventArgs : EventArgs
    {
        public string NewPresetName;
        public string NewPresetValue;

        public AlterPresetEventArgs(string presetName, string presetValue)
        {
            NewPresetName = presetName;
            NewPresetValue = presetValue;
        }
    }
}
