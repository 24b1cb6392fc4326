// Stand-in: U8's multi-language texts (U8.HR.PR.MultiLan), read from MultiLan.txt beside the program
// (key=text lines; \n is a line break). An unknown key gives the key itself.
using System;
using System.Collections.Generic;
using System.IO;

namespace U8.HR.PR.MultiLan
{
    public static class MngMultiLan
    {
        private static Dictionary<string, string> _texts;

        public static string LoadID(string key)
        {
            if (_texts == null)
            {
                _texts = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiLan.txt")))
                {
                    int i = line.IndexOf('=');
                    if (!line.StartsWith("#") && i > 0)
                        _texts[line.Substring(0, i)] = line.Substring(i + 1).Replace("\\n", "\n");
                }
            }
            string text;
            return _texts.TryGetValue(key, out text) ? text : key;
        }

        public static string LoadFormat(string key, params object[] args)
        {
            return string.Format(LoadID(key), args);
        }
    }
}
