/*
 * Stores recurrence schedules in the TaskRecurrences table. The settings for daily, weekly,
 * monthly and yearly repetition sit side by side in one row, next to the start time, the end rule
 * and the occurrence bookkeeping. Only the two IP strings get NOT NULL and a length here; every
 * other column takes its nullability and type from the entity's property types. Creator and last
 * changer are required links to users.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TaskRecurrenceMap : EntityTypeConfiguration<TaskRecurrence>
    {
        public TaskRecurrenceMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("TaskRecurrences");
            Property(t => t.ID).HasColumnName("ID");
            // Every repetition kind has its own interval column instead of one shared interval, so
            // one row carries the columns for all kinds at once.
            Property(t => t.RecurrenceType).HasColumnName("RecurrenceType");
            Property(t => t.DailyEveryXDays).HasColumnName("DailyEveryXDays");
            Property(t => t.WeeklyEveryXWeeks).HasColumnName("WeeklyEveryXWeeks");
            Property(t => t.WeeklySelectedDays).HasColumnName("WeeklySelectedDays");
            Property(t => t.MonthlyEveryXMonths).HasColumnName("MonthlyEveryXMonths");
            Property(t => t.YearlyEveryXYears).HasColumnName("YearlyEveryXYears");
            Property(t => t.YearlyOnMonth).HasColumnName("YearlyOnMonth");
            Property(t => t.YearlyOnDay).HasColumnName("YearlyOnDay");
            Property(t => t.Occurrence).HasColumnName("Occurrence");
            // Occurrence and LastOccurrenceDateTime live in the same row as the schedule, so
            // recording a run means updating this row.
            Property(t => t.LastOccurrenceDateTime).HasColumnName("LastOccurrenceDateTime");
            Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            // EndType is stored beside both EndDateTime and EndAfterXOccurrence, so both end-limit
            // columns exist on every row whichever end rule is in use.
            Property(t => t.EndType).HasColumnName("EndType");
            Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            Property(t => t.EndAfterXOccurrence).HasColumnName("EndAfterXOccurrence");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTaskRecurrences)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Each user link names its own inverse collection, which keeps creator and last
            // changer as two separate relationships over the same users table.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTaskRecurrences)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}
