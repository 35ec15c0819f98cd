/*
 * Contract that adds bulk insertion of phone-book ids for one SMS box entry and a test-send check
 * between two numbers.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ICustomerClubContactRepository : IRepository<CustomerClubContact>
    {
        bool BulkInsert(int smsInOutBoxId, IEnumerable<int> phoneBookIds);
        bool CheckValidateTestSend(int userId, string fromNumber, string toNumber);
    }
}
