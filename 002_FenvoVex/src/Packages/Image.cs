/*
 * Holds one image as an erase granularity plus its segments. The memory-based constructor passes
 * the granularity as both Split arguments and turns each piece into a Segment that carries its
 * checksum and the optionally transformed data. The parameterless constructor leaves an empty list
 * for XML deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;
using FenvoVex.Compression;

namespace FenvoVex.Packages
{
    [XmlInclude(typeof(Parameter))]
    [XmlInclude(typeof(Image))]
    [XmlInclude(typeof(Package))]
    [XmlInclude(typeof(Controller))]
    public class Image
    {
        public Image()
        {
            this.Segments = new List<Segment>();
        }

        public Image(Data.Memory memory, Int32 eraseGranularity, IChecksum checksum, IDataTransform transform)
        {
            this.EraseGranularity = eraseGranularity;
            // Split memory into segments.
            this.Segments = (from segment in memory.Split((uint) eraseGranularity, (uint) eraseGranularity)
                             select new Segment(segment, checksum, transform)).ToList();
        }

        public Int32 EraseGranularity { get; set; }

        public List<Segment> Segments { get; set; }
    }
}
