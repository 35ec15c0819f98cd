/*
 * Keeps the numbers that start with 0912 and whose first seven characters are not in an exclusion
 * prefix list.
 */
using System.Collections.Generic;
using System.Linq;

namespace SMSPanel.Service.Concrete
{
    public class CityNumbersExtractor
    {
        public static List<string> GetCapitalNumbers(IList<string> inputNumbers, IEnumerable<string> noneCapitalPrefixes)
        {
            var result = new List<string>();

            foreach (string s in inputNumbers)
            {
                // Example: 09121234567 is checked by its prefix 0912123; a string that starts with
                // 0912 but is shorter than seven characters makes Substring throw.
                if (s.StartsWith("0912") && !noneCapitalPrefixes.Contains(s.Substring(0, 7)))
                    result.Add(s);
            }

            return result;
        }
    }
}
