/*
 * Exception for entity posting errors, built from a message alone or from a message plus an inner
 * exception.
 */
using System;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    public class EntityPostingException : Exception
    {
        public EntityPostingException(string message) : base(message)
        {
        }
        public EntityPostingException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
