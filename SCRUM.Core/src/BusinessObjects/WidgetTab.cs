using System;
using System.Collections.Generic;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a tab of a user's dashboard.
    /// </summary>
    [Serializable]
    public class WidgetTab : BusinessObject
    {
        private IList<WidgetColumn> columns;

        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetTab"/> class.
        /// </summary>
        public WidgetTab(int id, string name, int order, int userID, bool active)
            : base(id)
        {
            this.Name = name;
            this.Order = order;
            this.UserID = userID;
            this.Active = active;
        }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; }
        /// <summary>Gets or sets the position of the tab, from 0.</summary>
        public int Order { get; set; }
        /// <summary>Gets or sets the ID of the owner.</summary>
        public int UserID { get; set; }
        /// <summary>Gets or sets whether this is the owner's active tab.</summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the columns of the tab, loaded in order on first read.
        /// </summary>
        public IList<WidgetColumn> Columns
        {
            get
            {
                if (columns == null)
                {
                    columns = DAOWidgetColumn.GetColumns(this);
                }
                return columns;
            }
            set { columns = value; }
        }

        /// <summary>
        /// Two tabs are equal when their IDs match.
        /// </summary>
        public override bool Equals(object obj)
        {
            WidgetTab other = obj as WidgetTab;
            return other != null && other.ID == this.ID;
        }

        /// <summary>Hash of the ID.</summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
