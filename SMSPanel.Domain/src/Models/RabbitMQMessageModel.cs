/*
 * Message shapes that each carry a RabbitId, a user, a sender and a client IP: one text to many
 * numbers, separate texts per number, and the OTP shape for a single number.
 */
namespace SMSPanel.Domain.Models
{
    public class RabbitMQMessageModel
    {
        public long RabbitId { get; set; }
        public int UserId { get; set; }
        public string From { get; set; }
        public string ClientIp { get; set; }
        public string MessageContent { get; set; }
        /// <summary>
        /// One MessageContent is shared by every number in this array.
        /// </summary>
        public string[] ToNumbers { get; set; }

    }

    public class MessaegBody
    {
        public string ToNumber { get; set; }
        public string Content { get; set; }
    }

    public class RabbitMQManyToManyMessageModel
    {
        public string ConsumerApplicationToken { get; set; }
        public long RabbitId { get; set; }
        public int UserId { get; set; }
        public string From { get; set; }
        public string ClientIp { get; set; }
        /// <summary>
        /// Each entry pairs its own number with its own content, unlike the shared ToNumbers model
        /// above.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MessaegBody> MessaegBodies { get; set; }

    }

    public class RabbitMQOTPMessageModel
    {
        public long RabbitId { get; set; }
        public int UserId { get; set; }
        public string From { get; set; }
        public string ClientIp { get; set; }
        public string MessageContent { get; set; }
        public string ToNumber { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null, apart from an explicit false.
        /// </summary>
        public bool? IsOPTSmart { get; set; }
    }
}
