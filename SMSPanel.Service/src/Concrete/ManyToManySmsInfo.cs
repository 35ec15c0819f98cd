/*
 * Carries one many-to-many send: entity fields that describe the batch, plus parallel arrays with
 * one slot per message.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Copies of this struct share the same arrays, because only the array references are copied.
    /// </summary>
    public struct ManyToManySmsInfo
    {
        public EntityType EntityType { get; set; }
        public int EntityId { get; set; }
        public int EntityCreatorUserId { get; set; }
        public SimCardSmsProvider EntitySimCardDeviceSender { get; set; }
        public int EntitySimCardSmsGatewayDeviceNumber { get; set; }
        public string Title { get; set; }
        public String vUser { get; set; }
        public String vPass { get; set; }
        public String vNumber { get; set; }
        public String vIpAddress { get; set; }
        public String vPort { get; set; }
        public String vCompany { get; set; }
        public String vBatchId { get; set; }
        public bool IsFlash { get; set; }
        public SMSRoutes SMSRoute { get; set; }
        public bool IsBulk { get; set; }
        /// <summary>
        /// GsmManyToManySend reads MobileNumbers, Contents and SmsInOutBoxIds by the same index, so
        /// their entries must line up.
        /// </summary>
        public string[] MobileNumbers { get; set; }
        public string[] Contents { get; set; }
        public RefItem[] RefItems { get; set; }
        public long[] Ids { get; set; }
        public SMSParts[] SmsParts { get; set; }
        public int[] SmsInOutBoxIds { get; set; }
        public bool? DecreaseCostIsDone { get; set; }
    }
}
