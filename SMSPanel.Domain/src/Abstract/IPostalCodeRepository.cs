/*
 * Declares postal-code map reads: coordinate info per capital, a tuple of existing capitals with
 * option pairs, a city list, and the bank contact id for an operator type and city.
 */
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IPostalCodeRepository : IRepository<Models.CordinateMapPostalcodes>
    {
        IList<PostalCordinateInfo> GetCapitalsMapInfo(int capitalsId);

        (IEnumerable<CityWithOperatorTypePair>, IEnumerable<DynamicOptionKeyValue>) GetExistCapitalsList();

        IEnumerable<DynamicOptionKeyValue> GetCitiesList();
        int GetPostalcodeBankContactId(int operatorType, string city);
    }
}
