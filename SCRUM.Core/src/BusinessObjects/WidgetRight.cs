using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// A role's view right on a widget type, with its write right.
    /// </summary>
    [Serializable]
    public class WidgetRight : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetRight"/> class.
        /// </summary>
        public WidgetRight(int id, int roleID, int widgetTypeID, bool canWrite)
            : base(id)
        {
            this.RoleID = roleID;
            this.WidgetTypeID = widgetTypeID;
            this.CanWrite = canWrite;
        }

        /// <summary>Gets or sets the ID of the role.</summary>
        public int RoleID { get; set; }
        /// <summary>Gets or sets the ID of the widget type.</summary>
        public int WidgetTypeID { get; set; }
        /// <summary>Gets or sets whether the role may change the widget's data.</summary>
        public bool CanWrite { get; set; }
    }
}
