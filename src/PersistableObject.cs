/*
 * Base class that reads and writes derived settings objects as XML files using XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace OutlookGTDHelper
{
    public class PersistableObject
    {

        /// <summary>
        /// Throws if the file is missing or the XML does not match type T.
        /// </summary>
        public static T Load<T>(string fileName) where T : PersistableObject, new()
        {
            T t = default(T);
            using (FileStream fs = File.OpenRead(fileName))
            {
                t = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
            }
            return t;
        }

        public void Save<T>(string fileName) where T : PersistableObject
        {
            // FileMode.Create overwrites an existing file from empty.
            using (FileStream fs = File.Open(fileName, FileMode.Create))
            {
                new XmlSerializer(typeof(T)).Serialize(fs, this);
            }
        }
    }
}
