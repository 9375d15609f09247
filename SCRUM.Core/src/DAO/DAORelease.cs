using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Releases.
    /// </summary>
    public static class DAORelease
    {
        /// <summary>
        /// Gets all releases of a project.
        /// </summary>
        /// <param name="projectID">The project ID.</param>
        /// <returns>The releases of the project.</returns>
        public static IList<Release> GetAllReleasesForProject(int projectID)
        {
            return ProviderFactory.Provider.GetAllReleasesForProject(projectID);
        }
    }
}
