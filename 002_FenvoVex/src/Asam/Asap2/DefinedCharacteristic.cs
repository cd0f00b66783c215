using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// <para>
    /// This keyword must be used for functions other than TEST in order to
    /// define the list of involved CHARACTERISTICs (aggregated functions)
    /// </para>
    /// <para>
    /// Specifies the predefined characteristics (involved inputs in the
    /// function as well as referencing locations in code e.g. for 
    /// dependencies which are not part of the LHS defined by INPUTS).
    /// </para>
    /// </summary>
    public class DefinedCharacteristic
    {
        /// <summary>
        /// Names set from XML take precedence over names derived from adjustables.
        /// </summary>
        private string[] adjustableNames;
        /// <summary>
        /// Nothing in this class adds to this list. It is only read when no names have been
        /// assigned.
        /// </summary>
        private readonly Collection<Adjustable> adjustables = new Collection<Adjustable>();
        
        /// <summary>
        /// Each name is a repeated "Identifier" element. The getter never returns null.
        /// </summary>
        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] AdjustableNames
        {
            get
            {
                // Once the setter has run, even with an empty array, the explicit names are
                // returned unchanged.
                if (adjustableNames != null)
                    return adjustableNames;
                // Returns a fresh empty array rather than null, so the serializer writes no
                // elements.
                if (this.adjustables.Count == 0)
                    return new string[0];

                // Builds the names in list order. For example, two adjustables named A and B give
                // {"A","B"}.
                string[] array = new string[this.adjustables.Count];
                int i = 0;
                foreach (Adjustable adjustable in this.adjustables)
                    array[i++] = adjustable.Name;

                return array;
            }
            set { adjustableNames = value; }
        }
    }
}
