namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One person allowed to create SMS QR codes under a parent user, as returned by
    /// dbo.uspSMSQrUserCreator_GetInfo. The same entries are stored as a JSON array, each with a
    /// Mobile field, in SubProducts.AllowedCreatorInformation.
    /// </summary>
    public class SMSQrUserCreator
    {
        public string Name { get; set; }
        public string Mobile { get; set; }
    }
}
