using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// List row of a client-to-post assignment, as returned by dbo.uspResponsiblePosts_List.
    /// </summary>
    public class ResponsiblePostList
    {
        public int ID { get; set; }
        public int Users_ID_Client { get; set; }
        public string ClientUserName { get; set; }
        public string ClientFullName { get; set; }
        public int OrganizationPosts_ID { get; set; }
        public string PostName { get; set; }
        public CartableProcessType ActivityType { get; set; }
        public CartableAssignType AssignType { get; set; }
    }
}
