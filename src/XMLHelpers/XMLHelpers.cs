using System.IO;
using System.Xml.Serialization;

namespace Valralio.XMLHelpers
{
    /// <summary>
    /// Writes an object to XML text and reads it back, through XmlSerializer (public fields and
    /// settable properties).
    /// </summary>
    public static class XML_Extensions
    {
        public static string ToXml<T>(this T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T FromXml<T>(this string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
