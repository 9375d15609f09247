/*
 * Exercises the planning data layer end to end against a live database, building a project tree
 * from the top down with the Build helpers and then checking reads, filtered queries, updates and
 * cascading deletes. Each test reaches the data through the shared provider P, the static DAO
 * classes, or both. The filtered queries take one ID per level and use -1 (and in one call 0) for
 * levels the test leaves open. Each test deletes what it checks and asserts what a delete takes
 * with it and what it only detaches.
 */
using System;
using System.Linq;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
using SCRUM.Core.DataProviders;
using Xunit;

namespace SCRUM.Tests
{
    /// <summary>
    /// Projects, releases, sprints, user stories, backlog items, tasks and states.
    /// </summary>
    public class PlanningTests
    {
        /// <summary>
        /// Reads ProviderFactory.Provider on every access, so all tests use whichever provider the
        /// factory holds at that moment.
        /// </summary>
        private static DataProvider P { get { return ProviderFactory.Provider; } }

        [Fact]
        public void Projects()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Team team = DAOTeam.CreateTeam("team", project.ID);
            project.Name = "renamed";
            P.UpdateProject(project);

            Assert.Equal("renamed", P.GetProjectById(project.ID).Name);
            Assert.Contains(P.GetAllProjects(), p => p.ID == project.ID);
            // Only the release filter is set, so the single project that owns the release is
            // expected back.
            Assert.Equal(project.ID, P.GetAllProjects(-1, release.ID, -1).Single().ID);
            Assert.Equal(project.ID, P.GetAllProjects(-1, -1, team.ID).Single().ID);
            // The project filter and a release from a second, new project match no row together,
            // which shows the filters are combined rather than tried one by one.
            Assert.Empty(P.GetAllProjects(project.ID, Build.Release(Build.Project()).ID, -1));
            Assert.Equal(project.ID, P.GetProjectByReleaseID(release.ID).ID);
            Assert.Equal(project.ID, P.GetProjectByTeam(team.ID).ID);
            Assert.Equal(release.ID, P.GetProjectById(project.ID).Releases.Single().ID);
            Assert.Equal(State.StateTypes.Project, project.State.Type);

            // After the delete the lookup by ID is expected to return null, not throw.
            P.DeleteProject(project.ID);
            Assert.Null(P.GetProjectById(project.ID));
        }

        [Fact]
        public void Releases()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Sprint sprint = Build.Sprint(release);
            release.Name = "R2";
            // UpdateRelease takes the owning project ID next to the release.
            P.UpdateRelease(release, project.ID);

            Assert.Equal("R2", P.GetReleaseById(release.ID).Name);
            Assert.Equal(release.ID, P.GetReleaseBySprintID(sprint.ID).ID);
            Assert.Equal(release.ID, DAORelease.GetAllReleasesForProject(project.ID).Single().ID);
            Assert.Equal(release.ID, P.GetAllReleases(-1, project.ID, sprint.ID).Single().ID);
            Assert.Contains(P.GetAllReleases(), r => r.ID == release.ID);

            P.DeleteRelease(release.ID);
            Assert.Null(P.GetReleaseById(release.ID));
            // Deleting the release is expected to remove its sprint as well.
            Assert.Null(DAOSprint.GetSprintById(sprint.ID));
        }

        [Fact]
        public void Sprints()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Sprint sprint = Build.Sprint(release);
            // Starts 30 days ahead so that it counts as a future sprint, unlike the default one
            // built above.
            Sprint future = Build.Sprint(release, startsInDays: 30);
            UserStory story = Build.Story(sprint);
            sprint.Name = "S2";
            DAOSprint.UpdateSprint(sprint, release.ID);

            Assert.Equal("S2", DAOSprint.GetSprintById(sprint.ID).Name);
            Assert.Equal(sprint.ID, DAOSprint.GetSprintByUserStoryID(story.ID).ID);
            // Both sprints are expected back in this exact order: the one created first, then the
            // later-starting one.
            Assert.Equal(new[] { sprint.ID, future.ID }, DAOSprint.GetAllSprintsForRelease(release.ID).Select(s => s.ID));
            Assert.Equal(2, DAOSprint.GetAllSprintsForProject(project.ID).Count);
            // Only the project and story filters are set; the story sits in the first sprint, so
            // that sprint alone matches.
            Assert.Equal(sprint.ID, DAOSprint.GetAllSprints(project.ID, -1, -1, story.ID).Single().ID);
            Assert.Contains(DAOSprint.GetAllSprints(), s => s.ID == future.ID);
            Assert.Contains(DAOSprint.GetAllFutureSprints(), s => s.ID == future.ID);
            Assert.DoesNotContain(DAOSprint.GetAllFutureSprints(), s => s.ID == sprint.ID);

            DAOSprint.DeleteSprint(sprint);
            // DeleteSprint takes either the object or its ID.
            DAOSprint.DeleteSprint(future.ID);
            Assert.Empty(DAOSprint.GetAllSprintsForRelease(release.ID));
            // The story outlives its sprint: its SprintID is expected to fall back to 0 instead of
            // the story being deleted.
            Assert.Equal(0, DAOUserStory.GetUserStoryByID(story.ID).SprintID);
        }

        [Fact]
        public void UserStories()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Sprint sprint = Build.Sprint(release);
            Sprint other = Build.Sprint(release);
            UserStory story = Build.Story(sprint);
            // Built with no sprint, so it should show up among the unassigned stories.
            UserStory loose = Build.Story(null);
            BLI bli = Build.Bli(story);
            // Adds the attachment with raw SQL through Db.Value, binding the story ID to @p0.
            Db.Value("INSERT INTO attachment (user_story_id, name, path) VALUES (@p0, 'spec', '/files/spec.pdf')", story.ID);
            story.Name = "U2";
            DAOUserStory.UpdateUserStory(story);

            UserStory read = DAOUserStory.GetUserStoryByID(story.ID);
            Assert.Equal("U2", read.Name);
            Assert.Equal(sprint.Name, read.SprintName);
            Assert.Equal(bli.ID, read.BacklogItems.Single().ID);
            Assert.Equal("spec", read.Attachments.Single().Name);
            Assert.Equal(story.ID, DAOUserStory.GetUserStoryByBliID(bli.ID).ID);
            Assert.Equal(story.ID, DAOUserStory.GetAllUserStoriesForSprint(sprint.ID).Single().ID);
            Assert.Equal(story.ID, DAOUserStory.GetAllUserStoriesForRelease(release.ID).Single().ID);
            Assert.Equal(story.ID, DAOUserStory.GetAllUserStoriesForProject(project.ID).Single().ID);
            // Leaves unused filters at 0 or -1 and still expects only the story that holds this
            // BLI.
            Assert.Equal(story.ID, DAOUserStory.GetAllUserStories(0, -1, sprint.ID, 0, bli.ID).Single().ID);
            Assert.Contains(DAOUserStory.GetAllUserStories(), s => s.ID == loose.ID);
            Assert.Contains(DAOUserStory.GetUnassignedStories(), s => s.ID == loose.ID);
            Assert.Equal("", DAOUserStory.GetUserStoryByID(loose.ID).SprintName);

            // This overload also moves the story to the given sprint.
            DAOUserStory.UpdateUserStory(story, other.ID);
            Assert.Equal(other.ID, DAOUserStory.GetUserStoryByID(story.ID).SprintID);
            // A null sprint ID unassigns the story, returning it to the unassigned list.
            DAOUserStory.UpdateUserStorySprint(story.ID, null);
            Assert.Contains(DAOUserStory.GetUnassignedStories(), s => s.ID == story.ID);
            DAOUserStory.UpdateUserStorySprint(loose.ID, sprint.ID);
            Assert.Equal(loose.ID, DAOUserStory.GetAllUserStoriesForSprint(sprint.ID).Single().ID);

            DAOUserStory.DeleteUserStory(story);
            DAOUserStory.DeleteUserStory(loose.ID);
            Assert.Null(DAOUserStory.GetUserStoryByID(story.ID));
            // Deleting the story is expected to delete its BLI too.
            Assert.Null(DAOBli.GetBliByID(bli.ID));
        }

        [Fact]
        public void BacklogItems()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Sprint sprint = Build.Sprint(release);
            UserStory story = Build.Story(sprint);
            UserStory other = Build.Story(sprint);
            BLI bli = Build.Bli(story);
            Task task = Build.Task(bli);

            // The type table is keyed by string IDs, not ints.
            Assert.Equal("Feature", DAOBli.GetBliTypes()["1"]);
            Assert.Equal(story.Name, DAOBli.GetBliByID(bli.ID).UserStoryName);
            Assert.Equal(task.ID, DAOBli.GetBliByID(bli.ID).Tasks.Single().ID);
            Assert.Equal(bli.ID, DAOBli.GetBliByTask(task).ID);
            Assert.Equal(bli.ID, DAOBli.GetAllBlisForUserStory(story.ID).Single().ID);
            Assert.Equal(bli.ID, DAOBli.GetAllBlisForSprint(sprint.ID).Single().ID);
            Assert.Equal(bli.ID, DAOBli.GetAllBlisForRelease(release.ID).Single().ID);
            Assert.Equal(bli.ID, DAOBli.GetAllBlisForProject(project.ID).Single().ID);
            Assert.Equal(bli.ID, DAOBli.GetBlis(project.ID, release.ID, sprint.ID, story.ID, bli.ID, task.ID).Single().ID);
            // The other story has no BLIs yet, so filtering by it yields nothing.
            Assert.Empty(DAOBli.GetBlis(project.ID, -1, -1, other.ID, -1, -1));
            Assert.Contains(DAOBli.GetAllBlis(), b => b.ID == bli.ID);

            bli.Name = "moved";
            // Besides saving the rename, passing other.ID moves the BLI to the other story.
            DAOBli.UpdateBli(bli, other.ID);
            BLI read = DAOBli.GetBliByID(bli.ID);
            Assert.Equal("moved", read.Name);
            Assert.Equal(other.ID, read.UserStory.ID);

            DAOBli.DeleteBli(bli);
            Assert.Null(DAOBli.GetBliByID(bli.ID));
            // The BLI's task goes with it.
            Assert.Null(DAOTask.GetTaskByID(task.ID));
            // Deletes by ID, covering the second overload.
            DAOBli.DeleteBli(Build.Bli(other).ID);
            Assert.Empty(DAOBli.GetAllBlisForUserStory(other.ID));
        }

        [Fact]
        public void Tasks()
        {
            Project project = Build.Project();
            Release release = Build.Release(project);
            Sprint sprint = Build.Sprint(release);
            UserStory story = Build.Story(sprint);
            BLI bli = Build.Bli(story);
            BLI other = Build.Bli(story);
            Task task = Build.Task(bli);
            Task done = Build.Task(bli);
            Team team = DAOTeam.CreateTeam("team", project.ID);
            User worker = Build.User();
            User teammate = Build.User();
            // Both users join the team with the same role, so both count as team members for the
            // user-exclusion queries below.
            DAOUserInRole.AddUserInRole(worker.ID, 4, team.ID);
            DAOUserInRole.AddUserInRole(teammate.ID, 4, team.ID);

            DAOTask.UpdateTaskState(done.ID, "Done");
            P.AddAssociatedUser(task.ID, worker.ID);
            task.Name = "T2";
            // Renames the task and moves it to the other BLI in one call.
            P.UpdateTask(task, other.ID);

            Assert.Equal("T2", DAOTask.GetTaskByID(task.ID).Name);
            Assert.Equal(other.ID, DAOTask.GetTaskByID(task.ID).BliID);
            // Once the task has moved, only the done task is left under the first BLI.
            Assert.Equal(done.ID, DAOTask.GetAllTasksForBli(bli).Single().ID);
            Assert.Equal(done.ID, P.GetAllTasks(bli, 3).Single().ID);
            // Trace: the only task still on the BLI was set to Done, so filter 3 returns it,
            // filter 1 returns nothing and -1 returns it alone.
            Assert.Empty(P.GetAllTasks(bli, 1));
            Assert.Single(P.GetAllTasks(bli, -1));
            Assert.Equal(task.ID, P.GetAllTasks(project.ID, release.ID, sprint.ID, story.ID, other.ID, -1).Single().ID);
            // Only the project filter is set, and the project holds exactly the two tasks built
            // above.
            Assert.Equal(2, P.GetAllTasks(project.ID, -1, -1, -1, -1, -1).Count);
            Assert.Equal(task.ID, P.GetAllUsersTasks(worker.ID).Single().ID);
            Assert.Equal(worker.ID, DAOTask.GetTaskByID(task.ID).AssignedUsers.Single().ID);
            // Of the two team members, only the one not assigned to the task is left.
            Assert.Equal(teammate.ID, DAOUser.GetUsersExceptTaskUsers(team, task).Single().ID);
            Assert.DoesNotContain(DAOUser.GetUsersExceptTaskUsers(task.ID), u => u.ID == worker.ID);
            Assert.Contains(DAOUser.GetUsersExceptTaskUsers(task.ID), u => u.ID == teammate.ID);

            P.RemoveAssociatedUser(task.ID, worker.ID);
            // Removing the only assigned user leaves the task with no users.
            Assert.Empty(DAOUser.GetUsers(task));
            P.DeleteTask(task.ID);
            Assert.Null(DAOTask.GetTaskByID(task.ID));
        }

        [Fact]
        public void States()
        {
            // Built with ID 0; the test then reads it back by state.ID, so CreateNewState is
            // expected to assign the new ID.
            State state = new State(0, "Review", State.StateTypes.Task);
            DAOState.CreateNewState(state);

            Assert.Equal("Review", DAOState.GetStateForType(state.ID, State.StateTypes.Task).Name);
            // The same ID under another state type is expected to find nothing, so a state is
            // looked up by ID and type together.
            Assert.Null(DAOState.GetStateForType(state.ID, State.StateTypes.Bli));
            // Saving Task state 2 unchanged must keep its name InProgress.
            DAOState.UpdateState(DAOState.GetStateForType(2, State.StateTypes.Task));
            Assert.Equal("InProgress", DAOState.GetStateForType(2, State.StateTypes.Task).Name);
            Assert.Equal("Planned", State.DefaultState(State.StateTypes.Sprint).Name);
            // The Bli states are expected to be exactly IDs 1, 2 and 3, in that order.
            Assert.Equal(new[] { 1, 2, 3 }, DAOState.GetAllStatesForType(State.StateTypes.Bli).Select(s => s.ID));
            // With no argument, Build.Task creates the whole chain above the task; each level is
            // expected to start in state New.
            Task task = Build.Task();
            Assert.Equal("New", task.State.Name);
            Assert.Equal("New", task.BacklogItem.State.Name);
            Assert.Equal("New", task.BacklogItem.UserStory.State.Name);
            DAOTask.UpdateTaskState(task.ID, "InProgress");
            // Setting the state by name InProgress is expected to store the Task state whose ID is
            // 2.
            Assert.Equal(2, DAOTask.GetTaskByID(task.ID).State.ID);

            state.Name = "Reviewed";
            DAOState.UpdateState(state);
            Assert.Equal("Reviewed", DAOState.GetStateForType(state.ID, State.StateTypes.Task).Name);
            // After deletion, lookup by the same ID and type returns null.
            DAOState.DeleteState(state);
            Assert.Null(DAOState.GetStateForType(state.ID, State.StateTypes.Task));
        }
    }
}
