/*
 * Delivery states for one provider's messages, running from queueing through the telecom hop to
 * the handset. Values are explicit, so members listed out of numeric order still cast correctly
 * from an integer code.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AsanakSmsDelivery
    {
        /// <summary>
        /// None sits at -10, below MessageNotFound at -1, and Unknown takes 0, so
        /// default(AsanakSmsDelivery) is Unknown.
        /// </summary>
        [Description("")]
        None = -10,

        [Description("پيام مورد نظر پيدا نشد")]
        //MessageNotFound
        MessageNotFound = -1,

        [Description("نامشخص")]
        //Unknown
        Unknown = 0,

        [Description("در صف ارسال به مخابرات")]
        //InQueuedSend
        InQueuedSend = 1,

        [Description("در حال ارسال به مخابرات")]
        //Sending
        Sending = 4,

        [Description("رسیده به مخابرات")]
        //TelecomsWasDelivered
        TelecomsWasDelivered = 2,

        [Description("نرسیده به مخابرات")]
        //TelecomsWasNotDelivered
        TelecomsWasNotDelivered = 7,

        [Description("مخابرات پيام را مردود اعلام کرد")]
        //TelecomsWasReject
        TelecomsWasReject = 8,

        [Description("بخشي از پيام به مخابرات رسیده")]
        //TelecomsWasDeliveredPartOfMessage
        TelecomsWasDeliveredPartOfMessage = 10,

        [Description("در حال تحويل به گوشی")]
        //BeingDelivered
        BeingDelivered = 9,

        [Description("رسیده به گوشی")]
        //Delivered
        Delivered = 6,

        [Description("نرسیده به گوشی")]
        //NotDelivered
        NotDelivered = 5,

        /// <summary>
        /// Values 10 to 12 describe partial outcomes: part of a message reaching the telecom or the
        /// handset, or parts handed over without an id being received.
        /// </summary>
        [Description("بخشهايي ازپيام به مخابرات تحويل داده شده اما شناسه دريافت نکرده")]
        //SendingNotCompleted
        SendingNotCompleted = 11,

        [Description("بخشي از پيام به گوشی رسیده")]
        //DeliveredPartOfMessage
        DeliveredPartOfMessage = 12,

        [Description("هيچ گزارش تحويل به گوشی از مخابرات دريافت نشد")]
        TelecomsNoDeliveryReport = 13,

        /// <summary>
        /// Code 14 marks a state that cannot be updated because of an OAS error.
        /// </summary>
        [Description("به دلیل خطای OAS قابل بروزرسانی نیست")]
        NotUpdatableBacauseOASException = 14
    }
}
