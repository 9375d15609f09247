using System;
using System.Collections.Generic;
using SCRUM.Core.DAO;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// Represents a column of a dashboard tab.
    /// </summary>
    [Serializable]
    public class WidgetColumn : BusinessObject
    {
        private IList<Widget> widgets;

        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetColumn"/> class.
        /// </summary>
        public WidgetColumn(int id, int order, int width, int tabID)
            : base(id)
        {
            this.Order = order;
            this.Width = width;
            this.TabID = tabID;
        }

        /// <summary>Gets or sets the position of the column, from 0.</summary>
        public int Order { get; set; }
        /// <summary>Gets or sets the width of the column.</summary>
        public int Width { get; set; }
        /// <summary>Gets or sets the ID of the tab.</summary>
        public int TabID { get; set; }

        /// <summary>
        /// Gets or sets the widgets of the column, loaded in order on first read.
        /// </summary>
        public IList<Widget> Widgets
        {
            get
            {
                if (widgets == null)
                {
                    widgets = DAOWidget.GetWidgets(this);
                }
                return widgets;
            }
            set { widgets = value; }
        }

        /// <summary>
        /// Stores the widget in this column for the logged-on user at the given index, before the
        /// widgets that were there.
        /// </summary>
        /// <param name="widget">The widget; its TypeID is stored.</param>
        /// <param name="index">The position in the column, from 0.</param>
        public void InsertWidget(Widget widget, int index)
        {
            DAOWidget.CreateNewWidget(widget.TypeID, index, ID);
            widgets = null;
        }

        /// <summary>
        /// Two columns are equal when their IDs match.
        /// </summary>
        public override bool Equals(object obj)
        {
            WidgetColumn other = obj as WidgetColumn;
            return other != null && other.ID == this.ID;
        }

        /// <summary>Hash of the ID.</summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
