#region Using Directives
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.Configuration;
#endregion

namespace SCRUM.Core.MembershipProviders
{
    /// <summary>
    /// The membership provider that keeps users in the database. Its SQL is in the command file
    /// that MembershipProviders.CommandResources loads.
    /// </summary>
    public class MembershipDBDataProvider : MembershipDataProvider
    {
        #region Connection
        /// <summary>
        /// The connection shared by the membership and role providers; each member opens it and
        /// closes it again.
        /// </summary>
        public static DbConnection connection;
        private static DbProviderFactory factory;

        /// <summary>
        /// Reads the connection string named by the connectionStringName attribute and makes the
        /// shared connection through its provider factory.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[config["connectionStringName"]];
            base.Initialize(name, config);
            factory = DbProviderFactories.GetFactory(settings.ProviderName);
            connection = factory.CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
        }

        /// <summary>
        /// Creates a parameter; null becomes DBNull.
        /// </summary>
        public static DbParameter CreateParameter(string name, object value)
        {
            DbParameter parameter = factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// Runs a command of the command file on the open shared connection.
        /// </summary>
        /// <param name="location">The command's location, e.g. "role/GetRoleByID".</param>
        /// <param name="parameters">The command's parameters.</param>
        /// <returns>A reader over the command's rows.</returns>
        public static IDataReader GetGrid(string location, params DbParameter[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = CommandResources.GetCommand(location);
            command.Parameters.AddRange(parameters);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Opens the shared connection, runs a command that changes rows and closes it.
        /// </summary>
        /// <returns>The number of rows changed.</returns>
        private static int Execute(string location, params DbParameter[] parameters)
        {
            try
            {
                connection.Open();
                using (IDataReader reader = GetGrid(location, parameters))
                {
                    reader.Close();
                    return reader.RecordsAffected;
                }
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Opens the shared connection, makes an object of the first row a command gives and
        /// closes it.
        /// </summary>
        /// <returns>The object, or the type's default when there is no row.</returns>
        private static T GetFirst<T>(string location, Func<IDataRecord, T> read, params DbParameter[] parameters)
        {
            try
            {
                connection.Open();
                IDataReader reader = GetGrid(location, parameters);
                return reader.Read() ? read(reader) : default(T);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// The parameters of a user's data, the password left out.
        /// </summary>
        private static DbParameter[] UserParameters(User user, params DbParameter[] more)
        {
            DbParameter[] parameters = { CreateParameter("login", user.Login), CreateParameter("fullName", user.FullName),
                CreateParameter("email", user.Email), CreateParameter("enabled", user.Enabled), CreateParameter("telephone", user.Telephone),
                CreateParameter("im", user.IM), CreateParameter("description", user.Description),
                CreateParameter("defaultRoleID", user.DefaultRoleID > 0 ? (object)user.DefaultRoleID : null), CreateParameter("velocity", user.Velocity) };
            return parameters.Concat(more).ToArray();
        }

        /// <summary>
        /// Makes a user of a row of the users table.
        /// </summary>
        public static User ReadUser(IDataRecord record)
        {
            return new User((int)record["id"], (string)record["login"], (string)record["password"], record["full_name"] as string,
                record["email"] as string, (bool)record["enabled"], record["telephone"] as string, record["im"] as string,
                record["description"] as string, record["default_role_id"] as int? ?? -1, (int)record["velocity"]);
        }

        /// <summary>
        /// Hashes a password for storing (SHA-256, hexadecimal).
        /// </summary>
        private static string HashPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
            }
        }
        #endregion

        #region Application Members
        /// <summary>
        /// Creates a user; the password is stored hashed.
        /// </summary>
        public override User CreateUser(User user)
        {
            user.ID = GetFirst("user/CreateUser", r => (int)r["id"], UserParameters(user, CreateParameter("password", HashPassword(user.Password))));
            return user;
        }

        /// <summary>
        /// Updates a user's data; the password is left as it is.
        /// </summary>
        public override void UpdateUser(MembershipUser membershipUser)
        {
            User user = (User)membershipUser;
            Execute("user/UpdateUser", UserParameters(user, CreateParameter("id", user.ID)));
        }

        /// <summary>
        /// Disables a user.
        /// </summary>
        public override bool LockUser(string login)
        {
            return Execute("user/LockUser", CreateParameter("login", login)) > 0;
        }

        /// <summary>
        /// Gets a user by ID.
        /// </summary>
        public override User GetUserByID(int id)
        {
            return GetFirst("user/GetUserByID", ReadUser, CreateParameter("id", id));
        }

        /// <summary>
        /// Gets a user by login.
        /// </summary>
        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            return GetFirst("user/GetUserByLogin", ReadUser, CreateParameter("login", username));
        }

        /// <summary>
        /// Gets the logged-on user: HttpContext's user in a web request, the thread's principal
        /// elsewhere.
        /// </summary>
        public override User GetUser()
        {
            System.Security.Principal.IPrincipal principal = HttpContext.Current != null ? HttpContext.Current.User : System.Threading.Thread.CurrentPrincipal;
            if (principal == null || string.IsNullOrEmpty(principal.Identity.Name))
                return null;
            return (User)GetUser(principal.Identity.Name, true);
        }

        /// <summary>
        /// Changes a password when the old one is right and the new one is long enough.
        /// </summary>
        public override bool ChangePassword(string login, string oldPassword, string newPassword, out string status)
        {
            User user = (User)GetUser(login, false);
            if (user == null || user.Password != HashPassword(oldPassword))
            {
                status = "The old password is wrong.";
                return false;
            }
            if (newPassword == null || newPassword.Length < MinRequiredPasswordLength)
            {
                status = string.Format("The new password must have at least {0} characters.", MinRequiredPasswordLength);
                return false;
            }
            Execute("user/SetPassword", CreateParameter("id", user.ID), CreateParameter("password", HashPassword(newPassword)));
            status = "The password was changed.";
            return true;
        }

        /// <summary>
        /// Checks a login and its password; a disabled user is refused.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            User user = (User)GetUser(username, false);
            return user != null && user.Enabled && password != null && user.Password == HashPassword(password);
        }

        /// <summary>
        /// Sets a password without the old one.
        /// </summary>
        public override bool ResetPasswordByAdmin(int userID, string password)
        {
            return Execute("user/SetPassword", CreateParameter("id", userID), CreateParameter("password", HashPassword(password))) > 0;
        }

        /// <summary>
        /// Gets the user profile of a default role.
        /// </summary>
        public override int GetUserProfileID(int defaultRoleID)
        {
            return GetFirst("user/GetUserProfileID", r => (int?)(int)r["id"], CreateParameter("defaultRoleID", defaultRoleID)) ?? -1;
        }

        /// <summary>
        /// The minimal length of a new password, from MembershipConfiguration in Config.xml.
        /// </summary>
        public override int MinRequiredPasswordLength
        {
            get { return ConfigManager.CurrentConfig.MembershipConfiguration.MinimalRequiredPasswordLength; }
        }
        #endregion

        #region Unsupported MembershipProvider Members
        /// <summary>Not supported.</summary>
        public override string ApplicationName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override bool EnablePasswordReset { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override bool EnablePasswordRetrieval { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override int MaxInvalidPasswordAttempts { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override int MinRequiredNonAlphanumericCharacters { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override int PasswordAttemptWindow { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override MembershipPasswordFormat PasswordFormat { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override string PasswordStrengthRegularExpression { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override bool RequiresQuestionAndAnswer { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override bool RequiresUniqueEmail { get { throw new NotSupportedException(); } }
        /// <summary>Not supported.</summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        /// <summary>Not supported.</summary>
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        #endregion
    }
}
