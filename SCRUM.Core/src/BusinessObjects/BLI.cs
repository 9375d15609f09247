using System;
using System.Collections.Generic;
using SCRUM.Core.DAO;
using SCRUM.Core.LanguageManagement;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a product bli
    /// </summary>
    [Serializable()]
    public class BLI : PriorityBusinessObject
    {
        /// <summary>
        /// Lazily filled caches; null means not yet loaded, so an empty task list is kept once
        /// loaded and is not fetched again.
        /// </summary>
        private UserStory userStory;
        private IList<Task> tasks;
        /// <summary>
        /// Initializes a new instance of the Bli class
        /// </summary>
        /// <param name="id">The id of the bli</param>
        /// <param name="name">The name of the bli</param>
        /// <param name="typeID">The type id of the bli (defect,feature)</param>
        /// <param name="desc">The description of the bli</param>
        /// <param name="userStoryID">The id of the user story the bli belongs to</param>
        /// <param name="stateID">the state of the bli (creation, in progress...)</param>
        /// <param name="estimation">the eeffort neded to do the bli</param>
        /// <param name="progress">the progress of the achievement</param>
        /// <param name="priority">the bli priority</param>
        /// <param name="change">the last change date</param>
        public BLI(int id, string name, int typeID, string desc, int userStoryID, int stateID, double estimation, double progress, int priority, DateTime change)
            : base(id, name, desc, estimation, progress, priority, change, stateID)
        {
            this.TypeID = typeID;
            this.UserStoryID = userStoryID;

            // Marks this object as a BLI so state lookups use the BLI state set instead of another
            // type's states.
            this.stateType = State.StateTypes.Bli;
        }
        /// <summary>
        /// Gets the superior ID of the system (user story / userstory)
        /// </summary>
        public override int SuperiorItemID
        {
            get
            {
                // The user story is the parent of a BLI, so the generic superior ID maps straight
                // onto UserStoryID.
                return UserStoryID;
            }
            set
            {
                UserStoryID = value;
            }
        }
        /// <summary>
        /// Gets or sets the ID of the user story
        /// </summary>
        public int UserStoryID
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the corresponding object
        /// </summary>
        public UserStory UserStory
        {
            get
            {
                // Loaded once by BLI ID on first access; setting UserStoryID afterwards does not
                // clear this cached object.
                if (userStory == null)
                {
                    userStory = DAOUserStory.GetUserStoryByBliID(ID);
                }
                return userStory;
            }
            set
            {
                userStory = value;
            }
        }
        /// <summary>
        /// Gets the name of the story
        /// </summary>
        public string UserStoryName
        {
            get
            {
                // Returns an empty string when no user story is found, so display code never gets
                // null.
                UserStory s = UserStory; return s == null ? "" : s.Name;
            }
            // Setter is empty so the property can be bound and serialized without changing the
            // derived name.
            set
            {
            }
        }
        /// <summary>
        /// gets or sets the bli type id (eg: feature)
        /// </summary>
        public int TypeID
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the system ID of the bli
        /// </summary>
        public override string SystemID
        {
            get
            {
                // Built from the prefix "B" and the ID, so the system ID always follows the
                // numeric ID.
                return BusinessObject.MakeSystemID("B", this.ID);
            }
            set
            {
            }
        }
        /// <summary>
        /// gets or sets the tasks linked to the bli
        /// </summary>
        public IList<Task> Tasks
        {
            get
            {
                // First access runs a query for this BLI's tasks; assigning Tasks replaces the
                // cache without any save.
                if (tasks == null)
                {
                    tasks = DAOTask.GetAllTasksForBli(this);                    
                }
                return tasks;
            }
            set
            {
                tasks = value;
            }
        }
    }
}
