/*
 * Exception type with plain and message-taking constructors only.
 */
using System;

namespace ColorExpertLED
{
    public class CancelReqestException : Exception
    {
        public CancelReqestException() : base() {}
        public CancelReqestException(string message) : base(message){}
    }
}
