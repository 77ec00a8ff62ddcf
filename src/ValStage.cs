/*
 * Turns a stage value into display text once, at construction: a fixed label when every stage's
 * bit is set, several flags joined with ", ", otherwise the single stage name. A shorthand form is
 * exposed separately.
 */
using System;
using System.Linq;
using HideBehind;

namespace ValstatWpfDotNet45Rp
{
    public class ValStage : Base
    {
        public string Description { get; }

        private string GetDescription()
        {
            // With 4 stages, a Value of 15 (2^4 - 1, all four bits set) takes this branch.
            if (Value == Math.Pow(2, Env.Stages.Count) - 1)
            {
                return "すべてのステージ";
            }
            else if (Flags.Count() > 1)
            {
                // Several flags are listed by each single flag's stage name.
                return string.Join(", ", Flags.Select(a => new ValStage(a).Stage));
            }
            else
            {
                // Reached with one flag or none.
                return Stage;
            }
        }

        /// <summary>
        /// Not used in Description, which always uses the full stage names.
        /// </summary>
        public string Shorthand { get { return Log.ToShorthand(); } }

        public string Stage { get { return Log.ToStage(); } }

        public ValStage(int value) : base(value) { this.Description = this.GetDescription(); }
        public ValStage(string value) : base(value) { this.Description = this.GetDescription(); }
    }
}
