/*
 * Declares storage for voice files and voice-SMS details: listing and add-or-update of file
 * records, voice id lookup, and insert, read and update of details keyed by voiceSmsInOutBoxID,
 * including success and failure counts.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IVoiceFileInformationRepository : IRepository<VoiceFileInformation>
    {
        IEnumerable<VoiceFileInformation> GetList(int userId);

        bool AddOrUpdateVoiceFileInfo(VoiceFileInformation entity);

        string GetVoiceId(int voiceInfo_Id);

        bool InsertVoiceSMSDetails(int voiceSmsInOutBoxID);

        VoiceSMSDetailsInfoModel GetVoiceSmsDetailsInfo(int voiceSmsInOutBoxID);

        void UpdateVoiceSmsDetails(int voiceSmsInOutBoxID, int recSuccseed, int recFailed);

        int GetUserIdByVoiceRefId(string refId);
    }
}
