/*
 * Parses an INI-style file into sections and keys, both case-insensitive, then answers look-ups by
 * section and key. Load must run before GetValue, and each Load discards what an earlier one read.
 * Lines before any header go into the section named by the empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Beldevo.Year_2020_Rep.Unity
{
    /// <summary>
    /// INI 配置读取：[section] 节，key=value 行，以 ; 开头的注释行
    /// </summary>
    public class ConfigReader
    {
        #region |私有成员|
        private readonly Dictionary<string, Dictionary<string, string>> _Sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        #endregion

        /// <summary>
        /// 载入配置文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public void Load(string path)
        {
            _Sections.Clear();
            // The unnamed section is created even when the file has no keys before its first
            // header.
            Dictionary<string, string> section = GetSection(string.Empty);
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                // A repeated header reuses the existing section, so its keys merge and later
                // values overwrite earlier ones.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = GetSection(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }
                int index = line.IndexOf('=');
                // index > 0 skips lines with no '=' and lines starting with '=', which would give
                // an empty key; for "Name = 年报" index is 5, giving key "Name" and value "年报".
                if (index > 0)
                {
                    section[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
        }

        /// <summary>
        /// 读取配置值，没有时返回 null
        /// </summary>
        /// <param name="section">节名</param>
        /// <param name="key">键名</param>
        public string GetValue(string section, string key)
        {
            Dictionary<string, string> values;
            string value;
            // Both look-ups ignore case, so GetValue("system", "NAME") also finds Name under
            // [System].
            if (_Sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        private Dictionary<string, string> GetSection(string name)
        {
            Dictionary<string, string> values;
            if (!_Sections.TryGetValue(name, out values))
            {
                values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                _Sections[name] = values;
            }
            return values;
        }
    }
}
