/*
 * Tells Entity Framework how AgeAndSexSend rows map to the AgeAndSexSends table: the key, required
 * IP columns of at most 15 characters, one column per property and three required many-to-one
 * links. Each send belongs to one sender line and records its creator and last changer. Targeting
 * fields, counts, cost and operator results are plain columns with no links. EF applies these
 * rules to queries, SaveChanges validation and any generated schema once the configuration is
 * added to the model.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps sends targeted by age and gender from one sender line.
    /// </summary>
    public class AgeAndSexSendMap : EntityTypeConfiguration<AgeAndSexSend>
    {
        public AgeAndSexSendMap()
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
            this.ToTable("AgeAndSexSends");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.State).HasColumnName("State");
            this.Property(t => t.City).HasColumnName("City");
            this.Property(t => t.SendDateTime).HasColumnName("SendDateTime");
            this.Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            this.Property(t => t.Content).HasColumnName("Content");
            this.Property(t => t.PageCount).HasColumnName("PageCount");
            this.Property(t => t.Gender).HasColumnName("Gender");
            this.Property(t => t.MobileType).HasColumnName("MobileType");
            this.Property(t => t.FirstNumber).HasColumnName("FirstNumber");
            this.Property(t => t.LastNumber).HasColumnName("LastNumber");
            this.Property(t => t.PrefixNumber).HasColumnName("PrefixNumber");
            // Desc and Count clash with SQL keywords, but EF's SQL Server provider brackets the
            // identifiers it emits, so these column names work as written.
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Count).HasColumnName("Count");
            this.Property(t => t.StartAge).HasColumnName("StartAge");
            this.Property(t => t.EndAge).HasColumnName("EndAge");
            this.Property(t => t.SortNumber).HasColumnName("SortNumber");
            // StateNodeId and CityNodeId have no relationship configured, so EF neither loads nor
            // enforces the rows they refer to.
            this.Property(t => t.StateNodeId).HasColumnName("StateNodeId");
            this.Property(t => t.CityNodeId).HasColumnName("CityNodeId");
            this.Property(t => t.StartRow).HasColumnName("StartRow");
            this.Property(t => t.SendCost).HasColumnName("SendCost");
            this.Property(t => t.Status).HasColumnName("Status");
            this.Property(t => t.OperatorStatus).HasColumnName("OperatorStatus");
            this.Property(t => t.OperatorSmsId).HasColumnName("OperatorSmsId");
            this.Property(t => t.SentCount).HasColumnName("SentCount");
            this.Property(t => t.DeliveredCount).HasColumnName("DeliveredCount");
            this.Property(t => t.Lang).HasColumnName("Lang");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            this.Property(t => t.SlsCategoryType).HasColumnName("SlsCategoryType");
            this.Property(t => t.DisableRefreshStatus).HasColumnName("DisableRefreshStatus");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorAgeAndSexSends)
                .HasForeignKey(d => d.Users_ID_Creator);
            // The user-side collection here is LastChangerAgeAndSexSend; each user link names its
            // own collection so the two links to the user table stay apart.
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerAgeAndSexSend)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // The required sender line makes SMSLines_ID a non-null key, and a send cannot be
            // saved without an existing line.
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.AgeAndSexSends)
                .HasForeignKey(d => d.SMSLines_ID);
        }
    }
}
