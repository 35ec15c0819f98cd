/*
 * Contract for BankContact nodes kept per user, built on IRepository. Nodes are fetched by user,
 * parent, search text or as a root, and can be renamed, deleted and checked for children or
 * numbers. Number lists can be counted, loaded for a regional send or bulk inserted from a file.
 */
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IBankContactRepository : IRepository<BankContact>
    {
        IEnumerable<BankContact> GetByUserAndParent(int userId, int? currentNodeId, bool inEditMode);

        BankContact GetBankContactRootNode(int userId);

        IEnumerable<BankContact> GetByParentID(int id);

        void RenameNode(int id, string newName);

        /// <summary>
        /// Selected nodes and user ids each arrive as one string, alongside start and end bounds, a
        /// mobile filter type and value, a valid-number option and an optional archive start date.
        /// </summary>
        int CalcTreeSelectionNumbersCount(string selectedNodes, string numbersBeginAt, string numbersEndAt,
            MobileNumberFilterType mobileNumberFilterType, string mobileNumberFilterValue, bool userHasValidNumberOption,
            string userIds, DateTime? archiveFromDate);

        /// <summary>
        /// Combines a RegionalSendInfo model with a user-id string and an optional date.
        /// </summary>
        IEnumerable<RegionalSendBankContactNumber> GetBankContactNumbers(RegionalSendInfo model, string userIds, DateTime? dateTime);

        bool Delete(int id);

        /// <summary>
        /// Takes the target node id, a file name, and the field and row terminators used to split
        /// it, and returns an int.
        /// </summary>
        int BulkInsertNumbersFromFile(int id, string fileName, string fieldTerminator, string rowTerminator);

        bool NodeHasNumbers(int id);

        bool NodeHasChild(int id);

        int NodeNumbersCount(int id);

        void DoUpdateNodeCount(int id);

        void DoUpdateNumbersCount(int id);

        IEnumerable<BankContact> GetByUserAndSearch(int userId, string query, int? currentNodeId, bool inEditMode);
    }
}
