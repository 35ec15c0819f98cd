namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Language of the names in a NumberWord.
    /// </summary>
    public enum Language
    {
        English,
        Persian
    }
}
