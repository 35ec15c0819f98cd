/*
 * Declares SliderSettings access: a paged list filtered by user, query, domain ids and an optional
 * active flag, and a list for one domain's site limited by a take count. It also declares
 * reordering a list of items and saving one model.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISliderSettingsRepository : IRepository<SliderSettings>
    {
        List<SliderSettings> List(int usersId, string query, List<int> domainIds, bool? isActive, int pageNumber, int pageSize, out int totalRecordsCount);

        List<SliderSettings> GetSlidersForSite(int domainId, int take);

        bool ChangeOrders(List<SliderSettings> items);

        bool Save(SliderSettings model);
    }
}
