/*
 * An application user built on the ASP.NET MembershipUser type, holding login, password, contact
 * details, default role ID and velocity. The role and team list are loaded from DAORole and
 * DAOTeam, with this user passed in, the first time they are read, and they stay cached until
 * reassigned. Identity depends on the numeric ID alone: Equals, GetHashCode and the
 * IEqualityComparer members all compare or hash only ID. So two objects with the same ID but
 * different logins count as the same user in sets and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web.Security;
namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class User : MembershipUser, IEqualityComparer<User>
    {
        protected Role role;
        protected IList<Team> team;
        #region Member Variables
        private int iD;
        private string login;
        private string password;
        private bool enabled;
        private string fullName;
        private string email;
        private string im;
        private string telephone;
        private string description;
        private int defaultRoleID;
        private int velocity;
        #endregion


        #region Properties
        public int ID
        {
            get => iD;
            set => iD = value;
        }
        public string Login
        {
            get => login;
            set => login = value;
        }
        public string Password
        {
            get => password;
            set => password = value;
        }
        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }
        public string FullName
        {
            get => fullName;
            set => fullName = value;
        }
        public string Email
        {
            get => email;
            set => email = value;
        }
        public string IM
        {
            get => im;
            set => im = value;
        }
        public string Telephone
        {
            get => telephone;
            set => telephone = value;
        }
        public string Description
        {
            get => description;
            set => description = value;
        }
        public int DefaultRoleID
        {
            get => defaultRoleID;
            set => defaultRoleID = value;
        }
        public int Velocity { get => velocity; set => velocity = value; }

        #endregion
        public User()
            :base()
        {

        }
        /// <summary>
        /// This constructor chains implicitly to the parameterless MembershipUser constructor.
        /// Inherited members such as UserName are therefore not filled from these arguments; only
        /// this class's own properties are.
        /// </summary>
        public User(int id, string login, string password, string fullName, string email, bool enabled, string telephone, string im, string description, int defaultRoleID, int velocity)
        {
            this.ID = id;
            this.Login = login;
            this.Password = password;
            this.FullName = fullName;
            this.Email = email;
            this.Enabled = enabled;
            this.Telephone = telephone;
            this.IM = im;
            this.Description = description;
            this.DefaultRoleID = defaultRoleID;
            this.Velocity = velocity;
        }
       
        public Role Role
        {
            get
            {
                // Any non-null role is cached; a null result means the next read queries DAORole
                // again.
                if (role == null)
                {
                    role = SCRUM.Core.DAO.DAORole.GetRoleForUser(this);
                }
                return role;
            }
            set
            {
                role = value;
            }
        }
        public IList<Team> Team
        {
            get
            {
                // The team list follows the same rule: it is cached once non-null and reset by
                // assigning null.
                if (team == null)
                {
                    team = SCRUM.Core.DAO.DAOTeam.GetTeamForUser(this);
                }
                return team;
            }
            set
            {
                team = value;
            }
        }
        public override string ToString()
        {
            // Example: login "admin" with full name "Site Admin" gives "admin | Site Admin".
            return String.Format("{0} | {1}", this.Login, this.FullName);
        }
        public string ExtendedUserName
        {
            get
            {
                // The same user gives "Site Admin (admin)".
                return String.Format("{0} ({1})", this.FullName, this.Login);
            }
        }
        public override bool Equals(object obj)
        {
            User other = obj as User;
            // Only the ID is compared. A null or non-User argument counts as unequal.
            return other != null && other.ID == this.ID;
        }
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        public bool Equals(User x, User y)
        {
            // Unlike Equals(object), this reads both arguments directly, so a null x or y throws
            // NullReferenceException.
            return x.ID == y.ID;
        }
        public int GetHashCode(User obj)
        {
            // This delegates to the ID-based override, so it hashes the same way both Equals forms
            // compare.
            return obj.GetHashCode();
        }
    }
}
