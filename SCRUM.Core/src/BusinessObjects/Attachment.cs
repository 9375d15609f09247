using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// A file attached to a user story.
    /// </summary>
    [Serializable]
    public class Attachment : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Attachment"/> class.
        /// </summary>
        public Attachment(int id, int userStoryID, string name, string path)
            : base(id)
        {
            this.UserStoryID = userStoryID;
            this.Name = name;
            this.Path = path;
        }

        /// <summary>Gets or sets the ID of the user story.</summary>
        public int UserStoryID { get; set; }
        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the path of the file.</summary>
        public string Path { get; set; }
    }
}
