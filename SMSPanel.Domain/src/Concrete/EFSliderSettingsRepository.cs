/*
 * Reads and writes slider settings through the Entity Framework context held by the EFRepository
 * base. List filters by owner, an optional active flag and an optional domain set, counts the
 * matches, then returns one page ordered by Order. GetSlidersForSite returns the first active
 * sliders of one domain. ChangeOrders and Save each persist with a single SaveChanges and report
 * success as a bool.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

#endregion

namespace SMSPanel.Domain.Concrete
{
    public class EFSliderSettingsRepository : EFRepository<SliderSettings>, ISliderSettingsRepository
    {
        public EFSliderSettingsRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public List<SliderSettings> List(int usersId, string query ,List<int> domainIds , bool? isActive, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            // Set first so the out value is 0 when the catch returns null.
            totalRecordsCount = 0;
            try
            {
                // A row passes only when both Title and Content contain the query text.
                var items = context.SliderSettings.Include(q => q.Domain).Where(q => q.Domain.Users_ID_Owner == usersId & q.Title.Contains(query) & q.Content.Contains(query));
                if (isActive.HasValue)
                {
                    items = items.Where(q => q.IsActive == isActive );
                }
                // An empty domain list means no domain filter.
                if (domainIds.Count > 0)
                {
                    items = items.Where(q => domainIds.Contains(q.Domain_Id));
                }
                // Counted before paging, so the total covers every matching row.
                totalRecordsCount = items.Count();
                
                // Page numbers start at 1: page 3 with size 10 skips 20 rows and takes rows 21 to
                // 30.
                return items.OrderBy(q=>q.Order).Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
            }
            catch (Exception exp)
            {
                LogHelper.Save(exp);
                return null;
            }
        }

        public List<SliderSettings> GetSlidersForSite(int domainId, int take)
        {
            try
            {
                return context.SliderSettings.Where(q => q.Domain_Id == domainId && q.IsActive == true).OrderBy(q=>q.Order)
                    .Take(take).ToList();
            }
            catch (Exception exp)
            {
                LogHelper.Save(exp);
                return null;
            }
        }

        public bool ChangeOrders(List<SliderSettings> items)
        {
            try
            {
                foreach (var item in items)
                {
                    // Each item is attached as Modified so its whole row is written back, and all
                    // of them go in one SaveChanges.
                    context.Entry(item).State = System.Data.Entity.EntityState.Modified;
                }
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Save(SliderSettings model)
        {
            try
            {
                // ID 0 marks a new row to insert; any other ID updates the existing row.
                if (model.ID != 0)
                {
                    context.Entry(model).State = System.Data.Entity.EntityState.Modified;
                }
                else
                {
                    context.SliderSettings.Add(model);
                }
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
