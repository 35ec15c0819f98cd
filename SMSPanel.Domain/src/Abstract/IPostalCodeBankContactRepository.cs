/*
 * Declares reads of postal-code contact data: city lists per operator type, optionally limited to
 * data with age and sex, a count of matching numbers under many optional filters, and retrieval of
 * numbers for a send model.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPostalCodeBankContactRepository : IRepository<PostalCodeBankContact>
    {
        IEnumerable<PostalCodeBankContact> GetCities(Common.Enums.OperatorType operatorType,
            bool withAgeAndSex);

        (IEnumerable<PostalCodeBankContact>, IEnumerable<string>) GetCitieList(Common.Enums.OperatorType operatorType,
            bool withAgeAndSex);

        /// <summary>
        /// Filters typed as nullable may be passed as null, and the two trailing strings default to
        /// empty when omitted.
        /// </summary>
        int GetNumbersCount(int city, string postalCode, int? startAge, int? EndAge,
            PostalCodeAgeAndSexSendGender? postalCodeAgeAndSexSendGender, string numbersBeginAt, string numbersEndAt,
            MobileNumberFilterType? numberFilterType, string numberFilterValue, DateTime? archiveFromDate,
            string selectedCityNameForAllOperaators = "", string userIds = "");

        /// <summary>
        /// Takes the send view model, a user ids string and an optional date.
        /// </summary>
        IList<string> GetBankContactNumbers(PostalCodeSendViewModel model, string userIds, DateTime? dateTime);
    }
}
