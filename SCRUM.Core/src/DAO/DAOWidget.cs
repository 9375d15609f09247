using SCRUM.Core.DataProviders;
using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.MembershipProviders;
using System.Data.Odbc;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static facade that forwards widget calls to the configured data provider.
    /// </summary>
    public static class DAOWidget
    {
        /// <summary>
        /// Returns a widgetsList with all Widgets of the specified widget column
        /// </summary>
        /// <param name="column">The column to get the widgets for</param>
        /// <returns>A list with widgets</returns>
        public static IList<Widget> GetWidgets(WidgetColumn column)
        {
            return ProviderFactory.Provider.GetWidgets(column);
        }

        /// <summary>
        /// Gets the widget for the given ID
        /// </summary>
        /// <param name="id">The ID of the widget to retrieve</param>
        /// <returns>A widget for the given ID</returns>
        public static Widget GetWidgetByID(int id)
        {
            return ProviderFactory.Provider.GetWidgetByID(id);
        }

        /// <summary>
        /// Creates a new Widget for the logged in user
        /// </summary>
        /// <param name="widgetTypeID">The widget type ID</param>
        /// <param name="order">The order of the widget</param>
        /// <param name="columnID">The ID of the column the widget belongs to</param>
        public static void CreateNewWidget(int widgetTypeID, int order, int columnID)
        {
            // The owner is always the logged-in user, read from the membership provider at call
            // time.
            ProviderFactory.Provider.CreateNewWidget(widgetTypeID, order, columnID, MembershipProviderFactory.MembershipProvider.GetUser().ID);
        }

        /// <summary>
        /// Deletes a widget
        /// </summary>
        /// <param name="widget">The widget to delete</param>
        public static void DeleteWidget(Widget widget)
        {
            ProviderFactory.Provider.DeleteWidget(widget);
        }

        /// <summary>
        /// Changes the order of a widget
        /// </summary>
        /// <param name="widget">The widget to change</param>
        /// <param name="up">bool on whether to move up or down</param>
        public static void ChangeWidgetOrder(Widget widget, bool up)
        {
            // Direction only; the provider decides how the neighbouring widget's order changes.
            ProviderFactory.Provider.ChangeWidgetOrder(widget, up);
        }

        /// <summary>
        /// Copies a given set of widgets to a widget column of a user
        /// </summary>
        /// <param name="widgetsToCopy">The widgets to copy</param>
        /// <param name="columnID">The ID of the column the widgets should be copied to</param>
        /// <param name="userID">The ID of the user that copies the widgets</param>
        public static void CopyWidgetsIntoColumn(IList<Widget> widgetsToCopy, int columnID, int userID)
        {
            ProviderFactory.Provider.CopyWidgetsIntoColumn(widgetsToCopy, columnID, userID);
        }

    }
}
