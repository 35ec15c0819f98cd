/*
 * Describes an entity that is ready to send, read as a flat row. It holds the entity's type and
 * id, the SIM card provider and gateway device number, a title, status and sender number, and the
 * creator's id and IP. It also holds the total number count and a flag for the cost decrease.
 */
using System;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class CorrespondingAndIntelligentReadyToSend
    {
        public EntityType EntityType { get; set; }
        public int EntityId { get; set; }
        public SimCardSmsProvider EntitySimCardDeviceSender { get; set; }
        public int EntitySimCardSmsGatewayDeviceNumber { get; set; }
        public string Title { get; set; }
        public SMSStatus Status { get; set; }
        public string SenderNumber { get; set; }
        public int CreatorId { get; set; }
        public string CreatorIp { get; set; }
        public int TotalNumbersCount { get; set; }
        /// <summary>
        /// Nullable, so a row may carry true, false or no value, and readers must handle the null
        /// case.
        /// </summary>
        public Nullable<bool> DecreaseCostIsDone { get; set; }
    }
}
