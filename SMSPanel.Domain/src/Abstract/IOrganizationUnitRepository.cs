/*
 * Declares organization-unit access without the generic repository base. It has a queryable
 * per-user listing, id lookup, save, deletion by entity or by id, root and child navigation, and a
 * deletability check with an out message.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Linq;

namespace SMSPanel.Domain.Abstract
{
    public interface IOrganizationUnitRepository
    {
        IQueryable<OrganizationUnit> List(int userId);
        OrganizationUnit GetByID(int id);
        void Save(OrganizationUnit organizationUnit);
        bool Delete(OrganizationUnit organizationUnit);
        IEnumerable<OrganizationUnit> GetOrganizationUnitRoot(int userId);
        IEnumerable<OrganizationUnit> GetByParentID(int id);
        bool Delete(int id);

        bool IsDeletable(int id, out string message);
    }
}
