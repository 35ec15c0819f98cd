/*
 * Row shape for QuickLogService.List; Entity Framework's SqlQuery fills these properties by
 * matching column names.
 */
using System;

namespace SMSPanel.Service.Models
{
    public class QuickLogModel
    {
        public int Id { get; set; }        
        public string Subject { get; set; }        
        public string Description { get; set; }        
        public DateTime CreateDateTime { get; set; }
        public int DuplicateChecksum { get; set; }
    }
}
