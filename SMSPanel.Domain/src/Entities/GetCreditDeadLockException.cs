/*
 * Exception type that carries only a message and is marked serializable.
 */
using System;

namespace SMSPanel.Domain.Entities
{
    [Serializable]
    public class GetCreditDeadLockException : Exception
    {

        public GetCreditDeadLockException(string message)
            : base(message)
        {
        }
    }
}
