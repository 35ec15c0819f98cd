/*
 * Flat row for listing groups with name, active flag, member count and description.
 */
namespace SMSPanel.Domain.Models
{
	public class GroupList
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public bool IsActive { get; set; }
		public int MemberCount { get; set; }
		public string Desc { get; set; }
	}
}
