using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;


namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Pass-through to the configured data provider for daily stand-up records.
    /// </summary>
    public static class DaoDailyScrum
    {



        /// <summary>
        /// Gathers data from database for all Daily Scrum records of the user on the date which is now
        /// </summary>
        /// <param name="user">The user</param>
        /// <returns>DailyScrumCollection</returns>
        public static List<DailyScrum> GetAlldailyScrumDetails(User user)
        {
            // Only the user is passed in. The provider decides which date counts as the current
            // one.
            return ProviderFactory.Provider.GetAlldailyScrumDetails(user);
        }
        /// <summary>
        /// Creates new Daily Scrum record and saves it to database
        /// </summary>
        /// <param name="ds">Daily Scrum</param>
        /// <returns>Created Daily Scrum record</returns>
        public static DailyScrum CreateNewDailyScrumDetail(DailyScrum ds)
        {
            return ProviderFactory.Provider.CreateNewDailyScrumDetail(ds);
        }
        /// <summary>
        /// Updates Daily Scrum information in database
        /// </summary>
        /// <param name="ds">Daily Scrum to be updated</param>
        public static void UpdateDailyScrum(DailyScrum ds)
        {
            ProviderFactory.Provider.UpdateDailyScrum(ds);
        }
        /// <summary>
        /// Deletes Daily Scrum from database by using it's ID
        /// </summary>
        /// <param name="dsID">ID of the Daily Scrum to be deleted</param>
        public static void DeleteDailyScrum(int dsID)
        {
            // Deletes by ID alone, so no record object is needed.
            ProviderFactory.Provider.DeleteDailyScrum(dsID);
        }
    }
}
