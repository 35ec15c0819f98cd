namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// The carrier settings handed to one send. Callers fill only the setting of the carrier that
    /// sends; the others stay null.
    /// </summary>
    public class SmsOperatorSetting
    {
        public RahyabSetting RahyabSetting { get; set; }
        public MagfaSetting MagfaSetting { get; set; }
        public SlsSetting SlsSetting { get; set; }
        public AsanakSetting AsanakSetting { get; set; }
        public SimCardSetting SimCardSetting { get; set; }
        public Rpg5000Setting Rpg5000Setting { get; set; }
        public CandooSetting CandooSetting { get; set; }
        public ArianTellSetting arianTellSetting { get; set; }
        public PMeliSetting PMeliSetting { get; set; }
    }
}
