using System.Collections.Generic;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for sprints. The first call in the process
    /// loads the provider from configuration.
    /// </summary>
    public static class DAOSprint
    {
        #region SPRINT

        /// <summary>
        /// Creates a new sprint
        /// </summary>
        /// <param name="sprint">Sprint with required properties</param>
        /// <param name="releaseId">Release ID to witch sprint should be attached</param>
        /// <returns>Created sprint</returns>
        public static Sprint CreateNewSprint(Sprint sprint, int releaseId)
        {
            // The release is passed separately from the sprint object.
            return ProviderFactory.Provider.CreateSprint(sprint, releaseId);
        }

        /// <summary>
        /// Edits sprint's data
        /// </summary>
        /// <param name="sprint">Sprint to be edited</param>
        /// <param name="releaseId">Release ID the sprint belongs to</param>
        public static void UpdateSprint(Sprint sprint, int releaseId)
        {
            ProviderFactory.Provider.UpdateSprint(sprint, releaseId);
        }

        /// <summary>
        /// Deletes Sprint
        /// </summary>
        /// <param name="sprint">Sprint to be deleted</param>
        public static void DeleteSprint(Sprint sprint)
        {
            // Only the sprint's ID is used, so a null sprint throws before the provider is
            // reached.
            ProviderFactory.Provider.DeleteSprint(sprint.ID);
        }

        /// <summary>
        /// Deletes Sprint
        /// </summary>
        /// <param name="sprintID">Sprint to be deleted</param>
        public static void DeleteSprint(int sprintID)
        {
            ProviderFactory.Provider.DeleteSprint(sprintID);
        }

        /// <summary>
        /// Gets sprint by ID
        /// </summary>
        /// <param name="sprintId">Sprint's ID</param>
        /// <returns>Sprint with specified ID</returns>
        public static Sprint GetSprintById(int sprintId)
        {
            return ProviderFactory.Provider.GetSprintById(sprintId);
        }

        /// <summary>
        /// Gets spirnt for user story
        /// </summary>
        /// <param name="userStoryID">User Story's ID</param>
        /// <returns>Sprint for specified user story</returns>
        public static Sprint GetSprintByUserStoryID(int userStoryID)
        {
            // Returns a single sprint for the user story, not a collection.
            return ProviderFactory.Provider.GetSprintByUserStoryID(userStoryID);
        }

        /// <summary>
        /// Gets all sprints for release
        /// </summary>
        /// <param name="releaseID">Release's ID</param>
        /// <returns>All sprints for specified release</returns>
        public static IList<Sprint> GetAllSprintsForRelease(int releaseID)
        {
            return ProviderFactory.Provider.GetAllSprintsForRelease(releaseID);
        }


        /// <summary>
        /// Gets all sprints for project
        /// </summary>
        /// <param name="projectID">Project's ID</param>
        /// <returns>All sprints for specified project</returns>
        public static IList<Sprint> GetAllSprintsForProject(int projectID)
        {
            return ProviderFactory.Provider.GetAllSprintsForProject(projectID);
        }

        /// <summary>
        /// Gets all sprints
        /// </summary>
        /// <returns>All sprints</returns>
        public static IList<Sprint> GetAllSprints()
        {
            return ProviderFactory.Provider.GetAllSprints();
        }


        /// <summary>
        /// Gets all sprints by parameters passed as NULL varied
        /// </summary>
        /// <returns>All sprints defined by parameters passed as NULL varied</returns>
        public static IList<Sprint> GetAllSprints(int projectID, int releaseID, int sprintID, int userStoryID)
        {
            // All four filters are ints, so a swapped pair still compiles. Keep the order project,
            // release, sprint, user story.
            return ProviderFactory.Provider.GetAllSprints(projectID, releaseID, sprintID, userStoryID);
        }

        /// <summary>
        /// Gets all Future Sprints
        /// </summary>
        /// <returns>All future sprints</returns>
        public static IList<Sprint> GetAllFutureSprints()
        {
            // Nothing is passed in. The provider decides which sprints count as future.
            return ProviderFactory.Provider.GetAllFutureSprints();
        }

        #endregion //SPRINT
    }
}
