/*
 * Records work that a user logged against a task on a given date, with story points and a note.
 * The task and the user are kept as IDs and are resolved through DAOTask and DAOUser when read.
 * TaskName reads the name through AssociatedTask.
 */
using System;
using SCRUM.Core.DAO;
namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class WorkProgress : BusinessObject
    {
        // Variables
        private int userID, taskID;
        /// <summary>
        /// These fields are filled only by the setters; the getters never store what they load.
        /// </summary>
        protected Task associatedTask;
        protected User associatedUser;
        #region Member Variables
        private DateTime date;
        private double storyPoints;
        private string note;
        #endregion

        // Constructor
        public WorkProgress(int id, int userID, int taskID, DateTime date, double storyPoints, string note)
            :base(id)
        {
            // The IDs are used only for the lookups in AssociatedTask and AssociatedUser, and no
            // property exposes them.
            this.userID = userID;
            this.taskID = taskID;
            this.Date = date;
            this.StoryPoints = storyPoints;
            this.Note = note;
        }

        public string TaskName
        {
            get
            {
                // If no task with taskID is found, this throws NullReferenceException.
                return this.AssociatedTask.Name;
            }
        }
        public Task AssociatedTask
        {
            get
            {
                if (associatedTask == null)
                {
                    // The loaded task is returned without being cached. Each read of
                    // AssociatedTask or TaskName queries again until a task is assigned.
                    return DAOTask.GetTaskByID(taskID);
                }
                else
                {
                    return associatedTask;
                }
            }
            set
            {
                associatedTask = value;
            }
        }
        public User AssociatedUser
        {
            get
            {
                if (associatedUser == null)
                {
                    // As with the task, the loaded user is not stored, so every read calls
                    // DAOUser.GetByID again.
                    return DAOUser.GetByID(userID);
                }
                else
                {
                    return associatedUser;
                }
            }
            set
            {
                associatedUser = value;
            }
        }
        public DateTime Date { get => date; set => date = value; }
        public double StoryPoints { get => storyPoints; set => storyPoints = value; }
        public string Note { get => note; set => note = value; }
    }
}
