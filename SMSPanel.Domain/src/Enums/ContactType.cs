/*
 * Tells whether a contact belongs to the phone book or to the customer club.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ContactType
    {
        [Description("-")]
        None = -10,

        [Description("دفترچه تلفن")]
        PhoneBook = 1,
        [Description("باشگاه مشتریان")]
        CustomerClub = 2
    }
}
