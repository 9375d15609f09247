using System.Xml.Serialization;

namespace SCRUM.Core.Configuration
{
    /// <summary>
    /// Represents the configuration of widgets.
    /// </summary>
    public class WidgetConfiguration
    {
        /// <summary>
        /// Bound to the MinimalWidth element by XmlSerializer. If the element is missing, the value
        /// stays 0.
        /// </summary>
        private int minimalWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetConfiguration"/> class.
        /// </summary>
        public WidgetConfiguration()
        {
        }

        /// <summary>
        /// Gets or sets the minimal width of a widget.
        /// </summary>
        /// <value>The minimal width of a widget.</value>
        [XmlElement("MinimalWidth")]
        public int MinimalWidth
        {
            get { return minimalWidth; }
            set { minimalWidth = value; }
        }
    }
}
