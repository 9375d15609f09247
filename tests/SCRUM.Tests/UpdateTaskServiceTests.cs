/*
 * Drives the UpdateTask SOAP web service over HTTP and then checks the database directly to see
 * what a call changed. Update wraps an update document in a SOAP envelope, posts it and returns
 * the text of UpdateResult. One test expects a full update to change the task state, book work
 * progress and add a comment, one expects a bare update to add only the comment, and one expects
 * failing requests to change nothing.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SCRUM.Tests
{
    /// <summary>
    /// Sends SOAP requests to the running web service (scripts/test.sh starts it) and checks the
    /// database.
    /// </summary>
    public class UpdateTaskServiceTests
    {
        /// <summary>
        /// SCRUM_SERVICE_URL overrides the address; otherwise the local default is used.
        /// </summary>
        private static readonly string url = Environment.GetEnvironmentVariable("SCRUM_SERVICE_URL") ?? "http://127.0.0.1:8080/UpdateTask.asmx";

        private static string Update(string xml)
        {
            // SecurityElement.Escape turns the update XML into escaped text, so it travels as the
            // string content of the xml element instead of as nested markup.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<Update xmlns=\"http://tempuri.org/\"><xml>" + SecurityElement.Escape(xml) + "</xml></Update></soap:Body></soap:Envelope>";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/Update\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return XDocument.Parse(reader.ReadToEnd()).Root.Descendants(XName.Get("UpdateResult", "http://tempuri.org/")).Single().Value;
        }

        [Fact]
        public void UpdateMovesTheTaskBooksTheHoursAndComments()
        {
            int task = Db.NewTask();
            // A velocity of 2 is what turns the 3 units of progress below into 1.5 story points.
            string user = Build.User(velocity: 2).Login;

            // secret1 is expected to match the password Build.User gives the user, since this call
            // must succeed.
            string result = Update("<update><taskID>" + task + "</taskID><newTaskState>Done</newTaskState><workProgress>3</workProgress>"
                + "<revision>1234</revision><comment>Fixed the parser</comment><user>" + user + "</user><password>secret1</password></update>");

            Assert.Equal("OK", result);
            Assert.Equal("Done", Db.Value("SELECT s.name FROM task t JOIN state s ON s.type = 4 AND s.id = t.state_id WHERE t.id = @p0", task));
            // Trace: workProgress 3 divided by velocity 2 gives the 1.5 story points expected here
            // and in the comment text.
            Assert.Equal(1.5, Db.Value("SELECT w.story_points FROM work_progress w JOIN users u ON u.id = w.user_id WHERE w.task_id = @p0 AND u.login = @p1", task, user));
            Assert.Equal(1, Db.Int("SELECT count(*) FROM thread WHERE entity_type = 'Task' AND entity_id = @p0", task));
            string comment = (string)Db.Value("SELECT c.text FROM comment c JOIN thread t ON t.id = c.thread_id WHERE t.entity_id = @p0 AND c.user_login = @p1", task, user);
            // Carriage returns are stripped so the check holds whichever line endings the service
            // writes.
            Assert.Equal("Revision [1234]\n1.5 SP.\nNew state: Done\n\nFixed the parser\n", comment.Replace("\r", ""));
        }

        [Fact]
        public void UpdateWithoutStateOrProgressOnlyAddsTheComment()
        {
            int task = Db.NewTask();
            string user = Build.User().Login;

            string result = Update("<update><taskID>" + task + "</taskID><revision>7</revision><comment>Refactored</comment><user>" + user + "</user><password>secret1</password></update>");

            Assert.Equal("OK", result);
            // With no newTaskState, the task's state_id is expected to stay 1.
            Assert.Equal(1, Db.Int("SELECT state_id FROM task WHERE id = @p0", task));
            Assert.Equal(0, Db.Int("SELECT count(*) FROM work_progress WHERE task_id = @p0", task));
            Assert.Equal("Revision [7]\n\nRefactored\n", ((string)Db.Value("SELECT c.text FROM comment c JOIN thread t ON t.id = c.thread_id WHERE t.entity_id = @p0", task)).Replace("\r", ""));
        }

        [Fact]
        public void UpdateReturnsTheErrorForMalformedXmlAnUnknownUserOrAWrongPassword()
        {
            int task = Db.NewTask();
            string user = Build.User().Login;
            string wrongPassword = Update("<update><taskID>" + task + "</taskID><newTaskState>Done</newTaskState><workProgress>2</workProgress><revision>1</revision>"
                + "<comment>c</comment><user>" + user + "</user><password>secret2</password></update>");
            string noPassword = Update("<update><taskID>" + task + "</taskID><revision>1</revision><comment>c</comment><user>" + user + "</user></update>");

            // The update element is never closed, so the service cannot parse it.
            string malformed = Update("<update><taskID>" + task + "</taskID>");
            string unknownUser = Update("<update><taskID>" + task + "</taskID><workProgress>2</workProgress><revision>1</revision><comment>c</comment><user>nobody</user></update>");

            Assert.NotEqual("OK", malformed);
            Assert.NotEmpty(malformed);
            Assert.NotEqual("OK", unknownUser);
            Assert.NotEmpty(unknownUser);
            Assert.Equal("Unknown user or wrong password.", wrongPassword);
            // A missing password is expected to get the same message as a wrong one.
            Assert.Equal(wrongPassword, noPassword);
            // None of the failed calls may change the state, book progress or open a comment
            // thread.
            Assert.Equal(1, Db.Int("SELECT state_id FROM task WHERE id = @p0", task));
            Assert.Equal(0, Db.Int("SELECT count(*) FROM work_progress WHERE task_id = @p0", task));
            Assert.Equal(0, Db.Int("SELECT count(*) FROM thread WHERE entity_id = @p0", task));
        }
    }
}
