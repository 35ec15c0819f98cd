namespace SMSPanel.Domain.Constants
{
    /// <summary>
    /// Shared validation messages for model attributes. They are constants so that they can be
    /// used as attribute arguments; {0} is replaced with the field's display name.
    /// </summary>
    public static class ValidationMessages
    {
        public const string Required = "لطفا {0} را وارد نمائید";

        public const string RegularExpression = "{0} به شکل صحیح وارد نشده است";
    }
}
