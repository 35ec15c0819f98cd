namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// Holds the per-recipient status rows that the Helper.Get*SmsStatus calls return in an
    /// ArrayList. Callers search the list by ReceiveNumber, so each carrier call writes the number
    /// in the form that carrier reports it ("+98..." for Rahyab, "0..." for Magfa, Asanak, SimCard
    /// and Candoo, no leading zero for SLS).
    /// </summary>
    public class ClsStatus
    {
        /// <summary>
        /// A class rather than a struct, because callers read it back with "as".
        /// </summary>
        public class STC_SMSStatus
        {
            /// <summary>
            /// The recipient number as the carrier reports it.
            /// </summary>
            public string ReceiveNumber { get; set; }

            /// <summary>
            /// For Rahyab the carrier's own status text, which Helper.RahyabDeliverConvert maps;
            /// for every other carrier the number of the Domain delivery enum member, as text,
            /// which callers store as is.
            /// </summary>
            public string DeliveryStatus { get; set; }

            /// <summary>
            /// The carrier's message or batch id this status belongs to.
            /// </summary>
            public string RefId { get; set; }

            /// <summary>
            /// The send or delivery time as the carrier reports it, when it reports one.
            /// </summary>
            public string SendDate { get; set; }
        }
    }
}
