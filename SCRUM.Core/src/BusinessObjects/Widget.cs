/*
 * A widget defined by a type key, a localized title for display, a position order and a type ID.
 * Its column is loaded from DAOWidgetColumn, with the widget itself passed in, the first time
 * Column is read. The parameterless constructor gives ID -1 and leaves every other field at its
 * default value.
 */
using System;

using SCRUM.Core;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class Widget : BusinessObject 
    {
        public Widget()
            : base(-1)
        {

        }
        public Widget(int id, string type, int order, int typeID)
            : base(id)
        {
            // This assigns ID again, after base(id) has already received the same value.
            this.ID = id;
            this.Type = type;
            // Type keeps the raw key, and TypeToDisplay holds its localized form from the
            // "WidgetTypeTitle" group. Code that compares widget types should therefore read Type.
            this.TypeToDisplay = LocalizeString("WidgetTypeTitle", type);
            this.Order = order;
            this.TypeID = typeID;
        }

        #region Member Variables
        private WidgetColumn column;
        private string typeToDisplay, type;
        private int typeID;
        private int order;
        #endregion

        #region Properties
        public string TypeToDisplay 
        {
            get { 
                return typeToDisplay;
            }
            set
            {
                typeToDisplay = value;
            }
        }
        public string Type 
        {
            get
            {
                return type;
            }
            set 
            {
                type = value;
            }
        }
        public int TypeID
        {
            get
            {
                return typeID;
            }
            set
            {
                typeID = value;
            }
        }
        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }
        public WidgetColumn Column
        {
            get
            {
                // Any non-null column is cached; assigning null makes the next read look it up
                // again.
                if (this.column == null)
                {
                    this.column = DAOWidgetColumn.GetColumn(this);
                }
                return this.column;
            }
            set
            {
                this.column = value;
            }
        }
        #endregion

        public override string ToString()
        {
            // Example: ID 3, type "News" and order 2 give "ID=3, Type=News, Order=2".
            return String.Format("ID={0}, Type={1}, Order={2}", this.ID, this.Type, this.Order);
        }
    }
}
