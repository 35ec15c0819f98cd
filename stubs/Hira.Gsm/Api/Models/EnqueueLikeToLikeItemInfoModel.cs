// Stand-in for Hira.Gsm.Api.Models.EnqueueLikeToLikeItemInfoModel from the outside Hira.Gsm.Api library
// (client of the GSM-modem gateway): one recipient of a many-to-many send with its own text.
namespace Hira.Gsm.Api.Models
{
    public class EnqueueLikeToLikeItemInfoModel
    {
        public EnqueueLikeToLikeItemInfoModel(int outboxNumberId, string mobile, string body, int smsLanguage, int pagesCount)
        {
            OutboxNumberId = outboxNumberId;
            Mobile = mobile;
            Body = body;
            SmsLanguage = smsLanguage;
            PagesCount = pagesCount;
        }

        public int OutboxNumberId { get; }

        public string Mobile { get; }

        public string Body { get; }

        public int SmsLanguage { get; }

        public int PagesCount { get; }
    }
}
