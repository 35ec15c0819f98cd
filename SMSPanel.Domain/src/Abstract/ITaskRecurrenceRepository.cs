/*
 * Adds a next-occurrence lookup that may return null to the TaskRecurrence repository.
 */
using System;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITaskRecurrenceRepository : IRepository<TaskRecurrence>
    {
        DateTime? GetNextOccurrenceDateTime(int id);
    }
}
