/*
 * Maps an annotation element and its three optional children. The label and origin elements each
 * carry one attribute string, and the text element carries a list of lines. Label and origin read
 * back as empty strings rather than null when they are unset.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class Annotation
    {
        [XmlElement("ANNOTATION_LABEL")]
        public AnnotationLabel AnnotationLabel { get; set; }

        [XmlElement("ANNOTATION_ORIGIN")]
        public AnnotationOrigin AnnotationOrigin { get; set; }

        [XmlElement("ANNOTATION_TEXT")]
        public AnnotationText AnnotationText { get; set; }
    }

    public class AnnotationLabel
    {
        string label;

        [XmlAttribute("label")]
        public string Label
        {
            get { return label ?? string.Empty; }
            set { label = value; }
        }

        public override string ToString()
        {
            return Label;
        }
    }

    public class AnnotationOrigin
    {
        string origin;

        [XmlAttribute("origin")]
        public string Origin
        {
            get { return origin ?? string.Empty; }
            set { origin = value; }
        }

        public override string ToString()
        {
            return Origin;
        }
    }

    public class AnnotationText
    {
        /// <summary>
        /// The list is created once and has no setter, so XmlSerializer adds each annotation_text
        /// element to this same collection as one string.
        /// </summary>
        readonly Collection<string> text = new Collection<string>();

        [XmlElement("annotation_text")]
        public Collection<string> Text
        {
            get { return text; }
        }
    }
}
