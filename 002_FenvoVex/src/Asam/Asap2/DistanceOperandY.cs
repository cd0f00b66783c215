using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Specifies the distance value of the Y-axis.
    /// 
    /// y is calculated by the algorithm
    /// y = (y_offset + (element_no - 1)) * distance
    /// </summary>
    public class DistanceOperandY
    {
        /// <summary>
        /// The datatype is used to convert distance_value from INT to physical value.
        /// </summary>
        [XmlAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        /// <summary>
        /// Position of the distance operand within the record layout. It is 0 when absent.
        /// </summary>
        [XmlAttribute]
        public short Position { get; set; }
    }
}
