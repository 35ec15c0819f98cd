/*
 * Extends the TariffCategory repository with a per-user listing and a replicate operation.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITariffCategoryRepository : IRepository<TariffCategory>
    {
        IEnumerable<TariffCategory> ListTariffCategory(int userId);
        /// <summary>
        /// Copies a source category under a target creator, title, description and active flag.
        /// </summary>
        bool Replicate(int sourceTariffCategoryId, int targetTariffCategoryCreatorUserId, string targetTariffCategoryTitle, string targetTariffCategoryDesc, bool targetTariffCategoryIsActive);
    }
}
