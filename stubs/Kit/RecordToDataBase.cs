// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). Imports TXT punch files (lines deviceno,cardno,yyyy-MM-dd HH:mm:ss) into the database.
using System;
using System.Collections.Generic;
using System.IO;
using U8EastRiver.Commshare;
using U8EastRiver.Forms;

namespace U8EastRiver.RfidSystem.WorkFlow
{
    public class RecordToDataBase
    {
        private readonly FrmProcess _monitor;
        private readonly List<string> _files;

        public RecordToDataBase(ref FrmProcess monitor, List<string> files)
        {
            _monitor = monitor;
            _files = files ?? new List<string>();
        }

        /// <summary>
        /// Saves each file's punches into hr_tm_OriginalCardRecord, then renames the file to *.bak
        /// </summary>
        public void RunDealData()
        {
            PunchTable.Run(_monitor, _files, "导入", file => "文件 " + Path.GetFileName(file), Import);
        }

        private int Import(PunchTable table, string file)
        {
            string name = Path.GetFileName(file);
            if (!File.Exists(file))
            {
                PunchTable.Report(_monitor, "文件 " + name + " 不存在。");
                return 0;
            }
            int saved = 0, sealedCount = 0, bad = 0;
            foreach (string line in SimFiles.ReadLines(file))
            {
                string[] parts = line.Split(',');
                DateTime? time = parts.Length == 3 ? PunchTable.ParseTime(parts[2]) : null;
                if (time == null || parts[1].Trim().Length == 0)
                    bad++;
                else if (table.Save(parts[1].Trim(), time.Value, SimFiles.DeviceNo(parts[0])))
                    saved++;
                else
                    sealedCount++;
            }
            string bak = Path.ChangeExtension(file, ".bak");
            if (File.Exists(bak))
                bak = file + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
            File.Move(file, bak);
            PunchTable.Report(_monitor, "文件 " + name + "：保存 " + saved + " 条，封存期内跳过 " + sealedCount + " 条，格式错误 " + bad + " 条。");
            return saved;
        }
    }
}
