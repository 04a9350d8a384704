/*
 * Declares an exception type that carries only a message.
 */
using System;

namespace IBM.WSRR.VSPackage.SRException
{
    public class InvalidPropertyException : Exception
    {
        /// <summary>
        /// The message passes unchanged to the base Exception.
        /// </summary>
        public InvalidPropertyException(String message) : base(message){}
    }
}
