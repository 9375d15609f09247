using System;
using System.Collections.Generic;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;
using SCRUM.Core.MembershipProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning WidgetTabs.
    /// </summary>
    public static class DAOWidgetTab
    {
        /// <summary>
        /// Gets all tabs for the currently logged on user.
        /// </summary>
        /// <returns></returns>
        public static IList<WidgetTab> GetTabs()
        {
            // The user comes from the membership provider's GetUser on every call, so these
            // methods act on whoever is logged in. With nobody logged in, the provider receives
            // that result as is.
            return ProviderFactory.Provider.GetTabs(MembershipProviderFactory.MembershipProvider.GetUser());
        }

        /// <summary>
        /// Gets the active tab for the currently logged on user.
        /// </summary>
        /// <returns></returns>
        public static WidgetTab GetActiveTab()
        {
            return ProviderFactory.Provider.GetActiveTab(MembershipProviderFactory.MembershipProvider.GetUser());
        }

        /// <summary>
        /// Gets the tab for a specified column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        public static WidgetTab GetTab(WidgetColumn column)
        {
            return ProviderFactory.Provider.GetTab(column);
        }

        /// <summary>
        /// Sets the specified tab to active.
        /// </summary>
        /// <param name="tab">The tab.</param>
        public static void SetActive(WidgetTab tab)
        {
            ProviderFactory.Provider.SetTabActive(tab, MembershipProviderFactory.MembershipProvider.GetUser());
        }

        /// <summary>
        /// Adds a tab.
        /// </summary>
        /// <param name="name">The name.</param>
        public static void AddTab(String name)
        {
            // The new tab's order is the current tab count, which appends it. With tabs ordered 0
            // to 2, it gets 3. This only holds while orders run from 0 with no gaps.
            ProviderFactory.Provider.CreateTab(name, MembershipProviderFactory.MembershipProvider.GetUser(), GetTabs().Count);
        }

        /// <summary>
        /// Deletes the tab.
        /// </summary>
        /// <param name="widgetTab">The widget tab.</param>
        public static void DeleteTab(WidgetTab widgetTab)
        {
            ProviderFactory.Provider.DeleteTab(widgetTab);
        }

        /// <summary>
        /// Fixes the order.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="deletedTabID">The deleted tab ID.</param>
        public static void FixOrder(int userID, int deletedTabID)
        {
            ProviderFactory.Provider.FixOrder(userID, deletedTabID);
        }

        /// <summary>
        /// Renames the specified widget tab.
        /// </summary>
        /// <param name="widgetTab">The widget tab.</param>
        public static void Rename(WidgetTab widgetTab)
        {
            ProviderFactory.Provider.Rename(widgetTab);
        }

        /// <summary>
        /// Gets the tabs for user profile.
        /// Used when creating new trial users.
        /// </summary>
        /// <param name="userProfileID">users profile ID. Default tabs</param>
        /// <returns>collection of tabs</returns>
        public static IList<WidgetTab> GetTabsForProfile(int userProfileID)
        {
            return ProviderFactory.Provider.GetTabsForProfile(userProfileID);
        }

        /// <summary>
        /// Copies the tab for user.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="userID">The user ID.</param>
        public static void CopyTabForUser(WidgetTab tab, int userID)
        {
            // Columns are read from tab while it still carries the source tab's ID. Its ID is
            // overwritten only afterwards.
            int tabID = ProviderFactory.Provider.CopyTabForUser(tab, userID);

            IList<WidgetColumn> columns = DAOWidgetColumn.GetColumns(tab);

            // tab is changed in place. After this call the caller's object describes the copy and
            // its new owner, not the profile tab.
            tab.ID = tabID;
            tab.UserID = userID;

            for (int c = 0; c < columns.Count; c++)
            {
                // Each column copy uses the tab.ID and tab.UserID set just above.
                DAOWidgetColumn.CopyColumnForTab(columns[c], tab);
            }
        }
    }
}
