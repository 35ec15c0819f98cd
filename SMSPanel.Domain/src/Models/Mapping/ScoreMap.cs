/*
 * Maps Score to the Scores table keyed on ID, with Persian and English titles of up to 50
 * characters each and a ScoreLevel column.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ScoreMap : EntityTypeConfiguration<Score>
    {
        public ScoreMap()
        {
            HasKey(q => q.ID);

            //Table Column Mapping
            ToTable("Scores");
            Property(q => q.ID).HasColumnName("ID");
            Property(t => t.TitlePersian)
                .HasColumnName("TitlePersian")
                .HasMaxLength(50);
            Property(t => t.TitleEnglish)
                .HasColumnName("TitleEnglish")
                .HasMaxLength(50);
            Property(t => t.ScoreLevel).HasColumnName("ScoreLevel");

        }
    }
}
