using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;


namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for widget view and write rights.
    /// </summary>
    public static class DAOWidgetRight
    {

        #region WidgetRightProvider

        /// <summary>
        /// Gathers data for Widget rights for specific role from database
        /// </summary>
        /// <param name="widgetTypeID">ID of the widget type</param>
        /// <param name="roleID">ID for specific role</param>
        /// <returns>WidgetRights business object</returns>
        public static IList<WidgetRight> GetWidgetRights(int widgetTypeID, int roleID)
        {
            // Widget type comes first here, but AddViewRight takes the role first. Both are ints,
            // so a swap still compiles.
            return ProviderFactory.Provider.GetWidgetRights(widgetTypeID, roleID);
        }



        /// <summary>
        /// Changes write right for a widget
        /// </summary>
        /// <param name="rightID">ID for certain right</param>
        /// <param name="right">1 - to be able to modify widget data, 0 - not to be able to modify widget data</param>
        public static void UpdateWriteRight(int rightID, bool right)
        {
            // True allows widget data to be changed, false leaves it read-only. The right is found
            // by its own ID, not by role and widget.
            ProviderFactory.Provider.UpdateWriteRight(rightID, right);
        }
        /// <summary>
        /// Adds view right for widget view (it should be visible for the role)
        /// </summary>
        /// <param name="roleID">ID of the role which will see the widget</param>
        /// <param name="widgetTypeID">ID of the widget type</param>
        public static void AddViewRight(int roleID, int widgetTypeID)
        {
            ProviderFactory.Provider.AddViewRight(roleID, widgetTypeID);
        }
        /// <summary>
        /// Removes view right /it will not be visible for user
        /// </summary>
        /// <param name="rightID">ID of the relation between user and widget</param>
        public static void RemoveViewRight(int rightID)
        {
            // Removes by the right's own ID, not by role and widget type.
            ProviderFactory.Provider.RemoveViewRight(rightID);
        }
        /// <summary>
        /// Gets the rights of the user to see and modify specific widget
        /// </summary>
        /// <param name="userID">ID of the user</param>
        /// <param name="widgetTypeID">ID of the widget type</param>
        /// <returns>Rights of the user for the widget</returns>
        public static UserRightForWidget GetUserRightForWidget(int userID, int widgetTypeID)
        {
            return ProviderFactory.Provider.GetUserRightForWidget(userID, widgetTypeID);
        }

        #endregion //WidgetRightProvider
    }
}
