using System;
using FenvoVex.Packages;

namespace iAirPortable
{
    /// <summary>
    /// The firmware version packaged with the app and how urgently it should be installed; read
    /// from XML, for example
    /// &lt;PackageFirmwareVersion&gt;&lt;Version&gt;1.4.0&lt;/Version&gt;&lt;Priority&gt;Important&lt;/Priority&gt;&lt;/PackageFirmwareVersion&gt;.
    /// </summary>
    public class PackageFirmwareVersion
    {
        public string Version { get; set; }

        public UpdatePriority Priority { get; set; }

        /// <summary>
        /// None when the device already runs this version or a later one, Error when either
        /// version cannot be read, otherwise the packaged priority.
        /// </summary>
        public UpdatePriority GetUpdatePriority(string deviceVersion)
        {
            if (!System.Version.TryParse(deviceVersion, out var device) || !System.Version.TryParse(Version, out var packaged))
            {
                return UpdatePriority.Error;
            }

            return device >= packaged ? UpdatePriority.None : Priority;
        }
    }
}
