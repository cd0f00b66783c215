namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Refers to a unit by name, either through a linked Unit object or through a stored name.
    /// </summary>
    public class UnitReference
    {
        private Unit unit;
        private string unitName;

        [System.Xml.Serialization.XmlAttributeAttribute("Unit")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string UnitName
        {
            // When a unit is linked, its current Name wins over the stored name.
            get
            {
                string unit = this.unit == null ? this.unitName : this.unit.Name;
                return unit ?? string.Empty;
            }
            // Setting the name also renames a linked Unit, so the reference and the unit stay in
            // step.
            set
            {
                this.unitName = value;
                if (this.unit != null)
                    this.unit.Name = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return this.UnitName;
        }
    }
}
