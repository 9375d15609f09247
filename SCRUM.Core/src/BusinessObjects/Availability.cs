/*
 * Holds one span of time for which a user's availability is recorded, with a name and description.
 * The owning user is kept as a numeric ID and is loaded from DAOUser the first time User is read.
 */
using System;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
namespace SCRUM.Core.BusinessObjects
{
    public class Availability
    {
        private User user;
        /// <summary>
        /// Only the full constructor sets this. An object built with the parameterless constructor
        /// keeps 0, so reading User then looks up user ID 0 unless User was assigned first.
        /// </summary>
        private int userID;

        private int iD;
        private DateTime fromDateTime;
        private DateTime toDateTime;
        private string name;
        private string description;
        
            public int ID
        {
            get => iD;
            set => iD = value;
        }
        public DateTime FromDateTime
        {
            get => fromDateTime;
            set => fromDateTime = value;
        }
        public DateTime ToDateTime
        {
            get => toDateTime;
            set => toDateTime = value;
        }
        public string Name
        {
            get => name;
            set => name = value;
        }
        public string Description
        {
            get => description;
            set => description = value;
        }
        public User User {
            get {
                // The result is cached after the first lookup. If the lookup returns null, nothing
                // is cached and every later read queries again.
                if (user == null)
                {
                    user = DAOUser.GetUserByID(userID);
                }
                return user;
            }
            set { user = value; }
        }
        public Availability()
        {
        }

        public Availability(int ID, DateTime from, DateTime to, string name, string desc, int userID)
        {
            this.ID = ID; this.FromDateTime = from; this.ToDateTime = to; this.Name = name; this.Description = desc; this.userID = userID;
        }
    }
}
