// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). Shared settings of the kit, and the folder/file helpers of the simulator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace U8EastRiver.Commshare
{
    public class IssueDevice
    {
        public int address = 1;
        public string Model = "900";
        public bool IsCom = true;
        public int comNo = 1;
        public int boaudRate = 9600;
        public string IP = "";
        public int port = 4000;
    }

    public static class PubShareInfo
    {
        public static string UsePwd = "FFFFFFFFFFFF";
        public static string OldPwd = "FFFFFFFFFFFF";
        public static int UseSector = 6;
        public static bool IsIC = true;
        public static string MaxTMSealDate = "";
        public static string SqlLinkInfo = "";
        public static string CardFormat = "{0:D10}";
        public static IssueDevice MyIssueDevice = new IssueDevice();

        private static string _attendDirectory;
        private static string _attendFilename;

        /// <summary>
        /// Folder of the TXT punch files (default: the simulator's folder)
        /// </summary>
        public static string AttendDirectory
        {
            get { return _attendDirectory ?? SimFiles.Root(); }
            set { _attendDirectory = value; }
        }

        /// <summary>
        /// Prefix of the TXT punch files (Attend*.TXT)
        /// </summary>
        public static string AttendFilename
        {
            get { return _attendFilename ?? "Attend"; }
            set { _attendFilename = value; }
        }

        /// <summary>
        /// Loads the issuer settings from issuer.txt (key=value lines); defaults when missing
        /// </summary>
        public static void ReadCardConfig()
        {
            IssueDevice d = new IssueDevice();
            foreach (string line in SimFiles.ReadLines(SimFiles.File("issuer.txt")))
            {
                int i = line.IndexOf('=');
                if (i <= 0)
                    continue;
                string key = line.Substring(0, i).Trim();
                string value = line.Substring(i + 1).Trim();
                int n;
                bool isNumber = int.TryParse(value, out n);
                if (key == "address" && isNumber)
                    d.address = n;
                else if (key == "Model")
                    d.Model = value;
                else if (key == "IsCom")
                    d.IsCom = !value.Equals("False", StringComparison.OrdinalIgnoreCase);
                else if (key == "comNo" && isNumber)
                    d.comNo = n;
                else if (key == "boaudRate" && isNumber)
                    d.boaudRate = n;
                else if (key == "IP")
                    d.IP = value;
                else if (key == "port" && isNumber)
                    d.port = n;
            }
            MyIssueDevice = d;
        }

        /// <summary>
        /// Writes the issuer settings to issuer.txt
        /// </summary>
        public static bool SaveReadCardConfig()
        {
            IssueDevice d = MyIssueDevice ?? new IssueDevice();
            SimFiles.WriteLines(SimFiles.File("issuer.txt"), new string[]
            {
                "address=" + d.address,
                "Model=" + d.Model,
                "IsCom=" + d.IsCom,
                "comNo=" + d.comNo,
                "boaudRate=" + d.boaudRate,
                "IP=" + d.IP,
                "port=" + d.port
            });
            return true;
        }
    }

    /// <summary>
    /// The files of the simulator: reader.txt, issuer.txt, and one folder per terminal (named by its number, two hex digits)
    /// </summary>
    internal static class SimFiles
    {
        public static string Root()
        {
            string root = global::Stubs.Settings.Path("DeviceFolder");
            Directory.CreateDirectory(root);
            return root;
        }

        public static string File(string name)
        {
            return Path.Combine(Root(), name);
        }

        /// <summary>
        /// The device number as the code stores it: two hex digits ("1" and "01" give "01", "a" gives "0A")
        /// </summary>
        public static string DeviceNo(string no)
        {
            no = (no ?? "").Trim();
            int n;
            if (int.TryParse(no, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out n))
                return n.ToString("X2");
            return no.ToUpperInvariant();
        }

        /// <summary>
        /// The folder of a terminal, or null when the terminal does not answer (no such folder)
        /// </summary>
        public static string Terminal(string no)
        {
            int n;
            if (!int.TryParse((no ?? "").Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out n))
                return null;
            string dir = Path.Combine(Root(), n.ToString("X2"));
            return Directory.Exists(dir) ? dir : null;
        }

        /// <summary>
        /// The non-empty lines of a file (none when it is missing)
        /// </summary>
        public static List<string> ReadLines(string path)
        {
            List<string> lines = new List<string>();
            if (System.IO.File.Exists(path))
            {
                foreach (string line in System.IO.File.ReadAllLines(path))
                {
                    if (line.Trim().Length > 0)
                        lines.Add(line.Trim());
                }
            }
            return lines;
        }

        public static string ReadText(string path, string defaultValue)
        {
            if (!System.IO.File.Exists(path))
                return defaultValue;
            string text = System.IO.File.ReadAllText(path).Trim();
            return text.Length == 0 ? defaultValue : text;
        }

        public static void WriteLines(string path, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// A text for one field of a comma separated line
        /// </summary>
        public static string Field(string s)
        {
            return (s ?? "").Replace(",", " ").Replace("\r", " ").Replace("\n", " ").Trim();
        }
    }
}
