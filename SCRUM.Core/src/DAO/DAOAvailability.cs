using System;
using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Availability.
    /// </summary>
    public static class DAOAvailability
    {
        /// <summary>
        /// Gets a single Availability object.
        /// </summary>
        /// <param name="ID">The ID of the Availability object.</param>
        /// <returns>The requested Availability object.</returns>
        public static Availability GetAvailabilityByID(int ID)
        {
            // Every method in this class passes its arguments straight to
            // ProviderFactory.Provider. Nothing here checks, caches or wraps anything in a
            // transaction, so all rules on IDs and dates are the provider's.
            return ProviderFactory.Provider.GetAvailabilityByID(ID);
        }

        /// <summary>
        /// Gets the Availabilities for all members of a Team in a certain timeframe.
        /// </summary>
        /// <param name="teamID">The Team\'s ID.</param>
        /// <param name="from">The start date.</param>
        /// <param name="to">The end date.</param>
        /// <returns>A List of Availability objects.</returns>
        public static List<Availability> GetAvailabilityForTeam(int teamID, DateTime from, DateTime to)
        {
            // from and to are passed unchanged. Whether the ends of the range are inclusive is
            // decided by the provider's command.
            return ProviderFactory.Provider.GetAvailabilityForTeam(teamID, from, to);
        }

        /// <summary>
        /// Gets all Availabilities in a certain timeframe.
        /// </summary>
        /// <param name="from">The start date.</param>
        /// <param name="to">The end date.</param>
        /// <returns>A List of Availability objects.</returns>
        public static List<Availability> GetAvailabilities(DateTime from, DateTime to)
        {
            return ProviderFactory.Provider.GetAvailabilities(from, to);
        }

        /// <summary>
        /// Creates the specified Availability.
        /// </summary>
        /// <param name="availability">The Availability to create.</param>
        /// <returns>The created Availability.</returns>
        public static Availability CreateAvailability(Availability availability)
        {
            // Callers get back the provider's returned instance. Nothing is copied back into the
            // argument here, so use the return value afterwards.
            return ProviderFactory.Provider.CreateAvailability(availability);
        }

        /// <summary>
        /// Updates the specified Availability.
        /// </summary>
        /// <param name="availability">The Availability to update.</param>
        public static void UpdateAvailability(Availability availability)
        {
            ProviderFactory.Provider.UpdateAvailability(availability);
        }

        /// <summary>
        /// Deletes an Availability.
        /// </summary>
        /// <param name="ID">The ID of the Availability to delete.</param>
        public static void DeleteAvailability(int ID)
        {
            ProviderFactory.Provider.DeleteAvailability(ID);
        }

        /// <summary>
        /// Gets the availability.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="from">The start date.</param>
        /// <param name="to">Te end date.</param>
        /// <returns>A list of availability objects.</returns>
        public static List<Availability> GetAvailabilityForUser(int userID, DateTime from, DateTime to)
        {
            // Uses the same from/to range handling as GetAvailabilityForTeam, narrowed to a single
            // user ID.
            return ProviderFactory.Provider.GetAvailabilityForUser(userID, from, to);
        }
    }
}
