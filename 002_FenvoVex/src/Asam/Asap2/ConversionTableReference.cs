/*
 * Names a conversion table either by a stored string or by a linked ConversionTableBase object.
 * The XML attribute shows the linked table's name whenever one is set.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Specifies a COMPU_TAB for value to text conversion (IDENTICAL, TAB_INTP, TAB_NOINTP).
    /// </summary>
    public class ConversionTableReference
    {
        private string conversionTableName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("ConversionTable")]
        public string ConversionTableName
        {
            get
            {
                // A linked table wins over the stored string: with "A" stored and a linked table
                // named "B", the getter returns "B".
                string name = this.ConversionTable == null ? this.conversionTableName : this.ConversionTable.Name;
                return name ?? string.Empty;
            }
            set
            {
                // The string is stored even when a table is linked, so it shows again if the link
                // is cleared; the linked table is also renamed to match.
                this.conversionTableName = value;
                if (this.ConversionTable != null)
                    this.ConversionTable.Name = value;
            }
        }

        [XmlIgnore]
        public ConversionTableBase ConversionTable { get; set; }

        public override string ToString()
        {
            return this.ConversionTableName;
        }
    }
}
