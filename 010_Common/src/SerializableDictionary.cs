/*
 * Adds IXmlSerializable to Dictionary so XmlSerializer can write and read it as nested elements,
 * with each key and value serialized by XmlSerializer for TKey and TValue. WriteXml and ReadXml
 * decode the same element names from Base64 on each call, so their layouts must change together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Common
{
	[Serializable]
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		public SerializableDictionary()
		{
		}

		/// <summary>
		/// The deserialization constructor, which hands the stored state to Dictionary.
		/// </summary>
		public SerializableDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			// Checked before Read because an empty element has no end tag, so returning here skips
			// the closing ReadEndElement.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();
			if (isEmptyElement)
			{
				return;
			}
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				// The wrapper element of each entry and its inner key element use the same name.
				reader.ReadStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("a2V5"))); // key
				reader.ReadStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("a2V5"))); // key
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();
				reader.ReadStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("dmFsdWU="))); // value
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();
				// Dictionary.Add throws ArgumentException on a duplicate key.
				base.Add(key, value);
				reader.ReadEndElement();
				// Skips whitespace so the loop test sees the next entry or the parent's end tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			checked
			{
				using (IEnumerator<TKey> enumerator = this.Keys.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TKey key = enumerator.Current;
						writer.WriteStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("a2V5"))); // key
						writer.WriteStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("a2V5"))); // key
						keySerializer.Serialize(writer, key);
						writer.WriteEndElement();
						writer.WriteStartElement(Encoding.ASCII.GetString(Convert.FromBase64String("dmFsdWU="))); // value
						TValue value = base[key];
						valueSerializer.Serialize(writer, value);
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
				}
			}
		}
	}
}
