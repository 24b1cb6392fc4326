// Stand-in: the settings of the stand-ins (the file Stubs.settings beside the program), key=value lines.
using System;
using System.Collections.Generic;
using System.IO;

namespace Stubs
{
    public static class Settings
    {
        private static Dictionary<string, string> _values;

        public static string Get(string key)
        {
            if (_values == null)
            {
                _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in File.ReadAllLines(Path("Stubs.settings", true)))
                {
                    int i = line.IndexOf('=');
                    if (!line.StartsWith("#") && i > 0)
                        _values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            string value;
            return _values.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// A setting that names a file or folder, as a full path (relative ones are taken from the program folder)
        /// </summary>
        public static string Path(string key)
        {
            return Path(Get(key), true);
        }

        private static string Path(string name, bool isName)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }
    }
}
