/*
 * Maps LineRequest onto LineRequests: the request type, the requested line type, the number and
 * its length, the status, price, gift flag and payment status, and a file type for each attached
 * document, plus audit data. Relationships are configured for the owning user, the creating user
 * and the SMS route, each through a required foreign key with its own inverse collection.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps requests for a line, made by the creator for the owner user on one route.
    /// </summary>
    public class LineRequestMap : EntityTypeConfiguration<LineRequest>
    {
        public LineRequestMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("LineRequests");
            this.Property(t => t.ID).HasColumnName("ID");
            // Owner and creator are separate required keys into the users table, so one request
            // row may hold two different users in these roles.
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.SMSRoutes_ID).HasColumnName("SMSRoutes_ID");
            this.Property(t => t.Type).HasColumnName("Type");
            this.Property(t => t.RequestLineType).HasColumnName("RequestLineType");
            this.Property(t => t.RequestNumber).HasColumnName("RequestNumber");
            // The mapping derives nothing between RequestNumber and RequestNumberLen; each value
            // is stored exactly as set.
            this.Property(t => t.RequestNumberLen).HasColumnName("RequestNumberLen");
            this.Property(t => t.Status).HasColumnName("Status");
            this.Property(t => t.Price).HasColumnName("Price");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.IsGift).HasColumnName("IsGift");
            // Each of the five file-type columns stores one value per attached document; the files
            // themselves are not mapped in this table.
            this.Property(t => t.NationalCardFileType).HasColumnName("NationalCardFileType");
            this.Property(t => t.PhoneBillFileType).HasColumnName("PhoneBillFileType");
            this.Property(t => t.RegisterFormFileType).HasColumnName("RegisterFormFileType");
            this.Property(t => t.MobileOwnershipNationalCardFileType).HasColumnName("MobileOwnershipNationalCardFileType");
            this.Property(t => t.MobileOwnershipDocumentFileType).HasColumnName("MobileOwnershipDocumentFileType");
            this.Property(t => t.PaymentStatus).HasColumnName("PaymentStatus");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            // This class configures no relationship for Users_ID_LastChanger, unlike
            // Users_ID_Creator, so here it is mapped only as a column.
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerLineRequests)
                .HasForeignKey(d => d.Users_ID_Owner);
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorLineRequests)
                .HasForeignKey(d => d.Users_ID_Creator);
            // The route is required, so SMSRoutes_ID is non-nullable; the inverse collection on
            // the route side is named LinesRequests.
            this.HasRequired(t => t.SMSRoute)
                .WithMany(t => t.LinesRequests)
                .HasForeignKey(d => d.SMSRoutes_ID);
        }
    }
}
