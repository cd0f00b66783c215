/*
 * Reads the MCP and BCP firmware version descriptions from two XML assets when constructed,
 * deserializing each into a PackageFirmwareVersion. If either file fails to open or parse, the
 * error is logged and both properties end up null, so callers must check them.
 */
using System;

using iAirPortable;

using FenvoVex.Data;

using Android.Content.Res;

namespace WirelessOneDroid.FirmwareUpdates
{
    public class FirmwareUpdateWatcher
    {
        public PackageFirmwareVersion McpPackageFirmwareVersion { get; private set; }
        public PackageFirmwareVersion BcpPackageFirmwareVersion { get; private set; }

        public FirmwareUpdateWatcher(AssetManager assetManager)
        {
            CreateVersionInformation(assetManager);
        }

        private void CreateVersionInformation(AssetManager assetManager)
        {
            try
            {
                using (var xmlStream = assetManager.Open("McpVersion.xml"))
                {
                    var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(PackageFirmwareVersion));
                    McpPackageFirmwareVersion = (PackageFirmwareVersion)xmlSerializer.Deserialize(xmlStream);
                }

                using (var xmlStream = assetManager.Open("BcpVersion.xml"))
                {
                    var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(PackageFirmwareVersion));
                    BcpPackageFirmwareVersion = (PackageFirmwareVersion)xmlSerializer.Deserialize(xmlStream);
                }
            }
            catch (Exception e)
            {
                UnexpectedException.LogUnexpectedException(this, e);
                // Both are reset even when only the second file failed, so a successfully read MCP
                // version is discarded too.
                McpPackageFirmwareVersion = null;
                BcpPackageFirmwareVersion = null;
            }
        }
    }
}
