// Stand-in for SLS.SmartSms.Samples.Logic.BulksSendBatchModel from the SLS carrier's client library (not
// served by any package registry): one audience of a bulk send, a region-tree node with optional age,
// prefix, gender and phone-type filters. Callers add ToString() of it to the request's recipients; the
// text layout (name=value pairs joined by ';', unset filters left out) is this stand-in's own.
using System.Collections.Generic;

namespace SLS.SmartSms.Samples.Logic
{
    public class BulksSendBatchModel
    {
        public int NodeId { get; set; }

        public int? Count { get; set; }

        public int? StartRow { get; set; }

        public byte? StartAge { get; set; }

        public byte? EndAge { get; set; }

        public int? PrefixNumber { get; set; }

        public byte? Gender { get; set; }

        public byte? MobileType { get; set; }

        public override string ToString()
        {
            var parts = new List<string> { "nodeid=" + NodeId };
            if (Count.HasValue) parts.Add("count=" + Count.Value);
            if (StartRow.HasValue) parts.Add("startrow=" + StartRow.Value);
            if (StartAge.HasValue) parts.Add("startage=" + StartAge.Value);
            if (EndAge.HasValue) parts.Add("endage=" + EndAge.Value);
            if (PrefixNumber.HasValue) parts.Add("prefix=" + PrefixNumber.Value);
            if (Gender.HasValue) parts.Add("gender=" + Gender.Value);
            if (MobileType.HasValue) parts.Add("mobiletype=" + MobileType.Value);
            return string.Join(";", parts);
        }
    }
}
