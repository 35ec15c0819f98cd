/*
 * Tells Entity Framework how corresponding sends map to the CorrespondingSend table: the key,
 * required IP columns, one column per property and required links to the sender line, creator and
 * last changer. The status, refund, delivery-report and cost flags and the number counts are plain
 * columns. EF stores them as set and keeps no relation among them.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps corresponding (one text per number) sends from one sender line.
    /// </summary>
    public class CorrespondingSendMap : EntityTypeConfiguration<CorrespondingSend>
    {
        public CorrespondingSendMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // Same NOT NULL, 15-character rule as CreatorIP, checked at SaveChanges.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("CorrespondingSend");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            // TotalNumbersCount, BlackListNumbersCount and InvalidNumbersCount are stored values;
            // EF does not compute them from any numbers.
            this.Property(t => t.TotalNumbersCount).HasColumnName("TotalNumbersCount");
            this.Property(t => t.BlackListNumbersCount).HasColumnName("BlackListNumbersCount");
            this.Property(t => t.InvalidNumbersCount).HasColumnName("InvalidNumbersCount");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            this.Property(t => t.Status).HasColumnName("Status");
            this.Property(t => t.RefundProcessed).HasColumnName("RefundProcessed");
            this.Property(t => t.ActionDateTime).HasColumnName("ActionDateTime");
            this.Property(t => t.DeliveryReportRequested).HasColumnName("DeliveryReportRequested");
            this.Property(t => t.DecreaseCostIsDone).HasColumnName("DecreaseCostIsDone");
            this.Property(t => t.IsSendForTelecomBlacklist).HasColumnName("IsSendForTelecomBlacklist");
            // ParentId has no relationship configured, so EF neither enforces nor loads the row it
            // names.
            this.Property(t => t.ParentId).HasColumnName("ParentId");
            this.Property(t => t.SimCardDeviceSender).HasColumnName("SimCardDeviceSender");
            this.Property(t => t.RefundCostType).HasColumnName("RefundCostType");

            // Relationships
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.CorrespondingSends)
                .HasForeignKey(d => d.SMSLines_ID);
            // Creator and LastChanger both point at the user table and are paired with their own
            // collections; both keys must name existing users.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorCorrespondingSend)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerCorrespondingSend)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
