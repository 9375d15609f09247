/*
 * Creates test objects through the program's own providers and DAO facades. Each builder takes the
 * parent object it belongs under, so Task() can chain project, release, sprint, story, BLI and
 * task in that order. Every name gets a random suffix from Unique, so runs against the same
 * database do not clash. LogOn replaces the thread's current principal, which the tests then
 * expect the logged-on-user lookups to follow.
 */
using System;
using System.Security.Principal;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
using SCRUM.Core.DataProviders;

namespace SCRUM.Tests
{
    /// <summary>
    /// Makes the objects a test needs through the program's own DAO facades and providers.
    /// </summary>
    public static class Build
    {
        public static string Unique(string prefix)
        {
            // The "N" format gives 32 hex digits with no dashes, and only the first 10 are kept.
            // Unique("P") therefore yields P followed by 10 hex characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static Project Project()
        {
            // The object is built with ID 0, and callers use the ID of the returned object
            // instead.
            return ProviderFactory.Provider.CreateProject(new Project(0, 1, Unique("P"), "d", 10, 0, DateTime.Today, "c", DateTime.Now));
        }

        public static Release Release(Project project)
        {
            return ProviderFactory.Provider.CreateRelease(new Release(0, Unique("R"), "d", DateTime.Today, DateTime.Today.AddMonths(3)), project.ID);
        }

        public static Sprint Sprint(Release release, int startsInDays = 0)
        {
            // The sprint ends 13 days after its start, so it spans 14 calendar days. startsInDays
            // shifts both ends: 7 gives a sprint from 7 to 20 days after today.
            return DAOSprint.CreateNewSprint(new Sprint(0, Unique("S"), "d", DateTime.Today.AddDays(startsInDays), DateTime.Today.AddDays(startsInDays + 13)), release.ID);
        }

        public static UserStory Story(Sprint sprint)
        {
            // A null sprint is passed on as a null ID instead of being dereferenced; the other
            // builders need a non-null parent.
            return DAOUserStory.CreateNewUserStory(new UserStory(0, 0, Unique("U"), "d", 5, 1, 0, 0, 1, DateTime.Now), sprint == null ? (int?)null : sprint.ID);
        }

        public static BLI Bli(UserStory story)
        {
            return DAOBli.CreateNewBli(new BLI(0, Unique("B"), 1, "d", 0, 1, 3, 0, 1, DateTime.Now), story.ID);
        }

        public static Task Task(BLI bli, double estimation = 8)
        {
            return ProviderFactory.Provider.CreateTask(new Task(0, Unique("T"), "d", estimation, 1, 0, 1, DateTime.Now, 0), bli.ID);
        }

        /// <summary>A task with its whole chain above it.</summary>
        public static Task Task()
        {
            // The chain is built inside-out, so one call adds one new object at every level.
            return Task(Bli(Story(Sprint(Release(Project())))));
        }

        public static User User(int defaultRoleID = 4, string password = "secret1", int velocity = 2)
        {
            return DAOUser.Create(new User(0, Unique("u"), password, "Full Name", "mail@example.org", true, "123", "im", "d", defaultRoleID, velocity));
        }

        /// <summary>Makes the user the logged-on one (null: nobody).</summary>
        public static void LogOn(User user)
        {
            // With a null user, the principal gets an identity with an empty name rather than no
            // principal. LoggedOnUser expects GetLoggedUser to return null in that case.
            System.Threading.Thread.CurrentPrincipal = user == null
                ? new GenericPrincipal(new GenericIdentity(""), null)
                : new GenericPrincipal(new GenericIdentity(user.Login), null);
        }
    }
}
