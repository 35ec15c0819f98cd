/*
 * Maps SMSLine to the SMSLines table: a required Number of up to 50 characters, audit columns for
 * creator and last changer, and links to a required route, two required users and an optional
 * subject. Every column keeps its property name except IsCommercialUsage.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System.Data.Entity.ModelConfiguration;

    public class SMSLineMap : EntityTypeConfiguration<SMSLine>
    {
        #region Constructors

        public SMSLineMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Number)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.Desc)
                .HasMaxLength(500);

            // Both IP columns are required and capped at 15 characters, the length of a dotted
            // IPv4 address such as 255.255.255.255. A null or longer value fails validation on
            // save.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("SMSLines");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Number).HasColumnName("Number");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.HasDeliveryReport).HasColumnName("HasDeliveryReport");
            Property(t => t.SMSRoutes_ID).HasColumnName("SMSRoutes_ID");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.IsService).HasColumnName("IsService");
            Property(t => t.RegisterDate).HasColumnName("RegisterDate");
            Property(t => t.ExpireDate).HasColumnName("ExpireDate");
            Property(t => t.SmslinesSubjects_Id).HasColumnName("SmslinesSubjects_Id");
            // This is the only property stored under a different column name. If the column is
            // renamed in the database, this string changes, not the property.
            Property(t => t.IsCommercialUsage).HasColumnName("CommercialUsage");

            // Relationships
            HasRequired(t => t.Route)
                .WithMany(t => t.SMSLines)
                .HasForeignKey(d => d.SMSRoutes_ID);
            // Together with the route link above, these required links make SMSRoutes_ID,
            // Users_ID_Creator and Users_ID_LastChanger non-nullable, and each must match an
            // existing row.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSMSLines)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSMSLines)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Subject is optional, so a null SmslinesSubjects_Id leaves the line without one. The
            // subject's SMSLines collection holds every line that points to it.
            HasOptional(t => t.Subject)
                .WithMany(t => t.SMSLines)
                .HasForeignKey(d => d.SmslinesSubjects_Id);
        }

        #endregion

    }
}
