// Stand-in for SLS.SmartSms.Samples.Logic.XmsResponseException from the SLS carrier's client library (not
// served by any package registry): the carrier refused an XMS request. Callers copy Code and Description
// into their own error output and treat it as a final, non-retried failure.
using System;

namespace SLS.SmartSms.Samples.Logic
{
    public class XmsResponseException : Exception
    {
        public XmsResponseException(int code, string description)
            : base(description)
        {
            Code = code;
            Description = description;
        }

        public int Code { get; }

        public string Description { get; }
    }
}
