/*
 * Reads postal-code bank contact records through the shared EF context and counts or fetches
 * mobile numbers for one bank contact by calling stored procedures. GetCities and GetCitieList
 * keep active rows for an operator and, when asked, only rows flagged as having age and sex data.
 * GetCitieList also gathers distinct city names when the operator is Nothing. GetNumbersCount and
 * GetBankContactNumbers turn mostly optional filters into SQL parameters and pass them to two
 * stored procedures that take nearly the same filter set. The count returns through an output
 * parameter, and the numbers return as a single string column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Dapper;
using Newtonsoft.Json;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;


namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Uses the context field provided by EFRepository, so every query here runs on the
    /// ISmsPanelContext given to the constructor.
    /// </summary>
    public class EFPostalCodeBankContactRepository : EFRepository<PostalCodeBankContact>, IPostalCodeBankContactRepository
    {
        public EFPostalCodeBankContactRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// When withAgeAndSex is false the conditional reduces to true and HasAgeAndSex is ignored;
        /// when true only rows with HasAgeAndSex set are kept. The rows are ordered by ID and
        /// loaded at once.
        /// </summary>
        public IEnumerable<PostalCodeBankContact> GetCities(OperatorType operatorType, bool withAgeAndSex)
        {
            return context.PostalCodeBankContacts
               .Where(x => x.IsActive && x.Operator == operatorType && (withAgeAndSex == true ? x.HasAgeAndSex == true : true))
               .OrderBy(x => x.ID)
               .ToList();
        }

        /// <summary>
        /// The second list is empty unless operatorType is Nothing. The first list still filters on
        /// Operator == operatorType, so for Nothing it holds only rows whose Operator is itself
        /// Nothing, while the city names span every operator.
        /// </summary>
        public (IEnumerable<PostalCodeBankContact>, IEnumerable<string>) GetCitieList(OperatorType operatorType, bool withAgeAndSex)
        {
            var GetCityList = new List<string>();
            if (operatorType == OperatorType.Nothing)
            {
                // Grouping by City and taking each key yields each active city once. For example,
                // three active rows for one city and two for another give two names.
                GetCityList= context.PostalCodeBankContacts.Where(x => x.IsActive && (withAgeAndSex == true ? x.HasAgeAndSex == true : true)).GroupBy(g=>g.City).Select(s=>s.Key).ToList();
            }
            return (context.PostalCodeBankContacts
               .Where(x => x.IsActive && x.Operator == operatorType && (withAgeAndSex == true ? x.HasAgeAndSex == true : true))
               .OrderBy(x => x.ID)
               .ToList(), GetCityList);
        }

        /// <summary>
        /// selectedCityNameForAllOperaators and userIds default to empty strings. Those are sent as
        /// empty strings, not NULL, because only an explicit null becomes DBNull below.
        /// </summary>
        public int GetNumbersCount(int id, string postalCode, int? startAge, int? endAge, PostalCodeAgeAndSexSendGender? postalCodeAgeAndSexSendGender,
           string numbersBeginAt, string numbersEndAt, MobileNumberFilterType? numberFilterType, string numberFilterValue, DateTime? archiveFromDate,string selectedCityNameForAllOperaators="",string userIds="")
        {
            // ADO.NET does not send a parameter whose Value is null, so each optional value falls
            // back to DBNull.Value to reach the procedure as SQL NULL.
            SqlParameter postalCodeBankContactId = new SqlParameter { ParameterName = "postalCodeBankContactId", Value = id };
            SqlParameter postalCodes = new SqlParameter { ParameterName = "PostalcodeList", Value = postalCode };
            SqlParameter age = new SqlParameter { ParameterName = "startAge", Value = startAge ?? (object)DBNull.Value };
            SqlParameter endage = new SqlParameter { ParameterName = "endAge", Value = endAge ?? (object)DBNull.Value };
            SqlParameter gender = new SqlParameter { ParameterName = "sex", Value = postalCodeAgeAndSexSendGender ?? (object)DBNull.Value };
            SqlParameter beginAt = new SqlParameter { ParameterName = "numbersBeginAt", Value = numbersBeginAt == null ? (object)DBNull.Value : numbersBeginAt };
            SqlParameter endAt = new SqlParameter { ParameterName = "numbersEndAt", Value = numbersEndAt == null ? (object)DBNull.Value : numbersEndAt };
            SqlParameter filterType = new SqlParameter { ParameterName = "numberFilterType", Value = numberFilterType ?? (object)DBNull.Value };
            SqlParameter filterValue = new SqlParameter { ParameterName = "numberFilterValue", Value = numberFilterValue == null ? (object)DBNull.Value : numberFilterValue };
            SqlParameter selectedCityName = new SqlParameter { ParameterName = "selectedCityName", Value = selectedCityNameForAllOperaators == null ? (object)DBNull.Value : selectedCityNameForAllOperaators };
            SqlParameter fromDate = new SqlParameter { ParameterName = "archiveNumbersFromDate", Value = archiveFromDate ?? (object)DBNull.Value };
            SqlParameter userIdsParameter = new SqlParameter { ParameterName = "userIds", Value = userIds == null ? (object)DBNull.Value : userIds };
            // The initial 0 is only a placeholder. Output direction makes the procedure's value
            // for @result readable after execution.
            SqlParameter result = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            // The placeholders in the command text bind by name to the SqlParameter objects, so
            // their order in the argument list is free. Their order in the text is positional for
            // the procedure, however, and @result out must keep its place there.
            // DoNotEnsureTransaction stops EF from wrapping the call in a transaction of its own.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspPostalCodeBankContacts_GetNumbersCount @postalCodeBankContactId, @PostalcodeList,@startAge,@endAge,@sex,@numbersBeginAt,@numbersEndAt,@numberFilterType,@numberFilterValue, @result out, @selectedCityName, @userIds, @archiveNumbersFromDate ",
                postalCodeBankContactId, postalCodes, age, endage, gender, beginAt, endAt, filterType, filterValue, result, selectedCityName, userIdsParameter, fromDate);
            // After ExecuteSqlCommand returns, result.Value holds whatever the procedure wrote to
            // @result, unboxed here as an int.
            return (int)result.Value;
        }

        public IList<string> GetBankContactNumbers(PostalCodeSendViewModel model, string userIds, DateTime? dateTime)
        {
            SqlParameter postalCodeBankContactId = new SqlParameter { ParameterName = "postalCodeBankContactId", Value = model.PostalCodeBankContactId };
            SqlParameter postalCodes = new SqlParameter { ParameterName = "PostalcodeList", Value = model.PostalCode };
            SqlParameter sendOrderType = new SqlParameter { ParameterName = "sendOrderType", Value = model.SendType.GetValue() };
            SqlParameter startIndex = new SqlParameter { ParameterName = "startIndex", Value = model.StartIndex };
            SqlParameter countRequest = new SqlParameter { ParameterName = "countRequest", Value = model.CountRequest };
            SqlParameter age = new SqlParameter { ParameterName = "startAge", Value = model.StartAge ?? (object)DBNull.Value };
            SqlParameter endage = new SqlParameter { ParameterName = "endAge", Value = model.EndAge ?? (object)DBNull.Value };
            SqlParameter gender = new SqlParameter { ParameterName = "sex", Value = model.Gender ?? (object)DBNull.Value };
            SqlParameter beginAt = new SqlParameter { ParameterName = "numbersBeginAt", Value = model.NumbersBeginAt == null ? (object)DBNull.Value : model.NumbersBeginAt };
            SqlParameter endAt = new SqlParameter { ParameterName = "numbersEndAt", Value = model.NumbersEndAt == null ? (object)DBNull.Value : model.NumbersEndAt };
            SqlParameter filterType = new SqlParameter { ParameterName = "numberFilterType", Value = model.MobileNumberFilterType ?? (object)DBNull.Value };
            SqlParameter filterValue = new SqlParameter { ParameterName = "numberFilterValue", Value = model.MobileNumberFilterValue == null ? (object)DBNull.Value : model.MobileNumberFilterValue };
            // The parameter name differs from the one used by the count call, and it has to match
            // the @selectedCityNameForAllOperators placeholder in this command text.
            SqlParameter selectedCityName = new SqlParameter { ParameterName = "selectedCityNameForAllOperators", Value = model.SelectedCityNameForAllOperators == null ? (object)DBNull.Value : model.SelectedCityNameForAllOperators };
            SqlParameter fromDate = new SqlParameter { ParameterName = "archiveNumbersFromDate", Value = model.ArchivedNumbersFromDate ?? (object)DBNull.Value };
            // SqlClient accepts parameter names with or without the leading @, so this still binds
            // to @userIds.
            SqlParameter userIdsParameter = new SqlParameter { ParameterName = "@userIds", Value = userIds == null ? (object)DBNull.Value : userIds };

            // The timeout is set before the query because SqlQuery runs only when ToList
            // enumerates it below.
            context.SetCommandTimeout(5000);
            // Each result row's single column maps to one string. ToList runs the procedure and
            // buffers every returned number before the method returns.
            return context.Database.SqlQuery<string>(
                "dbo.uspPostalCodeBankContacts_GetNumbers @postalCodeBankContactId, @PostalcodeList, @sendOrderType, @startIndex, @countRequest,@startAge,@endAge,@sex,@numbersBeginAt,@numbersEndAt,@numberFilterType,@numberFilterValue, @selectedCityNameForAllOperators, @userIds, @archiveNumbersFromDate",
                postalCodeBankContactId, postalCodes, sendOrderType, startIndex, countRequest, age, endage, gender, beginAt, endAt, filterType, filterValue, selectedCityName, userIdsParameter, fromDate).ToList();
        }

    }
}
