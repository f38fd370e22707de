// Stand-in for the outside library's instrument file types (LANVOVIK.WAVERUNNER.UTILITY): the entry
// of an instrument file list, the argument of the folder panels' PathChanged event, and the
// delegates that the instrument controls raise to reach the instrument through their owner.
using System;

namespace LANVOVIK.WAVERUNNER.UTILITY
{
    /// <summary>One file in an instrument folder.</summary>
    public class CSFileInfo
    {
        public CSFileInfo(string name, long size, DateTime time)
        {
            Name = name;
            Size = size;
            Time = time;
        }

        public string Name { get; private set; }

        public long Size { get; private set; }

        public DateTime Time { get; private set; }
    }

    /// <summary>The folder that a folder panel changed to.</summary>
    public class PathChangedArgs : EventArgs
    {
        public PathChangedArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>Sends a command or query to the instrument; returns an error text, empty on success.</summary>
    public delegate string CommandHandler(string command, ref string response);

    /// <summary>Lists the files of an instrument folder ("INTERNAL/..." or "USB/...") for a filter.</summary>
    public delegate CSFileInfo[] GetFileInfoListHandler(string folderPath, string filter);
}
