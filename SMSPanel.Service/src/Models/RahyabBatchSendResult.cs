namespace SMSPanel.Service.Models
{
    /// <summary>
    /// One batch of a Rahyab group send. Status is "CHECK_OK" when Rahyab took the batch, and
    /// BatchId then holds its batch id; otherwise BatchId holds Rahyab's result text.
    /// BatchLength is the number of recipients in the batch, so the callers can give each batch
    /// its share of the detail ids in order.
    /// </summary>
    public class RahyabBatchSendResult
    {
        public string Status { get; set; }

        public string BatchId { get; set; }

        public int BatchLength { get; set; }
    }
}
