using System;
using System.Configuration;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SCRUM.Tests
{
    /// <summary>
    /// Direct SQL on the test database, for rows a test needs and for checking what a job stored.
    /// </summary>
    public static class Db
    {
        public static object Value(string sql, params object[] parameters)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SCRUM"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < parameters.Length; i++)
                    command.Parameters.AddWithValue("p" + i, parameters[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static int Int(string sql, params object[] parameters)
        {
            return Convert.ToInt32(Value(sql, parameters));
        }

        /// <summary>
        /// A new task in a new project, release, sprint, story and BLI; returns its ID.
        /// </summary>
        public static int NewTask()
        {
            return Int(@"WITH p AS (INSERT INTO project (name) VALUES ('P') RETURNING id),
                r AS (INSERT INTO release (project_id, name, start_date, end_date) SELECT id, 'R', now(), now() FROM p RETURNING id),
                s AS (INSERT INTO sprint (release_id, name, start_date, end_date) SELECT id, 'S', now(), now() FROM r RETURNING id),
                u AS (INSERT INTO user_story (sprint_id, name) SELECT id, 'U' FROM s RETURNING id),
                b AS (INSERT INTO bli (user_story_id, name, type_id) SELECT id, 'B', 1 FROM u RETURNING id)
                INSERT INTO task (bli_id, name) SELECT id, 'T' FROM b RETURNING id");
        }
    }
}
