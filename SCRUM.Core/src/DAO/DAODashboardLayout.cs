using System.Collections.Generic;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning DashboardLayouts.
    /// </summary>
    public static class DAODashboardLayout
    {
        /// <summary>
        /// Creates the default layout for the specified user.
        /// </summary>
        /// <param name="newUser">The new user.</param>
        public static void CreateDefaultLayout(User newUser)
        {
            // -1 means no template profile exists for the user's default role.
            int userProfileID = DAOUser.GetUserProfileID(newUser.DefaultRoleID);

            if (userProfileID != -1)
            {

                // Copies every tab of the profile, with its columns and widgets, to the new user.
                CopyDashboardLayout(userProfileID, newUser.ID);
            }
            else
            {
                // The tab goes to newUser, after the tabs it already has.
                ProviderFactory.Provider.CreateTab("Start", newUser, ProviderFactory.Provider.GetTabs(newUser).Count);
            }
        }

        /// <summary>
        /// Copies the dashboard layout.
        /// </summary>
        /// <param name="userProfileID">The user profile ID.</param>
        /// <param name="userID">The user ID.</param>
        public static void CopyDashboardLayout(int userProfileID, int userID)
        {
            IList<WidgetTab> tabs = DAOWidgetTab.GetTabsForProfile(userProfileID);

            for (int t = 0; t < tabs.Count; t++)
            {
                DAOWidgetTab.CopyTabForUser(tabs[t], userID);
            }
        }
    }
}
