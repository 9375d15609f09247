using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// A described business object with a priority.
    /// </summary>
    [Serializable]
    public abstract class PriorityBusinessObject : DescriptedBusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityBusinessObject"/> class.
        /// </summary>
        public PriorityBusinessObject(int id, string name, string desc, double estimation, double progress, int priority, DateTime change, int stateID)
            : base(id, name, desc, estimation, progress, change, stateID)
        {
            this.Priority = priority;
        }

        /// <summary>Gets or sets the priority.</summary>
        public int Priority { get; set; }
    }
}
