using System;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;
using System.Collections.Generic;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// A Data Access Class for user stories
    /// </summary>
    public static class DAOUserStory
    {
        /// <summary>
        /// Creates a new user story
        /// </summary>
        /// <param name="userStory">the User Story to create</param>
        /// <param name="sprintId">sprintId the user story belongs to (can be null)</param>
        /// <returns>A new user story</returns>
        public static UserStory CreateNewUserStory(UserStory userStory, Nullable<int> sprintId)
		{
			return ProviderFactory.Provider.CreateUserStory(userStory, sprintId);
		}
        /// <summary>
        /// Updates a user story
        /// </summary>
        /// <param name="userStory">the UserStory to update</param>
        /// <param name="projectId">The project ID</param>
        public static void UpdateUserStory(UserStory userStory, int projectId)
        {
            ProviderFactory.Provider.UpdateUserStory(userStory, projectId);
        }

        /// <summary>
        /// Updates a user story
        /// </summary>
        /// <param name="userStory">the UserStory to update</param>
        public static void UpdateUserStory(UserStory userStory)
        {
            ProviderFactory.Provider.UpdateUserStory(userStory);
        }


        /// <summary>
        /// Deletes a user story
        /// </summary>
        /// <param name="userStory">The UserStory to delete</param>
        public static void DeleteUserStory(UserStory userStory)
        {
            // Only the ID is used, so a null userStory throws NullReferenceException before the
            // provider is called.
            ProviderFactory.Provider.DeleteUserStory(userStory.ID);
        }

        /// <summary>
        /// Deletes a user story
        /// </summary>
        /// <param name="userStoryID">The UserStory ID to delete</param>
        public static void DeleteUserStory(int userStoryID)
        {
            ProviderFactory.Provider.DeleteUserStory(userStoryID);
        }

        /// <summary>
        /// Gets the user story with the given ID
        /// </summary>
        /// <param name="userStoryID">the user story to get</param>
        /// <returns>The user story for the given ID</returns>
        public static UserStory GetUserStoryByID(int userStoryID)
        {
            return ProviderFactory.Provider.GetUserStoryByID(userStoryID);
        }

        /// <summary>
        /// Gets the user story the BLI with the given ID belongs to
        /// </summary>
        /// <param name="bliID">the BLI ID</param>
        /// <returns>The user story for the given BLI ID</returns>
        public static UserStory GetUserStoryByBliID(int bliID)
        {
            return ProviderFactory.Provider.GetUserStoryByBliID(bliID);
        }


        /// <summary>
        /// Gets all user stories for a given sprint ID
        /// </summary>
        /// <param name="sprintID">the sprint ID</param>
        /// <returns>A list of all user stories for that sprint</returns>
        public static IList<UserStory> GetAllUserStoriesForSprint(int sprintID)
        {
            return ProviderFactory.Provider.GetAllUserStoriesForSprint(sprintID);
        }
        
        /// <summary>
        /// Gets all user stories for a given release ID
        /// </summary>
        /// <param name="releaseID">the release ID</param>
        /// <returns>A list of all user stories for that release</returns>
        public static IList<UserStory> GetAllUserStoriesForRelease(int releaseID)
        {
            return ProviderFactory.Provider.GetAllUserStoriesForRelease(releaseID);
        }
        /// <summary>
        /// Gets all user stories for a given project ID
        /// </summary>
        /// <param name="projectID">the project ID</param>
        /// <returns>A list of all user stories for that project</returns>
        public static IList<UserStory> GetAllUserStoriesForProject(int projectID)
        {
            return ProviderFactory.Provider.GetAllUserStoriesForProject(projectID);
        }
        /// <summary>
        /// Gets all user stories
        /// </summary>
        /// <returns>A list of all user stories</returns>
        public static IList<UserStory> GetAllUserStories()
        {
            return ProviderFactory.Provider.GetAllUserStories();
        }

        /// <summary>
        /// Gets all user stories depending on the given IDs
        /// </summary>
        /// <remarks>
        /// Does limit nothing, if a ID is 0 or smaller.
        /// ProjectID has priority from here down to bliID.
        /// ReleaseID has priority from here down to bliID.
        /// SprintID has priorityfrom here down to bliID.
        /// UserStoryID has priority from here down to bliID.
        /// </remarks>
        /// <param name="projectID">The project ID</param>
        /// <param name="releaseID">the release ID</param>
        /// <param name="sprintID">the sprint ID</param>
        /// <param name="userStoryID">the userstory ID</param>
        /// <param name="bliID">the BLI ID</param>
        /// <returns>A list of all user stories</returns>
        public static IList<UserStory> GetAllUserStories(int projectID, int releaseID, int sprintID, int userStoryID, int bliID)
        {
            return ProviderFactory.Provider.GetAllUserStories(projectID, releaseID, sprintID, userStoryID, bliID);
        }

        /// <summary>
        /// Updates the sprint of a user story
        /// </summary>
        /// <param name="userStoryID"></param>
        /// <param name="sprintID">Can be null to set no sprint</param>
        public static void UpdateUserStorySprint(int userStoryID, Nullable<int>  sprintID)
        {
            ProviderFactory.Provider.UpdateUserStorySprint(userStoryID, sprintID);
		}

        /// <summary>
        /// Returns the stories the provider counts as unassigned; the rule for that is decided by
        /// the provider.
        /// </summary>
        public static IList<UserStory> GetUnassignedStories()
        {
            return ProviderFactory.Provider.GetUnassignedStories();
        }
    }
}
