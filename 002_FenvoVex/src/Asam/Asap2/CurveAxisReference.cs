using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Associates a CHARACTERISTIC as CURVE_AXIS of another
    /// CHARACTERISTIC.
    /// </summary>
    public class CurveAxisReference
    {
        /// <summary>
        /// Name read from XML. It is the value the getter returns whenever the chosen name is not
        /// null.
        /// </summary>
        private string curveAxisName;
        /// <summary>
        /// Hidden from the debugger view. It is only ever read, through CurveAxis.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Characteristic curveAxis;

        /// <summary>
        /// Specifies a CHARACTERISTIC being the curve axis.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute("CurveAxis")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CurveAxisName
        {
            get
            {
                // Chooses between the stored name and the linked characteristic's name, only to
                // test for null.
                string name = CurveAxis == null ? this.curveAxisName : CurveAxis.Name;
                return name == null ? string.Empty : this.curveAxisName;
            }
            set
            {
                // Stores the text only. A linked CurveAxis is not renamed.
                this.curveAxisName = value;
            }
        }

        /// <summary>
        /// Not serialized. Only the name travels in the XML.
        /// </summary>
        [XmlIgnore]
        public Characteristic CurveAxis
        {
            get { return this.curveAxis; }
        }

        /// <summary>
        /// Returns CurveAxisName, never null.
        /// </summary>
        public override string ToString()
        {
            return this.CurveAxisName;
        }
    }
}
