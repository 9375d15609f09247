using System.Collections.Generic;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning WidgetColumns.
    /// </summary>
    public static class DAOWidgetColumn
    {
        /// <summary>
        /// Gets all columns for a specified tab.
        /// </summary>
        /// <param name="tab">The tab for which the columns will be fetched.</param>
        /// <returns>The columns for this tab.</returns>
        public static IList<WidgetColumn> GetColumns(WidgetTab tab)
        {
            return ProviderFactory.Provider.GetColumns(tab);
        }

        /// <summary>
        /// Gets the column for a specific widget.
        /// </summary>
        /// <param name="widget">The widget for which the column will be fetched.</param>
        /// <returns>The column containing the widget.</returns>
        public static WidgetColumn GetColumn(Widget widget)
        {
            return ProviderFactory.Provider.GetColumn(widget);
        }

        /// <summary>
        /// Deletes a widget column.
        /// </summary>
        /// <param name="widgetColumn">The widget column.</param>
        public static void DeleteColumn(WidgetColumn widgetColumn)
        {
            ProviderFactory.Provider.DeleteColumn(widgetColumn);
        }

        /// <summary>
        /// Adds a column to a tab.
        /// </summary>
        /// <param name="widgetColumn">The widget column.</param>
        /// <param name="tab">The tab.</param>
        /// <param name="before">if set to <c>true</c> [before].</param>
        public static void AddColumn(WidgetColumn widgetColumn, WidgetTab tab, bool before)
        {
            ProviderFactory.Provider.AddColumn(widgetColumn, tab, before);
        }

        /// <summary>
        /// Copies the column for tab.
        /// Gets the widgets from the old column and copies them in the new column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="tab">The tab.</param>
        public static void CopyColumnForTab(WidgetColumn column, WidgetTab tab)
        {
            // The new column is created first so its ID can receive the copied widgets. tab must
            // already hold the new tab's ID and owner, which DAOWidgetTab.CopyTabForUser sets
            // before calling here.
            int columnID = ProviderFactory.Provider.CopyColumnForTab(column, tab.ID);

            // Widgets are read from the source column, so column must still describe the original,
            // not the copy.
            IList<Widget> widgets = DAOWidget.GetWidgets(column);

            // The copied widgets are owned by tab.UserID, the user receiving the copy.
            DAOWidget.CopyWidgetsIntoColumn(widgets, columnID, tab.UserID);
        }
    }
}
