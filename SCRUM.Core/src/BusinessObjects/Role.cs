using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a role a user plays.
    /// </summary>
    [Serializable]
    public class Role : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Role"/> class.
        /// </summary>
        public Role(int id, string name)
            : base(id)
        {
            this.Name = name;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }

        /// <summary>Returns the name.</summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
