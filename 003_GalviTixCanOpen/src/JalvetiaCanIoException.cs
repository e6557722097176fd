/*
 * Exception type for CAN input/output failures, offering the standard empty, message and
 * message-with-inner-exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace GalviTix.CanOpen
{
    [Serializable]
    public class JalvetiaCanIoException : Exception
    {
        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute needs;
        /// derived types can call this constructor too.
        /// </summary>
        protected JalvetiaCanIoException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }

        public JalvetiaCanIoException()
        {
        }

        public JalvetiaCanIoException(string message)
            : base(message)
        {
        }

        public JalvetiaCanIoException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
