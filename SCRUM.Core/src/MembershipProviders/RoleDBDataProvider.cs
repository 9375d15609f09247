#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.MembershipProviders;
#endregion

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// An implementation of the Role DataProvider.
    /// </summary>
    public class RoleDBDataProvider : RoleDataProvider
    {
        /// <summary>
        /// Gets a collection of Users which are members of a certain (Team) Role in a Team.
        /// </summary>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="teamID">The team ID.</param>
        /// <returns>A collection of Users satifying the constraints.</returns>
        public override List<User> GetUsersInRoleInTeam(string roleName, int teamID)
        {
            // A null or empty role name throws ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(roleName))
            {
                throw new ArgumentNullException("rolename");
            }

            // ToLower uses the current culture. The command receives only the lowercased name.
            roleName = roleName.ToLower();

            DbParameter roleNameParameter = MembershipDBDataProvider.CreateParameter("roleName", roleName);
            DbParameter teamIDParameter = MembershipDBDataProvider.CreateParameter("teamID", teamID);
            List<User> users = new List<User>();

            try
            {
                // GetGrid reads through this shared connection, so it must be opened first. The
                // finally block closes it even when the query throws.
                MembershipDBDataProvider.connection.Open();

                IDataReader reader = MembershipDBDataProvider.GetGrid("role/GetUsersInRoleInTeam", roleNameParameter, teamIDParameter);

                while (reader.Read())
                {
                    users.Add(MembershipDBDataProvider.ReadUser(reader));
                }

                return users;
            }
            finally
            {
                MembershipDBDataProvider.connection.Close();
            }
        }

        /// <summary>
        /// Indicates whether the specified role name already exists in the role data source.
        /// </summary>
        /// <param name="roleName">The name of the role to search for in the data source.</param>
        /// <returns>
        /// true if the role name already exists in the data source; otherwise, false.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override bool RoleExists(string roleName)
        {
            // Only GetRoles, GetRoleByID, GetRoleForUser and GetUsersInRoleInTeam have bodies. All
            // of the inherited role members throw NotSupportedException. Anything that calls them
            // through the base type fails with that exception.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the specified user names to the specified roles for the configured applicationName.
        /// </summary>
        /// <param name="usernames">A string array of user names to be added to the specified roles.</param>
        /// <param name="roleNames">A string array of the role names to add the specified user names to.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, removes the specified user names from the specified roles for the configured applicationName.
        /// </summary>
        /// <param name="usernames">A string array of user names to be removed from the specified roles.</param>
        /// <param name="roleNames">A string array of role names to remove the specified user names from.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, gets all the roles for the configured applicationName.
        /// </summary>
        /// <returns>
        /// A string array containing the names of all the roles stored in the data source for the configured applicationName.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override string[] GetAllRoles()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets all roles.
        /// </summary>
        /// <param name="teamRolesOnly">if set to <c>true</c> [team roles only].</param>
        /// <returns>All roles in the system.</returns>
        public override List<Role> GetRoles(bool teamRolesOnly)
        {
            // An empty list is returned when the command yields no rows.
            List<Role> list = new List<Role>();
            try
            {
                // The reader must be fully consumed inside the try, because the finally closes the
                // connection it reads from.
                MembershipDBDataProvider.connection.Open();

                // Filtering on teamRolesOnly happens inside the command, not in this method.
                DbParameter param = MembershipDBDataProvider.CreateParameter("teamRolesOnly", teamRolesOnly);

                IDataReader reader = MembershipDBDataProvider.GetGrid("role/GetAllRolesAsBO", param);

                while (reader.Read())
                {
                    // ID and NAME are cast directly. A DBNull in either column throws
                    // InvalidCastException.
                    list.Add(new Role((int)reader["ID"], (string)reader["NAME"]));
                }
            }
            finally
            {
                MembershipDBDataProvider.connection.Close();
            }
            return list;
        }
        /// <summary>
        /// When overridden in a derived class, gets a list of the roles that a specified user is in for the configured applicationName.
        /// </summary>
        /// <param name="username">The user to return a list of roles for.</param>
        /// <returns>
        /// A string array containing the names of all the roles that the specified user is in for the configured applicationName.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override string[] GetRolesForUser(string username)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, gets a list of users in the specified role for the configured applicationName.
        /// </summary>
        /// <param name="roleName">The name of the role to get the list of users for.</param>
        /// <returns>
        /// A string array containing the names of all the users who are members of the specified role for the configured applicationName.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override string[] GetUsersInRole(string roleName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, gets an array of user names in a role where the user name contains the specified user name to match.
        /// </summary>
        /// <param name="roleName">The role to search in.</param>
        /// <param name="usernameToMatch">The user name to search for.</param>
        /// <returns>
        /// A string array containing the names of all the users where the user name matches <paramref name="usernameToMatch"/> and the user is a member of the specified <paramref name="roleName"/> for the configured applicationName.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the name of the application to store and retrieve role information for.
        /// </summary>
        /// <returns>
        /// The name of the application to store and retrieve role information for.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override string ApplicationName
        {
            get
            {
                // Both the getter and the setter throw, so this provider cannot be given an
                // application name.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the specified user is in the specified role for the configured applicationName.
        /// </summary>
        /// <param name="username">The user name to search for.</param>
        /// <param name="roleName">The role to search in.</param>
        /// <returns>
        /// true if the specified user is in the specified role for the configured applicationName; otherwise, false.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override bool IsUserInRole(string username, string roleName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, adds a new role to the data source for the configured applicationName.
        /// </summary>
        /// <param name="roleName">The name of the role to create.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void CreateRole(string roleName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes a role from the data source for the configured applicationName.
        /// </summary>
        /// <param name="roleName">The name of the role to delete.</param>
        /// <param name="throwOnPopulatedRole">If true, throw an exception if roleName has one or more members and do not delete roleName.</param>
        /// <returns>
        /// true if the role was successfully deleted; otherwise, false.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the user role by user ID.
        /// </summary>
        /// <param name="id">The user\'s ID.</param>
        /// <returns>The user\'s role.</returns>
        public override Role GetRoleByID(int id)
        {
            // Stays null when no row matches, and null is what the caller gets for an unknown ID.
            Role role = null;

            try
            {
                MembershipDBDataProvider.connection.Open();

                DbParameter roleIDParameter = MembershipDBDataProvider.CreateParameter("roleID", id);

                IDataReader reader = MembershipDBDataProvider.GetGrid("role/GetRoleByID", roleIDParameter);

                // Only the first row is used, even if the command returns more.
                if (reader.Read())
                {
                    role = new Role((int)reader["ID"], (string)reader["NAME"]);
                }
            }
            finally
            {
                MembershipDBDataProvider.connection.Close();
            }

            return role;
        }

        /// <summary>
        /// Gets a certain users highest role (HighestRoleID)
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>The user\'s role</returns>
        public override Role GetRoleForUser(User user)
        {
            Role role = null;

            try
            {
                MembershipDBDataProvider.connection.Open();

                // user must not be null. Only user.ID is sent to the command.
                DbParameter userIDParameter = MembershipDBDataProvider.CreateParameter("userID", user.ID);

                IDataReader reader = MembershipDBDataProvider.GetGrid("role/GetRoleForUser", userIDParameter);

                // Only the first row is taken, so the command's ordering decides which role counts
                // as the user's highest.
                if (reader.Read())
                {
                    role = new Role((int)reader["ID"], (string)reader["NAME"]);
                }
            }
            finally
            {
                MembershipDBDataProvider.connection.Close();
            }

            return role;
        }
    }
}
