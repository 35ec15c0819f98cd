/*
 * Declares data access for ProviderHealthCheckList rows on top of the generic IRepository members.
 * Five of its six members are scoped by a userId, and the last looks up delivery data by outbox
 * ids and numbers.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;

namespace SMSPanel.Domain.Abstract
{
    public interface IProviderHealthCheckListRepository : IRepository<ProviderHealthCheckList>
    {
        /// <summary>
        /// Takes the rows as an untyped DataTable, so its columns must match what the
        /// implementation reads.
        /// </summary>
        bool BulkInsertToProviderHealthCheckList(int userId, DataTable dt);

        IEnumerable<ProviderHealthCheckList> GetList(List<string> numberList, int userId);

        IEnumerable<ProviderHealthCheckList> GetList(int userId);

        void DeleteHealthCheckList(int userId);

        bool IsHealthCheckNumberDublicated(string number, int userId);

        /// <summary>
        /// Takes the outbox ids as an int array and the numbers as a separate sequence.
        /// </summary>
        IEnumerable<ProviderHealthCheckDelivery> GetNotReceviedDeliveryInfo(int[] smsInOutBoxId, IEnumerable<string> numbers);
    }
}
