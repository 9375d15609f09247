/*
 * Checks the per-user dashboard: tabs hold ordered columns, columns hold ordered widgets, and
 * widgets have types, view and write rights, and settings. Most tests start from NewDashboard,
 * which logs on a fresh user, so tab and column calls that take no user act on that user's
 * dashboard only. Orders are expected to stay zero-based and without gaps after inserts, moves and
 * deletes. DefaultLayouts shows a role profile's layout being copied to a new user. Db adds rows
 * that no DAO call creates and reads back stored columns.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
using Xunit;

namespace SCRUM.Tests
{
    /// <summary>
    /// Tabs, columns, widgets and their settings, widget types and rights, default layouts.
    /// </summary>
    public class DashboardTests
    {
        /// <summary>
        /// CreateWidgetType returns nothing, so the new type is looked up again by its unique name.
        /// </summary>
        private static WidgetType NewWidgetType(bool enabled = true)
        {
            string name = Build.Unique("W");
            DAOWidgetType.CreateWidgetType(name, "description", enabled);
            return DAOWidgetType.GetAllWidgetTypes().Single(t => t.Name == name);
        }

        /// <summary>A new logged-on user with one tab of two columns.</summary>
        private static WidgetTab NewDashboard()
        {
            // The new user has no tabs yet, so Single can only find the tab added next.
            Build.LogOn(Build.User());
            DAOWidgetTab.AddTab("Main");
            WidgetTab tab = DAOWidgetTab.GetTabs().Single();
            // The first call adds a 300-wide column. Calling again with that column and false
            // gives a second 300-wide column after it, so every test starts with exactly two.
            DAOWidgetColumn.AddColumn(new WidgetColumn(0, 0, 300, tab.ID), tab, true);
            DAOWidgetColumn.AddColumn(DAOWidgetColumn.GetColumns(tab).Single(), tab, false);
            return tab;
        }

        [Fact]
        public void Tabs()
        {
            WidgetTab main = NewDashboard();
            DAOWidgetTab.AddTab("Second");
            DAOWidgetTab.AddTab("Third");
            // GetTabs is ordered, so index 1 is Second.
            WidgetTab second = DAOWidgetTab.GetTabs()[1];
            DAOWidgetTab.SetActive(second);
            // Making main active again must clear Second, which the single-active assert checks.
            DAOWidgetTab.SetActive(main);
            second.Name = "Renamed";
            DAOWidgetTab.Rename(second);

            Assert.Equal(new[] { "Main", "Renamed", "Third" }, DAOWidgetTab.GetTabs().Select(t => t.Name));
            Assert.Equal(main.ID, DAOWidgetTab.GetActiveTab().ID);
            Assert.Single(DAOWidgetTab.GetTabs(), t => t.Active);
            // The second column of main leads back to main.
            Assert.Equal(main.ID, DAOWidgetTab.GetTab(DAOWidgetColumn.GetColumns(main)[1]).ID);

            // DeleteTab is followed by FixOrder for the deleted tab's user and ID, which is
            // expected to renumber the remaining tabs 0 and 1. The tab's columns are expected to
            // be gone as well.
            DAOWidgetTab.DeleteTab(main);
            DAOWidgetTab.FixOrder(main.UserID, main.ID);
            Assert.Equal(new[] { 0, 1 }, DAOWidgetTab.GetTabs().Select(t => t.Order));
            Assert.Equal(0, Db.Int("SELECT count(*) FROM widget_column WHERE tab_id = @p0", main.ID));
            DAOWidgetTab.AddTab("Fourth");
            // A new tab goes after the last one, at order 2.
            Assert.Equal(2, DAOWidgetTab.GetTabs().Single(t => t.Name == "Fourth").Order);
        }

        [Fact]
        public void Layout()
        {
            WidgetTab main = NewDashboard();
            DAOWidgetTab.AddTab("Other");
            DAOWidgetTab.SetActive(main);
            WidgetType type = NewWidgetType();
            Widget widget = new Widget(0, type.Name, 0, type.ID);
            // The layout is expected to load the logged-on user's tabs, with main, the active tab,
            // as ActiveTab.
            DashboardLayout layout = new DashboardLayout();
            WidgetColumn left = layout.ActiveTab.Columns[0], right = layout.ActiveTab.Columns[1];

            // The same widget object is inserted three times: at the end of left, at index 1 of
            // left, and into right through the overload that also takes a tab.
            layout.InsertWidget(left, widget);
            layout.InsertWidget(left, widget, 1);
            layout.InsertWidget(main, right, widget);
            WidgetType second = NewWidgetType();
            // Inserting the second type at index 1 moves the earlier copy down, giving type,
            // second, type with orders 0 to 2.
            layout.InsertWidget(main, left, new Widget(0, second.Name, 0, second.ID), 1);

            Assert.Equal(2, layout.Tabs.Count);
            Assert.Equal(new[] { type.ID, second.ID, type.ID }, DAOWidget.GetWidgets(left).Select(w => w.TypeID));
            Assert.Equal(new[] { 0, 1, 2 }, DAOWidget.GetWidgets(left).Select(w => w.Order));
            Assert.Single(DAOWidget.GetWidgets(right));
            WidgetTab otherUsersTab = new WidgetTab(-5, "x", 0, 0, false);
            // A tab that is not in the layout, or a column that is not in the tab, is rejected
            // with ArgumentException.
            Assert.Throws<ArgumentException>(() => layout.InsertWidget(otherUsersTab, left, widget));
            Assert.Throws<ArgumentException>(() => layout.InsertWidget(main, new WidgetColumn(-5, 0, 0, main.ID), widget));
        }

        [Fact]
        public void Columns()
        {
            WidgetTab tab = NewDashboard();
            WidgetColumn left = DAOWidgetColumn.GetColumns(tab)[0], right = DAOWidgetColumn.GetColumns(tab)[1];
            WidgetType type = NewWidgetType();
            DAOWidget.CreateNewWidget(type.ID, 0, left.ID);
            Widget widget = DAOWidget.GetWidgets(left).Single();

            Assert.Equal(left.ID, DAOWidgetColumn.GetColumn(widget).ID);
            Assert.Equal(left.ID, widget.Column.ID);
            DAOWidgetColumn.AddColumn(right, tab, true);
            // The unknown new column's ID is mapped to -1. The expected order then reads left,
            // new, right, so adding with true next to right places the new column before it.
            Assert.Equal(new[] { left.ID, -1, right.ID }, DAOWidgetColumn.GetColumns(tab).Select(c => c.ID == left.ID || c.ID == right.ID ? c.ID : -1));
            Assert.Equal(new[] { 0, 1, 2 }, DAOWidgetColumn.GetColumns(tab).Select(c => c.Order));
            Assert.All(DAOWidgetColumn.GetColumns(tab), c => Assert.Equal(300, c.Width));

            // Deleting left is expected to renumber the rest from 0 and to delete left's widget
            // along with it.
            DAOWidgetColumn.DeleteColumn(left);
            Assert.Equal(new[] { 0, 1 }, DAOWidgetColumn.GetColumns(tab).Select(c => c.Order));
            Assert.Null(DAOWidget.GetWidgetByID(widget.ID));
        }

        [Fact]
        public void Widgets()
        {
            WidgetTab tab = NewDashboard();
            WidgetColumn column = DAOWidgetColumn.GetColumns(tab)[0], other = DAOWidgetColumn.GetColumns(tab)[1];
            WidgetType first = NewWidgetType(), second = NewWidgetType(), third = NewWidgetType();
            // first at order 0 pushes third down, and second at order 1 lands between them, which
            // gives first, second, third.
            DAOWidget.CreateNewWidget(third.ID, 0, column.ID);
            DAOWidget.CreateNewWidget(first.ID, 0, column.ID);
            DAOWidget.CreateNewWidget(second.ID, 1, column.ID);
            Widget top = DAOWidget.GetWidgets(column)[0];

            Assert.Equal(new[] { first.ID, second.ID, third.ID }, DAOWidget.GetWidgets(column).Select(w => w.TypeID));
            Assert.Equal(first.Name, DAOWidget.GetWidgetByID(top.ID).Type);
            // The widget row stores the logged-on user's ID even though CreateNewWidget takes no
            // user.
            Assert.Equal(DAOUser.GetLoggedUser().ID, Db.Int("SELECT user_id FROM widget WHERE id = @p0", top.ID));

            // Moving the top widget up (true) is expected to change nothing. Moving it down
            // (false) swaps it with the next one.
            DAOWidget.ChangeWidgetOrder(top, true);
            Assert.Equal(new[] { first.ID, second.ID, third.ID }, DAOWidget.GetWidgets(column).Select(w => w.TypeID));
            DAOWidget.ChangeWidgetOrder(top, false);
            Assert.Equal(new[] { second.ID, first.ID, third.ID }, DAOWidget.GetWidgets(column).Select(w => w.TypeID));
            DAOWidget.DeleteWidget(DAOWidget.GetWidgets(column)[0]);
            // After deleting the top widget, the remaining orders close up to 0 and 1.
            Assert.Equal(new[] { 0, 1 }, DAOWidget.GetWidgets(column).Select(w => w.Order));

            // The copies keep the source order.
            DAOWidget.CopyWidgetsIntoColumn(DAOWidget.GetWidgets(column), other.ID, tab.UserID);
            Assert.Equal(new[] { first.ID, third.ID }, DAOWidget.GetWidgets(other).Select(w => w.TypeID));
        }

        [Fact]
        public void WidgetSettings()
        {
            WidgetTab tab = NewDashboard();
            WidgetType type = NewWidgetType();
            DAOWidget.CreateNewWidget(type.ID, 0, DAOWidgetColumn.GetColumns(tab)[0].ID);
            Widget widget = DAOWidget.GetWidgets(DAOWidgetColumn.GetColumns(tab)[0]).Single();
            var provider = SCRUM.Core.DataProviders.ProviderFactory.Provider;

            // Defaults give rows and color. The widget's own settings below give rows and
            // pageSize, and its rows overrides the default.
            provider.SaveDefaultWidgetSettings(widget, new StringDictionary { { "rows", "10" }, { "color", "blue" } });
            provider.SaveWidgetSettings(widget, new StringDictionary { { "rows", "5" }, { "pageSize", "20" } });
            // A save and then an update of the same key leave only the last value, for an existing
            // key (pageSize) and a new one (title).
            provider.SaveWidgetSetting(widget, "pageSize", "30");
            provider.UpdateWidgetSetting(widget, "pageSize", "50");
            provider.SaveWidgetSetting(widget, "title", "Mine");
            provider.UpdateWidgetSetting(widget, "title", "Ours");
            StringDictionary settings = provider.LoadWidgetSettings(widget);
            Assert.Equal("5", settings["rows"]);
            Assert.Equal("50", settings["pageSize"]);
            Assert.Equal("blue", settings["color"]);
            Assert.Equal("Ours", settings["title"]);
            // Five rows: the two defaults plus the widget's own rows, pageSize and title. A key
            // set in both places is stored twice, and the second pageSize save did not add a row.
            Assert.Equal(5, Db.Int("SELECT count(*) FROM widget_setting WHERE widget_id = @p0", widget.ID));

            provider.DeleteSetting(widget, "pageSize");
            provider.DeleteSetting(widget, "rows");
            provider.DeleteSetting(widget, "title");
            settings = provider.LoadWidgetSettings(widget);
            // With the widget's own value deleted, rows falls back to the default 10. Keys with no
            // default disappear.
            Assert.Equal("10", settings["rows"]);
            Assert.False(settings.ContainsKey("title"));
            Assert.False(settings.ContainsKey("pageSize"));
        }

        [Fact]
        public void DefaultLayouts()
        {
            // The upsert on default_role_id returns the profile for role 1 whether or not it
            // already existed. The delete then clears old tabs, so the copy has exactly one tab.
            int profile = Db.Int("INSERT INTO user_profile (default_role_id) VALUES (1) ON CONFLICT (default_role_id) DO UPDATE SET default_role_id = 1 RETURNING id");
            Db.Value("DELETE FROM widget_tab WHERE profile_id = @p0", profile);
            WidgetType type = NewWidgetType();
            int tab = Db.Int("INSERT INTO widget_tab (profile_id, name, tab_order) VALUES (@p0, 'Admin', 0) RETURNING id", profile);
            int column = Db.Int("INSERT INTO widget_column (tab_id, column_order, width) VALUES (@p0, 0, 400) RETURNING id", tab);
            Db.Value("INSERT INTO widget (column_id, widget_type_id, widget_order) VALUES (@p0, @p1, 0)", column, type.ID);

            User admin = Build.User(defaultRoleID: 1);
            // Runs before logging on, so the layout is expected to follow the user passed in, not
            // the logged-on one.
            DAODashboardLayout.CreateDefaultLayout(admin);
            Build.LogOn(admin);
            WidgetTab copy = DAOWidgetTab.GetTabs().Single();
            Assert.Equal("Admin", copy.Name);
            Assert.Equal(400, copy.Columns.Single().Width);
            Assert.Equal(type.ID, copy.Columns.Single().Widgets.Single().TypeID);
            // Copied widget rows carry the new user's ID.
            Assert.Equal(admin.ID, Db.Int("SELECT user_id FROM widget WHERE id = @p0", copy.Columns.Single().Widgets.Single().ID));
            // The profile keeps its own tab after the copy.
            Assert.Single(DAOWidgetTab.GetTabsForProfile(profile));

            User developer = Build.User(defaultRoleID: 4);
            DAODashboardLayout.CreateDefaultLayout(developer);
            // Copying for the developer leaves the still-logged-on admin's tabs untouched.
            Assert.Equal("Admin", DAOWidgetTab.GetTabs().Single().Name);
            Build.LogOn(developer);
            // The developer, with default role 4, is expected to get a single tab named Start.
            Assert.Equal("Start", DAOWidgetTab.GetTabs().Single().Name);
        }

        [Fact]
        public void WidgetTypesAndRights()
        {
            WidgetType seen = NewWidgetType(), hidden = NewWidgetType(), disabled = NewWidgetType(enabled: false);
            Team team = DAOTeam.CreateTeam("team", Build.Project().ID);
            User user = Build.User(defaultRoleID: 4);
            DAOUserInRole.AddUserInRole(user.ID, 3, team.ID);
            // seen gets view rights for roles 4 and 3, disabled for 4 only, and hidden for none.
            DAOWidgetRight.AddViewRight(4, seen.ID);
            DAOWidgetRight.AddViewRight(3, seen.ID);
            DAOWidgetRight.AddViewRight(4, disabled.ID);
            Build.LogOn(user);

            // The list is filtered to the three new types because others exist. Only seen passes,
            // so a disabled type is left out even with a view right.
            Assert.Equal(new[] { seen.ID }, DAOWidgetType.GetAllAvailableWidgetTypes().Where(t => new[] { seen.ID, hidden.ID, disabled.ID }.Contains(t.ID)).Select(t => t.ID));
            seen.Description = "changed";
            DAOWidgetType.SaveWidgetType(seen);
            Assert.Equal("changed", DAOWidgetType.GetWidgetTypeByID(seen.ID).Description);

            WidgetRight right = DAOWidgetRight.GetWidgetRights(seen.ID, 3).Single();
            // A role of -1 returns seen's rights for every role: the two added above.
            Assert.Equal(2, DAOWidgetRight.GetWidgetRights(seen.ID, -1).Count);
            UserRightForWidget before = DAOWidgetRight.GetUserRightForWidget(user.ID, seen.ID);
            Assert.True(before.CanSee);
            // View rights start without write.
            Assert.False(before.CanModify);
            // Granting write on the role-3 right lets the user modify, because the team membership
            // gives them role 3.
            DAOWidgetRight.UpdateWriteRight(right.ID, true);
            Assert.True(DAOWidgetRight.GetUserRightForWidget(user.ID, seen.ID).CanModify);
            Assert.False(DAOWidgetRight.GetUserRightForWidget(user.ID, hidden.ID).CanSee);

            DAOUserInRole.DeleteUserInRole(DAOUserInRole.GetUsersInRole(-1, -1, team.ID).Single().ID);
            // Without the team membership only default role 4 is left, and its right has no write.
            Assert.False(DAOWidgetRight.GetUserRightForWidget(user.ID, seen.ID).CanModify);
            DAOWidgetRight.RemoveViewRight(DAOWidgetRight.GetWidgetRights(seen.ID, 4).Single().ID);
            Assert.False(DAOWidgetRight.GetUserRightForWidget(user.ID, seen.ID).CanSee);
            // A user with default role 0 and no team has no rights to disabled, despite its role-4
            // view right.
            User roleless = Build.User(defaultRoleID: 0);
            UserRightForWidget none = DAOWidgetRight.GetUserRightForWidget(roleless.ID, disabled.ID);
            Assert.False(none.CanSee || none.CanModify);
        }
    }
}
