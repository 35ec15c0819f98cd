/*
 * Flat row for listing device reply messages, pairing a message body and its status with the
 * owning user's id and name and the product type.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class DeviceReplyMessageManagmentListModel
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string MessageBody { get; set; }
        public DeviceReplyMessageStatus MessageStatus { get; set; }
        public ProductType productType { get; set; }
    }
}
