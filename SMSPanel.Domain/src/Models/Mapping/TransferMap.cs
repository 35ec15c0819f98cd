/*
 * Tells Entity Framework how the Transfer entity is stored in the Transfers table. It sets the
 * key, the required text fields and their length limits, and an explicit column for each property.
 * It also sets four required links: two to SMS lines, for the sender and the receiver, and two to
 * users, for who created the transfer and who last changed it.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TransferMap : EntityTypeConfiguration<Transfer>
    {
        public TransferMap()
        {
           //PrimaryKey
            HasKey(t => t.ID);

            //Properties
            Property(t => t.Title).IsRequired().HasMaxLength(50);
            Property(t => t.CreatorIP).IsRequired().HasMaxLength(15);
            Property(t => t.LastChangerIP).IsRequired().HasMaxLength(15);


            //Mappings
            ToTable("Transfers");
            // Each column name equals its property name, so if a property is renamed only in code
            // it still maps to the same column.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Type).HasColumnName("Type");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.SMSLines_ID_Sender).HasColumnName("SMSLines_ID_Sender");
            Property(t => t.SMSLines_ID_Receiver).HasColumnName("SMSLines_ID_Receiver");
            Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.ReceiverLine)
                .WithMany(t => t.ReceiverTransfers)
                .HasForeignKey(d => d.SMSLines_ID_Receiver);
            // Sender and receiver both point into SMS lines, so each is paired with its own
            // inverse collection; this keeps Entity Framework treating them as two separate
            // relationships.
            HasRequired(t => t.SenderLine)
                .WithMany(t => t.SenderTransfers)
                .HasForeignKey(d => d.SMSLines_ID_Sender);
            // Creator and last changer are required, so a transfer cannot be saved without both
            // user keys set.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTransfers)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTransfers)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}
