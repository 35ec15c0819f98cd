/*
 * Reads and writes SMSQRUser records and related data. It mixes LINQ queries over
 * context.SMSQRUsers with stored procedures and raw SQL run through context.Database. Most
 * stored-procedure and raw-SQL results are materialized with ToList or FirstOrDefault before the
 * method returns, so the database call happens inside the method. The two writing methods,
 * UpdateUserTrailStatusAfterSuccessPayment and DeleteSMSQrUser, call SaveChanges themselves, so
 * each change commits at once. Lookups by text first normalize the incoming string and then
 * compare it with the stored Text column.
 */
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSQRRepository : EFRepository<SMSQRUser>, ISMSQRRepository
    {
        public EFSMSQRRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Runs the procedure with the user id. ToList executes it here, so the caller gets a
        /// finished list rather than a query that runs again on each enumeration.
        /// </summary>
        public IEnumerable<SMSQrLineInfo> GetUserLinesForSMSQR(int userId)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<SMSQrLineInfo>("dbo.uspSMSQRUserLines_GetLines @userId", userIdPrm).ToList();
        }

        /// <summary>
        /// Returns a deferred query that runs when the caller enumerates it, so the context must
        /// still be alive then. AsNoTracking means edits to these entities are not picked up by
        /// SaveChanges.
        /// </summary>
        public IEnumerable<SMSQRUser> List(int userId)
        {
            return context.SMSQRUsers.AsNoTracking().Where(x => x.UserId == userId);
        }

        public IEnumerable<SMSQRUserInfoModel> List(int parentId, bool isCompleted)
        {
            var parentIdPrm = new SqlParameter()
            {
                ParameterName = "parentId",
                Value = parentId
            };

            // The type is set to Bit explicitly so the flag reaches the procedure as a SQL bit.
            var isCompletedPrm = new SqlParameter()
            {
                ParameterName = "isCompleted",
                Value = isCompleted,
                SqlDbType=SqlDbType.Bit,
            };

            return context.Database.SqlQuery<SMSQRUserInfoModel>("dbo.uspSMSQrUsers_GetParentQrList @parentId, @isCompleted ", parentIdPrm, isCompletedPrm).ToList();
        }

        /// <summary>
        /// Compares the raw text exactly, with none of the digit or letter normalization that
        /// GetByUniqText applies. Returns true as soon as any row matches.
        /// </summary>
        public bool CheckDublicateSMSQRText(string text)
        {
            return context.SMSQRUsers.Any(s => s.Text == text);
        }

        /// <summary>
        /// Returns true only when the record exists, both SMSQRSend_Id and SMSQRReceiver_Id are
        /// set, and its UserId equals userId. A missing id or any unset link gives false.
        /// </summary>
        public bool HasUserPermissionToSMSQRCode(int smsqrId, int userId)
        {
            bool hasUserPermissionToSMsqrCode = false;

            var sm = GetByID(smsqrId);

            if (sm != null)
            {
                if (sm.SMSQRSend_Id!=null)
                {
                    if (sm.SMSQRReceiver_Id != null && sm.UserId == userId)
                    {
                        hasUserPermissionToSMsqrCode = true;
                    }
                }
            }

            return hasUserPermissionToSMsqrCode;
        }

        /// <summary>
        /// Any exception from building the parameters or executing the procedure is logged through
        /// QuickLog and turned into an empty sequence. Callers therefore cannot tell a failure
        /// apart from "no matching reply".
        /// </summary>
        public IEnumerable<SMSQrReplyMessageInfoModel> GetSMSQrMessaegInfo(string receivrText,string receiverNumber)
        {
            try
            {
                var receivrTextPrm = new SqlParameter()
                {
                    ParameterName = "receiverText",
                    Value = receivrText
                };

                var receiverNumberPrm = new SqlParameter()
                {
                    ParameterName = "receiverNumber",
                    Value = receiverNumber
                };

                return context.Database.SqlQuery<SMSQrReplyMessageInfoModel>("dbo.uspSMSQrReplyMessage_GetInfo @receiverText, @receiverNumber", receivrTextPrm, receiverNumberPrm).ToList();
            }
            catch(Exception e)
            {
                Common.QuickLog.Log(" GetSMSQrMessaegInfo _Error","message is " + e.Message + " and Inner is " + e.InnerException?.Message,"");
                return Enumerable.Empty<SMSQrReplyMessageInfoModel>();
            }
        }

        /// <summary>
        /// Because ID is an int, FirstOrDefault yields 0 when the user has no trial record. If
        /// there are several, it returns whichever row the database returns first.
        /// </summary>
        public int GetTrialSMSQrId(int userId)
        {
            return context.SMSQRUsers.Where(s => s.UserId == userId && s.IsTrial == true).Select(s => s.ID).FirstOrDefault();
        }

        public bool HasUserTrialSMSQr(int userId)
        {
            return context.SMSQRUsers.Any(s => s.UserId == userId && s.IsTrial == true);
        }

        /// <summary>
        /// Clears IsTrial on the first trial record only and saves at once. When the user has no
        /// trial record, nothing is changed or saved.
        /// </summary>
        public void UpdateUserTrailStatusAfterSuccessPayment(int userId)
        {
            var userPayedSMSQr = context.SMSQRUsers.Where(s => s.UserId == userId && s.IsTrial == true).FirstOrDefault();

            if (userPayedSMSQr != null)
            {
                userPayedSMSQr.IsTrial = false;
                context.SaveChanges();
            }

        }

        /// <summary>
        /// Lookup in two passes. Pass one converts digits to Latin, applies ToArabic and looks for
        /// an exact match. Only if that finds nothing, pass two applies ReplacePersianYehKeh to the
        /// already converted text and tries again. Returns null when both passes miss.
        /// </summary>
        public SMSQRUser GetByUniqText(string text)
        {
            text = text.ConverNumbersToLatin().ToArabic();

            var sms = context.SMSQRUsers.FirstOrDefault(s => s.Text == text);

            if (sms == null)
            {
                text = text.ReplacePersianYehKeh();
                sms = context.SMSQRUsers.FirstOrDefault(s => s.Text == text);
            }

            return sms;
        }

        /// <summary>
        /// The entity is loaded through the tracking query below so that Remove can mark it
        /// deleted. SaveChanges then commits the delete immediately.
        /// </summary>
        public void DeleteSMSQrUser(int smsQrId)
        {
            SMSQRUser smsqrUser = GetById(smsQrId);
            context.SMSQRUsers.Remove(smsqrUser);
            context.SaveChanges();
        }

        /// <summary>
        /// Unlike List(int), this query tracks the result, which DeleteSMSQrUser relies on to
        /// remove it.
        /// </summary>
        public SMSQRUser GetById(int id)
        {
            return context.SMSQRUsers.FirstOrDefault(s => s.ID == id);
        }

        /// <summary>
        /// Applies only ToArabic and Trim, without the digit conversion or the second pass of
        /// GetByUniqText. It follows SMSQRSender.SMSLine.Number inside the same query and returns
        /// null when no text matches.
        /// </summary>
        public string GetReceiverUserLineForSMSQR(string uniqText)
        {
            uniqText = uniqText.ToArabic().Trim();
            return context.SMSQRUsers.Where(s => s.Text == uniqText).Select(s => s.SMSQRSender.SMSLine.Number).FirstOrDefault();
        }

        public async System.Threading.Tasks.Task<IEnumerable<SMSQrUserCreator>> GetAllowedCreatorInofo(int parentId, Enums.ProductType productType)
        {
            var parentIdPrm = new SqlParameter()
            {
                ParameterName = "parentId",
                Value = parentId
            };

            // The enum is passed as the value returned by GetValue, not as the enum itself.
            var productTypePrm = new SqlParameter()
            {
                ParameterName = "productType",
                Value = productType.GetValue()
            };


            return context.Database.SqlQuery<SMSQrUserCreator>("dbo.uspSMSQrUserCreator_GetInfo @parentId, @productType ", parentIdPrm, productTypePrm).ToList();
        }

        public void AddSMSQrCreatorInformation(string info, int parentId,out string res)
        {
            var parentIdPrm = new SqlParameter()
            {
                ParameterName = "parentId",
                Value = parentId
            };

            var infoPrm = new SqlParameter()
            {
                ParameterName = "info",
                Value = info
            };

            // An output string parameter needs a Size for the returned buffer. A result longer
            // than 500 characters comes back cut to that length.
            var resPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = string.Empty,
                Size = 500,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSQrUserCreator_AddInformation @parentId, @info, @result out ", parentIdPrm, infoPrm, resPrm);
            // The output value is only populated after ExecuteSqlCommand has run, so it must be
            // read here, after the call.
            res = (string)resPrm.Value;
        }

        /// <summary>
        /// Expands the JSON array in SubProducts.AllowedCreatorInformation with OPENJSON and reads
        /// each element's Mobile property. It returns the ParentId of the first row with the fixed
        /// ProductType whose mobile equals number. Returns 0 when nothing matches.
        /// </summary>
        public int GetSMSQrCreatorParentId(string number)
        {
            var numberPrm = new SqlParameter()
            {
                ParameterName = "@number",
                Value = number
            };

            string sql = "SELECT ParentId FROM SubProducts CROSS APPLY OPENJSON(AllowedCreatorInformation) WITH (mobile NVARCHAR(50) '$.Mobile') AS j where ProductType = 6  and  j.mobile = @number ";
            return context.Database.SqlQuery<int>(sql, numberPrm).FirstOrDefault();

        }
    }

}
