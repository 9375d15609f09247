using System;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// A business object with a name, a description, an estimation, a progress and a state.
    /// </summary>
    [Serializable]
    public abstract class DescriptedBusinessObject : BusinessObject
    {
        /// <summary>
        /// The kind of states this object takes; set by each derived class.
        /// </summary>
        protected State.StateTypes stateType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptedBusinessObject"/> class.
        /// </summary>
        public DescriptedBusinessObject(int id, string name, string description, double estimation, double progress, DateTime change, int stateID)
            : base(id)
        {
            this.Name = name;
            this.Description = description;
            this.Estimation = estimation;
            this.Progress = progress;
            this.Change = change;
            this.StateID = stateID;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
        /// <summary>Gets or sets the estimated effort.</summary>
        public double Estimation { get; set; }
        /// <summary>Gets or sets the progress.</summary>
        public double Progress { get; set; }
        /// <summary>Gets or sets the date of the last change.</summary>
        public DateTime Change { get; set; }
        /// <summary>Gets or sets the ID of the state.</summary>
        public int StateID { get; set; }

        /// <summary>
        /// Gets or sets the ID of the superior item (release, sprint, user story or BLI).
        /// </summary>
        public abstract int SuperiorItemID { get; set; }

        /// <summary>
        /// Gets the state of the object, read by StateID and the object's state type.
        /// </summary>
        public State State
        {
            get { return DAOState.GetStateForType(StateID, stateType); }
        }
    }
}
