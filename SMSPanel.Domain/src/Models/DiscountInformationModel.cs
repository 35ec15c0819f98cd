/*
 * Adds route and parent-username fields to Discount; the NotMapped attribute keeps Entity
 * Framework from mapping this derived type to the database.
 */
using SMSPanel.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    [NotMapped]
    public partial class DiscountInformationModel : Discount
    {
        [Display(Name = "پیش شماره مورد استفاده")]
        public int? SMSRouteId { get; set; }
        public string SMSRoute { get; set; }
        public string SMSRouteIds { get; set; }
        public List<int> SelectedSMSRouteIds { get; set; }
        public string UsableParentUsername { get; set; }
    }
}
