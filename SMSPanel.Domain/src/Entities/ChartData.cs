/*
 * Chart point made of two integers, a days value and its count.
 */
namespace SMSPanel.Domain.Entities
{
    public class ChartData
    {
        public int days { get; set; }
        public int cnt { get; set; }
    }
}
