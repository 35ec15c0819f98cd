/*
 * Configures the SMSCodeReaders table for SMSCodeReader: the key, required 15-character IP
 * columns, an optional receiver-line key, explicit column names and five relationships. Two
 * relationships point at SMSLines (sender and receiver) and two at Users (creator and last
 * changer), so each one names its own foreign key and its own collection on the other side. The
 * fifth ties the reader to an optional phone book group.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps code readers: codes received on a receiver line and answered from a sender line.
    /// </summary>
    public class SMSCodeReaderMap : EntityTypeConfiguration<SMSCodeReader>
    {
        public SMSCodeReaderMap()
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
            this.ToTable("SMSCodeReaders");
            // Column names are written out even where they equal the property names, so renaming a
            // property keeps the same column.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.CorrectReplyText).HasColumnName("CorrectReplyText");
            this.Property(t => t.InCorrectReplyText).HasColumnName("InCorrectReplyText");
            this.Property(t => t.RepetitiveReplyText).HasColumnName("RepetitiveReplyText");
            this.Property(t => t.CorrectReplyTextForOtherCorrectReplies).HasColumnName("CorrectReplyTextForOtherCorrectReplies");
            this.Property(t => t.RepetitiveMobileReplyText).HasColumnName("RepetitiveMobileReplyText");
            this.Property(t => t.SMSLines_ID_Sender).HasColumnName("SMSLines_ID_Sender");
            this.Property(t => t.SMSLines_ID_Receiver).HasColumnName("SMSLines_ID_Receiver");
            this.Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            this.Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.RepetitiveReplyIsAllowed).HasColumnName("RepetitiveReplyIsAllowed");
            this.Property(t => t.RepetitiveMobileIsAllowed).HasColumnName("RepetitiveMobileIsAllowed");
            this.Property(t => t.RespondentAddToPhoneBook).HasColumnName("RespondentAddToPhoneBook");
            this.Property(t => t.RepetitiveReplyWithoutCheckNumber).HasColumnName("RepetitiveReplyWithoutCheckNumber");
            this.Property(t => t.ReplyTextIsCaseSensitive).HasColumnName("ReplyTextIsCaseSensitive");
            // PhoneBookGroups_ID is the key of the optional group relationship below. Null means
            // the reader is tied to no group.
            this.Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            this.Property(t => t.ApprovalStatus).HasColumnName("ApprovalStatus");
            this.Property(t => t.Description).HasColumnName("Description");

            // Relationships
            this.HasOptional(t => t.PhoneBookGroup)
                .WithMany(t => t.SMSCodeReaders)
                .HasForeignKey(d => d.PhoneBookGroups_ID);
            // SenderLine is required, so SMSLines_ID_Sender must hold an existing line's ID.
            // Without HasForeignKey, EF would add a key column of its own for this navigation
            // instead of using SMSLines_ID_Sender, since two navigations here target SMSLines.
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.SenderSMSCodeReaders)
                .HasForeignKey(d => d.SMSLines_ID_Sender);
            // ReceiverLine is optional to match the IsOptional key above, so a null
            // SMSLines_ID_Receiver leaves ReceiverLine null.
            this.HasOptional(t => t.ReceiverLine)
                .WithMany(t => t.ReceiverSMSCodeReaders)
                .HasForeignKey(d => d.SMSLines_ID_Receiver);
            // Creator and LastChanger both target Users, each with its own key and inverse
            // collection, so a user's created readers and last-changed readers are kept apart.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSmsCodeReaders)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSmsCodeReaders)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
