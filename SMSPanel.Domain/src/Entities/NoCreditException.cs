/*
 * Serializable exception type that carries only a message.
 */
using System;

namespace SMSPanel.Domain.Entities
{
    [Serializable]
    public class NoCreditException : Exception
    {
        public NoCreditException(string message)
            : base(message)
        {
        }
    }
}
