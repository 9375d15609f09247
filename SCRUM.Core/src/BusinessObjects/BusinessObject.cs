using System;
using SCRUM.Core.LanguageManagement;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Base of every business object that is identified by a numeric ID.
    /// </summary>
    [Serializable]
    public class BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessObject"/> class.
        /// </summary>
        /// <param name="id">The ID of the object.</param>
        public BusinessObject(int id)
        {
            this.ID = id;
        }

        /// <summary>
        /// Gets or sets the ID of the object.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the system ID shown to users; by default the ID itself.
        /// </summary>
        public virtual string SystemID
        {
            get { return ID.ToString(); }
            set { }
        }

        /// <summary>
        /// Makes a system ID from a prefix and an ID, e.g. "T" and 12 give "T12".
        /// </summary>
        /// <param name="prefix">The prefix of the object kind.</param>
        /// <param name="id">The ID of the object.</param>
        /// <returns>The system ID.</returns>
        public static string MakeSystemID(string prefix, int id)
        {
            return prefix + id;
        }

        /// <summary>
        /// Localizes a string of a given group.
        /// </summary>
        /// <param name="group">The group of the string, e.g. "TaskState".</param>
        /// <param name="key">The key of the string.</param>
        /// <returns>The localized text, or the key when there is none.</returns>
        protected string LocalizeString(string group, string key)
        {
            return LanguageManager.GetString(group, key);
        }
    }
}
