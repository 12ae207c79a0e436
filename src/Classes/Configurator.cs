using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WinFavs.Classes
{
    /// <summary>
    /// Keeps settings as section, key and string value in memory; Save writes them back to the path
    /// last given to LoadFromFile.
    /// </summary>
    public class Configurator
    {
        public enum FileType { Ini }

        private readonly Dictionary<string, Dictionary<string, string>> _sections = new Dictionary<string, Dictionary<string, string>>();
        private string _path;

        // A missing file (the first run) leaves the settings empty.
        public void LoadFromFile(string path, FileType type, bool throwOnError)
        {
            _path = path;
            // Settings from an earlier load are dropped, even when the new file is missing.
            _sections.Clear();
            try
            {
                if (!File.Exists(path)) return;
                string section = "";
                foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()))
                {
                    int equals = line.IndexOf('=');
                    // A header line changes the section, and a line with neither a header nor '='
                    // is skipped. Only the first '=' splits, so "a=b=c" gives key "a" and value
                    // "b=c".
                    if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                    else if (equals >= 0) AddValue(section, line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim(), false);
                }
            }
            catch (Exception)
            {
                // Without throwOnError, a failed read keeps the values added before the failure.
                if (throwOnError) throw;
            }
        }

        public bool Configure(string section, string key, bool defaultValue)
        {
            bool value;
            // A stored value that is not "true" or "false" (in any case) gives the default, but
            // the stored text stays as it is.
            return bool.TryParse(Get(section, key, defaultValue), out value) ? value : defaultValue;
        }

        public string Configure(string section, string key, string defaultValue)
        {
            return Get(section, key, defaultValue);
        }

        public int Configure(string section, string key, int min, int max, int defaultValue)
        {
            int value;
            // A value outside min..max also gives the default: with min 1 and max 10, a stored
            // "25" returns defaultValue.
            return int.TryParse(Get(section, key, defaultValue), out value) && value >= min && value <= max ? value : defaultValue;
        }

        public void AddValue(string section, string key, object value, bool save)
        {
            if (!_sections.ContainsKey(section)) _sections[section] = new Dictionary<string, string>();
            _sections[section][key] = value.ToString();
            if (save) Save(FileType.Ini);
        }

        public void Save(FileType type)
        {
            // LoadFromFile must have set the path first, or this call throws.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllLines(_path, _sections.SelectMany(s => new[] { "[" + s.Key + "]" }.Concat(s.Value.Select(v => v.Key + "=" + v.Value))));
        }

        // A missing value is added with its default.
        private string Get(string section, string key, object defaultValue)
        {
            Dictionary<string, string> values;
            // The default is stored through ToString, so a bool default is written as "True" or
            // "False" by the next Save.
            if (!_sections.TryGetValue(section, out values) || !values.ContainsKey(key)) AddValue(section, key, defaultValue, false);
            return _sections[section][key];
        }
    }
}
