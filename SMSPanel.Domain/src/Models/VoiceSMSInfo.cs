namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One voice send handed to ZarinCall: the SmsInfo of the batch (recipients in MobileNumbers,
    /// outbox detail ids in Ids) and the ZarinCall id of the voice to play.
    /// </summary>
    public class VoiceSMSInfo : SmsInfo
    {
        /// <summary>
        /// ZarinCall id of the uploaded voice, the voiceId the send was priced with.
        /// </summary>
        public string VoiceId { get; set; }
    }
}
