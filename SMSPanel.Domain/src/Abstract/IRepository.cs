/*
 * Generic contract that every repository here extends, limited to CommonModelEntity types. It
 * covers user-scoped listing with optional paging, fetch by int or long id with tracking control
 * and includes, save with an Entity Framework EntityState, and delete by entity or id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;

namespace SMSPanel.Domain.Abstract
{
    public interface IRepository<TEntity> where TEntity : CommonModelEntity
    {
        IEnumerable<TEntity> List(int userId);

        IEnumerable<TEntity> List(int userId, int page, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// includeExpressions is a params array, so callers pass zero or more selectors such as x
        /// =&gt; x.Nav. An int argument binds to the int overload under C# overload resolution.
        /// </summary>
        TEntity GetByID(long id, params Expression<Func<TEntity, object>>[] includeExpressions);

        TEntity GetByID(int id, params Expression<Func<TEntity, object>>[] includeExpressions);

        /// <summary>
        /// The noTracking flag comes before the params array, so a caller who wants includes with
        /// tracking control must pass the flag explicitly.
        /// </summary>
        TEntity GetByID(long id, bool noTracking, params Expression<Func<TEntity, object>>[] includeExpressions);

        TEntity GetByID(int id, bool noTracking, params Expression<Func<TEntity, object>>[] includeExpressions);

        /// <summary>
        /// entityState defaults to EntityState.Unchanged, so a caller adding or changing an entity
        /// passes Added or Modified.
        /// </summary>
        int Save(TEntity entity, EntityState entityState = EntityState.Unchanged);

        int Delete(TEntity entity);

        int Delete(long id);

        int Delete(int id);

        void DoEnableBulkInsertMode(bool enable);
    }
}
