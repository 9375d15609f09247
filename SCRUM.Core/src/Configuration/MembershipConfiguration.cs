/*
 * Holds membership settings that XmlSerializer fills from configuration XML.
 */
using System.Xml.Serialization;

namespace SCRUM.Core.Configuration
{
    /// <summary>
    /// Membership configuration settings.
    /// </summary>
    public class MembershipConfiguration
    {
        public MembershipConfiguration()
        {
        }

        /// <summary>
        /// If the element is missing, the length stays zero.
        /// </summary>
        [XmlElement("MinimalRequiredPasswordLength")]
        public int MinimalRequiredPasswordLength {get; set; }

    }
}
