/*
 * Checks users, passwords, the logged-on user, roles, teams, user-role relations and user settings
 * through the DAO facades and the providers from MembershipProviderFactory and ProviderFactory.
 * Each test builds its own users, projects and teams with Build and reads the results back,
 * sometimes through two lookups that must agree. Passwords and LoggedOnUser show the membership
 * provider following changed passwords, disabled users and the principal set by Build.LogOn.
 */
using System.Linq;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
using SCRUM.Core.DataProviders;
using SCRUM.Core.MembershipProviders;
using Xunit;

namespace SCRUM.Tests
{
    /// <summary>
    /// Users and membership, roles, teams, users in roles and user settings.
    /// </summary>
    public class PeopleTests
    {
        [Fact]
        public void Users()
        {
            User user = Build.User(defaultRoleID: 3);
            User other = Build.User();
            user.FullName = "Ada Lovelace";
            user.Velocity = 4;
            DAOUser.Update(user);

            Assert.Equal("Ada Lovelace", DAOUser.GetByLogin(user.Login).FullName);
            Assert.Equal(user.Login, DAOUser.GetUserByID(user.ID).Login);
            Assert.Equal(user.Login, DAOUser.GetByID(user.ID).Login);
            // The two lookups must return objects that Distinct treats as equal.
            Assert.Single(new[] { DAOUser.GetByLogin(user.Login), DAOUser.GetByID(user.ID) }.Distinct());
            // An upper-cased login and a lower-case part of the full name still match, so these
            // filters are expected to ignore case. The last argument matches the user's default
            // role 3, and -1 leaves the ID unfiltered.
            Assert.Equal(user.ID, DAOUser.GetUsers(-1, user.Login.ToUpper(), "lovelace", null, true, "", null, 3).Single().ID);
            Assert.Empty(DAOUser.GetUsers(user.ID, null, null, null, false, null, null, -1));
            // With velocity 4, 8 hours is expected to give 2.0 story points, and further down 3
            // points give 12.0 hours.
            Assert.Equal(2.0, DAOUser.HoursToStoryPoints(8, DAOUser.GetByID(user.ID)));
            Assert.True(DAOUser.ChangeFullName(user.Login, "A. L."));
            // An unknown login returns false instead of throwing.
            Assert.False(DAOUser.ChangeFullName("nobody-at-all", "x"));
            Assert.Equal("A. L.", DAOUser.GetByID(user.ID).FullName);
            // No profile exists for role 3, so -1 comes back. The upsert then makes sure role 2
            // has a profile.
            Assert.Equal(-1, DAOUser.GetUserProfileID(3));
            int profile = Db.Int("INSERT INTO user_profile (default_role_id) VALUES (2) ON CONFLICT (default_role_id) DO UPDATE SET default_role_id = 2 RETURNING id");
            Assert.Equal(profile, DAOUser.GetUserProfileID(2));

            Build.LogOn(user);
            // Without a user argument, the logged-on user's velocity is used.
            Assert.Equal(2.0, DAOUser.HoursToStoryPoints(8));
            Assert.Equal(12.0, DAOUser.StoryPointsToHours(3));

            DAOUser.DisableUser(user.Login);
            Assert.False(DAOUser.GetByID(user.ID).Enabled);
            DAOUser.Delete(other);
            Assert.Null(DAOUser.GetByID(other.ID));
        }

        [Fact]
        public void Passwords()
        {
            User user = Build.User(password: "first-password");
            string status;

            // A wrong old password fails, and so does a new one shorter than 6 characters, the
            // minimum the Configuration test expects. Neither failure changes the stored password,
            // so the following change still works.
            Assert.False(DAOUser.ChangePassword(user.Login, "wrong", "second-password", out status));
            Assert.Contains("old password", status);
            Assert.False(DAOUser.ChangePassword(user.Login, "first-password", "short", out status));
            Assert.Contains("6", status);
            Assert.True(DAOUser.ChangePassword(user.Login, "first-password", "second-password", out status));
            // Once changed, the original password is refused.
            Assert.False(DAOUser.ChangePassword(user.Login, "first-password", "third-password", out status));

            // ResetPassword needs no old password.
            Assert.True(DAOUser.ResetPassword(user.ID, "reset-password"));
            Assert.True(DAOUser.ChangePassword(user.Login, "reset-password", "fourth-password", out status));

            MembershipDataProvider membership = MembershipProviderFactory.MembershipProvider;
            Assert.True(membership.ValidateUser(user.Login, "fourth-password"));
            Assert.False(membership.ValidateUser(user.Login, "reset-password"));
            Assert.False(membership.ValidateUser("nobody-at-all", "fourth-password"));
            DAOUser.DisableUser(user.Login);
            // A disabled user fails validation even with the right password.
            Assert.False(membership.ValidateUser(user.Login, "fourth-password"));
        }

        [Fact]
        public void LoggedOnUser()
        {
            User user = Build.User();

            Build.LogOn(user);
            Assert.Equal(user.ID, DAOUser.GetLoggedUser().ID);
            // The membership user is expected to be the program's User, so the cast holds.
            Assert.Equal(user.ID, ((User)MembershipProviderFactory.MembershipProvider.GetUser(user.Login, true)).ID);
            // A Comment built from a login resolves its User through that login.
            Assert.Equal(user.ID, new Comment(0, "text", System.DateTime.Now, user.Login, null).User.ID);

            Build.LogOn(null);
            Assert.Null(DAOUser.GetLoggedUser());
            Assert.Null(MembershipProviderFactory.MembershipProvider.GetUser("nobody-at-all", false));
        }

        [Fact]
        public void Roles()
        {
            RoleDataProvider roles = MembershipProviderFactory.RoleProvider;
            Team team = DAOTeam.CreateTeam("team", Build.Project().ID);
            User developer = Build.User(defaultRoleID: 4);
            User master = Build.User(defaultRoleID: 4);
            DAOUserInRole.AddUserInRole(developer.ID, 4, team.ID);
            DAOUserInRole.AddUserInRole(master.ID, 3, team.ID);

            Assert.Equal(new[] { 1, 2, 3, 4 }, roles.GetRoles(false).Select(r => r.ID));
            // Passing true leaves out role 1.
            Assert.Equal(new[] { 2, 3, 4 }, roles.GetRoles(true).Select(r => r.ID));
            Assert.Equal("ScrumMaster", roles.GetRoleByID(3).Name);
            Assert.Null(roles.GetRoleByID(99));
            // The role comes from the team membership, while Build gave this user default role 4.
            Assert.Equal(3, DAORole.GetRoleForUser(master).ID);
            Assert.Equal(4, DAOUser.GetByID(developer.ID).Role.ID);
            Assert.Equal(developer.ID, roles.GetUsersInRoleInTeam("Developer", team.ID).Single().ID);
            // A team ID that does not exist returns an empty list, not null.
            Assert.Empty(roles.GetUsersInRoleInTeam("Developer", team.ID + 1000));
        }

        [Fact]
        public void Teams()
        {
            Project project = Build.Project();
            Team team = DAOTeam.CreateTeam("Red", project.ID);
            Team other = DAOTeam.CreateTeam("Blue", project.ID);
            User developer = Build.User();
            User master = Build.User();
            DAOUserInRole.AddUserInRole(developer.ID, 4, team.ID);
            DAOUserInRole.AddUserInRole(master.ID, 3, team.ID);
            DAOUserInRole.AddUserInRole(master.ID, 4, other.ID);

            Assert.Equal("Red", DAOTeam.GetTeam(team.ID).Name);
            // Blue, created second, is expected first, so the list is not in creation order.
            Assert.Equal(new[] { other.ID, team.ID }, DAOTeam.GetAllTeams(project.ID).Select(t => t.ID));
            Assert.Contains(DAOTeam.GetAllTeams(), t => t.ID == other.ID);
            // Team lists every team the user holds a role in.
            Assert.Equal(new[] { other.ID, team.ID }, DAOUser.GetByID(master.ID).Team.Select(t => t.ID));
            Assert.Equal(2, DAOUser.GetTeamMembers(team).Count);
            Assert.Equal(master.ID, DAOUser.GetTeamMembers(team, new Role(3, "ScrumMaster")).Single().ID);
            // A null team searches all teams for the role.
            Assert.Equal(2, DAOUser.GetTeamMembers(null, new Role(4, "Developer")).Count(u => u.ID == developer.ID || u.ID == master.ID));
            Assert.Contains(DAOUser.GetTeamMembers(), u => u.ID == developer.ID);

            DAOTeam.DeleteTeam(other.ID);
            Assert.Null(DAOTeam.GetTeam(other.ID));
            // Deleting Blue removes master's membership there and leaves only Red.
            Assert.Equal(team.ID, DAOTeam.GetTeamForUser(master).Single().ID);
        }

        [Fact]
        public void UsersInRoles()
        {
            Project project = Build.Project();
            Team team = DAOTeam.CreateTeam("team", project.ID);
            Team other = DAOTeam.CreateTeam("other", Build.Project().ID);
            User user = Build.User();
            DAOUserInRole.AddUserInRole(user.ID, 4, team.ID);
            // -1 means no filter, so filtering by the new project finds the single relation in it.
            UserInRole relation = DAOUserInRole.GetUsersInRole(-1, project.ID, -1).Single();

            Assert.Equal(user.ID, relation.UserID);
            Assert.Equal(relation.ID, DAOUserInRole.GetUsersInRole(relation.ID, -1, -1).Single().ID);
            Assert.Equal(relation.ID, DAOUserInRole.GetUsersInRole(-1, -1, team.ID).Single().ID);
            // The filters combine: the relation's ID together with another team finds nothing.
            Assert.Empty(DAOUserInRole.GetUsersInRole(relation.ID, -1, other.ID));

            // Role and team change in place under the same relation ID.
            DAOUserInRole.EditUserInRole(relation.ID, user.ID, 2, other.ID);
            UserInRole edited = DAOUserInRole.GetUsersInRole(relation.ID, -1, -1).Single();
            Assert.Equal(2, edited.RoleID);
            Assert.Equal(other.ID, edited.TeamID);

            DAOUserInRole.DeleteUserInRole(relation.ID);
            Assert.Empty(DAOUserInRole.GetUsersInRole(relation.ID, -1, -1));
        }

        [Fact]
        public void UserSettings()
        {
            DataProvider provider = ProviderFactory.Provider;
            User user = Build.User();
            Build.LogOn(user);

            // A new user has no settings until CreateDefaultSettings, which is expected to set the
            // language to en.
            Assert.Null(provider.GetSettingsForUser(user.ID));
            provider.CreateDefaultSettings(user.ID);
            Assert.Equal("en", provider.GetSettingsForUser(user.ID).Language);

            // The settings are stored for the ID passed first, here the logged-on user's.
            provider.UpdateSettingsForLoggedUser(DAOUser.GetLoggedUser().ID, new UserSettings(0, "de", "Dark"));
            UserSettings settings = provider.GetSettingsForUser(user.ID);
            Assert.Equal("de", settings.Language);
            Assert.Equal("Dark", settings.Theme);
        }
    }
}
