using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;
using System.Collections.Specialized;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Thin facade over the configured data provider. Every call goes through
    /// ProviderFactory.Provider, so the first call in the process loads the providers from
    /// configuration and throws ProviderException if the default one is missing.
    /// </summary>
    public static class DAOBli
    {
        #region BLI

        /// <summary>
        /// Creates a new BLI
        /// </summary>
        /// <param name="bli">BLI with required properties</param>
        /// <param name="userStoryID">UserStory ID to witch BLI should be attached</param>
        /// <returns>Created BLI</returns>
        public static BLI CreateNewBli(BLI bli, int userStoryID)
        {
            return ProviderFactory.Provider.CreateBli(bli, userStoryID);
        }

        /// <summary>
        /// Edits BLI's data
        /// </summary>
        /// <param name="bli">BLI to be edited</param>
        /// <param name="userStoryID">UserStory ID the BLI belongs to</param>
        public static void UpdateBli(BLI bli, int userStoryID)
        {
            ProviderFactory.Provider.UpdateBli(bli, userStoryID);
        }



        /// <summary>
        /// Deletes BLI
        /// </summary>
        /// <param name="bli">BLI to be deleted</param>
        public static void DeleteBli(BLI bli)
        {
            // Only the BLI's ID is used, so a null BLI throws here before the provider is reached.
            ProviderFactory.Provider.DeleteBli(bli.ID);
        }

        /// <summary>
        /// Deletes BLI
        /// </summary>
        /// <param name="bliID">BLI to be deleted</param>
        public static void DeleteBli(int bliID)
        {
            ProviderFactory.Provider.DeleteBli(bliID);
        }

        /// <summary>
        /// Gets BLI by ID
        /// </summary>
        /// <param name="bliID">BLI's ID</param>
        /// <returns>Specified BLI</returns>
        public static BLI GetBliByID(int bliID)
        {
            return ProviderFactory.Provider.GetBliByID(bliID);
        }

        /// <summary>
        /// Returns all BLI's types
        /// </summary>
        /// <returns>Key Value collection of BLI's types, where key is the id of type and value is description</returns>
        public static NameValueCollection GetBliTypes()
        {
            // Keys are type IDs held as strings. Values are the descriptions.
            return ProviderFactory.Provider.GetBliTypes();
        }


        /// <summary>
        /// Gets BLIs for specified user story
        /// </summary>
        /// <param name="userStoryID">UserStory's ID</param>
        /// <returns>All BLIs for specified UserStory</returns>
        public static IList<BLI> GetAllBlisForUserStory(int userStoryID)
        {
            return ProviderFactory.Provider.GetAllBlisForUserStory(userStoryID);
        }

        /// <summary>
        /// Gets all BLIs for specified sprint
        /// </summary>
        /// <param name="sprintID">Sprint's ID</param>
        /// <returns>All BLIs for specified sprint ordered by priority</returns>
        public static IList<BLI> GetAllBlisForSprint(int sprintID)
        {
            return ProviderFactory.Provider.GetAllBlisForSprint(sprintID);
        }
        /// <summary>
        /// Gets a BLI covering the task
        /// </summary>
        /// <param name="task">The covered task</param>
        /// <returns>BLI if covering a task or null</returns>
        public static BLI GetBliByTask(Task task)
        {
            // Returns null when no BLI covers the task.
            return ProviderFactory.Provider.GetBliByTask(task);
        }
        /// <summary>
        /// Gets all BLIs for relese
        /// </summary>
        /// <returns>All BLIs for relese ordered by priority</returns>
        public static IList<BLI> GetAllBlisForRelease(int releaseID)
        {
            return ProviderFactory.Provider.GetAllBlisForRelease(releaseID);
        }
        /// <summary>
        /// Gets all BLIs for projectId
        /// </summary>
        /// <returns>All BLIs for projectId</returns>
        public static IList<BLI> GetAllBlisForProject(int projectID)
        {
            return ProviderFactory.Provider.GetAllBlisForProject(projectID);
        }

        /// <summary>
        /// Gets all BLIs
        /// </summary>
        /// <returns>All BLIs</returns>
        public static IList<BLI> GetAllBlis()
        {
            return ProviderFactory.Provider.GetAllBlis();
        }

        /// <summary>
        /// Gets all BLIs defined by passed parameters
        /// </summary>
        /// <returns>BLIs matching the passed parameters</returns>
        public static IList<BLI> GetBlis(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID)
        {
            // All six filters are ints, so a swapped pair still compiles. Keep the order project,
            // release, sprint, user story, BLI, task.
            return ProviderFactory.Provider.GetBlis(projectID, releaseID, sprintID, userStoryID, bliID, taskID);
        }

        #endregion //BLI
    }
}
