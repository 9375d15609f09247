/*
 * Exercises the comment, availability, work-progress, daily-scrum, burndown and configuration code
 * against the database. Each test builds its own objects through Build, then calls create, read,
 * update and delete methods and asserts on what comes back. WorkProgress depends on the logged-on
 * user set by Build.LogOn, which is thread state that stays set after the test. Burndown changes
 * the process time zone and restores it in a finally block. Configuration saves the shared
 * configuration file twice, so the file ends with its original width.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.Configuration;
using SCRUM.Core.DAO;
using Xunit;

namespace SCRUM.Tests
{
    /// <summary>
    /// Threads and comments, availability, work progress, daily scrum, burndown, configuration.
    /// </summary>
    public class CollaborationTests
    {
        [Fact]
        public void Discussion()
        {
            Task task = Build.Task();
            User user = Build.User();
            // Each CreateComment call on the task is expected to open a thread of its own, which
            // is why two calls give two threads. The fixed date makes the ToString text
            // predictable.
            DAOComment.CreateComment(user.Login, "first", new DateTime(2026, 1, 2), task);
            DAOComment.CreateComment(user.Login, "other thread", DateTime.Now, task);
            // First() relies on threads coming back in creation order, so this is the thread that
            // holds "first".
            Thread thread = DAOComment.GetAllThreadsForEntity(task.ID, "Task").First();
            Comment first = DAOComment.GetAllCommentsForThread(thread.ID).Single();
            // Passing first's ID makes the answer a reply to first, not a second top-level comment
            // in the thread.
            DAOComment.CreateNewComment(new Comment(0, "answer", DateTime.Now, user.Login, thread), first.ID);

            Assert.Equal(2, DAOComment.GetAllThreadsForEntity(task.ID, "Task").Count);
            // Threads are keyed by entity type as well as ID, so the same ID under "Bli" finds
            // nothing.
            Assert.Empty(DAOComment.GetAllThreadsForEntity(task.ID, "Bli"));
            Assert.Equal(task.ID, DAOComment.GetThreadByID(thread.ID).EntityID);
            Assert.Equal("first", DAOComment.GetAllCommentsForThread(thread.ID).Single().Text);
            // Only first is listed at the top level; the answer appears nested inside its
            // SubComments.
            Assert.Equal("answer", DAOComment.GetAllCommentsForThread(thread.ID).Single().SubComments.Single().Text);
            Assert.Equal("answer", DAOComment.GetSubCommentsForComment(first.ID).Single().Text);
            Assert.Equal(thread.ID, DAOComment.GetCommentByID(first.ID).InThread.ID);
            // A Comment built with nothing but an ID still resolves InThread. The property is
            // expected to load the thread from the ID.
            Assert.Equal(thread.ID, new Comment { ID = first.ID }.InThread.ID);
            // The count covers comments from both threads and includes the nested reply: first,
            // answer and other thread.
            Assert.Equal(3, DAOComment.GetCommentsForEntity(task.ID, "Task").Count);
            // Expected as the author's full name (Build.User always sets "Full Name"), a space,
            // the short date, then " :" and the text.
            Assert.Equal("Full Name " + new DateTime(2026, 1, 2).ToShortDateString() + " :first", first.ToString());

            thread.Text = "renamed";
            DAOComment.UpdateThread(thread);
            Assert.Equal("renamed", DAOComment.GetThreadByID(thread.ID).Text);
            first.Text = "edited";
            DAOComment.UpdateComment(first, -1);
            Assert.Equal("edited", DAOComment.GetCommentByID(first.ID).Text);
            // Deleting the reply leaves its parent in place, as the edit check above and the
            // thread delete below both rely on.
            DAOComment.DeleteComment(DAOComment.GetSubCommentsForComment(first.ID).Single());
            Assert.Empty(DAOComment.GetSubCommentsForComment(first.ID));

            // Deleting the thread is expected to remove its comments too, so only the second
            // thread's comment stays on the task.
            DAOComment.DeleteThread(thread);
            Assert.Null(DAOComment.GetThreadByID(thread.ID));
            Assert.Null(DAOComment.GetCommentByID(first.ID));
            Assert.Equal("other thread", DAOComment.GetCommentsForEntity(task.ID, "Task").Single().Text);
        }

        [Fact]
        public void Availability()
        {
            Team team = DAOTeam.CreateTeam("team", Build.Project().ID);
            User member = Build.User(), outsider = Build.User();
            // Only member joins the team, so outsider's availability must never appear in team
            // queries.
            DAOUserInRole.AddUserInRole(member.ID, 4, team.ID);
            DateTime day = new DateTime(2031, 3, 10);
            // away covers day through day plus 2, and other covers day through day plus 1.
            Availability away = DAOAvailability.CreateAvailability(new Availability(0, day, day.AddDays(2), "Holiday", "d", member.ID));
            Availability other = DAOAvailability.CreateAvailability(new Availability(0, day, day.AddDays(1), "Course", "d", outsider.ID));

            Assert.Equal("Holiday", DAOAvailability.GetAvailabilityByID(away.ID).Name);
            Assert.Equal(member.Login, DAOAvailability.GetAvailabilityByID(away.ID).User.Login);
            // A range ending on day overlaps both records even though it starts earlier. The
            // expected order is creation order.
            Assert.Equal(new[] { away.ID, other.ID }, DAOAvailability.GetAvailabilities(day.AddDays(-5), day).Select(a => a.ID));
            // A range starting at day plus 2 still hits away, whose end is that same day, so the
            // bounds count as inclusive. other ended a day earlier.
            Assert.Equal(new[] { away.ID }, DAOAvailability.GetAvailabilities(day.AddDays(2), day.AddDays(9)).Select(a => a.ID));
            Assert.Empty(DAOAvailability.GetAvailabilities(day.AddDays(3), day.AddDays(9)));
            Assert.Equal(away.ID, DAOAvailability.GetAvailabilityForTeam(team.ID, day, day).Single().ID);
            // A team ID of -1 is expected to cover members of any team. away shows up, but
            // outsider, who is in no team, does not.
            Assert.Contains(DAOAvailability.GetAvailabilityForTeam(-1, day, day), a => a.ID == away.ID);
            Assert.DoesNotContain(DAOAvailability.GetAvailabilityForTeam(-1, day, day), a => a.ID == other.ID);
            Assert.Equal(other.ID, DAOAvailability.GetAvailabilityForUser(outsider.ID, day, day).Single().ID);

            away.Name = "Ill";
            DAOAvailability.UpdateAvailability(away);
            Assert.Equal("Ill", DAOAvailability.GetAvailabilityByID(away.ID).Name);
            DAOAvailability.DeleteAvailability(away.ID);
            Assert.Null(DAOAvailability.GetAvailabilityByID(away.ID));
        }

        [Fact]
        public void WorkProgress()
        {
            Task task = Build.Task();
            User user = Build.User();
            // Logging on is needed because the four-argument AddProgress takes no login and is
            // expected to book the progress to the logged-on user.
            Build.LogOn(user);
            DAOWorkProgress.AddProgress(task.ID, new DateTime(2030, 5, 1), 2, "logged on");
            DAOWorkProgress.AddProgress(user.Login, task.ID, new DateTime(2030, 5, 3), 3, "by login");

            // Both records appear, in date order, whichever overload stored them.
            Assert.Equal(new[] { "logged on", "by login" }, DAOWorkProgress.GetProgressForUser(user).Select(p => p.Note));
            // A null bound leaves that side open. From the middle date onward only the later
            // record remains, and up to it only the earlier one.
            Assert.Equal("by login", DAOWorkProgress.GetProgressForUser(user, new DateTime(2030, 5, 2), null).Single().Note);
            Assert.Equal("logged on", DAOWorkProgress.GetProgressForUser(user, null, new DateTime(2030, 5, 2)).Single().Note);
            // Bounds equal to the two record dates still include both records.
            Assert.Equal(2, DAOWorkProgress.GetProgressForUser(user, new DateTime(2030, 5, 1), new DateTime(2030, 5, 3)).Count);

            // The type is fully qualified because this test method is also named WorkProgress.
            SCRUM.Core.BusinessObjects.WorkProgress progress = DAOWorkProgress.GetProgressForUser(user).First();
            Assert.Equal(task.Name, progress.TaskName);
            Assert.Equal(user.ID, progress.AssociatedUser.ID);
            progress.StoryPoints = 5;
            DAOWorkProgress.EditProgress(progress);
            Assert.Equal(5, DAOWorkProgress.GetProgressByID(progress.ID).StoryPoints);
            DAOWorkProgress.DeleteProgress(progress.ID);
            Assert.Null(DAOWorkProgress.GetProgressByID(progress.ID));
        }

        [Fact]
        public void DailyScrum()
        {
            User user = Build.User();
            DailyScrum today = DaoDailyScrum.CreateNewDailyScrumDetail(new DailyScrum(0, user.ID, DateTime.Now, "parser", "lexer", "none"));
            // An entry dated yesterday. GetAlldailyScrumDetails is expected to return only today's
            // entry, so Single finds the first one.
            DaoDailyScrum.CreateNewDailyScrumDetail(new DailyScrum(0, user.ID, DateTime.Now.AddDays(-1), "old", "old", "old"));

            Assert.Equal(today.ID, DaoDailyScrum.GetAlldailyScrumDetails(user).Single().ID);
            today.Problems = "build broken";
            DaoDailyScrum.UpdateDailyScrum(today);
            Assert.Equal("build broken", DaoDailyScrum.GetAlldailyScrumDetails(user).Single().Problems);
            DaoDailyScrum.DeleteDailyScrum(today.ID);
            Assert.Empty(DaoDailyScrum.GetAlldailyScrumDetails(user));
        }

        [Fact]
        public void Burndown()
        {
            // Day labels stay the sprint's days when this process is in another time zone than the server.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // ClearCachedData makes .NET reread the zone after TZ changes. Both steps are undone
            // in finally so that later tests see the old zone.
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            try
            {
                Release release = Build.Release(Build.Project());
                DateTime start = DateTime.Today.AddDays(-2);
                // A three-day sprint from two days ago to today, built directly so that its dates
                // are exact.
                Sprint sprint = DAOSprint.CreateNewSprint(new Sprint(0, "S", "d", start, start.AddDays(2)), release.ID);
                BLI bli = Build.Bli(Build.Story(sprint));
                Task task = Build.Task(bli, estimation: 10);
                // With the other task, the estimates total 16 hours at the start.
                Build.Task(bli, estimation: 6);
                User user = Build.User();
                // AddHours(10) keeps each entry inside its local day, which the day labels must
                // still match under the changed zone.
                DAOWorkProgress.AddProgress(user.Login, task.ID, start.AddHours(10), 4, "");
                DAOWorkProgress.AddProgress(user.Login, task.ID, start.AddDays(2).AddHours(10), 5, "");

                Assert.Equal(new[] { "Burndownchart for sprint", "user" }, DAOBurndownchart.GetChartTypes());
                var days = DAOBurndownchart.GetProgressForSprint(sprint.ID);
                // One point for each sprint day, with both ends included.
                Assert.Equal(new[] { start, start.AddDays(1), start.AddDays(2) }, days.Select(d => d.Date));
                // 16 − 4 = 12 on the first day, unchanged on the second, then 12 − 5 = 7 on the
                // third. Each day subtracts all progress logged up to that day.
                Assert.Equal(new[] { 12.0, 12.0, 7.0 }, days.Select(d => d.Remaining));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void Configuration()
        {
            Config config = ConfigManager.CurrentConfig;
            Assert.Equal("/Xml", config.DBProviderXml);
            Assert.Equal("/Xml", config.MembershipDBProviderXml);
            Assert.Equal(200, config.OutputConfiguration.DescriptionMaxLength);
            Assert.Equal(200, config.WidgetConfiguration.MinimalWidth);
            Assert.Equal(6, config.MembershipConfiguration.MinimalRequiredPasswordLength);

            config.WidgetConfiguration.MinimalWidth = 321;
            // Save writes the shared in-memory config to ConfigManager.fileName. The width is set
            // back right after, so the file is the only place that still holds 321.
            ConfigManager.Save();
            config.WidgetConfiguration.MinimalWidth = 200;
            Config saved;
            using (FileStream file = File.OpenRead(ConfigManager.fileName))
                saved = (Config)new XmlSerializer(typeof(Config)).Deserialize(file);
            // The second save puts 200 back on disk before any assert can fail and leave 321
            // behind.
            ConfigManager.Save();

            Assert.Equal(321, saved.WidgetConfiguration.MinimalWidth);
            Assert.Equal("/Xml", saved.DBProviderXml);
            Assert.Equal(6, saved.MembershipConfiguration.MinimalRequiredPasswordLength);
        }
    }
}
