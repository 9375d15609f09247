/*
 * An exception type for data in the database that does not agree with itself. It adds nothing to
 * SCRUMException except its own type, so callers can catch it separately.
 */
using System;
using System.Runtime.Serialization;
namespace SCRUM.Core.Exceptions.Database
{
    /// <summary>
    /// Wyjątek sygnalizujący niespójność bazy danych.
    /// Takiej sytuacji nie powinno być.
    /// </summary>
    [Serializable]
    public class InconsistentDatabaseException : SCRUMException
    {
        public InconsistentDatabaseException(): base() { }
        public InconsistentDatabaseException(string message) : base(message) { }
        public InconsistentDatabaseException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// The serialization constructor lets this [Serializable] exception be rebuilt after it has
        /// been serialized.
        /// </summary>
        protected InconsistentDatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
