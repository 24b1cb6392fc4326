// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). Collects the punches stored in the terminals (records.txt) into the database.
using System;
using System.Collections.Generic;
using System.IO;
using U8EastRiver.Commshare;
using U8EastRiver.Forms;
using U8EastRiver.RfidSystem.WorkFlow;
using UFIDA.U8.HR.Framework.Biz;

namespace U8EastRiver.DLLinterface
{
    public class CllRecordThread
    {
        public Permission _currPermission;
        private readonly List<DeviceOperateInterface> _devices;
        private readonly FrmProcess _monitor;

        public CllRecordThread(List<DeviceOperateInterface> devices, ref FrmProcess monitor)
        {
            _devices = devices ?? new List<DeviceOperateInterface>();
            _monitor = monitor;
        }

        /// <summary>
        /// Moves each answering terminal's punches into hr_tm_OriginalCardRecord, then empties its records
        /// </summary>
        public void RunCollect()
        {
            PunchTable.Run(_monitor, _devices, "采集", device => "设备 " + device.Deviceno, Collect);
        }

        private int Collect(PunchTable table, DeviceOperateInterface device)
        {
            string deviceno = SimFiles.DeviceNo(device.Deviceno);
            string dir = SimFiles.Terminal(deviceno);
            if (dir == null)
            {
                PunchTable.Report(_monitor, "设备 " + deviceno + "：连接失败。");
                return 0;
            }
            string path = Path.Combine(dir, "records.txt");
            int saved = 0, sealedCount = 0, bad = 0;
            foreach (string line in SimFiles.ReadLines(path))
            {
                int comma = line.IndexOf(',');
                DateTime? time = comma > 0 ? PunchTable.ParseTime(line.Substring(comma + 1)) : null;
                if (time == null)
                    bad++;
                else if (table.Save(line.Substring(0, comma).Trim(), time.Value, deviceno))
                    saved++;
                else
                    sealedCount++;
            }
            File.WriteAllText(path, "");
            PunchTable.Report(_monitor, "设备 " + deviceno + "：保存 " + saved + " 条，封存期内跳过 " + sealedCount + " 条，格式错误 " + bad + " 条。");
            return saved;
        }
    }
}
