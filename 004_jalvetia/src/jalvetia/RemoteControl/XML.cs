/*
 * Static helpers around XmlSerializer. Read deserializes a file as a given type, while Write and
 * WriteToString serialize an object by its runtime type with an empty namespace list, so no xsi or
 * xsd declarations are emitted.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Jalvetia.RemoteControl
{
    public class Xml
    {
        public Xml()
        {
        }

        /// <summary>
        /// The file is opened for shared reading, and open errors pass unchanged. Deserialization
        /// failures are rethrown as a plain Exception whose message holds the file name and the
        /// original exception text.
        /// </summary>
        public static object Read(string fileName, Type type)
        {
            using (var sr = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    XmlSerializer xr = new XmlSerializer(type);
                    return xr.Deserialize(sr);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Couldn't read configuration '{0}' {1}", fileName, ex));
                }
            }
        }

        public static void Write(string fileName, object obj)
        {
            XmlSerializer ser = new XmlSerializer(obj.GetType());
            // FileMode.Create replaces an existing file.
            using (StreamWriter writer = new StreamWriter(new FileStream(fileName, FileMode.Create)))
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                ser.Serialize(writer, obj, ns);
            }
        }

        public static string WriteToString(object obj)
        {
            XmlSerializer ser = new XmlSerializer(obj.GetType());
            string text;
            using (var writer = new StringWriter())
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                ser.Serialize(writer, obj, ns);
                text = writer.ToString();
            }
            return text;
        }
    }
}
