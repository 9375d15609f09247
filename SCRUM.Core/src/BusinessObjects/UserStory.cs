/*
 * Models a user story that belongs to a sprint, adding a sprint ID and a type number to the fields
 * the base class takes. Its sprint, attachments and backlog items are loaded from the DAO layer on
 * first read and cached in private fields, so later reads reuse them until a setter replaces them.
 * A null result from the DAO is not cached, so the next read queries again.
 */
using System.Collections.Generic;
using System;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>Represents a user story class.</summary>
    [Serializable]
    public class UserStory : PriorityBusinessObject
    {
        #region members

        private Sprint sprint;
        private IList<Attachment> attachments;
        private IList<BLI> backlogItems;

        private int sprintID;
        private int type;

        #endregion

        #region constructors

        public UserStory(
            int id,
            int sprintID,
            string name,
            string description,
            double estimation,
            int stateID,
            int type,
            double progress,
            int priority,
            DateTime change)
            : base(id, name, description, estimation, progress, priority, change, stateID)
        {
            this.SprintID = sprintID;
            this.Type = type;

            // Set after the base constructor has run, this tags the inherited stateType as a user
            // story.
            stateType = State.StateTypes.User_Story;
        }

        #endregion

        #region properties

        /// <summary>Returns a unique system identifier</summary>
        public override string SystemID
        {
            // Built from the prefix "U" and the ID, so it changes whenever the ID does; the empty
            // setter discards any assigned value.
            get { return MakeSystemID("U", this.ID); }
            set { }
        }


        public override int SuperiorItemID
        {
            // A user story's superior item is its sprint, so this reads and writes SprintID
            // directly.
            get { return this.SprintID; }
            set { this.SprintID = value; }
        }

        public int SprintID
        {
            get { return this.sprintID; }
            set { this.sprintID = value; }
        }

        /// <summary>represents the Sprint</summary>
        public Sprint Sprint
        {
            get
            {
                if (this.sprint == null)
                {
                    // Loaded once by SprintID; changing SprintID later does not clear this cached
                    // sprint, so it can go on returning the old one.
                    this.sprint = DAOSprint.GetSprintById(this.SprintID);
                }

                return this.sprint;
            }
            set { this.sprint = value; }
        }

        public string SprintName
        {
            get
            {
                Sprint s = this.Sprint;
                // An empty string stands in when no sprint is found, and the setter ignores any
                // assigned value.
                return s == null ? "" : s.Name;
            }
            set { }
        }

        /// <summary>represents the attachment</summary>
        public IList<Attachment> Attachments
        {
            get
            {
                if (this.attachments == null)
                {
                    // The whole story object is passed here, while BacklogItems queries by ID
                    // alone.
                    this.attachments = DAOAttachment.GetAttachmetnsForUserStory(this);
                }

                return this.attachments;
            }
            set { this.attachments = value; }
        }

        /// <summary>represents the bli</summary>
        public IList<BLI> BacklogItems
        {
            get
            {
                if (this.backlogItems == null)
                {
                    this.backlogItems = DAOBli.GetAllBlisForUserStory(base.ID);
                }

                return this.backlogItems;
            }
            set { this.backlogItems = value; }
        }

        public int Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        #endregion

        #region methods

        /// <summary>Returns the name.</summary>
        public override string ToString()
        {
            // Only the name is returned, with no ID or SystemID.
            return this.Name;
        }

        #endregion
    }
}
