/*
 * Lightweight list row for a SpecialList with only its ID, type, title and active flag.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class SpecialListList
    {
        public int ID { get; set; }

        public SpecialListType Type { get; set; }

        public string Title { get; set; }

        public bool IsActive { get; set; }
    }
}
