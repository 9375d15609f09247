using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;
using SCRUM.Core.MembershipProviders;
using System.Collections.Generic;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Users
    /// </summary>
    public static class DAOUser
    {
        /// <summary>
        /// Creates the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>The created user.</returns>
        public static User Create(User user)
        {
            // Create, Update, disabling, password changes and lookup by ID use the membership
            // provider. Delete, user lists and lookup by login use ProviderFactory.Provider. A
            // change to either backing store affects only its own group of methods.
            return MembershipProviderFactory.MembershipProvider.CreateUser(user);
        }

        /// <summary>
        /// Updates the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        public static void Update(User user)
        {
            MembershipProviderFactory.MembershipProvider.UpdateUser(user);
        }

        /// <summary>
        /// Deletes the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        public static void Delete(User user)
        {
            // Deleting goes through ProviderFactory.Provider, not the membership provider that
            // Create uses.
            ProviderFactory.Provider.DeleteUser(user);
        }

        /// <summary>
        /// Disables a user.
        /// </summary>
        /// <param name="login">User login</param>
        public static void DisableUser(string login)
        {
            // Disabling is done by locking the login in the membership provider.
            MembershipProviderFactory.MembershipProvider.LockUser(login);
        }

        /// <summary>
        /// Gets an ordered, filtered collection of users.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="login">The login.</param>
        /// <param name="fullname">The fullname.</param>
        /// <param name="email">The email.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="telephone">The telephone.</param>
        /// <param name="im">The im.</param>
        /// <param name="defaultRoleID">The default role ID.</param>
        /// <returns>An ordered collection of users.</returns>
        public static IList<User> GetUsers(int id, string login, string fullname, string email, bool? enabled, string telephone, string im, int defaultRoleID)
        {
            // The nullable enabled lets a caller leave that filter unset. How null, empty strings
            // and the int filters are treated is decided by the provider.
            return ProviderFactory.Provider.GetUsers(id, login, fullname, email, enabled, telephone, im, defaultRoleID);
        }

        /// <summary>
        /// Gets the user by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <returns>The user.</returns>
        public static User GetByLogin(string login)
        {
            return ProviderFactory.Provider.GetUserByLogin(login);
        }

        /// <summary>
        /// Gets the user by ID
        /// </summary>
        /// <param name="userID">The user ID</param>
        /// <returns>The user.</returns>
        public static User GetUserByID(int userID)
        {
            // Same call as GetByID below. Both go to the membership provider.
            return MembershipProviderFactory.MembershipProvider.GetUserByID(userID);
        }

        /// <summary>
        /// Gets the team members.
        /// </summary>
        /// <returns>An ordered collection.</returns>
        public static IList<User> GetTeamMembers()
        {
            // Passes null for both team and role. What the provider returns for null filters is
            // decided there.
            return GetTeamMembers(null, null);
        }

        /// <summary>
        /// Gets the team members in a certain team.
        /// </summary>
        /// <param name="team">The team.</param>
        /// <returns>The team members in the specified team.</returns>
        public static IList<User> GetTeamMembers(Team team)
        {
            return GetTeamMembers(team, null);
        }

        /// <summary>
        /// Gets users in a Task
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns>The team members in the specified Task.</returns>
        public static IList<User> GetUsers(Task task)
        {
            return ProviderFactory.Provider.GetTeamMembers(task);
        }

        /// <summary>
        /// Gets the team members in a certain team and with a certain role in that team.
        /// </summary>
        /// <param name="team">The team.</param>
        /// <param name="role">The role.</param>
        /// <returns>The team members in the specified team with the specified role.</returns>
        public static IList<User> GetTeamMembers(Team team, Role role)
        {
            return ProviderFactory.Provider.GetTeamMembers(team, role);
        }

        /// <summary>
        /// Gets the users except the task users.
        /// </summary>
        /// <param name="team">The team.</param>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        public static IList<User> GetUsersExceptTaskUsers(Team team, Task task)
        {
            return ProviderFactory.Provider.GetUsersExceptTaskUsers(team, task);
        }


        /// <summary>
        /// Gets the users except task users.
        /// </summary>
        /// <param name="taskID">The task ID.</param>
        /// <returns></returns>
        public static IList<User> GetUsersExceptTaskUsers(int taskID)
        {
            return ProviderFactory.Provider.GetUsersExceptTaskUsers(taskID);
        }

        /// <summary>
        /// Gets the current logged user.
        /// (IN CACHE)
        /// </summary>
        /// <returns>The logged user. (If the user is not logged in, null will be returned.)</returns>
        public static User GetLoggedUser()
        {
            // Returns null when nobody is logged in. The single-argument converters below read
            // Velocity from this result without a check, so they need a logged-in user.
            return MembershipProviderFactory.MembershipProvider.GetUser();
        }

        /// <summary>
        /// Changes the full name for a user (USED FOR TEST ONLY!).
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="fullname">The fullname.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool ChangeFullName(string login, string fullname)
        {
            return ProviderFactory.Provider.ChangeFullName(login, fullname);
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="oldPassword">The old password.</param>
        /// <param name="newPassword">The new password.</param>
        /// <param name="status">The result status.</param>
        /// <returns>TRUE if the password was changed.</returns>
        public static bool ChangePassword(string login, string oldPassword, string newPassword, out string status)
        {
            // status receives the provider's result text whether or not the change succeeded.
            return MembershipProviderFactory.MembershipProvider.ChangePassword(login, oldPassword, newPassword, out status);
        }

        /// <summary>
        /// Resets the user password by Administrator
        /// </summary>
        /// <param name="userID">The user ID</param>
        /// <param name="password">new password</param>
        /// <returns></returns>
        public static bool ResetPassword(int userID, string password)
        {
            return MembershipProviderFactory.MembershipProvider.ResetPasswordByAdmin(userID, password);
        }

        /// <summary>
        /// Gets the by ID.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <returns></returns>
        public static User GetByID(int userID)
        {
            return MembershipProviderFactory.MembershipProvider.GetUserByID(userID);
        }

        /// <summary>
        /// Story Points to Hours converter
        /// </summary>
        /// <param name="storyPoints">The story points</param>
        /// <returns>The hours</returns>
        public static double StoryPointsToHours(double storyPoints)
        {
            // Hours = story points × the logged-in user's Velocity. For example, 3 SP at velocity
            // 6 gives 18 hours.
            return storyPoints * GetLoggedUser().Velocity;
        }

        /// <summary>
        /// Hours to Story Points converter
        /// From User\'s Velocity
        /// </summary>
        /// <param name="hours">The hours</param>
        /// <returns>The Story Points</returns>
        public static double HoursToStoryPoints(double hours)
        {
            // Inverse of StoryPointsToHours: 18 hours at velocity 6 gives 3 SP. This is double
            // division, so a Velocity of 0 yields Infinity, or NaN for 0 hours, instead of an
            // exception.
            return hours / GetLoggedUser().Velocity;
        }

        /// <summary>
        /// Hours to Story Points
        /// From specified User\'s velocity
        /// </summary>
        /// <param name="hours">The hours</param>
        /// <param name="user">A user</param>
        /// <returns>The SP</returns>
        public static double HoursToStoryPoints(double hours, User user)
        {
            // Same conversion with an explicit user, so no login is needed. user must not be null.
            return hours / user.Velocity;
        }

        /// <summary>
        /// Gets the user profile ID by defaultRoleID
        /// </summary>
        /// <param name="defaultRoleID">default Role ID</param>
        /// <returns>User profile id</returns>
        public static int GetUserProfileID(int defaultRoleID)
        {
            // DAODashboardLayout.CreateDefaultLayout treats -1 as "no template profile for this
            // role".
            return MembershipProviderFactory.MembershipProvider.GetUserProfileID(defaultRoleID);
        }
    }
}
