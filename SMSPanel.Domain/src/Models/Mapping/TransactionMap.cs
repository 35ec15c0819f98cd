/*
 * Configures the Transactions table, where each row records an amount and a credit between an
 * owner and an other-side user, plus required creator and last-changer users. Seven optional
 * relationships can tie a row to other records, such as a payment, an inbox or outbox message,
 * several kinds of send, or a purchased line, and any of them may be null. The two money columns
 * are fixed-point with four decimals.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TransactionMap : EntityTypeConfiguration<Transaction>
    {
        public TransactionMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(255);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("Transactions");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Users_ID_OtherSide).HasColumnName("Users_ID_OtherSide");
            Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            Property(t => t.Payments_ID).HasColumnName("Payments_ID");
            Property(t => t.SMSInOutBox_ID).HasColumnName("SMSInOutBox_ID");
            Property(t => t.AgeAndSexSends_ID).HasColumnName("AgeAndSexSends_ID");
            Property(t => t.IrancellBTS_ID).HasColumnName("IrancellBTS_ID");
            Property(t => t.TransactionType).HasColumnName("TransactionType");
            Property(t => t.TransactionDateTime).HasColumnName("TransactionDateTime");
            // Precision (19, 4) allows fifteen digits before the point and four after, so
            // 123456789012345.6789 fits, while a fifth decimal digit is dropped when the value is
            // written.
            Property(t => t.Amount).HasColumnName("Amount").HasPrecision(19, 4);
            Property(t => t.Credit).HasColumnName("Credit").HasPrecision(19, 4);
            Property(t => t.Desc).HasColumnName("Desc");
            // TariffUnitPrice is stored on the transaction itself with no precision set here, so
            // its column follows the convention default for its type.
            Property(t => t.TariffUnitPrice).HasColumnName("TariffUnitPrice");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.IntelligentSend_ID).HasColumnName("IntelligentSend_ID");
            Property(t => t.CorrespondingSend_ID).HasColumnName("CorrespondingSend_ID");

            Property(t => t.PurchaseServiceSmsLines_ID).HasColumnName("PurchaseServiceSmsLines_ID");
            // LineRequest_ID is configured only as a column; no relationship in this class is
            // declared on it.
            Property(t => t.LineRequest_ID).HasColumnName("LineRequest_ID");

            // Relationships
            HasOptional(t => t.Payment)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.Payments_ID);
            HasOptional(t => t.SMSInOutBox)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.SMSInOutBox_ID);
            HasOptional(t => t.IrancellBts)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.IrancellBTS_ID);
            HasOptional(t => t.AgeAndSexSend)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.AgeAndSexSends_ID);
            // OtherSide and Owner are both required users but fill different collections,
            // SenderTransactions and RecieverTransactions, so a user's rows on each side are
            // reached separately.
            HasRequired(t => t.OtherSide)
                .WithMany(t => t.SenderTransactions)
                .HasForeignKey(d => d.Users_ID_OtherSide);
            HasRequired(t => t.Owner)
                .WithMany(t => t.RecieverTransactions)
                .HasForeignKey(d => d.Users_ID_Owner);
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTransactions)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTransactions)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            HasOptional(t => t.CorrespondingSend)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.CorrespondingSend_ID);
            HasOptional(t => t.IntelligentSend)
                .WithMany(t => t.Transactions)
                .HasForeignKey(d => d.IntelligentSend_ID);
            // WithMany() with no argument declares the link without an inverse collection, so the
            // purchased line has no navigation back to its transactions.
            HasOptional(t => t.PurchaseServiceSmsLine)
            .WithMany().HasForeignKey(d => d.PurchaseServiceSmsLines_ID);

        }
    }
}
