/*
 * Stores and queries organization units through one Entity Framework context that each repository
 * instance creates and keeps, so every method shares the same change tracker. The read methods
 * return queries against that context. Save either adds a new unit or marks an existing one
 * modified, then writes at once. IsDeletable asks a stored procedure whether a unit may be removed
 * and why not; Delete does not call it, so callers check first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
	public class EFOrganizationUnitRepository : IOrganizationUnitRepository
	{
		#region Fields

		/// <summary>
		/// Entities returned by GetByID stay tracked here, so Save and Delete act on the same
		/// instances.
		/// </summary>
		readonly SmsPanelContext context = new SmsPanelContext();
		#endregion Fields

		#region Methods

		public IQueryable<OrganizationUnit> List(int userId)
		{
			// A user gets units they created that have a parent, plus every unit they own; a
			// parentless unit they created but do not own is left out.
			return context.OrganizationUnits.Where(x => (x.Users_ID_Creator == userId && !x.OrganizationUnits_ID.Equals(null)) || (x.Users_ID_Owner == userId));
		}

		public OrganizationUnit GetByID(int id)
		{
			return context.OrganizationUnits.Find(id);
		}

		public void Save(OrganizationUnit organizationUnit)
		{
			try
			{
				// ID 0 marks a unit not yet stored; any other ID is attached and saved as an
				// update of all its columns.
				if (organizationUnit.ID == 0)
				{
					context.OrganizationUnits.Add(organizationUnit);
				}
				else
				{
					context.Entry(organizationUnit).State = System.Data.Entity.EntityState.Modified;
				}
				context.SaveChanges();
			}
			catch (System.Data.Entity.Validation.DbEntityValidationException ex)
			{
				// Throwing inside the loop ends it, so only the first validation error is
				// reported, as property name and message.
				foreach (var error in ex.EntityValidationErrors.SelectMany((System.Data.Entity.Validation.DbEntityValidationResult validationErrors) => validationErrors.ValidationErrors))
				{
					throw new SystemException(string.Format("Property: {0} Error: {1}", error.PropertyName, error.ErrorMessage));
				}
			}
			catch (Exception ex)
			{
				throw new SystemException(ex.Message);
			}
		}

		public bool Delete(OrganizationUnit organizationUnit)
		{
			try
			{
				if (organizationUnit != null)
				{
					context.Entry(organizationUnit).State = System.Data.Entity.EntityState.Deleted;
					// True when at least one row was affected; a null unit skips this and falls
					// through to false.
					return context.SaveChanges() > 0;
				}
			}
			catch (Exception ex)
			{
				throw new SystemException(ex.Message);
			}
			return false;
		}

		public IEnumerable<OrganizationUnit> GetOrganizationUnitRoot(int userId)
		{
			// Roots are parentless units created by the user's parent user and owned by this user;
			// when the user has no parent ID, 1 is used as the creator ID.
			int parentUserId = context.Users.SingleOrDefault(x => x.ID == userId).Users_ID ?? 1;
			return context.OrganizationUnits.Where(x => x.Users_ID_Creator == parentUserId && x.Users_ID_Owner == userId && x.OrganizationUnits_ID.Equals(null));
		}

		public IEnumerable<OrganizationUnit> GetByParentID(int id)
		{
			return context.OrganizationUnits.Where(x => x.OrganizationUnits_ID == id);
		}

		public bool Delete(int id)
		{
			OrganizationUnit organizationUnit = context.OrganizationUnits.Find(id);
			return Delete(organizationUnit);
		}

		public bool IsDeletable(int id, out string message)
		{
			var unitIdSqlParameter = new SqlParameter
			{
				ParameterName = "unitId",
				Value = id
			};

			var messageSqlParameter = new SqlParameter
			{
				ParameterName = "message",
				Value = string.Empty,
				Size = 100,
				Direction = System.Data.ParameterDirection.Output
			};

			var resultSqlParameter = new SqlParameter
			{
				ParameterName = "result",
				Value = false,
				Direction = System.Data.ParameterDirection.Output
			};

			// Output parameters are filled only after the procedure runs, so message, capped at
			// 100 characters, and result are read afterwards.
			context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction
				, "dbo.uspOrganizationUnits_IsDeletable @unitId, @message out, @result out"
				, unitIdSqlParameter, messageSqlParameter, resultSqlParameter);

			message = (string)messageSqlParameter.Value;
			return (bool)resultSqlParameter.Value;
		}

		public void DeleteByID(int id)
		{
		}
		#endregion Methods
	}

}
