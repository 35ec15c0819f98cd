/*
 * Reads and writes user and product permission rows through the context held by the base
 * repository. List and ProductPermissionList return untracked, deferred queries with the
 * sub-entity loaded. GetUserPermissions returns a tracked list whose items can be edited and
 * passed back to UpdatePermissions. The ResetUserPermissions overloads replace all of a user's
 * rows with copies of the rows of the user's template product, inside one database transaction.
 * The DoSync methods hand the work to stored procedures and return their output flag.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Concrete
{
    public class EFPermissonRepository : EFRepository<Permission>, IPermissionRepository
    {

        public EFPermissonRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Nothing runs until the caller enumerates. The rows are untracked, so edits to them are
        /// not saved by SaveChanges.
        /// </summary>
        public IEnumerable<Permission> List(int userId)
        {
            return context.Permissions
                        .AsNoTracking()
                        .Include(x => x.SubEntity)
                        .Where(x => x.Users_ID == userId);
        }

        


        public IEnumerable<Permission> ProductPermissionList(int productId)
        {
            return context.Permissions
                                .AsNoTracking()
                                .Include(x => x.SubEntity)
                                .Where(x => x.Products_ID == productId);
        }

        /// <summary>
        /// Materialized and tracked, unlike List, so changes to these items can be saved through
        /// the same context.
        /// </summary>
        public IList<Permission> GetUserPermissions(int userId)
        {
            return context.Permissions
                                 .Include(m => m.SubEntity)
                                 .Where(x => x.Users_ID == userId)
                                 .ToList();
        }

        public void SavePermissions(IEnumerable<Permission> permissions)
        {
            // Every permission is passed with the Added state, so each one is treated as a new
            // row.
            foreach (var permisson in permissions)
                Save(permisson, System.Data.Entity.EntityState.Added);
        }

        /// <summary>
        /// این متد یوزر دسترسی های یوزر را حذف میکند
        /// و دسترسی های تمپلیت یوزر را به یوزر میدهد
        /// در واقع دسترسی های یوزر را با دسترسی های تمپلیت یوزر مترادف می نماید
        /// </summary>
        /// <param name="userId"></param>
        public void ResetUserPermissions(int userId)
        {
            // With DoNotEnsureTransaction, EF opens no transaction of its own for the raw delete,
            // so the delete joins this transaction together with the later SaveChanges.
            using (var transaction = context.Database.BeginTransaction())
            {
                // حذف کردن همه دسترسی های یوزر
                context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction,
                                                   "delete Permissions where (Users_ID = {0})",
                                                   userId);

                // The delete above has already run, so a missing user throws NullReferenceException
                // and the delete is rolled back with the transaction.
                var user = context.Users
                             .AsNoTracking()
                             .SingleOrDefault(x => x.ID == userId);

                // This is a deferred query over the template product's rows. The loop below
                // enumerates it, and only then are the rows read.
                var productPermissions = context.Permissions.AsNoTracking()
                    .Where(x => x.Products_ID == user.Products_ID_Template); // Default Template

                try
                {
                    // Change detection is off so that each Add does not rescan the tracker. The
                    // finally block turns it back on even if saving fails, because later calls
                    // share this context.
                    context.Configuration.AutoDetectChangesEnabled = false;
                    foreach (var permission in productPermissions)
                    {
                        // Each copy belongs to the user and names them as creator and last
                        // changer, with the current time and empty IPs. Only Access,
                        // SubEntities_ID and View come from the template row.
                        context.Permissions.Add(new Permission
                        {
                            Users_ID = userId,
                            Users_ID_Creator = userId,
                            Users_ID_LastChanger = userId,
                            CreateDateTime = System.DateTime.Now,
                            LastChangeDateTime = System.DateTime.Now,
                            CreatorIP = "",
                            LastChangerIP = "",
                            Access = permission.Access,
                            SubEntities_ID = permission.SubEntities_ID,
                            View = permission.View
                        });
                    }
                    // Delete and insert run in one transaction; if this save fails, the delete is
                    // rolled back.
                    context.SaveChanges();
                    // Until this commit, disposing the transaction would undo both the delete and
                    // the inserts.
                    transaction.Commit();
                }
                finally
                {
                    context.Configuration.AutoDetectChangesEnabled = true;
                }
            }


        }

        /// <summary>
        /// این متد یوزر دسترسی های یوزر را حذف میکند
        /// و دسترسی های تمپلیت یوزر را به یوزر میدهد
        /// در واقع دسترسی های یوزر را با دسترسی های تمپلیت یوزر مترادف می نماید
        /// مثل متد قبلی اما با چک کردن یک آرایه مشخص ازید های زیر پنل برای سوپر
        /// </summary>
        /// <param name="userId"></param>
        public void ResetUserPermissions(int userId, int parentId)
        {
            // This does the same replacement as the one-argument overload; only the Access value
            // given to each copied row differs.
            using (var transaction = context.Database.BeginTransaction())
            {
                // حذف کردن همه دسترسی های یوزر
                context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction,
                                                   "delete Permissions where (Users_ID = {0})",
                                                   userId);

                // As in the single-argument overload, rights are deleted before the user is looked up;
                // a failure rolls the delete back.
                var user = context.Users
                             .AsNoTracking()
                             .SingleOrDefault(x => x.ID == userId);

                var productPermissions = context.Permissions.AsNoTracking()
                    .Where(x => x.Products_ID == user.Products_ID_Template); // Default Template

                try
                {
                    context.Configuration.AutoDetectChangesEnabled = false;
                    foreach (var permission in productPermissions)
                    {
                        // Access is forced to false when the row's SubEntities_ID, read as a
                        // SubEntityType, is in Helper.ResellerNotAllowedEntityIdsToSubUsers. For
                        // example, a template row with Access true for such a sub-entity is copied
                        // with Access false, while View is still copied unchanged.
                        context.Permissions.Add(new Permission
                        {
                            Users_ID = userId,
                            Users_ID_Creator = userId,
                            Users_ID_LastChanger = userId,
                            CreateDateTime = System.DateTime.Now,
                            LastChangeDateTime = System.DateTime.Now,
                            CreatorIP = "",
                            LastChangerIP = "",
                            Access = Helper.ResellerNotAllowedEntityIdsToSubUsers.Contains((SubEntityType)permission.SubEntities_ID) ? false : permission.Access,
                            SubEntities_ID = permission.SubEntities_ID,
                            View = permission.View
                        });
                    }
                    context.SaveChanges();
                    transaction.Commit();
                }
                finally
                {
                    context.Configuration.AutoDetectChangesEnabled = true;
                }
            }
        }

        public void UpdatePermissions(IEnumerable<Permission> permissions)
        {
            foreach (var updateModel in permissions)
            {
                // Null IPs become empty strings before the row is marked modified, so the update
                // of all columns writes empty strings rather than nulls.
                updateModel.CreatorIP = updateModel.CreatorIP ?? "";
                updateModel.LastChangerIP = updateModel.LastChangerIP ?? "";
                context.Entry(updateModel).State = System.Data.Entity.EntityState.Modified;
            }
            // One SaveChanges writes every marked row together.
            context.SaveChanges();
        }

        /// <summary>
        /// Runs the product sync procedure with the product, creator ID and creator IP, and returns
        /// the procedure's output flag.
        /// </summary>
        public bool DoSyncProductPermissions(int productId, int userIdCreator, string creatorIP)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = productId
            };

            var userIdCreatorSqlParameter = new SqlParameter
            {
                ParameterName = "userIdCreator",
                Value = userIdCreator
            };

            var creatorIPSqlParameter = new SqlParameter
            {
                ParameterName = "creatorIP",
                Value = creatorIP
            };

            // The procedure sets this flag, and it is read only after the command returns.
            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspPermissions_DoSyncProductPermissions @productId, @userIdCreator, @creatorIP, @result out"
                , productIdSqlParameter, userIdCreatorSqlParameter, creatorIPSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }

        /// <summary>
        /// This follows the same pattern as DoSyncProductPermissions, but for one user; the
        /// creatorIp argument is sent as the creatorIP parameter.
        /// </summary>
        public bool DoSyncUserPermissions(int userId, int userIdCreator, string creatorIp)
        {
            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var userIdCreatorSqlParameter = new SqlParameter
            {
                ParameterName = "userIdCreator",
                Value = userIdCreator
            };

            var creatorIPSqlParameter = new SqlParameter
            {
                ParameterName = "creatorIP",
                Value = creatorIp
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            // EF does not wrap this call in a transaction of its own, and result is read once it
            // returns.
            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspPermissions_DoSyncUserPermissions @userId, @userIdCreator, @creatorIP, @result out"
                , userIdSqlParameter, userIdCreatorSqlParameter, creatorIPSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
    }
}
