using System.Data.SqlTypes;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// A base class for handling XML Serializations.
    /// </summary>
    public class XmlSerializable
    {
        /// <summary>
        /// Converts an XML object to a SqlXml object properly.
        /// </summary>
        /// <returns>The SqlXml object constructed.</returns>
        public SqlXml ToXML()
        {
            MemoryStream stream = new MemoryStream();

            // Uses the runtime type, so a subclass's public members are written as well.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = true;
            settings.ConformanceLevel = ConformanceLevel.Document;
            settings.Encoding = Encoding.UTF8;
            XmlWriter writer = XmlWriter.Create(stream, settings);
            serializer.Serialize(writer, this);

            // Rewinds the stream so SqlXml reads the document from its start rather than from
            // where writing stopped.
            stream.Position = 0;

            return new SqlXml(stream);
        }

        /// <summary>
        /// Produces an object from the given XML string.
        /// The object must already have all sub-objects properly assigned defaults.
        /// </summary>
        /// <typeparam name="T">The object type to instantiate</typeparam>
        /// <param name="xmlContent">The text content of an XML file</param>
        /// <returns>An object parsed from the file</returns>
        public static T FromXML<T>(string xmlContent)
        {
            // T must match the root element of the content; otherwise Deserialize throws
            // InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringReader stringReader = new StringReader(xmlContent);
            try
            {
                return (T)serializer.Deserialize(stringReader);
            }
            finally
            {
                stringReader.Close();
            }
        }
    }
}
