using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Attachments.
    /// </summary>
    public static class DAOAttachment
    {
        /// <summary>
        /// Gets the attachments of a user story.
        /// </summary>
        /// <param name="userStory">The user story.</param>
        /// <returns>The attachments of the user story.</returns>
        public static IList<Attachment> GetAttachmetnsForUserStory(UserStory userStory)
        {
            return ProviderFactory.Provider.GetAttachmetnsForUserStory(userStory.ID);
        }
    }
}
