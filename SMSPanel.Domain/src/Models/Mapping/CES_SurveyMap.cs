/*
 * Maps CES_Survey to the CES_Surveys table, keyed by ID, and ties each survey to one UserProduct
 * through UserProduct_ID, which is the collection side seen as UserProduct.CesSurveys.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class CES_SurveyMap : EntityTypeConfiguration<CES_Survey>
    {
        public CES_SurveyMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("CES_Surveys");
            Property(t => t.ID).HasColumnName("ID");
            // Scores_ID and PhoneBooksInGroups_ID get column names only, because this map declares
            // no relationship for them.
            Property(t => t.Scores_ID).HasColumnName("Scores_ID");
            Property(t => t.UserProduct_ID).HasColumnName("UserProduct_ID");
            Property(t => t.PhoneBooksInGroups_ID).HasColumnName("PhoneBooksInGroups_ID");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");

            // Relationships
            HasRequired(t => t.UserProduct)
                .WithMany(t => t.CesSurveys)
                .HasForeignKey(d => d.UserProduct_ID);
        }
    }
}
