using System.Web.Security;
using SCRUM.Core.BusinessObjects;

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// The Membership Data Provider: ASP.NET's membership provider with the application's own
    /// user members.
    /// </summary>
    public abstract class MembershipDataProvider : MembershipProvider
    {
        /// <summary>
        /// Creates a user.
        /// </summary>
        /// <param name="user">The user to create; its Password is the plain password.</param>
        /// <returns>The created user, with its new ID.</returns>
        public abstract User CreateUser(User user);

        /// <summary>
        /// Disables a user.
        /// </summary>
        /// <param name="login">The login of the user.</param>
        /// <returns>True when a user was disabled.</returns>
        public abstract bool LockUser(string login);

        /// <summary>
        /// Gets a user by ID.
        /// </summary>
        /// <param name="id">The ID of the user.</param>
        /// <returns>The user, or null when none has that ID.</returns>
        public abstract User GetUserByID(int id);

        /// <summary>
        /// Gets the logged-on user.
        /// </summary>
        /// <returns>The user whose login is the current principal's name, or null when nobody is logged on.</returns>
        public abstract User GetUser();

        /// <summary>
        /// Changes a user's password.
        /// </summary>
        /// <param name="login">The login of the user.</param>
        /// <param name="oldPassword">The old password.</param>
        /// <param name="newPassword">The new password.</param>
        /// <param name="status">Says why the change failed, or that it was done.</param>
        /// <returns>True if the password was changed.</returns>
        public abstract bool ChangePassword(string login, string oldPassword, string newPassword, out string status);

        /// <summary>
        /// Sets a user's password without the old one.
        /// </summary>
        /// <param name="userID">The ID of the user.</param>
        /// <param name="password">The new password.</param>
        /// <returns>True if the password was set.</returns>
        public abstract bool ResetPasswordByAdmin(int userID, string password);

        /// <summary>
        /// Gets the ID of the user profile of a default role.
        /// </summary>
        /// <param name="defaultRoleID">The default role ID.</param>
        /// <returns>The profile ID, or -1 when the role has no profile.</returns>
        public abstract int GetUserProfileID(int defaultRoleID);
    }
}
