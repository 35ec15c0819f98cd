using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Definition of one setting, named by Section and Key. The values each user holds for it are
    /// in SettingValues.
    /// </summary>
    public class Setting : CommonModelEntity
    {
        public Setting()
        {
            SettingValues = new List<SettingValue>();
        }

        public int ID { get; set; }
        public string Section { get; set; }
        public string Key { get; set; }
        public SettingType Type { get; set; }
        public string Title { get; set; }
        public string Desc { get; set; }
        public virtual ICollection<SettingValue> SettingValues { get; set; }
    }
}
