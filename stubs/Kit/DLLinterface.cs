// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). The interfaces of the terminals and of the card reader/issuer, and their simulation.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using U8EastRiver.Commshare;
using U8EastRiver.RfidSystem.CardClass;

namespace U8EastRiver.DLLinterface
{
    /// <summary>
    /// An attendance terminal; every method returns 0 for success, nonzero when the terminal does not answer
    /// </summary>
    public interface DeviceOperateInterface
    {
        string Deviceno { get; }
        int ReadWorkMode(ref bool repeat, ref int interval);
        int SetWorkMode(bool repeat, int interval);
        int IniDevice();
        int ReadTime(ref StringBuilder time);
        int SetTime();
        int SetMark(char mark);
        int DelRecord();
    }

    /// <summary>
    /// The card reader/issuer; every method returns 0 for success
    /// </summary>
    public interface CardOperateInterFace
    {
        int IssueCard(Card card);
        int RecedeCard(Card card);
        int ReadCard(ref Card card);
    }

    public static class GetDeviceClass
    {
        public static DeviceOperateInterface GetDeviceClassByModel(string deviceCode, string deviceModel, bool isUsbConnect, int comPort, int comSpeed, string ipAdress, int ipPort)
        {
            return new SimTerminal(deviceCode);
        }

        public static CardOperateInterFace GetCardClassByParam()
        {
            return new SimCardReader();
        }
    }

    /// <summary>
    /// A terminal: the folder named by its number (clock.txt, mark.txt, workmode.txt, records.txt, allowed.txt)
    /// </summary>
    internal class SimTerminal : DeviceOperateInterface
    {
        private const int NoAnswer = 1;
        private const int Failed = 2;
        private const string DefaultWorkMode = "False,0";
        private readonly string _deviceno;

        public SimTerminal(string deviceno)
        {
            _deviceno = SimFiles.DeviceNo(deviceno);
        }

        public string Deviceno
        {
            get { return _deviceno; }
        }

        public int ReadWorkMode(ref bool repeat, ref int interval)
        {
            string dir = SimFiles.Terminal(_deviceno);
            if (dir == null)
                return NoAnswer;
            string[] parts = SimFiles.ReadText(Path.Combine(dir, "workmode.txt"), DefaultWorkMode).Split(',');
            bool r;
            int i;
            if (parts.Length != 2 || !bool.TryParse(parts[0].Trim(), out r) || !int.TryParse(parts[1].Trim(), out i))
                return Failed;
            repeat = r;
            interval = i;
            return 0;
        }

        public int SetWorkMode(bool repeat, int interval)
        {
            if (interval < 0 || interval > 255)
                return Failed;
            return Write("workmode.txt", repeat + "," + interval);
        }

        public int IniDevice()
        {
            string dir = SimFiles.Terminal(_deviceno);
            if (dir == null)
                return NoAnswer;
            File.WriteAllText(Path.Combine(dir, "records.txt"), "");
            File.WriteAllText(Path.Combine(dir, "allowed.txt"), "");
            File.WriteAllText(Path.Combine(dir, "mark.txt"), "");
            File.WriteAllText(Path.Combine(dir, "workmode.txt"), DefaultWorkMode);
            return 0;
        }

        public int ReadTime(ref StringBuilder time)
        {
            string dir = SimFiles.Terminal(_deviceno);
            if (dir == null)
                return NoAnswer;
            double offset;
            if (!double.TryParse(SimFiles.ReadText(Path.Combine(dir, "clock.txt"), "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out offset))
                offset = 0;
            if (time == null)
                time = new StringBuilder();
            time.Length = 0;
            time.Append(DateTime.Now.AddSeconds(offset).ToString("yyMMddHHmmss", CultureInfo.InvariantCulture));
            return 0;
        }

        public int SetTime()
        {
            return Write("clock.txt", "0");
        }

        public int SetMark(char mark)
        {
            return Write("mark.txt", mark.ToString());
        }

        public int DelRecord()
        {
            return Write("records.txt", "");
        }

        private int Write(string file, string text)
        {
            string dir = SimFiles.Terminal(_deviceno);
            if (dir == null)
                return NoAnswer;
            File.WriteAllText(Path.Combine(dir, file), text);
            return 0;
        }
    }

    /// <summary>
    /// The card reader/issuer: reader.txt holds the card lying on it, one line cardno,name,empno
    /// </summary>
    internal class SimCardReader : CardOperateInterFace
    {
        public int IssueCard(Card card)
        {
            if (card == null || SimFiles.Field(card.Cardno).Length == 0)
                return 2;
            File.WriteAllText(SimFiles.File("reader.txt"),
                SimFiles.Field(card.Cardno) + "," + SimFiles.Field(card.Name) + "," + SimFiles.Field(card.EmpNo) + Environment.NewLine);
            return 0;
        }

        public int RecedeCard(Card card)
        {
            string path = SimFiles.File("reader.txt");
            if (SimFiles.ReadLines(path).Count == 0)
                return 1;
            File.WriteAllText(path, "");
            return 0;
        }

        public int ReadCard(ref Card card)
        {
            System.Collections.Generic.List<string> lines = SimFiles.ReadLines(SimFiles.File("reader.txt"));
            if (lines.Count == 0)
                return 1;
            string[] parts = lines[0].Split(',');
            if (parts[0].Trim().Length == 0)
                return 2;
            if (card == null)
                card = new Card();
            card.Cardno = parts[0].Trim();
            card.Name = parts.Length > 1 ? parts[1].Trim() : "";
            card.EmpNo = parts.Length > 2 ? parts[2].Trim() : "";
            return 0;
        }
    }
}
