/*
 * Holds the exchange, queue and routing key names used for four message-sending flows as static
 * strings.
 */
namespace SMSPanel.Domain.Helpers
{
    public class RabbitMQServiceInformation
    {
        /// <summary>
        /// Each group of three fields is an exchange name, a queue name and a routing key. Code
        /// that publishes to a queue and code that consumes from it must read the same group. The
        /// fields are not readonly, so a reassignment changes the names for the whole process.
        /// </summary>
        public static string WebServiceSendExchangeName = "SendSMSExchange";
        public static string WebServiceSendQueueName = "SendSMSQueue";
        public static string WebServiceSendRouteKey = "SendSMSRouteKey";

        public static string WebServiceManyToManySendExchangeName = "SendManyToManyExchange";
        public static string WebServiceManyToManySendQueueName = "SendManyToManyQueue";
        public static string WebServiceSendManyToManyRouteKey = "SendManyToManyRouteKey";

        public static string OTPSendExchangeName = "OTPSendExchange";
        public static string OTPSendQueueName = "OTPSendQueue";
        public static string OTPSendRouteKeyName = "OTPSendRouteKey";

        public static string OTPDeviceSendExchangeName = "OTPDeviceSendExchange";
        public static string OTPDeviceSendQueueName = "OTPDeviceSendQueue";
        public static string OTPDeviceSendRouteKeyName = "OTPDeviceSendRouteKey";
    }
}
