/*
 * Maps the Product entity to the Products table. It sets the key, limits and requires a few
 * strings, fixes every column name, and ties each product to a required tariff, a required line
 * tariff and required creator and last-changer users. Only Name, StereoTypeContent and the two IP
 * strings get length rules here; the remaining properties keep Entity Framework's default mapping
 * for their types.
 */
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ProductMap : EntityTypeConfiguration<Product>
    {
        public ProductMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Name)
                .IsRequired()
                .HasMaxLength(100);

            // StereoTypeContent is not marked required, so it may be null, but any value longer
            // than 1000 characters fails validation when saved.
            Property(t => t.StereoTypeContent)
                .HasMaxLength(1000);

            // The creator and last-changer IP columns are non-null and hold at most 15 characters,
            // the length of 255.255.255.255.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("Products");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.ProductType).HasColumnName("ProductType");
            Property(t => t.Tariffs_ID).HasColumnName("Tariffs_ID");
            Property(t => t.StereoTypes_ID).HasColumnName("StereoTypes_ID");
            Property(t => t.UserType).HasColumnName("UserType");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.MaxSend).HasColumnName("MaxSend");
            Property(t => t.MaxDailySend).HasColumnName("MaxDailySend");
            Property(t => t.SendDelay).HasColumnName("SendDelay");
            Property(t => t.MaxUsers).HasColumnName("MaxUsers");
            Property(t => t.Template).HasColumnName("Template");
            Property(t => t.StartValidityDateTime).HasColumnName("StartValidityDateTime");
            Property(t => t.Validity).HasColumnName("Validity");
            Property(t => t.Credit).HasColumnName("Credit");
            Property(t => t.Price).HasColumnName("Price");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.MaxTicket).HasColumnName("MaxTicket");
            Property(t => t.MaxLine).HasColumnName("MaxLine");
            Property(t => t.FixTraiff).HasColumnName("FixTraiff");
            Property(t => t.WebService).HasColumnName("WebService");
            Property(t => t.URL).HasColumnName("URL");
            Property(t => t.ShowNumbers).HasColumnName("ShowNumbers");
            Property(t => t.Delivery).HasColumnName("Delivery");
            Property(t => t.StereoTypeContent).HasColumnName("StereoTypeContent");
            Property(t => t.VisibleForUser).HasColumnName("VisibleForUser");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // LineTariffs_ID is mapped as a plain column here and also serves as the foreign key
            // of the required LineTariffs relationship configured below.
            Property(t => t.LineTariffs_ID).HasColumnName("LineTariffs_ID");
            Property(t => t.Rpg5000RefundCostType).HasColumnName("Rpg5000RefundCostType");
            Property(t => t.RahyabRefundCostType).HasColumnName("RahyabRefundCostType");

            // Relationships
            HasRequired(t => t.Tariff)
                .WithMany(t => t.Products)
                .HasForeignKey(d => d.Tariffs_ID);
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorProducts)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerProducts)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // The Tariff and LineTariffs links each name an inverse collection called Products on
            // their own entity. Both are required, so a product cannot be saved without valid
            // Tariffs_ID and LineTariffs_ID values.
            HasRequired(t => t.LineTariffs)
                .WithMany(t => t.Products)
                .HasForeignKey(d => d.LineTariffs_ID);
        }
    }
}
