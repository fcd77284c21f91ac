using System;
using System.Runtime.Serialization;

namespace C1.LiveLinq
{
    /// <summary>
    /// Exception that describes errors that occurred during LINQ query optimization.
    /// </summary>
    [Serializable]
    public class QueryOptimizationException : Exception
    {
        /// <summary>Creates new instance of <see cref="QueryOptimizationException"/>.</summary>
        public QueryOptimizationException()
        {
        }

        /// <summary>Creates new instance of <see cref="QueryOptimizationException"/> with the specified <paramref name="message"/>.</summary>
        /// <param name="message">Error message.</param>
        public QueryOptimizationException(string message)
            : base(message)
        {
        }

        /// <summary>Creates new instance of <see cref="QueryOptimizationException"/> with the <paramref name="message"/> 
        /// and reference to the <paramref name="inner"/> exception that is the cause of this exception.</summary>
        /// <param name="message">Error message.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public QueryOptimizationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Exception class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected QueryOptimizationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
