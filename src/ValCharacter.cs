/*
 * Wraps an int or string value in a character set. It builds a one-time Description label from
 * Value, Flags and Log on the Base class.
 */
using System;
using System.Linq;
using System.Windows;
using HideBehind;

namespace ValstatWpfDotNet45Rp
{
    public class ValCharacter : Base
    {
        public string Description { get; }
        string GetDescription()
        {
            // 2^n − 1 with n = FullNames.Count is the value with all n low bits set, for example 7
            // when n is 3. That value gets the fixed all-characters label. Several flags give a
            // comma-joined list of shorthands, and one flag gives the full name.
            if (base.Value == Math.Pow(2, Env.FullNames.Count) - 1)
                return "すべてのキャラクター";
            else if (base.Flags.Count() > 1)
                return string.Join(", ", base.Flags.Select(a => new ValCharacter(a).Shorthand));
            else
                return FullName;
        }
        public string Shorthand => Ext.ToShorthand(base.Log);
        public string FullName => Ext.ToFullName(base.Log);
        public ValCharacter(int value) : base(value) => Description = GetDescription();
        public ValCharacter(string value) : base(value) => Description = GetDescription();
    }
}
