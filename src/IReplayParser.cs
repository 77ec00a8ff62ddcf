/*
 * Turns one replay file into a ValMatch; SearchPattern picks the files.
 */
using System.IO;

namespace ValstatWpfDotNet45Rp
{
    public interface IReplayParser
    {
        ValMatch ToValMatch(FileInfo repFileInfo, string pathToReplayDir);
        string SearchPattern { get; }
    }
}
