using System.Xml.Serialization;

namespace SCRUM.Core.Configuration
{
    /// <summary>
    /// Represents the configuration of output.
    /// </summary>
    public class OutputConfiguration
    {
        /// <summary>
        /// Bound to the DescriptionMaxLength element by XmlSerializer. If the element is missing,
        /// the value stays 0.
        /// </summary>
        private int descriptionMaxLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputConfiguration"/> class.
        /// </summary>
        public OutputConfiguration()
        {
        }

        /// <summary>
        /// Gets or sets the description max length.
        /// </summary>
        /// <value>The description max length.</value>
        [XmlElement("DescriptionMaxLength")]
        public int DescriptionMaxLength
        {
            get { return descriptionMaxLength; }
            set { descriptionMaxLength = value; }
        }
    }
}
