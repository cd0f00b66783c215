/*
 * A Dictionary that reads and writes itself as XML. Each entry becomes an item element holding a
 * key element and a value element, each filled by an XmlSerializer for the key or value type.
 * WriteXml writes only the items and leaves the wrapper element to the calling serializer, while
 * ReadXml consumes the wrapper's start and end tags itself.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FenvoVex
{
    /// <summary>
    /// Extends Dictionary to allow it to be serialized.
    /// </summary>
    /// <typeparam name="TKey">Type used for key.</typeparam>
    /// <typeparam name="TValue">Type used for value.</typeparam>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary()
        {

        }

        public void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty wrapper such as <Parameters /> has no end tag, so after the single Read
            // there is nothing left to consume.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            // Handle case of empty dictionary.
            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey) keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue) valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws when the same key appears twice in the XML.
                this.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace so the loop test sees either the next item or the wrapper's end
                // tag.
                reader.MoveToContent();
            }

            // Consumes the wrapper's end tag, leaving the reader on the node after the dictionary.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (var key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, this[key]);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        
        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}
