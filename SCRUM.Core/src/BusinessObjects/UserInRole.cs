using System;

namespace SCRUM.Core.BusinessObjects
{
    /// <summary>
    /// The role a user plays in a team.
    /// </summary>
    [Serializable]
    public class UserInRole : BusinessObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserInRole"/> class.
        /// </summary>
        public UserInRole(int id, int userID, int roleID, int teamID)
            : base(id)
        {
            this.UserID = userID;
            this.RoleID = roleID;
            this.TeamID = teamID;
        }

        /// <summary>Gets or sets the ID of the user.</summary>
        public int UserID { get; set; }
        /// <summary>Gets or sets the ID of the role.</summary>
        public int RoleID { get; set; }
        /// <summary>Gets or sets the ID of the team.</summary>
        public int TeamID { get; set; }
    }
}
