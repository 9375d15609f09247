using System;
using System.Collections.Generic;

using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a user\'s dashboard layout.
    /// </summary>
    public class DashboardLayout
    {
        #region Member Fields
        /// <summary>
        /// Filled on first read of Tabs for the currently logged-on user, then kept for the life of
        /// this instance.
        /// </summary>
        private IList<WidgetTab> tabs;
        private WidgetTab activeTab;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardLayout"/> class.
        /// </summary>
        public DashboardLayout()
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the tabs.
        /// </summary>
        /// <value>The tabs.</value>
        public IList<WidgetTab> Tabs
        {
            // Only the first read queries the store. Later changes in the store are not seen
            // unless Tabs is set again. Setting it to null makes the next read reload.
            get
            {
                if (tabs == null)
                {
                    tabs = DAOWidgetTab.GetTabs();
                }
                return tabs;
            }
            set { tabs = value; }
        }

        /// <summary>
        /// Gets or sets the active tab.
        /// </summary>
        /// <value>The active tab.</value>
        public WidgetTab ActiveTab
        {
            // Cached after the first read and has no setter. A later DAOWidgetTab.SetActive call
            // does not change the tab this instance reports.
            get
            {
                if (activeTab == null)
                {
                    activeTab = DAOWidgetTab.GetActiveTab();
                }
                return activeTab;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts a widget in the active tab and in a specified column of that tab.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="widget">The widget.</param>
        public void InsertWidget(WidgetColumn column, Widget widget)
        {
            // ActiveTab must also be an element of Tabs, or the membership check in the
            // four-argument overload throws.
            InsertWidget(ActiveTab, column, widget);
        }

        /// <summary>
        /// Inserts a widget in the active tab and in a specified column and index of that tab.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="widget">The widget.</param>
        /// <param name="index">The index where the widget will be inserted.</param>
        public void InsertWidget(WidgetColumn column, Widget widget, int index)
        {
            InsertWidget(ActiveTab, column, widget, index);
        }

        /// <summary>
        /// Inserts a widget in the specified tab and in the specified column of that tab.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="column">The column.</param>
        /// <param name="widget">The widget.</param>
        public void InsertWidget(WidgetTab tab, WidgetColumn column, Widget widget)
        {
            // With no index given, the widget goes to position 0, the top of the column.
            InsertWidget(tab, column, widget, 0);
        }

        /// <summary>
        /// Inserts a widget in the specified tab, column and index of that tab.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="column">The column.</param>
        /// <param name="widget">The widget.</param>
        /// <param name="index">The index where the widget will be inserted.</param>
        public void InsertWidget(WidgetTab tab, WidgetColumn column, Widget widget, int index)
        {
            // IndexOf finds the tab through WidgetTab's Equals, so the tab must be an element of
            // Tabs, not just a tab from the store.
            if (Tabs.IndexOf(tab) == -1)
            {
                throw new ArgumentException("Specified tab is not part of the dashboard layout.", "tab");
            }

            // tab.Order is used as a position in Tabs, and column.Order as a position in Columns.
            // Each Order must equal the element's list index, e.g. a tab with Order 2 must sit at
            // Tabs[2].
            if (Tabs[tab.Order].Columns.IndexOf(column) == -1)
            {
                throw new ArgumentException("Specified column is not part of the specified tab.", "column");
            }

            Tabs[tab.Order].Columns[column.Order].InsertWidget(widget, index);
        }
        #endregion
    }
}
