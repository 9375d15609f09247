using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Web.Configuration;
using System.Web.Security;
using SCRUM.Core.BusinessObjects;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// The Role Data Provider
    /// </summary>
    public abstract class RoleDataProvider : RoleProvider
    {
        /// <summary>
        /// Gets the users assigned to the given role
        /// </summary>
        /// <param name="roleName">The Role</param>
        /// <param name="teamID">The TeamID</param>
        /// <returns>All given users</returns>
        public abstract List<User> GetUsersInRoleInTeam(String roleName, int teamID);

        /// <summary>
        /// Returns all roles specified in the configuration.
        /// </summary>
        /// <param name="teamRolesOnly">a boolean that decides if only the team roles or all roles should be returned</param>
        /// <returns>The list of roles</returns>
        public abstract List<Role> GetRoles(bool teamRolesOnly);

        /// <summary>
        /// Gets a role for a given Role ID
        /// </summary>
        /// <param name="id">The ID</param>
        /// <returns>The corresponding role</returns>
        public abstract Role GetRoleByID(int id);

        /// <summary>
        /// Gets the role for a given user
        /// </summary>
        /// <param name="user">the user</param>
        /// <returns>the role of the user</returns>
        public abstract Role GetRoleForUser(User user);

    }
}
