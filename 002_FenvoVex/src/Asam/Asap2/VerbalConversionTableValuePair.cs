/*
 * Holds one entry of a verbal conversion table: a numeric input written as the InVal attribute and
 * its text output written as OutVal, where a missing output reads as "".
 */
namespace FenvoVex.Asam.Asap2 {
	
	
	public class VerbalConversionTableValuePair {
        private string outputField;

        private double inputField;

        [System.Xml.Serialization.XmlAttributeAttribute("InVal")]
		public double Input {
			get {
				return this.inputField;
			}
			set {
				this.inputField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("OutVal")]
		public string Output {
			get {
				return this.outputField ?? string.Empty;
			}
			set {
				this.outputField = value;
			}
		}
	}
}
