using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.MembershipProviders;
using Thread=SCRUM.Core.BusinessObjects.Thread;

namespace SCRUM.Core.DataProviders
{
    /// <summary>
    /// The data provider that keeps everything in the database named by its connection string.
    /// Its SQL is in the command file that CommandResources loads (DBDataProvider.xml).
    /// </summary>
    public class DBDataProvider : DataProvider
    {
        #region Connection
        private DbProviderFactory factory;
        private string connectionString;

        /// <summary>
        /// Reads the connection string named by the connectionStringName attribute.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[config["connectionStringName"]];
            config.Remove("connectionStringName");
            base.Initialize(name, config);
            factory = DbProviderFactories.GetFactory(settings.ProviderName);
            connectionString = settings.ConnectionString;
        }

        /// <summary>
        /// Opens a connection and makes a command of the command file with the given parameters.
        /// </summary>
        /// <param name="location">The command's location, e.g. "task/GetTaskByID".</param>
        /// <param name="parameters">Names and values in turn; null becomes DBNull.</param>
        private DbCommand CreateCommand(string location, object[] parameters)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            DbCommand command = connection.CreateCommand();
            command.CommandText = CommandResources.GetCommand(location);
            for (int i = 0; i < parameters.Length; i += 2)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parameters[i];
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            connection.Open();
            return command;
        }

        /// <summary>
        /// Runs a command and makes an object of each row.
        /// </summary>
        private List<T> GetList<T>(string location, Func<IDataRecord, T> read, params object[] parameters)
        {
            List<T> list = new List<T>();
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(read(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// Runs a command and makes an object of its first row.
        /// </summary>
        /// <returns>The object, or null when there is no row.</returns>
        private T GetOne<T>(string location, Func<IDataRecord, T> read, params object[] parameters) where T : class
        {
            List<T> list = GetList(location, read, parameters);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// Runs a command and gives the first column of its first row.
        /// </summary>
        /// <returns>The value, or null when there is no row.</returns>
        private object GetValue(string location, params object[] parameters)
        {
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// Runs a command that changes rows.
        /// </summary>
        /// <returns>The number of rows changed.</returns>
        private int Execute(string location, params object[] parameters)
        {
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Readers
        private static Task ReadTask(IDataRecord r)
        {
            return new Task((int)r["id"], (string)r["name"], r["description"] as string, (double)r["estimation"], (int)r["state_id"],
                (double)r["progress"], (int)r["priority"], (DateTime)r["change"], (int)r["bli_id"]);
        }

        private static Thread ReadThread(IDataRecord r)
        {
            return new Thread((int)r["id"], (string)r["text"], (string)r["entity_type"], (int)r["entity_id"]);
        }

        private static Comment ReadComment(IDataRecord r)
        {
            return new Comment((int)r["id"], (string)r["text"], (DateTime)r["date"], (string)r["user_login"],
                new Thread((int)r["thread_id"], null, null, 0));
        }
        #endregion

        #region Project Methods
        /// <inheritdoc/>
        public override Project CreateProject(Project project)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateProject(Project project)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteProject(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Project> GetAllProjects(int projectID, int releaseID, int teamID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Project> GetAllProjects()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Project GetProjectById(int projectId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Project GetProjectByReleaseID(int releaseID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Project GetProjectByTeam(int teamID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Release Methods
        /// <inheritdoc/>
        public override Release CreateRelease(Release release, int projectId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateRelease(Release release, int projectId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteRelease(int releaseId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Release> GetAllReleases(int releaseID, int projectID, int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Release> GetAllReleases()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Release GetReleaseById(int releaseId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Release GetReleaseBySprintID(int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Release> GetAllReleasesForProject(int projectID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Sprint Methods
        /// <inheritdoc/>
        public override Sprint CreateSprint(Sprint sprint, int releaseId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateSprint(Sprint sprint, int releaseId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteSprint(int sprintId)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Sprint GetSprintByUserStoryID(int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprintsForRelease(int releaseID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprintsForProject(int projectID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprints()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprints(int projectID, int releaseID, int sprintID, int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Sprint> GetAllFutureSprints()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Sprint GetSprintById(int sprintId)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region User Story Methods
        /// <inheritdoc/>
        public override UserStory CreateUserStory(UserStory userStory, int? sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateUserStory(UserStory userStory, int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateUserStory(UserStory userStory)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteUserStory(int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override UserStory GetUserStoryByID(int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override UserStory GetUserStoryByBliID(int bliID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForSprint(int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForRelease(int releaseID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForProject(int projectID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStories()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStories(int projectID, int releaseID, int sprintID, int userStoryID, int bliID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateUserStorySprint(int userStoryID, int? sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<UserStory> GetUnassignedStories()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region BLI Methods
        /// <inheritdoc/>
        public override BLI CreateBli(BLI bli, int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateBli(BLI bli, int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteBli(int bliID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override BLI GetBliByID(int bliID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override NameValueCollection GetBliTypes()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForUserStory(int userStoryID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override BLI GetBliByTask(Task task)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForSprint(int sprintID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForRelease(int releaseID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForProject(int projectID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetAllBlis()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<BLI> GetBlis(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region States Methods
        /// <inheritdoc/>
        public override void CreateState(State state)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override State GetStateForType(int id, State.StateTypes type)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateState(State state)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteState(State state)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<State> GetAllStates(State.StateTypes type)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Task Methods
        /// <inheritdoc/>
        public override List<Task> GetAllUsersTasks(int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override List<Task> GetAllTasksForBli(int bliID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Task> GetAllTasks(BLI bli, int stateID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Task> GetAllTasks(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Task CreateTask(Task task, int inBli)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateTask(Task task, int inBli)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteTask(int taskID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Task GetTaskByID(int taskID)
        {
            return GetOne("task/GetTaskByID", ReadTask, "taskID", taskID);
        }

        /// <inheritdoc/>
        public override void UpdateTaskState(int taskID, string state)
        {
            Execute("task/UpdateTaskState", "taskID", taskID, "state", state, "type", (int)State.StateTypes.Task);
        }

        /// <inheritdoc/>
        public override void RemoveAssociatedUser(int taskID, int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void AddAssociatedUser(int taskID, int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void InsertUser(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateUser(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteUser(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<User> GetUsers(int id, string login, string fullname, string email, bool? enabled, string telephone, string im, int defaultRoleID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<User> GetTeamMembers(Team team, Role role)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<User> GetTeamMembers(Task task)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<User> GetUsersExceptTaskUsers(Team team, Task task)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<User> GetUsersExceptTaskUsers(int taskID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override bool ChangeFullName(string login, string fullName)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override User GetUserByLogin(string login)
        {
            return GetOne("user/GetUserByLogin", MembershipDBDataProvider.ReadUser, "login", login);
        }

        /// <inheritdoc/>
        public override IList<UserInRole> GetUsersInRole(int userInRoleID, int projectID, int teamID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void AddUserInRole(int userID, int roleID, int teamID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteUserInRole(int userInRoleID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void EditUserInRole(int userInRoleID, int userID, int roleID, int teamID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Widget Methods
        /// <inheritdoc/>
        public override void SaveWidgetSettings(Widget widget, StringDictionary ws)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void SaveDefaultWidgetSettings(Widget widget, StringDictionary ws)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateWidgetSetting(Widget widget, string key, string value)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override StringDictionary LoadWidgetSettings(Widget widget)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void SaveWidgetSetting(Widget widget, string key, string value)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteSetting(Widget widget, string key)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Widget GetWidgetByID(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Widget> GetWidgets(WidgetColumn column)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void CreateNewWidget(int widgetTypeID, int order, int widgetColumnID, int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteWidget(Widget widget)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void CopyWidgetsIntoColumn(IList<Widget> widgetsToCopy, int columnID, int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<WidgetType> GetAllAvailableWidgetTypes(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<WidgetType> GetAllWidgetTypes()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<WidgetRight> GetWidgetRights(int widgetTypeID, int roleID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override WidgetType GetWidgetTypeByID(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void SaveWidgetType(WidgetType widgetType)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void CreateWidgetType(string name, string description, bool enabled)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateWriteRight(int rightID, bool right)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void AddViewRight(int roleID, int widgetTypeID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void RemoveViewRight(int rightID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override UserRightForWidget GetUserRightForWidget(int currentUser, int widgetTypeID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Team Methods
        /// <inheritdoc/>
        public override List<Team> GetAllTeams()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Team> GetAllTeams(int projectID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Team GetTeam(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Team> GetTeamForUser(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Team CreateTeam(string teamName, int projectID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteTeam(int teamID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Tab Methods
        /// <inheritdoc/>
        public override IList<WidgetTab> GetTabs(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void SetTabActive(WidgetTab tab, User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override WidgetTab GetActiveTab(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override WidgetTab GetTab(WidgetColumn column)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void CreateTab(string tabName, User user, int order)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteTab(WidgetTab tab)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void FixOrder(int userID, int deletedTabID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void Rename(WidgetTab widgetTab)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<WidgetTab> GetTabsForProfile(int userProfileID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override int CopyTabForUser(WidgetTab tab, int userID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Column Methods
        /// <inheritdoc/>
        public override IList<WidgetColumn> GetColumns(WidgetTab tab)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override WidgetColumn GetColumn(Widget widget)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteColumn(WidgetColumn widgetColumn)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void AddColumn(WidgetColumn widgetColumn, WidgetTab tab, bool before)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void ChangeWidgetOrder(Widget widget, bool up)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override int CopyColumnForTab(WidgetColumn column, int tabID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Attachment Methods
        /// <inheritdoc/>
        public override List<Attachment> GetAttachmetnsForUserStory(int userStoryID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Daily Scrum
        /// <inheritdoc/>
        public override List<DailyScrum> GetAlldailyScrumDetails(User user)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override DailyScrum CreateNewDailyScrumDetail(DailyScrum ds)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateDailyScrum(DailyScrum ds)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteDailyScrum(int dailyScrumID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Daily Work Progress
        /// <inheritdoc/>
        public override IList<DailyWorkProgress> GetProgressForSprint(int sprintID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Discussion Forum - Threads and Comments
        /// <inheritdoc/>
        public override List<Thread> GetAllThreadsForEntity(int entityID, string type)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Thread GetThreadByID(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override List<Comment> GetAllCommentsForThread(int threadID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override List<Comment> GetSubCommentsForComment(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Thread CreateNewThread(Thread thread)
        {
            thread.ID = (int)GetValue("thread/CreateNewThread", "text", thread.Text, "entityType", thread.EntityType, "entityID", thread.EntityID);
            return thread;
        }

        /// <inheritdoc/>
        public override Comment CreateNewComment(Comment comment, int inComment)
        {
            comment.ID = (int)GetValue("comment/CreateNewComment", "threadID", comment.InThread.ID, "parentID", inComment > 0 ? (object)inComment : null,
                "text", comment.Text, "date", comment.Date, "userLogin", comment.User == null ? null : comment.User.Login);
            return comment;
        }

        /// <inheritdoc/>
        public override void UpdateThread(Thread thread)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteThread(int threadID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateComment(Comment comment, int inComment)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteComment(int commentID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Comment GetCommentByID(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override IList<Comment> GetCommentsForEntity(int id, string type)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Daily Scrum Work Progress
        /// <inheritdoc/>
        public override IList<WorkProgress> GetProgressForUser(int userID, DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void AddWorkProgress(int userID, int taskID, DateTime date, double storyPoints, string note)
        {
            Execute("workProgress/AddWorkProgress", "userID", userID, "taskID", taskID, "date", date, "storyPoints", storyPoints, "note", note);
        }

        /// <inheritdoc/>
        public override void DeleteWorkProgress(int progressID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void EditWorkProgress(WorkProgress workProgress)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override WorkProgress GetProgressByID(int progressID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Availability
        /// <inheritdoc/>
        public override List<Availability> GetAvailabilityForTeam(int teamID, DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override List<Availability> GetAvailabilityForUser(int userID, DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override List<Availability> GetAvailabilities(DateTime from, DateTime to)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Availability GetAvailabilityByID(int id)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override Availability CreateAvailability(Availability availability)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateAvailability(Availability availability)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void DeleteAvailability(int id)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region User Settings
        /// <inheritdoc/>
        public override UserSettings GetSettingsForUser(int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void CreateDefaultSettings(int userID)
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc/>
        public override void UpdateSettingsForLoggedUser(int userID, UserSettings us)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
