/*
 * Maps the provider's abstract data operations onto SQL commands fetched by location from the
 * command file and run through ADO.NET's provider-neutral DbProviderFactory. Initialize must run
 * before any other call, because it sets the factory and connection string that every command
 * uses. Each public method passes its filters and values as name/value pairs to one of four
 * helpers (GetList, GetOne, GetValue, Execute), and each helper opens its own connection for a
 * single command and closes it afterwards. Static Read methods turn result rows into business
 * objects. Most filters treat -1, or 0 for user stories, as "no limit", and create methods store
 * the returned new ID on the passed object.
 */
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
        /// <summary>
        /// Chosen from the provider name of the configured connection string; it makes every
        /// connection, so the class works against whichever ADO.NET provider that setting names.
        /// </summary>
        private DbProviderFactory factory;
        /// <summary>
        /// Read once in Initialize and given to each new connection; it holds no open connection,
        /// since every helper call opens and closes its own.
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Reads the connection string named by the connectionStringName attribute.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            // The connection string is looked up under the name given by the connectionStringName
            // attribute, not under the provider's own name, so the two can differ in
            // configuration.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[config["connectionStringName"]];
            base.Initialize(name, config);
            // Fails with an exception when settings is null, i.e. when no connection string of
            // that name exists; the provider then stays without a factory, and every later command
            // fails too.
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
            // The connection made here belongs to the command's caller: every helper wraps
            // command.Connection in its own using block, because disposing the command alone does
            // not close the connection.
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            DbCommand command = connection.CreateCommand();
            // The SQL text comes only from CommandResources, keyed by a location such as
            // "task/GetTaskByID", so adding a method means adding a command under a new location
            // there.
            command.CommandText = CommandResources.GetCommand(location);
            // Parameters come as a flat array of name, value, name, value; i steps by 2, so an
            // odd-length array makes parameters[i + 1] go out of range on the last name. Example:
            // ("id", 5, "name", null) yields @id = 5 and @name = DBNull.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                DbParameter parameter = command.CreateParameter();
                // The cast requires every even slot to hold a string; a wrong pair order puts a
                // value here and throws InvalidCastException.
                parameter.ParameterName = (string)parameters[i];
                // ADO.NET sends a parameter whose Value is null as missing rather than as SQL
                // NULL, so null values are replaced with DBNull.Value here; this is how a null
                // sprint ID or parent comment ID reaches the database as NULL.
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            // The connection is opened last, after the parameters are built, so the command is
            // returned ready to execute.
            connection.Open();
            return command;
        }

        /// <summary>
        /// Runs a command and makes an object of each row.
        /// </summary>
        private List<T> GetList<T>(string location, Func<IDataRecord, T> read, params object[] parameters)
        {
            // Starts empty and is returned empty when the query yields no rows; callers get an
            // empty list, never null.
            List<T> list = new List<T>();
            // Disposal runs in reverse order of these using blocks: reader, then connection, then
            // command, so the connection closes once every row has been read.
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            using (DbDataReader reader = command.ExecuteReader())
            {
                // All rows are read into memory before the connection closes, so the caller never
                // holds a live reader.
                while (reader.Read())
                {
                    // The reader itself is passed as the IDataRecord and moves on at the next
                    // Read, so each read delegate must copy the values it needs into a new object
                    // instead of keeping the record.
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
            // Reads every row the command returns and keeps only the first, so a command that
            // matches many rows still reads them all; the row order the command gives decides
            // which object is returned.
            List<T> list = GetList(location, read, parameters);
            // The class constraint on T lets null stand for "no row"; the Get...ByID style methods
            // pass that null on to their callers.
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// Runs a command and gives the first column of its first row.
        /// </summary>
        /// <returns>The value, or null when there is no row.</returns>
        private object GetValue(string location, params object[] parameters)
        {
            // Used by the create and copy methods, whose commands must return the new row's ID as
            // the first column of the first row.
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            {
                // ExecuteScalar gives null when there is no row and DBNull.Value when the first
                // column is SQL NULL; both cases become null on the next line.
                object value = command.ExecuteScalar();
                // Callers unbox the result with (int), so a null result throws
                // NullReferenceException, and a boxed numeric type other than Int32 (for example a
                // long or decimal ID) throws InvalidCastException.
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// Runs a command that changes rows.
        /// </summary>
        /// <returns>The number of rows changed.</returns>
        private int Execute(string location, params object[] parameters)
        {
            // Used for inserts, updates and deletes whose callers need no rows back; each call is
            // its own connection and is not grouped with any other call into one transaction.
            using (DbCommand command = CreateCommand(location, parameters))
            using (command.Connection)
            {
                // The count of rows changed; ChangeFullName turns it into success, the other
                // callers drop it.
                return command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Readers
        /// <summary>
        /// Every reader casts a column with an unboxing cast, which needs the exact CLR type: an
        /// int column must come back as Int32 and estimation or progress as Double, or
        /// InvalidCastException is thrown. Nullable text columns are read with "as string", so SQL
        /// NULL becomes null instead of failing.
        /// </summary>
        private static Project ReadProject(IDataRecord r)
        {
            // The constructor takes the state ID second, before the name, unlike the order of the
            // columns in the create and update commands.
            return new Project((int)r["id"], (int)r["state_id"], (string)r["name"], r["description"] as string, (double)r["estimation"],
                (double)r["progress"], (DateTime)r["start_date"], r["customer"] as string, (DateTime)r["change"]);
        }

        private static Release ReadRelease(IDataRecord r)
        {
            // Releases and sprints are read from the same five columns, so both queries must
            // return id, name, description, start_date and end_date.
            return new Release((int)r["id"], (string)r["name"], r["description"] as string, (DateTime)r["start_date"], (DateTime)r["end_date"]);
        }

        private static Sprint ReadSprint(IDataRecord r)
        {
            // Shares its column set with ReadRelease; a sprint keeps no release ID, so the release
            // is reached only through GetReleaseBySprintID.
            return new Sprint((int)r["id"], (string)r["name"], r["description"] as string, (DateTime)r["start_date"], (DateTime)r["end_date"]);
        }

        /// <summary>
        /// A story that is in no sprint gets SprintID 0.
        /// </summary>
        private static UserStory ReadUserStory(IDataRecord r)
        {
            // The "as int?" test turns a NULL sprint_id (DBNull) into null, and "?? 0" then gives
            // 0; a row with sprint_id 7 gives SprintID 7. CreateUserStory uses the same 0 for a
            // story created without a sprint.
            return new UserStory((int)r["id"], r["sprint_id"] as int? ?? 0, (string)r["name"], r["description"] as string, (double)r["estimation"],
                (int)r["state_id"], (int)r["type"], (double)r["progress"], (int)r["priority"], (DateTime)r["change"]);
        }

        private static BLI ReadBli(IDataRecord r)
        {
            // The type ID goes third, between name and description, and the user story ID fifth;
            // these follow the BLI constructor's order, not the order of the columns.
            return new BLI((int)r["id"], (string)r["name"], (int)r["type_id"], r["description"] as string, (int)r["user_story_id"], (int)r["state_id"],
                (double)r["estimation"], (double)r["progress"], (int)r["priority"], (DateTime)r["change"]);
        }

        private static Task ReadTask(IDataRecord r)
        {
            // The BLI ID is the last constructor argument; it is read from bli_id, which the
            // create and update methods also set.
            return new Task((int)r["id"], (string)r["name"], r["description"] as string, (double)r["estimation"], (int)r["state_id"],
                (double)r["progress"], (int)r["priority"], (DateTime)r["change"], (int)r["bli_id"]);
        }

        private static State ReadState(IDataRecord r)
        {
            // The type column holds the enum's integer value and is cast back through int; every
            // state command passes (int)State.Type, so the stored numbers must stay in step with
            // the enum's values.
            return new State((int)r["id"], (string)r["name"], (State.StateTypes)(int)r["type"]);
        }

        private static Team ReadTeam(IDataRecord r)
        {
            // Also rebuilt without a read in CreateTeam, which uses the same three values.
            return new Team((int)r["id"], (string)r["name"], (int)r["project_id"]);
        }

        private static UserInRole ReadUserInRole(IDataRecord r)
        {
            return new UserInRole((int)r["id"], (int)r["user_id"], (int)r["role_id"], (int)r["team_id"]);
        }

        private static WidgetTab ReadWidgetTab(IDataRecord r)
        {
            // The constructor's order argument is read from tab_order and a NULL user_id becomes
            // 0, as with sprint_id in ReadUserStory.
            return new WidgetTab((int)r["id"], (string)r["name"], (int)r["tab_order"], r["user_id"] as int? ?? 0, (bool)r["active"]);
        }

        private static WidgetColumn ReadWidgetColumn(IDataRecord r)
        {
            // The column's position is read from column_order and its owning tab from tab_id.
            return new WidgetColumn((int)r["id"], (int)r["column_order"], (int)r["width"], (int)r["tab_id"]);
        }

        /// <summary>
        /// Needs the widget's row with its type's name as type_name.
        /// </summary>
        private static Widget ReadWidget(IDataRecord r)
        {
            // The constructor gets the type's name as its second argument and the type's ID last;
            // widget_order supplies the position used by ChangeWidgetOrder and
            // CopyWidgetsIntoColumn.
            return new Widget((int)r["id"], (string)r["type_name"], (int)r["widget_order"], (int)r["widget_type_id"]);
        }

        private static WidgetType ReadWidgetType(IDataRecord r)
        {
            // The description may be NULL and comes back as null; enabled must be a boolean
            // column.
            return new WidgetType((int)r["id"], (string)r["name"], r["description"] as string, (bool)r["enabled"]);
        }

        private static WidgetRight ReadWidgetRight(IDataRecord r)
        {
            // One row per view right; can_write records whether that view right also allows
            // changing the widget's data.
            return new WidgetRight((int)r["id"], (int)r["role_id"], (int)r["widget_type_id"], (bool)r["can_write"]);
        }

        private static Thread ReadThread(IDataRecord r)
        {
            // Text, entity type and entity ID must all be non-NULL, because the string casts here
            // do not accept DBNull.
            return new Thread((int)r["id"], (string)r["text"], (string)r["entity_type"], (int)r["entity_id"]);
        }

        /// <summary>
        /// Needs the comment's row with its thread's columns as thread_text, entity_type and entity_id.
        /// </summary>
        private static Comment ReadComment(IDataRecord r)
        {
            // Each comment gets its own new Thread object built from the joined thread columns, so
            // comments from one thread share equal values but not one instance; user_login is a
            // string cast and must not be NULL.
            return new Comment((int)r["id"], (string)r["text"], (DateTime)r["date"], (string)r["user_login"],
                new Thread((int)r["thread_id"], (string)r["thread_text"], (string)r["entity_type"], (int)r["entity_id"]));
        }

        private static WorkProgress ReadWorkProgress(IDataRecord r)
        {
            // Only the note may be NULL; story_points must be a double column.
            return new WorkProgress((int)r["id"], (int)r["user_id"], (int)r["task_id"], (DateTime)r["date"], (double)r["story_points"], r["note"] as string);
        }

        private static Availability ReadAvailability(IDataRecord r)
        {
            // The constructor takes the dates first, then name and description, with the user ID
            // last; the create and update methods send the same values under from, to and userID.
            return new Availability((int)r["id"], (DateTime)r["from_date"], (DateTime)r["to_date"], r["name"] as string, r["description"] as string, (int)r["user_id"]);
        }

        private static DailyScrum ReadDailyScrum(IDataRecord r)
        {
            // All three text parts may be NULL and stay null on the object.
            return new DailyScrum((int)r["id"], (int)r["user_id"], (DateTime)r["date"], r["done"] as string, r["planned"] as string, r["problems"] as string);
        }

        private static Attachment ReadAttachment(IDataRecord r)
        {
            // The stored path is passed as it is; nothing here checks that the file still exists.
            return new Attachment((int)r["id"], (int)r["user_story_id"], (string)r["name"], (string)r["path"]);
        }

        private static UserSettings ReadUserSettings(IDataRecord r)
        {
            // Both language and theme are non-NULL string casts; CreateDefaultSettings is the
            // command that fills them for a new user.
            return new UserSettings((int)r["id"], (string)r["language"], (string)r["theme"]);
        }
        #endregion

        #region Project Methods
        /// <inheritdoc/>
        public override Project CreateProject(Project project)
        {
            // The ID returned by the command is written back into the passed project, and the same
            // instance is returned; the Change date is not sent.
            project.ID = (int)GetValue("project/CreateProject", "stateID", project.StateID, "name", project.Name, "description", project.Description,
                "estimation", project.Estimation, "progress", project.Progress, "startDate", project.StartDate, "customer", project.Customer);
            return project;
        }
        /// <inheritdoc/>
        public override void UpdateProject(Project project)
        {
            // Sends the same fields as CreateProject plus the ID that picks the row; Change is not
            // sent here either.
            Execute("project/UpdateProject", "id", project.ID, "stateID", project.StateID, "name", project.Name, "description", project.Description,
                "estimation", project.Estimation, "progress", project.Progress, "startDate", project.StartDate, "customer", project.Customer);
        }
        /// <inheritdoc/>
        public override void DeleteProject(int id)
        {
            Execute("project/DeleteProject", "id", id);
        }
        /// <inheritdoc/>
        public override IList<Project> GetAllProjects(int projectID, int releaseID, int teamID)
        {
            // All project reads use one filtered command; -1 in a slot means no limit, so the
            // other methods fill in one slot and pass -1 for the rest.
            return GetList("project/GetFilteredProjects", ReadProject, "projectID", projectID, "releaseID", releaseID, "teamID", teamID);
        }
        /// <inheritdoc/>
        public override IList<Project> GetAllProjects()
        {
            // Example: (-1, -1, -1) sets no filter, so every project comes back.
            return GetAllProjects(-1, -1, -1);
        }
        /// <inheritdoc/>
        public override Project GetProjectById(int projectId)
        {
            // Only the first matching row is kept, which is null when the ID is unknown.
            return GetOne("project/GetFilteredProjects", ReadProject, "projectID", projectId, "releaseID", -1, "teamID", -1);
        }
        /// <inheritdoc/>
        public override Project GetProjectByReleaseID(int releaseID)
        {
            // Finds the project through one of its releases; releases carry no project ID of their
            // own.
            return GetOne("project/GetFilteredProjects", ReadProject, "projectID", -1, "releaseID", releaseID, "teamID", -1);
        }
        /// <inheritdoc/>
        public override Project GetProjectByTeam(int teamID)
        {
            // Finds the project a team works on; the Team object also has ProjectID, which gives
            // the same link without this query.
            return GetOne("project/GetFilteredProjects", ReadProject, "projectID", -1, "releaseID", -1, "teamID", teamID);
        }
        #endregion

        #region Release Methods
        /// <inheritdoc/>
        public override Release CreateRelease(Release release, int projectId)
        {
            // The project ID is sent only to the database; the Release object has no field for it,
            // so the link is kept in the database alone.
            release.ID = (int)GetValue("release/CreateRelease", "projectID", projectId, "name", release.Name, "description", release.Description,
                "startDate", release.StartDate, "endDate", release.EndDate);
            return release;
        }
        /// <inheritdoc/>
        public override void UpdateRelease(Release release, int projectId)
        {
            // The projectId argument is sent with the update, so the same call can also move the
            // release to another project.
            Execute("release/UpdateRelease", "id", release.ID, "projectID", projectId, "name", release.Name, "description", release.Description,
                "startDate", release.StartDate, "endDate", release.EndDate);
        }
        /// <inheritdoc/>
        public override void DeleteRelease(int releaseId)
        {
            Execute("release/DeleteRelease", "id", releaseId);
        }
        /// <inheritdoc/>
        public override IList<Release> GetAllReleases(int releaseID, int projectID, int sprintID)
        {
            // Slot order here is release, project, sprint; the wrappers below depend on that
            // order, which differs from the sprint and BLI filters.
            return GetList("release/GetFilteredReleases", ReadRelease, "releaseID", releaseID, "projectID", projectID, "sprintID", sprintID);
        }
        /// <inheritdoc/>
        public override IList<Release> GetAllReleases()
        {
            return GetAllReleases(-1, -1, -1);
        }
        /// <inheritdoc/>
        public override Release GetReleaseById(int releaseId)
        {
            return GetOne("release/GetFilteredReleases", ReadRelease, "releaseID", releaseId, "projectID", -1, "sprintID", -1);
        }
        /// <inheritdoc/>
        public override Release GetReleaseBySprintID(int sprintID)
        {
            // Finds the release a sprint belongs to, since Sprint keeps no release ID.
            return GetOne("release/GetFilteredReleases", ReadRelease, "releaseID", -1, "projectID", -1, "sprintID", sprintID);
        }
        /// <inheritdoc/>
        public override IList<Release> GetAllReleasesForProject(int projectID)
        {
            // Example: projectID 4 becomes the filter (-1, 4, -1), so only the project slot limits
            // the rows.
            return GetAllReleases(-1, projectID, -1);
        }
        #endregion

        #region Sprint Methods
        /// <inheritdoc/>
        public override Sprint CreateSprint(Sprint sprint, int releaseId)
        {
            // Like CreateRelease, the parent's ID goes to the database only; Sprint has no release
            // field.
            sprint.ID = (int)GetValue("sprint/CreateSprint", "releaseID", releaseId, "name", sprint.Name, "description", sprint.Description,
                "startDate", sprint.StartDate, "endDate", sprint.EndDate);
            return sprint;
        }
        /// <inheritdoc/>
        public override void UpdateSprint(Sprint sprint, int releaseId)
        {
            Execute("sprint/UpdateSprint", "id", sprint.ID, "releaseID", releaseId, "name", sprint.Name, "description", sprint.Description,
                "startDate", sprint.StartDate, "endDate", sprint.EndDate);
        }
        /// <inheritdoc/>
        public override void DeleteSprint(int sprintId)
        {
            Execute("sprint/DeleteSprint", "id", sprintId);
        }
        /// <inheritdoc/>
        public override Sprint GetSprintByUserStoryID(int userStoryID)
        {
            // All four sprint filters use one command, in the order project, release, sprint, user
            // story; the user story slot finds the sprint a story is planned in, and the result is
            // null when the story is in none.
            return GetOne("sprint/GetFilteredSprints", ReadSprint, "projectID", -1, "releaseID", -1, "sprintID", -1, "userStoryID", userStoryID);
        }
        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprintsForRelease(int releaseID)
        {
            // Passes only the release slot; this filter order differs from GetAllReleases, so its
            // arguments must not be swapped.
            return GetAllSprints(-1, releaseID, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprintsForProject(int projectID)
        {
            return GetAllSprints(projectID, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprints()
        {
            return GetAllSprints(-1, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<Sprint> GetAllSprints(int projectID, int releaseID, int sprintID, int userStoryID)
        {
            // The single place where the sprint filter slots are bound; every other sprint read
            // except the future-sprints query goes through this command.
            return GetList("sprint/GetFilteredSprints", ReadSprint, "projectID", projectID, "releaseID", releaseID, "sprintID", sprintID, "userStoryID", userStoryID);
        }
        /// <inheritdoc/>
        public override IList<Sprint> GetAllFutureSprints()
        {
            // Takes no parameters, so which sprints count as future is decided entirely by the
            // stored command.
            return GetList("sprint/GetAllFutureSprints", ReadSprint);
        }
        /// <inheritdoc/>
        public override Sprint GetSprintById(int sprintId)
        {
            return GetOne("sprint/GetFilteredSprints", ReadSprint, "projectID", -1, "releaseID", -1, "sprintID", sprintId, "userStoryID", -1);
        }
        #endregion

        #region User Story Methods
        /// <inheritdoc/>
        public override UserStory CreateUserStory(UserStory userStory, int? sprintID)
        {
            // A null sprintID reaches the database as DBNull through CreateCommand, creating a
            // story that is in no sprint.
            userStory.ID = (int)GetValue("userStory/CreateUserStory", "sprintID", sprintID, "name", userStory.Name, "description", userStory.Description,
                "estimation", userStory.Estimation, "stateID", userStory.StateID, "type", userStory.Type, "progress", userStory.Progress, "priority", userStory.Priority);
            // Mirrors ReadUserStory, which also maps a missing sprint to 0, so a story just
            // created and one read back agree.
            userStory.SprintID = sprintID ?? 0;
            return userStory;
        }
        /// <inheritdoc/>
        public override void UpdateUserStory(UserStory userStory, int sprintID)
        {
            // Two commands on two connections with no transaction, so if the sprint change fails,
            // the field update stays in the database.
            UpdateUserStory(userStory);
            // The int goes into an int? parameter, so a sprintID of 0 is sent as 0, not as NULL.
            UpdateUserStorySprint(userStory.ID, sprintID);
            // Set only after both commands succeed, so an exception leaves the object's SprintID
            // unchanged.
            userStory.SprintID = sprintID;
        }
        /// <inheritdoc/>
        public override void UpdateUserStory(UserStory userStory)
        {
            // Does not touch the sprint; the two-argument overload and UpdateUserStorySprint do
            // that.
            Execute("userStory/UpdateUserStory", "id", userStory.ID, "name", userStory.Name, "description", userStory.Description,
                "estimation", userStory.Estimation, "stateID", userStory.StateID, "type", userStory.Type, "progress", userStory.Progress, "priority", userStory.Priority);
        }
        /// <inheritdoc/>
        public override void DeleteUserStory(int userStoryID)
        {
            Execute("userStory/DeleteUserStory", "id", userStoryID);
        }
        /// <inheritdoc/>
        public override UserStory GetUserStoryByID(int userStoryID)
        {
            return GetOne("userStory/GetUserStoryByID", ReadUserStory, "id", userStoryID);
        }
        /// <inheritdoc/>
        public override UserStory GetUserStoryByBliID(int bliID)
        {
            return GetOne("userStory/GetUserStoryByBliID", ReadUserStory, "bliID", bliID);
        }
        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForSprint(int sprintID)
        {
            // User story filters use 0 as "no limit" where the other entities use -1; the slot
            // order is project, release, sprint, user story, BLI.
            return GetAllUserStories(0, 0, sprintID, 0, 0);
        }
        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForRelease(int releaseID)
        {
            return GetAllUserStories(0, releaseID, 0, 0, 0);
        }
        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStoriesForProject(int projectID)
        {
            return GetAllUserStories(projectID, 0, 0, 0, 0);
        }
        /// <inheritdoc/>
        public override IList<UserStory> GetAllUserStories()
        {
            return GetAllUserStories(0, 0, 0, 0, 0);
        }
        /// <summary>
        /// Gets the user stories that match every filter; an ID of 0 or less limits nothing.
        /// </summary>
        public override IList<UserStory> GetAllUserStories(int projectID, int releaseID, int sprintID, int userStoryID, int bliID)
        {
            // Passing a BLI ID finds the story that owns that BLI through the same command
            // GetUserStoryByBliID avoids; it uses its own dedicated query.
            return GetList("userStory/GetFilteredUserStories", ReadUserStory, "projectID", projectID, "releaseID", releaseID, "sprintID", sprintID,
                "userStoryID", userStoryID, "bliID", bliID);
        }
        /// <inheritdoc/>
        public override void UpdateUserStorySprint(int userStoryID, int? sprintID)
        {
            // Used directly to move a story between sprints, and through UpdateUserStory; a null
            // sprintID takes the story out of every sprint.
            Execute("userStory/UpdateUserStorySprint", "id", userStoryID, "sprintID", sprintID);
        }
        /// <inheritdoc/>
        public override IList<UserStory> GetUnassignedStories()
        {
            // No parameters; the stored command alone decides which stories are unassigned.
            return GetList("userStory/GetUnassignedStories", ReadUserStory);
        }
        #endregion

        #region BLI Methods
        /// <inheritdoc/>
        public override BLI CreateBli(BLI bli, int userStoryID)
        {
            // The user story ID is sent with the insert and stored back on the BLI on the next
            // line, so the object matches its row.
            bli.ID = (int)GetValue("bli/CreateBli", "userStoryID", userStoryID, "name", bli.Name, "typeID", bli.TypeID, "description", bli.Description,
                "stateID", bli.StateID, "estimation", bli.Estimation, "progress", bli.Progress, "priority", bli.Priority);
            bli.UserStoryID = userStoryID;
            return bli;
        }
        /// <summary>
        /// Updates the BLI and moves it to the user story with the given ID (the callers pass a
        /// user story's ID).
        /// </summary>
        public override void UpdateBli(BLI bli, int sprintID)
        {
            // The value of the parameter named sprintID is sent as the userStoryID parameter and
            // stored as UserStoryID.
            Execute("bli/UpdateBli", "id", bli.ID, "userStoryID", sprintID, "name", bli.Name, "typeID", bli.TypeID, "description", bli.Description,
                "stateID", bli.StateID, "estimation", bli.Estimation, "progress", bli.Progress, "priority", bli.Priority);
            bli.UserStoryID = sprintID;
        }
        /// <inheritdoc/>
        public override void DeleteBli(int bliID)
        {
            Execute("bli/DeleteBli", "id", bliID);
        }
        /// <inheritdoc/>
        public override BLI GetBliByID(int bliID)
        {
            // BLI filters bind six slots in the order project, release, sprint, user story, BLI,
            // task, each -1 when unused; a single BLI ID keeps at most the first row.
            return GetOne("bli/GetFilteredBlis", ReadBli, "projectID", -1, "releaseID", -1, "sprintID", -1, "userStoryID", -1, "bliID", bliID, "taskID", -1);
        }
        /// <summary>
        /// Gets the BLI types: the keys are their IDs, the values their localized names.
        /// </summary>
        public override NameValueCollection GetBliTypes()
        {
            // NameValueCollection.Add joins values that share a key with commas instead of
            // replacing them, so two rows with one ID would give "nameA,nameB" under that key.
            NameValueCollection types = new NameValueCollection();
            // The rows are read into BLIType objects first and only then copied into the
            // collection; the IDs become string keys, e.g. type 3 gives key "3".
            foreach (BLIType type in GetList("bli/GetBliTypes", r => new BLIType((int)r["id"], (string)r["name"])))
            {
                types.Add(type.ID.ToString(), type.Name);
            }
            return types;
        }
        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForUserStory(int userStoryID)
        {
            return GetBlis(-1, -1, -1, userStoryID, -1, -1);
        }
        /// <inheritdoc/>
        public override BLI GetBliByTask(Task task)
        {
            // Only task.ID is used, so the task must be non-null; the result is null when no BLI
            // holds the task.
            return GetOne("bli/GetFilteredBlis", ReadBli, "projectID", -1, "releaseID", -1, "sprintID", -1, "userStoryID", -1, "bliID", -1, "taskID", task.ID);
        }
        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForSprint(int sprintID)
        {
            return GetBlis(-1, -1, sprintID, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForRelease(int releaseID)
        {
            return GetBlis(-1, releaseID, -1, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<BLI> GetAllBlisForProject(int projectID)
        {
            return GetBlis(projectID, -1, -1, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<BLI> GetAllBlis()
        {
            return GetBlis(-1, -1, -1, -1, -1, -1);
        }
        /// <inheritdoc/>
        public override IList<BLI> GetBlis(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID)
        {
            // The only place the six BLI filter slots are bound for lists; the single-BLI lookups
            // above bind the same command themselves.
            return GetList("bli/GetFilteredBlis", ReadBli, "projectID", projectID, "releaseID", releaseID, "sprintID", sprintID,
                "userStoryID", userStoryID, "bliID", bliID, "taskID", taskID);
        }
        #endregion

        #region States Methods
        /// <summary>
        /// Creates a state with the next free ID of its type, and sets the state's ID.
        /// </summary>
        public override void CreateState(State state)
        {
            // The state's type is sent as its integer value, and the ID the command returns is
            // written back onto the passed state.
            state.ID = (int)GetValue("state/CreateState", "type", (int)state.Type, "name", state.Name);
        }
        /// <inheritdoc/>
        public override State GetStateForType(int id, State.StateTypes type)
        {
            // Both the ID and the type are sent, so the same ID under another type finds another
            // state; DescriptedBusinessObject.State reads through this method.
            return GetOne("state/GetStateForType", ReadState, "id", id, "type", (int)type);
        }
        /// <inheritdoc/>
        public override void UpdateState(State state)
        {
            // The ID and type together pick the row; only the name changes.
            Execute("state/UpdateState", "id", state.ID, "type", (int)state.Type, "name", state.Name);
        }
        /// <inheritdoc/>
        public override void DeleteState(State state)
        {
            // The type must be sent too, because an ID alone is not enough to pick a state row.
            Execute("state/DeleteState", "id", state.ID, "type", (int)state.Type);
        }
        /// <inheritdoc/>
        public override IList<State> GetAllStates(State.StateTypes type)
        {
            // Returns an empty list when the type has no states.
            return GetList("state/GetAllStates", ReadState, "type", (int)type);
        }
        #endregion

        #region Task Methods
        /// <summary>
        /// Gets the tasks the user is assigned to.
        /// </summary>
        public override List<Task> GetAllUsersTasks(int userID)
        {
            // Selects by the task-user link that AddAssociatedUser and RemoveAssociatedUser
            // change.
            return GetList("task/GetAllUsersTasks", ReadTask, "userID", userID);
        }
        /// <inheritdoc/>
        public override List<Task> GetAllTasksForBli(int bliID)
        {
            // Same command as GetAllTasks(BLI, int), with stateID -1, so tasks of every state are
            // returned.
            return GetList("task/GetTasksForBli", ReadTask, "bliID", bliID, "stateID", -1);
        }
        /// <inheritdoc/>
        public override IList<Task> GetAllTasks(BLI bli, int stateID)
        {
            // Only bli.ID is read, so bli must be non-null; a stateID of -1 gives the same result
            // as GetAllTasksForBli.
            return GetList("task/GetTasksForBli", ReadTask, "bliID", bli.ID, "stateID", stateID);
        }
        /// <inheritdoc/>
        public override IList<Task> GetAllTasks(int projectID, int releaseID, int sprintID, int userStoryID, int bliID, int taskID)
        {
            // Task filters bind six slots in the order project, release, sprint, user story, BLI,
            // task, as the BLI filters do.
            return GetList("task/GetFilteredTasks", ReadTask, "projectID", projectID, "releaseID", releaseID, "sprintID", sprintID,
                "userStoryID", userStoryID, "bliID", bliID, "taskID", taskID);
        }
        /// <inheritdoc/>
        public override Task CreateTask(Task task, int inBli)
        {
            // The inBli argument, not task.BliID, decides the parent; the next line then makes the
            // object agree with the row.
            task.ID = (int)GetValue("task/CreateTask", "bliID", inBli, "name", task.Name, "description", task.Description, "estimation", task.Estimation,
                "stateID", task.StateID, "progress", task.Progress, "priority", task.Priority);
            task.BliID = inBli;
            return task;
        }
        /// <inheritdoc/>
        public override void UpdateTask(Task task, int inBli)
        {
            // Can move the task to another BLI, because the row's parent is taken from inBli.
            Execute("task/UpdateTask", "id", task.ID, "bliID", inBli, "name", task.Name, "description", task.Description, "estimation", task.Estimation,
                "stateID", task.StateID, "progress", task.Progress, "priority", task.Priority);
            task.BliID = inBli;
        }
        /// <inheritdoc/>
        public override void DeleteTask(int taskID)
        {
            Execute("task/DeleteTask", "id", taskID);
        }
        /// <inheritdoc/>
        public override Task GetTaskByID(int taskID)
        {
            return GetOne("task/GetTaskByID", ReadTask, "taskID", taskID);
        }
        /// <summary>
        /// Moves the task to the task state with the given name.
        /// </summary>
        public override void UpdateTaskState(int taskID, string state)
        {
            // The state is found by name among the task states: the Task state type goes with the
            // name, so a BLI or story state of the same name is not picked.
            Execute("task/UpdateTaskState", "taskID", taskID, "state", state, "type", (int)State.StateTypes.Task);
        }
        /// <inheritdoc/>
        public override void RemoveAssociatedUser(int taskID, int userID)
        {
            // Changes only the link between task and user; neither the task nor the user is
            // deleted.
            Execute("task/RemoveAssociatedUser", "taskID", taskID, "userID", userID);
        }
        /// <inheritdoc/>
        public override void AddAssociatedUser(int taskID, int userID)
        {
            // One call per user; calling again with a pair already linked depends on what the
            // stored command does with that row.
            Execute("task/AddAssociatedUser", "taskID", taskID, "userID", userID);
        }
        /// <summary>
        /// Inserts a user through the membership provider, which keeps the users.
        /// </summary>
        public override void InsertUser(User user)
        {
            // Users are created by the membership provider, not by a command of this class, which
            // keeps one place that handles passwords and accounts.
            MembershipProviderFactory.MembershipProvider.CreateUser(user);
        }
        /// <summary>
        /// Updates a user through the membership provider, which keeps the users.
        /// </summary>
        public override void UpdateUser(User user)
        {
            MembershipProviderFactory.MembershipProvider.UpdateUser(user);
        }
        /// <inheritdoc/>
        public override void DeleteUser(User user)
        {
            // Unlike InsertUser and UpdateUser, deleting runs directly against this provider's
            // database.
            Execute("user/DeleteUser", "id", user.ID);
        }
        /// <summary>
        /// Gets the users ordered by login. -1 for an ID, null for enabled and null or empty for a
        /// text filter nothing; a text filter matches a part of the value, in any case.
        /// </summary>
        public override IList<User> GetUsers(int id, string login, string fullname, string email, bool? enabled, string telephone, string im, int defaultRoleID)
        {
            // Null text filters are sent as "", and the nullable bool maps to 1 for true, 0 for
            // false and -1 for null; e.g. enabled = null and login "ad" match every user whose
            // login contains "ad". Rows are read by MembershipDBDataProvider.ReadUser, so both
            // providers build users alike.
            return GetList("user/GetUsers", MembershipDBDataProvider.ReadUser, "id", id, "login", login ?? "", "fullName", fullname ?? "", "email", email ?? "",
                "enabled", enabled.HasValue ? (enabled.Value ? 1 : 0) : -1, "telephone", telephone ?? "", "im", im ?? "", "defaultRoleID", defaultRoleID);
        }
        /// <summary>
        /// Gets the users that play a role in a team; a null team or role filters nothing.
        /// </summary>
        public override IList<User> GetTeamMembers(Team team, Role role)
        {
            // A null team or role is sent as -1; e.g. GetTeamMembers(null, role) lists the users
            // with that role in any team.
            return GetList("user/GetTeamMembers", MembershipDBDataProvider.ReadUser, "teamID", team == null ? -1 : team.ID, "roleID", role == null ? -1 : role.ID);
        }
        /// <summary>
        /// Gets the users assigned to the task.
        /// </summary>
        public override IList<User> GetTeamMembers(Task task)
        {
            // Returns the users linked to the task through AddAssociatedUser; only task.ID is
            // read.
            return GetList("user/GetTaskUsers", MembershipDBDataProvider.ReadUser, "taskID", task.ID);
        }
        /// <inheritdoc/>
        public override IList<User> GetUsersExceptTaskUsers(Team team, Task task)
        {
            // Both objects must be non-null, since their IDs are read directly; the overload below
            // passes -1 for the team instead.
            return GetList("user/GetUsersExceptTaskUsers", MembershipDBDataProvider.ReadUser, "teamID", team.ID, "taskID", task.ID);
        }
        /// <inheritdoc/>
        public override IList<User> GetUsersExceptTaskUsers(int taskID)
        {
            // Same command with teamID -1, so the team does not limit the users.
            return GetList("user/GetUsersExceptTaskUsers", MembershipDBDataProvider.ReadUser, "teamID", -1, "taskID", taskID);
        }
        /// <inheritdoc/>
        public override bool ChangeFullName(string login, string fullName)
        {
            // Returns false when no row has that login, since then no rows change.
            return Execute("user/ChangeFullName", "login", login, "fullName", fullName) > 0;
        }
        /// <summary>
        /// Gets a user by login through the membership provider, which keeps the users.
        /// </summary>
        public override User GetUserByLogin(string login)
        {
            // The false argument is MembershipProvider's userIsOnline flag, so this lookup does
            // not mark the user as active; the cast assumes the membership provider returns User
            // objects, and passes null through.
            return (User)MembershipProviderFactory.MembershipProvider.GetUser(login, false);
        }
        /// <summary>
        /// Gets the users in roles; -1 filters nothing.
        /// </summary>
        public override IList<UserInRole> GetUsersInRole(int userInRoleID, int projectID, int teamID)
        {
            // The three filters are ANDed by the stored command in the order ID, project, team;
            // the project is reached through the team.
            return GetList("userInRole/GetUsersInRole", ReadUserInRole, "id", userInRoleID, "projectID", projectID, "teamID", teamID);
        }
        /// <inheritdoc/>
        public override void AddUserInRole(int userID, int roleID, int teamID)
        {
            // Inserts one link per call; nothing here checks for an existing link of the same
            // user, role and team.
            Execute("userInRole/AddUserInRole", "userID", userID, "roleID", roleID, "teamID", teamID);
        }
        /// <inheritdoc/>
        public override void DeleteUserInRole(int userInRoleID)
        {
            Execute("userInRole/DeleteUserInRole", "id", userInRoleID);
        }
        /// <inheritdoc/>
        public override void EditUserInRole(int userInRoleID, int userID, int roleID, int teamID)
        {
            // Rewrites all three links of the row the ID picks.
            Execute("userInRole/EditUserInRole", "id", userInRoleID, "userID", userID, "roleID", roleID, "teamID", teamID);
        }
        #endregion

        #region Widget Methods
        /// <inheritdoc/>
        public override void SaveWidgetSettings(Widget widget, StringDictionary ws)
        {
            // StringDictionary stores keys in lower case, so every setting name is saved
            // lower-cased, and each key is written by a separate SaveWidgetSetting call on its own
            // connection.
            foreach (string key in ws.Keys)
            {
                SaveWidgetSetting(widget, key, ws[key]);
            }
        }
        /// <inheritdoc/>
        public override void SaveDefaultWidgetSettings(Widget widget, StringDictionary ws)
        {
            foreach (string key in ws.Keys)
            {
                // Same command as SaveWidgetSetting, with isDefault true, so default values are
                // kept apart from the widget's own values.
                Execute("widget/SaveWidgetSetting", "widgetID", widget.ID, "name", key, "value", ws[key], "isDefault", true);
            }
        }
        /// <inheritdoc/>
        public override void UpdateWidgetSetting(Widget widget, string key, string value)
        {
            // Writes one named value for the widget; SaveWidgetSetting and UpdateWidgetSetting use
            // different commands.
            Execute("widget/UpdateWidgetSetting", "widgetID", widget.ID, "name", key, "value", value);
        }
        /// <summary>
        /// Gets the widget's settings; a key it has no own value for takes its default value.
        /// </summary>
        public override StringDictionary LoadWidgetSettings(Widget widget)
        {
            // StringDictionary keys are case-insensitive and lower-cased, matching the names
            // SaveWidgetSettings stored.
            StringDictionary settings = new StringDictionary();
            foreach (KeyValuePair<string, string> setting in GetList("widget/LoadWidgetSettings",
                r => new KeyValuePair<string, string>((string)r["name"], r["value"] as string), "widgetID", widget.ID))
            {
                // Assignment replaces rather than adds, so a name that comes back in more than one
                // row keeps the value of its last row.
                settings[setting.Key] = setting.Value;
            }
            return settings;
        }
        /// <inheritdoc/>
        public override void SaveWidgetSetting(Widget widget, string key, string value)
        {
            // isDefault false marks a value as the widget's own.
            Execute("widget/SaveWidgetSetting", "widgetID", widget.ID, "name", key, "value", value, "isDefault", false);
        }
        /// <inheritdoc/>
        public override void DeleteSetting(Widget widget, string key)
        {
            // Removes one named setting of the widget; other settings stay.
            Execute("widget/DeleteSetting", "widgetID", widget.ID, "name", key);
        }
        /// <inheritdoc/>
        public override Widget GetWidgetByID(int id)
        {
            // ReadWidget needs type_name, so this command must join the widget's type.
            return GetOne("widget/GetWidgetByID", ReadWidget, "id", id);
        }
        /// <inheritdoc/>
        public override IList<Widget> GetWidgets(WidgetColumn column)
        {
            // Called lazily by WidgetColumn.Widgets; that property caches the list until
            // InsertWidget clears it.
            return GetList("widget/GetWidgets", ReadWidget, "columnID", column.ID);
        }
        /// <summary>
        /// Creates the widget at the given position of the column, before the widgets that were there.
        /// </summary>
        public override void CreateNewWidget(int widgetTypeID, int order, int widgetColumnID, int userID)
        {
            // Order is the zero-based position in the column; the user ID goes with the command.
            Execute("widget/CreateNewWidget", "widgetTypeID", widgetTypeID, "order", order, "columnID", widgetColumnID, "userID", userID);
        }
        /// <summary>
        /// Deletes the widget and closes the gap it leaves in its column.
        /// </summary>
        public override void DeleteWidget(Widget widget)
        {
            Execute("widget/DeleteWidget", "id", widget.ID);
        }
        /// <inheritdoc/>
        public override void CopyWidgetsIntoColumn(IList<Widget> widgetsToCopy, int columnID, int userID)
        {
            foreach (Widget widget in widgetsToCopy)
            {
                // Each copy keeps the source widget's type and Order but gets the target column
                // and user; copies are inserted one by one, each on its own connection.
                Execute("widget/CopyWidget", "widgetTypeID", widget.TypeID, "order", widget.Order, "columnID", columnID, "userID", userID);
            }
        }
        /// <summary>
        /// Gets the enabled widget types that one of the user's roles may see.
        /// </summary>
        public override IList<WidgetType> GetAllAvailableWidgetTypes(User user)
        {
            // Only user.ID is sent; which roles count is decided by the stored command.
            return GetList("widget/GetAllAvailableWidgetTypes", ReadWidgetType, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override IList<WidgetType> GetAllWidgetTypes()
        {
            // Unlike GetAllAvailableWidgetTypes, this returns every type, disabled ones too, with
            // no role check.
            return GetList("widget/GetAllWidgetTypes", ReadWidgetType);
        }
        /// <summary>
        /// Gets the view rights of a widget type and a role; -1 filters nothing.
        /// </summary>
        public override IList<WidgetRight> GetWidgetRights(int widgetTypeID, int roleID)
        {
            // Returns every matching right; -1 for both lists all rights.
            return GetList("widget/GetWidgetRights", ReadWidgetRight, "widgetTypeID", widgetTypeID, "roleID", roleID);
        }
        /// <inheritdoc/>
        public override WidgetType GetWidgetTypeByID(int id)
        {
            // Null when no type has the ID.
            return GetOne("widget/GetWidgetTypeByID", ReadWidgetType, "id", id);
        }
        /// <inheritdoc/>
        public override void SaveWidgetType(WidgetType widgetType)
        {
            // Overwrites name, description and enabled of the type with that ID.
            Execute("widget/SaveWidgetType", "id", widgetType.ID, "name", widgetType.Name, "description", widgetType.Description, "enabled", widgetType.Enabled);
        }
        /// <inheritdoc/>
        public override void CreateWidgetType(string name, string description, bool enabled)
        {
            // Returns nothing, so callers that need the new type's ID must read it back.
            Execute("widget/CreateWidgetType", "name", name, "description", description, "enabled", enabled);
        }
        /// <inheritdoc/>
        public override void UpdateWriteRight(int rightID, bool right)
        {
            // Changes only the write flag of an existing view right, which is picked by its own
            // ID.
            Execute("widget/UpdateWriteRight", "id", rightID, "canWrite", right);
        }
        /// <inheritdoc/>
        public override void AddViewRight(int roleID, int widgetTypeID)
        {
            // Grants a role the right to see a widget type; its write flag starts as the stored
            // command sets it.
            Execute("widget/AddViewRight", "roleID", roleID, "widgetTypeID", widgetTypeID);
        }
        /// <inheritdoc/>
        public override void RemoveViewRight(int rightID)
        {
            // Takes the right's own ID, not the role and type pair that AddViewRight takes.
            Execute("widget/RemoveViewRight", "id", rightID);
        }
        /// <summary>
        /// The user can see a widget type when one of the user's roles (the default role and the
        /// roles in teams) has a view right on it, and modify it when one such right allows writing.
        /// </summary>
        public override UserRightForWidget GetUserRightForWidget(int userID, int widgetTypeID)
        {
            // The lambda captures userID and widgetTypeID to build the result from two boolean
            // columns; with no row, GetOne returns null, not a right with both flags false.
            return GetOne("widget/GetUserRightForWidget", r => new UserRightForWidget(userID, widgetTypeID, (bool)r["can_see"], (bool)r["can_modify"]),
                "userID", userID, "widgetTypeID", widgetTypeID);
        }
        #endregion

        #region Team Methods
        /// <inheritdoc/>
        public override List<Team> GetAllTeams()
        {
            // -1 as projectID lists teams of every project; this overload returns List<T>, the
            // other IList<T>.
            return GetList("team/GetTeams", ReadTeam, "projectID", -1);
        }
        /// <inheritdoc/>
        public override IList<Team> GetAllTeams(int projectID)
        {
            // Same command as GetAllTeams() but with the project slot filled.
            return GetList("team/GetTeams", ReadTeam, "projectID", projectID);
        }
        /// <inheritdoc/>
        public override Team GetTeam(int id)
        {
            // Null when no team has the ID.
            return GetOne("team/GetTeam", ReadTeam, "id", id);
        }
        /// <inheritdoc/>
        public override IList<Team> GetTeamForUser(User user)
        {
            // A user can be in several teams, so this returns a list.
            return GetList("team/GetTeamForUser", ReadTeam, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override Team CreateTeam(string teamName, int projectID)
        {
            // The team object is built from the returned ID and the arguments, not read back from
            // the database.
            return new Team((int)GetValue("team/CreateTeam", "name", teamName, "projectID", projectID), teamName, projectID);
        }
        /// <inheritdoc/>
        public override void DeleteTeam(int teamID)
        {
            // Deletes the team by ID; what happens to its user links is up to the stored command.
            Execute("team/DeleteTeam", "id", teamID);
        }
        #endregion

        #region Tab Methods
        /// <summary>
        /// Gets every tab of the user, the active one too, in order.
        /// </summary>
        public override IList<WidgetTab> GetTabs(User user)
        {
            // Only user.ID is read, so user must be non-null.
            return GetList("tab/GetTabs", ReadWidgetTab, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override void SetTabActive(WidgetTab tab, User user)
        {
            // The user ID goes with the tab, so the command can clear the active flag on the
            // user's other tabs.
            Execute("tab/SetTabActive", "id", tab.ID, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override WidgetTab GetActiveTab(User user)
        {
            // Null when the user has no active tab.
            return GetOne("tab/GetActiveTab", ReadWidgetTab, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override WidgetTab GetTab(WidgetColumn column)
        {
            // Finds the tab that owns the column; the column object's own TabID holds the same
            // link.
            return GetOne("tab/GetTabOfColumn", ReadWidgetTab, "columnID", column.ID);
        }
        /// <inheritdoc/>
        public override void CreateTab(string tabName, User user, int order)
        {
            // The caller gives the new tab's position; this method does not shift other tabs.
            Execute("tab/CreateTab", "name", tabName, "userID", user.ID, "order", order);
        }
        /// <inheritdoc/>
        public override void DeleteTab(WidgetTab tab)
        {
            // Only deletes the row; FixOrder must run afterwards to close the gap in the
            // numbering.
            Execute("tab/DeleteTab", "id", tab.ID);
        }
        /// <summary>
        /// Numbers the user's tabs from 0 again, in their order, without the deleted tab.
        /// </summary>
        public override void FixOrder(int userID, int deletedTabID)
        {
            // Takes the deleted tab's ID, so it can run before the delete as well as after it.
            Execute("tab/FixOrder", "userID", userID, "deletedTabID", deletedTabID);
        }
        /// <inheritdoc/>
        public override void Rename(WidgetTab widgetTab)
        {
            // Only the name is written; order and owner stay as they are.
            Execute("tab/Rename", "id", widgetTab.ID, "name", widgetTab.Name);
        }
        /// <inheritdoc/>
        public override IList<WidgetTab> GetTabsForProfile(int userProfileID)
        {
            // Reads tabs by a profile ID rather than a user; ReadWidgetTab turns a NULL user_id
            // into 0.
            return GetList("tab/GetTabsForProfile", ReadWidgetTab, "profileID", userProfileID);
        }
        /// <inheritdoc/>
        public override int CopyTabForUser(WidgetTab tab, int userID)
        {
            // Returns the new tab's ID, which must come back as an Int32 for the unboxing cast.
            return (int)GetValue("tab/CopyTabForUser", "id", tab.ID, "userID", userID);
        }
        #endregion

        #region Column Methods
        /// <inheritdoc/>
        public override IList<WidgetColumn> GetColumns(WidgetTab tab)
        {
            // Called lazily by WidgetTab.Columns, which caches the result.
            return GetList("column/GetColumns", ReadWidgetColumn, "tabID", tab.ID);
        }
        /// <inheritdoc/>
        public override WidgetColumn GetColumn(Widget widget)
        {
            // Null when the widget is in no column.
            return GetOne("column/GetColumnOfWidget", ReadWidgetColumn, "widgetID", widget.ID);
        }
        /// <summary>
        /// Deletes the column with its widgets and closes the gap it leaves in its tab.
        /// </summary>
        public override void DeleteColumn(WidgetColumn widgetColumn)
        {
            // One command removes the column and its widgets, so callers need no separate
            // DeleteWidget calls.
            Execute("column/DeleteColumn", "id", widgetColumn.ID);
        }
        /// <summary>
        /// Adds a new column, as wide as the given one, before or after it; a tab that has no
        /// column yet gets its first column.
        /// </summary>
        public override void AddColumn(WidgetColumn widgetColumn, WidgetTab tab, bool before)
        {
            // before is sent as a boolean, and the new column takes widgetColumn.Width, e.g. a
            // column 300 wide next to it gives a new column 300 wide.
            Execute("column/AddColumn", "id", widgetColumn.ID, "tabID", tab.ID, "before", before, "width", widgetColumn.Width);
        }
        /// <summary>
        /// Swaps the widget with the one above or below it; the top widget does not move up, nor
        /// the bottom one down.
        /// </summary>
        public override void ChangeWidgetOrder(Widget widget, bool up)
        {
            // up sends step -1 and down +1, since lower Order values are higher in the column;
            // e.g. a widget at order 2 moving up is swapped with the one at order 1.
            Execute("column/ChangeWidgetOrder", "id", widget.ID, "step", up ? -1 : 1);
        }
        /// <inheritdoc/>
        public override int CopyColumnForTab(WidgetColumn column, int tabID)
        {
            // Returns the new column's ID so the caller can copy the column's widgets into it.
            return (int)GetValue("column/CopyColumnForTab", "id", column.ID, "tabID", tabID);
        }
        #endregion

        #region Attachment Methods
        /// <inheritdoc/>
        public override List<Attachment> GetAttachmetnsForUserStory(int userStoryID)
        {
            // Returns an empty list, not null, for a story with no attachments.
            return GetList("attachment/GetAttachmentsForUserStory", ReadAttachment, "userStoryID", userStoryID);
        }
        #endregion

        #region Daily Scrum
        /// <summary>
        /// Gets the user's daily scrum records of today.
        /// </summary>
        public override List<DailyScrum> GetAlldailyScrumDetails(User user)
        {
            // Only user.ID is sent; which day counts as today is decided by the stored command.
            return GetList("dailyScrum/GetTodaysDailyScrums", ReadDailyScrum, "userID", user.ID);
        }
        /// <inheritdoc/>
        public override DailyScrum CreateNewDailyScrumDetail(DailyScrum ds)
        {
            // The date is whatever ds.Date holds; the returned ID is written back onto the passed
            // record.
            ds.ID = (int)GetValue("dailyScrum/CreateDailyScrum", "userID", ds.UserID, "date", ds.Date, "done", ds.Done, "planned", ds.Planned, "problems", ds.Problems);
            return ds;
        }
        /// <inheritdoc/>
        public override void UpdateDailyScrum(DailyScrum ds)
        {
            // Overwrites every field, including the user and the date, of the row the ID picks.
            Execute("dailyScrum/UpdateDailyScrum", "id", ds.ID, "userID", ds.UserID, "date", ds.Date, "done", ds.Done, "planned", ds.Planned, "problems", ds.Problems);
        }
        /// <inheritdoc/>
        public override void DeleteDailyScrum(int dailyScrumID)
        {
            // Deletes a single record by ID.
            Execute("dailyScrum/DeleteDailyScrum", "id", dailyScrumID);
        }
        #endregion

        #region Daily Work Progress
        /// <summary>
        /// For each day of the sprint, the estimation of its tasks less the work progress booked on
        /// them up to the end of that day.
        /// </summary>
        public override IList<DailyWorkProgress> GetProgressForSprint(int sprintID)
        {
            // Each row gives a day and its remaining work, as used for a burndown line; a sprint
            // with no days yields an empty list.
            return GetList("workProgress/GetProgressForSprint", r => new DailyWorkProgress((DateTime)r["day"], (double)r["remaining"]), "sprintID", sprintID);
        }
        #endregion

        #region Discussion Forum - Threads and Comments
        /// <inheritdoc/>
        public override List<Thread> GetAllThreadsForEntity(int entityID, string type)
        {
            // Matching uses both the entity ID and its type string, so a task and a story with the
            // same ID keep separate threads.
            return GetList("thread/GetAllThreadsForEntity", ReadThread, "entityID", entityID, "entityType", type);
        }
        /// <inheritdoc/>
        public override Thread GetThreadByID(int id)
        {
            // Null when no thread has the ID.
            return GetOne("thread/GetThreadByID", ReadThread, "id", id);
        }
        /// <summary>
        /// Gets the comments made in the thread itself; their SubComments hold the comments on them.
        /// </summary>
        public override List<Comment> GetAllCommentsForThread(int threadID)
        {
            // Each comment carries a fresh Thread built from the joined columns by ReadComment.
            return GetList("comment/GetAllCommentsForThread", ReadComment, "threadID", threadID);
        }
        /// <inheritdoc/>
        public override List<Comment> GetSubCommentsForComment(int id)
        {
            // The id is the parent comment's ID; answers to answers need a further call per
            // comment.
            return GetList("comment/GetSubCommentsForComment", ReadComment, "id", id);
        }
        /// <inheritdoc/>
        public override Thread CreateNewThread(Thread thread)
        {
            // Stores the returned ID on the passed thread and returns the same instance.
            thread.ID = (int)GetValue("thread/CreateNewThread", "text", thread.Text, "entityType", thread.EntityType, "entityID", thread.EntityID);
            return thread;
        }
        /// <summary>
        /// Creates a comment in its thread; inComment is the ID of the comment it answers, or -1.
        /// </summary>
        public override Comment CreateNewComment(Comment comment, int inComment)
        {
            // inComment of 0 or less becomes null and so DBNull, making a top-level comment; the
            // (object) cast gives the conditional a common type for int and null. comment.InThread
            // must be non-null, and a comment with no User gets a NULL login.
            comment.ID = (int)GetValue("comment/CreateNewComment", "threadID", comment.InThread.ID, "parentID", inComment > 0 ? (object)inComment : null,
                "text", comment.Text, "date", comment.Date, "userLogin", comment.User == null ? null : comment.User.Login);
            return comment;
        }
        /// <inheritdoc/>
        public override void UpdateThread(Thread thread)
        {
            // Can move the thread to another entity, since entity type and ID are rewritten too.
            Execute("thread/UpdateThread", "id", thread.ID, "text", thread.Text, "entityType", thread.EntityType, "entityID", thread.EntityID);
        }
        /// <inheritdoc/>
        public override void DeleteThread(int threadID)
        {
            // Deletes the thread by ID; what happens to its comments is up to the stored command.
            Execute("thread/DeleteThread", "id", threadID);
        }
        /// <inheritdoc/>
        public override void UpdateComment(Comment comment, int inComment)
        {
            // Uses the same parent rule as CreateNewComment; the thread and author are not sent,
            // so they cannot be changed here.
            Execute("comment/UpdateComment", "id", comment.ID, "parentID", inComment > 0 ? (object)inComment : null, "text", comment.Text, "date", comment.Date);
        }
        /// <inheritdoc/>
        public override void DeleteComment(int commentID)
        {
            // Deletes a comment by ID; answers to it are left to the stored command.
            Execute("comment/DeleteComment", "id", commentID);
        }
        /// <inheritdoc/>
        public override Comment GetCommentByID(int id)
        {
            // Same reader as the lists, so the comment comes with a Thread built from joined
            // columns.
            return GetOne("comment/GetCommentByID", ReadComment, "id", id);
        }
        /// <summary>
        /// Gets every comment in the threads of the entity.
        /// </summary>
        public override IList<Comment> GetCommentsForEntity(int id, string type)
        {
            // Unlike GetAllCommentsForThread, this spans every thread of the entity and does not
            // stop at top-level comments.
            return GetList("comment/GetCommentsForEntity", ReadComment, "entityID", id, "entityType", type);
        }
        #endregion

        #region Daily Scrum Work Progress
        /// <summary>
        /// Gets the user's work progress dated from "from" to "to", both included.
        /// </summary>
        public override IList<WorkProgress> GetProgressForUser(int userID, DateTime from, DateTime to)
        {
            // Both ends are sent as full DateTime values, time included, so the stored command
            // decides how the times of day compare.
            return GetList("workProgress/GetProgressForUser", ReadWorkProgress, "userID", userID, "from", from, "to", to);
        }
        /// <inheritdoc/>
        public override void AddWorkProgress(int userID, int taskID, DateTime date, double storyPoints, string note)
        {
            // Takes separate values instead of a WorkProgress object and returns no ID.
            Execute("workProgress/AddWorkProgress", "userID", userID, "taskID", taskID, "date", date, "storyPoints", storyPoints, "note", note);
        }
        /// <inheritdoc/>
        public override void DeleteWorkProgress(int progressID)
        {
            // Deletes one booking by ID; GetProgressForSprint reads the remaining work from these
            // bookings.
            Execute("workProgress/DeleteWorkProgress", "id", progressID);
        }
        /// <inheritdoc/>
        public override void EditWorkProgress(WorkProgress workProgress)
        {
            // Only date, story points and note change; user and task stay as first booked.
            Execute("workProgress/EditWorkProgress", "id", workProgress.ID, "date", workProgress.Date, "storyPoints", workProgress.StoryPoints, "note", workProgress.Note);
        }
        /// <inheritdoc/>
        public override WorkProgress GetProgressByID(int progressID)
        {
            // Null when no booking has the ID.
            return GetOne("workProgress/GetProgressByID", ReadWorkProgress, "id", progressID);
        }
        #endregion

        #region Availability
        /// <summary>
        /// Gets the availabilities, overlapping the range, of the members of the team; -1 takes the
        /// members of every team.
        /// </summary>
        public override List<Availability> GetAvailabilityForTeam(int teamID, DateTime from, DateTime to)
        {
            // teamID -1 is passed on from callers that want every team; userID -1 sets no user
            // limit.
            return GetList("availability/GetAvailabilities", ReadAvailability, "teamID", teamID, "userID", -1, "from", from, "to", to);
        }
        /// <summary>
        /// Gets the user's availabilities that overlap the range.
        /// </summary>
        public override List<Availability> GetAvailabilityForUser(int userID, DateTime from, DateTime to)
        {
            // Sends -2 as the team, not the -1 that GetAvailabilityForTeam gives meaning to; the
            // stored command decides what -2 matches.
            return GetList("availability/GetAvailabilities", ReadAvailability, "teamID", -2, "userID", userID, "from", from, "to", to);
        }
        /// <summary>
        /// Gets the availabilities that overlap the range, ends included.
        /// </summary>
        public override List<Availability> GetAvailabilities(DateTime from, DateTime to)
        {
            // Same -2 team value as GetAvailabilityForUser, with -1 for the user, so neither team
            // nor user limits the rows.
            return GetList("availability/GetAvailabilities", ReadAvailability, "teamID", -2, "userID", -1, "from", from, "to", to);
        }
        /// <inheritdoc/>
        public override Availability GetAvailabilityByID(int id)
        {
            // Null when no availability has the ID.
            return GetOne("availability/GetAvailabilityByID", ReadAvailability, "id", id);
        }
        /// <inheritdoc/>
        public override Availability CreateAvailability(Availability availability)
        {
            // availability.User must be non-null, because only its ID is stored; the new ID is
            // written back onto the passed object.
            availability.ID = (int)GetValue("availability/CreateAvailability", "userID", availability.User.ID, "from", availability.FromDateTime,
                "to", availability.ToDateTime, "name", availability.Name, "description", availability.Description);
            return availability;
        }
        /// <inheritdoc/>
        public override void UpdateAvailability(Availability availability)
        {
            // The user can be changed too, since the user ID is rewritten with the range.
            Execute("availability/UpdateAvailability", "id", availability.ID, "userID", availability.User.ID, "from", availability.FromDateTime,
                "to", availability.ToDateTime, "name", availability.Name, "description", availability.Description);
        }
        /// <inheritdoc/>
        public override void DeleteAvailability(int id)
        {
            // Deletes one availability by ID.
            Execute("availability/DeleteAvailability", "id", id);
        }
        #endregion

        #region User Settings
        /// <inheritdoc/>
        public override UserSettings GetSettingsForUser(int userID)
        {
            // Null when the user has no settings row, e.g. before CreateDefaultSettings has run
            // for that user.
            return GetOne("userSettings/GetSettingsForUser", ReadUserSettings, "userID", userID);
        }
        /// <summary>
        /// Creates the settings a new account starts with: English and the default theme.
        /// </summary>
        public override void CreateDefaultSettings(int userID)
        {
            // Only the user ID is sent; the starting language and theme come from the stored
            // command.
            Execute("userSettings/CreateDefaultSettings", "userID", userID);
        }
        /// <inheritdoc/>
        public override void UpdateSettingsForLoggedUser(int userID, UserSettings us)
        {
            // The row is picked by the userID argument, not by us.ID, so the settings object's own
            // ID is not used.
            Execute("userSettings/UpdateSettings", "userID", userID, "language", us.Language, "theme", us.Theme);
        }
        #endregion
    }
}
