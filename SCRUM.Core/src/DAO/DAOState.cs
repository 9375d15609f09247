using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// DAO Class for States
    /// </summary>
    public class DAOState
    {
        /// <summary>
        /// Type keys kept as mutable static strings; reassigning one changes it for every caller.
        /// </summary>
        public static string Project = "PROJECT";
        public static string Sprint = "SPRINT";
        public static string UserStory = "USER_STORY";
        public static string BLI = "BLI";
        public static string Task = "TASK";

        /// <summary>
        /// Gets all States for the specified type
        /// </summary>
        /// <param name="type">The State to get the states for</param>
        /// <returns>A list of states for the given type</returns>
        public static IList<State> GetAllStatesForType(State.StateTypes type)
        {
            // States are grouped by type, so passing a different StateTypes returns a different
            // list.
            return ProviderFactory.Provider.GetAllStates(type);
        }

        /// <summary>
        /// Gets the State with the given ID for the specified type
        /// </summary>
        /// <param name="stateId">The ID of the state</param>
        /// <param name="type">The type of the state</param>
        /// <returns>The state for the given ID and type</returns>
        public static State GetStateForType(int stateId, State.StateTypes type)
        {
            // Both ID and type are passed, so an ID is only looked up within the given state type.
            return ProviderFactory.Provider.GetStateForType(stateId, type);
        }
        /// <summary>
        /// Creates a new State
        /// </summary>
        /// <param name="state">The state to create</param>
        public static void CreateNewState(State state)
        {
            // Create, delete and update all hand the State object to the provider unchanged.
            ProviderFactory.Provider.CreateState(state);
        }
        /// <summary>
        /// Deletes a State
        /// </summary>
        /// <param name="state">the state to delete</param>
        public static void DeleteState(State state)
        {
            ProviderFactory.Provider.DeleteState(state);
        }
        /// <summary>
        /// Updates a State
        /// </summary>
        /// <param name="state">the state to update</param>
        public static void UpdateState(State state)
        {
            ProviderFactory.Provider.UpdateState(state);
        }
    }
}
