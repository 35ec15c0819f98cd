/*
 * Maps the IrancellBTS entity to the IrancellBTS table with EF6 fluent configuration. It sets
 * lengths and required flags for its strings and a column name for each property. It also sets
 * four required relationships: two to the creator and last changer, and two to a state and a city
 * location. Because every link is required, a row can only be saved once all four keys name
 * existing records.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class IrancellBtsMap : EntityTypeConfiguration<IrancellBTS>
    {
        public IrancellBtsMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.RegionName)
                .IsRequired()
                .HasMaxLength(500);

            // TestNumber is required and capped at 30 characters, the same cap
            // PollRespondent.Number uses.
            Property(t => t.TestNumber)
                .IsRequired()
                .HasMaxLength(30);

            Property(t => t.Content)
                .HasMaxLength(1000);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("IrancellBTS");
            // Explicit names pin each column, so renaming a property leaves the table schema
            // unchanged.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.NumberCount).HasColumnName("NumberCount");
            Property(t => t.PageCount).HasColumnName("PageCount");
            Property(t => t.RegionName).HasColumnName("RegionName");
            Property(t => t.Content).HasColumnName("Content");
            Property(t => t.SendDateTime).HasColumnName("SendDateTime");
            Property(t => t.TestNumber).HasColumnName("TestNumber");
            Property(t => t.Content).HasColumnName("Content");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // Location is stored as two independent key columns, and this map does not tie the
            // chosen city to the chosen state.
            Property(t => t.DynamicOptions_ID_Cities).HasColumnName("DynamicOptions_ID_Cities");
            Property(t => t.DynamicOptions_ID_States).HasColumnName("DynamicOptions_ID_States");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorIrancellBts)
                .HasForeignKey(d => d.Users_ID_Creator);

            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerIrancellBts)
                .HasForeignKey(d => d.Users_ID_LastChanger);

            // The inverse collections IrancellBTSStates and IrancellBTSCities keep the state and
            // city links apart, even though both keys follow the DynamicOptions naming.
            HasRequired(t => t.LocationState)
                .WithMany(t => t.IrancellBTSStates)
                .HasForeignKey(d => d.DynamicOptions_ID_States);

            HasRequired(t => t.LocationCity)
                .WithMany(t => t.IrancellBTSCities)
                .HasForeignKey(d => d.DynamicOptions_ID_Cities);
        }
    }
}
