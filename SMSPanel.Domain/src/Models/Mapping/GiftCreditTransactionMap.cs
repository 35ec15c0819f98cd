/*
 * Maps GiftCreditTransaction to the GiftCreditTransactions table and names every mapped column
 * after its property. Desc is required and capped at 255 characters. Each row stores two user ids,
 * the owner and the other side, plus ids that point at a payment, an SMS in/out box entry and
 * several kinds of send record. This map declares no relationship for any of these ids.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class GiftCreditTransactionMap : EntityTypeConfiguration<GiftCreditTransaction>
    {
        public GiftCreditTransactionMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(255);

            // Table & Column Mappings
            this.ToTable("GiftCreditTransactions");

            // The column names repeat the property spelling exactly, underscores included, so a
            // property such as Users_ID_Owner lives in the column Users_ID_Owner.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Users_ID_OtherSide).HasColumnName("Users_ID_OtherSide");
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.Payments_ID).HasColumnName("Payments_ID");
            this.Property(t => t.SMSInOutBox_ID).HasColumnName("SMSInOutBox_ID");
            this.Property(t => t.AgeAndSexSends_ID).HasColumnName("AgeAndSexSends_ID");
            this.Property(t => t.IrancellBTS_ID).HasColumnName("IrancellBTS_ID");
            this.Property(t => t.TransactionType).HasColumnName("TransactionType");
            this.Property(t => t.TransactionDateTime).HasColumnName("TransactionDateTime");
            // Amount and GiftCredit use decimal(19,4) in place of the default precision. A value
            // such as 1234.5678 keeps all four decimals, but a fifth decimal place does not fit.
            this.Property(t => t.Amount).HasColumnName("Amount").HasPrecision(19, 4);
            this.Property(t => t.GiftCredit).HasColumnName("GiftCredit").HasPrecision(19, 4);
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.AllocatedDateTime).HasColumnName("AllocatedDateTime");
            this.Property(t => t.IntelligentSend_ID).HasColumnName("IntelligentSend_ID");
            this.Property(t => t.CorrespondingSend_ID).HasColumnName("CorrespondingSend_ID");
        }
    }
}
