/*
 * Maps support tickets to the Tickets table, with a required title of at most 100 characters, a
 * required description of up to 4000, required IP strings, and two required links to the users who
 * created and last changed each ticket.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TicketMap : EntityTypeConfiguration<Ticket>
    {
        public TicketMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            // A description longer than 4000 characters fails on save instead of being stored.
            Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(4000);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("Tickets");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Desc).HasColumnName("Desc");
            // FileExtension and SMSNotify get no length or required facet, so their nullability
            // and size follow their property types and conventions.
            Property(t => t.FileExtension).HasColumnName("FileExtension");
            Property(t => t.SMSNotify).HasColumnName("SMSNotify");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTickets)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Both user links are required, so a ticket cannot be saved with a creator or
            // last-changer key that matches no user.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTickets)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
