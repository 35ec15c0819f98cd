/*
 * Holds paging state and derives the page count from the item total and the page size.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class PagingInfo
    {

        public string Query;

        public int TotalItems { get; set; }

        public int PageSize { get; set; }

        public int PageNumber { get; set; }


        public int TotalPages
        {
            // Divides as decimal, then rounds up: 25 items at 10 per page gives 2.5, so 3 pages.
            // PageSize must not be zero, because decimal division by zero throws.
            get { return (int)Math.Ceiling((decimal)TotalItems / PageSize); }
        }
    }
}
