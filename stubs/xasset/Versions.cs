// Stand-in for xasset's libx.Versions and libx.GameMode: the versions list of the hot-update files.
//
// The versions list, the plain text the update server stand-in serves at Assets.downloadURL + "versions.txt":
//   UTF-8, one line per file:   <name> <size> <hash>
//     name  the file name, without folders or spaces (e.g. SubGameController.bytes), fetched from downloadURL + name
//     size  its length in bytes
//     hash  any text that changes when the file changes (e.g. the file's MD5 in hex)
//   Blank lines and lines starting with '#' are skipped.
// A file is downloaded when the local list has no line with its name and hash, or the file is missing. The local list is
// Assets.updatePath + "buildInVersions.bundle" (written by Assets.SaveCurrentVersion after an update), else the built-in
// Application.streamingAssetsPath + "/versions.txt", else empty.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace libx
{
    public enum GameMode
    {
        Release, // assets come from the update folder and the built-in folder
    }

    public static class Versions
    {
        public const string Filename = "versions.txt";
        public const string SavedFilename = "buildInVersions.bundle";

        public static GameMode Mode = GameMode.Release;

        internal class Entry
        {
            public string name;
            public long size;
            public string hash;
        }

        internal static Dictionary<string, Entry> Parse(string text)
        {
            var entries = new Dictionary<string, Entry>();
            foreach (var raw in text.Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var fields = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != 3 || !long.TryParse(fields[1], out long size))
                    throw new InvalidDataException("bad versions line: " + line);
                entries[fields[0]] = new Entry { name = fields[0], size = size, hash = fields[2] };
            }
            return entries;
        }

        internal static Dictionary<string, Entry> LoadLocal()
        {
            foreach (var path in new[] { Assets.updatePath + SavedFilename, Application.streamingAssetsPath + "/" + Filename })
                if (File.Exists(path))
                    return Parse(File.ReadAllText(path));
            return new Dictionary<string, Entry>();
        }
    }
}
