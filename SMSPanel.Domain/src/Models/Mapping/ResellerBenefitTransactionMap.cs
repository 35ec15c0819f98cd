/*
 * Maps ResellerBenefitTransaction to the ResellerBenefitTransactions table, keyed by ID. Each row
 * records an owner user, an other-side user and an SMSInOutBox_ID, plus the creator and
 * last-changer user ids, their timestamps and their IPs. Every column is spelled the same as its
 * property, and this map declares no relationships for these ids.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ResellerBenefitTransactionMap : EntityTypeConfiguration<ResellerBenefitTransaction>
    {
        public ResellerBenefitTransactionMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(255);

            // CreatorIP and LastChangerIP are required and capped at 15 characters, which is
            // exactly the length of the longest dotted IPv4 form, 255.255.255.255.
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("ResellerBenefitTransactions");

            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Users_ID_OtherSide).HasColumnName("Users_ID_OtherSide");
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.SMSInOutBox_ID).HasColumnName("SMSInOutBox_ID");
            this.Property(t => t.TransactionType).HasColumnName("TransactionType");
            this.Property(t => t.TransactionDateTime).HasColumnName("TransactionDateTime");
            // Amount and Credit are decimal(19,4), which allows up to 15 digits before the point
            // and 4 after it, for example 123456789012345.1234.
            this.Property(t => t.Amount).HasColumnName("Amount").HasPrecision(19, 4);
            this.Property(t => t.Credit).HasColumnName("Credit").HasPrecision(19, 4);
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
        }
    }
}
