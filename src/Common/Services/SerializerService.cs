/*
 * Converts a reference object to XML text and back with XmlSerializer, building and reading the
 * text entirely in memory.
 */
namespace Assets.Scripts.Common.Services
{
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    public static class SerializerService
    {
        /* Public */

        public static string Serialize<T>(T data) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            var builder = new StringBuilder();
            // StringWriter reports UTF-16, so the XML declaration written here names that
            // encoding.
            using (TextWriter writer = new StringWriter(builder))
            {
                serializer.Serialize(writer, data);
            }

            var result =
                builder.ToString();
            return result;
        }

        public static T Deserialize<T>(string data) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            using (TextReader reader = new StringReader(data))
            {
                // The as-cast gives null if the XML holds a type that cannot be assigned to T,
                // while malformed XML makes Deserialize throw instead.
                var result =
                    serializer.Deserialize(reader) as T;
                return result;
            }
        }
    }
}
