/*
 * Reads a uid XML file into a uid_data object through XmlSerializer, which by default fills the
 * public uniqID field from a matching child element.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace SDCardProjectLibrary.RemovableDrives
{
    /// <summary>
    /// uid.xml dosyasını temsil eder
    /// </summary>
    [Serializable]
    public class uid_data
    { 
        public String uniqID;

        internal static uid_data getInstance(FileInfo uidXmlFile)
        {
            if (uidXmlFile == null)
            {
                throw new Exception("Failed getting uid instance. Invalid uix xml file.");
            }

            XmlSerializer uidSerializer = new XmlSerializer(typeof(uid_data));
            // The using block closes the reader even when Deserialize throws on malformed content.
            using (StreamReader uidFileReader = new StreamReader(uidXmlFile.FullName))
            {
                return (uid_data)uidSerializer.Deserialize(uidFileReader);
            }
        }
    }
}
