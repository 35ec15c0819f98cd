/*
 * Configures how Entity Framework stores PhoneBook contact records in the PhoneBooks table. It
 * sets the key, string lengths and required flags, pins every column name, and links each contact
 * to an optional state and city entry and to required creator and last-changer users. All of this
 * is declared in the constructor, so these rules shape the schema and the length checks Entity
 * Framework applies to strings on save.
 */
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PhoneBookMap : EntityTypeConfiguration<PhoneBook>
    {
        public PhoneBookMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Name)
                .HasMaxLength(100);

            Property(t => t.Family)
                .HasMaxLength(100);

            Property(t => t.Company)
                .HasMaxLength(100);

            Property(t => t.Email)
                .HasMaxLength(100);

            Property(t => t.AliasName)
                .HasMaxLength(50);

            Property(t => t.Mobile)
                .HasMaxLength(50);

            Property(t => t.Tel)
                .HasMaxLength(50);

            Property(t => t.WebSite)
                .HasMaxLength(50);

            Property(t => t.Fax)
                .HasMaxLength(50);

            Property(t => t.ZipCode)
                .HasMaxLength(50);

            Property(t => t.Address)
                .HasMaxLength(255);

            Property(t => t.Desc)
                .HasMaxLength(255);

            Property(t => t.IM)
                .HasMaxLength(100);

            Property(t => t.Photo)
                .HasMaxLength(255);

            // CreatorIP and LastChangerIP are the only strings here marked required, so they
            // become non-null columns while the other strings stay nullable. Fifteen characters
            // fit the longest dotted IPv4 text, 255.255.255.255. Anything longer fails length
            // validation.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("PhoneBooks");
            // Each column is named explicitly, so the database name stays fixed even if a property
            // is renamed: the lambda follows the property, while the string keeps the column.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.Family).HasColumnName("Family");
            Property(t => t.Company).HasColumnName("Company");
            Property(t => t.Email).HasColumnName("Email");
            Property(t => t.AliasName).HasColumnName("AliasName");
            Property(t => t.Sex).HasColumnName("Sex");
            Property(t => t.Mobile).HasColumnName("Mobile");
            Property(t => t.Tel).HasColumnName("Tel");
            Property(t => t.WebSite).HasColumnName("WebSite");
            Property(t => t.Fax).HasColumnName("Fax");
            Property(t => t.DynamicOptions_ID_States).HasColumnName("DynamicOptions_ID_States");
            Property(t => t.DynamicOptions_ID_Cities).HasColumnName("DynamicOptions_ID_Cities");
            Property(t => t.ZipCode).HasColumnName("ZipCode");
            Property(t => t.Address).HasColumnName("Address");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.BirthDate).HasColumnName("BirthDate");
            Property(t => t.IMType).HasColumnName("IMType");
            Property(t => t.IM).HasColumnName("IM");
            Property(t => t.Photo).HasColumnName("Photo");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.ContactType).HasColumnName("ContactType");

            // Relationships
            HasOptional(t => t.State)
                .WithMany(t => t.PhoneBookStates)
                .HasForeignKey(d => d.DynamicOptions_ID_States);
            // State and City are optional, so their foreign keys may be null and a contact can be
            // saved without either. Each relationship names its own inverse collection, which
            // pairs the state key with PhoneBookStates and the city key with PhoneBookCities
            // instead of leaving the pairing to convention.
            HasOptional(t => t.City)
                .WithMany(t => t.PhoneBookCities)
                .HasForeignKey(d => d.DynamicOptions_ID_Cities);
            // Creator and LastChanger are required, so every contact must reference existing users
            // through Users_ID_Creator and Users_ID_LastChanger. On the user side they land in
            // separate collections, one for rows a user created and one for rows a user last
            // changed.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorPhoneBooks)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerPhoneBooks)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
