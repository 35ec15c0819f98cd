using System.Collections.Generic;

namespace SMSPanel.ArianTellWebService.Models
{
    /// <summary>
    /// Answer of the ArianTell delivery request, read from its JSON body. data holds one entry per
    /// message the API knows; it is only meaningful when resultCode is SuccessfulRecursive.
    /// </summary>
    public class ArianTellDeliveryResponseModel
    {
        public int resultCode { get; set; }

        public List<ArianTellDeliveryModel> data { get; set; }
    }
}
