using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Tasks.
    /// </summary>
    public static class DAOTask
    {
        /// <summary>
        /// Gets the task by ID.
        /// </summary>
        /// <param name="taskID">The task ID.</param>
        /// <returns>The task, or null when none has that ID.</returns>
        public static Task GetTaskByID(int taskID)
        {
            return ProviderFactory.Provider.GetTaskByID(taskID);
        }

        /// <summary>
        /// Moves a task to the task state of the given name.
        /// </summary>
        /// <param name="taskID">The task ID.</param>
        /// <param name="state">The name of the new state.</param>
        public static void UpdateTaskState(int taskID, string state)
        {
            ProviderFactory.Provider.UpdateTaskState(taskID, state);
        }

        /// <summary>
        /// Gets all tasks of a BLI.
        /// </summary>
        /// <param name="bli">The BLI.</param>
        /// <returns>The tasks of the BLI.</returns>
        public static List<Task> GetAllTasksForBli(BLI bli)
        {
            return ProviderFactory.Provider.GetAllTasksForBli(bli.ID);
        }
    }
}
