using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;


namespace SCRUM.Core.DAO
{
    public static class DAOBurndownchart
    {

        /// <summary>
        /// GetChartTypes hands out this array itself, not a copy. A caller that changes an entry
        /// changes it for every later caller.
        /// </summary>
        static string[] chartTypes = { "Burndownchart for sprint", "user" };

        #region BurndownChartProvider


        public static string[] GetChartTypes()
        {
            return chartTypes;
        }


        /// <summary>
        /// Gathers data for all daily work progresses for sprint
        /// </summary>
        /// <param name="sprintID">ID of sprint which work progress data are being gathered</param>
        /// <returns>DailyWorkProgress collection</returns>
        public static IList<DailyWorkProgress> GetProgressForSprint(int sprintID)
        {
            return ProviderFactory.Provider.GetProgressForSprint(sprintID);
        }

        #endregion //BurndownChartProvider
    }
}
