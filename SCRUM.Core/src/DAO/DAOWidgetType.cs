using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;
using SCRUM.Core.MembershipProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static facade that forwards widget type calls to the configured data provider; it keeps no
    /// state of its own.
    /// </summary>
    public static class DAOWidgetType
    {
        /// <summary>
        /// Gets all available widget types based of the widget types flags
        /// </summary>
        /// <returns>Returns a list of WidgetType objects</returns>
        public static IList<WidgetType> GetAllAvailableWidgetTypes()
        {
            // The current user from the membership provider is passed along so the provider can
            // filter types by that user.
            return ProviderFactory.Provider.GetAllAvailableWidgetTypes(MembershipProviderFactory.MembershipProvider.GetUser());
        }

        /// <summary>
        /// Returns all widget types
        /// </summary>
        /// <returns>Returns all widget types</returns>
        public static IList<WidgetType> GetAllWidgetTypes()
        {
            return ProviderFactory.Provider.GetAllWidgetTypes();
        }

        /// <summary>
        /// Gets a widget type based on the given ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>Returns a WidgetType object</returns>
        public static WidgetType GetWidgetTypeByID(int ID)
        {
            return ProviderFactory.Provider.GetWidgetTypeByID(ID);
        }

        /// <summary>
        /// Saves a widget type to the database
        /// </summary>
        /// <param name="widgetType">The widget type to update</param>
        public static void SaveWidgetType(WidgetType widgetType)
        {
            ProviderFactory.Provider.SaveWidgetType(widgetType);
        }

        /// <summary>
        /// Takes the raw fields rather than a WidgetType, so the caller does not need an ID before
        /// the row exists.
        /// </summary>
        public static void CreateWidgetType(string name, string description, bool enabled)
        {
            ProviderFactory.Provider.CreateWidgetType(name, description, enabled);
        }


    }
}
