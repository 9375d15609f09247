/*
 * The application's base exception type. It offers the four standard Exception constructors so
 * derived types can chain to them.
 */
using System;
using System.Runtime.Serialization;

namespace SCRUM.Core.Exceptions
{
    [Serializable]
    public class SCRUMException : Exception
    {
        public SCRUMException() { }
        public SCRUMException(string message) : base(message) { }
        public SCRUMException(string message, Exception inner) : base(message, inner) { }
        protected SCRUMException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
