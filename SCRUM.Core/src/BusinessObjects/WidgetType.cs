using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a kind of widget that dashboards can hold.
    /// </summary>
    [Serializable]
    public class WidgetType : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetType"/> class.
        /// </summary>
        public WidgetType(int id, string name, string description, bool enabled)
            : base(id)
        {
            this.Name = name;
            this.Description = description;
            this.Enabled = enabled;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
        /// <summary>Gets or sets whether users may add the type.</summary>
        public bool Enabled { get; set; }
    }
}
