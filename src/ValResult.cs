/*
 * Turns a match result value into display text once, at construction: a fixed label when every
 * result's bit is set, several flags joined with ", " by result name, otherwise the single result
 * name.
 */
using System;
using System.Linq;
using HideBehind;

namespace ValstatWpfDotNet45Rp
{
    public class ValResult : Base
    {
        public string Description { get; }

        private string GetDescription()
        {
            // With 2 results, a Value of 3 (2^2 - 1) means every result is selected.
            if (Value == Math.Pow(2, Env.Results.Count) - 1) {
                return "すべての試合結果";
            }
            else if (Flags.Count() > 1) {
                // One flag, or none, falls through to the single result name below.
                return string.Join(", ", Flags.Select(a => new ValResult(a).Result));
            }
            else {
                return Result;
            }
        }

        public string Result { get { return Log.ToResult(); } }

        public ValResult(int value) : base(value) { this.Description = this.GetDescription(); }
        public ValResult(string value) : base(value) { this.Description = this.GetDescription(); }
    }
}
