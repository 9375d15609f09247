/*
 * Carries one user's permission to see and to modify one widget type, as returned by the
 * widget-right lookup for that user and widget.
 */
namespace SCRUM.Core.BusinessObjects
{
    public class UserRightForWidget
    {
        public int UserID { get; set; }
        public int WidgetTypeID { get; set; }
        public bool CanModify { get; set; }
        public bool CanSee { get; set; }

        /// <summary>
        /// The constructor takes canSee before canModify, the reverse of the property order above.
        /// </summary>
        public UserRightForWidget(int userID, int widgetTypeID, bool canSee, bool canModify)
        {
            UserID = userID;
            WidgetTypeID = widgetTypeID;
            CanSee = canSee;
            CanModify = canModify;
        }
    }
}
