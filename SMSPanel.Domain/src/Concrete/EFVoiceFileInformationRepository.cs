/*
 * Reads and writes voice file records and voice SMS details. It mixes LINQ over the context, raw
 * SQL built by string formatting, and stored procedures called with SqlParameter objects. Files
 * are listed per creator, saved as insert or update depending on ID, and their VoiceID looked up.
 * Voice SMS details are inserted and read through stored procedures, and their call counters are
 * set by an update statement.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFVoiceFileInformationRepository : EFRepository<VoiceFileInformation>, IVoiceFileInformationRepository
    {
        public EFVoiceFileInformationRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<VoiceFileInformation> GetList(int userId)
        {
            // ToList runs the query before returning, with the newest ID first.
            var sql = string.Format(@"select * from [dbo].[VoiceFileInformation] where Users_ID_Creator = {0} order by ID desc", userId);
            return context.Database.SqlQuery<VoiceFileInformation>(sql).ToList();
        }

        /// <summary>
        /// Marks a new entity (ID 0) Added so it is inserted, otherwise Modified so it issues an
        /// update; true only when at least one row changed.
        /// </summary>
        public bool AddOrUpdateVoiceFileInfo(VoiceFileInformation entity)
        {
            context.Entry(entity).State = entity.ID == 0 ? EntityState.Added : EntityState.Modified;
            if (context.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public string GetVoiceId(int voiceInfo_Id)
        {
            var sql = string.Format(@"select v.VoiceID from VoiceFileInformation v with(nolock) where v.ID = {0} ", voiceInfo_Id);
            // Returns null when no row has that ID.
            return context.Database.SqlQuery<string>(sql).FirstOrDefault();
        }

        public bool InsertVoiceSMSDetails(int voiceSmsInOutBoxID)
        {
            var smsInOutBoxId = new SqlParameter { ParameterName = "smsInOutBoxId", Value = voiceSmsInOutBoxID };
            // The output parameter starts as false; after ExecuteSqlCommand the procedure's output
            // value is read back and cast to bool.
            var res = new SqlParameter { ParameterName = "res", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspVoiceSmsOutBoxDetails_Insert @smsInOutBoxId, @res out ", smsInOutBoxId, res);
            return (bool)res.Value;
        }

        public VoiceSMSDetailsInfoModel GetVoiceSmsDetailsInfo(int voiceSmsInOutBoxID)
        {
            var smsInOutBoxId = new SqlParameter { ParameterName = "smsInOutBoxId", Value = voiceSmsInOutBoxID };
            // Yields the first row the procedure returns, or the type's default when it returns
            // none.
            return context.Database.SqlQuery<VoiceSMSDetailsInfoModel>("dbo.uspVoiceSmsInOutBox_GetDetails @smsInOutBoxId ", smsInOutBoxId).FirstOrDefault();
        }

        public void UpdateVoiceSmsDetails(int voiceSmsInOutBoxID, int recSuccseed, int recFailed)
        {
            // Sets both call counters on all detail rows carrying this VoiceSmsInOutBox_Id.
            var sql = $"update VoiceSmsOutBoxDetails set NumberOfSuccessfulCalls = {recSuccseed}, NumberOfMissedCalls = {recFailed} where VoiceSmsInOutBox_Id = {voiceSmsInOutBoxID} ";
            context.Database.ExecuteSqlCommand(sql);
        }

        public override IEnumerable<VoiceFileInformation> List(int userId, int page, int pageSize, out int totalRecordsCount)
        {
            var qu = context.VoiceFileInformations.Where(x => x.Users_Id_Creator == userId).OrderByDescending(x => x.ID);
            // The count runs now as its own query, while the returned page stays deferred until
            // enumerated.
            totalRecordsCount = qu.Count();
            // Pages are 1-based: page 3 with pageSize 10 skips 20 rows.
            return qu.Skip((page - 1) * pageSize).Take(pageSize);
        }

        public int GetUserIdByVoiceRefId(string refId)
        {
            // Follows the detail row to its SMSInOutBox creator and gives 0 when no detail has
            // that RefId.
            return context.SMSInOutBoxDetails.Where(s => s.RefId == refId).Select(s => s.SMSInOutBox.Users_ID_Creator).FirstOrDefault();

        }
    }
}
