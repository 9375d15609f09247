using System.Resources;

namespace SCRUM.Core.LanguageManagement
{
    /// <summary>
    /// Gives the texts of localized strings, kept in the Strings resource by group and key.
    /// </summary>
    public static class LanguageManager
    {
        private static readonly ResourceManager resources = new ResourceManager("SCRUM.Core.LanguageManagement.Strings", typeof(LanguageManager).Assembly);

        /// <summary>
        /// Gets the text of a string in the current UI culture.
        /// </summary>
        /// <param name="group">The group, e.g. "TaskState".</param>
        /// <param name="key">The key within the group.</param>
        /// <returns>The text of "group_key", or the key itself when there is none.</returns>
        public static string GetString(string group, string key)
        {
            return resources.GetString(group + "_" + key) ?? key;
        }
    }
}
