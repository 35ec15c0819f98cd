/*
 * Maps Payment onto Payments: the payment method, the bank account paid into, identifiers, the
 * last four digits, the date, payer, amount and status, an electronic reference and a discount id,
 * plus audit data. Two required links tie each payment to a BankAccount and a SubEntity, each with
 * its own Payments collection. Two more links go to the users table, for the creator and the last
 * changer.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps payments, each into one bank account and for one sub-entity (what is paid for).
    /// </summary>
    public class PaymentMap : EntityTypeConfiguration<Payment>
    {
        public PaymentMap()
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

            // Table & Column Mappings
            this.ToTable("Payments");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.PaymentMethodType).HasColumnName("PaymentMethodType");
            this.Property(t => t.BankAccounts_ID).HasColumnName("BankAccounts_ID");
            this.Property(t => t.PaymentIdentification).HasColumnName("PaymentIdentification");
            // This mapping adds no length limit or format check to LastFourDigit.
            this.Property(t => t.LastFourDigit).HasColumnName("LastFourDigit");
            this.Property(t => t.PaymentDate).HasColumnName("PaymentDate");
            this.Property(t => t.PayerName).HasColumnName("PayerName");
            // No precision is set for PayAmount here, so EF's default column type for its property
            // type applies.
            this.Property(t => t.PayAmount).HasColumnName("PayAmount");
            this.Property(t => t.PayStatus).HasColumnName("PayStatus");
            this.Property(t => t.ElectronicPaymentRefId).HasColumnName("ElectronicPaymentRefId");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.SubEntities_ID).HasColumnName("SubEntities_ID");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // DiscountId is only a column; no relationship is configured for it in this class, so
            // it is stored without a foreign key set up here.
            this.Property(t => t.DiscountId).HasColumnName("DiscountId");

            // Relationships
            this.HasRequired(t => t.BankAccount)
                .WithMany(t => t.Payments)
                .HasForeignKey(d => d.BankAccounts_ID);
            // BankAccount and SubEntity are both required, so both keys are non-nullable; their
            // inverse collections share the name Payments on two different types.
            this.HasRequired(t => t.SubEntity)
                .WithMany(t => t.Payments)
                .HasForeignKey(d => d.SubEntities_ID);
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorPayments)
                .HasForeignKey(d => d.Users_ID_Creator);
            // LastChanger pairs with LastChangerPayments and Creator with CreatorPayments, which
            // keeps the two keys into the users table from being read as one relationship.
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerPayments)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
