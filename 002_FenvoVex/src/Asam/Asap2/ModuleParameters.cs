/*
 * Gathers module-level settings into one object that XmlSerializer can read and write. Single
 * optional children such as CPU_TYPE, ECU or VERSION are reference-typed properties that stay null
 * until set. Repeatable children live in get-only collections that are created with the object and
 * never replaced, so callers and the serializer both add to the same instance. Each collection
 * property uses XmlElement with no wrapper, so its items appear as repeated sibling elements
 * directly under the module parameters element. Comment is the only value written as an XML
 * attribute.
 */
using System.Collections.ObjectModel;

namespace FenvoVex.Asam.Asap2
{
    public class ModuleParameters
    {
        /// <summary>
        /// Created once per instance and readonly. Each CALIBRATION_METHOD element read from XML
        /// becomes one entry here, in document order.
        /// </summary>
        private readonly Collection<Asap2.CalibrationMethod> calibrationMethods = new Collection<Asap2.CalibrationMethod>();
        private readonly Collection<Asap2.EpromAddress> epromAddresses = new Collection<Asap2.EpromAddress>();
        private readonly Collection<Asap2.MemoryLayout> memoryLayouts = new Collection<Asap2.MemoryLayout>();
        private readonly Collection<Asap2.MemorySegment> memorySegments = new Collection<Asap2.MemorySegment>();
        private readonly Collection<Asap2.SystemConstant> systemConstants = new Collection<Asap2.SystemConstant>();
        /// <summary>
        /// May hold null. The Comment getter turns that into an empty string, so readers never see
        /// null even though null can be stored.
        /// </summary>
        private string comment;

        [System.Xml.Serialization.XmlElementAttribute("CALIBRATION_METHOD")]
        public Collection<Asap2.CalibrationMethod> CalibrationMethods
        {
            get
            {
                return this.calibrationMethods;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment
        {
            get
            {
                return this.comment ?? string.Empty;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Like the other single children below, this stays null until assigned. A null child is
        /// not written, so an absent CPU_TYPE element and an unset property look the same.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CPU_TYPE")]
        public Asap2.CpuType CpuType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CUSTOMER")]
        public Asap2.Customer Customer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CUSTOMER_NO")]
        public Asap2.CustomerNumber CustomerNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ECU")]
        public Asap2.Ecu Ecu { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ECU_CALIBRATION_OFFSET")]
        public Asap2.EcuCalibrationOffset EcuCalibrationOffset { get; set; }

        /// <summary>
        /// Maps to ADDR_EPK, while EpromIdentifier below maps to EPK. Each address entry becomes
        /// its own ADDR_EPK element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ADDR_EPK")]
        public Collection<Asap2.EpromAddress> EpromAddresses
        {
            get
            {
                return this.epromAddresses;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EPK")]
        public Asap2.EpromIdentifier EpromIdentifier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MEMORY_LAYOUT")]
        public Collection<Asap2.MemoryLayout> MemoryLayouts
        {
            get
            {
                return this.memoryLayouts;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MEMORY_SEGMENT")]
        public Collection<Asap2.MemorySegment> MemorySegments
        {
            get
            {
                return this.memorySegments;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NO_OF_INTERFACES")]
        public Asap2.NumberOfInterfaces NumberOfInterfaces { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PHONE_NO")]
        public Asap2.PhoneNumber PhoneNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SUPPLIER")]
        public Asap2.Supplier Supplier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SYSTEM_CONSTANT")]
        public Collection<Asap2.SystemConstant> SystemConstants
        {
            get
            {
                return this.systemConstants;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("USER")]
        public Asap2.User User { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VERSION")]
        public Asap2.Version Version { get; set; }
    }
}
