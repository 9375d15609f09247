using SCRUM.Core.DataProviders;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a user's settings
    /// </summary>
    public class UserSettings : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the UserSettings class
        /// </summary>
        /// <param name="id">the userSettings ID</param>
        /// <param name="language">The users language</param>
        /// <param name="theme">The user's selected theme</param>
        public UserSettings(int id, string language, string theme)
            : base(id)
        {
            // Language and theme are stored as given; no check is done on their values here.
            this.Language = language;
            this.Theme = theme;
        }

        /// <summary>
        /// gets or sets the Language of the user
        /// </summary>
        public string Language
        {
            get;
            set;
        }
        /// <summary>
        /// gets or sets the Theme of the user
        /// </summary>
        public string Theme
        {
            get;
            set;
        }
    }
}
