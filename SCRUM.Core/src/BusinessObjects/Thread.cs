using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a discussion thread on an entity (a task, a story...).
    /// </summary>
    [Serializable]
    public class Thread : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Thread"/> class.
        /// </summary>
        /// <param name="id">The ID of the thread.</param>
        /// <param name="text">The text (title) of the thread.</param>
        /// <param name="entityType">The type of the entity, e.g. "Task".</param>
        /// <param name="entityID">The ID of the entity.</param>
        public Thread(int id, string text, string entityType, int entityID)
            : base(id)
        {
            this.Text = text;
            this.EntityType = entityType;
            this.EntityID = entityID;
        }

        /// <summary>Gets or sets the text.</summary>
        public string Text { get; set; }
        /// <summary>Gets or sets the type of the entity.</summary>
        public string EntityType { get; set; }
        /// <summary>Gets or sets the ID of the entity.</summary>
        public int EntityID { get; set; }
    }
}
