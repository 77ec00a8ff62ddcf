/*
 * Turns a version value into display text once, at construction: a fixed label when every
 * version's bit is set, several flags joined with ", " by version name, otherwise the single
 * version name.
 */
using System;
using System.Linq;
using HideBehind;

namespace ValstatWpfDotNet45Rp
{
    public class ValVersion : Base
    {
        public string Description { get; }

        private string GetDescription()
        {
            // With 3 versions, a Value of 7 (2^3 - 1) means every version is selected.
            if (Value == Math.Pow(2, Env.Versions.Count) - 1)
            {
                return "すべてのバージョン";
            }
            else if (Flags.Count() > 1)
            {
                return string.Join(", ", Flags.Select(a => new ValVersion(a).Version));
            }
            else
            {
                // Reached when there is one flag or none.
                return Version;
            }
        }

        public string Version { get { return Log.ToVersion(); } }

        public ValVersion(int value) : base(value) { this.Description = this.GetDescription(); }
        public ValVersion(string value) : base(value) { this.Description = this.GetDescription(); }
    }
}
