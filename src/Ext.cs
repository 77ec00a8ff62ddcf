/*
 * Extension methods that map an int index to the string at that position in one of the lists held
 * by Env; each call needs the index to be within that list's range.
 */
using System.Windows;

namespace ValstatWpfDotNet45Rp
{
    public static class Ext
    {
        internal static string ToVersion(this int index) => Env.Versions[index];

        internal static string ToMode(this int index) => Env.Modes[index];

        internal static string ToResult(this int index) => Env.Results[index];

        internal static string ToShorthand(this int index) => Env.Shorthands[index];

        internal static string ToStage(this int index) => Env.Stages[index];
        internal static string ToFullName(this int index) => Env.FullNames[index];
    }

}
