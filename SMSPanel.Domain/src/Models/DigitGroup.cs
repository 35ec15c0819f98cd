namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Which group of digits a NumberWord names: units, the teens, tens, hundreds, or the names of
    /// the thousand groups (thousand, million, ...).
    /// </summary>
    public enum DigitGroup
    {
        Ones,
        Teens,
        Tens,
        Hundreds,
        Thousands
    }
}
