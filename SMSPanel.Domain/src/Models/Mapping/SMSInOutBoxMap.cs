/*
 * Maps the SMSInOutBox entity to the SMSInOutBox table for Entity Framework 6. The constructor
 * sets the key, string limits and required flags, and names every column. It then links each row
 * to a creator and a last changer, an optional task recurrence, an optional parent row of the same
 * type and an optional postal code bank contact.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System;
    using System.Data.Entity.ModelConfiguration;

    public class SMSInOutBoxMap : EntityTypeConfiguration<SMSInOutBox>
    {
        #region Constructors

        /// <summary>
        /// All rules are set in the constructor. Length and required checks raise a validation
        /// error on SaveChanges, before any SQL is sent.
        /// </summary>
        public SMSInOutBoxMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Content)
                .IsRequired()
                .HasMaxLength(1000);

            Property(t => t.From)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            // Without IsRequired this column stays nullable. 4000 is the largest length an
            // nvarchar(n) column can declare in SQL Server.
            Property(t => t.PostalCode)
                .HasMaxLength(4000);

            Property(t => t.Desc)
                .HasMaxLength(1000);

            // Fifteen characters is exactly the longest dotted IPv4 text, such as 255.255.255.255.
            // A null or longer value fails validation on save.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // IsOptional makes the column nullable, which Entity Framework accepts only if the
            // property's type can hold null.
            Property(t => t.BulkInsertSessionID)
                .IsOptional();

            // Table & Column Mappings
            ToTable("SMSInOutBox");
            // Each column name equals its property name, so these calls fix the column names:
            // renaming a property keeps the existing column.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.TaskRecurrences_ID).HasColumnName("TaskRecurrences_ID");
            Property(t => t.SMSInOutBox_ID).HasColumnName("SMSInOutBox_ID");
            Property(t => t.PostalCodeBankContacts_ID).HasColumnName("PostalCodeBankContacts_ID");
            Property(t => t.DirectionType).HasColumnName("DirectionType");
            Property(t => t.SendMethod).HasColumnName("SendMethod");
            Property(t => t.Content).HasColumnName("Content");
            Property(t => t.ActionDateTime).HasColumnName("ActionDateTime");
            // From and Desc are SQL keywords. They work as column names because the SQL Server
            // provider brackets the identifiers it generates.
            Property(t => t.From).HasColumnName("From");
            Property(t => t.NeedAlert).HasColumnName("NeedAlert");
            Property(t => t.Deleted).HasColumnName("Deleted");
            Property(t => t.Flash).HasColumnName("Flash");
            Property(t => t.Pages).HasColumnName("Pages");
            Property(t => t.Lang).HasColumnName("Lang");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.ChangeStatusDateTime).HasColumnName("ChangeStatusDateTime");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Count).HasColumnName("Count");
            Property(t => t.Sent).HasColumnName("Sent");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.PermanentDeleted).HasColumnName("PermanentDeleted");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.RefundProcessed).HasColumnName("RefundProcessed");
            Property(t => t.DeliveryReportRequested).HasColumnName("DeliveryReportRequested");
            Property(t => t.PostalCode).HasColumnName("PostalCode");
            Property(t => t.SendTargetType).HasColumnName("SendTargetType");
            Property(t => t.IsSendForCustomerClub).HasColumnName("IsSendForCustomerClub");
            Property(t => t.IsSendForTelecomBlacklist).HasColumnName("IsSendForTelecomBlacklist");
            Property(t => t.IsSplitted).HasColumnName("IsSplitted");
            Property(t => t.DecreaseCostIsDone).HasColumnName("DecreaseCostIsDone");
            Property(t => t.HasInvalidWords).HasColumnName("HasInvalidWords");
            Property(t => t.WebServiceOutboxId).HasColumnName("WebServiceOutboxId");
            Property(t => t.GradualTimeSpan).HasColumnName("GradualTimeSpan");
            Property(t => t.GradualMaxCount).HasColumnName("GradualMaxCount");
            Property(t => t.SimCardSmsProvider).HasColumnName("SimCardSmsProvider");
            Property(t => t.RefundCostType).HasColumnName("RefundCostType");
            Property(t => t.SimCardSmsGatewayDeviceNumber).HasColumnName("SimCardSmsGatewayDeviceNumber");
            Property(t => t.BulkInsertSessionID).HasColumnName("BulkInsertSessionID");
            Property(t => t.VoiceInfo_Id).HasColumnName("VoiceInfo_Id");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSMSInOutBoxes)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Like the creator link, this link is required. Users_ID_LastChanger must hold the key
            // of an existing user, whose collection lists every row that user last changed.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSMSInOutBoxes)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Optional link: a null TaskRecurrences_ID leaves the row without a recurrence.
            HasOptional(t => t.TaskRecurrence)
                .WithMany(t => t.SMSInOutBoxes)
                .HasForeignKey(d => d.TaskRecurrences_ID);
            // Self-reference: SMSInOutBox_ID points to another row of this same table. A null
            // value marks a row with no parent, and a parent's Children holds every row that
            // points to it.
            HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.SMSInOutBox_ID);
            // Optional like the recurrence link: a null PostalCodeBankContacts_ID means no
            // contact.
            HasOptional(t => t.PostalCodeBankContact)
                .WithMany(t => t.SMSInOutBoxes)
                .HasForeignKey(d => d.PostalCodeBankContacts_ID);
        }

        #endregion

    }
}
