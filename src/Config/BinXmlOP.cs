/*
 * Converts configuration objects to and from XML text with XmlSerializer and stores them in files.
 * SaveSettings serializes to a string and writes it to a path. ReadSettings reads that file back
 * and passes the text to DeseriaLizeObj, so a file saved with one T loads with the same T. T must
 * be a type XmlSerializer can handle, such as the public config classes.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Brivono.Dalvarix.Model.Config
{
    public class BinXmlOP
    {

        /// <summary>
        /// Xml文件反序列化为类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T DeseriaLizeObj<T>(string xml)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StringReader stringReader = new StringReader(xml);

            // Throws InvalidOperationException when the text is not valid XML for T.
            object obj = xmlSerializer.Deserialize(stringReader);
            stringReader.Close();

            return (T)obj;
        }
        /// <summary>
        /// 将实体类序列化成XML
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string SerializeObj<T>(T t)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StringWriter stringWriter = new StringWriter();
            // StringWriter reports UTF-16, so the XML declaration in the returned string names
            // utf-16.
            xmlSerializer.Serialize(stringWriter, t);
            return stringWriter.ToString();
        }

        /// <summary>
        /// 保存XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sd"></param>
        /// <param name="path"></param>
        public static void SaveSettings<T>(T sd, string path)
        {
            string xmlStr = SerializeObj<T>(sd);
            // FileMode.Create truncates an existing file or creates a new one.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            // WriteLine adds a trailing newline after the document.
            sw.WriteLine(xmlStr);
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 读取XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T ReadSettings<T>(string path)
        {
            // Encoding.Default sets the decoding, though StreamReader still honors a byte-order
            // mark.
            StreamReader streamReader = new StreamReader(path, Encoding.Default);
            string line;
            string content = "";
            while ((line = streamReader.ReadLine()) != null)
            {
                // Lines are joined without line breaks, so multi-line text inside the XML loses
                // them; a file with no lines leaves no XML to parse and deserialization fails.
                content += line;
            }
            streamReader.Close();
            return DeseriaLizeObj<T>(content);
        }



    }
}
