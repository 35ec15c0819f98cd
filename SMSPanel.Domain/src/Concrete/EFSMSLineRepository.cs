/*
 * Manages sender lines: lookups by creator or number, duplicate and deletability checks, insertion
 * and property updates. Most yes/no checks follow one pattern. A stored procedure gets named input
 * parameters plus a @result parameter with Direction Output. It runs through ExecuteSqlCommand
 * outside an EF-ensured transaction, and the output value is cast to bool afterwards. Simpler
 * lookups use LINQ over context.SMSLines or raw SqlQuery text. Free-text numbers pass through
 * FormatDirectNumber and Distinct before reaching SQL, both in the duplicate check and in the
 * insert.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSLineRepository : EFRepository<SMSLine>, ISMSLineRepository
    {


        public EFSMSLineRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }


        /// <summary>
        /// A null or empty query becomes "", which the filter treats as matching everything.
        /// Otherwise the number or the description must contain it, compared in lower case on both
        /// sides. AsNoTracking keeps the returned lines out of the change tracker, so edits to them
        /// are not saved by a later SaveChanges. Only lines created by userId are returned, newest
        /// first.
        /// </summary>
        public IEnumerable<SMSLine> List(int userId, string query)
        {
            query = !string.IsNullOrEmpty(query) ? query.RemoveInvalidChar() : "";
            return context.SMSLines
                          .AsNoTracking()
                          .Where
                          (
                          x => x.Users_ID_Creator == userId &&
                          (query == "" || x.Number.ToLower().Contains(query.ToLower()) || x.Desc.ToLower().Contains(query.ToLower()))
                          )
                          .OrderByDescending(x => x.ID);
        }

        /// <summary>
        /// The line whose ID equals id is excluded, so a line being edited does not count as its
        /// own duplicate. For a new line, pass an ID that matches no row.
        /// </summary>
        public bool CheckNumberIsDuplicate(int id, string numbers)
        {
            // Each normalised, distinct number has its single quotes doubled and is passed to
            // Quoted with a single-quote character. The pieces are then joined with commas to form
            // the IN list.
            var quotedNumbers = string.Join(",", numbers.FormatDirectNumber()
                                                       .Distinct()
                                                       .Select(x => x.Replace("'", "''").Quoted('\'')));
            // iif over exists collapses the check into a single bit row, which is read back as
            // bool. SingleOrDefault yields false if no row comes back.
            var sql = string.Format
                      (@"select cast(iif(exists(select 1 from dbo.SMSLines where (ID <> {0}) and (Number in ({1}))), 1, 0) as bit)", id,
                                                                                                         quotedNumbers);
            var result = context.Database.SqlQuery<bool>(sql).SingleOrDefault();
            return result;
        }


        public bool IsDeletable(int id)
        {
            var smsLineIdParameter = new SqlParameter()
            {
                ParameterName = "smsLineId",
                Value = id
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
               TransactionalBehavior.DoNotEnsureTransaction,
               "dbo.uspSMSLines_IsDeletable @smsLineId, @result out",
               new object[] { smsLineIdParameter, resultParameter }
               );

            // The output parameter holds the procedure's answer only after ExecuteSqlCommand has
            // returned. If the procedure leaves it NULL, the unboxing cast throws
            // InvalidCastException.
            var result = (bool)resultParameter.Value;
            return result;
        }

        public bool SaveInsert(int userIdCreator,
                               string numbers,
                               bool isActive,
                               bool hasDeliveryReport,
                               bool isService,
                               int smsRoutesId,
                               string desc,
                               string creatorIp,
                               int? smsLineSubjectId)
        {
            var numbersWithComma = string.Join(",", numbers.FormatDirectNumber().Distinct());

            var userIdParameter = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userIdCreator
            };

            var numbersParameter = new SqlParameter()
            {
                ParameterName = "numbers",
                Value = numbersWithComma
            };

            var isActiveParameter = new SqlParameter()
            {
                ParameterName = "isActive",
                Value = isActive
            };

            var hasDeliveryReportParameter = new SqlParameter()
            {
                ParameterName = "hasDeliveryReport",
                Value = hasDeliveryReport
            };

            var smsRoutesIdParameter = new SqlParameter()
            {
                ParameterName = "smsRouteId",
                Value = smsRoutesId
            };


            // A null description is sent as an empty string.
            var descParameter = new SqlParameter()
            {
                ParameterName = "desc",
                Value = desc ?? string.Empty
            };

            var ipParameter = new SqlParameter()
            {
                ParameterName = "ip",
                Value = creatorIp
            };

            // SqlDbType is set explicitly because DBNull.Value carries no type the provider could
            // infer. A null subject ID is sent as SQL NULL.
            var smsLineSubjectIdParameter = new SqlParameter()
            {
                ParameterName = "smsLineSubjectId",
                SqlDbType = SqlDbType.Int,
                Value = (object)smsLineSubjectId ?? DBNull.Value
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspSMSLines_Insert @userId, @numbers, @isActive, @hasDeliveryReport, @smsRouteId, @desc, @ip, @smsLineSubjectId, @result out",
              new object[] { userIdParameter, numbersParameter, isActiveParameter, hasDeliveryReportParameter,
                             smsRoutesIdParameter, descParameter, ipParameter, smsLineSubjectIdParameter,
                             resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }


        /// <summary>
        /// "simcard" in any letter case counts as having a delivery report, with no database
        /// lookup. Otherwise the line must exist and have HasDeliveryReport set. SingleOrDefault
        /// throws if more than one line has this number, and ToLower throws on a null senderNumber.
        /// </summary>
        public bool HasDeliveryReport(string senderNumber)
        {
            if (senderNumber.ToLower() == "simcard")
            {
                return true;
            }

            var entity = context.SMSLines.SingleOrDefault(x => x.Number == senderNumber);

            return entity != null && entity.HasDeliveryReport;
        }

        public bool LineExists(string senderNumber)
        {
            return context.SMSLines.Any(x => x.Number == senderNumber);
        }

        /// <summary>
        /// Unlike HasDeliveryReport, FirstOrDefault tolerates several lines with the same number,
        /// and it returns null when there is none.
        /// </summary>
        public SMSLine GetByNumber(string lineNumber)
        {
            return context.SMSLines.FirstOrDefault(x => x.Number == lineNumber);
        }

        public bool IsServiceLine(int lineId)
        {
            var lineIdParameter = new SqlParameter()
            {
                ParameterName = "lineId",
                Value = lineId
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspSMSLines_IsServiceLineId @lineId, @result out",
              new object[] { lineIdParameter, resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }

        public bool IsServiceLine(string lineNumber)
        {
            var lineNumberParameter = new SqlParameter()
            {
                ParameterName = "lineNumber",
                Value = lineNumber
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspSMSLines_IsServiceLine @lineNumber, @result out",
              new object[] { lineNumberParameter, resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }




        /// <summary>
        /// The SIM-card line is the row whose Number equals the name GetName returns for
        /// SMSRoutes.SimCard. If no such row exists, an InvalidOperationException with no message
        /// is thrown rather than returning a default ID.
        /// </summary>
        public int GetSimcardLineId()
        {
            var simcard = SMSRoutes.SimCard.GetName();
            var line = context.SMSLines.FirstOrDefault(x => x.Number == simcard);

            if (line == null)
            {
                throw new InvalidOperationException();
            }
            return line.ID;
        }

        public bool SenderLineHasAutoConfirmPermission(string number)
        {
            var numberParameter = new SqlParameter()
            {
                ParameterName = "number",
                Value = number
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspUserLines_SenderLineHasAutoConfirmPermission @number, @result out",
              new object[] { numberParameter, resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }

        public bool IsUsedForCustomerClub(string lineNumber)
        {
            var lineNumberParameter = new SqlParameter()
            {
                ParameterName = "lineNumber",
                Value = lineNumber
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspSMSLines_IsUsedForCustomerClub @lineNumber, @result out",
              new object[] { lineNumberParameter, resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }


        public bool HasCandooLineExceptPublicLine(int userId)
        {
            var userIdParameter = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };

            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };


            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspUserLines_UserHasCndooLineExceptPublicLine @userId, @result out",
              new object[] { userIdParameter, resultParameter }
              );

            var result = (bool)resultParameter.Value;
            return result;
        }

        /// <summary>
        /// ToList runs the procedure at once, so the list is complete when the method returns,
        /// unlike the deferred SqlQuery results elsewhere.
        /// </summary>
        public List<string> GetDedicatedLinesByRoute(int routeId)
        {
            var routeIdParameter = new SqlParameter()
            {
                ParameterName = "smsRouteId",
                Value = routeId
            };


            return context.Database.SqlQuery<string>
                   (
                   "dbo.uspSMSLines_GetDedicatedLinesBySMSRoute @smsRouteId ",
                   new object[] { routeIdParameter }
                   ).ToList();
        }


        /// <summary>
        /// Returns the number of rows the update changed, or 0 if no line has the trimmed number.
        /// Every line with that number is updated. Trim throws on a null number.
        /// </summary>
        public int UpdateSMSLineProperties(bool isService, bool isCommericalUsage, string number)
        {
            number = number.Trim();
            // These parameter names carry the @ prefix. SqlParameter accepts names with or without
            // it, and they match the placeholders in the update text.
            var isServiceParameter = new SqlParameter()
            {
                ParameterName = "@isService",
                Value = isService,
                SqlDbType = SqlDbType.Bit
            };

            var isisCommericalUsageParameter = new SqlParameter()
            {
                ParameterName = "@isisCommericalUsage",
                Value = isCommericalUsage,
                SqlDbType = SqlDbType.Bit
            };

            var numberParameter = new SqlParameter()
            {
                ParameterName = "@number",
                Value = number
            };


            var query = @"update SMSLines set IsService = @isService ," +
                                          "CommercialUsage = @isisCommericalUsage " +
                                          " where Number = @number";

            return context.Database.ExecuteSqlCommand(query, new object[] { isServiceParameter, isisCommericalUsageParameter, numberParameter });

        }

        /// <summary>
        /// Joins the alternative senders recorded for this in/out box row with SMSLines on the
        /// number, and takes the first match. With no match it returns an empty string and
        /// isSwapOperatorAccount stays false.
        /// </summary>
        public string GetSenderNumberInfo(int smsInOutBoxId, out bool isSwapOperatorAccount)
        {
            isSwapOperatorAccount = false;
            string senderNumber = string.Empty;

            var joinQ = context.sMSInOutBoxAlternativeSenders.Where(al => al.SMSInOutBoxId == smsInOutBoxId)
                                                              .Join(
                                                                    context.SMSLines,
                                                                    al => al.SenderNumber,
                                                                    sl => sl.Number,
                                                                    (al, sl) => new { Number = al.SenderNumber, IsSwapAble = sl.SwapOperatorAccount }
                                                                ).FirstOrDefault(); //Expected one number

            if (joinQ != null)
            {
                senderNumber = joinQ.Number;
                // A null SwapOperatorAccount on the line keeps the default false.
                isSwapOperatorAccount = joinQ.IsSwapAble ?? isSwapOperatorAccount;
            }

            return senderNumber;
        }

        /// <summary>
        /// Columns are mapped by name onto OperatorPrefix properties, so the select list must keep
        /// OperatorType, Prefix and IsActive. ToList runs the query immediately.
        /// </summary>
        public IEnumerable<OperatorPrefix> GetOperatorPrefixes()
        {
            var sql = @"select O.OperatorType, O.Prefix, O.IsActive from OperatorPrefixes O ";

            return context.Database.SqlQuery<OperatorPrefix>(sql).ToList();

        }



    }
}
