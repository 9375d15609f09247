using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a sprint of a release.
    /// </summary>
    [Serializable]
    public class Sprint : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Sprint"/> class.
        /// </summary>
        public Sprint(int id, string name, string description, DateTime startDate, DateTime endDate)
            : base(id)
        {
            this.Name = name;
            this.Description = description;
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
        /// <summary>Gets or sets the start date.</summary>
        public DateTime StartDate { get; set; }
        /// <summary>Gets or sets the end date.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Returns the name.</summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
