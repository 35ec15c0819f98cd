/*
 * Reads tariff categories by creator and copies one category through a stored procedure. Both
 * listing methods filter on the creator's user ID and return deferred queries, so the database is
 * hit only when the caller enumerates. Replicate binds five input parameters and one output flag,
 * runs dbo.uspTariffCategories_Replicate without EF opening a transaction, and returns the flag
 * the procedure writes.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;

namespace SMSPanel.Domain.Concrete
{
    public class EFTariffCategoryRepository :EFRepository<TariffCategory> , ITariffCategoryRepository
    {
        public EFTariffCategoryRepository(ISmsPanelContext smsPanelContext)
          : base(smsPanelContext)
        {
        }

        public IEnumerable<TariffCategory> ListTariffCategory(int userId)
        {
            return context.TariffCategories.Where(x=>x.Users_ID_Creator == userId);
        }

        public bool Replicate(int sourceTariffCategoryId, int targetTariffCategoryCreatorUserId, string targetTariffCategoryTitle, string targetTariffCategoryDesc, bool targetTariffCategoryIsActive)
        {
            var sourceTariffCategoryIdParameter = new SqlParameter
            {
                ParameterName = "sourceTariffCategoryId",
                Value = sourceTariffCategoryId
            };

            var targetTariffCategoryTitleParameter = new SqlParameter
            {
                ParameterName = "targetTariffCategoryTitle",
                Value = targetTariffCategoryTitle
            };

            // A null description is sent as DBNull, because ADO.NET treats a parameter whose Value
            // is null as not supplied and the procedure call would then fail.
            var targetTariffCategoryDescParameter = new SqlParameter
            {
                ParameterName = "targetTariffCategoryDesc",
                Value = targetTariffCategoryDesc==null ? System.DBNull.Value : (object)targetTariffCategoryDesc
            };

            var targetTariffCategoryIsActiveParameter = new SqlParameter
            {
                ParameterName = "targetTariffCategoryIsActive",
                Value = targetTariffCategoryIsActive
            };

            var targetTariffCategoryCreatorUserIdParameter = new SqlParameter
            {
                ParameterName = "targetTariffCategoryCreatorUserId",
                Value =targetTariffCategoryCreatorUserId
            };

            // Output parameter: its initial false is overwritten when the command completes, so it
            // is only meaningful after ExecuteSqlCommand returns.
            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // DoNotEnsureTransaction runs the call without EF opening a transaction around it.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                               "dbo.uspTariffCategories_Replicate" +
                                               " @sourceTariffCategoryId" +
                                               ", @targetTariffCategoryTitle" +
                                               ", @targetTariffCategoryDesc" +
                                               ", @targetTariffCategoryIsActive" +
                                               ", @targetTariffCategoryCreatorUserId" +
                                               ", @result out",
                sourceTariffCategoryIdParameter,
                targetTariffCategoryTitleParameter,
                targetTariffCategoryDescParameter,
                targetTariffCategoryIsActiveParameter,
                targetTariffCategoryCreatorUserIdParameter,
                resultParameter);

            // The cast expects the procedure to set @result; a DBNull left there would make this
            // cast throw.
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Same filter as ListTariffCategory, but exposed as IQueryable so callers can add filters,
        /// paging or projection that still run in SQL.
        /// </summary>
        public IQueryable<TariffCategory> TariffCategoryList(int userid)
        {
            return context.TariffCategories.Where(x => x.Users_ID_Creator == userid);
        }

    }
}
