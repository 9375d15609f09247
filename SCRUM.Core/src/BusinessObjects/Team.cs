using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a team working on a project.
    /// </summary>
    [Serializable]
    public class Team : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Team"/> class.
        /// </summary>
        public Team(int id, string name, int projectID)
            : base(id)
        {
            this.Name = name;
            this.ProjectID = projectID;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the ID of the project the team works on.</summary>
        public int ProjectID { get; set; }

        /// <summary>Returns the name.</summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
