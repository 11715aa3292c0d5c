using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// An INI file: [section] lines and key=value lines, names compared without case. The file is
    /// loaded when it exists. With writeThrough every WriteINI updates the file at once (creating
    /// it); without, nothing reaches disk until Save.
    /// </summary>
    public class INI
    {
        private readonly string path;
        private readonly bool writeThrough;
        private readonly List<KeyValuePair<string, List<string[]>>> sections = new List<KeyValuePair<string, List<string[]>>>();

        public INI(string path, bool writeThrough)
        {
            this.path = path;
            this.writeThrough = writeThrough;
            if (!File.Exists(path))
            {
                return;
            }
            List<string[]> keys = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    keys = Section(line.Substring(1, line.Length - 2), true);
                }
                else if (keys != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                {
                    int eq = line.IndexOf('=');
                    Set(keys, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
                }
            }
        }

        /// <summary>Gives the key's value, or defaultValue when the key is missing.</summary>
        public void ReadINI(string section, string key, string defaultValue, ref string value)
        {
            List<string[]> keys = Section(section, false);
            string[] pair = keys == null ? null : keys.Find(p => Same(p[0], key));
            value = pair == null ? defaultValue : pair[1];
        }

        public void WriteINI(string section, string key, string value)
        {
            Set(Section(section, true), key, value);
            if (writeThrough)
            {
                Save(path);
            }
        }

        /// <summary>Writes the whole file to path, or to the file it was opened from when path is empty.</summary>
        public void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, List<string[]>> s in sections)
            {
                lines.Add("[" + s.Key + "]");
                foreach (string[] p in s.Value)
                {
                    lines.Add(p[0] + "=" + p[1]);
                }
                lines.Add("");
            }
            File.WriteAllLines(path == string.Empty ? this.path : path, lines.ToArray());
        }

        private List<string[]> Section(string name, bool create)
        {
            foreach (KeyValuePair<string, List<string[]>> s in sections)
            {
                if (Same(s.Key, name))
                {
                    return s.Value;
                }
            }
            if (!create)
            {
                return null;
            }
            List<string[]> keys = new List<string[]>();
            sections.Add(new KeyValuePair<string, List<string[]>>(name, keys));
            return keys;
        }

        private static void Set(List<string[]> keys, string key, string value)
        {
            string[] pair = keys.Find(p => Same(p[0], key));
            if (pair == null)
            {
                keys.Add(new string[] { key, value ?? string.Empty });
            }
            else
            {
                pair[1] = value ?? string.Empty;
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }

    public static class FileUtil
    {
        public static void MKDir(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }
    }

    /// <summary>A text file of records, read as fields split by a separator.</summary>
    public class Log
    {
        private readonly string file;

        public Log(string path, string file)
        {
            this.file = path + file;
        }

        /// <summary>
        /// Every field of lines firstLine..lastLine (-1: no bound), in order, as one flat list.
        /// Blank lines give no field; skipHeader leaves out the first line.
        /// </summary>
        public List<string> ReadAll(int firstLine, char separator, int lastLine, bool skipHeader)
        {
            List<string> fields = new List<string>();
            string[] lines = File.ReadAllLines(file);
            int from = Math.Max(firstLine, skipHeader ? 1 : 0);
            int to = lastLine < 0 ? lines.Length - 1 : Math.Min(lastLine, lines.Length - 1);
            for (int i = from; i <= to; i++)
            {
                if (lines[i].Trim() != string.Empty)
                {
                    fields.AddRange(lines[i].Split(separator));
                }
            }
            return fields;
        }
    }
}
