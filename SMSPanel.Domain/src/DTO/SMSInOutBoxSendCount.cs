/*
 * Row shape for messages sent on a route at a given time, carrying the route's number, id and
 * name.
 */
namespace SMSPanel.Domain.DTO
{
    using System;

    public class SMSInOutBoxSendCount
    {
        public DateTime ActionDateTime { get; set; }
        public string RouteNumber { get; set; }
        public int Route { get; set; }
        public long TotalSent { get; set; }
        public string RoutName { get; set; }
    }
}
