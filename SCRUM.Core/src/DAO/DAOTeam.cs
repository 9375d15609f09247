using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for teams.
    /// </summary>
    public static class DAOTeam
    {
        #region TeamProvider

        /// <summary>
        /// Gathers data for all teams from database
        /// </summary>
        /// <returns>Teams collection</returns>
        public static List<Team> GetAllTeams()
        {
            // This overload returns List<Team>, while the project overload returns IList<Team>.
            // Only this one exposes List methods to callers.
            return ProviderFactory.Provider.GetAllTeams();
        }


        /// <summary>
        /// Gets all Teams for certain project
        /// </summary>
        /// <returns>Collection of teams</returns>
        public static IList<Team> GetAllTeams(int projectID)
        {
            return ProviderFactory.Provider.GetAllTeams(projectID);
        }

        /// <summary>
        /// Gets specific Team
        /// </summary>
        /// <param name="id">ID of team which data are being gathered</param>
        /// <returns>Team business object</returns>
        public static Team GetTeam(int id)
        {
            return ProviderFactory.Provider.GetTeam(id);
        }

        /// <summary>
        /// Teams user is member of.
        /// </summary>
        /// <param name="user">User we are looking for</param>
        /// <returns>Collection of teams</returns>
        public static IList<Team> GetTeamForUser(User user)

        {
            // Despite the singular name, this returns every team the user belongs to.
            return ProviderFactory.Provider.GetTeamForUser(user);
        }

        /// <summary>
        /// Creates new team and stores in database
        /// </summary>
        /// <param name="teamName">Name of the team which should be saved to database</param>
        /// <param name="projectID">ID of the project the team belongs to</param>
        /// <returns>Created team</returns>
        public static Team CreateTeam(string teamName, int projectID)
        {
            return ProviderFactory.Provider.CreateTeam(teamName, projectID);
        }

        /// <summary>
        /// Deletes certain team
        /// </summary>
        /// <param name="teamID">ID of team which should be deleted</param>
        public static void DeleteTeam(int teamID)
        {
            ProviderFactory.Provider.DeleteTeam(teamID);
        }
        #endregion //TeamProvider
    }
}
