/*
 * Flat carrier of a category's integer id and its name.
 */
namespace SMSPanel.Domain.Models
{
    public class CustomerCategoryDataModel
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
    }
}
