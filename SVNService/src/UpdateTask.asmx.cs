/*
 * Receives an XML message about work on a task, checks the sender's login and password against the
 * membership provider, then records an optional task state change and optional work progress. A
 * comment is then added to the task with the revision, the converted effort, the localized new
 * state and the free text. Any exception, such as bad XML or a missing required element, comes
 * back as its message rather than a fault; success returns "OK".
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Linq;
using SCRUM.Core.DAO;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.MembershipProviders;
using System.Text;

namespace SVNService
{
  [WebService(Namespace = "http://tempuri.org/")]
  [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  [System.ComponentModel.ToolboxItem(false)]
  public class UpdateTaskService : System.Web.Services.WebService
  {
    [WebMethod]
    public String Update(String xml)
    {
      XDocument doc;
      int taskID;
      string taskState;
      double? taskEffort;
      
      try
      {
        doc = XDocument.Parse(xml);

        // A missing taskID element throws here, and a non-numeric value makes Convert.ToInt32
        // throw; both end in the catch.
        taskID = Convert.ToInt32(doc.Root.Element("taskID").Value);

        taskState = null;
        if (doc.Root.Element("newTaskState") != null)
          taskState = doc.Root.Element("newTaskState").Value;

        taskEffort = null;
        double tmpEffort;
        // An unparsable workProgress is ignored, so no progress is stored and no effort line is
        // written.
        if (doc.Root.Element("workProgress") != null && double.TryParse(doc.Root.Element("workProgress").Value, out tmpEffort))
          taskEffort = tmpEffort;

        string revision = doc.Root.Element("revision").Value;
        string comment = doc.Root.Element("comment").Value;
        string userLogin = doc.Root.Element("user").Value;
        // The explicit cast gives null when password is absent, while the .Value reads above
        // throw.
        string password = (string)doc.Root.Element("password");

        if (!MembershipProviderFactory.MembershipProvider.ValidateUser(userLogin, password))
          return "Unknown user or wrong password.";

        Task task = DAOTask.GetTaskByID(taskID);

        // Update the data
        if (!string.IsNullOrEmpty(taskState))
          DAOTask.UpdateTaskState(taskID, taskState);

        if (taskEffort.HasValue)
        {
          User user = DAOUser.GetByLogin(userLogin);
          // taskEffort is overwritten with the converted value, so the comment below shows that
          // value, not the sent one.
          taskEffort = DAOUser.HoursToStoryPoints(taskEffort.Value, user);

          DAOWorkProgress.AddProgress(userLogin, taskID, DateTime.Now, taskEffort.Value, comment);
        }

        // Create the comment
        StringBuilder commentStr = new StringBuilder();
        commentStr.AppendLine(string.Format("{1} [{0}]", revision, HttpContext.GetLocalResourceObject("/UpdateTask.asmx", "Revision")));
        if (taskEffort.HasValue)
          commentStr.AppendLine(string.Format("{0} SP.", taskEffort.Value));
        if (!string.IsNullOrEmpty(taskState))
          commentStr.AppendLine(string.Format("{0} {1}", HttpContext.GetLocalResourceObject("/UpdateTask.asmx", "NewState"),
                                                         HttpContext.GetLocalResourceObject("/UpdateTask.asmx", taskState)));
        commentStr.AppendLine();
        commentStr.AppendLine(string.Format("{0}", comment));

        // The comment is written last; if it fails, the earlier updates stay.
        DAOComment.CreateComment(userLogin, commentStr.ToString(), DateTime.Now, task);

        return "OK";
      }
      catch (Exception exc)
      {
        return exc.Message;
      }
    }
  }
}
