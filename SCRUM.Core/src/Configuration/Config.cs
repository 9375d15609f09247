using System.Xml.Serialization;

namespace SCRUM.Core.Configuration
{
    /// <summary>
    /// The application's configuration, read from and written to Config.xml by ConfigManager.
    /// </summary>
    [XmlRoot("Config")]
    public class Config
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// Gets or sets the folder, below the application's base directory, of the data
        /// provider's command file.
        /// </summary>
        [XmlElement("DBProviderXml")]
        public string DBProviderXml { get; set; }

        /// <summary>
        /// Gets or sets the folder, below the application's base directory, of the membership
        /// provider's command file.
        /// </summary>
        [XmlElement("MembershipDBProviderXml")]
        public string MembershipDBProviderXml { get; set; }

        /// <summary>Gets or sets the output settings.</summary>
        [XmlElement("OutputConfiguration")]
        public OutputConfiguration OutputConfiguration { get; set; }

        /// <summary>Gets or sets the widget settings.</summary>
        [XmlElement("WidgetConfiguration")]
        public WidgetConfiguration WidgetConfiguration { get; set; }

        /// <summary>Gets or sets the membership settings.</summary>
        [XmlElement("MembershipConfiguration")]
        public MembershipConfiguration MembershipConfiguration { get; set; }
    }
}
