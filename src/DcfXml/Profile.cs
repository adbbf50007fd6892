/*
 * Maps a PROFILE XML root for XmlSerializer with one Version element, which defaults to 1.0 when
 * absent.
 */
using System;
using System.Xml.Serialization;

namespace DcfXml
{
    [Serializable]
    [XmlRoot(ElementName = "PROFILE", DataType = "string", IsNullable = true)]
    public class Profile
    {
        [XmlElement("Version")]
        public string Version { get; set; } = "1.0";
    }
}
