namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// An uploaded voice as ZarinCall reports it. VoiceStatus 2 means the voice is ready; Duration
    /// is its length in seconds.
    /// </summary>
    public class ZarinCallVoiceInfoModel
    {
        public int VoiceStatus { get; set; }

        public int Duration { get; set; }
    }
}
