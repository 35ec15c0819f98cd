/*
 * Serves dynamic option lists and option types, building on the generic EFRepository base, which
 * supplies the shared context. Options can be filtered by their type or by a parent option. The
 * results are projected to ID and Title pairs and read without change tracking. A single option
 * title is fetched through a stored procedure output parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;
using System.Data;

namespace SMSPanel.Domain.Concrete
{
    public class EFDynamicOptionRepository : EFRepository<DynamicOption>, IDynamicOptionRepository
    {
        public EFDynamicOptionRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public IEnumerable<DynamicOptionKeyValue> GetListByType(DynamicOptionTypeItem type)
        {
            // The enum value is cast to int and compared with the option type's ID, so each
            // DynamicOptionTypeItem value must equal the ID of its row in the types table.
            var list = context.DynamicOptions.AsNoTracking()
                 .Where(x => x.DynamicOptionType.ID == (int)type)
                 .Select(x => new DynamicOptionKeyValue
                 {
                     ID = x.ID,
                     Title = x.Title
                 });

            return list.ToList();
        }

        public IEnumerable<DynamicOptionKeyValue> GetListByParentId(int parentId)
        {
            // Returns the child options directly under the given parent; an unknown parent gives
            // an empty list.
            var list = context.DynamicOptions.AsNoTracking()
                .Where(x => x.DynamicOptions_ID == parentId)
                 .Select(x => new DynamicOptionKeyValue
                 {
                     ID = x.ID,
                     Title = x.Title
                 });

            return list.ToList();
        }

        public string GetItemTitleById(int dynamicOptionId)
        {
            var dynamicIdSqlParameter = new SqlParameter { ParameterName = "dynamicOptionId", Value = dynamicOptionId };
            // The title comes back through an output parameter capped at 100 characters and is
            // read after the procedure completes.
            var dynamicTitleSqlParameter = new SqlParameter { ParameterName = "dynamicTitle", Value = string.Empty, Size = 100, Direction = System.Data.ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspDynamicOptions_GetTitleById @dynamicOptionId, @dynamicTitle out", dynamicIdSqlParameter, dynamicTitleSqlParameter);
            return (string)dynamicTitleSqlParameter.Value;
        }
    }

    public class EFDynamicOptionTypeRepository : EFRepository<DynamicOptionType>, IDynamicOptionTypeRepository
    {
        public EFDynamicOptionTypeRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<DynamicOptionType> List(int userId,string query)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            // Returns the full type list, loaded without change tracking.
            return this.context.DynamicOptionsTypes.AsNoTracking().ToList();
        }
    }
}
