/*
 * Configures how Entity Framework 6 stores IntelligentSend rows. It sets the table name, which
 * strings are required and how long they may be, and a column name for every property. It also
 * sets up three required foreign keys: one to a sending line and two to the creator and last
 * changer. The constructor applies everything at once, and the settings reach the model only when
 * an instance is added to the model builder's configurations.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class IntelligentSendMap : EntityTypeConfiguration<IntelligentSend>
    {
        public IntelligentSendMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(50);

            // With no IsRequired here, Content maps to a nullable column, unlike Title.
            Property(t => t.Content)
                .HasMaxLength(1000);

            // Fifteen characters fits the longest dotted IPv4 text, 255.255.255.255. With EF
            // validation on, a longer value makes SaveChanges fail.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("IntelligentSend");
            // Each column name matches its property name, which the conventions would give anyway.
            // Stating them keeps the column fixed if a property is renamed.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.Content).HasColumnName("Content");
            Property(t => t.TotalNumbersCount).HasColumnName("TotalNumbersCount");
            Property(t => t.BlackListNumbersCount).HasColumnName("BlackListNumbersCount");
            Property(t => t.InvalidNumbersCount).HasColumnName("InvalidNumbersCount");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.RefundProcessed).HasColumnName("RefundProcessed");
            Property(t => t.ActionDateTime).HasColumnName("ActionDateTime");
            Property(t => t.DeliveryReportRequested).HasColumnName("DeliveryReportRequested");
            Property(t => t.DecreaseCostIsDone).HasColumnName("DecreaseCostIsDone");
            Property(t => t.SimCardDeviceSender).HasColumnName("SimCardDeviceSender");
            Property(t => t.RefundCostType).HasColumnName("RefundCostType");

            // Relationships
            HasRequired(t => t.SenderLine)
                .WithMany(t => t.IntelligentSends)
                .HasForeignKey(d => d.SMSLines_ID);

            // Creator and LastChanger use separate keys and separate inverse collections, so EF
            // maps two relationships even when both refer to the same record.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorIntelligentSend)
                .HasForeignKey(d => d.Users_ID_Creator);

            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerIntelligentSend)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}
