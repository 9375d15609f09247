using System;
using System.Collections.Generic;
using System.Collections;

using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DataProviders;

namespace SCRUM.Core.DAO
{
    /// <summary>
    /// Static DAO class for accessing data concerning Comments.
    /// </summary>
    public static class DAOComment
    {
        /// <summary>
        /// Gets all threads for one entity.
        /// </summary>
        /// <param name="entityID">The entities ID.</param>
        /// <param name="type">The entities type.</param>
        /// <returns></returns>
        public static List<Thread> GetAllThreadsForEntity(int entityID, String type)
        {
            // type is the entity type name; CreateComment uses "Task".
            return ProviderFactory.Provider.GetAllThreadsForEntity(entityID, type);
        }

        /// <summary>
        /// Gets a single Thread.
        /// </summary>
        /// <param name="ID">The ID of the thread.</param>
        /// <returns>The thread.</returns>
        public static Thread GetThreadByID(int ID)
        {
            return ProviderFactory.Provider.GetThreadByID(ID);
        }

        /// <summary>
        /// Gets all comments for a single thread.
        /// </summary>
        /// <param name="threadID">The ID of the thread.</param>
        /// <returns>A list of all comments for a thread.</returns>
        public static List<Comment> GetAllCommentsForThread(int threadID)
        {
            return ProviderFactory.Provider.GetAllCommentsForThread(threadID);
        }

        /// <summary>
        /// Gets the comments for comment.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>The sub comments.</returns>
        public static List<Comment> GetSubCommentsForComment(int ID)
        {
            return ProviderFactory.Provider.GetSubCommentsForComment(ID);
        }

        /// <summary>
        /// Creates a new thread.
        /// </summary>
        /// <param name="thread">The thread.</param>
        /// <returns>The newly created thread.</returns>
        public static Thread CreateNewThread(Thread thread)
        {
            return ProviderFactory.Provider.CreateNewThread(thread);
        }

        /// <summary>
        /// Creates a new comment.
        /// </summary>
        /// <param name="comment">The comment.</param>
        /// <returns></returns>
        public static Comment CreateNewComment(Comment comment, int inComment)
        {
            // CreateComment passes -1 for inComment when adding the first comment of a new thread.
            return ProviderFactory.Provider.CreateNewComment(comment, inComment);
        }

        /// <summary>
        /// Updates a thread.
        /// </summary>
        /// <param name="thread">The thread.</param>
        public static void UpdateThread(Thread thread)
        {
            ProviderFactory.Provider.UpdateThread(thread);
        }

        /// <summary>
        /// Deletes a thread. (Will recursively delete all comments in that thread as well.)
        /// </summary>
        /// <param name="thread">The thread.</param>
        public static void DeleteThread(Thread thread)
        {
            // Only thread.ID is passed, so thread must not be null.
            ProviderFactory.Provider.DeleteThread(thread.ID);
        }

        /// <summary>
        /// Updates a comment.
        /// </summary>
        /// <param name="comment">The comment.</param>
        public static void UpdateComment(Comment comment, int inComment)
        {
            // The inComment value has the same meaning as in CreateNewComment.
            ProviderFactory.Provider.UpdateComment(comment, inComment);
        }

        /// <summary>
        /// Deletes a comment.
        /// </summary>
        /// <param name="comment">The comment.</param>
        public static void DeleteComment(Comment comment)
        {
            // Only comment.ID is passed, so comment must not be null.
            ProviderFactory.Provider.DeleteComment(comment.ID);
        }

        /// <summary>
        /// Gets the comment by ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>Get comment by ID</returns>
        public static Comment GetCommentByID(int ID)
        {
            return ProviderFactory.Provider.GetCommentByID(ID);
        }

        /// <summary>
        /// Gets the comment for entity.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <param name="type">The type.</param>
        /// <returns>Comments for entity</returns>
        public static IList<Comment> GetCommentsForEntity(int ID, string type)
        {
            return ProviderFactory.Provider.GetCommentsForEntity(ID, type);
        }

        /// <summary>
        /// Creates the comment. (First create a thread, after that create a comment.)
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="text">The text.</param>
        /// <param name="date">The date.</param>
        /// <param name="task">The task.</param>
        public static void CreateComment(string login, string text, DateTime date, Task task)
        {
            // The thread's text value is today's short date in the current culture, taken from the
            // clock rather than from date. The entity type is fixed to "Task".
            Thread newThread = new Thread(0, DateTime.Now.ToShortDateString(), "Task", task.ID);
            // The thread must be stored first, because the comment below is built with the thread
            // returned from the store.
            newThread = DAOComment.CreateNewThread(newThread);
            Comment newComment = new Comment(0, text, date, login, newThread);
            // The two inserts are separate calls with no transaction around them. If this one
            // fails, the thread remains without a comment. The created comment is not returned.
            DAOComment.CreateNewComment(newComment, -1);
        }
    }
}
