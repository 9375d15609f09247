using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a Task in SCRUM process
    /// </summary>
    [Serializable]
    public class Task : PriorityBusinessObject
    {
        private BLI backlogItem;
        private IList<User> assignedUsers;


        private int bliID;
        /// <summary>
        /// ID of the Backlog Item that represents Task's parent item
        /// </summary>
        public int BliID
        {
            get { return bliID; }
            set { bliID = value; }
        }

        /// <summary>
        /// Constructor that fills the object with needed arguments
        /// </summary>
        /// <param name="id">ID of the object</param>
        /// <param name="name">Name of the object</param>
        /// <param name="desc">Description of the object</param>
        /// <param name="est">Estimated work</param>
        /// <param name="stateID">ID of the objects state (see <see cref="BusinessObject.State"/>)</param>
        /// <param name="progress">Progress of the object - how much of the work described by <paramref name="est"/> is already done</param>
        /// <param name="priority">Priority of the object</param>
        /// <param name="change">Date to be shown in modification date column</param>
        /// <param name="BliID">ID of the Backlog Item that represents the Task's parent item </param>
        public Task(int id, string name, string desc, double est, int stateID, double progress, int priority, DateTime change, int BliID)
            : base(id, name, desc, est, progress, priority, change, stateID)
        {
            // This runs after the base constructor, so the state type set here is the one the task
            // keeps.
            stateType = State.StateTypes.Task;

            this.BliID = BliID;

        }
        /// <summary>
        /// System ID that represents the task
        /// </summary>
        public override string SystemID
        {
            // Task system IDs are built from the "T" prefix and the ID.
            get { return BusinessObject.MakeSystemID("T", ID); }

        }
        /// <summary>
        /// The id of the superior item - BacklogItem
        /// </summary>
        public override int SuperiorItemID
        {
            // This is an alias of BliID, so writing either one changes the same field.
            get { return BliID; }
            set { BliID = value; }
        }

        /// <summary>
        /// Backlog Item that represents the Task's parent item
        /// Will be grabbed from database on request
        /// </summary>
        public BLI BacklogItem
        {
            get
            {
                // The item is loaded once and then cached. A null result is not cached, so a
                // missing BLI is asked for again on every read. Changing BliID later does not
                // clear the cached item.
                if (backlogItem == null)
                {
                    backlogItem = DAOBli.GetBliByID(BliID);
                }
                return backlogItem;
            }
            set { backlogItem = value; }
        }

        /// <summary>
        /// Users assigned to the task
        /// </summary>
        public IList<User> AssignedUsers
        {
            get
            {
                // This is the same lazy load as BacklogItem. Assigning null makes the next read
                // query the users again.
                if (assignedUsers == null)
                {
                    assignedUsers = DAOUser.GetUsers(this);
                }
                return assignedUsers;
            }
            set
            {
                assignedUsers = value;
            }
        }

        /// <summary>
        /// Returns the name of the task
        /// </summary>
        /// <returns>The name of the task</returns>
        public override string ToString()
        {
            return string.Format("{0}", Name);
        }

    }
}
