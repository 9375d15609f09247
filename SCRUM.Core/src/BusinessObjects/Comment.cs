/*
 * A comment in a discussion thread, holding its text, date, author login and owning thread. The
 * author, the reply list and the thread are each loaded the first time they are read and then
 * cached. The author comes from the membership provider by login, and the replies and thread come
 * from DAOComment by this comment's ID. ToString joins the author's full name, the date and the
 * text, then cuts the result to 50 characters.
 */
using System;
using System.Collections.Generic;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
using SCRUM.Core.MembershipProviders;
namespace SCRUM.Core.BusinessObjects
{
    public class Comment
    {
        private User user;
        private List<Comment> subComments;
        private Thread inThread;

        private int iD;
        private string text;
        private DateTime date;
        /// <summary>
        /// Only the full constructor sets this, and it is used only for the author lookup.
        /// </summary>
        private string userLogin;
        
        public int ID
        {
            get => iD;
            set => iD = value;
        }
        public string Text
        {
            get => text;
            set => text = value;
        }
        public DateTime Date
        {
            get => date;
            set => date = value;
        }

        public SCRUM.Core.BusinessObjects.User User {
            get {
                if (user == null)
                {
                    // The true argument is MembershipProvider.GetUser's userIsOnline flag. If the
                    // provider returns some other MembershipUser type, the 'as' cast gives null,
                    // so the next read looks the author up again.
                    this.user = MembershipProviderFactory.MembershipProvider.GetUser(userLogin, true) as SCRUM.Core.BusinessObjects.User;
                }
                return user;
            }
            set { user = value; }
        }

        public  List<Comment> SubComments
        {
            get
            {
                if (subComments == null)
                {
                    // The lookup is keyed by iD, so a comment that has not been stored asks for
                    // the replies of ID 0. Any non-null list is cached, including an empty one.
                    subComments = DAOComment.GetSubCommentsForComment(iD);
                }
                return subComments;
            }
            set
            {
                subComments = value;
            }
        }

        public Thread InThread
        {
            get {
                if (inThread == null)
                {
                    // Loaded once from this comment's stored row. A comment not stored yet has none.
                    inThread = DAOComment.GetCommentByID(iD)?.InThread;
                }
                return inThread;
            
            }
            set { inThread = value; }
        }

       public Comment()
        {
        }

       public Comment(int ID, string text, DateTime date, string userLogin, Thread inThread)
        {
            this.ID = ID; this.Text = text; this.Date = date; this.userLogin = userLogin; this.inThread = inThread;
        }

        //metody
        public override String ToString()
        {
            String s = User.FullName + " ";
            s +=  Date.ToShortDateString()+ " :";
            s +=Text;
            // Example: a 20-character name-and-date prefix plus a 40-character text makes 60
            // characters, and only the first 50 are returned.
            if (s.Length < 50) return s;
            return s.Substring(0, 50);
        }
    }
}
