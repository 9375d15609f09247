/*
 * A named state that belongs to one of five item kinds. Its name is localized in a group chosen by
 * that kind.
 */
using System;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class State : BusinessObject
    {
        #region States type definition
        public enum StateTypes
        {
            Project = 0,
            Sprint = 1,
            User_Story = 2,
            Bli = 3,
            Task = 4
        }
        #endregion

        #region Variables
        private string name;
        public StateTypes Type;
        #endregion
        public string Name {
            get => name;
            set => name = value;
        }
        public State(int id, string name, StateTypes type)
            : base(id)
        {
            // The group is the enum name plus "State"; for example, StateTypes.Sprint gives
            // "SprintState".
            this.Name = LocalizeString(type.ToString()+"State", name);
            this.Type = type;
        }
        public static State DefaultState(StateTypes type)
        {
            // Returns the state with ID 1 for the given kind.
            return DAOState.GetStateForType(1, type);
        }
        public override string ToString()
        {
            return this.Name;
        }
    }
}
