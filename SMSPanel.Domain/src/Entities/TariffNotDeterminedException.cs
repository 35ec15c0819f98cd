/*
 * Serializable exception type that passes only a message to the base Exception.
 */
using System;

namespace SMSPanel.Domain.Entities
{
    [Serializable]
    public class TariffNotDeterminedException : Exception
    {
        public TariffNotDeterminedException(string message)
            : base(message)
        {
        }
    }
}
