/*
 * Tells Entity Framework how referral rows map to the Cartables table: the key, required IP
 * columns, one column per property and fourteen relationships. A referral must name a from post, a
 * to post, a creator and a last changer. Its parent, terminator post, transferor and each source
 * record are optional. The source-record keys are independent nullable links, so the mapping lets
 * any number of them be set on the same row.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps referrals of work between organization posts. Each nullable *_From key points at the
    /// record the referral came from, and Cartable_ID_Parent links referrals into a tree.
    /// </summary>
    public class CartableMap : EntityTypeConfiguration<Cartable>
    {
        public CartableMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // Same NOT NULL, 15-character rule as CreatorIP, checked at SaveChanges.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("Cartables");
            this.Property(t => t.ID).HasColumnName("ID");
            // Cartable_ID_Parent is null for a referral with no parent. Otherwise it must name an
            // existing referral, which then lists this one in its Children.
            this.Property(t => t.Cartable_ID_Parent).HasColumnName("Cartable_ID_Parent");
            // ProcessesType_From has no relationship configured; it is a plain column stored as
            // given.
            this.Property(t => t.ProcessesType_From).HasColumnName("ProcessesType_From");
            this.Property(t => t.OrganizationPosts_ID_From).HasColumnName("OrganizationPosts_ID_From");
            this.Property(t => t.OrganizationPosts_ID_To).HasColumnName("OrganizationPosts_ID_To");
            this.Property(t => t.Payments_ID_From).HasColumnName("Payments_ID_From");
            this.Property(t => t.Ticket_ID_From).HasColumnName("Ticket_ID_From");
            this.Property(t => t.LineRequests_ID_From).HasColumnName("LineRequests_ID_From");
            // aspnet_Users_UserId_From has no relationship configured, so EF neither loads nor
            // enforces the record it names.
            this.Property(t => t.aspnet_Users_UserId_From).HasColumnName("aspnet_Users_UserId_From");
            this.Property(t => t.UserDocuments_ID_From).HasColumnName("UserDocuments_ID_From");
            this.Property(t => t.IrancellBTS_ID_From).HasColumnName("IrancellBTS_ID_From");
            this.Property(t => t.AgeAndSexSends_ID_From).HasColumnName("AgeAndSexSends_ID_From");
            this.Property(t => t.RenewPanelRequests_ID_From).HasColumnName("RenewPanelRequests_ID_From");
            this.Property(t => t.AssignType).HasColumnName("AssignType");
            this.Property(t => t.AssignDateTime).HasColumnName("AssignDateTime");
            this.Property(t => t.AssignDesc).HasColumnName("AssignDesc");
            this.Property(t => t.ViewDateTime).HasColumnName("ViewDateTime");
            this.Property(t => t.ChangeStatusDateTime).HasColumnName("ChangeStatusDateTime");
            this.Property(t => t.TaskStatus).HasColumnName("TaskStatus");
            this.Property(t => t.StartDate).HasColumnName("StartDate");
            this.Property(t => t.DueDate).HasColumnName("DueDate");
            this.Property(t => t.Priority).HasColumnName("Priority");
            this.Property(t => t.IsArchive).HasColumnName("IsArchive");
            // Cartable_ID_Trace is a plain column with no navigation. Only Cartable_ID_Parent
            // drives the Parent and Children link.
            this.Property(t => t.Cartable_ID_Trace).HasColumnName("Cartable_ID_Trace");
            this.Property(t => t.TerminateByReceiver).HasColumnName("TerminateByReceiver");
            this.Property(t => t.OrganizationPosts_ID_Terminator).HasColumnName("OrganizationPosts_ID_Terminator");
            this.Property(t => t.TerminateDateTime).HasColumnName("TerminateDateTime");
            this.Property(t => t.AssignPrivate).HasColumnName("AssignPrivate");
            this.Property(t => t.ChangeStatusDesc).HasColumnName("ChangeStatusDesc");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            this.Property(t => t.Users_ID_Transferor).HasColumnName("Users_ID_Transferor");

            // Relationships
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.Cartable_ID_Parent);
            // An optional link makes its key nullable; when the key is null, the navigation loads
            // as null.
            this.HasOptional(t => t.LineRequestFrom)
                .WithMany(t => t.LineRequestFromCartables)
                .HasForeignKey(d => d.LineRequests_ID_From);
            // OrganizationPosts_ID_From is required, unlike the source-record keys, so a referral
            // cannot be saved without an existing from post.
            this.HasRequired(t => t.OrganizationPostFrom)
                .WithMany(t => t.FromOrganizationPostCartables)
                .HasForeignKey(d => d.OrganizationPosts_ID_From);
            // From, To and Terminator all point at the post table. Each is paired with its own
            // collection so EF keeps the three roles apart.
            this.HasRequired(t => t.OrganizationPostTo)
                .WithMany(t => t.ToOrganizationPostCartables)
                .HasForeignKey(d => d.OrganizationPosts_ID_To);
            this.HasOptional(t => t.OrganizationPostTerminator)
                .WithMany(t => t.TerminatorOrganizationPostCartables)
                .HasForeignKey(d => d.OrganizationPosts_ID_Terminator);
            this.HasOptional(t => t.PaymentFrom)
                .WithMany(t => t.PaymentFromCartables)
                .HasForeignKey(d => d.Payments_ID_From);
            this.HasOptional(t => t.TicketFrom)
                .WithMany(t => t.TicketFromCartables)
                .HasForeignKey(d => d.Ticket_ID_From);
            this.HasOptional(t => t.UserDocumentFrom)
                .WithMany(t => t.UserDocumentFromCartables)
                .HasForeignKey(d => d.UserDocuments_ID_From);
            // Transferor is optional, so Users_ID_Transferor can be null, while Creator and
            // LastChanger below are required.
            this.HasOptional(t => t.Transferor)
                .WithMany(t => t.TransferorCartables)
                .HasForeignKey(d => d.Users_ID_Transferor);
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorCartables)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerCartables)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            this.HasOptional(t => t.IrancellBTSFrom)
                .WithMany(t => t.IrancellBTSFromCartables)
                .HasForeignKey(d => d.IrancellBTS_ID_From);
            this.HasOptional(t => t.AgeAndSexSendFrom)
                .WithMany(t => t.AgeAndSexSendFromCartables)
                .HasForeignKey(d => d.AgeAndSexSends_ID_From);
            // WithMany() with no argument gives the renewal side no collection of referrals, so
            // this link can only be followed from a referral.
            this.HasOptional(t => t.RenewPanelRequestFrom)
                .WithMany()
                .HasForeignKey(d => d.RenewPanelRequests_ID_From);
        }
    }
}
