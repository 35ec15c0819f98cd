namespace SMSPanel.ArianTellWebService.Models
{
    /// <summary>
    /// Result codes the ArianTell API returns in resultCode. Callers compare resultCode with
    /// SuccessfulRecursive through GetValue(), so the numbers are the ones the API sends.
    /// </summary>
    public enum ArianTellApiRecursiveCodeEnum
    {
        SuccessfulRecursive = 0
    }
}
