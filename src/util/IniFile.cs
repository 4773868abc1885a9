using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace payloadSDK_C__.util
{
    /// <summary>
    /// Reads and writes an ini file of [section] headers and key=value lines. The file name is
    /// taken relative to the working directory.
    /// </summary>
    public class IniFile
    {
        private readonly string fileName;

        public IniFile(string fileName)
        {
            this.fileName = Path.GetFullPath(fileName);
        }

        /// <summary>
        /// A missing file, section or key gives defaultValue.
        /// </summary>
        public string ReadValue(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key, out _);
            if (index < 0)
            {
                return defaultValue;
            }
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Replaces the key's value, or adds the key (and its section) where missing. Every other
        /// line stays as it was.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key, out int sectionEnd);
            if (index >= 0)
            {
                lines[index] = key + "=" + value;
            }
            else if (sectionEnd >= 0)
            {
                lines.Insert(sectionEnd, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(fileName, lines, new UTF8Encoding(false));
        }

        private List<string> ReadLines()
        {
            return File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName)) : new List<string>();
        }

        /// <summary>
        /// Returns the line of the key in the section, or -1. sectionEnd is where a new key of the
        /// section goes (after its header or its last key line), or -1 when the section is missing.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        sectionEnd = i + 1;
                    }
                    continue;
                }
                if (!inSection || line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                sectionEnd = i + 1;
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
