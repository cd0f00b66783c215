namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Wraps one monotonicity value, written as the Monotony attribute.
    /// </summary>
    public class Monotonicity
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Monotony")]
        public MonotonicityEnumeration AxisMonotonicity { get; set; }

        /// <summary>
        /// Returns a string that represents the monotonicity.
        /// </summary>
        /// <returns>
        /// A string that represents the monotonicity.
        /// </returns>
        public override string ToString()
        {
            // Yields the enum member's name; for a value with no defined member, the number as
            // text.
            return this.AxisMonotonicity.ToString();
        }
    }
}
