/*
 * Refers to an AxisPoints object by name. The serializer ignores the object link and writes its
 * name as the AxisPoints attribute instead.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class AxisPointsReference
    {
        string axisPointsName;
        [XmlIgnore]
        public AxisPoints AxisPoints { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("AxisPoints")]
        public string AxisPointsName
        {
            get
            {
                var value = AxisPoints == null ? axisPointsName : AxisPoints.Name;
                return value ?? string.Empty;
            }
            // Setting the name also renames a linked AxisPoints, so the stored and linked names
            // stay equal. With no link, the getter returns the stored name, or an empty string if
            // none is stored.
            set
            {
                axisPointsName = value;
                if (AxisPoints != null) AxisPoints.Name = value;
            }
        }

        public override string ToString()
        {
            return AxisPointsName;
        }
    }
}
