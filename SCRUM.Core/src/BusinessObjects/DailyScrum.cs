using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// A user's daily scrum record: what was done, what comes next, what is in the way.
    /// </summary>
    [Serializable]
    public class DailyScrum : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DailyScrum"/> class.
        /// </summary>
        public DailyScrum(int id, int userID, DateTime date, string done, string planned, string problems)
            : base(id)
        {
            this.UserID = userID;
            this.Date = date;
            this.Done = done;
            this.Planned = planned;
            this.Problems = problems;
        }

        /// <summary>Gets or sets the ID of the user.</summary>
        public int UserID { get; set; }
        /// <summary>Gets or sets the date.</summary>
        public DateTime Date { get; set; }
        /// <summary>Gets or sets what was done.</summary>
        public string Done { get; set; }
        /// <summary>Gets or sets what is planned.</summary>
        public string Planned { get; set; }
        /// <summary>Gets or sets the problems.</summary>
        public string Problems { get; set; }
    }
}
