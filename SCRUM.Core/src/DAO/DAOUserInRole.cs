using System.Collections.Generic;
using SCRUM.Core.DataProviders;
using SCRUM.Core.BusinessObjects;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for the links between users, roles and teams.
    /// </summary>
    public static class DAOUserInRole
    {

        #region UserInRoleProvider

        /// <summary>
        /// Gathers data for users in roles from database
        /// </summary>
        /// <param name="userInRoleID">ID of specific users in roles record</param>
        /// <param name="projectID">ID of the project</param>
        /// <param name="teamID">ID of the team</param>
        /// <returns>Users in roles collection</returns>
        public static IList<UserInRole> GetUsersInRole(int userInRoleID, int projectID, int teamID)
        {
            // Takes three int filters, in the order relation ID, project, team.
            return ProviderFactory.Provider.GetUsersInRole(userInRoleID, projectID, teamID);
        }

        /// <summary>
        /// Adds user in role
        /// </summary>
        /// <param name="userID">ID of certain System User</param>
        /// <param name="roleID">ID of role assigned to the user</param>
        /// <param name="teamID">ID of team assigned to the user</param>
        public static void AddUserInRole(int userID, int roleID, int teamID)
        {
            // All three arguments are ints, so a swapped order still compiles. The order is user,
            // role, team.
            ProviderFactory.Provider.AddUserInRole(userID, roleID, teamID);
        }

        /// <summary>
        /// Deletes relationship between user and role
        /// </summary>
        /// <param name="userInRoleID">ID of user in role relation which is going to be deleted</param>
        public static void DeleteUserInRole(int userInRoleID)
        {
            ProviderFactory.Provider.DeleteUserInRole(userInRoleID);
        }

        /// <summary>
        /// Change relationship between user and role
        /// </summary>
        /// <param name="userInRoleID">ID of the relationship to be edited</param>
        /// <param name="userID">ID of user which will be applied to relation</param>
        /// <param name="roleID">ID of role which will be applied to relation</param>
        /// <param name="teamID">ID of the team whick will be applied to relation</param>
        public static void EditUserInRole(int userInRoleID, int userID, int roleID, int teamID)
        {
            // The first argument names the existing relation. The other three replace its user,
            // role and team.
            ProviderFactory.Provider.EditUserInRole(userInRoleID, userID, roleID, teamID);
        }
        #endregion //UserInRoleProvider
    }
}
