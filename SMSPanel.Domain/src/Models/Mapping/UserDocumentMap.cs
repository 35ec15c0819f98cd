/*
 * Tells Entity Framework how UserDocument is stored in the UserDocuments table. It sets the key,
 * the length limits on the file extension, description and IP fields, and an explicit column for
 * each property. Every document must point to the user who created it and the user who last
 * changed it.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserDocumentMap : EntityTypeConfiguration<UserDocument>
    {
        public UserDocumentMap()
        {
            //PrimaryKey
            HasKey(t => t.ID);

            //Properties
            Property(t => t.FileExtension).IsRequired().HasMaxLength(10);
            // Desc has a limit but no IsRequired, so a document may be saved with no description;
            // a value over 1000 characters fails validation.
            Property(t => t.Desc).HasMaxLength(1000);
            // IP fields are required and capped at 15 characters, enough for a dotted IPv4
            // address.
            Property(t => t.CreatorIP).IsRequired().HasMaxLength(15);
            Property(t => t.LastChangerIP).IsRequired().HasMaxLength(15);


            //Mappings
            ToTable("UserDocuments");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Type).HasColumnName("Type");
            Property(t => t.FileExtension).HasColumnName("FileExtension");
            Property(t => t.SendDateTime).HasColumnName("SendDateTime");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorUserDocuments)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Both user links are required and each uses its own inverse collection, so creator
            // and last changer stay separate relationships into Users.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerUserDocuments)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}
