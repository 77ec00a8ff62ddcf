// Stand-in for the maker's own helper library HideBehind, which no registry serves;
// written from its callers (ValforceReplayParser, ValQuery).
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace HideBehind.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// 2^index; 0 for a negative index (IndexOf's -1).
        /// </summary>
        public static int ToExponent(this int index) => index < 0 ? 0 : 1 << index;

        public static StringCollection ToStringCollection(this IEnumerable<string> source)
        {
            var collection = new StringCollection();
            collection.AddRange(source.ToArray());
            return collection;
        }
    }
}
