using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One user's value for one setting definition.
    /// </summary>
    public class SettingValue : CommonModelEntity
    {
        public int ID { get; set; }
        public int Users_ID { get; set; }
        public int Settings_ID { get; set; }
        public string Value { get; set; }
        public virtual User Owner { get; set; }
        public virtual Setting Setting { get; set; }
    }
}
