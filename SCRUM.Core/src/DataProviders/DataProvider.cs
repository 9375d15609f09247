using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Threading;
using SCRUM.Core.BusinessObjects;
using Thread=SCRUM.Core.BusinessObjects.Thread;

namespace SCRUM.Core.DataProviders
{
	public abstract class DataProvider : ProviderBase
	{
		#region Project Methods
		/// <summary>
		/// Creates a new project.
		/// </summary>
		/// <param name="project">The Project object to save.</param>
		public abstract Project CreateProject(Project project);
		/// <summary>
		/// Updates the project in the database.
		/// </summary>
		/// <param name="project">Project object to update.</param>
		public abstract void UpdateProject(Project project);
		/// <summary>
		/// Deletes a project from the database.
		/// </summary>
		/// <param name="id">ID of the project to delete</param>
		public abstract void DeleteProject(int id);
		/// <summary>
		/// Gets all the filtered projects. If any of the parameters = -1, no filtering is done by that parameter.
		/// </summary>
		/// <param name="projectID">The ID of the project.</param>
		/// <param name="releaseID">The ID of the release.</param>
		/// <param name="teamID">The ID of the team.</param>
		/// <returns>IList with all the Project objects who match the filter criteria.</returns>
		public abstract IList<Project> GetAllProjects(int projectID, int releaseID, int teamID);
		/// <summary>
		/// Gets all the projects from the database.
		/// </summary>
		/// <returns>IList with projects</returns>
		public abstract IList<Project> GetAllProjects();
		/// <summary>
		/// Gets the project by id.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <returns>Project object with the ID specified. Null if no project with the ID specified found.</returns>
		public abstract Project GetProjectById(int projectId);

        /// <summary>
        /// Gets the project by release id.
        /// </summary>
        /// <param name="releaseID">ID of release to find project for.</param>
        /// <returns>Project object that contains the release with that ID. Null if not found.</returns>
        public abstract Project GetProjectByReleaseID(int releaseID);

        /// <summary>
        /// Gets the project for team
        /// </summary>
        /// <param name="teamID">ID of the team we are retrieving the project for</param>
        /// <returns>Project that team is assigned to</returns>
        public abstract Project GetProjectByTeam(int teamID);
		#endregion

		#region Release Methods
		/// <summary>
		/// Creates a new release in the database.
		/// </summary>
		/// <param name="release">The Release object to save in DB.</param>
		/// <param name="projectId">The ID of the project where the release willreside.</param>
		public abstract Release CreateRelease(Release release, int projectId);
		/// <summary>
		/// Updates the release in the database.
		/// </summary>
		/// <param name="release">The Release object to update in the DB.</param>
		/// <param name="projectId">ID of the project to which the release belongs.</param>
		public abstract void UpdateRelease(Release release, int projectId);
		/// <summary>
		/// Deletes a release from the database.
		/// </summary>
		/// <param name="releaseId">The ID of the release to delete.</param>
		public abstract void DeleteRelease(int releaseId);
		/// <summary>
		/// Gets all the filtered releases.
		/// If any of the parameters is set to -1, the filter for that parameter will not be set;
		/// </summary>
		/// <param name="releaseID">Filter parameter.</param>
		/// <param name="projectID">Filter parameter</param>
		/// <param name="sprintID">Filter parameter</param>
		/// <returns>IList of Release objects that match the filter criteria.</returns>
		public abstract IList<Release> GetAllReleases(int releaseID, int projectID, int sprintID);
		/// <summary>
		/// Gets all releases in the database.
		/// </summary>
		/// <returns>IList of Release objects.</returns>
		public abstract IList<Release> GetAllReleases();
		/// <summary>
		/// Gets the release with the unique ID specified.
		/// </summary>
		/// <param name="releaseId">Unique identifier of release to get.</param>
		/// <returns>Release object with the ID mattching the parameter or null if no release with that ID was found.</returns>
		public abstract Release GetReleaseById(int releaseId);

        /// <summary>
        /// Gets the release for sprint id
        /// </summary>
        /// <param name="sprintID">Sprint id to get the release for</param>
        /// <returns>Release that contains the sprint id, or null if no release was found</returns>
        public abstract Release GetReleaseBySprintID(int sprintID);

        /// <summary>
		/// Gets all releases for project.
        /// </summary>
		/// <param name="projectID">Unique identifier of a project.</param>
        /// <returns>IList of Release objects.</returns>
        public abstract IList<Release> GetAllReleasesForProject(int projectID);

		#endregion

		#region Sprint Methods
		/// <summary>
		/// Creates the sprint in the database.
		/// </summary>
		/// <param name="sprint">Sprint object to create in DB.</param>
		/// <param name="releaseId">ID of the release where the sprint is to be created.</param>
		public abstract Sprint CreateSprint(Sprint sprint, int releaseId);
		/// <summary>
		/// Updates the sprint in the database.
		/// </summary>
		/// <param name="sprint">Sprint to update in the DB.</param>
		/// <param name="releaseId">ID of the release to which the sprint belongs.</param>
		public abstract void UpdateSprint(Sprint sprint, int releaseId);
		/// <summary>
		/// Deletes the sprint from the database.
		/// </summary>
		/// <param name="sprintId">ID of the sprint to delete.</param>
		public abstract void DeleteSprint(int sprintId);
        /// <summary>
        /// Gets the sprint associated with a user story
        /// </summary>
        /// <param name="userStoryID">ID of the user story that the sprint belongs to</param>
        /// <returns>A Sprint object</returns>
        public abstract Sprint GetSprintByUserStoryID(int userStoryID);
		/// <summary>
		/// Gets all sprints for a release.
		/// </summary>
		/// <param name="releaseID">ID of the release to which the sprints belong.</param>
		/// <returns>IList of Sprint objects.</returns>
		public abstract IList<Sprint> GetAllSprintsForRelease(int releaseID);
		/// <summary>
		/// Gets all sprints in a project.
		/// </summary>
		/// <param name="projectID">Unique identifier for the project.</param>
		/// <returns>IList of Sprint objects.</returns>
		public abstract IList<Sprint> GetAllSprintsForProject(int projectID);
		/// <summary>
		/// Gets all sprints in the database.
		/// </summary>
		/// <returns>IList of Sprint objects.</returns>
		public abstract IList<Sprint> GetAllSprints();
		/// <summary>
		/// Gets the filtered sprints.
		/// </summary>
		/// <param name="projectID">ID of the project. Set to -1 if no filtering is to be applied for this parameter.</param>
		/// <param name="releaseID">ID of the release. Set to -1 if no filtering is to be applied for this parameter.</param>
		/// <param name="sprintID">ID of the sprint. Set to -1 if no filtering is to be applied for this parameter.</param>
		/// <param name="userStoryID">ID of the user story. Set to -1 if no filtering is to be applied for this parameter.</param>
		/// <returns>IList of Sprint objects that match the filters.</returns>
		public abstract IList<Sprint> GetAllSprints(int projectID, int releaseID, int sprintID, int userStoryID);
        /// <summary>
        /// Gets all future sprints.
        /// </summary>
        /// <returns>IList of Sprint objects.</returns>
        public abstract IList<Sprint> GetAllFutureSprints();
		/// <summary>
		/// Gets the sprint with the unique ID specified.
		/// </summary>
		/// <param name="sprintId">Unique identifier of sprint to get.</param>
		/// <returns>Sprint object if a match is found for the ID specified, otherwise null.</returns>
		public abstract Sprint GetSprintById(int sprintId);
		#endregion

		#region User Story Methods
		/// <summary>
		/// Creates the user story in the database.
		/// </summary>
		/// <param name="userStory">UserStory object to create in the database.</param>
		/// <param name="sprintID">Unique identifier for the sprint. Pass null if the story is not in a sprint.</param>
        public abstract UserStory CreateUserStory(UserStory userStory, int? sprintID);
		/// <summary>
		/// Updates the user story in the database.
		/// </summary>
		/// <param name="userStory">UserStory to update in the database.</param>
		/// <param name="sprintID">ID of the sprint to which the user story belongs.</param>
		public abstract void UpdateUserStory(UserStory userStory, int sprintID);
		/// <summary>
		/// Updates the user story in the database.
		/// </summary>
		/// <param name="userStory">UserStory to update in the database.</param>
		public abstract void UpdateUserStory(UserStory userStory);
		/// <summary>
		/// Deletes the user story with the given ID from the database.
		/// </summary>
		/// <param name="userStoryID">ID of user story to delete.</param>
		public abstract void DeleteUserStory(int userStoryID);
		/// <summary>
		/// Gets the user story with the specified Unique ID.
		/// </summary>
		/// <param name="userStoryID">Unique identifier.</param>
		/// <returns>UserStory object matching the Unique ID specified, otherwise null.</returns>
		public abstract UserStory GetUserStoryByID(int userStoryID);
		/// <summary>
		/// Gets the user story by BLI id.
		/// </summary>
		/// <param name="bliID">The BLI ID.</param>
		/// <returns>Null if user story with a given BLI ID was not found, or UserStory if found.</returns>
		public abstract UserStory GetUserStoryByBliID(int bliID);
		/// <summary>
		/// Gets all user stories for sprint.
		/// </summary>
		/// <param name="sprintID">Unique identifier of the sprint.</param>
		/// <returns>IList of UserStory objects.</returns>
		public abstract IList<UserStory> GetAllUserStoriesForSprint(int sprintID);
		/// <summary>
		/// Gets all user stories for release.
		/// </summary>
		/// <param name="releaseID">Unique identifier of the release.</param>
		/// <returns>IList of UserStory objects.</returns>
		public abstract IList<UserStory> GetAllUserStoriesForRelease(int releaseID);
		/// <summary>
		/// Gets all user stories for project.
		/// </summary>
		/// <param name="projectID">Unique identifier of project.</param>
		/// <returns>IList of UserStory objects.</returns>
		public abstract IList<UserStory> GetAllUserStoriesForProject(int projectID);
		/// <summary>
		/// Gets all user stories in the database.
		/// </summary>
		/// <returns>IList of UserStory objects.</returns>
		public abstract IList<UserStory> GetAllUserStories();
		/// <summary>
		/// Gets all filtered user stories in the database.
		/// </summary>
		/// <param name="projectID">ID of project. Pass -1 if you do not want to filter by project.</param>
		/// <param name="releaseID">ID of release. Pass -1 if you do not want to filter by release.</param>
		/// <param name="sprintID">ID of sprint. Pass -1 if you do not want to filter by sprint.</param>
		/// <param name="userStoryID">ID of user story. Pass -1 if you do not want to filter by user story.</param>
		/// <param name="bliID">ID of a bli. Pass -1 if you do not want to filter by bli.</param>
		public abstract IList<UserStory> GetAllUserStories(int projectID, int releaseID, int sprintID, int userStoryID, int bliID);

		/// <summary>
		/// Updates the user story belonging to sprint id. If the ID specified is null, the story is set as unassigned.
		/// </summary>
		/// <param name="userStoryID">ID of userStory to relocate to another sprint.</param>
		/// <param name="sprintID">New sprint where the story will be assigned to or null if the story should be unassigned.</param>
		public abstract void UpdateUserStorySprint(int userStoryID, int? sprintID);
		/// <summary>
		/// Gets all unassigned user stories.
		/// </summary>
		/// <returns>IList of UserStory objects.</returns>
		public abstract IList<UserStory> GetUnassignedStories();
		#endregion

		#region BLI Methods
		/// <summary>
		/// Creates the bli in the database.
		/// </summary>
		/// <param name="bli">BLI to create in the database.</param>
		/// <param name="userStoryID">ID of the user story under which the BLI is to be created.</param>
		public abstract BLI CreateBli(BLI bli, int userStoryID);
		/// <summary>
		/// Updates the bli in the database and moves it to the parent user story specified by ID.
		/// </summary>
		/// <param name="bli">BLI to update.</param>
		/// <param name="sprintID">UserStoryID under which the BLI is to be moved to.</param>
		public abstract void UpdateBli(BLI bli, int sprintID);
		/// <summary>
		/// Deletes the bli from the database.
		/// </summary>
		/// <param name="bliID">Unique identifier for the BLI to be deleted from the database.</param>
		public abstract void DeleteBli(int bliID);
		/// <summary>
		/// Gets the bli by ID from the database.
		/// </summary>
		/// <param name="bliID">Unique identifier for the BLI.</param>
		/// <returns>BLI matching the ID specified, otherwise null.</returns>
		public abstract BLI GetBliByID(int bliID);

		/// <summary>
		/// Gets the list of possible BLI types
		/// </summary>
		public abstract NameValueCollection GetBliTypes();

		/// <summary>
		/// Gets all blis for user story.
		/// </summary>
		/// <param name="userStoryID">Unique identifier of the user story.</param>
		/// <returns>IList of BLI Objects.</returns>
		public abstract IList<BLI> GetAllBlisForUserStory(int userStoryID);

        /// <summary>
        /// Gets the bli for task.
        /// </summary>
        /// <param name="task">The task object.</param>
        /// <returns>The bli for a given task.</returns>
        public abstract BLI GetBliByTask(Task task);

		/// <summary>
		/// Gets all blis for sprint.
		/// </summary>
		/// <param name="sprintID">Unique identifier of sprint</param>
		/// <returns>IList of BLI objects.</returns>
		public abstract IList<BLI> GetAllBlisForSprint(int sprintID);
		/// <summary>
		/// Gets all blis for release.
		/// </summary>
		/// <param name="releaseID">Unique identifier of the release.</param>
		/// <returns>IList of BLI objects.</returns>
		public abstract IList<BLI> GetAllBlisForRelease(int releaseID);
		/// <summary>
		/// Gets all blis for project.
		/// </summary>
		/// <param name="projectID">Unique identifier of the project.</param>
		/// <returns>IList of BLI objects.</returns>
		public abstract IList<BLI> GetAllBlisForProject(int projectID);
		/// <summary>
		/// Gets all blis in the database.
		/// </summary>
		/// <returns>IList of BLI objects.</returns>
		public abstract IList<BLI> GetAllBlis();
		/// <summary>
		/// Gets blis in the database according to specified filters.
		/// </summary>
		/// <param name="projectID">Unique ID of the project.</param>
		/// <param name="releaseID">Unique ID of the release.</param>
		/// <param name="sprintID">Unique ID of the sprint.</param>
		/// <param name="userStoryID">Unique ID of the user story.</param>
		/// <param name="bliID">Unique ID of the BLI.</param>
		/// <param name="taskID">Unique ID of the task.</param>
		/// <returns>IList of BLi objects that match the filter criteria.</returns>
		public abstract IList<BLI> GetBlis(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID);
		#endregion

		#region States Methods
		/// <summary>
		/// Creates a state in the database.
		/// </summary>
		/// <param name="state">State to create in db.</param>
		public abstract void CreateState(State state);
		/// <summary>
		/// Gets state with the specified ID and type from the database.
		/// </summary>
		/// <param name="id">Unique identifier for the state</param>
		/// <param name="type">StateTypes value. Use this parameter to specify if you want to get a user story state or a task state.</param>
		/// <returns>State object if the matching state if found, otherwise null.</returns>
		public abstract State GetStateForType(int id, State.StateTypes type);
		/// <summary>
		/// Updates a state in the database.
		/// </summary>
		/// <param name="state">State to update in db.</param>
		public abstract void UpdateState(State state);
		/// <summary>
		/// Deletes a state from the database.
		/// </summary>
		/// <param name="state">State to be deleted from db.</param>
		public abstract void DeleteState(State state);
		/// <summary>
		/// Gets all states in the database.
		/// </summary>
		/// <returns>IList of State objects or null if no User story states are defined in the database.</returns>
		public abstract IList<State> GetAllStates(State.StateTypes type);
		#endregion

		#region Task Methods
		/// <summary>
		/// Gets all tasks currently performed by a specific user.
		/// </summary>
		/// <param name="userID">ID of the user to get tasks for.</param>
		/// <returns>List of Task objects.</returns>
		public abstract List<Task> GetAllUsersTasks(int userID);

		/// <summary>
		/// From the database it gets all tasks that belong to the specified bli object.
		/// </summary>
		/// <param name="bliID">Unique identifier of the BLI.</param>
		/// <returns>IList of tasks.</returns>
		public abstract List<Task> GetAllTasksForBli(int bliID);

		/// <summary>
		/// From the database it gets all tasks that belong to a given bli.
		/// </summary>
		/// <param name="bli">The bli from which to get the tasks.</param>
		/// <param name="stateID">The state of the task to filter by. To get all tasks pass -1.</param>
		/// <returns>IList of tasks.</returns>
		public abstract IList<Task> GetAllTasks(BLI bli, int stateID);

		/// <summary>
		/// Gets the filtered tasks from the database.
		/// </summary>
		/// <param name="projectID">Id of the project, -1 if not filtered by project.</param>
		/// <param name="releaseID">Id of the release, -1 if not filtered by release.</param>
		/// <param name="sprintID">Id of the sprint, -1 if not filtered by sprint.</param>
		/// <param name="userStoryID">Id of the userStory, -1 if not filtered by userStory.</param>
		/// <param name="bliID">Id of the bli, -1 if not filtered by bli.</param>
		/// <param name="taskID">Id of the task, -1 if not filtered by task.</param>
		/// <returns>Ilist of filtered tasks.</returns>
		public abstract IList<Task> GetAllTasks(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID);
		/// <summary>
		/// Creates the task in the database.
		/// </summary>
		/// <param name="task">Task to create in the database.</param>
		/// <param name="inBli">ID of the BLI under which the task is supposed to be created.</param>
		public abstract Task CreateTask(Task task, int inBli);
		/// <summary>
		/// Updates the task in the database and moves it to the parent BLI specified by ID.
		/// </summary>
		/// <param name="task">Task to update and/or move to a new BLI.</param>
		/// <param name="inBli">ID of the BLI where the task will be moved.</param>
		public abstract void UpdateTask(Task task, int inBli);
		/// <summary>
		/// Deletes the task with the specified ID from the database.
		/// </summary>
		/// <param name="taskID">ID of task to delete.</param>
		public abstract void DeleteTask(int taskID);
		/// <summary>
		/// Gets the task with the specified ID from the database.
		/// </summary>
		/// <param name="taskID">ID of task to get from the database.</param>
		/// <returns>Task object or null, if no task with a given ID is found.</returns>
		public abstract Task GetTaskByID(int taskID);
		/// <summary>
		/// Updates the state of the task with a given state
		/// </summary>
		/// <param name="taskID">ID of the task we are updating the state for</param>
		/// <param name="state">new state of the task</param>
		public abstract void UpdateTaskState(int taskID, string state);
		/// <summary>
		/// Removes the association between the task and the user
		/// </summary>
		/// <param name="taskID">ID of the task whose association shoudl be removed</param>
		/// <param name="userID">ID of the user whose association shoudl be removed</param>
		public abstract void RemoveAssociatedUser(int taskID, int userID);

		/// <summary>
		/// Adds the association between the task and the user
		/// </summary>
		/// <param name="taskID">ID of the task that the association should be defined for</param>
		/// <param name="userID">ID of the user that the association should be defined for</param>
		public abstract void AddAssociatedUser(int taskID, int userID);

		/// <summary>
		/// Inserts a new user in the DB
		/// </summary>
		/// <param name="user">New user object</param>
		public abstract void InsertUser(User user);

		/// <summary>
		/// Updates a specified user
		/// </summary>
		/// <param name="user">User to update in the db</param>
		public abstract void UpdateUser(User user);

		/// <summary>
		/// Deletes a user
		/// </summary>
		/// <param name="user">User to delete</param>
		public abstract void DeleteUser(User user);

		/// <summary>
		/// Gets the users.
		/// </summary>
		/// <param name="id">The id. If -1 no filter</param>
		/// <param name="login">The login.</param>
		/// <param name="fullname">The fullname.</param>
		/// <param name="email">The email.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		/// <param name="telephone">The telephone.</param>
		/// <param name="im">The im.</param>
		/// <param name="defaultRoleID">Default role ID if -1 no filter</param>
		public abstract IList<User> GetUsers(int id, string login, string fullname, string email, bool? enabled, string telephone, string im, int defaultRoleID);

		/// <summary>
		/// Gets all users for specific team and role
		/// </summary>
		/// <param name="team">Team where should we look for the users</param>
		/// <param name="role">Role which we are filtering</param>
		/// <returns>List of users for provided team and role</returns>
		public abstract IList<User> GetTeamMembers(Team team, Role role);

		/// <summary>
		/// Overload of GetTeamMembers that is keyed by a Task, not by a Team and Role pair. Neither
		/// a team nor a role filter is applied here, so which users it returns is decided entirely
		/// by the implementation's link between the task and users. Keep it consistent with
		/// AddAssociatedUser, RemoveAssociatedUser and GetUsersExceptTaskUsers, which manage and
		/// query that same task-user link.
		/// </summary>
		public abstract IList<User> GetTeamMembers(Task task);

		/// <summary>
		/// Gets all users except users that already have relationship with given task in the given team
		/// </summary>
		/// <param name="team">Team where should we look for the users</param>
		/// <param name="task">Task that users have a relationship with</param>
		/// <returns>List of users in the team that arent involved in the specified task</returns>
		public abstract IList<User> GetUsersExceptTaskUsers(Team team, Task task);

		/// <summary>
		/// Gets all users except users that already have relationship with given task
		/// </summary>
		/// <param name="taskID">Task ID that users shouldnt have a relationship with</param>
		/// <returns>List of users that arent involved in the specified task</returns>
		public abstract IList<User> GetUsersExceptTaskUsers(int taskID);

		/// <summary>
		/// Changes users full name, fails if user cant be found
		/// </summary>
		/// <param name="login">Login of user whos fullname we are changing</param>
		/// <param name="fullName">New users full name</param>
		/// <returns>False if cant find user, true if its done it</returns>
		public abstract bool ChangeFullName(string login, string fullName);

		/// <summary>
		/// Looks a user up by login string and not by numeric ID. ChangeFullName is also keyed by
		/// login, so a back end should match logins the same way in both members. Otherwise a user
		/// found here could fail to be renamed there, or the reverse.
		/// </summary>
		public abstract User GetUserByLogin(string login);
		
		/// <summary>
		/// Gets all users in the team and their roles.
		/// </summary>
		/// <returns>List of users</returns>
		public abstract IList<UserInRole> GetUsersInRole(int userInRoleID, int projectID, int teamID);

		/// <summary>
		/// Adds relationship between the user, role and team
		/// </summary>
		/// <param name="userID">User ID for the user that we are adding in a role</param>
		/// <param name="roleID">Role ID for the role that the user will play</param>
		/// <param name="teamID">ID of the team the user plays the role for</param>
		public abstract void AddUserInRole(int userID, int roleID, int teamID);

		/// <summary>
		/// Deletes a user in role relationship
		/// </summary>
		/// <param name="userInRoleID">User in role id that we are deleting</param>
		public abstract void DeleteUserInRole(int userInRoleID);

		/// <summary>
		/// Edits the specified user in role relationship
		/// </summary>
		/// <param name="userInRoleID">Id of the relationship we are editing</param>
		/// <param name="userID">Id of the user we are editing the relationship with</param>
		/// <param name="roleID">Id of the role they will played</param>
		/// <param name="teamID">ID of the team on which the user has a role</param>
		public abstract void EditUserInRole(int userInRoleID, int userID, int roleID, int teamID);

		#endregion

		#region Widget Methods

		/// <summary>
		/// Saves a string dictionary of settings into specified table for specified widget
		/// </summary>
		/// <param name="widget">Widget whose settings we are saving</param>
		/// <param name="ws">Dictionary with settings</param>
		public abstract void SaveWidgetSettings(Widget widget, StringDictionary ws);

		/// <summary>
		/// Saves a default string dictionary of settings into specified table for specified widget
		/// </summary>
		/// <param name="widget">Widget whose settings we are saving</param>
		/// <param name="ws">Dictionary with settings</param>
		public abstract void SaveDefaultWidgetSettings(Widget widget, StringDictionary ws);

		/// <summary>
		/// Update a widget setting value
		/// </summary>
		/// <param name="widget">Widget whose setting we are updating</param>
		/// <param name="key">Key of the setting that we are updating</param>
		/// <param name="value">New value for the setting</param>
		public abstract void UpdateWidgetSetting(Widget widget, string key, string value);

		/// <summary>
		/// Gets the settings for specified widget from widgetSettings Table
		/// </summary>
		/// <param name="widget">Widget for which we need the settings.</param>
		/// <returns>string dictionary with all the Key-pair settings for specified widget</returns>
		public abstract StringDictionary LoadWidgetSettings(Widget widget);

		/// <summary>
		/// Saves a single widget setting
		/// </summary>
		/// <param name="widget">Widget whose setting we are saving</param>
		/// <param name="key">Key of the setting we are saving</param>
		/// <param name="value">Value of the setting we are saving</param>
		public abstract void SaveWidgetSetting(Widget widget, string key, string value);

		/// <summary>
		/// Deletes a single setting from the table for provided widget
		/// </summary>
		/// <param name="widget">Widget whose settings we are deleting</param>
		/// <param name="key">Key of the setting that we are deleting</param>
		public abstract void DeleteSetting(Widget widget, string key);

		/// <summary>
		/// Gets the widget by id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>Widget with the given ID, null if widget with given ID not found</returns>
		public abstract Widget GetWidgetByID(int id);

		/// <summary>
		/// Gets all widgets that are placed in a given widget column.
		/// </summary>
		/// <param name="column">Column that we need to get the widgets for.</param>
		/// <returns>List of widget objects placed in a given widget column</returns>
		public abstract IList<Widget> GetWidgets(WidgetColumn column);

		/// <summary>
		/// Creates the new widget in database given the parameters
		/// </summary>
		/// <param name="widgetTypeID">The widget type ID.</param>
		/// <param name="order">The display order.</param>
		/// <param name="widgetColumnID">The widget column ID.</param>
		/// <param name="userID">The user ID.</param>
		public abstract void CreateNewWidget(int widgetTypeID, int order, int widgetColumnID, int userID);

		/// <summary>
		/// Deletes the widget from database.
		/// </summary>
		/// <param name="widget">The widget to be deleted.</param>
		public abstract void DeleteWidget(Widget widget);

		/// <summary>
		/// Copies the widgets into column.
		/// </summary>
		/// <param name="widgetsToCopy">The widgets to copy.</param>
		/// <param name="columnID">The column ID.</param>
		/// <param name="userID">The user ID.</param>
		public abstract void CopyWidgetsIntoColumn(IList<Widget> widgetsToCopy, int columnID, int userID);

		/// <summary>
		/// Gets the available widget type for the current user.
		/// </summary>
		/// <param name="user">The user for whom we get the widgets.</param>
		/// <returns>List of widget types available for the user</returns>
		public abstract IList<WidgetType> GetAllAvailableWidgetTypes(User user);

		/// <summary>
		/// Gets all widget types.
		/// </summary>
		/// <returns>IList of widget types</returns>
		public abstract IList<WidgetType> GetAllWidgetTypes();
		/// <summary>
		/// Gets the rights for specified widget type and specified role
		/// </summary>
		/// <param name="widgetTypeID">The widget type ID.</param>
		/// <param name="roleID">The role ID.</param>
		public abstract IList<WidgetRight> GetWidgetRights(int widgetTypeID, int roleID);
		/// <summary>
		/// Gets the widget type by id.
		/// </summary>
		/// <param name="id">The id.</param>
		public abstract WidgetType GetWidgetTypeByID(int id);
		/// <summary>
		/// Saves the widget type. Used when saving edited widget type from the profile management screen
		/// </summary>
		/// <param name="widgetType">Type of the widget.</param>
		public abstract void SaveWidgetType(WidgetType widgetType);

		/// <summary>
		/// Creates the widget type. Used when saving a new widget type from the profile management screen
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		public abstract void CreateWidgetType(string name, string description, bool enabled);
		
        /// <summary>
        /// Updates the write right.
        /// </summary>
        /// <param name="rightID">The right ID.</param>
        public abstract void UpdateWriteRight(int rightID, bool right);
		/// <summary>
		/// Adds the view right.
		/// </summary>
		/// <param name="roleID">The role ID.</param>
		/// <param name="widgetTypeID">The widget type ID.</param>
		public abstract void AddViewRight(int roleID, int widgetTypeID);
		/// <summary>
		/// Removes the view right.
		/// </summary>
		/// <param name="rightID">The right ID.</param>
		public abstract void RemoveViewRight(int rightID);
		/// <summary>
		/// Resolves the effective right one user has on one widget type. The stored rights are kept
		/// per role and widget type, through AddViewRight, RemoveViewRight, UpdateWriteRight and
		/// GetWidgetRights. An implementation therefore has to go from the user to their roles to
		/// produce a single answer. Any change to how roles are assigned (AddUserInRole,
		/// EditUserInRole, DeleteUserInRole) can change what this returns.
		/// </summary>
		public abstract UserRightForWidget GetUserRightForWidget(int userID, int widgetTypeID);

		#endregion

		#region Team Methods

		/// <summary>
		/// Gets all teams in the database.
		/// </summary>
		/// <returns>List of Team objects</returns>
		public abstract List<Team> GetAllTeams();

		/// <summary>
		/// Gets all teams for a project
		/// </summary>
		/// <param name="projectID">ID of the project for which we get all teams</param>
		/// <returns>List of teams that belong to a project</returns>
		public abstract IList<Team> GetAllTeams(int projectID);

		/// <summary>
		/// Gets a team with a specified ID.
		/// </summary>
		/// <param name="id">ID of team to get.</param>
		/// <returns>Team object or null if no team with a given ID is found.</returns>
		public abstract Team GetTeam(int id);

		/// <summary>
		/// Gets all teams for specified user
		/// </summary>
		/// <param name="user">User for which we are finding teams</param>
		/// <returns>Teams for user</returns>
		public abstract IList<Team> GetTeamForUser(User user);

		/// <summary>
		/// Creates a new team.
		/// </summary>
		/// <param name="teamName">The name for new team</param>
		/// <param name="projectID">The ID of the project to which the team belongs</param>
		/// <returns>Team object if successfully created.</returns>
		public abstract Team CreateTeam(string teamName, int projectID);

		/// <summary>
		/// Deletes the team.
		/// </summary>
		/// <param name="teamID">The team ID.</param>
		public abstract void DeleteTeam(int teamID);

		#endregion

		#region Tab Methods

		/// <summary>
		/// Gets all tabs for user
		/// </summary>
		/// <param name="user">User whose widget tabs we are getting</param>
		/// <returns>List of all the user's widgetTabs, the active one too, in order</returns>
		public abstract IList<WidgetTab> GetTabs(User user);

		/// <summary>
		/// Sets a given tab as active for given user -> need to deactivate all others for that user
		/// </summary>
		/// <param name="tab">Tab that we are setting as active</param>
		/// <param name="user">User that we are loggin on</param>
		public abstract void SetTabActive(WidgetTab tab, User user);

		/// <summary>
		/// Gets the active tab for current user
		/// </summary>
		/// <param name="user">Current user</param>
		/// <returns>Active tab for current user</returns>
		public abstract WidgetTab GetActiveTab(User user);

		/// <summary>
		/// Gets the tab assigned to specified column
		/// </summary>
		/// <param name="column">Column for which we need the tab</param>
		/// <returns>Tab that contains the column</returns>
		public abstract WidgetTab GetTab(WidgetColumn column);

		/// <summary>
		/// Creates the tab.
		/// </summary>
		/// <param name="tabName">Name of the tab.</param>
		/// <param name="user">User for which we are creating the new tab</param>
		/// <param name="order">Order of the tab</param>
		public abstract void CreateTab(string tabName, User user, int order);

		/// <summary>
		/// Deletes the tab. The tab and all containing stuff gets deleted (columns, widgets etc...)
		/// </summary>
		/// <param name="tab">Tab that is to be deleted</param>
		public abstract void DeleteTab(WidgetTab tab);

		/// <summary>
		/// Fixes the tab order.
		/// </summary>
		/// <param name="userID">The user ID.</param>
		/// <param name="deletedTabID">The deleted tab ID of the tab that was deleted.</param>
		public abstract void FixOrder(int userID, int deletedTabID);

        /// <summary>
        /// Renames a tab
        /// </summary>
        /// <param name="widgetTab">widget tab to rename</param>
        public abstract void Rename(WidgetTab widgetTab);

		/// <summary>
		/// Gets the tabs for profile.
		/// </summary>
		/// <param name="userProfileID">The userprofile id.</param>
		/// <returns>Tabs for profile</returns>
		public abstract IList<WidgetTab> GetTabsForProfile(int userProfileID);
		/// <summary>
		/// Copies the tab for user.
		/// </summary>
		/// <param name="tab">The tab.</param>
		/// <param name="userID">The user ID.</param>
		/// <returns>ID of the new copied tab.</returns>
		public abstract int CopyTabForUser(WidgetTab tab, int userID);

		#endregion

		#region Column Methods
		/// <summary>
		/// Gets all columns that are placed in a given widget tab.
		/// </summary>
		/// <param name="tab">Tab that we need to get the columns for.</param>
		/// <returns>IList of widget columns placed in a given widget tab.</returns>
		public abstract IList<WidgetColumn> GetColumns(WidgetTab tab);

		/// <summary>
		/// Gets the column of a specific widget
		/// </summary>
		/// <param name="widget">Widget for which we need the column</param>
		/// <returns>Widget column that contains the specified widget</returns>
		public abstract WidgetColumn GetColumn(Widget widget);
		/// <summary>
		/// Deletes the column from the database and all widgets that are placed inside that column
		/// </summary>
		/// <param name="widgetColumn">The widget column.</param>
		public abstract void DeleteColumn(WidgetColumn widgetColumn);

		/// <summary>
		/// Adds a new column left or right from the widget.
		/// </summary>
		/// <param name="widgetColumn">The widget column.</param>
		/// <param name="tab">The tab.</param>
		/// <param name="before">if set to <c>true</c> it means it is insert before a widget.</param>
		public abstract void AddColumn(WidgetColumn widgetColumn, WidgetTab tab, bool before);

		/// <summary>
		/// Changes the order of the widgets.
		/// </summary>
		/// <param name="widget">The widget to reorder.</param>
		/// <param name="up">if set to <c>true</c> [up].</param>
		public abstract void ChangeWidgetOrder(Widget widget, bool up);
		/// <summary>
		/// Copies the column for tab - Copies a single column into a given tab
		/// </summary>
		/// <param name="column">The column.</param>
		/// <param name="tabID">The tab ID to copy the column into.</param>
		/// <returns>ID of the newly created column</returns>
		public abstract int CopyColumnForTab(WidgetColumn column, int tabID);
		#endregion

		#region Attachment Methods
		/// <summary>
		/// Gets the attachmetns for user story.
		/// </summary>
		/// <param name="userStoryID">The user story ID.</param>
		/// <returns>All the attachments for a given user story.</returns>
		public abstract List<Attachment> GetAttachmetnsForUserStory(int userStoryID);

		#endregion

		#region Daily Scrum
		/// <summary>
		/// Gets a list of all details from daily scrum for user
		/// </summary>
		/// <param name="user">user to get DS details for</param>
		/// <returns>Daily scrum details for specified user</returns>
		public abstract List<DailyScrum> GetAlldailyScrumDetails(User user);

		/// <summary>
		/// Creates a new daily scrum record in DB.
		/// </summary>
		/// <param name="ds">DailyScrum record to save into database</param>
		public abstract DailyScrum CreateNewDailyScrumDetail(DailyScrum ds);

		/// <summary>
		/// Updates a daily scrum record in DB
		/// </summary>
		/// <param name="ds">DailyScrum record to update</param>
		public abstract void UpdateDailyScrum(DailyScrum ds);

		/// <summary>
		/// Deletes daily scrum record from database.
		/// </summary>
		/// <param name="dailyScrumID">ID of daily scrum record to delete from database.</param>
		public abstract void DeleteDailyScrum(int dailyScrumID);
		#endregion

		#region Daily Work Progress
		/// <summary>
		/// Gets the daily work progress for sprint.
		/// </summary>
		/// <param name="sprintID">The sprint ID.</param>
		/// <returns>List of all work progress items for sprint</returns>
		public abstract IList<DailyWorkProgress> GetProgressForSprint(int sprintID);
		#endregion

		#region Discussion Forum - Threads and Comments

		/// <summary>
		/// Gets all threads for an entity.
		/// </summary>
		/// <param name="entityID">The entity ID.</param>
		/// <param name="type">threadEntityType type</param>
		/// <returns>All the threads for a given entity.</returns>
		public abstract List<Thread> GetAllThreadsForEntity(int entityID, string type);



		/// <summary>
		/// Gets the thread by ID.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <returns>Thread by ID.</returns>
		public abstract Thread GetThreadByID(int id);

		/// <summary>
		/// Gets all comments for thread and also comments for comments
		/// </summary>
		/// <param name="threadID">The thread ID.</param>
		public abstract List<Comment> GetAllCommentsForThread(int threadID);

		/// <summary>
		/// Gets the sub comments for comment.
		/// </summary>
		/// <param name="id">The ID.</param>
		public abstract List<Comment> GetSubCommentsForComment(int id);

		/// <summary>
		/// Creates the new thread.
		/// </summary>
		/// <param name="thread">The thread.</param>
		public abstract Thread CreateNewThread(Thread thread);

		/// <summary>
		/// Creates the new comment.
		/// </summary>
		/// <param name="comment">The comment.</param>
		public abstract Comment CreateNewComment(Comment comment, int inComment);

		/// <summary>
		/// Updates the thread.
		/// </summary>
		/// <param name="thread">The thread.</param>
		public abstract void UpdateThread(Thread thread);

		/// <summary>
		/// Deletes the thread.
		/// </summary>
		/// <param name="threadID">The thread ID.</param>
		public abstract void DeleteThread(int threadID);

		/// <summary>
		/// Updates the comment.
		/// </summary>
		/// <param name="comment">The comment.</param>
		public abstract void UpdateComment(Comment comment, int inComment);

		/// <summary>
		/// Deletes the comment.
		/// </summary>
		/// <param name="commentID">The comment ID.</param>
		public abstract void DeleteComment(int commentID);

		/// <summary>
		/// Gets the comment by ID.
		/// </summary>
		/// <param name="id">The ID.</param>
		public abstract Comment GetCommentByID(int id);

		/// <summary>
		/// Gets the comments for entity.
		/// </summary>
		/// <param name="id">The ID.</param>
		public abstract IList<Comment> GetCommentsForEntity(int id, string type);

		#endregion

		#region Daily Scrum Work Progress
		/// <summary>
		/// Gets the progress for user.
		/// </summary>
		/// <param name="userID">The user ID.</param>
		/// <returns>List of all commitments and completed hours for user</returns>
    public abstract IList<WorkProgress> GetProgressForUser(int userID, DateTime from, DateTime to);

		/// <summary>
		/// Adds the new commitment and progressed hours for user for a task
		/// </summary>
		/// <param name="taskID">The task.</param>
		/// <param name="date">The date.</param>
		/// <param name="storyPoints">The story points.</param>
		/// <param name="note">The note.</param>
		public abstract void AddWorkProgress(int userID, int taskID, DateTime date, double storyPoints, string note);

		/// <summary>
		/// Deletes the work progress.
		/// </summary>
		/// <param name="progressID">The progress ID.</param>
		public abstract void DeleteWorkProgress(int progressID);

		/// <summary>
		/// Edits the work progress.
		/// </summary>
		/// <param name="workProgress">The work progress.</param>
		public abstract void EditWorkProgress(WorkProgress workProgress);
		/// <summary>
		/// Gets the progress by ID.
		/// </summary>
		/// <param name="progressID">The progress ID.</param>
		public abstract WorkProgress GetProgressByID(int progressID);
		#endregion

		#region Availability

		/// <summary>
		/// Gets the availability that applies to a member of a team.
		/// If teamID == -1 it returns all availabilities for all teams.
		/// </summary>
		/// <param name="teamID">The team ID.</param>
		/// <returns>List of availabilities for all members of a given team</returns>
		public abstract List<Availability> GetAvailabilityForTeam(int teamID, DateTime from, DateTime to);

		/// <summary>
		/// Gets the availability for user.
		/// </summary>
		/// <param name="userID">The user ID.</param>
		/// <returns>List of all Availabilities for user</returns>
		public abstract List<Availability> GetAvailabilityForUser(int userID, DateTime from, DateTime to);
		/// <summary>
		/// Gets the availabilities within the provided time perspective
		/// </summary>
		/// <param name="from">The from.</param>
		/// <param name="to">The to.</param>
		/// <returns>List of all availabilities in a given time perspective</returns>
		public abstract List<Availability> GetAvailabilities(DateTime from, DateTime to);

		/// <summary>
		/// Gets the availability by ID.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <returns>Availability by selected ID</returns>
		public abstract Availability GetAvailabilityByID(int id);

		/// <summary>
		/// Creates the availability.
		/// </summary>
		/// <param name="availability">The availability.</param>
		public abstract Availability CreateAvailability(Availability availability);

		/// <summary>
		/// Updates the availability.
		/// </summary>
		/// <param name="availability">The availability.</param>
		public abstract void UpdateAvailability(Availability availability);

		/// <summary>
		/// Deletes the availability record from database.
		/// </summary>
		/// <param name="id">The ID.</param>
		public abstract void DeleteAvailability(int id);
		#endregion
		#region User Settings

		/// <summary>
		/// Retrieves user settings from database.
		/// </summary>
		/// <param name="userID">ID of the user whose settings we want.</param>
		/// <returns>UserSettings object.</returns>
		public abstract UserSettings GetSettingsForUser(int userID);

		/// <summary>
		/// Creates default settings for the account in the database.
		/// </summary>
		/// <param name="userID">The user ID.</param>
		public abstract void CreateDefaultSettings(int userID);

		/// <summary>
		/// Updates the settings for logged user.
		/// </summary>
		/// <param name="userID">The user ID.</param>
		/// <param name="us">The us.</param>
		public abstract void UpdateSettingsForLoggedUser(int userID, UserSettings us);
		#endregion
	}
}
