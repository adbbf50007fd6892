/*
 * Maps the DCF XML document for XmlSerializer, whose property initializers supply default values
 * that stay in place when deserialized input lacks those elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DcfXml
{
    [Serializable]
    [XmlRoot(ElementName = "DCF", DataType = "string", IsNullable = true)]
    public class Dcf
    {
        [XmlAttribute("ARSCHEMA")]
        public string Arschema { get; set; } = "440_DEV";

        [XmlElement("Version")]
        public string Version { get; set; } = "1.0";

        [XmlElement("PROFILESETTINGS")]
        public string ProfileSettings { get; set; } = "ProfileSettings.xml";

        /// <summary>
        /// XmlElement on a list writes each entry as its own FILEREF element directly under DCF,
        /// with no wrapping element.
        /// </summary>
        [XmlElement("FILEREF")]
        public List<Fileref> Filerefs { get; set; } = new List<Fileref>();
    }

    [Serializable]
    public class Fileref
    {
        [XmlElement("ARXML")]
        public string Arxml { get; set; }
    }
}
