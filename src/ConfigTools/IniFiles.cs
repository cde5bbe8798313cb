/*
 * INI reader and writer that works on the whole file as a list of lines. Each call loads every
 * line, finds the section header, and then finds the key inside that section; a write saves the
 * whole file back. One static lock serializes all instances in the process, so read-modify-write
 * cycles on the same file do not interleave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NORDENIA.ConfigTools
{
    /// <summary>INI 文件读写（托管实现）：节名、键名不分大小写，UTF-8 存储。</summary>
    public class IniFiles
    {
        private static readonly object SynObj = new object();
        private readonly string path;

        public IniFiles(string path)
        {
            this.path = path;
        }

        /// <summary>没有该键时返回 ""。</summary>
        public string IniReadvalue(string section, string key)
        {
            return IniReadvalue(section, key, "");
        }

        public string IniReadvalue(string section, string key, string defaultValue)
        {
            lock (SynObj)
            {
                string value;
                List<string> lines = ReadLines();
                int index = FindKey(lines, section, key);
                if (index < 0)
                    return defaultValue;
                string line = lines[index];
                // The value is everything after the first '=', trimmed: "KEY = a=b " gives "a=b".
                value = line.Substring(line.IndexOf('=') + 1).Trim();
                return value;
            }
        }

        /// <summary>value 为 null 时删除该键。</summary>
        public void IniWritevalue(string section, string key, string value)
        {
            lock (SynObj)
            {
                List<string> lines = ReadLines();
                int index = FindKey(lines, section, key);
                // A null value deletes the key. An existing key is overwritten in place as
                // key=value, using the caller's key casing and dropping the original spacing.
                // Otherwise the key is added.
                if (value == null)
                {
                    if (index >= 0)
                        lines.RemoveAt(index);
                }
                else if (index >= 0)
                    lines[index] = key + "=" + value;
                else
                {
                    int start = FindSection(lines, section);
                    if (start < 0)
                    {
                        // A missing section is appended at the end of the file, together with the
                        // key.
                        lines.Add("[" + section + "]");
                        lines.Add(key + "=" + value);
                    }
                    else
                    {
                        int end = start + 1;
                        while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                            end++;
                        // Backs up over trailing blank lines so the new key follows the section's
                        // last entry. For example, "[SERVER]","A=1","","[X]" gives end 3, then 2,
                        // so B=2 is inserted at index 2, before the blank line.
                        while (end > start + 1 && lines[end - 1].Trim() == "")
                            end--;
                        lines.Insert(end, key + "=" + value);
                    }
                }
                // Written as UTF-8 without a BOM; ReadLines reads UTF-8 and also accepts files
                // that have one.
                File.WriteAllLines(path, lines, new UTF8Encoding(false));
            }
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).ToList() : new List<string>();
        }

        private static int FindSection(List<string> lines, string section)
        {
            return lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0)
                return -1;
            // The scan stops at the next line starting with '[', so a key is found only inside its
            // own section. Lines with no '=', or with '=' at position 0, are skipped.
            for (int i = start + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
