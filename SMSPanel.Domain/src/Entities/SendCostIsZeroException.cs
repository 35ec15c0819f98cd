/*
 * Serializable exception type that passes only a message to the base Exception.
 */
using System;

namespace SMSPanel.Domain.Entities
{
    [Serializable]
    public class SendCostIsZeroException : Exception
    {
        public SendCostIsZeroException(string message)
            : base(message)
        {
        }
    }
}
