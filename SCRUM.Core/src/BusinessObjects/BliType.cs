/*
 * A backlog item type: an ID plus a display name that is localized when the object is built.
 */
using System;

using SCRUM.Core;

namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class BLIType : BusinessObject
    {
        public BLIType(int id, string name)
            : base(id)
        {
            // Localization happens only here; setting Name later stores the value exactly as
            // given.
            this.Name = LocalizeString("BliType", name);
        }
        #region Member Variables
        private string name;
        #endregion
        #region Properties
        public string Name {
            get => name;
            set => name = value;
        }
        #endregion
    }
}
