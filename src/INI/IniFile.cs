using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace INI
{
    /// <summary>
    /// File ini della libreria: WsLibInput.ini (righe Chiave=Valore, senza sezioni) e
    /// WsLibOutput.ini (righe Chiave=Valore sotto [sezioni]).
    /// </summary>
    public class IniFile
    {
        public string path;

        /// <summary>
        /// A missing file reads as empty (the output before its first write); any other failure
        /// to open it is thrown to the caller.
        /// </summary>
        public IniFile(string INIPath)
        {
            path = INIPath;
            ReadLines();
        }

        private List<string> ReadLines()
        {
            try
            {
                return File.ReadAllLines(path).ToList();
            }
            catch (FileNotFoundException)
            {
                return new List<string>();
            }
        }

        private static bool IsKey(string line, string Key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && line.Substring(0, eq).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes Key=Value in the section, creating the file and the section when missing; a null
        /// value removes the key.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = ReadLines();
            int start = lines.FindIndex(l => l.Trim().Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                if (Value == null) return;
                lines.Add("[" + Section + "]");
                start = lines.Count - 1;
            }
            int end = start + 1;
            while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
            int found = lines.FindIndex(start + 1, end - start - 1, l => IsKey(l, Key));
            if (found >= 0 && Value == null)
                lines.RemoveAt(found);
            else if (found >= 0)
                lines[found] = Key + "=" + Value;
            else if (Value != null)
                lines.Insert(end, Key + "=" + Value);
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Value of the first Key=Value line; a missing key gives def ("" when not given).
        /// </summary>
        public string IniReadWithoutSections(string Key, string def = "")
        {
            string[] values = IniReadWithoutSectionsMultiple(Key);
            return values.Length > 0 ? values[0] : def;
        }

        /// <summary>
        /// Every value of a key that repeats, in the order of the file.
        /// </summary>
        public string[] IniReadWithoutSectionsMultiple(string Key)
        {
            return ReadLines().Where(l => IsKey(l, Key)).Select(l => l.Substring(l.IndexOf('=') + 1).Trim()).ToArray();
        }

        public void deleteFile()
        {
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
