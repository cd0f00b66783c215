/*
 * Loads firmware inputs from the app's assets. Hex-format interlock files are read line by line,
 * parsed into a HexFile, and the first memory block is returned. Packages are stored as
 * gzip-compressed XML and deserialized into a Package. A read failure in the hex loader is logged
 * and rethrown. A failure in the package loader is logged and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Android.Content;
using FenvoVex.BinaryData.HexFiles;
using FenvoVex.Data;
using FenvoVex.Logging;
using FenvoVex.Packages;

namespace WirelessOneDroid.FirmwareUpdates
{
  public static class FirmwareUpdateAssetManager
  {

    /// <summary>
    /// Only the first memory from GetMemory is returned, and First throws if the file yields none.
    /// </summary>
    public static Memory ReadAssetInterlockFile(string assetFileName, Context context)
    {
      List<string> hexFileLines = new List<string>();

      try
      {
        using (Stream stream = context.Assets.Open(assetFileName))
        using (StreamReader reader = new StreamReader(stream))
        {
          while (!reader.EndOfStream)
          {
            string line = reader.ReadLine();
            hexFileLines.Add(line);
          }
        }
      }
      catch (Exception ex)
      {
        Output.WriteException(ex);
        throw;
      }

      HexFile hexFile = HexFile.CreateFromLines(hexFileLines.ToArray());

      return hexFile.GetMemory().First();
    }

    public static Package GetAssetPackage(string assetFileName, Context context)
    {
      try
      {
        // The GZipStream leaves the asset stream open, but the outer using still disposes that
        // stream. The reader settings forbid a DTD and give no resolver, so the XML cannot declare
        // entities or load outside resources.
        using (Stream fileStream = context.Assets.Open(assetFileName))
        using (GZipStream surrogateStream = new GZipStream(fileStream, CompressionMode.Decompress, true))
        using (XmlReader xmlReader = XmlReader.Create(surrogateStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
          return (Package)new XmlSerializer(typeof(Package)).Deserialize(xmlReader);
        }
      }
      catch (Exception ex)
      {
        Output.WriteException(ex);
      }

      // Reached only after an exception, so callers must handle a null package.
      return null;
    }
  }
}
