using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// The work a sprint had left at the end of one day.
    /// </summary>
    [Serializable]
    public class DailyWorkProgress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DailyWorkProgress"/> class.
        /// </summary>
        public DailyWorkProgress(DateTime date, double remaining)
        {
            this.Date = date;
            this.Remaining = remaining;
        }

        /// <summary>Gets or sets the day.</summary>
        public DateTime Date { get; set; }
        /// <summary>Gets or sets the estimated work left at the end of the day.</summary>
        public double Remaining { get; set; }
    }
}
