/*
 * Generic Entity Framework repository that the other repositories derive from, giving them the
 * shared context and the DbSet for their entity type. It lists a user's records, loads by id with
 * optional eager loading and no tracking, inserts or updates, deletes, and runs raw SQL against
 * the set. Save chooses insert or update from the ID and the given state, and runs the SMSInOutBox
 * trigger helpers first for that type. Save turns failures into a logged message and a return
 * value of 0.
 */
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data.SqlClient;
using SMSPanel.Domain.Helpers;

namespace SMSPanel.Domain.Concrete
{
    public class EFRepository<TEntity> : IRepository<TEntity>
        where TEntity : CommonModelEntity
    {
        protected readonly SmsPanelContext context;
        protected readonly DbSet<TEntity> dbSet;

        public EFRepository(ISmsPanelContext smsPanelContext)
        {
            // The cast to the concrete context throws InvalidCastException if a different
            // ISmsPanelContext implementation is injected.
            context = (SmsPanelContext)smsPanelContext;
            dbSet = context.Set<TEntity>();
        }

        public virtual IEnumerable<TEntity> List(int userId)
        {
            // Returns the query without running it. It executes when enumerated, so the context
            // must still be alive then.
            return dbSet.Where(x => x.Users_ID_Creator == userId);
        }

        public virtual IEnumerable<TEntity> List(int userId, int page, int pageSize, out int totalRecordsCount)
        {
            // Ordering by ID descending puts the newest records first and gives Skip the ordered
            // query that Entity Framework requires.
            IOrderedQueryable<TEntity> result = dbSet.Where(x => x.Users_ID_Creator == userId).OrderByDescending(x => x.ID);
            totalRecordsCount = result.Count();
            // page is 1-based: page 3 with pageSize 20 skips 40 rows and takes the next 20. The
            // count above covers all of the user's rows, not just this page.
            return result.Skip((page - 1) * pageSize).Take(pageSize);
        }
        public TEntity GetByID(long id, params Expression<Func<TEntity, object>>[] includeExpressions)
        {
            return GetByID(id, false, includeExpressions);
        }
        public TEntity GetByID(int id, params Expression<Func<TEntity, object>>[] includeExpressions)
        {
            return GetByID(id, false, includeExpressions);
        }
        /// <summary>
        /// Include calls are chained onto the set in order. SingleOrDefault returns null when
        /// nothing matches and throws if more than one row has the id.
        /// </summary>
        public TEntity GetByID(long id, bool noTracking, params Expression<Func<TEntity, object>>[] includeExpressions)
        {
            TEntity result = null;
            if (includeExpressions.Any())
            {
                var set = includeExpressions.Aggregate<Expression<Func<TEntity, object>>, IQueryable<TEntity>>(dbSet,
                    (current, expression) => current.Include(expression));
                if (noTracking)
                    result = set.AsNoTracking().SingleOrDefault(s => s.ID == id);
                else
                    result = set.SingleOrDefault(s => s.ID == id);
            }
            else
            {
                // Without includes and with tracking, Find is used, which returns an entity the
                // context already tracks before it queries the database.
                if (noTracking)
                    result = dbSet.AsNoTracking().SingleOrDefault(x => x.ID == id);
                else
                    result = dbSet.Find(id);
            }

            return result;
        }
        public TEntity GetByID(int id, bool noTracking, params Expression<Func<TEntity, object>>[] includeExpressions)
        {
            TEntity result = null;
            if (includeExpressions.Any())
            {
                var set = includeExpressions.Aggregate<Expression<Func<TEntity, object>>, IQueryable<TEntity>>(dbSet,
                    (current, expression) => current.Include(expression));
                if (noTracking)
                    result = set.AsNoTracking().SingleOrDefault(s => s.ID == id);
                else
                    result = set.SingleOrDefault(s => s.ID == id);
            }
            else
            {
                if (noTracking)
                    result = dbSet.AsNoTracking().SingleOrDefault(x => x.ID == id);
                else
                    result = dbSet.Find(id);
            }

            return result;
        }
        /// <summary>
        /// Returns the number of entries written by SaveChanges, or 0 when any exception is caught.
        /// entityState matters only when it is Added, which forces an insert even for a non-zero
        /// ID.
        /// </summary>
        public virtual int Save(TEntity entity, EntityState entityState = EntityState.Unchanged)
        {
            int result = 0;
            try
            {
                // SMSInOutBox saves also run the helper trigger logic before the entity is
                // written; like the write below, ID 0 or Added is an insert and any other an update.
                if ((entity as SMSInOutBox) != null)
                {
                    if ((entity as SMSInOutBox).ID == 0 || entityState == EntityState.Added)
                    {
                        SMSInOutBoxTriggers.AfterInsertTriggerExecuted(entity as SMSInOutBox);
                    }
                    else
                    {
                        SMSInOutBoxTriggers.AfterUpdateTriggerExecuted(entity as SMSInOutBox);
                    }
                }

                // Reads ID by reflection on the entity's runtime type and writes it back before
                // the insert-or-update choice.
                entity.ID = (int)entity.GetType().GetProperty("ID").GetValue(entity);
                if (entity.ID == 0 || entityState == EntityState.Added)
                {
                    dbSet.Add(entity);
                }
                else
                {
                    // Marking the entry Modified updates every mapped column, not only the
                    // properties that changed.
                    context.Entry(entity).State = System.Data.Entity.EntityState.Modified;
                }

                result = context.SaveChanges();
            }
            catch (DbEntityValidationException ex)
            {
                StringBuilder sb = new StringBuilder();

                // Joins all validation failures into one message, so a single log entry lists
                // every property error.
                foreach (var failure in ex.EntityValidationErrors)
                {
                    sb.Append(string.Format("Entity of type {0} in state \"{1}\" has the following validation errors:", failure.Entry.Entity.GetType(), failure.Entry.State));
                    foreach (var error in failure.ValidationErrors)
                    {
                        sb.Append(string.Format("- Property: \"{0}\", Error: \"{1}\"", error.PropertyName, error.ErrorMessage));
                    }
                }
                QuickLog.Log("Save_Error", sb.ToString());

                return 0;
            }
            catch (DbUpdateException ex)
            {
                string s = ex.Message;
                // Appends the messages of up to two levels of inner exception.
                if (ex.InnerException != null)
                {
                    s += ex.InnerException.Message;
                    if (ex.InnerException.InnerException != null)
                    {
                        s += ex.InnerException.InnerException.Message;
                    }
                }
                QuickLog.Log("Save_Error", s);
                return 0;
            }
            catch (Exception ex)
            {
                QuickLog.Log("Save_Error", ex.Message + "_inner_" + ex.InnerException);
                return 0;
            }
            return result;
        }
        /// <summary>
        /// Returns 0 for a null entity and otherwise the SaveChanges count. Any failure is rethrown
        /// as a SystemException carrying only the original message.
        /// </summary>
        public virtual int Delete(TEntity entity)
        {
            try
            {
                if (entity != null)
                {
                    context.Entry(entity).State = EntityState.Deleted;
                    var res = context.SaveChanges();
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw new SystemException(ex.Message);
            }

            return 0;
        }
        public virtual int Delete(long id)
        {
            // A missing id makes Find return null, so Delete returns 0.
            TEntity entity = dbSet.Find(id);
            return Delete(entity);
        }
        public virtual int Delete(int id)
        {
            TEntity entity = dbSet.Find(id);
            return Delete(entity);
        }
        public virtual IEnumerable<TEntity> GetWithRawSQL(string query, params object[] parameters)
        {
            // Entities returned by DbSet.SqlQuery are tracked by the context, and the query must
            // return the columns of this entity type.
            return dbSet.SqlQuery(query, parameters).ToList();
        }

        /// <summary>
        /// Passing true turns off automatic change detection during later Add calls; passing false
        /// turns it back on.
        /// </summary>
        public void DoEnableBulkInsertMode(bool enable)
        {
            context.Configuration.AutoDetectChangesEnabled = !enable;
        }
    }
}
