/*
 * Holds one dropdown list per operator for a user's tariffs, built from MVC SelectListItem.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    public class VIPUserTariffsModel
    {
        public int UserId { get; set; }

        public IEnumerable<SelectListItem> MTNTariff { get; set; }

        public IEnumerable<SelectListItem> MCITariff { get; set; }

        public IEnumerable<SelectListItem> RightelTariff { get; set; }

    }
}
