/*
 * Adds two stored-procedure calls to the generic EF repository for customer club contacts. One
 * inserts many phone-book ids for an inbox/outbox record in a single table-valued parameter. The
 * other asks the database whether a test send from one number to another is valid for a user. Both
 * methods report their outcome only through an output parameter written by the procedure, and both
 * run on the context held by the EFRepository base class.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Abstract;
using System.Data;
using System.Data.Entity;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// The context used in both methods below comes from the EFRepository base, which receives it
    /// through the constructor.
    /// </summary>
    public class EFCustomerClubContactRepository : EFRepository<CustomerClubContact>, ICustomerClubContactRepository
    {
        #region Constructors

        public EFCustomerClubContactRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        #endregion Constructors

        public bool BulkInsert(int smsInOutBoxId, IEnumerable<int> phoneBookIds)
        {
            SqlParameter p1 = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            // The one int column, Id, has to match dbo.IntegerArrayTableType. Each phone-book id
            // becomes one row, so an empty sequence sends an empty table.
            var values = new DataTable();
            values.Columns.Add("Id", typeof(int));
            foreach (var phoneBookId in phoneBookIds)
            {
                values.Rows.Add(phoneBookId);
            }

            SqlParameter p2 = new SqlParameter
            {
                ParameterName = "phoneBookIds",
                SqlDbType = SqlDbType.Structured,
                Value = values,
                TypeName = "dbo.IntegerArrayTableType"
            };

            SqlParameter p3 = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // Runs without an EF-created transaction. The outcome is only what the procedure
            // writes to @result, and the cast throws InvalidCastException if that is left DBNull.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspCustomerClubContacts_BulkInsert @smsInOutBoxId, @phoneBookIds, @result out", p1, p2, p3);
            return (bool)p3.Value;
        }

        public bool CheckValidateTestSend(int userId, string fromNumber, string toNumber)
        {
            SqlParameter p1 = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            SqlParameter p2 = new SqlParameter
            {
                ParameterName = "fromNumber",
                Value = fromNumber
            };
            SqlParameter p3 = new SqlParameter
            {
                ParameterName = "toNumber",
                Value = toNumber
            };
            SqlParameter p4 = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // All decision logic is in the stored procedure. This method passes the user and both
            // numbers and returns the procedure's output flag.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspCustomerClubContacts_CheckValidateTestSend @userId, @fromNumber, @toNumber, @result out", p1, p2, p3, p4);
            return (bool)p4.Value;
        }
    }
}
