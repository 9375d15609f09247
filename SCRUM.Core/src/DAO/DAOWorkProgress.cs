using System;
using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for logged work progress.
    /// </summary>
    public static class DAOWorkProgress
    {
        /// <summary>
        /// Adds work progress to the database
        /// </summary>
        /// <param name="taskID">ID of the real task (no bug)</param>
        /// <param name="date">Date of description of work</param>
        /// <param name="storyPoints">Amount of done story points</param>
        /// <param name="note">User description note</param>
        public static void AddProgress(int taskID, DateTime date, double storyPoints, string note)
        {
            // Progress is booked for the logged-in user. Use the login overload to book it for
            // someone else.
            ProviderFactory.Provider.AddWorkProgress(DAOUser.GetLoggedUser().ID, taskID, date, storyPoints, note);
        }

        /// <summary>
        /// Adds work progress to the database
        /// </summary>
        /// <param name="userLogin">Login of the user who worked on the Task</param>
        /// <param name="taskID">ID of the real task (no bug)</param>
        /// <param name="date">Date of description of work</param>
        /// <param name="storyPoints">Amount of done story points</param>
        /// <param name="note">User description note</param>
        public static void AddProgress(string userLogin, int taskID, DateTime date, double storyPoints, string note)
        {
            User user = DAOUser.GetByLogin(userLogin);
            ProviderFactory.Provider.AddWorkProgress(user.ID, taskID, date, storyPoints, note);
        }

        /// <summary>
        /// Obtains the work progress of a user
        /// </summary>
        /// <param name="user">The user</param>
        /// <returns>A collection containing the WorkProgresses</returns>
        public static IList<WorkProgress> GetProgressForUser(User user)
        {
            // Same as passing null for both bounds. The range is 1 Jan 1900 to DateTime.MaxValue,
            // so every record dated from 1900 on is returned.
            return GetProgressForUser(user, new DateTime(1900, 1, 1), DateTime.MaxValue);
        }

        /// <summary>
        /// Obtains the work progress of a user
        /// </summary>
        /// <param name="user">The user</param>
        /// <returns>A collection containing the WorkProgresses</returns>
        public static IList<WorkProgress> GetProgressForUser(User user, DateTime? from, DateTime? to)
        {
            // A missing bound is widened to the same limits as the one-argument overload. For
            // example, a null from with a set to gives 1 Jan 1900 up to that to. After this,
            // neither cast below can fail.
            if (from == null)
                from = new DateTime(1900, 1, 1);
            if (to == null)
                to = DateTime.MaxValue;

            // Only the user's ID is passed on, so a null user throws here.
            return ProviderFactory.Provider.GetProgressForUser(user.ID, (DateTime)from, (DateTime)to);
        }

        /// <summary>
        /// Deletes a given work progress
        /// </summary>
        /// <param name="progressID">The ID of the progress</param>
        public static void DeleteProgress(int progressID)
        {
            ProviderFactory.Provider.DeleteWorkProgress(progressID);
        }

        /// <summary>
        /// Edits a given work progress
        /// </summary>
        /// <param name="workProgress">The progress to be edited</param>
        public static void EditProgress(WorkProgress workProgress)
        {
            ProviderFactory.Provider.EditWorkProgress(workProgress);
        } 

        /// <summary>
        /// Gets a given work progress
        /// </summary>
        /// <param name="progressID">The ID of the progress</param>
        public static WorkProgress GetProgressByID(int progressID)
        {
            return ProviderFactory.Provider.GetProgressByID(progressID);
        }
    }
}
