// Stand-in for System.Web.Helpers.DynamicJsonObject (ASP.NET Web Pages helpers): what Json.Decode gives
// for a JSON object. Callers index it by property name through dynamic; a name the object lacks reads as
// null, so callers can test for optional properties with "!= null".
using System.Collections.Generic;
using System.Dynamic;

namespace System.Web.Helpers
{
    public class DynamicJsonObject : DynamicObject
    {
        private readonly IDictionary<string, object> _values;

        public DynamicJsonObject(IDictionary<string, object> values)
        {
            _values = values;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = null;
            if (indexes.Length == 1 && indexes[0] is string name)
            {
                _values.TryGetValue(name, out result);
                return true;
            }
            return false;
        }
    }
}
