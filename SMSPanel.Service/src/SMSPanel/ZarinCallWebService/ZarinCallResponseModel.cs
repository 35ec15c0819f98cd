namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// JSON answer of the ZarinCall API. Data is null when the API has nothing for the id asked
    /// about.
    /// </summary>
    public class ZarinCallResponseModel<T> where T : class
    {
        public T Data { get; set; }
    }
}
