/*
 * Tells Entity Framework, through its fluent API, how AddToPhoneBook rows are stored: the key,
 * limits on the two IP columns, table and column names, and five many-to-one links to lines, users
 * and groups. The constructor only records these rules. They take effect when the configuration is
 * applied while the model is built, and EF then uses them for queries, SaveChanges validation and
 * any schema it generates.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the rules that add senders of received messages to a group, between a sender line
    /// and an optional receiver line.
    /// </summary>
    public class AddToPhoneBookMap : EntityTypeConfiguration<AddToPhoneBook>
    {
        public AddToPhoneBookMap()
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

            // The receiver line is optional in the table. The form's [Required] would otherwise
            // make EF treat the nullable key as required.
            this.Property(t => t.SMSLines_ID_Receiver)
                .IsOptional();

            // Table & Column Mappings
            this.ToTable("AddToPhoneBooks");
            // HasColumnName pins each property to its column, so renaming a C# property keeps the
            // same column; if a column is renamed, only its string here needs to change.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.SMSLines_ID_Sender).HasColumnName("SMSLines_ID_Sender");
            this.Property(t => t.SMSLines_ID_Receiver).HasColumnName("SMSLines_ID_Receiver");
            this.Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            this.Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            this.Property(t => t.SenderMobileCondition).HasColumnName("SenderMobileCondition");
            this.Property(t => t.SenderMobileConditionValue).HasColumnName("SenderMobileConditionValue");
            this.Property(t => t.SmsTextCondition).HasColumnName("SmsTextCondition");
            this.Property(t => t.SmsTextConditionValue).HasColumnName("SmsTextConditionValue");
            this.Property(t => t.Groups_ID).HasColumnName("Groups_ID");
            this.Property(t => t.Content).HasColumnName("Content");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.SenderAddToPhoneBooks)
                .HasForeignKey(d => d.SMSLines_ID_Sender);
            // Sender and receiver both point at the line table, so each role is paired with its
            // own collection; without that, EF could not tell which inverse goes with which key.
            this.HasOptional(t => t.ReceiverLine)
                .WithMany(t => t.ReceiverAddToPhoneBooks)
                .HasForeignKey(d => d.SMSLines_ID_Receiver);
            // Creator and LastChanger are required links, so both keys must name existing users
            // for a row to be saved.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorAddToPhoneBooks)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerAddToPhoneBooks)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // HasOptional with Groups_ID makes that key nullable; a row with no group loads Group
            // as null.
            this.HasOptional(t => t.Group)
                .WithMany(t => t.GroupAddToPhoneBooks)
                .HasForeignKey(d => d.Groups_ID);
        }
    }
}
