namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// A voice send as ZarinCall reports it: its SendStatus value and how many of its RecCount
    /// recipients were reached (RecSuccess) or not (RecFailed).
    /// </summary>
    public class ZarinCallMessageInfoModel
    {
        public int SendStatus { get; set; }

        public int RecCount { get; set; }

        public int RecSuccess { get; set; }

        public int RecFailed { get; set; }
    }
}
