using SCRUM.Core.BusinessObjects;
using SCRUM.Core.MembershipProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Roles.
    /// </summary>
    public static class DAORole
    {
        /// <summary>
        /// Gets the highest role of a user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>The user's role, or null when the user has none.</returns>
        public static Role GetRoleForUser(User user)
        {
            return MembershipProviderFactory.RoleProvider.GetRoleForUser(user);
        }
    }
}
