/*
 * Maps RenewPanelRequest to the RenewPanelRequests table. A row holds an approval flag, a price
 * and a description, plus the IDs, dates and IPs of the creating and last-changing users. Both
 * user links are paired with collections on the user type, CreatorRenewPanelRequests and
 * LastChangerRenewPanelRequests, so requests can be reached from a user. The payment link is
 * optional.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class RenewPanelRequestMap : EntityTypeConfiguration<RenewPanelRequest>
    {
        public RenewPanelRequestMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Desc)
                .HasMaxLength(500);

            // Desc is optional and capped at 500 characters. Both IP columns are required and
            // capped at 15 characters, enough for a dotted IPv4 address.
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("RenewPanelRequests");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Payments_ID).HasColumnName("Payments_ID");
            this.Property(t => t.IsApproved).HasColumnName("IsApproved");
            this.Property(t => t.Price).HasColumnName("Price");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorRenewPanelRequests)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerRenewPanelRequests)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Payments_ID may be null, so a request can be stored without a payment. When it is
            // set, the request appears in that payment's RenewPanelRequests.
            this.HasOptional(t => t.Payment)
                .WithMany(t => t.RenewPanelRequests)
                .HasForeignKey(d => d.Payments_ID);

        }
    }
}
