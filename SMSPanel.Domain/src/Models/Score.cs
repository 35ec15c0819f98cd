/*
 * A named score level with Persian and English titles and an integer level.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
        public class Score : CommonModelEntity
    {
            public int ID { get; set; }
            public string TitlePersian { get; set; }
            public string TitleEnglish { get; set; }
            public int ScoreLevel { get; set; }

    }
}
