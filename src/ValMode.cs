/*
 * Turns a mode value into display text once, at construction: a fixed label when every mode's bit
 * is set, several flags joined with ", " by mode name, otherwise the single mode name.
 */
using System;
using System.Linq;
using HideBehind;

namespace ValstatWpfDotNet45Rp
{
    public class ValMode : Base
    {
        public string Description { get; }

        private string GetDescription()
        {
            // With 3 modes, a Value of 7 (2^3 - 1, all three bits set) takes this branch.
            if (Value == Math.Pow(2, Env.Modes.Count) - 1) {
                return "すべてのモード";
            }
            else if (Flags.Count() > 1) {
                return string.Join(", ", Flags.Select(a => new ValMode(a).Mode));
            }
            else {
                return Mode;
            }
        }

        public string Mode { get { return Log.ToMode(); } }

        public ValMode(int value) : base(value) { this.Description = this.GetDescription(); }
        public ValMode(string value) : base(value) { this.Description = this.GetDescription(); }
    }
}
