/*
 * Reads the next run time of a task recurrence by running a stored procedure and returning its
 * output value.
 */
using System;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFTaskRecurrenceRepository : EFRepository<TaskRecurrence>, ITaskRecurrenceRepository
    {
        public EFTaskRecurrenceRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public DateTime? GetNextOccurrenceDateTime(int id)
        {
            // The batch declares a local, fills it through the procedure's output parameter and
            // selects it, so SqlQuery sees a one-column row; FirstOrDefault yields null when no
            // row comes back.
            var query = $"declare @nextOccurrenceDateTime datetime exec dbo.uspTaskRecurrences_GetNextOccurrenceDateTime {id}, @nextOccurrenceDateTime out select @nextOccurrenceDateTime";

            return context.Database.SqlQuery<DateTime?>(query).FirstOrDefault();
        }
    }
}
