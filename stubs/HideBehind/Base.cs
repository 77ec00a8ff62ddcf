// Stand-in for the maker's own helper library HideBehind, which no registry serves;
// written from its callers (ValVersion, ValMode, ValCharacter, ValStage, ValResult).
using System.Collections.Generic;
using System.Linq;

namespace HideBehind
{
    /// <summary>
    /// Wraps a bit mask: a single flag 2^i stands for entry i of a list.
    /// </summary>
    public abstract class Base
    {
        public int Value { get; }

        /// <summary>
        /// The exponent of the highest set bit, 0 for 0.
        /// </summary>
        public int Log {
            get {
                var log = 0;
                for (var v = Value; v > 1; v >>= 1) log++;
                return log;
            }
        }

        /// <summary>
        /// Each set bit as its own value, lowest first.
        /// </summary>
        public IEnumerable<int> Flags => Enumerable.Range(0, 31).Select(a => 1 << a).Where(a => (Value & a) != 0);

        protected Base(int value) => Value = value;

        /// <summary>
        /// Reads the exponent that ToXElement writes (Log).
        /// </summary>
        protected Base(string value) : this(1 << int.Parse(value)) { }
    }
}
